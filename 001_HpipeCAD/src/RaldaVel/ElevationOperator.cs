/*
 * Removes outlying ground elevation marks from the current drawing. CleanUpElevationPoints lets
 * the user pick marks and uses the first picked entity as a sample. It gathers every matching
 * entity across the current space: block references with the same block name, or texts on the same
 * layer. FilterElevationPoints reads a height from each mark and triangulates the points. It drops
 * triangles that are long by both a 3D and a 2D test, scaled by the global autoFilterTimes factor,
 * and erases each mark whose point lies on no remaining triangle.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using MxDrawXLib;
using System.Collections.Generic;
using System.Linq;

namespace RaldaVel
{
    class ElevationOperator
    {
        public  void CleanUpElevationPoints()
        {
            MxDrawSelectionSet selectionSet1 = new MxDrawSelectionSetClass();
            MxDrawUtility utility = new MxDrawUtility();
            utility.Prompt("\n选择地面标高:");
            // Only the first selected entity decides which kind of mark is gathered. The full set
            // then comes from the whole current space, not from the selection.
            selectionSet1.Select(MCAD_McSelect.mcSelectionSetUserSelect, null, null, null);
            if (selectionSet1.Count == 0)
                return;
            string msg1 = "选择了 " + selectionSet1.Count + " 个地面标高标记！";
            MxDrawEntity ent = selectionSet1.Item(0);
            // A block sample gathers all references with that block name; a text sample, checked
            // next, gathers all texts on its layer. Any other entity type leads to no filtering.
            if (ent is MxDrawBlockReference)
            {
                string blockName = ((MxDrawBlockReference)ent).GetBlockName();
                MxDrawApplicationClass mxdraw_app = new MxDrawApplicationClass();

                MxDrawUtility utility2 = new MxDrawUtility();
                MxDrawDatabase mxDraw_database = mxdraw_app.WorkingDatabase();
                MxDrawBlockTableRecord record = mxDraw_database.CurrentSpace();
                MxDrawBlockTableRecordIterator iterator = record.NewIterator();
                if (iterator == null)
                {
                    return;
                }
                List<MxDrawBlockReference> lst_ele_pts = new List<MxDrawBlockReference>();
                while (!iterator.Done())
                {
                    MxDrawEntity entity = iterator.GetEntity();
                    if (entity != null && entity is MxDrawBlockReference)
                    {
                        MxDrawBlockReference ref1 = (MxDrawBlockReference)entity;
                        if (ref1.GetBlockName() == blockName)
                        {
                            lst_ele_pts.Add(ref1);
                        }
                    }
                    iterator.Step(true, true);
                }
                FilterElevationPoints(lst_ele_pts.Cast<MxDrawEntity>().ToList());
            }
            if (ent is MxDrawText)
            {
                string layerName = ((MxDrawText)ent).Layer;
                MxDrawApplicationClass mxdraw_app = new MxDrawApplicationClass();

                MxDrawUtility utility2 = new MxDrawUtility();
                MxDrawDatabase mxDraw_database = mxdraw_app.WorkingDatabase();
                MxDrawBlockTableRecord record = mxDraw_database.CurrentSpace();
                MxDrawBlockTableRecordIterator iterator = record.NewIterator();
                if (iterator == null)
                {
                    return;
                }
                List<MxDrawText> lst_ele_pts = new List<MxDrawText>();
                while (!iterator.Done())
                {
                    MxDrawEntity entity = iterator.GetEntity();
                    if (entity != null && entity is MxDrawText)
                    {
                        MxDrawText ref1 = (MxDrawText)entity;
                        if (ref1.Layer == layerName)
                        {
                            lst_ele_pts.Add(ref1);
                        }
                    }
                    iterator.Step(true, true);
                }
                FilterElevationPoints(lst_ele_pts.Cast<MxDrawEntity>().ToList());
            }
        }

        /// <summary>
        /// 按滤波因子过滤高程点：同生成现状地形，高程点三角化后去掉过长的三角面，
        /// 不在任何保留三角面上的高程点为离群点，删除其标记
        /// </summary>
        private void FilterElevationPoints(List<MxDrawEntity> marks)
        {
            List<MxDrawEntity> ents = new List<MxDrawEntity>();
            List<Point3D> points = new List<Point3D>();
            foreach (MxDrawEntity mark in marks)
            {
                // The height comes from a block's first attribute or from the text itself. Marks
                // whose text does not parse as a number, and blocks without attributes, are
                // skipped and never erased.
                MxDrawPoint pos = mark is MxDrawBlockReference ? ((MxDrawBlockReference)mark).Position : ((MxDrawText)mark).Position;
                string txt = mark is MxDrawBlockReference
                    ? (((MxDrawBlockReference)mark).AttributeCount > 0 ? ((MxDrawBlockReference)mark).AttributeItem(0).TextString : "")
                    : ((MxDrawText)mark).TextString;
                double z;
                if (double.TryParse(txt, out z))
                {
                    ents.Add(mark);
                    points.Add(new Point3D(pos.x, pos.y, z));
                }
            }
            // Fewer than three parsed points cannot form a triangle, so nothing is erased.
            if (points.Count < 3)
                return;

            Mesh mesh = UtilityEx.Triangulate(points, Mesh.natureType.Smooth);
            double factor = Public.GlobalManager.Instance.autoFilterTimes;
            // max_max_length is the mean, over all triangles, of the longest 3D edge.
            // dis_dis_length is the mean 2D edge length: each triangle's perimeter divided by 3,
            // averaged.
            double max_max_length = mesh.Triangles.Average(t => MaxEdge(mesh, t, true));
            double dis_dis_length = mesh.Triangles.Average(t => SumEdge2D(mesh, t)) / 3;
            HashSet<int> kept = new HashSet<int>();
            foreach (IndexTriangle t in mesh.Triangles)
            {
                // A triangle is dropped only when its longest edge is long by both measures.
                // Example: with factor 2, a mean longest 3D edge of 10 and a mean 2D edge of 6, a
                // triangle with longest edges 25 (3D) and 24 (2D) is dropped. One with 25 and 11
                // is kept.
                if (MaxEdge(mesh, t, true) >= factor * max_max_length && MaxEdge(mesh, t, false) >= factor * dis_dis_length)
                    continue;
                kept.Add(t.V1);
                kept.Add(t.V2);
                kept.Add(t.V3);
            }

            int count = 0;
            for (int i = 0; i < ents.Count; i++)
            {
                // Vertex index i is matched to the i-th entry of ents, which was filled in the
                // same order as points.
                if (!kept.Contains(i))
                {
                    // Erase removes the mark from the drawing itself, and the total erased is
                    // reported in the prompt afterwards.
                    ents[i].Erase();
                    count++;
                }
            }
            new MxDrawUtility().Prompt("\n已过滤 " + count + " 个地面标高标记");
        }

        /// <summary>
        /// With in3d false, the Z difference is ignored, giving horizontal distance. For example,
        /// (0,0,0) to (3,4,5) is 5 in 2D and about 7.07 in 3D.
        /// </summary>
        private static double Dist(Point3D p1, Point3D p2, bool in3d)
        {
            double dz = in3d ? p2.Z - p1.Z : 0;
            return System.Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y) + dz * dz);
        }

        private static double MaxEdge(Mesh mesh, IndexTriangle t, bool in3d)
        {
            Point3D[] v = mesh.Vertices;
            return new double[] { Dist(v[t.V1], v[t.V2], in3d), Dist(v[t.V2], v[t.V3], in3d), Dist(v[t.V3], v[t.V1], in3d) }.Max();
        }

        private static double SumEdge2D(Mesh mesh, IndexTriangle t)
        {
            Point3D[] v = mesh.Vertices;
            return Dist(v[t.V1], v[t.V2], false) + Dist(v[t.V2], v[t.V3], false) + Dist(v[t.V3], v[t.V1], false);
        }
    }
}
