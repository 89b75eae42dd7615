/*
 * Implements the interactive node commands for plan-view pipe polylines in an MxDraw control:
 * insert one node, insert evenly spaced nodes, delete a node and move a node. Each command method
 * loops on entity and point prompts and hands the edit to a static worker (InsertNodeAt,
 * DeleteNodeAt, MoveNodeRandom, MoveNodeLimited). The worker changes the polyline vertex and the
 * matching entry of Pipe.nodes together, so vertex i and nodes[i] stay aligned. It then moves the
 * piles, crosses and fittings stored on the affected nodes according to their offsets and rebuilds
 * the node, length and angle tags. Ground and design levels come from interpolation between
 * neighbour nodes or from the calNodeGroundLevel HTTP service. After each successful edit the
 * pipe's profile is redrawn with Program.MainForm.CreateZD, and the commands share the
 * Pipes.dwgPipes maps and the g_Pts ground points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxMxDrawXLib;
using MxDrawXLib;
using devDept.Geometry;
using System.Windows.Forms;
using Newtonsoft.Json;
using Public;
using CalService;

namespace RaldaVel
{
    /// <summary>
    /// Holds the node editing commands for one drawing control, which it passes on to PlaneEditing.
    /// The instance methods run the user prompts. The static methods do the geometry and data edits
    /// and can be called with any AxMxDrawX.
    /// </summary>
    public class Node2DEditing : PlaneEditing
    {
        /// <summary>
        /// Ground points passed as groundPts to InsertNodeAt, MoveNodeRandom and MoveNodeLimited.
        /// They are sent to the ground-level service whenever the pipe has no currentGndNetVertex
        /// points of its own. Nothing in this class assigns the field, so the caller must set it
        /// before using these commands.
        /// </summary>
        public Point3D[] g_Pts;
        /// <summary>
        /// No setup of its own; the control is stored by PlaneEditing and used here as mxDrawX.
        /// </summary>
        public Node2DEditing(AxMxDrawX ctrl) : base(ctrl)
        {

        }

        /// <summary>
        /// Interactive loop that inserts one node per pass. The user picks a pipe polyline, then a
        /// point that is snapped onto one of the two segments next to the vertex nearest the pick.
        /// InsertNodeAt does the edit and the profile is redrawn. The loop ends only when a prompt
        /// returns a status other than mcOk, a null point, or a pipe without a profile.
        /// </summary>
        public void InsertNode()
        {
            // Node, length and angle tags are created before the loop because InsertNodeAt decides
            // whether to tag the new node and rebuild length tags by checking whether the
            // neighbour nodes already carry tags.
            NodeTag nodeTag = new NodeTag(mxDrawX);
            nodeTag.CreateNodeTag();
            PipeLengthTag pipeLength = new PipeLengthTag(mxDrawX);
            pipeLength.CreateLengthTag();
            pipeLength.CreateAngleTag();
            // The rename panel stays visible for the whole command. Its IsRename value is read on
            // every insertion, and the finally block hides it on every exit path.
            Program.MainForm.pNodeRename.Show();
            try
            {
                MxDrawUiPrEntity getEntity = new MxDrawUiPrEntity();
                getEntity.isAllowNone = true;
                getEntity.setFilter(BuildFilter());
                getEntity.message = "\n请选择需要增加节点的管段";
                
                // One iteration per inserted node. The locals are reset at the top so that nothing
                // from the previous pick carries over.
                while (true)
                {
                    MxDrawPolyline line = null;
                    MxDrawPoint ptProj = null;
                    MxDrawPoint vert = null;
                    MxDrawPoint vertBfr = null;
                    MxDrawPoint vertNext = null;
                    MxDrawPoint ptNode = null;
                    // Repeats the entity prompt until both a polyline and a pick point are
                    // available. A pick that does not pass the filter or is not a polyline just
                    // asks again.
                    do
                    {
                        mxDrawX.MakeCurrentOcx();
                        if (getEntity.go() != MCAD_McUiPrStatus.mcOk)
                        {
                            return;
                        }
                        line = getEntity.Entity() as MxDrawPolyline;
                        ptProj = getEntity.pickPoint();
                    } while (line == null || ptProj == null);

                    // The nearest vertex anchors the snapping below. vertBfr is null at the first
                    // vertex and vertNext is null at the last one, so only the segments that
                    // actually exist are tested.
                    int index = GetClosestVertexIndex(line, ptProj);
                    vert = line.GetPointAt(index);
                    vertBfr = index <= 0 ? null : line.GetPointAt(index - 1);
                    vertNext = index >= line.NumVerts - 1 ? null : line.GetPointAt(index + 1);
                    ObjectId id = new ObjectId(line.ObjectID);
                    // Assumes every polyline that passes BuildFilter is registered in id2pipe.
                    Pipe parent = Pipes.dwgPipes.id2pipe[id];

                    // CreateZD is called after every insertion, so an existing profile entry in
                    // pipe2ZD is required before any change is made. Without it the command stops
                    // here.
                    if (!Pipes.dwgPipes.pipe2ZD.ContainsKey(parent))
                    {
                        System.Windows.Forms.MessageBox.Show("当前管线还未生成纵断，添加节点前请先生成纵断。");
                        Program.MainForm.pNodeRename.Hide();
                        return;
                    }
                    // ptProj is reused to hold the final snapped node position; null means the
                    // current click has not produced a valid position yet.
                    ptProj = null;
                    while (true)
                    {
                        // The rubber band starts at the anchor vertex. A null point ends the whole
                        // command, which leaves the finally block to hide the panel.
                        ptNode = new MxDrawUtility().GetPoint(vert, "\n选择节点位置");

                        if (null == ptNode)
                        {
                            return;
                        }
                        // The click is converted to WCS, projected onto the polyline and converted
                        // back to UCS, so that distances are compared in the same frame as the
                        // vertices.
                        MxDrawPoint ptProj2 = CPoint3d.WcsToUcs(line.GetClosestPointTo2(CPoint3d.UcsToWcs(ptNode), false));
                        if (ptProj2 != null)
                        {
                            CPoint3d ptBfrClone = new CPoint3d(vert);
                            double dist = ptNode.DistanceTo(vert);
                            double dist2 = ptProj2.DistanceTo(vert);
                            // Tests whether the projection lies on segment vert–vertBfr by
                            // checking that |vert,vertBfr| equals dist2 + |proj,vertBfr| with
                            // tolerance 0.01. For vert (0,0), vertBfr (10,0) and proj (3,0): 10 =
                            // 3 + 7, so the test passes.
                            if (vertBfr != null && MathX.IsEqual(vert.DistanceTo(vertBfr), dist2 + ptProj2.DistanceTo(vertBfr), 0.01))
                            {
                                // The node is placed at the click's straight-line distance from
                                // the vertex, not at the projection. Clicking (3,4) gives dist 5 <
                                // 10, so the node goes to (5,0). A dist at or beyond the segment
                                // length leaves ptProj null and the user is prompted again.
                                if (dist < vert.DistanceTo(vertBfr))
                                {
                                    CVector3d vTmp = new CVector3d(vert, vertBfr).Normal();
                                    ptProj = ptBfrClone + vTmp * dist;
                                }
                            }
                            else if (vertNext != null &&
                                     MathX.IsEqual(vert.DistanceTo(vertNext), dist2 + ptProj2.DistanceTo(vertNext), 0.01) &&
                                     dist < vert.DistanceTo(vertNext))
                            {
                                CVector3d vTmp = new CVector3d(vert, vertNext).Normal();
                                ptProj = ptBfrClone + vTmp * dist;
                            }

                            // Leaves the point prompt once a position strictly inside one of the
                            // two adjacent segments has been found.
                            if (ptProj != null)
                            {
                                break;
                            }
                        }
                    }

                    string msg;
                    // InsertNodeAt returns null with msg set when the point is not on the pipe.
                    // Otherwise it returns the new node, and the pipe's profile is then redrawn.
                    if (InsertNodeAt(mxDrawX, line, ptProj, Program.MainForm.pNodeRename.IsRename, out msg, g_Pts) == null)
                    {
                        if (!string.IsNullOrEmpty(msg))
                        {
                            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        Program.MainForm.CreateZD(parent);
                    }
                }
            }
            catch(Exception ex)
            {
                
            }
            finally
            {
                // Runs on every exit, including the returns inside the loop and an exception
                // swallowed by the empty catch.
                Program.MainForm.pNodeRename.Hide();
            }
        }

        /// <summary>
        /// Inserts a series of nodes at a fixed spacing from a chosen base node, toward the next
        /// node when FormInsertNodes.NodeSpace is positive or the previous node when it is
        /// negative. Insertion stops at NodeCount nodes or before the neighbour is reached.
        /// FormInsertNodes supplies the spacing, count and rename setting, and the loop repeats for
        /// another base node until the prompt is cancelled.
        /// </summary>
        public void InsertBatchNodes()
        {
            NodeTag nodeTag = new NodeTag(mxDrawX);
            nodeTag.CreateNodeTag();
            PipeLengthTag pipeLength = new PipeLengthTag(mxDrawX);
            pipeLength.CreateLengthTag();
            pipeLength.CreateAngleTag();
            FormInsertNodes.ShowForm();
            try
            {
                MxDrawUiPrEntity getEntity = new MxDrawUiPrEntity();
                getEntity.isAllowNone = true;
                // Only node blocks can be picked, because the base position and direction come
                // from a Node and its neighbours.
                getEntity.setFilter(BuildFilterOfNode());
                getEntity.message = "\n请选择基准节点";
               
                while (true)
                {
                    mxDrawX.MakeCurrentOcx();
                    if (getEntity.go() != MCAD_McUiPrStatus.mcOk)
                    {
                        return;
                    }
                    // A direct cast rather than as: a non-block entity throws and is absorbed by
                    // the empty catch, which ends the command.
                    MxDrawBlockReference blockRef = (MxDrawBlockReference)getEntity.Entity();
                    if (blockRef != null)
                    {
                        ObjectId blockId = new ObjectId(blockRef.ObjectID);
                        // Maps the picked block back to its Node. Blocks that are not registered
                        // node tags return null and are ignored.
                        Node curNode = NodeTag.FindNode(blockId);
                        if (curNode != null)
                        {
                            // Reverse lookup of the pipe polyline id by matching the Pipe object,
                            // since Node keeps a reference to its parent Pipe but not the polyline
                            // id.
                            ObjectId id = Pipes.dwgPipes.id2pipe.Where(n => n.Value == curNode.parent).First().Key;
                            if (id == null || id.Equals(ObjectId.kNull))
                            {
                                mxDrawX.Prompt("\n未找到节点标识所属的管线，请重新选择");
                            }
                            else
                            {
                                Pipe parent = Pipes.dwgPipes.id2pipe[id];
                                // As in InsertNode, the profile must already exist because
                                // CreateZD runs after the batch.
                                if (!Pipes.dwgPipes.pipe2ZD.ContainsKey(parent))
                                {
                                    System.Windows.Forms.MessageBox.Show("当前管线还未生成纵断，添加节点前请先生成纵断。");
                                    return;
                                }
                                MxDrawPolyline line = (MxDrawPolyline)(mxDrawX.ObjectIdToObject(id.id));
                                if (line == null)
                                {
                                    mxDrawX.Prompt("\n未找到节点标识所属的管线，请重新选择");
                                }
                                else
                                {
                                    Node findNode = null;
                                    Node nextNode = null;
                                    // The sign of NodeSpace picks the neighbour. A NodeSpace of
                                    // zero, or a base node at the end being moved away from,
                                    // leaves nextNode null and nothing is inserted.
                                    int index = parent.nodes.IndexOf(curNode);
                                    if (index < parent.nodes.Count - 1 && FormInsertNodes.NodeSpace > 0)
                                    {
                                        nextNode = parent.nodes[index + 1];
                                    }
                                    else if (index > 0 && FormInsertNodes.NodeSpace < 0)
                                    {
                                        nextNode = parent.nodes[index - 1];
                                    }
                                    if (nextNode != null)
                                    {
                                        // Both ends are flattened to XY, so the spacing is
                                        // measured in plan.
                                        MxDrawPoint ptFrm = curNode.vertex.position.ConvertToPointXY();
                                        MxDrawPoint ptTo = nextNode.vertex.position.ConvertToPointXY();
                                        // Unit direction from the base node toward the chosen
                                        // neighbour; every insertion point is measured from the
                                        // fixed ptFrm along this vector.
                                        CVector3d vTmp = new CVector3d(ptFrm, ptTo).Normal();
                                        double dist = ptFrm.DistanceTo(ptTo);
                                        for (int nodeIndex = 1; nodeIndex <= FormInsertNodes.NodeCount; nodeIndex++)
                                        {
                                            // Offset of the k-th node is
                                            // k*|NodeSpace|*1000/PlaneScale drawing units. With
                                            // NodeSpace 20, PlaneScale 1000 and a 50-unit segment,
                                            // nodes go at 20 and 40, and the third offset, 60,
                                            // stops the loop. An offset equal to the segment
                                            // length also stops it, so no node lands on the
                                            // neighbour.
                                            double offSet = nodeIndex * Math.Abs(FormInsertNodes.NodeSpace) * 1000 / PlaneScale;
                                            if (dist <= offSet)
                                            {
                                                break;
                                            }
                                            // Each new point lies on the original segment.
                                            // InsertNodeAt searches pipe.nodes again every time,
                                            // so it finds the sub-segment created by the previous
                                            // insertion.
                                            MxDrawPoint ptTmpt = new CPoint3d(ptFrm) + vTmp * offSet;
                                            string msg;

                                            // msg is discarded, and findNode keeps only the result
                                            // of the last insertion.
                                            findNode = InsertNodeAt(mxDrawX, line, ptTmpt, FormInsertNodes.IsRename, out msg, g_Pts);
                                        }
                                        if (findNode != null)
                                        {
                                            // One profile redraw per batch, done only when the
                                            // last insertion returned a node.
                                            Program.MainForm.CreateZD(parent);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Deletes picked node blocks one at a time until the prompt is cancelled. DeleteNodeAt
        /// refuses end nodes and nodes with child pipes and reports the reason; the user may then
        /// pick again.
        /// </summary>
        public void DeleteNode()
        {
            // Node blocks are the only selectable targets, so tags are rebuilt when none exist
            // yet.
            if (!NodeTag.HasNodeTag())
            {
                NodeTag.RefreshNodeTag(mxDrawX);
            }
            Program.MainForm.pNodeRename.Show();
            try
            {
                MxDrawUiPrEntity getEntity = new MxDrawUiPrEntity();
                getEntity.isAllowNone = true;
                getEntity.setFilter(BuildFilterOfNode());
                getEntity.message = "\n请选择要删除的节点";
                while (true)
                {
                    mxDrawX.MakeCurrentOcx();
                    if (getEntity.go() != MCAD_McUiPrStatus.mcOk)
                    {
                        return;
                    }
                    MxDrawBlockReference blockRef = (MxDrawBlockReference)getEntity.Entity();
                    if (blockRef != null)
                    {
                        ObjectId blockId = new ObjectId(blockRef.ObjectID);

                        Node node = NodeTag.FindNode(blockId);
                        if (node != null)
                        {
                            string msg;
                            if (!DeleteNodeAt(mxDrawX, node, Program.MainForm.pNodeRename.IsRename, out msg))
                            {
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                // After a refused deletion the loop continues with a new pick
                                // instead of ending.
                                continue;
                            }
                            else
                            {
                                // node.parent is still the pipe the node was removed from, so that
                                // pipe's profile is redrawn.
                                Program.MainForm.CreateZD(node.parent);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                Program.MainForm.pNodeRename.Hide();
            }
        }

        /// <summary>
        /// Finds a second node block at the same plan position as blockRef, for example the first
        /// node of a branch that sits on a main-pipe node. A crossing selection over a 10×10 box
        /// centred on the block collects candidates, and the first other block within 0.001 in XY
        /// wins. Returns null when there is no such block.
        /// </summary>
        Node FindNodeBranch(MxDrawBlockReference blockRef)
        {
            Node find = null;
            MxDrawSelectionSet ss = new MxDrawSelectionSet();
            MxDrawResbuf rb = BuildFilterOfNode();
            MxDrawPoint ptFrm = new MxDrawPoint
            {
                x = blockRef.Position.x - 5,
                y = blockRef.Position.y - 5,
                z = 0
            };
            MxDrawPoint ptTo = new MxDrawPoint
            {
                x = blockRef.Position.x + 5,
                y = blockRef.Position.y + 5,
                z = 0
            };
            // The window is only a coarse prefilter; the exact position test is done below.
            ss.Select(MCAD_McSelect.mcSelectionSetCrossingAll, ptFrm, ptTo, rb);
            for (int i = 0; i < ss.Count; i++)
            {
                MxDrawBlockReference b = ss.Item(i) as MxDrawBlockReference;
                // Skips the block that was picked, so only a different block at the same spot is
                // accepted.
                if (!b.ObjectID.Equals(blockRef.ObjectID))
                {
                    // Tolerance 0.001 in plan treats the two blocks as one point regardless of
                    // their Z.
                    if (b.Position.ConvertToPointXY().DistanceTo(blockRef.Position.ConvertToPointXY()) < 0.001)
                    {
                        find = NodeTag.FindNode(new ObjectId(b.ObjectID));
                        break;
                    }
                }

            }
            return find;
        }

        /// <summary>
        /// Moves picked nodes until the prompt is cancelled. A node without child pipes is moved
        /// freely to any picked point with MoveNodeRandom. A node with children can only slide
        /// along its adjacent segments with MoveNodeLimited, after the user chooses whether the
        /// main pipe or the branch drives the move. The changed pipes' profiles are redrawn after
        /// each move.
        /// </summary>
        public void MoveNode()
        {
            if (!NodeTag.HasNodeTag())
            {
                NodeTag.RefreshNodeTag(mxDrawX);
            }
            try
            {
                MxDrawUiPrEntity getEntity = new MxDrawUiPrEntity();
                getEntity.isAllowNone = true;
                getEntity.setFilter(BuildFilterOfNode());
                getEntity.message = "\n请选择要移动的节点";
                while (true)
                {
                    mxDrawX.MakeCurrentOcx();
                    if (getEntity.go() != MCAD_McUiPrStatus.mcOk)
                    {
                        return;
                    }
                    MxDrawBlockReference blockRef = (MxDrawBlockReference)getEntity.Entity();
                    if (blockRef != null)
                    {
                        ObjectId blockId = new ObjectId(blockRef.ObjectID);
                        Node node = NodeTag.FindNode(blockId);
                        if (node != null)
                        {
                            // When another node block shares this position, that node replaces the
                            // picked one, so the decision below is made on the node that
                            // FindNodeBranch found.
                            Node findBranch = FindNodeBranch(blockRef);
                            if (findBranch != null)
                            {
                                node = findBranch;
                            }
                            if (node.children == null || node.children.Count <= 0)
                            {
                                // Any point at least 0.01 from the node is accepted; null ends the
                                // command.
                                MxDrawPoint pt = PickPoint(node);
                                if (pt == null)
                                {
                                    return;
                                }
                                string msg;
                                // On failure the box shows a fixed text rather than msg.
                                if (!MoveNodeRandom(mxDrawX, node, pt, out msg, g_Pts))
                                {
                                    MessageBox.Show("所选不是管线，请重新选择", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    // needRecalZDGndLine is set before CreateZD so the redraw
                                    // knows the ground line under this pipe has changed.
                                    node.parent.needRecalZDGndLine = true;
                                    Program.MainForm.CreateZD(node.parent);
                                }
                            }
                            else
                            {
                                // -1 on cancel. 1 means a pipe that does not contain the node was
                                // picked (a branch); 0 means the node's own pipe was picked.
                                int mode = SelectBranchPipe(node);
                                if (mode == -1)
                                {
                                    return;
                                }
                                // The point is constrained to the two segments beside the node and
                                // may not land on either neighbour vertex.
                                MxDrawPoint pt = PickPointEx(mxDrawX, node);
                                if (pt == null)
                                {
                                    return;
                                }
                                string msg;
                                if (!MoveNodeLimited(mxDrawX, node, pt, mode, out msg, g_Pts))
                                {
                                    MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    node.parent.needRecalZDGndLine = true;
                                    Program.MainForm.CreateZD(node.parent);
                                    // Each child pipe's geometry was changed too, either by
                                    // MoveNodeRandom on its first node or by MoveBranch, so every
                                    // child profile is redrawn.
                                    foreach (var b in node.children)
                                    {
                                        Program.MainForm.CreateZD(b);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        //刷新节点高度
        public static double GetDesignGndLevel(MxDrawPoint pt, Point3D[] groundPts, Node prevNode, Node nextNode, ref Node curNode)
        {
            MxDrawPoint pnt1 = prevNode.vertex.position.ConvertToPointXY();
            MxDrawPoint pnt2 = nextNode.vertex.position.ConvertToPointXY();
            double len1 = pnt1.DistanceTo(pt);
            double len2 = pnt1.DistanceTo(pnt2);
            // Interpolation runs from prev's right bottom level to next's left bottom level. With
            // 10.0 and 8.0, len2 100 and len1 25, the slope term is -0.5, so both bottom levels
            // become 9.5.
            double delString1 = ((nextNode.leftBottomLevel - prevNode.rightBottomLevel) / len2) * len1;
            curNode.leftBottomLevel = curNode.rightBottomLevel = prevNode.rightBottomLevel + delString1;

            // Design ground is interpolated the same way for every ground-line type; the service
            // call below may override it.
            if (prevNode.parent.GndLineType == 1)
            {
                double delStringDsn = ((nextNode.designGroundLevel - prevNode.designGroundLevel) / len2) * len1;
                curNode.designGroundLevel = prevNode.designGroundLevel + delStringDsn;
            }
            else
            {
                double delStringDsn = ((nextNode.designGroundLevel - prevNode.designGroundLevel) / len2) * len1;
                curNode.designGroundLevel = prevNode.designGroundLevel + delStringDsn;
            }
            JsonPipe pipe = new JsonPipe();

            // The pipe's own current ground vertices take priority over the shared groundPts as
            // the point set sent to the service.
            if (prevNode.parent.currentGndNetVertex.Count > 0)
            {
                pipe.gndPts.g_Pts = prevNode.parent.currentGndNetVertex.GetdevDeptPoints();
            }
            else
            {
                pipe.gndPts.g_Pts = groundPts;
            }
            JsonNode pnode = new JsonNode();
            pnode.name = curNode.name;
            // The full 3D vertex position of curNode is sent, so the caller must have stored the
            // new position before calling.
            MxDrawPoint ptxy = curNode.vertex.position;
            pnode.position.X = ptxy.x;
            pnode.position.Y = ptxy.y;
            pnode.position.Z = ptxy.z;
            pnode.leftBottomLevel = curNode.leftBottomLevel;
            pnode.rightBottomLevel = curNode.rightBottomLevel;

            pipe.jsonNodes.Add(pnode);

            // h starts as the interpolated design ground and stays so when the service is not
            // called, fails or returns a non-"0" code.
            double h = curNode.designGroundLevel;
            if (prevNode.parent.GndLineType == 0 || prevNode.parent.GndLineType == 2 || prevNode.parent.GndLineType == 3)
            {
                string reqdata = JsonConvert.SerializeObject(pipe);
                CalZDData calZD = new CalZDData();
                // The request carries the ground points and this one node; the response data is
                // deserialized as a single double.
                string res = StaticFunctions.HttpPost(FormMain.httpUrl + "hpipe/cad/calNodeGroundLevel", reqdata, FormMain.userprofile.token);
                if (res != null)
                {
                    ReCordData record = JsonConvert.DeserializeObject<ReCordData>(res);
                    if (record.code.Equals("0"))
                    {
                        h = JsonConvert.DeserializeObject<double>(record.data.ToString());
                    }
                    else
                    {
                        MessageBox.Show(record.msg.ToString());
                    }
                }
                else
                {
                    MessageBox.Show("连接服务器失败,请稍后重试！");
                }
                // h1 is the depth in thousandths from ground to the bottom level, less
                // prevNode.section.dw/1000. With h 12.0, dw 300 and bottom 9.5: (12.0 - 0.3 - 9.5)
                // * 1000 = 2200. h2 gets the same value.
                curNode.h1 = (h - prevNode.section.dw / 1000 - curNode.leftBottomLevel) * 1000;
                curNode.h2 = curNode.h1;

                // Cached DesignGroundLevels on both nodes are cleared so they are rebuilt from the
                // new values.
                curNode.DesignGroundLevels = null;
                prevNode.DesignGroundLevels = null;
                curNode.designGroundLevel = h;
            }
            else
            {
                // Types other than 0, 2 and 3 compute h1 from the interpolated design ground with
                // the same formula.
                curNode.h1 = (curNode.designGroundLevel - prevNode.section.dw / 1000 - curNode.leftBottomLevel) * 1000;
                curNode.h2 = curNode.h1;

                curNode.DesignGroundLevels = null;
                prevNode.DesignGroundLevels = null;
            }
            return h;
        }

        //插入当前地面线
        public static void InsertCurGndLinePoint(AxMxDrawX mxDraw, Pipe pipe, Node node, double curGndLevel)
        {
            MxDrawPolyline line = (MxDrawPolyline)mxDraw.ObjectIdToObject(pipe.horizonal[0].id);
            MxDrawPoints points = new MxDrawPoints();
            // The vertices are flattened to XY so the chainage is a plan length.
            for (int k = 0; k < line.NumVerts; k++)
            {
                MxDrawPoint pointxy = (line.GetPointAt(k)).ConvertToPointXY();
                points.Add2(pointxy);
            }
            MxDrawBlockTableRecord space = ((MxDrawDatabase)mxDraw.GetDatabase()).CurrentSpace();
            // The flattened copy is added to the current space only so that GetDistAtPoint2 can
            // measure along it. It is erased right after.
            MxDrawPolyline newLine = space.AddPolyline2(points, 0);
            double distAtPoint = newLine.GetDistAtPoint2(node.vertex.position.ConvertToPointXY());
            newLine.Erase();
            int insertIndex = 0;
            // Finds the first point whose chainage exceeds distAtPoint by more than 1. For x
            // values 0, 50, 100 and distAtPoint 60, the index is 2. A point within 1 of an
            // existing chainage goes after it, and past the end it is appended.
            for (insertIndex = 0; insertIndex < pipe.currentGndLine.Count; insertIndex++)
            {
                if (pipe.currentGndLine.ElementAt(insertIndex).x - distAtPoint > 1)
                {
                    break;
                }
            }
            // y stays 0 and z holds the level, so the list stores (chainage, level) pairs.
            pipe.currentGndLine.Insert(insertIndex, new MxDrawPoint()
            {
                x = distAtPoint,
                y = 0,
                z = curGndLevel
            });
            MxDrawPoint pntNew = new MxDrawPoint()
            {
                x = node.vertex.position.x,
                y = node.vertex.position.y,
                z = curGndLevel
            };

            // The label is drawn at the node's plan position with the level as Z.
            CreateGndEntity(mxDraw, pntNew);
            pipe.currentGndNetVertex.Add(pntNew);
        }
        //新增节点同时创建管线相应地面实体
        public static void CreateGndEntity(AxMxDrawX mxDraw, MxDrawPoint ptTo)
        {
            mxDraw.MakeCurrentOcx();
            MxDrawSelectionSet ss = new MxDrawSelectionSet();
            MxDrawResbuf rb = new MxDrawResbuf();
            // Group code 8 filters on the layer name; 5020 filters on the configured entity type.
            rb.AddStringEx(Pipes.dwgPipes.gndEntityLayer, 8);
            rb.AddStringEx(Pipes.dwgPipes.gndEntityType, 5020);
            ss.Select(MCAD_McSelect.mcSelectionSetAll, null, null, rb);
            if (ss.Count == 0)
            {
                MessageBox.Show("请先生成三维地形。");
                return;
            }
            MxDrawEntity ent = ss.Item(0);
            MxDrawBlockTableRecord space = ((MxDrawDatabase)mxDraw.GetDatabase()).CurrentSpace();
            if (ent is MxDrawBlockReference)
            {
                MxDrawBlockReference blockRef = ent as MxDrawBlockReference;
                // The block is inserted at the origin with scale 1 and rotation 0, then moved by
                // the difference from its position to ptTo.
                MxDrawBlockReference blockNew = space.InsertBlock(0, 0, blockRef.GetBlockName(), 1, 0);
                blockNew.Move(blockNew.Position, ptTo);
                blockNew.Layer = "HPC_新增地面高";
                blockNew.colorIndex = ent.colorIndex;

                // The new attribute is created at the block's position, so it is translated by the
                // vector from its current position to ptTo to sit on the point.
                MxDrawAttribute att = blockNew.AppendAttribute();
                att.IsInvisible = false;
                att.Layer = "HPC_新增地面高";
                att.colorIndex = ent.colorIndex;
                att.Tag = "height";
                att.TextString = ptTo.z.ToString("f3");

                MxDrawMatrix3d matrix = new MxDrawMatrix3d();
                matrix.Translation(CVector3d.From(att.Position, ptTo));
                att.TransformBy(matrix);
                mxDraw.Regen();

            }
            else if (ent is MxDrawText)
            {
                MxDrawText txtRef = ent as MxDrawText;
                MxDrawText txt = space.AddText(ptTo.x, ptTo.y, ptTo.z.ToString("f3"), txtRef.Height, 0, MCAD_McHorizontalAlignment.mcHorizontalAlignmentLeft, MCAD_McVerticalAlignment.mcVerticalAlignmentBottom);
                txt.Layer = "HPC_新增地面高";
                txt.colorIndex = ent.colorIndex;
            }
        }
        /// <summary>
        /// Splits the pipe segment that contains pt by adding a vertex and a node at pt. The new
        /// node copies its neighbour's depth and section, gets interpolated levels, takes over the
        /// items past pt and is named from the previous node. Returns the new node, or null with
        /// msg set when the pipe is unknown or pt is not on any segment.
        /// </summary>
        public static Node InsertNodeAt(AxMxDrawX mxDraw, MxDrawPolyline pline, MxDrawPoint pt, bool rename, out string msg, Point3D[] groundPts)
        {
            msg = string.Empty;
            int index = -1;
            Node preNode = null;
            Node crtNode = null;
            Node userNode = null;
            ObjectId id = new ObjectId(pline.ObjectID);
            Pipe pipe = Pipes.dwgPipes.id2pipe[id];
            if (pipe == null)
            {
                msg = "所选不是管线，请重新选择";
                return null;
            }
            preNode = pipe.nodes[0];
            // Looks for the first segment with |pt1,pt2| = |pt1,pt| + |pt,pt2| within 0.01 in
            // plan. index becomes the segment's end index, which is where the new node is
            // inserted.
            for (int i = 1; i < pipe.nodes.Count; i++)
            {
                Node node = pipe.nodes[i];
                MxDrawPoint pt1 = preNode.vertex.position.ConvertToPointXY();
                MxDrawPoint pt2 = node.vertex.position.ConvertToPointXY();
                double dist1 = pt1.DistanceTo(pt);
                double len2 = pt2.DistanceTo(pt);
                if (MathX.IsEqual(pt1.DistanceTo(pt2), dist1 + len2, 0.01))
                {
                    index = i;
                    userNode = node;
                    break;
                }
                preNode = node;
            }

            if (userNode == null)
            {
                msg = "选择点不在管线上，请重新选择";
                return null;
            }
            //****处理管线和节点****
            //添加管线节点
            pline.AddVertexAt(pt);
            for (int i = pline.NumVerts - 1; i > index; i--)
            {
                pline.SetPointAt(i, pline.GetPointAt(i - 1));
            }
            pline.SetPointAt(index, pt);
            // Width is set again from the pipe width and the current frame scale.
            pline.ConstantWidth = Pipes.dwgPipes.pipewidth * InsertFrame.GetScale();
            //添加管段节点并赋值            
            crtNode = new Node(pt, 0);


            // Inserting at the same index as the vertex keeps nodes[i] matched to vertex i.
            pipe.nodes.Insert(index, crtNode);

            // The new node takes the previous name plus an apostrophe, for example J3 → J3'. The
            // rename block below may replace it.
            crtNode.name = preNode.name + '\'';
            crtNode.parent = preNode.parent;

            // Depth values, material and a copy of the section come from the previous node.
            // GetDesignGndLevel then resets h1, h2 and the levels.
            crtNode.h1 = preNode.h1;
            crtNode.h2 = preNode.h2;
            crtNode.material = preNode.material;
            crtNode.section = new Section();
            PlaneEditing.CopySectionData(preNode.section, crtNode.section);

            MxDrawPoint pnt1 = preNode.vertex.position.ConvertToPointXY();
            MxDrawPoint pnt2 = userNode.vertex.position.ConvertToPointXY();
            // len1 is the plan distance from the segment start to the new node. Items on preNode
            // beyond it now lie on the new node's segment.
            double len1 = pnt1.DistanceTo(pt);
            double h = GetDesignGndLevel(pt, groundPts, preNode, userNode, ref crtNode);

            // Only these ground-line types get a point added to the current ground line, matching
            // the types for which GetDesignGndLevel calls the service.
            if (crtNode.parent.GndLineType == 0 || crtNode.parent.GndLineType == 2 || crtNode.parent.GndLineType == 3)
            {
                InsertCurGndLinePoint(mxDraw, crtNode.parent, crtNode, h);
            }

            // Crosses past the split move to the new node with their offset reduced by len1:
            // offset 30 with len1 20 becomes 10. The loop runs backwards so RemoveAt does not skip
            // entries, and items arrive on crtNode in reverse order.
            for (int i = preNode.crosses.Count - 1; i >= 0; i--)
            {
                Cross c = preNode.crosses[i];
                if (c.offset > len1)
                {
                    c.offset -= len1;
                    preNode.crosses.RemoveAt(i);
                    crtNode.crosses.Add(c);
                }
            }
            // Piles beyond the split move the same way as the crosses.
            for (int i = preNode.piles.Count - 1; i >= 0; i--)
            {
                Pile c = preNode.piles[i];
                if (c.offset > len1)
                {
                    c.offset -= len1;
                    preNode.piles.RemoveAt(i);
                    crtNode.piles.Add(c);
                }
            }
            // Fittings with positive offsets past the split move. Negative offsets are never
            // greater than len1, so those stay on preNode.
            for (int i = preNode.fittings.Count - 1; i >= 0; i--)
            {
                Fitting c = preNode.fittings[i];
                if (c.offset > len1)
                {
                    c.offset -= len1;
                    preNode.fittings.RemoveAt(i);
                    crtNode.fittings.Add(c);
                }
            }

            // Renumbering: each name of a following node without an apostrophe is passed back to
            // the previous node in the chain, starting with the new node, and the last such node
            // gets its own name incremented. For J1, new, J2, J3 this gives J1, J2, J3 and the
            // incremented J3. Nodes with an apostrophe keep their names. Child pipes are renamed
            // to follow their parent node.
            if (rename)
            {
                Node prevNode = crtNode;
                for (int i = index + 1; i < pipe.nodes.Count; i++)
                {
                    if (!pipe.nodes[i].name.Contains("'"))
                    {
                        prevNode.name = pipe.nodes[i].name;
                        foreach (var item in prevNode.children)
                        {
                            PlaneEditing.RenamePipeNodes(item, prevNode.name, '-');
                        }
                        prevNode = pipe.nodes[i];
                    }
                }

                // IncreaseString produces the name for the last renumbered node, since no
                // following node is left to take it from.
                prevNode.name = MathX.IncreaseString(prevNode.name, '-');
                foreach (var item in prevNode.children)
                {
                    PlaneEditing.RenamePipeNodes(item, prevNode.name, '-');
                }

            }
            else
            {
                // Without renumbering, following nodes that already carry an apostrophe get one
                // more, up to the first plain name. For J1, new J1', old J1', J2 the old J1'
                // becomes J1''.
                for (int i = index + 1; i < pipe.nodes.Count; i++)
                {
                    if (!pipe.nodes[i].name.Contains("'"))
                    {
                        break;
                    }
                    pipe.nodes[i].name += "'";
                    foreach (var item in pipe.nodes[i].children)
                    {
                        PlaneEditing.RenamePipeNodes(item, pipe.nodes[i].name, '-');
                    }
                }
            }
            //如果相邻两点有标识，则标识也添加

            if (!preNode.tag.Equals(ObjectId.kNull) || !userNode.tag.Equals(ObjectId.kNull))
            {
                NodeTag.CreateTagForNodeEx(mxDraw, crtNode);
            }
            NodeTag.RefreshNodeTag(mxDraw);
            if (!preNode.lengthTag.Equals(ObjectId.kNull) || !userNode.lengthTag.Equals(ObjectId.kNull))
            {
                //计算管段长度
                PipeLengthTag.ReCreatePipeLengthTag(mxDraw, pipe);
            }
            // Returned so callers can tell success from failure and redraw the profile.
            return crtNode;
        }
        /// <summary>
        /// Finds the polyline and the node's index, then refuses to delete the first or last node.
        /// A node that is not in the list gives IndexOf -1, which the same test rejects. The work
        /// is done by the private overload.
        /// </summary>
        public static bool DeleteNodeAt(AxMxDrawX mxDraw, Node node, bool rename, out string msg)
        {
            msg = string.Empty;
            ObjectId id = Pipes.dwgPipes.id2pipe.Where(n => n.Value == node.parent).First().Key;
            if (id == null)
            {
                msg = "未找到管线，请重新选择";
                return false;
            }
            MxDrawPolyline pline = (MxDrawPolyline)(mxDraw.ObjectIdToObject(id.id));
            if (pline == null)
            {
                msg = "未找到管线，请重新选择";
                return false;
            }
            int index = Pipes.dwgPipes.id2pipe[id].nodes.IndexOf(node);
            if (index <= 0 || index >= pline.NumVerts - 1)
            {
                msg = "管线的第一个或最后一个节点不能被删除，请重新选择";
                return false;
            }
            // msg from the private overload is passed straight back to the caller.
            return DeleteNodeAt(mxDraw, pline, index, rename, out msg);
        }
        /// <summary>
        /// Removes vertex index and its node, giving the removed node's piles, crosses and fittings
        /// to the previous node. Their offsets are extended by the removed segment length when the
        /// path was straight, or recomputed against the new chord when it bent. Refuses nodes that
        /// have child pipes and returns false with msg.
        /// </summary>
        private static bool DeleteNodeAt(AxMxDrawX mxDraw, MxDrawPolyline pline, int index, bool rename, out string msg)
        {
            msg = string.Empty;
            ObjectId id = new ObjectId(pline.ObjectID);
            Pipe pipe = Pipes.dwgPipes.id2pipe[id];
            Node preNode = pipe.nodes[index - 1];
            Node nextNode = pipe.nodes[index + 1];
            Node userNode = pipe.nodes[index];
            if (userNode.children != null && userNode.children.Count > 0)
            {
                msg = "该节点连接的有子管，不能被删除。请重新选择";
                return false;
            }
            // The vertex and the node are removed together so the list stays aligned with the
            // polyline.
            pline.RemoveVertexAt(index);
            pipe.nodes.Remove(userNode);
            // dist is the length of the removed segment preNode→userNode, measured with full 3D
            // positions. It is added to offsets carried over from userNode.
            double dist = preNode.vertex.position.DistanceTo(userNode.vertex.position);
            //桩
            for (int i = 0; i < userNode.piles.Count; i++)
            {
                Pile p = userNode.piles[i];
                p.offset += dist; //偏移量默认为包括交叉处的距离，不用改！！
                preNode.piles.Add(p);
            }
            // When pre→user and user→next run the same way, the merged segment is straight and
            // moved items keep their drawn positions, so only offsets change.
            if (IsParallel(preNode.vertex.position, userNode.vertex.position, userNode.vertex.position, nextNode.vertex.position))
            {
                for (int i = 0; i < userNode.crosses.Count; i++)
                {
                    Cross c = userNode.crosses[i];
                    c.offset += dist; //偏移量默认为包括交叉处的距离，不用改！！
                    preNode.crosses.Add(c);
                }
                for (int i = 0; i < userNode.fittings.Count; i++)
                {
                    Fitting c = userNode.fittings[i];
                    c.offset += dist; //偏移量默认为包括交叉处的距离，不用改！！
                    preNode.fittings.Add(c);
                }
            }
            else
            {
                //处理交叉
                MxDrawLine newLine = NewLine(preNode.vertex.position, nextNode.vertex.position);
                // preNode's own crosses that no longer meet the chord are removed and their dash
                // lines erased. The rest get their offset recomputed from the first intersection
                // point.
                for (int i = preNode.crosses.Count - 1; i >= 0; i--)
                {
                    Cross c = preNode.crosses[i];
                    MxDrawLine curLine = (MxDrawLine)mxDraw.ObjectIdToObject(c.dashline.id);
                    MxDrawPoints points = newLine.IntersectWith(curLine, MCAD_McExtendOption.mcExtendNone);
                    if (points.Count <= 0)
                    {
                        preNode.crosses.Remove(c);
                        mxDraw.Erase(c.dashline.id);
                        continue;
                    }
                    c.offset = preNode.vertex.position.DistanceTo(points.Item(0));
                }
                // userNode's crosses are tested the same way and only those still meeting the
                // chord are moved to preNode.
                for (int i = 0; i < userNode.crosses.Count; i++)
                {
                    Cross c = userNode.crosses[i];
                    MxDrawLine curLine = (MxDrawLine)mxDraw.ObjectIdToObject(c.dashline.id);
                    MxDrawPoints points = newLine.IntersectWith(curLine, MCAD_McExtendOption.mcExtendNone);
                    if (points.Count <= 0)
                    {
                        mxDraw.Erase(c.dashline.id);
                        continue;
                    }
                    c.offset = preNode.vertex.position.DistanceTo(points.Item(0));
                    preNode.crosses.Add(c);
                }

                //处理管件
                CPoint3d ptPre = new CPoint3d(preNode.vertex.position);
                // Unit direction and angle of the merged chord, used to place every fitting on it.
                CVector3d vTmp = new CVector3d(preNode.vertex.position, nextNode.vertex.position).Normal();
                double angle = vTmp.Angle();
                // preNode's existing fittings are placed again at their offsets along the new
                // chord and rotated to match it.
                for (int i = 0; i < preNode.fittings.Count; i++)
                {
                    Fitting fitting = preNode.fittings[i];
                    MxDrawBlockReference blockRef =
                        (MxDrawBlockReference)pline.Database.ObjectIdToObject(fitting.plane.id);
                    blockRef.Position = ptPre + vTmp * (fitting.offset);
                    blockRef.Rotation = angle;
                }

                // userNode's fittings move to preNode with offset extended by dist and are drawn
                // at that distance along the chord.
                for (int i = 0; i < userNode.fittings.Count; i++)
                {
                    Fitting c = userNode.fittings[i];
                    c.offset += dist; //偏移量默认为包括交叉处的距离，不用改！！
                    preNode.fittings.Add(c);

                    MxDrawBlockReference blockRef =
                        (MxDrawBlockReference)pline.Database.ObjectIdToObject(c.plane.id);
                    blockRef.Position = ptPre + vTmp * (c.offset);
                    blockRef.Rotation = angle;
                }
            }
            //修改标识
            if (rename)
            {
                string point = userNode.name;
                for (int i = index; i < pipe.nodes.Count; i++)
                {
                    string temp = pipe.nodes[i].name;
                    pipe.nodes[i].name = point;
                    foreach (var item in pipe.nodes[i].children)
                    {
                        RenamePipeNodes(item, point, '-');
                    }
                    point = temp;
                }
            }
            if (rename)
            {
                NodeTag.RefreshNodeTag(mxDraw);
            }
            // Length and angle tags are rebuilt whether or not renaming was done, since the
            // segment lengths and angles have changed.
            PipeLengthTag.ReCreatePipeLengthTag(mxDraw, pipe);
            PipeLengthTag.ReCreatePipeAngleTag(mxDraw, pipe);

            // The items moved to preNode are removed from userNode's lists, so DeleteSingleNode
            // deals only with the removed node itself.
            preNode.DesignGroundLevels = null;
            userNode.piles.Clear();
            userNode.crosses.Clear();
            userNode.fittings.Clear();
            userNode.checkrooms.Clear();
            //删除节点处多余的实体

            PipeDelete.DeleteSingleNode(mxDraw, userNode);
            return true;
        }
        /// <summary>
        /// Moves a node to any point and keeps the items on the touching segments valid. There are
        /// three cases: first node, last node and middle node, each split into a straight case
        /// (direction unchanged) and a bent case. Straight cases only rebase offsets. Bent cases
        /// recompute crosses by intersection, drop items beyond the new length and place fittings
        /// again. Tags and ground levels are then refreshed. Returns false with msg only when the
        /// pipe or polyline is not found.
        /// </summary>
        public static bool MoveNodeRandom(AxMxDrawX mxDraw, Node node, MxDrawPoint ptDest, out string msg, Point3D[] groundPts)
        {
            msg = string.Empty;
            //移动管线节点
            ObjectId id = Pipes.dwgPipes.id2pipe.Where(n => n.Value == node.parent).First().Key;
            if (id == null)
            {
                msg = "未找到管线，请重新选择";
                return false;
            }
            Pipe pipe = Pipes.dwgPipes.id2pipe[id];
            MxDrawPolyline pline = (MxDrawPolyline)(mxDraw.ObjectIdToObject(id.id));
            if (pline == null)
            {
                msg = "未找到管线，请重新选择";
                return false;
            }
            // ptSrc and ptTmp both keep the old position, because the node's position is replaced
            // with a new point rather than changed in place.
            MxDrawPoint ptSrc = node.vertex.position;
            int index = pipe.nodes.IndexOf(node);
            pline.SetPointAt(index, ptDest);

            MxDrawPoint ptTmp = node.vertex.position;
            node.vertex.position = ptDest;
            Node bfrNode = null;
            Node nextNode = null;
            // For the first node, offsets are stored on the node itself and measured from it, so
            // moving the start changes every offset on its outgoing segment.
            if (index == 0)
            {
                #region Other
                //下一段管线随动
                nextNode = pipe.nodes[index + 1];
                // Straight case: dist = new length - old length. Adding it keeps items at their
                // drawn places, for example offset 20 on a segment growing from 50 to 60 becomes
                // 30. Items whose new offset is not positive now lie behind the start and are
                // removed, with their entities erased.
                if (IsParallel(ptTmp, nextNode.vertex.position, ptDest, nextNode.vertex.position))
                {
                    double dist = ptDest.DistanceTo(nextNode.vertex.position) -
                                  ptTmp.DistanceTo(nextNode.vertex.position);
                    for (int i = node.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = node.piles[i];
                        if (p.offset + dist > 0)
                        {
                            p.offset += dist;
                        }
                        else
                        {
                            node.piles.Remove(p);
                        }
                    }
                    for (int i = node.crosses.Count - 1; i >= 0; i--)
                    {
                        Cross c = node.crosses[i];
                        if (c.offset + dist > 0)
                        {
                            c.offset += dist;
                        }
                        else
                        {
                            node.crosses.Remove(c);
                            mxDraw.Erase(c.dashline.id);
                        }
                    }
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = node.fittings[i];
                        if (c.offset + dist > 0)
                        {
                            c.offset += dist;
                        }
                        else
                        {
                            node.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                        }
                    }
                }
                else
                {
                    // Bent case: items at or beyond the new segment length are dropped, crosses
                    // are located again on the new line, and the remaining fittings are placed
                    // along the new direction from the moved start.
                    double dist2 = ptDest.DistanceTo(nextNode.vertex.position);
                    for (int i = node.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = node.piles[i];
                        if (p.offset < dist2)
                        {
                            continue;
                        }
                        node.piles.Remove(p);
                    }
                    MxDrawLine newLine = NewLine(node.vertex.position, nextNode.vertex.position);
                    for (int i = node.crosses.Count - 1; i >= 0; i--)
                    {
                        Cross c = node.crosses[i];
                        MxDrawLine curLine = (MxDrawLine)mxDraw.ObjectIdToObject(c.dashline.id);
                        // A cross whose dash line cannot be resolved is left unchanged instead of
                        // being tested.
                        if (curLine == null)
                        {
                            continue;
                        }
                        MxDrawPoints points = newLine.IntersectWith(curLine, MCAD_McExtendOption.mcExtendNone);
                        if (points.Count <= 0)
                        {
                            node.crosses.Remove(c);
                            mxDraw.Erase(c.dashline.id);
                            continue;
                        }
                        else
                        {
                            c.offset = node.vertex.position.DistanceTo(points.Item(0));
                        }
                    }
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = node.fittings[i];
                        if (c.offset >= dist2)
                        {
                            node.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                        }
                    }
                    CPoint3d ptPre = new CPoint3d(node.vertex.position);
                    CVector3d vTmp = new CVector3d(node.vertex.position, nextNode.vertex.position).Normal();
                    double angle = vTmp.Angle();
                    for (int i = 0; i < node.fittings.Count; i++)
                    {
                        Fitting fitting = node.fittings[i];
                        MxDrawBlockReference blockRef =
                            (MxDrawBlockReference)mxDraw.ObjectIdToObject(fitting.plane.id);
                        blockRef.Position = ptPre + vTmp * (fitting.offset);
                        blockRef.Rotation = angle;
                    }
                }
                node.DesignGroundLevels = null;
                #endregion
            }
            else if (index == pipe.nodes.Count - 1)
            {
                bfrNode = pipe.nodes[index - 1];
                if (IsParallel(bfrNode.vertex.position, ptTmp, bfrNode.vertex.position, ptDest))
                {
                    // bfrUserDist is the new length of the last segment; anything on bfrNode at or
                    // beyond it is removed.
                    double bfrUserDist = bfrNode.vertex.position.DistanceTo(ptDest);

                    CPoint3d pt = new CPoint3d(bfrNode.vertex.position);
                    // v points from bfrNode to the new end position, because the node's position
                    // was already updated.
                    CVector3d v = new CVector3d(bfrNode.vertex.position, node.vertex.position).Normal();
                    for (int i = bfrNode.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = bfrNode.piles[i];
                        if (p.offset < bfrUserDist)
                        {
                            continue;
                        }
                        else
                        {
                            bfrNode.piles.Remove(p);
                        }
                    }
                    for (int i = bfrNode.crosses.Count - 1; i >= 0; i--)
                    {
                        Cross c = bfrNode.crosses[i];
                        if (c.offset < bfrUserDist)
                        {
                            continue;
                        }
                        else
                        {
                            bfrNode.crosses.Remove(c);
                            mxDraw.Erase(c.dashline.id);
                        }
                    }
                    for (int i = bfrNode.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = bfrNode.fittings[i];
                        if (c.offset < bfrUserDist)
                        {
                            continue;
                        }
                        else
                        {
                            bfrNode.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                        }
                    }
                    // End-node fittings with |offset| beyond the new length are erased. The others
                    // are redrawn at bfrUserDist + offset from bfrNode: with a length of 40 and
                    // offset -5, the fitting sits 35 along the segment.
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = node.fittings[i];
                        if (Math.Abs(c.offset) > bfrUserDist)
                        {
                            node.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                        }
                        else
                        {
                            MxDrawBlockReference blockRef =
                                (MxDrawBlockReference)mxDraw.ObjectIdToObject(c.plane.id);
                            blockRef.Position = pt + v * (bfrUserDist + c.offset);
                        }
                    }
                }
                else
                {
                    // Bent case for the last segment: bfrNode items past the new length are
                    // removed and crosses are located again on the new line.
                    double bfrUserDist = bfrNode.vertex.position.DistanceTo(ptDest);
                    for (int i = bfrNode.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = bfrNode.piles[i];
                        if (p.offset < bfrUserDist)
                        {
                            continue;
                        }
                        bfrNode.piles.Remove(p);
                    }
                    MxDrawLine newLine = NewLine(bfrNode.vertex.position, node.vertex.position);
                    for (int i = bfrNode.crosses.Count - 1; i >= 0; i--)
                    {
                        Cross c = bfrNode.crosses[i];
                        MxDrawLine curLine = (MxDrawLine)mxDraw.ObjectIdToObject(c.dashline.id);
                        MxDrawPoints points = newLine.IntersectWith(curLine, MCAD_McExtendOption.mcExtendNone);
                        if (points.Count <= 0)
                        {
                            bfrNode.crosses.Remove(c);
                            mxDraw.Erase(c.dashline.id);
                            continue;
                        }
                        else
                        {
                            c.offset = bfrNode.vertex.position.DistanceTo(points.Item(0));
                        }
                    }
                    for (int i = bfrNode.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = bfrNode.fittings[i];
                        if (c.offset < bfrUserDist)
                        {
                            continue;
                        }
                        else
                        {
                            bfrNode.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                        }
                    }
                    CPoint3d ptPre = new CPoint3d(bfrNode.vertex.position);
                    CVector3d vTmp = new CVector3d(bfrNode.vertex.position, node.vertex.position).Normal();
                    double angle = vTmp.Angle();
                    for (int i = 0; i < bfrNode.fittings.Count; i++)
                    {
                        Fitting fitting = bfrNode.fittings[i];
                        MxDrawBlockReference blockRef =
                            (MxDrawBlockReference)mxDraw.ObjectIdToObject(fitting.plane.id);
                        // Only positive offsets belong to this segment's start; they are placed
                        // again along the new direction.
                        if (fitting.offset > 0)
                        {
                            blockRef.Position = ptPre + vTmp * (fitting.offset);
                            blockRef.Rotation = angle;
                        }
                    }
                    // End-node fittings too far back are erased; those with negative offsets are
                    // drawn back from the new end.
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting fitting = node.fittings[i];
                        if (bfrUserDist < Math.Abs(fitting.offset))
                        {
                            node.fittings.Remove(fitting);
                            mxDraw.Erase(fitting.plane.id);
                        }
                        else
                        {
                            MxDrawBlockReference blockRef =
                                (MxDrawBlockReference)mxDraw.ObjectIdToObject(fitting.plane.id);
                            if (fitting.offset < 0)
                            {
                                blockRef.Position = ptPre + vTmp * (bfrUserDist + fitting.offset);
                                blockRef.Rotation = angle;
                            }
                        }
                    }
                }
                node.DesignGroundLevels = null;
                bfrNode.DesignGroundLevels = null;
            }
            else
            {
                bfrNode = pipe.nodes[index - 1];
                nextNode = pipe.nodes[index + 1];
                // Straight case for a middle node: both the old and the new position lie on a
                // straight bfr–next path, so items only move between the two segments and are
                // rebased.
                if (IsParallel(bfrNode.vertex.position, ptTmp, ptTmp, nextNode.vertex.position) &&
                    IsParallel(bfrNode.vertex.position, ptDest, ptDest, nextNode.vertex.position))
                {
                    // bfrSrcDist is the old length of the left segment and bfrUserDist the new
                    // one. The counts are captured before bfrNode's items are added to node's
                    // lists, so the second loop only rebases items that were already on node.
                    double bfrSrcDist = bfrNode.vertex.position.DistanceTo(ptTmp);
                    double bfrUserDist = bfrNode.vertex.position.DistanceTo(node.vertex.position);
                    int nodePileCount = node.piles.Count;
                    int nodeCrossCount = node.crosses.Count;
                    //桩
                    for (int i = bfrNode.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = bfrNode.piles[i];
                        if (p.offset > bfrUserDist)
                        {
                            p.offset -= bfrUserDist;
                            bfrNode.piles.Remove(p);
                            node.piles.Add(p);
                        }
                    }
                    // The node's original piles are turned into a distance from bfrNode by adding
                    // bfrSrcDist. With old 30 and new 40, offset 5 (absolute 35) moves back to
                    // bfrNode as 35, while offset 15 (absolute 45) stays with offset 5.
                    for (int i = nodePileCount - 1; i >= 0; i--)
                    {
                        Pile p = node.piles[i];
                        if (p.offset + bfrSrcDist < bfrUserDist)
                        {
                            p.offset += bfrSrcDist;
                            node.piles.Remove(p);
                            bfrNode.piles.Add(p);
                        }
                        else
                        {
                            p.offset += bfrSrcDist - bfrUserDist;
                        }
                    }
                    //交叉
                    for (int i = bfrNode.crosses.Count - 1; i >= 0; i--)
                    {
                        Cross c = bfrNode.crosses[i];
                        if (c.offset > bfrUserDist)
                        {
                            c.offset -= bfrUserDist;
                            bfrNode.crosses.Remove(c);
                            node.crosses.Add(c);
                        }
                    }
                    for (int i = nodeCrossCount - 1; i >= 0; i--)
                    {
                        Cross c = node.crosses[i];
                        if (c.offset + bfrSrcDist < bfrUserDist)
                        {
                            c.offset += bfrSrcDist;
                            node.crosses.Remove(c);
                            bfrNode.crosses.Add(c);
                        }
                        else
                        {
                            c.offset += bfrSrcDist - bfrUserDist;
                        }
                    }

                    //管件
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = node.fittings[i];
                        c.offset += bfrSrcDist - bfrUserDist;
                    }
                }
                else
                {
                    #region Path
                    //左边的桩或交叉处理
                    //步骤：先移动管线，之后delete，别改变位置顺序
                    double bfrUserDist = bfrNode.vertex.position.DistanceTo(node.vertex.position);
                    // Bent case: piles past the new left length are removed from bfrNode and piles
                    // past the new right length from node.
                    double nextUserDist = nextNode.vertex.position.DistanceTo(node.vertex.position);
                    for (int i = bfrNode.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = bfrNode.piles[i];
                        if (p.offset < bfrUserDist)
                        {
                            continue;
                        }
                        bfrNode.piles.Remove(p);
                    }
                    for (int i = node.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = node.piles[i];
                        if (p.offset < nextUserDist)
                        {
                            continue;
                        }
                        node.piles.Remove(p);
                    }
                    MxDrawLine leftLine = NewLine(bfrNode.vertex.position, node.vertex.position);
                    MxDrawLine rightLine = NewLine(node.vertex.position, nextNode.vertex.position);
                    // Crosses from both segments are pooled and handed out again. A cross meeting
                    // the new left segment goes to bfrNode, otherwise one meeting the right
                    // segment goes to node, otherwise its dash line is erased. Offsets are
                    // measured from each segment's start.
                    List<Cross> items = new List<Cross>();
                    items.AddRange(bfrNode.crosses);
                    items.AddRange(node.crosses);
                    bfrNode.crosses.Clear();
                    node.crosses.Clear();
                    for (int i = 0; i < items.Count; i++)
                    {
                        Cross c = items[i];
                        MxDrawLine curLine = (MxDrawLine)mxDraw.ObjectIdToObject(c.dashline.id);
                        MxDrawPoints points = leftLine.IntersectWith(curLine, MCAD_McExtendOption.mcExtendNone);
                        if (points.Count > 0)
                        {
                            c.offset = bfrNode.vertex.position.DistanceTo(points.Item(0));
                            bfrNode.crosses.Add(c);
                        }
                        else
                        {
                            points = rightLine.IntersectWith(curLine, MCAD_McExtendOption.mcExtendNone);
                            if (points.Count > 0)
                            {
                                c.offset = node.vertex.position.DistanceTo(points.Item(0));
                                node.crosses.Add(c);
                            }
                            else
                            {
                                mxDraw.Erase(c.dashline.id);
                            }
                        }
                    }
                    // Left-segment fittings past the new length are erased; the rest are placed
                    // along the new left direction.
                    for (int i = bfrNode.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = bfrNode.fittings[i];
                        if (c.offset < bfrUserDist)
                        {
                            continue;
                        }
                        bfrNode.fittings.Remove(c);
                        mxDraw.Erase(c.plane.id);
                    }
                    CPoint3d ptPre = new CPoint3d(bfrNode.vertex.position);
                    CVector3d vTmp = new CVector3d(bfrNode.vertex.position, node.vertex.position).Normal();
                    double angle = vTmp.Angle();
                    for (int i = 0; i < bfrNode.fittings.Count; i++)
                    {
                        Fitting c = bfrNode.fittings[i];
                        MxDrawBlockReference blockRef =
                            (MxDrawBlockReference)mxDraw.ObjectIdToObject(c.plane.id);
                        if (c.offset > 0)
                        {
                            blockRef.Position = ptPre + vTmp * (c.offset);
                            blockRef.Rotation = angle;
                            continue;
                        }
                    }
                    // Node fittings are erased when a positive offset exceeds the right length, or
                    // a negative offset's magnitude exceeds the left length.
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = node.fittings[i];
                        if (c.offset > 0 && c.offset > nextUserDist ||
                            c.offset < 0 && Math.Abs(c.offset) > bfrUserDist)
                        {
                            node.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                            continue;
                        }
                    }
                    CPoint3d ptCur = new CPoint3d(node.vertex.position);
                    CVector3d vTmp2 = new CVector3d(node.vertex.position, nextNode.vertex.position).Normal();
                    double angle2 = vTmp2.Angle();
                    CVector3d vTmp3 = new CVector3d(bfrNode.vertex.position, node.vertex.position).Normal();
                    double angle3 = vTmp3.Angle();
                    // Positive offsets are drawn along node→next; negative offsets are drawn along
                    // bfr→node, so the negative factor puts them back toward bfrNode.
                    for (int i = 0; i < node.fittings.Count; i++)
                    {
                        Fitting c = node.fittings[i];
                        MxDrawBlockReference blockRef =
                            (MxDrawBlockReference)mxDraw.ObjectIdToObject(c.plane.id);
                        if (c.offset > 0)
                        {
                            blockRef.Position = ptCur + vTmp2 * (c.offset);
                            blockRef.Rotation = angle2;
                            continue;
                        }
                        else
                        {
                            blockRef.Position = ptCur + vTmp3 * (c.offset);
                            blockRef.Rotation = angle3;
                            continue;
                        }
                    }
                    #endregion
                }
                // Cached ground levels of both nodes whose segments changed are cleared.
                node.DesignGroundLevels = null;
                bfrNode.DesignGroundLevels = null;
            }

            NodeTag.MoveNodeTag(mxDraw, node);
            //计算管段长度
            PipeLengthTag.ReCreatePipeLengthTag(mxDraw, pipe);
            PipeLengthTag.ReCreatePipeAngleTag(mxDraw, pipe);
            // bfrNode or nextNode is null for an end node, which makes ResetNodeH_210602 use the
            // service difference instead of interpolation.
            ResetNodeH_210602(pipe, ptSrc, node, bfrNode, nextNode, groundPts);

            return true;
        }
        /// <summary>
        /// Same move logic as MoveNodeRandom, except that levels are refreshed with ResetNodeH,
        /// which only applies the change in service ground level, and neighbour interpolation is
        /// never used. In the first-node case ResetNodeH is called inside the branch as well as at
        /// the end.
        /// </summary>
        public static bool MoveNodeRandom_Old(AxMxDrawX mxDraw, Node node, MxDrawPoint ptDest, out string msg, Point3D[] groundPts)
        {
            msg = string.Empty;
            //移动管线节点
            ObjectId id = Pipes.dwgPipes.id2pipe.Where(n => n.Value == node.parent).First().Key;
            if (id == null)
            {
                msg = "未找到管线，请重新选择";
                return false;
            }
            Pipe pipe = Pipes.dwgPipes.id2pipe[id];
            MxDrawPolyline pline = (MxDrawPolyline)(mxDraw.ObjectIdToObject(id.id));
            if (pline == null)
            {
                msg = "未找到管线，请重新选择";
                return false;
            }
            // ptSrc holds the pre-move position that ResetNodeH sends to the service as the
            // reference point.
            MxDrawPoint ptSrc = node.vertex.position;
            int index = pipe.nodes.IndexOf(node);
            pline.SetPointAt(index, ptDest);

            MxDrawPoint ptTmp = node.vertex.position;
            node.vertex.position = ptDest;
            // The first-node case rebases offsets stored on the node itself, because they are
            // measured from the point that moves.
            if (index == 0)
            {
                #region Other
                //下一段管线随动
                Node nextNode = pipe.nodes[index + 1];
                if (IsParallel(ptTmp, nextNode.vertex.position, ptDest, nextNode.vertex.position))
                {
                    double dist = ptDest.DistanceTo(nextNode.vertex.position) -
                                  ptTmp.DistanceTo(nextNode.vertex.position);
                    for (int i = node.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = node.piles[i];
                        if (p.offset + dist > 0)
                        {
                            p.offset += dist;
                        }
                        else
                        {
                            node.piles.Remove(p);
                        }
                    }
                    for (int i = node.crosses.Count - 1; i >= 0; i--)
                    {
                        Cross c = node.crosses[i];
                        if (c.offset + dist > 0)
                        {
                            c.offset += dist;
                        }
                        else
                        {
                            node.crosses.Remove(c);
                            mxDraw.Erase(c.dashline.id);
                        }
                    }
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = node.fittings[i];
                        if (c.offset + dist > 0)
                        {
                            c.offset += dist;
                        }
                        else
                        {
                            node.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                        }
                    }
                }
                else
                {
                    double dist2 = ptDest.DistanceTo(nextNode.vertex.position);
                    for (int i = node.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = node.piles[i];
                        if (p.offset < dist2)
                        {
                            continue;
                        }
                        node.piles.Remove(p);
                    }
                    MxDrawLine newLine = NewLine(node.vertex.position, nextNode.vertex.position);
                    for (int i = node.crosses.Count - 1; i >= 0; i--)
                    {
                        Cross c = node.crosses[i];
                        MxDrawLine curLine = (MxDrawLine)mxDraw.ObjectIdToObject(c.dashline.id);
                        MxDrawPoints points = newLine.IntersectWith(curLine, MCAD_McExtendOption.mcExtendNone);
                        if (points.Count <= 0)
                        {
                            node.crosses.Remove(c);
                            mxDraw.Erase(c.dashline.id);
                            continue;
                        }
                        else
                        {
                            c.offset = node.vertex.position.DistanceTo(points.Item(0));
                        }
                    }
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = node.fittings[i];
                        if (c.offset >= dist2)
                        {
                            node.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                        }
                    }
                    CPoint3d ptPre = new CPoint3d(node.vertex.position);
                    CVector3d vTmp = new CVector3d(node.vertex.position, nextNode.vertex.position).Normal();
                    double angle = vTmp.Angle();
                    for (int i = 0; i < node.fittings.Count; i++)
                    {
                        Fitting fitting = node.fittings[i];
                        MxDrawBlockReference blockRef =
                            (MxDrawBlockReference)mxDraw.ObjectIdToObject(fitting.plane.id);
                        blockRef.Position = ptPre + vTmp * (fitting.offset);
                        blockRef.Rotation = angle;
                    }
                }
                node.DesignGroundLevels = null;
                // Queries the ground level at the old and new positions and shifts h1 and h2 by
                // the difference.
                ResetNodeH(node.parent, ptSrc, node, groundPts);
                #endregion
            }
            else if (index == pipe.nodes.Count - 1)
            {
                // Last-node case: bfrNode's items on the shortened or turned segment are trimmed,
                // and the end node's backward fittings are placed again.
                Node bfrNode = pipe.nodes[index - 1];
                if (IsParallel(bfrNode.vertex.position, ptTmp, bfrNode.vertex.position, ptDest))
                {
                    double bfrUserDist = bfrNode.vertex.position.DistanceTo(ptDest);

                    CPoint3d pt = new CPoint3d(bfrNode.vertex.position);
                    CVector3d v = new CVector3d(bfrNode.vertex.position, node.vertex.position).Normal();
                    for (int i = bfrNode.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = bfrNode.piles[i];
                        if (p.offset < bfrUserDist)
                        {
                            continue;
                        }
                        else
                        {
                            bfrNode.piles.Remove(p);
                        }
                    }
                    for (int i = bfrNode.crosses.Count - 1; i >= 0; i--)
                    {
                        Cross c = bfrNode.crosses[i];
                        if (c.offset < bfrUserDist)
                        {
                            continue;
                        }
                        else
                        {
                            bfrNode.crosses.Remove(c);
                            mxDraw.Erase(c.dashline.id);
                        }
                    }
                    for (int i = bfrNode.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = bfrNode.fittings[i];
                        if (c.offset < bfrUserDist)
                        {
                            continue;
                        }
                        else
                        {
                            bfrNode.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                        }
                    }
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = node.fittings[i];
                        if (Math.Abs(c.offset) > bfrUserDist)
                        {
                            node.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                        }
                        else
                        {
                            MxDrawBlockReference blockRef =
                                (MxDrawBlockReference)mxDraw.ObjectIdToObject(c.plane.id);
                            blockRef.Position = pt + v * (bfrUserDist + c.offset);
                        }
                    }
                }
                else
                {
                    double bfrUserDist = bfrNode.vertex.position.DistanceTo(ptDest);
                    for (int i = bfrNode.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = bfrNode.piles[i];
                        if (p.offset < bfrUserDist)
                        {
                            continue;
                        }
                        bfrNode.piles.Remove(p);
                    }
                    MxDrawLine newLine = NewLine(bfrNode.vertex.position, node.vertex.position);
                    for (int i = bfrNode.crosses.Count - 1; i >= 0; i--)
                    {
                        Cross c = bfrNode.crosses[i];
                        MxDrawLine curLine = (MxDrawLine)mxDraw.ObjectIdToObject(c.dashline.id);
                        MxDrawPoints points = newLine.IntersectWith(curLine, MCAD_McExtendOption.mcExtendNone);
                        if (points.Count <= 0)
                        {
                            bfrNode.crosses.Remove(c);
                            mxDraw.Erase(c.dashline.id);
                            continue;
                        }
                        else
                        {
                            c.offset = bfrNode.vertex.position.DistanceTo(points.Item(0));
                        }
                    }
                    for (int i = bfrNode.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = bfrNode.fittings[i];
                        if (c.offset < bfrUserDist)
                        {
                            continue;
                        }
                        else
                        {
                            bfrNode.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                        }
                    }
                    CPoint3d ptPre = new CPoint3d(bfrNode.vertex.position);
                    CVector3d vTmp = new CVector3d(bfrNode.vertex.position, node.vertex.position).Normal();
                    double angle = vTmp.Angle();
                    for (int i = 0; i < bfrNode.fittings.Count; i++)
                    {
                        Fitting fitting = bfrNode.fittings[i];
                        MxDrawBlockReference blockRef =
                            (MxDrawBlockReference)mxDraw.ObjectIdToObject(fitting.plane.id);
                        if (fitting.offset > 0)
                        {
                            blockRef.Position = ptPre + vTmp * (fitting.offset);
                            blockRef.Rotation = angle;
                        }
                    }
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting fitting = node.fittings[i];
                        if (bfrUserDist < Math.Abs(fitting.offset))
                        {
                            node.fittings.Remove(fitting);
                            mxDraw.Erase(fitting.plane.id);
                        }
                        else
                        {
                            MxDrawBlockReference blockRef =
                                (MxDrawBlockReference)mxDraw.ObjectIdToObject(fitting.plane.id);
                            if (fitting.offset < 0)
                            {
                                blockRef.Position = ptPre + vTmp * (bfrUserDist + fitting.offset);
                                blockRef.Rotation = angle;
                            }
                        }
                    }
                }
                node.DesignGroundLevels = null;
                bfrNode.DesignGroundLevels = null;
            }
            else
            {
                // Middle-node case: the same straight/bent split and rebasing rules as in
                // MoveNodeRandom.
                Node bfrNode = pipe.nodes[index - 1];
                Node nextNode = pipe.nodes[index + 1];
                if (IsParallel(bfrNode.vertex.position, ptTmp, ptTmp, nextNode.vertex.position) &&
                    IsParallel(bfrNode.vertex.position, ptDest, ptDest, nextNode.vertex.position))
                {
                    double bfrSrcDist = bfrNode.vertex.position.DistanceTo(ptTmp);
                    double bfrUserDist = bfrNode.vertex.position.DistanceTo(node.vertex.position);
                    int nodePileCount = node.piles.Count;
                    int nodeCrossCount = node.crosses.Count;
                    //桩
                    for (int i = bfrNode.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = bfrNode.piles[i];
                        if (p.offset > bfrUserDist)
                        {
                            p.offset -= bfrUserDist;
                            bfrNode.piles.Remove(p);
                            node.piles.Add(p);
                        }
                    }
                    for (int i = nodePileCount - 1; i >= 0; i--)
                    {
                        Pile p = node.piles[i];
                        if (p.offset + bfrSrcDist < bfrUserDist)
                        {
                            p.offset += bfrSrcDist;
                            node.piles.Remove(p);
                            bfrNode.piles.Add(p);
                        }
                        else
                        {
                            p.offset += bfrSrcDist - bfrUserDist;
                        }
                    }
                    //交叉
                    for (int i = bfrNode.crosses.Count - 1; i >= 0; i--)
                    {
                        Cross c = bfrNode.crosses[i];
                        if (c.offset > bfrUserDist)
                        {
                            c.offset -= bfrUserDist;
                            bfrNode.crosses.Remove(c);
                            node.crosses.Add(c);
                        }
                    }
                    for (int i = nodeCrossCount - 1; i >= 0; i--)
                    {
                        Cross c = node.crosses[i];
                        if (c.offset + bfrSrcDist < bfrUserDist)
                        {
                            c.offset += bfrSrcDist;
                            node.crosses.Remove(c);
                            bfrNode.crosses.Add(c);
                        }
                        else
                        {
                            c.offset += bfrSrcDist - bfrUserDist;
                        }
                    }

                    //管件
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = node.fittings[i];
                        c.offset += bfrSrcDist - bfrUserDist;
                    }
                }
                else
                {
                    #region Path
                    //左边的桩或交叉处理
                    //步骤：先移动管线，之后delete，别改变位置顺序
                    double bfrUserDist = bfrNode.vertex.position.DistanceTo(node.vertex.position);
                    double nextUserDist = nextNode.vertex.position.DistanceTo(node.vertex.position);
                    for (int i = bfrNode.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = bfrNode.piles[i];
                        if (p.offset < bfrUserDist)
                        {
                            continue;
                        }
                        bfrNode.piles.Remove(p);
                    }
                    for (int i = node.piles.Count - 1; i >= 0; i--)
                    {
                        Pile p = node.piles[i];
                        if (p.offset < nextUserDist)
                        {
                            continue;
                        }
                        node.piles.Remove(p);
                    }
                    MxDrawLine leftLine = NewLine(bfrNode.vertex.position, node.vertex.position);
                    MxDrawLine rightLine = NewLine(node.vertex.position, nextNode.vertex.position);
                    List<Cross> items = new List<Cross>();
                    items.AddRange(bfrNode.crosses);
                    items.AddRange(node.crosses);
                    bfrNode.crosses.Clear();
                    node.crosses.Clear();
                    for (int i = 0; i < items.Count; i++)
                    {
                        Cross c = items[i];
                        MxDrawLine curLine = (MxDrawLine)mxDraw.ObjectIdToObject(c.dashline.id);
                        MxDrawPoints points = leftLine.IntersectWith(curLine, MCAD_McExtendOption.mcExtendNone);
                        if (points.Count > 0)
                        {
                            c.offset = bfrNode.vertex.position.DistanceTo(points.Item(0));
                            bfrNode.crosses.Add(c);
                        }
                        else
                        {
                            points = rightLine.IntersectWith(curLine, MCAD_McExtendOption.mcExtendNone);
                            if (points.Count > 0)
                            {
                                c.offset = node.vertex.position.DistanceTo(points.Item(0));
                                node.crosses.Add(c);
                            }
                            else
                            {
                                mxDraw.Erase(c.dashline.id);
                            }
                        }
                    }
                    for (int i = bfrNode.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = bfrNode.fittings[i];
                        if (c.offset < bfrUserDist)
                        {
                            continue;
                        }
                        bfrNode.fittings.Remove(c);
                        mxDraw.Erase(c.plane.id);
                    }
                    CPoint3d ptPre = new CPoint3d(bfrNode.vertex.position);
                    CVector3d vTmp = new CVector3d(bfrNode.vertex.position, node.vertex.position).Normal();
                    double angle = vTmp.Angle();
                    for (int i = 0; i < bfrNode.fittings.Count; i++)
                    {
                        Fitting c = bfrNode.fittings[i];
                        MxDrawBlockReference blockRef =
                            (MxDrawBlockReference)mxDraw.ObjectIdToObject(c.plane.id);
                        if (c.offset > 0)
                        {
                            blockRef.Position = ptPre + vTmp * (c.offset);
                            blockRef.Rotation = angle;
                            continue;
                        }
                    }
                    for (int i = node.fittings.Count - 1; i >= 0; i--)
                    {
                        Fitting c = node.fittings[i];
                        if (c.offset > 0 && c.offset > nextUserDist ||
                            c.offset < 0 && Math.Abs(c.offset) > bfrUserDist)
                        {
                            node.fittings.Remove(c);
                            mxDraw.Erase(c.plane.id);
                            continue;
                        }
                    }
                    CPoint3d ptCur = new CPoint3d(node.vertex.position);
                    CVector3d vTmp2 = new CVector3d(node.vertex.position, nextNode.vertex.position).Normal();
                    double angle2 = vTmp2.Angle();
                    CVector3d vTmp3 = new CVector3d(bfrNode.vertex.position, node.vertex.position).Normal();
                    double angle3 = vTmp3.Angle();
                    for (int i = 0; i < node.fittings.Count; i++)
                    {
                        Fitting c = node.fittings[i];
                        MxDrawBlockReference blockRef =
                            (MxDrawBlockReference)mxDraw.ObjectIdToObject(c.plane.id);
                        if (c.offset > 0)
                        {
                            blockRef.Position = ptCur + vTmp2 * (c.offset);
                            blockRef.Rotation = angle2;
                            continue;
                        }
                        else
                        {
                            blockRef.Position = ptCur + vTmp3 * (c.offset);
                            blockRef.Rotation = angle3;
                            continue;
                        }
                    }
                    #endregion
                }
                node.DesignGroundLevels = null;
                bfrNode.DesignGroundLevels = null;
            }

            NodeTag.MoveNodeTag(mxDraw, node);
            //计算管段长度
            PipeLengthTag.ReCreatePipeLengthTag(mxDraw, pipe);
            PipeLengthTag.ReCreatePipeAngleTag(mxDraw, pipe);
            // The ground-level refresh here is a service-difference update only.
            ResetNodeH(pipe, ptSrc, node, groundPts);

            return true;
        }
        /// <summary>
        /// Slides an interior node along the straight chord between its neighbours and keeps its
        /// child pipes attached. Piles and crosses are moved between the two segments, fittings
        /// past the new segment ends are dropped, tags and levels are refreshed, and each child
        /// pipe then follows according to mode. Returns false, with msg for user errors, when the
        /// pipe is unknown, the point coincides with a neighbour, or the point is off the chord.
        /// </summary>
        public static bool MoveNodeLimited(AxMxDrawX mxDraw, Node node, MxDrawPoint ptDest, int mode, out string msg, Point3D[] groundPts)
        {
            msg = string.Empty;
            //移动管线节点
            ObjectId id = Pipes.dwgPipes.id2pipe.Where(n => n.Value == node.parent).First().Key;
            if (id == null)
            {
                return false;
            }
            Pipe pipe = Pipes.dwgPipes.id2pipe[id];
            MxDrawPolyline pline = (MxDrawPolyline)(mxDraw.ObjectIdToObject(id.id));
            if (pline == null)
            {
                return false;
            }

            int index = pipe.nodes.IndexOf(node);
            // index - 1 and index + 1 are read without a range check, so this method expects an
            // interior node.
            Node preNode = pipe.nodes[index - 1];
            Node nextNode = pipe.nodes[index + 1];
            // Landing within 0.01 of a neighbour would give a zero-length segment, so such a point
            // is rejected.
            if (preNode.vertex.position.DistanceTo(ptDest) < 0.01 ||
                nextNode.vertex.position.DistanceTo(ptDest) < 0.01)
            {
                msg = "节点不能重叠";
                return false;
            }
            MxDrawPoint pnt1 = preNode.vertex.position.ConvertToPointXY();
            MxDrawPoint pnt2 = nextNode.vertex.position.ConvertToPointXY();
            double len = pnt1.DistanceTo(pnt2);
            MxDrawPoint pnt = ptDest.ConvertToPointXY();
            double len1 = pnt1.DistanceTo(pnt);
            double len2 = pnt2.DistanceTo(pnt);
            // The target must lie on the plan chord pre–next within 0.01. This works because a
            // node with children only slides along a straight path.
            if (!MathX.IsEqual(len, len1 + len2, 0.01))
            {
                msg = "只能在其前后节点间的管线上移动";
                return false;
            }
            MxDrawPoint pt = node.vertex.position;
            pline.SetPointAt(index, ptDest);

            MxDrawPoint pt2 = node.vertex.position;
            node.vertex.position = ptDest;
            // len1 and len2 are the new plan distances to the neighbours. dist is the old distance
            // from preNode to the node, measured with 3D positions.
            double dist = preNode.vertex.position.DistanceTo(pt2);
            int nodePileCount = node.piles.Count;
            int nodeCrossCount = node.crosses.Count;
            //preNode 桩和交叉更改
            for (int i = preNode.piles.Count - 1; i >= 0; i--)
            {
                Pile c = preNode.piles[i];
                if (c.offset > len1)
                {
                    c.offset -= len1;
                    preNode.piles.RemoveAt(i);
                    node.piles.Add(c);
                }
            }
            for (int i = nodePileCount - 1; i >= 0; i--)
            {
                Pile c = node.piles[i];
                if (c.offset + dist < len1)
                {
                    c.offset += dist;
                    node.piles.RemoveAt(i);
                    preNode.piles.Add(c);
                }
                else
                {
                    c.offset += dist - len1;
                }
            }
            for (int i = preNode.crosses.Count - 1; i >= 0; i--)
            {
                Cross c = preNode.crosses[i];
                if (c.offset > len1)
                {
                    c.offset -= len1;
                    preNode.crosses.RemoveAt(i);
                    node.crosses.Add(c);
                }
            }
            for (int i = nodeCrossCount - 1; i >= 0; i--)
            {
                Cross c = node.crosses[i];
                if (c.offset + dist < len1)
                {
                    c.offset += dist;
                    node.crosses.RemoveAt(i);
                    preNode.crosses.Add(c);
                }
                else
                {
                    c.offset += dist - len1;
                }
            }
            // preNode fittings past the new split are erased, not moved to node.
            for (int i = preNode.fittings.Count - 1; i >= 0; i--)
            {
                Fitting c = preNode.fittings[i];
                if (c.offset > len1)
                {
                    preNode.fittings.Remove(c);
                    mxDraw.Erase(c.plane.id);
                }
            }

            //node userNode 桩和交叉更改
            for (int i = node.fittings.Count - 1; i >= 0; i--)
            {
                Fitting c = node.fittings[i];
                if ((c.offset > 0 && c.offset > len2) || (c.offset < 0 && Math.Abs(c.offset) > len1))
                {
                    node.fittings.Remove(c);
                    mxDraw.Erase(c.plane.id);
                }
            }
            // All remaining node fittings are placed along node→next. Because the path is
            // straight, negative offsets fall back toward preNode on the same line.
            CPoint3d p = new CPoint3d(node.vertex.position);
            var v = new CVector3d(node.vertex.position, nextNode.vertex.position);
            var v1 = v.Normal();
            for (int i = 0; i < node.fittings.Count; i++)
            {
                var fp = node.fittings[i];
                MxDrawBlockReference blockRef =
                    (MxDrawBlockReference)mxDraw.ObjectIdToObject(fp.plane.id);
                blockRef.Position = p + v1 * fp.offset;
            }

            // nextNode fittings with negative offsets that now reach past the moved node are
            // erased.
            for (int i = nextNode.fittings.Count - 1; i >= 0; i--)
            {
                var f = nextNode.fittings[i];
                if (Math.Abs(f.offset) > len2 && f.offset < 0)
                {
                    nextNode.fittings.Remove(f);
                    mxDraw.Erase(f.plane.id);
                }
            }

            NodeTag.MoveNodeTag(mxDraw, node);

            //计算管段长度
            PipeLengthTag.ReCreatePipeLengthTag(mxDraw, pipe);
            PipeLengthTag.ReCreatePipeAngleTag(mxDraw, pipe);
            node.DesignGroundLevels = null;
            preNode.DesignGroundLevels = null;

            // With both neighbours passed, and the node still on the straight chord, levels are
            // interpolated between the neighbours.
            ResetNodeH_210602(pipe, pt, node, preNode, nextNode, groundPts);

            // Mode 1 moves each child's first node onto ptDest with MoveNodeRandom, which changes
            // only the first node's segment; msg is overwritten by each call. Any other mode
            // translates each child's first segment by the node's displacement.
            if (mode == 1)
            {
                foreach (var branch in node.children)
                {
                    Node branchNode = branch.nodes[0];
                    MoveNodeRandom(mxDraw, branchNode, ptDest, out msg, groundPts);
                }
            }
            else
            {
                MoveBranch(mxDraw, node, pt2);
            }
            mxDraw.UpdateDisplay();
            return true;
        }
        /// <summary>
        /// Same slide as MoveNodeLimited, but ground levels are refreshed with ResetNodeH, which
        /// applies only the change in service ground level, instead of neighbour interpolation.
        /// </summary>
        public static bool MoveNodeLimited_Old(AxMxDrawX mxDraw, Node node, MxDrawPoint ptDest, int mode, out string msg, Point3D[] groundPts)
        {
            msg = string.Empty;
            //移动管线节点
            ObjectId id = Pipes.dwgPipes.id2pipe.Where(n => n.Value == node.parent).First().Key;
            if (id == null)
            {
                return false;
            }
            Pipe pipe = Pipes.dwgPipes.id2pipe[id];
            MxDrawPolyline pline = (MxDrawPolyline)(mxDraw.ObjectIdToObject(id.id));
            if (pline == null)
            {
                return false;
            }

            int index = pipe.nodes.IndexOf(node);
            Node preNode = pipe.nodes[index - 1];
            Node nextNode = pipe.nodes[index + 1];
            // Rejects targets that coincide with a neighbour, which would collapse a segment.
            if (preNode.vertex.position.DistanceTo(ptDest) < 0.01 ||
                nextNode.vertex.position.DistanceTo(ptDest) < 0.01)
            {
                msg = "节点不能重叠";
                return false;
            }
            MxDrawPoint pnt1 = preNode.vertex.position.ConvertToPointXY();
            MxDrawPoint pnt2 = nextNode.vertex.position.ConvertToPointXY();
            double len = pnt1.DistanceTo(pnt2);
            MxDrawPoint pnt = ptDest.ConvertToPointXY();
            double len1 = pnt1.DistanceTo(pnt);
            double len2 = pnt2.DistanceTo(pnt);
            // The point must lie on the chord between the neighbours within 0.01 in plan.
            if (!MathX.IsEqual(len, len1 + len2, 0.01))
            {
                msg = "只能在其前后节点间的管线上移动";
                return false;
            }
            MxDrawPoint pt = node.vertex.position;
            pline.SetPointAt(index, ptDest);

            MxDrawPoint pt2 = node.vertex.position;
            node.vertex.position = ptDest;
            // Old left length, used to turn the node's original offsets into distances from
            // preNode.
            double dist = preNode.vertex.position.DistanceTo(pt2);
            int nodePileCount = node.piles.Count;
            int nodeCrossCount = node.crosses.Count;
            //preNode 桩和交叉更改
            for (int i = preNode.piles.Count - 1; i >= 0; i--)
            {
                Pile c = preNode.piles[i];
                if (c.offset > len1)
                {
                    c.offset -= len1;
                    preNode.piles.RemoveAt(i);
                    node.piles.Add(c);
                }
            }
            for (int i = nodePileCount - 1; i >= 0; i--)
            {
                Pile c = node.piles[i];
                if (c.offset + dist < len1)
                {
                    c.offset += dist;
                    node.piles.RemoveAt(i);
                    preNode.piles.Add(c);
                }
                else
                {
                    c.offset += dist - len1;
                }
            }
            for (int i = preNode.crosses.Count - 1; i >= 0; i--)
            {
                Cross c = preNode.crosses[i];
                if (c.offset > len1)
                {
                    c.offset -= len1;
                    preNode.crosses.RemoveAt(i);
                    node.crosses.Add(c);
                }
            }
            for (int i = nodeCrossCount - 1; i >= 0; i--)
            {
                Cross c = node.crosses[i];
                if (c.offset + dist < len1)
                {
                    c.offset += dist;
                    node.crosses.RemoveAt(i);
                    preNode.crosses.Add(c);
                }
                else
                {
                    c.offset += dist - len1;
                }
            }
            for (int i = preNode.fittings.Count - 1; i >= 0; i--)
            {
                Fitting c = preNode.fittings[i];
                if (c.offset > len1)
                {
                    preNode.fittings.Remove(c);
                    mxDraw.Erase(c.plane.id);
                }
            }

            //node userNode 桩和交叉更改
            for (int i = node.fittings.Count - 1; i >= 0; i--)
            {
                Fitting c = node.fittings[i];
                if ((c.offset > 0 && c.offset > len2) || (c.offset < 0 && Math.Abs(c.offset) > len1))
                {
                    node.fittings.Remove(c);
                    mxDraw.Erase(c.plane.id);
                }
            }
            CPoint3d p = new CPoint3d(node.vertex.position);
            var v = new CVector3d(node.vertex.position, nextNode.vertex.position);
            var v1 = v.Normal();
            for (int i = 0; i < node.fittings.Count; i++)
            {
                var fp = node.fittings[i];
                MxDrawBlockReference blockRef =
                    (MxDrawBlockReference)mxDraw.ObjectIdToObject(fp.plane.id);
                blockRef.Position = p + v1 * fp.offset;
            }

            for (int i = nextNode.fittings.Count - 1; i >= 0; i--)
            {
                var f = nextNode.fittings[i];
                if (Math.Abs(f.offset) > len2 && f.offset < 0)
                {
                    nextNode.fittings.Remove(f);
                    mxDraw.Erase(f.plane.id);
                }
            }

            NodeTag.MoveNodeTag(mxDraw, node);

            //计算管段长度
            PipeLengthTag.ReCreatePipeLengthTag(mxDraw, pipe);
            PipeLengthTag.ReCreatePipeAngleTag(mxDraw, pipe);
            node.DesignGroundLevels = null;
            preNode.DesignGroundLevels = null;

            // Only the service ground-level difference is applied here.
            ResetNodeH(pipe, pt, node, groundPts);

            // mode 1 attaches child start nodes with MoveNodeRandom; other values translate the
            // first segments with MoveBranch.
            if (mode == 1)
            {
                foreach (var branch in node.children)
                {
                    Node branchNode = branch.nodes[0];
                    MoveNodeRandom(mxDraw, branchNode, ptDest, out msg, groundPts);
                }
            }
            else
            {
                MoveBranch(mxDraw, node, pt2);
            }
            mxDraw.UpdateDisplay();
            return true;
        }
        //移动主管，支管跟着走
        private static void MoveBranch(AxMxDrawX mxDraw, Node parentNode, MxDrawPoint ptSrc)
        {
            // ptSrc is the node's position before the move, so v1 is exactly the displacement
            // applied to the parent.
            CVector3d v1 = new CVector3d(ptSrc, parentNode.vertex.position);
            foreach (var branch in parentNode.children)
            {
                // Looks up the child's polyline id from the Pipe reference.
                ObjectId objId = Pipes.dwgPipes.id2pipe.Where(n => n.Value == branch).First().Key;
                if (objId == null)
                {
                    continue;
                }
                else
                {
                    MxDrawPolyline pline = (MxDrawPolyline)(mxDraw.ObjectIdToObject(objId.id));
                    if (pline == null)
                    {
                        continue;
                    }
                    pline.SetPointAt(0, parentNode.vertex.position);
                    MxDrawPoint pt2 = pline.GetPointAt(1);

                    // The first segment keeps its direction and length because both ends move by
                    // the same vector.
                    MxDrawPoint temp = new CPoint3d(pt2) + v1;
                    pline.SetPointAt(1, temp);
                    branch.nodes[0].vertex.position = parentNode.vertex.position;
                    branch.nodes[1].vertex.position = temp;
                    MxDrawLine curLine = NewLine(branch.nodes[0].vertex.position, branch.nodes[1].vertex.position);
                    // Crosses stay on nodes[0]; those whose dash line no longer meets the shifted
                    // segment are erased, and the rest get new offsets from the new start.
                    for (int i = branch.nodes[0].crosses.Count - 1; i >= 0; i--)
                    {
                        Cross c = branch.nodes[0].crosses[i];
                        MxDrawLine c2 = (MxDrawLine)mxDraw.ObjectIdToObject(c.dashline.id);
                        MxDrawPoints points = curLine.IntersectWith(c2, MCAD_McExtendOption.mcExtendNone);
                        if (points.Count <= 0)
                        {
                            branch.nodes[0].crosses.Remove(c);
                            mxDraw.Erase(c.dashline.id);
                            continue;
                        }
                        else
                        {
                            c.offset = branch.nodes[0].vertex.position.DistanceTo(points.Item(0));
                        }
                    }

                    // Fittings on the first segment move rigidly with it, so their offsets stay
                    // valid.
                    for (int j = 0; j < branch.nodes[0].fittings.Count; j++)
                    {
                        Fitting f = branch.nodes[0].fittings[j];
                        MxDrawBlockReference blockRef = (MxDrawBlockReference)mxDraw.ObjectIdToObject(f.plane.id);
                        blockRef.Position = new CPoint3d(blockRef.Position) + v1;
                    }
                    NodeTag.MoveNodeTag(mxDraw, branch.nodes[1]);

                    //计算管段长度
                    PipeLengthTag.ReCreatePipeLengthTag(mxDraw, branch);
                    PipeLengthTag.ReCreatePipeAngleTag(mxDraw, branch);

                    branch.nodes[1].DesignGroundLevels = null;

                    // A two-node child has no second segment to adjust.
                    if (branch.nodes.Count == 2)
                    {
                        continue;
                    }
                    Node nextNode = branch.nodes[1];
                    MxDrawPoint pt3 = pline.GetPointAt(2);
                    // Straight case: dist = new length - old length of segment nodes[1]→pt3, since
                    // its start moved from pt2 to temp. A segment going from 30 to 25 gives dist
                    // -5; items whose offset drops to zero or below are removed.
                    if (IsParallel(pt2, pt3, temp, pt3))
                    {
                        double dist = pt3.DistanceTo(temp) - pt3.DistanceTo(pt2);
                        for (int i = nextNode.piles.Count - 1; i >= 0; i--)
                        {
                            Pile p = nextNode.piles[i];
                            if (p.offset + dist > 0)
                            {
                                p.offset += dist;
                            }
                            else
                            {
                                nextNode.piles.Remove(p);
                            }
                        }
                        for (int i = nextNode.crosses.Count - 1; i >= 0; i--)
                        {
                            Cross c = nextNode.crosses[i];
                            if (c.offset + dist > 0)
                            {
                                c.offset += dist;
                            }
                            else
                            {
                                nextNode.crosses.Remove(c);
                                mxDraw.Erase(c.dashline.id);
                            }
                        }
                        for (int i = nextNode.fittings.Count - 1; i >= 0; i--)
                        {
                            Fitting c = nextNode.fittings[i];
                            if (c.offset + dist > 0)
                            {
                                c.offset += dist;
                            }
                            else
                            {
                                nextNode.fittings.Remove(c);
                                mxDraw.Erase(c.plane.id);
                            }
                        }
                    }
                    else
                    {
                        // Bent case: items at or beyond the new length are removed, crosses are
                        // located again on the new line, and fittings are placed along temp→pt3
                        // and rotated to it.
                        double dist2 = temp.DistanceTo(pt3);
                        for (int i = nextNode.piles.Count - 1; i >= 0; i--)
                        {
                            Pile p = nextNode.piles[i];
                            if (p.offset < dist2)
                            {
                                continue;
                            }
                            nextNode.piles.Remove(p);
                        }
                        MxDrawLine newLine = NewLine(nextNode.vertex.position, pt3);
                        for (int i = nextNode.crosses.Count - 1; i >= 0; i--)
                        {
                            Cross c = nextNode.crosses[i];
                            MxDrawLine curLine2 = (MxDrawLine)mxDraw.ObjectIdToObject(c.dashline.id);
                            MxDrawPoints points = newLine.IntersectWith(curLine2, MCAD_McExtendOption.mcExtendNone);
                            if (points.Count <= 0)
                            {
                                nextNode.crosses.Remove(c);
                                mxDraw.Erase(c.dashline.id);
                                continue;
                            }
                            else
                            {
                                c.offset = nextNode.vertex.position.DistanceTo(points.Item(0));
                            }
                        }
                        
                        for (int i = nextNode.fittings.Count - 1; i >= 0; i--)
                        {
                            Fitting c = nextNode.fittings[i];
                            if (c.offset >= dist2)
                            {
                                nextNode.fittings.Remove(c);
                                mxDraw.Erase(c.plane.id);
                            }
                        }
                        CPoint3d ptPre = new CPoint3d(temp);
                        CVector3d vTmp = new CVector3d(temp, pt3).Normal();
                        double angle = vTmp.Angle();
                        for (int i = 0; i < nextNode.fittings.Count; i++)
                        {
                            Fitting fitting = nextNode.fittings[i];
                            MxDrawBlockReference blockRef =
                                (MxDrawBlockReference)mxDraw.ObjectIdToObject(fitting.plane.id);
                            blockRef.Position = ptPre + vTmp * (fitting.offset);
                            blockRef.Rotation = angle;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Shifts a moved node's depths by the change in ground level. The service is queried at
        /// the old and the new position, and (after - prev) * 1000 is added to h1 and h2, so 12.30
        /// → 12.55 adds 250. designGroundLevel becomes the new value. Ground-line types 1 and 2 are
        /// left unchanged.
        /// </summary>
        private static void ResetNodeH(Pipe pipe, MxDrawPoint oriNodePos, Node movedNode, Point3D[] groundPts)
        {
            if (pipe.GndLineType == 1 || pipe.GndLineType == 2)
            {
                return;
            }
            double prev = 0;
            double after = 0;
            JsonPipe pipe1 = new JsonPipe();
            pipe1.gndPts.g_Pts = groundPts;
            JsonNode node = new JsonNode();
            node.position.X = oriNodePos.x;
            node.position.Y = oriNodePos.y;
            node.position.Z = oriNodePos.z;
            pipe1.jsonNodes.Add(node);

            // With no ground points nothing is requested and prev stays 0. The same holds for
            // after below, so h1 and h2 are unchanged and designGroundLevel becomes 0.
            if (pipe1.gndPts.g_Pts.ToArray().Count() > 0)
            {
                string reqdata = JsonConvert.SerializeObject(pipe1);
                CalZDData calZD = new CalZDData();
                // A null response or a non-"0" code shows a message and leaves that level at 0.
                string res = StaticFunctions.HttpPost(FormMain.httpUrl + "hpipe/cad/calNodeGroundLevel", reqdata, FormMain.userprofile.token);
                if (res != null)
                {
                    ReCordData record = JsonConvert.DeserializeObject<ReCordData>(res);
                    if (record.code.Equals("0"))
                    {
                        prev = JsonConvert.DeserializeObject<double>(record.data.ToString());
                    }
                    else
                    {
                        MessageBox.Show(record.msg.ToString());
                    }
                }
                else
                {
                    MessageBox.Show("连接服务器失败,请稍后重试！");
                }
            }

            JsonPipe pipe2 = new JsonPipe();
            pipe2.gndPts.g_Pts = groundPts;
            JsonNode node2 = new JsonNode();
            MxDrawPoint ptxy = movedNode.vertex.position;
            node2.position.X = ptxy.x;
            node2.position.Y = ptxy.y;
            node2.position.Z = ptxy.z;
            pipe2.jsonNodes.Add(node2);

            if (pipe2.gndPts.g_Pts.ToArray().Count() > 0)
            {

                string reqdata = JsonConvert.SerializeObject(pipe2);
                CalZDData calZD = new CalZDData();
                string res = StaticFunctions.HttpPost(FormMain.httpUrl + "hpipe/cad/calNodeGroundLevel", reqdata, FormMain.userprofile.token);
                if (res != null)
                {
                    ReCordData record = JsonConvert.DeserializeObject<ReCordData>(res);
                    if (record.code.Equals("0"))
                    {
                        after = JsonConvert.DeserializeObject<double>(record.data.ToString());
                    }
                    else
                    {
                        MessageBox.Show(record.msg.ToString());
                    }
                }
                else
                {
                    MessageBox.Show("连接服务器失败,请稍后重试！");
                }
            }
            // h1 and h2 get the same change, because the depth follows the ground while the bottom
            // levels stay fixed.
            movedNode.h1 += (after - prev) * 1000;
            movedNode.h2 += (after - prev) * 1000;
            movedNode.designGroundLevel = after;
        }
        /// <summary>
        /// Like ResetNodeH, but when both neighbours exist and the node was on the straight
        /// prev–next path both before and after the move, levels are recomputed with
        /// GetDesignGndLevel between the neighbours. In that case the two service results queried
        /// here are not used. Otherwise the change in service ground level is applied as in
        /// ResetNodeH.
        /// </summary>
        private static void ResetNodeH_210602(Pipe pipe, MxDrawPoint oriNodePos, Node movedNode,Node prevNode,Node nextNode, Point3D[] groundPts)
        {
            // Types 1 and 2 return before any request, so GetDesignGndLevel is reached here only
            // for the other types.
            if (pipe.GndLineType == 1 || pipe.GndLineType == 2)
            {
                return;
            }
            double prev = 0;
            double after = 0;
            JsonPipe pipe1 = new JsonPipe();
            pipe1.gndPts.g_Pts = groundPts;
            JsonNode node = new JsonNode();
            node.position.X = oriNodePos.x;
            node.position.Y = oriNodePos.y;
            node.position.Z = oriNodePos.z;
            pipe1.jsonNodes.Add(node);

            if (pipe1.gndPts.g_Pts.ToArray().Count() > 0)
            {
                string reqdata = JsonConvert.SerializeObject(pipe1);
                CalZDData calZD = new CalZDData();
                string res = StaticFunctions.HttpPost(FormMain.httpUrl + "hpipe/cad/calNodeGroundLevel", reqdata, FormMain.userprofile.token);
                if (res != null)
                {
                    ReCordData record = JsonConvert.DeserializeObject<ReCordData>(res);
                    if (record.code.Equals("0"))
                    {
                        prev = JsonConvert.DeserializeObject<double>(record.data.ToString());
                    }
                    else
                    {
                        MessageBox.Show(record.msg.ToString());
                    }
                }
                else
                {
                    MessageBox.Show("连接服务器失败,请稍后重试！");
                }
            }

            JsonPipe pipe2 = new JsonPipe();
            pipe2.gndPts.g_Pts = groundPts;
            JsonNode node2 = new JsonNode();
            MxDrawPoint ptxy = movedNode.vertex.position;
            node2.position.X = ptxy.x;
            node2.position.Y = ptxy.y;
            node2.position.Z = ptxy.z;
            pipe2.jsonNodes.Add(node2);

            if (pipe2.gndPts.g_Pts.ToArray().Count() > 0)
            {

                string reqdata = JsonConvert.SerializeObject(pipe2);
                CalZDData calZD = new CalZDData();
                string res = StaticFunctions.HttpPost(FormMain.httpUrl + "hpipe/cad/calNodeGroundLevel", reqdata, FormMain.userprofile.token);
                if (res != null)
                {
                    ReCordData record = JsonConvert.DeserializeObject<ReCordData>(res);
                    if (record.code.Equals("0"))
                    {
                        after = JsonConvert.DeserializeObject<double>(record.data.ToString());
                    }
                    else
                    {
                        MessageBox.Show(record.msg.ToString());
                    }
                }
                else
                {
                    MessageBox.Show("连接服务器失败,请稍后重试！");
                }
            }
            // End nodes pass a null neighbour and always use the difference update.
            if (prevNode!=null && nextNode!=null)
            {
                MxDrawPoint pntrompre = prevNode.vertex.position.ConvertToPointXY();
                MxDrawPoint pgnttousr = oriNodePos.ConvertToPointXY();
                MxDrawPoint pntNext = nextNode.vertex.position.ConvertToPointXY();
                MxDrawPoint pntrompre1 = movedNode.vertex.position.ConvertToPointXY();

                // Both the old and the new position must be collinear with the neighbours in plan,
                // meaning a slide along a straight run.
                if (IsParallel(pntrompre,pgnttousr,pgnttousr,pntNext) && IsParallel(pntrompre, pntrompre1, pntrompre1, pntNext))
                {
                    // Interpolates bottom and design ground levels from the neighbours, and for
                    // types 0 and 3 also asks the service for the ground level at the new
                    // position.
                    GetDesignGndLevel(movedNode.vertex.position,groundPts,prevNode,nextNode,ref movedNode);
                }
                else
                {
                    movedNode.h1 += (after - prev) * 1000;
                    movedNode.h2 += (after - prev) * 1000;
                    movedNode.designGroundLevel = after;
                }
            }
            else
            {
                movedNode.h1 += (after - prev) * 1000;
                movedNode.h2 += (after - prev) * 1000;
                movedNode.designGroundLevel = after;
            }
        }

        /// <summary>
        /// Asks the user to pick a pipe and returns 0 when it contains node (the main pipe), 1 when
        /// it does not (a branch), or -1 when the prompt ends without mcOk. A picked entity that is
        /// not a polyline just prompts again.
        /// </summary>
        private int SelectBranchPipe(Node node)
        {
            MxDrawUiPrEntity getEntity = new MxDrawUiPrEntity();
            getEntity.isAllowNone = true;
            getEntity.setFilter(BuildFilter());
            getEntity.message = "\n请选择管线（选主管则平移支管首段，选支管则只移动支管首节点）";
            while (true)
            {
                if (getEntity.go() != MCAD_McUiPrStatus.mcOk)
                {
                    return -1;
                }
                MxDrawPolyline pline = getEntity.Entity() as MxDrawPolyline;
                if (pline != null)
                {
                    ObjectId id = new ObjectId(pline.ObjectID);
                    // Assumes any polyline passing the filter is a key in id2pipe.
                    Pipe pipe = Pipes.dwgPipes.id2pipe[id];
                    if (pipe != null)
                    {
                        if (!pipe.nodes.Contains(node))
                            return 1;
                        else
                            return 0;
                    }
                    else
                    {
                        MessageBox.Show("所选不是管线，请重新选择", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
        /// <summary>
        /// Prompts with a rubber band from the node until the point is at least 0.01 away from it.
        /// Returns null when the prompt gives no point.
        /// </summary>
        private MxDrawPoint PickPoint(Node node)
        {
            MxDrawPoint pt;
            do
            {
                pt = new MxDrawUtility().GetPoint(node.vertex.position, "\n指定移动点");
                if (pt == null)
                {
                    return null;
                }
            } while (pt.DistanceTo(node.vertex.position) < 0.01);
            return pt;
        }
        /// <summary>
        /// Gets a target for a sliding move: the click is snapped to distance |click, node| along
        /// whichever adjacent segment its projection falls on. For node (0,0) and next vertex
        /// (10,0), a click at (3,4) projects to (3,0) and gives (5,0). Off-segment clicks, clicks
        /// too far away and points within 0.01 of a neighbour vertex are refused. Returns null on
        /// cancel or when the pipe cannot be found.
        /// </summary>
        private MxDrawPoint PickPointEx(AxMxDrawX mxDraw, Node node)
        {
            MxDrawPoint ptProj2 = null;
            ObjectId id = Pipes.dwgPipes.id2pipe.Where(n => n.Value == node.parent).First().Key;
            if (id == null)
            {
                return null;
            }
            Pipe pipe = Pipes.dwgPipes.id2pipe[id];
            MxDrawPolyline pline = (MxDrawPolyline)(mxDraw.ObjectIdToObject(id.id));
            if (pline == null)
            {
                return null;
            }
            int index = pipe.nodes.IndexOf(node);
            MxDrawPoint ptNode = node.vertex.position.ConvertToPointXY();
            // Neighbour vertices are read without a range check, so the node must be interior; the
            // caller only uses this for nodes with children.
            MxDrawPoint vertBfr = pline.GetPointAt(index - 1);
            MxDrawPoint vertNext = pline.GetPointAt(index + 1);
            while (true)
            {
                MxDrawPoint ptTmp = PickPoint(node);
                if (ptTmp == null)
                {
                    return null;
                }
                MxDrawPoint ptProj = CPoint3d.WcsToUcs(pline.GetClosestPointTo2(CPoint3d.UcsToWcs(ptTmp), false));
                CPoint3d ptNodeClone = new CPoint3d(ptNode);
                double dist = ptTmp.DistanceTo(ptNode);
                double dist2 = ptProj.DistanceTo(ptNode);
                // Same collinearity and length test as in InsertNode, using tolerance 0.01 and the
                // straight-line click distance.
                if (MathX.IsEqual(ptNode.DistanceTo(vertBfr), dist2 + ptProj.DistanceTo(vertBfr), 0.01) && dist < ptNode.DistanceTo(vertBfr))
                {
                    CVector3d vTmp = new CVector3d(ptNode, vertBfr).Normal();
                    ptProj2 = ptNodeClone + vTmp * dist;
                }
                else if (MathX.IsEqual(ptNode.DistanceTo(vertNext), dist2 + ptProj.DistanceTo(vertNext), 0.01) &&
                         dist < ptNode.DistanceTo(vertNext))
                {
                    CVector3d vTmp = new CVector3d(ptNode, vertNext).Normal();
                    ptProj2 = ptNodeClone + vTmp * dist;
                }
                if (ptProj2 == null)
                {
                    MessageBox.Show("只能在其前后节点间的管线上移动，请重新指定", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    continue;
                }
                // A snapped point on a neighbour vertex would collapse a segment, so the loop
                // prompts again.
                if (!(vertBfr.DistanceTo(ptProj2) < 0.01 || vertNext.DistanceTo(ptProj2) < 0.01))
                {
                    break;
                }
            }
            return ptProj2;
        }
        /// <summary>
        /// Builds an MxDrawLine in memory only, not added to any space, so it can serve as the
        /// operand of IntersectWith.
        /// </summary>
        private static MxDrawLine NewLine(MxDrawPoint ptStart, MxDrawPoint ptEnd)
        {
            MxDrawLine line = new MxDrawLine();
            line.StartPoint = ptStart;
            line.EndPoint = ptEnd;
            return line;
        }
        /// <summary>
        /// Returns the LINE entities on the layer named by layer["交叉管线"] that cross the window
        /// pt1–pt2. Entities that cannot be cast to MxDrawLine are skipped. The result is empty
        /// when nothing matches.
        /// </summary>
        private static IList<MxDrawLine> FilterCrossLine(MxDrawPoint pt1, MxDrawPoint pt2)
        {
            List<MxDrawLine> lines = new List<MxDrawLine>();
            MxDrawResbuf rbf = new MxDrawResbuf();
            rbf.AddStringEx(Pipes.dwgPipes.layer["交叉管线"], 8);
            rbf.AddStringEx("LINE", 5020);
            var ss = new MxDrawSelectionSet();
            ss.Select(MCAD_McSelect.mcSelectionSetCrossing, pt1, pt2, rbf);
            for (int i = 0; i < ss.Count; i++)
            {
                MxDrawLine curline = ss.Item(i) as MxDrawLine;
                if (curline != null)
                {
                    lines.Add(curline);
                }
            }
            return lines;
        }
    }
}
