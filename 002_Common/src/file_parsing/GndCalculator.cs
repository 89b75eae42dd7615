/*
 * Computes elevations for pipeline points from a set of ground points. Most methods triangulate
 * the ground points into a smoothed Eyeshot Mesh, then call GetEval_by_XY for each pipe vertex's
 * XY. That method takes the Z where a vertical segment hits the mesh, or, on a miss, the highest
 * vertex of the triangle nearest the point. Get_3D_Path subtracts a depth from that Z,
 * Get_GroundLine adds evenly spaced points along each segment, and Get_3D_Path_old averages the
 * three nearest ground points instead of using a mesh.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using MxDrawXLib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Public
{
    public class GndCalculator
    {
        public GndCalculator()
        {
        }

        /// <summary>
        /// 代替方法，用管线上每个点的xy在地表面上找最接近的三个点，求平均z+隐蔽物深度
        /// </summary>
        /// <param name="g_Pts"></param>
        /// <param name="lstPipePts"></param>
        /// <param name="rDepth"></param>
        /// <returns></returns>
        public List<Point3D> Get_3D_Path_old(List<Point3D> g_Pts, IList<MxDrawPoint> lstPipePts, double rDepth)
        {
            // Needs at least three ground points. Distances are 3D from a point whose Z is rDepth,
            // not plain XY distances.
            List<Point3D> ret = new List<Point3D>();
            foreach (MxDrawPoint pt0 in lstPipePts)
            {
                double x = pt0.x;
                double y = pt0.y;
                Point3D pt = new Point3D(pt0.x, pt0.y, rDepth);
                List<double> dists = new List<double>();
                for (int x1 = 0; x1 < g_Pts.ToList().Count; x1++)
                {
                    Point3D i = g_Pts[x1];
                    double dist0 = dist(pt, i);
                    dists.Add(dist0);
                }

                // The unsorted copy keeps the original order, so IndexOf can map each of the three
                // smallest distances back to its ground point.
                List<double> dist1 = new List<double>();
                double[] dist2 = new double[dists.Count];
                dists.CopyTo(dist2);
                dist1 = dist2.ToList();
                dists.Sort();
                double min1 = dists[0];
                double min2 = dists[1];
                double min3 = dists[2];
                Point3D pMin1 = g_Pts[dist1.IndexOf(min1)];
                Point3D pMin2 = g_Pts[dist1.IndexOf(min2)];
                Point3D pMin3 = g_Pts[dist1.IndexOf(min3)];
                // Example: nearest Z values 10, 11 and 12 with rDepth 1.5 give avgZ 11 and a path
                // Z of 9.5.
                double avgZ = (pMin1.Z + pMin2.Z + pMin3.Z) / 3;
                pt.Z = avgZ - rDepth;
                ret.Add(pt);
            }
            return ret;
        }

        /// <summary>
        /// 根据设计地面点集求所有隐蔽物顶点的最高z坐标
        /// </summary>
        /// <param name="g_Pts"></param>
        /// <param name="lstPipePts"></param>
        /// <param name="rDepth"></param>
        /// <returns></returns>
        public List<Point3D> Get_3D_Path(List<Point3D> g_Pts, IList<MxDrawPoint> lstPipePts, double rDepth)
        {
            List<Point3D> ret = new List<Point3D>();
            // The ground is triangulated once per call, and every pipe vertex is evaluated against
            // that mesh.
            Mesh msh = g_Pts.Triangulate(Mesh.natureType.Smooth);
            foreach (MxDrawPoint pt0 in lstPipePts)
            {
                double x = pt0.x;
                double y = pt0.y;
                // pt starts at Z = rDepth, and GetEval_by_XY searches upward from pt's own Z, so
                // the surface is looked for between rDepth and 10000.
                Point3D pt = new Point3D(pt0.x, pt0.y, rDepth);
                double eval = 0;
                GetEval_by_XY(msh, pt, out eval);
                pt.Z = eval - rDepth;
                ret.Add(pt);
            }
            return ret;
        }
        /// <summary>
        /// 管线段内插新点
        /// </summary>
        /// <param name="g_Pts"></param>
        /// <param name="lstPipePts"></param>
        /// <param name="rDepth"></param>
        /// <param name="dist">两个内插点之间的距离</param>
        /// <returns></returns>
        public List<Point3D> Get_GroundLine(List<Point3D> g_Pts, IList<MxDrawPoint> lstPipePts, double rDepth,double dist = 0.5)
        {
            // Walks each consecutive pair of pipe vertices in XY with Z forced to 0. For each pair
            // it adds the start, evenly spaced inner points and the end, each lifted onto the
            // surface; fewer than two vertices give an empty list.
            Mesh msh = g_Pts.Triangulate(Mesh.natureType.Smooth);
            List<Point3D> ret = new List<Point3D>();
            for (int i = 0; i < lstPipePts.Count - 1; i++)
            {
                Point3D ptStart = StaticFunctions.MxPointToDevPoint(lstPipePts[i]);
                ptStart.Z = 0;
                Point3D ptEnd = StaticFunctions.MxPointToDevPoint(lstPipePts[i+1]);
                ptEnd.Z = 0;
                double dist1 = ptStart.DistanceTo(ptEnd);

                // IsPointExist compares X and Y exactly, so a segment's end, being the next
                // segment's start, is added only once.
                if (!IsPointExist(ret, ptStart))
                {
                    SetPointZ(msh, ref ptStart);
                    ret.Add(new Point3D(ptStart.X, ptStart.Y, ptStart.Z));
                }
                    
                List<Point3D> tmpRet = new List<Point3D>();
                int step = 0;
                // Example: a segment 1.2 long with dist 0.5 gives step 3, so inner points at 0.5
                // and 1.0. A segment shorter than dist gives step 1 and no inner points.
                if(dist1 < dist)
                {
                    step = 1;
                }
                else
                {
                    step = (int)(dist1 / dist) + 1;
                }
                Vector3D vec = new Vector3D(ptEnd.X - ptStart.X, ptEnd.Y - ptStart.Y,0);
                    for (int j = 1; j < step; j++)
                    {
                        // vec is rescaled in place on each pass, so it is normalized again before
                        // being multiplied by dist * j to give the offset j steps from the start.
                        vec.Normalize();
                        vec = vec * dist * j;
                        Point3D ptInsert = new Point3D(ptStart.X, ptStart.Y, 0);
                        ptInsert += vec;
                        if (!IsPointExist(ret, ptInsert))
                        {
                            SetPointZ(msh, ref ptInsert);
                            ret.Add(new Point3D(ptInsert.X, ptInsert.Y, ptInsert.Z));
                        }

                    }
                if (!IsPointExist(ret, ptEnd))
                {
                    SetPointZ(msh, ref ptEnd);
                    ret.Add(new Point3D(ptEnd.X, ptEnd.Y, ptEnd.Z));
                }
                
            }

            return ret;
        }

        /// <summary>
        /// Exact X and Y equality with Z ignored; the linear scan makes the whole walk quadratic in
        /// the number of points.
        /// </summary>
        private bool IsPointExist(List<Point3D> ret, Point3D pt)
        {
            foreach (Point3D item in ret)
            {
                if (Object.Equals(pt.X, item.X) && Object.Equals(pt.Y, item.Y))
                {
                    
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The search segment starts at Z 0, so only surface between 0 and 10000 is hit directly;
        /// otherwise GetEval_by_XY falls back to the nearest triangle.
        /// </summary>
        private void SetPointZ(Mesh m,ref Point3D pt)
        {
            double z = 0;
            GetEval_by_XY(m, new Point3D(pt.X, pt.Y, 0), out z);
            pt.Z = z;
            
        }

        public List<Point3D> Get_PipeVertsOnGround(List<Point3D> g_Pts, IList<MxDrawPoint> lstPipePts, double rDepth)
        {
            // Returns the ground surface Z at each pipe vertex, with no depth subtracted, as one
            // new Point3D per input vertex.
            Mesh msh = g_Pts.Triangulate(Mesh.natureType.Smooth);
            List<Point3D> ret = new List<Point3D>();
            for (int i = 0; i < lstPipePts.Count; i++)
            {
                MxDrawPoint pt = lstPipePts[i];
                double z = 0;
                GetEval_by_XY(msh, new Point3D(pt.x, pt.y, 0), out z);
                pt.z = z;
                ret.Add(new Point3D(pt.x, pt.y, pt.z));
            }
            return ret;
        }

        public MxDrawPoint Get_PipeNodeVertexOnGround(IList<Point3D> g_Pts, MxDrawPoint nodeVertex)
        {
            // Triangulates the ground for this single vertex, so calling it in a loop rebuilds the
            // mesh each time.
            Mesh msh = g_Pts.Triangulate(Mesh.natureType.Smooth);
            MxDrawPoint pt = nodeVertex;
            double z = 0;
            GetEval_by_XY(msh, new Point3D(pt.x, pt.y, 0), out z);
            pt.z = z;
            return pt;
        }

        private void SetPointZ(Mesh m, ref MxDrawPoint pt)
        {
            double z = 0;
            GetEval_by_XY(m, new Point3D(pt.x, pt.y, 0), out z);
            pt.z = z;

        }

        /// <summary>
        /// Casts a vertical segment from pt up to Z 10000 and takes the first hit triangle's
        /// intersection Z. On a miss it falls back to the triangle with the vertex nearest pt in 3D
        /// and returns that triangle's highest vertex Z. If the mesh has no triangles, Min on the
        /// empty list throws.
        /// </summary>
        public void GetEval_by_XY(Mesh m, Point3D pt, out double z)
        {
            z = 0;
            Segment3D s = new Segment3D(pt, new Point3D(pt.X, pt.Y, 10000));
            IList<HitTriangle> ht = m.FindClosestTriangle(null, s);
            Point3D pt0 = new Point3D();
            if (ht.Count >= 1)
            {
                HitTriangle ht1 = ht[0];
                z = ht1.IntersectionPoint.Z;
                this.IsPointOnMeshVertex(m, pt);
                return;
            }

            List<double> closetPtsDist = new List<double>();
            foreach (IndexTriangle tri in m.Triangles)
            {
                Point3D pt1 = m.Vertices[tri.V1];
                Point3D pt2 = m.Vertices[tri.V2];
                Point3D pt3 = m.Vertices[tri.V3];
                closetPtsDist.Add((new double[]{ pt.DistanceTo(pt1),
                    pt.DistanceTo(pt2),
                    pt.DistanceTo(pt3)}).Min());
            }
            // IndexOf returns the first triangle with the smallest distance, so ties go to the
            // lower index.
            IndexTriangle realTriangle = m.Triangles[closetPtsDist.IndexOf(closetPtsDist.Min())];
            Point3D pt5 = m.Vertices[realTriangle.V1];
            Point3D pt6 = m.Vertices[realTriangle.V2];
            Point3D pt7 = m.Vertices[realTriangle.V3];
            z = (new double[] { pt5.Z, pt6.Z, pt7.Z }).Max();
        }

        /// <summary>
        /// 判断一个点是否刚好落在地表mesh的某个顶点上
        /// </summary>
        /// <param name="m"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public bool IsPointOnMeshVertex(Mesh m,Point3D pt)
        {
            // A vertex matches when both X and Y are within 0.001; Z is not compared.
            foreach (Point3D item in m.Vertices)
            {
                if (Math.Abs(item.X - pt.X) < 0.001 && Math.Abs(item.Y - pt.Y) < 0.001)
                {
                    return true;
                }
            }
            return false;
        }

        private double dist(Point3D pt1, Point3D pt2)
        {
            double x = pt1.X - pt2.X;
            double y = pt1.Y - pt2.Y;
            double z = pt1.Z - pt2.Z;
            return Math.Sqrt(x * x + y * y + z * z);
        }
    }
}
