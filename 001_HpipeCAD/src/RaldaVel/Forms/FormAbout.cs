/*
 * Builds a small about dialog whose version line carries the assembly file's last-write date, with
 * a single button that both accepts and cancels.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 关于
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
        }

        #region 界面
        private void InitializeComponent()
        {
            string date = File.GetLastWriteTime(GetType().Assembly.Location).ToString("yyyy-MM-dd");
            Label lblName = new Label() { Text = "热力管道设计 HpipeCAD", Location = new Point(20, 20), Size = new Size(280, 24) };
            lblName.Font = new Font(lblName.Font.FontFamily, 12F, FontStyle.Bold);
            Label lblVersion = new Label() { Text = "版本：1.0（" + date + "）", Location = new Point(20, 55), Size = new Size(280, 20) };
            Label lblDesc = new Label() { Text = "直埋供热管道平面、纵断、横断及三维设计", Location = new Point(20, 80), Size = new Size(280, 20) };
            Button btnOK = new Button() { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(225, 112), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] { lblName, lblVersion, lblDesc, btnOK });
            AcceptButton = btnOK;
            CancelButton = btnOK;
            FormHelper.InitDialog(this, "关于 HpipeCAD");
            ClientSize = new Size(320, 150);
        }
        #endregion
    }
}
