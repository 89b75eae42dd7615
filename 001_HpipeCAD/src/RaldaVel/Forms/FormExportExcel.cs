/*
 * Lets the user tick top-level pipes in a checked list and exports a table of elbows for them into
 * a new, visible Excel workbook through Office interop. The constructor lists every pipe without a
 * connect reference under a leading 全部管线 placeholder that toggles all others, and ItemCheck keeps
 * the placeholder and the pipes consistent. Export writes a header row, then ExportPipeElbow walks
 * each chosen pipe's interior nodes. It writes one row per qualifying bend and recurses into the
 * branch pipes hung from those nodes. Row and serial counters are passed by ref, so numbering
 * continues across pipes and branches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

using AxMxDrawXLib;
using MxDrawXLib;

namespace RaldaVel
{
    public partial class FormExportExcel : Form
    {
        protected Pipes m_pipes;
        protected AxMxDrawX m_mxdraw;

        public FormExportExcel(Pipes data, AxMxDrawX ctrl)
        {
            InitializeComponent();

            this.m_pipes = data;
            this.m_mxdraw = ctrl;
            
            // The comparer never returns 0, because equal names compare as -1, so duplicate names
            // are added as separate keys while the list still sorts by name.
            SortedList<string, Pipe> slPipes = new SortedList<string, Pipe>(Comparer<string>.Create((a, b) => a.CompareTo(b) <= 0 ? -1 : 1));  //同名管线都列出
            foreach (Pipe pipe in this.m_pipes.pipes)
            {
                // Branch pipes are left out of the list; the export reaches them through the
                // children of their parent's nodes.
                if (pipe.connect != null)
                    continue;
                slPipes.Add(pipe.name, pipe);
            }

            List<CheckListBoxPipe> lstPipe = new List<CheckListBoxPipe>();
            // Index 0 is a placeholder pipe used only as the select-all entry; export skips it by
            // reference comparison.
            CheckListBoxPipe  item = new CheckListBoxPipe(new Pipe() { name="全部管线"});
            lstPipe.Add(item);
            foreach (KeyValuePair<string, Pipe> kvp in slPipes)
            {
                item = new CheckListBoxPipe(kvp.Value);
                lstPipe.Add(item);
            }
            this.m_lstPipe.DataSource = lstPipe;
            this.m_lstPipe.ValueMember = "pipe";
            this.m_lstPipe.DisplayMember = "Name";
            // Checking index 0 raises ItemCheck, which cascades the check to every pipe, so all
            // pipes start selected when there are any.
            this.m_lstPipe.SetItemChecked(0, slPipes.Count > 0);

            this.m_btnExport.Enabled = slPipes.Count > 0;
        }

        /// <summary>
        /// Re-entrancy guard: SetItemChecked inside the handler raises ItemCheck again, and this
        /// flag makes those nested calls return at once.
        /// </summary>
        bool m_bEdit = false;
        private void m_lstPipe_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (this.m_bEdit)
                return;

            this.m_bEdit = true;
            if (e.Index == 0)
            {
                // ItemCheck fires before the state changes, so the item's new state is the
                // negation of its current one.
                bool bChecked = !this.m_lstPipe.GetItemChecked(e.Index);
                for (int i = 1; i < this.m_lstPipe.Items.Count; i++)
                {
                    this.m_lstPipe.SetItemChecked(i, bChecked);
                }
            }
            else
            {
                // The select-all item ends up checked only if this item becomes checked and every
                // other pipe already is. For example, with A and B checked, checking C checks the
                // placeholder, and unchecking any one clears it.
                bool bChecked = !this.m_lstPipe.GetItemChecked(e.Index);
                for (int i = 1; i < this.m_lstPipe.Items.Count; i++)
                {
                    if (i != e.Index)
                        bChecked = bChecked && this.m_lstPipe.GetItemChecked(i);
                }
                this.m_lstPipe.SetItemChecked(0, bChecked);
            }
            this.m_bEdit = false;
        }

        private void m_btnExport_Click(object sender, EventArgs e)
        {
            if (this.m_lstPipe.CheckedItems.Count <= 0)
            {
                MessageBox.Show("请选择需要导出的管线！", this.Text);
                return;
            }

            //创建一个Excel
            Excel.Application application = new Excel.Application();  //CLSID 00024500-0000-0000-C000-000000000046 的激活在此处不可用
            Excel.Worksheet workSheet = application.Workbooks.Add(Type.Missing).ActiveSheet as Excel.Worksheet;
            workSheet.Name = "弯头";
            application.Visible = true;

            // nRow is the last written row and is incremented before each data row, so data starts
            // at row 2; nIndex is the running serial number.
            int nRow = 1;
            int nCol = 1;
            int nIndex = 0;
            // 设置标题
            workSheet.Cells[nRow, nCol] = "序号";
            workSheet.Cells[nRow, nCol + 1] = "管线编号";
            workSheet.Cells[nRow, nCol + 2] = "节点编号";
            workSheet.Cells[nRow, nCol + 3] = "管径";
            workSheet.Cells[nRow, nCol + 4] = "弯头度数 (°)";
            workSheet.Cells[nRow, nCol + 5] = "数量";

            // 把整个工作表的格式设置为文本模式
            workSheet.Cells.NumberFormatLocal = "@";
            foreach (object obj in this.m_lstPipe.CheckedItems)
            {
                if (obj == this.m_lstPipe.Items[0])
                    continue;
                Pipe pipe = (obj as CheckListBoxPipe).pipe;
                ExportPipeElbow(pipe, null, ref nRow, ref nCol, ref nIndex, ref workSheet);
            }


            // The workbook stays open in the visible Excel instance after the form closes.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Writes elbow rows for one pipe and, recursively, for its branches. name is null for a
        /// top-level pipe and then defaults to its own name, while branches inherit the caller's
        /// name so their rows list under the top-level pipe.
        /// </summary>
        private void ExportPipeElbow(Pipe pipe, string name, ref int row, ref int col, 
            ref int serial, ref Excel.Worksheet sheet)
        {
            name = name == null ? pipe.name : name;
            // The diameter column uses the most recent non-null node section, starting from the
            // first node's.
            Section section = pipe.nodes[0].section;

            // A branch gets one extra 90° row at its first node, whose name is suffixed "-0".
            // Quantity is 2 when medium equals "热水" and 1 otherwise, as in the other rows.
            if (pipe.connect != null)
            {
                row++;
                serial++;
                sheet.Cells[row, col] = serial;
                sheet.Cells[row, col + 1] = name;
                sheet.Cells[row, col + 2] = pipe.nodes[0].name + "-" + 0;
                sheet.Cells[row, col + 3] = section.diameter;
                sheet.Cells[row, col + 4] = 90;
                sheet.Cells[row, col + 5] = ("热水" == pipe.medium) ? 2 : 1;
            }

            // Only interior nodes are examined, since each needs a predecessor and a successor; a
            // pipe with fewer than three nodes writes no bend rows.
            for (int i = 1, count = pipe.nodes.Count - 1; i < count; i++)
            {
                Node node0 = pipe.nodes[i - 1];
                Node node = pipe.nodes[i];
                Node node1 = pipe.nodes[i + 1];
                if (node.section != null)
                    section = node.section;
                {
                    // p0→p1 is the incoming segment, ending at the node's left bottom level; p2→p3
                    // is the outgoing one, starting at its right bottom level.
                    CPoint3d p0 = new CPoint3d(node0.vertex.position.x, node0.vertex.position.y, node0.rightBottomLevel);
                    CPoint3d p1 = new CPoint3d(node.vertex.position.x, node.vertex.position.y, node.leftBottomLevel);

                    CPoint3d p2 = new CPoint3d(node.vertex.position.x, node.vertex.position.y, node.rightBottomLevel);
                    CPoint3d p3 = new CPoint3d(node1.vertex.position.x, node1.vertex.position.y, node1.leftBottomLevel);

                    CVector3d v0 = CVector3d.FromNormalize(p0, p1);
                    CVector3d v1 = CVector3d.FromNormalize(p2, p3);
                    // Equal bottom levels, within the tolerance 1 passed to MathX.IsEqual, give a
                    // plain bend. Its angle is the acos of the two vectors' dot product, in
                    // degrees and rounded: a dot product of 0 gives 90 and a straight run gives 0.
                    // Only angles above miniElbowAngle get a row.
                    if (MathX.IsEqual(node.leftBottomLevel, node.rightBottomLevel, 1))
                    {
                        int angle = (int)Math.Round(MathX.AsDegree(Math.Acos(v0.DotProduct(v1))));
                        if (angle > Pipes.dwgPipes.miniElbowAngle)
                        {
                            row++;
                            serial++;
                            sheet.Cells[row, col] = serial;
                            sheet.Cells[row, col + 1] = name;
                            sheet.Cells[row, col + 2] = node.name;
                            sheet.Cells[row, col + 3] = section.diameter;
                            sheet.Cells[row, col + 4] = angle;
                            sheet.Cells[row, col + 5] = ("热水" == pipe.medium) ? 2 : 1;
                        }
                    }
                    else
                    {
                        // Differing left and right bottom levels are written as a 90° entry with
                        // twice the usual quantity, without computing an angle.
                        row++;
                        serial++;
                        sheet.Cells[row, col] = serial;
                        sheet.Cells[row, col + 1] = name;
                        sheet.Cells[row, col + 2] = node.name;
                        sheet.Cells[row, col + 3] = section.diameter;
                        sheet.Cells[row, col + 4] = 90;
                        sheet.Cells[row, col + 5] = 2 * (("热水" == pipe.medium) ? 2 : 1);
                    }
                }

                // Branch rows follow right after their node's row and share the same row and
                // serial counters.
                foreach (Pipe child in node.children)
                {
                    ExportPipeElbow(child, name, ref row, ref col, ref serial, ref sheet);
                }
            }
        }
    }
}
