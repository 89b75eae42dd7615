/*
 * Computes the support loads at a pipe node where two pipe runs meet, and stores the results in
 * the instance's HA, HR, HAS and HRS fields; the CalcF methods also overwrite FP1, FP2, FK1, FF1
 * and FF2. Every method reads the same inputs: lengths and XHTemp from pipes, the node angle from
 * Calnode.PipeNodes matched by nodeNum, ZZ from PipeBaseTQ.PipeTQs matched by DN, SJPre and g from
 * RunPipeBase.PipeBase, and Kx, A and Fc from BCQG when type is 0 or from BCQH otherwise. The
 * cosine and sine of (180 - ng) degrees split forces into a part along the main axis and a part
 * across it. The CalcF "a" cases add a projected water-hammer term and then replace FP2 with it,
 * while the "b" cases use FP2 unprojected and set HRS to zero. CalcZ_1a and CalcZ_1b read four
 * pipes and take their thermal terms as arguments instead of computing them.
 */
using FEAModel;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

using System.Data;
using Login;
using CalService;

namespace RaldaVel
{
    public partial class piperun
    {
        /// <summary>
        /// 15a计算
        /// </summary>
        private void CalcF_15a(int type)
        {
            // Case 15a computes FP2, FK1, FF1 and FF2, then sets HA = k3 + AF11 + k1, HR from FP2
            // + FF2 + FK2 scaled by the sine of the angle, and HAS/HRS as SJXS * FP2 split by
            // cosine and sine. When it returns, FP2 holds the projected value AF11, not SJPre * A2
            // * 0.001, so any later reader of FP2 gets the axial component.
            double xhwtemp = this.pipes[0].XHTemp;  //无补偿损坏温度
            double L1 = pipes[0].L;//管路1长度
            double L2 = pipes[1].L;//管路2长度
            double Fr = bra.Fr;  //横梁长度转换过来的焊缝力大小
            double SJPre = RunPipeBase.PipeBase.SJPre;//水击力
            // Takes the angle of the first node whose name equals nodeNum. If no node matches,
            // indexing the empty list throws ArgumentOutOfRangeException, and with duplicate names
            // every match after the first is ignored.
            double ng = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;//管路角度

            // Same first-match rule, keyed by DN: the DN of pipe 1 and of pipe 2 must each have an
            // entry in PipeTQs, or the [0] index throws.
            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;//1管道重量
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;//2管道重量

            double g = RunPipeBase.PipeBase.g;//重力加速度


            // umin1 and umin2 come from bra and scale the friction of pipe 1 and pipe 2
            // respectively.
            double umin1 = bra.umin1, umin2 = bra.umin2;
            double FEA2 = 0; //常规荷载
            double kxg1, kxg2, A1, A2;
            // A type of 0 takes Kx, A and Fc from BCQG; any other value, not only 1, falls through
            // to BCQH. FEA2 is always taken from pipe 2.
            if (type == 0)
            {
                kxg1 = pipes[0].BCQG.Kx;
                kxg2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                A2 = pipes[1].BCQG.A;
                FEA2 = pipes[1].BCQG.Fc;
            }
            else
            {
                kxg1 = pipes[0].BCQH.Kx;
                kxg2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                A2 = pipes[1].BCQH.A;
                FEA2 = pipes[1].BCQH.Fc;
            }
            this.FP1 = 0;

            // Water-hammer force for pipe 2 only; FP1 is zeroed just above, so pipe 1 carries no
            // water-hammer term in this case.
            this.FP2 = SJPre * A2 * 0.001;//水击力

            //计算温度变形力大小
            this.FK1 = alfa * (t1 - xhwtemp) * L1 * kxg1 * 0.001;           //管路1温度变形力大小




            // The angle (180 - ng) is converted to radians, so ng = 120 gives cos 60° = 0.5.
            // Example: FK1 = 40 and FEA2 = 30 give a projection of 15, so FEA = 40, FER = 15 and
            // k3 below is 40 - 7.5 = 32.5. For ng below 90 the cosine is negative: ng = 60 gives
            // -15, FER = -15 and k3 = 47.5, so the smaller term then adds instead of subtracting.
            double FEA = Math.Max(FK1, FEA2 * Math.Cos((180 - ng) * Math.PI / 180));//两方程取最大
            double FER = Math.Min(FK1, FEA2 * Math.Cos((180 - ng) * Math.PI / 180));
            this.FF1 = ZZ1 * umin1 * L1 * g * 0.001;   //管道1摩擦力
            this.FF2 = ZZ2 * umin2 * L2 * g * 0.001;                                          //管道2摩擦力


            //水平方向合力
            double a = this.FF2 * Math.Cos((180 - ng) * Math.PI / 180);
            // Max(Min(x, y), Max(x, y)) is simply the larger of FF1 and a, and the next line gives
            // the smaller. The larger friction counts in full and the smaller is reduced to 0.7 of
            // itself.
            double max = Math.Max(Math.Min(FF1, a), Math.Max(FF1, a));
            double min = Math.Min(Math.Min(FF1, a), Math.Max(FF1, a));

            double FF = max;
            double FR = min;
            // Example: FF1 = 10, FF2 = 8 and ng = 120 give a = 4, so k1 = 10 - 0.7 * 4 = 7.2.
            double k1 = FF - 0.7 * FR;                                                           //摩擦力大小差值
            double k3 = FEA - 0.5 * FER;                                                          //常规或二次力大小


            //主管轴向荷载
            //最大力计算，考虑方向一致即夹脚方向的修正
            double AF11 = FP2 * Math.Cos((180 - ng) * Math.PI / 180);
            // HA sums the thermal/conventional term k3, the axial share of the water-hammer force
            // and the friction difference k1.
            this.HA = k3 + AF11 + k1;

            //水平方向3种荷载之和
            double FPK1F2 = FP2 + FF2 + FK2;
            //横向荷载的水平分量
            //最大力计算

            this.HR = FPK1F2 * Math.Sin((180 - ng) * Math.PI / 180);

            //水击力自带的水平面上的分量


            this.HAS = this.SJXS * FP2 * Math.Cos((180 - ng) * Math.PI / 180);

            // HAS and HRS must read FP2 before the overwrite below. Moving that assignment above
            // them would apply the cosine twice to HAS.
            this.HRS = this.SJXS * FP2 * Math.Sin((180 - ng) * Math.PI / 180);


            // Replaces the stored water-hammer force with its axial component, so FP2 no longer
            // equals SJPre * A2 * 0.001 after this call.
            this.FP2 = AF11;

        }

