/*
 * Computes the HA, HR, HAS and HRS result fields for the numbered two- and three-clamp cases, with
 * one private method per case and per mirrored a/b variant. Every method reads per-pipe values
 * from pipes, bra.umin1 and bra.umin2, and the static g and SJPre from RunPipeBase.PipeBase. It
 * picks the BCQG set when type is 0 and the BCQH set otherwise, and builds the FP1/FP2 and FF1/FF2
 * terms. These terms are combined with the cosine and sine of (180 − Angle) degrees and written to
 * instance fields; cases 26 and 27 also fill per-pipe fields. Callers must set Angle, SJXS, bra
 * and pipes first and read the fields before the next call overwrites them.
 */
using System;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using System.Data.SQLite;

namespace RaldaVel
{
    public partial class piperun
    {
        /// <summary>
        /// 3根管夹
        /// 情况10 a 管道一个有位移一个无位移 
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_10a(int type)
        {
            // These locals are recomputed on every call; only the shared fields (FP1, FF1, HA and
            // so on) carry results out, so nothing here depends on a previous call.
            double Al, L2, QAbr1, L1,
                A, Fc1, Fc2, Q1, Q2, U1max, U2max;
            // g and SJPre come from the static RunPipeBase.PipeBase, so both pipes use the same
            // values.
            double g = RunPipeBase.PipeBase.g;
            // umin1 belongs to pipes[0] and feeds FF1; umin2 belongs to pipes[1] and feeds FF2.
            // pipes must therefore hold at least two entries.
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;

            // There is no range check: 0 picks the BCQG values for both pipes, and any other
            // integer, negatives included, falls through to BCQH.
            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                // The alfa and t1 fields are overwritten from pipes[0] only and do not enter any
                // value computed in this method.
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;
            Q2 = pipes[1].Q;


            // FP1 is SJPre × A of pipes[0], scaled by 0.001. For example, SJPre 1.6 and A 2000
            // give 1.6 × 2000 × 0.001 = 3.2.
            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            // FF1 is Q × umin × L × g × 0.001. For example, Q 50, umin 0.3, L 6 and g 9.81 give 50
            // × 0.3 × 6 × 9.81 × 0.001 ≈ 0.883.
            FF1 = Q1 * U1max * L1 * g * 0.001;
            FF2 = Q2 * U2max * L2 * g * 0.001;




            // cos((180 − Angle)°) equals −cos(Angle°). Angle 120 gives 0.5, Angle 90 gives about
            // 0, and an Angle below 90 gives a negative factor, so the projected FF2 can go
            // negative and Max then picks FF1.
            double tem0 = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double max = Math.Max(tem0, FF1);
            double min = Math.Min(tem0, FF1);
            // th is the larger of the two terms minus 0.7 times the smaller. With FF1 0.883 and
            // tem0 0.5, th = 0.883 − 0.35 = 0.533; if the smaller term is negative, th exceeds the
            // larger one.
            double th = max - 0.7 * min;

            // HA takes whichever is larger: pipes[0]'s FP1 + Fc1 taken directly, or pipes[1]'s FP2
            // + Fc2 projected by the cosine. th is then added on top.
            HA = Math.Max(FP1 + Fc1, (FP2 + Fc2) * Math.Cos((180 - Angle) * Math.PI / 180)) + th;
            // Only pipes[1] contributes here, through sin((180 − Angle)°) = sin(Angle°). At Angle
            // 90 the full sum counts; at Angle 180 the factor is about 0.
            HR = (FP2 + Fc2 + FF2) * Math.Sin((180 - Angle) * Math.PI / 180);

            // HAS and HRS use only the FP terms scaled by SJXS; Fc and FF are left out, unlike in
            // HA and HR.
            HAS = SJXS * Math.Max(FP1, FP2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        /// <summary>
        /// 3根管夹
        /// 情况10 b 管道一个有位移一个无位移 
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_10b(int type)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Fc2, Q1, Q2, U1max, U2max;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;
            Q2 = pipes[1].Q;

            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            FF1 = Q1 * U1max * L1 * g * 0.001;
            FF2 = Q2 * U2max * L2 * g * 0.001;

            // Mirror of case 10a: here FF1 of pipes[0] is projected by the cosine and compared
            // with FF2 taken directly.
            double tem0 = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double max = Math.Max(tem0, FF2);
            double min = Math.Min(tem0, FF2);
            double th = max - 0.7 * min;

            // The cosine now applies to pipes[0]'s FP1 + Fc1, while pipes[1]'s FP2 + Fc2 counts in
            // full.
            HA = Math.Max((FP1 + Fc1) * Math.Cos((180 - Angle) * Math.PI / 180), FP2 + Fc2) + th;
            // In this variant HR comes from pipes[0] alone, and FF1 is included in the projected
            // sum.
            HR = (FP1 + Fc1 + FF1) * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS = SJXS * Math.Max(FP1 * Math.Cos((180 - Angle) * Math.PI / 180), FP2);
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        /// <summary>
        /// 3根管夹
        /// 情况13  a 管道两个有位移 为一组
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_13a(int type)
        {
            double  Al, L2, QAbr1, L1,
                A, Fc1, Fc2, Q1, Q2, U1max, U2max;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;
            Q2 = pipes[1].Q;

            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            FF1 = Q1 * U1max * L1 * g * 0.001;
            FF2 = Q2 * U2max * L2 * g * 0.001;


            // Unlike case 10, both FF terms are added in full rather than through the 0.7 max/min
            // reduction. With FF1 0.883, FF2 1.0 and Angle 120, the addition is 0.883 + 0.5 =
            // 1.383.
            HA = Math.Max(FP1 + Fc1, (FP2 + Fc2) * Math.Cos((180 - Angle) * Math.PI / 180)) +
                FF1 + FF2 * Math.Cos((180 - Angle) * Math.PI / 180);
            HR = (FP2 + Fc2 + FF2) * Math.Sin((180 - Angle) * Math.PI / 180);

            // The HAS and HRS formulas match case 10a: SJXS times the larger FP term, and SJXS
            // times the sine-projected FP2.
            HAS = SJXS * Math.Max(FP1, FP2 * Math.Cos((180 - Angle) * Math.PI / 180));
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        /// <summary>
        /// 3根管夹
        /// 情况13  b 管道两个有位移 为一组
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_13b(int type)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Fc2, Q1, Q2, U1max, U2max;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;
            Q2 = pipes[1].Q;

            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            FF1 = Q1 * U1max * L1 * g * 0.001;
            FF2 = Q2 * U2max * L2 * g * 0.001;


            // Mirror of 13a: FF2 counts in full and FF1 is projected, matching the swapped Max
            // arguments.
            HA = Math.Max((FP1 + Fc1) * Math.Cos((180 - Angle) * Math.PI / 180), FP2 + Fc2) +
                FF2 + FF1 * Math.Cos((180 - Angle) * Math.PI / 180);
            // HR takes pipes[0]'s FP1 + Fc1 + FF1 through the sine, the reverse of 13a.
            HR = (FP1 + Fc1 + FF1) * Math.Sin((180 - Angle) * Math.PI / 180);

            HAS = SJXS * Math.Max(FP1 * Math.Cos((180 - Angle) * Math.PI / 180), FP2);
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        /// <summary>
        /// 3根管夹
        /// 情况14 a 管道一个有位移 低添一端  管道二有位移 因摩擦力添 两端  
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_14a(int type, double FEA, double FER)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Q1, Q2, U1max, U2max, L3, Fc3;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            // This case reads pipes[2], so pipes needs a third entry or the indexing throws.
            L3 = pipes[2].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                // In this method Fc3 holds pipes[0]'s Fc and the local Fc1 holds pipes[1]'s Fc.
                // Only Fc3 enters HA.
                Fc3 = pipes[0].BCQG.Fc;
                Fc1 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc3 = pipes[0].BCQH.Fc;
                Fc1 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;
            Q2 = pipes[1].Q;

            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            FF1 = Q1 * U1max * L1 * g * 0.001;
            // FF2 spans L2 plus half of L3. For example, L2 4 and L3 6 give an effective length of
            // 7. HA below adds FP1, the cosine-projected FF2, Fc3 and the caller's FEA; HR adds
            // FER to the sine-projected FF2.
            FF2 = Q2 * U2max * (L2 + 0.5 * L3) * g * 0.001;

            //叠加管夹
            HA = FP1 + FF2 * Math.Cos((180 - Angle) * Math.PI / 180) + Fc3 + FEA;


            //管夹可能收到3个方向的力
            HR = FER + FF2 * Math.Sin((180 - Angle) * Math.PI / 180);


            // HAS keeps only FP1 scaled by SJXS, without projection, because pipes[0] is taken
            // along the HA direction here.
            HAS = SJXS * FP1;
            // HRS is fixed at zero in this variant, not derived from any FP term.
            HRS = 0;
        }
        /// <summary>
        /// 3根管夹
        /// 情况14 b 管道一个有位移 一端  管道二有位移 因摩擦力添 一端  
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_14b(int type, double FEA, double FER)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Q1, Q2, U1max, U2max, L3, Fc3;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            // As in 14a, pipes must hold at least three entries for L3.
            L3 = pipes[2].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc3 = pipes[0].BCQG.Fc;
                Fc1 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc3 = pipes[0].BCQH.Fc;
                Fc1 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;
            Q2 = pipes[1].Q;

            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            FF1 = Q1 * U1max * L1 * g * 0.001;
            // FF2 again uses L2 + 0.5 × L3. In the HA sum below, FF2 counts in full while FP1 and
            // Fc3 are each multiplied by the cosine; HR adds FER to the sine of FP1 + Fc3.
            FF2 = Q2 * U2max * (L2 + 0.5 * L3) * g * 0.001;

            //叠加管夹
            HA = FP1 * Math.Cos((180 - Angle) * Math.PI / 180) + FF2 +
                Fc3 * Math.Cos((180 - Angle) * Math.PI / 180) + FEA;


            //管夹可能收到3个方向的力
            HR = FER + (FP1 + Fc3) * Math.Sin((180 - Angle) * Math.PI / 180);


            // Both HAS and HRS derive from FP1, split by the cosine and sine of (180 − Angle)°. At
            // Angle 120 they become 0.5 × and 0.866 × SJXS × FP1.
            HAS = SJXS * FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        /// <summary>
        /// 3根管夹
        /// 情况17 a 管道一个有位移 一端  管道二有位移 因摩擦力添 一端  
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_17a(int type, double FEA, double FER)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Q1, Q2, U1max, U2max, L3, th, Fc3;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            // pipes[2] supplies L3 here, so three entries are required.
            L3 = pipes[2].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc3 = pipes[0].BCQG.Fc;
                Fc1 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc3 = pipes[0].BCQH.Fc;
                Fc1 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;
            Q2 = pipes[1].Q;

            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            FF1 = Q1 * U1max * L1 * g * 0.001;
            FF2 = Q2 * U2max * (L2 + 0.5 * L3) * g * 0.001;

            // As in case 10a, the cosine-projected FF2 is paired with FF1 before the max/min
            // reduction.
            double tem0 = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double max = Math.Max(tem0, FF1);
            double min = Math.Min(tem0, FF1);
            // th replaces the plain FF sum of case 14a: HA below is FP1 + th + Fc3 + FEA, and HR
            // is FER plus the sine-projected FF2.
            th = max - 0.7 * min;

            //叠加管夹
            HA = FP1 + th + Fc3 + FEA;


            //管夹可能收到3个方向的力
            HR = FER + FF2 * Math.Sin((180 - Angle) * Math.PI / 180);


            // HAS and HRS match 14a: SJXS × FP1 along HA, and zero for HRS.
            HAS = SJXS * FP1;
            HRS = 0;
        }

        /// <summary>
        /// 3根管夹
        /// 情况17 b 管道一个有位移 一端  管道二有位移 因摩擦力添 一端  
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_17b(int type, double FEA, double FER)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Q1, Q2, U1max, U2max, L3, th, Fc3;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            // pipes[2] is read here as well, so pipes needs three entries.
            L3 = pipes[2].L;

         

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc3 = pipes[0].BCQG.Fc;
                Fc1 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc3 = pipes[0].BCQH.Fc;
                Fc1 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;
            Q2 = pipes[1].Q;

            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            FF1 = Q1 * U1max * L1 * g * 0.001;
            FF2 = Q2 * U2max * (L2 + 0.5 * L3) * g * 0.001;

            // Mirror of 17a: FF1 is projected and FF2 is taken directly before th is formed.
            double tem0 = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double max = Math.Max(tem0, FF2);
            double min = Math.Min(tem0, FF2);
            // Below, HA projects FP1 and Fc3 by the cosine and adds th and FEA; HR adds FER to the
            // sine of FP1 + Fc3 + FF1.
            th = max - 0.7 * min;

            //叠加管夹
            HA = FP1 * Math.Cos((180 - Angle) * Math.PI / 180) + th + Fc3 * Math.Cos((180 - Angle) * Math.PI / 180) + FEA;


            //管夹可能收到3个方向的力
            HR = FER + (FP1 + Fc3 + FF1) * Math.Sin((180 - Angle) * Math.PI / 180);


            // The same cosine/sine split of SJXS × FP1 as in 14b.
            HAS = SJXS * FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
        }
        /// <summary>
        /// 
        /// 情况20 a 管道两个有位移 一个有预加载 两端   
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_20a(int type, double FEA, double FER)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Fc2, Q1, Q2, U1max, U2max, L3;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            // L3 from pipes[2] is added to pipes[0]'s length in this case, not to pipes[1]'s.
            L3 = pipes[2].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;//第一根管为预加载
            Q2 = pipes[1].Q;

            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            // FF1 now spans L1 + 0.5 × L3 and FF2 uses L2 alone, the reverse of cases 14 and 17.
            FF1 = Q1 * U1max * (L1 + 0.5 * L3) * g * 0.001;
            FF2 = Q2 * U2max * L2 * g * 0.001;

