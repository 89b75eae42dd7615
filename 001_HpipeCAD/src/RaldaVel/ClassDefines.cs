/*
 * Plain data classes that carry the inputs and intermediate values of the pipe calculation. They
 * cover material and wall parameters, compensator parameters, per-section calculation records,
 * design temperature settings and named date pairs. No class has behaviour beyond a copy method.
 * Shared state lives in static members: PipeTQs, both pipeBCQs lists and the Dateparam instance.
 * Each of these is one object for the whole process, so every caller that reads or writes them
 * sees the same data.
 */
using System.Collections.Generic;
using FEAModel;
namespace RaldaVel
{
    //计算管道材料的参数
    public class PipeBaseTQ
    {
        public int DoType = 1;  //1 不连续失效框架 2 连续失效框架

        public double DN;   //公称直径

        public double Do;   //外径

        public double MinT;  //最小计算强度

        public double t; //壁厚

        public double Mol;//弹性模量

        public string pipekind = ""; //管径的种类
        public string Mat = "";   //管材

        public double matBWD1 = 70;   //第一层保温材料导热系数
        public double matBWD2 = 70;   //保温材料导热系数
        public double matBWD3 = 70;   //保温材料导热系数

        public double stress = 188; //管材许用应力

        /// <summary>
        /// Written as 5.0 / 100.0 so the division is done in double and gives 0.05; 5 / 100 would
        /// be integer division and give 0.
        /// </summary>
        public double tXS = 5.0 / 100.0;   //设计壁厚降低系数

        public int tXSType;    //壁厚降低司
        public int tt;

        public int matBW1;   //管道保温材料
        public double matBWT1;    //保温材料厚度
        public int matBW2;   //管道保温材料
        public double matBWT2;    //保温材料厚度
        public int matBW3;   //管道保温材料
        public double matBWT3;    //保温材料厚度

        public double tXSs;
        public double GGZL;   //管道自重

        public double SZ;

        public double BWCZ;
        public double ZZ;
        public double WaterPor = 100;  //单位长度介质水容积

        /// <summary>
        /// One static list for the whole process, not per instance; entries added anywhere are
        /// visible to every reader of PipeBaseTQ.PipeTQs.
        /// </summary>
        public static List<PipeBaseTQ> PipeTQs = new List<PipeBaseTQ>();
    }

    public class PipeBCQ
    {
        public double DN;
        public double PN;
        public double Do;
        public double deta;
        public double detaXS;

        public double detaf;
        public double detaz1;
        public double detaz2;
        public string BCQModel = "";
        public double Kx;

        public double A;

        public double Fc;
        public string Fact = "";

        public double deltx = -1;

        public int Type1;

        public int isSet;

        public int PL = 1;   //是否并联, 0并联 1串联
        public int pipeType;  //0 供水管道 1回水管道
        public double ZL;
    }
    public class CPipeBCQ
    {
        public string Snum_in;
        public string name = "1-2";

        public string BCQName = "";         //波纹管或套筒补偿器
        public int BCQType = -1;     //0--波纹管      2--套筒补偿器
        public int BCQCount;  //波纹管个数
        public int ZJShapeL;
        public int ZJShapeR;

        /// <summary>
        /// Static and shared process-wide, separate from PipeCalBCQ.pipeBCQs despite the same field
        /// name.
        /// </summary>
        public static List<CPipeBCQ> pipeBCQs = new List<CPipeBCQ>();  //管道两端油波纹管信息的list
    }

    public class PipeCalBCQ
    {
        /// <summary>
        /// Each record creates its own two PipeBCQ objects at construction, so these are never null
        /// unless reassigned.
        /// </summary>
        public PipeBCQ BCQG = new PipeBCQ();
        public PipeBCQ BCQH = new PipeBCQ();
        public double GSTemp;
        public double HSTemp;
        public double XHTemp;
        public List<Calnode> CalNodes = new List<Calnode>();

        public double GSPZXS;
        public double HSPZXS;
        public int index;
        public string Snum;
        public int BCQShape;
        public int BCQType1;        //0：轴向   1：横向  2：角向
        public string BCQName = "";

        public string name = "1-2";
        public int BCQType = -1;     //0--波纹管      2--套筒补偿器

        public double L;
        public double L2;
        public double Q;
        public double DN;
        public double Do;

        public double PN;

        public double angle = -1;   //管道与坐标轴夹角

        public int isFM;    //非埋管道的管线判断
        public int isDX;    //管道是否为地下长钢套管

        public int isDB;    //管道两端是否有对好
        public int Loc;     //管道中间节点是否已经连通
        public double Mu;   //滑动摩擦力系数
        /// <summary>
        /// MemberwiseClone makes a shallow copy: BCQG, BCQH and CalNodes still point at the same
        /// objects as the source, so editing them through the clone also changes the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        /// <summary>
        /// Static list shared by all code in the process; Clone results must be added here
        /// explicitly to appear in it.
        /// </summary>
        public static List<PipeCalBCQ> pipeBCQs = new List<PipeCalBCQ>();  
    }

    public class DatePara
    {
        public double GSTemp = 130;
        public double HSTemp = 90;
        public double XHTemp;
        public double GSPZXS;
        public double HSPZXS;

        /// <summary>
        /// Single shared instance starting at 130 supply and 90 return; XHTemp and the two PZXS
        /// values start at 0 until set.
        /// </summary>
        public static DatePara Dateparam = new DatePara();
    }

    public class PipeDates
    {
        public string name = "";
        public string date;
        /// <summary>
        /// Both values start at 0, so an entry that was never filled reads as zero rather than
        /// missing.
        /// </summary>
        public double dateZ = 0;
        public double dateH = 0;
    }
}