        private void CalcF_15b(int type)
        {
            // In case 15b, pipe 1's thermal force FK1 is the value projected by the cosine and
            // paired with pipe 2's FEA2. HA adds the full FP2 with no angle factor, HR takes FF1 +
            // FK1 across the axis, HAS is SJXS * FP2 and HRS is zero. FP2 keeps its computed
            // value.
            double xhwtemp = this.pipes[0].XHTemp;  //无补偿损坏温度
            double L1 = pipes[0].L;//管路1长度
            double L2 = pipes[1].L;//管路2长度
            double Fr = bra.Fr;  //横梁长度转换过来的焊缝力大小
            double SJPre = RunPipeBase.PipeBase.SJPre;//水击力
            double ng = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;//管路角度

            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;//1管道重量
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;//2管道重量

            double g = RunPipeBase.PipeBase.g;//重力加速度


            double umin1 = bra.umin1, umin2 = bra.umin2;
            double FEA2 = 0; //常规荷载
            double kxg1, kxg2, A1, A2;
            if (type == 0)
            {
                kxg1 = pipes[0].BCQG.Kx;
                kxg2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                A2 = pipes[1].BCQG.A;
                FEA2 = pipes[1].BCQG.Fc;
            }
            else
            {
                kxg1 = pipes[0].BCQH.Kx;
                kxg2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                A2 = pipes[1].BCQH.A;
                FEA2 = pipes[1].BCQH.Fc;
            }
            this.FP1 = 0;

            this.FP2 = SJPre * A2 * 0.001;//水击力

            //计算温度变形力大小
            this.FK1 = alfa * (t1 - xhwtemp) * L1 * kxg1 * 0.001;           //管路1温度变形力大小




            //水平方向合力
            double a = this.FK1 * Math.Cos((180 - ng) * Math.PI / 180);
            // Example: FK1 = 40, FEA2 = 30 and ng = 120 give a = 20, max = 30 and min = 20, so k1
            // below is 30 - 0.5 * 20 = 20. At ng = 90 the cosine is about zero, so for a positive
            // FEA2, k1 is essentially FEA2.
            double max = Math.Max(FEA2, a);
            double min = Math.Min(FEA2, a);
            //计算FF1 FF2
            this.FF1 = ZZ1 * umin1 * L1 * g * 0.001;   //管道1摩擦力
            this.FF2 = ZZ2 * umin2 * L2 * g * 0.001;   //管道2摩擦力

            double k1 = max - 0.5 * min;

            // Unlike 15a, HA adds no friction term here, and FP2 goes in without projection.
            this.HA = k1 + FP2;
           

            // The transverse load comes from pipe 1's friction and thermal forces scaled by
            // sin(180 - ng); at ng = 180 it is zero.
            this.HR = (FF1 + FK1) * Math.Sin((180 - ng) * Math.PI / 180);
            //水击力自带的水平面上的分量


            this.HAS = this.SJXS * FP2;

            // The b cases have no transverse water-hammer share, so HAS carries the whole SJXS *
            // FP2.
            this.HRS = 0;

        }

