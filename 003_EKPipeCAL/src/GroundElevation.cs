/*
 * Estimates the ground height at a plan position from scattered 3D survey points.
 * Get_PipeNodeVertexOnGround and the four-argument GetEval_by_XY triangulate the points into a
 * smooth mesh on every call. Both then pass the mesh to the three-argument GetEval_by_XY, which
 * does the height lookup.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Public;

using devDept.Geometry;

namespace CalService
{
    public class GroundElevation
    {
        public GroundElevation()
        {

        }

        public MxDrawXLib.MxDrawPoint Get_PipeNodeVertexOnGround(IList<devDept.Geometry.Point3D> g_Pts, MxDrawXLib.MxDrawPoint nodeVertex)
        {
            devDept.Eyeshot.Entities.Mesh m = UtilityEx.Triangulate(g_Pts, devDept.Eyeshot.Entities.Mesh.natureType.Smooth);
            MxDrawXLib.MxDrawPoint res_pt = nodeVertex;
            double dZ = 0;
            GetEval_by_XY(m, new devDept.Geometry.Point3D(res_pt.x, res_pt.y, 0.0), out dZ);
            res_pt.z = dZ;
            return res_pt;
        }


        /// <summary>
        /// 三角剖分获得地面线高程
        /// </summary>
        /// <param name="m"></param>
        /// <param name="pt"></param>
        /// <param name="z"></param>
        public void GetEval_by_XY(devDept.Eyeshot.Entities.Mesh m, devDept.Geometry.Point3D pt, out double z)
        {
            z = 0.0;
            //requires intersections with line in world coordinates. 
            devDept.Geometry.Segment3D ln = new devDept.Geometry.Segment3D(pt, new devDept.Geometry.Point3D(pt.X, pt.Y, 10000));
            IList<devDept.Eyeshot.Entities.HitTriangle> hitTriangle = m.FindClosestTriangle(null, ln);
            if (hitTriangle.Count >= 1)
            {
                devDept.Eyeshot.Entities.HitTriangle c = hitTriangle[0];
                z = c.IntersectionPoint.Z;
                IsPointOnMeshVertex(m, pt);
                return;
            }
            //只能取另个比较近的点的高程
            List<double> dList = new List<double>();
            foreach (var cT in m.Triangles)
            {
                devDept.Geometry.Point3D pT1 = m.Vertices[cT.V1];
                devDept.Geometry.Point3D pT2 = m.Vertices[cT.V2];
                devDept.Geometry.Point3D pT3 = m.Vertices[cT.V3];
                dList.Add(new double[] { pt.DistanceTo(pT1), pt.DistanceTo(pT2), pt.DistanceTo(pT3) }.Min());
            }
            devDept.Geometry.IndexTriangle Tri = m.Triangles[dList.IndexOf(dList.Min())];
            devDept.Geometry.Point3D pT11 = m.Vertices[Tri.V1];
            devDept.Geometry.Point3D pT12 = m.Vertices[Tri.V2];
            devDept.Geometry.Point3D pT13 = m.Vertices[Tri.V3];
            z = (new double[] { pT11.Z, pT12.Z, pT13.Z }).Max();

        }

        /// <summary>
        /// Returns true when any mesh vertex lies within 1e-3 of the point in both X and Y. Z is
        /// ignored.
        /// </summary>
        public bool IsPointOnMeshVertex(devDept.Eyeshot.Entities.Mesh m, devDept.Geometry.Point3D pt)
        {

            foreach (var cP in m.Vertices)
            {
                if (Math.Abs(cP.X - pt.X) < 1e-3 && Math.Abs(cP.Y - pt.Y) < 1e-3)
                {
                    return true;
                }

            }
            return false;
        }

        public double GetEval_by_XY(IList<devDept.Geometry.Point3D> g_Pts, double rx, double ry, double rDepth)
        {
            devDept.Eyeshot.Entities.Mesh m = UtilityEx.Triangulate(g_Pts, devDept.Eyeshot.Entities.Mesh.natureType.Smooth);
            double dZ = 0;
            GetEval_by_XY(m, new devDept.Geometry.Point3D(rx, ry, 0.0), out dZ);
            return dZ;
        }
    }
}
