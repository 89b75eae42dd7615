/*
 * Loads a pipe route from a JSON file, or through FrmLoadPipeJson when a drawing path is set, into
 * the static lists ZMnode.PipeNodes and CGndLine.CGndLines. It then works out each node's running
 * length and bend angle and shows the nodes in gridBaseData. The thickness step reads those same
 * static nodes, so the data has to be read before it. For each distinct DN it adds a row to
 * gridThickCal and an entry to PipeBaseTZM.PipeTQs, using channel data from the local database.
 * The class also declares two native calculation entry points and keeps one shared instance
 * through getInstance.
 */
namespace RaldaVel
{
    using CJJT81;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using devDept.Geometry;
    using FEMSolverLinker;
    using MxDrawXLib;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using static RaldaVel.RunPipeBase;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class FrmZMCal : RibbonForm
    {
        /// <summary>
        /// Opened by InitDB in both constructors, before InitializeComponent; the thickness step
        /// uses it to look up channel data by DN.
        /// </summary>
        private DBOperation dbProject;
        /// <summary>
        /// An empty value or a path to a missing file makes barReadData ask the user for a JSON
        /// file; otherwise the data is loaded through FrmLoadPipeJson with mode "ZM".
        /// </summary>
        public string dwgFileName = "";
        private List<Calpipe> Calpipes = new List<Calpipe>();
        private List<CalZMnode> CalZMnodes = new List<CalZMnode>();
        /// <summary>
        /// The single instance handed out by getInstance; it is built with the parameterless
        /// constructor, so its dwgFileName stays empty.
        /// </summary>
        private static FrmZMCal dlgZMCal;
        private Model model;
        private List<Model> models = new List<Model>();
        private IContainer components;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private ContextMenuStrip conBCQMenu;
        private ToolStripMenuItem BCQmenuAdd;
        private ToolStripMenuItem BCQmenuEdit;
        private ToolStripMenuItem BCQmenuDel;
        private ContextMenuStrip conBracketMenu;
        private ToolStripMenuItem EditBraMenu;
        private ToolStripMenuItem DelBraMenu;
        private ToolStripMenuItem CalMenu;
        private DataGridViewTextBoxColumn Column23;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column25;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewTextBoxColumn Column20;
        private DataGridViewTextBoxColumn Column19;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column12;
        private RibbonPage ribbonPage5;
        private DockManager dockManager1;
        private DockPanel dockPanel1;
        private ControlContainer dockPanel1_Container;
        private DockPanel dockPanel2;
        private ControlContainer dockPanel2_Container;
        private DockPanel dockPanel3;
        private ControlContainer dockPanel3_Container;
        private DockPanel dockPanel7;
        private ControlContainer dockPanel7_Container;
        private RibbonPage ribbonPage3;
        private RibbonPage ribbonPage4;
        private Label label3;
        private Label label4;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroup1;
        private BarButtonItem barReadData;
        private BarButtonItem barBasePara;
        private BarButtonItem barAddDataBase;
        private RibbonPageGroup ribbonPageGroup4;
        private BarButtonItem barThickCal;
        private BarButtonItem barZDCal;
        private BarButtonItem barWTCal;
        private BarButtonItem barJDCal;
        private BarButtonItem barBCQCal;
        private BarButtonItem barBraCal;
        private RibbonPageGroup ribbonPageGroup2;
        private BarButtonItem barViewReport;
        private BarButtonItem barSaveReport;
        private BarCheckItem barCheckItem1;
        private BarCheckItem cheGDshow;
        private BarCheckItem cheZJshow;
        private BarCheckItem cheBCshow;
        private BarButtonItem barAddBCQBase;
        private BarCheckItem barCheckItem2;
        private BarCheckItem barCheckItem3;
        private BarCheckItem barCheckItem4;
        private BarCheckItem barCheckItem5;
        private BarCheckItem barCheckItem6;
        private RibbonControl ribbonControl1;
        private BarButtonItem barFFCal;
        private BarButtonItem barMGCal;
        private BarButtonItem barWYCal;
        private Panel panel1;
        private XtraTabControl xtraTabControlMain;
        private XtraTabPage TabNode;
        private DataGridView gridBaseData;
        private XtraTabPage TabT;
        private SplitContainer splitContainer3;
        private DataGridView gridThickCal;
        private ListBox listT;
        private XtraTabPage TabFF;
        private DataGridView gridFF;
        private XtraTabPage TabZD;
        private SplitContainer splitContainer4;
        private DataGridView gridZD;
        private ListBox listZD;
        private XtraTabPage TabMG;
        private DataGridView gridMG;
        private XtraTabPage TabWT;
        private DataGridView gridWT;
        private XtraTabPage TabWY;
        private DataGridView gridWY;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private XtraTabPage TabBCQ;
        private SplitContainer splitContainer1;
        private DataGridView gridBCQCal;
        private ListBox listBCQ;
        private XtraTabPage TabPage;
        private BarButtonItem barDatelCal;
        private XtraTabPage TabDatel;
        private DataGridView gridDatelCal;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn bname;
        private BarButtonItem barViewMsg;
        private BarButtonItem barButtonItem1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn Column30;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn Column36;
        private DataGridViewTextBoxColumn Column37;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private DataGridViewTextBoxColumn Column24;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column22;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column33;
        private DataGridViewTextBoxColumn Column34;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column26;
        private DataGridViewTextBoxColumn Column27;
        private DataGridViewTextBoxColumn Column38;
        private DataGridViewTextBoxColumn Column39;
        private DataGridViewTextBoxColumn Column4;
        private RibbonPageGroup ribbonPageGroup5;
        private BarButtonItem barSoilParaCal;
        private RibbonPageGroup ribbonPageGroup6;
        private RibbonPageGroup ribbonPageGroup7;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem2;
        private RibbonPageGroup ribbonPageGroup3;
        private RibbonPage ribbonPage2;
        private XtraTabPage TabSoilPara;
        private ContextMenuStrip conNodeBase;
        private ToolStripMenuItem toolAddNode;
        private DataGridViewTextBoxColumn Column45;
        private DataGridViewTextBoxColumn C1;
        private DataGridViewTextBoxColumn C2;
        private DataGridViewTextBoxColumn C3;
        private DataGridViewTextBoxColumn C4;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn C6;
        private DataGridViewTextBoxColumn C7;
        private DataGridViewTextBoxColumn C8;
        private DataGridViewTextBoxColumn C9;
        private DataGridViewTextBoxColumn C10;
        private DataGridViewComboBoxColumn Column3;
        private DataGridView gridSoilPara;
        private DataGridViewTextBoxColumn Column46;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn37;
        private DataGridViewTextBoxColumn Column28;
        private DataGridViewCheckBoxColumn dataGridViewTextBoxColumn38;
        private DataGridViewCheckBoxColumn dataGridViewTextBoxColumn39;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
        private DataGridViewTextBoxColumn Column29;
        private DataGridViewTextBoxColumn Column31;
        private DataGridViewTextBoxColumn Column32;
        private DataGridViewTextBoxColumn Column40;
        private DataGridViewTextBoxColumn Column41;
        private DataGridViewTextBoxColumn Column42;
        private DataGridViewTextBoxColumn Column43;
        private DataGridViewTextBoxColumn Column44;
        private DataGridViewTextBoxColumn Column35;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        private DataGridViewTextBoxColumn Column47;

        public FrmZMCal()
        {
            this.InitDB();
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores the drawing path before the database is opened, so barReadData later takes the
        /// FrmLoadPipeJson branch if that file exists.
        /// </summary>
        public FrmZMCal(string filename)
        {
            this.dwgFileName = filename;
            this.InitDB();
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the parameter dialog modally; nothing is read back from it in this method.
        /// </summary>
        private void barBasePara_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmBasParaSetZM p = new FrmBasParaSetZM();
            p.ShowDialog();
        }

        /// <summary>
        /// Fills ZMnode.PipeNodes and CGndLine.CGndLines, sorts the nodes, derives running length
        /// (LC) and bend angle for each node, then rebuilds gridBaseData with one row per node.
        /// </summary>
        private void barReadData_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.AddControlToPage(this.TabNode);
            // Without a usable drawing path the user picks a JSON file; if the dialog is
            // cancelled, path stays empty, parsing is skipped, and the code below works on
            // whatever the static lists already hold.
            if ((this.dwgFileName == "") || !File.Exists(this.dwgFileName))
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Title = "请选择文件夹";
                dialog.Filter = "json文件|*.json";
                string path = "";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    path = dialog.FileName;
                }
                if (File.Exists(path))
                {
                    List<ZMnode> list = new List<ZMnode>();
                    // The node list is cleared only once a file has actually been chosen, so a
                    // cancelled dialog keeps the earlier data.
                    ZMnode.PipeNodes.Clear();
                    string shu = File.ReadAllText(path);
                    // Expected shape: a root "pipe" object holding medium, temperature, pressure,
                    // a nodes array and a currentGndLine array; a missing key throws here, outside
                    // the try block below.
                    JObject obj7 = JObject.Parse(shu);
                    JObject obj8 = JObject.Parse(obj7["pipe"].ToString());
                    // Medium is stored as a position in ST_Medium; a name that is not in the list
                    // gives -1 from IndexOf.
                    PipeBase.Medium = GlobleDefines.ST_Medium.IndexOf(obj8["medium"].ToString());
                    PipeBase.SJTemp = Convert.ToDouble(obj8["temperature"].ToString());
                    PipeBase.SJPre = Convert.ToDouble(obj8["pressure"].ToString());
                    JArray array2 = JArray.Parse(obj8["nodes"].ToString());
                    // One counter numbers both the real nodes and the extra nodes inserted for
                    // height changes, so the index values stay consecutive and can be used to
                    // sort.
                    int index = 0;
                    foreach (JToken token in array2)
                    {
                        ZMnode item = new ZMnode();
                        index++;
                        item.index = index;
                        item.name = token["name"].ToString();
                        JObject obj9 = JObject.Parse(token["vertex"].ToString());
                        double num2 = Convert.ToDouble(obj9["position"]["x"]);
                        double num3 = Convert.ToDouble(obj9["position"]["y"]);
                        double num4 = Convert.ToDouble(obj9["position"]["z"]);
                        item.position = new MxDrawPoint();
                        item.position.x = num2;
                        item.position.y = num3;
                        item.position.z = num4;
                        JObject obj10 = JObject.Parse(token["section"].ToString());
                        item.DN = Convert.ToDouble(obj10["diameter"].ToString());
                        item.FSType = Convert.ToString(obj10["name"]);
                        item.WHGDo = Convert.ToDouble(obj10["dw"].ToString());
                        // h1 and h2 are divided by 1000 before use; for example h1 = 2500 and h2 =
                        // 1500 become 2.5 and 1.5, which gives HoriZ = 1.0.
                        item.h1 = Convert.ToDouble(token["h1"].ToString()) / 1000.0;
                        item.h2 = Convert.ToDouble(token["h2"].ToString()) / 1000.0;
                        // -1 marks "no bend angle"; only interior nodes get a real angle further
                        // down, and the grid shows "-" for any node still negative.
                        item.angle = -1.0;
                        item.HoriZ = Math.Abs((double)(item.h1 - item.h2));
                        // Returning here leaves PipeNodes partly filled and skips the grid rebuild
                        // entirely.
                        if (item.HoriZ >= 500.0)
                        {
                            MessageBox.Show("请先生成纵断");
                            return;
                        }
                        // When h1 and h2 differ, a copy of the node is added with the name suffix
                        // "x", z shifted by h1 - h2 and HoriZ set to 0. If the item gets index 3,
                        // the copy gets 4; it enters the list first, but the sort by index places
                        // it after the item.
                        if (item.HoriZ > 0.0)
                        {
                            ZMnode node2 = ZMnode.TransReflection<ZMnode, ZMnode>(item);
                            index++;
                            node2.index = index;
                            node2.name = item.name + "x";
                            // The copy's coordinates are set explicitly from the parsed values,
                            // with only z changed.
                            node2.position.x = num2;
                            node2.position.y = num3;
                            node2.position.z = item.position.z + (item.h1 - item.h2);
                            node2.HoriZ = 0.0;
                            ZMnode.PipeNodes.Add(node2);
                        }
                        // Reset here; the real running length is filled in after sorting, once
                        // neighbouring nodes are known.
                        item.LC = 0.0;
                        // Each fitting keeps only its name and offset along the node; Type keeps
                        // whatever default Calfittings gives it.
                        foreach (JToken token2 in JArray.Parse(token["fittings"].ToString()))
                        {
                            Calfittings fitting = new Calfittings();
                            fitting.name = token2["name"].ToString();
                            fitting.offset = Convert.ToDouble(token2["offset"]);
                            item.fits.Add(fitting);
                        }
                        ZMnode.PipeNodes.Add(item);
                    }
                    JArray array3 = JArray.Parse(obj8["currentGndLine"].ToString());
                    // The ground line points are replaced as a whole; an empty array leaves the
                    // list empty, which blocks the grid fill below.
                    CGndLine.CGndLines.Clear();
                    foreach (JToken token3 in array3)
                    {
                        CGndLine line = new CGndLine();
                        line.x = Convert.ToDouble(token3["x"]);
                        line.y = Convert.ToDouble(token3["y"]);
                        line.z = Convert.ToDouble(token3["z"]);
                        CGndLine.CGndLines.Add(line);
                    }
                }
            }
            else
            {
                // The nodes and ground line used below are whatever the static lists hold after
                // this modal dialog closes.
                new FrmLoadPipeJson(this.dwgFileName, "ZM").ShowDialog();
            }
            try
            {
                this.removeDate();
                // Sorting by index puts each inserted height-change node straight after the node
                // it was copied from.
                ZMnode.PipeNodes = ZMnode.PipeNodes.OrderBy<ZMnode, int>(u => u.index).ToList<ZMnode>();
                // With no ground-line points, only a message is shown and gridBaseData is not
                // rebuilt.
                if (CGndLine.CGndLines.Count <= 0)
                {
                    MessageBox.Show("请生成管道纵断图");
                }
                else
                {
                    int num7;
                    // For each interior node, the vectors point from that node to its previous and
                    // its next neighbour, and the angle between them is turned into degrees, so a
                    // straight run gives 180. For example prev (0,0,0), node (10,0,0), next
                    // (10,10,0) gives 90; the LC values become 0, 10 and 20.
                    if (ZMnode.PipeNodes.Count > 2)
                    {
                        for (num7 = 1; num7 < (ZMnode.PipeNodes.Count - 1); num7++)
                        {
                            MxDrawPoint point = ZMnode.PipeNodes[num7 - 1].position;
                            MxDrawPoint point2 = ZMnode.PipeNodes[num7].position;
                            MxDrawPoint point3 = ZMnode.PipeNodes[num7 + 1].position;
                            devDept.Geometry.Point3D pd = new devDept.Geometry.Point3D(point.x, point.y, point.z);
                            devDept.Geometry.Point3D pd2 = new devDept.Geometry.Point3D(point2.x, point2.y, point2.z);
                            devDept.Geometry.Point3D pd3 = new devDept.Geometry.Point3D(point3.x, point3.y, point3.z);
                            devDept.Geometry.Vector3D vd = new devDept.Geometry.Vector3D(pd2, pd);
                            devDept.Geometry.Vector3D vd2 = new devDept.Geometry.Vector3D(pd2, pd3);
                            vd.Normalize();
                            vd2.Normalize();
                            ZMnode.PipeNodes[num7].angle = (devDept.Geometry.Vector3D.AngleBetween(vd, vd2) * 180.0) / Math.PI;
                            double num8 = devDept.Geometry.Point3D.Distance(pd, pd2);
                            // LC adds up segment lengths from node 0, whose own LC is not changed
                            // here.
                            ZMnode.PipeNodes[num7].LC = ZMnode.PipeNodes[num7 - 1].LC + num8;
                            // The last node is never the middle of a triple, so its LC is set on
                            // the final pass through the loop.
                            if (num7 == (ZMnode.PipeNodes.Count - 2))
                            {
                                num8 = devDept.Geometry.Point3D.Distance(pd2, pd3);
                                ZMnode.PipeNodes[num7 + 1].LC = ZMnode.PipeNodes[num7].LC + num8;
                            }
                        }
                    }
                    else if (ZMnode.PipeNodes.Count == 2)
                    {
                        MxDrawPoint point5 = ZMnode.PipeNodes[0].position;
                        MxDrawPoint point6 = ZMnode.PipeNodes[1].position;
                        devDept.Geometry.Point3D pd4 = new devDept.Geometry.Point3D(point5.x, point5.y, point5.z);
                        devDept.Geometry.Point3D pd5 = new devDept.Geometry.Point3D(point6.x, point6.y, point6.z);
                        double num9 = devDept.Geometry.Point3D.Distance(pd4, pd5);
                        ZMnode.PipeNodes[1].LC = num9;
                    }
                    this.gridBaseData.Rows.Clear();
                    // Column 11 is refilled from GlobleDefines.getRRs each time; if that column is
                    // not a combo box, the cast gives null and the exception is reported by the
                    // catch below.
                    DataGridViewComboBoxColumn column = this.gridBaseData.Columns[11] as DataGridViewComboBoxColumn;
                    column.Items.Clear();
                    using (List<double>.Enumerator enumerator2 = GlobleDefines.getRRs.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            double current = enumerator2.Current;
                            column.Items.Add(current.ToString());
                        }
                    }
                    // Rows with no chosen value show the second list entry; a list with fewer than
                    // two entries throws here and is caught below.
                    this.gridBaseData.Columns[11].DefaultCellStyle.NullValue = column.Items[1].ToString();
                    List<ZMnode> list3 = new List<ZMnode>();
                    num7 = 0;
                    // Row i matches PipeNodes[i]. Columns 6, 9 and 11 are not given values here,
                    // so column 11 falls back to its NullValue.
                    while (num7 < ZMnode.PipeNodes.Count)
                    {
                        this.gridBaseData.Rows.Add();
                        this.gridBaseData.Rows[num7].Cells[0].Value = ZMnode.PipeNodes[num7].index.ToString();
                        this.gridBaseData.Rows[num7].Cells[1].Value = ZMnode.PipeNodes[num7].name.ToString();
                        this.gridBaseData.Rows[num7].Cells[2].Value = ZMnode.PipeNodes[num7].DN.ToString();
                        this.gridBaseData.Rows[num7].Cells[3].Value = ZMnode.PipeNodes[num7].WHGDo.ToString();
                        this.gridBaseData.Rows[num7].Cells[4].Value = ZMnode.PipeNodes[num7].LC.ToString("F2");
                        if (ZMnode.PipeNodes[num7].angle < 0.0)
                        {
                            this.gridBaseData.Rows[num7].Cells[5].Value = "-";
                        }
                        else
                        {
                            this.gridBaseData.Rows[num7].Cells[5].Value = ZMnode.PipeNodes[num7].angle.ToString("F2");
                        }
                        this.gridBaseData.Rows[num7].Cells[7].Value = ZMnode.PipeNodes[num7].HoriZ.ToString("F2");
                        string str2 = "";
                        // Only fittings with Type 0 are listed, joined with commas and with the
                        // trailing comma trimmed; a node without any gets an empty cell.
                        foreach (Calfittings fittings in (from u in ZMnode.PipeNodes[num7].fits
                                                          where u.Type == 0
                                                          select u).ToList<Calfittings>())
                        {
                            str2 = str2 + fittings.name + ",";
                        }
                        this.gridBaseData.Rows[num7].Cells[8].Value = str2.TrimEnd(new char[] { ',' });
                        this.gridBaseData.Rows[num7].Cells[10].Value = ZMnode.PipeNodes[num7].FSType;
                        num7++;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure in sorting, geometry or grid filling is shown as a message; rows
                // already added stay in the grid.
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Works on the nodes left by barReadData and builds one row per distinct DN, comparing the
        /// DN values as strings. The loop stops before the last node, so its DN gets a row only if
        /// an earlier node has the same DN.
        /// </summary>
        private void barThickCal_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.AddControlToPage(this.TabT);
            this.listT.Items.Clear();
            List<string> list = new List<string>();
            this.gridThickCal.Rows.Clear();
            // Cleared together with the grid so that PipeTQs stays in step with the rows added
            // below.
            PipeBaseTZM.PipeTQs.Clear();
            for (int i = 0; i < (ZMnode.PipeNodes.Count - 1); i++)
            {
                if (!list.Contains(ZMnode.PipeNodes[i].DN.ToString()))
                {
                    int index = this.gridThickCal.Rows.Add();
                    list.Add(ZMnode.PipeNodes[i].DN.ToString());
                    this.gridThickCal.Rows[index].Cells[0].Value = ZMnode.PipeNodes[i].DN.ToString();
                    // Outer diameter Do comes from the database record for this DN, not from the
                    // node's own WHGDo.
                    Channel mrQDInfo = this.dbProject.GetChannelData(ZMnode.PipeNodes[i].DN);
                    this.gridThickCal.Rows[index].Cells[1].Value = mrQDInfo.Do.ToString();
                    // DN below 250 and DN from 250 to 600 get the same pipe type and grade 20#;
                    // only DN above 600 gets the other type with Q235B. So 250 and 600 both take
                    // the middle branch, and 700 takes the second.
                    if (ZMnode.PipeNodes[i].DN < 250.0)
                    {
                        this.gridThickCal.Rows[index].Cells[2].Value = "无缝管";
                        this.gridThickCal.Rows[index].Cells[3].Value = "20#";
                        string thkM = mrQDInfo.ThkM1;
                    }
                    else if (ZMnode.PipeNodes[i].DN > 600.0)
                    {
                        this.gridThickCal.Rows[index].Cells[2].Value = "螺旋焊缝管";
                        this.gridThickCal.Rows[index].Cells[3].Value = "Q235B";
                        string num3 = mrQDInfo.ThkM2;
                    }
                    else
                    {
                        this.gridThickCal.Rows[index].Cells[2].Value = "无缝管";
                        this.gridThickCal.Rows[index].Cells[3].Value = "20#";
                        string num4 = mrQDInfo.ThkM1;
                    }
                    // Records only DN and Do for later steps; the type and grade shown in the grid
                    // are not stored here.
                    PipeBaseTZM pipe = new PipeBaseTZM();
                    pipe.DN = ZMnode.PipeNodes[i].DN;
                    pipe.Do = mrQDInfo.Do;
                    PipeBaseTZM.PipeTQs.Add(pipe);
                }
            }
        }

        private void barZDCal_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The work is done in CalZD.
            this.CalZD();
        }

