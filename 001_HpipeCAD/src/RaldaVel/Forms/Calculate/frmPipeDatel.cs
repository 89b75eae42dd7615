/*
 * Collects the temperatures and linear expansion coefficients used for the thermal elongation
 * calculation and stores them in the shared DatePara.Dateparam object. On load, the boxes are
 * filled from Dateparam or from defaults, and the layout is switched on
 * RunPipeBase.PipeBase.Medium. When a temperature box changes, its coefficient is recalculated by
 * linear interpolation in a material table. The table is chosen by the material of the
 * PipeBaseTQ.PipeTQs entry whose DN matches the DN given to the constructor. Confirming validates,
 * parses, writes Dateparam and saves it through dbOper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Public;
using static RaldaVel.RunPipeBase;

namespace RaldaVel
{
    public partial class FrmPipeDatel : FrmBase
    {
        /// <summary>
        /// Pipe size used to look up this form's entry in PipeBaseTQ.PipeTQs; set once in the
        /// constructor.
        /// </summary>
        double DN;

        public FrmPipeDatel(double _DN)
        {
            InitializeComponent();
            // The designer sets the default texts before subscribing to TextChanged, so the
            // handlers that read DN only run later, once Load writes the boxes.
            DN = _DN;
        }
        /// <summary>
        /// 确定
        /// </summary>
        private void bntSure_Click(object sender, EventArgs e)
        {
            // cheData only rejects empty boxes; the TryParse chain then rejects non-numeric text.
            // Either failure leaves the dialog open with Dateparam untouched.
            if (cheData())
            {
                double gsTemp, hsTemp, xhTemp, gsPzxs, hsPzxs;
                if (!double.TryParse(txtGSTemp.Text, out gsTemp) || !double.TryParse(txtHSTemp.Text, out hsTemp)
                    || !double.TryParse(txtXHTemp.Text, out xhTemp) || !double.TryParse(txtGSPZXS.Text, out gsPzxs)
                    || !double.TryParse(txtHSPZXS.Text, out hsPzxs))
                {
                    MessageBox.Show("请输入有效的数字");
                    return;
                }
                DatePara.Dateparam.GSTemp = gsTemp;
                DatePara.Dateparam.HSTemp = hsTemp;
                DatePara.Dateparam.XHTemp = xhTemp;

                DatePara.Dateparam.GSPZXS = gsPzxs;
                DatePara.Dateparam.HSPZXS = hsPzxs;
                // Dateparam is already updated before saving, so if the save returns false the
                // dialog stays open but the in-memory values are changed.
                if (dbOper.SaveBCQDataBase(DatePara.Dateparam))
                    this.DialogResult = DialogResult.OK;
            }
        }

        private void bntCancle_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult lets a modal caller see Cancel.
            this.Close();
        }

        private void FrmPipeDatel_Load(object sender, EventArgs e)
        {
            DatePara pDatePara = DatePara.Dateparam;
            // A stored supply temperature above zero means earlier values exist, so all three
            // temperatures are restored; otherwise 130 and 90 are used and the circulation box
            // keeps its designer value "0".
            if (pDatePara.GSTemp > 0)
            {
                this.txtGSTemp.Text = pDatePara.GSTemp.ToString();
                this.txtHSTemp.Text = pDatePara.HSTemp.ToString();
                this.txtXHTemp.Text = pDatePara.XHTemp.ToString();
            }
            else
            {
                this.txtGSTemp.Text = "130";
                this.txtHSTemp.Text = "90";
            }
            // Medium 0 shows the return temperature and coefficient panels. Any other value hides
            // them and moves the circulation panel into their slot.
            if (RunPipeBase.PipeBase.Medium == 0)
            {
                this.panHSTemp.Visible = true;
                this.panHSPZXS.Visible = true;
                labGSTemp.Text = "计算供水温度（℃）";
                labGSPZXS.Text = "供水线膨胀系数（mm/m.℃）";
                panXHTemp.Location = new System.Drawing.Point(507, 7);
                this.Size = new System.Drawing.Size(790, 156);
            }
            else
            {
                this.panHSTemp.Visible = false;
                this.panHSPZXS.Visible = false;
                labGSTemp.Text = "计算温度（℃）";
                labGSPZXS.Text = "线膨胀系数（mm/m.℃）";
                panXHTemp.Location = new System.Drawing.Point(253, 7);
                // The hidden return boxes must still hold numbers, because cheData and TryParse
                // check them on confirm.
                this.txtHSTemp.Text = "0";
                this.Size = new System.Drawing.Size(530, 156);
            }
        }

        private void txtGSTemp_TextChanged(object sender, EventArgs e)
        {
            // Requires at least one entry with this DN; indexing the empty list otherwise throws.
            // The first match is used.
            PipeBaseTQ pPipeTQ = PipeBaseTQ.PipeTQs.Where(u => u.DN == DN).ToList()[0];
            // A wall thickness of zero or less stops here and leaves the coefficient box
            // unchanged.
            if (pPipeTQ.t <= 0)
            {
                MessageBox.Show("请先计算壁厚");
                return;
            }
            double temp;
            if (!double.TryParse(txtGSTemp.Text, out temp))
                return;
            double temp1 = 0, temp2 = 0, ra1 = 0, ra2 = 0, ra3 = 0;
            Dictionary<double, double> pXSDic = new Dictionary<double, double>();

            switch (pPipeTQ.Mat)
            {
                case "20#":
                    pXSDic = GlobleDefines.XSDic_20;
                    break;
                case "Q235B":
                    pXSDic = GlobleDefines.XSDic_GB;
                    break;
                default:
                    pXSDic = null;
                    break;
            }
            if (pXSDic != null)
            {
                // The lower bracket is the largest key at or below the temperature, and the upper
                // is the smallest key above it. With keys 100 and 150 and a temperature of 130,
                // temp1 is 100 and temp2 is 150. A temperature equal to a key takes that key as
                // temp1, so interpolation returns its value exactly.
                if (pXSDic.Where(u => u.Key <= temp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (pXSDic.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        temp1 = pXSDic.Where(u => u.Key <= temp).OrderBy(u => u.Key).ToList().Last().Key;
                        temp2 = pXSDic.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().First().Key;

                        ra1 = pXSDic[temp1];
                        ra2 = pXSDic[temp2];
                        ra3 = CalXS(temp, temp1, temp2, ra1, ra2);

                        this.txtGSPZXS.Text = (ra3 / 1000).ToString();
                    }
                    else
                    {
                        // At or above the largest key, the value of the dictionary's last entry in
                        // enumeration order is used.
                        this.txtGSPZXS.Text = (pXSDic.LastOrDefault().Value / 1000).ToString();
                    }
                }
                else
                {
                    // Below every key, the value of the dictionary's first entry in enumeration
                    // order is used.
                    this.txtGSPZXS.Text = (pXSDic.FirstOrDefault().Value / 1000).ToString();
                }
            }
            else
            {
                // Materials other than "20#" and "Q235B" have no table, so the box is cleared and
                // cheData will then refuse to confirm.
                this.txtGSPZXS.Text = "";
            }
        }
        /// <summary>
        /// Interpolates linearly back from the upper point. With ra1=12.0 at 100 and ra2=12.5 at
        /// 150, a temperature of 130 gives 12.5 − 0.5/50 × 20 = 12.3, which the caller shows as
        /// 0.0123. Equal keys would divide by zero, but the bracket search never passes them.
        /// </summary>
        private double CalXS(double temp, double temp1, double temp2, double ra1, double ra2)
        {
            double ra3 = ra2 - (ra2 - ra1) / (temp2 - temp1) * (temp2 - temp);
            return ra3;
        }

        private void txtHSTemp_TextChanged(object sender, EventArgs e)
        {

            // Mirrors txtGSTemp_TextChanged for the return temperature, writing the result to
            // txtHSPZXS.
            PipeBaseTQ pPipeTQ = PipeBaseTQ.PipeTQs.Where(u => u.DN == DN).ToList()[0];
            if (pPipeTQ.t <= 0)
            {
                MessageBox.Show("请先计算壁厚");
                return;
            }
            double temp;
            if (!double.TryParse(txtHSTemp.Text, out temp))
                return;
            double temp1 = 0, temp2 = 0, ra1 = 0, ra2 = 0, ra3 = 0;
            Dictionary<double, double> pXSDic = new Dictionary<double, double>();

            switch (pPipeTQ.Mat)
            {
                case "20#":
                    pXSDic = GlobleDefines.XSDic_20;
                    break;
                case "Q235B":
                    pXSDic = GlobleDefines.XSDic_GB;
                    break;
                default:
                    pXSDic = null;
                    break;
            }
            if (pXSDic != null)
            {
                temp = Convert.ToDouble(txtHSTemp.Text);
                if (pXSDic.Where(u => u.Key <= temp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (pXSDic.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        temp1 = pXSDic.Where(u => u.Key <= temp).OrderBy(u => u.Key).ToList().Last().Key;
                        temp2 = pXSDic.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().First().Key;

                        ra1 = pXSDic[temp1];
                        ra2 = pXSDic[temp2];
                        ra3 = CalXS(temp, temp1, temp2, ra1, ra2);

                        this.txtHSPZXS.Text = (ra3 / 1000).ToString();
                    }
                    else
                    {
                        this.txtHSPZXS.Text = (pXSDic.LastOrDefault().Value / 1000).ToString();
                    }
                }
                else
                {
                    this.txtHSPZXS.Text = (pXSDic.FirstOrDefault().Value / 1000).ToString();
                }
            }
            else
            {
                this.txtHSPZXS.Text = "";
            }
        }
        /// <summary>
        /// 检查必填项
        /// </summary>
        /// <returns></returns>
        private bool cheData()
        {
            // The fields are checked in on-screen order, and only the first empty one is reported.
            if (txtGSTemp.Text == "")
            {
                MessageBox.Show("请输入供水温度");
                return false;
            }
            if (txtHSTemp.Text == "")
            {
                MessageBox.Show("请输入回水温度");
                return false;
            }
            if (txtXHTemp.Text == "")
            {
                MessageBox.Show("请输入循环温度");
                return false;
            }
            if (txtGSPZXS.Text == "")
            {
                MessageBox.Show("请输入供水膨胀系数");
                return false;
            }
            if (txtHSPZXS.Text == "")
            {
                MessageBox.Show("请输入回水膨胀系数");
                return false;
            }

            return true;
        }
    }
}
