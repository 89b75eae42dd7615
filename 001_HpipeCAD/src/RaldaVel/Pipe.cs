/*
 * Holds one pipe run: its ordered nodes, the drawing entity ids that draw it, its ground-line
 * point lists, and optional links to another pipe's node or a parent pipe it branches from. The
 * run can be written to and read back from either a CAD dictionary of xrecords or a binary stream.
 * Each Save/Load pair relies on one fixed field order, with marker strings showing whether the
 * optional connection and branch groups follow. A connection is not rebuilt during loading; a
 * tag-and-index string goes into a caller-supplied map. InsertNodeAt splits a plan segment at a
 * point, moves items past that point to the new node, and can shift names down the run and into
 * child pipes through RenamePipeAndNodes.
 */
using MxDrawXLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using devDept.Geometry;

namespace RaldaVel
{
    /// <summary>
    /// Records where a pipe leaves a parent pipe: a distance along the parent, the starting entity,
    /// and the entity ids of its bends; Pipe's Save methods write these ids as handle strings.
    /// </summary>
    public class Branch
    {
        public double offset;         //支线距离父管段起点的距离
        public ObjectId position;     //支线开始图元ID
        public List<ObjectId> segments;//支线的折点

        /// <summary>
        /// A new Branch has a null position and no segments, so Save writes a zero segment count
        /// until they are filled in.
        /// </summary>
        public Branch()
        {
            offset = 0;
            position = ObjectId.kNull;
            segments = new List<ObjectId>();
        }
    }

    public class Pipe
    {
        /// <summary>
        /// Every Save writes this value as the first field, whatever the version field holds; Load
        /// keeps the value it read in version but reads the same layout for any value.
        /// </summary>
        public const int version_new = 2;

        public int version;              //0:第一版 1:加了分叉点的版本
        public string name;
        /// <summary>
        /// Not stored as an object: Save writes a tag for the parent pipe plus this node's index in
        /// that pipe's nodes list, and Load only puts that pair in the map.
        /// </summary>
        public Node connect;             //管段与工作坑相连
        /// <summary>
        /// Null means the pipe is not a branch; Save then writes an empty marker string in place of
        /// the branch group.
        /// </summary>
        public Branch branch;            //管段为支线，记录作为分支的父管段及开始位置

        public String medium;
        public int pipecount;
        public double temperature;
        public double pressure;

        /// <summary>
        /// Order matters: consecutive nodes form the plan segments InsertNodeAt tests, the index is
        /// the saved connection reference, and the dictionary form keys node records by it.
        /// </summary>
        public List<Node> nodes;
        /// <summary>
        /// These three id lists are persisted as a count followed by handle strings and are rebuilt
        /// from those handles against the loading database.
        /// </summary>
        public List<ObjectId> horizonal;
        public List<ObjectId> vertical;
        public List<ObjectId> diagram;   //管段的几个图形

        /// <summary>
        /// Each point list is persisted as a count followed by its points, in list order.
        /// </summary>
        public List<MxDrawPoint> designGndLine;
        public List<MxDrawPoint> currentGndNetVertex;
        public List<MxDrawPoint> currentGndLine;
        /// <summary>
        /// Starts at -1 and is saved as a plain integer; needRecalZDGndLine is saved as 1 or 0.
        /// </summary>
        public int GndLineType;
        public bool needRecalZDGndLine;
        public List<MxDrawPoint> roadGndPoints;

        public Pipe()
        {
            version = version_new;
            name = "";
            medium = "";
            pipecount = 0;
            temperature = 0.0;
            pressure = 0.0;

            nodes = new List<Node>();
            horizonal = new List<ObjectId>();
            vertical = new List<ObjectId>();
            diagram = new List<ObjectId>();

            designGndLine = new List<MxDrawPoint>();
            currentGndNetVertex = new List<MxDrawPoint>();
            currentGndLine =new List<MxDrawPoint>();
            GndLineType = -1;
            needRecalZDGndLine = false;
            roadGndPoints = new List<MxDrawPoint>();
        }

