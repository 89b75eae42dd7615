/*
 * Computes one pipe run's combined force components, with one method per layout (10 to 14, each in
 * an a and a b form). Each method reads the same inputs: segment lengths and DN from pipes, the
 * node angle found by nodeNum, a ZZ value per DN, the umin factors from bra, and Kx and A from
 * either BCQG or BCQH as chosen by type. It builds expansion thrusts (FK terms, displacement times
 * Kx), length-weighted FF terms and, in layouts 11 to 14, an FP2 term. It then pairs and projects
 * these through the node angle and writes them into shared instance fields such as FK1, FF1, FF2,
 * HA, HR, HAS and HRS. Every method overwrites the same fields, so the values left are those of
 * whichever method ran last. In layouts 11 to 14 the a forms turn the pipes[1] terms by the angle
 * and the b forms turn the pipes[0] terms.
 */
using static RaldaVel.RunPipeBase;
using System;
using System.Linq;

namespace RaldaVel
{
    public partial class piperun
    {
        /// <summary>
        /// Layout 10 needs at least three pipes, because l3 is read from pipes[2]. FEA competes
        /// with the projected FK1 in HA, and FER is added straight to HR.
        /// </summary>
        private void CalcF_10a(int type, double FEA, double FER)
        {
            //FP1入口冷条导致的水平冷推力
            //FP2以上冷条产生的垂直冷拉力
            //FK1入口热膨胀水平推力
            //FF1入口端水平滑动摩擦力
            //FF2以上管道水平滑动摩擦力
            //FEA以上水平荷载*手册4.7
            //FER弹簧力垂直分力

            double L1 = pipes[0].XHTemp;
            double temp1, temp2, temp3;

            double l1, l2, l3;
            double k1, k2;
            double dR, dE;
            double zz1, zz2;
            double alfag, ug1, ug2;

            double xx;

            l1 = pipes[0].L;       //入口段(m)
            l2 = pipes[1].L;       //A段(m)
            l3 = pipes[2].L;       //C段(m)

            xx = bra.Fr;

            alfag = RunPipeBase.PipeBase.SJPre;

            // The first node whose name equals nodeNum supplies the angle in degrees. ToList()[0]
            // throws ArgumentOutOfRangeException when no node matches.
            double ang = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            // ZZ is looked up by DN in the same way, so the DN of both pipes[0] and pipes[1] must
            // have an entry in PipeBaseTQ.PipeTQs or indexing the empty list throws.
            zz1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            zz2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;

            ug1 = PipeBase.g;
            double umin1, umin2;

            umin1 = bra.umin1;
            umin2 = bra.umin2;

            // A type of 0 takes Kx and A from BCQG, and any other value, negatives included, takes
            // them from BCQH.
            if (type == 0)
            {
                k1 = pipes[0].BCQG.Kx;
                k2 = pipes[1].BCQG.Kx;
                temp1 = pipes[0].BCQG.A;
                temp2 = pipes[1].BCQG.A;
            }
            else
            {
                k1 = pipes[0].BCQH.Kx;
                k2 = pipes[1].BCQH.Kx;
                temp1 = pipes[0].BCQH.A;
                temp2 = pipes[1].BCQH.A;
            }

            // Displacement is alfa times the gap between t1 and pipes[0].XHTemp, times the segment
            // length. For example, alfa*(t1 - L1) = 0.0012 with l1 = 50 gives dR = 0.06. dE
            // applies the same gap to l3.
            dR = alfa * (t1 - L1) * l1;
            dE = alfa * (t1 - L1) * l3;

            FP1 = (0) * 0.001;
            FP2 = 0;

            // FK1 = dR * k1 / 1000. With dR = 0.06 and k1 = 2000 this gives 0.12.
            FK1 = dR * k1 * 0.001;
            // The angle is taken as 180 - ang degrees and converted to radians. For ang = 120 the
            // factor is cos 60° = 0.5, so FK1 = 0.12 projects to 0.06. At ang = 180 FK1 counts
            // whole, and at ang = 90 it falls to nearly zero.
            double temp = FK1 * Math.Cos((180 - ang) * Math.PI / 180);

            // The larger of FEA and the projected FK1 counts fully in HA and the smaller counts at
            // half. For example, 0.2 and 0.06 give 0.2 - 0.03 = 0.17.
            double FGMax = Math.Max(FEA, temp);
            double FGMin = Math.Min(FEA, temp);

            // Each FF term is ZZ * umin * length * g / 1000. For example, ZZ = 100, umin = 0.3, l1
            // = 10 and g = 9.81 give FF1 = 2.943.
            FF1 = zz1 * umin1 * l1 * ug1 * 0.001;
            // FF2 counts all of l2 plus half of l3, so l2 = 30 and l3 = 20 give an effective
            // length of 40.
            FF2 = zz2 * umin2 * (l2 + 0.5 * l3) * ug1 * 0.001;

            temp = FF2 * Math.Cos((180 - ang) * Math.PI / 180);
            double FFMax = Math.Max(temp, FF1);
            double FFMin = Math.Min(temp, FF1);


            temp1 = FF2;
            temp2 = FGMax - 0.5 * FGMin;
            temp3 = 0;

            // HA adds the halved FEA/FK1 pair to FF2 unprojected. temp3 is zero, so no third term
            // enters.
            HA = temp2 + temp3 + temp1;
            // HR takes the sine side of FK1 plus FER. At ang = 120 the factor is sin 60° ≈ 0.866,
            // so FK1 = 0.12 gives about 0.104 before FER is added.
            HR = FK1 * Math.Sin((180 - ang) * Math.PI / 180) + FER;
            // Both are cleared so that values from an earlier method call do not remain.
            HAS = 0;
            HRS = 0;
        }
        /// <summary>
        /// Reads the same inputs and applies the same formulas as CalcF_10a. For equal arguments
        /// and state it leaves the same values in FP1, FP2, FK1, FF1, FF2, HA, HR, HAS and HRS.
        /// </summary>
        private void CalcF_10b(int type, double FEA, double FER)
        {
            double temp1, temp2, temp3;

            double l1, l2, l3;

            double k1, k2;
            double dR, dE;
            double zz1, zz2;
            double alfag, ug1, ug2;

            double L1 = pipes[0].XHTemp;

            double xx;

            l1 = pipes[0].L;       //入口段(m)
            l2 = pipes[1].L;       //A段(m)
            // pipes[2] is indexed here, so this layout also needs a third segment.
            l3 = pipes[2].L;       //C段(m)

            xx = bra.Fr;

            alfag = RunPipeBase.PipeBase.SJPre;

            double ang = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            zz1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            zz2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;

            ug1 = PipeBase.g;
            double umin1, umin2;

            umin1 = bra.umin1;
            umin2 = bra.umin2;

            if (type == 0)
            {
                k1 = pipes[0].BCQG.Kx;
                k2 = pipes[1].BCQG.Kx;
                temp1 = pipes[0].BCQG.A;
                temp2 = pipes[1].BCQG.A;
            }
            else
            {
                k1 = pipes[0].BCQH.Kx;
                k2 = pipes[1].BCQH.Kx;
                temp1 = pipes[0].BCQH.A;
                temp2 = pipes[1].BCQH.A;
            }

            dR = alfa * (t1 - L1) * l1;
            dE = alfa * (t1 - L1) * l3;

            FP1 = 0 * 0.001;
            FP2 = 0;

            FK1 = dR * k1 * 0.001;
            //计算水平热位移
            double temp = FK1 * Math.Cos((180 - ang) * Math.PI / 180);

            //水平热位移
            double FGMax = Math.Max(FEA, temp);
            double FGMin = Math.Min(FEA, temp);

            FF1 = zz1 * umin1 * l1 * ug1 * 0.001;
            FF2 = zz2 * umin2 * (l2 + 0.5 * l3) * ug1 * 0.001;

            //水平摩擦力
            temp = FF2 * Math.Cos((180 - ang) * Math.PI / 180);
            double FFMax = Math.Max(temp, FF1);
            double FFMin = Math.Min(temp, FF1);

            // This is the same HA as in CalcF_10a, done in one step: the larger of FEA and the
            // projected FK1, minus half the smaller, plus FF2.
            HA = FGMax - 0.5 * FGMin + FF2;
            HR = FK1 * Math.Sin((180 - ang) * Math.PI / 180) + FER;

            HAS = 0;
            HRS = 0;
        }

