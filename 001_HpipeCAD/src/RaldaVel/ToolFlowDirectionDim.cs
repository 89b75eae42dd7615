/*
 * Places diameter and flow-direction labels on pipes that run through cutting frames. Run resolves
 * each frame block to a UCS polygon, finds the pipes inside it and passes each pipe with at least
 * two nodes to DimDirectionInFrame, together with the frame's direction and scale.
 * DimDirectionInFrame walks the nodes, rescales existing labels and decides where a new label is
 * due. CreateDirectionDim builds that label as a new block of one or two texts, inserts it and
 * records its id in the node's pipedim list.
 */
using AxMxDrawXLib;
using MxDrawXLib;
using System;
using System.Collections.Generic;

namespace RaldaVel
{
    class ToolFlowDirectionDim : ToolCreateAndDimBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">管道数据集</param>
        /// <param name="ctrl">CAD控件</param>
        public ToolFlowDirectionDim(Pipes data, AxMxDrawX ctrl)
            : base(data, ctrl)
        {
        }

        /// <summary>
        /// 标注切图框内管线的管径和流向
        /// </summary>
        /// <param name="frames">切图框列表</param>
        public void Run(List<ObjectId> frames)
        {
            foreach (ObjectId iter in frames)
            {
                MxDrawBlockReference block_cr = m_mxdraw.ObjectIdToObject(iter.id) as MxDrawBlockReference;
                if (block_cr == null)
                    continue;
                MxDrawPolyline poly = GetFrameUcsPolygon(block_cr);
                if (poly == null)
                    continue;
                List<Pipe> pipeInFrame = GetPipeInUcsFrame(poly);
                if (pipeInFrame == null || pipeInFrame.Count == 0)
                    continue;
                MxDrawVector3d direction = GetFrameUcsDirection(block_cr);
                double scale = GetFrameScale(block_cr);
                foreach(Pipe pipe in pipeInFrame)
                {
                    // Labels are placed at the midpoint between a node and the next one, so a pipe
                    // needs at least two nodes.
                    if (pipe.nodes.Count < 2)
                        continue;
                    DimDirectionInFrame(pipe, poly, direction, scale);
                }
            }
        }

        /// <summary>
        /// 遍历管道上的连续管段，如果所有管段都在切图框内则标注管径和流向
        /// </summary>
        /// <param name="pipe">管段</param>
        /// <param name="frame">切图框</param>
        /// <param name="direction">图幅方向</param>
        /// <param name="scale">切图框比例</param>
        protected void DimDirectionInFrame(Pipe pipe, MxDrawPolyline frame, MxDrawVector3d direction, double scale)
        {
            // section2 is the section of the current run of equal diameter; section1 is non-null
            // while a label for that run is still owed.
            Section section1 = null;
            Section section2 = null;
            for (int i = 0; i < pipe.nodes.Count - 1; ++i)
            {
                var node = pipe.nodes[i];
                // Existing labels on nodes inside the frame are rescaled to this frame's scale
                // rather than recreated.
                if (node.pipedim.Count > 0 && frame.PointInPolygon(CPoint3d.WcsToUcs(node.vertex.position).x, CPoint3d.WcsToUcs(node.vertex.position).y))
                {
                    foreach(var id in node.pipedim)
                    {
                        MxDrawBlockReference reference = m_mxdraw.ObjectIdToObject(id.id) as MxDrawBlockReference;
                        if (reference != null)
                        {
                            reference.ScaleFactors = new MxDrawScale3dClass { sx = scale, sy = scale, sz = scale };
                        }
                    }
                }
                if (node.section != null)
                {
                    // Only a change of diameter starts a new run that owes a label; a section with
                    // the same diameter keeps the current run.
                    if (section2 == null || !MathX.IsEqual(section2.diameter, node.section.diameter))
                    {
                        section1 = section2 = node.section;
                    }
                }
                MxDrawPoint pt = CPoint3d.WcsToUcs(node.vertex.position);
                // A node outside the frame re-arms the owed label. Example: DN100 starting at node
                // 0 inside gives a label on segment 0–1, and inside nodes 1 and 2 with no new
                // diameter add nothing. If node 3 is outside and node 4 inside, another DN100
                // label goes on segment 4–5.
                if (!frame.PointInPolygon(pt.x, pt.y))
                {
                    section1 = section2;
                    continue;
                }
                if (section1 != null)
                {
                    CPoint3d pt1 = new CPoint3d(CPoint3d.MidOf(node.vertex.position, pipe.nodes[i + 1].vertex.position));
                    CVector3d dir = new CVector3d(pt1, pipe.nodes[i + 1].vertex.position);
                    dir.Normalize();
                    // A node that already has a label gets no second one, yet the owed label still
                    // counts as placed.
                    if (node.pipedim.Count <= 0)
                        CreateDirectionDim(node, pipe.medium, section1, pt1, dir, direction, scale);
                    section1 = null;
                }
            }
        }