        /// <summary>
        /// Writes the pipe's own fields into one resbuf stored in the xrecord "data", and each node
        /// into its own xrecord "node_i" through Node.Save. Returns false if a record or buffer
        /// cannot be made or a node save fails. The "data" record is added first but only filled at
        /// the end, so a failure leaves it without content.
        /// </summary>
        public bool Save(MxDrawDictionary dict)
        {
            MxDrawXRecord pipedata = dict.AddXRecord("data");
            if (pipedata == null)
            {
                return false;
            }

            MxDrawResbuf data = new MxDrawResbufClass();
            if (data == null)
            {
                return false;
            }

            // The order of the Add calls below is the contract with Load(MxDrawDictionary, ...); a
            // field must be added or removed at the same place in both.
            data.AddLong(version_new);
            data.AddString(name);
            MxDrawDatabase db = dict.Database;
            // With a connection, the group is the marker "connect", the parent pipe's hash code as
            // a string, and the node index. Without one, a lone empty string is written, so Load's
            // marker test fails and reads nothing more for this group.
            if(connect!=null)
            {
                data.AddString("connect");
                data.AddString(connect.parent.GetHashCode().ToString());
                // If connect is missing from its parent's nodes, FindNodeIndex gives -1 and that
                // value is stored.
                int index = connect.parent.FindNodeIndex(connect);
                data.AddLong(index);
            }
            else
            {
                data.AddString("");
            }

            
            // The branch group is a marker, the offset, the start handle, a segment count and that
            // many handles; Load reads segments by that count.
            if(branch != null)
            {
                data.AddString("branch");
                data.AddDouble(branch.offset);
                data.AddString(branch.position.GetHandle(db));
                data.AddLong(branch.segments.Count);
                foreach (ObjectId segment in branch.segments)
                {
                    data.AddString(segment.GetHandle(db));
                }
            }
            else
            {
                data.AddString("");//默认空串
            }
            data.AddString(medium);
            data.AddLong(pipecount);
            data.AddDouble(temperature);
            data.AddDouble(pressure);

            // Only the node count goes into the main buffer. Node contents live in separate
            // records, so Load looks them up as node_0 up to node_(count-1).
            data.AddLong(nodes.Count);
            for (int i = 0; i < nodes.Count; i++)
            {
                // Node records are named by list index, so the order of nodes is kept through a
                // save and load.
                MxDrawXRecord noderecord = dict.AddXRecord("node_" + i.ToString());
                if (noderecord == null)
                {
                    return false;
                }

                MxDrawResbuf nodedata = new MxDrawResbufClass();
                if (nodedata == null)
                {
                   return false;
                }

                // Returning here leaves the node records already written in the dictionary and
                // "data" still unfilled.
                if (!nodes[i].Save(nodedata, db))
                {
                    return false;
                }
                noderecord.SetXRecordData(nodedata);
            }

            data.AddLong(horizonal.Count);
            foreach (ObjectId horiz in horizonal)
            {
                data.AddString(horiz.GetHandle(db));
            }

            data.AddLong(vertical.Count);
            foreach (ObjectId vert in vertical)
            {
                data.AddString(vert.GetHandle(db));
            }

            data.AddLong(diagram.Count);
            foreach (ObjectId diag in diagram)
            {
                data.AddString(diag.GetHandle(db));
            }

            data.AddLong(designGndLine.Count);
            foreach (MxDrawPoint p in  designGndLine)
            {
                data.AddPoint(p);
            }

            data.AddLong(currentGndNetVertex.Count);
            foreach (MxDrawPoint p in this.currentGndNetVertex)
            {
                data.AddPoint(p);
            }

            data.AddLong(currentGndLine.Count);
            foreach (MxDrawPoint p in this.currentGndLine)
            {
                data.AddPoint(p);
            }

            data.AddLong(this.GndLineType);
            // The flag is stored as a long, 1 or 0; Load treats any nonzero value as true.
            data.AddLong(this.needRecalZDGndLine ? 1 : 0);

            data.AddLong(roadGndPoints.Count);
            foreach (MxDrawPoint p in this.roadGndPoints)
            {
                data.AddPoint(p);
            }

            pipedata.SetXRecordData(data);
            return true;
        }

