/*
 * Computes combined force values at a node where two pipe segments, pipes[0] and pipes[1], meet.
 * Every result is written into instance fields of the partial piperun class; nothing is returned.
 * Each method picks the supply members of the pipes for type 0 and the return members for any
 * other value. FP terms come from SJPre, FF terms from umin, L and g, and the CalcF_ methods also
 * build FK terms from alfa × (t1 − bgwd) × L and Kx. One pipe's terms are scaled by cos(180 −
 * angle), the larger and smaller of a pair are merged as max minus 0.7 or 0.5 of min, and the sine
 * of the same angle feeds HR and HRS where they are not zero. The CalcT_ methods set the alfa and
 * t1 fields and use the Angle field, while the CalcF_ methods read alfa and t1 as they stand and
 * take the angle from the Calnode entry named nodeNum.
 */
using Public;
using System;
using System.Linq;

namespace RaldaVel
{
    public partial class piperun
    {
        //1-1
        private void CalcT_35b(int type) //type:0:供水；1：回水
        {
            //定义变量
            double g;
            // Reads pipes[0] and pipes[1], so pipes needs at least two entries. Type 0 takes the
            // BCQG and GS members and any other value takes BCQH and HS. Results go only to
            // fields: HA, HR, HAS and HRS as combined values, HA1, HA2, HAS1 and HAS2 per pipe,
            // with HR1 and HR2 cleared.
            double umin1, umin2, L1, L2, A1, A2, Q1, Q2;

            double FC2, FC;
            double A;
            double B;
            double C;
            double D;
            double E;
            double F;
            double M;
            double N;
            double K;
            double L;

            g = RunPipeBase.PipeBase.g;
            //参数赋值
            umin1 = bra.umin1;
            umin2 = bra.umin2;

            L1 = this.pipes[0].L;
            L2 = this.pipes[1].L;
            if (type == 0) //供水
            {
                A1 = this.pipes[0].BCQG.A;
                A2 = this.pipes[1].BCQG.A;
                // alfa and t1 are stored on the instance, not in locals. The CalcF_ methods later
                // read them, so the type passed here decides the values those methods use.
                alfa = pipes[0].GSPZXS;
                t1 = this.pipes[0].GSTemp;
                FC = pipes[0].BCQG.Fc;
                FC2 = pipes[1].BCQG.Fc;
            }
            else
            {
                A1 = this.pipes[0].BCQH.A;
                A2 = this.pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = this.pipes[0].HSTemp;
                FC = pipes[0].BCQH.Fc;
                FC2 = pipes[1].BCQH.Fc;
            }

            var SJPre = RunPipeBase.PipeBase.SJPre;
            Q1 = this.pipes[0].Q;
            Q2 = this.pipes[1].Q;

            //FP1 mpa
            FP1 = SJPre * A1 * 0.001;
            // FP1 and FP2 are SJPre times each pipe's selected A, times 0.001. For example, SJPre
            // 1.6 with an A of 5000 gives 8.
            FP2 = SJPre * A2 * 0.001;

            // (180 − Angle) is converted from degrees to radians before Math.Cos. Angle 180 gives
            // a factor of 1, 120 gives 0.5 and 90 gives about 0, so the pipes[0] term shrinks as
            // the angle moves away from 180.
            A = FP1 * Math.Cos(((180 - Angle) * Math.PI) / 180);
            //上下限
            E = Math.Max(FP2, A);
            M = Math.Min(FP2, A);

            //介质荷载
            FF1 = Q1*umin1*L1*g*0.001;
            // Each FF value is the product of that pipe's Q, umin, L, g and 0.001. It becomes 0 if
            // any of those factors is 0.
            FF2 = Q2 * umin2 * L2 * g * 0.001;

            B = FF1 * Math.Cos(((180 - Angle) * Math.PI) / 180);
            C = Math.Max(B, FF2);
            D = Math.Min(B, FF2);
            // N keeps the larger of projected FF1 and FF2 and subtracts 0.7 of the smaller. With B
            // 2 and FF2 3, N = 3 − 1.4 = 1.6.
            N = C - 0.7 * D; //介质的上下限


            F = FC * Math.Cos(((180 - Angle) * Math.PI) / 180);

            K = Math.Max(FC2, F);
            //上下限
            L = Math.Min(FC2, F);

            //两个方向约束
            HA = Math.Max((FP1 + FC) * Math.Cos(((180 - Angle) * Math.PI) / 180), FP2 + FC2) +
                      N;

            // HA, just above, takes the larger of the projected FP1 + FC and the plain FP2 + FC2,
            // then adds N. With Angle 120, FP1 10, FC 2, FP2 8, FC2 1 and N 1.6, HA = max(6, 9) +
            // 1.6 = 10.6. HR applies the sine of the same angle to the full pipes[0] sum, so it is
            // 0 when Angle is 180.
            HR = (FP1 + FC + FF1) * Math.Sin(((180 - Angle) * Math.PI) / 180);


            // HA1 and HA2 are the plain per-pipe sums, with no projection, no max and no 0.7
            // reduction.
            HA1 = FP1 + FC + FF1;
            HA2 = FP2 + FC2 + FF2;
            // HR1 and HR2 are reset to 0 on every call, so values from an earlier call do not
            // remain.
            HR1 = 0;
            HR2 = 0;

            //方向为限位管道方向时
            HAS = SJXS * Math.Max(FP1 * Math.Cos(((180 - Angle) * Math.PI) / 180),
                                                                FP2);
            // HAS, set just above, and HRS repeat the HA/HR projection with the FP terms only,
            // each multiplied by the SJXS field. The FC and FF terms are left out of both.
            HRS = SJXS * FP1 * Math.Sin(((180 - Angle) * Math.PI) / 180);
            // HAS1 and HAS2 are SJXS times each pipe's FP value on its own.
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        //3-7
        /// <param name="type">0：供水；1：回水</param>
        private void CalcT_37(int type) //type:0:供水；1：回水
        {
            //定义变量
            double g;
            // Uses the same inputs and type switch as CalcT_35b, but N and M hold the pipes[0] and
            // pipes[1] A values here. HA1, HA2, HR1, HR2, HAS1 and HAS2 are not written, so they
            // keep whatever an earlier call set.
            double umin1, umin2, L1, L2, A1, A2, Q1, Q2;

            double FC2, FC;

            double A;
            double B;
            double C;
            double D;
            double E;
            double F;
            double M;
            double N;
            double K;
            double L;

            g = RunPipeBase.PipeBase.g;
            //参数赋值
            umin1 = bra.umin1;
            umin2 = bra.umin2;

            L1 = this.pipes[0].L;
            L2 = this.pipes[1].L;
            if (type == 0) //供水
            {
                N = this.pipes[0].BCQG.A;
                M = this.pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = this.pipes[0].GSTemp;
                FC = pipes[0].BCQG.Fc;
                FC2 = pipes[1].BCQG.Fc;
            }
            else
            {
                N = this.pipes[0].BCQH.A;
                M = this.pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = this.pipes[0].HSTemp;
                FC = pipes[0].BCQH.Fc;
                FC2 = pipes[1].BCQH.Fc;
            }

            var SJPre = RunPipeBase.PipeBase.SJPre;
            Q1 = this.pipes[0].Q;
            Q2 = this.pipes[1].Q;

            //FP1 mpa
            FP1 = SJPre * N * 0.001;
            // FP1 comes from N (pipes[0]) and FP2 from M (pipes[1]), the reverse letter order of
            // CalcT_39.
            FP2 = SJPre * M * 0.001;

            // In this method it is pipes[1]'s terms that get the cosine factor, the reverse of
            // CalcT_35b.
            B = FP2 * Math.Cos(((180 - Angle) * Math.PI) / 180);
            //上下限
            E = Math.Max(FP1, B);
            A = Math.Min(FP1, B);

            //介质荷载
            FF1 = Q1 * umin1 * L1 * g * 0.001;
            FF2 = Q2 * umin2 * L2 * g * 0.001;

            var FF10 = FF2 * Math.Cos(((180 - Angle) * Math.PI) / 180);

            C = Math.Max(FF10, FF1);
            D = Math.Min(FF10, FF1);

            F = FC2 * Math.Cos(((180 - Angle) * Math.PI) / 180);

            //管道　
            K = Math.Max(FC, F);
            //上下限
            L = Math.Min(FC, F);

            //两个方向约束
            HA = FP1 + FF1 + FC;
            // HA, just above, is the plain sum of pipes[0]'s FP1, FF1 and FC, with no pipes[1]
            // term and no projection; for example 8 + 3 + 2 = 13. HR and HRS are set to 0 on every
            // call.
            HR = 0;

            // HAS is SJXS times FP1 alone.
            HAS = SJXS * FP1;
            HRS = 0;
        }

        //3-9
        private void CalcT_39(int type) //type:0:供水；1：回水
        {
            //定义变量
            double g;
            // Uses the same type switch as CalcT_37, with M holding pipes[0]'s A and N holding
            // pipes[1]'s. M is reassigned by Math.Min further down, after FP1 has been taken from
            // it, so that reassignment does not change FP1.
            double umin1, umin2, L1, L2, A1, A2, Q1, Q2;

            double FC2, FC;

            double A;
            double B;
            double C;
            double D;
            double E;
            double F;
            double M;
            double N;
            double K;
            double L;

            g = RunPipeBase.PipeBase.g;
            //参数赋值
            umin1 = bra.umin1;
            umin2 = bra.umin2;

            L1 = this.pipes[0].L;
            L2 = this.pipes[1].L;
            if (type == 0) //供水
            {
                M = this.pipes[0].BCQG.A;
                N = this.pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = this.pipes[0].GSTemp;
                FC = pipes[0].BCQG.Fc;
                FC2 = pipes[1].BCQG.Fc;
            }
            else
            {
                M = this.pipes[0].BCQH.A;
                N = this.pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = this.pipes[0].HSTemp;
                FC = pipes[0].BCQH.Fc;
                FC2 = pipes[1].BCQH.Fc;
            }

            var SJPre = RunPipeBase.PipeBase.SJPre;
            Q1 = this.pipes[0].Q;
            Q2 = this.pipes[1].Q;


            //FP1 mpa
            FP1 = SJPre * M * 0.001;
            // FP1 must stay ahead of the later reuse of M. If the order were swapped, FP1 would be
            // built from a min of FC terms instead of pipes[0]'s A.
            FP2 = SJPre * N * 0.001;

            B = FP1 * Math.Cos(((180 - Angle) *Math.PI) / 180);
            //上下限
            C = Math.Max(FP2, B);
            A = Math.Min(FP2, B);

            //介质荷载

            FF1 = Q1 * umin1 * L1 * g * 0.001;
            FF2 = Q2 * umin2 * L2 * g * 0.001;

            var FF10 = FF1 * Math.Cos(((180 - Angle) *Math.PI) / 180);
            //上下限
            D = Math.Max(FF10, FF2);
            E = Math.Min(FF10, FF2);

            F = FC * Math.Cos(((180 - Angle) * Math.PI) / 180);

            //管道　
            L = Math.Max(FC2, F);
            //上下限
            M = Math.Min(FC2, F);

            //两个方向约束
            HA = FP1 + FC;
            // HA, just above, is FP1 + FC only, so it leaves out FF1, unlike CalcT_37. HR and HRS
            // are always 0 here.
            HR = 0;

            // HAS is SJXS times FP1, the same as in CalcT_37.
            HAS = SJXS * FP1;
            HRS = 0;
        }



        //安装 1-a
        private void CalcF_1a(int type) //type:0:供水；1：回水
        {
            //定义变量
            double g;
            // Combines FP, FK and FF terms for the two pipes, with pipes[1]'s terms scaled by the
            // angle of the node named nodeNum. It reads the alfa and t1 fields, so they must
            // already hold the intended values; in this file only the CalcT_ methods assign them.
            double umin1, umin2, L1, L2, A1, A2, Q1, Q2;

            double C;
            double D;
            double E;
            double F;
            double G;
            double H;
            double K;
            double M;
            double N;

            double P;

            double Q;
            double R;
            double S;
            double T;
            double U;
            double V;
            double W;
            double X;
            double Y;
            double Z;
            double AA;
            // ToList()[0] throws ArgumentOutOfRangeException when no node's name equals nodeNum.
            // When several nodes match, the first one in PipeNodes is used.
            var Calnodes = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0];

            // bgwd always comes from pipes[0], and it is also used for H, which belongs to
            // pipes[1].
            var bgwd = pipes[0].XHTemp; //初始状态温度

            //梁长

            L1 = pipes[0].L;
            L2 = pipes[1].L;


            g = RunPipeBase.PipeBase.g;
            //参数赋值

            var SJPre = RunPipeBase.PipeBase.SJPre;

            var Angle0 = Calnodes.angle;
            // ZZ1 and ZZ2 are looked up by each pipe's DN in PipeBaseTQ.PipeTQs. As with the node
            // lookup, a DN with no entry throws and the first entry wins on duplicates.
            var ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[0].DN).ToList()[0].ZZ;
            var ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[1].DN).ToList()[0].ZZ;
            umin1 = bra.umin1;
            umin2 = bra.umin2;



