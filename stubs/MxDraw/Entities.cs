// Stand-in for the MxDraw CAD control (outside product, cannot be had here): written from the callers.
// Entities and block records. Point properties hand out copies, as a COM control does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MxDrawXLib
{
    public interface IMxDrawEntity
    {
        string Layer { get; set; }
        long ObjectID { get; }
        void Highlight(bool on);
        void GetBoundingBox(out MxDrawPoint minPt, out MxDrawPoint maxPt);
    }

    public class MxDrawEntity : MxDrawMcDbObject, IMxDrawEntity
    {
        internal string layer, linetype = "ByLayer", hyperlinks, dimStyleName;
        internal int color = 256, lineweight = -1, trueColor;
        internal double ltscale = 1;
        internal bool visible = true;
        internal Dictionary<string, string> xdata = new Dictionary<string, string>();
        [NonSerialized] internal bool highlighted;

        public string Layer { get { return layer ?? "0"; } set { layer = value; } }
        public MCAD_COLOR colorIndex { get { return (MCAD_COLOR)color; } set { color = (int)value; } }
        public int TrueColor { get { return trueColor; } set { trueColor = value; } }
        public string LineType { get { return linetype; } set { linetype = value; } }
        public double LinetypeScale { get { return ltscale; } set { ltscale = value; } }
        public int Lineweight { get { return lineweight; } set { lineweight = value; } }
        public bool Visible { get { return visible; } set { visible = value; } }
        public string Hyperlinks { get { return hyperlinks; } set { hyperlinks = value; } }
        internal virtual string DxfName { get { return ""; } }

        /// <summary>
        /// Only records the flag and nothing is redrawn, unlike the control, which shows the entity
        /// highlighted in its view.
        /// </summary>
        public void Highlight(bool on) { highlighted = on; }

        /// <summary>outline in plan (curves exactly, texts as their box)</summary>
        internal virtual void Segs(List<Seg> s) { }

        internal List<Seg> Segs() { var s = new List<Seg>(); Segs(s); return s; }

        public void GetBoundingBox(out MxDrawPoint minPt, out MxDrawPoint maxPt)
        {
            var pts = Geo.Tessellate(Segs());
            if (pts.Count == 0) { minPt = MxDrawPoint.P(0, 0); maxPt = MxDrawPoint.P(0, 0); return; }
            minPt = MxDrawPoint.P(pts.Min(p => p[0]), pts.Min(p => p[1]));
            maxPt = MxDrawPoint.P(pts.Max(p => p[0]), pts.Max(p => p[1]));
        }

        public virtual void TransformBy(MxDrawMatrix3d m) { }

        public void Move(MxDrawPoint from, MxDrawPoint to)
        {
            var m = new MxDrawMatrix3dClass();
            m.Translation(to.SumVector(from));
            TransformBy(m);
        }

        public void Rotate(MxDrawPoint basePt, double angle)
        {
            var m = new MxDrawMatrix3dClass();
            m.Rotation(angle, null, basePt);
            TransformBy(m);
        }

        public void Mirror(MxDrawPoint p1, MxDrawPoint p2)
        {
            var m = new MxDrawMatrix3dClass();
            m.Mirroring(p1, p2);
            TransformBy(m);
        }

        public void ScaleEntity(MxDrawPoint basePt, double scale)
        {
            var m = new MxDrawMatrix3dClass();
            m.Scaling(scale, basePt);
            TransformBy(m);
        }

        public bool GetxDataString(string app, int index, out string value)
        {
            return xdata.TryGetValue(app + "|s|" + index, out value);
        }

        public void SetxDataString(string app, int index, string value) { xdata[app + "|s|" + index] = value; }

        public bool GetxDataDouble(string app, int index, ref double value)
        {
            if (!xdata.TryGetValue(app + "|d|" + index, out string s)) return false;
            value = double.Parse(s, CultureInfo.InvariantCulture);
            return true;
        }

        public void SetxDataDouble(string app, int index, double value) { xdata[app + "|d|" + index] = value.ToString("R", CultureInfo.InvariantCulture); }

        /// <summary>a copy of the entity, outside any database</summary>
        public MxDrawEntity Clone() { return FileFormat.Clone(this); }

        /// <summary>pieces in world coordinates (block contents transformed), registered in the database but in no space</summary>
        public MxDrawResbuf Explode()
        {
            var rb = new MxDrawResbufClass();
            foreach (var e in ExplodeEntities())
            {
                db?.Register(e);
                rb.Add(e.id, 330);
            }
            return rb;
        }

        internal virtual List<MxDrawEntity> ExplodeEntities()
        {
            var res = new List<MxDrawEntity>();
            foreach (var s in Segs())
            {
                if (s.IsArc) { var p = new MxDrawPolyline(); p.AddVertexAt(MxDrawPoint.P(s.x1, s.y1), s.b); p.AddVertexAt(MxDrawPoint.P(s.x2, s.y2)); res.Add(p); }
                else res.Add(new MxDrawLine { StartPoint = MxDrawPoint.P(s.x1, s.y1), EndPoint = MxDrawPoint.P(s.x2, s.y2) });
            }
            foreach (var e in res) e.CopyProps(this);
            return res;
        }

        internal void CopyProps(MxDrawEntity e)
        {
            layer = e.layer; color = e.color; linetype = e.linetype; lineweight = e.lineweight; ltscale = e.ltscale;
        }

        /// <summary>intersections with another entity; extension applies to the open ends of the curves</summary>
        public MxDrawPoints IntersectWith(MxDrawEntity other, MCAD_McExtendOption option)
        {
            bool extThis = option == MCAD_McExtendOption.mcExtendThisEntity || option == MCAD_McExtendOption.mcExtendBoth;
            bool extOther = option == MCAD_McExtendOption.mcExtendOtherEntity || option == MCAD_McExtendOption.mcExtendBoth;
            var res = new MxDrawPointsClass();
            List<Seg> a = Segs(), b = other.Segs();
            for (int i = 0; i < a.Count; i++)
                for (int k = 0; k < b.Count; k++)
                    foreach (var p in Geo.Intersect(a[i], b[k], extThis && i == 0, extThis && i == a.Count - 1, extOther && k == 0, extOther && k == b.Count - 1))
                        if (!res.pts.Any(q => Math.Abs(q.x - p[2]) < 1e-9 && Math.Abs(q.y - p[3]) < 1e-9)) res.Add(p[2], p[3], 0);
            return res;
        }

        /// <summary>DXF-like properties for selection filters</summary>
        internal virtual string BlockNameForFilter { get { return null; } }
    }

    /// <summary>curves: queries on their segments; parameter = segment index + fraction</summary>
    public class MxDrawCurve : MxDrawEntity
    {
        internal bool Closed { get { var s = Segs(); return s.Count > 0 && Math.Abs(s[0].x1 - s[s.Count - 1].x2) < 1e-12 && Math.Abs(s[0].y1 - s[s.Count - 1].y2) < 1e-12; } }

        public MxDrawPoint GetStartPoint() { var s = Segs(); return s.Count == 0 ? null : MxDrawPoint.P(s[0].x1, s[0].y1); }
        public MxDrawPoint GetEndPoint() { var s = Segs(); return s.Count == 0 ? null : MxDrawPoint.P(s[s.Count - 1].x2, s[s.Count - 1].y2); }
        public double GetStartParam() { return 0; }

        public double GetLength2() { return Segs().Sum(x => x.Length); }
        public bool GetLength(out double len) { len = GetLength2(); return true; }

        /// <summary>segment index and fraction of the closest point</summary>
        internal void Closest(MxDrawPoint pt, bool ext, out int idx, out double t)
        {
            var s = Segs();
            idx = 0; t = 0;
            double best = double.MaxValue;
            for (int i = 0; i < s.Count; i++)
            {
                double tt = s[i].Closest(pt.x, pt.y, ext);   // extension only before the start and after the end
                if (i > 0 && tt < 0) tt = 0;
                if (i < s.Count - 1 && tt > 1) tt = 1;
                s[i].At(tt, out double x, out double y);
                double d = (x - pt.x) * (x - pt.x) + (y - pt.y) * (y - pt.y);
                if (d < best - 1e-18) { best = d; idx = i; t = tt; }
            }
        }

        public MxDrawPoint GetClosestPointTo2(MxDrawPoint pt, bool extend)
        {
            var s = Segs();
            if (s.Count == 0 || pt == null) return null;
            Closest(pt, extend, out int i, out double t);
            s[i].At(t, out double x, out double y);
            return MxDrawPoint.P(x, y, pt.z);
        }

        public bool GetClosestPointTo(MxDrawPoint pt, bool extend, out MxDrawPoint result)
        {
            result = GetClosestPointTo2(pt, extend);
            return result != null;
        }

        public double GetParamAtPoint2(MxDrawPoint pt)
        {
            Closest(pt, false, out int i, out double t);
            return i + t;
        }

        public bool GetParamAtPoint(MxDrawPoint pt, ref double param)
        {
            if (Segs().Count == 0) return false;
            param = GetParamAtPoint2(pt);
            return true;
        }

        public bool GetPointAtParam(double param, out MxDrawPoint pt)
        {
            var s = Segs();
            pt = null;
            if (s.Count == 0 || param < -1e-9 || param > s.Count + 1e-9) return false;
            int i = Math.Min(s.Count - 1, Math.Max(0, (int)Math.Floor(param)));
            s[i].At(param - i, out double x, out double y);
            pt = MxDrawPoint.P(x, y);
            return true;
        }

        public double GetDistAtPoint2(MxDrawPoint pt)
        {
            var s = Segs();
            if (s.Count == 0) return 0;
            Closest(pt, false, out int i, out double t);
            return s.Take(i).Sum(x => x.Length) + s[i].Length * t;
        }

        public MxDrawPoint GetPointAtDist2(double dist)
        {
            var s = Segs();
            if (s.Count == 0) return null;
            double acc = 0;
            for (int i = 0; i < s.Count; i++)
            {
                double l = s[i].Length;
                if (dist <= acc + l + 1e-9 || i == s.Count - 1)
                {
                    double t = l == 0 ? 0 : Math.Max(0, Math.Min(1, (dist - acc) / l));
                    s[i].At(t, out double x, out double y);
                    return MxDrawPoint.P(x, y);
                }
                acc += l;
            }
            return null;
        }

        public bool GetFirstDeriv(double param, out MxDrawVector3d v)
        {
            var s = Segs();
            v = null;
            if (s.Count == 0) return false;
            int i = Math.Min(s.Count - 1, Math.Max(0, (int)Math.Floor(param)));
            s[i].Tangent(param - i, out double dx, out double dy);
            v = new MxDrawVector3dClass { x = dx, y = dy };
            return true;
        }

        public MxDrawVector3d GetFirstDerivEx(MxDrawPoint pt)
        {
            GetFirstDeriv(GetParamAtPoint2(pt), out MxDrawVector3d v);
            return v;
        }

        /// <summary>the curve offset by dist towards the side of pt, as a polyline in the result buffer</summary>
        public bool OffsetCurves(double dist, MxDrawPoint pt, out MxDrawResbuf result)
        {
            result = new MxDrawResbufClass();
            var s = Segs();
            if (s.Count == 0) return false;
            Closest(pt, false, out int ci, out double ct);
            s[ci].Tangent(ct, out double tx, out double ty);
            s[ci].At(ct, out double cx, out double cy);
            double side = (tx * (pt.y - cy) - ty * (pt.x - cx)) >= 0 ? 1 : -1;   // + = left of travel
            var off = new List<Seg>();
            foreach (var g in s)
            {
                if (!g.IsArc)
                {
                    double dx = g.x2 - g.x1, dy = g.y2 - g.y1, l = Math.Sqrt(dx * dx + dy * dy);
                    if (l == 0) continue;
                    double nx = -dy / l * dist * side, ny = dx / l * dist * side;
                    off.Add(new Seg(g.x1 + nx, g.y1 + ny, g.x2 + nx, g.y2 + ny));
                }
                else
                {
                    g.Arc(out double ax, out double ay, out double r, out double a0, out double sw);
                    double nr = r - Math.Sign(sw) * side * dist;
                    if (nr <= 0) continue;
                    off.Add(new Seg(ax + nr * Math.Cos(a0), ay + nr * Math.Sin(a0), ax + nr * Math.Cos(a0 + sw), ay + nr * Math.Sin(a0 + sw), g.b));
                }
            }
            if (off.Count == 0) return false;
            var pl = new MxDrawPolylineClass();
            pl.CopyProps(this);
            for (int i = 0; i < off.Count; i++)
            {
                double x = off[i].x1, y = off[i].y1;
                if (i > 0 && !off[i].IsArc && !off[i - 1].IsArc)
                {
                    var p = Geo.Intersect(off[i - 1], off[i], true, true, true, true);
                    if (p.Count > 0) { x = p[0][2]; y = p[0][3]; }
                }
                pl.AddVertexAt(MxDrawPoint.P(x, y), off[i].b);
            }
            pl.AddVertexAt(MxDrawPoint.P(off[off.Count - 1].x2, off[off.Count - 1].y2));
            result.Add(pl, 0);
            return true;
        }

        protected static void TransformPoint(MxDrawMatrix3d m, ref double x, ref double y)
        {
            m.Apply(x, y, 0, out double nx, out double ny, out _);
            x = nx; y = ny;
        }
    }

    public class MxDrawLine : MxDrawCurve
    {
        internal MxDrawPoint p1 = MxDrawPoint.P(0, 0), p2 = MxDrawPoint.P(0, 0);

        public MxDrawPoint StartPoint { get { return p1.Copy(); } set { p1 = value.Copy(); } }
        public MxDrawPoint EndPoint { get { return p2.Copy(); } set { p2 = value.Copy(); } }
        internal override string DxfName { get { return "LINE"; } }

        internal override void Segs(List<Seg> s) { s.Add(new Seg(p1.x, p1.y, p2.x, p2.y)); }
        public override void TransformBy(MxDrawMatrix3d m) { p1.TransformBy(m); p2.TransformBy(m); }
    }

    public class MxDrawLineClass : MxDrawLine { }

    internal class Vertex
    {
        public double x, y, b, w1, w2;
    }

    public class MxDrawPolyline : MxDrawCurve
    {
        internal List<Vertex> verts = new List<Vertex>();
        internal bool closed;
        internal double width;

        internal override string DxfName { get { return "LWPOLYLINE"; } }

        internal override void Segs(List<Seg> s)
        {
            int n = verts.Count;
            for (int i = 0; i + 1 < n || (closed && i < n && n > 1); i++)
            {
                var a = verts[i]; var b = verts[(i + 1) % n];
                s.Add(new Seg(a.x, a.y, b.x, b.y, a.b));
            }
        }

        public int NumVerts { get { return verts.Count; } }
        public bool IsClosedStatus { get { return closed; } set { closed = value; } }
        public bool IsClosed() { return closed || (verts.Count > 2 && Closed); }

        public double ConstantWidth
        {
            get { return width; }
            set { width = value; foreach (var v in verts) v.w1 = v.w2 = value; }
        }

        public MxDrawPoint GetPointAt(int i) { return MxDrawPoint.P(verts[i].x, verts[i].y); }
        public void SetPointAt(int i, MxDrawPoint pt) { verts[i].x = pt.x; verts[i].y = pt.y; }
        public double GetBulgeAt(int i) { return verts[i].b; }
        public void SetBulgeAt(int i, double b) { verts[i].b = b; }
        public void GetWidthsAt(int i, out double startWidth, out double endWidth) { startWidth = verts[i].w1; endWidth = verts[i].w2; }
        public void SetWidthsAt(int i, double startWidth, double endWidth) { verts[i].w1 = startWidth; verts[i].w2 = endWidth; }

        /// <summary>appends a vertex (a negative width takes the constant width)</summary>
        public void AddVertexAt(MxDrawPoint pt, double bulge = 0, double startWidth = -1, double endWidth = -1)
        {
            verts.Add(new Vertex { x = pt.x, y = pt.y, b = bulge, w1 = startWidth < 0 ? width : startWidth, w2 = endWidth < 0 ? width : endWidth });
        }

        public void RemoveVertexAt(int i) { verts.RemoveAt(i); }

        public bool PointInPolygon(double x, double y)
        {
            var s = Segs();
            if (s.Count == 0) return false;
            var pts = Geo.Tessellate(s);
            return Geo.PointInPolygon(pts, x, y);
        }

        /// <summary>area enclosed (taken as closed), arcs included</summary>
        public bool GetArea(ref double area)
        {
            if (verts.Count < 2) return false;
            double a = 0;
            for (int i = 0; i < verts.Count; i++)
            {
                var p = verts[i]; var q = verts[(i + 1) % verts.Count];
                a += p.x * q.y - q.x * p.y;
                if (Math.Abs(p.b) > 1e-12 && (closed || i + 1 < verts.Count))
                {
                    new Seg(p.x, p.y, q.x, q.y, p.b).Arc(out _, out _, out double r, out _, out double sw);
                    a += r * r * (sw - Math.Sin(sw));
                }
            }
            area = Math.Abs(a / 2);
            return true;
        }

        public override void TransformBy(MxDrawMatrix3d m)
        {
            double sc = m.Scale;
            foreach (var v in verts)
            {
                TransformPoint(m, ref v.x, ref v.y);
                if (m.Mirrors) v.b = -v.b;
                v.w1 *= sc; v.w2 *= sc;
            }
            width *= sc;
        }
    }

    public class MxDrawPolylineClass : MxDrawPolyline { }

    public class MxDrawCircle : MxDrawCurve
    {
        internal MxDrawPoint center = MxDrawPoint.P(0, 0);
        internal double radius;

        public MxDrawPoint Center { get { return center.Copy(); } set { center = value.Copy(); } }
        public double Radius { get { return radius; } set { radius = value; } }
        internal override string DxfName { get { return "CIRCLE"; } }

        internal override void Segs(List<Seg> s)
        {
            double x = center.x, y = center.y, r = radius;
            s.Add(new Seg(x + r, y, x - r, y, 1));
            s.Add(new Seg(x - r, y, x + r, y, 1));
        }

        public override void TransformBy(MxDrawMatrix3d m) { center.TransformBy(m); radius *= m.Scale; }
    }

    public class MxDrawArc : MxDrawCurve
    {
        internal MxDrawPoint center = MxDrawPoint.P(0, 0);
        internal double radius, a0, a1;

        internal override string DxfName { get { return "ARC"; } }

        internal override void Segs(List<Seg> s)
        {
            double sw = a1 - a0;
            while (sw <= 0) sw += 2 * Math.PI;
            int n = sw > Math.PI ? 2 : 1;
            for (int i = 0; i < n; i++)
            {
                double b = a0 + sw * i / n, e = a0 + sw * (i + 1) / n;
                s.Add(new Seg(center.x + radius * Math.Cos(b), center.y + radius * Math.Sin(b), center.x + radius * Math.Cos(e), center.y + radius * Math.Sin(e), Geo.Bulge(sw / n)));
            }
        }

        public override void TransformBy(MxDrawMatrix3d m)
        {
            center.TransformBy(m);
            radius *= m.Scale;
            double r = m.RotAngle;
            if (m.Mirrors) { double b = a0; a0 = r - a1; a1 = r - b; }
            else { a0 += r; a1 += r; }
        }
    }

    public class MxDrawEllipse : MxDrawCurve
    {
        internal MxDrawPoint center = MxDrawPoint.P(0, 0);
        internal double ax = 1, ay, ratio = 1, a0, a1 = 2 * Math.PI;

        public double StartAngle { get { return a0; } set { a0 = value; } }
        public double EndAngle { get { return a1; } set { a1 = value; } }
        internal override string DxfName { get { return "ELLIPSE"; } }

        /// <summary>
        /// The ellipse is replaced by 64 straight chords. Its length, closest points, intersections
        /// and bounding box are therefore approximations in this stub, while the control works on
        /// the true elliptical curve.
        /// </summary>
        internal override void Segs(List<Seg> s)
        {
            double sw = a1 - a0;
            while (sw <= 0) sw += 2 * Math.PI;
            const int n = 64;
            double bx = -ay * ratio, by = ax * ratio, px = 0, py = 0;
            for (int i = 0; i <= n; i++)
            {
                double t = a0 + sw * i / n, x = center.x + ax * Math.Cos(t) + bx * Math.Sin(t), y = center.y + ay * Math.Cos(t) + by * Math.Sin(t);
                if (i > 0) s.Add(new Seg(px, py, x, y));
                px = x; py = y;
            }
        }

        public override void TransformBy(MxDrawMatrix3d m)
        {
            var c = center.Copy();
            center.TransformBy(m);
            m.Apply(c.x + ax, c.y + ay, 0, out double x, out double y, out _);
            ax = x - center.x; ay = y - center.y;
        }
    }

    public interface IMxDrawText : IMxDrawEntity
    {
        string TextString { get; set; }
        MxDrawPoint Position { get; set; }
    }

    public class MxDrawText : MxDrawEntity, IMxDrawText
    {
        internal string text = "", style;
        internal MxDrawPoint pos = MxDrawPoint.P(0, 0), align = MxDrawPoint.P(0, 0), normal;
        internal double height = 2.5, rotation, widthFactor = 1, oblique;
        internal int hmode, vmode;
        internal bool mirrorX, mirrorY;

        internal override string DxfName { get { return "TEXT"; } }

        public string TextString { get { return text; } set { text = value ?? ""; } }
        public double Height { get { return height; } set { height = value; } }
        public double Rotation { get { return rotation; } set { rotation = value; } }
        public double WidthFactor { get { return widthFactor; } set { widthFactor = value; } }
        public double Oblique { get { return oblique; } set { oblique = value; } }
        public string TextStyle { get { return style ?? "Standard"; } set { style = value; } }
        public MCAD_McHorizontalAlignment horizontalMode { get { return (MCAD_McHorizontalAlignment)hmode; } set { hmode = (int)value; } }
        public MCAD_McVerticalAlignment verticalMode { get { return (MCAD_McVerticalAlignment)vmode; } set { vmode = (int)value; } }
        public bool IsMirroredInX { get { return mirrorX; } set { mirrorX = value; } }
        public bool IsMirroredInY { get { return mirrorY; } set { mirrorY = value; } }
        public MxDrawVector3d Normal { get { return normal == null ? new MxDrawVector3dClass { z = 1 } : new MxDrawVector3dClass { x = normal.x, y = normal.y, z = normal.z }; } set { normal = value == null ? null : MxDrawPoint.P(value.x, value.y, value.z); } }

        internal void CopyText(MxDrawText t)
        {
            CopyProps(t);
            text = t.text; style = t.style; pos = t.pos.Copy(); align = t.align.Copy(); height = t.height; rotation = t.rotation;
            widthFactor = t.widthFactor; oblique = t.oblique; hmode = t.hmode; vmode = t.vmode;
        }

        /// <summary>left/baseline texts hang on Position, the others on AlignmentPoint</summary>
        internal bool Aligned { get { return hmode != 0 || vmode != 0; } }

        public MxDrawPoint AlignmentPoint { get { return align.Copy(); } set { align = value.Copy(); } }

        public MxDrawPoint Position
        {
            get
            {
                if (!Aligned) return pos.Copy();
                Corner(out double x, out double y);
                return MxDrawPoint.P(x, y, align.z);
            }
            set
            {
                if (Aligned)
                {
                    var cur = Position;
                    align.x += value.x - cur.x; align.y += value.y - cur.y;
                }
                pos = value.Copy();
            }
        }

        /// <summary>estimated width: CJK characters square, others 0.7 of the height</summary>
        internal double Width { get { return height * widthFactor * text.Sum(c => c > 0x2E80 ? 1.0 : 0.7); } }

        /// <summary>lower-left corner of the text box</summary>
        internal void Corner(out double x, out double y)
        {
            var a = Aligned ? align : pos;
            double dx = 0, dy = 0, w = Width;
            switch ((MCAD_McHorizontalAlignment)hmode)
            {
                case MCAD_McHorizontalAlignment.mcHorizontalAlignmentCenter: case MCAD_McHorizontalAlignment.mcHorizontalAlignmentMiddle: dx = -w / 2; break;
                case (MCAD_McHorizontalAlignment)2: dx = -w; break;
            }
            switch ((MCAD_McVerticalAlignment)vmode)
            {
                case MCAD_McVerticalAlignment.mcVerticalAlignmentMiddle: dy = -height / 2; break;
                case MCAD_McVerticalAlignment.mcVerticalAlignmentTop: dy = -height; break;
            }
            if (hmode == (int)MCAD_McHorizontalAlignment.mcHorizontalAlignmentMiddle && vmode == 0) dy = -height / 2;
            double c = Math.Cos(rotation), s = Math.Sin(rotation);
            x = a.x + dx * c - dy * s; y = a.y + dx * s + dy * c;
        }

        /// <summary>
        /// The box rests on the estimated Width, so a text's bounding box and intersections here
        /// follow its character count. The control measures the glyphs of the text's font instead.
        /// </summary>
        internal override void Segs(List<Seg> s)
        {
            Corner(out double x, out double y);
            double w = Width, c = Math.Cos(rotation), sn = Math.Sin(rotation);
            double[] xs = { x, x + w * c, x + w * c - height * sn, x - height * sn }, ys = { y, y + w * sn, y + w * sn + height * c, y + height * c };
            for (int i = 0; i < 4; i++) s.Add(new Seg(xs[i], ys[i], xs[(i + 1) % 4], ys[(i + 1) % 4]));
        }

        public override void TransformBy(MxDrawMatrix3d m)
        {
            pos.TransformBy(m);
            align.TransformBy(m);
            height *= m.Scale;
            if (m.Mirrors)
            {
                // mirrored texts stay readable: the mirrored direction, turned round when it would read leftwards
                m.Apply(Math.Cos(rotation), Math.Sin(rotation), 0, out double x, out double y, out _);
                m.Apply(0, 0, 0, out double ox, out double oy, out _);
                rotation = x - ox < -1e-12 ? Math.Atan2(oy - y, ox - x) : Math.Atan2(y - oy, x - ox);
            }
            else rotation += m.RotAngle;
        }
    }

    public interface IMxDrawAttribute : IMxDrawText
    {
        double Rotation { get; set; }
    }

    public class MxDrawAttribute : MxDrawText, IMxDrawAttribute
    {
        internal string tag = "";
        internal bool invisible;

        public string Tag { get { return tag; } set { tag = value; } }
        public bool IsInvisible { get { return invisible; } set { invisible = value; } }
        internal override string DxfName { get { return "ATTRIB"; } }
    }

    public class MxDrawAttributeDefinition : MxDrawText
    {
        internal string tag = "";
        internal bool invisible;

        public string Tag { get { return tag; } set { tag = value; } }
        public bool IsInvisible { get { return invisible; } set { invisible = value; } }
        internal override string DxfName { get { return "ATTDEF"; } }
        internal override void Segs(List<Seg> s) { }
    }

    public interface IMxDrawBlockReference : IMxDrawEntity
    {
        MxDrawPoint Position { get; set; }
        double Rotation { get; set; }
        MxDrawScale3d ScaleFactors { get; set; }
        MxDrawBlockTableRecord BlockTableRecord { get; }
        MxDrawDatabase Database { get; }
        int AttributeCount { get; }
        MxDrawAttribute AttributeItem(int i);
        MxDrawAttribute AppendAttribute();
    }

    public class MxDrawBlockReference : MxDrawEntity, IMxDrawBlockReference
    {
        internal string block;
        internal MxDrawPoint pos = MxDrawPoint.P(0, 0);
        internal double rotation, sx = 1, sy = 1, sz = 1;
        internal List<MxDrawAttribute> attrs = new List<MxDrawAttribute>();

        internal override string DxfName { get { return "INSERT"; } }
        internal override string BlockNameForFilter { get { return block; } }
        internal override IEnumerable<MxDrawMcDbObject> Children() { return attrs; }

        public MxDrawPoint Position { get { return pos.Copy(); } set { pos = value.Copy(); } }
        public double Rotation { get { return rotation; } set { rotation = value; } }
        public MxDrawScale3d ScaleFactors { get { return new MxDrawScale3dClass { sx = sx, sy = sy, sz = sz }; } set { sx = value.sx; sy = value.sy; sz = value.sz; } }
        public string GetBlockName() { return block; }
        public MxDrawBlockTableRecord BlockTableRecord { get { return db?.GetBlockTable().GetAt(block); } }
        public int AttributeCount { get { return attrs.Count; } }
        public MxDrawAttribute AttributeItem(int i) { return attrs[i]; }

        /// <summary>block coordinates to world: move the base point to Position, scale, rotate</summary>
        public MxDrawMatrix3d BlockTransform
        {
            get
            {
                var o = BlockTableRecord?.origin ?? MxDrawPoint.P(0, 0);
                double c = Math.Cos(rotation), s = Math.Sin(rotation);
                var m = new MxDrawMatrix3dClass();
                m.m = new double[] { c * sx, -s * sy, 0, 0, s * sx, c * sy, 0, 0, 0, 0, sz, 0, 0, 0, 0, 1 };
                m.Apply(o.x, o.y, o.z, out double ox, out double oy, out double oz);
                m.m[3] = pos.x - ox; m.m[7] = pos.y - oy; m.m[11] = pos.z - oz;
                return m;
            }
        }

        public MxDrawAttribute AppendAttribute()
        {
            var a = new MxDrawAttribute { layer = layer, color = color, owner = this };
            attrs.Add(a);
            db?.Register(a);
            return a;
        }

        /// <summary>"createAttribute": attributes from the block's attribute definitions</summary>
        public void SetProp(string name, MxDrawResbuf value)
        {
            if (name != "createAttribute" || BlockTableRecord == null) return;
            var m = BlockTransform;
            foreach (var def in BlockTableRecord.ents.OfType<MxDrawAttributeDefinition>())
            {
                var a = AppendAttribute();
                a.CopyText(def);
                a.tag = def.tag; a.invisible = def.invisible;
                a.TransformBy(m);
            }
        }

        internal override void Segs(List<Seg> s) { Segs(s, 0); }

        internal void Segs(List<Seg> s, int depth)
        {
            var btr = BlockTableRecord;
            if (btr == null || depth > 8) return;
            var m = BlockTransform;
            var inner = new List<Seg>();
            foreach (var e in btr.ents)
            {
                if (e is MxDrawBlockReference br) br.Segs(inner, depth + 1);
                else e.Segs(inner);
            }
            foreach (var g in inner) s.Add(g.Transform(m));
            foreach (var a in attrs) if (!a.invisible) a.Segs(s);
        }

        internal override List<MxDrawEntity> ExplodeEntities()
        {
            var res = new List<MxDrawEntity>();
            var btr = BlockTableRecord;
            if (btr == null) return res;
            var m = BlockTransform;
            foreach (var e in btr.ents)
            {
                if (e is MxDrawAttributeDefinition) continue;
                var c = FileFormat.Clone(e);
                c.TransformBy(m);
                res.Add(c);
            }
            foreach (var a in attrs) { var t = new MxDrawText(); t.CopyText(a); res.Add(t); }
            return res;
        }

        public override void TransformBy(MxDrawMatrix3d m)
        {
            var t = BlockTransform;
            t.m = MxDrawMatrix3d.Mul(m.m, t.m);
            pos = m.Apply(pos);
            double x = t.m[0], y = t.m[4], yx = t.m[1], yy = t.m[5];
            rotation = Math.Atan2(y, x);
            sx = Math.Sqrt(x * x + y * y);
            sy = Math.Sqrt(yx * yx + yy * yy) * (x * yy - y * yx < 0 ? -1 : 1);
            sz *= m.Scale;
            foreach (var a in attrs) a.TransformBy(m);
        }
    }

    public class MxDrawDimension : MxDrawEntity
    {
        internal string text, textStyle;
        internal double textRotation;
        internal Dictionary<int, double> vars = new Dictionary<int, double>();

        public double TextRotation { get { return textRotation; } set { textRotation = value; } }
        internal override string DxfName { get { return "DIMENSION"; } }
        public string DimensionText { get { return text; } set { text = value; } }
        public string DimensionStyle { get { return dimStyleName ?? "Standard"; } set { dimStyleName = value; } }
        public string TextStyle { get { return textStyle ?? "Standard"; } set { textStyle = value; } }
        public void SetDimVarDouble(int code, double v) { vars[code] = v; }

        public double GetDimVarDouble(int code)
        {
            if (vars.TryGetValue(code, out double v)) return v;
            var st = db?.GetDimStyleTable().GetAt(DimensionStyle);
            return st != null ? st.Var(code) : new MxDrawDimStyleTableRecord().Var(code);
        }

        /// <summary>
        /// Does nothing in this stub, which keeps no dimension block and draws the outline in Segs
        /// straight from the points. The control rebuilds the dimension's drawn block here.
        /// </summary>
        public void RecomputeDimBlock(bool force) { }

        internal static void Line(List<Seg> s, MxDrawPoint a, MxDrawPoint b) { s.Add(new Seg(a.x, a.y, b.x, b.y)); }
    }

    public class MxDrawDimAligned : MxDrawDimension
    {
        internal MxDrawPoint x1 = MxDrawPoint.P(0, 0), x2 = MxDrawPoint.P(0, 0), dimLine = MxDrawPoint.P(0, 0);

        public MxDrawPoint XLine1Point { get { return x1.Copy(); } set { x1 = value.Copy(); } }
        public MxDrawPoint XLine2Point { get { return x2.Copy(); } set { x2 = value.Copy(); } }
        public MxDrawPoint DimLinePoint { get { return dimLine.Copy(); } set { dimLine = value.Copy(); } }

        /// <summary>the two extension lines and the dimension line through DimLinePoint</summary>
        internal override void Segs(List<Seg> s)
        {
            double dx = x2.x - x1.x, dy = x2.y - x1.y, l2 = dx * dx + dy * dy;
            double off = l2 == 0 ? 0 : ((dimLine.x - x1.x) * -dy + (dimLine.y - x1.y) * dx) / l2;
            var a = MxDrawPoint.P(x1.x - dy * off, x1.y + dx * off);
            var b = MxDrawPoint.P(x2.x - dy * off, x2.y + dx * off);
            Line(s, x1, a); Line(s, x2, b); Line(s, a, b);
        }

        public override void TransformBy(MxDrawMatrix3d m) { x1.TransformBy(m); x2.TransformBy(m); dimLine.TransformBy(m); }
    }

    public class MxDrawDimAngular : MxDrawDimension
    {
        internal MxDrawPoint s1 = MxDrawPoint.P(0, 0), e1 = MxDrawPoint.P(0, 0), s2 = MxDrawPoint.P(0, 0), e2 = MxDrawPoint.P(0, 0), arc = MxDrawPoint.P(0, 0);

        public MxDrawPoint XLine1Start { get { return s1.Copy(); } set { s1 = value.Copy(); } }
        public MxDrawPoint XLine1End { get { return e1.Copy(); } set { e1 = value.Copy(); } }
        public MxDrawPoint XLine2Start { get { return s2.Copy(); } set { s2 = value.Copy(); } }
        public MxDrawPoint XLine2End { get { return e2.Copy(); } set { e2 = value.Copy(); } }
        public MxDrawPoint ArcPoint { get { return arc.Copy(); } set { arc = value.Copy(); } }

        internal override void Segs(List<Seg> s) { Line(s, s1, e1); Line(s, s2, e2); Line(s, s1, arc); }

        public override void TransformBy(MxDrawMatrix3d m)
        {
            foreach (var p in new[] { s1, e1, s2, e2, arc }) p.TransformBy(m);
        }
    }

    /// <summary>a hatch pattern over closed boundary loops; the loops are what is kept and drawn</summary>
    public class MxDrawHatch : MxDrawEntity
    {
        internal string pattern = "SOLID";
        internal double patternScale = 1, patternAngle;
        internal List<List<double[]>> loops = new List<List<double[]>>();

        internal override string DxfName { get { return "HATCH"; } }
        public string PatternName { get { return pattern; } set { pattern = value; } }
        public double PatternScale { get { return patternScale; } set { patternScale = value; } }
        public double PatternAngle { get { return patternAngle; } set { patternAngle = value; } }
        public void AppendLoop(MxDrawPoints points) { loops.Add(points.pts.Select(p => new[] { p.x, p.y }).ToList()); }

        internal override void Segs(List<Seg> s)
        {
            foreach (var l in loops)
                for (int i = 0; i < l.Count; i++) s.Add(new Seg(l[i][0], l[i][1], l[(i + 1) % l.Count][0], l[(i + 1) % l.Count][1]));
        }

        public override void TransformBy(MxDrawMatrix3d m)
        {
            foreach (var l in loops) foreach (var p in l) { m.Apply(p[0], p[1], 0, out double x, out double y, out _); p[0] = x; p[1] = y; }
            patternScale *= m.Scale; patternAngle += m.RotAngle;
        }
    }

    public class MxDrawPointEntity : MxDrawEntity
    {
        internal MxDrawPoint pos = MxDrawPoint.P(0, 0);

        public MxDrawPoint Position { get { return pos.Copy(); } set { pos = value.Copy(); } }
        internal override string DxfName { get { return "POINT"; } }
        internal override void Segs(List<Seg> s) { s.Add(new Seg(pos.x, pos.y, pos.x, pos.y)); }
        public override void TransformBy(MxDrawMatrix3d m) { pos.TransformBy(m); }
    }

    /// <summary>a layout viewport: its rectangle on the sheet and the model-space window it shows</summary>
    internal class MxDrawViewport : MxDrawEntity
    {
        internal MxDrawPoint[] sheet, view;

        internal override string DxfName { get { return "VIEWPORT"; } }
        internal override void Segs(List<Seg> s)
        {
            var a = sheet[0]; var b = sheet[1];
            foreach (var q in new[] { new[] { a.x, a.y, b.x, a.y }, new[] { b.x, a.y, b.x, b.y }, new[] { b.x, b.y, a.x, b.y }, new[] { a.x, b.y, a.x, a.y } })
                s.Add(new Seg(q[0], q[1], q[2], q[3]));
        }
        public override void TransformBy(MxDrawMatrix3d m) { foreach (var p in sheet) p.TransformBy(m); }
    }

    public interface IMxDrawBlockTableRecord
    {
        MxDrawBlockTableRecordIterator NewIterator();
        MxDrawBlockReference InsertBlock(double x, double y, string name, double scale = 1, double angle = 0);
    }

    public class MxDrawBlockTableRecord : MxDrawSymbolTableRecord, IMxDrawBlockTableRecord
    {
        internal List<MxDrawEntity> ents = new List<MxDrawEntity>();
        internal MxDrawPoint origin = MxDrawPoint.P(0, 0);
        internal string layout;

        internal override IEnumerable<MxDrawMcDbObject> Children() { return ents; }

        public MxDrawPoint Origin { get { return origin.Copy(); } set { origin = value.Copy(); } }
        public MxDrawBlockTableRecordIterator NewIterator() { return new MxDrawBlockTableRecordIterator(ents.ToList()); }
        public void Close() { }

        /// <summary>adds an entity with the drawing's current layer, colour and text style where it has none</summary>
        internal T AppendEntity<T>(T e) where T : MxDrawEntity
        {
            var d = db?.d;
            if (e.layer == null) e.layer = d != null ? d.curLayer : "0";
            if (d != null && e.color == 256) e.color = d.curColor;
            if (e is MxDrawText t && t.style == null && d != null) t.style = d.curTextStyle;
            if (e is MxDrawDimension dm && dm.dimStyleName == null && d != null) dm.dimStyleName = d.curDimStyle;
            e.owner = this;
            ents.Add(e);
            db?.Register(e);
            return e;
        }

        public MxDrawLine AddLine(double x1, double y1, double x2, double y2)
        {
            return AppendEntity(new MxDrawLine { p1 = MxDrawPoint.P(x1, y1), p2 = MxDrawPoint.P(x2, y2) });
        }

        public MxDrawCircle AddCircle(double x, double y, double r)
        {
            return AppendEntity(new MxDrawCircle { center = MxDrawPoint.P(x, y), radius = r });
        }

        public MxDrawEllipse AddEllipse(double cx, double cy, double majorX, double majorY, double radiusRatio)
        {
            return AppendEntity(new MxDrawEllipse { center = MxDrawPoint.P(cx, cy), ax = majorX, ay = majorY, ratio = radiusRatio });
        }

        public MxDrawText AddText(double x, double y, string text, double height, double rotation,
            MCAD_McHorizontalAlignment hAlign = MCAD_McHorizontalAlignment.mcHorizontalAlignmentLeft, MCAD_McVerticalAlignment vAlign = MCAD_McVerticalAlignment.McVerticalAlignment_kBaseline)
        {
            return AppendEntity(new MxDrawText { pos = MxDrawPoint.P(x, y), align = MxDrawPoint.P(x, y), text = text ?? "", height = height, rotation = rotation, hmode = (int)hAlign, vmode = (int)vAlign });
        }

        public MxDrawPolyline AddPolyline2(MxDrawPoints points, double width = 0)
        {
            var p = new MxDrawPolyline { width = width };
            foreach (var pt in points.pts) p.AddVertexAt(pt);
            return AppendEntity(p);
        }

        public MxDrawPolyline AddLines(MxDrawPoints points) { return AddPolyline2(points); }

        public MxDrawDimAligned AddDimAligned(double x1, double y1, double x2, double y2, double tx, double ty)
        {
            return AppendEntity(new MxDrawDimAligned { x1 = MxDrawPoint.P(x1, y1), x2 = MxDrawPoint.P(x2, y2), dimLine = MxDrawPoint.P(tx, ty) });
        }

        public MxDrawDimAngular AddDimAngular(double cx, double cy, double x1, double y1, double x2, double y2, double ax, double ay)
        {
            return AppendEntity(new MxDrawDimAngular { s1 = MxDrawPoint.P(cx, cy), e1 = MxDrawPoint.P(x1, y1), s2 = MxDrawPoint.P(cx, cy), e2 = MxDrawPoint.P(x2, y2), arc = MxDrawPoint.P(ax, ay) });
        }

        public MxDrawBlockReference InsertBlock(double x, double y, string name, double scale = 1, double angle = 0)
        {
            if (db != null && !db.GetBlockTable().Has(name)) return null;
            return AppendEntity(new MxDrawBlockReference { block = name, pos = MxDrawPoint.P(x, y), sx = scale, sy = scale, sz = scale, rotation = angle });
        }

        public MxDrawEntity AddCloneEntity(long id)
        {
            var e = db?.ObjectIdToObject(id) as MxDrawEntity;
            return e == null ? null : AppendEntity(FileFormat.Clone(e));
        }

        /// <summary>"AddCustomEntity,guid": adds a custom entity and answers its id</summary>
        public MxDrawResbuf GetProp(string name)
        {
            var rb = new MxDrawResbufClass();
            if (name.StartsWith("AddCustomEntity,", StringComparison.Ordinal))
                rb.AddObjectId(AppendEntity(new MxDrawCustomEntity { guid = name.Substring(16) }).id);
            return rb;
        }

        public override void Erase()
        {
            foreach (var e in ents.ToList()) e.Erase();
            if (owner is MxDrawBlockTable bt) bt.recs.Remove(this);
            db?.Unregister(this);
            owner = null;
        }
    }

    public interface IMxDrawBlockTableRecordIterator
    {
        bool Done();
        void Step(bool forward, bool skipErased);
        MxDrawEntity GetEntity();
    }

    public class MxDrawBlockTableRecordIterator : IMxDrawBlockTableRecordIterator
    {
        readonly List<MxDrawEntity> ents;
        int i;
        internal MxDrawBlockTableRecordIterator(List<MxDrawEntity> ents) { this.ents = ents; Skip(); }
        void Skip() { while (i < ents.Count && ents[i].owner == null) i++; }
        /// <summary>
        /// Start and Step ignore forward and skipErased. The iterator only walks forwards and
        /// always skips erased entities, those with no owner. In the control, forward = false steps
        /// backwards.
        /// </summary>
        public void Start(bool forward = true, bool skipErased = true) { i = 0; Skip(); }
        public bool Done() { return i >= ents.Count; }
        public void Step(bool forward = true, bool skipErased = true) { i++; Skip(); }
        public MxDrawEntity GetEntity() { return ents[i]; }
    }

    /// <summary>an entity drawn by the program through DynWorldDraw, holding named values</summary>
    public class MxDrawCustomEntity : MxDrawEntity
    {
        internal string guid;
        internal Dictionary<string, object> values = new Dictionary<string, object>();
        [NonSerialized] internal AxMxDrawXLib.AxMxDrawX ctl;
        [NonSerialized] internal MxDrawPoint lastPoint;

        internal override string DxfName { get { return "CUSTOMENTITY"; } }
        public string Guid { get { return guid; } }
        public bool IsHave(string name) { return values.ContainsKey(name); }
        public void SetPoint(string name, MxDrawPoint pt) { values[name] = pt.Copy(); }
        public MxDrawPoint GetPoint(string name) { return values.TryGetValue(name, out object v) && v is MxDrawPoint p ? p.Copy() : null; }
        public void SetLong(string name, int v) { values[name] = (long)v; }
        public int GetLong(string name) { return values.TryGetValue(name, out object v) ? Convert.ToInt32(v) : 0; }
        public void SetDouble(string name, double v) { values[name] = v; }
        public double GetDouble(string name) { return values.TryGetValue(name, out object v) ? Convert.ToDouble(v) : 0; }
        public void SetString(string name, string v) { values[name] = v; }
        public string GetString(string name) { return values.TryGetValue(name, out object v) ? v as string : null; }
        public void BeginSetValue() { }
        public void EntSetValue() { }

        /// <summary>commits the drag: DynWorldDraw on the control at the last point, drawing into the current space</summary>
        public void Draw()
        {
            var c = ctl ?? AxMxDrawXLib.AxMxDrawX.Current;
            if (c != null && lastPoint != null) c.RaiseDynWorldDraw(this, lastPoint, true);
        }
    }
}