        /// <summary>
        /// Reads "data" in the order Save wrote it and builds the nodes from their own records.
        /// Items are appended to the existing lists without clearing them, so it is meant for a
        /// freshly constructed Pipe. Returns false if any record or buffer is missing or a node
        /// fails to load.
        /// </summary>
        public bool Load(MxDrawDictionary dict, Dictionary<Pipe, string> map)
        {
            MxDrawXLib.MxDrawXRecord pipedata = dict.GetAt("data", false) as MxDrawXLib.MxDrawXRecord;
            if (pipedata == null)
            {
                return false;
            }

            MxDrawXLib.MxDrawResbuf data = pipedata.GetXRecordData();
            if (data == null)
            {
                return false;
            }
            // Running position in the resbuf: each At call with index++ consumes one entry, so one
            // miscounted read shifts every later field.
            int index = 0;
            MxDrawDatabase db = dict.Database;
            version = data.AtLong(index++);
            name = data.AtString(index++);
            
            // The connection is left for later: "tag,index" is stored under this pipe, e.g. tag
            // "12345" and index 2 give "12345,2". Dictionary.Add throws if this pipe is already a
            // key in map.
            if (data.AtString(index++) == "connect")
            {
                string tag = data.AtString(index++);
                int populo = data.AtLong(index++);
                map.Add(this, tag + "," + populo);
            }

            if (data.AtString(index++) == "branch")
            {
                branch = new Branch();
                branch.offset = data.AtDouble(index++);
                // Handle strings are turned back into ObjectIds against the database that owns
                // this dictionary.
                branch.position = new ObjectId(data.AtString(index++), db);
                int count = (int)data.AtLong(index++);

                for (int i = 0; i < count; i++)
                {
                    branch.segments.Add(new ObjectId(data.AtString(index++), db));
                }
            }

            medium = data.AtString(index++);
            pipecount = data.AtLong(index++);
            temperature = data.AtDouble(index++);
            pressure = data.AtDouble(index++);

            int nodecount = (int)data.AtLong(index++);
            for (int i = 0; i < nodecount; i++)
            {
                // Each node record is found by the same node_i name Save used, so the count read
                // above must match the records present.
                MxDrawXLib.MxDrawXRecord noderecord = dict.GetAt("node_" + i.ToString(), false) as MxDrawXLib.MxDrawXRecord;
                if (noderecord == null)
                {
                    return false;
                }

                MxDrawXLib.MxDrawResbuf nodedata = noderecord.GetXRecordData();
                if (nodedata == null)
                {
                    return false;
                }

                // The node is added and given its parent before Node.Load runs, so a node that
                // fails to load stays in the list when false is returned.
                Node node = new Node();
                nodes.Add(node);
                node.parent = this;
                if (!node.Load(nodedata, db))
                {
                    return false;
                }
            }

            // The id and point lists follow in Save's order, each as a count and then that many
            // entries.
            int count2 = (int)data.AtLong(index++);
            for (int i = 0; i < count2; i++)
            {
                horizonal.Add(new ObjectId(data.AtString(index++), db));
            }
            int count3 = (int)data.AtLong(index++);
            for (int i = 0; i < count3; i++)
            {
                vertical.Add(new ObjectId(data.AtString(index++), db));
            }
            int count4 = (int)data.AtLong(index++);
            for (int i = 0; i < count4; i++)
            {
                diagram.Add(new ObjectId(data.AtString(index++), db));
            }

            int count5 = (int)data.AtLong(index++);
            for (int i = 0; i < count5; i++)
            {
                designGndLine.Add(data.AtPoint(index++));
            }

            int count6 = (int)data.AtLong(index++);
            for (int i = 0; i < count6; i++)
            {
                currentGndNetVertex.Add(data.AtPoint(index++));
            }

            int count7 = (int)data.AtLong(index++);
            for (int i = 0; i < count7; i++)
            {
                currentGndLine.Add(data.AtPoint(index++));
            }

            GndLineType = (int)data.AtLong(index++);
            needRecalZDGndLine = data.AtLong(index++) != 0;

            int count8  = (int)data.AtLong(index++);
            for (int i = 0; i < count8; i++)
            {
                roadGndPoints.Add(data.AtPoint(index++));
            }

            return true;
        }

