/*
 * Edits the soil-model parameters held in a PipeFF object, using three tab pages. Only the tab
 * that matches the chosen model is shown at any time. On load, the stored model type picks the
 * combo entry, which swaps in the matching tab, and the stored values are copied into that tab's
 * text boxes. On OK, a fresh model object is parsed from the visible tab's text and written into
 * FF together with the type index. A parse error shows a message and keeps the dialog open. The
 * combo index, the tab shown, SoilModelType and the runtime class of FF.SoilModel are meant to
 * agree: 0 is FFCJJ, 1 is FFALA and 2 is FFT81.
 */
using System;

namespace RaldaVel
{
    public partial class FrmPipeFF : FrmBase
    {
        /// <summary>
        /// 防浮参数
        /// </summary>
        public PipeFF FF = new PipeFF();

        /// <summary>
        /// 指定参数的防浮语句框
        /// </summary>
        /// <param name="fF">管道防浮参数</param>
        public FrmPipeFF(PipeFF fF)
        {
            InitializeComponent();
            // Replaces the default PipeFF from the field initializer, so Load reads the caller's
            // values and OK writes into this same FF, which the caller can read back through the
            // public field.
            FF = fF;
        }

        /// <summary>
        /// 修改土壤模型
        /// </summary>
        private void comSoilModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first removes every page from the control. The TabPage objects survive as
            // designer fields, so the following Add can put one back and each case leaves exactly
            // one visible page.
            tabsoilPara.TabPages.Clear();
            switch (comSoilModel.SelectedIndex)
            {
                case 0:
                    tabsoilPara.TabPages.Add(tabCJJ);
                    tabsoilPara.TabPages.Remove(tabALA);
                    tabsoilPara.TabPages.Remove(tabT81);
                    break;
                case 1:
                    tabsoilPara.TabPages.Remove(tabCJJ);
                    tabsoilPara.TabPages.Add(tabALA);
                    tabsoilPara.TabPages.Remove(tabT81);
                    break;
                case 2:
                    tabsoilPara.TabPages.Remove(tabCJJ);
                    tabsoilPara.TabPages.Remove(tabALA);
                    tabsoilPara.TabPages.Add(tabT81);
                    break;
                // Index -1 (nothing selected) or any unexpected index falls back to showing the
                // CJJ page.
                default:
                    tabsoilPara.TabPages.Add(tabCJJ);
                    tabsoilPara.TabPages.Remove(tabALA);
                    tabsoilPara.TabPages.Remove(tabT81);
                    break;
            }
        }