        /// <summary>
        /// Two-segment layout that reads only pipes[0] and pipes[1]. FK2 is the pipes[1]
        /// counterpart of FK1, and FP2 is built from SJPre and the A of pipes[1].
        /// </summary>
        private void CalcF_11a(int type)
        {
            double temp1, temp2, temp3, temp4, temp5, temp6, temp7;
            double L1 = pipes[0].XHTemp;

            double l1, l2;

            double FQ = bra.Fr;
            double k1, k2;

            double dR, dE;

            double alfag, ang;

            double temp;

            double zz1, zz2;

            double ug1, ug2;

            double umin1, umin2;

            l1 = pipes[0].L;       //入口段(m)
            l2 = pipes[1].L;       //A段(m)

            alfag = RunPipeBase.PipeBase.SJPre;

            ang = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            zz1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            zz2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;

            ug1 = PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;

            // The branch also fixes FP2, because temp2 keeps the A of pipes[1] from BCQG when type
            // is 0 and from BCQH otherwise.
            if (type == 0)
            {
                k1 = pipes[0].BCQG.Kx;
                k2 = pipes[1].BCQG.Kx;
                temp1 = pipes[0].BCQG.A;
                temp2 = pipes[1].BCQG.A;
            }
            else
            {
                k1 = pipes[0].BCQH.Kx;
                k2 = pipes[1].BCQH.Kx;
                temp1 = pipes[0].BCQH.A;
                temp2 = pipes[1].BCQH.A;
            }

            dR = alfa * (t1 - L1) * l1;
            // Unlike layout 10, dE scales by l2 and feeds FK2.
            dE = alfa * (t1 - L1) * l2;

            FP1 = 0;

            // FP2 = SJPre * A / 1000. For example, SJPre = 1.6 and A = 300 give 0.48.
            FP2 = alfag * temp2 * 0.001;

            FK1 = dR * k1 * 0.001;

            temp1 = FK1;

            FK2 = dE * k2 * 0.001;

            // FK2 is turned by the angle and paired with FK1 unprojected, so in this form the
            // pipes[1] thrust is the projected one.
            temp = FK2 * Math.Cos((180 - ang) * Math.PI / 180);

            //取最大值
            temp3 = Math.Max(temp1, temp);
            //取最小值
            temp7 = Math.Min(temp1, temp);

            FF1 = zz1 * umin1 * l1 * ug1 * 0.001;
            FF2 = zz2 * umin2 * l2 * ug1 * 0.001;

            temp = FF2 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平摩擦的较大值
            temp4 = Math.Max(temp, FF1);
            //取较小值
            temp5 = Math.Min(temp, FF1);

            // The FF pair counts the larger fully and the smaller at 0.7, so 3.0 and 2.0 give 1.6.
            // temp6 must be computed before temp5 is reused on the next line.
            temp6 = temp4 - 0.7 * temp5;
            // The thrust pair is the larger minus half the smaller, so 0.12 and 0.06 give 0.09.
            temp5 = temp3 - 0.5 * temp7;

            temp7 = FP2 * Math.Cos((180 - ang) * Math.PI / 180);
            // HA adds the thrust pair, FP2 projected by the cosine factor, and the FF pair.
            HA = temp5 + temp7 + temp6;

            // HR applies the sine factor to FP2, FF2 and FK2 unprojected, so only pipes[1] terms
            // appear in it.
            HR = (FP2 + FF2 + FK2) * Math.Sin((180 - ang) * Math.PI / 180);

            // HAS and HRS split SJXS * FP2 by the same cosine and sine factors. They must read FP2
            // before it is overwritten at the end.
            HAS = SJXS * FP2 * Math.Cos((180 - ang) * Math.PI / 180);

            HRS = SJXS * FP2 * Math.Sin((180 - ang) * Math.PI / 180);

            // FP2 keeps its cosine projection, for example 0.48 * 0.5 = 0.24 at ang = 120, so
            // anything reading FP2 afterwards sees the projected value.
            FP2 = temp7;
        }
        /// <summary>
        /// Mirrors CalcF_11a, but here FK1 and FF1 are turned by the angle while FK2 and FF2 stay
        /// whole. FP2 enters HA and HAS unprojected, and HRS is zero.
        /// </summary>
        private void CalcF_11b(int type)
        {
            double temp1, temp2, temp3, temp4, temp5, temp6, temp7;
            double L1 = pipes[0].XHTemp;

            double l1, l2;

            double FQ = bra.Fr;
            double k1, k2;

            double dR, dE;

            double alfag, ang;

            double temp;

            double zz1, zz2;

            double ug1, ug2;

            double umin1, umin2;

            l1 = pipes[0].L;       //入口段(m)
            l2 = pipes[1].L;       //A段(m)

            alfag = RunPipeBase.PipeBase.SJPre;

            ang = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            zz1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            zz2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;

            ug1 = PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;

            if (type == 0)
            {
                k1 = pipes[0].BCQG.Kx;
                k2 = pipes[1].BCQG.Kx;
                temp1 = pipes[0].BCQG.A;
                temp2 = pipes[1].BCQG.A;
            }
            else
            {
                k1 = pipes[0].BCQH.Kx;
                k2 = pipes[1].BCQH.Kx;
                temp1 = pipes[0].BCQH.A;
                temp2 = pipes[1].BCQH.A;
            }

            dR = alfa * (t1 - L1) * l1;
            dE = alfa * (t1 - L1) * l2;

            FP1 = 0;

            FP2 = alfag * temp2 * 0.001;

            FK1 = dR * k1 * 0.001;

            FK2 = dE * k2 * 0.001;

            // temp2 held the A of pipes[1]. It can be reused only because FP2 was already computed
            // from it above, so this line must stay after that one.
            temp2 = FK1 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平冷位移的较大值给temp3
            temp3 = Math.Max(FK2, temp2);
            //取较小值给temp7
            temp7 = Math.Min(FK2, temp2);

            FF1 = zz1 * umin1 * l1 * ug1 * 0.001;
            FF2 = zz2 * umin2 * l2 * ug1 * 0.001;

            // The projected FF1 is paired against FF2 unprojected, which is the reverse of
            // CalcF_11a.
            temp = FF1 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平滑动摩擦力的较大值temp4
            temp4 = Math.Max(temp, FF2);
            //取较小值temp5
            temp5 = Math.Min(temp, FF2);

            //计算y方向冷拉伸时水平方向的等效力
            temp6 = temp4 - 0.7 * temp5;
            //计算x方向水平方向等效力
            temp5 = temp3 - 0.5 * temp7;

            //计算y方向垂直方向的等效力
            temp7 = FP2;

            // HA adds the thrust pair, FP2 whole and the 0.7-weighted FF pair.
            HA = temp5 + temp7 + temp6;

            // HR holds only pipes[0] terms under the sine factor.
            HR = (FF1 + FK1) * Math.Sin((180 - ang) * Math.PI / 180);

            // HAS uses FP2 whole, and HRS is zero.
            HAS = SJXS * FP2;

            HRS = 0;

            // temp7 equals FP2 here, so FP2 keeps the value computed above.
            FP2 = temp7;
        }

