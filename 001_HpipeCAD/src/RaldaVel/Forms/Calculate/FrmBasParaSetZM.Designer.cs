namespace RaldaVel
{
    partial class FrmBasParaSetZM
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panAZTemp = new System.Windows.Forms.Panel();
            this.txtAZTemp = new Public.Controls.SigTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.ComSJPre = new System.Windows.Forms.ComboBox();
            this.txtSYXS = new Public.Controls.SigTextBox();
            this.txtHTemp = new Public.Controls.SigTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panHSTemp = new System.Windows.Forms.Panel();
            this.txtLTemp = new Public.Controls.SigTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bntCancle = new System.Windows.Forms.Button();
            this.bntSure = new System.Windows.Forms.Button();
            this.txtSYPre = new Public.Controls.SigTextBox();
            this.sigTextBox1 = new Public.Controls.SigTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.panAZTemp.SuspendLayout();
            this.panHSTemp.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.sigTextBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.panAZTemp);
            this.groupBox1.Controls.Add(this.ComSJPre);
            this.groupBox1.Controls.Add(this.txtSYXS);
            this.groupBox1.Controls.Add(this.txtHTemp);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.panHSTemp);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(16, 15);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(689, 163);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "计算参数";
            // 
            // panAZTemp
            // 
            this.panAZTemp.Controls.Add(this.txtAZTemp);
            this.panAZTemp.Controls.Add(this.label12);
            this.panAZTemp.Location = new System.Drawing.Point(11, 55);
            this.panAZTemp.Margin = new System.Windows.Forms.Padding(4);
            this.panAZTemp.Name = "panAZTemp";
            this.panAZTemp.Size = new System.Drawing.Size(331, 31);
            this.panAZTemp.TabIndex = 16;
            // 
            // txtAZTemp
            // 
            this.txtAZTemp.Efficacious = 2;
            this.txtAZTemp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAZTemp.IsEmpty = false;
            this.txtAZTemp.IsInputMinus = false;
            this.txtAZTemp.IsInputPlus = false;
            this.txtAZTemp.IsInt = Public.Controls.NumberType.PositiveInt;
            this.txtAZTemp.IsNumber = Public.Controls.InputSelection.Number;
            this.txtAZTemp.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtAZTemp.IsRecord = true;
            this.txtAZTemp.IsRemoveZero = true;
            this.txtAZTemp.Location = new System.Drawing.Point(215, 2);
            this.txtAZTemp.Margin = new System.Windows.Forms.Padding(4);
            this.txtAZTemp.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtAZTemp.Name = "txtAZTemp";
            this.txtAZTemp.Prefix = "";
            this.txtAZTemp.Size = new System.Drawing.Size(84, 25);
            this.txtAZTemp.TabIndex = 15;
            this.txtAZTemp.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 6);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(112, 15);
            this.label12.TabIndex = 0;
            this.label12.Text = "安装温度（℃）";
            // 
            // ComSJPre
            // 
            this.ComSJPre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComSJPre.FormattingEnabled = true;
            this.ComSJPre.Location = new System.Drawing.Point(225, 98);
            this.ComSJPre.Margin = new System.Windows.Forms.Padding(4);
            this.ComSJPre.Name = "ComSJPre";
            this.ComSJPre.Size = new System.Drawing.Size(84, 23);
            this.ComSJPre.TabIndex = 31;
            this.ComSJPre.SelectedIndexChanged += new System.EventHandler(this.ComSJPre_SelectedIndexChanged);
            // 
            // txtSYXS
            // 
            this.txtSYXS.Efficacious = 2;
            this.txtSYXS.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSYXS.IsEmpty = false;
            this.txtSYXS.IsInputMinus = false;
            this.txtSYXS.IsInputPlus = false;
            this.txtSYXS.IsInt = Public.Controls.NumberType.PositiveInt;
            this.txtSYXS.IsNumber = Public.Controls.InputSelection.Number;
            this.txtSYXS.IsPositive = Public.Controls.SymbolSelect.StandardSymbol;
            this.txtSYXS.IsRecord = false;
            this.txtSYXS.IsRemoveZero = false;
            this.txtSYXS.Location = new System.Drawing.Point(564, 90);
            this.txtSYXS.Margin = new System.Windows.Forms.Padding(4);
            this.txtSYXS.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtSYXS.Name = "txtSYXS";
            this.txtSYXS.Prefix = "";
            this.txtSYXS.Size = new System.Drawing.Size(84, 25);
            this.txtSYXS.TabIndex = 15;
            this.txtSYXS.Text = "2";
            // 
            // txtHTemp
            // 
            this.txtHTemp.Efficacious = 2;
            this.txtHTemp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtHTemp.IsEmpty = false;
            this.txtHTemp.IsInputMinus = false;
            this.txtHTemp.IsInputPlus = false;
            this.txtHTemp.IsInt = Public.Controls.NumberType.PositiveInt;
            this.txtHTemp.IsNumber = Public.Controls.InputSelection.Number;
            this.txtHTemp.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtHTemp.IsRecord = true;
            this.txtHTemp.IsRemoveZero = true;
            this.txtHTemp.Location = new System.Drawing.Point(225, 21);
            this.txtHTemp.Margin = new System.Windows.Forms.Padding(4);
            this.txtHTemp.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtHTemp.Name = "txtHTemp";
            this.txtHTemp.Prefix = "";
            this.txtHTemp.Size = new System.Drawing.Size(84, 25);
            this.txtHTemp.TabIndex = 11;
            this.txtHTemp.Text = "130";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(353, 101);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 15);
            this.label6.TabIndex = 6;
            this.label6.Text = "压力试验系数";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 104);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "设计压力（MPa）";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // panHSTemp
            // 
            this.panHSTemp.Controls.Add(this.txtLTemp);
            this.panHSTemp.Controls.Add(this.label3);
            this.panHSTemp.Location = new System.Drawing.Point(349, 15);
            this.panHSTemp.Margin = new System.Windows.Forms.Padding(4);
            this.panHSTemp.Name = "panHSTemp";
            this.panHSTemp.Size = new System.Drawing.Size(331, 38);
            this.panHSTemp.TabIndex = 2;
            // 
            // txtLTemp
            // 
            this.txtLTemp.Efficacious = 2;
            this.txtLTemp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLTemp.IsEmpty = false;
            this.txtLTemp.IsInputMinus = false;
            this.txtLTemp.IsInputPlus = false;
            this.txtLTemp.IsInt = Public.Controls.NumberType.PositiveInt;
            this.txtLTemp.IsNumber = Public.Controls.InputSelection.Number;
            this.txtLTemp.IsPositive = Public.Controls.SymbolSelect.StandardSymbol;
            this.txtLTemp.IsRecord = true;
            this.txtLTemp.IsRemoveZero = true;
            this.txtLTemp.Location = new System.Drawing.Point(215, 5);
            this.txtLTemp.Margin = new System.Windows.Forms.Padding(4);
            this.txtLTemp.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLTemp.Name = "txtLTemp";
            this.txtLTemp.Prefix = "";
            this.txtLTemp.Size = new System.Drawing.Size(84, 25);
            this.txtLTemp.TabIndex = 14;
            this.txtLTemp.Text = "10";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 12);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(142, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "最低循环温度（℃）";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 28);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "最高循环温度（℃）";
            // 
            // bntCancle
            // 
            this.bntCancle.Location = new System.Drawing.Point(372, 187);
            this.bntCancle.Margin = new System.Windows.Forms.Padding(4);
            this.bntCancle.Name = "bntCancle";
            this.bntCancle.Size = new System.Drawing.Size(85, 29);
            this.bntCancle.TabIndex = 9;
            this.bntCancle.Text = "取消";
            this.bntCancle.UseVisualStyleBackColor = true;
            this.bntCancle.Click += new System.EventHandler(this.bntCancle_Click);
            // 
            // bntSure
            // 
            this.bntSure.Location = new System.Drawing.Point(236, 186);
            this.bntSure.Margin = new System.Windows.Forms.Padding(4);
            this.bntSure.Name = "bntSure";
            this.bntSure.Size = new System.Drawing.Size(85, 29);
            this.bntSure.TabIndex = 8;
            this.bntSure.Text = "确定";
            this.bntSure.UseVisualStyleBackColor = true;
            this.bntSure.Click += new System.EventHandler(this.bntSure_Click);
            // 
            // txtSYPre
            // 
            this.txtSYPre.Efficacious = 2;
            this.txtSYPre.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSYPre.IsEmpty = false;
            this.txtSYPre.IsInputMinus = false;
            this.txtSYPre.IsInputPlus = false;
            this.txtSYPre.IsInt = Public.Controls.NumberType.PositiveInt;
            this.txtSYPre.IsNumber = Public.Controls.InputSelection.Number;
            this.txtSYPre.IsPositive = Public.Controls.SymbolSelect.StandardSymbol;
            this.txtSYPre.IsRecord = false;
            this.txtSYPre.IsRemoveZero = false;
            this.txtSYPre.Location = new System.Drawing.Point(423, 72);
            this.txtSYPre.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtSYPre.Name = "txtSYPre";
            this.txtSYPre.Prefix = "";
            this.txtSYPre.Size = new System.Drawing.Size(64, 25);
            this.txtSYPre.TabIndex = 15;
            this.txtSYPre.Text = "2";
            // 
            // sigTextBox1
            // 
            this.sigTextBox1.Efficacious = 2;
            this.sigTextBox1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sigTextBox1.IsEmpty = false;
            this.sigTextBox1.IsInputMinus = false;
            this.sigTextBox1.IsInputPlus = false;
            this.sigTextBox1.IsInt = Public.Controls.NumberType.PositiveInt;
            this.sigTextBox1.IsNumber = Public.Controls.InputSelection.Number;
            this.sigTextBox1.IsPositive = Public.Controls.SymbolSelect.StandardSymbol;
            this.sigTextBox1.IsRecord = false;
            this.sigTextBox1.IsRemoveZero = false;
            this.sigTextBox1.Location = new System.Drawing.Point(225, 127);
            this.sigTextBox1.Margin = new System.Windows.Forms.Padding(4);
            this.sigTextBox1.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.sigTextBox1.Name = "sigTextBox1";
            this.sigTextBox1.Prefix = "";
            this.sigTextBox1.Size = new System.Drawing.Size(84, 25);
            this.sigTextBox1.TabIndex = 33;
            this.sigTextBox1.Text = "3";
            this.toolTip1.SetToolTip(this.sigTextBox1, "驻点计算位移容差");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 138);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 15);
            this.label1.TabIndex = 32;
            this.label1.Text = "设置容差(mm)";
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // FrmBasParaSetZM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 229);
            this.Controls.Add(this.bntCancle);
            this.Controls.Add(this.bntSure);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "FrmBasParaSetZM";
            this.Text = "基础数据设置";
            this.Load += new System.EventHandler(this.FrmBasParaSet_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panAZTemp.ResumeLayout(false);
            this.panAZTemp.PerformLayout();
            this.panHSTemp.ResumeLayout(false);
            this.panHSTemp.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panHSTemp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bntCancle;
        private System.Windows.Forms.Button bntSure;
        private Public.Controls.SigTextBox txtSYXS;
        private Public.Controls.SigTextBox txtHTemp;
        private Public.Controls.SigTextBox txtLTemp;
        private System.Windows.Forms.ComboBox ComSJPre;
        private System.Windows.Forms.Panel panAZTemp;
        private Public.Controls.SigTextBox txtAZTemp;
        private System.Windows.Forms.Label label12;
        private Public.Controls.SigTextBox txtSYPre;
        private Public.Controls.SigTextBox sigTextBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
    }
}
