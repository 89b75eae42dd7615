/*
 * A Windows Forms dialog for editing and saving the fixed-bracket data of one pipe node, held in
 * the pipeBracket object `bra`. On load it fills its controls from `bra` and from shared tables
 * (PipeBase, PipeBaseTQ.PipeTQs, Calnode.PipeNodes). In edit mode it also restores the saved
 * choices and works out segment lengths from neighbouring nodes. Clicking the picture opens
 * FrmPicSel, and the chosen image path is kept in a hidden label. OK checks the input, copies the
 * control values into `bra`, saves it with dbOper.SavepipeBracket and hands `bra` and `rowid` to
 * an FrmGGCal. The caller must set `bra` before the form loads.
 */
using Public;
using Public.Controls;
using static RaldaVel.RunPipeBase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RaldaVel
{
    public class FrmCalBracket : FrmBase
    {
        /// <summary>
        /// Row index set by the caller; after a successful save it is passed unchanged to
        /// FrmGGCal.InitBraData together with `bra`.
        /// </summary>
        public int rowid;

        /// <summary>
        /// Only the value "edit" makes the Load handler restore saved selections and lengths. Any
        /// other value, including this default, leaves the designer defaults.
        /// </summary>
        private string action = "";

        /// <summary>
        /// Shared state of the form: the Load handler, InitData and the picture click read it, and
        /// the OK handler writes the edited values back before saving.
        /// </summary>
        public pipeBracket bra = new pipeBracket();

        private IContainer components;

        private Button bntSure;

        private Button bntCancel;

        private ComboBox comboBox1;

        private ComboBox comBCQType_L1;

        private ComboBox comBCQType_L2;

        private ComboBox comCalType;

        private ComboBox comD1;

        private ComboBox comD2;

        private ComboBox comLoc;

        private ComboBox comumin1;

        private ComboBox comumin2;

        private ComboBox ComSJPre;

        private GroupBox groupBox1;

        private GroupBox groupBox2;

        private GroupBox groupBox3;

        private Label label1;

        private Label label10;

        private Label label11;

        private Label label12;

        private Label label13;

        private Label label14;

        private Label label15;

        private Label label16;

        private Label label17;

        private Label label18;

        private Label label19;

        private Label label2;

        private Label label20;

        private Label label21;

        private Label label22;

        private Label label3;

        private Label label4;

        private Label label42;

        private Label label45;

        private Label label5;

        private Label label6;

        private Label label7;

        private Label label8;

        private Label label9;

        private Label label31;

        private Label labCalType;

        private Panel panF;

        private Panel panL3;

        private Panel panZ;

        private PictureBox picCalType;

        private SigTextBox txtAngle;

        private SigTextBox txtFea;

        private SigTextBox txtFea1;

        private SigTextBox txtFea2;

        private SigTextBox txtFer;

        private SigTextBox txtFer1;

        private SigTextBox txtFer2;

        private SigTextBox txtL1;

        private SigTextBox txtL2;

        private SigTextBox txtL3;

        private SigTextBox txtNode;

        private SigTextBox txtPipeNo;

        private SigTextBox txtQ1;

        private SigTextBox txtQ2;

        private SigTextBox txtSJXS;

        private SigTextBox txtFr;

        /// <summary>
        /// Initializes a new instance of the FrmCalBracket class.
        /// </summary>
        public FrmCalBracket()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the FrmCalBracket class with an action parameter.
        /// </summary>
        /// <param name="_action">The action associated with the bracket calculation.</param>
        public FrmCalBracket(string _action)
        {
            this.InitializeComponent();
            this.action = _action;
        }

        /// <summary>
        /// Handles the Cancel button click event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void bntCancel_Click(object sender, EventArgs e)
        {
            // Hiding instead of closing keeps this instance and its values for the next showing.
            // The owner is shown again with its own owner as parent window. With no owner, the
            // form only hides.
            this.Hide();
            this.Owner?.Show(this.Owner.Owner);
        }

        /// <summary>
        /// Handles the OK button click event.
        /// Validates input, updates the bracket data structure, saves the data, and closes the form.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void bntSure_Click(object sender, EventArgs e)
        {
            // labCalType is hidden and holds the selected picture path. Only the picture dialog or
            // the edit-mode restore fills it, so empty text means no calculation picture was
            // chosen.
            if (this.labCalType.Text == "")
            {
                MessageBox.Show("请选择计算方式");
                return;
            }
            if (!double.TryParse(this.comumin1.Text, out double umin1) || !double.TryParse(this.comumin2.Text, out double umin2))
            {
                MessageBox.Show("请输入有效的摩擦系数");
                return;
            }
            this.bra.LayType = this.comLoc.SelectedIndex;
            // A blank Fr field is stored as 0 rather than being parsed.
            this.bra.Fr = this.txtFr.Text.Trim() == "" ? 0.0 : Convert.ToDouble(this.txtFr.Text);
            this.bra.CalType = this.comCalType.SelectedIndex;
            this.bra.PicPath = this.labCalType.Text;
            // Removes every "type" from the file name. For example, a path ending in "type3.png"
            // gives "type3" and then "3".
            this.bra.calMethod = Path.GetFileNameWithoutExtension(this.bra.PicPath).Replace("type", "");
            this.bra.Fea = Convert.ToDouble(this.txtFea.Text);
            this.bra.Fer = Convert.ToDouble(this.txtFer.Text);
            this.bra.Fea1 = Convert.ToDouble(this.txtFea1.Text);
            this.bra.Fer1 = Convert.ToDouble(this.txtFer1.Text);
            this.bra.Fea2 = Convert.ToDouble(this.txtFea2.Text);
            this.bra.Fer2 = Convert.ToDouble(this.txtFer2.Text);
            this.bra.umin1 = umin1;
            this.bra.umin2 = umin2;
            // The owner is updated and the form hidden only if the save succeeds. On failure the
            // form stays open with no message. If the owner is not an FrmGGCal, the FrmGGCal
            // singleton from getInstance receives the data.
            if (dbOper.SavepipeBracket(this.bra))
            {
                (this.Owner as FrmGGCal ?? FrmGGCal.getInstance()).InitBraData(this.bra, this.rowid);
                // With no owner, setting DialogResult ends a ShowDialog call with OK instead of
                // hiding and reshowing an owner.
                if (this.Owner == null)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                this.Hide();
                this.Owner.Show(this.Owner.Owner);
            }
        }

        /// <summary>
        /// Handles the Picture Box (CalType) click event to invoke the picture select form.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void picCalType_Click(object sender, EventArgs e)
        {
            // NodeName must hold at least two comma-separated parts, and each needs a '-', for
            // example "A-B,B-C". Otherwise the indexing throws IndexOutOfRangeException.
            string[] array = this.bra.NodeName.Split(',');
            string text = array[0].Split('-')[0];
            string text2 = array[0].Split('-')[1];
            string text3 = array[1].Split('-')[1];
            int selectType = 0;
            // The picture selector gets 1 when the first segment's compensator has a positive
            // BCQShape, and 2 otherwise.
            if (this.bra.BCQs1.BCQShape > 0)
            {
                selectType = 1;
            }
            else
            {
                selectType = 2;
            }
            FrmPicSel frmPicSel = new FrmPicSel(this.comCalType.SelectedIndex, selectType, this.bra);
            if (frmPicSel.ShowDialog() == DialogResult.OK)
            {
                this.labCalType.Text = frmPicSel.picPath;
                this.picCalType.Image = Image.FromFile(frmPicSel.picPath);
            }
        }

        /// <summary>
        /// Handles the Load event of the FrmCalBracket form.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void FrmCalBracket_Load(object sender, EventArgs e)
        {
            // InitData must run first because it fills comCalType. Setting SelectedIndex to 0 on
            // an empty list would throw. Setting it also raises comCalType_SelectedIndexChanged,
            // which sets which panels are visible.
            this.InitData();
            this.comLoc.SelectedIndex = 0;
            this.comCalType.SelectedIndex = 0;
            this.txtSJXS.Text = PipeBase.SJXS.ToString();
            this.ComSJPre.Items.Clear();
            foreach (string text in GlobleDefines.ST_SJPre)
            {
                this.ComSJPre.Items.Add(text);
            }
            // SJPre is formatted with one decimal, so 1.6 becomes "1.6". If that text is not in
            // ST_SJPre, IndexOf returns -1 and the combo box shows no selection.
            this.ComSJPre.SelectedIndex = GlobleDefines.ST_SJPre.IndexOf(PipeBase.SJPre.ToString("0.0"));
            this.comD1.Text = this.bra.BCQs1.DN.ToString();
            this.comD2.Text = this.bra.BCQs2.DN.ToString();
            if (PipeBaseTQ.PipeTQs.Count > 0)
            {
                List<PipeBaseTQ> list = new List<PipeBaseTQ>();
                // Takes the first table entry with a matching nominal diameter and shows its ZZ to
                // two decimals. If no entry matches, txtQ1 keeps its previous text. txtQ2 below
                // works the same way.
                list = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.bra.BCQs1.DN).ToList<PipeBaseTQ>();
                if (list.Count > 0)
                {
                    PipeBaseTQ pipeBaseTQ = list[0];
                    this.txtQ1.Text = pipeBaseTQ.ZZ.ToString("F2");
                }
                list = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.bra.BCQs2.DN).ToList<PipeBaseTQ>();
                if (list.Count > 0)
                {
                    PipeBaseTQ pipeBaseTQ2 = list[0];
                    this.txtQ2.Text = pipeBaseTQ2.ZZ.ToString("F2");
                }
            }
            this.txtNode.Text = this.bra.SNum;
            this.txtPipeNo.Text = this.bra.NodeName;
            if (this.action == "edit")
            {
                this.comBCQType_L1.Text = this.bra.BCQs1.BCQName;
                this.comBCQType_L2.Text = this.bra.BCQs2.BCQName;
                this.comumin1.Text = this.bra.umin1.ToString();
                this.comumin2.Text = this.bra.umin2.ToString();
                // A negative LayType or CalType means no stored choice, so the index 0 set above
                // stays.
                if (this.bra.LayType >= 0)
                {
                    this.comLoc.SelectedIndex = this.bra.LayType;
                }
                if (this.bra.CalType >= 0)
                {
                    this.comCalType.SelectedIndex = this.bra.CalType;
                }
                this.txtFr.Text = this.bra.Fr.ToString();
                // Rebuilds the image path from the first "pic" in the stored path onward, relative
                // to the startup folder. For example, "X:\old\pic\type3.png" becomes StartupPath
                // plus "pic\type3.png". A stored path without "pic" makes Substring throw.
                // labCalType keeps the stored path unchanged.
                if (this.bra.PicPath != "")
                {
                    this.labCalType.Text = this.bra.PicPath;
                    int num = this.bra.PicPath.IndexOf("pic");
                    string filename = this.bra.PicPath.Substring(num, this.bra.PicPath.Length - num);
                    string text2 = Application.StartupPath + "\\\\" + filename;
                    this.picCalType.Image = Image.FromFile(text2);
                }
                // The node named SNum must exist in PipeNodes, or indexing the empty result with
                // [0] throws.
                Calnode calnode = Calnode.PipeNodes.Where(u => u.name == this.bra.SNum).ToList<Calnode>()[0];
                int index = Calnode.PipeNodes.IndexOf(calnode);
                this.txtAngle.Text = calnode.angle.ToString("F2");
                // If the first segment's compensator has a shape, L1 and L3 are the LC differences
                // to the two preceding nodes. With LC 10, 25 and 40 at index-2, index-1 and index,
                // L1 = 40-25 = 15 and L3 = 25-10 = 15. The node must be at index 2 or later.
                if (this.bra.BCQs1.BCQShape > 0)
                {
                    this.panL3.Visible = true;
                    Calnode calnode2 = Calnode.PipeNodes[index - 1];
                    Calnode calnode3 = Calnode.PipeNodes[index - 2];
                    this.txtL1.Text = (calnode.LC - calnode2.LC).ToString("F2");
                    this.txtL3.Text = (calnode2.LC - calnode3.LC).ToString("F2");
                    this.txtL2.Text = this.bra.BCQs2.L.ToString("F2");
                    return;
                }
                // This mirrors the case above with the two following nodes: L1 = LC[index+1] -
                // LC[index], and L3 = LC[index+2] - LC[index+1]. L2 then comes from the first
                // segment. The node must have two nodes after it.
                if (this.bra.BCQs2.BCQShape > 0)
                {
                    this.panL3.Visible = true;
                    Calnode calnode4 = Calnode.PipeNodes[index + 1];
                    Calnode calnode5 = Calnode.PipeNodes[index + 2];
                    this.txtL1.Text = (calnode4.LC - calnode.LC).ToString("F2");
                    this.txtL3.Text = (calnode5.LC - calnode4.LC).ToString("F2");
                    this.txtL2.Text = this.bra.BCQs1.L.ToString("F2");
                    return;
                }
                // When neither segment has a shape, L3 is hidden and both lengths come straight
                // from the segment records.
                this.panL3.Visible = false;
                this.txtL1.Text = this.bra.BCQs1.L.ToString("F2");
                this.txtL2.Text = this.bra.BCQs2.L.ToString("F2");
            }
        }

        /// <summary>
        /// Initializes data to populate combo boxes and force fields.
        /// </summary>
        private void InitData()
        {
            // Replaces the designer's four compensator names with the single name from `bra`. The
            // drop-down lists can then offer only that name, and the edit-mode Text assignment in
            // the Load handler selects it.
            this.comBCQType_L1.Items.Clear();
            this.comBCQType_L2.Items.Clear();
            this.comBCQType_L1.Items.Add(this.bra.BCQs1.BCQName);
            this.comBCQType_L2.Items.Add(this.bra.BCQs2.BCQName);
            this.comCalType.Items.Clear();
            // BCQType 0 to 3 chooses which global list fills comCalType. Any other value leaves it
            // empty, and the Load handler's SelectedIndex = 0 would then throw.
            if (this.bra.BCQType == 0)
            {
                foreach (string text in GlobleDefines.ST_CalType)
                {
                    this.comCalType.Items.Add(text);
                }
            }
            else if (this.bra.BCQType == 1)
            {
                foreach (string text2 in GlobleDefines.STT_CalType)
                {
                    this.comCalType.Items.Add(text2);
                }
            }
            else if (this.bra.BCQType == 2)
            {
                foreach (string text3 in GlobleDefines.SFS_CalType)
                {
                    this.comCalType.Items.Add(text3);
                }
            }
            else if (this.bra.BCQType == 3)
            {
                foreach (string text4 in GlobleDefines.ZRBC_CalType)
                {
                    this.comCalType.Items.Add(text4);
                }
            }
            this.txtFea.Text = this.bra.Fea.ToString();
            this.txtFer.Text = this.bra.Fer.ToString();
            this.txtFea1.Text = this.bra.Fea1.ToString();
            this.txtFer1.Text = this.bra.Fer1.ToString();
            this.txtFea2.Text = this.bra.Fea2.ToString();
            this.txtFer2.Text = this.bra.Fer2.ToString();
        }

        /// <summary>
        /// Linearly interpolates a coefficient between two temperatures.
        /// </summary>
        /// <param name="temp">Target temperature.</param>
        /// <param name="temp1">Lower bound temperature.</param>
        /// <param name="temp2">Upper bound temperature.</param>
        /// <param name="ra1">Value at temp1.</param>
        /// <param name="ra2">Value at temp2.</param>
        /// <returns>Interpolated value.</returns>
        private double CalXS(double temp, double temp1, double temp2, double ra1, double ra2)
        {
            // Linear interpolation measured back from temp2. With temp1=100, temp2=200, ra1=1,
            // ra2=3 and temp=150: 3 - (2/100)*50 = 2. When temp1 equals temp2 the division is by
            // zero, so the double result is infinity or NaN.
            return ra2 - (ra2 - ra1) / (temp2 - temp1) * (temp2 - temp);
        }

        /// <summary>
        /// Handles combobox selection change of the second segment's compensator type.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void comBCQType_L2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles combobox selection change of calculation type to show/hide panels.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void comCalType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // panZ and panF share one location. For BCQType 3 only panZ, with the four Fea/Fer 1/2
            // fields, is shown. Otherwise panF, with Fea/Fer, appears only for calculation index
            // 2.
            if (this.bra.BCQType != 3)
            {
                this.panZ.Visible = false;
                if (this.comCalType.SelectedIndex == 2)
                {
                    this.panF.Visible = true;
                    return;
                }
                this.panF.Visible = false;
                return;
            }
            else
            {
                this.panZ.Visible = true;
                this.panF.Visible = false;
            }
        }

        /// <summary>
        /// Handles the FormClosing event to hide the window instead of closing it.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void FrmCalBracket_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An unowned form closes normally. An owned form cancels the close and only hides, so
            // the same instance can be shown again. The owner is shown only if it is hidden, which
            // avoids reparenting a visible window.
            if (this.Owner == null)
            {
                return;
            }
            e.Cancel = true;
            this.Hide();
            if (!this.Owner.Visible)
            {
                this.Owner.Show(this.Owner.Owner);
            }
        }

        /// <summary>
        /// Disposes resources.
        /// </summary>
        /// <param name="disposing">True to dispose managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was created and disposal is explicit. The base
            // class disposes the controls themselves.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox1 = new ComboBox();
            this.txtPipeNo = new SigTextBox();
            this.label10 = new Label();
            this.txtNode = new SigTextBox();
            this.label9 = new Label();
            this.ComSJPre = new ComboBox();
            this.txtSJXS = new SigTextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.bntCancel = new Button();
            this.bntSure = new Button();
            this.groupBox2 = new GroupBox();
            this.panZ = new Panel();
            this.txtFer2 = new SigTextBox();
            this.label15 = new Label();
            this.txtFer1 = new SigTextBox();
            this.label22 = new Label();
            this.txtFea2 = new SigTextBox();
            this.label11 = new Label();
            this.txtFea1 = new SigTextBox();
            this.label14 = new Label();
            this.groupBox3 = new GroupBox();
            this.txtQ2 = new SigTextBox();
            this.label7 = new Label();
            this.comD2 = new ComboBox();
            this.label8 = new Label();
            this.comumin2 = new ComboBox();
            this.label2 = new Label();
            this.comBCQType_L2 = new ComboBox();
            this.label12 = new Label();
            this.groupBox1 = new GroupBox();
            this.txtQ1 = new SigTextBox();
            this.label4 = new Label();
            this.comD1 = new ComboBox();
            this.label3 = new Label();
            this.comumin1 = new ComboBox();
            this.label1 = new Label();
            this.comBCQType_L1 = new ComboBox();
            this.label13 = new Label();
            this.panL3 = new Panel();
            this.txtL3 = new SigTextBox();
            this.label21 = new Label();
            this.txtL2 = new SigTextBox();
            this.label20 = new Label();
            this.txtL1 = new SigTextBox();
            this.label19 = new Label();
            this.txtAngle = new SigTextBox();
            this.label18 = new Label();
            this.panF = new Panel();
            this.txtFer = new SigTextBox();
            this.label17 = new Label();
            this.txtFea = new SigTextBox();
            this.label16 = new Label();
            this.labCalType = new Label();
            this.picCalType = new PictureBox();
            this.comCalType = new ComboBox();
            this.label45 = new Label();
            this.txtFr = new SigTextBox();
            this.label42 = new Label();
            this.comLoc = new ComboBox();
            this.label31 = new Label();
            this.groupBox2.SuspendLayout();
            this.panZ.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panL3.SuspendLayout();
            this.panF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.picCalType).BeginInit();
            base.SuspendLayout();
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[]
            {
                "0.3",
                "0.2",
                "0.1"
            });
            this.comboBox1.Location = new System.Drawing.Point(403, 43);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(142, 23);
            this.comboBox1.TabIndex = 62;
            this.txtPipeNo.Efficacious = 2;
            this.txtPipeNo.Enabled = false;
            this.txtPipeNo.ImeMode = ImeMode.Disable;
            this.txtPipeNo.IsEmpty = false;
            this.txtPipeNo.IsInputMinus = false;
            this.txtPipeNo.IsInputPlus = false;
            this.txtPipeNo.IsInt = NumberType.Int;
            this.txtPipeNo.IsNumber = InputSelection.Num;
            this.txtPipeNo.IsPositive = SymbolSelect.None;
            this.txtPipeNo.IsRecord = false;
            this.txtPipeNo.IsRemoveZero = false;
            this.txtPipeNo.Location = new System.Drawing.Point(609, 6);
            this.txtPipeNo.Margin = new Padding(4);
            this.txtPipeNo.MostValue = new MostValue(0.0, 0.0);
            this.txtPipeNo.Name = "txtPipeNo";
            this.txtPipeNo.Prefix = "";
            this.txtPipeNo.Size = new System.Drawing.Size(84, 25);
            this.txtPipeNo.TabIndex = 39;
            this.txtPipeNo.Text = "1";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(401, 15);
            this.label10.Margin = new Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 15);
            this.label10.TabIndex = 38;
            this.label10.Text = "管段编号";
            this.txtNode.Efficacious = 2;
            this.txtNode.Enabled = false;
            this.txtNode.ImeMode = ImeMode.Disable;
            this.txtNode.IsEmpty = false;
            this.txtNode.IsInputMinus = false;
            this.txtNode.IsInputPlus = false;
            this.txtNode.IsInt = NumberType.Int;
            this.txtNode.IsNumber = InputSelection.Num;
            this.txtNode.IsPositive = SymbolSelect.None;
            this.txtNode.IsRecord = false;
            this.txtNode.IsRemoveZero = false;
            this.txtNode.Location = new System.Drawing.Point(222, 11);
            this.txtNode.Margin = new Padding(4);
            this.txtNode.MostValue = new MostValue(0.0, 0.0);
            this.txtNode.Name = "txtNode";
            this.txtNode.Prefix = "";
            this.txtNode.Size = new System.Drawing.Size(84, 25);
            this.txtNode.TabIndex = 37;
            this.txtNode.Text = "1";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 20);
            this.label9.Margin = new Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 15);
            this.label9.TabIndex = 36;
            this.label9.Text = "节点编号";
            this.ComSJPre.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComSJPre.Enabled = false;
            this.ComSJPre.FormattingEnabled = true;
            this.ComSJPre.Location = new System.Drawing.Point(221, 44);
            this.ComSJPre.Margin = new Padding(4);
            this.ComSJPre.Name = "ComSJPre";
            this.ComSJPre.Size = new System.Drawing.Size(84, 23);
            this.ComSJPre.TabIndex = 35;
            this.txtSJXS.Efficacious = 2;
            this.txtSJXS.Enabled = false;
            this.txtSJXS.ImeMode = ImeMode.Disable;
            this.txtSJXS.IsEmpty = false;
            this.txtSJXS.IsInputMinus = false;
            this.txtSJXS.IsInputPlus = false;
            this.txtSJXS.IsInt = NumberType.Int;
            this.txtSJXS.IsNumber = InputSelection.Num;
            this.txtSJXS.IsPositive = SymbolSelect.None;
            this.txtSJXS.IsRecord = false;
            this.txtSJXS.IsRemoveZero = false;
            this.txtSJXS.Location = new System.Drawing.Point(609, 39);
            this.txtSJXS.Margin = new Padding(4);
            this.txtSJXS.MostValue = new MostValue(0.0, 0.0);
            this.txtSJXS.Name = "txtSJXS";
            this.txtSJXS.Prefix = "";
            this.txtSJXS.Size = new System.Drawing.Size(84, 25);
            this.txtSJXS.TabIndex = 34;
            this.txtSJXS.Text = "1.25";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(401, 48);
            this.label6.Margin = new Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 15);
            this.label6.TabIndex = 33;
            this.label6.Text = "压力试验系数";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 49);
            this.label5.Margin = new Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 15);
            this.label5.TabIndex = 32;
            this.label5.Text = "设计压力（MPa）";
            this.bntCancel.Location = new System.Drawing.Point(404, 466);
            this.bntCancel.Margin = new Padding(4);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new System.Drawing.Size(85, 29);
            this.bntCancel.TabIndex = 10;
            this.bntCancel.Text = "取消";
            this.bntCancel.UseVisualStyleBackColor = true;
            this.bntCancel.Click += new EventHandler(this.bntCancel_Click);
            this.bntSure.Location = new System.Drawing.Point(237, 466);
            this.bntSure.Margin = new Padding(4);
            this.bntSure.Name = "bntSure";
            this.bntSure.Size = new System.Drawing.Size(85, 29);
            this.bntSure.TabIndex = 9;
            this.bntSure.Text = "确定";
            this.bntSure.UseVisualStyleBackColor = true;
            this.bntSure.Click += new EventHandler(this.bntSure_Click);
            this.groupBox2.Controls.Add(this.panZ);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.panL3);
            this.groupBox2.Controls.Add(this.txtL2);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.txtL1);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.txtAngle);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.panF);
            this.groupBox2.Controls.Add(this.labCalType);
            this.groupBox2.Controls.Add(this.picCalType);
            this.groupBox2.Controls.Add(this.comCalType);
            this.groupBox2.Controls.Add(this.label45);
            this.groupBox2.Controls.Add(this.txtFr);
            this.groupBox2.Controls.Add(this.label42);
            this.groupBox2.Controls.Add(this.comLoc);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Location = new System.Drawing.Point(1, 72);
            this.groupBox2.Margin = new Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(1031, 370);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "固定支架计算参数";
            this.panZ.Controls.Add(this.txtFer2);
            this.panZ.Controls.Add(this.label15);
            this.panZ.Controls.Add(this.txtFer1);
            this.panZ.Controls.Add(this.label22);
            this.panZ.Controls.Add(this.txtFea2);
            this.panZ.Controls.Add(this.label11);
            this.panZ.Controls.Add(this.txtFea1);
            this.panZ.Controls.Add(this.label14);
            this.panZ.Location = new System.Drawing.Point(9, 206);
            this.panZ.Name = "panZ";
            this.panZ.Size = new System.Drawing.Size(322, 144);
            this.panZ.TabIndex = 4;
            this.txtFer2.Efficacious = 1;
            this.txtFer2.ImeMode = ImeMode.Disable;
            this.txtFer2.IsEmpty = false;
            this.txtFer2.IsInputMinus = false;
            this.txtFer2.IsInputPlus = false;
            this.txtFer2.IsInt = NumberType.Int;
            this.txtFer2.IsNumber = InputSelection.Num;
            this.txtFer2.IsPositive = SymbolSelect.None;
            this.txtFer2.IsRecord = false;
            this.txtFer2.IsRemoveZero = false;
            this.txtFer2.Location = new System.Drawing.Point(214, 99);
            this.txtFer2.Margin = new Padding(4);
            this.txtFer2.MostValue = new MostValue(0.0, 0.0);
            this.txtFer2.Name = "txtFer2";
            this.txtFer2.Prefix = "";
            this.txtFer2.Size = new System.Drawing.Size(83, 25);
            this.txtFer2.TabIndex = 11;
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(19, 106);
            this.label15.Margin = new Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 15);
            this.label15.TabIndex = 10;
            this.label15.Text = "Fer2(KN)";
            this.txtFer1.Efficacious = 1;
            this.txtFer1.ImeMode = ImeMode.Disable;
            this.txtFer1.IsEmpty = false;
            this.txtFer1.IsInputMinus = false;
            this.txtFer1.IsInputPlus = false;
            this.txtFer1.IsInt = NumberType.Int;
            this.txtFer1.IsNumber = InputSelection.Num;
            this.txtFer1.IsPositive = SymbolSelect.None;
            this.txtFer1.IsRecord = false;
            this.txtFer1.IsRemoveZero = false;
            this.txtFer1.Location = new System.Drawing.Point(214, 68);
            this.txtFer1.Margin = new Padding(4);
            this.txtFer1.MostValue = new MostValue(0.0, 0.0);
            this.txtFer1.Name = "txtFer1";
            this.txtFer1.Prefix = "";
            this.txtFer1.Size = new System.Drawing.Size(83, 25);
            this.txtFer1.TabIndex = 9;
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(19, 75);
            this.label22.Margin = new Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(71, 15);
            this.label22.TabIndex = 8;
            this.label22.Text = "Fer1(KN)";
            this.txtFea2.Efficacious = 1;
            this.txtFea2.ImeMode = ImeMode.Disable;
            this.txtFea2.IsEmpty = false;
            this.txtFea2.IsInputMinus = false;
            this.txtFea2.IsInputPlus = false;
            this.txtFea2.IsInt = NumberType.Int;
            this.txtFea2.IsNumber = InputSelection.Num;
            this.txtFea2.IsPositive = SymbolSelect.None;
            this.txtFea2.IsRecord = false;
            this.txtFea2.IsRemoveZero = false;
            this.txtFea2.Location = new System.Drawing.Point(215, 35);
            this.txtFea2.Margin = new Padding(4);
            this.txtFea2.MostValue = new MostValue(0.0, 0.0);
            this.txtFea2.Name = "txtFea2";
            this.txtFea2.Prefix = "";
            this.txtFea2.Size = new System.Drawing.Size(83, 25);
            this.txtFea2.TabIndex = 7;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(20, 42);
            this.label11.Margin = new Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 15);
            this.label11.TabIndex = 6;
            this.label11.Text = "Fea2(KN)";
            this.txtFea1.Efficacious = 1;
            this.txtFea1.ImeMode = ImeMode.Disable;
            this.txtFea1.IsEmpty = false;
            this.txtFea1.IsInputMinus = false;
            this.txtFea1.IsInputPlus = false;
            this.txtFea1.IsInt = NumberType.Int;
            this.txtFea1.IsNumber = InputSelection.Num;
            this.txtFea1.IsPositive = SymbolSelect.None;
            this.txtFea1.IsRecord = false;
            this.txtFea1.IsRemoveZero = false;
            this.txtFea1.Location = new System.Drawing.Point(215, 4);
            this.txtFea1.Margin = new Padding(4);
            this.txtFea1.MostValue = new MostValue(0.0, 0.0);
            this.txtFea1.Name = "txtFea1";
            this.txtFea1.Prefix = "";
            this.txtFea1.Size = new System.Drawing.Size(83, 25);
            this.txtFea1.TabIndex = 5;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(20, 11);
            this.label14.Margin = new Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(71, 15);
            this.label14.TabIndex = 4;
            this.label14.Text = "Fea1(KN)";
            this.groupBox3.Controls.Add(this.txtQ2);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.comD2);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.comumin2);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.comBCQType_L2);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Location = new System.Drawing.Point(403, 168);
            this.groupBox3.Margin = new Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(324, 148);
            this.groupBox3.TabIndex = 83;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "L2管段";
            this.txtQ2.Efficacious = -1;
            this.txtQ2.Enabled = false;
            this.txtQ2.ImeMode = ImeMode.NoControl;
            this.txtQ2.IsEmpty = true;
            this.txtQ2.IsInputMinus = true;
            this.txtQ2.IsInputPlus = false;
            this.txtQ2.IsInt = NumberType.Double;
            this.txtQ2.IsNumber = InputSelection.None;
            this.txtQ2.IsPositive = SymbolSelect.None;
            this.txtQ2.IsRecord = false;
            this.txtQ2.IsRemoveZero = false;
            this.txtQ2.Location = new System.Drawing.Point(120, 115);
            this.txtQ2.Margin = new Padding(4);
            this.txtQ2.MostValue = new MostValue(0.0, 0.0);
            this.txtQ2.Name = "txtQ2";
            this.txtQ2.Prefix = null;
            this.txtQ2.Size = new System.Drawing.Size(84, 25);
            this.txtQ2.TabIndex = 90;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 120);
            this.label7.Margin = new Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 15);
            this.label7.TabIndex = 89;
            this.label7.Text = "管重(kg)";
            this.comD2.Enabled = false;
            this.comD2.FormattingEnabled = true;
            this.comD2.Items.AddRange(new object[]
            {
                "500",
                "600"
            });
            this.comD2.Location = new System.Drawing.Point(120, 85);
            this.comD2.Margin = new Padding(4);
            this.comD2.Name = "comD2";
            this.comD2.Size = new System.Drawing.Size(84, 23);
            this.comD2.TabIndex = 88;
            this.comD2.Text = "123";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 91);
            this.label8.Margin = new Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(99, 15);
            this.label8.TabIndex = 87;
            this.label8.Text = "公称直径(mm)";
            this.comumin2.FormattingEnabled = true;
            this.comumin2.Items.AddRange(new object[]
            {
                "0.3",
                "0.2",
                "0.1"
            });
            this.comumin2.Location = new System.Drawing.Point(120, 52);
            this.comumin2.Margin = new Padding(4);
            this.comumin2.Name = "comumin2";
            this.comumin2.Size = new System.Drawing.Size(188, 23);
            this.comumin2.TabIndex = 86;
            this.comumin2.Text = "0.3";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 58);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 85;
            this.label2.Text = "摩擦系数";
            this.comBCQType_L2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comBCQType_L2.FormattingEnabled = true;
            this.comBCQType_L2.Items.AddRange(new object[]
            {
                "轴向补偿器",
                "复式拉杆补偿器",
                "铰链补偿器",
                "旋转补偿器"
            });
            this.comBCQType_L2.Location = new System.Drawing.Point(120, 19);
            this.comBCQType_L2.Margin = new Padding(4);
            this.comBCQType_L2.Name = "comBCQType_L2";
            this.comBCQType_L2.Size = new System.Drawing.Size(188, 23);
            this.comBCQType_L2.TabIndex = 84;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 30);
            this.label12.Margin = new Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(82, 15);
            this.label12.TabIndex = 83;
            this.label12.Text = "补偿器类型";
            this.groupBox1.Controls.Add(this.txtQ1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comD1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comumin1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comBCQType_L1);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Location = new System.Drawing.Point(403, 12);
            this.groupBox1.Margin = new Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(324, 150);
            this.groupBox1.TabIndex = 73;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "L1管段";
            this.txtQ1.Efficacious = -1;
            this.txtQ1.Enabled = false;
            this.txtQ1.ImeMode = ImeMode.NoControl;
            this.txtQ1.IsEmpty = true;
            this.txtQ1.IsInputMinus = true;
            this.txtQ1.IsInputPlus = false;
            this.txtQ1.IsInt = NumberType.Double;
            this.txtQ1.IsNumber = InputSelection.None;
            this.txtQ1.IsPositive = SymbolSelect.None;
            this.txtQ1.IsRecord = false;
            this.txtQ1.IsRemoveZero = false;
            this.txtQ1.Location = new System.Drawing.Point(120, 115);
            this.txtQ1.Margin = new Padding(4);
            this.txtQ1.MostValue = new MostValue(0.0, 0.0);
            this.txtQ1.Name = "txtQ1";
            this.txtQ1.Prefix = null;
            this.txtQ1.Size = new System.Drawing.Size(84, 25);
            this.txtQ1.TabIndex = 84;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 120);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 15);
            this.label4.TabIndex = 83;
            this.label4.Text = "管重(kg)";
            this.comD1.Enabled = false;
            this.comD1.FormattingEnabled = true;
            this.comD1.Items.AddRange(new object[]
            {
                "500",
                "600"
            });
            this.comD1.Location = new System.Drawing.Point(120, 85);
            this.comD1.Margin = new Padding(4);
            this.comD1.Name = "comD1";
            this.comD1.Size = new System.Drawing.Size(84, 23);
            this.comD1.TabIndex = 82;
            this.comD1.Text = "123";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 91);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 15);
            this.label3.TabIndex = 81;
            this.label3.Text = "公称直径(mm)";
            this.comumin1.FormattingEnabled = true;
            this.comumin1.Items.AddRange(new object[]
            {
                "0.3",
                "0.2",
                "0.1"
            });
            this.comumin1.Location = new System.Drawing.Point(120, 54);
            this.comumin1.Margin = new Padding(4);
            this.comumin1.Name = "comumin1";
            this.comumin1.Size = new System.Drawing.Size(188, 23);
            this.comumin1.TabIndex = 80;
            this.comumin1.Text = "0.3";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 59);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 15);
            this.label1.TabIndex = 79;
            this.label1.Text = "摩擦系数";
            this.comBCQType_L1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comBCQType_L1.FormattingEnabled = true;
            this.comBCQType_L1.Items.AddRange(new object[]
            {
                "轴向补偿器",
                "复式拉杆补偿器",
                "铰链补偿器",
                "旋转补偿器"
            });
            this.comBCQType_L1.Location = new System.Drawing.Point(120, 21);
            this.comBCQType_L1.Margin = new Padding(4);
            this.comBCQType_L1.Name = "comBCQType_L1";
            this.comBCQType_L1.Size = new System.Drawing.Size(188, 23);
            this.comBCQType_L1.TabIndex = 78;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 26);
            this.label13.Margin = new Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(82, 15);
            this.label13.TabIndex = 77;
            this.label13.Text = "补偿器类型";
            this.panL3.Controls.Add(this.txtL3);
            this.panL3.Controls.Add(this.label21);
            this.panL3.Location = new System.Drawing.Point(9, 169);
            this.panL3.Margin = new Padding(4);
            this.panL3.Name = "panL3";
            this.panL3.Size = new System.Drawing.Size(312, 35);
            this.panL3.TabIndex = 60;
            this.panL3.Visible = false;
            this.txtL3.Efficacious = -1;
            this.txtL3.Enabled = false;
            this.txtL3.ImeMode = ImeMode.NoControl;
            this.txtL3.IsEmpty = true;
            this.txtL3.IsInputMinus = true;
            this.txtL3.IsInputPlus = false;
            this.txtL3.IsInt = NumberType.Double;
            this.txtL3.IsNumber = InputSelection.None;
            this.txtL3.IsPositive = SymbolSelect.None;
            this.txtL3.IsRecord = false;
            this.txtL3.IsRemoveZero = false;
            this.txtL3.Location = new System.Drawing.Point(211, 4);
            this.txtL3.Margin = new Padding(4);
            this.txtL3.MostValue = new MostValue(0.0, 0.0);
            this.txtL3.Name = "txtL3";
            this.txtL3.Prefix = null;
            this.txtL3.Size = new System.Drawing.Size(84, 25);
            this.txtL3.TabIndex = 62;
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(8, 8);
            this.label21.Margin = new Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(77, 15);
            this.label21.TabIndex = 61;
            this.label21.Text = "L3长度(m)";
            this.txtL2.Efficacious = -1;
            this.txtL2.Enabled = false;
            this.txtL2.ImeMode = ImeMode.NoControl;
            this.txtL2.IsEmpty = true;
            this.txtL2.IsInputMinus = true;
            this.txtL2.IsInputPlus = false;
            this.txtL2.IsInt = NumberType.Double;
            this.txtL2.IsNumber = InputSelection.None;
            this.txtL2.IsPositive = SymbolSelect.None;
            this.txtL2.IsRecord = false;
            this.txtL2.IsRemoveZero = false;
            this.txtL2.Location = new System.Drawing.Point(220, 139);
            this.txtL2.Margin = new Padding(4);
            this.txtL2.MostValue = new MostValue(0.0, 0.0);
            this.txtL2.Name = "txtL2";
            this.txtL2.Prefix = null;
            this.txtL2.Size = new System.Drawing.Size(84, 25);
            this.txtL2.TabIndex = 59;
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(17, 148);
            this.label20.Margin = new Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(77, 15);
            this.label20.TabIndex = 58;
            this.label20.Text = "L2长度(m)";
            this.txtL1.Efficacious = -1;
            this.txtL1.Enabled = false;
            this.txtL1.ImeMode = ImeMode.NoControl;
            this.txtL1.IsEmpty = true;
            this.txtL1.IsInputMinus = true;
            this.txtL1.IsInputPlus = false;
            this.txtL1.IsInt = NumberType.Double;
            this.txtL1.IsNumber = InputSelection.None;
            this.txtL1.IsPositive = SymbolSelect.None;
            this.txtL1.IsRecord = false;
            this.txtL1.IsRemoveZero = false;
            this.txtL1.Location = new System.Drawing.Point(220, 106);
            this.txtL1.Margin = new Padding(4);
            this.txtL1.MostValue = new MostValue(0.0, 0.0);
            this.txtL1.Name = "txtL1";
            this.txtL1.Prefix = null;
            this.txtL1.Size = new System.Drawing.Size(84, 25);
            this.txtL1.TabIndex = 57;
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(17, 116);
            this.label19.Margin = new Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 15);
            this.label19.TabIndex = 56;
            this.label19.Text = "L1长度(m)";
            this.txtAngle.Efficacious = -1;
            this.txtAngle.Enabled = false;
            this.txtAngle.ImeMode = ImeMode.NoControl;
            this.txtAngle.IsEmpty = true;
            this.txtAngle.IsInputMinus = true;
            this.txtAngle.IsInputPlus = false;
            this.txtAngle.IsInt = NumberType.Double;
            this.txtAngle.IsNumber = InputSelection.None;
            this.txtAngle.IsPositive = SymbolSelect.None;
            this.txtAngle.IsRecord = false;
            this.txtAngle.IsRemoveZero = false;
            this.txtAngle.Location = new System.Drawing.Point(220, 75);
            this.txtAngle.Margin = new Padding(4);
            this.txtAngle.MostValue = new MostValue(0.0, 0.0);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Prefix = null;
            this.txtAngle.Size = new System.Drawing.Size(84, 25);
            this.txtAngle.TabIndex = 55;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(17, 86);
            this.label18.Margin = new Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(98, 15);
            this.label18.TabIndex = 54;
            this.label18.Text = "管段夹角(°)";
            this.panF.Controls.Add(this.txtFer);
            this.panF.Controls.Add(this.label17);
            this.panF.Controls.Add(this.txtFea);
            this.panF.Controls.Add(this.label16);
            this.panF.Location = new System.Drawing.Point(9, 206);
            this.panF.Margin = new Padding(4);
            this.panF.Name = "panF";
            this.panF.Size = new System.Drawing.Size(313, 80);
            this.panF.TabIndex = 53;
            this.panF.Visible = false;
            this.txtFer.Efficacious = 1;
            this.txtFer.ImeMode = ImeMode.Disable;
            this.txtFer.IsEmpty = false;
            this.txtFer.IsInputMinus = false;
            this.txtFer.IsInputPlus = false;
            this.txtFer.IsInt = NumberType.Int;
            this.txtFer.IsNumber = InputSelection.Num;
            this.txtFer.IsPositive = SymbolSelect.None;
            this.txtFer.IsRecord = false;
            this.txtFer.IsRemoveZero = false;
            this.txtFer.Location = new System.Drawing.Point(212, 39);
            this.txtFer.Margin = new Padding(4);
            this.txtFer.MostValue = new MostValue(0.0, 0.0);
            this.txtFer.Name = "txtFer";
            this.txtFer.Prefix = "";
            this.txtFer.Size = new System.Drawing.Size(83, 25);
            this.txtFer.TabIndex = 3;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(17, 46);
            this.label17.Margin = new Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(63, 15);
            this.label17.TabIndex = 2;
            this.label17.Text = "Fer(KN)";
            this.txtFea.Efficacious = 1;
            this.txtFea.ImeMode = ImeMode.Disable;
            this.txtFea.IsEmpty = false;
            this.txtFea.IsInputMinus = false;
            this.txtFea.IsInputPlus = false;
            this.txtFea.IsInt = NumberType.Int;
            this.txtFea.IsNumber = InputSelection.Num;
            this.txtFea.IsPositive = SymbolSelect.None;
            this.txtFea.IsRecord = false;
            this.txtFea.IsRemoveZero = false;
            this.txtFea.Location = new System.Drawing.Point(212, 8);
            this.txtFea.Margin = new Padding(4);
            this.txtFea.MostValue = new MostValue(0.0, 0.0);
            this.txtFea.Name = "txtFea";
            this.txtFea.Prefix = "";
            this.txtFea.Size = new System.Drawing.Size(83, 25);
            this.txtFea.TabIndex = 1;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(17, 15);
            this.label16.Margin = new Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(63, 15);
            this.label16.TabIndex = 0;
            this.label16.Text = "Fea(KN)";
            this.labCalType.AutoSize = true;
            this.labCalType.Location = new System.Drawing.Point(769, 148);
            this.labCalType.Margin = new Padding(4, 0, 4, 0);
            this.labCalType.Name = "labCalType";
            this.labCalType.Size = new System.Drawing.Size(0, 15);
            this.labCalType.TabIndex = 52;
            this.labCalType.Visible = false;
            this.picCalType.BackColor = SystemColors.ActiveCaptionText;
            this.picCalType.Cursor = Cursors.Hand;
            this.picCalType.Location = new System.Drawing.Point(735, 16);
            this.picCalType.Margin = new Padding(4);
            this.picCalType.Name = "picCalType";
            this.picCalType.Size = new System.Drawing.Size(268, 149);
            this.picCalType.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picCalType.TabIndex = 46;
            this.picCalType.TabStop = false;
            this.picCalType.Click += new EventHandler(this.picCalType_Click);
            this.comCalType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comCalType.FormattingEnabled = true;
            this.comCalType.Items.AddRange(new object[]
            {
                "波纹管+固定支架"
            });
            this.comCalType.Location = new System.Drawing.Point(523, 325);
            this.comCalType.Margin = new Padding(4);
            this.comCalType.Name = "comCalType";
            this.comCalType.Size = new System.Drawing.Size(188, 23);
            this.comCalType.TabIndex = 42;
            this.comCalType.SelectedIndexChanged += new EventHandler(this.comCalType_SelectedIndexChanged);
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(417, 329);
            this.label45.Margin = new Padding(4, 0, 4, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(67, 15);
            this.label45.TabIndex = 41;
            this.label45.Text = "计算类型";
            this.txtFr.Efficacious = -1;
            this.txtFr.ImeMode = ImeMode.NoControl;
            this.txtFr.IsEmpty = true;
            this.txtFr.IsInputMinus = true;
            this.txtFr.IsInputPlus = false;
            this.txtFr.IsInt = NumberType.Double;
            this.txtFr.IsNumber = InputSelection.None;
            this.txtFr.IsPositive = SymbolSelect.None;
            this.txtFr.IsRecord = false;
            this.txtFr.IsRemoveZero = false;
            this.txtFr.Location = new System.Drawing.Point(220, 44);
            this.txtFr.Margin = new Padding(4);
            this.txtFr.MostValue = new MostValue(0.0, 0.0);
            this.txtFr.Name = "txtFr";
            this.txtFr.Prefix = null;
            this.txtFr.Size = new System.Drawing.Size(84, 25);
            this.txtFr.TabIndex = 40;
            this.txtFr.Text = "2";
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(15, 54);
            this.label42.Margin = new Padding(4, 0, 4, 0);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(158, 15);
            this.label42.TabIndex = 39;
            this.label42.Text = "补偿器侧向推力（KN）";
            this.comLoc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comLoc.FormattingEnabled = true;
            this.comLoc.Items.AddRange(new object[]
            {
                "L1",
                "L2"
            });
            this.comLoc.Location = new System.Drawing.Point(220, 14);
            this.comLoc.Margin = new Padding(4);
            this.comLoc.Name = "comLoc";
            this.comLoc.Size = new System.Drawing.Size(84, 23);
            this.comLoc.TabIndex = 38;
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(15, 26);
            this.label31.Margin = new Padding(4, 0, 4, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(97, 15);
            this.label31.TabIndex = 37;
            this.label31.Text = "固定支架位置";
            base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(1048, 509);
            base.Controls.Add(this.txtPipeNo);
            base.Controls.Add(this.label10);
            base.Controls.Add(this.txtNode);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.ComSJPre);
            base.Controls.Add(this.txtSJXS);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.bntCancel);
            base.Controls.Add(this.bntSure);
            base.Controls.Add(this.groupBox2);
            this.Margin = new Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "FrmCalBracket";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "固定支架计算";
            base.FormClosing += new FormClosingEventHandler(this.FrmCalBracket_FormClosing);
            base.Load += new EventHandler(this.FrmCalBracket_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panZ.ResumeLayout(false);
            this.panZ.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panL3.ResumeLayout(false);
            this.panL3.PerformLayout();
            this.panF.ResumeLayout(false);
            this.panF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.picCalType).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
