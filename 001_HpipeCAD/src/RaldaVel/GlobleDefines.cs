/*
 * Static lookup tables and option lists for the pipe calculation. They hold medium and pipe type
 * names, compensator categories with their subtypes, design pressures and calculation layouts.
 * They also hold temperature-keyed material tables, insulation conductivities and DN-keyed values.
 * getBCQType is the only method; it turns a compensator category name into the matching subtype
 * list.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaVel
{
    public class GlobleDefines
    {
        /// <summary>
        /// Matches by substring in fixed order: "轴向" is tested first, then "横向", and any other
        /// name, such as "角向补偿器" or text containing neither word, falls through to ST_BCQType_J. A
        /// null name throws NullReferenceException at Contains. The returned list is the shared
        /// static instance, so changes to it affect every later call.
        /// </summary>
        public static System.Collections.Generic.List<string> getBCQType(string name)
        {
            if(name.Contains("轴向"))
            {
                return ST_BCQType_Z;
            }
            else if(name.Contains("横向"))
            {
                return ST_BCQType_H;
            }
            return ST_BCQType_J;
        }
        public static double Precision = 0.001;

        public static List<string> ST_Medium = new List<string>() { "热水", "蒸汽", "凝结冰" };

        public static List<string> ST_PipeType = new List<string>() { "供水管", "回水管" };

        public static List<string> ST_BCQType = new List<string>() { "轴向补偿器", "横向补偿器","角向补偿器" };

        public static List<string> ST_BCQType_Z = new List<string>() { "轴向外压波纹补偿器","轴向内压波纹补偿器","外压压力平衡补偿器","内压压力平衡补偿器","套筒补偿器"};

        public static List<string> ST_BCQType_H = new List<string>() { "复式拉杆补偿器","旋转补偿器"};

        public static List<string> ST_BCQType_J = new List<string>() { "铰链补偿器","球形补偿器"};
        
        /// <summary>
        /// Pressures are kept as strings, so callers must parse them to compare with numeric fields
        /// such as RunPipeBase.SJPre.
        /// </summary>
        public static List<string> ST_SJPre = new List<string>() {  "1.0" ,"1.6" , "2.0" , "2.5" };

        public static List<string> ST_CalType = new List<string>() { "波纹管+固定支架", "波纹管+固定支架+阀门", "波纹管+固定支架+自然补偿", "波纹管+单向固定支架", "波纹管+单向固定支架 +阀门", "波纹管+固定支架+堵板", "支线+波纹管+固定支架" };

        /// <summary>
        /// Lines up index by index with ST_CalType, with 套筒 in place of 波纹管, so the same index
        /// selects the matching layout for either compensator kind.
        /// </summary>
        public static List<string> STT_CalType = new List<string>() { "套筒+固定支架", "套筒+固定支架+阀门", "套筒+固定支架+自然补偿", "套筒+单向固定支架", "套筒+单向固定支架 +阀门", "套筒+固定支架+堵板", "支线+套筒+固定支架" };

        public static List<string> SFS_CalType = new List<string>() {"复式拉杆+固定支架+轴向波纹管", "复式拉杆+固定支架+套筒", "复式拉杆+固定支架+自然补偿" };

        public static List<string> ZRBC_CalType = new List<string>() { "自然补偿 + 固定支架" };

        /// <summary>
        /// Keys are discrete temperatures; Dictionary lookups match exact keys only, so a value
        /// such as 255 is absent and the indexer would throw KeyNotFoundException.
        /// </summary>
        public static Dictionary<double, double> MatDic_20 = new Dictionary<double, double>() { { 20, 137 }, { 250, 125 }, { 260, 123 }, { 270, 120 }, { 280, 118 }, { 290, 115 }, { 300, 113 }, { 310, 111 }, { 320, 109 }, { 330, 106 }, { 340, 102 }, { 350, 100 }, {360,97 }, { 370, 95 }, {380, 92 }, {390, 89 }, { 400, 87 } };

        public static Dictionary<double, double> MatDic_GB = new Dictionary<double, double>() { { 20, 123 }, { 250, 113 }, { 260, 111 }, { 270, 108 }, { 280, 105 }, { 290, 103 }, { 300, 101 }, { 310, 97 }, { 320, 93 }, { 330, 90 }, { 340, 88 }, { 350, 85 } };

        /// <summary>
        /// Keyed at 20, 100, 130, 140 and 150 only; a temperature outside this set has no entry.
        /// </summary>
        public static Dictionary<double, double> MolDic_20 = new Dictionary<double, double>() { { 20, 198 }, { 100, 182 }, { 130, 181 }, { 140, 180 }, { 150, 180 } };

        public static Dictionary<double, double> MolDic_GB = new Dictionary<double, double>() { { 20, 206 }, { 100, 200 }, { 130, 198 }, { 140, 197 }, { 150, 196 } };

        public static Dictionary<double, double> XSDic_20 = new Dictionary<double, double>() { { 20, 11.16 }, { 100, 12.2 }, { 130, 11.4 }, { 140, 11.5 }, { 150, 11.6 } };

        /// <summary>
        /// Unlike XSDic_20, this table starts at 100 and has no 20 key.
        /// </summary>
        public static Dictionary<double, double> XSDic_GB = new Dictionary<double, double>() { { 100, 12.2 }, { 130, 12.4 }, { 140, 12.5 }, { 150, 12.6 } };

        /// <summary>
        /// Conductivities by insulation name; 聚氨酯 maps to 70, the same value PipeBaseTQ uses as the
        /// default for matBWD1 to matBWD3.
        /// </summary>
        public static Dictionary<string, double> HTMat = new Dictionary<string, double>() { {"聚氨酯", 70 }, {"离心玻璃棉", 64 }, {"硅酸铝", 64 }, {"膨胀珍珠岩", 220 }, { "岩棉", 150 } };

        public static List<double> getRRs = new List<double>() { 1, 1.5, 3, 5, 6, 7, 8, 10, 12, 15 };

        /// <summary>
        /// Keyed by nominal diameter from 50 to 1400 in listed steps only; the values do not rise
        /// steadily with DN (for example 100 gives 1400 but 125 gives 1200), and a DN not listed,
        /// such as 1500, has no entry.
        /// </summary>
        public static Dictionary<double, double> DNFc = new Dictionary<double, double>() {{50,1000},
            {65,1100},
            {80,1200},
            {100,1400},
            {125,1200},
            {150,1900},
            {200,2500},
            {250,2300},
            {300,2300},
            { 350,2800}, 
            { 400,2600}, 
            { 450,3200}, 
            { 500,2800}, 
            { 550,2800} ,
            { 600,2900} ,
            { 700,3300} ,
            { 800,2600} , 
            { 900,3000} ,
            { 1000,3000}, 
            { 1100,3100}, 
            { 1200,2700} ,
            { 1300,2400}, 
            { 1400,2100}  };
    }
}