        //16a计算
        private void CalcF_16a(int type)
        {
            #region 变量定义

            // Case 16a follows 15a except that the friction term k1 is pipe 2's friction projected
            // by the cosine alone, with no 0.7 combination with FF1.
            double xhwtemp = this.pipes[0].XHTemp;  //无补偿损坏温度
            double L1 = pipes[0].L;//管路1长度
            double L2 = pipes[1].L;//管路2长度
            double Fr = bra.Fr;  //横梁长度转换过来的焊缝力大小
            double SJPre = RunPipeBase.PipeBase.SJPre;//水击力
            double ng = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;//管路角度

            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;//1管道重量
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;//2管道重量

            double g = RunPipeBase.PipeBase.g;//重力加速度


            double umin1 = bra.umin1, umin2 = bra.umin2;
            double FEA2 = 0; //常规荷载
            double kxg1, kxg2, A1, A2;
            if (type == 0)
            {
                kxg1 = pipes[0].BCQG.Kx;
                kxg2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                A2 = pipes[1].BCQG.A;
                FEA2 = pipes[1].BCQG.Fc;
            }
            else
            {
                kxg1 = pipes[0].BCQH.Kx;
                kxg2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                A2 = pipes[1].BCQH.A;
                FEA2 = pipes[1].BCQH.Fc;
            };
            #endregion

            this.FP1 = 0;

            this.FP2 = SJPre * A2 * 0.001;//水击力

            //计算温度变形力大小
            this.FK1 = alfa * (t1 - xhwtemp) * L1 * kxg1 * 0.001;//管路1温度变形力大小




            double FEA = Math.Max(FK1, FEA2 * Math.Cos((180 - ng) * Math.PI / 180));//两方程取最大
            double FER = Math.Min(FK1, FEA2 * Math.Cos((180 - ng) * Math.PI / 180));
            this.FF1 = ZZ1 * umin1 * L1 * g * 0.001;   //管道1摩擦力
            this.FF2 = ZZ2 * umin2 * L2 * g * 0.001;   //管道2摩擦力

            // Example: FF2 = 8 and ng = 120 give k1 = 4; FF1 is stored as a field but is not added
            // to HA in this case.
            double k1 = this.FF2 * Math.Cos((180 - ng) * Math.PI / 180);//管道2摩擦力水平分量
            double k3 = FEA - 0.5 * FER;//常规或二次力大小


            //主管轴向荷载
            //最大力计算，考虑方向一致即夹脚方向的修正

            double AF11 = FP2 * Math.Cos((180 - ng) * Math.PI / 180);
            // With k3 = 32.5, FP2 = 5 and k1 = 4 at ng = 120, AF11 = 2.5 and HA = 39.
            this.HA = k3 + AF11 + k1;

            double FPK1F2 = FP2 + FF2 + FK2;//水平方向3种荷载之和
                                            //横向荷载的水平分量
                                            //最大力计算

            this.HR = FPK1F2 * Math.Sin((180 - ng) * Math.PI / 180);

            // As in 15a, HAS and HRS read FP2 before it is replaced by AF11 at the end.
            this.HAS = this.SJXS * FP2 * Math.Cos((180 - ng) * Math.PI / 180);

            this.HRS = this.SJXS * FP2 * Math.Sin((180 - ng) * Math.PI / 180);




            this.FP2 = AF11;

        }

