/*
 * Starts the application and provides the drawing tools that number pipe sections and draw
 * cut-section symbols on them. Main refuses to start when another process named HpipeCAD runs from
 * the same executable path, then sets up the DevExpress skin and runs FormMain.
 * ToolCuttingSymbleDim can number every section of the Pipes model, then place a symbol block in
 * each frame wherever the section changes along a pipe. A double-click on a symbol lets the user
 * edit its number. ToolCreateAndDimBase holds the Pipes model and drawing control shared by these
 * steps, with helpers for frame geometry, selecting pipes and drawing leaders.
 */
using AxMxDrawXLib;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using RaldaVel;
using MxDrawXLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
namespace RaldaVel
{
    static class Program
    {
        /// <summary>
        /// Null until Main builds the form; other code reaches it through MainForm.
        /// </summary>
        static FormMain _MainForm = null;

        [STAThread]
        static void Main()
        {
            #region 单例模式
            // Create app singleton

            int currproc = Process.GetCurrentProcess().Id;

            // Two processes count as the same program only when the running executable paths
            // match, compared without case, and the process ids differ, so the current process
            // never counts itself.
            bool isrun = false;
            foreach (Process proc in Process.GetProcessesByName("HpipeCAD"))
            {
                if (Assembly.GetExecutingAssembly().Location.ToLower() == proc.MainModule.FileName.ToLower() && currproc != proc.Id)
                {
                    isrun = true;
                    break;
                }
            }

            if (isrun)
            {
                MessageBox.Show("已经运行了一个程序了，不可重复运行。");
                Application.Exit();
                return;
            }
            #endregion

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Form skins and the bonus skins must be registered before any form is built, or the
            // chosen skin style is not available.
            SkinManager.EnableFormSkins();
            BonusSkins.Register();
            UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");

            _MainForm = new FormMain();
            Application.Run(_MainForm);
            
        }

        public static FormMain MainForm => _MainForm;
    }
    /// <summary>
    /// Builds, rescales and edits cut-section symbols. Each symbol is a block reference whose xdata
    /// "CutSymb" holds the handle of the owning pipe entity, and whose id is kept in the node's
    /// symbol list.
    /// </summary>
    internal class ToolCuttingSymbleDim : ToolCreateAndDimBase
    {
        /// <summary>
        /// With recode false, nothing is renumbered, so section indices already in the model stay
        /// as they are; the double-click path uses this.
        /// </summary>
        public ToolCuttingSymbleDim(Pipes data, AxMxDrawX ctrl, bool recode) : base(data, ctrl)
        {
            if (recode)
            {
                IdentifierAllPipeSection();
            }
        }

