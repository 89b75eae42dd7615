// Stand-in for the 3D entities of devDept Eyeshot (an outside 3D library that cannot be had here).
// Written from the project's callers. Entities keep what the code builds: curves keep their points,
// extrusions, lofts and sweeps keep rows of points (ConvertToMesh meshes them), breps and solids keep their inputs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;
using NetTopologySuite.Geometries;

namespace devDept.Eyeshot.Entities
{
    public enum colorMethodType { byLayer, byEntity }

    public enum sweepMethodType { rotationMinimizing }

    public class Entity
    {
        public Color Color { get; set; }
        public colorMethodType ColorMethod { get; set; }
        public object EntityData { get; set; }
        public string LayerName { get; set; }
        public bool Selected { get; set; }
        public string MaterialName { get; set; }

        public void SetSelection(bool selected, object parents)
        {
            Selected = selected;
        }

        public virtual void TransformBy(Transformation t) { }

        /// <summary>the lines the plain control draws (and picks) for this entity</summary>
        internal virtual IEnumerable<Point3D[]> Outline() => Enumerable.Empty<Point3D[]>();

        public void Translate(double dx, double dy, double dz)
        {
            TransformBy(Transformation.Translation(dx, dy, dz));
        }

        public void Rotate(double angle, Vector3D axis)
        {
            TransformBy(Transformation.AxisRotation(angle, axis));
        }

        public void Scale(double sx, double sy, double sz)
        {
            TransformBy(Transformation.Scaling(sx, sy, sz));
        }

        /// <summary>tessellation for drawing: nothing to do, the stand-in draws no entities</summary>
        public void Regen(double chordalErr) { }

        internal static Point3D[] Copy(IEnumerable<Point3D> pts)
        {
            return pts.Select(p => new Point3D(p.X, p.Y, p.Z)).ToArray();
        }
    }

    /// <summary>a curve kept as the points it passes through</summary>
    public class Curve : Entity
    {
        private readonly Point3D[] points;

        internal Curve() { }

        internal Curve(IEnumerable<Point3D> pts)
        {
            points = Copy(pts);
        }

        internal virtual Point3D[] GetPoints() => points;

        internal override IEnumerable<Point3D[]> Outline() => new[] { GetPoints() };

        public static Curve CubicSplineInterpolation(IList<Point3D> pts, bool closed)
        {
            // No spline is fitted: the curve is just the given points, joined straight, with the
            // first point repeated at the end when closed, while Eyeshot builds a smooth curve
            // through them.
            return new Curve(closed ? pts.Concat(pts.Take(1)) : pts);
        }

        public static Curve GlobalInterpolation(IList<Point3D> pts, int degree)
        {
            // The degree is ignored and the curve is the given points joined straight, while
            // Eyeshot fits a curve of that degree.
            return new Curve(pts);
        }

        public override void TransformBy(Transformation t)
        {
            foreach (var p in GetPoints()) p.TransformBy(t);
        }

        public Surface[] ExtrudeAsSurface(Vector3D v)
        {
            Point3D[] row = Copy(GetPoints());
            return new[] { new Surface(new List<Point3D[]> { row, row.Select(p => p + v).ToArray() }) };
        }
    }

    public class Line : Curve
    {
        public Point3D StartPoint { get; set; }
        public Point3D EndPoint { get; set; }

        public Line(Point3D start, Point3D end)
        {
            StartPoint = start; EndPoint = end;
        }

        public Line(Plane plane, Point2D start, Point2D end) : this(plane.PointAt(start.X, start.Y), plane.PointAt(end.X, end.Y)) { }

        internal override Point3D[] GetPoints() => new[] { StartPoint, EndPoint };
    }

    public class Arc : Curve
    {
        public Arc(Point3D center, Point3D start, Point3D end)
            : base(Sample(center, start, end, 16)) { }

        private static IEnumerable<Point3D> Sample(Point3D c, Point3D start, Point3D end, int n)
        {
            Vector3D v0 = start - c, v1 = end - c;
            Vector3D axis = Vector3D.Cross(v0, v1);
            double angle = Vector3D.AngleBetween(v0, v1);
            for (int i = 0; i <= n; i++)
            {
                Point3D q = axis.Length > 0 ? Transformation.AxisRotation(angle * i / n, axis).Apply(new Point3D(v0.X, v0.Y, v0.Z)) : new Point3D(v0.X, v0.Y, v0.Z);
                yield return new Point3D(c.X + q.X, c.Y + q.Y, c.Z + q.Z);
            }
        }
    }

