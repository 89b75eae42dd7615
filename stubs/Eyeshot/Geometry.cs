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
            double dx = X - p.X, dy = Y - p.Y, dz = Z - p.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public static Point3D operator +(Point3D p, Vector3D v)
        {
            return new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        }

        public static Vector3D operator -(Point3D a, Point3D b)
        {
            return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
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

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        public void Normalize()
        {
            double l = Length;
            if (l > 0) { X /= l; Y /= l; Z /= l; }
        }

        public static Vector3D operator *(Vector3D v, double d)
        {
            return new Vector3D(v.X * d, v.Y * d, v.Z * d);
        }

        public static Vector3D Cross(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static double Dot(Vector3D a, Vector3D b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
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
}
