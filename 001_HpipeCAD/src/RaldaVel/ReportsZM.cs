/*
 * Builds a calculation report inside the static RichEditControl. It first appends a cover document
 * from the startup folder and a page break. It then writes numbered level-1 sections, each
 * followed by a table filled from static result collections: nodes, parameters, wall thickness,
 * ZD, ZL, WT, displacement and compensators. Headings go through AppendLevel1, which needs the
 * command fields that WriteBaseDataReports creates first. Each table is inserted at the selection
 * end, which AppendBoldText has just moved past the heading. Finally, if the text "目录" is found,
 * it is styled and a table of contents is inserted after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit.Commands;


using MxDrawXLib;
using AxMxDrawXLib;
using FEMSolverLinker;
using System.Windows.Forms;
using FEAModel;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.Utils;

namespace RaldaVel
{
    public class ReportsZM
    {
        /// <summary>
        /// This is shared by every instance and used directly by InsertText, InsertCenterText,
        /// AppendCenterText and AppendBoldText, so it must be assigned before WriteBaseDataReports
        /// runs.
        /// </summary>
        public static RichEditControl richEdit;

        /// <summary>
        /// These three commands act on richEdit and are only created inside WriteBaseDataReports,
        /// so AppendLevel1 and AppendLevel2 need that method to have run first.
        /// </summary>
        [NonSerialized] private SetParagraphBodyTextLevelCommand cmd;
        [NonSerialized] private SetParagraphHeading1LevelCommand cmd1;
        [NonSerialized] private SetParagraphHeading2LevelCommand cmd2;

        public void WriteBaseDataReports()
        {
            //================================添加报告封面===============
            string strFileName = Application.StartupPath + "\\报告封面.doc";
            // Adds the cover file's content to the end of the document. DoEvents then lets the UI
            // handle pending messages before the report text follows.
            richEdit.Document.AppendDocumentContent(strFileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
            Application.DoEvents();

            //===============================插入新页
            new InsertPageBreakCommand(richEdit).Execute();

            cmd = new SetParagraphBodyTextLevelCommand(richEdit);
            cmd1 = new SetParagraphHeading1LevelCommand(richEdit);
            cmd2 = new SetParagraphHeading2LevelCommand(richEdit);

            //=========================开始写报告======================
            //=========================节点信息
            int charnum = 1;
            // The post-increment numbers sections 1, 2, 3 and so on, so this first heading reads
            // "1 节点信息" and the next one gets 2.
            string headstr = string.Format("{0} {1}", charnum++, "节点信息");
            AppendLevel1(headstr);

            Table tableIns = null;
            // There is one header row plus one row per node: with 3 nodes the table has 4 rows and
            // 10 columns, and data rows start at index 1.
            tableIns = richEdit.Document.InsertTable(richEdit.Document.Selection.End, ZMnode.PipeNodes.Count + 1, 10, AutoFitBehaviorType.FixedColumnWidth);
            // Each BeginUpdate is paired with an EndUpdate after its table is filled, so the cell
            // edits are batched.
            tableIns.BeginUpdate();
            InsertText(tableIns[0, 0], "节点");
            InsertText(tableIns[0, 1], "公称直径");
            InsertText(tableIns[0, 2], "保温外径(mm)");
            InsertText(tableIns[0, 3], "里程(m)");
            InsertText(tableIns[0, 4], "平面夹角(°)");
            InsertText(tableIns[0, 5], "管道坡度差");
            InsertText(tableIns[0, 6], "竖向高差");
            InsertText(tableIns[0, 7], "节点设备");
            InsertText(tableIns[0, 8], "竖向管道设备");
            InsertText(tableIns[0, 9], "曲率半径倍数");

            for (int i = 0; i < ZMnode.PipeNodes.Count; i++)
            {
                InsertText(tableIns[i + 1, 0], ZMnode.PipeNodes[i].name);
                InsertText(tableIns[i + 1, 1], ZMnode.PipeNodes[i].DN.ToString());
                InsertText(tableIns[i + 1, 2], ZMnode.PipeNodes[i].WHGDo.ToString());
                // "F2" gives two decimals, so 12.346 is written as "12.35".
                InsertText(tableIns[i + 1, 3], ZMnode.PipeNodes[i].LC.ToString("F2"));
                
                // A negative angle leaves the cell blank, as in the bend table below.
                if (ZMnode.PipeNodes[i].angle >= 0)
                {
                    InsertText(tableIns[i + 1, 4], ZMnode.PipeNodes[i].angle.ToString("F2"));
                }

                // Columns 5 and 8 are written as empty text, so those cells stay blank.
                InsertText(tableIns[i + 1, 5], "");
                InsertText(tableIns[i + 1, 6], ZMnode.PipeNodes[i].HoriZ.ToString("F2"));

                // Fitting names are joined with commas and the trailing comma is trimmed: fittings
                // A and B give "A,B,", which becomes "A,B". A node with no fittings gives an empty
                // cell.
                string strFitting = "";
                foreach (Calfittings fit in ZMnode.PipeNodes[i].fits)
                {
                    strFitting += fit.name + ",";
                }
                strFitting = strFitting.TrimEnd(',');

                InsertText(tableIns[i + 1, 7], strFitting);
                InsertText(tableIns[i + 1, 8], "");
                InsertText(tableIns[i + 1, 9], ZMnode.PipeNodes[i].rr.ToString());
            }
            tableIns.EndUpdate();

            //===================插入计算参数
            headstr = string.Format("{0} {1}", charnum++, "计算参数");
            AppendLevel1(headstr);

            // This is a fixed 4×2 table with labels in column 0 and values from
            // ZMRunPipeBase.PipeBase in column 1.
            tableIns = richEdit.Document.InsertTable(richEdit.Document.Selection.End, 4, 2, AutoFitBehaviorType.FixedColumnWidth);
            tableIns.BeginUpdate();
            InsertText(tableIns[0, 0], "最高循环温度(℃)");
            InsertText(tableIns[1, 0], "最低循环温度(℃)");
            InsertText(tableIns[2, 0], "安装温度(℃)");
            InsertText(tableIns[3, 0], "计算压力");

            InsertText(tableIns[0, 1], ZMRunPipeBase.PipeBase.HTemp.ToString());
            InsertText(tableIns[1, 1], ZMRunPipeBase.PipeBase.LTemp.ToString());
            InsertText(tableIns[2, 1], ZMRunPipeBase.PipeBase.AZTemp.ToString());
            InsertText(tableIns[3, 1], ZMRunPipeBase.PipeBase.SJPre.ToString());
            tableIns.EndUpdate();

            //===================插入壁厚选取
            headstr = string.Format("{0} {1}", charnum++, "管道壁厚选取结果");
            AppendLevel1(headstr);

            // There is one header row plus one row per PipeTQs entry, across six columns.
            tableIns = richEdit.Document.InsertTable(richEdit.Document.Selection.End, PipeBaseTZM.PipeTQs.Count + 1, 6, AutoFitBehaviorType.FixedColumnWidth);
            tableIns.BeginUpdate();
            InsertText(tableIns[0, 0], "公称直径");
            InsertText(tableIns[0, 1], "管道外径");
            InsertText(tableIns[0, 2], "管道种类");
            InsertText(tableIns[0, 3], "管道材质");
            InsertText(tableIns[0, 4], "计算最小壁厚(mm)");
            InsertText(tableIns[0, 5], "公称壁厚(mm)");

            for (int i = 0; i < PipeBaseTZM.PipeTQs.Count; i++)
            {
                InsertText(tableIns[i + 1, 0], PipeBaseTZM.PipeTQs[i].DN.ToString());
                InsertText(tableIns[i + 1, 1], PipeBaseTZM.PipeTQs[i].Do.ToString());
                InsertText(tableIns[i + 1, 2], PipeBaseTZM.PipeTQs[i].pipekind);
                InsertText(tableIns[i + 1, 3], PipeBaseTZM.PipeTQs[i].Mat);
                InsertText(tableIns[i + 1, 4], PipeBaseTZM.PipeTQs[i].MaxT.ToString("F2"));
                InsertText(tableIns[i + 1, 5], PipeBaseTZM.PipeTQs[i].t.ToString());
            }
            tableIns.EndUpdate();

            //===================插入驻点计算
            headstr = string.Format("{0} {1}", charnum++, "驻点计算结果");
            AppendLevel1(headstr);

            // Rows come from the ZD node list, and column 4 is only given a header.
            tableIns = richEdit.Document.InsertTable(richEdit.Document.Selection.End, CalZMnode.CalZMnodes_ZD.Count + 1, 5, AutoFitBehaviorType.FixedColumnWidth);
            tableIns.BeginUpdate();
            InsertText(tableIns[0, 0], "节点编号");
            InsertText(tableIns[0, 1], "里程(m)");
            InsertText(tableIns[0, 2], "水平弯头角度");
            InsertText(tableIns[0, 3], "竖向弯头角度");
            InsertText(tableIns[0, 4], "弯头角度");
            for (int i = 0; i < CalZMnode.CalZMnodes_ZD.Count; i++)
            {
                InsertText(tableIns[i + 1, 0], CalZMnode.CalZMnodes_ZD[i].name);
                InsertText(tableIns[i + 1, 1], CalZMnode.CalZMnodes_ZD[i].LC.ToString("F2"));

                // For a negative angle, both the horizontal and the vertical angle cells stay
                // empty.
                if (CalZMnode.CalZMnodes_ZD[i].angle >= 0)
                {
                    InsertText(tableIns[i + 1, 2], CalZMnode.CalZMnodes_ZD[i].angle.ToString("F2"));
                    InsertText(tableIns[i + 1, 3], CalZMnode.CalZMnodes_ZD[i].Hangle.ToString("F2"));
                }
            }
            tableIns.EndUpdate();

            //===================插入竖向稳定性计算结果
            headstr = string.Format("{0} {1}", charnum++, "竖向稳定性验算结果");
            AppendLevel1(headstr);

            // There is one header row plus one row per ZL segment, across seven columns.
            tableIns = richEdit.Document.InsertTable(richEdit.Document.Selection.End, CalZMnode.CalZMnodes_ZL.Count + 1, 7, AutoFitBehaviorType.FixedColumnWidth);
            tableIns.BeginUpdate();
            InsertText(tableIns[0, 0], "管段");
            InsertText(tableIns[0, 1], "公称直径");
            InsertText(tableIns[0, 2], "管道外径");
            InsertText(tableIns[0, 3], "壁厚");
            InsertText(tableIns[0, 4], "锚固段轴向力");
            InsertText(tableIns[0, 5], "最小埋深");
            InsertText(tableIns[0, 6], "稳定性");
            for (int i = 0; i < CalZMnode.CalZMnodes_ZL.Count; i++)
            {
                InsertText(tableIns[i + 1, 0], CalZMnode.CalZMnodes_ZL[i].name);
                InsertText(tableIns[i + 1, 1], CalZMnode.CalZMnodes_ZL[i].DN.ToString("F2"));

                // PipeTQs entries are matched on DN, and the first match supplies the outer
                // diameter and thickness for this row.
                List<PipeBaseTZM> pBs = PipeBaseTZM.PipeTQs.Where(u => u.DN == CalZMnode.CalZMnodes_ZL[i].DN).ToList();

                InsertText(tableIns[i + 1, 2], pBs[0].Do.ToString("F2"));
                InsertText(tableIns[i + 1, 3], pBs[0].t.ToString("F2"));
                InsertText(tableIns[i + 1, 4], CalZMnode.CalZMnodes_ZL[i].ZFmax.ToString("F2"));
                InsertText(tableIns[i + 1, 5], CalZMnode.CalZMnodes_ZL[i].h1.ToString("F2"));

                // A status of 0 is reported as unstable, and any other value as stable.
                if (CalZMnode.CalZMnodes_ZL[i].status == 0)
                {
                    InsertText(tableIns[i + 1, 6], "不稳定");
                }
                else
                {
                    InsertText(tableIns[i + 1, 6], "稳定");
                }
            }
            tableIns.EndUpdate();

            //===================插入曲率半径计算结果
            headstr = string.Format("{0} {1}", charnum++, "弯头应力计算结果");
            AppendLevel1(headstr);

            // There is one header row plus one row per WT node, across eight columns.
            tableIns = richEdit.Document.InsertTable(richEdit.Document.Selection.End, CalZMnode.CalZMnodes_WT.Count + 1, 8, AutoFitBehaviorType.FixedColumnWidth);
            tableIns.BeginUpdate();
            InsertText(tableIns[0, 0], "节点编号");
            InsertText(tableIns[0, 1], "里程(m)");
            InsertText(tableIns[0, 2], "弯头角度");
            InsertText(tableIns[0, 3], "曲率半径倍数");
            InsertText(tableIns[0, 4], "弯头应力控制值(MPa)");
            InsertText(tableIns[0, 5], "弯头应力计算值(MPa)");
            InsertText(tableIns[0, 6], "弯头计算臂长L1");
            InsertText(tableIns[0, 7], "弯头计算臂长L2");
            for (int i = 0; i < CalZMnode.CalZMnodes_WT.Count; i++)
            {
                InsertText(tableIns[i + 1, 0], CalZMnode.CalZMnodes_WT[i].name);
                InsertText(tableIns[i + 1, 1], CalZMnode.CalZMnodes_WT[i].LC.ToString("F2"));

                //管件的角度小于0时为直管，则不显示
                if (CalZMnode.CalZMnodes_WT[i].angle >= 0)
                {
                    InsertText(tableIns[i + 1, 2], CalZMnode.CalZMnodes_WT[i].angle.ToString("F2"));
                }

                // The radius multiple, the two stress values and both arm lengths are always
                // written with two decimals, whatever the angle is.
                InsertText(tableIns[i + 1, 3], CalZMnode.CalZMnodes_WT[i].rr.ToString("F2"));
                InsertText(tableIns[i + 1, 4], CalZMnode.CalZMnodes_WT[i].Mbt.ToString("F2"));
                InsertText(tableIns[i + 1, 5], CalZMnode.CalZMnodes_WT[i].Mpt.ToString("F2"));
                InsertText(tableIns[i + 1, 6], CalZMnode.CalZMnodes_WT[i].L1.ToString("F2"));
                InsertText(tableIns[i + 1, 7], CalZMnode.CalZMnodes_WT[i].L2.ToString("F2"));
            }
            tableIns.EndUpdate();

            //===================位移计算结果
            headstr = string.Format("{0} {1}", charnum++, "节点位移");
            AppendLevel1(headstr);

            // Displacement rows come from xlpipe.Xlpipes, showing each pipe's name, mileage and
            // ddL.
            tableIns = richEdit.Document.InsertTable(richEdit.Document.Selection.End, xlpipe.Xlpipes.Count + 1, 3, AutoFitBehaviorType.FixedColumnWidth);
            tableIns.BeginUpdate();
            InsertText(tableIns[0, 0], "节点编号");
            InsertText(tableIns[0, 1], "里程(m)");
            InsertText(tableIns[0, 2], "节点位移(mm)");
            for (int i = 0; i < xlpipe.Xlpipes.Count; i++)
            {
                InsertText(tableIns[i + 1, 0], xlpipe.Xlpipes[i].xName);
                InsertText(tableIns[i + 1, 1], xlpipe.Xlpipes[i].LC.ToString("F2"));
                InsertText(tableIns[i + 1, 2], xlpipe.Xlpipes[i].ddL.ToString("F2"));
            }
            tableIns.EndUpdate();

            //===================插入补偿器选取
            headstr = string.Format("{0} {1}", charnum++, "补偿器选择结果");
            AppendLevel1(headstr);

            // Count + 2 rows leaves room for the header row, a merged label row at index 1, and
            // data from index 2: two compensators give four rows.
            tableIns = richEdit.Document.InsertTable(richEdit.Document.Selection.End, PipeBCQZM.pipeBCQZMs.Count + 2, 9, AutoFitBehaviorType.FixedColumnWidth);
            tableIns.BeginUpdate();
            InsertText(tableIns[0, 0], "补偿管段");
            InsertText(tableIns[0, 1], "长度(m)");
            InsertText(tableIns[0, 2], "公称直径(mm)");
            InsertText(tableIns[0, 3], "热伸长量△(mm)");
            InsertText(tableIns[0, 4], "补偿器类型");
            InsertText(tableIns[0, 5], "补偿器型号");
            InsertText(tableIns[0, 6], "刚度Kx(N/mm)");
            InsertText(tableIns[0, 7], "有效面积(mm2)");
            InsertText(tableIns[0, 8], "厂家");

            // Row 1 is merged across all nine columns first, so the label written into cell [1,0]
            // spans the table.
            tableIns.MergeCells(tableIns[1, 0], tableIns[1, 8]);
            InsertText(tableIns[1, 0], "供水管段");

            for (int i = 0; i < PipeBCQZM.pipeBCQZMs.Count; i++)
            {
                // Each row uses the supply-side fields: detaG and the members ending in _G.
                InsertText(tableIns[i + 2, 0], PipeBCQZM.pipeBCQZMs[i].Pipes);
                InsertText(tableIns[i + 2, 1], PipeBCQZM.pipeBCQZMs[i].L.ToString("F2"));
                InsertText(tableIns[i + 2, 2], PipeBCQZM.pipeBCQZMs[i].DN.ToString());
                InsertText(tableIns[i + 2, 3], PipeBCQZM.pipeBCQZMs[i].detaG.ToString("F2"));

                InsertText(tableIns[i + 2, 4], PipeBCQZM.pipeBCQZMs[i].BCQName);
                InsertText(tableIns[i + 2, 5], PipeBCQZM.pipeBCQZMs[i].BCQModel_G);
                InsertText(tableIns[i + 2, 6], PipeBCQZM.pipeBCQZMs[i].Kx_G.ToString("F2"));
                InsertText(tableIns[i + 2, 7], PipeBCQZM.pipeBCQZMs[i].A_G.ToString("F2"));
                InsertText(tableIns[i + 2, 8], PipeBCQZM.pipeBCQZMs[i].Fact_G);
            }
            tableIns.EndUpdate();

            // The second table is always inserted with Count + 1 rows: a merged label at row 0 and
            // data from row 1. Its cells are only filled when the condition below holds, otherwise
            // it stays blank.
            tableIns = richEdit.Document.InsertTable(richEdit.Document.Selection.End, PipeBCQZM.pipeBCQZMs.Count + 1, 9, AutoFitBehaviorType.FixedColumnWidth);
            tableIns.BeginUpdate();
            // The condition reads RunPipeBase.PipeBase, not ZMRunPipeBase.PipeBase, which the
            // parameter table used.
            if (RunPipeBase.PipeBase.Medium == 0)
            {
                tableIns.MergeCells(tableIns[0, 0], tableIns[0, 8]);
                InsertText(tableIns[0, 0], "回水管段");
                for (int i = 0; i < PipeBCQZM.pipeBCQZMs.Count; i++)
                {
                    // An entry whose BCQModel_H is empty leaves its row i + 1 blank, since row
                    // indexes are not compacted.
                    if (PipeBCQZM.pipeBCQZMs[i].BCQModel_H != "")
                    {
                        InsertText(tableIns[i + 1, 0], PipeBCQZM.pipeBCQZMs[i].Pipes);
                        InsertText(tableIns[i + 1, 1], PipeBCQZM.pipeBCQZMs[i].L.ToString("F2"));
                        InsertText(tableIns[i + 1, 2], PipeBCQZM.pipeBCQZMs[i].DN.ToString());
                        InsertText(tableIns[i + 1, 3], PipeBCQZM.pipeBCQZMs[i].detaH.ToString("F2"));

                        InsertText(tableIns[i + 1, 4], PipeBCQZM.pipeBCQZMs[i].BCQName);
                        InsertText(tableIns[i + 1, 5], PipeBCQZM.pipeBCQZMs[i].BCQModel_H);
                        InsertText(tableIns[i + 1, 6], PipeBCQZM.pipeBCQZMs[i].Kx_H.ToString("F2"));
                        InsertText(tableIns[i + 1, 7], PipeBCQZM.pipeBCQZMs[i].A_H.ToString("F2"));
                        InsertText(tableIns[i + 1, 8], PipeBCQZM.pipeBCQZMs[i].Fact_H);
                    }
                }
            }
            tableIns.EndUpdate();

            // Only the first match is used, and when there is no match the document gets no table
            // of contents.
            var ranges = richEdit.Document.FindAll("目录", SearchOptions.None);
            if (ranges.Length != 0)
            {
                // The caret is moved to the end of the match before the match is styled.
                richEdit.Document.CaretPosition = ranges[0].End;
                DocumentRange range;
                string fontname = "宋体";

                range = ranges[0];
                // The matched text becomes 12 pt bold 宋体, and its paragraph is then centered.
                CharacterProperties cp = richEdit.Document.BeginUpdateCharacters(range);
                cp.FontName = fontname;
                cp.FontSize = 12F;
                cp.Bold = true;
                richEdit.Document.EndUpdateCharacters(cp);

                ParagraphProperties pp = richEdit.Document.BeginUpdateParagraphs(range);
                pp.Alignment = ParagraphAlignment.Center;
                richEdit.Document.EndUpdateParagraphs(pp);
                // A newline is inserted after the match and set to non-bold 12 pt. The caret then
                // moves past it, so the table of contents starts on its own paragraph.
                range = richEdit.Document.InsertText(ranges[0].End, "\n");
                cp = richEdit.Document.BeginUpdateCharacters(range);
                cp.FontName = fontname;
                cp.FontSize = 12F;
                cp.Bold = false;
                richEdit.Document.EndUpdateCharacters(cp);

                richEdit.Document.CaretPosition = range.End;
                // The command is run at the caret. Its entries come from the heading levels that
                // AppendLevel1 assigned to the section titles.
                new InsertTableOfContentsCommand(richEdit).Execute();
            }
        }

        /// <summary>
        /// 插入文本
        /// </summary>
        protected void AppendText(RichEditControl rv, string strText)
        {
            // The newline is appended with the text, so each call ends its own paragraph. The
            // whole appended range is set to 12 pt, non-bold 宋体.
            DocumentRange range;
            string fontname = "宋体";
            range = rv.Document.AppendText(strText + "\n");
            CharacterProperties cp = rv.Document.BeginUpdateCharacters(range);
            cp.FontName = fontname;
            cp.FontSize = 12F;
            cp.Bold = false;
            rv.Document.EndUpdateCharacters(cp);
        }
        /// <summary>
        /// 插入文本(剧中)
        /// </summary>
        protected void AppendCenterText(RichEditControl rv, string strText)
        {
            DocumentRange range;
            string fontname = "宋体";
            // The appended paragraph is centered, and its text is set to 16 pt bold 宋体.
            range = rv.Document.AppendText(strText + "\n");
            ParagraphProperties pp = rv.Document.BeginUpdateParagraphs(range);
            pp.Alignment = ParagraphAlignment.Center;
            richEdit.Document.EndUpdateParagraphs(pp);

            CharacterProperties cp = rv.Document.BeginUpdateCharacters(range);
            cp.FontName = fontname;
            cp.FontSize = 16F;
            cp.Bold = true;
            rv.Document.EndUpdateCharacters(cp);
        }
        /// <summary>
        /// 向表格中插入文本案居中样式
        /// </summary>
        /// <param name="cell">表格单元格</param>
        /// <param name="strText">插入表格文本值</param>
        protected void InsertCenterText(TableCell cell, string strText)
        {
            // The cell is centered vertically, and its paragraphs are centered horizontally before
            // the text goes in.
            cell.VerticalAlignment = TableCellVerticalAlignment.Center;
            DocumentRange range;
            string fontname = "宋体";
            ParagraphProperties pp = richEdit.Document.BeginUpdateParagraphs(cell.Range);
            pp.Alignment = ParagraphAlignment.Center;
            richEdit.Document.EndUpdateParagraphs(pp);
            //插入文本  
            range = richEdit.Document.InsertText(cell.Range.Start, strText);
            CharacterProperties cp = richEdit.Document.BeginUpdateCharacters(range);
            //设置字体  
            cp.FontName = fontname;
            cp.FontSize = 10F;
            cp.Bold = false;
            richEdit.Document.EndUpdateCharacters(cp);
        }
        /// <summary>
        /// 向表格中插入文本(类型二)
        /// </summary>
        /// <param name="cell">表格单元格</param>
        /// <param name="strText">文本数据</param>
        protected void InsertText(TableCell cell, string strText)
        {
            // This works like InsertCenterText, but the paragraph is left-aligned and the font is
            // 9 pt. Every table cell in the report is written through this method.
            cell.VerticalAlignment = TableCellVerticalAlignment.Center;
            DocumentRange range;
            string fontname = "宋体";
            ParagraphProperties pp = richEdit.Document.BeginUpdateParagraphs(cell.Range);
            pp.Alignment = ParagraphAlignment.Left;
            richEdit.Document.EndUpdateParagraphs(pp);
            //插入文本  
            range = richEdit.Document.InsertText(cell.Range.Start, strText);
            CharacterProperties cp = richEdit.Document.BeginUpdateCharacters(range);
            //设置字体  
            cp.FontName = fontname;
            cp.FontSize = 9F;
            cp.Bold = false;
            richEdit.Document.EndUpdateCharacters(cp);
        }

        /// <summary>
        /// 插入加粗文本  
        /// </summary>
        protected void AppendBoldText(string strText)
        {
            DocumentRange range;
            string fontname = "宋体";
            // The text is appended at the end of the document with its own newline, and the range
            // is styled 12 pt bold.
            range = richEdit.Document.AppendText(strText + "\n");
            CharacterProperties cp = richEdit.Document.BeginUpdateCharacters(range);
            cp.FontName = fontname;
            cp.FontSize = 12F;
            cp.Bold = true;
            richEdit.Document.EndUpdateCharacters(cp);
            // Moving the caret to the end of the appended range makes the next command or table
            // insertion happen after this text.
            richEdit.Document.CaretPosition = range.End;
        }
        /// <summary>
        /// 插入一级标题
        /// </summary>
        /// <param name="strText"></param>
        protected void AppendLevel1(string strText)
        {
            // cmd1 marks the paragraph at the caret as heading 1 before the title lands in it.
            // After AppendBoldText moves the caret past the newline, cmd sets the new paragraph
            // back to body level, so later content is not treated as a heading.
            cmd1.Execute();
            AppendBoldText(strText);
            cmd.Execute();

        }
        /// <summary>
        /// 插入二级目录
        /// </summary>
        /// <param name="strText"></param>
        protected void AppendLevel2(string strText)
        {
            // This follows the same order as AppendLevel1 but uses the heading-2 command. It also
            // relies on cmd and cmd2 having been created.
            cmd2.Execute();
            AppendBoldText(strText);
            cmd.Execute();
        }
    }
}
