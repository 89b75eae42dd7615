/*
 * Provides interactive commands on the annotation entities linked to pipe nodes: deleting a user
 * selection, deleting cutting frames, and moving dimensions, symbols and diameter/flow texts. Move
 * and DelSelected both start by walking every node of every pipe in m_pipes to collect the valid
 * annotation ids. While doing so they map each id to its owning node, so the node's lists can be
 * updated when an entity is erased or rebuilt. Move then loops on user picks and handles each
 * entity kind differently. Symbols and diameter labels are snapped onto a pipe polyline and
 * recreated through ToolCuttingSymbleDim and ToolFlowDirectionDim. Run and DelSelFrames redraw the
 * control after erasing.
 */
using AxMxDrawXLib;
using MxDrawXLib;
using System;
using System.Collections.Generic;

namespace RaldaVel
{
    class ToolDeleteDimEntity : ToolCreateAndDimBase
    {
        public ToolDeleteDimEntity(Pipes data, AxMxDrawX ctrl)
            : base(data, ctrl)
        {
        }

        /// <summary>
        /// Erases the picked annotations first, then redraws the control once so every erased
        /// entity disappears together.
        /// </summary>
        public void Run()
        {
            DelSelected();
            m_mxdraw.UpdateDisplay();
        }

        /// <summary>
        /// 交互移动标注、符号和管径流向文字
        /// </summary>
        public void Move()
        {
            // Ids are grouped by kind so a picked block can be classified later, and owners maps
            // each id back to its node; Dictionary.Add throws if the same id is reachable from two
            // nodes or two lists.
            List<ObjectId> crossDims = new List<ObjectId>();
            List<ObjectId> symbols = new List<ObjectId>();
            List<ObjectId> pipeDims = new List<ObjectId>();
            Dictionary<ObjectId, Node> owners = new Dictionary<ObjectId, Node>();
            foreach (Pipe pipe in m_pipes.pipes)
            {
                foreach (Node node in pipe.nodes)
                {
                    foreach (Cross cross in node.crosses)
                    {
                        if (ObjectId.IsValid(cross.dimension))
                        {
                            crossDims.Add(cross.dimension);
                            owners.Add(cross.dimension, node);
                        }
                    }
                    foreach (ObjectId symbolId in node.symbol)
                    {
                        if (ObjectId.IsValid(symbolId))
                        {
                            symbols.Add(symbolId);
                            owners.Add(symbolId, node);
                        }
                    }
                    foreach (ObjectId dimId in node.pipedim)
                    {
                        if (ObjectId.IsValid(dimId))
                        {
                            pipeDims.Add(dimId);
                            owners.Add(dimId, node);
                        }
                    }
                }
            }

            // Limits the later crossing selection to LWPOLYLINE entities on the layer registered
            // under the 热力管道 key, which are the candidates a moved label can snap to.
            MxDrawResbuf filter = new MxDrawResbuf();
            filter.AddStringEx("LWPOLYLINE", 5020);
            filter.AddStringEx(Pipes.dwgPipes.layer["热力管道"], 8);

            MxDrawUiPrEntity getEntity = new MxDrawUiPrEntity();
            getEntity.message = "\n请选择要移动的对象";
            // With isAllowNone an empty answer returns mcNone; like a cancel, that ends the pick
            // loop below.
            getEntity.isAllowNone = true;

            MxDrawUiPrPoint getPoint = new MxDrawUiPrPoint();
            getPoint.message = "请点取对象放置的位置";
            // For this prompt an empty answer (mcNone) skips the current entity and goes back to
            // picking, while any other non-OK status leaves Move entirely.
            getPoint.isAllowNone = true;
            getPoint.setUseBasePt(true);

            // Snap distance is the cursor pick box converted from view units to drawing units,
            // then doubled; e.g. a box that maps to 1.5 drawing units gives a tolerance of 3.0.
            double tolerance = m_mxdraw.ViewLongToDocCoord(m_mxdraw.GetCursorPickRect()) * 2.0;

            // Each pass handles one picked entity, until the user gives an empty answer or cancels
            // the entity prompt.
            while (getEntity.go() == MCAD_McUiPrStatus.mcOk)
            {
                MxDrawEntity entity = getEntity.Entity();
                MCAD_McUiPrStatus status;
                if (entity is MxDrawDimAligned)
                {
                    MxDrawDimAligned aligned = entity as MxDrawDimAligned;
                    // Aligned dimensions are moved entirely by ToolPipeNodeDim.
                    ToolPipeNodeDim nodeDimTool = new ToolPipeNodeDim(m_pipes, m_mxdraw);
                    nodeDimTool.Move(aligned);
                }
                else if (entity is MxDrawDimAngular)
                {
                    MxDrawDimAngular angular = entity as MxDrawDimAngular;
                    // Angular dimensions are moved by relocating their arc point; the pick is
                    // converted from UCS to WCS and the dimension block is recomputed so its
                    // geometry follows.
                    getPoint.basePoint = angular.ArcPoint;
                    status = getPoint.go();
                    if (status == MCAD_McUiPrStatus.mcNone)
                        continue;
                    if (status != MCAD_McUiPrStatus.mcOk)
                        return;
                    angular.ArcPoint = CPoint3d.UcsToWcs(getPoint.value());
                    angular.RecomputeDimBlock(true);
                }
                else
                {
                    MxDrawBlockReference block = entity as MxDrawBlockReference;
                    // Non-block entities are ignored, and a block for which ToolPipePileDim.Move
                    // returns true is treated as already handled.
                    if (block == null || ToolPipePileDim.Move(block, m_pipes, m_mxdraw))
                        continue;

                    ObjectId blockId = new ObjectId(block.ObjectID);
                    string annotation;
                    // Builds a bit set: 1 symbol, 2 diameter/flow label, 4 crossing dimension,
                    // 0x800000 block carrying Annotation xdata. For example, an Annotation-tagged
                    // block that is also a symbol gives 0x800001. A block in none of the lists and
                    // without that xdata gives 0 and is skipped.
                    int kind = (symbols.Contains(blockId) ? 1 : 0)
                        + (pipeDims.Contains(blockId) ? 2 : 0)
                        + (crossDims.Contains(blockId) ? 4 : 0)
                        + (block.GetxDataString("Annotation", 0, out annotation) ? 0x800000 : 0);
                    if (kind == 0)
                        continue;

                    // Bit 4 is tested before every other bit, so a crossing dimension always takes
                    // this path; only the text inside the block definition is moved.
                    if ((kind & 4) == 4)
                    {
                        // 交叉管线标注：只移动块内文字
                        MxDrawText text = null;
                        // Takes the first MxDrawText found in the definition; a block without text
                        // ends the whole Move command, not just this pick.
                        MxDrawBlockTableRecordIterator iter = block.BlockTableRecord.NewIterator();
                        while (!iter.Done())
                        {
                            text = iter.GetEntity() as MxDrawText;
                            if (text != null)
                                break;
                            iter.Step(true, true);
                        }
                        if (text == null)
                            return;

                        // Maps the definition-space text position through the block transform, so
                        // the prompt's base point sits on the visible text.
                        CPoint3d textPosition = new CPoint3d(text.Position);
                        MxDrawMatrix3d transform = new MxDrawMatrix3d();
                        transform.SetToIdentity();
                        transform.PostMultBy(block.BlockTransform);
                        textPosition.TransformBy(transform);

                        getPoint.basePoint = (MxDrawPoint)textPosition;
                        status = getPoint.go();
                        if (status == MCAD_McUiPrStatus.mcNone)
                            continue;
                        if (status != MCAD_McUiPrStatus.mcOk)
                            return;

                        MxDrawPoint target = CPoint3d.UcsToWcs(getPoint.value());
                        // Inverting the transform brings the picked world point back into
                        // definition coordinates, where the text entity lives.
                        transform.Invert();
                        target.TransformBy(transform);
                        text.Move(text.Position, target);
                        block.Move(block.Position, block.Position);
                    }
                    else
                    {
                        getPoint.basePoint = block.Position;
                        status = getPoint.go();
                        if (status == MCAD_McUiPrStatus.mcNone)
                            continue;
                        if (status != MCAD_McUiPrStatus.mcOk)
                            return;

                        // Defaults used when the target point is not inside a cutting frame: scale
                        // 1 and no frame direction.
                        double frameScale = 1.0;
                        MxDrawVector3d frameDirection = null;
                        MxDrawPoint target = CPoint3d.UcsToWcs(getPoint.value());
                        MxDrawBlockReference frame = FindFrameAtPoint(target);
                        if (frame != null)
                        {
                            frameScale = GetFrameScale(frame);
                            frameDirection = GetFrameDirection(frame);
                        }

                        // Blocks tagged with Annotation xdata are moved straight to the picked
                        // point, with no snapping to a pipe and no rebuild.
                        if ((kind & 0x800000) == 0x800000)
                        {
                            block.Move(block.Position, target);
                            continue;
                        }

                        Pipe pipe = null;
                        int index = -1;
                        MxDrawPoint picked = getPoint.value();
                        // A square of side 2×tolerance around the raw pick, which is still in UCS,
                        // serves as the crossing window for nearby pipe polylines.
                        CPoint3d corner1 = new CPoint3d(picked.x - tolerance, picked.y - tolerance, picked.z);
                        CPoint3d corner2 = new CPoint3d(picked.x + tolerance, picked.y + tolerance, picked.z);
                        MxDrawSelectionSet selection = new MxDrawSelectionSet();
                        selection.Select(MCAD_McSelect.mcSelectionSetCrossing, (MxDrawPoint)corner1, (MxDrawPoint)corner2, filter);
                        // Takes the first polyline registered in id2pipe whose closest point lies
                        // within tolerance. The target snaps to that point, and the integer part
                        // of its curve parameter is used directly as the index of the node that
                        // starts the segment.
                        for (int k = 0; k < selection.Count; k++)
                        {
                            MxDrawPolyline poly = selection.Item(k) as MxDrawPolyline;
                            ObjectId polyId = poly == null ? null : new ObjectId(poly.ObjectID);
                            if (poly != null && m_pipes.id2pipe.ContainsKey(polyId))
                            {
                                MxDrawPoint closest = poly.GetClosestPointTo2(target, false);
                                if (closest.DistanceTo(target) < tolerance)
                                {
                                    target = closest;
                                    pipe = m_pipes.id2pipe[polyId];
                                    index = (int)poly.GetParamAtPoint2(target);
                                    break;
                                }
                            }
                        }
                        // If the drop point is not near any pipe, the block is left unchanged and
                        // the user picks again.
                        if (pipe == null)
                            continue;

                        Section section = null;
                        Node node = pipe.nodes[index];
                        int n = index;
                        // Walks back from the segment's node, itself included, to the nearest node
                        // that carries a section; that section's data is used for the rebuilt
                        // label.
                        while (n >= 0 && (section = pipe.nodes[n].section) == null)
                        {
                            n--;
                        }

                        CPoint3d position = new CPoint3d(target);
                        // The direction follows the pipe toward the next node. On the last node
                        // there is no next node, so the reversed direction toward the previous
                        // node is used, which still points along the node order.
                        CVector3d dir = index + 1 < pipe.nodes.Count
                            ? CVector3d.FromXYNormalize(position, pipe.nodes[index + 1].vertex.position)
                            : -CVector3d.FromXYNormalize(position, pipe.nodes[index - 1].vertex.position);
                        // The old block id goes to ClearBlockTableRecordAndReference before a
                        // replacement is built at the snapped position, so a move here is a
                        // delete-and-recreate.
                        ClearBlockTableRecordAndReference(blockId);

                        // Bit 1 is tested before bit 2, so a block listed both as symbol and as
                        // label is rebuilt as a symbol. The id is dropped from its old owner and
                        // the new id is recorded under the node at the drop point, which may
                        // belong to another pipe.
                        if ((kind & 1) == 1)
                        {
                            owners[blockId].symbol.Remove(blockId);
                            owners.Remove(blockId);
                            symbols.Remove(blockId);
                            ToolCuttingSymbleDim symbolTool = new ToolCuttingSymbleDim(m_pipes, m_mxdraw, false);
                            blockId = new ObjectId(symbolTool.CreateSymbolDim(node, section.index, position, dir, frameDirection, frameScale));
                            getPoint.basePoint = (MxDrawPoint)position;
                            getPoint.message = "请指定符号方向";
                            // A second point sets the symbol's side. If the vector from the
                            // position to that point points against dir (negative dot product),
                            // the symbol is rebuilt with -dir; an empty answer or cancel keeps the
                            // first one.
                            if (getPoint.go() == MCAD_McUiPrStatus.mcOk
                                && CVector3d.FromNormalize(position, getPoint.value()).DotProduct((MxDrawVector3d)dir) < 0)
                            {
                                ClearBlockTableRecordAndReference(blockId);
                                node.symbol.Remove(blockId);
                                blockId = new ObjectId(symbolTool.CreateSymbolDim(node, section.index, position, -dir, frameDirection, frameScale));
                            }
                            // Registers the new id so the same symbol can be picked and moved
                            // again within this loop.
                            symbols.Add(blockId);
                            owners.Add(blockId, node);
                        }
                        else if ((kind & 2) == 2)
                        {
                            owners[blockId].pipedim.Remove(blockId);
                            owners.Remove(blockId);
                            pipeDims.Remove(blockId);
                            ToolFlowDirectionDim flowTool = new ToolFlowDirectionDim(m_pipes, m_mxdraw);
                            // CreateDirectionDim itself adds the new id to node.pipedim, so only
                            // the local lists are updated here.
                            blockId = new ObjectId(flowTool.CreateDirectionDim(node, pipe.medium, section, position, dir, frameDirection, frameScale));
                            pipeDims.Add(blockId);
                            owners.Add(blockId, node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 删除全部管线标注
        /// </summary>
        protected void DelAll()
        {
            // Erases every annotation object referenced by each node, skipping ids that do not
            // resolve to an object. Only the symbol and pipedim lists are emptied; the crossing,
            // angular, label and pile ids stay stored on the nodes.
            MxDrawDatabase database = m_mxdraw.GetDatabase() as MxDrawDatabase;
            foreach (Pipe pipe in m_pipes.pipes)
            {
                foreach (Node node in pipe.nodes)
                {
                    foreach (Cross cross in node.crosses)
                    {
                        MxDrawEntity crossDim = database.ObjectIdToObject(cross.dimension.id) as MxDrawEntity;
                        if (crossDim != null)
                            crossDim.Erase();
                    }

                    foreach (ObjectId symbolId in node.symbol)
                    {
                        MxDrawMcDbObject symbol = database.ObjectIdToObject(symbolId.id);
                        if (symbol != null)
                            symbol.Erase();
                    }
                    node.symbol.Clear();

                    foreach (ObjectId dimId in node.pipedim)
                    {
                        MxDrawMcDbObject pipeDim = database.ObjectIdToObject(dimId.id);
                        if (pipeDim != null)
                            pipeDim.Erase();
                    }
                    node.pipedim.Clear();

                    MxDrawMcDbObject obj = database.ObjectIdToObject(node.dimangular.id);
                    if (obj != null)
                        obj.Erase();
                    obj = database.ObjectIdToObject(node.dimension.id);
                    if (obj != null)
                        obj.Erase();
                    obj = database.ObjectIdToObject(node.label1.id);
                    if (obj != null)
                        obj.Erase();
                    obj = database.ObjectIdToObject(node.label2.id);
                    if (obj != null)
                        obj.Erase();

                    foreach (Pile pile in node.piles)
                    {
                        MxDrawMcDbObject pileDim = database.ObjectIdToObject(pile.dimension.id);
                        if (pileDim != null)
                            pileDim.Erase();
                    }

                    obj = database.ObjectIdToObject(node.pile.dimension.id);
                    if (obj != null)
                        obj.Erase();
                }
            }
        }

        /// <summary>
        /// 删除用户选择的标注
        /// </summary>
        protected void DelSelected()
        {
            // Collects every id the user may delete, meaning north markers plus all node
            // annotations. owners is filled only for crossing dimensions, symbols and diameter
            // labels.
            List<ObjectId> deletable = new List<ObjectId>();
            Dictionary<ObjectId, Node> owners = new Dictionary<ObjectId, Node>();
            foreach (ObjectId northId in Pipes.dwgPipes.north)
            {
                if (ObjectId.IsValid(northId))
                    deletable.Add(northId);
            }
            foreach (Pipe pipe in m_pipes.pipes)
            {
                foreach (Node node in pipe.nodes)
                {
                    foreach (Cross cross in node.crosses)
                    {
                        if (ObjectId.IsValid(cross.dimension))
                        {
                            deletable.Add(cross.dimension);
                            owners.Add(cross.dimension, node);
                        }
                    }
                    foreach (ObjectId symbolId in node.symbol)
                    {
                        if (ObjectId.IsValid(symbolId))
                        {
                            deletable.Add(symbolId);
                            owners.Add(symbolId, node);
                        }
                    }
                    foreach (ObjectId dimId in node.pipedim)
                    {
                        if (ObjectId.IsValid(dimId))
                        {
                            deletable.Add(dimId);
                            owners.Add(dimId, node);
                        }
                    }
                    if (ObjectId.IsValid(node.dimangular))
                        deletable.Add(node.dimangular);
                    if (ObjectId.IsValid(node.dimension))
                        deletable.Add(node.dimension);
                    if (ObjectId.IsValid(node.label1))
                        deletable.Add(node.label1);
                    if (ObjectId.IsValid(node.label2))
                        deletable.Add(node.label2);
                    foreach (Pile pile in node.piles)
                    {
                        if (ObjectId.IsValid(pile.dimension))
                            deletable.Add(pile.dimension);
                    }
                    if (ObjectId.IsValid(node.pile.dimension))
                        deletable.Add(node.pile.dimension);
                }
            }

            MxDrawUtility utility = new MxDrawUtility();
            utility.Prompt("\n请框选或拾取对象");
            MxDrawSelectionSet selection = new MxDrawSelectionSet();
            selection.Select(MCAD_McSelect.mcSelectionSetUserSelect, null, null, null);
            for (int i = 0; i < selection.Count; i++)
            {
                MxDrawEntity entity = selection.Item(i);
                ObjectId entityId = new ObjectId(entity.ObjectID);
                string annotation;
                // Any entity carrying Annotation xdata is erased except those tagged 切图框, which
                // are removed only through DelSelFrames. This check runs before the list lookup,
                // so it also covers tagged entities that no node references.
                if (entity.GetxDataString("Annotation", 0, out annotation))
                {
                    if (annotation != "切图框")
                        entity.Erase();
                }
                else if (deletable.Contains(entityId))
                {
                    entity.Erase();
                    if (owners.ContainsKey(entityId))
                    {
                        owners[entityId].symbol.Remove(entityId);
                        owners[entityId].pipedim.Remove(entityId);
                    }
                }
            }
        }

        /// <summary>
        /// 删除用户选择的切图框
        /// </summary>
        public void DelSelFrames()
        {
            MxDrawUtility utility = new MxDrawUtility();
            utility.Prompt("\n请框选或拾取切图框");
            MxDrawSelectionSet selection = new MxDrawSelectionSet();
            selection.Select(MCAD_McSelect.mcSelectionSetUserSelect, null, null, null);
            // Below 100 selected entities, membership in m_pipes.frame decides what counts as a
            // frame. From 100 up the 切图框 Annotation tag decides instead, so a tagged frame missing
            // from the list is still erased, while a listed frame without the tag is kept.
            if (selection.Count < 100)
            {
                for (int i = 0; i < selection.Count; i++)
                {
                    MxDrawEntity entity = selection.Item(i);
                    ObjectId entityId = new ObjectId(entity.ObjectID);
                    if (m_pipes.frame.Contains(entityId))
                    {
                        m_pipes.frame.Remove(entityId);
                        entity.Erase();
                    }
                }
            }
            else
            {
                for (int i = 0; i < selection.Count; i++)
                {
                    MxDrawEntity entity = selection.Item(i);
                    ObjectId entityId = new ObjectId(entity.ObjectID);
                    string annotation;
                    if (entity.GetxDataString("Annotation", 0, out annotation) && annotation == "切图框")
                    {
                        if (m_pipes.frame.Contains(entityId))
                            m_pipes.frame.Remove(entityId);
                        entity.Erase();
                    }
                }
            }
            m_mxdraw.UpdateDisplay();
        }
    }
}
