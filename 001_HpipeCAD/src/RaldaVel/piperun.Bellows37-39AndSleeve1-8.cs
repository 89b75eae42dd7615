/*
 * Computes the axial and radial loads at one pipe-run node for either the hot or the cold state
 * and writes them into shared fields of the partial class. Each method reads the first two entries
 * of pipes, plus values on bra and the global PipeBase, and takes a parameter set from BCQG when
 * type is 0 and from BCQH for any other value. Every method overwrites HA, HR, HAS and HRS, along
 * with intermediate fields such as FP1, FP2, FF1 or FF2. The callers read these fields afterwards.
 * HAS and HRS are always built only from pressure terms scaled by SJXS; friction and the Fc terms
 * never enter them. Calc_37 and Calc_39 read alfa and t1 without setting them, so those fields
 * must already hold the intended values when either is called.
 */
using System;
using System.Linq;

namespace RaldaVel
{
   public partial class piperun
    {
        #region 节点37

        /// <param name="type">0 热态 1 冷态</param>
        private void Calc_37(int type)
        {
            // Sums three terms for the node: pressure thrust on pipes[0], a thermal term, and a
            // friction term. The thermal term uses the class fields alfa and t1, which the CalcT_
            // methods assign. The node's own angle sets the radial share of the scaled thrust.
            // Needs at least two pipes, because pipes[1] is indexed.
            double l1, l2, Fc1, Fc2,K01, K02, F1, N0;
            // t is subtracted from the field t1 in FK1. If t1 is below t, FK1 and therefore HA
            // come out negative.
            double t = pipes[0].XHTemp; ;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            Fc2 = bra.Fr;
            N0 = RunPipeBase.PipeBase.SJPre;

            // Looks up this node by nodeNum. ToList()[0] throws ArgumentOutOfRangeException when
            // no node matches. When several nodes share the name, the first one wins.
            double angel = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            // z1 is looked up by the nominal diameter of pipes[0] and weights the friction term
            // FF1 below. The same throw-on-no-match rule applies.
            double z1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double z2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            // Any type other than 0, not just 1, selects the BCQH parameters.
            if (type == 0)
            {
                K01 = pipes[0].BCQG.Kx;
                K02 = pipes[1].BCQG.Kx;
                F1 = pipes[0].BCQG.A;
                Fc1 = pipes[1].BCQG.A;
            }
            else
            {
                K01 = pipes[0].BCQH.Kx;
                K02 = pipes[1].BCQH.Kx;
                F1 = pipes[0].BCQH.A;
                Fc1 = pipes[1].BCQH.A;
            }
            FP1 = N0 * F1 * 0.001;
            // Proportional to the difference t1 - t. For example, alfa 0.012, t1 - t = 100, l1 =
            // 50 and K01 = 2 give 0.012*100*50*2*0.001 = 0.12.
            FK1 = alfa * (t1 - t) * l1 * K01 * 0.001;
            FF1 = z1 * umin1 * l1 * g * 0.001;

            HA = FP1 + FK1 + FF1;
            // This node has no radial component in HR, while HRS below can still be nonzero.
            HR = 0;
            HAS = SJXS * FP1;
            // (180 - angel) is converted from degrees to radians. For angel = 120 the sine is
            // about 0.866, so HRS is about 0.866*SJXS*FP1. For angel = 180 it is zero.
            HRS = SJXS * FP1 * Math.Sin((180 - angel) * Math.PI / 180);
        }
        #endregion
        #region 节点39

