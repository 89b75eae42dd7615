/*
 * Creates pile-point dimensions for pipes in a CAD drawing and lets the user edit them later. Dim
 * goes through frame block references and collects the pipes inside each frame. DimPileInFrame
 * numbers each node's piles and calls CreatePileDim to build an anonymous block holding a leader,
 * coordinate texts, an angle/radius text and a name text. Each block is tagged with xdata holding
 * the pipe's handle, and Pile.dimension keeps the block's id. Move, Edit and DoubleClicked use
 * GetPileFromDim to find the pile again, then reshape the block's four-vertex polyline or retag
 * its texts in place. Pile.position stores the leader's bend point in block coordinates, and
 * CreatePileDim reuses it when it rebuilds a dimension.
 */
using AxMxDrawXLib;
using MxDrawXLib;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace RaldaVel
{
    /// <summary>
    /// Builds and edits pile dimensions, using the database control and Pipes data passed to the
    /// base constructor.
    /// </summary>
    class ToolPipePileDim : ToolCreateAndDimBase
    {
        public ToolPipePileDim(Pipes data, AxMxDrawX ctrl) : base(data,ctrl)
        {
        }

        /// <summary>
        /// Returns false when the entity is not a pile-dimension block or the dialog is cancelled.
        /// Otherwise it writes the dialog values to the Pile, rewrites the block's tagged texts and
        /// calls CreateZD with the owning pipe, which GetPileFromDim set through the ref argument.
        /// </summary>
        public static bool DoubleClicked(MxDrawEntity ent, Pipes data, AxMxDrawX ctrl)
        {
            if (!(ent is MxDrawBlockReference bref)) return false;
            Pipe pipe = null;
            Pile pile = GetPileFromDim(bref, data, ctrl, ref pipe);
            if (pile == null) return false;

            // Purely numeric names are stored without a prefix but shown with one: stored "12"
            // appears as "R12", while "A3" is shown unchanged.
            bool digit = Regex.IsMatch(pile.name, @"^([0-9]{1,})$");
            var dlg = new FormPileEdit(pile.angle, pile.radius, digit?  "R" + pile.name : pile.name);
            if(System.Windows.Forms.DialogResult.OK != dlg.ShowDialog())
            {
                return false;
            }
            // This reverses the prefix: "R12" is stored as "12", but "RA" is kept whole because
            // the pattern needs digits after R. The block text still receives dlg.m_name with its
            // R.
            digit = Regex.IsMatch(dlg.m_name, @"^R([0-9]{1,})$");
            pile.name = digit ? dlg.m_name.Substring(1) : dlg.m_name;
            pile.angle = dlg.m_angle;
            pile.radius = dlg.m_multiple;
            SetPileDimElbowRadius(bref, pile.angle, pile.radius,dlg.m_name);

            Program.MainForm.CreateZD(pipe);
            return true;
        }

        /// <summary>
        /// Repeats entity selection until a prompt returns anything but OK. Picks that are not
        /// block references are ignored, and Move returns false without prompting for non-pile
        /// blocks, so the loop just asks again.
        /// </summary>
        public static void Edit(Pipes pipes, AxMxDrawX mxdraw)
        {
            while (true)
            {
                var jig = new MxDrawUiPrEntityClass();
                jig.message = "\n选择桩号标注";
                if (jig.go() != MCAD_McUiPrStatus.McUiPrStatus_kOk)
                {
                    break;
                }
                if (jig.Entity() is MxDrawBlockReference bref)
                {
                    Move(bref, pipes, mxdraw);
                }
            }
        }

        /// <summary>
        /// Uses two point prompts. The first moves the leader's bend point and the second turns the
        /// leader's tail; cancelling the first returns false.
        /// </summary>
        public static bool Move(MxDrawBlockReference bref, Pipes pipes, AxMxDrawX mxdraw)
        {
            Pipe pipe = null;
            var pile = GetPileFromDim(bref, pipes, mxdraw, ref pipe);
            if (pile == null) return false;


            var jig = new MxDrawUiPrPointClass();
            jig.basePoint  = bref.Position;
            jig.message = "\n选择引线位置";
            if (jig.go() != MCAD_McUiPrStatus.McUiPrStatus_kOk)
            {
                return false;
            }

            CPoint3d blockpt = new CPoint3d(bref.Position);
            CPoint3d newtextpt = new CPoint3d(jig.value());
            // Converts the pick into block-local coordinates using only the x scale and no
            // rotation (CreatePileDim inserts blocks at rotation 0). For example, a block at
            // (100,50) with scale 2 and a pick at (110,70) give (5,10).
            CVector3d ucs_jigpt = (newtextpt - blockpt) / bref.ScaleFactors.sx;


            CPoint3d newucs_jigpt = ucs_jigpt.AsPoint3d();
            SetPileDimCornerDirection(bref,newucs_jigpt);

            // Storing the local bend point lets a later CreatePileDim rebuild the leader at this
            // spot.
            pile.position = newucs_jigpt;

            jig.basePoint = newtextpt;
            jig.message = "\n选择引线方向";
            if (jig.go() != MCAD_McUiPrStatus.McUiPrStatus_kOk)
            {
                // Cancelling the direction prompt keeps the corner move already applied and still
                // reports success.
                return true;
            }

            CVector3d direction = (new CPoint3d(jig.value()) - newtextpt).Normal();

            SetPileDimDirection(bref, direction);
            return true;
        }



        /// <summary>
        /// Frames that are not block references, have no polygon or contain no pipes are skipped.
        /// The direction and scale are read once per frame and applied to every pipe in it.
        /// </summary>
        public void Dim(List<ObjectId> frames)
        {
            foreach (var id in frames)
            {
                var bref = m_mxdraw.ObjectIdToObject(id.id) as MxDrawBlockReference;
                if (bref == null)
                {
                    continue;
                }
                var frame = GetFrameUcsPolygon(bref);
                if (frame == null)
                {
                    continue;
                }
                var pipes = GetPipeInUcsFrame(frame);
                if (pipes == null || pipes.Count <= 0)
                {
                    continue;
                }
                var direction = GetFrameUcsDirection(bref);
                double scale = GetFrameScale(bref);
                foreach (var pipe in pipes)
                {
                    DimPileInFrame(pipe, frame, direction, scale);
                }
            }
            return;
        }

        /// <summary>
        /// Renumbers the piles of every pipe in Pipes.dwgPipes without drawing anything. A pipe
        /// connected to a parent uses the parent pile's name plus "-" as a prefix, so a parent pile
        /// "3" gives "3-1", "3-2" and so on. The counter runs across a pipe's nodes and their extra
        /// piles in order.
        /// </summary>
        public static void RenamePile()
        {
            foreach (var pipe in Pipes.dwgPipes.pipes)
            {
                var name = pipe.connect == null ? "" : pipe.connect.pile.name + "-";
                int total = 0;
                for (int i = 0, size = pipe.nodes.Count - 1; i <= size; ++i)
                {
                    var node = pipe.nodes[i];
                    if (i == 0)
                    {
                        // The first node of a connected pipe takes the parent pile's name and uses
                        // no number; an unconnected pipe starts at 1.
                        node.pile.name = pipe.connect == null ? name + (++total) : pipe.connect.pile.name;
                    }
                    else if (i == size || node.children.Count > 0)
                    {
                        node.pile.name = name + (++total);
                    }
                    else
                    {
                        // For a middle node without branches, the pile is named only where the
                        // route bends. With prev (0,0), node (1,0) and next (2,0), d2=(-1,0) and
                        // d3=(1,0), so |dot| is 1 and the name becomes "" (no number is used).
                        CVector3d d2 = CVector3d.FromXYNormalize(node.vertex.position, pipe.nodes[i - 1].vertex.position);
                        CVector3d d3 = CVector3d.FromXYNormalize(node.vertex.position, pipe.nodes[i + 1].vertex.position);
                        node.pile.name = MathX.IsEqual(Math.Abs(d2.DotProduct(d3)), 1) ? "" : name + (++total);
                    }
                    // Extra piles on a node are always numbered, after the node's own pile.
                    foreach (var t in node.piles)
                    {
                        t.name = name + (++total);
                    }
                }
            }

        }

        /// <summary>
        /// Numbers piles the same way as RenamePile, except that the first node of a connected pipe
        /// gets an empty name and so no dimension. Numbering runs over all nodes, so a pile's
        /// number does not depend on which frame it falls in. d1 is the direction toward the next
        /// node, and angle is the angle between the two adjoining segments.
        /// </summary>
        protected void DimPileInFrame(Pipe pipe, MxDrawPolyline frame, MxDrawVector3d direction, double scale)
        {
            var name = pipe.connect == null ? "" : pipe.connect.pile.name + "-";
            int total = 0;
            Section section = null;
            for (int i = 0, size = pipe.nodes.Count - 1; i <= size; ++i)
            {
                var node = pipe.nodes[i];
                // A node's section applies to the following nodes until another node sets a new
                // one.
                if (node.section != null) section = node.section;
                CPoint3d position = new CPoint3d(node.vertex.position);
                CVector3d d1 = CVector3d.XAxis, d2;
                double angle = 0;
                if (i == 0)
                {
                    d1 = CVector3d.FromXYNormalize(node.vertex.position, pipe.nodes[i + 1].vertex.position);
                    node.pile.name = pipe.connect == null ?  name + (++total) : "";
                }
                else if (i == size)
                {
                    node.pile.name = name + (++total); 
                }
                else if (node.children.Count > 0)
                {
                    d2 = CVector3d.FromXYNormalize(node.vertex.position, pipe.nodes[i - 1].vertex.position);
                    d1 = CVector3d.FromXYNormalize(node.vertex.position, pipe.nodes[i + 1].vertex.position);
                    angle = d1.AngleTo(d2);
                    node.pile.name = name + (++total);
                }
                else
                {
                    d2 = CVector3d.FromXYNormalize(node.vertex.position, pipe.nodes[i - 1].vertex.position);
                    d1 = CVector3d.FromXYNormalize(node.vertex.position, pipe.nodes[i + 1].vertex.position);
                    angle = d1.AngleTo(d2);
                    node.pile.name = MathX.IsEqual(Math.Abs(d2.DotProduct(d1)), 1) ? "" : name + (++total);
                }
                CPoint3d ucs = position.GetUcs();
                // Only named piles whose UCS position lies inside the frame polygon get a
                // dimension block.
                if (node.pile.name != "" && frame.PointInPolygon(ucs.x, ucs.y))
                {
                    if (section != null)
                    {
                        // The elbow angle is kept only when the section name contains the second
                        // literal and is not exactly the first one. A zero angle stops
                        // CreatePileDim from deriving an angle for the pile.
                        if (section.name == "蒸汽直埋" || !section.name.Contains("直埋"))
                        {
                            angle = 0;
                        }
                    }
                    CreatePileDim(node.pile, position, d1, new CVector3d(direction), 
                        angle, scale, pipe.horizonal.First().id);
                }
                 

                // Extra piles lie pile.offset along the segment toward the next node. On the last
                // node they lie along the X axis. Their elbow angle is always zero.
                foreach (var pile in node.piles)
                {
                    pile.name = name + (++total);
                    if (i < size)
                    {
                        d1 = CVector3d.FromXYNormalize(node.vertex.position,pipe.nodes[i + 1].vertex.position);
                    }
                    else
                    {
                        d1 = CVector3d.XAxis;
                    }
                    var pos = position + d1 * pile.offset;
                    angle = 0;
                    ucs = pos.GetUcs();
                    if (frame.PointInPolygon(ucs.x, ucs.y))
                    {
                        CreatePileDim(pile, pos, d1, new CVector3d(direction), angle, 
                            scale, pipe.horizonal.First().id);
                    }

                }
            }
        }

        /// <summary>
        /// Deletes the pile's previous dimension, then builds a new anonymous block with the pile
        /// at the block origin. The block is inserted at the pile position with the frame's scale.
        /// dir only decides which side the default leader bends to; frame sets the direction of the
        /// tail and the text.
        /// </summary>
        protected void CreatePileDim(Pile pile,CPoint3d position, CVector3d dir,
            CVector3d frame,double angle, double scale, long idPipe)
        {
            var database = m_mxdraw.GetDatabase() as MxDrawDatabase;
            var space = database.CurrentSpace();
            var blocktable = database.GetBlockTable();
            ClearBlockTableRecordAndReference(pile.dimension);
            var newbtr = blocktable.Add("*UPile" + pile.GetHashCode().ToString());
            // The labels are swapped: the X label shows the drawing y and the Y label the drawing
            // x, both divided by planebasescale*1000. Position (2500,1200) with base scale 1 gives
            // "X=1.200" and "Y=2.500".
            double positionScale = m_pipes.planebasescale * 1000;
            var xs = "X=" + (position.y / positionScale).ToString("f3");
            var ys = "Y=" + (position.x / positionScale).ToString("f3");
            // The tail length in text heights follows the longer label, so "X=1.200" (7
            // characters) gives 5.5.
            double offset = Math.Max(xs.Length, ys.Length) - 1.5;

            string textStyle = m_pipes.textstyle["桩点标注"];
            double textHeight = m_pipes.textsize["桩点标注"];
            string textLayer = m_pipes.layer["桩点标注"];

            CVector3d vectorLeaderPoint2;
            // A stored bend point is reused. Otherwise the frame direction is rotated ±60°
            // depending on whether dir's angle from X about Z is below π, and stretched to five
            // text heights.
            if (pile.position != null)
            {
                vectorLeaderPoint2 = new CVector3d(CPoint3d.Origin, pile.position);
            }
            else
            {
                vectorLeaderPoint2 = new CVector3d(frame);
                vectorLeaderPoint2.RotateBy(
                   CVector3d.XAxis.AngleTo(dir, CVector3d.ZAxis) < Math.PI ?
                       Math.PI / 3 : Math.PI / -3
                   , CVector3d.ZAxis);
                vectorLeaderPoint2 *= 5 * textHeight;
            }
            CPoint3d pt1 = CPoint3d.Origin;
            CPoint3d pt2 = pt1 + vectorLeaderPoint2;
            CPoint3d pt3 = pt2 + frame * offset * textHeight;

            var leader = AddLeader(newbtr, pt1, pt2, pt3, 3);
            leader.Layer = textLayer;

            // d3 is perpendicular to the frame direction. The X label sits above the tail midpoint
            // on its baseline, the Y label hangs below it, the angle text sits lower still, and
            // the name follows the tail's end.
            CVector3d d3 = new CVector3d(frame);
            d3.RotateBy(Math.PI / 2);
            var dp = pt2.MidOf(pt3);

            var angletext = frame.Angle();

            var ptnext = dp + d3 * 1;
            var text = newbtr.AddText(ptnext.x, ptnext.y, xs, textHeight, angletext,
                MCAD_McHorizontalAlignment.McHorizontalAlignment_kCenter,
                MCAD_McVerticalAlignment.McVerticalAlignment_kBaseline);
            text.TextStyle = textStyle;
            text.Height = textHeight;
            text.Layer = textLayer;

            ptnext = dp - d3 * 1;
            text = newbtr.AddText(ptnext.x, ptnext.y, ys, textHeight, angletext,
                MCAD_McHorizontalAlignment.McHorizontalAlignment_kCenter,
                MCAD_McVerticalAlignment.McVerticalAlignment_kTop);
            text.TextStyle = textStyle;
            text.Height = textHeight;
            text.Layer = textLayer;

            // An angle is derived only if the pile has none yet (below 2) and the segments are not
            // straight or folded back. A reflex angle is first mirrored to π or less, then the
            // deflection π−angle is stored in whole degrees: 150° or 210° both give 30.
            if (pile.angle < 2 &&
                !MathX.IsZero(angle) && !MathX.IsEqual(angle, Math.PI))
            {
                if (angle > Math.PI)
                {
                    angle = 2 * Math.PI - angle;
                }
                angle = Math.PI - angle;
                pile.angle = Math.Round( angle.AsDegree());
            }
            var angleText = "";
            // Angles under 2° get empty text. A missing radius defaults to 5, giving for example
            // "30%%D  R=5D", where %%D is the CAD degree sign code.
            if (pile.angle > 1.9999)
            {
                if (pile.radius < 0.1)
                {
                    pile.radius = 5;
                }
                angleText = string.Format("{0:F0}%%D" + "  " + "R={1}" + "D",
                    pile.angle, pile.radius);
            }
            ptnext = dp - d3 * (textHeight + 2);
            text = newbtr.AddText(ptnext.x, ptnext.y, angleText, textHeight, angletext,
                MCAD_McHorizontalAlignment.McHorizontalAlignment_kCenter,
                MCAD_McVerticalAlignment.McVerticalAlignment_kTop);
            text.TextStyle = textStyle;
            text.Height = textHeight;
            text.Layer = textLayer;
            // The "R" and "N" xdata tags let SetPileDimElbowRadius find these two texts again.
            text.SetxDataString("PileDim", 0, "R");


            ptnext = pt3 + frame * 1;
            text = newbtr.AddText(ptnext.x, ptnext.y, "R" + pile.name, textHeight, angletext,
                MCAD_McHorizontalAlignment.McHorizontalAlignment_kLeft,
                MCAD_McVerticalAlignment.McVerticalAlignment_kBottom);
            text.TextStyle = textStyle;
            text.Height = textHeight;
            text.Layer = textLayer;
            text.SetxDataString("PileDim", 0, "N");


            // When the bend point lies behind the frame direction, the tail and every non-leader
            // entity are mirrored about the line through pt2 perpendicular to the frame. This
            // makes the tail and its texts run away from the bend.
            if (vectorLeaderPoint2.DotProduct(frame) < 0)
            {
                var mirror = new MxDrawMatrix3dClass();
                dp = pt2 + d3 * 100;
                mirror.Mirroring(pt2,dp );
                pt3.TransformBy(mirror);
                // Only the leader's last vertex, the tail end, is replaced.
                leader.SetPointAt(leader.NumVerts - 1, pt3);

                var it = newbtr.NewIterator();
                while (!it.Done())
                {
                    var entity1 = it.GetEntity(); 
                    if (entity1.ObjectID != leader.ObjectID)
                    {
                        if (entity1 is MxDrawText optext)
                        {
                            optext.Mirror(pt2, dp );
                        }
                        else
                        {
                            entity1.TransformBy(mirror);
                        }
                    }
                    it.Step(true, true);
                }
            }
                
            
           
            // The xdata stores the handle of the pipe's first horizontal entity, which
            // GetPileFromDim resolves later.
            var blockref = space.InsertBlock(position.x,position.y,newbtr.Name,scale,0);
            blockref.SetxDataString("PileDim", 0,database.ObjectIdToHandle(idPipe));
            blockref.Layer = textLayer;
            pile.dimension = new ObjectId(blockref.ObjectID);
            // pt2 is in block coordinates, so a later rebuild keeps the same bend.
            pile.position = pt2;
        }

       

        /// <summary>
        /// Returns null when the block has no PileDim xdata, the handle resolves to id 0, the pipe
        /// is unknown, or no pile's dimension id matches the block. The ref pipe is set as soon as
        /// the pipe is found, even if no pile matches. Each node's own pile is checked before its
        /// extra piles.
        /// </summary>
        protected static Pile GetPileFromDim (MxDrawBlockReference bref, Pipes pipes, AxMxDrawX mxdraw, ref Pipe pipe)
        {
            string handle;
            if(!bref.GetxDataString("PileDim",0,out handle)) return null;

            var idpipe = new ObjectId(( mxdraw.GetDatabase() as MxDrawDatabase)
                .HandleToObjectId(handle));
            if(idpipe.id == 0 || !pipes.id2pipe.ContainsKey(idpipe)) return null;
            pipe = pipes.id2pipe[idpipe];
            foreach(var node in pipe.nodes)
            {
                if(node.pile.dimension.id == bref.ObjectID)
                {
                    return node.pile;
                }
                foreach(var extrapile in node.piles)
                {
                    if(extrapile.dimension.id == bref.ObjectID)
                    {
                        return extrapile;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Rewrites only texts tagged "N" (name) or "R" (angle and radius). A zero angle or radius
        /// leaves its part empty, so angle 45 with radius 0 gives "45%%D  ".
        /// </summary>
        protected static void SetPileDimElbowRadius(MxDrawBlockReference bref, double angle,
            double radius,string name)
        {
            var it = bref.BlockTableRecord.NewIterator();
            while (!it.Done())
            {
                if(it.GetEntity() is MxDrawText text &&
                    text.GetxDataString("PileDim",0,out string strdim))
                {
                    if(strdim == "N")
                    {
                        text.TextString = name;
                        bref.Position = bref.Position;
                    }
                    if (strdim == "R")
                    {
                        var strangle = MathX.IsZero(angle) ? "" : string.Format("{0:F0}%%D", angle) ;
                        var strradius = MathX.IsZero(radius) ? "" : string.Format("R={0}D", radius);

                        text.TextString = string.Format("{0}  {1}", strangle, strradius);
                        
                        bref.Position = bref.Position;
                    }
                }
                it.Step(true,true);
            }
            return;
        }

        /// <summary>
        /// Moves the leader's corner to pt, a point in block coordinates. The leader is taken to be
        /// the first four-vertex polyline: a1 is the anchor, a3 the corner and a4 the tail end.
        /// </summary>
        protected static void SetPileDimCornerDirection(MxDrawBlockReference bref, CPoint3d pt)
        {
            MxDrawPolyline polyline = null;
            var it = bref.BlockTableRecord.NewIterator();
            while (!it.Done())
            {
                polyline = it.GetEntity() as MxDrawPolyline;
                if (polyline != null && polyline.NumVerts == 4) break;
                it.Step(true, true);
            }
           
            if (polyline == null) return;
            CPoint3d a1 = new CPoint3d(polyline.GetPointAt(0));
            CPoint3d a2 = new CPoint3d(polyline.GetPointAt(1));
            CPoint3d a3 = new CPoint3d(polyline.GetPointAt(2));
            CPoint3d a4 = new CPoint3d(polyline.GetPointAt(3));

            double len = a2.DistanceTo(a1);
            // Vertex 1 keeps its distance from the anchor but turns toward the new corner.
            CVector3d d1a1 = (pt - a1).Normal();
            // The tail and all texts shift by the corner's move: a3 (5,5) and pt (8,5) give
            // v=(3,0).
            CVector3d v = pt - a3;
            CPoint3d ta4 = a4 + v;
            CPoint3d mr1 = null;
            MxDrawMatrix3d mirror = null;
            CVector3d d34 = (ta4 - pt).Normal();
            // If the shifted tail points back against the anchor-to-corner direction, the tail and
            // the texts are mirrored about the line through pt perpendicular to the tail, as
            // CreatePileDim does.
            bool rev = d1a1.DotProduct(d34) < 0;
            if (rev)
            {
                d34.RotateBy(Math.PI / 2);
                mr1 = pt + d34 * 100;
                mirror = new MxDrawMatrix3dClass();
                mirror.Mirroring(pt, mr1);
                ta4.TransformBy(mirror);
            }

            polyline.SetPointAt(1, a1 + d1a1 * len);
            polyline.SetPointAt(2, pt);
            polyline.SetPointAt(3, ta4);

            var matrix = new MxDrawMatrix3dClass();
            matrix.Translation(v);

            it.Start(true, true);
            while (!it.Done())
            {
                var entity = it.GetEntity();
                if (entity.ObjectID != polyline.ObjectID)
                {
                    entity.TransformBy(matrix);
                    if (rev)
                    {
                        if (entity is MxDrawText text)
                        {
                            text.Mirror(pt, mr1);
                        }
                        else
                        {
                            entity.TransformBy(mirror);
                        }
                    }
                }
                it.Step(true, true);
            }

            bref.ScaleEntity(bref.Position,1);
        }

        /// <summary>
        /// Same corner move as SetPileDimCornerDirection, but without the mirroring step, so the
        /// tail keeps its old direction.
        /// </summary>
        protected void SetPileDimCorner(MxDrawBlockReference bref, CPoint3d pt)
        {
            MxDrawPolyline polyline = null;
            var it = bref.BlockTableRecord.NewIterator();
            while (!it.Done())
            {
                polyline = it.GetEntity() as MxDrawPolyline;
                if (polyline != null && polyline.NumVerts == 4) break;
                it.Step(true, true);
            }

            if (polyline == null) return;
            CPoint3d a1 = new CPoint3d(polyline.GetPointAt(0));
            CPoint3d a2 = new CPoint3d(polyline.GetPointAt(1));
            CPoint3d a3 = new CPoint3d(polyline.GetPointAt(2));
            CPoint3d a4 = new CPoint3d(polyline.GetPointAt(3));

            double len = a2.DistanceTo(a1);
            CVector3d d1 = (pt - a1).Normal();
            CVector3d v = pt - a3;
            polyline.SetPointAt(1, a1 + d1 * len);
            polyline.SetPointAt(2, pt);
            polyline.SetPointAt(3, a4 + v);

            var matrix = new MxDrawMatrix3dClass();
            matrix.Translation(v);
            it.Start(true, true);
            while (!it.Done())
            {
                var entity = it.GetEntity();
                if (entity.ObjectID != polyline.ObjectID)
                {
                    entity.TransformBy(matrix);
                }
                it.Step(true, true);
            }
            bref.ScaleEntity(bref.Position, 1);
        }

        /// <summary>
        /// Rotates the tail end and every other entity about the corner a3 by the difference
        /// between the requested angle and the tail's current angle. A tail at 0° and dir at 90°
        /// gives a 90° turn; dir is compared directly with block coordinates.
        /// </summary>
        protected static void SetPileDimDirection(MxDrawBlockReference bref, CVector3d dir)
        {
            MxDrawPolyline polyline = null;
            var it = bref.BlockTableRecord.NewIterator();
            while (!it.Done())
            {
                polyline = it.GetEntity() as MxDrawPolyline;
                if (polyline != null && polyline.NumVerts == 4) break;
                it.Step(true, true);
            }

            if (polyline == null) return;
            CPoint3d a3 = new CPoint3d(polyline.GetPointAt(2));
            CPoint3d a4 = new CPoint3d(polyline.GetPointAt(3));
            CVector3d d3 = (a4 - a3).Normal();

            double angle = dir.Angle()-d3.Angle();
            var matrix = new MxDrawMatrix3dClass();
            matrix.Rotation(angle, CVector3d.ZAxis, a3);
            a4.TransformBy(matrix);
            polyline.SetPointAt(3, a4);

            it.Start(true, true);
            while (!it.Done())
            {
                var entity = it.GetEntity();
                if (entity.ObjectID != polyline.ObjectID)
                {
                    entity.TransformBy(matrix);
                }
                it.Step(true, true);
            }
            bref.ScaleEntity(bref.Position, 1);
        }


        
    }


}