        //16b计算
        private void CalcF_16b(int type)
        {
            #region 变量定义
         
            // Case 16b matches 15b except that HA also adds pipe 2's friction FF2 in full, and HR
            // uses FK1 alone.
            double xhwtemp = this.pipes[0].XHTemp;  //无补偿损坏温度
            double L1 = pipes[0].L;//管路1长度
            double L2 = pipes[1].L;//管路2长度
            double Fr = bra.Fr;  //横梁长度转换过来的焊缝力大小
            double SJPre = RunPipeBase.PipeBase.SJPre;//水击力
            double ng = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;//管路角度

            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;//1管道重量
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;//2管道重量

            double g = RunPipeBase.PipeBase.g;//重力加速度


            double umin1 = bra.umin1, umin2 = bra.umin2;
            double FEA2 = 0; //常规荷载
            double kxg1, kxg2, A1, A2;
            if (type == 0)
            {
                kxg1 = pipes[0].BCQG.Kx;
                kxg2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                A2 = pipes[1].BCQG.A;
                FEA2 = pipes[1].BCQG.Fc;
            }
            else
            {
                kxg1 = pipes[0].BCQH.Kx;
                kxg2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                A2 = pipes[1].BCQH.A;
                FEA2 = pipes[1].BCQH.Fc;
            }
            #endregion

            this.FP1 = 0;

            this.FP2 = SJPre * A2 * 0.001;//水击力

            //计算温度变形力大小
            this.FK1 = alfa * (t1 - xhwtemp) * L1 * kxg1 * 0.001;           //管路1温度变形力大小




            //水平方向合力
            double a = this.FK1 * Math.Cos((180 - ng) * Math.PI / 180);
            double max = Math.Max(FEA2, a);
            double min = Math.Min(FEA2, a);
            //计算FF1 FF2
            this.FF1 = ZZ1 * umin1 * L1 * g * 0.001;   //管道1摩擦力
            this.FF2 = ZZ2 * umin2 * L2 * g * 0.001;   //管道2摩擦力

            double k1 = max - 0.5 * min;

            // Example: k1 = 20, FP2 = 5 and FF2 = 8 give HA = 33.
            this.HA = k1 + FP2 + FF2;

            // At ng = 180 the sine is zero, so HR is zero.
            this.HR = FK1 * Math.Sin((180 - ng) * Math.PI / 180);
            //水击力自带的水平面上的分量


            this.HAS = this.SJXS * FP2;

            this.HRS = 0;
        }

