/*
 * Computes HA, HR, HAS and HRS for the node named by nodeNum, with one private method for each
 * case from 5a to 9b. Every method reads the first entries of pipes, the node angle from
 * Calnode.PipeNodes, a DN-matched ZZ from PipeBaseTQ.PipeTQs, and shared values from
 * RunPipeBase.PipeBase and bra. It then overwrites the instance fields FP1, FP2, FK2, FF1 and FF2
 * before combining them. Two forces are merged by keeping the larger and subtracting 0.5 or 0.7 of
 * the smaller, and terms are projected by the cosine or sine of 180 minus the node angle in
 * degrees. The fields alfa, t1, SJXS, bra, pipes and nodeNum must be set before a call, and the
 * results are read from the fields afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaVel
{
   public partial class piperun
    {
        /// <summary>
        /// Case 5a takes the first pipe's terms whole and projects the second pipe's terms. P pairs
        /// FF1 with the projected FF2 using 0.7, Q pairs Fc1 with the projected FK2 using 0.5, and
        /// HA adds the full FP1 to both.
        /// </summary>
        private void CalcF_5a(int type)
        {
            // XHTemp of the first pipe is the value subtracted from t1 in delta_l below.
            double xht=pipes[0].XHTemp;
            double l1 = pipes[0].L;
            double l2 = pipes[1].L;
            double Fr = bra.Fr;
            double pre = RunPipeBase.PipeBase.SJPre;
            // The node is found by name, and ToList()[0] takes the first match. If no node carries
            // nodeNum, it throws ArgumentOutOfRangeException.
            double angle = (Calnode.PipeNodes.Where(u => u.name == nodeNum)).ToList()[0].angle;
            // ZZ comes from the first table row whose DN equals the pipe's DN. A DN missing from
            // PipeBaseTQ.PipeTQs throws in the same way.
            double z1= PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double z2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2= bra.umin2;
            double cox1 ;
            double cox2;
            double A1 ;
            double Fc1;
            // type 0 takes Kx, A and Fc from BCQG, and any other value takes them from BCQH.
            if (type==0)
            {
                 cox1 = pipes[0].BCQG.Kx;
                cox2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;
                 Fc1 = pipes[0].BCQG.Fc;
            }
            else
            {
                cox1 = pipes[0].BCQH.Kx;
                cox2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
                Fc1 = pipes[0].BCQH.Fc;
            }
            double afl = alfa;
            double treal = t1;
            // The second pipe's length change is alfa × (t1 − XHTemp) × l2. For example, alfa
            // 1.2e-5, t1 120, XHTemp 20 and l2 50 give 1.2e-5 × 100 × 50 = 0.06. A t1 below XHTemp
            // makes it, and so FK2, negative.
            double delta_l = afl * (treal - xht) * l2;
            // FP1 is SJPre times the first pipe's A, scaled by 0.001. The field is written here
            // and read again below before its last assignment.
            FP1 = pre * A1 * 0.001;
            FP2 = 0;
            // FK2 scales delta_l by the second pipe's Kx and 0.001, so it grows linearly with the
            // temperature difference and with l2.
            FK2 = delta_l * cox2 * 0.001;
            // The cosine of (180 − angle) degrees is 1 at angle 180, about 0 at angle 90 and 0.5
            // at angle 120. Below 90 degrees it turns negative.
            double FL1_1 = FK2 * Math.Cos((180 - angle) * Math.PI / 180);
            // Q_1 and Q_2 are the larger and smaller of Fc1 and the projected FK2.
            double Q_1 = Math.Max(Fc1, FL1_1);
            double Q_2 = Math.Min(Fc1, FL1_1);
            // FF1 multiplies the DN-matched ZZ, bra.umin1, l1 and g, scaled by 0.001. FF2 below
            // does the same for the second pipe with umin2 and l2.
            FF1 = z1 * umin1 * l1 * g * 0.001;

            FF2 = z2 * umin2 * l2 * g * 0.001;
            double FL1_2 = FF2 * Math.Cos((180 - angle) * Math.PI / 180);
            double P_1 = Math.Max(FL1_2, FF1);
            double P_2 = Math.Min(FL1_2, FF1);
            // The larger term counts in full and the smaller at 0.7, so P_1 10 and P_2 4 give P =
            // 10 − 2.8 = 7.2. Q uses 0.5, so Q_1 8 and Q_2 2 give 7.
            double P = P_1 - 0.7 * P_2;
            double Q = Q_1 - 0.5 * Q_2;
            double P_max = FP1;
            HA = Q + P_max + P;
            // HR takes only the second pipe's FF2 and FK2 under sin(180 − angle), which is 1 at
            // angle 90 and 0 at angle 180.
            HR = (FF2 + FK2) * Math.Sin((180 - angle) * Math.PI / 180);
            // HAS is FP1 scaled by SJXS with no angle factor, and HRS is zero.
            HAS = SJXS * FP1;
            HRS = 0;
            // FP1 keeps its full value here, while 5b, 6b and 7b replace it with its cosine part.
            FP1 = P_max;

        }
        /// <summary>
        /// Case 5b reverses 5a: FK2 enters whole while the first pipe's Fc1, FF1 and FP1 are
        /// projected. In this case P uses 0.5, Q uses 0.7, and HR collects the sine parts of FP1,
        /// FF1 and Fc1.
        /// </summary>
        private void CalcF_5b(int type)
        {

            double xht = pipes[0].XHTemp;
            double l1 = pipes[0].L;
            double l2 = pipes[1].L;
            double Fr = bra.Fr;
            double pre = RunPipeBase.PipeBase.SJPre;
            double angle = (Calnode.PipeNodes.Where(u => u.name == nodeNum)).ToList()[0].angle;
            double z1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double z2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double cox1 ;
            double cox2;
            double A1;
            double Fc1 ;
            if (type == 0)
            {
                 cox1 = pipes[0].BCQG.Kx;
                cox2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;
                 Fc1 = pipes[0].BCQG.Fc;
            }
            else
            {
                cox1 = pipes[0].BCQH.Kx;
                cox2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
                Fc1 = pipes[0].BCQH.Fc;
            }
            double afl = alfa;
            double treal = t1;
            double delta_l = afl * (treal - xht) * l2;
            FP1 = pre * A1 * 0.001;
            FP2 = 0;
            FK2 = delta_l * cox2 * 0.001;
            // Fc1 is projected here; at angle 120, Fc1 6 gives FL2_1 3, which is then paired with
            // FK2.
            double FL2_1 = Fc1 * Math.Cos((180 - angle) * Math.PI / 180);
            double P_1 = Math.Max(FK2, FL2_1);
            double P_2 = Math.Min(FK2, FL2_1);
            FF1 = z1 * umin1 * l1 * g * 0.001;

            FF2 = z2 * umin2 * l2 * g * 0.001;
            // The projected FF1 is paired with the whole FF2 at 0.7, so FL2_2 5 and FF2 3 give Q =
            // 5 − 2.1 = 2.9.
            double FL2_2 = FF1 * Math.Cos((180 - angle) * Math.PI / 180);
            double Q_1 = Math.Max(FL2_2, FF2);
            double Q_2 = Math.Min(FL2_2, FF2);
            double Q = Q_1 - 0.7 * Q_2;
            double P = P_1 - 0.5 * P_2;
            // F_P1_y is the cosine part of FP1, which HA adds to P and Q.
            double F_P1_y = FP1 * Math.Cos((180 - angle) * Math.PI / 180);
            HA = P + F_P1_y + Q;
            // HR, HAS and HRS use the full FP1 computed above, so they must be evaluated before
            // FP1 is overwritten on the last line.
            HR = (FP1 + FF1 + Fc1) * Math.Sin((180 - angle) * Math.PI / 180);
            HAS = SJXS * FP1 * Math.Cos((180 - angle) * Math.PI / 180);
            HRS = SJXS * FP1 * Math.Sin((180 - angle) * Math.PI / 180);
            // After 5b, FP1 holds FP1 × cos(180 − angle), not SJPre × A × 0.001.
            FP1 = F_P1_y;

        }
        /// <summary>
        /// Case 6a follows 5a, except that P is FF1 alone and HR keeps only the sine part of FK2.
        /// </summary>
        private void CalcF_6a(int type)
        {
           
            double xht = pipes[0].XHTemp;
            double l1 = pipes[0].L;
            double l2 = pipes[1].L;
            double Fr = bra.Fr;

            double pre = RunPipeBase.PipeBase.SJPre;
            double angle = (Calnode.PipeNodes.Where(u => u.name == nodeNum)).ToList()[0].angle;
            double z1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double z2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double cox1;
            double cox2;
            double A1;
            double Fc1;
            if (type == 0)
            {
                 cox1 = pipes[0].BCQG.Kx;
                cox2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;
                 Fc1 = pipes[0].BCQG.Fc;
            }
            else
            {
                 cox1 = pipes[0].BCQH.Kx;
                cox2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
                Fc1 = pipes[0].BCQH.Fc;
            }
            double afl = alfa;
            double treal = t1;
            double delta_l = afl * (treal - xht) * l2;
            FP1 = pre * A1 * 0.001;
            FP2 = 0;
            FK2 = delta_l * cox2 * 0.001;
            double FL1_1 = FK2 * Math.Cos((180 - angle) * Math.PI / 180);
            double Q_1 = Math.Max(Fc1, FL1_1);
            double Q_2 = Math.Min(Fc1, FL1_1);
            FF1 = z1 * umin1 * l1 * g * 0.001;

            FF2 = z2 * umin2 * l2 * g * 0.001;
            double FL1_2 = FF2 * Math.Cos((180 - angle) * Math.PI / 180);
            double P_1 = Math.Max(FL1_2, FF1);
            double P_2 = Math.Min(FL1_2, FF1);
            // P takes FF1 whole with no pairing, so HA does not depend on FF2 in this case.
            double P = FF1;
            double Q = Q_1 - 0.5 * Q_2;
            double P_max = FP1;
            HA = Q + P_max + P;
            // At angle 90, HR equals FK2.
            HR = FK2 * Math.Sin((180 - angle) * Math.PI / 180);
            HAS = SJXS * FP1;
            // HRS is zero as in 5a, and FP1 stays at its full value.
            HRS = 0;
            FP1 = P_max;
        }
        /// <summary>
        /// Case 6b follows 5b, except that Q is the projected FF1 alone instead of a pairing with
        /// FF2.
        /// </summary>
        private void CalcF_6b(int type)
        {

            double xht = pipes[0].XHTemp;
            double l1 = pipes[0].L;
            double l2 = pipes[1].L;
            double Fr = bra.Fr;
            double pre = RunPipeBase.PipeBase.SJPre;
            double angle =(Calnode.PipeNodes.Where(u => u.name == nodeNum)).ToList()[0].angle;
            double z1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double z2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double cox1;
            double cox2;
            double A1 ;
            double Fc1 ;
            if (type == 0)
            {
                cox1 = pipes[0].BCQG.Kx;
                cox2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;
                Fc1 = pipes[0].BCQG.Fc;
            }
            else
            {
                 cox1 = pipes[0].BCQH.Kx;
                cox2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
                Fc1 = pipes[0].BCQH.Fc;
            }
            double afl = alfa;
            double treal = t1;
            double delta_l = afl * (treal - xht) * l2;
            FP1 = pre * A1 * 0.001;
            FP2 = 0;
            FK2 = delta_l * cox2 * 0.001;
            double FL2_1 = Fc1 * Math.Cos((180 - angle )*Math.PI/180);
            double P_1 = Math.Max(FK2, FL2_1);
            double P_2 = Math.Min(FK2, FL2_1);
            FF1 = z1 * umin1 * l1 * g * 0.001;

            FF2 = z2 * umin2 * l2 * g * 0.001;
            double FL2_2 = FF1 * Math.Cos((180 - angle )*Math.PI/180);
            double Q_1 = Math.Max(FL2_2, FF2);
            double Q_2 = Math.Min(FL2_2, FF2);
            // Q = FF1 × cos(180 − angle), so at angle 90 both Q and F_P1_y are about zero and HA
            // is close to P.
            double Q = FL2_2;
            double P = P_1 - 0.5 * P_2;
            double F_P1_y = FP1 * Math.Cos((180 - angle)*Math.PI/180);
            HA = P + F_P1_y + Q;
            // HR sums FP1, FF1 and Fc1 before the sine factor, and FP1 here still holds its
            // unprojected value.
            HR = (FP1 + FF1 + Fc1) * Math.Sin((180 - angle)* Math.PI / 180);
            HAS = SJXS * FP1 * Math.Cos((180 - angle) * Math.PI / 180);
            HRS = SJXS * FP1 * Math.Sin((180 - angle) * Math.PI / 180);
            // FP1 is replaced by its cosine part, as in 5b.
            FP1 = F_P1_y;

        }
        /// <summary>
        /// Case 7a follows 5a, except that P is the projected FF2 alone, so FF1 is written to its
        /// field but does not enter HA.
        /// </summary>
        private void CalcF_7a(int type)
        {
            double xht = pipes[0].XHTemp;
            double l1 = pipes[0].L;
            double l2 = pipes[1].L;
            double Fr = bra.Fr;
            double pre = RunPipeBase.PipeBase.SJPre;
            double angle = (Calnode.PipeNodes.Where(u => u.name == nodeNum)).ToList()[0].angle;
            double z1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double z2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double cox1;
            double cox2;
            double A1 ;
            double Fc1;
            if (type == 0)
            {
                cox1 = pipes[0].BCQG.Kx;
                cox2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;
                Fc1 = pipes[0].BCQG.Fc;
            }
            else
            {
                 cox1 = pipes[0].BCQH.Kx;
                cox2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
                Fc1 = pipes[0].BCQH.Fc;
            }
            double afl = alfa;
            double treal = t1;
            double delta_l = afl * (treal - xht) * l2;
            FP1 = pre * A1 * 0.001;
            FP2 = 0;
            FK2 = delta_l * cox2 * 0.001;
            double FL1_1 = FK2 * Math.Cos((180 - angle) * Math.PI / 180);
            double Q_1 = Math.Max(Fc1, FL1_1);
            double Q_2 = Math.Min(Fc1, FL1_1);
            FF1 = z1 * umin1 * l1 * g * 0.001;

            FF2 = z2 * umin2 * l2 * g * 0.001;
            double FL1_2 = FF2 * Math.Cos((180 - angle) * Math.PI / 180);
            double P_1 = Math.Max(FL1_2, FF1);
            double P_2 = Math.Min(FL1_2, FF1);
            // P = FL1_2, so FF2 4 at angle 120 gives P 2.
            double P = FL1_2;
            double Q = Q_1 - 0.5 * Q_2;
            double P_max = FP1;
            HA = Q + P_max + P;
            // HR matches 5a, combining FF2 and FK2 under the sine factor.
            HR = (FF2 + FK2) * Math.Sin((180 - angle) * Math.PI / 180);
            HAS = SJXS * FP1;
            HRS = 0;
            FP1 = P_max;
        }
        /// <summary>
        /// Case 7b follows 5b, except that Q is FF2 taken whole and HR leaves out FF1.
        /// </summary>
        private void CalcF_7b(int type)
        {
            double xht = pipes[0].XHTemp;
            double l1 = pipes[0].L;
            double l2 = pipes[1].L;
            double Fr = bra.Fr;
            double pre = RunPipeBase.PipeBase.SJPre;
            double angle = (Calnode.PipeNodes.Where(u => u.name == nodeNum)).ToList()[0].angle;
            double z1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double z2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double cox1;
            double cox2;
            double A1 ;
            double Fc1 ;
            if (type == 0)
            {
                cox1 = pipes[0].BCQG.Kx;
                cox2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;
                Fc1 = pipes[0].BCQG.Fc;
            }
            else
            {
                 cox1 = pipes[0].BCQH.Kx;
                cox2= pipes[1].BCQH.Kx;
                 A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
                Fc1 = pipes[0].BCQH.Fc;
            }
            double afl = alfa;
            double treal = t1;
            double delta_l = afl * (treal - xht) * l2;
            FP1 = pre * A1 * 0.001;
            FP2 = 0;
            FK2 = delta_l * cox2 * 0.001;
            double FL2_1 = Fc1 * Math.Cos((180 - angle) * Math.PI / 180);
            double P_1 = Math.Max(FK2, FL2_1);
            double P_2 = Math.Min(FK2, FL2_1);
            FF1 = z1 * umin1 * l1 * g * 0.001;

            FF2 = z2 * umin2 * l2 * g * 0.001;
            double FL2_2 = FF1 * Math.Cos((180 - angle) * Math.PI / 180);
            double Q_1 = Math.Max(FL2_2, FF2);
            double Q_2 = Math.Min(FL2_2, FF2);
            // FF2 enters Q without any cosine factor.
            double Q = FF2;
            double P = P_1 - 0.5 * P_2;
            double F_P1_y = FP1 * Math.Cos((180 - angle) * Math.PI / 180);
            HA = P + F_P1_y + Q;
            // HR holds only FP1 and Fc1 under the sine factor, and FP1 here is still unprojected.
            HR = (FP1 + Fc1) * Math.Sin((180 - angle) * Math.PI / 180);
            HAS = SJXS * FP1 * Math.Cos((180 - angle) * Math.PI / 180);
            HRS = SJXS * FP1 * Math.Sin((180 - angle) * Math.PI / 180);
            // From here on, FP1 holds its cosine part.
            FP1 = F_P1_y;
        }
        /// <summary>
        /// Case 8a follows 5a with P set to zero, so neither FF1 nor FF2 enters HA or HR, though
        /// both fields are still written.
        /// </summary>
        private void CalcF_8a(int type)
        {
            double xht = pipes[0].XHTemp;
            double l1 = pipes[0].L;
            double l2 = pipes[1].L;
            double Fr = bra.Fr;
            double pre = RunPipeBase.PipeBase.SJPre;
            double angle = (Calnode.PipeNodes.Where(u => u.name == nodeNum)).ToList()[0].angle;
            double z1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double z2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double cox1;
            double cox2;
            double A1 ;
            double Fc1 ;
            if (type == 0)
            {
                cox1 = pipes[0].BCQG.Kx;
                cox2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;
                Fc1 = pipes[0].BCQG.Fc;
            }
            else
            {
                 cox1 = pipes[0].BCQH.Kx;
                cox2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
                Fc1 = pipes[0].BCQH.Fc;
            }
            double afl = alfa;
            double treal = t1;
            double delta_l = afl * (treal - xht) * l2;
            FP1 = pre * A1 * 0.001;
            FP2 = 0;
            FK2 = delta_l * cox2 * 0.001;
            double FL1_1 = FK2 * Math.Cos((180 - angle) * Math.PI / 180);
            double Q_1 = Math.Max(Fc1, FL1_1);
            double Q_2 = Math.Min(Fc1, FL1_1);
            FF1 = z1 * umin1 * l1 * g * 0.001;

            FF2 = z2 * umin2 * l2 * g * 0.001;
            double FL1_2 = FF2 * Math.Cos((180 - angle) * Math.PI / 180);
            double P_1 = Math.Max(FL1_2, FF1);
            double P_2 = Math.Min(FL1_2, FF1);
            // With P zero, HA = Q + FP1. For example, Fc1 5, projected FK2 2 and FP1 3 give Q = 5
            // − 1 = 4 and HA = 7.
            double P = 0;
            double Q = Q_1 - 0.5 * Q_2;
            double P_max = FP1;
            HA = Q + P_max + P;
            // HR is the sine part of FK2 alone.
            HR = FK2 * Math.Sin((180 - angle) * Math.PI / 180);
            HAS = SJXS * FP1;
            HRS = 0;
            FP1 = P_max;
        }
        /// <summary>
        /// Case 8b departs from 5b: it projects FK2 rather than Fc1, keeps FP1 whole in HA, HAS and
        /// FP1, and takes HRS from Fc1.
        /// </summary>
        private void CalcF_8b(int type)
        {
            double xht = pipes[0].XHTemp;
            double l1 = pipes[0].L;
            double l2 = pipes[1].L;
            double Fr = bra.Fr;
            double pre = RunPipeBase.PipeBase.SJPre;
            double angle = (Calnode.PipeNodes.Where(u => u.name == nodeNum)).ToList()[0].angle;
            double z1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double z2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double cox1;
            double cox2;
            double A1 ;
            double Fc1;
            if (type == 0)
            {
                cox1= pipes[0].BCQG.Kx;
                cox2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;
                Fc1 = pipes[0].BCQG.Fc;
            }
            else
            {
                 cox1 = pipes[0].BCQH.Kx;
                cox2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
                Fc1 = pipes[0].BCQH.Fc;
            }
            double afl = alfa;
            double treal = t1;
            double delta_l = afl * (treal - xht) * l2;
            FP1 = pre * A1 * 0.001;
            FP2 = 0;
            FK2 = delta_l * cox2 * 0.001;
            // Here the cosine factor scales FK2, and Fc1 enters P_1 and P_2 whole.
            double FL2_1 = FK2 * Math.Cos((180 - angle )*Math.PI/180);
            double P_1 = Math.Max(Fc1, FL2_1);
            double P_2 = Math.Min(Fc1, FL2_1);
            FF1 = z1 * umin1 * l1 * g * 0.001;

            FF2 = z2 * umin2 * l2 * g * 0.001;
            double FL2_2 = FF1 * Math.Cos((180 - angle) * Math.PI / 180);
            double Q_1 = Math.Max(FL2_2, FF2);
            double Q_2 = Math.Min(FL2_2, FF2);
            // With Q zero, HA = P + FP1.
            double Q = 0;
            double P = P_1 - 0.5 * P_2;
            // F_P1_y carries no angle factor, so the last assignment leaves FP1 unchanged.
            double F_P1_y = FP1;
            HA = P + F_P1_y + Q;
            HR = (FP1 + Fc1) * Math.Sin((180 - angle )*Math.PI/180);
            HAS = SJXS * FP1;
            // HRS scales the sine part of Fc1, not FP1, by SJXS.
            HRS = SJXS * Fc1 * Math.Sin((180 - angle) * Math.PI / 180);
            FP1 = F_P1_y;
        }
        /// <summary>
        /// Case 9a uses the caller's FEA in place of Fc1 and drops FP1. It reads a third pipe, so
        /// pipes must hold at least three entries or the index throws.
        /// </summary>
        private void CalcF_9a(int type,double FEA, double FER)
        {
            double xht = pipes[0].XHTemp;
            double l1 = pipes[0].L;
            double l2 = pipes[1].L;
            // Half of the third pipe's length is added to the second pipe's length in FF2.
            double l3 = pipes[2].L;
            double Fr = bra.Fr;
            double pre = RunPipeBase.PipeBase.SJPre;
            double angle =(Calnode.PipeNodes.Where(u => u.name == nodeNum)).ToList()[0].angle;
            double z1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double z2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double cox1 ;
            double cox2;
            if (type == 0)
            {
                 cox1 = pipes[0].BCQG.Kx;
                cox2 = pipes[1].BCQG.Kx;
                double A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;
            }
            else
            {
                 cox1 = pipes[0].BCQH.Kx;
                cox2 = pipes[1].BCQH.Kx;
                double A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
            }
            double afl = alfa;
            double treal = t1;
            double delta_l = afl * (treal - xht) * l2;
            // FP1 is zero in this case, so HA has no SJPre term and HAS and HRS are zero.
            FP1 = 0;
            FP2 = 0;
            FK2 = delta_l * cox2 * 0.001;
            double FL1_1 = FK2 * Math.Cos((180 - angle)*Math.PI/180);
            // FEA is paired with the projected FK2 at 0.5, so FEA 6 and FL1_1 2 give Q = 5.
            double Q_1 = Math.Max(FEA, FL1_1);
            double Q_2 = Math.Min(FEA, FL1_1);
            FF1 = z1 * umin1 * l1 * g * 0.001;

            // FF2 uses l2 + 0.5 × l3, so l2 40 and l3 20 give a length of 50.
            FF2 = z2 * umin2 * (l2 + 0.5 * l3) * g * 0.001;
            double FL1_2 = FF2 * Math.Cos((180 - angle) * Math.PI / 180);
            double P_1 = Math.Max(FL1_2, FF1);
            double P_2 = Math.Min(FL1_2, FF1);
            // P pairs the projected FF2 with the whole FF1 at 0.7, as in 5a.
            double P = P_1 - 0.7 * P_2;
            double Q = Q_1 - 0.5 * Q_2;
            double P_max = 0;
            HA = Q + P_max + P;
            // HR is the sine part of FF2 and FK2.
            HR = (FF2 + FK2) * Math.Sin((180 - angle )* Math.PI / 180);
            HAS =0;
            HRS = 0;
        }
        /// <summary>
        /// Case 9b keeps 9a's FEA pairing, FF2 length and zero FP1, but projects FF1 instead of FF2
        /// and adds the caller's FER to HR.
        /// </summary>
        private void CalcF_9b(int type, double FEA, double FER)
        {
            double xht = pipes[0].XHTemp;
            double l1 = pipes[0].L;
            double l2 = pipes[1].L;
            double l3 = pipes[2].L;
            double Fr = bra.Fr;
            double pre = RunPipeBase.PipeBase.SJPre;
            double angle = (Calnode.PipeNodes.Where(u => u.name == nodeNum)).ToList()[0].angle;
            double z1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double z2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double g = RunPipeBase.PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double cox1 ;
            double cox2;
            if (type == 0)
            {
                 cox1 = pipes[0].BCQG.Kx;
                cox2 = pipes[1].BCQG.Kx;
                double A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;
            }
            else
            {
                 cox1 = pipes[0].BCQH.Kx;
                cox2 = pipes[1].BCQH.Kx;
                double A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
            }
            double afl = alfa;
            double treal = t1;
            double delta_l = afl * (treal - xht) * l2;
            FP1 = 0;
            FP2 = 0;
            FK2 = delta_l * cox2 * 0.001;
            double FL1_1 = FK2 * Math.Cos((180 - angle) * Math.PI / 180);
            double Q_1 = Math.Max(FEA, FL1_1);
            double Q_2 = Math.Min(FEA, FL1_1);
            FF1 = z1 * umin1 * l1 * g * 0.001;

            FF2 = z2 * umin2 * (l2 + 0.5 * l3) * g * 0.001;
            // Here FF1 is projected and FF2 enters whole, the reverse of 9a.
            double FL1_2 = FF1 * Math.Cos((180 - angle) * Math.PI / 180);
            double P_1 = Math.Max(FL1_2, FF2);
            double P_2 = Math.Min(FL1_2, FF2);
            double P = P_1 - 0.7 * P_2;
            double Q = Q_1 - 0.5 * Q_2;
            double P_max = 0;
            HA = Q + P_max + P;
            // HR is FF1's sine part plus FER as given. For example, FF1 4 at angle 120 with FER 1
            // gives about 4 × 0.866 + 1 = 4.46.
            HR = FF1 * Math.Sin((180 - angle) * Math.PI / 180)+FER;
            HAS = 0;
            HRS = 0;
        }

    }
}
