/*
 * A dialog that edits the wall-thickness inputs of the pipe object Q: the load handler fills the
 * controls from Q, and butSure_Click validates the chosen thickness and writes the fields back
 * into Q before returning OK. Between those two steps, handlers recompute derived boxes from other
 * controls' text and from shared static state: the ZMRunPipeBase and RunPipeBase PipeBase values,
 * the GlobleDefines tables, ZMnode.PipeNodes, CGndLine.CGndLines and channel data fetched by DN.
 * Material tables are interpolated by temperature into the stress, elastic and PZXS boxes. A
 * minimum thickness and its deviation-adjusted value are derived from SJPre, Do and stress, and
 * for DN above 500 two further thicknesses, JBT and JXT, are also computed. butCal_Click puts the
 * largest applicable value into txtMinT, which the confirm step then checks against the thickness
 * chosen in comT.
 */
using System;
using System.Windows.Forms;
using devDept.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace RaldaVel
{
    public partial class FrmNodeTZM : FrmBase
    {
        /// <summary>
        /// The object being edited. The default instance is replaced in the constructor, and
        /// butSure_Click writes the results into whatever Q holds at that point.
        /// </summary>
        public PipeBaseTZM Q = new PipeBaseTZM();
        public FrmNodeTZM(PipeBaseTZM _Q)
        {
            InitializeComponent();
            this.Q = _Q;
        }

        /// <summary>
        /// Copies every input box into Q first and validates afterwards. A rejected click therefore
        /// still leaves those fields updated; only Q.t and the OK result wait on the checks below.
        /// </summary>
        private void butSure_Click(object sender, EventArgs e)
        {
            Channel tempChannel = dbOper.GetChannelData(Q.DN);
            Q.Do = Convert.ToDouble(txtDo.Text);
            if (radDo1.Checked)
            {
                Q.DoType = 0;
            }
            else
            {
                Q.DoType = 1;
            }
            Q.pipekind = comKinds.Text;
            Q.Mat = comMaterial.Text;
            Q.stress = Convert.ToDouble(txtStress.Text);
            Q.Mol = Convert.ToDouble(txtElastic.Text);
            Q.PZXS = Convert.ToDouble(txtPZXS.Text);
            if (radXSType1.Checked)
            {
                Q.tXSType = 0;
                Q.tt = comPipeDec.SelectedIndex;
                Q.tXS = Convert.ToDouble(txtPipeDevXS.Text);
            }
            else
            {
                Q.tXSType = 1;
                Q.tXSs = Convert.ToDouble(txtPipeDevXSs.Text);
            }

            Q.CalminT = Convert.ToDouble(txtCalminT.Text);
            Q.CYminT = Convert.ToDouble(txtCYminT.Text);
            Q.JXT = Convert.ToDouble(txtJXT.Text);
            Q.JSPre = Convert.ToDouble(txtJSPre.Text);
            Q.JBT = Convert.ToDouble(txtJBT.Text);
            // MaxT takes the governing minimum that butCal_Click wrote into txtMinT.
            Q.MaxT = Convert.ToDouble(txtMinT.Text);
            // An empty comT means no thickness from the channel list has been picked. The click
            // stops here with Q.t unchanged.
            if (comT.Text == "")
            {
                MessageBox.Show("请选择选用壁厚");
                return;
            }
            double tt = Convert.ToDouble(txtMinT.Text);
            double tt2 = Convert.ToDouble(comT.Text);
            double Do = Convert.ToDouble(txtDo.Text);
            // Twice the wall must not exceed the outside diameter. For example, Do 219 with a
            // chosen 110 gives 220 > 219, so it is rejected.
            if (2*tt2>Do)
            {
                MessageBox.Show("厚度不能大于外径");
                return;
            }
            // The chosen thickness may not be below the governing minimum. For example, 5.30
            // computed against 5 chosen is rejected, while an equal value passes.
            if (tt > tt2)
            {
                MessageBox.Show("厚度不能小于计算壁厚");
                return;
            }
            Q.t = Convert.ToDouble(comT.Text);
            // Setting DialogResult on a modally shown form closes it, so no explicit Close is
            // needed on success.
            this.DialogResult = DialogResult.OK;

        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Restores controls from Q. Setting SelectedIndex and Checked values here can raise the
        /// controls' change events, so derived boxes may already be recomputed before the values
        /// from Q are copied in.
        /// </summary>
        private void FrmNodeT_Load(object sender, EventArgs e)
        {
            txtDN.Text = Q.DN.ToString();
            // The DN bands fix the kind: below 250 it is locked to index 0, above 600 it is locked
            // to index 1, and from 250 to 600 it defaults to index 1 but stays selectable.
            if (Q.DN < 250)
            {
                comKinds.SelectedIndex = 0;
                comKinds.Enabled = false;
            }
            else if (Q.DN > 600)
            {
                comKinds.SelectedIndex = 1;
                comKinds.Enabled = false;
            }
            else
            {
                comKinds.SelectedIndex = 1;
                comKinds.Enabled = true;
            }
            txtPipeDevXS.Text = Q.tXS.ToString();
            if (Q.tXSType == 0)
            {
                radXSType1.Checked = true;
                txtPipeDevXSs.Enabled = false;
            }
            else
            {
                radXSType2.Checked = true;
                txtPipeDevXSs.Enabled = true;
            }
            txtPipeDevXSs.Text = Q.tXSs.ToString();
            // Q.tt holds the list index stored by butSure_Click, so this restores the same
            // deviation entry.
            comPipeDec.SelectedIndex = Q.tt;
            // Material-dependent values are restored only when Q already carries a material.
            // Otherwise the boxes keep whatever the combos produced.
            if (Q.Mat != "")
            {
                comMaterial.Text = Q.Mat;
                txtElastic.Text = Q.Mol.ToString();
                txtStress.Text = Q.stress.ToString();
                txtPZXS.Text = Q.PZXS.ToString();
                txtJBT.Text = Q.JBT.ToString();
                txtJSPre.Text = Q.JSPre.ToString();
            }

            // In the second branch the Do handler is called directly. Because radDo1 is now
            // unchecked, it loads Do2 into txtDo and recomputes JXT and the minimum thicknesses
            // from it.
            if (Q.DoType == 0)
            {
                radDo1.Checked = true;
            }
            else
            {
                radDo2.Checked = true;
                radDo1_CheckedChanged(sender, e);
            }
            // JB and JX inputs apply only above DN 500, matching the DN > 500 guards on the JBT
            // and JXT calculations and in butCal_Click.
            if (Q.DN <= 500)
            {
                groupJB.Enabled = false;
                groupJX.Enabled = false;
            }
            else
            {
                groupJB.Enabled = true;
                groupJX.Enabled = true;
            }

        }

        /// <summary>
        /// Picks material 0 or 1 to follow the kind. It then interpolates the three tables of that
        /// material at ZMRunPipeBase.PipeBase.HTemp; comMaterial_TextChanged uses
        /// RunPipeBase.PipeBase.SJTemp instead. An unlisted material leaves all three boxes
        /// untouched.
        /// </summary>
        private void comKinds_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comKinds.SelectedIndex == 0)
            {
                comMaterial.SelectedIndex = 0;
            }
            else
            {
                comMaterial.SelectedIndex = 1;
            }
            string Material = comMaterial.Text;
            double PipeTemp = Convert.ToDouble(ZMRunPipeBase.PipeBase.HTemp);
            double ra1 = 0;
            double ra2 = 0;
            double temp1 = 0;
            double temp2 = 0;
            double CalResult = 0;
            Dictionary<double, double> tempDics;
            Dictionary<double, double> tempDics2;
            Dictionary<double, double> tempDics3;
            switch (Material)
            {
                case "20#":
                    tempDics = GlobleDefines.MatDic_20;
                    tempDics2 = GlobleDefines.MolDic_20;
                    tempDics3 = GlobleDefines.XSDic_20;
                    break;
                case "Q235B":
                    tempDics = GlobleDefines.MatDic_GB;
                    tempDics2 = GlobleDefines.MolDic_GB;
                    tempDics3 = GlobleDefines.XSDic_GB;
                    break;
                default:
                    {
                        tempDics = null;
                        tempDics2 = null;
                        tempDics3 = null;
                    }
                    break;
            }
            if (tempDics != null)
            {
                // Three cases per table. With keys on both sides of the temperature, it
                // interpolates between the nearest key at or below and the nearest key above. With
                // no key above, it takes the entry the dictionary enumerates last. With no key at
                // or below, it takes the entry enumerated first.
                if (tempDics.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (tempDics.Where(u => u.Key > PipeTemp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        temp1 = tempDics.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).Last().Key;
                        temp2 = tempDics.Where(u => u.Key > PipeTemp).OrderBy(u => u.Key).First().Key;
                        ra1 = tempDics[temp1];
                        ra2 = tempDics[temp2];
                        // Example: keys 100→147 and 150→137 at temperature 120 give 143.00.
                        CalResult = CalXS(PipeTemp, temp1, temp2, ra1, ra2);
                        txtStress.Text = CalResult.ToString("F2");
                    }
                    else
                    {
                        txtStress.Text = tempDics.LastOrDefault().Value.ToString("F2");
                    }
                }
                else
                {
                    if (tempDics.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).ToList().Count == 0)
                    {
                        txtStress.Text = tempDics.FirstOrDefault().Value.ToString("F2");
                    }
                }
            }
            if (tempDics2 != null)
            {
                if (tempDics2.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (tempDics2.Where(u => u.Key > PipeTemp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        temp1 = tempDics2.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).Last().Key;
                        temp2 = tempDics2.Where(u => u.Key > PipeTemp).OrderBy(u => u.Key).First().Key;
                        ra1 = tempDics2[temp1];
                        ra2 = tempDics2[temp2];
                        CalResult = CalXS(PipeTemp, temp1, temp2, ra1, ra2);
                        // The table value is scaled by 1000 before display, and later formulas
                        // read this box with that scaling.
                        txtElastic.Text = (CalResult * 1000).ToString("F2");
                    }
                    else
                    {
                        txtElastic.Text = (tempDics2.LastOrDefault().Value * 1000).ToString("F2");
                    }
                }
                else
                {
                    txtElastic.Text = (tempDics2.FirstOrDefault().Value * 1000).ToString("F2");
                }
            }
            if (tempDics3 != null)
            {
                if (tempDics3.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (tempDics3.Where(u => u.Key > PipeTemp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        temp1 = tempDics3.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).Last().Key;
                        temp2 = tempDics3.Where(u => u.Key > PipeTemp).OrderBy(u => u.Key).First().Key;
                        ra1 = tempDics3[temp1];
                        ra2 = tempDics3[temp2];
                        CalResult = CalXS(PipeTemp, temp1, temp2, ra1, ra2);
                        // The value is divided by 10^6 and shown with eight decimals so small
                        // coefficients keep their digits. For example, a table value of 12 shows
                        // as 0.00001200.
                        txtPZXS.Text = (CalResult / 1000000).ToString("F8");
                    }
                    else
                    {
                        txtPZXS.Text = (tempDics3.LastOrDefault().Value / 1000000).ToString("F8");
                    }
                }
                else
                {
                    txtPZXS.Text = (tempDics3.FirstOrDefault().Value / 1000000).ToString("F8");
                }
            }
        }

        /// <summary>
        /// Linear interpolation written from the upper point: ra2 minus the slope times the
        /// distance below temp2. Callers always pass temp1 ≤ temp &lt; temp2, so the divisor is
        /// never zero. Example: (120, 100, 150, 147, 137) gives 137 + 0.2·30 = 143.
        /// </summary>
        private double CalXS(double temp, double temp1, double temp2, double ra1, double ra2)
        {
            return ra2 - (ra2 - ra1) / (temp2 - temp1) * (temp2 - temp);
        }

        /// <summary>
        /// Maps the selected deviation value to a fixed coefficient. The listed values, including
        /// -12.5, are exact in binary, so the equality tests match the parsed text. Any unlisted
        /// value keeps the 0.05 default.
        /// </summary>
        private void comPipeDec_SelectedIndexChanged(object sender, EventArgs e)
        {
            double PipeDec = Convert.ToDouble(comPipeDec.Text);
            double PipeDevXS = 0.05;
            if (PipeDec == 0)
            {
                PipeDevXS = 0.05;
            }
            else if (PipeDec == -5)
            {
                PipeDevXS = 0.053;
            }
            else if (PipeDec == -8)
            {
                PipeDevXS = 0.087;
            }
            else if (PipeDec == -9)
            {
                PipeDevXS = 0.099;
            }
            else if (PipeDec == -10)
            {
                PipeDevXS = 0.111;
            }
            else if (PipeDec == -11)
            {
                PipeDevXS = 0.124;
            }
            else if (PipeDec == -12.5)
            {
                PipeDevXS = 0.143;
            }
            else if (PipeDec == -15)
            {
                PipeDevXS = 0.176;
            }
            txtPipeDevXS.Text = PipeDevXS.ToString();
        }

        private void radXSType1_CheckedChanged(object sender, EventArgs e)
        {
            if (radXSType1.Checked)
            {
                comPipeDec.Enabled = true;
                txtPipeDevXSs.Enabled = false;
            }
            else
            {
                comPipeDec.Enabled = false;
                txtPipeDevXSs.Enabled = true;
            }
            string Material = comMaterial.Text;
            double PipeStress = Convert.ToDouble(txtStress.Text);
            double PipeCoef = ZMRunPipeBase.PipeBase.SJPre;
            double PipeDevXS = Convert.ToDouble(txtPipeDevXS.Text);
            double PipeDevXSs = Convert.ToDouble(txtPipeDevXSs.Text);
            double Do;
            double.TryParse(txtDo.Text, out Do);
            // Factor 1 for 20#, 0.9 for Q235B and 0 otherwise. With 0, the stress term drops out
            // of the denominator.
            double PipeHans = 0;
            if (Material == "20#")
            {
                PipeHans = 1;
            }
            else if (Material == "Q235B")
            {
                PipeHans = 0.9;
            }
            // Example: SJPre 1.6, Do 219, stress 130 and 20# give 350.4 / 261.28 ≈ 1.34.
            double CalminT = PipeCoef * Do / (2 * PipeStress * PipeHans + 0.8 * PipeCoef);
            txtCalminT.Text = CalminT.ToString("F2");
            double PipeCYminT = (1 + PipeDevXS) * CalminT;
            // Coefficient mode scales the minimum, for example 1.05 × 1.341 ≈ 1.41. The other mode
            // adds the typed allowance, for example 1.341 + 0.5 ≈ 1.84.
            if (radXSType1.Checked)
            {
                PipeCYminT = (1 + PipeDevXS) * CalminT;
            }
            else
            {
                PipeCYminT = CalminT + PipeDevXSs;
            }
            txtCYminT.Text = PipeCYminT.ToString("F2");
        }

        /// <summary>
        /// Interpolates stress and elastic values at RunPipeBase.PipeBase.SJTemp using the same
        /// three-case lookup as comKinds_SelectedIndexChanged. An unlisted material writes "0" to
        /// both boxes. The handler then recomputes JBT above DN 500 and refills the comT thickness
        /// choices from the channel row for this DN.
        /// </summary>
        private void comMaterial_TextChanged(object sender, EventArgs e)
        {
            Channel tempChannel = dbOper.GetChannelData(Q.DN);
            string Material = comMaterial.Text;
            double PipeTemp = Convert.ToDouble(RunPipeBase.PipeBase.SJTemp);
            double ra1 = 0;
            double ra2 = 0;
            double temp1 = 0;
            double temp2 = 0;
            double CalResult = 0;
            Dictionary<double, double> tempDics;
            Dictionary<double, double> tempDics2;
            string st2 = "";
            switch (Material)
            {
                case "20#":
                    tempDics = GlobleDefines.MatDic_20;
                    tempDics2 = GlobleDefines.MolDic_20;
                    // 20# and unlisted materials take their thickness list from ThkM1; Q235B takes
                    // it from ThkM2.
                    st2 = tempChannel.ThkM1;
                    break;
                case "Q235B":
                    tempDics = GlobleDefines.MatDic_GB;
                    tempDics2 = GlobleDefines.MolDic_GB;
                    st2 = tempChannel.ThkM2;
                    break;
                default:
                    {
                        tempDics = null;
                        tempDics2 = null;
                        st2 = tempChannel.ThkM1;
                    }
                    break;
            }
            if (tempDics != null)
            {
                if (tempDics.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (tempDics.Where(u => u.Key > PipeTemp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        temp1 = tempDics.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).Last().Key;
                        temp2 = tempDics.Where(u => u.Key > PipeTemp).OrderBy(u => u.Key).First().Key;
                        ra1 = tempDics[temp1];
                        ra2 = tempDics[temp2];
                        CalResult = CalXS(PipeTemp, temp1, temp2, ra1, ra2);
                        txtStress.Text = CalResult.ToString("F2");
                    }
                    else
                    {
                        txtStress.Text = tempDics.LastOrDefault().Value.ToString("F2");
                    }
                }
                else
                {
                    if (tempDics.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).ToList().Count == 0)
                    {
                        txtStress.Text = tempDics.FirstOrDefault().Value.ToString("F2");
                    }
                }
            }
            else
            {
                txtStress.Text = "0";
            }
            if (tempDics2 != null)
            {
                if (tempDics2.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (tempDics2.Where(u => u.Key > PipeTemp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        temp1 = tempDics2.Where(u => u.Key <= PipeTemp).OrderBy(u => u.Key).Last().Key;
                        temp2 = tempDics2.Where(u => u.Key > PipeTemp).OrderBy(u => u.Key).First().Key;
                        ra1 = tempDics2[temp1];
                        ra2 = tempDics2[temp2];
                        CalResult = CalXS(PipeTemp, temp1, temp2, ra1, ra2);
                        txtElastic.Text = (CalResult * 1000).ToString("F2");
                    }
                    else
                    {
                        txtElastic.Text = (tempDics2.LastOrDefault().Value * 1000).ToString("F2");
                    }
                }
                else
                {
                    txtElastic.Text = (tempDics2.FirstOrDefault().Value * 1000).ToString("F2");
                }
            }
            else
            {
                txtElastic.Text = "0";
            }
            // Same JBT formula as the three handlers below; any change must be made in all four
            // places. It uses Q.Do, which only butSure_Click updates, not the current txtDo text.
            // A negative square-root argument gives NaN, which the box then shows.
            if (Q.DN > 500)
            {
                double HWD = Convert.ToDouble(txtPZXS.Text);
                double HT = ZMRunPipeBase.PipeBase.HTemp;
                double XE = ZMRunPipeBase.PipeBase.AZTemp;
                double Je = Convert.ToDouble(txtElastic.Text) * 10;
                double Jt = ZMRunPipeBase.PipeBase.BSXS;
                double Jc = Convert.ToDouble(txtJSPre.Text);
                double JBT = Q.Do / Je * (4 * (HWD * Je * (HT - XE) + Jt * Jc) + 2 * Math.Sqrt(4 * Math.Pow(HWD * Je * (HT - XE) + Jt * Jc, 2) - Jt * Je * Jc));
                txtJBT.Text = JBT.ToString("F2");
            }

            // The list is split on the ideographic comma. It is cleared first so choices do not
            // accumulate across material changes; an empty list string keeps the previous items.
            if (st2 != "")
            {
                string[] ch = st2.Split('、');
                comT.Items.Clear();
                foreach (var chsss in ch)
                {
                    comT.Items.Add(chsss);
                }
            }
        }

        /// <summary>
        /// Recomputes JBT when this input changes, with the same formula as in
        /// comMaterial_TextChanged.
        /// </summary>
        private void txtJSPre_TextChanged(object sender, EventArgs e)
        {
            if (Q.DN > 500)
            {
                double HWD = Convert.ToDouble(txtPZXS.Text);
                double HT = ZMRunPipeBase.PipeBase.HTemp;
                double XE = ZMRunPipeBase.PipeBase.AZTemp;
                double Je = Convert.ToDouble(txtElastic.Text) * 10;
                double Jt = ZMRunPipeBase.PipeBase.BSXS;
                double Jc = Convert.ToDouble(txtJSPre.Text);
                double JBT = Q.Do / Je * (4 * (HWD * Je * (HT - XE) + Jt * Jc) + 2 * Math.Sqrt(4 * Math.Pow(HWD * Je * (HT - XE) + Jt * Jc, 2) - Jt * Je * Jc));
                txtJBT.Text = JBT.ToString("F2");
            }
        }

        /// <summary>
        /// Besides JBT, recomputes JXT with the same steps as radDo1_CheckedChanged. Here txtDo may
        /// be empty, and the code reads that as 0.
        /// </summary>
        private void txtElastic_TextChanged(object sender, EventArgs e)
        {
            if (Q.DN > 500)
            {
                double HWD = Convert.ToDouble(txtPZXS.Text);
                double HT = ZMRunPipeBase.PipeBase.HTemp;
                double XE = ZMRunPipeBase.PipeBase.AZTemp;
                double Je = Convert.ToDouble(txtElastic.Text) * 10;
                double Jt = ZMRunPipeBase.PipeBase.BSXS;
                double Jc = Convert.ToDouble(txtJSPre.Text);
                double JBT = Q.Do / Je * (4 * (HWD * Je * (HT - XE) + Jt * Jc) + 2 * Math.Sqrt(4 * Math.Pow(HWD * Je * (HT - XE) + Jt * Jc, 2) - Jt * Je * Jc));
                txtJBT.Text = JBT.ToString("F2");

                double DN = Q.DN;
                double wwde = 0;
                double NHG = 0;
                // Nodes of this DN in index order. Each is paired with the PipeNodes entry at
                // position index; the bound check skips a node whose index reaches past the list.
                List<ZMnode> nodes = ZMnode.PipeNodes.Where(u => u.DN == DN).OrderBy(u => u.index).ToList();
                if (nodes.Count > 0)
                {
                    wwde = nodes[0].WHGDo;
                    foreach (var nnode1 in nodes)
                    {
                        int nindx = nnode1.index;
                        if (nindx < ZMnode.PipeNodes.Count)
                        {
                            var nnode2 = ZMnode.PipeNodes[nindx];
                            double NH = GetH(nnode1, nnode2);
                            // Keeps the largest GetH result, starting from 0 so all-negative
                            // heights leave 0. The result is then capped at 1.6.
                            if (NH >= NHG)
                            {
                                NHG = NH;
                            }
                        }
                    }
                    if (NHG > 1.6)
                    {
                        NHG = 1.6;
                    }
                }
                // 根据当前管道的H,确定当前管道的 L/W, 然后获取 c 
                var LW = GetW(NHG - wwde / 2000);

                // For every value GetW returns, the numerator stays positive (56 gives 3225.6 −
                // 2562 = 663.6), so the cube root is real while the elastic text is positive.
                // Example: LW 60 gives 894, over 2×10^8 the root is ≈ 0.01647, and with Do 1020
                // that makes JXT ≈ 8.40.
                var ch = Math.Pow(((LW * 1.728 / 0.03) - 2562) / (Convert.ToDouble(txtElastic.Text) * 1000), 1 / 3.0);
                double wDo = 0;
                if (txtDo.Text != "")
                {
                    wDo = Convert.ToDouble(txtDo.Text);
                }
                double cweht = ch * (wDo / 2);
                txtJXT.Text = cweht.ToString("F2");
            }
        }

        /// <summary>
        /// Recomputes JBT when this input changes, with the same formula as in
        /// comMaterial_TextChanged.
        /// </summary>
        private void txtPZXS_TextChanged(object sender, EventArgs e)
        {
            if (Q.DN > 500)
            {
                double HWD = Convert.ToDouble(txtPZXS.Text);
                double HT = ZMRunPipeBase.PipeBase.HTemp;
                double XE = ZMRunPipeBase.PipeBase.AZTemp;
                double Je = Convert.ToDouble(txtElastic.Text) * 10;
                double Jt = ZMRunPipeBase.PipeBase.BSXS;
                double Jc = Convert.ToDouble(txtJSPre.Text);
                double JBT = Q.Do / Je * (4 * (HWD * Je * (HT - XE) + Jt * Jc) + 2 * Math.Sqrt(4 * Math.Pow(HWD * Je * (HT - XE) + Jt * Jc, 2) - Jt * Je * Jc));
                txtJBT.Text = JBT.ToString("F2");
            }
        }

        /// <summary>
        /// Recomputes CalminT and CYminT as radXSType1_CheckedChanged does. TryParse makes it
        /// return silently while any of the four inputs is not numeric, which happens as boxes are
        /// typed or filled in sequence.
        /// </summary>
        private void txtStress_TextChanged(object sender, EventArgs e)
        {
            string Material = comMaterial.Text;
            double PipeStress, PipeDevXS, PipeDevXSs, Do;
            double PipeCoef = ZMRunPipeBase.PipeBase.SJPre;
            if (!double.TryParse(txtStress.Text, out PipeStress) || !double.TryParse(txtPipeDevXS.Text, out PipeDevXS) || !double.TryParse(txtPipeDevXSs.Text, out PipeDevXSs) || !double.TryParse(txtDo.Text, out Do))
            {
                return;
            }
            double PipeHans = 0;
            if (Material == "20#")
            {
                PipeHans = 1;
            }
            else if (Material == "Q235B")
            {
                PipeHans = 0.9;
            }
            double CalminT = PipeCoef * Do / (2 * PipeStress * PipeHans + 0.8 * PipeCoef);
            txtCalminT.Text = CalminT.ToString("F2");
            double PipeCYminT = (1 + PipeDevXS) * CalminT;
            if (radXSType1.Checked)
            {
                PipeCYminT = (1 + PipeDevXS) * CalminT;
            }
            else
            {
                PipeCYminT = CalminT + PipeDevXSs;
            }
            txtCYminT.Text = PipeCYminT.ToString("F2");
        }

        /// <summary>
        /// Identical to txtStress_TextChanged; it refreshes the minimums when the added allowance
        /// is edited.
        /// </summary>
        private void txtPipeDevXSs_TextChanged(object sender, EventArgs e)
        {
            string Material = comMaterial.Text;
            double PipeStress, PipeDevXS, PipeDevXSs, Do;
            double PipeCoef = ZMRunPipeBase.PipeBase.SJPre;
            if (!double.TryParse(txtStress.Text, out PipeStress) || !double.TryParse(txtPipeDevXS.Text, out PipeDevXS) || !double.TryParse(txtPipeDevXSs.Text, out PipeDevXSs) || !double.TryParse(txtDo.Text, out Do))
            {
                return;
            }
            double PipeHans = 0;
            if (Material == "20#")
            {
                PipeHans = 1;
            }
            else if (Material == "Q235B")
            {
                PipeHans = 0.9;
            }
            double CalminT = PipeCoef * Do / (2 * PipeStress * PipeHans + 0.8 * PipeCoef);
            txtCalminT.Text = CalminT.ToString("F2");
            double PipeCYminT = (1 + PipeDevXS) * CalminT;
            if (radXSType1.Checked)
            {
                PipeCYminT = (1 + PipeDevXS) * CalminT;
            }
            else
            {
                PipeCYminT = CalminT + PipeDevXSs;
            }
            txtCYminT.Text = PipeCYminT.ToString("F2");
        }


        /// <summary>
        /// A step lookup on the adjusted height: 1.6 and above gives 56, then 58, then 60, and
        /// anything below 1.4, negative values included, gives 62. Example: height 1.6 with WHGDo
        /// 400 gives 1.6 − 0.2 = 1.4, which returns 60.
        /// </summary>
        private double GetW(double H)
        {
            double va = 0;

            if (H >= 1.6)
            {
                va = 56;
            }
            else if (H >= 1.5)
            {
                va = 58;
            }
            else if (H >= 1.4)
            {
                va = 60;
            }
            else
            {
                va = 62;
            }

            return va;
        }


        /// <summary>
        /// Identical to txtStress_TextChanged. radDo1_CheckedChanged also calls it directly to
        /// refresh the minimums after Do changes.
        /// </summary>
        private void txtPipeDevXS_TextChanged(object sender, EventArgs e)
        {
            string Material = comMaterial.Text;
            double PipeStress, PipeDevXS, PipeDevXSs, Do;
            double PipeCoef = ZMRunPipeBase.PipeBase.SJPre;
            if (!double.TryParse(txtStress.Text, out PipeStress) || !double.TryParse(txtPipeDevXS.Text, out PipeDevXS) || !double.TryParse(txtPipeDevXSs.Text, out PipeDevXSs) || !double.TryParse(txtDo.Text, out Do))
            {
                return;
            }
            double PipeHans = 0;
            if (Material == "20#")
            {
                PipeHans = 1;
            }
            else if (Material == "Q235B")
            {
                PipeHans = 0.9;
            }
            double CalminT = PipeCoef * Do / (2 * PipeStress * PipeHans + 0.8 * PipeCoef);
            txtCalminT.Text = CalminT.ToString("F2");
            double PipeCYminT = (1 + PipeDevXS) * CalminT;
            if (radXSType1.Checked)
            {
                PipeCYminT = (1 + PipeDevXS) * CalminT;
            }
            else
            {
                PipeCYminT = CalminT + PipeDevXSs;
            }
            txtCYminT.Text = PipeCYminT.ToString("F2");
        }


        /// <summary>
        /// Averages the depth from ground down to the straight line between the two nodes. Depths
        /// at the ends are h2 of the start node and h1 of the end node. Interior ground points add
        /// their ground Z minus the line's Z at the same proportional distance. The code treats the
        /// first and last collected points as the two ends, and with no collected point, points[0]
        /// throws.
        /// </summary>
        private double GetH(ZMnode nnode1, ZMnode nnode2)
        {
            ZMnode startNode = nnode1;
            ZMnode endNode = nnode2;

            var g1 = startNode.h2;
            var g2 = endNode.h1;

            List<Point3D> points = new List<Point3D>();

            foreach (var gndLine in CGndLine.CGndLines)
            {
                // A ground point counts if its x lies inside the node chainage range by at least
                // Precision, or within Precision of either end.
                if ((gndLine.x - startNode.LC) >= GlobleDefines.Precision && (endNode.LC - gndLine.x) >= GlobleDefines.Precision)
                {
                    Point3D p = new Point3D(gndLine.x, gndLine.y, gndLine.z);
                    points.Add(p);
                }
                else if (Math.Abs(gndLine.x - startNode.LC) < GlobleDefines.Precision || Math.Abs(endNode.LC - gndLine.x) < GlobleDefines.Precision)
                {
                    Point3D p = new Point3D(gndLine.x, gndLine.y, gndLine.z);
                    points.Add(p);
                }
            }

           
            var p0 = new Point3D(startNode.position.x, startNode.position.y, startNode.position.z);
            var p1 = new Point3D(endNode.position.x, endNode.position.y, endNode.position.z);
            // The line's ends are hung below the first and last ground points by the end depths,
            // so interior depths are measured against this line.
            p0.Z = points[0].Z - g1;
            p1.Z = points[points.Count - 1].Z - g2;

            var LL = points[points.Count - 1].X - points[0].X;
            var dist = Point3D.Distance(p0, p1);


            double sum = g1;
            double lll = 0;

            List<Point3D> newPointsList = new List<Point3D>();

            for (int i = 0; i < points.Count - 2; i++)
            {
                lll = lll + points[i + 1].X - points[i].X;

                // The horizontal run so far is scaled to the sloped length. Example: 10 of 40
                // along the x span on a 41 long line lies 10.25 from p0.
                var dddd = lll * dist / LL ;
                var vv = new Vector3D(p0, p1);
                vv.Normalize();
                var pn = p0 + vv * dddd;
                newPointsList.Add(pn);

                // Only interior points are used here: the loop stops before the last point, whose
                // depth g2 is added next.
                sum = sum + points[i + 1].Z - pn.Z;
            }

            sum = sum + g2;

            // The terms are g1, Count − 2 interior depths and g2, which makes Count terms in all.
            // Example: 1.2, 1.3 and 1.4 give 1.3; a single point gives g1 + g2.
            return sum / points.Count;
        }

        /// <summary>
        /// Takes the governing minimum. Above DN 500 it is the largest of CYminT, JXT and JBT, for
        /// example 5.10, 8.40 and 6.00 give 8.40; otherwise it is CYminT alone. butSure_Click
        /// checks the chosen thickness against this value.
        /// </summary>
        private void butCal_Click(object sender, EventArgs e)
        {
            if (Q.DN > 500)
            {
                double vv1 = Convert.ToDouble(txtCYminT.Text);
                double vv2 = Convert.ToDouble(txtJXT.Text);
                double vv3 = Convert.ToDouble(txtJBT.Text);
                double zzzzk = Math.Max(Math.Max(vv1, vv2), vv3);
                txtMinT.Text = zzzzk.ToString("F2");
            }
            else
            {
                txtMinT.Text = txtCYminT.Text;
            }
        }

        /// <summary>
        /// Loads Do1 or Do2 for this DN, recomputes JXT from the ground heights of the matching
        /// nodes (here without the DN &gt; 500 guard), and then refreshes CalminT and CYminT for
        /// the new diameter.
        /// </summary>
        private void radDo1_CheckedChanged(object sender, EventArgs e)
        {
            Channel tempChannel = dbOper.GetChannelData(Q.DN);
            if (radDo1.Checked)
            {
                txtDo.Text = tempChannel.Do1.ToString();
            }
            else
            {
                txtDo.Text = tempChannel.Do2.ToString();
            }
            double DN = Q.DN;
            double wwde = 0;
            double NHG = 0;
            List<ZMnode> nodes = ZMnode.PipeNodes.Where(u => u.DN == DN).OrderBy(u => u.index).ToList();
            if (nodes.Count > 0)
            {
                wwde = nodes[0].WHGDo;
                foreach (var nnode1 in  nodes)
                {
                    int nindx = nnode1.index;
                    if (nindx < ZMnode.PipeNodes.Count)
                    {
                        var nnode2 = ZMnode.PipeNodes[nindx];
                        double NH = GetH(nnode1, nnode2);
                        if (NH >= NHG)
                        {
                            NHG = NH;
                        }
                    }
                }
                if (NHG > 1.6)
                {
                    NHG = 1.6;
                }
            }
            // 根据当前管道的H,确定当前管道的 L/W, 然后获取 c 
            var LW = GetW(NHG - wwde / 2000);

            var ch = Math.Pow(((LW * 1.728 / 0.03) - 2562) / (Convert.ToDouble(txtElastic.Text) * 1000), 1 / 3.0);
            double wDo = Convert.ToDouble(txtDo.Text);
            double cweht = ch * (wDo / 2);
            txtJXT.Text = cweht.ToString("F2");
            // Called directly so the minimum thicknesses pick up the new txtDo value.
            txtPipeDevXS_TextChanged(sender, e);
        }
    }
}
