/*
 * Splits each pipe polyline in the drawing into separate short polylines at the positions of its
 * fittings, and can undo that split. BreakPipes walks every pipe in the shared
 * Pipes.dwgPipes.id2pipe map, calls BreakPipeAt on it and hides the source polyline. RecoverPipes
 * erases the generated pieces, shows the source again and resets its width. BreakPipeAt cuts each
 * node-to-node segment with break points read from fitting plan blocks, passing through
 * BreakPipeByNode, BreakPipeAtFitting and the one- or two-point BreakLines and DeepBreakLine, then
 * records the new polyline ids in the pipe's horizonal list. Every on-line and coincidence test
 * uses a 0.01 tolerance.
 */
using AxMxDrawXLib;
using RaldaVel;
using Login;
using MxDrawXLib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 管道打断类
    /// </summary>
    public class PipeBreak
    {
        /// <summary>
        /// Drawing control used by the instance methods; the static helpers take the control as a
        /// parameter instead.
        /// </summary>
        private AxMxDrawX mxDrawX;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ctrl">绘图控件</param>
        public PipeBreak(AxMxDrawX ctrl)
        {
            mxDrawX = ctrl;
        }

        /// <summary>
        /// 打断管道：在管件处生成分段的多段线，并隐藏原管道
        /// </summary>
        public void BreakPipes()
        {
            // Breaks each pipe and hides its source polyline, so only the generated pieces stay
            // visible; those pieces are separate entities whose ids are added to horizonal.
            foreach (KeyValuePair<ObjectId, Pipe> pair in Pipes.dwgPipes.id2pipe)
            {
                //打断管道
                BreakPipeAt(mxDrawX, pair.Key);

                //隐藏管道
                mxDrawX.Hide(pair.Key.id);
            }
        }

        /// <summary>
        /// 恢复管道的打断
        /// </summary>
        public void RecoverPipes()
        {
            foreach (KeyValuePair<ObjectId, Pipe> pair in Pipes.dwgPipes.id2pipe)
            {
                //删除打断实体
                foreach (ObjectId o in pair.Value.horizonal)
                {
                    // An entry equal to the pipe's own id is skipped here and kept by the
                    // RemoveAll below, so the source polyline is never erased.
                    if (!o.Equals(pair.Key))
                    {
                        mxDrawX.Erase(o.id);
                    }
                }
                //删除实体ID
                pair.Value.horizonal.RemoveAll((ObjectId n) => { return (!n.Equals(pair.Key)); });

                //显示管道
                mxDrawX.Show(pair.Key.id);

                //恢复管道的宽度
                MxDrawPolyline polyline = mxDrawX.ObjectIdToObject(pair.Key.id) as MxDrawPolyline;
                // Width is reset to the pipe width times the frame scale, the same value
                // BreakPipeAt gives each piece.
                if (polyline != null)
                {
                    polyline.ConstantWidth = Pipes.dwgPipes.pipewidth * InsertFrame.GetScale();
                }
            }
        }

        /// <summary>
        /// 在指定的位置打断管道
        /// </summary>
        /// <param name="mxDraw">CAD绘图系统对象</param>
        /// <param name="pipeId">需要被打断的管道</param>
        public static void BreakPipeAt(AxMxDrawX mxDraw, ObjectId pipeId)
        {
            Pipe curPipeEntity = Pipes.dwgPipes.id2pipe[pipeId];//当前的管道实体
            MxDrawPolyline pipe = (MxDrawPolyline)mxDraw.ObjectIdToObject(pipeId.id);//管道实体

            //数据不完整
            if (curPipeEntity == null || pipe == null)
            {
                return;
            }

            // Pieces from an earlier break are erased and removed from horizonal first, so calling
            // this again rebuilds the pieces instead of stacking duplicates.
            foreach (ObjectId o in curPipeEntity.horizonal)
            {
                if (!o.Equals(pipeId))
                {
                    mxDraw.Erase(o.id);
                }
            }
            curPipeEntity.horizonal.RemoveAll((ObjectId n) => { return (!n.Equals(pipeId)); });

            List<MxDrawLine> lineList = new List<MxDrawLine>();
            // One segment per pair of consecutive nodes, so n nodes give n-1 segments; with fewer
            // than two nodes nothing is drawn.
            for (int i = 0; i < curPipeEntity.nodes.Count - 1; i++)
            {
                // The first segment has no previous node, so fittings at a node before it cannot
                // cut it.
                Node prevNode = i == 0 ? null : curPipeEntity.nodes[i - 1];
                Node node = curPipeEntity.nodes[i];
                Node nextNode = curPipeEntity.nodes[i + 1];
                List<MxDrawLine> curLineList = BreakPipeByNode(mxDraw, prevNode, node, nextNode);
                lineList.AddRange(curLineList);
            }

            MxDrawBlockTableRecord space = ((MxDrawDatabase)mxDraw.GetDatabase()).CurrentSpace();
            // Each piece becomes a two-vertex polyline in the current space with the pipe width
            // times the scale, and takes the source pipe's layer and colour.
            foreach (MxDrawLine line in lineList)
            {
                MxDrawPoints points = new MxDrawPointsClass();
                points.Add2(line.StartPoint);
                points.Add2(line.EndPoint);
                MxDrawPolyline mxPolyline = space.AddPolyline2(points, Pipes.dwgPipes.pipewidth * InsertFrame.GetScale());
                mxPolyline.Layer = pipe.Layer;
                mxPolyline.colorIndex = pipe.colorIndex;
                // Keeping the new id lets RecoverPipes and the next BreakPipeAt erase this piece.
                ObjectId pipeLineId = new ObjectId(mxPolyline.ObjectID);
                curPipeEntity.horizonal.Add(pipeLineId);
            }
        }

        /// <summary>
        /// 在节点处打断管道
        /// </summary>
        /// <param name="mxDraw">绘图控件</param>
        /// <param name="prevNode">前一个节点</param>
        /// <param name="node">节点</param>
        /// <param name="nextNode">后一个节点</param>
        /// <returns>用来绘制管段的直线集合</returns>
        private static List<MxDrawLine> BreakPipeByNode(AxMxDrawX mxDraw, Node prevNode, Node node, Node nextNode)
        {
            List<MxDrawLine> lineList = new List<MxDrawLine>();

            //初始管段
            MxDrawLine line = new MxDrawLineClass();
            // The segment runs from this node to the next one; fittings at the previous, current
            // and next node cut it in that order, each call working on the list the call before
            // returned.
            line.StartPoint = node.vertex.position;
            line.EndPoint = nextNode.vertex.position;
            lineList.Add(line);

            //根据管段的前面的管件进行打断
            if (prevNode != null)
            {
                foreach (Fitting fitting in prevNode.fittings)
                {
                    // line stays the uncut segment and is used only to order two break points; a
                    // null result means the fitting gave no usable points, and the list is left as
                    // it was.
                    List<MxDrawLine> curLineList = BreakPipeAtFitting(mxDraw, line, fitting, lineList);
                    if (curLineList != null)
                    {
                        lineList = curLineList;
                    }
                }
            }

            //根据管段的管件进行打断
            foreach (Fitting fitting in node.fittings)
            {
                List<MxDrawLine> curLineList = BreakPipeAtFitting(mxDraw, line, fitting, lineList);
                if (curLineList != null)
                {
                    lineList = curLineList;
                }
            }

            //根据管段的后面的管件进行打断
            foreach (Fitting fitting in nextNode.fittings)
            {
                List<MxDrawLine> curLineList = BreakPipeAtFitting(mxDraw, line, fitting, lineList);
                if (curLineList != null)
                {
                    lineList = curLineList;
                }
            }
            return lineList;
        }

        /// <summary>
        /// 在管件平面图块处打断管段
        /// </summary>
        /// <param name="mxDraw">绘图控件</param>
        /// <param name="line">初始管段</param>
        /// <param name="fitting">管件</param>
        /// <returns>打断后的管段集合</returns>
        private static List<MxDrawLine> BreakPipeAtFitting(AxMxDrawX mxDraw, MxDrawLine line, Fitting fitting, List<MxDrawLine> lineList)
        {
            //获取打断点
            MxDrawPoints points = GetBreakPoints(mxDraw, fitting.plane.id);
            // No plan block, no point entities in it, or a read error: this fitting does not cut
            // the segment.
            if (points == null || points.Count <= 0)
            {
                return null;
            }

            //打断点只存在一个
            if (points.Count == 1)
            {
                // One point splits whichever line it lies inside into two, with no gap.
                return BreakLines(lineList, points.Item(0));
            }

            //要打断两个点
            if (points.Count == 2)
            {
                //按照顺序打断，第一个点要靠近管道的起点
                MxDrawPoint pt1 = points.Item(0);
                MxDrawPoint pt2 = points.Item(1);
                // Orders the points by distance from the segment start so the gap runs from pt1 to
                // pt2; for a start at (0,0) and points (6,0) and (4,0), they swap to pt1 = (4,0)
                // and pt2 = (6,0), and the part between them is removed.
                if (line.StartPoint.DistanceTo(pt2) < line.StartPoint.DistanceTo(pt1))
                {
                    pt1 = points.Item(1);
                    pt2 = points.Item(0);
                }

                //打断管段
                return BreakLines(lineList, pt1, pt2);
            }
            // Three or more break points leave the segment uncut.
            return null;
        }

        /// <summary>
        /// 获取打断点坐标
        /// </summary>
        /// <param name="id">平面图块实例</param>
        /// <returns>打断点的坐标集合</returns>
        public static MxDrawPoints GetBreakPoints(AxMxDrawX mxDraw, long id)
        {
            try
            {
                // An id of 0 stands for no block reference, so there are no points.
                if (id == 0)
                {
                    return null;
                }

                MxDrawBlockReference blockReference = (MxDrawBlockReference)mxDraw.ObjectIdToObject(id);
                MxDrawPoints points = new MxDrawPointsClass();

                // Walks the block definition and keeps only point entities; each position is given
                // in block coordinates and is moved to drawing coordinates by the reference's
                // transform.
                MxDrawBlockTableRecordIterator databaseIterator = blockReference.BlockTableRecord.NewIterator();
                while (!databaseIterator.Done())
                {
                    MxDrawPointEntity mxPoint = databaseIterator.GetEntity() as MxDrawPointEntity;//获取点对象
                    if (mxPoint != null)
                    {
                        CPoint3d pt = new CPoint3d(mxPoint.Position);
                        pt.TransformBy(blockReference.BlockTransform);
                        points.Add2((MxDrawPoint)pt);
                    }

                    databaseIterator.Step(true, true);
                }
                // An empty result is returned as null so callers need only one check; any
                // exception thrown while reading also gives null.
                return points.Count < 1 ? null : points;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 管段与平面图块相交的点
        /// </summary>
        /// <param name="line">管段</param>
        /// <param name="fitting">管件平面图块</param>
        /// <returns>相交点</returns>
        private static MxDrawPoints IntersectWith(AxMxDrawX mxDraw, MxDrawLine line, Fitting fitting)
        {
            try
            {
                // Intersects the segment with the fitting's block reference without extending
                // either one, removes near-duplicate hits, and reduces more than two hits to the
                // farthest pair, so the result has one or two points or is null.
                if (fitting.plane.Equals(ObjectId.kNull))
                {
                    return null;
                }

                MxDrawBlockReference block = (MxDrawBlockReference)mxDraw.ObjectIdToObject(fitting.plane.id);
                MxDrawPoints points = line.IntersectWith(block, MCAD_McExtendOption.kExtendNone);

                points = RemovalPoints(points);
                if (points.Count <= 0)
                {
                    return null;
                }
                if (points.Count <= 2)
                {
                    return points;
                }
                return GetFarthestPoints(points);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 去除重复点
        /// </summary>
        /// <param name="points">点集合</param>
        /// <returns>去除重复点之后的点集合</returns>
        public static MxDrawPoints RemovalPoints(MxDrawPoints points)
        {
            MxDrawPoints outPoints = new MxDrawPointsClass();
            // Null or empty input gives an empty collection, not null.
            if (points == null || points.Count <= 0)
            {
                return outPoints;
            }

            List<MxDrawPoint> radioPoints = new List<MxDrawPoint>();
            for (int i = 0; i < points.Count; i++)
            {
                MxDrawPoint point = points.Item(i);
                // A point is kept only if no kept point lies within 0.01 of it, so the first point
                // of a cluster wins; (0,0), (0.005,0), (5,0) gives (0,0), (5,0).
                if (!radioPoints.Exists((MxDrawPoint n) => { return n.DistanceTo(point) < 0.01; }))
                {
                    radioPoints.Add(point);
                    outPoints.Add2(point);
                }
            }
            return outPoints;
        }

        /// <summary>
        /// 从一个点的集合中挑选出相距最远的两个点
        /// </summary>
        /// <param name="points">点的集合</param>
        /// <returns>两个距离最远的点</returns>
        public static MxDrawPoints GetFarthestPoints(MxDrawPoints points)
        {
            if (points == null || points.Count <= 0)
            {
                return null;
            }

            MxDrawPoints fathestPoints = new MxDrawPointsClass();
            // Checks every pair once; the strict comparison keeps the first pair found at the
            // greatest distance. If only one point is given or all points coincide, no pair beats
            // 0 and the result is empty rather than null.
            double maxDis = 0;
            for (int i = 0; i < points.Count; i++)
            {
                MxDrawPoint pt = points.Item(i);
                for (int j = i + 1; j < points.Count; j++)
                {
                    MxDrawPoint pt1 = points.Item(j);
                    if (maxDis < pt.DistanceTo(pt1))
                    {
                        maxDis = pt.DistanceTo(pt1);
                        fathestPoints.RemoveAll();

                        fathestPoints.Add2(pt);
                        fathestPoints.Add2(pt1);
                    }
                }
            }
            return fathestPoints;
        }

        /// <summary>
        /// 打断多条线段
        /// </summary>
        /// <param name="lineList">需要打断的多条线段</param>
        /// <param name="pt">点坐标</param>
        /// <returns>打断之后的多条线段</returns>
        public static List<MxDrawLine> BreakLines(List<MxDrawLine> lineList, MxDrawPoint pt)
        {
            List<MxDrawLine> outLines = new List<MxDrawLine>();
            // A line the point does not split is kept unchanged, so the pieces still cover the
            // whole segment.
            foreach (MxDrawLine line in lineList)
            {
                List<MxDrawLine> curLines = DeepBreakLine(line, pt);
                if (curLines == null)
                {
                    outLines.Add(line);
                }
                else
                {
                    outLines.AddRange(curLines);
                }
            }
            return outLines;
        }

        /// <summary>
        /// 打断一段线段
        /// </summary>
        /// <param name="line">需要打断的线段</param>
        /// <param name="pt">打断点</param>
        /// <returns>打断后的线段</returns>
        private static List<MxDrawLine> DeepBreakLine(MxDrawLine line, MxDrawPoint pt)
        {
            //是否在管段上
            MxDrawPoint pt1 = line.GetStartPoint();
            MxDrawPoint pt2 = line.GetEndPoint();
            // On-segment test: the point lies on the segment when its distances to both ends add
            // up to the segment length within 0.01. For (0,0)-(10,0) and (4,0), 4 + 6 = 10 and the
            // line splits; for (4,3), 5 + 6.708 = 11.708, so it does not.
            if (!MathX.IsEqual(pt1.DistanceTo(pt2), pt.DistanceTo(pt1) + pt.DistanceTo(pt2), 0.01))
            {
                return null;
            }

            //是否是管段的端点
            if (pt1.DistanceTo(pt) < 0.01 || pt2.DistanceTo(pt) < 0.01)
            {
                // A point on an endpoint would make a zero-length piece, so the line is left
                // whole.
                return null;
            }

            //直线段
            MxDrawLine line1 = new MxDrawLineClass();
            line1.StartPoint = pt1;
            line1.EndPoint = pt;

            MxDrawLine line2 = new MxDrawLineClass();
            line2.StartPoint = pt;
            line2.EndPoint = pt2;
            return new List<MxDrawLine>() { line1, line2 };
        }

        /// <summary>
        /// 打断多条线段
        /// </summary>
        /// <param name="lineList">需要打断的多条线段</param>
        /// <param name="pt1">点坐标</param>
        /// <param name="pt2">点坐标</param>
        /// <returns>打断之后的多条线段</returns>
        public static List<MxDrawLine> BreakLines(List<MxDrawLine> lineList, MxDrawPoint pt1, MxDrawPoint pt2)
        {
            List<MxDrawLine> outLines = new List<MxDrawLine>();
            foreach (MxDrawLine line in lineList)
            {
                List<MxDrawLine> curLines = DeepBreakLine(line, pt1, pt2);
                // Unlike the one-point overload, a null or empty result drops the line, and that
                // is how the part inside the gap disappears.
                if (curLines != null && curLines.Count > 0)
                {
                    outLines.AddRange(curLines);
                }
            }
            return outLines;
        }

        /// <summary>
        /// 打断一段线段
        /// </summary>
        /// <param name="line">需要打断的线段</param>
        /// <param name="pt1">打断点</param>
        /// <param name="pt2">打断点</param>
        /// <returns>打断后的线段</returns>
        private static List<MxDrawLine> DeepBreakLine(MxDrawLine line, MxDrawPoint pt1, MxDrawPoint pt2)
        {
            List<MxDrawLine> outLines = new List<MxDrawLine>();

            MxDrawPoint pt = line.GetStartPoint();
            MxDrawPoint pt3 = line.GetEndPoint();

            // Both ends lie between pt1 and pt2, so the whole line is inside the gap and is
            // dropped.
            if (MathX.IsEqual(pt1.DistanceTo(pt2), pt1.DistanceTo(pt) + pt2.DistanceTo(pt), 0.01) &&
                MathX.IsEqual(pt1.DistanceTo(pt2), pt1.DistanceTo(pt3) + pt2.DistanceTo(pt3), 0.01))
            {
                return null;
            }

            //打断的点都不在线上
            if (!MathX.IsEqual(pt.DistanceTo(pt3), pt.DistanceTo(pt1) + pt3.DistanceTo(pt1), 0.01) &&
                !MathX.IsEqual(pt.DistanceTo(pt3), pt.DistanceTo(pt2) + pt3.DistanceTo(pt2), 0.01))
            {
                // Neither break point is on this line, so it is kept whole.
                outLines.Add(line);
                return outLines;
            }

            //两个打断点都在线上
            if (MathX.IsEqual(pt.DistanceTo(pt3), pt.DistanceTo(pt1) + pt3.DistanceTo(pt1), 0.01) &&
                MathX.IsEqual(pt.DistanceTo(pt3), pt.DistanceTo(pt2) + pt3.DistanceTo(pt2), 0.01))
            {
                // Both points are on the line, so it keeps start to pt1 and pt2 to end, relying on
                // the caller ordering pt1 nearer the start; (0,0)-(10,0) with pt1 (4,0) and pt2
                // (6,0) gives (0,0)-(4,0) and (6,0)-(10,0). A piece shorter than 0.01 is skipped.
                if (!MathX.IsEqual(pt.DistanceTo(pt1), 0, 0.01))
                {
                    MxDrawLine line1 = new MxDrawLineClass();
                    line1.StartPoint = pt;
                    line1.EndPoint = pt1;
                    outLines.Add(line1);
                }
                if (!MathX.IsEqual(pt3.DistanceTo(pt2), 0, 0.01))
                {
                    MxDrawLine line2 = new MxDrawLineClass();
                    line2.StartPoint = pt2;
                    line2.EndPoint = pt3;
                    outLines.Add(line2);
                }
                return outLines;
            }

            //只有pt1在线上的情况
            if (MathX.IsEqual(pt.DistanceTo(pt3), pt.DistanceTo(pt1) + pt3.DistanceTo(pt1), 0.01))
            {
                // Only pt1 is on the line, so one end lies inside the gap. If the start does, pt1
                // to end is kept: (5,0)-(10,0) with pt1 (7,0) and pt2 (3,0) keeps (7,0)-(10,0). If
                // the end does, start to pt1 is kept.
                if (MathX.IsEqual(pt1.DistanceTo(pt2), pt1.DistanceTo(pt) + pt2.DistanceTo(pt), 0.01))
                {
                    MxDrawLine newLine = new MxDrawLineClass();
                    newLine.StartPoint = pt1;
                    newLine.EndPoint = pt3;

                    outLines.Add(newLine);
                }
                else if (MathX.IsEqual(pt1.DistanceTo(pt2), pt1.DistanceTo(pt3) + pt2.DistanceTo(pt3), 0.01))
                {
                    MxDrawLine newLine = new MxDrawLineClass();
                    newLine.StartPoint = pt;
                    newLine.EndPoint = pt1;

                    outLines.Add(newLine);
                }
            }
            //只有pt2在线上的情况
            else if (MathX.IsEqual(pt.DistanceTo(pt3), pt.DistanceTo(pt2) + pt3.DistanceTo(pt2), 0.01))
            {
                // Mirrors the pt1 case: the end lying outside the gap is kept, cut off at pt2.
                if (MathX.IsEqual(pt1.DistanceTo(pt2), pt1.DistanceTo(pt) + pt2.DistanceTo(pt), 0.01))
                {
                    MxDrawLine newLine = new MxDrawLineClass();
                    newLine.StartPoint = pt2;
                    newLine.EndPoint = pt3;

                    outLines.Add(newLine);
                }
                else if (MathX.IsEqual(pt1.DistanceTo(pt2), pt1.DistanceTo(pt3) + pt2.DistanceTo(pt3), 0.01))
                {
                    MxDrawLine newLine = new MxDrawLineClass();
                    newLine.StartPoint = pt;
                    newLine.EndPoint = pt2;

                    outLines.Add(newLine);
                }
            }
            // If neither end is found inside the gap, the list is empty and the two-point
            // BreakLines drops the line.
            return outLines;
        }
    }
}