        /// <summary>
        /// Numbers sections from 1 in order of first appearance across all pipes and nodes. A
        /// section equal to one already listed reuses that index. Example: sections A, B, then one
        /// equal to A get 1, 2, 1.
        /// </summary>
        private void IdentifierAllPipeSection()
        {
            List<Section> secs = new List<Section>();
            foreach (Pipe pipe in m_pipes.pipes)
            {
                // Pipes whose medium is "热水" get a pipe count of 2; every other pipe gets 1.
                pipe.pipecount = pipe.medium == "热水" ? 2 : 1;
                foreach (Node node in pipe.nodes)
                {
                    if (node.section != null)
                    {
                        bool exist = false;
                        foreach (Section sec in secs)
                        {
                            if (sec.Equals(node.section))
                            {
                                node.section.index = sec.index;
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            secs.Add(node.section);
                            node.section.index = secs.Count;
                        }
                    }
                }
            }
        }

        public static bool DoubleClicked(MxDrawEntity ent, Pipes data, AxMxDrawX ctrl)
        {
            ToolCuttingSymbleDim obj = new ToolCuttingSymbleDim(data, ctrl, false);
            return obj.DbClick(ent);
        }

        /// <summary>
        /// Returns false when the entity is not a block reference, has no known section, or the
        /// dialog is cancelled. Otherwise the new number is written to the shared Section object,
        /// which renumbers every node using it, and then to the symbol's text.
        /// </summary>
        protected bool DbClick(MxDrawEntity ent)
        {
            MxDrawBlockReference bref = ent as MxDrawBlockReference;
            if (bref == null)
                return false;

            Section sec = GetSectionFromDim(bref);
            if (sec == null)
                return false;

            FormCutSymbolEdit dlg = new FormCutSymbolEdit(sec.index);
            if (DialogResult.OK != dlg.ShowDialog())
                return false;

            sec.index = dlg.m_index;

            SetCutSymbolText(bref, sec.index);
            return true;
        }

        protected Section GetSectionFromDim(MxDrawBlockReference bref)
        {
            string handlestr;
            // The "CutSymb" xdata is written by CreateSymbolDim and holds the handle of the pipe's
            // first horizontal entity.
            if (!bref.GetxDataString("CutSymb", 0, out handlestr))
                return null;

            ObjectId id = new ObjectId((m_mxdraw.GetDatabase() as MxDrawDatabase).HandleToObjectId(handlestr));
            if ((id.id == 0) || !m_pipes.id2pipe.ContainsKey(id))
                return null;

            // A section applies from its node onward until a later node sets another one. The loop
            // therefore carries the last section seen and returns it at the node that owns this
            // symbol.
            Section sec = null;
            ObjectId refid = new ObjectId(bref.ObjectID);
            foreach (Node node in m_pipes.id2pipe[id].nodes)
            {
                if (node.section != null)
                {
                    sec = node.section;
                }

                if (node.symbol.Contains(refid))
                {
                    return sec;
                }
            }
            return null;
        }

        protected void SetCutSymbolText(MxDrawBlockReference bref, int index)
        {
            // Every text entity in the block definition gets the number, which covers both labels
            // drawn by CreateSymbolDim.
            MxDrawBlockTableRecordIterator iter = bref.BlockTableRecord.NewIterator();
            while (!iter.Done())
            {
                MxDrawText text = iter.GetEntity() as MxDrawText;
                if (text != null)
                {
                    text.TextString = index.ToString();
                    bref.Position = bref.Position;
                }
                iter.Step(true, true);
            }
        }

        /// <summary>
        /// For each frame block, the crossing pipes are annotated in the frame's UCS outline using
        /// the frame's direction and scale. Frames that are not block references are skipped, as
        /// are frames with no closed outline or no pipes.
        /// </summary>
        public void Run(List<ObjectId> frames)
        {
            foreach (ObjectId id in frames)
            {
                MxDrawBlockReference bref = m_mxdraw.ObjectIdToObject(id.id) as MxDrawBlockReference;
                if (bref == null)
                    continue;

                MxDrawPolyline frame = GetFrameUcsPolygon(bref);

                if (frame == null)
                    continue;

                List<Pipe> pipes = GetPipeInUcsFrame(frame);
                if ((pipes == null) || (pipes.Count == 0))
                    continue;

                MxDrawVector3d dir = GetFrameUcsDirection(bref);
                double scale = GetFrameScale(bref);

                foreach (Pipe pipe in pipes)
                {
                    // At least two nodes are needed, because the symbol direction comes from a
                    // neighbouring node.
                    if (pipe.nodes.Count < 2)
                        continue;

                    DimSymbolInFrame(pipe, frame, dir, scale);
                }

            }
        }

        /// <summary>
        /// Walks the nodes in order. Existing symbols on every node, inside the frame or not, are
        /// rescaled to the frame scale. Inside the frame, a new symbol is placed at the first node
        /// and at each node where the section changes.
        /// </summary>
        protected void DimSymbolInFrame(Pipe pipe, MxDrawPolyline frame, MxDrawVector3d direction, double scale)
        {
            Section sec = null;

            for (int i = 0; i < pipe.nodes.Count; i++)
            {
                Node node = pipe.nodes[i];

                if (node.symbol.Count > 0)
                {
                    foreach (ObjectId item in node.symbol)
                    {
                        MxDrawBlockReference bref = m_mxdraw.ObjectIdToObject(item.id) as MxDrawBlockReference;
                        if (bref != null)
                        {
                            bref.ScaleFactors = new MxDrawScale3dClass { sx = scale, sy = scale, sz = scale };
                        }
                    }
                }

                MxDrawPoint pt = CPoint3d.WcsToUcs(node.vertex.position);
                // Leaving the frame resets the current section, so a pipe that comes back into the
                // frame gets a new symbol even for the same section.
                if (!frame.PointInPolygon(pt.x, pt.y))
                {
                    sec = null;
                }
                else if (sec == null || !sec.Equals(node.section))
                {
                    if (node.section != null)
                    {
                        sec = node.section;
                    }

                    if (sec != null)
                    {
                        CPoint3d apt = new CPoint3d(node.vertex.position);
                        // The next node sets the direction, or the previous node at the last node.
                        // Multiplying by k keeps dir pointing forward along the pipe: at the last
                        // node, xdir points back and k = -1 turns it around.
                        int k = i + 1 == pipe.nodes.Count ? -1 : 1;
                        CVector3d xdir = new CVector3d(apt, pipe.nodes[i + k].vertex.position);
                        xdir.Normalize();
                        CVector3d dir = xdir * k;
                        CVector3d x1 = dir.GetUcs();
                        x1.Normalize();

                        double angle = x1.AngleToXyPlan(direction);
                        // When the pipe direction is more than 90° from the frame direction,
                        // either way, the symbol is flipped so it reads along the frame.
                        if (angle > Math.PI / 2 && angle < Math.PI * 1.5)
                        {
                            dir.Negate();
                        }

                        // Nodes that already carry a symbol are only rescaled above, so running
                        // again does not draw duplicates.
                        if (node.symbol.Count <= 0)
                        {
                            // The symbol sits 5 units from the node toward the neighbour used for
                            // direction, which means backward at the last node.
                            CreateSymbolDim(node, sec.index, apt + (MxDrawVector3d)(xdir * 5), dir, direction, scale);
                        }
                    }
                }


            }


        }

        /// <summary>
        /// Builds a block of two mirrored marks, one on each side of the pipe, inserts it at
        /// position, records it on the node and returns the new reference's id. The block name
        /// joins the node hash and the tick count to keep names apart.
        /// </summary>
        public long CreateSymbolDim(Node node, int index, CPoint3d position, CVector3d xdir, MxDrawVector3d direction, double scale)
        {
            MxDrawDatabase db = m_mxdraw.GetDatabase() as MxDrawDatabase;
            MxDrawBlockTable blockTable = db.GetBlockTable();

            MxDrawBlockTableRecord current = db.CurrentSpace();

            String symbolDimName = node.GetHashCode().ToString() + System.Environment.TickCount.ToString();
            MxDrawBlockTableRecord btr = blockTable.Add("*USymb" + symbolDimName);

            double angle = direction.Angle();

            CVector3d xdim = new CVector3d(xdir);
            // xdim is perpendicular to the pipe. The marks are built along it, around the block
            // origin.
            xdim.RotateByXyPlan(Math.PI / 2);

            MxDrawPoints points = new MxDrawPointsClass();
            // Example with xdir (1,0) and xdim (0,1): the points are (0,10), (0,16), (2,16),
            // (6,16). The result is a bar across the pipe, then a leg along it.
            CPoint3d tempPt = CPoint3d.Origin + (MxDrawVector3d)(xdim * 10);
            points.Add2(tempPt);

            tempPt += (MxDrawVector3d)(xdim * 6);
            points.Add2(tempPt);

            tempPt += (MxDrawVector3d)(xdir * 2);
            points.Add2(tempPt);

            tempPt += (MxDrawVector3d)(xdir * 4);
            points.Add2(tempPt);

            MxDrawPolyline line1 = btr.AddPolyline2(points, 0);
            // Segment 0 is the bar, 1 wide. Segment 1 has no width. Segment 2 narrows from 1 to 0
            // and forms the arrowhead.
            line1.SetWidthsAt(0, 1, 1);
            line1.SetWidthsAt(1, 0, 0);
            line1.SetWidthsAt(2, 1, 0);
            line1.Layer = m_pipes.layer["剖切符号标注线"];

            // The label sits one text height past the bar's outer end. In the example that is (0,
            // 16 + size), centred, and its angle follows the frame direction, not the pipe.
            tempPt.Set(points.Item(1));
            tempPt += (MxDrawVector3d)(xdim * m_pipes.textsize["剖切符号标注"]);
            MxDrawText text1 = btr.AddText(tempPt.x, tempPt.y, index.ToString(), m_pipes.textsize["剖切符号标注"], angle, MxDrawXLib.MCAD_McHorizontalAlignment.mcHorizontalAlignmentCenter, MxDrawXLib.MCAD_McVerticalAlignment.mcVerticalAlignmentMiddle);
            text1.TextStyle = m_pipes.textstyle["剖切符号标注"];
            text1.Height = m_pipes.textsize["剖切符号标注"];
            text1.Layer = m_pipes.layer["剖切符号标注文字"];

            points.RemoveAll();

            // The second mark mirrors the first across the pipe: (0,-10), (0,-16), (2,-16),
            // (6,-16), with its label below at (0, -16 - size).
            tempPt = CPoint3d.Origin - (MxDrawVector3d)(xdim * 10);
            points.Add2(tempPt);

            tempPt -= (MxDrawVector3d)(xdim * 6);
            points.Add2(tempPt);

            tempPt += (MxDrawVector3d)(xdir * 2);
            points.Add2(tempPt);

            tempPt += (MxDrawVector3d)(xdir * 4);
            points.Add2(tempPt);

            MxDrawPolyline line2 = btr.AddPolyline2(points, 0);
            line2.SetWidthsAt(0, 1, 1);
            line2.SetWidthsAt(1, 0, 0);
            line2.SetWidthsAt(2, 1, 0);
            line2.Layer = m_pipes.layer["剖切符号标注线"];

            tempPt.Set(points.Item(1));
            tempPt -= (MxDrawVector3d)(xdim * m_pipes.textsize["剖切符号标注"]);
            MxDrawText text2 = btr.AddText(tempPt.x, tempPt.y, index.ToString(), m_pipes.textsize["剖切符号标注"], angle, MxDrawXLib.MCAD_McHorizontalAlignment.mcHorizontalAlignmentCenter, MxDrawXLib.MCAD_McVerticalAlignment.mcVerticalAlignmentMiddle);
            text2.TextStyle = m_pipes.textstyle["剖切符号标注"];
            text2.Height = m_pipes.textsize["剖切符号标注"];
            text2.Layer = m_pipes.layer["剖切符号标注文字"];

            // The reference uses a uniform scale and rotation 0, because the direction is already
            // drawn into the block geometry.
            MxDrawBlockReference bref = current.InsertBlock(position.x, position.y, btr.Name, scale, 0);

            // This handle is the one GetSectionFromDim reads back to find the pipe. Adding the id
            // to node.symbol lets later runs skip this node and lets the double-click lookup find
            // it.
            bref.SetxDataString("CutSymb", 0, db.ObjectIdToHandle(node.parent.horizonal.First().id));
            bref.Layer = m_pipes.layer["剖切符号标注线"];
            node.symbol.Add(new ObjectId(bref.ObjectID));

            return bref.ObjectID;
        }
    }
    /// <summary>
    /// Holds the pipe model and drawing control shared by the annotation tools, plus geometry
    /// helpers for frame blocks.
    /// </summary>
    internal class ToolCreateAndDimBase
    {
        protected Pipes m_pipes;
        protected AxMxDrawX m_mxdraw;

