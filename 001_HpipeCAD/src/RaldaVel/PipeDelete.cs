/*
 * Removes pipes from the drawing together with what hangs on them. The user picks polylines in a
 * loop, and each pick is mapped through the shared Pipes.dwgPipes registry to its Pipe. Support
 * entities recorded in pipe2ZD are erased, then the private DeletePipe walks the pipe's branch,
 * nodes and child pipes recursively, erasing each stored drawing handle before dropping the pipe
 * from the registry's pipes list and id2pipe map. DoDelPipe runs the same teardown for a Pipe
 * given in code, with no prompts. DeleteObject skips null and kNull handles and the list helpers
 * skip null or empty lists, so nodes with only some annotations can be torn down without checks at
 * each call site.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MxDrawXLib;
using AxMxDrawXLib;


namespace RaldaVel
{
    public class PipeDelete
    {
        #region 创建删除管线的对象
        //CAD控件
        private AxMxDrawX mxDrawX;

        /// <summary>
        /// Keeps the control whose drawing all deletions act on.
        /// </summary>
        public PipeDelete(AxMxDrawX ctrl)
        {
            mxDrawX = ctrl;
        }
        #endregion

        #region  删除管线主过程
        //删除dwg中选中的管线
        public void DeletePipe()
        {
            try
            {
                // The prompt is filtered by PlaneEditing.BuildFilter, and isAllowNone lets the
                // user finish without picking; the loop below ends as soon as go() returns
                // anything other than mcOk.
                MxDrawUiPrEntity m_entSel = new MxDrawUiPrEntityClass();
                m_entSel.isAllowNone = true;
                m_entSel.setFilter(PlaneEditing.BuildFilter());
                m_entSel.message = "\n请选择需要删除的管线";
                MxDrawPolyline plineEnt = null;
                //循环选取管线
                while (m_entSel.go() == MCAD_McUiPrStatus.mcOk)
                {
                    // Picks that are not polylines are ignored and the prompt repeats.
                    plineEnt = m_entSel.Entity() as MxDrawPolyline;
                    if (plineEnt != null)
                    {
                        //获取并关联数据
                        ObjectId pline_id = new ObjectId(plineEnt.ObjectID);
                        // The picked polyline's ObjectID is used as the id2pipe key. The lookup
                        // sits inside the try, so an exception here or anywhere later shows the
                        // failure box and ends the whole selection loop, not just this pick.
                        Pipe pipe = Pipes.dwgPipes.id2pipe[pline_id];
                        //弹出警示窗口
                        if (MessageBox.Show("确认删除选中的管线？", "删除管线", MessageBoxButtons.YesNo) == DialogResult.No)
                            continue;
                        //删除管线 
                        if (Pipes.dwgPipes.pipe2ZD.ContainsKey(pipe))//如果是支吊架管线，需要先删除支吊架 
                        {
                            // Supports of the pipe itself and of every child pipe on its nodes are
                            // erased before the drawing teardown, because DeletePipe does not
                            // consult pipe2ZD.
                            Pipes.dwgPipes.pipe2ZD[pipe].Erase();
                        }
                        foreach (Node n in pipe.nodes)
                        {
                            if (n.children != null)
                            {
                                foreach (Pipe child in n.children)
                                {
                                    if (Pipes.dwgPipes.pipe2ZD.ContainsKey(child))//如果是支吊架管线，需要首先删除对应的支吊架
                                    {
                                        Pipes.dwgPipes.pipe2ZD[child].Erase();
                                    }
                                }
                            }
                        }
                        // Recursive teardown. Afterwards the pipe is gone from the registry, but
                        // the Pipe object is still held here for the parent and support cleanup
                        // that follows.
                        DeletePipe(mxDrawX, pipe);
                        //删除射频管的情况
                        if (pipe.connect != null && pipe.connect.children != null)
                        {
                            // A pipe attached to another node through connect is removed from that
                            // node's children, so a later teardown of that node does not recurse
                            // into it again.
                            pipe.connect.children.Remove(pipe);//先剔除
                        }
                        if (Pipes.dwgPipes.pipe2ZD.ContainsKey(pipe))//如果是支吊架管线，需要首先删除对应的支吊架
                        {
                            Pipes.dwgPipes.pipe2ZD[pipe].Erase();
                        }
                    }
                }
            }

            catch (Exception)
            {
                MessageBox.Show("删除管线失败", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Same teardown as one confirmed pick, but for a Pipe passed in. There is no confirmation,
        /// and supports of child pipes are not erased; only the pipe's own pipe2ZD entry, if
        /// present, is erased after the drawing teardown.
        /// </summary>
        public void DoDelPipe(Pipe pipe)
        {
            DeletePipe(mxDrawX, pipe);
            //删除射频管的情况
            if (pipe.connect != null && pipe.connect.children != null)
            {
                pipe.connect.children.Remove(pipe);//先剔除
            }
            if (Pipes.dwgPipes.pipe2ZD.ContainsKey(pipe))//如果是支吊架管线，需要首先删除对应的支吊架
            {
                Pipes.dwgPipes.pipe2ZD[pipe].Erase();
            }
        }
        #endregion

        #region 删除管线的一系列子模块
        //dwg删除图形
        public static void DeleteObject(AxMxDrawX mxDraw, ObjectId objId)
        {
            // A null reference or the kNull sentinel means the entity was never created, so
            // nothing is erased.
            if (objId == null || objId.Equals(ObjectId.kNull)) return;
            mxDraw.Erase(objId.id);
        }
        public static void DeleteListObject(AxMxDrawX mxDraw, IEnumerable<ObjectId> objIds)
        {
            if (objIds == null || objIds.Count() <= 0)
                return;
            foreach (var objId in objIds)
                PipeDelete.DeleteObject(mxDraw, objId);
        }

        //删除管线
        private void DeletePipe(AxMxDrawX mxDraw, Pipe pipe)
        {
            // Order: branch graphics first, then each node (which recurses into its child pipes
            // before erasing its own annotations), then the polylines listed in horizonal, and
            // finally the registry entries.
            DeleteBranch(mxDraw, pipe.branch);
            foreach (var node in pipe.nodes)
                DeleteNode(mxDraw, node);
            foreach (var objId in pipe.horizonal)
                mxDraw.Erase(objId.id);

            //删除数据
            Pipes.dwgPipes.pipes.Remove(pipe);
            // Reverse lookup that scans id2pipe for the first key mapped to this pipe. When none
            // matches, the key is null and nothing is erased or removed.
            var horizonal = Pipes.dwgPipes.id2pipe.FirstOrDefault(n => n.Value == pipe).Key;
            if (horizonal != null)
            {
                mxDraw.Erase(horizonal.id);
                Pipes.dwgPipes.id2pipe.Remove(horizonal);
            }
        }

        //删除支管段
        private void DeleteBranch(AxMxDrawX mxDraw, Branch branch)
        {
            // A pipe without a branch passes null here and is skipped.
            if (branch == null) return;
            DeleteObject(mxDraw, branch.position);  //支管段插入点框
            DeleteListObject(mxDraw, branch.segments);  //支管段线段
        }

        //删除节点中图形
        private void DeleteNode(AxMxDrawX mxDraw, Node node)
        {
            // Null nodes are skipped. Each child pipe is torn down fully, including its own nodes
            // and their children, before this node's own entities go.
            if (node == null) return;
            //删除余下的管线
            foreach (var child in node.children)
                DeletePipe(mxDraw, child);
            //删除节点本身
            DeleteSingleNode(mxDraw, node);
        }

        /// <summary>
        /// Erases every annotation and attachment handle a node can carry. Each helper tolerates
        /// null or kNull values, so a node missing any of them is handled.
        /// </summary>
        public static void DeleteSingleNode(AxMxDrawX mxDraw, Node node)
        {
            //单节点文字类
            DeleteObject(mxDraw, node.tag);             //节点序号标注
            DeleteObject(mxDraw, node.lengthTag);       //管长标注
            DeleteObject(mxDraw, node.angleTag);        //折角标注
            //配管尺寸标注类
            DeleteObject(mxDraw, node.dimension);       //管径尺寸标注
            DeleteObject(mxDraw, node.dimangular);      //角度尺寸标注
            //附属说明符号类
            DeleteObject(mxDraw, node.label1);          //支吊架框
            DeleteObject(mxDraw, node.label2);          //横管号标识
            DeleteListObject(mxDraw, node.symbol);      //坡度符号
            DeleteListObject(mxDraw, node.pipedim);     //标高标注
            //一次支撑类
            DeletePile(mxDraw, node.pile);              //一次支撑
            DeletePiles(mxDraw, node.piles);            //多个一次支撑
            DeleteFittings(mxDraw, node.fittings);      //附件
            DeleteCheckRooms(mxDraw, node.checkrooms);  //阀室
        }

        /// <summary>
        /// Only the pile's name mark is erased; the Pile object itself stays on the node.
        /// </summary>
        private static void DeletePile(AxMxDrawX mxDraw, Pile pile)
        {
            if (pile == null) return;
            DeleteObject(mxDraw, pile.dimension);   //支吊架名称标记
        }

        private static void DeletePiles(AxMxDrawX mxDraw, List<Pile> piles)
        {
            if (piles == null || piles.Count <= 0)
                return;
            foreach (var pile in piles)
                DeletePile(mxDraw, pile);
        }

        private static void DeleteFitting(AxMxDrawX mxDraw, Fitting fitting)
        {
            if (fitting == null) return;
            // Only the fitting's plane entity is erased.
            DeleteObject(mxDraw, fitting.plane);
            return;
        }

        private static void DeleteFittings(AxMxDrawX mxDraw, List<Fitting> fittings)
        {
            if (fittings == null || fittings.Count <= 0)
                return;
            foreach (var fitting in fittings)
                DeleteFitting(mxDraw, fitting);
            return;
        }

        private static void DeleteCheckRoom(AxMxDrawX mxDraw, CheckRoom checkRoom)
        {
            if (checkRoom == null) return;
            // Only the check room's entity handle is erased.
            DeleteObject(mxDraw, checkRoom.entity);
            return;
        }

        private static void DeleteCheckRooms(AxMxDrawX mxDraw, List<CheckRoom> checkRooms)
        {
            if (checkRooms == null || checkRooms.Count <= 0)
                return;
            foreach (var checkRoom in checkRooms)
                DeleteCheckRoom(mxDraw, checkRoom);
            return;
        }
        #endregion
    }
}