        /// <summary>
        /// Writes the same fields in the same order as the dictionary form, but into one stream,
        /// with each node written inline through Node.Save right after the node count. BinaryWriter
        /// prefixes strings with their length and writes ints as 4 bytes and doubles as 8, which
        /// Load(BinaryReader, ...) must read back with matching calls.
        /// </summary>
        public bool Save(BinaryWriter stream, MxDrawDatabase db)
        {
            stream.Write(version_new);
            stream.Write(name);
            if (connect != null)
            {
                stream.Write("connect");
                // Here the connection tag is the handle of the parent pipe's first horizonal
                // entity, not a hash code. Indexing [0] throws if that parent has no horizonal
                // entries.
                stream.Write(connect.parent.horizonal[0].GetHandle(db));
                int index = connect.parent.FindNodeIndex(connect);
                stream.Write(index);
            }
            else
            {
                stream.Write("");
            }
            
            if (branch != null)
            {
                stream.Write("branch");
                stream.Write(branch.offset);
                stream.Write(branch.position.GetHandle(db));
                // Written as an int and read back with ReadInt32.
                stream.Write(branch.segments.Count);
                foreach (ObjectId segment in branch.segments)
                {
                    stream.Write(segment.GetHandle(db));
                }
            }
            else
            {
                stream.Write("");//默认空串
            }
            stream.Write(medium);
            stream.Write(pipecount);
            stream.Write(temperature);
            stream.Write(pressure);

            // Nodes sit in the middle of the pipe's fields, so a reader must consume each node
            // fully before the handle lists that follow.
            stream.Write(nodes.Count);
            for (int i = 0; i < nodes.Count; i++)
            {
                if (!nodes[i].Save(stream, db))
                {
                    return false;
                }
            }

            stream.Write(horizonal.Count);
            foreach (ObjectId horiz in horizonal)
            {
                stream.Write(horiz.GetHandle(db));
            }

            stream.Write(vertical.Count);
            foreach (ObjectId vert in vertical)
            {
                stream.Write(vert.GetHandle(db));
            }

            stream.Write(diagram.Count);
            foreach (ObjectId diag in diagram)
            {
                stream.Write(diag.GetHandle(db));
            }

            stream.Write(designGndLine.Count);
            foreach (MxDrawPoint p in designGndLine)
            {
                // Each point is three doubles, x then y then z; Load builds a new MxDrawPointClass
                // from them in that order.
                stream.Write(p.x);
                stream.Write(p.y);
                stream.Write(p.z);
            }

            stream.Write(currentGndNetVertex.Count); 
            foreach (MxDrawPoint p in this.currentGndNetVertex)
            {
                stream.Write(p.x);
                stream.Write(p.y);
                stream.Write(p.z);
            }

            stream.Write(currentGndLine.Count);
            foreach (MxDrawPoint p in this.currentGndLine)
            {
                stream.Write(p.x);
                stream.Write(p.y);
                stream.Write(p.z);
            }

            stream.Write(this.GndLineType);
            // The flag is written as an int, 1 or 0, to match ReadInt32 on load.
            stream.Write(this.needRecalZDGndLine ? 1 : 0);

            stream.Write(roadGndPoints.Count);
            foreach (MxDrawPoint p in this.roadGndPoints)
            {
                stream.Write(p.x);
                stream.Write(p.y);
                stream.Write(p.z);
            }

            // True unless a node save fails; in that case the stream already holds a partial
            // record for this pipe.
            return true;
        }