        //17a计算
        private void CalcF_17a(int type)
        {
            #region 变量定义

            // Case 17a matches 16a except that the friction term in HA is pipe 1's FF1
            // unprojected, and HR uses FP2 + FEA2 across the axis instead of FP2 + FF2 + FK2.
            double xhwtemp = this.pipes[0].XHTemp;  //无补偿损坏温度
            double L1 = pipes[0].L;//管路1长度
            double L2 = pipes[1].L;//管路2长度
            double Fr = bra.Fr;  //横梁长度转换过来的焊缝力大小
            double SJPre = RunPipeBase.PipeBase.SJPre;//水击力
            double ng = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;//管路角度

            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;//1管道重量
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;//2管道重量

            double g = RunPipeBase.PipeBase.g;//重力加速度


            double umin1 = bra.umin1, umin2 = bra.umin2;
            double FEA2 = 0; //常规荷载
            double kxg1, kxg2, A1, A2;
            if (type == 0)
            {
                kxg1 = pipes[0].BCQG.Kx;
                kxg2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                A2 = pipes[1].BCQG.A;
                FEA2 = pipes[1].BCQG.Fc;
            }
            else
            {
                kxg1 = pipes[0].BCQH.Kx;
                kxg2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                A2 = pipes[1].BCQH.A;
                FEA2 = pipes[1].BCQH.Fc;
            }
            #endregion

            this.FP1 = 0;

            this.FP2 = SJPre * A2 * 0.001;//水击力

            //计算温度变形力大小
            this.FK1 = alfa * (t1 - xhwtemp) * L1 * kxg1 * 0.001;//管路1温度变形力大小




            double FEA = Math.Max(FK1, FEA2 * Math.Cos((180 - ng) * Math.PI / 180));//两方程取最大
            double FER = Math.Min(FK1, FEA2 * Math.Cos((180 - ng) * Math.PI / 180));
            this.FF1 = ZZ1 * umin1 * L1 * g * 0.001;   //管道1摩擦力
            this.FF2 = ZZ2 * umin2 * L2 * g * 0.001;   //管道2摩擦力

            double k1 = FF1;//管道1摩擦力
            double k3 = FEA - 0.5 * FER;//常规或二次力大小


            //主管轴向荷载
            //最大力计算，考虑方向一致即夹脚方向的修正

            double AF11 = FP2 * Math.Cos((180 - ng) * Math.PI / 180);
            this.HA = k3 + AF11 + k1;

            // Example: FP2 = 5, FEA2 = 30 and ng = 120 give HR = 35 * sin 60° ≈ 30.3.
            this.HR = (FP2 + FEA2) * Math.Sin((180 - ng) * Math.PI / 180);

            this.HAS = this.SJXS * FP2 * Math.Cos((180 - ng) * Math.PI / 180);

            this.HRS = this.SJXS * FP2 * Math.Sin((180 - ng) * Math.PI / 180);




            // FP2 is replaced only after HAS and HRS have used its unprojected value.
            this.FP2 = AF11;
        }

        //17b计算
        private void CalcF_17b(int type)

        {
            // Case 17b matches 15b for k1 and HR, but HA also adds pipe 1's friction projected by
            // the cosine.
            double xhwtemp = this.pipes[0].XHTemp;  //无补偿损坏温度
            double L1 = pipes[0].L;//管路1长度
            double L2 = pipes[1].L;//管路2长度
            double Fr = bra.Fr;  //横梁长度转换过来的焊缝力大小
            double SJPre = RunPipeBase.PipeBase.SJPre;//水击力
            double ng = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;//管路角度

            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;//1管道重量
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;//2管道重量

            double g = RunPipeBase.PipeBase.g;//重力加速度


            double umin1 = bra.umin1, umin2 = bra.umin2;
            double FEA2 = 0; //常规荷载
            double kxg1, kxg2, A1, A2;
            if (type == 0)
            {
                kxg1 = pipes[0].BCQG.Kx;
                kxg2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                A2 = pipes[1].BCQG.A;
                FEA2 = pipes[1].BCQG.Fc;
            }
            else
            {
                kxg1 = pipes[0].BCQH.Kx;
                kxg2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                A2 = pipes[1].BCQH.A;
                FEA2 = pipes[1].BCQH.Fc;
            }

            this.FP1 = 0;

            this.FP2 = SJPre * A2 * 0.001;//水击力

            //计算温度变形力大小
            this.FK1 = alfa * (t1 - xhwtemp) * L1 * kxg1 * 0.001;           //管路1温度变形力大小




            //水平方向合力
            double a = this.FK1 * Math.Cos((180 - ng) * Math.PI / 180);
            double max = Math.Max(FEA2, a);
            double min = Math.Min(FEA2, a);
            //计算FF1 FF2
            this.FF1 = ZZ1 * umin1 * L1 * g * 0.001;   //管道1摩擦力
            this.FF2 = ZZ2 * umin2 * L2 * g * 0.001;   //管道2摩擦力

            double k1 = max - 0.5 * min;
            //管道1摩擦力水平分量
            double K5 = FF1 * Math.Cos((180 - ng) * Math.PI / 180);

            // Example: k1 = 20, FP2 = 5, FF1 = 10 and ng = 120 give K5 = 5 and HA = 30.
            this.HA = k1 + FP2 + K5;

            this.HR = (FF1 + FK1) * Math.Sin((180 - ng) * Math.PI / 180);

            //水击力自带的水平面上的分量

            this.HAS = this.SJXS * FP2;

            this.HRS = 0;
        }


