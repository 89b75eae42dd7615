/*
 * Dialog that gathers the expansion-joint parameters for one pipe segment. It always covers the
 * supply side, and covers the return side when PipeBase.Medium is 0. On load it splits BCQ_E.name
 * into start and end node names, finds those nodes in Calnode.PipeNodes, and fills in the lengths,
 * the angle and the thermal elongations; each text assignment fires TextChanged handlers that
 * recompute the total elongation. Selecting the joint type then loads catalogue records from
 * dbOper, and the chain manufacturer → fatigue count → model narrows them to one record, whose A,
 * deltx and Kx fill the read-only boxes. OK validates, writes everything back into BCQ_E and
 * closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static RaldaVel.DatePara;
using Public;
using Newtonsoft.Json;
using Public.Controls;
using static RaldaVel.RunPipeBase;
namespace RaldaVel
{
    /// <summary>
    /// 管段编辑弹窗
    /// </summary>
    public partial class FrmBCQCal_LG : FrmBase
    {
        //弹窗类型
        private String action = "add";

        //页面初始化
        public FrmBCQCal_LG(String _action)
        {
            InitializeComponent();
            // "add" loads fresh defaults in Load; any other value reloads the values already saved
            // in BCQ_E.BCQG and BCQ_E.BCQH.
            action = _action;
        }

        //管段参数
        public PipeCalBCQ BCQ_E = new PipeCalBCQ();
        /// <summary>
        /// BCQ_E must be set by the caller before the form is shown, because Load reads its name,
        /// DN and, when editing, BCQG/BCQH; OK then updates that same object in place. PipeBCQs
        /// holds the catalogue list, which comBCQType_SelectedIndexChanged replaces wholesale;
        /// every manufacturer and model lookup filters it.
        /// </summary>
        public List<PipeBCQ> PipeBCQs = new List<PipeBCQ>();

        /// <summary>
        /// The order matters here: elongation texts are filled first so txtLLZ_G/H already hold
        /// totals when the joint type selection below triggers the catalogue lookups that filter on
        /// them.
        /// </summary>
        private void FrmBCQCal_LG_Load(object sender, EventArgs e)
        {
            //信息赋值
            String[] strname = BCQ_E.name.Split(new char[] { '-' });
            // The name must contain '-' so that strname[1] exists; otherwise indexing throws
            // before anything is shown.
            this.txtnum1.Text = strname[0];
            this.txtnum2.Text = strname[1];

            List<Calnode> startnd = Calnode.PipeNodes.Where(u => u.name == strname[0]).ToList();
            List<Calnode> endnd = Calnode.PipeNodes.Where(u => u.name == strname[1]).ToList();
            // An index gap of exactly 2 means one node lies between start and end, and that node
            // is treated as the bend whose angle and position split the segment into L1 and L2.
            if (endnd[0].index - startnd[0].index == 2)
            {
                List<Calnode> ElbowNd= Calnode.PipeNodes.Where(u => u.index == startnd[0].index+1).ToList();
                this.txtAngle.Text = ElbowNd[0].angle.ToString("F2");
                // Lengths come from differences of LC; with LC values 0, 50 and 80 for start, bend
                // and end, L1 is 50 and L2 is 30.
                double L1 = ElbowNd[0].LC - startnd[0].LC;
                double L2 = endnd[0].LC - ElbowNd[0].LC;

                this.txtL1.Text = (ElbowNd[0].LC - startnd[0].LC).ToString("F2");
                this.txtL2.Text = (endnd[0].LC - ElbowNd[0].LC).ToString("F2");

                // Elongation is temperature difference × coefficient × length, computed separately
                // for supply and return temperatures; e.g. a difference of 100 with coefficient
                // 0.012 and L1 of 50 gives 60.00.
                double detL1g = (Dateparam.GSTemp - Dateparam.XHTemp) * Dateparam.GSPZXS * L1;
                double detL1h = (Dateparam.HSTemp - Dateparam.XHTemp) * Dateparam.HSPZXS * L1;

                double detL2g = (Dateparam.GSTemp - Dateparam.XHTemp) * Dateparam.GSPZXS * L2;
                double detL2h = (Dateparam.HSTemp - Dateparam.XHTemp) * Dateparam.HSPZXS * L2;

                // Each assignment fires txtLL1_G/LL2_G/LL1_H/LL2_H TextChanged, which reruns
                // CalDateZ or CalDateH and refreshes the total box.
                this.txtLL1_G.Text = detL1g.ToString("F2");
                this.txtLL1_H.Text = detL1h.ToString("F2");
                this.txtLL2_G.Text = detL2g.ToString("F2");
                this.txtLL2_H.Text = detL2h.ToString("F2");

            }
            else
            {
                // Straight case: the whole span goes into L1, and the △L boxes keep their designer
                // default of "0", so the totals equal the additional end-point value.
                this.txtL1.Text = (endnd[0].LC - startnd[0].LC).ToString("F2");
                this.txtL2.Text = "0";
            }

            // Only one item is ever added, so SelectedIndex 0 fires
            // comBCQType_SelectedIndexChanged exactly once here; the box is then locked.
            comBCQType.Items.Add(BCQ_E.BCQName);
            comBCQType.SelectedIndex = 0;
            comBCQType.Enabled = false;

            // comDN is refilled only when the channel table returns rows; otherwise it stays
            // empty.
            List<Channel> lstCh = dbOper.GetChannelDataList();
            if (lstCh.Count > 0)
            {
                comDN.Items.Clear();
                foreach (Channel c in lstCh)
                {
                    comDN.Items.Add(c.DN);
                }
                comDN.Text = BCQ_E.DN.ToString();
            }
            // New entries start with fatigue index 1, the "1000" item; this fires
            // comPLG_SelectedIndexChanged, which also sets comPLH.
            if (action == "add")
            {
                //供水
                comPLG.SelectedIndex = 1; //疲劳次数

                //回水
                comPLH.SelectedIndex = 1; //疲劳次数
            }
            else
            {
                //补偿器计算赋值
                this.txtLLF_G.Text = BCQ_E.BCQG.detaf.ToString("F2");
                // Setting the saved additional elongations refires CalDateZ/CalDateH, so the
                // totals reflect saved values from here on.
                this.txtLLF_H.Text = BCQ_E.BCQH.detaf.ToString("F2");

                //供水管赋值
                comFact_G.Text = BCQ_E.BCQG.Fact.ToString();
                // Stored PL is the combo index (0 for "500", 1 for "1000"); assigning it refilters
                // the model list from BCQlistG and mirrors the index to comPLH.
                comPLG.SelectedIndex = BCQ_E.BCQG.PL;
                comBCQModel_G.Text = BCQ_E.BCQG.BCQModel;
                // These saved values are written after the model text, so they overwrite whatever
                // the model lookup just filled in.
                this.txtA_G.Text = BCQ_E.BCQG.A.ToString();
                this.txtdeltx_G.Text = BCQ_E.BCQG.deltx.ToString();
                this.txtKx_G.Text = BCQ_E.BCQG.Kx.ToString();

                //回水管赋值
                comFact_H.Text = BCQ_E.BCQH.Fact.ToString();
                comPLH.SelectedIndex = BCQ_E.BCQH.PL;
                comBCQModel_H.Text = BCQ_E.BCQH.BCQModel;
                this.txtA_H.Text = BCQ_E.BCQH.A.ToString();
                this.txtdeltx_H.Text = BCQ_E.BCQH.deltx.ToString();
                this.txtKx_H.Text = BCQ_E.BCQH.Kx.ToString();
            }
        }
        /// <summary>
        /// 列出补偿器
        /// </summary>
        List<PipeBCQ> BCQlistG = new List<PipeBCQ>();
        /// <summary>
        /// BCQlistG and BCQlistH cache the records matching manufacturer, DN, pressure class and
        /// capacity, so a fatigue-count change can refilter models without repeating that query.
        /// </summary>
        List<PipeBCQ> BCQlistH = new List<PipeBCQ>();
        private void comBCQType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The catalogue type is fixed at "RF" whatever item is selected.
            String p_nodeType = "RF";

            PipeBCQs.Clear();
            PipeBCQs = dbOper.getBCQs(p_nodeType);
            this.comFact_G.Items.Clear();
            this.comBCQModel_G.Items.Clear();

            if (PipeBCQs.Count > 0)
            {
                List<string> lst = new List<string>();
                foreach (PipeBCQ b in PipeBCQs)
                {
                    // Manufacturers are collected without duplicates, in first-seen order.
                    if (!lst.Contains(b.Fact))
                    {
                        lst.Add(b.Fact);
                    }
                }
                if (lst.Count > 0)
                {
                    foreach (string s in lst)
                    {
                        this.comFact_G.Items.Add(s);
                        this.comFact_H.Items.Add(s);
                    }
                    // Setting Text fires comFact_G_TextChanged and comFact_H_TextChanged, which
                    // build the model lists from the first manufacturer.
                    this.comFact_G.Text = lst[0];
                    this.comFact_H.Text = lst[0];
                }
            }
        }
        private void comFact_G_TextChanged(object sender, EventArgs e)
        {
            // With the custom box checked, catalogue lookups are skipped so hand-entered A, deltx
            // and Kx are kept.
            if (cheUserSet_G.Checked == false)
            {
                String strFact = this.comFact_G.Text;
                // Catalogue entries must have a capacity strictly above this total elongation.
                double deltx = System.Convert.ToDouble(this.txtLLZ_G.Text);
                double DN = BCQ_E.DN;

                double pd = 0;
                // The design pressure times ten is rounded up to a class of 10, 16, 20 or 25; e.g.
                // 1.2 gives 12, so class 16, and 2.2 gives 22, so class 25.
                if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
                {
                    pd = 10;
                }
                else if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
                {
                    pd = 16;
                }
                else if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
                {
                    pd = 20;
                }
                else
                {
                    pd = 25;
                }

                // Result is kept in BCQlistG for comPLG_SelectedIndexChanged to refilter later.
                BCQlistG = PipeBCQs.Where(u => u.Fact == strFact && u.DN == DN && u.PN == pd && u.deltx > deltx).ToList();
                var PL = comPLG.SelectedIndex;
                List<PipeBCQ> lst = new List<PipeBCQ>();
                // Index 0 selects Type1 2; any other index, including -1 before a selection,
                // selects Type1 1.
                if (PL == 0) { lst = BCQlistG.Where(u => u.Type1 == 2).ToList(); }
                else
                { lst = BCQlistG.Where(u => u.Type1 == 1).ToList(); }
                this.comBCQModel_G.Items.Clear();
                // Clearing the text fires comBCQModel_G_TextChanged with an empty model, which
                // clears the A/deltx/Kx boxes before the first model is set.
                this.comBCQModel_G.Text = "";
                if (lst.Count > 0)
                {
                    foreach (PipeBCQ b in lst)
                    {
                        this.comBCQModel_G.Items.Add(b.BCQModel);
                    }
                    // Assigning the first model fires the model handler, which fills A, Kx and
                    // deltx from that record.
                    this.comBCQModel_G.Text = lst[0].BCQModel;
                }
                else
                {
                    // No match leaves the boxes empty, which CheckDataValid later rejects.
                    this.txtA_G.Text = "";
                    this.txtKx_G.Text = "";
                    this.txtdeltx_G.Text = "";
                }
            }
        }

        /// <summary>
        /// Looks up the chosen model with the same manufacturer, DN, class and capacity filter, and
        /// shows the first matching record's values.
        /// </summary>
        private void comBCQModel_G_TextChanged(object sender, EventArgs e)
        {
            if (cheUserSet_G.Checked == false)
            {
                double deltx = System.Convert.ToDouble(this.txtLLZ_G.Text);
                double DN = BCQ_E.DN;
                String strFact = this.comFact_G.Text;
                String strModel = this.comBCQModel_G.Text;

                double pd = 0;
                if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
                {
                    pd = 10;
                }
                else if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
                {
                    pd = 16;
                }
                else if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
                {
                    pd = 20;
                }
                else
                {
                    pd = 25;
                }

                // Type1 is not checked here, so the first record in PipeBCQs order that matches
                // the other fields is used.
                List<PipeBCQ> lst = PipeBCQs.Where(u => u.BCQModel == strModel && u.Fact == strFact && u.DN == DN && u.PN == pd && u.deltx > deltx).ToList();
                if (lst.Count > 0)
                {
                    PipeBCQ b = lst[0];
                    this.txtA_G.Text = b.A.ToString();
                    this.txtKx_G.Text = b.Kx.ToString();
                    this.txtKx_G.Text = b.Kx.ToString();
                    this.txtdeltx_G.Text = b.deltx.ToString();
                }
                else
                {
                    this.txtA_G.Text = "";
                    this.txtKx_G.Text = "";
                    this.txtdeltx_G.Text = "";
                }
            }
        }

        /// <summary>
        /// Return-side twin of comFact_G_TextChanged, filtering by comPLH and caching into
        /// BCQlistH.
        /// </summary>
        private void comFact_H_TextChanged(object sender, EventArgs e)
        {
            if (cheUserSet_H.Checked == false)
            {
                String strFact = this.comFact_H.Text;
                double deltx = System.Convert.ToDouble(this.txtLLZ_H.Text);
                double DN = BCQ_E.DN;

                double pd = 0;
                if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
                {
                    pd = 10;
                }
                else if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
                {
                    pd = 16;
                }
                else if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
                {
                    pd = 20;
                }
                else
                {
                    pd = 25;
                }

                BCQlistH = PipeBCQs.Where(u => u.Fact == strFact && u.DN == DN && u.PN == pd && u.deltx > deltx).ToList();
                var PL = comPLH.SelectedIndex;
                List<PipeBCQ> lst = new List<PipeBCQ>();
                if (PL == 0) { lst = BCQlistH.Where(u => u.Type1 == 2).ToList(); }
                else
                { lst = BCQlistH.Where(u => u.Type1 == 1).ToList(); }
                this.comBCQModel_H.Items.Clear();
                this.comBCQModel_H.Text = "";
                if (lst.Count > 0)
                {
                    foreach (PipeBCQ b in lst)
                    {
                        this.comBCQModel_H.Items.Add(b.BCQModel);
                    }
                    this.comBCQModel_H.Text = lst[0].BCQModel;
                }
                else
                {
                    this.txtA_H.Text = "";
                    this.txtKx_H.Text = "";
                    this.txtdeltx_H.Text = "";
                }
            }
        }

        /// <summary>
        /// Return-side twin of comBCQModel_G_TextChanged, using the return total and manufacturer.
        /// </summary>
        private void comBCQModel_H_TextChanged(object sender, EventArgs e)
        {
            if (cheUserSet_H.Checked == true)
            {
                return;
            }
            double deltx = System.Convert.ToDouble(this.txtLLZ_H.Text);
            double DN = BCQ_E.DN;
            String strFact = this.comFact_H.Text;
            String strModel = this.comBCQModel_H.Text;

            double pd = 0;
            if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
            {
                pd = 10;
            }
            else if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
            {
                pd = 16;
            }
            else if (System.Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
            {
                pd = 20;
            }
            else
            {
                pd = 25;
            }

            List<PipeBCQ> lst = PipeBCQs.Where(u => u.BCQModel == strModel && u.Fact == strFact && u.DN == DN && u.PN == pd && u.deltx > deltx).ToList();

            if (lst.Count > 0)
            {
                PipeBCQ b = lst[0];
                this.txtA_H.Text = b.A.ToString();
                this.txtKx_H.Text = b.Kx.ToString();
                this.txtKx_H.Text = b.Kx.ToString();
                this.txtdeltx_H.Text = b.deltx.ToString();
            }
            else
            {
                this.txtA_H.Text = "";
                this.txtKx_H.Text = "";
                this.txtdeltx_H.Text = "";
            }
        }

        /// <summary>
        /// 确认添加参数
        /// </summary>
        /// <param name="sender"></param>

        private void butSure_Click(object sender, EventArgs e)
        {
            // Both node-number boxes must be non-empty before any validation runs.
            if (this.txtnum1.Text != "" && txtnum2.Text != "")
            {
                //1确认数字合法
                if (CheckDataValid())
                {
                    //2确认参数可用
                    //2.1管段参数
                    BCQ_E.name = this.txtnum1.Text + "-" + this.txtnum2.Text;
                    // The name is rebuilt from the two node boxes; only L1 is stored in L, and L2
                    // is not written to BCQ_E here.
                    BCQ_E.L = System.Convert.ToDouble(this.txtL1.Text);
                    BCQ_E.angle = System.Convert.ToDouble(this.txtAngle.Text);
                    BCQ_E.BCQName = this.comBCQType.Text;
                    // With a single item in comBCQType this index is 0 whenever an item is
                    // selected.
                    BCQ_E.BCQType1 = comBCQType.SelectedIndex;

                    //2.2供水管
                    PipeBCQ bG = new PipeBCQ();
                    // The new object is attached before it is filled; later assignments go through
                    // the same reference.
                    this.BCQ_E.BCQG = bG;

                    bG.DN = BCQ_E.DN;
                    bG.PN = BCQ_E.PN;
                    // pipeType distinguishes sides: 0 here for supply, 1 below for return.
                    bG.pipeType = 0;
                    bG.deta = System.Convert.ToDouble(this.txtLLZ_G.Text);
                    bG.detaf = System.Convert.ToDouble(this.txtLLF_G.Text);
                    bG.detaz1 = System.Convert.ToDouble(this.txtLL1_G.Text);
                    bG.detaz2 = System.Convert.ToDouble(this.txtLL2_G.Text);
                    bG.PL = comPLG.SelectedIndex;
                    if (this.comBCQModel_G.Text != "")
                    {
                        bG.BCQModel = this.comBCQModel_G.Text;
                        bG.A = System.Convert.ToDouble(this.txtA_G.Text);
                        bG.Fact = this.comFact_G.Text;
                        bG.deltx = System.Convert.ToDouble(this.txtdeltx_G.Text);
                        bG.Kx = System.Convert.ToDouble(this.txtKx_G.Text);

                        // Custom values are also saved to the configuration store under type "RF".
                        if (this.cheUserSet_G.Checked == true)
                        {
                            bG.isSet = 1;
                            String p_ID = "RF";  //默认波纹管
                            dbOper.SaveStruConfigData(bG, p_ID);
                        }
                    }
                    else
                    {
                        // Returning here leaves the dialog open, but BCQ_E has already been
                        // updated with the new name, lengths and supply object.
                        MessageBox.Show("未找到合适型号，请手动添加");
                        return;
                    }

                    //2.2回水管
                    if (PipeBase.Medium == 0)
                    {
                        // The return side is built only when Medium is 0; otherwise BCQ_E.BCQH is
                        // left as it was.
                        PipeBCQ bH = new PipeBCQ();
                        this.BCQ_E.BCQH = bH;

                        bH.DN = BCQ_E.DN;
                        bH.PN = BCQ_E.PN;
                        bH.pipeType = 1;
                        bH.deta = System.Convert.ToDouble(this.txtLLZ_H.Text);
                        bH.detaf = System.Convert.ToDouble(this.txtLLF_H.Text);
                        bH.detaz1 = System.Convert.ToDouble(this.txtLL1_H.Text);
                        bH.detaz2 = System.Convert.ToDouble(this.txtLL2_H.Text);
                        bH.PL = comPLH.SelectedIndex;
                        if (this.comBCQModel_H.Text != "")
                        {
                            bH.BCQModel = this.comBCQModel_H.Text;
                            bH.Kx = System.Convert.ToDouble(this.txtKx_H.Text);
                            bH.A = System.Convert.ToDouble(this.txtA_H.Text);
                            bH.Fact = this.comFact_H.Text;
                            bH.deltx = System.Convert.ToDouble(this.txtdeltx_H.Text);
                            bH.Kx = System.Convert.ToDouble(this.txtKx_H.Text);
                            if (this.cheUserSet_H.Checked == true)
                            {
                                bH.isSet = 1;
                                String p_ID = "RF";  //默认波纹管
                                dbOper.SaveStruConfigData(bH, p_ID);
                            }
                        }
                        else
                        {
                            MessageBox.Show("未找到合适型号，请手动添加");
                            return;
                        }
                    }

                    // Setting DialogResult closes the modal form and signals the caller to read
                    // BCQ_E.
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                // Reached only when a node number box is empty.
                MessageBox.Show("节点编号不为空");
            }
        }

        /// <summary>
        /// 确定数据合法性
        /// </summary>
        /// <returns></returns>
        private Boolean CheckDataValid()
        {
            //1.0供水管参数不为空
            if (this.txtA_G.Text == "")
            {
                // Supply checks run first, stopping at the first failure with a message; return
                // checks run only when Medium is 0.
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
            //补偿量不能小于热伸长量
            double deta = System.Convert.ToDouble(txtLLZ_G.Text);
            // The comparison is strict to match the lookup filter u.deltx > deltx; a capacity of
            // 60.00 against a total of 60.00 is rejected.
            if (System.Convert.ToDouble(this.txtdeltx_G.Text) <= deta)
            {
                MessageBox.Show("供水管的补偿量应大于计算值");
                return false;
            }

            //2.0回水管不为空
            if (RunPipeBase.PipeBase.Medium == 0)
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
                double detad = System.Convert.ToDouble(txtLLZ_H.Text);
                if (System.Convert.ToDouble(this.txtdeltx_H.Text) <= detad)
                {
                    MessageBox.Show("回水管的补偿量应大于计算值");
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Any of the three supply elongation inputs changing recomputes the supply total.
        /// </summary>
        private void txtLL1_G_TextChanged(object sender, EventArgs e)
        {
            CalDateZ();
        }

        private void txtLL2_G_TextChanged(object sender, EventArgs e)
        {
            CalDateZ();
        }

        private void txtLLF_G_TextChanged(object sender, EventArgs e)
        {
            CalDateZ();
        }
        /// <summary>
        /// Combines two elongations at the bend angle by the law of cosines, then adds the
        /// additional end-point elongation.
        /// </summary>
        private void CalDateZ()
        {
            double LL1, LL2, deltF;
            // Unparsable inputs during partial edits leave the total untouched instead of
            // throwing; the angle is converted without this guard.
            if (!double.TryParse(txtLL1_G.Text, out LL1)) return;
            if (!double.TryParse(txtLL2_G.Text, out LL2)) return;
            if (!double.TryParse(txtLLF_G.Text, out deltF)) return;
            double angle = System.Convert.ToDouble(this.txtAngle.Text);

            // Example: LL1 30, LL2 40, angle 90 gives cos ≈ 0, sqrt(900+1600) = 50, plus deltF 5
            // gives "55.00"; angle 180 gives 70, and angle 0 gives 10.
            this.txtLLZ_G.Text = (Math.Sqrt(Math.Pow(LL1, 2) + Math.Pow(LL2, 2) - 2 * (LL1 * LL2 * Math.Cos((angle / 180) * Math.PI))) + deltF).ToString("F2");
        }
        /// <summary>
        /// Return-side version of CalDateZ writing to txtLLZ_H.
        /// </summary>
        private void CalDateH()
        {
            double LL1, LL2, deltF;
            if (!double.TryParse(txtLL1_H.Text, out LL1)) return;
            if (!double.TryParse(txtLL2_H.Text, out LL2)) return;
            if (!double.TryParse(txtLLF_H.Text, out deltF)) return;
            double angle = System.Convert.ToDouble(this.txtAngle.Text);
            this.txtLLZ_H.Text = (Math.Sqrt(Math.Pow(LL1, 2) + Math.Pow(LL2, 2) - 2 * (LL1 * LL2 * Math.Cos((angle / 180) * Math.PI))) + deltF).ToString("F2");
        }
        /// <summary>
        /// 供水疲劳循环
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comPLG_SelectedIndexChanged(object sender, EventArgs e)
        {
            // comPLH is disabled in the designer, so the supply choice drives both sides; this
            // assignment fires comPLH_SelectedIndexChanged.
            var PL = comPLG.SelectedIndex;
            this.comPLH.SelectedIndex = PL;

            List<PipeBCQ> lst = new List<PipeBCQ>();
            // Refilters the cached BCQlistG; it is empty until comFact_G_TextChanged has run,
            // which leaves the model box cleared.
            if (PL == 0) { lst = BCQlistG.Where(u => u.Type1 == 2).ToList(); }
            else
            { lst = BCQlistG.Where(u => u.Type1 == 1).ToList(); }

            this.comBCQModel_G.Items.Clear();
            this.comBCQModel_G.Text = "";
            if (lst.Count > 0)
            {
                foreach (PipeBCQ b in lst)
                {
                    this.comBCQModel_G.Items.Add(b.BCQModel);
                }
                this.comBCQModel_G.Text = lst[0].BCQModel;
            }
            else
            {
                this.txtA_G.Text = "";
                this.txtKx_G.Text = "";
                this.txtdeltx_G.Text = "";
            }

        }
        /// <summary>
        /// 回水疲劳循环
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comPLH_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same refilter over BCQlistH, normally reached through the mirroring in
            // comPLG_SelectedIndexChanged.
            var PL = comPLH.SelectedIndex;

            List<PipeBCQ> lst = new List<PipeBCQ>();
            if (PL == 0) { lst = BCQlistH.Where(u => u.Type1 == 2).ToList(); }
            else
            { lst = BCQlistH.Where(u => u.Type1 == 1).ToList(); }
            this.comBCQModel_H.Items.Clear();
            this.comBCQModel_H.Text = "";
            if (lst.Count > 0)
            {
                foreach (PipeBCQ b in lst)
                {
                    this.comBCQModel_H.Items.Add(b.BCQModel);
                }
                this.comBCQModel_H.Text = lst[0].BCQModel;
            }
            else
            {
                this.txtA_H.Text = "";
                this.txtKx_H.Text = "";
                this.txtdeltx_H.Text = "";
            }
        }

        /// <summary>
        /// Any of the three return elongation inputs changing recomputes the return total.
        /// </summary>
        private void txtLL1_H_TextChanged(object sender, EventArgs e)
        {
            CalDateH();
        }

        private void txtLL2_H_TextChanged(object sender, EventArgs e)
        {
            CalDateH();
        }

        private void txtLLF_H_TextChanged(object sender, EventArgs e)
        {
            CalDateH();
        }

        /// <summary>
        /// Checking unlocks the three catalogue boxes for hand entry; unchecking only locks them
        /// again and does not rerun the lookup.
        /// </summary>
        private void cheUserSet_G_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cheUserSet_G.Checked == true)
            {
                this.txtA_G.Enabled = true;
                this.txtKx_G.Enabled = true;
                this.txtdeltx_G.Enabled = true;
            }
            else
            {
                this.txtA_G.Enabled = false;
                this.txtKx_G.Enabled = false;
                this.txtdeltx_G.Enabled = false;
            }

        }
        /// <summary>
        /// Return-side twin of cheUserSet_G_CheckedChanged.
        /// </summary>
        private void cheUserSet_H_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cheUserSet_H.Checked == true)
            {
                this.txtA_H.Enabled = true;
                this.txtKx_H.Enabled = true;
                this.txtdeltx_H.Enabled = true;
            }
            else
            {
                this.txtA_H.Enabled = false;
                this.txtKx_H.Enabled = false;
                this.txtdeltx_H.Enabled = false;
            }
        }
    }
}