        /// <summary>
        /// Switches to the ZD tab and empties its list and grid; nothing is calculated here.
        /// </summary>
        private void barZDCal1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.AddControlToPage(this.TabZD);
            this.listZD.Items.Clear();
            this.gridZD.Rows.Clear();
            this.gridZD.ClearSelection();
        }

        private void barZDCal2_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.AddControlToPage(this.TabZD);
            this.listZD.Items.Clear();
            this.gridZD.Rows.Clear();
            this.gridZD.ClearSelection();
        }

        /// <summary>
        /// Same reset as the two handlers above; the local list is not used afterwards.
        /// </summary>
        private void barZDCal3_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.AddControlToPage(this.TabZD);
            this.listZD.Items.Clear();
            this.gridZD.Rows.Clear();
            this.gridZD.ClearSelection();
            List<CalZMnode> list = new List<CalZMnode>();
            this.gridZD.ClearSelection();
        }

        /// <summary>
        /// Opens the database file db\Bellow.db under the application's startup folder and returns
        /// the result of OpenConnection; the constructors do not look at that result.
        /// </summary>
        public bool InitDB()
        {
            string procDBPath = Application.StartupPath + @"\db\Bellow.db";
            if (procDBPath == null)
            {
                return false;
            }
            this.dbProject = new DBOperation();
            return this.dbProject.OpenConnection(procDBPath);
        }

        /// <summary>
        /// Creates the form on the first call and returns that same object on every later call.
        /// </summary>
        public static FrmZMCal getInstance()
        {
            if (dlgZMCal == null)
            {
                dlgZMCal = new FrmZMCal();
            }
            return dlgZMCal;
        }

        /// <summary>
        /// Native routine from Dll1.dll using the cdecl convention. Scalars are passed by reference
        /// and the [In] arrays are copied in. The caller must allocate eblow1, eblow2, eblow_bt and
        /// eblow_pt before the call, because results are copied back into those existing arrays.
        /// </summary>
        [DllImport("Dll1.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Calc_elbow_stress(ref int nL, ref double t1, ref double t0, ref double t2, ref double Pd, [In] double[] DW, [In] double[] DC, [In] double[] tt, ref double alpha, ref double E, ref double v, ref double C, [In] double[] theta, [In] double[] rr, [In] double[] dFmin, [In] double[] dFmax, [Out] double[] eblow1, [Out] double[] eblow2, ref double sigma_s, [Out] double[] eblow_bt, [Out] double[] eblow_pt);
        /// <summary>
        /// Native routine from CalcStagnation_dll.dll using the cdecl convention. Every array
        /// except DLd is input only, while DLd is marshalled both ways and is updated in place. The
        /// ref scalars, such as iflag and nL, are passed by address.
        /// </summary>
        [DllImport("CalcStagnation_dll.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void SelectStag(ref int iflag, ref int nL, ref int nx, [In] double[] L, ref double t1, ref double t2, ref double Pd, [In] double[] DN, [In] double[] DW, [In] double[] Dc, [In] double[] t, [In] double[] H, [In] int[] iL, [In] double[] xL, [In] double[] Fmax, [In] double[] Fmin, [In] double[] G_unit, [In] double[] rho, ref double g, [In] double[] alpha, [In] double[] E, [In] double[] v, [In] double[] C, [In] double[] sigma_s, [In] double[] phi_f, [In] double[] theta, [In] double[] rr, [In] double[] effA, [In] double[] Lj, [In] double[] Rj, [In] int[] anchor, [In] double[] Nmax, [In] int[] status, [In, Out] double[] DLd);
    }
}
