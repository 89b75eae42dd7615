/*
 * Commands for the ZD drawing view dwgViewZD and the plan view dwgview: placing, moving, copying
 * and deleting attachment blocks, adding or changing check rooms, levelling gradients, checking
 * collisions and editing the existing ground line. Most commands loop on a user selection. They
 * map the picked entity's object ID to its owning ZDDrawing through
 * Pipes.dwgPipes.GetZDDrawingByObjectID, let that drawing make the change, and regenerate dwgview.
 * An empty selection ends the loop. Ground-line editing converts between plan points and mileage
 * along the pipe's polyline, then rebuilds the level markers with CreateGndLevels_210524.
 */
using AxMxDrawXLib;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using MxDrawXLib;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

namespace RaldaVel
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 绘制附件
        /// <summary>
        /// Keeps frmAttach visible while attachments are placed, so DrawAttachMentZD can read its
        /// block-name combo on every pick. The block library in FormAttachMent.fitDwg must insert
        /// first; a 0 return counts as failure. After that, each accepted point places one
        /// attachment, and the loop ends when the prompt returns anything other than mcOk.
        /// </summary>
        private void AddAttachmentZD()
        {
            frmAttach.Show();
            if (dwgViewZD.InsertBlock(FormAttachMent.fitDwg, "附件") == 0)
            {
                MessageBox.Show(frmAttach, "插入附件失败");
                return;
            }
            MxDrawUiPrPoint pPt = new MxDrawUiPrPoint();
            pPt.message = "点取插入点:";
            pPt.InitUserDraw("DrawAttachmentZD");
            // dwgViewZD is made the current control before the first prompt and again before every
            // draw, so the prompt and the new entities belong to the ZD view.
            this.dwgViewZD.MakeCurrentOcx();
            while (true)
            {
                if (pPt.go() != MCAD_McUiPrStatus.mcOk)
                    break;
                this.dwgViewZD.MakeCurrentOcx();
                DrawAttachMentZD(pPt.value());
            }
            frmAttach.Hide();
        }

        /// <summary>
        /// Finds the sketch polyline under the picked point and, if a ZDDrawing owns it, adds the
        /// attachment named in frmAttach.cbbBlockName there. It then calls AddAttachmentFromZD and
        /// regenerates the plan view. A pick that hits no polyline on the sketch layer, or hits one
        /// that no ZDDrawing owns, changes nothing.
        /// </summary>
        private void DrawAttachMentZD(MxDrawPoint pt)
        {
            IMxDrawDatabase database = (IMxDrawDatabase)dwgViewZD.GetDatabase();
            IMxDrawBlockTableRecord mSpace = database.CurrentSpace();
            MxDrawResbuf resBuf1 = new MxDrawResbufClass();
            // Filters the point selection to LWPOLYLINE entities (code 5020) on the layer mapped
            // to ZD_pipe_sketch (group code 8). Only the first hit is used.
            resBuf1.AddStringEx("LWPOLYLINE", 5020);
            resBuf1.AddStringEx(Pipes.dwgPipes.layer["ZD_pipe_sketch"], 8);
            MxDrawSelectionSet sSet = new MxDrawSelectionSetClass();
            sSet.SelectAtPoint(pt, resBuf1);
            if (System.Runtime.InteropServices.Marshal.IsComObject(resBuf1)) System.Runtime.InteropServices.Marshal.ReleaseComObject(resBuf1);
            resBuf1 = null;
            if (sSet.Count < 1)
                return;
            string strBlockName = frmAttach.cbbBlockName.Text;
            MxDrawPolyline line = (MxDrawPolyline)(sSet.Item(0));
            ZDDrawing zdDrawing = Pipes.dwgPipes.GetZDDrawingByObjectID(line.ObjectID);
            if (zdDrawing != null)
            {
                zdDrawing.AddAttachment(pt, strBlockName);
                AddAttachmentFromZD(dwgViewZD);
                dwgview.Regen();
            }
        }
        /// <summary>
        /// After one selection and a base point, every further insertion point places the same
        /// attachments again, offset by insertion point minus base point. This repeats until the
        /// insertion prompt is cancelled. The flag goes straight to ZDDrawing.MoveAttachment.
        /// </summary>
        private void CopyAttachmentZD(bool copy = false)
        {
            while (true)
            {
                MxDrawSelectionSet sSet = new MxDrawSelectionSetClass();
                sSet.Select(MCAD_McSelect.mcSelectionSetUserSelect, null, null, null);
                if (sSet.Count == 0)
                    return;
                // Only blocks owned by the first ZDDrawing found are collected. Blocks of other
                // drawings and non-block entities are skipped without a message, because one
                // MoveAttachment call works on a single drawing.
                List<long> ids = new List<long>();
                ZDDrawing zdDrawing = null;
                for (int i = 0; i < sSet.Count; i++)
                {
                    MxDrawBlockReference blockRef = sSet.Item(i) as MxDrawBlockReference;
                    if (blockRef != null)
                    {
                        ZDDrawing zd = Pipes.dwgPipes.GetZDDrawingByObjectID(blockRef.ObjectID);
                        if (zd != null)
                        {
                            if (zdDrawing == null)
                            {
                                zdDrawing = zd;
                                ids.Add(blockRef.ObjectID);
                            }
                            else if (zdDrawing == zd)
                            {
                                ids.Add(blockRef.ObjectID);
                            }

                        }
                    }
                }
                if (zdDrawing != null)
                {
                    MxDrawUiPrPoint pPt = new MxDrawUiPrPoint();
                    pPt.message = "点取基点:";
                    // Cancelling the base-point prompt drops this selection and starts a new one
                    // instead of leaving the command.
                    if (pPt.go() != MCAD_McUiPrStatus.mcOk)
                        continue;
                    while (true)
                    {
                        MxDrawUiPrPoint pPt1 = new MxDrawUiPrPoint();
                        pPt1.message = "点取第一个附件的插入点:";
                        pPt1.InitUserDraw("InsertZD");
                        this.dwgViewZD.MakeCurrentOcx();
                        if (pPt1.go() != MCAD_McUiPrStatus.mcOk)
                            break;
                        MxDrawPoint pt = pPt.value();
                        MxDrawPoint pt1 = pPt1.value();
                        zdDrawing.MoveAttachment(pt, pt1, ids, copy);
                        this.dwgview.Regen();
                    }
                    continue;
                }
                MessageBox.Show(this, "请选择附件！");
            }
        }
        //移动附件
        private void MoveAttachmentZD(bool copy = false)
        {
            // Same collection rules as CopyAttachmentZD, but each selection gets exactly one base
            // point and one insertion point. Cancelling either prompt returns to selection, and
            // only an empty selection leaves the command.
            while (true)
            {
                MxDrawSelectionSet sSet = new MxDrawSelectionSetClass();
                sSet.Select(MCAD_McSelect.mcSelectionSetUserSelect, null, null, null);
                if (sSet.Count == 0)
                    return;
                List<long> ids = new List<long>();
                ZDDrawing zdDrawing = null;
                for (int i = 0; i < sSet.Count; i++)
                {
                    MxDrawBlockReference blockRef = sSet.Item(i) as MxDrawBlockReference;
                    if (blockRef != null)
                    {
                        ZDDrawing zd = Pipes.dwgPipes.GetZDDrawingByObjectID(blockRef.ObjectID);
                        if (zd != null)
                        {
                            if (zdDrawing == null)
                            {
                                zdDrawing = zd;
                                ids.Add(blockRef.ObjectID);
                            }
                            else if (zdDrawing == zd)
                            {
                                ids.Add(blockRef.ObjectID);
                            }

                        }
                    }
                }
                if (zdDrawing != null)
                {
                    MxDrawUiPrPoint pPt = new MxDrawUiPrPoint();
                    pPt.message = "点取基点:";
                    if (pPt.go() != MCAD_McUiPrStatus.mcOk)
                        continue;
                    MxDrawUiPrPoint pPt1 = new MxDrawUiPrPoint();
                    pPt1.message = "点取第一个附件的插入点:";
                    pPt1.InitUserDraw("InsertZD");
                    this.dwgViewZD.MakeCurrentOcx();
                    if (pPt1.go() != MCAD_McUiPrStatus.mcOk)
                        continue;
                    MxDrawPoint pt = pPt.value();
                    MxDrawPoint pt1 = pPt1.value();
                    zdDrawing.MoveAttachment(pt, pt1, ids, copy);
                    this.dwgview.Regen();
                }
                else
                {
                    MessageBox.Show(this, "请选择附件！");
                }
            }
        }
        //删除附件
        private void DelAttachmentZD()
        {
            // Deletes the selected attachment blocks of one ZDDrawing per round, collected the
            // same way as for move and copy, until an empty selection.
            while (true)
            {
                MxDrawSelectionSet sSet = new MxDrawSelectionSetClass();
                sSet.Select(MCAD_McSelect.mcSelectionSetUserSelect, null, null, null);
                if (sSet.Count == 0)
                    return;
                List<long> ids = new List<long>();
                ZDDrawing zdDrawing = null;
                for (int i = 0; i < sSet.Count; i++)
                {
                    MxDrawBlockReference blockRef = sSet.Item(i) as MxDrawBlockReference;
                    if (blockRef != null)
                    {
                        ZDDrawing zd = Pipes.dwgPipes.GetZDDrawingByObjectID(blockRef.ObjectID);
                        if (zd != null)
                        {
                            if (zdDrawing == null)
                            {
                                zdDrawing = zd;
                                ids.Add(blockRef.ObjectID);
                            }
                            else if (zdDrawing == zd)
                            {
                                ids.Add(blockRef.ObjectID);
                            }

                        }
                    }
                }
                if (zdDrawing != null)
                {
                    zdDrawing.DelAttachment(ids);
                    this.dwgview.Regen();
                }
                else
                {
                    MessageBox.Show(this, "请选择附件！");
                }
            }
        }
        //复制附件
        private void CopyAttachmentZD()
        {
            // A call without arguments binds to this overload, not to the optional parameter of
            // the bool version, so copies are made.
            CopyAttachmentZD(true);
        }
        //整体高程
        private void GradientNeatZD()
        {
            //纵断图必须有数据才行
            if (Pipes.dwgPipes.pipe2ZD.Count == 0)
                return;
            FormZDEditRange frm = new FormZDEditRange("编辑纵断元整范围");
            //获取全部图的编辑范围
            List<Tuple<Pipe, int, int>> items = new List<Tuple<Pipe, int, int>>();
            // Each pipe with a ZD drawing starts with its full node range; a pipe with 6 nodes
            // gives the tuple (pipe, 0, 5).
            foreach (Pipe pipe in Pipes.dwgPipes.pipe2ZD.Keys)
            {
                items.Add(new Tuple<Pipe, int, int>(pipe, 0, pipe.nodes.Count - 1));
            }
            frm.Items = items;
            frm.SetCurrentItem(0);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The dialog's possibly edited ranges replace the defaults, and GradientNeat runs
                // on each pipe's ZD drawing over its own start and end node indices.
                items = frm.Items;
                foreach (Tuple<Pipe, int, int> info in items)
                {
                    Pipes.dwgPipes.pipe2ZD[info.Item1].GradientNeat(info.Item2, info.Item3);
                }
            }
        }
        //检查室
        private void AddCheckRoom()
        {
            // Exactly one entity must be picked, and it must be a block owned by a ZDDrawing whose
            // AddCheckRoom returns true. Otherwise the user is asked again. A success moves
            // straight to the next selection without a message.
            while (true)
            {
                MxDrawSelectionSet sSet = new MxDrawSelectionSetClass();
                sSet.Select2(MCAD_McSelect.mcSelectionSetUserSelect, "选择节点", null, null, null);
                if (sSet.Count == 0)
                    return;

                if (sSet.Count > 1)
                {
                    MessageBox.Show(this, "请只选择一个节点！");
                    continue;
                }
                MxDrawBlockReference blockRef = sSet.Item(0) as MxDrawBlockReference;
                if (blockRef != null)
                {
                    ZDDrawing zdDrawing = Pipes.dwgPipes.GetZDDrawingByObjectID(blockRef.ObjectID);
                    if (zdDrawing != null)
                    {
                        if (zdDrawing.AddCheckRoom(blockRef.ObjectID))
                            continue;
                    }
                }
                MessageBox.Show(this, "请选择一个节点编号！");
            }
        }
        /// <summary>
        /// Same one-entity loop, with ZDDrawing.MoveCheckRoom deciding whether the picked block is
        /// a check room; a false result shows the prompt again.
        /// </summary>
        private void MoveCheckRoom()
        {
            while (true)
            {
                MxDrawSelectionSet sSet = new MxDrawSelectionSetClass();
                sSet.Select2(MCAD_McSelect.mcSelectionSetUserSelect, "选择检查室", null, null, null);
                if (sSet.Count == 0)
                    return;

                if (sSet.Count > 1)
                {
                    MessageBox.Show(this, "请只选择一个检查室！");
                    continue;
                }
                MxDrawBlockReference blockRef = sSet.Item(0) as MxDrawBlockReference;
                if (blockRef != null)
                {
                    ZDDrawing zdDrawing = Pipes.dwgPipes.GetZDDrawingByObjectID(blockRef.ObjectID);
                    if (zdDrawing != null)
                    {
                        if (zdDrawing.MoveCheckRoom(blockRef.ObjectID))
                            continue;
                    }
                }
                MessageBox.Show(this, "请选择一个检查室！");
            }
        }
        /// <summary>
        /// Same loop, delegating to ZDDrawing.DeleteCheckRoom; only an empty selection ends it.
        /// </summary>
        private void DeleteCheckRoom()
        {
            while (true)
            {
                MxDrawSelectionSet sSet = new MxDrawSelectionSetClass();
                sSet.Select2(MCAD_McSelect.mcSelectionSetUserSelect, "选择检查室", null, null, null);
                if (sSet.Count == 0)
                    return;
                if (sSet.Count > 1)
                {
                    MessageBox.Show(this, "请只选择一个检查室！");
                    continue;
                }
                MxDrawBlockReference blockRef = sSet.Item(0) as MxDrawBlockReference;
                if (blockRef != null)
                {
                    ZDDrawing zdDrawing = Pipes.dwgPipes.GetZDDrawingByObjectID(blockRef.ObjectID);
                    if (zdDrawing != null)
                    {
                        if (zdDrawing.DeleteCheckRoom(blockRef.ObjectID))
                            continue;
                    }
                }
                MessageBox.Show(this, "请选择一个检查室！");
            }
        }

        /// <summary>
        /// Draws the legend of every drawing in finalZDs, the list CreateLayoutZD fills; an empty
        /// list draws nothing.
        /// </summary>
        private void AddLabelZD()
        {
            foreach (ZDDrawing zd in Pipes.dwgPipes.finalZDs)
            {
                zd.DrawLegend();
            }
        }

        #endregion

        #region 碰撞
        /// <summary>
        /// Runs CollisionCheck on every pipe's ZD drawing with the clearance entered in
        /// FormCollision, which starts at 0. The flag is set instead of breaking, so every drawing
        /// is still checked after the first hit. The message appears only when none reports a
        /// collision.
        /// </summary>
        private void CollisionCheck()
        {
            FormCollision frm = new FormCollision(
            ) { Criteria = 0 };
            if (frm.ShowDialog() == DialogResult.OK)
            {
                double criteria = frm.Criteria;
                bool Collision = false;
                foreach (var pair in Pipes.dwgPipes.pipe2ZD)
                {
                    if (pair.Value.CollisionCheck(criteria))
                        Collision = true;
                }
                if (!Collision)
                {
                    MessageBox.Show("未检查到碰撞");
                }
            }
        }
        #endregion

        #region 对地面线的操作
        //修改地面线
        private void EditGroundZD()
        {
            // The layer filter is built once and reused by every selection round, so only entities
            // on the layer mapped to ZD_currentground can be picked.
            MxDrawResbuf resBuf1 = new MxDrawResbufClass();
            resBuf1.AddStringEx(Pipes.dwgPipes.layer["ZD_currentground"], 8);
            while (true)
            {
                MxDrawSelectionSet sSet = new MxDrawSelectionSetClass();
                sSet.Select2(MCAD_McSelect.mcSelectionSetUserSelect, "选择现状地面线", null, null, resBuf1);
                if (sSet.Count == 0)
                    return;
                if (sSet.Count > 1)
                {
                    MessageBox.Show(this, "请选择一条现状地面线！");
                    continue;
                }
                // A single polyline owned by a ZDDrawing opens that drawing's ground editor and
                // then asks for the next one; anything else shows the message and asks again.
                MxDrawPolyline line = sSet.Item(0) as MxDrawPolyline;
                if (line != null)
                {
                    ZDDrawing zdDrawing = Pipes.dwgPipes.GetZDDrawingByObjectID(line.ObjectID);
                    if (zdDrawing != null)
                    {
                        zdDrawing.EditCurrentGround();
                        continue;
                    }
                }
                MessageBox.Show(this, "请选择一条地面线！");
            }
        }
        //获取顶点对应的桩号
        private double GetMileageByPoint(Pipe pipe, MxDrawPoint pt)
        {
            // -1000 is returned when the pipe's polyline cannot be resolved.
            double mileage = -1000;
            // The pipe must appear as a value in id2pipe; First throws InvalidOperationException
            // otherwise.
            ObjectId info = Pipes.dwgPipes.id2pipe.First(n => n.Value == pipe).Key;
            if (info != null)
            {
                MxDrawPolyline allLine = (MxDrawPolyline)dwgview.ObjectIdToObject(info.id);
                if (allLine != null)
                {
                    // The distance along the plan polyline is divided by planebasescale and by
                    // 1000. A point 25000 units along a line with planebasescale 1 gives 25.0, the
                    // value EditCurrentGround compares with currentGndLine x values.
                    mileage = allLine.GetDistAtPoint2(Public.StaticFunctions.ConvertToPointXY(pt)) / Pipes.dwgPipes.planebasescale / 1000;
                }
            }
            return mileage;
        }

        /// <summary>
        /// Resolves the pipe's plan polyline as GetMileageByPoint does and returns the point at
        /// that distance along it, or null if the polyline cannot be resolved.
        /// </summary>
        private MxDrawPoint GetPointByMileage(Pipe pipe, double mileage)
        {
            MxDrawPoint clickPoint = null;
            ObjectId info = Pipes.dwgPipes.id2pipe.First(n => n.Value == pipe).Key;
            if (info != null)
            {
                MxDrawPolyline allLine = (MxDrawPolyline)dwgview.ObjectIdToObject(info.id);
                if (allLine != null)
                {
                    clickPoint = allLine.GetPointAtDist2(mileage);
                }
            }
            return clickPoint;
        }

        /// <summary>
        /// Returns the Pipe that id2pipe holds for the picked entity. A cancelled pick returns null
        /// silently; a non-polyline or an unregistered polyline shows a message and returns null.
        /// </summary>
        private Pipe SelectPipe()
        {
            MxDrawPoint pt;
            IMxDrawUtility m_pUtil = new MxDrawUtilityClass();

            MxDrawEntity m_pEntity = m_pUtil.GetEntity(out pt, "选择管线:");
            if (m_pEntity == null)
                return null;
            MxDrawPolyline line;
            if (m_pEntity is MxDrawPolyline)
            {
                line = (MxDrawPolyline)m_pEntity;
            }
            else
            {
                MessageBox.Show(this, "实体类型不对");
                return null;
            }
            Pipe pipe = null;
            ObjectId id = new ObjectId((int)line.ObjectID);
            if (Pipes.dwgPipes.id2pipe.ContainsKey(id))
                pipe = Pipes.dwgPipes.id2pipe[id];
            if (pipe == null)
            {
                MessageBox.Show(this, "没有选中管线");
                return null;
            }
            return pipe;
        }
        private void EditCurrentGround()
        {
            Pipe pipe = SelectPipe();

            if (pipe == null)
                return;
            FormGround frm = new FormGround();
            frm.GroundLine = pipe.currentGndLine;
            List<int> nodeIndex = new List<int>();
            List<string> nodeNames = new List<string>();
            // Two-index walk: i runs over ground points and k over nodes in order. A point within
            // 0.1 of node k's mileage is recorded for that node and k advances; the walk stops
            // once every node is matched. With nodes at 0 and 30 and ground points at 0, 12 and
            // 30.05, indices 0 and 2 are recorded. pipe.nodes must not be empty when the line has
            // points.
            for (int i = 0, k = 0; i < pipe.currentGndLine.Count; i++)
            {
                if (Math.Abs(GetMileageByPoint(pipe, pipe.nodes[k].vertex.position) - pipe.currentGndLine[i].x) < 0.1)
                {
                    nodeIndex.Add(i);
                    nodeNames.Add(pipe.nodes[k].name);
                    if (++k == pipe.nodes.Count)
                        break;
                }
            }
            frm.NodeIndex = nodeIndex;
            frm.NodeNames = nodeNames;
            frm.UpdateColor();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // After OK, the edited line replaces currentGndLine, the plan markers are rebuilt
                // from it, and needRecalZDGndLine flags the ZD ground line for recalculation.
                pipe.currentGndLine = frm.GroundLine;
                CreateGndLevels_210524(pipe);
                pipe.needRecalZDGndLine = true;
                dwgview.Prompt("\n......已修改现状地面线，请刷新三维地形......");

                // For GndLineType 0 or 3, the design ground line takes the edited line as well.
                if (pipe.GndLineType == 0 || pipe.GndLineType == 3)
                {
                    pipe.designGndLine = frm.GroundLine;
                }
            }
        }

        /// <summary>
        /// Returns the first entity in the working database's current space that is a block
        /// reference or text on gndEntityLayer. The marker builders copy its type and style, and
        /// they stop with a message when null comes back.
        /// </summary>
        private MxDrawEntity GetOriGndEntity()
        {
            IMxDrawApplication app = new MxDrawApplicationClass();
            IMxDrawDatabase database = app.WorkingDatabase();
            IMxDrawBlockTableRecord space = database.CurrentSpace();
            var iterator = space.NewIterator();
            if (iterator == null)
                return null;
            while (!iterator.Done())
            {
                MxDrawEntity entity = iterator.GetEntity();
                if (entity != null && entity.Layer == Pipes.dwgPipes.gndEntityLayer && ((entity is MxDrawBlockReference) || entity is MxDrawText))
                {
                    return entity;
                }
                iterator.Step(true, true);
            }
            return null;
        }
        #endregion

    }
}
