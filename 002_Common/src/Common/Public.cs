/*
 * Holds the display labels for a pipe-calculation grid, a string-keyed record type for one
 * database row, a container that groups such records, and three comparers that sort records
 * numerically. BaseDBData keeps every value as a string under its column name. Its SQLite
 * constructor sets each column to "0", taking the names from
 * GlobalManager.Instance.GlobleDbOperator.GetDBTableCols. JsonCalculateClass bundles single
 * records and lists of these records. The comparers parse the "DN", "T" or "WallThick" value on
 * every comparison, so each record being sorted must hold that key with a number that parses.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Public
{
    /// <summary>
    /// Each label carries its symbol and its unit in the text, so the exact string matters wherever
    /// it is matched. Members declared const are compile-time constants. Members declared static
    /// string are ordinary fields that can be reassigned at run time, and they cannot be used in
    /// switch case labels or attribute arguments.
    /// </summary>
    public static class GridCellName
    {
        public const string Cell_局部屈曲计算压力 = "局部屈曲计算压力Pd0(MPa)";
        public const string Cell_回填土内粘聚力 = "回填土内粘聚力c";

        /// <summary>
        /// 工作管
        /// </summary>
        public const string Cell_工作管_DB = "管道系列";
        public const string Cell_工作管_DN = "公称直径(DN)";
        public const string Cell_工作管_Do = "工作管外径Do(mm)";
        public const string Cell_工作管_delta = "工作管公称壁厚δ(mm)";

        /// <summary>
        /// 外护和保温
        /// </summary>
        public const string Cell_外护和保温_Dc = "外护管外径Dc(mm)";
        public const string Cell_外护和保温_tw = "外护厚度tw(mm)";
        public const string Cell_外护和保温_tb = "保温厚度tb(mm)";
        public const string Cell_外护和保温_rou1 = "外护密度ρ1(kg/m³)";
        public const string Cell_外护和保温_rou2 = "保温密度ρ2(kg/m³)";

        /// <summary>
        /// 设计参数
        /// </summary>
        public const string Cell_设计参数_Pd = "计算压力Pd(MPa)";
        public const string Cell_设计参数_t0 = "计算安装温度t0(℃)";
        public const string Cell_设计参数_t1 = "工作循环最高温度t1(℃)";
        public const string Cell_设计参数_t2 = "工作循环最低温度t2(℃)";
        public const string Cell_设计参数_rou4 = "介质密度ρ4(kg/m³)";

        /// <summary>
        /// 材料
        /// </summary>
        public const string Cell_材料_DB = "材料数据库";
        /// <summary>
        /// This label gives the unit as 10⁴ MPa, not MPa.
        /// </summary>
        public const string Cell_材料_E = "弹性模量E(10⁴MPa)";
        /// <summary>
        /// This label gives the unit as 10⁻⁶ m/(m*℃).
        /// </summary>
        public const string Cell_材料_Alfa = "线膨胀系数α(10⁻⁶m/(m*℃))";
        public const string Cell_材料_Sigmas = "屈服强度σs(MPa)";
        public const string Cell_材料_Sigma = "许用应力[σ](MPa)";
        public const string Cell_材料_v = "泊松比ν";
        public const string Cell_材料_rou3 = "钢管密度ρ3(kg/m³)";
        public const string Cell_材料_Y = "温度修正系数Y";
        public const string Cell_材料_eta1 = "许用应力修正系数η";
        public const string Cell_材料_eta2 = "屈服强度增强系数η";

        /// <summary>
        /// 土壤
        /// </summary>
        public const string Cell_土壤_H1 = "管顶覆土深度H1(m)";
        public const string Cell_土壤_H = "管道中心线覆土深度H(m)";
        public const string Cell_土壤_Hw = "地下水位线深度Hw(m)";
        public const string Cell_土壤_phi = "回填土内摩擦角φ(°)";
        public const string Cell_土壤_CH = "土壤横向压缩反力系数CH(N/m³)";
        public const string Cell_土壤_CV = "土壤竖向压缩反力系数CV(N/m³)";
        public const string Cell_土壤_rou5 = "土壤密度ρ5(kg/m³)";
        public const string Cell_土壤_rousw = "土壤有效密度ρsw(kg/m³)";
        public const string Cell_土壤_muMin = "最小摩擦系数μmin";
        public const string Cell_土壤_muMax = "最大摩擦系数μmax";
        /// <summary>
        /// The Fmin and Fmax labels are static fields rather than const, unlike most of the soil
        /// group around them.
        /// </summary>
        public static string Cell_土壤_Fmin = "最小摩擦力Fmin(kN/m)";
        public static string Cell_土壤_Fmax = "最大摩擦力Fmax(kN/m)";
        public const string Cell_土壤_phix = "计算轴向抗力土的内摩擦角φx(°)";
        public static string Cell_土壤_f = "与摩擦有关的外护系数f";
        public static string Cell_土壤_mu = "摩擦系数μ";
        public static string Cell_土壤_cx = "计算轴向抗力土的内粘聚力cx(kPa)";
        public static string Cell_土壤_cy = "计算水平反力土的内粘聚力cy(kPa)";
        public static string Cell_土壤_phiy = "计算水平反力土的内摩擦角φy(°)";
        public static string Cell_土壤_cz1 = "计算垂直向上抗力土的内粘聚力cz1(kPa)";
        public static string Cell_土壤_phiz1 = "计算垂直向上抗力土的内摩擦角φz1(°)";
        public static string Cell_土壤_cz2 = "计算垂直向下抗力土的内粘聚力cz2(kPa)";
        public static string Cell_土壤_phiz2 = "计算垂直向下抗力土的内摩擦角φz2(°)";
        /// <summary>
        /// The text ends in a trailing space, so it is a different string from Cell_主要参数_K0, which
        /// has no space. An exact comparison against one label does not match the other.
        /// </summary>
        public static string Cell_土壤_K0 = "土壤静压力系数K0 ";
        public static string Cell_土壤_c = "土的内粘聚力c(kPa)";
        public static string Cell_土壤_phii = "土的内摩擦角φ(°)";

        /// <summary>
        /// 弯头
        /// </summary>
        public const string Cell_弯头_deltaBellow = "弯头公称壁厚δ(mm)";
        /// <summary>
        /// The angle symbol in this label is Ø, not θ.
        /// </summary>
        public const string Cell_弯头_theta = "转角管段的折角Ø(°)";
        public const string Cell_弯头_RD = "曲率半径倍数";
        public const string Cell_弯头_R = "曲率半径R(mm)";
        public const string Cell_弯头_AutoCalBellow = "曲率半径是否自动计算";
        public const string Cell_弯头_BellowDB = "曲率半径倍数库名称";
        public const string Cell_弯头_Sigmacon = "验算控制应力σcon(MPa)";

        /// <summary>
        /// 管道公称偏差
        /// </summary>
        public const string Cell_壁厚偏差类型 = "壁厚偏差类型";
        public const string Cell_管道壁厚偏差 = "管道壁厚偏差(%)";
        public const string Cell_管道负偏差系数 = "管道负偏差系数χ";
        public const string Cell_自定义壁厚偏差 = "自定义壁厚偏差B2(mm)";

        /// <summary>
        /// 管顶单位土层重量
        /// </summary>
        public const string Cell_管顶单位面积总垂直荷载 = "管顶单位面积总垂直荷载W(kPa)";

        /// <summary>
        /// 壁厚库
        /// </summary>
        public const string Cell_壁厚库 = "壁厚库";


        /// <summary>
        /// 其他
        /// </summary>
        public const string Cell_其他_安全系数 = "安全系数γs(竖向稳定)";
        public const string Cell_其他_g = "重力加速度g(m/s²)";
        public const string Cell_其他_OCM = "回填夯实系数OCM";
        public const string Cell_其他_弹簧间距 = "弹簧间距L(m)";

        /// <summary>
        /// 保温层厚度
        /// </summary>
        public const string Cell_保温层_tbs = "供水管保温厚度tbs(mm)";
        public const string Cell_保温层_tbr = "回水管保温厚度tbr(mm)";
        public const string Cell_保温层_Lamdab = "保温材料导热系数λb(W/(m*℃))";
        public const string Cell_保温层_ts = "供水管道中热媒温度ts(℃)";
        public const string Cell_保温层_tr = "回水管道中热媒温度tr(℃)";
        public const string Cell_保温层_b = "两管中心线间的距离b(mm)";
        public const string Cell_保温层_L = "管道长度L(m)";
        public const string Cell_保温层_v = "水流速v(m/s)";
        public const string Cell_保温层_c = "水的比定压热容C(J/(kg*℃))";
        public const string Cell_保温层_beta = "管道附件等的散热损失附加系数β(W/(m*℃))";
        public const string Cell_保温层_tdb = "土壤地表面温度tdb(℃)";
        public const string Cell_保温层_ak = "土壤表面的放热系数ak(W/(m²*℃))";
        public const string Cell_保温层_Lamdag = "土壤的导热系数λg(W/(m*℃))";
        public const string Cell_保温层_x = "计算点与供水管中心线的水平距离x(m)";
        public const string Cell_保温层_y = "计算点的覆土深度y(m)";
        public const string Cell_保温层_dzs = "供水管保温层外表面的直径dzs(m)";
        public const string Cell_保温层_dzr = "回水管保温层外表面的直径dzr(m)";
        public const string Cell_保温层_Hl = "管道的折算深度Hl(m)";
        public const string Cell_保温层_Rc = "附加热阻Rc(m*℃/W)";
        public const string Cell_保温层_Rbs = "供水管保温材料的热阻Rbs(m*℃/W)";
        public const string Cell_保温层_Rbr = "回水管保温材料的热阻Rbr(m*℃/W)";
        public const string Cell_保温层_Rts = "供水管土壤的热阻Rts(m*℃/W)";
        public const string Cell_保温层_Rtr = "回水管土壤的热阻Rtr(m*℃/W)";
        public const string Cell_保温层_A = "管道面积A(m²)";
        public const string Cell_保温层_Vs = "管道水流量Vs(kg/s)";
        public const string Cell_保温层_qs = "供水管单位长度热损失qs(W/m)";
        public const string Cell_保温层_Qs = "供水管L米长热损失Qs(W)";
        public const string Cell_保温层_qr = "回水管单位长度热损失qr(W/m)";
        public const string Cell_保温层_Qr = "回水管L米长热损失Qr(W)";
        public const string Cell_保温层_Tds1 = "供水管每千米温降Tds1(℃)";
        public const string Cell_保温层_Tdr1 = "回水管每千米温降Tdr1(℃)";
        public const string Cell_保温层_Tds = "供水管L米温降Tds(℃)";
        public const string Cell_保温层_Tdr = "回水管L米温降Tdr(℃)";
        public const string Cell_保温层_Tws = "供水管保温层外表面温度tws(℃)";
        public const string Cell_保温层_Twr = "回水管保温层外表面温度twr(℃)";
        public const string Cell_保温层_tgp = "保温管周围土壤计算点温度tgp";

        /// <summary>
        /// 主要参数
        /// </summary>
        public const string Cell_主要参数_PlusTy = "屈服温差△Ty(℃)";
        public const string Cell_主要参数_Sigmat = "内压引起的环向应力σt (MPa)";
        public const string Cell_主要参数_A = "工作管壁的横截面积A(mm²)";
        public const string Cell_主要参数_K0 = "土壤静压力系数K0";
        public const string Cell_主要参数_G = "包括介质在内的保温管单位长度自重G(N/m)";
        public const string Cell_主要参数_roure = "土壤相对有效密度ρre(kg/m³)";
        public const string Cell_主要参数_alfa = "土壤内聚力系数α";
        public const string Cell_主要参数_alfaH = "土壤内聚力系数上限值αH";
        public const string Cell_主要参数_alfaL = "土壤内聚力系数下限值αL";
        public const string Cell_主要参数_Nch = "黏土的水平载荷系数Nch";
        public const string Cell_主要参数_Nqh = "砂土的水平载荷系数Nqh";
        public const string Cell_主要参数_Ncvu = "垂直向上考虑土体粘聚力的计算参数Ncvu";
        public const string Cell_主要参数_Nqvu = "垂直向上与土体内摩擦角有关的计算参数Nqvu";
        public const string Cell_主要参数_Ncvd = "垂直向下考虑土体黏聚力的计算参数Ncvd";
        public const string Cell_主要参数_Nqvd = "垂直向下与土体内摩擦角有关的计算参数Nqvd";
        public const string Cell_主要参数_Nr = "垂直向下土弹簧的计算参数Nr";
        public const string Cell_主要参数_Psix = "管道轴向位移屈服系数ψx";
        public const string Cell_主要参数_Psiy = "管道水平屈服位移系数ψy";

        /// <summary>
        /// 管段
        /// </summary>
        public const string Cell_管段_L = "设计布置的管段长度L(m)";
        public const string Cell_管段_L1 = "计算点到活动端的距离L1(m)";
        /// <summary>
        /// This label has the same wording as Cell_管段_L1 and differs only in the symbol L3.
        /// </summary>
        public const string Cell_管段_L3 = "计算点到活动端的距离L3(m)";

        /// <summary>
        /// 计算点
        /// </summary>
        public const string Cell_计算点_Fomula = "选用公式";

        /// <summary>
        /// 弯头输入
        /// </summary>
        public const string Cell_弯头输入_L1 = "设计布置的转角管段的臂长L1(m)";
        public const string Cell_弯头输入_L2 = "设计布置的转角管段的臂长L2(m)";
        public const string Cell_弯头输入_Lc1 = "计算臂长Lc1计算取值(m)";
        public const string Cell_弯头输入_Lc2 = "计算臂长Lc2计算取值(m)";
        public const string Cell_弯头输入_Lcm = "水平转角管段的平均计算臂长Lcm(m)";
        public const string Cell_弯头输入_MV = "弯头的弯矩变化范围计算M(N*m)";

        /// <summary>
        /// 弯头结果
        /// </summary>
        public const string Cell_弯头结果_Jb = "计算系数JB";
        public const string Cell_弯头结果_Jq = "计算系数JQ";
        public const string Cell_弯头结果_U = "计算系数U";
        public const string Cell_弯头结果_n1 = "计算系数n1";
        public const string Cell_弯头结果_n2 = "计算系数n2";
        public const string Cell_弯头结果_rbo = "弯头工作管横截面的外半径rbo(mm)";
        public const string Cell_弯头结果_rbi = "弯头工作管横截面的内半径rbi(mm)";
        public const string Cell_弯头结果_lambda = "弯头工作管的尺寸系数λ";
        public const string Cell_弯头结果_roub = "弯头平面弯曲环向应力加强系数ρb";
        public const string Cell_弯头结果_Sigmabt = "弯矩作用下环向应力变化幅度σbt(MPa)";
        public const string Cell_弯头结果_Sigmapt = "内压作用下环向应力变化幅度σpt(MPa)";
        public const string Cell_弯头结果_Lt = "水平转角管段循环工作的过渡长度Lt(m)";
        public const string Cell_弯头结果_Ltd = "假设的竖向转角管段臂长的变形段长度Ltd(m)";
        public const string Cell_弯头结果_Ltv = "竖向转角管段循环工作的过渡长度Ltv(m)";
        public const string Cell_弯头结果_epsilon = "计算系数ε";
        public const string Cell_弯头结果_Ltd1 = "竖向转角管段臂长的变形段长度Ltd1(m)";
        public const string Cell_弯头结果_Condition = "条件判定";
        public const string Cell_弯头结果_Mv = "弯头的弯矩变化范围计算MV";
        public const string Cell_弯头结果_Ns = "弯头的轴向力Ns(kN)";
        public const string Cell_弯头结果_a = "弯头端的横向位移a(mm)";
        public const string Cell_结果_deltaL = "设计布置的管段长度L的热位移△l(mm)";
        public const string Cell_结果_deltaLa = "假设过渡段L3的热位移△La(mm)";
        public const string Cell_结果_deltaLa1 = "假设过渡段L1的热位移△La(mm)";
        public const string Cell_结果_deltaLd = "计算点的热伸长△Ld(mm)";
        public const string Cell_结果_Sigma = "弯头的计算应力σ(MPa)";
        public const string Cell_结果_Sigmaall = "弯头的许用应力σall(MPa)";
        /// <summary>
        /// The text ends in a trailing space, so it is a different string from Cell_弯头_Sigmacon.
        /// </summary>
        public const string Cell_结果_Sigmacon = "验算控制应力σcon(MPa) ";
        public const string Cell_结果_验算结果 = "验算结果";

        /// <summary>
        /// 土弹簧结果
        /// </summary>
        public const string Cell_土弹簧结果_xb = "管道轴向屈服位移xb(mm)";
        public const string Cell_土弹簧结果_Fxbmmin = "单位长度管道最小摩擦力Fxbmmin(kN/m)";
        public const string Cell_土弹簧结果_Fxbmmax = "单位长度管道最大摩擦力Fxbmmax(kN/m)";
        public const string Cell_土弹簧结果_Kxbmmin = "单位长度管道最小轴向土体刚度Kxbmmin(N/mm²)";
        public const string Cell_土弹簧结果_Kxbmmax = "单位长度管道最大轴向土体刚度Kxbmmax(N/mm²)";
        public const string Cell_土弹簧结果_Fxbmin = "L米管道最小轴向摩擦力Fxbmin(kN)";
        public const string Cell_土弹簧结果_Fxbmax = "L米管道最大轴向摩擦力Fxbmax(kN)";
        public const string Cell_土弹簧结果_Kxbmin = "L米管道最小轴向土体刚度Kxbmin(kN/m)";
        public const string Cell_土弹簧结果_Kxbmax = "L米管道最大轴向土体刚度Kxbmax(kN/m)";
        public const string Cell_土弹簧结果_Fxbm = "单位长度管道轴向抗力Fxbm(kN/m)";
        public const string Cell_土弹簧结果_Kxbm = "单位长度管道轴向土体刚度Kxbm(N/mm²)";
        public const string Cell_土弹簧结果_Fxb = "L米管道轴向抗力Fxb(kN)";
        public const string Cell_土弹簧结果_Kxb = "L米管道轴向土体刚度Kxb(kN/m)";
        public const string Cell_土弹簧结果_npu = "水平屈服位移因子npu(Dc的倍数)";
        public const string Cell_土弹簧结果_yb = "水平屈服位移yb(mm)";
        public const string Cell_土弹簧结果_Fybm = "单位长度管道水平极限抗力Fybm(kN/m)";
        public const string Cell_土弹簧结果_Kybm = "单位长度管道水平向土体刚度Kybm(N/mm²)";
        public const string Cell_土弹簧结果_Fyb = "L米管道水平极限抗力Fyb(kN)";
        public const string Cell_土弹簧结果_Kyb = "L米管道水平向土体刚度Kyb(kN/m)";
        public const string Cell_土弹簧结果_nuD = "垂直向上最大屈服位移因子nuD(Dc的最大倍数)";
        public const string Cell_土弹簧结果_nuH = "垂直向上最大屈服位移因子nuH(H的最大倍数)";
        public const string Cell_土弹簧结果_zb1 = "垂直向上屈服位移zb1(mm)";
        public const string Cell_土弹簧结果_Fzb1m = "单位长度管道垂直向上极限抗力Fzb1m(kN/m)";
        public const string Cell_土弹簧结果_Kzb1m = "单位长度管道垂直向上土体刚度Kzb1m(N/mm²)";
        public const string Cell_土弹簧结果_Fzb1 = "L米管道垂直向上极限荷载Fzb1(kN)";
        public const string Cell_土弹簧结果_Kzb1 = "L米管道垂直向上土体刚度Kzb1(kN/m)";
        public const string Cell_土弹簧结果_ndD = "垂直向下最大屈服位移因子ndD(Dc的最大倍数)";
        public const string Cell_土弹簧结果_zb2 = "垂直向下屈服位移zb2(mm)";
        public const string Cell_土弹簧结果_Fzb2m = "单位长度管道垂直向下极限抗力Fzb2m(kN/m)";
        public const string Cell_土弹簧结果_Kzb2m = "单位长度管道垂直向下土体刚度Kzb2m(N/mm²)";
        public const string Cell_土弹簧结果_Fzb2 = "L米管道垂直向下极限抗力Fzb2(kN)";
        public const string Cell_土弹簧结果_Kzb2 = "L米管道垂直向下土体刚度Kzb2(kN/m)";

        /// <summary>
        /// 预热
        /// </summary>
        public const string Cell_预热_Lpr = "预热管段长度Lpr(m)";
        public const string Cell_预热_ti = "预热开始前的管道温度ti(℃)";
        public const string Cell_预热_deltaL = "预热管段的热伸长△L(mm)";
        public const string Cell_预热_Ts = "预热管段对固定墩的推力Ts(kN)";
        public const string Cell_预热_Ls = "一次性补偿器到固定点或驻点的距离Ls(m)";
        public const string Cell_预热_F = "预热管段单位长度摩擦力F(N/m)";
        public const string Cell_预热_deltaLs = "一次性补偿器的计算预热伸长量△Ls(mm)";
        public const string Cell_预热_Ps = "一次性补偿器拉力Ps(kN)";

        /// <summary>
        /// 固定支架推力
        /// </summary>
        public const string Cell_固定支架推力_L1 = "管段布置长度L1(m)";
        public const string Cell_固定支架推力_L2 = "管段布置长度L2(m)";
        public const string Cell_固定支架推力_deltaLL = "固定墩微量位移量△ll(mm)";
        public const string Cell_固定支架推力_Tdec = "固定墩推力减小值Tdec(kN)";

        /// <summary>
        /// These labels are const fields declared outside the commented groups.
        /// </summary>
        public const string Cell_选用公称壁厚 = "选用公称壁厚δ(mm)";
        public const string Cell_锚固段轴向力 = "锚固段轴向力Na(kN)";
        public const string Cell_单位长度管道上方的土层重量 = "单位长度管道上方的土层重量Gw(N/m)";
        public const string Cell_单位长度管道上方的土体的剪切力 = "单位长度管道上方的土体的剪切力SF(N/m)";
        public const string Cell_初始挠度 = "初始挠度f0(m)";
        public const string Cell_防止竖向失稳的临界荷载 = "防止竖向失稳的临界荷载Fbuck(N/m)";
        public const string Cell_作用在单位长度管道上的垂直分布荷载 = "作用在单位长度管道上的垂直分布荷载Q(N/m)";


        /// <summary>
        /// 过渡段长度
        /// </summary>
        public static string Cell_主要参数_KLower = "与土壤特性和管道刚度有关的参数k(/m)";
        public static string Cell_主要参数_KCap = "弯头工作管柔性系数K";
        public static string Cell_主要参数_Cm = "计算系数CM";
        public static string Cell_主要参数_Z = "计算系数Z";
        public static string Cell_主要参数_rbm = "弯头工作管截面的平均半径rbm(mm)";
        public static string Cell_主要参数_Ip = "直管工作管横截面的惯性矩Ip(m⁴)";
        public static string Cell_主要参数_Ib = "弯管工作管横截面的惯性矩Ib(m⁴)";
        public static string Cell_主要参数_P = "变形段管顶平均覆土重度P(N/m)";
        public static string Cell_主要参数_Sigmav = "管道中心线处土壤应力σv(Pa)";
        public static string Cell_过渡段长度_Ltmin = "水平转角管段的最小过渡段长度Ltmin(m)";
        public static string Cell_过渡段长度_Ltmax = "水平转角管段的最大过渡段长度Ltmax(m)";
        public static string Cell_过渡段长度_Lmin = "直管段最小过渡段长度Lmin(m)";
        public static string Cell_过渡段长度_Lmax = "直管段最大过渡段长度Lmax(m)";
        public static string Cell_弯头结果_Nb = "当计算臂长lc1=lc2=lcm时弯头的轴向力计算(kN)";
        public static string Cell_弯头结果_Nresult1 = "弯头两侧计算臂长不等时，lc1侧的轴向力N1(kN)";
        public static string Cell_弯头结果_Nresult2 = "弯头两侧计算臂长不等时，lc2侧的轴向力N2(kN)";
        public static string Cell_计算截面距离活动端的距离 = "计算截面距离活动端的距离L(m)";
        public static string Cell_活动端对管道伸缩的阻力 = "活动端对管道伸缩的阻力Ff(N)";
        public static string Cell_最小过渡段长度 = "最小过渡段长度Lmin(m)";
        public static string Cell_最大过渡段长度 = "最大过渡段长度Lmax(m)";
        public static string Cell_计算截面的最小轴向力 = "计算截面的最小轴向力Ntmin(kN)";
        public static string Cell_计算截面的最大轴向力 = "计算截面的最大轴向力Ntmax(kN)";
        public static string Cell_弯头变形段长度 = "弯头变形段长度Le(m)";
    }

    /// <summary>
    /// One record made of a name and a map from column name to value. Values stay strings until a
    /// caller parses them, and the comparers below parse them as double.
    /// </summary>
    public class BaseDBData
    {
        /// <summary>
        /// Starts with an empty name and an empty map. Until a column is added through Values,
        /// GetDataValue returns only the default and SetDataValue changes nothing.
        /// </summary>
        public BaseDBData()
        {
            Name = "";
            Values = new Dictionary<string, string>();
        }

        /// <summary>
        /// Copies only the reference to the source dictionary, because Dictionary is a reference
        /// type. Both records then share one map, so SetDataValue on either record is seen by the
        /// other. A null srcData throws a NullReferenceException.
        /// </summary>
        public BaseDBData(BaseDBData srcData)
        {
            Name = srcData.Name;
            Values = srcData.Values;
        }

        /// <summary>
        /// Builds a record with one key for each column name returned for the table, each set to
        /// the string "0". Setting through the indexer means a repeated column name leaves a single
        /// key. Name stays empty.
        /// </summary>
        public BaseDBData(string tablename, SQLiteConnection conn)
        {
            Name = "";
            Values = new Dictionary<string, string>();
            List<string> cols = GlobalManager.Instance.GlobleDbOperator.GetDBTableCols(tablename, conn);
            foreach (string col in cols)
            {
                // Setting "0" rather than leaving the key out means GetDataValue finds the column
                // and returns "0", not the missing-key default.
                Values[col] = "0";
            }
        }

        /// <summary>
        /// Public setter: any caller can replace the name.
        /// </summary>
        public string Name
        {
            set;
            get;
        }

        /// <summary>
        /// Public setter: the whole map can be replaced. If it is set to null, GetDataValue and
        /// SetDataValue throw when they enumerate it.
        /// </summary>
        public Dictionary<string, string> Values
        {
            set;
            get;
        }

        /// <summary>
        /// Scans the keys in order and returns the value of the first key equal to colName by
        /// ordinal comparison. For example, with Values {"DN":"100"}, "DN" returns "100". "Do"
        /// returns "", or "0" when cannotReturnNull is true. The flag only covers a missing key: a
        /// key that exists with an empty or null value is returned as is.
        /// </summary>
        public string GetDataValue(string colName, bool cannotReturnNull = false)
        {
            // The default is set before the scan, so a failed search returns it unchanged.
            string retValue = cannotReturnNull ? "0" : "";
            foreach (string name in Values.Keys)
            {
                if (name == colName)
                {
                    retValue = Values[name];
                    break;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Overwrites the value only when colName already exists as a key. An unknown column is
        /// ignored and not added, which differs from writing Values[colName] directly. For example,
        /// on a record with only "DN", SetDataValue("T", "20") leaves the map unchanged.
        /// </summary>
        public void SetDataValue(string colName, string value)
        {
            foreach (string name in Values.Keys)
            {
                if (name == colName)
                {
                    // Writing to an existing key does not add or remove entries, so the set of
                    // keys stays the same.
                    Values[name] = value;
                    // The loop stops right after the write, so enumeration over Keys does not
                    // continue past the change.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Groups the records named in the field comments into one object, as single records plus lists
    /// of records.
    /// </summary>
    public class JsonCalculateClass
    {
        public BaseDBData comParamData;         // 通用参数对象 CommonParam
        public BaseDBData pipeSerialData;       // 管道系列对象 PipeSerial
        public BaseDBData materialData;         // 材料对象 Material
        public BaseDBData projectData;          // 项目信息对象 Project
        /// <summary>
        /// Each list element is one separate record.
        /// </summary>
        public List<BaseDBData> bellowRDdatas;    // 弯头R/D倍数对象 BellowRD
        public List<BaseDBData> wallThickdatas;   // 壁厚偏差对象集合 WallThick

        /// <summary>
        /// Every member starts as an empty, non-null object, so callers can read fields or add to
        /// the lists without null checks.
        /// </summary>
        public JsonCalculateClass()
        {
            comParamData = new BaseDBData();
            pipeSerialData = new BaseDBData();
            materialData = new BaseDBData();
            projectData = new BaseDBData();
            bellowRDdatas = new List<BaseDBData>();
            wallThickdatas = new List<BaseDBData>();
        }

        /// <summary>
        /// Keeps the given references as they are: no copies are made and null arguments are
        /// accepted. Changes made through the caller's references therefore show up here.
        /// </summary>
        public JsonCalculateClass(BaseDBData cpd, BaseDBData psd, BaseDBData md, BaseDBData pd, List<BaseDBData> bdatas, List<BaseDBData> wtdatas)
        {
            comParamData = cpd;
            pipeSerialData = psd;
            materialData = md;
            projectData = pd;
            bellowRDdatas = bdatas;
            wallThickdatas = wtdatas;
        }
    }

    /// <summary>
    /// Orders records by their "DN" value in ascending numeric order. Passing it to List.Sort puts
    /// DN 50 before DN 100, which a string sort would place in the opposite order.
    /// </summary>
    public class PipeSerialComparer : IComparer<BaseDBData>
    {
        // 按DN值的大小排序
        int IComparer<BaseDBData>.Compare(BaseDBData first, BaseDBData second)
        {
            // Double.Parse uses the current culture. A missing "DN" key throws
            // KeyNotFoundException, and text that is not a number throws FormatException. Both
            // values are parsed again on each call, with no caching. Double.Equals here is the
            // static object.Equals, which boxes both values and compares them exactly, so "100"
            // and "100.0" are equal.
            if (Double.Equals(Double.Parse(first.Values["DN"]), Double.Parse(second.Values["DN"])))
            {
                return 0;
            }

            // Returns 1 when the first record has the larger DN. For DN 150 against 100 the result
            // is 1, so 150 sorts after 100.
            if (Double.Parse(first.Values["DN"]) > Double.Parse(second.Values["DN"]))
            {
                return 1;
            }
            // This point is reached only when the values are not equal and the first is not
            // larger, which means the first is smaller.
            return -1;
        }
    }

    /// <summary>
    /// Orders records by their "T" value in ascending numeric order, with the same parse-per-call
    /// and exception behaviour as the DN comparer.
    /// </summary>
    public class MaterialDataComparer : IComparer<BaseDBData>
    {
        // 按T值的大小排序
        int IComparer<BaseDBData>.Compare(BaseDBData first, BaseDBData second)
        {
            // A missing "T" key or text that is not a number throws here, and the sort stops.
            if (Double.Equals(Double.Parse(first.Values["T"]), Double.Parse(second.Values["T"])))
            {
                return 0;
            }

            if (Double.Parse(first.Values["T"]) > Double.Parse(second.Values["T"]))
            {
                return 1;
            }
            return -1;
        }
    }

    /// <summary>
    /// Orders records by their "WallThick" value in ascending numeric order. Because the
    /// implementation is explicit, it is reachable only through an IComparer&lt;BaseDBData&gt;
    /// reference, for example one passed to List.Sort.
    /// </summary>
    public class WallThickComparer : IComparer<BaseDBData>
    {
        // 按WallThick值的大小排序
        int IComparer<BaseDBData>.Compare(BaseDBData first, BaseDBData second)
        {
            // For example, "3.5" and "4" compare as 3.5 < 4, which gives -1. A missing key or text
            // that is not a number throws.
            if (Double.Equals(Double.Parse(first.Values["WallThick"]), Double.Parse(second.Values["WallThick"])))
            {
                return 0;
            }

            if (Double.Parse(first.Values["WallThick"]) > Double.Parse(second.Values["WallThick"]))
            {
                return 1;
            }
            return -1;
        }
    }
}
