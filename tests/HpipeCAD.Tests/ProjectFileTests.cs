/*
 * Exercises the project commands of the main window end to end: new, open, save, save as,
 * autosave, the settings dialog and template reload, plus loading a drawing back from its sidecar
 * file. Each dialog is answered before the click that opens it, through Ui.Answer and
 * Ui.AnswerMessage; file dialogs are answered by filling private fields of FileDialog. AddPipe and
 * BuildProject put a small model into both the drawing and Pipes.dwgPipes, and Model flattens that
 * model to text so a saved and reopened project can be compared as one string. Each test gets its
 * own temp folder, and Dispose restores the user's settings.ini and turns autosave off.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxMxDrawXLib;
using DevExpress.XtraBars;
using MxDrawXLib;
using Public;
using RaldaVel;
using Xunit;

namespace HpipeCAD.Tests
{
    /// <summary>新建 / 打开 / 保存 / 另存为, autosave, closing, 基本设置, 重载模板 (page 文件及设置)</summary>
    public class ProjectFileTests : IDisposable
    {
        // the windows write %APPDATA%\settings.ini on closing: the user's file is put back afterwards
        static readonly string settingsIni = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "settings.ini");
        /// <summary>
        /// Captured when xUnit constructs the class, which it does once per test; null means there
        /// was no file to put back.
        /// </summary>
        readonly string savedIni = File.Exists(settingsIni) ? File.ReadAllText(settingsIni) : null;
        /// <summary>
        /// A new folder per test, so files saved by one test are never opened by another.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hpipe-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            // If there was no file before the test, the one the windows wrote is removed.
            if (savedIni != null) File.WriteAllText(settingsIni, savedIni); else File.Delete(settingsIni);
            // autoSave lives on a shared singleton and would otherwise carry into later tests.
            GlobalManager.Instance.autoSave = false;
        }

        static void Click(FormMain form, string item) => Ui.Field<BarButtonItem>(form, item).PerformClick();

        static AxMxDrawX Plan(FormMain form) => Ui.Field<AxMxDrawX>(form, "dwgview");

        /// <summary>answers the next file dialog with a path (null cancels it)</summary>
        static void AnswerFile(string path) => Ui.Answer(f => f.GetType().Name == "DialogForm", f =>
        {
            // The dialog form keeps its FileDialog in a private owner field. The buttons and the
            // name box are private fields of FileDialog, reached through DialogField.
            var dlg = Ui.Field<FileDialog>(f, "owner");
            // A null path cancels the dialog, which the open test uses to check that nothing
            // changes.
            if (path == null) { DialogField<Button>(dlg, "cancelButton").PerformClick(); return; }
            DialogField<ComboBox>(dlg, "fileNameComboBox").Text = path;
            DialogField<Button>(dlg, "openSaveButton").PerformClick();
        });

        static T DialogField<T>(FileDialog dlg, string name) =>
            (T)typeof(FileDialog).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dlg);

        /// <summary>closes the window as the user does; the process would end here, so its file lock goes too</summary>
        static void Close(FormMain form)
        {
            form.Close();
            // Pumping messages lets the close handlers run before the lock is released.
            Application.DoEvents();
            // The lock stream is closed by hand because the test process lives on; the
            // null-conditional covers a window that never locked a file.
            Ui.Field<FileStream>(form, "m_fileLocker")?.Close();
        }

        /// <summary>
        /// Builds a polyline from x, y pairs and a Pipe with one node per vertex, named name-1,
        /// name-2 and so on. It then registers the pipe both in pipes and in id2pipe, keyed by the
        /// polyline's id. A single pair gives a one-node pipe.
        /// </summary>
        static Pipe AddPipe(AxMxDrawX cad, string name, params double[] xy)
        {
            var pts = new MxDrawPoints();
            for (int i = 0; i < xy.Length; i += 2) pts.Add(xy[i], xy[i + 1], 0);
            var pline = cad.GetDatabase().CurrentSpace().AddPolyline2(pts, Pipes.dwgPipes.pipewidth * InsertFrame.GetScale());
            pline.Layer = Pipes.dwgPipes.layer["热力管道"];
            var pipe = new Pipe { name = name, medium = "热水", temperature = 130, pressure = 1.6 };
            pipe.horizonal.Add(new RaldaVel.ObjectId(pline.ObjectID));
            for (int i = 0; i < pts.Count; i++)
                pipe.nodes.Add(new Node(pts.Item(i)) { name = name + "-" + (i + 1), parent = pipe, material = "Q235B", section = new Section { name = "热水直埋", diameter = 200, dw = 315 } });
            Pipes.dwgPipes.pipes.Add(pipe);
            Pipes.dwgPipes.id2pipe.Add(new RaldaVel.ObjectId(pline.ObjectID), pipe);
            return pipe;
        }

        /// <summary>the plan tools' result: main pipe with piles and a valve, a branch from its second node</summary>
        static void BuildProject(AxMxDrawX cad)
        {
            var main = AddPipe(cad, "R1", 0, 0, 100, 0, 100, 80);
            var branch = AddPipe(cad, "R1-2", 100, 0, 160, -40);
            // Node 1 of R1, at (100, 0), is where R1-2 starts. The link is set both ways: as a
            // child on the node and as connect on the branch.
            main.nodes[1].children.Add(branch);
            branch.connect = main.nodes[1];
            branch.branch = new Branch { offset = 100, position = branch.horizonal[0] };
            main.nodes[0].piles.Add(new Pile { name = "K0+050", offset = 50 });
            main.nodes[1].piles.Add(new Pile { name = "K0+140", offset = 40 });
            // The valve block is defined, with one line, before it is inserted at (30, 0); the
            // fitting keeps the id of that insert.
            cad.GetDatabase().GetBlockTable().Add("阀门").AddLine(-1, 0, 1, 0);
            var valve = cad.GetDatabase().CurrentSpace().InsertBlock(30, 0, "阀门", InsertFrame.GetScale());
            main.nodes[0].fittings.Add(new Fitting { name = "阀门", offset = 30, plane = new RaldaVel.ObjectId(valve.ObjectID) });
        }

        /// <summary>the model as text: pipes, nodes, sections, piles, fittings (with their block in the drawing), branch links</summary>
        static string Model(AxMxDrawX cad) => string.Join("\n", Pipes.dwgPipes.pipes.Select(p =>
            $"{p.name} {p.medium} {p.temperature} in-map:{Pipes.dwgPipes.id2pipe.ContainsKey(p.horizonal[0])} " +
            $"connect:{p.connect?.name} branch:{p.branch?.offset} " + string.Join(" ", p.nodes.Select(n =>
                $"[{n.name} {n.vertex.position.x},{n.vertex.position.y} {n.section.name}{n.section.diameter} children:{string.Join("/", n.children.Select(c => c.name))} " +
                $"piles:{string.Join("/", n.piles.Select(x => x.name + "@" + x.offset))} " +
                $"fits:{string.Join("/", n.fittings.Select(f => f.name + "@" + f.offset + "=" + (cad.ObjectIdToObject(f.plane.id) as MxDrawBlockReference)?.GetBlockName()))}]"))));

        [Fact]
        public void NewProjectSavedClosedAndOpenedComesBack()
        {
            string path = Path.Combine(dir, "项目1.dwg");
            var form = Ui.MainWindow();
            Click(form, "bbiNewProj");
            var db = Plan(form).GetDatabase();
            // A new project brings the pipe layer and the annotation text style into the drawing.
            Assert.NotNull(db.GetLayerTable().GetAt("热力管道"));
            Assert.NotNull(db.GetTextStyleTable().GetAt("热力标注"));
            BuildProject(Plan(form));
            string built = Model(Plan(form));

            AnswerFile(path);
            Click(form, "bbiSave");
            // Saving writes the drawing plus a sidecar with the same name and the extension
            // draroro.
            Assert.True(File.Exists(path) && File.Exists(Path.ChangeExtension(path, "draroro")));
            Close(form);

            form = Ui.MainWindow();
            string title = form.Text;
            // Cancelling the open dialog must leave the title and the empty drawing as they were.
            AnswerFile(null);
            Click(form, "bbiOpenProj");
            Assert.Equal(title, form.Text);
            Assert.Equal("", Plan(form).GetFileName());
            AnswerFile(path);
            Click(form, "bbiOpenProj");
            // The reopened model must match text for text, including the branch link.
            Assert.Equal(built, Model(Plan(form)));
            Assert.Contains("R1-2", built);
            Assert.Equal("HpipeCAD(" + path + ")", form.Text);
            // Answers No to the next message box, in case closing asks about saving.
            Ui.AnswerMessage(DialogResult.No);
            Close(form);
        }

        [Fact]
        public void SaveAsWritesAnotherNameAndClosingAsksToSave()
        {
            string path = Path.Combine(dir, "a.dwg"), other = Path.Combine(dir, "b.dwg");
            var form = Ui.MainWindow();
            Click(form, "bbiNewProj");
            BuildProject(Plan(form));
            // Saves as a.dwg and reopens it, so the window has a named file before the second save
            // as.
            AnswerFile(path);
            Click(form, "bbiSaveAsProj");
            AnswerFile(path);
            Click(form, "bbiOpenProj");

            AnswerFile(other);
            Click(form, "bbiSaveAsProj");
            Assert.True(File.Exists(other) && File.Exists(Path.ChangeExtension(other, "draroro")));
            // The title follows the new name.
            Assert.Equal("HpipeCAD(" + other + ")", form.Text);

            // pipes[0] is R1 because it was added first; its node 2 is the end at (100, 80). This
            // change to the model makes closing ask about saving.
            Pipes.dwgPipes.pipes[0].nodes[2].piles.Add(new Pile { name = "K0+200", offset = 20 });
            // question returns the text of the box it answered and is read after Close.
            var question = Ui.AnswerMessage(DialogResult.Yes);
            Close(form);
            Assert.Equal("是否保存当前图纸？", question());

            form = Ui.MainWindow();
            AnswerFile(other);
            Click(form, "bbiOpenProj");
            // The pile is there, so the Yes answer saved to b.dwg, the current name.
            Assert.Equal("K0+200", Pipes.dwgPipes.pipes[0].nodes[2].piles.Single().name);
            Ui.AnswerMessage(DialogResult.No);
            Close(form);
        }

        [Fact]
        public void AutosaveWritesAfterItsInterval()
        {
            string path = Path.Combine(dir, "auto.dwg");
            var form = Ui.MainWindow();
            GlobalManager.Instance.autoSave = true;
            GlobalManager.Instance.autoSaveStep = 2;
            Click(form, "bbiNewProj");
            var timer = Ui.Field<Timer>(form, "timerAutoSave");
            Assert.True(timer.Enabled);
            // autoSaveStep is in minutes: 2 gives 2 x 60 x 1000 = 120000 ms.
            Assert.Equal(2 * 60 * 1000, timer.Interval);

            BuildProject(Plan(form));
            AnswerFile(path);
            Click(form, "bbiSave");
            AddPipe(Plan(form), "R2", 0, 50, 0, 90);
            // The interval is cut to 50 ms so the tick comes within the 10 s loop. Messages are
            // pumped because a Windows Forms timer ticks on the UI thread.
            timer.Interval = 50;
            var until = DateTime.Now.AddSeconds(10);
            while (!File.ReadAllText(path).Contains("R2") && DateTime.Now < until) Application.DoEvents();
            // R2 was added after the manual save, so finding it in the file shows that the timer
            // saved again.
            Assert.Contains("R2", File.ReadAllText(path));
            GlobalManager.Instance.autoSave = false;
            Close(form);
        }

        [Fact]
        public void SettingsPersistAcrossRestartAndAnEmptyFieldIsRefused()
        {
            var form = Ui.MainWindow();
            Click(form, "bbiNewProj");
            BuildProject(Plan(form));
            var valve = Plan(form).ObjectIdToObject(Pipes.dwgPipes.pipes[0].nodes[0].fittings[0].plane.id) as MxDrawBlockReference;
            Func<string> refused = null;
            bool keptOpen = false;
            Ui.Answer<FormSettings>(f =>
            {
                var boxes = f.Controls.OfType<TextBox>().ToArray();
                // An empty first field must be refused with a message while the dialog stays open.
                boxes[0].Text = "";
                refused = Ui.AnswerMessage();
                f.AcceptButton.PerformClick();
                keptOpen = f.Visible;
                f.Controls.OfType<CheckBox>().Single().Checked = true;
                boxes[0].Text = "3";
                // boxes[3] is the field that comes back as maxGC below; the combo sets the scale
                // to 1:500.
                boxes[3].Text = "21";
                f.Controls.OfType<ComboBox>().Single().Text = "500";
                f.AcceptButton.PerformClick();
            });
            Click(form, "bbiSettings");
            Assert.Equal("自动保存间隔应为数值！", refused());
            Assert.True(keptOpen);
            Assert.Equal(3 * 60 * 1000, Ui.Field<Timer>(form, "timerAutoSave").Interval);
            // A 1:500 scale gives 1 / 500 = 0.002.
            Assert.Equal(0.002, Pipes.dwgPipes.planebasescale, 9);
            // The valve inserted before the change now has an x scale of 2.
            Assert.Equal(2, valve.ScaleFactors.sx, 9);
            Close(form);

            // The globals are overwritten so that only reading settings.ini on the next start can
            // bring back true, 3 and 21.
            GlobalManager.Instance.autoSave = false;
            GlobalManager.Instance.autoSaveStep = 10;
            GlobalManager.Instance.maxGC = 17;
            form = Ui.MainWindow();
            Assert.True(GlobalManager.Instance.autoSave);
            Assert.Equal(3, GlobalManager.Instance.autoSaveStep);
            Assert.Equal(21, GlobalManager.Instance.maxGC);
            Close(form);
        }

        [Fact]
        public void ReloadTemplateBringsTheTemplateLayersAndStyles()
        {
            var form = Ui.MainWindow();
            var db = Plan(form).GetDatabase();
            // A fresh window has no template layers.
            Assert.Null(db.GetLayerTable().GetAt("热力标注"));
            // Reloading adds the template's layer with its colour, its node dimension style and
            // its text style with the big font.
            Click(form, "bbiReloadTemplate");
            Assert.Equal(7, db.GetLayerTable().GetAt("热力标注").Color);
            Assert.NotNull(db.GetDimStyleTable().GetAt("节点标注"));
            Assert.Equal("gbcbig.shx", db.GetTextStyleTable().GetAt("热力标注").bigFontFileName);
            Close(form);
        }

        /// <summary>a drawing whose project dictionary cannot be read: the sidecar alone gives the project back</summary>
        [Fact]
        public void TheSidecarAloneGivesTheProjectBack()
        {
            string path = Path.Combine(dir, "s.dwg");
            // A bare drawing control with no main window. LoadFromDwgFile on the new file sets up
            // Pipes.dwgPipes for it before the model is built.
            var cad = new AxMxDrawX();
            cad.NewFile();
            Pipes.LoadFromDwgFile(cad);
            BuildProject(cad);
            string built = Model(cad);
            // A one-vertex pipe is added after the snapshot. The reloaded model still equals
            // built, so this pipe is not brought back.
            AddPipe(cad, "单点", 500, 500);
            // Project data is written before the drawing file itself is saved.
            Pipes.SaveToDwgFile(cad, path);
            cad.SaveDwgFile(path);

            cad = new AxMxDrawX();
            cad.OpenDwgFile(path);
            Assert.True(Pipes.LoadFromDwgFile(cad));
            Assert.Equal(built, Model(cad));

            var root = cad.GetDatabase().GetNamedObjectsDictionary();
            var it = root.NewIterator();
            // The first named dictionary holds the project data under a prefixed name.
            Assert.StartsWith("MRY_DRARORO_SAVE_", it.Name());
            (it.GetObject() as MxDrawDictionary).Remove("Options");
            // With its Options entry removed, loading must still give the same model.
            cad.SaveDwgFile(path);
            cad = new AxMxDrawX();
            cad.OpenDwgFile(path);
            Assert.True(Pipes.LoadFromDwgFile(cad));
            Assert.Equal(built, Model(cad));

            root = cad.GetDatabase().GetNamedObjectsDictionary();
            root.Remove(root.NewIterator().Name());         // no project dictionary at all
            cad.SaveDwgFile(path);
            cad = new AxMxDrawX();
            cad.OpenDwgFile(path);
            // Even with the whole dictionary gone, the model comes back from the sidecar.
            Assert.True(Pipes.LoadFromDwgFile(cad));
            Assert.Equal(built, Model(cad));
        }
    }
}
