namespace RaldaVel
{
    partial class FrmBCQCalZM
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

        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtnum2 = new Public.Controls.SigTextBox();
            this.bntSure = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtnum1 = new Public.Controls.SigTextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txtDN = new Public.Controls.SigTextBox();
            this.comBCQType = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupHS = new System.Windows.Forms.GroupBox();
            this.cheUserSet_H = new System.Windows.Forms.CheckBox();
            this.txtLLZ_H = new Public.Controls.SigTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtLLF_H = new Public.Controls.SigTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.labDelta_H = new System.Windows.Forms.Label();
            this.txtLL_H = new Public.Controls.SigTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtKx_H = new Public.Controls.SigTextBox();
            this.txtdeltx_H = new Public.Controls.SigTextBox();
            this.txtA_H = new Public.Controls.SigTextBox();
            this.labKx_H = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comBCQModel_H = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comFact_H = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cheUserSet_G = new System.Windows.Forms.CheckBox();
            this.txtLLZ_G = new Public.Controls.SigTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLLF_G = new Public.Controls.SigTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtKx_G = new Public.Controls.SigTextBox();
            this.txtdeltx_G = new Public.Controls.SigTextBox();
            this.txtA_G = new Public.Controls.SigTextBox();
            this.labKx_G = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.comBCQModel_G = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.comFact_G = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.labDelta_G = new System.Windows.Forms.Label();
            this.txtLL_G = new Public.Controls.SigTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtAngle = new Public.Controls.SigTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtL = new Public.Controls.SigTextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comPLG = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comPLH = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.groupHS.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCancel);
            this.groupBox2.Controls.Add(this.txtnum2);
            this.groupBox2.Controls.Add(this.bntSure);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtnum1);
            this.groupBox2.Controls.Add(this.panel7);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Location = new System.Drawing.Point(17, 15);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(737, 474);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "管段基本参数";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(385, 445);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtnum2
            // 
            this.txtnum2.Efficacious = -1;
            this.txtnum2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtnum2.IsEmpty = false;
            this.txtnum2.IsInputMinus = false;
            this.txtnum2.IsInputPlus = false;
            this.txtnum2.IsInt = Public.Controls.NumberType.Integer;
            this.txtnum2.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtnum2.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtnum2.IsRecord = true;
            this.txtnum2.IsRemoveZero = true;
            this.txtnum2.Location = new System.Drawing.Point(163, 19);
            this.txtnum2.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtnum2.Name = "txtnum2";
            this.txtnum2.Prefix = "";
            this.txtnum2.Size = new System.Drawing.Size(54, 21);
            this.txtnum2.TabIndex = 30;
            // 
            // bntSure
            // 
            this.bntSure.Location = new System.Drawing.Point(311, 445);
            this.bntSure.Name = "bntSure";
            this.bntSure.Size = new System.Drawing.Size(68, 23);
            this.bntSure.TabIndex = 5;
            this.bntSure.Text = "确定";
            this.bntSure.UseVisualStyleBackColor = true;
            this.bntSure.Click += new System.EventHandler(this.bntSure_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(144, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 29;
            this.label1.Text = "-";
            // 
            // txtnum1
            // 
            this.txtnum1.Efficacious = -1;
            this.txtnum1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtnum1.IsEmpty = false;
            this.txtnum1.IsInputMinus = false;
            this.txtnum1.IsInputPlus = false;
            this.txtnum1.IsInt = Public.Controls.NumberType.Integer;
            this.txtnum1.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtnum1.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtnum1.IsRecord = false;
            this.txtnum1.IsRemoveZero = true;
            this.txtnum1.Location = new System.Drawing.Point(84, 19);
            this.txtnum1.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtnum1.Name = "txtnum1";
            this.txtnum1.Prefix = "";
            this.txtnum1.Size = new System.Drawing.Size(54, 21);
            this.txtnum1.TabIndex = 28;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.txtDN);
            this.panel7.Controls.Add(this.comBCQType);
            this.panel7.Controls.Add(this.label13);
            this.panel7.Controls.Add(this.groupHS);
            this.panel7.Controls.Add(this.groupBox1);
            this.panel7.Controls.Add(this.txtAngle);
            this.panel7.Controls.Add(this.label3);
            this.panel7.Controls.Add(this.label2);
            this.panel7.Controls.Add(this.txtL);
            this.panel7.Controls.Add(this.label29);
            this.panel7.Location = new System.Drawing.Point(6, 48);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(725, 386);
            this.panel7.TabIndex = 8;
            // 
            // txtDN
            // 
            this.txtDN.Efficacious = 1;
            this.txtDN.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDN.IsEmpty = false;
            this.txtDN.IsInputMinus = false;
            this.txtDN.IsInputPlus = false;
            this.txtDN.IsInt = Public.Controls.NumberType.Decimal;
            this.txtDN.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtDN.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtDN.IsRecord = false;
            this.txtDN.IsRemoveZero = true;
            this.txtDN.Location = new System.Drawing.Point(222, 4);
            this.txtDN.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtDN.Name = "txtDN";
            this.txtDN.Prefix = "";
            this.txtDN.Size = new System.Drawing.Size(64, 21);
            this.txtDN.TabIndex = 76;
            this.txtDN.Text = "500";
            // 
            // comBCQType
            // 
            this.comBCQType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBCQType.FormattingEnabled = true;
            this.comBCQType.Location = new System.Drawing.Point(144, 61);
            this.comBCQType.Name = "comBCQType";
            this.comBCQType.Size = new System.Drawing.Size(142, 20);
            this.comBCQType.TabIndex = 75;
            this.comBCQType.SelectedIndexChanged += new System.EventHandler(this.comBCQType_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(11, 64);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 74;
            this.label13.Text = "补偿器类型";
            // 
            // groupHS
            // 
            this.groupHS.Controls.Add(this.comPLH);
            this.groupHS.Controls.Add(this.label18);
            this.groupHS.Controls.Add(this.cheUserSet_H);
            this.groupHS.Controls.Add(this.txtLLZ_H);
            this.groupHS.Controls.Add(this.label17);
            this.groupHS.Controls.Add(this.txtLLF_H);
            this.groupHS.Controls.Add(this.label15);
            this.groupHS.Controls.Add(this.labDelta_H);
            this.groupHS.Controls.Add(this.txtLL_H);
            this.groupHS.Controls.Add(this.label16);
            this.groupHS.Controls.Add(this.txtKx_H);
            this.groupHS.Controls.Add(this.txtdeltx_H);
            this.groupHS.Controls.Add(this.txtA_H);
            this.groupHS.Controls.Add(this.labKx_H);
            this.groupHS.Controls.Add(this.label6);
            this.groupHS.Controls.Add(this.label7);
            this.groupHS.Controls.Add(this.comBCQModel_H);
            this.groupHS.Controls.Add(this.label8);
            this.groupHS.Controls.Add(this.comFact_H);
            this.groupHS.Controls.Add(this.label10);
            this.groupHS.Location = new System.Drawing.Point(379, 95);
            this.groupHS.Name = "groupHS";
            this.groupHS.Size = new System.Drawing.Size(344, 282);
            this.groupHS.TabIndex = 47;
            this.groupHS.TabStop = false;
            this.groupHS.Text = "回水";
            // 
            // cheUserSet_H
            // 
            this.cheUserSet_H.AutoSize = true;
            this.cheUserSet_H.ForeColor = System.Drawing.SystemColors.Highlight;
            this.cheUserSet_H.Location = new System.Drawing.Point(281, 105);
            this.cheUserSet_H.Name = "cheUserSet_H";
            this.cheUserSet_H.Size = new System.Drawing.Size(60, 16);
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
            this.txtLLZ_H.IsInt = Public.Controls.NumberType.Decimal;
            this.txtLLZ_H.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLLZ_H.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLZ_H.IsRecord = false;
            this.txtLLZ_H.IsRemoveZero = false;
            this.txtLLZ_H.Location = new System.Drawing.Point(208, 74);
            this.txtLLZ_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLZ_H.Name = "txtLLZ_H";
            this.txtLLZ_H.Prefix = "";
            this.txtLLZ_H.Size = new System.Drawing.Size(64, 21);
            this.txtLLZ_H.TabIndex = 64;
            this.txtLLZ_H.Text = "0";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(9, 79);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(101, 12);
            this.label17.TabIndex = 63;
            this.label17.Text = "总热伸长量（mm）";
            // 
            // txtLLF_H
            // 
            this.txtLLF_H.Efficacious = 1;
            this.txtLLF_H.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLF_H.IsEmpty = false;
            this.txtLLF_H.IsInputMinus = false;
            this.txtLLF_H.IsInputPlus = false;
            this.txtLLF_H.IsInt = Public.Controls.NumberType.Decimal;
            this.txtLLF_H.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLLF_H.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLF_H.IsRecord = false;
            this.txtLLF_H.IsRemoveZero = false;
            this.txtLLF_H.Location = new System.Drawing.Point(208, 47);
            this.txtLLF_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLF_H.Name = "txtLLF_H";
            this.txtLLF_H.Prefix = "";
            this.txtLLF_H.Size = new System.Drawing.Size(64, 21);
            this.txtLLF_H.TabIndex = 62;
            this.txtLLF_H.Text = "0";
            this.txtLLF_H.TextChanged += new System.EventHandler(this.txtLLF_H_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(9, 52);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(137, 12);
            this.label15.TabIndex = 61;
            this.label15.Text = "附加端点热伸长量（mm）";
            // 
            // labDelta_H
            // 
            this.labDelta_H.AutoSize = true;
            this.labDelta_H.Location = new System.Drawing.Point(278, 25);
            this.labDelta_H.Name = "labDelta_H";
            this.labDelta_H.Size = new System.Drawing.Size(41, 12);
            this.labDelta_H.TabIndex = 60;
            this.labDelta_H.Text = "label4";
            this.labDelta_H.Visible = false;
            // 
            // txtLL_H
            // 
            this.txtLL_H.Efficacious = 1;
            this.txtLL_H.Enabled = false;
            this.txtLL_H.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLL_H.IsEmpty = false;
            this.txtLL_H.IsInputMinus = false;
            this.txtLL_H.IsInputPlus = false;
            this.txtLL_H.IsInt = Public.Controls.NumberType.Decimal;
            this.txtLL_H.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLL_H.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLL_H.IsRecord = false;
            this.txtLL_H.IsRemoveZero = false;
            this.txtLL_H.Location = new System.Drawing.Point(208, 20);
            this.txtLL_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLL_H.Name = "txtLL_H";
            this.txtLL_H.Prefix = "";
            this.txtLL_H.Size = new System.Drawing.Size(64, 21);
            this.txtLL_H.TabIndex = 59;
            this.txtLL_H.Text = "0";
            this.txtLL_H.TextChanged += new System.EventHandler(this.txtLL_H_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(9, 25);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 12);
            this.label16.TabIndex = 58;
            this.label16.Text = "热伸长量△1（mm）";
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
            this.txtKx_H.Location = new System.Drawing.Point(210, 247);
            this.txtKx_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtKx_H.Name = "txtKx_H";
            this.txtKx_H.Prefix = null;
            this.txtKx_H.Size = new System.Drawing.Size(64, 21);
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
            this.txtdeltx_H.Location = new System.Drawing.Point(210, 218);
            this.txtdeltx_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtdeltx_H.Name = "txtdeltx_H";
            this.txtdeltx_H.Prefix = null;
            this.txtdeltx_H.Size = new System.Drawing.Size(64, 21);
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
            this.txtA_H.Location = new System.Drawing.Point(210, 190);
            this.txtA_H.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtA_H.Name = "txtA_H";
            this.txtA_H.Prefix = null;
            this.txtA_H.Size = new System.Drawing.Size(64, 21);
            this.txtA_H.TabIndex = 48;
            // 
            // labKx_H
            // 
            this.labKx_H.AutoSize = true;
            this.labKx_H.Location = new System.Drawing.Point(10, 253);
            this.labKx_H.Name = "labKx_H";
            this.labKx_H.Size = new System.Drawing.Size(95, 12);
            this.labKx_H.TabIndex = 47;
            this.labKx_H.Text = "刚度Kx1（N/mm）";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 227);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 12);
            this.label6.TabIndex = 46;
            this.label6.Text = "补偿量deltx1（mm）";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 199);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 12);
            this.label7.TabIndex = 45;
            this.label7.Text = "有效面积A1（mm2）";
            // 
            // comBCQModel_H
            // 
            this.comBCQModel_H.FormattingEnabled = true;
            this.comBCQModel_H.Location = new System.Drawing.Point(131, 159);
            this.comBCQModel_H.Name = "comBCQModel_H";
            this.comBCQModel_H.Size = new System.Drawing.Size(142, 20);
            this.comBCQModel_H.TabIndex = 44;
            this.comBCQModel_H.TextChanged += new System.EventHandler(this.comBCQModel_H_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 170);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 43;
            this.label8.Text = "补偿器型号";
            // 
            // comFact_H
            // 
            this.comFact_H.FormattingEnabled = true;
            this.comFact_H.Location = new System.Drawing.Point(131, 105);
            this.comFact_H.Name = "comFact_H";
            this.comFact_H.Size = new System.Drawing.Size(142, 20);
            this.comFact_H.TabIndex = 42;
            this.comFact_H.TextChanged += new System.EventHandler(this.comFact_H_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 111);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 41;
            this.label10.Text = "设备厂商";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comPLG);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cheUserSet_G);
            this.groupBox1.Controls.Add(this.txtLLZ_G);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtLLF_G);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtKx_G);
            this.groupBox1.Controls.Add(this.txtdeltx_G);
            this.groupBox1.Controls.Add(this.txtA_G);
            this.groupBox1.Controls.Add(this.labKx_G);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.comBCQModel_G);
            this.groupBox1.Controls.Add(this.label33);
            this.groupBox1.Controls.Add(this.comFact_G);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.labDelta_G);
            this.groupBox1.Controls.Add(this.txtLL_G);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Location = new System.Drawing.Point(13, 95);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 282);
            this.groupBox1.TabIndex = 46;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "供水";
            // 
            // cheUserSet_G
            // 
            this.cheUserSet_G.AutoSize = true;
            this.cheUserSet_G.ForeColor = System.Drawing.SystemColors.Highlight;
            this.cheUserSet_G.Location = new System.Drawing.Point(296, 109);
            this.cheUserSet_G.Name = "cheUserSet_G";
            this.cheUserSet_G.Size = new System.Drawing.Size(60, 16);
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
            this.txtLLZ_G.IsInt = Public.Controls.NumberType.Decimal;
            this.txtLLZ_G.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLLZ_G.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLZ_G.IsRecord = false;
            this.txtLLZ_G.IsRemoveZero = false;
            this.txtLLZ_G.Location = new System.Drawing.Point(211, 74);
            this.txtLLZ_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLZ_G.Name = "txtLLZ_G";
            this.txtLLZ_G.Prefix = "";
            this.txtLLZ_G.Size = new System.Drawing.Size(64, 21);
            this.txtLLZ_G.TabIndex = 94;
            this.txtLLZ_G.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 79);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(101, 12);
            this.label12.TabIndex = 93;
            this.label12.Text = "总热伸长量（mm）";
            // 
            // txtLLF_G
            // 
            this.txtLLF_G.Efficacious = 1;
            this.txtLLF_G.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLLF_G.IsEmpty = false;
            this.txtLLF_G.IsInputMinus = false;
            this.txtLLF_G.IsInputPlus = false;
            this.txtLLF_G.IsInt = Public.Controls.NumberType.Decimal;
            this.txtLLF_G.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLLF_G.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLLF_G.IsRecord = false;
            this.txtLLF_G.IsRemoveZero = false;
            this.txtLLF_G.Location = new System.Drawing.Point(211, 47);
            this.txtLLF_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLLF_G.Name = "txtLLF_G";
            this.txtLLF_G.Prefix = "";
            this.txtLLF_G.Size = new System.Drawing.Size(64, 21);
            this.txtLLF_G.TabIndex = 92;
            this.txtLLF_G.Text = "0";
            this.txtLLF_G.TextChanged += new System.EventHandler(this.txtLLF_G_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(137, 12);
            this.label5.TabIndex = 91;
            this.label5.Text = "附加端点热伸长量（mm）";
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
            this.txtKx_G.Location = new System.Drawing.Point(215, 248);
            this.txtKx_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtKx_G.Name = "txtKx_G";
            this.txtKx_G.Prefix = null;
            this.txtKx_G.Size = new System.Drawing.Size(64, 21);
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
            this.txtdeltx_G.Location = new System.Drawing.Point(215, 221);
            this.txtdeltx_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtdeltx_G.Name = "txtdeltx_G";
            this.txtdeltx_G.Prefix = null;
            this.txtdeltx_G.Size = new System.Drawing.Size(64, 21);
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
            this.txtA_G.Location = new System.Drawing.Point(215, 194);
            this.txtA_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtA_G.Name = "txtA_G";
            this.txtA_G.Prefix = null;
            this.txtA_G.Size = new System.Drawing.Size(64, 21);
            this.txtA_G.TabIndex = 88;
            // 
            // labKx_G
            // 
            this.labKx_G.AutoSize = true;
            this.labKx_G.Location = new System.Drawing.Point(16, 257);
            this.labKx_G.Name = "labKx_G";
            this.labKx_G.Size = new System.Drawing.Size(95, 12);
            this.labKx_G.TabIndex = 87;
            this.labKx_G.Text = "刚度Kx1（N/mm）";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(16, 230);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(113, 12);
            this.label35.TabIndex = 86;
            this.label35.Text = "补偿量deltx1（mm）";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(16, 202);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(107, 12);
            this.label34.TabIndex = 85;
            this.label34.Text = "有效面积A1（mm2）";
            // 
            // comBCQModel_G
            // 
            this.comBCQModel_G.FormattingEnabled = true;
            this.comBCQModel_G.Location = new System.Drawing.Point(137, 163);
            this.comBCQModel_G.Name = "comBCQModel_G";
            this.comBCQModel_G.Size = new System.Drawing.Size(142, 20);
            this.comBCQModel_G.TabIndex = 84;
            this.comBCQModel_G.TextChanged += new System.EventHandler(this.comBCQModel_G_TextChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(16, 173);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(65, 12);
            this.label33.TabIndex = 83;
            this.label33.Text = "补偿器型号";
            // 
            // comFact_G
            // 
            this.comFact_G.FormattingEnabled = true;
            this.comFact_G.Location = new System.Drawing.Point(137, 107);
            this.comFact_G.Name = "comFact_G";
            this.comFact_G.Size = new System.Drawing.Size(142, 20);
            this.comFact_G.TabIndex = 82;
            this.comFact_G.TextChanged += new System.EventHandler(this.comFact_G_TextChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(16, 111);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(53, 12);
            this.label32.TabIndex = 81;
            this.label32.Text = "设备厂商";
            // 
            // labDelta_G
            // 
            this.labDelta_G.AutoSize = true;
            this.labDelta_G.Location = new System.Drawing.Point(275, 25);
            this.labDelta_G.Name = "labDelta_G";
            this.labDelta_G.Size = new System.Drawing.Size(41, 12);
            this.labDelta_G.TabIndex = 57;
            this.labDelta_G.Text = "label4";
            this.labDelta_G.Visible = false;
            // 
            // txtLL_G
            // 
            this.txtLL_G.Efficacious = 1;
            this.txtLL_G.Enabled = false;
            this.txtLL_G.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLL_G.IsEmpty = false;
            this.txtLL_G.IsInputMinus = false;
            this.txtLL_G.IsInputPlus = false;
            this.txtLL_G.IsInt = Public.Controls.NumberType.Decimal;
            this.txtLL_G.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtLL_G.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtLL_G.IsRecord = false;
            this.txtLL_G.IsRemoveZero = false;
            this.txtLL_G.Location = new System.Drawing.Point(210, 20);
            this.txtLL_G.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtLL_G.Name = "txtLL_G";
            this.txtLL_G.Prefix = "";
            this.txtLL_G.Size = new System.Drawing.Size(64, 21);
            this.txtLL_G.TabIndex = 56;
            this.txtLL_G.Text = "0";
            this.txtLL_G.TextChanged += new System.EventHandler(this.txtLL_G_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(11, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(107, 12);
            this.label14.TabIndex = 55;
            this.label14.Text = "热伸长量△1（mm）";
            // 
            // txtAngle
            // 
            this.txtAngle.Efficacious = 2;
            this.txtAngle.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAngle.IsEmpty = false;
            this.txtAngle.IsInputMinus = false;
            this.txtAngle.IsInputPlus = false;
            this.txtAngle.IsInt = Public.Controls.NumberType.Decimal;
            this.txtAngle.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtAngle.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtAngle.IsRecord = false;
            this.txtAngle.IsRemoveZero = false;
            this.txtAngle.Location = new System.Drawing.Point(563, 7);
            this.txtAngle.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Prefix = "";
            this.txtAngle.Size = new System.Drawing.Size(64, 21);
            this.txtAngle.TabIndex = 44;
            this.txtAngle.Text = "0.0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(383, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 43;
            this.label3.Text = "夹角";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 41;
            this.label2.Text = "公称直径(mm)";
            // 
            // txtL
            // 
            this.txtL.Efficacious = 1;
            this.txtL.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtL.IsEmpty = false;
            this.txtL.IsInputMinus = false;
            this.txtL.IsInputPlus = false;
            this.txtL.IsInt = Public.Controls.NumberType.Decimal;
            this.txtL.IsNumber = Public.Controls.InputSelection.Yes;
            this.txtL.IsPositive = Public.Controls.SymbolSelect.Positive;
            this.txtL.IsRecord = false;
            this.txtL.IsRemoveZero = true;
            this.txtL.Location = new System.Drawing.Point(222, 34);
            this.txtL.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtL.Name = "txtL";
            this.txtL.Prefix = "";
            this.txtL.Size = new System.Drawing.Size(64, 21);
            this.txtL.TabIndex = 31;
            this.txtL.Text = "50";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(15, 42);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(95, 12);
            this.label29.TabIndex = 10;
            this.label29.Text = "管段长度L1（m）";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(283, 70);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(0, 12);
            this.label11.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "计算管段";
            // 
            // comPLG
            // 
            this.comPLG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPLG.FormattingEnabled = true;
            this.comPLG.Items.AddRange(new object[] {
            "500",
            "1000"});
            this.comPLG.Location = new System.Drawing.Point(215, 133);
            this.comPLG.Name = "comPLG";
            this.comPLG.Size = new System.Drawing.Size(64, 20);
            this.comPLG.TabIndex = 99;
            this.comPLG.SelectedIndexChanged += new System.EventHandler(this.comPLG_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 136);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 98;
            this.label4.Text = "设计疲劳次数";
            // 
            // comPLH
            // 
            this.comPLH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPLH.FormattingEnabled = true;
            this.comPLH.Items.AddRange(new object[] {
            "500",
            "1000"});
            this.comPLH.Location = new System.Drawing.Point(210, 133);
            this.comPLH.Name = "comPLH";
            this.comPLH.Size = new System.Drawing.Size(64, 20);
            this.comPLH.TabIndex = 99;
            this.comPLH.SelectedIndexChanged += new System.EventHandler(this.comPLH_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(9, 138);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 12);
            this.label18.TabIndex = 98;
            this.label18.Text = "设计疲劳次数";
            // 
            // FrmBCQCalZM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(771, 499);
            this.Controls.Add(this.groupBox2);
            this.Name = "FrmBCQCalZM";
            this.Text = "选择补偿器基本参数";
            this.Load += new System.EventHandler(this.FrmBCQCalZM_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.groupHS.ResumeLayout(false);
            this.groupHS.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnCancel;
        private Public.Controls.SigTextBox txtnum2;
        private System.Windows.Forms.Button bntSure;
        private System.Windows.Forms.Label label1;
        private Public.Controls.SigTextBox txtnum1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.GroupBox groupHS;
        private System.Windows.Forms.CheckBox cheUserSet_H;
        private Public.Controls.SigTextBox txtLLZ_H;
        private System.Windows.Forms.Label label17;
        private Public.Controls.SigTextBox txtLLF_H;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label labDelta_H;
        private Public.Controls.SigTextBox txtLL_H;
        private System.Windows.Forms.Label label16;
        private Public.Controls.SigTextBox txtKx_H;
        private Public.Controls.SigTextBox txtdeltx_H;
        private Public.Controls.SigTextBox txtA_H;
        private System.Windows.Forms.Label labKx_H;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comBCQModel_H;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comFact_H;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labDelta_G;
        private Public.Controls.SigTextBox txtLL_G;
        private System.Windows.Forms.Label label14;
        private Public.Controls.SigTextBox txtAngle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Public.Controls.SigTextBox txtL;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comBCQType;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox cheUserSet_G;
        private Public.Controls.SigTextBox txtLLZ_G;
        private System.Windows.Forms.Label label12;
        private Public.Controls.SigTextBox txtLLF_G;
        private System.Windows.Forms.Label label5;
        private Public.Controls.SigTextBox txtKx_G;
        private Public.Controls.SigTextBox txtdeltx_G;
        private Public.Controls.SigTextBox txtA_G;
        private System.Windows.Forms.Label labKx_G;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox comBCQModel_G;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox comFact_G;
        private System.Windows.Forms.Label label32;
        private Public.Controls.SigTextBox txtDN;
        private System.Windows.Forms.ComboBox comPLH;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox comPLG;
        private System.Windows.Forms.Label label4;
    }
}