        //18a计算
        private void CalcF_18a(int type)
        {
            #region 变量定义

            // Case 18a matches 17a but HA has no friction term: it holds only k3 and the projected
            // water-hammer force.
            double xhwtemp = this.pipes[0].XHTemp;  //无补偿损坏温度
            double L1 = pipes[0].L;//管路1长度
            double L2 = pipes[1].L;//管路2长度
            double Fr = bra.Fr;  //横梁长度转换过来的焊缝力大小
            double SJPre = RunPipeBase.PipeBase.SJPre;//水击力
            double ng = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;//管路角度

            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;//1管道重量
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;//2管道重量

            double g = RunPipeBase.PipeBase.g;//重力加速度


            double umin1 = bra.umin1, umin2 = bra.umin2;
            double FEA2 = 0; //常规荷载
            double kxg1, kxg2, A1, A2;
            if (type == 0)
            {
                kxg1 = pipes[0].BCQG.Kx;
                kxg2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                A2 = pipes[1].BCQG.A;
                FEA2 = pipes[1].BCQG.Fc;
            }
            else
            {
                kxg1 = pipes[0].BCQH.Kx;
                kxg2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                A2 = pipes[1].BCQH.A;
                FEA2 = pipes[1].BCQH.Fc;
            }
            #endregion

            this.FP1 = 0;

            this.FP2 = SJPre * A2 * 0.001;//水击力

            //计算温度变形力大小
            this.FK1 = alfa * (t1 - xhwtemp) * L1 * kxg1 * 0.001;           //管路1温度变形力大小




            double FEA = Math.Max(FK1, FEA2 * Math.Cos((180 - ng) * Math.PI / 180));//两方程取最大
            double FER = Math.Min(FK1, FEA2 * Math.Cos((180 - ng) * Math.PI / 180));
            this.FF1 = ZZ1 * umin1 * L1 * g * 0.001;   //管道1摩擦力
            this.FF2 = ZZ2 * umin2 * L2 * g * 0.001;   //管道2摩擦力

            double k3 = FEA - 0.5 * FER;//常规或二次力大小


            //主管轴向荷载
            //最大力计算，考虑方向一致即夹脚方向的修正

            double AF11 = FP2 * Math.Cos((180 - ng) * Math.PI / 180);
            // Example: k3 = 32.5 and FP2 = 5 at ng = 120 give AF11 = 2.5 and HA = 35.
            this.HA = k3 + AF11;

            this.HR = (FP2 + FEA2) * Math.Sin((180 - ng) * Math.PI / 180);

            this.HAS = this.SJXS * FP2 * Math.Cos((180 - ng) * Math.PI / 180);

            this.HRS = this.SJXS * FP2 * Math.Sin((180 - ng) * Math.PI / 180);




            // As in the other a cases, FP2 ends up holding its axial component.
            this.FP2 = AF11;
        }

       //18b计算
        private void CalcF_18b(int type)

