/*
 * Builds and edits node dimensions for pipes. Dim finds the pipes inside each frame and adds three
 * kinds of objects: an aligned dimension between consecutive node vertices, circled node-name
 * label blocks at the ends of that dimension, and angle dimensions at oblique bends.
 * CreateNodeDimAndLabel tags each aligned dimension with "NodeDim" xdata holding the pipe's handle
 * and the frame rotation. Edit and Move read that tag back through GetNodeFromDim to find the
 * node, move the dimension line to a picked point, and then create, delete, mirror or move the
 * labels of that node and the next one to match. On a node, label1 is the label at the end of its
 * incoming segment, and label2 is the label at the start of its outgoing segment.
 */
using MxDrawXLib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaVel
{
    /// <summary>
    /// Each segment's dimension and optional start label belong to the segment's start node, and
    /// its end label belongs to the end node. Node.position stores the dimension-line point, which
    /// later runs reuse.
    /// </summary>
    class ToolPipeNodeDim : ToolCreateAndDimBase
    {
        /// <summary>
        /// Before any angle dimension is created, sets dimension variable 271 to 3 on the
        /// angle-dimension style, if that style exists in the table.
        /// </summary>
        public ToolPipeNodeDim(Pipes data, AxMxDrawXLib.AxMxDrawX ctrl)
            : base(data, ctrl)
        {
            string dimstyle = m_pipes.dimstyle["管道角度标注"];
            var record = (m_mxdraw.GetDatabase() as MxDrawDatabase).GetDimStyleTable().GetAt(dimstyle, true);
            if (record != null)
            {
                record.SetDimVarInt(271, 3);
            }
        }

        /// <summary>
        /// Picks repeat until the prompt returns anything other than OK. Picks that are not aligned
        /// dimensions are skipped, and Move quietly returns false for dimensions that carry no
        /// NodeDim tag.
        /// </summary>
        public void Edit()
        {
            var database = m_mxdraw.GetDatabase();
            while (true)
            {
                MxDrawUiPrEntity pre = new MxDrawUiPrEntityClass();
                pre.message = "\n选择节点标注尺寸线";
                if (pre.go() != MCAD_McUiPrStatus.mcOk)
                {
                    break;
                }
                var dim = pre.Entity() as MxDrawDimAligned;
                if (dim != null)
                {
                    Move(dim);
                }
            }
        }

        /// <summary>
        /// Returns false if the dimension has no resolvable node or the user cancels the point
        /// prompt. Otherwise it moves this dimension and updates four labels: the node's label2,
        /// the next node's label2, and the next node's label1.
        /// </summary>
        public bool Move(MxDrawDimAligned dim)
        {
            double rotation;
            var node = GetNodeFromDim(dim, out rotation);
            if (node == null)
            {
                return false;
            }

            // Dimensions made by this tool belong to segment start nodes (index at most Count-2),
            // so index+1 is a valid next node.
            var pipe = node.parent;
            int index = pipe.FindNodeIndex(node);
            var next = pipe.nodes[index + 1];

            var pre = new MxDrawUiPrPointClass();
            pre.basePoint = dim.DimLinePoint;
            pre.message = "\n放置尺寸线位置";
            if (pre.go() != MCAD_McUiPrStatus.mcOk)
            {
                return false;
            }

            // The line between the two extension points is the measured segment. vt becomes the
            // unit perpendicular from that segment toward the picked point, and offset is its
            // distance.
            MxDrawLine line = new MxDrawLineClass();
            line.StartPoint = dim.XLine1Point;
            line.EndPoint = dim.XLine2Point;
            CPoint3d vertex = new CPoint3d(pre.value());
            var pt = line.GetClosestPointTo2(vertex, true);
            CVector3d vt = vertex - pt;
            vt.Normalize();

            // Variable 40 holds the frame scale that CreateNodeDimAndLabel wrote, so new labels
            // match the existing ones.
            double scale = dim.GetDimVarDouble(40);
            // dir1 and dir2 select an action for the node's label2 and for next.label2: -1 moves
            // or leaves the label, 0 deletes it, and 1 creates a new one.
            int dir1 = -1, dir2 = -1;
            {
                // The first node has no incoming label1, so its label2 is only repositioned.
                if (index <= 0)
                {
                    dir1 = -1;
                }
                else  if (GetLabelDirection(node.label1, out CVector3d vt1))
                {
                    // If label1 (same node, previous segment) already points within 45° of the new
                    // side, a second name label would duplicate it, so label2 is deleted.
                    // Otherwise label2 is created if absent, or moved if present.
                    if (Math.Acos(vt.DotProduct(vt1)) < Math.PI / 4)
                    {
                        dir1 = 0;
                    }
                    else
                    {
                        dir1 = node.label2.id == 0 ? 1 : -1;
                    }
                }
                else
                {
                    dir1 = 1;
                }
            }
            {
                // When next is the last node, it has no outgoing dimension, so no next.label2 is
                // touched.
                if (index >= pipe.nodes.Count - 2)
                {
                    dir2 = -1;
                }
                else if (GetLabelDirection(next.label2, out CVector3d vt2))
                {
                    // If next.label2 is on the same side as the new dimension (within 45°), it is
                    // removed, because next.label1 will show the name there.
                    if (Math.Acos(vt.DotProduct(vt2)) < Math.PI / 4)
                    {
                        dir2 = 0;
                    }
                    else
                    {
                        dir2 = next.label1.id == 0 ? 1 : -1;
                    }
                }
                else if (GetLabelDirection(next.label1, out vt2))
                {
                    // If next has only label1, a label2 is created only when the new side points
                    // away from label1's direction (dot ≤ 0).
                    dir2 = vt.DotProduct(vt2) > 0 ? -1 : 1;
                }
                else
                {
                    dir2 = 1;
                }
            }

            // The dimension line is placed at the segment midpoint shifted by offset along vt.
            // That point is stored as node.position so DimNodeInFramePosition can reuse the side
            // and distance.
            double offset = vertex.DistanceTo(pt);
            var ptmid = new CPoint3d(CPoint3d.MidOf(dim.XLine1Point, dim.XLine2Point));
            ptmid += vt * offset;
            dim.DimLinePoint = ptmid;
            dim.RecomputeDimBlock(true);
            node.position = ptmid;

            switch (dir1)
            {
                // Label geometry is built around the block origin. So when the label points to the
                // opposite side, its definition is mirrored about an axis through the origin,
                // parallel to the segment.
                case -1:
                    if (GetLabelDirection(node.label2, out CVector3d vt1))
                    {
                        var reference = m_mxdraw.ObjectIdToObject(node.label2.id) as MxDrawBlockReference;
                        ptmid = new CPoint3d(dim.XLine1Point);
                        if (vt.DotProduct(vt1) < 0)
                        {
                            vt1 = CVector3d.FromNormalize(dim.XLine1Point, dim.XLine2Point);
                            var matrix = new MxDrawMatrix3dClass();
                            matrix.Mirroring(CPoint3d.Origin, CPoint3d.Origin + vt1 * 10);
                            var iter = reference.BlockTableRecord.NewIterator();
                            while (!iter.Done())
                            {
                                var entity = iter.GetEntity();
                                // Text is moved only by its alignment point, so the name moves
                                // with the mirrored circle without being reflected.
                                if (entity is MxDrawText)
                                {
                                    var text = entity as MxDrawText;
                                    var pt1 = new CPoint3d(text.AlignmentPoint);
                                    pt1.TransformBy(matrix);
                                    text.AlignmentPoint = pt1;
                                }
                                else
                                {
                                    entity.TransformBy(matrix);
                                }
                                iter.Step(true, true);
                            }                           
                        }
                        // The label is placed at the start vertex, pushed out by the same offset,
                        // so it sits at that end of the dimension line.
                        reference.Position = ptmid + vt * offset;
                    }
                    break;
                case 0:
                    // Deletes the block definition and its reference, then clears the id so later
                    // checks see no label.
                    ClearBlockTableRecordAndReference(node.label2);
                    node.label2 = ObjectId.kNull;
                    break;
                case 1:
                    // The new label2 sits at the start vertex offset along vt, with its leader
                    // pointing along vt.
                    ptmid = new CPoint3d(dim.XLine1Point);
                    ptmid += vt * offset;
                    var label1 = CreateLabel("*UNode2" + node.GetHashCode(), node.name, ptmid, vt, rotation, scale);
                    node.label2 = new ObjectId(label1.ObjectID);
                    break;
            }
            switch (dir2)
            {
                case 0:
                    ClearBlockTableRecordAndReference(next.label2);
                    next.label2 = ObjectId.kNull;
                    break;
                // next's own dimension decides the side of its new label2. The vector from that
                // dimension's measured line to its dimension-line point gives both the direction
                // and the distance. If next has no aligned dimension, nothing is created.
                case 1:
                    {
                        var dim2 = m_mxdraw.ObjectIdToObject(next.dimension.id) as MxDrawDimAligned;
                        if (dim2 == null)
                        {
                            break;
                        }
                        line.StartPoint = dim2.XLine1Point;
                        line.EndPoint = dim2.XLine2Point;
                        var vt2 = CVector3d.From(line.GetClosestPointTo2(dim2.DimLinePoint, true), dim2.DimLinePoint);
                        ptmid = new CPoint3d(dim2.XLine1Point);
                        ptmid += vt2;
                        var label2 = CreateLabel("*UNode2" + next.GetHashCode(), next.name, ptmid, vt2.Normal(), rotation, scale);
                        next.label2 = new ObjectId(label2.ObjectID);
                    }
                    break;
            }

            // next.label1 is always moved to the end vertex of the moved dimension.
            // CreateNodeDimAndLabel creates it for every segment end, so it is expected to exist.
            // It is mirrored in the same way when it faces away from vt.
            GetLabelDirection(next.label1, out CVector3d vt3);
            var reference2 = m_mxdraw.ObjectIdToObject(next.label1.id) as MxDrawBlockReference;
            ptmid = new CPoint3d(dim.XLine2Point);
            if (vt.DotProduct(vt3) < 0)
            {
                vt3 = CVector3d.FromNormalize(dim.XLine1Point, dim.XLine2Point);
                var matrix = new MxDrawMatrix3dClass();
                matrix.Mirroring(CPoint3d.Origin, CPoint3d.Origin + vt3 * 10);
                var iter = reference2.BlockTableRecord.NewIterator();
                while (!iter.Done())
                {
                    var entity = iter.GetEntity();
                    if (entity is MxDrawText)
                    {
                        var text = entity as MxDrawText;
                        var pt1 = new CPoint3d(text.AlignmentPoint);
                        pt1.TransformBy(matrix);
                        text.AlignmentPoint = pt1;
                    }
                    else
                    {
                        entity.TransformBy(matrix);
                    }
                    iter.Step(true, true);
                }
            }
            reference2.Position = ptmid + vt * offset;

            return true;
        }
        /// <summary>
        /// Frames whose id is not a block reference, that have no UCS polygon, or that contain no
        /// pipes are skipped. Each pipe then takes one of two paths: the default side rules when
        /// its first node has no stored position, or the stored-position path otherwise.
        /// </summary>
        public void Dim(List<ObjectId> frames)
        {
            foreach (var id in frames)
            {
                MxDrawBlockReference frame = m_mxdraw.ObjectIdToObject(id.id) as MxDrawBlockReference;
                if (frame == null)
                {
                    continue;
                }

                var polygon = GetFrameUcsPolygon(frame);
                if (polygon == null)
                {
                    continue;
                }

                var pipes = GetPipeInUcsFrame(polygon);
                if (pipes == null || pipes.Count <= 0)
                {
                    continue;
                }

                var direction = GetFrameUcsDirection(frame);
                var scale = GetFrameScale(frame);
                foreach (var pipe in pipes)
                {
                    if (pipe.nodes[0].position == null)
                    {
                        DimNodeInFrameDefault(pipe, polygon, direction, scale);
                    }
                    else
                    {
                        DimNodeInFramePosition(pipe, polygon, direction, scale);
                    }                   
                }
            }
        }

        protected void DimNodeInFrame(Pipe pipe, MxDrawPolyline frame, MxDrawVector3d direction, double scale)
        {
        }
        /// <summary>
        /// Walks the segments (i-1, i). For each one it picks a perpendicular side for the
        /// dimension, and decides whether the start label is needed, from the turn directions at
        /// neighbouring nodes.
        /// </summary>
        protected void DimNodeInFrameDefault(Pipe pipe, MxDrawPolyline frame, MxDrawVector3d direction, double scale)
        {
            int lastsign = 0;    //上一节点转向方向,1-逆时针,-1-顺时针
            int lastright = 0;   //上一个节点转角是否贴管, 1,贴管,0-未贴管
            int lastsign02 = 0;  //上一个节点转向方向,1-逆时针,-1-顺时针
            for (int i = 1, cnt = pipe.nodes.Count - 1; i <= cnt; i++)
            {
                var start = pipe.nodes[i - 1];
                var end = pipe.nodes[i];
                // Only segments whose start vertex lies inside the frame polygon (tested in UCS)
                // are dimensioned.
                var pt = CPoint3d.WcsToUcs(start.vertex.position);
                if (!frame.PointInPolygon(pt.x, pt.y))
                {
                    continue;
                }
                // vt1 points from the end vertex back to the start, and vt2 points from the end
                // vertex to the following node. At the last node vt2 = -vt1, which is treated as a
                // straight run.
                var vt1 = CVector3d.FromXYNormalize(end.vertex.position, start.vertex.position);
                var vt2 = i < cnt ? 
                    CVector3d.FromXYNormalize(end.vertex.position, pipe.nodes[i + 1].vertex.position) : -vt1;
                double dot = vt1.DotProduct(vt2);
                // Angle dimensions are skipped for right angles and straight runs (dot within
                // 0.00005 of 0 or ±1).
                if (!MathX.IsZero(dot, 0.00005) && !MathX.IsEqual(Math.Abs(dot), 1, 0.00005))
                {
                    CreateAngleDim(end, vt1, vt2, direction, scale);
                }
                // Folds the signed turn angle into (-π, π]. For example, 3π/2 becomes -π/2, so the
                // sign gives the turn direction.
                double triple = vt2.AngleTo(vt1, CVector3d.ZAxis);
                if (triple > Math.PI)
                {
                    triple -= (2 * Math.PI);
                }
                int right;
                // The side follows the previous node's turn when there is one, and otherwise the
                // current turn. A straight run resets lastsign to 0, so the next segment falls
                // back to its own turn.
                if (MathX.IsEqual(dot, -1, 0.000001))
                {
                    right = lastsign == 0 ? -1 : lastsign;
                    lastsign = 0;
                }
                else if (triple > 0)
                {
                    right = lastsign == 0 ? 1 : lastsign;
                    lastsign = 1;
                }
                else
                {
                    right = lastsign == 0 ? -1 : lastsign;
                    lastsign = -1;
                }
                // A start label is drawn when the previous bend was sharper than 135° or the side
                // changed. Otherwise the previous segment's end label at the same node already
                // shows the name on this side.
                bool flag = lastright > 0 || lastsign02 != right;
                // Rotating the back-pointing vector by ±90° gives the unit offset direction for
                // the dimension line.
                vt1.RotateBy(right * Math.PI / 2, CVector3d.ZAxis);
                lastsign02 = right;
                lastright = Math.Abs(triple) < Math.PI * 3 / 4 ? 1 : 0;
                CreateNodeDimAndLabel(start, end, vt1, direction, flag, scale, false);
            }
        }
        /// <summary>
        /// Same walk as the default version, but the side comes from each node's stored
        /// dimension-line point. keep=true writes the new point back into position.
        /// </summary>
        protected void DimNodeInFramePosition(Pipe pipe, MxDrawPolyline frame, MxDrawVector3d direction, double scale)
        {
            int lastsign = 0;    //上一节点转向方向,1-逆时针,-1-顺时针
            int lastright = 0;   //上一个节点转角是否贴管, 1,贴管,0-未贴管
            for (int i = 1, cnt = pipe.nodes.Count - 1; i <= cnt; i++)
            {
                var start = pipe.nodes[i - 1];
                var end = pipe.nodes[i];
                var pt = CPoint3d.WcsToUcs(start.vertex.position);
                if (!frame.PointInPolygon(pt.x, pt.y))
                {
                    continue;
                }
                CVector3d vt1 = CVector3d.FromXYNormalize(end.vertex.position, start.vertex.position);
                CVector3d vt2 = i < cnt ?
                    CVector3d.FromXYNormalize(end.vertex.position, pipe.nodes[i + 1].vertex.position) : -vt1;
                var dot = vt1.DotProduct(vt2);
                if (!MathX.IsZero(dot, 0.00005) && !MathX.IsEqual(Math.Abs(dot), 1, 0.00005))
                {
                    CreateAngleDim(end, vt1, vt2, direction, scale);
                }

                CVector3d vt3;
                // Without a stored point on start, the side is taken from the previous node's
                // stored point as seen from start's vertex. The first segment falls back to vt1,
                // which gives side -1.
                if (start.position == null)
                {
                    if (i >= 2)
                    {
                        var prev = pipe.nodes[i - 2];
                        vt3 = CVector3d.FromXYNormalize(start.vertex.position, prev.position);
                    }
                    else
                    {
                        vt3 = vt1;
                    }                    
                }
                else
                {
                    vt3 = CVector3d.FromXYNormalize(end.vertex.position, start.position);
                }
                // 1 when vt3 lies at an angle under π from vt1 (as AngleTo measures it), otherwise
                // -1. vt1 is then rotated toward that side.
                int right = vt3.AngleTo(vt1, null) < Math.PI ? 1 : -1;
                vt1.RotateBy(right * Math.PI / 2, CVector3d.ZAxis);
                bool flag = lastright > 0 || lastsign != right;
                // Acos(dot) is the angle between the two legs at the end node. Under 135° marks a
                // sharp bend, which forces the next start label.
                lastright = (Math.Acos(dot) < Math.PI * 3 / 4) ? 1 : 0;
                lastsign = right;

                CreateNodeDimAndLabel(start, end, vt1, direction, flag, scale, true);
            }
        }

        /// <summary>
        /// Folds the segment's direction angle so that text reads upright. For example, 200° gives
        /// 20°, and 300° gives -60°.
        /// </summary>
        protected double GetDimTextAngle(MxDrawPoint pt1, MxDrawPoint pt2)
        {
            double textangle = new CVector3d(pt1, pt2).Angle();
            if (textangle > Math.PI / 2 * 3)
            {
                textangle -= 2 * Math.PI;
            }
            else if (textangle > Math.PI / 2)
            {
                textangle -= Math.PI;
            }
            return textangle;
        }

        /// <summary>
        /// Any previous angle dimension on the node is erased first, so repeated runs replace it
        /// instead of stacking. The caller's dot test keeps the legs non-collinear, so the bisector
        /// below has length.
        /// </summary>
        protected void CreateAngleDim(Node node, CVector3d vt1, CVector3d vt2, MxDrawVector3d frame,double scale)
        {
            MxDrawDatabase database = m_mxdraw.GetDatabase() as MxDrawDatabase;
            MxDrawBlockTableRecord modelSpace = database.CurrentSpace();
            if (ObjectId.IsValid(node.dimangular))
            {
                (m_mxdraw.ObjectIdToObject(node.dimangular.id) as MxDrawEntity).Erase();
            }
            double rotation = frame.Angle();
            CPoint3d vertex = new CPoint3d(node.vertex.position);
            // The leg points are 3.5×scale from the vertex, and the arc sits on the bisector at
            // 6×3.5 = 21×scale.
            CPoint3d pt1 = vertex + vt1 * 3.5 * scale;
            CPoint3d pt2 = vertex + vt2 * 3.5 * scale;
            CVector3d vt = (pt1.MidOf(pt2) - vertex).Normal();
            CPoint3d pt3 = vertex + vt * 6 * 3.5 * scale;//设置圆弧线位置
            double textangle = GetDimTextAngle(pt1, pt2) + Math.PI + 0.01;
            var dim = modelSpace.AddDimAngular(vertex.x, vertex.y, pt1.x, pt1.y,pt2.x, pt2.y, pt3.x, pt3.y);
            // Text rotation is overridden only when the frame is turned between 90° and 270°, so
            // the text stays readable in that frame.
            if (rotation > Math.PI/2 && rotation < 3*Math.PI/2)
            {
                dim.TextRotation = textangle;
            }
            // Extension lines start 1×scale from the vertex, leaving a gap at the bend.
            dim.XLine1Start = vertex + vt1 * scale;
            dim.XLine1End = pt1;
            dim.XLine2Start = vertex + vt2 * scale;
            dim.XLine2End = pt2;
            dim.ArcPoint = pt3;
            dim.DimensionStyle= m_pipes.dimstyle["管道角度标注"];
            dim.Layer = m_pipes.layer["管道角度标注"];
            dim.SetDimVarDouble(40, scale);
            dim.RecomputeDimBlock(true);
            node.dimangular = new ObjectId(dim.ObjectID);
        }

        /// <summary>
        /// Shrinks text until its bounding box fits a square of the given size. It runs at most
        /// four rounds, and each round allows 0.7, 0.8, 0.9, then 1.0 of that size.
        /// </summary>
        protected void AdjustTextToFitCircle(MxDrawText text, double diameter)
        {
            for (int i = 0; i < 4; i++)
            {
                double diameter2 = diameter * (0.7 + 0.1 * i);
                MxDrawPoint pMin, pMax;
                text.GetBoundingBox(out pMin, out pMax);
                if (pMax.x - pMin.x < diameter2 && pMax.y - pMin.y < diameter2)
                {
                    break;
                }
                // First tries the narrowest width (0.5). If that fits, it steps down from 0.9 by
                // 0.1 and keeps the widest factor that fits, ending at 0.5 at worst.
                text.WidthFactor = 0.5;
                text.GetBoundingBox(out pMin, out pMax);
                if (pMax.x - pMin.x < diameter2 && pMax.y - pMin.y < diameter2)
                {
                    text.WidthFactor = 0.9;
                    while (text.WidthFactor > 0.51)
                    {
                        text.GetBoundingBox(out pMin, out pMax);
                        if (pMax.x - pMin.x < diameter2 && pMax.y - pMin.y < diameter2)
                        {
                            break;
                        }
                        text.WidthFactor -= 0.1;
                    }
                    break;
                }
                // If even 0.5 width is too wide, the height is cut to 0.707 of its value and the
                // width reset before the next, looser round.
                text.Height *= 0.707;
                text.WidthFactor = 1;
            }
        }

        /// <summary>
        /// 根据端节点创建pipe的标注和端节点的坐标符号
        /// </summary>
        /// <param name="keep">是否保留</param>
        protected void CreateNodeDimAndLabel(Node start, Node end, CVector3d vt, MxDrawVector3d frame, bool left, double scale, bool keep)
        {
            // Rerunning on the same segment first erases its old dimension and both labels, so the
            // objects are rebuilt rather than duplicated.
            MxDrawDatabase database = m_mxdraw.GetDatabase() as MxDrawDatabase;
            MxDrawBlockTableRecord modelSpace = database.CurrentSpace();
            MxDrawBlockTable bt = database.GetBlockTable();
            if (ObjectId.IsValid(start.dimension))
            {
                (m_mxdraw.ObjectIdToObject(start.dimension.id) as MxDrawEntity).Erase();
            }
            ClearBlockTableRecordAndReference(start.label2);
            ClearBlockTableRecordAndReference(end.label1);
            string dimstyle = m_pipes.dimstyle["节点标注"];
            string textstyle = m_pipes.textstyle["节点标注"];
            double textsize = m_pipes.textsize["节点标注"];
            string layer = m_pipes.layer["节点标注"];
            double rotation = frame.Angle();
            CPoint3d pt1 = new CPoint3d(start.vertex.position);
            // Z is dropped so the dimension and labels lie in the XY plane whatever the vertex
            // elevation.
            pt1.z = 0;
            CPoint3d pt2 = new CPoint3d(end.vertex.position);
            pt2.z = 0;
            // Without a stored point, the dimension line goes three text sizes from the midpoint
            // along vt.
            CPoint3d pt3 = start.position == null ? pt1.MidOf(pt2) + vt * textsize * 3 : new CPoint3d(start.position);
            double textangle = GetDimTextAngle(pt1, pt2) + Math.PI + 0.01;
            var dim = modelSpace.AddDimAligned(pt1.x, pt1.y, pt2.x, pt2.y, pt3.x, pt3.y); //添加标注
            if (rotation > Math.PI / 2 && rotation < 3 * Math.PI / 2)
            {
                dim.TextRotation = textangle;
            }
            dim.DimensionStyle = dimstyle;
            dim.Layer = layer;
            dim.SetDimVarDouble(40, scale);
            dim.RecomputeDimBlock(true);
            start.dimension = new ObjectId(dim.ObjectID);

            if (keep)
            {
                start.position = pt3;
            }

            MxDrawLine line = new MxDrawLineClass();
            line.StartPoint = pt1;
            line.EndPoint = pt2;
            // offset is the dimension line's distance from the segment. Both labels are shifted by
            // it so they sit at the ends of the dimension line.
            double offset = pt3.DistanceTo(line.GetClosestPointTo2(pt3, true));
            double circlediameter = textsize;
            // The pipe handle and frame rotation written here are what GetNodeFromDim and Move
            // read back.
            long id = start.parent.horizonal.First().id;
            dim.SetxDataString("NodeDim", 0, database.ObjectIdToHandle(id));
            dim.SetxDataDouble("NodeDim", 0, rotation);
            if (left)
            {
                // The label block is a leader from the origin of length d along vt, a circle
                // centred at 2d with d passed as its size, and the centred, frame-rotated name. It
                // is inserted at scale with zero rotation, so its drawn direction stays vt.
                var btr1 = bt.Add("*UNode2" + start.GetHashCode());
                pt1 += vt * offset;
                var origin1 = CPoint3d.Origin;
                var l1 = origin1 + vt * circlediameter;
                btr1.AddLine(origin1.x, origin1.y, l1.x, l1.y).Layer = layer;
                l1 += vt * circlediameter;
                btr1.AddCircle(l1.x, l1.y, circlediameter).Layer = layer;
                var text1 = btr1.AddText(l1.x, l1.y, start.name, textsize, rotation,
                    MCAD_McHorizontalAlignment.mcHorizontalAlignmentCenter,
                    MCAD_McVerticalAlignment.mcVerticalAlignmentMiddle);
                text1.TextStyle = textstyle;
                text1.Height = textsize;
                text1.Layer = layer;
                AdjustTextToFitCircle(text1, circlediameter * 2);

                var ref1 = modelSpace.InsertBlock(pt1.x, pt1.y, btr1.Name, scale, 0);
                ref1.Layer = layer;
                start.label2 = new ObjectId(ref1.ObjectID);
            }

            // The end label is always created and stored as end.label1.
            var btr2 = bt.Add("*UNode1" + end.GetHashCode());
            pt2 += vt * offset;
            var origin2 = CPoint3d.Origin;
            var l2 = origin2 + vt * circlediameter;
            btr2.AddLine(origin2.x, origin2.y, l2.x, l2.y).Layer = layer;
            l2 += vt * circlediameter;
            btr2.AddCircle(l2.x, l2.y, circlediameter).Layer = layer;
            var text2 = btr2.AddText(l2.x, l2.y, end.name, textsize, rotation,
                    MCAD_McHorizontalAlignment.mcHorizontalAlignmentCenter,
                    MCAD_McVerticalAlignment.mcVerticalAlignmentMiddle);
            text2.TextStyle = textstyle;
            text2.Height = textsize;
            text2.Layer = layer;
            AdjustTextToFitCircle(text2, circlediameter * 2);

            var ref2 = modelSpace.InsertBlock(pt2.x, pt2.y, btr2.Name, scale, 0);
            ref2.Layer = layer;
            end.label1 = new ObjectId(ref2.ObjectID);
        }

        /// <summary>
        /// Builds a label with the same geometry as CreateNodeDimAndLabel, under the given block
        /// name, inserted at pt. It is used when Move adds a missing label.
        /// </summary>
        protected MxDrawBlockReference CreateLabel(string name, string label ,
            CPoint3d pt, CVector3d dir, double rotation, double scale)
        {
            MxDrawDatabase database = m_mxdraw.GetDatabase() as MxDrawDatabase;
            MxDrawBlockTableRecord modelSpace = database.CurrentSpace();
            MxDrawBlockTable bt = database.GetBlockTable();
            string textstyle = m_pipes.textstyle["节点标注"];
            double textsize = m_pipes.textsize["节点标注"];
            string layer = m_pipes.layer["节点标注"];

            double circlediameter = textsize;
            var btr = bt.Add(name);
            CPoint3d p1 = CPoint3d.Origin;
            CPoint3d p2 = p1 + dir * circlediameter;
            btr.AddLine(p1.x, p1.y, p2.x, p2.y).Layer = layer;
            p2 += dir * circlediameter;
            btr.AddCircle(p2.x, p2.y, circlediameter).Layer = layer;
            var text = btr.AddText(p2.x, p2.y, label, textsize, rotation,
                MCAD_McHorizontalAlignment.mcHorizontalAlignmentCenter,
                MCAD_McVerticalAlignment.mcVerticalAlignmentMiddle);
            text.TextStyle = textstyle;
            text.Height = textsize;
            text.Layer = layer;
            AdjustTextToFitCircle(text, circlediameter * 2);

            var reference = modelSpace.InsertBlock(pt.x, pt.y, btr.Name, scale, 0);
            reference.Layer = layer;
            return reference;
        }

        /// <summary>
        /// 通过自定义标注找到Node及方向
        /// </summary>
        protected Node GetNodeFromDim(MxDrawDimAligned dim, out double rotation)
        {
            // rotation defaults to 0 if the tag has no double.
            MxDrawDatabase database = m_mxdraw.GetDatabase() as MxDrawDatabase;
            rotation = 0;
            dim.GetxDataDouble("NodeDim", 0, ref rotation);
            // Returns null when the tag is missing, the handle does not resolve, the pipe is not
            // in id2pipe, or no node of that pipe owns this dimension.
            if (!dim.GetxDataString("NodeDim", 0, out string handle))
            {
                return null;
            }
            ObjectId id = new ObjectId(database.HandleToObjectId(handle));
            if (id.id == 0 || !m_pipes.id2pipe.ContainsKey(id))
            {
                return null;
            }
            var pipe = m_pipes.id2pipe[id];
            foreach (var node in pipe.nodes)
            {
                if (node.dimension.id == dim.ObjectID)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// The first line in the label block is its leader from the origin, so its direction is the
        /// side the label was built toward. Returns false, with vt null, when the id is not a block
        /// reference or the block has no line.
        /// </summary>
        protected bool GetLabelDirection(ObjectId id, out CVector3d vt)
        {
            vt = null;
            MxDrawDatabase database = m_mxdraw.GetDatabase() as MxDrawDatabase;
            MxDrawBlockReference reference = database.ObjectIdToObject(id.id) as MxDrawBlockReference;
            if (reference == null)
            {
                return false;
            }
            var iter = reference.BlockTableRecord.NewIterator();
            while (!iter.Done())
            {
                MxDrawLine line = iter.GetEntity() as MxDrawLine;
                if (line != null)
                {
                    vt = CVector3d.FromNormalize(line.StartPoint, line.EndPoint);
                    return true;
                }
                iter.Step(true, true);
            }
            return false;
        }
    }
}
