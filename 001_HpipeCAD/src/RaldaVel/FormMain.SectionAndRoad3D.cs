/*
 * Handles drawing-side work for cross-sections and roads: relabelling an elbow's angle and radius
 * inside a block, editing the section definition file, rebuilding the cross-section layout, and
 * building a 3D road in the Eyeshot view from a centerline picked in the MxDraw drawing.
 * PickRoadLine stores the picked centerline in the RoadLine field, and CreateRoad3DNew later
 * samples it at the stations entered in the Road3DInfo dialog, so the pick must come first. Each
 * station's section points are rotated into a vertical plane across the road, turned into curves
 * and lofted, and the mesh vertices are stored in Pipes.dwgPipes.roadGndPoints. GenerateLandform
 * saves the chosen ground layer and entity type so RefreshLandform can rerun DoCreateLandform with
 * that layer later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaVel

{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Walks the entities of the reference's block definition and rewrites the first text whose
        /// "ZDElbowRadius" xdata is "R"; for example angle 45.4 and radius 1.5 give "45%%D
        /// R=1.5D", where F0 rounds the angle and %%D is the CAD degree-symbol code. If no text
        /// matches, the block is left unchanged.
        /// </summary>
        protected void SetZDElbowRadius(MxDrawXLib.MxDrawBlockReference bref, double angle, double radius)
        {
            MxDrawXLib.IMxDrawBlockTableRecord pbtr = (MxDrawXLib.IMxDrawBlockTableRecord)bref.BlockTableRecord;
            MxDrawXLib.IMxDrawBlockTableRecordIterator pbtri = pbtr.NewIterator();
            while (!pbtri.Done())
            {
                MxDrawXLib.MxDrawText zdTextObj = pbtri.GetEntity() as MxDrawXLib.MxDrawText;
                if (zdTextObj != null
                    && zdTextObj.GetxDataString("ZDElbowRadius", 0, out string zdType)
                    && zdType == "R")
                {
                    zdTextObj.TextString = string.Format("{0:F0}%%D  R={1}D", angle, radius);
                    // Assigning the position to itself leaves the insertion point where it was; it
                    // touches the reference only after its definition's text has changed.
                    bref.Position = bref.Position;
                    break;
                }
                // Stepping sits at the end of the loop, so the break above leaves without
                // advancing past the matched text.
                pbtri.Step(true, true);
            }
        }

        /// <summary>
        /// The dialog opens on the current section file path, and whatever path it holds after
        /// closing is written back. The definitions are reloaded from that path no matter how the
        /// dialog was closed.
        /// </summary>
        private void EditSectionHD()
        {
            FormSectionDefine fSD = new FormSectionDefine();
            fSD.Owner = this;

            fSD.Path = Pipes.dwgPipes.sectionFile;
            fSD.ShowDialog();
            Pipes.dwgPipes.sectionFile = fSD.Path;

            Pipes.dwgPipes.definedSections.Load(Pipes.dwgPipes.sectionFile);
        }

        /// <summary>
        /// Creates and activates the "横断" layout, erases what a select-all returns, lets HDDrawing
        /// draw the sections into the view, then switches back to the "模型" layout so later work
        /// happens in model space.
        /// </summary>
        private void CreateLayoutHD()
        {
            dwgViewZD.Call("Mx_CreateLayout", "横断");
            dwgViewZD.SetCurrentLayout("横断");
            MxDrawXLib.MxDrawDatabase mdb = (MxDrawXLib.MxDrawDatabase)dwgViewZD.GetDatabase();

            ZDDrawing.InitFinalOrg();

            dwgViewZD.MakeCurrentOcx();

            // Every entity the select-all returns is erased, so HDDrawing does not draw on top of
            // a previous run's output.
            MxDrawXLib.MxDrawSelectionSet SSet = new MxDrawXLib.MxDrawSelectionSetClass();
            SSet.Select(MxDrawXLib.MCAD_McSelect.mcSelectionSetAll, null, null, null);
            for (int i = 0; i < SSet.Count; i++)
            {
                SSet.Item(i).Erase();
            }

            HDDrawing HD = new HDDrawing(dwgViewZD, Pipes.dwgPipes);
            HD.Draw();

            dwgViewZD.SetCurrentLayout("模型");
        }

        /// <summary>
        /// Straight-line distance in 3D; for example (0,0,0) to (3,4,12) gives 13.
        /// </summary>
        private double Cal_Dist(devDept.Geometry.Point3D p1, devDept.Geometry.Point3D p2)
        {
            return System.Math.Sqrt(System.Math.Pow(p2.X - p1.X, 2) + System.Math.Pow(p2.Y - p1.Y, 2) + System.Math.Pow(p2.Z - p1.Z, 2));
        }

        /// <summary>
        /// Same as Cal_Dist but Z is ignored; (0,0,0) to (3,4,12) gives 5.
        /// </summary>
        private double Cal_Dist_2D(devDept.Geometry.Point3D p1, devDept.Geometry.Point3D p2)
        {
            return System.Math.Sqrt(System.Math.Pow(p2.X - p1.X, 2) + System.Math.Pow(p2.Y - p1.Y, 2));
        }

        /// <summary>
        /// Builds a simple crowned road along a picked polyline: one cross-section per segment,
        /// extruded along that segment. Only the first selected entity is used, and only a polyline
        /// produces surfaces; any other type just refreshes the view.
        /// </summary>
        private void CreateRoad3D()
        {
            List<devDept.Geometry.Point3D> pts_bh = new List<devDept.Geometry.Point3D>();
            MxDrawXLib.MxDrawSelectionSet ss = new MxDrawXLib.MxDrawSelectionSetClass();
            MxDrawXLib.MxDrawUtility util = new MxDrawXLib.MxDrawUtilityClass();
            util.Prompt("\n选择道路:");
            ss.Select(MxDrawXLib.MCAD_McSelect.MCAD_SELECT_LINE, null, null, null);
            if (ss.Count == 0)
            {
                return;
            }

            MxDrawXLib.MxDrawEntity road = ss.Item(0);

            List<devDept.Geometry.Point3D> roadPoints = new List<devDept.Geometry.Point3D>();
            CalService.GroundElevation CF = new CalService.GroundElevation();
            if (road is MxDrawXLib.MxDrawPolyline)
            {
                MxDrawXLib.MxDrawPolyline mpl = (MxDrawXLib.MxDrawPolyline)road;
                int i = 0;
                bool b = false;
                // Vertices are read by index until GetPointAt returns null. Their Z is set to 0
                // here because the heights come from the ground model later.
                while (!b)
                {
                    MxDrawXLib.MxDrawPoint pt = mpl.GetPointAt(i);

                    if (pt == null)
                    {
                        b = true;
                        break;
                    }

                    roadPoints.Add(new devDept.Geometry.Point3D(pt.x, pt.y, 0));
                    i++;
                }

                // Cross-section shape: total width bzw of 6, so the edges sit 3 either side of the
                // centerline, with a crown of height phd 0.45 at the center.
                double bzw = 6;
                double phd = 0.45;
                // The bound is Count - 1 because each segment needs a next vertex. With fewer than
                // two vertices no surface is made.
                for (int k = 0; k < roadPoints.Count - 1; k++)
                {
                    // The plane sits at vertex k with its X axis equal to segment × Z, which is
                    // horizontal and across the road, and its Y axis straight up. For a segment
                    // along +X, the cross product gives (0,-1,0), so local -3 lies on the +Y side
                    // and +3 on the -Y side.
                    devDept.Geometry.Plane pl = new devDept.Geometry.Plane(roadPoints[k], devDept.Geometry.Vector3D.Cross(new devDept.Geometry.Vector3D(roadPoints[k], roadPoints[k + 1]), new devDept.Geometry.Vector3D(0.0, 0.0, 1.0)),
    new devDept.Geometry.Vector3D(0.0, 0.0, 1.0));
                    List<devDept.Eyeshot.Entities.Line> l1 = new List<devDept.Eyeshot.Entities.Line>();
                    l1.Add(new devDept.Eyeshot.Entities.Line(pl, new devDept.Geometry.Point2D(-bzw / 2, 0), new devDept.Geometry.Point2D(0, phd)));
                    l1.Add(new devDept.Eyeshot.Entities.Line(pl, new devDept.Geometry.Point2D(0, phd), new devDept.Geometry.Point2D(bzw / 2, 0)));

                    foreach (devDept.Eyeshot.Entities.Line l2 in l1)
                    {
                        // Both ends of each section line take the ground elevation from g_Pts at
                        // their own XY, replacing the Z that came from the plane.
                        l2.StartPoint.Z = CF.GetEval_by_XY(g_Pts, l2.StartPoint.X, l2.StartPoint.Y, 0);
                        l2.EndPoint.Z = CF.GetEval_by_XY(g_Pts, l2.EndPoint.X, l2.EndPoint.Y, 0);

                        // Extruding along the full segment vector sweeps the section from vertex k
                        // to vertex k+1.
                        devDept.Eyeshot.Entities.Surface[] srfs = l2.ExtrudeAsSurface(new devDept.Geometry.Vector3D(roadPoints[k], roadPoints[k + 1]));

                        for (int j = 0; j < srfs.Count(); j++)
                        {
                            srfs[j].ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
                            // Alpha 127 makes the road half transparent, so pipes beneath it stay
                            // visible.
                            srfs[j].Color = System.Drawing.Color.FromArgb(127, System.Drawing.Color.Gray);
                            this.view3d.Entities.Add(srfs[j]);

                            srfs[j].Regen(2);
                            devDept.Eyeshot.Entities.Mesh msh = srfs[j].ConvertToMesh(0, 0, devDept.Eyeshot.Entities.Mesh.natureType.Smooth, false);
                            for (int m = 0; m < msh.Vertices.Count(); m++)
                            {
                                pts_bh.Add(msh.Vertices[m]);
                            }
                        }
                    }


                }
            }
            this.view3d.ShowVertices = false;
            this.view3d.Invalidate();
            this.view3d.ZoomFit();
        }

        /// <summary>
        /// Removes every Surface entity from the 3D view (such as a road built earlier), then asks
        /// for the road centerline and keeps the first selected line in RoadLine. Any exception
        /// from the selection calls is swallowed, and in that case RoadLine keeps its earlier
        /// value.
        /// </summary>
        private void PickRoadLine()
        {
            foreach (devDept.Eyeshot.Entities.Entity entity in this.view3d.Entities)
            {
                if (entity is devDept.Eyeshot.Entities.Surface)
                {
                    entity.Selected = true;
                }
            }
            this.view3d.Entities.DeleteSelected();
            List<devDept.Geometry.Point3D> roadPoints = new List<devDept.Geometry.Point3D>();
            try
            {
                MxDrawXLib.MxDrawSelectionSet ss = new MxDrawXLib.MxDrawSelectionSetClass();
                MxDrawXLib.MxDrawUtility util = new MxDrawXLib.MxDrawUtilityClass();
                util.Prompt("\n选择路面的中心线:");
                ss.Select2(MxDrawXLib.MCAD_McSelect.MCAD_SELECT_LINE, "选择路面的中心线", null, null, null);
                string info = "选择了 " + ss.Count + "条路面中心线！";
                RoadLine = ss.Item(0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a lofted 3D road from RoadLine and the stations returned by the Road3DInfo
        /// dialog. If the dialog is not confirmed, the station list stays empty and the "too short"
        /// message follows. Any exception ends the method silently, without a message.
        /// </summary>
        private void CreateRoad3DNew()
        {
            try
            {
                Road3DInfo roadForm = new Road3DInfo();
                roadForm.dwgview1 = dwgview;
                List<RoadZD> roadPointForm = new List<RoadZD>();
                if (roadForm.ShowDialog() == DialogResult.OK)
                {
                    roadPointForm = roadForm.RoadZDList;
                }
                List<devDept.Geometry.Point3D> roadList = new List<devDept.Geometry.Point3D>();
                // Polylines, lines and arcs are handled in the same way, and any other type of
                // RoadLine yields no points. Each station LC, rounded to 3 decimals, is compared
                // with the curve length, also rounded. A station inside the length becomes the
                // point at that distance, with Z set to StartGC. A station equal to the length
                // maps to the true end point. A station beyond the length is skipped.
                if (RoadLine is MxDrawXLib.MxDrawPolyline)//多段线
                {
                    MxDrawXLib.MxDrawPoint tmppoint = new MxDrawXLib.MxDrawPointClass();
                    for (int i = 0; i < roadPointForm.Count; ++i)
                    {
                        MxDrawXLib.MxDrawPolyline mpl = (MxDrawXLib.MxDrawPolyline)RoadLine;
                        double startpoint_dis = Math.Round(roadPointForm[i].LC, 3);
                        double endpoint_dis = Math.Round(mpl.GetLength2(), 3);
                        if (startpoint_dis < endpoint_dis)
                        {
                            double startpoint_mark = roadPointForm[i].StartGC;
                            tmppoint = mpl.GetPointAtDist2(startpoint_dis);
                            roadList.Add(new devDept.Geometry.Point3D(tmppoint.x, tmppoint.y, startpoint_mark));
                        }
                        else if (Math.Abs(startpoint_dis - endpoint_dis) < 0.000001)
                        {
                            double startpoint_mark = roadPointForm[i].StartGC;
                            tmppoint = mpl.GetPointAtDist2(mpl.GetLength2());
                            roadList.Add(new devDept.Geometry.Point3D(tmppoint.x, tmppoint.y, startpoint_mark));
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else if (RoadLine is MxDrawXLib.MxDrawLine)
                {
                    MxDrawXLib.MxDrawPoint tmppoint = new MxDrawXLib.MxDrawPointClass();
                    for (int i = 0; i < roadPointForm.Count; ++i)
                    {
                        MxDrawXLib.MxDrawLine mpl = (MxDrawXLib.MxDrawLine)RoadLine;
                        double startpoint_dis = Math.Round(roadPointForm[i].LC, 3);
                        double endpoint_dis = Math.Round(mpl.GetLength2(), 3);
                        if (startpoint_dis < endpoint_dis)
                        {
                            double startpoint_mark = roadPointForm[i].StartGC;
                            tmppoint = mpl.GetPointAtDist2(startpoint_dis);
                            roadList.Add(new devDept.Geometry.Point3D(tmppoint.x, tmppoint.y, startpoint_mark));
                        }
                        else if (Math.Abs(startpoint_dis - endpoint_dis) < 0.000001)
                        {
                            double startpoint_mark = roadPointForm[i].StartGC;
                            tmppoint = mpl.GetPointAtDist2(mpl.GetLength2());
                            roadList.Add(new devDept.Geometry.Point3D(tmppoint.x, tmppoint.y, startpoint_mark));
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else if (RoadLine is MxDrawXLib.MxDrawArc)
                {
                    MxDrawXLib.MxDrawPoint tmppoint = new MxDrawXLib.MxDrawPointClass();
                    for (int i = 0; i < roadPointForm.Count; ++i)
                    {
                        MxDrawXLib.MxDrawArc mpl = (MxDrawXLib.MxDrawArc)RoadLine;
                        double startpoint_dis = Math.Round(roadPointForm[i].LC, 3);
                        double endpoint_dis = Math.Round(mpl.GetLength2(), 3);
                        if (startpoint_dis < endpoint_dis)
                        {
                            double startpoint_mark = roadPointForm[i].StartGC;
                            tmppoint = mpl.GetPointAtDist2(startpoint_dis);
                            roadList.Add(new devDept.Geometry.Point3D(tmppoint.x, tmppoint.y, startpoint_mark));
                        }
                        else if (Math.Abs(startpoint_dis - mpl.GetLength2()) < 0.000001)
                        {
                            double startpoint_mark = roadPointForm[i].StartGC;
                            tmppoint = mpl.GetPointAtDist2(mpl.GetLength2());
                            roadList.Add(new devDept.Geometry.Point3D(tmppoint.x, tmppoint.y, startpoint_mark));
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                // At least three station points are required before the spline and loft are built.
                if (roadList.Count < 3)
                {
                    MessageBox.Show("选择的中心线太短");
                    return;
                }
                // A cubic spline through the station points is drawn as the road's 3D centerline.
                devDept.Eyeshot.Entities.Curve tempCurve = devDept.Eyeshot.Entities.Curve.CubicSplineInterpolation(roadList.ToArray(), false);
                this.view3d.Entities.Add(tempCurve);
                List<devDept.Eyeshot.Entities.Curve> list_curve = new List<devDept.Eyeshot.Entities.Curve>();
                // This plane passes through the origin with normal X, so it is the YZ plane.
                // Section points are defined in it and then rotated onto each station's plane.
                devDept.Geometry.Plane plane_axis_y = new devDept.Geometry.Plane(new devDept.Geometry.Point3D(0.0, 0.0, 0.0), new devDept.Geometry.Vector3D(1.0, 0.0, 0.0));

                // The section for roadList[i] is taken from roadPointForm[i], so both lists are
                // read by the same index.
                for (int i = 0; i < roadList.Count - 1; ++i)
                {
                    devDept.Geometry.Vector3D vector1 = new devDept.Geometry.Vector3D(roadList[i], roadList[i + 1]);
                    devDept.Geometry.Vector3D vector2 = new devDept.Geometry.Vector3D(0.0, 0.0, 1.0);
                    devDept.Geometry.Vector3D vector3 = devDept.Geometry.Vector3D.Cross(vector1, vector2);
                    // As in CreateRoad3D, the station plane has its X axis across the road and its
                    // Y axis vertical. The segment vector can slope here, but its cross product
                    // with Z is still horizontal.
                    devDept.Geometry.Plane planetmp = new devDept.Geometry.Plane(roadList[i], vector3, vector2);
                    
                    devDept.Geometry.Transformation trans = new devDept.Geometry.Transformation();
                    trans.Rotation(plane_axis_y, planetmp);
                    List<devDept.Geometry.Point3D> rotationPointList = new List<devDept.Geometry.Point3D>();
                    double stationPoint = roadPointForm[i].LC;
                    foreach (devDept.Geometry.Point3D item in roadPointForm[i].re.getSectionPoint())
                    {
                        devDept.Geometry.Point3D tmppoint = new devDept.Geometry.Point3D(item.X, item.Y, item.Z);
                        tmppoint.TransformBy(trans);
                        rotationPointList.Add(tmppoint);
                    }
                    // Any interior point whose Y lies within 0.001 of the first point's Y is moved
                    // 0.05 inward, and likewise for the last point's Y. For example, with y1 =
                    // 10.0 and y2 = 10.0004, y2 becomes 10.05. The end points themselves are never
                    // moved.
                    for (int j = 1; j < rotationPointList.Count - 1; ++j)
                    {
                        double y1 = rotationPointList[0].Y;
                        double y2 = rotationPointList[j].Y;
                        double y3 = rotationPointList[rotationPointList.Count - 1].Y;

                        if (Math.Abs(y1 - y2) < 0.001)
                        {
                            rotationPointList[j].Y = y1 + 0.05;
                        }
                        else if (Math.Abs(y2 - y3) < 0.001)
                        {
                            rotationPointList[j].Y = y3 - 0.05;
                        }
                    }
                    // A degree-1 interpolation gives a polyline-like curve that passes exactly
                    // through the section points.
                    devDept.Eyeshot.Entities.Curve curve = devDept.Eyeshot.Entities.Curve.GlobalInterpolation(rotationPointList, 1);
                    list_curve.Add(curve);
                    // The last segment adds one more section at the final station, reusing that
                    // segment's orientation, so N stations give N section curves. For example, 4
                    // stations give curves at i = 0, 1, 2 plus this extra one.
                    if (i == roadList.Count - 2)
                    {
                        planetmp = new devDept.Geometry.Plane(roadList[i + 1], vector3, vector2);
                        trans = new devDept.Geometry.Transformation();
                        trans.Rotation(plane_axis_y, planetmp);
                        rotationPointList = new List<devDept.Geometry.Point3D>();
                        stationPoint = roadPointForm[i + 1].LC;
                        foreach (devDept.Geometry.Point3D item in roadPointForm[i + 1].re.getSectionPoint())
                        {
                            devDept.Geometry.Point3D tmppoint = new devDept.Geometry.Point3D(item.X, item.Y, item.Z);
                            tmppoint.TransformBy(trans);
                            rotationPointList.Add(tmppoint);
                        }
                        for (int j = 1; j < rotationPointList.Count - 1; ++j)
                        {
                            double y1 = rotationPointList[0].Y;
                            double y2 = rotationPointList[j].Y;
                            double y3 = rotationPointList[rotationPointList.Count - 1].Y;

                            if (Math.Abs(y1 - y2) < 0.001)
                            {
                                rotationPointList[j].Y = y1 + 0.05;
                            }
                            else if (Math.Abs(y2 - y3) < 0.001)
                            {
                                rotationPointList[j].Y = y3 - 0.05;
                            }
                        }
                        curve = devDept.Eyeshot.Entities.Curve.GlobalInterpolation(rotationPointList, 1);
                        list_curve.Add(curve);
                    }
                }
                this.view3d.Wireframe.ShowEdges = true;
                // A degree-1 loft through the section curves in order makes the road surfaces,
                // which are added in half-transparent gray.
                devDept.Eyeshot.Entities.Surface[] kkk = devDept.Eyeshot.Entities.Surface.Loft(list_curve.ToArray(), 1, false, false);
                this.view3d.Entities.AddRange(kkk, System.Drawing.Color.FromArgb(127, System.Drawing.Color.Gray));
                this.view3d.Invalidate();
                this.view3d.Refresh();
                List<devDept.Geometry.Point3D> list_points = new List<devDept.Geometry.Point3D>();
                CalService.GroundElevation CF = new CalService.GroundElevation();
                // The surfaces are meshed and every vertex is collected. They are then converted
                // to MxDraw points and replace Pipes.dwgPipes.roadGndPoints.
                for (int i = 0; i < kkk.Count(); i++)
                {
                    kkk[i].Regen(2);
                    devDept.Eyeshot.Entities.Mesh msh = kkk[i].ConvertToMesh(0, 0, devDept.Eyeshot.Entities.Mesh.natureType.Smooth, false);
                    list_points.AddRange(msh.Vertices);
                }
                Pipes.dwgPipes.roadGndPoints = Public.StaticFunctions.GetMXDrawPoints(list_points.ToArray()).ToList();
                MessageBox.Show("已生成三维规划道路，请打开三维视图刷新查看。");
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Reruns the landform build with the layer saved by GenerateLandform as the source and the
        /// fixed layer "HPC_新增地面高" as the target, returning DoCreateLandform's result.
        /// </summary>
        private bool RefreshLandform()
        {
            string strGndLyr = Pipes.dwgPipes.gndEntityLayer;
            string strTarGndLyr = "HPC_新增地面高";
            return DoCreateLandform(strGndLyr, strTarGndLyr);
        }

        /// <summary>
        /// The user picks one ground-level reference entity, and its layer serves as both source
        /// and target for DoCreateLandform. Returns false if nothing is picked or no ground level
        /// can be read.
        /// </summary>
        private bool GenerateLandform()
        {
            //设定基准地面高
            MxDrawXLib.MxDrawSelectionSet MxDSSet = new MxDrawXLib.MxDrawSelectionSetClass();
            MxDSSet.Select2(MxDrawXLib.MCAD_McSelect.mcSelectionSetUserSelect, "选择地面标高", null, null, null);
            if (MxDSSet.Count <= 0)
                return false;
            MxDrawXLib.MxDrawEntity entGndLvl = MxDSSet.Item(0);
            string strGndLyr = entGndLvl.Layer;

            //检查地面高数据
            ToolCreatePlunge TP = new ToolCreatePlunge(this.dwgview);
            double dGndLvl = TP.GetGndLevel(entGndLvl);
            // A level below -10000 is treated as "no ground level found", and the build stops
            // before anything is created.
            if (dGndLvl < -10000.0)
            {
                MessageBox.Show("未能获得基准地面高数据，请确认是否正确选择基准地面高对象！");
                return false;
            }

            //创建三维模型
            bool bResult = DoCreateLandform(strGndLyr, strGndLyr);
            // Records the DXF-style entity name for the pick. Any type other than a block
            // reference or text leaves the previous gndEntityType. The type and layer are saved
            // even when DoCreateLandform returns false.
            if (entGndLvl is MxDrawXLib.MxDrawBlockReference)
                Pipes.dwgPipes.gndEntityType = "INSERT";
            else if (entGndLvl is MxDrawXLib.MxDrawText)
                Pipes.dwgPipes.gndEntityType = "TEXT";
            Pipes.dwgPipes.gndEntityLayer = strGndLyr;

            return bResult;
        }
    }
}
