/*
 * Drawing commands for the main form. They label crossing lines along a chosen pipe inside each
 * drawing frame, let the user edit crossing lines, and build the "平面" layout with one viewport per
 * frame. They also show pipe details and start profile generation for chosen pipes. Most commands
 * prompt the user to pick an entity, then map its ObjectID to a Pipe through
 * Pipes.dwgPipes.id2pipe; entities not in that map are rejected. Profile commands switch dwgViewZD
 * to its "模型" layout and make it the current control before CreateZD or ReCreateZD draws into it.
 */
using MxDrawXLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace RaldaVel
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 管线编辑函数
        /// <summary>
        /// 绘制交叉管线标注   
        /// 两个管线需要相互垂直，有多个交叉管线的管线需要分开处理
        /// </summary>
        private void DrawCrossPipeDim()
        {
            // 选择一个管线
            MxDrawPoint pstart;

            // Returns null when the user cancels the pick, which ends the command silently.
            MxDrawEntity ent = new MxDrawUtilityClass().GetEntity(out pstart, "选择管线:");

            if (ent == null)
            {
                return;
            }

            // 获取选中管线
            MxDrawPolyline line;
            if (ent is MxDrawPolyline)
            {
                line = ent as MxDrawPolyline;
            }
            else
            {
                MessageBox.Show(this, "实体类型不对");
                return;
            }

            // 管线
            Pipe selectedPipe = null;
            ObjectId lineId = new ObjectId(line.ObjectID);
            // Only polylines registered in id2pipe count as pipes; any other polyline gets the
            // message below.
            if (Pipes.dwgPipes.id2pipe.ContainsKey(lineId))
            {
                selectedPipe = Pipes.dwgPipes.id2pipe[lineId];
            }
            if (selectedPipe == null)
            {
                MessageBox.Show(this, "没有选中管线");
                return;
            }

            int pipeObjId = (int)line.ObjectID;

            // 当前数据库
            MxDrawDatabase db = (MxDrawDatabase)this.dwgview.GetDatabase();
            // 当前图纸空间
            MxDrawBlockTableRecord currentSpace = db.CurrentSpace();

            #region 修改当前文字字体

            // The text style "duanceng" is created on first use and then reused. Its font and size
            // are reset on every run. It stays the drawing's current style after the command, and
            // the AddText calls below rely on it.
            MxDrawTextStyleTable curTextstyleTb = db.GetTextStyleTable();
            // 添加一个段落文本字体
            MxDrawTextStyleTableRecord curTextStyle = curTextstyleTb.GetAt("duanceng", false);
            if (curTextStyle == null)
            {
                curTextStyle = curTextstyleTb.Add("duanceng");
            }
            curTextStyle.SetFont("GBHZFS.SHX", false, false, 0, 0);
            curTextStyle.textSize = 5;
            db.CurrentlyTextStyle = "duanceng";

            #endregion

            // Selection filter: entity type LINE (code 5020) and, through DXF group code 8, the
            // layer stored under the "交叉管线" key.
            MxDrawResbuf filter = new MxDrawResbufClass();
            filter.AddStringEx("LINE", 5020); // (5020 = LINE) filter for LINE
                                            // and   
            filter.AddStringEx(Pipes.dwgPipes.layer["交叉管线"], 8);

            MxDrawPoints pts = new MxDrawPointsClass();
            // Each frame is handled on its own, so a crossing line is labelled once for every
            // frame whose window fully encloses it.
            for (int j = 0; j < Pipes.dwgPipes.frame.Count; j++)
            {
                // pts is reused across frames and must be emptied so it holds only the current
                // frame's outline.
                pts.RemoveAll();

                MxDrawBlockReference ent_frame = (MxDrawBlockReference)db.ObjectIdToObject(Pipes.dwgPipes.frame[j].id);

                // Exploding the frame block reference expects the first returned id to be a
                // polyline; the cast throws otherwise.
                MxDrawResbuf rbuf = ent_frame.Explode();
                int cnt = rbuf.Count;
                MxDrawPolyline block_polyline = (MxDrawPolyline)db.ObjectIdToObject(rbuf.AtLong(0));
                for (int i = 0; i < block_polyline.NumVerts; i++)
                {
                    MxDrawPoint pts0 = block_polyline.GetPointAt(i);
                    double x = pts0.x;
                    double y = pts0.y;

                    pts.Add2(pts0);
                }

                MxDrawSelectionSet sel = new MxDrawSelectionSetClass();
                // Window-polygon selection takes only lines lying wholly inside the frame outline,
                // so crossings outside this frame are skipped.
                sel.SelectByPolygon(MCAD_McSelect.mcSelectionSetWindowPolygon, pts, filter);

                List<long> lineIds = new List<long>();
                for (int m = 0; m < sel.Count; m++)
                {
                    MxDrawEntity entlist = sel.Item(m);
                    if (entlist is MxDrawPolyline || entlist is MxDrawLine)
                    {
                        lineIds.Add(entlist.ObjectID);
                    }
                }

                // Walks every node of the selected pipe and every crossing attached to it. A
                // crossing is labelled only if its dash line was selected inside the current
                // frame.
                for (int i = 0; i < selectedPipe.nodes.Count; i++)
                {
                    Node neibor = selectedPipe.nodes[i];
                    MxDrawPoint pos = neibor.vertex.position;

                    for (int j1 = 0; j1 < neibor.crosses.Count; j1++)
                    {
                        Cross cross = neibor.crosses[j1];
                        MxDrawEntity selectedCrossEnity = (MxDrawEntity)db.ObjectIdToObject(cross.dashline.id);

                        if (lineIds.Contains(cross.dashline.id))
                        {
                            MxDrawPoint start = null;//交叉管线起始点
                            // The crossing entity is treated as a single line; its start point
                            // anchors both the leader line and the text.
                            start = ((MxDrawLine)selectedCrossEnity).GetStartPoint();
                            // 线框的两个相邻角点
                            MxDrawVector3d polidWidthVec = new MxDrawVector3dClass();
                            // Uses outline vertices 1 and 2, so the frame outline needs at least
                            // three vertices. Their normalized difference gives the frame's width
                            // direction, and all label geometry is laid out along it.
                            polidWidthVec.x = pts.Item(2).x - pts.Item(1).x;
                            polidWidthVec.y = pts.Item(2).y - pts.Item(1).y;
                            polidWidthVec.Normalize();// 宽度向量

                            MxDrawVector3d xvec = new MxDrawVector3dClass();
                            xvec.x = polidWidthVec.x;
                            xvec.y = polidWidthVec.y;
                            // xvec is the width direction turned 90 degrees in the XY plane and is
                            // used as a small perpendicular offset for the text.
                            xvec.RotateByXyPlan(Math.PI / 2);

                            // 矩形方向
                            double textAngel = polidWidthVec.Angle();

                            // 标注文本位置
                            MxDrawPoint labelpos = new MxDrawPointClass();
                            // Example: start (100,50) with width direction (1,0) gives xvec (0,1),
                            // so the text sits at (120,52): 20 units along the line and 2 units
                            // off it.
                            labelpos.x = start.x + xvec.x * 2 + polidWidthVec.x * 20;
                            labelpos.y = start.y + xvec.y * 2 + polidWidthVec.y * 20;

                            string name = cross.name + cross.type;

                            #region 创建虚线及文本标注

                            // 管线长度
                            int pipe_length = name.Count() * 3 + 30;// 管线长度


                            MxDrawPoint enterpos = new MxDrawPointClass();

                            enterpos.x = start.x + polidWidthVec.x * pipe_length;
                            enterpos.y = start.y + polidWidthVec.y * pipe_length;

                            // 创建一段线
                            MxDrawLine addline = currentSpace.AddLine(start.x, start.y, enterpos.x, enterpos.y);
                            addline.colorIndex = MCAD_COLOR.mcBlue;

                            // Text height 3 at the frame's width angle, anchored bottom-left at
                            // labelpos so it reads along the leader line.
                            MxDrawText apptext = currentSpace.AddText(labelpos.x, labelpos.y, name, 3, textAngel, MCAD_McHorizontalAlignment.mcHorizontalAlignmentLeft, MCAD_McVerticalAlignment.mcVerticalAlignmentBottom);

                            #endregion

                        }
                    }
                }

            }

            // Closes the current space once, after all frames are processed; the early returns
            // above happen before it is opened.
            currentSpace.Close();
        }

        /// <summary>
        /// 编辑交叉管线
        /// </summary>
        private void EditCrossPipe(ref List<Pipe> MainPipes)
        {
            try
            {
                // Only LINE entities on the crossing-line layer can be picked.
                MxDrawResbuf filter = new MxDrawResbufClass();
                filter.AddStringEx(Pipes.dwgPipes.layer["交叉管线"], 8);
                filter.AddStringEx("LINE", 5020); // (5020 = LINE)
                MxDrawUiPrEntity pr = new MxDrawUiPrEntityClass();
                // With isAllowNone set, pressing Enter with nothing picked returns a status other
                // than mcOk, which ends the loop just like a cancel.
                pr.isAllowNone = true;
                pr.setFilter(filter);
                pr.message = "\n请选择需要编辑的交叉管线";
                MxDrawLine crossPipe = null;
                // Repeats until the user stops, so several crossing lines can be edited in one
                // command. Each pick reinitializes and shows the same form instance.
                while (true)
                {
                    if (pr.go() != MCAD_McUiPrStatus.mcOk)
                    {
                        return;
                    }
                    crossPipe = pr.Entity() as MxDrawLine;
                    if (crossPipe != null)
                    {
                        // The form reads crossId and isForCrossEdit in InitDlgByEditCrossCommand,
                        // so both are set before that call.
                        formCrossPipeDrawing.crossId = new ObjectId(crossPipe.ObjectID);

                        // 弹出交叉管线编辑窗口
                        formCrossPipeDrawing.isForCrossEdit = true;

                        formCrossPipeDrawing.InitDlgByEditCrossCommand();
                        formCrossPipeDrawing.Show();
                        // 找到交叉管线对应管线，多个主管线情况未处理
                        Pipe pipe = FindPipe(new ObjectId(crossPipe.ObjectID));
                        if (pipe != null)
                        {
                            MainPipes.Add(pipe);
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("编辑交叉管线失败", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 根据交叉管线id找到能管线对象
        /// </summary>
        /// <param name="crossId"></param>
        private Pipe FindPipe(ObjectId crossId)
        {
            // Linear search over every pipe, node and crossing; a match is decided by
            // crossId.Equals on each crossing's dashline. Returns null when nothing matches.
            foreach (KeyValuePair<ObjectId, Pipe> pair in Pipes.dwgPipes.id2pipe)
            {
                Pipe pipe = pair.Value;
                foreach (Node node in pipe.nodes)
                {
                    if(node.crosses.Exists(e => crossId.Equals(e.dashline)))
                    return pipe;
                }
            }
            return null;
        }

        #endregion

        #region 图框编辑函数
        /// <summary>
        /// 创建平面图windows
        /// </summary>
        private void CreateLayoutPM()
        {

            // Creates the "平面" layout through the control's command and makes it current before
            // its contents are selected and erased.
            this.dwgview.Call("Mx_CreateLayout", "平面");

            this.dwgview.SetCurrentLayout("平面");

            MxDrawDatabase db = (MxDrawDatabase)dwgview.GetDatabase();

            MxDrawSelectionSet sel = new MxDrawSelectionSetClass();
            // Everything the all-selection returns is erased, so rerunning the command starts from
            // an empty layout instead of stacking viewports.
            sel.Select(MCAD_McSelect.mcSelectionSetAll, null, null, null);

            for (int i = 0; i < sel.Count; i++)
            {
                sel.Item(i).Erase();
            }

            MxDrawPoint pt;

            // Four points are passed to Mx_CreateViewPort as two nearly coincident pairs, (0,0)
            // and (0.00001,0.00001) each twice. The same point object is changed and added again
            // between calls.
            MxDrawResbuf rb = new MxDrawResbufClass();

            pt = new MxDrawPointClass();//第一个视口点
            pt.x = 0.0;
            pt.y = 0.0;
            rb.AddPoint(pt);

            pt.x = 0.00001;
            pt.y = 0.00001;

            rb.AddPoint(pt);

            pt.x = 0.0;
            pt.y = 0.0;
            rb.AddPoint(pt);

            pt.x = 0.00001;
            pt.y = 0.00001;

            rb.AddPoint(pt);

            dwgview.CallEx("Mx_CreateViewPort", rb);

            // pt1 is the insertion point shared across all frames. Its y grows with each frame, so
            // the viewports are stacked vertically.
            MxDrawPoint pt1 = new MxDrawPointClass();
            int i1;
            for (i1 = 0; i1 < Pipes.dwgPipes.frame.Count; i1++)
            {
                MxDrawBlockReference ent_frame = (MxDrawBlockReference)db.ObjectIdToObject(Pipes.dwgPipes.frame[i1].id);

                if (ent_frame != null)
                {

                    MxDrawResbuf rb1 = null;

                    // Scans the frame block's definition for its first closed polyline. Open
                    // polylines are skipped, and the loop breaks after the first closed one, so
                    // one viewport is made per frame at most.
                    for (MxDrawBlockTableRecordIterator boolen = ent_frame.BlockTableRecord.NewIterator(); !boolen.Done(); boolen.Step(true, true))
                    {

                        MxDrawPolyline blockhas = boolen.GetEntity() as MxDrawPolyline;

                        if (blockhas != null)
                        {
                            if (!blockhas.IsClosedStatus)
                            {
                                continue;
                            }

                            rb1 = new MxDrawResbufClass();
                            MxDrawPoint pt2, pt3, pt4, pt5;

                            // 图框包括矩形
                            blockhas.GetBoundingBox(out pt2, out pt3);

                            pt4 = new MxDrawPointClass();
                            pt4.x = pt2.x;
                            pt4.y = pt3.y;
                            pt4.z = pt3.z = 0.0;
                            pt5 = new MxDrawPointClass();
                            pt5.x = pt3.x;
                            pt5.y = pt2.y;
                            pt2.z = pt5.z = 0.0;

                            // Width and height are taken before the block transform, so they are
                            // in the block definition's own units.
                            double w = pt3.x - pt2.x;
                            double h = pt3.y - pt2.y;

                            // Moves the corners from block coordinates to where this frame
                            // reference sits in the drawing.
                            pt2.TransformBy(ent_frame.BlockTransform);
                            pt4.TransformBy(ent_frame.BlockTransform);
                            pt3.TransformBy(ent_frame.BlockTransform);
                            pt5.TransformBy(ent_frame.BlockTransform);

                            // Advances by 110% of the frame height. For a height of 297, the first
                            // viewport base is at y = 326.7 and the next at 653.4, leaving a 10%
                            // gap between viewports.
                            pt1.y = pt1.y + h * 1.1;

                            rb1.AddPoint(pt1);//放入插入基点

                            rb1.AddDouble(w);//放入图框的宽

                            rb1.AddPoint(pt2);
                            rb1.AddPoint(pt4);
                            rb1.AddPoint(pt3);
                            rb1.AddPoint(pt5);
                            break;
                        }
                    }

                    // Frames that are null, or that have no closed polyline in their block, create
                    // no viewport.
                    if (rb1 != null)
                    {
                        dwgview.CallEx("Mx_CreateViewPort2", rb1);
                    }
                }
            }
        }
        #endregion

        #region 事件处理函数
        /// <summary>
        /// Shows the info panel and sets isBrowsingPipeInfo before prompting, so both are in effect
        /// while the user picks.
        /// </summary>
        private void BrowsePipeInfo()
        {
            pBrowsePipeInfo.Show(this);
            this.isBrowsingPipeInfo = true;
            this.pBrowsePipeInfo.dwgview = dwgview;
            try
            {
                MxDrawUiPrEntity pr = new MxDrawUiPrEntityClass();
                pr.isAllowNone = true;
                // The filter comes from PlaneEditing.BuildFilter.
                pr.setFilter(PlaneEditing.BuildFilter());
                pr.message = "\n请选择管线";

                dwgview.MakeCurrentOcx();

                MxDrawPolyline line = null;
                Pipe pipe = null;
                // Loops until a picked polyline maps to a pipe. Picks of unregistered polylines or
                // of other entities are ignored, and the user is prompted again.
                while (true)
                {
                    if (pr.go() != MCAD_McUiPrStatus.mcOk)
                    {
                        // On cancel or an empty Enter, it stops entity flashing, clears the
                        // browsing flag and hides the panel, so no tree refresh happens.
                        dwgview.StopAllTwinkeEnt();
                        this.isBrowsingPipeInfo = false;
                        pBrowsePipeInfo.Hide();
                        return;
                    }
                    line = pr.Entity() as MxDrawPolyline;
                    if (line != null)
                    {
                        ObjectId pipeid = new ObjectId(line.ObjectID);
                        if (Pipes.dwgPipes.id2pipe.ContainsKey(pipeid))
                        {
                            pipe = Pipes.dwgPipes.id2pipe[pipeid];
                        }

                        if (pipe != null)
                        {
                            break;
                        }
                    }
                }
                // After a successful pick the panel stays visible and isBrowsingPipeInfo stays
                // true. Any exception ends the command with no message.
                pBrowsePipeInfo.RefreshTreeView(pipe);
            }
            catch (Exception)
            {
            }

        }
        #endregion

        #region 竖断面偷运行管理部分代码
        /// <summary>
        /// Picks a single polyline, resolves it to a registered pipe, and generates its profile in
        /// dwgViewZD.
        /// </summary>
        private void SelectPipeToCreateZD_old()
        {
            MxDrawPoint pstart;

            MxDrawEntity ent = new MxDrawUtilityClass().GetEntity(out pstart, "选择管线:");

            if (ent == null)
            {
                return;
            }

            // 获取选中管线
            MxDrawPolyline line;
            if (ent is MxDrawPolyline)
            {
                line = ent as MxDrawPolyline;
            }
            else
            {
                MessageBox.Show(this, "实体类型不对");
                return;
            }

            // 管线
            Pipe selectedPipe = null;
            ObjectId lineId = new ObjectId(line.ObjectID);
            if (Pipes.dwgPipes.id2pipe.ContainsKey(lineId))
            {
                selectedPipe = Pipes.dwgPipes.id2pipe[lineId];
            }
            if (selectedPipe == null)
            {
                MessageBox.Show(this, "没有选中管线");
                return;
            }

            // The target layout must be current and dwgViewZD must be the active control before
            // CreateZD draws.
            dwgViewZD.SetCurrentLayout("模型");

            dwgViewZD.MakeCurrentOcx();

            CreateZD(selectedPipe);
        }

        /// <summary>
        /// Collects several pipes to generate profiles for. Pressing Enter right away selects every
        /// pipe, and a cancel generates nothing.
        /// </summary>
        private void SelectPipeToCreateZD()
        {
            List<Pipe> pipesneedtoZd = new List<Pipe>();

            MxDrawResbuf filter = new MxDrawResbufClass();
            // Only LWPOLYLINE entities can be picked.
            filter.AddStringEx("LWPOLYLINE", 5020); // (5020 = LINE)
            MxDrawUiPrEntity pr = new MxDrawUiPrEntityClass();
            // The first prompt advertises the all-pipes default. It switches to the plain prompt
            // after the first pick.
            pr.message = "\n请选择管线:<全部>";
            pr.isAllowNone = true;
            pr.setFilter(filter);
            bool state = true;
            while (state)
            {
                MCAD_McUiPrStatus status = pr.go();
                switch (status)
                {
                    case MCAD_McUiPrStatus.mcOk:
                        MxDrawEntity ent = pr.Entity();

                        Pipe selectedPipe = null;
                        ObjectId lineId = new ObjectId(ent.ObjectID);
                        // A picked entity not found in id2pipe ends the whole command at once,
                        // with no profiles created.
                        if (Pipes.dwgPipes.id2pipe.ContainsKey(lineId))
                        {
                            selectedPipe = Pipes.dwgPipes.id2pipe[lineId];
                        }
                        if (selectedPipe == null)
                        {
                            MessageBox.Show(this, "没有选中管线");
                            return;
                        }
                        // A pipe picked twice is kept once and highlighted only on its first pick.
                        if (!pipesneedtoZd.Contains(selectedPipe))
                        {
                            pipesneedtoZd.Add(selectedPipe);
                            ent.Highlight(true);
                        }
                        pr.message = "\n请选择管线";
                        break;
                    // Enter with an empty list loads all of Pipes.dwgPipes.pipes. Enter after
                    // picks keeps just the picked pipes.
                    case MCAD_McUiPrStatus.mcNone:
                        if (pipesneedtoZd.Count <= 0)
                        {
                            pipesneedtoZd.AddRange(Pipes.dwgPipes.pipes);
                        }
                        state = false;
                        break;
                    // Any other status, such as a cancel, empties the list, so the loops below do
                    // nothing.
                    default:
                        pipesneedtoZd.Clear();
                        state = false;
                        break;
                }
            }

            // Removes the pick highlights through each pipe's first horizontal entity, so
            // horizonal must not be empty.
            foreach (Pipe p in pipesneedtoZd)
            {
                MxDrawEntity e = dwgview.ObjectIdToObject(p.horizonal[0].id) as MxDrawEntity;
                if (e != null)
                {
                    e.Highlight(false);
                }
            }

            dwgViewZD.SetCurrentLayout("模型");

            dwgViewZD.MakeCurrentOcx();

            // Profiles are created one pipe at a time, in pick order or in the order of
            // Pipes.dwgPipes.pipes.
            foreach (Pipe p in pipesneedtoZd)
                CreateZD(p);
        }
  
        /// <summary>
        /// Same pick-and-resolve steps as SelectPipeToCreateZD_old, but the pipe's profile goes
        /// through ReCreateZD instead of CreateZD.
        /// </summary>
        private void ReloadZD()
        {
            MxDrawPoint pstart;

            MxDrawEntity ent = new MxDrawUtilityClass().GetEntity(out pstart, "选择管线:");

            if (ent == null)
            {
                return;
            }

            // 获取选中管线
            MxDrawPolyline line;
            if (ent is MxDrawPolyline)
            {
                line = ent as MxDrawPolyline;
            }
            else
            {
                MessageBox.Show(this, "实体类型不对");
                return;
            }

            // 管线
            Pipe selectedPipe = null;
            ObjectId lineId = new ObjectId(line.ObjectID);
            if (Pipes.dwgPipes.id2pipe.ContainsKey(lineId))
            {
                selectedPipe = Pipes.dwgPipes.id2pipe[lineId];
            }
            if (selectedPipe == null)
            {
                MessageBox.Show(this, "没有选中管线");
                return;
            }

            // As in profile creation, dwgViewZD must be on its "模型" layout and be the current
            // control before the profile is rebuilt.
            dwgViewZD.SetCurrentLayout("模型");

            dwgViewZD.MakeCurrentOcx();

            ReCreateZD(selectedPipe);
        }
        #endregion
    }
}
