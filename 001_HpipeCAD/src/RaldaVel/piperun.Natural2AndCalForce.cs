/*
 * Computes support loads where two pipe legs meet at a node. Each method works out friction loads
 * on legs 0 and 1, projects one of them through the node's angle, and combines the result with the
 * FER and FEA inputs into the HA and HR fields, setting HAS and HRS to zero. The two methods
 * differ only in which leg gets projected. CalForce holds load values as plain public fields.
 */
using static RaldaVel.RunPipeBase;
using System;
using System.Linq;

namespace RaldaVel
{
    public partial class piperun
    {
        /// <summary>
        /// 第2类计算ZZ， type:0代表冷态，1代表热态
        /// </summary>
        private void CalcZ_2a(int type, double FER1, double FER2, double FEA1, double FEA2)
        {
            double temp = pipes[0].XHTemp;
            double a = pipes[0].L;
            double b = pipes[1].L;
            double c = pipes[2].L;
            double d = pipes[3].L;
            double Bracketf = bra.Fr;
            double pre = PipeBase.SJPre;
            // The node angle and both ZZ values come from the first match via ToList()[0], which
            // throws ArgumentOutOfRangeException if no entry matches. The method also needs at
            // least four entries in pipes.
            double angle = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double FFR1;
            double FFR2;
            double g = PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double Kx1, Kx2, A1, A2;
            if (type == 0)
            {
                Kx1 = pipes[0].BCQG.Kx;
                Kx2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                A2 = pipes[1].BCQG.A;
            }
            else
            {
                Kx1 = pipes[0].BCQH.Kx;
                Kx2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                A2 = pipes[1].BCQH.A;
            }
            // The friction load is ZZ times umin times the leg length plus half the next length,
            // times g, divided by 1000. For example, ZZ1=100, umin1=0.3, a=4 and c=2 give
            // 100*0.3*5*9.81/1000 = 1.4715.
            double FF1 = ZZ1 * umin1 * (a + 0.5 * c) * g / 1000;
            double FF2 = ZZ2 * umin2 * (b + 0.5 * d) * g / 1000;
            // With angle=120, the projection factor is cos(60°)=0.5. If FF2=4 and FF1=3, the
            // projected value is 2, so maxF=3, FFR2=2 and FFR1=3-0.7*2=1.6.
            double maxF = Math.Max(FF2 * Math.Cos((180 - angle) * Math.PI / 180), FF1);
            FFR2 = Math.Min(FF2 * Math.Cos((180 - angle) * Math.PI / 180), FF1);
            FFR1 = maxF - 0.7 * FFR2;
            // The larger FEA counts in full and the smaller one at half. For example, FEA1=3 and
            // FEA2=2 give FFR1+3-1.
            HA = FFR1 + Math.Max(FEA1, FEA2) - 0.5 * Math.Min(FEA1, FEA2);
            // At angle=180 the sine is 0, so HR reduces to FER1+FER2. At angle=90 the full FF2 is
            // added.
            HR = FER1 + FER2 + FF2 * Math.Sin((180 - angle) * Math.PI / 180);
            HAS = 0;
            HRS = 0;
        }
        private void CalcZ_2b(int type, double FER1, double FER2, double FEA1, double FEA2)
        {
            double temp = pipes[0].XHTemp;
            double a = pipes[0].L;
            double b = pipes[1].L;
            double c = pipes[2].L;
            double d = pipes[3].L;
            double Bracketf = bra.Fr;
            double pre = PipeBase.SJPre;
            double angle = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            double FFR1;
            double FFR2;
            double g = PipeBase.g;
            double umin1 = bra.umin1;
            double umin2 = bra.umin2;
            double Kx1, Kx2, A1, A2;
            if (type == 0)
            {
                Kx1 = pipes[0].BCQG.Kx;
                Kx2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                A2 = pipes[1].BCQG.A;
            }
            else
            {
                Kx1 = pipes[0].BCQH.Kx;
                Kx2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                A2 = pipes[1].BCQH.A;
            }
            double FF1 = ZZ1 * umin1 * (a + 0.5 * c) * g / 1000;
            double FF2 = ZZ2 * umin2 * (b + 0.5 * d) * g / 1000;
            // This mirrors CalcZ_2a with the legs swapped: FF1 is projected through the angle and
            // compared against FF2.
            double maxF = Math.Max(FF1 * Math.Cos((180 - angle) * Math.PI / 180), FF2);
            FFR2 = Math.Min(FF1 * Math.Cos((180 - angle) * Math.PI / 180), FF2);
            FFR1 = maxF - 0.7 * FFR2;
            HA = FFR1 + Math.Max(FEA1, FEA2) - 0.5 * Math.Min(FEA1, FEA2);
            // Here the sine component comes from FF1 rather than FF2.
            HR = FER1 + FER2 + FF1 * Math.Sin((180 - angle) * Math.PI / 180);
            HAS = 0;
            HRS = 0;
        }
    }
    /// <summary>
    /// Groups load values in three parallel sets with no suffix, suffix 1 and suffix 2, plus FP, FK
    /// and FF pairs. It has no behaviour of its own.
    /// </summary>
    public class CalForce
    {
        public double FP1;
        public double FP2;
        public double FK1;
        public double FK2;
        public double FF1;
        public double FF2;
        public double HA;
        public double HR;
        public double HAS;
        public double HRS;
        public double HA1;
        public double HR1;
        public double HAS1;
        public double HRS1;

        public double HA2;
        public double HR2;
        public double HAS2;
        public double HRS2;
    }
}
