/*
 * Dialog that lets the user pick a .dwg file and shows it in its embedded drawing control; a
 * static accessor hands out one shared instance.
 */
using System;
using System.Windows.Forms;
using AxMxDrawXLib;
using MxDrawXLib;

namespace RaldaVel
{
    public partial class Road3DPM_Datas : Form
    {
        public Road3DPM_Datas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the instance held in the static road3dPMInfo field on the first call; later
        /// calls return that same object.
        /// </summary>
        public static Road3DPM_Datas getInstcance()
        {
            if (road3dPMInfo == null)
            {
                road3dPMInfo = new Road3DPM_Datas();
            }
            return road3dPMInfo;
        }

        private void btnOpenPM_Click(object sender, EventArgs e)
        {
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Title = "打开项目";
            openFileDialog1.FileName = "";
            openFileDialog1.DefaultExt = "dwg";
            openFileDialog1.Filter = "dwg项目|*.dwg";
            // Cancelling the dialog leaves the current drawing unchanged.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                dwgview.OpenDwgFile(openFileDialog1.FileName);
            }

        }
    }
}
