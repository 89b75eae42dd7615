/*
 * Holds plain data types for pipe nodes, segments, soil friction parameters, compensators, ground
 * lines and pipe material settings. Most types keep a public static list or a single static
 * instance, which acts as one registry shared by every caller in the process.
 * ZMnode.TransReflection is the only logic here. It builds a new object and copies into it every
 * public property whose name matches a public property on the source, which lets one of these
 * models be turned into another. Public fields are never copied; only properties are.
 */
using System;
using System.Collections.Generic;

namespace RaldaVel
{
    class CalPipeReactionZM
    {
        public CalPipeReactionZM()
        {
            
        }

        
    }

   

    /// <summary>
    /// Only the auto-properties (index through FSType) are visible to TransReflection. position,
    /// rr, type, fits and Ufits are public fields, so a reflective copy leaves them at the target's
    /// own defaults.
    /// </summary>
    [Serializable]
    public class ZMnode
    {
        /// <summary>
        /// 管段上的节点，荷载，约束，支撑集合
        /// </summary>
        public int index { get; set; }
        public string name { get; set; }
        public double LC { get; set; }
        public double angle { get; set; }
        public double HoriZ { get; set; }
        public int flag { get; set; }
        public double DN { get; set; }

        /// <summary>
        /// Each node starts with its own new point object, so position is never null on a freshly
        /// constructed ZMnode.
        /// </summary>
        public MxDrawXLib.MxDrawPoint position = new MxDrawXLib.MxDrawPointClass();
        public double rr = 1.5;
        public int type = 1;

        /// <summary>
        /// Both lists start empty per instance, and each node owns its own list.
        /// </summary>
        public List<Calfittings> fits = new List<Calfittings>();
        public List<Calfittings> Ufits = new List<Calfittings>();

        /// <summary>
        /// 格构汽室条件都需要用到
        /// </summary>
        public double WHGDo { get; set; }
        public double SlopeDiff { get; set; }
        public double h1 { get; set; }
        public double h2 { get; set; }
        

        public string FSType { get; set; }

        /// <summary>
        /// A static list, so every ZMnode shares this one collection for the life of the process.
        /// </summary>
        public static List<ZMnode> PipeNodes = new List<ZMnode>();

        /// <summary>
        /// Requires TOut to have a public parameterless constructor, or Activator.CreateInstance
        /// throws. A null tIn throws at GetType. For each public property of TOut, it looks up a
        /// property with the same case-sensitive name on tIn's runtime type and copies the value.
        /// Matches are looked up by name only, so a type mismatch throws on SetValue. Example
        /// ZMnode to CalZMnode: index, name, LC, angle, DN, h1, h2 and flag copy. position stays
        /// null because it is a field on ZMnode. Type stays 0 because ZMnode only has a field named
        /// type. rr keeps 1.5.
        /// </summary>
        public static TOut TransReflection<TIn, TOut>(TIn tIn) 
        {
            TOut tOut = System.Activator.CreateInstance<TOut>();
            Type type = tIn.GetType();
            foreach (var itemTout in tOut.GetType().GetProperties())
            {
                var itemTIn = type.GetProperty(itemTout.Name);
                if (itemTIn != null)
                {
                    itemTout.SetValue(tOut, itemTIn.GetValue(tIn));
                }
            }
            return tOut;
        }
    }

    public class ZMPipeSoil
    {
        public int index;
        public ZMnode StartNode;
        public ZMnode EndNode;
        public double Do;

        /// <summary>
        /// Both flags start true for every new segment.
        /// </summary>
        public bool isCal = true;

        public bool isSoil = true;

        /// <summary>
        /// Per-segment lists, distinct from the static PipeBCQZM.pipeBCQZMs and ZMnode.PipeNodes
        /// registries.
        /// </summary>
        public List<PipeBCQZM> pipeBCQZM = new List<PipeBCQZM>();
        public List<ZMnode> ZJnodes = new List<ZMnode>();

        public static List<ZMPipeSoil> ZMPipeSoils = new List<ZMPipeSoil>();
    }

    public class ZMRunPipeBase
    {
        public int Medium;
        public double HTemp = 130;
        public double LTemp = 10;
        public double AZTemp;
        public double SJPre = 1.6;
        public double SYPre = 2;

        public double SYXS = 1.25;
        public double BSXS = 0.3;

        /// <summary>
        /// One shared default settings object; changes made through it are seen by all code that
        /// reads PipeBase.
        /// </summary>
        public static ZMRunPipeBase PipeBase = new ZMRunPipeBase();
    }

    public class PipeFF
    {
        public string nodeNum { set; get; }
        public double DN { set; get; }
        public string startNode { set; get; }
        public string PipeName { set; get; }

        /// <summary>
        /// Typed as object, so callers must cast it; SoilModelType starts at -1, not the zero
        /// default.
        /// </summary>
        public object SoilModel { set; get; }
        public int SoilModelType = -1;

