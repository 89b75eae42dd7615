/*
 * Lets the user find where a chosen pipe polyline crosses other pipe polylines, then attach a
 * crossing record and a short yellow marker line to the pipe node each crossing belongs to.
 * DrawCrossPipe collects the crossings between two picked nodes, drops near duplicates, sorts them
 * by position along the pipe, and hands them to formCrossPipeDrawing as cpds together with a
 * cpd2Node map. DrawCurCrossPipe then handles the entry at cpds[cpIndex] on each call, using
 * GetCrossVec for polyline crossings, and moves cpIndex on to the next highlighted crossing.
 * DrawCrossPipeManual instead loops over lines the user draws, creating records for each pipe they
 * cut until a point pick is cancelled. Both writers fill Cross fields from the same form text
 * boxes.
 */
using DevExpress.XtraBars.Ribbon;
using Login;
using System;
using System.Linq;
using System.Windows.Forms;
using MxDrawXLib;
using System.Collections.Generic;

namespace RaldaVel
{
    public partial class FormMain : RibbonForm
    {
        /// <summary>
        /// 选择管线及节点范围，查找交叉管线
        /// </summary>
        private void DrawCrossPipe()
        {
            // Any exception that escapes the steps below is swallowed by the outer catch, so a
            // failure ends the command with whatever form state was already set.
            try
            {
                MxDrawUiPrEntity mxUiprEnt = new MxDrawUiPrEntityClass();  //选择对象
                // The prompt accepts an empty response and offers only entities that pass the
                // filter from PlaneEditing.BuildFilter.
                mxUiprEnt.isAllowNone = true;
                mxUiprEnt.setFilter(PlaneEditing.BuildFilter());
                mxUiprEnt.message = "\n请选择管线";
                // When the crossing mode flag is off, the pending command is ended by sending an
                // empty string, and nothing is selected.
                if (!isDrawCrossing)
                {
                    dwgview.SendStringToExecute("");
                    return;
                }
                MxDrawPolyline pline = null;
                Pipe pipe = null;
                // Keeps prompting until the picked entity is a polyline registered in id2pipe; a
                // non-OK status leaves the mode, stops all highlighting and hides the crossing
                // form.
                while (true)
                {
                    dwgview.MakeCurrentOcx();
                    if (mxUiprEnt.go() == MCAD_McUiPrStatus.MCAD_McUiPrStatus_OK)
                    {
                        if (mxUiprEnt.Entity() as MxDrawPolyline != null)
                        {
                            pline = mxUiprEnt.Entity() as MxDrawPolyline;
                            ObjectId id = new ObjectId(pline.ObjectID);
                            if (Pipes.dwgPipes.id2pipe.ContainsKey(id))
                            {
                                pipe = Pipes.dwgPipes.id2pipe[id];
                            }
                            // pipe stays null for a polyline that is not a known pipe, so the loop
                            // asks again.
                            if (pipe != null)
                                break;
                        }
                    }
                    else
                    {
                        dwgview.StopAllTwinkeEnt();
                        isDrawCrossing = false;
                        this.formCrossPipeDrawing.Hide();
                        return;
                    }
                }
                // The two node picks may come in either order; the swap makes nodeMin <= nodeMax
                // so the segment loop runs forward, e.g. picks 5 then 2 become 2..5.
                int nodeMin = GetNodeIndex("\n请选择起始节点");
                int nodeMax = GetNodeIndex("\n请选择终止节点");
                if (nodeMin > nodeMax)
                {
                    int swap = nodeMax;
                    nodeMax = nodeMin;
                    nodeMin = swap;
                }
                MxDrawDatabase dwgdb = (MxDrawDatabase)dwgview.GetDatabase();
                MxDrawBlockTableRecord dwgms = dwgdb.CurrentSpace();
                //设置选择集过滤器
                MxDrawResbuf filter = new MxDrawResbufClass();
                // This entry limits the crossing selection to LWPOLYLINE entities; the layer entry
                // added below narrows it to pipe layers.
                filter.AddStringEx("LWPOLYLINE", 5020);
                // A missing key in the layer dictionary throws here; the form is hidden but the
                // search still runs, with no layer entry in the filter.
                try
                {
                    //管线图层
                    string layers = Pipes.dwgPipes.layer["供水管线"] + "," +
                         Pipes.dwgPipes.layer["供水管线（中水）"] + "," +
                         Pipes.dwgPipes.layer["电力管线"] + "," +
                         Pipes.dwgPipes.layer["通信管线"] + "," +
                         Pipes.dwgPipes.layer["广播电视管线"] + "," +
                         Pipes.dwgPipes.layer["热力管线"] + "," +
                         Pipes.dwgPipes.layer["雨水管线"] + "," +
                         Pipes.dwgPipes.layer["污水管线"] + "," +
                         Pipes.dwgPipes.layer["低压燃气管线"] + "," +
                         Pipes.dwgPipes.layer["中压燃气管线"] + "," +
                         Pipes.dwgPipes.layer["高压燃气管线"] + "," +
                         Pipes.dwgPipes.layer["未知压力燃气管线"] + "," +
                         Pipes.dwgPipes.layer["废弃燃气管线"] + "," +
                         Pipes.dwgPipes.layer["工业管线"] + "," +
                         Pipes.dwgPipes.layer["管廊管线"] + "," +
                         Pipes.dwgPipes.layer["不明管线（不明确）"] + "," +
                         Pipes.dwgPipes.layer["未名管线（未知名）"];
                    // Group code 8 is the DXF layer-name code, and the comma-separated list
                    // matches an entity on any of the listed layers.
                    filter.AddStringEx(layers, 8);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    this.formCrossPipeDrawing.Hide();
                }
                MxDrawPoint pt1 = null;
                MxDrawPoint pt2 = null;

                //存储交叉点
                List<CrossPipeData> list = new List<CrossPipeData>();
                // Maps each crossing record to the node that begins the segment it was found on;
                // keys are the record objects themselves, so entries dropped from list by
                // deduplication stay here.
                Dictionary<CrossPipeData, Node> cpd2Node = new Dictionary<CrossPipeData, Node>();
                // Walks vertices nodeMin..nodeMax, treating each consecutive pair as one pipe
                // segment; the first pass only stores the start point.
                for (int index = nodeMin; index <= nodeMax; ++index)
                {
                    if (index == nodeMin)
                    {
                        pt1 = pline.GetPointAt(index);
                    }
                    else
                    {
                        //新加线型来查找交叉点
                        pt2 = pline.GetPointAt(index);
                        MxDrawSelectionSet dwgss = new MxDrawSelectionSetClass();
                        // A crossing-window selection from pt1 to pt2 gathers candidate pipes near
                        // this segment, and the temporary line added next gives IntersectWith a
                        // real segment to test against.
                        dwgss.Select(MCAD_McSelect.MCAD_McSelect_Crossing, pt1, pt2, filter);
                        MxDrawLine line = dwgms.AddLine(pt1.x, pt1.y, pt2.x, pt2.y);
                        for (int count = 0; count < dwgss.Count; ++count)
                        {
                            MxDrawEntity ent = dwgss.Item(count);
                            if (ent == null)
                                continue;
                            // With no extension option only true intersections count, and only the
                            // first intersection point is kept per entity.
                            MxDrawPoints intersectPts = ent.IntersectWith(line, MCAD_McExtendOption.MCAD_McExtendOption_None);
                            if (intersectPts.Count > 0)
                            {
                                // The segment from vertex index-1 to index is recorded against
                                // nodes[index-1], e.g. the segment from vertex 3 to vertex 4 goes
                                // to nodes[3].
                                Node node = pipe.nodes[index - 1];
                                CrossPipeData cpd = new CrossPipeData(intersectPts.Item(0), (int)ent.ObjectID);
                                list.Add(cpd);
                                cpd2Node.Add(cpd, node);
                            }
                        }
                        // The end point becomes the next segment's start, and the temporary line
                        // is erased so it does not stay in the drawing.
                        pt1 = pt2;
                        //删除线
                        line.Erase();
                    }
                }

                // Drops repeats, such as a pipe crossing exactly at a shared vertex and found from
                // both segments: a record is skipped when an earlier kept one has the same
                // crossPipeId and a point within 0.001, e.g. points 0.0004 apart on the same
                // entity.
                List<CrossPipeData> temp = new List<CrossPipeData>();
                for (int index = 0; index < list.Count; ++index)
                {
                    bool isRepeat = false;
                    for (int j = 0; j < temp.Count; ++j)
                    {
                        if (list[index].intersectPoint.DistanceTo(temp[j].intersectPoint) < 0.001 &&
                            list[index].crossPipeId == temp[j].crossPipeId)
                            isRepeat = true;
                    }
                    if (!isRepeat)
                        temp.Add(list[index]);
                }
                // The form's previous results are cleared before refilling, and cpd2Node is
                // replaced wholesale.
                formCrossPipeDrawing.cpds.Clear();
                formCrossPipeDrawing.cpd2Node = cpd2Node;
                try
                {
                    for (int i = 0; i < temp.Count(); ++i)
                    {
                        // Each kept crossing gets its curve parameter on the selected pipe
                        // polyline, which orders crossings by distance along the pipe; a failure
                        // shows the message and leaves the remaining params unset by this loop.
                        double param = 0;
                        pline.GetParamAtPoint(temp.ElementAt(i).intersectPoint, ref param);
                        temp.ElementAt(i).param = param;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
                // OrderBy is lazy and stable, so ret is sorted again on each Count or ElementAt
                // below, and equal params keep their found order.
                var ret = temp.OrderBy(cr => cr.param);
                foreach (var vv in ret)
                {
                    formCrossPipeDrawing.cpds.Add(vv);
                }
                // The first crossing along the pipe is highlighted, named in the form's combo box
                // and centred in view; with none found the form is hidden.
                if (ret.Count() > 0)
                {
                    MxDrawEntity ent2 = dwgdb.ObjectIdToObject(ret.ElementAt(0).crossPipeId) as MxDrawEntity;
                    if (ent2 != null)
                    {
                        dwgview.TwinkeEnt(ret.ElementAt(0).crossPipeId);
                        formCrossPipeDrawing.SetCmbCrossName(ret.ElementAt(0).crossPipeId);
                    }
                    dwgview.ZoomCenter(ret.ElementAt(0).intersectPoint.x, ret.ElementAt(0).intersectPoint.y);
                }
                else
                {
                    formCrossPipeDrawing.Hide();
                }
                // InitSelect runs in both cases, after cpds has been filled.
                formCrossPipeDrawing.InitSelect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 绘制指定管线的交叉管线
        /// </summary>
        private void DrawCurCrossPipe()
        {
            if (!isPositive(this.formCrossPipeDrawing, this.formCrossPipeDrawing.txbDist.Text.Trim(), "里程") ||
                !isPositive(this.formCrossPipeDrawing, this.formCrossPipeDrawing.txbElevation.Text.Trim(), "标高"))
                return;
            double parsedValue;
            if (!double.TryParse(formCrossPipeDrawing.txbBaseSize.Text.Trim(), out parsedValue) ||
                !double.TryParse(formCrossPipeDrawing.txbThickness.Text.Trim(), out parsedValue))
            {
                MessageBox.Show("请输入有效的数值");
                return;
            }
            MxDrawDatabase dwgdb = (MxDrawDatabase)dwgview.GetDatabase();
            MxDrawBlockTableRecord dwgms = dwgdb.CurrentSpace();
            MxDrawPoint pt1 = new MxDrawPointClass();
            MxDrawPoint pt2 = new MxDrawPointClass();
            // Nothing is done when the form holds no crossings; cpIndex is then used as given as
            // the position in cpds.
            if (formCrossPipeDrawing.cpds == null)  
                return;
            if (formCrossPipeDrawing.cpds.Count < 1) {
                return;
            }
            dwgview.LineWidth = 0.3;
            string newLayer = Pipes.dwgPipes.layer["交叉管线"];
            MxDrawLayerTable layTab = dwgdb.GetLayerTable();
            // The crossing layer is created on first use so the marker line can be placed on it.
            if (layTab.GetAt(newLayer, false) == null)
            {
                layTab.Add(newLayer);
            }
            MxDrawPoint ptCross = formCrossPipeDrawing.cpds.ElementAt(formCrossPipeDrawing.cpIndex).intersectPoint;
            int id = formCrossPipeDrawing.cpds[formCrossPipeDrawing.cpIndex].crossPipeId;
            MxDrawEntity ent = dwgdb.ObjectIdToObject(id) as MxDrawEntity;
            if (ent != null)
            {
                // For a straight crossing pipe the marker runs along its start-to-end direction, 3
                // units each side of the crossing: direction (3,4) normalizes to (0.6,0.8), so a
                // crossing at (100,50) gives (98.2,47.6) to (101.8,52.4).
                if (ent as MxDrawLine != null)
                {
                    MxDrawLine line = (MxDrawLine)ent;
                    MxDrawPoint pt3 = line.StartPoint;
                    MxDrawPoint pt4 = line.EndPoint;
                    devDept.Geometry.Vector2D vec = new devDept.Geometry.Vector2D(pt4.x - pt3.x, pt4.y - pt3.y);
                    vec.Normalize();
                    pt1.x = ptCross.x - vec.X * 3;
                    pt1.y = ptCross.y - vec.Y * 3;
                    pt2.x = ptCross.x + vec.X * 3;
                    pt2.y = ptCross.y + vec.Y * 3;
                }
                else if (ent as MxDrawPolyline != null)
                {
                    MxDrawPolyline pline = (MxDrawPolyline)ent;
                    // For a polyline the direction comes from GetCrossVec; a null result ends the
                    // call with nothing recorded or advanced.
                    devDept.Geometry.Vector2D vec = GetCrossVec(ptCross, pline);
                    if (vec == null)
                        return;
                    pt1.x = ptCross.x - vec.X * 3;
                    pt1.y = ptCross.y - vec.Y * 3;
                    pt2.x = ptCross.x + vec.X * 3;
                    pt2.y = ptCross.y + vec.Y * 3;
                }
                //处理数据 与节点关联
                Node node = formCrossPipeDrawing.cpd2Node[formCrossPipeDrawing.cpds[formCrossPipeDrawing.cpIndex]];
                MxDrawPoint offsetPt = node.vertex.position;
                devDept.Geometry.Point2D pointInter = new devDept.Geometry.Point2D(ptCross.x, ptCross.y);
                devDept.Geometry.Point2D pointCenter = new devDept.Geometry.Point2D(offsetPt.x, offsetPt.y);
                var dis = devDept.Geometry.Point2D.Distance(pointInter, pointCenter);
                Cross cr = null;
                bool isHave = false;
                // An existing Cross whose offset lies within 0.1 of this distance counts as the
                // same crossing and is updated in place; the loop does not stop early, so the last
                // match wins. Example: stored 12.34 against 12.40 differs by 0.06 and is reused.
                for (int i = 0; i < node.crosses.Count; i++)
                {
                    if (Math.Abs(node.crosses[i].offset - dis) < 0.1)
                    {
                        cr = node.crosses[i];
                        isHave = true;
                    }
                }
                if (!isHave)
                {
                    cr = new Cross();
                }
                cr.name = formCrossPipeDrawing.cbbCrossName.Text;
                cr.elevationType = formCrossPipeDrawing.cbbElevationType.Text;
                cr.basicSize = Convert.ToDouble(formCrossPipeDrawing.txbBaseSize.Text.Trim());
                cr.dist = Convert.ToDouble(formCrossPipeDrawing.txbDist.Text.Trim());
                cr.size = formCrossPipeDrawing.txbSize.Text.Trim();
                // type is set to the same text as size.
                cr.type = cr.size;
                cr.elevation = Convert.ToDouble(formCrossPipeDrawing.txbElevation.Text.Trim());
                cr.thickness = Convert.ToDouble(formCrossPipeDrawing.txbThickness.Text.Trim());
                cr.offset = dis;
                //没有添加
                if (!isHave)
                {
                    MxDrawLine line = dwgms.AddLine(pt1.x, pt1.y, pt2.x, pt2.y);
                    line.colorIndex = MCAD_COLOR.MCAD_COLOR_YELLOW;
                    line.Layer = Pipes.dwgPipes.layer["交叉管线"];
                    cr.dashline = new ObjectId(line.ObjectID);
                    node.crosses.Add(cr);
                }
                // Stops highlighting the handled crossing and advances cpIndex; if crossings
                // remain, the next one is highlighted, named and centred.
                dwgview.StopTwinkeEnt(formCrossPipeDrawing.cpds[formCrossPipeDrawing.cpIndex].crossPipeId);
                formCrossPipeDrawing.cpIndex++;
                if (formCrossPipeDrawing.cpIndex < formCrossPipeDrawing.cpds.Count)
                {
                    dwgview.TwinkeEnt(formCrossPipeDrawing.cpds[formCrossPipeDrawing.cpIndex].crossPipeId);
                    formCrossPipeDrawing.SetCmbCrossName(formCrossPipeDrawing.cpds[formCrossPipeDrawing.cpIndex].crossPipeId);
                    MxDrawPoint ptCross2 = formCrossPipeDrawing.cpds.ElementAt(formCrossPipeDrawing.cpIndex).intersectPoint;
                    dwgview.ZoomCenter(ptCross2.x, ptCross2.y);
                }
                // The button state changes once the advanced index reaches the last entry of cpds.
                if (formCrossPipeDrawing.cpIndex == formCrossPipeDrawing.cpds.Count - 1)
                {
                    formCrossPipeDrawing.SetButtonState(false, true, true, false);
                }
            }
        }

        /// <summary>
        /// Returns the unit direction from the polyline vertex just before ptCross toward ptCross,
        /// or null after showing the error message.
        /// </summary>
        private devDept.Geometry.Vector2D GetCrossVec(MxDrawPoint ptCross, MxDrawPolyline pline)
        {
            try
            {
                // Vertex parameters and the crossing's parameter are sorted together, and the
                // entry just before the crossing's is the preceding vertex. Example: vertices at
                // 0, 1, 2 and a crossing at 1.4 sort to 0, 1, 1.4, 2, so index is 2 and param 1 is
                // used.
                List<double> vecDist = new List<double>();
                //算出参数
                for (int i = 0; i < pline.NumVerts; ++i)
                {
                    double p = 0;
                    pline.GetParamAtPoint(pline.GetPointAt(i), ref p);
                    vecDist.Add(p);
                }
                double param = 0;
                pline.GetParamAtPoint(ptCross, ref param);
                vecDist.Add(param);
                vecDist.Sort();
                // IndexOf returns the first equal value, so a crossing exactly on a vertex
                // resolves to that vertex's slot; at the first vertex the index is 0,
                // ElementAt(-1) throws, and the catch returns null.
                int index = vecDist.IndexOf(param);
                //求最近端点坐标
                MxDrawPoint ptNear;
                pline.GetPointAtParam(vecDist.ElementAt(index - 1), out ptNear);
                devDept.Geometry.Vector2D vec = new devDept.Geometry.Vector2D(ptCross.x - ptNear.x, ptCross.y - ptNear.y);
                vec.Normalize();
                return vec;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return null;
        }

        /// <summary>
        /// 手动绘制交叉管线
        /// </summary>
        /// <param name="MainPipes">传出管线数据</param>
        private void DrawCrossPipeManual(ref List<Pipe> MainPipes)
        {
            // These are the same input checks as in DrawCurCrossPipe; the values are read again
            // for every Cross created.
            if (!isPositive(this.formCrossPipeDrawing, this.formCrossPipeDrawing.txbDist.Text.Trim(), "里程") ||
                !isPositive(this.formCrossPipeDrawing, this.formCrossPipeDrawing.txbElevation.Text.Trim(), "标高"))
                return;
            double parsedValue;
            if (!double.TryParse(formCrossPipeDrawing.txbBaseSize.Text.Trim(), out parsedValue) ||
                !double.TryParse(formCrossPipeDrawing.txbThickness.Text.Trim(), out parsedValue))
            {
                MessageBox.Show("请输入有效的数值");
                return;
            }
            MxDrawDatabase dwgdb = (MxDrawDatabase)dwgview.GetDatabase();
            MxDrawBlockTableRecord dwgms = dwgdb.CurrentSpace();
            string newLayer = Pipes.dwgPipes.layer["交叉管线"];
            MxDrawLayerTable layTab = dwgdb.GetLayerTable();
            if (layTab.GetAt(newLayer, false) == null)
            {
                layTab.Add(newLayer);
            }
            // Repeats point-pair picks until either pick returns null, which hides the form and is
            // the only way out of the loop.
            while (true)
            {
                dwgview.MakeCurrentOcx();
                MxDrawUtility utility = new MxDrawUtilityClass();
                MxDrawPoint pt1 = utility.GetPoint(null, "\n选择起点:");
                if (pt1 == null)
                {
                    this.formCrossPipeDrawing.Hide();
                    return;
                }
                MxDrawPoint pt2 = utility.GetPoint(pt1, "\n选择下一点:");
                if (pt2 == null)
                {
                    this.formCrossPipeDrawing.Hide();
                    return;
                }
                const double width = 0.3;
                dwgview.LineWidth = width;
                // Each picked pair is drawn at once as a yellow line on the crossing layer, and it
                // becomes the dashline of every Cross it produces.
                MxDrawLine line = dwgms.AddLine(pt1.x, pt1.y, pt2.x, pt2.y);
                line.colorIndex = MCAD_COLOR.MCAD_COLOR_YELLOW;
                line.Layer = Pipes.dwgPipes.layer["交叉管线"];
                MxDrawResbuf filter = new MxDrawResbufClass();
                // Here the selection is limited to LWPOLYLINE entities on the single layer looked
                // up under the key 热力管道.
                filter.AddStringEx("LWPOLYLINE", 5020);
                filter.AddStringEx(Pipes.dwgPipes.layer["热力管道"], 8);
                MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                ss.Select(MCAD_McSelect.MCAD_McSelect_Crossing, pt1, pt2, filter);
                // The drawn line is erased only when the crossing selection is empty; otherwise it
                // stays even if no record is created.
                if (ss.Count == 0)
                {
                    line.Erase();
                }
                for (int i = 0; i < ss.Count; ++i)
                {
                    MxDrawEntity ent = ss.Item(i);
                    if (ent == null)
                        continue;
                    // Only the first intersection point with each polyline is used to locate the
                    // pipe segment.
                    MxDrawPoints intersectPts = ent.IntersectWith(line, MCAD_McExtendOption.MCAD_McExtendOption_None);
                    if (intersectPts.Count > 0)
                    {
                        MxDrawPolyline pline = ent as MxDrawPolyline;
                        if (pline != null)
                        {
                            MxDrawPoint currentPt = new MxDrawPointClass();
                            MxDrawPoint nextPt = new MxDrawPointClass();
                            devDept.Geometry.Point2D Pt1 = new devDept.Geometry.Point2D(intersectPts.Item(0).x, intersectPts.Item(0).y);
                            // Finds the segment holding the intersection: the point is on segment
                            // current->next when its distances to both ends add up to the segment
                            // length within 0.001. For (0,0)->(10,0), point (4,0) gives 4+6=10 and
                            // matches; (4,3) gives 5+6.71 and does not. A point on a shared vertex
                            // matches both adjacent segments.
                            for (int index = 0; index < pline.NumVerts; ++index)
                            {
                                if (index == 0)
                                {
                                    currentPt = pline.GetPointAt(index);
                                }
                                else
                                {
                                    nextPt = pline.GetPointAt(index);
                                    double dist1 = Pt1.DistanceTo(new devDept.Geometry.Point2D(currentPt.x, currentPt.y));
                                    double dist2 = Pt1.DistanceTo(new devDept.Geometry.Point2D(nextPt.x, nextPt.y));
                                    double dist = (new devDept.Geometry.Point2D(currentPt.x, currentPt.y)).DistanceTo(new devDept.Geometry.Point2D(nextPt.x, nextPt.y));
                                    if (Math.Abs(dist1 + dist2 - dist) < 0.001)
                                    {
                                        ObjectId id = new ObjectId(pline.ObjectID);
                                        if (Pipes.dwgPipes.id2pipe.ContainsKey(id))
                                        {
                                            Pipe pipe = Pipes.dwgPipes.id2pipe[id];
                                            //管线端点
                                            Node node = pipe.nodes[index - 1];
                                            devDept.Geometry.Point2D Offset = new devDept.Geometry.Point2D(node.vertex.position.x, node.vertex.position.y);
                                            
                                            Cross cr = new Cross();
                                            cr.name = formCrossPipeDrawing.cbbCrossName.Text;
                                            cr.elevationType = formCrossPipeDrawing.cbbElevationType.Text;
                                            cr.basicSize = Convert.ToDouble(formCrossPipeDrawing.txbBaseSize.Text.Trim());

                                            cr.dist = Convert.ToDouble(formCrossPipeDrawing.txbDist.Text.Trim());
                                            cr.size = formCrossPipeDrawing.txbSize.Text.Trim();
                                            cr.type = cr.size;
                                            cr.elevation = Convert.ToDouble(formCrossPipeDrawing.txbElevation.Text.Trim());
                                            cr.thickness = Convert.ToDouble(formCrossPipeDrawing.txbThickness.Text.Trim());
                                            cr.offset = devDept.Geometry.Point2D.Distance(Pt1, Offset);
                                            
                                            cr.dashline = new ObjectId(line.ObjectID);
                                            node.crosses.Add(cr);
                                            // The pipe is appended for every Cross added, so the
                                            // same pipe can appear in MainPipes more than once.
                                            MainPipes.Add(pipe);
                                        }
                                    }
                                    // The current end point becomes the start of the next segment.
                                    currentPt = nextPt;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
