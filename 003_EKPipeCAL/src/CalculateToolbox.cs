/*
 * Runs a set of buried steel pipeline calculations: wall thickness, anchor and friction forces,
 * thermal elongation, bend stress, soil resistance and springs, and heat loss of insulated pipe
 * pairs. DoCalculate takes a JSON document and a CalculateType and routes it to one private Do_
 * method. Each Do_ method deserializes the JSON into a JsonCalculateClass, reads numeric strings
 * from its comParamData, pipeSerialData, materialData and projectData dictionaries, computes, and
 * writes its results back into projectData as four-decimal strings before reserializing. Later
 * calculations read "delta", which the two wall-thickness methods write, so a caller must carry
 * that value forward through the JSON. The lookup tables and IsLc1AndLc2AndLcmEqules are the only
 * members the calculations share.
 */
using Public;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CalService
{
    public class CalculateToolbox
    {
        #region 计算
        public string DoCalculate(String inputJsonString, CalculateType ct)
        {
            string result = "";

            switch (ct)
            {
                case CalculateType.PipeWallThickCal: result = Do_1_PipeWallThickCal(inputJsonString); break;
                case CalculateType.BellowWallThickCal: result = Do_2_BellowWallThickCal(inputJsonString); break;
                case CalculateType.AnchorAxialForceCal: result = Do_3_AnchorAxialForceCal(inputJsonString); break;
                case CalculateType.AnchorVerticalStabilityCal: result = Do_4_AnchorVerticalStabilityCal(inputJsonString); break;
                case CalculateType.FrictionCal: result = Do_5_FrictionCal(inputJsonString); break;
                case CalculateType.TransLenAndAxialForceCal: result = Do_6_TransLenAndAxialForceCal(inputJsonString); break;
                case CalculateType.BellowTransLenAndAxialForceCal: result = Do_7_BellowTransLenAndAxialForceCal(inputJsonString); break;
                case CalculateType.BellowLenElasticityCal: result = Do_8_BellowLenElasticityCal(inputJsonString); break;
                case CalculateType.PipeHeatDisplacementCal: result = Do_9_PipeHeatDisplacementCal(inputJsonString); break;
                case CalculateType.ThermalDisplacementType1Cal: result = Do_10_ThermalDisplacementType1Cal(inputJsonString); break;
                case CalculateType.ThermalDisplacementType2Cal: result = Do_11_ThermalDisplacementType2Cal(inputJsonString); break;
                case CalculateType.BellowHorSigmaCal: result = Do_12_BellowHorSigmaCal(inputJsonString); break;
                case CalculateType.BellowVerDownSigmaCal: result = Do_13_BellowVerDownSigmaCal(inputJsonString); break;
                case CalculateType.BellowVerUpSigmaCal: result = Do_14_BellowVerUpSigmaCal(inputJsonString); break;
                case CalculateType.ALAModelCal: result = Do_16_ALAModelCal(inputJsonString); break;
                case CalculateType.PRCIModelCal: result = Do_17_PRCIModelCal(inputJsonString); break;
                case CalculateType.T81ModelCal: result = Do_18_T81ModelCal(inputJsonString); break;
                case CalculateType.PLCModelCal: result = Do_19_PLCModelCal(inputJsonString); break;
                case CalculateType.DitchThermalElongationCal: result = Do_21_DitchThermalElongationCal(inputJsonString); break;
                case CalculateType.DitchPushForceCal: result = Do_22_DitchPushForceCal(inputJsonString); break;

                case CalculateType.CasingThermalElongationCal: result = Do_23_CasingThermalElongationCal(inputJsonString); break;
                case CalculateType.CasingPushForceCal: result = Do_24_CasingPushForceCal(inputJsonString); break;
                case CalculateType.CasingPullForceCal: result = Do_25_CasingPullForceCal(inputJsonString); break;

                case CalculateType.InsulationCal: result = Do_26_InsulationCal(inputJsonString); break;
            }
            return result;
        }
        #region 直管段计算

        /// <summary>
        /// Only the one-argument GetDelta reads this list. That overload returns the first entry
        /// strictly greater than its argument, so the list must stay in ascending order for the
        /// result to be the smallest adequate thickness.
        /// </summary>
        public List<double> PipeWallThicks = new List<double>()
    {
            3.5,
             4,
             4.5,
             6,
             7,
             8,
             9,
             10,
             12,
             14,
             16,
             18,
             20,
    };
        /// <summary>
        /// Sizes a straight pipe's wall against four criteria: hoop pressure, radial stability,
        /// local stability and a combined thermal-pressure check. It takes the largest of the four
        /// and rounds it up to a catalogue thickness from wallThickdatas. Intermediate terms and
        /// the final "delta" are written to projectData, which is where the later calculations read
        /// "delta".
        /// </summary>
        private string Do_1_PipeWallThickCal(String inputJsonString)
        {
            Public.JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t0 = Convert.ToDouble(jcc.comParamData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double t2 = Convert.ToDouble(jcc.comParamData.Values["t2"]);
            double Pd0 = Convert.ToDouble(jcc.comParamData.Values["Pd0"]);
            // Do arrives in millimetres and is converted to metres here. E is multiplied by 10000
            // and Alfa is divided by 1e6, so Alfa is entered as a multiple of 1e-6. For example,
            // an input of 12 becomes 1.2e-5.
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]) / 1000;
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Sigma = Convert.ToDouble(jcc.materialData.Values["Sigma"]);
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double eta1 = Convert.ToDouble(jcc.materialData.Values["eta1"]);
            double Y = Convert.ToDouble(jcc.materialData.Values["Y"]);
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            // The label decides which single allowance applies. The percentage label loads
            // WTDevCoe; the absolute-value label loads WTDevValue. Any other text leaves both at
            // zero, so no thickness allowance is added.
            String WTDevType = jcc.projectData.Values["WTDevType"];
            double WTDevCoe = 0;
            double WTDevValue = 0;
            if (WTDevType == "壁厚偏差百分比%")
            {
                // WTDevCoe is used directly as a multiplier on deltam. A 12.5 % allowance must
                // therefore arrive as 0.125; an input of 12.5 would multiply the pressure
                // thickness by 12.5.
                WTDevCoe = Convert.ToDouble(jcc.projectData.Values["WTDevCoe"]);
            }
            else if (WTDevType == "壁厚偏差值B2")
            {
                WTDevValue = Convert.ToDouble(jcc.projectData.Values["WTDevValue"]);
            }
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double W = Convert.ToDouble(jcc.projectData.Values["W"]);

            // Pressure-required thickness in metres, because Do is in metres here. Worked case:
            // Pd=6.3, Do=0.508, Sigma=360, eta1=0.72, Y=0.4 gives 6.3*0.508/(518.4+5.04) =
            // 3.2004/523.44 ≈ 0.006114 m.
            double deltam = Pd * Do / (2 * Sigma * eta1 + 2 * Y * Pd);
            double deltaPressure = WTDevCoe * deltam;
            // Adds the allowance and converts to millimetres. WTDevValue is taken to be in
            // millimetres, hence the 0.001 inside the bracket. From deltam=0.006114:
            // WTDevCoe=0.125 gives (0.006114+0.000764)*1000 ≈ 6.878 mm. WTDevValue=0.5 instead
            // gives (0.006114+0.0005)*1000 ≈ 6.614 mm.
            double deltaPressureb = (deltam + deltaPressure + 0.001 * WTDevValue) * 1000;
            // If the expression under the square root is negative, Math.Sqrt returns NaN. That NaN
            // then flows through deltaRadialstableb into the maximum below.
            double AA = E / (4 * (Alfa * E * (t1 - t0) + v * Pd0) + 2 * Math.Sqrt(4 * Math.Pow(Alfa * E * (t1 - t0) + v * Pd0, 2) - v * E * Pd0));
            double deltaRadialstableb = Do / AA * 1000;
            // Do appears in both the numerator and the denominator of W*Do/(0.03*Do), so the
            // bracket depends only on W and E. When the bracket is negative, Math.Pow with the
            // exponent 1/3 returns NaN rather than a negative cube root.
            double AB = Math.Pow((1.728 * W * Do / (0.03 * Do) - 2562) / (E * 1000), 1 / 3d);
            double deltaLocalstableb = AB * Do / (2 + AB) * 1000;
            // Uses the allowance-adjusted pressure thickness in millimetres, together with Do
            // converted back to millimetres. deltaPressureb must therefore be computed before this
            // line.
            double deltajb = Pd * (Do * 1000 - 2 * deltaPressureb) / (2 * ((3 * Sigma - Alfa * E * (t1 - t2)) / (1 - v)));
            // Math.Max returns NaN when either argument is NaN, so one NaN criterion makes
            // deltaminb NaN. GetDelta then finds no catalogue value greater than NaN and returns
            // 0.
            double deltaminb = Math.Max(Math.Max(Math.Max(deltaPressureb, deltaLocalstableb), deltaRadialstableb), deltajb);
            // Picks the first wallThickdatas row whose WallThick is strictly greater than
            // deltaminb. With catalogue rows 6, 7, 8 and deltaminb 6.878, the result is 7. A
            // deltaminb of exactly 7 would give 8, and a value above every row gives 0.
            double deltab = GetDelta(deltaminb, jcc.wallThickdatas);
            jcc.projectData.Values["deltaPressure"] = deltaPressureb.ToString("F4");
            jcc.projectData.Values["deltaLocalstable"] = deltaLocalstableb.ToString("F4");
            jcc.projectData.Values["deltaRadialstable"] = deltaRadialstableb.ToString("F4");
            jcc.projectData.Values["deltaj"] = deltajb.ToString("F4");
            jcc.projectData.Values["deltamin"] = deltaminb.ToString("F4");
            jcc.projectData.Values["delta"] = deltab.ToString("F4");
            jcc.projectData.Values["deltam"] = deltam.ToString("F4");
            jcc.projectData.Values["AA"] = AA.ToString("F4");
            jcc.projectData.Values["AB"] = AB.ToString("F4");
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        #endregion

        #region 弯管计算
        /// <summary>
        /// Sizes a bend's wall from three positions around the bend: outer side (deltaA), neutral
        /// line (deltaB) and inner side (deltaC). Each uses a curvature factor from R/Do. The
        /// largest, plus the wall deviation allowance, is rounded up to a catalogue thickness and
        /// written as "delta".
        /// </summary>
        private string Do_2_BellowWallThickCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            // Unlike Do_1, Do stays in millimetres here and E is not scaled. The thicknesses below
            // therefore come out directly in millimetres, and WTDevValue is added without any
            // 0.001 factor.
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]);
            double Sigma = Convert.ToDouble(jcc.materialData.Values["Sigma"]);
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double eta1 = Convert.ToDouble(jcc.materialData.Values["eta1"]);
            double Y = Convert.ToDouble(jcc.materialData.Values["Y"]);
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            String WTDevType = jcc.projectData.Values["WTDevType"];
            double WTDevCoe = 0;
            double WTDevValue = 0;
            if (WTDevType == "壁厚偏差百分比%")
            {
                WTDevCoe = Convert.ToDouble(jcc.projectData.Values["WTDevCoe"]);
            }
            else if (WTDevType == "壁厚偏差值B2")
            {
                WTDevValue = Convert.ToDouble(jcc.projectData.Values["WTDevValue"]);
            }
            double R = Convert.ToDouble(jcc.projectData.Values["R"]);

            // Curvature factors from the bend ratio R/Do. Worked case: R/Do=1.5 gives
            // coei=(6-1)/(6-2)=1.25 and coeo=(6+1)/(6+2)=0.875. The neutral line keeps coez=1. At
            // R/Do=0.5 the denominator of coei becomes zero.
            double coei = (4 * (R / Do) - 1) / (4 * (R / Do) - 2);
            double coez = 1;
            double coeo = (4 * (R / Do) + 1) / (4 * (R / Do) + 2);


            // Dividing the allowable stress by coeo, which is below 1 for positive R/Do, raises
            // the permitted stress on the outer side, so deltaA is thinner than deltaB.
            double deltaA = Pd * Do / (2 * Sigma * eta1 / coeo + 2 * Pd * Y);
            double deltaB = Pd * Do / (2 * Sigma * eta1 + 2 * Pd * Y);
            // The inner-side formula uses Do - 2*deltaA as its diameter, so deltaA must be
            // computed first. Its denominator subtracts the pressure term, so a large Pd or a
            // small coei/Sigma can drive it to zero or below.
            double deltaC = Pd * (Do - 2 * deltaA) / (2 * Sigma * eta1 / coei - 2 * Pd * (1 - Y));

            double deltat = Math.Max(Math.Max(deltaC, deltaB), deltaA);

            // Same allowance scheme as Do_1. Only one of WTDevCoe and WTDevValue is non-zero,
            // chosen by the WTDevType label.
            double deltabb = deltat + deltat * WTDevCoe + WTDevValue;
            double deltab = GetDelta(deltabb, jcc.wallThickdatas);

            // The output keys do not match the variable names. "deltab" receives the thickness
            // with allowance (deltabb), and "deltabb" below receives the bare maximum (deltat).
            // Readers of these keys depend on that mapping.
            jcc.projectData.Values["deltab"] = deltabb.ToString("F4");
            jcc.projectData.Values["delta"] = deltab.ToString("F4");

            jcc.projectData.Values["Ii"] = coei.ToString("F4");
            jcc.projectData.Values["Iz"] = coez.ToString("F4");
            jcc.projectData.Values["Io"] = coeo.ToString("F4");

            jcc.projectData.Values["deltai"] = deltaC.ToString("F4");
            jcc.projectData.Values["deltaz"] = deltaB.ToString("F4");
            jcc.projectData.Values["deltao"] = deltaA.ToString("F4");
            jcc.projectData.Values["deltabb"] = deltat.ToString("F4");

            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        #endregion

        #region 主应力计算
        /// <summary>
        /// Computes the axial force that the thermal and pressure strains of a fully restrained
        /// straight pipe put on an anchor. It uses the hoop stress Sigmat and a temperature rise
        /// capped at the yield-limited value PlusTy. "delta" must already hold a wall thickness in
        /// millimetres.
        /// </summary>
        private string Do_3_AnchorAxialForceCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t0 = Convert.ToDouble(jcc.comParamData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            double Sigmas = Convert.ToDouble(jcc.materialData.Values["Sigmas"]);
            double eta2 = Convert.ToDouble(jcc.materialData.Values["eta2"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);

            // Thin-wall hoop stress on the inner diameter. Worked case: Pd=10, Do=508, deltab=10
            // gives 10*488/20 = 244. A deltab of 0 divides by zero.
            double Sigmat = Pd * (Do - 2 * deltab) / (2 * deltab);
            // Largest temperature rise the material can take before the combined stress reaches
            // eta2*Sigmas. The hoop stress share (1-v)*Sigmat uses up part of that margin. If the
            // hoop term alone exceeds eta2*Sigmas, PlusTy is negative.
            double PlusTy = 1 / (Alfa * E) * (eta2 * Sigmas - (1 - v) * Sigmat);
            // Caps the actual rise t1-t0 at PlusTy. When the two are equal, either branch gives
            // the same value.
            double PlusT = t1 - t0 > PlusTy ? PlusTy : t1 - t0;
            // Steel ring area in mm². For Do=508, deltab=10: π/4*(258064-238144) = π/4*19920 ≈
            // 15645 mm².
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            // Axial force from the restrained thermal strain less the Poisson contraction from
            // hoop stress, times the area. With stresses in MPa and area in mm² the product is in
            // newtons, and the 0.001 turns it into kilonewtons.
            double Na = (Alfa * E * PlusT - v * Sigmat) * A * 0.001;

            jcc.projectData.Values["PlusTy"] = PlusTy.ToString("F4");
            jcc.projectData.Values["Sigmat"] = Sigmat.ToString("F4");
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["Na"] = Na.ToString("F4");
            jcc.projectData.Values["PlusT"] = PlusT.ToString("F4");

            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        /// <summary>
        /// Checks an anchored section against upheaval. It compares the resisting weight of pipe,
        /// contents and soil (Q) with the required download (FF), which grows with the square of
        /// the restrained axial force Npmax. The outcome goes to "result" as the pass or fail text.
        /// </summary>
        private string Do_4_AnchorVerticalStabilityCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t0 = Convert.ToDouble(jcc.comParamData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double phi = Convert.ToDouble(jcc.comParamData.Values["phi"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);

            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            double Sigmas = Convert.ToDouble(jcc.materialData.Values["Sigmas"]);
            double eta2 = Convert.ToDouble(jcc.materialData.Values["eta2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double gammas = Convert.ToDouble(jcc.projectData.Values["gammas"]);
            #endregion
            #region 计算
            double Sigmat = Pd * (Do - 2 * deltab) / (2 * deltab);
            double PlusTy = 1 / (Alfa * E) * (eta2 * Sigmas - (1 - v) * Sigmat);
            double PlusT = t1 - t0 > PlusTy ? PlusTy : t1 - t0;
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            // Second moment of area of the steel ring, in mm⁴, from the outer diameter and the
            // bore left after two walls.
            double Ip = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltab, 4)) / 64;
            double Npmax = (Alfa * E * PlusT - v * Sigmat) * A * 0.001;
            // Initial imperfection term taken from the buckling wavelength expression. Npmax of
            // zero makes the square root infinite, and a negative Npmax makes it NaN.
            double ff0 = Math.PI / 200 * Math.Pow(E * Ip * Math.Pow(10, -12) * 1000000 / Npmax / 1000, 0.5);
            // Sets a floor of 0.01 on the imperfection term, so small computed values are replaced
            // and larger ones kept.
            double f0 = ff0 < 0.01 ? 0.01 : ff0;
            // B1 to B4 are diameter-squared times density for contents, steel, insulation layer
            // and outer casing, each an annulus difference in metres. Multiplied by π/4*g they
            // give weight per metre of length.
            double B1 = Math.Pow((Do - 2 * deltab) / 1000, 2) * rou4;
            double B2 = (Math.Pow(Do / 1000, 2) - Math.Pow((Do - 2 * deltab) / 1000, 2)) * rou3;
            double B3 = (Math.Pow((Do + 2 * tb) / 1000, 2) - Math.Pow(Do / 1000, 2)) * rou2;
            double B4 = (Math.Pow(Dc / 1000, 2) - Math.Pow((Dc - 2 * tw) / 1000, 2)) * rou1;
            double Gresult = Math.PI / 4 * g * (B1 + B2 + B3 + B4);
            // Soil over the pipe per metre: the rectangle H wide by Dc high, minus half the casing
            // circle (π d²/8), times soil density and g. It is stored under the key "Gw".
            double B5 = (((H * Dc) * 0.001 - (Math.PI * ((Dc * 0.001) * (Dc * 0.001)) / 8)) * rou5 * g);
            // Shear resistance of the soil column, using K0 = 1 - sin(phi) folded in as (1 - sin
            // phi)*tan phi with phi in degrees.
            double SF = rou5 * g * Math.Pow(H, 2) * (1 - Math.Sin(phi * Math.PI / 180)) * Math.Tan(phi * Math.PI / 180);
            // Required download, proportional to gammas*Npmax²/(EI) and the imperfection f0. Npmax
            // is converted to newtons and EI to N·m² by the powers of ten.
            double FF = gammas * Math.Pow(Npmax * 1000, 2) / (E * Ip * Math.Pow(10, -12) * 1000000) * f0;
            double Q = Gresult + B5 + SF;
            // Equality counts as a pass, because the comparison is greater-or-equal.
            String result = Q >= FF ? "验算通过" : "验算不通过";
            #endregion
            #region 赋值
            jcc.projectData.Values["PlusTy"] = PlusTy.ToString("F4");
            jcc.projectData.Values["Sigmat"] = Sigmat.ToString("F4");
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["Ip"] = Ip.ToString("F4");
            jcc.projectData.Values["Npmax"] = Npmax.ToString("F4");
            jcc.projectData.Values["ff0"] = ff0.ToString("F4");
            jcc.projectData.Values["f0"] = f0.ToString("F4");
            jcc.projectData.Values["Gresult"] = Gresult.ToString("F4");
            jcc.projectData.Values["Gw"] = B5.ToString("F4");
            jcc.projectData.Values["SF"] = SF.ToString("F4");
            jcc.projectData.Values["FF"] = FF.ToString("F4");
            jcc.projectData.Values["Q"] = Q.ToString("F4");
            jcc.projectData.Values["result"] = result;
            jcc.projectData.Values["PlusT"] = PlusT.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        /// <summary>
        /// Computes the soil friction per metre on a buried casing, at both the low (muMin) and the
        /// high (muMax) friction coefficient. The normal force is the lateral-earth-weighted
        /// overburden on the circumference, plus the line weight, less the buoyant displaced soil.
        /// </summary>
        private string Do_5_FrictionCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t0 = Convert.ToDouble(jcc.comParamData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double phi = Convert.ToDouble(jcc.comParamData.Values["phi"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);
            double muMin = Convert.ToDouble(jcc.comParamData.Values["muMin"]);
            double muMax = Convert.ToDouble(jcc.comParamData.Values["muMax"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            // A value containing "---" stands for no groundwater and becomes 100. Any H smaller
            // than that then takes the dry branch below.
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            #endregion
            #region 计算

            // At-rest earth pressure coefficient from phi in degrees. For phi=30, sin 30° = 0.5,
            // so K0 = 0.5.
            double K0 = 1 - Math.Sin(phi / 180 * Math.PI);
            double B0 = 0;
            // Vertical stress at pipe depth. With the water level below the cover depth (Hw > H)
            // the whole depth uses rou5. Otherwise the top Hw uses rou5 and the rest uses rousw.
            // For example, H=2, Hw=1.2, rou5=1800, rousw=1000, g=9.81 gives 21189.6+7848 =
            // 29037.6.
            if (Hw > H)
            {
                B0 = rou5 * g * H;
            }
            else if (Hw <= H)
            {
                B0 = rou5 * g * Hw + rousw * g * (H - Hw);
            }
            double B1 = Math.Pow((Do - 2 * deltab) / 1000, 2) * rou4;
            double B2 = (Math.Pow(Do / 1000, 2) - Math.Pow((Do - 2 * deltab) / 1000, 2)) * rou3;
            double B3 = (Math.Pow((Do + 2 * tb) / 1000, 2) - Math.Pow(Do / 1000, 2)) * rou2;
            double B4 = (Math.Pow(Dc / 1000, 2) - Math.Pow((Dc - 2 * tw) / 1000, 2)) * rou1;
            double Gresult = Math.PI / 4 * g * (B1 + B2 + B3 + B4);
            // Averages vertical (factor 1) and lateral (factor K0) pressure, giving (1+K0)/2, and
            // applies it around the casing circumference π*Dc.
            double B5 = (1 + K0) / 2 * Math.PI * Dc / 1000 * B0;
            // Weight of the soil the casing displaces, subtracted from the normal force. A light
            // line in heavy soil can make Fmin and Fmax negative.
            double B6 = Math.PI / 4 * Math.Pow(Dc / 1000, 2) * rou5 * g;
            // Friction per metre for each coefficient. The division by 1000 scales newtons to
            // kilonewtons. Fmax/Fmin equals muMax/muMin.
            double Fmin = muMin * (B5 + Gresult - B6) / 1000;
            double Fmax = muMax * (B5 + Gresult - B6) / 1000;
            #endregion
            #region 赋值
            jcc.projectData.Values["K0"] = K0.ToString("F4");
            jcc.projectData.Values["Sigmav"] = B0.ToString("F4");
            jcc.projectData.Values["Gresult"] = Gresult.ToString("F4");
            jcc.projectData.Values["Fmin"] = Fmin.ToString("F4");
            jcc.projectData.Values["Fmax"] = Fmax.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        /// <summary>
        /// Extends Do_5 with the transition lengths over which friction builds up the full
        /// restrained force: Lmin at high friction and Lmax at low friction. The resulting axial
        /// forces Ntmin and Ntmax are capped by the actual length L and include a fixed force Ff.
        /// </summary>
        private string Do_6_TransLenAndAxialForceCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t0 = Convert.ToDouble(jcc.comParamData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double phi = Convert.ToDouble(jcc.comParamData.Values["phi"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double muMin = Convert.ToDouble(jcc.comParamData.Values["muMin"]);
            double muMax = Convert.ToDouble(jcc.comParamData.Values["muMax"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);

            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            double Sigmas = Convert.ToDouble(jcc.materialData.Values["Sigmas"]);
            double eta2 = Convert.ToDouble(jcc.materialData.Values["eta2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            double L = Convert.ToDouble(jcc.projectData.Values["L"]);
            double Ff = Convert.ToDouble(jcc.projectData.Values["Ff"]);
            #endregion
            #region 计算
            double K0 = 1 - Math.Sin(phi / 180 * Math.PI);
            double B0 = 0;
            if (Hw > H)
            {
                B0 = rou5 * g * H;
            }
            else if (Hw <= H)
            {
                B0 = rou5 * g * Hw + rousw * g * (H - Hw);
            }
            double B1 = Math.Pow((Do - 2 * deltab) / 1000, 2) * rou4;
            double B2 = (Math.Pow(Do / 1000, 2) - Math.Pow((Do - 2 * deltab) / 1000, 2)) * rou3;
            double B3 = (Math.Pow((Do + 2 * tb) / 1000, 2) - Math.Pow(Do / 1000, 2)) * rou2;
            double B4 = (Math.Pow(Dc / 1000, 2) - Math.Pow((Dc - 2 * tw) / 1000, 2)) * rou1;
            double Gresult = Math.PI / 4 * g * (B1 + B2 + B3 + B4);
            double B5 = (1 + K0) / 2 * Math.PI * Dc / 1000 * B0;
            double B6 = Math.PI / 4 * Math.Pow(Dc / 1000, 2) * rou5 * g;
            double Fmin = muMin * (B5 + Gresult - B6) / 1000;
            double Fmax = muMax * (B5 + Gresult - B6) / 1000;
            double Sigmat = Pd * (Do - 2 * deltab) / (2 * deltab);
            double PlusTy = 1 / (Alfa * E) * (eta2 * Sigmas - (1 - v) * Sigmat);
            double PlusT = t1 - t0 > PlusTy ? PlusTy : t1 - t0;
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            // A*0.000001*1000000 cancels to A, so each length is the restrained force in newtons
            // divided by the friction per metre in newtons. Lmin uses Fmax, because higher
            // friction absorbs the force sooner. Worked case: a force of 3,000,000 N with Fmax=30
            // and Fmin=15 gives Lmin=100 and Lmax=200.
            double Lmin = (Alfa * E * PlusT - v * Sigmat) * A * 0.000001 * 1000000 / Fmax / 1000;
            double Lmax = (Alfa * E * PlusT - v * Sigmat) * A * 0.000001 * 1000000 / Fmin / 1000;
            // The low-friction force builds over at most L. With L=150 and Lmax=200, LLL=150 and
            // Ntmin = 15*150 + Ff*0.001 = 2250 + Ff*0.001.
            double LLL = L < Lmax ? L : Lmax;
            double Ntmin = Fmin * LLL + Ff * 0.001;
            // The high-friction force builds only over Lmin. With L=150 and Lmin=100, LL=100 and
            // Ntmax = 30*100 + Ff*0.001.
            double LL = L < Lmin ? L : Lmin;
            double Ntmax = Fmax * LL + Ff * 0.001;
            #endregion
            #region 赋值
            jcc.projectData.Values["K0"] = K0.ToString("F4");
            jcc.projectData.Values["Sigmav"] = B0.ToString("F4");
            jcc.projectData.Values["Gresult"] = Gresult.ToString("F4");
            jcc.projectData.Values["Fmin"] = Fmin.ToString("F4");
            jcc.projectData.Values["Fmax"] = Fmax.ToString("F4");
            jcc.projectData.Values["Sigmat"] = Sigmat.ToString("F4");
            jcc.projectData.Values["PlusTy"] = PlusTy.ToString("F4");
            jcc.projectData.Values["Lmin"] = Lmin.ToString("F4");
            jcc.projectData.Values["Lmax"] = Lmax.ToString("F4");
            jcc.projectData.Values["Ntmin"] = Ntmin.ToString("F4");
            jcc.projectData.Values["Ntmax"] = Ntmax.ToString("F4");
            jcc.projectData.Values["PlusT"] = PlusT.ToString("F4");
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["LLL"] = LLL.ToString("F4");
            jcc.projectData.Values["LL"] = LL.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        /// <summary>
        /// Computes the axial force at an elastic bend connecting two straight arms L1 and L2,
        /// modelling each arm as a beam on an elastic foundation of stiffness ch. It reports the
        /// equal-arm force Nb, or, for unequal arms, the two arm forces Nresult1 and Nresult2. Arms
        /// shorter than the deformation length 2.3/KLower get the invalid text instead.
        /// </summary>
        private string Do_7_BellowTransLenAndAxialForceCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t0 = Convert.ToDouble(jcc.comParamData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double phi = Convert.ToDouble(jcc.comParamData.Values["phi"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double muMin = Convert.ToDouble(jcc.comParamData.Values["muMin"]);
            double muMax = Convert.ToDouble(jcc.comParamData.Values["muMax"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);
            double ch = Convert.ToDouble(jcc.comParamData.Values["ch"]);

            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            double Sigmas = Convert.ToDouble(jcc.materialData.Values["Sigmas"]);
            double eta2 = Convert.ToDouble(jcc.materialData.Values["eta2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            double R = Convert.ToDouble(jcc.projectData.Values["R"]);
            double theta = Convert.ToDouble(jcc.projectData.Values["theta"]);
            double deltaBellow = Convert.ToDouble(jcc.projectData.Values["deltaBellow"]);
            double L1 = Convert.ToDouble(jcc.projectData.Values["L1"]);
            double L2 = Convert.ToDouble(jcc.projectData.Values["L2"]);
            #endregion
            #region 计算
            double K0 = 1 - Math.Sin(phi / 180 * Math.PI);
            double B0 = 0;
            if (Hw > H)
            {
                B0 = rou5 * g * H;
            }
            else if (Hw <= H)
            {
                B0 = rou5 * g * Hw + rousw * g * (H - Hw);
            }

            double B1 = Math.Pow((Do - 2 * deltab) / 1000, 2) * rou4;
            double B2 = (Math.Pow(Do / 1000, 2) - Math.Pow((Do - 2 * deltab) / 1000, 2)) * rou3;
            double B3 = (Math.Pow((Do + 2 * tb) / 1000, 2) - Math.Pow(Do / 1000, 2)) * rou2;
            double B4 = (Math.Pow(Dc / 1000, 2) - Math.Pow((Dc - 2 * tw) / 1000, 2)) * rou1;
            double Gresult = Math.PI / 4 * g * (B1 + B2 + B3 + B4);
            double B5 = (1 + K0) / 2 * Math.PI * Dc / 1000 * B0;
            double B6 = Math.PI / 4 * Math.Pow(Dc / 1000, 2) * rou5 * g;
            double Fmin = muMin * (B5 + Gresult - B6) / 1000;
            double Fmax = muMax * (B5 + Gresult - B6) / 1000;
            double Sigmat = Pd * (Do - 2 * deltab) / (2 * deltab);
            double PlusTy = 1 / (Alfa * E) * (eta2 * Sigmas - (1 - v) * Sigmat);
            double PlusT = t1 - t0 > PlusTy ? PlusTy : t1 - t0;
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));

            // Bend angle theta is given in degrees. rbm is the mean radius of the bend wall, half
            // of Do less one bend thickness.
            double RAD = theta * Math.PI / 180;
            double rbm = (Do - deltaBellow) / 2;
            double Ip = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltab, 4)) / 64;
            double Ib = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltaBellow, 4)) / 64;
            // Flexibility factor of the bend: 1.65 times rbm²/(R*deltaBellow). A tighter radius or
            // a thinner bend wall raises it.
            double KCap = 1.65 * (Math.Pow(rbm, 2) / (R * deltaBellow));
            // Fourth root of foundation stiffness over 4EI, with Dc converted to metres and EI to
            // N·m². Its reciprocal sets the deformation length 2.3/KLower used below.
            double KLower = Math.Pow(Dc / 1000 * ch / (4 * E * Ip * Math.Pow(10, -12) * Math.Pow(10, 6)), 0.25);
            // Reduction factor between 0 and 1 for positive inputs. The more flexible the bend
            // (larger KCap, R or angle), the smaller Cm. R is in millimetres, hence the 0.001.
            double Cm = (1) / (1 + KCap * KLower * R * 0.001 * RAD * (Ip / Ib));
            double Z = A * Math.Pow(10, -6) * Math.Pow(Math.Tan(RAD / 2), 2) / (2 * Math.Pow(KLower, 3) * Ip * Math.Pow(10, -12) * (1 + Cm));
            double N4 = 2 * Z * (Alfa * E * PlusT - v * Sigmat) * A * Math.Pow(10, -6) * Math.Pow(10, 6);
            // Positive root of L² + 2ZL - N4/(1000F) = 0. For example, Z=10 and
            // N4/(Fmin*1000)=2000 give sqrt(100+2000)-10 ≈ 35.83. Ltmax uses Fmin and Ltmin uses
            // Fmax, so Ltmax is the larger.
            double Ltmax = Math.Pow((Math.Pow(Z, 2) + N4 / (Fmin * 1000)), 0.5) - Z;
            double Ltmin = Math.Pow((Math.Pow(Z, 2) + N4 / (Fmax * 1000)), 0.5) - Z;
            // Each arm contributes at most Ltmax of friction length. Lcm is the mean of the two
            // clipped arms, used by the equal-arm formula.
            double Lc1 = L1 < Ltmax ? L1 : Ltmax;
            double Lc2 = L2 < Ltmax ? L2 : Ltmax;
            double Lcm = (Lc1 + Lc2) / 2;
            // N1 is the fully restrained thermal force in newtons, the 1e-6 and 1e6 cancelling. N2
            // subtracts the friction absorbed over half the mean arm.
            double N1 = Alfa * E * A * Math.Pow(10, -6) * PlusT * Math.Pow(10, 6);
            double N2 = N1 - Fmin * 1000 * Lcm / 2;
            double N3 = A * Math.Pow(10, -6) * Math.Pow(Math.Tan(RAD / 2), 2);
            double SLower = Math.Pow(KLower, 3) * Ip * Math.Pow(10, -12);
            // Equal-arm bend force in kilonewtons, reported as "Nb" only when the clipped arms
            // agree within 0.001.
            double J3Lc1 = (1 + Cm) * N2 / (1 + Cm + N3 / (2 * SLower * Lcm)) * 0.001;
            // Weighted arm length. For Lc1=120 and Lc2=80: (14400+6400)/200 = 104.
            double J2Lc1 = (Math.Pow(Lc1, 2) + Math.Pow(Lc2, 2)) / (Lc1 + Lc2);
            double J1Lc1 = (1 + Cm) * (N1 - Fmin * 1000 / 2 * J2Lc1);
            double JLc1 = (Math.Pow(Math.Tan(RAD / 2), 4) * (N1 - Fmin * 1000 / 2 * (Lc1 + Lc2)));
            double URes = (1 + Cm + N3 / (SLower * (Lc1 + Lc2)));
            // Asymmetry ratios, always opposite in sign. For Lc1=120 and Lc2=80, n1=0.2 and
            // n2=-0.2, so the longer arm gets the larger force.
            double n1 = (Lc1 - Lc2) / (Lc1 + Lc2);
            double n2 = (Lc2 - Lc1) / (Lc1 + Lc2);
            // Unequal-arm forces in kilonewtons. Jb is shared, and the Jq term is added or
            // subtracted according to n1 or n2.
            double Nresult1 = (J1Lc1 + JLc1 * n1) / URes * 0.001;
            double Nresult2 = (J1Lc1 + JLc1 * n2) / URes * 0.001;
            #endregion
            #region 赋值
            jcc.projectData.Values["K0"] = K0.ToString("F4");
            jcc.projectData.Values["Sigmav"] = B0.ToString("F4");
            jcc.projectData.Values["Gresult"] = Gresult.ToString("F4");
            jcc.projectData.Values["Fmin"] = Fmin.ToString("F4");
            jcc.projectData.Values["Fmax"] = Fmax.ToString("F4");
            jcc.projectData.Values["Sigmat"] = Sigmat.ToString("F4");
            jcc.projectData.Values["PlusTy"] = PlusTy.ToString("F4");
            jcc.projectData.Values["PlusT"] = PlusT.ToString("F4");
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["RAD"] = RAD.ToString("F4");
            jcc.projectData.Values["rbm"] = rbm.ToString("F4");
            jcc.projectData.Values["Ip"] = Ip.ToString("F4");
            jcc.projectData.Values["Ib"] = Ib.ToString("F4");
            jcc.projectData.Values["KCap"] = KCap.ToString("F4");
            jcc.projectData.Values["KLower"] = KLower.ToString("F4");
            jcc.projectData.Values["Cm"] = Cm.ToString("F4");
            jcc.projectData.Values["Z"] = Z.ToString("F4");
            jcc.projectData.Values["Ltmin"] = Ltmin.ToString("F4");
            jcc.projectData.Values["Ltmax"] = Ltmax.ToString("F4");
            jcc.projectData.Values["Lc1"] = Lc1.ToString("F4");
            jcc.projectData.Values["Lc2"] = Lc2.ToString("F4");
            jcc.projectData.Values["Lcm"] = Lcm.ToString("F4");
            // Uses the original arm lengths, not the clipped ones. Both must reach the deformation
            // length 2.3/KLower, otherwise every force key gets the invalid-calculation text.
            if (L1 >= 2.3 / KLower && L2 >= 2.3 / KLower)
            {
                // Arms clipped to the same length, for example L1=L2=200 with Ltmax=150 so
                // Lc1=Lc2=Lcm=150, take the equal-arm branch. The unequal-arm keys are then set to
                // the not-applicable text.
                if (IsLc1AndLc2AndLcmEqules(Lc1, Lc2, Lcm))
                {
                    jcc.projectData.Values["Nb"] = J3Lc1.ToString("F4");
                    jcc.projectData.Values["Jb"] = "不适用";
                    jcc.projectData.Values["Jq"] = "不适用";
                    jcc.projectData.Values["U"] = "不适用";
                    jcc.projectData.Values["n1"] = "不适用";
                    jcc.projectData.Values["n2"] = "不适用";
                    jcc.projectData.Values["Nresult1"] = "不适用";
                    jcc.projectData.Values["Nresult2"] = "不适用";

                }
                else
                {
                    jcc.projectData.Values["Nb"] = "不适用";
                    jcc.projectData.Values["Jb"] = J1Lc1.ToString("F4");
                    jcc.projectData.Values["Jq"] = JLc1.ToString("F4");
                    jcc.projectData.Values["U"] = URes.ToString("F4");
                    jcc.projectData.Values["n1"] = n1.ToString("F4");
                    jcc.projectData.Values["n2"] = n2.ToString("F4");
                    jcc.projectData.Values["Nresult1"] = Nresult1.ToString("F4");
                    jcc.projectData.Values["Nresult2"] = Nresult2.ToString("F4");
                }
            }
            else
            {
                // The intermediate keys written above (K0 to Lcm) keep their numeric values even
                // here. Only the force results are replaced.
                jcc.projectData.Values["Nb"] = "无效计算";
                jcc.projectData.Values["Jb"] = "无效计算";
                jcc.projectData.Values["Jq"] = "无效计算";
                jcc.projectData.Values["U"] = "无效计算";
                jcc.projectData.Values["n1"] = "无效计算";
                jcc.projectData.Values["n2"] = "无效计算";
                jcc.projectData.Values["Nresult1"] = "无效计算";
                jcc.projectData.Values["Nresult2"] = "无效计算";
            }
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        #endregion

        #region 弯管变形计算
        /// <summary>
        /// Computes the elastic deformation length of a pipe on an elastic foundation from the
        /// foundation coefficient ch and the pipe's EI. It reports 2.3/K and a second fixed
        /// multiple of 1/K.
        /// </summary>
        private string Do_8_BellowLenElasticityCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double ch = Convert.ToDouble(jcc.comParamData.Values["ch"]);
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            #endregion
            #region 计算
            double Ip = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltab, 4)) / 64;
            // Same characteristic value as KLower in Do_7. A larger pipe EI lengthens the
            // deformation zone, and a stiffer ch shortens it.
            double K = Math.Pow(Dc / 1000 * ch / (4 * E * Ip * Math.Pow(10, -12) * Math.Pow(10, 6)), 0.25);
            double Le = 2.3 / K;
            double Le1 = 2.466150233067988 / K;
            #endregion
            #region 赋值
            jcc.projectData.Values["Le"] = Le.ToString("F4");
            jcc.projectData.Values["Ip"] = Ip.ToString("F4");
            jcc.projectData.Values["K"] = K.ToString("F4");
            jcc.projectData.Values["Le1"] = Le1.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        /// <summary>
        /// Computes the thermal displacement at the free end of a straight pipe partly restrained
        /// by friction, deltaL in millimetres. It uses the Do_6 friction and transition lengths.
        /// The case chosen, recorded in Fomula, depends on whether the rise reaches PlusTy and
        /// whether the effective length passes Lmin.
        /// </summary>
        private string Do_9_PipeHeatDisplacementCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t0 = Convert.ToDouble(jcc.comParamData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double phi = Convert.ToDouble(jcc.comParamData.Values["phi"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double muMin = Convert.ToDouble(jcc.comParamData.Values["muMin"]);
            double muMax = Convert.ToDouble(jcc.comParamData.Values["muMax"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);

            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            double Sigmas = Convert.ToDouble(jcc.materialData.Values["Sigmas"]);
            double eta2 = Convert.ToDouble(jcc.materialData.Values["eta2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            double Lpipe = Convert.ToDouble(jcc.projectData.Values["Lpipe"]);

            #endregion
            #region 计算
            double K0 = 1 - Math.Sin(phi / 180 * Math.PI);
            double B0 = 0;
            if (Hw > H)
            {
                B0 = rou5 * g * H;
            }
            else if (Hw <= H)
            {
                B0 = rou5 * g * Hw + rousw * g * (H - Hw);
            }
            double B1 = Math.Pow((Do - 2 * deltab) / 1000, 2) * rou4;
            double B2 = (Math.Pow(Do / 1000, 2) - Math.Pow((Do - 2 * deltab) / 1000, 2)) * rou3;
            double B3 = (Math.Pow((Do + 2 * tb) / 1000, 2) - Math.Pow(Do / 1000, 2)) * rou2;
            double B4 = (Math.Pow(Dc / 1000, 2) - Math.Pow((Dc - 2 * tw) / 1000, 2)) * rou1;
            double Gresult = Math.PI / 4 * g * (B1 + B2 + B3 + B4);
            double B5 = (1 + K0) / 2 * Math.PI * Dc / 1000 * B0;
            double B6 = Math.PI / 4 * Math.Pow(Dc / 1000, 2) * rou5 * g;
            double Fmin = muMin * (B5 + Gresult - B6) / 1000;
            double Fmax = muMax * (B5 + Gresult - B6) / 1000;
            double Sigmat = Pd * (Do - 2 * deltab) / (2 * deltab);
            double PlusTy = 1 / (Alfa * E) * (eta2 * Sigmas - (1 - v) * Sigmat);
            double PlusT = t1 - t0 > PlusTy ? PlusTy : t1 - t0;
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            double Lmin = (Alfa * E * PlusT - v * Sigmat) * A * 0.000001 * 1000000 / Fmax / 1000;
            double Lmax = (Alfa * E * PlusT - v * Sigmat) * A * 0.000001 * 1000000 / Fmin / 1000;
            // Effective sliding length: the pipe length, but no more than the low-friction
            // transition length Lmax. Because of this cap LLL never exceeds Lmax.
            double LLL = Lpipe < Lmax ? Lpipe : Lmax;
            double deltaL = 0;
            // Free thermal strain less the average friction strain over the length, times that
            // length. E*A*1000000*0.000001 is just E*A. Worked case: Alfa=1.2e-5, ΔT=40, Fmin=15,
            // LLL=100, E=2.06e5, A=15645 gives (4.8e-4 - 1.5e6/6.446e9)*100 ≈ 0.02473, so 24.73
            // mm.
            double F1 = (Alfa * (t1 - t0) - Fmin * 1000 * LLL / (2 * E * A * 1000000 * 0.000001)) * LLL;
            String Fomula = "";
            // When the rise reaches the yield-limited PlusTy and the length passes Lmin, the
            // portion beyond Lmin is treated as fully restrained. The F2 strain is removed from
            // F1.
            if (t1 - t0 >= PlusTy && LLL > Lmin)
            {
                double F2 = Alfa * (t1 - t0 - PlusTy) * (LLL - Lmin);
                deltaL = (F1 - F2) * 1000;
                Fomula = "t1-t0 ≥△Ty且L > Lmin";
            }
            // Because LLL ≤ Lmax always holds, this condition is exactly the complement of the one
            // above. For non-NaN inputs exactly one branch sets deltaL and Fomula. A NaN anywhere
            // leaves deltaL at 0 and Fomula empty.
            if ((t1 - t0 >= PlusTy && LLL <= Lmin) || (t1 - t0 < PlusTy && LLL <= Lmin) || (t1 - t0 < PlusTy && LLL > Lmin && Lmax >= LLL))
            {
                deltaL = F1 * 1000;
                if (t1 - t0 >= PlusTy && LLL <= Lmin)
                {
                    Fomula = "t1-t0 ≥△Ty且L ≤ Lmin";
                }
                else if (t1 - t0 < PlusTy && LLL <= Lmin)
                {
                    Fomula = "t1-t0 <△Ty且L ≤ Lmin";
                }
                else if (t1 - t0 < PlusTy && LLL > Lmin && Lmax >= LLL)
                {
                    Fomula = "t1-t0 <△Ty且Lmax ≥ L ＞Lmin";
                }
            }
            #endregion
            #region 赋值
            jcc.projectData.Values["K0"] = K0.ToString("F4");
            jcc.projectData.Values["Sigmav"] = B0.ToString("F4");
            jcc.projectData.Values["Gresult"] = Gresult.ToString("F4");
            jcc.projectData.Values["Fmin"] = Fmin.ToString("F4");
            jcc.projectData.Values["Fmax"] = Fmax.ToString("F4");
            jcc.projectData.Values["Sigmat"] = Sigmat.ToString("F4");
            jcc.projectData.Values["PlusTy"] = PlusTy.ToString("F4");
            jcc.projectData.Values["Lmin"] = Lmin.ToString("F4");
            jcc.projectData.Values["Lmax"] = Lmax.ToString("F4");
            jcc.projectData.Values["PlusT"] = PlusT.ToString("F4");
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["LLL"] = LLL.ToString("F4");
            jcc.projectData.Values["deltaL"] = deltaL.ToString("F4");
            jcc.projectData.Values["Fomula"] = Fomula;
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        /// <summary>
        /// Extends Do_9 with a second point at distance L1pipe from the end. It gives the
        /// displacement there (deltaLa) and the difference deltaLd between the end and that point.
        /// Results outside the valid geometry are written as the invalid-calculation text.
        /// </summary>
        private string Do_10_ThermalDisplacementType1Cal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t0 = Convert.ToDouble(jcc.comParamData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double phi = Convert.ToDouble(jcc.comParamData.Values["phi"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double muMin = Convert.ToDouble(jcc.comParamData.Values["muMin"]);
            double muMax = Convert.ToDouble(jcc.comParamData.Values["muMax"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);

            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            double Sigmas = Convert.ToDouble(jcc.materialData.Values["Sigmas"]);
            double eta2 = Convert.ToDouble(jcc.materialData.Values["eta2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            double Lpipe = Convert.ToDouble(jcc.projectData.Values["Lpipe"]);
            double L1pipe = Convert.ToDouble(jcc.projectData.Values["L1pipe"]);

            #endregion
            #region 计算
            double K0 = 1 - Math.Sin(phi / 180 * Math.PI);
            double B0 = 0;
            if (Hw > H)
            {
                B0 = rou5 * g * H;
            }
            else if (Hw <= H)
            {
                B0 = rou5 * g * Hw + rousw * g * (H - Hw);
            }
            double B1 = Math.Pow((Do - 2 * deltab) / 1000, 2) * rou4;
            double B2 = (Math.Pow(Do / 1000, 2) - Math.Pow((Do - 2 * deltab) / 1000, 2)) * rou3;
            double B3 = (Math.Pow((Do + 2 * tb) / 1000, 2) - Math.Pow(Do / 1000, 2)) * rou2;
            double B4 = (Math.Pow(Dc / 1000, 2) - Math.Pow((Dc - 2 * tw) / 1000, 2)) * rou1;
            double Gresult = Math.PI / 4 * g * (B1 + B2 + B3 + B4);
            double B5 = (1 + K0) / 2 * Math.PI * Dc / 1000 * B0;
            double B6 = Math.PI / 4 * Math.Pow(Dc / 1000, 2) * rou5 * g;
            double Fmin = muMin * (B5 + Gresult - B6) / 1000;
            double Fmax = muMax * (B5 + Gresult - B6) / 1000;
            double Sigmat = Pd * (Do - 2 * deltab) / (2 * deltab);
            double PlusTy = 1 / (Alfa * E) * (eta2 * Sigmas - (1 - v) * Sigmat);
            double PlusT = t1 - t0 > PlusTy ? PlusTy : t1 - t0;
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            double Lmin = (Alfa * E * PlusT - v * Sigmat) * A * 0.000001 * 1000000 / Fmax / 1000;
            double Lmax = (Alfa * E * PlusT - v * Sigmat) * A * 0.000001 * 1000000 / Fmin / 1000;
            double LLL = Lpipe < Lmax ? Lpipe : Lmax;
            double deltaL = 0, deltaLa = 0, deltaLd = 0;
            double F1 = (Alfa * (t1 - t0) - Fmin * 1000 * LLL / (2 * E * A * 1000000 * 0.000001)) * LLL;
            // Same formula as F1, but over L1pipe instead of the capped length.
            double F1a = (Alfa * (t1 - t0) - Fmin * 1000 * L1pipe / (2 * E * A * 1000000 * 0.000001)) * L1pipe;
            String Fomula = "";
            if (t1 - t0 >= PlusTy && LLL > Lmin)
            {
                double F2 = Alfa * (t1 - t0 - PlusTy) * (LLL - Lmin);
                deltaL = (F1 - F2) * 1000;
                // A point closer than Lmin lies inside the zone that is not fully restrained, so
                // it takes the plain friction formula without the F2 reduction.
                double F2a = Alfa * (t1 - t0 - PlusTy) * (L1pipe - Lmin);
                if (L1pipe >= Lmin)
                {
                    deltaLa = (F1a - F2a) * 1000;
                }
                else
                {
                    deltaLa = F1a * 1000;
                }
                Fomula = "t1-t0 ≥△Ty且L > Lmin";
            }
            if ((t1 - t0 >= PlusTy && LLL <= Lmin) || (t1 - t0 < PlusTy && LLL <= Lmin) || (t1 - t0 < PlusTy && LLL > Lmin && Lmax >= LLL))
            {
                deltaL = F1 * 1000;
                deltaLa = F1a * 1000;
                if (t1 - t0 >= PlusTy && LLL <= Lmin)
                {
                    Fomula = "t1-t0 ≥△Ty且L ≤ Lmin";
                }
                else if (t1 - t0 < PlusTy && LLL <= Lmin)
                {
                    Fomula = "t1-t0 <△Ty且L ≤ Lmin";
                }
                else if (t1 - t0 < PlusTy && LLL > Lmin && Lmax >= LLL)
                {
                    Fomula = "t1-t0 <△Ty且Lmax ≥ L ＞Lmin";
                }
            }
            // Displacement difference between the end and the L1pipe point. It can be negative
            // when L1pipe exceeds LLL.
            deltaLd = deltaL - deltaLa;
            #endregion
            #region 赋值
            jcc.projectData.Values["K0"] = K0.ToString("F4");
            jcc.projectData.Values["Sigmav"] = B0.ToString("F4");
            jcc.projectData.Values["Gresult"] = Gresult.ToString("F4");
            jcc.projectData.Values["Fmin"] = Fmin.ToString("F4");
            jcc.projectData.Values["Fmax"] = Fmax.ToString("F4");
            jcc.projectData.Values["Sigmat"] = Sigmat.ToString("F4");
            jcc.projectData.Values["PlusTy"] = PlusTy.ToString("F4");
            jcc.projectData.Values["Lmin"] = Lmin.ToString("F4");
            jcc.projectData.Values["Lmax"] = Lmax.ToString("F4");
            jcc.projectData.Values["PlusT"] = PlusT.ToString("F4");
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["LLL"] = LLL.ToString("F4");
            // Tests Lpipe rather than LLL against Lmin. Together with the block below, at least
            // one of the two always writes the displacement keys.
            if (t1 - t0 >= PlusTy && Lpipe > Lmin)
            {
                // Lpipe ≥ LLL always holds, because LLL is capped by Lpipe. The real conditions
                // are that LLL reaches Lmin and that the L1pipe point lies within LLL.
                if (Lpipe >= LLL && LLL >= Lmin && LLL >= L1pipe)
                {
                    jcc.projectData.Values["deltaL"] = deltaL.ToString("F4");
                    jcc.projectData.Values["deltaLa"] = deltaLa.ToString("F4");
                    jcc.projectData.Values["deltaLd"] = deltaLd.ToString("F4");
                    jcc.projectData.Values["Fomula"] = Fomula;
                }
                else
                {
                    jcc.projectData.Values["deltaL"] = "无效计算";
                    jcc.projectData.Values["deltaLa"] = "无效计算";
                    jcc.projectData.Values["deltaLd"] = "无效计算";
                    jcc.projectData.Values["Fomula"] = Fomula;
                }
            }
            // Runs after the block above. When both conditions hold, for example when Lpipe > Lmin
            // but Lmax ≤ Lmin, its values overwrite the earlier ones.
            if ((t1 - t0 >= PlusTy && LLL <= Lmin) || (t1 - t0 < PlusTy && LLL <= Lmin) || (t1 - t0 < PlusTy && LLL > Lmin && Lmax >= LLL))
            {
                if (Lpipe >= LLL && LLL >= L1pipe)
                {
                    jcc.projectData.Values["deltaL"] = deltaL.ToString("F4");
                    jcc.projectData.Values["deltaLa"] = deltaLa.ToString("F4");
                    jcc.projectData.Values["deltaLd"] = deltaLd.ToString("F4");
                    jcc.projectData.Values["Fomula"] = Fomula;
                }
                else
                {
                    jcc.projectData.Values["deltaL"] = "无效计算";
                    jcc.projectData.Values["deltaLa"] = "无效计算";
                    jcc.projectData.Values["deltaLd"] = "无效计算";
                    jcc.projectData.Values["Fomula"] = Fomula;
                }
            }
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        /// <summary>
        /// Thermal displacement at a bend joining two arms. It combines the Do_7 bend model (Cm, Z,
        /// transition lengths Ltmin and Ltmax, clipped arms) with the Do_10 displacement scheme.
        /// The Do_7 arm force Nresult1 reduces the elongation of arm 1, and a second point at
        /// distance L3 gives deltaLa and deltaLd.
        /// </summary>
        private string Do_11_ThermalDisplacementType2Cal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t0 = Convert.ToDouble(jcc.comParamData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double phi = Convert.ToDouble(jcc.comParamData.Values["phi"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double muMin = Convert.ToDouble(jcc.comParamData.Values["muMin"]);
            double muMax = Convert.ToDouble(jcc.comParamData.Values["muMax"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);
            double ch = Convert.ToDouble(jcc.comParamData.Values["ch"]);

            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            double Sigmas = Convert.ToDouble(jcc.materialData.Values["Sigmas"]);
            double eta2 = Convert.ToDouble(jcc.materialData.Values["eta2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            double R = Convert.ToDouble(jcc.projectData.Values["R"]);
            double theta = Convert.ToDouble(jcc.projectData.Values["theta"]);
            double deltaBellow = Convert.ToDouble(jcc.projectData.Values["deltaBellow"]);
            double L1 = Convert.ToDouble(jcc.projectData.Values["L1"]);
            double L2 = Convert.ToDouble(jcc.projectData.Values["L2"]);
            double L3 = Convert.ToDouble(jcc.projectData.Values["L3"]);

            #endregion
            #region 计算
            double K0 = 1 - Math.Sin(phi / 180 * Math.PI);
            double B0 = 0;
            if (Hw > H)
            {
                B0 = rou5 * g * H;
            }
            else if (Hw <= H)
            {
                B0 = rou5 * g * Hw + rousw * g * (H - Hw);
            }
            double B1 = Math.Pow((Do - 2 * deltab) / 1000, 2) * rou4;
            double B2 = (Math.Pow(Do / 1000, 2) - Math.Pow((Do - 2 * deltab) / 1000, 2)) * rou3;
            double B3 = (Math.Pow((Do + 2 * tb) / 1000, 2) - Math.Pow(Do / 1000, 2)) * rou2;
            double B4 = (Math.Pow(Dc / 1000, 2) - Math.Pow((Dc - 2 * tw) / 1000, 2)) * rou1;
            double Gresult = Math.PI / 4 * g * (B1 + B2 + B3 + B4);
            double B5 = (1 + K0) / 2 * Math.PI * Dc / 1000 * B0;
            double B6 = Math.PI / 4 * Math.Pow(Dc / 1000, 2) * rou5 * g;
            double Fmin = muMin * (B5 + Gresult - B6) / 1000;
            double Fmax = muMax * (B5 + Gresult - B6) / 1000;
            double Sigmat = Pd * (Do - 2 * deltab) / (2 * deltab);
            double PlusTy = 1 / (Alfa * E) * (eta2 * Sigmas - (1 - v) * Sigmat);
            double PlusT = t1 - t0 > PlusTy ? PlusTy : t1 - t0;
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));

            double RAD = theta * Math.PI / 180;
            double rbm = (Do - deltaBellow) / 2;
            double Ip = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltab, 4)) / 64;
            double Ib = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltaBellow, 4)) / 64;
            double KCap = 1.65 * (Math.Pow(rbm, 2) / (R * deltaBellow));
            double KLower = Math.Pow(Dc / 1000 * ch / (4 * E * Ip * Math.Pow(10, -12) * Math.Pow(10, 6)), 0.25);
            double Cm = (1) / (1 + KCap * KLower * R * 0.001 * RAD * (Ip / Ib));
            double Z = A * Math.Pow(10, -6) * Math.Pow(Math.Tan(RAD / 2), 2) / (2 * Math.Pow(KLower, 3) * Ip * Math.Pow(10, -12) * (1 + Cm));
            double N4 = 2 * Z * (Alfa * E * PlusT - v * Sigmat) * A * Math.Pow(10, -6) * Math.Pow(10, 6);
            double Ltmax = Math.Pow((Math.Pow(Z, 2) + N4 / (Fmin * 1000)), 0.5) - Z;
            double Ltmin = Math.Pow((Math.Pow(Z, 2) + N4 / (Fmax * 1000)), 0.5) - Z;
            double deltaL = 0, deltaLa = 0, deltaLd = 0;
            double Lc1 = L1 < Ltmax ? L1 : Ltmax;
            double Lc2 = L2 < Ltmax ? L2 : Ltmax;
            double Lcm = (Lc1 + Lc2) / 2;
            // Fully restrained thermal force in newtons, using the capped rise PlusT. J3LcmSigmaT
            // subtracts the friction over half the mean arm.
            double NSigmaT = Alfa * E * A * Math.Pow(10, -6) * PlusT * Math.Pow(10, 6);
            double J3LcmSigmaT = NSigmaT - Fmin * 1000 * Lcm / 2;
            double LcmLower = A * Math.Pow(10, -6) * Math.Pow(Math.Tan(RAD / 2), 2);
            double SLower = Math.Pow(KLower, 3) * Ip * Math.Pow(10, -12);
            // Equal-arm bend force in kilonewtons, the same formula as J3Lc1 in Do_7.
            double J = (1 + Cm) * J3LcmSigmaT / (1 + Cm + LcmLower / (2 * SLower * Lcm)) * 0.001;
            double J2Lc = (Math.Pow(Lc1, 2) + Math.Pow(Lc2, 2)) / (Lc1 + Lc2);
            double J1NSigmaT = (1 + Cm) * (NSigmaT - Fmin * 1000 / 2 * J2Lc);
            double JlambdamJNSigmaT = Math.Pow(Math.Tan(RAD / 2), 4) * (NSigmaT - Fmin * 1000 / 2 * (Lc1 + Lc2));
            double JlambdamJU = 1 + Cm + LcmLower / (SLower * (Lc1 + Lc2));
            double n1 = (Lc1 - Lc2) / (Lc1 + Lc2);
            double n2 = (Lc2 - Lc1) / (Lc1 + Lc2);
            double Nresult1 = (J1NSigmaT + JlambdamJNSigmaT * n1) / JlambdamJU * 0.001;
            double Nresult2 = (J1NSigmaT + JlambdamJNSigmaT * n2) / JlambdamJU * 0.001;
            // Strain terms use E*A with no power-of-ten factors. Nresult1 in kilonewtons is turned
            // back to newtons. Nresult1 enters even when the arms are equal and only Nb is
            // reported.
            double F1 = (Alfa * (t1 - t0) - Fmin * 1000 * Lc1 / (2 * E * A) - Nresult1 * 1000 / (E * A)) * Lc1;
            // Same as F1 but evaluated at the point L3 along arm 1.
            double F1a = (Alfa * (t1 - t0) - Fmin * 1000 * L3 / (2 * E * A) - Nresult1 * 1000 / (E * A)) * L3;
            String Fomula = "";
            // Same case split as Do_9, with Lc1 and Ltmin taking the places of LLL and Lmin.
            if (t1 - t0 >= PlusTy && Lc1 > Ltmin)
            {
                double F2 = Alfa * (t1 - t0 - PlusTy) * (Lc1 - Ltmin);
                deltaL = (F1 - F2) * 1000;
                double F2a = Alfa * (t1 - t0 - PlusTy) * (L3 - Ltmin);
                if (L3 >= Ltmin)
                {
                    deltaLa = (F1a - F2a) * 1000;
                }
                else
                {
                    deltaLa = F1a * 1000;
                }
                Fomula = "t1-t0 ≥△Ty且Lc1 > Ltmin";
            }
            // Unlike Do_9, Lc1 ≤ Ltmax always holds because Lc1 is clipped to Ltmax, so the two
            // ifs again cover every non-NaN case. The Fomula ifs that follow are mutually
            // exclusive.
            if ((t1 - t0 >= PlusTy && Lc1 <= Ltmin) || (t1 - t0 < PlusTy && Lc1 <= Ltmin) || (t1 - t0 < PlusTy && Lc1 > Ltmin && Ltmax >= Lc1))
            {
                deltaL = F1 * 1000;
                deltaLa = F1a * 1000;
                if (t1 - t0 >= PlusTy && Lc1 <= Ltmin)
                {
                    Fomula = "(t1 - t0) >= △Ty 且 Lc1 <= Ltmin";
                }
                if (t1 - t0 < PlusTy && Lc1 <= Ltmin)
                {
                    Fomula = "(t1 - t0) < △Ty 且 Lc1 <= Ltmin";
                }
                if (t1 - t0 < PlusTy && Lc1 > Ltmin && Ltmax >= Lc1)
                {
                    Fomula = "(t1 - t0) < △Ty 且 Ltmax >= Lc1 > Ltmin";
                }
            }
            deltaLd = deltaL - deltaLa;

            #endregion
            #region 赋值
            jcc.projectData.Values["K0"] = K0.ToString("F4");
            jcc.projectData.Values["Sigmav"] = B0.ToString("F4");
            jcc.projectData.Values["Gresult"] = Gresult.ToString("F4");
            jcc.projectData.Values["Fmin"] = Fmin.ToString("F4");
            jcc.projectData.Values["Fmax"] = Fmax.ToString("F4");
            jcc.projectData.Values["Sigmat"] = Sigmat.ToString("F4");
            jcc.projectData.Values["PlusTy"] = PlusTy.ToString("F4");
            jcc.projectData.Values["PlusT"] = PlusT.ToString("F4");
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["RAD"] = RAD.ToString("F4");
            jcc.projectData.Values["rbm"] = rbm.ToString("F4");
            jcc.projectData.Values["Ip"] = Ip.ToString("F4");
            jcc.projectData.Values["Ib"] = Ib.ToString("F4");
            jcc.projectData.Values["KCap"] = KCap.ToString("F4");
            jcc.projectData.Values["KLower"] = KLower.ToString("F4");
            jcc.projectData.Values["Cm"] = Cm.ToString("F4");
            jcc.projectData.Values["Z"] = Z.ToString("F4");
            jcc.projectData.Values["Ltmin"] = Ltmin.ToString("F4");
            jcc.projectData.Values["Ltmax"] = Ltmax.ToString("F4");
            jcc.projectData.Values["Lc1"] = Lc1.ToString("F4");
            jcc.projectData.Values["Lc2"] = Lc2.ToString("F4");
            jcc.projectData.Values["Lcm"] = Lcm.ToString("F4");
            // Only the bend-force and displacement keys depend on these checks. The intermediate
            // keys above are always numeric.
            if (t1 - t0 >= PlusTy && Lc1 > Ltmin)
            {
                // Both clipped arms must reach 2.3/KLower and the L3 point must lie within Lc1.
                // The Lc1 ≥ Ltmin part always holds inside this branch.
                if (Lc1 >= 2.3 / KLower && Lc2 >= 2.3 / KLower && Lc1 >= L3 && Lc1 >= Ltmin)
                {
                    if (IsLc1AndLc2AndLcmEqules(Lc1, Lc2, Lcm))
                    {
                        jcc.projectData.Values["Nb"] = J.ToString("F4");
                        jcc.projectData.Values["Jb"] = "不适用";
                        jcc.projectData.Values["Jq"] = "不适用";
                        jcc.projectData.Values["U"] = "不适用";
                        jcc.projectData.Values["n1"] = "不适用";
                        jcc.projectData.Values["n2"] = "不适用";
                        jcc.projectData.Values["Nresult1"] = "不适用";
                        jcc.projectData.Values["Nresult2"] = "不适用";
                    }
                    else
                    {
                        jcc.projectData.Values["Nb"] = "不适用";
                        jcc.projectData.Values["Jb"] = J1NSigmaT.ToString("F4");
                        jcc.projectData.Values["Jq"] = JlambdamJNSigmaT.ToString("F4");
                        jcc.projectData.Values["U"] = JlambdamJU.ToString("F4");
                        jcc.projectData.Values["n1"] = n1.ToString("F4");
                        jcc.projectData.Values["n2"] = n2.ToString("F4");
                        jcc.projectData.Values["Nresult1"] = Nresult1.ToString("F4");
                        jcc.projectData.Values["Nresult2"] = Nresult2.ToString("F4");
                    }
                    jcc.projectData.Values["deltaL"] = deltaL.ToString("F4");
                    jcc.projectData.Values["deltaLa"] = deltaLa.ToString("F4");
                    jcc.projectData.Values["deltaLd"] = deltaLd.ToString("F4");
                    jcc.projectData.Values["Fomula"] = Fomula;
                }
                else
                {
                    jcc.projectData.Values["Nb"] = "无效计算";
                    jcc.projectData.Values["Jb"] = "无效计算";
                    jcc.projectData.Values["Jq"] = "无效计算";
                    jcc.projectData.Values["U"] = "无效计算";
                    jcc.projectData.Values["n1"] = "无效计算";
                    jcc.projectData.Values["n2"] = "无效计算";
                    jcc.projectData.Values["Nresult1"] = "无效计算";
                    jcc.projectData.Values["Nresult2"] = "无效计算";
                    jcc.projectData.Values["deltaL"] = "无效计算";
                    jcc.projectData.Values["deltaLa"] = "无效计算";
                    jcc.projectData.Values["deltaLd"] = "无效计算";
                    jcc.projectData.Values["Fomula"] = Fomula;
                }
            }
            // Same condition as the displacement branch, so for non-NaN values exactly one of the
            // two output blocks runs.
            if ((t1 - t0 >= PlusTy && Lc1 <= Ltmin) || (t1 - t0 < PlusTy && Lc1 <= Ltmin) || (t1 - t0 < PlusTy && Lc1 > Ltmin && Ltmax >= Lc1))
            {
                // Adds a stricter test. With the rise at or above PlusTy, Lc1 must be strictly
                // below Ltmin. So Lc1 exactly equal to Ltmin enters this block but falls to the
                // invalid output.
                if (Lc1 >= 2.3 / KLower && Lc2 >= 2.3 / KLower && Lc1 >= L3
                    && ((t1 - t0 >= PlusTy && Lc1 < Ltmin) || (t1 - t0 < PlusTy && Lc1 <= Ltmax)))
                {
                    if (IsLc1AndLc2AndLcmEqules(Lc1, Lc2, Lcm))
                    {
                        jcc.projectData.Values["Nb"] = J.ToString("F4");
                        jcc.projectData.Values["Jb"] = "不适用";
                        jcc.projectData.Values["Jq"] = "不适用";
                        jcc.projectData.Values["U"] = "不适用";
                        jcc.projectData.Values["n1"] = "不适用";
                        jcc.projectData.Values["n2"] = "不适用";
                        jcc.projectData.Values["Nresult1"] = "不适用";
                        jcc.projectData.Values["Nresult2"] = "不适用";
                    }
                    else
                    {
                        jcc.projectData.Values["Nb"] = "不适用";
                        jcc.projectData.Values["Jb"] = J1NSigmaT.ToString("F4");
                        jcc.projectData.Values["Jq"] = JlambdamJNSigmaT.ToString("F4");
                        jcc.projectData.Values["U"] = JlambdamJU.ToString("F4");
                        jcc.projectData.Values["n1"] = n1.ToString("F4");
                        jcc.projectData.Values["n2"] = n2.ToString("F4");
                        jcc.projectData.Values["Nresult1"] = Nresult1.ToString("F4");
                        jcc.projectData.Values["Nresult2"] = Nresult2.ToString("F4");
                    }
                    jcc.projectData.Values["deltaL"] = deltaL.ToString("F4");
                    jcc.projectData.Values["deltaLa"] = deltaLa.ToString("F4");
                    jcc.projectData.Values["deltaLd"] = deltaLd.ToString("F4");
                    jcc.projectData.Values["Fomula"] = Fomula;
                }
                else
                {
                    jcc.projectData.Values["Nb"] = "无效计算";
                    jcc.projectData.Values["Jb"] = "无效计算";
                    jcc.projectData.Values["Jq"] = "无效计算";
                    jcc.projectData.Values["U"] = "无效计算";
                    jcc.projectData.Values["n1"] = "无效计算";
                    jcc.projectData.Values["n2"] = "无效计算";
                    jcc.projectData.Values["Nresult1"] = "无效计算";
                    jcc.projectData.Values["Nresult2"] = "无效计算";
                    jcc.projectData.Values["deltaL"] = "无效计算";
                    jcc.projectData.Values["deltaLa"] = "无效计算";
                    jcc.projectData.Values["deltaLd"] = "无效计算";
                    jcc.projectData.Values["Fomula"] = Fomula;
                }
            }
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }

        #region 应力计算
        /// <summary>
        /// Computes the horizontal bend's bending stress for one radius ratio RD and writes every
        /// intermediate value into jcc. It returns true when the allowable Sigmacon is strictly
        /// greater than the computed Sigmacal, which lets the caller stop a search at the first
        /// passing radius.
        /// </summary>
        private bool Do_12Cal(ref Public.JsonCalculateClass jcc, double RD)
        {
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double t2 = Convert.ToDouble(jcc.comParamData.Values["t2"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double phi = Convert.ToDouble(jcc.comParamData.Values["phi"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double muMin = Convert.ToDouble(jcc.comParamData.Values["muMin"]);
            double muMax = Convert.ToDouble(jcc.comParamData.Values["muMax"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);
            double ch = Convert.ToDouble(jcc.comParamData.Values["ch"]);

            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            double Sigmas = Convert.ToDouble(jcc.materialData.Values["Sigmas"]);
            double eta2 = Convert.ToDouble(jcc.materialData.Values["eta2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double Sigma = Convert.ToDouble(jcc.materialData.Values["Sigma"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            double R = Convert.ToDouble(jcc.projectData.Values["R"]);
            double theta = Convert.ToDouble(jcc.projectData.Values["theta"]);
            double deltaBellow = Convert.ToDouble(jcc.projectData.Values["deltaBellow"]);
            double L1 = Convert.ToDouble(jcc.projectData.Values["L1"]);
            double L2 = Convert.ToDouble(jcc.projectData.Values["L2"]);
            double Sigmacon = Convert.ToDouble(jcc.projectData.Values["Sigmacon"]);
            // The R read from projectData is replaced by RD times Do. For RD=1.5 and Do=508,
            // R=762, and that value is written back to "R".
            R = RD * Do;
            double RAD = theta * Math.PI / 180;
            double K0 = 1 - Math.Sin(phi / 180 * Math.PI);
            double B0 = 0;
            if (Hw > H)
            {
                B0 = rou5 * g * H;
            }
            else if (Hw <= H)
            {
                B0 = rou5 * g * Hw + rousw * g * (H - Hw);
            }
            double B1 = Math.Pow((Do - 2 * deltab) / 1000, 2) * rou4;
            double B2 = (Math.Pow(Do / 1000, 2) - Math.Pow((Do - 2 * deltab) / 1000, 2)) * rou3;
            double B3 = (Math.Pow((Do + 2 * tb) / 1000, 2) - Math.Pow(Do / 1000, 2)) * rou2;
            double B4 = (Math.Pow(Dc / 1000, 2) - Math.Pow((Dc - 2 * tw) / 1000, 2)) * rou1;
            double Gresult = Math.PI / 4 * g * (B1 + B2 + B3 + B4);
            double B5 = (1 + K0) / 2 * Math.PI * Dc / 1000 * B0;
            double B6 = Math.PI / 4 * Math.Pow(Dc / 1000, 2) * rou5 * g;
            double Fmin = muMin * (B5 + Gresult - B6) / 1000;
            double Sigmat = Pd * (Do - 2 * deltab) / (2 * deltab);
            double PlusTy = 1 / (Alfa * E) * (eta2 * Sigmas - (1 - v) * Sigmat);
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            double rave = (Do - deltaBellow) / 2;
            double Ip = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltab, 4)) / 64;
            double Ib = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltaBellow, 4)) / 64;
            double KCap = 1.65 * (Math.Pow(rave, 2) / (R * deltaBellow));
            double KLower = Math.Pow(Dc / 1000 * ch / (4 * E * Ip * Math.Pow(10, -12) * Math.Pow(10, 6)), 0.25);
            double Cm = (1) / (1 + KCap * KLower * R * 0.001 * RAD * (Ip / Ib));
            double Z = A * Math.Pow(10, -6) * Math.Pow(Math.Tan(RAD / 2), 2) / (2 * Math.Pow(KLower, 3) * Ip * Math.Pow(10, -12) * (1 + Cm));
            // The temperature difference here is t1 - t2, capped at PlusTy, rather than the t1 -
            // t0 used in Do_7.
            double deltaPlusT = t1 - t2 > PlusTy ? PlusTy : t1 - t2;
            // Transition length as the positive root of a quadratic, as in Do_7, with the
            // restrained force written directly instead of through N4.
            double Lt = Math.Pow(Math.Pow(Z, 2) + Z * (Alfa * E * deltaPlusT - v * Sigmat) * A / Fmin / 1000, 0.5) - Z;
            double Lc1 = L1 < Lt ? L1 : Lt;
            double Lc2 = L2 < Lt ? L2 : Lt;
            double Lcm = (Lc1 + Lc2) / 2;
            // Bend moment M = F6/F7. Friction over the mean clipped arm reduces the thermal force,
            // and F7 scales by KLower and by the equal-arm stiffness term that also appears in Z.
            double F6 = Cm * (Alfa * E * deltaPlusT * A - Fmin * 1000 * Lcm) * Math.Tan(RAD / 2);
            double F7 = KLower * (1 + Cm + A * Math.Pow(10, -6) * Math.Pow(Math.Tan(RAD / 2), 2) / (2 * Math.Pow(KLower, 3) * Ip * Math.Pow(10, -12) * Lcm));
            double M = F6 / F7;
            double rbo = Do / 2;
            double rbi = (Do - 2 * deltaBellow) / 2;
            // Bend flexibility parameter and stress intensification. λ=0.125 gives 1/λ=8,
            // 8^(2/3)=4 and roub=3.6.
            double lambda = R * deltaBellow / Math.Pow(rave, 2);
            double roub = 0.9 * Math.Pow(1 / lambda, 2 / 3d);
            // Bending stress from M*r/I. M in N·mm is converted with 0.001, Ib from mm⁴ to m⁴, and
            // the result to MPa by 1e-6.
            double Sigmabt = roub * M * rbo * 0.001 / (Ib * Math.Pow(10, -12)) * Math.Pow(10, -6);
            double Sigmapt = Pd * rbi / deltaBellow;
            double Sigmacal = Sigmabt + 0.5 * Sigmapt;
            double Sigmaall = 3 * Sigma;
            // The check uses the input Sigmacon. Sigmaall, three times Sigma, is only reported. A
            // tie counts as a fail because the test is strictly greater-than.
            bool resultb = Sigmacon > Sigmacal;
            jcc.projectData.Values["RD"] = RD.ToString("F4");
            jcc.projectData.Values["R"] = R.ToString("F4");
            jcc.projectData.Values["K0"] = K0.ToString("F4");
            jcc.projectData.Values["Sigmav"] = B0.ToString("F4");
            jcc.projectData.Values["Gresult"] = Gresult.ToString("F4");
            jcc.projectData.Values["Fmin"] = Fmin.ToString("F4");
            jcc.projectData.Values["Sigmat"] = Sigmat.ToString("F4");
            jcc.projectData.Values["PlusTy"] = PlusTy.ToString("F4");
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["RAD"] = RAD.ToString("F4");
            jcc.projectData.Values["rbm"] = rave.ToString("F4");
            jcc.projectData.Values["Ip"] = Ip.ToString("F4");
            jcc.projectData.Values["Ib"] = Ib.ToString("F4");
            jcc.projectData.Values["KCap"] = KCap.ToString("F4");
            jcc.projectData.Values["KLower"] = KLower.ToString("F4");
            jcc.projectData.Values["Cm"] = Cm.ToString("F4");
            jcc.projectData.Values["Z"] = Z.ToString("F4");
            jcc.projectData.Values["PlusTyy"] = deltaPlusT.ToString("F4");
            jcc.projectData.Values["Lt"] = Lt.ToString("F4");
            jcc.projectData.Values["Lc1"] = Lc1.ToString("F4");
            jcc.projectData.Values["Lc2"] = Lc2.ToString("F4");
            jcc.projectData.Values["Lcm"] = Lcm.ToString("F4");
            jcc.projectData.Values["M"] = M.ToString("F4");
            // Reports the arm-length message instead of the stresses when either arm is shorter
            // than 2.3/KLower. The returned value is still the stress comparison, so in search
            // mode a radius can end the loop while the report shows this message.
            if (L1 < 2.3 / KLower || L2 < 2.3 / KLower)
            {
                jcc.projectData.Values["rbo"] = "计算无效";
                jcc.projectData.Values["rbi"] = "计算无效";
                jcc.projectData.Values["lambda"] = "计算无效";
                jcc.projectData.Values["roub"] = "计算无效";
                jcc.projectData.Values["Sigmabt"] = "计算无效";
                jcc.projectData.Values["Sigmapt"] = "计算无效";
                jcc.projectData.Values["Sigmacal"] = "计算无效";
                jcc.projectData.Values["Sigmaall"] = "计算无效";
                jcc.projectData.Values["result"] = "臂长L1和L2应大于变形段长度";
            }
            else
            {
                jcc.projectData.Values["rbo"] = rbo.ToString("F4");
                jcc.projectData.Values["rbi"] = rbi.ToString("F4");
                jcc.projectData.Values["lambda"] = lambda.ToString("F4");
                jcc.projectData.Values["roub"] = roub.ToString("F4");
                jcc.projectData.Values["Sigmabt"] = Sigmabt.ToString("F4");
                jcc.projectData.Values["Sigmapt"] = Sigmapt.ToString("F4");
                jcc.projectData.Values["Sigmacal"] = Sigmacal.ToString("F4");
                jcc.projectData.Values["Sigmaall"] = Sigmaall.ToString("F4");
                jcc.projectData.Values["result"] = resultb ? "验算通过" : "验算不通过";
            }
            return resultb;
        }
        /// <summary>
        /// Runs Do_12Cal for one radius ratio, or searches through the candidate list.
        /// </summary>
        private string Do_12_BellowHorSigmaCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            // In search mode the rows of bellowRDdatas are tried in list order and the loop stops
            // at the first passing RD. If none pass, jcc holds the last row's results. An empty
            // list computes nothing and returns the input values unchanged.
            if (jcc.projectData.Values["AutoCalBellow"] == "是")
            {
                foreach (Public.BaseDBData bellowRDdata in jcc.bellowRDdatas)
                {
                    double RD = Convert.ToDouble(bellowRDdata.Values["RD"]);
                    if (Do_12Cal(ref jcc, RD))
                    {
                        break;
                    }
                }
            }
            else
            {
                // Manual mode uses the RD from projectData. The boolean result is not used, and
                // pass or fail is recorded only in "result".
                double RD = Convert.ToDouble(jcc.projectData.Values["RD"]);
                Do_12Cal(ref jcc, RD);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        #endregion


        #region 应力计算
        /// <summary>
        /// Follows Do_12Cal step for step for the vertical-down bend, except that the foundation
        /// coefficient comes from the "cv" key.
        /// </summary>
        private bool Do_13Cal(ref Public.JsonCalculateClass jcc, double RD)
        {
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double t2 = Convert.ToDouble(jcc.comParamData.Values["t2"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double phi = Convert.ToDouble(jcc.comParamData.Values["phi"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double muMin = Convert.ToDouble(jcc.comParamData.Values["muMin"]);
            double muMax = Convert.ToDouble(jcc.comParamData.Values["muMax"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);
            // The local keeps the name ch, but it holds the "cv" value, so KLower and every length
            // built from it use that coefficient.
            double ch = Convert.ToDouble(jcc.comParamData.Values["cv"]);

            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            double Sigmas = Convert.ToDouble(jcc.materialData.Values["Sigmas"]);
            double eta2 = Convert.ToDouble(jcc.materialData.Values["eta2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double Sigma = Convert.ToDouble(jcc.materialData.Values["Sigma"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            double R = Convert.ToDouble(jcc.projectData.Values["R"]);
            double theta = Convert.ToDouble(jcc.projectData.Values["theta"]);
            double deltaBellow = Convert.ToDouble(jcc.projectData.Values["deltaBellow"]);
            double L1 = Convert.ToDouble(jcc.projectData.Values["L1"]);
            double L2 = Convert.ToDouble(jcc.projectData.Values["L2"]);
            double Sigmacon = Convert.ToDouble(jcc.projectData.Values["Sigmacon"]);
            // R is again derived as RD times Do, and the input R is ignored.
            R = RD * Do;
            double RAD = theta * Math.PI / 180;
            double K0 = 1 - Math.Sin(phi / 180 * Math.PI);
            double B0 = 0;
            if (Hw > H)
            {
                B0 = rou5 * g * H;
            }
            else if (Hw <= H)
            {
                B0 = rou5 * g * Hw + rousw * g * (H - Hw);
            }
            double B1 = Math.Pow((Do - 2 * deltab) / 1000, 2) * rou4;
            double B2 = (Math.Pow(Do / 1000, 2) - Math.Pow((Do - 2 * deltab) / 1000, 2)) * rou3;
            double B3 = (Math.Pow((Do + 2 * tb) / 1000, 2) - Math.Pow(Do / 1000, 2)) * rou2;
            double B4 = (Math.Pow(Dc / 1000, 2) - Math.Pow((Dc - 2 * tw) / 1000, 2)) * rou1;
            double Gresult = Math.PI / 4 * g * (B1 + B2 + B3 + B4);
            double B5 = (1 + K0) / 2 * Math.PI * Dc / 1000 * B0;
            double B6 = Math.PI / 4 * Math.Pow(Dc / 1000, 2) * rou5 * g;
            double Fmin = muMin * (B5 + Gresult - B6) / 1000;
            double Sigmat = Pd * (Do - 2 * deltab) / (2 * deltab);
            double PlusTy = 1 / (Alfa * E) * (eta2 * Sigmas - (1 - v) * Sigmat);
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            double rave = (Do - deltaBellow) / 2;
            double Ip = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltab, 4)) / 64;
            double Ib = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltaBellow, 4)) / 64;
            double KCap = 1.65 * (Math.Pow(rave, 2) / (R * deltaBellow));
            double KLower = Math.Pow(Dc / 1000 * ch / (4 * E * Ip * Math.Pow(10, -12) * Math.Pow(10, 6)), 0.25);
            double Cm = (1) / (1 + KCap * KLower * R * 0.001 * RAD * (Ip / Ib));
            double Z = A * Math.Pow(10, -6) * Math.Pow(Math.Tan(RAD / 2), 2) / (2 * Math.Pow(KLower, 3) * Ip * Math.Pow(10, -12) * (1 + Cm));
            double deltaPlusT = t1 - t2 > PlusTy ? PlusTy : t1 - t2;
            double Lt = Math.Pow(Math.Pow(Z, 2) + Z * (Alfa * E * deltaPlusT - v * Sigmat) * A / Fmin / 1000, 0.5) - Z;
            double Lc1 = L1 < Lt ? L1 : Lt;
            double Lc2 = L2 < Lt ? L2 : Lt;
            double Lcm = (Lc1 + Lc2) / 2;
            double F6 = Cm * (Alfa * E * deltaPlusT * A - Fmin * 1000 * Lcm) * Math.Tan(RAD / 2);
            double F7 = KLower * (1 + Cm + A * Math.Pow(10, -6) * Math.Pow(Math.Tan(RAD / 2), 2) / (2 * Math.Pow(KLower, 3) * Ip * Math.Pow(10, -12) * Lcm));
            double M = F6 / F7;
            double rbo = Do / 2;
            double rbi = (Do - 2 * deltaBellow) / 2;
            double lambda = R * deltaBellow / Math.Pow(rave, 2);
            double roub = 0.9 * Math.Pow(1 / lambda, 2 / 3d);
            double Sigmabt = roub * M * rbo * 0.001 / (Ib * Math.Pow(10, -12)) * Math.Pow(10, -6);
            double Sigmapt = Pd * rbi / deltaBellow;
            double Sigmacal = Sigmabt + 0.5 * Sigmapt;
            double Sigmaall = 3 * Sigma;
            // A strict comparison with the input Sigmacon, as in Do_12Cal. Sigmaall is only
            // reported.
            bool resultb = Sigmacon > Sigmacal;
            jcc.projectData.Values["RD"] = RD.ToString("F4");
            jcc.projectData.Values["R"] = R.ToString("F4");
            jcc.projectData.Values["K0"] = K0.ToString("F4");
            jcc.projectData.Values["Sigmav"] = B0.ToString("F4");
            jcc.projectData.Values["Gresult"] = Gresult.ToString("F4");
            jcc.projectData.Values["Fmin"] = Fmin.ToString("F4");
            jcc.projectData.Values["Sigmat"] = Sigmat.ToString("F4");
            jcc.projectData.Values["PlusTy"] = PlusTy.ToString("F4");
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["RAD"] = RAD.ToString("F4");
            jcc.projectData.Values["rbm"] = rave.ToString("F4");
            jcc.projectData.Values["Ip"] = Ip.ToString("F4");
            jcc.projectData.Values["Ib"] = Ib.ToString("F4");
            jcc.projectData.Values["KCap"] = KCap.ToString("F4");
            jcc.projectData.Values["KLower"] = KLower.ToString("F4");
            jcc.projectData.Values["Cm"] = Cm.ToString("F4");
            jcc.projectData.Values["Z"] = Z.ToString("F4");
            jcc.projectData.Values["PlusTyy"] = deltaPlusT.ToString("F4");
            jcc.projectData.Values["Lt"] = Lt.ToString("F4");

            jcc.projectData.Values["Lc1"] = Lc1.ToString("F4");
            jcc.projectData.Values["Lc2"] = Lc2.ToString("F4");
            jcc.projectData.Values["Lcm"] = Lcm.ToString("F4");
            jcc.projectData.Values["M"] = M.ToString("F4");
            // Same arm-length gate as Do_12Cal. The returned flag ignores it.
            if (L1 < 2.3 / KLower || L2 < 2.3 / KLower)
            {
                jcc.projectData.Values["rbo"] = "计算无效";
                jcc.projectData.Values["rbi"] = "计算无效";
                jcc.projectData.Values["lambda"] = "计算无效";
                jcc.projectData.Values["roub"] = "计算无效";
                jcc.projectData.Values["Sigmabt"] = "计算无效";
                jcc.projectData.Values["Sigmapt"] = "计算无效";
                jcc.projectData.Values["Sigmacal"] = "计算无效";
                jcc.projectData.Values["Sigmaall"] = "计算无效";
                jcc.projectData.Values["result"] = "臂长L1和L2应大于变形段长度";
            }
            else
            {
                jcc.projectData.Values["rbo"] = rbo.ToString("F4");
                jcc.projectData.Values["rbi"] = rbi.ToString("F4");
                jcc.projectData.Values["lambda"] = lambda.ToString("F4");
                jcc.projectData.Values["roub"] = roub.ToString("F4");
                jcc.projectData.Values["Sigmabt"] = Sigmabt.ToString("F4");
                jcc.projectData.Values["Sigmapt"] = Sigmapt.ToString("F4");
                jcc.projectData.Values["Sigmacal"] = Sigmacal.ToString("F4");
                jcc.projectData.Values["Sigmaall"] = Sigmaall.ToString("F4");
                jcc.projectData.Values["result"] = resultb ? "验算通过" : "验算不通过";
            }
            return resultb;
        }
        /// <summary>
        /// Same search-or-single wrapper as Do_12_BellowHorSigmaCal, calling Do_13Cal.
        /// </summary>
        private string Do_13_BellowVerDownSigmaCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            // The rows are tried in order, and the search stops at the first radius whose stress
            // passes.
            if (jcc.projectData.Values["AutoCalBellow"] == "是")
            {
                foreach (Public.BaseDBData bellowRDdata in jcc.bellowRDdatas)
                {
                    double RD = Convert.ToDouble(bellowRDdata.Values["RD"]);
                    if (Do_13Cal(ref jcc, RD))
                    {
                        break;
                    }
                }
            }
            else
            {
                double RD = Convert.ToDouble(jcc.projectData.Values["RD"]);
                Do_13Cal(ref jcc, RD);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        #endregion

        #region 应力计算


        /// <summary>
        /// Evaluates the vertical-up (overbend) case for one radius ratio by searching for the
        /// deformation length Ltd. Ltd runs from 1 in steps of 0.1 up to 100 until a
        /// self-consistency test is within 2 %. The moment and bend stress then follow from the
        /// accepted Ltd. It returns true only when the search converged and Sigmacon exceeds
        /// Sigmacal.
        /// </summary>
        private bool Do_14Cal(ref Public.JsonCalculateClass jcc, double RD)
        {
            double Pd = Convert.ToDouble(jcc.comParamData.Values["Pd"]);
            double t0 = Convert.ToDouble(jcc.comParamData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double phi = Convert.ToDouble(jcc.comParamData.Values["phi"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double muMin = Convert.ToDouble(jcc.comParamData.Values["muMin"]);
            double muMax = Convert.ToDouble(jcc.comParamData.Values["muMax"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);

            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double v = Convert.ToDouble(jcc.materialData.Values["v"]);
            double Sigmas = Convert.ToDouble(jcc.materialData.Values["Sigmas"]);
            double eta2 = Convert.ToDouble(jcc.materialData.Values["eta2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double Sigma = Convert.ToDouble(jcc.materialData.Values["Sigma"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            double R = Convert.ToDouble(jcc.projectData.Values["R"]);
            double theta = Convert.ToDouble(jcc.projectData.Values["theta"]);
            double deltaBellow = Convert.ToDouble(jcc.projectData.Values["deltaBellow"]);
            double L1 = Convert.ToDouble(jcc.projectData.Values["L1"]);
            double Sigmacon = Convert.ToDouble(jcc.projectData.Values["Sigmacon"]);
            R = RD * Do;
            double RAD = theta * Math.PI / 180;
            double K0 = 1 - Math.Sin(phi / 180 * Math.PI);
            double B0 = 0;
            if (Hw > H)
            {
                B0 = rou5 * g * H;
            }
            else if (Hw <= H)
            {
                B0 = rou5 * g * Hw + rousw * g * (H - Hw);
            }
            double B1 = Math.Pow((Do - 2 * deltab) / 1000, 2) * rou4;
            double B2 = (Math.Pow(Do / 1000, 2) - Math.Pow((Do - 2 * deltab) / 1000, 2)) * rou3;
            double B3 = (Math.Pow((Do + 2 * tb) / 1000, 2) - Math.Pow(Do / 1000, 2)) * rou2;
            double B4 = (Math.Pow(Dc / 1000, 2) - Math.Pow((Dc - 2 * tw) / 1000, 2)) * rou1;
            double Gresult = Math.PI / 4 * g * (B1 + B2 + B3 + B4);
            double B5 = (1 + K0) / 2 * Math.PI * Dc / 1000 * B0;
            double B6 = Math.PI / 4 * Math.Pow(Dc / 1000, 2) * rou5 * g;
            double Fmin = muMin * (B5 + Gresult - B6) / 1000;
            double Sigmat = Pd * (Do - 2 * deltab) / (2 * deltab);
            double PlusTy = 1 / (Alfa * E) * (eta2 * Sigmas - (1 - v) * Sigmat);
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            // rave here is the mean radius of the straight pipe, using deltab. r is the mean
            // radius of the bend wall and is reported as "rbm".
            double rave = (Do - deltab) / 2;
            double r = (Do - deltaBellow) / 2;
            double Ip = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltab, 4)) / 64;
            double Ib = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltaBellow, 4)) / 64;
            // Soil load per metre over the pipe: a rectangle H by Dc less half the casing circle,
            // times rou5*g. It is the same expression as B5 in Do_4.
            double P = (H * Dc * 0.001 - Math.PI * Math.Pow(Dc * 0.001, 2) / 8) * rou5 * g;
            double KCap = 1.65 * (Math.Pow(r, 2) / (R * deltaBellow));
            // This case uses t1 - t0, capped at PlusTy, and writes it under "PlusTyy".
            double PlusT = t1 - t0 > PlusTy ? PlusTy : t1 - t0;
            // Condition stays at the iteration-failure text unless one of the two convergence
            // tests breaks out of the loop. Later code tests this exact string.
            String Condition = "迭代失败";
            // Ltd accumulates 0.1 in binary floating point, so the trial values drift slightly
            // from exact tenths. The loop runs at most about 991 passes.
            double step = 0.1;
            double Ltd = 1;
            double epsilon;
            double Lv;
            double s1 = 0, s2 = 0, Ltd1 = 0, ss1 = 0, AC = 0, AD = 0, AE = 0;
            do
            {
                // epsilon falls as the bend flexibility term grows. For a rigid bend (KCap term 0)
                // it is 1/3.
                epsilon = Ltd / (3 * (Ltd + KCap * R * 0.001 * RAD * (Ip / Ib)));
                double cc1 = Math.Pow(Ltd, 2) / rave / 0.001;
                double c1 = Math.Pow((0.5 - epsilon) * P / (3 * Fmin * 1000) * Math.Tan(RAD / 2), 0.5);
                // Lv is the length against which L1 selects the branch. It is recomputed for every
                // trial Ltd, so the branch can switch between passes.
                Lv = cc1 * c1;
                // Long-arm branch: a new estimate Ltd1 comes from the closed-form expression, and
                // the trial is accepted when it agrees with Ltd.
                if (L1 >= Lv)
                {
                    s1 = 16 * Math.Pow(Math.Tan(RAD / 2), 2.5) / (Math.Pow(1 + epsilon, 2) * P * rave * 0.001);
                    s2 = Math.Pow((0.5 - epsilon) * Fmin * 1000 / 3 / P, 0.5);
                    double ccc2 = (1 + epsilon) * rave * 0.001;
                    double c22 = 4 * Math.Pow(Math.Tan(RAD / 2), 1.5) * s2;
                    // A negative value under this root, or in the s2 root above, gives NaN. The
                    // test below is then false and the search moves on.
                    double cc233 = Math.Pow(1 + s1 * s2 * (Alfa * E * PlusT - v * Sigmat) * A, 0.5) - 1;
                    Ltd1 = ccc2 / c22 * cc233;
                    // Relative difference between the trial and the estimate. Ltd=10 with
                    // Ltd1=10.15 gives 0.015, which is within 0.02, so the trial is accepted.
                    ss1 = Math.Abs((Ltd - Ltd1) / Ltd);
                    if (ss1 <= 0.02)
                    {
                        Condition = "L1≥Ltv";
                        break;
                    }
                }
                else
                {
                    // Short-arm branch. AC^0.25*L1 is (Ltd/L1)*L1, so Lac is just Ltd for positive
                    // lengths.
                    AC = Math.Pow(Ltd / L1, 4);
                    double c2 = 6 * Math.Pow(rave * 0.001, 2);
                    double ccc = Math.Pow(L1, 2) * (0.5 - epsilon) * Math.Pow(Math.Tan(RAD / 2), 2);
                    double cccc = (Alfa * E * (t1 - t0) * A - 0.5 * Fmin * 1000 * L1) / (P * L1) * Math.Tan(RAD / 2);
                    double cccc2 = 0.5 * (1 + epsilon) * (Ltd / L1);
                    // AD can be negative. Its fourth root is then NaN, so AE is NaN and the trial
                    // is rejected.
                    AD = c2 / ccc * (cccc - cccc2);
                    double Lac = Math.Pow(AC, 0.25) * L1;
                    double Lad = Math.Pow(AD, 0.25) * L1;
                    AE = Math.Abs((Lac - Lad) / Lac);
                    if (AE <= 0.02)
                    {
                        Condition = "L1<Ltv";
                        break;
                    }
                }
                // Reached only when neither test accepted the trial. After an unbroken loop Ltd
                // sits just above 100.
                Ltd = Ltd + step;
            }
            while (Ltd <= 100);
            // Computed from the final Ltd even after a failed search. Those values are then hidden
            // behind the failure text below.
            double M = 0.5 * epsilon * P * Math.Pow(Ltd, 2);
            double Ns = P * Ltd / (2 * Math.Tan(RAD / 2)) * (1 + epsilon) * 0.001;
            // Deflection term from P*Ltd⁴/(72EI) with EI in N·m², scaled by the ratio of the two
            // bend flexibility sums and converted by 1000.
            double AA1 = P * Math.Pow(Ltd, 4) / (72 * E * 1000000 * Ip * 0.000000000001);
            double AA2 = Ltd + 3 * KCap * R * 0.001 * RAD * (Ip / Ib);
            double AA3 = Ltd + KCap * R * 0.001 * RAD * (Ip / Ib);
            double ALower = AA1 * (AA2 / AA3) * 1000;
            double rbo = Do / 2;
            double rbi = (Do - 2 * deltaBellow) / 2;
            double lambda = R * deltaBellow / Math.Pow(r, 2);
            double roub = 0.9 * Math.Pow(1 / lambda, 2 / 3d);
            double Sigmabt = roub * M * rbo * 0.001 / (Ib * Math.Pow(10, -12)) * Math.Pow(10, -6);
            double Sigmapt = Pd * rbi / deltaBellow;
            double Sigmacal = Sigmabt + 0.5 * Sigmapt;
            double Sigmaall = 3 * Sigma;
            // A failed search always returns false, so search mode moves to the next radius.
            bool resultb = Condition != "迭代失败" && Sigmacon > Sigmacal;

            jcc.projectData.Values["RD"] = RD.ToString("F4");
            jcc.projectData.Values["R"] = R.ToString("F4");
            jcc.projectData.Values["K0"] = K0.ToString("F4");
            jcc.projectData.Values["Sigmav"] = B0.ToString("F4");
            jcc.projectData.Values["Gresult"] = Gresult.ToString("F4");
            jcc.projectData.Values["Fmin"] = Fmin.ToString("F4");
            jcc.projectData.Values["Sigmat"] = Sigmat.ToString("F4");
            jcc.projectData.Values["PlusTy"] = PlusTy.ToString("F4");
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["RAD"] = RAD.ToString("F4");
            jcc.projectData.Values["rave"] = rave.ToString("F4");
            jcc.projectData.Values["rbm"] = r.ToString("F4");
            jcc.projectData.Values["Ip"] = Ip.ToString("F4");
            jcc.projectData.Values["Ib"] = Ib.ToString("F4");
            jcc.projectData.Values["P"] = P.ToString("F4");
            jcc.projectData.Values["KCap"] = KCap.ToString("F4");
            jcc.projectData.Values["PlusTyy"] = PlusT.ToString("F4");
            jcc.projectData.Values["Condition"] = Condition;
            // Every value that depends on the search is replaced by the failure text. The general
            // keys above stay numeric.
            if (Condition == "迭代失败")
            {
                jcc.projectData.Values["Ltd"] = "迭代失败";
                jcc.projectData.Values["Ltv"] = "迭代失败";
                jcc.projectData.Values["epsilon"] = "迭代失败";
                jcc.projectData.Values["AC"] = "迭代失败";
                jcc.projectData.Values["AD"] = "迭代失败";
                jcc.projectData.Values["AE"] = "迭代失败";
                jcc.projectData.Values["Ltd1"] = "迭代失败";
                jcc.projectData.Values["S1"] = "迭代失败";
                jcc.projectData.Values["S2"] = "迭代失败";
                jcc.projectData.Values["AB"] = "迭代失败";
                jcc.projectData.Values["Ns"] = "迭代失败";
                jcc.projectData.Values["ALower"] = "迭代失败";
                jcc.projectData.Values["M"] = "迭代失败";
                jcc.projectData.Values["rbo"] = "迭代失败";
                jcc.projectData.Values["rbi"] = "迭代失败";
                jcc.projectData.Values["lambda"] = "迭代失败";
                jcc.projectData.Values["roub"] = "迭代失败";
                jcc.projectData.Values["Sigmabt"] = "迭代失败";
                jcc.projectData.Values["Sigmapt"] = "迭代失败";
                jcc.projectData.Values["Sigmacal"] = "迭代失败";
                jcc.projectData.Values["Sigmaall"] = "迭代失败";
                jcc.projectData.Values["result"] = "迭代失败";
            }
            else
            {
                jcc.projectData.Values["Ltd"] = Ltd.ToString("F4");
                jcc.projectData.Values["Ltv"] = Lv.ToString("F4");
                jcc.projectData.Values["epsilon"] = epsilon.ToString("F4");

                // Only the keys of the converged branch are numeric; the others get a dash
                // placeholder. The long-arm branch also reports ss1 under "AB", Ns and ALower.
                if (Condition == "L1<Ltv")
                {
                    jcc.projectData.Values["AC"] = AC.ToString("F4");
                    jcc.projectData.Values["AD"] = AD.ToString("F4");
                    jcc.projectData.Values["AE"] = AE.ToString("F4");
                    jcc.projectData.Values["Ltd1"] = "------";
                    jcc.projectData.Values["S1"] = "------";
                    jcc.projectData.Values["S2"] = "------";
                    jcc.projectData.Values["AB"] = "------";
                    jcc.projectData.Values["Ns"] = "------";
                    jcc.projectData.Values["ALower"] = "------";
                }
                else
                {
                    jcc.projectData.Values["AC"] = "------";
                    jcc.projectData.Values["AD"] = "------";
                    jcc.projectData.Values["AE"] = "------";
                    jcc.projectData.Values["Ltd1"] = Ltd1.ToString("F4");
                    jcc.projectData.Values["S1"] = s1.ToString("F4");
                    jcc.projectData.Values["S2"] = s2.ToString("F4");
                    jcc.projectData.Values["AB"] = ss1.ToString("F4");
                    jcc.projectData.Values["Ns"] = Ns.ToString("F4");
                    jcc.projectData.Values["ALower"] = ALower.ToString("F4");
                }
                jcc.projectData.Values["M"] = M.ToString("F4");
                // The stresses are shown only when arm L1 reaches the accepted deformation length.
                // The returned flag does not depend on this.
                if (L1 < Ltd)
                {
                    jcc.projectData.Values["rbo"] = "计算无效";
                    jcc.projectData.Values["rbi"] = "计算无效";
                    jcc.projectData.Values["lambda"] = "计算无效";
                    jcc.projectData.Values["roub"] = "计算无效";
                    jcc.projectData.Values["Sigmabt"] = "计算无效";
                    jcc.projectData.Values["Sigmapt"] = "计算无效";
                    jcc.projectData.Values["Sigmacal"] = "计算无效";
                    jcc.projectData.Values["Sigmaall"] = "计算无效";
                    jcc.projectData.Values["result"] = "臂长L1应大于变形段长度Ltd";
                }
                else
                {
                    jcc.projectData.Values["rbo"] = rbo.ToString("F4");
                    jcc.projectData.Values["rbi"] = rbi.ToString("F4");
                    jcc.projectData.Values["lambda"] = lambda.ToString("F4");
                    jcc.projectData.Values["roub"] = roub.ToString("F4");
                    jcc.projectData.Values["Sigmabt"] = Sigmabt.ToString("F4");
                    jcc.projectData.Values["Sigmapt"] = Sigmapt.ToString("F4");
                    jcc.projectData.Values["Sigmacal"] = Sigmacal.ToString("F4");
                    jcc.projectData.Values["Sigmaall"] = Sigmaall.ToString("F4");
                    jcc.projectData.Values["result"] = resultb ? "验算通过" : "验算不通过";
                }

            }


            return resultb;
        }
        /// <summary>
        /// Same search-or-single wrapper as the other bend stress methods, calling Do_14Cal.
        /// </summary>
        private string Do_14_BellowVerUpSigmaCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            if (jcc.projectData.Values["AutoCalBellow"] == "是")
            {
                foreach (Public.BaseDBData bellowRDdata in jcc.bellowRDdatas)
                {
                    double RD = Convert.ToDouble(bellowRDdata.Values["RD"]);
                    if (Do_14Cal(ref jcc, RD))
                    {
                        break;
                    }
                }
            }
            else
            {
                double RD = Convert.ToDouble(jcc.projectData.Values["RD"]);
                Do_14Cal(ref jcc, RD);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        #endregion
        #endregion


        #region 土壤压力计算
        /// <summary>
        /// Computes per-metre and total soil spring forces and stiffnesses for a buried pipe in the
        /// axial (x), horizontal (y), downward (z2) and upward (z1) directions. Bearing factors
        /// come from cohesion, friction angle and depth ratio, and the horizontal friction factor
        /// is interpolated by GetNqhParam. The yield displacements xb, yb, zb1 and zb2 turn the
        /// forces into stiffnesses.
        /// </summary>
        private string Do_16_ALAModelCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            double f = Convert.ToDouble(jcc.projectData.Values["f"]);
            double cx = Convert.ToDouble(jcc.projectData.Values["cx"]);
            double phix = Convert.ToDouble(jcc.projectData.Values["phix"]);
            double cy = Convert.ToDouble(jcc.projectData.Values["cy"]);
            double phiy = Convert.ToDouble(jcc.projectData.Values["phiy"]);
            double cz1 = Convert.ToDouble(jcc.projectData.Values["cz1"]);
            double phiz1 = Convert.ToDouble(jcc.projectData.Values["phiz1"]);
            double cz2 = Convert.ToDouble(jcc.projectData.Values["cz2"]);
            double phiz2 = Convert.ToDouble(jcc.projectData.Values["phiz2"]);
            double L = Convert.ToDouble(jcc.projectData.Values["L"]);
            double xb = Convert.ToDouble(jcc.projectData.Values["xb"]);
            double npu = Convert.ToDouble(jcc.projectData.Values["npu"]);
            double nuD = Convert.ToDouble(jcc.projectData.Values["nuD"]);
            double nuH = Convert.ToDouble(jcc.projectData.Values["nuH"]);
            double ndD = Convert.ToDouble(jcc.projectData.Values["ndD"]);

            #endregion
            #region 计算
            double K0 = 1 - Math.Sin(phix / 180 * Math.PI);
            // A K0T containing "---" falls back to 1 - sin(phix). Any other text must parse as a
            // number.
            double K0T = jcc.projectData.Values["K0T"].Contains("---") ? K0 : Convert.ToDouble(jcc.projectData.Values["K0T"]);
            // Interface friction from the fraction f of the soil friction angle phix in degrees.
            // f=0.8 and phix=30 give tan 24° ≈ 0.445.
            double mu = Math.Tan(f * phix / 180 * Math.PI);
            // Horizontal yield displacement: 4 % of the depth to pipe centre in millimetres,
            // capped at npu*Dc.
            double yb1 = 0.04 * (H * 1000 + Dc / 2);
            double yb = yb1 <= npu * Dc ? yb1 : npu * Dc;
            // Upward yield displacement is the smaller of nuH times depth and nuD times diameter.
            // Downward uses ndD times diameter alone.
            double zb1 = ((nuH * H * 1000) <= (nuD * Dc)) ? (nuH * H * 1000) : (nuD * Dc);
            double zb2 = ndD * Dc;
            // Depth-weighted soil density. H=2, Hw=1.5, rou5=1800, rousw=1000 give (2700+500)/2 =
            // 1600. When Hw exceeds H the whole depth is dry and rou5 is used. H=0 divides by zero
            // unless the override applies.
            double roure = (rou5 * Hw + rousw * (H - Hw)) / H;
            if (Hw > H)
            {
                roure = rou5;
            }
            // Adhesion factor as a function of cx/50. cx=0 gives 0.608-0.274+0.695 = 1.029, and
            // cx=50 gives about 0.696.
            double alfa = 0.608 - 0.123 * cx / 50 - 0.274 / (Math.Pow(cx / 50, 2) + 1) + 0.695 / (Math.Pow(cx / 50, 3) + 1);
            // Axial force per metre: adhesion on the circumference plus friction from the average
            // of vertical and lateral overburden, converted by 0.001.
            double Fxbm = (Math.PI * Dc * 0.001 * alfa * cx * 1000 + Math.PI * Dc * 0.001 * H * roure * g * (1 + K0T) / 2 * mu) * 0.001;
            // Per-metre stiffness divides by xb directly. The total force over L divided by xb
            // gets an extra 1/0.001, so the two stiffnesses differ by L*1000.
            double Kxbm = Fxbm / xb;
            double Fxb = Fxbm * L;
            double Kxb = Fxb / xb / 0.001;
            // Depth-to-diameter ratio, with H in metres and Dc in millimetres. H=1.2 and Dc=600
            // give 2.
            double Nch1 = (H * 1000 / Dc);
            double Nch2 = (6.752 + 0.065 * Nch1 + -11.063 / Math.Pow(Nch1 + 1, 2) + 7.119 / Math.Pow(Nch1 + 1, 3));
            double Nch = 0;
            // Zero cohesion switches the cohesion factor off, so the large factor at small depth
            // ratio cannot enter.
            if (Math.Abs(cy - 0) < 0.001)
            {
                Nch = 0;
            }
            else
            {
                Nch = Nch2;
            }
            // The cohesion factor is capped at 9. At H/D=2 the polynomial gives 6.882-1.229+0.264
            // ≈ 5.917, which stays below the cap.
            double Nch3 = Nch <= 9 ? Nch : 9;
            double Nqh = 0;
            double a = 0, b = 0, c = 0, d = 0, e = 0;
            // HD equals Nch1; both are H over Dc with the unit conversion.
            double HD = H / Dc / 0.001;
            // Fills a to e with a quartic's coefficients for friction angle phiy, interpolated
            // between table rows.
            GetNqhParam(phiy, ref a, ref b, ref c, ref d, ref e);
            Nqh = a + b * HD + c * Math.Pow(HD, 2) + d * Math.Pow(HD, 3) + e * Math.Pow(HD, 4);
            double Nqh2 = 0;
            // A friction angle of zero zeros the friction factor whatever the polynomial gives.
            if (Math.Abs(phiy - 0) < 0.001)
            {
                Nqh2 = 0;
            }
            else
            {
                Nqh2 = Nqh;
            }
            // Horizontal bearing per metre: a cohesion term plus an overburden term, each acting
            // on the diameter.
            double Fybm = (Nch3 * cy * 1000 * Dc * 0.001 + Nqh2 * roure * g * H * Dc * 0.001) * 0.001;
            double Kybm = Fybm / yb;
            double Fyb = Fybm * L;
            double Kyb = Fyb / yb / 0.001;
            // The 0.001 added to phiz2 keeps a zero angle from producing 1/tan(0) times zero,
            // which would be NaN. The factor therefore stays finite near zero.
            double Ncvd = 1 / Math.Tan((phiz2 + 0.001) / 180 * Math.PI) * (Math.Pow(Math.E, Math.PI * (Math.Tan((phiz2 + 0.001) / 180 * Math.PI))) * (Math.Pow(Math.Tan((45 + (phiz2 + 0.001) / 2) / 180 * Math.PI), 2)) - 1);
            double Nqvd = Math.Pow(Math.E, Math.PI * (Math.Tan(phiz2 / 180 * Math.PI))) * (Math.Pow(Math.Tan((45 + phiz2 / 2) / 180 * Math.PI), 2));
            // Exponential in phiz2. For example, phiz2=30 gives e^(5.4-2.5) = e^2.9 ≈ 18.2.
            double Nr = Math.Pow(Math.E, ((0.18 * phiz2) - 2.5));
            // Downward bearing per metre from cohesion, overburden and self-weight terms, the last
            // acting on Dc²/2.
            double Fzb2m = (Ncvd * cz2 * 1000 * Dc * 0.001 + Nqvd * roure * g * H * Dc * 0.001 + Nr * rou5 * g * Math.Pow(Dc * 0.001, 2) / 2) * 0.001;
            double Kzb2m = Fzb2m / zb2;
            double Fzb2 = Fzb2m * L;
            double Kzb2 = Fzb2 / zb2 / 0.001;
            double Ncvu1 = 2 * (H * 1000 / Dc);
            // Uplift cohesion factor twice H/D, capped at 10 and zeroed for cohesionless soil.
            // H/D=2 gives 4.
            double Ncvu2 = Ncvu1 <= 10 ? Ncvu1 : 10;
            double Ncvu = System.Math.Abs(cz1 - 0) < 0.001 ? 0 : Ncvu2;
            // Uplift friction factor grows with phiz1 and H/D. It is capped by the downward factor
            // Nqvd. phiz1=30 and H/D=2 give 30*2/44 ≈ 1.364.
            double Nqvu1 = phiz1 * H * 1000 / 44 / Dc;
            double Nqvu = Nqvu1 < Nqvd ? Nqvu1 : Nqvd;
            double Fzb1m = (Ncvu * cz1 * 1000 * Dc * 0.001 + Nqvu * roure * g * H * Dc * 0.001) * 0.001;
            double Kzb1m = Fzb1m / zb1;
            double Fzb1 = Fzb1m * L;
            double Kzb1 = Fzb1 / zb1 / 0.001;
            #endregion
            #region 赋值
            jcc.projectData.Values["K0T"] = K0T.ToString("F4");
            jcc.projectData.Values["mu"] = mu.ToString("F4");
            jcc.projectData.Values["yb1"] = yb1.ToString("F4");
            jcc.projectData.Values["yb"] = yb.ToString("F4");
            jcc.projectData.Values["zb1"] = zb1.ToString("F4");
            jcc.projectData.Values["zb2"] = zb2.ToString("F4");
            jcc.projectData.Values["roure"] = roure.ToString("F4");
            jcc.projectData.Values["alfa"] = alfa.ToString("F4");
            jcc.projectData.Values["Fxbm"] = Fxbm.ToString("F4");
            jcc.projectData.Values["Kxbm"] = Kxbm.ToString("F4");
            jcc.projectData.Values["Fxb"] = Fxb.ToString("F4");
            jcc.projectData.Values["Kxb"] = Kxb.ToString("F4");
            // The output keys are shifted against the variable names. "Nch1" receives the uncapped
            // polynomial, "Nch2" the value after the cohesion switch, and "Nch" the capped factor.
            // "Nqh1" and "Nqh" follow the same pattern.
            jcc.projectData.Values["Nch1"] = Nch2.ToString("F4");
            jcc.projectData.Values["Nch2"] = Nch.ToString("F4");
            jcc.projectData.Values["Nch"] = Nch3.ToString("F4");
            jcc.projectData.Values["Nqh1"] = Nqh.ToString("F4");
            jcc.projectData.Values["Nqh"] = Nqh2.ToString("F4");
            jcc.projectData.Values["Fybm"] = Fybm.ToString("F4");
            jcc.projectData.Values["Kybm"] = Kybm.ToString("F4");
            jcc.projectData.Values["Fyb"] = Fyb.ToString("F4");
            jcc.projectData.Values["Kyb"] = Kyb.ToString("F4");
            jcc.projectData.Values["Ncvd"] = Ncvd.ToString("F4");
            jcc.projectData.Values["Nqvd"] = Nqvd.ToString("F4");
            jcc.projectData.Values["Nr"] = Nr.ToString("F4");
            jcc.projectData.Values["Fzb2m"] = Fzb2m.ToString("F4");
            jcc.projectData.Values["Kzb2m"] = Kzb2m.ToString("F4");
            jcc.projectData.Values["Fzb2"] = Fzb2.ToString("F4");
            jcc.projectData.Values["Kzb2"] = Kzb2.ToString("F4");
            jcc.projectData.Values["Ncvu1"] = Ncvu1.ToString("F4");
            jcc.projectData.Values["Ncvu2"] = Ncvu2.ToString("F4");
            jcc.projectData.Values["Ncvu"] = Ncvu.ToString("F4");
            jcc.projectData.Values["Nqvu1"] = Nqvu1.ToString("F4");
            jcc.projectData.Values["Nqvu"] = Nqvu.ToString("F4");
            jcc.projectData.Values["Fzb1m"] = Fzb1m.ToString("F4");
            jcc.projectData.Values["Kzb1m"] = Kzb1m.ToString("F4");
            jcc.projectData.Values["Fzb1"] = Fzb1.ToString("F4");
            jcc.projectData.Values["Kzb1"] = Kzb1.ToString("F4");
            // Coefficients from GetNqhParam. The third and fifth go to "cc" and "e1" rather than
            // "c" and "e".
            jcc.projectData.Values["a"] = a.ToString("F4");
            jcc.projectData.Values["b"] = b.ToString("F4");
            jcc.projectData.Values["cc"] = c.ToString("F4");
            jcc.projectData.Values["d"] = d.ToString("F4");
            jcc.projectData.Values["e1"] = e.ToString("F4");

            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        /// <summary>
        /// Same four-direction soil spring model as Do_16, but with separate low and high axial
        /// adhesion (alfaL, alfaH) giving a force range. The horizontal factors are linear in H/D
        /// from the second table. The horizontal force is finally capped by the downward bearing
        /// force.
        /// </summary>
        private string Do_17_PRCIModelCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            double f = Convert.ToDouble(jcc.projectData.Values["f"]);
            double cx = Convert.ToDouble(jcc.projectData.Values["cx"]);
            double phix = Convert.ToDouble(jcc.projectData.Values["phix"]);
            double cy = Convert.ToDouble(jcc.projectData.Values["cy"]);
            double phiy = Convert.ToDouble(jcc.projectData.Values["phiy"]);
            double cz1 = Convert.ToDouble(jcc.projectData.Values["cz1"]);
            double phiz1 = Convert.ToDouble(jcc.projectData.Values["phiz1"]);
            double cz2 = Convert.ToDouble(jcc.projectData.Values["cz2"]);
            double phiz2 = Convert.ToDouble(jcc.projectData.Values["phiz2"]);
            double L = Convert.ToDouble(jcc.projectData.Values["L"]);
            double xb = Convert.ToDouble(jcc.projectData.Values["xb"]);
            double npu = Convert.ToDouble(jcc.projectData.Values["npu"]);
            double nuD = Convert.ToDouble(jcc.projectData.Values["nuD"]);
            double nuH = Convert.ToDouble(jcc.projectData.Values["nuH"]);
            double ndD = Convert.ToDouble(jcc.projectData.Values["ndD"]);

            #endregion
            #region 计算
            double K0 = 1 - Math.Sin(phix / 180 * Math.PI);
            double K0T = jcc.projectData.Values["K0T"].Contains("---") ? K0 : Convert.ToDouble(jcc.projectData.Values["K0T"]);
            double mu = Math.Tan(f * phix / 180 * Math.PI);
            double yb1 = 0.04 * (H * 1000 + Dc / 2);
            double yb = yb1 <= npu * Dc ? yb1 : npu * Dc;
            double zb1 = ((nuH * H * 1000) <= (nuD * Dc)) ? (nuH * H * 1000) : (nuD * Dc);
            double zb2 = ndD * Dc;
            double roure = (rou5 * Hw + rousw * (H - Hw)) / H;
            if (Hw > H)
            {
                roure = rou5;
            }
            // Adhesion factors fall as cx rises and are capped at 1. Zero cohesion short-circuits
            // them to 0 rather than dividing by zero. cx=12 gives alfaL=0.7, while alfaH computes
            // to about 1.69 and is capped at 1.
            double alfaL1 = Math.Abs(cx - 0) < 0.001 ? 0 : 0.7 * Math.Pow((12 / cx), 0.8);
            double alfaL = alfaL1 <= 1 ? alfaL1 : 1;
            double alfaH1 = Math.Abs(cx - 0) < 0.001 ? 0 : 0.5 * Math.Pow((55 / cx), 0.8);
            double alfaH = alfaH1 <= 1 ? alfaH1 : 1;

            // The two axial forces differ only in the adhesion factor. The friction part is
            // shared.
            double Fxbmmin = (Math.PI * Dc * 0.001 * alfaL * cx * 1000 + Math.PI * Dc * 0.001 * H * roure * g * (1 + K0T) / 2 * mu) * 0.001;
            double Fxbmmax = (Math.PI * Dc * 0.001 * alfaH * cx * 1000 + Math.PI * Dc * 0.001 * H * roure * g * (1 + K0T) / 2 * mu) * 0.001;

            double Kxbmmin = Fxbmmin / xb;
            double Kxbmmax = Fxbmmax / xb;

            double Fxbmin = Fxbmmin * L;
            double Fxbmax = Fxbmmax * L;

            double Kxbmin = Fxbmmin * L / xb / 0.001;
            double Kxbmax = Fxbmmax * L / xb / 0.001;

            double Nch1 = (H * 1000 / Dc);
            // Cohesion factor linear in H/D and capped at 7.25. H/D=2 gives 2.15+3.44 = 5.59.
            double Nchh = (2.15 + (1.72 * Nch1));
            double Nch = Nchh <= 7.25 ? Nchh : 7.25;
            // An overburden-to-cohesion term is added and the total capped at 12. It is zero for
            // cohesionless soil, which also avoids dividing by cy=0.
            double Nch2 = Math.Abs(cy - 0) < 0.001 ? 0 : Nch + (0.85 * rou5 * g * 0.001 * H / cy);
            double Nch3 = Nch2 <= 12 ? Nch2 : 12;

            double a = 0;
            double b = 0;
            double maxNqh = 0;

            double HD = H / Dc / 0.001;
            // Chooses the slope, intercept and cap for phiy and HD from the banded second table.
            GetNqhParam(phiy, HD, ref a, ref b, ref maxNqh);

            double Nqh1 = a + b * HD;
            double Nqh2 = Math.Abs(phiy - 0) < 0.001 ? 0 : Nqh1;
            // The linear friction factor is capped at the interpolated maximum.
            double Nqh = Nqh2 <= maxNqh ? Nqh2 : maxNqh;

            double Fybm = (Nch3 * cy * 1000 * Dc * 0.001 + Nqh * roure * g * H * Dc * 0.001) * 0.001;
            double Kybm = Fybm / yb;
            double Fyb = Fybm * L;
            double Kyb = Fyb / yb / 0.001;

            double Ncvd = 1 / Math.Tan((phiz2 + 0.001) / 180 * Math.PI) * (Math.Pow(Math.E, Math.PI * (Math.Tan((phiz2 + 0.001) / 180 * Math.PI))) * (Math.Pow(Math.Tan((45 + (phiz2 + 0.001) / 2) / 180 * Math.PI), 2)) - 1);
            double Nqvd = Math.Pow(Math.E, Math.PI * (Math.Tan(phiz2 / 180 * Math.PI))) * (Math.Pow(Math.Tan((45 + phiz2 / 2) / 180 * Math.PI), 2));
            double Nr = Math.Pow(Math.E, ((0.18 * phiz2) - 2.5));
            double Fzb2m = (Ncvd * cz2 * 1000 * Dc * 0.001 + Nqvd * roure * g * H * Dc * 0.001 + Nr * rou5 * g * Math.Pow(Dc * 0.001, 2) / 2) * 0.001;
            double Kzb2m = Fzb2m / zb2;
            double Fzb2 = Fzb2m * L;
            double Kzb2 = Fzb2 / zb2 / 0.001;

            double Ncvu1 = 2 * (H * 1000 / Dc);
            double Ncvu2 = Ncvu1 <= 10 ? Ncvu1 : 10;
            double Ncvu = System.Math.Abs(cz1 - 0) < 0.001 ? 0 : Ncvu2;
            // This uplift factor uses tan(0.9*phiz2) times H/D and is capped by the downward
            // factor Nqvd.
            double Nqvu1 = H * 1000 / Dc * Math.Tan(0.9 * phiz2 / 180 * Math.PI);
            double Nqvu = Nqvu1 < Nqvd ? Nqvu1 : Nqvd;

            double Fzb1m = (Ncvu * cz1 * 1000 * Dc * 0.001 + Nqvu * roure * g * H * Dc * 0.001) * 0.001;
            double Kzb1m = Fzb1m / zb1;
            double Fzb1 = Fzb1m * L;
            double Kzb1 = Fzb1 / zb1 / 0.001;

            // Caps horizontal bearing at the downward bearing, then recomputes the dependent
            // stiffnesses. Only these capped values reach the output.
            Fybm = Fybm < Fzb2m ? Fybm : Fzb2m;
            Kybm = Fybm / yb;
            Fyb = Fybm * L;
            Kyb = Fyb / yb / 0.001;
            #endregion
            #region 赋值
            jcc.projectData.Values["K0T"] = K0T.ToString("F4");
            jcc.projectData.Values["mu"] = mu.ToString("F4");
            jcc.projectData.Values["yb1"] = yb1.ToString("F4");
            jcc.projectData.Values["yb"] = yb.ToString("F4");
            jcc.projectData.Values["zb1"] = zb1.ToString("F4");
            jcc.projectData.Values["zb2"] = zb2.ToString("F4");
            jcc.projectData.Values["roure"] = roure.ToString("F4");
            jcc.projectData.Values["alfaL1"] = alfaL1.ToString("F4");
            jcc.projectData.Values["alfaL"] = alfaL.ToString("F4");
            jcc.projectData.Values["alfaH1"] = alfaH1.ToString("F4");
            jcc.projectData.Values["alfaH"] = alfaH.ToString("F4");
            jcc.projectData.Values["Fxbmmin"] = Fxbmmin.ToString("F4");
            jcc.projectData.Values["Fxbmmax"] = Fxbmmax.ToString("F4");
            jcc.projectData.Values["Kxbmmin"] = Kxbmmin.ToString("F4");
            jcc.projectData.Values["Kxbmmax"] = Kxbmmax.ToString("F4");
            jcc.projectData.Values["Fxbmin"] = Fxbmin.ToString("F4");
            jcc.projectData.Values["Fxbmax"] = Fxbmax.ToString("F4");
            jcc.projectData.Values["Kxbmin"] = Kxbmin.ToString("F4");
            jcc.projectData.Values["Kxbmax"] = Kxbmax.ToString("F4");
            jcc.projectData.Values["Nchh"] = Nchh.ToString("F4");
            // Key mapping again shifts: "Nch1" holds the capped base factor, "Nch2" the value with
            // the overburden term, and "Nch" the final capped one.
            jcc.projectData.Values["Nch1"] = Nch.ToString("F4");
            jcc.projectData.Values["Nch2"] = Nch2.ToString("F4");
            jcc.projectData.Values["Nch"] = Nch3.ToString("F4");
            jcc.projectData.Values["Nqh1"] = Nqh1.ToString("F4");
            jcc.projectData.Values["Nqh2"] = Nqh2.ToString("F4");
            jcc.projectData.Values["Nqh"] = Nqh.ToString("F4");
            jcc.projectData.Values["Fybm"] = Fybm.ToString("F4");
            jcc.projectData.Values["Kybm"] = Kybm.ToString("F4");
            jcc.projectData.Values["Fyb"] = Fyb.ToString("F4");
            jcc.projectData.Values["Kyb"] = Kyb.ToString("F4");
            jcc.projectData.Values["Ncvd"] = Ncvd.ToString("F4");
            jcc.projectData.Values["Nqvd"] = Nqvd.ToString("F4");
            jcc.projectData.Values["Nr"] = Nr.ToString("F4");
            jcc.projectData.Values["Fzb2m"] = Fzb2m.ToString("F4");
            jcc.projectData.Values["Kzb2m"] = Kzb2m.ToString("F4");
            jcc.projectData.Values["Fzb2"] = Fzb2.ToString("F4");
            jcc.projectData.Values["Kzb2"] = Kzb2.ToString("F4");
            jcc.projectData.Values["Ncvu1"] = Ncvu1.ToString("F4");
            jcc.projectData.Values["Ncvu2"] = Ncvu2.ToString("F4");
            jcc.projectData.Values["Ncvu"] = Ncvu.ToString("F4");
            jcc.projectData.Values["Nqvu1"] = Nqvu1.ToString("F4");
            jcc.projectData.Values["Nqvu"] = Nqvu.ToString("F4");
            jcc.projectData.Values["Fzb1m"] = Fzb1m.ToString("F4");
            jcc.projectData.Values["Kzb1m"] = Kzb1m.ToString("F4");
            jcc.projectData.Values["Fzb1"] = Fzb1.ToString("F4");
            jcc.projectData.Values["Kzb1"] = Kzb1.ToString("F4");
            jcc.projectData.Values["a"] = a.ToString("F4");
            jcc.projectData.Values["b"] = b.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        private string Do_18_T81ModelCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double muMin = Convert.ToDouble(jcc.comParamData.Values["muMin"]);
            double muMax = Convert.ToDouble(jcc.comParamData.Values["muMax"]);
            double phi = Convert.ToDouble(jcc.comParamData.Values["phi"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double rousw = Convert.ToDouble(jcc.comParamData.Values["rousw"]);
            double ch = Convert.ToDouble(jcc.comParamData.Values["ch"]);
            double cv = Convert.ToDouble(jcc.comParamData.Values["cv"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);

            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double tb = Convert.ToDouble(jcc.projectData.Values["tb"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double Hw = jcc.projectData.Values["Hw"].Contains("---") ? 100 : Convert.ToDouble(jcc.projectData.Values["Hw"]);
            double L = Convert.ToDouble(jcc.projectData.Values["L"]);
            double xb = Convert.ToDouble(jcc.projectData.Values["xb"]);
            // The yield displacements come straight from the input here rather than being
            // computed.
            double yb = Convert.ToDouble(jcc.projectData.Values["yb"]);
            double zb1 = Convert.ToDouble(jcc.projectData.Values["zb1"]);
            double zb2 = Convert.ToDouble(jcc.projectData.Values["zb2"]);
            #endregion
            #region 计算
            double K0 = 1 - Math.Sin(phi / 180 * Math.PI);
            double B0 = 0;
            if (Hw > H)
            {
                B0 = rou5 * g * H;
            }
            else if (Hw <= H)
            {
                B0 = rou5 * g * Hw + rousw * g * (H - Hw);
            }
            double B1 = Math.Pow((Do - 2 * deltab) / 1000, 2) * rou4;
            double B2 = (Math.Pow(Do / 1000, 2) - Math.Pow((Do - 2 * deltab) / 1000, 2)) * rou3;
            double B3 = (Math.Pow((Do + 2 * tb) / 1000, 2) - Math.Pow(Do / 1000, 2)) * rou2;
            double B4 = (Math.Pow(Dc / 1000, 2) - Math.Pow((Dc - 2 * tw) / 1000, 2)) * rou1;
            double Gresult = Math.PI / 4 * g * (B1 + B2 + B3 + B4);
            double B5 = (1 + K0) / 2 * Math.PI * Dc / 1000 * B0;
            double B6 = Math.PI / 4 * Math.Pow(Dc / 1000, 2) * rou5 * g;
            // Axial resistance is the same soil-friction expression as Do_5, at both friction
            // coefficients.
            double Fxbmmin = muMin * (B5 + Gresult - B6) / 1000;
            double Fxbmmax = muMax * (B5 + Gresult - B6) / 1000;
            double Kxbmmin = Fxbmmin / xb;
            double Kxbmmax = Fxbmmax / xb;
            double Fxbmin = Fxbmmin * L;
            double Fxbmax = Fxbmmax * L;
            double Kxbmin = Fxbmmin * L / xb / 0.001;
            double Kxbmax = Fxbmmax * L / xb / 0.001;

            // Horizontal force per metre is yb times Dc times ch with unit factors, so Kybm
            // reduces to Dc*ch*1e-9 whatever yb is. Fzb2m and Kzb2m follow the same pattern with
            // cv.
            double Fybm = yb * 0.001 * Dc * 0.001 * ch * 0.001;
            double Kybm = Fybm / yb;

            double Fzb2m = zb2 * 0.001 * Dc * 0.001 * cv * 0.001;
            double Kzb2m = Fzb2m / zb2;

            // Uplift resistance is the soil over the pipe: the rectangle H by Dc less half the
            // circle, times rou5*g.
            double Fzb1m = ((H * Dc * 0.001) - (Math.PI * Math.Pow(Dc * 0.001, 2) / 8)) * rou5 * g * 0.001;
            double Kzb1m = Fzb1m / zb1;
            double Fzb1 = Fzb1m * L;
            double Kzb1 = Fzb1m * L / zb1 / 0.001;
            #endregion
            #region 赋值
            jcc.projectData.Values["K0"] = K0.ToString("F4");
            jcc.projectData.Values["Sigmav"] = B0.ToString("F4");
            jcc.projectData.Values["Gresult"] = Gresult.ToString("F4");
            jcc.projectData.Values["Fxbmmin"] = Fxbmmin.ToString("F4");
            jcc.projectData.Values["Fxbmmax"] = Fxbmmax.ToString("F4");
            jcc.projectData.Values["Kxbmmin"] = Kxbmmin.ToString("F4");
            jcc.projectData.Values["Kxbmmax"] = Kxbmmax.ToString("F4");
            jcc.projectData.Values["Fxbmin"] = Fxbmin.ToString("F4");
            jcc.projectData.Values["Fxbmax"] = Fxbmax.ToString("F4");
            jcc.projectData.Values["Kxbmin"] = Kxbmin.ToString("F4");
            jcc.projectData.Values["Kxbmax"] = Kxbmax.ToString("F4");
            jcc.projectData.Values["Fybm"] = Fybm.ToString("F4");
            jcc.projectData.Values["Kybm"] = Kybm.ToString("F4");
            jcc.projectData.Values["Fzb2m"] = Fzb2m.ToString("F4");
            jcc.projectData.Values["Kzb2m"] = Kzb2m.ToString("F4");
            jcc.projectData.Values["Fzb1m"] = Fzb1m.ToString("F4");
            jcc.projectData.Values["Kzb1m"] = Kzb1m.ToString("F4");
            jcc.projectData.Values["Fzb1"] = Fzb1.ToString("F4");
            jcc.projectData.Values["Kzb1"] = Kzb1.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        /// <summary>
        /// Computes axial and horizontal soil resistance per metre and the matching stiffnesses.
        /// Cover H1 and diameter set the yield displacements, and passive earth pressure sets the
        /// horizontal force.
        /// </summary>
        private string Do_19_PLCModelCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double t1 = Convert.ToDouble(jcc.comParamData.Values["t1"]);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double rou5 = Convert.ToDouble(jcc.comParamData.Values["rou5"]);
            double g = Convert.ToDouble(jcc.comParamData.Values["g"]);
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double Dc = Convert.ToDouble(jcc.pipeSerialData.Values["Dc"]);
            double tw = Convert.ToDouble(jcc.pipeSerialData.Values["tw"]);
            double rou1 = Convert.ToDouble(jcc.pipeSerialData.Values["rou1"]);
            double rou2 = Convert.ToDouble(jcc.pipeSerialData.Values["rou2"]);
            double rou3 = Convert.ToDouble(jcc.materialData.Values["rou3"]);
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double H = Convert.ToDouble(jcc.projectData.Values["H"]);
            double c = Convert.ToDouble(jcc.projectData.Values["c"]);
            double phi = Convert.ToDouble(jcc.projectData.Values["phi"]);
            double OCM = Convert.ToDouble(jcc.projectData.Values["OCM"]);
            double Psix = Convert.ToDouble(jcc.projectData.Values["Psix"]);
            double Psiy = Convert.ToDouble(jcc.projectData.Values["Psiy"]);
            double mu = Convert.ToDouble(jcc.projectData.Values["mu"]);
            #endregion
            #region 计算
            // Yield displacements are the factors Psix and Psiy times the depth to the pipe's
            // bottom in millimetres.
            double xb = Psix * (H1 * 1000 + Dc);
            double yb = Psiy * (H1 * 1000 + Dc);
            double Ip = Math.PI * (Math.Pow(Do, 4) - Math.Pow(Do - 2 * deltab, 4)) / 64;
            // Weight of the soil prism of width Dc and height H1 above the pipe, per metre.
            double W = rou5 * g * Dc * 0.001 * H1 * 0.001;
            // Steel weight from the mean circumference times the wall, plus the contents filling
            // the mean-diameter circle, scaled by 0.001.
            double Wp = (Math.PI * rou3 * g * (Do - deltab) * 0.001 * deltab * 0.001 + Math.PI / 4 * Math.Pow((Do - deltab) * 0.001, 2) * rou4 * g) * 0.001;
            // Friction acts on top and bottom, hence twice the soil weight, plus the pipe's own
            // weight.
            double Fxbm = mu * (2 * W + Wp);
            double Kxbm = Fxbm / xb;
            // Triangular earth pressure resultant over the depth to the pipe's bottom, with rou5
            // and the squared millimetre depth scaled by 1e-9.
            double Pv = 0.5 * rou5 * 0.000000001 * g * Math.Pow(H1 * 1000 + Dc, 2);
            // Rankine passive coefficient tan²(45 + phi/2). phi=30 gives tan²60° = 3.
            double KP = Math.Pow(Math.Tan((45 + phi / 2) / 180 * Math.PI), 2);
            double F1 = Pv * KP * OCM;
            double F2 = Pv * KP * c / 11.9701 * OCM;
            // Cohesion below 0.001 selects the cohesionless force F1. Otherwise F2 scales F1 by c
            // divided by a fixed constant. Both are computed and reported either way.
            double Fybm = Math.Abs(c) < 0.001 ? F1 : F2;
            double Kybm = Fybm / yb;
            #endregion
            #region 赋值
            jcc.projectData.Values["mu"] = mu.ToString("F4");
            jcc.projectData.Values["xb"] = xb.ToString("F4");
            jcc.projectData.Values["yb"] = yb.ToString("F4");
            jcc.projectData.Values["Ip"] = Ip.ToString("F4");
            jcc.projectData.Values["W"] = W.ToString("F4");
            jcc.projectData.Values["Wp"] = Wp.ToString("F4");
            jcc.projectData.Values["Fxbm"] = Fxbm.ToString("F4");
            jcc.projectData.Values["Kxbm"] = Kxbm.ToString("F4");
            jcc.projectData.Values["F1"] = F1.ToString("F4");
            jcc.projectData.Values["F2"] = F2.ToString("F4");
            jcc.projectData.Values["Fybm"] = Fybm.ToString("F4");
            jcc.projectData.Values["Kybm"] = Kybm.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        #endregion
        #region 定向钻穿越的沟槽段管道应力计算
        /// <summary>
        /// Computes the free thermal elongation of a ditch section over length Lpr.
        /// </summary>
        private string Do_21_DitchThermalElongationCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值

            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double t0 = Convert.ToDouble(jcc.projectData.Values["t0"]);
            double ti = Convert.ToDouble(jcc.projectData.Values["ti"]);
            double Lpr = Convert.ToDouble(jcc.projectData.Values["Lpr"]);

            #endregion
            #region 计算
            // Alfa times temperature change times length, times 1000. Alfa input 12, t0-ti=30 and
            // Lpr=100 give 1.2e-5*30*100*1000 = 36. Here t0 comes from projectData rather than
            // comParamData.
            double deltaL = Alfa * (t0 - ti) * Lpr * 1000;
            #endregion
            #region 赋值
            jcc.projectData.Values["deltaL"] = deltaL.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }

        /// <summary>
        /// Computes the fully restrained thermal thrust of the ditch section.
        /// </summary>
        private string Do_22_DitchPushForceCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double t0 = Convert.ToDouble(jcc.projectData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.projectData.Values["t1"]);
            #endregion
            #region 计算
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            // Worked case: Alfa=1.2e-5, E=2.06e5, ΔT=40, A=15645 gives 2.472*40*15645*0.001 ≈
            // 1547.
            double Ts = Alfa * E * (t1 - t0) * A * 0.001;
            #endregion
            #region 赋值
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["Ts"] = Ts.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }

        #endregion

        #region 套管段管道的计算
        /// <summary>
        /// Computes the elongation of the casing section between two anchors Ls apart, reduced by
        /// the friction F acting along it.
        /// </summary>
        private string Do_23_CasingThermalElongationCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double t0 = Convert.ToDouble(jcc.projectData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.projectData.Values["t1"]);
            double ti = Convert.ToDouble(jcc.projectData.Values["ti"]);
            double Ls = Convert.ToDouble(jcc.projectData.Values["Ls"]);//两侧锚固墩间距
            double F = Convert.ToDouble(jcc.projectData.Values["F"]);
            #endregion
            #region 计算
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            // The bracket is free strain less the average friction strain F*Ls/(2EA). It is
            // doubled over Ls and scaled by 1000. A large F makes the result negative.
            double deltaLs = 2 * Ls * (Alfa * (t0 - ti) - F * Ls / 2 / E / A) * 1000;
            #endregion
            #region 赋值
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["deltaLs"] = deltaLs.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }

        /// <summary>
        /// Computes the push force on the casing section.
        /// </summary>
        private string Do_24_CasingPushForceCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double t0 = Convert.ToDouble(jcc.projectData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.projectData.Values["t1"]);
            double Ls = Convert.ToDouble(jcc.projectData.Values["Ls"]);//两侧锚固墩间距
            double F = Convert.ToDouble(jcc.projectData.Values["F"]);
            #endregion
            #region 计算
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            // Restrained thermal force plus the friction over Ls, converted by 0.001.
            double Ts = (Alfa * E * (t1 - t0) * A + F * Ls) * 0.001;
            #endregion
            #region 赋值
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["Ts"] = Ts.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }

        /// <summary>
        /// Computes the pull force on the casing section from cooling, using t0 - t2.
        /// </summary>
        private string Do_25_CasingPullForceCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            #region 参数赋值
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double E = Convert.ToDouble(jcc.materialData.Values["E"]) * 10000;
            double Alfa = Convert.ToDouble(jcc.materialData.Values["Alfa"]) / 1000000;
            double deltab = Convert.ToDouble(jcc.projectData.Values["delta"]);
            double t0 = Convert.ToDouble(jcc.projectData.Values["t0"]);
            double t1 = Convert.ToDouble(jcc.projectData.Values["t1"]);
            double t2 = Convert.ToDouble(jcc.projectData.Values["t2"]);
            #endregion
            #region 计算
            double A = Math.PI / 4 * (Math.Pow(Do, 2) - Math.Pow(Do - 2 * deltab, 2));
            // Positive when t2 is below t0. It uses the same restrained-force form as Do_22.
            double Ps = Alfa * E * (t0 - t2) * A * 0.001;
            #endregion
            #region 赋值
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["Ps"] = Ps.ToString("F4");
            #endregion
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        #endregion
        #region 管道保温计算

        /// <summary>
        /// Computes steady heat loss from a buried supply and return pipe pair. Insulation, soil
        /// and mutual-interference resistances feed a two-by-two linear system for the heat flows
        /// qs and qr. Those give the temperature drops over L, the pipe wall temperatures, and the
        /// ground temperature at point (x, y).
        /// </summary>
        private string Do_26_InsulationCal(String inputJsonString)
        {
            JsonCalculateClass jcc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonCalculateClass>(inputJsonString);
            double rou4 = Convert.ToDouble(jcc.comParamData.Values["rou4"]);
            double Do = Convert.ToDouble(jcc.pipeSerialData.Values["Do"]);
            double tbs = Convert.ToDouble(jcc.projectData.Values["tbs"]);
            double tbr = Convert.ToDouble(jcc.projectData.Values["tbr"]);
            double H1 = Convert.ToDouble(jcc.projectData.Values["H1"]);
            double Lamdab = Convert.ToDouble(jcc.projectData.Values["Lamdab"]);
            double ts = Convert.ToDouble(jcc.projectData.Values["ts"]);
            double tr = Convert.ToDouble(jcc.projectData.Values["tr"]);
            double b = Convert.ToDouble(jcc.projectData.Values["b"]);
            double v = Convert.ToDouble(jcc.projectData.Values["v"]);
            double C = Convert.ToDouble(jcc.projectData.Values["C"]);
            double L = Convert.ToDouble(jcc.projectData.Values["L"]);
            double beta = Convert.ToDouble(jcc.projectData.Values["beta"]);
            double tdb = Convert.ToDouble(jcc.projectData.Values["tdb"]);
            double ak = Convert.ToDouble(jcc.projectData.Values["ak"]);
            double Lamdag = Convert.ToDouble(jcc.projectData.Values["Lamdag"]);
            double x = Convert.ToDouble(jcc.projectData.Values["x"]);
            double y = Convert.ToDouble(jcc.projectData.Values["y"]);
            // Insulated outer diameters in metres, each pipe with its own insulation thickness.
            double dzs = (Do + 2 * tbs) / 1000;
            double dzr = (Do + 2 * tbr) / 1000;
            // Depth to the supply pipe's centre. The return pipe uses the same depth.
            double H = H1 + dzs / 2;
            // Adds the soil-conductivity-over-surface-coefficient term to the depth, which stands
            // in for the surface heat-transfer resistance.
            double Hl = H + Lamdag / ak;
            // Cylindrical insulation resistance ln(d_outer/d_inner)/(2πλ). Do is converted to
            // metres by the 0.001 divisor.
            double Rbs = 1 / (2 * Math.PI * Lamdab) * Math.Log(dzs / Do / 0.001);
            double Rbr = 1 / (2 * Math.PI * Lamdab) * Math.Log(((dzr / Do) / 0.001));
            // Soil resistance factor shared by the three soil terms below.
            double Rc = 1 / (2 * Math.PI * Lamdag);
            double A = Math.PI / 4 * Math.Pow(Do * 0.001, 2);
            // Flow rate from density, velocity and bore area. It divides the heat flows to turn
            // them into temperature drops.
            double VsCap = rou4 * v * A;
            double _Rs, _Rr;
            // For shallow burial (depth under two diameters) the exact form is used, ln(x +
            // sqrt(x² - 1)), which is arccosh(2Hl/d). Deeper pipes use the simpler ln(4Hl/d).
            // H=0.9 and dzs=0.6 give a ratio of 1.5, so the exact form applies.
            if (H / dzs < 2)
            {
                _Rs = Rc * Math.Log(2 * Hl / dzs + Math.Sqrt(Math.Pow(2 * Hl / dzs, 2) - 1));
            }
            else
            {
                _Rs = Rc * Math.Log(4 * Hl / dzs);
            }
            if (H / dzr < 2)
            {
                _Rr = Rc * Math.Log(2 * Hl / dzr + Math.Sqrt(Math.Pow(2 * Hl / dzr, 2) - 1));
            }
            else
            {
                _Rr = Rc * Math.Log(4 * Hl / dzr);
            }
            // Mutual resistance between the two pipes, with spacing b in millimetres converted to
            // metres.
            double Rt = Rc * Math.Log(Math.Sqrt(Math.Pow(2 * Hl / b / 0.001, 2) + 1));
            // Solves the two coupled heat-flow equations by Cramer's rule. Resistances of 2 and 2,
            // Rt=0.5 and excess temperatures 80 and 40 give qs=(160-20)/3.75 ≈ 37.33 and
            // qr=(80-40)/3.75 ≈ 10.67. A zero determinant divides by zero.
            double qs = (ts - tdb) * (Rbr + _Rr) - (tr - tdb) * Rt;
            qs = qs / ((Rbs + _Rs) * (Rbr + _Rr) - Math.Pow(Rt, 2));
            double qr = (tr - tdb) * (Rbs + _Rs) - (ts - tdb) * Rt;
            qr = qr / ((Rbs + _Rs) * (Rbr + _Rr) - Math.Pow(Rt, 2));
            // Heat loss over length L, increased by the factor beta.
            double QsCap = qs * (1 + beta) * L;
            double QrCap = qr * (1 + beta) * L;
            // The per-1000 drop and the full-length drop differ only by L/1000, so Tds equals
            // Tds1*L/1000.
            double Tds1 = qs * (1 + beta) * 1000 / VsCap / C;
            double Tdr1 = qr * (1 + beta) * 1000 / VsCap / C;
            double Tds = QsCap / VsCap / C;
            double Tdr = QrCap / VsCap / C;
            // Wall temperature is the fluid temperature less the drop across the insulation.
            double tws = ts - qs * Rbs;
            double twr = tr - qr * Rbr;
            // Ratio of squared distances from (x, y) to the image and real line sources at depth
            // H.
            double FxyCap = (Math.Pow(x, 2) + Math.Pow((y + H), 2)) / (Math.Pow(x, 2) + Math.Pow((y - H), 2));
            // Adds both pipes' contributions to the undisturbed ground temperature, each as a
            // line-source term. The two terms share the same distance ratio.
            double tgp = tdb + qs / 4 / Math.PI / Lamdag * Math.Log(FxyCap) + qr / 4 / Math.PI / Lamdag * Math.Log(FxyCap);

            jcc.projectData.Values["dzs"] = dzs.ToString("F4");
            jcc.projectData.Values["dzr"] = dzr.ToString("F4");
            jcc.projectData.Values["H"] = H.ToString("F4");
            jcc.projectData.Values["Hl"] = Hl.ToString("F4");
            jcc.projectData.Values["Rbs"] = Rbs.ToString("F4");
            jcc.projectData.Values["Rbr"] = Rbr.ToString("F4");
            // The soil resistances are stored as "Rts" and "Rtr" rather than under the local
            // names.
            jcc.projectData.Values["Rts"] = _Rs.ToString("F4");
            jcc.projectData.Values["Rtr"] = _Rr.ToString("F4");
            jcc.projectData.Values["Rc"] = Rc.ToString("F4");
            jcc.projectData.Values["A"] = A.ToString("F4");
            jcc.projectData.Values["Vs"] = VsCap.ToString("F4");
            jcc.projectData.Values["qs"] = qs.ToString("F4");
            jcc.projectData.Values["qr"] = qr.ToString("F4");
            jcc.projectData.Values["QsCap"] = QsCap.ToString("F4");
            jcc.projectData.Values["QrCap"] = QrCap.ToString("F4");
            jcc.projectData.Values["Tds1"] = Tds1.ToString("F4");
            jcc.projectData.Values["Tdr1"] = Tdr1.ToString("F4");
            jcc.projectData.Values["Tds"] = Tds.ToString("F4");
            jcc.projectData.Values["Tdr"] = Tdr.ToString("F4");
            jcc.projectData.Values["tws"] = tws.ToString("F4");
            jcc.projectData.Values["twr"] = twr.ToString("F4");
            jcc.projectData.Values["tgp"] = tgp.ToString("F4");
            return Newtonsoft.Json.JsonConvert.SerializeObject(jcc);
        }
        #endregion
        #endregion

        #region 私有方法
        /// <summary>
        /// Returns the first PipeWallThicks entry strictly greater than deltamin, or 0 when none
        /// is. Because of the strict test, a deltamin equal to a catalogue value moves up to the
        /// next entry.
        /// </summary>
        private double GetDelta(double deltamin)
        {
            double delta = 0;
            foreach (double wt in PipeWallThicks)
            {
                if (wt > deltamin)
                {
                    delta = wt;
                    break;
                }
            }
            return delta;
        }
        /// <summary>
        /// Same rule over the thickness rows supplied with the request, read in list order. An
        /// empty list, or a deltamin of NaN or above every row, gives 0.
        /// </summary>
        private double GetDelta(double deltamin, List<BaseDBData> wtdatas)
        {
            double delta = 0;
            foreach (BaseDBData wtdata in wtdatas)
            {
                // Each row must carry a numeric "WallThick" string.
                double wt = Convert.ToDouble(wtdata.Values["WallThick"]);
                if (wt > deltamin)
                {
                    delta = wt;
                    break;
                }
            }
            return delta;
        }
        /// <summary>
        /// Coefficient rows for GetNqhParam's quartic. Only the row with type 0 is skipped by the
        /// lookup. The lookup's forward scan treats the rows as ordered by rising phiy.
        /// </summary>
        public List<NqhParam1> arNqhParam1 = new List<NqhParam1>()
        {
            new NqhParam1(0,0,6.752,0.065, -11.063, 7.119,-1000),
            new NqhParam1(1,20, 2.399,0.439, -0.03,0.001059, -0.00001754),
            new NqhParam1(1,25, 3.332,0.839, -0.09, 0.005606, -0.0001319),
            new NqhParam1(1,30, 4.565, 1.234, -0.089,0.004275,-0.00009159),
            new NqhParam1(1,35, 6.816, 2.019,-0.146,0.007651 ,-0.0001683),
            new NqhParam1(1,40, 10.959, 1.783,0.045, -0.005425,-0.0001153),
            new NqhParam1(1,45, 17.658,  3.309,-0.048,-0.006443 ,-0.0001299)
        };
        /// <summary>
        /// Banded rows for the linear lookup, each with its own depth-ratio range. The lookup
        /// expects rows in rising phiy.
        /// </summary>
        public List<NqhParam2> arNqhParam2 = new List<NqhParam2>()
        {
            new NqhParam2(35,0.5,12,4,0.92,15),
           new NqhParam2(40,0.5,6,5,1.43,23),
            new NqhParam2(40,6,15,8,1.00,23),
            new NqhParam2(45,0.5,7,5,2.17,30),
            new NqhParam2(45,7,15,10,1.33,30)
        };
        /// <summary>
        /// Sets a to e for friction angle phi. Below the first row it scales that row by phi/phiy,
        /// on an exact match it copies the row, and between rows it interpolates. Above the last
        /// row it keeps the last row's coefficients. Output for phi=0 is all zeros by the scaling.
        /// </summary>
        private void GetNqhParam(double phi, ref double a, ref double b, ref double cc, ref double d, ref double e)
        {
            bool bflag = false;
            // The type-0 row serves as a marker that no lower row has been seen yet.
            NqhParam1 paramL = arNqhParam1.ElementAt(0);
            NqhParam1 paramH = arNqhParam1.ElementAt(0);
            foreach (var item in arNqhParam1)
            {
                // The type-0 row is skipped.
                if (item.type == 0)
                {
                    continue;
                }
                else
                {
                    a = item.a;
                    b = item.b;
                    cc = item.c;
                    d = item.d;
                    e = item.e;
                    // Only the first real row can meet this, while paramL is still the marker.
                    // With that row at phiy 20, phi=10 scales its coefficients by 0.5.
                    if (phi < item.phiy && paramL.type == 0)
                    {
                        a = a * phi / (item.phiy);
                        b = b * phi / (item.phiy);
                        cc = cc * phi / (item.phiy);
                        d = d * phi / (item.phiy);
                        e = e * phi / (item.phiy);
                        break;
                    }
                    // On an exact match the row's values, already copied into the outputs, are
                    // kept.
                    if (Math.Abs(item.phiy - phi) < 0.001)
                    {

                        break;
                    }
                    // Rows below phi move the lower bound up. The first row above phi becomes the
                    // upper bound and ends the scan.
                    if (item.phiy < phi)
                    {
                        paramL = item;
                    }
                    if (item.phiy > phi && bflag == false)
                    {
                        paramH = item;
                        bflag = true;
                        break;
                    }
                }
            }

            // Without an upper bound the outputs hold the last row copied, either the exact match,
            // the scaled first row or the highest row.
            if (bflag == false)
            {
                return;
            }
            // Linear interpolation between the rows bracketing phi. With rows at 20 and 25 and
            // phi=22, the weight is 0.4, so a = aL + 0.4*(aH - aL).
            a = paramL.a + (paramH.a - paramL.a) * ((phi - paramL.phiy) / (paramH.phiy - paramL.phiy));
            b = paramL.b + (paramH.b - paramL.b) * ((phi - paramL.phiy) / (paramH.phiy - paramL.phiy));
            cc = paramL.c + (paramH.c - paramL.c) * ((phi - paramL.phiy) / (paramH.phiy - paramL.phiy));
            d = paramL.d + (paramH.d - paramL.d) * ((phi - paramL.phiy) / (paramH.phiy - paramL.phiy));
            e = paramL.e + (paramH.e - paramL.e) * ((phi - paramL.phiy) / (paramH.phiy - paramL.phiy));

            return;
        }

        /// <summary>
        /// Chooses a slope, intercept and cap for phi among the rows whose depth-ratio band
        /// strictly contains HD. An angle below the first row takes that row as is. HD exactly on a
        /// band edge matches no row.
        /// </summary>
        private void GetNqhParam(double phi, double HD, ref double a, ref double b, ref double maxNqh)
        {
            bool bflag = false;
            NqhParam2 paramL = arNqhParam2.ElementAt(0);
            NqhParam2 paramH = arNqhParam2.ElementAt(0);
            // Below the first row's angle its values are copied without scaling.
            if (phi < paramL.phiy)
            {
                a = paramL.a;
                b = paramL.b;
                maxNqh = paramL.maxNqh;
                return;
            }
            foreach (var item in arNqhParam2)
            {

                // An exact angle match is used only when HD falls inside that row's band.
                // Otherwise the row is skipped entirely.
                if (Math.Abs(item.phiy - phi) < 0.001)
                {
                    if (HD > item.hdL && HD < item.hdH)
                    {
                        if (Math.Abs(item.phiy - phi) < 0.001)
                        {
                            a = item.a;
                            b = item.b;
                            maxNqh = item.maxNqh;
                            return;
                        }
                    }
                    else
                    {
                        continue;
                    }

                }

                // Only rows whose band contains HD can bound the interpolation. With no such row,
                // paramL stays the first row.
                if (HD > item.hdL && HD < item.hdH)
                {
                    if (item.phiy < phi)
                    {
                        paramL = item;
                    }
                    if (item.phiy > phi && bflag == false)
                    {
                        paramH = item;
                        bflag = true;
                        break;
                    }
                }

            }
            // With no higher row available, a and b are scaled by phi over the lower row's angle
            // and that row's cap is kept.
            if (bflag == false)
            {
                a = paramL.a * phi / (paramL.phiy);
                b = paramL.b * phi / (paramL.phiy);
                maxNqh = paramL.maxNqh;
                return;//超出范围
            }
            // Interpolates slope and intercept between the bracketing rows, but takes the cap from
            // the upper row without interpolating it.
            a = paramL.a + (paramH.a - paramL.a) * ((phi - paramL.phiy) / (paramH.phiy - paramL.phiy));
            b = paramL.b + (paramH.b - paramL.b) * ((phi - paramL.phiy) / (paramH.phiy - paramL.phiy));
            maxNqh = paramH.maxNqh;

            return;
        }
        /// <summary>
        /// Treats the clipped arm lengths and their mean as equal when each pair differs by no more
        /// than 0.001. For example, 150, 150.0005 and 150.00025 pass, while 150 and 150.002 fail.
        /// </summary>
        public bool IsLc1AndLc2AndLcmEqules(double lc1, double lc2, double lcm)
        {
            if (Math.Abs(lc1 - lc2) > 0.001) return false;
            if (Math.Abs(lc1 - lcm) > 0.001) return false;
            if (Math.Abs(lc2 - lcm) > 0.001) return false;
            return true;
        }
        #endregion
    }
}
