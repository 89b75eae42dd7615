/*
 * Builds and edits the longitudinal profile of one pipe in an MxDraw CAD control. It loads node
 * and ground-line data, works out the mileage and height bounds, and draws a height grid, a table
 * of header rows, node annotations, the pipe's elevation path, crossings, branches, fittings and a
 * legend. GetX and GetY place every entity relative to org and the minimum mileage and height, so
 * a GetData overload must run before Draw. Edit commands resolve picked entities through ID maps
 * that Draw fills, change node levels or the pipe model, then call UpdateData, Erase and Draw.
 * Static cursors lay successive drawings out on a shared sheet, and a static legend record
 * collects what was drawn since the last row break.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MxDrawXLib;

using CalService;
using devDept.Geometry;
using Newtonsoft.Json;
using Public;

namespace RaldaVel
{
    /// <summary>
    /// Inherits mxdraw, curspace, SetCurrentBlock, GetBlockName and the line, text and polyline
    /// helpers used throughout from MxDrawing.
    /// </summary>
    public class ZDDrawing : MxDrawing
    {
        /// <summary>
        /// Per-drawing snapshot of legend content, copied from GlobalLegendInfo by CopyLegendInfo.
        /// DrawLegend draws nothing while it is null.
        /// </summary>
        private ZDLegendInfo legendInfo;

        /// <summary>
        /// Plan-view control. Node inserts, moves and deletions and fitting edits are applied there
        /// through Node2DEditing and Fitting2DEditing, not to this profile.
        /// </summary>
        private AxMxDrawXLib.AxMxDrawX mxPlane;
        /// <summary>
        /// Lower-left corner of the height grid in drawing units. GetX and GetY offset from it, and
        /// the header rows hang below its Y.
        /// </summary>
        private MxPoint org;
        /// <summary>
        /// Header rows keyed by name, rebuilt by DrawHeader. Each row gives the Top, Middle and
        /// Bottom Y used to place text, so every drawing step after DrawHeader and also Erase
        /// depend on it.
        /// </summary>
        private Dictionary<string, ZDItem> items;
        /// <summary>
        /// Profile nodes. In a section drawing this is a slice that starts at
        /// pipe.nodes[startNode], while pipe.nodes still holds the whole pipe.
        /// </summary>
        private List<ZDNode> nodes;
        /// <summary>
        /// Index in pipe.nodes of nodes[0]. GetNodeIndex subtracts it to turn model node numbers
        /// into slice indexes.
        /// </summary>
        private int startNode;
        /// <summary>
        /// Number of pipe nodes this drawing covers. GetNodeIndex rejects results at or beyond it.
        /// </summary>
        private int nodeCount;
        /// <summary>
        /// Crossings built from the pipe nodes' cross lists. Section drawings share the full
        /// drawing's list and filter it per node with GetNodeIndex.
        /// </summary>
        private List<ZDCrossPipe> crossPipes;
        /// <summary>
        /// Branch pipes built from the pipe nodes' child pipes. They are shared with section
        /// drawings in the same way as crossPipes.
        /// </summary>
        private List<ZDBranchPipe> branchPipes;

        /// <summary>
        /// Raw current ground line as [mileage, level] pairs from the deserialized ZDPipe, assumed
        /// sorted by mileage.
        /// </summary>
        private List<double[]> currentGroundLine;
        /// <summary>
        /// Raw design ground line, in the same [mileage, level] form as currentGroundLine.
        /// </summary>
        private List<double[]> designGroundLine;
        /// <summary>
        /// Drawing units per metre along and across the profile: 1000 times the pipes' horizontal
        /// and vertical scale.
        /// </summary>
        private double scaleX, scaleY;
        /// <summary>
        /// Bounds of the grid. GetX and GetY measure from minMileage and minHeight, and the grid's
        /// width and height are derived from the spans.
        /// </summary>
        private double minMileage, maxMileage, minHeight, maxHeight;
        private Pipes pipes;
        private Pipe pipe;
        /// <summary>
        /// Name maps shared with the pipes object. InitMxDrawStyle adds or overwrites the ZD_ keys
        /// that the drawing code reads.
        /// </summary>
        private Dictionary<string, string> layers, dimStyles, textStyles;
        /// <summary>
        /// Path of a drawing file inserted as a block. Fittings are drawn only when that insertion
        /// returns a non-zero value.
        /// </summary>
        private string fitDwg;
        /// <summary>
        /// Maps from drawn entity ObjectIDs back to the model: node index, CheckRoom and Fitting,
        /// plus Fitting back to its block ID. Draw rebuilds them on every call, and edit commands
        /// use them to resolve a picked entity.
        /// </summary>
        private Dictionary<long, int> id2NodeIndex;
        private Dictionary<long, CheckRoom> id2CheckRoom;
        private Dictionary<long, Fitting> id2Fitting;
        private Dictionary<Fitting, long> fitting2id;
        /// <summary>
        /// Check circles added by CollisionCheck. They are erased at the start of the next check.
        /// </summary>
        private List<MxDrawXLib.MxDrawCurve> collisionCircles;
        /// <summary>
        /// Plan-sketch polyline in the Sketch row, set by DrawPipeSketchTable. BreakPipe replaces
        /// it with broken segments.
        /// </summary>
        private MxDrawPolyline pipeLine;

        /// <summary>
        /// While true, Draw clears pipe.vertical and DrawAttachment stores each fitting's block ID
        /// in fit.vertical. Section drawings set it false in GetData so they do not overwrite the
        /// full drawing's IDs.
        /// </summary>
        private bool updateObjectID = true;

        private static readonly double Epsilon = 0.001;
        /// <summary>
        /// Metres added beyond a slice end when NeedExtension holds. It is also the window beyond
        /// the end nodes in which fittings are still drawn.
        /// </summary>
        private static readonly double ExtendLength = 15;
        /// <summary>
        /// TotalX and TotalY position full drawings from GetData(string). TotalXFinal and
        /// TotalYFinal position section drawings on the combined sheet. Y only decreases, so each
        /// new row sits below the previous one.
        /// </summary>
        private static double TotalX = 0;
        private static double TotalXFinal = 0;
        private static double TotalY = 0;
        private static double TotalYFinal = 0;

        /// <summary>
        /// Static accumulator of the branch kinds, crossings and fittings drawn since the last row
        /// break. Its Drawing member holds the drawing that started the current row, which later
        /// receives the snapshot.
        /// </summary>
        private static ZDLegendInfo GlobalLegendInfo = new ZDLegendInfo();

        /// <summary>
        /// Stores collaborators and sets the range to the whole pipe. nodes, the ground lines and
        /// org stay unset until a GetData overload runs.
        /// </summary>
        public ZDDrawing(AxMxDrawXLib.AxMxDrawX mxdraw
            , AxMxDrawXLib.AxMxDrawX mxPlane
            , Pipes pipes
            , Pipe pipe
            , string fitdwg)
            : base(mxdraw)
        {
            this.mxPlane = mxPlane;
            this.pipes = pipes;
            this.pipe = pipe;
            this.fitDwg = fitdwg;
            this.startNode = 0;
            // Covers every pipe node by default. The section overload of GetData narrows startNode
            // and nodeCount.
            this.nodeCount = pipe.nodes.Count;
            InitMxDrawStyle();
            SetCurrentBlock("", false);
        }

        /// <summary>
        /// Returns, in order, the level of each current-ground point whose mileage lies strictly
        /// inside the range widened by 0.1 on each side. With 100..200 it keeps 99.95 and 200.05
        /// but not 99.9. GetData takes Max and Min of the result, so at least one point must fall
        /// inside.
        /// </summary>
        List<double> GetCuttingDrawCurrentGndLine(double minMileage, double maxMileage)
        {
            List<double> newList = new List<double>();
            foreach (double[] item in currentGroundLine)
            {
                if (item[0] > minMileage - 0.1 && item[0] < maxMileage + 0.1)
                {
                    newList.Add(item[1]);
                }
            }
            return newList;
        }

        /// <summary>
        /// Same filter as GetCuttingDrawCurrentGndLine, applied to the design ground line.
        /// </summary>
        List<double> GetCuttingDrawDesignGndLine(double minMileage, double maxMileage)
        {
            List<double> newList = new List<double>();
            foreach (double[] item in designGroundLine)
            {
                if (item[0] > minMileage - 0.1 && item[0] < maxMileage + 0.1)
                {
                    newList.Add(item[1]);
                }
            }
            return newList;
        }

        /// <summary>
        /// Prepares a section drawing from nodes startNode..startNode+count-1 of a full drawing
        /// that was already loaded with the JSON overload. The ground lines, crossings and branches
        /// are shared with it. The method then computes this slice's bounds and places its origin
        /// on the shared sheet.
        /// </summary>
        public void GetData(ZDDrawing fullDrawing, int startNode, int count, bool newLine)
        {
            // The scale must be known first, because the width check and the X cursor below use
            // scaleX.
            GetScale();

            this.startNode = startNode;
            this.nodeCount = count;

            this.currentGroundLine = fullDrawing.currentGroundLine;
            this.designGroundLine = fullDrawing.designGroundLine;

            nodes = new List<ZDNode>();
            // endNode is exclusive, so startNode + count must not exceed fullDrawing.nodes.Count.
            int endNode = startNode + count;
            int i;
            for (i = startNode; i < endNode; i++)
            {
                // The ZDNode objects are shared, not copied, so level edits in either drawing are
                // visible in the other.
                this.nodes.Add(fullDrawing.nodes[i]);
            }
            this.crossPipes = fullDrawing.crossPipes;
            this.branchPipes = fullDrawing.branchPipes;
            minMileage = nodes.First().Mileage;
            maxMileage = nodes.Last().Mileage;
            // When a slice end node has a CheckRoom or a nearby fitting, the range is widened so
            // it fits: by 10 m (ExtendLength - 5) on the left and 15 m on the right. A first or
            // last slice of the pipe is never widened on its outer side.
            if (startNode > 0 && NeedExtension(pipe.nodes[startNode]))
            {
                minMileage -= (ExtendLength - 5);
            }
            if (endNode < pipe.nodes.Count && NeedExtension(pipe.nodes[endNode - 1]))
            {
                maxMileage += (ExtendLength + 0);
            }
            double maxDesignGroundLevel = fullDrawing.nodes.Select(node => node.DesignGroundLevel).Max();
            double maxBottomLevel = fullDrawing.nodes.Select(node => Math.Max(node.Sec1.BottomLevel, node.Sec2.BottomLevel)).Max();
            double minBottomLevel = fullDrawing.nodes.Select(node => Math.Min(node.Sec1.BottomLevel, node.Sec2.BottomLevel)).Min();
            // Pipe bottom bounds come from this slice's nodes only, on both Sec1 and Sec2.
            maxBottomLevel = nodes.Select(node => Math.Max(node.Sec1.BottomLevel, node.Sec2.BottomLevel)).Max();
            minBottomLevel = nodes.Select(node => Math.Min(node.Sec1.BottomLevel, node.Sec2.BottomLevel)).Min();
            // The top is the highest of the slice's pipe bottoms and both ground lines within the
            // possibly widened range.
            double maxCurrentGroundLevel = GetCuttingDrawCurrentGndLine(minMileage, maxMileage).Max();
            double maxDesignGroundLevel2 = GetCuttingDrawDesignGndLine(minMileage, maxMileage).Max();
            double maxOfMaxDesignGroundLevel1And2 = Math.Max(maxCurrentGroundLevel, maxDesignGroundLevel2);
            maxDesignGroundLevel = Math.Max(maxBottomLevel, maxOfMaxDesignGroundLevel1And2);

            // The bottom is the lowest of the slice's pipe bottoms and both ground lines, and it
            // is used only to choose the grid depth below.
            double minCurrentGroundLevel = GetCuttingDrawCurrentGndLine(minMileage, maxMileage).Min();
            double minDesignGroundLevel2 = GetCuttingDrawDesignGndLine(minMileage, maxMileage).Min();
            double minOfMinDesignGroundLevel1And2 = Math.Min(minCurrentGroundLevel, minDesignGroundLevel2);
            double minHeightFrom12 = minOfMinDesignGroundLevel1And2;
            double minHeightFrom1 = minBottomLevel;
            minBottomLevel = Math.Min(minHeightFrom1, minHeightFrom12);

            // RoundUp with step 1 always moves to the next whole metre: 52.3 becomes 53, and 52.0
            // also becomes 53.
            maxHeight = Math.Max(RoundUp(maxDesignGroundLevel, 1), RoundUp(maxBottomLevel, 1));
            // The grid is 37 m deep when the slice's level range exceeds GlobalManager.maxGC, and
            // 20 m otherwise. With levels from 40.0 to 55.4 and maxGC 10, the range is 15.4, so 37
            // steps are used.
            int steps = (maxDesignGroundLevel - minBottomLevel > Public.GlobalManager.Instance.maxGC) ? 37 : 20;
            minHeight = maxHeight - steps;

            // Both bounds move up by 3 m, so the span stays equal to steps.
            maxHeight = maxHeight + 3;
            minHeight = minHeight + 3;


            // When no new row is forced, the slice wraps to a new row once its width would push
            // the X cursor past 1000 units. At cursor 800 with a 30 m slice and scaleX 5, the
            // total is 950 and the slice stays on the row.
            if (newLine)
            {
                TotalXFinal = 0;
            }
            else
            {
                if (TotalXFinal + (maxMileage - minMileage) * scaleX > 1000)
                {
                    TotalXFinal = 0;
                    newLine = true;
                }
            }

            if (newLine)
            {
                // The row drops by 500 units plus any height beyond 20 m. A 37 m span with scaleY
                // 10 drops 500 + 170 = 670 units.
                TotalYFinal -= (500 + (maxHeight - minHeight - 20) * scaleY);
                // The previous row's first drawing snapshots and clears the global legend before
                // this drawing becomes the new row's owner.
                if (GlobalLegendInfo.Drawing != null)
                {
                    GlobalLegendInfo.Drawing.CopyLegendInfo();
                }
                GlobalLegendInfo.Drawing = this;
            }
            // The slice starts at the cursor, then the cursor advances by the slice width plus a
            // 100-unit gap.
            org = new MxPoint(TotalXFinal, TotalYFinal);
            TotalXFinal += (maxMileage - minMileage) * scaleX + 100;
            // Section drawings must not overwrite pipe.vertical or the fittings' vertical IDs,
            // which belong to the full drawing.
            updateObjectID = false;
        }

        /// <summary>
        /// Loads the full-pipe profile. The string argument is passed straight to JsonConvert as
        /// JSON text, not opened as a file. The method pairs each ZD node with the pipe node at the
        /// same index, so zdNodes must not outnumber pipe.nodes.
        /// </summary>
        public void GetData(string zdpipePath, bool newLocation = true, bool initGroundline = false)
        {
            GetScale();
            ZDPipe zdpipe = JsonConvert.DeserializeObject<ZDPipe>(zdpipePath);
            nodes = zdpipe.zdNodes;
            for (int i = 0; i < nodes.Count; ++i)
            {
                nodes[i].PipeNode = pipe.nodes[i];
            }
            nodeCount = pipe.nodes.Count;
            designGroundLine = zdpipe.DesignGroundLevels;
            currentGroundLine = zdpipe.CurrentGroundLevels;

            // CalcLevel runs before GetBranchData because that method reads
            // nodes[i].Sec1.BottomLevel, which CalcLevel recalculates.
            CalcLevel(initGroundline);
            GetCrossData();
            GetBranchData();

            minMileage = nodes.First().Mileage;
            maxMileage = nodes.Last().Mileage;
            // Here the bounds come from the whole ground lines. Both lists must be non-empty for
            // Max to succeed.
            double maxCurrentGround = currentGroundLine.Select(d => d[1]).Max();
            double maxDesignGround = designGroundLine.Select(d => d[1]).Max();
            double maxGround = Math.Max(maxCurrentGround, maxDesignGround);
            double maxBottomLevel = nodes.Select(node => Math.Max(node.Sec1.BottomLevel, node.Sec2.BottomLevel)).Max();
            double minBottomLevel = nodes.Select(node => Math.Min(node.Sec1.BottomLevel, node.Sec2.BottomLevel)).Min();
            maxHeight = Math.Max(RoundUp(maxGround, 1), RoundUp(maxBottomLevel, 1));
            // minHeight is the lower of 20 m below the top and 1 m under the bottom level rounded
            // down to 5 m. With a top of 53 and a bottom of 41.7: RoundDown gives 40, so min(33,
            // 39) = 33, the span is 20, and both bounds shift up to 56 and 36. With a bottom of
            // 28.2: min(33, 24) = 24, the span is 29, and the result is 56 and 21.
            minHeight = Math.Min(maxHeight - 20, RoundDown(minBottomLevel) - 1);
            if (maxHeight - minHeight > 20)
            {
                maxHeight = maxHeight + 3;
                minHeight = minHeight - 3;
            }
            else
            {
                maxHeight = maxHeight + 3;
                minHeight = minHeight + 3;
            }

            // A new location starts a fresh row at X 0 and lowers TotalY. Otherwise org keeps its
            // earlier value, so the drawing is rebuilt in place.
            if (newLocation)
            {
                TotalX = 0;
                TotalY -= (500 + (maxHeight - minHeight - 20) * scaleY);

                org = new MxPoint(TotalX, TotalY);
            }
            // Writes the computed levels back to the pipe model and refreshes crossings.
            UpdateData();
        }

        /// <summary>
        /// With horizonalscale 0.002, one metre of mileage spans 2 drawing units.
        /// </summary>
        private void GetScale()
        {
            scaleX = 1000 * pipes.horizonalscale;
            scaleY = 1000 * pipes.verticalscale;
        }

        /// <summary>
        /// Depth from the node's current ground to its Sec2 reference level, plus Dw. ZM and JK
        /// sections use WaiHuLevel and other sections use GouNeiLevel. Ground 50.0, reference 48.2
        /// and Dw 0.3 give 2.1.
        /// </summary>
        public double GetH(int index)
        {
            double secH = 0;
            if (nodes[index].Sec2.IsZM() || nodes[index].Sec2.IsJK())
            {
                secH = nodes[index].Sec2.WaiHuLevel;
            }
            else
            {
                secH = nodes[index].Sec2.GouNeiLevel;
            }
            return nodes[index].CurrentGroundLevel - secH + nodes[index].Dw;
        }

        /// <summary>
        /// Returns true at the first design point whose level differs from 10000 by more than
        /// Epsilon. It returns false for an empty line.
        /// </summary>
        private bool HaveSetDesignGndLine()
        {
            for (int i = 0; i < designGroundLine.Count; ++i)
            {
                if (Math.Abs(designGroundLine[i][1] - 10000) > Epsilon)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds pipe.designGndLine and pipe.currentGndLine, fills each segment's
        /// DesignGroundLevels with offsets from the segment's start node, sets each node's two
        /// ground levels according to GndLineType, and recomputes section levels and gradients.
        /// initGroundline rebuilds the per-segment lists from the raw ground data even when they
        /// already exist.
        /// </summary>
        private void CalcLevel(bool initGroundline)
        {
            // A non-zero GndLineType segments the raw design line. Type 0 segments the raw current
            // line and makes both pipe lines identical.
            if (pipe.GndLineType != 0)
            {
                pipe.designGndLine = new List<MxDrawPoint>();
                // curPoint is shared across segments, so the raw points are consumed in one
                // forward pass and must be sorted by mileage.
                int curPoint = 0;
                for (int i = 0; i < nodes.Count - 1; ++i)
                {
                    if (pipe.nodes[i].DesignGroundLevels == null || initGroundline)
                    {
                        pipe.nodes[i].DesignGroundLevels = new List<MxDrawPoint>();
                        for (; curPoint < designGroundLine.Count; ++curPoint)
                        {
                            // Points before the segment start are skipped. A point at or beyond
                            // the next node's mileage + 0.001 ends the segment. A point exactly at
                            // the next node's mileage therefore stays in this segment: nodes at 0
                            // and 50 with points at 0, 25 and 50 give offsets 0, 25 and 50, and
                            // the next segment starts after 50.
                            if (designGroundLine[curPoint][0] < nodes[i].Mileage)
                            {
                                continue;
                            }
                            if (designGroundLine[curPoint][0] >= nodes[i + 1].Mileage + 0.001)
                            {
                                break;
                            }
                            pipe.nodes[i].DesignGroundLevels.Add(new MxDrawPoint() { x = designGroundLine[curPoint][0] - nodes[i].Mileage, y = 0, z = designGroundLine[curPoint][1] });
                        }
                    }
                    // Existing per-segment lists are kept unless initGroundline is set, so earlier
                    // edits survive. The absolute line is always rebuilt from them.
                    foreach (var point in pipe.nodes[i].DesignGroundLevels)
                    {
                        pipe.designGndLine.Add(new MxDrawPoint() { x = point.x + nodes[i].Mileage, y = 0, z = point.z });
                    }
                }

                // Falls back to the raw points when a rebuild is forced or no segment produced any
                // point.
                if (initGroundline || pipe.designGndLine == null || pipe.designGndLine.Count == 0)
                {
                    pipe.designGndLine = new List<MxDrawPoint>();
                    for (int i = 0; i < designGroundLine.Count; ++i)
                    {
                        pipe.designGndLine.Add(new MxDrawPoint() { x = designGroundLine[i][0], y = 0, z = designGroundLine[i][1] });
                    }
                }

                // The current line is always a plain copy of the raw current points.
                pipe.currentGndLine = new List<MxDrawPoint>();
                for (int i = 0; i < currentGroundLine.Count; ++i)
                {
                    pipe.currentGndLine.Add(new MxDrawPoint() { x = currentGroundLine[i][0], y = 0, z = currentGroundLine[i][1] });
                }
            }
            else
            {
                // Same segmentation, taken from the current ground line, so design and current
                // lines hold the same points.
                pipe.designGndLine = new List<MxDrawPoint>();
                int curPoint = 0;
                for (int i = 0; i < nodes.Count - 1; ++i)
                {
                    if (pipe.nodes[i].DesignGroundLevels == null || initGroundline)
                    {
                        pipe.nodes[i].DesignGroundLevels = new List<MxDrawPoint>();
                        for (; curPoint < currentGroundLine.Count; ++curPoint)
                        {
                            if (currentGroundLine[curPoint][0] < nodes[i].Mileage)
                            {
                                continue;
                            }
                            if (currentGroundLine[curPoint][0] >= nodes[i + 1].Mileage + 0.001)
                            {
                                break;
                            }
                            pipe.nodes[i].DesignGroundLevels.Add(new MxDrawPoint() { x = currentGroundLine[curPoint][0] - nodes[i].Mileage, y = 0, z = currentGroundLine[curPoint][1] });
                        }
                    }
                    foreach (var point in pipe.nodes[i].DesignGroundLevels)
                    {
                        pipe.designGndLine.Add(new MxDrawPoint() { x = point.x + nodes[i].Mileage, y = 0, z = point.z });
                    }
                    pipe.currentGndLine = new List<MxDrawPoint>();
                    pipe.currentGndLine.AddRange(pipe.designGndLine);
                }

                if (initGroundline || pipe.designGndLine == null || pipe.designGndLine.Count == 0)
                {
                    pipe.designGndLine = new List<MxDrawPoint>();
                    for (int i = 0; i < currentGroundLine.Count; ++i)
                    {
                        pipe.designGndLine.Add(new MxDrawPoint() { x = currentGroundLine[i][0], y = 0, z = currentGroundLine[i][1] });
                    }
                    pipe.currentGndLine = new List<MxDrawPoint>();
                    pipe.currentGndLine.AddRange(pipe.designGndLine);
                }
            }

            // Type 0 takes both node levels from the ground net. Type 1 interpolates both along
            // the pipe lines. Types 2 and 3 interpolate the design level and take the current
            // level from the ground net. Any other type leaves both levels unchanged.
            for (int i = 0; i < nodes.Count; ++i)
            {
                ZDNode node = nodes[i];
                if (pipe.GndLineType == 0)
                {
                    node.DesignGroundLevel = node.CurrentGroundLevel = GetNodeGndLevel(pipe.nodes[i]);
                }
                else if (pipe.GndLineType == 1)
                {
                    node.DesignGroundLevel = InterpolationY(pipe.designGndLine, node.Mileage);
                    node.CurrentGroundLevel = InterpolationY(pipe.currentGndLine, node.Mileage);
                }
                else if (pipe.GndLineType == 2)
                {
                    node.DesignGroundLevel = InterpolationY(pipe.designGndLine, node.Mileage);
                    node.CurrentGroundLevel = GetNodeGndLevel(pipe.nodes[i]);
                }
                else if (pipe.GndLineType == 3)
                {
                    node.DesignGroundLevel = InterpolationY(pipe.designGndLine, node.Mileage);
                    node.CurrentGroundLevel = GetNodeGndLevel(pipe.nodes[i]);
                }
                // The first node passes null because it has no previous pipe node.
                node.CalcSectionLevel(i == 0 ? null : nodes[i - 1].PipeNode);
            }
            // The gradient runs from this node's Sec2 bottom to the next node's Sec1 bottom. A
            // bottom of 49.80 falling to 49.50 over Dist 30 gives -0.01. A Dist of 0 gives an
            // infinite or NaN gradient.
            for (int i = 0; i < nodes.Count - 1; ++i)
            {
                nodes[i].Gradient = (nodes[i + 1].Sec1.BottomLevel - nodes[i].Sec2.BottomLevel) / nodes[i].Dist;
            }
        }

        /// <summary>
        /// Projects the node's plan vertex onto the pipe's current ground net and returns the z of
        /// that point.
        /// </summary>
        private double GetNodeGndLevel(Node node)
        {
            return new GroundElevation().Get_PipeNodeVertexOnGround(StaticFunctions.GetdevDeptPoints(pipe.currentGndNetVertex), node.vertex.position).z;
        }

        /// <summary>
        /// Sign of the cross product of (start - compare) and (end - compare). With start (0,0),
        /// end (1,0) and compare (0,1), the area is 1, so a point to the left of start→end in a
        /// Y-up frame returns true. Collinear points return false.
        /// </summary>
        bool LeftOfLine(MxDrawPoint ptStart, MxDrawPoint ptEnd, MxDrawPoint ptCompare)
        {
            double area = (ptStart.x - ptCompare.x) * (ptEnd.y - ptCompare.y) - (ptStart.y - ptCompare.y) * (ptEnd.x - ptCompare.x);
            return area > 0;
        }

        /// <summary>
        /// Creates one ZDBranchPipe for every child pipe of every pipe node. It reads the child's
        /// first two nodes, so each child pipe needs at least two. Dw arrives in millimetres and is
        /// stored in metres.
        /// </summary>
        private void GetBranchData()
        {
            branchPipes = new List<ZDBranchPipe>();
            try
            {
                for (int i = 0; i < pipe.nodes.Count; ++i)
                {
                    foreach (Pipe childPipe in pipe.nodes[i].children)
                    {
                        Node childStartNode = childPipe.nodes[0];
                        Node childEndNode = childPipe.nodes[1];
                        // The side test checks the next main-pipe node against the line from the
                        // child's end to its start. At the last node it checks the previous main
                        // node and negates the result.
                        ZDBranchPipe branchPipe = new ZDBranchPipe()
                        {
                            Parallel = childPipe.branch != null,
                            Pipe = childPipe,
                            NodeNo = i,
                            Offset = childPipe.branch == null ? 0 : childPipe.branch.offset,
                            Dw = childStartNode.section.dw / 1000.0,
                            Type = "DN" + childStartNode.section.diameter.ToString(),
                            // 分支水平管中心线与主气管起点终点连线的左右
                            UpOfMainPipe = i + 1 < pipe.nodes.Count ? LeftOfLine(childEndNode.vertex.position, childStartNode.vertex.position, pipe.nodes[i + 1].vertex.position)
                                : !LeftOfLine(childEndNode.vertex.position, childStartNode.vertex.position, pipe.nodes[i - 1].vertex.position),
                        };
                        // Once the child pipe's UpdateData has written its levels, leftBottomLevel
                        // is non-zero and its rightBottomLevel is used. Otherwise the main node's
                        // Sec1 bottom serves as the branch bottom.
                        if (childStartNode.leftBottomLevel != 0)
                        {
                            branchPipe.BottomLevel = childStartNode.rightBottomLevel;
                        }
                        else
                        {
                            branchPipe.BottomLevel = nodes[i].Sec1.BottomLevel;
                        }
                        branchPipes.Add(branchPipe);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the message is shown and branches added before the failure are
                // kept.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Creates one ZDCrossPipe per cross on every pipe node. BasicSize is divided by 1000, and
        /// the plan offset is divided by the plane base scale and by 1000.
        /// </summary>
        private void GetCrossData()
        {
            crossPipes = new List<ZDCrossPipe>();
            for (int i = 0; i < pipe.nodes.Count; ++i)
            {
                foreach (Cross cross in pipe.nodes[i].crosses)
                {
                    ZDCrossPipe newCross = new ZDCrossPipe()
                    {
                        NodeNo = i,
                        Name = cross.name,
                        Type = cross.type,
                        Level = cross.elevation,
                        LevelType = cross.elevationType,
                        BasicSize = cross.basicSize / 1000, // mm
                        LevelIsTop = cross.elevationType.Contains("顶"),
                        Offset = cross.offset / Pipes.dwgPipes.planebasescale / 1000 // mm
                    };
                    // Type text with one number marks a round crossing, which gets a diameter
                    // prefix. Two numbers mark a rectangular crossing as width then height, e.g.
                    // "1200X800" becomes [1.2, 0.8].
                    newCross.Size = ParseCrossSize(newCross.Type);
                    if (newCross.Size.Count == 1)
                    {
                        newCross.Type = "Φ" + newCross.Type;
                    }
                    crossPipes.Add(newCross);
                }
            }
        }

        /// <summary>
        /// Redraws the whole profile and rebuilds the ID maps. The order matters: DrawHeader
        /// creates items, which later steps read, and DrawPipeSketchTable sets pipeLine, which
        /// BreakPipe needs.
        /// </summary>
        public void Draw(bool zoom = true)
        {
            id2NodeIndex = new Dictionary<long, int>();
            id2CheckRoom = new Dictionary<long, CheckRoom>();
            id2Fitting = new Dictionary<long, Fitting>();
            fitting2id = new Dictionary<Fitting, long>();
            collisionCircles = new List<MxDrawXLib.MxDrawCurve>();
            if (updateObjectID)
            {
                pipe.vertical.Clear();
            }
            DrawGrid();
            DrawHeader();
            DrawNode();
            DrawPipeSketchGrid();
            DrawPipeSketchTable();
            DrawCrossPipe();
            // Fittings are drawn only when the fitting drawing inserts with a non-zero return.
            if (mxdraw.InsertBlock(fitDwg, "附件") != 0)
            {
                DrawAttachment();
            }
            if (zoom)
            {
                mxdraw.ZoomAll();
            }
        }

        /// <summary>
        /// Removes everything this drawing put on the sheet. First it erases entities crossing a
        /// rectangle from org.X - 65 (the left edge of the header labels) to the grid's right edge,
        /// and from the grid top to the bottom of the Expansion row, padded by 20. Then it empties
        /// every block whose name contains this instance's hash code. items must exist, so Draw
        /// must have run.
        /// </summary>
        public void Erase()
        {
            double left = org.X - 65;
            double right = GetX(maxMileage);
            double top = GetY(maxHeight);
            double bottom = items["Expansion"].Bottom;
            double extend = 20;
            var pFirst = new MxDrawPoint() { x = left - extend, y = top + extend };
            var pSecond = new MxDrawPoint() { x = right + extend, y = bottom - extend };
            mxdraw.MakeCurrentOcx();  //将当前窗口设定为MxDraw的工作窗口
            var selSet = new MxDrawSelectionSet();
            selSet.Select(MCAD_McSelect.mcSelCrossing, pFirst, pSecond);
            for (int i = 0; i < selSet.Count; ++i)
            {
                selSet.Item(i).Erase();
            }
            var blkTable = ((MxDrawDatabase)mxdraw.GetDatabase()).GetBlockTable();
            var iterator = blkTable.NewIterator();
            while (!iterator.Done())  //迭代图块表中各个记录
            {
                var blkRecord = iterator.GetRecord() as MxDrawBlockTableRecord;  //取得当前遍历到的图块记录
                if (blkRecord.Name.Contains(GetHashCode().ToString()))
                {
                    var itr = blkRecord.NewIterator();
                    while (!itr.Done())
                    {
                        itr.GetEntity().Erase();
                        // Both iterators step with the same flags so that every record and every
                        // entity is visited once.
                        itr.Step(true, false);
                    }
                }
                iterator.Step(true, false);
            }
        }

        /// <summary>
        /// 初始化图纸的总图左下角纵坐标
        /// </summary>
        public static void InitFinalOrg()
        {
            // Starts the section sheet over at the origin, so the next section GetData begins a
            // fresh layout.
            TotalXFinal = 0;
            TotalYFinal = 0;
        }

        /// <summary>
        /// Writes the ZD_ keys into the shared pipes.layer, pipes.dimstyle and pipes.textstyle
        /// maps. All layers map to "0" except the two ground lines, and any layer missing from the
        /// table is created.
        /// </summary>
        private void InitMxDrawStyle()
        {
            layers = pipes.layer;
            layers["ZD_grid"] = "0";
            layers["ZD_ruler_line"] = "0";
            layers["ZD_ruler_num"] = "0";
            layers["ZD_header"] = "0";
            layers["ZD_node"] = "0";
            layers["ZD_currentground"] = "ZD_currentground";
            layers["ZD_designground"] = "ZD_designground";
            layers["ZD_pipe_grid"] = "0";
            layers["ZD_pipe_sketch"] = "0";
            layers["ZD_dim"] = "0";
            layers["ZD_cross_grid"] = "0";
            layers["ZD_cross_sketch"] = "0";
            layers["ZD_legend"] = "0";
            layers["ZD_Check"] = "0";

            MxDrawLayerTable lt = ((MxDrawDatabase)mxdraw.GetDatabase()).GetLayerTable();
            foreach (string key in layers.Keys)
            {
                string value = layers[key];
                if (lt.GetAt(value) == null)
                {
                    lt.Add(value);
                }
            }

            dimStyles = pipes.dimstyle;
            dimStyles["ZD_common"] = "Standard";

            // Sets two dimension variables on the Standard dim style, when that style exists,
            // before any dimension uses it.
            var ds = ((MxDrawDatabase)mxdraw.GetDatabase()).GetDimStyleTable().GetAt(dimStyles["ZD_common"]);
            if (ds != null)
            {
                ds.SetDimVarDouble(40, 7.0);
                ds.SetDimVarDouble(140, 0.3);
            }

            textStyles = pipes.textstyle;
            textStyles["ZD_common"] = "Standard";
            textStyles["ZD_ruler"] = "Standard";
            textStyles["ZD_dim"] = "Standard";
        }

        /// <summary>
        /// Pushes profile results back to the pipe model. Cover depths h1 and h2 are in
        /// millimetres: design ground 50.0, bottom 48.5 and Dw 0.3 give 1.2 m, stored as 1200.
        /// </summary>
        private void UpdateData()
        {
            for (int i = 0; i < nodes.Count; ++i)
            {
                double h1 = nodes[i].DesignGroundLevel - nodes[i].Sec1.BottomLevel - nodes[i].Sec1.Dw;
                double h2 = nodes[i].DesignGroundLevel - nodes[i].Sec2.BottomLevel - nodes[i].Sec2.Dw;
                nodes[i].PipeNode.h1 = h1 * 1000f;
                nodes[i].PipeNode.h2 = h2 * 1000f;
            }

            // Writes the bottom levels to pipe.nodes. GetBranchData of the parent drawing reads
            // these as leftBottomLevel and rightBottomLevel.
            for (int i = 0; i < nodes.Count; ++i)
            {
                pipe.nodes[i].leftBottomLevel = nodes[i].Sec1.BottomLevel;
                pipe.nodes[i].rightBottomLevel = nodes[i].Sec2.BottomLevel;
            }

            // When this pipe is a branch, the parent drawing's cached branch bottom is updated and
            // the parent is redrawn. This happens only if the level differs, and only for the
            // first matching branch.
            if (pipe.connect != null)
            {
                Pipe parentPipe = pipe.connect.parent;
                ZDDrawing parentZDDrawing = pipes.GetZDDrawingByPipe(parentPipe);
                if (parentZDDrawing != null)
                {
                    foreach (ZDBranchPipe branchPipe in parentZDDrawing.branchPipes)
                    {
                        if (branchPipe.Pipe == pipe && branchPipe.BottomLevel != nodes[0].Sec2.BottomLevel)
                        {
                            branchPipe.BottomLevel = nodes[0].Sec2.BottomLevel;
                            parentZDDrawing.Erase();
                            parentZDDrawing.Draw(false);
                            break;
                        }
                    }
                }
            }

            // Crossings are rebuilt because the crossing data may have changed since the last
            // load.
            GetCrossData();
        }

        /// <summary>
        /// Copies the global legend's fittings, crossings and branch flags into this drawing, then
        /// clears the global record for the next row.
        /// </summary>
        public void CopyLegendInfo()
        {
            legendInfo = new ZDLegendInfo();
            foreach (string fit in GlobalLegendInfo.Fit)
            {
                legendInfo.Fit.Add(fit);
            }
            foreach (string cross in GlobalLegendInfo.Cross)
            {
                legendInfo.Cross.Add(cross);
            }
            legendInfo.ParallelBranch = GlobalLegendInfo.ParallelBranch;
            legendInfo.DirectBranch = GlobalLegendInfo.DirectBranch;
            GlobalLegendInfo.Clear();
        }

        /// <summary>
        /// Draws the metre ruler to the left of the grid, its level labels and the half-metre grid.
        /// steps is half a metre in vertical drawing units: with scaleY 10 it is 5, so each ruler
        /// piece covers 10 units.
        /// </summary>
        private void DrawGrid()
        {
            SetCurrentBlock("", false);

            double steps = 0.5 * scaleY;
            double widthOfGrid = (maxMileage - minMileage) * scaleX;
            // The grid height leaves out the top metre of the span: a 23 m span gives a 22 m grid.
            double heightOfGrid = (maxHeight - minHeight - 1) * scaleY;
            double rulerLength = 1.5;
            bool evenNum = true;

            mxdraw.LayerName = layers["ZD_ruler_line"];
            mxdraw.DrawCADColorIndex = 0;
            double y = 0;
            {
                MxPoint leftTop;
                double curHeight = minHeight;
                while (y < heightOfGrid)
                {
                    // Ruler pieces alternate between a filled polyline and two outline lines, one
                    // metre each.
                    leftTop = new MxPoint(org.X - 20, org.Y + y);
                    if (evenNum)
                    {
                        DrawVerPolyLine(leftTop, rulerLength, steps * 2, rulerLength / 2);
                    }
                    else
                    {
                        DrawVerLine(leftTop, steps * 2, 0);
                        DrawVerLine(leftTop, steps * 2, rulerLength);
                    }
                    y += steps * 2;
                    evenNum = !evenNum;
                    curHeight += 1;
                }
            }

            mxdraw.LayerName = layers["ZD_ruler_num"];
            mxdraw.DrawCADColorIndex = 4;
            mxdraw.TextStyle = textStyles["ZD_ruler"];
            y = 0;
            {
                double curHeight = minHeight;
                MxPoint leftTop;
                // Labels use <= so the top edge also gets a value. The labels start at minHeight
                // and count up by 1 m.
                while (y <= heightOfGrid)
                {
                    leftTop = new MxPoint(org.X - 20, org.Y + y);
                    DrawHorText(leftTop, curHeight.ToString("0.00"), 3, Hor.LEFT, Ver.TOP, 0.7);
                    y += steps * 2;
                    curHeight += 1;
                }
            }
            MxPoint leftBottom = new MxPoint(org.X, org.Y);

            mxdraw.LayerName = layers["ZD_grid"];
            mxdraw.DrawCADColorIndex = 15;
            // Horizontal lines every half metre span the full slice width.
            for (y = 0; y <= heightOfGrid; y += steps)
            {
                DrawHorLine(leftBottom, widthOfGrid, y);
            }
            // Vertical lines reuse the same steps spacing in drawing units, starting one step to
            // the right of org.
            for (double x = steps; x < widthOfGrid; x += steps)
            {
                DrawVerLine(leftBottom, heightOfGrid, x);
            }
            mxdraw.DrawCADColorIndex = 0;
        }

        /// <summary>
        /// Builds the header table below org. Each name becomes a ZDItem with a top Y and a row
        /// height, and the heights add up to 205 units. The label column runs from 45 to 5 units
        /// left of org.X - 20, that is from org.X - 65 to org.X - 25.
        /// </summary>
        private void DrawHeader()
        {
            var names = new List<string>() {
                "DesignGroundLevel", "CurrentGroundLevel", "Pile", "Mileage", "Sketch",
                "Dist", "Gradient", "WorkLevel", "WaiHuLevel",
                "GouNeiLevel", "ZhiJiaLevel", "Section", "Expansion"};
            var steps = new List<double>() { 15, 15, 15, 15, 35, 15, 15, 15, 15, 15, 15, 10, 10 };
            items = new Dictionary<string, ZDItem>();
            mxdraw.TextStyle = textStyles["ZD_common"];
            mxdraw.LayerName = layers["ZD_header"];
            MxPoint leftTop = new MxPoint(org.X - 20, org.Y);
            double left = -45;
            double middle = -5;
            double x1 = leftTop.X + left;
            double x2 = leftTop.X + middle;
            double textPos = (x1 + x2) / 2;
            double widthOfHeader = (maxMileage - minMileage) * scaleX + 20;
            double curHeight = 0;

            // Label-column lines go into the "header" block. Row lines across the slice width are
            // drawn outside that block.
            SetCurrentBlock("header", false);
            DrawHorLine(leftTop, left, curHeight);
            DrawHorLine(leftTop, 20, curHeight);
            for (int i = 0; i < names.Count; ++i)
            {
                // Each row records its top, then curHeight moves down by the row height. The next
                // row therefore starts where this one ends.
                items[names[i]] = new ZDItem(leftTop.Y + curHeight, steps[i]);

                curHeight -= steps[i];
                SetCurrentBlock("header", false);
                DrawHorLine(leftTop, left, curHeight);
                SetCurrentBlock("", false);
                DrawHorLine(leftTop, widthOfHeader, curHeight);
            }
            SetCurrentBlock("header", false);
            DrawVerLine(leftTop, curHeight, 0);
            DrawVerLine(leftTop, curHeight, middle);
            DrawVerLine(leftTop, curHeight, left);

            DrawHorText(new MxPoint(textPos, items["DesignGroundLevel"].Middle), "设 计 地 面 高", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            DrawHorText(new MxPoint(textPos, items["CurrentGroundLevel"].Middle), "现 状 地 面 高", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            DrawHorText(new MxPoint(textPos, items["Pile"].Middle), "桩          号", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            DrawHorText(new MxPoint(textPos, items["Mileage"].Middle), "里          程", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            DrawHorText(new MxPoint(textPos, items["Sketch"].Middle), "平 面 示 意 图", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            DrawHorText(new MxPoint(textPos, items["Dist"].Middle), "节点编号及距离", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            // A diagonal splits the Gradient row label into gradient (upper) and distance (lower).
            // DrawNode repeats this pattern for each segment.
            DrawLine(x1, items["Gradient"].Bottom, x2, items["Gradient"].Top);
            DrawHorText(new MxPoint(textPos, items["Gradient"].Top), "坡 度  ", 6, Hor.LEFT, Ver.BOTTOM, 0.7);
            DrawHorText(new MxPoint(textPos, items["Gradient"].Bottom), "  距 离", 6, Hor.RIGHT, Ver.TOP, 0.7);
            DrawHorText(new MxPoint(textPos, items["WorkLevel"].Middle), "工作管管底高程", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            DrawHorText(new MxPoint(textPos, items["WaiHuLevel"].Middle), "外护管管底高程", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            DrawHorText(new MxPoint(textPos, items["GouNeiLevel"].Middle), "沟 内 底 高 程", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            DrawHorText(new MxPoint(textPos, items["ZhiJiaLevel"].Middle), "支 架 顶 高 程", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            DrawHorText(new MxPoint(textPos, items["Section"].Middle), "管 道 横 断 面", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            DrawHorText(new MxPoint(textPos, items["Expansion"].Middle), "伸 缩 缝 位 置", 6, Hor.MIDDLE, Ver.MIDDLE, 0.7);

            SetCurrentBlock("", false);
            // The block contents already use absolute coordinates, so the block is inserted at 0,0
            // with scale 1.
            MxDrawBlockReference blkRef = curspace.InsertBlock(0, 0, GetBlockName("header"), 1, 0);
            blkRef.Layer = layers["ZD_header"];
        }

        /// <summary>
        /// Writes every node's column: ground levels, pile, mileage, numbered circle, work and
        /// bottom levels, and support level. For each segment it also writes the sketch type,
        /// distance and gradient. Each node's annotations go into their own block, registered in
        /// id2NodeIndex so that edit commands can find the node from a pick.
        /// </summary>
        private void DrawNode()
        {
            // Piles are renamed before their names are read below.
            ToolPipePileDim.RenamePile();  // 重设桩号
            for (int i = 0; i < nodes.Count; ++i)
            {
                double x = GetX(nodes[i].Mileage);
                double y;
                string blkRefName, blkName;

                blkName = "node2" + nodes[i].No;
                // 设计地面高
                y = items["DesignGroundLevel"].Middle;
                // The design level row is filled only when the design ground is worth showing, per
                // NeedShowPlaneGndLine.
                if (NeedShowPlaneGndLine())
                {
                    mxdraw.LayerName = layers["ZD_designground"];
                    mxdraw.DrawCADColorIndex = 7;
                    DrawVerText(new MxPoint(x, y), nodes[i].DesignGroundLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                }
                mxdraw.TextStyle = textStyles["ZD_common"];
                mxdraw.LayerName = layers["ZD_node"];
                // 现状地面高程
                y = items["CurrentGroundLevel"].Middle;
                // Types 0, 2 and 3 show the current level; type 1 does not.
                if (pipe.GndLineType == 0 || pipe.GndLineType == 2 || pipe.GndLineType == 3)
                {
                    DrawVerText(new MxPoint(x, y), nodes[i].CurrentGroundLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                }
                // 桩号
                if (nodes[i].PipeNode.pile != null && nodes[i].PipeNode.pile.name != "")
                {
                    y = items["Pile"].Middle;
                    DrawVerText(new MxPoint(x, y), "R" + nodes[i].PipeNode.pile.name, 3, Hor.MIDDLE, Ver.TOP);
                }

                // 里程
                y = items["Mileage"].Middle;
                DrawVerText(new MxPoint(x, y), nodes[i].Mileage.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);

                SetCurrentBlock("", false);

                if (i < nodes.Count - 1)
                {
                    // 节点两侧桩号
                    int pileIndex = 0;
                    // Intermediate piles along the segment each get their own block with ground
                    // levels, name, mileage and a vertical tick.
                    foreach (Pile pile in nodes[i].PipeNode.piles)
                    {
                        pileIndex++;
                        //判断两侧桩号是否重合
                        bool noneedShowLeft = false;
                        // A pile whose offset equals the segment length sits on the next node, so
                        // only its name is written.
                        if (Math.Abs(pile.offset - nodes[i + 1].Mileage + nodes[i].Mileage) < Epsilon)
                        {
                            noneedShowLeft = true;
                        }
                        string pileBlkName = "pile" + nodes[i].No + pileIndex.ToString();
                        SetCurrentBlock(pileBlkName, false);

                        double pileX = GetX(nodes[i].Mileage) + pile.offset * scaleX;
                        y = items["DesignGroundLevel"].Middle;
                        if (pipe.GndLineType == 1 || pipe.GndLineType == 2 || pipe.GndLineType == 3)  // 设计地面高
                        {
                            if (!noneedShowLeft)
                            {
                                double firstGroundLevel = nodes[i].DesignGroundLevel;
                                double secondGroundLevel = nodes[i + 1].DesignGroundLevel;
                                // Linear interpolation between the two node design levels: 50.0
                                // and 52.0 over 40 m at offset 10 give 50.5.
                                double curGroundLevel = firstGroundLevel + (secondGroundLevel - firstGroundLevel) * pile.offset / (nodes[i + 1].Mileage - nodes[i].Mileage);
                                DrawVerText(new MxPoint(pileX, y), curGroundLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                            }
                        }
                        y = items["CurrentGroundLevel"].Middle;
                        if (pipe.GndLineType == 0 || pipe.GndLineType == 2) // 现状地面高
                        {
                            // Finds the first current-ground point beyond the pile and clamps the
                            // index to 1..Count-1. The value outside the line's ends is
                            // extrapolated from the end pair, and the line needs at least two
                            // points.
                            double curMilege = nodes[i].Mileage + pile.offset;
                            int ptIndex = 0;
                            for (ptIndex = 0; ptIndex < pipe.currentGndLine.Count; ptIndex++)
                            {
                                if (pipe.currentGndLine[ptIndex].x > curMilege)
                                {
                                    break;
                                }
                            }
                            ptIndex = Math.Max(1, Math.Min(ptIndex, pipe.currentGndLine.Count - 1));
                            double curCurrentGroundLevel = 0;
                            double prevGroundLevel = pipe.currentGndLine[ptIndex - 1].z;
                            double nextGroundLevel = pipe.currentGndLine[ptIndex].z;
                            curCurrentGroundLevel = prevGroundLevel + (nextGroundLevel - prevGroundLevel) * (curMilege - pipe.currentGndLine[ptIndex - 1].x) / (pipe.currentGndLine[ptIndex].x - pipe.currentGndLine[ptIndex - 1].x);
                            if (!noneedShowLeft)
                            {
                                DrawVerText(new MxPoint(pileX, y), curCurrentGroundLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                            }
                        }
                        y = items["Pile"].Middle;  //桩号
                        DrawVerText(new MxPoint(pileX, y), "R" + pile.name, 3, Hor.MIDDLE, Ver.TOP);
                        y = items["Mileage"].Middle;  //里程
                        if (!noneedShowLeft)
                        {
                            DrawVerText(new MxPoint(pileX, y), (nodes[i].Mileage + pile.offset).ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                        }
                        DrawLine(pileX, items["DesignGroundLevel"].Top, pileX, items["Mileage"].Bottom);

                        SetCurrentBlock("", false);
                        curspace.InsertBlock(0, 0, GetBlockName(pileBlkName), 1, 0);
                    }
                }
                // 节点编号
                y = items["Dist"].Middle;
                // The node number is redrawn narrower (width factor 0.7, then 0.6) and finally
                // smaller (height 2.5) until it fits inside the circle's 5-unit diameter.
                var radius = 2.5;
                mxdraw.DrawCircle(x, y, radius);
                SetCurrentBlock(blkName, false);
                MxDrawText noText = DrawHorText(new MxPoint(x, y), nodes[i].No, 3, Hor.MIDDLE, Ver.MIDDLE, 0.7);
                noText.GetBoundingBox(out MxDrawPoint minPoint, out MxDrawPoint maxPoint);
                if (maxPoint.x - minPoint.x > 2 * radius)
                {
                    noText.Erase();
                    noText = DrawHorText(new MxPoint(x, y), nodes[i].No, 3, Hor.MIDDLE, Ver.MIDDLE, 0.6);
                    noText.GetBoundingBox(out minPoint, out maxPoint);
                    if (maxPoint.x - minPoint.x > 2 * radius)
                    {
                        noText.Erase();
                        noText = DrawHorText(new MxPoint(x, y), nodes[i].No, 2.5, Hor.MIDDLE, Ver.MIDDLE, 0.6);
                    }
                }

                // 设计标高
                bool needUseParentLevel = i == 0 && pipe.connect != null;
                // The first node of a branch takes its levels from the parent drawing's node whose
                // PipeNode is pipe.connect, using the lower of that node's two levels. This
                // applies only when exactly one such node exists, and it also overwrites this
                // node's Sec1 levels.
                ZDNode parentDrawingPipeLastNode = null;
                if (needUseParentLevel)
                {
                    ZDDrawing parent = pipes.GetZDDrawingByPipe(pipe.connect.parent);
                    if (parent != null)
                    {
                        var parentPipeLastZDNodeList = parent.nodes.Where(item => item.PipeNode == pipe.connect).ToList();
                        if (parentPipeLastZDNodeList.Count == 1)
                        {
                            parentDrawingPipeLastNode = parentPipeLastZDNodeList[0];
                        }
                    }
                    if (parentDrawingPipeLastNode == null)
                    {
                        needUseParentLevel = false;
                    }
                }
                y = items["WorkLevel"].Middle;
                double workLevel = nodes[i].Sec1.WorkLevel;
                if (needUseParentLevel)
                {
                    workLevel = Math.Min(parentDrawingPipeLastNode.Sec1.WorkLevel, parentDrawingPipeLastNode.Sec2.WorkLevel);
                }
                DrawVerText(new MxPoint(x, y), workLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                DrawVerText(new MxPoint(x, y), nodes[i].Sec2.WorkLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.BOTTOM);
                // ZM and JK sections write their bottom level in the WaiHuLevel row and other
                // sections in the GouNeiLevel row. The left side goes above the row's middle and
                // the right side below it.
                if (nodes[i].Sec1.IsZM() || nodes[i].Sec1.IsJK())
                {
                    blkRefName = "WaiHuLevel";
                }
                else
                {
                    blkRefName = "GouNeiLevel";
                }
                y = items[blkRefName].Middle;
                double bottomLevel = nodes[i].Sec1.BottomLevel;
                if (needUseParentLevel)
                {
                    bottomLevel = Math.Min(parentDrawingPipeLastNode.Sec1.BottomLevel, parentDrawingPipeLastNode.Sec2.BottomLevel);
                    nodes[i].Sec1.BottomLevel =
                    Math.Min(parentDrawingPipeLastNode.Sec1.BottomLevel, parentDrawingPipeLastNode.Sec2.BottomLevel);
                    nodes[i].Sec1.WorkLevel =
                    Math.Min(parentDrawingPipeLastNode.Sec1.WorkLevel, parentDrawingPipeLastNode.Sec2.WorkLevel);
                }
                DrawVerText(new MxPoint(x, y), bottomLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                if (nodes[i].Sec2.IsZM() || nodes[i].Sec2.IsJK())
                {
                    blkRefName = "WaiHuLevel";
                }
                else
                {
                    blkRefName = "GouNeiLevel";
                }
                y = items[blkRefName].Middle;
                DrawVerText(new MxPoint(x, y), nodes[i].Sec2.BottomLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.BOTTOM);
                y = items["ZhiJiaLevel"].Middle;
                // Support levels exist only for JK sections.
                if (nodes[i].Sec1.IsJK())
                {
                    DrawVerText(new MxPoint(x, y), nodes[i].Sec1.ZhiJiaLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                }
                if (nodes[i].Sec2.IsJK())
                {
                    DrawVerText(new MxPoint(x, y), nodes[i].Sec2.ZhiJiaLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.BOTTOM);
                }
                if (i < nodes.Count - 1)
                {
                    // 平面示意图各个节点间的IJK
                    double x0 = GetX(nodes[i].Mileage);
                    // The sketch type sits midway along the segment, in the upper half of the
                    // Sketch row.
                    double x2 = GetX(nodes[i + 1].Mileage);
                    double x1 = (x0 + x2) / 2;
                    y = (items["Sketch"].Top + items["Sketch"].Middle) / 2;
                    DrawHorText(new MxPoint(x1, y), nodes[i].Type, 3, Hor.MIDDLE, Ver.MIDDLE, 0.7);

                    // 节点间距离
                    y = items["Dist"].Middle;
                    // When intermediate supports exist, the total distance moves to the top of the
                    // Dist row, because DrawNodeZJ writes the sub-distances at its middle.
                    if (nodes[i].PipeNode.JKZJoffset.Count > 0)
                    {
                        y = items["Dist"].Top;
                        DrawHorText(new MxPoint(x1, y), nodes[i].Dist.ToString("0.000"), 3, Hor.MIDDLE, Ver.BOTTOM, 0.7);
                    }
                    else
                    {
                        DrawHorText(new MxPoint(x1, y), nodes[i].Dist.ToString("0.000"), 3, Hor.MIDDLE, Ver.MIDDLE, 0.7);
                    }
                    
                    // 管段坡度及距离
                    double y0 = items["Gradient"].Bottom;
                    // The Gradient row shows the magnitude in per-mille above the line and the
                    // distance below it. The line rises left to right for a positive gradient.
                    double y2 = items["Gradient"].Top;
                    DrawHorText(new MxPoint(x1, y2), (Math.Abs(nodes[i].Gradient) * 1000).ToString("0.000") + "‰", 3, Hor.LEFT, Ver.BOTTOM, 0.7);
                    DrawHorText(new MxPoint(x1, y0), nodes[i].Dist.ToString("0.000"), 3, Hor.RIGHT, Ver.TOP, 0.7);
                    // A zero gradient draws a flat line at mid-row. A negative gradient swaps the
                    // ends so the line falls.
                    if (nodes[i].Gradient == 0)
                    {
                        y0 = y2 = items["Gradient"].Middle;
                    }
                    else if (nodes[i].Gradient < 0)
                    {
                        this.Swap(ref x0, ref x2);
                    }
                    SetCurrentBlock("", false);
                    DrawLine(x0, y0, x2, y2);
                }
                SetCurrentBlock("", false);
                // Vertical guides run from the lower pipe bottom down to the number circle, and
                // from the ZhiJia row bottom up to it. The last node extends to the Expansion row
                // bottom.
                y = GetY(Math.Min(nodes[i].Sec1.BottomLevel, nodes[i].Sec2.BottomLevel));
                DrawLine(x, y, x, items["Dist"].Middle + radius);
                double endY = items["ZhiJiaLevel"].Bottom;
                if (i == nodes.Count - 1)
                {
                    endY = items["Expansion"].Bottom;
                }
                DrawLine(x, endY, x, items["Dist"].Middle - radius);
                // The node block ID maps back to slice index i for later edits.
                MxDrawBlockReference blkRef = curspace.InsertBlock(0, 0, GetBlockName(blkName), 1, 0);
                blkRef.Layer = layers["ZD_node"];
                AddId2Pipe(blkRef.ObjectID);
                id2NodeIndex[blkRef.ObjectID] = i;

                if (i < nodes.Count - 1)
                {
                    DrawNodeZJ(nodes[i], nodes[i + 1]);
                }
            }
        }

        /// <summary>
        /// Draws intermediate supports at cumulative offsets from the node. Each support gets its
        /// mileage, a "k/No" circle, interpolated work, bottom and support levels, the sub-distance
        /// from the previous offset, and a magenta marker under the pipe. Offsets 6 and 12 on a 20
        /// m segment label 6.0 and 6.0, and the remainder after the last support is 8.000.
        /// </summary>
        private void DrawNodeZJ(ZDNode node, ZDNode nextNode)
        {
            var offsets = node.PipeNode.JKZJoffset;
            for (int i = 0; i < offsets.Count; ++i)
            {
                double offset = offsets[i];
                double x = GetX(node.Mileage + offset);
                var y = items["Mileage"].Middle;
                DrawVerText(new MxPoint(x, y), (node.Mileage + offset).ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                y = items["Dist"].Middle;
                var radius = 2.5;
                mxdraw.DrawCircle(x, y, radius);
                DrawHorText(new MxPoint(x, y), $"{i + 1}/{node.No}", 3, Hor.MIDDLE, Ver.MIDDLE, 0.7);
                y = items["WorkLevel"].Middle;
                // Interpolates between Sec2 of this node at 0 and Sec1 of the next node at Dist.
                // Work levels of 48.0 and 47.6 over 20 m at offset 5 give 47.9.
                double curLevel = InterpolationY(0, node.Sec2.WorkLevel, node.Dist, nextNode.Sec1.WorkLevel, offset);
                DrawVerText(new MxPoint(x, y), curLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                y = items["WaiHuLevel"].Middle;
                curLevel = InterpolationY(0, node.Sec2.BottomLevel, node.Dist, nextNode.Sec1.BottomLevel, offset);
                DrawVerText(new MxPoint(x, y), curLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                y = items["ZhiJiaLevel"].Middle;
                curLevel = InterpolationY(0, node.Sec2.ZhiJiaLevel, node.Dist, nextNode.Sec1.ZhiJiaLevel, offset);
                DrawVerText(new MxPoint(x, y), curLevel.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);
                y = (items["Dist"].Middle + items["Dist"].Top) / 2;
                var offsetX = GetX(node.Mileage + (i == 0 ? 0 : offsets[i - 1]));
                double curMidX = (offsetX + x) / 2;
                // The sub-distance is recovered from drawing units by dividing by scaleX.
                DrawHorText(new MxPoint(curMidX, y), ((x - offsetX) / scaleX).ToString("0.0"), 3, Hor.MIDDLE, Ver.MIDDLE, 0.7);
                if (i == offsets.Count - 1)
                {
                    var nextX = GetX(nextNode.Mileage);
                    curMidX = (x + nextX) / 2;
                    y = items["Dist"].Middle;
                    DrawHorText(new MxPoint(curMidX, y), (node.Dist - offset).ToString("0.000"), 3, Hor.MIDDLE, Ver.MIDDLE, 0.7);
                }
                curLevel = InterpolationY(0, node.Sec2.BottomLevel, node.Dist, nextNode.Sec1.BottomLevel, offset);
                y = GetY(curLevel);
                // The marker hangs 1 unit below the interpolated pipe bottom, and its leader runs
                // 4 more units down.
                var ptJK = DrawPolyLine(x - 1.5, y - 1, x + 1.5, y - 1, 0.5);
                ptJK.colorIndex = MCAD_COLOR.mcMagenta;
                var ptJKLeader = DrawPolyLine(x, y - 1, x, y - 5, 0.5);
                ptJKLeader.colorIndex = MCAD_COLOR.mcMagenta;
                y -= 5;
                DrawLine(x, y, x, items["Dist"].Middle + radius);
                DrawLine(x, items["ZhiJiaLevel"].Bottom, x, items["Dist"].Middle - radius);
                y = items["Sketch"].Middle;
                var sz = 2.0;
                mxdraw.DrawCADColorIndex = 4;
                DrawLine(x - sz, y + sz, x + sz, y + sz);
                DrawLine(x - sz, y - sz, x + sz, y - sz);
                mxdraw.DrawCADColorIndex = 3;
                DrawLine(x, y - sz, x - sz, y - sz * 3);
                DrawLine(x, y - sz, x + sz, y - sz * 3);
                DrawLine(x - sz, y - sz * 3, x + sz, y - sz * 3);
                mxdraw.DrawCADColorIndex = 0;
            }
        }

        /// <summary>
        /// Type 1 always shows the design ground. Type 2 shows it only when some node's design and
        /// current levels differ by more than 0.001. All other types return false.
        /// </summary>
        private bool NeedShowPlaneGndLine()
        {
            if (pipe.GndLineType == 1)
            {
                return true;
            }
            if (pipe.GndLineType == 2)
            {
                foreach (var node in nodes)
                {
                    if (!MathX.IsEqual(node.DesignGroundLevel, node.CurrentGroundLevel, 0.001))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Draws both ground lines, clipped to 5 m beyond the slice, and the pipe's bottom (xzPath)
        /// and top (xzSketch) polylines. It then collects branch and CheckRoom openings and passes
        /// them to SplitPline together with the matching polyline.
        /// </summary>
        private void DrawPipeSketchGrid()
        {
            mxdraw.TextStyle = textStyles["ZD_common"];

            double DeleteExceedHorizonalLevel = 5;

            MxDrawPoints xz = new MxDrawPointsClass();
            for (int i = 0; i < pipe.currentGndLine.Count; ++i)
            {
                double x = pipe.currentGndLine[i].x;
                if (x < minMileage - DeleteExceedHorizonalLevel || x > maxMileage + DeleteExceedHorizonalLevel)
                {
                    continue;
                }
                xz.Add(GetX(x), GetY(pipe.currentGndLine[i].z), 0);
            }
            MxDrawPolyline ptCurrentGround = curspace.AddPolyline2(xz, 0);
            ptCurrentGround.Layer = layers["ZD_currentground"];
            ptCurrentGround.colorIndex = MCAD_COLOR.mcGreen;
            AddId2Pipe(ptCurrentGround.ObjectID);

            xz = new MxDrawPointsClass();
            for (int i = 0; i < pipe.designGndLine.Count; i++)
            {
                double x = pipe.designGndLine[i].x;
                if (x < minMileage - DeleteExceedHorizonalLevel || x > maxMileage + DeleteExceedHorizonalLevel)
                {
                    continue;
                }
                xz.Add(GetX(x), GetY(pipe.designGndLine[i].z), 0);
            }
            MxDrawPolyline blackGndLine = curspace.AddPolyline2(xz, 0);
            blackGndLine.Layer = layers["ZD_designground"];
            blackGndLine.colorIndex = MCAD_COLOR.mcCyan;
            if (NeedShowPlaneGndLine())
            {
                blackGndLine.Visible = true;
            }
            else
            {
                blackGndLine.Visible = false;
            }
            // Ground lines are registered to the pipe, so a pick on them resolves to this pipe.
            AddId2Pipe(blackGndLine.ObjectID);

            var xzPath = new MxDrawPointsClass();
            var xzSketch = new MxDrawPointsClass();
            for (int i = 0; i < nodes.Count; ++i)
            {
                var node = nodes[i];
                double midX = GetX(node.Mileage);
                bool needDrawLeader = i > 0 && i < nodes.Count - 1;
                // At interior nodes, bLine means the incoming band (Sec1 bottom plus the previous
                // Dw) and the outgoing band (Sec2 bottom plus Dw) do not touch. The drop is then
                // drawn as a step VerticalDiameter wide. bSketch means the bands touch but the
                // diameter or the bottom changes, which gives a vertical jump at the node.
                // Otherwise the node adds one vertex to each line.
                bool bLine = needDrawLeader && IsOverlap(node.Sec1.BottomLevel, node.Sec1.BottomLevel + nodes[i - 1].Dw, node.Sec2.BottomLevel, node.Sec2.BottomLevel + node.Dw, 0) == 0;
                bool bLeft = bLine && node.Sec1.BottomLevel > node.Sec2.BottomLevel;
                bool bSketch = needDrawLeader && !bLine && (nodes[i - 1].Dw != node.Dw || node.Sec1.BottomLevel != node.Sec2.BottomLevel);
                if (bLine || bSketch)
                {
                    double secH1 = GetY(node.Sec1.BottomLevel);
                    double secH2 = GetY(node.Sec2.BottomLevel);
                    double preSecH = GetY(node.Sec1.BottomLevel + nodes[i - 1].Dw);
                    double nextSecH = GetY(node.Sec2.BottomLevel + node.Dw);
                    if (bLine)
                    {
                        // A zero VerticalDiameter falls back to a one-metre step.
                        double lineWidth = node.VerticalDiameter * scaleX;
                        if (lineWidth == 0) lineWidth = scaleX;
                        var x = midX - lineWidth / 2;
                        var x2 = midX + lineWidth / 2;
                        // When the incoming side is higher, the top line jumps on the right of the
                        // node and the bottom line on the left. Otherwise the sides swap.
                        if (bLeft)
                        {
                            xzSketch.Add(x2, preSecH, 0);
                            xzSketch.Add(x2, nextSecH, 0);
                            xzPath.Add(x, secH1, 0);
                            xzPath.Add(x, secH2, 0);
                        }
                        else
                        {
                            xzSketch.Add(x, preSecH, 0);
                            xzSketch.Add(x, nextSecH, 0);
                            xzPath.Add(x2, secH1, 0);
                            xzPath.Add(x2, secH2, 0);
                        }
                    }
                    else if (bSketch)
                    {
                        xzSketch.Add(midX, preSecH, 0);
                        xzSketch.Add(midX, nextSecH, 0);
                        xzPath.Add(midX, secH1, 0);
                        xzPath.Add(midX, secH2, 0);
                    }
                }
                else
                {
                    // The first node has no incoming pipe, so it uses Sec2 and its own Dw.
                    double secH = GetY(i == 0 ? node.Sec2.BottomLevel : node.Sec1.BottomLevel);
                    double preSecH = GetY(i == 0 ? node.Sec2.BottomLevel + node.Dw : node.Sec1.BottomLevel + nodes[i - 1].Dw);
                    xzSketch.Add(midX, preSecH, 0);
                    xzPath.Add(midX, secH, 0);
                }
            }
            MxDrawPolyline pathLine = curspace.AddPolyline2(xzSketch, 0);
            pathLine.Layer = layers["ZD_pipe_grid"];
            pathLine.colorIndex = MCAD_COLOR.mcRed;
            MxDrawPolyline pathPipe = curspace.AddPolyline2(xzPath, 0);
            pathPipe.Layer = layers["ZD_pipe_grid"];
            pathPipe.colorIndex = MCAD_COLOR.mcRed;

            // Openings are [x1, y1, x2, y2] in drawing units. Top openings apply to the pipe-top
            // line and bottom openings to the pipe-bottom line.
            var breakPointsTop = new List<double[]>();
            var breakPointsBottom = new List<double[]>();
            DrawBranchPipeGrid(breakPointsTop, breakPointsBottom);
            DrawCheckRoomGrid(breakPointsTop, breakPointsBottom);

            mxdraw.LayerName = layers["ZD_pipe_grid"];
            mxdraw.DrawCADColorIndex = 1;
            SplitPline(pathLine, breakPointsTop);
            SplitPline(pathPipe, breakPointsBottom);
        }

        /// <summary>
        /// Draws each branch's connection in the elevation view and adds its opening to the top
        /// list when the branch bottom is above the main pipe, or to the bottom list otherwise.
        /// Branches outside the slice, pointing past its ends, or at nodes with CheckRooms are
        /// skipped, because DrawCheckRoomGrid covers those nodes.
        /// </summary>
        private void DrawBranchPipeGrid(List<double[]> breakPointsTop, List<double[]> breakPointsBottom)
        {
            foreach (ZDBranchPipe branchPipe in branchPipes)
            {
                int idx = GetNodeIndex(branchPipe.NodeNo);
                if (idx < 0)
                {
                    continue;
                }
                if (idx == 0 && branchPipe.Offset < 0)
                {
                    continue;
                }
                if (idx == nodes.Count - 1 && branchPipe.Offset > 0)
                {
                    continue;
                }
                if (nodes[idx].PipeNode.checkrooms.Count > 0)
                {
                    continue;
                }

                double x1 = 0;
                double y1 = 0;
                double x2 = 0;
                double y2 = 0;
                bool up;
                // A parallel branch leaves Offset along the segment: toward the next node when
                // Offset is positive, and toward the previous node otherwise. The main pipe's edge
                // is interpolated at the branch's two sides.
                if (branchPipe.Parallel)
                {
                    bool isM = branchPipe.Offset > 0;
                    ZDNode curNode, nextNode;
                    double curSecH, nextSecH, dw;
                    if (isM)
                    {
                        curNode = nodes[idx];
                        nextNode = nodes[idx + 1];
                        curSecH = curNode.Sec2.BottomLevel;
                        nextSecH = nextNode.Sec1.BottomLevel;
                        dw = curNode.Dw;
                    }
                    else
                    {
                        curNode = nodes[idx];
                        nextNode = nodes[idx - 1];
                        curSecH = curNode.Sec1.BottomLevel;
                        nextSecH = nextNode.Sec2.BottomLevel;
                        dw = nextNode.Dw;
                    }
                    up = branchPipe.BottomLevel > curSecH;

                    double x0 = GetX(curNode.Mileage);
                    double x3 = GetX(nextNode.Mileage);
                    double y0 = GetY(curSecH + (up ? dw : 0));
                    double y3 = GetY(nextSecH + (up ? dw : 0));

                    double curM = nodes[idx].Mileage + branchPipe.Offset;
                    x1 = GetX(curM - branchPipe.Dw / 2);
                    y1 = InterpolationY(x0, y0, x3, y3, x1);
                    x2 = GetX(curM + branchPipe.Dw / 2);
                    y2 = InterpolationY(x0, y0, x3, y3, x2);

                    y0 = GetY(branchPipe.BottomLevel);
                    y3 = GetY(branchPipe.BottomLevel + branchPipe.Dw);
                    if (!up)
                    {
                        // After the swap, y0 is the branch face nearer the main pipe and y3 the
                        // far face.
                        this.Swap(ref y3, ref y0);
                    }

                    var ptLine = new MxDrawPointsClass();
                    if (isM)
                    {
                        ptLine.Add(x1, y1, 0);
                        ptLine.Add(x1, y0, 0);
                        ptLine.Add(x0, y0, 0);
                        ptLine.Add(x0, y3, 0);
                        ptLine.Add(x2, y3, 0);
                        ptLine.Add(x2, y2, 0);
                    }
                    else
                    {
                        ptLine.Add(x1, y1, 0);
                        ptLine.Add(x1, y3, 0);
                        ptLine.Add(x0, y3, 0);
                        ptLine.Add(x0, y0, 0);
                        ptLine.Add(x2, y0, 0);
                        ptLine.Add(x2, y2, 0);
                    }
                    MxDrawPolyline branchPipeLine = curspace.AddPolyline2(ptLine, 0);
                    // Bulge ±1 turns the segment from vertex 2 into a semicircle. The sign picks
                    // the side to match up.
                    branchPipeLine.SetBulgeAt(2, up ? -1 : 1);
                    branchPipeLine.Layer = layers["ZD_pipe_grid"];
                    branchPipeLine.colorIndex = MCAD_COLOR.mcRed;
                }
                else
                {
                    var curNode = nodes[idx];
                    var prevNode = idx == 0 ? null : nodes[idx - 1];
                    var nextNode = idx == nodes.Count - 1 ? null : nodes[idx + 1];
                    // K点地面在B点上方
                    up = branchPipe.BottomLevel > curNode.Sec1.BottomLevel;
                    // A direct branch is drawn as two vertical lines one branch diameter apart,
                    // from the main pipe edge to the branch centre, plus an ellipse for its
                    // cross-section.
                    double x0 = GetX(curNode.Mileage);
                    x1 = x0 - scaleX * (branchPipe.Dw / 2);
                    x2 = x0 + scaleX * (branchPipe.Dw / 2);
                    if (prevNode != null)
                    {
                        double dw = prevNode.Dw;
                        double x01 = GetX(prevNode.Mileage);
                        double y01 = GetY(prevNode.Sec2.BottomLevel + (up ? dw : 0));
                        double y0 = GetY(curNode.Sec1.BottomLevel + (up ? dw : 0));
                        y1 = InterpolationY(x01, y01, x0, y0, x1);
                    }
                    if (nextNode != null)
                    {
                        double dw = curNode.Dw;
                        double x22 = GetX(nextNode.Mileage);
                        double y22 = GetY(nextNode.Sec1.BottomLevel + (up ? dw : 0));
                        double y0 = GetY(curNode.Sec2.BottomLevel + (up ? dw : 0));
                        y2 = InterpolationY(x22, y22, x0, y0, x2);
                    }
                    // At a slice end only one neighbour segment exists, so its edge height is used
                    // on both sides.
                    if (prevNode == null)
                    {
                        y1 = y2;
                    }
                    if (nextNode == null)
                    {
                        y2 = y1;
                    }
                    mxdraw.LayerName = layers["ZD_pipe_grid"];
                    mxdraw.DrawCADColorIndex = 1;
                    double ym = GetY(branchPipe.BottomLevel + branchPipe.Dw / 2);
                    var ptLine = new MxDrawPointsClass();
                    ptLine.Add(x1, y1, 0);
                    ptLine.Add(x1, ym, 0);
                    DrawPolyLine(ptLine, 0);
                    ptLine = new MxDrawPointsClass();
                    ptLine.Add(x2, y2, 0);
                    ptLine.Add(x2, ym, 0);
                    DrawPolyLine(ptLine, 0);
                    DrawEllipse(x0, ym, branchPipe.Dw * scaleX, branchPipe.Dw * scaleY);
                    // At an end node the opening collapses onto the node's X with that node's
                    // bottom level.
                    if (prevNode == null)
                    {
                        x1 = x0;
                        y1 = GetY(curNode.Sec2.BottomLevel);
                    }
                    if (nextNode == null)
                    {
                        x2 = x0;
                        y2 = GetY(curNode.Sec1.BottomLevel);
                    }
                }
                double[] m = { x1, y1, x2, y2 };
                if (up)
                {
                    breakPointsTop.Add(m);
                }
                else
                {
                    breakPointsBottom.Add(m);
                }
            }
        }

        /// <summary>
        /// Draws each CheckRoom of the slice's nodes as a box around the pipe, with a riser to the
        /// design ground, as separate polylines that leave gaps where the pipe passes. The gap ends
        /// go into the opening lists so the pipe lines can be split there.
        /// </summary>
        private void DrawCheckRoomGrid(List<double[]> breakPointsTop, List<double[]> breakPointsBottom)
        {
            mxdraw.LayerName = layers["ZD_pipe_grid"];
            mxdraw.DrawCADColorIndex = 1;
            for (int i = 0; i < pipe.nodes.Count; ++i)
            {
                int idx = GetNodeIndex(i);
                if (idx < 0)
                {
                    continue;
                }
                foreach (CheckRoom cr in pipe.nodes[i].checkrooms)
                {
                    // One block per CheckRoom, named from its hash code, is registered in
                    // id2CheckRoom for later edits.
                    string blkName = "cr_" + cr.GetHashCode();
                    SetCurrentBlock(blkName, false);
                    ZDNode curNode = nodes[idx];
                    ZDNode preNode = idx > 0 ? nodes[idx - 1] : null;
                    ZDNode nextNode = idx < nodes.Count - 1 ? nodes[idx + 1] : null;
                    double curMileage = curNode.Mileage;
                    // The box is centred on the mid-pipe level at the node: Sec1 bottom 48.0 and
                    // an incoming Dw of 0.4 give 48.2. With bottom 1 and top 1 the box spans
                    // 47.2..49.2.
                    double curBottomLevel = curNode.Sec1.BottomLevel + (preNode == null ? curNode.Dw : preNode.Dw) / 2;
                    double x1 = curMileage - cr.left;
                    double x2 = curMileage + cr.right;
                    // The riser sits 1 m right of the left wall. At the first node it sits 0.5 m
                    // past the node, capped at the right wall. At the last node it is capped at
                    // the node.
                    double x3 = x1 + 1;
                    if (preNode == null)
                    {
                        x3 = Math.Min(curMileage + 0.5, x2);
                    }
                    else if (nextNode == null)
                    {
                        x3 = Math.Min(x3, curMileage);
                    }
                    double y1 = curBottomLevel - cr.bottom;
                    double y2 = curBottomLevel + cr.top;

                    double preY0 = 0, preY1 = 0;
                    double nextY0 = 0, nextY1 = 0;
                    double preGndLevel = 0;
                    double gndLevel = 0;

                    if (preNode != null)
                    {
                        double curY0 = curNode.Sec1.BottomLevel;
                        double curY1 = curNode.Sec1.BottomLevel + preNode.Dw;

                        double preX = preNode.Mileage;
                        double preY0_origin = preNode.Sec2.BottomLevel;
                        double preY1_origin = preNode.Sec2.BottomLevel + preNode.Dw;

                        // Pipe bottom and top are interpolated at the wall mileages so the wall
                        // gaps match the pipe.
                        preY0 = InterpolationY(preX, preY0_origin, curMileage, curY0, x1);
                        preY1 = InterpolationY(preX, preY1_origin, curMileage, curY1, x1);
                        preGndLevel = InterpolationY(pipe.designGndLine, x1);
                    }
                    if (nextNode != null)
                    {
                        double curY0_origin = curNode.Sec2.BottomLevel;
                        double curY1_origin = curNode.Sec2.BottomLevel + curNode.Dw;

                        double nextX = nextNode.Mileage;
                        double nextY0_origin = nextNode.Sec1.BottomLevel;
                        double nextY1_origin = nextNode.Sec1.BottomLevel + curNode.Dw;

                        nextY0 = InterpolationY(curMileage, curY0_origin, nextX, nextY0_origin, x2);
                        nextY1 = InterpolationY(curMileage, curY1_origin, nextX, nextY1_origin, x2);
                    }

                    gndLevel = InterpolationY(pipe.designGndLine, x3);

                    // All interpolation uses model mileage and level, so the conversion to drawing
                    // units must come after it.
                    x1 = GetX(x1);
                    x2 = GetX(x2);
                    x3 = GetX(x3);
                    curMileage = GetX(curMileage);

                    y1 = GetY(y1);
                    y2 = GetY(y2);
                    preY0 = GetY(preY0);
                    preY1 = GetY(preY1);
                    preGndLevel = GetY(preGndLevel);
                    nextY0 = GetY(nextY0);
                    nextY1 = GetY(nextY1);
                    gndLevel = GetY(gndLevel);

                    // With pipe on both sides: left wall from ground to pipe top, left wall below
                    // the pipe plus floor plus right wall up to the pipe bottom, then right wall
                    // above the pipe plus roof plus riser up to ground.
                    if (preNode != null && nextNode != null)
                    {
                        // 绘制投影线
                        var projLine = new MxDrawPointsClass();
                        projLine.Add(x1, preGndLevel, 0);
                        projLine.Add(x1, preY1, 0);
                        DrawPolyLine(projLine, 0);

                        projLine = new MxDrawPointsClass();
                        projLine.Add(x1, preY0, 0);
                        projLine.Add(x1, y1, 0);
                        projLine.Add(x2, y1, 0);
                        projLine.Add(x2, nextY0, 0);
                        DrawPolyLine(projLine, 0);

                        projLine = new MxDrawPointsClass();
                        projLine.Add(x2, nextY1, 0);
                        projLine.Add(x2, y2, 0);
                        projLine.Add(x3, y2, 0);
                        projLine.Add(x3, gndLevel, 0);
                        DrawPolyLine(projLine, 0);

                        // 记录井的坐标, 用于终点转弯处理
                        double[] breakPoint = { x1, preY0, x2, nextY0 };
                        breakPointsBottom.Add(breakPoint);
                        breakPoint = new double[] { x1, preY1, x2, nextY1 };
                        breakPointsTop.Add(breakPoint);
                    }
                    // ↑
                    // └
                    else if (preNode == null)
                    {
                        var projLine = new MxDrawPointsClass();
                        projLine.Add(curMileage, y1, 0);
                        projLine.Add(x2, y1, 0);
                        projLine.Add(x2, nextY0, 0);
                        DrawPolyLine(projLine, 0);

                        projLine = new MxDrawPointsClass();
                        projLine.Add(x2, nextY1, 0);
                        projLine.Add(x2, y2, 0);
                        projLine.Add(x3, y2, 0);
                        projLine.Add(x3, gndLevel, 0);
                        DrawPolyLine(projLine, 0);

                        double[] breakPoint = { curMileage, GetY(curBottomLevel), x2, nextY0 };
                        breakPointsBottom.Add(breakPoint);
                        breakPoint = new double[] { curMileage, GetY(curBottomLevel + curNode.Dw), x2, nextY1 };
                        breakPointsTop.Add(breakPoint);
                    }
                    // ┐
                    // ↓
                    else if (nextNode == null)
                    {
                        var projLine = new MxDrawPointsClass();
                        projLine.Add(x1, preGndLevel, 0);
                        projLine.Add(x1, preY1, 0);
                        DrawPolyLine(projLine, 0);

                        projLine = new MxDrawPointsClass();
                        projLine.Add(x1, preY0, 0);
                        projLine.Add(x1, y1, 0);
                        projLine.Add(curMileage, y1, 0);
                        DrawPolyLine(projLine, 0);

                        projLine = new MxDrawPointsClass();
                        projLine.Add(curMileage, y2, 0);
                        projLine.Add(x3, y2, 0);
                        projLine.Add(x3, gndLevel, 0);
                        DrawPolyLine(projLine, 0);

                        double[] breakPoint = { x1, preY0, curMileage, GetY(curBottomLevel) };
                        breakPointsBottom.Add(breakPoint);
                        breakPoint = new double[] { x1, preY1, curMileage, GetY(curBottomLevel + preNode.Dw) };
                        breakPointsTop.Add(breakPoint);
                    }
                    SetCurrentBlock("", false);
                    MxDrawBlockReference br = curspace.InsertBlock(0, 0, GetBlockName(blkName), 1, 0);
                    AddId2Pipe(br.ObjectID);
                    id2CheckRoom[br.ObjectID] = cr;
                }
            }
        }

        /// <summary>
        /// Draws the plan sketch line in the Sketch row from minMileage to maxMileage through every
        /// node, then angle marks at turns, section-number bars and the branch symbols.
        /// </summary>
        private void DrawPipeSketchTable()
        {
            var ptLine = new MxDrawPointsClass();
            double y = items["Sketch"].Middle;
            ptLine.Add(GetX(minMileage), y, 0);
            for (int i = 0; i < nodes.Count; ++i)
            {
                var node = nodes[i];
                double x = GetX(node.Mileage);
                ptLine.Add(x, y, 0);
            }

            ptLine.Add(GetX(maxMileage), y, 0);
            MxDrawPolyline pt = curspace.AddPolyline2(ptLine, 0.35);
            pt.Layer = layers["ZD_pipe_sketch"];
            pt.colorIndex = MCAD_COLOR.mcRed;
            AddId2Pipe(pt.ObjectID);
            // The sketch line is recorded as the pipe's vertical entity and kept in pipeLine for
            // BreakPipe.
            pipe.vertical.Add(new ObjectId((int)pt.ObjectID));
            pipeLine = pt;

            for (int i = 0; i < nodes.Count; ++i)
            {
                //Angle为夹角
                var node = nodes[i];
                double angle = node.Angle;
                double angle2 = node.Angle2;
                // Angles near 0 or ±180 are straight runs and get no mark.
                if (Math.Abs(Math.Abs(angle) - 180) > Epsilon && Math.Abs(angle) > Epsilon)
                {
                    string blkName = "angle_" + i;
                    SetCurrentBlock(blkName, false);

                    var x = GetX(node.Mileage);
                    // The sign of the angle puts the mark and its text above or below the line.
                    int direction = angle > 0 ? 1 : -1;
                    mxdraw.TextStyle = textStyles["ZD_dim"];
                    mxdraw.LayerName = layers["ZD_dim"];
                    y = items["Sketch"].Middle + 3 * direction;
                    // The angular dimension shows only the arc. The value is written separately in
                    // degrees, minutes and seconds by GetAngleString.
                    MxDrawDimAngular dim = curspace.AddDimAngular(x, items["Sketch"].Middle, x - 3, items["Sketch"].Middle, x + 3, items["Sketch"].Middle + Epsilon, x, y);
                    dim.DimensionText = " ";
                    dim.Layer = layers["ZD_dim"];
                    dim.colorIndex = MCAD_COLOR.mcGreen;
                    dim.DimensionStyle = dimStyles["ZD_common"];
                    dim.TextStyle = textStyles["ZD_dim"];
                    dim.RecomputeDimBlock(true);

                    y = items["Sketch"].Middle + 5 * direction;
                    mxdraw.DrawCADColorIndex = 3;
                    DrawHorText(new MxPoint(x, y), GetAngleString(Math.Abs(angle)), 3, Hor.MIDDLE, Ver.MIDDLE, 0.7);

                    if (Math.Abs(angle2) > Epsilon)
                    {
                        // 夹角不为零时, 只绘制曲率圆弧转角半径
                        mxdraw.TextStyle = textStyles["ZD_common"];
                        // %%D is the CAD degree code. The text is tagged with ZDElbowRadius xdata
                        // so it can be recognised later.
                        mxdraw.LayerName = layers["ZD_pipe_sketch"];
                        string content = $"{angle2}%%D" + " R=" + nodes[i].Radius.ToString() + "D";
                        double x2 = x - 4 * direction;
                        double y2 = items["Sketch"].Middle - 5 * direction;
                        DrawLine(x, items["Sketch"].Middle, x2, y2);
                        double x3 = x2 - 20 * direction;
                        DrawLine(x2, y2, x3, y2);
                        Hor dir = angle > 0 ? Hor.LEFT : Hor.RIGHT;
                        MxDrawText tx = DrawHorText(new MxPoint(x2, y2), content, 3, dir, Ver.TOP, 0.7);
                        tx.SetxDataString("ZDElbowRadius", 0, "R");
                    }

                    mxdraw.DrawCADColorIndex = 0;
                    SetCurrentBlock("", false);
                    var br = curspace.InsertBlock(0, 0, GetBlockName(blkName), 1, 0);
                    br.Layer = layers["ZD_pipe_sketch"];
                    br.colorIndex = MCAD_COLOR.mcGreen;
                }
            }

            // Each time a node's non-zero section index differs from the last one seen, a labelled
            // bar is centred between the run's first node and the node GetSameSecNum reaches, and
            // a divider is drawn at the run start. The slice's last node never starts a run.
            int preSecIndex = -1;
            for (int i = startNode; i < pipe.nodes.Count; ++i)
            {
                int idx = GetNodeIndex(i);
                if (idx < 0)
                {
                    continue;
                }
                var section = pipe.nodes[i].section;
                if (section == null || idx == nodes.Count - 1)
                {
                    continue;
                }
                if (section.index != 0 && section.index != preSecIndex)
                {
                    preSecIndex = section.index;
                    int num = GetSameSecNum(i, preSecIndex);
                    ZDNode node1 = nodes[idx];
                    // If the run extends past the slice, the bar ends at the last node.
                    ZDNode node2 = idx + num >= nodes.Count ?
                        nodes.Last() : nodes[idx + num];
                    double midM = GetX((node1.Mileage + node2.Mileage) / 2);
                    double secY = items["Section"].Middle;
                    mxdraw.TextStyle = textStyles["ZD_common"];
                    mxdraw.LayerName = layers["ZD_pipe_sketch"];
                    mxdraw.DrawCADColorIndex = 3;
                    DrawLine(midM - 7.5, secY, midM + 7.5, secY);
                    DrawHorText(new MxPoint(midM - 7.5, secY), section.index.ToString(), 3, Hor.LEFT, Ver.MIDDLE, 0.7);
                    DrawHorText(new MxPoint(midM + 7.5, secY), section.index.ToString(), 3, Hor.RIGHT, Ver.MIDDLE, 0.7);
                    mxdraw.TextStyle = textStyles["ZD_common"];
                    mxdraw.LayerName = layers["ZD_header"];
                    mxdraw.DrawCADColorIndex = 0;
                    double x = GetX(nodes[idx].Mileage);
                    double topY = items["Section"].Top;
                    double bottomY = items["Section"].Bottom;
                    DrawLine(x, topY, x, bottomY);
                }
            }
            DrawBranchPipeTable();
        }

        /// <summary>
        /// Parallel branches get a stepped polyline, 3 units per step toward their side, with the
        /// type text and an aligned dimension of the absolute offset. Direct branches get an 8-unit
        /// stub, a circle of radius 1 and vertical type text. Each kind sets its legend flag.
        /// </summary>
        private void DrawBranchPipeTable()
        {
            double y = items["Sketch"].Middle;
            double height = 3;
            mxdraw.LayerName = layers["ZD_pipe_sketch"];
            mxdraw.DrawCADColorIndex = 3;
            foreach (ZDBranchPipe branchPipe in branchPipes)
            {
                int idx = GetNodeIndex(branchPipe.NodeNo);
                if (idx < 0)
                {
                    continue;
                }
                if (idx == 0 && branchPipe.Offset < 0)
                {
                    continue;
                }
                if (idx == nodes.Count - 1 && branchPipe.Offset > 0)
                {
                    continue;
                }
                int dir = branchPipe.UpOfMainPipe ? 1 : -1;
                if (branchPipe.Parallel)
                {
                    double x = GetX(nodes[idx].Mileage + branchPipe.Offset);
                    double preX = GetX(nodes[idx].Mileage);
                    double midX = (x + preX) / 2;
                    var ptLine = new MxDrawPointsClass();
                    ptLine.Add(x, y, 0);
                    ptLine.Add(x, y + height * dir, 0);
                    ptLine.Add(preX, y + height * dir, 0);
                    ptLine.Add(preX, y + height * 2 * dir, 0);
                    var branchPipeLine = curspace.AddPolyline2(ptLine, 0.35);
                    branchPipeLine.Layer = layers["ZD_pipe_sketch"];
                    branchPipeLine.colorIndex = MCAD_COLOR.mcRed;
                    DrawHorText(new MxPoint(midX, y + height * dir - 0.5), branchPipe.Type, 2, Hor.MIDDLE, Ver.TOP, 0.7);
                    MxDrawDimAligned dim = curspace.AddDimAligned(x, y, preX, y, midX, y - height * dir);
                    dim.DimensionText = Math.Abs(branchPipe.Offset).ToString("f2");
                    dim.Layer = layers["ZD_dim"];
                    dim.colorIndex = MCAD_COLOR.mcYellow;
                    dim.DimensionStyle = dimStyles["ZD_common"];
                    dim.TextStyle = textStyles["ZD_dim"];
                    dim.RecomputeDimBlock(true);
                    GlobalLegendInfo.ParallelBranch = true;
                }
                else
                {
                    double midX = GetX(nodes[idx].Mileage);
                    var ptLine = new MxDrawPointsClass();
                    ptLine.Add(midX, y, 0);
                    ptLine.Add(midX, y + 8 * dir, 0);
                    var branchPipeLine = curspace.AddPolyline2(ptLine, 0.35);
                    branchPipeLine.Layer = layers["ZD_pipe_sketch"];
                    branchPipeLine.colorIndex = MCAD_COLOR.mcRed;
                    DrawCircle(midX, y, 1);
                    DrawVerText(new MxPoint(midX, y), branchPipe.Type, 2, branchPipe.UpOfMainPipe ? Hor.RIGHT : Hor.LEFT, Ver.TOP);
                    GlobalLegendInfo.DirectBranch = true;
                }
            }
            mxdraw.DrawCADColorIndex = 0;
        }

        /// <summary>
        /// For each crossing in the slice, draws a leader from the Sketch row top to the crossing
        /// level with a description at org.Y + 5, its mileage, the outline (rectangle for two
        /// sizes, ellipse otherwise) with a foundation when BasicSize &gt; 0, and a symbol block
        /// rotated 90° on the Sketch row.
        /// </summary>
        private void DrawCrossPipe()
        {
            mxdraw.TextStyle = textStyles["ZD_common"];
            foreach (ZDCrossPipe crossPipe in crossPipes)
            {
                int idx = GetNodeIndex(crossPipe.NodeNo);
                if (idx < 0)
                {
                    continue;
                }
                if (idx == 0 && crossPipe.Offset < 0)
                {
                    continue;
                }
                if (idx == nodes.Count - 1 && crossPipe.Offset > 0)
                {
                    continue;
                }
                var curNode = nodes[idx];
                double m = curNode.Mileage + crossPipe.Offset;
                double x = GetX(m);

                mxdraw.LayerName = layers["ZD_cross_grid"];
                mxdraw.DrawCADColorIndex = 0;
                double beginY = items["Sketch"].Top;
                double endY = GetY(crossPipe.Level);
                DrawLine(x, beginY, x, endY);
                string text = $"{crossPipe.Type} {crossPipe.Name} {crossPipe.LevelType} {crossPipe.Level.ToString("0.000")}";
                DrawVerText(new MxPoint(x, org.Y + 5), text, 3, Hor.RIGHT, Ver.TOP);
                DrawVerText(new MxPoint(x, items["Mileage"].Middle), m.ToString("0.000"), 3, Hor.MIDDLE, Ver.TOP);

                mxdraw.LayerName = layers["ZD_cross_sketch"];
                mxdraw.DrawCADColorIndex = 3;
                if (crossPipe.Size.Count == 2)
                {
                    double width = crossPipe.Size[0];
                    // The drawn width is clamped to the global limits given in millimetres. With
                    // limits of 300 and 2000, a 0.1 m width is drawn as 0.3 m and a 0.5 m width is
                    // unchanged.
                    width = Math.Max(width, Public.GlobalManager.Instance.minCrossPipeWidth / 1000.0);
                    width = Math.Min(width, Public.GlobalManager.Instance.maxCrossPipeWidth / 1000.0);
                    width *= scaleX;
                    double height = crossPipe.Size[1] * scaleY;
                    // When the level marks the top, the height is subtracted so curY is always the
                    // bottom face.
                    double curY = GetY(crossPipe.LevelIsTop ? crossPipe.Level - crossPipe.Size[1] : crossPipe.Level);
                    var ptCurve = new MxDrawPointsClass();
                    ptCurve.Add(x - width / 2, curY + height, 0);
                    ptCurve.Add(x + width / 2, curY + height, 0);
                    ptCurve.Add(x + width / 2, curY - (crossPipe.BasicSize * scaleY), 0);
                    ptCurve.Add(x - width / 2, curY - (crossPipe.BasicSize * scaleY), 0);
                    ptCurve.Add(x - width / 2, curY + height, 0);
                    DrawPolyLine(ptCurve, 0);
                    if (crossPipe.BasicSize > 0)
                    {
                        DrawLine(x - width / 2, curY, x + width / 2, curY);
                    }
                }
                else
                {
                    double rectWidth = crossPipe.Size[0];
                    rectWidth = Math.Max(rectWidth, Public.GlobalManager.Instance.minCrossPipeWidth / 1000.0);
                    rectWidth = Math.Min(rectWidth, Public.GlobalManager.Instance.maxCrossPipeWidth / 1000.0);
                    rectWidth *= scaleX;
                    double height = crossPipe.Size[0] * scaleY;
                    double curY = GetY(crossPipe.LevelIsTop ? crossPipe.Level - crossPipe.Size[0] : crossPipe.Level);
                    DrawEllipse(x, curY + height / 2, rectWidth, height);
                    if (crossPipe.BasicSize > 0)
                    {
                        var ptCurve = new MxDrawPointsClass();
                        ptCurve.Add(x - rectWidth / 2, curY, 0);
                        ptCurve.Add(x + rectWidth / 2, curY, 0);
                        ptCurve.Add(x + rectWidth / 2, curY - (crossPipe.BasicSize * scaleY), 0);
                        ptCurve.Add(x - rectWidth / 2, curY - (crossPipe.BasicSize * scaleY), 0);
                        ptCurve.Add(x - rectWidth / 2, curY, 0);
                        DrawPolyLine(ptCurve, 0);
                    }
                }

                double bottomLevelY = items["Sketch"].Middle;
                var blkName = GetCrossBlkName(crossPipe.Name);
                curspace.InsertBlock(x, bottomLevelY, blkName, 1, Math.PI / 2);
                GlobalLegendInfo.Cross.Add(crossPipe.Name);
            }
            mxdraw.DrawCADColorIndex = 0;
        }

        /// <summary>
        /// 绘制附属物
        /// </summary>
        public void DrawAttachment()
        {
            // Draws every fitting of the slice's nodes at node mileage plus its offset, keeping
            // those strictly within 15 m beyond the end nodes. Each is inserted on the Sketch row,
            // mirrored as flagged, and registered in id2Fitting and fitting2id.
            SetCurrentBlock("", false);
            double minM = nodes.First().Mileage - ExtendLength;
            double maxM = nodes.Last().Mileage + ExtendLength;
            for (int i = 0; i < pipe.nodes.Count; ++i)
            {
                var node = pipe.nodes[i];
                int idx = GetNodeIndex(i);
                if (idx < 0)
                {
                    continue;
                }
                double firstM = nodes[idx].Mileage;
                for (int j = 0; j < node.fittings.Count; ++j)
                {
                    var fit = node.fittings[j];
                    var mm = firstM + fit.offset;
                    if (mm <= minM || mm >= maxM)
                    {
                        continue;
                    }
                    var x = GetX(mm);
                    var blkRefLeader = items["Sketch"].Middle;
                    var blkRef = curspace.InsertBlock(x, blkRefLeader, fit.name, 1, 0);
                    var pFlip1 = new MxDrawVector3d() { x = 1, y = 0 };
                    var pFlip2 = new MxDrawPoint();
                    var pFlip3 = new MxDrawPoint();
                    if (fit.hasVertFlip)
                    {
                        // 垂直翻转 水平轴(1, 0)
                        pFlip1.x = 1;
                        // A mirror line through the insertion point along X flips the block top to
                        // bottom.
                        pFlip1.y = 0;
                        pFlip2.x = blkRef.Position.x + pFlip1.x * 10;
                        pFlip2.y = blkRef.Position.y + pFlip1.y * 10;
                        pFlip3.x = blkRef.Position.x - pFlip1.x * 10;
                        pFlip3.y = blkRef.Position.y - pFlip1.y * 10;
                        blkRef.Mirror(pFlip2, pFlip3);
                    }
                    if (fit.hasParaFlip)
                    {
                        // 水平翻转 垂直轴(0, 1)
                        pFlip1.x = 0;
                        pFlip1.y = 1;
                        // A mirror line along Y flips it left to right. Both flips can apply to
                        // the same block.
                        pFlip2.x = blkRef.Position.x + pFlip1.x * 10;
                        pFlip2.y = blkRef.Position.y + pFlip1.y * 10;
                        pFlip3.x = blkRef.Position.x - pFlip1.x * 10;
                        pFlip3.y = blkRef.Position.y - pFlip1.y * 10;
                        blkRef.Mirror(pFlip2, pFlip3);
                    }
                    if (updateObjectID)
                    {
                        // Only the full drawing records the block as the fitting's vertical ID.
                        // GetBreakPoints later checks that ID before looking the block up.
                        fit.vertical = new ObjectId((int)blkRef.ObjectID);
                    }
                    AddId2Pipe(blkRef.ObjectID);
                    id2Fitting[blkRef.ObjectID] = fit;
                    fitting2id[fit] = blkRef.ObjectID;
                    GlobalLegendInfo.Fit.Add(fit.name);
                }
            }
            mxdraw.UpdateDisplay();
        }

        /// <summary>
        /// Draws the legend 75 units right of the grid edge, starting 50 units below the top, with
        /// one entry every 10 units. Fixed entries come first, then the branch kinds and fittings
        /// from legendInfo.
        /// </summary>
        public void DrawLegend()
        {
            if (legendInfo == null)
            {
                return;
            }
            short whiteOrBlackColor = 0;
            short otherColor = 0;
            mxdraw.TextStyle = textStyles["ZD_common"];
            mxdraw.LayerName = layers["ZD_legend"];
            mxdraw.DrawCADColorIndex = whiteOrBlackColor;
            double steps = 24;
            double midX = GetX(maxMileage) + 75;
            double leftTextX = midX + 5;
            double rightTextX = midX - steps / 2;
            double y = GetY(maxHeight) - 50;
            double dy = 10;
            double width = 0.35;

            //画图例
            DrawHorText(new MxPoint(midX, y), "图  例", 4, Hor.MIDDLE, Ver.MIDDLE, 0.7);
            DrawHorPolyLine(new MxPoint(midX - 10, y), width, 20, -4);
            y -= dy;
            //standard
            mxdraw.DrawCADColorIndex = whiteOrBlackColor;
            DrawHorText(new MxPoint(leftTextX, y), "设计管线", 4, Hor.RIGHT, Ver.MIDDLE, 0.7);
            mxdraw.DrawCADColorIndex = otherColor;
            DrawHorPolyLine(new MxPoint(midX, y), width, -steps, 0);
            y -= dy;
            //angle
            mxdraw.DrawCADColorIndex = whiteOrBlackColor;
            DrawHorText(new MxPoint(leftTextX, y), "转角", 4, Hor.RIGHT, Ver.MIDDLE, 0.7);
            mxdraw.DrawCADColorIndex = otherColor;
            DrawHorPolyLine(new MxPoint(midX, y), width, -steps, 0);
            var dim = curspace.AddDimAngular(rightTextX, y, rightTextX - 3, y, rightTextX + 3, y + Epsilon, rightTextX, y + 3);
            dim.DimensionText = " ";
            dim.Layer = layers["ZD_legend"];
            dim.DimensionStyle = dimStyles["ZD_common"];
            dim.TextStyle = textStyles["ZD_dim"];
            dim.RecomputeDimBlock(true);
            if (legendInfo.ParallelBranch)
            {
                y -= dy;
                //parallel
                mxdraw.DrawCADColorIndex = whiteOrBlackColor;
                DrawHorText(new MxPoint(leftTextX, y), "平行三通", 4, Hor.RIGHT, Ver.MIDDLE, 0.7);
                mxdraw.DrawCADColorIndex = otherColor;
                DrawHorPolyLine(new MxPoint(midX, y), width, -steps, 2);
                var ptLine = new MxDrawPointsClass();
                ptLine.Add(rightTextX - 4, y + 2, 0);
                ptLine.Add(rightTextX - 4, y, 0);
                ptLine.Add(rightTextX + 4, y, 0);
                ptLine.Add(rightTextX + 4, y - 2, 0);
                DrawPolyLine(ptLine, width);
            }
            if (legendInfo.DirectBranch)
            {
                y -= dy;
                double radius = 2;
                //Direct
                mxdraw.DrawCADColorIndex = whiteOrBlackColor;
                DrawHorText(new MxPoint(leftTextX, y), "跨越三通", 4, Hor.RIGHT, Ver.MIDDLE, 0.7);
                DrawCircle(rightTextX, y + 2, radius);
                mxdraw.DrawCADColorIndex = otherColor;
                DrawHorPolyLine(new MxPoint(rightTextX + radius, y), width, steps / 2 - radius, 2);
                DrawHorPolyLine(new MxPoint(rightTextX - radius, y), width, -steps / 2 + radius, 2);
                DrawVerPolyLine(new MxPoint(rightTextX, y + 2), width, -4, 0);
            }
            foreach (string fit in legendInfo.Fit)
            {
                y -= dy;
                mxdraw.DrawCADColorIndex = whiteOrBlackColor;
                DrawHorText(new MxPoint(leftTextX, y), fit, 4, Hor.RIGHT, Ver.MIDDLE, 0.7);
                mxdraw.DrawCADColorIndex = otherColor;
                var pt = DrawHorPolyLine(new MxPoint(midX, y), width, -steps, 0);
                // The fitting block is inserted at half scale. Its point entities, if there are at
                // least two, mark where the sample line is broken.
                var br = curspace.InsertBlock(rightTextX, y, fit, 0.5, 0);
                br.Layer = mxdraw.LayerName;
                var sourceLine = new List<MxDrawLine>
                {
                    new MxDrawLineClass
                    {
                        StartPoint = new MxDrawPointClass() { x = midX - steps, y = y, z = 0 },
                        EndPoint = new MxDrawPointClass() { x = midX, y = y, z = 0 }
                    }
                };
                // Whenever points are found, the full sample line is erased. It is replaced by
                // broken pieces only when exactly two points exist, ordered left to right.
                var pt2 = GetBreakPoints(mxdraw, br);
                if (pt2 != null)
                {
                    if (pt2.Count == 2)
                    {
                        var ptLeft = pt2.Item(0);
                        var ptRight = pt2.Item(1);
                        if (ptRight.x < ptLeft.x)
                        {
                            ptLeft = pt2.Item(1);
                            ptRight = pt2.Item(0);
                        }
                        sourceLine = PipeBreak.BreakLines(sourceLine, ptLeft, ptRight);
                        foreach (var line in sourceLine)
                        {
                            MxDrawPoints points = new MxDrawPointsClass();
                            points.Add2(line.StartPoint);
                            points.Add2(line.EndPoint);
                            DrawPolyLine(points, width);
                        }
                    }
                    pt.Erase();
                }
            }
        }

        /// <summary>
        /// Maps the entity ID, cast to int, to this pipe in pipes.ZDid2pipe so that picks resolve
        /// to the pipe.
        /// </summary>
        private void AddId2Pipe(long id)
        {
            ObjectId key = new ObjectId((int)id);
            pipes.ZDid2pipe[key] = pipe;
        }

        /// <summary>
        /// Converts decimal degrees to degrees, minutes and seconds with carries. 45.9999 gives
        /// 45°, 59' and a rounded 60", which carries to 46°0'0".
        /// </summary>
        private string GetAngleString(double d)
        {
            int m = Convert.ToInt16(Math.Truncate(d));
            d -= m;
            int s = Convert.ToInt16(Math.Truncate(d * 60));
            int ss = Convert.ToInt16(Math.Round((d * 60 - s) * 60));
            if (ss == 60)
            {
                s += 1;
                ss = 0;
            }
            if (s == 60)
            {
                s = 0;
                m += 1;
            }
            return $"{m}%%D{s}'{ss}\"";
        }

        /// <summary>
        /// 获取穿越物图块名字
        /// </summary>
        /// <param name="type"></param>
        /// <returns>图块名字</returns>
        private string GetCrossBlkName(string type)
        {
            // Creates the crossing symbol block once per name and reuses it afterwards. It holds
            // two line pieces with a gap from 4.5 to 7.5 and a mark in the gap chosen by the first
            // keyword found in the name. A name with no keyword gets only the two pieces.
            MxDrawBlockTable bt = ((MxDrawDatabase)mxdraw.GetDatabase()).GetBlockTable();
            string blkName = "ZDcross" + type;
            if (!bt.Has(blkName))
            {
                SetCurrentBlock(blkName, true);
                DrawLine(-12, 0, 4.5, 0);
                DrawLine(7.5, 0, 12, 0);
                if (type.Contains("电力"))
                {
                    DrawLine(6, 1, 5.5, 0);
                    DrawLine(5.5, 0, 6.5, 0);
                    DrawLine(6, -1, 6.5, 0);
                }
                else if (type.Contains("给水"))
                {
                    DrawLine(5, -1, 6, 1);
                    DrawLine(6, -1, 7, 1);
                }
                else if (type.Contains("雨水"))
                {
                    // Half-chord of the r = 1.5 circle at height 0.75, so the two horizontal lines
                    // end on the circle.
                    double temp = Math.Sqrt(1.5 * 1.5 - 0.75 * 0.75);
                    DrawCircle(6, 0, 1.5);
                    DrawLine(6, -1.5, 6, 1.5);
                    DrawLine(4.5, 0, 7.5, 0);
                    DrawLine(6 - temp, 0.75, 6 + temp, 0.75);
                    DrawLine(6 - temp, -0.75, 6 + temp, -0.75);
                }
                else if (type.Contains("热力管"))
                {
                    DrawLine(4.5, 1.5, 4.5, -1.5);
                    DrawLine(7.5, 1.5, 7.5, -1.5);
                    DrawLine(4.5, 1.5, 7.5, 1.5);
                    DrawLine(4.5, -1.5, 7.5, -1.5);
                    DrawHorText(new MxPoint(6, 0), "T", 1, Hor.MIDDLE, Ver.MIDDLE, 0.7);
                }
                else if (type.Contains("污水"))
                {
                    DrawCircle(6, 0, 1.5);
                    DrawLine(4.5, 0, 7.5, 0);
                    DrawLine(6, -1.5, 6, 1.5);
                }
                else if (type.Contains("燃气"))
                {
                    DrawLine(4.5, 1, 4.5, -1);
                    DrawLine(7.5, 1, 7.5, -1);
                    DrawLine(5.9, 0, 6.1, 0);
                }
                else if (type.Contains("弱点"))
                {
                    DrawLine(5.5, -1, 6.5, 1);
                }
                else if (type.Contains("中水"))
                {
                    DrawCircle(6, 0, 1.5);
                    DrawHorText(new MxPoint(6, 0), "中", 2, Hor.MIDDLE, Ver.MIDDLE, 0.7);
                }
                SetCurrentBlock("", false);
            }
            return blkName;
        }

        /// <summary>
        /// With org.X 0, minMileage 100 and scaleX 2, mileage 130 maps to X 60.
        /// </summary>
        private double GetX(double mileage)
        {
            return org.X + (mileage - minMileage) * scaleX;
        }

        /// <summary>
        /// Same mapping for levels, measured from minHeight and scaled by scaleY.
        /// </summary>
        private double GetY(double height)
        {
            return org.Y + (height - minHeight) * scaleY;
        }

        /// <summary>
        /// Rounds the gradients of segments start..end-1 to three decimals and carries the
        /// resulting bottom levels forward, then redraws. end must be at most nodes.Count - 1. A
        /// gradient of 0.00347 becomes 0.003, so a Sec2 of 48.0 over 20 m puts the next Sec1 at
        /// 48.06.
        /// </summary>
        public void GradientNeat(int start, int end)
        {

            for (int i = start; i < end; ++i)
            {
                var node = nodes[i];
                node.Gradient = Math.Round(node.Gradient, 3);
                var next = nodes[i + 1];
                double gradientH = node.Sec2.BottomLevel + node.Dist * node.Gradient;
                // A next node with no drop between its sides (Sec1 ≈ Sec2) moves both sides
                // together, so it stays level.
                if (Math.Abs(next.Sec1.BottomLevel - next.Sec2.BottomLevel) <= Epsilon)
                {
                    next.Sec2.BottomLevel = gradientH;
                }
                next.Sec1.BottomLevel = gradientH;
                if (i < nodes.Count - 2)
                {
                    var nextnext = nodes[i + 2];
                    // The next gradient is recomputed against the node after it, because this
                    // node's Sec2 may have moved.
                    next.Gradient = (nextnext.Sec1.BottomLevel - next.Sec2.BottomLevel) / next.Dist;
                }
            }
            UpdateData();
            Erase();
            Draw();
        }

        /// <summary>
        /// Truncates toward zero, then adds one step. A positive value always goes strictly up:
        /// with step 5, 50 gives 55 and 52 also gives 55.
        /// </summary>
        private double RoundUp(double x, int steps = 5)
        {
            return ((int)(x / steps) + 1) * steps;
        }

        /// <summary>
        /// Truncates toward zero: 41.7 with step 5 gives 40.
        /// </summary>
        private double RoundDown(double x, int steps = 5)
        {
            return (int)(x / steps) * steps;
        }

        /// <summary>
        /// For each crossing in the slice, compares its level band with the pipe band at the
        /// crossing and with CheckRooms at the adjacent nodes. Each hit gets a circle of radius 10
        /// on ZD_Check, red for an overlap and yellow for a near miss. The view centres on the last
        /// hit, and the method returns whether any hit occurred.
        /// </summary>
        public bool CollisionCheck(double criteria)
        {
            foreach (MxDrawXLib.MxDrawCurve item in collisionCircles)
            {
                item.Erase();
            }
            collisionCircles.Clear();
            bool result = false;
            double resultX = 0, resultY = 0;
            foreach (ZDCrossPipe crossPipe in crossPipes)
            {
                bool up = crossPipe.LevelIsTop;
                double dw = crossPipe.Size[0];
                // dw is the crossing width or diameter, and w its height (the diameter again when
                // round).
                double w = crossPipe.Size.Count == 2 ? crossPipe.Size[1] : dw;
                int crossIdx = GetNodeIndex(crossPipe.NodeNo);
                if (crossIdx < 0 || (crossIdx == 0 && crossPipe.Offset < 0) || (crossIdx == nodes.Count - 1 && crossPipe.Offset > 0))
                {
                    continue;
                }
                double m = nodes[crossIdx].Mileage + crossPipe.Offset;
                // A top level gives the band [Level - w - BasicSize, Level]. A bottom level gives
                // [Level, Level + BasicSize + w].
                double y0 = up ? crossPipe.Level : crossPipe.Level + crossPipe.BasicSize + w;
                double y1 = up ? (crossPipe.Level - w - crossPipe.BasicSize) : crossPipe.Level;
                double x1 = m - dw / 2;
                double x2 = m + dw / 2;
                int curNodeIdx, nextNodeIdx;
                // A positive offset lies on the segment after the crossing's node, a negative one
                // on the segment before it. A zero offset sits at the node.
                if (crossPipe.Offset > 0)
                {
                    curNodeIdx = crossIdx;
                    nextNodeIdx = crossIdx + 1;
                }
                else if (crossPipe.Offset < 0)
                {
                    curNodeIdx = crossIdx - 1;
                    nextNodeIdx = crossIdx;
                }
                else
                {
                    curNodeIdx = crossIdx;
                    nextNodeIdx = crossIdx;
                }
                ZDNode curNode = nodes[curNodeIdx];
                ZDNode nextNode = nodes[nextNodeIdx];
                double j0, j1;
                // At a node, the band covers both bottoms plus Dw, so a step at the node is fully
                // included.
                if (curNode == nextNode)
                {
                    j0 = Math.Min(curNode.Sec1.BottomLevel, nextNode.Sec2.BottomLevel);
                    j1 = Math.Max(curNode.Sec1.BottomLevel, nextNode.Sec2.BottomLevel) + curNode.Dw;
                }
                else
                {
                    j0 = InterpolationY(curNode.Mileage, curNode.Sec2.BottomLevel, nextNode.Mileage, nextNode.Sec1.BottomLevel, m);
                    j1 = j0 + curNode.Dw;
                }

                int type = IsOverlap(y1, y0, j0, j1, criteria);
                if (type < 0)
                {
                    result = true;
                    resultX = GetX(m);
                    resultY = GetY((y0 + y1 + j1 + j0) / 4);
                    var ckCircle = curspace.AddCircle(resultX, resultY, 10);
                    ckCircle.Layer = layers["ZD_Check"];
                    collisionCircles.Add(ckCircle);
                    if (type == -2)
                    {
                        ckCircle.colorIndex = MCAD_COLOR.mcRed;
                    }
                    else if (type == -1)
                    {
                        ckCircle.colorIndex = MCAD_COLOR.mcYellow;
                    }
                }
                // The set keeps a zero-offset crossing from checking the same node twice.
                HashSet<int> checkSet = new HashSet<int>();
                checkSet.Add(curNodeIdx);
                checkSet.Add(nextNodeIdx);
                foreach (int nodeIndex in checkSet)
                {
                    // nodeIndex is relative to the slice, so startNode is added to reach the pipe
                    // node.
                    foreach (CheckRoom cr in pipe.nodes[nodeIndex + startNode].checkrooms)
                    {
                        var node = nodes[nodeIndex];
                        double m2 = node.Mileage;
                        double j2 = Math.Min(node.Sec1.BottomLevel, node.Sec2.BottomLevel);
                        double x3 = m2 - cr.left;
                        double x4 = m2 + cr.right;
                        double y3 = j2 - cr.bottom;
                        double y4 = j2 + cr.top;
                        int levelType = IsOverlap(y1, y0, y3, y4, criteria);
                        int mileageType = IsOverlap(x1, x2, x3, x4, criteria);
                        // Math.Max makes a CheckRoom hit require closeness in both level and
                        // mileage. The result is red only when both bands overlap.
                        type = Math.Max(levelType, mileageType);
                        if (type < 0)
                        {
                            result = true;
                            resultX = GetX((m + m2) / 2);
                            resultY = GetY((y0 + y1 + j2 * 2) / 4);
                            var ckCurve = curspace.AddCircle(resultX, resultY, 10);
                            ckCurve.Layer = layers["ZD_Check"];
                            collisionCircles.Add(ckCurve);
                            if (type == -2)
                            {
                                ckCurve.colorIndex = MCAD_COLOR.mcRed;
                            }
                            else if (type == -1)
                            {
                                ckCurve.colorIndex = MCAD_COLOR.mcYellow;
                            }
                        }
                    }
                }
            }
            if (result)
            {
                mxdraw.ZoomCenter(resultX, resultY);
            }
            mxdraw.DrawCADColorIndex = 0;
            return result;
        }

        /// <summary>
        /// Returns -2 when the closed intervals intersect, -1 when they intersect only after
        /// widening by criteria, and 0 otherwise. [1, 2] against [2.05, 3] gives -1 with criteria
        /// 0.1 and 0 with criteria 0.
        /// </summary>
        private int IsOverlap(double lower1, double upper1, double lower2, double upper2, double criteria)
        {
            bool isOverlap = lower1 <= upper2 && upper1 >= lower2;
            if (isOverlap)
            {
                return -2;
            }
            bool isCloselap = lower1 <= upper2 + criteria && upper1 >= lower2 - criteria;
            if (isCloselap)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Maps a profile X to a plan point by finding the node pair that brackets it and
        /// interpolating between their plan vertices. movedNode is skipped, so a point near it maps
        /// onto the straight line from the node before to the node after. Returns null when no pair
        /// brackets pt.x.
        /// </summary>
        public MxDrawPoint GetPlanePoint(MxDrawPoint pt, int movedNode = -1)
        {
            for (int i = 0; i < nodes.Count - 1; ++i)
            {
                int i1 = i + 1;
                if (movedNode == i1)
                {
                    i1 += 1;
                }
                if (i1 >= nodes.Count)
                {
                    break;
                }
                var x0 = GetX(nodes[i].Mileage);
                var x1 = GetX(nodes[i1].Mileage);
                if (pt.x >= x0 && pt.x <= x1)
                {
                    MxDrawPoint newPt = new MxDrawXLib.MxDrawPointClass();
                    var p = pipe.nodes[i].vertex.position;
                    var q = pipe.nodes[i1].vertex.position;
                    newPt.x = InterpolationY(x0, p.x, x1, q.x, pt.x);
                    newPt.y = InterpolationY(x0, p.y, x1, q.y, pt.x);
                    return newPt;
                }
            }
            return null;
        }

        /// <summary>
        /// 编辑节点属性
        /// </summary>
        /// <param name="id">编辑的节点的id</param>
        /// <returns>查询成功</returns>
        public bool EditGradientDist(long id)
        {
            // Modal editing of a picked node's levels, gradient and, on straight runs, its
            // distance to the next node. Returns false only when the ID is not a node block.
            if (!id2NodeIndex.ContainsKey(id))
            {
                return false;
            }
            int idx = id2NodeIndex[id];
            var node = nodes[idx];
            var dlg = new FormZDEdit
            {
                Gradient = node.Gradient * 1000,
                Dist = node.Dist,
                Bottom1 = node.Sec1.WorkLevel,
                Bottom2 = node.Sec2.WorkLevel,
                Bottom11 = node.Sec1.IsJK() ? node.Sec1.ZhiJiaLevel : node.Sec1.GouNeiLevel,
                Bottom22 = node.Sec2.IsJK() ? node.Sec2.ZhiJiaLevel : node.Sec2.GouNeiLevel
            };
            string lable = "当前管段编号：【";
            if (idx < nodes.Count - 1)
            {
                lable += node.No + "-" + nodes[idx + 1].No + "】";
            }
            else
            {
                lable += "【终止节点】";
            }
            dlg.SetLable(lable);
            bool needAngle180 = false;
            if (idx < nodes.Count - 1)
            {
                double angle = nodes[idx + 1].Angle;
                // The distance becomes editable when the next node's angle is at least about
                // 179.5: 179.6 leaves 0.4, which rounds to 0.
                if (Math.Round(180 - Math.Abs(angle)) < Epsilon)
                {
                    needAngle180 = true;
                }
            }
            if (!needAngle180)
            {
                dlg.DisableDist();
            }
            dlg.nodes = nodes;
            dlg.curIndex = idx;
            // The first node of a branch takes its left levels from the parent, so those controls
            // are disabled.
            if (dlg.curIndex == 0 && pipe.connect != null)
            {
                dlg.EnableLeftBottomCtrls(false);
            }
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                idx = dlg.curIndex;
                node = nodes[dlg.curIndex];
                if (needAngle180)
                {
                    // The new distance must lie strictly between 0 and the sum of the two
                    // segments, so the next node stays between its neighbours. Out of range, a
                    // message is shown and true is returned without any change.
                    double twoDist = node.Dist + nodes[idx + 1].Dist;
                    if (dlg.Dist <= 0 || dlg.Dist >= twoDist)
                    {
                        MessageBox.Show($"距离超出范围，应为0~{twoDist.ToString("0.000")}");
                        return true;
                    }
                }
                bool needMoveNext = idx < nodes.Count - 1 && Math.Abs(node.Dist - dlg.Dist) > (Epsilon);
                node.Dist = dlg.Dist;
                // Deltas are the dialog target minus the current reference. With a target of 48.20
                // for a current work level of 48.00, +0.20 goes to ReCalcSectionLevel.
                double dbottom1 = 0, dbottom2 = 0;
                if (node.Sec1.IsJK())
                {
                    dbottom1 = dlg.IsLeftUseWorkLevel ? dlg.Bottom1 - node.Sec1.WorkLevel : dlg.Bottom11 - node.Sec1.ZhiJiaLevel;
                }
                else
                {
                    dbottom1 = dlg.IsLeftUseWorkLevel ? dlg.Bottom1 - node.Sec1.WorkLevel : dlg.Bottom11 - node.Sec1.GouNeiLevel;
                }
                if (node.Sec2.IsJK())
                {
                    dbottom2 = dlg.IsRightUseWorkLevel ? dlg.Bottom2 - node.Sec2.WorkLevel : dlg.Bottom22 - node.Sec2.ZhiJiaLevel;
                }
                else
                {
                    dbottom2 = dlg.IsRightUseWorkLevel ? dlg.Bottom2 - node.Sec2.WorkLevel : dlg.Bottom22 - node.Sec2.GouNeiLevel;
                }
                node.ReCalcSectionLevel(dbottom1, dbottom2);
                if (dlg.UseGradient) // 使用坡度设置
                {
                    node.Gradient = dlg.Gradient / 1000;
                }
                else if (idx < nodes.Count - 1) // 不使用坡度设置，则使用下一个节点的坡度数据
                {
                    node.Gradient = (nodes[idx + 1].Sec1.BottomLevel - node.Sec2.BottomLevel) / node.Dist;
                }
                if (idx > 0)
                {
                    //node之前的节点前管段的坡度，对应管顶和管底
                    var preNode = nodes[idx - 1];
                    // The previous segment's gradient follows this node's new Sec1 bottom.
                    preNode.Gradient = (node.Sec1.BottomLevel - preNode.Sec2.BottomLevel) / preNode.Dist;
                }
                if (idx < nodes.Count - 1)
                {
                    var nextNode = nodes[idx + 1];
                    // Design ground points at the next node's old mileage move with the node, so
                    // its ground value follows it.
                    if (pipe.GndLineType > 0)
                    {
                        foreach (var item in pipe.designGndLine)
                        {
                            if (Math.Abs(item.x - nextNode.Mileage) < Epsilon)  //根据桩号判断更改gndline
                            {
                                item.x = node.Mileage + node.Dist;
                            }
                        }
                    }
                    // The next node moves to the new distance and its Sec1 takes the carried
                    // level. Without a vertical split, Sec2 keeps its offset from Sec1: Sec1 47.8,
                    // Sec2 47.7 and a new level of 47.9 give a Sec2 of 47.8.
                    nextNode.Mileage = node.Mileage + node.Dist;
                    double dH = node.Sec2.BottomLevel + node.Dist * node.Gradient;
                    if (!IsNodeHasVertDist(nextNode))
                    {
                        nextNode.Sec2.BottomLevel = dH - (nextNode.Sec1.BottomLevel - nextNode.Sec2.BottomLevel);
                    }
                    nextNode.Sec1.BottomLevel = dH;
                    // Mileages beyond the next node are not shifted, so the following segment
                    // absorbs the change: 30 → 32 turns a 40 m segment into 38 m.
                    if (idx < nodes.Count - 2)
                    {
                        var nextNext = nodes[idx + 2];
                        nextNode.Dist = nextNext.Mileage - nextNode.Mileage;
                        nextNode.Gradient = (nextNext.Sec1.BottomLevel - nextNode.Sec2.BottomLevel) / nextNode.Dist;
                    }
                }
                // The next node also moves in the plan, onto the straight line from this node to
                // the one after. The move is limited when a branch starts at that node and free
                // otherwise, with the ground net vertices passed along.
                if (needMoveNext)
                {
                    MxDrawPoint ptn = new MxDrawXLib.MxDrawPointClass();
                    ptn.x = GetX(nodes[idx + 1].Mileage);
                    MxDrawPoint pt = GetPlanePoint(ptn, idx + 1);
                    bool bprefitting = false;
                    foreach (var branchPipe in branchPipes)
                    {
                        if (branchPipe.NodeNo == idx + 1)
                        {
                            bprefitting = true;
                            break;
                        }
                    }
                    devDept.Geometry.Point3D[] points = StaticFunctions.GetdevDeptPoints(pipe.nodes[idx + 1].parent.currentGndNetVertex);
                    if (bprefitting)
                    {
                        Node2DEditing.MoveNodeLimited(mxPlane, pipe.nodes[idx + 1], pt, 1, out _, points);
                    }
                    else
                    {
                        Node2DEditing.MoveNodeRandom(mxPlane, pipe.nodes[idx + 1], pt, out _, points);
                    }
                }
                UpdateData();
                Erase();
                Draw(false);
            }
            return true;
        }

        /// <summary>
        /// Opens the shared modeless edit dialog on the picked node. Its values are applied by
        /// DoEditZD, which receives the dialog.
        /// </summary>
        public void EditZD(long id)
        {
            if (!id2NodeIndex.ContainsKey(id))
            {
                return;
            }
            int idx = id2NodeIndex[id];
            FormZDEdit dlg = FormZDEdit.getInstance();
            dlg.nodes = nodes;
            dlg.curIndex = idx;
            // The left-side controls stay disabled only for the first node of a branch pipe.
            bool needEnable = (dlg.curIndex != 0 || pipe.connect == null) ? true : false;
            dlg.EnableLeftBottomCtrls(needEnable);
            dlg.RefreshDlgData();
            dlg.SetBtnEnable();
            dlg.Show();

            bool needAngle180 = false;
            if (idx < nodes.Count - 1)
            {
                double angle = nodes[idx + 1].Angle;
                if (Math.Round(180 - Math.Abs(angle)) < Epsilon)
                {
                    needAngle180 = true;
                }
            }
            if (!needAngle180)
            {
                dlg.DisableDist();
            }
        }

        /// <summary>
        /// Applies the modeless dialog's values the same way as the modal path, with two
        /// differences: there is no distance range check, and the left delta stays 0 for the first
        /// node of a branch.
        /// </summary>
        public void DoEditZD(FormZDEdit dlg)
        {
            int idx = dlg.curIndex;
            var node = nodes[dlg.curIndex];
            bool needMoveNext = idx < nodes.Count - 1 && Math.Abs(node.Dist - dlg.Dist) > (Epsilon);
            node.Dist = dlg.Dist;
            double dbottom1 = 0, dbottom2 = 0;
            bool needEnable = (dlg.curIndex != 0 || pipe.connect == null) ? true : false;
            if (needEnable)
            {
                if (node.Sec1.IsJK())
                {
                    dbottom1 = dlg.IsLeftUseWorkLevel ? dlg.Bottom1 - node.Sec1.WorkLevel : dlg.Bottom11 - node.Sec1.ZhiJiaLevel;
                }
                else
                {
                    dbottom1 = dlg.IsLeftUseWorkLevel ? dlg.Bottom1 - node.Sec1.WorkLevel : dlg.Bottom11 - node.Sec1.GouNeiLevel;
                }
            }
            if (node.Sec2.IsJK())
            {
                dbottom2 = dlg.IsRightUseWorkLevel ? dlg.Bottom2 - node.Sec2.WorkLevel : dlg.Bottom22 - node.Sec2.ZhiJiaLevel;  
            }
            else
            {
                dbottom2 = dlg.IsRightUseWorkLevel ? dlg.Bottom2 - node.Sec2.WorkLevel : dlg.Bottom22 - node.Sec2.GouNeiLevel;
            }
            node.ReCalcSectionLevel(dbottom1, dbottom2);
            if (dlg.UseGradient)
            {
                node.Gradient = dlg.Gradient / 1000;
            }
            else if (idx < nodes.Count - 1)
            {
                node.Gradient = (nodes[idx + 1].Sec1.BottomLevel - node.Sec2.BottomLevel) / node.Dist;
            }
            if (idx > 0)
            {
                var preNode = nodes[idx - 1];
                //node之前的节点前管段的坡度，对应管顶和管底
                preNode.Gradient = (node.Sec1.BottomLevel - preNode.Sec2.BottomLevel) / preNode.Dist;
            }
            if (idx < nodes.Count - 1)
            {
                var nextNode = nodes[idx + 1];
                if (pipe.GndLineType > 0)
                {
                    foreach (var item in pipe.designGndLine)
                    {
                        if (Math.Abs(item.x - nextNode.Mileage) < Epsilon)
                        {
                            item.x = node.Mileage + node.Dist;
                        }
                    }
                }
                // The next node is placed at this node's mileage plus the edited distance.
                nextNode.Mileage = node.Mileage + node.Dist; //移动后的位置
                double dH = node.Sec2.BottomLevel + node.Dist * node.Gradient;
                if (!IsNodeHasVertDist(nextNode))
                {
                    nextNode.Sec2.BottomLevel = dH - (nextNode.Sec1.BottomLevel - nextNode.Sec2.BottomLevel);
                }
                nextNode.Sec1.BottomLevel = dH;
                if (idx < nodes.Count - 2)
                {
                    var nextNext = nodes[idx + 2];
                    nextNode.Dist = nextNext.Mileage - nextNode.Mileage;
                    nextNode.Gradient = (nextNext.Sec1.BottomLevel - nextNode.Sec2.BottomLevel) / nextNode.Dist;
                }
            }
            if (needMoveNext)
            {
                MxDrawPoint ptn = new MxDrawXLib.MxDrawPointClass();
                ptn.x = GetX(nodes[idx + 1].Mileage);
                MxDrawPoint pt = GetPlanePoint(ptn, idx + 1);
                bool bprefitting = false;
                foreach (var branchPipe in branchPipes)
                {
                    //假如下一个节点是分支管线的起点
                    if (branchPipe.NodeNo == idx + 1)
                    {
                        bprefitting = true;
                        break;
                    }
                }
                devDept.Geometry.Point3D[] points = StaticFunctions.GetdevDeptPoints(pipe.nodes[idx + 1].parent.currentGndNetVertex);
                if (bprefitting)
                {
                    Node2DEditing.MoveNodeLimited(mxPlane, pipe.nodes[idx + 1], pt, 1, out string error, points);
                }
                else
                {
                    Node2DEditing.MoveNodeRandom(mxPlane, pipe.nodes[idx + 1], pt, out string error, points);
                }
            }
            UpdateData();
            Erase();
            Draw(false);
        }

        /// <summary>
        /// 节点判断为竖向品字节点
        /// </summary>
        /// <param name="node">判断的对象</param>
        /// <returns>节点是否为品字节点</returns>
        private bool IsNodeHasVertDist(ZDNode node)
        {
            // Two ZM sections whose WaiHu levels differ by exactly half their Dw difference count
            // as unsplit. Dw 0.6 and 0.4 with WaiHu 48.0 and 48.1 differ by 0.1 either way, so the
            // result is false. Otherwise, differing work levels mean a split.
            if (node.Sec1.IsZM() && node.Sec2.IsZM())
            {
                double dWaiHu = Math.Abs((node.Sec1.Dw - node.Sec2.Dw) / 2);
                double BottmVert = Math.Abs(node.Sec1.WaiHuLevel - node.Sec2.WaiHuLevel);
                if (Math.Abs(dWaiHu - BottmVert) > Epsilon)
                {
                    return true;
                }
            }
            else if (Math.Abs(node.Sec1.WorkLevel - node.Sec2.WorkLevel) > Epsilon)
            {
                return true;
            }        
            return false;
        }

        /// <summary>
        /// 添加节点
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool AddNode(long id)
        {
            // Inserts a plan node at a chosen distance past the picked node, on the pipe's first
            // plan polyline. The distance must be strictly inside the segment, and the last node
            // cannot be chosen. Returns false only for an unknown ID.
            if (!id2NodeIndex.ContainsKey(id))
            {
                return false;
            }
            int idx = id2NodeIndex[id];
            if (idx == nodes.Count - 1)
            {
                MessageBox.Show("不能选择最后一个节点");
                return true;
            }
            var node = pipe.nodes[idx];
            var dlg = new FormZDAddNode
            {
                Offset = 0
            };

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                double offset = dlg.Offset;
                if (offset <= 0 || offset >= nodes[idx].Dist)
                {
                    MessageBox.Show($"距离超出范围，应为0~{nodes[idx].Dist.ToString("0.000")}");
                    return true;
                }
                MxDrawPoint ptn = new MxDrawPointClass();
                ptn.x = GetX(nodes[idx].Mileage + offset);
                MxDrawPoint pt = GetPlanePoint(ptn);
                var line = mxPlane.ObjectIdToObject(pipe.horizonal[0].id) as MxDrawPolyline;
                string error;
                devDept.Geometry.Point3D[] points = StaticFunctions.GetdevDeptPoints(node.parent.currentGndNetVertex);
                Node2DEditing.InsertNodeAt(mxPlane, line, pt, dlg.Rename, out error, points);
            }
            return true;
        }

        /// <summary>
        /// Deletes the picked node in the plan. End nodes are always deleted. Interior nodes at a
        /// real turn, neither near 0 nor near ±180, are refused with a message.
        /// </summary>
        public bool DelNode(long id)
        {
            if (!id2NodeIndex.ContainsKey(id))
            {
                return false;
            }
            int idx = id2NodeIndex[id];
            var node = pipe.nodes[idx];
            var horizon = mxPlane.ObjectIdToObject(pipe.horizonal[0].id) as MxDrawPolyline;

            string error;
            if (idx == 0 || idx == nodes.Count - 1)
            {
                Node2DEditing.DeleteNodeAt(mxPlane, node, true, out error);
                return true;
            }

            double angle = nodes[idx].Angle;
            if (Math.Abs(Math.Abs(angle) - 180) > Epsilon && Math.Abs(angle) > Epsilon)
            {
                MessageBox.Show("不能删除平面拐角处的节点！");
                return true;
            }
            Node2DEditing.DeleteNodeAt(mxPlane, node, true, out error);
            return true;
        }

        /// <summary>
        /// Adds a fitting at a picked X on the profile. It is attached to the nearer node of the
        /// bracketing pair, with a signed offset in metres. With x0 100, x1 160, scaleX 2 and a
        /// pick at 150, the next node is nearer, so the offset is -10 / 2 = -5 m. Returns false
        /// when no pair brackets the pick.
        /// </summary>
        public bool AddAttachment(MxDrawPoint pt, string blkName)
        {
            for (int i = 0; i < nodes.Count - 1; ++i)
            {
                var x0 = GetX(nodes[i].Mileage);
                var x1 = GetX(nodes[i + 1].Mileage);
                if (pt.x >= x0 && pt.x <= x1)
                {
                    Fitting fit = new Fitting();
                    fit.name = blkName;
                    Node node = null;
                    double dx;
                    if (pt.x - x0 <= x1 - pt.x)
                    {
                        node = pipe.nodes[i];
                        dx = pt.x - x0;
                    }
                    else
                    {
                        node = pipe.nodes[i + 1];
                        dx = pt.x - x1;
                    }
                    fit.offset = dx / scaleX;
                    node.fittings.Add(fit);
                    Erase();
                    Draw(false);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps the base and target picks to plan points and moves or copies the selected fittings
        /// there in the plan. A move also erases the picked profile blocks. After the redraw, ids
        /// is refilled with the new block IDs of the selected fittings.
        /// </summary>
        public bool MoveAttachment(MxDrawPoint ptBase, MxDrawPoint ptTo, List<long> ids, bool copy)
        {
            List<Fitting> selFits = new List<Fitting>();
            foreach (long id in ids)
            {
                if (id2Fitting.ContainsKey(id))
                {
                    selFits.Add(id2Fitting[id]);
                }
            }
            if (selFits.Count == 0)
            {
                return false;
            }
            MxDrawPolyline planePipe = GetPlanePline();  // 获取平面管
            MxDrawPoint curPosition = GetPlanePoint(ptBase);  // 获得当前平面管坐标
            MxDrawPoint newPosition = GetPlanePoint(ptTo);  // 获得新平面管坐标
            if (copy)
            {
                Fitting2DEditing.CopyFittingAt_200601(mxPlane, selFits, curPosition, planePipe, newPosition, planePipe);
            }
            else
            {
                Fitting2DEditing.MoveFittingAt_200601(mxPlane, selFits, curPosition, planePipe, newPosition, planePipe);
                foreach (long id in ids)
                {
                    mxdraw.Erase(id);
                }
            }

            Erase();
            Draw(false);
            ids.Clear();    // 重绘后所选附件的新图块，供复制的下一个插入点使用
            // Only fittings present in the rebuilt fitting2id are returned, so a fitting that was
            // not redrawn drops out of the selection.
            ids.AddRange(selFits.Where(fitting2id.ContainsKey).Select(f => fitting2id[f]));
            return true;
        }

        /// <summary>
        /// Variant of MoveAttachment whose base point is the first selected fitting's own mileage
        /// rather than a picked point.
        /// </summary>
        public bool MoveAttachment_old(MxDrawPoint pt, List<long> ids, bool copy)
        {
            List<Fitting> selFits = new List<Fitting>();
            foreach (long id in ids)
            {
                if (id2Fitting.ContainsKey(id))
                {
                    selFits.Add(id2Fitting[id]);
                }
            }
            if (selFits.Count == 0)
            {
                return false;
            }
            MxDrawPolyline planePipe = GetPlanePline();
            MxDrawPoint curPoint = new MxDrawXLib.MxDrawPointClass();
            int idx = GetAttachmentNodeIndex(selFits[0]);
            curPoint.x = GetX(nodes[idx].Mileage + selFits[0].offset);
            curPoint = GetPlanePoint(curPoint);
            MxDrawPoint newPoint = GetPlanePoint(pt);
            if (copy)
            {
                Fitting2DEditing.CopyFittingAt_200601(mxPlane, selFits, curPoint, planePipe, newPoint, planePipe);
            }
            else
            {
                Fitting2DEditing.MoveFittingAt_200601(mxPlane, selFits, curPoint, planePipe, newPoint, planePipe);
            }
            Erase();
            Draw(false);
            return true;
        }

        /// <summary>
        /// Index in pipe.nodes of the first node whose fitting list contains fit, or -1.
        /// </summary>
        private int GetAttachmentNodeIndex(Fitting fit)
        {
            for (int i = 0; i < pipe.nodes.Count; ++i)
            {
                if (pipe.nodes[i].fittings.Contains(fit))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Deletes the selected fittings through their plan entities, then redraws the profile from
        /// the model.
        /// </summary>
        public bool DelAttachment(List<long> ids)
        {
            List<Fitting> selFits = new List<Fitting>();
            foreach (long id in ids)
            {
                if (id2Fitting.ContainsKey(id))
                {
                    selFits.Add(id2Fitting[id]);
                }
            }
            if (selFits.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < selFits.Count; ++i)
            {
                Fitting fit = selFits[i];
                Fitting2DEditing.DeleteFittingAt(mxPlane, fit.plane);
            }
            Erase();
            Draw(false);
            return true;
        }

        /// <summary>
        /// Adds a CheckRoom to the picked node with dialog dimensions in metres, defaulting to 2.5
        /// left and right and 1 below and above.
        /// </summary>
        public bool AddCheckRoom(long id)
        {
            if (!id2NodeIndex.ContainsKey(id))
            {
                return false;
            }
            int idx = id2NodeIndex[id];
            Node node = pipe.nodes[idx];
            var dlg = new FormCheckRoom
            {
                Left = 2.5,
                Right = 2.5,
                Bottom = 1,
                Top = 1,
            };
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var cr = new CheckRoom
                {
                    left = dlg.Left,
                    right = dlg.Right,
                    bottom = dlg.Bottom,
                    top = dlg.Top,
                };
                node.checkrooms.Add(cr);
                Erase();
                Draw(false);
            }
            return true;
        }

        /// <summary>
        /// Edits a CheckRoom's dimensions in place. The object is shared with the node's list, so
        /// the model changes directly.
        /// </summary>
        public bool MoveCheckRoom(long id)
        {
            if (!id2CheckRoom.ContainsKey(id))
            {
                return false;
            }
            CheckRoom cr = id2CheckRoom[id];
            var dlg = new FormCheckRoom
            {
                Left = cr.left,
                Right = cr.right,
                Bottom = cr.bottom,
                Top = cr.top,
            };
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                cr.left = dlg.Left;
                cr.right = dlg.Right;
                cr.bottom = dlg.Bottom;
                cr.top = dlg.Top;
                Erase();
                Draw(false);
            }
            return true;
        }

        /// <summary>
        /// Removes the CheckRoom from every node's list, where absent this changes nothing, then
        /// redraws.
        /// </summary>
        public bool DeleteCheckRoom(long id)
        {
            if (!id2CheckRoom.ContainsKey(id))
            {
                return false;
            }
            CheckRoom cr = id2CheckRoom[id];
            foreach (Node node in pipe.nodes)
            {
                node.checkrooms.Remove(cr);
            }
            Erase();
            Draw(false);
            return true;
        }

        /// <summary>
        /// Lets the user edit the design ground line. The dialog receives the points that lie
        /// within 0.1 m of successive node mileages. On OK the per-segment lists are rebuilt from
        /// the edited line, and the profile is updated and redrawn.
        /// </summary>
        public void EditGround()
        {
            CalcLevel(false);
            FormGround dlg = new FormGround();
            dlg.GroundLine = pipe.designGndLine;
            List<int> nodeIndex = new List<int>();
            int ptIndex = 0;
            int nodeIdx = 0;
            // The scan advances to the next node only after matching the current one, so nodes are
            // matched in order.
            for (; ptIndex < pipe.designGndLine.Count; ++ptIndex)
            {
                if (Math.Abs(nodes[nodeIdx].Mileage - pipe.designGndLine[ptIndex].x) < 0.1)
                {
                    nodeIndex.Add(ptIndex);
                    nodeIdx++;
                    if (nodeIdx == nodes.Count)
                    {
                        break;
                    }
                }
            }
            dlg.NodeIndex = nodeIndex;
            dlg.UpdateColor();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                pipe.designGndLine = dlg.GroundLine;
                int ptIndex2 = 0;
                for (int i = 0; i < nodes.Count - 1; ++i)
                {
                    pipe.nodes[i].DesignGroundLevels = new List<MxDrawPoint>();
                    // Here a point exactly at the next node's mileage starts the next segment, and
                    // points beyond the last node are dropped.
                    for (; ptIndex2 < pipe.designGndLine.Count; ++ptIndex2)
                    {
                        if (pipe.designGndLine[ptIndex2].x >= nodes[i + 1].Mileage)
                        {
                            break;
                        }
                        pipe.nodes[i].DesignGroundLevels.Add(new MxDrawPoint() { x = pipe.designGndLine[ptIndex2].x - nodes[i].Mileage, y = 0, z = pipe.designGndLine[ptIndex2].z });
                    }
                }
                UpdateData();
                Erase();
                Draw(false);
            }
        }

        /// <summary>
        /// Lets the user edit the current ground line. On OK each node's levels are interpolated
        /// again and the node's plan vertex z is set to its current level. For type 0 the design
        /// line becomes the same list and the pipe node's design level is also written.
        /// </summary>
        public void EditCurrentGround()
        {
            CalcLevel(false);
            FormGround dlg = new FormGround();
            dlg.GroundLine = pipe.currentGndLine;
            List<int> nodeIndex = new List<int>();
            int ptIndex = 0;
            int nodeIdx = 0;
            for (; ptIndex < pipe.currentGndLine.Count; ++ptIndex)
            {
                if (Math.Abs(nodes[nodeIdx].Mileage - pipe.currentGndLine[ptIndex].x) < 0.1)
                {
                    nodeIndex.Add(ptIndex);
                    nodeIdx++;
                    if (nodeIdx == nodes.Count)
                    {
                        break;
                    }
                }
            }
            dlg.NodeIndex = nodeIndex;
            dlg.UpdateColor();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                pipe.currentGndLine = dlg.GroundLine;
                if (pipe.GndLineType == 0)
                {
                    pipe.designGndLine = dlg.GroundLine;
                }
                
                for (int i = 0; i < nodes.Count; ++i)
                {
                    var node = nodes[i];

                    node.CurrentGroundLevel = InterpolationY(pipe.currentGndLine, node.Mileage);
                    node.DesignGroundLevel = InterpolationY(pipe.designGndLine, node.Mileage);
                    pipe.nodes[i].vertex.position.z = node.CurrentGroundLevel;
                    if (pipe.GndLineType == 0)
                    {
                        pipe.nodes[i].designGroundLevel = node.DesignGroundLevel;
                    }
                }
                Erase();
                Draw(false);
            }
        }

        /// <summary>
        /// 添加节点加固块
        /// </summary>
        /// <param name="id">节点id</param>
        /// <returns>查询成功</returns>
        public bool AddNodeZJ(long id)
        {
            // Builds intermediate support offsets from (length, count) intervals. Lengths are
            // repeated count times and summed cumulatively. An entry with count 0 or less ends the
            // list, and its length then repeats to fill the segment. (5,2),(3,0) on 20 m gives 5,
            // 10, 13, 16, 19, stopping because 19 + 3 exceeds 20.
            if (!id2NodeIndex.ContainsKey(id))
            {
                return false;
            }
            var dlg = new FormZDAddNodeZJ();
            int idx = id2NodeIndex[id];
            dlg.InitIntervals(pipe.nodes[idx].JKZJoffset);
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                double dist = nodes[idx].Dist;
                List<double> offsets = new List<double>();
                double lastInterval = 0;
                foreach (var inte in dlg.Intervals)
                {
                    for (int i = 0; i < inte.Item2; ++i)
                    {
                        offsets.Add(inte.Item1);
                    }
                    if (inte.Item2 <= 0)
                    {
                        lastInterval = inte.Item1;
                        break;
                    }
                }
                for (int i = 1; i < offsets.Count; ++i)
                {
                    offsets[i] = offsets[i - 1] + offsets[i];
                }
                if (lastInterval <= 0)
                {
                    // Without a repeating interval, the offsets are stored as given, even if they
                    // run past the segment.
                    pipe.nodes[idx].JKZJoffset = offsets;
                    Erase();
                    Draw(false);
                    return true;
                }
                if ((offsets.Count > 0 ? offsets.Last() : 0) + lastInterval < dist)
                {
                    offsets.Add((offsets.Count > 0 ? offsets.Last() : 0) + lastInterval);
                }
                while (offsets.LastOrDefault() + lastInterval < dist)
                {
                    offsets.Add(offsets.Last() + lastInterval);
                }
                pipe.nodes[idx].JKZJoffset = offsets;
                Erase();
                Draw(false);
            }
            return true;
        }

        /// <summary>
        /// Replaces the plan-sketch line with segments broken at fitting symbols, drawn with its
        /// layer, colour and 0.35 width. The original is then erased. pipeLine must come from a
        /// prior Draw.
        /// </summary>
        public void BreakPipe()
        {
            List<MxDrawLine> lineList = new List<MxDrawLine>();
            for (int i = 0; i < nodes.Count - 1; ++i)
            {
                ZDNode preNode = i == 0 ? null : nodes[i - 1];
                ZDNode node = nodes[i];
                ZDNode nextNode = nodes[i + 1];
                List<MxDrawLine> pipePointList = BreakPipeByNode(preNode, node, nextNode);
                lineList.AddRange(pipePointList);
            }
            mxdraw.LayerName = pipeLine.Layer;
            mxdraw.DrawCADColorIndex = (short)pipeLine.colorIndex;
            foreach (var line in lineList)
            {
                var ptsLine = new MxDrawPointsClass();
                ptsLine.Add2(line.StartPoint);
                ptsLine.Add2(line.EndPoint);
                DrawPolyLine(ptsLine, 0.35);
            }
            pipeLine.Erase();
        }

        /// <summary>
        /// Starts from the node-to-node segment on the Sketch row and breaks it for fittings on the
        /// previous, current and next nodes. Each non-null break result replaces the working list.
        /// </summary>
        private List<MxDrawLine> BreakPipeByNode(ZDNode prevNode, ZDNode node, ZDNode nextNode)
        {
            var lineList = new List<MxDrawLine>();
            double y = items["Sketch"].Middle;
            MxDrawLine line = new MxDrawLineClass
            {
                StartPoint = new MxDrawPointClass() { x = GetX(node.Mileage), y = y, z = 0 },
                EndPoint = new MxDrawPointClass() { x = GetX(nextNode.Mileage), y = y, z = 0 }
            };
            lineList.Add(line);
            if (prevNode != null)
            {
                foreach (var fit in prevNode.PipeNode.fittings)
                {
                    var breakResult = BreakPipeAtFitting(line, fit, lineList);
                    if (breakResult != null)
                    {
                        lineList = breakResult;
                    }
                }
            }
            foreach (var fit in node.PipeNode.fittings)
            {
                var breakResult = BreakPipeAtFitting(line, fit, lineList);
                if (breakResult != null)
                {
                    lineList = breakResult;
                }
            }
            foreach (var fit in nextNode.PipeNode.fittings)
            {
                var breakResult = BreakPipeAtFitting(line, fit, lineList);
                if (breakResult != null)
                {
                    lineList = breakResult;
                }
            }
            return lineList;
        }

        /// <summary>
        /// Finds a drawn fitting's break points: its block's point entities transformed to world
        /// coordinates. Returns null when the fitting has no vertical ID, when fitting2id lacks it
        /// (the lookup throws and is caught), or when no point is found.
        /// </summary>
        private MxDrawPoints GetBreakPoints(AxMxDrawXLib.AxMxDrawX mxDraw, Fitting fitting)
        {
            try
            {
                if (fitting.vertical.Equals(ObjectId.kNull))
                {
                    return null;
                }
                MxDrawBlockReference blkRef = (MxDrawBlockReference)mxDraw.ObjectIdToObject(fitting2id[fitting]);
                MxDrawPoints result = new MxDrawPointsClass();
                MxDrawBlockTableRecordIterator iterator = blkRef.BlockTableRecord.NewIterator();
                while (!iterator.Done())
                {
                    MxDrawPointEntity point = iterator.GetEntity() as MxDrawXLib.MxDrawPointEntity;
                    if (point != null)
                    {
                        CPoint3d ptPoint = new CPoint3d(point.Position);
                        ptPoint.TransformBy(blkRef.BlockTransform);
                        result.Add2((MxDrawPoint)ptPoint);
                    }
                    iterator.Step(true, true);
                }
                if (result.Count < 1)
                {
                    return null;
                }
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same collection for an inserted block, but at least two points are required.
        /// </summary>
        private MxDrawPoints GetBreakPoints(AxMxDrawXLib.AxMxDrawX mxDraw, MxDrawBlockReference blkRef)
        {
            try
            {
                MxDrawPoints result = new MxDrawPointsClass();
                MxDrawBlockTableRecordIterator iterator = blkRef.BlockTableRecord.NewIterator();
                while (!iterator.Done())
                {
                    MxDrawPointEntity point = iterator.GetEntity() as MxDrawXLib.MxDrawPointEntity;
                    if (point != null)
                    {
                        CPoint3d ptPoint = new CPoint3d(point.Position);
                        ptPoint.TransformBy(blkRef.BlockTransform);
                        result.Add2((MxDrawPoint)ptPoint);
                    }
                    iterator.Step(true, true);
                }
                if (result.Count < 2)
                {
                    return null;
                }
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// One break point splits the pieces at that point. Two points cut out the span between
        /// them, ordered so p1 is nearer the original segment's start. Any other count, or an empty
        /// fitting map, returns null.
        /// </summary>
        private List<MxDrawLine> BreakPipeAtFitting(MxDrawLine line, Fitting fitting, List<MxDrawLine> lineList)
        {
            if (fitting2id.Count <= 0)
            {
                return null;
            }
            MxDrawPoints points = GetBreakPoints(mxdraw, fitting);
            if (points == null || points.Count <= 0)
            {
                return null;
            }
            if (points.Count == 1)
            {
                return PipeBreak.BreakLines(lineList, points.Item(0));
            }
            else if (points.Count == 2)
            {
                MxDrawPoint p1 = points.Item(0), p2 = points.Item(1);
                if (line.StartPoint.DistanceTo(p2) < line.StartPoint.DistanceTo(p1))
                {
                    p1 = points.Item(1);
                    p2 = points.Item(0);
                }
                return PipeBreak.BreakLines(lineList, p1, p2);
            }
            return null;
        }

        /// <summary>
        /// Intersects the line, extended, with the block and removes duplicate points. Up to two
        /// points are returned as they are, and more are reduced to the farthest pair.
        /// </summary>
        private MxDrawPoints IntersectWith(MxDrawLine line, MxDrawBlockReference blkRef)
        {
            try
            {
                MxDrawPoints points = line.IntersectWith(blkRef, MCAD_McExtendOption.mcExtendThisEntity);
                points = PipeBreak.RemovalPoints(points);
                if (points.Count <= 0)
                {
                    return null;
                }
                if (points.Count <= 2)
                {
                    return points;
                }
                return PipeBreak.GetFarthestPoints(points);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// True when the node has a CheckRoom or a fitting within 15 m of it, either side. GetData
        /// then widens the slice end.
        /// </summary>
        private bool NeedExtension(Node node)
        {
            if (node.checkrooms.Count > 0)
            {
                return true;
            }
            foreach (Fitting fit in node.fittings)
            {
                if (Math.Abs(fit.offset) <= ExtendLength)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the plan polyline of this pipe through the first id2pipe entry whose value is the
        /// pipe. First throws when there is none.
        /// </summary>
        public MxDrawPolyline GetPlanePline()
        {
            var pair = Pipes.dwgPipes.id2pipe.First(n => n.Value == pipe);
            var pid = pair.Key;
            if (pid == null)
            {
                return null;
            }
            return (MxDrawPolyline)mxPlane.ObjectIdToObject(pid.id);
        }

        /// <summary>
        /// Straight-line value at x through (x1, y1) and (x2, y2): x 5 between (0, 48.0) and (20,
        /// 47.6) gives 47.9. Equal x1 and x2 divide by zero.
        /// </summary>
        private double InterpolationY(double x1, double y1, double x2, double y2, double x)
        {
            return (((x - x1) / (x2 - x1)) * (y2 - y1)) + y1;
        }

        /// <summary>
        /// Uses the first segment below x2 and the second segment from x2 on.
        /// </summary>
        private double InterpolationY(double x1, double y1, double x2, double y2, double x3, double y3, double x)
        {
            if (x < x2)
            {
                return InterpolationY(x1, y1, x2, y2, x);
            }
            return InterpolationY(x2, y2, x3, y3, x);
        }

        /// <summary>
        /// Piecewise-linear x→z lookup, clamped to the end values. Points (0, 50), (10, 52) and x 5
        /// give 51, while x -3 gives 50. The list must be non-empty and sorted by x.
        /// </summary>
        private double InterpolationY(List<MxDrawPoint> xz, double x)
        {
            double result = 0;
            if (x <= xz.First().x)
            {
                result = xz.First().z;
            }
            else if (x >= xz.Last().x)
            {
                result = xz.Last().z;
            }
            else
            {
                for (int i = 1; i < xz.Count; ++i)
                {
                    if (x <= xz[i].x)
                    {
                        result = InterpolationY(xz[i - 1].x, xz[i - 1].z, xz[i].x, xz[i].z, x);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// With startNode 10 and nodeCount 5: node 12 gives 2, while 15 and 9 give -1.
        /// </summary>
        private int GetNodeIndex(int nodeNo)
        {
            int result = nodeNo - startNode;
            if (result < 0 || result >= nodeCount)
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// 获取断面区间节点的个数
        /// </summary>
        /// <param name="startNodeIndex">区间开始的节点编号</param>
        /// <param name="startSecIndex">区间开始的断面编号</param>
        /// <returns>区间内的节点数</returns>
        private int GetSameSecNum(int startNodeIndex, int startSecIndex)
        {
            // Counts pipe nodes from startNodeIndex until a node inside the slice, other than its
            // last, has a different non-zero section index. The breaking node is included in the
            // count, and index 0 is never counted. From 0, with nodes 0–2 in section 2 and node 3
            // in section 3, the result is 3.
            int num = 0;
            for (int i = startNodeIndex; i < pipe.nodes.Count; ++i)
            {
                if (i != 0)
                {
                    ++num;
                    int idx = GetNodeIndex(i);
                    if (idx < 0)
                    {
                        continue;
                    }
                    var section = pipe.nodes[i].section;
                    if (section != null && idx != nodes.Count - 1
                        && section.index != 0 && section.index != startSecIndex)
                    {
                        break;
                    }
                }
            }
            return num;
        }

        private List<double> ParseCrossSize(string str)
        {
            // Replaces every run of non-digits with a space and converts each digit run to metres.
            // "DN300" gives [0.3] and "1200X800" gives [1.2, 0.8].
            return Regex.Replace(str, "[^0-9]+", " ").Split(' ').Where(word => word.Length > 0).Select(word => double.Parse(word) / 1000).ToList();
        }
    }
}