        /// <summary>
        /// 窗体显示初始化；
        /// </summary>
        private void FrmPipeFF2_Load(object sender, EventArgs e)
        {
            // Setting 0 first fires SelectedIndexChanged so a tab is shown even when SoilModelType
            // is outside 0..2. In that case the text boxes keep their designer defaults, for
            // example rho 1800 and K0 0.5.
            comSoilModel.SelectedIndex = 0;
            switch (FF.SoilModelType)
            {
                case 0:
                    comSoilModel.SelectedIndex = FF.SoilModelType;
                    // The cast relies on SoilModel holding an FFCJJ whenever the type is 0; if it
                    // holds any other class, InvalidCastException is thrown out of Load.
                    FFCJJ fFCJJ = (FFCJJ)FF.SoilModel;
                    ShowCJJPara(fFCJJ);
                    break;
                case 1:
                    comSoilModel.SelectedIndex = FF.SoilModelType;
                    FFALA fFALA = (FFALA)FF.SoilModel;
                    ShowALAPara(fFALA);
                    break;
                case 2:
                    comSoilModel.SelectedIndex = FF.SoilModelType;
                    FFT81 fFT81 = (FFT81)FF.SoilModel;
                    ShowT81Para(fFT81);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 按下确定按钮后，保存参数
        /// </summary>
        private void butSure_Click(object sender, EventArgs e)
        {
            // The same index decides which tab is parsed and, after success, which type number is
            // stored.
            int soilModel = comSoilModel.SelectedIndex;
            try
            {
            switch (soilModel)
            {
                case 0:
                    // A new object is filled rather than the old one edited, so a parse failure
                    // partway through leaves FF.SoilModel untouched; the half-filled object is
                    // simply dropped.
                    FFCJJ fFCJJ = new FFCJJ();
                    SaveCJJPara(fFCJJ);
                    FF.SoilModel = fFCJJ;
                    break;
                case 1:
                    FFALA fFALA = new FFALA();
                    SaveALAPara(fFALA);
                    FF.SoilModel = fFALA;
                    break;
                case 2:
                    FFT81 fFT81 = new FFT81();
                    SaveT81Para(fFT81);
                    FF.SoilModel = fFT81;
                    break;
                default:
                    FFCJJ fFCJJ1 = new FFCJJ();
                    SaveCJJPara(fFCJJ1);
                    FF.SoilModel = fFCJJ1;
                    break;
            }
            }
            catch (FormatException ex)
            {
                // FormatException arises from text such as an empty box or "abc". Only
                // FormatException and OverflowException are caught; the dialog stays open for
                // correction.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return;
            }
            catch (OverflowException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return;
            }
            // Reached only after the model was assigned, so the type number is never updated
            // without its matching model object.
            FF.SoilModelType = soilModel;
            // For a form shown with ShowDialog, setting DialogResult closes it and returns OK to
            // the caller.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 保存CJJ/T81模型参数
        /// </summary>
        private void SaveCJJPara(FFCJJ fCJJ)
        {
            fCJJ.Fxb = Convert.ToDouble(txtFxb_CJJ.Text);
            fCJJ.xb = Convert.ToDouble(txtxb_CJJ.Text);
            fCJJ.HC = Convert.ToDouble(txtHC_CJJ.Text);
            fCJJ.VC = Convert.ToDouble(txtVC_CJJ.Text);
            fCJJ.SpringSpacing = Convert.ToDouble(txtSpringSpacing_CJJ.Text);
            fCJJ.MaxFFXS = Convert.ToDouble(txtMaxFFXS_CJJ.Text);
            fCJJ.MinFFXS = Convert.ToDouble(txtMinFFXS_CJJ.Text);
            fCJJ.FFAngle = Convert.ToDouble(txtFFAngle_CJJ.Text);
            fCJJ.H = Convert.ToDouble(txtH_CJJ.Text);
            fCJJ.rho = Convert.ToDouble(txtrho_CJJ.Text);
            fCJJ.K0 = Convert.ToDouble(txtK0_CJJ.Text);
            fCJJ.Hw = Convert.ToDouble(txtHw_CJJ.Text);
        }

        /// <summary>
        /// 保存ALA模型参数
        /// </summary>
        private void SaveALAPara(FFALA fFALA)
        {
            fFALA.FFXS = Convert.ToDouble(txtFFXS_ALA.Text);
            fFALA.Co = Convert.ToDouble(txtCo_ALA.Text);
            // The CoFa text box is disabled in the designer, so this normally saves whatever the
            // Show method or the designer default ("0") put there.
            fFALA.CoFa = Convert.ToDouble(txtCoFa_ALA.Text);
            fFALA.rho = Convert.ToDouble(txtrho_ALA.Text);
            fFALA.H = Convert.ToDouble(txtH_ALA.Text);
            fFALA.FFAngle = Convert.ToDouble(txtFFAngle_ALA.Text);
            fFALA.K0 = Convert.ToDouble(txtK0_ALA.Text);
            fFALA.xb = Convert.ToDouble(txtxb_ALA.Text);
            fFALA.DcH = Convert.ToDouble(txtDcH_ALA.Text);
            fFALA.DcVU = Convert.ToDouble(txtDcVU_ALA.Text);
            fFALA.DcVUh = Convert.ToDouble(txtDcVUh_ALA.Text);
            fFALA.DcVD = Convert.ToDouble(txtDcVD_ALA.Text);
            fFALA.SpringSpacing = Convert.ToDouble(txtSpringSpacing_ALA.Text);
        }

        /// <summary>
        /// 保存修正的T81模型参数
        /// </summary>
        private void SaveT81Para(FFT81 fFT81)
        {
            fFT81.Fxb = Convert.ToDouble(txtFxb_T81.Text);
            fFT81.xb = Convert.ToDouble(txtxb_T81.Text);
            fFT81.DcH = Convert.ToDouble(txtDcH_T81.Text);
            fFT81.DcVU = Convert.ToDouble(txtDcVU_T81.Text);
            fFT81.DcVUh = Convert.ToDouble(txtDcVUh_T81.Text);
            fFT81.DcVD = Convert.ToDouble(txtDcVD_T81.Text);
            fFT81.SpringSpacing = Convert.ToDouble(txtSpringSpacing_T81.Text);
            fFT81.MaxFFXS = Convert.ToDouble(txtMaxFFXS_T81.Text);
            fFT81.MinFFXS = Convert.ToDouble(txtMinFFXS_T81.Text);
            fFT81.FFAngle = Convert.ToDouble(txtFFAngle_T81.Text);
            fFT81.H = Convert.ToDouble(txtH_T81.Text);
            fFT81.rho = Convert.ToDouble(txtrho_T81.Text);
            fFT81.K0 = Convert.ToDouble(txtK0_T81.Text);
            fFT81.Hw = Convert.ToDouble(txtHw_T81.Text);
        }

        /// <summary>
        /// 显示CJJ参数
        /// </summary>
        private void ShowCJJPara(FFCJJ fCJJ)
        {
            // Only the page for the stored model is filled; the other pages keep designer
            // defaults, which a user sees after switching models in the combo.
            txtFxb_CJJ.Text = fCJJ.Fxb.ToString();
            txtxb_CJJ.Text = fCJJ.xb.ToString();
            txtHC_CJJ.Text = fCJJ.HC.ToString();
            txtVC_CJJ.Text = fCJJ.VC.ToString();
            txtSpringSpacing_CJJ.Text = fCJJ.SpringSpacing.ToString();
            txtMaxFFXS_CJJ.Text = fCJJ.MaxFFXS.ToString();
            txtMinFFXS_CJJ.Text = fCJJ.MinFFXS.ToString();
            txtFFAngle_CJJ.Text = fCJJ.FFAngle.ToString();
            txtH_CJJ.Text = fCJJ.H.ToString();
            txtrho_CJJ.Text = fCJJ.rho.ToString();
            txtK0_CJJ.Text = fCJJ.K0.ToString();
            txtHw_CJJ.Text = fCJJ.Hw.ToString();
        }

        /// <summary>
        /// 显示ALA模型参数
        /// </summary>
        private void ShowALAPara(FFALA fFALA)
        {
            txtFFXS_ALA.Text = fFALA.FFXS.ToString();
            txtCo_ALA.Text = fFALA.Co.ToString();
            txtCoFa_ALA.Text = fFALA.CoFa.ToString();
            txtrho_ALA.Text = fFALA.rho.ToString();
            txtH_ALA.Text = fFALA.H.ToString();
            txtFFAngle_ALA.Text = fFALA.FFAngle.ToString();
            txtK0_ALA.Text = fFALA.K0.ToString();
            txtxb_ALA.Text = fFALA.xb.ToString();
            txtDcH_ALA.Text = fFALA.DcH.ToString();
            txtDcVU_ALA.Text = fFALA.DcVU.ToString();
            txtDcVUh_ALA.Text = fFALA.DcVUh.ToString();
            txtDcVD_ALA.Text = fFALA.DcVD.ToString();
            txtSpringSpacing_ALA.Text = fFALA.SpringSpacing.ToString();
        }

        /// <summary>
        /// 显示T81模型参数
        /// </summary>
        private void ShowT81Para(FFT81 fFT81)
        {
            txtFxb_T81.Text = fFT81.Fxb.ToString();
            txtxb_T81.Text = fFT81.xb.ToString();
            txtDcH_T81.Text = fFT81.DcH.ToString();
            txtDcVU_T81.Text = fFT81.DcVU.ToString();
            txtDcVUh_T81.Text = fFT81.DcVUh.ToString();
            txtDcVD_T81.Text = fFT81.DcVD.ToString();
            txtSpringSpacing_T81.Text = fFT81.SpringSpacing.ToString();
            txtMaxFFXS_T81.Text = fFT81.MaxFFXS.ToString();
            txtMinFFXS_T81.Text = fFT81.MinFFXS.ToString();
            txtFFAngle_T81.Text = fFT81.FFAngle.ToString();
            txtH_T81.Text = fFT81.H.ToString();
            txtrho_T81.Text = fFT81.rho.ToString();
            txtK0_T81.Text = fFT81.K0.ToString();
            txtHw_T81.Text = fFT81.Hw.ToString();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return Cancel, and FF keeps
            // its previous model and type.
            Close();
        }
    }
}
