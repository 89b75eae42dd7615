using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using RaldaVel;
using Xunit;

namespace HpipeCAD.Tests
{
    /// <summary>直埋热水计算 (FrmZMCal): the job through its ribbon handlers, then the rules it rests on</summary>
    public class CalculationTests
    {
        // DN200 (casing 315) from anchor J1 over a 90° bend J2 (an axial compensator 50 m past it) to anchor J3; 130 °C, 1.6 MPa
        const string PipeJson = "{\"pipe\":{\"medium\":\"热水\",\"temperature\":130,\"pressure\":1.6,\"nodes\":[" +
            "{\"name\":\"J1\",\"vertex\":{\"position\":{\"x\":0,\"y\":0,\"z\":0}},\"section\":{\"diameter\":200,\"name\":\"DN200\",\"dw\":315},\"h1\":1500,\"h2\":1500,\"fittings\":[{\"name\":\"固定支架\",\"offset\":0}]}," +
            "{\"name\":\"J2\",\"vertex\":{\"position\":{\"x\":80,\"y\":0,\"z\":0}},\"section\":{\"diameter\":200,\"name\":\"DN200\",\"dw\":315},\"h1\":1500,\"h2\":1500,\"fittings\":[{\"name\":\"轴向型补偿器\",\"offset\":50}]}," +
            "{\"name\":\"J3\",\"vertex\":{\"position\":{\"x\":80,\"y\":200,\"z\":0}},\"section\":{\"diameter\":200,\"name\":\"DN200\",\"dw\":315},\"h1\":1500,\"h2\":1500,\"fittings\":[{\"name\":\"固定支架\",\"offset\":0}]}]," +
            "\"currentGndLine\":[" + "GROUND" + "]}}";

        readonly string dir = Path.Combine(Path.GetTempPath(), "zm_" + Guid.NewGuid().ToString("N"));

        static void Click(FrmZMCal zm, string item) => Ui.Field<BarButtonItem>(zm, item).PerformClick();

        static void Ok(Form f, string handler) => Ui.Call(f, handler, null, EventArgs.Empty);

        static void Set(Form f, string box, string text) => Ui.Field<Control>(f, box).Text = text;

        /// <summary>answers the next open/save file dialog with `path`</summary>
        static void AnswerFile(string path) => Ui.Answer(f => f.GetType().Name == "DialogForm", f =>
        {
            var dialog = Ui.Field<FileDialog>(f, "owner");
            ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
        });

        static DataGridView Grid(FrmZMCal zm, string name) => Ui.Field<DataGridView>(zm, name);

        static string Cell(FrmZMCal zm, string grid, int row, int col) => Convert.ToString(Grid(zm, grid).Rows[row].Cells[col].Value);

        static void DoubleClick(FrmZMCal zm, string grid, int row)
        {
            Grid(zm, grid).CurrentCell = Grid(zm, grid).Rows[row].Cells[0];
            Ui.Call(zm, grid + "_CellDoubleClick", null, null);
        }

        /// <summary>the main window's 直埋热水 (behind sign-in: its handler) and the pipe read</summary>
        FrmZMCal Open(string pipe = PipeJson)
        {
            Directory.CreateDirectory(dir);
            string json = Path.Combine(dir, "pipe.json");
            File.WriteAllText(json, pipe.Replace("GROUND", string.Join(",", Enumerable.Range(0, 29).Select(i => "{\"x\":" + i * 10 + ",\"y\":0,\"z\":10}"))));
            var main = Ui.MainWindow();
            Ui.Call(main, "bbiCalZM_ItemClick", null, null);
            var zm = Ui.Field<FrmZMCal>(main, "ZMCalInfo");
            Assert.True(zm.Visible);
            AnswerFile(json);
            Click(zm, "barReadData");
            return zm;
        }

        /// <summary>the pipe read, base parameters, wall thickness 6 mm</summary>
        FrmZMCal OpenWithThickness(string pipe = PipeJson)
        {
            var zm = Open(pipe);
            Ui.Answer<FrmBasParaSetZM>(f => { Set(f, "txtHTemp", "130"); Set(f, "txtLTemp", "10"); Set(f, "txtAZTemp", "10"); Ok(f, "bntSure_Click"); });
            Click(zm, "barBasePara");
            Click(zm, "barThickCal");
            Ui.Answer<FrmNodeTZM>(f => { Ui.Field<ComboBox>(f, "comT").SelectedIndex = 0; Ok(f, "butSure_Click"); });
            DoubleClick(zm, "gridThickCal", 0);
            return zm;
        }

