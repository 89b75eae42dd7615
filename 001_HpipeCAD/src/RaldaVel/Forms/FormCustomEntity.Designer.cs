namespace RaldaVel
{
    partial class FormCustomEntity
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomEntity));
            this.dwgview = new AxMxDrawXLib.AxMxDrawX();
            this.btnLeaderDim = new System.Windows.Forms.Button();
            this.btnInsertLeaderDim = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dwgview)).BeginInit();
            this.SuspendLayout();
            // 
            // dwgview
            // 
            this.dwgview.Enabled = true;
            this.dwgview.Location = new System.Drawing.Point(0, 0);
            this.dwgview.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dwgview.Name = "dwgview";
            this.dwgview.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dwgview.OcxState")));
            this.dwgview.Size = new System.Drawing.Size(974, 566);
            this.dwgview.TabIndex = 2;
            this.dwgview.ImplementCommandEvent += new AxMxDrawXLib._DMxDrawXEvents_ImplementCommandEventEventHandler(this.dwgview_ImplementCommandEvent);
            this.dwgview.DynWorldDraw += new AxMxDrawXLib._DMxDrawXEvents_DynWorldDrawEventHandler(this.dwgview_DynWorldDraw);
            this.dwgview.CustomEntity_Explode += new AxMxDrawXLib._DMxDrawXEvents_CustomEntity_ExplodeEventHandler(this.dwgview_CustomEntity_Explode);
            this.dwgview.CustomEntity_getGripPoints += new AxMxDrawXLib._DMxDrawXEvents_CustomEntity_getGripPointsEventHandler(this.dwgview_CustomEntity_getGripPoints);
            this.dwgview.CustomEntity_moveGripPointsAt += new AxMxDrawXLib._DMxDrawXEvents_CustomEntity_moveGripPointsAtEventHandler(this.dwgview_CustomEntity_moveGripPointsAt);
            // 
            // btnLeaderDim
            // 
            this.btnLeaderDim.Location = new System.Drawing.Point(1006, 43);
            this.btnLeaderDim.Name = "btnLeaderDim";
            this.btnLeaderDim.Size = new System.Drawing.Size(75, 23);
            this.btnLeaderDim.TabIndex = 3;
            this.btnLeaderDim.Text = "button1";
            this.btnLeaderDim.UseVisualStyleBackColor = true;
            this.btnLeaderDim.Click += new System.EventHandler(this.btnLeaderDim_Click);
            // 
            // btnInsertLeaderDim
            // 
            this.btnInsertLeaderDim.Location = new System.Drawing.Point(1006, 100);
            this.btnInsertLeaderDim.Name = "btnInsertLeaderDim";
            this.btnInsertLeaderDim.Size = new System.Drawing.Size(75, 23);
            this.btnInsertLeaderDim.TabIndex = 4;
            this.btnInsertLeaderDim.Text = "button1";
            this.btnInsertLeaderDim.UseVisualStyleBackColor = true;
            this.btnInsertLeaderDim.Click += new System.EventHandler(this.btnInsertLeaderDim_Click);
            // 
            // FormCustomEntity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1112, 566);
            this.Controls.Add(this.btnInsertLeaderDim);
            this.Controls.Add(this.btnLeaderDim);
            this.Controls.Add(this.dwgview);
            this.Name = "FormCustomEntity";
            this.Text = "FormCustomEntity";
            ((System.ComponentModel.ISupportInitialize)(this.dwgview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AxMxDrawXLib.AxMxDrawX dwgview;
        private System.Windows.Forms.Button btnLeaderDim;
        private System.Windows.Forms.Button btnInsertLeaderDim;
    }
}
