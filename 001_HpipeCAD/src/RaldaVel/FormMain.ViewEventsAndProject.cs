/*
 * Handles input for two MxDraw drawing controls and the project file menu: dwgview is the main
 * drawing and dwgViewZD is the second view. Mouse, Escape-key, right-click and grip-edit events
 * end modes kept in shared form flags (isDrawCrossing, isBrowsingPipeInfo, isEdittingZD,
 * isDrawFrame, buttonDown) and hide their panels. The DynWorldDraw handlers switch on the custom
 * entity's Guid and either draw a preview at the cursor or, when a flag says the click is final,
 * commit a real entity to the database. Right-click cancels or completes the running command by
 * the command string it finds. New and Open first cancel any command in both views and ask to
 * save, then reload Pipes from the drawing, reset the 3D view and autosave timer, and swap the
 * file lock.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraBars.Ribbon;
using AxMxDrawXLib;
using System.Runtime.InteropServices;

using MxDrawXLib;
using devDept.Eyeshot;

using devDept.Graphics;
using Public;
using Login;
using devDept.Geometry;
using System.Linq;

namespace RaldaVel
{
    public partial class FormMain : RibbonForm
    {
        /// <summary>
        /// Handles mouse events of the second view: a right-button release goes to
        /// DoZDRightButtonClick, and a left double-click opens the elbow-radius editor for the
        /// block reference under the cursor.
        /// </summary>
        private void dwgViewZD_MouseEvent(object sender, AxMxDrawXLib._DMxDrawXEvents_MouseEventEvent e)
        {
            if (e.lType == 3)        //鼠标右键抬起
            {
                DoZDRightButtonClick();
            }
            else if (e.lType == 4)     //左键双击
            {
                // e.lRet is set before the early return below, so the control's own double-click
                // handling stays suppressed even when the double-click is then ignored.
                e.lRet = 1;      //阻止原子系统左键双击操作
                // The call returns a result buffer; "Ok" at index 0 means a command is running,
                // and index 1 holds its name. Any running command other than "intellisel" makes
                // the double-click do nothing.
                MxDrawResbuf rb = (MxDrawResbuf)dwgViewZD.Call("Mx_IsRuningCommand", "");
                if (rb.AtString(0) == "Ok" && rb.AtString(1) != "intellisel")
                {
                    return;
                }
                MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                MxDrawResbuf filter = new MxDrawResbufClass();
                // The filter keeps only INSERT entities, so only block references can be picked.
                filter.AddStringEx("INSERT", 5020);

                // The pick box is converted from view units to drawing units and doubled, and is
                // then used as a half-width. If the pick box converts to 0.5 units, xypos is 1 and
                // the square runs from (x-1, y-1) to (x+1, y+1).
                double xypos = dwgViewZD.ViewLongToDocCoord(dwgViewZD.GetCursorPickRect()) * 2;
                
                MxDrawPoints rectPoint = new MxDrawPointsClass();
                rectPoint.Add(e.dX - xypos, e.dY - xypos, 0);
                rectPoint.Add(e.dX + xypos, e.dY - xypos, 0);
                rectPoint.Add(e.dX + xypos, e.dY + xypos, 0);
                rectPoint.Add(e.dX - xypos, e.dY + xypos, 0);
                // A crossing polygon also picks blocks that only touch the square, not just those
                // fully inside it.
                ss.SelectByPolygon(MCAD_McSelect.mcSelectionSetCrossingPolygon, rectPoint, filter);
                if (ss.Count <= 0)
                    return;
                // Only the first block found is edited; the selection is cleared afterwards so the
                // picked block does not stay highlighted.
                DbClickEditZDElbowRadius(ss.Item(0));
                dwgViewZD.ClearCurrentSelect();
            }
        }

        /// <summary>
        /// Escape (key value 27) ends at most one mode per press. Crossing drawing is checked
        /// first, so pipe browsing is closed only when no crossing is being drawn.
        /// </summary>
        private void dwgview_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyValue == 27)
            {
                if (isDrawCrossing)
                {
                    // The flashing highlight is stopped before the flag is cleared and the panel
                    // is hidden.
                    dwgview.StopAllTwinkeEnt();
                    isDrawCrossing = false;
                    formCrossPipeDrawing.Hide();
                }
                else if (isBrowsingPipeInfo)
                {
                    dwgview.StopAllTwinkeEnt();
                    isBrowsingPipeInfo = false;
                    pBrowsePipeInfo.Hide();
                }
            }
        }

        /// <summary>
        /// Escape in the second view closes the edit panel only while editing is active; otherwise
        /// the key is ignored.
        /// </summary>
        private void dwgViewZD_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyValue == 27)
            {
                if (isEdittingZD)
                {
                    isEdittingZD = false;
                    pZDEdit.Hide();
                }
            }
        }

        /// <summary>
        /// Runs while the main view redraws a dynamic custom entity. The entity's Guid picks which
        /// preview or commit to perform at the cursor point (e.dX, e.dY).
        /// </summary>
        private void dwgview_DynWorldDraw(object sender, AxMxDrawXLib._DMxDrawXEvents_DynWorldDrawEvent e)
        {
            MxDrawCustomEntity drawEntity = (MxDrawCustomEntity)e.pData;
            string guid = drawEntity.Guid;
            // pRet is set to 0 before any branch, so every early return below leaves it at 0.
            e.pRet = 0;

            MxDrawWorldDraw worldDraw = (MxDrawWorldDraw)e.pWorldDraw;

            MxDrawPoint pt = new MxDrawPointClass();
            pt.x = e.dX;
            pt.y = e.dY;

            if (guid == "DrawBlock")
            {
                worldDraw.DrawBlockReference(pt.x, pt.y, "Tree", 1, 0);
            }

            else if (guid == "InsertBlock")
            {
                // The frame types are blocks stored in one template drawing under the
                // application's blk folder.
                string filePath = Application.StartupPath + "\\blk\\图框类型.dwg";

                string angleStr = formInsertFrame.m_cmbAngle.Text.Trim();
                
                // The angle comes from the insert-frame form's text box. An empty or non-numeric
                // value shows a message and draws nothing for this frame.
                if (string.IsNullOrEmpty(angleStr))
                {
                    MessageBox.Show(formInsertFrame, "角度输入不能为空", "提示", MessageBoxButtons.OK);
                    return;
                }

                double angle = 0;
                if (!double.TryParse(angleStr, out angle))
                {
                    MessageBox.Show(formInsertFrame, "角度输入不合法", "提示", MessageBoxButtons.OK);
                    return;
                }
                // The same scale is used for the block reference and for the offset vector below,
                // so the offset stays in proportion to the drawn block.
                double scale = InsertFrame.GetScale();

                // indexNum caches the last loaded combo selection, so the template is inserted
                // again only when the user picks another frame type. blockName keeps the frame
                // name with '/' replaced by '-', matching the "Clip_" block names below.
                if (formInsertFrame.frameComboBox.SelectedIndex != indexNum)
                {
                    filePath = Application.StartupPath + "\\blk\\图框类型.dwg";
                    blockName = formInsertFrame.frameComboBox.Text.Replace('/', '-');
                    // A return value of 0 means the template insert failed; the form is then
                    // closed and nothing is drawn.
                    int flag = dwgview.InsertBlock(filePath, "图框");
                    if (flag == 0)
                    {
                        MessageBox.Show(formInsertFrame, "插入图块失败");
                        formInsertFrame.Hide();
                        return;
                    }
                    indexNum = formInsertFrame.frameComboBox.SelectedIndex;
                }
                {
                    if (formInsertFrame.frameComboBox.SelectedIndex != indexNum)
                    {
                        filePath = Application.StartupPath + "\\blk\\图框类型.dwg";
                        blockName = formInsertFrame.frameComboBox.Text.Replace('/', '-');                        
                        int flag = dwgview.InsertBlock(filePath, "图框");
                        if (flag == 0)
                        {
                            MessageBox.Show("插入图块失败");
                            formInsertFrame.Hide();
                            return;
                        }
                        indexNum = formInsertFrame.frameComboBox.SelectedIndex;
                    }
                }
                // With no pending button press, each redraw either commits the frame (isDrawFrame)
                // or only previews it.
                if (buttonDown == false)
                {
                    MxDrawDatabase Database = (MxDrawDatabase)dwgview.GetDatabase();
                    
                    if (isDrawFrame)
                    {
                        // The frame layer name is looked up in Pipes.dwgPipes.layer. The layer is
                        // created if it is missing and its isPlottable property is set to 0.
                        string layerName = Pipes.dwgPipes.layer["图框"];
                        MxDrawLayerTable modspaceLayer = Database.GetLayerTable();
                        MxDrawLayerTableRecord modspacelayerAdded = modspaceLayer.GetAt(layerName, false); //添加图层
                        if (modspacelayerAdded == null)
                        {
                            modspacelayerAdded = modspaceLayer.Add(layerName);
                        }
                        MxDrawResbuf resultBuffer = new MxDrawResbufClass();
                        resultBuffer.AddLong(0);
                        modspacelayerAdded.SetProp("isPlottable", resultBuffer);
                        MxDrawBlockTableRecord reorderBlockRecord = Database.GetBlockTable().GetAt("Clip_" + formInsertFrame.frameComboBox.Text.Replace('/', '-'), false);
                        
                        
                        // The offset is the block's location point scaled by the frame scale, or
                        // zero if no "Clip_" block exists yet. It is rotated by the angle (in
                        // degrees, as the insert's angle * PI / 180 shows) and subtracted from the
                        // cursor. For example, location (10, 5), scale 2 and angle 180 give (-20,
                        // -10), so a cursor at (100, 100) inserts at (120, 110).
                        CVector3d vecdistance = (reorderBlockRecord == null) ? new CVector3d(0, 0, 0) : InsertFrame.GetLocationPoint(reorderBlockRecord, null, -1).AsVector3d() * scale;

                        //将图块CalTus原点偏移向量绕图块插入点进行旋转， 原电子版本是绕图框左下角旋转
                        vecdistance.RotateBy(MathX.AsRadian(angle), CVector3d.ZAxis);

                        CPoint3d newpoint = new CPoint3d(pt);
                        newpoint -= vecdistance;

                        // The committed frame is tagged with "Annotation" xdata. Its object id is
                        // recorded both in the frame list and in the title map, with "Title_" plus
                        // the chosen title.
                        MxDrawBlockReference blkIn = Database.CurrentSpace().InsertBlock(newpoint.x, newpoint.y, "Clip_" + formInsertFrame.frameComboBox.Text.Replace('/', '-'), scale, angle * Math.PI / 180);
                        blkIn.SetxDataString("Annotation", 0, "切图框");
                        ObjectId id = new ObjectId((int)blkIn.ObjectID);
                        Pipes.dwgPipes.frame.Add(id);
                        Pipes.dwgPipes.title.Add(id, "Title_" + formInsertFrame.m_cmbTitle.Text);
                        blkIn.Layer = layerName;

                        // Clearing the flag makes later redraws go back to preview mode, so one
                        // commit adds one frame.
                        isDrawFrame = false;
                    }
                    else
                    {
                        MxDrawBlockTableRecord reorderBlockRecord = Database.GetBlockTable().GetAt("Clip_" + formInsertFrame.frameComboBox.Text.Replace('/', '-'), false);

                        CVector3d vecdistance = (reorderBlockRecord == null) ? new CVector3d(0, 0, 0) : InsertFrame.GetLocationPoint(reorderBlockRecord, null, -1).AsVector3d() * scale;

                        vecdistance.RotateBy(MathX.AsRadian(angle), CVector3d.ZAxis);
                        CPoint3d newpoint = new CPoint3d(pt);                        
                        newpoint -= vecdistance;
                        // The preview uses the same offset math as the commit, so the previewed
                        // frame sits exactly where a click would place it.
                        worldDraw.DrawBlockReference(newpoint.x, newpoint.y, "Clip_" + blockName, scale, angle * Math.PI / 180);
                    }
                }
                else // 动态预览时前后鼠标可能不会指向同一个点, 会导致一闪而过的情况
                {
                    if (isDrawFrame)
                    {
                        // The pending-press path commits through DrawFrameBlock. Both flags are
                        // cleared only when it reports success; otherwise the next redraw tries
                        // again.
                        if(DrawFrameBlock(worldDraw, pt))
                        {
                            isDrawFrame = false;
                            buttonDown = false;
                        }
                       
                    }
                }
            }
            else if (guid == "DrawAttachment")
            {
                // When isDrawAttachment is set, the attachment is committed once and the flag is
                // cleared. Otherwise, the block named in the attachment form is previewed at scale
                // 1 with no rotation.
                if (isDrawAttachment)
                {
                    DrawAttachMent(worldDraw, pt);
                    isDrawAttachment = false;
                }
                else
                {
                    worldDraw.DrawBlockReference(pt.x, pt.y, frmAttach.cbbBlockName.Text, 1, 0);
                }
            }


            else if (guid == "DragFitting")
            {
                // Fitting previews are delegated to Fitting2DEditing, which receives the custom
                // entity and the cursor point.
                Fitting2DEditing.DynWorldDraw(worldDraw, drawEntity, pt);
            }
            else if (guid == "DrawPopyline")
            {
                // The entity stores a "Count" value and points under the keys "Point1" to
                // "PointN". Reading stops at the first missing key, so a gap shortens the outline.
                if (!drawEntity.IsHave("Count"))
                    return;
                long count = drawEntity.GetLong("Count");

                MxDrawPolyline pPolyline = new MxDrawPolylineClass();
                for (long i = 0; i < count; i++)
                {
                    string key = "Point" + (i + 1).ToString();
                    if (!drawEntity.IsHave(key))
                        break;
                    MxDrawPoint ptTmp = drawEntity.GetPoint(key);
                    pPolyline.AddVertexAt(ptTmp);
                }
                // The cursor point is added as the last vertex, so the previewed outline follows
                // the mouse.
                if (pt != null)
                    pPolyline.AddVertexAt(pt);
                // At least two vertices are needed to draw anything. The polyline is then closed,
                // so the area covers the whole outline.
                if (pPolyline.NumVerts < 2)
                    return;

                pPolyline.IsClosedStatus = true;

                //动态绘制面积
                double area = 0;
                // The area is drawn as text at the center of the bounding box. For example, (0,0)
                // and (10,0) plus a cursor at (10,10) give "Area:50" at (5,5).
                if (pPolyline.GetArea(ref area))
                {                   
                    string txt = "Area:" + area.ToString();                   
                    MxDrawPoint point1, point2;
                    pPolyline.GetBoundingBox(out point1, out point2);
                    double midX = point1.x + (point2.x - point1.x) * 0.5;
                    double midY = point1.y + (point2.y - point1.y) * 0.5;
                    worldDraw.DrawText(midX, midY, txt, 10, 0, MCAD_McHorizontalAlignment.mcHorizontalAlignmentLeft, MCAD_McVerticalAlignment.mcVerticalAlignmentBottom);
                }

                worldDraw.DrawEntity(pPolyline);
            }
        }

        /// <summary>
        /// Previews for the second view. An attachment block is drawn at the cursor at scale 1, and
        /// an insert point is drawn as a circle of radius 2.5.
        /// </summary>
        private void dwgViewZD_DynWorldDraw(object sender, AxMxDrawXLib._DMxDrawXEvents_DynWorldDrawEvent e)
        {
            MxDrawCustomEntity drawEntity = (MxDrawCustomEntity)e.pData;
            string guid = drawEntity.Guid;
            e.pRet = 0;

            MxDrawWorldDraw worldDraw = (MxDrawWorldDraw)e.pWorldDraw;

            MxDrawPoint pt = new MxDrawPointClass();
            pt.x = e.dX;
            pt.y = e.dY;

            if (guid == "DrawAttachmentZD")
            {
                worldDraw.DrawBlockReference(pt.x, pt.y, frmAttach.cbbBlockName.Text, 1, 0);
            }
            if (guid == "InsertZD")
            {
                worldDraw.DrawCircle(pt.x, pt.y, 2.5);
            }
        }

        /// <summary>
        /// Custom events of the main view. After a grip drag on a "pipe_horizonal" polyline, pipe
        /// polylines on the heating-pipe layer that start at the moved vertex are pulled along to
        /// it.
        /// </summary>
        private void dwgview_CustomEvent(object sender, AxMxDrawXLib._DMxDrawXEvents_CustomEventEvent e)
        {
            if (e.sEventName == "ObjectGripEdit")
            {
                MxDrawResbuf resultbuffer = (MxDrawResbuf)dwgview.CustomEventParam();
                long id = resultbuffer.AtObjectId(0);
                object obj = dwgview.ObjectIdToObject(id);
                if (obj != null)
                {
                    MxDrawPolyline pPolyline = obj as MxDrawPolyline;
                    if (pPolyline != null)
                    {
                        // Index 1 of the event buffer holds the vertex that was dragged; index 0
                        // holds the dragged object's id.
                        int index = resultbuffer.AtLong(1);
                        //定位点主要是顶点的拖动操作
                        //判断是不是管线
                        if (pPolyline.Layer == "pipe_horizonal")
                        {
                            MxDrawPoint ptNew = pPolyline.GetPointAt(index);

                            //查找起点与该顶点重合的管线多段线，将其起点移动到该顶点位置
                            MxDrawResbuf filter = new MxDrawResbufClass();
                            filter.AddStringEx("LWPOLYLINE", 5020);
                            // Group code 8 filters by layer name, so only polylines on the
                            // heating-pipe layer are found.
                            filter.AddStringEx(Pipes.dwgPipes.layer["热力管道"], 8);

                            // A 1 x 1 crossing window centered on the new vertex position finds
                            // candidate polylines near it.
                            MxDrawPoint point1 = new MxDrawPointClass();
                            point1.x = ptNew.x - 0.5;
                            point1.y = ptNew.y - 0.5;
                            MxDrawPoint point2 = new MxDrawPointClass();
                            point2.x = ptNew.x + 0.5;
                            point2.y = ptNew.y + 0.5;
                            MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                            ss.Select(MCAD_McSelect.mcSelectionSetCrossing, point1, point2, filter);
                            Marshal.ReleaseComObject(filter);
                            filter = null;
                            for (int i = 0; i < ss.Count; i++)
                            {
                                MxDrawPolyline polyline = ss.Item(i) as MxDrawPolyline;
                                if (polyline == null)
                                    continue;
                                // Only a start point within 0.1 of the vertex is moved; end points
                                // and other vertices are left as they are.
                                if (polyline.GetPointAt(0).DistanceTo(ptNew) < 0.1)
                                {
                                    polyline.SetPointAt(0, ptNew);
                                }
                            }
                        }
                    }
                }
            }
            // For "SetProgressBar", the start and end values are read from the event buffer at
            // indexes 0 and 1.
            if (e.sEventName == "SetProgressBar")
            {
                MxDrawResbuf resultBuffer = (MxDrawResbuf)dwgview.CustomEventParam();
                int start = resultBuffer.AtLong(0);
                int end = resultBuffer.AtLong(1);
            }
        }

        /** @brief   右键相应函数. */
        private void DoPMRightButtonClick(AxMxDrawXLib._DMxDrawXEvents_MouseEventEvent e)
        {
            // When the main view is running a command, right-click finishes it (sends Enter),
            // cancels it (sends ESC) or shows a popup menu, depending on the command string
            // (compared ignoring case). When no command runs, it ends crossing drawing or pipe
            // browsing instead.
            string strCommand = "";
            if (dwgview.IsRuningCommand(ref strCommand))
            {
                // The popup menu appears only while drawing a pipe, when m_bRBtnPopmenu is set and
                // a mouse event exists. Callers that pass null, such as New and Open, return here
                // without setting the event result.
                if (m_bRBtnPopmenu && strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWPIPE], StringComparison.OrdinalIgnoreCase))   //绘制管线
                {
                    if (e == null)
                    {
                        return;
                    }
                    string strMenufile = System.Windows.Forms.Application.StartupPath + "\\mnu\\mxpopDrawPipe.mnu";

                    dwgview.TrackPopupMenu(e.dX, e.dY, strMenufile);
                    // Setting the event result to 1 suppresses the control's default right-click
                    // handling, as lRet = 1 does for the double-click.
                    dwgview.SetEventRet(1);
                }
                else if (strCommand.Equals(StaticDefines.UserCommands[CommandId.SETPIPEDRAWINGPOS], StringComparison.OrdinalIgnoreCase) ||       //管线绘制成公分点线图                      45
                strCommand.Equals(StaticDefines.UserCommands[CommandId.EXPORTPIPECONFIGURATION], StringComparison.OrdinalIgnoreCase) || //导出管线设计图纸                          48
                strCommand.Equals(StaticDefines.UserCommands[CommandId.UPDATEVALVEDRAWINGPOS], StringComparison.OrdinalIgnoreCase) ||  //绘制阀室/      补偿器到管线                43
                strCommand.Equals(StaticDefines.UserCommands[CommandId.UPDATEPUTCHAMBERDRAWINGPOS], StringComparison.OrdinalIgnoreCase) || //绘制直埋转管沟分支到管线                  44
                strCommand.Equals(StaticDefines.UserCommands[CommandId.STONEPOINTPIPECONTRAST], StringComparison.OrdinalIgnoreCase) ||   //绘制三维模型对比图                        47

                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWELBOW], StringComparison.OrdinalIgnoreCase) || //绘制弯头3D                                22
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWREDUCER], StringComparison.OrdinalIgnoreCase) || //绘制异径管3D                              23
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWTUBETEE], StringComparison.OrdinalIgnoreCase) || //绘制三通3D                                24
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWVALVE], StringComparison.OrdinalIgnoreCase) || //绘制阀门3D                                25
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWPLATE], StringComparison.OrdinalIgnoreCase) || //绘制阀堵板3D                              26
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWFLING], StringComparison.OrdinalIgnoreCase) || //绘制活动法兰3D                            27
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWFIXEDFLANGE], StringComparison.OrdinalIgnoreCase) || //绘制固定支墩3D                            28
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWSLIDINGFLANGE], StringComparison.OrdinalIgnoreCase) || //绘制滑动法兰3D                            29
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWELBOW3D], StringComparison.OrdinalIgnoreCase) || //绘制弯头3D                                30
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWFIXEDSUPPORT], StringComparison.OrdinalIgnoreCase) || //绘制固定支座3D                            31
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWTURNINGSUPPORT], StringComparison.OrdinalIgnoreCase) || //绘制转动支架3D                            32
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWSPIRALELBOW], StringComparison.OrdinalIgnoreCase) || //绘制螺旋弯头3D                            33
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWGUIDEBRACKET], StringComparison.OrdinalIgnoreCase) || //绘制导向支架                              34
                strCommand.Equals(StaticDefines.UserCommands[CommandId.CUTOUTPUTLINE], StringComparison.OrdinalIgnoreCase) || //输出线修剪                                35
                strCommand.Equals(StaticDefines.UserCommands[CommandId.SETVERTICALMARKPOS], StringComparison.OrdinalIgnoreCase) || //垂直管线绘制成公分点线图                  37
                strCommand.Equals(StaticDefines.UserCommands[CommandId.SIMPLIFYVERTICALMARK], StringComparison.OrdinalIgnoreCase) || //简化垂直管线公分点线图                    38
                strCommand.Equals(StaticDefines.UserCommands[CommandId.GENERATE3DMODEL], StringComparison.OrdinalIgnoreCase) || //生成三维模型                              59
                strCommand.Equals(StaticDefines.UserCommands[CommandId.DISPLACEMENTMANIFOLD], StringComparison.OrdinalIgnoreCase) || //生成位移补偿弯头3D模型                    61
                strCommand.Equals(StaticDefines.UserCommands[CommandId.SETENDPOINTELBOWRADIUS], StringComparison.OrdinalIgnoreCase))//弯头参数设定                       49
                {
                    // These commands are finished by a simulated Enter key rather than cancelled.
                    dwgview.Cal("Mx_SendEnterKey");
                }
                else if (
                strCommand.Equals(StaticDefines.UserCommands[CommandId.NEWHPEPROJ], StringComparison.OrdinalIgnoreCase) || //新建dwg项目       1
                strCommand.Equals(StaticDefines.UserCommands[CommandId.CANCEL], StringComparison.OrdinalIgnoreCase)) //取消本次操作       5
                {
                    dwgview.SendStringToExecute("ESC");
                }
                else if (strCommand.Equals(StaticDefines.UserCommands[CommandId.INTEGRATETOPROJECT], StringComparison.OrdinalIgnoreCase) || //导入管线数据         2
                strCommand.Equals(StaticDefines.UserCommands[CommandId.BUILDCENTERLINE], StringComparison.OrdinalIgnoreCase) || //线路取垂样绘中心线  36
                strCommand.Equals(StaticDefines.UserCommands[CommandId.EXTENSIONALINTERSECTION], StringComparison.OrdinalIgnoreCase) || //管线延长交点          3         
                strCommand.Equals(StaticDefines.UserCommands[CommandId.CALPIPETRENCHLINE], StringComparison.OrdinalIgnoreCase)) //CAL管位线                          64      
                
                {
                    // These commands keep crossing or browsing UI open. That UI is closed, and the
                    // crossing form's edit mode is reset, before ESC cancels the command.
                    dwgview.StopAllTwinkeEnt();
                    isDrawCrossing = false;
                    formCrossPipeDrawing.isForCrossEdit = false;
                    formCrossPipeDrawing.Hide();
                    pBrowsePipeInfo.Hide();
                    dwgview.SendStringToExecute("ESC");
                }
                else if (strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWCLIP], StringComparison.OrdinalIgnoreCase)) //插入图框                               18
                {
                    // Right-click during frame insertion turns off the commit flag. The form is
                    // hidden only when no press is pending, so a frame still waiting to be
                    // committed keeps its form.
                    isDrawFrame = false;
                    if (buttonDown == false)
                    {
                        formInsertFrame.Hide();
                    }
                    dwgview.SendStringToExecute("");
                }
                else
                {
                    // Any command not listed above is also ended with Enter.
                    dwgview.Cal("Mx_SendEnterKey");
                }
                dwgview.SetEventRet(1);
            }
            else
            {               
                // With no command running, only one mode is closed per click, crossing drawing
                // first, in the same order as the Escape handler.
                if (isDrawCrossing)
                {
                    dwgview.StopAllTwinkeEnt();
                    isDrawCrossing = false;
                    formCrossPipeDrawing.Hide();                    
                }
                else if (isBrowsingPipeInfo)
                {
                    dwgview.StopAllTwinkeEnt();
                    isBrowsingPipeInfo = false;
                    pBrowsePipeInfo.Hide();
                }
            }
        }

        /** @brief   右键相应函数. */
        private void DoZDRightButtonClick()
        {
            // Right-click handling for the second view. Listed commands get Enter, and any running
            // command makes the method return before the idle case, so the edit panel is closed
            // only when no command runs.
            string strCommand = "";
            if (dwgViewZD.IsRuningCommand(ref strCommand))
            {
                if (strCommand.Equals(StaticDefines.UserCommands[CommandId.COMPLETEEDIT], StringComparison.OrdinalIgnoreCase) || //完成编辑                                  51
                   strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWELBOW], StringComparison.OrdinalIgnoreCase) || //绘制弯头3D                                22
                   strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWVALVE], StringComparison.OrdinalIgnoreCase) || //绘制阀门3D                                25
                   strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWTYPESHOE], StringComparison.OrdinalIgnoreCase) || //绘制转动滑靴3D                            60
                   strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWSLIDINGFLANGE], StringComparison.OrdinalIgnoreCase) || //绘制滑动法兰3D                            29
                   strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWELBOW3D], StringComparison.OrdinalIgnoreCase) || //绘制弯头3D                                30
                   strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWTURNINGSUPPORT], StringComparison.OrdinalIgnoreCase) || //绘制转动支架3D                            32
                   strCommand.Equals(StaticDefines.UserCommands[CommandId.EXPORTEQUALREDUCERTABLE], StringComparison.OrdinalIgnoreCase) || //点选导出等径等壁                         53
                   strCommand.Equals(StaticDefines.UserCommands[CommandId.DRAWSLIDINGSHOE], StringComparison.OrdinalIgnoreCase) || //绘制滑动滑靴3D                            54
                   strCommand.Equals(StaticDefines.UserCommands[CommandId.EXPORTRESERVEDIARC], StringComparison.OrdinalIgnoreCase)) //点选导出保留端面直径                      55
                {
                    dwgViewZD.Cal("Mx_SendEnterKey");
                }
                else if (strCommand.Equals(StaticDefines.UserCommands[CommandId.NEWHPEPROJ], StringComparison.OrdinalIgnoreCase) || //新建dwg项目       1   
                strCommand.Equals(StaticDefines.UserCommands[CommandId.COMPLETEEDIT], StringComparison.OrdinalIgnoreCase))//完成编辑  51      
                {
                    // The edit panel is closed before ESC is sent, so the flag is already false if
                    // an event fires during the cancel.
                    if (isEdittingZD)
                    {
                        isEdittingZD = false;
                        pZDEdit.Hide();
                    }
                    dwgViewZD.SendStringToExecute("ESC");
                }
                return;
            }

            if (isEdittingZD)
            {
                isEdittingZD = false;
                pZDEdit.Hide();
            }
        }

        #region "文件菜单"

        /// <summary>
        /// Each menu button starts its tool by sending the command string mapped from its CommandId
        /// to the main view.
        /// </summary>
        private void bbiImportPipe_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.IMPORTPIPE]);
        }

        private void bbiDeletePipePM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CUTOUTPUTLINE]);
        }

        private void bbiNewProj_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Running commands in both views are cancelled first. If DoSaveFile returns false, the
            // new project is not created.
            DoPMRightButtonClick(null);
            DoZDRightButtonClick();

            if (!DoSaveFile())
                return;

            dwgview.NewFile();
            Pipes.LoadFromDwgFile(dwgview);
            // gpDist gets the same value that Open uses when a drawing lacks the ground-distance
            // dictionary.
            gpDist = -10000;

            //插入模板
            string filePath = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath).FullName + @"\blk\模板.dwg";
            dwgview.InsertBlock(filePath, "模板");
            dwgViewZD.NewFile();
            dwgViewZD.InsertBlock(filePath, "模板");

            bciShowPMView.Checked = true;

            string strText = "HpipeCAD(新建项目)";
            this.Text = strText;

            // The 3D view and the ground points are cleared, so no geometry from the previous
            // project stays visible.
            view3d.Clear();
            g_Pts = new Point3D[] { };
            this.view3d.Refresh();
            timerAutoSave.Stop();
            if (GlobalManager.Instance.autoSave)
            {
                // The interval is autoSaveStep minutes in milliseconds: a step of 5 gives 5 * 1000
                // * 60 = 300000. The cast applies before the multiplication, so a fractional step
                // is truncated.
                timerAutoSave.Interval = (int)GlobalManager.Instance.autoSaveStep * 1000 * 60;
                timerAutoSave.Start();
            }

            //关闭上一次文件的文件锁
            if (m_fileLocker != null)
            {
                m_fileLocker.Close();
            }
        }


        private void bbiOpenProj_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DoPMRightButtonClick(null);
            DoZDRightButtonClick();

            // The main view is made current before the save prompt, so that prompt works on this
            // view.
            this.dwgview.MakeCurrentOcx();
            if (!DoSaveFile())
                return;

            this.openFileDialog1.CheckFileExists = true;
            this.openFileDialog1.Title = "打开项目";
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.DefaultExt = "dwg";
            this.openFileDialog1.Filter = "dwg项目|*.dwg";

            if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A false result from OpenDwgFile is reported as a DWG version that is too new,
                // and the current project stays as it was.
                if (!dwgview.OpenDwgFile(openFileDialog1.FileName))
                {
                    MessageBox.Show("当前dwg文件版本过高，请将文件另存为AutoCAD2010版本及以下dwg格式文件。");
                    return;
                }

                Pipes.LoadFromDwgFile(dwgview);

                //设置地面线距离,其他图库可能没有该字典
                if (!(((MxDrawDatabase)dwgview.GetDatabase()).GetNamedObjectsDictionary().GetAt("MRY_DRARORO", false) is MxDrawDictionary))
                {
                    gpDist = -10000;

                    //兼容其他图库，添加图层等固有图层数据
                    string filePath = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath).FullName + @"\blk\模板.dwg";
                    dwgview.InsertBlock(filePath, "模板");
                    dwgViewZD.InsertBlock(filePath, "模板");
                }
                else
                {
                    gpDist = Pipes.dwgPipes.groundPointDist;
                }

                string strText = "HpipeCAD(" + openFileDialog1.FileName + ")";
                this.Text = strText;

                view3d.Clear();
                g_Pts = new Point3D[] { };
                // The 3D view shows the ground-net vertices of the first pipe that has any; if
                // none has them, g_Pts stays empty.
                foreach (Pipe pipe in Pipes.dwgPipes.pipes)
                {
                    if (pipe.currentGndNetVertex.Count > 0)
                    {
                        g_Pts = StaticFunctions.GetdevDeptPoints(pipe.currentGndNetVertex);
                        break;
                    }
                }

                this.view3d.Refresh();

                // The second view is cleared on open, so leftover content from the previous
                // project does not show there.
                dwgViewZD.NewFile();
                bciShowPMView.Checked = true;

                timerAutoSave.Stop();
                if (GlobalManager.Instance.autoSave)
                {
                    timerAutoSave.Interval = (int)GlobalManager.Instance.autoSaveStep * 1000 * 60;
                    timerAutoSave.Start();
                }
                // The autosave timer restarts with the same interval rule as New, and
                // firstOpenFile is cleared after a successful open.
                firstOpenFile = false;

                //关闭上一次文件的文件锁
                if (m_fileLocker != null)
                {
                    m_fileLocker.Close();
                }
                //打开文件的文件锁
                m_fileLocker = new System.IO.FileStream(openFileDialog1.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            }
        }

        private void bbiSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A drawing without a file name has never been saved, so Save falls back to Save As.
            string strFileName = dwgview.GetFileName();
            if (strFileName == "")
            {
                DoSaveAs();
                return;
            }

            DoSave(strFileName);
        }

        private void bbiSaveAsProj_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DoSaveAs();
        }

        private void bbiSaveZD_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Title = "保存项目";
            saveFile.FileName = "";
            saveFile.DefaultExt = "dwg";
            saveFile.Filter = "dwg项目|*.dwg";

            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                Pipes.SaveToDwgFile(dwgview, saveFile.FileName);
                dwgViewZD.SaveDwgFile(saveFile.FileName);
            }
        }

        private void bbiSaveHD_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        #endregion

        #region "文件菜单更多设计"

        private void bbiAddNodeTag_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.ADDNODETAG]);
        }

        private void bbiDelNodeTag_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.DELETENODETAG]);
        }

        #endregion
    }
}