        public double dFmax;
        public double dFmin;
        public static List<PipeFF> FFs = new List<PipeFF>();
    }

    /// <summary>
    /// Declares only fields, so TransReflection&lt;FFBase, X&gt; finds no matching properties and
    /// returns X with all values at their defaults.
    /// </summary>
    public class FFBase
    {
        public double DN;
        public string PipeName;
        public double WHGT;

        public double WaterLevel;
        public double BWCQ;

        public double MaxFFXS = 0.4;
        public double MinFFXS = 0.2;

        public double C = 3000000;
        public double Cv = 10000000;

        public double FFAngle = 30;

        /// <summary>
        /// 管外保温直径
        /// </summary>
        public double BWD = 70;

        /// <summary>
        /// 外护套直径
        /// </summary>
        public double WHGD = 940;

        public double rho = 1800;
        public double srho = 1000;

        public double WaterPor = 100;
        public double SpringSpacing = 1;
        public double Xb = 0.003;

        public static List<FFBase> FFBases = new List<FFBase>();
    }

    /// <summary>
    /// All members are properties, so TransReflection can fill it. For example, copying an FFT81
    /// into an FFCJJ carries Fxb, xb, SpringSpacing, MaxFFXS, MinFFXS, FFAngle, H, rho, K0 and Hw.
    /// HC and VC stay 0.
    /// </summary>
    public class FFCJJ
    {
        public double Fxb { set; get; }
        public double xb { set; get; }

        public double HC { set; get; }
        public double VC { set; get; }

        public double  SpringSpacing { set; get; }
        public double MaxFFXS { set; get; }
        public double MinFFXS { set; get; }

        public double  FFAngle { set; get; }
        public double  H { set; get; }
        public double  rho { set; get; }
        public double  K0 { set; get; }
        public double  Hw { set; get; }
    }

    /// <summary>
    /// Copying this type with TransReflection into FFT81 transfers xb, DcH, DcVU, DcVUh, DcVD,
    /// SpringSpacing, FFAngle, H, rho and K0. FFXS, Co and CoFa have no counterpart there, and Fxb,
    /// MaxFFXS, MinFFXS and Hw stay 0.
    /// </summary>
    public class FFALA
    {

        public double  FFXS { set; get; }

        public double Co { set; get; }
        public double CoFa { set; get; }
        public double rho { set; get; }
        public double H { set; get; }
        public double FFAngle { set; get; }
        public double K0 { set; get; }
        public double xb { set; get; }

        public double DcH { set; get; }
        public double DcVU { set; get; }
        public double DcVUh { set; get; }
        public double DcVD { set; get; }

        public double SpringSpacing { set; get; }
    }

    public class FFT81
    {
        public double Fxb { set; get; }
        public double xb { set; get; }

        public double DcH { set; get; }
        public double DcVU { set; get; }
        public double DcVUh { set; get; }
        public double DcVD { set; get; }

        public double SpringSpacing { set; get; }
        public double MaxFFXS { set; get; }
        public double MinFFXS { set; get; }

        public double FFAngle { set; get; }
        public double H { set; get; }
        public double rho { set; get; }
        public double K0 { set; get; }
        public double Hw { set; get; }
    }


    public class CalZMnode
    {
        /// <summary>
        /// _type is stored in Type and _type1 in type1. rr is overwritten by _rr, so the 1.5
        /// default only survives the parameterless constructor. index, Hangle, Mbt, Mpt, L1, L2,
        /// ZFmax and status are left at zero.
        /// </summary>
        public CalZMnode(double _Lc, double _angle, double _DN, double H1, double H2, int _type, int _type1, MxDrawXLib.MxDrawPoint _position, string _name,double _rr,int _flag)
        {
            LC = _Lc;
            angle = _angle;
            DN = _DN;
            h1 = H1;
            h2 = H2;
            Type = _type;
            type1 = _type1;
            position = _position;
            name = _name;
            rr = _rr;
            flag = _flag;
        }
        /// <summary>
        /// Because another constructor is declared, this explicit parameterless one is what lets
        /// Activator.CreateInstance&lt;CalZMnode&gt; in TransReflection succeed. position stays
        /// null here.
        /// </summary>
        public CalZMnode()
        {
            
        }

        public int index { get; set; }
        public string name { get; set; }
        /// <summary>
        /// 单元长度
        /// </summary>
        public double LC { get; set; }
        /// <summary>
        /// 弯管弯头夹角
        /// </summary>
        public double angle { get; set; }

        public double Hangle { get; set; }
        public double DN { get; set; }
        
        public double h1 { get; set; }
        public double h2 { get; set; }

        /// <summary>
        /// 节点类型
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 设置为4的话生成，但不计算，也不显示
        /// </summary>
        public int type1 { get; set; }

