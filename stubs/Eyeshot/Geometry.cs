// Stand-in for the geometry types of devDept Eyeshot (an outside 3D library that cannot be had here).
// Written from the project's callers: only the members they use, doing real math.
using System;
using System.Collections.Generic;

namespace devDept.Geometry
{
    public class Point2D
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Point2D() { }

        public Point2D(double x, double y)
        {
            X = x; Y = y;
        }

        public double DistanceTo(Point2D p)
        {
            return Distance(this, p);
        }

        public static double Distance(Point2D a, Point2D b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }

    public class Point3D : Point2D
    {
        public double Z { get; set; }

        public Point3D() { }

        public Point3D(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }

        public double DistanceTo(Point3D p)
        {
            return Distance(this, p);
        }

        public static double Distance(Point3D a, Point3D b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>the foot of the perpendicular from this point on the segment's line</summary>
        public Point3D ProjectTo(Segment3D seg)
        {
            Vector3D d = seg.P1 - seg.P0;
            double l2 = Vector3D.Dot(d, d);
            double t = l2 > 0 ? Vector3D.Dot(this - seg.P0, d) / l2 : 0;
            return seg.P0 + d * t;
        }

        public void TransformBy(Transformation t)
        {
            Point3D p = t.Apply(this);
            X = p.X; Y = p.Y; Z = p.Z;
        }

        public static Point3D operator +(Point3D p, Vector3D v)
        {
            return new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        }

        public static Point3D operator -(Point3D p, Vector3D v)
        {
            return new Point3D(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        }

        public static Vector3D operator -(Point3D a, Point3D b)
        {
            return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }
    }

    public class Vector2D
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Vector2D(double x, double y)
        {
            X = x; Y = y;
        }

        /// <summary>angle from the X axis, radians in [0, 2pi)</summary>
        public double Angle
        {
            get
            {
                double a = Math.Atan2(Y, X);
                return a < 0 ? a + 2 * Math.PI : a;
            }
        }

        public void Normalize()
        {
            double l = Math.Sqrt(X * X + Y * Y);
            if (l > 0) { X /= l; Y /= l; }
        }
    }

    public class Vector3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Vector3D() { }

        public Vector3D(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }

        /// <summary>the vector from p1 to p2</summary>
        public Vector3D(Point3D p1, Point3D p2) : this(p2.X - p1.X, p2.Y - p1.Y, p2.Z - p1.Z) { }

        internal double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        public void Normalize()
        {
            double l = Length;
            if (l > 0) { X /= l; Y /= l; Z /= l; }
        }

        public static Vector3D operator *(Vector3D v, double d)
        {
            return new Vector3D(v.X * d, v.Y * d, v.Z * d);
        }

        public static Vector3D operator /(Vector3D v, double d)
        {
            return new Vector3D(v.X / d, v.Y / d, v.Z / d);
        }

