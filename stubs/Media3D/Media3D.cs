// Stand-in for WPF's System.Windows.Media.Media3D Point3D/Vector3D (PresentationCore, which Mono does not ship):
// written from the callers (CJJT81 StraightPipe, FEMModelBuilder, FrmZMCal, the FEM stand-in).
using System;

namespace System.Windows.Media.Media3D
{
    public struct Point3D
    {
        public double X, Y, Z;

        public Point3D(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }

        public static Vector3D operator -(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3D operator +(Point3D p, Vector3D v) => new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
    }

    public struct Vector3D
    {
        public double X, Y, Z;

        public Vector3D(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        public void Normalize()
        {
            // Divides by Length directly, so very large components overflow when squared; WPF
            // first divides by the largest absolute component and then by the length.
            double l = Length;
            X /= l; Y /= l; Z /= l;
        }

        public static double DotProduct(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static Vector3D CrossProduct(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        /// <summary>angle in degrees, as WPF gives it</summary>
        public static double AngleBetween(Vector3D a, Vector3D b) =>
            Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(a, b) / (a.Length * b.Length)))) * 180 / Math.PI;

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3D v) => new Vector3D(-v.X, -v.Y, -v.Z);
        public static Vector3D operator *(Vector3D v, double s) => new Vector3D(v.X * s, v.Y * s, v.Z * s);
    }
}
