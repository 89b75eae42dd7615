namespace RaldaVel
{
    partial class Road3DPM_Datas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Road3DPM_Datas));
            this.dwgview = new AxMxDrawXLib.AxMxDrawX();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOpenPM = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dwgview)).BeginInit();
            this.SuspendLayout();
            // 
            // dwgview
            // 
            this.dwgview.Enabled = true;
            this.dwgview.Location = new System.Drawing.Point(6, 37);
            this.dwgview.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dwgview.Name = "dwgview";
            this.dwgview.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dwgview.OcxState")));
            this.dwgview.Size = new System.Drawing.Size(789, 415);
            this.dwgview.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(103, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnOpenPM
            // 
            this.btnOpenPM.Location = new System.Drawing.Point(12, 8);
            this.btnOpenPM.Name = "btnOpenPM";
            this.btnOpenPM.Size = new System.Drawing.Size(75, 23);
            this.btnOpenPM.TabIndex = 4;
            this.btnOpenPM.Text = "打开平面图";
            this.btnOpenPM.UseVisualStyleBackColor = true;
            this.btnOpenPM.Click += new System.EventHandler(this.btnOpenPM_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Road3DPM_Datas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 460);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnOpenPM);
            this.Controls.Add(this.dwgview);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Road3DPM_Datas";
            this.Text = "平面数据";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.dwgview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AxMxDrawXLib.AxMxDrawX dwgview;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnOpenPM;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private static Road3DPM_Datas road3dPMInfo;
    }
}