        [Fact]
        public void DirectBuriedJobRunsFromThePipeFileToTheReport()
        {
            var zm = OpenWithThickness();
            Assert.Equal(new[] { "0.00", "80.00", "280.00" }, Enumerable.Range(0, 3).Select(r => Cell(zm, "gridBaseData", r, 4)));
            Assert.Equal("90.00", Cell(zm, "gridBaseData", 1, 5));
            // CalminT = P Do / (2 [s] phi + 0.8 P) = 1.6*219/(2*131.26*1 + 1.28) = 1.33
            var pt = PipeBaseTZM.PipeTQs[0];
            Assert.Equal(1.33, pt.CalminT);
            Assert.Equal(6, pt.t);

            var early = Ui.AnswerMessage();
            Click(zm, "barWTCal");
            Assert.Equal("请先进行驻点计算", early());

            Click(zm, "barFFCal");
            for (int r = 0; r < 2; r++)
            {
                Ui.Answer<FrmPipeFF>(f => Ok(f, "butSure_Click"));
                DoubleClick(zm, "gridFF", r);
            }
            // CJJ/T81: Fmax = 0.4 ((1+K0)/2 pi Dc sv + G - pi/4 Dc^2 rho g) = 7596.6 N/m (sv = 1800*9.81*1.5)
            Assert.Equal("7596.60", Cell(zm, "gridFF", 0, 4));
            Assert.Equal("3798.30", Cell(zm, "gridFF", 1, 5));

            Click(zm, "barSoilParaCal");
            Click(zm, "barSoilParaCal");   // a second run lists the two segments once
            Assert.Equal(2, ZMPipeSoil.ZMPipeSoils.Count);
            Ui.Answer<FrmBCQSZM>(f => Ok(f, "btnSure_Click"));
            Click(zm, "barZDCal");
            // the last leg (200 m) is longer than Lmin = Na / Fmax = 126.49 m: anchored from 80 + 126.49 on
            Assert.Equal(new[] { "J1", "J2", "ANC1", "ANC2", "J3" }, CalZMnode.CalZMnodes_ZD.Select(n => n.name));
            Assert.Equal(206.49, CalZMnode.CalZMnodes_ZD[2].LC, 2);
            // Na = A (alpha E dT - 0.3 Pd Di / 2 delta) = 4014.9 mm2 * (1.14e-5*181000*120 - 0.3*27.6) = 960.9 kN
            Assert.Equal(960.89, CalZMnode.CalZMnodes_ZD[0].ZFmax, 2);

            Click(zm, "barMGCal");
            Assert.Equal(new[] { "J1-J2", "0.96", "1.50", "稳定" }, new[] { 0, 4, 5, 6 }.Select(c => Cell(zm, "gridMG", 0, c)));

            // elbow stand-in: bt + pt/2 = 2772.57 + 28.40/2 against 3 [s] = 393.78
            Click(zm, "barWTCal");
            Assert.Equal("J2", Cell(zm, "gridWT", 0, 0));
            Ui.Answer<FrmWTEdit>(f => { Ui.Field<ComboBox>(f, "comR").Text = "3"; Ok(f, "butSure_Click"); });
            Ui.Answer<FrmBCQSZM>(f => Ok(f, "btnSure_Click"));   // the stagnation points again with the new radius
            DoubleClick(zm, "gridWT", 0);
            Assert.Equal("3", Cell(zm, "gridWT", 0, 3));

            // Delta l = l (alpha dT - Fmin l / 2EA) = 80 (1.14e-5*120 - 3798.3*80/(2*181000*4014.9)) = 92.71 mm
            Ui.Answer<FrmNodeWY>(f => { f.nodestr = "J2"; f.DialogResult = DialogResult.OK; });
            Click(zm, "barWYCal");
            Assert.Equal("92.71", Cell(zm, "gridWY", 0, 2));

            // the compensator (50 m past J2) lies between J2 and the anchor point ANC1; its chainage stays
            Click(zm, "barBCQCal");
            Assert.Equal(new[] { "J2-ANC1", "126.49", "轴向外压波纹补偿器" }, new[] { 0, 1, 4 }.Select(c => Cell(zm, "gridBCQCal", 0, c)));
            Assert.Equal(130, PipeBCQZM.pipeBCQZMs[0].Lc);

            // elongation (T - T_install) alpha L, Q235B: supply (130-10)*0.0124*126.49 = 188.22, return 90 °C (below the table: 0.0122) 123.45
            Click(zm, "barDatelCal");
            Ui.Answer<FrmPipeDatelZM>(f => { Set(f, "txtGSTemp", "130"); Set(f, "txtXHTemp", "10"); Ok(f, "bntSure_Click"); });
            Ui.Call(zm, "gridDatelCal_CellDoubleClick", null, null);
            Assert.Equal(new[] { "J2-ANC1", "188.22", "123.45" }, new[] { 0, 3, 4 }.Select(c => Cell(zm, "gridDatelCal", 0, c)));

            // the compensator dialog offers the first RW row of DN200 PN16 taking more than 188.22 mm
            Ui.Answer<FrmBCQCalZM>(f => Ok(f, "bntSure_Click"));
            DoubleClick(zm, "gridBCQCal", 0);
            Assert.Equal(new[] { "J2-ANC1(供)", "188.22", "RW16-200-200", "131.40" }, new[] { 0, 3, 5, 6 }.Select(c => Cell(zm, "gridBCQCal", 0, c)));

            // anchor J3 (method 1_1, compensator on L1 = J2-J3): HA = FP1 + FK1 = 1.6*45579/1000 + 0.0114*120*200*131.4/1000 = 72.93 + 35.95
            Click(zm, "barBraCal");
            Assert.Equal(new[] { "J1", "J3" }, new[] { 0, 1 }.Select(r => Cell(zm, "gridMG", r, 0)));
            Grid(zm, "gridMG").CurrentCell = Grid(zm, "gridMG").Rows[1].Cells[0];
            Ui.Answer<FrmCalBracket>(f => { Ui.Field<Label>(f, "labCalType").Text = "type1_1.png"; Ok(f, "bntSure_Click"); });
            Ui.Call(zm, "EditBraMenu_Click", null, EventArgs.Empty);
            var bra = Ui.Field<DataGridView>(FrmGGCal.getInstance(), "gridBra");
            Assert.Equal(new[] { "J3", "108.88", "91.16" }, new[] { 0, 4, 6 }.Select(c => Convert.ToString(bra.Rows[0].Cells[c].Value)));

            Click(zm, "barViewReport");
            string doc = Path.Combine(dir, "report.doc");
            AnswerFile(doc);
            Click(zm, "barSaveReport");
            Assert.Contains("J2", File.ReadAllText(doc));
            zm.Owner?.Close();

            // anchors K1 (first on the pipe) and J3 are listed by name: editing the row of J3 edits J3 and keeps K1
            zm = OpenWithThickness(PipeJson.Replace("J1", "K1"));
            Click(zm, "barBraCal");
            Grid(zm, "gridMG").CurrentCell = Grid(zm, "gridMG").Rows[0].Cells[0];
            Ui.Answer<FrmCalBracket>(f => { Ui.Field<Label>(f, "labCalType").Text = "type1_1.png"; Ok(f, "bntSure_Click"); });
            Ui.Call(zm, "EditBraMenu_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "K1", "J3" }, pipeBracket.pipeBrackets.Select(b => b.SNum));
            Assert.Equal("1_1", pipeBracket.pipeBrackets[1].calMethod);
            zm.Owner?.Close();
        }

        [Fact]
        public void ElbowArmTableFollowsThePipe()
        {
            string[][] Arms(string pipe)
            {
                var zm = OpenWithThickness(pipe);
                Click(zm, "barFFCal");
                for (int r = 0; r < Grid(zm, "gridFF").Rows.Count; r++)
                {
                    Ui.Answer<FrmPipeFF>(f => Ok(f, "butSure_Click"));
                    DoubleClick(zm, "gridFF", r);
                }
                Click(zm, "barSoilParaCal");
                Ui.Answer<FrmBCQSZM>(f => Ok(f, "btnSure_Click"));
                Click(zm, "barZDCal");
                Click(zm, "barJDCal");
                var rows = Grid(zm, "gridWY").Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray();
                zm.Owner?.Close();
                return rows;
            }
            var first = Arms(PipeJson);
            // J2, DN200 20# (Do 219, wall 6), casing 315, depth 1.5 m, soil 1800 kg/m3, mu min 0.2; Cal_lmax by hand:
            // Fpm = Pd di / 2 delta, dT = min(t1 - t0, (1.3 sigma_s - (1 - v) Fpm) / alpha E), Gz = pi rho g mu (H + Dc/2) Dc, l = (alpha E dT - v Fpm) W / Gz
            double Fpm = 1.6 * 207 / 2 / 6, aE = 1.14e-5 * 181000, W = Math.PI * (0.219 * 0.219 - 0.207 * 0.207) / 4;
            double dT = Math.Min(130 - 10, (1.3 * 245 - 0.7 * Fpm) / aE);
            double Gz = Math.PI * 1800 * 9.8 * 0.2 * (1.5 + 0.315 / 2) * 0.315;
            // (1.14e-5*181000*120 - 0.3*27.6) * 4014.9e-6 m2 / 5786.9 N/m = 166.05 m; displacement as the 位移 job gives for J2
            Assert.Equal(new[] { "J2", "80.00", "92.71", ((aE * dT - 0.3 * Fpm) * W * 1e6 / Gz).ToString("F2") }, first[1]);
            Assert.Equal(new[] { "J1", "-", "J3", "-" }, new[] { first[0][0], first[0][3], first[2][0], first[2][3] });

            // DN300 (casing 450, depth 1.8 m), anchors K1 and K4, bends K2 and K3
            string Node(string name, int x, int y, string fit) => "{\"name\":\"" + name + "\",\"vertex\":{\"position\":{\"x\":" + x + ",\"y\":" + y +
                ",\"z\":0}},\"section\":{\"diameter\":300,\"name\":\"DN300\",\"dw\":450},\"h1\":1800,\"h2\":1800,\"fittings\":[" + fit + "]}";
            string anchor = "{\"name\":\"固定支架\",\"offset\":0}";
            var second = Arms(PipeJson.Substring(0, PipeJson.IndexOf("{\"name\"")) + string.Join(",", Node("K1", 0, 0, anchor), Node("K2", 60, 0, ""),
                Node("K3", 60, 100, ""), Node("K4", 160, 100, anchor)) + PipeJson.Substring(PipeJson.IndexOf("],\"currentGndLine\"")));
            Assert.Equal(new[] { "K1", "K2", "K3", "K4" }, second.Select(r => r[0]));
            Assert.Equal(new[] { "-", "-" }, new[] { second[0][3], second[3][3] });
            Assert.All(new[] { 1, 2, 3 }, c => Assert.NotEqual(first[1][c], second[1][c]));
        }

        [Fact]
        public void WallIsChosenFromTheChannelListAndNotBelowTheMinimum()
        {
            var zm = Open();
            Click(zm, "barThickCal");
            string[] walls = null;
            string min = null;
            var refused = Ui.AnswerMessage();
            Ui.Answer<FrmNodeTZM>(f =>
            {
                Ui.Field<ComboBox>(f, "comMaterial").SelectedIndex = 1;
                walls = Ui.Field<ComboBox>(f, "comT").Items.Cast<string>().ToArray();
                Set(f, "txtStress", "25");
                Ok(f, "butCal_Click");
                min = Ui.Field<Control>(f, "txtMinT").Text;
                Ui.Field<ComboBox>(f, "comT").Text = "7";
                Ok(f, "butSure_Click");
                Ui.Field<ComboBox>(f, "comT").Text = "8";
                Ok(f, "butSure_Click");
            });
            DoubleClick(zm, "gridThickCal", 0);
            // Q235B (ThkM2 of DN200); CalminT = 1.6*219/(2*25*0.9 + 1.28) = 7.57, with the 5 % tolerance 7.95
            Assert.Equal(new[] { "6", "7", "8", "9", "10", "11", "12" }, walls);
            Assert.Equal("7.95", min);
            Assert.Equal("厚度不能小于计算壁厚", refused());
            var pt = PipeBaseTZM.PipeTQs[0];
            Assert.Equal(new object[] { "Q235B", 7.57, 8.0 }, new object[] { pt.Mat, pt.CalminT, pt.t });

            // the second outer diameter series (DN200 at 273 in a copy of the channel table): the minimum wall follows the diameter shown,
            // CalminT = 1.6*273/(2*25*0.9 + 1.28) = 9.44, and the series is shown again when reopened
            string db = Path.Combine(Application.StartupPath, "db", "Bellow.db");
            byte[] saved = File.ReadAllBytes(db);
            try
            {
                using (var con = new System.Data.SQLite.SQLiteConnection("Data Source=" + db))
                {
                    con.Open();
                    new System.Data.SQLite.SQLiteCommand("update Channel set Do2=273 where DN=200", con).ExecuteNonQuery();
                }
                string calmin = null;
                Ui.Answer<FrmNodeTZM>(f =>
                {
                    Ui.Field<RadioButton>(f, "radDo2").Checked = true;
                    calmin = Ui.Field<Control>(f, "txtCalminT").Text;
                    Ok(f, "butCal_Click");
                    Ui.Field<ComboBox>(f, "comT").Text = "12";
                    Ok(f, "butSure_Click");
                });
                DoubleClick(zm, "gridThickCal", 0);
                Assert.Equal("9.44", calmin);
                Ui.Answer<FrmNodeTZM>(f => { Ui.Field<ComboBox>(f, "comT").Text = "12"; Ok(f, "butSure_Click"); });
                DoubleClick(zm, "gridThickCal", 0);
                Assert.Equal(new object[] { 1, 273.0 }, new object[] { pt.DoType, pt.Do });
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                File.WriteAllBytes(db, saved);
            }
            zm.Owner?.Close();
        }

        [Fact]
        public void CompensatorAddedToTheDatabaseAndFittingsOnAHeightStep()
        {
            // J3 steps down 1 m (h1 1.5, h2 2.5): a node J3x is added below it
            var zm = Open(PipeJson.Replace("\"h1\":1500,\"h2\":1500,\"fittings\":[{\"name\":\"固定支架\",\"offset\":0}]}]", "\"h1\":1500,\"h2\":2500,\"fittings\":[{\"name\":\"固定支架\",\"offset\":0}]}]"));
            Assert.Equal(new[] { "J3", "1.00" }, new[] { 1, 7 }.Select(c => Cell(zm, "gridBaseData", 2, c)));
            Grid(zm, "gridBaseData").CurrentCell = Grid(zm, "gridBaseData").Rows[0].Cells[0];
            var flat = Ui.AnswerMessage();
            Ui.Call(zm, "toolAddNode_Click", null, EventArgs.Empty);
            Assert.Equal("没有高差不能添加附件", flat());
            Grid(zm, "gridBaseData").CurrentCell = Grid(zm, "gridBaseData").Rows[2].Cells[0];
            Ui.Answer<FrmAddFitsZM>(f => { Set(f, "txtOffset", "0.5"); Ok(f, "butAdd_Click"); Ok(f, "butSure_Click"); });
            Ui.Call(zm, "toolAddNode_Click", null, EventArgs.Empty);
            Assert.Equal("固定支架", Cell(zm, "gridBaseData", 2, 9));
            Assert.Equal(0.5, ZMnode.PipeNodes[2].fits.Single(u => u.Type == 1).offset);

            // a sleeve compensator (friction 2.5 kN) into table RT of the shipped database, read back as the dialogs read it
            string db = Path.Combine(Application.StartupPath, "db", "Bellow.db");
            byte[] saved = File.ReadAllBytes(db);
            try
            {
                var added = Ui.AnswerMessage();
                Ui.Answer<FrmAddBCQ>(f =>
                {
                    Ui.Field<ComboBox>(f, "comTable").SelectedIndex = 2;
                    var t = Ui.Field<TextBox[]>(f, "txts");
                    new[] { "测试厂", "RT16-200-300", "200", "16", "2.5", "45579", "300" }.Select((v, i) => t[i].Text = v).ToList();
                    Ok(f, "butSure_Click");
                    f.DialogResult = DialogResult.Cancel;
                });
                Click(zm, "barAddDataBase");
                Assert.Equal("添加成功", added());
                var rt = Ui.Field<DBOperation>(zm, "dbProject").getTTBCQ().Last();
                Assert.Equal(new object[] { "RT16-200-300", "测试厂", 2.5, 300.0, 2 }, new object[] { rt.BCQModel, rt.Fact, rt.Fc, rt.deltx, rt.Type1 });
            }
            finally
            {
                File.WriteAllBytes(db, saved);
            }
            zm.Owner?.Close();
        }

        [Fact]
        public void AnchorThrustFollowsTheCompensatorKind()
        {
            // anchor G1 at a 90° bend between legs of 200 m and 100 m: 1.6 MPa, 130/10 °C, 0.012 mm/m°C, A 45579 mm2, Kx 131.4 N/mm, sleeve friction 2.5 / 1.71 kN
            var nodes = Calnode.PipeNodes;
            var bras = pipeBracket.pipeBrackets;
            var tqs = PipeBaseTQ.PipeTQs;
            RunPipeBase.PipeBase.SJPre = 1.6;
            Calnode.PipeNodes = new System.Collections.Generic.List<Calnode> { new Calnode { name = "G1", angle = 90 } };
            PipeCalBCQ Leg(double l, double fc)
            {
                var p = new PipeCalBCQ { L = l, GSTemp = 130, XHTemp = 10, GSPZXS = 0.012 };
                p.BCQG.A = 45579; p.BCQG.Kx = 131.4; p.BCQG.Fc = fc;
                return p;
            }
            string[] Thrust(int kind, string method, double miu = 0)
            {
                var bra = new pipeBracket { SNum = "G1", BCQType = kind, calMethod = method, BCQs1 = Leg(200, 2.5), BCQs2 = Leg(100, 1.71), umin1 = miu, umin2 = miu };
                pipeBracket.pipeBrackets = new System.Collections.Generic.List<pipeBracket> { bra };
                FrmGGCal.getInstance().InitBraData(bra, 0);
                var row = Ui.Field<DataGridView>(FrmGGCal.getInstance(), "gridBra").Rows[0];
                return new[] { 4, 5 }.Select(c => Convert.ToString(row.Cells[c].Value)).ToArray();
            }
            try
            {
                // bellows 2_5: HA = max(FP1 + FK1, (FP2 + FK2) cos90) = 72.93 + 0.012*120*200*131.4/1000 = 110.77; HR = FP2 + FK2 = 72.93 + 18.92
                Assert.Equal(new[] { "110.77", "91.85" }, Thrust(0, "2_5"));
                // sleeve 1_1: HA = FP1 - 0 + Fc1 - 0.7*0 = 75.43, HR = (FP2 + Fc2) sin90 = 74.64
                Assert.Equal(new[] { "75.43", "74.64" }, Thrust(1, "1_1"));
                // bellows 4_26 off the bend: the second leg's friction Ff2 = 100 kg/m * 0.3 * 100 m * 9.8 / 1000 = 29.4 kN is axial only as Ff2 cos90,
                // HA = FP1 + Ff2 cos90 + Fk1 = 110.77, HR = (FP2 + Ff2 + Fk2) sin90 = 72.93 + 29.4 + 18.92
                PipeBaseTQ.PipeTQs = new System.Collections.Generic.List<PipeBaseTQ> { new PipeBaseTQ { ZZ = 100 } };
                Assert.Equal(new[] { "110.77", "121.25" }, Thrust(0, "4_26", 0.3));
            }
            finally
            {
                Calnode.PipeNodes = nodes;
                pipeBracket.pipeBrackets = bras;
                PipeBaseTQ.PipeTQs = tqs;
            }
        }

        [Fact]
        public void FrictionFollowsTheChosenSoilModel()
        {
            var zm = OpenWithThickness();
            Click(zm, "barFFCal");
            var ff = new PipeFF[3];
            string[] models = new string[3];
            for (int r = 0; r < 3; r++)
            {
                int model = r;
                Ui.Answer<FrmPipeFF>(f => { Ui.Field<ComboBox>(f, "comSoilModel").SelectedIndex = model; Ok(f, "butSure_Click"); });
                DoubleClick(zm, "gridFF", 0);
                models[r] = Cell(zm, "gridFF", 0, 3);
                ff[r] = new PipeFF { dFmax = PipeFF.FFs[0].dFmax, dFmin = PipeFF.FFs[0].dFmin };
            }
            Assert.Equal(new[] { "CJJ/T81", "ALA", "修正T81" }, models);
            Assert.Equal(2 * ff[0].dFmin, ff[0].dFmax, 6);          // CJJ/T81: mu 0.4 and 0.2
            Assert.Equal(ff[1].dFmin, ff[1].dFmax);                  // ALA: one axial resistance
            Assert.Equal(ff[0].dFmax, ff[2].dFmax, 6);               // modified T81: same axial friction as CJJ/T81
            Assert.Single(FFBase.FFBases);                           // the segment's soil data replaced, not added
            // the modified T81 model's spring spacing comes back into the dialog: confirming again keeps it
            Ui.Answer<FrmPipeFF>(f => { Set(f, "txtSpringSpacing_T81", "12"); Ok(f, "butSure_Click"); });
            DoubleClick(zm, "gridFF", 0);
            Ui.Answer<FrmPipeFF>(f => Ok(f, "butSure_Click"));
            DoubleClick(zm, "gridFF", 0);
            Assert.Equal(12, ((FFT81)PipeFF.FFs[0].SoilModel).SpringSpacing);
        }
    }
}
