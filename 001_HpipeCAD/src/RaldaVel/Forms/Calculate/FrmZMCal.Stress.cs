/*
 * Holds the stress and arm-length calculations of the form for a pipeline described by
 * ZMnode.PipeNodes, plus the grids that show their results. The node-splitting methods rebuild
 * Calpipes, either as segments bounded by fixed supports and axial compensators or as one run
 * holding every node. The ribbon handlers read that shared state: WTCal needs CalZMnodes filled
 * first, barJDCal pairs each Calpipe with the entry of models at the same index, and barBCQCal
 * reads CalZMnode.CalZMnodes_ZD. The formulas combine thermal expansion, internal pressure and a
 * friction load Gz, looking up pipe data by DN in PipeBaseTZM.PipeTQs, FFBase.FFBases and
 * PipeFF.FFs.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Geometry;

namespace RaldaVel
{
    public partial class FrmZMCal : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// 计算弯头最大允许臂长
        /// </summary>
        /// <param name="alpha">管道的平均线膨胀系数</param>
        /// <param name="E">计算温度下的弹性模量</param>
        /// <param name="t1">管道计算温度在范围内，工作温度相对锚固点两侧，最不利温度</param>
        /// <param name="t0">管道计算温度在范围内</param>
        /// <param name="v">泊松比</param>
        /// <param name="pho">管内介质密度</param>
        /// <param name="umin">单位保温管单位长度保温自重最小值</param>
        /// <param name="H">弯头中心线平均高度 取弯头前后支撑点高度和的平均值</param>
        /// <param name="Rt">管道的平均曲率半径</param>
        /// <param name="Pd">管内压力</param>
        /// <param name="Dw">管道外径</param>
        /// <param name="delta">管道壁厚</param>
        /// <param name="sigma_s">指定温度下管材料的许用应力值,按GB150.2-2011表4-1</param>
        /// <returns></returns>
        public double Cal_lmax(double alpha,double E,double t1,double t0,double v,double pho,double umin,
            double H,double Rt,double Pd,double Dw,double delta,double sigma_s)
        {
            double g = 9.8;
            double b = 1.3;//应力增大系数
            double lmax;

            double di = Dw - 2 * delta;//内径
            // Friction load from pho, g, umin, the height H plus half the bend radius, and the
            // radius; the radius is divided by 1000, so Rt is taken in millimetres.
            double Gz = System.Math.PI * pho * g * umin * (H + Rt / 2000) * Rt / 1000;
            double Fpm = Pd * di / 2 / delta;//轴向压力引起的管道内轴向弯曲应力
            // Temperature difference at which α·E·ΔT uses up b·sigma_s once the pressure term (1 −
            // v)·Fpm is subtracted.
            double lmax2 = (1 / alpha / E) * (b * sigma_s - (1 - v) * Fpm);
            // Ring cross-section in square metres from the outer and inner diameters given in
            // millimetres; the 1000000 below scales it back.
            double W = System.Math.PI * (Math.Pow(Dw / 1000, 2) - Math.Pow(di / 1000, 2)) / 4;

            // Keeps the smaller of the actual temperature rise t1 − t0 and the allowed one; e.g.
            // t1 − t0 = 100 with lmax2 = 80 gives lmax = 80.
            if (t1 - t0 > lmax2)
            {
                lmax = lmax2;
            }
            else
            {
                lmax = t1 - t0;
            }
            // Axial force from the capped temperature rise less the Poisson pressure part, divided
            // by the friction load, giving the longest arm length that friction can hold.
            double br_max = (alpha * E * lmax - v * Fpm) * W * 1000000 / Gz;
            return br_max;
        }

        /// <summary>
        /// 按GLD158要求进行表格显示和计算
        /// </summary>
        /// <param name="isBCQ"></param>
        private void GetNodeMsg1(ref bool isBCQ)
        {
            // Rebuilds Calpipes from scratch, so earlier segments are lost even if this call
            // throws partway.
            Calpipes.Clear();
            List<CalZMnode> Calnodes = new List<CalZMnode>();
            isBCQ = false;
            for (int i = 0; i < ZMnode.PipeNodes.Count; i++)
            {
                ZMnode node = ZMnode.PipeNodes[i];
                double DN = Convert.ToDouble(node.DN);
                int flag = 0;
                // Only fittings named fixed support (固定支架) or axial compensator (轴向型补偿器) split the
                // line; a node can carry both, and each adds its own entry.
                List<Calfittings> fit = node.fits.Where(u => u.name == "固定支架" || u.name == "轴向型补偿器").ToList();
                int Type = 1;
                int index = 0;
                if (fit.Count > 0)
                {
                    foreach (Calfittings item in fit)
                    {
                        MxDrawXLib.MxDrawPoint P1 = new MxDrawXLib.MxDrawPointClass();
                        P1.x = node.position.x;
                        P1.y = node.position.y;
                        P1.z = node.position.z;
                        double LC = 0;
                        if (item.name == "固定支架")
                        {
                            Type = 1;
                        }
                        else
                        {
                            Type = 2;
                            isBCQ = true;
                        }
                        // Fittings with an offset below 0.01 sit on the node itself; index = 1
                        // then stops a second, plain entry for the same node being added after the
                        // loop.
                        if (Math.Abs(item.offset) < 0.01)
                        {
                            index = 1;
                            CalZMnode node1 = new CalZMnode(node.LC ,node.angle, DN, node.h1, node.h2
                                , Type, 0, node.position, node.name, node.rr, 0);
                            Calnodes.Add(node1);
                        }
                        else
                        {
                            string nodeName = "";
                            // A positive offset moves the fitting toward the next node, so the
                            // node must not be the last in PipeNodes; the new point is position +
                            // unit direction × offset and its LC grows by the offset.
                            if (item.offset > 0)
                            {
                                ZMnode nextNode = ZMnode.PipeNodes[i + 1];
                                MxDrawXLib.MxDrawPoint node1_p = node.position;
                                MxDrawXLib.MxDrawPoint node2_p = nextNode.position;
                                devDept.Geometry.Point3D p1 = new devDept.Geometry.Point3D(node1_p.x, node1_p.y, node1_p.z);
                                devDept.Geometry.Point3D p2 = new devDept.Geometry.Point3D(node2_p.x, node2_p.y, node2_p.z);
                                devDept.Geometry.Vector3D v = new devDept.Geometry.Vector3D(p1, p2);
                                v.Normalize();
                                devDept.Geometry.Point3D p3 = p1 + v * item.offset;
                                P1.x = p3.X;
                                P1.y = p3.Y;
                                P1.z = p3.Z;
                                LC = node.LC + item.offset;
                                nodeName = nextNode.name;
                            }
                            else if (item.offset < 0)
                            {
                                // A negative offset moves the fitting toward the previous node, so
                                // the node must not be the first; the point uses |offset|, while
                                // LC adds the signed offset and so decreases.
                                ZMnode lastNode = ZMnode.PipeNodes[i - 1];

                                MxDrawXLib.MxDrawPoint node1_p = node.position;
                                MxDrawXLib.MxDrawPoint node2_p = lastNode.position;
                                devDept.Geometry.Point3D p1 = new devDept.Geometry.Point3D(node1_p.x, node1_p.y, node1_p.z);
                                devDept.Geometry.Point3D p2 = new devDept.Geometry.Point3D(node2_p.x, node2_p.y, node2_p.z);
                                devDept.Geometry.Vector3D v = new devDept.Geometry.Vector3D(p1, p2);
                                v.Normalize();
                                devDept.Geometry.Point3D p3 = p1 + v * Math.Abs(item.offset);
                                P1.x = p3.X;
                                P1.y = p3.Y;
                                P1.z = p3.Z;
                                LC = node.LC + item.offset;
                                nodeName = node.name;
                            }
                            CalZMnode node2 = new CalZMnode(LC, node.angle, DN, node.h1, node.h2
                                      , Type, 1, P1, nodeName, node.rr, 0);
                            Calnodes.Add(node2);
                        }
                    }
                    // A node whose fittings are all offset still gets its own entry: Type 1 at the
                    // two ends of the line, Type 3 (intermediate) elsewhere.
                    if (index != 1)
                    {
                        if ((i == 0) || (i == ZMnode.PipeNodes.Count - 1))
                        {
                            CalZMnode node3 = new CalZMnode(node.LC, node.angle, DN, node.h1, node.h2, 1,
                                    0, node.position, node.name, node.rr, flag);
                            Calnodes.Add(node3);
                        }
                        else
                        {
                            CalZMnode node3 = new CalZMnode(node.LC, node.angle, DN, node.h1, node.h2, 3,
                                    0, node.position, node.name, node.rr, flag);
                            Calnodes.Add(node3);
                        }
                    }
                }
                else
                {
                    // Plain nodes whose angle lies within 2 degrees of 180 are dropped; barJDCal
                    // treats such angles as carrying no bend.
                    if (node.angle > 0 && (180 - node.angle) < 2)
                    {
                        //不计算弯头处
                        continue;
                    }
                    // The first and last nodes are given Type 1, so the line's ends act as anchors
                    // that close segments.
                    if ((i == 0) || (i == ZMnode.PipeNodes.Count - 1))
                    {
                        CalZMnode node4 = new CalZMnode(node.LC, node.angle, DN, node.h1, node.h2,
                            1, 0, node.position, node.name, node.rr, flag);
                        Calnodes.Add(node4);
                    }
                    else
                    {
                        CalZMnode node4 = new CalZMnode(node.LC, node.angle, DN, node.h1, node.h2,
                            3, 0, node.position, node.name, node.rr, flag);
                        Calnodes.Add(node4);
                    }
                }
            }
            // Offset fittings have LC values between nodes, so sorting by LC puts them in line
            // order before segments are cut.
            List<CalZMnode> temNodes = Calnodes.OrderBy(u => u.LC).ToList();
            for (int xx = 0; xx < temNodes.Count; xx++)
            {
                Calpipe pipe = new Calpipe();
                int first = 0;
                // A segment can start only at a Type 1 or Type 2 entry; Type 3 entries met by the
                // outer loop are skipped here and are only added by the inner scan.
                if (temNodes[xx].Type == 1) //以固定支架开头 第一段管段
                {
                    first = 1;
                    pipe.PipeNodes.Add(temNodes[xx]);
                }
                else if (temNodes[xx].Type == 2) //以轴向型补偿器开头 第一段管段
                {
                    first = 3;       
                    pipe.PipeNodes.Add(temNodes[xx]);
                }
                else
                {
                    continue;
                }
                // Scans forward, collecting Type 3 entries until the next anchor or compensator.
                // The flag records the pair: 1 fixed–fixed, 2 compensator–fixed, 3
                // fixed–compensator, 4 compensator–compensator. E.g. types [1,3,3,2,3,1] give
                // [1,3,3,2] with flag 3 and [2,3,1] with flag 2. A segment with no closing entry
                // is never added to Calpipes.
                for (int yy = xx + 1; yy < temNodes.Count; yy++)
                {
                    if (temNodes[yy].Type == 1) //以固定支架结束
                    {
                        if (first == 1)
                        {
                            pipe.flag =  1;
                        }
                        else if (first == 3)
                        {
                            pipe.flag =  2;
                        }
                        xx = yy - 1;                 //外层循环从固定支架的结点重新开始 因为该结点会作为下一个管段的开头结点
                        pipe.PipeNodes.Add(temNodes[yy]);
                        Calpipes.Add(pipe);
                        break;
                    }
                    else if (temNodes[yy].Type == 2) //以轴向型补偿器结束
                    {
                        if (first == 1)
                        {
                            pipe.flag =  3;
                        }
                        else if (first == 3)
                        {
                            pipe.flag =  4;
                        }
                        // As with the fixed support, the closing compensator becomes the opening
                        // entry of the next segment once the outer loop increments.
                        xx = yy - 1;
                        pipe.PipeNodes.Add(temNodes[yy]);
                        Calpipes.Add(pipe);
                        break;
                    }
                    else
                    {
                        pipe.PipeNodes.Add(temNodes[yy]);
                    }
                }

            }
        }

        /// <summary>
        /// Alternative split: every node becomes one Type 3 entry in a single Calpipe, and isBCQ is
        /// set if any fitting name contains the compensator text (补偿器).
        /// </summary>
        private void GetNodeMsg(ref bool isBCQ)
        {
            Calpipes.Clear();
            isBCQ = false;
            Calpipe pipe = new Calpipe();
            for (int i = 0; i < ZMnode.PipeNodes.Count; i++)
            {
                ZMnode node = ZMnode.PipeNodes[i];
                double DN = Convert.ToDouble(node.DN);
                int flag = 0;
                CalZMnode node3 = new CalZMnode(node.LC, node.angle, DN, node.h1, node.h2, 3,
                    0, node.position, node.name, node.rr, flag);
                pipe.PipeNodes.Add(node3);
                // Nodes is appended together with PipeNodes because barJDCal reads Cpipe.Nodes[i]
                // alongside Cpipe.PipeNodes[i].
                pipe.Nodes.Add(node);
                List<Calfittings> fits = node.fits.Where(u => u.name.Contains("补偿器")).ToList();
                if (fits.Count > 0)
                {
                    isBCQ=true;
                }
            }
            Calpipes.Add(pipe);

        }


        /// <summary>
        /// 计算最小允许管长
        /// </summary>
        /// <param name="t">偏量</param>
        /// <param name="DW">管道外径</param>
        /// <param name="theta">弯转角</param>
        /// <param name="DN">公称管径</param>
        /// <param name="rr">管件连接处补强系数</param>
        /// <param name="Rt">弯头平均曲率半径</param>
        /// <param name="C">焊缝系数</param>
        /// <param name="E">弹性模量</param>
        /// <param name="Pd">管道设计压力</param>
        /// <param name="alpha">线膨胀系数</param>
        /// <param name="t1">管道安装时的温度</param>
        /// <param name="t2">管道工作时的温度</param>
        /// <param name="v">泊松比</param>
        /// <param name="pho">管道介质密度</param>
        /// <param name="umin">管道单位长度上保温的最小值</param>
        /// <param name="H">弯头中心到管道中心线的距离</param>
        private double getLMax(double t, double DW, double theta, double DN, double rr, double Rt, double C,
            double E, double Pd, double alpha, double t1, double t2, double v, double pho, double umin, double H)
        {
            // t is used as the wall thickness in millimetres, since the inner diameter below is DW
            // − 2t.
            double g = 9.8;
            // 壁厚默认mm
            double t_t = t / 1000;
            // 外径默认mm
            double DW_t = DW / 1000;
            double t_t2 = t / 1000;
            // theta arrives in degrees and is converted to radians for the tangent and k terms.
            double theta_t = theta / 180 * Math.PI;
            // 三通外径暂时换成弯头外径
            double dd = (DW_t - t_t) / 2;
            // Ds scales DN by the reinforcement factor rr and converts it to metres.
            double Ds = DN * rr / 1000;
            double di = DW - 2 * t;//内径
            double W = 0.7853982 * (Math.Pow(DW / 1000, 2) - Math.Pow(di / 1000, 2));
            double I = 0.04908738521234052 * (Math.Pow(DW / 1000, 4) - Math.Pow(di / 1000, 4));
            double I1 = I;
            double biao = Math.Pow((Rt / 1000 * C / (4 * E * I * 1000000 )), 0.25);
            double r = 1.65 * Math.Pow(dd, 2) / Ds / t_t2;
            // I1 equals I, so the ratio I / I1 is 1 and k reduces to 1 / (1 + r·biao·Ds·theta).
            double k = 1 / (1 + r * biao * Ds * theta_t * (I / I1));
            // lptmax grows with tan²(θ/2), so sharper turns give a longer length term.
            double lptmax = W * Math.Pow(Math.Tan(theta_t / 2), 2) / (2 * Math.Pow(biao, 3) * I * (1 + k));
            double Fpmax = Pd * di / 2 / t;
            // K1 combines lptmax with the thermal stress α·E·(t1 − t2) less the Poisson part of
            // the pressure stress, times the area scaled by 1000000.
            double K1 = lptmax * (alpha * E * (t1 - t2) - v * Fpmax) * W * 1000000;
            double Gz = System.Math.PI * pho * g * umin * (H + Rt / 2000) * Rt / 1000;
            // Ln is the positive root of Ln² + 2·lptmax·Ln − K1/Gz = 0; e.g. lptmax = 3 and K1/Gz
            // = 40 give √49 − 3 = 4.
            double Ln = System.Math.Sqrt(System.Math.Pow(lptmax, 2) + K1 / Gz) - lptmax;
            return Ln;
        }
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="t1">管道工作时的温度</param>
        /// <param name="t2">管道安装时的温度</param>
        /// <param name="alpha">线膨胀系数</param>
        /// <param name="E">弹性模量</param>
        /// <param name="L1">最近边支撑点与锚固点的臂长</param>
        /// <param name="L2">次近边支撑点与锚固点的臂长</param>
        /// <param name="err">误差允许值</param>
        /// <param name="Fp">预拉力</param>
        /// <param name="dFmin">单位无补偿管道长度C的最小保温位移量</param>
        /// <param name="Fmin">最小补偿保温位移量</param>
        /// <param name="Ip">惯性矩 三通CalZMnode1管段的惯性矩</param>
        /// <param name="phi">弯管三通CalZMnode1管段弯管的夹角 </param>
        /// <param name="CM">补偿器刚度和</param>
        /// <param name="k">参数k</param>
        /// <param name="A">面积</param>
        /// <param name="pErr">计算误差 相对误差</param>
        /// <param name="Lj0">计算误差 Lj0</param>
        /// <param name="ltmax">允许奇角管的最大有效管长</param>
        /// <param name="Lc1">计算重点</param>
        /// <param name="Lc2">计算重点</param>
        /// <param name="Nb">弯头推力</param>
        /// <param name="FN2">奇角管和三通处附加轴向力</param>
        /// <returns></returns>
        public double Calc_Lj(double t1, double t2, double alpha, double E, double L1, double L2, double err, double Fp, double dFmin,
            double Fmin, double Ip, double phi, double CM, double k, double A, double pErr, double Lj0, double ltmax, ref double Lc1,
            ref double Lc2, double Nb, double FN2)
        {
            // Recursive fixed-point iteration: each call tests the error of the previous step and
            // either returns the current estimate Lj0 or refines it and calls itself again.
            double result = Lj0;
            // Once the relative error in percent is no larger than err, the last damped estimate
            // Lj0 is returned unchanged.
            if (pErr > err)
            {
                // Both lengths used in the force formulas are capped at ltmax: Lc1 from L1 and Lc2
                // from the current estimate.
                if (L1 > ltmax)
                {
                    Lc1 = ltmax;
                }
                else
                {
                    Lc1 = L1;
                }
                if (result > ltmax)
                {
                    Lc2 = ltmax;
                }
                else
                {
                    Lc2 = result;
                }
                double L0 = (Lc1 + Lc2) / 2;//管段长度 Lc1和Lc2是计算值
                // Equal lengths use the symmetric elbow force Nb with the mean length L0; unequal
                // ones use FN2, which adds a tan⁴(φ/2) term weighted by (Lc2 − Lc1)/(Lc1 + Lc2).
                if (Lc1 == Lc2)
                {
                    Nb = (1 + CM) * (alpha * E * A * (t1 - t2) * 1e6 - 1.0 / 2 * (dFmin * L0))
                        / (1 + CM + A * Math.Pow(Math.Tan(phi / 2), 2) / (2 * Math.Pow(k, 3) * Ip * L0));
                }
                else
                {
                    double k2 = (1 + CM) * (alpha * E * A * ((t1 - t2) * 1e6) - dFmin * ((Math.Pow(Lc1, 2) + Math.Pow(Lc2, 2)) / (Lc1 + Lc2)) / 2);
                    double k3 = Math.Pow(Math.Tan(phi / 2), 4) * (alpha * E * A * ((t1 - t2) * 1e6) - dFmin / 2 * (Lc1 + Lc2));
                    double k4 = 1 + CM + A * Math.Pow(Math.Tan(phi / 2), 2) / (Math.Pow(k, 3) * Ip * (Lc1 + Lc2));
                    double k6 = (Lc2 - Lc1) / (Lc1 + Lc2);
                    FN2 = (k2 + k3 * k6) / k4;//避免只要OMIT计算后就会给FN2赋值为负值
                }
                double E_t;
                // E_t takes Nb only when L1 equals the current estimate; otherwise it takes FN2,
                // which keeps the value passed in on calls where the equal-length branch ran.
                if (L1 == result)
                {
                    E_t = Nb;
                }
                else
                {
                    E_t = FN2;
                }
                if (result == 0)
                {
                    Fmin = dFmin;
                }
                else
                {
                    Fmin = dFmin * result;
                }
                // New length: the average of L1 and (Fp − E_t)/dFmin, so dFmin must be non-zero.
                result = (L1 + (Fp - E_t) / dFmin) / 2;
                // Relative change against the previous estimate, in percent; it becomes the stop
                // test of the next call.
                pErr = Math.Abs((result - Lj0) / Lj0) * 100;
                // Damping step; e.g. L1 = 10, Lj0 = 6 and result = 8 give pErr ≈ 33.3 and Lj0 = 7,
                // while result = 12 would set Lj0 to 10.
                if (result > L1)//假设每一步迭代的结果不会超过最近边支撑点距离
                {
                    Lj0 = L1;
                }
                else
                {
                    Lj0 = (result + Lj0) / 2;//每一步都要除以2，如果不除以2，则有两个值时，会造成死循环
                }
                // Each refinement adds a call level, so the depth of recursion equals the number
                // of steps needed to bring pErr under err.
                result = Calc_Lj(t1, t2, alpha, E, L1, L2, err, Fp, dFmin, Fmin, Ip, phi, CM, k, A, pErr, Lj0, ltmax, ref Lc1, ref Lc2, Nb, FN2);
            }
            return result;
        }


        /// <summary>
        /// 点击管壁应力菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barWTCal_ItemClick(object sender, ItemClickEventArgs e)
        {

            // −1 selects the default allowable value inside WTCal.
            WTCal(-1);
        }

        /// <summary>
        /// 管道应力计算
        /// </summary>
        /// <param name="Mbt">应力许用值，传入值为大于0表示按此数值计算，小于等于0表示按默认值</param>
        private void WTCal(double Mbt)
        {
            AddControlToPage(TabWT);
            gridWT.Rows.Clear();

            // Stress needs the node list from the stationary-point calculation; without it only a
            // message is shown.
            if (CalZMnodes.Count <= 0)
            {
                MessageBox.Show("请先进行驻点计算");
                return;
            }
            // 参考：设置与驻点计算的参数用于应力计算
            List<CalZMnode> CalZMnodes1 = CalZMnodes.GroupBy(c => c.name).Select(c => c.First()).ToList();

            // Duplicate names keep their first entry, entries with flag 1 are left out, and the
            // rest are put in LC order, which the neighbour lookups below depend on.
            List<CalZMnode> CalZMnodes2 = CalZMnodes1.Where(u => u.flag != (1)).OrderBy(u => u.LC).ToList();

            // Elbows are intermediate entries with a positive angle; CalZMnodes_Jb holds all
            // intermediate entries and supplies the neighbouring support points.
            List<CalZMnode> CalZMnodess = CalZMnodes2.Where(u => u.Type == 3 && u.angle > 0).ToList();//有弯头的
            List<CalZMnode> CalZMnodes_Jb = CalZMnodes2.Where(u => u.Type == 3).ToList();//全部节点
            int nL = CalZMnodess.Count;
            double t1 = ZMRunPipeBase.PipeBase.HTemp;
            double t0 = ZMRunPipeBase.PipeBase.AZTemp;
            double t2 = ZMRunPipeBase.PipeBase.LTemp;
            double Pd = ZMRunPipeBase.PipeBase.SJPre;
            double[] Do = new double[nL];
            double[] t = new double[nL];
            double[] Rt = new double[nL];
            double[] rr = new double[nL];
            // Shared inputs (C, alpha, E) are taken from the first node's DN entry and the first
            // pipe record; an unlisted DN makes [0] throw.
            ZMnode znode0 = ZMnode.PipeNodes.Where(u => u.name == CalZMnodes2[0].name).ToList()[0];
            FFBase sp = FFBase.FFBases.Where(u => u.DN == znode0.DN).ToList()[0];
            double alpha = PipeBaseTZM.PipeTQs[0].PZXS;//管材线膨胀系数
            double E = PipeBaseTZM.PipeTQs[0].Mol;//管材弹性模量
            double v = 0.30;//泊松比
            double C = sp.C;//焊接系数
            // sigma_s is 245 for 20#, 235 for Q235B and stays 0 for any other material.
            double sigma_s = 0;
            if (PipeBaseTZM.PipeTQs[0].Mat == "20#")
            { sigma_s = 245; }
            else if (PipeBaseTZM.PipeTQs[0].Mat == "Q235B")
            { sigma_s = 235; }
            double[] theta = new double[nL];
            double[] thf = new double[nL];
            double[] tgh = new double[nL];
            double[] eblow1 = new double[nL];
            double[] eblow2 = new double[nL];
            double[] L1 = new double[nL];//弯头最近边支撑点与锚固点的臂长
            double[] L2 = new double[nL];//弯头次近边支撑点与锚固点的臂长
            //  找到每个有弯头管段的信息
            int index = 0;
            // Starts at 1 so that CalZMnodes2[i − 1] exists; each elbow fills the next slot of the
            // arrays, in ascending LC order like CalZMnodess.
            for (int i = 1; i < CalZMnodes2.Count; i++)
            {
                CalZMnode node = CalZMnodes2[i];
                if (node.Type == 3 && node.angle > 0)
                {
                    //三通在CalZMnodes1多次列出
                    ZMnode znode = ZMnode.PipeNodes.Where(u => u.name == node.name).ToList()[0];//找到对应的管段
                    // The pipeline node with index one below supplies the second PipeFF record,
                    // and dFmin and dFmax are the mean of the two.
                    ZMnode znode1 = ZMnode.PipeNodes.Where(u => u.index == znode.index - 1).ToList()[0];
                    Rt[index] = znode.WHGDo;
                    // Nearest intermediate entries before and after the elbow by LC; an elbow with
                    // none on one side makes [0] throw.
                    List<CalZMnode> nodes1 = CalZMnodes_Jb.Where(u => u.LC < node.LC).OrderByDescending(u => u.LC).ToList();
                    List<CalZMnode> nodes2 = CalZMnodes_Jb.Where(u => u.LC > node.LC).OrderBy(u => u.LC).ToList();
                    CalZMnode calnode1 = nodes1.ToList()[0];
                    CalZMnode calnode2 = nodes2.ToList()[0];

                    ZMnode znode_1 = ZMnode.PipeNodes.Where(u => u.name == calnode1.name).ToList()[0];
                    ZMnode znode_2 = ZMnode.PipeNodes.Where(u => u.name == calnode2.name).ToList()[0];

                    rr[index] = znode.rr;
                    PipeBaseTZM pipe = PipeBaseTZM.PipeTQs.Where(u => u.DN == znode.DN).ToList()[0];//找到对应的管段参数
                    Do[index] = pipe.Do;//管道外径
                    t[index] = pipe.t;//管道壁厚
                    PipeFF ff = PipeFF.FFs.Where(u => u.startNode == znode.name).ToList()[0];//找到管段对应的固定方式
                    PipeFF ff1 = PipeFF.FFs.Where(u => u.startNode == znode1.name).ToList()[0];
                    thf[index] = (ff.dFmin + ff1.dFmin) / 2;//单位无补偿管道长度C的最小保温位移量
                    tgh[index] = (ff.dFmax + ff1.dFmax) / 2;//单位无补偿管道长度C的最大保温位移量
                                                            //计算前后相邻计算节点距离
                    L1[index] = CalZMnodes2[i].LC - CalZMnodes2[i - 1].LC;//弯头最近边支撑点与锚固点的臂长
                    // L2 reads the entry after the elbow, so an elbow that is the last entry of
                    // CalZMnodes2 throws.
                    L2[index] = CalZMnodes2[i + 1].LC - CalZMnodes2[i].LC;//弯头次近边支撑点与锚固点的臂长
                    MxDrawXLib.MxDrawPoint p1 = znode_1.position;
                    MxDrawXLib.MxDrawPoint p2 = znode.position;
                    MxDrawXLib.MxDrawPoint p3 = znode_2.position;
                    devDept.Geometry.Point3D a = new devDept.Geometry.Point3D(p1.x, p1.y, p1.z);
                    devDept.Geometry.Point3D b = new devDept.Geometry.Point3D(p2.x, p2.y, p2.z);
                    devDept.Geometry.Point3D c = new devDept.Geometry.Point3D(p3.x, p3.y, p3.z);
                    devDept.Geometry.Vector3D v1 = new devDept.Geometry.Vector3D(b, a);
                    devDept.Geometry.Vector3D v2 = new devDept.Geometry.Vector3D(b, c);
                    v1.Normalize();
                    v2.Normalize();
                    // Angle at the elbow between the directions to its two neighbours, in degrees:
                    // neighbours at right angles give 90, a straight line gives 180.
                    double angle = devDept.Geometry.Vector3D.AngleBetween(v1, v2) * 180 / Math.PI;
                    theta[index] = angle;
                    index++;
                }
            }
            //计算
            Calc_elbow_stress(ref nL, ref t1, ref t0, ref t2, ref Pd, Do, Rt, t, ref alpha, ref E,
            ref v, ref C, theta, rr, thf, tgh, L1, L2, ref sigma_s, eblow1, eblow2);

            // The loop below reads eblow1 and eblow2 by the same position as CalZMnodess after
            // Calc_elbow_stress.
            gridWT.Rows.Clear();
            // CalZMnodes_WT is the CalZMnodess list itself, so the Mbt, Mpt, L1 and L2 written
            // below change those same CalZMnode objects.
            CalZMnode.CalZMnodes_WT = CalZMnodess;
            for (int i = 0; i < CalZMnodess.Count; i++)
            {
                ZMnode znode = ZMnode.PipeNodes.Where(u => u.name == CalZMnodess[i].name).ToList()[0];

                int index1 = gridWT.Rows.Add();
                gridWT.Rows[index1].Cells[0].Value = znode.name;
                gridWT.Rows[index1].Cells[1].Value = znode.LC.ToString("F2");
                gridWT.Rows[index1].Cells[2].Value = (180 - znode.angle).ToString("F2");
                gridWT.Rows[index1].Cells[3].Value = znode.rr.ToString();
                // Default limit is three times the stress of the first pipe record; a positive Mbt
                // passed in replaces it.
                double Mbt1 = PipeBaseTZM.PipeTQs[0].stress * 3;
                if (Mbt > 0)
                {
                    Mbt1 = Mbt;
                }
                // Checked value is eblow1 + 0.5·eblow2; e.g. 200 and 100 give 250, which passes
                // (green) against a limit of 411 and fails (red) above it.
                double mpt = eblow1[i] + 0.5 * eblow2[i];
                string res = "";
                if (mpt <= Mbt1)
                {
                    gridWT.Rows[index1].DefaultCellStyle.ForeColor = Color.Green;
                    res = "(通过)";
                }
                else
                {
                    gridWT.Rows[index1].DefaultCellStyle.ForeColor = Color.Red;
                    res = "(未通过)";
                }
                CalZMnode.CalZMnodes_WT[i].Mbt = Mbt1;
                CalZMnode.CalZMnodes_WT[i].Mpt = mpt;
                CalZMnode.CalZMnodes_WT[i].L1 = L1[i];
                CalZMnode.CalZMnodes_WT[i].L2 = L2[i];
                gridWT.Rows[index1].Cells[4].Value = Mbt1.ToString("F2") + res;
                gridWT.Rows[index1].Cells[5].Value = mpt.ToString("F2");
                gridWT.Rows[index1].Cells[6].Value = L1[i].ToString("F2");
                gridWT.Rows[index1].Cells[7].Value = L2[i].ToString("F2");
                gridWT.Rows[index1].Cells[9].Value = Mbt1.ToString("F2");
            }
        }

        /// <summary>
        /// 弯头件臂长计算菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barJDCal_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddControlToPage(TabWY);
            gridWY.Rows.Clear();
            // models is indexed by the position of each Calpipe, so it must hold one entry per
            // segment in the same order.
            foreach (Calpipe Cpipe in Calpipes)
            {
                for (int i = 0; i < Cpipe.PipeNodes.Count; i++)
                {
                    //位移同位移计算：节点所在管段(起点为首段)及距管段起点的长度
                    int iL = Math.Max(i, 1);
                    // Node i uses the span from node i − 1; for node 0, iL is 1, so the call gets
                    // span 0 and a length of 0. The result is multiplied by 1000 and shown as an
                    // absolute value.
                    double ddL = models[Calpipes.IndexOf(Cpipe)].GetDeltald(iL - 1, Cpipe.PipeNodes[i].LC - Cpipe.PipeNodes[iL - 1].LC) * 1000;
                    ZMnode znode = Cpipe.Nodes[i];
                    string br = "-";
                    // Arm length is computed only at real bends, where 180 − angle is at least 2;
                    // other nodes show "-".
                    if (znode.angle > 0 && (180 - znode.angle) >= 2)
                    {
                        //参数同弯头应力计算；Gz即最小摩擦力，pho取土壤密度，umin取最小摩擦系数，H取前后节点埋深的平均值
                        PipeBaseTZM pipe = PipeBaseTZM.PipeTQs.Where(u => u.DN == znode.DN).ToList()[0];
                        FFBase sp = FFBase.FFBases.Where(u => u.DN == znode.DN).ToList()[0];
                        // H averages h2 of the PipeNodes entry at index − 2 and h1 of the entry at
                        // index, so the node's index must be at least 2 and less than the list
                        // count.
                        double H = (ZMnode.PipeNodes[znode.index - 2].h2 + ZMnode.PipeNodes[znode.index].h1) / 2;
                        br = Cal_lmax(pipe.PZXS, pipe.Mol, ZMRunPipeBase.PipeBase.HTemp, ZMRunPipeBase.PipeBase.AZTemp, 0.30, sp.rho, sp.MinFFXS,
                            H, znode.WHGDo, ZMRunPipeBase.PipeBase.SJPre, pipe.Do, pipe.t, pipe.Mat == "20#" ? 245 : pipe.Mat == "Q235B" ? 235 : 0).ToString("F2");
                    }
                    gridWY.Rows.Add(znode.name, znode.LC.ToString("F2"), Math.Abs(ddL).ToString("F2"), br);
                }
            }
        }

        /// <summary>
        /// 补偿器计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barBCQCal_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddControlToPage(TabBCQ);
            gridBCQCal.Rows.Clear();
            gridBCQCal.Rows.Clear();
            // Each compensator row is recomputed, and Pipes, L and Angle are written back to the
            // PipeBCQZM object as well as to the grid.
            foreach (PipeBCQZM BCQZM in PipeBCQZM.pipeBCQZMs)
            {


                string nodeName = BCQZM.nodeNum;
                ZMnode nod = ZMnode.PipeNodes.Where(u => u.name == nodeName).ToList()[0];
                // The stationary points on either side of the compensator's Lc; if Lc falls on a
                // point, both are that point and L is 0, and if none lies on one side, Last or
                // First throws.
                CalZMnode nod1 = CalZMnode.CalZMnodes_ZD.Where(u => u.LC <= BCQZM.Lc).OrderBy(u => u.LC).Last();
                CalZMnode nod2 = CalZMnode.CalZMnodes_ZD.Where(u => u.LC >= BCQZM.Lc).OrderBy(u => u.LC).First();
                BCQZM.Pipes = nod1.name + "-" + nod2.name;
                double BCQZM_LC = nod2.LC - nod1.LC;
                BCQZM.L = BCQZM_LC;
                BCQZM.Angle = nod.angle;

                int index = gridBCQCal.Rows.Add();
                gridBCQCal.Rows[index].Cells[0].Value = nod1.name + "-" + nod2.name;
                gridBCQCal.Rows[index].Cells[1].Value = (nod2.LC - nod1.LC).ToString("F2");
                gridBCQCal.Rows[index].Cells[2].Value = BCQZM.DN;
                gridBCQCal.Rows[index].Cells[3].Value = BCQZM.detaG.ToString("F2");
                // Both switch cases show the type text picked by BCQType1; a negative BCQType
                // leaves that cell empty.
                if (BCQZM.BCQType >= 0)
                {
                    switch (BCQZM.BCQType)
                    {
                        case 0:
                            gridBCQCal.Rows[index].Cells[4].Value = GlobleDefines.ST_BCQType_Z[BCQZM.BCQType1].ToString();
                            break;
                        default:
                            gridBCQCal.Rows[index].Cells[4].Value = GlobleDefines.ST_BCQType_Z[BCQZM.BCQType1].ToString();
                            break;
                    }
                }
                gridBCQCal.Rows[index].Cells[5].Value = "...";
                gridBCQCal.Rows[index].Cells[6].Value = "...";
                gridBCQCal.Rows[index].Cells[7].Value = BCQZM.A_G.ToString();
                gridBCQCal.Rows[index].Cells[8].Value = BCQZM.Fact_G;
                gridBCQCal.Rows[index].Cells[9].Value = BCQZM.Pipes;
            }
        }
        private void InitBCQGrid()
        {
        }



        private void BCQmenuAdd_Click(object sender, EventArgs e)
        {
         
        }

        private void BCQmenuEdit_Click(object sender, EventArgs e)
        {
        
        }

        private void BCQmenuDel_Click(object sender, EventArgs e)
        {
        }
    }
}
