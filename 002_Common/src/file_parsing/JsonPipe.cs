/*
 * Plain data holders with public fields and no behaviour. A JsonPipe holds an ordered list of
 * JsonNode entries plus a GroundPoints set, and each node carries its own cross and pile lists.
 * Constructors create the lists and the node position up front, so newly built objects start with
 * empty lists rather than null.
 */
using System.Collections.Generic;
using devDept.Geometry;

namespace Public
{
    public class JsonCross
    {
        public int nodeNo;
        public double offset;
        public string type;
        public string info;
        public double height;
    }
    public class JsonPile
    {
        public string name;
        public double offset;
    }

    public class JsonVertex
    {
        public double x;
        public double y;
        public double z;
        /// <summary>
        /// This is the only constructor, so a JsonVertex cannot be created without its three
        /// coordinates.
        /// </summary>
        public JsonVertex(double x1,double y1,double z1)
        {
            x = x1;
            y = y1;
            z = z1;
        }
        
    }

    public class JsonNode
    {
        public string name;
        public Point3D position;
        public List<JsonCross> cross;
        public List<JsonPile> piles;
        public double diameter;
        public double dw;
        public double leftBottomLevel;
        public double rightBottomLevel;
        public double h;
        public double designGroundLevel;

        // 弯管属性
        public double Radius;
        public double Angle;
        public JsonNode()
        {
            position = new Point3D();
            cross = new List<JsonCross>();
            piles = new List<JsonPile>();
        }
    }

    public class GroundPoints
    {
        public double groundPointDist;
        /// <summary>
        /// Unlike the three lists, this array is not created by the constructor and starts as null.
        /// </summary>
        public Point3D[] g_Pts;
        public List<Point3D> lstPt;
        public List<Point3D> lst_GroundPt;
        public List<Point3D> lst_PipeVertsOnGround;
        public GroundPoints()
        {
            lstPt = new List<Point3D>();
            lst_GroundPt = new List<Point3D>();
            lst_PipeVertsOnGround = new List<Point3D>();
        }
    }


    public class JsonPipe
    {
        public bool needReCal;
        public List<JsonNode> jsonNodes;
        public int GndLineType;
        public GroundPoints gndPts;
        public JsonPipe()
        {
            jsonNodes = new List<JsonNode>();
            gndPts = new GroundPoints();
        }
        public double baseScale;
    }



}