        public int flag { get; set; }
        /// <summary>
        /// A property here but a field on ZMnode, so reflective copies between the two never carry
        /// it across.
        /// </summary>
        public MxDrawXLib.MxDrawPoint  position { get; set; }

 

        public double Mbt { get; set; }
        public double Mpt { get; set; }


        public double L1 { get; set; }
        public double L2 { get; set; }

        public double  ZFmax { set; get; }

        public int status { get; set; }

        public double  rr = 1.5;


        /// <summary>
        /// 所有管段集合
        /// </summary>
        public static List<CalZMnode> CalZMnodes_ZD = new List<CalZMnode>();

        /// <summary>
        /// 所有支架管
        /// </summary>
        public static List<CalZMnode> CalZMnodes_WT = new List<CalZMnode>();

        /// <summary>
        /// 弹簧管
        /// </summary>
        public static List<CalZMnode> CalZMnodes_ZL = new List<CalZMnode>();
    }

    /// <summary>
    /// 计算中用到的管段模型
    /// </summary>
    public class Calpipe
    {
        public int flag ;

        /// <summary>
        /// An instance list per Calpipe, separate from the static ZMnode.PipeNodes.
        /// </summary>
        public List<CalZMnode> PipeNodes = new List<CalZMnode>();
        public List<ZMnode> Nodes = new List<ZMnode>();

    }

    /// <summary>
    /// 修理用的数据集合
    /// 1、连头长度
    /// 2、修理坐标
    /// 3、修理量
    /// </summary>
    public class xlpipe
    {
        public int iL;
        public double xL;
        public string xName;
        public double ddL;
        public double LC;
        /// <summary>
        /// Static list shared by all callers.
        /// </summary>
        public static List<xlpipe> Xlpipes = new List<xlpipe>();

       
    }

    /// <summary>
    /// 材料，管材等级，管径，设计压力
    /// 预热温度，介质温度，管子膨胀量，最小壁厚
    /// </summary>
    public class PipeBaseTZM
    {
        public string Name;
        public double DN;
        public int DoType;
        public double Do;
     
        /// <summary>
        /// Mat starts as an empty string rather than null. stress, tXS and PZXS also carry nonzero
        /// defaults that apply until assigned.
        /// </summary>
        public string Mat = "";
        public string pipekind;

        public double Mol;

        public double stress = 188;
        public int tXSType;
        public double tXSs;
        public double tXS = 0.05;

        /// <summary>
        /// 附加厚度
        /// </summary>
        public double PZXS = 0.0124;
        public int tt;
        public double CalminT;

        public double CYminT;
      
        public double JXT;
        public double JBT;
        public double JSPre;
        public double MaxT;
        public double t;
        public static List<PipeBaseTZM> PipeTQs = new List<PipeBaseTZM>();
    }

    /// <summary>
    /// 周边的所有地面线条数据
    /// </summary>
    public class CGndLine
    {
        public double x;
        public double y;
        public double z;
        /// <summary>
        /// One shared static list of x, y, z points.
        /// </summary>
        public static List<CGndLine> CGndLines = new List<CGndLine>();
    }

    /// <summary>
    /// Declares only fields, so TransReflection neither reads from nor writes to it. The _G and _H
    /// suffixes mark two parallel groups of the same quantities.
    /// </summary>
    public class PipeBCQZM
    {
        public string nodeNum;
        public string Pipes;
        public string PipeName;

        public double Lc;
        public double L;
        public double DN;
        public double Angle;

        /// <summary>
        /// BCQType and BCQType1 start at -1, not the zero default.
        /// </summary>
        public int BCQType = -1;

        public string BCQName;
        public int BCQType1 = -1;


        public int pipeType;

        public double detaG;
        public double detafG;
        public double detazG;
        public int PLG;
        public double Kx_G;
        public double A_G;
        public double Fc_G;
        public int isSet_G;
        public int status_G;

        /// <summary>
        /// Model and Fact strings start empty, so they are not null before assignment.
        /// </summary>
        public string BCQModel_G = "";
        public string Fact_G = "";

        /// <summary>
        /// deltx_G and deltx_H start at -1 rather than 0.
        /// </summary>
        public double deltx_G = -1;

        public double detaH;
        public double detafH;
        public double detazH;
        public int PLH;
        public double Kx_H;
        public double A_H;
        public double Fc_H;
        public int isSet_H;

        public string BCQModel_H = "";
        public string Fact_H = "";

        public double deltx_H = -1;

        public double GSTemp;
        public double HSTemp;
        public double XHTemp;

        public double GSPZXS;
        public double HSPZXS;

        /// <summary>
        /// Static registry shared process-wide, separate from each ZMPipeSoil's own pipeBCQZM list.
        /// </summary>
        public static List<PipeBCQZM> pipeBCQZMs = new List<PipeBCQZM>();


    }
}
