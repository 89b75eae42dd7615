/*
 * Builds a 3D terrain mesh from elevation labels in the drawing and controls how the plan, 3D and
 * profile panes are laid out. DoCreateLandform and the older CreateLandform_bak follow the same
 * path. They collect text or block entities on the ground layer and parse each label into a
 * Point3D at the entity's position. They triangulate the points, drop over-long triangles and add
 * the mesh to view3d. They also store the points in g_Pts and their mean in m_eval_avg, then flag
 * every pipe so its ground line is recalculated. CreateLandformNew chooses between refreshing and
 * rebuilding from the ground layer and type saved on Pipes.dwgPipes. The ribbon check handlers
 * funnel into ShowHideViews1, which maps the three view check boxes onto the collapse flags of the
 * two split containers.
 */
using System;
using Public;
using System.Drawing;
using System.Windows.Forms;
using Login;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using System.Collections.Generic;
using MxDrawXLib;
using AxMxDrawXLib;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Text;

namespace RaldaVel
{
    public partial class FormMain : RibbonForm
    {
        /// <summary>
        /// Returns false when the iterator is null, when parsing throws (after showing the
        /// message), or when no label yields a number; true only after the mesh is in view3d and
        /// the pipes are flagged. Entities on either of the two layer names count, so a layer and
        /// its companion layer can both feed the same terrain.
        /// </summary>
        bool DoCreateLandform(string gndEntLayer, string gndEntLayerPlus)
        {
            MxDrawApplicationClass mxApp = new MxDrawApplicationClass();
            MxDrawUtilityClass mxUtility = new MxDrawUtilityClass();

            //获取当前空间
            MxDrawBlockTableRecordIterator it = mxApp.WorkingDatabase().CurrentSpace().NewIterator();
            // Nothing has been cleared yet at this point, so a missing iterator leaves the current
            // 3D view untouched.
            if (it == null)
                return false;

            //遍历图元
            List<MxDrawEntity> list = new List<MxDrawEntity>();
            while (!it.Done())
            {
                MxDrawEntity ent = it.GetEntity();
                if (ent != null)
                {
                    //图层
                    if (ent.Layer == gndEntLayer || ent.Layer == gndEntLayerPlus)
                        list.Add(ent);
                }
                // Steps the iterator on to the next entity; without this the loop would revisit
                // the same entity forever.
                it.Step(true, true);
            }

            // The view is cleared before any label is parsed, so a later false return leaves
            // view3d empty rather than showing the previous terrain.
            view3d.Clear();

            double blx = 0;
            double bly = 0;
            double blz = 0;
            //读取文字和块,采样点的数据
            List<Point3D> points = new List<Point3D>();
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    MxDrawEntity ent = list[i];

                    // A block reference gives X and Y from its insertion point and the elevation
                    // from its first attribute; blocks with no attributes are skipped.
                    if (ent is MxDrawBlockReference)
                    {
                        MxDrawBlockReference acblkent = (MxDrawBlockReference)ent;
                        MxDrawPoint mXDrawPoint = acblkent.Position;
                        blx = mXDrawPoint.x;
                        bly = mXDrawPoint.y;
                        if (acblkent.AttributeCount > 0)
                        {
                            MxDrawAttribute pAtt = acblkent.AttributeItem(0);
                            
                            // The pattern allows an optional sign, digits, an optional dot and
                            // more digits, so "12.5" and "-3" pass and "12m" is skipped; the
                            // empty-string check is needed because the pattern alone also matches
                            // "".
                            if(System.Text.RegularExpressions.Regex.IsMatch(pAtt.TextString, "^[+-]?\\d*[.]?\\d*$")&& pAtt.TextString != "")//包含数字切不为空
                            {
                                blz = Convert.ToDouble(pAtt.TextString);
                                // Adds onto the existing value of m_eval_avg; the division by the
                                // point count happens only after all labels are read.
                                m_eval_avg = m_eval_avg + blz;//用来计算高程平均值
                                Point3D pt = new Point3D(blx, bly, blz);
                                points.Add(pt);
                            }
                        }

                    }
                    else if (ent is MxDrawText)
                    {

                        MxDrawText acTextent = (MxDrawText)ent;
                        MxDrawPoint mmXDrawPoint = acTextent.Position;
                        blx = mmXDrawPoint.x;
                        bly = mmXDrawPoint.y;
                        // Plain text entities use their insertion point for X and Y and the whole
                        // text as the elevation, filtered by the same numeric pattern as block
                        // attributes.
                        if (System.Text.RegularExpressions.Regex.IsMatch(acTextent.TextString, "^[+-]?\\d*[.]?\\d*$") && acTextent.TextString != "")//包含数字切不为空
                        {
                            blz = Convert.ToDouble(acTextent.TextString);
                            m_eval_avg = m_eval_avg + blz;//用来计算高程平均值
                            Point3D pt = new Point3D(blx, bly, blz);
                            points.Add(pt);
                        }


                    }

                }
            }
            catch (Exception ex)
            {
                // Any conversion or COM error stops the whole build: the user sees the message and
                // no partial mesh is created.
                MessageBox.Show(ex.Message);
                return false;
            }
            if (points.Count == 0)
                return false;