            // Type 0 takes the BCQG members and any other value takes BCQH. Q1 and Q2 here hold
            // the A values, not the pipes' Q used in the CalcT_ methods.
            if (type == 0) //供水
            {
                M = pipes[0].BCQG.Kx;
                N = pipes[1].BCQG.Kx;
                Q1 = pipes[0].BCQG.A;
                Q2 = pipes[1].BCQG.A;
            }
            else
            {
                M = pipes[0].BCQH.Kx;
                N = pipes[1].BCQH.Kx;
                Q1 = pipes[0].BCQH.A;
                Q2 = pipes[1].BCQH.A;
            }

            // F and H multiply alfa by (t1 − bgwd) and by each pipe's L. If t1 equals bgwd, both
            // are 0 and every FK term below vanishes; if t1 is below bgwd, they turn negative. F
            // is reused later for a different value.
            F = alfa * (t1 - bgwd) * L1;
            H = alfa * (t1 - bgwd) * L2;
            //FP1  n 的自重荷载
            FP1 = SJPre * Q1 * 0.001;
            // FP2 is always 0 in this method, so only pipes[0] contributes an FP term.
            FP2 = 0 * 0.001;

            //FK1 为 n 的热载荷
            //冷态时 t=bgwd
            FK1 = F * M * 0.001;
            // FK1 and FK2, just above and here, are F and H times each pipe's Kx, times 0.001.
            FK2 = H * N * 0.001;

