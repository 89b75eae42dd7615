/*
 * Lets the user restyle a run of one pipe. After checking that node tags exist, it reads section
 * values from a PipeInfo form and has the user pick a start node and an end node on the same pipe.
 * It then validates the inputs and writes the new material and section into each node of the
 * range, shifting elevations by the change in section height. ModifyPipeData_olc keeps the form
 * from PipeInfo.getInstance open while picking and hides it afterwards, while ModifyPipeData takes
 * the values from a modal dialog before picking. Both redraw the pipe's profile drawing when one
 * exists.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AxMxDrawXLib;
using MxDrawXLib;

namespace RaldaVel
{
    public class PipeDataEditing : PlaneEditing
    {
        public PipeDataEditing(AxMxDrawX ctrl) : base(ctrl) { }

        /// <summary>
        /// Keeps the form visible while nodes are picked, so the values used are whatever the form
        /// holds once picking ends; the finally block hides it on every exit from the try,
        /// including early returns.
        /// </summary>
        public void ModifyPipeData_olc()
        {
            // PickNode resolves picked tag blocks to nodes, so the command stops here when no tags
            // exist.
            if (!NodeTag.HasNodeTag())
            {
                System.Windows.Forms.MessageBox.Show("使用此功能前，请先点击【平面绘制】中，【标识】框中的【显示】按钮，生成节点标识。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            PipeInfo pipeInfo = PipeInfo.getInstance();
            pipeInfo.Show();//把form类设为Panel后，弹出窗体就自动关闭，因此必须主动弹出、隐藏form。
            pipeInfo.HideControls(false);//此行一定要放在InitForPipeEdit前，否则InitForPipeEdit设置图块名称生效后，HideControls会导致名称赋值无效
            pipeInfo.ShowOnlySection();//此时form里的自定义控件没有加载完毕，需放在ShowOnlySection()后，确保全部控件加载完毕后再赋值。

            // Any exception in picking, lookup, conversion or updating ends the command without a
            // message, possibly after some nodes were already changed.
            try
            {
                Node snode = PickNode("\n请选择起始节点");
                if (snode == null)
                    return;
                ObjectId refPipeId = FindPipeByNode(snode);
                // A result equal to kNull ends the command; Equals is needed because kNull is one
                // shared instance and == compares references.
                if (refPipeId.Equals(ObjectId.kNull))
                    return;

                Node enode = null;
                // Repeats until the end node is distinct from the start node and shares a pipe
                // with it; cancelling the pick returns.
                while (true)
                {
                    enode = PickNode("\n请选择终止节点");
                    if (enode == null)
                        return;

                    // Nodes closer than 0.01 drawing units count as the same node.
                    if (snode.vertex.position.DistanceTo(enode.vertex.position) < 0.01)
                    {
                        System.Windows.Forms.MessageBox.Show("起始节点与终止节点不可为同一个节点", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        continue;
                    }

                    // On success refPipeId may change to a child pipe that links the two nodes.
                    if (IsOnSamePipe(snode, enode, ref refPipeId))
                        break;
                    else
                        System.Windows.Forms.MessageBox.Show("请选择与起始节点同一管线上的节点", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }

                // Stops at the first empty, unparsable or non-positive field, which shows its own
                // message, and ends the command without asking again.
                if (!IsPositive(pipeInfo, "公称直径", pipeInfo.m_cmbDn.Text.Trim()) ||
                    !IsPositive(pipeInfo, "压力", pipeInfo.m_cmbP.Text.Trim()) ||
                    !IsPositive(pipeInfo, "保温管外径", pipeInfo.m_edtDw.Text.Trim()) ||
                    !IsPositive(pipeInfo, "壁厚", pipeInfo.m_edtB.Text.Trim()) ||
                    !IsPositive(pipeInfo, "工作钢管外径", pipeInfo.m_edtDgw.Text.Trim()))
                    return;

                // Keys match by id value because ObjectId overrides Equals and GetHashCode.
                Pipe refPipe = Pipes.dwgPipes.id2pipe[refPipeId];

                int sindex = refPipe.nodes.IndexOf(snode);
                int eindex = refPipe.nodes.IndexOf(enode);
                // A node missing from the pipe's list is treated as index 0, so the range then
                // starts at the pipe's first node.
                if (sindex == -1)
                    sindex = 0;
                if (eindex == -1)
                    eindex = 0;
                // The range does not depend on pick order: picks at indices 5 and 2 give start 2
                // and end 5, and the loop updates nodes 2, 3 and 4 only, so the node at end keeps
                // its section.
                int start = sindex < eindex ? sindex : eindex;
                int end = sindex < eindex ? eindex : sindex;

                Section section = new Section();
                // Dn, Dw, Dgw and B passed IsPositive above; the block name is used as entered and
                // decides GetSectionType for the new section.
                section.name = pipeInfo.cbbBlockName.Text.Trim();
                section.diameter = Convert.ToDouble(pipeInfo.m_cmbDn.Text.Trim());
                section.dw = Convert.ToDouble(pipeInfo.m_edtDw.Text.Trim());
                section.dgw = Convert.ToDouble(pipeInfo.m_edtDgw.Text.Trim());
                section.b = Convert.ToDouble(pipeInfo.m_edtB.Text.Trim());
                section.reverse = pipeInfo.m_cmbReverse.SelectedIndex > 0;
                // hg, ha and L2 come from form fields rather than text boxes, so they skip
                // validation.
                section.hg = pipeInfo.m_hg;
                section.ha = pipeInfo.m_ha;
                section.L2 = pipeInfo.m_L2; // 夹角长度,去掉了界面中此项的编辑，L2自动根据形式和截面特征计算得来，其它地方会调用到L2，2022.12.07

                for (int i = start; i < end; i++)
                {
                    Node node = refPipe.nodes[i];
                    //首先赋值材质，以方便CalcBuryedPipeHG和IsInPipeGallery根据材质对形式做判定。
                    node.material = pipeInfo.m_cmbMaterial.Text;

                    // Height change between the old and new section, read before CopySectionData
                    // overwrites node.section. Example: old dw 0.5 and hg 0.1 with new dw 0.6 and
                    // hg 0.1 give 0.5-0.1-0.6+0.1 = -0.1.
                    double dHight = 0;
                    if (node.section.GetSectionType() == SecType.热水直埋)
                    {
                        if (section.GetSectionType() == SecType.热水直埋)
                        {
                            // When both the old and new sections are 热水直埋, half the dgw change is
                            // also subtracted: old dgw 0.3 and new dgw 0.4 turn -0.1 into -0.05.
                            dHight = node.section.dw - node.section.hg - section.dw + section.hg - ((node.section.dgw - section.dgw) / 2);
                        }
                        else
                        {
                            dHight = node.section.dw - node.section.hg - section.dw + section.hg;
                        }
                    }
                    else
                    {
                        dHight = node.section.dw - node.section.hg - section.dw + section.hg;
                    }

                    // This node's h2 and the next node's h1 move by the same amount; the first
                    // node of the range keeps its h1.
                    node.h2 += dHight;
                    //相邻数据处理(修改下一个数据节点的起点标高)
                    if (i < refPipe.nodes.Count - 1)
                    {
                        Node NextNode = refPipe.nodes[i + 1];
                        NextNode.h1 += dHight;
                    }
                    PlaneEditing.CopySectionData(section, node.section);
                }

                mxDrawX.Prompt("\n---------------------------");
                mxDrawX.Prompt("\n管线编辑完成");
                mxDrawX.Prompt("\n---------------------------");
                // Only pipes that already have an entry in pipe2ZD are redrawn.
                if (Pipes.dwgPipes.pipe2ZD.ContainsKey(refPipe))
                {
                    Program.MainForm.CreateZD(refPipe);  //更新纵断面图数据
                }
            }
            catch
            {
            }
            finally
            {
                pipeInfo.Hide();
            }
        }

        /// <summary>
        /// Collects the section values in a new modal PipeInfo before any picking, and any result
        /// other than OK ends the command with nothing picked. After that it follows the same
        /// picking, validation and range update as ModifyPipeData_olc.
        /// </summary>
        public void ModifyPipeData()
        {
            if (!NodeTag.HasNodeTag())
            {
                System.Windows.Forms.MessageBox.Show("使用此功能前，请先点击【平面绘制】中，【标识】框中的【显示】按钮，生成节点标识。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            PipeInfo pipeInfo = new PipeInfo();
            pipeInfo.HideControls(false);
            pipeInfo.InitForPipeEdit();
            if (pipeInfo.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                Node snode = PickNode("\n请选择起始节点");
                if (snode == null)
                    return;
                ObjectId refPipeId = FindPipeByNode(snode);
                if (refPipeId.Equals(ObjectId.kNull))
                    return;

                Node enode = null;
                while (true)
                {
                    enode = PickNode("\n请选择终止节点");
                    if (enode == null)
                        return;

                    if (snode.vertex.position.DistanceTo(enode.vertex.position) < 0.01)
                    {
                        System.Windows.Forms.MessageBox.Show("起始节点与终止节点不可为同一个节点", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        continue;
                    }

                    if (IsOnSamePipe(snode, enode, ref refPipeId))
                        break;
                    else
                        System.Windows.Forms.MessageBox.Show("请选择与起始节点同一管线上的节点", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }

                if (!IsPositive(pipeInfo, "公称直径", pipeInfo.m_cmbDn.Text.Trim()) ||
                    !IsPositive(pipeInfo, "压力", pipeInfo.m_cmbP.Text.Trim()) ||
                    !IsPositive(pipeInfo, "保温管外径", pipeInfo.m_edtDw.Text.Trim()) ||
                    !IsPositive(pipeInfo, "壁厚", pipeInfo.m_edtB.Text.Trim()) ||
                    !IsPositive(pipeInfo, "工作钢管外径", pipeInfo.m_edtDgw.Text.Trim()))
                    return;

                Pipe refPipe = Pipes.dwgPipes.id2pipe[refPipeId];

                int sindex = refPipe.nodes.IndexOf(snode);
                int eindex = refPipe.nodes.IndexOf(enode);
                if (sindex == -1)
                    sindex = 0;
                if (eindex == -1)
                    eindex = 0;
                int start = sindex < eindex ? sindex : eindex;
                int end = sindex < eindex ? eindex : sindex;

                Section section = new Section();
                section.name = pipeInfo.cbbBlockName.Text.Trim();
                section.diameter = Convert.ToDouble(pipeInfo.m_cmbDn.Text.Trim());
                section.dw = Convert.ToDouble(pipeInfo.m_edtDw.Text.Trim());
                section.dgw = Convert.ToDouble(pipeInfo.m_edtDgw.Text.Trim());
                section.b = Convert.ToDouble(pipeInfo.m_edtB.Text.Trim());
                section.reverse = pipeInfo.m_cmbReverse.SelectedIndex > 0;
                section.hg = pipeInfo.m_hg;
                section.ha = pipeInfo.m_ha;
                section.L2 = pipeInfo.m_L2; // 夹角长度,去掉了界面中此项的编辑，L2自动根据形式和截面特征计算得来，其它地方会调用到L2，2022.12.07

                for (int i = start; i < end; i++)
                {
                    Node node = refPipe.nodes[i];
                    //首先赋值材质，以方便CalcBuryedPipeHG和IsInPipeGallery根据材质对形式做判定。
                    node.material = pipeInfo.m_cmbMaterial.Text;

                    double dHight = 0;
                    if (node.section.GetSectionType() == SecType.热水直埋)
                    {
                        if (section.GetSectionType() == SecType.热水直埋)
                        {
                            dHight = node.section.dw - node.section.hg - section.dw + section.hg - ((node.section.dgw - section.dgw) / 2);
                        }
                        else
                        {
                            dHight = node.section.dw - node.section.hg - section.dw + section.hg;
                        }
                    }
                    else
                    {
                        dHight = node.section.dw - node.section.hg - section.dw + section.hg;
                    }

                    node.h2 += dHight;
                    //相邻数据处理(修改下一个数据节点的起点标高)
                    if (i < refPipe.nodes.Count - 1)
                    {
                        Node NextNode = refPipe.nodes[i + 1];
                        NextNode.h1 += dHight;
                    }
                    PlaneEditing.CopySectionData(section, node.section);
                }

                mxDrawX.Prompt("\n---------------------------");
                mxDrawX.Prompt("\n管线编辑完成");
                mxDrawX.Prompt("\n---------------------------");
                if (Pipes.dwgPipes.pipe2ZD.ContainsKey(refPipe))
                {
                    Program.MainForm.CreateZD(refPipe);  //更新纵断面图数据
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports whether two nodes can be edited as one run and sets refPipeId to the pipe they
        /// share. It tries the pipes found for each node first, then any child pipe of the start
        /// node equal to the end node's pipe, then any child of the end node equal to the start
        /// node's pipe. refPipeId is left unchanged when it returns false.
        /// </summary>
        private bool IsOnSamePipe(Node snode, Node enode, ref ObjectId refPipeId)
        {
            ObjectId spipeId = FindPipeByNode(snode);
            ObjectId epipeId = FindPipeByNode(enode);
            if (spipeId.Equals(epipeId))
            {
                refPipeId = spipeId;
                return true;
            }

            foreach (Pipe child in snode.children)
            {
                // Maps the child Pipe back to its id by scanning id2pipe; First throws if the
                // child is not registered, and the caller's catch then ends the command.
                ObjectId pipeId = Pipes.dwgPipes.id2pipe.First(n => n.Value == child).Key;
                if (epipeId.Equals(pipeId))
                {
                    refPipeId = pipeId;
                    return true;
                }
            }

            foreach (Pipe child in enode.children)
            {
                ObjectId pipeId = Pipes.dwgPipes.id2pipe.First(n => n.Value == child).Key;
                if (spipeId.Equals(pipeId))
                {
                    refPipeId = pipeId;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prompts until the user picks a block that maps to a node, asking again on blocks without
        /// one. It returns null when the prompt ends with any status other than Normal, such as a
        /// cancel or an empty pick allowed by isAllowNone.
        /// </summary>
        private Node PickNode(string message)
        {
            MxDrawUiPrEntity ss = new MxDrawUiPrEntity();
            ss.isAllowNone = true;
            ss.setFilter(PlaneEditing.BuildFilterOfNode());
            ss.message = message;

            while (true)
            {
                if (ss.go() == MCAD_McUiPrStatus.McUiPrStatus_Normal)
                {
                    MxDrawBlockReference blockRef = (MxDrawBlockReference)ss.Entity();
                    if (blockRef != null)
                    {
                        // FindNodeByTag resolves the picked tag block's id to its node.
                        Node node = PlaneEditing.FindNodeByTag(new ObjectId(blockRef.ObjectID));
                        if (node != null)
                            return node;
                    }
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns true only for text that parses to a value greater than zero: 1.5 passes, 0 and
        /// abc fail with the invalid-number message, and empty text fails with the empty-field
        /// message. Callers trim first, so blank text counts as empty; parsing uses the current
        /// culture.
        /// </summary>
        private bool IsPositive(System.Windows.Forms.Form parent, string label, string strValue)
        {
            if (string.IsNullOrEmpty(strValue))
            {
                string tag = string.Format("{0} 参数不能为空", label);
                MessageBox.Show(parent, tag, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            try
            {
                if (double.Parse(strValue) <= 0)
                {
                    string tag = string.Format("{0} 请输入有效数字", label);
                    MessageBox.Show(parent, tag, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                return true;
            }
            catch(Exception)
            {
                string tag = string.Format("{0} 请输入有效数字", label);
                MessageBox.Show(parent, tag, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }
    }
}
