/*
 * Builds an Eyeshot 3D scene from the current MxDraw drawing space. Show walks the space once and
 * sorts block references and polylines into lists by block name, layer and closedness. It then
 * triangulates the GC200 elevation points into a half-transparent ground mesh and keeps those
 * points in g_Pts. Later height lookups through GetZ_by_XY and GetZ_by_XY_Depth average the three
 * nearest elevation points, so g_Pts must be filled first. Show then starts an asynchronous OBJ
 * read; when it completes, view3d_WorkCompleted wraps the loaded entities in a block and places
 * one scaled, rotated instance at each GC170 reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MxDrawXLib;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using devDept.Eyeshot.Triangulation;
using devDept.Eyeshot.Translators;

namespace RaldaVel
{
    class Demo3D
    {
        /// <summary>
        /// Show fills this with GC170 block references, and view3d_WorkCompleted reads it once the
        /// tree model has loaded, so Show must run before that event fires.
        /// </summary>
        public List<MxDrawBlockReference> glst_tree;

        /// <summary>
        /// Holds the ground elevation points built by Show. Every height lookup searches this
        /// array, so it needs at least three points before GetZ_by_XY or GetZ_by_XY_Depth are
        /// called.
        /// </summary>
        public Point3D[] g_Pts;
        protected AxMxDrawXLib.AxMxDrawX mxDrawX;
        protected devDept.Eyeshot.Model view3d;
        public Demo3D(AxMxDrawXLib.AxMxDrawX ctrl, devDept.Eyeshot.Model view)
        {
            mxDrawX = ctrl;
            view3d = view;
            // Subscribed once, here in the constructor. The handler reacts to any completed
            // ReadFileAsync work unit on this model, not only the one that Show starts.
            view3d.WorkCompleted += view3d_WorkCompleted;
        }

        public void Show()
        {
            // Reads from the working database and its current space, so the result depends on
            // which space is current when Show runs.
            MxDrawApplicationClass mxdraw_app = new MxDrawApplicationClass();
            MxDrawDatabase mxDraw_database = mxdraw_app.WorkingDatabase();
            MxDrawBlockTableRecord record = mxDraw_database.CurrentSpace();
            MxDrawBlockTableRecordIterator iterator = record.NewIterator();
            if (iterator == null)
            {
                return;
            }

            devDept.Eyeshot.Triangulation.Delaunay cDlny;
            List<MxDrawBlockReference> lst_ele_pts = new List<MxDrawBlockReference>();
            glst_tree = new List<MxDrawBlockReference>();
            List<MxDrawPolyline> lst_home_bj = new List<MxDrawPolyline>();
            List<MxDrawPolyline> lst_wall = new List<MxDrawPolyline>();
            List<MxDrawPolyline> lst_ql = new List<MxDrawPolyline>();
            List<MxDrawPolyline> lst_byrq = new List<MxDrawPolyline>();
            List<MxDrawPolyline> lst_dyrq = new List<MxDrawPolyline>();
            List<MxDrawPolyline> lst_tx = new List<MxDrawPolyline>();
            List<MxDrawPolyline> lst_dl = new List<MxDrawPolyline>();

            while (!iterator.Done())
            {
                MxDrawEntity entity = iterator.GetEntity();
                if (entity != null)
                {
                    if (entity is MxDrawBlockReference)
                    {
                        MxDrawBlockReference ref1 = (MxDrawBlockReference)entity;
                        // Only references named exactly GC200 or GC170 are kept; every other block
                        // is skipped.
                        if (ref1.GetBlockName() == "GC200")
                        {
                            lst_ele_pts.Add(ref1);
                        }
                        if (ref1.GetBlockName() == "GC170")
                        {
                            glst_tree.Add(ref1);
                        }
                    }

                    if (entity is MxDrawPolyline)
                    {
                        // Closed and open JMD polylines go to separate lists. Only the open ones
                        // are extruded as walls further down.
                        if (entity.Layer == ("JMD"))
                        {
                            MxDrawPolyline Polyline = (MxDrawPolyline)entity;
                            if (Polyline.IsClosed())
                                lst_home_bj.Add(Polyline);
                            else
                                lst_wall.Add(Polyline);
                        }
                        if (entity.Layer == ("DLSS")) //道路散水
                        {
                            lst_ql.Add(((MxDrawPolyline)entity));
                        }
                        if (entity.Layer == ("超高压燃气管线")) //超高压燃气管线
                        {
                            lst_byrq.Add(((MxDrawPolyline)entity));
                        }
                        if (entity.Layer == ("通讯管线"))// 通讯管线
                        {
                            lst_tx.Add(((MxDrawPolyline)entity));
                        }
                        if (entity.Layer == ("电力管线"))//电力管线
                        {
                            lst_dl.Add(((MxDrawPolyline)entity));
                        }
                        if (entity.Layer == ("低压燃气管线"))//低压燃气管线
                        {
                            lst_dyrq.Add(((MxDrawPolyline)entity));
                        }
                    }
                }
                iterator.Step(true, false);
            }
            #region 显示地面

            g_Pts = new Point3D[lst_ele_pts.Count];
            for (int i = 0; i < lst_ele_pts.Count; i++)
            {
                MxDrawBlockReference ref1 = lst_ele_pts[i];
                Point3D p1 = new Point3D();
                // With an attribute, X and Y come from the insertion point and Z comes from the
                // first attribute's text. Text that fails to parse, or that parses to 0.001 or
                // less, leaves Z at 0. Without attributes, the insertion point's own Z is used.
                // Example: "12.5" gives Z 12.5, and "-3" gives 0.
                if (ref1.AttributeCount >= 1) //读取属性
                {
                    p1.X = ref1.Position.x;
                    p1.Y = ref1.Position.y;
                    MxDrawAttribute att1 = ref1.AttributeItem(0);

                    double val = 0;
                    double.TryParse(att1.TextString, out val);
                    if (val > 0.001)
                    {
                        // Parses again the same text that TryParse has already accepted, so the
                        // result equals val.
                        p1.Z = System.Convert.ToDouble(att1.TextString);
                    }
                }
                else
                {
                    p1.X = ref1.Position.x;
                    p1.Y = ref1.Position.y;
                    p1.Z = ref1.Position.z;
                }
                g_Pts[i] = p1;
            }
            // Triangulates all elevation points. The resulting mesh is drawn light green with
            // alpha 127 out of 255, which makes it half-transparent.
            cDlny = new devDept.Eyeshot.Triangulation.Delaunay(g_Pts);

            Point3D[] cPnts;
            devDept.Geometry.IndexTriangle[] cTris;
            cDlny.Triangulate(out cPnts, out cTris);

            devDept.Eyeshot.Entities.Mesh cMsh = new devDept.Eyeshot.Entities.Mesh(cPnts, cTris);
            cMsh.EdgeStyle = devDept.Eyeshot.Entities.Mesh.edgeStyleType.Sharp;
            view3d.Entities.Add(cMsh, 0, System.Drawing.Color.FromArgb(127, System.Drawing.Color.LightGreen));
            #endregion

            #region 管线显示
            // Each call passes the outer diameter rDo and the burial depth rDepth. Draw3D_Pipe
            // subtracts the depth from the interpolated ground height at every vertex; for
            // example, ground 10.0 with rDepth 2 gives a pipe Z of 8.0.
            Draw3D_Pipe(path: lst_byrq, rDo: 0.329, rDepth: 2, cur_color: System.Drawing.Color.Red);
            Draw3D_Pipe(path: lst_dyrq, rDo: 0.273, rDepth: 1.5, cur_color: System.Drawing.Color.Purple);
            Draw3D_Pipe(path: lst_tx, rDo: 0.114, rDepth: 1.75, cur_color: System.Drawing.Color.DarkGreen);
            Draw3D_Pipe(path: lst_dl, rDo: 0.357, rDepth: 2.10, cur_color: System.Drawing.Color.Yellow);
            #endregion

            #region 道路显示


            foreach (MxDrawPolyline Doline in lst_home_bj)
            {
                List<MxDrawPoint> lst_st_pipe_pts = new List<MxDrawPoint>();
                bool isEnd = false;
                int index = 0;
                // Vertices are read by increasing index until GetPointAt returns null, which marks
                // the end of the polyline.
                while (!isEnd)
                {
                    MxDrawPoint pt = Doline.GetPointAt(index);
                    if (pt == null)
                    {
                        isEnd = true;
                        continue;
                    }
                    else
                    {
                        if (pt != null)
                        {
                            lst_st_pipe_pts.Add(pt);
                        }
                    }
                    index++;
                }
                // Repeats the first vertex so the ring is closed. A polyline with no vertices
                // would make the [0] index throw.
                lst_st_pipe_pts.Add(lst_st_pipe_pts[0]);
                Point3D fitst_pt = new Point3D();
                fitst_pt.X = lst_st_pipe_pts[0].x;
                fitst_pt.Y = lst_st_pipe_pts[0].y;
                fitst_pt.Z = GetZ_by_XY(g_Pts.ToList(), lst_st_pipe_pts[0].x, lst_st_pipe_pts[0].y);
                Point2D[] pts2 = new Point2D[lst_st_pipe_pts.Count];
                for (int i = 0; i < lst_st_pipe_pts.Count; i++)
                {

                    Point2D s1 = new Point2D();
                    s1.X = lst_st_pipe_pts[i].x;
                    s1.Y = lst_st_pipe_pts[i].y;
                    pts2[i] = s1;
                }

            }

            // Each open JMD polyline becomes a vertical strip. Its segments are laid at Z 0,
            // lifted to the ground height under the first vertex, and extruded 2.5 units up. The
            // whole strip uses that single height and does not follow the terrain along its
            // length.
            foreach (MxDrawPolyline path in lst_wall)
            {
                List<MxDrawPoint> lst_st_pipe_pts = new List<MxDrawPoint>();
                bool isEnd = false;
                int index = 0;
                while (!isEnd)
                {
                    MxDrawPoint pt = path.GetPointAt(index);
                    if (pt == null)
                    {
                        isEnd = true;
                        continue;
                    }
                    else
                    {
                        if (pt != null)
                        {
                            lst_st_pipe_pts.Add(pt);
                        }
                    }
                    index++;
                }

                Point3D fitst_pt = new Point3D();
                fitst_pt.X = lst_st_pipe_pts[0].x;
                fitst_pt.Y = lst_st_pipe_pts[0].y;
                fitst_pt.Z = GetZ_by_XY(g_Pts.ToList(), lst_st_pipe_pts[0].x, lst_st_pipe_pts[0].y);
                #region skinning 曲线方式
                CompositeCurve cc2;

                cc2 = new CompositeCurve();
                // N vertices give N-1 line segments, so a single-vertex polyline produces an empty
                // curve.
                for (int i = 0; i < lst_st_pipe_pts.Count - 1; i++)
                {

                    Line line1 = new Line(new Point3D(lst_st_pipe_pts[i].x, lst_st_pipe_pts[i].y, 0.0),
                               new Point3D(lst_st_pipe_pts[i + 1].x, lst_st_pipe_pts[i + 1].y, 0.0));
                    cc2.CurveList.Add(line1);
                }




                cc2.Translate(0.0, 0.0, fitst_pt.Z);
                view3d.Entities.AddRange(cc2.ExtrudeAsSurface(new Vector3D(0, 0, 2.5)), 0, System.Drawing.Color.Wheat);

                #endregion

            }

            // Handled like the walls, but extruded only 0.2 units and coloured cyan.
            foreach (MxDrawPolyline path in lst_ql)
            {
                List<MxDrawPoint> lst_st_pipe_pts = new List<MxDrawPoint>();
                bool isEnd = false;
                int index = 0;
                while (!isEnd)
                {
                    MxDrawPoint pt = path.GetPointAt(index);
                    if (pt == null)
                    {
                        isEnd = true;
                        continue;
                    }
                    else
                    {
                        if (pt != null)
                        {
                            lst_st_pipe_pts.Add(pt);
                        }
                    }
                    index++;
                }

                Point3D fitst_pt = new Point3D();
                fitst_pt.X = lst_st_pipe_pts[0].x;
                fitst_pt.Y = lst_st_pipe_pts[0].y;
                fitst_pt.Z = GetZ_by_XY(g_Pts.ToList(), lst_st_pipe_pts[0].x, lst_st_pipe_pts[0].y);
                #region skinning 曲线方式
                CompositeCurve cc2;

                cc2 = new CompositeCurve();
                for (int i = 0; i < lst_st_pipe_pts.Count - 1; i++)
                {

                    Line line1 = new Line(new Point3D(lst_st_pipe_pts[i].x, lst_st_pipe_pts[i].y, 0.0),
                               new Point3D(lst_st_pipe_pts[i + 1].x, lst_st_pipe_pts[i + 1].y, 0.0));
                    cc2.CurveList.Add(line1);
                }

                cc2.Translate(0.0, 0.0, fitst_pt.Z);
                view3d.Entities.AddRange(cc2.ExtrudeAsSurface(new Vector3D(0, 0, 0.2)), 0, System.Drawing.Color.Cyan);

                #endregion

            }

            view3d.Update();
            view3d.ZoomFit();
            // The read runs as Eyeshot background work. The tree block is built only in
            // view3d_WorkCompleted, so GC170 instances appear after the read ends, not when Show
            // returns.
            ReadFileAsync readTree = new ReadOBJ("Tree1.obj");
            view3d.StartWork(readTree);
            // DoWork writes the model to 1.obj synchronously, right after the asynchronous read
            // starts, so the export can run before the trees are added.
            new WriteOBJ(view3d, "1.obj", false).DoWork();

        }
        #endregion

        /// <summary>
        /// For each polyline, gathers its vertices and lowers each one to the ground height minus
        /// rDepth. It then chains the points into a CompositeCurve of straight lines and builds a
        /// circle of diameter rDo at the first point.
        /// </summary>
        public void Draw3D_Pipe(List<MxDrawPolyline> path, double rDo, double rDepth, System.Drawing.Color cur_color)// 外直径
        {
            foreach (var ell_path in path)
            {
                #region curve
                List<MxDrawPoint> lst_st_pipe_pts = new List<MxDrawPoint>();
                bool isEnd = false;
                int index = 0;
                while (!isEnd)
                {
                    MxDrawPoint pt = ell_path.GetPointAt(index);
                    if (pt == null)
                    {
                        isEnd = true;
                        continue;
                    }
                    else
                    {
                        if (pt != null)
                        {
                            lst_st_pipe_pts.Add(pt);
                        }
                    }
                    index++;
                }


                CompositeCurve cc2;
                cc2 = new CompositeCurve();
                // Heights are taken per vertex, so the points follow the terrain. For ground at
                // 10.0, 10.6 and 11.2 with rDepth 1.5, the points get 8.5, 9.1 and 9.7.
                Point3D[] pipe_pts = new Point3D[lst_st_pipe_pts.Count];
                for (int i = 0; i < lst_st_pipe_pts.Count; i++)
                {
                    double x_ = lst_st_pipe_pts[i].x;
                    double y_ = lst_st_pipe_pts[i].y;
                    double z_ = GetZ_by_XY_Depth(g_Pts.ToList(), lst_st_pipe_pts[i].x, lst_st_pipe_pts[i].y, rDepth);
                    pipe_pts[i] = new Point3D(x_, y_, z_);
                }

                for (int i = 0; i < pipe_pts.Count() - 1; i++)
                {

                    Line line1 = new Line(pipe_pts[i], pipe_pts[i + 1]);
                    cc2.CurveList.Add(line1);
                }

                // Needs at least two vertices to give the first segment's direction. The circle
                // lies in the plane through the first point, normal to that segment, with radius
                // half of rDo; for example, 0.329 gives 0.1645.
                Circle cc = new Circle(new Plane(pipe_pts[0], new Vector3D(pipe_pts[0], pipe_pts[1])), rDo / 2);
                cc.Regen(0.02);
                #endregion

            }
        }
        /// <summary>
        /// Plain 3D Euclidean distance; for example, (0,0,0) to (3,4,12) gives 13.
        /// </summary>
        private double dist(Point3D pt1, Point3D pt2)
        {
            double z = 0;
            double x = 0;
            double y = 0;
            x = pt1.X - pt2.X;
            y = pt1.Y - pt2.Y;
            z = pt1.Z - pt2.Z;
            return Math.Sqrt(x * x + y * y + z * z);
        }


        /// <summary>
        /// Estimates the ground height at (rx, ry) as the mean Z of the three elevation points
        /// nearest to (rx, ry, 0). list1 keeps the distances in their original order while
        /// numberList is sorted, and IndexOf maps each of the three smallest back to its point.
        /// With fewer than three points, numberList[2] throws. Example: nearest heights 10, 11 and
        /// 12 give 11.
        /// </summary>
        public double GetZ_by_XY(List<Point3D> g_Pts, double rx, double ry)
        {
            Point3D t = new Point3D(rx, ry, 0);
            List<double> numberList = new List<double>();
            for (int i = 0; i < g_Pts.ToList().Count; i++)
            {
                Point3D p = g_Pts[i];
                double d = dist(t, p);
                numberList.Add(d);
            }
            List<double> list1 = new List<double>();
            double[] numberArr = new double[numberList.Count];
            numberList.CopyTo(numberArr);
            list1 = numberArr.ToList();
            numberList.Sort();
            var num1 = numberList[0];
            var num2 = numberList[1];
            var num3 = numberList[2];
            Point3D p1 = g_Pts[list1.IndexOf(num1)];
            Point3D p2 = g_Pts[list1.IndexOf(num2)];
            Point3D p3 = g_Pts[list1.IndexOf(num3)];

            return (p1.Z + p2.Z + p3.Z) / 3;
        }
        /// <summary>
        /// Uses the same nearest-three average as GetZ_by_XY, then lowers it by rDepth. Heights 10,
        /// 11 and 12 with depth 2 give 9.
        /// </summary>
        public double GetZ_by_XY_Depth(List<Point3D> g_Pts, double rx, double ry, double rDepth)
        {
            Point3D t = new Point3D(rx, ry, 0);
            List<double> numberList = new List<double>();
            for (int i = 0; i < g_Pts.ToList().Count; i++)
            {
                Point3D p = g_Pts[i];
                double d = dist(t, p);
                numberList.Add(d);
            }
            List<double> list1 = new List<double>();
            double[] numberArr = new double[numberList.Count];
            numberList.CopyTo(numberArr);
            list1 = numberArr.ToList();
            numberList.Sort();
            var num1 = numberList[0];
            var num2 = numberList[1];
            var num3 = numberList[2];
            Point3D p1 = g_Pts[list1.IndexOf(num1)];
            Point3D p2 = g_Pts[list1.IndexOf(num2)];
            Point3D p3 = g_Pts[list1.IndexOf(num3)];
            double ret = (p1.Z + p2.Z + p3.Z) / 3 - rDepth;
            return ret;
        }

        /// <summary>
        /// Only ReadFileAsync work units are processed; any other work completing on view3d does
        /// nothing here.
        /// </summary>
        void view3d_WorkCompleted(object sender, WorkCompletedEventArgs e)
        {
            if (e.WorkUnit is ReadFileAsync)
            {


                Entity[] entities = ((ReadFileAsync)e.WorkUnit).Entities;
                view3d.Materials.Add("Leaf", new devDept.Graphics.Material(System.Drawing.Color.Green));//绿色


                // Every loaded entity gets green colour by layer and the Leaf material, and all of
                // them go into one block named tree. Every GC170 instance therefore shares the
                // same geometry.
                Block block = new Block();
                for (int i = 0; i < entities.Length; i++)
                {
                    entities[i].ColorMethod = colorMethodType.byLayer;
                    entities[i].Color = System.Drawing.Color.Green;
                    entities[i].MaterialName = "Leaf";

                    block.Entities.Add(entities[i]);

                }
                view3d.Blocks.Add("tree", block);
                for (int ii = 0; ii < glst_tree.Count; ii++)
                {
                    MxDrawBlockReference ref1 = (MxDrawBlockReference)glst_tree[ii];
                    // Each instance starts at the origin, is turned a quarter turn about Y and
                    // shrunk to 1%. It is then moved to the GC170 insertion point at the ground
                    // height there. The translation comes last, so rotation and scaling act about
                    // the origin.
                    BlockReference ele_ref = new BlockReference(0, 0, 0, "tree", Math.PI * 0.5);
                    ele_ref.Rotate(Math.PI * 0.5, new Vector3D(0, 1, 0));
                    ele_ref.Scale(0.01, 0.01, 0.01);

                    double z = 0;
                    z = GetZ_by_XY(g_Pts.ToList(), ref1.Position.x, ref1.Position.y);
                    ele_ref.Translate(ref1.Position.x, ref1.Position.y, z);
                    view3d.Entities.Add(ele_ref);

                }
                this.view3d.ZoomFit();

            }


        }

        void test()
        {
        }
    }
}
