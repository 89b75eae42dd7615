/*
 * Creates and removes two kinds of node annotation along pipes: a segment-length text beside each
 * segment and an angular dimension at each bend. Handles are stored on the nodes, with lengthTag
 * on the start node of each segment and angleTag on the bend node, and ObjectId.kNull means none.
 * Creation skips nodes that are already tagged, and deletion resets handles to kNull, so the
 * ReCreate methods pair delete then create to replace existing tags with ones drawn from current
 * positions. Instance methods run over one pipe or over every pipe in Pipes.dwgPipes.id2pipe, and
 * angle creation first adjusts the Standard dimension style.
 */
using System;
using MxDrawXLib;
using AxMxDrawXLib;

namespace RaldaVel
{
    public class PipeLengthTag
    {
        #region 声明与创建
        //CAD控件
        private AxMxDrawX mxDrawX;

        public PipeLengthTag(AxMxDrawX ctrl)
        {
            mxDrawX = ctrl;
        }
        #endregion

        #region 管长标注
        //创建管长标注
        public void CreateLengthTag()
        {
            // Iterates the registry's id2pipe map, so only pipes that have a registered polyline
            // id get tags.
            foreach (var pipe in Pipes.dwgPipes.id2pipe)
                CreatePipeLengthTag(mxDrawX, pipe.Value);
        }

        //创建一段管线的管长标注
        public void CreateLengthTag(Pipe pipe)
        {
            CreatePipeLengthTag(mxDrawX, pipe);
        }


        //删除管长标注
        public void DeleteLengthTag()
        {
            foreach (var pipe in Pipes.dwgPipes.id2pipe)
                DeletePipeLengthTag(mxDrawX, pipe.Value);
        }
        #endregion

        #region 折角标注
        //创建折角标注
        public void CreateAngleTag()
        {
            // The style is adjusted once before the loop.
            SetDimStyle(mxDrawX);
            foreach (var pipe in Pipes.dwgPipes.id2pipe)
                CreatePipeAngleTag(mxDrawX, pipe.Value);
        }

        //创建一段管线的折角标注
        public void CreateAngleTag(Pipe pipe)
        {
            SetDimStyle(mxDrawX);
            CreatePipeAngleTag(mxDrawX, pipe);
        }


        //删除折角标注
        public void DeleteAngleTag()
        {
            foreach (var pipe in Pipes.dwgPipes.id2pipe)
                DeletePipeAngleTag(mxDrawX, pipe.Value);
        }
        #endregion
        #region 创建、删除和重建标注
        //为管线创建管长标注 

        public static void CreatePipeLengthTag(AxMxDrawX mxDraw, Pipe pipe)
        {
            if (pipe == null) return;
            // Segment i runs from node i to node i+1, and its tag is stored on node i. A pipe of n
            // nodes therefore gets at most n-1 length tags, and the last node never holds one; a
            // handle that is already set is left as is.
            for (int i = 0; i < pipe.nodes.Count - 1; i++)
            {
                Node node0 = pipe.nodes[i];
                Node node1 = pipe.nodes[i + 1];//指定起始与终末节点
                if (node0.lengthTag.Equals(ObjectId.kNull))
                {
                    MxDrawPoint p0 = node0.vertex.position;
                    MxDrawPoint p1 = node1.vertex.position;
                    ObjectId lengthTag = CreateText(mxDraw, p0, p1);
                    if (lengthTag != null)
                        node0.lengthTag = lengthTag;
                }
            }
        }

        //删除管长标注
        public static void DeletePipeLengthTag(AxMxDrawX mxDraw, Pipe pipe)
        {
            if (pipe == null) return;
            foreach (Node node in pipe.nodes)
            {
                // Resetting to kNull is what lets CreatePipeLengthTag draw the tag again
                // afterwards.
                if (!node.lengthTag.Equals(ObjectId.kNull))
                {
                    mxDraw.Erase(node.lengthTag.id);
                    node.lengthTag = ObjectId.kNull;
                }
            }
        }

        //更新管长标注
        public static void ReCreatePipeLengthTag(AxMxDrawX mxDraw, Pipe pipe)
        {
            DeletePipeLengthTag(mxDraw, pipe);
            CreatePipeLengthTag(mxDraw, pipe);
        }