        public static Vector3D Cross(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static double Dot(Vector3D a, Vector3D b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        /// <summary>angle between two vectors, radians in [0, pi]</summary>
        public static double AngleBetween(Vector3D a, Vector3D b)
        {
            return Math.Atan2(Cross(a, b).Length, Dot(a, b));
        }

        internal Vector3D Unit()
        {
            double l = Length;
            return l > 0 ? this * (1 / l) : new Vector3D(X, Y, Z);
        }
    }

    public class Segment3D
    {
        public Point3D P0 { get; set; }
        public Point3D P1 { get; set; }

        public Segment3D(Point3D p0, Point3D p1)
        {
            P0 = p0; P1 = p1;
        }
    }

    public class IndexTriangle
    {
        public int V1 { get; set; }
        public int V2 { get; set; }
        public int V3 { get; set; }

        public IndexTriangle(int v1, int v2, int v3)
        {
            V1 = v1; V2 = v2; V3 = v3;
        }
    }

    /// <summary>a plane: origin and right-handed unit axes (AxisZ the normal)</summary>
    public class Plane
    {
        internal Point3D Origin;
        internal Vector3D AxisX, AxisY, AxisZ;

        /// <summary>the plane through origin with the given normal; its X axis is horizontal when it can be</summary>
        public Plane(Point3D origin, Vector3D normal)
        {
            Origin = origin;
            AxisZ = normal.Unit();
            AxisX = Vector3D.Cross(new Vector3D(0, 0, 1), AxisZ);
            if (AxisX.Length < 1e-9) AxisX = new Vector3D(1, 0, 0);
            AxisX = AxisX.Unit();
            AxisY = Vector3D.Cross(AxisZ, AxisX);
        }

        public Plane(Point3D origin, Vector3D xAxis, Vector3D yAxis)
        {
            Origin = origin;
            AxisX = xAxis.Unit();
            AxisZ = Vector3D.Cross(AxisX, yAxis).Unit();
            AxisY = Vector3D.Cross(AxisZ, AxisX);
        }

        public static Plane YZ => new Plane(new Point3D(0, 0, 0), new Vector3D(0, 1, 0), new Vector3D(0, 0, 1));

        internal Point3D PointAt(double u, double v)
        {
            return Origin + AxisX * u + AxisY * v;
        }

        internal Point2D ToPlane(Point3D p)
        {
            Vector3D d = p - Origin;
            return new Point2D(Vector3D.Dot(d, AxisX), Vector3D.Dot(d, AxisY));
        }
    }

    /// <summary>stands in the designer's camera rotation only</summary>
    public class Quaternion
    {
        /// <summary>
        /// The four components are dropped, so this stub's quaternion carries no rotation, while
        /// Eyeshot's keeps X, Y, Z and W.
        /// </summary>
        public Quaternion(double x, double y, double z, double w) { }
    }

    /// <summary>an affine transformation p' = M p + T</summary>
    public class Transformation
    {
        private double[,] m = { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 } };

        /// <summary>maps the frame of plane "from" onto the frame of plane "to"</summary>
        public void Rotation(Plane from, Plane to)
        {
            Vector3D[] f = { from.AxisX, from.AxisY, from.AxisZ }, t = { to.AxisX, to.AxisY, to.AxisZ };
            double[] src = { from.Origin.X, from.Origin.Y, from.Origin.Z }, dst = { to.Origin.X, to.Origin.Y, to.Origin.Z };
            for (int r = 0; r < 3; r++)
            {
                for (int c = 0; c < 3; c++)
                    m[r, c] = Comp(t[0], r) * Comp(f[0], c) + Comp(t[1], r) * Comp(f[1], c) + Comp(t[2], r) * Comp(f[2], c);
                m[r, 3] = dst[r] - (m[r, 0] * src[0] + m[r, 1] * src[1] + m[r, 2] * src[2]);
            }
        }

        private static double Comp(Vector3D v, int i) => i == 0 ? v.X : i == 1 ? v.Y : v.Z;

        internal static Transformation Translation(double dx, double dy, double dz)
        {
            var t = new Transformation();
            t.m[0, 3] = dx; t.m[1, 3] = dy; t.m[2, 3] = dz;
            return t;
        }

        internal static Transformation Scaling(double sx, double sy, double sz)
        {
            var t = new Transformation();
            t.m[0, 0] = sx; t.m[1, 1] = sy; t.m[2, 2] = sz;
            return t;
        }

        /// <summary>rotation by angle (radians) about an axis through the origin</summary>
        internal static Transformation AxisRotation(double angle, Vector3D axis)
        {
            Vector3D u = axis.Unit();
            double c = Math.Cos(angle), s = Math.Sin(angle), k = 1 - c;
            var t = new Transformation();
            t.m = new double[,]
            {
                { c + u.X * u.X * k, u.X * u.Y * k - u.Z * s, u.X * u.Z * k + u.Y * s, 0 },
                { u.Y * u.X * k + u.Z * s, c + u.Y * u.Y * k, u.Y * u.Z * k - u.X * s, 0 },
                { u.Z * u.X * k - u.Y * s, u.Z * u.Y * k + u.X * s, c + u.Z * u.Z * k, 0 },
            };
            return t;
        }

        /// <summary>this transformation applied after t</summary>
        internal Transformation After(Transformation t)
        {
            var r = new Transformation();
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 4; j++)
                    r.m[i, j] = m[i, 0] * t.m[0, j] + m[i, 1] * t.m[1, j] + m[i, 2] * t.m[2, j] + (j == 3 ? m[i, 3] : 0);
            return r;
        }

        internal Point3D Apply(Point3D p)
        {
            return new Point3D(
                m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3],
                m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3],
                m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3]);
        }
    }

    public static class Utility
    {
        /// <summary>the point at signed distance offset beyond p2 on the line from p1 to p2</summary>
        public static void OffsetPoint(Point3D p1, Point3D p2, double offset, out Point3D result)
        {
            result = p2 + (p2 - p1).Unit() * offset;
        }

        /// <summary>angle from v1 to v2 measured about the normal, degrees in (-180, 180]</summary>
        public static double VectorsAngle(Vector3D v1, Vector3D v2, Vector3D normal)
        {
            double s = Vector3D.Dot(Vector3D.Cross(v1, v2), normal.Unit());
            return Math.Atan2(s, Vector3D.Dot(v1, v2)) * 180 / Math.PI;
        }
    }
}