        /// <summary>
        /// Uses the same inputs, thrust pairing and FP2 handling as CalcF_11a. The FF contribution
        /// to HA is FF1 alone instead of a 0.7-weighted pair, and HR omits FF2.
        /// </summary>
        private void CalcF_12a(int type)
        {
            double temp1, temp2, temp3, temp4, temp5, temp6, temp7;
            double L1 = pipes[0].XHTemp;

            double l1, l2;

            double FQ = bra.Fr;
            double k1, k2;

            double dR, dE;

            double alfag, ang;

            double temp;

            double zz1, zz2;

            double ug1, ug2;

            double umin1, umin2;

            l1 = pipes[0].L;       //入口段(m)
            l2 = pipes[1].L;       //A段(m)

            alfag = RunPipeBase.PipeBase.SJPre;

            ang = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            zz1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            zz2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;

            ug1 = PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;

            if (type == 0)
            {
                k1 = pipes[0].BCQG.Kx;
                k2 = pipes[1].BCQG.Kx;
                temp1 = pipes[0].BCQG.A;
                temp2 = pipes[1].BCQG.A;
            }
            else
            {
                k1 = pipes[0].BCQH.Kx;
                k2 = pipes[1].BCQH.Kx;
                temp1 = pipes[0].BCQH.A;
                temp2 = pipes[1].BCQH.A;
            }

            dR = alfa * (t1 - L1) * l1;
            dE = alfa * (t1 - L1) * l2;

            FP1 = 0;

            FP2 = alfag * temp2 * 0.001;

            FK1 = dR * k1 * 0.001;

            FK2 = dE * k2 * 0.001;

            temp1 = FK1;

            temp = FK2 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平冷位移的较大值给temp3
            temp3 = Math.Max(temp1, temp);
            //取较小值给temp7
            temp7 = Math.Min(temp1, temp);

            FF1 = zz1 * umin1 * l1 * ug1 * 0.001;
            FF2 = zz2 * umin2 * l2 * ug1 * 0.001;

            temp = FF2 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平滑动摩擦力的较大值temp4
            temp4 = Math.Max(temp, FF1);
            //取较小值temp5
            temp5 = Math.Min(temp, FF1);

            //计算y方向冷拉伸时水平方向的等效力
            temp6 = FF1;
            //计算x方向水平方向等效力
            temp5 = temp3 - 0.5 * temp7;

            //计算y方向垂直方向的等效力
            temp7 = FP2 * Math.Cos((180 - ang) * Math.PI / 180);

            // HA adds the thrust pair, FP2 projected by the cosine factor, and FF1 unprojected.
            HA = temp5 + temp7 + temp6;

            // The sine factor applies to FP2 and FK2 only.
            HR = (FP2 + FK2) * Math.Sin((180 - ang) * Math.PI / 180);

            HAS = SJXS * FP2 * Math.Cos((180 - ang) * Math.PI / 180);

            HRS = SJXS * FP2 * Math.Sin((180 - ang) * Math.PI / 180);

            // As in CalcF_11a, FP2 is left holding its cosine projection, so it must be read for
            // HAS and HRS before this line.
            FP2 = temp7;
        }
        /// <summary>
        /// Like CalcF_11b with FK1 as the projected thrust. The FF contribution to HA is FF1 times
        /// the cosine factor, and HR takes FF1 plus FK1 under the sine.
        /// </summary>
        private void CalcF_12b(int type)
        {
            double temp1, temp2, temp3, temp4, temp5, temp6, temp7;
            double L1 = pipes[0].XHTemp;

            double l1, l2;

            double FQ = bra.Fr;
            double k1, k2;

            double dR, dE;

            double alfag, ang;

            double temp;

            double zz1, zz2;

            double ug1, ug2;

            double umin1, umin2;

            l1 = pipes[0].L;       //入口段(m)
            l2 = pipes[1].L;       //A段(m)

            alfag = RunPipeBase.PipeBase.SJPre;

            ang = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            zz1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            zz2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;

            ug1 = PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;

            if (type == 0)
            {
                k1 = pipes[0].BCQG.Kx;
                k2 = pipes[1].BCQG.Kx;
                temp1 = pipes[0].BCQG.A;
                temp2 = pipes[1].BCQG.A;
            }
            else
            {
                k1 = pipes[0].BCQH.Kx;
                k2 = pipes[1].BCQH.Kx;
                temp1 = pipes[0].BCQH.A;
                temp2 = pipes[1].BCQH.A;
            }

            dR = alfa * (t1 - L1) * l1;
            dE = alfa * (t1 - L1) * l2;

            FP1 = 0;

            FP2 = alfag * temp2 * 0.001;

            FK1 = dR * k1 * 0.001;

            FK2 = dE * k2 * 0.001;

            temp2 = FK1 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平冷位移的较大值给temp3
            temp3 = Math.Max(FK2, temp2);
            //取较小值给temp7
            temp7 = Math.Min(FK2, temp2);

            FF1 = zz1 * umin1 * l1 * ug1 * 0.001;
            FF2 = zz2 * umin2 * l2 * ug1 * 0.001;

            temp = FF1 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平滑动摩擦力的较大值temp4
            temp4 = Math.Max(temp, FF2);
            //取较小值temp5
            temp5 = Math.Min(temp, FF2);

            //计算y方向冷拉伸时水平方向的等效力
            temp6 = FF1 * Math.Cos((180 - ang) * Math.PI / 180);
            //计算x方向水平方向等效力
            temp5 = temp3 - 0.5 * temp7;

            //计算y方向垂直方向的等效力
            temp7 = FP2;

            // HA adds the thrust pair, FP2 whole and the projected FF1.
            HA = temp5 + temp7 + temp6;

            HR = (FF1 + FK1) * Math.Sin((180 - ang) * Math.PI / 180);

            // HAS is SJXS * FP2 with no angle factor, and HRS is zero.
            HAS = SJXS * FP2;

            HRS = 0;

            FP2 = temp7;
        }

