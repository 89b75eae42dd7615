// Stand-in for devDept Eyeshot's Mesh and its triangulation (an outside 3D library that cannot be had here).
// Triangulate hands on to NetTopologySuite's Delaunay builder; FindClosestTriangle is a real segment-triangle test.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;

namespace devDept.Eyeshot.Entities
{
    public class HitTriangle
    {
        public int TriangleIndex { get; set; }
        public Geometry.Point3D IntersectionPoint { get; set; }
        internal double Param;
    }

    public class Mesh : Entity
    {
        public enum natureType { Plain, Smooth }
        public enum edgeStyleType { Sharp, Shaded, FreeEdgesShadowed }

        public natureType NatureType { get; set; }
        public edgeStyleType EdgeStyle { get; set; }
        public Geometry.Point3D[] Vertices { get; set; }
        public Geometry.IndexTriangle[] Triangles { get; set; }

        public Mesh(Geometry.Point3D[] vertices, Geometry.IndexTriangle[] triangles, natureType nature)
        {
            Vertices = vertices; Triangles = triangles; NatureType = nature;
        }

        public Mesh(Geometry.Point3D[] vertices, Geometry.IndexTriangle[] triangles) : this(vertices, triangles, natureType.Plain) { }

        public Solid ConvertToSolid()
        {
            return new Solid(this);
        }

        public override void TransformBy(Geometry.Transformation t)
        {
            foreach (var p in Vertices) p.TransformBy(t);
        }

        internal override IEnumerable<Geometry.Point3D[]> Outline() =>
            Triangles.Select(t => new[] { Vertices[t.V1], Vertices[t.V2], Vertices[t.V3], Vertices[t.V1] });

        /// <summary>a mesh through rows of points, each row joined to the next by triangles</summary>
        internal static Mesh FromRows(IList<Geometry.Point3D[]> rows, natureType nature)
        {
            var pts = new List<Geometry.Point3D>();
            var tris = new List<Geometry.IndexTriangle>();
            for (int r = 0; r < rows.Count; r++)
            {
                int a = pts.Count, b = r > 0 ? a - rows[r - 1].Length : 0;
                if (r > 0)
                    for (int i = 0; i + 1 < Math.Min(rows[r].Length, rows[r - 1].Length); i++)
                    {
                        tris.Add(new Geometry.IndexTriangle(b + i, b + i + 1, a + i + 1));
                        tris.Add(new Geometry.IndexTriangle(b + i, a + i + 1, a + i));
                    }
                pts.AddRange(rows[r]);
            }
            return new Mesh(pts.ToArray(), tris.ToArray(), nature);
        }

        /// <summary>the triangles the segment passes through, nearest to its start first</summary>
        public IList<HitTriangle> FindClosestTriangle(object scene, Geometry.Segment3D seg)
        {
            var hits = new List<HitTriangle>();
            Geometry.Vector3D dir = seg.P1 - seg.P0;
            for (int i = 0; i < Triangles.Length; i++)
            {
                var a = Vertices[Triangles[i].V1];
                var e1 = Vertices[Triangles[i].V2] - a;
                var e2 = Vertices[Triangles[i].V3] - a;
                var p = Geometry.Vector3D.Cross(dir, e2);
                double det = Geometry.Vector3D.Dot(e1, p);
                if (Math.Abs(det) < 1e-12) continue;
                var s = seg.P0 - a;
                double u = Geometry.Vector3D.Dot(s, p) / det;
                if (u < -1e-9 || u > 1 + 1e-9) continue;
                var q = Geometry.Vector3D.Cross(s, e1);
                double v = Geometry.Vector3D.Dot(dir, q) / det;
                if (v < -1e-9 || u + v > 1 + 1e-9) continue;
                double t = Geometry.Vector3D.Dot(e2, q) / det;
                if (t < -1e-9 || t > 1 + 1e-9) continue;
                hits.Add(new HitTriangle { TriangleIndex = i, Param = t, IntersectionPoint = seg.P0 + dir * t });
            }
            return hits.OrderBy(h => h.Param).ToList();
        }
    }
}

namespace devDept.Geometry
{
    public static class UtilityEx
    {
        /// <summary>Delaunay triangulation of scattered points (in plan), the z of each point kept</summary>
        public static Mesh Triangulate(this IList<Point3D> points, Mesh.natureType nature)
        {
            var index = new Dictionary<Tuple<double, double>, int>();
            for (int i = 0; i < points.Count; i++)
            {
                var key = Tuple.Create(points[i].X, points[i].Y);
                if (!index.ContainsKey(key)) index.Add(key, i);
            }
            var builder = new DelaunayTriangulationBuilder();
            builder.SetSites(index.Keys.Select(k => new Coordinate(k.Item1, k.Item2)).ToArray());
            var tris = new List<IndexTriangle>();
            var all = builder.GetTriangles(new GeometryFactory());
            for (int i = 0; i < all.NumGeometries; i++)
            {
                var c = all.GetGeometryN(i).Coordinates;
                tris.Add(new IndexTriangle(index[Tuple.Create(c[0].X, c[0].Y)], index[Tuple.Create(c[1].X, c[1].Y)], index[Tuple.Create(c[2].X, c[2].Y)]));
            }
            return new Mesh(points.ToArray(), tris.ToArray(), nature);
        }
    }
}