        /// <param name="type">0 热态 1 冷态</param>
        private void Calc_39(int type)
        {
            // Like Calc_37 but without friction: HA is pressure thrust plus the thermal term. The
            // radial load is taken directly from bra.Fr. It also depends on alfa and t1 being set
            // beforehand.
            double l1, l2, Fc1, Fc2,K01, K02, F1, N0;
            double t = pipes[0].XHTemp; ;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            // The value from bra becomes the whole of HR, independent of the hot or cold branch.
            Fc1 = bra.Fr;
            N0 = RunPipeBase.PipeBase.SJPre;
            double angel = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            
            if (type == 0)
            {
                K01 = pipes[0].BCQG.Kx;
                K02 = pipes[1].BCQG.Kx;
                F1 = pipes[0].BCQG.A;
                Fc2 = pipes[1].BCQG.A;
            }
            else
            {
                K01 = pipes[0].BCQH.Kx;
                K02 = pipes[1].BCQH.Kx;
                F1 = pipes[0].BCQH.A;
                Fc2 = pipes[1].BCQH.A;
            }

            FP1 = N0 * F1 * 0.001;
            FK1 = alfa * (t1 - t) * l1 * K01 * 0.001;

            HA = FP1 + FK1;
            HR = Fc1;
            HAS = SJXS * FP1;
            // Uses the node angle looked up by name rather than the Angle field that the CalcT_
            // methods use.
            HRS = SJXS * FP1 * Math.Sin((180 - angel) * Math.PI / 180);

        }
        #endregion
        #region 节点1a
        /// <param name="type">0 热态 1 冷态</param>
        private void CalcT_1a(int type)
        {
            // Axial load is the difference between pipes[0] thrust and pipes[1] thrust projected
            // onto pipes[0]'s axis, plus a combined Fc term. The radial load comes from pipes[1]
            // alone. The type branch also writes the field t1, which Calc_37 and Calc_39 later
            // read.
            double l1, l2, Fc1, Fc2, F1,F2, N0;
            double K1, K2;
            double alfa0;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            N0 = RunPipeBase.PipeBase.SJPre;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                // The coefficient is kept in a local here, so unlike the other CalcT_ methods this
                // one leaves the alfa field unchanged.
                alfa0 = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa0 = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            // Projects pipes[1]'s thrust onto pipes[0]'s axis with cos(180 - Angle). With Angle =
            // 120 the factor is 0.5. With Angle = 60 it is -0.5, so Ft turns negative.
            double Ft = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FTmax = Math.Max(FP1, Ft);
            double FTmin = Math.Min(FP1, Ft);
            // Max minus min is the absolute difference |FP1 - Ft|. For FP1 = 0.8 and Ft = 0.4 that
            // is 0.4. A negative Ft from Angle below 90 makes it a sum, e.g. 0.8 + 0.4 = 1.2.
            double F1t = FTmax- FTmin;

            double Fc2x = Fc2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double Fcmax = Math.Max(Fc1, Fc2x);
            double Fcmin = Math.Min(Fc1, Fc2x);
            // The larger Fc counts in full and the smaller at 70 percent. With Fc1 = 2 and Fc2x =
            // 1, F2t = 2 - 0.7 = 1.3. If Fc2x is negative, the subtraction adds 0.7 of its
            // magnitude.
            double F2t = Fcmax - 0.7 * Fcmin;

            HA = F1t + F2t;
            // Only pipes[1] contributes radially, through sin(180 - Angle). With FP2 = 0.8, Fc2 =
            // 2 and Angle = 120, HR = 2.8*0.866 ≈ 2.42.
            HR = (FP2 + Fc2) * Math.Sin((180 - Angle) * Math.PI / 180);
            // HAS keeps only the pressure imbalance F1t, so the Fc combination F2t affects HA but
            // not HAS.
            HAS = SJXS * F1t;
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点1b
        /// <param name="type">0 热态 1 冷态</param>
        private void CalcT_1b(int type)
        {
            // Mirror of CalcT_1a. pipes[0]'s thrust and Fc are projected onto pipes[1]'s axis, and
            // the radial load comes from pipes[0]. The type branch overwrites the alfa and t1
            // fields.
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            Fc1 = pipes[0].BCQG.Fc;
            Fc2 = pipes[1].BCQG.Fc;
            F1 = pipes[0].BCQG.A;
            F2 = pipes[1].BCQG.A;
            double N0 = RunPipeBase.PipeBase.SJPre;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            // Here FP1 is projected with cos(180 - Angle) and compared against the unprojected
            // FP2, the reverse of CalcT_1a.
            double Ft = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FTmax = Math.Max(FP2, Ft);
            double FTmin = Math.Min(FP2, Ft);
            double F1t = FTmax - FTmin;

            double Fc1x = Fc1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double Fcmax = Math.Max(Fc2, Fc1x);
            double Fcmin = Math.Min(Fc2, Fc1x);
            double F2t = Fcmax - 0.7 * Fcmin;

            HA = F1t + F2t;
            // Radial load uses pipes[0] only, so pipes[1]'s values affect HA but never HR.
            HR = (FP1 + Fc1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * F1t;
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点2a
        /// <summary>
        /// Like CalcT_1a with a third axial term from friction on both pipes. Each pair of terms is
        /// combined as max minus 0.7 times min after projecting pipes[1] onto pipes[0]'s axis.
        /// pipes[1]'s friction is added to the radial load.
        /// </summary>
        private void CalcT_2a(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2,q1,q2;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            q1 = pipes[0].Q;
            q2 = pipes[1].Q;
            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            double Ft = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FTmax = Math.Max(FP1, Ft);
            double FTmin = Math.Min(FP1, Ft);
            double F1t = FTmax - FTmin;

            // Friction per pipe is Q times the bra friction factor times length times g. For
            // example, q1 = 1.5, umin1 = 0.3, l1 = 40 and g = 9.81 give 1.5*0.3*40*9.81*0.001 ≈
            // 0.177.
            FF1 = q1 * umin1 * l1 * g * 0.001;
            FF2 = q2 * umin2 * l2 * g * 0.001;

            double Ft1 = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FFmax = Math.Max(Ft1, FF1);
            double FFmin = Math.Min(Ft1, FF1);
            // For Ft1 = 0.1 and FF1 = 0.177, F2t = 0.177 - 0.07 = 0.107. Equal inputs leave 30
            // percent of one of them.
            double F2t = FFmax - 0.7 * FFmin;

            double Fc2x = Fc2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double Fcmax = Math.Max(Fc1, Fc2x);
            double Fcmin = Math.Min(Fc1, Fc2x);
            double F3t = Fcmax - 0.7 * Fcmin;

            HA = F1t + F2t + F3t;
            // Radial load sums every pipes[1] term, friction included, times sin(180 - Angle).
            HR = (FP2 + Fc2 + FF2) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * F1t;
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点2b
        /// <summary>
        /// Mirror of CalcT_2a: pipes[0]'s thrust, friction and Fc are projected onto pipes[1]'s
        /// axis. The radial load is built from pipes[0]'s terms.
        /// </summary>
        private void CalcT_2b(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2,q1,q2;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            q1 = pipes[0].Q;
            q2 = pipes[1].Q;
            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            double Ft = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FTmax = Math.Max(FP2, Ft);
            double FTmin = Math.Min(FP2, Ft);
            double F1t = FTmax - FTmin;

            FF1 = q1 * umin1 * l1 * g * 0.001;
            FF2 = q2 * umin2 * l2 * g * 0.001;

            // pipes[0]'s friction is projected and compared with pipes[1]'s unprojected friction,
            // again as max minus 0.7 times min.
            double Ft1 = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FFmax = Math.Max(Ft1, FF2);
            double FFmin = Math.Min(Ft1, FF2);
            double F2t = FFmax - 0.7 * FFmin;

            double Fc1x = Fc1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double Fcmax = Math.Max(Fc2, Fc1x);
            double Fcmin = Math.Min(Fc2, Fc1x);
            double F3t = Fcmax - 0.7 * Fcmin;

            HA = F1t + F2t + F3t;
            // FF1 joins the radial sum here, matching the pipes[0] side used throughout this
            // variant.
            HR = (FP1 + Fc1 + FF1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * F1t;
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点3a
        /// <summary>
        /// Same thrust and Fc combination as CalcT_2a. The friction term is only pipes[1]'s
        /// friction, projected onto pipes[0]'s axis, rather than a combination of both pipes.
        /// </summary>
        private void CalcT_3a(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2, q1,q2;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            q1 = pipes[0].Q;
            q2 = pipes[1].Q;
            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            double Ft = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FTmax = Math.Max(FP1, Ft);
            double FTmin = Math.Min(FP1, Ft);
            double F1t = FTmax - FTmin;

            FF1 = q1 * umin1 * l1 * g * 0.001;
            FF2 = q2 * umin2 * l2 * g * 0.001;

            // FF1 is computed and stored in its field but does not enter HA. F2t is negative when
            // Angle is below 90, which lowers HA.
            double F2t = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);

            double Fc2x = Fc2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double Fcmax = Math.Max(Fc1, Fc2x);
            double Fcmin = Math.Min(Fc1, Fc2x);
            double F3t = Fcmax - 0.7 * Fcmin;

            HA = F1t + F2t + F3t;
            HR = (FP2 + Fc2 + FF2) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * F1t;
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点3b
        /// <summary>
        /// Same thrust and Fc combination as CalcT_2b. The axial friction term is pipes[1]'s
        /// friction taken in full, and no friction enters the radial load.
        /// </summary>
        private void CalcT_3b(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2, q1, q2;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            q1 = pipes[0].Q;
            q2 = pipes[1].Q;
            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            double Ft = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FTmax = Math.Max(FP2, Ft);
            double FTmin = Math.Min(FP2, Ft);
            double F1t = FTmax - FTmin;

            FF1 = q1 * umin1 * l1 * g * 0.001;
            FF2 = q2 * umin2 * l2 * g * 0.001;

            // Unprojected, because pipes[1]'s friction already lies along the axis the other terms
            // are projected onto in this variant.
            double F2t = FF2;

            double Fc1x = Fc1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double Fcmax = Math.Max(Fc2, Fc1x);
            double Fcmin = Math.Min(Fc2, Fc1x);
            double F3t = Fcmax - 0.7 * Fcmin;

            HA = F1t + F2t + F3t;
            // Radial load is pipes[0]'s thrust and Fc only, so neither FF1 nor FF2 contributes to
            // HR.
            HR = (FP1 + Fc1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * F1t;
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点4a
        /// <summary>
        /// Same thrust and Fc combination as CalcT_3a, but the axial friction term is pipes[0]'s
        /// friction taken in full. The radial load leaves out friction.
        /// </summary>
        private void CalcT_4a(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2, q1,q2;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            q1 = pipes[0].Q;
            q2 = pipes[1].Q;
            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            double Ft = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FTmax = Math.Max(FP1, Ft);
            double FTmin = Math.Min(FP1, Ft);
            double F1t = FTmax - FTmin;

            FF1 = q1 * umin1 * l1 * g * 0.001;
            FF2 = q2 * umin2 * l2 * g * 0.001;

            // pipes[0]'s friction is added in full because the other terms are projected onto
            // pipes[0]'s axis. FF2 is computed and stored but unused in HA.
            double F2t = FF1;

            double Fc2x = Fc2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double Fcmax = Math.Max(Fc1, Fc2x);
            double Fcmin = Math.Min(Fc1, Fc2x);
            double F3t = Fcmax - 0.7 * Fcmin;

            HA = F1t + F2t + F3t;
            // Unlike CalcT_2a and CalcT_3a, FF2 is not part of the radial sum here.
            HR = (FP2 + Fc2) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * F1t;
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点4b
        /// <summary>
        /// Same thrust and Fc combination as CalcT_4a's mirror, CalcT_2b. pipes[0]'s friction is
        /// projected onto pipes[1]'s axis, and that friction also enters the radial load.
        /// </summary>
        private void CalcT_4b(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2, q1,q2;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            q1 = pipes[0].Q;
            q2 = pipes[1].Q;

            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            double Ft = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FTmax = Math.Max(FP2, Ft);
            double FTmin = Math.Min(FP2, Ft);
            double F1t = FTmax - FTmin;

            FF1 = q1 * umin1 * l1 * g * 0.001;
            FF2 = q2 * umin2 * l2 * g * 0.001;

            // pipes[0]'s friction is projected with the same cos(180 - Angle) factor as its thrust
            // and Fc.
            double F2t = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);

            double Fc1x = Fc1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double Fcmax = Math.Max(Fc2, Fc1x);
            double Fcmin = Math.Min(Fc2, Fc1x);
            double F3t = Fcmax - 0.7 * Fcmin;

            HA = F1t + F2t + F3t;
            // pipes[0]'s friction joins its thrust and Fc in the radial sum.
            HR = (FP1 + Fc1 + FF1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * F1t;
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点5a
        /// <summary>
        /// Axial load is the larger of pipes[0]'s thrust plus Fc and pipes[1]'s projected thrust
        /// plus Fc, rather than a difference. No friction is used, and the radial load comes from
        /// pipes[1].
        /// </summary>
        private void CalcT_5a(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            double q1 = pipes[0].Q;
            double q2 = pipes[1].Q;

            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            // With FP1 + Fc1 = 2.8, FP2 + Fc2 = 2.8 and Angle = 120, the projected side is 1.4 and
            // HA = 2.8. When Angle is below 90 the projection is negative and the pipes[0] side
            // always wins.
            HA = Math.Max(FP1 + Fc1, (FP2 + Fc2) * Math.Cos((180 - Angle) * Math.PI / 180));
            HR = (FP2 + Fc2) * Math.Sin((180 - Angle) * Math.PI / 180);
            // Same larger-of rule applied to thrust alone, so HAS can come from a different pipe
            // than HA does.
            HAS = SJXS * Math.Max(FP1, FP2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点5b
        /// <summary>
        /// Mirror of CalcT_5a. pipes[0]'s thrust plus Fc is projected onto pipes[1]'s axis and
        /// compared with pipes[1]'s own, and the radial load comes from pipes[0].
        /// </summary>
        private void CalcT_5b(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            double q1 = pipes[0].Q;
            double q2 = pipes[1].Q;

            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            // When Angle is below 90 the projected pipes[0] side is negative, so HA equals FP2 +
            // Fc2.
            HA = Math.Max((FP1 + Fc1) * Math.Cos((180 - Angle) * Math.PI / 180), FP2 + Fc2);
            HR = (FP1 + Fc1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * Math.Max(FP1 * Math.Cos((180 - Angle) * Math.PI / 180), FP2);
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点6a
        /// <summary>
        /// CalcT_5a's larger-of rule plus pipes[1]'s friction projected onto pipes[0]'s axis. The
        /// friction is added on top of the maximum, and pipes[1]'s friction also enters the radial
        /// load.
        /// </summary>
        private void CalcT_6a(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2;
            double q1, q2;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double g = RunPipeBase.PipeBase.g;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            q1 = pipes[0].Q;
            q2 = pipes[1].Q;

            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            FF1 = q1 * umin1 * l1 * g * 0.001;
            FF2 = q2 * umin2 * l2 * g * 0.001;
            // The projected friction is added after the comparison, so it never decides which side
            // the maximum picks. For Angle below 90 it reduces HA.
            HA = Math.Max(FP1 + Fc1, (FP2 + Fc2) * Math.Cos((180 - Angle) * Math.PI / 180)) + FF2 * Math.Cos((180 - Angle) * Math.PI / 180);
            // Radial sum includes FF2, like CalcT_2a, and scales with sin(180 - Angle).
            HR = (FP2 + Fc2 + FF2) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * Math.Max(FP1, FP2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点6b
        /// <summary>
        /// CalcT_5b's larger-of rule plus pipes[1]'s friction added in full. The radial load comes
        /// from pipes[0] without friction.
        /// </summary>
        private void CalcT_6b(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2;
            double q1, q2;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double g = RunPipeBase.PipeBase.g;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            q1 = pipes[0].Q;
            q2 = pipes[1].Q;

            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            FF1 = q1 * umin1 * l1 * g * 0.001;
            FF2 = q2 * umin2 * l2 * g * 0.001;
            // FF2 is unprojected because it already lies along pipes[1]'s axis, which the
            // comparison is expressed in.
            HA = Math.Max((FP1 + Fc1) * Math.Cos((180 - Angle) * Math.PI / 180), FP2 + Fc2) + FF2;
            HR = (FP1 + Fc1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * Math.Max(FP1 * Math.Cos((180 - Angle) * Math.PI / 180), FP2);
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点8a
        /// <summary>
        /// CalcT_5a's larger-of rule plus pipes[0]'s friction added in full. The radial load comes
        /// from pipes[1] without friction.
        /// </summary>
        private void CalcT_8a(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2;
            double q1, q2;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double g = RunPipeBase.PipeBase.g;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            q1 = pipes[0].Q;
            q2 = pipes[1].Q;

            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            FF1 = q1 * umin1 * l1 * g * 0.001;
            FF2 = q2 * umin2 * l2 * g * 0.001;
            // FF1 is added unprojected after the maximum. FF2 is computed and stored but does not
            // enter HA.
            HA = Math.Max(FP1 + Fc1, (FP2 + Fc2) * Math.Cos((180 - Angle) * Math.PI / 180)) + FF1;
            HR = (FP2 + Fc2) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * Math.Max(FP1, FP2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
        #region 节点8b
        /// <summary>
        /// CalcT_5b's larger-of rule plus pipes[0]'s friction projected onto pipes[1]'s axis. That
        /// friction also enters pipes[0]'s radial load.
        /// </summary>
        private void CalcT_8b(int type)
        {
            double l1, l2, Fc1, Fc2;
            double K1, K2;
            double F1, F2;
            double q1, q2;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double g = RunPipeBase.PipeBase.g;
            l1 = pipes[0].L;
            l2 = pipes[1].L;
            if (type == 0)
            {
                F1 = pipes[0].BCQG.A;
                F2 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else
            {
                F1 = pipes[0].BCQH.A;
                F2 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }
            double N0 = RunPipeBase.PipeBase.SJPre;
            q1 = pipes[0].Q;
            q2 = pipes[1].Q;

            FP1 = N0 * F1 * 0.001;
            FP2 = N0 * F2 * 0.001;
            FF1 = q1 * umin1 * l1 * g * 0.001;
            FF2 = q2 * umin2 * l2 * g * 0.001;
            // pipes[0]'s friction gets the same cos(180 - Angle) projection as its thrust and Fc,
            // but is added outside the maximum.
            HA = Math.Max((FP1 + Fc1) * Math.Cos((180 - Angle) * Math.PI / 180), FP2 + Fc2) + FF1 * Math.Cos((180 - Angle) * Math.PI / 180);
            // Radial load includes FF1. HRS below still uses thrust alone, as it does in every
            // method here.
            HR = (FP1 + Fc1 + FF1) * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS = SJXS * Math.Max(FP1 * Math.Cos((180 - Angle) * Math.PI / 180), FP2);
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        #endregion
    }


}