        /// <summary>
        /// Reads what Save(BinaryWriter, ...) wrote, in the same order, so the reader must sit at
        /// this pipe's first field. Lists are appended to, as in the dictionary form. Returns true
        /// once every field is read; a truncated stream makes BinaryReader throw
        /// EndOfStreamException.
        /// </summary>
        public bool Load(BinaryReader stream, Dictionary<Pipe, string> map, MxDrawDatabase db)
        {
            version = stream.ReadInt32();
            this.name = stream.ReadString();

            // Same marker logic as the dictionary form; here the tag is the handle string written
            // by Save(BinaryWriter, ...).
            if (stream.ReadString() == "connect")
            {
                string tag = stream.ReadString();
                int populo = stream.ReadInt32();
                map.Add(this, tag + "," + populo);
            }

            if (stream.ReadString() == "branch")
            {
                branch = new Branch();
                branch.offset = stream.ReadDouble();
                branch.position = new ObjectId(stream.ReadString(), db);
                int count = (int)stream.ReadInt32();

                for (int i = 0; i < count; i++)
                {
                    branch.segments.Add(new ObjectId(stream.ReadString(), db));
                }
            }

            medium = stream.ReadString();
            pipecount = stream.ReadInt32();
            temperature = stream.ReadDouble();
            pressure = stream.ReadDouble();

            int nodecount = (int)stream.ReadInt32();
            for (int i = 0; i < nodecount; i++)
            {
                // Each node reads its own fields inline, leaving the reader at the next node or at
                // the handle counts.
                Node node = new Node();
                nodes.Add(node);
                node.parent = this;
                node.Load(stream, db);
            }

            int count2 = (int)stream.ReadInt32();
            for (int i = 0; i < count2; i++)
            {
                horizonal.Add(new ObjectId(stream.ReadString(), db));
            }
            int count3 = (int)stream.ReadInt32();
            for (int i = 0; i < count3; i++)
            {
                vertical.Add(new ObjectId(stream.ReadString(), db));
            }
            int count4 = (int)stream.ReadInt32();
            for (int i = 0; i < count4; i++)
            {
                diagram.Add(new ObjectId(stream.ReadString(), db));
            }

            int count5 = (int)stream.ReadInt32();
            for (int i = 0; i < count5; i++)
            {
                MxDrawPoint point = new MxDrawPointClass();
                point.x = stream.ReadDouble();
                point.y = stream.ReadDouble();
                point.z = stream.ReadDouble();
                designGndLine.Add(point);
            }

            int count6 = (int)stream.ReadInt32();
            for (int i = 0; i < count6; i++)
            {
                MxDrawPoint point = new MxDrawPointClass();
                point.x = stream.ReadDouble();
                point.y = stream.ReadDouble();
                point.z = stream.ReadDouble();
                currentGndNetVertex.Add(point);
            }

            int count7 = (int)stream.ReadInt32();
            for (int i = 0; i < count7; i++)
            {
                MxDrawPoint point = new MxDrawPointClass();
                point.x = stream.ReadDouble();
                point.y = stream.ReadDouble();
                point.z = stream.ReadDouble();
                currentGndLine.Add(point);
            }

            GndLineType = (int)stream.ReadInt32();
            needRecalZDGndLine = stream.ReadInt32() != 0;

            int count8 = (int)stream.ReadInt32();
            for (int i = 0; i < count8; i++)
            {
                MxDrawPoint point = new MxDrawPointClass();
                point.x = stream.ReadDouble();
                point.y = stream.ReadDouble();
                point.z = stream.ReadDouble();
                roadGndPoints.Add(point);
            }

            return true;
        }

        /// <summary>
        /// Linear scan: gives the index of the first node for which == holds, else -1. Both Save
        /// methods store this index as the connection reference.
        /// </summary>
        public int FindNodeIndex(Node node)  //在当前管段中查找给定管点的索引位置
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if (node == nodes[i])
                {
                    return i;
                }
            }

