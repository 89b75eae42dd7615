/*
 * Describes a pipe cross-section by its block name, diameter, direction flag and size values such
 * as hg, dw and dgw. clone copies a section without its block id, Equals compares two sections
 * within a tolerance, and GetSectionType maps the block name to a SecType.
 */
using MxDrawXLib;

namespace RaldaVel
{
    public class Section
    {
        public string name;   //图块名称
        public double diameter;    //管径
        public bool reverse;   //是否反向
        public int index;     //选中项索引
        public ObjectId section;  //图块ID
        public double hg;    //HG
        public double ha;    //HA
        public double dw;    //Dw
        public double dgw;    //Dgw
        public double L2;    //L2
        public double b;    //B

        public Section()
        {
            name = "";
            diameter = 0;
            reverse = false;
            index = 0;
            section = ObjectId.kNull;
            hg = 0;
            ha = 0;
            dw = 0;
            dgw = 0;
            L2 = 0;
            b = 0;
        }

        public Section clone()
        {
            Section section = new Section();
            section.name = this.name;
            section.diameter = this.diameter;
            section.reverse = this.reverse;
            section.index = this.index;
            // The copy gets the null id, so it is not tied to the source's drawn block.
            section.section = ObjectId.kNull;
            section.hg = this.hg;
            section.ha = this.ha;
            section.dw = this.dw;
            section.dgw = this.dgw;
            section.L2 = this.L2;
            section.b = this.b;
            return section;
        }

        /// <summary>
        /// Overloads rather than overrides object.Equals, so only calls typed as Section reach it;
        /// index and the block id are not compared, and numbers match within 0.000001.
        /// </summary>
        public bool Equals(Section section)
        {
            if(section == null)
                return false;
            if (this.name != section.name ||
                this.reverse != section.reverse ||
                !MathX.IsEqual(this.diameter, section.diameter, 0.000001) || 
                !MathX.IsEqual(this.hg, section.hg, 0.000001) ||
                !MathX.IsEqual(this.ha, section.ha, 0.000001) ||
                !MathX.IsEqual(this.dw, section.dw, 0.000001) ||
                !MathX.IsEqual(this.dgw, section.dgw, 0.000001) ||
                !MathX.IsEqual(this.L2, section.L2, 0.000001) ||
                !MathX.IsEqual(this.b, section.b, 0.000001))
                return false;
            return true;
        }

        public SecType GetSectionType()
        {
            //图块名称:热水直埋,顶管,顶管+直埋,不通行管沟,通行管沟,暗挖管沟,架空,或者蒸汽直埋
            //2024.12.06，直埋代替热水直埋，也为热水直埋
            SecType secType = SecType.热水直埋;
            if (this.name == "热水直埋" || this.name.Contains("热水直埋@"))
                secType = SecType.热水直埋;
            if (this.name == "顶管" || this.name.Contains("顶管@"))
                secType = SecType.顶管;
            // Checks run in sequence and a later match replaces an earlier one; 顶管+直埋@2 does not
            // contain 顶管@, so it keeps 顶管加直埋.
            if (this.name == "顶管+直埋" || this.name.Contains("顶管+直埋@"))
                secType = SecType.顶管加直埋;
            // The else keeps a name such as 不通行管沟@1, which also contains 通行管沟@, from being
            // overwritten as 通行管沟.
            if (this.name == "不通行管沟" || this.name.Contains("不通行管沟@"))
                secType = SecType.不通行管沟;
            else if (this.name == "通行管沟" || this.name.Contains("通行管沟@"))
                secType = SecType.通行管沟;
            if (this.name == "暗挖管沟" || this.name.Contains("暗挖管沟@"))
                secType = SecType.暗挖管沟;
            if (this.name == "架空" || this.name.Contains("架空@"))
                secType = SecType.架空;
            if (this.name == "蒸汽直埋" || this.name.Contains("蒸汽直埋@"))
                secType = SecType.蒸汽直埋;

            return secType;
        }
    }
}
