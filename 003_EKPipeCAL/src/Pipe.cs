/*
 * Plain data classes that describe a pipeline to be profiled. Pipe holds the ordered nodes and the
 * ground points. Each Node carries its position, diameter and levels, plus its crossings and
 * piles.
 */
using System.Collections.Generic;
using devDept.Geometry;

namespace CalService
{
    class Cross
    {
        public int nodeNo;
        public double offset;
        public string type;
        public string info;
        public double height;
    }

    public class Pile
    {
        public string name;
        public double offset;
    }
    class Node
    {
        public string name;
        public Point3D position;
        public double diameter;
        public double dw;
        public double leftBottomLevel;
        public double rightBottomLevel;
        public double h;
        public double designGroundLevel;
        public List<Cross> cross;
        public List<Pile> piles;
        /// <summary>
        /// The constructor creates the position and both lists, so they start non-null.
        /// </summary>
        public Node()
        {
            position = new Point3D();
            cross = new List<Cross>();
            piles = new List<Pile>();
        }
    }

    //需计算地面高程的管线
    class Pipe
    {
        /// <summary>
        /// 是否重新计算地面高程
        /// </summary>
        public bool needReCal; 
        /// <summary>
        /// 地面点间的距离
        /// </summary>
        public double groundPointDist;    
        public List<Node> jsonNodes;
        public Point3D[] g_Pts;
        public int GndLineType;
        /// <summary>
        /// Only jsonNodes is created here; g_Pts stays null until it is assigned.
        /// </summary>
        public Pipe()
        {
            jsonNodes = new List<Node>();
        }
    }
}
