/*
 * Drives the profile (纵断) features of the main window end to end: a local HTTP listener answers
 * the window's calculation requests, and each test draws a main pipe with a branch on the plan
 * over a sloped ground plane, builds its profile, then runs CAD commands and dialog handlers
 * against it. Plan and profile drawing controls, the shared `Pipes.dwgPipes` data and private
 * fields read by reflection are the state the tests inspect. Commands take their picks from a
 * queue filled before the command runs, and dialogs are answered by handlers registered before the
 * action that opens them. Every test creates the profile first, except the last one, which calls
 * the server's routes directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using AxMxDrawXLib;
using MxDrawXLib;
using Public;
using RaldaVel;
using Xunit;

namespace HpipeCAD.Tests
{
    /// <summary>profile (纵断) jobs through the main window, with the calculation server stand-in running in the test</summary>
    public class ProfileTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own listener on a free loopback port, and the main window is
        /// pointed at it in the constructor.
        /// </summary>
        readonly HttpListener server = CalServer.Server.Start(FreePort());
        readonly FormMain form;
        readonly AxMxDrawX plan, zd;
        Pipe main;

        public ProfileTests()
        {
            // The window sends its calculation requests to this listener's first prefix.
            FormMain.httpUrl = server.Prefixes.First();
            // The drawing data is reset for each test so pipes from earlier tests don't carry
            // over.
            Pipes.dwgPipes = new Pipes();   // a fresh program's drawing data
            // the fitting picker is one per process and a main window closed by an earlier test disposes it
            typeof(FormAttachMent).GetField("frmAttach", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            // The window is created only after the server address, the drawing data and the picker
            // static are in place.
            form = Ui.MainWindow();
            // The program's private static main-form field is set by reflection, so code that
            // looks up the main form finds this window.
            typeof(FormMain).Assembly.GetType("RaldaVel.Program").GetField("_MainForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, form);   // as Main sets it
            // Reading the plan and profile drawing controls from the window's private fields lets
            // the tests queue picks and read entities on each one.
            plan = Ui.Field<AxMxDrawX>(form, "dwgview");
            zd = Ui.Field<AxMxDrawX>(form, "dwgViewZD");
        }

        public void Dispose()
        {
            // Closing the window ends the test. The server is stopped only if it still runs,
            // because one test stops it on purpose.
            form.Close();
            if (server.IsListening) server.Stop();
        }

        /// <summary>
        /// Binding to port 0 makes the operating system choose a free port, which is read back
        /// before the listener is released.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// The ground plane used by every test: for example (0,0) gives 100, (100,0) gives 101 and
        /// (100,100) gives 103.
        /// </summary>
        static double Plane(double x, double y) => 100 + 0.01 * x + 0.02 * y;

        /// <summary>
        /// Runs a CAD command with its picks and keystrokes queued beforehand, so the command reads
        /// them in order instead of waiting for a user.
        /// </summary>
        static void Run(AxMxDrawX ctl, CommandId id, params MxDrawInput[] input)
        {
            foreach (var i in input) ctl.Input.Enqueue(i);
            ctl.DoCommand((int)id);
            // Pending window messages are processed so the command's drawing and dialog effects
            // are done before the test asserts.
            Application.DoEvents();
        }

        /// <summary>a pipe built the way DrawMainPipe builds one: a polyline on the pipe layer, its Pipe and Nodes registered in Pipes.dwgPipes</summary>
        Pipe DrawPipe(string name, string[] names, params double[] xy)
        {
            var pts = new MxDrawPoints();
            for (int i = 0; i < xy.Length; i += 2) pts.Add(xy[i], xy[i + 1], 0);
            var pline = ((MxDrawDatabase)plan.GetDatabase()).CurrentSpace().AddPolyline2(pts, 0);
            pline.Layer = Pipes.dwgPipes.layer["热力管道"];
            var pipe = new Pipe { name = name, medium = "热水", temperature = 130, pressure = 1.6 };
            // The pipe is linked to its polyline in both directions: through `horizonal` here and
            // through `id2pipe` below.
            pipe.horizonal.Add(new ObjectId(pline.ObjectID));
            for (int i = 0; i < names.Length; i++)
            {
                var node = new Node { name = names[i], h1 = 1500, material = "Q235B", parent = pipe, vertex = new Vertex(pts.Item(i), 0) };
                node.section = new Section { name = "热水直埋", diameter = 200, dw = 315 };
                pipe.nodes.Add(node);
            }
            Pipes.dwgPipes.pipes.Add(pipe);
            Pipes.dwgPipes.id2pipe.Add(new ObjectId(pline.ObjectID), pipe);
            return pipe;
        }

        /// <summary>main pipe J1(0,0)-J2(100,0)-J3(100,100) (a bend at J2, a crossing 30 m after J1, a branch at the last node)
        /// over ground points z = 100 + 0.01x + 0.02y made into the terrain by 现状地形; then 生成纵断 through its ribbon handler</summary>
        void CreateProfile()
        {
            // Mileages trace to 0, 100 and 200. The ground is 100, 101 and 103, so the pipe bottom
            // at each node is ground − 1.815, which gives 98.185, 99.185 and 101.185.
            main = DrawPipe("G1", new[] { "J1", "J2", "J3" }, 0, 0, 100, 0, 100, 100);
            var branch = DrawPipe("G1-1", new[] { "J3", "J3-1" }, 100, 100, 150, 150);
            // The branch is hooked to J3 both ways, as a child of the node and through its
            // `connect`.
            main.nodes[2].children.Add(branch);
            branch.connect = main.nodes[2];
            main.nodes[1].pile.angle = 90;   // the plan's elbow at J2
            main.nodes[1].pile.radius = 1.5;
            main.nodes[0].crosses.Add(new Cross { name = "雨水", type = "600", elevationType = "管顶", offset = 30, elevation = 99 });
            var space = ((MxDrawDatabase)plan.GetDatabase()).CurrentSpace();
            for (int x = -50; x <= 250; x += 50)
                for (int y = -50; y <= 250; y += 50)
                    space.AddText(x, y, Plane(x, y).ToString("0.00"), 1, 0).Layer = "地面高程";
            // The pick at (50,50) is queued for the landform command.
            Run(plan, CommandId.CI_CreateLandform, MxDrawInput.Pick(50, 50));
            // The pick on the pipe at (50,0) and the Enter are queued for the 生成纵断 handler, which
            // is called directly and not through `Run`.
            plan.Input.Enqueue(MxDrawInput.Pick(50, 0));
            plan.Input.Enqueue(MxDrawInput.Enter());
            Ui.Call(form, "bbiCreateZD_ItemClick", null, null);
        }

        /// <summary>
        /// Reads the private node list of the main pipe's profile drawing.
        /// </summary>
        List<ZDNode> Profile() => Ui.Field<List<ZDNode>>(Pipes.dwgPipes.pipe2ZD[main], "nodes");

        string[] Texts()
        {
            var list = new List<string>();
            // Collects the strings of all text entities in the profile control's current space.
            // Texts inside blocks are not collected.
            for (var it = ((MxDrawDatabase)zd.GetDatabase()).CurrentSpace().NewIterator(); !it.Done(); it.Step(true, true))
                if (it.GetEntity() is MxDrawText t) list.Add(t.TextString);
            return list.ToArray();
        }

        /// <summary>a pick on the middle of the first text of node i's block in the profile</summary>
        MxDrawInput NodeAt(int i)
        {
            // Looks up the profile block whose node index is i. `First` throws if no block has
            // that index.
            var map = Ui.Field<Dictionary<long, int>>(Pipes.dwgPipes.pipe2ZD[main], "id2NodeIndex");
            var b = (MxDrawBlockReference)zd.ObjectIdToObject(map.First(kv => kv.Value == i).Key);
            var it = b.BlockTableRecord.NewIterator();
            while (!(it.GetEntity() is MxDrawText)) it.Step(true, true);
            it.GetEntity().GetBoundingBox(out MxDrawPoint lo, out MxDrawPoint hi);
            // The pick is the centre of the text's bounding box, as read from the block's own
            // record.
            return MxDrawInput.Pick((lo.x + hi.x) / 2, (lo.y + hi.y) / 2);
        }

        [Fact]
        public void CreateProfileGivesStationsLevelsAndGradientsOfTheHandCalculation()
        {
            CreateProfile();

            // mileage = plan length; ground on the plane; pipe bottom = ground - 1.5 m cover - 0.315 m casing
            var nodes = Profile();
            // Mileage J1→J2→J3 is 0, 100 and 200. The ground follows `Plane`. Gradients are
            // (99.185−98.185)/100 = 0.01 and (101.185−99.185)/100 = 0.02.
            Assert.Equal(new[] { 0.0, 100, 200 }, nodes.Select(n => n.Mileage));
            Assert.Equal(new[] { 100.0, 101, 103 }, nodes.Select(n => n.CurrentGroundLevel), new Tol(1e-9));
            Assert.Equal(new[] { 98.185, 99.185, 101.185 }, nodes.Select(n => n.Sec2.BottomLevel), new Tol(1e-9));
            Assert.Equal(new[] { 0.01, 0.02 }, nodes.Take(2).Select(n => n.Gradient), new Tol(1e-9));
            Assert.Equal(new[] { 100.0, 101, 103 }, main.nodes.Select(n => n.designGroundLevel), new Tol(1e-9));   // calNodeGroundLevel
            Assert.Single(Ui.Field<System.Collections.IList>(Pipes.dwgPipes.pipe2ZD[main], "branchPipes"));
            Assert.Single(Ui.Field<System.Collections.IList>(Pipes.dwgPipes.pipe2ZD[main], "crossPipes"));
            Assert.Contains("200.000", Texts());
            Assert.Contains("103.000", Texts());

            // server not running: the code's own message, the profile stays
            server.Stop();
            // The message capture is armed before the action that shows the message box. Calling
            // `msg()` afterwards returns the text it showed.
            var msg = Ui.AnswerMessage();
            plan.Input.Enqueue(MxDrawInput.Pick(50, 0));
            plan.Input.Enqueue(MxDrawInput.Enter());
            Ui.Call(form, "bbiCreateZD_ItemClick", null, null);
            Assert.Equal("连接服务器失败,请稍后重试！", msg());
            // The failed request leaves the earlier three-node profile in place.
            Assert.Equal(3, Profile().Count);
        }

        [Fact]
        public void ProfileEditingJobsChangeTheProfile()
        {
            CreateProfile();

            // 管段数据: an empty field is refused; a gradient of 10.123‰ from J1 moves J2 to 98.185 + 1.0123
            Run(zd, CommandId.CI_EditZD, NodeAt(0));
            var edit = FormZDEdit.getInstance();
            var gradient = Ui.Field<TextBox>(edit, "txbGradient");
            // With the gradient field empty, OK must be refused, with a message that names 坡度.
            gradient.Text = "";
            var msg = Ui.AnswerMessage();
            Ui.Call(edit, "btnOK_Click", null, EventArgs.Empty);
            Assert.Contains("坡度", msg());
            Ui.Field<CheckBox>(edit, "chkUseGradient").Checked = true;
            edit.Gradient = 10.123;
            Ui.Call(edit, "btnOK_Click", null, EventArgs.Empty);
            // 10.123‰ over 100 m raises J2 by 1.0123, so 98.185 becomes 99.1973.
            Assert.Equal(99.1973, Profile()[1].Sec1.BottomLevel, 9);

            // 坡度圆整: the gradient rounds to 10‰ and J2 follows it
            Ui.Answer<FormZDEditRange>(f => f.DialogResult = DialogResult.OK);
            // The range dialog is accepted unchanged. 10.123‰ rounds to 10‰, so J2 returns to
            // 98.185 + 1.0 = 99.185.
            Run(zd, CommandId.CI_GradientNeat);
            Assert.Equal(0.010, Profile()[0].Gradient, 9);
            Assert.Equal(99.185, Profile()[1].Sec1.BottomLevel, 9);

            // 检查室 增加 at J2
            Ui.Answer<FormCheckRoom>(f => f.DialogResult = DialogResult.OK);
            Run(zd, CommandId.CI_AddCheckRoom, NodeAt(1));
            Assert.Equal(2.5, main.nodes[1].checkrooms.Single().left);

            // 节点 增加 40 m after J1: a node at mileage 40 in plan and profile
            Ui.Answer<FormZDAddNode>(f => { f.Offset = 40; f.DialogResult = DialogResult.OK; });
            Run(zd, CommandId.CI_AddNode, NodeAt(0));
            // J1 lies at the origin and J1→J2 runs along x, so the new node's plan x equals its
            // offset of 40.
            Assert.Equal(new[] { 0.0, 40, 100, 200 }, Profile().Select(n => n.Mileage));
            Assert.Equal(40, main.nodes[1].vertex.position.x, 6);

            // 节点 删除 it again
            Run(zd, CommandId.CI_DelNode, NodeAt(1));
            Assert.Equal(new[] { 0.0, 100, 200 }, Profile().Select(n => n.Mileage));
        }

        string[] LayoutTexts()
        {
            // Texts are read on layout 纵断, and the model layout is made current again so later
            // commands work in the model.
            zd.SetCurrentLayout("纵断");
            var texts = Texts();
            zd.SetCurrentLayout("模型");
            return texts;
        }

        /// <summary>a pick on the first text (its middle) or curve (30% along) of the profile block `id`, zoomed in there</summary>
        MxDrawInput On(long id)
        {
            var b = (MxDrawBlockReference)zd.ObjectIdToObject(id);
            for (var it = b.BlockTableRecord.NewIterator(); !it.Done(); it.Step(true, true))
            {
                var e = it.GetEntity();
                if (e is MxDrawText || e is MxDrawCurve)
                {
                    e.GetBoundingBox(out MxDrawPoint lo, out MxDrawPoint hi);
                    // Curve picks land 30% along the curve rather than at an end, where
                    // neighbouring entities could be hit. Adding the block position converts the
                    // block-local point into drawing coordinates.
                    var p = e is MxDrawCurve c ? c.GetPointAtDist2(c.GetLength2() * 0.3) : new MxDrawPoint { x = (lo.x + hi.x) / 2, y = (lo.y + hi.y) / 2 };
                    zd.ZoomWindow(p.x + b.Position.x - 1, p.y + b.Position.y - 1, p.x + b.Position.x + 1, p.y + b.Position.y + 1);   // zoomed in, as a user would
                    return MxDrawInput.Pick(p.x + b.Position.x, p.y + b.Position.y);
                }
            }
            // A block with neither text nor curve yields no pick.
            return null;
        }

        /// <summary>
        /// Width of an entity's bounding box, used to compare a check room before and after
        /// editing.
        /// </summary>
        double Width(long id)
        {
            ((MxDrawEntity)zd.ObjectIdToObject(id)).GetBoundingBox(out MxDrawPoint lo, out MxDrawPoint hi);
            return hi.x - lo.x;
        }

        MxDrawCircle[] Circles()
        {
            var list = new List<MxDrawCircle>();
            for (var it = ((MxDrawDatabase)zd.GetDatabase()).CurrentSpace().NewIterator(); !it.Done(); it.Step(true, true))
                if (it.GetEntity() is MxDrawCircle c && c.Radius == 10) list.Add(c);
            return list.ToArray();
        }

        /// <summary>the first entity inside a profile block that matches, and the block</summary>
        T Find<T>(Func<T, bool> match, out MxDrawBlockReference block) where T : MxDrawEntity
        {
            for (var it = ((MxDrawDatabase)zd.GetDatabase()).CurrentSpace().NewIterator(); !it.Done(); it.Step(true, true))
                if ((block = it.GetEntity() as MxDrawBlockReference) != null)
                    for (var inner = block.BlockTableRecord.NewIterator(); !inner.Done(); inner.Step(true, true))
                        if (inner.GetEntity() is T t && match(t)) return t;
            block = null;
            return null;
        }

        /// <summary>
        /// Shorthand for reading a private field of the main pipe's profile drawing.
        /// </summary>
        T Zd<T>(string name) => Ui.Field<T>(Pipes.dwgPipes.pipe2ZD[main], name);

        [Fact]
        public void CheckRoomIsEditedAndDeleted()
        {
            CreateProfile();
            Ui.Answer<FormCheckRoom>(f => f.DialogResult = DialogResult.OK);
            Run(zd, CommandId.CI_AddCheckRoom, NodeAt(1));
            // `Single` also checks that adding the room created exactly one room entry.
            var room = Zd<Dictionary<long, CheckRoom>>("id2CheckRoom").Single();
            double width = Width(room.Key);

            // 编辑: the right side made 4 m, the room drawn 6.5 m wide instead of 5
            Ui.Answer<FormCheckRoom>(f => { f.Right = 4; ((Button)f.AcceptButton).PerformClick(); });
            Run(zd, CommandId.CI_MoveCheckRoom, On(room.Key));
            Assert.Equal(4, main.nodes[1].checkrooms.Single().right);
            room = Zd<Dictionary<long, CheckRoom>>("id2CheckRoom").Single();
            // Widths are compared as a ratio, so the drawing scale drops out. The room spans 5 m
            // before and 6.5 m after, with the right side going from 2.5 to 4.
            Assert.Equal(6.5 / 5, Width(room.Key) / width, 9);

            // 删除
            Run(zd, CommandId.CI_DelCheckRoom, On(room.Key));
            Assert.Empty(main.nodes[1].checkrooms);
            Assert.Empty(Zd<Dictionary<long, CheckRoom>>("id2CheckRoom"));
        }

        [Fact]
        public void SupportsCollisionAndElbowRadius()
        {
            CreateProfile();

            // 架空支架 after J1: two at 10 m, then every 30 m up to J2 (100 m): offsets 10, 20, 50, 80
            Ui.Answer<FormZDAddNodeZJ>(f =>
            {
                var grid = Ui.Field<DataGridView>(f, "dgvIntervals");
                grid.Rows.Add(10.0, 2);
                grid.Rows.Add(30.0, 0);
                f.DialogResult = DialogResult.OK;
            });
            Run(zd, CommandId.CI_AddNodeZJ, NodeAt(0));
            // Two supports at 10 m give 10 and 20. Repeats every 30 m give 50 and 80, and the next
            // one, at 110, lies past J2 at 100.
            Assert.Equal(new[] { 10.0, 20, 50, 80 }, main.nodes[0].JKZJoffset);
            Assert.Contains("4/J1", Texts());

            // 架空支架 after J2 with only a repeat interval as long as J2-J3 (100 m): none there
            Ui.Answer<FormZDAddNodeZJ>(f =>
            {
                Ui.Field<DataGridView>(f, "dgvIntervals").Rows.Add(100.0, 0);
                f.DialogResult = DialogResult.OK;
            });
            Run(zd, CommandId.CI_AddNodeZJ, NodeAt(1));
            // The first repeat would land at 100, the end of J2→J3 itself, so no support is
            // placed.
            Assert.Empty(main.nodes[1].JKZJoffset);

            // 碰撞检查: the rain pipe 30 m after J1 (top 99) cuts through the heat pipe (98.485..98.8): a red circle
            // (checked twice: the first mark is replaced, not doubled)
            for (int i = 0; i < 2; i++)
            {
                Ui.Answer<FormCollision>(f => f.DialogResult = DialogResult.OK);
                Run(zd, CommandId.CI_Collision);
            }
            // Heat pipe bottom at 30 m is 98.185 + 0.01×30 = 98.485, and its top is that plus
            // 0.315 = 98.8. `Single` checks that running the command twice leaves one mark.
            Assert.Equal(MCAD_COLOR.mcRed, Circles().Single().colorIndex);

            // double-click the elbow text at J2 (90° R=1.5D): made R=3D
            var text = Find<MxDrawText>(t => t.TextString.Contains(" R="), out MxDrawBlockReference elbow);
            Assert.Equal("90%%D R=1.5D", text.TextString);
            text.GetBoundingBox(out MxDrawPoint lo, out MxDrawPoint hi);
            Ui.Answer<FormPileEdit>(f => { Ui.Field<TextBox>(f, "txbMultiple").Text = "3"; ((Button)f.AcceptButton).PerformClick(); });
            // The window's mouse handler is invoked directly on the profile control, at the centre
            // of the elbow text.
            Ui.Call(form, "dwgViewZD_MouseEvent", zd, new AxMxDrawXLib._DMxDrawXEvents_MouseEventEvent(4, (lo.x + hi.x) / 2, (lo.y + hi.y) / 2));
            // The text object captured before the edit is read again, so the edit must update this
            // entity in place.
            Assert.Equal("90%%D  R=3D", text.TextString);
        }

        [Fact]
        public void LayoutMakesASheetPerFrameWithItsLegend()
        {
            CreateProfile();
            // The frame drawing is loaded as block 图框 before the Clip_A3 frames are inserted.
            plan.InsertBlock(InsertFrame.frameDwg, "图框");
            foreach (var (x, scale) in new[] { (-10.0, 0.3), (50.0, 0.4) })   // frames around J1-J2 and J2-J3
            {
                var clip = ((MxDrawDatabase)plan.GetDatabase()).CurrentSpace().InsertBlock(x, -10, "Clip_A3", scale, 0);
                // Frames are registered in `Pipes.dwgPipes.frame`, where the layout command looks
                // for them.
                Pipes.dwgPipes.frame.Add(new ObjectId(clip.ObjectID));
            }

            // 自动分图: a profile sheet per frame on the layout 纵断
            Ui.Answer<FormZDLayoutSetting>(f => f.DialogResult = DialogResult.OK);
            Run(zd, CommandId.CI_CreateLayoutZD);
            var sheets = Pipes.dwgPipes.finalZDs;
            // Each sheet holds the nodes inside its frame. J2 at mileage 100 ends the first sheet
            // and starts the second.
            Assert.Equal(new[] { "0,100", "100,200" }, sheets.Select(z => string.Join(",", Ui.Field<List<ZDNode>>(z, "nodes").Select(n => n.Mileage))));

            Assert.Contains("200.000", LayoutTexts());
            // Before 图例 runs, the layout has no legend.
            Assert.DoesNotContain("图  例", LayoutTexts());

            // 图例
            Run(zd, CommandId.CI_AddLabelZD);
            Assert.Contains("图  例", LayoutTexts());

            // 自动分图 again, cancelled: the sheets and their drawings stay
            Ui.Answer<FormZDLayoutSetting>(f => f.DialogResult = DialogResult.Cancel);
            Run(zd, CommandId.CI_CreateLayoutZD);
            // Cancelling the dialog must keep both sheets and their drawings.
            Assert.Equal(2, sheets.Count);
            Assert.Contains("200.000", LayoutTexts());
        }

        [Fact]
        public void GroundEditsChangeTheGroundAndDesignLines()
        {
            CreateProfile();

            // 现状高程 cancelled: the design line stays as it was
            var design = main.designGndLine;
            Ui.Answer<FormGround>(f => f.DialogResult = DialogResult.Cancel);
            Run(plan, CommandId.CI_EditGroundZD, MxDrawInput.Pick(25, 0));
            // `Assert.Same` checks that the line object is not even replaced when the dialog is
            // cancelled.
            Assert.Same(design, main.designGndLine);

            // 现状高程: the ground point 25 m after J1 raised by 1 m; after 现状地形 (refresh) and 生成纵断 the profile's ground line follows
            Ui.Answer<FormGround>(f =>
            {
                // The grid row whose second cell reads "25" is the ground point 25 m after J1, at
                // plan (25,0), where the ground is 100.25.
                var row = Ui.Field<DataGridView>(f, "dgvPoints").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "25");
                row.Cells[2].Value = "101.25";
                ((Button)f.AcceptButton).PerformClick();
            });
            Run(plan, CommandId.CI_EditGroundZD, MxDrawInput.Pick(25, 0));
            // The "R" keystroke answers the landform command's prompt so the terrain is rebuilt
            // from the edited point.
            Run(plan, CommandId.CI_CreateLandform, MxDrawInput.String("R"));
            Run(plan, CommandId.CI_CreateLayoutZD, MxDrawInput.Pick(25, 0), MxDrawInput.Enter());
            // 100.25 raised by 1 gives 101.25.
            Assert.Equal(101.25, Zd<List<double[]>>("currentGroundLine").Single(p => p[0] == 25)[1], 9);

            // 设计高程: the grid filled from the terrain (calNodeGroundLevel), J2 raised to 102: the design line and J2's cover follow
            string[] fetched = null;
            Ui.Answer<FormDesignGroundLevel>(f =>
            {
                var grid = Ui.Field<DataGridView>(f, "dgvData");
                // Both cells are zeroed before the fetch, so `fetched` can only hold values
                // computed from the terrain.
                grid.Rows[0].Cells[1].Value = grid.Rows[1].Cells[1].Value = "0";
                Ui.Call(f, "btnGetCurrentGdl_Click", null, EventArgs.Empty);
                fetched = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
                grid.Rows[1].Cells[1].Value = "102";
                Ui.Field<Button>(f, "btnOK").PerformClick();
            });
            Run(plan, CommandId.CI_EditPlanningGroundline, MxDrawInput.Pick(25, 0));
            // Fetched levels match `Plane` at the three nodes: 100, 101 and 103.
            Assert.Equal(new[] { "100.0000", "101.0000", "103.0000" }, fetched);
            Assert.Equal(102, Profile()[1].DesignGroundLevel, 9);
            Assert.Equal(new[] { 100.0, 102, 103 }, Zd<List<double[]>>("designGroundLine").Select(p => p[1]), new Tol(1e-9));
            // A 1 m rise in J2's ground level changes its `h1` from 1500 to 2500.
            Assert.Equal(2500, main.nodes[1].h1, 9);

            // a level mistyped (not a number) leaves that node's level and cover as they were
            double h1 = main.nodes[2].h1;
            Ui.Answer<FormDesignGroundLevel>(f =>
            {
                // "1o3" is not a number, so node 2 must keep its level of 103 and its `h1`.
                Ui.Field<DataGridView>(f, "dgvData").Rows[2].Cells[1].Value = "1o3";
                Ui.Field<Button>(f, "btnOK").PerformClick();
            });
            Run(plan, CommandId.CI_EditPlanningGroundline, MxDrawInput.Pick(25, 0));
            Assert.Equal(new[] { 103, h1 }, new[] { main.nodes[2].designGroundLevel, main.nodes[2].h1 });
        }

        [Fact]
        public void AttachmentsAreAddedMovedCopiedAndDeleted()
        {
            CreateProfile();
            var drawing = Pipes.dwgPipes.pipe2ZD[main];
            // The profile y of the pipe line's second vertex is the height at which every pick in
            // this test is made.
            double y = Zd<MxDrawPolyline>("pipeLine").GetPointAt(1).y;
            // Converts a mileage into a profile point through the drawing's private `GetX`.
            MxDrawInput At(double mileage) => MxDrawInput.Point((double)Ui.Call(drawing, "GetX", mileage), y);
            Dictionary<long, Fitting> Fits() => Zd<Dictionary<long, Fitting>>("id2Fitting");

            // 增加: the picker's first block 30 m after J1, on the profile and on the plan pipe
            Run(zd, CommandId.CI_AddAttachment, At(30));
            var fit = main.nodes[0].fittings.Single();
            Assert.Equal(30, fit.offset, 6);
            Assert.Single(Fits());
            // The attachment also appears on the plan as a block reference.
            Assert.IsType<MxDrawBlockReference>(plan.ObjectIdToObject(fit.plane.id));

            // 移动 it 10 m on; 复制 it 20 and 30 m on; 删除 the first
            Run(zd, CommandId.CI_MoveFitting, On(Fits().Single().Key), MxDrawInput.Enter(), At(30), At(40));
            Assert.Equal(40, main.nodes[0].fittings.Single().offset, 6);
            // Copies use base 40 with targets 60 and 70, keeping the original, so three fittings
            // result.
            Run(zd, CommandId.CI_CopyFitting, On(Fits().Single().Key), MxDrawInput.Enter(), At(40), At(60), At(70));
            Assert.Equal(new[] { 40.0, 60, 70 }, main.nodes[0].fittings.Select(f => f.offset).OrderBy(o => o), new Tol(1e-6));
            Assert.Equal(3, Fits().Count);
            // The fitting below 50 is the one at 40.
            Run(zd, CommandId.CI_DelFitting, On(Fits().First(f => f.Value.offset < 50).Key), MxDrawInput.Enter());
            Assert.Equal(new[] { 60.0, 70 }, main.nodes[0].fittings.Select(f => f.offset).OrderBy(o => o), new Tol(1e-6));
            Assert.Equal(2, Fits().Count);
        }

        /// <summary>
        /// Sends a GET when `body` is null and a POST otherwise. Error responses are read from the
        /// `WebException`, so their status codes can be asserted.
        /// </summary>
        static string Post(string url, string body, string contentType, out HttpStatusCode status)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = body == null ? "GET" : "POST";
            req.ContentType = contentType;
            req.Headers.Add("Authorization", "Bearer ");
            if (body != null) { var b = Encoding.UTF8.GetBytes(body); req.GetRequestStream().Write(b, 0, b.Length); }
            HttpWebResponse resp;
            try { resp = (HttpWebResponse)req.GetResponse(); } catch (WebException e) { resp = (HttpWebResponse)e.Response; }
            status = resp.StatusCode;
            using (var r = new StreamReader(resp.GetResponseStream())) return r.ReadToEnd();
        }

        [Fact]
        public void ServerAnswersNodeGroundLevelsAndReportsFailuresInTheClientsEnvelope()
        {
            string url = server.Prefixes.First();
            var one = new JsonPipe();
            // One node at (100,0) over the same 49 ground points, so the expected level is
            // Plane(100,0) = 101.
            one.jsonNodes.Add(new JsonNode { position = new devDept.Geometry.Point3D(100, 0, 0) });
            for (int x = -50; x <= 250; x += 50)
                for (int y = -50; y <= 250; y += 50)
                    one.gndPts.g_Pts = (one.gndPts.g_Pts ?? new devDept.Geometry.Point3D[0]).Concat(new[] { new devDept.Geometry.Point3D(x, y, Plane(x, y)) }).ToArray();
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(one);

            // The `hpipe/cad` route wraps its answer in an envelope whose code "0" means success,
            // with the level in `data`.
            var rec = Newtonsoft.Json.JsonConvert.DeserializeObject<ReCordData>(StaticFunctions.HttpPost(url + "hpipe/cad/calNodeGroundLevel", json, null));
            Assert.Equal("0", rec.code);
            Assert.Equal(101, Newtonsoft.Json.JsonConvert.DeserializeObject<double>(rec.data.ToString()), 9);
            // The `Home` route returns the bare number without an envelope.
            Assert.Equal(101, Newtonsoft.Json.JsonConvert.DeserializeObject<double>(StaticFunctions.HttpPost(url + "Home/CalNodeGroundLevel", json)), 9);

            // Malformed JSON still gets an envelope back, with code "1" and the server's failure
            // message.
            rec = Newtonsoft.Json.JsonConvert.DeserializeObject<ReCordData>(StaticFunctions.HttpPost(url + "hpipe/cad/cal", "{not json", null));
            Assert.Equal("1", rec.code);
            Assert.Equal("纵断计算失败", rec.msg);

            // A GET on the calculation route is rejected with 405, and an unknown `hpipe/cad` path
            // gets 404.
            Post(url + "hpipe/cad/cal", null, null, out HttpStatusCode status);
            Assert.Equal(HttpStatusCode.MethodNotAllowed, status);
            Post(url + "hpipe/cad/other", "{}", "application/json", out status);
            Assert.Equal(HttpStatusCode.NotFound, status);
        }
    }
}
