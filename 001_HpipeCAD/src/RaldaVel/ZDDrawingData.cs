/*
 * Holds the data behind a plan-and-profile drawing of a pipe run. Each ZDNode wraps a pipe Node
 * together with ground levels, mileage and two SectionInfo records: Sec1 describes the section
 * arriving from the previous node, and Sec2 describes the node's own section. CalcSectionLevel or
 * CalcSectionLevel_0910 must run before Dw, ReCalcSectionLevel or any read of Sec1 or Sec2,
 * because those methods create both records; they may also write h1 and h2 back onto the shared
 * Node. ReCalcLevel and the BottomLevel setter shift a SectionInfo's four elevations together by
 * one offset. ZDPipe gathers the nodes and ground-level series, while crossings, branches and
 * legend state sit in separate records.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Linq;
using System.Windows.Media;
using devDept.Geometry;
using Point = System.Windows.Point;

namespace RaldaVel
{
    /// <summary>
    /// 断面绘制相关数据结构
    /// </summary>
    class ZDItem
    {
        public double Top { get; set; }
        public double Middle { get; set; }
        public double Bottom { get; set; }

        /// <summary>
        /// Derives three levels from a top and a height. For top 10 and height 4, Middle is 8 and
        /// Bottom is 6. A negative height puts Bottom above Top.
        /// </summary>
        public ZDItem(double top, double height)
        {
            Top = top;
            Middle = top - height / 2;
            Bottom = top - height;
        }
    }
    /// <summary>
    /// One drawing point on the profile. The levels in Sec1 and Sec2 are computed from
    /// DesignGroundLevel, the Node's depths h1 and h2, and the sections' sizes; the other values
    /// are plain settable properties.
    /// </summary>
    public class ZDNode // 平断面图绘制点
    {
        public ZDNode()
        {
            VerticalDiameter = 0;

        }
        public Node PipeNode { get; set; }
        /// <summary>
        /// 设计地面标高
        /// </summary>
        public double DesignGroundLevel { get; set; }
        /// <summary>
        /// 当前地面标高
        /// </summary>
        public double CurrentGroundLevel { get; set; }
        public double Mileage { get; set; }
        /// <summary>
        /// 点名称
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 断面数据
        /// </summary>
        public SectionInfo Sec1 { get; set; }
        public SectionInfo Sec2 { get; set; }
        /// <summary>
        /// PipeNode and its section must be set before this is read.
        /// </summary>
        public string Type
        {
            get
            {
                // For this one section name the label shows two sizes, the section diameter and
                // the value GetSectionDiameterByDw returns for the section, for example
                // DN200/DN300. Every other name yields only DN plus the diameter.
                if (PipeNode.section.name == "蒸汽直埋")
                {
                    return "DN" + PipeNode.section.diameter.ToString() + "/DN" + (Pipes.dwgPipes.definedSections.GetSectionDiameterByDw(PipeNode.section)).ToString();
                }
                return "DN" + PipeNode.section.diameter.ToString();
            }
        }
        /// <summary>
        /// 距离
        /// </summary>
        public double Dist { get; set; }

        /// <summary>
        /// 坡度
        /// </summary>
        public double Gradient { get; set; }

        /// <summary>
        /// Reads Sec2, so it only works after a CalcSectionLevel call; before that Sec2 is null and
        /// reading throws a NullReferenceException.
        /// </summary>
        public double Dw
        {
            get
            {
                return Sec2.Dw;
            }
        }
        /// <summary>
        /// 竖井直径
        /// </summary>
        public double VerticalDiameter { get; set; }

        /// <summary>
        /// 出角度
        /// </summary>
        public double Angle { get; set; }
        /// <summary>
        /// 出角度2
        /// </summary>
        public double Angle2 { get; set; }

        /// <summary>
        /// 弯头半径
        /// </summary>
        public double Radius { get; set; }



        /// <summary>
        /// Builds Sec1 from the previous node's section, or from this node's own section when
        /// prevNode is null, and builds Sec2 from this node's section. h1, h2, dw, hg, ha and L2
        /// are all divided by 1000 before being combined with DesignGroundLevel.
        /// </summary>
        public void CalcSectionLevel(Node prevNode)
        {
            // A depth above 900000 is replaced by 1000 and written back to the Node, so later
            // calls read 1000.
            if (this.PipeNode.h1 > 900000)
            {
                this.PipeNode.h1 = 1000;
            }
            Section prev_section = prevNode == null ? this.PipeNode.section : prevNode.section;
            this.Sec1 = new SectionInfo();
            this.Sec2 = new SectionInfo();
            this.Sec1.Type = prev_section.name;
            this.Sec2.Type = this.PipeNode.section.name;
            this.Sec1.Dw = prev_section.dw / 1000;
            this.Sec2.Dw = this.PipeNode.section.dw / 1000;
            // Example: DesignGroundLevel 100, h1 1500, dw 500 and hg 200 give WorkLevel 100 - 1.5
            // - 0.5 + 0.2 = 98.2.
            this.Sec1.WorkLevel = DesignGroundLevel - this.PipeNode.h1 / 1000 - this.Sec1.Dw + prev_section.hg / 1000;
            // Outer-casing and trench-bottom levels get the same value, hg below the work level:
            // 98.0 in the example.
            this.Sec1.WaiHuLevel = this.Sec1.GouNeiLevel = this.Sec1.WorkLevel - prev_section.hg / 1000;
            // The support level is measured L2 below the work level, not below the bottom; L2 300
            // gives 97.9.
            this.Sec1.ZhiJiaLevel = this.Sec1.WorkLevel - prev_section.L2 / 1000;
            // When h2 is above 900000, Sec2 inherits its work level from Sec1 instead of computing
            // it from a depth.
            if (this.PipeNode.h2 > 900000)
            {
                // Between two direct-burial sections the work level shifts by the ha difference.
                // For example, previous ha 300 and current ha 200 raise it by 0.1.
                if (Sec1.IsZM() && Sec2.IsZM()) {
                    this.Sec2.WorkLevel = this.Sec1.WorkLevel + prev_section.ha / 1000 - this.PipeNode.section.ha / 1000;
                }
                else {
                    this.Sec2.WorkLevel = this.Sec1.WorkLevel;
                }
                // Inverts the else-branch formula, so the Node's h2 matches the inherited work
                // level. With DesignGroundLevel 100, WorkLevel 98.2, Dw 0.5 and hg 200 it gives h2
                // = 1500.
                this.PipeNode.h2 = (DesignGroundLevel - this.Sec2.WorkLevel - this.Sec2.Dw + this.PipeNode.section.hg / 1000) * 1000;
            }
            else
            {
                this.Sec2.WorkLevel = DesignGroundLevel - this.PipeNode.h2 / 1000 - this.Sec2.Dw + this.PipeNode.section.hg / 1000;
            }
            // Runs after either branch, using whichever work level was set.
            this.Sec2.WaiHuLevel = this.Sec2.GouNeiLevel = this.Sec2.WorkLevel - this.PipeNode.section.hg / 1000;
            this.Sec2.ZhiJiaLevel = this.Sec2.WorkLevel - this.PipeNode.section.L2 / 1000;

        }

        /// <summary>
        /// Same flow as CalcSectionLevel with two differences. Overhead sections place their bottom
        /// half the dw-dgw difference below the work level instead of hg below it. For all other
        /// sections the support level is measured L2 below the bottom level instead of below the
        /// work level.
        /// </summary>
        public void CalcSectionLevel_0910(Node prevNode)
        {
            if (this.PipeNode.h1 > 900000)
            {
                this.PipeNode.h1 = 1000;
            }
            Section prev_section = prevNode == null ? this.PipeNode.section : prevNode.section;
            Section current_section = this.PipeNode.section;
            this.Sec1 = new SectionInfo();
            this.Sec2 = new SectionInfo();
            this.Sec1.Type = prev_section.name;
            this.Sec2.Type = current_section.name;
            this.Sec1.Dw = prev_section.dw / 1000;
            this.Sec2.Dw = current_section.dw / 1000;
            if (this.Sec1.IsJK()) {
                this.Sec1.WorkLevel = DesignGroundLevel - this.PipeNode.h1 / 1000 - this.Sec1.Dw + prev_section.hg / 1000;
                // Example: dw 600 and dgw 400 put the bottom 0.1 below the work level.
                this.Sec1.WaiHuLevel = this.Sec1.GouNeiLevel = this.Sec1.WorkLevel - (prev_section.dw-prev_section.dgw)/2 / 1000;
                this.Sec1.ZhiJiaLevel = this.Sec1.WorkLevel - prev_section.L2 / 1000;
            }
            else {
                this.Sec1.WorkLevel = DesignGroundLevel - this.PipeNode.h1 / 1000 - this.Sec1.Dw + prev_section.hg / 1000;
                this.Sec1.WaiHuLevel = this.Sec1.GouNeiLevel = this.Sec1.WorkLevel - prev_section.hg / 1000;
                // L2 is taken from WaiHuLevel here, so the support lies hg plus L2 below the work
                // level.
                this.Sec1.ZhiJiaLevel = this.Sec1.WaiHuLevel - prev_section.L2 / 1000;
            }

            if (this.PipeNode.h2 > 900000)
            {
                if (Sec1.IsZM() && Sec2.IsZM())
                {
                    this.Sec2.WorkLevel = this.Sec1.WorkLevel + prev_section.ha / 1000 - this.PipeNode.section.ha / 1000;
                }
                else
                {
                    this.Sec2.WorkLevel = this.Sec1.WorkLevel;
                }

                this.PipeNode.h2 = (DesignGroundLevel - this.Sec2.WorkLevel - this.Sec2.Dw + this.PipeNode.section.hg / 1000) * 1000;
            }
            else
            {
                this.Sec2.WorkLevel = DesignGroundLevel - this.PipeNode.h2 / 1000 - this.Sec2.Dw + this.PipeNode.section.hg / 1000;
            }
            // Tested only after Sec2's work level is settled, so both branches of the h2 check
            // feed this step.
            if (this.Sec2.IsJK()) {
                this.Sec2.WaiHuLevel = this.Sec2.GouNeiLevel = this.Sec2.WorkLevel - (current_section.dw-current_section.dgw)/2 / 1000;
                this.Sec2.ZhiJiaLevel = this.Sec2.WorkLevel - this.PipeNode.section.L2 / 1000;
            }
            else {
                this.Sec2.WaiHuLevel = this.Sec2.GouNeiLevel = this.Sec2.WorkLevel - this.PipeNode.section.hg / 1000;
                this.Sec2.ZhiJiaLevel = this.Sec2.WaiHuLevel - this.PipeNode.section.L2 / 1000;
            }
            
        }

        /// <summary>
        /// 按给定改变值重新计算断面标高
        /// </summary>
        /// <param name="dh1">prevNode节点工作标高的改变值</param>
        /// <param name="dh2">当前节点工作标高的改变值</param>
        public void ReCalcSectionLevel(double dh1, double dh2)
        {
            // Sec1 and Sec2 must already exist. Each is shifted on its own, so dh1 and dh2 may
            // differ.
            this.Sec1.ReCalcLevel(dh1);
            this.Sec2.ReCalcLevel(dh2);
        }
    }
    /// <summary>
    /// Elevations for one side of a node's section. Type decides which of them counts as the
    /// bottom.
    /// </summary>
    public class SectionInfo
    {
        public double BottomLevel
        {
            get
            {
                // Direct-burial and overhead sections report the outer-casing level; all others
                // report the trench-bottom level. Both calculation methods set these two levels
                // equal, so the choice only matters once they are set apart.
                if (IsZM() || IsJK())
                {
                    return this.WaiHuLevel;
                }
                return this.GouNeiLevel;
            }
            set
            {
                // Moves every level by the gap to the current bottom, which keeps their spacing.
                // For example, setting a bottom of 98.0 to 97.5 shifts WorkLevel from 98.2 to
                // 97.7.
                this.ReCalcLevel(value - this.BottomLevel);
            }
        }
        public double WorkLevel { get; set; }
        public double WaiHuLevel { get; set; }
        public double GouNeiLevel { get; set; }
        public double ZhiJiaLevel { get; set; }
        public string Type { get; set; }
        public double Dw { get; set; }
        /// <summary>
        /// 判断是否直埋
        /// </summary>
        public bool IsZM()
        {
            // Type must be non-null, since Contains is called on it. Matches the listed names,
            // their '@'-suffixed variants, and any other Type containing the direct-burial
            // substring.
            if (this.Type == "热水直埋" || this.Type.Contains("热水直埋@") || this.Type == "蒸汽直埋" ||  this.Type.Contains("蒸汽直埋@")
                || this.Type == "顶管加直埋" || this.Type.Contains("顶管加直埋@") || this.Type.Contains("直埋"))
            {
                return true;
            }
            return false;
        }
        public bool IsJK(){
            // True for the exact name, or when the name followed by '@' appears anywhere in Type.
            return this.Type == "架空" || this.Type.Contains("架空@");
        }
        /// <summary>
        /// Only the four elevations move; Dw and Type are left unchanged.
        /// </summary>
        public void ReCalcLevel(double dh)
        {
            this.WorkLevel += dh;
            this.WaiHuLevel += dh;
            this.GouNeiLevel += dh;
            this.ZhiJiaLevel += dh;
        }
    }
    class ZDCrossPipe
    {
        public int NodeNo { get; set; }
        public double Offset { get; set; }
        /// <summary>
        /// 名称，包括穿越河流，铁路，公路，道路，高速公路等
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 类型，包括穿过方式， 定向钻，顶管，开挖等
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 标高
        /// </summary>
        public double Level { get; set; }
        public string LevelType { get; set; }
        public bool LevelIsTop { get; set; }
        /// <summary>
        /// 圆管直径，矩形管宽度
        /// </summary>
        public double BasicSize { get; set; }
        public List<double> Size { get; set; }
    }

    class ZDBranchPipe
    {
        public bool Parallel { get; set; }
        public Pipe Pipe { get; set; }
        public int NodeNo { get; set; }
        public double Offset { get; set; }
        public double BottomLevel { get; set; }
        public double Dw { get; set; }
        public string Type { get; set; }
        public bool UpOfMainPipe { get; set; }
    }

    class ZDPipe
    {
        public List<ZDNode> zdNodes;
        public List<double[]> CurrentGroundLevels;
        public List<double[]> DesignGroundLevels;

        /// <summary>
        /// All three lists start empty rather than null, so callers can add to them straight away.
        /// </summary>
        public ZDPipe()
        {
            zdNodes = new List<ZDNode>();
            CurrentGroundLevels = new List<double[]>();
            DesignGroundLevels = new List<double[]>();
        }
    }

    class ZDLegendInfo
    {
        public bool ParallelBranch;
        public bool DirectBranch;
        public ZDDrawing Drawing;
        public HashSet<string> Fit = new HashSet<string>();
        public HashSet<string> Cross = new HashSet<string>();
        /// <summary>
        /// Empties the two existing HashSet instances instead of replacing them, so any reference
        /// held elsewhere sees the empty sets.
        /// </summary>
        public void Clear()
        {
            this.Drawing = null;
            this.Fit.Clear();
            this.Cross.Clear();
            this.ParallelBranch = false;
            this.DirectBranch = false;
        }
    }
}
