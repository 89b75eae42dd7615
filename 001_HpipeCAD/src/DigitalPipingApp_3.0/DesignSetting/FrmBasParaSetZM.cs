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
            txtSYXS.Text = PipeBase.SJPre.ToString();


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

  
            PipeBase.HTemp = Convert.ToDouble(txtHTemp.Text);
            PipeBase.LTemp = Convert.ToDouble(txtLTemp.Text);
            PipeBase.AZTemp = Convert.ToDouble(txtAZTemp.Text);
            PipeBase.SJPre = Convert.ToDouble(ComSJPre.Text);
            PipeBase.SYXS = Convert.ToDouble(txtSYXS.Text);
            PipeBase.SYPre = PipeBase.SJPre * PipeBase.SYXS;

            Close();
  
        }

        private void ComSJPre_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtSYXS.Text = (Convert.ToDouble(ComSJPre.Text) * 1.25).ToString();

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