        /// <summary>
        /// Like CalcF_12a, but the FF contribution to HA is FF2 times the cosine factor, and HR
        /// sums FP2, FK2 and FF2.
        /// </summary>
        private void CalcF_13a(int type)
        {
            double temp1, temp2, temp3, temp4, temp5, temp6, temp7;
            double L1 = pipes[0].XHTemp;

            double l1, l2;

            double FQ = bra.Fr;
            double k1, k2;

            double dR, dE;

            double alfag, ang;

            double temp;

            double zz1, zz2;

            double ug1, ug2;

            double umin1, umin2;

            l1 = pipes[0].L;       //入口段(m)
            l2 = pipes[1].L;       //A段(m)

            alfag = RunPipeBase.PipeBase.SJPre;

            ang = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            zz1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            zz2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;

            ug1 = PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;

            if (type == 0)
            {
                k1 = pipes[0].BCQG.Kx;
                k2 = pipes[1].BCQG.Kx;
                temp1 = pipes[0].BCQG.A;
                temp2 = pipes[1].BCQG.A;
            }
            else
            {
                k1 = pipes[0].BCQH.Kx;
                k2 = pipes[1].BCQH.Kx;
                temp1 = pipes[0].BCQH.A;
                temp2 = pipes[1].BCQH.A;
            }

            dR = alfa * (t1 - L1) * l1;
            dE = alfa * (t1 - L1) * l2;

            FP1 = 0;

            FP2 = alfag * temp2 * 0.001;

            FK1 = dR * k1 * 0.001;

            FK2 = dE * k2 * 0.001;

            temp1 = FK1;

            //计算水平位移
            temp = FK2 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平冷位移的较大值给temp3
            temp3 = Math.Max(temp1, temp);
            //取较小值给temp7
            temp7 = Math.Min(temp1, temp);

            FF1 = zz1 * umin1 * l1 * ug1 * 0.001;
            FF2 = zz2 * umin2 * l2 * ug1 * 0.001;

            temp = FF2 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平滑动摩擦力的较大值temp4
            temp4 = Math.Max(temp, FF1);
            //取较小值temp5
            temp5 = Math.Min(temp, FF1);

            //计算y方向冷拉伸时水平方向的等效力
            temp6 = FF2 * Math.Cos((180 - ang) * Math.PI / 180);
            //计算x方向水平方向等效力
            temp5 = temp3 - 0.5 * temp7;

            //计算y方向垂直方向的等效力
            temp7 = FP2 * Math.Cos((180 - ang) * Math.PI / 180);

            // HA adds the thrust pair, the projected FP2 and the projected FF2.
            HA = temp5 + temp7 + temp6;

            // All three pipes[1] terms share one sine factor. For example, a sum of 3.5 at ang =
            // 120 gives about 3.03.
            HR = (FP2 + FK2 + FF2) * Math.Sin((180 - ang) * Math.PI / 180);

            HAS = SJXS * FP2 * Math.Cos((180 - ang) * Math.PI / 180);

            HRS = SJXS * FP2 * Math.Sin((180 - ang) * Math.PI / 180);

            // FP2 is replaced by its cosine projection, and HAS and HRS above already used the
            // original value.
            FP2 = temp7;
        }
        /// <summary>
        /// Like CalcF_12b, but FF2 enters HA unprojected and HR holds only the sine part of FK1.
        /// </summary>
        private void CalcF_13b(int type)
        {
            double temp1, temp2, temp3, temp4, temp5, temp6, temp7;
            double L1 = pipes[0].XHTemp;

            double l1, l2;

            double FQ = bra.Fr;
            double k1, k2;

            double dR, dE;

            double alfag, ang;

            double temp;

            double zz1, zz2;

            double ug1, ug2;

            double umin1, umin2;

            l1 = pipes[0].L;       //入口段(m)
            l2 = pipes[1].L;       //A段(m)

            alfag = RunPipeBase.PipeBase.SJPre;

            ang = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            zz1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            zz2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;

            ug1 = PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;

            if (type == 0)
            {
                k1 = pipes[0].BCQG.Kx;
                k2 = pipes[1].BCQG.Kx;
                temp1 = pipes[0].BCQG.A;
                temp2 = pipes[1].BCQG.A;
            }
            else
            {
                k1 = pipes[0].BCQH.Kx;
                k2 = pipes[1].BCQH.Kx;
                temp1 = pipes[0].BCQH.A;
                temp2 = pipes[1].BCQH.A;
            }

            dR = alfa * (t1 - L1) * l1;
            dE = alfa * (t1 - L1) * l2;

            FP1 = 0;

            FP2 = alfag * temp2 * 0.001;

            FK1 = dR * k1 * 0.001;

            FK2 = dE * k2 * 0.001;

            temp2 = FK1 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平冷位移的较大值给temp3
            temp3 = Math.Max(FK2, temp2);
            //取较小值给temp7
            temp7 = Math.Min(FK2, temp2);

            FF1 = zz1 * umin1 * l1 * ug1 * 0.001;
            FF2 = zz2 * umin2 * l2 * ug1 * 0.001;

            temp = FF1 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平滑动摩擦力的较大值temp4
            temp4 = Math.Max(temp, FF2);
            //取较小值temp5
            temp5 = Math.Min(temp, FF2);

            //计算y方向冷拉伸时水平方向的等效力
            temp6 = FF2;
            //计算x方向水平方向等效力
            temp5 = temp3 - 0.5 * temp7;

            //计算y方向垂直方向的等效力
            temp7 = FP2;

            HA = temp5 + temp7 + temp6;

            // Only FK1 contributes to HR in this form, with neither FF term nor FP2.
            HR = FK1 * Math.Sin((180 - ang) * Math.PI / 180);

            HAS = SJXS * FP2;

            HRS = 0;

            FP2 = temp7;
        }

