// Stand-in for the MxDraw CAD control (outside product, cannot be had here): written from the callers.
// Point, vector, point list, matrix and scale value types, doing real math.
using System;
using System.Collections.Generic;

namespace MxDrawXLib
{
    public class MxDrawPoint
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }

        public double DistanceTo(MxDrawPoint pt)
        {
            double dx = pt.x - x, dy = pt.y - y, dz = pt.z - z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public void TransformBy(MxDrawMatrix3d m)
        {
            m.Apply(x, y, z, out double nx, out double ny, out double nz);
            x = nx; y = ny; z = nz;
        }

        /// <summary>vector from pt to this point</summary>
        public MxDrawVector3d SumVector(MxDrawPoint pt)
        {
            return new MxDrawVector3dClass { x = x - pt.x, y = y - pt.y, z = z - pt.z };
        }

        public void Add(MxDrawVector3d v)
        {
            x += v.x; y += v.y; z += v.z;
        }

        public void Sum(MxDrawVector3d v) { Add(v); }

        public bool IsEqualTo(MxDrawPoint pt, double tol = 1e-10)
        {
            return DistanceTo(pt) <= tol;
        }

        internal static MxDrawPoint P(double x, double y, double z = 0) { return new MxDrawPoint { x = x, y = y, z = z }; }
        internal MxDrawPoint Copy() { return P(x, y, z); }
    }

    public class MxDrawPointClass : MxDrawPoint { }

    public interface IMxDrawVector3d
    {
        double x { get; set; }
        double y { get; set; }
        double z { get; set; }
        /// <summary>angle from this vector to v, counter-clockwise in plan (about refAxis, Z when none), 0 to 2π</summary>
        double AngleTo(MxDrawVector3d v, MxDrawVector3d refAxis = null);
    }

    public class MxDrawVector3d : IMxDrawVector3d
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }

        public double AngleTo(MxDrawVector3d v, MxDrawVector3d refAxis = null)
        {
            double a = Math.Atan2(x * v.y - y * v.x, x * v.x + y * v.y);
            if (refAxis != null && refAxis.z < 0) a = -a;
            return a < 0 ? a + 2 * Math.PI : a;
        }

        /// <summary>angle from v to this vector in plan, 0 to 2π (the callers rotate by it from v's direction to this one)</summary>
        public double AngleToXyPlan(MxDrawVector3d v) { return v.AngleTo(this); }

        /// <summary>angle from the X axis in plan, 0 to 2π</summary>
        public double Angle()
        {
            double a = Math.Atan2(y, x);
            return a < 0 ? a + 2 * Math.PI : a;
        }

        public double Length() { return Math.Sqrt(x * x + y * y + z * z); }
        public bool IsZeroLength() { return Length() < 1e-10; }
        public double DotProduct(MxDrawVector3d v) { return x * v.x + y * v.y + z * v.z; }
        public bool IsEqualTo(MxDrawVector3d v, double tol = 1e-10) { return Math.Abs(x - v.x) <= tol && Math.Abs(y - v.y) <= tol && Math.Abs(z - v.z) <= tol; }
        public void Negate() { x = -x; y = -y; z = -z; }
        public void Mult(double d) { x *= d; y *= d; z *= d; }

        public void Normalize()
        {
            double l = Length();
            if (l > 0) Mult(1 / l);
        }

        public void RotateByXyPlan(double angle) { RotateBy(angle); }

        /// <summary>rotates counter-clockwise about the axis (Z when none)</summary>
        public void RotateBy(double angle, MxDrawVector3d axis = null)
        {
            var m = new MxDrawMatrix3dClass();
            m.Rotation(angle, axis, MxDrawPoint.P(0, 0));
            m.Apply(x, y, z, out double nx, out double ny, out double nz);
            x = nx; y = ny; z = nz;
        }
    }

    public class MxDrawVector3dClass : MxDrawVector3d { }

    public class MxDrawScale3d
    {
        public double sx { get; set; } = 1;
        public double sy { get; set; } = 1;
        public double sz { get; set; } = 1;
    }

    public class MxDrawScale3dClass : MxDrawScale3d { }

    public class MxDrawPoints
    {
        internal List<MxDrawPoint> pts = new List<MxDrawPoint>();

        public int Count { get { return pts.Count; } }
        public void Add(double x, double y, double z) { pts.Add(MxDrawPoint.P(x, y, z)); }
        public void Add2(MxDrawPoint pt) { pts.Add(pt.Copy()); }
        public MxDrawPoint Item(int i) { return pts[i]; }
        public void Remove(int i) { pts.RemoveAt(i); }
        public void RemoveAll() { pts.Clear(); }
    }

    public class MxDrawPointsClass : MxDrawPoints { }

    /// <summary>4x4 row-major matrix acting on column points</summary>
    public class MxDrawMatrix3d
    {
        internal double[] m = Identity();

        static double[] Identity() { return new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }; }

        internal void Apply(double x, double y, double z, out double nx, out double ny, out double nz)
        {
            nx = m[0] * x + m[1] * y + m[2] * z + m[3];
            ny = m[4] * x + m[5] * y + m[6] * z + m[7];
            nz = m[8] * x + m[9] * y + m[10] * z + m[11];
        }

        internal MxDrawPoint Apply(MxDrawPoint p)
        {
            Apply(p.x, p.y, p.z, out double nx, out double ny, out double nz);
            return MxDrawPoint.P(nx, ny, nz);
        }

        /// <summary>plan scale factor and rotation of the X axis, and whether it mirrors</summary>
        internal double Scale { get { return Math.Sqrt(m[0] * m[0] + m[4] * m[4]); } }
        internal double RotAngle { get { return Math.Atan2(m[4], m[0]); } }
        internal bool Mirrors { get { return m[0] * m[5] - m[1] * m[4] < 0; } }

        public void SetToIdentity() { m = Identity(); }

        public void Translation(MxDrawVector3d v)
        {
            m = Identity();
            m[3] = v.x; m[7] = v.y; m[11] = v.z;
        }

        /// <summary>rotation about an axis (Z when none) through the center</summary>
        public void Rotation(double angle, MxDrawVector3d axis, MxDrawPoint center)
        {
            double ax = 0, ay = 0, az = 1;
            if (axis != null && !axis.IsZeroLength())
            {
                double l = axis.Length();
                ax = axis.x / l; ay = axis.y / l; az = axis.z / l;
            }
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new double[] {
                t * ax * ax + c, t * ax * ay - s * az, t * ax * az + s * ay, 0,
                t * ax * ay + s * az, t * ay * ay + c, t * ay * az - s * ax, 0,
                t * ax * az - s * ay, t * ay * az + s * ax, t * az * az + c, 0,
                0, 0, 0, 1 };
            m = r;
            double cx = center == null ? 0 : center.x, cy = center == null ? 0 : center.y, cz = center == null ? 0 : center.z;
            Apply(cx, cy, cz, out double nx, out double ny, out double nz);
            m[3] = cx - nx; m[7] = cy - ny; m[11] = cz - nz;
        }

        /// <summary>mirror in plan about the line through p1 and p2</summary>
        public void Mirroring(MxDrawPoint p1, MxDrawPoint p2)
        {
            double dx = p2.x - p1.x, dy = p2.y - p1.y, l = Math.Sqrt(dx * dx + dy * dy);
            m = Identity();
            if (l == 0) return;
            dx /= l; dy /= l;
            double a = dx * dx - dy * dy, b = 2 * dx * dy;
            m[0] = a; m[1] = b; m[4] = b; m[5] = -a;
            m[3] = p1.x - (a * p1.x + b * p1.y);
            m[7] = p1.y - (b * p1.x - a * p1.y);
        }

        internal void Scaling(double s, MxDrawPoint center)
        {
            m = Identity();
            m[0] = m[5] = m[10] = s;
            m[3] = center.x * (1 - s); m[7] = center.y * (1 - s); m[11] = center.z * (1 - s);
        }

        /// <summary>this = this * other</summary>
        public void PostMultBy(MxDrawMatrix3d other) { m = Mul(m, other.m); }

        internal static double[] Mul(double[] a, double[] b)
        {
            var r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += a[i * 4 + k] * b[k * 4 + j];
            return r;
        }

        public void Invert()
        {
            // affine inverse: [R t]^-1 = [R^-1  -R^-1 t]
            double a = m[0], b = m[1], c = m[2], d = m[4], e = m[5], f = m[6], g = m[8], h = m[9], k = m[10];
            double det = a * (e * k - f * h) - b * (d * k - f * g) + c * (d * h - e * g);
            if (Math.Abs(det) < 1e-300) return;
            var r = new double[16];
            r[0] = (e * k - f * h) / det; r[1] = (c * h - b * k) / det; r[2] = (b * f - c * e) / det;
            r[4] = (f * g - d * k) / det; r[5] = (a * k - c * g) / det; r[6] = (c * d - a * f) / det;
            r[8] = (d * h - e * g) / det; r[9] = (b * g - a * h) / det; r[10] = (a * e - b * d) / det;
            r[3] = -(r[0] * m[3] + r[1] * m[7] + r[2] * m[11]);
            r[7] = -(r[4] * m[3] + r[5] * m[7] + r[6] * m[11]);
            r[11] = -(r[8] * m[3] + r[9] * m[7] + r[10] * m[11]);
            r[15] = 1;
            m = r;
        }
    }

    public class MxDrawMatrix3dClass : MxDrawMatrix3d { }
}
