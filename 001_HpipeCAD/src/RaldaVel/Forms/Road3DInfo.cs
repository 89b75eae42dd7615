/*
 * Dialog for assigning cross-section templates to road profile segments. On load it reads template
 * names from a JSON file into the type combo, then lists the segments held by Roads as checkable
 * children of a single root node, sorted by LC. Choosing a type or selecting a segment fills the
 * two-column grid with named parameters. The set button copies the grid into a new RoadSection for
 * each checked segment, and saving hands the segments back to Roads for writing into the drawing.
 * The type number is the combo index plus one, and grid rows must follow the name order kept in
 * variables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using AxMxDrawXLib;
using MxDrawXLib;

using Newtonsoft.Json;

namespace RaldaVel
{
    /// <summary>
    /// 三维道路配置
    /// </summary>
    public partial class Road3DInfo : Form
    {
        /// <summary>
        /// Filled only by btnSave_Click, with the Tag of each top-level segment node in tree order,
        /// so callers can read it after the dialog closes.
        /// </summary>
        public List<RoadZD> RoadZDList = new List<RoadZD>();
        public Road3DInfo()
        {
            // InitializeComponent must run before Initialize, and Initialize before the Load
            // event, because Load selects the first combo item and the LoadSection call that
            // follows indexes variables.
            InitializeComponent();
            Initialize();
        }

        private void btnAddZD_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 加载纵断数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLoadZD_Click(object sender, EventArgs e)
        {
            Road3DDZ_Datas road3DDZ_Datas = new Road3DDZ_Datas();
            // The tree is rebuilt only when the dialog returns OK; InitializeTree also leaves the
            // tree untouched if the returned list is empty.
            if (road3DDZ_Datas.ShowDialog() == DialogResult.OK)
            {
                InitializeTree(road3DDZ_Datas.RoadZDList);
            }
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void Initialize()
        {
            // Keys are section types 1 and 2. Each list gives the grid's row names in the order
            // that LoadSection fills values and button1_Click reads rows back: 9 names for type 1
            // and 7 for type 2.
            this.variables = new Dictionary<int, List<string>>();
            this.variables[1] = new List<string>
            {
                "A",
                "B",
                "C",
                "D",
                "E",
                "F",
                "A1",
                "B1",
                "C1"
            };
            this.variables[2] = new List<string>
            {
                "A",
                "B",
                "C",
                "D",
                "E",
                "A1",
                "B1"
            };
        }

        private void comSelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo index 0 maps to type 1 and index 1 to type 2; with no section passed, the grid
            // receives that type's defaults.
            var index = comSelType.SelectedIndex + 1;
            LoadSection(index);

            string secDwg1 = new DirectoryInfo(Application.StartupPath).FullName + @"\blk\道路横截面1.dwg";
            // Only the first two combo entries have their own preview drawing; any later entry
            // falls back to the first one.
            switch (comSelType.SelectedIndex)
            {
                case 0:
                    secDwg1 = new DirectoryInfo(Application.StartupPath).FullName + @"\blk\道路横截面1.dwg";
                    break;
                case 1:
                    secDwg1 = new DirectoryInfo(Application.StartupPath).FullName + @"\blk\道路横截面2.dwg";
                    break;
                default:
                    secDwg1 = new DirectoryInfo(Application.StartupPath).FullName + @"\blk\道路横截面1.dwg";
                    break;
            }
            this.dwgview.MakeCurrentOcx();
            dwgview.OpenDwgFile(secDwg1);
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="type">类型1 或 2</param>
        /// <param name="section">符号类型</param>
        private void LoadSection(int type, RoadSection section = null)
        {
            // Clearing first means switching types leaves no stale rows. The number of rows added
            // equals values.Count, so a type other than 1 or 2 leaves an empty grid and never
            // reads variables.
            dataGrid.Rows.Clear();
            List<double> values = new List<double>();

            if (section != null)
            {
                if (type == 1)
                {
                    values.Add(section.A);
                    values.Add(section.B);
                    values.Add(section.C);
                    values.Add(section.D);
                    values.Add(section.E);
                    values.Add(section.F);
                    values.Add(section.A1);
                    values.Add(section.B1);
                    values.Add(section.C1);
                }
                else if (type == 2)
                {
                    values.Add(section.A);
                    values.Add(section.B);
                    values.Add(section.C);
                    values.Add(section.D);
                    values.Add(section.E);
                    values.Add(section.A1);
                    values.Add(section.B1);
                }
            }
            else
            {
                // Defaults for a new section: type 1 gives A..F = 0, A1 = 0.02, B1 = 0.015, C1 =
                // 0.015; type 2 gives A..E = 0, A1 = 0.02, B1 = 0.015.
                if (type == 1)
                {
                    values.Add(0);
                    values.Add(0);
                    values.Add(0);
                    values.Add(0);
                    values.Add(0);
                    values.Add(0);
                    values.Add(0.02);
                    values.Add(0.015);
                    values.Add(0.015);
                }
                else if (type == 2)
                {
                    values.Add(0);
                    values.Add(0);
                    values.Add(0);
                    values.Add(0);
                    values.Add(0);
                    values.Add(0.02);
                    values.Add(0.015);
                }
            }

            for (int i = 0; i < values.Count; i++)
            {
                // Each row pairs a name with its value; the value column formats as N2 and shows 0
                // for an empty cell.
                dataGrid.Rows.Add(variables[type][i], values[i]);
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only direct children of the root, the segment nodes, are visited. Each checked one
            // receives its own new RoadSection built from the current combo selection and grid.
            foreach (TreeNode item in treeViewLC.Nodes[0].Nodes)
            {
                if (item == null || item.Parent == null || item.Checked == false)
                    continue;

                RoadZD zd = item.Tag as RoadZD;

                RoadSection re = new RoadSection();
                re.types = (comSelType.SelectedIndex + 1);
                re.name = comSelType.SelectedItem.ToString();

                if (re.types == 1)
                {
                    re.A = Convert.ToDouble(dataGrid.Rows[0].Cells[1].Value);
                    re.B = Convert.ToDouble(dataGrid.Rows[1].Cells[1].Value);
                    re.C = Convert.ToDouble(dataGrid.Rows[2].Cells[1].Value);
                    re.D = Convert.ToDouble(dataGrid.Rows[3].Cells[1].Value);
                    re.E = Convert.ToDouble(dataGrid.Rows[4].Cells[1].Value);
                    re.F = Convert.ToDouble(dataGrid.Rows[5].Cells[1].Value);
                    re.A1 = Convert.ToDouble(dataGrid.Rows[6].Cells[1].Value);
                    re.B1 = Convert.ToDouble(dataGrid.Rows[7].Cells[1].Value);
                    re.C1 = Convert.ToDouble(dataGrid.Rows[8].Cells[1].Value);
                }
                else if (re.types == 2)
                {
                    // For type 2, row 5 holds A1 and row 6 holds B1; F and C1 are not assigned
                    // here.
                    re.A = Convert.ToDouble(dataGrid.Rows[0].Cells[1].Value);
                    re.B = Convert.ToDouble(dataGrid.Rows[1].Cells[1].Value);
                    re.C = Convert.ToDouble(dataGrid.Rows[2].Cells[1].Value);
                    re.D = Convert.ToDouble(dataGrid.Rows[3].Cells[1].Value);
                    re.E = Convert.ToDouble(dataGrid.Rows[4].Cells[1].Value);
                    re.A1 = Convert.ToDouble(dataGrid.Rows[5].Cells[1].Value);
                    re.B1 = Convert.ToDouble(dataGrid.Rows[6].Cells[1].Value);
                }

                zd.re = re;

                // The segment's children are replaced by one label naming the applied type, and
                // the segment is unchecked so that a later click applies only to newly checked
                // segments.
                item.Nodes.Clear();
                if (re.types == 2)
                    item.Nodes.Add("第二种");
                else
                    item.Nodes.Add("第一种");
                item.Checked = false;
            }
        }

        private void btnLoadPM_Click(object sender, EventArgs e)
        {
            
        }

        private void Road3DInfo_Load(object sender, EventArgs e)
        {
            this.dwgview.MakeCurrentOcx();
            // Each JSON entry contributes its name to the combo, so the file's order decides which
            // template becomes type 1, type 2 and so on.
            var globalJson = Application.StartupPath + @"\Road3Dsections.json";

            List<RoadSection> list = new List<RoadSection>();

            if (File.Exists(globalJson))
            {
                list = JsonConvert.DeserializeObject<List<RoadSection>>(File.ReadAllText(globalJson));

                if (list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        comSelType.Items.Add(item.name);
                    }
                }
            }
            // Selecting index 0 raises SelectedIndexChanged, which loads the type-1 defaults and
            // the first preview drawing; this needs at least one name from the JSON file.
            comSelType.SelectedIndex = 0;

            // A bare root keeps treeViewLC.Nodes[0] valid for the set, save and click handlers
            // even when no segments are loaded.
            if (treeViewLC.Nodes.Count == 0)
            {
                TreeNode node_roads = new TreeNode("里程");
                treeViewLC.Nodes.Add(node_roads);
            }

            // Segments come from Roads.LoadFromDwgFile; the tree is rebuilt only when
            // Roads.dwgRoads.RoadZDs has entries.
            Roads.LoadFromDwgFile(dwgview1);
            
            if (Roads.dwgRoads.RoadZDs.Count > 0)
            {
                InitializeTree(Roads.dwgRoads.RoadZDs);
            }
        }

        /// <summary>
        /// 节点选择完成后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewLC_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null || e.Node.Parent == null)//当前操作节点为空或根节点时，直接返回
                return;

            TreeNode node = null;//节点
            // Level 1 is a segment node and level 2 is its type label; both resolve to the segment
            // whose Tag holds the RoadZD.
            switch (e.Node.Level)
            {
                case 1:
                    node = e.Node;
                    break;
                case 2:
                    node = e.Node.Parent;
                    break;
                default:
                    node = null;
                    break;
            }

            RoadZD info = node.Tag as RoadZD;
            if (info != null)
            {
                // With no section, or with type 0, the combo returns to the first entry and the
                // grid is laid out as type 1. Otherwise the stored type decides both the layout
                // and the values.
                if(info.re == null || info.re.types == 0)
                {
                    comSelType.SelectedIndex = 0;
                    LoadSection(1, info.re);
                }
                else
                {
                    LoadSection(info.re.types, info.re);
                }
            }
        }
        /// <summary>
        /// ceckbox值变化之后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewLC_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // A check change is pushed down to every child; each assignment that changes a node
            // raises AfterCheck again, so the change cascades through deeper levels.
            if (e.Node != null)
            {
                if (e.Node.Checked)
                {
                    foreach (TreeNode n in e.Node.Nodes)
                    {
                        n.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeNode n in e.Node.Nodes)
                    {
                        n.Checked = false;
                    }
                }
            }

            // A level-2 label keeps its segment's check state in step with its own.
            if (e.Node.Level == 2)
            {
                if (e.Node.Checked)
                {
                    if (!e.Node.Parent.Checked)
                    {
                        e.Node.Parent.Checked = true;
                    }
                }
                else
                {
                    if (e.Node.Parent.Checked)
                    {
                        e.Node.Parent.Checked = false;
                    }
                }
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The list is rebuilt from scratch in tree order, which is sorted by LC, and replaces
            // the segments held by Roads before they are written to the drawing. Because btnSave's
            // DialogResult is OK, a modal showing of this form also closes on click.
            RoadZDList.Clear();
            foreach(TreeNode node in treeViewLC.Nodes[0].Nodes)
            {
                RoadZD zd = node.Tag as RoadZD;
                RoadZDList.Add(zd);
            }
            Roads.dwgRoads.RoadZDs = RoadZDList;
            Roads.SaveToDwgFile(dwgview1);
        }

        /// <summary>
        /// 根据list構造TREEView
        /// </summary>
        /// <param name="RoadList"></param>
        private void InitializeTree(List<RoadZD> RoadList)
        {
            // An empty list leaves the current tree as it is.
            if (RoadList.Count > 0)
            {
                // Sorting works on a copy, so the caller's list keeps its order. The nodes still
                // tag the same RoadZD objects, so later edits through the tree reach them.
                List<RoadZD> tempList = RoadList.OrderBy(u => u.LC).ToList();

                treeViewLC.Nodes.Clear();
                TreeNode node_roads = new TreeNode("里程");
                treeViewLC.Nodes.Add(node_roads);//加载里程节点

                foreach (var zd in tempList)
                {
                    TreeNode node_lc = new TreeNode(zd.StartLC);
                    node_lc.Name = zd.RoadZD_id.ToString();
                    node_lc.Tag = zd;
                    node_roads.Nodes.Add(node_lc);

                    // A type label child is added only for types 1 and 2; other values leave the
                    // segment without children.
                    if(zd.re != null && zd.re.types > 0)
                    {
                        if(zd.re.types == 1)
                            node_lc.Nodes.Add("第一种");
                        else if (zd.re.types == 2)
                            node_lc.Nodes.Add("第二种");
                    }
                }
            }
        }
        /// <summary>
        /// Anchor index for Ctrl-click range checking; -1 when unset.
        /// </summary>
        private int startrow = -1;//记住按下ctrl键时的行坐标
        /// <summary>
        /// Anchor index for Ctrl-click range unchecking; -1 when unset.
        /// </summary>
        private int startrow_N = -1;//记住不按下ctrl键时的行坐标
        private void treeViewLC_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            int currow = 0;
            int firstrow = 0;
            if (e.Node.Parent !=null)
            {
                // With Ctrl held, the root children between the anchor and the clicked index are
                // checked or unchecked to match the clicked node, either end first, and the
                // clicked index becomes the new anchor. For example, anchor 2 and a checked node
                // at 5 check children 2 through 5. The opposite anchor is reset, and a click
                // without Ctrl resets both anchors.
                if (Control.ModifierKeys == Keys.Control)
                {
                    if (e.Node.Checked)
                    {
                        startrow_N = -1;
                        if (startrow == -1)
                        {
                            startrow = e.Node.Index;
                        }
                        if (startrow > e.Node.Index)
                        {
                            firstrow = e.Node.Index;
                            currow = startrow;
                        }
                        else
                        {
                            firstrow = startrow;
                            currow = e.Node.Index;
                        }
                        for (int i = firstrow; i <= currow; i++)
                        {
                            treeViewLC.Nodes[0].Nodes[i].Checked = true;
                            startrow = e.Node.Index;
                        }
                    }
                    else
                    {
                        startrow = -1;
                        if (startrow_N == -1)
                        {
                            startrow_N = e.Node.Index;
                        }
                        if (startrow_N > e.Node.Index)
                        {
                            firstrow = e.Node.Index;
                            currow = startrow_N;
                        }
                        else
                        {
                            firstrow = startrow_N;
                            currow = e.Node.Index;
                        }
                        for (int i = firstrow; i <= currow; i++)
                        {
                            treeViewLC.Nodes[0].Nodes[i].Checked = false;
                            startrow_N = e.Node.Index;
                        }
                    }
                }
                else
                {
                    startrow = -1;
                    startrow_N = -1;
                }
            }
           
        }
    }
}
