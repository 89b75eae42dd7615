/*
 * Computes support thrusts for supports beside fittings of kinds 20, 23, 26, 27 and 28, each in an
 * a and a b variant that differ in which adjacent pipe is turned by the node angle. Every method
 * reads shared instance state: pipes, bra, the node in Calnode.PipeNodes named nodeNum,
 * PipeBaseTQ.PipeTQs, alfa, t1 and SJXS. Each writes its results into instance fields such as HA,
 * HR, HAS and HRS, which callers read afterwards. A type of 0 takes Kx and A from BCQG; any other
 * value takes them from BCQH. Force terms FP, FK and FF are found per pipe, split by the cosine
 * and sine of 180 minus the node angle, and combined into the HA and HR totals.
 */
using System;
using System.Linq;



namespace RaldaVel
{
    public partial class piperun
    {
        //25.1 20A 推力F1     25.2 20A 推力F2
        private void Calc_20a(int type,double FEA,double FER)  //经过20#管件连接但支架不设置在弯头上    25.1 推力计算
        {
            double L1, L2, L3, D1, D2, K1, K2, X, Y1, Y2, ZZ1, ZZ2, MIU1, MIU2, g;
            double XH, Angle;
            // pipes needs at least three entries here, because L3 reads pipes[2].
            XH = this.pipes[0].XHTemp;             //细化后相邻支吊架之间的长度
            L1 = this.pipes[0].L;   //相邻支吊架长度
            L2 = this.pipes[1].L;
            L3 = this.pipes[2].L;
            // FR only sets a floor for HR. The FER parameter is added to the projected Y sum.
            double FR = bra.Fr;
            D1 = RunPipeBase.PipeBase.SJPre;
            // Takes the angle of the first node whose name equals nodeNum. If none matches,
            // indexing the empty list throws ArgumentOutOfRangeException.
            Angle = (from u in Calnode.PipeNodes
                     where u.name == nodeNum
                     select u).ToList()[0].angle;   //节点角度
            // ZZ1 comes from the first table row whose DN equals pipes[0].DN. A DN missing from
            // the table throws in the same way.
            ZZ1 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[0].DN
                   select u).ToList()[0].ZZ; //支管重量
            ZZ2 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[1].DN
                   select u).ToList()[0].ZZ;    //支管重量
            g = RunPipeBase.PipeBase.g;
            MIU1 = bra.umin1;
            MIU2 = bra.umin2;
            if (type == 0)    //常温状态
            {
                K1 = this.pipes[0].BCQG.Kx;
                K2 = this.pipes[1].BCQG.Kx;
                X = this.pipes[0].BCQG.A;
                Y2 = this.pipes[1].BCQG.A;
            }
            else //最高使用状态
            {
                K1 = this.pipes[0].BCQH.Kx;
                K2 = this.pipes[1].BCQH.Kx;
                X = this.pipes[0].BCQH.A;
                Y2 = this.pipes[1].BCQH.A;
            }
            // Y1 = alfa * (t1 - XH) * L2, using pipes[1]'s length.
            Y1 = alfa * (t1 - XH) * L2;

            // Example: SJPre 1.6 and A 50000 give FP2 = 1.6 * 50000 * 0.001 = 80.
            FP2 = D1 * Y2 * 0.001;
            // The split uses 180 - Angle in degrees. At Angle 120 the factors are cos 60° = 0.5
            // for X and sin 60° ≈ 0.866 for Y; at Angle 90 the whole force goes to Y.
            double FP2X = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FP2Y = FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

            // Example: Y1 20 and K2 100 give FK2 = 20 * 100 * 0.001 = 2.
            FK2 = Y1 * K2 * 0.001;
            double FK2X = FK2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FK2Y = FK2 * Math.Sin((180 - Angle) * Math.PI / 180);
            
            // Friction uses L1 plus half of L3, so L1 6 and L3 4 give an effective length of 8.
            FF1 = ZZ1 * MIU1 * (L1 + 0.5 * L3) * g * 0.001;
            // FF1 is added without projection in this variant. FEA only counts when it exceeds
            // FK2X.
            HA = FP2X + FF1 + Math.Max(FK2X, FEA);
            HR = Math.Max(FR, (FP2Y + FK2Y) + FER);
            