            // g_Pts keeps the sampled points in the same order as the list, for the pipe
            // ground-line data set below.
            g_Pts = new Point3D[points.Count];
            for (int k = 1; k <= points.Count; k++)
            {
                g_Pts[k - 1] = points[k - 1];
            }


            m_eval_avg = m_eval_avg / points.Count;


            // Smooth triangulation of the scattered points; the convex hull is fully triangulated,
            // so concave boundaries produce long thin triangles that the filter below removes.
            Mesh mesh = UtilityEx.Triangulate(points, Mesh.natureType.Smooth); //按照三角化之后的网格数计算；
            mesh.EdgeStyle = Mesh.edgeStyleType.FreeEdgesShadowed;

            //计算三角面最大边和平均长度；
            List<double> m_allLength = new List<double>();
            List<double> m_sumLength = new List<double>();
            //计算最大的边长
            for (int i = 0; i < mesh.Triangles.ToList().Count; ++i)
            {
                double leftEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[i].V1], mesh.Vertices[mesh.Triangles[i].V2]);
                double rigthEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[i].V2], mesh.Vertices[mesh.Triangles[i].V3]);
                double bottomEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[i].V3], mesh.Vertices[mesh.Triangles[i].V1]);
                double[] allEdge = new double[3] { leftEdge, rigthEdge, bottomEdge };
                m_allLength.Add(allEdge.Max());
                double flengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[i].V1], mesh.Vertices[mesh.Triangles[i].V2]);
                double slengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[i].V2], mesh.Vertices[mesh.Triangles[i].V3]);
                double tlengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[i].V3], mesh.Vertices[mesh.Triangles[i].V1]);
                m_sumLength.Add(flengthXOY + slengthXOY + tlengthXOY);
            }
            // Despite its name this is the mean of the per-triangle longest 3D edges, and
            // dis_dis_length is the mean 2D edge length (mean perimeter divided by three).
            double max_max_length = m_allLength.Average();
            double dis_dis_length = m_sumLength.Average() / 3;

            //根据三角面创建新的三角面集合
            List<IndexTriangle> tiangleList = mesh.Triangles.ToList();
            for (int j = 0; j < mesh.Triangles.ToList().Count; ++j)
            {
                IndexTriangle temp = mesh.Triangles[j];
                double leftEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[j].V1], mesh.Vertices[mesh.Triangles[j].V2]);
                double rigthEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[j].V2], mesh.Vertices[mesh.Triangles[j].V3]);
                double bottomEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[j].V3], mesh.Vertices[mesh.Triangles[j].V1]);
                double[] allEdge = new double[3] { leftEdge, rigthEdge, bottomEdge };
                double m_max_length = allEdge.Max();

                double flengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[j].V1], mesh.Vertices[mesh.Triangles[j].V2]);
                double slengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[j].V2], mesh.Vertices[mesh.Triangles[j].V3]);
                double tlengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[j].V3], mesh.Vertices[mesh.Triangles[j].V1]);
                double m_dis_length = new double[3] { flengthXOY, slengthXOY, tlengthXOY }.Max();


                // A triangle is dropped only when both tests hold. With autoFilterTimes 3, a mean
                // longest edge of 10 and a mean plan edge of 8, a triangle whose longest 3D edge
                // is 35 and longest plan edge is 33 is removed (35 ≥ 30 and 33 ≥ 24). A triangle
                // that is long in 3D only, such as a steep face, stays.
                if (m_max_length >= Public.GlobalManager.Instance.autoFilterTimes * max_max_length && m_dis_length >= Public.GlobalManager.Instance.autoFilterTimes * dis_dis_length)
                {
                    // Removal works on the copy tiangleList while indexing the original
                    // mesh.Triangles, so the indices used in this loop stay valid until the
                    // filtered array is assigned after the loop.
                    tiangleList.Remove(temp);
                }

            }
            mesh.Triangles = tiangleList.ToArray();

            // The mesh goes on a view3d layer named after the drawing's ground layer, created on
            // first use and locked so the terrain can't be picked or edited in the 3D view.
            if (!view3d.Layers.Contains(gndEntLayer))
            {
                view3d.Layers.Add(gndEntLayer);
            }
            view3d.Layers[gndEntLayer].Locked = true;

            // Alpha 127 makes the terrain half transparent, so pipes below ground stay visible
            // through it.
            view3d.Entities.Add(mesh, gndEntLayer,Color.FromArgb(127, Color.LightGreen));


            view3d.Camera.ProjectionMode = devDept.Graphics.projectionType.Perspective;
            // Near and far planes are refitted after the new mesh is added so the perspective
            // camera doesn't clip the terrain.
            view3d.AdjustNearAndFarPlanes();
            view3d.ShowVertices = false;
            view3d.Invalidate();
            view3d.OriginSymbol.Visible = false;
            view3d.Refresh();

            //待重算的标记
            foreach (Pipe pipe in Pipes.dwgPipes.pipes)
            {
                // Every pipe is marked for recalculation and gets its own copy of the sampled
                // points converted to the drawing point type.
                pipe.needRecalZDGndLine = true;
                pipe.currentGndNetVertex = Public.StaticFunctions.GetMXDrawPoints(g_Pts).ToList();

                // Ground line type -1 becomes 0 and types 1 or 2 become 2; any other value is left
                // as it is.
                if (pipe.GndLineType == -1)
                    pipe.GndLineType = 0;
                else if (pipe.GndLineType == 1 || pipe.GndLineType == 2)
                    pipe.GndLineType = 2;
            }



            return true;
        }

        /// <summary>
        /// Without a saved ground layer and entity type it always rebuilds; otherwise it asks on
        /// the command line, with R (refresh) as the default and G (rebuild), accepting either
        /// case.
        /// </summary>
        void CreateLandformNew()
        {
            bool ret = false;
            if (Pipes.dwgPipes.gndEntityLayer == null || Pipes.dwgPipes.gndEntityLayer==""
                || Pipes.dwgPipes.gndEntityType == null || Pipes.dwgPipes.gndEntityType == "")
                ret = this.GenerateLandform();
            else
            {
                MxDrawUtilityClass mxUtility = new MxDrawUtilityClass();
                string sel = mxUtility.GetString("\n[刷新三维地形(R)/重建三维地形(G)]", "R");
                if (sel == "R" || sel == "r")
                {
                    ret = this.RefreshLandform();
                }
                else if (sel == "G" || sel == "g")
                {
                    ret = this.GenerateLandform();
                }
                else
                    return;
            }

            if (ret)
            {
                dwgview.Prompt("\n......已生成三维地形，请打开三维视图刷新查看......");
            }
            else
            {
                // After a failure the saved ground layer and type are cleared, so the next call
                // skips the prompt and goes straight to a full rebuild.
                Pipes.dwgPipes.gndEntityLayer = null;
                Pipes.dwgPipes.gndEntityType = null;
            }
        }
        

        /// <summary>
        /// Runs the same terrain pipeline as DoCreateLandform, but on the single layer of the first
        /// entity the user picks. The result goes on view3d layer 0 in wireframe, and the outcome
        /// is reported in a message box instead of a return value.
        /// </summary>
        void CreateLandform_bak()
        {
            MxDrawSelectionSetClass mxSelectionSet = new MxDrawSelectionSetClass();
            MxDrawUtilityClass mxUtility = new MxDrawUtilityClass();
            mxUtility.Prompt("\n选择地面标高:");
            mxSelectionSet.Select(MCAD_McSelect.mcSelectionSetUserSelect, null, null, null);
            //选择一个图元
            string gndEntLayer = mxSelectionSet.Item(0).Layer;

            MxDrawApplicationClass mxApp = new MxDrawApplicationClass();
            MxDrawUtilityClass mxUtility2 = new MxDrawUtilityClass();

            //获取当前空间
            MxDrawBlockTableRecordIterator it = mxApp.WorkingDatabase().CurrentSpace().NewIterator();
            if (it == null)
                return;

            //遍历图元
            List<MxDrawEntity> list = new List<MxDrawEntity>();
            while (!it.Done())
            {
                MxDrawEntity ent = it.GetEntity();
                if (ent != null)
                {
                    //图层
                    if (ent.Layer == gndEntLayer)
                        list.Add(ent);
                }
                it.Step(true, true);
            }

            view3d.Clear();

            double blx = 0;
            double bly = 0;
            double blz = 0;
            //读取文字和块,采样点的数据
            List<Point3D> points = new List<Point3D>();
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    MxDrawEntity ent = list[i];

                    if (ent is MxDrawBlockReference)
                    {
                        MxDrawBlockReference acblkent = (MxDrawBlockReference)ent;
                        MxDrawPoint mXDrawPoint = acblkent.Position;
                        blx = mXDrawPoint.x;
                        bly = mXDrawPoint.y;
                        if (acblkent.AttributeCount > 0)
                        {
                            MxDrawAttribute pAtt = acblkent.AttributeItem(0);
                            // Block attributes are converted directly, so a non-numeric attribute
                            // throws and is reported by the catch below.
                            blz = System.Convert.ToDouble(pAtt.TextString);
                            m_eval_avg = m_eval_avg + blz;//用来计算高程平均值
                            Point3D pt = new Point3D(blx, bly, blz);
                            points.Add(pt);
                        }
                    }
                    else if (ent is MxDrawText)
                    {

                        MxDrawText acTextent = (MxDrawText)ent;
                        MxDrawPoint mmXDrawPoint = acTextent.Position;
                        blx = mmXDrawPoint.x;
                        bly = mmXDrawPoint.y;
                        string txt = acTextent.TextString;
                        double num = -1;
                        // TryParse leaves num at 0 on failure, and the 0.001 threshold then also
                        // skips texts reading zero or negative heights, unlike the block branch.
                        double.TryParse(txt, out num);
                        if (num > 0.001)    //系统能将字符串转换成数字
                        {
                            blz = Convert.ToDouble(acTextent.TextString);
                            m_eval_avg = m_eval_avg + blz;//用来计算高程平均值
                            Point3D pt = new Point3D(blx, bly, blz);
                            points.Add(pt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is shown but the method carries on with the points read before the
                // exception, returning only if none were collected.
                MessageBox.Show(ex.Message);
            }
            if (points.Count == 0)
                return;

            g_Pts = new Point3D[points.Count];
            for (int k = 1; k <= points.Count; k++)
            {
                g_Pts[k - 1] = points[k - 1];
            }

            m_eval_avg = m_eval_avg / points.Count;


            Mesh mesh = UtilityEx.Triangulate(points, Mesh.natureType.Smooth); //按照三角化之后的网格数计算；
            mesh.EdgeStyle = Mesh.edgeStyleType.FreeEdgesShadowed;

            //计算三角面最大边和平均长度；
            List<double> m_allLength = new List<double>();
            List<double> m_sumLength = new List<double>();
            //计算最大的边长
            for (int i = 0; i < mesh.Triangles.ToList().Count; ++i)
            {
                double leftEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[i].V1], mesh.Vertices[mesh.Triangles[i].V2]);
                double rigthEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[i].V2], mesh.Vertices[mesh.Triangles[i].V3]);
                double bottomEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[i].V3], mesh.Vertices[mesh.Triangles[i].V1]);
                double[] allEdge = new double[3] { leftEdge, rigthEdge, bottomEdge };
                m_allLength.Add(allEdge.Max());
                double flengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[i].V1], mesh.Vertices[mesh.Triangles[i].V2]);
                double slengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[i].V2], mesh.Vertices[mesh.Triangles[i].V3]);
                double tlengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[i].V3], mesh.Vertices[mesh.Triangles[i].V1]);
                m_sumLength.Add(flengthXOY + slengthXOY + tlengthXOY);
            }
            double max_max_length = m_allLength.Average();
            double dis_dis_length = m_sumLength.Average() / 3;

            //根据三角面创建新的三角面集合
            List<IndexTriangle> tiangleList = mesh.Triangles.ToList();
            for (int j = 0; j < mesh.Triangles.ToList().Count; ++j)
            {
                IndexTriangle temp = mesh.Triangles[j];
                double leftEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[j].V1], mesh.Vertices[mesh.Triangles[j].V2]);
                double rigthEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[j].V2], mesh.Vertices[mesh.Triangles[j].V3]);
                double bottomEdge = Cal_Dist(mesh.Vertices[mesh.Triangles[j].V3], mesh.Vertices[mesh.Triangles[j].V1]);
                double[] allEdge = new double[3] { leftEdge, rigthEdge, bottomEdge };
                double m_max_length = allEdge.Max();

                double flengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[j].V1], mesh.Vertices[mesh.Triangles[j].V2]);
                double slengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[j].V2], mesh.Vertices[mesh.Triangles[j].V3]);
                double tlengthXOY = Cal_Dist_2D(mesh.Vertices[mesh.Triangles[j].V3], mesh.Vertices[mesh.Triangles[j].V1]);
                double m_dis_length = new double[3] { flengthXOY, slengthXOY, tlengthXOY }.Max();


                if (m_max_length >= Public.GlobalManager.Instance.autoFilterTimes * max_max_length && m_dis_length >= Public.GlobalManager.Instance.autoFilterTimes * dis_dis_length)
                {
                    tiangleList.Remove(temp);
                }

            }
            mesh.Triangles = tiangleList.ToArray();


            // Added to layer index 0 with no layer locking, unlike DoCreateLandform.
            view3d.Entities.Add(mesh, 0, Color.FromArgb(127, Color.LightGreen));

            view3d.Camera.ProjectionMode = devDept.Graphics.projectionType.Perspective;
            view3d.AdjustNearAndFarPlanes();
            view3d.DisplayMode = devDept.Eyeshot.displayType.Wireframe;
            view3d.ShowVertices = false;
            view3d.Invalidate();
            view3d.OriginSymbol.Visible = false;
            view3d.Refresh();

            //待重算的标记
            foreach (Pipe pipe in Pipes.dwgPipes.pipes)
            {
                // Compares the pipe's old vertex count before overwriting it; only a different
                // number of sample points marks the pipe for recalculation, so equal counts with
                // moved points are not flagged.
                pipe.needRecalZDGndLine = pipe.currentGndNetVertex.Count == g_Pts.Count() ? false : true;
                pipe.currentGndNetVertex = Public.StaticFunctions.GetMXDrawPoints(g_Pts).ToList();

                if (pipe.GndLineType == -1)
                    pipe.GndLineType = 0;
                else if (pipe.GndLineType == 1 || pipe.GndLineType == 2)
                    pipe.GndLineType = 2;
            }


            MessageBox.Show("已生成三维地形，请打开三维视图刷新查看。");
        }

        /// <summary>
        /// Runs the interactive tool on the plan view, then marks every pipe for ground-line
        /// recalculation whatever the tool did.
        /// </summary>
        void CreatePlunge()
        {
            ToolCreatePlunge tool = new ToolCreatePlunge(dwgview);
            tool.Run();

            foreach (Pipe pipe in Pipes.dwgPipes.pipes)
            {
                pipe.needRecalZDGndLine = true;
            }
        }


        /// <summary>
        /// Vert.Panel1 is collapsed exactly when the plan box is unchecked, Vert.Panel2 when the 3D
        /// box is unchecked, and Hori.Panel2 when the profile box is unchecked; Hori.Panel1 is
        /// collapsed only when the profile view is the only one checked.
        /// </summary>
        void ShowHideViews1()
        {
            try
            {
                if (bciShowPMView.Checked == true)
                {
                    if (bciShow3DView.Checked == true)
                    {
                        if (bciShowZDView.Checked == true)
                        {
                            // Only the case with all three views shown invalidates view3d before
                            // the layout changes.
                            this.view3d.Invalidate();
                            this.splitContainerVert.Panel1Collapsed = false;
                            this.splitContainerVert.Panel2Collapsed = false;
                            this.splitContainerHori.Panel1Collapsed = false;
                            this.splitContainerHori.Panel2Collapsed = false;
                        }
                        else
                        {
                            this.splitContainerVert.Panel1Collapsed = false;
                            this.splitContainerVert.Panel2Collapsed = false;
                            this.splitContainerHori.Panel1Collapsed = false;
                            this.splitContainerHori.Panel2Collapsed = true;
                        }

                    }
                    else
                    {
                        if (bciShowZDView.Checked == true)
                        {
                            this.splitContainerVert.Panel1Collapsed = false;
                            this.splitContainerVert.Panel2Collapsed = true;
                            this.splitContainerHori.Panel1Collapsed = false;
                            this.splitContainerHori.Panel2Collapsed = false;
                        }
                        else
                        {
                            this.splitContainerVert.Panel1Collapsed = false;
                            this.splitContainerVert.Panel2Collapsed = true;
                            this.splitContainerHori.Panel1Collapsed = false;
                            this.splitContainerHori.Panel2Collapsed = true;
                        }
                    }
                }
                else
                {
                    if (bciShow3DView.Checked == true)
                    {
                        if (bciShowZDView.Checked == true)
                        {
                            this.splitContainerVert.Panel1Collapsed = true;
                            this.splitContainerVert.Panel2Collapsed = false;
                            this.splitContainerHori.Panel1Collapsed = false;
                            this.splitContainerHori.Panel2Collapsed = false;
                        }
                        else
                        {
                            this.splitContainerVert.Panel1Collapsed = true;
                            this.splitContainerVert.Panel2Collapsed = false;
                            this.splitContainerHori.Panel1Collapsed = false;
                            this.splitContainerHori.Panel2Collapsed = true;
                        }
                    }
                    else
                    {
                        if (bciShowZDView.Checked == true)
                        {
                            this.splitContainerVert.Panel1Collapsed = true;
                            this.splitContainerVert.Panel2Collapsed = true;
                            this.splitContainerHori.Panel1Collapsed = true;
                            this.splitContainerHori.Panel2Collapsed = false;
                        }
                        else
                        {
                            // With nothing checked the layout falls back to the plan-only
                            // arrangement, the same as the case checked earlier in the plan
                            // branch.
                            this.splitContainerVert.Panel1Collapsed = false;
                            this.splitContainerVert.Panel2Collapsed = true;
                            this.splitContainerHori.Panel1Collapsed = false;
                            this.splitContainerHori.Panel2Collapsed = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The three view handlers share one rule: if the click leaves all three unchecked, the
        /// plan view is rechecked so at least one pane stays visible, then the layout is applied.
        /// </summary>
        private void bciShowPMView_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (bciShowPMView.Checked == false && bciShow3DView.Checked == false && bciShowZDView.Checked == false)
                bciShowPMView.Checked = true;

            this.ShowHideViews1();
        }

        private void bciShow3DView_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (bciShowPMView.Checked == false && bciShow3DView.Checked == false && bciShowZDView.Checked == false)
                bciShowPMView.Checked = true;

            this.ShowHideViews1();
        }

        private void bciShowZDView_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (bciShowPMView.Checked == false && bciShow3DView.Checked == false && bciShowZDView.Checked == false)
                bciShowPMView.Checked = true;

            this.ShowHideViews1();
        }

        /// <summary>
        /// Resets the check boxes to plan only and sets the split-container flags directly without
        /// going through ShowHideViews1.
        /// </summary>
        void ShowHideViews()
        {
            bciShowPMView.Checked = true;
            bciShow3DView.Checked = false;
            bciShowZDView.Checked = false;
            splitContainerHori.Panel1Collapsed = false;
            splitContainerHori.Panel2Collapsed = true;
            splitContainerVert.Panel1Collapsed = true;
            splitContainerVert.Panel2Collapsed = true;
        }

        private void bciShowModelPM_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            dwgview.ShowModelBar = bciShowModelPM.Checked;
        }

        private void bciShowCommandPM_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            dwgview.ShowCommandWindow = bciShowCommandPM.Checked;
        }

        /// <summary>
        /// Swaps the orientation of both split containers in opposite directions and mirrors the
        /// state into bciPmZdPar, so the two ribbon options act as a pair.
        /// </summary>
        private void bciIs3DHori_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            this.splitContainerHori.Orientation = bciPmZdHori.Checked ? Orientation.Vertical : Orientation.Horizontal;
            this.splitContainerVert.Orientation = bciPmZdHori.Checked ? Orientation.Horizontal : Orientation.Vertical;
            this.bciPmZdPar.Checked = !bciPmZdHori.Checked;

            // The 260 and 789 pixel splitter positions swap between the containers so the larger
            // share follows the new orientation.
            if (bciPmZdPar.Checked)
            {
                this.splitContainerVert.SplitterDistance = 260;
                this.splitContainerHori.SplitterDistance = 789;
            }
            else
            {
                this.splitContainerVert.SplitterDistance = 789;
                this.splitContainerHori.SplitterDistance = 260;
            }
        }

        /// <summary>
        /// Keeps the side-by-side option and the stacked option mutually exclusive by setting the
        /// other one to the opposite state.
        /// </summary>
        private void bciIsZDPar_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            this.bciPmZdHori.Checked = !bciPmZdPar.Checked;
        }

        /// <summary>
        /// The plan-view chrome toggles (model bar, command window, status bar, tool bars) each
        /// copy their check state straight onto dwgview; the ZD toggles below do the same for
        /// dwgViewZD.
        /// </summary>
        private void bciShowStatusBarPM_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            this.dwgview.ShowStatusBar = bciShowStatusBarPM.Checked;
        }

        private void bciShowToolBarPM_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            dwgview.ShowToolBars = bciShowToolBarPM.Checked;
        }

        private void bciShowModelZD_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            this.dwgViewZD.ShowModelBar = bciShowModelZD.Checked;
        }

        private void bciShowCommandZD_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.ShowCommandWindow = bciShowCommandZD.Checked;
        }

        private void bciShowStatusBarZD_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            this.dwgViewZD.ShowStatusBar = bciShowStatusBarZD.Checked;
        }

        private void bciShowToolBarZD_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.ShowToolBars = bciShowToolBarZD.Checked;
        }

        /// <summary>
        /// These buttons only pass a numeric command id to dwgview.DoCommand; dwgview decides what
        /// each id runs.
        /// </summary>
        private void bbiJigBlock_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.DoCommand(1111);
        }

        private void bbiFilterSelect_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.DoCommand(1112);
        }

        private void bbiUnModeDialog_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.DoCommand(1113);
        }

        private void bbiGetEntity_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.DoCommand(1114);
        }

        private void bbiTestViewPort_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

    }
}