            //叠加管夹
            HA = (FP2 + Fc2) * Math.Cos((180 - Angle) * Math.PI / 180) + FF1 + FEA;


            //管夹可能收到3个方向的力
            HR = FER + (FP2 + Fc2) * Math.Sin((180 - Angle) * Math.PI / 180);


            // HA below is the cosine-projected FP2 + Fc2 plus FF1 and FEA, and HR is FER plus the
            // sine of FP2 + Fc2. HAS and HRS split SJXS × FP2 the same way.
            HAS = SJXS * FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

        }
        /// <summary>
        /// 
        /// 情况20 b  
        /// </summary>
        /// <param name="type">持续或可变 
        private void CalcT_20b(int type, double FEA, double FER)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Fc2, Q1, Q2, U1max, U2max, L3;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            // Three pipes are required because L3 is read from pipes[2].
            L3 = pipes[2].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;//第一根管为预加载
            Q2 = pipes[1].Q;

            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            // FF1 again includes half of L3.
            FF1 = Q1 * U1max * (L1 + 0.5 * L3) * g * 0.001;
            FF2 = Q2 * U2max * L2 * g * 0.001;

            double tem0 = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double max = Math.Max(tem0, FF2);
            double min = Math.Min(tem0, FF2);

            //叠加管夹
            HA = FF1 * Math.Cos((180 - Angle) * Math.PI / 180) + FP2 + Fc2 + FEA;