            // HAS and HRS carry only the pressure term scaled by SJXS. HA1, HR1, HA2, HR2, HAS1
            // and HAS2 are not written by the 20 and 23 methods, so they keep whatever an earlier
            // call left.
            HAS = SJXS * FP2X;
            HRS = SJXS * FP2Y;
        }
        private void Calc_20b(int type, double FEA,double FER)  //经过20#管件连接但支架不设置在弯头上    25.2 推力计算
        {
            double L1, L2, L3, D1, D2, K1, K2, X, Y1, Y2, ZZ1, ZZ2, MIU1, MIU2, g;
            double XH, Angle;
            // pipes needs at least three entries here, since L3 reads pipes[2].
            XH = this.pipes[0].XHTemp;             //细化后相邻支吊架之间的长度
            L1 = this.pipes[0].L;   //相邻支吊架长度
            L2 = this.pipes[1].L;
            L3 = this.pipes[2].L;
            double FR = bra.Fr;
            D1 = RunPipeBase.PipeBase.SJPre;
            Angle = (from u in Calnode.PipeNodes
                     where u.name == nodeNum
                     select u).ToList()[0].angle;   //节点角度
            ZZ1 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[0].DN
                   select u).ToList()[0].ZZ; //支管重量
            ZZ2 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[1].DN
                   select u).ToList()[0].ZZ;    //支管重量
            g = RunPipeBase.PipeBase.g;
            MIU1 = bra.umin1;
            MIU2 = bra.umin2;
            if (type == 0)    //常温状态
            {
                K1 = this.pipes[0].BCQG.Kx;
                K2 = this.pipes[1].BCQG.Kx;
                X = this.pipes[0].BCQG.A;
                Y2 = this.pipes[1].BCQG.A;
            }
            else //最高使用状态
            {
                K1 = this.pipes[0].BCQH.Kx;
                K2 = this.pipes[1].BCQH.Kx;
                X = this.pipes[0].BCQH.A;
                Y2 = this.pipes[1].BCQH.A;
            }
            Y1 = alfa * (t1 - XH) * L2;

            // Here FP2 and FK2 enter HA whole. Only pipes[0]'s friction is split by the angle.
            FP2 = D1 * Y2 * 0.001;

            FK2 = Y1 * K2 * 0.001;

            FF1 = (ZZ1 * MIU1 * (L1 + 0.5 * L3) * g) * 0.001;
            // Example: Angle 120 and FF1 10 give FF1X 5 and FF1Y ≈ 8.66; FF1Y then goes into HR.
            double FF1X = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FF1Y = FF1 * Math.Sin((180 - Angle) * Math.PI / 180);

            HA = FP2 + (FF1X) + Math.Max(FK2, FEA);
            HR = Math.Max(FR, FF1Y + FER);

            HAS = SJXS * FP2;
            // This variant has no Y pressure part, so HRS is set to 0.
            HRS = 0;
        }

        //25.21  23A推力F1  25.22  23A推力F2
        private void Calc_23a(int type, double FEA,double FER) //经过23#管件连接但支架不设置在弯头上    25.21 推力计算
        {
            double L1, L2, L3, D1, D2, K1, K2, X, Y1, Y2, ZZ1, ZZ2, MIU1, MIU2, g;
            double XH, Angle;
            XH = this.pipes[0].XHTemp;             //细化后相邻支吊架之间的长度
            L1 = this.pipes[0].L;   //相邻支吊架长度
            L2 = this.pipes[1].L;
            L3 = this.pipes[2].L;
            double FR = bra.Fr;
            D1 = RunPipeBase.PipeBase.SJPre;
            Angle = (from u in Calnode.PipeNodes
                     where u.name == nodeNum
                     select u).ToList()[0].angle;   //节点角度
            ZZ1 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[0].DN
                   select u).ToList()[0].ZZ; //支管重量
            ZZ2 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[1].DN
                   select u).ToList()[0].ZZ;    //支管重量
            g = RunPipeBase.PipeBase.g;
            MIU1 = bra.umin1;
            MIU2 = bra.umin2;
            if (type == 0)    //常温状态
            {
                K1 = this.pipes[0].BCQG.Kx;
                K2 = this.pipes[1].BCQG.Kx;
                X = this.pipes[0].BCQG.A;
                Y2 = this.pipes[1].BCQG.A;
            }
            else //最高使用状态
            {
                K1 = this.pipes[0].BCQH.Kx;
                K2 = this.pipes[1].BCQH.Kx;
                X = this.pipes[0].BCQH.A;
                Y2 = this.pipes[1].BCQH.A;
            }
            // Same expansion product as Calc_20a, again built from L2.
            Y1 = alfa * (t1 - XH) * L2;

            FP2 = D1 * Y2 * 0.001;
            double FP2X = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FP2Y = FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

            FK2 = Y1 * K2 * 0.001;
            double FK2X = FK2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FK2Y = FK2 * Math.Sin((180 - Angle) * Math.PI / 180);

            FF1 = ZZ1 * MIU1 * (L1 + 0.5 * L3) * g * 0.001;
            // A second friction term, from pipes[1] over its full L2. Only its X projection is
            // used.
            FF2 = ZZ2 * MIU2 * (L2) * g * 0.001;

            double FF2X = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);

            // The two friction terms combine as the larger minus 0.7 times the smaller. Example:
            // FF1 10 and FF2X 4 give 10 - 2.8 = 7.2.
            double FF1X = Math.Max(FF1, FF2X) - 0.7 * Math.Min(FF1, FF2X);
            HA = FP2X + FF1X + Math.Max(FK2X, FEA);
            // FP2Y and FK2Y are added to FER, and bra.Fr then acts as the floor.
            HR = Math.Max(FR, FER + FP2Y + FK2Y);

            HAS = SJXS * FP2X;
            HRS = SJXS * FP2Y;
        }
        private void Calc_23b(int type, double FEA,double FER) //经过23#管件连接但支架不设置在弯头上    25.22 推力计算
        {
            double L1, L2, L3, D1, D2, K1, K2, X, Y1, Y2, ZZ1, ZZ2, MIU1, MIU2, g;
            double XH, Angle;
            XH = this.pipes[0].XHTemp;             //细化后相邻支吊架之间的长度
            L1 = this.pipes[0].L;   //相邻支吊架长度
            L2 = this.pipes[1].L;
            L3 = this.pipes[2].L;
            double FR = bra.Fr;
            D1 = RunPipeBase.PipeBase.SJPre;
            Angle = (from u in Calnode.PipeNodes
                     where u.name == nodeNum
                     select u).ToList()[0].angle;   //节点角度
            ZZ1 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[0].DN
                   select u).ToList()[0].ZZ; //支管重量
            ZZ2 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[1].DN
                   select u).ToList()[0].ZZ;    //支管重量
            g = RunPipeBase.PipeBase.g;
            MIU1 = bra.umin1;
            MIU2 = bra.umin2;
            if (type == 0)    //常温状态
            {
                K1 = this.pipes[0].BCQG.Kx;
                K2 = this.pipes[1].BCQG.Kx;
                X = this.pipes[0].BCQG.A;
                Y2 = this.pipes[1].BCQG.A;
            }
            else //最高使用状态
            {
                K1 = this.pipes[0].BCQH.Kx;
                K2 = this.pipes[1].BCQH.Kx;
                X = this.pipes[0].BCQH.A;
                Y2 = this.pipes[1].BCQH.A;
            }
            Y1 = alfa * (t1 - XH) * L2;

            FP2 = D1 * Y2 * 0.001;

            FK2 = Y1 * K2 * 0.001;

            FF1 = ZZ1 * MIU1 * (L1 + 0.5 * L3) * g * 0.001;
            FF2 = ZZ2 * MIU2 * (L2) * g * 0.001;

            // Mirror of Calc_23a: the angle now splits pipes[0]'s friction, while FP2 and FK2
            // enter HA whole.
            double FF1X = FF1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FF1Y = FF1 * Math.Sin((180 - Angle) * Math.PI / 180);


            // Same larger-minus-0.7-times-smaller rule, applied here to FF2 and FF1X.
            double FF2X = Math.Max(FF2, FF1X) - 0.7 * Math.Min(FF2, FF1X);
            HA = FP2 + FF2X + Math.Max(FK2, FEA);
            // Only FF1Y joins FER in HR, and HRS is 0 because no pressure part is turned.
            HR = Math.Max(FR, FER + FF1Y);

            HAS = SJXS * FP2;
            HRS = 0;
        }

        //25.3  26A推力F1     25.4  26A推力F2
        private void Calc_26a(int type) //经过26#管件连接但支架不设置在弯头上    25.3 推力计算
        {
            double L1, L2, L3, D1, D2, K1, K2, X, Y1, Y2, ZZ1, ZZ2, MIU1, MIU2, g;
            double XH, Angle;
            XH = this.pipes[0].XHTemp;             //细化后相邻支吊架之间的长度
            L1 = this.pipes[0].L;   //相邻支吊架长度
            L2 = this.pipes[1].L;
            // With no parameters, FER is bra.Fr. pipes needs only two entries, since L3 is not
            // read.
            double FER = bra.Fr;
            D1 = RunPipeBase.PipeBase.SJPre;
            Angle = (from u in Calnode.PipeNodes
                     where u.name == nodeNum
                     select u).ToList()[0].angle;   //节点角度
            ZZ1 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[0].DN
                   select u).ToList()[0].ZZ; //支管重量
            ZZ2 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[1].DN
                   select u).ToList()[0].ZZ;    //支管重量
            g = RunPipeBase.PipeBase.g;
            MIU1 = bra.umin1;
            MIU2 = bra.umin2;
            if (type == 0)    //常温状态
            {
                K1 = this.pipes[0].BCQG.Kx;
                K2 = this.pipes[1].BCQG.Kx;
                X = this.pipes[0].BCQG.A;
                Y2 = this.pipes[1].BCQG.A;
            }
            else //最高使用状态
            {
                K1 = this.pipes[0].BCQH.Kx;
                K2 = this.pipes[1].BCQH.Kx;
                X = this.pipes[0].BCQH.A;
                Y2 = this.pipes[1].BCQH.A;
            }
            // Each side gets its own expansion product: Y1 from L1 and Y3 from L2.
            Y1 = alfa * (t1 - XH) * L1;
            double Y3 = alfa * (t1 - XH) * L2;

            FP1 = D1 * X * 0.001;
            FP2 = D1 * Y2 * 0.001;

            double FP1X = FP1;
            double FP2X = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);

            double FP2Y = FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FPMAX = Math.Max(FP1X, FP2X);
            double FPMIN = Math.Min(FP1X, FP2X);
            // Only the difference of the two X pressure terms enters HA. Example: FP1X 12 and FP2X
            // 5 give FP 7.
            double FP = FPMAX - FPMIN;

            FK1 = Y1 * K1 * 0.001;
            // FK1 uses the L1 product Y1; FK2 uses the L2 product Y3.
            FK2 = Y3 * K2 * 0.001;

            double FK2X = FK2 * Math.Cos((180 - Angle) * Math.PI / 180);

            double FK2Y = FK2 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FKMAX = Math.Max(FK1, FK2X);
            double FKMIN = Math.Min(FK1, FK2X);
            
            // Elastic terms combine as the larger minus half the smaller. Example: FK1 8 and FK2X
            // 6 give 8 - 3 = 5.
            double FK = FKMAX - 0.5 * FKMIN;

            // Unlike the 20 and 23 methods, the friction lengths here are L1 and L2 alone.
            FF1 = ZZ1 * MIU1 * L1 * g * 0.001;
            FF2 = ZZ2 * MIU2 * L2 * g * 0.001;
            double FF2X = FF2 * Math.Cos((180 - Angle) * Math.PI / 180);

            HA = FP + FF2X + FK;
            // The inline sine term is FF2's Y projection, so HR gathers every Y part from
            // pipes[1].
            HR = Math.Max((FP2Y + FF2 * Math.Sin((180 - Angle) * Math.PI / 180) + FK2Y), FER);

            // HA1/HR1 and HA2/HR2 give each side's own values. HR1 is bra.Fr and HR2 is 0.
            HA1 = FP1X + FK1;
            HR1 = FER;
            HA2 = FP2 + FF2X + FK2;
            HR2 = 0;

            // HAS uses the net pressure difference; HAS1 and HAS2 use each side's full pressure
            // force.
            HAS = SJXS * FP;
            HRS = SJXS * FP2Y;
            HAS1 = SJXS * FP1X;
            HAS2 = SJXS * FP2;
        }
        private void Calc_26b(int type) //经过26#管件连接但支架不设置在弯头上    25.4 推力计算
        {
            double L1, L2, L3, D1, D2, K1, K2, X, Y1, Y2, ZZ1, ZZ2, MIU1, MIU2, g;
            double XH, Angle;
            XH = this.pipes[0].XHTemp;             //细化后相邻支吊架之间的长度
            L1 = this.pipes[0].L;   //相邻支吊架长度
            L2 = this.pipes[1].L;
            double FER = bra.Fr;
            D1 = RunPipeBase.PipeBase.SJPre;
            Angle = (from u in Calnode.PipeNodes
                     where u.name == nodeNum
                     select u).ToList()[0].angle;   //节点角度
            ZZ1 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[0].DN
                   select u).ToList()[0].ZZ; //支管重量
            ZZ2 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[1].DN
                   select u).ToList()[0].ZZ;    //支管重量
            g = RunPipeBase.PipeBase.g;
            MIU1 = bra.umin1;
            MIU2 = bra.umin2;
            if (type == 0)    //常温状态
            {
                K1 = this.pipes[0].BCQG.Kx;
                K2 = this.pipes[1].BCQG.Kx;
                X = this.pipes[0].BCQG.A;
                Y2 = this.pipes[1].BCQG.A;
            }
            else //最高使用状态
            {
                K1 = this.pipes[0].BCQH.Kx;
                K2 = this.pipes[1].BCQH.Kx;
                X = this.pipes[0].BCQH.A;
                Y2 = this.pipes[1].BCQH.A;
            }
            Y1 = alfa * (t1 - XH) * L1;
            double Y3 = alfa * (t1 - XH) * L2;

            FP1 = D1 * X * 0.001;
            FP2 = D1 * Y2 * 0.001;

            // Mirror of Calc_26a: pipes[0]'s forces are split by the angle and pipes[1]'s stay
            // whole.
            double FP1X = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FP2X = FP2;

            double FP1Y = FP1 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FPMAX = Math.Max(FP1X, FP2X);
            double FPMIN = Math.Min(FP1X, FP2X);
            double FP = FPMAX - FPMIN;

            FK1 = Y1 * K1 * 0.001;
            FK2 = Y3 * K2 * 0.001;

            double FK1X = FK1 * Math.Cos((180 - Angle) * Math.PI / 180);

            double FK1Y = FK1 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FKMAX = Math.Max(FK1X, FK2);
            double FKMIN = Math.Min(FK1X, FK2);
            // Same larger-minus-half-the-smaller rule, applied to FK1X and FK2.
            double FK = FKMAX - 0.5 * FKMIN;

            FF1 = ZZ1 * MIU1 * L1 * g * 0.001;
            FF2 = ZZ2 * MIU2 * L2 * g * 0.001;

            // FF2Y equals FF2 with no projection, and is added to HA as it is.
            double FF2Y = FF2;

            HA = FP + FF2Y + FK;
            // HR takes only pipes[0]'s Y components; no friction enters it.
            HR = Math.Max((FP1Y + FK1Y), FER);

            HA1 = FP1 + FK1;
            HR1 = FER;
            HA2 = FP2 + FF2Y + FK2;
            HR2 = 0;

            // HRS comes from pipes[0]'s Y pressure part, the side split by the angle in this
            // variant.
            HAS = SJXS * (FP);
            HRS = SJXS * FP1Y;
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }


        //25.5 27A推力F1  25.6 27A推力F2
        private void Calc_27a(int type) //经过27#管件连接但支架不设置在弯头上    25.5 推力计算
        {
            double L1, L2, L3, D1, D2, K1, K2, X, Y1, Y2, ZZ1, ZZ2, MIU1, MIU2, g;
            double XH, Angle;
            XH = this.pipes[0].XHTemp;             //细化后相邻支吊架之间的长度
            L1 = this.pipes[0].L;   //相邻支吊架长度
            L2 = this.pipes[1].L;
            double FER = bra.Fr;
            D1 = RunPipeBase.PipeBase.SJPre;
            Angle = (from u in Calnode.PipeNodes
                     where u.name == nodeNum
                     select u).ToList()[0].angle;   //节点角度
            ZZ1 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[0].DN
                   select u).ToList()[0].ZZ; //支管重量
            ZZ2 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[1].DN
                   select u).ToList()[0].ZZ;    //支管重量
            g = RunPipeBase.PipeBase.g;
            MIU1 = bra.umin1;
            MIU2 = bra.umin2;
            if (type == 0)    //常温状态
            {
                K1 = this.pipes[0].BCQG.Kx;
                K2 = this.pipes[1].BCQG.Kx;
                X = this.pipes[0].BCQG.A;
                Y2 = this.pipes[1].BCQG.A;
            }
            else //最高使用状态
            {
                K1 = this.pipes[0].BCQH.Kx;
                K2 = this.pipes[1].BCQH.Kx;
                X = this.pipes[0].BCQH.A;
                Y2 = this.pipes[1].BCQH.A;
            }
            Y1 = alfa * (t1 - XH) * L1;
            double Y3 = alfa * (t1 - XH) * L2;

            FP1 = D1 * X * 0.001;
            FP2 = D1 * Y2 * 0.001;

            double FP1X = FP1;
            double FP2X = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FP2Y = FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FPMAX = Math.Max(FP1X, FP2X);
            double FPMIN = Math.Min(FP1X, FP2X);
            double FP = FPMAX - FPMIN;

            FK1 = Y1 * K1 * 0.001;
            FK2 = Y3 * K2 * 0.001;

            double FK2X = FK2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FK2Y = FK2 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FKMAX = Math.Max(FK1, FK2X);
            double FKMIN = Math.Min(FK1, FK2X);
            double FK = FKMAX - 0.5 * FKMIN;

            FF1 = ZZ1 * MIU1 * L1 * g * 0.001;
            FF2 = ZZ2 * MIU2 * L2 * g * 0.001;

            // Friction now comes from pipes[0]. FF1 is added whole to both HA and HA1.
            double FF1X = FF1;

            HA = FP + FF1X + FK;
            HR = Math.Max((FP2Y + FK2Y), FER);

            HA1 = FP1X + FK1 + FF1X;
            // Compared with the 26 methods, the side values swap: HR1 is 0 and HR2 is bra.Fr.
            HR1 = 0;
            HA2 = FP2 + FK2;
            HR2 = FER;

            HAS = SJXS * FP;
            HRS = SJXS * FP2Y;
            HAS1 = SJXS * FP1X;
            HAS2 = SJXS * FP2;
        }
        private void Calc_27b(int type) //经过27#管件连接但支架不设置在弯头上    25.6 推力计算
        {
            double L1, L2, L3, D1, D2, K1, K2, X, Y1, Y2, ZZ1, ZZ2, MIU1, MIU2, g;
            double XH, Angle;
            XH = this.pipes[0].XHTemp;             //细化后相邻支吊架之间的长度
            L1 = this.pipes[0].L;   //相邻支吊架长度
            L2 = this.pipes[1].L;
            double FER = bra.Fr;
            D1 = RunPipeBase.PipeBase.SJPre;
            Angle = (from u in Calnode.PipeNodes
                     where u.name == nodeNum
                     select u).ToList()[0].angle;   //节点角度
            ZZ1 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[0].DN
                   select u).ToList()[0].ZZ; //支管重量
            ZZ2 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[1].DN
                   select u).ToList()[0].ZZ;    //支管重量
            g = RunPipeBase.PipeBase.g;
            MIU1 = bra.umin1;
            MIU2 = bra.umin2;
            if (type == 0)    //常温状态
            {
                K1 = this.pipes[0].BCQG.Kx;
                K2 = this.pipes[1].BCQG.Kx;
                X = this.pipes[0].BCQG.A;
                Y2 = this.pipes[1].BCQG.A;
            }
            else //最高使用状态
            {
                K1 = this.pipes[0].BCQH.Kx;
                K2 = this.pipes[1].BCQH.Kx;
                X = this.pipes[0].BCQH.A;
                Y2 = this.pipes[1].BCQH.A;
            }
            Y1 = alfa * (t1 - XH) * L1;
            double Y3 = alfa * (t1 - XH) * L2;

            FP1 = D1 * X * 0.001;
            FP2 = D1 * Y2 * 0.001;

            // Mirror of Calc_27a: pipes[0]'s pressure and elastic forces are split by the angle.
            double FP1X = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FP2X = FP2 ;

            double FP1Y = FP1 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FPMAX = Math.Max(FP1X, FP2X);
            double FPMIN = Math.Min(FP1X, FP2X);
            double FP = FPMAX - FPMIN;

            FK1 = Y1 * K1 * 0.001;
            FK2 = Y3 * K2 * 0.001;

            double FK1X = FK1 * Math.Cos((180 - Angle) * Math.PI / 180);

            double FK1Y = FK1 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FKMAX = Math.Max(FK1X, FK2);
            double FKMIN = Math.Min(FK1X, FK2);
            double FK = FKMAX - 0.5 * FKMIN;

            FF1 = ZZ1 * MIU1 * L1 * g * 0.001;
            FF2 = ZZ2 * MIU2 * L2 * g * 0.001;

            // pipes[0]'s friction is split as well: its cosine part goes to HA and FF1Y goes to
            // HR, while HA1 takes FF1 whole.
            double FF1Y =   FF1 * Math.Sin((180 - Angle) * Math.PI / 180);

            HA = FP + FF1 * Math.Cos((180 - Angle) * Math.PI / 180) + FK;
            HR = Math.Max((FP1Y + FK1Y + FF1Y), FER);

            HA1 = FP1 + FK1 + FF1;
            HR1 = 0;
            HA2 = FP2 + FK2;
            // Side values match Calc_27a: HR1 is 0 and HR2 is bra.Fr.
            HR2 = FER;

            HAS = SJXS * FP;
            HRS = SJXS * FP1Y;
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        //25.7 28A推力F1      25.8 28A推力F2
        private void Calc_28a(int type) //经过28#管件连接但支架不设置在弯头上    25.7 推力计算
        {
            double L1, L2, L3, D1, D2, K1, K2, X, Y1, Y2, ZZ1, ZZ2, MIU1, MIU2, g;
            double XH, Angle;
            XH = this.pipes[0].XHTemp;             //细化后相邻支吊架之间的长度
            L1 = this.pipes[0].L;   //相邻支吊架长度
            L2 = this.pipes[1].L;
            double FER = bra.Fr;
            D1 = RunPipeBase.PipeBase.SJPre;
            Angle = (from u in Calnode.PipeNodes
                     where u.name == nodeNum
                     select u).ToList()[0].angle;   //节点角度
            ZZ1 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[0].DN
                   select u).ToList()[0].ZZ; //支管重量
            ZZ2 = (from u in PipeBaseTQ.PipeTQs
                   where u.DN == this.pipes[1].DN
                   select u).ToList()[0].ZZ;    //支管重量
            if (type == 0)    //常温状态
            {
                K1 = this.pipes[0].BCQG.Kx;
                K2 = this.pipes[1].BCQG.Kx;
                X = this.pipes[0].BCQG.A;
                Y2 = this.pipes[1].BCQG.A;
            }
            else //最高使用状态
            {
                K1 = this.pipes[0].BCQH.Kx;
                K2 = this.pipes[1].BCQH.Kx;
                X = this.pipes[0].BCQH.A;
                Y2 = this.pipes[1].BCQH.A;
            }
            Y1 = alfa * (t1 - XH) * L1;
            double Y3 = alfa * (t1 - XH) * L2;

            FP1 = D1 * X * 0.001;
            FP2 = D1 * Y2 * 0.001;

            double FP1X = FP1;
            double FP2X = FP2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FP2Y = FP2 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FPMAX = Math.Max(FP1X, FP2X);
            double FPMIN = Math.Min(FP1X, FP2X);
            double FP = FPMAX - FPMIN;

            FK1 = Y1 * K1 * 0.001;
            FK2 = Y3 * K2 * 0.001;

            double FK2X = FK2 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FK2Y = FK2 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FKMAX = Math.Max(FK1, FK2X);
            double FKMIN = Math.Min(FK1, FK2X);
            double FK = FKMAX - 0.5 * FKMIN;


            // No friction term here. HA is the net pressure plus the combined elastic force; for
            // example, FP 7 and FK 5 give 12.
            HA = FP + FK;
            HR = Math.Max((FP2Y + FK2Y), FER);

            HA1 = FP1X + FK1;
            // Both sides report bra.Fr as their HR value.
            HR1 = FER;
            HA2 = FP2 + FK2;
            HR2 = FER;

            HAS = SJXS * FP;
            HRS = SJXS * FP2Y;
            HAS1 = SJXS * FP1X;
            HAS2 = SJXS * FP2;
        }
        private void Calc_28b(int type) //经过28#管件连接但支架不设置在弯头上    25.8 推力计算
        {
            double L1, L2, L3, D1, D2, K1, K2, X, Y1, Y2, ZZ1, ZZ2, MIU1, MIU2, g;
            double XH, Angle;
            XH = this.pipes[0].XHTemp;             //细化后相邻支吊架之间的长度
            L1 = this.pipes[0].L;   //相邻支吊架长度
            L2 = this.pipes[1].L;
            double FER = bra.Fr;
            D1 = RunPipeBase.PipeBase.SJPre;
            Angle = (from u in Calnode.PipeNodes
                     where u.name == nodeNum
                     select u).ToList()[0].angle;   //节点角度
            if (type == 0)    //常温状态
            {
                K1 = this.pipes[0].BCQG.Kx;
                K2 = this.pipes[1].BCQG.Kx;
                X = this.pipes[0].BCQG.A;
                Y2 = this.pipes[1].BCQG.A;
            }
            else //最高使用状态
            {
                K1 = this.pipes[0].BCQH.Kx;
                K2 = this.pipes[1].BCQH.Kx;
                X = this.pipes[0].BCQH.A;
                Y2 = this.pipes[1].BCQH.A;
            }
            Y1 = alfa * (t1 - XH) * L1;
            double Y3 = alfa * (t1 - XH) * L2;

            FP1 = D1 * X * 0.001;
            FP2 = D1 * Y2 * 0.001;

            // Mirror of Calc_28a: the angle splits pipes[0]'s forces, and pipes[1]'s enter whole.
            double FP1X = FP1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FP1Y = FP1 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FP2X = FP2;

            double FPMAX = Math.Max(FP1X, FP2X);
            double FPMIN = Math.Min(FP1X, FP2X);
            double FP = FPMAX - FPMIN;

            FK1 = Y1 * K1 * 0.001;
            FK2 = Y3 * K2 * 0.001;

            double FK1X = FK1 * Math.Cos((180 - Angle) * Math.PI / 180);
            double FK1Y = FK1 * Math.Sin((180 - Angle) * Math.PI / 180);

            double FKMAX = Math.Max(FK1X, FK2);
            double FKMIN = Math.Min(FK1X, FK2);
            double FK = FKMAX - 0.5 * FKMIN;


            HA = FP + FK;
            // HR gathers only pipes[0]'s Y components, with bra.Fr as the floor.
            HR = Math.Max((FP1Y + FK1Y), FER);

            HA1 = FP1 + FK1;
            HR1 = FER;
            HA2 = FP2 + FK2;
            HR2 = FER;

            // Same SJXS scaling as the other methods: net pressure difference in HAS and each
            // side's full pressure force in HAS1 and HAS2.
            HAS = SJXS * FP;
            HRS = SJXS * FP1Y;
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
    }
}
