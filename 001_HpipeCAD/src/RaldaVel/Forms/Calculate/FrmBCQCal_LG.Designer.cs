namespace RaldaVel
{
    partial class FrmBCQCal_LG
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtnum2 = new Public.Controls.SigTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtnum1 = new Public.Controls.SigTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtL2 = new Public.Controls.SigTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comBCQType = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.comPLH = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtLL2_H = new Public.Controls.SigTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cheUserSet_H = new System.Windows.Forms.CheckBox();
            this.txtLLZ_H = new Public.Controls.SigTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtLLF_H = new Public.Controls.SigTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtLL1_H = new Public.Controls.SigTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtKx_H = new Public.Controls.SigTextBox();
            this.txtdeltx_H = new Public.Controls.SigTextBox();
            this.txtA_H = new Public.Controls.SigTextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.comBCQModel_H = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.comFact_H = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.comPLG = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtLL2_G = new Public.Controls.SigTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cheUserSet_G = new System.Windows.Forms.CheckBox();
            this.txtLLZ_G = new Public.Controls.SigTextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtLLF_G = new Public.Controls.SigTextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtKx_G = new Public.Controls.SigTextBox();
            this.txtdeltx_G = new Public.Controls.SigTextBox();
            this.txtA_G = new Public.Controls.SigTextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.comBCQModel_G = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.comFact_G = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtLL1_G = new Public.Controls.SigTextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtAngle = new Public.Controls.SigTextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.comDN = new System.Windows.Forms.ComboBox();
            this.label45 = new System.Windows.Forms.Label();
            this.txtL1 = new Public.Controls.SigTextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.butCancel = new System.Windows.Forms.Button();
            this.butSure = new System.Windows.Forms.Button();
            this.sigTextBox3 = new Public.Controls.SigTextBox();
            this.groupBox3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtnum2);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.txtnum1);
            this.groupBox3.Controls.Add(this.panel2);
            this.groupBox3.Controls.Add(this.label47);
            this.groupBox3.Controls.Add(this.label48);
            this.groupBox3.Location = new System.Drawing.Point(4, 15);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(1192, 568);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "管段基本参数";
            // 
            // txtnum2
            // 
            this.txtnum2.Efficacious = -1;
            this.txtnum2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtnum2.IsEmpty = false;
            this.txtnum2.IsInputMinus = false;
            this.txtnum2.IsInputPlus = false;
            this.txtnum2.IsInt = Public.Controls.NumberType.Int;
            this.txtnum2.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtnum2.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtnum2.IsRecord = true;
            this.txtnum2.IsRemoveZero = true;
            this.txtnum2.Location = new System.Drawing.Point(241, 24);
            this.txtnum2.Margin = new System.Windows.Forms.Padding(4);
            this.txtnum2.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtnum2.Name = "txtnum2";
            this.txtnum2.Prefix = "";
            this.txtnum2.Size = new System.Drawing.Size(52, 25);
            this.txtnum2.TabIndex = 30;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(219, 29);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(15, 15);
            this.label18.TabIndex = 29;
            this.label18.Text = "-";
            // 
            // txtnum1
            // 
            this.txtnum1.Efficacious = -1;
            this.txtnum1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtnum1.IsEmpty = false;
            this.txtnum1.IsInputMinus = false;
            this.txtnum1.IsInputPlus = false;
            this.txtnum1.IsInt = Public.Controls.NumberType.Int;
            this.txtnum1.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtnum1.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtnum1.IsRecord = false;
            this.txtnum1.IsRemoveZero = true;
            this.txtnum1.Location = new System.Drawing.Point(157, 24);
            this.txtnum1.Margin = new System.Windows.Forms.Padding(4);
            this.txtnum1.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtnum1.Name = "txtnum1";
            this.txtnum1.Prefix = "";
            this.txtnum1.Size = new System.Drawing.Size(52, 25);
            this.txtnum1.TabIndex = 28;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtL2);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.comBCQType);
            this.panel2.Controls.Add(this.label36);
            this.panel2.Controls.Add(this.groupBox4);
            this.panel2.Controls.Add(this.groupBox5);
            this.panel2.Controls.Add(this.txtAngle);
            this.panel2.Controls.Add(this.label44);
            this.panel2.Controls.Add(this.comDN);
            this.panel2.Controls.Add(this.label45);
            this.panel2.Controls.Add(this.txtL1);
            this.panel2.Controls.Add(this.label46);
            this.panel2.Location = new System.Drawing.Point(7, 60);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(968, 500);
            this.panel2.TabIndex = 8;
            // 
            // txtL2
            // 
            this.txtL2.Efficacious = 1;
            this.txtL2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtL2.IsEmpty = false;
            this.txtL2.IsInputMinus = false;
            this.txtL2.IsInputPlus = false;
            this.txtL2.IsInt = Public.Controls.NumberType.Double;
            this.txtL2.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtL2.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtL2.IsRecord = false;
            this.txtL2.IsRemoveZero = true;
            this.txtL2.Location = new System.Drawing.Point(751, 41);
            this.txtL2.Margin = new System.Windows.Forms.Padding(4);
            this.txtL2.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtL2.Name = "txtL2";
            this.txtL2.Prefix = "";
            this.txtL2.Size = new System.Drawing.Size(84, 25);
            this.txtL2.TabIndex = 79;
            this.txtL2.Text = "50";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(511, 46);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 15);
            this.label3.TabIndex = 78;
            this.label3.Text = "管段长度L2（m）";
            // 
            // comBCQType
            // 
            this.comBCQType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBCQType.FormattingEnabled = true;
            this.comBCQType.Location = new System.Drawing.Point(192, 79);
            this.comBCQType.Margin = new System.Windows.Forms.Padding(4);
            this.comBCQType.Name = "comBCQType";
            this.comBCQType.Size = new System.Drawing.Size(188, 23);
            this.comBCQType.TabIndex = 76;
            this.comBCQType.SelectedIndexChanged += new System.EventHandler(this.comBCQType_SelectedIndexChanged);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(20, 82);
            this.label36.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(82, 15);
            this.label36.TabIndex = 75;
            this.label36.Text = "补偿器类型";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.comPLH);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.txtLL2_H);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.cheUserSet_H);
            this.groupBox4.Controls.Add(this.txtLLZ_H);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.txtLLF_H);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.txtLL1_H);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.txtKx_H);
            this.groupBox4.Controls.Add(this.txtdeltx_H);
            this.groupBox4.Controls.Add(this.txtA_H);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.comBCQModel_H);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.comFact_H);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Location = new System.Drawing.Point(505, 115);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(459, 378);
            this.groupBox4.TabIndex = 47;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "回水";
            // 
            // comPLH
            // 
            this.comPLH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPLH.Enabled = false;
            this.comPLH.FormattingEnabled = true;
            this.comPLH.Items.AddRange(new object[] {
            "500",
            "1000"});
            this.comPLH.Location = new System.Drawing.Point(277, 191);
            this.comPLH.Margin = new System.Windows.Forms.Padding(4);
            this.comPLH.Name = "comPLH";
            this.comPLH.Size = new System.Drawing.Size(84, 23);
            this.comPLH.TabIndex = 101;
            this.comPLH.SelectedIndexChanged += new System.EventHandler(this.comPLH_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 201);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 15);
            this.label6.TabIndex = 100;
            this.label6.Text = "设计疲劳次数";
            // 
            // txtLL2_H
            // 
            this.txtLL2_H.Efficacious = 1;
            this.txtLL2_H.Enabled = false;
            this.txtLL2_H.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLL2_H.IsEmpty = false;
            this.txtLL2_H.IsInputMinus = false;
            this.txtLL2_H.IsInputPlus = false;
            this.txtLL2_H.IsInt = Public.Controls.NumberType.Double;
            this.txtLL2_H.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLL2_H.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLL2_H.IsRecord = false;
            this.txtLL2_H.IsRemoveZero = false;
            this.txtLL2_H.Location = new System.Drawing.Point(277, 56);
            this.txtLL2_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtLL2_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLL2_H.Name = "txtLL2_H";
            this.txtLL2_H.Prefix = "";
            this.txtLL2_H.Size = new System.Drawing.Size(84, 25);
            this.txtLL2_H.TabIndex = 83;
            this.txtLL2_H.Text = "0";
            this.txtLL2_H.TextChanged += new System.EventHandler(this.txtLL2_H_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(189, 15);
            this.label2.TabIndex = 82;
            this.label2.Text = "回水管热伸长量△L2（mm）";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cheUserSet_H
            // 
            this.cheUserSet_H.AutoSize = true;
            this.cheUserSet_H.ForeColor = System.Drawing.SystemColors.Highlight;
            this.cheUserSet_H.Location = new System.Drawing.Point(373, 156);
            this.cheUserSet_H.Margin = new System.Windows.Forms.Padding(4);
            this.cheUserSet_H.Name = "cheUserSet_H";
            this.cheUserSet_H.Size = new System.Drawing.Size(74, 19);
            this.cheUserSet_H.TabIndex = 81;
            this.cheUserSet_H.Text = "自定义";
            this.cheUserSet_H.UseVisualStyleBackColor = true;
            this.cheUserSet_H.CheckedChanged += new System.EventHandler(this.cheUserSet_H_CheckedChanged);
            // 
            // txtLLZ_H
            // 
            this.txtLLZ_H.Efficacious = 1;
            this.txtLLZ_H.Enabled = false;
            this.txtLLZ_H.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLZ_H.IsEmpty = false;
            this.txtLLZ_H.IsInputMinus = false;
            this.txtLLZ_H.IsInputPlus = false;
            this.txtLLZ_H.IsInt = Public.Controls.NumberType.Double;
            this.txtLLZ_H.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLLZ_H.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLZ_H.IsRecord = false;
            this.txtLLZ_H.IsRemoveZero = false;
            this.txtLLZ_H.Location = new System.Drawing.Point(277, 122);
            this.txtLLZ_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtLLZ_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLZ_H.Name = "txtLLZ_H";
            this.txtLLZ_H.Prefix = "";
            this.txtLLZ_H.Size = new System.Drawing.Size(84, 25);
            this.txtLLZ_H.TabIndex = 64;
            this.txtLLZ_H.Text = "0";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 129);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(128, 15);
            this.label19.TabIndex = 63;
            this.label19.Text = "总热伸长量（mm）";
            // 
            // txtLLF_H
            // 
            this.txtLLF_H.Efficacious = 1;
            this.txtLLF_H.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLF_H.IsEmpty = false;
            this.txtLLF_H.IsInputMinus = false;
            this.txtLLF_H.IsInputPlus = false;
            this.txtLLF_H.IsInt = Public.Controls.NumberType.Double;
            this.txtLLF_H.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLLF_H.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLF_H.IsRecord = false;
            this.txtLLF_H.IsRemoveZero = false;
            this.txtLLF_H.Location = new System.Drawing.Point(277, 89);
            this.txtLLF_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtLLF_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLF_H.Name = "txtLLF_H";
            this.txtLLF_H.Prefix = "";
            this.txtLLF_H.Size = new System.Drawing.Size(84, 25);
            this.txtLLF_H.TabIndex = 62;
            this.txtLLF_H.Text = "0";
            this.txtLLF_H.TextChanged += new System.EventHandler(this.txtLLF_H_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 95);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(173, 15);
            this.label20.TabIndex = 61;
            this.label20.Text = "附加端点热伸长量（mm）";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(371, 31);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(55, 15);
            this.label21.TabIndex = 60;
            this.label21.Text = "label4";
            this.label21.Visible = false;
            // 
            // txtLL1_H
            // 
            this.txtLL1_H.Efficacious = 1;
            this.txtLL1_H.Enabled = false;
            this.txtLL1_H.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLL1_H.IsEmpty = false;
            this.txtLL1_H.IsInputMinus = false;
            this.txtLL1_H.IsInputPlus = false;
            this.txtLL1_H.IsInt = Public.Controls.NumberType.Double;
            this.txtLL1_H.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLL1_H.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLL1_H.IsRecord = false;
            this.txtLL1_H.IsRemoveZero = false;
            this.txtLL1_H.Location = new System.Drawing.Point(277, 25);
            this.txtLL1_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtLL1_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLL1_H.Name = "txtLL1_H";
            this.txtLL1_H.Prefix = "";
            this.txtLL1_H.Size = new System.Drawing.Size(84, 25);
            this.txtLL1_H.TabIndex = 59;
            this.txtLL1_H.Text = "0";
            this.txtLL1_H.TextChanged += new System.EventHandler(this.txtLL1_H_TextChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 31);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(189, 15);
            this.label22.TabIndex = 58;
            this.label22.Text = "回水管热伸长量△L1（mm）";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtKx_H
            // 
            this.txtKx_H.Efficacious = -1;
            this.txtKx_H.Enabled = false;
            this.txtKx_H.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtKx_H.IsEmpty = true;
            this.txtKx_H.IsInputMinus = true;
            this.txtKx_H.IsInputPlus = false;
            this.txtKx_H.IsInt = Public.Controls.NumberType.None;
            this.txtKx_H.IsNumber = Public.Controls.InputSelection.No;
            this.txtKx_H.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtKx_H.IsRecord = false;
            this.txtKx_H.IsRemoveZero = false;
            this.txtKx_H.Location = new System.Drawing.Point(279, 334);
            this.txtKx_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtKx_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtKx_H.Name = "txtKx_H";
            this.txtKx_H.Prefix = null;
            this.txtKx_H.Size = new System.Drawing.Size(84, 25);
            this.txtKx_H.TabIndex = 50;
            // 
            // txtdeltx_H
            // 
            this.txtdeltx_H.Efficacious = -1;
            this.txtdeltx_H.Enabled = false;
            this.txtdeltx_H.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtdeltx_H.IsEmpty = true;
            this.txtdeltx_H.IsInputMinus = true;
            this.txtdeltx_H.IsInputPlus = false;
            this.txtdeltx_H.IsInt = Public.Controls.NumberType.None;
            this.txtdeltx_H.IsNumber = Public.Controls.InputSelection.No;
            this.txtdeltx_H.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtdeltx_H.IsRecord = false;
            this.txtdeltx_H.IsRemoveZero = false;
            this.txtdeltx_H.Location = new System.Drawing.Point(279, 298);
            this.txtdeltx_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtdeltx_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtdeltx_H.Name = "txtdeltx_H";
            this.txtdeltx_H.Prefix = null;
            this.txtdeltx_H.Size = new System.Drawing.Size(84, 25);
            this.txtdeltx_H.TabIndex = 49;
            // 
            // txtA_H
            // 
            this.txtA_H.Efficacious = -1;
            this.txtA_H.Enabled = false;
            this.txtA_H.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtA_H.IsEmpty = true;
            this.txtA_H.IsInputMinus = true;
            this.txtA_H.IsInputPlus = false;
            this.txtA_H.IsInt = Public.Controls.NumberType.None;
            this.txtA_H.IsNumber = Public.Controls.InputSelection.No;
            this.txtA_H.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtA_H.IsRecord = false;
            this.txtA_H.IsRemoveZero = false;
            this.txtA_H.Location = new System.Drawing.Point(279, 262);
            this.txtA_H.Margin = new System.Windows.Forms.Padding(4);
            this.txtA_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtA_H.Name = "txtA_H";
            this.txtA_H.Prefix = null;
            this.txtA_H.Size = new System.Drawing.Size(84, 25);
            this.txtA_H.TabIndex = 48;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(12, 341);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(123, 15);
            this.label24.TabIndex = 47;
            this.label24.Text = "刚度Kx1（N/mm）";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(12, 309);
            this.label25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(146, 15);
            this.label25.TabIndex = 46;
            this.label25.Text = "补偿量deltx1（mm）";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(12, 274);
            this.label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(137, 15);
            this.label26.TabIndex = 45;
            this.label26.Text = "有效面积A1（mm2）";
            // 
            // comBCQModel_H
            // 
            this.comBCQModel_H.FormattingEnabled = true;
            this.comBCQModel_H.Location = new System.Drawing.Point(173, 224);
            this.comBCQModel_H.Margin = new System.Windows.Forms.Padding(4);
            this.comBCQModel_H.Name = "comBCQModel_H";
            this.comBCQModel_H.Size = new System.Drawing.Size(188, 23);
            this.comBCQModel_H.TabIndex = 44;
            this.comBCQModel_H.TextChanged += new System.EventHandler(this.comBCQModel_H_TextChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(12, 238);
            this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(82, 15);
            this.label27.TabIndex = 43;
            this.label27.Text = "补偿器型号";
            // 
            // comFact_H
            // 
            this.comFact_H.FormattingEnabled = true;
            this.comFact_H.Location = new System.Drawing.Point(173, 156);
            this.comFact_H.Margin = new System.Windows.Forms.Padding(4);
            this.comFact_H.Name = "comFact_H";
            this.comFact_H.Size = new System.Drawing.Size(188, 23);
            this.comFact_H.TabIndex = 42;
            this.comFact_H.TextChanged += new System.EventHandler(this.comFact_H_TextChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(11, 164);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(67, 15);
            this.label28.TabIndex = 41;
            this.label28.Text = "设备厂商";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.comPLG);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.txtLL2_G);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.cheUserSet_G);
            this.groupBox5.Controls.Add(this.txtLLZ_G);
            this.groupBox5.Controls.Add(this.label30);
            this.groupBox5.Controls.Add(this.txtLLF_G);
            this.groupBox5.Controls.Add(this.label31);
            this.groupBox5.Controls.Add(this.txtKx_G);
            this.groupBox5.Controls.Add(this.txtdeltx_G);
            this.groupBox5.Controls.Add(this.txtA_G);
            this.groupBox5.Controls.Add(this.label37);
            this.groupBox5.Controls.Add(this.label38);
            this.groupBox5.Controls.Add(this.label39);
            this.groupBox5.Controls.Add(this.comBCQModel_G);
            this.groupBox5.Controls.Add(this.label40);
            this.groupBox5.Controls.Add(this.comFact_G);
            this.groupBox5.Controls.Add(this.label41);
            this.groupBox5.Controls.Add(this.label42);
            this.groupBox5.Controls.Add(this.txtLL1_G);
            this.groupBox5.Controls.Add(this.label43);
            this.groupBox5.Location = new System.Drawing.Point(11, 115);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(456, 378);
            this.groupBox5.TabIndex = 46;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "供水";
            // 
            // comPLG
            // 
            this.comPLG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPLG.FormattingEnabled = true;
            this.comPLG.Items.AddRange(new object[] {
            "500",
            "1000"});
            this.comPLG.Location = new System.Drawing.Point(280, 191);
            this.comPLG.Margin = new System.Windows.Forms.Padding(4);
            this.comPLG.Name = "comPLG";
            this.comPLG.Size = new System.Drawing.Size(84, 23);
            this.comPLG.TabIndex = 99;
            this.comPLG.SelectedIndexChanged += new System.EventHandler(this.comPLG_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 201);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 15);
            this.label5.TabIndex = 98;
            this.label5.Text = "设计疲劳次数";
            // 
            // txtLL2_G
            // 
            this.txtLL2_G.Efficacious = 1;
            this.txtLL2_G.Enabled = false;
            this.txtLL2_G.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLL2_G.IsEmpty = false;
            this.txtLL2_G.IsInputMinus = false;
            this.txtLL2_G.IsInputPlus = false;
            this.txtLL2_G.IsInt = Public.Controls.NumberType.Double;
            this.txtLL2_G.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLL2_G.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLL2_G.IsRecord = false;
            this.txtLL2_G.IsRemoveZero = false;
            this.txtLL2_G.Location = new System.Drawing.Point(280, 59);
            this.txtLL2_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtLL2_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLL2_G.Name = "txtLL2_G";
            this.txtLL2_G.Prefix = "";
            this.txtLL2_G.Size = new System.Drawing.Size(84, 25);
            this.txtLL2_G.TabIndex = 97;
            this.txtLL2_G.Text = "0";
            this.txtLL2_G.TextChanged += new System.EventHandler(this.txtLL2_G_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 66);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(189, 15);
            this.label1.TabIndex = 96;
            this.label1.Text = "供水管热伸长量△L2（mm）";
            // 
            // cheUserSet_G
            // 
            this.cheUserSet_G.AutoSize = true;
            this.cheUserSet_G.ForeColor = System.Drawing.SystemColors.Highlight;
            this.cheUserSet_G.Location = new System.Drawing.Point(373, 162);
            this.cheUserSet_G.Margin = new System.Windows.Forms.Padding(4);
            this.cheUserSet_G.Name = "cheUserSet_G";
            this.cheUserSet_G.Size = new System.Drawing.Size(74, 19);
            this.cheUserSet_G.TabIndex = 95;
            this.cheUserSet_G.Text = "自定义";
            this.cheUserSet_G.UseVisualStyleBackColor = true;
            this.cheUserSet_G.CheckedChanged += new System.EventHandler(this.cheUserSet_G_CheckedChanged);
            // 
            // txtLLZ_G
            // 
            this.txtLLZ_G.Efficacious = 1;
            this.txtLLZ_G.Enabled = false;
            this.txtLLZ_G.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLZ_G.IsEmpty = false;
            this.txtLLZ_G.IsInputMinus = false;
            this.txtLLZ_G.IsInputPlus = false;
            this.txtLLZ_G.IsInt = Public.Controls.NumberType.Double;
            this.txtLLZ_G.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLLZ_G.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLZ_G.IsRecord = false;
            this.txtLLZ_G.IsRemoveZero = false;
            this.txtLLZ_G.Location = new System.Drawing.Point(280, 126);
            this.txtLLZ_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtLLZ_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLZ_G.Name = "txtLLZ_G";
            this.txtLLZ_G.Prefix = "";
            this.txtLLZ_G.Size = new System.Drawing.Size(84, 25);
            this.txtLLZ_G.TabIndex = 94;
            this.txtLLZ_G.Text = "0";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(15, 132);
            this.label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(128, 15);
            this.label30.TabIndex = 93;
            this.label30.Text = "总热伸长量（mm）";
            // 
            // txtLLF_G
            // 
            this.txtLLF_G.Efficacious = 1;
            this.txtLLF_G.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLF_G.IsEmpty = false;
            this.txtLLF_G.IsInputMinus = false;
            this.txtLLF_G.IsInputPlus = false;
            this.txtLLF_G.IsInt = Public.Controls.NumberType.Double;
            this.txtLLF_G.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLLF_G.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLF_G.IsRecord = false;
            this.txtLLF_G.IsRemoveZero = false;
            this.txtLLF_G.Location = new System.Drawing.Point(280, 92);
            this.txtLLF_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtLLF_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLF_G.Name = "txtLLF_G";
            this.txtLLF_G.Prefix = "";
            this.txtLLF_G.Size = new System.Drawing.Size(84, 25);
            this.txtLLF_G.TabIndex = 92;
            this.txtLLF_G.Text = "0";
            this.txtLLF_G.TextChanged += new System.EventHandler(this.txtLLF_G_TextChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(15, 99);
            this.label31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(173, 15);
            this.label31.TabIndex = 91;
            this.label31.Text = "附加端点热伸长量（mm）";
            // 
            // txtKx_G
            // 
            this.txtKx_G.Efficacious = -1;
            this.txtKx_G.Enabled = false;
            this.txtKx_G.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtKx_G.IsEmpty = true;
            this.txtKx_G.IsInputMinus = true;
            this.txtKx_G.IsInputPlus = false;
            this.txtKx_G.IsInt = Public.Controls.NumberType.None;
            this.txtKx_G.IsNumber = Public.Controls.InputSelection.No;
            this.txtKx_G.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtKx_G.IsRecord = false;
            this.txtKx_G.IsRemoveZero = false;
            this.txtKx_G.Location = new System.Drawing.Point(280, 331);
            this.txtKx_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtKx_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtKx_G.Name = "txtKx_G";
            this.txtKx_G.Prefix = null;
            this.txtKx_G.Size = new System.Drawing.Size(84, 25);
            this.txtKx_G.TabIndex = 90;
            // 
            // txtdeltx_G
            // 
            this.txtdeltx_G.Efficacious = -1;
            this.txtdeltx_G.Enabled = false;
            this.txtdeltx_G.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtdeltx_G.IsEmpty = true;
            this.txtdeltx_G.IsInputMinus = true;
            this.txtdeltx_G.IsInputPlus = false;
            this.txtdeltx_G.IsInt = Public.Controls.NumberType.None;
            this.txtdeltx_G.IsNumber = Public.Controls.InputSelection.No;
            this.txtdeltx_G.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtdeltx_G.IsRecord = false;
            this.txtdeltx_G.IsRemoveZero = false;
            this.txtdeltx_G.Location = new System.Drawing.Point(280, 298);
            this.txtdeltx_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtdeltx_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtdeltx_G.Name = "txtdeltx_G";
            this.txtdeltx_G.Prefix = null;
            this.txtdeltx_G.Size = new System.Drawing.Size(84, 25);
            this.txtdeltx_G.TabIndex = 89;
            // 
            // txtA_G
            // 
            this.txtA_G.Efficacious = -1;
            this.txtA_G.Enabled = false;
            this.txtA_G.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtA_G.IsEmpty = true;
            this.txtA_G.IsInputMinus = true;
            this.txtA_G.IsInputPlus = false;
            this.txtA_G.IsInt = Public.Controls.NumberType.None;
            this.txtA_G.IsNumber = Public.Controls.InputSelection.No;
            this.txtA_G.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtA_G.IsRecord = false;
            this.txtA_G.IsRemoveZero = false;
            this.txtA_G.Location = new System.Drawing.Point(280, 264);
            this.txtA_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtA_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtA_G.Name = "txtA_G";
            this.txtA_G.Prefix = null;
            this.txtA_G.Size = new System.Drawing.Size(84, 25);
            this.txtA_G.TabIndex = 88;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(15, 342);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(123, 15);
            this.label37.TabIndex = 87;
            this.label37.Text = "刚度Kx1（N/mm）";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(15, 309);
            this.label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(146, 15);
            this.label38.TabIndex = 86;
            this.label38.Text = "补偿量deltx1（mm）";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(15, 274);
            this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(137, 15);
            this.label39.TabIndex = 85;
            this.label39.Text = "有效面积A1（mm2）";
            // 
            // comBCQModel_G
            // 
            this.comBCQModel_G.FormattingEnabled = true;
            this.comBCQModel_G.Location = new System.Drawing.Point(176, 225);
            this.comBCQModel_G.Margin = new System.Windows.Forms.Padding(4);
            this.comBCQModel_G.Name = "comBCQModel_G";
            this.comBCQModel_G.Size = new System.Drawing.Size(188, 23);
            this.comBCQModel_G.TabIndex = 84;
            this.comBCQModel_G.TextChanged += new System.EventHandler(this.comBCQModel_G_TextChanged);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(15, 238);
            this.label40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(82, 15);
            this.label40.TabIndex = 83;
            this.label40.Text = "补偿器型号";
            // 
            // comFact_G
            // 
            this.comFact_G.FormattingEnabled = true;
            this.comFact_G.Location = new System.Drawing.Point(176, 160);
            this.comFact_G.Margin = new System.Windows.Forms.Padding(4);
            this.comFact_G.Name = "comFact_G";
            this.comFact_G.Size = new System.Drawing.Size(188, 23);
            this.comFact_G.TabIndex = 82;
            this.comFact_G.TextChanged += new System.EventHandler(this.comFact_G_TextChanged);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(15, 165);
            this.label41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(67, 15);
            this.label41.TabIndex = 81;
            this.label41.Text = "设备厂商";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(367, 31);
            this.label42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(55, 15);
            this.label42.TabIndex = 57;
            this.label42.Text = "label4";
            this.label42.Visible = false;
            // 
            // txtLL1_G
            // 
            this.txtLL1_G.Efficacious = 1;
            this.txtLL1_G.Enabled = false;
            this.txtLL1_G.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLL1_G.IsEmpty = false;
            this.txtLL1_G.IsInputMinus = false;
            this.txtLL1_G.IsInputPlus = false;
            this.txtLL1_G.IsInt = Public.Controls.NumberType.Double;
            this.txtLL1_G.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLL1_G.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLL1_G.IsRecord = false;
            this.txtLL1_G.IsRemoveZero = false;
            this.txtLL1_G.Location = new System.Drawing.Point(280, 25);
            this.txtLL1_G.Margin = new System.Windows.Forms.Padding(4);
            this.txtLL1_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLL1_G.Name = "txtLL1_G";
            this.txtLL1_G.Prefix = "";
            this.txtLL1_G.Size = new System.Drawing.Size(84, 25);
            this.txtLL1_G.TabIndex = 56;
            this.txtLL1_G.Text = "0";
            this.txtLL1_G.TextChanged += new System.EventHandler(this.txtLL1_G_TextChanged);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(15, 32);
            this.label43.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(189, 15);
            this.label43.TabIndex = 55;
            this.label43.Text = "供水管热伸长量△L1（mm）";
            // 
            // txtAngle
            // 
            this.txtAngle.Efficacious = 2;
            this.txtAngle.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAngle.IsEmpty = false;
            this.txtAngle.IsInputMinus = false;
            this.txtAngle.IsInputPlus = false;
            this.txtAngle.IsInt = Public.Controls.NumberType.Double;
            this.txtAngle.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtAngle.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtAngle.IsRecord = false;
            this.txtAngle.IsRemoveZero = false;
            this.txtAngle.Location = new System.Drawing.Point(751, 9);
            this.txtAngle.Margin = new System.Windows.Forms.Padding(4);
            this.txtAngle.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Prefix = "";
            this.txtAngle.Size = new System.Drawing.Size(84, 25);
            this.txtAngle.TabIndex = 44;
            this.txtAngle.Text = "0.0";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(511, 9);
            this.label44.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(37, 15);
            this.label44.TabIndex = 43;
            this.label44.Text = "夹角";
            // 
            // comDN
            // 
            this.comDN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comDN.FormattingEnabled = true;
            this.comDN.Location = new System.Drawing.Point(296, 10);
            this.comDN.Margin = new System.Windows.Forms.Padding(4);
            this.comDN.Name = "comDN";
            this.comDN.Size = new System.Drawing.Size(84, 23);
            this.comDN.TabIndex = 42;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(20, 20);
            this.label45.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(67, 15);
            this.label45.TabIndex = 41;
            this.label45.Text = "公称直径";
            // 
            // txtL1
            // 
            this.txtL1.Efficacious = 1;
            this.txtL1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtL1.IsEmpty = false;
            this.txtL1.IsInputMinus = false;
            this.txtL1.IsInputPlus = false;
            this.txtL1.IsInt = Public.Controls.NumberType.Double;
            this.txtL1.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtL1.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtL1.IsRecord = false;
            this.txtL1.IsRemoveZero = true;
            this.txtL1.Location = new System.Drawing.Point(296, 42);
            this.txtL1.Margin = new System.Windows.Forms.Padding(4);
            this.txtL1.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtL1.Name = "txtL1";
            this.txtL1.Prefix = "";
            this.txtL1.Size = new System.Drawing.Size(84, 25);
            this.txtL1.TabIndex = 31;
            this.txtL1.Text = "50";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(20, 52);
            this.label46.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(121, 15);
            this.label46.TabIndex = 10;
            this.label46.Text = "管段长度L1（m）";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(377, 88);
            this.label47.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(0, 15);
            this.label47.TabIndex = 7;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(15, 28);
            this.label48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(67, 15);
            this.label48.TabIndex = 0;
            this.label48.Text = "计算管段";
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(516, 590);
            this.butCancel.Margin = new System.Windows.Forms.Padding(4);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(85, 29);
            this.butCancel.TabIndex = 32;
            this.butCancel.Text = "取消";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butSure
            // 
            this.butSure.Location = new System.Drawing.Point(387, 590);
            this.butSure.Margin = new System.Windows.Forms.Padding(4);
            this.butSure.Name = "butSure";
            this.butSure.Size = new System.Drawing.Size(91, 29);
            this.butSure.TabIndex = 31;
            this.butSure.Text = "确定";
            this.butSure.UseVisualStyleBackColor = true;
            this.butSure.Click += new System.EventHandler(this.butSure_Click);
            // 
            // sigTextBox3
            // 
            this.sigTextBox3.Efficacious = -1;
            this.sigTextBox3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sigTextBox3.IsEmpty = false;
            this.sigTextBox3.IsInputMinus = false;
            this.sigTextBox3.IsInputPlus = false;
            this.sigTextBox3.IsInt = Public.Controls.NumberType.Int;
            this.sigTextBox3.IsNumber = Public.Controls.InputSelection.Yes;
            this.sigTextBox3.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.sigTextBox3.IsRecord = false;
            this.sigTextBox3.IsRemoveZero = true;
            this.sigTextBox3.Location = new System.Drawing.Point(118, 19);
            this.sigTextBox3.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.sigTextBox3.Name = "sigTextBox3";
            this.sigTextBox3.Prefix = "";
            this.sigTextBox3.Size = new System.Drawing.Size(40, 25);
            this.sigTextBox3.TabIndex = 28;
            // 
            // FrmBCQCal_LG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(998, 635);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.butSure);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBCQCal_LG";
            this.Text = "选择补偿器基本参数-复式拉杆补偿器";
            this.Load += new System.EventHandler(this.FrmBCQCal_LG_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butSure;
        private Public.Controls.SigTextBox txtnum2;
        private System.Windows.Forms.Label label18;
        private Public.Controls.SigTextBox txtnum1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox cheUserSet_H;
        private Public.Controls.SigTextBox txtLLZ_H;
        private System.Windows.Forms.Label label19;
        private Public.Controls.SigTextBox txtLLF_H;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private Public.Controls.SigTextBox txtLL1_H;
        private System.Windows.Forms.Label label22;
        private Public.Controls.SigTextBox txtKx_H;
        private Public.Controls.SigTextBox txtdeltx_H;
        private Public.Controls.SigTextBox txtA_H;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox comBCQModel_H;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox comFact_H;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label42;
        private Public.Controls.SigTextBox txtLL1_G;
        private System.Windows.Forms.Label label43;
        private Public.Controls.SigTextBox txtAngle;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox comDN;
        private System.Windows.Forms.Label label45;
        private Public.Controls.SigTextBox txtL1;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.ComboBox comBCQType;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.CheckBox cheUserSet_G;
        private Public.Controls.SigTextBox txtLLZ_G;
        private System.Windows.Forms.Label label30;
        private Public.Controls.SigTextBox txtLLF_G;
        private System.Windows.Forms.Label label31;
        private Public.Controls.SigTextBox txtKx_G;
        private Public.Controls.SigTextBox txtdeltx_G;
        private Public.Controls.SigTextBox txtA_G;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox comBCQModel_G;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox comFact_G;
        private System.Windows.Forms.Label label41;
        private Public.Controls.SigTextBox txtLL2_G;
        private System.Windows.Forms.Label label1;
        private Public.Controls.SigTextBox txtLL2_H;
        private System.Windows.Forms.Label label2;
        private Public.Controls.SigTextBox txtL2;
        private System.Windows.Forms.Label label3;
        private Public.Controls.SigTextBox sigTextBox3;
        private System.Windows.Forms.ComboBox comPLH;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comPLG;
        private System.Windows.Forms.Label label5;
    }
}