        public ToolCreateAndDimBase(Pipes data, AxMxDrawX ctrl)
        {
            m_pipes = data;
            m_mxdraw = ctrl;
        }

        /// <summary>
        /// Returns the first frame in the model's frame list whose outline, in world coordinates,
        /// contains the point, or null when none does.
        /// </summary>
        protected MxDrawBlockReference FindFrameAtPoint(MxDrawPoint pt)
        {
            foreach (ObjectId id in m_pipes.frame)
            {
                MxDrawBlockReference bref = m_mxdraw.ObjectIdToObject(id.id) as MxDrawBlockReference;
                if (bref != null)
                {
                    MxDrawPolyline frame = GetFramePolygon(bref);
                    if ((frame != null) && frame.PointInPolygon(pt.x, pt.y))
                    {
                        return bref;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The outline is the first closed polyline in the block definition. A clone is moved into
        /// place by the block transform, so the definition is not changed. A message is shown when
        /// no closed outline exists.
        /// </summary>
        protected MxDrawPolyline GetFramePolygon(MxDrawBlockReference blkref)
        {
            MxDrawBlockTableRecordIterator iter = blkref.BlockTableRecord.NewIterator();
            iter.Start(true, true);

            while (!iter.Done())
            {
                MxDrawPolyline polyline = iter.GetEntity() as MxDrawPolyline;
                if ((polyline != null) && polyline.IsClosedStatus)
                {
                    polyline = polyline.Clone() as MxDrawPolyline;
                    polyline.TransformBy(blkref.BlockTransform);
                    return polyline;
                }
                iter.Step(true, true);
            }
            MessageBox.Show("请先执行框选切图命令！");
            return null;
        }

        /// <summary>
        /// Returns [min, max] of the first closed polyline's vertices in block-local coordinates,
        /// without the block transform. The ±1e199 starting values are replaced by the first
        /// vertex. Null when no closed polyline exists.
        /// </summary>
        protected MxDrawPoint[] GetFrameMinMaxPoints(MxDrawBlockReference blkref)
        {
            MxDrawBlockTableRecordIterator iter = blkref.BlockTableRecord.NewIterator();
            iter.Start(true, true);

            while (!iter.Done())
            {
                MxDrawPolyline polyline = iter.GetEntity() as MxDrawPolyline;
                if ((polyline != null) && polyline.IsClosedStatus)
                {
                    MxDrawPoint[] points = new MxDrawPoint[]
                    {
                        new MxDrawPointClass{x= 1e199,y=1e199,z=0.0 },
                        new MxDrawPointClass{x= -1e199,y=-1e199,z=0.0 }
                    };

                    for (int i = 0; i < polyline.NumVerts; i++)
                    {
                        MxDrawPoint pt = polyline.GetPointAt(i);
                        points[0].x = Math.Min(points[0].x, pt.x);
                        points[0].y = Math.Min(points[0].y, pt.y);
                        points[1].x = Math.Max(points[1].x, pt.x);
                        points[1].y = Math.Max(points[1].y, pt.y);
                    }

                    return points;
                }
                iter.Step(true, true);
            }
            return null;
        }

        protected MxDrawPolyline GetFrameUcsPolygon(MxDrawBlockReference blkref)
        {
            return InsertFrame.GetFrameUcsPolygon(blkref);
        }

        /// <summary>
        /// Selects pipe-layer LWPOLYLINE entities crossing the frame outline, where group code 8 is
        /// the layer, and maps them to pipes. Entities with no pipe in id2pipe are dropped.
        /// </summary>
        protected List<Pipe> GetPipeInUcsFrame(MxDrawPolyline frame)
        {
            MxDrawSelectionSet sset = new MxDrawSelectionSetClass();

            MxDrawResbuf filter = new MxDrawResbufClass();

            MxDrawPoints points = new MxDrawPointsClass();
            for (int i = 0; i < frame.NumVerts; i++)
            {
                points.Add2(frame.GetPointAt(i));
            }

            filter.AddStringEx(m_pipes.layer["热力管道"], 8);
            filter.AddStringEx("LWPOLYLINE", 5020);

            sset.SelectByPolygon(MCAD_McSelect.mcSelectionSetCrossingPolygon, points, filter);

            List<Pipe> pipes = new List<Pipe>();
            for (int i = 0; i < sset.Count; i++)
            {
                ObjectId id = new ObjectId(sset.Item(i).ObjectID);
                if (m_pipes.id2pipe.ContainsKey(id))
                {
                    Pipe pipe = m_pipes.id2pipe[id];

                    // Pipes without connect go to the front. A connected pipe goes right after its
                    // parent when the parent is already listed, or at the end otherwise. Example:
                    // with [A, B], a pipe C connected to A gives [A, C, B].
                    int j = 0, indx = pipe.connect == null ? 0 : pipes.Count;
                    while (j < indx)
                    {
                        if (pipes[j++] == pipe.connect.parent)
                            break;
                    }
                    pipes.Insert(j, pipe);

                }
            }
            return pipes;
        }

        protected double GetFrameDirectionAngle(MxDrawBlockReference blkref)
        {
            double angle = blkref.Rotation;
            return angle;
        }

        protected MxDrawVector3d GetFrameDirection(MxDrawBlockReference blkref)
        {
            CVector3d x = new CVector3d(CVector3d.XAxis);
            x.RotateByXyPlan(blkref.Rotation);
            return x;
        }

        protected MxDrawVector3d GetFrameUcsDirection(MxDrawBlockReference blkref)
        {
            // The world X axis is first converted to the current UCS, then turned by the block
            // rotation. This matches the UCS outline used by Run.
            MxDrawVector3d x = CVector3d.WcsToUcs(CVector3d.XAxis);
            x.RotateByXyPlan(blkref.Rotation);
            return x;
        }

        protected MxDrawMatrix3d GetFrameTransform(MxDrawBlockReference blkref)
        {
            return blkref.BlockTransform;
        }

        protected double GetFrameScale(MxDrawBlockReference blkref)
        {
            return blkref.ScaleFactors.sx;
        }

        protected double GetFrameRotation(MxDrawBlockReference blkref)
        {
            return blkref.Rotation;
        }

        // 清除块定义和块引用
        protected void ClearBlockTableRecordAndReference(ObjectId idRef)
        {
            if (ObjectId.IsValid(idRef))
            {
                MxDrawBlockReference bref = m_mxdraw.ObjectIdToObject(idRef.id) as MxDrawBlockReference;
                if (bref != null)
                {
                    MxDrawBlockTableRecord bt = bref.BlockTableRecord;
                    MxDrawBlockTableRecordIterator iter = bt.NewIterator();
                    iter.Start(true, true);
                    while (!iter.Done())
                    {
                        iter.GetEntity().Erase();
                        iter.Step(true, true);
                    }
                    bref.Erase();
                    bt.Erase();
                }
            }
        }

        /// <summary>
        /// Draws pt1 → pt2 with an extra vertex one arrowsize from pt1. Segment 1, from that vertex
        /// to pt2, widens from 0 to arrowsize/2.
        /// </summary>
        protected MxDrawPolyline AddLeader(MxDrawBlockTableRecord space, MxDrawPoint pt1, MxDrawPoint pt2, double arrowsize)
        {
            CPoint3d pt = new CPoint3d(pt1);
            CVector3d vect = new CVector3d(pt1, pt2);
            vect.Normalize();
            vect *= arrowsize;
            pt += vect;

            MxDrawPoints points = new MxDrawPointsClass();
            points.Add2(pt1);
            points.Add2(pt);
            points.Add2(pt2);

            MxDrawPolyline polyline = space.AddLines(points);
            polyline.SetWidthsAt(1, 0, arrowsize / 2);
            return polyline;
        }

        /// <summary>
        /// Same vertex layout with a third point added. Here segment 0, from pt1 to the extra
        /// vertex, widens from 0 to arrowsize/3, forming a wedge one arrowsize long that is pointed
        /// at pt1.
        /// </summary>
        protected MxDrawPolyline AddLeader(MxDrawBlockTableRecord space, MxDrawPoint pt1, MxDrawPoint pt2, MxDrawPoint pt3, double arrowsize)
        {
            CPoint3d pt = new CPoint3d(pt1);
            CVector3d vect = new CVector3d(pt1, pt2);
            vect.Normalize();
            vect *= arrowsize;
            pt += vect;

            MxDrawPoints points = new MxDrawPointsClass();
            points.Add2(pt1);
            points.Add2(pt);
            points.Add2(pt2);
            points.Add2(pt3);

            MxDrawPolyline polyline = space.AddLines(points);
            polyline.SetWidthsAt(0, 0, arrowsize / 3);
            return polyline;
        }
    }
}
