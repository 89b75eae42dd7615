/*
 * Lists every fixed bracket from the database with its computed thrust and lets the user open
 * FrmCalBracket to edit one. Loading fills the shared static lists and copies the design
 * temperatures and coefficients onto every segment before the grid is built. Each bracket yields
 * two grid rows, supply and return, tagged with its list index. InitBraData rebuilds just those
 * two rows, and CalBracket runs the piperun routine chosen by the bracket's compensator type. The
 * window is kept as one instance that hides instead of closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 固定支架推力计算：列出数据库中的支架，编辑计算方式（FrmCalBracket），按piperun的计算式求支架推力
    /// </summary>
    public class FrmGGCal : FrmBase
    {
        private static FrmGGCal dlgGGCal;
        private FrmCalBracket frmCal;
        private DataGridView gridBra;

        public FrmGGCal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates a new window only when none exists or the previous one was disposed, so a hidden
        /// window keeps its grid and state between calls.
        /// </summary>
        public static FrmGGCal getInstance()
        {
            if (dlgGGCal == null || dlgGGCal.IsDisposed)
            {
                dlgGGCal = new FrmGGCal();
            }
            return dlgGGCal;
        }

        private void InitializeComponent()
        {
            this.gridBra = new DataGridView();
            this.gridBra.Dock = DockStyle.Fill;
            this.gridBra.AllowUserToAddRows = false;
            this.gridBra.ReadOnly = true;
            this.gridBra.RowHeadersVisible = false;
            this.gridBra.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridBra.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridBra.BackgroundColor = Color.White;
            foreach (string h in new string[] { "节点", "管段", "计算方式", "工况", "HA(kN)", "HR(kN)", "HAS(kN)", "HRS(kN)" })
            {
                this.gridBra.Columns.Add(h, h);
            }
            this.gridBra.CellDoubleClick += new DataGridViewCellEventHandler(this.gridBra_CellDoubleClick);
            Panel panBottom = new Panel();
            panBottom.Dock = DockStyle.Bottom;
            panBottom.Height = 40;
            Button butEdit = new Button();
            butEdit.Text = "编辑";
            butEdit.Location = new Point(12, 8);
            butEdit.Click += new EventHandler(this.gridBra_CellDoubleClick);
            Button butRead = new Button();
            butRead.Text = "读取数据";
            butRead.Location = new Point(93, 8);
            butRead.Click += new EventHandler(this.FrmGGCal_Load);
            panBottom.Controls.AddRange(new Control[] { butEdit, butRead });
            this.Controls.Add(this.gridBra);
            this.Controls.Add(panBottom);
            this.ClientSize = new Size(900, 500);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "固定支架推力计算";
            this.Load += new EventHandler(this.FrmGGCal_Load);
            this.FormClosing += new FormClosingEventHandler(this.FrmGGCal_FormClosing);
        }

        /// <summary>
        /// 从数据库读取基本参数、节点、补偿器和支架数据
        /// </summary>
        private void FrmGGCal_Load(object sender, EventArgs e)
        {
            // The same handler serves the form's Load event and the read-data button. A database
            // is opened from db\Bellow.db under the startup folder only if no DBOperation was set;
            // if opening fails, nothing is loaded.
            if (dbOper == null)
            {
                DBOperation db = new DBOperation();
                if (!db.OpenConnection(Path.Combine(Application.StartupPath, "db", "Bellow.db")))
                {
                    return;
                }
                dbOper = db;
            }
            RunPipeBase.PipeBase = dbOper.GetBaseDate();
            Calnode.PipeNodes = dbOper.GetNodeList();
            PipeBaseTQ.PipeTQs = dbOper.GetPipeBaseTQ();
            DatePara.Dateparam = dbOper.GetBCQDataBase() ?? new DatePara();
            PipeCalBCQ.pipeBCQs = dbOper.GetPipeCalBCQList();
            // Every segment gets the same values from DatePara. CalBracket later reads them from
            // the bracket's BCQs1.
            foreach (PipeCalBCQ p in PipeCalBCQ.pipeBCQs)
            {
                p.GSTemp = DatePara.Dateparam.GSTemp;
                p.HSTemp = DatePara.Dateparam.HSTemp;
                p.XHTemp = DatePara.Dateparam.XHTemp;
                p.GSPZXS = DatePara.Dateparam.GSPZXS;
                p.HSPZXS = DatePara.Dateparam.HSPZXS;
            }
            pipeBracket.pipeBrackets = dbOper.GetpipeBracketList();
            this.gridBra.Rows.Clear();
            for (int i = 0; i < pipeBracket.pipeBrackets.Count; i++)
            {
                this.InitBraData(pipeBracket.pipeBrackets[i], i);
            }
        }

        private void FrmGGCal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user only hides the window, so getInstance keeps returning it. Other
            // close reasons, such as application exit, proceed normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// 编辑选中的支架：打开计算方式对话框，确定后回调InitBraData
        /// </summary>
        private void gridBra_CellDoubleClick(object sender, EventArgs e)
        {
            if (this.gridBra.CurrentRow == null)
            {
                return;
            }
            // The row Tag holds the bracket's index in pipeBracket.pipeBrackets, not the grid row
            // index, because each bracket has two rows.
            int rowid = (int)this.gridBra.CurrentRow.Tag;
            if (this.frmCal != null)
            {
                this.frmCal.Dispose();
            }
            this.frmCal = new FrmCalBracket("edit");
            this.frmCal.SetDBOperation(dbOper);
            this.frmCal.bra = pipeBracket.pipeBrackets[rowid];
            this.frmCal.rowid = rowid;
            this.Hide();
            this.frmCal.Show(this);
        }

        /// <summary>
        /// 更新一个支架的数据，计算供水和回水工况的推力并刷新表格
        /// </summary>
        public void InitBraData(pipeBracket bra, int rowid)
        {
            pipeBracket.pipeBrackets[rowid] = bra;
            // Both existing rows for this bracket are removed before reinserting, so repeated
            // calls do not duplicate rows.
            foreach (DataGridViewRow row in this.gridBra.Rows.Cast<DataGridViewRow>().Where(u => (int)u.Tag == rowid).ToList())
            {
                this.gridBra.Rows.Remove(row);
            }
            // The insert position is the number of rows tagged with lower bracket indices, which
            // keeps the grid sorted by index. For example, rowid 3 with brackets 0 to 2 listed
            // gives at = 6, and the new rows go to 6 and 7.
            int at = this.gridBra.Rows.Cast<DataGridViewRow>().Count(u => (int)u.Tag < rowid);
            List<string> calTypes = bra.BCQType == 1 ? GlobleDefines.STT_CalType : bra.BCQType == 2 ? GlobleDefines.SFS_CalType
                : bra.BCQType == 3 ? GlobleDefines.ZRBC_CalType : GlobleDefines.ST_CalType;
            // A CalType outside the chosen list shows an empty method name instead of throwing.
            string calType = bra.CalType >= 0 && bra.CalType < calTypes.Count ? calTypes[bra.CalType] : "";
            for (int type = 0; type < 2; type++)
            {
                this.gridBra.Rows.Insert(at + type, bra.SNum, bra.NodeName, calType, GlobleDefines.ST_PipeType[type]);
                DataGridViewRow row = this.gridBra.Rows[at + type];
                row.Tag = rowid;
                // Without a calculation method, the force columns of that row stay blank.
                if (bra.calMethod == "")
                {
                    continue;
                }
                try
                {
                    CalForce f = CalBracket(bra, type);
                    row.Cells[4].Value = f.HA.ToString("F2");
                    row.Cells[5].Value = f.HR.ToString("F2");
                    row.Cells[6].Value = f.HAS.ToString("F2");
                    row.Cells[7].Value = f.HRS.ToString("F2");
                }
                catch (Exception ex)
                {
                    // A failed calculation is shown in the HA cell of its row, and the other
                    // working-condition row is still attempted.
                    row.Cells[4].Value = "计算失败：" + ex.Message;
                }
            }
        }

        /// <summary>
        /// 按支架的补偿器种类选择piperun的计算式：0波纹管，1套筒，2复式拉杆，3自然补偿
        /// </summary>
        /// <param name="type">0供水，1回水</param>
        private static CalForce CalBracket(pipeBracket bra, int type)
        {
            piperun run = new piperun();
            run.bra = bra;
            run.pipes = new List<PipeCalBCQ>() { bra.BCQs1, bra.BCQs2 };
            run.nodeNum = bra.SNum;
            run.method = bra.calMethod;
            run.Loc = bra.LayType;
            run.Fr = bra.Fr;
            run.Pre = RunPipeBase.PipeBase.SJPre;
            // type picks the supply or return coefficient and temperature; t0 is XHTemp in both
            // cases.
            run.alfa = type == 0 ? bra.BCQs1.GSPZXS : bra.BCQs1.HSPZXS;
            run.t1 = type == 0 ? bra.BCQs1.GSTemp : bra.BCQs1.HSTemp;
            run.t0 = bra.BCQs1.XHTemp;
            Calnode node = Calnode.PipeNodes.FirstOrDefault(u => u.name == bra.SNum);
            // If no Calnode has the bracket's SNum as its name, Angle keeps piperun's own value.
            if (node != null)
            {
                run.Angle = node.angle;
            }
            switch (bra.BCQType)
            {
                case 1:
                    run.Force_Calc_ReportTT(type);
                    break;
                case 2:
                    run.Force_Calc_ReportF(type);
                    break;
                case 3:
                    run.Force_Calc_ReportZ(type);
                    break;
                default:
                    run.Force_Calc_Report(type);
                    break;
            }
            // The result is the last entry that the chosen routine added to run.forces.
            return run.forces[run.forces.Count - 1];
        }
    }
}
