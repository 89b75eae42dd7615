using Public.Controls;

namespace RaldaVel
{
    partial class FrmPipeDatel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.txtGSTemp = new SigTextBox();
            this.labGSTemp = new System.Windows.Forms.Label();
            this.panXHTemp = new System.Windows.Forms.Panel();
            this.txtXHTemp = new Public.Controls.SigTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panHSTemp = new System.Windows.Forms.Panel();
            this.txtHSTemp = new Public.Controls.SigTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtGSPZXS = new Public.Controls.SigTextBox();
            this.labGSPZXS = new System.Windows.Forms.Label();
            this.bntSure = new System.Windows.Forms.Button();
            this.bntCancle = new System.Windows.Forms.Button();
            this.panHSPZXS = new System.Windows.Forms.Panel();
            this.txtHSPZXS = new Public.Controls.SigTextBox();
            this.labHSPZXS = new System.Windows.Forms.Label();
            this.panXHTemp.SuspendLayout();
            this.panHSTemp.SuspendLayout();
            this.panHSPZXS.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtGSTemp
            // 
            this.txtGSTemp.Efficacious = ((short)(2));
            this.txtGSTemp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtGSTemp.IsEmpty = false;
            this.txtGSTemp.IsInputMinus = false;
            this.txtGSTemp.IsInputPlus = false;
            this.txtGSTemp.IsInt = Public.Controls.NumberType.YES;
            this.txtGSTemp.IsNumber = Public.Controls.InputSelection.Number;
            this.txtGSTemp.IsPositive = Public.Controls.SymbolSelect.Plus;
            this.txtGSTemp.IsRecord = true;
            this.txtGSTemp.IsRemoveZero = true;
            this.txtGSTemp.Location = new System.Drawing.Point(170, 12);
            this.txtGSTemp.MostValue = new Public.Controls.MostValue(0, 0);
            this.txtGSTemp.Name = "txtGSTemp";
            this.txtGSTemp.Prefix = "";
            this.txtGSTemp.Size = new System.Drawing.Size(64, 21);
            this.txtGSTemp.TabIndex = 13;
            this.txtGSTemp.Text = "130";
            this.txtGSTemp.TextChanged += new System.EventHandler(this.txtGSTemp_TextChanged);
            // 
            // labGSTemp
            // 
            this.labGSTemp.AutoSize = true;
            this.labGSTemp.Location = new System.Drawing.Point(12, 15);
            this.labGSTemp.Name = "labGSTemp";
            this.labGSTemp.Size = new System.Drawing.Size(113, 12);
            this.labGSTemp.TabIndex = 12;
            this.labGSTemp.Text = "计算供水温度（℃）";
            // 
            // panXHTemp
            // 
            this.panXHTemp.Controls.Add(this.txtXHTemp);
            this.panXHTemp.Controls.Add(this.label4);
            this.panXHTemp.Location = new System.Drawing.Point(507, 7);
            this.panXHTemp.Name = "panXHTemp";
            this.panXHTemp.Size = new System.Drawing.Size(248, 30);
            this.panXHTemp.TabIndex = 15;
            // 
            // txtXHTemp
            // 
            this.txtXHTemp.Efficacious = ((short)(2));
            this.txtXHTemp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtXHTemp.IsEmpty = false;
            this.txtXHTemp.IsInputMinus = false;
            this.txtXHTemp.IsInputPlus = false;
            this.txtXHTemp.IsInt = Public.Controls.NumberType.YES;
            this.txtXHTemp.IsNumber = Public.Controls.InputSelection.Number;
            this.txtXHTemp.IsPositive = Public.Controls.SymbolSelect.Plus;
            this.txtXHTemp.IsRecord = true;
            this.txtXHTemp.IsRemoveZero = true;
            this.txtXHTemp.Location = new System.Drawing.Point(161, 1);
            this.txtXHTemp.MostValue = new Public.Controls.MostValue(0, 0);
            this.txtXHTemp.Name = "txtXHTemp";
            this.txtXHTemp.Prefix = "";
            this.txtXHTemp.Size = new System.Drawing.Size(64, 21);
            this.txtXHTemp.TabIndex = 15;
            this.txtXHTemp.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "循环最低温度（℃）";
            // 
            // panHSTemp
            // 
            this.panHSTemp.Controls.Add(this.txtHSTemp);
            this.panHSTemp.Controls.Add(this.label3);
            this.panHSTemp.Location = new System.Drawing.Point(253, 7);
            this.panHSTemp.Name = "panHSTemp";
            this.panHSTemp.Size = new System.Drawing.Size(248, 30);
            this.panHSTemp.TabIndex = 14;
            // 
            // txtHSTemp
            // 
            this.txtHSTemp.Efficacious = ((short)(2));
            this.txtHSTemp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtHSTemp.IsEmpty = false;
            this.txtHSTemp.IsInputMinus = false;
            this.txtHSTemp.IsInputPlus = false;
            this.txtHSTemp.IsInt = Public.Controls.NumberType.YES;
            this.txtHSTemp.IsNumber = Public.Controls.InputSelection.Number;
            this.txtHSTemp.IsPositive = Public.Controls.SymbolSelect.Select;
            this.txtHSTemp.IsRecord = true;
            this.txtHSTemp.IsRemoveZero = true;
            this.txtHSTemp.Location = new System.Drawing.Point(161, 4);
            this.txtHSTemp.MostValue = new Public.Controls.MostValue(0, 0);
            this.txtHSTemp.Name = "txtHSTemp";
            this.txtHSTemp.Prefix = "";
            this.txtHSTemp.Size = new System.Drawing.Size(64, 21);
            this.txtHSTemp.TabIndex = 14;
            this.txtHSTemp.Text = "90";
            this.txtHSTemp.TextChanged += new System.EventHandler(this.txtHSTemp_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "计算回水温度（℃）";
            // 
            // txtGSPZXS
            // 
            this.txtGSPZXS.Efficacious = ((short)(4));
            this.txtGSPZXS.Enabled = false;
            this.txtGSPZXS.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtGSPZXS.IsEmpty = false;
            this.txtGSPZXS.IsInputMinus = false;
            this.txtGSPZXS.IsInputPlus = false;
            this.txtGSPZXS.IsInt = Public.Controls.NumberType.YES;
            this.txtGSPZXS.IsNumber = Public.Controls.InputSelection.Number;
            this.txtGSPZXS.IsPositive = Public.Controls.SymbolSelect.Select;
            this.txtGSPZXS.IsRecord = false;
            this.txtGSPZXS.IsRemoveZero = false;
            this.txtGSPZXS.Location = new System.Drawing.Point(170, 47);
            this.txtGSPZXS.MostValue = new Public.Controls.MostValue(0, 0);
            this.txtGSPZXS.Name = "txtGSPZXS";
            this.txtGSPZXS.Prefix = "";
            this.txtGSPZXS.Size = new System.Drawing.Size(64, 21);
            this.txtGSPZXS.TabIndex = 27;
            this.txtGSPZXS.Text = "0.0124";
            // 
            // labGSPZXS
            // 
            this.labGSPZXS.AutoSize = true;
            this.labGSPZXS.Location = new System.Drawing.Point(12, 51);
            this.labGSPZXS.Name = "labGSPZXS";
            this.labGSPZXS.Size = new System.Drawing.Size(155, 12);
            this.labGSPZXS.TabIndex = 26;
            this.labGSPZXS.Text = "供水线膨胀系数（mm/m.℃）";
            // 
            // bntSure
            // 
            this.bntSure.Location = new System.Drawing.Point(170, 82);
            this.bntSure.Name = "bntSure";
            this.bntSure.Size = new System.Drawing.Size(64, 23);
            this.bntSure.TabIndex = 30;
            this.bntSure.Text = "确定";
            this.bntSure.UseVisualStyleBackColor = true;
            this.bntSure.Click += new System.EventHandler(this.bntSure_Click);
            // 
            // bntCancle
            // 
            this.bntCancle.Location = new System.Drawing.Point(414, 82);
            this.bntCancle.Name = "bntCancle";
            this.bntCancle.Size = new System.Drawing.Size(64, 23);
            this.bntCancle.TabIndex = 31;
            this.bntCancle.Text = "取消";
            this.bntCancle.UseVisualStyleBackColor = true;
            this.bntCancle.Click += new System.EventHandler(this.bntCancle_Click);
            // 
            // panHSPZXS
            // 
            this.panHSPZXS.Controls.Add(this.txtHSPZXS);
            this.panHSPZXS.Controls.Add(this.labHSPZXS);
            this.panHSPZXS.Location = new System.Drawing.Point(253, 44);
            this.panHSPZXS.Name = "panHSPZXS";
            this.panHSPZXS.Size = new System.Drawing.Size(248, 32);
            this.panHSPZXS.TabIndex = 32;
            // 
            // txtHSPZXS
            // 
            this.txtHSPZXS.Efficacious = ((short)(4));
            this.txtHSPZXS.Enabled = false;
            this.txtHSPZXS.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtHSPZXS.IsEmpty = false;
            this.txtHSPZXS.IsInputMinus = false;
            this.txtHSPZXS.IsInputPlus = false;
            this.txtHSPZXS.IsInt = Public.Controls.NumberType.YES;
            this.txtHSPZXS.IsNumber = Public.Controls.InputSelection.Number;
            this.txtHSPZXS.IsPositive = Public.Controls.SymbolSelect.Select;
            this.txtHSPZXS.IsRecord = false;
            this.txtHSPZXS.IsRemoveZero = false;
            this.txtHSPZXS.Location = new System.Drawing.Point(161, 6);
            this.txtHSPZXS.MostValue = new Public.Controls.MostValue(0, 0);
            this.txtHSPZXS.Name = "txtHSPZXS";
            this.txtHSPZXS.Prefix = "";
            this.txtHSPZXS.Size = new System.Drawing.Size(64, 21);
            this.txtHSPZXS.TabIndex = 35;
            this.txtHSPZXS.Text = "0.0122";
            // 
            // labHSPZXS
            // 
            this.labHSPZXS.AutoSize = true;
            this.labHSPZXS.Location = new System.Drawing.Point(3, 10);
            this.labHSPZXS.Name = "labHSPZXS";
            this.labHSPZXS.Size = new System.Drawing.Size(155, 12);
            this.labHSPZXS.TabIndex = 34;
            this.labHSPZXS.Text = "回水线膨胀系数（mm/m.℃）";
            // 
            // FrmPipeDatel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(765, 117);
            this.Controls.Add(this.panHSPZXS);
            this.Controls.Add(this.bntCancle);
            this.Controls.Add(this.bntSure);
            this.Controls.Add(this.txtGSPZXS);
            this.Controls.Add(this.labGSPZXS);
            this.Controls.Add(this.panXHTemp);
            this.Controls.Add(this.panHSTemp);
            this.Controls.Add(this.txtGSTemp);
            this.Controls.Add(this.labGSTemp);
            this.MaximizeBox = false;
            this.Name = "FrmPipeDatel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "热伸长量计算";
            this.Load += new System.EventHandler(this.FrmPipeDatel_Load);
            this.panXHTemp.ResumeLayout(false);
            this.panXHTemp.PerformLayout();
            this.panHSTemp.ResumeLayout(false);
            this.panHSTemp.PerformLayout();
            this.panHSPZXS.ResumeLayout(false);
            this.panHSPZXS.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private SigTextBox txtGSTemp;
        private System.Windows.Forms.Label labGSTemp;
        private System.Windows.Forms.Panel panXHTemp;
        private SigTextBox txtXHTemp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panHSTemp;
        private SigTextBox txtHSTemp;
        private System.Windows.Forms.Label label3;
        private SigTextBox txtGSPZXS;
        private System.Windows.Forms.Label labGSPZXS;
        private System.Windows.Forms.Button bntSure;
        private System.Windows.Forms.Button bntCancle;
        private System.Windows.Forms.Panel panHSPZXS;
        private SigTextBox txtHSPZXS;
        private System.Windows.Forms.Label labHSPZXS;

    }
}
