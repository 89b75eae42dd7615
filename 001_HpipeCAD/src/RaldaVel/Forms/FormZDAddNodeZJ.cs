/*
 * A grid of support spacing runs, where each row holds a spacing in metres and a count.
 * InitIntervals fills the grid by compressing cumulative support offsets into runs of equal
 * spacing. Intervals reads the rows back as tuples, skipping the blank new-row placeholder and any
 * row whose spacing is not positive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 架空支架间距：每行为间距及个数，个数为0表示其余均按此间距布置
    /// </summary>
    public class FormZDAddNodeZJ : Form
    {
        private DataGridView dgvIntervals;

        public FormZDAddNodeZJ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 支架间距（间距m，个数）
        /// </summary>
        public List<Tuple<double, int>> Intervals
        {
            get
            {
                List<Tuple<double, int>> list = new List<Tuple<double, int>>();
                foreach (DataGridViewRow row in dgvIntervals.Rows)
                {
                    if (row.IsNewRow)
                        continue;
                    double interval = FormHelper.CellDouble(row.Cells[0]);
                    if (interval <= 0)
                        continue;
                    // Any fraction in the count cell is truncated. Per the column header, 0 stands
                    // for all remaining supports.
                    list.Add(new Tuple<double, int>(interval, (int)FormHelper.CellDouble(row.Cells[1])));
                }
                return list;
            }
        }

        /// <summary>
        /// 由已有支架位置（距节点的累计距离）初始化间距表
        /// </summary>
        public void InitIntervals(List<double> offsets)
        {
            dgvIntervals.Rows.Clear();
            // Starts at 0 so the first interval is measured from the node itself.
            double last = 0;
            double prevInterval = -1;
            int count = 0;
            foreach (double offset in offsets)
            {
                // Rounded to 3 decimals before comparing; for example, offsets 2, 4, 6 and 9 give
                // intervals 2, 2, 2 and 3.
                double interval = Math.Round(offset - last, 3);
                last = offset;
                // When the spacing changes by more than 0.001, the finished run is written. In the
                // example, rows (2, 3) and then (3, 1) result.
                if (count > 0 && Math.Abs(interval - prevInterval) > 0.001)
                {
                    dgvIntervals.Rows.Add(prevInterval, count);
                    count = 0;
                }
                prevInterval = interval;
                count++;
            }
            if (count > 0)
            {
                dgvIntervals.Rows.Add(prevInterval, count);
            }
        }

        #region 界面
        private void InitializeComponent()
        {
            dgvIntervals = new DataGridView();
            dgvIntervals.Location = new Point(12, 12);
            dgvIntervals.Size = new Size(266, 200);
            dgvIntervals.RowHeadersWidth = 30;
            dgvIntervals.Columns.Add("colInterval", "间距(m)");
            dgvIntervals.Columns.Add("colCount", "个数(0为其余)");
            dgvIntervals.Columns[0].Width = 100;
            dgvIntervals.Columns[1].Width = 110;
            Controls.Add(dgvIntervals);
            FormHelper.InitDialog(this, "架空支架");
            FormHelper.AddOkCancel(this, 212, 290, null);
        }
        #endregion
    }
}
