/*
 * Places, moves, relabels and erases a labeled block reference for each pipe node in the drawing.
 * Each node's tag field holds the drawing object id of its label, and ObjectId.kNull means the
 * node has none. Before any label is inserted, LoadBlock makes the block definition available and
 * AddLayer makes the target layer exist. CreateTagForNode then does the insertion, and the callers
 * store the returned id on the node. The other methods walk every node of every pipe in
 * Pipes.dwgPipes.id2pipe to find labels through that stored id.
 */
using System;
using System.Collections.Generic;
using AxMxDrawXLib;
using MxDrawXLib;
using System.IO;
using System.Windows.Forms;

namespace RaldaVel
{
    public class NodeTag
    {
        /// <summary>
        /// Name checked against the block table and used for every insertion; static, so all
        /// instances share it.
        /// </summary>
        private static string BlockName = "NodeTag";

        /// <summary>
        /// Drawing control supplied by the constructor; every instance method works on this one
        /// drawing.
        /// </summary>
        private AxMxDrawX mxDrawX;
        public NodeTag(AxMxDrawX ctrl)
        {
            this.mxDrawX = ctrl;
        }
        /// <summary>
        /// Labels every untagged node of every pipe, stopping early with a message box if the block
        /// or layer cannot be prepared. Any exception is caught and discarded, so nodes tagged
        /// before the failure keep their ids and the final Regen is skipped.
        /// </summary>
        public void CreateNodeTag()
        {
            try
            {
                bool flag = NodeTag.LoadBlock(this.mxDrawX);
                if (!flag)
                {
                    MessageBox.Show("导入节点标识图块文件失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    bool flag2 = NodeTag.AddLayer(this.mxDrawX);
                    if (!flag2)
                    {
                        MessageBox.Show("添加平面图层失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        foreach (KeyValuePair<ObjectId, Pipe> current in Pipes.dwgPipes.id2pipe)
                        {
                            foreach (Node current2 in current.Value.nodes)
                            {
                                // A node that already holds a tag is skipped, so calling this
                                // twice does not stack duplicate labels.
                                bool flag3 = !current2.tag.Equals(ObjectId.kNull);
                                if (!flag3)
                                {
                                    ObjectId objectId = NodeTag.CreateTagForNode(this.mxDrawX, current2);
                                    // A null result means CreateTagForNode declined this node, so
                                    // its tag stays kNull and a later run tries it again.
                                    bool flag4 = objectId != null;
                                    if (flag4)
                                    {
                                        current2.tag = objectId;
                                    }
                                }
                            }
                        }
                        // Regenerates the display once after the whole loop rather than after each
                        // insertion.
                        this.mxDrawX.Regen();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same as the parameterless overload, but limited to the nodes of one pipe.
        /// </summary>
        public void CreateNodeTag(Pipe pipe)
        {
            try
            {
                bool flag = NodeTag.LoadBlock(this.mxDrawX);
                if (!flag)
                {
                    MessageBox.Show("导入节点标识图块文件失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    bool flag2 = NodeTag.AddLayer(this.mxDrawX);
                    if (!flag2)
                    {
                        MessageBox.Show("添加平面图层失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        foreach (Node current in pipe.nodes)
                        {
                            bool flag3 = !current.tag.Equals(ObjectId.kNull);
                            if (!flag3)
                            {
                                ObjectId objectId = NodeTag.CreateTagForNode(this.mxDrawX, current);
                                bool flag4 = objectId != null;
                                if (flag4)
                                {
                                    current.tag = objectId;
                                }
                            }
                        }
                        this.mxDrawX.Regen();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Erases each stored label from the drawing and resets the node to kNull so a later create
        /// call can tag it again. No Regen is issued here, unlike the create methods.
        /// </summary>
        public void DeleteNodeTag()
        {
            foreach (KeyValuePair<ObjectId, Pipe> current in Pipes.dwgPipes.id2pipe)
            {
                foreach (Node current2 in current.Value.nodes)
                {
                    bool flag = !current2.tag.Equals(ObjectId.kNull);
                    if (flag)
                    {
                        this.mxDrawX.Erase(current2.tag.id);
                        current2.tag = ObjectId.kNull;
                    }
                }
            }
        }
        /// <summary>
        /// Same as the parameterless overload, but limited to the nodes of one pipe.
        /// </summary>
        public void DeleteNodeTag(Pipe pipe)
        {
            foreach (Node current in pipe.nodes)
            {
                bool flag = !current.tag.Equals(ObjectId.kNull);
                if (flag)
                {
                    this.mxDrawX.Erase(current.tag.id);
                    current.tag = ObjectId.kNull;
                }
            }
        }
        /// <summary>
        /// Returns true at the first tagged node found. Returns false when no node is tagged or
        /// there are no pipes.
        /// </summary>
        public static bool HasNodeTag()
        {
            foreach (KeyValuePair<ObjectId, Pipe> current in Pipes.dwgPipes.id2pipe)
            {
                foreach (Node current2 in current.Value.nodes)
                {
                    bool flag = !current2.tag.Equals(ObjectId.kNull);
                    if (flag)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Succeeds immediately when the block table already has the definition. Otherwise it
        /// inserts the block file from the blk folder beside the executable, and a zero return from
        /// InsertBlock counts as failure.
        /// </summary>
        public static bool LoadBlock(AxMxDrawX mxDraw)
        {
            bool flag = mxDraw.GetDatabase().GetBlockTable().Has(NodeTag.BlockName);
            bool result;
            if (flag)
            {
                result = true;
            }
            else
            {
                string path = Path.Combine(Application.StartupPath, "blk\\节点标识.dwg");
                // A missing file gives false without calling InsertBlock, which the callers report
                // in a message box.
                bool flag2 = !File.Exists(path);
                if (flag2)
                {
                    result = false;
                }
                else
                {
                    int num = mxDraw.InsertBlock(path, "节点标识");
                    bool flag3 = num == 0;
                    result = !flag3;
                }
            }
            return result;
        }
        /// <summary>
        /// Creates the layer whose name comes from the layer map only when the layer table lacks
        /// it. A null record from Add is reported as failure.
        /// </summary>
        public static bool AddLayer(AxMxDrawX mxDraw)
        {
            MxDrawLayerTable layerTable = mxDraw.GetDatabase().GetLayerTable();
            bool flag = layerTable.Has(Pipes.dwgPipes.layer["节点标识"]);
            bool result;
            if (flag)
            {
                result = true;
            }
            else
            {
                MxDrawLayerTableRecord mxDrawLayerTableRecord = layerTable.Add(Pipes.dwgPipes.layer["节点标识"]);
                result = (mxDrawLayerTableRecord != null);
            }
            return result;
        }
        /// <summary>
        /// Returns null instead of inserting when the node lies within 0.1 of its parent's connect
        /// node. For example, a distance of 0.05 gives no label, while 0.2 gives one. When the
        /// parent has no connect node, the check is skipped and a label is always inserted.
        /// </summary>
        public static ObjectId CreateTagForNode(AxMxDrawX mxDraw, Node node)
        {
            Node node2 = node.parent.connect;
            ObjectId result;
            if (node2 != null)
            {
                double num = node.vertex.position.DistanceTo(node2.vertex.position);
                bool flag = num <= 0.1;
                if (flag)
                {
                    result = null;
                    return result;
                }
            }
            // Inserts at the node's x and y with scale PlaneEditing.NodeTagScale and rotation 0.0.
            // Callers must have run LoadBlock and AddLayer first.
            MxDrawBlockReference mxDrawBlockReference = mxDraw.GetDatabase().CurrentSpace().InsertBlock(node.vertex.position.x, node.vertex.position.y, NodeTag.BlockName, PlaneEditing.NodeTagScale, 0.0);
            mxDrawBlockReference.Layer = Pipes.dwgPipes.layer["节点标识"];
            mxDrawBlockReference.colorIndex = MCAD_COLOR.mxdGreen;
            // The block's attributes must be created before AttributeItem(0) can be given the node
            // name.
            mxDrawBlockReference.SetProp("createAttribute", new MxDrawResbufClass());
            mxDrawBlockReference.AttributeItem(0).TextString = node.name;
            // Wraps the new entity's id; callers store it in node.tag, which is how every other
            // method finds this label again.
            result = new ObjectId(mxDrawBlockReference.ObjectID);
            return result;
        }
        /// <summary>
        /// Single-node version of the create path for static callers. It does not catch exceptions
        /// and does not call Regen.
        /// </summary>
        public static void CreateTagForNodeEx(AxMxDrawX mxDraw, Node node)
        {
            bool flag = !NodeTag.LoadBlock(mxDraw);
            if (flag)
            {
                MessageBox.Show("导入节点标识图块文件失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                bool flag2 = !NodeTag.AddLayer(mxDraw);
                if (flag2)
                {
                    MessageBox.Show("添加平面图层失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    bool flag3 = !node.tag.Equals(ObjectId.kNull);
                    if (!flag3)
                    {
                        ObjectId objectId = NodeTag.CreateTagForNode(mxDraw, node);
                        bool flag4 = objectId != null;
                        if (flag4)
                        {
                            node.tag = objectId;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing when the node has no tag or the stored id no longer resolves to an object.
        /// </summary>
        public static void MoveNodeTag(AxMxDrawX mxDraw, Node node)
        {
            bool flag = node.tag.Equals(ObjectId.kNull);
            if (!flag)
            {
                MxDrawBlockReference mxDrawBlockReference = (MxDrawBlockReference)mxDraw.ObjectIdToObject(node.tag.id);
                bool flag2 = mxDrawBlockReference == null;
                if (!flag2)
                {
                    MxDrawMatrix3d mxDrawMatrix3d = new MxDrawMatrix3dClass();
                    // Builds the translation from the block's current position and the node's
                    // vertex position. This moves the existing label instead of erasing and
                    // re-inserting it, so its id in node.tag stays valid.
                    mxDrawMatrix3d.Translation(new CVector3d(mxDrawBlockReference.Position, node.vertex.position));
                    mxDrawBlockReference.TransformBy(mxDrawMatrix3d);
                }
            }
        }
        /// <summary>
        /// Maps a picked drawing object back to its node by a linear scan over every node. The
        /// kNull check comes first so that untagged nodes, whose tag is also kNull, are never
        /// returned as a match.
        /// </summary>
        public static Node FindNode(ObjectId objId)
        {
            bool flag = objId.Equals(ObjectId.kNull);
            Node result;
            if (flag)
            {
                result = null;
            }
            else
            {
                foreach (KeyValuePair<ObjectId, Pipe> current in Pipes.dwgPipes.id2pipe)
                {
                    foreach (Node current2 in current.Value.nodes)
                    {
                        bool flag2 = current2.tag.Equals(objId);
                        if (flag2)
                        {
                            result = current2;
                            return result;
                        }
                    }
                }
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Rewrites each existing label's first attribute from the node's current name, so renamed
        /// nodes show the new text. Tags whose ids no longer resolve are skipped. It creates no new
        /// labels and finishes with a single Regen.
        /// </summary>
        public static void RefreshNodeTag(AxMxDrawX mxDraw)
        {
            foreach (KeyValuePair<ObjectId, Pipe> current in Pipes.dwgPipes.id2pipe)
            {
                foreach (Node current2 in current.Value.nodes)
                {
                    bool flag = !current2.tag.Equals(ObjectId.kNull);
                    if (flag)
                    {
                        MxDrawBlockReference mxDrawBlockReference = (MxDrawBlockReference)mxDraw.ObjectIdToObject(current2.tag.id);
                        bool flag2 = mxDrawBlockReference != null;
                        if (flag2)
                        {
                            mxDrawBlockReference.AttributeItem(0).TextString = current2.name;
                        }
                    }
                }
            }
            mxDraw.Regen();
        }
    }
}
