/*
 * Edits the wall-thickness record Q for one pipe. On load, choosing the pipe kind sets the
 * material. The material change looks up allowable stress and elastic modulus at the design
 * temperature PipeBase.SJTemp by linear interpolation in the GlobleDefines tables, and fills comT
 * with thickness choices from the channel data for Q.DN. The outer-diameter radios take Do1 or Do2
 * from that same channel record. butCal derives the minimum thickness from the design pressure
 * PipeBase.SJPre. butSure copies the inputs into Q, checks the chosen thickness against the
 * minimum and the diameter, and saves through dbOper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static RaldaVel.RunPipeBase;
using Public.Controls;
namespace RaldaVel
{
    /// <summary>
    /// 壁厚
    /// </summary>
    public partial class FrmNodeT : FrmBase
    {
        /// <summary>
        /// 基础数据
        /// </summary>
        public PipeBaseTQ Q = new PipeBaseTQ();
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmNodeT(PipeBaseTQ _Q)
        {
            InitializeComponent();
            // Keeps the caller's record, replacing the instance created by the field initializer.
            // FrmNodeT_Load reads from it and butSure_Click writes into it.
            Q = _Q;
        }

        void butSure_Click(object sender, EventArgs e)
        {
           //所有外径公称直径的规格
            dbOper.GetChannelData(Q.DN);

            // The Q fields are written before any check below. A validation failure returns with Q
            // already holding these edited values, but nothing is saved.
            if(radDo1.Checked)
                Q.DoType = 0;
            else
                Q.DoType = 1;
            Q.Do=Convert.ToDouble(txtDo.Text);   
            Q.pipekind= comKinds.Text;
            Q.Mat = comMaterial.Text;
            Q.stress =Convert.ToDouble(txtStress.Text);
            Q.Mol = Convert.ToDouble(txtElastic.Text);


            // Only the field belonging to the checked deviation mode is updated. The other mode's
            // stored value keeps what Q held before.
            if (radXSType1.Checked)
            {
                Q.tXSType = 0;
                Q.tt= comPipeDec.SelectedIndex;
                Q.tXS = Convert.ToDouble(txtPipeDevXS.Text);
            }
            else
            {
                Q.tXSType = 1;
                Q.tXSs = Convert.ToDouble(txtPipeDevXSs.Text);
            }
            double parsedMinT;
            // An empty or non-numeric box counts as 0, so it falls into the "calculate first"
            // message instead of throwing.
            Q.MinT = double.TryParse(txtMinT.Text, out parsedMinT) ? parsedMinT : 0;
            if (Q.MinT <= 0)
            {
                MessageBox.Show("请计算最小壁厚");
                return;
            }
            if(comT.Text=="")
            {
                MessageBox.Show("请选择选用壁厚");
                return;
            }
            double MinT = Convert.ToDouble(txtMinT.Text);
            double t = Convert.ToDouble(comT.Text);
            double Do = Convert.ToDouble(txtDo.Text);
            // Twice the wall cannot exceed the outer diameter. For example, t = 120 with Do = 219
            // is rejected because 240 > 219.
            if(2 * t>Do)
            {
                MessageBox.Show("厚度不能大于外径");
                return;
            }
            // The chosen thickness must be at least the calculated minimum. With MinT = 1.41, a
            // choice of 1.00 is refused and 2.00 passes.
            if(MinT>t)
            {
                MessageBox.Show("厚度不能小于计算壁厚");
                return;
            }
            
            Q.t = Convert.ToDouble(comT.Text);

            // DialogResult is set to OK only when the save reports success. Otherwise the form
            // stays open.
            if (dbOper.SavePipeBaseTQ(Q))
            {
                DialogResult = DialogResult.OK;
            }
        }

        void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmNodeT_Load(object sender, EventArgs e)
        {
            // Each assignment below can raise a change handler, so the order decides which value a
            // field ends with.
            this.txtDN.Text =Q.DN.ToString();
            // Fixes the pipe kind by nominal diameter: below 250 it is index 0, above 600 it is
            // index 1, and both are locked. From 250 to 600 inclusive it defaults to index 1 and
            // the user may change it. Setting the index runs comKinds_SelectedIndexChanged, which
            // picks the matching material.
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

            this.txtPipeDevXS.Text = Q.tXS.ToString();
            // radXSType1 starts checked in the designer, so choosing it raises no event here, and
            // txtPipeDevXSs is disabled directly.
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
            this.txtPipeDevXSs.Text = Q.tXSs.ToString();
            // Selecting an index raises comPipeDec_SelectedIndexChanged when the index changes
            // from the current one. That replaces the Q.tXS text set above with the table
            // coefficient for this entry.
            comPipeDec.SelectedIndex = Q.tt;
            // If this changes the text, comMaterial_TextChanged recomputes stress and modulus and
            // refills comT for the stored material.
            this.comMaterial.Text =Q.Mat;
            if (Q.DoType == 0)
            {
                // Checking a radio raises its CheckedChanged handler, which fills txtDo with Do1
                // or Do2 from the channel data.
                radDo2.Checked = false;
                radDo1.Checked = true;
            }
            else
            {
                radDo2.Checked = true;
                radDo1.Checked = false;
            }
            
            // Only when a chosen thickness was saved earlier are the stored results restored. This
            // overwrites the interpolated stress and modulus produced by the material handlers.
            if(Q.t>0)
            {
                txtMinT.Text = Q.MinT.ToString("F2");
                comT.Text = Q.t.ToString("F2");
                txtElastic.Text = Q.Mol.ToString("F2");
                txtStress.Text = Q.stress.ToString("F2");
               
            }
        }

   

        /// <summary>
        /// Index 0 maps to the first material ("20#") and any other index to "Q235B". When this
        /// changes comMaterial's text, comMaterial_TextChanged also runs and fills comT.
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

            string Mat = comMaterial.Text;
            double temp = Convert.ToDouble(PipeBase.SJTemp);
            double tempA = 0, tempB = 0, stressA = 0, stressB = 0, stress = 0;
            Dictionary<double, double> selectedDict = new Dictionary<double, double>(), MolselectedDict = new Dictionary<double, double>();
            switch (Mat)
            {
                case "20#":
                    selectedDict = GlobleDefines.MatDic_20;
                    MolselectedDict = GlobleDefines.MolDic_20;
                    break;
                case "Q235B":
                    selectedDict = GlobleDefines.MatDic_GB;
                    MolselectedDict = GlobleDefines.MolDic_GB;
                    break;
                default:
                    selectedDict = null;
                    MolselectedDict = null;
                    break;
            }
            if (selectedDict != null)
            {
                // Brackets the design temperature between the largest key at or below it and the
                // smallest key above it.
                if (selectedDict.Where(u => u.Key <= temp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (selectedDict.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        tempA = selectedDict.Where(u => u.Key <= temp).OrderBy(u => u.Key).Last().Key;
                        tempB = selectedDict.Where(u => u.Key > temp).OrderBy(u => u.Key).First().Key;
                        stressA = selectedDict[tempA];
                        stressB = selectedDict[tempB];
                        stress = CalXS(temp, tempA, tempB, stressA, stressB);
                        txtStress.Text = stress.ToString("F2");
                    }
                    else
                    { txtStress.Text = selectedDict.LastOrDefault().Value.ToString("F2"); }
                }
                else
                {
                    if (!selectedDict.Any(u => u.Key <= temp))
                    {
                        txtStress.Text = selectedDict.FirstOrDefault().Value.ToString("F2");
                    }
                }
            }
            if (MolselectedDict != null)
            {
                if (MolselectedDict.Where(u => u.Key <= temp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (MolselectedDict.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        tempA = MolselectedDict.Where(u => u.Key <= temp).OrderBy(u => u.Key).Last().Key;
                        tempB = MolselectedDict.Where(u => u.Key > temp).OrderBy(u => u.Key).First().Key;
                        stressA = MolselectedDict[tempA];
                        stressB = MolselectedDict[tempB];
                        stress = CalXS(temp, tempA, tempB, stressA, stressB);
                        // The interpolated table value is multiplied by 1000 before display.
                        txtElastic.Text = (stress * 1000).ToString("F2");
                    }
                    else
                    {
                        txtElastic.Text = (MolselectedDict.LastOrDefault().Value * 1000).ToString("F2");
                    }
                }
                else
                {
                    txtElastic.Text = (MolselectedDict.FirstOrDefault().Value * 1000).ToString("F2");

                }
            }
        }

        /// <summary>
        /// 进行插值计算
        /// </summary>
        /// <param name="temp">当前输入温度</param>
        /// <param name="temp1">键A</param>
        /// <param name="temp2">键B</param>
        /// <param name="ra1">温度A对应的值</param>
        /// <param name="ra2">温度B对应的值</param>
        /// <returns>插值后结果</returns>
        private double CalXS(double temp, double temp1, double temp2, double ra1, double ra2)
        {
            // Linear interpolation written from the upper point. With temp 150 between (100, 130)
            // and (200, 120), it gives 120 − (−10 / 100) × 50 = 125. temp2 equals temp1 never
            // occurs here, because tempB is always a strictly larger key.
            return ra2 - (ra2 - ra1) / (temp2 - temp1) * (temp2 - temp);
        }
        void comPipeDec_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo holds only the listed strings, so each parses to one of the cases. For
            // example, "-12.5" yields 0.143, which butCal_Click applies as a (1 + xs) factor.
            double xxx = Convert.ToDouble(this.comPipeDec.Text);
            double xs = 0.05;
            switch (xxx)
            {
                case 0:
                    xs = 0.05;
                    break;
                case -5:
                    xs = 0.053;
                    break;
                case -8:
                    xs = 0.087;
                    break;
                case -9:
                    xs = 0.099;
                    break;
                case -10:
                    xs = 0.111;
                    break;
                case -11:
                    xs = 0.124;
                    break;
                case -12.5:
                    xs = 0.143;
                    break;
                case -15:
                    xs = 0.176;
                    break;
                default:
                    break;
            }
            this.txtPipeDevXS.Text = xs.ToString();
        }
        /// <summary>
        /// radXSType2 has no handler of its own. Switching to it unchecks this radio, so this
        /// branch alone toggles which deviation input is editable.
        /// </summary>
        void radXSType1_CheckedChanged(object sender, EventArgs e)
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
        }

        private void comMaterial_TextChanged(object sender, EventArgs e)
        {
            // The channel record for the nominal diameter supplies the thickness lists: Thk1 for
            // "20#" and Thk2 for "Q235B".
            Channel c = dbOper.GetChannelData(Q.DN);
            string Mat = comMaterial.Text;
            double temp = Convert.ToDouble(PipeBase.SJTemp);
            double tempA = 0, tempB = 0, stressA = 0, stressB = 0, stress = 0;
            Dictionary<double, double> selectedDict = new Dictionary<double, double>(), MolselectedDict = new Dictionary<double, double>();
            string Res = "";
            // comMaterial accepts typed text, so this runs on every keystroke. Any text other than
            // the two known materials clears stress and modulus.
            switch (Mat)
            {
                case "20#":
                    selectedDict = GlobleDefines.MatDic_20;
                    MolselectedDict = GlobleDefines.MolDic_20;
                    Res = c.Thk1;
                    break;
                case "Q235B":
                    selectedDict = GlobleDefines.MatDic_GB;
                    MolselectedDict = GlobleDefines.MolDic_GB;
                    Res = c.Thk2;
                    break;
                default:
                    selectedDict = null;
                    MolselectedDict = null;
                     break;
            }
            if (selectedDict != null)
            {
                if (selectedDict.Where(u => u.Key <= temp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (selectedDict.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        tempA = selectedDict.Where(u => u.Key <= temp).OrderBy(u => u.Key).Last().Key;
                        tempB = selectedDict.Where(u => u.Key > temp).OrderBy(u => u.Key).First().Key;
                        stressA = selectedDict[tempA];
                        stressB = selectedDict[tempB];
                        stress = CalXS(temp, tempA, tempB, stressA, stressB);
                        txtStress.Text =stress.ToString("F2");
                    }
                    else
                    { txtStress.Text = selectedDict.LastOrDefault().Value.ToString("F2"); }
                }
                else
                {
                    if (!selectedDict.Any(u => u.Key <= temp))
                    {
                        txtStress.Text =selectedDict.FirstOrDefault().Value.ToString("F2");
                    }
                }
            }
            else
                txtStress.Text = "";
            if (MolselectedDict != null)
            {
                if (MolselectedDict.Where(u => u.Key <= temp).OrderBy(u => u.Key).ToList().Count > 0)
                {
                    if (MolselectedDict.Where(u => u.Key > temp).OrderBy(u => u.Key).ToList().Count > 0)
                    {
                        tempA = MolselectedDict.Where(u => u.Key <= temp).OrderBy(u => u.Key).Last().Key;
                        tempB = MolselectedDict.Where(u => u.Key > temp).OrderBy(u => u.Key).First().Key;
                        stressA = MolselectedDict[tempA];
                        stressB = MolselectedDict[tempB];
                        stress = CalXS(temp, tempA, tempB, stressA, stressB);
                        txtElastic.Text =(stress*1000).ToString("F2");
                    }
                    else
                    {
                        txtElastic.Text = (MolselectedDict.LastOrDefault().Value*1000).ToString("F2");
                    }
                }
                else
                {
                    txtElastic.Text = (MolselectedDict.FirstOrDefault().Value * 1000).ToString("F2");

                }
            }
            else
                txtElastic.Text = "";
            // The thickness list is split on the ideographic comma '、'. It is rebuilt only when a
            // list was found, so an unknown material leaves the previous choices in comT.
            if (Res != "")
            {
                string[] ress = Res.Split('、');
                comT.Items.Clear();
                foreach (string r in ress)
                {
                    comT.Items.Add(r);
                }
            }
        }

        private void butCal_Click(object sender, EventArgs e)
        {
            // Any material other than the two listed keeps the factor at 0. The denominator then
            // reduces to 0.8 × pressure.
            double KMul = 0;//许用应力系数
            string Mat = comMaterial.Text;
            if (Mat == "20#")
                KMul = 1;
            else if (Mat == "Q235B")
                KMul = 0.90;
            double stress = Convert.ToDouble(txtStress.Text);
            double Do = Convert.ToDouble(txtDo.Text);
            // For example, with pressure 1.6, Do 219 and stress 130 at factor 1: 0.3504 / 261.28 ≈
            // 0.001341. Multiplied by 1000 below, that is about 1.341.
            double MinT = (PipeBase.SJPre * Do / 1000.0) / (2 * stress * KMul + 0.8 * PipeBase.SJPre);
            double xs = Convert.ToDouble(txtPipeDevXS.Text);
            double xss = Convert.ToDouble(txtPipeDevXSs.Text);
            double Res = (1 + xs) * MinT*1000;
            // Percent mode scales by the coefficient: 1.341 × 1.05 ≈ 1.41. Absolute mode adds the
            // entered deviation instead, so 1.341 + 0.5 = 1.84.
            if(radXSType1.Checked)
            {
               Res= (1 + xs) * MinT * 1000;
            }
             else
            {
                Res = MinT  * 1000 +xss;
            }
            txtMinT.Text = Res.ToString("F2");
        }

        /// <summary>
        /// Switching series raises both radio handlers, one for the unchecked radio and one for the
        /// checked one. Both write the same diameter, so the result does not depend on their order.
        /// </summary>
        private void radDo1_CheckedChanged(object sender, EventArgs e)
        {
            Channel c = dbOper.GetChannelData(Q.DN);
            if (radDo1.Checked)
            {
                txtDo.Text = c.Do1.ToString();
            }
            else
            {
                txtDo.Text = c.Do2.ToString();
            }
        }

        private void radDo2_CheckedChanged(object sender, EventArgs e)
        {
            Channel c = dbOper.GetChannelData(Q.DN);
            if (radDo2.Checked)
            {
                txtDo.Text = c.Do2.ToString();
            }
            else
            {
                txtDo.Text = c.Do1.ToString();
            }
        }
    }
}
