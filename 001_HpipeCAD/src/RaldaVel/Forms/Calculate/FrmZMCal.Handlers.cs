/*
 * Event handlers for a pipeline calculation form. Each ribbon button or grid action reads shared
 * static lists (ZMnode.PipeNodes, PipeBaseTZM.PipeTQs, PipeFF.FFs, FFBase.FFBases,
 * PipeBCQZM.pipeBCQZMs and the CalZMnode lists), runs one calculation step, and refills a
 * DataGridView on its own tab, which AddControlToPage shows or brings forward. Grid rows are
 * matched back to list items by position or by a key column, so grid order and list order must
 * stay in step. Some steps depend on earlier ones: the displacement check needs the thickness
 * table and friction list filled first, and the save handlers need the editor that the report view
 * handler creates.
 */
using CJJT81;
using CalService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using devDept.Geometry;
using DevExpress.XtraTab;
using static RaldaVel.RunPipeBase;



namespace RaldaVel
{
    public partial class FrmZMCal : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 对管道节点属性的操作
        /// <summary>
        /// 管墩计算-编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditBraMenu_Click(object sender, EventArgs e)
        {
            // The dialog is built before the row check, so it exists even when no row is current,
            // but it is only shown for a valid row.
            FrmCalBracket fc = new FrmCalBracket("edit");
            int index = gridMG.Rows.IndexOf(gridMG.CurrentRow);
            if (index >= 0)
            {
                // The grid was filled from the bracket list sorted by SNum, so the row index
                // selects from the same sorted order. IndexOf then finds that bracket's position
                // in the unsorted list, so the edited result replaces the right entry. For
                // example, with SNums B, A, C stored in that order, grid row 0 is A, and braIndex
                // is 1.
                pipeBracket pn = pipeBracket.pipeBrackets.OrderBy(u => u.SNum).ToList()[index];
                int braIndex = pipeBracket.pipeBrackets.IndexOf(pn);
                fc.bra = pn;
                fc.rowid = braIndex;
                fc.SetDBOperation(dbProject);
                DialogResult rs = fc.ShowDialog();
                if (rs == DialogResult.OK)
                {
                    // The edited bracket is stored at its original position, and the grid is
                    // rebuilt so the row shows the new values in the same sorted order.
                    pipeBracket.pipeBrackets[braIndex] = fc.bra;
                    InitBraCalGrid();
                }
            }
        }
        private void DelBraMenu_Click(object sender, EventArgs e)
        {
            int index = gridMG.Rows.IndexOf(gridMG.CurrentRow);
        }
        #endregion