    public class Circle : Curve
    {
        public Circle(Plane plane, double radius) : this(plane, plane.PointAt(0, 0), radius) { }

        public Circle(Plane plane, Point3D center, double radius)
            : base(Enumerable.Range(0, 33).Select(i => center + (plane.PointAt(Math.Cos(i * Math.PI / 16), Math.Sin(i * Math.PI / 16)) - plane.PointAt(0, 0)) * radius)) { }

        public Surface[] ExtrudeAsSurface(Line path)
        {
            return ExtrudeAsSurface(path.EndPoint - path.StartPoint);
        }

        public Brep ExtrudeAsBrep(Line path, double tol)
        {
            // No solid is built: the brep only keeps this circle and the path, and tol is ignored,
            // while Eyeshot returns the boundary representation of the extruded solid.
            return new Brep(this, path);
        }

        public Brep SweepAsBrep(Curve rail, double tol)
        {
            // As with the extrusion, the brep only keeps the circle and the rail, with tol
            // ignored, rather than a swept solid as in Eyeshot.
            return new Brep(this, rail);
        }
    }

    public class LinearPath : Curve
    {
        public LinearPath(Plane plane, Point2D[] pts) : base(pts.Select(p => plane.PointAt(p.X, p.Y))) { }
    }

    public class CompositeCurve : Curve
    {
        public List<Curve> CurveList { get; set; }

        public CompositeCurve(params Curve[] curves)
        {
            CurveList = curves.ToList();
        }

        internal override Point3D[] GetPoints() => CurveList.SelectMany(c => c.GetPoints()).ToArray();
    }

    /// <summary>a plane region kept as its outer contour (closed, first point not repeated)</summary>
    public class Region : Entity
    {
        internal Point3D[] Contour;

        public Region(Curve contour)
        {
            Contour = Copy(contour.GetPoints());
            int n = Contour.Length;
            if (n > 1 && Point3D.Distance(Contour[0], Contour[n - 1]) < 1e-12) Contour = Contour.Take(n - 1).ToArray();
        }

        private Region(IEnumerable<Point3D> pts)
        {
            Contour = pts.ToArray();
        }

        public static Region CreatePolygon(params Point3D[] pts)
        {
            return new Region(Copy(pts));
        }

        public static Region CreateCircle(Plane plane, double radius)
        {
            return CreateEllipse(plane, new Point2D(0, 0), radius, radius);
        }

        public static Region CreateCircle(Plane plane, Point2D center, double radius)
        {
            return CreateEllipse(plane, center, radius, radius);
        }

        public static Region CreateEllipse(Plane plane, Point2D center, double rx, double ry)
        {
            return new Region(Enumerable.Range(0, 32).Select(i => plane.PointAt(center.X + rx * Math.Cos(i * Math.PI / 16), center.Y + ry * Math.Sin(i * Math.PI / 16))));
        }

        public static Region CreateRectangle(Plane plane, double x, double y, double width, double height)
        {
            return new Region(new[] { plane.PointAt(x, y), plane.PointAt(x + width, y), plane.PointAt(x + width, y + height), plane.PointAt(x, y + height) });
        }

        public static Region[] Intersection(Region a, Region b)
        {
            return Boolean(a, b, (p, q) => p.Intersection(q));
        }

        public static Region[] Union(Region a, Region b)
        {
            return Boolean(a, b, (p, q) => p.Union(q));
        }

        /// <summary>a boolean of two coplanar regions, worked out in the plane of the first</summary>
        private static Region[] Boolean(Region a, Region b, Func<NetTopologySuite.Geometries.Geometry, NetTopologySuite.Geometries.Geometry, NetTopologySuite.Geometries.Geometry> op)
        {
            Plane plane = a.GetPlane();
            var factory = new GeometryFactory();
            Func<Region, Polygon> toPolygon = r => factory.CreatePolygon(r.Contour.Concat(r.Contour.Take(1))
                .Select(p => plane.ToPlane(p)).Select(p => new Coordinate(p.X, p.Y)).ToArray());
            var result = op(toPolygon(a), toPolygon(b));
            var regions = new List<Region>();
            for (int i = 0; i < result.NumGeometries; i++)
                if (result.GetGeometryN(i) is Polygon poly)
                    regions.Add(new Region(poly.ExteriorRing.Coordinates.Skip(1).Select(c => plane.PointAt(c.X, c.Y))));
            return regions.ToArray();
        }

