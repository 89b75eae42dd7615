/*
 * Edits the compensator settings for one pipe segment and saves them. InitData takes the segment
 * length and base thermal elongation from two stored nodes. Choosing a compensator type then loads
 * a catalogue whose rows cascade through the manufacturer, fatigue-cycle and model combo boxes
 * into area, compensation, stiffness and friction fields for two groups: G, captioned supply, and
 * H, captioned return. Text-change handlers keep each group's total elongation equal to base
 * elongation × coefficient + end allowance, and a catalogue row is only accepted if its
 * compensation exceeds that total. The confirm button validates the input, rebuilds both group
 * records on BCQ_E, can push the fatigue class and coefficient to every segment, and saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RaldaVel.RunPipeBase;
using Public;
using Public.Controls;

namespace RaldaVel
{
    /// <summary>
    /// Before the form loads, the caller must set BCQ_E.name to two node names joined by '-', and
    /// both names must exist in Calnode.PipeNodes, or InitData throws. DialogResult becomes OK only
    /// after a successful save.
    /// </summary>
    public class FrmBCQCal : FrmBase
    {
        private IContainer components = null;
        private GroupBox groupBox2;
        private Panel panel7;
        private Label label1;
        private GroupBox groupHS;
        private Label label7;
        private Label label6;
        private ComboBox comBCQModel_H;
        private Label label8;
        private ComboBox comFact_H;
        private Label label10;
        private Label labDelta_H;
        private Label label16;
        private Button bntSure;
        private Button btnCancel;
        private SigTextBox sigTextBox1;
        private Label label2;
        private Label label3;
        private ComboBox comDN;
        private SigTextBox txtL;
        private SigTextBox txtAngle;
        private SigTextBox txtFc_H;
        private Label label22;
        private SigTextBox txtdeltx_H;
        private SigTextBox txtA_H;
        private GroupBox groupBox1;
        private SigTextBox txtnum1;
        private SigTextBox txtnum2;
        private Panel panFc_G;
        private SigTextBox txtFc_G;
        private Label label21;
        private SigTextBox txtdeltx_G;
        private SigTextBox txtA_G;
        private Label label35;
        private Label label34;
        private ComboBox comBCQModel_G;
        private Label label33;
        private ComboBox comFact_G;
        private Label label32;
        private Label labDelta_G;
        private Label label14;
        /// <summary>
        /// Any value other than "add" makes InitData copy the stored group values from BCQ_E back
        /// into the controls.
        /// </summary>
        private string action = "add";
        /// <summary>
        /// The record being edited: InitData reads it, and bntSure_Click writes the result back
        /// into it before calling SavePipeCalBCQ.
        /// </summary>
        public PipeCalBCQ BCQ_E = new PipeCalBCQ();
        private Label label29;
        private Label label11;
        private Label label9;
        /// <summary>
        /// Holds the catalogue rows for the compensator type chosen in comBCQType; every
        /// manufacturer and model lookup filters this list.
        /// </summary>
        public List<PipeBCQ> PipeBCQs = new List<PipeBCQ>();
        private SigTextBox txtLL_H;
        private SigTextBox txtLL_G;
        private Label label15;
        private Label label17;
        private SigTextBox txtLLF_H;
        private Label label12;
        private SigTextBox txtLLZ_H;
        private SigTextBox txtLLF_G;
        private Label label5;
        private SigTextBox txtLLZ_G;
        private Label label18;
        private ComboBox comPL;
        private ComboBox comboBox2;
        private CheckBox cheUserSet_H;
        private ComboBox comBCQType;
        private Label label13;
        private ComboBox comPLH;
        private SigTextBox txtLLXS_H;
        private Label label20;
        private Panel panFc_H;
        private Panel panKx_H;
        private SigTextBox txtKx_H;
        private Label labKx_H;
        private Panel panKx_G;
        private SigTextBox txtKx_G;
        private Label labKx_G;
        private SigTextBox txtLLXS_G;
        private Label label19;
        private CheckBox cheGlobelSet_PL;
        private ComboBox comPLG;
        private Label label4;
        private CheckBox cheUserSet_G;
        private CheckBox cheGlobelSet_LLXS;
        /// <summary>
        /// 管网记录数据
        /// </summary>
        private List<PipeBCQ> BCQlistG=new List<PipeBCQ>();
        /// <summary>
        /// Each list caches the rows matching the last manufacturer, DN, pressure class and
        /// required compensation for its group, so the fatigue-cycle handlers can refilter without
        /// querying again.
        /// </summary>
        private List<PipeBCQ> BCQlistH = new List<PipeBCQ>();
        /// <summary>
        /// Leaves action as "add", so InitData takes only the fatigue-cycle choice from BCQ_E.
        /// </summary>
        public FrmBCQCal()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Used with an action other than "add" to reopen an existing record with its stored
        /// values.
        /// </summary>
        public FrmBCQCal(string _action)
        {
            InitializeComponent();
            action = _action;
        }

        private void FrmBCQCal_Load(object sender, EventArgs e)
        {
            InitData();
        }

        private void InitData()
        {
            #region 初始化管号
            // Fills comDN with every channel DN; with no channels the combo stays empty and its
            // text is not set.
            List<Channel> channels = dbOper.GetChannelDataList();
            if (channels.Count > 0)
            {
                comDN.Items.Clear();
                foreach (Channel channel in channels)
                {
                    comDN.Items.Add(channel.DN);
                }
                comDN.Text = BCQ_E.DN.ToString();
            }
            // These fire the fatigue-cycle handlers before any catalogue is loaded, so the model
            // fields start cleared; the add/edit branch below sets the real index.
            comPLG.SelectedIndex = 1;
            comPLH.SelectedIndex = 1;
            string[] strcontrol = BCQ_E.name.Split('-');
            this.txtnum1.Text = strcontrol[0];
            this.txtnum2.Text = strcontrol[1];
            // Each lookup takes the first node with a matching name; an unmatched name, or a name
            // without '-', throws here or at the split.
            Calnode node1 = Calnode.PipeNodes.Where(u => u.name == strcontrol[0]).ToList()[0];
            Calnode node2 = Calnode.PipeNodes.Where(u => u.name == strcontrol[1]).ToList()[0];
            // Length is the difference of the two nodes' LC values, so node order matters:
            // swapping the names gives a negative length.
            double L = node2.LC - node1.LC;
            txtL.Text = (node2.LC - node1.LC).ToString("F2");
            txtAngle.Text = node1.angle.ToString("f2");
            comDN.SelectedItem = node1.DN;
            // Elongation = (GSTemp − XHTemp) × GSPZXS × L, e.g. (130 − 10) × 0.012 × 50 = 72,
            // shown as 72.00; L2 does the same with the HS values.
            double L1= (DatePara.Dateparam.GSTemp - DatePara.Dateparam.XHTemp) * DatePara.Dateparam.GSPZXS * L;
            double L2 = (DatePara.Dateparam.HSTemp - DatePara.Dateparam.XHTemp) * DatePara.Dateparam.HSPZXS * L;
            
                // Written after txtL so these values replace the ones txtL_TextChanged produced
                // from BCQ_E's temperatures; each write also reruns GetLLZ for the total.
                txtLL_G.Text = L1.ToString("F2");
                txtLL_H.Text = L2.ToString("F2");
            // Selecting index 0 fires comBCQType_SelectedIndexChanged, which loads the catalogue
            // and starts the manufacturer → model → parameter cascade for both groups.
            comBCQType.Items.Clear();
            if (BCQ_E.BCQType == 0)
            {
                comBCQType.Items.Add("轴向外压波纹补偿器");
                comBCQType.Items.Add("轴向内压波纹补偿器");
                comBCQType.SelectedIndex = 0;
                comBCQType.Enabled = true;
            }else
            {
                // For a nonzero BCQType, the stored name is the only entry and the combo is
                // locked.
                comBCQType.Items.Add(BCQ_E.BCQName);
                comBCQType.SelectedIndex = 0;
                comBCQType.Enabled =false;
            }
            // Only Medium 0 uses the H group; for other media it is disabled, and bntSure_Click
            // and CheckDataValid skip it.
            if(PipeBase.Medium != 0)
            {
                groupHS.Enabled = false;
            }
            #endregion
            if (action == "add")
            {
                // In add mode only the fatigue-cycle choice comes from the record; everything else
                // is what the catalogue cascade picked.
                comPLG.SelectedIndex = BCQ_E.BCQG.PL;
                comPLH.SelectedIndex = BCQ_E.BCQH.PL;
            }
            else
            {
                // Each assignment here can fire a cascade handler. The stored area, compensation,
                // stiffness and friction are written after the manufacturer, fatigue and model
                // selections so they override the values those lookups fill in.
                this.txtLLF_G.Text = BCQ_E.BCQG.detaf.ToString("F2");
                this.txtLLF_H.Text = BCQ_E.BCQH.detaf.ToString("F2");
                this.txtLLXS_G.Text = BCQ_E.BCQG.detaXS.ToString("F2");
                this.txtLLXS_H.Text = BCQ_E.BCQH.detaXS.ToString("F2");
                comFact_G.Text = BCQ_E.BCQG.Fact.ToString();
                comPLG.SelectedIndex = BCQ_E.BCQG.PL;
                comBCQModel_G.Text = BCQ_E.BCQG.BCQModel;

                txtA_G.Text = BCQ_E.BCQG.A.ToString();
                txtdeltx_G.Text = BCQ_E.BCQG.deltx.ToString();
                txtKx_G.Text = BCQ_E.BCQG.Kx.ToString();
                txtFc_G.Text = BCQ_E.BCQG.Fc.ToString();

                comFact_H.Text = BCQ_E.BCQH.Fact.ToString();
                comPLH.SelectedIndex = BCQ_E.BCQH.PL;
                comBCQModel_H.Text = BCQ_E.BCQH.BCQModel;

                txtA_H.Text = BCQ_E.BCQH.A.ToString();
                txtdeltx_H.Text = BCQ_E.BCQH.deltx.ToString();
                txtKx_H.Text = BCQ_E.BCQH.Kx.ToString();
                txtFc_H.Text = BCQ_E.BCQH.Fc.ToString();
                // Restores the saved type entry; if it differs from the current index, the
                // catalogue reload and cascade run again.
                comBCQType.SelectedIndex = BCQ_E.BCQType1;
                // Checking a user-set box unlocks that group's fields and stops its manufacturer
                // and model TextChanged handlers from overwriting them.
                if (BCQ_E.BCQG.isSet == 1)
                {
                    this.cheUserSet_G.Checked = true;
                }
                else
                {
                    this.cheUserSet_G.Checked = false;
                }
                if (BCQ_E.BCQH.isSet == 1)
                {
                    this.cheUserSet_H.Checked = true;
                }
                else
                {
                    this.cheUserSet_H.Checked = false;
                }
            }

            // Segment identity, DN, angle, length and base elongation are derived values and stay
            // read-only.
            this.txtnum1.Enabled = false;
            this.txtnum2.Enabled = false;
            comDN.Enabled = false;
            txtAngle.Enabled = false;
            this.txtL.Enabled = false;
            this.txtLL_G.Enabled = false;
            this.txtLL_H.Enabled = false;
            // BCQType 1 shows the friction panels in place of the stiffness panels, which sit at
            // the same position, and locks both fatigue-cycle choices.
            if(BCQ_E.BCQType==1)//内压型
            {
                comPLH.Enabled = false;
                comPLG.Enabled = false;
                this.panFc_G.Visible = true;
                this.panFc_H.Visible = true;
                panKx_G.Visible = false;
                panKx_H.Visible = false;
            }else
            {
                panKx_G.Visible = true;
                panKx_H.Visible = true;
                this.panFc_G.Visible = false;
                this.panFc_H.Visible = false;
            }
        }

        private void txtL_TextChanged(object sender, EventArgs e)
        {
            int type = 0;
            double XHTemp = Convert.ToDouble(BCQ_E.XHTemp);
            if (type == 0)
            {
                double GSTemp = Convert.ToDouble(BCQ_E.GSTemp);
                double GSPZXS = Convert.ToDouble(BCQ_E.GSPZXS);
                double L = Convert.ToDouble(this.txtL.Text);
                this.txtLL_G.Text = ((GSTemp - XHTemp) * GSPZXS * L).ToString();
            }
            else
            {
                double HSTemp = Convert.ToDouble(BCQ_E.HSTemp);
                double HSPZXS = Convert.ToDouble(BCQ_E.HSPZXS);
                double L = Convert.ToDouble(this.txtL.Text);
                this.txtLL_G.Text = ((HSTemp - XHTemp) * HSPZXS * L).ToString();
            }
        }

        private void bntSure_Click(object sender, EventArgs e)
        {
            // Both node numbers must be present before validation runs; otherwise only a message
            // is shown.
            if(this.txtnum1.Text!=""&&this.txtnum2.Text!="")
            {
                
                if (CheckDataValid())
                {
                    // Header fields are copied from the controls; BCQType1 keeps the index of the
                    // chosen type entry, which selects the catalogue key below.
                    BCQ_E.name = this.txtnum1.Text + "-" + this.txtnum2.Text;
                    BCQ_E.L = Convert.ToDouble(this.txtL.Text);
                    BCQ_E.angle = Convert.ToDouble(this.txtAngle.Text);
                    BCQ_E.BCQName = this.comBCQType.Text;
                    BCQ_E.BCQType1 = this.comBCQType.SelectedIndex;

                    // A fresh PipeBCQ replaces BCQ_E.BCQG, so properties not assigned below are
                    // not carried over from the previous record.
                    PipeBCQ pipe1 = new PipeBCQ();
                    BCQ_E.BCQG = pipe1;
                    pipe1.DN = BCQ_E.DN;
                    pipe1.PN = BCQ_E.PN;
                    pipe1.pipeType = 0;
                    pipe1.deta = Convert.ToDouble(this.txtLLZ_G.Text);
                    pipe1.detaXS = Convert.ToDouble(this.txtLLXS_G.Text);
                    pipe1.detaf = Convert.ToDouble(this.txtLLF_G.Text);
                    pipe1.detaz1 =Convert.ToDouble(this.txtLL_G.Text);
                    pipe1.PL = comPLG.SelectedIndex;
                    // An empty model means no catalogue match. The method then returns before
                    // SavePipeCalBCQ, though BCQ_E.BCQG has already been replaced.
                    if (this.comBCQModel_G.Text != "")
                    {
                        pipe1.BCQModel = this.comBCQModel_G.Text;
                        pipe1.A = Convert.ToDouble(this.txtA_G.Text);
                        pipe1.Fact = this.comFact_G.Text;
                        pipe1.deltx = Convert.ToDouble(this.txtdeltx_G.Text);
                        // Stiffness is stored for BCQType 0 and friction for other types, matching
                        // the panel that InitData made visible.
                        if (BCQ_E.BCQType==0)//外压
                        {
                            pipe1.Kx = Convert.ToDouble(this.txtKx_G.Text);
                        }else//内压
                        {
                            pipe1.Fc = Convert.ToDouble(this.txtFc_G.Text);
                        } 
                        // A user-set group is also written to the catalogue: for BCQType 0 it is
                        // saved under "RW" or "RZ" according to the type index, and other types go
                        // through SaveTTBCQ.
                        if(this.cheUserSet_G.Checked==true)
                        {
                            pipe1.isSet = 1;
                            string bcqType = "";
                            if (BCQ_E.BCQType == 0)//外压
                            {
                                if(BCQ_E.BCQType1==0)
                                {
                                    bcqType = "RW";
                                }
                                else if (BCQ_E.BCQType1 == 1)
                                {
                                    bcqType = "RZ";
                                }
                               dbOper.SaveStruConfigData(pipe1, bcqType);
                            }else//内压
                            {
                                bcqType = "RT";
                                dbOper.SaveTTBCQ(pipe1);
                            }
                               
                        }
                    }else
                    {
                        MessageBox.Show("未找到合适型号，请手动添加");
                        return;
                    }
                    //只有热水管网
                    if (PipeBase.Medium == 0)
                    {
                        // The H record is rebuilt only for Medium 0; for other media BCQ_E.BCQH
                        // keeps whatever it held.
                        PipeBCQ pipe2 = new PipeBCQ();
                        BCQ_E.BCQH = pipe2;
                        pipe2.DN = BCQ_E.DN;
                        pipe2.PN = BCQ_E.PN;
                        pipe2.pipeType = 1;
                        pipe2.deta = Convert.ToDouble(this.txtLLZ_H.Text);
                        pipe2.detaXS = Convert.ToDouble(this.txtLLXS_H.Text);
                        pipe2.detaf = Convert.ToDouble(this.txtLLF_H.Text);
                        pipe2.detaz1 = Convert.ToDouble(this.txtLL_H.Text);
                        pipe2.PL = comPLH.SelectedIndex;
                        if (this.comBCQModel_H.Text != "")
                        {
                            pipe2.BCQModel = this.comBCQModel_H.Text;
                            // Kx is parsed for both compensator types here, so txtKx_H must hold a
                            // number even when its panel is hidden.
                            pipe2.Kx = Convert.ToDouble(this.txtKx_H.Text);
                            pipe2.A = Convert.ToDouble(this.txtA_H.Text);
                            pipe2.Fact = this.comFact_H.Text;
                            pipe2.deltx = Convert.ToDouble(this.txtdeltx_H.Text);
                            if (BCQ_E.BCQType == 0)//外压
                            {
                                pipe2.Kx = Convert.ToDouble(this.txtKx_H.Text);
                            }
                            else//内压
                            {
                                pipe2.Fc = Convert.ToDouble(this.txtFc_H.Text);
                            }
                            if (this.cheUserSet_H.Checked == true)
                            {
                                pipe2.isSet = 1;
                                string bcqType = "";
                                if (BCQ_E.BCQType == 0)//外压
                                {
                                    if (BCQ_E.BCQType1 == 0)
                                    {
                                        bcqType = "RW";
                                    }
                                    else if (BCQ_E.BCQType1 == 1)
                                    {
                                        bcqType = "RZ";
                                    }
                                    dbOper.SaveStruConfigData(pipe2, bcqType);
                                }
                                else//内压
                                {
                                    bcqType = "RT";
                                    dbOper.SaveTTBCQ(pipe2);
                                }
                            }
                        }else
                        {
                            MessageBox.Show("未找到合适型号，请手动添加");
                            return;
                        }
                    }
                    // With the global box checked (the designer default), the fatigue indexes are
                    // written into both groups of every record in PipeCalBCQ.pipeBCQs, not only
                    // this one.
                    if (cheGlobelSet_PL.Checked == true)
                    {
                        foreach (PipeCalBCQ item in PipeCalBCQ.pipeBCQs)
                        {
                            item.BCQG.PL = comPLG.SelectedIndex;
                            item.BCQH.PL = comPLH.SelectedIndex;
                        }
                    }
                    // The coefficients are spread the same way; both loops change the in-memory
                    // records before this record is saved.
                    if (cheGlobelSet_LLXS.Checked == true)
                    {
                        foreach (PipeCalBCQ item in PipeCalBCQ.pipeBCQs)
                        {
                            item.BCQG.detaXS =Convert.ToDouble(this.txtLLXS_G.Text);
                            item.BCQH.detaXS = Convert.ToDouble(this.txtLLXS_H.Text);
                        }
                    }
                    // DialogResult is set only when the save reports success; otherwise the form
                    // stays open.
                    if (dbOper.SavePipeCalBCQ(BCQ_E))
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }else
            {
                MessageBox.Show("节点编号不为空");
            }
        }

        /// <summary>
        /// 检查输入数据是否有效
        /// </summary>
        /// <returns></returns>
        private bool CheckDataValid()
        {
            // The G checks run first and stop at the first message. Kx is required even for
            // BCQType 1, where its box is hidden.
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

            double deltxG =Convert.ToDouble(this.txtLLZ_G.Text);
            double deltxG_S = Convert.ToDouble(this.txtdeltx_G.Text);
            if (deltxG_S<=deltxG)
            {
                MessageBox.Show("供水管的补偿量应大于计算值");
                return false;
            }
            // H fields are checked only for Medium 0, matching the branch in bntSure_Click.
            if(PipeBase.Medium==0)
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

                double deltxH =Convert.ToDouble(this.txtLLZ_H.Text);
                double deltxH_S = Convert.ToDouble(this.txtdeltx_H.Text);
                if (deltxH_S <= deltxH)
                {
                    MessageBox.Show("回水管的补偿量应大于计算值");
                    return false;
                }
            }
            return true;
        }

        private void comBCQType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The catalogue key depends on both BCQ_E.BCQType and the chosen entry: type 0 with
            // index 0 gives "RW", type 0 with any other index gives "RZ", and a nonzero type gives
            // "RT" from getTTBCQ. Only the G label text is switched.
            int comBCQTypeSend = this.comBCQType.SelectedIndex;
            string isRZ = "";
            if (BCQ_E.BCQType == 0)
            {
                if (comBCQTypeSend == 0)
                {
                    isRZ = "RW";
                    labKx_G.Text = "刚度Kx1（N/mm）";
                    this.PipeBCQs = dbOper.getBCQs(isRZ);
                }
                else
                {
                    isRZ = "RZ";
                    labKx_G.Text = "刚度Kx1（N/mm）";
                    this.PipeBCQs = dbOper.getBCQs(isRZ);
                }
            }else
            {
                isRZ = "RT";
                labKx_G.Text = "摩檫力(KN)";
                this.PipeBCQs = dbOper.getTTBCQ();
            }
            // Every branch above sets isRZ, so the manufacturer lists are always rebuilt.
            if (isRZ != "")
            {
                comFact_G.Items.Clear();
                comFact_H.Items.Clear();
                if (this.PipeBCQs.Count > 0)
                {
                    // Manufacturers are deduplicated in first-seen catalogue order. Setting both
                    // combo texts to the first one fires each group's manufacturer handler.
                    List<string> factS = new List<string>();
                    foreach (PipeBCQ item in this.PipeBCQs)
                    {
                        if (!factS.Contains(item.Fact))
                        {
                            factS.Add(item.Fact);
                        }
                    }
                    if (factS.Count > 0)
                    {
                        foreach (string item in factS)
                        {
                            this.comFact_G.Items.Add(item);
                            this.comFact_H.Items.Add(item);
                        }
                        this.comFact_G.Text = factS[0];
                        this.comFact_H.Text = factS[0];
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void comBCQModel_H_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs alongside comBCQModel_H_TextChanged when a model is picked from the list.
            // Unlike that handler, it ignores the user-set box and shows a message when nothing
            // matches.
            double deltx = Convert.ToDouble(this.txtLLZ_H.Text);
            double DN = BCQ_E.DN;
            string strFact = this.comFact_H.Text;
            string strModel = this.comBCQModel_H.Text;
            double PD = 0;
            // Design pressure × 10 is rounded up to the catalogue classes 10, 16, 20 or 25: 1.6 →
            // 16 → 16, 1.7 → 17 → 20, and anything above 20 after scaling → 25.
            if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
            {
                PD = 10;
            }
            else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
            {
                PD = 16;
            }
            else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
            {
                PD = 20;
            }
            else
            {
                PD = 25;
            }
            // Takes the first catalogue row of this model, manufacturer, DN and class whose
            // compensation exceeds the current total elongation.
            List<PipeBCQ> BCQlist = PipeBCQs.Where(u => u.BCQModel == strModel && u.Fact == strFact && u.DN == DN && u.PN == PD && u.deltx > deltx).ToList();
            if (BCQlist.Count > 0)
            {

                this.txtA_H.Text = BCQlist[0].A.ToString();
                this.txtKx_H.Text = BCQlist[0].Kx.ToString();
                this.txtFc_H.Text = BCQlist[0].Fc.ToString();
                this.txtdeltx_H.Text = BCQlist[0].deltx.ToString();
                this.labDelta_H.Text = BCQlist[0].deltx.ToString();
            }
            else
            {
                // No match clears the H fields, which later makes CheckDataValid stop on the empty
                // area.
                MessageBox.Show("未找到合适型号，请手动添加");
                this.txtA_H.Text = "";
                this.txtKx_H.Text = "";
                this.txtFc_H.Text = "";
                this.txtdeltx_H.Text = "";
                this.labDelta_H.Text = "";
            }
        }

        /// <summary>
        /// Any change to base elongation, end allowance or coefficient recomputes the total. The
        /// total itself has no handler, so catalogue picks are not refreshed until a manufacturer
        /// or model changes.
        /// </summary>
        private void txtLL_G_TextChanged(object sender, EventArgs e)
        {
            GetLLZ_G();
        }

        private void txtLLF_G_TextChanged(object sender, EventArgs e)
        {
            GetLLZ_G();
        }

        private void txtLL_H_TextChanged(object sender, EventArgs e)
        {
            GetLLZ_H();
        }

        private void txtLLF_H_TextChanged(object sender, EventArgs e)
        {
            GetLLZ_H();
        }

        private void comFact_G_TextChanged(object sender, EventArgs e)
        {
            // Skipped while the G group is user-set, so manually entered values survive
            // manufacturer edits.
            if(cheUserSet_G.Checked==false)
            {
                string strFact = this.comFact_G.Text;
                // The required compensation is the current total elongation, which the designer
                // initialises to "0" so it always parses at load.
                double deltx = Convert.ToDouble(this.txtLLZ_G.Text);
                double DN = BCQ_E.DN;
                double PD = 0;
                if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
                {
                    PD = 10;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
                {
                    PD = 16;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
                {
                    PD = 20;
                }
                else
                {
                    PD = 25;
                }
                {
                    // The manufacturer-level match is kept in BCQlistG so
                    // comPLG_SelectedIndexChanged can refilter it.
                    BCQlistG = PipeBCQs.Where(u => u.Fact == strFact && u.DN == DN && u.PN == PD && u.deltx > deltx).ToList();
                }
                int pl = comPLG.SelectedIndex;
                List<PipeBCQ> BCQlist = new List<PipeBCQ>();
                // Fatigue index 0 selects rows with Type1 2, and any other index selects rows with
                // Type1 1.
                if (pl == 0)
                {
                   BCQlist = BCQlistG.Where(u => u.Type1 == 2).ToList();
                }else
                {
                   BCQlist = BCQlistG.Where(u => u.Type1 == 1).ToList();
                }
                // Clearing the text fires comBCQModel_G_TextChanged with an empty model, which
                // blanks the fields; setting the first model then refills them. Models are added
                // once per matching row, so repeats are possible.
                this.comBCQModel_G.Items.Clear();
                this.comBCQModel_G.Text = "";
                if (BCQlist.Count > 0)
                {
                    foreach (PipeBCQ item in BCQlist)
                    {
                        this.comBCQModel_G.Items.Add(item.BCQModel);
                    }
                    this.comBCQModel_G.Text = BCQlist[0].BCQModel;
                }else
                {
                    this.txtA_G.Text = "";
                    this.txtKx_G.Text = "";
                    this.txtFc_G.Text = "";
                    this.txtdeltx_G.Text = "";
                    this.labDelta_G.Text = "";
                }
            }
        }

        private void comBCQModel_G_TextChanged(object sender, EventArgs e)
        {
            if (cheUserSet_G.Checked == false)
            {
                // An empty model, or one matching no row, clears area, stiffness, friction and
                // compensation; a match copies the first row's values.
                double deltx = Convert.ToDouble(this.txtLLZ_G.Text);
                double DN = BCQ_E.DN;
                string strFact = this.comFact_G.Text;
                string strModel = this.comBCQModel_G.Text;
                double PD = 0;
                if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
                {
                    PD = 10;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
                {
                    PD = 16;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
                {
                    PD = 20;
                }
                else
                {
                    PD = 25;
                }
                {
                    List<PipeBCQ> BCQlist = PipeBCQs.Where(u => u.BCQModel == strModel && u.Fact == strFact && u.DN == DN && u.PN == PD && u.deltx > deltx).ToList();
                
                if (BCQlist.Count > 0)
                {                   
                    this.txtA_G.Text = BCQlist[0].A.ToString();
                    this.txtKx_G.Text = BCQlist[0].Kx.ToString();
                    this.txtFc_G.Text = BCQlist[0].Fc.ToString();
                    this.txtdeltx_G.Text = BCQlist[0].deltx.ToString();
                    this.labDelta_G.Text = BCQlist[0].deltx.ToString();
                }
                else
                {
                    this.txtA_G.Text = "";
                    this.txtKx_G.Text = "";
                    this.txtFc_G.Text = "";
                    this.txtdeltx_G.Text = "";
                    this.labDelta_G.Text = "";
                }
                }
            }
        }

        private void cheUserSet_G_CheckedChanged(object sender, EventArgs e)
        {
            // Checking unlocks area, stiffness and compensation for manual entry; friction is not
            // toggled. Unchecking does not rerun the lookup, so typed values stay until the
            // manufacturer or model changes.
            if(this.cheUserSet_G.Checked==true)
            {
                this.txtA_G.Enabled = true;
                this.txtKx_G.Enabled = true;
                this.txtdeltx_G.Enabled = true;

            }else
            {
                this.txtA_G.Enabled = false;
                this.txtKx_G.Enabled = false;
                this.txtdeltx_G.Enabled = false;
            }
        }

        private void comFact_H_TextChanged(object sender, EventArgs e)
        {
            // Mirrors comFact_G_TextChanged for the H group, using comPLH and BCQlistH; its
            // no-match branch leaves txtFc_H untouched.
            if (cheUserSet_H.Checked == false)
            {
                string strFact = this.comFact_H.Text;
                double deltx = Convert.ToDouble(this.txtLLZ_H.Text);
                double DN = BCQ_E.DN;
                double PD = 0;
                if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
                {
                    PD = 10;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
                {
                    PD = 16;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
                {
                    PD = 20;
                }
                else
                {
                    PD = 25;
                }
                {
                    BCQlistH = PipeBCQs.Where(u => u.Fact == strFact && u.DN == DN && u.PN == PD && u.deltx > deltx).ToList();
                }
                int pl = comPLH.SelectedIndex;
                List<PipeBCQ> BCQlist = new List<PipeBCQ>();
                if (pl == 0)
                {
                    BCQlist = BCQlistH.Where(u => u.Type1 == 2).ToList();
                }
                else
                {
                    BCQlist = BCQlistH.Where(u => u.Type1 == 1).ToList();
                }
                this.comBCQModel_H.Items.Clear();
                this.comBCQModel_H.Text = "";
                if (BCQlist.Count > 0)
                {

                    foreach (PipeBCQ item in BCQlist)
                    {
                        this.comBCQModel_H.Items.Add(item.BCQModel);
                    }
                    this.comBCQModel_H.Text = BCQlist[0].BCQModel;
                }
                else
                {
                    this.txtA_H.Text = "";
                    this.txtKx_H.Text = "";
                    this.txtdeltx_H.Text = "";
                    this.labDelta_H.Text = "";
                }
               
            }
        }

        private void comBCQModel_H_TextChanged(object sender, EventArgs e)
        {
            // The H counterpart of comBCQModel_G_TextChanged; it neither fills nor clears txtFc_H.
            if (cheUserSet_H.Checked == false)
            {
                double deltx = Convert.ToDouble(this.txtLLZ_H.Text);
                double DN = BCQ_E.DN;
                string strFact = this.comFact_H.Text;
                string strModel = this.comBCQModel_H.Text;
                double PD = 0;
                if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 10)
                {
                    PD = 10;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 16)
                {
                    PD = 16;
                }
                else if (Convert.ToDouble(PipeBase.SJPre) * 10 <= 20)
                {
                    PD = 20;
                }
                else
                {
                    PD = 25;
                }
                {
                    List<PipeBCQ> BCQlist = PipeBCQs.Where(u => u.BCQModel == strModel && u.Fact == strFact && u.DN == DN && u.PN == PD && u.deltx > deltx).ToList();
                
                    if (BCQlist.Count > 0)
                {
                    this.txtA_H.Text = BCQlist[0].A.ToString();
                    this.txtKx_H.Text = BCQlist[0].Kx.ToString();
                    this.txtKx_H.Text = BCQlist[0].Kx.ToString();
                    this.txtdeltx_H.Text = BCQlist[0].deltx.ToString();
                    this.labDelta_H.Text = BCQlist[0].deltx.ToString();
                }
                else
                {
                    this.txtA_H.Text = "";
                    this.txtKx_H.Text = "";
                    this.txtdeltx_H.Text = "";
                    this.labDelta_H.Text = "";
                }
                }
            }
        }

        private void cheUserSet_H_CheckedChanged(object sender, EventArgs e)
        {
            // Unlocks the same three H fields that cheUserSet_G_CheckedChanged unlocks for G.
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

        private void comPLG_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The G choice is copied to comPLH, which runs comPLH_SelectedIndexChanged, so both
            // groups share one fatigue class. Neither handler checks the user-set box, and when no
            // cached row has the chosen Type1, the fields are cleared.
            int pl = comPLG.SelectedIndex;
            comPLH.SelectedIndex = pl;
            // Refilters the cached BCQlistG, so it reflects the last manufacturer lookup and is
            // empty before any lookup has run.
            List<PipeBCQ> BCQlist = new List<PipeBCQ>();
            if (pl == 0)
            {
                BCQlist = BCQlistG.Where(u => u.Type1 == 2).ToList();
            }
            else
            {
                BCQlist = BCQlistG.Where(u => u.Type1 == 1).ToList();
            }
            this.comBCQModel_G.Items.Clear();
            this.comBCQModel_G.Text = "";
            if (BCQlist.Count > 0)
            {
                foreach (PipeBCQ item in BCQlist)
                {
                    this.comBCQModel_G.Items.Add(item.BCQModel);
                }
                this.comBCQModel_G.Text = BCQlist[0].BCQModel;
            }
            else
            {
                this.txtA_G.Text = "";
                this.txtKx_G.Text = "";
                this.txtdeltx_G.Text = "";
                this.labDelta_G.Text = "";
            }
        }

        private void comPLH_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilters BCQlistH in the same way, whether reached directly or through the copy
            // from comPLG.
            int pl = comPLH.SelectedIndex;
            List<PipeBCQ> BCQlist = new List<PipeBCQ>();
            if (pl == 0)
            {
                BCQlist = BCQlistH.Where(u => u.Type1 == 2).ToList();
            }
            else
            {
                BCQlist = BCQlistH.Where(u => u.Type1 == 1).ToList();
            }
            this.comBCQModel_H.Items.Clear();
            this.comBCQModel_H.Text = "";
            if (BCQlist.Count > 0)
            {

                foreach (PipeBCQ item in BCQlist)
                {
                    this.comBCQModel_H.Items.Add(item.BCQModel);
                }
                this.comBCQModel_H.Text = BCQlist[0].BCQModel;
            }
            else
            {
                this.txtA_H.Text = "";
                this.txtKx_H.Text = "";
                this.txtdeltx_H.Text = "";
                this.labDelta_H.Text = "";
            }
        }
        /// <summary>
        /// 轴向补偿量1
        /// </summary>
        private void GetLLZ_G()
        {
            // Total = base × coefficient + end allowance, e.g. 72 × 1.2 + 5 = 91.40. If any box
            // does not parse, the previous total is left unchanged.
            double LL, detaf, XS;
            if (!double.TryParse(this.txtLL_G.Text, out LL)) return;
            if (!double.TryParse(this.txtLLF_G.Text, out detaf)) return;
            if (!double.TryParse(this.txtLLXS_G.Text, out XS)) return;
            
            this.txtLLZ_G.Text = (LL * XS + detaf).ToString("F2");
        }
        /// <summary>
        /// 轴向补偿量2
        /// </summary>
        private void GetLLZ_H()
        {
            // Same formula for the H group, written to txtLLZ_H.
            double LL, detaf, XS;
            if (!double.TryParse(this.txtLL_H.Text, out LL)) return;
            if (!double.TryParse(this.txtLLF_H.Text, out detaf)) return;
            if (!double.TryParse(this.txtLLXS_H.Text, out XS)) return;
            this.txtLLZ_H.Text = (LL * XS+detaf).ToString("F2");
        }

     

        private void txtLLXS_G_TextChanged(object sender, EventArgs e)
        {
            // A coefficient below 1 raises a message and leaves the total unchanged; 1 itself is
            // accepted, and unparsable text is ignored silently.
            double XS;
            if (!double.TryParse(txtLLXS_G.Text, out XS)) return;
            if(XS<1)
            {
                MessageBox.Show("请输入大于1的系数");
            }else
            {
                GetLLZ_G();
            }
        }

        private void txtLLXS_H_TextChanged(object sender, EventArgs e)
        {
            // Same coefficient rule for the H group before recomputing its total.
            double XS;
            if (!double.TryParse(txtLLXS_H.Text, out XS)) return;
            if (XS < 1)
            {
                MessageBox.Show("请输入大于1的系数");
            }
            else
            {
                GetLLZ_H();
            }
        }

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.sigTextBox1 = new SigTextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.bntSure = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtnum2 = new Public.Controls.SigTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtnum1 = new Public.Controls.SigTextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.comBCQType = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupHS = new System.Windows.Forms.GroupBox();
            this.panFc_H = new System.Windows.Forms.Panel();
            this.txtFc_H = new Public.Controls.SigTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.panKx_H = new System.Windows.Forms.Panel();
            this.txtKx_H = new Public.Controls.SigTextBox();
            this.labKx_H = new System.Windows.Forms.Label();
            this.txtLLXS_H = new Public.Controls.SigTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.comPLH = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cheUserSet_H = new System.Windows.Forms.CheckBox();
            this.txtLLZ_H = new Public.Controls.SigTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtLLF_H = new Public.Controls.SigTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.labDelta_H = new System.Windows.Forms.Label();
            this.txtLL_H = new Public.Controls.SigTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtdeltx_H = new Public.Controls.SigTextBox();
            this.txtA_H = new Public.Controls.SigTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comBCQModel_H = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comFact_H = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cheGlobelSet_LLXS = new System.Windows.Forms.CheckBox();
            this.panFc_G = new System.Windows.Forms.Panel();
            this.txtFc_G = new Public.Controls.SigTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.panKx_G = new System.Windows.Forms.Panel();
            this.txtKx_G = new Public.Controls.SigTextBox();
            this.labKx_G = new System.Windows.Forms.Label();
            this.txtLLXS_G = new Public.Controls.SigTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cheGlobelSet_PL = new System.Windows.Forms.CheckBox();
            this.comPLG = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cheUserSet_G = new System.Windows.Forms.CheckBox();
            this.txtLLZ_G = new Public.Controls.SigTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLLF_G = new Public.Controls.SigTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtdeltx_G = new Public.Controls.SigTextBox();
            this.txtA_G = new Public.Controls.SigTextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.comBCQModel_G = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.comFact_G = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.labDelta_G = new System.Windows.Forms.Label();
            this.txtLL_G = new Public.Controls.SigTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtAngle = new Public.Controls.SigTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comDN = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtL = new Public.Controls.SigTextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comPL = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.groupBox2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.groupHS.SuspendLayout();
            this.panFc_H.SuspendLayout();
            this.panKx_H.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panFc_G.SuspendLayout();
            this.panKx_G.SuspendLayout();
            this.SuspendLayout();
            // 
            // sigTextBox1
            // 
            this.sigTextBox1.Efficacious = -1;
            this.sigTextBox1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sigTextBox1.IsEmpty = false;
            this.sigTextBox1.IsInputMinus = false;
            this.sigTextBox1.IsInputPlus = false;
            this.sigTextBox1.IsInt = Public.Controls.NumberType.Int;
            this.sigTextBox1.IsNumber = Public.Controls.InputSelection.Number;
            this.sigTextBox1.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.sigTextBox1.IsRecord = true;
            this.sigTextBox1.IsRemoveZero = true;
            this.sigTextBox1.Location = new System.Drawing.Point(147, 19);
            this.sigTextBox1.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.sigTextBox1.Name = "sigTextBox1";
            this.sigTextBox1.Prefix = "";
            this.sigTextBox1.Size = new System.Drawing.Size(40, 25);
            this.sigTextBox1.TabIndex = 30;
            this.sigTextBox1.Text = "2";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(506, 589);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 29);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // bntSure
            // 
            this.bntSure.Location = new System.Drawing.Point(407, 589);
            this.bntSure.Margin = new System.Windows.Forms.Padding(4);
            this.bntSure.Name = "bntSure";
            this.bntSure.Size = new System.Drawing.Size(91, 29);
            this.bntSure.TabIndex = 5;
            this.bntSure.Text = "确定";
            this.bntSure.UseVisualStyleBackColor = true;
            this.bntSure.Click += new System.EventHandler(this.bntSure_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCancel);
            this.groupBox2.Controls.Add(this.txtnum2);
            this.groupBox2.Controls.Add(this.bntSure);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtnum1);
            this.groupBox2.Controls.Add(this.panel7);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Location = new System.Drawing.Point(16, 15);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(983, 634);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "管段基本参数";
            // 
            // txtnum2
            // 
            this.txtnum2.Efficacious = -1;
            this.txtnum2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtnum2.IsEmpty = false;
            this.txtnum2.IsInputMinus = false;
            this.txtnum2.IsInputPlus = false;
            this.txtnum2.IsInt = Public.Controls.NumberType.Int;
            this.txtnum2.IsNumber = Public.Controls.InputSelection.Number;
            this.txtnum2.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtnum2.IsRecord = true;
            this.txtnum2.IsRemoveZero = true;
            this.txtnum2.Location = new System.Drawing.Point(196, 24);
            this.txtnum2.Margin = new System.Windows.Forms.Padding(4);
            this.txtnum2.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtnum2.Name = "txtnum2";
            this.txtnum2.Prefix = "";
            this.txtnum2.Size = new System.Drawing.Size(52, 25);
            this.txtnum2.TabIndex = 30;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(173, 29);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 15);
            this.label1.TabIndex = 29;
            this.label1.Text = "-";
            // 
            // txtnum1
            // 
            this.txtnum1.Efficacious = -1;
            this.txtnum1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtnum1.IsEmpty = false;
            this.txtnum1.IsInputMinus = false;
            this.txtnum1.IsInputPlus = false;
            this.txtnum1.IsInt = Public.Controls.NumberType.Int;
            this.txtnum1.IsNumber = Public.Controls.InputSelection.Number;
            this.txtnum1.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtnum1.IsRecord = false;
            this.txtnum1.IsRemoveZero = true;
            this.txtnum1.Location = new System.Drawing.Point(112, 24);
            this.txtnum1.Margin = new System.Windows.Forms.Padding(4);
            this.txtnum1.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtnum1.Name = "txtnum1";
            this.txtnum1.Prefix = "";
            this.txtnum1.Size = new System.Drawing.Size(52, 25);
            this.txtnum1.TabIndex = 28;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.comBCQType);
            this.panel7.Controls.Add(this.label13);
            this.panel7.Controls.Add(this.groupHS);
            this.panel7.Controls.Add(this.groupBox1);
            this.panel7.Controls.Add(this.txtAngle);
            this.panel7.Controls.Add(this.label3);
            this.panel7.Controls.Add(this.comDN);
            this.panel7.Controls.Add(this.label2);
            this.panel7.Controls.Add(this.txtL);
            this.panel7.Controls.Add(this.label29);
            this.panel7.Location = new System.Drawing.Point(7, 60);
            this.panel7.Margin = new System.Windows.Forms.Padding(4);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(968, 521);
            this.panel7.TabIndex = 8;
            // 
            // comBCQType
            // 
            this.comBCQType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBCQType.FormattingEnabled = true;
            this.comBCQType.Location = new System.Drawing.Point(192, 90);
            this.comBCQType.Margin = new System.Windows.Forms.Padding(4);
            this.comBCQType.Name = "comBCQType";
            this.comBCQType.Size = new System.Drawing.Size(188, 23);
            this.comBCQType.TabIndex = 76;
            this.comBCQType.SelectedIndexChanged += new System.EventHandler(this.comBCQType_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(20, 94);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(82, 15);
            this.label13.TabIndex = 75;
            this.label13.Text = "补偿器类型";
            // 
            // groupHS
            // 
            this.groupHS.Controls.Add(this.panFc_H);
            this.groupHS.Controls.Add(this.panKx_H);
            this.groupHS.Controls.Add(this.txtLLXS_H);
            this.groupHS.Controls.Add(this.label20);
            this.groupHS.Controls.Add(this.comPLH);
            this.groupHS.Controls.Add(this.label18);
            this.groupHS.Controls.Add(this.cheUserSet_H);
            this.groupHS.Controls.Add(this.txtLLZ_H);
            this.groupHS.Controls.Add(this.label17);
            this.groupHS.Controls.Add(this.txtLLF_H);
            this.groupHS.Controls.Add(this.label15);
            this.groupHS.Controls.Add(this.labDelta_H);
            this.groupHS.Controls.Add(this.txtLL_H);
            this.groupHS.Controls.Add(this.label16);
            this.groupHS.Controls.Add(this.txtdeltx_H);
            this.groupHS.Controls.Add(this.txtA_H);
            this.groupHS.Controls.Add(this.label6);
            this.groupHS.Controls.Add(this.label7);
            this.groupHS.Controls.Add(this.comBCQModel_H);
            this.groupHS.Controls.Add(this.label8);
            this.groupHS.Controls.Add(this.comFact_H);
            this.groupHS.Controls.Add(this.label10);
            this.groupHS.Location = new System.Drawing.Point(505, 138);
            this.groupHS.Margin = new System.Windows.Forms.Padding(4);
            this.groupHS.Name = "groupHS";
            this.groupHS.Padding = new System.Windows.Forms.Padding(4);
            this.groupHS.Size = new System.Drawing.Size(459, 369);
            this.groupHS.TabIndex = 47;
            this.groupHS.TabStop = false;
            this.groupHS.Text = "回水";
            // 
            // panFc_H
            // 
            this.panFc_H.Controls.Add(this.txtFc_H);
            this.panFc_H.Controls.Add(this.label22);
            this.panFc_H.Location = new System.Drawing.Point(10, 310);
            this.panFc_H.Name = "panFc_H";
            this.panFc_H.Size = new System.Drawing.Size(410, 38);
            this.panFc_H.TabIndex = 103;
            // 
            // txtFc_H
            // 
            this.txtFc_H.Efficacious = 3;
            this.txtFc_H.Enabled = false;
            this.txtFc_H.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFc_H.IsEmpty = true;
            this.txtFc_H.IsInputMinus = true;
            this.txtFc_H.IsInputPlus = false;
            this.txtFc_H.IsInt = Public.Controls.NumberType.Double;
            this.txtFc_H.IsNumber = Public.Controls.InputSelection.Number;
            this.txtFc_H.IsPositive = Public.Controls.SymbolSelect.Both_symbol;
            this.txtFc_H.IsRecord = false;
            this.txtFc_H.IsRemoveZero = false;
            this.txtFc_H.Location = new System.Drawing.Point(269, 7);
            this.txtFc_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtFc_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtFc_H.Name = "txtFc_H";
            this.txtFc_H.Prefix = "";
            this.txtFc_H.Size = new System.Drawing.Size(84, 25);
            this.txtFc_H.TabIndex = 50;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 11);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(100, 15);
            this.label22.TabIndex = 47;
            this.label22.Text = "摩檫力Fc(KN)";
            // 
            // panKx_H
            // 
            this.panKx_H.Controls.Add(this.txtKx_H);
            this.panKx_H.Controls.Add(this.labKx_H);
            this.panKx_H.Location = new System.Drawing.Point(10, 310);
            this.panKx_H.Name = "panKx_H";
            this.panKx_H.Size = new System.Drawing.Size(410, 38);
            this.panKx_H.TabIndex = 102;
            // 
            // txtKx_H
            // 
            this.txtKx_H.Efficacious = -1;
            this.txtKx_H.Enabled = false;
            this.txtKx_H.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtKx_H.IsEmpty = true;
            this.txtKx_H.IsInputMinus = true;
            this.txtKx_H.IsInputPlus = false;
            this.txtKx_H.IsInt = Public.Controls.NumberType.None;
            this.txtKx_H.IsNumber = Public.Controls.InputSelection.Character;
            this.txtKx_H.IsPositive = Public.Controls.SymbolSelect.Both_symbol;
            this.txtKx_H.IsRecord = false;
            this.txtKx_H.IsRemoveZero = false;
            this.txtKx_H.Location = new System.Drawing.Point(269, 7);
            this.txtKx_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtKx_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtKx_H.Name = "txtKx_H";
            this.txtKx_H.Prefix = null;
            this.txtKx_H.Size = new System.Drawing.Size(84, 25);
            this.txtKx_H.TabIndex = 50;
            // 
            // labKx_H
            // 
            this.labKx_H.AutoSize = true;
            this.labKx_H.Location = new System.Drawing.Point(6, 11);
            this.labKx_H.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labKx_H.Name = "labKx_H";
            this.labKx_H.Size = new System.Drawing.Size(123, 15);
            this.labKx_H.TabIndex = 47;
            this.labKx_H.Text = "刚度Kx1（N/mm）";
            // 
            // txtLLXS_H
            // 
            this.txtLLXS_H.Efficacious = 1;
            this.txtLLXS_H.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLXS_H.IsEmpty = false;
            this.txtLLXS_H.IsInputMinus = false;
            this.txtLLXS_H.IsInputPlus = false;
            this.txtLLXS_H.IsInt = Public.Controls.NumberType.Double;
            this.txtLLXS_H.IsNumber = Public.Controls.InputSelection.Number;
            this.txtLLXS_H.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLXS_H.IsRecord = false;
            this.txtLLXS_H.IsRemoveZero = false;
            this.txtLLXS_H.Location = new System.Drawing.Point(277, 55);
            this.txtLLXS_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtLLXS_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLXS_H.Name = "txtLLXS_H";
            this.txtLLXS_H.Prefix = "";
            this.txtLLXS_H.Size = new System.Drawing.Size(84, 25);
            this.txtLLXS_H.TabIndex = 101;
            this.txtLLXS_H.Text = "1";
            this.txtLLXS_H.TextChanged += new System.EventHandler(this.txtLLXS_H_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 61);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(97, 15);
            this.label20.TabIndex = 100;
            this.label20.Text = "热伸长量系数";
            // 
            // comPLH
            // 
            this.comPLH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPLH.Enabled = false;
            this.comPLH.FormattingEnabled = true;
            this.comPLH.Items.AddRange(new object[] {
            "500",
            "1000"});
            this.comPLH.Location = new System.Drawing.Point(277, 186);
            this.comPLH.Margin = new System.Windows.Forms.Padding(4);
            this.comPLH.Name = "comPLH";
            this.comPLH.Size = new System.Drawing.Size(84, 23);
            this.comPLH.TabIndex = 99;
            this.comPLH.SelectedIndexChanged += new System.EventHandler(this.comPLH_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 191);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(97, 15);
            this.label18.TabIndex = 98;
            this.label18.Text = "设计疲劳次数";
            // 
            // cheUserSet_H
            // 
            this.cheUserSet_H.AutoSize = true;
            this.cheUserSet_H.ForeColor = System.Drawing.SystemColors.Highlight;
            this.cheUserSet_H.Location = new System.Drawing.Point(373, 126);
            this.cheUserSet_H.Margin = new System.Windows.Forms.Padding(4);
            this.cheUserSet_H.Name = "cheUserSet_H";
            this.cheUserSet_H.Size = new System.Drawing.Size(74, 19);
            this.cheUserSet_H.TabIndex = 81;
            this.cheUserSet_H.Text = "自定义";
            this.cheUserSet_H.UseVisualStyleBackColor = true;
            this.cheUserSet_H.CheckedChanged += new System.EventHandler(this.cheUserSet_H_CheckedChanged);
            // 
            // txtLLZ_H
            // 
            this.txtLLZ_H.Efficacious = 1;
            this.txtLLZ_H.Enabled = false;
            this.txtLLZ_H.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLZ_H.IsEmpty = false;
            this.txtLLZ_H.IsInputMinus = false;
            this.txtLLZ_H.IsInputPlus = false;
            this.txtLLZ_H.IsInt = Public.Controls.NumberType.Double;
            this.txtLLZ_H.IsNumber = Public.Controls.InputSelection.Number;
            this.txtLLZ_H.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLZ_H.IsRecord = false;
            this.txtLLZ_H.IsRemoveZero = false;
            this.txtLLZ_H.Location = new System.Drawing.Point(277, 118);
            this.txtLLZ_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtLLZ_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLZ_H.Name = "txtLLZ_H";
            this.txtLLZ_H.Prefix = "";
            this.txtLLZ_H.Size = new System.Drawing.Size(84, 25);
            this.txtLLZ_H.TabIndex = 64;
            this.txtLLZ_H.Text = "0";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 125);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(128, 15);
            this.label17.TabIndex = 63;
            this.label17.Text = "总热伸长量（mm）";
            // 
            // txtLLF_H
            // 
            this.txtLLF_H.Efficacious = 1;
            this.txtLLF_H.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLF_H.IsEmpty = false;
            this.txtLLF_H.IsInputMinus = false;
            this.txtLLF_H.IsInputPlus = false;
            this.txtLLF_H.IsInt = Public.Controls.NumberType.Double;
            this.txtLLF_H.IsNumber = Public.Controls.InputSelection.Number;
            this.txtLLF_H.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLF_H.IsRecord = false;
            this.txtLLF_H.IsRemoveZero = false;
            this.txtLLF_H.Location = new System.Drawing.Point(277, 85);
            this.txtLLF_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtLLF_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLF_H.Name = "txtLLF_H";
            this.txtLLF_H.Prefix = "";
            this.txtLLF_H.Size = new System.Drawing.Size(84, 25);
            this.txtLLF_H.TabIndex = 62;
            this.txtLLF_H.Text = "0";
            this.txtLLF_H.TextChanged += new System.EventHandler(this.txtLLF_H_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 91);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(173, 15);
            this.label15.TabIndex = 61;
            this.label15.Text = "附加端点热伸长量（mm）";
            // 
            // labDelta_H
            // 
            this.labDelta_H.AutoSize = true;
            this.labDelta_H.Location = new System.Drawing.Point(371, 31);
            this.labDelta_H.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labDelta_H.Name = "labDelta_H";
            this.labDelta_H.Size = new System.Drawing.Size(55, 15);
            this.labDelta_H.TabIndex = 60;
            this.labDelta_H.Text = "label4";
            this.labDelta_H.Visible = false;
            // 
            // txtLL_H
            // 
            this.txtLL_H.Efficacious = 1;
            this.txtLL_H.Enabled = false;
            this.txtLL_H.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLL_H.IsEmpty = false;
            this.txtLL_H.IsInputMinus = false;
            this.txtLL_H.IsInputPlus = false;
            this.txtLL_H.IsInt = Public.Controls.NumberType.Double;
            this.txtLL_H.IsNumber = Public.Controls.InputSelection.Number;
            this.txtLL_H.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLL_H.IsRecord = false;
            this.txtLL_H.IsRemoveZero = false;
            this.txtLL_H.Location = new System.Drawing.Point(277, 25);
            this.txtLL_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtLL_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLL_H.Name = "txtLL_H";
            this.txtLL_H.Prefix = "";
            this.txtLL_H.Size = new System.Drawing.Size(84, 25);
            this.txtLL_H.TabIndex = 59;
            this.txtLL_H.Text = "0";
            this.txtLL_H.TextChanged += new System.EventHandler(this.txtLL_H_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 31);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(136, 15);
            this.label16.TabIndex = 58;
            this.label16.Text = "热伸长量△1（mm）";
            // 
            // txtdeltx_H
            // 
            this.txtdeltx_H.Efficacious = -1;
            this.txtdeltx_H.Enabled = false;
            this.txtdeltx_H.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtdeltx_H.IsEmpty = true;
            this.txtdeltx_H.IsInputMinus = true;
            this.txtdeltx_H.IsInputPlus = false;
            this.txtdeltx_H.IsInt = Public.Controls.NumberType.None;
            this.txtdeltx_H.IsNumber = Public.Controls.InputSelection.Character;
            this.txtdeltx_H.IsPositive = Public.Controls.SymbolSelect.Both_symbol;
            this.txtdeltx_H.IsRecord = false;
            this.txtdeltx_H.IsRemoveZero = false;
            this.txtdeltx_H.Location = new System.Drawing.Point(279, 282);
            this.txtdeltx_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtdeltx_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtdeltx_H.Name = "txtdeltx_H";
            this.txtdeltx_H.Prefix = null;
            this.txtdeltx_H.Size = new System.Drawing.Size(84, 25);
            this.txtdeltx_H.TabIndex = 49;
            // 
            // txtA_H
            // 
            this.txtA_H.Efficacious = -1;
            this.txtA_H.Enabled = false;
            this.txtA_H.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtA_H.IsEmpty = true;
            this.txtA_H.IsInputMinus = true;
            this.txtA_H.IsInputPlus = false;
            this.txtA_H.IsInt = Public.Controls.NumberType.None;
            this.txtA_H.IsNumber = Public.Controls.InputSelection.Character;
            this.txtA_H.IsPositive = Public.Controls.SymbolSelect.Both_symbol;
            this.txtA_H.IsRecord = false;
            this.txtA_H.IsRemoveZero = false;
            this.txtA_H.Location = new System.Drawing.Point(279, 250);
            this.txtA_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtA_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtA_H.Name = "txtA_H";
            this.txtA_H.Prefix = null;
            this.txtA_H.Size = new System.Drawing.Size(84, 25);
            this.txtA_H.TabIndex = 48;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 288);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(146, 15);
            this.label6.TabIndex = 46;
            this.label6.Text = "补偿量deltx1（mm）";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 258);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(137, 15);
            this.label7.TabIndex = 45;
            this.label7.Text = "有效面积A1（mm2）";
            // 
            // comBCQModel_H
            // 
            this.comBCQModel_H.FormattingEnabled = true;
            this.comBCQModel_H.Location = new System.Drawing.Point(173, 218);
            this.comBCQModel_H.Margin = new System.Windows.Forms.Padding(4);
            this.comBCQModel_H.Name = "comBCQModel_H";
            this.comBCQModel_H.Size = new System.Drawing.Size(188, 23);
            this.comBCQModel_H.TabIndex = 44;
            this.comBCQModel_H.SelectedIndexChanged += new System.EventHandler(this.comBCQModel_H_SelectedIndexChanged);
            this.comBCQModel_H.TextChanged += new System.EventHandler(this.comBCQModel_H_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 226);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(82, 15);
            this.label8.TabIndex = 43;
            this.label8.Text = "补偿器型号";
            // 
            // comFact_H
            // 
            this.comFact_H.FormattingEnabled = true;
            this.comFact_H.Location = new System.Drawing.Point(173, 152);
            this.comFact_H.Margin = new System.Windows.Forms.Padding(4);
            this.comFact_H.Name = "comFact_H";
            this.comFact_H.Size = new System.Drawing.Size(188, 23);
            this.comFact_H.TabIndex = 42;
            this.comFact_H.TextChanged += new System.EventHandler(this.comFact_H_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 160);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 15);
            this.label10.TabIndex = 41;
            this.label10.Text = "设备厂商";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cheGlobelSet_LLXS);
            this.groupBox1.Controls.Add(this.panFc_G);
            this.groupBox1.Controls.Add(this.panKx_G);
            this.groupBox1.Controls.Add(this.txtLLXS_G);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.cheGlobelSet_PL);
            this.groupBox1.Controls.Add(this.comPLG);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cheUserSet_G);
            this.groupBox1.Controls.Add(this.txtLLZ_G);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtLLF_G);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtdeltx_G);
            this.groupBox1.Controls.Add(this.txtA_G);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.comBCQModel_G);
            this.groupBox1.Controls.Add(this.label33);
            this.groupBox1.Controls.Add(this.comFact_G);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.labDelta_G);
            this.groupBox1.Controls.Add(this.txtLL_G);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Location = new System.Drawing.Point(11, 138);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(480, 369);
            this.groupBox1.TabIndex = 46;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "供水";
            // 
            // cheGlobelSet_LLXS
            // 
            this.cheGlobelSet_LLXS.AutoSize = true;
            this.cheGlobelSet_LLXS.Checked = true;
            this.cheGlobelSet_LLXS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cheGlobelSet_LLXS.ForeColor = System.Drawing.SystemColors.Highlight;
            this.cheGlobelSet_LLXS.Location = new System.Drawing.Point(380, 61);
            this.cheGlobelSet_LLXS.Margin = new System.Windows.Forms.Padding(4);
            this.cheGlobelSet_LLXS.Name = "cheGlobelSet_LLXS";
            this.cheGlobelSet_LLXS.Size = new System.Drawing.Size(89, 19);
            this.cheGlobelSet_LLXS.TabIndex = 104;
            this.cheGlobelSet_LLXS.Text = "全部设置";
            this.cheGlobelSet_LLXS.UseVisualStyleBackColor = true;
            // 
            // panFc_G
            // 
            this.panFc_G.Controls.Add(this.txtFc_G);
            this.panFc_G.Controls.Add(this.label21);
            this.panFc_G.Location = new System.Drawing.Point(13, 310);
            this.panFc_G.Name = "panFc_G";
            this.panFc_G.Size = new System.Drawing.Size(410, 38);
            this.panFc_G.TabIndex = 103;
            // 
            // txtFc_G
            // 
            this.txtFc_G.Efficacious = 3;
            this.txtFc_G.Enabled = false;
            this.txtFc_G.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFc_G.IsEmpty = true;
            this.txtFc_G.IsInputMinus = true;
            this.txtFc_G.IsInputPlus = false;
            this.txtFc_G.IsInt = Public.Controls.NumberType.Double;
            this.txtFc_G.IsNumber = Public.Controls.InputSelection.Number;
            this.txtFc_G.IsPositive = Public.Controls.SymbolSelect.Both_symbol;
            this.txtFc_G.IsRecord = false;
            this.txtFc_G.IsRemoveZero = false;
            this.txtFc_G.Location = new System.Drawing.Point(271, 5);
            this.txtFc_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtFc_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtFc_G.Name = "txtFc_G";
            this.txtFc_G.Prefix = "";
            this.txtFc_G.Size = new System.Drawing.Size(84, 25);
            this.txtFc_G.TabIndex = 90;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(1, 11);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 15);
            this.label21.TabIndex = 87;
            this.label21.Text = "摩檫力Fc(KN)";
            // 
            // panKx_G
            // 
            this.panKx_G.Controls.Add(this.txtKx_G);
            this.panKx_G.Controls.Add(this.labKx_G);
            this.panKx_G.Location = new System.Drawing.Point(13, 310);
            this.panKx_G.Name = "panKx_G";
            this.panKx_G.Size = new System.Drawing.Size(410, 38);
            this.panKx_G.TabIndex = 101;
            // 
            // txtKx_G
            // 
            this.txtKx_G.Efficacious = -1;
            this.txtKx_G.Enabled = false;
            this.txtKx_G.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtKx_G.IsEmpty = true;
            this.txtKx_G.IsInputMinus = true;
            this.txtKx_G.IsInputPlus = false;
            this.txtKx_G.IsInt = Public.Controls.NumberType.None;
            this.txtKx_G.IsNumber = Public.Controls.InputSelection.Character;
            this.txtKx_G.IsPositive = Public.Controls.SymbolSelect.Both_symbol;
            this.txtKx_G.IsRecord = false;
            this.txtKx_G.IsRemoveZero = false;
            this.txtKx_G.Location = new System.Drawing.Point(271, 5);
            this.txtKx_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtKx_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtKx_G.Name = "txtKx_G";
            this.txtKx_G.Prefix = null;
            this.txtKx_G.Size = new System.Drawing.Size(84, 25);
            this.txtKx_G.TabIndex = 90;
            // 
            // labKx_G
            // 
            this.labKx_G.AutoSize = true;
            this.labKx_G.Location = new System.Drawing.Point(1, 11);
            this.labKx_G.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labKx_G.Name = "labKx_G";
            this.labKx_G.Size = new System.Drawing.Size(123, 15);
            this.labKx_G.TabIndex = 87;
            this.labKx_G.Text = "刚度Kx1（N/mm）";
            // 
            // txtLLXS_G
            // 
            this.txtLLXS_G.Efficacious = 3;
            this.txtLLXS_G.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLXS_G.IsEmpty = false;
            this.txtLLXS_G.IsInputMinus = false;
            this.txtLLXS_G.IsInputPlus = false;
            this.txtLLXS_G.IsInt = Public.Controls.NumberType.Double;
            this.txtLLXS_G.IsNumber = Public.Controls.InputSelection.Number;
            this.txtLLXS_G.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLXS_G.IsRecord = false;
            this.txtLLXS_G.IsRemoveZero = false;
            this.txtLLXS_G.Location = new System.Drawing.Point(280, 55);
            this.txtLLXS_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtLLXS_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLXS_G.Name = "txtLLXS_G";
            this.txtLLXS_G.Prefix = "";
            this.txtLLXS_G.Size = new System.Drawing.Size(84, 25);
            this.txtLLXS_G.TabIndex = 100;
            this.txtLLXS_G.Text = "1";
            this.txtLLXS_G.TextChanged += new System.EventHandler(this.txtLLXS_G_TextChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 65);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(97, 15);
            this.label19.TabIndex = 99;
            this.label19.Text = "热伸长量系数";
            // 
            // cheGlobelSet_PL
            // 
            this.cheGlobelSet_PL.AutoSize = true;
            this.cheGlobelSet_PL.Checked = true;
            this.cheGlobelSet_PL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cheGlobelSet_PL.ForeColor = System.Drawing.SystemColors.Highlight;
            this.cheGlobelSet_PL.Location = new System.Drawing.Point(380, 187);
            this.cheGlobelSet_PL.Margin = new System.Windows.Forms.Padding(4);
            this.cheGlobelSet_PL.Name = "cheGlobelSet_PL";
            this.cheGlobelSet_PL.Size = new System.Drawing.Size(89, 19);
            this.cheGlobelSet_PL.TabIndex = 98;
            this.cheGlobelSet_PL.Text = "全部设置";
            this.cheGlobelSet_PL.UseVisualStyleBackColor = true;
            // 
            // comPLG
            // 
            this.comPLG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPLG.FormattingEnabled = true;
            this.comPLG.Items.AddRange(new object[] {
            "500",
            "1000"});
            this.comPLG.Location = new System.Drawing.Point(280, 186);
            this.comPLG.Margin = new System.Windows.Forms.Padding(4);
            this.comPLG.Name = "comPLG";
            this.comPLG.Size = new System.Drawing.Size(84, 23);
            this.comPLG.TabIndex = 97;
            this.comPLG.SelectedIndexChanged += new System.EventHandler(this.comPLG_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 194);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 15);
            this.label4.TabIndex = 96;
            this.label4.Text = "设计疲劳次数";
            // 
            // cheUserSet_G
            // 
            this.cheUserSet_G.AutoSize = true;
            this.cheUserSet_G.ForeColor = System.Drawing.SystemColors.Highlight;
            this.cheUserSet_G.Location = new System.Drawing.Point(380, 130);
            this.cheUserSet_G.Margin = new System.Windows.Forms.Padding(4);
            this.cheUserSet_G.Name = "cheUserSet_G";
            this.cheUserSet_G.Size = new System.Drawing.Size(74, 19);
            this.cheUserSet_G.TabIndex = 95;
            this.cheUserSet_G.Text = "自定义";
            this.cheUserSet_G.UseVisualStyleBackColor = true;
            this.cheUserSet_G.CheckedChanged += new System.EventHandler(this.cheUserSet_G_CheckedChanged);
            // 
            // txtLLZ_G
            // 
            this.txtLLZ_G.Efficacious = 1;
            this.txtLLZ_G.Enabled = false;
            this.txtLLZ_G.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLZ_G.IsEmpty = false;
            this.txtLLZ_G.IsInputMinus = false;
            this.txtLLZ_G.IsInputPlus = false;
            this.txtLLZ_G.IsInt = Public.Controls.NumberType.Double;
            this.txtLLZ_G.IsNumber = Public.Controls.InputSelection.Number;
            this.txtLLZ_G.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLZ_G.IsRecord = false;
            this.txtLLZ_G.IsRemoveZero = false;
            this.txtLLZ_G.Location = new System.Drawing.Point(280, 118);
            this.txtLLZ_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtLLZ_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLZ_G.Name = "txtLLZ_G";
            this.txtLLZ_G.Prefix = "";
            this.txtLLZ_G.Size = new System.Drawing.Size(84, 25);
            this.txtLLZ_G.TabIndex = 94;
            this.txtLLZ_G.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 131);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(128, 15);
            this.label12.TabIndex = 93;
            this.label12.Text = "总热伸长量（mm）";
            // 
            // txtLLF_G
            // 
            this.txtLLF_G.Efficacious = 1;
            this.txtLLF_G.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLF_G.IsEmpty = false;
            this.txtLLF_G.IsInputMinus = false;
            this.txtLLF_G.IsInputPlus = false;
            this.txtLLF_G.IsInt = Public.Controls.NumberType.Double;
            this.txtLLF_G.IsNumber = Public.Controls.InputSelection.Number;
            this.txtLLF_G.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLF_G.IsRecord = false;
            this.txtLLF_G.IsRemoveZero = false;
            this.txtLLF_G.Location = new System.Drawing.Point(280, 85);
            this.txtLLF_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtLLF_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLF_G.Name = "txtLLF_G";
            this.txtLLF_G.Prefix = "";
            this.txtLLF_G.Size = new System.Drawing.Size(84, 25);
            this.txtLLF_G.TabIndex = 92;
            this.txtLLF_G.Text = "0";
            this.txtLLF_G.TextChanged += new System.EventHandler(this.txtLLF_G_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 97);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(173, 15);
            this.label5.TabIndex = 91;
            this.label5.Text = "附加端点热伸长量（mm）";
            // 
            // txtdeltx_G
            // 
            this.txtdeltx_G.Efficacious = -1;
            this.txtdeltx_G.Enabled = false;
            this.txtdeltx_G.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtdeltx_G.IsEmpty = true;
            this.txtdeltx_G.IsInputMinus = true;
            this.txtdeltx_G.IsInputPlus = false;
            this.txtdeltx_G.IsInt = Public.Controls.NumberType.None;
            this.txtdeltx_G.IsNumber = Public.Controls.InputSelection.Character;
            this.txtdeltx_G.IsPositive = Public.Controls.SymbolSelect.Both_symbol;
            this.txtdeltx_G.IsRecord = false;
            this.txtdeltx_G.IsRemoveZero = false;
            this.txtdeltx_G.Location = new System.Drawing.Point(285, 282);
            this.txtdeltx_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtdeltx_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtdeltx_G.Name = "txtdeltx_G";
            this.txtdeltx_G.Prefix = null;
            this.txtdeltx_G.Size = new System.Drawing.Size(84, 25);
            this.txtdeltx_G.TabIndex = 89;
            // 
            // txtA_G
            // 
            this.txtA_G.Efficacious = -1;
            this.txtA_G.Enabled = false;
            this.txtA_G.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtA_G.IsEmpty = true;
            this.txtA_G.IsInputMinus = true;
            this.txtA_G.IsInputPlus = false;
            this.txtA_G.IsInt = Public.Controls.NumberType.None;
            this.txtA_G.IsNumber = Public.Controls.InputSelection.Character;
            this.txtA_G.IsPositive = Public.Controls.SymbolSelect.Both_symbol;
            this.txtA_G.IsRecord = false;
            this.txtA_G.IsRemoveZero = false;
            this.txtA_G.Location = new System.Drawing.Point(285, 250);
            this.txtA_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtA_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtA_G.Name = "txtA_G";
            this.txtA_G.Prefix = null;
            this.txtA_G.Size = new System.Drawing.Size(84, 25);
            this.txtA_G.TabIndex = 88;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(15, 289);
            this.label35.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(146, 15);
            this.label35.TabIndex = 86;
            this.label35.Text = "补偿量deltx1（mm）";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(15, 263);
            this.label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(137, 15);
            this.label34.TabIndex = 85;
            this.label34.Text = "有效面积A1（mm2）";
            // 
            // comBCQModel_G
            // 
            this.comBCQModel_G.FormattingEnabled = true;
            this.comBCQModel_G.Location = new System.Drawing.Point(179, 218);
            this.comBCQModel_G.Margin = new System.Windows.Forms.Padding(4);
            this.comBCQModel_G.Name = "comBCQModel_G";
            this.comBCQModel_G.Size = new System.Drawing.Size(188, 23);
            this.comBCQModel_G.TabIndex = 84;
            this.comBCQModel_G.TextChanged += new System.EventHandler(this.comBCQModel_G_TextChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(15, 228);
            this.label33.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(82, 15);
            this.label33.TabIndex = 83;
            this.label33.Text = "补偿器型号";
            // 
            // comFact_G
            // 
            this.comFact_G.FormattingEnabled = true;
            this.comFact_G.Location = new System.Drawing.Point(176, 152);
            this.comFact_G.Margin = new System.Windows.Forms.Padding(4);
            this.comFact_G.Name = "comFact_G";
            this.comFact_G.Size = new System.Drawing.Size(188, 23);
            this.comFact_G.TabIndex = 82;
            this.comFact_G.TextChanged += new System.EventHandler(this.comFact_G_TextChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(15, 163);
            this.label32.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(67, 15);
            this.label32.TabIndex = 81;
            this.label32.Text = "设备厂商";
            // 
            // labDelta_G
            // 
            this.labDelta_G.AutoSize = true;
            this.labDelta_G.Location = new System.Drawing.Point(367, 31);
            this.labDelta_G.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labDelta_G.Name = "labDelta_G";
            this.labDelta_G.Size = new System.Drawing.Size(55, 15);
            this.labDelta_G.TabIndex = 57;
            this.labDelta_G.Text = "label4";
            this.labDelta_G.Visible = false;
            // 
            // txtLL_G
            // 
            this.txtLL_G.Efficacious = 1;
            this.txtLL_G.Enabled = false;
            this.txtLL_G.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLL_G.IsEmpty = false;
            this.txtLL_G.IsInputMinus = false;
            this.txtLL_G.IsInputPlus = false;
            this.txtLL_G.IsInt = Public.Controls.NumberType.Double;
            this.txtLL_G.IsNumber = Public.Controls.InputSelection.Number;
            this.txtLL_G.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLL_G.IsRecord = false;
            this.txtLL_G.IsRemoveZero = false;
            this.txtLL_G.Location = new System.Drawing.Point(280, 25);
            this.txtLL_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtLL_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLL_G.Name = "txtLL_G";
            this.txtLL_G.Prefix = "";
            this.txtLL_G.Size = new System.Drawing.Size(84, 25);
            this.txtLL_G.TabIndex = 56;
            this.txtLL_G.Text = "0";
            this.txtLL_G.TextChanged += new System.EventHandler(this.txtLL_G_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(15, 32);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(136, 15);
            this.label14.TabIndex = 55;
            this.label14.Text = "热伸长量△1（mm）";
            // 
            // txtAngle
            // 
            this.txtAngle.Efficacious = 2;
            this.txtAngle.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAngle.IsEmpty = false;
            this.txtAngle.IsInputMinus = false;
            this.txtAngle.IsInputPlus = false;
            this.txtAngle.IsInt = Public.Controls.NumberType.Double;
            this.txtAngle.IsNumber = Public.Controls.InputSelection.Number;
            this.txtAngle.IsPositive = Public.Controls.SymbolSelect.Both_symbol;
            this.txtAngle.IsRecord = false;
            this.txtAngle.IsRemoveZero = false;
            this.txtAngle.Location = new System.Drawing.Point(751, 9);
            this.txtAngle.Margin = new System.Windows.Forms.Padding(4);
            this.txtAngle.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Prefix = "";
            this.txtAngle.Size = new System.Drawing.Size(84, 25);
            this.txtAngle.TabIndex = 44;
            this.txtAngle.Text = "0.0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(511, 9);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 15);
            this.label3.TabIndex = 43;
            this.label3.Text = "夹角";
            // 
            // comDN
            // 
            this.comDN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comDN.FormattingEnabled = true;
            this.comDN.Location = new System.Drawing.Point(296, 10);
            this.comDN.Margin = new System.Windows.Forms.Padding(4);
            this.comDN.Name = "comDN";
            this.comDN.Size = new System.Drawing.Size(84, 23);
            this.comDN.TabIndex = 42;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 20);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 41;
            this.label2.Text = "公称直径";
            // 
            // txtL
            // 
            this.txtL.Efficacious = 1;
            this.txtL.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtL.IsEmpty = false;
            this.txtL.IsInputMinus = false;
            this.txtL.IsInputPlus = false;
            this.txtL.IsInt = Public.Controls.NumberType.Double;
            this.txtL.IsNumber = Public.Controls.InputSelection.Number;
            this.txtL.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtL.IsRecord = false;
            this.txtL.IsRemoveZero = true;
            this.txtL.Location = new System.Drawing.Point(296, 42);
            this.txtL.Margin = new System.Windows.Forms.Padding(4);
            this.txtL.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtL.Name = "txtL";
            this.txtL.Prefix = "";
            this.txtL.Size = new System.Drawing.Size(84, 25);
            this.txtL.TabIndex = 31;
            this.txtL.Text = "50";
            this.txtL.TextChanged += new System.EventHandler(this.txtL_TextChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(20, 52);
            this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(121, 15);
            this.label29.TabIndex = 10;
            this.label29.Text = "管段长度L1（m）";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(377, 88);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(0, 15);
            this.label11.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 28);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 15);
            this.label9.TabIndex = 0;
            this.label9.Text = "计算管段";
            // 
            // comPL
            // 
            this.comPL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPL.FormattingEnabled = true;
            this.comPL.Items.AddRange(new object[] {
            "500",
            "1000"});
            this.comPL.Location = new System.Drawing.Point(210, 127);
            this.comPL.Name = "comPL";
            this.comPL.Size = new System.Drawing.Size(64, 23);
            this.comPL.TabIndex = 97;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "500",
            "1000"});
            this.comboBox2.Location = new System.Drawing.Point(208, 128);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(64, 23);
            this.comboBox2.TabIndex = 99;
            // 
            // FrmBCQCal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1029, 647);
            this.Controls.Add(this.groupBox2);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBCQCal";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "选择补偿器基本参数";
            this.Load += new System.EventHandler(this.FrmBCQCal_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.groupHS.ResumeLayout(false);
            this.groupHS.PerformLayout();
            this.panFc_H.ResumeLayout(false);
            this.panFc_H.PerformLayout();
            this.panKx_H.ResumeLayout(false);
            this.panKx_H.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panFc_G.ResumeLayout(false);
            this.panFc_G.PerformLayout();
            this.panKx_G.ResumeLayout(false);
            this.panKx_G.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
