/*
 * Edits the shared calculation parameters held on PipeBase. On load, InitData copies the current
 * values into the inputs and fills the pressure list from GlobleDefines.ST_SJPre. Confirming
 * parses every field, writes them back only if all parse, derives SYPre, then closes; picking a
 * pressure refreshes a test-pressure preview.
 */
using System;
using System.Windows.Forms;
using static RaldaVel.ZMRunPipeBase;

namespace RaldaVel
{
    public partial class FrmBasParaSetZM: Form
    {
        public FrmBasParaSetZM()
        {
            InitializeComponent();
        }

        public FrmBasParaSetZM(string type)
        {
            InitializeComponent();
        }

        private void FrmBasParaSet_Load(object sender, EventArgs e)
        {
            InitData();
        }

        private void InitData()
        {
            txtHTemp.Text = PipeBase.HTemp.ToString();
            txtLTemp.Text = PipeBase.LTemp.ToString();
            txtAZTemp.Text = PipeBase.AZTemp.ToString();
            txtSYXS.Text = PipeBase.SYPre.ToString();
            txtSYXS.Text = PipeBase.SYXS.ToString();


            ComSJPre.Items.Clear();
            foreach (var item in GlobleDefines.ST_SJPre)
            {
                ComSJPre.Items.Add(item);
            }
            //初始化压力选中索引
            ComSJPre.SelectedIndex = GlobleDefines.ST_SJPre.IndexOf(PipeBase.SJPre.ToString("0.0"));
        }

        private void bntSure_Click(object sender, EventArgs e)
        {

  
            double hTemp, lTemp, azTemp, sjPre, syxs;
            // One unparsable field returns before any assignment, so PipeBase is never partly
            // updated and the form stays open.
            if (!double.TryParse(txtHTemp.Text, out hTemp) || !double.TryParse(txtLTemp.Text, out lTemp)
                || !double.TryParse(txtAZTemp.Text, out azTemp) || !double.TryParse(ComSJPre.Text, out sjPre)
                || !double.TryParse(txtSYXS.Text, out syxs))
            {
                return;
            }
            PipeBase.HTemp = hTemp;
            PipeBase.LTemp = lTemp;
            PipeBase.AZTemp = azTemp;
            PipeBase.SJPre = sjPre;
            PipeBase.SYXS = syxs;
            // Product of the two stored values, e.g. 1.6 × 1.5 = 2.4.
            PipeBase.SYPre = PipeBase.SJPre * PipeBase.SYXS;

            Close();
  
        }

        private void ComSJPre_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shown only here and not read back on confirm, e.g. 1.6 × 1.25 = 2.
            txtSYPre.Text = (Convert.ToDouble(ComSJPre.Text) * 1.25).ToString();

        }

        private void bntCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }
    }
}
