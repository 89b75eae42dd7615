namespace RaldaVel
{
    partial class Road3DInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Road3DInfo));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dwgview = new AxMxDrawXLib.AxMxDrawX();
            this.comSelType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.treeViewLC = new System.Windows.Forms.TreeView();
            this.btnLoadZD = new System.Windows.Forms.Button();
            this.btnLoadPM = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dwgview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dwgview);
            this.groupBox1.Controls.Add(this.comSelType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dataGrid);
            this.groupBox1.Location = new System.Drawing.Point(216, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(778, 403);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "横段数据";
            // 
            // dwgview
            // 
            this.dwgview.Enabled = true;
            this.dwgview.Location = new System.Drawing.Point(6, 46);
            this.dwgview.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dwgview.Name = "dwgview";
            this.dwgview.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dwgview.OcxState")));
            this.dwgview.Size = new System.Drawing.Size(594, 350);
            this.dwgview.TabIndex = 3;
            // 
            // comSelType
            // 
            this.comSelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comSelType.DropDownWidth = 102;
            this.comSelType.FormattingEnabled = true;
            this.comSelType.IntegralHeight = false;
            this.comSelType.Location = new System.Drawing.Point(97, 18);
            this.comSelType.Name = "comSelType";
            this.comSelType.Size = new System.Drawing.Size(128, 20);
            this.comSelType.TabIndex = 1;
            this.comSelType.SelectedIndexChanged += new System.EventHandler(this.comSelType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "横断面类型：";
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeRows = false;
            this.dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGrid.Location = new System.Drawing.Point(606, 46);
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGrid.RowTemplate.Height = 23;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGrid.Size = new System.Drawing.Size(162, 350);
            this.dataGrid.TabIndex = 1;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "名称";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            dataGridViewCellStyle1.Format = "N2";
            dataGridViewCellStyle1.NullValue = "0";
            this.Column2.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column2.HeaderText = "值";
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(802, 453);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "设置";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.treeViewLC);
            this.groupBox3.Location = new System.Drawing.Point(10, 42);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(198, 427);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "里程";
            // 
            // treeViewLC
            // 
            this.treeViewLC.CheckBoxes = true;
            this.treeViewLC.FullRowSelect = true;
            this.treeViewLC.HideSelection = false;
            this.treeViewLC.Location = new System.Drawing.Point(6, 20);
            this.treeViewLC.Name = "treeViewLC";
            this.treeViewLC.Size = new System.Drawing.Size(186, 401);
            this.treeViewLC.TabIndex = 0;
            this.treeViewLC.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewLC_AfterCheck);
            this.treeViewLC.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewLC_AfterSelect);
            this.treeViewLC.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewLC_NodeMouseClick);
            // 
            // btnLoadZD
            // 
            this.btnLoadZD.Location = new System.Drawing.Point(12, 3);
            this.btnLoadZD.Name = "btnLoadZD";
            this.btnLoadZD.Size = new System.Drawing.Size(94, 33);
            this.btnLoadZD.TabIndex = 6;
            this.btnLoadZD.Text = "加载纵断";
            this.btnLoadZD.UseVisualStyleBackColor = true;
            this.btnLoadZD.Click += new System.EventHandler(this.btnLoadZD_Click);
            // 
            // btnLoadPM
            // 
            this.btnLoadPM.Location = new System.Drawing.Point(112, 3);
            this.btnLoadPM.Name = "btnLoadPM";
            this.btnLoadPM.Size = new System.Drawing.Size(96, 33);
            this.btnLoadPM.TabIndex = 8;
            this.btnLoadPM.Text = "加载平面";
            this.btnLoadPM.UseVisualStyleBackColor = true;
            this.btnLoadPM.Visible = false;
            this.btnLoadPM.Click += new System.EventHandler(this.btnLoadPM_Click);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(906, 451);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(88, 25);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Road3DInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1002, 477);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnLoadPM);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnLoadZD);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Road3DInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "3D道路设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Road3DInfo_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dwgview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        public AxMxDrawXLib.AxMxDrawX dwgview1;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.ComboBox comSelType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnLoadZD;
        private System.Windows.Forms.Button btnLoadPM;
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> variables;
        private System.Windows.Forms.TreeView treeViewLC;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private AxMxDrawXLib.AxMxDrawX dwgview;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private string secDwg = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath).FullName + @"\blk\道路横断面.dwg";
    }
}
