namespace RaldaVel
{
    partial class FormExportExcel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportExcel));
            this.m_lstPipe = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_btnExport = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lstPipe
            // 
            this.m_lstPipe.FormattingEnabled = true;
            this.m_lstPipe.Location = new System.Drawing.Point(12, 29);
            this.m_lstPipe.Name = "m_lstPipe";
            this.m_lstPipe.Size = new System.Drawing.Size(495, 284);
            this.m_lstPipe.TabIndex = 1;
            this.m_lstPipe.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.m_lstPipe_ItemCheck);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "勾选管线编号";
            // 
            // m_btnExport
            // 
            this.m_btnExport.Location = new System.Drawing.Point(120, 333);
            this.m_btnExport.Name = "m_btnExport";
            this.m_btnExport.Size = new System.Drawing.Size(124, 32);
            this.m_btnExport.TabIndex = 2;
            this.m_btnExport.Text = "导出";
            this.m_btnExport.UseVisualStyleBackColor = true;
            this.m_btnExport.Click += new System.EventHandler(this.m_btnExport_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(275, 333);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(124, 32);
            this.m_btnCancel.TabIndex = 3;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormExportExcel
            // 
            this.AcceptButton = this.m_btnExport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(519, 377);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnExport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_lstPipe);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExportExcel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据导出";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckedListBox m_lstPipe;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_btnExport;
        private System.Windows.Forms.Button m_btnCancel;
    }
}