        {
            // Case 18b matches 16b but HA has no friction: it is k1 plus FP2 only, and the
            // trailing + 0 leaves the value unchanged.
            double xhwtemp = this.pipes[0].XHTemp;  //无补偿损坏温度
            double L1 = pipes[0].L;//管路1长度
            double L2 = pipes[1].L;//管路2长度
            double Fr = bra.Fr;  //横梁长度转换过来的焊缝力大小
            double SJPre = RunPipeBase.PipeBase.SJPre;//水击力
            double ng = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;//管路角度

            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;//1管道重量
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;//2管道重量

            double g = RunPipeBase.PipeBase.g;//重力加速度


            double umin1 = bra.umin1, umin2 = bra.umin2;
            double FEA2 = 0; //常规荷载
            double kxg1, kxg2, A1, A2;
            if (type == 0)
            {
                kxg1 = pipes[0].BCQG.Kx;
                kxg2 = pipes[1].BCQG.Kx;
                A1 = pipes[0].BCQG.A;
                A2 = pipes[1].BCQG.A;
                FEA2 = pipes[1].BCQG.Fc;
            }
            else {
              kxg1 = pipes[0].BCQH.Kx;
                kxg2 = pipes[1].BCQH.Kx;
                A1 = pipes[0].BCQH.A;
                A2 = pipes[1].BCQH.A;
                FEA2 = pipes[1].BCQH.Fc;
            }

            this.FP1 = 0;

            this.FP2 = SJPre * A2 * 0.001;//水击力

            //计算温度变形力大小
            this.FK1 = alfa * (t1 - xhwtemp) * L1 * kxg1 * 0.001;           //管路1温度变形力大小




            //水平方向合力
            double a = this.FK1 * Math.Cos((180 - ng) * Math.PI / 180);
            double max = Math.Max(FEA2, a);
            double min = Math.Min(FEA2, a);
            //计算FF1 FF2
            this.FF1 = ZZ1 * umin1 * L1 * g * 0.001;   //管道1摩擦力
            this.FF2 = ZZ2 * umin2 * L2 * g * 0.001;   //管道2摩擦力

            double k1 = max - 0.5 * min;

            this.HA = k1 + FP2 + 0;

            // Same transverse rule as 16b: FK1 scaled by sin(180 - ng), which is zero at ng = 180.
            this.HR = FK1 * Math.Sin((180 - ng) * Math.PI / 180);

            //水击力自带的水平面上的分量

            this.HAS = this.SJXS * FP2;

            this.HRS = 0;
        }

        //1a计算
        private void CalcZ_1a(int type, double FER1, double FER2, double FEA1, double FEA2)

        {
            #region 变量定义

            // Case Z 1a needs at least four pipes, because pipes[2] and pipes[3] add half their
            // lengths to the friction of pipes 1 and 2. FEA1, FEA2, FER1 and FER2 arrive as
            // arguments. FP1, FP2 and FK1 are left unchanged, and HAS and HRS are zeroed.
            double xhwtemp = this.pipes[0].XHTemp;  //无补偿损坏温度
            double L1 = pipes[0].L;//管路1长度
            double L2 = pipes[1].L;//管路2长度
            double L3 = pipes[2].L;//管路3长度
            double L4 = pipes[3].L;//管路4长度
            double Fr = bra.Fr;  //横梁长度转换过来的焊缝力大小
            double SJPre = RunPipeBase.PipeBase.SJPre;//水击力
            double ng = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;//管路角度

            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;//1管道重量
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;//2管道重量

            double g = RunPipeBase.PipeBase.g;//重力加速度


            double umin1 = bra.umin1, umin2 = bra.umin2;
            double kxg1, kxg2;
            if (type == 0)
            {
                kxg1 = pipes[0].BCQG.Kx;
                kxg2 = pipes[1].BCQG.Kx;
                double A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;

            }
            else
            {
                kxg1 = pipes[0].BCQH.Kx;
                kxg2 = pipes[1].BCQH.Kx;
                double A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
            }
            #endregion
           

            //====没有选波纹管====
            //摩擦力
            //水平方向合力

            this.FF1 = ZZ1 * umin1 * (L1 + 0.5 * L3) * g * 0.001;//管道1摩擦力
            // Example: L2 = 100 and L4 = 40 give an effective length of 120 for pipe 2's friction.
            this.FF2 = ZZ2 * umin2 * (L2 + 0.5 * L4) * g * 0.001;//管道2摩擦力   

            //水平方向合力
            double a = FF2 * Math.Cos((180 - ng) * Math.PI / 180);
            // Pipe 2's friction is projected onto the axis. Example: FF1 = 10, FF2 = 8 and ng =
            // 120 give a = 4, max = 10 and min = 4.
            double max = Math.Max(a, FF1);
            double min = Math.Min(a, FF1);

            double FF = max;
            double FR = min;
            // From the example above, k1 = 10 - 2.8 = 7.2. HA then adds max(FEA1, FEA2) minus half
            // the min: FEA1 = 40 and FEA2 = 20 give HA = 7.2 + 40 - 10 = 37.2.
            double k1 = FF - 0.7 * FR;//摩擦力大小差值


            //水平方向的力
            double k2 = FER1 + FF2 * Math.Sin((180 - ng) * Math.PI / 180);
            // Both transverse candidates add the same sideways share of FF2 to a different FER, so
            // HR is that share plus the larger of FER1 and FER2.
            double k4 = FER2 + FF2 * Math.Sin((180 - ng) * Math.PI / 180);

            //主管轴向荷载
            //最大力计算，考虑方向一致即夹脚方向的修正

            this.HA = k1 + Math.Max(FEA1, FEA2) - 0.5 * Math.Min(FEA1, FEA2);
            this.HR = Math.Max(k2, k4);
            // These cases carry no water-hammer share, so both values are zeroed.
            this.HAS = 0;
            this.HRS = 0;



        }