        /// <summary>the plane of the contour (normal by Newell's method)</summary>
        private Plane GetPlane()
        {
            var n = new Vector3D();
            for (int i = 0; i < Contour.Length; i++)
            {
                Point3D p = Contour[i], q = Contour[(i + 1) % Contour.Length];
                n = new Vector3D(n.X + (p.Y - q.Y) * (p.Z + q.Z), n.Y + (p.Z - q.Z) * (p.X + q.X), n.Z + (p.X - q.X) * (p.Y + q.Y));
            }
            return new Plane(Contour[0], n);
        }

        public override void TransformBy(Transformation t)
        {
            foreach (var p in Contour) p.TransformBy(t);
        }

        internal override IEnumerable<Point3D[]> Outline() => new[] { Closed(new Vector3D()) };

        private Point3D[] Closed(Vector3D shift)
        {
            return Contour.Concat(Contour.Take(1)).Select(p => p + shift).ToArray();
        }

        public Surface[] ExtrudeAsSurface(Vector3D v)
        {
            return new[] { new Surface(new List<Point3D[]> { Closed(new Vector3D()), Closed(v) }) };
        }

        /// <summary>the contour carried along the rail's points</summary>
        public Mesh SweepAsMesh(Curve rail, double tol, sweepMethodType method, Mesh.natureType nature)
        {
            Point3D[] r = rail.GetPoints();
            // Each row is the closed contour shifted by the rail point's offset from the first
            // rail point. The contour is never turned to follow the rail, and tol and method are
            // ignored, while Eyeshot's rotation-minimizing sweep orients the section along the
            // rail.
            return Mesh.FromRows(r.Select(p => Closed(p - r[0])).ToList(), nature);
        }
    }

    /// <summary>a surface kept as rows of points (sections)</summary>
    public class Surface : Entity
    {
        internal List<Point3D[]> Rows;

        internal Surface(List<Point3D[]> rows)
        {
            Rows = rows;
        }

        public static Surface[] Loft(Curve[] sections, int degree, bool closed, bool smooth)
        {
            // The degree, closed and smooth arguments are ignored: the surface is only the
            // sections' points, one row each, while Eyeshot fits a lofted surface through them.
            return new[] { new Surface(sections.Select(c => Copy(c.GetPoints())).ToList()) };
        }

        public Mesh ConvertToMesh(double tol, double angle, Mesh.natureType nature, bool smooth)
        {
            // The tolerance, angle and smooth arguments are ignored, and the mesh is made straight
            // from the stored rows, while Eyeshot tessellates the surface to meet them.
            return Mesh.FromRows(Rows.Select(r => Copy(r)).ToList(), nature);
        }

        public override void TransformBy(Transformation t)
        {
            foreach (var row in Rows)
                foreach (var p in row) p.TransformBy(t);
        }

        internal override IEnumerable<Point3D[]> Outline() => Rows;
    }

    /// <summary>a solid made by extruding or sweeping a profile along a path: keeps both</summary>
    public class Brep : Entity
    {
        internal Curve Profile, Path;

        internal Brep(Curve profile, Curve path)
        {
            Profile = profile; Path = path;
        }

        public override void TransformBy(Transformation t)
        {
            Profile.TransformBy(t); Path.TransformBy(t);
        }

        internal override IEnumerable<Point3D[]> Outline() => Path.Outline();
    }

    public class Solid : Entity
    {
        internal Mesh Mesh;

        internal Solid(Mesh mesh)
        {
            Mesh = mesh;
        }

        public override void TransformBy(Transformation t)
        {
            Mesh.TransformBy(t);
        }

        internal override IEnumerable<Point3D[]> Outline() => Mesh.Outline();
    }

    /// <summary>an insertion of a named block of the model, kept with its placement</summary>
    public class BlockReference : Entity
    {
        internal string BlockName;
        internal Transformation Placement;

        public BlockReference(double x, double y, double z, string blockName, double rotation)
        {
            BlockName = blockName;
            Placement = Transformation.Translation(x, y, z).After(Transformation.AxisRotation(rotation, new Vector3D(0, 0, 1)));
        }

        public override void TransformBy(Transformation t)
        {
            Placement = t.After(Placement);
        }
    }
}
