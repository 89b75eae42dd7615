/*
 * Dialog that edits a profile ground line as a grid of mileage (x) and ground level (z). The
 * caller first sets GroundLine to fill the grid. It then fills NodeIndex and NodeNames and calls
 * UpdateColor, which works only on rows that already exist. On OK, ReadPoints rebuilds the list
 * from the grid sorted by mileage, so GroundLine then returns a new list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MxDrawXLib;

namespace RaldaVel
{
    /// <summary>
    /// 纵断地面线编辑：各点里程与地面高程，节点处的点着色显示且里程不可改
    /// </summary>
    public class FormGround : Form
    {
        private List<MxDrawPoint> groundLine = new List<MxDrawPoint>();
        private DataGridView dgvPoints;

        /// <summary>节点对应的地面点序号</summary>
        public List<int> NodeIndex = new List<int>();
        /// <summary>节点名称（与 NodeIndex 对应，可为空）</summary>
        public List<string> NodeNames;

        public FormGround()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 地面线：x 为里程，z 为高程；确定后为编辑后的新列表
        /// </summary>
        public List<MxDrawPoint> GroundLine
        {
            get { return groundLine; }
            set
            {
                // Setting the property clears and refills the grid, and null gives an empty line;
                // node marks are not reapplied, so UpdateColor must be called again.
                groundLine = value ?? new List<MxDrawPoint>();
                dgvPoints.Rows.Clear();
                foreach (MxDrawPoint pt in groundLine)
                {
                    dgvPoints.Rows.Add("", FormHelper.ToText(pt.x), FormHelper.ToText(pt.z));
                }
            }
        }

        /// <summary>
        /// 节点处的地面点着色，里程不可改、不可删除
        /// </summary>
        public void UpdateColor()
        {
            for (int i = 0; i < NodeIndex.Count; i++)
            {
                int row = NodeIndex[i];
                // Indices outside the grid, or pointing at the new-row placeholder, are skipped.
                if (row < 0 || row >= dgvPoints.Rows.Count || dgvPoints.Rows[row].IsNewRow)
                    continue;
                DataGridViewRow r = dgvPoints.Rows[row];
                r.DefaultCellStyle.BackColor = Color.LightYellow;
                // Names are matched to NodeIndex by position; a missing or short list falls back
                // to 节点.
                r.Cells[0].Value = (NodeNames != null && i < NodeNames.Count) ? NodeNames[i] : "节点";
                r.Cells[1].ReadOnly = true;
                // A non-null Tag marks a node row, and dgvPoints_UserDeletingRow checks it to
                // block deletion.
                r.Tag = true;
            }
        }

        private void dgvPoints_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Tag != null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 由表格生成新的地面线（按里程排序）
        /// </summary>
        private bool ReadPoints()
        {
            List<MxDrawPoint> list = new List<MxDrawPoint>();
            foreach (DataGridViewRow row in dgvPoints.Rows)
            {
                if (row.IsNewRow)
                    continue;
                double x, z;
                // A blank or non-numeric cell stops the whole read; the message uses 1-based
                // numbering, so grid row 0 is reported as row 1.
                if (!double.TryParse(System.Convert.ToString(row.Cells[1].Value), out x) ||
                    !double.TryParse(System.Convert.ToString(row.Cells[2].Value), out z))
                {
                    MessageBox.Show(this, string.Format("第{0}行的里程或高程不是数值！", row.Index + 1), "提示");
                    return false;
                }
                MxDrawPoint pt = new MxDrawPoint();
                pt.x = x;
                // y is copied from the point that had the same row index before editing; rows past
                // the old count get 0.
                pt.y = row.Index < groundLine.Count ? groundLine[row.Index].y : 0;
                pt.z = z;
                list.Add(pt);
            }
            // Sorting reorders the points, e.g. mileages 20, 0, 10 come back as 0, 10, 20.
            groundLine = list.OrderBy(p => p.x).ToList();
            return true;
        }

        #region 界面
        private void InitializeComponent()
        {
            dgvPoints = new DataGridView();
            dgvPoints.Location = new Point(12, 12);
            dgvPoints.Size = new Size(336, 360);
            dgvPoints.RowHeadersWidth = 30;
            dgvPoints.Columns.Add("colName", "节点");
            dgvPoints.Columns.Add("colMileage", "里程(m)");
            dgvPoints.Columns.Add("colLevel", "地面高程(m)");
            dgvPoints.Columns[0].ReadOnly = true;
            dgvPoints.Columns[0].Width = 80;
            dgvPoints.Columns[1].Width = 100;
            dgvPoints.Columns[2].Width = 100;
            dgvPoints.UserDeletingRow += dgvPoints_UserDeletingRow;
            Controls.Add(dgvPoints);
            FormHelper.InitDialog(this, "地面线");
            FormHelper.AddOkCancel(this, 372, 360, ReadPoints);
        }
        #endregion
    }
}