            // FK2 is scaled by cos(180 − Angle0), and C and D take the larger and smaller of FK1
            // and that value. With FK1 10, FK2 6 and Angle0 120: FK10 3, C 10, D 3.
            var FK10 = FK2 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            C = Math.Max(FK1, FK10);
            D = Math.Min(FK1, FK10);

            //介质荷载
            //FF1  m 的介质载荷


            FF1 = ZZ1 * umin1 * L1 * g * 0.001;
            //FF2 n 的介质载荷
            FF2 = ZZ2 * umin2 * L2 * g * 0.001;

            // Both FF values just above use the table's ZZ, not the pipes' Q, times umin, L, g and
            // 0.001. FF2 is projected the same way as FK2, and E and K take the larger and
            // smaller.
            var FF10 = FF2 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            E = Math.Max(FF10, FF1);
            K = Math.Min(FF10, FF1);



            // P is the larger FF value minus 0.7 of the smaller. The reused F is the larger FK
            // value minus 0.5 of the smaller, so C 10 and D 3 give F = 8.5.
            P = E - 0.7 * K;
            F = C - 0.5 * D;
            G = FP1;


            // HA adds F, G (FP1, unprojected) and P. HR takes only pipes[1]'s FF2 and FK2 times
            // sin(180 − Angle0), which is 0 at Angle0 180.
            HA = F + G + P;
            HR = (FF2 + FK2) * Math.Sin(((180 - Angle0) *Math.PI) / 180);