            //管夹可能收到3个方向的力
            HR = FER + (FF1) * Math.Sin((180 - Angle) * Math.PI / 180);


            // HA above adds the cosine-projected FF1 to FP2 + Fc2 + FEA, and HR is FER plus the
            // sine of FF1 alone. HAS keeps SJXS × FP2 and HRS is zero.
            HAS = SJXS * FP2;
            HRS = 0;
        }
        /// <summary>
        /// 
        /// 情况23 a 管道两个有位移 一个有预加载 两端   
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_23a(int type, double FEA, double FER)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Fc2, Q1, Q2, U1max, U2max, L3, th;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            // pipes[2] supplies L3, so pipes must hold three entries.
            L3 = pipes[2].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;//第一根管为预加载
            Q2 = pipes[1].Q;

            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            FF1 = Q1 * U1max * (L1 + 0.5 * L3) * g * 0.001;
            FF2 = Q2 * U2max * L2 * g * 0.001;

            double tem0 = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double max = Math.Max(tem0, FF1);
            double min = Math.Min(tem0, FF1);
            // The 0.7 max/min reduction pairs the cosine-projected FF2 with FF1, which includes
            // the half-L3 length. HA below adds th to the projected FP2 + Fc2 and FEA.
            th = max - 0.7 * min;

            //叠加管夹
            HA = (FP2 + Fc2) * Math.Cos((180 - Angle) * Math.PI / 180) + th + FEA;


            //管夹可能收到3个方向的力
            HR = FER + (FP2 + Fc2) * Math.Sin((180 - Angle) * Math.PI / 180);


            // The same SJXS × FP2 cosine/sine split as in 20a.
            HAS = SJXS * FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

        }
        /// <summary>
        /// 
        /// 情况23 b  
        /// </summary>
        /// <param name="type">持续或可变 
        private void CalcT_23b(int type, double FEA, double FER)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Fc2, Q1, Q2, U1max, U2max, L3;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;
            // As with the other cases that take FEA and FER, L3 comes from pipes[2].
            L3 = pipes[2].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;//第一根管为预加载
            Q2 = pipes[1].Q;

            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;
            FF1 = Q1 * U1max * (L1 + 0.5 * L3) * g * 0.001;
            FF2 = Q2 * U2max * L2 * g * 0.001;

            double tem0 = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double max = Math.Max(tem0, FF2);
            double min = Math.Min(tem0, FF2);
            // th pairs the cosine-projected FF1 with FF2. HA below is th + FP2 + Fc2 + FEA, and HR
            // is FER plus the sine of FF1.
            double th = max - 0.7 * min;

            //叠加管夹
            HA = th + FP2 + Fc2 + FEA;


            //管夹可能收到3个方向的力
            HR = FER + (FF1) * Math.Sin((180 - Angle) * Math.PI / 180);


            // HAS is SJXS × FP2 taken directly, and HRS is zero, as in 20b.
            HAS = SJXS * FP2;
            HRS = 0;


        }
        /// <summary>
        /// 两根管夹
        /// 情况26 a 管道一个有位移 一个无位移
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_26a(int type)
        {
            // Two-clamp case: besides HA and HR, this method fills the per-pipe fields HA1, HR1,
            // HA2 and HR2 and the scaled HAS, HRS, HAS1 and HAS2.
            double Al, L2, QAbr1, L1,
                A, Fc1, Fc2, Fm1, Q1, Q2, U1max, U2max, th, dt1, dt2;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;
            Q2 = pipes[1].Q;


            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;

            // Here the FP terms, not the FF terms, are set against each other: FP2 is projected by
            // the cosine.
            double tem0 = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);

            dt2 = Math.Max(FP1, tem0);
            dt1 = Math.Min(FP1, tem0);

            // dt is the absolute difference of FP1 and the projected FP2. With FP1 3.2, FP2 2.0
            // and Angle 120, tem0 = 1.0 and dt = 2.2.
            double dt = dt2 - dt1;

            FF1 = Q1 * U1max * L1 * g * 0.001;
            FF2 = Q2 * U2max * L2 * g * 0.001;
            // Fm1 is FF2 projected by the cosine; FF1 does not enter HA in this variant.
            Fm1 = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);

            double tem1 = Fc2 * Math.Cos((180 - Angle) * Math.PI / 180);

            double max = Math.Max(Fc1, tem1);
            double min = Math.Min(Fc1, tem1);
            // The 0.7 reduction is applied to the Fc terms here. With Fc1 1.0 and the projected
            // Fc2 0.4, th = 1.0 − 0.28 = 0.72.
            th = max - 0.7 * min;

            // HA sums the three parts: the FP difference dt, the projected FF2 and th.
            HA = dt + Fm1 + th;
            HR = (FP2 + FF2 + Fc2) * Math.Sin((180 - Angle) * Math.PI / 180);

            // The per-pipe values take each pipe's own sums with no angle factor, and their radial
            // fields are set to zero.
            HA1 = FP1 + Fc1;
            HR1 = 0;
            HA2 = FP2 + FF2 + Fc2;
            HR2 = 0;
            // HAS scales dt rather than a single FP term, so equal projected FP values give zero.
            HAS = SJXS * dt;
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// 两根管夹
        /// 情况26 b 管道一个有位移 一个无位移
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_26b(int type)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Fc2, Fm1, Q1, Q2, U1max, U2max, th, dt1, dt2;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;
            Q2 = pipes[1].Q;


            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;

            // Mirror of 26a: FP1 is projected and set against FP2.
            double tem0 = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);

            dt2 = Math.Max(FP2, tem0);
            dt1 = Math.Min(FP2, tem0);

            double dt = dt2 - dt1;

            FF1 = Q1 * U1max * L1 * g * 0.001;
            FF2 = Q2 * U2max * L2 * g * 0.001;
            // Unlike 26a, FF2 enters HA in full, with no cosine.
            Fm1 = FF2;

            double tem1 = Fc1 * Math.Cos((180 - Angle) * Math.PI / 180);

            double max = Math.Max(Fc2, tem1);
            double min = Math.Min(Fc2, tem1);
            // th pairs Fc2 with the cosine-projected Fc1.
            th = max - 0.7 * min;

            HA = dt + Fm1 + th;
            // HR uses pipes[0]'s FP1 + Fc1 through the sine and carries no FF term.
            HR = (FP1 + Fc1) * Math.Sin((180 - Angle) * Math.PI / 180);

            HA1 = FP1 + Fc1;
            HR1 = 0;
            // The per-pipe fields are computed exactly as in 26a, so only HA, HR and HRS differ
            // between the two variants.
            HA2 = FP2 + FF2 + Fc2;
            HR2 = 0;
            HAS = SJXS * dt;
            HRS = SJXS * FP1 * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// 两根管夹
        /// 情况27 a 管道一个有位移 一个无位移
        /// </summary>
        /// <param name="type">持续或可变
        private void CalcT_27a(int type)
        {
            double Al, L2, QAbr1, L1,
                A, Fc1, Fc2, Fm1, Q1, Q2, U1max, U2max, th, dt1, dt2;
            double g = RunPipeBase.PipeBase.g;
            U1max = bra.umin1;
            U2max = bra.umin2;
            L1 = pipes[0].L;
            L2 = pipes[1].L;

            if (type == 0)//持续
            {
                Al = pipes[0].BCQG.A;
                QAbr1 = pipes[1].BCQG.A;
                alfa = pipes[0].GSPZXS;
                t1 = pipes[0].GSTemp;
                Fc1 = pipes[0].BCQG.Fc;
                Fc2 = pipes[1].BCQG.Fc;
            }
            else//可变
            {
                Al = pipes[0].BCQH.A;
                QAbr1 = pipes[1].BCQH.A;
                alfa = pipes[0].HSPZXS;
                t1 = pipes[0].HSTemp;
                Fc1 = pipes[0].BCQH.Fc;
                Fc2 = pipes[1].BCQH.Fc;
            }

            A = RunPipeBase.PipeBase.SJPre;
            Q1 = pipes[0].Q;
            Q2 = pipes[1].Q;


            FP1 = A * Al * 0.001;
            FP2 = A * QAbr1 * 0.001;

            double tem0 = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);

            dt2 = Math.Max(FP1, tem0);
            dt1 = Math.Min(FP1, tem0);

            double dt = dt2 - dt1;

            FF1 = Q1 * U1max * L1 * g * 0.001;
            FF2 = Q2 * U2max * L2 * g * 0.001;
            // This case feeds FF1 of pipes[0] into HA, while case 26a uses the projected FF2.
            Fm1 = FF1;

            double tem1 = Fc2 * Math.Cos((180 - Angle) * Math.PI / 180);

            double max = Math.Max(Fc1, tem1);
            double min = Math.Min(Fc1, tem1);
            // th reduces the Fc pair exactly as in 26a.
            th = max - 0.7 * min;
            HA = dt + Fm1 + th;
            // HR projects pipes[1]'s FP2 + Fc2 and leaves out the FF terms.
            HR = (FP2 + Fc2) * Math.Sin((180 - Angle) * Math.PI / 180);

            // FF1 moves into HA1 and out of HA2, the reverse of case 26.
            HA1 = FP1 + Fc1 + FF1;
            HR1 = 0;
            HA2 = FP2 + Fc2;
            HR2 = 0;
            // HAS, HRS, HAS1 and HAS2 follow the same formulas as in 26a.
            HAS = SJXS * dt;
            HRS = SJXS * FP2 * Math.Sin((180 - Angle) * Math.PI / 180);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
    }
}
