/*
 * Draws the two side lines of each pipe's trench as offset polylines in the current drawing space.
 * Each pipe's node path is shifted left and right by half its section width. The half width is
 * scaled by the frame scale and divided by 100. Straight runs with the same width extend the last
 * vertex. Width changes on a straight run add a step. At turns the new offset line is intersected
 * with the previous one to form a mitred corner.
 */
using MxDrawXLib;
using System;

namespace RaldaVel
{
    /// <summary>
    /// 绘制管道宽度
    /// </summary>
    class ToolPipeWidth : ToolCreateAndDimBase 
    {
        public ToolPipeWidth(Pipes data, AxMxDrawXLib.AxMxDrawX ctrl) : base(data, ctrl)
        {
        }

        /// <summary>
        /// Only nodes[0] reads its section without a null check. Later nodes with no section keep
        /// the previous width.
        /// </summary>
        public void Run()
        {
            var db = m_mxdraw.GetDatabase() as MxDrawDatabase;
            var dbt = db.GetBlockTable();
            var mr = db.CurrentSpace();
            // Every polyline created here goes on this layer, looked up by name in the pipes'
            // layer map.
            var layerPipeLine = m_pipes.layer["管沟线"];
            // Divisor applied to the scaled diameter. For example dw 200 at scale 1 gives 200 * 1
            // / 2 / 100 = 1.0 drawing units of offset on each side.
            var insert = 100.0;
            foreach (var pipe in m_pipes.pipes)
            {
                // A pipe needs at least two nodes to define a segment, so single-node pipes draw
                // nothing.
                if (pipe.nodes.Count > 1)
                {
                    // mle and mli track the last offset segment on the + and - sides. mlf is a
                    // scratch line for the new segment at a turn.
                    MxDrawLine mlf = new MxDrawLine();
                    MxDrawLine mle = new MxDrawLine();
                    MxDrawLine mli = new MxDrawLine();
                    var s = pipe.nodes[0];
                    var e = pipe.nodes[1];
                    var sp = new CPoint3d(s.vertex.position);
                    var ep = new CPoint3d(e.vertex.position);
                    var vec = CVector3d.FromNormalize(sp, ep);
                    // Turning the unit direction by 90° about Z gives the in-plane normal. Scaling
                    // it by dw makes the offset vector, so sp + vec and sp - vec lie on opposite
                    // walls.
                    vec.RotateBy(Math.PI / 2.0, CVector3d.ZAxis);
                    var dw = s.section.dw * InsertFrame.GetScale() / 2.0 / insert;
                    vec = vec * dw;
                    mle.StartPoint = sp + vec;
                    mle.EndPoint = ep + vec;

                    mli.StartPoint = sp - vec;
                    mli.EndPoint = ep - vec;

                    var points = new MxDrawPoints();
                    points.Add2(mle.StartPoint);
                    points.Add2(mle.EndPoint);
                    // Each side starts as a two-point polyline that later segments extend or
                    // append to.
                    var pEdge = mr.AddPolyline2(points) as MxDrawPolyline;
                    pEdge.Layer = layerPipeLine;

                    points = new MxDrawPoints();
                    points.Add2(mli.StartPoint);
                    points.Add2(mli.EndPoint);
                    var pInner = mr.AddPolyline2(points) as MxDrawPolyline;
                    pInner.Layer = layerPipeLine;

                    // Each pass treats nodes[i-1] to nodes[i] as the next segment. vec still holds
                    // the previous normal scaled by the previous width.
                    for (int i = 2; i < pipe.nodes.Count; i++)
                    {
                        s = e;
                        e = pipe.nodes[i];
                        sp = new CPoint3d(s.vertex.position);
                        ep = new CPoint3d(e.vertex.position);
                        var vec1 = CVector3d.FromNormalize(sp, ep);
                        // vec is the previous normal. A near-zero dot product with the new
                        // direction means the new segment runs along the old one, either straight
                        // on or reversed.
                        var isparallel = MathX.IsZero(vec.DotProduct(vec1), 0.000001);
                        vec = vec1;
                        vec.RotateBy(Math.PI / 2.0, CVector3d.ZAxis);
                        // The width comes from the segment's start node, so a section change takes
                        // effect from that node onward.
                        var dw1 = s.section != null ? s.section.dw * InsertFrame.GetScale() / 2 / insert : dw;
                        var disequl = MathX.IsEqual(dw, dw1, 0.000001);
                        dw = dw1;
                        vec = vec * dw;
                        if (isparallel)
                        {
                            mle.StartPoint = sp + vec;
                            mle.EndPoint = ep + vec;

                            mli.StartPoint = sp - vec;
                            mli.EndPoint = ep - vec;
                            if (disequl)
                            {
                                // Same direction and same width: the run just continues, so the
                                // last vertex moves to the new end instead of adding a point.
                                pEdge.SetPointAt(pEdge.NumVerts - 1, mle.EndPoint);
                                pInner.SetPointAt(pInner.NumVerts - 1, mli.EndPoint);
                            }
                            else
                            {
                                // A width change on a straight run leaves the old end in place. It
                                // adds the new start and end, which draws a step across at the
                                // node.
                                pEdge.AddVertexAt(mle.StartPoint, 0, -1, -1);
                                pEdge.AddVertexAt(mle.EndPoint, 0, -1, -1);

                                pInner.AddVertexAt(mli.StartPoint, 0, -1, -1);
                                pInner.AddVertexAt(mli.EndPoint, 0, -1, -1);
                            }
                        }
                        else
                        {
                            mlf.StartPoint = sp + vec;
                            mlf.EndPoint = ep + vec;
                            // Both lines are extended to meet, and the first intersection becomes
                            // the corner vertex replacing the previous end. Its new end is then
                            // appended.
                            points = mlf.IntersectWith(mle, MCAD_McExtendOption.mcExtendBoth) as MxDrawPoints;
                            pEdge.SetPointAt(pEdge.NumVerts - 1, points.Item(0));
                            pEdge.AddVertexAt(mlf.EndPoint, 0, -1, -1);
                            // The new segment becomes the previous one for the next node's corner
                            // or straight check.
                            mle.StartPoint = mlf.StartPoint;
                            mle.EndPoint = mlf.EndPoint;

                            mlf.StartPoint = sp - vec;
                            mlf.EndPoint = ep - vec;
                            points = mlf.IntersectWith(mli, MCAD_McExtendOption.mcExtendBoth) as MxDrawPoints;
                            pInner.SetPointAt(pInner.NumVerts - 1, points.Item(0));
                            pInner.AddVertexAt(mlf.EndPoint, 0, -1, -1);

                            mli.StartPoint = mlf.StartPoint;
                            mli.EndPoint = mlf.EndPoint;
                        }
                    }
                }
            }
        }
    }
}
