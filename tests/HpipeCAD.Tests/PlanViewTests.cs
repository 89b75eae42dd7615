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

        static void Queue(AxMxDrawX cad, params MxDrawInput[] input) { foreach (var i in input) cad.Input.Enqueue(i); }

        static void Dump(AxMxDrawX cad)
        {
            foreach (var p in Pipes.dwgPipes.pipes) System.Console.WriteLine("pipe " + p.name + (p.connect != null ? " on " + p.connect.name : "") + ": " + string.Join(", ", p.nodes.Select(n => n.name + "@" + n.vertex.position.x + "/" + n.vertex.position.y + (n.pile.name != "" ? " pile " + n.pile.name : "") + (n.fittings.Count > 0 ? " fit " + string.Join("+", n.fittings.Select(f => f.name + ":" + f.offset)) : ""))));
            var ss = new MxDrawSelectionSetClass(); ss.Select(MCAD_McSelect.mcSelectionSetAll);
            System.Console.WriteLine(string.Join(" ", Enumerable.Range(0, ss.Count).Select(i => ss.Item(i)).GroupBy(e => e.ObjectName + "/" + e.Layer).Select(g => g.Key + "x" + g.Count())));
            System.Console.WriteLine("prompts: " + string.Join("|", cad.Prompts)); cad.Prompts.Clear();
        }

        static void Step(string name, System.Action a)
        {
            System.Console.WriteLine("== " + name);
            AxMxDrawX.Current.Input.Clear();
            try { a(); } catch (System.Exception e) { System.Console.WriteLine("EXC " + e); }
        }

        [Fact]
        public void Scratch()
        {
            var form = Ui.MainWindow();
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
            form.Close();
        }
    }
}
