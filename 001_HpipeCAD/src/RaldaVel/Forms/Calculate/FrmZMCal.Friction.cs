/*
 * Computes the per-metre soil friction range for one pipe segment. CalFF packs these inputs into a
 * JsonCalculateClass: the wall thickness for the segment's DN, the casing diameter of its start
 * node, the project pressure and temperatures, and the chosen soil model's parameters. It runs the
 * request through CalculateToolbox and reads the friction back into pf. It also computes the pipe
 * weight per metre, replaces the segment's FFBase record and fills the matching gridFF row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CalService;
using Newtonsoft.Json;
using Public;

namespace RaldaVel
{
    public partial class FrmZMCal
    {
        /// <summary>
        /// 按所选土壤模型计算管段单位长度摩擦力(N/m)，并记录该管段的土壤参数(FFBase)
        /// CJJ/T81模型：CalculateToolbox.FrictionCal；ALA模型：ALAModelCal；修正T81模型：T81ModelCal
        /// </summary>
        private bool CalFF(PipeFF pf, int row)
        {
            // A wall thickness result for this DN is required; without one the method returns
            // false before any state or grid change. When several entries match, the first is
            // used.
            List<PipeBaseTZM> pts = PipeBaseTZM.PipeTQs.Where(u => u.DN == pf.DN && u.t > 0).ToList();
            if (pts.Count <= 0)
            {
                MessageBox.Show("请先计算壁厚");
                return false;
            }
            PipeBaseTZM pt = pts[0];
            // A node named pf.startNode must exist; an empty match would throw at [0].
            ZMnode node = ZMnode.PipeNodes.Where(u => u.name == pf.startNode).ToList()[0];
            FFBase fb = new FFBase();
            fb.DN = pf.DN;
            fb.PipeName = pf.startNode;
            fb.WHGT = node.WHGDo * 0.016;//外护管壁厚，按高密度聚乙烯外护管系列约为外径的1.6%
            double g = 9.81;
            // Insulation thickness is half the gap between the casing bore and the pipe OD: WHGDo
            // 500, WHGT 8 and Do 323.9 give (500 − 16 − 323.9)/2 = 80.05.
            double tb = (node.WHGDo - 2 * fb.WHGT - pt.Do) / 2;//保温层厚度

            JsonCalculateClass jcc = new JsonCalculateClass();
            Dictionary<string, string> com = jcc.comParamData.Values, pro = jcc.projectData.Values;
            com["Pd"] = ZMRunPipeBase.PipeBase.SJPre.ToString();
            com["t0"] = ZMRunPipeBase.PipeBase.LTemp.ToString();
            com["t1"] = ZMRunPipeBase.PipeBase.HTemp.ToString();
            com["g"] = g.ToString();
            com["rou4"] = fb.srho.ToString();
            com["rousw"] = fb.srho.ToString();
            jcc.pipeSerialData.Values["Do"] = pt.Do.ToString();
            jcc.pipeSerialData.Values["Dc"] = node.WHGDo.ToString();
            jcc.pipeSerialData.Values["tw"] = fb.WHGT.ToString();
            jcc.pipeSerialData.Values["rou1"] = fb.WHGD.ToString();
            jcc.pipeSerialData.Values["rou2"] = fb.BWD.ToString();
            jcc.materialData.Values["rou3"] = "7850";
            pro["delta"] = pt.t.ToString();
            pro["tb"] = tb.ToString();

            CalculateType ct;
            // Type 1 is ALA, type 2 is modified T81 and any other value is CJJ/T81, matching
            // SoilModelName. SoilModel must be of the matching class, or the cast throws.
            if (pf.SoilModelType == 1)
            {
                FFALA m = (FFALA)pf.SoilModel;
                ct = CalculateType.ALAModelCal;
                fb.rho = m.rho; fb.FFAngle = m.FFAngle; fb.SpringSpacing = m.SpringSpacing;
                com["rou5"] = m.rho.ToString();
                pro["H"] = pro["H1"] = m.H.ToString();
                pro["Hw"] = "---";
                pro["f"] = m.FFXS.ToString();
                // ALA uses one cohesion value Co and one friction angle for all four directions.
                pro["cx"] = pro["cy"] = pro["cz1"] = pro["cz2"] = m.Co.ToString();
                pro["phix"] = pro["phiy"] = pro["phiz1"] = pro["phiz2"] = m.FFAngle.ToString();
                pro["K0T"] = m.K0.ToString();
                pro["xb"] = m.xb.ToString();
                pro["L"] = m.SpringSpacing.ToString();
                pro["npu"] = m.DcH.ToString();
                pro["nuD"] = m.DcVU.ToString();
                pro["nuH"] = m.DcVUh.ToString();
                pro["ndD"] = m.DcVD.ToString();
            }
            else if (pf.SoilModelType == 2)
            {
                FFT81 m = (FFT81)pf.SoilModel;
                ct = CalculateType.T81ModelCal;
                fb.rho = m.rho; fb.FFAngle = m.FFAngle; fb.SpringSpacing = m.SpringSpacing; fb.WaterPor = m.Hw;
                fb.MaxFFXS = m.MaxFFXS; fb.MinFFXS = m.MinFFXS;
                com["rou5"] = m.rho.ToString();
                com["phi"] = m.FFAngle.ToString();
                com["muMin"] = m.MinFFXS.ToString();
                com["muMax"] = m.MaxFFXS.ToString();
                com["ch"] = (fb.C / 1000).ToString();
                com["cv"] = (fb.Cv / 1000).ToString();
                pro["H"] = pro["H1"] = m.H.ToString();
                pro["Hw"] = m.Hw.ToString();
                pro["L"] = m.SpringSpacing.ToString();
                pro["xb"] = m.xb.ToString();
                // These T81 inputs are coefficients times the casing OD; DcH 1.5 with WHGDo 500
                // gives yb 750.
                pro["yb"] = (m.DcH * node.WHGDo).ToString();
                pro["zb1"] = (m.DcVU * node.WHGDo).ToString();
                pro["zb2"] = (m.DcVD * node.WHGDo).ToString();
            }
            else
            {
                FFCJJ m = (FFCJJ)pf.SoilModel;
                ct = CalculateType.FrictionCal;
                fb.rho = m.rho; fb.FFAngle = m.FFAngle; fb.SpringSpacing = m.SpringSpacing; fb.WaterPor = m.Hw;
                fb.MaxFFXS = m.MaxFFXS; fb.MinFFXS = m.MinFFXS; fb.C = m.HC; fb.Cv = m.VC;
                com["rou5"] = m.rho.ToString();
                com["phi"] = m.FFAngle.ToString();
                com["muMin"] = m.MinFFXS.ToString();
                com["muMax"] = m.MaxFFXS.ToString();
                pro["H"] = pro["H1"] = m.H.ToString();
                pro["Hw"] = m.Hw.ToString();
            }
            // The request round-trips as JSON, and only projectData of the reply is read.
            string result = new CalculateToolbox().DoCalculate(JsonConvert.SerializeObject(jcc), ct);
            Dictionary<string, string> r = JsonConvert.DeserializeObject<JsonCalculateClass>(result).projectData.Values;
            // ALA yields a single Fxbm, so max and min are equal; the other models return a pair
            // under model-specific keys. Every result is multiplied by 1000, so 2.35 becomes 2350
            // N/m.
            if (ct == CalculateType.ALAModelCal)
            {
                pf.dFmax = pf.dFmin = Convert.ToDouble(r["Fxbm"]) * 1000;
            }
            else
            {
                pf.dFmax = Convert.ToDouble(r[ct == CalculateType.FrictionCal ? "Fmax" : "Fxbmmax"]) * 1000;
                pf.dFmin = Convert.ToDouble(r[ct == CalculateType.FrictionCal ? "Fmin" : "Fxbmmin"]) * 1000;
            }
            //单位长度管道重力(N/m)，与FrictionCal的Gresult同式
            double di = (pt.Do - 2 * pt.t) / 1000, d = pt.Do / 1000, dc = node.WHGDo / 1000, dw = dc - 2 * fb.WHGT / 1000;
            // Weight per metre is π/4·g·Σ(outer² − inner²)·density over four rings: bore contents
            // at srho, pipe wall at the same 7850 sent as rou3, insulation at BWD and casing at
            // WHGD.
            fb.BWCQ = Math.PI / 4 * g * (di * di * fb.srho + (d * d - di * di) * 7850 + (dw * dw - d * d) * fb.BWD + (dc * dc - dw * dw) * fb.WHGD);

            // Removing by PipeName before adding means this method leaves at most one record per
            // start node.
            FFBase.FFBases.RemoveAll(u => u.PipeName == fb.PipeName);
            FFBase.FFBases.Add(fb);
            // Columns 3 to 5 hold the model name, max friction and min friction, the friction
            // values with two decimals.
            gridFF.Rows[row].Cells[3].Value = SoilModelName(pf.SoilModelType);
            gridFF.Rows[row].Cells[4].Value = pf.dFmax.ToString("F2");
            gridFF.Rows[row].Cells[5].Value = pf.dFmin.ToString("F2");
            return true;
        }

        private static string SoilModelName(int type)
        {
            return type == 1 ? "ALA" : type == 2 ? "修正T81" : "CJJ/T81";
        }
    }
}