        /// <summary>
        /// Layout 14 adds no FF term to HA because temp6 is zero. FP2 enters HA whole, yet HAS and
        /// HRS still split SJXS * FP2 by cosine and sine.
        /// </summary>
        private void CalcF_14a(int type)
        {
            double temp1, temp2, temp3, temp4, temp5, temp6, temp7;
            double L1 = pipes[0].XHTemp;

            double l1, l2;

            double FQ = bra.Fr;
            double k1, k2;

            double dR, dE;

            double alfag, ang;

            double temp;

            double zz1, zz2;

            double ug1, ug2;

            double umin1, umin2;

            l1 = pipes[0].L;       //入口段(m)
            l2 = pipes[1].L;       //A段(m)

            alfag = RunPipeBase.PipeBase.SJPre;

            ang = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            zz1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            zz2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;

            ug1 = PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;

            if (type == 0)
            {
                k1 = pipes[0].BCQG.Kx;
                k2 = pipes[1].BCQG.Kx;
                temp1 = pipes[0].BCQG.A;
                temp2 = pipes[1].BCQG.A;
            }
            else
            {
                k1 = pipes[0].BCQH.Kx;
                k2 = pipes[1].BCQH.Kx;
                temp1 = pipes[0].BCQH.A;
                temp2 = pipes[1].BCQH.A;
            }

            dR = alfa * (t1 - L1) * l1;
            dE = alfa * (t1 - L1) * l2;

            FP1 = 0;

            FP2 = alfag * temp2 * 0.001;

            FK1 = dR * k1 * 0.001;

            FK2 = dE * k2 * 0.001;

            temp1 = FK1;

            temp = FK2 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平冷位移的较大值给temp3
            temp3 = Math.Max(temp1, temp);
            //取较小值给temp7
            temp7 = Math.Min(temp1, temp);

            FF1 = zz1 * umin1 * l1 * ug1 * 0.001;
            FF2 = zz2 * umin2 * l2 * ug1 * 0.001;

            temp = FF2 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平滑动摩擦力的较大值给temp4
            temp4 = Math.Max(temp, FF1);
            //取较小值给temp5
            temp5 = Math.Min(temp, FF1);

            //计算y方向冷拉伸时水平方向的等效力
            temp6 = 0;
            //计算x方向水平方向等效力
            temp5 = temp3 - 0.5 * temp7;

            //计算y方向垂直方向的等效力
            temp7 = FP2;

            // HA is the thrust pair plus FP2, for example 0.09 + 0.48 = 0.57.
            HA = temp5 + temp7 + temp6;

            // HR is the sine part of FK2 alone.
            HR = FK2 * Math.Sin((180 - ang) * Math.PI / 180);

            HAS = SJXS * FP2 * Math.Cos((180 - ang) * Math.PI / 180);

            HRS = SJXS * FP2 * Math.Sin((180 - ang) * Math.PI / 180);

            // temp7 was set to FP2 without projection, so FP2 keeps its value here, unlike
            // CalcF_11a.
            FP2 = temp7;
        }
        /// <summary>
        /// Like CalcF_14a with FK1 as the projected thrust. HR is the sine part of FK1, HAS is SJXS
        /// * FP2, and HRS is zero.
        /// </summary>
        private void CalcF_14b(int type)
        {
            double temp1, temp2, temp3, temp4, temp5, temp6, temp7;
            double L1 = pipes[0].XHTemp;

            double l1, l2;

            double FQ = bra.Fr;
            double k1, k2;

            double dR, dE;

            double alfag, ang;

            double temp;

            double zz1, zz2;

            double ug1, ug2;

            double umin1, umin2;

            l1 = pipes[0].L;       //入口段(m)
            l2 = pipes[1].L;       //A段(m)

            alfag = RunPipeBase.PipeBase.SJPre;

            ang = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            zz1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            zz2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;

            ug1 = PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;

            if (type == 0)
            {
                k1 = pipes[0].BCQG.Kx;
                k2 = pipes[1].BCQG.Kx;
                temp1 = pipes[0].BCQG.A;
                temp2 = pipes[1].BCQG.A;
            }
            else
            {
                k1 = pipes[0].BCQH.Kx;
                k2 = pipes[1].BCQH.Kx;
                temp1 = pipes[0].BCQH.A;
                temp2 = pipes[1].BCQH.A;
            }

            dR = alfa * (t1 - L1) * l1;
            dE = alfa * (t1 - L1) * l2;

            FP1 = 0;

            FP2 = alfag * temp2 * 0.001;

            FK1 = dR * k1 * 0.001;

            FK2 = dE * k2 * 0.001;

            temp2 = FK1 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平冷位移的较大值给temp3
            temp3 = Math.Max(FK2, temp2);
            //取较小值给temp7
            temp7 = Math.Min(FK2, temp2);

            FF1 = zz1 * umin1 * l1 * ug1 * 0.001;
            FF2 = zz2 * umin2 * l2 * ug1 * 0.001;

            temp = FF1 * Math.Cos((180 - ang) * Math.PI / 180);

            //取水平滑动摩擦力的较大值给temp4
            temp4 = Math.Max(temp, FF2);
            //取较小值给temp5
            temp5 = Math.Min(temp, FF2);

            //计算y方向冷拉伸时水平方向的等效力
            temp6 = 0;
            //计算x方向水平方向等效力
            temp5 = temp3 - 0.5 * temp7;

            //计算y方向垂直方向的等效力
            temp7 = FP2;

            // HA is the thrust pair plus FP2. The FF terms are computed and stored in FF1 and FF2
            // but do not enter HA.
            HA = temp5 + temp7 + temp6;

            // Only FK1 feeds HR, through the sine factor.
            HR = FK1 * Math.Sin((180 - ang) * Math.PI / 180);

            HAS = SJXS * FP2;

            HRS = 0;

            // FP2 keeps the value computed from SJPre and A.
            FP2 = temp7;
        }
    }
}
