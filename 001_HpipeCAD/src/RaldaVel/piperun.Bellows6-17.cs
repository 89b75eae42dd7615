/*
 * Computes the result fields HA, HR, HAS and HRS for a node that joins two pipe sections (three in
 * the 14 and 17 cases), with one method per numbered case. Each method reads lengths and the
 * temperature from pipes, the node angle from Calnode.PipeNodes by nodeNum, and the per-DN ZZ
 * factor from PipeBaseTQ. It reads Kx and A from BCQG or BCQH, as chosen by type, then builds FP,
 * FK and FF force terms, projects some of them onto the node angle and combines them with maxima.
 * Each method also overwrites some of the shared fields FP1, FP2, FK1, FK2, FF1 and FF2, so those
 * fields hold the terms of whichever method ran last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RaldaVel
{
    public partial class piperun
    {
        /// <summary>
        /// A type of 0 reads Kx and A from BCQG, and any other value reads them from BCQH. pipes
        /// needs at least two entries. The first pipe's pressure and FK terms are projected onto
        /// the node angle, and the second pipe's FF2 is added to HA unprojected.
        /// </summary>
        void Calc_6b(int type)
        {
            double Lx1, Lx2, Fkx1, Fkx2, A1, A2, d;
            double t2, strLdir, ZZ, ZZ2, g, umin1, umin2, FPx1, FPx2, fr;
            t2 = pipes[0].XHTemp;
            Lx1 = pipes[0].L;
            Lx2 = pipes[1].L;
            fr = bra.Fr;
            d = RunPipeBase.PipeBase.SJPre;
            // The first node whose name equals nodeNum supplies the angle in degrees. ToList()[0]
            // throws ArgumentOutOfRangeException when no node matches. The DN lookups below work
            // the same way: the first table row with a matching DN wins, and a DN missing from
            // PipeTQs throws.
            strLdir = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;
            ZZ = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (type == 0)
            {
                A1 = pipes[0].BCQG.Kx;
                A2 = pipes[1].BCQG.Kx;
                FPx1 = pipes[0].BCQG.A;
                FPx2 = pipes[1].BCQG.A;
            }
            else
            {
                A1 = pipes[0].BCQH.Kx;
                A2 = pipes[1].BCQH.Kx;
                FPx1 = pipes[0].BCQH.A;
                FPx2 = pipes[1].BCQH.A;
            }
            // Both pipes use the same temperature difference, t1 - t2, with t2 taken from pipes[0]
            // only, so the two terms differ only by length. For example, alfa 0.000012, t1 - t2 =
            // 100 and L = 50 give 0.06.
            Fkx1 = alfa * (t1 - t2) * Lx1;
            Fkx2 = alfa * (t1 - t2) * Lx2;
            // The FP and FK terms are scaled by 0.001. For example, d = 1.6 and A = 500 give FP1 =
            // 0.8.
            FP1 = d * FPx1 * 0.001;
            FP2 = d * FPx2 * 0.001;
            // The angle enters as 180 - strLdir, converted to radians. At 120 degrees, cos 60° =
            // 0.5 and sin 60° ≈ 0.866. At 180 degrees, cos is 1 and sin is 0, so HR reduces to
            // max(0, fr) and HRS becomes 0. At 90 degrees, cos is about 0, so the projected terms
            // vanish.
            double ValueP1 = FP1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FK1 = Fkx1 * A1 * 0.001;
            FK2 = Fkx2 * A2 * 0.001;
            double ValueK1 = FK1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FF2 = ZZ2 * umin2 * Lx2 * g * 0.001;
            double FPx = FP1 + FK1;
            double FPy = FP2 + FK2;
            double FPxy = ValueP1 + ValueK1;
            // HA takes the larger of the projected first-pipe sum and the unprojected second-pipe
            // sum, then adds FF2 in full.
            HA = Math.Max(FPxy, FPy) + FF2;
            // fr serves as a lower bound on HR, so HR never drops below it, even when the sine
            // term is zero or negative.
            HR = Math.Max(FPx * Math.Sin((180 - strLdir) * Math.PI / 180), fr);
            // HAS and HRS use only the pressure terms, scaled by SJXS. Neither includes FK or
            // friction.
            HAS = SJXS * Math.Max(ValueP1, FP2);
            HRS = SJXS * FP1 * Math.Sin((180 - strLdir) * Math.PI / 180);
        }
        /// <summary>
        /// Mirrors Calc_6b: the second pipe's pressure and FK terms are projected instead of the
        /// first pipe's, and no friction term is computed. FF1 and FF2 are left unchanged, so they
        /// keep values from any earlier call.
        /// </summary>
        void Calc_8a(int type)
        {
            double Lx1, Lx2, Fkx1, Fkx2, A1, A2, d;
            double t2, strLdir, FPx1, FPx2, fr;
            t2 = pipes[0].XHTemp;
            Lx1 = pipes[0].L;
            Lx2 = pipes[1].L;
            fr = bra.Fr;
            d = RunPipeBase.PipeBase.SJPre;
            strLdir = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;
            if (type == 0)
            {
                A1 = pipes[0].BCQG.Kx;
                A2 = pipes[1].BCQG.Kx;
                FPx1 = pipes[0].BCQG.A;
                FPx2 = pipes[1].BCQG.A;
            }
            else
            {
                A1 = pipes[0].BCQH.Kx;
                A2 = pipes[1].BCQH.Kx;
                FPx1 = pipes[0].BCQH.A;
                FPx2 = pipes[1].BCQH.A;
            }
            Fkx1 = alfa * (t1 - t2) * Lx1;
            Fkx2 = alfa * (t1 - t2) * Lx2;
            FP1 = d * FPx1 * 0.001;
            FP2 = d * FPx2 * 0.001;
            double ValueP2 = FP2 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FK1 = Fkx1 * A1 * 0.001;
            FK2 = Fkx2 * A2 * 0.001;
            double ValueK2 = FK2 * Math.Cos((180 - strLdir) * Math.PI / 180);
            double FPx = FP1 + FK1;
            double FPy = FP2 + FK2;
            double FPxy = ValueP2 + ValueK2;
            // With FP1 = 0.8, FK1 = 0.2 and a projected second-pipe sum of 0.6, HA is max(0.6,
            // 1.0) = 1.0.
            HA = Math.Max(FPxy, FPx);
            // The sine part uses the second pipe's full sum, FPy, because that is the pipe set at
            // the node angle in this case.
            HR = Math.Max(FPy * Math.Sin((180 - strLdir) * Math.PI / 180), fr);
            HAS = SJXS * Math.Max(ValueP2, FP1);
            HRS = SJXS * FP2 * Math.Sin((180 - strLdir) * Math.PI / 180);
        }
        /// <summary>
        /// Same projection as Calc_6b, but the friction comes from the first pipe (FF1). FF1 is
        /// projected into HA and included in the sine part of HR.
        /// </summary>
        void Calc_8b(int type)
        {
            double Lx1, Lx2, Fkx1, Fkx2, A1, A2, d;
            double t2, strLdir, ZZ, ZZ2, g, umin1, umin2, FPx1, FPx2, fr;
            t2 = pipes[0].XHTemp;
            Lx1 = pipes[0].L;
            Lx2 = pipes[1].L;
            fr = bra.Fr;
            d = RunPipeBase.PipeBase.SJPre;
            strLdir = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;
            ZZ = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (type == 0)
            {
                A1 = pipes[0].BCQG.Kx;
                A2 = pipes[1].BCQG.Kx;
                FPx1 = pipes[0].BCQG.A;
                FPx2 = pipes[1].BCQG.A;
            }
            else
            {
                A1 = pipes[0].BCQH.Kx;
                A2 = pipes[1].BCQH.Kx;
                FPx1 = pipes[0].BCQH.A;
                FPx2 = pipes[1].BCQH.A;
            }
            Fkx1 = alfa * (t1 - t2) * Lx1;
            Fkx2 = alfa * (t1 - t2) * Lx2;
            FP1 = d * FPx1 * 0.001;
            FP2 = d * FPx2 * 0.001;
            double ValueP1 = FP1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FK1 = Fkx1 * A1 * 0.001;
            FK2 = Fkx2 * A2 * 0.001;
            double ValueK1 = FK1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            // The friction term is ZZ × umin1 × length × g × 0.001, using the ZZ row for
            // pipes[0].DN.
            FF1 = ZZ * umin1 * Lx1 * g * 0.001;
            double ValueF1 = FF1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            double FPy = FP2 + FK2;
            double FPxy = ValueP1 + ValueK1;
            HA = Math.Max(FPxy, FPy) + ValueF1;
            // FF1 is added before taking the sine, so friction also raises the candidate that is
            // compared against fr.
            HR = Math.Max((FP1 + FK1 + FF1) * Math.Sin((180 - strLdir) * Math.PI / 180), fr);
            HAS = SJXS * Math.Max(ValueP1, FP2);
            HRS = SJXS * FP1 * Math.Sin((180 - strLdir) * Math.PI / 180);
        }
        /// <summary>
        /// Computes friction for both pipes. The second pipe's pressure, FK and friction terms are
        /// projected, and the two friction values are combined rather than summed.
        /// </summary>
        void Calc_10a(int type)
        {
            double Lx1, Lx2, Fkx1, Fkx2, A1, A2, ZZ, ZZ2, d;
            double t2, strLdir, g, umin1, umin2, FPx1, FPx2, fr;
            t2 = pipes[0].XHTemp;
            Lx1 = pipes[0].L;
            Lx2 = pipes[1].L;
            fr = bra.Fr;
            d = RunPipeBase.PipeBase.SJPre;
            strLdir = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;
            ZZ = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (type == 0)
            {
                A1 = pipes[0].BCQG.Kx;
                A2 = pipes[1].BCQG.Kx;
                FPx1 = pipes[0].BCQG.A;
                FPx2 = pipes[1].BCQG.A;
            }
            else
            {
                A1 = pipes[0].BCQH.Kx;
                A2 = pipes[1].BCQH.Kx;
                FPx1 = pipes[0].BCQH.A;
                FPx2 = pipes[1].BCQH.A;
            }
            Fkx1 = alfa * (t1 - t2) * Lx1;
            Fkx2 = alfa * (t1 - t2) * Lx2;
            FP1 = d * FPx1 * 0.001;
            FP2 = d * FPx2 * 0.001;
            double ValueP2 = FP2 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FK1 = Fkx1 * A1 * 0.001;
            FK2 = Fkx2 * A2 * 0.001;
            double ValueK2 = FK2 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FF1 = ZZ * umin1 * Lx1 * g * 0.001;
            FF2 = ZZ2 * umin2 * Lx2 * g * 0.001;
            double ValueF2 = FF2 * Math.Cos((180 - strLdir) * Math.PI / 180);
            // The two friction values are combined as the larger minus 0.7 times the smaller. For
            // example, FF1 = 10 and ValueF2 = 4 give 10 - 2.8 = 7.2, and two equal values t give
            // 0.3t.
            double FF = Math.Max(FF1, ValueF2);
            double FFis = Math.Min(FF1, ValueF2);
            double FFx = FF - 0.7 * FFis;
            double FPx = FP1 + FK1;
            double FPy = ValueP2 + ValueK2;
            // The combined friction FFx is added on top of the larger of the unprojected
            // first-pipe sum and the projected second-pipe sum.
            HA = Math.Max(FPy, FPx) + FFx;
            // HR uses the second pipe's full sum, including FF2, before the sine and the fr floor.
            HR = Math.Max((FP2 + FK2 + FF2) * Math.Sin((180 - strLdir) * Math.PI / 180), fr);
            HAS = SJXS * Math.Max(FP1, ValueP2);
            HRS = SJXS * FP2 * Math.Sin((180 - strLdir) * Math.PI / 180);
        }
        /// <summary>
        /// Mirror of Calc_10a: the first pipe's pressure, FK and friction terms are projected, and
        /// the second pipe's are used in full.
        /// </summary>
        void Calc_10b(int type)
        {
            double Lx1, Lx2, Fkx1, Fkx2, A1, A2, ZZ, ZZ2, d;
            double t2, strLdir, g, umin1, umin2, FPx1, FPx2, fr;
            t2 = pipes[0].XHTemp;
            Lx1 = pipes[0].L;
            Lx2 = pipes[1].L;
            fr = bra.Fr;
            d = RunPipeBase.PipeBase.SJPre;
            strLdir = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;
            ZZ = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (type == 0)
            {
                A1 = pipes[0].BCQG.Kx;
                A2 = pipes[1].BCQG.Kx;
                FPx1 = pipes[0].BCQG.A;
                FPx2 = pipes[1].BCQG.A;
            }
            else
            {
                A1 = pipes[0].BCQH.Kx;
                A2 = pipes[1].BCQH.Kx;
                FPx1 = pipes[0].BCQH.A;
                FPx2 = pipes[1].BCQH.A;
            }
            Fkx1 = alfa * (t1 - t2) * Lx1;
            Fkx2 = alfa * (t1 - t2) * Lx2;
            FP1 = d * FPx1 * 0.001;
            FP2 = d * FPx2 * 0.001;
            double ValueP1 = FP1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FK1 = Fkx1 * A1 * 0.001;
            FK2 = Fkx2 * A2 * 0.001;
            double ValueK1 = FK1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FF1 = ZZ * umin1 * Lx1 * g * 0.001;
            FF2 = ZZ2 * umin2 * Lx2 * g * 0.001;
            // Despite its name, ValueF2 holds the projected FF1, the first pipe's friction, which
            // matches this method's projection of the first pipe.
            double ValueF2 = FF1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            double FF = Math.Max(FF2, ValueF2);
            double FFis = Math.Min(FF2, ValueF2);
            // This uses the same larger-minus-0.7-times-smaller rule as Calc_10a, applied to FF2
            // and the projected FF1.
            double FFx = FF - 0.7 * FFis;
            double FPx = FP2 + FK2;
            double FPy = ValueP1 + ValueK1;
            HA = Math.Max(FPy, FPx) + FFx;
            HR = Math.Max((FP1 + FK1 + FF1) * Math.Sin((180 - strLdir) * Math.PI / 180), fr);
            HAS = SJXS * Math.Max(FP2, ValueP1);
            HRS = SJXS * FP1 * Math.Sin((180 - strLdir) * Math.PI / 180);
        }
        /// <summary>
        /// Follows Calc_10a, but adds the two friction terms in full instead of discounting the
        /// smaller one. HR has no fr floor, so at 180 degrees HR is 0.
        /// </summary>
        void Calc_13a(int type)
        {
            double Lx1, Lx2, Fkx1, Fkx2, Ffx, A1, A2, ZZ, ZZ2, d;
            double t2, strLdir, g, umin1, umin2, FPx1, FPx2;
            t2 = pipes[0].XHTemp;
            Lx1 = pipes[0].L;
            Lx2 = pipes[1].L;
            d = RunPipeBase.PipeBase.SJPre;
            strLdir = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;
            ZZ = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (type == 0)
            {
                A1 = pipes[0].BCQG.Kx;
                A2 = pipes[1].BCQG.Kx;
                FPx1 = pipes[0].BCQG.A;
                FPx2 = pipes[1].BCQG.A;
            }
            else
            {
                A1 = pipes[0].BCQH.Kx;
                A2 = pipes[1].BCQH.Kx;
                FPx1 = pipes[0].BCQH.A;
                FPx2 = pipes[1].BCQH.A;
            }
            Fkx1 = alfa * (t1 - t2) * Lx1;
            Fkx2 = alfa * (t1 - t2) * Lx2;
            FP1 = d * FPx1 * 0.001;
            FP2 = d * FPx2 * 0.001;
            double ValueP2 = FP2 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FK1 = Fkx1 * A1 * 0.001;
            FK2 = Fkx2 * A2 * 0.001;
            double ValueK2 = FK2 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FF1 = ZZ * umin1 * Lx1 * g * 0.001;
            FF2 = ZZ2 * umin2 * Lx2 * g * 0.001;
            double ValueF2 = FF2 * Math.Cos((180 - strLdir) * Math.PI / 180);
            // The friction terms are summed, so FF1 = 10 and ValueF2 = 4 give 14 here, where
            // Calc_10a gives 7.2.
            Ffx = FF1 + ValueF2;


            double FPx = FP1 + FK1;
            double FPy = ValueP2 + ValueK2;
            HA = Math.Max(FPy, FPx) + Ffx;
            // HR is the bare projected sum with no lower bound; it becomes negative when the sine
            // of 180 - strLdir is negative.
            HR = (FP2 + FK2 + FF2) * Math.Sin((180 - strLdir) * Math.PI / 180);
            HAS = SJXS * Math.Max(FP1, ValueP2);
            HRS = SJXS * FP2 * Math.Sin((180 - strLdir) * Math.PI / 180);
        }
        /// <summary>
        /// Mirror of Calc_13a: the first pipe's terms are projected, FF2 is added in full, and HR
        /// again has no fr floor.
        /// </summary>
        void Calc_13b(int type)
        {
            double Lx1, Lx2, Fkx1, Fkx2, Ffx, A1, A2, ZZ, ZZ2, d;
            double t2, strLdir, g, umin1, umin2, FPx1, FPx2;
            t2 = pipes[0].XHTemp;
            Lx1 = pipes[0].L;
            Lx2 = pipes[1].L;
            d = RunPipeBase.PipeBase.SJPre;
            strLdir = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;
            ZZ = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (type == 0)
            {
                A1 = pipes[0].BCQG.Kx;
                A2 = pipes[1].BCQG.Kx;
                FPx1 = pipes[0].BCQG.A;
                FPx2 = pipes[1].BCQG.A;
            }
            else
            {
                A1 = pipes[0].BCQH.Kx;
                A2 = pipes[1].BCQH.Kx;
                FPx1 = pipes[0].BCQH.A;
                FPx2 = pipes[1].BCQH.A;
            }
            Fkx1 = alfa * (t1 - t2) * Lx1;
            Fkx2 = alfa * (t1 - t2) * Lx2;
            FP1 = d * FPx1 * 0.001;
            FP2 = d * FPx2 * 0.001;
            double ValueP1 = FP1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FK1 = Fkx1 * A1 * 0.001;
            FK2 = Fkx2 * A2 * 0.001;
            double ValueK1 = FK1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FF1 = ZZ * umin1 * Lx1 * g * 0.001;
            FF2 = ZZ2 * umin2 * Lx2 * g * 0.001;
            double ValueF1 = FF1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            // The friction terms are summed: FF2 plus the projected FF1.
            Ffx = FF2 + ValueF1;
            double FPx = FP2 + FK2;
            double FPy = ValueP1 + ValueK1;
            HA = Math.Max(FPy, FPx) + Ffx;
            // HR carries the first pipe's full sum through the sine with no floor.
            HR = (FP1 + FK1 + FF1) * Math.Sin((180 - strLdir) * Math.PI / 180);
            HAS = SJXS * Math.Max(FP2, ValueP1);
            HRS = SJXS * FP1 * Math.Sin((180 - strLdir) * Math.PI / 180);
        }
        /// <summary>
        /// FEA and FER come from the caller and enter HA and HR. pipes needs three entries because
        /// pipes[2].L is read. Only the first pipe's pressure and FK terms are used, unprojected,
        /// so FP2, FK2 and FF1 are not written here.
        /// </summary>
        void Calc_14a(int type, double FEA, double FER)
        {
            double Lx1, Lx2, Fkx1, Lx3, A1, A2, ZZ, ZZ2, d;
            double t2, strLdir, g, umin1, umin2, FPx1, FPx2, fr;
            t2 = pipes[0].XHTemp;
            Lx1 = pipes[0].L;
            Lx2 = pipes[1].L;
            Lx3 = pipes[2].L;
            fr = bra.Fr;
            d = RunPipeBase.PipeBase.SJPre;
            strLdir = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;
            ZZ = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (type == 0)
            {
                A1 = pipes[0].BCQG.Kx;
                A2 = pipes[1].BCQG.Kx;
                FPx1 = pipes[0].BCQG.A;
                FPx2 = pipes[1].BCQG.A;
            }
            else
            {
                A1 = pipes[0].BCQH.Kx;
                A2 = pipes[1].BCQH.Kx;
                FPx1 = pipes[0].BCQH.A;
                FPx2 = pipes[1].BCQH.A;
            }
            Fkx1 = alfa * (t1 - t2) * Lx1;
            FP1 = d * FPx1 * 0.001;
            FK1 = Fkx1 * A1 * 0.001;
            // The friction length is the second pipe's full length plus half the third. For
            // example, Lx2 = 40 and Lx3 = 20 give a length factor of 50.
            FF2 = ZZ2 * umin2 * (Lx2 + 0.5 * Lx3) * g * 0.001;
            double ValueP1 = FP1;
            double ValueK1 = FK1;
            double ValueF2 = FF2 * Math.Cos((180 - strLdir) * Math.PI / 180);
            double ValueF21 = FF2 * Math.Sin((180 - strLdir) * Math.PI / 180);
            // FK1 and FEA are treated as alternatives, not added together: only the larger one
            // counts toward HA.
            HA = ValueP1 + ValueF2 + Math.Max(ValueK1, FEA);
            // HR is the larger of fr and FER plus the sine share of FF2.
            HR = Math.Max(Convert.ToDouble(fr), FER + ValueF21);
            HAS = SJXS * ValueP1;
            // HRS is fixed at 0 in this case, and HAS uses FP1 without any angle projection.
            HRS = 0;
        }
        /// <summary>
        /// Like Calc_14a, but the first pipe's pressure and FK terms are split into cosine and sine
        /// parts. The cosine parts feed HA, and the sine parts feed HR and HRS, while FF2 is added
        /// to HA unprojected.
        /// </summary>
        void Calc_14b(int type, double FEA, double FER)
        {
            double Lx1, Lx2, Fkx1, Lx3, A1, A2, ZZ, ZZ2, d;
            double t2, strLdir, g, umin1, umin2, FPx1, FPx2, fr;
            t2 = pipes[0].XHTemp;
            Lx1 = pipes[0].L;
            Lx2 = pipes[1].L;
            Lx3 = pipes[2].L;
            fr = bra.Fr;
            d = RunPipeBase.PipeBase.SJPre;
            strLdir = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;
            ZZ = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (type == 0)
            {
                A1 = pipes[0].BCQG.Kx;
                A2 = pipes[1].BCQG.Kx;
                FPx1 = pipes[0].BCQG.A;
                FPx2 = pipes[1].BCQG.A;
            }
            else
            {
                A1 = pipes[0].BCQH.Kx;
                A2 = pipes[1].BCQH.Kx;
                FPx1 = pipes[0].BCQH.A;
                FPx2 = pipes[1].BCQH.A;
            }
            Fkx1 = alfa * (t1 - t2) * Lx1;
            FP1 = d * FPx1 * 0.001;
            double FPX1 = FP1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            double FPY1 = FP1 * Math.Sin((180 - strLdir) * Math.PI / 180);
            FK1 = Fkx1 * A1 * 0.001;
            double FKX1 = FK1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            double FKY1 = FK1 * Math.Sin((180 - strLdir) * Math.PI / 180);
            FF2 = ZZ2 * umin2 * (Lx2 + 0.5 * Lx3) * g * 0.001;
            // The larger of the projected FK1 and the caller's FEA is added to the projected FP1
            // and the full FF2.
            HA = FPX1 + FF2 + Math.Max(FKX1, FEA);
            // The sine parts of FP1 and FK1 are added to FER, and the total is compared against
            // fr.
            HR = Math.Max(fr, FER + FPY1 + FKY1);
            HAS = SJXS * FPX1;
            HRS = SJXS * FPY1;
        }
        /// <summary>
        /// Like Calc_14a, but the first pipe's friction FF1 is also computed and combined with the
        /// projected FF2, using the larger-minus-0.7-times-smaller rule.
        /// </summary>
        void Calc_17a(int type, double FEA, double FER)
        {
            double Lx1, Lx2, Fkx1, Lx3, A1, A2, ZZ, ZZ2, d;
            double t2, strLdir, g, umin1, umin2, FPx1, FPx2, fr;
            t2 = pipes[0].XHTemp;
            Lx1 = pipes[0].L;
            Lx2 = pipes[1].L;
            Lx3 = pipes[2].L;
            fr = bra.Fr;
            d = RunPipeBase.PipeBase.SJPre;
            strLdir = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;
            ZZ = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (type == 0)
            {
                A1 = pipes[0].BCQG.Kx;
                A2 = pipes[1].BCQG.Kx;
                FPx1 = pipes[0].BCQG.A;
                FPx2 = pipes[1].BCQG.A;
            }
            else
            {
                A1 = pipes[0].BCQH.Kx;
                A2 = pipes[1].BCQH.Kx;
                FPx1 = pipes[0].BCQH.A;
                FPx2 = pipes[1].BCQH.A;
            }
            Fkx1 = alfa * (t1 - t2) * Lx1;
            FP1 = d * FPx1 * 0.001;
            FK1 = Fkx1 * A1 * 0.001;
            FF1 = ZZ * umin1 * Lx1 * g * 0.001;
            FF2 = ZZ2 * umin2 * (Lx2 + 0.5 * Lx3) * g * 0.001;
            double ValueF2 = FF2 * Math.Cos((180 - strLdir) * Math.PI / 180);
            double ValueF21 = FF2 * Math.Sin((180 - strLdir) * Math.PI / 180);
            // With FF1 = 6 and ValueF2 = 5, FFx is 6 - 3.5 = 2.5.
            double FF = Math.Max(FF1, ValueF2);
            double FFis = Math.Min(FF1, ValueF2);
            double FFx = FF - 0.7 * FFis;
            HA = FP1 + FFx + Math.Max(FK1, FEA);
            // Only the sine share of FF2 is added to FER for HR. HRS is again fixed at 0.
            HR = Math.Max(fr, FER + ValueF21);
            HAS = SJXS * FP1;
            HRS = 0;
        }
        /// <summary>
        /// Mirror of Calc_17a: the first pipe's pressure, FK and friction terms are projected, and
        /// the unprojected FF2 is the partner in the friction combination.
        /// </summary>
        void Calc_17b(int type, double FEA, double FER)
        {
            double Lx1, Lx2, Fkx1, Lx3, A1, A2, ZZ, ZZ2, d;
            double t2, strLdir, g, umin1, umin2, FPx1, FPx2, fr;
            t2 = pipes[0].XHTemp;
            Lx1 = pipes[0].L;
            Lx2 = pipes[1].L;
            Lx3 = pipes[2].L;
            fr = bra.Fr;
            d = RunPipeBase.PipeBase.SJPre;
            strLdir = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;
            ZZ = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (type == 0)
            {
                A1 = pipes[0].BCQG.Kx;
                A2 = pipes[1].BCQG.Kx;
                FPx1 = pipes[0].BCQG.A;
                FPx2 = pipes[1].BCQG.A;
            }
            else
            {
                A1 = pipes[0].BCQH.Kx;
                A2 = pipes[1].BCQH.Kx;
                FPx1 = pipes[0].BCQH.A;
                FPx2 = pipes[1].BCQH.A;
            }
            Fkx1 = alfa * (t1 - t2) * Lx1;
            FP1 = d * FPx1 * 0.001;
            double FP1X = FP1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FK1 = Fkx1 * A1 * 0.001;
            double FK1X = FK1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            FF1 = ZZ * umin1 * Lx1 * g * 0.001;
            FF2 = ZZ2 * umin2 * (Lx2 + 0.5 * Lx3) * g * 0.001;
            double ValueF1 = FF1 * Math.Cos((180 - strLdir) * Math.PI / 180);
            // FF2 and the projected FF1 are combined as the larger minus 0.7 times the smaller, as
            // in Calc_10b.
            double FF = Math.Max(FF2, ValueF1);
            double FFis = Math.Min(FF2, ValueF1);
            double FFx = FF - 0.7 * FFis;
            HA = FP1X + FFx + Math.Max(FK1X, FEA);
            // HR adds the sine share of the first pipe's full sum, including FF1, to FER and keeps
            // fr as the lower bound.
            HR = Math.Max(fr, FER + (FP1 + FF1 + FK1) * Math.Sin((180 - strLdir) * Math.PI / 180));
            HAS = SJXS * FP1X;
            HRS = SJXS * FP1 * Math.Sin((180 - strLdir) * Math.PI / 180);
        }
    }
}