            return -1;  //没有找到
        }

        /// <summary>
        /// Gives the first node whose name equals the given string; null for an empty list or no
        /// match.
        /// </summary>
        public Node FindNode(string name)  //查找指定的节点
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if (name == nodes[i].name)
                {
                    return nodes[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 增加节点，如果当前坐标与某个节点重合，返回以此已存在的节点
        /// </summary>
        /// <param name="position"></param>
        /// <param name="rename"></param>
        /// <param name="pline"></param>
        /// <param name="groundPts"></param>
        /// <returns></returns>
        public Node InsertNodeAt(MxDrawPoint position, bool rename, MxDrawPolyline pline, devDept.Geometry.Point3D[] groundPts)  //poistion: wcs
        {
            double distance1 = 0, distance2 = 0;
            MxDrawPoint lastpoint = null, point = null;
            // One tolerance for both the coincidence and the on-segment tests, e.g. a scale of 2
            // gives 0.05.
            double scalefactor = 0.1 / InsertFrame.GetScale();

            // Node 0 is tested alone first. The loop then tests each later node for coincidence
            // and for the point lying between it and the previous node. An empty list, or one node
            // that does not match, falls through to null.
            if (nodes.Count > 0)
            {
                lastpoint = nodes[0].vertex.position;
                distance1 = CPoint3d.DistanceOfXY(position, lastpoint); //先计算出上一个点和当前点的距离
                if (MathX.IsZero(distance1, scalefactor))
                {
                    return nodes[0];
                }
            }

            for (int i = 1; i < nodes.Count; i++)
            {
                point = nodes[i].vertex.position;   //计算当前点和下一个点的距离
                distance2 = CPoint3d.DistanceOfXY(position, point);
                if (MathX.IsZero(distance2, scalefactor))
                {
                    return nodes[i];
                }

                // The point P is on segment AB when |AB| equals |AP|+|PB| within tolerance, using
                // XY only. For A(0,0), B(10,0), P(4,0): 4+6=10, so a node is inserted. For P(4,3):
                // 5+6.71=11.71, not 10, so it is skipped.
                if (MathX.IsEqual(CPoint3d.DistanceOfXY(lastpoint, point), distance1 + distance2, scalefactor)) //这两点的距离等于上面两段之和，说明在这两点直接插入
                {
                    Node node1 = nodes[i - 1];
                    Node node2 = nodes[i];

                    // The new node is placed at index i, between node1 and node2, and copies
                    // node1's section, levels and h1.
                    Node node = new Node(position, 0);      //先创建节点，不指定高程
                    nodes.Insert(i, node);
                    node.name = node1.name + "'";
                    node.parent = node1.parent;

                    node.section = node1.section.clone();
                    
                    node.leftBottomLevel = node1.leftBottomLevel;
                    node.rightBottomLevel = node1.rightBottomLevel;
                    node.h1 = node1.h1;
                    node.h2 = node.h1;      //所有的node构造的时候设置为平面对齐, 为了保存进去的高程值正确

                    // Node1's design ground levels are cleared too; GetDesignGndLevel then sets
                    // the new node's levels from groundPts and the two neighbours through ref.
                    node.DesignGroundLevels = null;
                    node1.DesignGroundLevels = null;
                    //设计地面高程
                    RaldaVel.Node2DEditing.GetDesignGndLevel(position, groundPts, node1, node2, ref node);

                    // Items on node1 past the insertion distance move to the new node with their
                    // offset rebased. With distance1 4, a cross at 7 moves with offset 3, and a
                    // cross at 3 stays. The backward loop keeps RemoveAt from skipping entries,
                    // and moved items are appended in reverse order.
                    for (int j = node1.crosses.Count - 1; j >= 0; j--)  //交叉口
                    {
                        Cross cross = node1.crosses[j];
                        if (cross.offset > distance1)   //当前位置在交叉点的后面，说明插入点的后面的交叉点，需放到新的node中
                        {
                            cross.offset -= distance1;
                            node.crosses.Add(cross);
                            node1.crosses.RemoveAt(j);
                        }
                    }

                    for (int j = node1.piles.Count - 1; j >= 0; j--)    //玻璃钢支墩
                    {
                        Pile pile = node1.piles[j];
                        if (pile.offset > distance1)
                        {
                            pile.offset -= distance1;
                            node.piles.Add(pile);
                            node1.piles.RemoveAt(j);
                        }
                    }

                    for (int j = node1.fittings.Count - 1; j >= 0; j--)     //管件
                    {
                        Fitting fitting = node1.fittings[j];
                        if (fitting.offset > distance1)
                        {
                            fitting.offset -= distance1;
                            node.fittings.Add(fitting);
                            node1.fittings.RemoveAt(j);
                        }
                    }

                    // Checkrooms are chosen by Offset the same way, and their left and right
                    // values are shifted by distance1 as they move.
                    for (int j = node1.checkrooms.Count - 1; j >= 0; j--)       //检查室
                    {
                        CheckRoom checkroom = node1.checkrooms[j];
                        if (checkroom.Offset > distance1)
                        {
                            checkroom.left += distance1;
                            checkroom.right -= distance1;
                            node.checkrooms.Add(checkroom);
                            node1.checkrooms.RemoveAt(j);
                        }
                    }

                    // Each node from the new one on takes the name of the node after it, and the
                    // last node gets an increased name. From A1, new, A2, A3: new becomes A2, A2
                    // becomes A3, and A3 gets MathX.IncreaseString(A3, '-', 7). This overwrites
                    // the primed name given above.
                    if (rename)     //如果需要重命名
                    {
                        // i now points at the old node2, so each pass reads the name of the node
                        // right after lastNode.
                        i++;
                        Node lastNode = node;

                        while (i < nodes.Count)     //把当前点后面的所有点重命名，直到不存在点
                        {
                            lastNode.name = nodes[i].name;
                            // Child pipes hanging off a renamed node take its new name as their
                            // prefix.
                            foreach (Pipe pipe in lastNode.children)
                            {
                                pipe.RenamePipeAndNodes(lastNode.name);
                            }

                            lastNode = nodes[i++];
                        }

                        //最后一点做延长后被重命名的管段处理：加一位后缀
                        lastNode.name = MathX.IncreaseString(lastNode.name, '-', 7);
                        foreach (Pipe pipe in lastNode.children)
                        {
                            pipe.RenamePipeAndNodes(lastNode.name);
                        }
                    }

                    if (pline != null)
                    {
                        // The integer part of the curve parameter is the segment's start vertex,
                        // so +1 is the insertion slot; a parameter of 0.4 gives index 1.
                        int index = (int)pline.GetParamAtPoint2(position) + 1;
                        pline.AddVertexAt(position, 0, -1, -1); //先尾部插入

                        // Appending and then shifting makes room in place. For P0,P1,P2 and index
                        // 1: the append gives P0,P1,P2,X, the shift gives P0,P1,P1,P2, and the set
                        // below gives P0,X,P1,P2.
                        for (int j = pline.NumVerts - 1; j > index; j--)  //整体后移
                        {
                            pline.SetPointAt(j, pline.GetPointAt(j - 1));
                        }
                        pline.SetPointAt(index, position);
                        // After the edit, the drawn width is set again to the configured pipe
                        // width times the frame scale.
                        pline.ConstantWidth = Pipes.dwgPipes.pipewidth * InsertFrame.GetScale();
                    }

                    return node;    //插入点在这两点之间
                }
                // The window moves on: the current node becomes the previous one, and distance2 is
                // reused as distance1, so each distance is computed once.
                lastpoint = point;
                distance1 = distance2;      //把当前距离保存为下一个距离
            }

            return null;    //没有返回说明，这个点不属与本管段
        }

        /// <summary>
        /// Each node's name becomes prefix plus its own tail, counted from the last separator. With
        /// prefix "B2", "A1-3" becomes "B2-3". A name with no separator becomes exactly the prefix.
        /// Only nodes whose name had a separator pass their new name on to their child pipes, which
        /// recurses down the tree.
        /// </summary>
        public void RenamePipeAndNodes(string prefix, char sep = '-')
        {
            foreach (Node node in this.nodes)
            {
                int lastindex = node.name.LastIndexOf(sep);
                if (lastindex < 0)
                {
                    node.name = prefix;     //管点名称包含父管段名称
                }
                else
                {
                    node.name = string.Format("{0}{1}", prefix, node.name.Substring(lastindex));      //管点名称包含父管段名称
                    foreach (Pipe pipe in node.children)     //如果存在下一个管段,更改下一个管段的名字
                    {
                        pipe.RenamePipeAndNodes(node.name);
                    }
                }
            }
        }
    }
}
