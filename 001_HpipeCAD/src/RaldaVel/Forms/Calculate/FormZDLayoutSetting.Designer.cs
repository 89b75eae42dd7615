using System.ComponentModel;

namespace RaldaVel
{
    partial class FormZDLayoutSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormZDLayoutSetting));
            this.clbPipes = new System.Windows.Forms.CheckedListBox();
            this.lbFrames = new System.Windows.Forms.ListBox();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.frameObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.dgvPipes = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPipe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartNode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colEndNode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameObjectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPipes)).BeginInit();
            this.SuspendLayout();
            // 
            // clbPipes
            // 
            this.clbPipes.FormattingEnabled = true;
            this.clbPipes.Location = new System.Drawing.Point(658, 302);
            this.clbPipes.Name = "clbPipes";
            this.clbPipes.Size = new System.Drawing.Size(158, 244);
            this.clbPipes.TabIndex = 0;
            // 
            // lbFrames
            // 
            this.lbFrames.DataSource = this.bindingSource1;
            this.lbFrames.DisplayMember = "Name";
            this.lbFrames.FormattingEnabled = true;
            this.lbFrames.ItemHeight = 15;
            this.lbFrames.Location = new System.Drawing.Point(12, 42);
            this.lbFrames.Name = "lbFrames";
            this.lbFrames.Size = new System.Drawing.Size(141, 214);
            this.lbFrames.TabIndex = 1;
            this.lbFrames.SelectedIndexChanged += new System.EventHandler(this.lbFrames_SelectedIndexChanged);
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = this.frameObjectBindingSource;
            // 
            // frameObjectBindingSource
            // 
            this.frameObjectBindingSource.DataSource = typeof(RaldaVel.FrameObject);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(398, 284);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(135, 35);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "取消";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(256, 284);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(135, 35);
            this.btnOK.TabIndex = 31;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // bindingSource2
            // 
            this.bindingSource2.DataSource = typeof(RaldaVel.PipeInFrame);
            // 
            // dgvPipes
            // 
            this.dgvPipes.AllowUserToAddRows = false;
            this.dgvPipes.AllowUserToDeleteRows = false;
            this.dgvPipes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPipes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colPipe,
            this.colStartNode,
            this.colEndNode});
            this.dgvPipes.Location = new System.Drawing.Point(169, 42);
            this.dgvPipes.Name = "dgvPipes";
            this.dgvPipes.RowHeadersVisible = false;
            this.dgvPipes.RowTemplate.Height = 27;
            this.dgvPipes.Size = new System.Drawing.Size(405, 214);
            this.dgvPipes.TabIndex = 33;
            this.dgvPipes.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPipes_CellEndEdit);
            // 
            // colCheck
            // 
            this.colCheck.HeaderText = "是否出图";
            this.colCheck.Name = "colCheck";
            // 
            // colPipe
            // 
            this.colPipe.HeaderText = "管道编号";
            this.colPipe.Name = "colPipe";
            this.colPipe.ReadOnly = true;
            // 
            // colStartNode
            // 
            this.colStartNode.HeaderText = "起始节点";
            this.colStartNode.Name = "colStartNode";
            // 
            // colEndNode
            // 
            this.colEndNode.HeaderText = "终止节点";
            this.colEndNode.Name = "colEndNode";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 15);
            this.label1.TabIndex = 34;
            this.label1.Text = "图框列表";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(166, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 15);
            this.label2.TabIndex = 35;
            this.label2.Text = "对应管线列表";
            // 
            // FormZDLayoutSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(583, 333);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvPipes);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbFrames);
            this.Controls.Add(this.clbPipes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormZDLayoutSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "纵断分图设置";
            this.Load += new System.EventHandler(this.FormZDLayoutSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameObjectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPipes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckedListBox clbPipes;
        private System.Windows.Forms.ListBox lbFrames;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.BindingSource frameObjectBindingSource;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.BindingSource bindingSource2;
        private System.Windows.Forms.DataGridView dgvPipes;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPipe;
        private System.Windows.Forms.DataGridViewComboBoxColumn colStartNode;
        private System.Windows.Forms.DataGridViewComboBoxColumn colEndNode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
