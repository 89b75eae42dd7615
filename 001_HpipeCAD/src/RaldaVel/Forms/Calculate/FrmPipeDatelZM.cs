/*
 * Dialog that collects supply, return and lowest circulation temperatures plus linear expansion
 * coefficients, then writes them into BCQ_E and every entry of PipeBCQZM.pipeBCQZMs. Loading fills
 * the boxes from BCQ_E or from defaults and hides the return-water inputs unless PipeBase.Medium
 * is 0. Editing a temperature looks up the expansion coefficient for the pipe material by
 * interpolating in a temperature table and puts the result in the matching disabled coefficient
 * box. Confirming checks that every box is filled and numeric before anything is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RaldaVel.RunPipeBase;

namespace RaldaVel
{
    public partial class FrmPipeDatelZM : FrmBase
    {
        /// <summary>
        /// Set by the caller before the form loads: Load reads its temperatures, and the
        /// coefficient lookups read its DN to find the pipe. On confirm it receives the entered
        /// values.
        /// </summary>
        public PipeBCQZM BCQ_E = new PipeBCQZM();

        public FrmPipeDatelZM()
        {
            InitializeComponent();
        }

        private void bntSure_Click(object sender, EventArgs e)
        {
            // The checks run in order: first that no box is empty, then that every box parses as a
            // number. Either failure leaves BCQ_E and the shared list unchanged.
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
                BCQ_E.GSTemp = gsTemp;
                BCQ_E.HSTemp = hsTemp;
                BCQ_E.XHTemp = xhTemp;
                BCQ_E.GSPZXS = gsPzxs;
                BCQ_E.HSPZXS = hsPzxs;
                // The same values are copied to every item in the shared list, not only to BCQ_E,
                // so all of them end up with one set of temperatures and coefficients.
                foreach (PipeBCQZM p in PipeBCQZM.pipeBCQZMs)
                {
                    p.GSTemp = gsTemp;
                    p.HSTemp = hsTemp;
                    p.XHTemp = xhTemp;
                    p.GSPZXS = gsPzxs;
                    p.HSPZXS = hsPzxs;
                }
                this.DialogResult = DialogResult.OK;
            }
        }

        private void bntCancle_Click(object sender, EventArgs e)
        {
            // Closing here sets no DialogResult and writes nothing, so BCQ_E keeps its earlier
            // values.
            this.Close();
        }

        private void FrmPipeDatel_Load(object sender, EventArgs e)
        {
            // A positive supply temperature means BCQ_E already holds values, so those are shown.
            // Otherwise the boxes get 130/90. These assignments may raise the TextChanged handlers
            // and refresh the coefficients.
            if (this.BCQ_E.GSTemp > 0)
            {
                txtGSTemp.Text = BCQ_E.GSTemp.ToString();
                txtHSTemp.Text = BCQ_E.HSTemp.ToString();
                txtXHTemp.Text = BCQ_E.XHTemp.ToString();
            }
            else
            {
                txtGSTemp.Text = "130";
                txtHSTemp.Text = "90";
            }
            if (PipeBase.Medium==0)
            {
                panHSTemp.Visible = true;
                panHSPZXS.Visible = true;
                labGSTemp.Text = "计算供水温度（℃）";
                labGSPZXS.Text = "供水线膨胀系数（mm/m.℃）";
                panXHTemp.Location = new Point(507, 7);
                this.Size = new Size(790, 156);
            }
            else
            {
                // For a non-zero medium only one temperature is used. The return box is set to "0"
                // so cheData's empty check still passes, and the lowest-temperature panel moves
                // into the freed slot.
                panHSTemp.Visible = false;
                panHSPZXS.Visible = false;
                labGSTemp.Text = "计算温度（℃）";
                labGSPZXS.Text = "线膨胀系数（mm/m.℃）";
                panXHTemp.Location = new Point(253, 7);
                txtHSTemp.Text = "0";
                this.Size = new Size(530, 156);
            }
        }

        private void txtGSTemp_TextChanged(object sender, EventArgs e)
        {
            // Takes the first pipe whose DN matches BCQ_E.DN; indexing [0] throws if no pipe has
            // that DN.
            PipeBaseTZM pipe = PipeBaseTZM.PipeTQs.Where(u => u.DN == BCQ_E.DN).ToList()[0];
            if (pipe.t <= 0)
            {
                MessageBox.Show("请先计算壁厚");
                return;
            }
            double temp;
            // Text that does not parse, such as a half-typed value, leaves the coefficient box as
            // it is.
            if (!double.TryParse(txtGSTemp.Text, out temp))
            {
                return;
            }
            double temp1 = 0;
            double temp2 = 0;
            double ra1 = 0;
            double ra2 = 0;
            double xs = 0;

            Dictionary<double, double> XSDic = new Dictionary<double, double>();
            switch (pipe.Mat)
            {
                case "20#":
                    XSDic = GlobleDefines.XSDic_20;
                    break;
                case "Q235B":
                    XSDic = GlobleDefines.XSDic_GB;
                    break;
                default:
                    XSDic = null;
                    break;
            }
            // A material other than "20#" or "Q235B" has no table, so the coefficient box is
            // cleared and cheData will block confirmation until it is filled.
            if (XSDic != null)
            {
                // temp1 is the largest table key at or below the temperature and temp2 the
                // smallest key above it. Below every key, the dictionary's first entry is used; at
                // or above every key, its last entry is used. Table values are divided by 1000
                // before display.
                if (XSDic.Where(u => u.Key <= temp).OrderBy(u=>u.Key).ToList().Count > 0)
                {
                    if (XSDic.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        temp1 = XSDic.Where(u => u.Key <= temp).OrderBy(u => u.Key).ToList().Last().Key;
                        temp2 = XSDic.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().First().Key;
                        ra1 = XSDic[temp1];
                        ra2 = XSDic[temp2];
                        xs = CalXS(temp, temp1, temp2, ra1, ra2);
                        txtGSPZXS.Text = (xs / 1000).ToString();
                    }
                    else
                    {
                        txtGSPZXS.Text = (XSDic.LastOrDefault().Value / 1000).ToString();
                    }
                }
                else
                {
                    txtGSPZXS.Text = (XSDic.FirstOrDefault().Value / 1000).ToString();
                }
            }
            else
            {
                txtGSPZXS.Text = "";
            }
        }

        /// <summary>
        /// Straight-line interpolation between (temp1, ra1) and (temp2, ra2). For example, temp 130
        /// between keys 100 and 150 with values 11.5 and 12.0 gives 12.0 − 0.5/50 × 20 = 11.8.
        /// temp2 is always greater than temp1, so the division is never by zero.
        /// </summary>
        private double CalXS(double temp, double temp1, double temp2, double ra1, double ra2)
        {
            return ra2 - (ra2 - ra1) / (temp2 - temp1) * (temp2 - temp);
        }

        /// <summary>
        /// Mirrors txtGSTemp_TextChanged for the return-water temperature, writing into the return
        /// coefficient box.
        /// </summary>
        private void txtHSTemp_TextChanged(object sender, EventArgs e)
        {
            PipeBaseTZM pipe = PipeBaseTZM.PipeTQs.Where(u => u.DN == BCQ_E.DN).ToList()[0];
            if (pipe.t <= 0)
            {
                MessageBox.Show("请先计算壁厚");
                return;
            }
            double temp;
            if (!double.TryParse(txtHSTemp.Text, out temp))
            {
                return;
            }
            double temp1 = 0;
            double temp2 = 0;
            double ra1 = 0;
            double ra2 = 0;
            double xs = 0;

            Dictionary<double, double> XSDic = new Dictionary<double, double>();
            switch (pipe.Mat)
            {
                case "20#":
                    XSDic = GlobleDefines.XSDic_20;
                    break;
                case "Q235B":
                    XSDic = GlobleDefines.XSDic_GB;
                    break;
                default:
                    XSDic = null;
                    break;
            }
            if (XSDic != null)
            {
                temp = Convert.ToDouble(txtHSTemp.Text);
                if (XSDic.Where(u => u.Key <= temp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (XSDic.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        temp1 = XSDic.Where(u => u.Key <= temp).OrderBy(u => u.Key).ToList().Last().Key;
                        temp2 = XSDic.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().First().Key;
                        ra1 = XSDic[temp1];
                        ra2 = XSDic[temp2];
                        xs = CalXS(temp, temp1, temp2, ra1, ra2);
                        txtHSPZXS.Text = (xs / 1000).ToString();
                    }
                    else
                    {
                        txtHSPZXS.Text = (XSDic.LastOrDefault().Value / 1000).ToString();
                    }
                }
                else
                {
                    txtHSPZXS.Text = (XSDic.FirstOrDefault().Value / 1000).ToString();
                }
            }
            else
            {
                txtHSPZXS.Text = "";
            }
            
        }

        /// <summary>
        /// Checks the boxes in a fixed order and reports only the first empty one. A value of "0"
        /// counts as filled.
        /// </summary>
        private bool cheData()
        {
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
