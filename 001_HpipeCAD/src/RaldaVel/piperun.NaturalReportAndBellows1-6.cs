/*
 * Computes the axial and radial loads at a pipe-run node where two pipes meet at an angle, for the
 * rx or ry direction and for several layout cases. Each Calc_ method reads both pipes' lengths and
 * stiffness and area data (BCQG for type 0, BCQH otherwise), the node angle from Calnode.PipeNodes
 * and shared values from RunPipeBase.PipeBase. It writes its results into the instance fields FP1,
 * FP2, FK1, FK2, HA, HR, HAS and HRS, and in some cases FF1 or FF2. The "a" variants project the
 * second pipe's forces through the angle, and the "b" variants project the first pipe's forces.
 * Force_Calc_ReportZ picks formula text by method and Loc, dispatches, then snapshots those fields
 * into a new CalForce appended to forces.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaVel
{
    public partial class piperun
    {
        #region 方法
        /// <summary>
        /// 根据计算方式，验算或者输出报告
        /// </summary>
        /// <param name="b_GenRpt">1输出报告,0计算</param>
        public void Force_Calc_ReportZ(int b_GenRpt)
        {
            // Only the "1_1" and "1_2" method codes are handled. For any other code, no formula
            // text is set and no calculation runs, but a CalForce is still appended below with
            // whatever values the fields already hold.
            if (this.method == "1_1")
            {
                // Loc 0 selects the variant whose formula projects the second pipe's forces by
                // cosθ and sinθ. Any other Loc value selects the variant that projects the first
                // pipe's forces instead.
                if (this.Loc == 0)//位于横向直管
                {
                    // Hap and Hrp only hold the readable axial and radial formulas for the report.
                    // This method assigns them but does not evaluate them.
                    this.Hap = "max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ] + max [Fea1 ,  Fea2 ] - 0.5  min [Fea1 ,  Fea2 ]";
                    this.Hrp = " max [ (Fer1 +Ff2 sinθ ), (Fer2+  Ff2 sinθ)]";
                    // The four thrust values are read from bra at call time and passed by value,
                    // so later changes to bra do not affect this call.
                    CalcZ_1a(b_GenRpt, bra.Fer1, bra.Fer2, bra.Fea1, bra.Fea2);
                }
                else
                {
                    this.Hap = "max [Ff1 cosθ , Ff2 ]-0.7 min[Ff1 cosθ, Ff2  ] + max [Fea1  ,  Fea2] - 0.5  min [Fea1  ,  Fea2]";
                    this.Hrp = "max [ (Fer1+ Ff1 sinθ) , (Fer2+ Ff1 sinθ)  ]";
                    CalcZ_1b(b_GenRpt, bra.Fer1, bra.Fer2, bra.Fea1, bra.Fea2);
                }
            }
            else if (this.method == "1_2")
            {
                if (this.Loc == 0)//位于横向直管
                {
                    this.Hap = "max [Ff1 , Ff2 cosθ ]-0.7 min[Ff1 , Ff2 cosθ ] + max [Fea1 ,  Fea2 ] - 0.5  min [Fea1 ,  Fea2 ]";
                    // Unlike "1_1", which takes the larger of the two radial sums, the "1_2"
                    // radial formula adds Fer1 and Fer2 together.
                    this.Hrp = " max [ (Fer1 +Fer2 + Ff2 sinθ]";
                    CalcZ_2a(b_GenRpt, bra.Fer1, bra.Fer2, bra.Fea1, bra.Fea2);
                }
                else
                {
                    this.Hap = "max [Ff1 cosθ , Ff2 ]-0.7 min[Ff1 cosθ, Ff2  ] + max [Fea1  ,  Fea2] - 0.5  min [Fea1  ,  Fea2]";
                    this.Hrp = "max [ (Fer1 +Fer2 + Ff1sinθ]";
                    CalcZ_2b(b_GenRpt, bra.Fer1, bra.Fer2, bra.Fea1, bra.Fea2);
                }
            }

            // The CalForce is added to forces before it is filled, which works because the list
            // holds a reference to the same object. Each call appends one more entry, so repeated
            // calls accumulate duplicates.
            CalForce cal_force = new CalForce();
            forces.Add(cal_force);
            // FK1 and FK2 on the snapshot receive the FF1 and FF2 fields, not the FK1 and FK2
            // fields that the Calc_ methods compute.
            cal_force.FK1 = this.FF1;
            cal_force.FK2 = this.FF2;
            cal_force.HA = this.HA;
            cal_force.HAS = this.HAS;
            cal_force.HR = this.HR;
            cal_force.HRS = this.HRS;
            // The per-pipe values HA1 through HR2 are copied as they stand. Nothing in this method
            // computes them.
            cal_force.HA1 = this.HA1;
            cal_force.HAS1 = this.HAS1;
            cal_force.HR1 = this.HR1;
            cal_force.HA2 = this.HA2;
            cal_force.HAS2 = this.HAS2;
            cal_force.HR2 = this.HR2;
        }

        #region 计算语句
        /// <summary>
        /// 1a的计算方式，type=0，rx方向，其它，ry方向
        /// </summary>
        void Calc_1a(int type)
        {
            // Two components are combined for the axial load HA. Pressure forces FP1 and FP2 come
            // from SJPre times each pipe's area. Expansion forces FK1 and FK2 come from each
            // pipe's elongation times its Kx. For each component, the second pipe's value is
            // projected by cos(180−angle) and paired with the first pipe's value.
            double L1, L2, F_T1, F_T2, F_G1, F_G2, F_H1, F_H2, K1, K2, K3, K4, K42, tf1, angle;
            //tf为管段XH的预热下限
            double tf = pipes[0].XHTemp;
            L1 = this.pipes[0].L;//大管长度
            L2 = this.pipes[1].L;//小管长度
            K4 = this.bra.Fr;//Fr为摩擦力
            tf1 = RunPipeBase.PipeBase.SJPre;//水击压力
            // Requires a node whose name equals nodeNum. If there is none, al[0] throws
            // ArgumentOutOfRangeException. If several match, only the first one's angle is used.
            List<Calnode> al = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList();
            angle = al[0].angle;
            // type 0 takes the BCQG data and any other value takes the BCQH data. Both pipes
            // always use the same set.
            if (type == 0)//rx方向
            {
                F_G1 = this.pipes[0].BCQG.Kx;//大管的刚度系数
                F_G2 = this.pipes[1].BCQG.Kx;//小管的刚度系数
                F_H1 = this.pipes[0].BCQG.A;//大管的截面积
                F_H2 = this.pipes[1].BCQG.A;//小管的截面积
            }
            else //ry方向
            {
                F_G1 = this.pipes[0].BCQH.Kx;
                F_G2 = this.pipes[1].BCQH.Kx;
                F_H1 = this.pipes[0].BCQH.A;
                F_H2 = this.pipes[1].BCQH.A;
            }
            //二管的伸长量  
            K1 = this.alfa * (this.t1 - tf) * L1;
            // Both elongations use the same temperature rise t1 − tf, taken from pipes[0].XHTemp.
            // If t1 is below tf, K1 and K2 turn negative, and so do FK1 and FK2.
            K2 = this.alfa * (this.t1 - tf) * L2;
            //正常状态的垂直力
            FP1 = tf1 * F_H1 * 0.001;
            // FP1 and FP2 are instance fields, not locals, so they remain set after the call and
            // are overwritten by the next Calc_ method.
            FP2 = tf1 * F_H2 * 0.001;
            // The angle is in degrees and is measured as 180 − angle before conversion to radians.
            // For example, angle 120 gives 60°, so cos is 0.5 and sin is about 0.866, and FP2 = 10
            // projects to F_T1 = 5. At angle 180 the cosine is 1 and the full force projects.
            F_T1 = FP2 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax1 = Math.Max(FP1, F_T1);
            double tempin1 = Math.Min(FP1, F_T1);
            //最后一次计算的垂直力
            FK1 = K1 * F_G1 * 0.001;
            FK2 = K2 * F_G2 * 0.001;
            F_T2 = FK2 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax2 = Math.Max(FK1, F_T2);
            double tempin2 = Math.Min(FK1, F_T2);
            // The smaller expansion force counts at half and the pressure pair contributes the
            // plain difference. For example, FK1 = 20 and F_T2 = 6 give K3 = 20 − 3 = 17. FP1 = 8
            // and F_T1 = 5 give K42 = 3, so HA = 20.
            K3 = tempax2 - 0.5 * tempin2;
            K42 = tempax1 - tempin1;
            HA = K3 + K42;
            // HR is never below the friction K4. At angle 180 the sine is 0, so HR reduces to K4.
            HR = Math.Max((FK2 + FP2) * Math.Sin((180 - angle) * Math.PI / 180), K4);
            // Only the pressure part is scaled by SJXS. HAS uses the pressure difference K42, and
            // HRS uses the sine projection of FP2 alone, without any expansion force.
            HAS = SJXS * K42;
            HRS = SJXS * FP2 * Math.Sin((180 - angle) * Math.PI / 180);
        }

        /// <summary>
        /// 1b的计算方式，type=0，rx方向，其它，ry方向
        /// </summary>
        void Calc_1b(int type)
        {
            // This mirrors Calc_1a with the roles swapped. The first pipe's pressure and expansion
            // forces are projected through the angle and paired with the second pipe's unprojected
            // forces.
            double L1, L2, F_T1, F_T2, F_G1, F_G2, F_H1, F_H2, K1, K2, K3, K4, K42, tf1, angle;
            //tf为管段XH的预热下限
            double tf = pipes[0].XHTemp;
            L1 = this.pipes[0].L;//大管长度
            L2 = this.pipes[1].L;//小管长度
            K4 = this.bra.Fr;//Fr为摩擦力
            tf1 = RunPipeBase.PipeBase.SJPre;//水击压力
            List<Calnode> al = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList();
            angle = al[0].angle;
            if (type == 0)//rx方向
            {
                F_G1 = this.pipes[0].BCQG.Kx;
                F_G2 = this.pipes[1].BCQG.Kx;
                F_H1 = this.pipes[0].BCQG.A;
                F_H2 = this.pipes[1].BCQG.A;
            }
            else //ry方向
            {
                F_G1 = this.pipes[0].BCQH.Kx;
                F_G2 = this.pipes[1].BCQH.Kx;
                F_H1 = this.pipes[0].BCQH.A;
                F_H2 = this.pipes[1].BCQH.A;
            }
            //二管的伸长量  
            K1 = this.alfa * (this.t1 - tf) * L1;
            K2 = this.alfa * (this.t1 - tf) * L2;
            //正常状态的垂直力
            FP1 = tf1 * F_H1 * 0.001;
            FP2 = tf1 * F_H2 * 0.001;
            // FP1 is projected here, where Calc_1a projects FP2. It is then paired with FP2 in the
            // max/min below.
            F_T1 = FP1 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax1 = Math.Max(FP2, F_T1);
            double tempin1 = Math.Min(FP2, F_T1);
            //最后一次计算的垂直力
            FK1 = K1 * F_G1 * 0.001;
            FK2 = K2 * F_G2 * 0.001;
            // With FK2 = 20 and FK1 = 12 at angle 120, F_T2 = 6, so K3 = 20 − 0.5·6 = 17.
            F_T2 = FK1 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax2 = Math.Max(FK2, F_T2);
            double tempin2 = Math.Min(FK2, F_T2);
            K3 = tempax2 - 0.5 * tempin2;
            K42 = tempax1 - tempin1;
            HA = K3 + K42;
            // The radial sum uses the first pipe's expansion and pressure, still floored by the
            // friction K4.
            HR = Math.Max((FK1 + FP1) * Math.Sin((180 - angle) * Math.PI / 180), K4);
            HAS = SJXS * K42;
            HRS = SJXS * FP1 * Math.Sin((180 - angle) * Math.PI / 180);
        }

        /// <summary>
        /// 2a的计算方式，type=0，rx方向，其它，ry方向
        /// </summary>
        void Calc_2a(int type)
        {
            // Extends Calc_1a with a third component, the pipe-weight force FF1 and FF2 on each
            // pipe. That component is combined by the same max/min pattern with a 0.7 weight on
            // the smaller value.
            double L1, L2, F_T1, F_T2, F_G1, F_G2, F_H1, F_H2, K1, K2, K3, K4, K5, K42, tf1, angle, umin1, umin2, g, MV_TQ1, MV_TQ2, F_T3;
            //tf为管段XH的预热下限
            double tf = pipes[0].XHTemp;
            L1 = this.pipes[0].L;//大管长度
            L2 = this.pipes[1].L;//小管长度
            K4 = bra.Fr;//Fr为摩擦力
            tf1 = RunPipeBase.PipeBase.SJPre;//水击压力
            List<Calnode> al = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList();
            angle = al[0].angle;
            // Looks up the first PipeTQs entry with each pipe's DN and reads its ZZ. If no entry
            // matches a DN, indexing [0] throws ArgumentOutOfRangeException.
            MV_TQ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            MV_TQ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (type == 0)//rx方向
            {
                F_G1 = this.pipes[0].BCQG.Kx;
                F_G2 = this.pipes[1].BCQG.Kx;
                F_H1 = this.pipes[0].BCQG.A;
                F_H2 = this.pipes[1].BCQG.A;
            }
            else //ry方向
            {
                F_G1 = this.pipes[0].BCQH.Kx;
                F_G2 = this.pipes[1].BCQH.Kx;
                F_H1 = this.pipes[0].BCQH.A;
                F_H2 = this.pipes[1].BCQH.A;
            }
            //二管的伸长量  
            K1 = alfa * (t1 - tf) * L1;
            K2 = alfa * (t1 - tf) * L2;
            //正常状态的垂直力
            FP1 = tf1 * F_H1 * 0.001;
            FP2 = tf1 * F_H2 * 0.001;
            F_T1 = FP2 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax1 = Math.Max(FP1, F_T1);
            double tempin1 = Math.Min(FP1, F_T1);
            //最后一次计算的垂直力
            FK1 = K1 * F_G1 * 0.001;
            FK2 = K2 * F_G2 * 0.001;
            F_T2 = FK2 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax2 = Math.Max(FK1, F_T2);
            double tempin2 = Math.Min(FK1, F_T2);
            //管部支架的垂直力
            FF1 = MV_TQ1 * umin1 * L1 * g * 0.001;
            // FF1 and FF2 are written to instance fields. Force_Calc_ReportZ later copies those
            // fields into the snapshot, so these values are the ones it records.
            FF2 = MV_TQ2 * umin2 * L2 * g * 0.001;
            // Only the second pipe's weight force is projected, consistent with the other
            // components of an "a" variant.
            F_T3 = FF2 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax3 = Math.Max(FF1, F_T3);
            double tempin3 = Math.Min(FF1, F_T3);
            K42 = tempax1 - tempin1;
            K3 = tempax2 - 0.5 * tempin2;
            // Example: FF1 = 10 and F_T3 = 4 give K5 = 10 − 0.7·4 = 7.2, which is added to K3 and
            // K42 to form HA.
            K5 = tempax3 - 0.7 * tempin3;
            HA = K3 + K42 + K5;
            // HR is the sine projection of the second pipe's expansion, weight and pressure forces
            // summed, taken directly without comparison to K4.
            HR = (FK2 + FF2 + FP2) * Math.Sin((180 - angle) * Math.PI / 180);
            HAS = SJXS * K42;
            HRS = SJXS * FP2 * Math.Sin((180 - angle) * Math.PI / 180);
        }

        /// <summary>
        /// 2b的计算方式，type=0，rx方向，其它，ry方向
        /// </summary>
        void Calc_2b(int TYPE)
        {
            // This mirrors Calc_2a with the first pipe projected. FP1, FK1 and FF1 are taken
            // through cos(180−angle) and paired with the second pipe's unprojected values.
            double L1, L2, F_T1, F_T2, F_G1, F_G2, F_H1, F_H2, K1, K2, K3, K4, K5, K42, tf1, angle, umin1, umin2, g, MV_TQ1, MV_TQ2, F_T3;
            //tf为管段XH的预热下限
            double tf = this.pipes[0].XHTemp;
            L1 = this.pipes[0].L;//大管长度
            L2 = this.pipes[1].L;//小管长度
            K4 = this.bra.Fr;//Fr为摩擦力
            tf1 = RunPipeBase.PipeBase.SJPre;//水击压力
            List<Calnode> al = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList();
            angle = al[0].angle;
            MV_TQ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            MV_TQ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (TYPE == 0)//rx方向
            {
                F_G1 = this.pipes[0].BCQG.Kx;
                F_G2 = this.pipes[1].BCQG.Kx;
                F_H1 = this.pipes[0].BCQG.A;
                F_H2 = this.pipes[1].BCQG.A;
            }
            else //ry方向
            {
                F_G1 = this.pipes[0].BCQH.Kx;
                F_G2 = this.pipes[1].BCQH.Kx;
                F_H1 = this.pipes[0].BCQH.A;
                F_H2 = this.pipes[1].BCQH.A;
            }
            //二管的伸长量  
            K1 = alfa* (this.t1 - tf) * L1;
            K2 = this.alfa * (this.t1 - tf) * L2;
            //正常状态的垂直力
            FP1 = tf1 * F_H1 * 0.001;
            FP2 = tf1 * F_H2 * 0.001;
            F_T1 = FP1 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax1 = Math.Max(FP2, F_T1);
            double tempin1 = Math.Min(FP2, F_T1);
            //最后一次计算的垂直力
            FK1 = K1 * F_G1 * 0.001;
            FK2 = K2 * F_G2 * 0.001;
            F_T2 = FK1 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax2 = Math.Max(FK2, F_T2);
            double tempin2 = Math.Min(FK2, F_T2);
            //管部支架的垂直力
            FF1 = MV_TQ1 * umin1 * L1 * g * 0.001;
            FF2 = MV_TQ2 * umin2 * L2 * g * 0.001;
            // With FF1 = 8 at angle 120, F_T3 = 4. Paired with FF2 = 10, this gives K5 = 10 − 2.8
            // = 7.2.
            F_T3 = FF1 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax3 = Math.Max(FF2, F_T3);
            double tempin3 = Math.Min(FF2, F_T3);
            K42 = tempax1 - tempin1;
            K3 = tempax2 - 0.5 * tempin2;
            K5 = tempax3 - 0.7 * tempin3;
            HA = K3 + K42 + K5;
            // The radial sum here uses the first pipe's three forces.
            HR = (FK1 + FF1 + FP1) * Math.Sin((180 - angle) * Math.PI / 180);
            HAS = SJXS * K42;
            HRS = SJXS * FP1 * Math.Sin((180 - angle) * Math.PI / 180);
        }

        /// <summary>
        /// 3_a的计算方式，type=0，rx方向，其它，ry方向
        /// </summary>
        void Calc_3a(int TYPE)
        {
            // Like Calc_1a, but the second pipe's weight force is added to HA and HR. The first
            // pipe's weight is not computed, so FF1 keeps its previous value.
            double L1, L2, F_T1, F_T2, F_G1, F_G2, F_H1, F_H2, K1, K2, K3, K4, K42, tf1, angle, umin1, umin2, g, MV_TQ1, MV_TQ2, F_T3;
            //tf为管段XH的预热下限
            double tf = pipes[0].XHTemp;
            L1 = this.pipes[0].L;//大管长度
            L2 = this.pipes[1].L;//小管长度
            K4 = bra.Fr;//Fr为摩擦力
            tf1 = RunPipeBase.PipeBase.SJPre;//水击压力
            List<Calnode> al = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList();
            angle = al[0].angle;
            MV_TQ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            MV_TQ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (TYPE == 0)//rx方向
            {
                F_G1 = pipes[0].BCQG.Kx;
                F_G2 = pipes[1].BCQG.Kx;
                F_H1 = pipes[0].BCQG.A;
                F_H2 = pipes[1].BCQG.A;
            }
            else //ry方向
            {
                F_G1 = this.pipes[0].BCQH.Kx;
                F_G2 = this.pipes[1].BCQH.Kx;
                F_H1 = this.pipes[0].BCQH.A;
                F_H2 = this.pipes[1].BCQH.A;
            }
            //二管的伸长量  
            K1 = alfa * (t1 - tf) * L1;
            K2 = alfa * (t1 - tf) * L2;
            //正常状态的垂直力
            FP1 = tf1 * F_H1 * 0.001;
            FP2 = tf1 * F_H2 * 0.001;
            F_T1 = FP2 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax1 = Math.Max(FP1, F_T1);
            double tempin1 = Math.Min(FP1, F_T1);
            //最后一次计算的垂直力
            FK1 = K1 * F_G1 * 0.001;
            FK2 = K2 * F_G2 * 0.001;
            F_T2 = FK2 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax2 = Math.Max(FK1, F_T2);
            double tempin2 = Math.Min(FK1, F_T2);
            //管部支架的垂直力
            FF2 = MV_TQ2 * umin2 * L2 * g * 0.001;
            K3 = tempax2 - 0.5 * tempin2;
            K42 = tempax1 - tempin1;
            F_T3 = FF2 * Math.Cos((180 - angle) * Math.PI / 180);
            // The projected weight F_T3 is added whole, with no max/min pairing. For example, FF2
            // = 10 at angle 120 adds 5 to HA.
            HA = K3 + K42 + F_T3;
            HR = Math.Max((FK2 + FP2 + FF2) * Math.Sin((180 - angle) * Math.PI / 180), K4);
            HAS = SJXS * K42;
            HRS = SJXS * FP2 * Math.Sin((180 - angle) * Math.PI / 180);
        }

        /// <summary>
        /// 3_b的计算方式，type=0，rx方向，其它，ry方向
        /// </summary>
        void Calc_3b(int TYPE)
        {
            // Like Calc_1b, but the second pipe's weight force FF2 is added to HA. FF1 is left
            // unchanged.
            double L1, L2, F_T1, F_T2, F_G1, F_G2, F_H1, F_H2, K1, K2, K3, K4, K42, tf1, angle, umin1, umin2, g, MV_TQ1, MV_TQ2;
            //tf为管段XH的预热下限
            double tf = pipes[0].XHTemp;
            L1 = pipes[0].L;//大管长度
            L2 = pipes[1].L;//小管长度
            K4 = bra.Fr;//Fr为摩擦力
            tf1 = RunPipeBase.PipeBase.SJPre;//水击压力
            List<Calnode> al = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList();
            angle = al[0].angle;
            MV_TQ1 =PipeBaseTQ.PipeTQs.Where(u => u.DN ==pipes[0].DN).ToList()[0].ZZ;
            MV_TQ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (TYPE == 0)//rx方向
            {
                F_G1 = this.pipes[0].BCQG.Kx;
                F_G2 = this.pipes[1].BCQG.Kx;
                F_H1 = this.pipes[0].BCQG.A;
                F_H2 = this.pipes[1].BCQG.A;
            }
            else //ry方向
            {
                F_G1 = this.pipes[0].BCQH.Kx;
                F_G2 = this.pipes[1].BCQH.Kx;
                F_H1 = this.pipes[0].BCQH.A;
                F_H2 = this.pipes[1].BCQH.A;
            }
            //二管的伸长量  
            K1 = alfa * (t1 - tf) * L1;
            K2 = alfa * (t1 - tf) * L2;
            //正常状态的垂直力
            FP1 = tf1 * F_H1 * 0.001;
            FP2 = tf1 * F_H2 * 0.001;
            F_T1 = FP1 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax1 = Math.Max(FP2, F_T1);
            double tempin1 = Math.Min(FP2, F_T1);
            //最后一次计算的垂直力
            FK1 = K1 * F_G1 * 0.001;
            FK2 = K2 * F_G2 * 0.001;
            F_T2 = FK1 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax2 = Math.Max(FK2, F_T2);
            double tempin2 = Math.Min(FK2, F_T2);
            //管部支架的垂直力
            FF2 = MV_TQ2 * umin2 * L2 * g * 0.001;
            K3 = tempax2 - 0.5 * tempin2;
            K42 = tempax1 - tempin1;
            // FF2 is added unprojected, while Calc_3a adds its cosine projection.
            HA = K3 + K42 + FF2;
            // The radial sum does not include FF2. It uses the first pipe's expansion and
            // pressure, floored by K4.
            HR = Math.Max((FK1 + FP1) * Math.Sin((180 - angle) * Math.PI / 180), K4);
            HAS = SJXS * K42;
            HRS = SJXS * FP1 * Math.Sin((180 - angle) * Math.PI / 180);
        }

        /// <summary>
        /// 4_a的计算方式，type=0，rx方向，其它，ry方向
        /// </summary>
        void Calc_4a(int TYPE)
        {
            // Like Calc_1a, but the first pipe's weight force FF1 is added to HA. FF2 is not
            // written, so it keeps its previous value.
            double L1, L2, F_T1, F_T2, F_G1, F_G2, F_H1, F_H2, K1, K2, K3, K4, K42, tf1, angle, umin1, umin2, g, MV_TQ1, MV_TQ2;
            //tf为管段XH的预热下限
            double tf = pipes[0].XHTemp;
            L1 = this.pipes[0].L;//大管长度
            L2 = this.pipes[1].L;//小管长度
            K4 = this.bra.Fr;//Fr为摩擦力
            tf1 = RunPipeBase.PipeBase.SJPre;//水击压力
            List<Calnode> al = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList();
            angle = al[0].angle;
            MV_TQ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            MV_TQ2 =PipeBaseTQ.PipeTQs.Where(u => u.DN ==pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (TYPE == 0)//rx方向
            {
                F_G1 = this.pipes[0].BCQG.Kx;
                F_G2 = this.pipes[1].BCQG.Kx;
                F_H1 = this.pipes[0].BCQG.A;
                F_H2 = this.pipes[1].BCQG.A;
            }
            else //ry方向
            {
                F_G1 = this.pipes[0].BCQH.Kx;
                F_G2 = this.pipes[1].BCQH.Kx;
                F_H1 = this.pipes[0].BCQH.A;
                F_H2 = this.pipes[1].BCQH.A;
            }
            //二管的伸长量  
            K1 = this.alfa * (this.t1 - tf) * L1;
            K2 = alfa * (this.t1 - tf) * L2;
            //正常状态的垂直力
            FP1 = tf1 * F_H1 * 0.001;
            FP2 = tf1 * F_H2 * 0.001;
            F_T1 = FP2 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax1 = Math.Max(FP1, F_T1);
            double tempin1 = Math.Min(FP1, F_T1);
            //最后一次计算的垂直力
            FK1 = K1 * F_G1 * 0.001;
            FK2 = K2 * F_G2 * 0.001;
            F_T2 = FK2 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax2 = Math.Max(FK1, F_T2);
            double tempin2 = Math.Min(FK1, F_T2);
            //管部支架的垂直力
            FF1 = MV_TQ1 * umin1 * L1 * 9.8 * 0.001;
            K3 = tempax2 - 0.5 * tempin2;
            K42 = tempax1 - tempin1;
            // FF1 is added whole and unprojected. The radial value HR excludes it.
            HA = K3 + K42 + FF1;
            HR = Math.Max((FK2 + FP2) * Math.Sin((180 - angle) * Math.PI / 180), K4);
            HAS = SJXS * K42;
            HRS = SJXS * FP2 * Math.Sin((180 - angle) * Math.PI / 180);
        }

        /// <summary>
        /// 4_b的计算方式，type=0，rx方向，其它，ry方向
        /// </summary>
        void Calc_4b(int TYPE)
        {
            // Like Calc_1b, but the first pipe's weight force FF1 is projected and added to both
            // HA and HR. FF2 keeps its previous value.
            double L1, L2, F_T1, F_T2, F_G1, F_G2, F_H1, F_H2, K1, K2, K3, K4, K42, tf1, angle, umin1, umin2, g, MV_TQ1, MV_TQ2, F_T3;
            //tf为管段XH的预热下限
            double tf = pipes[0].XHTemp;
            L1 = this.pipes[0].L;//大管长度
            L2 = this.pipes[1].L;//小管长度
            K4 = this.bra.Fr;//Fr为摩擦力
            tf1 = RunPipeBase.PipeBase.SJPre;//水击压力
            List<Calnode> al = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList();
            angle = al[0].angle;
            MV_TQ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            MV_TQ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN ==pipes[1].DN).ToList()[0].ZZ;
            g =  RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (TYPE == 0)//rx方向
            {
                F_G1 = this.pipes[0].BCQG.Kx;
                F_G2 = this.pipes[1].BCQG.Kx;
                F_H1 = this.pipes[0].BCQG.A;
                F_H2 = this.pipes[1].BCQG.A;
            }
            else //ry方向
            {
                F_G1 = this.pipes[0].BCQH.Kx;
                F_G2 = this.pipes[1].BCQH.Kx;
                F_H1 = this.pipes[0].BCQH.A;
                F_H2 = this.pipes[1].BCQH.A;
            }
            //二管的伸长量  
            K1 = this.alfa * (this.t1 - tf) * L1;
            K2 = this.alfa * (this.t1 - tf) * L2;
            //正常状态的垂直力
            FP1 = tf1 * F_H1 * 0.001;
            FP2 = tf1 * F_H2 * 0.001;
            F_T1 = FP1 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax1 = Math.Max(FP2, F_T1);
            double tempin1 = Math.Min(FP2, F_T1);
            //最后一次计算的垂直力
            FK1 = K1 * F_G1 * 0.001;
            FK2 = K2 * F_G2 * 0.001;
            F_T2 = FK1 * Math.Cos((180 - angle) * Math.PI / 180);
            double tempax2 = Math.Max(FK2, F_T2);
            double tempin2 = Math.Min(FK2, F_T2);
            //管部支架的垂直力
            FF1 = MV_TQ1 * umin1 * L1 * g * 0.001;
            K3 = tempax2 - 0.5 * tempin2;
            K42 = tempax1 - tempin1;
            // The projected weight is added to HA directly, with no 0.7 pairing against the other
            // pipe.
            F_T3 = FF1 * Math.Cos((180 - angle) * Math.PI / 180);
            HA = K3 + K42 + F_T3;
            // The radial sum includes FF1 together with the first pipe's expansion and pressure,
            // floored by K4.
            HR = Math.Max((FK1 + FP1 + FF1) * Math.Sin((180 - angle) * Math.PI / 180), K4);
            HAS = SJXS * K42;
            HRS = SJXS * FP1 * Math.Sin((180 - angle) * Math.PI / 180);
        }

        /// <summary>
        /// 5_a的计算方式，type=0，rx方向，其它，ry方向
        /// </summary>
        void Calc_5a(int TYPE)
        {
            // Replaces the max/min pairing with whole sums. HA is the larger of the first pipe's
            // own total and the second pipe's projected total, so neither component is reduced by
            // 0.5 or 0.7.
            double L1, L2, F_T1, F_T2, F_G1, F_G2, F_H1, F_H2, K1, K2, K4, tf1, angle;
            //tf为管段XH的预热下限
            double tf = pipes[0].XHTemp;
            L1 = this.pipes[0].L;//大管长度
            L2 = this.pipes[1].L;//小管长度
            K4 = this.bra.Fr;//Fr为摩擦力
            tf1 = RunPipeBase.PipeBase.SJPre;//水击压力
            List<Calnode> al = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList();
            angle = al[0].angle;
            if (TYPE == 0)//rx方向
            {
                F_G1 = this.pipes[0].BCQG.Kx;
                F_G2 = this.pipes[1].BCQG.Kx;
                F_H1 = this.pipes[0].BCQG.A;
                F_H2 = this.pipes[1].BCQG.A;
            }
            else //ry方向
            {
                F_G1 = this.pipes[0].BCQH.Kx;
                F_G2 = this.pipes[1].BCQH.Kx;
                F_H1 = this.pipes[0].BCQH.A;
                F_H2 = this.pipes[1].BCQH.A;
            }
            //二管的伸长量  
            K1 = this.alfa * (this.t1 - tf) * L1;
            K2 = this.alfa * (this.t1 - tf) * L2;
            //正常状态的垂直力
            FP1 = tf1 * F_H1 * 0.001;
            FP2 = tf1 * F_H2 * 0.001;
            F_T1 = FP2 * Math.Cos((180 - angle) * Math.PI / 180);
            //最后一次计算的垂直力
            FK1 = K1 * F_G1 * 0.001;
            FK2 = K2 * F_G2 * 0.001;
            F_T2 = FK2 * Math.Cos((180 - angle) * Math.PI / 180);
            // Example at angle 120: FP1 = 8 and FK1 = 20 give sum1 = 28. FP2 = 10 and FK2 = 12
            // project to 5 and 6, so sum3 = 11 and HA = 28.
            double sum1 = FP1 + FK1;
            // sum2 is the second pipe's unprojected total. It feeds only the radial value HR.
            double sum2 = FP2 + FK2;
            double sum3 = F_T1 + F_T2;
            HA = Math.Max(sum1, sum3);
            HR = Math.Max(sum2 * Math.Sin((180 - angle) * Math.PI / 180), K4);
            // HAS takes the larger of the first pipe's pressure and the projected second-pipe
            // pressure, scaled by SJXS.
            HAS = SJXS * Math.Max(FP1, F_T1);
            HRS = SJXS * FP2 * Math.Sin((180 - angle) * Math.PI / 180);
        }

        /// <summary>
        /// 5_b的计算方式，type=0，rx方向，其它，ry方向
        /// </summary>
        void Calc_5b(int TYPE)
        {
            // This mirrors Calc_5a with the first pipe projected. The second pipe's own total is
            // compared against the projected total of the first pipe.
            double L1, L2, F_T1, F_T2, F_G1, F_G2, F_H1, F_H2, K1, K2, K4, tf1, angle;
            //tf为管段XH的预热下限
            double tf = pipes[0].XHTemp;
            L1 = this.pipes[0].L;//大管长度
            L2 = this.pipes[1].L;//小管长度
            K4 = this.bra.Fr;//Fr为摩擦力
            tf1 = RunPipeBase.PipeBase.SJPre;//水击压力
            List<Calnode> al = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList();
            angle = al[0].angle;
            if (TYPE == 0)//rx方向
            {
                F_G1 = pipes[0].BCQG.Kx;
                F_G2 = pipes[1].BCQG.Kx;
                F_H1 = pipes[0].BCQG.A;
                F_H2 = pipes[1].BCQG.A;
            }
            else //ry方向
            {
                F_G1 = pipes[0].BCQH.Kx;
                F_G2 = pipes[1].BCQH.Kx;
                F_H1 = pipes[0].BCQH.A;
                F_H2 = pipes[1].BCQH.A;
            }
            //二管的伸长量  
            K1 = this.alfa * (this.t1 - tf) * L1;
            K2 = this.alfa * (this.t1 - tf) * L2;
            //正常状态的垂直力
            FP1 = tf1 * F_H1 * 0.001;
            FP2 = tf1 * F_H2 * 0.001;
            F_T1 = FP1 * Math.Cos((180 - angle) * Math.PI / 180);
            //最后一次计算的垂直力
            FK1 = K1 * F_G1 * 0.001;
            FK2 = K2 * F_G2 * 0.001;
            F_T2 = FK1 * Math.Cos((180 - angle) * Math.PI / 180);
            double sum1 = FP1 + FK1;
            double sum2 = FP2 + FK2;
            double sum3 = F_T1 + F_T2;
            // sum2 is the unprojected total here, and sum3 holds the projected FP1 and FK1.
            HA = Math.Max(sum2, sum3);
            HR = Math.Max(sum1 * Math.Sin((180 - angle) * Math.PI / 180), K4);
            // HAS compares FP2 with the projected FP1. HRS uses the sine projection of FP1.
            HAS = SJXS * Math.Max(FP2, F_T1);
            HRS = SJXS * FP1 * Math.Sin((180 - angle) * Math.PI / 180);
        }

        /// <summary>
        /// 6_a的计算方式，type=0，rx方向，其它，ry方向
        /// </summary>
        void Calc_6a(int TYPE)
        {
            // Like Calc_5a, but the second pipe's projected weight force is added on top of the
            // larger total. FF1 is not written and keeps its previous value.
            double L1, L2, F_T1, F_T2, F_G1, F_G2, F_H1, F_H2, K1, K2, K4, tf1, angle, umin1, umin2, g, MV_TQ1, MV_TQ2, F_T3;
            //tf为管段XH的预热下限
            double tf = pipes[0].XHTemp;
            L1 = this.pipes[0].L;//大管长度
            L2 = this.pipes[1].L;//小管长度
            K4 = this.bra.Fr;//Fr为摩擦力
            tf1 = RunPipeBase.PipeBase.SJPre;//水击压力
            List<Calnode> al = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList();
            angle = al[0].angle;
            MV_TQ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            MV_TQ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            g = RunPipeBase.PipeBase.g;
            umin1 = bra.umin1;
            umin2 = bra.umin2;
            if (TYPE == 0)//rx方向
            {
                F_G1 = this.pipes[0].BCQG.Kx;
                F_G2 = this.pipes[1].BCQG.Kx;
                F_H1 = this.pipes[0].BCQG.A;
                F_H2 = this.pipes[1].BCQG.A;
            }
            else //ry方向
            {
                F_G1 = this.pipes[0].BCQH.Kx;
                F_G2 = this.pipes[1].BCQH.Kx;
                F_H1 = this.pipes[0].BCQH.A;
                F_H2 = this.pipes[1].BCQH.A;
            }
            //二管的伸长量  
            K1 = this.alfa * (this.t1 - tf) * L1;
            K2 = this.alfa * (this.t1 - tf) * L2;
            //正常状态的垂直力
            FP1 = tf1 * F_H1 * 0.001;
            FP2 = tf1 * F_H2 * 0.001;
            F_T1 = FP2 * Math.Cos((180 - angle) * Math.PI / 180);
            //最后一次计算的垂直力
            FK1 = K1 * F_G1 * 0.001;
            FK2 = K2 * F_G2 * 0.001;
            F_T2 = FK2 * Math.Cos((180 - angle) * Math.PI / 180);
            //管部支架的垂直力
            FF2 = MV_TQ2 * umin2 * L2 * g * 0.001;
            F_T3 = FF2 * Math.Cos((180 - angle) * Math.PI / 180);
            double sum1 = FP1 + FK1;
            double sum2 = F_T1 + F_T2;
            // Example at angle 120: sum1 = 28 and sum2 = 11 give 28. With FF2 = 10, F_T3 = 5, so
            // HA = 33.
            HA = Math.Max(sum1, sum2) + F_T3;
            HR = Math.Max((FP2 + FF2 + FK2) * Math.Sin((180 - angle) * Math.PI / 180), K4);
            HAS = SJXS * Math.Max(FP1, F_T1);
            HRS = SJXS * FP2 * Math.Sin((180 - angle) * Math.PI / 180);
        }
        #endregion
        #endregion
    }

}
