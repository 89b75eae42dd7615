/*
 * Drives the plan-annotation commands of the main window end to end on a drawing built in code.
 * Drawing lays out pipes, a pile, a crossing, a valve and frames on the window's control and on
 * the shared Pipes.dwgPipes model. Click then queues the prompt answers and presses a ribbon
 * button, so the command consumes them while the click runs. Assertions read the results back
 * through the object ids the commands store on nodes, pipes and the frame list, and through block
 * texts. Modal forms and message boxes are answered by handlers registered with Ui.Answer or
 * Ui.AnswerMessage before the action that opens them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxMxDrawXLib;
using DevExpress.XtraBars;
using MxDrawXLib;
using RaldaVel;
using Xunit;

namespace HpipeCAD.Tests
{
    /// <summary>
    /// plan annotation (平面标注) on a drawing made here: main pipe 1 J1(20,100) J2(150,100) J3(250,200) J4(550,200) J5(650,100),
    /// branch 1-1 from J2 down to (150,30) and on to (300,30), an extra pile 50 m after J3, a crossing line at x = 500,
    /// a valve (阀门) on J4's segment at (600,150); frames A3 (scale 1) with the clip's lower-left corner at (0,0) and (400,0)
    /// (clips 390 x 287). Data files: blk\图框类型.dwg and blk\附件类型.dwg beside the program.
    /// </summary>
    public class AnnotationTests
    {
        /// <summary>
        /// Set afresh by Drawing in each test: the main window, its drawing control and the two
        /// pipes built on it.
        /// </summary>
        FormMain form;
        AxMxDrawX cad;
        Pipe main, branch;

        static MxDrawPoint P(double x, double y) => new MxDrawPoint { x = x, y = y };

        MxDrawDatabase Db => cad.GetDatabase();

        /// <summary>
        /// Answers go into the control's input queue before the button is pressed, because the
        /// command reads its prompts from that queue during PerformClick. DoEvents then lets
        /// messages posted by the command be handled before the assertions run. Inputs the command
        /// leaves unread stay queued for the next click.
        /// </summary>
        void Click(string button, params MxDrawInput[] input)
        {
            foreach (var i in input) cad.Input.Enqueue(i);
            Ui.Field<BarButtonItem>(form, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// A polyline on the 热力管道 layer is registered in horizonal and id2pipe, with one node per
        /// vertex and the section only on the first node. With no connect, nodes are named J1, J2
        /// and so on. With a parent named J2 they are J2, J2-1, J2-2, using i / 2 as the suffix (i
        /// = 4 gives J2-2). A connected pipe is also added to its parent node's children.
        /// </summary>
        Pipe AddPipe(string name, Node connect, params double[] xy)
        {
            var pts = new MxDrawPoints();
            for (int i = 0; i < xy.Length; i += 2) pts.Add(xy[i], xy[i + 1], 0);
            var pl = Db.CurrentSpace().AddPolyline2(pts, Pipes.dwgPipes.pipewidth);
            pl.Layer = Pipes.dwgPipes.layer["热力管道"];
            var pipe = new Pipe { name = name, medium = "热水", connect = connect };
            pipe.horizonal.Add(new ObjectId(pl.ObjectID));
            var section = new Section { name = "热水直埋", diameter = 200, dw = 315 };
            for (int i = 0; i < xy.Length; i += 2)
                pipe.nodes.Add(new Node(P(xy[i], xy[i + 1])) { name = connect == null ? "J" + (i / 2 + 1) : i == 0 ? connect.name : connect.name + "-" + i / 2, parent = pipe, section = i == 0 ? section : null });
            connect?.children.Add(pipe);
            Pipes.dwgPipes.pipes.Add(pipe);
            Pipes.dwgPipes.id2pipe.Add(new ObjectId(pl.ObjectID), pipe);
            return pipe;
        }

        /// <summary>a frame placed the way the 插入图框 drag does it (clip block, xdata, layer, frame list)</summary>
        void AddFrame(double x, double y)
        {
            // The frame drawing is loaded as block 图框 before Clip_A3 is referenced below.
            cad.InsertBlock(InsertFrame.frameDwg, "图框");
            // The clip's insertion point sits 25 left of and 5 below the frame's point: a frame at
            // (400, 0) puts it at (375, -5), the same x the insert-command test expects.
            var clip = Db.CurrentSpace().InsertBlock(x - 25, y - 5, "Clip_A3", 1, 0);
            clip.SetxDataString("Annotation", 0, "切图框");
            clip.Layer = Pipes.dwgPipes.layer["图框"];
            Pipes.dwgPipes.frame.Add(new ObjectId(clip.ObjectID));
        }

        void Drawing(bool frames = true)
        {
            // the frame dialog is one per process and a main window closed by an earlier test disposes it
            typeof(InsertFrame).GetField("insertFrame", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            form = Ui.MainWindow();
            cad = Ui.Field<AxMxDrawX>(form, "dwgview");
            // Made current before anything is drawn, since the prompts and selection sets the
            // commands use act on the control last made current.
            cad.MakeCurrentOcx();
            // Pipes.dwgPipes is static, so replacing it keeps one test's pipes, frames and ids out
            // of the next.
            Pipes.dwgPipes = new Pipes();
            // J2-J3 rises at 45°, J3-J4 is flat and J4-J5 falls at 45°, giving bends of 45° at J2,
            // J3 and J4.
            main = AddPipe("1", null, 20, 100, 150, 100, 250, 200, 550, 200, 650, 100);
            // The branch leaves J2 (150, 100), runs down to (150, 30) and turns 90° towards (300,
            // 30).
            branch = AddPipe("1", main.nodes[1], 150, 100, 150, 30, 300, 30);
            // Fifty along J3-J4 from J3 (250, 200) puts this pile at (300, 200).
            main.nodes[2].piles.Add(new Pile { offset = 50 });
            var dash = Db.CurrentSpace().AddLine(500, 150, 500, 250);
            main.nodes[3].crosses.Add(new Cross { name = "给水", size = "300", dashline = new ObjectId(dash.ObjectID) });
            cad.InsertBlock(FormAttachMent.fitDwg, "附件");
            // (550, 200) and (650, 100) average to (600, 150). The rotation -π/4 follows the J4-J5
            // segment, and the offset 50√2 is half of its 100√2 length, measured from J4.
            var valve = Db.CurrentSpace().InsertBlock(600, 150, "阀门", 5, -System.Math.PI / 4);
            main.nodes[3].fittings.Add(new Fitting { name = "阀门", offset = 50 * System.Math.Sqrt(2), plane = new ObjectId(valve.ObjectID) });
            // The clips span x 0..390 and 400..790 over y 0..287. J1 to J3 fall in the first
            // frame, J4, J5 and the valve in the second, and J3-J4 crosses the gap.
            if (frames) { AddFrame(0, 0); AddFrame(400, 0); }
        }

        /// <summary>
        /// Reads only the texts of the reference's block definition, in stored order; attribute
        /// values on the reference itself are not seen here, which is why the north pointer is read
        /// through AttributeItem.
        /// </summary>
        static string[] Texts(MxDrawBlockReference br)
        {
            var texts = new List<string>();
            for (var it = br.BlockTableRecord.NewIterator(); !it.Done(); it.Step())
                if (it.GetEntity() is MxDrawText t) texts.Add(t.TextString);
            return texts.ToArray();
        }

        [Fact]
        public void InsertFrameMakesAClipFramePerPoint()
        {
            Drawing(frames: false);
            // Each queued point places one frame and Cancel ends the command; each clip lands at x
            // - 25, giving -25 and 375.
            Click("bbiLayFrame", MxDrawInput.Point(0, 0), MxDrawInput.Point(400, 0), MxDrawInput.Cancel());
            var clips = Pipes.dwgPipes.frame.Select(id => (MxDrawBlockReference)cad.ObjectIdToObject(id.id)).ToList();
            Assert.Equal(new[] { "Clip_A3", "Clip_A3" }, clips.Select(c => c.GetBlockName()));
            Assert.Equal(new[] { -25.0, 375 }, clips.Select(c => c.Position.x));
            Assert.All(clips, c => Assert.Equal("_TK", c.Layer));
        }

        [Fact]
        public void InsertFrameAlignedToAPickedPipeTurnsWithItsSegment()
        {
            Drawing(frames: false);
            // while the command waits for the point (inside a message loop, as in the program): 选取对齐管线,
            // a pick on J2-J3 (45°), the frame's point, then Esc twice
            var host = new Form();
            var start = new Timer { Interval = 20 };
            var user = new Timer { Interval = 20 };
            // host.Close runs only after Click returns, and that ends Application.Run below.
            start.Tick += (s, e) => { start.Stop(); Click("bbiLayFrame"); host.Close(); };
            user.Tick += (s, e) =>
            {
                // The private waiting flag tells when the command sits in its point prompt;
                // stopping the timer first keeps the inputs from being queued twice.
                if (!Ui.Field<bool>(cad, "waiting")) return;
                user.Stop();
                Ui.Field<Button>(Ui.Field<InsertFrame>(form, "formInsertFrame"), "catchButton").PerformClick();
                // (200, 150) is the midpoint of J2 (150, 100) and J3 (250, 200), a segment at
                // atan2(100, 100) = π/4, which the clip's rotation must match.
                foreach (var i in new[] { MxDrawInput.Pick(200, 150), MxDrawInput.Point(0, 0), MxDrawInput.Cancel(), MxDrawInput.Cancel() })
                    cad.Input.Enqueue(i);
            };
            host.Shown += (s, e) => { start.Start(); user.Start(); };
            Application.Run(host);
            var clip = (MxDrawBlockReference)cad.ObjectIdToObject(Pipes.dwgPipes.frame.Single().id);
            Assert.Equal(System.Math.PI / 4, clip.Rotation, 6);
        }

        [Fact]
        public void OneClickDimensionsNodesPilesCrossingsSectionsAndFlow()
        {
            Drawing();
            // Enter with no frame picked still dimensions J1-J2 in the first frame, as the
            // assertions below expect.
            Click("bbiPMDim", MxDrawInput.Enter());
            // node dimension J1-J2 and labels
            var dim = (MxDrawDimAligned)cad.ObjectIdToObject(main.nodes[0].dimension.id);
            Assert.Equal(20, dim.XLine1Point.x); Assert.Equal(150, dim.XLine2Point.x);
            Assert.NotNull(cad.ObjectIdToObject(main.nodes[1].dimangular.id));
            // piles: start, bends, end, the extra one
            Assert.Equal(new[] { "1", "2", "3", "5", "6" }, main.nodes.Select(n => n.pile.name));
            var pile = (MxDrawBlockReference)cad.ObjectIdToObject(main.nodes[2].piles[0].dimension.id);
            Assert.Contains("R4", Texts(pile));
            var cross = (MxDrawBlockReference)cad.ObjectIdToObject(main.nodes[3].crosses[0].dimension.id);
            Assert.Contains("给水φ300", Texts(cross));
            Assert.Equal(250, cross.Position.y, 6);     // read from bottom to top: hung on the dash's upper end
            Assert.NotEmpty(main.nodes[0].symbol);
            // The flow block carries two texts, one 供 and one 回, each with DN and the section
            // diameter 200.
            var flow = (MxDrawBlockReference)cad.ObjectIdToObject(main.nodes[0].pipedim[0].id);
            Assert.Equal(new[] { "DN200 供", "DN200 回" }, Texts(flow));
        }

        /// <summary>
        /// 'as' turns an object of another type into null instead of throwing; the deletion asserts
        /// expect null for removed objects.
        /// </summary>
        T Get<T>(ObjectId id) where T : class => cad.ObjectIdToObject(id.id) as T;

        [Fact]
        public void DeleteFrameRemovesOnlyThePickedFrame()
        {
            Drawing();
            var second = Pipes.dwgPipes.frame[1];
            // (0, 100) lies on the left edge of the first clip, so only that frame is picked, and
            // Enter ends the selection.
            Click("bbiDelFrame", MxDrawInput.Pick(0, 100), MxDrawInput.Enter());
            Assert.Equal(new[] { second }, Pipes.dwgPipes.frame);
            Assert.NotNull(Get<MxDrawBlockReference>(second));
        }

        [Fact]
        public void NorthPointerAndLegend()
        {
            Drawing();
            Click("bbiNorthPointer", MxDrawInput.Point(700, 250), MxDrawInput.Cancel());
            var north = Get<MxDrawBlockReference>(Pipes.dwgPipes.north.Single());
            Assert.Equal("指北针", north.GetBlockName());
            Assert.Equal("北", north.AttributeItem(0).TextString);

            // The legend command takes no input. Legends are found among all entities by their
            // Annotation xdata being 图例. Only the second frame holds the valve at (600, 150), so
            // one legend is expected, placed past x 400.
            Click("bbiAddLablePM");
            var legend = new MxDrawSelectionSet();
            legend.Select(MCAD_McSelect.mcSelectionSetAll, null, null, null);
            var legends = Enumerable.Range(0, legend.Count).Select(legend.Item).OfType<MxDrawBlockReference>()
                .Where(b => b.GetxDataString("Annotation", 0, out string a) && a == "图例").ToList();
            Assert.Equal(new[] { "图例", "阀门" }, Texts(legends.Single()));    // only the second frame holds a fitting
            Assert.True(legends[0].Position.x > 400);
        }

        [Fact]
        public void DeleteAndMoveChangeOnlyThePickedDimension()
        {
            Drawing();
            Click("bbiNodeDim", MxDrawInput.Enter());
            Click("bbiGHDim", MxDrawInput.Enter());
            var first = Get<MxDrawDimAligned>(main.nodes[0].dimension);
            var second = Get<MxDrawDimAligned>(main.nodes[1].dimension);
            var before = second.DimLinePoint;

            var pt = first.DimLinePoint;
            // The pick lands on the first dimension's line. The new point's x, 85, is (20 + 150) /
            // 2, J1-J2's midpoint; only y 60 must change, and the second dimension keeps its y.
            Click("bbiPQAndGHSMove", MxDrawInput.Pick(pt.x, pt.y), MxDrawInput.Point(85, 60), MxDrawInput.Cancel());
            Assert.Equal(60, first.DimLinePoint.y, 6);
            Assert.Equal(before.y, second.DimLinePoint.y);

            // (85, 60) now lies on the moved line, so only node 0's dimension goes, while its
            // other annotations stay.
            Click("bbiDeleteDimPM", MxDrawInput.Pick(85, 60), MxDrawInput.Enter());
            Assert.Null(Get<MxDrawDimAligned>(main.nodes[0].dimension));
            Assert.NotNull(Get<MxDrawDimAligned>(main.nodes[1].dimension));
            Assert.NotNull(Get<MxDrawBlockReference>(main.nodes[0].pipedim[0]));
        }

        /// <summary>
        /// Skips horizonal[0], the original polyline, and reads the first two vertices of each
        /// piece rounded to two places, so pieces compare with exact literals.
        /// </summary>
        static double[][] Lines(Pipe pipe, AxMxDrawX cad) => pipe.horizonal.Skip(1).Select(id => (MxDrawPolyline)cad.ObjectIdToObject(id.id))
            .Select(l => new[] { l.GetPointAt(0).x, l.GetPointAt(0).y, l.GetPointAt(1).x, l.GetPointAt(1).y }.Select(v => System.Math.Round(v, 2)).ToArray()).ToArray();

        [Fact]
        public void BreakAtFittingsAndRecover()
        {
            Drawing();
            var pipeLine = Get<MxDrawPolyline>(main.horizonal[0]);
            // Breaking hides the polyline rather than erasing it and adds one piece per segment.
            // J4-J5 is cut 3 each side of the valve along the -45° direction, so each coordinate
            // moves by 3 / √2 ≈ 2.12.
            Click("bbiCutPipeByAttachment");
            Assert.False(pipeLine.Visible);
            double d = System.Math.Round(3 / System.Math.Sqrt(2), 2);
            Assert.Equal(new[]
            {
                new[] { 20.0, 100, 150, 100 }, new[] { 150.0, 100, 250, 200 }, new[] { 250.0, 200, 550, 200 },
                new[] { 550.0, 200, 600 - d, 150 + d }, new[] { 600 + d, 150 - d, 650, 100 },
            }, Lines(main, cad));
            // The branch holds no fitting, so it is split only at its middle vertex into 2 pieces.
            Assert.Equal(2, Lines(branch, cad).Length);
            var pieces = main.horizonal.Skip(1).ToList();

            // Recovery shows the original again, erases every piece and leaves horizonal holding
            // the original id alone; the polyline keeps its 5 vertices.
            Click("bbiRecoverBreakPipe");
            Assert.True(pipeLine.Visible);
            Assert.Equal(new[] { new ObjectId(pipeLine.ObjectID) }, main.horizonal);
            Assert.All(pieces, id => Assert.Null(Get<MxDrawPolyline>(id)));
            Assert.Equal(5, pipeLine.NumVerts);
        }

        [Fact]
        public void LayoutHasAViewportPerFrame()
        {
            Drawing();
            Click("bbiCreateLayoutPM");
            var all = new MxDrawSelectionSet();
            all.Select(MCAD_McSelect.mcSelectionSetAll, null, null, null);
            // Viewports are told apart by ObjectName. The others' private view corners start at x
            // 0 and 400 and span 390, one clip each.
            var views = Enumerable.Range(0, all.Count).Select(all.Item).Where(e => e.ObjectName == "McDbViewport").ToList();
            Assert.Equal(3, views.Count);    // the first, empty one and one per frame
            var windows = views.Skip(1).Select(v => Ui.Field<MxDrawPoint[]>(v, "view")).ToList();
            Assert.Equal(new[] { 0.0, 400 }, windows.Select(w => w.Min(p => p.x)));
            Assert.All(windows, w => Assert.Equal(390, w.Max(p => p.x) - w.Min(p => p.x), 6));
        }

        [Fact]
        public void ElbowTableListsEachBend()
        {
            Drawing();
            // This pipe is straight, so it adds no bend even with the same name; the rows below
            // stay at five.
            AddPipe("1", null, 0, 250, 100, 250);    // a second pipe of the same name
            // The export dialog opens modally inside the command, so its answer is registered
            // first. The result window is then found by its caption and its grid read row by row.
            Ui.Answer<FormExportExcel>(f => Ui.Field<Button>(f, "m_btnExport").PerformClick());
            Click("bbiExportExcel");
            var table = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Excel");
            var rows = FindGrid(table).Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
            Assert.Equal(new[]
            {
                "序号 管线编号 节点编号 管径 弯头度数 (°) 数量",
                "1 1 J2 200 45 2", "2 1 J2-0 200 90 2", "3 1 J2-1 200 90 2", "4 1 J3 200 45 2", "5 1 J4 200 45 2",
            }, rows);
            table.Close();
        }

        /// <summary>
        /// Depth-first over child controls; the first DataGridView found wins, null when there is
        /// none.
        /// </summary>
        static DataGridView FindGrid(Control c) => c as DataGridView ?? c.Controls.Cast<Control>().Select(FindGrid).FirstOrDefault(g => g != null);

        [Fact]
        public void DoubleClickOnASectionSymbolRenumbersIt()
        {
            Drawing();
            Click("bbiCuttingSymbleDim", MxDrawInput.Enter());
            var symbol = Get<MxDrawBlockReference>(main.nodes[0].symbol[0]);
            // The edit form opens modally from the mouse handler, so its answer is set up before
            // the event.
            Ui.Answer<FormCutSymbolEdit>(f => { f.m_index = 7; f.DialogResult = DialogResult.OK; });
            Assert.Equal(25, symbol.Position.x);
            // The renumber must reach both texts of the symbol and the section itself.
            Ui.Call(form, "dwgview_MouseEvent", cad, new _DMxDrawXEvents_MouseEventEvent(4, 25, 113));    // on its upper tick
            Assert.Equal(new[] { "7", "7" }, Texts(symbol));
            Assert.Equal(7, main.nodes[0].section.index);
        }

        [Fact]
        public void DoubleClickOnAPileDimensionEditsItsBend()
        {
            Drawing();
            typeof(FormMain).Assembly.GetType("RaldaVel.Program").GetField("_MainForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, form);   // as Main sets it
            Click("bbiMileageDim", MxDrawInput.Enter());
            var bend = Get<MxDrawBlockReference>(main.nodes[2].pile.dimension);
            // The edit sets the bend to 30° with R=3D from m_multiple 3 and the name R3. The
            // message answer takes the box that follows it.
            Ui.Answer<FormPileEdit>(f => { f.m_name = "R3"; f.m_angle = 30; f.m_multiple = 3; f.DialogResult = DialogResult.OK; });
            var message = Ui.AnswerMessage();       // the profile is rebuilt afterwards: no terrain here
            Ui.Call(form, "dwgview_MouseEvent", cad, new _DMxDrawXEvents_MouseEventEvent(4, bend.Position.x, bend.Position.y));
            Assert.Equal(new[] { "X=200.000", "Y=250.000", "30%%D  R=3D", "R3" }, Texts(bend));
            Assert.Equal(3, main.nodes[2].pile.radius);
        }

        // ---- rules

        [Fact]
        public void DimensionsGoInThePickedFramesOnlyAndNoneWhenCancelled()
        {
            Drawing();
            // Cancel at the frame prompt must leave every node without a dimension.
            Click("bbiNodeDim", MxDrawInput.Cancel());
            Assert.All(main.nodes, n => Assert.False(ObjectId.IsValid(n.dimension)));

            // (790, 50) is on the right edge of the second clip (400..790). Only node 3's
            // dimension, J4-J5, lies wholly inside it; J3-J4 spans both frames and J5 ends the
            // pipe.
            Click("bbiNodeDim", MxDrawInput.Pick(790, 50), MxDrawInput.Enter());
            Assert.Equal(new[] { false, false, false, true, false }, main.nodes.Select(n => ObjectId.IsValid(n.dimension)));
        }

        [Fact]
        public void PileTextGivesCoordinatesBendAndName()
        {
            Drawing();
            Click("bbiMileageDim", MxDrawInput.Enter());
            var bend = Get<MxDrawBlockReference>(main.nodes[2].pile.dimension);
            // X and Y are swapped against the drawing: X=200 is J3's y and Y=250 its x. %%D is the
            // CAD text code for a degree sign, and R3 is R before the pile number 3.
            Assert.Equal(new[] { "X=200.000", "Y=250.000", "45%%D  R=5D", "R3" }, Texts(bend));
            var extra = Get<MxDrawBlockReference>(main.nodes[2].piles[0].dimension);
            // The extra pile at (300, 200) is written X=200.000 Y=300.000, with an empty bend
            // line.
            Assert.Equal(new[] { "X=200.000", "Y=300.000", "", "R4" }, Texts(extra));
            Assert.False(ObjectId.IsValid(branch.nodes[0].pile.dimension));    // a branch starts at its parent's pile
            // A branch pile takes the parent pile's number, 2, joined to the branch node's index
            // 1.
            Assert.Equal("2-1", branch.nodes[1].pile.name);
        }

        [Fact]
        public void LegendWithoutFramesOnlyTellsTheUser()
        {
            Drawing(frames: false);
            // Registered before the click; message() then returns the text the box was shown with.
            var message = Ui.AnswerMessage();
            Click("bbiAddLablePM");
            Assert.Equal("请先执行框选切图命令！", message());
        }

        [Fact]
        public void FrameListIsOrderedBySheetSize()
        {
            var f = new InsertFrame();
            // Each /n divides the number after A: A3/2 gives 3 / 2 = 1.5, and A3/2/4 gives 1.5 / 4
            // = 0.375.
            Assert.Equal(new[] { "A3", "A1.5", "A0.375" }, new[] { "A3", "A3/2", "A3/2/4" }.Select(n => (string)Ui.Call(f, "ConvertFrameTileFormat", n)));
        }
    }
}
