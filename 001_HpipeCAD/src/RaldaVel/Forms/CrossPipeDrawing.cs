/*
 * A single floating dialog for crossing pipes, working in two modes. After automatic detection,
 * InitSelect starts at cpds[0]; Next steps through the crossings, blinking each one, naming it
 * from its layer and centring the view. Draw hands the current crossing to a drawing-control
 * command. In edit mode, InitDlgByEditCrossCommand loads the Cross whose dashline equals crossId,
 * and Draw, relabelled OK, writes the fields back. Finish, Stop and the close box all stop
 * blinking and hide the form instead of destroying it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AxMxDrawXLib;
using MxDrawXLib;

namespace RaldaVel
{
    /// <summary>
    /// 交叉管线绘制：逐个确认自动识别出的交叉管线，或手动绘制、编辑交叉管线时输入交叉管线数据
    /// </summary>
    public class CrossPipeDrawing : Form
    {
        /// <summary>
        /// The shared instance handed out by getInstance.
        /// </summary>
        private static CrossPipeDrawing formCrossPipe = null;

        public AxMxDrawX dwgview;
        /// <summary>
        /// Index into cpds of the crossing currently being confirmed.
        /// </summary>
        public int cpIndex = 0;                                   //当前交点序号
        public List<CrossPipeData> cpds = new List<CrossPipeData>(); //交点集合（按里程排序）
        public Dictionary<CrossPipeData, Node> cpd2Node = new Dictionary<CrossPipeData, Node>();
        public ObjectId crossId = ObjectId.kNull;                 //编辑的交叉管线ID
        public bool isForCrossEdit = false;                       //是否为编辑交叉管线

        public ComboBox cbbCrossName;
        public ComboBox cbbElevationType;
        public TextBox txbDist;
        public TextBox txbElevation;
        public TextBox txbBaseSize;
        public TextBox txbSize;
        public TextBox txbThickness;
        private Button btnNext;
        private Button btnDraw;
        private Button btnFinish;
        private Button btnStop;

        public CrossPipeDrawing()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  获取自身实例
        /// </summary>
        public static CrossPipeDrawing getInstance()
        {
            // A new form is built only when none exists or the last one was disposed. A user close
            // only hides the form, so the same form is normally reused.
            if (formCrossPipe == null || formCrossPipe.IsDisposed)
            {
                formCrossPipe = new CrossPipeDrawing();
            }
            return formCrossPipe;
        }

        #region 供主窗口调用
        /// <summary>
        /// 设置按钮状态：下一个、绘制、完成、结束
        /// </summary>
        public void SetButtonState(bool next, bool draw, bool finish, bool stop)
        {
            btnNext.Enabled = next;
            btnDraw.Enabled = draw;
            btnFinish.Enabled = finish;
            btnStop.Enabled = stop;
        }

        /// <summary>
        /// 按交叉管线所在图层设置管线名称
        /// </summary>
        public void SetCmbCrossName(int id)
        {
            MxDrawEntity ent = dwgview.ObjectIdToObject(id) as MxDrawEntity;
            // An id that does not resolve to an entity returns without changing the name.
            if (ent == null)
                return;
            string layer = ent.Layer;
            // Reverse lookup: the first name whose mapped layer equals the entity's layer and that
            // is a listed item wins. Otherwise the raw layer name becomes the text of the editable
            // box.
            foreach (KeyValuePair<string, string> kvp in Pipes.dwgPipes.layer)
            {
                if (kvp.Value == layer && cbbCrossName.Items.Contains(kvp.Key))
                {
                    cbbCrossName.Text = kvp.Key;
                    return;
                }
            }
            cbbCrossName.Text = layer;
        }

        /// <summary>
        /// 自动识别完成后，从第一个交点开始逐个确认
        /// </summary>
        public void InitSelect()
        {
            isForCrossEdit = false;
            btnDraw.Text = "绘制";
            cpIndex = 0;
            // With one crossing Next is off and Draw is on; with none, only Finish is enabled.
            SetButtonState(cpds.Count > 1, cpds.Count > 0, true, false);
        }

        /// <summary>
        /// 编辑交叉管线：显示所选交叉管线的数据
        /// </summary>
        public void InitDlgByEditCrossCommand()
        {
            // isForCrossEdit is not set here, and Draw saves only when that flag is true. If no
            // Cross matches crossId, Draw stays disabled.
            btnDraw.Text = "确定";
            SetButtonState(false, false, true, false);
            Cross cr = FindCross(crossId);
            if (cr == null)
                return;
            cbbCrossName.Text = cr.name;
            cbbElevationType.Text = cr.elevationType;
            txbBaseSize.Text = FormHelper.ToText(cr.basicSize);
            txbDist.Text = FormHelper.ToText(cr.dist);
            txbSize.Text = cr.size;
            txbElevation.Text = FormHelper.ToText(cr.elevation);
            txbThickness.Text = FormHelper.ToText(cr.thickness);
            SetButtonState(false, true, true, false);
        }
        #endregion

        #region 事件处理
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Next does nothing at the last crossing. Otherwise blinking moves from the current
            // entity to the next, and Next turns off on reaching the last one.
            if (cpIndex >= cpds.Count - 1)
                return;
            dwgview.StopTwinkeEnt(cpds[cpIndex].crossPipeId);
            cpIndex++;
            CrossPipeData cpd = cpds[cpIndex];
            dwgview.TwinkeEnt(cpd.crossPipeId);
            SetCmbCrossName(cpd.crossPipeId);
            dwgview.ZoomCenter(cpd.intersectPoint.x, cpd.intersectPoint.y);
            SetButtonState(cpIndex < cpds.Count - 1, true, true, false);
        }

        private void btnDraw_Click(object sender, EventArgs e)
        {
            // In edit mode the form hides only when SaveCross succeeds, so an unreadable number
            // keeps it open.
            if (isForCrossEdit)
            {
                if (SaveCross())
                {
                    isForCrossEdit = false;
                    Hide();
                }
                return;
            }
            // Past the last crossing, Draw acts as Finish.
            if (cpIndex >= cpds.Count)
            {
                Finish();
                return;
            }
            //由主窗口的命令绘制当前交叉管线，并转到下一个交点
            dwgview.DoCommand((int)global::Public.CommandId.CI_DrawCurCrossPipe);
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            Finish();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Stop halts the running drawing command first, then does the same as Finish.
            dwgview.StopAllCommand();
            Finish();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // A user close becomes Finish and is cancelled, so the instance survives for
            // getInstance; other close reasons go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Finish();
            }
        }
        #endregion

        #region 系统方法
        private void Finish()
        {
            if (dwgview != null)
            {
                // The null check covers a Finish that runs before dwgview has been assigned.
                dwgview.StopAllTwinkeEnt();
            }
            isForCrossEdit = false;
            Hide();
        }

        private static Cross FindCross(ObjectId id)
        {
            foreach (Pipe pipe in Pipes.dwgPipes.pipes)
            {
                foreach (Node node in pipe.nodes)
                {
                    // Searches every node's crosses in every pipe; the first one with a matching
                    // dashline is returned, or null if there is none.
                    Cross cr = node.crosses.Find(c => id.Equals(c.dashline));
                    if (cr != null)
                        return cr;
                }
            }
            return null;
        }

        /// <summary>
        /// 把对话框数据写回所编辑的交叉管线
        /// </summary>
        private bool SaveCross()
        {
            double basicSize, dist, elevation, thickness;
            // Fields are read in order and reading stops at the first failure; nothing is written
            // unless all four parse.
            if (!FormHelper.ReadDouble(txbBaseSize, "基本尺寸", out basicSize) ||
                !FormHelper.ReadDouble(txbDist, "里程", out dist) ||
                !FormHelper.ReadDouble(txbElevation, "标高", out elevation) ||
                !FormHelper.ReadDouble(txbThickness, "壁厚", out thickness))
                return false;
            Cross cr = FindCross(crossId);
            // A missing Cross still returns true, so the form hides with nothing saved.
            if (cr == null)
                return true;
            cr.name = cbbCrossName.Text;
            cr.elevationType = cbbElevationType.Text;
            cr.basicSize = basicSize;
            cr.dist = dist;
            cr.size = txbSize.Text.Trim();
            // type is kept equal to size.
            cr.type = cr.size;
            cr.elevation = elevation;
            cr.thickness = thickness;
            return true;
        }
        #endregion

        #region 界面
        /// <summary>
        /// y is passed by ref through each AddRow call; the buttons then sit 8 pixels below the
        /// last row, and the client height becomes y + 45.
        /// </summary>
        private void InitializeComponent()
        {
            int y = 12;
            cbbCrossName = FormHelper.AddRow(this, "管线名称", new ComboBox(), ref y);
            cbbCrossName.Items.AddRange(new object[] {
                "供水管线", "供水管线（中水）", "电力管线", "通信管线", "广播电视管线", "热力管线",
                "雨水管线", "污水管线", "低压燃气管线", "中压燃气管线", "高压燃气管线", "未知压力燃气管线",
                "废弃燃气管线", "工业管线", "管廊管线", "不明管线（不明确）", "未名管线（未知名）" });
            cbbCrossName.SelectedIndex = 0;
            cbbElevationType = FormHelper.AddRow(this, "标高方式", new ComboBox(), ref y);
            cbbElevationType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbbElevationType.Items.AddRange(new object[] { "管顶标高", "管中标高", "管底标高" });
            cbbElevationType.SelectedIndex = 0;
            txbDist = FormHelper.AddRow(this, "里程(m)", new TextBox() { Text = "1" }, ref y);
            txbElevation = FormHelper.AddRow(this, "标高(m)", new TextBox() { Text = "1" }, ref y);
            txbBaseSize = FormHelper.AddRow(this, "基本尺寸(mm)", new TextBox() { Text = "0" }, ref y);
            txbSize = FormHelper.AddRow(this, "尺寸(D或BxH)", new TextBox() { Text = "500" }, ref y);
            txbThickness = FormHelper.AddRow(this, "壁厚(mm)", new TextBox() { Text = "0" }, ref y);

            btnNext = new Button() { Text = "下一个", Location = new Point(12, y + 8), Size = new Size(62, 25) };
            btnDraw = new Button() { Text = "绘制", Location = new Point(80, y + 8), Size = new Size(62, 25) };
            btnFinish = new Button() { Text = "完成", Location = new Point(148, y + 8), Size = new Size(62, 25) };
            btnStop = new Button() { Text = "结束", Location = new Point(216, y + 8), Size = new Size(62, 25) };
            btnNext.Click += btnNext_Click;
            btnDraw.Click += btnDraw_Click;
            btnFinish.Click += btnFinish_Click;
            btnStop.Click += btnStop_Click;
            Controls.AddRange(new Control[] { btnNext, btnDraw, btnFinish, btnStop });

            FormHelper.InitDialog(this, "交叉管线");
            StartPosition = FormStartPosition.Manual;
            Location = new Point(100, 150);
            ClientSize = new Size(290, y + 45);
        }
        #endregion
    }
}
