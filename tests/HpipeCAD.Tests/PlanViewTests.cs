using System.Linq;
using System.Windows.Forms;
using AxMxDrawXLib;
using DevExpress.XtraBars;
using MxDrawXLib;
using RaldaVel;
using Xunit;
using Xunit.Abstractions;

namespace HpipeCAD.Tests
{
    public class PlanViewTests
    {
        readonly ITestOutputHelper log;
        public PlanViewTests(ITestOutputHelper log) { this.log = log; }

        static void Click(FormMain form, string item) => Ui.Field<BarButtonItem>(form, item).PerformClick();

        /// <summary>the main window as Program.Main makes it (the tools reach it through Program.MainForm)</summary>
        static FormMain MainWindow()
        {
            var form = Ui.MainWindow();
            typeof(FormMain).Assembly.GetType("RaldaVel.Program").GetField("_MainForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, form);
            return form;
        }

        static void Queue(AxMxDrawX cad, params MxDrawInput[] input) { foreach (var i in input) cad.Input.Enqueue(i); }

        static void Dump(AxMxDrawX cad)
        {
            foreach (var p in Pipes.dwgPipes.pipes) System.Console.WriteLine("pipe " + p.name + (p.connect != null ? " on " + p.connect.name : "") + ": " + string.Join(", ", p.nodes.Select(n => n.name + "@" + n.vertex.position.x + "/" + n.vertex.position.y + (n.pile.name != "" ? " pile " + n.pile.name : "") + (n.piles.Count > 0 ? " piles " + string.Join("+", n.piles.Select(x => x.name + ":" + x.offset)) : "") + (n.crosses.Count > 0 ? " cross " + string.Join("+", n.crosses.Select(x => x.name + ":" + x.offset)) : "") + (n.fittings.Count > 0 ? " fit " + string.Join("+", n.fittings.Select(f => f.name + ":" + f.offset)) : ""))));
            var ss = new MxDrawSelectionSetClass(); ss.Select(MCAD_McSelect.mcSelectionSetAll);
            System.Console.WriteLine(string.Join(" ", Enumerable.Range(0, ss.Count).Select(i => ss.Item(i)).GroupBy(e => e.ObjectName + "/" + e.Layer).Select(g => g.Key + "x" + g.Count())));
            System.Console.WriteLine("prompts: " + string.Join("|", cad.Prompts)); cad.Prompts.Clear();
        }

        static MxDrawPoints Pts(params double[] c) { var p = new MxDrawPointsClass(); for (int i = 0; i < c.Length; i += 2) p.Add(c[i], c[i + 1], 0); return p; }

        static void Step(string name, System.Action a)
        {
            System.Console.WriteLine("== " + name);
            AxMxDrawX.Current.Input.Clear();
            try { a(); } catch (System.Exception e) { System.Console.WriteLine("EXC " + e); }
        }

        [Fact]
        public void Scratch()
        {
            var form = MainWindow();
            var cad = Ui.Field<AxMxDrawX>(form, "dwgview");
            var info = Ui.Field<PipeInfo>(form, "pInfo");
            Step("main pipe", () =>
            {
                info.txbPipeName.Text = "G"; info.txbNodeName.Text = "J0";
                Queue(cad, MxDrawInput.Point(0, 0), MxDrawInput.Point(100, 0), MxDrawInput.Point(160, 60), MxDrawInput.Point(160, 200), MxDrawInput.Cancel());
                Ui.AnswerMessage(DialogResult.Yes);
                Click(form, "bbiDrawMainPipe");
                Dump(cad);
            });
            Step("branch without profile", () =>
            {
                Queue(cad, MxDrawInput.Pick(100, 0), MxDrawInput.Cancel());
                var m = Ui.AnswerMessage();
                Click(form, "bbiDrawCrossSub");
                System.Console.WriteLine("msg " + m());
                Dump(cad);
            });
            Step("branch", () =>
            {
                var main = Pipes.dwgPipes.pipes[0];
                Pipes.dwgPipes.pipe2ZD[main] = null;   // 主线纵断已生成
                info.txbPipeName.Text = "Z"; info.txbNodeName.Text = "1";
                Queue(cad, MxDrawInput.Pick(100, 0), MxDrawInput.Point(100, -80), MxDrawInput.Point(130, -140), MxDrawInput.Cancel());
                Click(form, "bbiDrawCrossSub");
                Pipes.dwgPipes.pipe2ZD.Remove(main);
                Dump(cad);
            });
            Step("second pipe", () =>
            {
                info.txbPipeName.Text = "H"; info.txbNodeName.Text = "K0";
                Queue(cad, MxDrawInput.Point(40, -60), MxDrawInput.Point(60, 50), MxDrawInput.Cancel());
                Ui.AnswerMessage(DialogResult.Yes);
                Click(form, "bbiDrawMainPipe");
                Dump(cad);
            });
            Step("extend second pipe", () =>
            {
                Queue(cad, MxDrawInput.Point(60, 50), MxDrawInput.Point(60, 120), MxDrawInput.Cancel());
                Ui.AnswerMessage(DialogResult.No);
                Click(form, "bbiDrawMainPipe");
                Dump(cad);
            });
            var main = Pipes.dwgPipes.pipes[0];
            Step("node tags off/on", () =>
            {
                Click(form, "bbiDelNodeTag"); Dump(cad);
                Click(form, "bbiAddNodeTag"); Dump(cad);
            });
            Step("add node without profile", () =>
            {
                Queue(cad, MxDrawInput.Pick(50, 0), MxDrawInput.Point(50, 0), MxDrawInput.Cancel());
                var m = Ui.AnswerMessage();
                Click(form, "bbiAddNode"); System.Console.WriteLine("msg " + m()); Dump(cad);
            });
            Pipes.dwgPipes.pipe2ZD[main] = null;
            Step("add node", () =>
            {
                Queue(cad, MxDrawInput.Pick(50, 0), MxDrawInput.Point(50, 0), MxDrawInput.Cancel());
                var m = Ui.AnswerMessage();
                Click(form, "bbiAddNode"); System.Console.WriteLine("msg " + m()); Dump(cad);
            });
            Step("batch nodes", () =>
            {
                Ui.Answer<FormInsertNodes>(f => { f.DialogResult = DialogResult.OK; });
                Queue(cad, MxDrawInput.Pick(160, 60), MxDrawInput.Cancel());
                var m = Ui.AnswerMessage();
                Click(form, "bbiAddNodeBat"); System.Console.WriteLine("msg " + m()); Dump(cad);
            });
            Pipes.dwgPipes.pipe2ZD.Remove(main);
            Step("move node", () =>
            {
                Queue(cad, MxDrawInput.Pick(50, 0), MxDrawInput.Point(50, 10), MxDrawInput.Cancel());
                var m = Ui.AnswerMessage();
                Click(form, "bbiMoveNode"); System.Console.WriteLine("msg " + m()); Dump(cad);
            });
            Step("delete node", () =>
            {
                Queue(cad, MxDrawInput.Pick(50, 10), MxDrawInput.Cancel());
                var m = Ui.AnswerMessage();
                Click(form, "bbiDelNode"); System.Console.WriteLine("msg " + m()); Dump(cad);
            });
            Step("insert pile", () =>
            {
                Queue(cad, MxDrawInput.Pick(100, 0), MxDrawInput.Point(80, 0), MxDrawInput.Cancel());
                var m = Ui.AnswerMessage();
                Click(form, "bbiInsertPos"); System.Console.WriteLine("msg " + m()); Dump(cad);
            });
            Step("delete pile", () =>
            {
                Queue(cad, MxDrawInput.Pick(80, 0), MxDrawInput.Enter(), MxDrawInput.Cancel());
                var m = Ui.AnswerMessage();
                Click(form, "bbiDelPos"); System.Console.WriteLine("msg " + m()); Dump(cad);
            });
            Step("add attachments", () =>
            {
                var pick = FormAttachMent.getInstance(); pick.Show(); pick.cbbBlockName.Text = "阀门";
                Queue(cad, MxDrawInput.Pick(30, 0), MxDrawInput.Point(20, 0), MxDrawInput.Cancel());
                Click(form, "bbiAddAttachment");
                pick.Show(); pick.cbbBlockName.Text = "异径接头";
                Queue(cad, MxDrawInput.Pick(130, 30), MxDrawInput.Point(130, 30), MxDrawInput.Cancel());
                Click(form, "bbiAddAttachment");
                Dump(cad);
            });
            Step("copy attachment", () =>
            {
                Queue(cad, MxDrawInput.Pick(20, 0), MxDrawInput.Enter(), MxDrawInput.Point(0, 0), MxDrawInput.Point(160, 100), MxDrawInput.Cancel());
                Click(form, "bbiCopyAttachment"); Dump(cad);
            });
            Step("flip attachment", () =>
            {
                Queue(cad, MxDrawInput.Pick(20, 0), MxDrawInput.Enter(), MxDrawInput.Cancel());
                Click(form, "bbiFlipFitting"); Dump(cad);
            });
            Step("move attachment", () =>
            {
                Queue(cad, MxDrawInput.Pick(20, 0), MxDrawInput.Enter(), MxDrawInput.Point(0, 0), MxDrawInput.Point(100, 0), MxDrawInput.Cancel());
                Click(form, "bbiMoveAttachment"); Dump(cad);
            });
            Step("delete attachment", () =>
            {
                Queue(cad, MxDrawInput.Pick(160, 100), MxDrawInput.Enter(), MxDrawInput.Cancel());
                Click(form, "bbiDelAttachment"); Dump(cad);
            });
            Step("cross auto", () =>
            {
                var water = cad.GetDatabase().CurrentSpace().AddPolyline2(Pts(20, -30, 20, 30));
                water.Layer = "供水管线";
                Queue(cad, MxDrawInput.Pick(10, 0), MxDrawInput.Pick(0, 0), MxDrawInput.Pick(100, 0));
                Click(form, "bbiDrawCrossPipe");
                var dlg = CrossPipeDrawing.getInstance();
                System.Console.WriteLine("crossings " + dlg.cpds.Count);
                dlg.txbDist.Text = "1"; dlg.txbElevation.Text = "2";
                Ui.Call(dlg, "btnDraw_Click", null, null);
                Dump(cad);
            });
            Step("delete pipe", () =>
            {
                Queue(cad, MxDrawInput.Pick(100, -50), MxDrawInput.Cancel());
                Ui.AnswerMessage(DialogResult.Yes);
                Click(form, "bbiDeletePipePM"); Dump(cad);
            });
            form.Close();
        }
    }
}
