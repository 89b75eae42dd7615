/*
 * For each frame stored in the shared pipes data, gathers the fittings whose block position lies
 * inside the frame's UCS outline. It then draws a legend into a new block: a heading, an
 * underline, and one row per distinct fitting name. Each row holds the fitting block, its name,
 * and a pipe line that is split where the block reports two break points. The legend block is
 * inserted into the current space with the frame's scale and rotation, placed near a frame corner,
 * and tagged with xdata. Layers, text sizes and pipe width come from the Pipes data held by the
 * base class.
 */
using MxDrawXLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace RaldaVel
{
    internal class ToolAddLabelPM : ToolCreateAndDimBase
    {
        public ToolAddLabelPM(Pipes data, AxMxDrawXLib.AxMxDrawX ctrl) : base(data, ctrl)
        {
        }

        public void Run()
        {
            // 添加图例，添加图例示意图到标注图层

            if (m_pipes.frame.Count == 0)
            {
                // Legends are placed per frame, so with no frames there is nothing to do and the
                // user is told to run the frame-cut command first.
                MessageBox.Show("请先执行框选切图命令！");
                return;
            }

            MxDrawDatabase db = m_mxdraw.GetDatabase() as MxDrawDatabase;
            MxDrawBlockTable bt = db.GetBlockTable();
            MxDrawBlockTableRecord msbtr = db.CurrentSpace();

            string pipelayer = m_pipes.layer["热力管道"];
            string blocklayer = m_pipes.layer["管道附件"];
            string bufflayer = m_pipes.layer["图例"];
            double textsize = m_pipes.textsize["图例"];
            string textstyle = m_pipes.textstyle["图例"];

            const double width = 10;            //生成的图例里所有管道线太长的最大长度，单位：m
            const double pipe_vstep = 10;       //生成的图例里不同管道名称的垂直间距，单位：m
            // The legend's pipe lines use the same polyline width as the pipes themselves.
            double pipewidth = m_pipes.pipewidth;

            //按照Frame内容生成示意图并插入模型空间
            foreach (ObjectId frame in m_pipes.frame)
            {
                // A frame is skipped silently if its id no longer resolves to a block reference,
                // yields no outline, or has no pipes.
                MxDrawBlockReference frameRef = m_mxdraw.ObjectIdToObject(frame.id) as MxDrawBlockReference;
                if (frameRef == null) continue;
                MxDrawPolyline plFrame = GetFrameUcsPolygon(frameRef);
                if (plFrame == null) continue;
                List<Pipe> pipes = GetPipeInUcsFrame(plFrame);
                if (pipes == null || pipes.Count < 1) continue;

                // The sorted set drops repeated fitting names, so each fitting gets a single row,
                // and it orders the rows by the default string comparison.
                SortedSet<string> blockNames = new SortedSet<string>();

                //获取所有附件
                foreach (Pipe pipe in pipes)
                {
                    foreach (Node node in pipe.nodes)
                    {
                        foreach (Fitting f in node.fittings)
                        {
                            MxDrawBlockReference blkRef = m_mxdraw.ObjectIdToObject(f.plane.id) as MxDrawBlockReference;
                            if (blkRef == null)
                                continue;
                            MxDrawPoint pt = blkRef.Position;
                            // Only a fitting whose insertion point falls inside the outline
                            // counts, so a block whose position lies just outside is left out even
                            // if it overlaps.
                            if (plFrame.PointInPolygon(pt.x, pt.y))
                            {
                                blockNames.Add(f.name);
                            }
                        }
                    }
                }

                if (blockNames.Count > 0)
                {
                    //生成部件描述
                    MxDrawBlockTableRecord btr = bt.Add("*Fig" + frame.id + Environment.TickCount.ToString());
                    // pt is the drawing cursor in the block's own coordinates. The heading sits 2
                    // units above it, with an underline of length width centred below.
                    MxDrawPoint pt = new MxDrawPoint();
                    {
                        MxDrawText drawText = btr.AddText(pt.x, pt.y + 2, "图例", textsize, 0, MCAD_McHorizontalAlignment.mcHorizontalAlignmentCenter,
                            MCAD_McVerticalAlignment.mcVerticalAlignmentBottom);
                        drawText.TextStyle = textstyle;
                        drawText.Layer = bufflayer;
                        
                    }

                    {
                        MxDrawPoints pointsCurve = new MxDrawPoints();
                        pointsCurve.Add(pt.x - width / 2, pt.y, 0);
                        pointsCurve.Add(pt.x + width / 2, pt.y, 0);
                        var pl = btr.AddPolyline2(pointsCurve, pipewidth);
                        pl.Layer = bufflayer;
                    }

                    // Moves the cursor left by width + textsize/2 and down one row. With width 10
                    // and textsize 3 starting at x 0, x becomes −11.5.
                    pt.x -= width + textsize / 2;
                    pt.y -= pipe_vstep;

                    foreach (string blkName in blockNames)
                    {
                        MxDrawBlockReference blkRef = btr.InsertBlock(pt.x, pt.y, blkName, 1, 0);
                        blkRef.GetBoundingBox(out MxDrawPoint pt0, out MxDrawPoint pt1);
                        // Shifts the block so its bounding box centres on pt. With pt.x 0 and a
                        // box from −1 to 3, x becomes 0 + (1 − 3)/2 = −1, which moves the box to
                        // −2..2.
                        blkRef.Position = new MxDrawPointClass() { 
                            x = pt.x + ((pt.x - pt0.x) - (pt1.x - pt.x)) / 2,
                            y = pt.y + ((pt.y - pt0.y) - (pt1.y - pt.y)) / 2
                        };
                        blkRef.Layer = blocklayer;

                        MxDrawText blkText = btr.AddText(pt.x + width + textsize, pt.y, blkName, textsize, 0, MCAD_McHorizontalAlignment.mcHorizontalAlignmentLeft,
                            MCAD_McVerticalAlignment.mcVerticalAlignmentMiddle);
                        blkText.TextStyle = textstyle;
                        blkText.Layer = bufflayer;

                        // Anything other than exactly two break points draws one continuous line,
                        // from pt.x − width to pt.x + width, through the block.
                        MxDrawPoints points = PipeBreak.GetBreakPoints(m_mxdraw, blkRef.ObjectID);
                        if (points == null || points.Count != 2)
                        {
                            // 绘制没有断开
                            MxDrawPoints pointsCurve = new MxDrawPoints();
                            pointsCurve.Add(pt.x - width, blkRef.Position.y, 0);
                            pointsCurve.Add(pt.x + width, blkRef.Position.y, 0);
                            var pl = btr.AddPolyline2(pointsCurve, pipewidth);
                            pl.Layer = pipelayer;
                        }
                        else
                        {
                            // 为了简单起见，x坐标小的点认为是start，x坐标大的点认为是end
                            int index = points.Item(0).x < points.Item(1).x ? 0 : 1;

                            MxDrawPoints points1 = new MxDrawPoints();
                            points1.Add(pt.x - width, blkRef.Position.y, 0);
                            points1.Add2(points.Item(index));
                            btr.AddPolyline2(points1, pipewidth).Layer = pipelayer;

                            MxDrawPoints points2 = new MxDrawPoints();
                            points2.Add2(points.Item(1 - index));
                            points2.Add(pt.x + width, blkRef.Position.y, 0);
                            btr.AddPolyline2(points2, pipewidth).Layer = pipelayer;
                        }

                        // Each row steps down by pipe_vstep, so rows never overlap as long as
                        // blocks and text stay under that height.
                        pt.y -= pipe_vstep;
                    }

                    double scale = GetFrameScale(frameRef);
                    double rot = GetFrameRotation(frameRef);
                    // The content was drawn in frame-independent units; inserting it with the
                    // frame's scale and rotation makes the legend match the frame.
                    MxDrawBlockReference blkRef1 = msbtr.InsertBlock(0, 0, btr.Name, scale, rot);
                    blkRef1.Layer = bufflayer;

                    // Takes the second point from GetFrameMinMaxPoints and offsets it by
                    // (−10·width, −5·pipe_vstep), which is (−100, −50) with the constants above.
                    // That offset is in frame-local units, and BlockTransform then maps it into
                    // drawing coordinates.
                    pt = GetFrameMinMaxPoints(frameRef)[1];
                    pt.x -= width * 10;
                    pt.y -= pipe_vstep * 5;
                    pt.TransformBy(frameRef.BlockTransform);
                    blkRef1.Position = pt;

                    // Tags the reference with the legend string under the "Annotation" xdata name
                    // so it can be recognised as an annotation later.
                    blkRef1.SetxDataString("Annotation", 0, "图例");
                }


            }


        }
    }
}
