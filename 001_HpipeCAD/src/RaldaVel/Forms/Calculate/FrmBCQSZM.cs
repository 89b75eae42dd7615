/*
 * Lists each compensator fitting found on the pipe nodes as one grid row, lets the user pick a
 * compensator form and a vendor for each row, and on confirm turns the rows into PipeBCQZM
 * records. Load fills the visible columns and two hidden ones: column 7 holds a type code (0
 * axial, 1 sleeve, 2 compound tie-rod) and column 5 holds the mileage. Picking a form or vendor
 * raises the value-changed handler. It reloads the matching catalog from dbOper and copies area,
 * stiffness and friction from the first entry that matches DN, pressure and vendor. Confirm
 * rebuilds the shared static PipeBCQZM.pipeBCQZMs list and returns OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaVel
{
    public partial class FrmBCQSZM : FrmBase
    {
        private string action = "add";
        private bool isSet = false;
        private bool isSet_H = false;
        public PipeCalBCQ BCQ_E = new PipeCalBCQ();
        /// <summary>
        /// Catalog entries last loaded by the value-changed handler. Each type branch replaces this
        /// list, and a type code other than 0, 1 or 2 leaves the previous list in place.
        /// </summary>
        public List<PipeBCQ> PipeBCQs = new List<PipeBCQ>();

        public FrmBCQSZM()
        {
            InitializeComponent();
        }
        public FrmBCQSZM(string _action)
        {
            InitializeComponent();
            action = _action;
        }
        private void FrmBCQCal_Load(object sender, EventArgs e)
        {
            InitData();
        }
        /// <summary>
        /// 初始化补偿器的值
        /// </summary>
        private void InitData()
        {
            for (int i = 0; i < ZMnode.PipeNodes.Count; i++)
            {
                ZMnode node = ZMnode.PipeNodes[i];
                Double DN = Convert.ToDouble(node.DN);
                // Only fittings whose name contains the compensator keyword get a row, so a node
                // with two such fittings yields two rows with the same node number.
                List<Calfittings> fits = node.fits.Where(u => u.name.Contains("补偿器")).ToList();
                if (fits.Count > 0)
                {
                    foreach (Calfittings calfit in fits)
                    {
                        int Index = gridBCQCal.Rows.Add();
                        gridBCQCal.Rows[Index].Cells[0].Value = node.name.ToString();
                        gridBCQCal.Rows[Index].Cells[1].Value = node.DN.ToString();
                        //补偿器类型 
                        if (calfit.name.Contains("轴向"))
                        {
                            // The type code is written to hidden column 7 before column 2 is set,
                            // because setting column 2 raises gridBCQCal_CellValueChanged, which
                            // reads column 7 to choose the catalog.
                            gridBCQCal.Rows[Index].Cells[7].Value = 0;
                            DataGridViewComboBoxCell dcbox = gridBCQCal.Rows[Index].Cells[2] as DataGridViewComboBoxCell;
                            dcbox.Items.Clear();
                            dcbox.Items.Insert(0, "轴向外压波纹补偿器");
                            dcbox.Items.Insert(1, "轴向内压波纹补偿器");
                            // Axial rows default to item 0, the external-pressure form, which the
                            // handler maps to catalog rank RW.
                            gridBCQCal.Rows[Index].Cells[2].Value = dcbox.Items[0].ToString();
                        }
                        else if (calfit.name.Contains("套筒"))
                        {
                            gridBCQCal.Rows[Index].Cells[7].Value = 1;
                            DataGridViewComboBoxCell dcbox = gridBCQCal.Rows[Index].Cells[2] as DataGridViewComboBoxCell;
                            dcbox.Items.Clear();
                            dcbox.Items.Insert(0, "套筒补偿器");
                            gridBCQCal.Rows[Index].Cells[2].Value = calfit.name.ToString();
                        }
                        else if (calfit.name.Contains("复式拉杆"))
                        {
                            gridBCQCal.Rows[Index].Cells[7].Value = 2;
                            DataGridViewComboBoxCell dcbox = gridBCQCal.Rows[Index].Cells[2] as DataGridViewComboBoxCell;
                            dcbox.Items.Clear();
                            dcbox.Items.Insert(0, calfit.name.ToString());
                            gridBCQCal.Rows[Index].Cells[2].Value = calfit.name.ToString();
                        }

                        // Mileage is the node's LC plus the fitting's offset, e.g. LC 120.5 and
                        // offset 3.25 give "123.75". btnSure_Click uses it to find the owning
                        // pipe.
                        gridBCQCal.Rows[Index].Cells[5].Value = (node.LC + calfit.offset).ToString("F2");
                    }
                }
            }
        }
        private void btnSure_Click(object sender, EventArgs e)
        {
            try
            {
                // The shared list is cleared first, so if a later row throws, it holds only the
                // rows built before the failure and the dialog stays open.
                PipeBCQZM.pipeBCQZMs.Clear();
                for (int i = 0; i < gridBCQCal.Rows.Count; i++)
                {
                    PipeBCQZM pipeBCQZM = new PipeBCQZM();
                    pipeBCQZM.nodeNum = gridBCQCal.Rows[i].Cells[0].Value.ToString();
                    pipeBCQZM.DN = Convert.ToDouble(gridBCQCal.Rows[i].Cells[1].Value);
                    pipeBCQZM.BCQType = Convert.ToInt32(gridBCQCal.Rows[i].Cells[7].Value);
                    DataGridViewComboBoxCell dcbox = gridBCQCal.Rows[i].Cells[2] as DataGridViewComboBoxCell;
                    // Position of the chosen form among the row's combo items: 0 or 1 for axial
                    // rows. IndexOf gives -1 if the text is not among the items. A null cell gives
                    // 0 here but throws on the next line and lands in the catch.
                    pipeBCQZM.BCQType1 = gridBCQCal.Rows[i].Cells[2].Value == null ? 0 : dcbox.Items.IndexOf(gridBCQCal.Rows[i].Cells[2].Value.ToString());
                    pipeBCQZM.BCQName = gridBCQCal.Rows[i].Cells[2].Value.ToString();
                    pipeBCQZM.Fact_G = gridBCQCal.Rows[i].Cells[3].Value.ToString();
                    pipeBCQZM.A_G = Convert.ToDouble(gridBCQCal.Rows[i].Cells[4].Value);
                    pipeBCQZM.Lc = Convert.ToDouble(gridBCQCal.Rows[i].Cells[5].Value);
                    pipeBCQZM.Kx_G = Convert.ToDouble(gridBCQCal.Rows[i].Cells[6].Value);
                    pipeBCQZM.Fc_G = Convert.ToDouble(gridBCQCal.Rows[i].Cells[8].Value);
                    // DNFc is indexed by DN, so a diameter missing from that table throws and is
                    // reported by the catch.
                    pipeBCQZM.L = GlobleDefines.DNFc[pipeBCQZM.DN];
                    // Takes the last node in list order whose LC does not exceed the mileage. With
                    // nodes listed at LC 0, 100 and 200 and Lc 123.75, that is the node at 100. If
                    // no node qualifies, Last throws.
                    pipeBCQZM.PipeName = ZMnode.PipeNodes.Last(u => u.LC <= pipeBCQZM.Lc).name;
                    PipeBCQZM.pipeBCQZMs.Add(pipeBCQZM);
                }
                // Setting DialogResult closes the modal dialog and signals the caller that
                // PipeBCQZM.pipeBCQZMs is ready.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                MessageBox.Show("请检查数据的准确性");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult leaves the result as Cancel for a ShowDialog
            // caller, and the shared list is not touched.
            this.Close();
        }

        private void gridBCQCal_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            // Form column changed: reload the catalog for the row's type, rebuild the vendor list,
            // select the first vendor, then fill area, stiffness and friction.
            if (e.RowIndex > -1 && e.ColumnIndex == 2)
            {
                //获取是否是轴向型，0为轴向补偿器，1为套筒补偿器,2为复式拉杆
                string rank = "";
                int type = Convert.ToInt32(gridBCQCal.Rows[e.RowIndex].Cells[7].Value);
                if (type == 0)
                {
                    DataGridViewComboBoxCell dcbox = gridBCQCal.Rows[e.RowIndex].Cells[2] as DataGridViewComboBoxCell;
                    // Item 0 of an axial row is the external-pressure form and maps to RW. Any
                    // other index, including -1, maps to RZ.
                    if ((gridBCQCal.Rows[rowIndex].Cells[2].Value == null ? 0 : dcbox.Items.IndexOf(gridBCQCal.Rows[e.RowIndex].Cells[2].Value.ToString())) == 0)
                    {
                        rank = "RW";
                    }
                    else
                    {
                        rank = "RZ";
                    }
                    PipeBCQs = dbOper.getBCQs(rank);

                }
                else if (type == 1)
                {
                    rank = "RT";
                    PipeBCQs = dbOper.getTTBCQ();
                }
                else if (type == 2)
                {
                    rank = "RF";
                    PipeBCQs = dbOper.getBCQs(rank);
                }

                Double DN = Convert.ToDouble(gridBCQCal.Rows[e.RowIndex].Cells[1].Value);
                // Catalog PN is compared with the design pressure times ten, e.g. SJPre 1.6 gives
                // PN 16. DN and PN must match exactly.
                Double PN = ZMRunPipeBase.PipeBase.SJPre*10;
                List<PipeBCQ> pipeBCQs = PipeBCQs.Where(u => u.DN == DN && u.PN == PN).ToList();
                // Distinct vendors in first-seen order: if the catalog holds vendors A, B, A for
                // this DN and PN, the combo gets A, B.
                List<string> fact = new List<string>();
                foreach (PipeBCQ pipeBCQ in pipeBCQs)
                {
                    if (!fact.Contains(pipeBCQ.Fact))
                        fact.Add(pipeBCQ.Fact);
                }
                DataGridViewComboBoxCell dcbox1 = gridBCQCal.Rows[e.RowIndex].Cells[3] as DataGridViewComboBoxCell;
                dcbox1.Items.Clear();
                foreach (string str in fact)
                {
                    dcbox1.Items.Add(str.ToString());
                }
                // With no matching vendor, the vendor combo is left empty and columns 4, 6 and 8
                // keep their previous values.
                if (dcbox1.Items.Count == 0)
                    return;
                // Setting column 3 raises this handler again for column 3, which reloads the
                // catalog and fills the same fields. The lines below then write them again from
                // the same first match.
                gridBCQCal.Rows[e.RowIndex].Cells[3].Value = dcbox1.Items[0].ToString();
                string designer = gridBCQCal.Rows[e.RowIndex].Cells[3].Value.ToString();
                //获取其他数据
                List<PipeBCQ> pip = PipeBCQs.Where(u => u.DN == DN && u.PN == PN && u.Fact == designer).ToList();
                if (pip.Count > 0)
                {
                    gridBCQCal.Rows[e.RowIndex].Cells[4].Value = pip[0].A.ToString();
                    gridBCQCal.Rows[e.RowIndex].Cells[6].Value = pip[0].Kx.ToString();
                    gridBCQCal.Rows[e.RowIndex].Cells[8].Value = pip[0].Fc.ToString();
                }
            }
            // Vendor column changed, either by the user or by the block above: repeats the catalog
            // choice by type and form index, then takes the first entry that matches DN, PN and
            // the vendor text.
            if (e.RowIndex > -1 && e.ColumnIndex == 3)
            {
                int type = Convert.ToInt32(gridBCQCal.Rows[e.RowIndex].Cells[7].Value);
                DataGridViewComboBoxCell dcbox = gridBCQCal.Rows[e.RowIndex].Cells[2] as DataGridViewComboBoxCell;
                int index = gridBCQCal.Rows[rowIndex].Cells[2].Value==null ? 0 : dcbox.Items.IndexOf(gridBCQCal.Rows[e.RowIndex].Cells[2].Value.ToString());
                string rank = "";
                if (type == 0)
                {
                    if (index == 0)
                    {
                        rank = "RW";
                    }
                    else
                    {
                        rank = "RZ";
                    }
                    PipeBCQs = dbOper.getBCQs(rank);

                }
                else if (type == 1)
                {
                    rank = "RT";
                    PipeBCQs = dbOper.getTTBCQ();
                }
                else if (type == 2)
                {
                    rank = "RF";
                    PipeBCQs = dbOper.getBCQs(rank);
                }
                Double DN = Convert.ToDouble(gridBCQCal.Rows[e.RowIndex].Cells[1].Value);
                Double PN = ZMRunPipeBase.PipeBase.SJPre * 10;
                string designer = gridBCQCal.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                //获取其他数据
                List<PipeBCQ> pip = PipeBCQs.Where(u => u.DN == DN && u.PN == PN && u.Fact == designer).ToList();
                if (pip.Count > 0)
                {
                    gridBCQCal.Rows[e.RowIndex].Cells[4].Value = pip[0].A.ToString();
                    gridBCQCal.Rows[e.RowIndex].Cells[6].Value = pip[0].Kx.ToString();
                    gridBCQCal.Rows[e.RowIndex].Cells[8].Value = pip[0].Fc.ToString();
                }
            }
        }

        private void gridBCQCal_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.gridBCQCal.IsCurrentCellDirty)
            {
                // Committing on every dirty change makes a combo selection raise CellValueChanged
                // at once rather than when the cell loses focus, so the dependent columns update
                // as soon as the user picks.
                this.gridBCQCal.CommitEdit(0);
            }
        }
    }
}
