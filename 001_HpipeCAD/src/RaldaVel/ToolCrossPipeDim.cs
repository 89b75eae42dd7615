/*
 * Dimensions crossing pipes inside drawing frames. For each frame block, Run gets the frame's UCS
 * polygon, the pipes inside it, its direction and its scale, then passes every node's crosses to
 * DimCrossPipeInFrame. That method keeps only crosses whose dashed-line midpoint falls inside the
 * frame. CreateCrossPipeDim then swaps any earlier dimension block of the cross for a new one
 * holding a leader polyline and a name-and-size text, and records the new block and its position
 * on the Cross.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaVel
{
    class ToolCrossPipeDim : ToolCreateAndDimBase
    {
        public ToolCrossPipeDim(Pipes data, AxMxDrawXLib.AxMxDrawX ctrl) : base(data, ctrl)
        { }

        public void Run(List<ObjectId> frames)
        {
            foreach (ObjectId fId in frames)
            {
                MxDrawXLib.MxDrawBlockReference frame = m_mxdraw.ObjectIdToObject(fId.id) as MxDrawXLib.MxDrawBlockReference;
                // A frame that is not a block reference, has no UCS polygon or contains no pipes
                // is skipped.
                if(frame == null) continue;

                MxDrawXLib.MxDrawPolyline ucsPolygon = GetFrameUcsPolygon(frame);
                if (ucsPolygon == null) continue;

                List<Pipe> pipes = GetPipeInUcsFrame(ucsPolygon);
                if (pipes == null || pipes.Count == 0) continue;

                MxDrawXLib.MxDrawVector3d direction = GetFrameUcsDirection(frame);
                double scale = GetFrameScale(frame);
                foreach (Pipe pipe in pipes)
                {
                    foreach (Node nd in pipe.nodes)
                    {
                        DimCrossPipeInFrame(nd.crosses, ucsPolygon, direction, scale);
                    }
                }
            }
        }

        protected void DimCrossPipeInFrame(List<Cross> crosses, MxDrawXLib.MxDrawPolyline frame, MxDrawXLib.MxDrawVector3d direction, double scale)
        {
            foreach (Cross c in crosses)
            {
                MxDrawXLib.MxDrawLine dash = m_mxdraw.ObjectIdToObject(c.dashline.id) as MxDrawXLib.MxDrawLine;
                if(dash == null) continue;

                //计算虚线的中点,先计算世界坐标系中的点再转换为以地坪为原点的坐标系坐标点
                CPoint3d middle = new CPoint3d(CPoint3d.MidOf(dash.StartPoint, dash.EndPoint));
                // The frame polygon is in UCS coordinates, so the world midpoint is converted
                // before the containment test.
                CPoint3d ucsMiddle = middle.GetUcs();
                if (frame.PointInPolygon(ucsMiddle.x, ucsMiddle.y))
                {
                    //找到当前d虚线的方向向量，注意跨越管线对象沿着虚线的旋转方向不是一定不变的;
                    CVector3d vrNormal = new CVector3d(dash.StartPoint, dash.EndPoint);
                    vrNormal.Normalize();
                    CVector3d vrLeader = new CVector3d(vrNormal);

                    CVector3d vrDim = new CVector3d(vrNormal);      //标注应该是从下往上的方向
                    vrNormal.ToUcs();
                    // When the dash direction, taken in the UCS, turns more than π from the frame
                    // direction, both the leader and the dimension direction are reversed so the
                    // label runs upward in the frame.
                    if (vrNormal.AngleToXyPlan(direction) > Math.PI)
                    {
                        vrDim.Negate();
                        vrLeader.Negate();
                    }
                    double halfLength = dash.StartPoint.DistanceTo(dash.EndPoint) / 2;
                    // The block goes at the end of the dash reached along vrLeader (the end point,
                    // or the start point after reversal), with a leader 5 units long.
                    CreateCrossPipeDim(c, middle + vrLeader * halfLength, vrLeader, 5, vrDim, direction, scale);
                }
            }
        }

        //创建跨越管线的标注指引线(指引线的长度为5个单位)
        /*
        *   origin  引线的起始点，此点为图块的插入点
        *   leader  引线方向
        *   length  引线长度
        *   dir     标注方向
        *   frame   图框方向
        *   scale   图框比例
        */
        protected void CreateCrossPipeDim(Cross cross, CPoint3d origin, CVector3d leader, double length, CVector3d dir, MxDrawXLib.MxDrawVector3d frame, double scale)
        {
            MxDrawXLib.MxDrawDatabase db = m_mxdraw.GetDatabase() as MxDrawXLib.MxDrawDatabase;
            MxDrawXLib.MxDrawBlockTable bt = db.GetBlockTable();
            MxDrawXLib.MxDrawBlockTableRecord bp = db.CurrentSpace();

            //在插入块之前，先删除已经存在的块
            ClearBlockTableRecordAndReference(cross.dimension);

            //创建新的块定义
            MxDrawXLib.MxDrawBlockTableRecord bd = bt.Add("*U" + cross.dashline.id.ToString());
            // Block geometry is local to the insertion point: the leader runs from the origin to
            // p1, length units along leader.
            CPoint3d p1 = CPoint3d.Origin + leader * length;
            double angle = dir.Angle();
            CVector3d v1 = new CVector3d(dir);
            // The text starts 1 unit to the left of dir (dir turned by 90°) from p1, so it sits
            // above the underline from p1 to p2.
            v1.RotateByXyPlan(Math.PI / 2);
            CPoint3d textIns = p1 + v1 * 1;
            // A size containing x or X is written as it is, and any other size gets the φ prefix:
            // name W with size 300 gives Wφ300, and size 400x300 gives W400x300.
            string text = string.Format("{0}{1}{2}", cross.name, (cross.size.Contains('x') || cross.size.Contains('X') ? "" : "φ"), cross.size);
            MxDrawXLib.MxDrawText t = bd.AddText(textIns.x, textIns.y, text, m_pipes.textsize["交叉管线标注"], angle,
                MxDrawXLib.MCAD_McHorizontalAlignment.mcHorizontalAlignmentLeft, MxDrawXLib.MCAD_McVerticalAlignment.mcVerticalAlignmentBottom);
            t.TextStyle = m_pipes.textstyle["交叉管线标注"];
            t.Height = m_pipes.textsize["交叉管线标注"];
            t.Layer = m_pipes.layer["交叉管线标注文字"];
            MxDrawXLib.MxDrawPoint lb, rt;
            t.GetBoundingBox(out lb, out rt);
            // The underline length is the diagonal of the text's bounding box, measured before any
            // mirroring.
            CPoint3d p2 = p1 + dir * lb.DistanceTo(rt);
            angle = dir.AngleTo(frame, null);
            double minPrecision = 0.0002908882086657216; //Math.PI / 360 / 30
            // Angles strictly between 90° and 270° from the frame direction, with a tolerance of
            // π/10800 at each end, turn the text upside down relative to the frame. The text is
            // therefore mirrored about the underline and then turned 180° about its own centre.
            if (angle > (Math.PI / 2 + minPrecision) && angle < (4.71238898038469 - minPrecision))
            {
                t.Mirror(p1, p2);
                t.GetBoundingBox(out lb, out rt);
                t.Rotate(CPoint3d.MidOf(lb, rt), Math.PI);
            }

            MxDrawXLib.MxDrawPoints points = new MxDrawXLib.MxDrawPointsClass();
            points.Add2(CPoint3d.Origin);
            points.Add2(p1);
            points.Add2(p2);

            MxDrawXLib.MxDrawPolyline mleader = bd.AddPolyline2(points, 0) as MxDrawXLib.MxDrawPolyline;
            mleader.Layer = m_pipes.layer["交叉管线标注线"];

            // Inserted with the frame scale and rotation 0, since the direction is already built
            // into the block geometry. The stored id lets a later run clear this block.
            MxDrawXLib.MxDrawBlockReference irf = bp.InsertBlock(origin.x, origin.y, bd.Name, scale, 0);
            irf.Layer = m_pipes.layer["交叉管线标注线"];
            cross.dimension = new ObjectId(irf.ObjectID);
            cross.position = origin;
        }
    }
}
