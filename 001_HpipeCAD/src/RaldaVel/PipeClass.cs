/*
 * Record for one pipe support. It holds its load and expansion-force totals and split values,
 * layout and calculation types. It also carries the two section records on either side and display
 * data. Every bracket is collected in one static process-wide list.
 */
using System.Collections.Generic;

namespace RaldaVel
{
    public class pipeBracket
    {
        public int index;
        public string SNum = "";  //1-2型
        public string NodeName = "";

        public double Fr; //支架载荷总和
        public double Fea; ///支架轴向膨胀力
        public double Fer;//支架横向膨胀力

        public int LayType;
        public int CalType;

        public double Fea1;
        public double Fea2;
        public double Fer1;
        public double Fer2;

        public int GDType;//支架形式：只有在固定支架的时候才有用

        /// <summary>
        /// Each bracket starts with its own two new PipeCalBCQ objects, so both sides are non-null
        /// even before data is assigned.
        /// </summary>
        public PipeCalBCQ BCQs1 = new PipeCalBCQ();
        public PipeCalBCQ BCQs2 = new PipeCalBCQ();

        public string calMethod = "";

        public string PicPath = "";  //图片路径

        public bool isleft;

        public bool isright;

        public int BCQType = -1;     //0--波纹管      2--套筒补偿器
        public int BCQType1 = -1;    //0--波纹管      1--复式拉杆
        public double umin1 = 0.3;
        public double umin2 = 0.3;  //max ratio
        /// <summary>
        /// Shared static list; all brackets added anywhere in the process are held here together.
        /// </summary>
        public static List<pipeBracket> pipeBrackets = new List<pipeBracket>(); //存放所有支架信息的list
    }
}
