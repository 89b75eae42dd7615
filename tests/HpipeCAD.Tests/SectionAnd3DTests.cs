/*
 * Covers the section library and its cross-section drawing, terrain built from ground-level texts,
 * plunge and level filtering on the plan, and pipes, check rooms and crossings in the 3D view. It
 * also covers picking a pipe to see its data and the persisted view options. Start opens a window
 * with an empty Pipes.dwgPipes. GroundMarks writes level texts on a 10 m grid with one far
 * outlier, and CreateLandform queues a pick at (20, 20) for the handler before calling it.
 * Handlers are called by name through Ui.Call, and dialogs are answered in advance with Ui.Answer.
 * The static constructor points ApplicationData at a fresh folder so saved view options do not
 * leak in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxMxDrawXLib;
using CalService;
using DevExpress.XtraBars;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using MxDrawXLib;
using Newtonsoft.Json;
using Public;
using RaldaVel;
using Xunit;

namespace HpipeCAD.Tests
{
    /// <summary>横剖面 (section library, HD drawing), 地形识别 (terrain, plunge and filtering of levels, 3D pipes) and the view options</summary>
    public class SectionAnd3DTests
    {
        const string GndLayer = "地面高程";

        // the main window keeps its view options in ApplicationData: a folder of the tests' own
        static SectionAnd3DTests() => UseFreshSettings();

        /// <summary>
        /// On Unix, .NET resolves ApplicationData from XDG_CONFIG_HOME, so a new folder gives the
        /// window default settings.
        /// </summary>
        static void UseFreshSettings() =>
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hd3d_cfg_" + Guid.NewGuid().ToString("N"))).FullName);

        static FormMain Start()
        {
            var form = Ui.MainWindow();
            // The model is replaced after the window opens, so the model of an earlier test does
            // not carry in.
            Pipes.dwgPipes = new Pipes();
            return form;
        }

        static AxMxDrawX Plan(FormMain form) => Ui.Field<AxMxDrawX>(form, "dwgview");

        static Model View3d(FormMain form) => Ui.Field<Model>(form, "view3d");

        static List<MxDrawText> Texts(AxMxDrawX ctl, string layer)
        {
            // The selection works on the current control, so this control is made current first.
            ctl.MakeCurrentOcx();
            var ss = new MxDrawSelectionSet();
            ss.Select(MCAD_McSelect.mcSelectionSetAll);
            return Enumerable.Range(0, ss.Count).Select(ss.Item).OfType<MxDrawText>().Where(t => t.Layer == layer).ToList();
        }

        /// <summary>ground level texts on a 5 x 5 grid, 10 m apart, z = 100 + 0.1x, and one far outlier</summary>
        static void GroundMarks(AxMxDrawX ctl)
        {
            var space = ctl.GetDatabase().CurrentSpace();
            // (0..40) x (0..40) in steps of 10 gives 25 points, then the outlier at (1000, 1000)
            // makes 26 in all. Each text holds its level to 3 places, e.g. 102.000 at x = 20.
            var pts = (from x in Enumerable.Range(0, 5) from y in Enumerable.Range(0, 5) select new[] { x * 10.0, y * 10.0 }).ToList();
            pts.Add(new[] { 1000.0, 1000.0 });
            foreach (var p in pts)
                space.AddText(p[0], p[1], (100 + 0.1 * p[0]).ToString("f3"), 1, 0).Layer = GndLayer;
        }

        static void CreateLandform(FormMain form)
        {
            GroundMarks(Plan(form));
            // The pick at (20, 20) falls on a mark of the level layer.
            Plan(form).Input.Enqueue(MxDrawInput.Pick(20, 20));
            Ui.Call(form, "bbiCreateLandform_ItemClick", null, null);
        }

        static string SectionsFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "hd3d_sections_" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(file, JsonConvert.SerializeObject(new[] {
                new HDSection { Type = "热水直埋", Diameter = 200, Dgw = 219, Dw = 315, B = 300, C = 400, H = 200 } }));
            // The library is pointed at this file and loaded from it, and the edit test then finds
            // its save in this same file.
            Pipes.dwgPipes.sectionFile = file;
            Pipes.dwgPipes.definedSections.Load(file);
            return file;
        }

        /// <summary>
        /// A model-only pipe: its nodes have the hot-water section and bottom level 98, and no
        /// polyline is drawn for it.
        /// </summary>
        static Pipe AddPipe(string name, params double[] xy)
        {
            var pipe = new Pipe { name = name, medium = "热水" };
            for (int i = 0; i < xy.Length / 2; i++)
            {
                var node = new Node(new MxDrawPoint { x = xy[2 * i], y = xy[2 * i + 1] })
                {
                    name = name + "-" + (i + 1),
                    section = new Section { name = "热水直埋", diameter = 200, dw = 315 },
                    leftBottomLevel = 98,
                    rightBottomLevel = 98,
                    parent = pipe,
                };
                pipe.nodes.Add(node);
            }
            Pipes.dwgPipes.pipes.Add(pipe);
            return pipe;
        }

        [Fact]
        public void EditedSectionTypeIsSavedAndDrawnInTheHDDrawing()
        {
            var form = Start();
            string file = SectionsFile();
            AddPipe("A", 0, 0, 30, 0);

            Ui.Answer<FormSectionDefine>(f =>
            {
                var grid = Ui.Field<DataGridView>(f, "dgvSections");
                // Dw changes from 315 to 365, and the save button writes it.
                grid.Rows[0].Cells["Dw"].Value = 365.0;
                f.Controls.OfType<Button>().First(b => b.Text == "保存").PerformClick();
                f.Close();
            });
            Ui.Field<BarButtonItem>(form, "bbiHDMEdit").PerformClick();
            // Both the file and the loaded library hold the new Dw.
            Assert.Equal(365, JsonConvert.DeserializeObject<List<HDSection>>(File.ReadAllText(file))[0].Dw);
            Assert.Equal(365, Pipes.dwgPipes.definedSections.Get("热水直埋", 200).Dw);

            Ui.Call(form, "bbiCreateLayoutHD_ItemClick", null, null);
            var zd = Ui.Field<AxMxDrawX>(form, "dwgViewZD");
            zd.SetCurrentLayout("横断");
            zd.MakeCurrentOcx();
            var ss = new MxDrawSelectionSet();
            ss.Select(MCAD_McSelect.mcSelectionSetAll);
            var ents = Enumerable.Range(0, ss.Count).Select(ss.Item).ToList();
            // The title names the diameter.
            Assert.Contains(ents.OfType<MxDrawText>(), t => t.TextString == "管道横断面图 DN200");
            Assert.Equal(2, ents.OfType<MxDrawCircle>().Count(c => Math.Abs(c.Radius - 182.5) < 1e-9));   // the two casings, Dw / 2
            form.Close();
            File.Delete(file);
        }

        [Fact]
        public void TerrainFromGroundPointsDropsTheLongTrianglesOfTheOutlier()
        {
            var form = Start();
            var view3d = View3d(form);
            // nothing picked: no terrain, no ground layer kept
            Ui.Call(form, "bbiCreateLandform_ItemClick", null, null);
            Assert.Empty(view3d.Entities);
            Assert.Null(Pipes.dwgPipes.gndEntityLayer);

            CreateLandform(form);
            var mesh = Assert.IsType<Mesh>(Assert.Single(view3d.Entities));
            Assert.Equal(GndLayer, mesh.LayerName);
            // The 25 grid marks plus the outlier.
            Assert.Equal(26, mesh.Vertices.Length);
            Assert.Equal(32, mesh.Triangles.Length);                      // the grid's own triangles only
            // No kept triangle uses the outlier at x = 1000.
            Assert.DoesNotContain(mesh.Triangles, t => new[] { t.V1, t.V2, t.V3 }.Any(v => mesh.Vertices[v].X > 100));
            Assert.Equal("TEXT", Pipes.dwgPipes.gndEntityType);
            Assert.Equal(26, Ui.Field<Point3D[]>(form, "g_Pts").Length);
            form.Close();
        }

        [Fact]
        public void PlungePointsAreInterpolatedBetweenTheChosenLevels()
        {
            var form = Start();
            CreateLandform(form);
            var plan = Plan(form);
            // The start and end of the plunge line; the cancel then ends the input.
            plan.Input.Enqueue(MxDrawInput.Point(0, 0));
            plan.Input.Enqueue(MxDrawInput.Point(20, 0));
            plan.Input.Enqueue(MxDrawInput.Cancel());
            object[] read = null;
            Ui.Answer<FormPlunge>(f =>
            {
                var row = Ui.Field<DataGridView>(f, "dgvPlunges").Rows[0];
                read = new[] { row.Cells[1].Value, row.Cells[2].Value };
                row.Cells[1].Value = "50";
                row.Cells[2].Value = "54";
                f.Controls.OfType<Button>().First(b => b.Text == "确定").PerformClick();
            });
            Ui.Call(form, "bbiPlunge_ItemClick", null, null);

            Assert.Equal(new object[] { "100", "102" }, read);               // the levels found at the two points
            var added = Texts(plan, "HPC_新增地面高").OrderBy(t => t.Position.x).ToList();
            // Levels 50 and 54 over 20 m rise 0.2 per m, so marks every 5 m read 50, 51, 52 and
            // 53. No mark is added at the end point (20, 0).
            Assert.Equal(new[] { 0.0, 5, 10, 15 }, added.Select(t => t.Position.x));
            Assert.Equal(new[] { "50.000", "51.000", "52.000", "53.000" }, added.Select(t => t.TextString));
            Assert.Equal(24, Texts(plan, GndLayer).Count);                // the marks at (0,0) and (10,0) were replaced
            form.Close();
        }

        [Fact]
        public void PlungeWithOnlyAStartPointAsksNothingAndAddsNothing()
        {
            var form = Start();
            CreateLandform(form);
            var plan = Plan(form);
            plan.Input.Enqueue(MxDrawInput.Point(0, 0));
            plan.Input.Enqueue(MxDrawInput.Cancel());
            bool asked = false, done = false;
            // done stops the handler from answering a later FormPlunge once this test is over.
            Ui.Answer(f => f is FormPlunge && !done, f => { asked = true; f.Close(); });
            Ui.Call(form, "bbiPlunge_ItemClick", null, null);
            // Pumps messages so that any dialog shown would be answered before asked is read.
            Application.DoEvents();
            done = true;
            Assert.False(asked);
            Assert.Empty(Texts(plan, "HPC_新增地面高"));
            form.Close();
        }

        [Fact]
        public void FilteringLevelsErasesTheOutlierMark()
        {
            var form = Start();
            var plan = Plan(form);
            GroundMarks(plan);
            // The pick at (10, 10) falls on a level mark.
            plan.Input.Enqueue(MxDrawInput.Pick(10, 10));
            Ui.Call(form, "bbiFilterLevels_ItemClick", null, null);

            var marks = Texts(plan, GndLayer);
            // 25 of the 26 marks are left, and the prompt counts the one removed.
            Assert.Equal(25, marks.Count);
            Assert.DoesNotContain(marks, t => t.Position.x > 100);
            Assert.Contains("\n已过滤 1 个地面标高标记", plan.Prompts);
            form.Close();
        }

        [Fact]
        public void PipesIn3DHaveTheirElbowsCheckRoomAndCrossingAndAPickShowsTheData()
        {
            var form = Start();
            CreateLandform(form);
            SectionsFile();
            var a = AddPipe("A", 0, 0, 30, 0, 30, 30);
            var b = AddPipe("B", 10, 35, 40, 35);
            // B's first node gets a check room, which is drawn as a solid below.
            b.nodes[0].checkrooms.Add(new CheckRoom());
            // the profile of A, as the calculation server would give it
            var json = new JsonPipe { baseScale = 0.001, GndLineType = 0, needReCal = true };
            var gnd = Ui.Field<Point3D[]>(form, "g_Pts").ToList();
            var vertices = a.nodes.Select(n => n.vertex.position).ToList();
            foreach (var n in a.nodes)
                json.jsonNodes.Add(new JsonNode { name = n.name, position = new Point3D(n.vertex.position.x, n.vertex.position.y, 0), diameter = 200, dw = 315, designGroundLevel = 10000 });
            json.gndPts.groundPointDist = 10;
            json.gndPts.g_Pts = gnd.ToArray();
            var calculator = new GndCalculator();
            json.gndPts.lstPt = calculator.Get_3D_Path(gnd, vertices, 1);
            json.gndPts.lst_GroundPt = calculator.Get_GroundLine(gnd, vertices, 1, 10);
            json.gndPts.lst_PipeVertsOnGround = calculator.Get_PipeVertsOnGround(gnd, vertices, 1);
            // CreateZD is private, so it is called through reflection with the computed profile
            // and pipe A.
            typeof(FormMain).GetMethod("CreateZD", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null,
                new[] { typeof(string), typeof(Pipe), typeof(bool) }, null).Invoke(form, new object[] { new CalZDData().cal(JsonConvert.SerializeObject(json)), a, true });

            var plan = Plan(form);
            // a crossing on A, found after its profile
            var dash = plan.GetDatabase().CurrentSpace().AddLine(15, -10, 15, 10);
            // A crossing 15 along A at level 97, tied to a dashed line across A at x = 15.
            a.nodes[0].crosses.Add(new Cross { offset = 15, elevation = 97, size = "500", dashline = new ObjectId(dash.ObjectID) });
            Ui.Call(form, "bbiMainPipe3D_ItemClick", null, null);
            var view3d = View3d(form);
            var pipeEnts = view3d.Entities.Where(e => e.LayerName == "pipe").ToList();
            Assert.Equal(8, pipeEnts.OfType<Brep>().Count());                                // A: 2 x (2 straight + 1 elbow), B: 2 straight
            Assert.Equal(2, pipeEnts.OfType<Brep>().Count(e => Ui.Field<Curve>(e, "Path") is Arc));
            Assert.Single(pipeEnts.OfType<Solid>());                                        // the check room
            Assert.Equal(4, pipeEnts.Count(e => e.EntityData is PipeData));                 // A's straight pipes carry its data
            Ui.Call(form, "bbiOtherPipe3D_ItemClick", null, null);
            Assert.Single(view3d.Entities.OfType<Surface>());                               // the crossing

            // 查看管段信息: show the 3D view, pick the first straight pipe of A
            Ui.Field<BarCheckItem>(form, "bciShow3DView").Checked = true;
            // Pumps messages after showing the 3D view, before screen positions are read from it.
            Application.DoEvents();
            Ui.Call(form, "barPipe3DMsg_ItemClick", null, null);
            var pick = pipeEnts.OfType<Brep>().First(e => e.EntityData is PipeData);
            var path = (devDept.Eyeshot.Entities.Line)Ui.Field<Curve>(pick, "Path");
            // The midpoint of the pipe's path at z 0, projected to screen coordinates for the
            // simulated click.
            var at = (System.Drawing.PointF)Ui.Call(view3d, "ToScreen", new Point3D((path.StartPoint.X + path.EndPoint.X) / 2, (path.StartPoint.Y + path.EndPoint.Y) / 2, 0));
            Ui.Call(view3d, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, (int)at.X, (int)at.Y, 0));
            Assert.Equal(new[] { pick }, view3d.Entities.Where(e => e.Selected));
            var data = (PipeData)pick.EntityData;
            Assert.Equal("A", data.name);
            Assert.Equal(Math.Sqrt(30 * 30 + 3 * 3), data.L, 6);                            // the slope of the ground, 100 + 0.1x
            // The tooltip text is read from the tooltip's private window.
            string tip = Ui.Field<Control>(Ui.Field<ToolTip>(form, "ttMsg"), "tooltip_window").Text;
            Assert.Contains("管线编号： A", tip);
            Assert.Contains("公称直径：200mm", tip);
            form.Close();
        }

        [Fact]
        public void ASteamBranchIsDrawnIn3D()
        {
            var form = Start();
            var c = AddPipe("C", 0, 60, 20, 60, 40, 60);
            var d = AddPipe("D", 20, 60, 20, 80);
            c.medium = d.medium = "蒸汽";
            // D starts at C's middle node (20, 60) and is linked both ways.
            c.nodes[1].children.Add(d);
            d.connect = c.nodes[1];
            foreach (var n in d.nodes)
                n.leftBottomLevel = n.rightBottomLevel = 97;
            Ui.Call(form, "bbiMainPipe3D_ItemClick", null, null);
            var lines = View3d(form).Entities.Where(e => e.LayerName == "pipe").OfType<Brep>()
                .Select(e => Ui.Field<Curve>(e, "Path")).OfType<devDept.Eyeshot.Entities.Line>();
            Assert.Contains(lines, l => Math.Abs(l.EndPoint.Y - 80) < 1e-6);                // the branch D reaches its end
            form.Close();
        }

        [Fact]
        public void ViewOptionsShowTheViewsAndAreKeptWithTheSettings()
        {
            // A new settings folder again, so options saved by earlier windows in this class do
            // not affect this test.
            UseFreshSettings();
            var form = Start();
            // The lambda captures the variable form, so once form is reassigned below it reads the
            // new window's items.
            Func<string, BarCheckItem> item = name => Ui.Field<BarCheckItem>(form, name);
            var vert = Ui.Field<SplitContainer>(form, "splitContainerVert");
            var hori = Ui.Field<SplitContainer>(form, "splitContainerHori");
            item("bciShow3DView").PerformClick();
            Assert.False(vert.Panel1Collapsed || vert.Panel2Collapsed || hori.Panel1Collapsed);  // plan and 3D side by side
            item("bciShowPMView").PerformClick();
            // Clicking the plan option hides the plan, leaving the 3D view alone.
            Assert.True(vert.Panel1Collapsed);
            Assert.False(vert.Panel2Collapsed);                                             // 3D only
            // The plan comes back and the profile view is added, so all four panels show.
            item("bciShowPMView").PerformClick();
            item("bciShowZDView").PerformClick();
            Assert.False(vert.Panel1Collapsed || vert.Panel2Collapsed || hori.Panel1Collapsed || hori.Panel2Collapsed);
            item("bciShowModelPM").PerformClick();
            Assert.Equal(item("bciShowModelPM").Checked, Plan(form).ShowModelBar);
            item("bciPmZdPar").PerformClick();
            // The two layout options exclude each other, and the chosen one sets the split
            // orientation.
            Assert.Equal(!item("bciPmZdPar").Checked, item("bciPmZdHori").Checked);
            Assert.Equal(item("bciPmZdHori").Checked ? Orientation.Vertical : Orientation.Horizontal, hori.Orientation);
            bool par = item("bciPmZdPar").Checked;
            // Closing saves the view options into the fresh folder.
            form.Close();

            form = Ui.MainWindow();
            hori = Ui.Field<SplitContainer>(form, "splitContainerHori");
            // The reopened window restores each view and the layout from those settings.
            Assert.True(item("bciShow3DView").Checked && item("bciShowZDView").Checked && item("bciShowPMView").Checked);
            Assert.Equal(par, item("bciPmZdPar").Checked);
            Assert.False(hori.Panel2Collapsed);
            form.Close();
        }

        [Fact]
        public void SectionTypeIsReadFromTheBlockName()
        {
            Func<string, SecType> type = name => new Section { name = name }.GetSectionType();
            // Only the part before @ decides the type.
            Assert.Equal(SecType.不通行管沟, type("不通行管沟@2"));
            Assert.Equal(SecType.不通行管沟, type("不通行管沟"));
            Assert.Equal(SecType.通行管沟, type("通行管沟@1"));
            Assert.Equal(SecType.顶管加直埋, type("顶管+直埋@1"));
            Assert.Equal(SecType.顶管, type("顶管"));
            // A bare 直埋 maps to 热水直埋.
            Assert.Equal(SecType.热水直埋, type("直埋"));
        }

        [Fact]
        public void ABadSectionFileLeavesAnEmptyLibrary()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "{ not json");
            var sections = new DefinedSections();
            // Registers an answer for the message box a bad file may raise.
            Ui.AnswerMessage();
            sections.Load(file);
            // An unreadable file leaves no sections, and lookups return null.
            Assert.Empty(sections.Sections);
            Assert.Null(sections.Get("热水直埋", 200));
            File.Delete(file);
        }
    }
}
