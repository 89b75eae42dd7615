/*
 * Gathers static helpers for editing a pipe plan drawn in an MxDraw control. They cover selection
 * filters by layer and entity type, a pick box around a point, geometric tests, node renaming,
 * circle markers and section copying. Further lookups tie drawing object ids to pipes and nodes.
 * Layer names come from Pipes.dwgPipes.layer and the lookups scan Pipes.dwgPipes.id2pipe, so both
 * must be set up before these helpers run. The protected constructor only stores the control for
 * subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MxDrawXLib;
using AxMxDrawXLib;

namespace RaldaVel
{
    public class PlaneEditing
    {
        protected AxMxDrawX mxDrawX;
        protected PlaneEditing(AxMxDrawX ctrl)
        {
            mxDrawX = ctrl;
        }
        /// <summary>
        /// Inverse of the plane base scale; e.g. a base scale of 500 gives 0.002.
        /// </summary>
        public static double PlaneScale
        {
            get { return 1.0 / Pipes.dwgPipes.planebasescale; }
        }
        public static double NodeTagScale
        {
            get { return InsertFrame.GetScale(); }
        }

        /// <summary>
        /// Group code 8 is the DXF layer name and the 5020 pair carries the entity type name; this
        /// filter matches LWPOLYLINE entities on the pipe layer.
        /// </summary>
        public static MxDrawResbuf BuildFilter()
        {
            MxDrawResbuf filter = new MxDrawResbufClass();
            filter.AddStringEx(Pipes.dwgPipes.layer["热力管道"], 8);
            filter.AddStringEx("LWPOLYLINE", 5020);
            return filter;
        }
        /// <summary>
        /// Also requires block name NodeTag (DXF group code 2), so only node-tag block references
        /// on the node layer pass.
        /// </summary>
        public static MxDrawResbuf BuildFilterOfNode()
        {
            MxDrawResbuf filter = new MxDrawResbufClass();
            filter.AddStringEx(Pipes.dwgPipes.layer["节点标识"], 8);
            filter.AddStringEx("INSERT", 5020);
            filter.AddStringEx("NodeTag", 2);
            return filter;
        }
        /// <summary>
        /// Matches circles on the pipe layer whose color (DXF code 62) is green, the same layer and
        /// default color CreateCircle uses, so this filter finds circles it created.
        /// </summary>
        public static MxDrawResbuf BuildFilterOfPile()
        {
            MxDrawResbuf filter = new MxDrawResbufClass();
            filter.AddStringEx(Pipes.dwgPipes.layer["热力管道"], 8);
            filter.AddStringEx("CIRCLE", 5020);
            filter.AddLongEx((int)MCAD_COLOR.mcGreen, 62);
            return filter;
        }

        /// <summary>
        /// Builds a square centered on pt whose half-width is twice the cursor pick size converted
        /// to document units; e.g. a pick size mapping to 1.5 units gives corners at ±3. All
        /// corners keep pt.z.
        /// </summary>
        public static MxDrawPoints BuildSelectBox(AxMxDrawX mxDraw, MxDrawPoint pt)
        {
            MxDrawPoints points = new MxDrawPointsClass();
            double length = mxDraw.ViewLongToDocCoord(mxDraw.GetCursorPickRect()) * 2;
            points.Add(pt.x - length, pt.y - length, pt.z);
            points.Add(pt.x + length, pt.y - length, pt.z);
            points.Add(pt.x + length, pt.y + length, pt.z);
            points.Add(pt.x - length, pt.y + length, pt.z);
            return points;
        }
        /// <summary>
        /// Sets z to 0 on all four points, which modifies the caller's objects, then compares the
        /// normalized pt1→pt2 and ptX→ptY directions.
        /// </summary>
        public static bool IsParallel(MxDrawPoint pt1, MxDrawPoint pt2, MxDrawPoint ptX, MxDrawPoint ptY)
        {
            pt1.z = pt2.z = ptX.z = ptY.z = 0;
            CVector3d v = new CVector3d(pt1, pt2).Normal();
            CVector3d x = new CVector3d(ptX, ptY).Normal();
            return v.IsEqualTo((MxDrawVector3d)x);
        }
        /// <summary>
        /// The starting best distance is the polyline's GetLength2 value, so a vertex is chosen
        /// only if it is closer than that. The result is -1 when there are no vertices or none is
        /// that close, and ties keep the earlier vertex.
        /// </summary>
        public static int GetClosestVertexIndex(MxDrawPolyline pline, MxDrawPoint pt)
        {
            int idx = -1;
            double minDist = pline.GetLength2();
            for (int i = 0; i < pline.NumVerts; i++)
            {
                double dist = pline.GetPointAt(i).DistanceTo(pt);
                if (dist < minDist)
                {
                    idx = i;
                    minDist = dist;
                }
            }
            return idx;
        }
        /// <summary>
        /// Walks the pipe tree depth first. Each node keeps the part of its name from the last
        /// separator onward and gets prefix in front, so prefix "B" with name "A-3" gives "B-3". A
        /// name without the separator becomes just prefix. Child pipes are renamed with the node's
        /// new name as prefix and the default '-' separator rather than sep.
        /// </summary>
        public static void RenamePipeNodes(Pipe pipe, string prefix, char sep = '-')
        {
            if (pipe == null)
                return;
            foreach (Node node in pipe.nodes)
            {
                int idx = node.name.LastIndexOf(sep);
                if(idx < 0)
                    node.name = prefix;
                else
                    node.name = string.Format("{0}{1}", prefix, node.name.Substring(idx));
                foreach (Pipe p in node.children)
                {
                    RenamePipeNodes(p, node.name);
                }
            }
        }

        /// <summary>
        /// Adds a radius-2 circle at ptCenter in the current space, on the pipe layer with the
        /// given color, and returns its id wrapped in an ObjectId.
        /// </summary>
        public static ObjectId CreateCircle(AxMxDrawX mxDraw, MxDrawPoint ptCenter, MCAD_COLOR color = MCAD_COLOR.mcGreen)
        {
            MxDrawDatabase base_db = mxDraw.GetDatabase() as MxDrawDatabase;
            MxDrawBlockTableRecord from_space = (MxDrawBlockTableRecord)base_db.CurrentSpace();
            MxDrawCircle tag = from_space.AddCircle(ptCenter.x, ptCenter.y, 2);
            tag.Layer = Pipes.dwgPipes.layer["热力管道"];
            tag.colorIndex = color;
            return new ObjectId((tag as MxDrawEntity).ObjectID);
        }
        /// <summary>
        /// Copies the listed section fields one by one; nothing happens if either side is null.
        /// </summary>
        public static void CopySectionData(Section from,Section to)
        {
            if (from == null || to == null)
                return;
            to.name = from.name;
            to.diameter = from.diameter;
            to.dw = from.dw;
            to.dgw = from.dgw;
            to.b = from.b;
            to.reverse = from.reverse;

            to.hg = from.hg;
            to.ha = from.ha;
            to.L2 = from.L2;
        }
        /// <summary>
        /// Scans every node of every pipe and returns the first whose tag equals tagId. It returns
        /// null for a null or kNull id, or when nothing matches.
        /// </summary>
        public static Node FindNodeByTag(ObjectId tagId)
        {
            if (tagId == null || tagId.Equals(ObjectId.kNull))
                return null;
            foreach (KeyValuePair<ObjectId, Pipe> pair in Pipes.dwgPipes.id2pipe)
            {
                foreach (Node node in pair.Value.nodes)
                {
                    if (node.tag.Equals(tagId))
                        return node;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the id key of the first pipe whose node list contains this node, or kNull for a
        /// null node or no match.
        /// </summary>
        public static ObjectId FindPipeByNode(Node node)
        {
            if (node == null)
                return ObjectId.kNull;
            foreach (KeyValuePair<ObjectId, Pipe> pair in Pipes.dwgPipes.id2pipe)
            {
                if (pair.Value.nodes.Contains(node))
                    return pair.Key;
            }
            return ObjectId.kNull;
        }
    }
}
