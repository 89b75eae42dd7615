/*
 * Builds longitudinal profile data for a pipeline from a JSON description of its nodes and ground
 * points, and returns the result as JSON. CalNodeGroundLevel triangulates the ground points and
 * reads the surface height under the first node. cal wraps CalZDPipe_200609, which first walks the
 * sampled ground line and then walks the nodes in order, adding up mileage in both passes. Every
 * drawing distance is divided by baseScale and then by 1000. The ground samples are shared out
 * among the node segments by a cursor that carries over through the node loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Public;
using devDept.Geometry;

namespace CalService
{
    /// <summary>
    /// 计算地面高程
    /// </summary>
    public class CalZDData
    {
        #region 计算管网节点的地面高程
        /// <summary>
        /// Despite the parameter name, this takes JSON text. Only the first entry of jsonNodes is
        /// used: its X, Y and Z are copied into an MxDraw point, and the surface triangulated from
        /// gndPts.g_Pts is sampled at that XY. The method returns only the serialized height.
        /// </summary>
        public string CalNodeGroundLevel(string pipePath)
        {
            JsonPipe jsonPipe = JsonConvert.DeserializeObject<JsonPipe>(pipePath);
            MxDrawXLib.MxDrawPoint pt = new MxDrawXLib.MxDrawPoint();
            devDept.Geometry.Point3D pp = (jsonPipe.jsonNodes.ElementAt(0) as JsonNode).position;
            pt.x = (pp as devDept.Geometry.Point2D).X;
            pt.y = (pp as devDept.Geometry.Point2D).Y;
            pt.z = pp.Z;

            GroundElevation _cf = new GroundElevation();

            MxDrawXLib.MxDrawPoint reptPt = _cf.Get_PipeNodeVertexOnGround(jsonPipe.gndPts.g_Pts.ToList(), pt);
            return JsonConvert.SerializeObject(reptPt.z);
        }
        #endregion


        /// <summary>
        /// Any exception during deserialization or calculation is written to the console and
        /// becomes an empty string, so callers must treat "" as failure. A pipe with no nodes
        /// returns a serialized empty JsonZDPipe.
        /// </summary>
        public string cal(string pipePath)
        {
            string path = pipePath;
            try
            {
                JsonPipe jsonPipe = JsonConvert.DeserializeObject<JsonPipe>(path);
                JsonZDPipe zdPipe = new JsonZDPipe();
                if (jsonPipe.jsonNodes.Count > 0)
                {
                    zdPipe = CalZDPipe_200609(jsonPipe, jsonPipe.needReCal);
                }

                return JsonConvert.SerializeObject(zdPipe);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }
        private JsonZDPipe CalZDPipe_200609(JsonPipe pipe,bool firstCal)
        {
            List<JsonNode> nodes = pipe.jsonNodes;
            JsonZDPipe zdPipe = new JsonZDPipe();
            
            
            #region 计算管线真实地面线
            double dMile = 0.0;
            // Each surveyed ground point gets a mileage equal to the summed planar distance from
            // the first point. For example, points at drawing offsets (0,0) and (3000,4000) with
            // baseScale 1 get mileages 0 and 5. When GndLineType is 0, the design line copies the
            // same sequence.
            for(int i=0; i < pipe.gndPts.lst_GroundPt.Count; i++)
            {
                devDept.Geometry.Point3D p = pipe.gndPts.lst_GroundPt[i];
                zdPipe.CurrentGroundLevels.Add(new double[] { dMile , p.Z });
                if (pipe.GndLineType == 0)
                {
                    zdPipe.DesignGroundLevels.Add(new double[] { dMile, p.Z });
                }
                if (i < pipe.gndPts.lst_GroundPt.Count - 1)
                {
                    devDept.Geometry.Point3D pNext = pipe.gndPts.lst_GroundPt[i+1];
                    double dx = p.X - pNext.X;
                    double dy = p.Y - pNext.Y;
                    double dd = (Math.Sqrt(dx * dx + dy * dy)/pipe.baseScale/1000.0);
                    dMile += dd;
                }
                
            }
            #endregion

            // dMile is reset so that node mileage restarts at zero. idr and dGMile are declared
            // outside the node loop because the ground-point cursor must carry over from one
            // segment to the next.
            dMile = 0.0;
            double dist = 0.0;
            double pileLen = 0.0;
            double angle = 0.0;
            devDept.Geometry.Point3D p1 = null;
            devDept.Geometry.Point3D p2 = null;
            devDept.Geometry.Point3D p3 = null;
            double dGMile = 0.0;
            int idr = 0;

            for (int i = 0; i < nodes.Count; i++)
            {
                JsonZDNode node = new JsonZDNode();
                // A designGroundLevel within 1e-3 of 10000.0 is replaced by the Z of the node's
                // vertex on the ground. lst_PipeVertsOnGround and lstPt are indexed by node index,
                // so each needs at least as many entries as jsonNodes.
                double dGndLev = Math.Abs(nodes[i].designGroundLevel - 10000.0) < 1e-3 ? pipe.gndPts.lst_PipeVertsOnGround[i].Z : nodes[i].designGroundLevel;
                node.DesignGroundLevel = dGndLev;
                node.CurrentGroundLevel = pipe.gndPts.lst_PipeVertsOnGround[i].Z;
                //管底高程
                double dPipeLev = pipe.gndPts.lstPt[i].Z - (nodes[i].dw) * 2 / 1000.0 - nodes[i].diameter / 1000.0;
                if (i == 0)
                {
                    dist = 0;
                    angle = 0;
                }
                else
                {
                    p1 = nodes[i - 1].position;
                    p2 = nodes[i].position;
                    double dx = p1.X - p2.X;
                    double dy = p1.Y - p2.Y;
                    double dd = (Math.Sqrt(dx * dx + dy * dy)/pipe.baseScale/1000.0);
                    dist = dd;
                    dMile += dd;
                    if (i == nodes.Count - 1)
                    {
                        angle = 0;
                    }
                    else
                    {
                        // The turn angle at an interior node is measured between the vectors
                        // pointing to the previous and next nodes. The first and last nodes get 0.
                        p3 = nodes[i + 1].position;
                        MxDrawXLib.IMxDrawVector3d v1 = new MxDrawXLib.MxDrawVector3d();
                        v1.x = p1.X - p2.X;
                        v1.y = p1.Y - p2.Y;
                        MxDrawXLib.MxDrawVector3d v2 = new MxDrawXLib.MxDrawVector3d();
                        v2.x = p3.X - p2.X;
                        v2.y = p3.Y - p2.Y;
                        angle = v1.AngleTo(v2);
                        // Angles above π are folded into the negative range before conversion to
                        // degrees, so 3π/2 becomes −π/2 and then −90.
                        if(angle > Math.PI)
                        {
                            angle -= Math.PI * 2;
                        }
                        angle = angle * 180 / Math.PI;
                    }
                }
                node.Mileage = dMile;
                node.No = nodes[i].name;
                node.Type = "DN" + nodes[i].diameter.ToString();
                node.Angle = angle;
                node.Angle2 = nodes[i].Angle;
                node.Radius = nodes[i].Radius;
                // Dist is written to the previous node, so each node holds the length of the
                // segment that leaves it. The last node keeps the default value.
                if (zdPipe.zdNodes.Count > 0)
                {
                    zdPipe.zdNodes[i - 1].Dist = dist;
                }
                
                //获取两点的距离
                if (i > 0)
                {
                    double _2ptDist = nodes[i-1].position.DistanceTo(nodes[i].position) / pipe.baseScale / 1000.0;
                    pileLen += _2ptDist;
                    //获取起终点间的点和地面高程
                    for (; idr < pipe.gndPts.lst_GroundPt.Count; idr++)
                    {
                        devDept.Geometry.Point3D p = pipe.gndPts.lst_GroundPt[idr];
                        if (dGMile - pileLen >= 1e-3)
                        {
                            break;
                        }
                        node.CurPipeGroundLevels.Add(new double[] { dGMile, p.Z });
                        if (idr < (pipe.gndPts.lst_GroundPt.Count - 1))
                        {
                            devDept.Geometry.Point3D pNext = pipe.gndPts.lst_GroundPt[idr + 1];
                            double dx1 = p.X - pNext.X;
                            double dy1 = p.Y - pNext.Y;
                            double dd1 = Math.Sqrt(dx1 * dx1 + dy1 * dy1) / pipe.baseScale / 1000.0;
                            dGMile += dd1;
                        }
                    }
                    
                }

                // When GndLineType is above 0, the design line has one entry per node, at the
                // node's mileage and with its chosen design level. A negative type leaves the
                // design line empty.
                if(pipe.GndLineType > 0)
                {
                    zdPipe.DesignGroundLevels.Add(new double[] { dMile, dGndLev });
                }
                zdPipe.zdNodes.Add(node);
            }
            
            return zdPipe;
        }
    }

    class ZDNode
    {
        public double DesignGroundLevel { get; set; }
        public double CurrentGroundLevel { get; set; }
        //管道当前地面高程
        public List<double[]> CurPipeGroundLevels;
        public string Pile { get; set; }
        public double Mileage { get; set; }
        public string No { get; set; }
        public string Type { get; set; }
        public double Dist { get; set; }
        public double Angle { get; set; }
        public double Radius { get; set; }
        public ZDNode()
        {
            CurPipeGroundLevels = new List<double[]>();
        }
    }

    /// <summary>
    /// The constructor creates all three lists, so callers can add to them directly.
    /// </summary>
    class ZDPipe
    {
        public List<ZDNode> zdNodes;
        public List<double[]> CurrentGroundLevels;
        public List<double[]> DesignGroundLevels;

        public ZDPipe()
        {
            zdNodes = new List<ZDNode>();
            CurrentGroundLevels = new List<double[]>();
            DesignGroundLevels = new List<double[]>();
        }
    }
}
