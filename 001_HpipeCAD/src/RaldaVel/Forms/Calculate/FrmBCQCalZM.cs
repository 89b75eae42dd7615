/*
 * Edits one compensator record passed in as a PipeBCQZM: InitData copies its values into the form,
 * and the OK button writes them back after a check. Choosing the single compensator type loads
 * catalog rows into PipeBCQs and fills both manufacturer lists. Setting a manufacturer then
 * filters those rows by DN, by a pressure class derived from PipeBase.SJPre and by a compensation
 * above the total elongation, into BCQlistG or BCQlistH. The fatigue-count choice narrows that
 * list by Type1 and fills the model list, and the model text picks the first matching row to show
 * its area, stiffness and compensation. Supply (_G) and return (_H) controls use mirrored
 * handlers, and the return side is only checked and saved when PipeBase.Medium is 0.
 */
using Public.Controls;
using static RaldaVel.RunPipeBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RaldaVel
{
    public partial class FrmBCQCalZM : FrmBase
    {
        /// <summary>
        /// Record being edited; the constructor replaces this initial instance with the caller's
        /// object, so the OK button writes straight into the caller's record.
        /// </summary>
        public PipeBCQZM BCQ_E = new PipeBCQZM();
        /// <summary>
        /// Catalog rows for the current compensator type, reloaded by
        /// comBCQType_SelectedIndexChanged and searched by every lookup handler below.
        /// </summary>
        public List<PipeBCQ> PipeBCQs = new List<PipeBCQ>();
        /// <summary>
        /// Supply rows left after the manufacturer, DN, pressure and elongation filter; kept so
        /// comPLG_SelectedIndexChanged can re-split them by fatigue count without filtering the
        /// catalog again.
        /// </summary>
        List<PipeBCQ> BCQlistG = new List<PipeBCQ>();
        /// <summary>
        /// Return-side counterpart of BCQlistG, rebuilt by comFact_H_TextChanged and re-split by
        /// comPLH_SelectedIndexChanged.
        /// </summary>
        List<PipeBCQ> BCQlistH = new List<PipeBCQ>();

        public FrmBCQCalZM(PipeBCQZM _BCQ_E)
        {
            InitializeComponent();
            BCQ_E = _BCQ_E;
        }

        private void FrmBCQCalZM_Load(object sender, EventArgs e)
        {
            InitData();
        }

        void InitData()
        {
            // Pipes holds two node numbers joined by '-', e.g. "3-7" gives "3" and "7"; a value
            // without '-' yields one element, and reading index 1 then throws.
            string[] pipenums = BCQ_E.Pipes.Split('-');
            txtnum1.Text = pipenums[0].ToString();
            txtnum2.Text = pipenums[1].ToString();
            txtDN.Text = BCQ_E.DN.ToString();
            txtL.Text = BCQ_E.L.ToString("F2");
            txtAngle.Text = BCQ_E.Angle.ToString();

            // Any total recomputed by the TextChanged handlers while Δ1 and the extra elongation
            // are set is overwritten by the stored detazG assigned right after.
            txtLL_G.Text = BCQ_E.detaG.ToString("F2");
            txtLLF_G.Text = BCQ_E.detafG.ToString("F2");
            txtLLZ_G.Text = BCQ_E.detazG.ToString("F2");

            txtLL_H.Text = BCQ_E.detaH.ToString("F2");
            txtLLF_H.Text = BCQ_E.detafH.ToString("F2");
            txtLLZ_H.Text = BCQ_E.detazH.ToString("F2");

            // Selecting index 0 (the "500" item) runs comPLG_SelectedIndexChanged while BCQlistG
            // is still empty, so it only clears the supply result boxes; the real filtering starts
            // once a manufacturer is set.
            comPLG.SelectedIndex = 0;
            comPLH.SelectedIndex = 0;
            // The type list holds only the record's own name; selecting index 0 fires
            // comBCQType_SelectedIndexChanged, which loads the catalog and starts the lookup
            // chain.
            comBCQType.Items.Clear();
            comBCQType.Items.Add(BCQ_E.BCQName);
            comBCQType.SelectedIndex = 0;
        }

        /// <summary>
        /// Saves only when both node numbers are filled and CheckDataValid passes; otherwise a
        /// message is shown and BCQ_E is left untouched.
        /// </summary>
        private void bntSure_Click(object sender, EventArgs e)
        {
            if (txtnum1.Text != "" && txtnum2.Text != "")
            {
                if (CheckDataValid())
                {
                    BCQ_E.Pipes = txtnum1.Text + "-" + txtnum2.Text;
                    BCQ_E.L = Convert.ToDouble(txtL.Text);
                    BCQ_E.Angle = Convert.ToDouble(txtAngle.Text);
                    BCQ_E.BCQName = comBCQType.Text;

                    BCQ_E.detaG = Convert.ToDouble(txtLL_G.Text);
                    BCQ_E.detazG = Convert.ToDouble(txtLLZ_G.Text);
                    BCQ_E.detafG = Convert.ToDouble(txtLLF_G.Text);
                    // PLG stores the combo index (0 or 1), not the count shown in the list.
                    BCQ_E.PLG = comPLG.SelectedIndex;
                    // An empty model means neither a catalog match nor a typed entry, so saving
                    // stops with a message; the fields assigned above are already written to BCQ_E
                    // by then, and DialogResult stays unset so the dialog remains open.
                    if (comBCQModel_G.Text != "")
                    {
                        BCQ_E.BCQModel_G = comBCQModel_G.Text;
                        BCQ_E.A_G = Convert.ToDouble(txtA_G.Text);
                        BCQ_E.Fact_G = comFact_G.Text;
                        BCQ_E.deltx_G = Convert.ToDouble(txtdeltx_G.Text);
                        // Stiffness is saved only for BCQType 0; for other types
                        // comBCQType_SelectedIndexChanged relabels the supply Kx box as friction
                        // and this value is not stored.
                        if (BCQ_E.BCQType == 0)
                        {
                            BCQ_E.Kx_G = Convert.ToDouble(txtKx_G.Text);
                        }
                        if (cheUserSet_G.Checked)
                        {
                            BCQ_E.isSet_G = 1;
                        }
                    }
                    else
                    {
                        MessageBox.Show("未找到合适型号，请手动添加");
                        return;
                    }


                    //根据介质确定
                    if (PipeBase.Medium == 0)
                    {
                        // Mirrors the supply block for the return side; when Medium is not 0, the
                        // return fields of BCQ_E keep whatever they held.
                        BCQ_E.detaH = Convert.ToDouble(txtLL_H.Text);
                        BCQ_E.detazH = Convert.ToDouble(txtLLZ_H.Text);
                        BCQ_E.detafH = Convert.ToDouble(txtLLF_H.Text);
                        BCQ_E.PLH = comPLH.SelectedIndex;

                        if (comBCQModel_H.Text != "")
                        {
                            BCQ_E.BCQModel_H = comBCQModel_H.Text;
                            BCQ_E.A_H = Convert.ToDouble(txtA_H.Text);
                            BCQ_E.Fact_H = comFact_H.Text;
                            BCQ_E.deltx_H = Convert.ToDouble(txtdeltx_H.Text);
                            if (BCQ_E.BCQType == 0)
                            {
                                BCQ_E.Kx_H = Convert.ToDouble(txtKx_H.Text);
                            }
                            if (cheUserSet_H.Checked)
                            {
                                BCQ_E.isSet_H = 1;
                            }
                        }
                        else
                        {
                            MessageBox.Show("未找到合适型号，请手动添加");
                            return;
                        }
                    }
                    // Setting DialogResult closes a form shown with ShowDialog and reports OK to
                    // the caller.
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                MessageBox.Show("节点编号不为空");
            }

        }

        /// <summary>
        /// 检查数据合理性？
        /// </summary>
        /// <returns></returns>
        private bool CheckDataValid()
        {
            if (this.txtA_G.Text == "")
            {
                MessageBox.Show("供水管 有效面积不能为空");
                return false;
            }

            if (this.txtdeltx_G.Text == "")
            {
                MessageBox.Show("供水管 补偿量不能为空");
                return false;
            }

            if (this.txtKx_G.Text == "")
            {
                MessageBox.Show("供水管 刚度不能为空");
                return false;
            }

            //根据介质确定
            if (PipeBase.Medium == 0)
            {
                if (this.txtA_H.Text == "")
                {
                    MessageBox.Show("回水管 有效面积不能为空");
                    return false;
                }

                if (this.txtdeltx_H.Text == "")
                {
                    MessageBox.Show("回水管 补偿量不能为空");
                    return false;
                }

                if (this.txtKx_H.Text == "")
                {
                    MessageBox.Show("回水管 刚度不能为空");
                    return false;
                }
            }
            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        /// <summary>
        /// Picks the catalog from BCQ_E.BCQType and BCQType1, not from the combo text: type 0 with
        /// BCQType1 0 queries "RW", type 0 with any other BCQType1 queries "RZ", and any other type
        /// uses dbOper.getTTBCQ. Only the supply stiffness label changes here.
        /// </summary>
        private void comBCQType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int BCQType1 = BCQ_E.BCQType1;
            string BCQType = "";
            if (BCQ_E.BCQType == 0)
            {//无拉杆
                if (BCQType1 == 0)
                {
                    BCQType = "RW";
                    labKx_G.Text = "刚度Kx1（N/mm）";
                    PipeBCQs = dbOper.getBCQs(BCQType);
                }
                else
                {

                    BCQType = "RZ";
                    labKx_G.Text = "刚度Kx1（N/mm）";
                    PipeBCQs = dbOper.getBCQs(BCQType);
                }
            }
            else//有拉杆
            {
                BCQType = "RT";
                labKx_G.Text = "摩檫力(KN)";
                PipeBCQs = dbOper.getTTBCQ();
            }

            // BCQType is assigned on every branch above, so this block always runs.
            if (BCQType != "")
            {
                comFact_G.Items.Clear();
                comFact_H.Items.Clear();
                if (PipeBCQs.Count > 0)
                {
                    // Gathers each manufacturer once, in first-seen order; e.g. rows from A, B, A
                    // give the list A, B.
                    List<string> facts = new List<string>();
                    foreach (PipeBCQ item in PipeBCQs)
                    {
                        if (!facts.Contains(item.Fact))
                        {
                            facts.Add(item.Fact);
                        }
                    }
                    if (facts.Count > 0)
                    {
                        foreach (var item in facts)
                        {
                            comFact_G.Items.Add(item);
                            comFact_H.Items.Add(item);
                        }
                        // Assigning Text fires comFact_G_TextChanged and comFact_H_TextChanged,
                        // which filter the catalog and fill the model lists; with no catalog rows,
                        // this assignment is skipped and no lookup runs.
                        comFact_G.Text = facts[0];
                        comFact_H.Text = facts[0];
                    }
                }
            }
        }

        /// <summary>
        /// Re-splits BCQlistH without filtering the catalog again: index 0 ("500") keeps rows with
        /// Type1 2, and index 1 ("1000") keeps rows with Type1 1. An empty result clears the return
        /// result boxes directly.
        /// </summary>
        private void comPLH_SelectedIndexChanged(object sender, EventArgs e)
        {
            int plindex = comPLH.SelectedIndex;

            List<PipeBCQ> BCQs_temp = new List<PipeBCQ>();
            if (plindex == 0)
            {
                BCQs_temp = BCQlistH.Where(u => u.Type1 == 2).ToList();
            }
            else
            {
                BCQs_temp = BCQlistH.Where(u => u.Type1 == 1).ToList();
            }
            comBCQModel_H.Items.Clear();
            // The empty text fires comBCQModel_H_TextChanged, which finds no row and clears the
            // results. The later assignment of the first model then fires it again with a real
            // name, even if that name matches the previous one.
            comBCQModel_H.Text = "";
            if (BCQs_temp.Count > 0)
            {
                foreach (var item in BCQs_temp)
                {
                    comBCQModel_H.Items.Add(item.BCQModel);
                }
                comBCQModel_H.Text = BCQs_temp[0].BCQModel;
            }
            else
            {
                txtA_H.Text = "";
                txtKx_H.Text = "";
                txtdeltx_H.Text = "";
                labDelta_H.Text = "";
            }
        }

        /// <summary>
        /// Supply counterpart of comPLH_SelectedIndexChanged, re-splitting BCQlistG by Type1 and
        /// refilling comBCQModel_G.
        /// </summary>
        private void comPLG_SelectedIndexChanged(object sender, EventArgs e)
        {
            int plindex = comPLG.SelectedIndex;

            List<PipeBCQ> BCQs_temp = new List<PipeBCQ>();
            if (plindex == 0)
            {
                BCQs_temp = BCQlistG.Where(u => u.Type1 == 2).ToList();
            }
            else
            {
                BCQs_temp = BCQlistG.Where(u => u.Type1 == 1).ToList();
            }
            comBCQModel_G.Items.Clear();
            comBCQModel_G.Text = "";
            if (BCQs_temp.Count > 0)
            {
                foreach (var item in BCQs_temp)
                {
                    comBCQModel_G.Items.Add(item.BCQModel);
                }
                comBCQModel_G.Text = BCQs_temp[0].BCQModel;
            }
            else
            {
                txtA_G.Text = "";
                txtKx_G.Text = "";
                txtdeltx_G.Text = "";
                labDelta_G.Text = "";
            }
        }

        /// <summary>
        /// Skipped while custom values are on. Otherwise it fills area, stiffness and compensation
        /// from the first catalog row matching model, manufacturer, DN and pressure class, or
        /// clears them when none matches.
        /// </summary>
        private void comBCQModel_G_TextChanged(object sender, EventArgs e)
        {
            if (!cheUserSet_G.Checked)
            {
                double deltx = Convert.ToDouble(txtLLZ_G.Text);
                double DN = BCQ_E.DN;
                string strFact = comFact_G.Text;
                string strModel = comBCQModel_G.Text;
                double pd = 0;
                // Pressure class: SJPre times 10, rounded up to the next of 10, 16, 20 or 25. For
                // example, 1.2 gives 12 and class 16, and 2.4 gives 24 and class 25. All four
                // lookup handlers use the same ladder.
                if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
                {
                    pd = 10;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
                {
                    pd = 16;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
                {
                    pd = 20;
                }
                else
                {
                    pd = 25;
                }
                // The catalog compensation must be strictly above the total, e.g. a total of 45.3
                // accepts a row with 50 but not one with 45.3; when several rows match, the first
                // in catalog order wins.
                List<PipeBCQ> BCQ_list_temp = PipeBCQs.Where(u => u.BCQModel == strModel && u.Fact == strFact && u.DN == DN && u.PN == pd && u.deltx > deltx).ToList();
                if (BCQ_list_temp.Count > 0)
                {
                    PipeBCQ BCQ00 = BCQ_list_temp[0];
                    txtA_G.Text = BCQ00.A.ToString();
                    txtKx_G.Text = BCQ00.Kx.ToString();
                    txtKx_G.Text = BCQ00.Kx.ToString();
                    txtdeltx_G.Text = BCQ00.deltx.ToString();
                    labDelta_G.Text = BCQ00.deltx.ToString();

                }
                else
                {
                    txtA_G.Text = "";
                    txtKx_G.Text = "";
                    txtdeltx_G.Text = "";
                    labDelta_G.Text = "";
                }
            }
        }

        /// <summary>
        /// Return-side mirror of comBCQModel_G_TextChanged, reading txtLLZ_H, comFact_H and
        /// comBCQModel_H and writing the _H result boxes.
        /// </summary>
        private void comBCQModel_H_TextChanged(object sender, EventArgs e)
        {
            if (!cheUserSet_H.Checked)
            {
                double deltx = Convert.ToDouble(txtLLZ_H.Text);
                double DN = BCQ_E.DN;
                string strFact = comFact_H.Text;
                string strModel = comBCQModel_H.Text;
                double pd = 0;
                if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
                {
                    pd = 10;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
                {
                    pd = 16;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
                {
                    pd = 20;
                }
                else
                {
                    pd = 25;
                }
                List<PipeBCQ> BCQ_list_temp = PipeBCQs.Where(u => u.BCQModel == strModel && u.Fact == strFact && u.DN == DN && u.PN == pd && u.deltx > deltx).ToList();
                if (BCQ_list_temp.Count > 0)
                {
                    PipeBCQ BCQ00 = BCQ_list_temp[0];
                    txtA_H.Text = BCQ00.A.ToString();
                    txtKx_H.Text = BCQ00.Kx.ToString();
                    txtKx_H.Text = BCQ00.Kx.ToString();
                    txtdeltx_H.Text = BCQ00.deltx.ToString();
                    labDelta_H.Text = BCQ00.deltx.ToString();

                }
                else
                {
                    txtA_H.Text = "";
                    txtKx_H.Text = "";
                    txtdeltx_H.Text = "";
                    labDelta_H.Text = "";
                }
            }
        }

        /// <summary>
        /// Rebuilds BCQlistG for the new manufacturer, then applies the same fatigue-count split as
        /// comPLG_SelectedIndexChanged and refills the model list.
        /// </summary>
        private void comFact_G_TextChanged(object sender, EventArgs e)
        {
            if (!cheUserSet_G.Checked)
            {
                string strFact = comFact_G.Text;
                double deltx = Convert.ToDouble(txtLLZ_G.Text);
                double DN = BCQ_E.DN;
                double pd = 0;

                if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
                {
                    pd = 10;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
                {
                    pd = 16;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
                {
                    pd = 20;
                }
                else
                {
                    pd = 25;
                }
                // No model filter is applied here, so BCQlistG can hold several rows of one model
                // with different compensation values, and the model list then repeats that name.
                BCQlistG = PipeBCQs.Where(u => u.Fact == strFact && u.DN == DN && u.PN == pd && u.deltx > deltx).ToList();


                int plindex = comPLG.SelectedIndex;
                List<PipeBCQ> BCQs_temp = new List<PipeBCQ>();
                if (plindex == 0)
                {
                    BCQs_temp = BCQlistG.Where(u => u.Type1 == 2).ToList();
                }
                else
                {
                    BCQs_temp = BCQlistG.Where(u => u.Type1 == 1).ToList();
                }

                comBCQModel_G.Items.Clear();
                comBCQModel_G.Text = "";
                if (BCQs_temp.Count > 0)
                {
                    foreach (var item in BCQs_temp)
                    {
                        comBCQModel_G.Items.Add(item.BCQModel);
                    }
                    comBCQModel_G.Text = BCQs_temp[0].BCQModel;
                }
                else
                {
                    txtA_G.Text = "";
                    txtKx_G.Text = "";
                    txtdeltx_G.Text = "";
                    labDelta_G.Text = "";
                }

            }
        }

        /// <summary>
        /// Return-side mirror of comFact_G_TextChanged, rebuilding BCQlistH and splitting it by
        /// comPLH's index.
        /// </summary>
        private void comFact_H_TextChanged(object sender, EventArgs e)
        {
            if (!cheUserSet_H.Checked)
            {
                string strFact = comFact_H.Text;
                double deltx = Convert.ToDouble(txtLLZ_H.Text);
                double DN = BCQ_E.DN;
                double pd = 0;
                if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
                {
                    pd = 10;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
                {
                    pd = 16;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
                {
                    pd = 20;
                }
                else
                {
                    pd = 25;
                }
                BCQlistH = PipeBCQs.Where(u => u.Fact == strFact && u.DN == DN && u.PN == pd && u.deltx > deltx).ToList();


                int plindex = comPLH.SelectedIndex;
                List<PipeBCQ> BCQs_temp = new List<PipeBCQ>();
                if (plindex == 0)
                {
                    BCQs_temp = BCQlistH.Where(u => u.Type1 == 2).ToList();
                }
                else
                {
                    BCQs_temp = BCQlistH.Where(u => u.Type1 == 1).ToList();
                }

                comBCQModel_H.Items.Clear();
                comBCQModel_H.Text = "";
                if (BCQs_temp.Count > 0)
                {
                    foreach (var item in BCQs_temp)
                    {
                        comBCQModel_H.Items.Add(item.BCQModel);
                    }
                    comBCQModel_H.Text = BCQs_temp[0].BCQModel;
                }
                else
                {
                    txtA_H.Text = "";
                    txtKx_H.Text = "";
                    txtdeltx_H.Text = "";
                    labDelta_H.Text = "";
                }

            }
        }

        /// <summary>
        /// Keeps the total equal to Δ1 plus the extra end elongation, with two decimals, e.g. 32.5
        /// and 4 give "36.50". If either box does not parse, the total keeps its last value.
        /// </summary>
        private void txtLLF_G_TextChanged(object sender, EventArgs e)//附加端点热伸长量 △2
        {
            double LL_G, LLF_G;
            if (!double.TryParse(txtLL_G.Text, out LL_G)) return;

            if (!double.TryParse(txtLLF_G.Text, out LLF_G)) return;

            txtLLZ_G.Text = (LL_G + LLF_G).ToString("F2");

        }

        private void txtLLF_H_TextChanged(object sender, EventArgs e)
        {
            double LL_H, LLF_H;
            if (!double.TryParse(txtLL_H.Text, out LL_H)) return;

            if (!double.TryParse(txtLLF_H.Text, out LLF_H)) return;

            txtLLZ_H.Text = (LL_H + LLF_H).ToString("F2");

        }

        /// <summary>
        /// Same sum, run from the Δ1 box so that editing either part updates the total. The total
        /// box has no handler of its own, so a new total does not refresh the catalog results until
        /// the manufacturer, fatigue count or model changes.
        /// </summary>
        private void txtLL_G_TextChanged(object sender, EventArgs e)//热伸长量  △1
        {
            double LL_G, LLF_G;
            if (!double.TryParse(txtLL_G.Text, out LL_G)) return;

            if (!double.TryParse(txtLLF_G.Text, out LLF_G)) return;

            txtLLZ_G.Text = (LL_G + LLF_G).ToString("F2");
        }

        private void txtLL_H_TextChanged(object sender, EventArgs e)
        {
            double LL_H, LLF_H;
            if (!double.TryParse(txtLL_H.Text, out LL_H)) return;

            if (!double.TryParse(txtLLF_H.Text, out LLF_H)) return;

            txtLLZ_H.Text = (LL_H + LLF_H).ToString("F2");
        }

        /// <summary>
        /// Checking unlocks the three supply result boxes for typed values. While it stays checked,
        /// the lookup handlers return early and leave those values alone, and bntSure_Click records
        /// isSet_G as 1.
        /// </summary>
        private void cheUserSet_G_CheckedChanged(object sender, EventArgs e)
        {
            if (cheUserSet_G.Checked)
            {
                txtA_G.Enabled = true;
                txtKx_G.Enabled = true;
                txtdeltx_G.Enabled = true;
            }
            else
            {
                txtA_G.Enabled = false;
                txtKx_G.Enabled = false;
                txtdeltx_G.Enabled = false;
            }
        }

        private void cheUserSet_H_CheckedChanged(object sender, EventArgs e)
        {
            if (cheUserSet_H.Checked)
            {
                txtA_H.Enabled = true;
                txtKx_H.Enabled = true;
                txtdeltx_H.Enabled = true;
            }
            else
            {
                txtA_H.Enabled = false;
                txtKx_H.Enabled = false;
                txtdeltx_H.Enabled = false;
            }
        }
    }
}