        //创建标注 
        private static ObjectId CreateText(AxMxDrawX mxDraw, MxDrawPoint pt1, MxDrawPoint pt2)
        {
            // The label starts at the segment midpoint and is offset sideways below.
            MxDrawPoint pt = new MxDrawPointClass();
            pt.x = ((pt1.x + pt2.x) / 2);
            pt.y = ((pt1.y + pt2.y) / 2);
            // Drawing units are divided by 1000, multiplied by PlaneEditing.PlaneScale and shown
            // with three decimals: two points 2500 apart at scale 1 give 2.500.
            string str = ((pt1.DistanceTo(pt2) / 1000) * PlaneEditing.PlaneScale).ToString("f3");
            double angle = new CVector3d(pt1, pt2).Normal().Angle();
            // Keeps the text upright. A direction in (π/2, 3π/2] is turned by -π and one in (3π/2,
            // 2π] by -2π, so 135° becomes -45° and 300° becomes -60°, and the text never reads
            // upside down.
            if (angle > Math.PI / 2 && angle <= Math.PI * 1.5)
                angle -= Math.PI;
            else if (angle > Math.PI * 1.5 && angle <= 2 * Math.PI)
                angle -= 2 * Math.PI;
            double d = InsertFrame.GetScale();
            CVector3d u = CVector3d.XAxis.Normal();
            // u is the text direction rotated by +90°, so the label sits 1.5 × scale to that side
            // of the midpoint; the text height is also 1.5 × scale.
            u.RotateByXyPlan(angle + Math.PI / 2);
            pt = new CPoint3d(pt) + (u * 1.5 * d);
            MxDrawDatabase mxDb = mxDraw.GetDatabase() as MxDrawDatabase;
            MxDrawBlockTableRecord p = mxDb.CurrentSpace() as MxDrawBlockTableRecord;
            MxDrawText text1 = p.AddText(pt.x, pt.y,
                str, 1.5 * d, angle,
                MCAD_McHorizontalAlignment.mcHorizontalAlignmentMiddle,
                MCAD_McVerticalAlignment.mcVerticalAlignmentBottom);
            text1.Layer = Pipes.dwgPipes.layer["节点标识"];
            return new ObjectId(text1.ObjectID);
        }
        #endregion
        #region 创建折角标注 
        //为管线创建折角标注
        public static void CreatePipeAngleTag(AxMxDrawX mxDraw, Pipe pipe)
        {
            if (pipe == null) return;
            // Only interior nodes have both neighbours, so pipes with fewer than three nodes get
            // no angle tags.
            for (int i = 1; i < pipe.nodes.Count - 1; i++)
            {
                Node node = pipe.nodes[i];
                Node front = pipe.nodes[i - 1];
                Node behind = pipe.nodes[i + 1];
                // Straight-through nodes are skipped.
                if (PlaneEditing.IsParallel(front.vertex.position, node.vertex.position, node.vertex.position, behind.vertex.position)) continue;
                if (node.angleTag.Equals(ObjectId.kNull))
                {
                    MxDrawDatabase mxDb = mxDraw.GetDatabase() as MxDrawDatabase;
                    MxDrawBlockTableRecord p = mxDb.CurrentSpace() as MxDrawBlockTableRecord;
                    MxDrawDimAngular text = null;
                    CPoint3d p0 = new CPoint3d(node.vertex.position);
                    CVector3d dir1 = CVector3d.FromNormalize(node.vertex.position, front.vertex.position);
                    CVector3d dir2 = CVector3d.FromNormalize(node.vertex.position, behind.vertex.position);
                    // A zero dot product of the two unit leg directions means a right angle, and
                    // right angles get no dimension.
                    if (MathX.IsZero(dir2.DotProduct(dir1), 1E-06))
                        continue;
                    double d = InsertFrame.GetScale();
                    CPoint3d pt1 = p0 + dir1.Normal() * 5 * d;  //dir1向量延申5个单位
                    CPoint3d pt2 = p0 + dir2.Normal() * 5 * d;  //dir2向量延申5个单位
                    // v3 bisects the bend, and the arc is placed 10 × scale along it. Example at
                    // scale 1 with legs at 0° and 120°: pt1 is (5, 0), pt2 is (-2.5, 4.33), their
                    // midpoint is (1.25, 2.17), v3 is about (0.5, 0.87), and the arc point is
                    // about (5, 8.66) from the node.
                    CVector3d v3 = (pt1.MidOf(pt2) - p0).Normal();
                    CPoint3d dimArcPoint = p0 + v3 * 10 * d;    //标注出来的横坐标
                    text = p.AddDimAngular(
                        p0.x, p0.y,
                        pt1.x, pt1.y,
                        pt2.x, pt2.y,
                        dimArcPoint.x, dimArcPoint.y);
                    // Extension lines start one unit out from the node along each leg and end at
                    // pt1 and pt2.
                    text.XLine1Start = p0 + dir1.Normal();
                    text.XLine1End = pt1;
                    text.XLine2Start = p0 + dir2.Normal();
                    text.XLine2End = pt2;
                    text.ArcPoint = dimArcPoint;
                    text.DimensionStyle = Pipes.dwgPipes.dimstyle["管道角度标注"];
                    text.Layer = Pipes.dwgPipes.layer["节点标识"];
                    text.TextStyle = "Standard";
                    text.SetDimVarDouble(140, d * 2.5);  //set字高
                    text.SetDimVarDouble(41, d * 1.5);
                    text.RecomputeDimBlock(true);
                    // Storing the handle marks the node as tagged for later create and delete
                    // calls.
                    node.angleTag = new ObjectId(text.ObjectID);
                }
            }
        }

        //删除折角标注
        public static void DeletePipeAngleTag(AxMxDrawX mxDraw, Pipe pipe)
        {
            if (pipe == null) return;
            foreach (Node node in pipe.nodes)
            {
                if (!node.angleTag.Equals(ObjectId.kNull))
                {
                    mxDraw.Erase(node.angleTag.id);
                    node.angleTag = ObjectId.kNull;
                }
            }
        }

        //更新折角标注
        public static void ReCreatePipeAngleTag(AxMxDrawX mxDraw, Pipe pipe)
        {
            DeletePipeAngleTag(mxDraw, pipe);
            CreatePipeAngleTag(mxDraw, pipe);
        }
        #endregion
        #region 设置标注类型
        /// <summary>
        /// Changes the Standard dimension style in place each time angle tags are created. A
        /// missing style is skipped, and any exception is swallowed so that tagging still proceeds.
        /// </summary>
        private static void SetDimStyle(AxMxDrawX mxDraw)
        {
            try
            {
                MxDrawDatabase mxDb = mxDraw.GetDatabase() as MxDrawDatabase;
                MxDrawDimStyleTableRecord dimStyleRecord = mxDb.GetDimStyleTable().GetAt("Standard", false) as MxDrawDimStyleTableRecord;
                if (dimStyleRecord != null)
                {
                    dimStyleRecord.SetDimVarDouble(40, 3);
                    dimStyleRecord.SetDimVarDouble(140, 0.5);
                    dimStyleRecord.SetDimVarInt(271, 1);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