        /// <summary>
        /// 创建管线类型、管径文字块
        /// </summary>
        /// <param name="section">管段类型、管径</param>
        /// <param name="position">管段中点</param>
        /// <param name="scale">比例</param>
        /// <returns>文字块ID</returns>
        public long CreateDirectionDim(Node node, string medium, Section section, CPoint3d position, CVector3d dir, MxDrawVector3d direction, double scale)
        {
            MxDrawDatabase database = m_mxdraw.GetDatabase() as MxDrawDatabase;
            MxDrawBlockTableRecord space = database.CurrentSpace();
            MxDrawBlockTable bt = database.GetBlockTable();
            string guid = node.GetHashCode().ToString() + System.Environment.TickCount;
            MxDrawBlockTableRecord record_define = bt.Add("*UPipe" + guid);
            string style = m_pipes.textstyle["供回水标注"];
            double size = m_pipes.textsize["供回水标注"];
            string layer = m_pipes.layer["供回水标注"];
            string text = "DN" + Convert.ToString(section.diameter);
            string text_ = null;
            // Steam direct-buried sections show two diameters, the second taken from
            // GetSectionDiameterByDw, e.g. DN200/DN300.
            if (section.name == "蒸汽直埋" || (section.name == "直埋" && medium == "蒸汽"))
            {
                text = "DN" + Convert.ToString(section.diameter) + "/DN" 
                    + Convert.ToString(Pipes.dwgPipes.definedSections.GetSectionDiameterByDw(section));
            }
            else if (medium == "热水")
            {
                // Hot water gets one text on each side of the pipe: normally the 供 text sits on
                // the left of dir (+dir1) and the 回 text on the right; reverse swaps them.
                if (section.reverse)
                {
                    text_ = text + " 供";
                    text = text + " 回";
                }
                else
                {
                    text_ = text + " 回";
                    text = text + " 供";
                }
            }
            CPoint3d pt = CPoint3d.Origin;
            var dir1 = new CVector3d(dir);
            dir1.RotateBy(Math.PI / 2, CVector3d.ZAxis);
            double angle = dir.Angle();
            MCAD_McVerticalAlignment align = MCAD_McVerticalAlignment.mcVerticalAlignmentBottom;
            MCAD_McVerticalAlignment align_ = MCAD_McVerticalAlignment.mcVerticalAlignmentTop;
            // When the pipe direction lies roughly 90° to 270° from the frame direction, the texts
            // are turned 180° and the vertical alignments swap, so each text still extends away
            // from the pipe line.
            double anglem = direction.AngleToXyPlan(dir.GetUcs());
            if (anglem > Math.PI / 2 - 1e-6 && anglem < Math.PI * 1.5 - 1e-6)
            {
                angle = angle - Math.PI;
                align = MCAD_McVerticalAlignment.mcVerticalAlignmentTop;
                align_ = MCAD_McVerticalAlignment.mcVerticalAlignmentBottom;
            }
            // Texts sit 2 units to each side of the block origin, perpendicular to the pipe; the
            // block is inserted at the frame scale, so with scale 2 the offset becomes 4 drawing
            // units.
            CPoint3d pt1 = pt + (MxDrawVector3d)(dir1 * 2.0);
            MxDrawText text1 = record_define.AddText(pt1.x, pt1.y, text, size, angle, MCAD_McHorizontalAlignment.mcHorizontalAlignmentCenter, align);
            text1.TextStyle = style;
            text1.Height = size;
            text1.Layer = layer;
            if (text_ != null)
            {
                pt1 = pt - (MxDrawVector3d)(dir1 * 2.0);
                MxDrawText text2 = record_define.AddText(pt1.x, pt1.y, text_, size, angle, MCAD_McHorizontalAlignment.mcHorizontalAlignmentCenter, align_);
                text2.TextStyle = style;
                text2.Height = size;
                text2.Layer = layer;
            }
            // The block is inserted unrotated at the segment midpoint, with the texts carrying the
            // rotation. Its id goes into node.pipedim, which DimDirectionInFrame checks before
            // labelling a node.
            MxDrawBlockReference reference = space.InsertBlock(position.x, position.y, record_define.Name, scale, 0);
            reference.Layer = layer;
            node.pipedim.Add(new ObjectId(reference.ObjectID));
            return reference.ObjectID;
        }
    }
}
