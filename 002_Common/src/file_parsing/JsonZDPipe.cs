/*
 * Plain data holders. A JsonZDPipe owns its node list and two lists of level arrays, and each
 * JsonZDNode owns its own list of level arrays; the constructors create these lists so they start
 * empty rather than null.
 */
using System;
using System.Collections.Generic;


namespace Public
{
    public class JsonZDNode
    {
        public double DesignGroundLevel { get; set; }
        
        public double CurrentGroundLevel { get; set; }
        
        public string Pile { get; set; }
        
        public double Mileage { get; set; }
      
        public string No { get; set; }
        
        public string Type { get; set; }
        public double Dist { get; set; }
        public double Angle { get; set; }
        public double Angle2 { get; set; }
        public double Radius { get; set; }
        /// <summary>
        /// Declared as a public field, unlike the node's other members, which are auto-properties.
        /// </summary>
        public List<double[]> CurPipeGroundLevels;

        public JsonZDNode()
        {
            CurPipeGroundLevels = new List<double[]>();
        }
    }
    
    public class JsonZDPipe
    {
        public List<JsonZDNode> zdNodes;
        public List<double[]> CurrentGroundLevels;
        public List<double[]> DesignGroundLevels;
        
        public JsonZDPipe()
        {
            zdNodes = new List<JsonZDNode>();
            CurrentGroundLevels = new List<double[]>();
            DesignGroundLevels = new List<double[]>();
        }
    }
}
