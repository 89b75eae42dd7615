/*
 * Computes support forces at a node where two pipe segments meet, one variant pair per layout ("a"
 * and "b"); each method reads pipes[0] and pipes[1], the shared bra object, the base pressure and
 * gravity values, the node angle and a DN lookup table. The integer argument picks the BCQG
 * coefficient set when it is 0 and BCQH otherwise. Each method then overwrites the class fields
 * FP1/FP2, FK1/FK2, HA, HR, HA1, HR1, HA2, HR2, HAS, HRS, HAS1 and HAS2, and all but the 30 pair
 * also overwrite FF1/FF2. Those fields are the output, so callers read them after one Calc_ call.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Data;
namespace RaldaVel
{
    /// <summary>
    /// 管道计算类
    /// </summary>
    public partial class piperun
    {
        /// <summary>
        /// Combines all three force groups, each as the larger minus a reduced share of the
        /// smaller, after projecting pipes[1]'s terms onto pipes[0]'s axis with cos(180 − angle).
        /// Example with angle 120, so cos 60° = 0.5: FP1 0.8 and FP2 0.6 give 0.8 − 0.3 = 0.5. FK1
        /// 2 and FK2 1 give 2 − 0.5·0.5 = 1.75. FF1 1 and FF2 1 give 1 − 0.7·0.5 = 0.65. HA is then
        /// 2.9.
        /// </summary>
        void Calc_29a(int type)
        {
            //固定支架此种布置形式的管道的轴向力 ，垂直水平检查
            //　　1.范围
            //　　管道分支后，支管垂直向上穿越主管，主管内固定支架布置在分支点两侧附近

            //　　2.计算简图（见图29）
            //    支架
            //　　图29　固定支架此种布置形式的管道的轴向力
            //    FP1    FP2 
            //    FK1    FK2 
            //    FF1    FF2   
            //　　3.手算计算式及计算示例
            //　　3.1手算计算式
            double t, m, n, p, r, s, cr, a, b, c, d, e, f, g, i, k, l, v, x, y, z, AS, gr;
            // Only pipes[0]'s XHTemp is read, so both thermal terms c and d below use the same
            // temperature difference t1 − cr.
            cr = pipes[0].XHTemp;
            a = pipes[0].L;
            b = pipes[1].L;

            s = bra.Fr;
            t = RunPipeBase.PipeBase.SJPre;
            // ToList()[0] throws ArgumentOutOfRangeException when no node is named nodeNum; if
            // several match, the first one's angle is used.
            y = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            // Both table lookups likewise throw when no PipeTQs row has the pipe's DN, and take
            // the first row when DN repeats.
            v = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            x = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            gr = RunPipeBase.PipeBase.g;
            z = bra.umin1;
            AS = bra.umin2;
            // Any nonzero type falls to the BCQH branch, not only 1.
            if (type == 0)
            {
                m = pipes[0].BCQG.Kx;
                n = pipes[1].BCQG.Kx;
            }
            else
            {
                m = pipes[0].BCQH.Kx;
                n = pipes[1].BCQH.Kx;// 'Kx'水平推力系数
            }
            if (type == 0)
            {
                p = pipes[0].BCQG.A;
                r = pipes[1].BCQG.A;
            }
            else
            {
                p = pipes[0].BCQH.A;
                r = pipes[1].BCQH.A;
            }

            // Thermal term for each side: coefficient times temperature difference times length.
            // Example: alfa 0.012, t1 − cr = 120, a = 50 gives c = 72. If t1 is below cr, c and d
            // turn negative and so do FK1/FK2.
            c = alfa * (t1 - cr) * a;                           //'L ---m ，总长度
            d = alfa * (t1 - cr) * b;

            FP1 = t * p * 0.001;                  //固定支架管道设计压力（下侧管道）
            FP2 = t * r * 0.001;                //固定支架管道设计压力（上侧管道）
            // The angle is in degrees; (180 − y)·π/180 converts it to radians. At y = 180 the
            // cosine is 1 and pipes[1] counts in full. At y = 90 it is about 0. Below 90 it is
            // negative, so Max picks FP1 whenever FP1 is not negative.
            double qq = Math.Max(FP1, FP2 * Math.Cos((180.0 - y) * Math.PI / 180.0));
            double pp = Math.Min(FP1, FP2 * Math.Cos((180.0 - y) * Math.PI / 180.0));
            // The pressure difference subtracts the smaller side in full, while the thermal term
            // below keeps half of it (0.5) and the friction term keeps 70% (0.7).
            f = qq - pp;
            FK1 = c * m * 0.001;                 //固定支架两侧管道的热胀推力差（下侧管道）
            FK2 = d * n * 0.001;               //固定支架两侧管道的热胀推力差（上侧管道
            double oo = Math.Max(FK1, FK2 * Math.Cos((180.0 - y) * Math.PI / 180.0));
            double nn = Math.Min(FK1, FK2 * Math.Cos((180.0 - y) * Math.PI / 180.0));
            // Because nn is the smaller of two values and only half is taken off, e never falls
            // below nn/2 when nn is positive.
            e = oo - 0.5 * nn;
            FF1 = v * z * a * gr * 0.001;             //固定支架两侧管道的摩擦阻力差（下侧管道）
            FF2 = x * AS * b * gr * 0.001;           //固定支架两侧管道的摩擦阻力差（上侧管道）
            double mm = Math.Max(FF1, FF2 * Math.Cos((180.0 - y) * Math.PI / 180.0));
            double ll = Math.Min(FF1, FF2 * Math.Cos((180.0 - y) * Math.PI / 180.0));
            // As with e, g is always at least 0.3·ll here, so equal friction on both sides still
            // leaves a non-zero contribution.
            g = mm - 0.7 * ll;

            // HA adds the three reduced differences f, g and e; HA1 and HA2 keep the unreduced
            // per-side sums.
            HA = f + g + e;                    //'管道轴向作用力
            // The vertical push is the sine component of pipes[1]'s full total, but never less
            // than bra.Fr. Example: total 3.0 at y = 120 gives 3.0·0.866 ≈ 2.6, which is then
            // raised to bra.Fr if that is larger.
            HR = Math.Max((FP2 + FK2 + FF2) * Math.Sin((180.0 - y) * Math.PI / 180.0), s);           //'管道对固定支架的垂直推力
            HA1 = FP1 + FK1 + FF1;
            HR1 = 0;
            HA2 = FP2 + FK2 + FF2;
            HR2 = 0;
            // The HAS/HRS group scales only pressure terms by SJXS; thermal and friction terms are
            // left out of these four values.
            HAS = SJXS * f;
            HRS = SJXS * FP2 * Math.Sin((180.0 - y) * Math.PI / 180.0);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Same steps as Calc_29a with the roles swapped: pipes[0]'s FP1, FK1 and FF1 are projected
        /// by the cosine and pipes[1]'s values are taken as they are.
        /// </summary>
        void Calc_29b(int type)
        {
            //固定支架此种布置形式的管道的轴向力 ，垂直水平检查
            //　　1.范围
            //　　管道分支后，支管垂直向上穿越主管，主管内固定支架布置在分支点两侧附近

            //　　2.计算简图（见图29）
            //    支架
            //　　图29　固定支架此种布置形式的管道的轴向力
            //    FP1 ->  FP2 
            //    FK1 ->  FK2 
            //    FF1 ->  FF2   
            //　　3.手算计算式及计算示例
            //　　3.1手算计算式
            double t, m, n, p, r, s, cr, a, b, c, d, e, f, g, i, k, l, v, x, y, z, AS, gr;
            cr = pipes[0].XHTemp;
            a = pipes[0].L;
            b = pipes[1].L;

            s = bra.Fr;
            t = RunPipeBase.PipeBase.SJPre;
            y = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            v = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            x = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            gr = RunPipeBase.PipeBase.g;
            z = bra.umin1;
            AS = bra.umin2;
            if (type == 0)
            {
                m = pipes[0].BCQG.Kx;
                n = pipes[1].BCQG.Kx;
            }
            else
            {
                m = pipes[0].BCQH.Kx;
                n = pipes[1].BCQH.Kx;// 'Kx'水平推力系数
            }

            if (type == 0)
            {
                p = pipes[0].BCQG.A;
                r = pipes[1].BCQG.A;
            }
            else
            {
                p = pipes[0].BCQH.A;
                r = pipes[1].BCQH.A;
            }

            c = alfa * (t1 - cr) * a;                           //'L ---m ，总长度
            d = alfa * (t1 - cr) * b;

            FP1 = t * p * 0.001;                //固定支架管道设计压力（下侧管道）
            FP2 = t * r * 0.001;               //固定支架管道设计压力（上侧管道）
            // Here FP2 is compared in full against FP1 projected; at y = 90 the projected FP1 is
            // about 0, so f is about FP2.
            double qq = Math.Max(FP1 * Math.Cos((180.0 - y) * Math.PI / 180.0), FP2);
            double pp = Math.Min(FP1 * Math.Cos((180.0 - y) * Math.PI / 180.0), FP2);
            f = qq - pp;
            FK1 = c * m * 0.001;                 //固定支架两侧管道的热胀推力差（下侧管道）
            FK2 = d * n * 0.001;               //固定支架两侧管道的热胀推力差（上侧管道
            double oo = Math.Max(FK1 * Math.Cos((180.0 - y) * Math.PI / 180.0), FK2);
            double nn = Math.Min(FK1 * Math.Cos((180.0 - y) * Math.PI / 180.0), FK2);
            e = oo - 0.5 * nn;
            FF1 = v * z * a * gr * 0.001;             //固定支架两侧管道的摩擦阻力差（下侧管道）
            FF2 = x * AS * b * gr * 0.001;           //固定支架两侧管道的摩擦阻力差（上侧管道）
            double mm = Math.Max(FF1 * Math.Cos((180.0 - y) * Math.PI / 180.0), FF2);
            double ll = Math.Min(FF1 * Math.Cos((180.0 - y) * Math.PI / 180.0), FF2);
            g = mm - 0.7 * ll;

            HA = f + g + e;                    //'管道轴向作用力
            // The vertical push now comes from pipes[0]'s total, matching the swapped projection
            // above.
            HR = Math.Max((FP1 + FK1 + FF1) * Math.Sin((180.0 - y) * Math.PI / 180.0), s);
            HA1 = FP1 + FK1 + FF1;
            HR1 = 0;
            HA2 = FP2 + FK2 + FF2;
            HR2 = 0;
            HAS = SJXS * f;
            HRS = SJXS * FP1 * Math.Sin((180.0 - y) * Math.PI / 180.0);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Uses only pressure and thermal terms, so FF1 and FF2 are not assigned and keep whatever
        /// an earlier call left in them.
        /// </summary>
        void Calc_30a(int type)
        {
            //支架角部节点两侧的管道自由臂之半
            //   DIN

            double a, b, c, d, e, f, g, i, k, l, m;

            //下
            double cr = pipes[0].XHTemp;
            a = pipes[0].L;
            b = pipes[1].L;

            k = bra.Fr;
            l = RunPipeBase.PipeBase.SJPre;
            m = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            if (type == 0)
            {
                e = pipes[0].BCQG.Kx;  //'Kx'水平推力系数
                f = pipes[1].BCQG.Kx;
                g = pipes[0].BCQG.A;
                i = pipes[1].BCQG.A;
            }
            else
            {
                e = pipes[0].BCQH.Kx;  //'Kx'水平推力系数
                f = pipes[1].BCQH.Kx;
                g = pipes[0].BCQH.A;
                i = pipes[1].BCQH.A;
            }
            c = alfa * (t1 - cr) * a;                           //'L ---m ，总长度
            d = alfa * (t1 - cr) * b;
            FP1 = l * g * 0.001;                  //固定支架管道设计压力（下侧管道）
            FP2 = l * i * 0.001;                //固定支架管道设计压力（上侧管道）
            FK1 = c * e * 0.001;                 //固定支架两侧管道的热胀推力差（下侧管道）
            FK2 = d * f * 0.001;

            // HA is the larger of the two side sums after projecting pipes[1]'s sum; nothing is
            // subtracted. Example: 2.8 and 1.6 at y = 120 give max(2.8, 0.8) = 2.8.
            HA = Math.Max(FP1 + FK1, (FP2 + FK2) * Math.Cos((180.0 - m) * Math.PI / 180.0));                    //'管道轴向作用力
            HR = Math.Max((FP2 + FK2) * Math.Sin((180.0 - m) * Math.PI / 180.0), k);           //'管道对固定支架的垂直推力
            HA1 = FP1 + FK1;
            // In this variant both side radial values are set to bra.Fr rather than 0.
            HR1 = k;
            HA2 = FP2 + FK2;
            HR2 = k;
            // HAS takes the same Max as HA but on pressure alone, before scaling by SJXS.
            HAS = SJXS * Math.Max(FP1, FP2 * Math.Cos((180.0 - m) * Math.PI / 180.0));
            HRS = SJXS * FP2 * Math.Sin((180.0 - m) * Math.PI / 180.0);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Mirror of Calc_30a: pipes[0]'s sum is projected and pipes[1]'s is used in full. FF1 and
        /// FF2 are again left untouched.
        /// </summary>
        void Calc_30b(int type)
        {
            //支架角部节点两侧的管道自由臂之半

            //节点上管道为主管

            double a, b, c, d, e, f, g, i, k, l, m;

            //下
            double cr = pipes[0].XHTemp;
            a = pipes[0].L;
            b = pipes[1].L;

            k = bra.Fr;
            l = RunPipeBase.PipeBase.SJPre;
            m = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;
            if (type == 0)
            {
                e = pipes[0].BCQG.Kx;  //'Kx'水平推力系数
                f = pipes[1].BCQG.Kx;
                g = pipes[0].BCQG.A;
                i = pipes[1].BCQG.A;
            }
            else
            {
                e = pipes[0].BCQH.Kx;  //'Kx'水平推力系数
                f = pipes[1].BCQH.Kx;
                g = pipes[0].BCQH.A;
                i = pipes[1].BCQH.A;
            }
            c = alfa * (t1 - cr) * a;                           //'L ---m ，总长度
            d = alfa * (t1 - cr) * b;
            FP1 = l * g * 0.001;                  //固定支架管道设计压力（下侧管道）
            FP2 = l * i * 0.001;                //固定支架管道设计压力（上侧管道）
            FK1 = c * Convert.ToDouble(e) * 0.001;                 //固定支架两侧管道的热胀推力差（下侧管道）
            FK2 = d * Convert.ToDouble(f) * 0.001;

            // The sine of pipes[0]'s sum gives the vertical push, raised to bra.Fr if smaller.
            HA = Math.Max((FP1 + FK1) * Math.Cos((180.0 - m) * Math.PI / 180.0), FP2 + FK2);                    //'管道轴向作用力
            HR = Math.Max((FP1 + FK1) * Math.Sin((180.0 - m) * Math.PI / 180.0), k);           //'管道对固定支架的垂直推力
            HA1 = FP1 + FK1;
            // Unlike Calc_30a, the per-side radial values here are 0, not bra.Fr.
            HR1 = 0;
            HA2 = FP2 + FK2;
            HR2 = 0;

            HAS = SJXS * Math.Max(FP1 * Math.Cos((180.0 - m) * Math.PI / 180.0), FP2);
            HRS = SJXS * FP1 * Math.Sin(((180.0 - m)) * Math.PI / 180.0);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;

        }
        /// <summary>
        /// Pressure and thermal parts are the larger side only, with no subtraction. Friction
        /// counts only pipes[1]'s FF2 projected by the cosine, so pipes[0]'s friction FF1 is
        /// computed but not added into HA.
        /// </summary>
        void Calc_31a(int type)
        {
            //角部丁字形节点一侧管道自由臂
            //   DIN

            double a, b, c, d, e, f, g, i, k, l, m, n, p, r, s, t, v, x, y;
            //下，垂直管道
            double cr = pipes[0].XHTemp;
            a = pipes[0].L;
            b = pipes[1].L;

            n = bra.Fr;
            p = RunPipeBase.PipeBase.SJPre;
            t = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;

            r = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            s = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            y = RunPipeBase.PipeBase.g;
            v = bra.umin1;
            x = bra.umin2;
            if (type == 0)
            {
                i = pipes[0].BCQG.Kx;  //'Kx'水平推力系数
                k = pipes[1].BCQG.Kx;
                l = pipes[0].BCQG.A;
                m = pipes[1].BCQG.A;
            }
            else
            {
                i = pipes[0].BCQH.Kx;  //'Kx'水平推力系数
                k = pipes[1].BCQH.Kx;
                l = pipes[0].BCQH.A;
                m = pipes[1].BCQH.A;
            }
            c = alfa * (t1 - cr) * a;                           //'L ---m ，总长度
            d = alfa * (t1 - cr) * b;

            FP1 = p * l * 0.001;                  //固定支架管道设计压力（下侧管道）
            FP2 = p * m * 0.001;                //固定支架管道设计压力（上侧管道）
            // f is a plain Max here, not a difference as in Calc_29a, so the smaller side does not
            // reduce the result.
            f = Math.Max(FP1, FP2 * Math.Cos((180.0 - t) * Math.PI / 180.0));                    //'管道轴向作用力
            FK1 = c * i * 0.001;                 //固定支架两侧管道的热胀推力差（下侧管道）
            FK2 = d * k * 0.001;               //固定支架两侧管道的热胀推力差（上侧管道
            e = Math.Max(FK1, FK2 * Math.Cos((180.0 - t) * Math.PI / 180.0));
            FF1 = r * v * a * y * 0.001;             //固定支架两侧管道的摩擦阻力差（下侧管道）
            FF2 = s * x * b * y * 0.001;           //固定支架两侧管道的摩擦阻力差（上侧管道）
            // Only the projected FF2 enters HA. Example: FF2 1.0 at y = 120 adds 0.5; at y below
            // 90 it adds a negative amount.
            g = FF2 * Math.Cos((180.0 - t) * Math.PI / 180.0);

            HA = f + g + e;                    //'管道轴向作用力
            HR = Math.Max((FP2 + FK2 + FF2) * Math.Sin((180.0 - t) * Math.PI / 180.0), n);           //'管道对固定支架的垂直推力
            // HA1 leaves out FF1, while HA2 includes FF2, matching the one-sided friction in HA.
            HA1 = FP1 + FK1;
            HR1 = n;
            HA2 = FP2 + FK2 + FF2;
            HR2 = 0;

            HAS = SJXS * f;
            HRS = SJXS * FP2 * Math.Sin(((180.0 - t)) * Math.PI / 180.0);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Mirror of Calc_31a for pressure and thermal, projecting pipes[0]'s terms; friction again
        /// uses only pipes[1]'s FF2.
        /// </summary>
        void Calc_31b(int type)
        {
            //角部丁字形节点一侧管道自由臂

            double a, b, c, d, e, f, g, i, k, l, m, n, p, r, s, t, v, x, y;
            //下，垂直管道
            double cr = pipes[0].XHTemp;
            a = pipes[0].L;
            b = pipes[1].L;

            n = bra.Fr;
            p = RunPipeBase.PipeBase.SJPre;
            t = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;

            r = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            s = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            y = RunPipeBase.PipeBase.g;
            v = bra.umin1;
            x = bra.umin2;
            if (type == 0)
            {
                i = pipes[0].BCQG.Kx;  //'Kx'水平推力系数
                k = pipes[1].BCQG.Kx;
                l = pipes[0].BCQG.A;
                m = pipes[1].BCQG.A;
            }
            else
            {
                i = pipes[0].BCQH.Kx;  //'Kx'水平推力系数
                k = pipes[1].BCQH.Kx;
                l = pipes[0].BCQH.A;
                m = pipes[1].BCQH.A;
            }
            c = alfa * (t1 - cr) * a;                           //'L ---m ，总长度
            d = alfa * (t1 - cr) * b;

            FP1 = p * l * 0.001;                  //固定支架管道设计压力（下侧管道）
            FP2 = p * m * 0.001;                //固定支架管道设计压力（上侧管道）
            f = Math.Max(FP1 * Math.Cos((180.0 - t) * Math.PI / 180.0), FP2);                    //'管道轴向作用力
            FK1 = c * i * 0.001;                 //固定支架两侧管道的热胀推力差（下侧管道）
            FK2 = d * k * 0.001;               //固定支架两侧管道的热胀推力差（上侧管道
            e = Math.Max(FK1 * Math.Cos((180.0 - t) * Math.PI / 180.0), FK2);
            FF1 = r * v * a * y * 0.001;             //固定支架两侧管道的摩擦阻力差（下侧管道）
            FF2 = s * x * b * y * 0.001;           //固定支架两侧管道的摩擦阻力差（上侧管道）
            // FF2 is added in full, without the cosine used in Calc_31a.
            g = FF2;

            HA = f + g + e;                    //'管道轴向作用力
            HR = Math.Max((FP1 + FK1) * Math.Sin((180.0 - t) * Math.PI / 180.0), n);           //'管道对固定支架的垂直推力
            HA1 = FP1 + FK1;
            HR1 = n;
            HA2 = FP2 + FK2 + FF2;
            HR2 = 0;

            HAS = SJXS * f;
            HRS = SJXS * FP1 * Math.Sin(((180.0 - t)) * Math.PI / 180.0);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
        /// <summary>
        /// Same as Calc_31a except the friction side: only pipes[0]'s FF1 counts, unprojected, so
        /// HA1 includes FF1 and HA2 excludes FF2.
        /// </summary>
        void Calc_33a(int type)
        {
            //角部丁字形节点一侧管道自由臂
            //   DIN

            double a, b, c, d, e, f, g, i, k, l, m, n, p, r, s, t, v, x, y;
            //下，垂直管道
            double cr = pipes[0].XHTemp;
            a = pipes[0].L;
            b = pipes[1].L;

            n = bra.Fr;
            p = RunPipeBase.PipeBase.SJPre;
            t = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;

            r = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            s = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            y = RunPipeBase.PipeBase.g;
            v = bra.umin1;
            x = bra.umin2;
            if (type == 0)
            {
                i = pipes[0].BCQG.Kx;  //'Kx'水平推力系数
                k = pipes[1].BCQG.Kx;
                l = pipes[0].BCQG.A;
                m = pipes[1].BCQG.A;
            }
            else
            {
                i = pipes[0].BCQH.Kx;  //'Kx'水平推力系数
                k = pipes[1].BCQH.Kx;
                l = pipes[0].BCQH.A;
                m = pipes[1].BCQH.A;
            }
            c = alfa * (t1 - cr) * a;                           //'L ---m ，总长度
            d = alfa * (t1 - cr) * b;
            FP1 = p * l * 0.001;                  //固定支架管道设计压力（下侧管道）
            FP2 = p * m * 0.001;                //固定支架管道设计压力（上侧管道）
            f = Math.Max(FP1, FP2 * Math.Cos((180.0 - t) * Math.PI / 180.0));                    //'管道轴向作用力

            FK1 = c * i * 0.001;                 //固定支架两侧管道的热胀推力差（下侧管道）
            FK2 = d * k * 0.001;               //固定支架两侧管道的热胀推力差（上侧管道
            e = Math.Max(FK1, FK2 * Math.Cos((180.0 - t) * Math.PI / 180.0));
            FF1 = r * v * a * y * 0.001;             //固定支架两侧管道的摩擦阻力差（下侧管道）
            FF2 = s * x * b * y * 0.001;           //固定支架两侧管道的摩擦阻力差（上侧管道）
            // FF1 enters in full, since pipes[0] is the side not projected in f and e.
            g = FF1;

            HA = f + g + e;                    //'管道轴向作用力
            HR = Math.Max((FP2 + FK2) * Math.Sin((180.0 - t) * Math.PI / 180.0), n);           //'管道对固定支架的垂直推力
            HA1 = FP1 + FK1 + FF1;
            HR1 = 0;
            HA2 = FP2 + FK2;
            // Here bra.Fr goes to the pipes[1] side (HR2), while HR1 is 0, the reverse of
            // Calc_31a.
            HR2 = n;
            HAS = SJXS * f;
            HRS = SJXS * FP2 * Math.Sin(((180.0 - t)) * Math.PI / 180.0);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;

        }
        /// <summary>
        /// Mirror of Calc_33a: pressure and thermal project pipes[0], and friction uses only FF1,
        /// projected by the same cosine.
        /// </summary>
        void Calc_33b(int type)
        {
            //角部丁字形节点一侧管道自由臂

            double a, b, c, d, e, f, g, i, k, l, m, n, p, r, s, t, v, x, y;
            double cr = pipes[0].XHTemp;
            a = pipes[0].L;
            b = pipes[1].L;

            n = bra.Fr;
            p = RunPipeBase.PipeBase.SJPre;
            t = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;

            r = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            s = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            y = RunPipeBase.PipeBase.g;
            v = bra.umin1;
            x = bra.umin2;
            if (type == 0)
            {
                i = pipes[0].BCQG.Kx;  //'Kx'水平推力系数
                k = pipes[1].BCQG.Kx;
                l = pipes[0].BCQG.A;
                m = pipes[1].BCQG.A;
            }
            else
            {
                i = pipes[0].BCQH.Kx;  //'Kx'水平推力系数
                k = pipes[1].BCQH.Kx;
                l = pipes[0].BCQH.A;
                m = pipes[1].BCQH.A;
            }
            c = alfa * (t1 - cr) * a;                           //'L ---m ，总长度
            d = alfa * (t1 - cr) * b;

            FP1 = p * l * 0.001;                  //固定支架管道设计压力（下侧管道）
            FP2 = p * m * 0.001;                //固定支架管道设计压力（上侧管道）
            f = Math.Max(FP1 * Math.Cos((180.0 - t) * Math.PI / 180.0), FP2);                    //'管道轴向作用力
            FK1 = c * i * 0.001;                 //固定支架两侧管道的热胀推力差（下侧管道）

            FK2 = d * k * 0.001;               //固定支架两侧管道的热胀推力差（上侧管道
            e = Math.Max(FK1 * Math.Cos((180.0 - t) * Math.PI / 180.0), FK2);
            FF1 = r * v * a * y * 0.001;             //固定支架两侧管道的摩擦阻力差（下侧管道）
            FF2 = s * x * b * y * 0.001;           //固定支架两侧管道的摩擦阻力差（上侧管道）
            // FF1 is scaled by cos(180 − angle), consistent with pipes[0] being the projected side
            // in f and e.
            g = FF1 * Math.Cos((180.0 - t) * Math.PI / 180.0);
            HA = f + g + e;                    //'管道轴向作用力
            HR = Math.Max((FP1 + FK1 + FF1) * Math.Sin((180.0 - t) * Math.PI / 180.0), n);           //'管道对固定支架的垂直推力
            HA1 = FP1 + FK1 + FF1;
            HR1 = 0;
            HA2 = FP2 + FK2;
            HR2 = n;
            HAS = SJXS * f;
            HRS = SJXS * FP1 * Math.Sin(((180.0 - t)) * Math.PI / 180.0);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;


        }
        /// <summary>
        /// Pressure and thermal are combined as a plain Max of side sums, as in Calc_30a, and a
        /// reduced friction difference (larger minus 0.7 times smaller) is added on top. The
        /// vertical push has no bra.Fr floor.
        /// </summary>
        void Calc_35a(int type)
        {
            //固定支架承受的管道推力
            //   DIN

            double a, b, c, d, e, f, g, i, k, l, m, n, p, r, s, t, v, x, y;

            double cr = pipes[0].XHTemp;
            a = pipes[0].L;
            b = pipes[1].L;
            _ = bra.Fr;

            m = RunPipeBase.PipeBase.SJPre;
            r = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;

            n = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            p = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            v = RunPipeBase.PipeBase.g;
            s = bra.umin1;
            t = bra.umin2;
            if (type == 0)
            {
                g = pipes[0].BCQG.Kx;  //'Kx'水平推力系数
                i = pipes[1].BCQG.Kx;
                k = pipes[0].BCQG.A;
                l = pipes[1].BCQG.A;
            }
            else
            {
                g = pipes[0].BCQH.Kx;  //'Kx'水平推力系数
                i = pipes[1].BCQH.Kx;
                k = pipes[0].BCQH.A;
                l = pipes[1].BCQH.A;
            }
            c = alfa * (t1 - cr) * a;                           //'L ---m ，总长度
            d = alfa * (t1 - cr) * b;

            FP1 = m * k * 0.001;                  //固定支架管道设计压力（下侧管道）
            FP2 = m * l * 0.001;                //固定支架管道设计压力（上侧管道）
            FK1 = c * g * 0.001;                 //固定支架两侧管道的热胀推力差（下侧管道）
            FK2 = d * i * 0.001;
            FF1 = n * s * a * v * 0.001;//摩擦力差
            FF2 = p * t * b * v * 0.001;

            double jj = Math.Max(FF1, FF2 * Math.Cos((180.0 - r) * Math.PI / 180.0));
            double hh = Math.Min(FF1, FF2 * Math.Cos((180.0 - r) * Math.PI / 180.0));
            // Example: FF1 1.2 and FF2 0.8 at y = 120 (projected 0.4) give 1.2 − 0.28 = 0.92.
            e = jj - 0.7 * hh;


            // The friction term e is added after the Max, so it always counts in full on top of
            // the larger pressure-plus-thermal side.
            HA = Math.Max(FP1 + FK1, (FP2 + FK2) * Math.Cos((180.0 - r) * Math.PI / 180.0)) + e;                    //'管道轴向作用力
            // HR is the raw sine component of pipes[1]'s total, with no Max against bra.Fr, so it
            // can be 0 at y = 180 or negative if the total is negative.
            HR = (FP2 + FK2 + FF2) * Math.Sin((180.0 - r) * Math.PI / 180.0);           //'管道对固定支架的垂直推力
            HA1 = FP1 + FK1 + FF1;
            HR1 = 0;
            HA2 = FP2 + FK2 + FF2;
            HR2 = 0;
            HAS = SJXS * Math.Max(FP1, FP2 * Math.Cos((180.0 - r) * Math.PI / 180.0));
            HRS = SJXS * FP2 * Math.Sin(((180.0 - r)) * Math.PI / 180.0);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;


        }
        /// <summary>
        /// Mirror of Calc_35a: pipes[0]'s terms are projected and pipes[1]'s used in full. Here
        /// bra.Fr is kept in m and reported as HR2.
        /// </summary>
        void Calc_35b(int type)
        {
            //固定支架承受的管道推力

            double a, b, c, d, e, f, g, i, k, l, m, n, p, r, s, t, v, x, y;

            double cr = pipes[0].XHTemp;
            a = pipes[0].L;
            b = pipes[1].L;
            m = bra.Fr;
            n = RunPipeBase.PipeBase.SJPre;
            s = Calnode.PipeNodes.Where(u => u.name == nodeNum).ToList()[0].angle;

            p = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[0].DN).ToList()[0].ZZ;
            r = PipeBaseTQ.PipeTQs.Where(u => u.DN == pipes[1].DN).ToList()[0].ZZ;
            x = RunPipeBase.PipeBase.g;
            t = bra.umin1;
            v = bra.umin2;
            if (type == 0)
            {
                g = pipes[0].BCQG.Kx;  //'Kx'水平推力系数
                i = pipes[1].BCQG.Kx;
                k = pipes[0].BCQG.A;
                l = pipes[1].BCQG.A;
            }
            else
            {
                g = pipes[0].BCQH.Kx;  //'Kx'水平推力系数
                i = pipes[1].BCQH.Kx;
                k = pipes[0].BCQH.A;
                l = pipes[1].BCQH.A;
            }
            c = alfa * (t1 - cr) * a;                           //'L ---m ，总长度
            d = alfa * (t1 - cr) * b;

            FP1 = n * k * 0.001;                  //固定支架管道设计压力（下侧管道）
            FP2 = n * l * 0.001;                //固定支架管道设计压力（上侧管道）
            FK1 = c * g * 0.001;                 //固定支架两侧管道的热胀推力差（下侧管道）
            FK2 = d * i * 0.001;
            FF1 = p * t * a * x * 0.001;//摩擦力差
            FF2 = r * v * b * x * 0.001;

            double val1 = Math.Max(FF1 * Math.Cos((180.0 - s) * Math.PI / 180.0), FF2);
            double val2 = Math.Min(FF1 * Math.Cos((180.0 - s) * Math.PI / 180.0), FF2);
            e = val1 - 0.7 * val2;




            // As in Calc_35a, e is added after the Max of the two pressure-plus-thermal sums.
            HA = Math.Max((FP1 + FK1) * Math.Cos((180.0 - s) * Math.PI / 180.0), FP2 + FK2) + e;                    //'管道轴向作用力
            HR = (FP1 + FK1 + FF1) * Math.Sin((180.0 - s) * Math.PI / 180.0);           //'管道对固定支架的垂直推力
            HA1 = FP1 + FK1 + FF1;
            HR1 = 0;
            HA2 = FP2 + FK2;
            // HR2 carries bra.Fr, and HA2 leaves out FF2 although HA1 includes FF1.
            HR2 = m;
            HAS = SJXS * Math.Max(FP1 * Math.Cos((180.0 - s) * Math.PI / 180.0), FP2);
            HRS = SJXS * FP1 * Math.Sin(((180.0 - s)) * Math.PI / 180.0);
            HAS1 = SJXS * FP1;
            HAS2 = SJXS * FP2;
        }
    }
}