        #region 管墩计算
        private void barBraCal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Brings the support grid's tab forward, then rebuilds the bracket list from scratch.
            // Earlier brackets and their edits are discarded.
            AddControlToPage(TabMG);
            pipeBracket.pipeBrackets.Clear();
            // Calnode.PipeNodes is rebuilt from the current ZMnode list through TransReflection,
            // and the design pressure is copied into PipeBase. Together these give the calculation
            // side the same inputs as the drawing side.
            Calnode.PipeNodes = ZMnode.PipeNodes.Select(u => ZMnode.TransReflection<ZMnode, Calnode>(u)).ToList();
            PipeBase.SJPre = ZMRunPipeBase.PipeBase.SJPre;
            for (int i = 0; i < ZMnode.PipeNodes.Count; i++)
            {
                // Only nodes that carry a fitting named "固定支架" become brackets. Each bracket gets
                // the segment before it and the segment after it, named "prev-node" and
                // "node-next", and NodeName joins the two names with a comma.
                if (ZMnode.PipeNodes[i].fits.Any(u => u.name == "固定支架"))
                {
                    pipeBracket bra = new pipeBracket();
                    bra.SNum = ZMnode.PipeNodes[i].name;
                    bra.BCQType = 0;
                    bra.BCQs1 = GetBraPipe(i - 1, i);
                    bra.BCQs2 = GetBraPipe(i, i + 1);
                    bra.NodeName = bra.BCQs1.name + "," + bra.BCQs2.name;
                    pipeBracket.pipeBrackets.Add(bra);
                }
            }
            InitBraCalGrid();
        }

        /// <summary>
        /// 支架一侧的管段：长度、管径、管段上补偿器的刚度和有效面积、计算温度和线膨胀系数(mm/m℃)
        /// </summary>
        private PipeCalBCQ GetBraPipe(int i1, int i2)
        {
            // The indices are clamped to the list ends. At the first node, GetBraPipe(-1, 0) uses
            // node 0 for both ends, so the name is "X-X", L = 0, and no compensator is found. The
            // last node works the same way on its following side.
            ZMnode n1 = ZMnode.PipeNodes[Math.Max(i1, 0)];
            ZMnode n2 = ZMnode.PipeNodes[Math.Min(i2, ZMnode.PipeNodes.Count - 1)];
            // L is the difference in chainage between the two nodes, for example 125.0 − 80.0 =
            // 45.0. DN is taken from the first node of the pair.
            PipeCalBCQ p = new PipeCalBCQ() { name = n1.name + "-" + n2.name, DN = n1.DN, L = n2.LC - n1.LC };
            // The n1 != n2 test stops a zero-length end segment from picking up a compensator.
            // Only the first match by pipe name is used, and its Kx_G and A_G go to both the
            // supply (G) and return (H) sides.
            PipeBCQZM bcq = PipeBCQZM.pipeBCQZMs.FirstOrDefault(u => u.PipeName == n1.name && n1 != n2);
            if (bcq != null)
            {
                p.BCQName = bcq.BCQName;
                p.BCQG.Kx = p.BCQH.Kx = bcq.Kx_G;
                p.BCQG.A = p.BCQH.A = bcq.A_G;
            }
            // Both supply and return get the high temperature as working temperature, and the low
            // temperature is stored as the other reference value.
            p.GSTemp = p.HSTemp = ZMRunPipeBase.PipeBase.HTemp;
            p.XHTemp = ZMRunPipeBase.PipeBase.LTemp;
            // The coefficient is PZXS × 1000 from the thickness entry with the same DN.
            // FirstOrDefault gives 0 when no entry matches.
            p.GSPZXS = p.HSPZXS = PipeBaseTZM.PipeTQs.Where(u => u.DN == p.DN).Select(u => u.PZXS * 1000).FirstOrDefault();
            return p;
        }

        private void InitBraCalGrid()
        {
            // Sorting by SNum here must match the sort in EditBraMenu_Click, because that handler
            // turns the grid row index back into a bracket through the same order.
            gridMG.Rows.Clear();
            List<pipeBracket> pb = pipeBracket.pipeBrackets.OrderBy(u => u.SNum).ToList();
            foreach (var brac in pb)
            {
                int index = gridMG.Rows.Add();
                gridMG.Rows[index].Cells[0].Value = brac.SNum.ToString();
                gridMG.Rows[index].Cells[1].Value = brac.NodeName.ToString();
                // A negative CalType leaves the type cell blank. Zero or more indexes the
                // GlobleDefines.ST_CalType names.
                if (brac.CalType >= 0)
                {
                    gridMG.Rows[index].Cells[2].Value = GlobleDefines.ST_CalType[brac.CalType];
                }
                else
                {
                    gridMG.Rows[index].Cells[2].Value = "";
                }
            }
        }

        #endregion

        #region 补偿器计算
        private void gridBCQCal_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 9 holds the Pipes key. Supply and return rows both carry the same key, so
            // double-clicking either one opens the same compensator record. If no record matches,
            // indexing [0] throws.
            string pipes = gridBCQCal.CurrentRow.Cells[9].Value.ToString();

            PipeBCQZM pipeBCQ = PipeBCQZM.pipeBCQZMs.Where(u => u.Pipes == pipes).ToList()[0];
            FrmBCQCalZM fb = new FrmBCQCalZM(pipeBCQ);
            fb.SetDBOperation(dbProject);
            if (fb.ShowDialog() == DialogResult.OK)
            {
                PipeBCQZM bcqE = fb.BCQ_E;
                #region 刷新补偿器列表
                // After the dialog confirms, the whole grid is rebuilt from the list rather than
                // only the clicked row, because one record may take up one or two rows.
                gridBCQCal.Rows.Clear();
                foreach (var d in PipeBCQZM.pipeBCQZMs)
                {
                    int index1 = this.gridBCQCal.Rows.Add();
                    this.gridBCQCal.Rows[index1].Cells[0].Value = d.Pipes;
                    this.gridBCQCal.Rows[index1].Cells[1].Value = d.L.ToString("F2");
                    this.gridBCQCal.Rows[index1].Cells[2].Value = d.DN;
                    this.gridBCQCal.Rows[index1].Cells[3].Value = (d.detaG).ToString("F2");
                    this.gridBCQCal.Rows[index1].Cells[4].Value = d.BCQName;
                    this.gridBCQCal.Rows[index1].Cells[5].Value = d.BCQModel_G;
                    this.gridBCQCal.Rows[index1].Cells[6].Value = d.Kx_G.ToString("F2");
                    this.gridBCQCal.Rows[index1].Cells[7].Value = d.A_G.ToString();
                    this.gridBCQCal.Rows[index1].Cells[8].Value = d.Fact_G;
                    this.gridBCQCal.Rows[index1].Cells[9].Value = d.Pipes;
                    // When Medium is 0 and a return-side model is set, the record gets two rows:
                    // the first is relabelled "(供)", and a grey row labelled "(回)" shows the
                    // H-side displacement, model, stiffness, area and maker.
                    if (RunPipeBase.PipeBase.Medium == 0 && d.BCQModel_H != "")
                    {
                        this.gridBCQCal.Rows[index1].Cells[0].Value = d.Pipes + "(供)";

                        int index2 = this.gridBCQCal.Rows.Add();
                        this.gridBCQCal.Rows[index2].DefaultCellStyle.BackColor = Color.Gray;

                        this.gridBCQCal.Rows[index2].Cells[0].Value = d.Pipes + "(回)";
                        this.gridBCQCal.Rows[index2].Cells[1].Value = d.L.ToString("F2");
                        this.gridBCQCal.Rows[index2].Cells[2].Value = d.DN;
                        this.gridBCQCal.Rows[index2].Cells[3].Value = (d.detaH).ToString("F2");
                        this.gridBCQCal.Rows[index2].Cells[4].Value = d.BCQName;
                        this.gridBCQCal.Rows[index2].Cells[5].Value = d.BCQModel_H;
                        this.gridBCQCal.Rows[index2].Cells[6].Value = d.Kx_H.ToString("F2");
                        this.gridBCQCal.Rows[index2].Cells[7].Value = d.A_H.ToString();
                        this.gridBCQCal.Rows[index2].Cells[8].Value = d.Fact_H;
                        this.gridBCQCal.Rows[index2].Cells[9].Value = d.Pipes;
                    }
                }
                #endregion

            }
        }

        private void CalMenu_Click(object sender, EventArgs e)
        {

        }
        #endregion
        #region 报告文档
        private void barView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }
        /// <summary>
        /// Saves the report editor's content in Word .doc format, with the form title as the
        /// default file name. ReportsZM.richEdit must already exist, which barView_ItemClick_1
        /// ensures.
        /// </summary>
        private void barSaveReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //报表保存
            SaveFileDialog sfd = new SaveFileDialog
            {
                DefaultExt = ".doc",
                FileName = this.Text + ".doc",
                Filter = "doc文件|*.doc"
            };
            //设置文件类型    
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                ReportsZM.richEdit.SaveDocument(sfd.FileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
            }
            sfd.Dispose();
        }
        #endregion
        #region 数据库操作
        /// <summary>
        /// 添加补偿器规格型号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>


        private void barAddDataBase_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the dialog for adding compensator specifications to the project database. The
            // dialog's result is not checked.
            FrmAddBCQ fz = new FrmAddBCQ();
            fz.SetDBOperation(dbProject);
            fz.ShowDialog();
        }
        #endregion

        /// <summary>
        /// 增加计算结果窗口
        /// </summary>
        /// <param name="tab"></param>
        private void AddControlToPage(XtraTabPage tab)
        {
            try
            {
                bool isSelected = false;
                XtraTabPage xtbSelected = null;
                XtraTabControl mainTabControl = xtraTabControlMain;
                // Tabs are matched by Name, not by object. A page whose name is already in the
                // control is re-selected instead of added a second time.
                for (int i = 0; i < mainTabControl.TabPages.Count; i++)
                {
                    if (mainTabControl.TabPages[i].Name == tab.Name)
                    {
                        xtbSelected = mainTabControl.TabPages[i];
                        isSelected = true;
                        break;
                    }
                }
                if (!isSelected)
                {
                    mainTabControl.TabPages.Add(tab);
                    mainTabControl.SelectedTabPage = tab;
                }
                else
                {
                    mainTabControl.SelectedTabPage = xtbSelected;
                }
            }
            catch (Exception) { }
        }

        private void barView_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // A new editor is put into the static ReportsZM.richEdit before the report object is
            // created and WriteBaseDataReports runs. Each view therefore starts from a fresh
            // control.
            ReportsZM.richEdit = new DevExpress.XtraRichEdit.RichEditControl();
            ReportsZM report = new ReportsZM();
            report.WriteBaseDataReports();

            Control reportPage = new XtraTabPage
            {
                Name = "TabReports",
                Text = "报告",
            };
            ReportsZM.richEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            ReportsZM.richEdit.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            ReportsZM.richEdit.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            ReportsZM.richEdit.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            // The previous editor is removed from TabPage before the new one is added, so the page
            // holds exactly one editor.
            TabPage.Controls.Clear();
            TabPage.Controls.Add(ReportsZM.richEdit);
            AddControlToPage(TabPage);
        }

        /// <summary>
        /// Does the same as barSaveReport_ItemClick: saves the current static editor as a .doc
        /// file.
        /// </summary>
        private void barSaveReport_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //报表保存
            SaveFileDialog sfd = new SaveFileDialog
            {
                DefaultExt = ".doc",
                FileName = this.Text + ".doc",
                Filter = "doc文件|*.doc"     //设置文件类型   
            };
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                ReportsZM.richEdit.SaveDocument(sfd.FileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
            }
            sfd.Dispose();
        }

        /// <summary>
        /// A step function of H. H ≥ 1.6 gives 56, 1.5 ≤ H &lt; 1.6 gives 58, 1.4 ≤ H &lt; 1.5
        /// gives 60, and anything lower gives 62. For example, H = 1.55 returns 58.
        /// </summary>
        double GetW(double H)
        {
            double W = 0;
            if(H >=1.6)
            {
                W = 56;
            }
            else if(H >= 1.5)
            {
                W = 58;
            }
            else if(H >= 1.4)
            {
                W = 60;
            }
            else
            {
                W = 62;
            }
            return W;
        }

        private void gridBaseData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex > -1 && e.ColumnIndex == 11)
            {
                double rr = gridBaseData.Rows[e.RowIndex].Cells[11].Value == null ? 1.5 : 
                    Convert.ToDouble(gridBaseData.Rows[e.RowIndex].Cells[11].Value);
                string nodenum = gridBaseData.Rows[e.RowIndex].Cells[0].Value.ToString();
                // The node is found by comparing its index, as text, with column 0. Indexing [0]
                // throws if no node matches.
                ZMnode pnode = ZMnode.PipeNodes.Where(u => u.index.ToString()==nodenum).ToList()[0];
                int index = ZMnode.PipeNodes.IndexOf(pnode);
                pnode.rr = rr;
                ZMnode.PipeNodes[index] = pnode;
            }
        }

        private void gridBaseData_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing on every dirty change makes CellValueChanged fire straight away, rather
            // than only when the cell loses focus. The rr edit is then written to the node at
            // once.
            if (gridBaseData.IsCurrentCellDirty)
            {
                gridBaseData.CommitEdit(default(DataGridViewDataErrorContexts));
            }
        }

        private void FrmZMCal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled and the form is hidden, so the same instance is reused. The
            // node list is cleared, so it must be filled again before the next calculation.
            ZMnode.PipeNodes.Clear();
            e.Cancel = true;
            this.Hide();
        }

        private void gridThickCal_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 holds the DN, and the first thickness entry with that DN is edited. If none
            // matches, indexing throws.
            double DN = Convert.ToDouble(gridThickCal.CurrentRow.Cells[0].Value.ToString());
            PipeBaseTZM pt = PipeBaseTZM.PipeTQs.Where(u => u.DN == DN).ToList()[0];
            int index = PipeBaseTZM.PipeTQs.IndexOf(pt);
            FrmNodeTZM fq = new FrmNodeTZM(pt);
            fq.SetDBOperation(dbProject);
            if (fq.ShowDialog() == DialogResult.OK)
            {
                // MaxT is the largest of CYminT, JXT and JBT. For example, 3.2, 4.0 and 3.5 give
                // 4.0.
                double maxT = Math.Max(pt.CYminT, pt.JXT);
                pt.MaxT = Math.Max(maxT, pt.JBT);
                gridThickCal.CurrentRow.Cells[1].Value = pt.Do.ToString();
                gridThickCal.CurrentRow.Cells[2].Value = pt.pipekind.ToString();
                gridThickCal.CurrentRow.Cells[3].Value = pt.Mat;
                gridThickCal.CurrentRow.Cells[4].Value = pt.MaxT;
                gridThickCal.CurrentRow.Cells[5].Value = pt.t.ToString("F2");
                // The confirmed entry is written back at its list position, and the row cells are
                // updated in place instead of rebuilding the grid.
                PipeBaseTZM.PipeTQs[index] = pt;
            }
        }

        private void barFFCal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddControlToPage(TabFF);
            List<string> nodeList = new List<string>();
            // The friction grid, PipeFF.FFs and FFBase.FFBases are all emptied. Then one row and
            // one PipeFF are made for each pair of adjacent nodes, so 5 nodes give 4 segments.
            gridFF.Rows.Clear();
            PipeFF.FFs.Clear();
            FFBase.FFBases.Clear();
            for (int i = 0; i < ZMnode.PipeNodes.Count - 1; i++)
            {
                int index = gridFF.Rows.Add();
                // The segment label is "start~end". PipeName is set to the start node name, which
                // is also startNode.
                gridFF.Rows[index].Cells[0].Value = ZMnode.PipeNodes[i].name + "~" + ZMnode.PipeNodes[i + 1].name;
                gridFF.Rows[index].Cells[1].Value = ZMnode.PipeNodes[i].DN.ToString();
                dbProject.GetChannelData(ZMnode.PipeNodes[i].DN);
                gridFF.Rows[index].Cells[2].Value = ZMnode.PipeNodes[i].WHGDo.ToString();
                PipeFF pf = new PipeFF();
                pf.DN = ZMnode.PipeNodes[i].DN;
                pf.nodeNum = ZMnode.PipeNodes[i].name + "~" + ZMnode.PipeNodes[i + 1].name;
                pf.startNode = ZMnode.PipeNodes[i].name;
                // PipeFF.FFs is filled in the same order as the grid rows, and
                // gridFF_CellDoubleClick relies on that to pick an item by row index.
                pf.PipeName = pf.startNode;
                PipeFF.FFs.Add(pf);
            }
        }

        private void barMGCal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddControlToPage(TabMG);
            gridMG.Rows.Clear();
            // The support-span list is rebuilt from the nodes in CalZMnodes_ZD, taken in chainage
            // order.
            CalZMnode.CalZMnodes_ZL.Clear();
            List<CalZMnode> ZDNodePoint = CalZMnode.CalZMnodes_ZD.OrderBy(u => u.LC).ToList();
            for (int i = 0; i < ZDNodePoint.Count - 1; i++)
            {
                CalZMnode czmn1 = new CalZMnode();
                CalZMnode cNode = ZDNodePoint[i];
                List<ZMnode> pNode = ZMnode.PipeNodes.Where(u => u.name == cNode.name).ToList();
                // A grid row is added only for a node that also exists in ZMnode.PipeNodes.
                if (pNode.Count > 0)
                {     //第一个节点
                    int index = gridMG.Rows.Add();
                    if (i == ZDNodePoint.Count - 1)
                    {
                        break;
                    }
                    // If the next node also exists in PipeNodes, the row covers that pair. ZFmax
                    // is divided by 1000 and shown to two decimals, for example 12345 → "12.35".
                    // The height is taken from GetH over the two pipe nodes.
                    CalZMnode NextcNode = ZDNodePoint[i + 1];
                    List<ZMnode> nextNode = ZMnode.PipeNodes.Where(u => u.name == NextcNode.name).ToList();
                    if (nextNode.Count > 0)
                    {
                        czmn1.name = cNode.name + "-" + NextcNode.name;
                        czmn1.DN = pNode[0].DN;
                        gridMG.Rows[index].Cells[0].Value = cNode.name + "-" + NextcNode.name;
                        gridMG.Rows[index].Cells[1].Value = pNode[0].DN.ToString();
                        // The first thickness entry for the start node's DN supplies the outside
                        // diameter and wall thickness. Indexing [0] throws if no entry has that
                        // DN.
                        PipeBaseTZM pt = PipeBaseTZM.PipeTQs.Where(u => u.DN == pNode[0].DN).ToList()[0];
                        gridMG.Rows[index].Cells[2].Value = pt.Do.ToString();
                        gridMG.Rows[index].Cells[3].Value = pt.t.ToString();
                        gridMG.Rows[index].Cells[4].Value = (cNode.ZFmax / 1000).ToString("F2");
                        czmn1.ZFmax = cNode.ZFmax / 1000;
                        double H = GetH(pNode[0], nextNode[0]);
                        gridMG.Rows[index].Cells[5].Value = H.ToString("F2");
                        czmn1.h1 = H;
                        czmn1.status = cNode.status;
                        CalZMnode.CalZMnodes_ZL.Add(czmn1);
                        // Status 0 shows "不稳定", and any other value shows "稳定".
                        if (cNode.status == 0)
                        {
                            gridMG.Rows[index].Cells[6].Value = "不稳定";
                        }
                        else
                        {
                            gridMG.Rows[index].Cells[6].Value = "稳定";
                        }

                    }
                    else
                    {
                        // When the next node is not a pipe node, the span reaches forward to the
                        // next node that is one. ZFmax becomes the largest value over the nodes
                        // passed. Status becomes 0 if any node passed has status 0; otherwise it
                        // takes the latest nonzero value.
                        double ZFmax = Math.Max(cNode.ZFmax, NextcNode.ZFmax);
                        // A status of 0 wins. Statuses 1 and 0 give 0, and 1 and 2 give 2.
                        int status = cNode.status == 0 ? cNode.status : NextcNode.status;
                        for (int j = i + 2; j < ZDNodePoint.Count; j++)
                        {
                            CalZMnode cNodeJ = ZDNodePoint[j];
                            List<ZMnode> pNodeJ = ZMnode.PipeNodes.Where(u => u.name == cNodeJ.name).ToList();
                            if (pNodeJ.Count > 0)
                            {
                                czmn1.name = cNode.name + "-" + cNodeJ.name;
                                czmn1.DN = pNode[0].DN;
                                gridMG.Rows[index].Cells[0].Value = cNode.name + "-" + cNodeJ.name;
                                gridMG.Rows[index].Cells[1].Value = pNode[0].DN.ToString();
                                PipeBaseTZM pt = PipeBaseTZM.PipeTQs.Where(u => u.DN == pNode[0].DN).ToList()[0];
                                gridMG.Rows[index].Cells[2].Value = pt.Do.ToString();
                                gridMG.Rows[index].Cells[3].Value = pt.t.ToString();
                                gridMG.Rows[index].Cells[4].Value = (ZFmax / 1000).ToString("F2");
                                double H = GetH(pNode[0], pNodeJ[0]);
                                gridMG.Rows[index].Cells[5].Value = H.ToString("F2");
                                czmn1.ZFmax = ZFmax / 1000;
                                czmn1.h1 = H;
                                czmn1.status = status;
                                CalZMnode.CalZMnodes_ZL.Add(czmn1);
                                if(status == 0)
                                {
                                    gridMG.Rows[index].Cells[6].Value = "不稳定";
                                    break;
                                }
                                gridMG.Rows[index].Cells[6].Value = "稳定";
                                break;
                            }
                            // Nodes that are not pipe nodes are folded into the running maximum
                            // and status before the search moves on.
                            ZFmax = Math.Max(cNodeJ.ZFmax, ZFmax);
                            status = cNodeJ.status == 0 ? cNodeJ.status : status;
                        }
                    }
                }
            }
        }

        private void barWYCal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddControlToPage(TabWY);
            gridWY.Rows.Clear();
            FrmNodeWY fp = new FrmNodeWY();
            if (fp.ShowDialog() == DialogResult.OK)
            {
                // A node list that is empty or only spaces stops the calculation before any data
                // is reset.
                if (fp.nodestr.Trim(' ') == "")
                {
                    MessageBox.Show("请输入要选择的节点编号");
                    return;
                }
                // Full-width characters are converted to half-width first, so a list typed with
                // the full-width comma ","still splits correctly on ','.
                string[] nodearr = ToDBC(fp.nodestr).Split(',');

                // The results list and CalZMnodes are replaced before the loop, so each run shows
                // only the nodes chosen this time.
                xlpipe.Xlpipes = new List<xlpipe>();
                CalZMnodes = new List<CalZMnode>();
                foreach (Calpipe Cpipe in Calpipes)
                {
                    int flag = Cpipe.flag;
                    // Per-segment arrays have one slot per gap between nodes. For example, 4 nodes
                    // give lineSegment = 3, so DN has 4 slots and YD has 2 for the 2 interior
                    // turns.
                    int lineSegment = Cpipe.PipeNodes.Count - 1;
                    double HTemp = ZMRunPipeBase.PipeBase.HTemp;
                    double LTemp = ZMRunPipeBase.PipeBase.LTemp;
                    double SJPre = ZMRunPipeBase.PipeBase.SJPre;
                    // These checks run inside the loop for each pipe. They require the thickness
                    // table and the friction list (filled by barFFCal_ItemClick) to be non-empty.
                    if (PipeBaseTZM.PipeTQs.Count <= 0)
                    {
                        MessageBox.Show("请先计算壁厚");
                        return;
                    }
                    if (PipeFF.FFs.Count <= 0)
                    {
                        MessageBox.Show("请先计算摩檫力");
                        return;
                    }
                    double[] DN = new double[lineSegment + 1];

                    DN[0] = Cpipe.PipeNodes[0].DN;

                    double[] D_0 = new double[lineSegment];  //管道外径
                    double[] Mol_0 = new double[lineSegment];
                    double[] L_0 = new double[lineSegment];  //管壁厚度
                    double[] H_0 = new double[lineSegment];  //高差
                    double[] C_0 = new double[lineSegment];

                    double[] DFmax = new double[lineSegment];   //摩檫力
                    double[] DFmin = new double[lineSegment];   //摩檫力
                    double[] FFAnglle = new double[lineSegment];   //摩檫力
                    double[] W0 = new double[lineSegment];    //单位长度管道重力
                    double[] LC = new double[lineSegment];    //管道长度

                    double[] PZXS = new double[lineSegment];     //屈曲稳定计算系数            
                    double[] MOL = new double[lineSegment];     //屈曲稳定计算系数            

                    double[] RR = new double[lineSegment];  //管道弹性模量
                    double[] E = new double[lineSegment];    //钢材许用应力 
                    double[] YD = new double[lineSegment - 1];     //转角（正值为逆时针转角，负值为顺时针转角）
                    double[] R0_0 = new double[lineSegment];
                    double[] XL1 = new double[lineSegment - 1];

                    double[] BX_A = new double[lineSegment];    //补偿器有效截面积
                    int A_index = 0;
                    List<xlpipe> tempxlPipes = new List<xlpipe>();
                    List<string> xnames = new List<string>();
                    for (int i = 1; i < Cpipe.PipeNodes.Count; i++)
                    {
                        DN[i] = Cpipe.PipeNodes[i].DN;
                        LC[i - 1] = Cpipe.PipeNodes[i].LC - Cpipe.PipeNodes[i - 1].LC;
                        // For each node i, the pipe node with the same name is found. The node
                        // stored at position index − 2 in ZMnode.PipeNodes is paired with it for
                        // the height difference.
                        ZMnode pNode = ZMnode.PipeNodes.Where(u => u.name == Cpipe.PipeNodes[i].name).ToList()[0];
                        ZMnode eNode = ZMnode.PipeNodes[pNode.index - 2];
                        H_0[i - 1] = GetH(eNode, pNode);
                        // Friction, FFBase values and thickness data are all looked up by DN. Each
                        // lookup throws if the DN has no entry.
                        PipeFF pfmax = PipeFF.FFs.Where(u => u.DN == Cpipe.PipeNodes[i].DN).ToList()[0];
                        DFmax[i - 1] = pfmax.dFmax;
                        DFmin[i - 1] = pfmax.dFmin;

                        FFBase pffb = FFBase.FFBases.Where(u => u.DN == Cpipe.PipeNodes[i].DN).ToList()[0];
                        MOL[i - 1] = pffb.BWCQ;
                        W0[i - 1] = pNode.WHGDo;
                        RR[i - 1] = pffb.rho;
                        PipeBaseTZM pt = PipeBaseTZM.PipeTQs.Where(u => u.DN == Cpipe.PipeNodes[i].DN).ToList()[0];
                        D_0[i - 1] = pt.Do;  //管道外径
                        L_0[i - 1] = pt.t;  //管壁厚度
                        PZXS[i - 1] = pt.PZXS;
                        Mol_0[i - 1] = pt.Mol;
                        R0_0[i - 1] = 0.3;
                        C_0[i - 1] = pffb.C;
                        FFAnglle[i - 1] = pffb.FFAngle;
                        // E is 245 for material "20#" and 235 for "Q235B". Any other material
                        // leaves 0.
                        if (pt.Mat == "20#")
                        {
                            E[i - 1] = 245;
                        }
                        else if (pt.Mat == "Q235B")
                        {
                            E[i - 1] = 235;
                        }

                        //检查节点
                        for (int j = 0; j < nodearr.Length; j++)
                        {
                            string nodeNum = nodearr[j];
                            List<ZMnode> pnode = ZMnode.PipeNodes.Where(u => u.name == nodeNum).ToList();
                            // A chosen node belongs to segment i when its chainage lies between
                            // the chainages of nodes i−1 and i, ends included. A node exactly on a
                            // boundary matches the earlier segment first, and xnames keeps it from
                            // being added again.
                            if (pnode.Count > 0 && pnode[0].LC <= Cpipe.PipeNodes[i].LC && Cpipe.PipeNodes[i - 1].LC <= pnode[0].LC)
                            {
                                if (!xnames.Contains(pnode[0].name))
                                {
                                    xlpipe xlP = new xlpipe();

                                    xlP.xName = pnode[0].name;
                                    // iL is the 1-based segment number, and xL is the distance
                                    // from that segment's start node. For example, chainage 130 on
                                    // a segment from 100 gives xL = 30.
                                    xlP.iL = i;
                                    xlP.xL = pnode[0].LC - Cpipe.PipeNodes[i - 1].LC;
                                    xlP.LC = pnode[0].LC;
                                    tempxlPipes.Add(xlP);
                                    xnames.Add(xlP.xName);
                                }

                            }
                        }
                        //计算转角
                        if (i <= Cpipe.PipeNodes.Count - 2)
                        {
                            MxDrawXLib.MxDrawPoint po1 = Cpipe.PipeNodes[i - 1].position;
                            MxDrawXLib.MxDrawPoint po2 = Cpipe.PipeNodes[i].position;
                            MxDrawXLib.MxDrawPoint po3 = Cpipe.PipeNodes[i + 1].position;
                            Point3D pot1 = new Point3D(po1.x, po1.y, po1.z);
                            Point3D pot2 = new Point3D(po2.x, po2.y, po2.z);
                            Point3D pot3 = new Point3D(po3.x, po3.y, po3.z);
                            Vector3D Vert_1 = new Vector3D(pot1, pot2);
                            Vector3D Vert_2 = new Vector3D(pot2, pot3);
                            Vert_1.Normalize();
                            Vert_2.Normalize();
                            // z0 is the Z part of the cross product of the two unit vectors, so
                            // its sign gives the turn direction in the XY plane. Directions (1,0)
                            // then (0,1) give z0 = 1 and +90°. Directions (1,0) then (0,−1) give
                            // z0 = −1 and −90°.
                            double z0 = Vert_1.X * Vert_2.Y - Vert_1.Y * Vert_2.X;
                            // AngleBetween returns radians, which are converted here to degrees.
                            double yd0 = Vector3D.AngleBetween(Vert_1, Vert_2) * 180 / Math.PI;
                            if (z0 < 0)
                            {
                                yd0 = -yd0;
                            }
                            YD[i - 1] = yd0;
                            XL1[i - 1] = Cpipe.PipeNodes[i].rr;
                        }

                        // Compensator areas are packed into BX_A one after another in node order,
                        // and A_index counts the nodes that have a compensator.
                        List<PipeBCQZM> pbcq = PipeBCQZM.pipeBCQZMs.Where(u => u.nodeNum == Cpipe.PipeNodes[i].name).ToList();
                        if (pbcq.Count > 0)
                        {
                            BX_A[A_index] = pbcq[0].A_G;
                            A_index += 1;
                        }
                    }
                    double[] LCDX = new double[lineSegment];   //计算长度的确定
                    double[] deta = new double[lineSegment];   //自然补偿长度
                    int[] lxl = new int[lineSegment];     //检查点所在管线
                    double[] xzb = new double[lineSegment];   //检查点所在管线起点的距离
                    int[] xx = new int[lineSegment];     //检查点判定标志
                    // Each checkpoint's segment (made 0-based by subtracting 1) and offset are
                    // passed to GetDeltald on the model with the same position as this pipe in
                    // Calpipes. The result × 1000 is stored in ddL.
                    if (tempxlPipes.Count > 0)
                    {
                        int n = tempxlPipes.Count;
                        int[] X1 = new int[n];
                        double[] X2 = new double[n];
                        double[] NNN = new double[n];
                        for (int j = 0; j < tempxlPipes.Count; j++)
                        {
                            X1[j] = tempxlPipes[j].iL;
                            X2[j] = tempxlPipes[j].xL;
                        }
                        for (int n1 = 0; n1 < NNN.Length; n1++)
                        {
                            NNN[n1] = models[Calpipes.IndexOf(Cpipe)].GetDeltald(X1[n1] - 1, X2[n1]);
                        }
                        for (int n2 = 0; n2 < NNN.Length; n2++)
                        {
                            tempxlPipes[n2].ddL = NNN[n2] * 1000;
                        }
                        xlpipe.Xlpipes.AddRange(tempxlPipes);
                    }
                }
                // Checkpoints from all pipes are listed by chainage. The displacement column shows
                // |ddL| to two decimals.
                foreach (var xlp in xlpipe.Xlpipes.OrderBy(u => u.LC).ToList())
                {
                    int index = gridWY.Rows.Add();
                    gridWY.Rows[index].Cells[0].Value = xlp.xName.ToString();
                    gridWY.Rows[index].Cells[1].Value = xlp.LC.ToString("F2");
                    gridWY.Rows[index].Cells[2].Value = Math.Abs(xlp.ddL).ToString("F2");
                }
            }
        }
        //转换DBC
        public static string ToDBC(string input)
        {
            // Converts full-width characters to half-width. The ideographic space U+3000 (12288)
            // becomes an ordinary space. U+FF01–U+FF5E (65281–65374) move down by 65248 to ASCII
            // 33–126, so "," (65292) becomes ',' (44).
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; ++i)
            {
                if (c[i] == 12288) //全为半角符号
                {
                    c[i] = (char)32;
                    continue;
                }
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        private void gridFF_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            double DN = Convert.ToDouble(gridFF.CurrentRow.Cells[1].Value.ToString());
            // The PipeFF is picked by the row's position, which assumes the grid and PipeFF.FFs
            // are still in the order barFFCal_ItemClick built them. The DN read from column 1 is
            // not used to pick the item.
            PipeFF pt = PipeFF.FFs[gridFF.CurrentRow.Index];
            int index = PipeFF.FFs.IndexOf(pt);
            FrmPipeFF fq = new FrmPipeFF(pt);
            fq.SetDBOperation(dbProject);
            // CalFF runs only when the dialog is confirmed, and it gets the item together with its
            // list index.
            if (fq.ShowDialog() == DialogResult.OK) CalFF(pt, index);
        }

        void removeDate()
        {
            // Clears the thickness and friction lists, replaces the pipe and calculation-node
            // lists, and empties five result grids. Later steps that need this data will then stop
            // at their own checks or lookups.
            PipeBaseTZM.PipeTQs.Clear();
            PipeFF.FFs.Clear();
            Calpipes = new List<Calpipe>();
            CalZMnodes = new List<CalZMnode>();
            gridThickCal.Rows.Clear();
            gridFF.Rows.Clear();
            gridZD.Rows.Clear();
            gridMG.Rows.Clear();
            gridWT.Rows.Clear();
        }
    }
}