            // HAS is SJXS times FP1, and HRS is 0 because FP1 is not projected in this variant.
            HAS = SJXS * FP1;
            HRS = 0;

            // FP1 is written back from G. Here G equals FP1, so the field keeps its value.
            FP1 = G;
          
           
        }


        //1 - b
        private void CalcF_1b(int type) //type:0:供水；1：回水
        {
            //定义变量
            double g;
            // Has the same setup as CalcF_1a, but pipes[0]'s FK1, FF1 and FP1 get the cosine
            // factor while pipes[1]'s terms stay as they are.
            double umin1, umin2, L1, L2, A1, A2, Q1, Q2;

            double C;
            double D;
            double E;
            double F;
            double G;
            double H;
            double K;
            double M;
            double N;

            double P;

            double Q;
            double R;
            double S;
            double T;
            double U;
            double V;
            double W;
            double X;
            double Y;
            double Z;
            double AA;

            var Calnodes = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0];

            var bgwd = pipes[0].XHTemp; //初始状态温度

            //梁长

            L1 = pipes[0].L;
            L2 = pipes[1].L;


            g = RunPipeBase.PipeBase.g;
            //参数赋值

            var SJPre = RunPipeBase.PipeBase.SJPre;

            var Angle0 = Calnodes.angle;
            var ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[0].DN).ToList()[0].ZZ;
            var ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[1].DN).ToList()[0].ZZ;
            umin1 = bra.umin1;
            umin2 = bra.umin2;



            if (type == 0) //供水
            {
                M = pipes[0].BCQG.Kx;
                N = pipes[1].BCQG.Kx;
                Q1 = pipes[0].BCQG.A;
                Q2 = pipes[1].BCQG.A;
            }
            else
            {
                M = pipes[0].BCQH.Kx;
                N = pipes[1].BCQH.Kx;
                Q1 = pipes[0].BCQH.A;
                Q2 = pipes[1].BCQH.A;
            }

            F = alfa * (t1 - bgwd) * L1;
            H = alfa * (t1 - bgwd) * L2;
            //FP1  n 的自重荷载
            FP1 = SJPre * Q1 * 0.001;
            FP2 = 0 * 0.001;

            //FK1 为 n 的热载荷
            //冷态时 t=bgwd
            FK1 = F * M * 0.001;
            FK2 = H * N * 0.001;

            // FK1 is the projected value here, and it is compared with the plain FK2.
            var FK10 = FK1 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            C = Math.Max(FK2, FK10);
            D = Math.Min(FK2, FK10);

            //介质荷载
            //FF1  m 的介质载荷


            FF1 = ZZ1 * umin1 * L1 * g * 0.001;
            //FF2 n 的介质载荷
            FF2 = ZZ2 * umin2 * L2 * g * 0.001;

            // FF1 is projected here; E and K take the larger and smaller of it and FF2 before P
            // applies the 0.7 reduction.
            var FF10 = FF1 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            E = Math.Max(FF10, FF2);
            K = Math.Min(FF10, FF2);



            P = E - 0.7 * K;
            F = C - 0.5 * D;
            // G is FP1 scaled by cos(180 − Angle0). It equals FP1 at Angle0 180, half of FP1 at
            // 120, and is about 0 at 90.
            G = FP1 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            
            HA = F + G + P;
            // HR takes the sine share of all three pipes[0] terms, FP1 + FF1 + FK1.
            HR = (FP1 + FF1 + FK1) * Math.Sin(((180 - Angle0) *Math.PI) / 180);
            // HAS and HRS read FP1 before it is overwritten with G below, so the cosine is applied
            // once. Moving that write above these lines would give HAS a factor of cos².
            HAS = SJXS * FP1 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            HRS = SJXS * FP1 * Math.Sin(((180 - Angle0) *Math.PI) / 180);

            // After this call the FP1 field holds the projected value G, not SJPre × Q1 × 0.001.
            FP1 = G;


        }

        //2-a
        private void CalcF_2a(int type) //type:0:供水；1：回水
        {
            //定义变量
            double g;
            // Identical to CalcF_1a except for the FF part: P is only pipes[1]'s projected FF2,
            // with no max/min and no 0.7 reduction, and FF1 does not enter HA.
            double umin1, umin2, L1, L2, A1, A2, Q1, Q2;

            double C;
            double D;
            double E;
            double F;
            double G;
            double H;
            double K;
            double M;
            double N;

            double P;

            double Q;
            double R;
            double S;
            double T;
            double U;
            double V;
            double W;
            double X;
            double Y;
            double Z;
            double AA;

            var Calnodes = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0];

            var bgwd = pipes[0].XHTemp; //初始状态温度

            //梁长

            L1 = pipes[0].L;
            L2 = pipes[1].L;


            g = RunPipeBase.PipeBase.g;
            //参数赋值

            var SJPre = RunPipeBase.PipeBase.SJPre;

            var Angle0 = Calnodes.angle;
            var ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[0].DN).ToList()[0].ZZ;
            var ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[1].DN).ToList()[0].ZZ;
            umin1 = bra.umin1;
            umin2 = bra.umin2;



            if (type == 0) //供水
            {
                M = pipes[0].BCQG.Kx;
                N = pipes[1].BCQG.Kx;
                Q1 = pipes[0].BCQG.A;
                Q2 = pipes[1].BCQG.A;
            }
            else
            {
                M = pipes[0].BCQH.Kx;
                N = pipes[1].BCQH.Kx;
                Q1 = pipes[0].BCQH.A;
                Q2 = pipes[1].BCQH.A;
            }

            F = alfa * (t1 - bgwd) * L1;
            H = alfa * (t1 - bgwd) * L2;
            //FP1  n 的自重荷载
            FP1 = SJPre * Q1 * 0.001;
            FP2 = 0 * 0.001;

            //FK1 为 n 的热载荷
            //冷态时 t=bgwd
            FK1 = F * M * 0.001;
            FK2 = H * N * 0.001;

            var FK10 = FK2 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            C = Math.Max(FK1, FK10);
            D = Math.Min(FK1, FK10);

            //介质荷载
            //FF1  m 的介质载荷


            FF1 = ZZ1 * umin1 * L1 * g * 0.001;
            //FF2 n 的介质载荷
            FF2 = ZZ2 * umin2 * L2 * g * 0.001;

            var FF10 = FF2 * Math.Cos(((180 - Angle0) *Math.PI) / 180);



            // For example, FF2 4 at Angle0 120 gives P = 2.
            P = FF10;
            F = C - 0.5 * D;
            G = FP1;


            HA = F + G + P;
            // HR is the sine share of pipes[1]'s FF2 and FK2, as in CalcF_1a.
            HR = (FF2 + FK2) * Math.Sin(((180 - Angle0) *Math.PI) / 180);

            HAS = SJXS * FP1;
            HRS = 0;

            // G equals FP1 here, so the field keeps its unprojected value.
            FP1 = G;
           


        }


        //2-b
        private void CalcF_2b(int type) //type:0:供水；1：回水
        {
            //定义变量
            double g;
            // Here N and P hold the Kx values. Unlike the other CalcF_ methods, FP2 is computed
            // from Q2 and stored. pipes[0]'s FK1 and FP1 are projected, and FF2 is added to HA
            // unprojected.
            double umin1, umin2, L1, L2, A1, A2, Q1, Q2;

            double C;
            double D;
            double E;
            double F;
            double G;
            double H;
            double K;
            double M;
            double N;

            double P;

            double Q;
            double R;
            double S;
            double T;
            double U;
            double V;
            double W;
            double X;
            double Y;
            double Z;
            double AA;

            var Calnodes = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0];

            var bgwd = pipes[0].XHTemp; //初始状态温度

            //梁长

            L1 = pipes[0].L;
            L2 = pipes[1].L;


            g = RunPipeBase.PipeBase.g;
            //参数赋值

            var SJPre = RunPipeBase.PipeBase.SJPre;

            var Angle0 = Calnodes.angle;
            var ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[0].DN).ToList()[0].ZZ;
            var ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[1].DN).ToList()[0].ZZ;
            umin1 = bra.umin1;
            umin2 = bra.umin2;



            if (type == 0) //供水
            {
                N = pipes[0].BCQG.Kx;
                P = pipes[1].BCQG.Kx;
                Q1 = pipes[0].BCQG.A;
                Q2 = pipes[1].BCQG.A;
            }
            else
            {
                N = pipes[0].BCQH.Kx;
                P = pipes[1].BCQH.Kx;
                Q1 = pipes[0].BCQH.A;
                Q2 = pipes[1].BCQH.A;
            }

            F = alfa * (t1 - bgwd) * L1;
            H = alfa * (t1 - bgwd) * L2;
            //FP1  n 的自重荷载
            FP1 = SJPre * Q1 * 0.001;
            FP2 = SJPre * Q2 * 0.001;

            //FK1 为 n 的热载荷
            //冷态时 t=bgwd
            FK1 = F * N * 0.001;
            FK2 = H * P * 0.001;

            // FK1 is projected and compared with the plain FK2, as in CalcF_1b.
            var FK10 = FK1 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            C = Math.Max(FK2, FK10);
            D = Math.Min(FK2, FK10);

            //介质荷载
            //FF1  m 的介质载荷


            FF1 = ZZ1 * umin1 * L1 * g * 0.001;
            //FF2 n 的介质载荷
            FF2 = ZZ2 * umin2 * L2 * g * 0.001;

            F = C - 0.5 * D;
            G = FP1 * Math.Cos(((180 - Angle0) *Math.PI) / 180);


            // HA = F + G + FF2; for example, F 8.5, G 5 and FF2 4 give 17.5. HR takes the sine
            // share of FP1 and FK1 only.
            HA = F + G + FF2;
            HR = (FP1 + FK1) * Math.Sin(((180 - Angle0) *Math.PI) / 180);

            // These read FP1 before it is replaced by G on the next write, so each applies the
            // angle factor once.
            HAS = SJXS * FP1 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            HRS = SJXS * FP1 * Math.Sin(((180 - Angle0) *Math.PI) / 180);

            // From here on the FP1 field holds the projected value.
            FP1 = G;

           
            


        }
        //3-a
        private void CalcF_3a(int type) //type:0:供水；1：回水
        {
            //定义变量
            double g;
            // Has the same setup as CalcF_1a. HA adds pipes[0]'s FF1 unprojected instead of a
            // combined FF value, and HR takes only the sine share of FK2.
            double umin1, umin2, L1, L2, A1, A2, Q1, Q2;

            double C;
            double D;
            double E;
            double F;
            double G;
            double H;
            double K;
            double M;
            double N;

            double P;

            double Q;
            double R;
            double S;
            double T;
            double U;
            double V;
            double W;
            double X;
            double Y;
            double Z;
            double AA;

            var Calnodes = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0];

            var bgwd = pipes[0].XHTemp; //初始状态温度

            //梁长

            L1 = pipes[0].L;
            L2 = pipes[1].L;


            g = RunPipeBase.PipeBase.g;
            //参数赋值

            var SJPre = RunPipeBase.PipeBase.SJPre;

            var Angle0 = Calnodes.angle;
            var ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[0].DN).ToList()[0].ZZ;
            var ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[1].DN).ToList()[0].ZZ;
            umin1 = bra.umin1;
            umin2 = bra.umin2;



            if (type == 0) //供水
            {
                M = pipes[0].BCQG.Kx;
                N = pipes[1].BCQG.Kx;
                Q1 = pipes[0].BCQG.A;
                Q2 = pipes[1].BCQG.A;
            }
            else
            {
                M = pipes[0].BCQH.Kx;
                N = pipes[1].BCQH.Kx;
                Q1 = pipes[0].BCQH.A;
                Q2 = pipes[1].BCQH.A;
            }

            F = alfa * (t1 - bgwd) * L1;
            H = alfa * (t1 - bgwd) * L2;
            //FP1  n 的自重荷载
            FP1 = SJPre * Q1 * 0.001;
            FP2 = 0 * 0.001;

            //FK1 为 n 的热载荷
            //冷态时 t=bgwd
            FK1 = F * M * 0.001;
            FK2 = H * N * 0.001;

            var FK10 = FK2 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            C = Math.Max(FK1, FK10);
            D = Math.Min(FK1, FK10);

            //介质荷载
            //FF1  m 的介质载荷


            FF1 = ZZ1 * umin1 * L1 * g * 0.001;
            //FF2 n 的介质载荷
            FF2 = ZZ2 * umin2 * L2 * g * 0.001;

            //二管道介质产生的水平力方向不同


            F = C - 0.5 * D;
            // G is FP1 unprojected, so the write-back at the end leaves FP1 unchanged.
            G = FP1;


            // For example, F 8.5, G 8 and FF1 3 give HA 19.5. HR is 0 when Angle0 is 180.
            HA = F + G + FF1;
            HR = FK2 * Math.Sin(((180 - Angle0) *Math.PI) / 180);


            // HAS uses FP1 alone and HRS is 0, matching CalcF_1a.
            HAS = SJXS * FP1;
            HRS = 0;

            FP1 = G;



        }



        //3-b
        private void CalcF_3b(int type) //type:0:供水；1：回水
        {
            //定义变量
            double g;
            // Projects pipes[0]'s FK1 and FP1 like CalcF_1b. HA adds FF2 unprojected and HR uses
            // FP1 + FK1, which matches CalcF_2b except that FP2 stays 0 here.
            double umin1, umin2, L1, L2, A1, A2, Q1, Q2;

            double C;
            double D;
            double E;
            double F;
            double G;
            double H;
            double K;
            double M;
            double N;

            double P;

            double Q;
            double R;
            double S;
            double T;
            double U;
            double V;
            double W;
            double X;
            double Y;
            double Z;
            double AA;

            var Calnodes = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0];

            var bgwd = pipes[0].XHTemp; //初始状态温度

            //梁长

            L1 = pipes[0].L;
            L2 = pipes[1].L;


            g = RunPipeBase.PipeBase.g;
            //参数赋值

            var SJPre = RunPipeBase.PipeBase.SJPre;

            var Angle0 = Calnodes.angle;
            var ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[0].DN).ToList()[0].ZZ;
            var ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[1].DN).ToList()[0].ZZ;
            umin1 = bra.umin1;
            umin2 = bra.umin2;



            if (type == 0) //供水
            {
                M = pipes[0].BCQG.Kx;
                N = pipes[1].BCQG.Kx;
                Q1 = pipes[0].BCQG.A;
                Q2 = pipes[1].BCQG.A;
            }
            else
            {
                M = pipes[0].BCQH.Kx;
                N = pipes[1].BCQH.Kx;
                Q1 = pipes[0].BCQH.A;
                Q2 = pipes[1].BCQH.A;
            }

            F = alfa * (t1 - bgwd) * L1;
            H = alfa * (t1 - bgwd) * L2;
            //FP1  n 的自重荷载
            FP1 = SJPre * Q1 * 0.001;
            FP2 = 0 * 0.001;

            //FK1 为 n 的热载荷
            //冷态时 t=bgwd
            FK1 = F * M * 0.001;
            FK2 = H * N * 0.001;

            var FK10 = FK1 * Math.Cos(((180 - Angle0) * Math.PI) / 180);
            C = Math.Max(FK2, FK10);
            D = Math.Min(FK2, FK10);

            //介质荷载
            //FF1  m 的介质载荷


            FF1 = ZZ1 * umin1 * L1 * g * 0.001;
            //FF2 n 的介质载荷
            FF2 = ZZ2 * umin2 * L2 * g * 0.001;

            //二管道介质产生的水平力方向不同


            F = C - 0.5 * D;
            G = FP1 * Math.Cos(((180 - Angle0) * Math.PI) / 180);


            HA = F + G + FF2;
            HR = (FP1 + FK1) * Math.Sin(((180 - Angle0) * Math.PI) / 180);


            // These come before FP1 is overwritten, so the cosine and sine are applied to the
            // unprojected FP1.
            HAS = SJXS * FP1 * Math.Cos(((180 - Angle0) * Math.PI) / 180);
            HRS = SJXS * FP1 * Math.Sin(((180 - Angle0) * Math.PI) / 180);

            // The FP1 field now holds FP1 × cos(180 − Angle0).
            FP1 = G; 
        }

        //4-a
        private void CalcF_4a(int type) //type:0:供水；1：回水
        {
            //定义变量
            double g;
            // Has the same setup as CalcF_3a, but neither pipe's FF value reaches HA or HR; only
            // the FK and FP terms count.
            double umin1, umin2, L1, L2, A1, A2, Q1, Q2;

            double C;
            double D;
            double E;
            double F;
            double G;
            double H;
            double K;
            double M;
            double N;

            double P;

            double Q;
            double R;
            double S;
            double T;
            double U;
            double V;
            double W;
            double X;
            double Y;
            double Z;
            double AA;

            var Calnodes = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0];

            var bgwd = pipes[0].XHTemp; //初始状态温度

            //梁长

            L1 = pipes[0].L;
            L2 = pipes[1].L;


            g = RunPipeBase.PipeBase.g;
            //参数赋值

            var SJPre = RunPipeBase.PipeBase.SJPre;

            var Angle0 = Calnodes.angle;
            var ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[0].DN).ToList()[0].ZZ;
            var ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[1].DN).ToList()[0].ZZ;
            umin1 = bra.umin1;
            umin2 = bra.umin2;



            if (type == 0) //供水
            {
                M = pipes[0].BCQG.Kx;
                N = pipes[1].BCQG.Kx;
                Q1 = pipes[0].BCQG.A;
                Q2 = pipes[1].BCQG.A;
            }
            else
            {
                M = pipes[0].BCQH.Kx;
                N = pipes[1].BCQH.Kx;
                Q1 = pipes[0].BCQH.A;
                Q2 = pipes[1].BCQH.A;
            }

            F = alfa * (t1 - bgwd) * L1;
            H = alfa * (t1 - bgwd) * L2;
            //FP1  n 的自重荷载
            FP1 = SJPre * Q1 * 0.001;
            FP2 = 0 * 0.001;

            //FK1 为 n 的热载荷
            //冷态时 t=bgwd
            FK1 = F * M * 0.001;
            FK2 = H * N * 0.001;

            var FK10 = FK2 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            C = Math.Max(FK1, FK10);
            D = Math.Min(FK1, FK10);

            //介质荷载
            //FF1  m 的介质载荷


            FF1 = ZZ1 * umin1 * L1 * g * 0.001;
            //FF2 n 的介质载荷
            FF2 = ZZ2 * umin2 * L2 * g * 0.001;



            F = C - 0.5 * D;
            G = FP1;


            // For example, F 8.5 and FP1 8 give HA 16.5. HR is the sine share of FK2 alone.
            HA = F + G;
            HR = FK2 * Math.Sin(((180 - Angle0) *Math.PI) / 180);

            // HAS is SJXS times FP1 and HRS is always 0.
            HAS = SJXS * FP1;
            HRS = 0;

            FP1 = G;

            
        }



        //4-b
        private void CalcF_4b(int type) //type:0:供水；1：回水
        {
            //定义变量
            double g;
            // Projects FK1 for the max/min like the other b variants, but G stays FP1 unprojected,
            // HR is the sine share of FK1 alone, and HRS is 0.
            double umin1, umin2, L1, L2, A1, A2, Q1, Q2;

            double C;
            double D;
            double E;
            double F;
            double G;
            double H;
            double K;
            double M;
            double N;

            double P;

            double Q;
            double R;
            double S;
            double T;
            double U;
            double V;
            double W;
            double X;
            double Y;
            double Z;
            double AA;

            var Calnodes = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0];

            var bgwd = pipes[0].XHTemp; //初始状态温度

            //梁长

            L1 = pipes[0].L;
            L2 = pipes[1].L;


            g = RunPipeBase.PipeBase.g;
            //参数赋值

            var SJPre = RunPipeBase.PipeBase.SJPre;

            var Angle0 = Calnodes.angle;
            var ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[0].DN).ToList()[0].ZZ;
            var ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == this.pipes[1].DN).ToList()[0].ZZ;
            umin1 = bra.umin1;
            umin2 = bra.umin2;



            if (type == 0) //供水
            {
                M = pipes[0].BCQG.Kx;
                N = pipes[1].BCQG.Kx;
                Q1 = pipes[0].BCQG.A;
                Q2 = pipes[1].BCQG.A;
            }
            else
            {
                M = pipes[0].BCQH.Kx;
                N = pipes[1].BCQH.Kx;
                Q1 = pipes[0].BCQH.A;
                Q2 = pipes[1].BCQH.A;
            }

            F = alfa * (t1 - bgwd) * L1;
            H = alfa * (t1 - bgwd) * L2;
            //FP1  n 的自重荷载
            FP1 = SJPre * Q1 * 0.001;
            FP2 = 0 * 0.001;

            //FK1 为 n 的热载荷
            //冷态时 t=bgwd
            FK1 = F * M * 0.001;
            FK2 = H * N * 0.001;

            // Here FK1 is projected and compared with FK2; C − 0.5 × D becomes F below.
            var FK10 = FK1 * Math.Cos(((180 - Angle0) *Math.PI) / 180);
            C = Math.Max(FK2, FK10);
            D = Math.Min(FK2, FK10);

            //介质荷载
            //FF1  m 的介质载荷


            FF1 = ZZ1 * umin1 * L1 * g * 0.001;
            //FF2 n 的介质载荷
            FF2 = ZZ2 * umin2 * L2 * g * 0.001;

           
            F = C - 0.5 * D;
            G = FP1;


            // HA is the FK combination plus the unprojected FP1; no FF term is included.
            HA = F + G;
            HR = FK1 * Math.Sin(((180 - Angle0) *Math.PI) / 180);

            HAS = SJXS * FP1;
            HRS = 0;

            // G equals FP1 here, so the field keeps its unprojected value.
            FP1 = G;

            


           
        }




    }
}