         //1b计算
        private void CalcZ_1b(int type, double FER1, double FER2, double FEA1, double FEA2)
        {

            #region 变量定义



            // Case Z 1b mirrors 1a with the pipes' roles swapped: pipe 1's friction is projected
            // by the cosine and supplies the transverse share, while pipe 2's friction is taken
            // unprojected.
            double xhwtemp = this.pipes[0].XHTemp;  //无补偿损坏温度
            double L1 = pipes[0].L;//管路1长度
            double L2 = pipes[1].L;//管路2长度
            double L3 = pipes[2].L;//管路3长度
            double L4 = pipes[3].L;//管路4长度
            double Fr = bra.Fr;  //横梁长度转换过来的焊缝力大小
            double SJPre = RunPipeBase.PipeBase.SJPre;//水击力
            double ng = Calnode.PipeNodes.Where(u => u.name == this.nodeNum).ToList()[0].angle;//管路角度

            double ZZ1 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;//1管道重量
            double ZZ2 = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;//2管道重量

            double g = RunPipeBase.PipeBase.g;//重力加速度
            

            double umin1 = bra.umin1, umin2 = bra.umin2;
            double kxg1, kxg2;
            if (type == 0)
            {
                kxg1 = pipes[0].BCQG.Kx;
                kxg2 = pipes[1].BCQG.Kx;
                double A1 = pipes[0].BCQG.A;
                double A2 = pipes[1].BCQG.A;
                
            }
            else
            {
                kxg1 = pipes[0].BCQH.Kx;
                kxg2 = pipes[1].BCQH.Kx;
                double A1 = pipes[0].BCQH.A;
                double A2 = pipes[1].BCQH.A;
            }
            #endregion

          

            //====没有选波纹管====
            //摩擦力
            //水平方向合力

            this.FF1 = ZZ1 * umin1 * (L1 + 0.5 * L3) * g * 0.001;//管道1摩擦力
            this.FF2 = ZZ2 * umin2 * (L2 + 0.5 * L4) * g * 0.001;//管道2摩擦力   

            //水平方向合力
            double a = FF1 * Math.Cos((180 - ng) * Math.PI / 180);
            // Example: FF1 = 10, FF2 = 8 and ng = 120 give a = 5, max = 8 and min = 5, so k1 = 8 -
            // 3.5 = 4.5.
            double max = Math.Max(a, FF2);
            double min = Math.Min(a, FF2);

            double FF = max;
            double FR = min;
            double k1 = FF - 0.7 * FR;//摩擦力大小差值


            //水平方向的力
            double k2 = FER1 + FF1 * Math.Sin((180 - ng) * Math.PI / 180);
            // The transverse share here comes from FF1, so HR is FF1 * sin(180 - ng) plus the
            // larger of FER1 and FER2.
            double k4 = FER2 + FF1 * Math.Sin((180 - ng) * Math.PI / 180);


            //主管轴向荷载
            //最大力计算，考虑方向一致即夹脚方向的修正

            this.HA = k1 + Math.Max(FEA1, FEA2) - 0.5 * Math.Min(FEA1, FEA2);
            this.HR = Math.Max(k2, k4);
            this.HAS = 0;
            this.HRS = 0;



        }


    }

}
