namespace RaldaVel
{
    partial class FormAttachMent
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAttachMent));
            this.lbBlockName = new System.Windows.Forms.Label();
            this.cbbBlockName = new System.Windows.Forms.ComboBox();
            this.grbImage = new System.Windows.Forms.GroupBox();
            this.dwgview = new AxMxDrawXLib.AxMxDrawX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grbImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dwgview)).BeginInit();
            this.SuspendLayout();
            // 
            // lbBlockName
            // 
            this.lbBlockName.AutoSize = true;
            this.lbBlockName.Location = new System.Drawing.Point(824, 13);
            this.lbBlockName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbBlockName.Name = "lbBlockName";
            this.lbBlockName.Size = new System.Drawing.Size(67, 15);
            this.lbBlockName.TabIndex = 0;
            this.lbBlockName.Text = "图块名称";
            // 
            // cbbBlockName
            // 
            this.cbbBlockName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbBlockName.FormattingEnabled = true;
            this.cbbBlockName.Items.AddRange(new object[] {
            "阀门",
            "放气门",
            "除污短管及泄水门",
            "泄水门",
            "异径接头",
            "竖向翻身",
            "波纹管补偿器",
            "复式拉杆补偿器",
            "铰链补偿器",
            "π型补偿器",
            "套筒补偿器",
            "固定支架",
            "单向固定支架",
            "导向支架",
            "滑动支架",
            "钢套钢保温疏水节",
            "疏水节",
            "排潮管",
            "堵板",
            "铰链型补偿器",
            "万向铰链型补偿器",
            "旋转补偿器",
            "压力平衡型补偿器",
            "轴向型补偿器"});
            this.cbbBlockName.Location = new System.Drawing.Point(899, 10);
            this.cbbBlockName.Margin = new System.Windows.Forms.Padding(4);
            this.cbbBlockName.Name = "cbbBlockName";
            this.cbbBlockName.Size = new System.Drawing.Size(112, 23);
            this.cbbBlockName.TabIndex = 1;
            this.cbbBlockName.TextChanged += new System.EventHandler(this.cbbBlockName_TextChanged);
            // 
            // grbImage
            // 
            this.grbImage.Controls.Add(this.dwgview);
            this.grbImage.Location = new System.Drawing.Point(827, 41);
            this.grbImage.Margin = new System.Windows.Forms.Padding(4);
            this.grbImage.Name = "grbImage";
            this.grbImage.Padding = new System.Windows.Forms.Padding(4);
            this.grbImage.Size = new System.Drawing.Size(184, 143);
            this.grbImage.TabIndex = 4;
            this.grbImage.TabStop = false;
            this.grbImage.Text = "示意图";
            // 
            // dwgview
            // 
            this.dwgview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dwgview.Enabled = true;
            this.dwgview.Location = new System.Drawing.Point(4, 22);
            this.dwgview.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dwgview.Name = "dwgview";
            this.dwgview.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dwgview.OcxState")));
            this.dwgview.Size = new System.Drawing.Size(176, 117);
            this.dwgview.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(13, 13);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 212);
            this.panel1.TabIndex = 6;
            // 
            // FormAttachMent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(500, 233);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grbImage);
            this.Controls.Add(this.cbbBlockName);
            this.Controls.Add(this.lbBlockName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAttachMent";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加附件";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAttachMent_FormClosing);
            this.Load += new System.EventHandler(this.FormAttachMent_Load);
            this.grbImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dwgview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbBlockName;
        private System.Windows.Forms.GroupBox grbImage;
        public System.Windows.Forms.ComboBox cbbBlockName;
        private AxMxDrawXLib.AxMxDrawX dwgview;
        private System.Windows.Forms.Panel panel1;
    }
}
