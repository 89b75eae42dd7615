/*
 * These tests give each test instance fresh copies of the shipped databases, then point the shared
 * DBOperator's project and common connections at those copies. Input builds a JsonCalculateClass
 * from common-database rows plus the fixed project dictionary. Run serializes that object, runs
 * one CalculateType through CalculateToolbox.DoCalculate and returns the deserialized project
 * values. The facts check that every calculation type writes finite outputs and compare selected
 * results with hand formulas. The last facts call DBOperator's row operations directly.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using CalService;
using Newtonsoft.Json;
using Public;
using Xunit;

namespace HpipeCAD.Tests
{
    /// <summary>the engineering calculations of CalculateToolbox on rows read through DBOperator</summary>
    public class CalculationDataTests : IDisposable
    {
        /// <summary>
        /// The Guid suffix gives each test instance its own directory, so tests never share or
        /// overwrite each other's database copies.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "hpipe_db_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This is a shared singleton, so the connections set in the constructor replace whatever
        /// an earlier test left on it.
        /// </summary>
        readonly DBOperator db = GlobalManager.Instance.GlobleDbOperator;

        public CalculationDataTests()
        {
            Directory.CreateDirectory(dir);
            // Calculations and row edits work on these copies, so the files in the db folder next
            // to the test binary are not modified.
            foreach (var f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db")))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            db.OpenProjConnect(Path.Combine(dir, "Project.db"));
            // connCommon is assigned and opened here by hand, and it must be open before Input
            // reads the common tables through it.
            db.connCommon = new SQLiteConnection("Data Source=" + Path.Combine(dir, "Common.db"));
            db.connCommon.Open();
        }

        public void Dispose()
        {
            // The connections are closed first so the SQLite files are not held open while the
            // directory is deleted.
            db.CloseAllConnect();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// All values are strings, as the calculation reads them from JSON. Hw "---" is the case
        /// without groundwater, which FrictionWithAndWithoutGroundWater replaces with 0.5.
        /// </summary>
        static readonly Dictionary<string, string> project = new Dictionary<string, string>
        {
            ["delta"] = "6", ["tb"] = "43.1", ["H"] = "1.5", ["H1"] = "1.2", ["Hw"] = "---", ["L"] = "100", ["L1"] = "30",
            ["L2"] = "40", ["L3"] = "50", ["Lpipe"] = "200", ["L1pipe"] = "80", ["R"] = "330", ["RD"] = "1.5", ["theta"] = "90",
            ["deltaBellow"] = "6", ["Sigmacon"] = "300", ["AutoCalBellow"] = "是", ["WTDevType"] = "壁厚偏差百分比%",
            ["WTDevCoe"] = "0.125", ["WTDevValue"] = "0.5", ["W"] = "100", ["Ff"] = "0", ["gammas"] = "18", ["f"] = "0.5",
            ["cx"] = "0", ["cy"] = "0", ["cz1"] = "0", ["cz2"] = "0", ["phix"] = "30", ["phiy"] = "30", ["phiz1"] = "30",
            ["phiz2"] = "30", ["K0T"] = "0.5", ["xb"] = "3", ["yb"] = "10", ["zb1"] = "5", ["zb2"] = "20", ["npu"] = "0.04",
            ["nuD"] = "0.1", ["nuH"] = "0.02", ["ndD"] = "0.1", ["c"] = "10", ["phi"] = "30", ["OCM"] = "1", ["Psix"] = "0.5",
            ["Psiy"] = "0.5", ["mu"] = "0.4", ["t0"] = "130", ["t1"] = "130", ["t2"] = "70", ["ti"] = "10", ["Lpr"] = "50",
            ["Ls"] = "30", ["F"] = "5000", ["tbs"] = "43.1", ["tbr"] = "43.1", ["Lamdab"] = "0.033", ["ts"] = "130", ["tr"] = "70",
            ["b"] = "600", ["v"] = "1.0", ["C"] = "4.18", ["beta"] = "0.2", ["tdb"] = "10", ["ak"] = "20", ["Lamdag"] = "1.5",
            ["x"] = "1", ["y"] = "-1",
        };

        JsonCalculateClass Input()
        {
            var jcc = new JsonCalculateClass
            {
                comParamData = db.GetDBData(DBTables.TB_ComParam, "默认", db.connCommon),
                pipeSerialData = db.GetPipeSerialData("高密度聚乙烯外护管", "200"),
                materialData = db.GetMaterialData("Q235B", "20"),
                bellowRDdatas = db.GetDBDatas(DBTables.TB_BellowRD, db.connCommon),
                wallThickdatas = db.GetDBDatas(DBTables.TB_WallThick, db.connCommon),
            };
            // The thicknesses are sorted with WallThickComparer so that First(w > min) in
            // WallThicknessFollowsTheDeviationChosen walks them in that order.
            jcc.wallThickdatas.Sort(new WallThickComparer());
            // Each input gets its own copy of the dictionary, so tests that edit values leave the
            // static project untouched; the written-value check relies on that.
            jcc.projectData.Values = new Dictionary<string, string>(project);
            return jcc;
        }

        Dictionary<string, string> Run(JsonCalculateClass jcc, CalculateType ct)
        {
            string result = new CalculateToolbox().DoCalculate(JsonConvert.SerializeObject(jcc), ct);
            return JsonConvert.DeserializeObject<JsonCalculateClass>(result).projectData.Values;
        }

        static double D(Dictionary<string, string> v, string key) => double.Parse(v[key]);

        [Fact]
        public void EveryCalculationRunsOnDatabaseRowsAndWritesItsOutputs()
        {
            foreach (CalculateType ct in Enum.GetValues(typeof(CalculateType)))
            {
                var values = Run(Input(), ct);
                // A key counts as written only if it is new or its value changed, so a calculation
                // that rewrites an input with the same value counts as writing nothing.
                var written = values.Where(kv => !project.ContainsKey(kv.Key) || project[kv.Key] != kv.Value).ToList();
                Assert.True(written.Count > 0, ct + " wrote nothing");
                // Division by zero in an output shows up as NaN or infinity text, and either one
                // fails the check.
                Assert.All(written, kv => Assert.False(kv.Value.Contains("NaN") || kv.Value.Contains("∞"), ct + ": " + kv.Key + "=" + kv.Value));
            }
        }

        [Fact]
        public void WallThicknessFollowsTheDeviationChosen()
        {
            var jcc = Input();
            var v = Run(jcc, CalculateType.PipeWallThickCal);
            // In the percentage mode the pressure thickness 1.2729 is scaled by 1 + WTDevCoe
            // (0.125).
            Assert.Equal(1.4320, D(v, "deltaPressure"), 3);                        // 1.6*219/(2*137+2*0.4*1.6) * 1.125
            double min = D(v, "deltamin");
            // The chosen wall is the first listed thickness strictly above deltamin, so a value
            // equal to deltamin is skipped.
            Assert.Equal(jcc.wallThickdatas.Select(w => double.Parse(w.Values["WallThick"])).First(w => w > min), D(v, "delta"));

            jcc.projectData.Values["WTDevType"] = "壁厚偏差值B2";
            // In the fixed-value mode WTDevValue (0.5) is added instead: 1.2729 + 0.5 = 1.7729.
            Assert.Equal(1.7729, D(Run(jcc, CalculateType.PipeWallThickCal), "deltaPressure"), 3);    // + 0.5 mm
        }

        [Fact]
        public void AnchorAxialForce()
        {
            var v = Run(Input(), CalculateType.AnchorAxialForceCal);
            // The inner diameter is 219 - 2*6 = 207, and the hoop stress divides by 2*6 = 12.
            Assert.Equal(27.6, D(v, "Sigmat"), 3);      // 1.6*(219-12)/12
            Assert.Equal(78.9111, D(v, "PlusT"), 3);    // yield-limited temperature difference
            Assert.Equal(738.350, D(v, "Na"), 2);
        }

        [Fact]
        public void FrictionWithAndWithoutGroundWater()
        {
            var jcc = Input();
            var v = Run(jcc, CalculateType.FrictionCal);
            Assert.Equal(704.2351, D(v, "Gresult"), 3);
            Assert.Equal(3.7974, D(v, "Fmin"), 3);
            // Fmax is twice Fmin here: 3.7974 * 2 = 7.5947.
            Assert.Equal(7.5947, D(v, "Fmax"), 3);

            jcc.projectData.Values["Hw"] = "0.5";
            v = Run(jcc, CalculateType.FrictionCal);
            // Groundwater at 0.5 m lowers both bounds but keeps the ratio of two: 2.6324 * 2 =
            // 5.2648.
            Assert.Equal(2.6324, D(v, "Fmin"), 3);
            Assert.Equal(5.2648, D(v, "Fmax"), 3);
        }

        [Fact]
        public void SoilSpringsOfTheT81ModelUseTheFrictionOfTheSameGround()
        {
            var v = Run(Input(), CalculateType.T81ModelCal);
            Assert.Equal(7.5947, D(v, "Fxbmmax"), 3);
            // The axial spring is the friction divided by xb (3 mm).
            Assert.Equal(7.5947 / 3, D(v, "Kxbmmax"), 3);
            // The lateral force is built from c (10), casing diameter 315 and F (5000), each
            // scaled by 0.001.
            Assert.Equal(10 * 0.001 * 315 * 0.001 * 5000 * 0.001, D(v, "Fybm"), 4);
        }

        [Fact]
        public void SoilSpringsOfTheALAAndPRCIModels()
        {
            var jcc = Input();
            // 22.5 degrees lies midway between the 20 and 25 degree table rows, so a and b are the
            // means of those rows.
            jcc.projectData.Values["phiy"] = "22.5";
            var v = Run(jcc, CalculateType.ALAModelCal);
            Assert.Equal((2.399 + 3.332) / 2, D(v, "a"), 4);      // between the rows for 20 and 25 degrees
            Assert.Equal((0.439 + 0.839) / 2, D(v, "b"), 4);

            jcc = Input();
            jcc.projectData.Values["phiz2"] = "5";                 // bearing below the lateral force: Fybm is capped
            v = Run(jcc, CalculateType.PRCIModelCal);
            Assert.Equal(D(v, "Fzb2m"), D(v, "Fybm"));
            // The stiffness is the capped force divided by yb.
            Assert.Equal(D(v, "Fybm") / D(v, "yb"), D(v, "Kybm"), 3);
            Assert.Equal(D(v, "Fybm") * 100, D(v, "Fyb"), 1);
        }

        [Fact]
        public void ThermalElongationAndInsulation()
        {
            Assert.Equal(73.8, D(Run(Input(), CalculateType.DitchThermalElongationCal), "deltaL"), 3);   // 12.3e-6*(130-10)*50 m
            var v = Run(Input(), CalculateType.InsulationCal);
            // Rc is 1 / (2π Lamdag) with Lamdag 1.5.
            Assert.Equal(1 / (2 * Math.PI * 1.5), D(v, "Rc"), 4);
        }

        [Fact]
        public void ProjectRowsAreInsertedReadUpdatedAndDeleted()
        {
            string table = DBTables.TB_Prj_5_FrictionCal;
            var row = new BaseDBData(table, db.connProject) { Name = "管段1" };
            row.SetDataValue("name", "管段1");
            row.SetDataValue("H", "1.5");
            db.InsertDBData(row, table, db.connProject);
            Assert.Equal("1.5", db.GetDBData(table, "管段1", db.connProject).GetDataValue("H"));
            // Fmax was never set on the row, yet it reads back as "0".
            Assert.Equal("0", db.GetDBData(table, "管段1", db.connProject).GetDataValue("Fmax"));

            row.SetDataValue("H", "2.0");
            db.ModifyDBData(row, table, db.connProject);
            // Single also shows that the modify step updated the row without adding a second one.
            Assert.Equal("2.0", db.GetDBDatas(table, db.connProject).Single().GetDataValue("H"));

            Assert.True(db.DeleteDBData(table, "管段1", db.connProject));
            // After a delete that returns true, the row is gone and GetDBData returns null.
            Assert.Null(db.GetDBData(table, "管段1", db.connProject));
        }

        [Fact]
        public void CommonRowsByDnAndRadius()
        {
            Assert.Equal("219", db.GetPipeSerialData("高密度聚乙烯外护管", "200").Values["Do"]);
            Assert.Equal("1.5", db.GetBellowRDData("1.5").Values["RD"]);
        }

        [Fact]
        public void MaterialIsTakenAtTheNearestTemperatureNotBelow()
        {
            Assert.Equal("100", db.GetMaterialData("Q235B", "50").Values["T"]);
            Assert.Equal("100", db.GetMaterialData("Q235B", "100").Values["T"]);
            // Below the lowest tabulated temperature, the 20 degree row is returned.
            Assert.Equal("20", db.GetMaterialData("Q235B", "5").Values["T"]);
            // Above the highest tabulated temperature, the 150 degree row is returned rather than
            // nothing.
            Assert.Equal("150", db.GetMaterialData("Q235B", "300").Values["T"]);
        }
    }
}
