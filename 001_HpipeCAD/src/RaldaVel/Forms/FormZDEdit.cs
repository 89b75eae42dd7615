/*
 * Edits one profile segment: the slope in per mille, the length, and the bottom elevations at both
 * ends, each as a pipe-bottom or support/trench level. In modal use, OK only validates and sets
 * DialogResult, and the caller reads the properties. The getInstance() instance is modeless and
 * shows prev/next/apply buttons. It moves through nodes by curIndex, pushes each change through
 * zdDrawing.DoEditZD(this) and then reloads the form from the node. A user close only hides it, so
 * the shared instance survives.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxMxDrawXLib;

namespace RaldaVel
{
    /// <summary>
    /// 纵断管段数据编辑：坡度、距离、两侧管底标高。
    /// 模态使用时由调用方读取结果；getInstance() 的实例为非模态，可前后切换管段并应用修改
    /// </summary>
    public class FormZDEdit : Form
    {
        /// <summary>
        /// The shared modeless instance, rebuilt after disposal.
        /// </summary>
        private static FormZDEdit formZDEdit = null;

        /// <summary>
        /// The caller sets these public fields. RefreshDlgData, GoTo and Apply need nodes and
        /// curIndex, and Apply also needs zdDrawing.
        /// </summary>
        public AxMxDrawX dwgview;
        public ZDDrawing zdDrawing;
        public List<ZDNode> nodes;
        public int curIndex;

        /// <summary>
        /// True only for the instance built by getInstance(). It decides whether OK, Cancel and the
        /// close box return a DialogResult or just hide the form.
        /// </summary>
        private bool isModeless = false;
        private Label lblPipe;
        private TextBox txbGradient;
        private CheckBox chkUseGradient;
        private TextBox txbDist;
        private GroupBox gbLeft;
        private RadioButton rbLeftWork;
        private RadioButton rbLeftOther;
        private TextBox txbBottom1;
        private TextBox txbBottom11;
        private GroupBox gbRight;
        private RadioButton rbRightWork;
        private RadioButton rbRightOther;
        private TextBox txbBottom2;
        private TextBox txbBottom22;
        private Button btnPrev;
        private Button btnNext;
        private Button btnApply;
        private Button btnOK;
        private Button btnCancel;

        public FormZDEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  获取自身实例（非模态）
        /// </summary>
        public static FormZDEdit getInstance()
        {
            if (formZDEdit == null || formZDEdit.IsDisposed)
            {
                formZDEdit = new FormZDEdit();
                formZDEdit.isModeless = true;
                // Only the modeless instance can step between segments or apply without closing.
                formZDEdit.btnPrev.Visible = true;
                formZDEdit.btnNext.Visible = true;
                formZDEdit.btnApply.Visible = true;
            }
            return formZDEdit;
        }

        #region 属性
        /// <summary>坡度（‰）</summary>
        public double Gradient
        {
            // The value is in per mille. RefreshDlgData multiplies the node's slope by 1000, so
            // 0.003 shows as 3.
            get { return FormHelper.ToDouble(txbGradient); }
            set { txbGradient.Text = FormHelper.ToText(value); }
        }
        /// <summary>距离（m）</summary>
        public double Dist
        {
            get { return FormHelper.ToDouble(txbDist); }
            set { txbDist.Text = FormHelper.ToText(value); }
        }
        /// <summary>左侧管底标高</summary>
        public double Bottom1
        {
            get { return FormHelper.ToDouble(txbBottom1); }
            set { txbBottom1.Text = FormHelper.ToText(value); }
        }
        /// <summary>右侧管底标高</summary>
        public double Bottom2
        {
            get { return FormHelper.ToDouble(txbBottom2); }
            set { txbBottom2.Text = FormHelper.ToText(value); }
        }
        /// <summary>左侧支架/沟内标高</summary>
        public double Bottom11
        {
            get { return FormHelper.ToDouble(txbBottom11); }
            set { txbBottom11.Text = FormHelper.ToText(value); }
        }
        /// <summary>右侧支架/沟内标高</summary>
        public double Bottom22
        {
            get { return FormHelper.ToDouble(txbBottom22); }
            set { txbBottom22.Text = FormHelper.ToText(value); }
        }
        public bool IsLeftUseWorkLevel
        {
            // True when the pipe-bottom radio is chosen, meaning Bottom1 is used rather than
            // Bottom11.
            get { return rbLeftWork.Checked; }
        }
        public bool IsRightUseWorkLevel
        {
            get { return rbRightWork.Checked; }
        }
        public bool UseGradient
        {
            get { return chkUseGradient.Checked; }
        }
        #endregion

        #region 供调用方使用
        public void SetLable(string lable)
        {
            lblPipe.Text = lable;
        }

        /// <summary>
        /// 距离不可修改（只有折角为180°的节点可改距离）
        /// </summary>
        public void DisableDist()
        {
            // RefreshDlgData sets Enabled again from the next node's angle, so calling it
            // afterwards overrides this.
            txbDist.Enabled = false;
        }

        /// <summary>
        /// 左侧管底标高是否可编辑（分支管线的首节点不可编辑）
        /// </summary>
        public void EnableLeftBottomCtrls(bool enable)
        {
            gbLeft.Enabled = enable;
        }

        /// <summary>
        /// 按当前节点刷新对话框数据
        /// </summary>
        public void RefreshDlgData()
        {
            // An out-of-range index returns silently and leaves the previous values on screen.
            if (nodes == null || curIndex < 0 || curIndex >= nodes.Count)
                return;
            ZDNode node = nodes[curIndex];
            Gradient = node.Gradient * 1000;
            Dist = node.Dist;
            Bottom1 = node.Sec1.WorkLevel;
            Bottom2 = node.Sec2.WorkLevel;
            // An elevated (JK) section shows its support level, and any other section shows its
            // trench inner bottom. The radio labels below are switched to match.
            Bottom11 = node.Sec1.IsJK() ? node.Sec1.ZhiJiaLevel : node.Sec1.GouNeiLevel;
            Bottom22 = node.Sec2.IsJK() ? node.Sec2.ZhiJiaLevel : node.Sec2.GouNeiLevel;
            rbLeftOther.Text = node.Sec1.IsJK() ? "支架标高" : "沟内底标高";
            rbRightOther.Text = node.Sec2.IsJK() ? "支架标高" : "沟内底标高";
            string lable = "当前管段编号：【";
            // The last node has no following node, so it is labelled as the end node instead of a
            // number range.
            if (curIndex < nodes.Count - 1)
            {
                lable += node.No + "-" + nodes[curIndex + 1].No + "】";
            }
            else
            {
                lable += "【终止节点】";
            }
            SetLable(lable);
            // Math.Round rounds to a whole degree. An angle magnitude of 179.6 gives 0.4, which
            // rounds to 0, so the distance stays editable; 179 gives 1, so the distance is locked.
            txbDist.Enabled = curIndex < nodes.Count - 1 && Math.Round(180 - Math.Abs(nodes[curIndex + 1].Angle)) < 0.001;
        }

        /// <summary>
        /// 设置前后管段按钮状态
        /// </summary>
        public void SetBtnEnable()
        {
            // Keeps navigation within 0..Count-1.
            btnPrev.Enabled = nodes != null && curIndex > 0;
            btnNext.Enabled = nodes != null && curIndex < nodes.Count - 1;
        }
        #endregion

        #region 事件处理
        private void btnPrev_Click(object sender, EventArgs e)
        {
            GoTo(curIndex - 1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            GoTo(curIndex + 1);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            Apply();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Validation runs before either branch, so invalid text keeps both kinds of form open.
            if (!CheckData())
                return;
            if (isModeless)
            {
                // Hides only if Apply succeeded; otherwise the form stays open so the input can be
                // corrected.
                if (Apply())
                {
                    Hide();
                }
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (isModeless)
            {
                Hide();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only a user close is turned into Hide. Closes for other reasons, such as the
            // application exiting, go ahead.
            if (isModeless && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
        #endregion

        #region 系统方法
        private bool CheckData()
        {
            double v;
            // Stops at the first box that fails to parse. The parsed values are discarded; the
            // properties parse the text again when read.
            return FormHelper.ReadDouble(txbGradient, "坡度", out v) && FormHelper.ReadDouble(txbDist, "距离", out v) &&
                FormHelper.ReadDouble(txbBottom1, "左侧标高", out v) && FormHelper.ReadDouble(txbBottom11, "左侧标高", out v) &&
                FormHelper.ReadDouble(txbBottom2, "右侧标高", out v) && FormHelper.ReadDouble(txbBottom22, "右侧标高", out v);
        }

        /// <summary>
        /// 把修改应用到纵断图
        /// </summary>
        private bool Apply()
        {
            if (zdDrawing == null || nodes == null || !CheckData())
                return false;
            // An editable distance must lie strictly between 0 and the current plus the next
            // segment's length. For example, 30 + 20 allows 0 < Dist < 50.
            if (txbDist.Enabled && curIndex < nodes.Count - 1)
            {
                double twoDist = nodes[curIndex].Dist + nodes[curIndex + 1].Dist;
                if (Dist <= 0 || Dist >= twoDist)
                {
                    MessageBox.Show(this, $"距离超出范围，应为0~{twoDist.ToString("0.000")}");
                    return false;
                }
            }
            // DoEditZD receives the form itself and reads its properties. The form is then
            // reloaded from the updated node.
            zdDrawing.DoEditZD(this);
            RefreshDlgData();
            return true;
        }

        private void GoTo(int index)
        {
            if (nodes == null || index < 0 || index >= nodes.Count)
                return;
            curIndex = index;
            // Reverse lookup of the pipe whose profile drawing is this one. The result is null
            // when no entry matches.
            Pipe pipe = Pipes.dwgPipes.pipe2ZD.FirstOrDefault(kvp => kvp.Value == zdDrawing).Key;
            // Left elevations are locked only on the first segment of a pipe that has a connect
            // value; every other case leaves them editable.
            EnableLeftBottomCtrls(curIndex != 0 || pipe == null || pipe.connect == null);
            RefreshDlgData();
            SetBtnEnable();
        }
        #endregion

        #region 界面
        private void InitializeComponent()
        {
            lblPipe = new Label() { Location = new Point(12, 10), Size = new Size(330, 20) };
            Controls.Add(lblPipe);
            int y = 36;
            txbGradient = FormHelper.AddRow(this, "坡度(‰)", new TextBox(), ref y, 100);
            chkUseGradient = new CheckBox() { Text = "按坡度", Location = new Point(240, y - FormHelper.RowHeight), Size = new Size(100, 22), Checked = true };
            Controls.Add(chkUseGradient);
            txbDist = FormHelper.AddRow(this, "距离(m)", new TextBox(), ref y, 100);

            gbLeft = new GroupBox() { Text = "左侧", Location = new Point(12, y), Size = new Size(330, 75) };
            rbLeftWork = new RadioButton() { Text = "管底标高", Location = new Point(10, 20), Size = new Size(110, 22), Checked = true };
            txbBottom1 = new TextBox() { Location = new Point(130, 20), Width = 100 };
            rbLeftOther = new RadioButton() { Text = "沟内底标高", Location = new Point(10, 46), Size = new Size(110, 22) };
            txbBottom11 = new TextBox() { Location = new Point(130, 46), Width = 100 };
            gbLeft.Controls.AddRange(new Control[] { rbLeftWork, txbBottom1, rbLeftOther, txbBottom11 });
            y += 82;
            gbRight = new GroupBox() { Text = "右侧", Location = new Point(12, y), Size = new Size(330, 75) };
            rbRightWork = new RadioButton() { Text = "管底标高", Location = new Point(10, 20), Size = new Size(110, 22), Checked = true };
            txbBottom2 = new TextBox() { Location = new Point(130, 20), Width = 100 };
            rbRightOther = new RadioButton() { Text = "沟内底标高", Location = new Point(10, 46), Size = new Size(110, 22) };
            txbBottom22 = new TextBox() { Location = new Point(130, 46), Width = 100 };
            gbRight.Controls.AddRange(new Control[] { rbRightWork, txbBottom2, rbRightOther, txbBottom22 });
            Controls.Add(gbLeft);
            Controls.Add(gbRight);
            y += 85;

            btnPrev = new Button() { Text = "上一段", Location = new Point(12, y), Size = new Size(62, 25), Visible = false };
            btnNext = new Button() { Text = "下一段", Location = new Point(80, y), Size = new Size(62, 25), Visible = false };
            btnApply = new Button() { Text = "应用", Location = new Point(148, y), Size = new Size(62, 25), Visible = false };
            btnOK = new Button() { Text = "确定", Location = new Point(216, y), Size = new Size(62, 25) };
            btnCancel = new Button() { Text = "取消", Location = new Point(284, y), Size = new Size(58, 25) };
            btnPrev.Click += btnPrev_Click;
            btnNext.Click += btnNext_Click;
            btnApply.Click += btnApply_Click;
            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;
            Controls.AddRange(new Control[] { btnPrev, btnNext, btnApply, btnOK, btnCancel });
            AcceptButton = btnOK;

            FormHelper.InitDialog(this, "管段数据");
            ClientSize = new Size(354, y + 37);
        }
        #endregion
    }
}
