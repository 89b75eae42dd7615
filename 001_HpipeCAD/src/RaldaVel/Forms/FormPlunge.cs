/*
 * A grid editor for the segments of a caller-owned PlungeData list. The constructor shows one row
 * per entry: a 1-based segment number, the start and end elevation, and the step. ReadData writes
 * the edited values straight into those same objects. Users cannot add or delete rows, so row i
 * always matches list entry i.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 加密高程点：各段的起止高程和步长，确定后写回传入的列表
    /// </summary>
    public class FormPlunge : Form
    {
        private List<PlungeData> m_plunges;
        private DataGridView dgvPlunges;

        public FormPlunge(List<PlungeData> plunges)
        {
            m_plunges = plunges;
            InitializeComponent();
            for (int i = 0; i < plunges.Count; i++)
            {
                PlungeData p = plunges[i];
                dgvPlunges.Rows.Add(i + 1, FormHelper.ToText(p.startEle), FormHelper.ToText(p.endEle), FormHelper.ToText(p.dist));
            }
        }

        private bool ReadData()
        {
            for (int i = 0; i < m_plunges.Count; i++)
            {
                DataGridViewRow row = dgvPlunges.Rows[i];
                double dist = FormHelper.CellDouble(row.Cells[3]);
                // The check runs row by row. If a later row has a step of zero or less, the rows
                // before it have already been written back when false is returned.
                if (dist <= 0)
                {
                    MessageBox.Show(this, string.Format("第{0}段的步长应大于0！", i + 1), "提示");
                    return false;
                }
                m_plunges[i].startEle = FormHelper.CellDouble(row.Cells[1]);
                m_plunges[i].endEle = FormHelper.CellDouble(row.Cells[2]);
                m_plunges[i].dist = dist;
            }
            return true;
        }

        #region 界面
        private void InitializeComponent()
        {
            dgvPlunges = new DataGridView();
            dgvPlunges.Location = new Point(12, 12);
            dgvPlunges.Size = new Size(376, 240);
            dgvPlunges.AllowUserToAddRows = false;
            dgvPlunges.AllowUserToDeleteRows = false;
            dgvPlunges.RowHeadersVisible = false;
            dgvPlunges.Columns.Add("colNo", "分段");
            dgvPlunges.Columns.Add("colStart", "起点高程(m)");
            dgvPlunges.Columns.Add("colEnd", "终点高程(m)");
            dgvPlunges.Columns.Add("colDist", "步长(m)");
            dgvPlunges.Columns[0].ReadOnly = true;
            dgvPlunges.Columns[0].Width = 50;
            Controls.Add(dgvPlunges);
            FormHelper.InitDialog(this, "加密高程点");
            FormHelper.AddOkCancel(this, 252, 400, ReadData);
        }
        #endregion
    }
}
