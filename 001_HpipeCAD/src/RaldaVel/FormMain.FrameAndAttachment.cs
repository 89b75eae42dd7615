/*
 * Places pipe attachments and drawing frames on the MxDraw canvas, and collects the points where a
 * chosen heat-pipe stretch crosses other utility pipes. DrawAttachMent and DrawFrameBlock both
 * take the first LWPOLYLINE on the heat-pipe layer found near a point, then walk its segments to
 * find the one the point lies on. The first inserts the chosen block there and records a Fitting
 * on the matching Node; the second only writes that segment's angle into the frame form. DrawFrame
 * runs an interactive prompt loop that sets the form fields buttonDown and isDrawFrame around each
 * user-draw call. DrawCrossPipe_191111 asks for a pipe and two of its nodes through GetNodeIndex,
 * gathers intersections segment by segment, drops duplicates, orders them along the pipe and hands
 * them to formCrossPipeDrawing.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Data.SQLite;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevExpress.XtraBars.Ribbon;

using Newtonsoft.Json;

using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Graphics;

using Login;
using FEMSolverLinker;

namespace RaldaVel
{
    public partial class FormMain : RibbonForm
    {
        #region Events Process
        /// <summary>
        /// pWorldDraw is not read here; the attachment is placed at pt on the heat-pipe polyline
        /// that the point touches, using the block name currently chosen in frmAttach.
        /// </summary>
        private void DrawAttachMent(MxDrawXLib.MxDrawWorldDraw pWorldDraw, MxDrawXLib.MxDrawPoint pt)
        {
            MxDrawXLib.MxDrawDatabase dh = dwgview.GetDatabase() as MxDrawXLib.MxDrawDatabase;

            // The attachment layer is created when missing, so that assigning newRef.Layer further
            // down always names an existing layer.
            string layerName = Pipes.dwgPipes.layer["管道附件"];
            MxDrawXLib.MxDrawLayerTable layerTable = dh.GetLayerTable();
            if (layerTable.GetAt(layerName, false) == null)
            {
                layerTable.Add(layerName);
            }
            MxDrawXLib.MxDrawBlockTableRecord spaceId = (dwgview.GetDatabase() as MxDrawXLib.MxDrawDatabase).CurrentSpace();
            MxDrawXLib.MxDrawResbuf layer2nodes = new MxDrawXLib.MxDrawResbuf();
            // The filter keeps only LWPOLYLINE entities, and group code 8 (the DXF layer code)
            // limits them to the heat-pipe layer.
            layer2nodes.AddStringEx("LWPOLYLINE", 5020);
            layer2nodes.AddStringEx(Pipes.dwgPipes.layer["热力管道"], 8);

            // The two corners form a 1 x 1 box centred on pt; for pt (10,20) the box runs from
            // (9.5,19.5) to (10.5,20.5), and a crossing selection takes any polyline touching it.
            MxDrawXLib.MxDrawPoint ptLB2 = new MxDrawXLib.MxDrawPoint();
            ptLB2.x = pt.x - 0.5;
            ptLB2.y = pt.y - 0.5;

            MxDrawXLib.MxDrawPoint ptTR2 = new MxDrawXLib.MxDrawPoint();
            ptTR2.x = pt.x + 0.5;
            ptTR2.y = pt.y + 0.5;

            MxDrawXLib.MxDrawSelectionSet pSet = new MxDrawXLib.MxDrawSelectionSet();
            pSet.Select(MxDrawXLib.MCAD_McSelect.mcSelectionSetCrossing, ptLB2, ptTR2, layer2nodes);

            // The filter resbuf is no longer needed once the selection has run, so its COM
            // reference is released here.
            if (Marshal.IsComObject(layer2nodes)) Marshal.ReleaseComObject(layer2nodes);
            layer2nodes = null;

            // If nothing is selected, or the first item is not a polyline, nothing is inserted;
            // only item 0 is ever used, even when several pipes cross the box.
            if (pSet.Count < 1)
            {
                return;
            }

            MxDrawXLib.MxDrawPolyline pline = pSet.Item(0) as MxDrawXLib.MxDrawPolyline;
            if (pline == null)
            {
                return;
            }

            MxDrawXLib.MxDrawResbuf result = new MxDrawXLib.MxDrawResbuf();
            string sBlockName = frmAttach.cbbBlockName.Text;

            MxDrawXLib.MxDrawPoint ptStart = new MxDrawXLib.MxDrawPoint();
            MxDrawXLib.MxDrawPoint ptEnd = new MxDrawXLib.MxDrawPoint();
            Point2D mPt = new Point2D(pt.x, pt.y);
            // ptStart carries the previous vertex, so each pass with i >= 1 tests the segment from
            // vertex i-1 to vertex i.
            for (int i = 0; i < pline.NumVerts; i++)
            {
                if (i == 0)
                {
                    ptStart = pline.GetPointAt(i);
                }
                else
                {
                    ptEnd = pline.GetPointAt(i);
                    double dist1 = mPt.DistanceTo(new Point2D(ptStart.x, ptStart.y));
                    double dist2 = mPt.DistanceTo(new Point2D(ptEnd.x, ptEnd.y));
                    double dist3 = new Point2D(ptStart.x, ptStart.y).DistanceTo(new Point2D(ptEnd.x, ptEnd.y));
                    // The point counts as lying on the segment when the distances to both ends add
                    // up to the segment length within 0.001. Example: start (0,0), end (10,0), pt
                    // (4,0) gives 4 + 6 = 10 and matches; pt (4,3) gives 5 + 6.708 and does not.
                    // pt is not snapped here, so it must lie almost exactly on the line.
                    if (Math.Abs((dist1 + dist2) - dist3) < 0.001)
                    {
                        // The ranges are half-open at ptEnd, so a point exactly on an inner vertex
                        // matches only the segment that starts there and no block is inserted
                        // twice. A point on the polyline's last vertex matches no segment.
                        if (mPt.X >= ptStart.x && mPt.X < ptEnd.x ||
                            mPt.X <= ptStart.x && mPt.X > ptEnd.x ||
                            mPt.Y >= ptStart.y && mPt.Y < ptEnd.y ||
                            mPt.Y <= ptStart.y && mPt.Y > ptEnd.y)
                        {
                            Vector2D vd = new Vector2D(ptEnd.x - ptStart.x, ptEnd.y - ptStart.y);
                            // The block is inserted at scale 1 and rotated by the direction of the
                            // matched segment.
                            MxDrawXLib.MxDrawBlockReference newRef = spaceId.InsertBlock(pt.x, pt.y, sBlockName, 1, vd.Angle);
                            if (newRef != null)
                            {
                                newRef.Layer = Pipes.dwgPipes.layer["管道附件"];
                                string classname = newRef.GetType().ToString();
                                Fitting fitting = new Fitting();
                                fitting.name = sBlockName;
                                // The Fitting keeps the block name and, in its plane field, the
                                // ObjectId of the inserted block reference.
                                fitting.plane = new ObjectId((int)newRef.ObjectID);
                                ObjectId oid = new ObjectId((int)pline.ObjectID);
                                // Only polylines registered in id2pipe get a Fitting; for any
                                // other polyline the inserted block stays in the drawing with no
                                // Fitting recorded.
                                if (Pipes.dwgPipes.id2pipe.ContainsKey(oid))
                                {
                                    Pipe pipe = Pipes.dwgPipes.id2pipe[oid];
                                    // Segment i-1..i maps to pipe.nodes[i-1], so polyline vertex
                                    // order and node order must match. The offset is measured from
                                    // that segment's start vertex: start (0,0) and pt (4,0) give
                                    // an offset of 4.
                                    Node n = pipe.nodes[i - 1];
                                    Point2D p = new Point2D(pt.x, pt.y);
                                    Point2D p1 = new Point2D(ptStart.x, ptStart.y);
                                    double offset = Point2D.Distance(p, p1);
                                    fitting.offset = offset;
                                    n.fittings.Add(fitting);
                                    // After the fitting is added to the node, its 2D placement is
                                    // adjusted, and the ZD drawing linked to this pipe is redrawn
                                    // if one exists.
                                    Fitting2DEditing.AdjustPipeFitting(dwgview, pipe, n, fitting);

                                    ZDDrawing zd = Pipes.dwgPipes.GetZDDrawingByPipe(pipe);
                                    if(zd != null)
                                    {
                                        zd.DrawAttachment();
                                    }
                                }
                            }
                        }
                    }
                    ptStart = ptEnd;
                }
            }
        }

        private void DrawFrame()
        {
            // The frame definition is loaded from InsertFrame.frameDwg; a return value of 0 stops
            // the command before any prompt is shown.
            if (dwgview.InsertBlock(InsertFrame.frameDwg, "图框") == 0)
            {
                MessageBox.Show(formInsertFrame, "插入图块失败");
                formInsertFrame.Hide();
                return;
            }
            MxDrawXLib.MxDrawUiPrPoint mxdrawUiCircle = new MxDrawXLib.MxDrawUiPrPoint();
            MxDrawXLib.MxDrawCustomEntity myip = mxdrawUiCircle.InitUserDraw("InsertBlock");

            //弹性绘制过程中调用回调函数,必须是全局变量,否则可能会异常退出
            bool bMoved = false;
            // nStat 1 prompts for the insertion point and nStat 0 prompts for the pipe to align
            // to. buttonDown is recomputed from nStat before each prompt and checked again after
            // go() returns.
            int nStat = 1;
            while (true)
            {
                buttonDown = nStat == 0;
                mxdrawUiCircle.message = buttonDown ? "选取对齐管线" : "点取插入点";
                MxDrawXLib.MCAD_McUiPrStatus iret = mxdrawUiCircle.go();
                // In point mode nStat goes from 1 to 2, is reset to 1 because bMoved is false, and
                // isDrawFrame stays true after Draw. In pick mode bMoved is set, Draw runs, then
                // isDrawFrame is cleared and nStat returns to 0.
                if (iret == MxDrawXLib.MCAD_McUiPrStatus.mcOk)
                {
                    if (buttonDown)
                    {
                        nStat = 0;
                        bMoved = true;
                    }
                    ++nStat;
                    if (nStat > 1)
                    {
                        nStat = (bMoved) ? 0 : 1;
                    }
                    isDrawFrame = true;
                    myip.Draw();
                    if (buttonDown)
                    {
                        isDrawFrame = false;
                        nStat = 0;
                    }
                }
                else if (iret == MxDrawXLib.MCAD_McUiPrStatus.mcNone)
                {
                    if (buttonDown || nStat == 0)
                    {
                        buttonDown = false;
                        bMoved = false;
                        nStat = 1;
                    }
                    else
                    {
                        formInsertFrame.Hide();
                        return;
                    }
                }
                else if (iret == MxDrawXLib.MCAD_McUiPrStatus.mcCancel)
                {
                    if (!buttonDown && nStat != 0)
                    {
                        break;
                    }
                    buttonDown = false;
                    bMoved = false;
                    nStat = 1;
                }
            }
            formInsertFrame.Hide();
        }
        /// <summary>
        /// Returns false when no heat-pipe polyline is under the cursor, and true otherwise, even
        /// when no segment matches and the angle text is left unchanged.
        /// </summary>
        private bool DrawFrameBlock(MxDrawXLib.MxDrawWorldDraw pWorldDraw, MxDrawXLib.MxDrawPoint pt)
        {
            MxDrawXLib.MxDrawDatabase dh = dwgview.GetDatabase() as MxDrawXLib.MxDrawDatabase;
            MxDrawXLib.MxDrawBlockTableRecord spaceId = dh.CurrentSpace();
            MxDrawXLib.MxDrawResbuf layer2nodes = new MxDrawXLib.MxDrawResbuf();
            layer2nodes.AddStringEx("LWPOLYLINE", 5020);
            layer2nodes.AddStringEx(Pipes.dwgPipes.layer["热力管道"], 8);
            // dt is the cursor pick box converted to drawing units, so the search square around pt
            // stays the same size on screen whatever the zoom.
            double dt = dwgview.ViewLongToDocCoord(dwgview.GetCursorPickRect());

            MxDrawXLib.MxDrawPoints rect = new MxDrawXLib.MxDrawPoints();
            rect.Add(pt.x - dt, pt.y - dt, pt.z);
            rect.Add(pt.x + dt, pt.y - dt, pt.z);
            rect.Add(pt.x + dt, pt.y + dt, pt.z);
            rect.Add(pt.x - dt, pt.y + dt, pt.z);
            MxDrawXLib.MxDrawSelectionSet pSet = new MxDrawXLib.MxDrawSelectionSet();

            pSet.SelectByPolygon(MxDrawXLib.MCAD_McSelect.mcSelectionSetCrossingPolygon, rect, layer2nodes);
            if (Marshal.IsComObject(layer2nodes)) Marshal.ReleaseComObject(layer2nodes);
            layer2nodes = null;

            if (pSet.Count < 1)
            {
                return false;
            }
            MxDrawXLib.MxDrawPolyline pline = pSet.Item(0) as MxDrawXLib.MxDrawPolyline;
            if (pline == null)
            {
                return false;
            }

            MxDrawXLib.MxDrawResbuf result = new MxDrawXLib.MxDrawResbuf();
            string sBlockName = frmAttach.cbbBlockName.Text;

            MxDrawXLib.MxDrawPoint ptStart = new MxDrawXLib.MxDrawPoint();
            MxDrawXLib.MxDrawPoint ptEnd = new MxDrawXLib.MxDrawPoint();
            Point2D mPt = new Point2D(pt.x, pt.y);
            MxDrawXLib.MxDrawPoint ptCross;
            // Snapping to the closest point on the polyline lets the on-segment test pass even
            // when the cursor is slightly off the line.
            if (pline.GetClosestPointTo(pt, false, out ptCross))
            {
                mPt = new Point2D(ptCross.x, ptCross.y);
            }
            for (int i = 0; i < pline.NumVerts; i++)
            {
                if (i == 0)
                {
                    ptStart = pline.GetPointAt(i);
                }
                else
                {
                    ptEnd = pline.GetPointAt(i);
                    double dist1 = mPt.DistanceTo(new Point2D(ptStart.x, ptStart.y));
                    double dist2 = mPt.DistanceTo(new Point2D(ptEnd.x, ptEnd.y));
                    double dist3 = new Point2D(ptStart.x, ptStart.y).DistanceTo(new Point2D(ptEnd.x, ptEnd.y));
                    if (Math.Abs((dist1 + dist2) - dist3) < 0.001)
                    {
                        // Atan2 gives the segment direction in degrees, e.g. (0,0) to (0,5) gives
                        // 90 and the text "90.00". There is no half-open check here, so a point on
                        // a shared vertex matches both segments and the later one sets the text.
                        double angle = Math.Atan2((ptEnd.y - ptStart.y), (ptEnd.x - ptStart.x)) * 180 / Math.PI;
                        formInsertFrame.m_cmbAngle.Text = angle.ToString("0.00");
                    }
                    ptStart = ptEnd;
                }
            }
            return true;
        }
        #endregion


        #region Crossing
        // 首先得到管线节点
        // 方法外准备选择过滤器
        private int GetNodeIndex(string prompt)
        {
            // isAllowNone lets the user answer with no entity; any status other than mcOk returns
            // -1. Picks that do not resolve to a Node through NodeTag just repeat the prompt.
            MxDrawXLib.MxDrawUiPrEntity en1 = new MxDrawXLib.MxDrawUiPrEntity();
            en1.isAllowNone = true;
            en1.setFilter(PlaneEditing.BuildFilterOfNode());
            en1.message = prompt;
            MxDrawXLib.MxDrawBlockReference blockNode;
            Node curNode;
            while (true)
            {
                MxDrawXLib.MCAD_McUiPrStatus iRet = en1.go();
                if (iRet != MxDrawXLib.MCAD_McUiPrStatus.mcOk)
                    return -1;
                blockNode = (MxDrawXLib.MxDrawBlockReference)en1.Entity();
                if (blockNode != null)
                {
                    curNode = NodeTag.FindNode(new ObjectId(blockNode.ObjectID));
                    if (curNode != null)
                        break;
                }
            }
            // The index is the node's position in its own parent pipe's node list.
            return curNode.parent.nodes.IndexOf(curNode);
        }

        private void DrawCrossPipe_191111()
        {
            MxDrawXLib.MxDrawUtility Mxdraw_util = new MxDrawXLib.MxDrawUtility();
            MxDrawXLib.MxDrawPoint ptPline;
            MxDrawXLib.MxDrawEntity pEntity = null; // 该代表选中的管线
            MxDrawXLib.MxDrawPolyline mxDrawPolyline;
            Pipe pipe;
            ObjectId oib;
            while (true)
            {
                // The loop ends when isDrawCrossing is cleared, or when the picked polyline is a
                // pipe registered in id2pipe; other picks prompt again.
                if (!this.isDrawCrossing)
                {
                    // 清空状态栏信息
                    dwgview.SendStringToExecute(string.Empty);
                    return;
                }

                pEntity = Mxdraw_util.GetEntity(out ptPline, "\n 选择管线:");
                if (pEntity == null)
                {
                    // With no entity picked, exit status 0 retries the prompt; any other status
                    // clears the crossing state and closes the form.
                    if ((long)(dwgview.Cal("Mx_GetMcEdJigExitStatus") as MxDrawXLib.MxDrawResbuf).AtLong(1) == 0)
                        continue;
                    else
                    {
                        dwgview.StopAllTwinkeEnt();
                        isDrawCrossing = false;
                        formCrossPipeDrawing.Hide();
                        return;
                    }
                }

                mxDrawPolyline = pEntity as MxDrawXLib.MxDrawPolyline;
                if (mxDrawPolyline != null)
                {
                    pipe = null;
                    oib = new ObjectId((int)mxDrawPolyline.ObjectID);
                    if (Pipes.dwgPipes.id2pipe.ContainsKey(oib))
                    {
                        pipe = Pipes.dwgPipes.id2pipe[oib];
                    }
                    if (pipe != null)
                        break;
                }

            }

            int idxStart = GetNodeIndex("\n请选择起始节点");
            int idxEnd = GetNodeIndex("\n请选择终止节点");
            // Either node prompt returning -1 aborts the command. The indices are then swapped so
            // the walk goes forward: picks 5 then 2 give the range 2..5.
            if (idxStart < 0 || idxEnd < 0)
            {
                dwgview.StopAllTwinkeEnt();
                isDrawCrossing = false;
                formCrossPipeDrawing.Hide();
                return;
            }
            if (idxStart > idxEnd)
            {
                int tmp = idxStart;
                idxStart = idxEnd;
                idxEnd = tmp;
            }

            MxDrawXLib.MxDrawDatabase dh = dwgview.GetDatabase() as MxDrawXLib.MxDrawDatabase;
            MxDrawXLib.MxDrawBlockTableRecord spaceId = dh.CurrentSpace();
            MxDrawXLib.MxDrawResbuf layer2nodes = new MxDrawXLib.MxDrawResbuf();
            layer2nodes.AddStringEx("LWPOLYLINE", 5020);
            try
            {// 选中所有图斑 ，仅指定管线的起始node
                // Joining the layer names with commas lets one selection filter cover every listed
                // utility layer. If a key is missing, the exception is shown and the form hidden,
                // but the method then goes on with a filter holding only the type entry.
                string pipesLayer = Pipes.dwgPipes.layer["供水管线"] + ","
                    + Pipes.dwgPipes.layer["供水管线（中水）"] + ","
                    + Pipes.dwgPipes.layer["电力管线"] + ","
                   + Pipes.dwgPipes.layer["通信管线"] + ","
                   + Pipes.dwgPipes.layer["广播电视管线"] + ","
                   + Pipes.dwgPipes.layer["热力管线"] + ","
                   + Pipes.dwgPipes.layer["雨水管线"] + ","
                   + Pipes.dwgPipes.layer["污水管线"] + ","
                   + Pipes.dwgPipes.layer["低压燃气管线"] + ","
                   + Pipes.dwgPipes.layer["中压燃气管线"] + ","
                   + Pipes.dwgPipes.layer["高压燃气管线"] + ","
                   + Pipes.dwgPipes.layer["未知压力燃气管线"] + ","
                   + Pipes.dwgPipes.layer["废弃燃气管线"] + ","
                   + Pipes.dwgPipes.layer["工业管线"] + ","
                   + Pipes.dwgPipes.layer["管廊管线"] + "," // 管廊管线
                   + Pipes.dwgPipes.layer["不明管线（不明确）"] + "," // 不明管线 不明确
                   + Pipes.dwgPipes.layer["未名管线（未知名）"]; // 未名管线 未知名

                layer2nodes.AddStringEx(pipesLayer, 8);
            }
            catch (Exception errr)
            {
                MessageBox.Show(errr.Message);
                this.formCrossPipeDrawing.Hide();
            }
            MxDrawXLib.MxDrawPoint ptStart = null;
            MxDrawXLib.MxDrawPoint ptEnd = null;
            List<CrossPipeData> ptIntersectList = new List<CrossPipeData>(); // 交叉管线交点集合
            Dictionary<CrossPipeData, Node> mapCPD2Node = new Dictionary<CrossPipeData, Node>();

            // 遍历选中的pline，依次 得到与每一个相交的线
            for (int i = idxStart; i <= idxEnd; i++)
            {
                if (i == idxStart)
                {
                    ptStart = mxDrawPolyline.GetPointAt(i);
                }
                else
                {
                    ptEnd = mxDrawPolyline.GetPointAt(i);
                    MxDrawXLib.MxDrawSelectionSet pSet = new MxDrawXLib.MxDrawSelectionSet();

                    pSet.Select(MxDrawXLib.MCAD_McSelect.mcSelectionSetCrossingPolygon, ptStart, ptEnd, layer2nodes);
                    // A temporary line is added along the segment so that IntersectWith has an
                    // entity to test, and it is erased once the segment has been processed.
                    MxDrawXLib.MxDrawLine line = spaceId.AddLine(ptStart.x, ptStart.y, ptEnd.x, ptEnd.y);
                    for (int j = 0; j < pSet.Count; j++)
                    {
                        MxDrawXLib.MxDrawEntity item = pSet.Item(j);
                        if (item != null)
                        {
                            // Only the first intersection of each selected entity is kept, so an
                            // entity crossing one segment twice yields a single point. That point
                            // is tied to node i-1, the node where the segment starts.
                            MxDrawXLib.MxDrawPoints ptInterset = item.IntersectWith(line, MxDrawXLib.MCAD_McExtendOption.mcExtendNone);// 与线交叉的点
                            if (ptInterset.Count > 0)
                            {
                                Node node = pipe.nodes[i - 1];
                                CrossPipeData cpd = new CrossPipeData(ptInterset.Item(0), (int)item.ObjectID);
                                ptIntersectList.Add(cpd);// 找到交叉管线对应的点
                                mapCPD2Node.Add(cpd, node);
                            }
                        }
                    }
                    ptStart = ptEnd; // 继续 下一条线，从 上次的结尾节点开始
                    line.Erase();
                }
            }
            // The same crossing can be found from two adjacent segments when it lies on their
            // shared vertex; entries with the same crossPipeId within 0.001 of an already kept
            // point are dropped. mapCPD2Node still holds every entry, duplicates included.
            List<CrossPipeData> tmp_ptIntersectList = new List<CrossPipeData>();// 排除掉交点集合中的相邻点
            foreach (CrossPipeData pItem in ptIntersectList)
            {
                bool same = false;
                foreach (CrossPipeData pItem2 in tmp_ptIntersectList)
                {
                    if (pItem.intersectPoint.DistanceTo(pItem2.intersectPoint) < 0.001 && pItem.crossPipeId == pItem2.crossPipeId)
                    {
                        same = true;
                    }
                }
                if (!same)
                {
                    tmp_ptIntersectList.Add(pItem);
                }
            }

            this.formCrossPipeDrawing.cpds.Clear();
            this.formCrossPipeDrawing.cpd2Node = mapCPD2Node;

            try
            {
                for (int i = 0; i < tmp_ptIntersectList.Count(); i++)
                {
                    // 交点离管线起点距离 
                    double pParam = 0;
                    // The polyline parameter at each crossing gives its position along the pipe.
                    // If it throws, the error is shown and the crossings not yet processed keep
                    // param 0.
                    mxDrawPolyline.GetParamAtPoint(tmp_ptIntersectList.ElementAt(i).intersectPoint, ref pParam);
                    tmp_ptIntersectList.ElementAt(i).param = pParam;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

            // Ordering by param lists the crossings in order along the pipe from its start.
            IOrderedEnumerable<CrossPipeData> query = tmp_ptIntersectList.OrderBy(cr => cr.param);
            foreach (CrossPipeData item in query)
            {
                this.formCrossPipeDrawing.cpds.Add(item); // 所有的交点集合
            }

            // The first crossing is highlighted and chosen in the form only if its id still
            // resolves to an entity, but the view zooms to it in either case. With no crossings
            // the form is hidden, and InitSelect runs either way.
            if (query.Count() > 0)
            {
                if (dh.ObjectIdToObject(query.ElementAt(0).crossPipeId) as MxDrawXLib.MxDrawEntity != null)
                {
                    dwgview.TwinkeEnt(query.ElementAt(0).crossPipeId);
                    this.formCrossPipeDrawing.SetCmbCrossName(query.ElementAt(0).crossPipeId);
                }
                dwgview.ZoomCenter(query.ElementAt(0).intersectPoint.x, query.ElementAt(0).intersectPoint.y);
            }
            else
            {
                this.formCrossPipeDrawing.Hide();
            }
            this.formCrossPipeDrawing.InitSelect();
        }
        #endregion
    }
}
