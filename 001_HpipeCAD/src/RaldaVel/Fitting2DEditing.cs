/*
 * Adds, moves, copies, flips and deletes fitting blocks placed along pipe polylines in the plan
 * drawing, and keeps each block matched to a Fitting record on a pipe Node. A Fitting's offset is
 * its signed distance from its node: positive when the block lies further along the polyline than
 * the node, negative when it lies before it. The interactive commands prompt through the MxDraw
 * control, find the owning node with FindNode, and hand the geometry to the static *At helpers.
 * Those helpers reposition or clone block references and update the node lists. Afterwards, every
 * pipe found in Pipes.dwgPipes.pipe2ZD whose fittings changed is passed to
 * Program.MainForm.ReCreateZD.
 */
using AxMxDrawXLib;
using DevExpress.XtraBars;
using FEMSolverLinker;
using MxDrawXLib;
using Public;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// Interactive fitting commands built on PlaneEditing, using its mxDrawX control plus the
    /// shared filter and selection-box helpers. All fitting and pipe data is read from and written
    /// to the global Pipes.dwgPipes maps, not kept in this class.
    /// </summary>
    public class Fitting2DEditing:PlaneEditing
    {
        public Fitting2DEditing(AxMxDrawX ctrl) : base(ctrl)
        {
        }
        /// <summary>
        /// Repeats until the user cancels: pick a pipe polyline, then pick a location near one of
        /// its vertices, then insert the block chosen in FormAttachMent's cbbBlockName and attach
        /// it to the matching node. The form stays visible for the whole command and is hidden in
        /// finally, whether the command ends by cancel, return or exception.
        /// </summary>
        public void AddFitting()
        {
            FormAttachMent.getInstance().Show();
            try
            {
                // A zero result from inserting the FormAttachMent.fitDwg file ends the command
                // before any prompt is shown.
                if (mxDrawX.InsertBlock(FormAttachMent.fitDwg, "附件") == 0)
                {
                    MessageBox.Show("没有横断面类型图块文件", "提示");
                    FormAttachMent.getInstance().Hide();
                    return;
                }

                MxDrawDatabase db = mxDrawX.GetDatabase() as MxDrawDatabase;
                // The fitting layer named by the "管道附件" entry is created if the database lacks it,
                // so later block inserts can be assigned to it.
                string strLayerName = Pipes.dwgPipes.layer["管道附件"];
                MxDrawLayerTable ltLayer = db.GetLayerTable();
                if (ltLayer.GetAt(strLayerName, false) == null)
                {
                    ltLayer.Add(strLayerName);
                }

                // isAllowNone lets an empty response end the prompt. Any status other than
                // McUiPrNormal returns from the whole command.
                MxDrawUiPrEntity pr = new MxDrawUiPrEntityClass();
                pr.isAllowNone = true;
                pr.setFilter(PlaneEditing.BuildFilter());
                pr.message = "\n请选择需要增加附件的管段";
                // Each pass places one fitting. ptBase is declared inside the loop, so it starts
                // as null for every new placement.
                while (true)
                {
                    MxDrawPolyline pline = null;
                    MxDrawPoint ptBase = null, ptPick = null;
                    MxDrawPoint ptBase0 = null, ptBase1 = null, ptBase2 = null;
                    // Re-prompts until the picked entity is a polyline and a pick point exists.
                    // Picks of other entity types are ignored.
                    do
                    {
                        mxDrawX.MakeCurrentOcx();
                        if (pr.go() != MCAD_McUiPrStatus.McUiPrNormal)
                            return;

                        pline = pr.Entity() as MxDrawPolyline;
                        ptPick = pr.pickPoint();
                    } while (pline == null || ptPick == null);

                    // ptBase1 is the vertex nearest the pick. ptBase0 and ptBase2 are its
                    // neighbours and stay null at the polyline's first or last vertex, so only the
                    // segments that actually exist are tested below.
                    int num = PlaneEditing.GetClosestVertexIndex(pline, ptPick);
                    ptBase1 = pline.GetPointAt(num);
                    ptBase1 = StaticFunctions.ConvertToPointXY(ptBase1);

                    ptBase0 = num <= 0 ? null : pline.GetPointAt(num - 1);
                    ptBase0 = ptBase0 == null ? null : StaticFunctions.ConvertToPointXY(ptBase0);
                    ptBase2 = num >= pline.NumVerts - 1 ? null : pline.GetPointAt(num + 1);
                    ptBase2 = ptBase2 == null ? null : StaticFunctions.ConvertToPointXY(ptBase2);
                    // Keeps asking for a location until it lies on one of the two segments next to
                    // ptBase1 and within that segment's length. A null point from GetPoint
                    // (cancel) ends the command.
                    while (true)
                    {
                        MxDrawUtility utility = new MxDrawUtilityClass();
                        ptPick = utility.GetPoint(ptBase1, "\n选择附件位置");
                        if (ptPick == null)
                            return;

                        ptPick = StaticFunctions.ConvertToPointXY(ptPick);
                        // The pick is turned into WCS before GetClosestPointTo2, and the result is
                        // turned back into UCS, so the nearest point on the polyline is found in
                        // the polyline's own coordinates.
                        MxDrawPoint ptClosest = CPoint3d.WcsToUcs(pline.GetClosestPointTo2(CPoint3d.UcsToWcs(ptPick), false));
                        if (ptClosest != null)
                        {
                            ptClosest = StaticFunctions.ConvertToPointXY(ptClosest);
                            CPoint3d origin = new CPoint3d(ptBase1);
                            double d1 = ptPick.DistanceTo(ptBase1);
                            double d2 = ptClosest.DistanceTo(ptBase1);
                            // The closest point lies on segment ptBase1–ptBase0 when the two
                            // partial lengths add up to the segment length within 0.01. Example:
                            // ptBase1 (0,0), ptBase0 (10,0), closest (4,0) gives 4 + 6 = 10. The
                            // previous segment is tested first, so a point that matches both is
                            // placed on it.
                            if (ptBase0 != null && MathX.IsEqual(ptBase1.DistanceTo(ptBase0), d2 + ptClosest.DistanceTo(ptBase0), 0.01))
                            {
                                // The fitting goes along the segment at the cursor's own distance
                                // d1 from the vertex, not at the projected point. Example: pick
                                // (3,4) gives d1 = 5, so ptBase = (5,0), which is accepted only
                                // because 5 < 10.
                                if (d1 < ptBase1.DistanceTo(ptBase0))
                                {
                                    CVector3d normal = new CVector3d(ptBase1, ptBase0).Normal();
                                    ptBase = origin + normal * d1;
                                }
                            }
                            else if (ptBase2 != null && MathX.IsEqual(ptBase1.DistanceTo(ptBase2), d2 + ptClosest.DistanceTo(ptBase2), 0.01) && d1 < ptBase1.DistanceTo(ptBase2))
                            {
                                // The same rule applies to the following segment, with the length
                                // check folded into the condition.
                                CVector3d normal = new CVector3d(ptBase1, ptBase2).Normal();
                                ptBase = origin + normal * d1;
                            }

                            // ptBase stays null when the pick lies off both segments or beyond
                            // their ends, and the inner loop then asks again.
                            if (ptBase != null)
                                break;
                        }
                    }

                    // ptBase is the insertion point. ptBase1 identifies the node that will own the
                    // new Fitting record.
                    AddFitting_200521(mxDrawX,
                        FormAttachMent.getInstance().cbbBlockName.Text,
                        pline,
                        StaticFunctions.ConvertToPointXY(ptBase),
                        StaticFunctions.ConvertToPointXY(ptBase1));

                    // After each insertion the pipe under the polyline gets ReCreateZD, but only
                    // if it already has an entry in pipe2ZD.
                    Pipe p = (Pipes.dwgPipes.id2pipe)[new ObjectId(pline.ObjectID)];
                    if ((Pipes.dwgPipes.pipe2ZD).ContainsKey(p))
                    {
                        Program.MainForm.ReCreateZD(p);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                FormAttachMent.getInstance().Hide();
            }
        }
        /// <summary>
        /// Moves a group of fittings that share one node to a new spot on any pipe. The user gives
        /// a base point on the source pipe, then drags a preview and picks a target point on a
        /// pipe. Both the source pipe and the target pipe are refreshed afterwards.
        /// </summary>
        public void MoveFitting()
        {
            List<MxDrawBlockReference> blkFittings = SelectFittings();
            if (blkFittings == null || blkFittings.Count <= 0)
                return;

            List<MxDrawBlockReference> blkFittingsNew = null;
            // FilterBlockRef keeps only the selected blocks that belong to the node of the first
            // selected block, so fittings from other nodes are dropped from the move.
            List<Fitting> fittingList = FilterBlockRef(blkFittings, out blkFittingsNew);
            if (fittingList == null || fittingList.Count <= 0)
                return;
            // Sorting by offset orders the fittings from the most negative to the most positive
            // position around their node.
            fittingList.Sort((x, y) => x.offset.CompareTo(y.offset));

            MxDrawPolyline plineFrom = null;
            MxDrawPoint ptBase = null;
            // GetBasePoint fills both refs or leaves one null on cancel, and a null ends the move
            // with nothing changed.
            GetBasePoint(mxDrawX, ref plineFrom, ref ptBase);
            if (plineFrom == null || ptBase == null)
                return;

            MxDrawUiPrPoint prPoint = new MxDrawUiPrPointClass();
            prPoint.message = "点取插入点:";
            // The "DragFitting" preview is drawn by DynWorldDraw from the named values stored
            // here: PointBase, EntCount, and BlockName{i}, BlockPoint{i} and BlockScale{i} for
            // each block.
            MxDrawCustomEntity userDraw = prPoint.InitUserDraw("DragFitting");
            userDraw.SetPoint("PointBase", ptBase);
            userDraw.SetLong("EntCount", fittingList.Count);
            for (int i = 0; i < blkFittingsNew.Count; i++)
            {
                userDraw.SetString(string.Format("BlockName{0}", i), blkFittingsNew[i].GetBlockName());
                userDraw.SetPoint(string.Format("BlockPoint{0}", i), blkFittingsNew[i].Position);
                userDraw.SetDouble(string.Format("BlockScale{0}", i), blkFittingsNew[i].ScaleFactors.sx);
            }

            MxDrawPolyline pline = null;
            MxDrawPoint ptInBlk = null;
            MxDrawPoint ptSelected;
            // Re-prompts until a pipe polyline registered in id2pipe is found inside the select
            // box around the pick. The target point is the closest point on that polyline.
            // Cancelling the prompt ends the command.
            do
            {
                mxDrawX.MakeCurrentOcx();
                if (prPoint.go() != MCAD_McUiPrStatus.McUiPrNormal)
                    return;
                ptSelected = prPoint.value();
                ptSelected = StaticFunctions.ConvertToPointXY(ptSelected);

                MxDrawPoints selEnvelope = PlaneEditing.BuildSelectBox(mxDrawX, ptSelected);
                MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                // McSelectCP selects entities crossing the polygon from BuildSelectBox, and the
                // first one that is a known pipe polyline wins.
                ss.SelectByPolygon(MCAD_McSelect.McSelectCP, selEnvelope, PlaneEditing.BuildFilter());
                for (int j = 0; j < ss.Count; j++)
                {
                    pline = ss.Item(j) as MxDrawPolyline;
                    if (pline != null && (Pipes.dwgPipes.id2pipe.ContainsKey(new ObjectId(pline.ObjectID))))
                    {
                        ptInBlk = CPoint3d.WcsToUcs(pline.GetClosestPointTo2(CPoint3d.UcsToWcs(ptSelected), false));
                        ptInBlk = StaticFunctions.ConvertToPointXY(ptInBlk);
                        break;
                    }
                }
            } while (pline == null || ptInBlk == null);

            // MoveFittingAt_200601 returns the source node, or null when that node cannot be found
            // or an exception occurs inside it. Null skips every refresh.
            Node node2 = MoveFittingAt_200601(mxDrawX, fittingList, ptBase, plineFrom, ptInBlk, pline);
            if (node2 == null)
                return;

            // Looks up the id of the source pipe so it can be compared with the target polyline. A
            // move within one pipe refreshes that pipe once, without checking pipe2ZD.
            ObjectId key = (from n in Pipes.dwgPipes.id2pipe where n.Value == node2.parent select n).First().Key;
            if (key != null && key.id == pline.ObjectID)
            {
                Program.MainForm.ReCreateZD(node2.parent);
            }
            else
            {
                if ((Pipes.dwgPipes.pipe2ZD).ContainsKey(node2.parent))
                {
                    Program.MainForm.ReCreateZD(node2.parent);
                }

                // For a move between two different pipes, the source and target pipes are each
                // refreshed only if they appear in pipe2ZD.
                Pipe p = (Pipes.dwgPipes.id2pipe)[new ObjectId(pline.ObjectID)];
                if ((Pipes.dwgPipes.pipe2ZD).ContainsKey(p))
                {
                    Program.MainForm.ReCreateZD(p);
                }
            }
        }
        /// <summary>
        /// Deletes fittings selection after selection until the user selects nothing. The Fitting
        /// record is removed from its node and the block is erased.
        /// </summary>
        public void DeleteFitting()
        {
            while (true)
            {
                mxDrawX.MakeCurrentOcx();
                List<MxDrawBlockReference> blkFittingSet = SelectFittings();
                if (blkFittingSet == null || blkFittingSet.Count <= 0)
                    break;

                // Collects each distinct parent pipe touched by this selection, so each gets only
                // one ReCreateZD call.
                List<Pipe> pipeSet = new List<Pipe>();
                foreach (MxDrawBlockReference each in blkFittingSet)
                {
                    ObjectId id = new ObjectId(each.ObjectID);
                    Node node = DeleteFittingAt(mxDrawX, id);
                    if (node != null && !pipeSet.Contains(node.parent))
                    {
                        pipeSet.Add(node.parent);
                    }
                }

                foreach (Pipe p in pipeSet)
                {
                    if ((Pipes.dwgPipes.pipe2ZD).ContainsKey(p))
                    {
                        Program.MainForm.ReCreateZD(p);
                    }
                }
            }
        }

        /// <summary>
        /// Copies a group of same-node fittings to as many target points as the user picks. The
        /// base point and the source records are fixed, and only the new clones and their new
        /// records are added.
        /// </summary>
        public void CopyFitting()
        {
            List<MxDrawBlockReference> blkFittings = SelectFittings();
            if (blkFittings == null || blkFittings.Count <= 0)
                return;

            List<MxDrawBlockReference> blkFittingSet = null;
            List<Fitting> fittingList = FilterBlockRef(blkFittings, out blkFittingSet);
            if (fittingList == null || fittingList.Count <= 0)
                return;
            fittingList.Sort((x, y) => x.offset.CompareTo(y.offset));

            MxDrawPolyline plineFrom = null;
            MxDrawPoint ptBase = null;
            GetBasePoint(mxDrawX, ref plineFrom, ref ptBase);
            if (plineFrom == null || ptBase == null)
                return;

            // Stores the ids of target polylines in a set, so each target pipe is refreshed once
            // after the whole copy session.
            HashSet<long> pipeIdSet = new HashSet<long>();
            while (true)
            {
                // The prompt and its DragFitting preview are rebuilt for each placement, with the
                // same base point and the same source blocks each time.
                MxDrawUiPrPoint prPntFrom = new MxDrawUiPrPointClass();
                prPntFrom.message = "点取插入点:";
                MxDrawCustomEntity userDraw = prPntFrom.InitUserDraw("DragFitting");
                userDraw.SetPoint("PointBase", ptBase);
                userDraw.SetLong("EntCount", fittingList.Count);
                for (int i = 0; i < blkFittingSet.Count; i++)
                {
                    userDraw.SetString(string.Format("BlockName{0}", i), blkFittingSet[i].GetBlockName());
                    userDraw.SetPoint(string.Format("BlockPoint{0}", i), blkFittingSet[i].Position);
                    userDraw.SetDouble(string.Format("BlockScale{0}", i), blkFittingSet[i].ScaleFactors.sx);
                }
                MxDrawPolyline pline = null;
                MxDrawPoint ptClosest = null;
                do
                {
                    // A cancelled prompt breaks out of the do-loop with pline and ptClosest
                    // possibly still null, and the check below then ends the session.
                    if (prPntFrom.go() != MCAD_McUiPrStatus.McUiPrNormal)
                        break;
                    MxDrawPoint ptSelected = prPntFrom.value();
                    ptSelected = StaticFunctions.ConvertToPointXY(ptSelected);

                    MxDrawPoints polygon = PlaneEditing.BuildSelectBox(mxDrawX, ptSelected);
                    MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                    ss.SelectByPolygon(MCAD_McSelect.McSelectCP, polygon, PlaneEditing.BuildFilter());
                    for (int j = 0; j < ss.Count; j++)
                    {
                        pline = ss.Item(j) as MxDrawPolyline;
                        if (pline != null && (Pipes.dwgPipes.id2pipe.ContainsKey(new ObjectId(pline.ObjectID))))
                        {
                            ptClosest = CPoint3d.WcsToUcs(pline.GetClosestPointTo2(CPoint3d.UcsToWcs(ptSelected), false));
                            ptClosest = StaticFunctions.ConvertToPointXY(ptClosest);
                            break;
                        }
                    }
                } while (pline == null || ptClosest == null);

                // Copies only when both a pipe polyline and a point on it were found. Anything
                // else ends the outer loop, and the collected pipes are then refreshed.
                if (pline != null && ptClosest != null)
                {
                    CopyFittingAt_200601(mxDrawX, fittingList, ptBase, plineFrom, ptClosest, pline);
                    pipeIdSet.Add(pline.ObjectID);
                }
                else
                    break;
            }

            foreach (long id in pipeIdSet)
            {
                Pipe p = (Pipes.dwgPipes.id2pipe)[new ObjectId(id)];
                if ((Pipes.dwgPipes.pipe2ZD).ContainsKey(p))
                {
                    Program.MainForm.ReCreateZD(p);
                }
            }
        }
        /// <summary>
        /// Mirrors selected fittings about an axis through each block's insertion point, and flips
        /// a flag on the matching Fitting record. pFlipOption stays visible during the loop and is
        /// always hidden on exit. An exception shows its message and ends the command.
        /// </summary>
        public void FlipFitting_200529()
        {
            Program.MainForm.pFlipOption.Show();
            try
            {
                while (true)
                {
                    mxDrawX.MakeCurrentOcx();
                    List<MxDrawBlockReference> blkFittingSet = SelectFittings();
                    if (blkFittingSet == null || blkFittingSet.Count <= 0)
                        break;

                    List<Pipe> pipeSet = new List<Pipe>();
                    foreach (MxDrawBlockReference blkRef in blkFittingSet)
                    {
                        ObjectId fittingId;
                        // The axis comes from the fitting's pipe direction, turned 90° when
                        // IsVertFlip is set. A null vector means the block is not attached to any
                        // node, and that block is skipped entirely.
                        MxDrawVector3d normalVec = GetMirrorVector(blkRef, Program.MainForm.pFlipOption.IsVertFlip());
                        if (normalVec != null)
                        {
                            // The two points lie 10 units either side of the insertion point along
                            // the axis. Only the line they define matters to Mirror, not their
                            // spacing.
                            MxDrawPoint ptTo = new MxDrawPointClass();
                            MxDrawPoint ptFrom = new MxDrawPointClass();
                            ptTo.x = blkRef.Position.x + normalVec.x * 10.0;
                            ptTo.y = blkRef.Position.y + normalVec.y * 10.0;
                            ptFrom.x = blkRef.Position.x - normalVec.x * 10.0;
                            ptFrom.y = blkRef.Position.y - normalVec.y * 10.0;

                            blkRef.Mirror(ptTo, ptFrom);

                            fittingId = new ObjectId(blkRef.ObjectID);
                            Node node = FindNode(fittingId);
                            if (node != null)
                            {
                                // Find returns the first Fitting whose plane id equals the block
                                // id, and the flag set here is chosen by the IsVertFlip option.
                                Fitting fitting = node.fittings.Find((Fitting f) => { return f.plane.Equals(fittingId); });
                                if (Program.MainForm.pFlipOption.IsVertFlip())
                                {
                                    fitting.hasParaFlip = !fitting.hasParaFlip; // 改变翻转标记
                                }
                                else
                                {
                                    fitting.hasVertFlip = !fitting.hasVertFlip; // 改变翻转标记
                                }

                                if (!pipeSet.Contains(node.parent))
                                {
                                    pipeSet.Add(node.parent);
                                }
                            }
                        }
                    }

                    // Each affected pipe that has an entry in pipe2ZD is rebuilt after every
                    // selection round, not only at the end.
                    foreach (Pipe p in pipeSet)
                    {
                        if ((Pipes.dwgPipes.pipe2ZD).ContainsKey(p))
                        {
                            Program.MainForm.ReCreateZD(p);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.MainForm.pFlipOption.Hide();
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                Program.MainForm.pFlipOption.Hide();
            }
        }
        /// <summary>
        /// Prompts for a base point until one falls in the select box of a polyline registered as a
        /// pipe, and returns that polyline together with the nearest point on it. Cancelling
        /// GetPoint returns at once and can leave either ref null, so callers must check both.
        /// </summary>
        public static void GetBasePoint(AxMxDrawX dwgview, ref MxDrawPolyline pline, ref MxDrawPoint ptBase)
        {
            do
            {
                MxDrawUtility utility = new MxDrawUtilityClass();
                MxDrawPoint ptSelected = utility.GetPoint(null, "\n指定基点");
                // A null point means the user cancelled, and the refs keep whatever they held
                // before.
                if (ptSelected == null)
                    return;

                ptSelected = StaticFunctions.ConvertToPointXY(ptSelected);

                // Only entities crossing the box built around the click by BuildSelectBox are
                // considered, using the shared pipe filter.
                MxDrawPoints selEnvelope = PlaneEditing.BuildSelectBox(dwgview, ptSelected);
                MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                ss.SelectByPolygon(MCAD_McSelect.McSelectCP, selEnvelope, PlaneEditing.BuildFilter());
                for (int j = 0; j < ss.Count; j++)
                {
                    pline = ss.Item(j) as MxDrawPolyline;
                    if (pline != null && (Pipes.dwgPipes.id2pipe.ContainsKey(new ObjectId(pline.ObjectID))))
                    {
                        // The base point is snapped onto the polyline, so later offsets are
                        // measured along the pipe rather than from the raw click.
                        ptBase = CPoint3d.WcsToUcs(pline.GetClosestPointTo2(CPoint3d.UcsToWcs(ptSelected), false));
                        ptBase = StaticFunctions.ConvertToPointXY(ptBase);
                        break;
                    }
                }
            } while (pline == null || ptBase == null);
        }
        /// <summary>
        /// Builds the unit axis used to mirror a fitting. The method scans every pipe and node for
        /// the Fitting whose plane id matches the block, and returns null when none matches.
        /// </summary>
        static MxDrawVector3d GetMirrorVector(MxDrawBlockReference blkFit, bool isVertFlip)
        {
            foreach (KeyValuePair<ObjectId, Pipe> kvp in Pipes.dwgPipes.id2pipe)
            {
                Pipe p = kvp.Value;
                for (int j = 0; j < p.nodes.Count; j++)
                {
                    Node node = p.nodes[j];
                    foreach (Fitting fit2 in node.fittings)
                    {
                        if (blkFit.ObjectID == fit2.plane.id)
                        {
                            MxDrawVector3d rsl = new MxDrawVector3dClass();
                            // A block sitting on its node's vertex (within 1e-6) uses the segment
                            // direction: toward the next node at the first node, otherwise the
                            // incoming direction from the previous node.
                            if (MathX.IsEqual(node.vertex.position.x, blkFit.Position.x, 0.000001)
                                && MathX.IsEqual(node.vertex.position.y, blkFit.Position.y, 0.000001))
                            {
                                if (j == 0)
                                {
                                    rsl.x = p.nodes[j + 1].vertex.position.x - node.vertex.position.x;
                                    rsl.y = p.nodes[j + 1].vertex.position.y - node.vertex.position.y;
                                }
                                else
                                {
                                    rsl.x = node.vertex.position.x - p.nodes[j - 1].vertex.position.x;
                                    rsl.y = node.vertex.position.y - p.nodes[j - 1].vertex.position.y;
                                }
                            }
                            else
                            {
                                // An offset block instead uses the direction from the block toward
                                // its node. Example: node (10,0), block (7,0) gives (3,0), which
                                // normalises to (1,0).
                                rsl.x = node.vertex.position.x - blkFit.Position.x;
                                rsl.y = node.vertex.position.y - blkFit.Position.y;
                            }
                            rsl.Normalize();

                            // Rotating by π/2 in the XY plane turns the along-pipe axis into a
                            // perpendicular one for vertical flips.
                            if (isVertFlip)
                                rsl.RotateByXyPlan(Math.PI / 2);
                            return rsl;
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Draws the drag preview for the DragFitting entity. Each stored block is shifted by a
        /// translation built from the cursor and PointBase, then drawn with its stored name, scale
        /// and angle. Relies on MoveFitting or CopyFitting having stored EntCount and the indexed
        /// keys first.
        /// </summary>
        public static void DynWorldDraw(MxDrawWorldDraw pWorldDraw, MxDrawCustomEntity pCustomEntity, MxDrawPoint ptCur)
        {
            var ptBase = pCustomEntity.GetPoint("PointBase");
            MxDrawMatrix3d matTrans = new MxDrawMatrix3dClass();
            matTrans.Translation(ptCur.SumVector(ptBase));
            int len = pCustomEntity.GetLong("EntCount");
            for (int i = 0; i < len; i++)
            {
                string strName = pCustomEntity.GetString(string.Format("BlockName{0}", i));
                var ptIn = pCustomEntity.GetPoint(string.Format("BlockPoint{0}", i));
                // TransformBy moves the point returned by GetPoint. The stored value is read again
                // on every redraw, so the shift never accumulates.
                ptIn.TransformBy(matTrans);
                double dScale = pCustomEntity.GetDouble(string.Format("BlockScale{0}", i));
                double dAngle = pCustomEntity.GetDouble(string.Format("BlockAngle{0}", i));
                pWorldDraw.DrawBlockReference(ptIn.x, ptIn.y, strName, dScale, dAngle);
            }
        }
        /// <summary>
        /// Returns the first node of the pipe whose vertex, passed through ConvertToPointXY, lies
        /// within 0.01 of ptNode. Returns null when none is that close.
        /// </summary>
        static Node FindSelectedNode(Pipe pipe, MxDrawPoint ptNode)
        {
            for (int i = 0; i < pipe.nodes.Count; i++)
            {
                Node node = pipe.nodes[i];
                if (MathX.IsZero(StaticFunctions.ConvertToPointXY(node.vertex.position).DistanceTo(ptNode), 0.01))
                {
                    return node;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the Angle of the pipe direction at ptNode. At the first node this is the vector
        /// toward the next node. At any later node it is the vector from the previous node to
        /// ptNode. The matched node is found with the same 0.01 tolerance as FindSelectedNode.
        /// </summary>
        static double GetPipeSegAngle(Pipe pipe, MxDrawPoint ptNode)
        {
            double dResult = 0;
            int index = 0;
            for (index = 0; index < pipe.nodes.Count; index++)
            {
                if (MathX.IsZero(StaticFunctions.ConvertToPointXY(pipe.nodes[index].vertex.position).DistanceTo(ptNode), 0.01))
                {
                    break;
                }
            }

            if (index == 0)
            {
                MxDrawPoint ptFrom = StaticFunctions.ConvertToPointXY(pipe.nodes[index + 1].vertex.position);
                dResult = (new devDept.Geometry.Vector2D(ptFrom.x - ptNode.x, ptFrom.y - ptNode.y)).Angle;
            }
            else
            {
                MxDrawPoint ptFrom = StaticFunctions.ConvertToPointXY(pipe.nodes[index - 1].vertex.position);
                dResult = (new devDept.Geometry.Vector2D(ptNode.x - ptFrom.x, ptNode.y - ptFrom.y)).Angle;
            }
            return dResult;
        }
        /// <summary>
        /// Inserts one fitting block at ptInsert, rotated to follow the pipe, and records it as a
        /// Fitting on the node at ptNode. Returns without inserting when the polyline's pipe or the
        /// node cannot be found.
        /// </summary>
        public static void AddFitting_200521(AxMxDrawX dwgview, string blockName, MxDrawPolyline pline, MxDrawPoint ptInsert, MxDrawPoint ptNode)
        {
            MxDrawBlockTableRecord blockSpace = (dwgview.GetDatabase() as MxDrawDatabase).CurrentSpace();
            ObjectId pipeId = new ObjectId(pline.ObjectID);
            Pipe pipe = Pipes.dwgPipes.id2pipe[pipeId];
            if (pipe == null)
                return;

            Node node = FindSelectedNode(pipe, ptNode);
            if (node == null)
                return;

            // The two curve parameters set the offset sign: an insert point further along the
            // polyline than the node gets a positive offset.
            double nodeParam = 0;
            double insertParam = 0;
            pline.GetParamAtPoint(ptInsert, ref insertParam);
            pline.GetParamAtPoint(ptNode, ref nodeParam);
            double dist = StaticFunctions.ConvertToPointXY(ptInsert).DistanceTo(StaticFunctions.ConvertToPointXY(ptNode));

            // Every new fitting block uses the drawing scale from InsertFrame.GetScale.
            double dScale = InsertFrame.GetScale();
            double dAngle = 0;
            // When the insert point coincides with the node (parameters within 0.01), the block
            // takes the segment angle at that node from GetPipeSegAngle.
            if (MathX.IsEqual(nodeParam, insertParam, 0.01))
            {
                dAngle = GetPipeSegAngle(pipe, ptNode);
            }
            else
            {
                // Otherwise the method looks for a node ptCur with ptInsert between ptCur and
                // ptNode, which holds when dist1 = dist + dist2. The node itself is excluded
                // because it has dist1 = 0. dAngle stays 0 if no node matches.
                for (int i = 0; i < pipe.nodes.Count; i++)
                {
                    MxDrawPoint ptCur = StaticFunctions.ConvertToPointXY(pipe.nodes[i].vertex.position);
                    double dist1 = ptCur.DistanceTo(ptNode);
                    double dist2 = ptCur.DistanceTo(ptInsert);
                    if (MathX.IsEqual(dist1, dist + dist2, 0.01) && !MathX.IsZero(dist1, 0.01))
                    {
                        // The vector always points against the polyline's direction, so adding π
                        // gives the forward direction. Example: node (0,0), insert (3,0), ptCur
                        // (10,0): vec = (-10,0), angle π, dAngle = 2π, which means along +x.
                        devDept.Geometry.Vector2D vec = (insertParam > nodeParam) ?
                            new devDept.Geometry.Vector2D(ptNode.x - ptCur.x, ptNode.y - ptCur.y)
                            : new devDept.Geometry.Vector2D(ptCur.x - ptNode.x, ptCur.y - ptNode.y);
                        vec.Normalize();
                        dAngle = Math.PI + vec.Angle;
                        break;
                    }
                }
            }

            //这是插入的原附件块
            MxDrawBlockReference blkRef = blockSpace.InsertBlock(ptInsert.x, ptInsert.y, blockName, dScale, dAngle);
            // The Fitting record is created only if the block was actually inserted, which keeps
            // records and blocks in step.
            if (blkRef != null)
            {
                blkRef.Layer = Pipes.dwgPipes.layer["管道附件"];
                Fitting fitting = new Fitting();
                fitting.name = blockName;
                fitting.plane = new ObjectId(blkRef.ObjectID);
                // Example: node at parameter 1, insert at parameter 1.3 and 3 units away gives
                // offset +3. The same point before the node gives −3.
                fitting.offset = (insertParam > nodeParam) ? dist : -dist;
                node.fittings.Add(fitting);

                // Reducer-type and similar blocks may need a 180° turn depending on the
                // neighbouring nodes, which AdjustPipeFitting decides.
                AdjustPipeFitting(dwgview, pipe, node, fitting); 
            }
        }

        /// <summary>
        /// Moves fittings that all belong to the node of fittings[0] from around ptFrom on
        /// plineFrom to around ptTo on plineTo. Each block is placed at its original distance from
        /// ptFrom and turned to the new direction, and its record moves to a target node. Returns
        /// the source node, or null when any exception occurs.
        /// </summary>
        public static Node MoveFittingAt_200601(AxMxDrawX mxDraw, List<Fitting> fittings, MxDrawPoint ptFrom, MxDrawPolyline plineFrom, MxDrawPoint ptTo, MxDrawPolyline plineTo)
        {
            Node node;
            try
            {
                node = FindNode(fittings[0].plane);
                if (node is null)
                    return null;

                // paramFrom tells whether each fitting sat after the base point (larger parameter)
                // or before it on the source polyline.
                double paramFrom = plineFrom.GetParamAtPoint2(ptFrom);
                ObjectId toId = new ObjectId(plineTo.ObjectID);
                Pipe toPipe = Pipes.dwgPipes.id2pipe[toId];
                ObjectId fromId = new ObjectId(plineFrom.ObjectID);
                Pipe fromPipe = Pipes.dwgPipes.id2pipe[fromId];

                Node preNode = null, nextNode = null, newHeadNode = null, newTailNode = null;
                // Looks for a target vertex within 0.1 of ptTo, excluding the last vertex. preNode
                // falls back to the vertex itself at index 0, so preVector is then built from one
                // point to the same point.
                for (int i = 0; i < toPipe.nodes.Count; i++)
                {
                    if (StaticFunctions.ConvertToPointXY(toPipe.nodes[i].vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(ptTo)) < 0.1
                        && i < toPipe.nodes.Count - 1)
                    {
                        newTailNode = toPipe.nodes[i];
                        preNode = i == 0 ? toPipe.nodes[i] : toPipe.nodes[i - 1];
                        nextNode = toPipe.nodes[i + 1];
                        break;
                    }
                }

                // Snapped case: fittings after the base point go along the outgoing segment with a
                // positive offset, and those before it go back along the incoming segment with a
                // negative offset. All of them are attached to newTailNode.
                if (newTailNode != null)
                {
                    CVector3d preVector = new CVector3d(StaticFunctions.ConvertToPointXY(preNode.vertex.position), StaticFunctions.ConvertToPointXY(newTailNode.vertex.position)).Normal();
                    CVector3d nextVector = new CVector3d(StaticFunctions.ConvertToPointXY(newTailNode.vertex.position), StaticFunctions.ConvertToPointXY(nextNode.vertex.position)).Normal();
                    CPoint3d ptVec = new CPoint3d(StaticFunctions.ConvertToPointXY(ptTo));
                    CPoint3d constant = new CPoint3d(StaticFunctions.ConvertToPointXY(newTailNode.vertex.position));
                    foreach (Fitting fitting in fittings)
                    {
                        MxDrawBlockReference blkRef = mxDraw.ObjectIdToObject(fitting.plane.id) as MxDrawBlockReference;
                        FindNode(fitting.plane); // 通过附件ID查找此附件依赖的节点和原始管线
                        CVector3d oriVector = GetOriFittingVector(mxDraw, fromPipe, fitting); // 获取附件方向

                        // Distance and parameter are taken from the block's current position,
                        // before it is moved.
                        double distToOldNode = StaticFunctions.ConvertToPointXY(ptFrom).DistanceTo(StaticFunctions.ConvertToPointXY(blkRef.Position));
                        double param = plineFrom.GetParamAtPoint2(blkRef.Position);
                        
                        MxDrawPoint blkPosition = (paramFrom < param) ?
                            constant + nextVector * distToOldNode : constant - preVector * distToOldNode;
                        blkRef.Position = blkPosition;
                        fitting.offset = (paramFrom < param) ? distToOldNode : -distToOldNode;

                        // The block turns by the angle from the new segment direction to the
                        // direction it had on the source pipe, pivoting at its new position.
                        double rotate = (paramFrom < param) ?
                            nextVector.AngleToXyPlan(oriVector) : preVector.AngleToXyPlan(oriVector);
                        blkRef.Rotate(blkPosition, rotate);

                        // The record moves to the end of newTailNode's list, without a sorted
                        // insert.
                        node.fittings.Remove(fitting);
                        newTailNode.fittings.Add(fitting);

                        // Only "异径接头" blocks are re-oriented after a move, and preNode is the node
                        // given for the check.
                        if (blkRef.GetBlockName().Contains("异径接头"))
                        {
                            AdjustPipeFitting(mxDraw, toPipe, preNode, fitting);
                        }
                    }
                }
                else
                {
                    // Unsnapped case: walks the segments from the start of the pipe until ptTo
                    // lies on segment preNode–newNode, using the same distance-sum test within
                    // 0.01.
                    preNode = toPipe.nodes[0];
                    Node newNode = null;
                    for (int i = 1; i < toPipe.nodes.Count; i++)
                    {
                        newNode = toPipe.nodes[i];
                        double dist1 = StaticFunctions.ConvertToPointXY(preNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(ptTo));
                        double dist2 = StaticFunctions.ConvertToPointXY(newNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(ptTo));
                        if (MathX.IsEqual(StaticFunctions.ConvertToPointXY(preNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(newNode.vertex.position)), dist1 + dist2, 0.01))
                        {
                            nextNode = newNode;
                            break;
                        }
                        else
                        {
                            preNode = newNode;
                        }
                    }

                    CVector3d vector = new CVector3d(StaticFunctions.ConvertToPointXY(preNode.vertex.position), StaticFunctions.ConvertToPointXY(nextNode.vertex.position)).Normal();
                    CPoint3d ptVec = new CPoint3d(StaticFunctions.ConvertToPointXY(ptTo));
                    foreach (Fitting fitting in fittings)
                    {
                        MxDrawBlockReference blkRef = mxDraw.ObjectIdToObject(fitting.plane.id) as MxDrawBlockReference;
                        FindNode(fitting.plane); // 通过附件ID查找此附件依赖的节点和原始管线
                        CVector3d oriVector = GetOriFittingVector(mxDraw, fromPipe, fitting); // 获取附件方向
                        double angle = vector.AngleToXyPlan(oriVector);
                        double distToOldNode = ptFrom.DistanceTo(blkRef.Position);
                        // AngleTo between the fitting's direction from the base point and the
                        // segment direction decides the side. An angle in (π/2, 1.5π) puts the
                        // block behind ptTo, and any other angle puts it ahead.
                        double dotValue = new CVector3d(StaticFunctions.ConvertToPointXY(ptFrom), StaticFunctions.ConvertToPointXY(blkRef.Position)).Normal().AngleTo(vector, null);
                        MxDrawPoint blkPosition = (dotValue > Math.PI / 2 && dotValue < 1.5 * Math.PI) ?
                            ptVec - (vector * distToOldNode) : ptVec + (vector * distToOldNode);
                        blkRef.Position = blkPosition;
                        blkRef.Rotate(blkPosition, angle);

                        node.fittings.Remove(fitting);
                        // The record is attached to the nearer end of the segment. Example:
                        // segment (0,0)–(10,0), block moved to (6,0): distance 6 from preNode, 4
                        // from newNode, so offset −4 on newNode.
                        if (StaticFunctions.ConvertToPointXY(blkPosition).DistanceTo(StaticFunctions.ConvertToPointXY(preNode.vertex.position))
                            < StaticFunctions.ConvertToPointXY(blkPosition).DistanceTo(StaticFunctions.ConvertToPointXY(newNode.vertex.position)))
                        {
                            // IndexOf keeps the node's fittings ordered by ascending offset when
                            // inserting.
                            fitting.offset = StaticFunctions.ConvertToPointXY(blkPosition).DistanceTo(StaticFunctions.ConvertToPointXY(preNode.vertex.position));
                            int index = IndexOf(preNode, fitting.offset);
                            preNode.fittings.Insert(index, fitting);
                        }
                        else
                        {
                            fitting.offset = -StaticFunctions.ConvertToPointXY(blkPosition).DistanceTo(StaticFunctions.ConvertToPointXY(newNode.vertex.position));
                            int index = IndexOf(newNode, fitting.offset);
                            newNode.fittings.Insert(index, fitting);
                        }

                        if (blkRef.GetBlockName().Contains("异径接头"))
                        {
                            AdjustPipeFitting(mxDraw, toPipe, preNode, fitting);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                return null;
            }
            return node;
        }

        /// <summary>
        /// Copies fittings to a target point by cloning each block and creating a new Fitting
        /// record on the target pipe. The source blocks and their records are left unchanged.
        /// Placement follows the same snapped and unsnapped rules as MoveFittingAt_200601. Any
        /// exception ends the copy silently, keeping any clones made before it.
        /// </summary>
        public static void CopyFittingAt_200601(AxMxDrawX mxDraw, List<Fitting> fittings, MxDrawPoint ptFrom, MxDrawPolyline plineFrom, MxDrawPoint ptTo, MxDrawPolyline plineTo)
        {
            try
            {
                double paramFrom = plineFrom.GetParamAtPoint2(ptFrom);
                ObjectId fromId = new ObjectId(plineFrom.ObjectID);
                Pipe fromPipe = Pipes.dwgPipes.id2pipe[fromId];
                ObjectId toId = new ObjectId(plineTo.ObjectID);
                Pipe toPipe = Pipes.dwgPipes.id2pipe[toId];

                Node preNode = null, curNode = null, nextNode = null, existNode = null;
                // Same vertex snap as in the move: within 0.1 of ptTo and not the last vertex,
                // with preNode falling back to the vertex itself at the first index.
                for (int i = 0; i < toPipe.nodes.Count; i++)
                {
                    if (StaticFunctions.ConvertToPointXY(toPipe.nodes[i].vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(ptTo)) < 0.1
                        && i < toPipe.nodes.Count - 1)
                    {
                        existNode = toPipe.nodes[i];
                        preNode = i == 0 ? toPipe.nodes[i] : toPipe.nodes[i - 1];
                        nextNode = toPipe.nodes[i + 1];
                        break;
                    }
                }

                if (existNode != null)
                {
                    CPoint3d ptVec = new CPoint3d(StaticFunctions.ConvertToPointXY(ptTo));
                    CVector3d preVector = new CVector3d(StaticFunctions.ConvertToPointXY(preNode.vertex.position), StaticFunctions.ConvertToPointXY(existNode.vertex.position)).Normal();
                    CVector3d nextVector = new CVector3d(StaticFunctions.ConvertToPointXY(existNode.vertex.position), StaticFunctions.ConvertToPointXY(nextNode.vertex.position)).Normal();
                    MxDrawBlockTableRecord modelSpace = (mxDraw.GetDatabase() as MxDrawDatabase).CurrentSpace();
                    foreach (Fitting fitting in fittings)
                    {
                        MxDrawBlockReference oldBlkRef = mxDraw.ObjectIdToObject(fitting.plane.id) as MxDrawBlockReference;
                        // The clone starts as a copy of the source block and is then repositioned
                        // and rotated. oldBlkRef keeps its place.
                        MxDrawBlockReference newBlkRef = modelSpace.AddCloneEntity(oldBlkRef.ObjectID) as MxDrawBlockReference;

                        FindNode(fitting.plane); // 通过附件ID查找此附件依赖的节点和原始管线
                        CVector3d oriVector = GetOriFittingVector(mxDraw, fromPipe, fitting); // 获取附件方向
                        CPoint3d nodePoint = new CPoint3d(StaticFunctions.ConvertToPointXY(existNode.vertex.position));
                        double distToOldNode = StaticFunctions.ConvertToPointXY(ptFrom).DistanceTo(StaticFunctions.ConvertToPointXY(oldBlkRef.Position));
                        double param = plineFrom.GetParamAtPoint2(oldBlkRef.Position);

                        MxDrawPoint blkPosition = (paramFrom < param) ?
                            nodePoint + nextVector * distToOldNode : nodePoint - preVector * distToOldNode;
                        newBlkRef.Position = blkPosition;
                        //设置附件方向
                        double rotate = (paramFrom < param) ?
                            nextVector.AngleToXyPlan(oriVector) : preVector.AngleToXyPlan(oriVector);
                        newBlkRef.Rotate(blkPosition, rotate);

                        // The new record copies only the name, and gets its own offset and the
                        // clone's id as plane. Other Fitting fields keep their defaults.
                        Fitting newFitting = new Fitting();
                        newFitting.name = fitting.name;
                        newFitting.offset = (paramFrom < param) ? distToOldNode : -distToOldNode;
                        newFitting.plane = new ObjectId(newBlkRef.ObjectID);
                        existNode.fittings.Add(newFitting);

                        if (oldBlkRef.GetBlockName().Contains("异径接头"))
                        {
                            AdjustPipeFitting(mxDraw, toPipe, preNode, newFitting);
                        }
                    }
                }
                else
                {
                    // Finds the segment that contains ptTo, as in the move. Here curNode is the
                    // segment end, and it is used only for the direction vector.
                    preNode = toPipe.nodes[0];
                    for (int i = 1; i < toPipe.nodes.Count; i++)
                    {
                        nextNode = toPipe.nodes[i];
                        double dist1 = StaticFunctions.ConvertToPointXY(preNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(ptTo));
                        double dist2 = StaticFunctions.ConvertToPointXY(nextNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(ptTo));
                        if (MathX.IsEqual(StaticFunctions.ConvertToPointXY(preNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(nextNode.vertex.position)), dist1 + dist2, 0.01))
                        {
                            curNode = nextNode;
                            break;
                        }
                        else
                        {
                            preNode = nextNode;
                        }
                    }

                    CVector3d vector = new CVector3d(StaticFunctions.ConvertToPointXY(preNode.vertex.position), StaticFunctions.ConvertToPointXY(curNode.vertex.position)).Normal();
                    CPoint3d ptVec = new CPoint3d(StaticFunctions.ConvertToPointXY(ptTo));
                    MxDrawBlockTableRecord modelSpace = (mxDraw.GetDatabase() as MxDrawDatabase).CurrentSpace();

                    foreach (Fitting fitting in fittings)
                    {
                        MxDrawBlockReference oldBlkRef = mxDraw.ObjectIdToObject(fitting.plane.id) as MxDrawBlockReference;
                        MxDrawBlockReference newBlkRef = modelSpace.AddCloneEntity(oldBlkRef.ObjectID) as MxDrawBlockReference;

                        FindNode(fitting.plane); // 通过附件ID查找此附件依赖的节点和原始管线
                        CVector3d oriVector = GetOriFittingVector(mxDraw, fromPipe, fitting); // 获取附件方向
                        double angle = vector.AngleToXyPlan(oriVector);
                        double distToOldNode = StaticFunctions.ConvertToPointXY(ptFrom).DistanceTo(StaticFunctions.ConvertToPointXY(oldBlkRef.Position));
                        // Side choice as in the move: an angle between π/2 and 1.5π places the
                        // clone behind ptTo.
                        double dotValue = new CVector3d(StaticFunctions.ConvertToPointXY(ptFrom), StaticFunctions.ConvertToPointXY(oldBlkRef.Position)).Normal().AngleTo(vector, null);
                        MxDrawPoint blkPosition = (dotValue > Math.PI / 2 && dotValue < 1.5 * Math.PI) ?
                            ptVec - (vector * distToOldNode) : ptVec + (vector * distToOldNode);
                        newBlkRef.Position = blkPosition;
                        newBlkRef.Rotate(blkPosition, angle);
                        Fitting newFitting = new Fitting();
                        newFitting.name = fitting.name;
                        // Unlike the move, the copy always attaches to preNode with a positive
                        // distance, inserted in offset order through IndexOf.
                        newFitting.offset = blkPosition.DistanceTo(StaticFunctions.ConvertToPointXY(preNode.vertex.position));
                        newFitting.plane = new ObjectId(newBlkRef.ObjectID);
                        int index = IndexOf(preNode, newFitting.offset);
                        preNode.fittings.Insert(index, newFitting);

                        if (oldBlkRef.GetBlockName().Contains("异径接头"))
                        {
                            AdjustPipeFitting(mxDraw, toPipe, preNode, newFitting);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Returns the direction a fitting faced on its source pipe. An offset of zero uses the
        /// segment direction at the node's index in the given pipe. A non-zero offset uses the unit
        /// vector from the block position and the node, ordered so that both signs point the same
        /// way along the pipe.
        /// </summary>
        static CVector3d GetOriFittingVector(AxMxDrawX mxDraw, Pipe pipe, Fitting fitting)
        {
            MxDrawBlockReference blkRef = mxDraw.ObjectIdToObject(fitting.plane.id) as MxDrawBlockReference;
            Node node = FindNode(fitting.plane); // 通过附件ID查找此附件依赖的节点和原始管线
            CVector3d oriVector = new CVector3d();
            if (MathX.IsZero(fitting.offset, 0.000001))
            {
                int index = pipe.nodes.IndexOf(node);
                if (index == 0)
                {
                    oriVector.x = pipe.nodes[index + 1].vertex.position.x - node.vertex.position.x;
                    oriVector.y = pipe.nodes[index + 1].vertex.position.y - node.vertex.position.y;
                }
                else
                {
                    oriVector.x = node.vertex.position.x - pipe.nodes[index - 1].vertex.position.x;
                    oriVector.y = node.vertex.position.y - pipe.nodes[index - 1].vertex.position.y;
                }
            }
            else
            {
                // Positive offsets use node→block and negative offsets use block→node. Example:
                // node (5,0), block (2,0), offset −3 gives (1,0).
                oriVector = fitting.offset > 0 ?
                      new CVector3d(StaticFunctions.ConvertToPointXY(node.vertex.position), StaticFunctions.ConvertToPointXY(blkRef.Position)).Normal()
                    : new CVector3d(StaticFunctions.ConvertToPointXY(blkRef.Position), StaticFunctions.ConvertToPointXY(node.vertex.position)).Normal();
            }
            return oriVector;
        }
        /// <summary>
        /// Erases the fitting block and removes its record from the owning node. Returns that node
        /// so the caller can refresh its pipe. A block with no record is just erased, and null is
        /// returned.
        /// </summary>
        public static Node DeleteFittingAt(AxMxDrawX mxDraw, ObjectId fittingId)
        {
            Node node = null;
            try
            {
                node = FindNode(fittingId);
                if (node is null)
                {
                    mxDraw.Erase(fittingId.id);
                    return null;
                }
                // Removes the first record whose plane id matches. Any exception is swallowed, and
                // the node found so far is still returned.
                Fitting fitting = node.fittings.Find((Fitting f) => { return f.plane.Equals(fittingId); });
                node.fittings.Remove(fitting);

                mxDraw.Erase(fittingId.id);
            }
            catch (System.Exception ex)
            {
            }
            return node;
        }

        // 根据大小头前后的节点直径判断是否上下翻转
        public static void AdjustPipeFitting(AxMxDrawX mxDraw, Pipe pipe, Node node, Fitting fitting)
        {
            // The block is turned by π only when it sits within 0.1 of the given node, that node
            // is neither the first nor the last one, and the segments on both sides pass
            // IsParallel.
            try
            {
                MxDrawBlockReference blkRef = mxDraw.ObjectIdToObject(fitting.plane.id) as MxDrawBlockReference;
                string name = blkRef.GetBlockName();
                if (name.Contains("异径接头") || name.Contains("补偿器")|| name.Contains("竖向翻身")|| name.Contains("复式拉杆"))
                {
                    if (StaticFunctions.ConvertToPointXY(blkRef.Position).DistanceTo(StaticFunctions.ConvertToPointXY(node.vertex.position))>0.1)
                    {
                        return;
                    }

                    int index = pipe.nodes.IndexOf(node);
                    if (index <= 0 || index >= pipe.nodes.Count - 1)
                    {
                        return;
                    }
                    Node preNode = pipe.nodes[index - 1];
                    Node nextNode = pipe.nodes[index + 1];
                    if (!IsParallel(preNode.vertex.position, node.vertex.position, node.vertex.position, nextNode.vertex.position))
                    {
                        return;
                    }

                    // A "异径接头" block is turned when this node's section diameter is smaller than
                    // the previous node's, so it faces the other way on the pipe.
                    if (name.Contains("异径接头"))
                    {
                        if (node.section.diameter < preNode.section.diameter)
                        {
                            blkRef.Rotation += Math.PI;
                        }
                    }
                    else if (name.Contains("补偿器"))
                    {
                        // 根据前后管线底高对比，进行翻转
                        if (node.leftBottomLevel < preNode.rightBottomLevel)
                        {
                            blkRef.Rotation += Math.PI;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Lets the user pick block references on the fitting layer, and returns only items that
        /// are MxDrawBlockReference. Returns null when nothing is selected.
        /// </summary>
        public static List<MxDrawBlockReference> SelectFittings()
        {
            MxDrawResbuf filter = new MxDrawResbufClass();
            // The filter pairs the "INSERT" entity type with the layer value under group code 8,
            // the DXF code for layer names.
            filter.AddStringEx("INSERT", 5020);
            filter.AddStringEx(Pipes.dwgPipes.layer["管道附件"], 8);
            MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
            ss.Select(MCAD_McSelect.McSelectUserSelect, null, null, filter);
            if (ss.Count <= 0)
                return null;

            List<MxDrawBlockReference> rslt = new List<MxDrawBlockReference>();
            for (int i = 0; i < ss.Count; i++)
            {
                MxDrawBlockReference blkRef = ss.Item(i) as MxDrawBlockReference;
                if (blkRef != null)
                {
                    rslt.Add(blkRef);
                }
            }
            return rslt;
        }

        /// <summary>
        /// Precondition: blkRefSet is not empty, because the node is taken from the first block.
        /// Only blocks whose records belong to that same node are kept. The returned Fitting list
        /// and the out block list match by index.
        /// </summary>
        static List<Fitting> FilterBlockRef(List<MxDrawBlockReference> blkRefSet, out List<MxDrawBlockReference> blockRefSet)
        {
            blockRefSet = new List<MxDrawBlockReference>();
            // If the first block has no owning node, the method returns null even when other
            // selected blocks do have one.
            Node node = FindNode(new ObjectId(blkRefSet[0].ObjectID));
            if (node == null)
                return null;

            List<Fitting> fittingList = new List<Fitting>();
            foreach (MxDrawBlockReference each in blkRefSet)
            {
                ObjectId fittingId = new ObjectId(each.ObjectID);
                Fitting fitting = node.fittings.Find((Fitting f) => { return f.plane.Equals(fittingId); });
                if (fitting != null)
                {
                    fittingList.Add(fitting);
                    blockRefSet.Add(each);
                }
            }
            return fittingList;
        }

        /// <summary>
        /// Linear scan over every pipe and node in id2pipe. Returns the first node whose fittings
        /// include the given id, or null. Cost grows with the total number of fittings.
        /// </summary>
        static Node FindNode(ObjectId fittingId)
        {
            foreach (KeyValuePair<ObjectId, Pipe> idToPipe in Pipes.dwgPipes.id2pipe)
            {
                Pipe p = idToPipe.Value;
                for (int i = 0; i < p.nodes.Count; i++)
                {
                    Node node = p.nodes[i];
                    if (node.fittings.Exists((Fitting f) => { return fittingId.Equals(f.plane); }))
                    {
                        return node;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the position of the first fitting whose offset is greater than the given one, or
        /// Count when there is none. Inserting there keeps ascending order and places equal offsets
        /// after the existing ones. Example: offsets [-3, 2, 5] with offset 2 gives 2.
        /// </summary>
        static int IndexOf(Node node, double offset)
        {
            int i;
            for (i = 0; i < node.fittings.Count; i++)
            {
                if (offset < node.fittings[i].offset)
                    break;
            }
            return i;
        }
    }
}
