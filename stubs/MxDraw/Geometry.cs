// Stand-in for the MxDraw CAD control (outside product, cannot be had here): written from the callers.
// Plan geometry behind the curve queries: every curve is a run of segments, straight (bulge 0) or circular (bulge = tan(sweep/4)).
using System;
using System.Collections.Generic;

namespace MxDrawXLib
{
    internal struct Seg
    {
        public double x1, y1, x2, y2, b;
        public Seg(double x1, double y1, double x2, double y2, double b = 0) { this.x1 = x1; this.y1 = y1; this.x2 = x2; this.y2 = y2; this.b = b; }

        public bool IsArc { get { return Math.Abs(b) > 1e-12; } }

        /// <summary>circle of an arc segment: center, radius, start angle, signed sweep</summary>
        public void Arc(out double cx, out double cy, out double r, out double a0, out double sweep)
        {
            double dx = x2 - x1, dy = y2 - y1, c = Math.Sqrt(dx * dx + dy * dy);
            double k = (1 - b * b) / (4 * b);
            cx = (x1 + x2) / 2 - dy * k; cy = (y1 + y2) / 2 + dx * k;
            r = c * (1 + b * b) / (4 * Math.Abs(b));
            a0 = Math.Atan2(y1 - cy, x1 - cx);
            sweep = 4 * Math.Atan(b);
        }

        public double Length
        {
            get
            {
                if (!IsArc) return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
                Arc(out _, out _, out double r, out _, out double sw);
                return r * Math.Abs(sw);
            }
        }

        /// <summary>point at a fraction t (0..1) of the segment</summary>
        public void At(double t, out double x, out double y)
        {
            if (!IsArc) { x = x1 + (x2 - x1) * t; y = y1 + (y2 - y1) * t; return; }
            Arc(out double cx, out double cy, out double r, out double a0, out double sw);
            x = cx + r * Math.Cos(a0 + sw * t); y = cy + r * Math.Sin(a0 + sw * t);
        }

        /// <summary>direction of travel at a fraction t</summary>
        public void Tangent(double t, out double dx, out double dy)
        {
            if (!IsArc) { dx = x2 - x1; dy = y2 - y1; return; }
            Arc(out _, out _, out double r, out double a0, out double sw);
            double a = a0 + sw * t;
            dx = -Math.Sin(a) * sw * r; dy = Math.Cos(a) * sw * r;
        }

        /// <summary>fraction of the closest point (clamped to the segment unless ext)</summary>
        public double Closest(double px, double py, bool ext = false)
        {
            if (!IsArc)
            {
                double dx = x2 - x1, dy = y2 - y1, l2 = dx * dx + dy * dy;
                if (l2 == 0) return 0;
                double t = ((px - x1) * dx + (py - y1) * dy) / l2;
                return ext ? t : Math.Max(0, Math.Min(1, t));
            }
            double tt = FractionOnArc(Math.Atan2(py - CY, px - CX), ext);
            if (!double.IsNaN(tt)) return tt;
            double d0 = (px - x1) * (px - x1) + (py - y1) * (py - y1), d1 = (px - x2) * (px - x2) + (py - y2) * (py - y2);
            return d0 <= d1 ? 0 : 1;
        }

        double CX { get { Arc(out double cx, out _, out _, out _, out _); return cx; } }
        double CY { get { Arc(out _, out double cy, out _, out _, out _); return cy; } }

        /// <summary>fraction of an angle on the arc, NaN when outside (ext: anywhere on the circle)</summary>
        public double FractionOnArc(double ang, bool ext = false)
        {
            Arc(out _, out _, out _, out double a0, out double sw);
            double d = sw > 0 ? ang - a0 : a0 - ang;
            d %= 2 * Math.PI; if (d < 0) d += 2 * Math.PI;
            double asw = Math.Abs(sw);
            if (d <= asw + 1e-12) return d / asw;
            if (ext) return d / asw;
            if (2 * Math.PI - d < 1e-12) return 0;
            return double.NaN;
        }

        public Seg Transform(MxDrawMatrix3d m)
        {
            m.Apply(x1, y1, 0, out double a, out double c, out _);
            m.Apply(x2, y2, 0, out double d, out double e, out _);
            return new Seg(a, c, d, e, m.Mirrors ? -b : b);
        }

        /// <summary>straight pieces approximating the segment</summary>
        public void Tessellate(List<double[]> pts)
        {
            if (pts.Count == 0) pts.Add(new[] { x1, y1 });
            if (IsArc)
            {
                Arc(out _, out _, out _, out _, out double sw);
                int n = Math.Max(2, (int)Math.Ceiling(Math.Abs(sw) / (Math.PI / 18)));
                for (int i = 1; i < n; i++) { At((double)i / n, out double x, out double y); pts.Add(new[] { x, y }); }
            }
            pts.Add(new[] { x2, y2 });
        }
    }

    internal static class Geo
    {
        public const double Eps = 1e-9;

        public static double Bulge(double sweep) { return Math.Tan(sweep / 4); }

