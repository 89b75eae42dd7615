/*
 * Builds road cross-section profiles from width and slope values, reads section definitions from a
 * JSON file, stores the global set of road segments in a drawing's named-object dictionary, and
 * turns drawing polylines into flat numeric records and back into drawn entities.
 * Paragraph.FromCurve sorts a polyline into a line, arc or polyline record; GetResult flattens
 * that record into a list, FromContent parses the same layout back from text, and CreateCurve
 * redraws it at an offset. Roads.dwgRoads is shared static state: SaveToDwgFile writes it and
 * LoadFromDwgFile replaces it before reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// Cross-section template: types picks the profile shape, A to F are widths, and A1, B1 and C1
    /// are slopes whose defaults are used unless set otherwise.
    /// </summary>
    public class RoadSection
    {
        public int types { get; set; }
        public string name { get; set; }
        public double A { get; set; }
        public double B { get; set; }
        public double C { get; set; }
        public double D { get; set; }
        public double E { get; set; }
        public double F { get; set; }
        /// <summary> 路槽左侧坡度1 </summary>
        public double A1 = 0.02;
        /// <summary> 路槽左侧坡度2 </summary>
        public double B1 = 0.015;
        /// <summary> 路槽右侧侧坡度1 </summary>
        public double C1 = 0.015;
        /// <summary>
        /// Returns profile vertices in the YZ plane (x is always 0), with y as the lateral offset,
        /// symmetric about y = 0, and z as height; types 1 gives 13 points, types 2 gives 11, and
        /// any other value gives an empty list.
        /// </summary>
        public List<devDept.Geometry.Point3D> getSectionPoint()
        {
            List<devDept.Geometry.Point3D> pts = new List<devDept.Geometry.Point3D>();
            // Profile 1 runs outward from a centre strip of width F through E, D, C, B and A on
            // each side, with each step adding one more width to the running offset.
            if (types == 1)
            {
                // Each rise is tan(asin(slope)) times a width. With A1 = 0.02 and A = 3 the rise
                // is about 0.0200040 × 3 ≈ 0.0600.
                double Left0 = Math.Tan(Math.Asin(A1)) * A;
                double Right1 = Math.Tan(Math.Asin(B1)) * C;
                double Right0 = Math.Tan(Math.Asin(C1)) * E;
                // Outer left edge. For example, with A=1, B=0.5, C=3, D=0.5, E=3.5 and F=2 this
                // gives y = -(1+0.5+3+0.5+3.5+1) = -9.5, at height Left0.
                var y = -(A + B + C + D + E + F / 2);
                var z = Left0;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                // The B and C boundaries sit at height 0, so the profile drops by Left0 across the
                // outer A segment.
                y = -(B + C + D + E + F / 2);
                z = 0;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                y = -(C + D + E + F / 2);
                z = 0;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                // The D segment is raised to Right1, which comes from width C and slope B1.
                y = -(D + E + F / 2);
                z = Right1;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                y = -(E + F / 2);
                z = Right1;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                // From the edge of the centre strip to its far edge, including y = 0, the height
                // is Right1 + Right0, the highest level of this profile.
                y = -(F / 2);
                z = Right1 + Right0;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                y = 0;
                z = Right1 + Right0;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                y = (F / 2);
                z = Right1 + Right0;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                // The right half mirrors the left half point for point, with y reversed and the
                // same heights, ending at +9.5 in the example above.
                y = E + F / 2;
                z = Right1;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                y = D + E + F / 2;
                z = Right1;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                y = C + D + E + F / 2;
                z = 0;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                y = B + C + D + E + F / 2;
                z = 0;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));

                y = A + B + C + D + E + F / 2;
                z = Left0;
                pts.Add(new devDept.Geometry.Point3D(0, y, z));
            }
            else if (types == 2)
            {
                //left0
                double left0 = Math.Tan(Math.Asin(A1)) * B;
                // Profile 2 gets its centre rise from half of width E at slope B1, and its outer
                // rise from width B at slope A1 instead of width A.
                double right0 = Math.Tan(Math.Asin(B1)) * E / 2;
                //pt1
                {
                    var y = -(A + B + C + D + E * 0.5);
                    var z = left0;
                    pts.Add(new devDept.Geometry.Point3D(0, y, z));
                }
                //pt2 |\
                {
                    var y = -(B + C + D + E * 0.5);
                    var z = left0;
                    pts.Add(new devDept.Geometry.Point3D(0, y, z));
                }
                //pt3 |  |
                {
                    var y = -(C + D + E * 0.5);
                    // The C and D segments lie at height 0 on both sides. Only the single crown
                    // point at y = 0 is raised.
                    var z = 0;
                    pts.Add(new devDept.Geometry.Point3D(0, y, z));
                }
                //pt4
                {
                    var y = -(D + E * 0.5);
                    var z = 0;
                    pts.Add(new devDept.Geometry.Point3D(0, y, z));
                }
                //pt5
                {
                    var y = -(0.5 * E);
                    var z = 0;
                    pts.Add(new devDept.Geometry.Point3D(0, y, z));
                }
                //pt6
                {
                    // Crown point, raised by right0 between the two edges of E, which sit at
                    // height 0.
                    var y = 0;
                    var z = right0;
                    pts.Add(new devDept.Geometry.Point3D(0, y, z));
                }
                //pt7
                {
                    var y = E * 0.5;
                    var z = 0;
                    pts.Add(new devDept.Geometry.Point3D(0, y, z));
                }
                //pt8
                {
                    var y = D + E * 0.5;
                    var z = 0;
                    pts.Add(new devDept.Geometry.Point3D(0, y, z));
                }
                //pt9
                {
                    var y = C + D + E * 0.5;
                    var z = 0;
                    pts.Add(new devDept.Geometry.Point3D(0, y, z));
                }
                //pt10
                {
                    var y = B + C + D + E * 0.5;
                    var z = left0;
                    pts.Add(new devDept.Geometry.Point3D(0, y, z));
                }
                //pt11
                {
                    var y = A + B + C + D + E * 0.5;
                    var z = left0;
                    pts.Add(new devDept.Geometry.Point3D(0, y, z));
                }
            }
            // Callers get an empty list for any types value other than 1 or 2, not null.
            return pts;
        }
    }
    /// <summary>
    /// Holds the RoadSection templates read from a JSON file next to the executable. Construction
    /// loads them at once.
    /// </summary>
    public class DefineRoadSection
    {
        public DefineRoadSection()
        {
            // Creating an instance reads the file, so a missing file leaves Sections empty instead
            // of failing.
            Load(Application.StartupPath + "\\Road3Dsections.json");
        }
        /// <summary>Road截面数组</summary>
        public List<RoadSection> Sections { get; set; }
        /// <summary>加载Sections</summary>
        public void Load(string path)
        {
            string path1 = path;
            // An empty path falls back to the same default file the constructor uses. A null path
            // does not match "" and is passed on as is.
            if (path1 == "")
                path1 = Application.StartupPath + "\\Road3Dsections.json";
            if (System.IO.File.Exists(path1))
            {
                string jsonCode = System.IO.File.ReadAllText(path1);
                // The file is expected to hold a JSON array of RoadSection objects, matched by
                // property name.
                var res = Newtonsoft.Json.JsonConvert.DeserializeObject<List<RoadSection>>(jsonCode);
                this.Sections = res;
            }
            else
                this.Sections = new List<RoadSection>();
        }
        /// <summary>
        /// Returns the first section whose types equals type, or null if none matches. When several
        /// share a type, only the earliest in file order is used.
        /// </summary>
        public RoadSection Get(int type)
        {
            var res = Sections.Where(x => x.types == type).ToList();
            if (res.Count == 0) return null;
            return res[0];
        }
    }
    /// <summary>
    /// Holds the road segments of the current drawing. The static dwgRoads instance is the one that
    /// saving writes and loading replaces.
    /// </summary>
    public class Roads
    {
        //全局Roads
        public static Roads dwgRoads = new Roads();
        /// <summary>
        /// 路段
        /// </summary>
        public List<RoadZD> RoadZDs = new List<RoadZD>();
        /// <summary>
        /// Describes a cross-section at position Loc by its component widths from left edge to
        /// right edge and by the plane it lies in.
        /// </summary>
        public class Road_Section
        {
            public double Loc { get; set; }
            /// <summary>
            /// 路基宽
            /// </summary>
            public double W { get; set; }
            /// <summary>
            /// 截面左边线宽度
            /// </summary>
            public double wL1 { get; set; }
            /// <summary>
            /// 截面左路肩宽度
            /// </summary>
            public double wL2 { get; set; }
            /// <summary>
            /// 截面左硬路肩宽度
            /// </summary>
            public double wL3 { get; set; }
            /// <summary>
            /// 左路面宽度
            /// </summary>
            public double wLm { get; set; }
            /// <summary>
            /// 左路缘带宽度
            /// </summary>
            public double wLc1 { get; set; }
            /// <summary>
            /// 右路缘带宽度
            /// </summary>
            public double wRc1 { get; set; }
            /// <summary>
            /// 分隔带宽度
            /// </summary>
            public double wc { get; set; }
            /// <summary>
            /// 右路面宽度
            /// </summary>
            public double wRm { get; set; }
            /// <summary>
            /// 右硬路肩宽度
            /// </summary>
            public double wR3 { get; set; }
            /// <summary>
            /// 右路肩宽度
            /// </summary>
            public double wR2 { get; set; }
            /// <summary>
            /// 右边坡宽度
            /// </summary>
            public double wR1 { get; set; }
            /// <summary>
            /// 断面
            /// </summary>
            public devDept.Geometry.Plane pl { get; set; }
        }
        #region Save and load
        /// <summary>
        /// Writes every RoadZD in dwgRoads into a "MRY_LOAD" dictionary under the drawing's named
        /// objects. It returns false as soon as a child dictionary cannot be created or a segment
        /// fails to save.
        /// </summary>
        public static bool SaveToDwgFile(AxMxDrawXLib.AxMxDrawX mxdraw)
        {
            var cad = mxdraw as AxMxDrawXLib.AxMxDrawX;
            var mxdraw1 = cad.GetDatabase() as MxDrawXLib.MxDrawDatabase;
            // Removing the old entry first means segments deleted since the last save do not
            // survive in the drawing.
            mxdraw1.GetNamedObjectsDictionary().Remove("MRY_LOAD");
            // The add result is cast to a dictionary, so a null here means the dictionary was not
            // created, and nothing is written.
            var dicLoad = mxdraw1.GetNamedObjectsDictionary().AddObject("MRY_LOAD", "McDbDictionary") as MxDrawXLib.MxDrawDictionary;
            if (dicLoad == null)
                return false;
            foreach (var RoadZD in dwgRoads.RoadZDs)
            {
                // Each segment gets its own child dictionary keyed by its hash code as text. The
                // keys only need to be distinct within this save.
                var dicTemp = dicLoad.AddObject(RoadZD.GetHashCode().ToString(), "McDbDictionary") as MxDrawXLib.MxDrawDictionary;
                if (dicTemp == null)
                    return false;
                // On failure the method returns at once, and the child dictionaries written so far
                // stay in the drawing.
                if (!RoadZD.Save(dicTemp))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 从图纸中读路设计
        /// </summary>
        /// <param name="cad"></param>
        /// <returns></returns>
        public static bool LoadFromDwgFile(AxMxDrawXLib.AxMxDrawX mxdraw)
        {
            // The global set is replaced before anything is read, so a drawing without road data,
            // or a failed load, leaves dwgRoads empty or partly filled instead of keeping the
            // earlier roads.
            dwgRoads = new Roads();
            var cad = mxdraw as AxMxDrawXLib.AxMxDrawX;
            MxDrawXLib.MxDrawDictionary dicLoad = (cad.GetDatabase() as MxDrawXLib.MxDrawDatabase).GetNamedObjectsDictionary().GetAt("MRY_LOAD", false) as MxDrawXLib.MxDrawDictionary;
            // No "MRY_LOAD" entry means the drawing has no roads. That counts as a successful load
            // of zero segments.
            if (dicLoad == null)
                return true;
            //Pipe管线:储存起地址
            Dictionary<Pipe, string> dcTemp = new Dictionary<Pipe, string>();
            // Walks each entry of the saved dictionary. Entries that are not dictionaries are
            // skipped without error.
            for (var it = dicLoad.NewIterator(); !it.Done(); it.Step())
            {
                var dic = it.GetObject() as MxDrawXLib.MxDrawDictionary;
                if (dic == null)
                    continue;
                // The same dcTemp map is passed to every segment's Load, so entries added while
                // loading one segment can be seen by the segments loaded after it.
                RoadZD road = new RoadZD();
                if (!road.Load(dic, dcTemp))
                    return false;
                dwgRoads.RoadZDs.Add(road);
            }
            return true;
        }

        #endregion
    }
    /// <summary>
    /// 段落
    /// </summary>
    public class Paragraph
    {
        /// <summary>
        /// Every curve drawn back from a Paragraph gets this colour.
        /// </summary>
        private static MxDrawXLib.MCAD_COLOR CurveColor = MxDrawXLib.MCAD_COLOR.mcCyan;
        /// <summary>
        /// 图元
        /// </summary>
        public MxDrawXLib.MxDrawCurve Curve { get; set; }
        /// <summary>
        /// 搜索起点
        /// </summary>
        public MxDrawXLib.MxDrawPoint SearchStartPoint { get; set; }
        /// <summary>
        /// 起始里程
        /// </summary>
        public double StartMile { get; set; }
        /// <summary>
        /// 终止里程
        /// </summary>
        public double EndMile { get; set; }
        /// <summary>
        /// 标识
        /// </summary>
        public EntityMark Mark { get; set; }
        /// <summary>
        /// 坐标值等数值
        /// </summary>
        internal List<double> Values { get; set; }
        /// <summary>
        /// Values is created lazily, so every Add path calls this first. A Paragraph that never had
        /// a value added has Values still null.
        /// </summary>
        protected void InitValues()
        {
            if (Values == null)
                Values = new List<double>();
        }
        /// <summary>
        /// 添加值
        /// </summary>
        /// <param name="value"></param>
        public void Add(double value)
        {
            InitValues();
            Values.Add(value);
        }
        /// <summary>
        /// 添加一组值
        /// </summary>
        /// <param name="values"></param>
        public void Add(params double[] values)
        {
            InitValues();
            Values.AddRange(values);
        }
        /// <summary>
        /// 添加坐标点
        /// </summary>
        /// <param name="pt"></param>
        public void AddPoint(MxDrawXLib.MxDrawPoint pt)
        {
            // Only x and y are kept, so any z coordinate of the point is dropped.
            InitValues();
            Values.Add(pt.x);
            Values.Add(pt.y);
        }
        /// <summary>
        /// 获取存储的格式。图元数据的存储格式为：[数据类型] [坐标1] [坐标2] ... [长度] 起始里程 终止里程
        /// </summary>
        /// <returns></returns>
        public List<object> GetResult()
        {
            // Layout: mark as int, then Values (coordinates followed by the length, as the From*
            // builders add it), then StartMile and EndMile. FromContent expects the same order,
            // with length, start mile and end mile as the last three fields.
            List<object> vs = new List<object>() { (int)Mark };
            vs.AddRange(Values.Select(v => (object)v));
            vs.Add(StartMile);
            vs.Add(EndMile);
            return vs;
        }
        /// <summary>
        /// 从实体类型与数据来分析
        /// </summary>
        /// <param name="mark"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static Paragraph FromEntity(EntityMark mark, params double[] values)
        {
            // The values are copied in as given, so callers must follow the
            // coordinates-then-length layout themselves.
            Paragraph p = new Paragraph() { Mark = mark };
            p.Add(values);
            return p;
        }
        /// <summary>
        /// 从线段分析
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static Paragraph FromLine(MxDrawXLib.MxDrawPolyline line)
        {
            // Line record: start x, y, end x, y and the curve length, which is 5 values.
            var p1 = line.GetStartPoint();
            var p2 = line.GetEndPoint();
            Paragraph para = new Paragraph() { Curve = line, Mark = EntityMark.Line };
            para.AddPoint(p1);
            para.AddPoint(p2);
            line.GetLength(out double len);
            para.Add(len);
            return para;
        }
        /// <summary>
        /// 从线段分析
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static Paragraph FromLine(MxDrawXLib.MxDrawPolyline line, MxDrawXLib.MxDrawPoint p1, MxDrawXLib.MxDrawPoint p2)
        {
            Paragraph para = new Paragraph() { Curve = line, Mark = EntityMark.Line };
            para.AddPoint(p1);
            para.AddPoint(p2);
            // The length is the straight distance between the two given points, not the length of
            // the whole polyline.
            para.Add(p1.DistanceTo(p2));
            return para;
        }
        /// <summary>
        /// 从复合线分析
        /// </summary>
        /// <param name="polyLine"></param>
        /// <returns></returns>
        public static Paragraph FromPolyLine(MxDrawXLib.MxDrawPolyline polyLine)
        {
            // Records every vertex in order and then the full length. Bulges are not stored, so
            // curved spans are redrawn as straight segments.
            Paragraph para = new Paragraph() { Curve = polyLine, Mark = EntityMark.PolyLine };
            for (int i = 0; i < polyLine.NumVerts; i++) //分析顶点
            {
                var pt = polyLine.GetPointAt(i);
                para.AddPoint(pt);
            }
            polyLine.GetLength(out double len);
            para.Add(len);
            return para;
        }
        /// <summary>
        /// 从复合线分析
        /// </summary>
        /// <param name="polyLine"></param>
        /// <returns></returns>
        public static Paragraph FromPolyLine(MxDrawXLib.MxDrawPolyline polyLine, MxDrawXLib.MxDrawPoint p1, MxDrawXLib.MxDrawPoint p2)
        {
            // Builds a record for the part of polyLine between p1 and p2, in the direction from p1
            // to p2, with both end points included even when they are not vertices.
            Paragraph para = new Paragraph() { Curve = polyLine, Mark = EntityMark.PolyLine };
            //分析参数
            double param1 = polyLine.GetParamAtPoint2(p1);
            double param2 = polyLine.GetParamAtPoint2(p2);
            para.AddPoint(p1);
            // Vertices are kept only when their parameter lies strictly between the two end
            // parameters. For example, with vertex parameters 0, 1, 2 and 3, p1 at 0.5 and p2 at
            // 2.5, vertices 1 and 2 are added in that order.
            if (param1 < param2)
            {
                for (int i = 0; i < polyLine.NumVerts; i++) //分析顶点
                {
                    var pt = polyLine.GetPointAt(i);
                    var param = polyLine.GetParamAtPoint2(pt);
                    if (param > param1 && param < param2)
                        para.AddPoint(pt);
                }
            }
            else
            {
                // When p1 lies later along the curve, the vertices are scanned backwards, so p1 =
                // 2.5 and p2 = 0.5 give vertices 2 and then 1, keeping the record oriented from p1
                // to p2.
                for (int i = polyLine.NumVerts - 1; i >= 0; i--)
                {
                    var pt = polyLine.GetPointAt(i);
                    var param = polyLine.GetParamAtPoint2(pt);
                    if (param < param1 && param > param2)
                        para.AddPoint(pt);
                }
            }
            para.AddPoint(p2);
            double d1, d2, len;
            // The length is the gap between the two arc-length positions, so it is the same
            // whichever way the span runs.
            d1 = polyLine.GetDistAtPoint2(p1);
            d2 = polyLine.GetDistAtPoint2(p2);
            len = Math.Abs(d1 - d2);
            para.Add(len);
            return para;
        }
        /// <summary>
        /// 从弧线分析
        /// </summary>
        /// <param name="arc"></param>
        /// <returns></returns>
        public static Paragraph FromArc(MxDrawXLib.MxDrawPolyline arc)
        {
            // Arc record: start, mid-curve point, end, centre (8 values) and the length. CreateArc
            // depends on this order.
            arc.GetLength(out double len);
            var p1 = arc.GetStartPoint();
            var p2 = arc.GetEndPoint();
            // Half the curve length gives a point in the middle of the arc, which together with
            // the end points fixes the circle.
            var p3 = arc.GetPointAtDist2(len / 2);
            // CadUtility.GetArcCenter gets the start, middle and end points in that order.
            var p0 = CadUtility.GetArcCenter(p1, p3, p2);
            Paragraph para = new Paragraph() { Curve = arc, Mark = EntityMark.Arc };
            para.AddPoint(p1);
            para.AddPoint(p3);
            para.AddPoint(p2);
            para.AddPoint(p0);
            para.Add(len);
            return para;
        }
        /// <summary>
        /// 从弧线分析
        /// </summary>
        /// <param name="arc"></param>
        /// <returns></returns>
        public static Paragraph FromArc(MxDrawXLib.MxDrawPolyline arc, MxDrawXLib.MxDrawPoint p1, MxDrawXLib.MxDrawPoint p2)
        {
            // The centre comes from the whole arc, while the stored points and length cover only
            // the span from p1 to p2.
            arc.GetLength(out double len);
            var p = arc.GetStartPoint();
            var p0 = arc.GetEndPoint();
            var p1b = arc.GetPointAtDist2(len / 2);
            var c = CadUtility.GetArcCenter(p, p1b, p0);
            //求半弧长
            double dp1 = arc.GetDistAtPoint2(p1);
            double dp2 = arc.GetDistAtPoint2(p2);
            // The mid point of the span sits at the average of the two arc-length positions. With
            // dp1 = 2 and dp2 = 8, len0 = 5 and len1 = 6.
            double len0 = (dp1 + dp2) / 2;
            double len1 = Math.Abs(dp1 - dp2);
            //求半弧上的点
            var p3 = arc.GetPointAtDist2(len0);
            Paragraph para = new Paragraph() { Curve = arc, Mark = EntityMark.Arc };
            para.AddPoint(p1);
            para.AddPoint(p3);
            para.AddPoint(p2);
            para.AddPoint(c);
            para.Add(len1);
            return para;
        }
        /// <summary>
        /// 从图元分析
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static Paragraph FromCurve(MxDrawXLib.MxDrawCurve curve)
        {
            // Only polylines are handled; any other curve type gives null.
            if (!(curve is MxDrawXLib.MxDrawPolyline polyLine))
                return null;
            // More than two vertices always makes a polyline record, even if some spans are
            // bulged.
            int vc = polyLine.NumVerts;
            if (vc > 2)
                return FromPolyLine(polyLine);
            if (vc != 2)
                return null;
            else
            {
                // A two-vertex polyline counts as straight when both bulges are below 0.001 in
                // absolute value; otherwise it becomes an arc. Zero or one vertex gives null.
                if (Math.Max(Math.Abs(polyLine.GetBulgeAt(0)), Math.Abs(polyLine.GetBulgeAt(1))) < 0.001)
                    return FromLine(polyLine);
                else return FromArc(polyLine);
            }
        }
        /// <summary>
        /// 从图元分析
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static Paragraph FromCurve(MxDrawXLib.MxDrawCurve curve, MxDrawXLib.MxDrawPoint searchStartPoint, MxDrawXLib.MxDrawPoint searchEndPoint)
        {
            // Same sorting as the one-argument FromCurve, but the record covers only the span
            // between the two search points.
            if (!(curve is MxDrawXLib.MxDrawPolyline polyLine))
                return null;
            // The search points are first replaced by their closest points on the polyline, so the
            // record's end points lie on the curve.
            var vp1 = polyLine.GetClosestPointTo2(searchStartPoint, false);
            var vp2 = polyLine.GetClosestPointTo2(searchEndPoint, false);
            int vc = polyLine.NumVerts;
            if (vc > 2)
                return FromPolyLine(polyLine, vp1, vp2);
            if (vc != 2)
                return null;
            else
            {
                if (Math.Abs(Math.Max(Math.Abs(polyLine.GetBulgeAt(0)), Math.Abs(polyLine.GetBulgeAt(1)))) < 0.001)
                    return FromLine(polyLine, vp1, vp2);
                else return FromArc(polyLine, vp1, vp2);
            }
        }
        /// <summary>
        /// 从内容中识别
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static Paragraph FromContent(string content)
        {
            // Parses the GetResult layout from text. It needs at least 8 fields: the mark, at
            // least 4 values, the length, the start mile and the end mile.
            if (string.IsNullOrEmpty(content))
                return null;
            // Both spaces and commas separate fields, so ", " or a double space makes an empty
            // field. That field counts toward the minimum and, failing to parse, becomes a value
            // of 0.
            string[] strvs = content.Split(new char[] { ' ', ',' });
            // For example, "1 0 0 10 0 10 100 110" has exactly 8 fields: mark 1, coordinates 0, 0,
            // 10, 0, length 10, start mile 100 and end mile 110.
            if (strvs.Length < 8)
                return null;
            int mark;
            if (!int.TryParse(strvs[0], out mark))
                return null;
            double len;
            double endMile, startMile;
            // A failed double.TryParse leaves 0, so bad trailing fields give miles or a length of
            // 0 rather than a null result. Only a bad mark rejects the text.
            double.TryParse(strvs[strvs.Length - 1], out endMile);
            double.TryParse(strvs[strvs.Length - 2], out startMile);
            double.TryParse(strvs[strvs.Length - 3], out len);

            Paragraph p = new Paragraph() { Mark = (EntityMark)mark, StartMile = startMile, EndMile = endMile };
            // Fields 1 up to the fourth from the end are the coordinates. The length is added
            // after them so Values keeps the same layout the From* builders produce.
            for (int i = 1; i < strvs.Length - 3; i++)
            {
                double d;
                double.TryParse(strvs[i], out d);
                p.Add(d);
            }
            p.Add(len);
            return p;
        }
        /// <summary>
        /// 创建图元
        /// </summary>
        /// <param name="cad"></param>
        /// <param name="offsetVec"></param>
        /// <returns></returns>
        public MxDrawXLib.MxDrawCurve CreateCurve(AxMxDrawXLib.AxMxDrawX cad, MxDrawXLib.MxDrawVector3d offsetVec)
        {
            // Redraws the record according to its mark. Any mark other than line, arc or polyline
            // gives null.
            switch (this.Mark)
            {
                case EntityMark.Line: return CreateLine(cad, offsetVec);
                case EntityMark.Arc: return CreateArc(cad, offsetVec);
                case EntityMark.PolyLine: return CreatePolyLine(cad, offsetVec);
                default: break;
            }
            return null;
        }
        public MxDrawXLib.MxDrawCurve CreateLine(AxMxDrawXLib.AxMxDrawX cad, MxDrawXLib.MxDrawVector3d offsetVec)
        {
            // Uses only the first two stored points. The length that follows them is ignored.
            if (Values.Count < 4)
                return null;
            double x1 = Values[0] + offsetVec.x,
                    y1 = Values[1] + offsetVec.y,
                    x2 = Values[2] + offsetVec.x,
                    y2 = Values[3] + offsetVec.y;

            // The offset moves both points in x and y. Its z part is not used.
            MxDrawXLib.MxDrawPolyline line = new MxDrawXLib.MxDrawPolylineClass() { colorIndex = CurveColor };
            line.AddVertexAt(new MxDrawXLib.MxDrawPointClass() { x = x1, y = y1 }, 0, -1, -1);
            line.AddVertexAt(new MxDrawXLib.MxDrawPointClass() { x = x2, y = y2 }, 0, -1, -1);
            MxDrawXLib.MxDrawCurve curve = line;
            // The new polyline is added to the drawing before it is returned to the caller.
            cad.DrawEntity(curve);
            return curve;
        }
        public MxDrawXLib.MxDrawCurve CreateArc(AxMxDrawXLib.AxMxDrawX cad, MxDrawXLib.MxDrawVector3d offsetVec)
        {
            // Needs start, mid and end points plus the centre, in the order FromArc stores them.
            if (Values.Count < 8)
                return null;
            var p1 = new MxDrawXLib.MxDrawPointClass() { x = Values[0] + offsetVec.x, y = Values[1] + offsetVec.y };
            var p2 = new MxDrawXLib.MxDrawPointClass() { x = Values[2] + offsetVec.x, y = Values[3] + offsetVec.y };
            var p3 = new MxDrawXLib.MxDrawPointClass() { x = Values[4] + offsetVec.x, y = Values[5] + offsetVec.y };
            var p0 = new MxDrawXLib.MxDrawPointClass() { x = Values[6] + offsetVec.x, y = Values[7] + offsetVec.y };
            // The arc is drawn through its start, middle and end points. The stored centre is read
            // but not passed to DrawArc2.
            long arcId = cad.DrawArc2(p1.x, p1.y, p2.x, p2.y, p3.x, p3.y);
            // DrawArc2 returns an object id, so the entity is fetched from the database by that id
            // to set its colour. If the lookup fails, the result is null.
            MxDrawXLib.MxDrawCurve arc = (cad.GetDatabase() as MxDrawXLib.MxDrawDatabase).ObjectIdToObject(arcId) as MxDrawXLib.MxDrawCurve;
            if (arc == null)
                return null;
            arc.colorIndex = CurveColor;
            return arc;
        }
        public MxDrawXLib.MxDrawCurve CreatePolyLine(AxMxDrawXLib.AxMxDrawX cad, MxDrawXLib.MxDrawVector3d offsetVec)
        {
            // At least two points are required; a null Values list also gives null.
            if (Values == null || Values.Count < 4)
                return null;
            var polyLine = new MxDrawXLib.MxDrawPolylineClass() { colorIndex = CurveColor };
            // Reads x, y pairs while a full pair remains, which skips the odd trailing length. For
            // example, 3 vertices give 7 values; i takes 0, 2 and 4, and stops at 6.
            for (int i = 0; i < Values.Count - 1; i += 2)
            {
                double x = Values[i] + offsetVec.x, y = Values[i + 1] + offsetVec.y;
                var pt = new MxDrawXLib.MxDrawPointClass() { x = x, y = y };
                polyLine.AddVertexAt(pt, 0, -1, -1);
            }
            var curve = polyLine as MxDrawXLib.MxDrawCurve;
            // Every vertex gets a bulge of 0, so the redrawn polyline is made only of straight
            // segments.
            cad.DrawEntity(curve);
            return curve;
        }
    }
}
