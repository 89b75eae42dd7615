/*
 * Drives the main window's plan-view ribbon handlers with scripted CAD input, then checks both the
 * pipe model in the static Pipes.dwgPipes and the entities left on named drawing layers. Every
 * test starts from Empty(), which resets the main window, the drawing and the pipe model; Drawn()
 * and Line3() build their drawings on top of it. The static pipe2ZD map is the only thing the
 * tools consult for a profile, so WithProfile and clearing the map decide whether
 * profile-dependent jobs run or refuse. The last group of tests calls the node, fitting and break
 * helpers directly on the simple pipe from Line3().
 */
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
    /// 平面绘制 jobs, run behind the sign-in check from their ribbon handlers with scripted CAD input.
    /// The drawing made by Drawn(): pipe 1 J0(0,0) J1(100,0) J2(160,60) J3(160,200); branch 2 on J1 down to (130,-140);
    /// pipe 3 (40,-60)-(60,50) crossing pipe 1.
    /// </summary>
    public class PlanViewTests
    {
        /// <summary>
        /// Set by Empty(); a test must reach Empty() directly or through Drawn() or Line3() before
        /// any helper touches these three fields.
        /// </summary>
        FormMain form;
        AxMxDrawX cad;
        PipeInfo info;

        /// <summary>
        /// Scripted inputs, consumed by the running tool in the order they are queued: P enters a
        /// point, Pick selects whatever lies at that point, Esc ends a tool and Enter confirms a
        /// selection.
        /// </summary>
        static MxDrawInput P(double x, double y) => MxDrawInput.Point(x, y);
        static MxDrawInput Pick(double x, double y) => MxDrawInput.Pick(x, y);
        static MxDrawInput Esc => MxDrawInput.Cancel();
        static MxDrawInput Enter => MxDrawInput.Enter();

        /// <summary>
        /// Runs one ribbon job with its whole input queued in advance, so the handler finds every
        /// point and pick it asks for.
        /// </summary>
        void Click(string item, params MxDrawInput[] input)
        {
            // Cleared first so inputs left over by a job that stopped early are not fed to the
            // next one.
            cad.Input.Clear();
            foreach (var i in input) cad.Input.Enqueue(i);
            // messages no test step reads (CreateZD: 请先生成三维地形 ...) are closed as a user would
            System.EventHandler others = (s, e) =>
            {
                // Only visible boxes still without a result are closed; boxes already answered by
                // Ui.AnswerMessage are left alone. The list is copied first because closing a form
                // changes Application.OpenForms while it is being enumerated.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None).ToList())
                    f.DialogResult = DialogResult.OK;
            };
            // Unsubscribed in the finally block, so a handler that throws does not leave the
            // closer attached for later tests.
            Application.Idle += others;
            try { Ui.Field<BarButtonItem>(form, item).PerformClick(); }
            finally { Application.Idle -= others; }
        }

        /// <summary>
        /// Single throws when no pipe or several pipes carry the name, so every lookup also checks
        /// that pipe names are unique.
        /// </summary>
        static Pipe PipeNamed(string name) => Pipes.dwgPipes.pipes.Single(p => p.name == name);
        static string[] Names(Pipe p) => p.nodes.Select(n => n.name).ToArray();

        /// <summary>
        /// Selects every entity in the current drawing and returns them by index, from 0 to Count -
        /// 1.
        /// </summary>
        static MxDrawEntity[] Ents()
        {
            var ss = new MxDrawSelectionSetClass();
            ss.Select(MCAD_McSelect.mcSelectionSetAll);
            return Enumerable.Range(0, ss.Count).Select(ss.Item).ToArray();
        }

        /// <summary>
        /// The layer name is compared exactly, so entities on any other layer are skipped.
        /// </summary>
        MxDrawEntity[] All(string layer) =>
            Ents().Where(e => e.Layer == layer).ToArray();

        /// <summary>a new drawing in the main window as Program.Main makes it (the tools reach it through Program.MainForm)</summary>
        const System.Reflection.BindingFlags Static = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;

        void Empty()
        {
            // The form singletons are cleared only when their form has been disposed, so the next
            // request for them builds a new form instead of returning a dead one.
            foreach (var single in new[] { typeof(PipeInfo).GetField("pipeInfo", Static), typeof(FormAttachMent).GetField("frmAttach", Static) })
                if ((single.GetValue(null) as Form)?.IsDisposed == true) single.SetValue(null, null);   // left by a main window closed before
            form = Ui.MainWindow();
            typeof(FormMain).Assembly.GetType("RaldaVel.Program").GetField("_MainForm", Static).SetValue(null, form);
            cad = Ui.Field<AxMxDrawX>(form, "dwgview");
            info = Ui.Field<PipeInfo>(form, "pInfo");
            // A new model replaces the static one, so pipes from an earlier test cannot be found
            // by name in this one.
            Pipes.dwgPipes = new Pipes();
            cad.NewFile();
        }

        void DrawPipe(string item, string pipe, string node, params MxDrawInput[] input)
        {
            // The drawing tools read the new pipe's name and its first node name from these two
            // boxes, so both are filled before the click.
            info.txbPipeName.Text = pipe; info.txbNodeName.Text = node;
            if (item == "bbiDrawMainPipe") Ui.AnswerMessage(DialogResult.Yes);      // 是否将第一点作为管线起点？
            Click(item, input);
        }

        /// <summary>the profile of a pipe (生成纵断 needs the calculation server): the tools only ask whether it exists</summary>
        static void WithProfile(Pipe p) => Pipes.dwgPipes.pipe2ZD[p] = null;

        void Drawn()
        {
            Empty();
            DrawPipe("bbiDrawMainPipe", "1", "J0", P(0, 0), P(100, 0), P(160, 60), P(160, 200), Esc);
            // Branch 2 is only allowed on a pipe that has a profile, so pipe 1 is given one first.
            WithProfile(PipeNamed("1"));
            DrawPipe("bbiDrawCrossSub", "2", "1", Pick(100, 0), P(100, -80), P(130, -140), Esc);
            // Cleared again so tests start with no pipe having a profile; BranchNeedsTheProfile
            // and NodesAddBatchMoveDelete expect the refusal messages that follow from this.
            Pipes.dwgPipes.pipe2ZD.Clear();
            DrawPipe("bbiDrawMainPipe", "3", "K0", P(40, -60), P(60, 50), Esc);
        }

        [Fact]
        public void DrawPipesAndBranch()
        {
            Drawn();
            var main = PipeNamed("1");
            Assert.Equal(new[] { "J0", "J1", "J2", "J3" }, Names(main));
            Assert.Equal(new[] { "J1", "J1-1", "J1-2" }, Names(PipeNamed("2")));
            Assert.Same(main.nodes[1], PipeNamed("2").connect);
            // One polyline on the heating pipe layer for each of the three pipes.
            Assert.Equal(3, Ents().OfType<MxDrawPolyline>().Count(e => e.Layer == "热力管道"));
            Assert.Equal(4 + 2 + 2, All("节点标识").OfType<MxDrawBlockReference>().Count());    // the branch's first node is tagged on the main pipe
            // J1 lies 100 from J0, and that distance is labelled with three decimals.
            Assert.Contains(All("节点标识").OfType<MxDrawText>(), t => t.TextString == "100.000");
            Assert.NotEmpty(All("节点标识").OfType<MxDrawDimAngular>());
        }

        [Fact]
        public void RightClickUndoDropsTheLastPoint()
        {
            Empty();
            // The right click at (160,60) followed by the 回退 menu entry drops that last point, so
            // the polyline continues from (100,0) to (160,200).
            DrawPipe("bbiDrawMainPipe", "1", "J0", P(0, 0), P(100, 0), P(160, 60), MxDrawInput.RightClick(160, 60), MxDrawInput.Menu("回退"), P(160, 200), Esc);
            var pline = Pline(PipeNamed("1"));
            // The vertices are flattened to x, y pairs: (0,0), (100,0), (160,200).
            Assert.Equal(new[] { 0.0, 0, 100, 0, 160, 200 }, Enumerable.Range(0, pline.NumVerts).SelectMany(i => new[] { pline.GetPointAt(i).x, pline.GetPointAt(i).y }));
            Assert.Equal(new[] { "J0", "J1", "J2" }, Names(PipeNamed("1")));
        }

        [Fact]
        public void BranchNeedsTheProfileAndExtendingAddsNodes()
        {
            Drawn();
            var msg = Ui.AnswerMessage();
            // Picking at J2 of pipe 1 is refused, because Drawn() cleared its profile, and no
            // fourth pipe is created.
            Click("bbiDrawCrossSub", Pick(160, 60), P(200, 60), Esc);
            Assert.Equal("请先生成主线纵断后再绘制分支！", msg());
            Assert.Equal(3, Pipes.dwgPipes.pipes.Count);

            Ui.AnswerMessage(DialogResult.No);       // 是否重新命名新加节点？
            // Starting at (60,50), the end of pipe 3, extends that pipe with node K2 rather than
            // starting a new pipe.
            Click("bbiDrawMainPipe", P(60, 50), P(60, 120), Esc);
            Assert.Equal(new[] { "K0", "K1", "K2" }, Names(PipeNamed("3")));
        }

        [Fact]
        public void DeleteBranchKeepsTheParentsNode()
        {
            Drawn();
            Ui.AnswerMessage(DialogResult.Yes);
            // (100,-50) lies on the branch's first leg from (100,0) to (100,-80).
            Click("bbiDeletePipePM", Pick(100, -50), Esc);
            Assert.Equal(new[] { "1", "3" }, Pipes.dwgPipes.pipes.Select(p => p.name));
            Assert.Equal(new[] { "J0", "J1", "J2", "J3" }, Names(PipeNamed("1")));
            Assert.Empty(PipeNamed("1").nodes[1].children);
        }

        [Fact]
        public void ImportPolylineAsPipe()
        {
            Drawn();
            // A free polyline that belongs to no pipe, drawn beside the existing ones.
            cad.GetDatabase().CurrentSpace().AddPolyline2(Pts(200, 0, 250, 0, 250, 40));
            Ui.Answer<PipeInfo>(f => f.DialogResult = DialogResult.OK);
            Click("bbiImportPipe", Pick(220, 0), Enter, MxDrawInput.String("Y"));
            // The imported polyline becomes the fourth pipe and is named "4", after the three
            // pipes already drawn.
            var p = PipeNamed("4");
            Assert.Equal(new[] { "1", "2", "3" }, Names(p));
            Assert.Equal(250, p.nodes[0].vertex.position.x);     // start and end swapped
            Assert.Equal("Continuous", ((MxDrawPolyline)cad.ObjectIdToObject(p.horizonal[0].id)).LineType);
        }

        [Fact]
        public void CleanPipeDataDropsPipesWithoutPolyline()
        {
            Drawn();
            // Only the polyline is erased; pipe 3's data remains until the browse job removes it.
            cad.Erase(PipeNamed("3").horizonal[0].id);
            var msg = Ui.AnswerMessage();
            Click("bbiBrowsePipe");
            Assert.Equal("共清理1段无效管道数据！", msg());
            Assert.DoesNotContain(Pipes.dwgPipes.pipes, p => p.name == "3");
        }

        [Fact]
        public void ModifySectionOfNodeRange()
        {
            Drawn();
            Ui.Answer<PipeInfo>(f => { f.m_cmbDn.Text = "200"; f.DialogResult = DialogResult.OK; });
            // The range runs from the J0 pick to the J2 pick: J0 and J1 take DN200, while J2 and
            // J3 keep the DN300 they were drawn with.
            Click("bbiPipeData", Pick(0, 0), Pick(160, 60), Esc);
            Assert.Equal(new double[] { 200, 200, 300, 300 }, PipeNamed("1").nodes.Select(n => n.section.diameter));
        }

        [Fact]
        public void WholePipeDataAndBrowse()
        {
            Drawn();
            string shown = null;
            // Records the caption of the whole-pipe window and cancels it, so nothing is changed.
            Ui.Answer(f => f is FormWholePipeData, f => { shown = f.Text; f.DialogResult = DialogResult.Cancel; });
            Click("bbiWholePipeData", Pick(50, 0), Esc);
            Assert.Equal("管线信息", shown);

            Click("bbiBrowsePipeInfo", Pick(50, 0), Esc);
            var tree = Ui.Field<TreeView>(Ui.Field<FormBrowsePipeInfo>(form, "pBrowsePipeInfo"), "tvPipes");
            Assert.Contains("1", tree.Nodes.Cast<TreeNode>().Select(n => n.Text).FirstOrDefault() ?? "");
        }

        [Fact]
        public void NodesAddBatchMoveDelete()
        {
            Drawn();
            var main = PipeNamed("1");
            var msg = Ui.AnswerMessage();
            // Refused because Drawn() left pipe 1 without a profile.
            Click("bbiAddNode", Pick(50, 0), P(50, 0), Esc);
            Assert.Equal("当前管线还未生成纵断，添加节点前请先生成纵断。", msg());

            WithProfile(main);
            // The new node at (50,0) takes the name J1, and the names after it shift up to J4.
            Click("bbiAddNode", Pick(50, 0), P(50, 0), Esc);
            Assert.Equal(new[] { "J0", "J1", "J2", "J3", "J4" }, Names(main));
            Assert.Equal(50, main.nodes[1].vertex.position.x);

            Ui.Answer<FormInsertNodes>(f => f.DialogResult = DialogResult.OK);   // 10 m, one node
            Click("bbiAddNodeBat", Pick(160, 60), Esc);
            // The node added 10 past J2's old point (160,60) along J2-J3 sits at (160,70) and
            // becomes index 4, behind the inserted node at (50,0).
            Assert.Equal(70, main.nodes[4].vertex.position.y, 6);

            Click("bbiMoveNode", Pick(50, 0), P(50, 10), Esc);
            Assert.Equal(10, main.nodes[1].vertex.position.y);

            // Deleting the node at (50,10) renumbers the pipe, so node 1 is back at (100,0) and
            // the batch node moves to index 3.
            Click("bbiDelNode", Pick(50, 10), Esc);
            Assert.Equal(new[] { "J0", "J1", "J2", "J3", "J4" }, Names(main));
            Assert.Equal(100, main.nodes[1].vertex.position.x);
            Assert.Equal(70, main.nodes[3].vertex.position.y);
        }

        [Fact]
        public void NodeTagsHideAndShow()
        {
            Drawn();
            Click("bbiDelNodeTag");
            Assert.Empty(All("节点标识").OfType<MxDrawBlockReference>());
            Click("bbiAddNodeTag");
            var tags = All("节点标识").OfType<MxDrawBlockReference>().ToArray();
            // Restoring the tags brings back all eight that Drawn() produced, including the branch
            // node J1-2.
            Assert.Equal(8, tags.Length);
            Assert.Contains(tags, t => t.AttributeItem(0).TextString == "J1-2");
        }

        [Fact]
        public void PilesInsertAndDeleteThePickedOne()
        {
            Drawn();
            // Both piles are inserted on segment J0-J1 and are stored on J0 with their distance
            // from it: 80, then 40.
            Click("bbiInsertPos", Pick(100, 0), P(80, 0), Esc);
            Click("bbiInsertPos", Pick(100, 0), P(40, 0), Esc);
            var j0 = PipeNamed("1").nodes[0];
            Assert.Equal(new double[] { 40, 80 }, j0.piles.Select(p => p.offset).OrderBy(x => x));

            // The pile at (80,0) is picked and confirmed, so only the one at 40 remains.
            Click("bbiDelPos", Pick(80, 0), Enter, Esc);
            Assert.Equal(new double[] { 40 }, j0.piles.Select(p => p.offset));
        }

        void AddFitting(string kind, double x, double y)
        {
            // The tool reads the chosen block name from the shared picker window, so the picker is
            // shown and set before the click.
            var pick = FormAttachMent.getInstance();
            pick.Show(); pick.cbbBlockName.Text = kind;          // chosen in the picker
            // The pipe is picked and the fitting placed at the same point.
            Click("bbiAddAttachment", Pick(x, y), P(x, y), Esc);
        }

        /// <summary>
        /// The block reference drawn in the plan for a fitting.
        /// </summary>
        MxDrawBlockReference Block(Fitting f) => (MxDrawBlockReference)cad.ObjectIdToObject(f.plane.id);
        static Fitting[] Fittings() => Pipes.dwgPipes.pipes.SelectMany(p => p.nodes).SelectMany(n => n.fittings).ToArray();

        [Fact]
        public void AttachmentsAddCopyFlipMoveDelete()
        {
            Drawn();
            // The valve lies 20 along J0-J1 and is stored on J0; the reducer lies on J1-J2 and is
            // stored on J1.
            AddFitting("阀门", 20, 0);
            AddFitting("异径接头", 130, 30);
            var main = PipeNamed("1");
            Assert.Equal(20, main.nodes[0].fittings.Single().offset, 6);
            Assert.Equal("异径接头", main.nodes[1].fittings.Single().name);

            Click("bbiCopyAttachment", Pick(20, 0), Enter, P(0, 0), P(160, 60), Esc);       // base J0, to J2
            Assert.Equal(20, main.nodes[2].fittings.Single().offset, 6);
            Assert.Equal(System.Math.PI / 2, Block(main.nodes[2].fittings.Single()).Rotation, 6);   // faces along J2-J3

            var valve = main.nodes[0].fittings.Single();
            Click("bbiFlipFitting", Pick(20, 0), Enter, Esc);
            Assert.True(valve.hasVertFlip || valve.hasParaFlip);

            // The rotation after the flip is the baseline that the move is measured against.
            double flipped = Block(valve).Rotation;
            Click("bbiMoveAttachment", Pick(20, 0), Enter, P(0, 0), P(120, 20), Esc);      // base J0, to a point of J1-J2 (45°)
            Assert.Contains(valve, main.nodes[2].fittings);
            Assert.Empty(main.nodes[0].fittings);
            Assert.Equal(0, System.Math.IEEERemainder(Block(valve).Rotation - flipped - System.Math.PI / 4, 2 * System.Math.PI), 6);   // turned from J0-J1 (0°) to 45°

            // (160,80) is the copy made 20 past J2; the valve and the reducer remain, both in the
            // model and as blocks on the 管道附件 layer.
            Click("bbiDelAttachment", Pick(160, 80), Enter, Esc);
            Assert.Equal(2, Fittings().Length);
            Assert.Equal(2, All("管道附件").Length);
        }

        [Fact]
        public void CrossPipesDetectDrawEditDelete()
        {
            Drawn();
            // A supply line crossing J0-J1 at x = 20.
            cad.GetDatabase().CurrentSpace().AddPolyline2(Pts(20, -30, 20, 30)).Layer = "供水管线";
            var dlg = CrossPipeDrawing.getInstance();
            dlg.Hide();
            // After the pipe is picked, the J0 and J1 picks bound the range in which crossings are
            // searched.
            Click("bbiDrawCrossPipe", Pick(10, 0), Pick(0, 0), Pick(100, 0));
            Assert.Single(dlg.cpds);
            dlg.txbDist.Text = "1"; dlg.txbElevation.Text = "2";
            Ui.Call(dlg, "btnDraw_Click", null, null);
            var cross = PipeNamed("1").nodes[0].crosses.Single();
            // The crossing is stored on J0 at its distance from it, 20.
            Assert.Equal(20, cross.offset, 6);

            dlg.Hide();
            // The manual line from (140,20) to (120,60) crosses segment J1-J2, so the crossing is
            // stored on J1.
            Click("bbiDrawCrossPipeManual", P(140, 20), P(120, 60), Esc);
            Assert.Single(PipeNamed("1").nodes[1].crosses);

            // Picking near the crossing reopens the dialog with the elevation it was drawn with.
            Click("bbiEditCrossPipePM", Pick(20, 1), Esc);
            Assert.True(dlg.Visible);
            Assert.Equal("2", dlg.txbElevation.Text);

            Click("bbiDeleteCrossPipePM", Pick(20, 1), Esc);
            Assert.Empty(PipeNamed("1").nodes[0].crosses);
        }

        [Fact]
        public void ParallelBranch()
        {
            Drawn();
            // The point (80,0) lies 20 before J1 along pipe 1, which gives the branch offset -20.
            Click("bbiDrawParaSubPipe", Pick(100, -50), P(80, 0), Esc);
            Assert.Equal(-20, PipeNamed("2").branch.offset, 6);
        }

        // ---- rules the jobs rest on

        Node[] Line3()
        {
            // A pipe J0(0,0), J1(50,0), J2(100,0), J3(100,50) with no profile; the returned array
            // is the node list as it stands right after drawing.
            Empty();
            DrawPipe("bbiDrawMainPipe", "1", "J0", P(0, 0), P(50, 0), P(100, 0), P(100, 50), Esc);
            return PipeNamed("1").nodes.ToArray();
        }

        /// <summary>
        /// The first horizontal polyline recorded for the pipe.
        /// </summary>
        MxDrawPolyline Pline(Pipe p) => (MxDrawPolyline)cad.ObjectIdToObject(p.horizonal[0].id);

        [Fact]
        public void NodeInsertionRenamesAndDeletionRefusesEndsAndCarriesPiles()
        {
            var nodes = Line3();
            var pipe = nodes[0].parent;
            // Inserting at (20,0) places the new node between J0 and J1 and renames the nodes
            // after it.
            var node = Node2DEditing.InsertNodeAt(cad, Pline(pipe), P2(20, 0), true, out string msg, null);
            Assert.Equal(new[] { "J0", "J1", "J2", "J3", "J4" }, Names(pipe));
            Assert.Same(node, pipe.nodes[1]);
            Assert.Equal(5, Pline(pipe).NumVerts);

            Assert.False(Node2DEditing.DeleteNodeAt(cad, pipe.nodes[0], true, out msg));
            Assert.Equal("管线的第一个或最后一个节点不能被删除，请重新选择", msg);

            // A pile 10 past the inserted node, which sits at 20.
            node.piles.Add(new Pile { name = "P", offset = 10 });
            Assert.True(Node2DEditing.DeleteNodeAt(cad, node, true, out msg));
            Assert.Equal(30, pipe.nodes[0].piles.Single().offset, 6);     // 20 to J0 plus its own 10
            Assert.Equal(new[] { "J0", "J1", "J2", "J3" }, Names(pipe));
        }

        [Fact]
        public void APipeDrawnFromASegmentInsertsANodeThatTakesTheCheckRoomsPastIt()
        {
            var nodes = Line3();
            var room = new CheckRoom { left = 0, right = 40 };     // 0 to 40 m after J0, its middle past 10 m
            nodes[0].checkrooms.Add(room);
            // Drawing a pipe out of a segment is allowed only when the parent pipe has a profile.
            WithProfile(nodes[0].parent);
            // Starting pipe 2 at (10,0) inserts a node 10 after J0, and pipe 2 connects to it.
            DrawPipe("bbiDrawMainPipe", "2", "K0", P(10, 0), P(10, -30), Esc);
            var node = PipeNamed("1").nodes[1];
            Assert.Same(node, PipeNamed("2").connect);
            Assert.Same(room, node.checkrooms.Single());
            Assert.Equal(new[] { 10.0, 30 }, new[] { room.left, room.right });   // still 0 to 40 m after J0
        }

        [Fact]
        public void MovingANodeBackCarriesThePilesAndCrossingsItPasses()
        {
            var nodes = Line3();
            nodes[0].piles.Add(new Pile { name = "P", offset = 40 });
            nodes[0].crosses.Add(new Cross { offset = 45 });
            // J1 moves from 50 back to 30, passing the pile at 40 and the crossing at 45 that J0
            // held.
            Assert.True(Node2DEditing.MoveNodeRandom(cad, nodes[1], P2(30, 0), out string msg, new devDept.Geometry.Point3D[0]));
            Assert.Equal(10, nodes[1].piles.Single().offset, 6);       // J1 now at 30
            // 45 - 30 = 15 from the moved J1.
            Assert.Equal(15, nodes[1].crosses.Single().offset, 6);
        }

        [Fact]
        public void ReducerAtNodeTurnsToTheSmallerDiameterAndBreakPointsFollowTheBlock()
        {
            var nodes = Line3();
            nodes[1].section.diameter = 200;                // 300 -> 200 at J1 on a straight run
            var pline = Pline(nodes[0].parent);
            // Brings the fitting blocks into the new drawing so AddFitting_200521 can place them.
            cad.InsertBlock(FormAttachMent.fitDwg, "附件");
            Fitting2DEditing.AddFitting_200521(cad, "异径接头", pline, P2(50, 0), P2(50, 0));
            var reducer = (MxDrawBlockReference)cad.ObjectIdToObject(nodes[1].fittings.Single().plane.id);
            // The reducer at J1 is rotated by pi, so it points back toward the side that still has
            // the larger diameter.
            Assert.Equal(System.Math.PI, reducer.Rotation, 6);

            // The valve is placed on J2-J3 at (100,20), which is 20 past J2.
            Fitting2DEditing.AddFitting_200521(cad, "阀门", pline, P2(100, 20), P2(100, 0));
            var valve = nodes[2].fittings.Single();
            var pts = PipeBreak.GetBreakPoints(cad, valve.plane.id);
            Assert.Equal(20, valve.offset, 6);
            // The two break points lie 0.6 on either side of the valve along J2-J3.
            Assert.Equal(new[] { 19.4, 20.6 }, new[] { pts.Item(0).y, pts.Item(1).y }.OrderBy(y => y).Select(y => System.Math.Round(y, 6)));
            Assert.All(new[] { pts.Item(0).x, pts.Item(1).x }, x => Assert.Equal(100, x, 6));
        }

        [Fact]
        public void CrossingsAreFoundOncePerPipeInOrderAlongThePipe()
        {
            Line3();
            var ms = cad.GetDatabase().CurrentSpace();
            ms.AddPolyline2(Pts(70, -5, 70, 5, 80, 5, 80, -5)).Layer = "雨水管线";     // crosses the segment twice: counted once
            ms.AddPolyline2(Pts(30, -5, 30, 5)).Layer = "电力管线";
            ms.AddPolyline2(Pts(60, 1, 65, 3)).Layer = "电力管线";                     // in the window, not across
            ms.AddPolyline2(Pts(90, -5, 90, 5)).Layer = "热力管道";                    // not a crossing pipe layer
            var dlg = CrossPipeDrawing.getInstance();
            dlg.Hide();
            Click("bbiDrawCrossPipe", Pick(25, 0), Pick(0, 1.5), Pick(101.5, 50));     // node tags are picked on their circle
            // The rain line counts once, at 70; the short power line inside the window and the
            // line on the heating layer are skipped, leaving 30 and 70 in order along the pipe.
            Assert.Equal(new double[] { 30, 70 }, dlg.cpds.Select(c => System.Math.Round(c.intersectPoint.x, 6)));
            // Hidden again so the shared dialog singleton is not left visible for other tests.
            dlg.Hide();
        }

        /// <summary>
        /// A plain point for the helpers that are called directly, outside the scripted tool input.
        /// </summary>
        static MxDrawPoint P2(double x, double y) => new MxDrawPoint { x = x, y = y };

        static MxDrawPoints Pts(params double[] c)
        {
            // The coordinates are read as x, y pairs, and every point gets z = 0.
            var p = new MxDrawPointsClass();
            for (int i = 0; i < c.Length; i += 2) p.Add(c[i], c[i + 1], 0);
            return p;
        }
    }
}