        /// <summary>intersections of two segments as fractions (ta on a, tb on b)</summary>
        public static List<double[]> Intersect(Seg a, Seg b, bool extA0, bool extA1, bool extB0, bool extB1)
        {
            var res = new List<double[]>();
            var cand = new List<double[]>();
            if (!a.IsArc && !b.IsArc)
            {
                double dax = a.x2 - a.x1, day = a.y2 - a.y1, dbx = b.x2 - b.x1, dby = b.y2 - b.y1;
                double den = dax * dby - day * dbx;
                if (Math.Abs(den) < 1e-14 * (1 + Math.Abs(dax * dbx + day * dby))) return res;
                double ta = ((b.x1 - a.x1) * dby - (b.y1 - a.y1) * dbx) / den;
                double tb = ((b.x1 - a.x1) * day - (b.y1 - a.y1) * dax) / den;
                cand.Add(new[] { a.x1 + dax * ta, a.y1 + day * ta });
            }
            else if (a.IsArc && b.IsArc)
            {
                a.Arc(out double c1x, out double c1y, out double r1, out _, out _);
                b.Arc(out double c2x, out double c2y, out double r2, out _, out _);
                double dx = c2x - c1x, dy = c2y - c1y, d = Math.Sqrt(dx * dx + dy * dy);
                if (d < 1e-12 || d > r1 + r2 + Eps || d < Math.Abs(r1 - r2) - Eps) return res;
                double l = (r1 * r1 - r2 * r2 + d * d) / (2 * d), h = Math.Sqrt(Math.Max(0, r1 * r1 - l * l));
                double mx = c1x + dx * l / d, my = c1y + dy * l / d;
                cand.Add(new[] { mx - dy * h / d, my + dx * h / d });
                if (h > 1e-12) cand.Add(new[] { mx + dy * h / d, my - dx * h / d });
            }
            else
            {
                Seg ln = a.IsArc ? b : a, ar = a.IsArc ? a : b;
                ar.Arc(out double cx, out double cy, out double r, out _, out _);
                double dx = ln.x2 - ln.x1, dy = ln.y2 - ln.y1, fx = ln.x1 - cx, fy = ln.y1 - cy;
                double qa = dx * dx + dy * dy, qb = 2 * (fx * dx + fy * dy), qc = fx * fx + fy * fy - r * r;
                double disc = qb * qb - 4 * qa * qc;
                if (qa == 0 || disc < -Eps * qa) return res;
                disc = Math.Sqrt(Math.Max(0, disc));
                double t1 = (-qb - disc) / (2 * qa), t2 = (-qb + disc) / (2 * qa);
                cand.Add(new[] { ln.x1 + dx * t1, ln.y1 + dy * t1 });
                if (t2 - t1 > 1e-12) cand.Add(new[] { ln.x1 + dx * t2, ln.y1 + dy * t2 });
            }
            foreach (var p in cand)
            {
                double ta = FractionOf(a, p[0], p[1]), tb = FractionOf(b, p[0], p[1]);
                if (Inside(ta, extA0, extA1) && Inside(tb, extB0, extB1)) res.Add(new[] { ta, tb, p[0], p[1] });
            }
            return res;
        }

        static bool Inside(double t, bool ext0, bool ext1)
        {
            if (double.IsNaN(t)) return false;
            return (ext0 || t >= -1e-9) && (ext1 || t <= 1 + 1e-9);
        }

        /// <summary>fraction of a point known to lie on the segment's line or circle (NaN when off an arc's sweep)</summary>
        static double FractionOf(Seg s, double x, double y)
        {
            if (!s.IsArc)
            {
                double dx = s.x2 - s.x1, dy = s.y2 - s.y1, l2 = dx * dx + dy * dy;
                return l2 == 0 ? 0 : ((x - s.x1) * dx + (y - s.y1) * dy) / l2;
            }
            s.Arc(out double cx, out double cy, out _, out _, out _);
            return s.FractionOnArc(Math.Atan2(y - cy, x - cx));
        }

        public static bool PointInPolygon(List<double[]> poly, double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
            {
                double xi = poly[i][0], yi = poly[i][1], xj = poly[j][0], yj = poly[j][1];
                if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi) inside = !inside;
            }
            return inside;
        }

        public static List<double[]> Tessellate(List<Seg> segs)
        {
            var pts = new List<double[]>();
            foreach (var s in segs) s.Tessellate(pts);
            return pts;
        }

        static bool Cross(double[] p1, double[] p2, double[] q1, double[] q2)
        {
            var r = Intersect(new Seg(p1[0], p1[1], p2[0], p2[1]), new Seg(q1[0], q1[1], q2[0], q2[1]), false, false, false, false);
            return r.Count > 0;
        }

        /// <summary>whether the segments meet the polygon: crossing (touch or inside) or window (all inside)</summary>
        public static bool MeetsPolygon(List<Seg> segs, List<double[]> poly, bool window)
        {
            if (segs.Count == 0 || poly.Count < 3) return false;
            foreach (var s in segs)
            {
                var pts = new List<double[]>();
                s.Tessellate(pts);
                for (int i = 0; i < pts.Count; i++)
                {
                    bool inside = PointInPolygon(poly, pts[i][0], pts[i][1]);
                    if (window && !inside) return false;
                    if (!window && inside) return true;
                    if (!window && i > 0)
                        for (int k = 0; k < poly.Count; k++)
                            if (Cross(pts[i - 1], pts[i], poly[k], poly[(k + 1) % poly.Count])) return true;
                }
            }
            return window;
        }

        public static List<double[]> Rect(double x1, double y1, double x2, double y2)
        {
            double a = Math.Min(x1, x2), b = Math.Min(y1, y2), c = Math.Max(x1, x2), d = Math.Max(y1, y2);
            return new List<double[]> { new[] { a, b }, new[] { c, b }, new[] { c, d }, new[] { a, d } };
        }
    }
}
