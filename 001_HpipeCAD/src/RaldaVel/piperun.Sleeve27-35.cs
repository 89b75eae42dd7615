/*
 * Computes support load results for two connected pipes, with one method per layout variant; all
 * methods follow the same steps. Each reads areas, Fc values and coefficients from pipes[0] and
 * pipes[1] (BCQG when type is 0, otherwise BCQH). It then forms a pressure term FP = SJPre × A ×
 * 0.001 and a friction term FF = Q × u × L × g × 0.001 for each pipe, and combines them using cos
 * and sin of (180 − Angle) degrees. In the "a" methods pipe 2 is the projected pipe; in the "b"
 * methods it is pipe 1. Results are written to class members (HA, HR, HA1, HA2, HAS, HRS, HAS1,
 * HAS2, FP1, FP2, FF1, FF2, alfa, t1), so each call overwrites the previous call's values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using System.Data.OleDb;
using static RaldaVel.RunPipeBase;

namespace RaldaVel
{
    public partial class piperun
    {

        /// <summary>
        /// Projects pipe 1 onto pipe 2: pipe 1's pressure, Fc and friction terms are scaled by
        /// cos(180° − Angle) before being compared with pipe 2's. HA adds the projected friction
        /// F21 to the pressure and expansion differences. Pipe 1's friction is included in HA1 and
        /// HR, while HA2 holds only pressure and Fc.
        /// </summary>
        private void CalcT_27b(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, k1, k2, P21, F21, HAmax, HAmin;
            // g comes from PipeBase and is used only in the friction terms FF1 and FF2.
            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            // The friction coefficients are read from bra, so bra must be assigned before any of
            // these methods runs.
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            // pipes[1] is indexed directly, so pipes needs at least two entries or this line
            // throws.
            L2 = pipes[1].L;
            // Only type 0 takes the BCQG branch; every other value, not just 1, falls through to
            // the BCQH branch.
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                // alfa and t1 are class members taken from pipes[0] only, and every call
                // overwrites them whichever layout it handles.
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            // Flow, length and coefficients are read outside the type branch, so the cold and hot
            // cases share the same friction inputs.
            var Q2 = pipes[1].Q;


            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            // Example: SJPre = 1000 and A = 0.05 give FP = 1000 × 0.05 × 0.001 = 0.05; the
            // friction terms get the same 0.001 scale.
            FP2 = Pre * A2 * 0.001;

            // cos((180 − Angle)°) equals −cos(Angle): it is 0.5 at Angle 120, 0 at Angle 90, 1 at
            // Angle 180, and negative below 90, where k1 = FP2 − P21 then exceeds FP2.
            P21 = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP2, P21);
            HAmin = Math.Min(FP2, P21);
            // Max minus min is the absolute difference |FP2 − P21|, so k1 is never negative; FP2 =
            // 0.05 and P21 = 0.02 give 0.03 in either order.
            k1 = HAmax - HAmin;

            // FF is linear in flow, coefficient and length, so a zero flow Q gives zero friction
            // for that pipe.
            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            F21 = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);
            //2、热胀 提升高度
            HAmax = Math.Max(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));
            // Unlike k1, the smaller value is weighted by 0.7 before it is subtracted: Fc2 = 10
            // and projected Fc1 = 4 give k2 = 10 − 2.8 = 7.2. Two equal values leave 0.3 of that
            // value, not zero.
            k2 = HAmax - 0.7 * HAmin;

            // For this layout HA is the pressure difference plus pipe 1's projected friction plus
            // the expansion difference.
            HA = k1 + F21 + k2;

            // sin((180 − Angle)°) equals sin(Angle), so HR is the crosswise share of pipe 1's full
            // sum: 0 at Angle 180 and the whole sum at Angle 90.
            double r = (FP1 + Fc1 + FF1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            HA1 = FP1 + Fc1 + FF1;
            // HR1 and HR2 are set to 0 in every method here; only HR carries a crosswise value.
            HR1 = 0;
            HA2 = FP2 + Fc2;
            HR2 = 0;

            // The S results scale pressure terms only, by SJXS; Fc and friction are left out of
            // HAS, HRS, HAS1 and HAS2.
            HAS = SJXS * k1;
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Projects pipe 2's terms onto pipe 1, and HA is k1 + k2 with no friction part. FF1 and
        /// FF2 are still computed and stored in the class members, but they do not reach HA, HA1,
        /// HA2 or HR.
        /// </summary>
        private void CalcT_28a(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, k1, k2, P21, HAmax, HAmin;

            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            var Q2 = pipes[1].Q;

            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            FP2 = Pre * A2 * 0.001;

            // Pipe 2 is the projected side here, so P21 scales FP2 and is compared against FP1.
            P21 = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP1, P21);
            HAmin = Math.Min(FP1, P21);
            k1 = HAmax - HAmin;

            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            //2、热胀 提升高度
            HAmax = Math.Max(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));
            k2 = HAmax - 0.7 * HAmin;

            // With no friction term, k1 = 0.03 and k2 = 7.2 give HA = 7.23.
            HA = k1 + k2;

            // HR and HRS take pipe 2's terms because pipe 2 is the projected pipe in this variant.
            double r = (FP2 + Fc2) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            HA1 = FP1 + Fc1;
            HR1 = 0;
            HA2 = FP2 + Fc2;
            HR2 = 0;

            HAS = SJXS * k1;
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Uses the same formulas as CalcT_28a with the pipe roles swapped: pipe 1 is projected
        /// onto pipe 2, and HR and HRS use pipe 1's pressure and Fc. HA again has no friction part.
        /// </summary>
        private void CalcT_28b(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, k1, k2, P21, F21, HAmax, HAmin;

            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            var Q2 = pipes[1].Q;

            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            FP2 = Pre * A2 * 0.001;

            P21 = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP2, P21);
            HAmin = Math.Min(FP2, P21);
            k1 = HAmax - HAmin;

            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            F21 = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);

            //2、热胀 提升高度
            HAmax = Math.Max(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));
            k2 = HAmax - 0.7 * HAmin;

            HA = k1 + k2;

            double r = (FP1 + Fc1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            // Friction is not added here either, so HA1 and HA2 hold only pressure plus Fc.
            HA1 = FP1 + Fc1;
            HR1 = 0;
            HA2 = FP2 + Fc2;
            HR2 = 0;

            HAS = SJXS * k1;
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Extends CalcT_28a with a friction difference k5, which compares pipe 2's projected
        /// friction with pipe 1's friction using the same 0.7 weighting as k2; HA = k1 + k2 + k5.
        /// HA1 and HA2 each include their own pipe's friction, and HR includes FF2.
        /// </summary>
        private void CalcT_29a(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, k1, k2, P21, F21, HAmax, HAmin;

            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            var Q2 = pipes[1].Q;

            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            FP2 = Pre * A2 * 0.001;

            P21 = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP1, P21);
            HAmin = Math.Min(FP1, P21);
            k1 = HAmax - HAmin;

            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            F21 = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);

            //2、热胀 提升高度
            HAmax = Math.Max(F21, FF1);
            HAmin = Math.Min(F21, FF1);
            // Example: FF1 = 0.4 and F21 = 0.1 give k5 = 0.4 − 0.07 = 0.33; at Angle 90, F21 is 0,
            // so k5 equals FF1 when FF1 is positive.
            var k5 = HAmax - 0.7 * HAmin;

            HAmax = Math.Max(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));
            k2 = HAmax - 0.7 * HAmin;

            HA = k1 + k2 + k5;

            // HR is the crosswise share of pipe 2's full sum of pressure, Fc and friction.
            double r = (FP2 + Fc2 + FF2) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            HA1 = FP1 + Fc1 + FF1;
            HR1 = 0;
            HA2 = FP2 + Fc2 + FF2;
            HR2 = 0;

            HAS = SJXS * k1;
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Swaps the pipe roles of CalcT_29a: pipe 1's pressure, Fc and friction are projected and
        /// compared against pipe 2's, and HR takes pipe 1's full sum including FF1.
        /// </summary>
        private void CalcT_29b(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, k1, k2, P21, F21, HAmax, HAmin;

            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            var Q2 = pipes[1].Q;

            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            FP2 = Pre * A2 * 0.001;

            P21 = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP2, P21);
            HAmin = Math.Min(FP2, P21);
            k1 = HAmax - HAmin;

            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            F21 = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);

            //2、热胀 提升高度
            HAmax = Math.Max(F21, FF2);
            HAmin = Math.Min(F21, FF2);
            // k5 weights the smaller of projected FF1 and FF2 by 0.7, as k2 does for the Fc pair.
            var k5 = HAmax - 0.7 * HAmin;
            HAmax = Math.Max(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));
            k2 = HAmax - 0.7 * HAmin;

            HA = k1 + k2 + k5;

            double r = (FP1 + Fc1 + FF1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            HA1 = FP1 + Fc1 + FF1;
            HR1 = 0;
            HA2 = FP2 + Fc2 + FF2;
            HR2 = 0;

            HAS = SJXS * k1;
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Here HA is the larger of two totals rather than a sum of differences: the sum of both
        /// pressure terms, or pipe 2's pressure plus Fc after projection. HAS likewise takes the
        /// larger of FP1 and projected FP2 before scaling by SJXS.
        /// </summary>
        private void CalcT_30a(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, P21, F21, HAmax, HAmin;

            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            var Q2 = pipes[1].Q;

            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            FP2 = Pre * A2 * 0.001;

            P21 = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP1, P21);
            HAmin = Math.Min(FP1, P21);

            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            F21 = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);

            //2、热胀 提升高度
            HAmax = Math.Max(F21, FF1);
            HAmin = Math.Min(F21, FF1);
            HAmax = Math.Max(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));

            // Example at Angle 120 (cos term 0.5): FP1 = 0.05, FP2 = 0.04 and Fc2 = 2 give
            // max(0.09, 1.02) = 1.02.
            HAmax = Math.Max(FP1 + FP2, (FP2 + Fc2) * Math.Cos((180 - Angle) * Math.PI / 180));
            HA = HAmax;

            double r = (FP2 + Fc2) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            HA1 = FP1 + Fc1;
            HR1 = 0;
            HA2 = FP2 + Fc2;
            HR2 = 0;

            // At Angle 90 projected FP2 is 0, so HAS becomes SJXS × FP1 when FP1 is positive.
            HAS = SJXS * Math.Max(FP1, FP2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Swaps the pipe roles of CalcT_30a, but here the projection applies to the pressure sum:
        /// HA = max((FP1 + FP2) projected, FP2 + Fc2). HR and HRS use pipe 1's terms.
        /// </summary>
        private void CalcT_30b(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, P21, F21, HAmax, HAmin;
            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            var Q2 = pipes[1].Q;

            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            FP2 = Pre * A2 * 0.001;

            P21 = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP2, P21);
            HAmin = Math.Min(FP2, P21);

            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            F21 = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);

            //2、热胀 提升高度
            HAmax = Math.Max(F21, FF2);
            HAmin = Math.Min(F21, FF2);

            HAmax = Math.Max(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));

            // Example at Angle 180 (cos term 1): FP1 = 0.05, FP2 = 0.04 and Fc2 = 2 give max(0.09,
            // 2.04) = 2.04. Below Angle 90 the first argument turns negative, so pipe 2's own
            // total wins whenever it is positive.
            HA = Math.Max((FP1 + FP2) * Math.Cos((180 - Angle) * Math.PI / 180), FP2 + Fc2);

            double r = (FP1 + Fc1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            HA1 = FP1 + Fc1;
            HR1 = 0;
            HA2 = FP2 + Fc2;
            HR2 = 0;

            // Same form as HA, but with pressure only and pipe 1 projected.
            HAS = SJXS * Math.Max(FP1 * Math.Cos((180 - Angle) * Math.PI / 180), FP2);
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// HA is a sum of maxima here: the larger pressure term, plus the larger Fc term (pipe 2
        /// projected in both), plus pipe 2's projected friction. Only pipe 2's friction reaches HA,
        /// HA2 and HR; HA1 holds pressure and Fc only.
        /// </summary>
        private void CalcT_31a(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, HAmax, HAmin;

            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            var Q2 = pipes[1].Q;

            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            FP2 = Pre * A2 * 0.001;

            var P21 = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP1, P21);
            HAmin = Math.Min(FP1, P21);

            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            double F21 = 0;
            F21 = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);

            //2、热胀 提升高度
            HAmax = Math.Max(F21, FF1);
            HAmin = Math.Min(F21, FF1);
            HAmax = Math.Max(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));

            var HAs1 = Math.Max(FP1, P21);
            var HAs2 = Math.Max(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));
            // Example at Angle 120: FP1 = 0.05, P21 = 0.02, Fc1 = 3, projected Fc2 = 1 and F21 =
            // 0.1 give HA = 0.05 + 3 + 0.1 = 3.15.
            HA = HAs1 + HAs2 + F21;

            double r = (FP2 + Fc2 + FF2) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            HA1 = FP1 + Fc1;
            HR1 = 0;
            HA2 = FP2 + Fc2 + FF2;
            HR2 = 0;

            // HAS takes the same pressure maximum as HAs1 and scales it by SJXS.
            HAS = SJXS * Math.Max(FP1, FP2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Swaps the pipe roles of CalcT_31a, projecting pipe 1's pressure and Fc. The friction
        /// added to HA is FF2 at full size, not a projected value. HA2 includes FF2, while HR uses
        /// only pipe 1's pressure and Fc.
        /// </summary>
        private void CalcT_31b(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, HAmax, HAmin;

            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            var Q2 = pipes[1].Q;

            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            FP2 = Pre * A2 * 0.001;

            var P21 = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP2, P21);
            HAmin = Math.Min(FP2, P21);

            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            double F21 = 0;
            F21 = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);

            //2、热胀 提升高度
            HAmax = Math.Max(F21, FF2);
            HAmin = Math.Min(F21, FF2);
            HAmax = Math.Max(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));

            var HAs1 = Math.Max(FP2, P21);
            var HAs2 = Math.Max(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));
            // FF2 is added without projection, so Angle changes HA only through the two maxima.
            HA = HAs1 + HAs2 + FF2;

            double r = (FP1 + Fc1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            HA1 = FP1 + Fc1;
            HR1 = 0;
            HA2 = FP2 + Fc2 + FF2;
            HR2 = 0;

            HAS = SJXS * Math.Max(FP1 * Math.Cos((180 - Angle) * Math.PI / 180), FP2);
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Uses the same maxima as CalcT_31a with pipe 2 projected, but the friction added to HA is
        /// pipe 1's own FF1 at full size. HA1 therefore includes FF1 and HA2 does not, and HR
        /// covers only pipe 2's pressure and Fc.
        /// </summary>
        private void CalcT_33a(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, HAmax, HAmin;

            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            var Q2 = pipes[1].Q;

            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            FP2 = Pre * A2 * 0.001;

            var P21 = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP1, P21);
            HAmin = Math.Min(FP1, P21);

            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            double F21 = 0;
            F21 = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);

            //2、热胀 提升高度
            HAmax = Math.Max(F21, FF1);
            HAmin = Math.Min(F21, FF1);
            HAmax = Math.Max(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));

            var HAs1 = Math.Max(FP1, P21);
            var HAs2 = Math.Max(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));
            // Example: HAs1 = 0.05, HAs2 = 3 and FF1 = 0.4 give HA = 3.45; FF1 is not scaled by
            // the cos term.
            HA = HAs1 + HAs2 + FF1;

            double r = (FP2 + Fc2) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            HA1 = FP1 + Fc1 + FF1;
            HR1 = 0;
            HA2 = FP2 + Fc2;
            HR2 = 0;

            HAS = SJXS * Math.Max(FP1, FP2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Swaps the pipe roles of CalcT_33a: pipe 1's pressure, Fc and friction are projected, and
        /// the projected friction F21 is added to HA. HA1 and HR include pipe 1's friction; HA2
        /// does not.
        /// </summary>
        private void CalcT_33b(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, HAmax, HAmin;

            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            var Q2 = pipes[1].Q;

            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            FP2 = Pre * A2 * 0.001;

            var P21 = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP2, P21);
            HAmin = Math.Min(FP2, P21);

            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            double F21 = 0;
            F21 = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);

            //2、热胀 提升高度
            HAmax = Math.Max(F21, FF2);
            HAmin = Math.Min(F21, FF2);
            HAmax = Math.Max(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));

            var HAs1 = Math.Max(FP2, FP1 * Math.Cos((180 - Angle) * Math.PI / 180));
            var HAs2 = Math.Max(Fc2, Fc1 * Math.Cos((180 - Angle) * Math.PI / 180));
            // Below Angle 90, F21 turns negative and lowers HA, while both maxima fall back to
            // pipe 2's own terms when those are positive.
            HA = HAs1 + HAs2 + F21;

            double r = (FP1 + Fc1 + FF1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            HA1 = FP1 + Fc1 + FF1;
            HR1 = 0;
            HA2 = FP2 + Fc2;
            HR2 = 0;

            HAS = SJXS * Math.Max(FP1 * Math.Cos((180 - Angle) * Math.PI / 180), FP2);
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Combines the total-based HA of CalcT_30a with the friction difference k5 of CalcT_29a.
        /// HA is the larger of pipe 1's pressure plus Fc and pipe 2's projected pressure plus Fc,
        /// plus k5 built from FF1 and projected FF2. HA1, HA2 and HR all include friction.
        /// </summary>
        private void CalcT_35a(int type)
        {
            double L1, L2, A1, A2, Fc1, Fc2, HAmax, HAmin;
            double g = PipeBase.g;

            //求U值
            var u1 = bra.umin1;
            var u2 = bra.umin2;
            // 立管长度
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            if (type == 0)//冷水
            {
                //横截面积 m2
                A1 = pipes[0].BCQG.A;

                A2 = pipes[1].BCQG.A;

                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;

                Fc1 = pipes[0].BCQG.Fc;

                Fc2 = pipes[1].BCQG.Fc;

            }
            else
            {
                //横截面积 m2
                A1 = pipes[0].BCQH.A;

                A2 = pipes[1].BCQH.A;

                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;

                Fc1 = pipes[0].BCQH.Fc;

                Fc2 = pipes[1].BCQH.Fc;

            }
            double Pre = PipeBase.SJPre;
            // 管道流量 m3/s
            var Q1 = pipes[0].Q;
            var Q2 = pipes[1].Q;

            var m1 = alfa;
            var m2 = t1;
            var m3 = t0;
            var m4 = alfa;
            var m5 = t1;
            var m6 = t0;

            //第一步

            //1、上层 提升高度 HA1
            FP1 = Pre * A1 * 0.001;

            FP2 = Pre * A2 * 0.001;

            var P21P = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            HAmax = Math.Max(FP1, P21P);
            HAmin = Math.Min(FP1, P21P);

            FF1 = Q1 * u1 * L1 * g * 0.001;
            FF2 = Q2 * u2 * L2 * g * 0.001;

            var F21P = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);

            //2、热胀 提升高度
            HAmax = Math.Max(F21P, FF1);
            HAmin = Math.Min(F21P, FF1);
            // Example: FF1 = 0.4 and F21P = 0.1 give k5 = 0.4 − 0.07 = 0.33.
            var k5 = HAmax - 0.7 * HAmin;

            HAmax = Math.Max(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HAmin = Math.Min(Fc1, Fc2 * Math.Cos((180 - Angle) * Math.PI / 180));

            // Example at Angle 120: FP1 + Fc1 = 3.05 and (FP2 + Fc2) × 0.5 = 1.02 give a maximum
            // of 3.05, and adding k5 = 0.33 makes HA = 3.38.
            HA = Math.Max(FP1 + Fc1, (FP2 + Fc2) * Math.Cos((180 - Angle) * Math.PI / 180)) + k5;

            double r = (FP2 + Fc2 + FF2) * Math.Sin((180 - Angle) * Math.PI / 180);
            HR = r;

            HA1 = FP1 + Fc1 + FF1;
            HR1 = 0;
            HA2 = FP2 + Fc2 + FF2;
            HR2 = 0;

            // HAS leaves out Fc, friction and k5 and scales only the larger pressure term.
            HAS = SJXS * Math.Max(FP1, FP2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
    }
}
