/*
 * Interactive commands for laying out, inserting and deleting piles along pipes on a section view.
 * Piles live in each Node's piles list as offsets measured from that node toward the next node, so
 * a segment's piles belong to its start node and are kept in ascending offset order. InsertPile,
 * InsertPileAtPoint and DeletePile first draw temporary green circles for existing piles
 * (ShowPiles, or ShowPilesEx, which maps each circle to a PileEx holding its node). Each command
 * then loops on user picks until cancelled, and every command erases the circles it drew in its
 * finally block. A point counts as on a segment when its distances to both ends sum to the segment
 * length within 0.01.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AxMxDrawXLib;
using MxDrawXLib;
using System.Windows.Forms;
using Public;

namespace RaldaVel
{
    /// <summary>
    /// 与管线剖面图的布桩编辑相关的公共函数
    /// </summary>
    public class Pile2DEditing : PlaneEditing
    {
        public Pile2DEditing(AxMxDrawX ctrl)
            : base(ctrl)
        {
        }

        #region 按基本间距批量布设桩点
        /// <summary>
        /// 批量布设桩点
        /// </summary>
        public void CreatePile()
        {
            // Holds the circles drawn for new piles. They are only markers and are erased in the
            // finally block, while the Pile objects stay in the node lists.
            List<ObjectId> tps = new List<ObjectId>();

            //显示桩间距对话框
            FormCreatePile.Instance.Show();
            try
            {
				// isAllowNone lets the user press Enter to end the loop instead of picking.
				IMxDrawUiPrEntity ipEntity = new MxDrawUiPrEntityClass();
				ipEntity.isAllowNone = true;
				ipEntity.setFilter(BuildFilter());
				ipEntity.message = "\n请选择要生成桩号的管段";

                //循环获取要布设桩点的热力管线
				while (ipEntity.go() == MCAD_McUiPrStatus.Normal)
				{
					// Picks that are not polylines, or that have no pick point, are skipped and
					// the prompt repeats.
					if (!(ipEntity.Entity() is MxDrawPolyline pline))
						continue;

					if (!(ipEntity.pickPoint() is MxDrawPoint ptInput))
						continue;

					//取得布桩表单输入的间距
					double space = 0;
					try
					{
						// Converts the form's spacing to drawing units: a spacing of 20 with
						// PlaneScale 500 gives 20*1000/500 = 40. If reading the value throws, the
						// message is shown and the command ends; finally still erases the markers
						// and hides the form.
						space = FormCreatePile.Instance.PileSpace * 1000d / PlaneScale;
					}
					catch (Exception ex)
					{
						MessageBox.Show(FormCreatePile.Instance, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					//布设桩点
					string tip;
					// A null result means the pick could not be placed on a pipe segment; tip
					// holds the reason and the user may pick again.
					IList<ObjectId> circles = AddPilesAt(mxDrawX, pline, ptInput, space, out tip);
					if (circles == null)
					{
						mxDrawX.Prompt("\n" + tip);
						continue;
					}

					tps.AddRange(circles);
				}
            }
            catch (Exception)
            {
                // Any other failure silently ends the command; the finally block still runs.
                return;
            }
            finally
            {
                // Only the marker circles are removed; the piles written into the nodes remain.
                foreach (ObjectId circleId in tps)
                {
                    mxDrawX.Erase(circleId.id);
                }

                FormCreatePile.Instance.Hide();
            }
        }
        #endregion

        #region 布设桩点
        /// <summary>
        /// 布设桩点
        /// </summary>
        public void InsertPile()
        {
            //取得所有已经显示桩点
            Dictionary<ObjectId, PileEx> pileIds = new Dictionary<ObjectId, PileEx>();
            try
            {
                // Draws circles for the piles of every registered pipe and records each circle
                // with its pile and owning node, so a picked circle can be traced back to its
                // data.
                foreach (var item in Pipes.dwgPipes.id2pipe)
                {
                    foreach (var subItem in ShowPilesEx(mxDrawX, item.Value))
                    {
                        pileIds.Add(subItem.Key, subItem.Value);
                    }
                }

                //点取基准桩号
                while (true)
                {
                    mxDrawX.MakeCurrentOcx();
					// PickCircle returns null on cancel or an empty pick, which ends the command.
					if (!(PickCircle() is MxDrawEntity ent))
					    return;

					Pipe parentPipe = null;

					//通过桩号标识进行选点
					if (ent is MxDrawCircle circle && circle.colorIndex == MCAD_COLOR.kGreen)
                    {
						//判断用户选取的桩号是否存在
						ObjectId circleId = new ObjectId(circle.ObjectID);
                        // Only circles drawn by this command are keys in pileIds; any other green
                        // circle is ignored.
                        if (!pileIds.ContainsKey(circleId))
						    continue;

                        PileEx pileEx = pileIds[circleId];
                        Node curNode = pileEx.ParentNode;

                        // Finds the polyline key of the pipe that owns the node. First throws when
                        // nothing matches, and the outer catch then ends the command.
                        ObjectId pipeId = Pipes.dwgPipes.id2pipe.First(n => n.Value == curNode.parent).Key;
						if (pipeId == null || pipeId.Equals(ObjectId.kNull))
						{
							mxDrawX.Prompt("\n未找到桩号标识所属的管线，请重新选择");
							continue;
						}
						parentPipe = Pipes.dwgPipes.id2pipe[pipeId];

                        MxDrawPolyline pl = (MxDrawPolyline)mxDrawX.ObjectIdToObject(pipeId.id);
                        if (pl == null)
						{
							mxDrawX.Prompt("\n未找到桩号标识所属的管线，请重新选择");
							continue;
						}

                        MxDrawUtility util = new MxDrawUtilityClass();
                        // The circle centre is passed as the base point. A null result (cancel)
                        // ends the whole command.
                        MxDrawPoint ptMouse = util.GetPoint(circle.Center, "\n选择桩号插入位置");
						if (ptMouse == null)
                            return;

                        MxDrawPoint ptOn = CPoint3d.WcsToUcs(pl.GetClosestPointTo2(CPoint3d.UcsToWcs(ptMouse), false));
                        ptOn = StaticFunctions.ConvertToPointXY(ptOn);
						if (ptOn == null)
						    continue;

						// The mouse point is projected onto the polyline and the new pile is
						// placed from the circle centre toward that projection, at the mouse's
						// distance from the centre. For example, centre (0,0), projection (10,0)
						// and mouse (3,4) give (5,0).
						CVector3d vec = new CVector3d(circle.Center, ptOn).Normal();
                        MxDrawPoint ptResult = new CPoint3d(circle.Center) + vec * StaticFunctions.ConvertToPointXY(ptMouse).DistanceTo(circle.Center);
                        ptResult = StaticFunctions.ConvertToPointXY(ptResult);

                        // This circle's pile offsets are measured from curNode, so the segment
                        // tested runs from curNode to the next node.
                        int curNodeIndex = parentPipe.nodes.IndexOf(curNode);
                        Node secondNode = parentPipe.nodes[curNodeIndex + 1];

                        double totalLen = StaticFunctions.ConvertToPointXY(curNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(secondNode.vertex.position));
                        double curLen = StaticFunctions.ConvertToPointXY(curNode.vertex.position).DistanceTo(ptResult);
                        double secondLen = StaticFunctions.ConvertToPointXY(secondNode.vertex.position).DistanceTo(ptResult);

                        // The point must lie on that segment. With a segment length of 100,
                        // distances 40 and 60 pass, while 40 and 61 fail.
                        if (!MathX.IsEqual(totalLen, curLen + secondLen, 0.01))
                        {
                            mxDrawX.Prompt("\n选择点与基准桩号标识不在同一管段上，请重新选择");
                            continue;
                        }

                        // InsertPileAt returns a null value when the point sits on the node or
                        // duplicates a pile; nothing is recorded and the loop goes on.
                        var ptEnt = InsertPileAt(mxDrawX, curNode, ptResult);
                        if (ptEnt.Value != null)
                            pileIds.Add(ptEnt.Key, ptEnt.Value);
                    }

                    //通过节点进行选点
                    if (ent is MxDrawBlockReference br && br.GetBlockName() == "NodeTag")
                    {
						ObjectId id = new ObjectId(br.ObjectID);
                        // Only NodeTag blocks registered as node tags give a node; any other block
                        // is skipped.
                        Node curNode = FindNodeByTag(id);
						if (curNode == null)
						    continue;

						ObjectId pipeId = Pipes.dwgPipes.id2pipe.First(n => n.Value == curNode.parent).Key;
						if (pipeId == null || pipeId.Equals(ObjectId.kNull))
						{
							mxDrawX.Prompt("\n未找到节点标识所属的管线，请重新选择");
							continue;
						}
						parentPipe = Pipes.dwgPipes.id2pipe[pipeId];

						MxDrawPolyline pl = (MxDrawPolyline)mxDrawX.ObjectIdToObject(pipeId.id);
						if (pl == null)
						{
							mxDrawX.Prompt("\n未找到节点标识所属的管线，请重新选择");
							continue;
						}

						MxDrawUtility util = new MxDrawUtilityClass();
						MxDrawPoint ptMouse = util.GetPoint(StaticFunctions.ConvertToPointXY(curNode.vertex.position), "\n选择桩号插入位置");
						if (ptMouse == null)
						{
						    // On cancel the user may place the pile at the node itself. With a
						    // preceding node, that point ends the preceding segment, so it is
						    // anchored to that node at an offset equal to the segment length. For
						    // the first node the offset is 0, and InsertPileAt rejects it.
						    if (util.GetString("\n在选择的节点处插入桩点？[是(Y)/否(N)]", "Y") == "Y")
						    {
						        ptMouse = curNode.vertex.position;
						    }
						    else
						    {
						        return;
						    }
						}
						ptMouse = StaticFunctions.ConvertToPointXY(ptMouse);

						MxDrawPoint ptOn = CPoint3d.WcsToUcs(pl.GetClosestPointTo2(CPoint3d.UcsToWcs(ptMouse), false));
						ptOn = StaticFunctions.ConvertToPointXY(ptOn);
						if (ptOn == null)
						    continue;

						CVector3d vec = new CVector3d(StaticFunctions.ConvertToPointXY(curNode.vertex.position), ptOn).Normal();
						// As in the circle branch, the result lies along the direction to the
						// projected point, at the mouse's distance from the node.
						MxDrawPoint ptResult = new CPoint3d(StaticFunctions.ConvertToPointXY(curNode.vertex.position)) + vec * ptMouse.DistanceTo(StaticFunctions.ConvertToPointXY(curNode.vertex.position));

                        #region 判断此节点的前段还是后段
                        int curNodeIndex = parentPipe.nodes.IndexOf(curNode);
						Node preNode = curNodeIndex <= 0 ? null : parentPipe.nodes[curNodeIndex - 1];
						Node nextNode = curNodeIndex >= parentPipe.nodes.Count - 1 ? null : parentPipe.nodes[curNodeIndex + 1];
						Node anchorNode = null;
						double curLength = StaticFunctions.ConvertToPointXY(curNode.vertex.position).DistanceTo(ptResult);

						// The preceding segment is tried first. A point on it is anchored to
						// preNode, because offsets are measured from a segment's start node.
						if (anchorNode == null && preNode != null)
						{
							double totalLen = StaticFunctions.ConvertToPointXY(curNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(preNode.vertex.position));
							double preLen = StaticFunctions.ConvertToPointXY(preNode.vertex.position).DistanceTo(ptResult);

							if (MathX.IsEqual(totalLen, curLength + preLen, 0.01))
							{
								anchorNode = preNode;
							}
						}

						// The following segment is tried only when the preceding one fails, and
						// then the pile is anchored to curNode.
						if (anchorNode == null && nextNode != null)
						{
							double totalLen = StaticFunctions.ConvertToPointXY(curNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(nextNode.vertex.position));
							double nextLen = StaticFunctions.ConvertToPointXY(nextNode.vertex.position).DistanceTo(ptResult);

							if (MathX.IsEqual(totalLen, curLength + nextLen, 0.01))
							{
								anchorNode = curNode;
							}
						}
						#endregion

						if (anchorNode == null)
						{
							mxDrawX.Prompt("\n选择点不在基准节点前后管段上，请重新选择");
							continue;
						}

                        var ptEnt = InsertPileAt(mxDrawX, anchorNode, ptResult);
                        if (ptEnt.Value != null)
                            pileIds.Add(ptEnt.Key, ptEnt.Value);
                    }

                    // 计算桩号
                    Program.MainForm.CreateZD(parentPipe);
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // Every circle still in the map is erased, whether the loop ended normally or
                // through an exception.
                foreach (var pileEnt in pileIds)
                {
                    mxDrawX.Erase(pileEnt.Key.id);
                }
            }
        }

        /// <summary>
        /// 布设桩点
        /// </summary>
        public void InsertPileAtPoint()
        {
            // Only circle ids are kept here; existing piles are not mapped to PileEx because this
            // command only adds.
            List<ObjectId> pileIds = new List<ObjectId>();

            try
            {
                //显示已有桩号
                foreach (var item in Pipes.dwgPipes.id2pipe)
                {
                    IList<ObjectId> cs = ShowPiles(mxDrawX, item.Value);
                    pileIds.AddRange(cs);
                }

                //点取管线基准点
                MxDrawUiPrPoint ipPoint = new MxDrawUiPrPointClass
				{
					message = "点取桩号插入点"
				};
				// Repeats until the point prompt is cancelled.
				while (ipPoint.go() == MCAD_McUiPrStatus.Normal)
                {
                    MxDrawPolyline pl = null;
                    MxDrawPoint ptResult = null;
                    MxDrawPoint ptMouse = null;

                    ptMouse = ipPoint.value();
                    if (ptMouse != null)
                    {
                        // Selects polylines inside a small polygon around the click, using
                        // BuildSelectBox and BuildFilter. The first one that is a registered pipe
                        // is used.
                        MxDrawPoints pts = BuildSelectBox(mxDrawX, ptMouse);
                        MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                        ss.SelectByPolygon(MCAD_McSelect.kWindowPoly, pts, BuildFilter());

                        for (int i = 0; i < ss.Count; i++)
                        {
                            pl = ss.Item(i) as MxDrawPolyline;

                            if (pl != null && Pipes.dwgPipes.id2pipe.ContainsKey(new ObjectId(pl.ObjectID)))
                            {
                                ptResult = CPoint3d.WcsToUcs(pl.GetClosestPointTo2(CPoint3d.UcsToWcs(ptMouse), false));
                                break;
                            }
                        }

                        // pl may still hold a polyline that is not a pipe, left from the loop.
                        // ptResult is set only when a registered pipe was found, so both are
                        // checked.
                        if (pl != null && ptResult != null)
                        {
                            // This overload finds the segment itself and stores the pile at its
                            // distance from that segment's start node.
                            ObjectId p = InsertPileAt(mxDrawX, pl, ptResult);
                            pileIds.Add(p);
                        }
                    }
                };
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                foreach (var pileEnt in pileIds)
                {
                    mxDrawX.Erase(pileEnt.id);
                }
            }
        }
        #endregion

        #region 删除桩点
        /// <summary>
        /// 删除桩点
        /// </summary>
        public void DeletePile()
        {
            //取得所有已经显示桩点
            Dictionary<ObjectId, PileEx> pileIds = new Dictionary<ObjectId, PileEx>();
            try
            {
                foreach (var item in Pipes.dwgPipes.id2pipe)
                {
                    foreach (var subItem in ShowPilesEx(mxDrawX, item.Value))
                    {
                        pileIds.Add(subItem.Key, subItem.Value);
                    }
                }

                while (true)
                {
                    MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                    // The user selection is filtered to pile circles. An empty selection ends the
                    // command.
                    ss.Select(MCAD_McSelect.mcSelectionSetUserSelect, null, null, BuildFilterOfPile());

                    if (ss.Count <= 0)
                        return;

                    List<Pipe> parentPipes = new List<Pipe>();
                    for (int i = 0; i < ss.Count; i++)
                    {
                        MxDrawCircle c = ss.Item(i) as MxDrawCircle;
                        if (c != null)
                        {
                            ObjectId id = new ObjectId(c.ObjectID);
                            if (pileIds.ContainsKey(id))
                            {
                                PileEx pileEx = pileIds[id];
                                // Removes the pile from its node and erases its dimension entity
                                // and its circle. The map entry is dropped so the finally block
                                // does not try to erase that circle again.
                                pileEx.ParentNode.piles.Remove(pileEx.ThePile);
                                mxDrawX.Erase(pileEx.ThePile.dimension.id);
                                pileIds.Remove(id);
                                mxDrawX.Erase(id.id);

                                // Pipes are collected per deleted pile; Distinct below
                                // recalculates each pipe once per selection.
                                parentPipes.Add(pileEx.ParentNode.parent);
                            }
                        }
                    }

                    //重新计算桩号
                    foreach (Pipe parentPipe in parentPipes.Distinct())
                        Program.MainForm.CreateZD(parentPipe);
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                foreach (var pileEnt in pileIds)
                {
                    mxDrawX.Erase(pileEnt.Key.id);
                }
            }
        }
        #endregion

        #region 辅助私有函数

        /// <summary>
        /// 以采集指定的点作为第一个点，按照给定间距布设桩点
        /// </summary>
        /// <param name="mxDraw">控件</param>
        /// <param name="pline">要布设桩号的管线</param>
        /// <param name="pt">采集点</param>
        /// <param name="pileSpace">间距</param>
        /// <param name="msg">消息</param>
        /// <returns>生成的桩点标识，失败时为null</returns>
        private IList<ObjectId> AddPilesAt(AxMxDrawX mxDraw, MxDrawPolyline pline, MxDrawPoint pt, double pileSpace, out string msg)
        {
            msg = string.Empty;
            List<ObjectId> circleIds = new List<ObjectId>();

            ObjectId lineId = new ObjectId(pline.ObjectID);
            // The pipe data is looked up by the polyline's ObjectId; a null entry is reported back
            // to the caller as not a pipe.
            var pipe = Pipes.dwgPipes.id2pipe[lineId];
            if (pipe == null)
            {
                msg = "所选不是管线，请重新选择";
                return null;
            }

            #region 找到选择点所在的管段
            // Walks the segments pairwise. preNode ends as the start of the first segment that
            // contains pt, and locateNode as its end.
            Node preNode = pipe.nodes[0];
            Node locateNode = null;
            Node nextNode = null;
            for (int n = 1; n < pipe.nodes.Count; n++)
            {
                nextNode = pipe.nodes[n];

                double totalLen = StaticFunctions.ConvertToPointXY(preNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(nextNode.vertex.position));
                double curDist = StaticFunctions.ConvertToPointXY(preNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(pt));
                double nextLen = StaticFunctions.ConvertToPointXY(nextNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(pt));

                if (MathX.IsEqual(totalLen, curDist + nextLen, 0.01))
                {
                    locateNode = nextNode;
                    break;
                }

                preNode = nextNode;
            }

            if (locateNode == null)
            {
                msg = "选择点不在管线上，请重新选择";
                return null;
            }
            #endregion

            // Every pile previously on this segment is replaced by the new evenly spaced set.
            preNode.piles.Clear();

            #region 计算桩点
            CPoint3d startPoint = new CPoint3d(StaticFunctions.ConvertToPointXY(preNode.vertex.position));
            CVector3d vec = new CVector3d(StaticFunctions.ConvertToPointXY(preNode.vertex.position), StaticFunctions.ConvertToPointXY(locateNode.vertex.position)).Normal();
            double lenth = StaticFunctions.ConvertToPointXY(preNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(locateNode.vertex.position));
            double curLen = 0;

            // Piles go at each multiple of pileSpace strictly below the segment length, measured
            // from the segment's start node. A length of 100 with a space of 30 gives 30, 60 and
            // 90; a length of 90 gives only 30 and 60. They are appended in ascending order.
            while ((curLen += pileSpace) < lenth)
            {
                MxDrawPoint ptResult = startPoint + vec * curLen;
                ObjectId circleId = CreateCircle(mxDraw, ptResult, MCAD_COLOR.kGreen);
                circleIds.Add(circleId);

                Pile pile = new Pile
				{
					offset = curLen
				};
				preNode.piles.Add(pile);
            }
            #endregion

            return circleIds;
        }

        private KeyValuePair<ObjectId, PileEx> InsertPileAt(AxMxDrawX mxDraw, Node parentNode, MxDrawPoint pt)
        {
            // The offset is the planar distance from the anchor node to the point, matching how
            // ShowPilesEx places circles along the segment.
            double offset = StaticFunctions.ConvertToPointXY(parentNode.vertex.position).DistanceTo(pt);
			// A point within 0.01 of the node is rejected, returning ObjectId.kNull with a null
			// PileEx.
			if (offset < 0.01)
			    return new KeyValuePair<ObjectId, PileEx>(ObjectId.kNull, null);

			#region 计算位置
			int n = 0;
			// Finds the index that keeps the piles in ascending offset order; an offset within
			// 0.01 of an existing one sets n to -1 and rejects. With offsets 10 and 30, an offset
			// of 20 is inserted at 1, 50 at 2, and 30.005 is rejected.
			for (; n < parentNode.piles.Count; n++)
			{
				if (MathX.IsEqual(offset, parentNode.piles[n].offset, 0.01))
				{
					//此桩点已存在，请重新选择
                    n = -1;
					break;
				}

				if (offset < parentNode.piles[n].offset)
					break;
			}

			if (n == -1)
			    return new KeyValuePair<ObjectId, PileEx>(ObjectId.kNull, null);
			#endregion

			// The circle is created only after both checks pass, so a rejected point leaves
			// nothing drawn.
			ObjectId circleId = CreateCircle(mxDraw, pt, MCAD_COLOR.kGreen);

			Pile pile = new Pile() { offset = offset };
			PileEx pileEx = new PileEx(pile) { ParentNode = parentNode };
			parentNode.piles.Insert(n, pile);

			return new KeyValuePair<ObjectId, PileEx>(circleId, pileEx);
        }
        /// <summary>
        /// 桩点插入
        /// </summary>
        private ObjectId InsertPileAt(AxMxDrawX mxDraw, MxDrawPolyline pline, MxDrawPoint pt)
        {
            ObjectId lineId = new ObjectId(pline.ObjectID);
            var pipe = Pipes.dwgPipes.id2pipe[lineId];

            #region 找到选择点所在的管段
            // Same segment search as AddPilesAt; preNode is the start node of the segment that
            // contains pt.
            Node preNode = pipe.nodes[0];
            Node nextNode = null;
			for (int n = 1; n < pipe.nodes.Count; n++)
			{
				nextNode = pipe.nodes[n];

				double totalLen = StaticFunctions.ConvertToPointXY(preNode.vertex.position).DistanceTo(StaticFunctions.ConvertToPointXY(nextNode.vertex.position));
				double curLen = StaticFunctions.ConvertToPointXY(preNode.vertex.position).DistanceTo(pt);
				double nextLen = StaticFunctions.ConvertToPointXY(nextNode.vertex.position).DistanceTo(pt);

				if (MathX.IsEqual(totalLen, curLen + nextLen, 0.01))
				{
					break;
				}

				preNode = nextNode;
			}
			#endregion

			ObjectId circleId = CreateCircle(mxDraw, pt, MCAD_COLOR.kGreen);

            double offset = StaticFunctions.ConvertToPointXY(preNode.vertex.position).DistanceTo(pt);
			#region 计算位置
            // Finds the ascending-order position; an offset equal to an existing one is placed
            // after it.
            int n2 = 0;
            for (; n2 < preNode.piles.Count; n2++)
            {
                if (offset < preNode.piles[n2].offset)
                    break;
            }
            #endregion

            Pile pile = new Pile() { offset = offset };
            preNode.piles.Insert(n2, pile);

            return circleId;
        }

        /// <summary>
        /// 显示桩号
        /// </summary>
        private IList<ObjectId> ShowPiles(AxMxDrawX mxDraw, Pipe pipe)
        {
            List<ObjectId> circleIds = new List<ObjectId>();
            Node pre = null;
            Node next = null;
			// Piles are drawn per segment, from its start node toward the next node. The last node
			// has no following segment and is not visited, and raw vertex positions are used here.
			for (int n = 0; n < pipe.nodes.Count - 1; n++)
			{
				pre = pipe.nodes[n];
				next = pipe.nodes[n + 1];
				if (pre.piles.Count > 0)
				{
					CPoint3d begin = new CPoint3d(pre.vertex.position);
					CVector3d vec = new CVector3d(pre.vertex.position, next.vertex.position).Normal();
					foreach (var subItem in pre.piles)
					{
						MxDrawPoint ptResult = begin + vec * subItem.offset;
						ObjectId circleId = CreateCircle(mxDraw, ptResult, MCAD_COLOR.kGreen);
						circleIds.Add(circleId);
					}
				}
			}

			return circleIds;
        }

        /// <summary>
        /// 显示桩号
        /// </summary>
        private Dictionary<ObjectId, PileEx> ShowPilesEx(AxMxDrawX mxDraw, Pipe pipe)
        {
            // Same placement as ShowPiles, but each circle is keyed to a PileEx whose ParentNode
            // is the segment's start node, so callers can edit that node's pile list.
            Dictionary<ObjectId, PileEx> circleIds = new Dictionary<ObjectId, PileEx>();
            Node pre = null;
            Node next = null;
			for (int n = 0; n < pipe.nodes.Count - 1; n++)
			{
				pre = pipe.nodes[n];
				next = pipe.nodes[n + 1];
				if (pre.piles.Count > 0)
				{
					CPoint3d begin = new CPoint3d(pre.vertex.position);
					CVector3d vec = new CVector3d(pre.vertex.position, next.vertex.position).Normal();
					foreach (var subItem in pre.piles)
					{
						MxDrawPoint ptResult = begin + vec * subItem.offset;
						ObjectId circleId = CreateCircle(mxDraw, ptResult, MCAD_COLOR.kGreen);

						PileEx pileEx = new PileEx(subItem)
						{
							ParentNode = pre
						};
						circleIds.Add(circleId, pileEx);
					}
				}
			}

			return circleIds;
        }
        #endregion

        private MxDrawEntity PickCircle()
        {
            IMxDrawResbuf filter = new MxDrawResbufClass();
            // Combines the entity type list CIRCLE,INSERT with an OR group (-4) of two layers
            // (group 8) taken from the drawing's layer map, so only pile circles and node tags can
            // be picked.
            filter.AddStringEx("CIRCLE,INSERT", 5020);
            filter.AddStringEx("<OR", -4);
            filter.AddStringEx(Pipes.dwgPipes.layer["热力管道"], 8);
            filter.AddStringEx(Pipes.dwgPipes.layer["节点标识"], 8);
            filter.AddStringEx("OR>", -4);
            MxDrawUiPrEntity ipSel = new MxDrawUiPrEntityClass
            {
                isAllowNone = true
            };
            ipSel.setFilter(filter);
            ipSel.message = "\n请选择桩号标识或节点标识";

			// Cancel or an empty pick returns null to the caller.
			if (ipSel.go() != MCAD_McUiPrStatus.Normal)
			    return null;

            return ipSel.Entity();
        }

        /// <summary>
        /// Returns the Node for a picked NodeTag block; a picked circle or any other block gives
        /// null.
        /// </summary>
        public Node PickNodeTag()
        {
            MxDrawBlockReference nodeTag = PickCircle() as MxDrawBlockReference;
            if (nodeTag != null && nodeTag.GetBlockName() == "NodeTag")
            {
                return FindNodeByTag(new ObjectId(nodeTag.ObjectID));
            }

            return null;
        }
    }

    /// <summary>
    /// Pairs a Pile with the Node whose pile list holds it, so that a selected circle can remove
    /// its pile from the right list; the pile is fixed at construction, while the node is set
    /// afterwards.
    /// </summary>
    public class PileEx
    {
        public Node ParentNode { get; set; }

        private Pile m_pile;
        public Pile ThePile
        {
            get
            {
                return m_pile;
            }
        }

        public PileEx(Pile pile)
        {
            m_pile = pile;
        }
    }
}
