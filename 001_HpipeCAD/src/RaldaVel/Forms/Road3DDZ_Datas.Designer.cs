using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MxDrawXLib;
using AxMxDrawXLib;
using Newtonsoft.Json;

namespace RaldaVel
{
    public class Road3DDZ_Datas : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOpenZD;
        private AxMxDrawXLib.AxMxDrawX dwgviewR;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.Button btnSelectLC;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Road3DDZ_Datas));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnOpenZD = new System.Windows.Forms.Button();
            this.dwgviewR = new AxMxDrawXLib.AxMxDrawX();
            this.btnSave = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSelectLC = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dwgviewR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOpenZD
            // 
            this.btnOpenZD.Location = new System.Drawing.Point(12, 13);
            this.btnOpenZD.Name = "btnOpenZD";
            this.btnOpenZD.Size = new System.Drawing.Size(75, 23);
            this.btnOpenZD.TabIndex = 0;
            this.btnOpenZD.Text = "打开纵断图";
            this.btnOpenZD.UseVisualStyleBackColor = true;
            this.btnOpenZD.Click += new System.EventHandler(this.btnOpenZD_Click);
            // 
            // dwgviewR
            // 
            this.dwgviewR.Enabled = true;
            this.dwgviewR.Location = new System.Drawing.Point(12, 47);
            this.dwgviewR.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dwgviewR.Name = "dwgviewR";
            this.dwgviewR.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dwgviewR.OcxState")));
            this.dwgviewR.Size = new System.Drawing.Size(928, 527);
            this.dwgviewR.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(186, 13);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGrid.Location = new System.Drawing.Point(946, 47);
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.RowHeadersWidth = 10;
            this.dataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGrid.RowTemplate.Height = 23;
            this.dataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGrid.Size = new System.Drawing.Size(200, 527);
            this.dataGrid.TabIndex = 2;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "里程";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "高程";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 80;
            // 
            // btnSelectLC
            // 
            this.btnSelectLC.Location = new System.Drawing.Point(93, 12);
            this.btnSelectLC.Name = "btnSelectLC";
            this.btnSelectLC.Size = new System.Drawing.Size(75, 23);
            this.btnSelectLC.TabIndex = 4;
            this.btnSelectLC.Text = "拾取里程";
            this.btnSelectLC.UseVisualStyleBackColor = true;
            this.btnSelectLC.Click += new System.EventHandler(this.btnSelectLC_Click);
            // 
            // Road3DDZ_Datas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1154, 633);
            this.Controls.Add(this.btnSelectLC);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.dwgviewR);
            this.Controls.Add(this.btnOpenZD);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Road3DDZ_Datas";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "纵断数据";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.dwgviewR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public List<RoadZD> RoadZDList = new List<RoadZD>();
        public Road3DDZ_Datas()
        {
            InitializeComponent();
            this.dwgviewR.MakeCurrentOcx();
        }

        private void btnOpenZD_Click(object sender, EventArgs e)
        {
            this.dwgviewR.MakeCurrentOcx();
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Title = "打开项目";
            openFileDialog1.FileName = "";
            openFileDialog1.DefaultExt = "dwg";
            openFileDialog1.Filter = "dwg项目|*.dwg";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.dwgviewR.OpenDwgFile(openFileDialog1.FileName);
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            RoadZDList = new List<RoadZD>();
            for (int i = 0; i < this.dataGrid.Rows.Count; i++)
            {
                string name = this.dataGrid.Rows[i].Cells[0].Value.ToString();
                double h = Convert.ToDouble(this.dataGrid.Rows[i].Cells[1].Value);
                string[] str = name.Split('+');
                double lc = Convert.ToDouble(new string(str[0].SkipWhile(char.IsLetter).ToArray())) * 1000 + Convert.ToDouble(str[1]);
                RoadZD roadZD = new RoadZD(i + 1, name, h, new RoadSection(), lc);
                this.RoadZDList.Add(roadZD);
            }
        }
        private void btnSelectLC_Click(object sender, EventArgs e)
        {
            MxDrawSelectionSet oSelset = new MxDrawSelectionSetClass();
            oSelset.Select(MCAD_McSelect.McSelActiveSpace, null, null, null);
            if (oSelset.Count <= 0)
                return;
            MxDrawPoint pttext = new MxDrawPointClass
            {
                x = 0,
                y = 0,
                z = 0,
            };
            for (int i = 0; i < oSelset.Count; i++)
            {
                MxDrawText mTxt = oSelset.Item(i) as MxDrawText;
                if (mTxt != null)
                {
                    if (mTxt.TextString.Trim(' ').Contains("桩号"))
                    {
                        pttext = mTxt.Position;
                        break;
                    }
                }
            }
            MxDrawPoint gctext = new MxDrawPointClass
            {
                x = 0,
                y = 0,
                z = 0,
            };
            for (int i = 0; i < oSelset.Count; i++)
            {
                MxDrawText mTxt = oSelset.Item(i) as MxDrawText;
                if (mTxt != null)
                {
                    if (mTxt.TextString.Trim(' ').Contains("设计高程"))
                    {
                        gctext = mTxt.Position;
                        break;
                    }
                }
            }
            MxDrawBlockTableRecord pBlockTableRecord = (dwgviewR.GetDatabase() as MxDrawDatabase).CurrentSpace();
            var lineCZ = pBlockTableRecord.AddLine(pttext.x, pttext.y + 1000, pttext.x, pttext.y - 1000);
            var pointCZ = new List<double>();
            pointCZ.Add(pttext.y);

            var lineGC = pBlockTableRecord.AddLine(gctext.x, gctext.y + 1000, gctext.x, gctext.y - 1000);
            var pointGC = new List<double>();
            pointGC.Add(gctext.y);

            for (int i = 0; i < oSelset.Count; i++)
            {
                MxDrawLine mLine = oSelset.Item(i) as MxDrawLine;
                if (mLine != null)
                {
                    MxDrawPoints points = mLine.IntersectWith(lineCZ, MCAD_McExtendOption.mcExtendOther);
                    if (points.Count > 0)
                        pointCZ.Add(points.Item(0).y);
                    MxDrawPoints points2 = mLine.IntersectWith(lineGC, MCAD_McExtendOption.mcExtendOther);
                    if (points2.Count > 0)
                        pointGC.Add(points2.Item(0).y);
                }
            }
            pointCZ.Sort();
            pointGC.Sort();
            if (pointCZ.Count > 2 && pointGC.Count > 2)
            {
                double upperCZ = pointCZ.Where(u => u > pttext.y).DefaultIfEmpty(double.MaxValue).First();
                double downCZ = pointCZ.Where(u => u < pttext.y).DefaultIfEmpty(double.MinValue).Last();
                double upperGC = pointGC.Where(u => u > gctext.y).DefaultIfEmpty(double.MaxValue).First();
                double downGC = pointGC.Where(u => u < gctext.y).DefaultIfEmpty(double.MinValue).Last();
                lineCZ.Erase();
                lineGC.Erase();
                var listCZ = new List<MxDrawText>();
                var listGC = new List<MxDrawText>();
                for (int i = 0; i < oSelset.Count; i++)
                {
                    MxDrawText mTxt = oSelset.Item(i) as MxDrawText;
                    if (mTxt != null)
                    {
                        if (mTxt.Position.y < upperCZ && mTxt.Position.y > downCZ && mTxt.TextString.Contains("+"))
                        {
                            listCZ.Add(mTxt);
                        }
                        if (mTxt.Position.y < upperGC && mTxt.Position.y > downGC)
                        {
                            double d = -1;
                            double.TryParse(mTxt.TextString, out d);
                            if (d > 0.001)
                            {
                                listGC.Add(mTxt);
                            }
                        }
                    }
                }
                dataGrid.Rows.Clear();
                if (listCZ.Count == listGC.Count)
                {
                    for (int i = 0; i < listCZ.Count; i++)
                    {
                        for (int j = 0; j < listGC.Count; j++)
                        {
                            if (listCZ[i].Position.x == listGC[j].Position.x)
                            {
                                dataGrid.Rows.Add(new[] { listCZ[i].TextString, listGC[j].TextString });
                            }
                        }
                    }
                }
            }
        }
    }
}
