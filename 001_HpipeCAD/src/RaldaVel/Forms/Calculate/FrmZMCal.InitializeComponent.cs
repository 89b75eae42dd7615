/*
 * Builds the calculation window in code. Ribbon buttons are grouped by task, three context menus
 * serve the grids, and each result type gets a read-only grid on its own tab page. Helper
 * factories set the shared properties, and handlers are attached as each control is created. Only
 * the node-data tab goes into the tab control here. The tab control is added before the ribbon, so
 * WinForms docks the ribbon first at the top and the tabs fill the rest.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    public partial class FrmZMCal
    {
        /// <summary>
        /// 创建窗体控件：功能区按钮、计算结果页面及表格，并连接各事件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            #region 功能区
            this.barReadData = NewBarItem("读取数据", this.barReadData_ItemClick);
            this.barBasePara = NewBarItem("基本参数", this.barBasePara_ItemClick);
            this.barSoilParaCal = NewBarItem("土壤参数", this.barSoilParaCal_ItemClick);
            this.barThickCal = NewBarItem("壁厚计算", this.barThickCal_ItemClick);
            this.barFFCal = NewBarItem("摩擦力计算", this.barFFCal_ItemClick);
            this.barZDCal = NewBarItem("驻点计算", this.barZDCal_ItemClick);
            this.barMGCal = NewBarItem("管墩计算", this.barMGCal_ItemClick);
            this.barWTCal = NewBarItem("弯头应力", this.barWTCal_ItemClick);
            this.barJDCal = NewBarItem("弯头臂长", this.barJDCal_ItemClick);
            this.barWYCal = NewBarItem("位移计算", this.barWYCal_ItemClick);
            this.barBCQCal = NewBarItem("补偿器计算", this.barBCQCal_ItemClick);
            this.barDatelCal = NewBarItem("热伸长量", this.barDatelCal_ItemClick);
            this.barBraCal = NewBarItem("支架计算", this.barBraCal_ItemClick);
            this.barViewReport = NewBarItem("查看报告", this.barView_ItemClick_1);
            this.barSaveReport = NewBarItem("保存报告", this.barSaveReport_ItemClick_1);
            this.barAddDataBase = NewBarItem("添加补偿器", this.barAddDataBase_ItemClick);

            this.ribbonPageGroup1 = NewGroup("数据", this.barReadData, this.barBasePara, this.barSoilParaCal);
            this.ribbonPageGroup4 = NewGroup("计算", this.barThickCal, this.barFFCal, this.barZDCal, this.barMGCal,
                this.barWTCal, this.barJDCal, this.barWYCal);
            this.ribbonPageGroup5 = NewGroup("补偿器", this.barBCQCal, this.barDatelCal, this.barBraCal);
            this.ribbonPageGroup2 = NewGroup("报告", this.barViewReport, this.barSaveReport);
            this.ribbonPageGroup3 = NewGroup("数据库", this.barAddDataBase);

            this.ribbonPage1 = new RibbonPage();
            this.ribbonPage1.Text = "直埋计算";
            this.ribbonPage1.Groups.Add(this.ribbonPageGroup1);
            this.ribbonPage1.Groups.Add(this.ribbonPageGroup4);
            this.ribbonPage1.Groups.Add(this.ribbonPageGroup5);
            this.ribbonPage1.Groups.Add(this.ribbonPageGroup2);
            this.ribbonPage1.Groups.Add(this.ribbonPageGroup3);

            this.ribbonControl1 = new RibbonControl();
            this.ribbonControl1.Dock = DockStyle.Top;
            this.ribbonControl1.Pages.Add(this.ribbonPage1);
            #endregion

            #region 右键菜单
            this.BCQmenuAdd = new ToolStripMenuItem("添加", null, this.BCQmenuAdd_Click);
            this.BCQmenuEdit = new ToolStripMenuItem("编辑", null, this.BCQmenuEdit_Click);
            this.BCQmenuDel = new ToolStripMenuItem("删除", null, this.BCQmenuDel_Click);
            this.conBCQMenu = new ContextMenuStrip(this.components);
            this.conBCQMenu.Items.AddRange(new ToolStripItem[] { this.BCQmenuAdd, this.BCQmenuEdit, this.BCQmenuDel });

            this.EditBraMenu = new ToolStripMenuItem("编辑", null, this.EditBraMenu_Click);
            this.DelBraMenu = new ToolStripMenuItem("删除", null, this.DelBraMenu_Click);
            this.CalMenu = new ToolStripMenuItem("计算", null, this.CalMenu_Click);
            this.conBracketMenu = new ContextMenuStrip(this.components);
            this.conBracketMenu.Items.AddRange(new ToolStripItem[] { this.EditBraMenu, this.DelBraMenu, this.CalMenu });

            this.toolAddNode = new ToolStripMenuItem("添加附件", null, this.toolAddNode_Click);
            this.conNodeBase = new ContextMenuStrip(this.components);
            this.conNodeBase.Items.Add(this.toolAddNode);
            #endregion

            #region 表格
            this.Column3 = new DataGridViewComboBoxColumn();
            this.Column3.HeaderText = "弯头曲率半径";
            this.gridBaseData = NewGrid("gridBaseData", "序号", "节点", "DN", "外护管外径(mm)", "里程(m)", "转角(°)", "备注",
                "高差(m)", "附件", "竖向附件", "规格", this.Column3);
            this.gridBaseData.ContextMenuStrip = this.conNodeBase;
            this.gridBaseData.CellValueChanged += this.gridBaseData_CellValueChanged;
            this.gridBaseData.CurrentCellDirtyStateChanged += this.gridBaseData_CurrentCellDirtyStateChanged;

            this.gridThickCal = NewGrid("gridThickCal", "DN", "外径(mm)", "管材种类", "材质", "计算壁厚(mm)", "壁厚(mm)");
            this.gridThickCal.CellDoubleClick += this.gridThickCal_CellDoubleClick;
            this.listT = new ListBox();

            this.gridFF = NewGrid("gridFF", "管段", "DN", "外护管外径(mm)", "土壤模型", "最大摩擦力(N/m)", "最小摩擦力(N/m)");
            this.gridFF.CellDoubleClick += this.gridFF_CellDoubleClick;

            this.gridZD = NewGrid("gridZD", "节点", "里程(m)", "平面转角(°)", "备注", "空间转角(°)");
            this.listZD = new ListBox();

            this.gridMG = NewGrid("gridMG", "管段", "DN", "外径(mm)", "壁厚(mm)", "最大轴向力(MN)", "平均埋深(m)", "稳定性");
            this.gridMG.ContextMenuStrip = this.conBracketMenu;

            this.gridWT = NewGrid("gridWT", "节点", "里程(m)", "转角(°)", "曲率半径", "许用应力(MPa)", "计算应力(MPa)",
                "臂长L1(m)", "臂长L2(m)", "备注", "许用值");
            this.gridWT.CellDoubleClick += this.gridWT_CellDoubleClick;

            this.gridWY = NewGrid("gridWY", "节点", "里程(m)", "位移(mm)", "臂长(m)");

            this.gridBCQCal = NewGrid("gridBCQCal", "管段", "长度(m)", "DN", "补偿量(mm)", "补偿器类型", "型号",
                "刚度(N/mm)", "有效面积(mm²)", "厂家", "管段编号");
            this.gridBCQCal.Columns[9].Visible = false;
            this.gridBCQCal.ContextMenuStrip = this.conBCQMenu;
            this.gridBCQCal.CellDoubleClick += this.gridBCQCal_CellDoubleClick;
            this.listBCQ = new ListBox();

            this.gridDatelCal = NewGrid("gridDatelCal", "管段", "长度(m)", "DN", "供水伸长量(mm)", "回水伸长量(mm)");
            this.gridDatelCal.CellDoubleClick += this.gridDatelCal_CellDoubleClick;

            this.dataGridViewTextBoxColumn38 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn38.HeaderText = "参与计算";
            this.dataGridViewTextBoxColumn39 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn39.HeaderText = "考虑土壤";
            this.gridSoilPara = NewGrid("gridSoilPara", "序号", "起点", "终点", this.dataGridViewTextBoxColumn38,
                this.dataGridViewTextBoxColumn39, "补偿器", "固定支架", "外径(mm)");
            this.gridSoilPara.CellContentClick += this.gridSoilPara_CellContentClick;
            #endregion

            #region 计算结果页面
            this.splitContainer3 = NewSplit(this.gridThickCal, this.listT);
            this.splitContainer4 = NewSplit(this.gridZD, this.listZD);
            this.splitContainer1 = NewSplit(this.gridBCQCal, this.listBCQ);
            this.TabNode = NewTab("TabNode", "节点数据", this.gridBaseData);
            this.TabT = NewTab("TabT", "壁厚计算", this.splitContainer3);
            this.TabFF = NewTab("TabFF", "摩擦力", this.gridFF);
            this.TabZD = NewTab("TabZD", "驻点计算", this.splitContainer4);
            this.TabMG = NewTab("TabMG", "管墩计算", this.gridMG);
            this.TabWT = NewTab("TabWT", "弯头应力", this.gridWT);
            this.TabWY = NewTab("TabWY", "位移", this.gridWY);
            this.TabBCQ = NewTab("TabBCQ", "补偿器", this.splitContainer1);
            this.TabDatel = NewTab("TabDatel", "热伸长量", this.gridDatelCal);
            this.TabSoilPara = NewTab("TabSoilPara", "土壤参数", this.gridSoilPara);
            this.TabPage = NewTab("TabReports", "报告", null);

            this.xtraTabControlMain = new XtraTabControl();
            this.xtraTabControlMain.Dock = DockStyle.Fill;
            this.xtraTabControlMain.TabPages.Add(this.TabNode);
            #endregion

            this.Controls.Add(this.xtraTabControlMain);
            this.Controls.Add(this.ribbonControl1);
            this.ClientSize = new Size(1100, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "直埋热水管道计算";
            this.FormClosing += this.FrmZMCal_FormClosing;
        }

        private static BarButtonItem NewBarItem(string caption, ItemClickEventHandler click)
        {
            BarButtonItem item = new BarButtonItem();
            item.Caption = caption;
            item.ItemClick += click;
            return item;
        }

        /// <summary>
        /// Buttons are linked into the group in argument order.
        /// </summary>
        private static RibbonPageGroup NewGroup(string text, params BarButtonItem[] items)
        {
            RibbonPageGroup group = new RibbonPageGroup();
            group.Text = text;
            foreach (BarButtonItem item in items)
            {
                group.ItemLinks.Add(item);
            }
            return group;
        }

        /// <summary>
        /// 生成只读表格，列为表头文字或已建好的列（下拉列可编辑）
        /// </summary>
        private static DataGridView NewGrid(string name, params object[] columns)
        {
            // Each column argument is either a ready-made column, kept as is, or header text that
            // becomes a new text column.
            DataGridView grid = new DataGridView();
            grid.Name = name;
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.BackgroundColor = Color.White;
            foreach (object c in columns)
            {
                DataGridViewColumn column = c as DataGridViewColumn;
                if (column == null)
                {
                    column = new DataGridViewTextBoxColumn();
                    column.HeaderText = c.ToString();
                }
                // Sorting is disabled so rows keep the order in which they were filled.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Only combo-box columns stay editable, which makes Column3 the single editable
                // column of gridBaseData.
                column.ReadOnly = !(column is DataGridViewComboBoxColumn);
                grid.Columns.Add(column);
            }
            return grid;
        }

        private static SplitContainer NewSplit(Control left, Control right)
        {
            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            // FixedPanel.Panel2 keeps the right-hand list's width when the form resizes; the grid
            // absorbs the change.
            split.FixedPanel = FixedPanel.Panel2;
            left.Dock = DockStyle.Fill;
            right.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(left);
            split.Panel2.Controls.Add(right);
            return split;
        }

        private static XtraTabPage NewTab(string name, string text, Control content)
        {
            XtraTabPage tab = new XtraTabPage();
            tab.Name = name;
            tab.Text = text;
            // Null content gives an empty page, as used for the report tab.
            if (content != null)
            {
                tab.Controls.Add(content);
            }
            return tab;
        }
    }
}
