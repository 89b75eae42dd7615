/*
 * Holds one cross item: its shape and elevation mode strings, sizes, plane offset, elevation,
 * thickness, a position point and the ids of its dash line and dimension entities.
 */
using MxDrawXLib;

namespace RaldaVel
{
    public class Cross
    {
        public string name;
        public string type;           //形状，正方形或者圆形
        public string elevationType;  //标高方式
        public double basicSize;      //基本尺寸
        public double dist;           //距离
        public string size;           //尺寸
        public double offset;         //平面偏移
        public double elevation;      //标高
        public double thickness;
        public MxDrawPoint position;
        public ObjectId dashline;
        public ObjectId dimension;

        public Cross()
        {
            this.name = "";
            this.type = "";
            this.elevationType = "";
            this.basicSize = 0;
            this.dist = 0;
            this.size = "";
            this.thickness = 0;
            this.offset = 0;
            this.elevation = 0;
            // Starts as a fresh point rather than null, so position can be read before it is set.
            this.position = new MxDrawPoint();
            this.dashline = ObjectId.kNull;
            this.dimension = ObjectId.kNull;
        }
    }
}
