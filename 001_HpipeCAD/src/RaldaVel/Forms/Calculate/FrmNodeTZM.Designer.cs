namespace RaldaVel
{
    partial class FrmNodeTZM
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.butSure = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDo = new Public.Controls.SigTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtPZXS = new Public.Controls.SigTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radDo2 = new System.Windows.Forms.RadioButton();
            this.radDo1 = new System.Windows.Forms.RadioButton();
            this.txtPipeDevXSs = new Public.Controls.SigTextBox();
            this.radXSType2 = new System.Windows.Forms.RadioButton();
            this.radXSType1 = new System.Windows.Forms.RadioButton();
            this.txtPipeDevXS = new Public.Controls.SigTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comPipeDec = new System.Windows.Forms.ComboBox();
            this.txtElastic = new Public.Controls.SigTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtStress = new Public.Controls.SigTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comMaterial = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDN = new System.Windows.Forms.TextBox();
            this.comKinds = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupJB = new System.Windows.Forms.GroupBox();
            this.txtJBT = new Public.Controls.SigTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtJSPre = new Public.Controls.SigTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupJX = new System.Windows.Forms.GroupBox();
            this.txtJXT = new Public.Controls.SigTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtCYminT = new Public.Controls.SigTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCalminT = new Public.Controls.SigTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.计算结果 = new System.Windows.Forms.GroupBox();
            this.comT = new System.Windows.Forms.ComboBox();
            this.txtMinT = new Public.Controls.SigTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.butCal = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupJB.SuspendLayout();
            this.groupJX.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.计算结果.SuspendLayout();
            this.SuspendLayout();
            // 
            // butSure
            // 
            this.butSure.Location = new System.Drawing.Point(205, 465);
            this.butSure.Name = "butSure";
            this.butSure.Size = new System.Drawing.Size(75, 23);
            this.butSure.TabIndex = 5;
            this.butSure.Text = "确定";
            this.butSure.UseVisualStyleBackColor = true;
            this.butSure.Click += new System.EventHandler(this.butSure_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(327, 463);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "取消";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtDo);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.txtPZXS);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.txtPipeDevXSs);
            this.groupBox1.Controls.Add(this.radXSType2);
            this.groupBox1.Controls.Add(this.radXSType1);
            this.groupBox1.Controls.Add(this.txtPipeDevXS);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.comPipeDec);
            this.groupBox1.Controls.Add(this.txtElastic);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtStress);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.comMaterial);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtDN);
            this.groupBox1.Controls.Add(this.comKinds);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 196);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本参数";
            // 
            // txtDo
            // 
            this.txtDo.Efficacious = 2;
            this.txtDo.Enabled = false;
            this.txtDo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDo.IsEmpty = false;
            this.txtDo.IsInputMinus = false;
            this.txtDo.IsInputPlus = false;
            this.txtDo.IsInt = Public.Controls.NumberType.Double;
            this.txtDo.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtDo.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtDo.IsRecord = false;
            this.txtDo.IsRemoveZero = false;
            this.txtDo.Location = new System.Drawing.Point(348, 55);
            this.txtDo.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtDo.Name = "txtDo";
            this.txtDo.Prefix = "";
            this.txtDo.Size = new System.Drawing.Size(103, 21);
            this.txtDo.TabIndex = 64;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(256, 58);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 63;
            this.label17.Text = "外径(mm)";
            // 
            // txtPZXS
            // 
            this.txtPZXS.Efficacious = 9;
            this.txtPZXS.Enabled = false;
            this.txtPZXS.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPZXS.IsEmpty = false;
            this.txtPZXS.IsInputMinus = true;
            this.txtPZXS.IsInputPlus = false;
            this.txtPZXS.IsInt = Public.Controls.NumberType.Double;
            this.txtPZXS.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtPZXS.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtPZXS.IsRecord = false;
            this.txtPZXS.IsRemoveZero = false;
            this.txtPZXS.Location = new System.Drawing.Point(387, 171);
            this.txtPZXS.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtPZXS.Name = "txtPZXS";
            this.txtPZXS.Prefix = "";
            this.txtPZXS.Size = new System.Drawing.Size(64, 21);
            this.txtPZXS.TabIndex = 62;
            this.txtPZXS.Text = "0";
            this.txtPZXS.TextChanged += new System.EventHandler(this.txtPZXS_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(256, 175);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(125, 12);
            this.label16.TabIndex = 61;
            this.label16.Text = "线膨胀系数(m/(m.℃))";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radDo2);
            this.panel1.Controls.Add(this.radDo1);
            this.panel1.Location = new System.Drawing.Point(71, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(152, 33);
            this.panel1.TabIndex = 60;
            // 
            // radDo2
            // 
            this.radDo2.AutoSize = true;
            this.radDo2.Location = new System.Drawing.Point(84, 8);
            this.radDo2.Name = "radDo2";
            this.radDo2.Size = new System.Drawing.Size(53, 16);
            this.radDo2.TabIndex = 6;
            this.radDo2.Text = "系列2";
            this.radDo2.UseVisualStyleBackColor = true;
            // 
            // radDo1
            // 
            this.radDo1.AutoSize = true;
            this.radDo1.Location = new System.Drawing.Point(15, 9);
            this.radDo1.Name = "radDo1";
            this.radDo1.Size = new System.Drawing.Size(53, 16);
            this.radDo1.TabIndex = 5;
            this.radDo1.Text = "系列1";
            this.radDo1.UseVisualStyleBackColor = true;
            this.radDo1.CheckedChanged += new System.EventHandler(this.radDo1_CheckedChanged);
            // 
            // txtPipeDevXSs
            // 
            this.txtPipeDevXSs.Efficacious = 3;
            this.txtPipeDevXSs.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPipeDevXSs.IsEmpty = false;
            this.txtPipeDevXSs.IsInputMinus = true;
            this.txtPipeDevXSs.IsInputPlus = false;
            this.txtPipeDevXSs.IsInt = Public.Controls.NumberType.Double;
            this.txtPipeDevXSs.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtPipeDevXSs.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtPipeDevXSs.IsRecord = false;
            this.txtPipeDevXSs.IsRemoveZero = false;
            this.txtPipeDevXSs.Location = new System.Drawing.Point(144, 167);
            this.txtPipeDevXSs.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtPipeDevXSs.Name = "txtPipeDevXSs";
            this.txtPipeDevXSs.Prefix = "";
            this.txtPipeDevXSs.Size = new System.Drawing.Size(64, 21);
            this.txtPipeDevXSs.TabIndex = 59;
            this.txtPipeDevXSs.Text = "0";
            this.txtPipeDevXSs.TextChanged += new System.EventHandler(this.txtPipeDevXSs_TextChanged);
            // 
            // radXSType2
            // 
            this.radXSType2.AutoSize = true;
            this.radXSType2.Location = new System.Drawing.Point(10, 168);
            this.radXSType2.Name = "radXSType2";
            this.radXSType2.Size = new System.Drawing.Size(119, 16);
            this.radXSType2.TabIndex = 58;
            this.radXSType2.Text = "管道壁厚偏差(mm)";
            this.radXSType2.UseVisualStyleBackColor = true;
            // 
            // radXSType1
            // 
            this.radXSType1.AutoSize = true;
            this.radXSType1.Checked = true;
            this.radXSType1.Location = new System.Drawing.Point(10, 143);
            this.radXSType1.Name = "radXSType1";
            this.radXSType1.Size = new System.Drawing.Size(113, 16);
            this.radXSType1.TabIndex = 57;
            this.radXSType1.TabStop = true;
            this.radXSType1.Text = "管道壁厚偏差(%)";
            this.radXSType1.UseVisualStyleBackColor = true;
            this.radXSType1.CheckedChanged += new System.EventHandler(this.radXSType1_CheckedChanged);
            // 
            // txtPipeDevXS
            // 
            this.txtPipeDevXS.Efficacious = 3;
            this.txtPipeDevXS.Enabled = false;
            this.txtPipeDevXS.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPipeDevXS.IsEmpty = false;
            this.txtPipeDevXS.IsInputMinus = true;
            this.txtPipeDevXS.IsInputPlus = false;
            this.txtPipeDevXS.IsInt = Public.Controls.NumberType.Double;
            this.txtPipeDevXS.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtPipeDevXS.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtPipeDevXS.IsRecord = false;
            this.txtPipeDevXS.IsRemoveZero = false;
            this.txtPipeDevXS.Location = new System.Drawing.Point(387, 142);
            this.txtPipeDevXS.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtPipeDevXS.Name = "txtPipeDevXS";
            this.txtPipeDevXS.Prefix = "";
            this.txtPipeDevXS.Size = new System.Drawing.Size(64, 21);
            this.txtPipeDevXS.TabIndex = 56;
            this.txtPipeDevXS.Text = "0";
            this.txtPipeDevXS.TextChanged += new System.EventHandler(this.txtPipeDevXS_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(256, 146);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 55;
            this.label11.Text = "管道负偏差系数";
            // 
            // comPipeDec
            // 
            this.comPipeDec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPipeDec.FormattingEnabled = true;
            this.comPipeDec.Items.AddRange(new object[] {
            "0",
            "-5",
            "-8",
            "-9",
            "-10",
            "-11",
            "-12.5",
            "-15"});
            this.comPipeDec.Location = new System.Drawing.Point(144, 139);
            this.comPipeDec.Name = "comPipeDec";
            this.comPipeDec.Size = new System.Drawing.Size(64, 20);
            this.comPipeDec.TabIndex = 54;
            this.comPipeDec.SelectedIndexChanged += new System.EventHandler(this.comPipeDec_SelectedIndexChanged);
            // 
            // txtElastic
            // 
            this.txtElastic.Efficacious = 2;
            this.txtElastic.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtElastic.IsEmpty = false;
            this.txtElastic.IsInputMinus = false;
            this.txtElastic.IsInputPlus = false;
            this.txtElastic.IsInt = Public.Controls.NumberType.Double;
            this.txtElastic.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtElastic.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtElastic.IsRecord = false;
            this.txtElastic.IsRemoveZero = false;
            this.txtElastic.Location = new System.Drawing.Point(348, 115);
            this.txtElastic.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtElastic.Name = "txtElastic";
            this.txtElastic.Prefix = "";
            this.txtElastic.Size = new System.Drawing.Size(103, 21);
            this.txtElastic.TabIndex = 53;
            this.txtElastic.TextChanged += new System.EventHandler(this.txtElastic_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(256, 118);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 12);
            this.label9.TabIndex = 52;
            this.label9.Text = "弹性模量(MPa)";
            // 
            // txtStress
            // 
            this.txtStress.Efficacious = 2;
            this.txtStress.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtStress.IsEmpty = false;
            this.txtStress.IsInputMinus = false;
            this.txtStress.IsInputPlus = false;
            this.txtStress.IsInt = Public.Controls.NumberType.Double;
            this.txtStress.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtStress.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtStress.IsRecord = true;
            this.txtStress.IsRemoveZero = false;
            this.txtStress.Location = new System.Drawing.Point(105, 111);
            this.txtStress.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtStress.Name = "txtStress";
            this.txtStress.Prefix = "";
            this.txtStress.Size = new System.Drawing.Size(103, 21);
            this.txtStress.TabIndex = 51;
            this.txtStress.TextChanged += new System.EventHandler(this.txtStress_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 117);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 12);
            this.label8.TabIndex = 50;
            this.label8.Text = "许用应力(MPa)";
            // 
            // comMaterial
            // 
            this.comMaterial.FormattingEnabled = true;
            this.comMaterial.Items.AddRange(new object[] {
            "20#",
            "Q235B"});
            this.comMaterial.Location = new System.Drawing.Point(348, 85);
            this.comMaterial.Name = "comMaterial";
            this.comMaterial.Size = new System.Drawing.Size(103, 20);
            this.comMaterial.TabIndex = 49;
            this.comMaterial.TextChanged += new System.EventHandler(this.comMaterial_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(256, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 48;
            this.label7.Text = "管道材质";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(178, 157);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0, 12);
            this.label6.TabIndex = 47;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 160);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 12);
            this.label5.TabIndex = 46;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(201, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 12);
            this.label4.TabIndex = 45;
            // 
            // txtDN
            // 
            this.txtDN.Enabled = false;
            this.txtDN.Location = new System.Drawing.Point(105, 18);
            this.txtDN.Name = "txtDN";
            this.txtDN.Size = new System.Drawing.Size(103, 21);
            this.txtDN.TabIndex = 44;
            // 
            // comKinds
            // 
            this.comKinds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comKinds.FormattingEnabled = true;
            this.comKinds.Items.AddRange(new object[] {
            "无缝管",
            "螺旋焊缝管"});
            this.comKinds.Location = new System.Drawing.Point(105, 82);
            this.comKinds.Name = "comKinds";
            this.comKinds.Size = new System.Drawing.Size(103, 20);
            this.comKinds.TabIndex = 43;
            this.comKinds.SelectedIndexChanged += new System.EventHandler(this.comKinds_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 42;
            this.label3.Text = "管道种类";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 41;
            this.label2.Text = "管道外径";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 40;
            this.label1.Text = "公称直径(mm)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupJB);
            this.groupBox2.Controls.Add(this.groupJX);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Location = new System.Drawing.Point(2, 205);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(462, 192);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "分项计算";
            // 
            // groupJB
            // 
            this.groupJB.Controls.Add(this.txtJBT);
            this.groupJB.Controls.Add(this.label15);
            this.groupJB.Controls.Add(this.txtJSPre);
            this.groupJB.Controls.Add(this.label14);
            this.groupJB.Location = new System.Drawing.Point(12, 134);
            this.groupJB.Name = "groupJB";
            this.groupJB.Size = new System.Drawing.Size(435, 50);
            this.groupJB.TabIndex = 2;
            this.groupJB.TabStop = false;
            this.groupJB.Text = "局部稳定性验算";
            // 
            // txtJBT
            // 
            this.txtJBT.Efficacious = 3;
            this.txtJBT.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtJBT.IsEmpty = false;
            this.txtJBT.IsInputMinus = false;
            this.txtJBT.IsInputPlus = false;
            this.txtJBT.IsInt = Public.Controls.NumberType.Double;
            this.txtJBT.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtJBT.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtJBT.IsRecord = false;
            this.txtJBT.IsRemoveZero = false;
            this.txtJBT.Location = new System.Drawing.Point(365, 20);
            this.txtJBT.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtJBT.Name = "txtJBT";
            this.txtJBT.Prefix = "";
            this.txtJBT.Size = new System.Drawing.Size(64, 21);
            this.txtJBT.TabIndex = 65;
            this.txtJBT.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(240, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(101, 12);
            this.label15.TabIndex = 64;
            this.label15.Text = "验算最小壁厚(mm)";
            // 
            // txtJSPre
            // 
            this.txtJSPre.Efficacious = 3;
            this.txtJSPre.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtJSPre.IsEmpty = false;
            this.txtJSPre.IsInputMinus = false;
            this.txtJSPre.IsInputPlus = false;
            this.txtJSPre.IsInt = Public.Controls.NumberType.Double;
            this.txtJSPre.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtJSPre.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtJSPre.IsRecord = false;
            this.txtJSPre.IsRemoveZero = false;
            this.txtJSPre.Location = new System.Drawing.Point(132, 20);
            this.txtJSPre.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtJSPre.Name = "txtJSPre";
            this.txtJSPre.Prefix = "";
            this.txtJSPre.Size = new System.Drawing.Size(64, 21);
            this.txtJSPre.TabIndex = 63;
            this.txtJSPre.Text = "0";
            this.txtJSPre.TextChanged += new System.EventHandler(this.txtJSPre_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(7, 25);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 12);
            this.label14.TabIndex = 62;
            this.label14.Text = "管道计算压力";
            // 
            // groupJX
            // 
            this.groupJX.Controls.Add(this.txtJXT);
            this.groupJX.Controls.Add(this.label13);
            this.groupJX.Location = new System.Drawing.Point(12, 78);
            this.groupJX.Name = "groupJX";
            this.groupJX.Size = new System.Drawing.Size(435, 50);
            this.groupJX.TabIndex = 1;
            this.groupJX.TabStop = false;
            this.groupJX.Text = "径向稳定性验算";
            // 
            // txtJXT
            // 
            this.txtJXT.Efficacious = 3;
            this.txtJXT.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtJXT.IsEmpty = false;
            this.txtJXT.IsInputMinus = false;
            this.txtJXT.IsInputPlus = false;
            this.txtJXT.IsInt = Public.Controls.NumberType.Double;
            this.txtJXT.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtJXT.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtJXT.IsRecord = false;
            this.txtJXT.IsRemoveZero = false;
            this.txtJXT.Location = new System.Drawing.Point(132, 20);
            this.txtJXT.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtJXT.Name = "txtJXT";
            this.txtJXT.Prefix = "";
            this.txtJXT.Size = new System.Drawing.Size(64, 21);
            this.txtJXT.TabIndex = 65;
            this.txtJXT.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 25);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(101, 12);
            this.label13.TabIndex = 64;
            this.label13.Text = "验算最小壁厚(mm)";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtCYminT);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.txtCalminT);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Location = new System.Drawing.Point(12, 21);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(435, 51);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "承受内压壁厚计算";
            // 
            // txtCYminT
            // 
            this.txtCYminT.Efficacious = 3;
            this.txtCYminT.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtCYminT.IsEmpty = false;
            this.txtCYminT.IsInputMinus = false;
            this.txtCYminT.IsInputPlus = false;
            this.txtCYminT.IsInt = Public.Controls.NumberType.Double;
            this.txtCYminT.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtCYminT.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtCYminT.IsRecord = false;
            this.txtCYminT.IsRemoveZero = false;
            this.txtCYminT.Location = new System.Drawing.Point(365, 20);
            this.txtCYminT.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtCYminT.Name = "txtCYminT";
            this.txtCYminT.Prefix = "";
            this.txtCYminT.Size = new System.Drawing.Size(64, 21);
            this.txtCYminT.TabIndex = 63;
            this.txtCYminT.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(240, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(101, 12);
            this.label12.TabIndex = 62;
            this.label12.Text = "取用最小壁厚(mm)";
            // 
            // txtCalminT
            // 
            this.txtCalminT.Efficacious = 3;
            this.txtCalminT.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtCalminT.IsEmpty = false;
            this.txtCalminT.IsInputMinus = false;
            this.txtCalminT.IsInputPlus = false;
            this.txtCalminT.IsInt = Public.Controls.NumberType.Double;
            this.txtCalminT.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtCalminT.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtCalminT.IsRecord = false;
            this.txtCalminT.IsRemoveZero = false;
            this.txtCalminT.Location = new System.Drawing.Point(132, 20);
            this.txtCalminT.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtCalminT.Name = "txtCalminT";
            this.txtCalminT.Prefix = "";
            this.txtCalminT.Size = new System.Drawing.Size(64, 21);
            this.txtCalminT.TabIndex = 61;
            this.txtCalminT.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "计算最小壁厚(mm)";
            // 
            // 计算结果
            // 
            this.计算结果.Controls.Add(this.comT);
            this.计算结果.Controls.Add(this.txtMinT);
            this.计算结果.Controls.Add(this.label18);
            this.计算结果.Controls.Add(this.label19);
            this.计算结果.Location = new System.Drawing.Point(2, 403);
            this.计算结果.Name = "计算结果";
            this.计算结果.Size = new System.Drawing.Size(462, 51);
            this.计算结果.TabIndex = 9;
            this.计算结果.TabStop = false;
            this.计算结果.Text = "计算结果";
            // 
            // comT
            // 
            this.comT.FormattingEnabled = true;
            this.comT.Location = new System.Drawing.Point(377, 17);
            this.comT.Name = "comT";
            this.comT.Size = new System.Drawing.Size(64, 20);
            this.comT.TabIndex = 69;
            // 
            // txtMinT
            // 
            this.txtMinT.Efficacious = 3;
            this.txtMinT.Enabled = false;
            this.txtMinT.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMinT.IsEmpty = false;
            this.txtMinT.IsInputMinus = false;
            this.txtMinT.IsInputPlus = false;
            this.txtMinT.IsInt = Public.Controls.NumberType.Double;
            this.txtMinT.IsNumber = Public.Controls.InputSelection.Numbers;
            this.txtMinT.IsPositive = Public.Controls.SymbolSelect.Symbol;
            this.txtMinT.IsRecord = false;
            this.txtMinT.IsRemoveZero = false;
            this.txtMinT.Location = new System.Drawing.Point(144, 20);
            this.txtMinT.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtMinT.Name = "txtMinT";
            this.txtMinT.Prefix = "";
            this.txtMinT.Size = new System.Drawing.Size(64, 21);
            this.txtMinT.TabIndex = 67;
            this.txtMinT.Text = "0";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(252, 25);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 12);
            this.label18.TabIndex = 68;
            this.label18.Text = "选用壁厚(mm)";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(19, 25);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 12);
            this.label19.TabIndex = 66;
            this.label19.Text = "最小壁厚(mm)";
            // 
            // butCal
            // 
            this.butCal.Location = new System.Drawing.Point(88, 465);
            this.butCal.Name = "butCal";
            this.butCal.Size = new System.Drawing.Size(75, 23);
            this.butCal.TabIndex = 10;
            this.butCal.Text = "计算";
            this.butCal.UseVisualStyleBackColor = true;
            this.butCal.Click += new System.EventHandler(this.butCal_Click);
            // 
            // FrmNodeTZM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 499);
            this.Controls.Add(this.butCal);
            this.Controls.Add(this.计算结果);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butSure);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNodeTZM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "壁厚";
            this.Load += new System.EventHandler(this.FrmNodeT_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupJB.ResumeLayout(false);
            this.groupJB.PerformLayout();
            this.groupJX.ResumeLayout(false);
            this.groupJX.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.计算结果.ResumeLayout(false);
            this.计算结果.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        private System.Windows.Forms.Button butSure;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radDo2;
        private System.Windows.Forms.RadioButton radDo1;
        private Public.Controls.SigTextBox txtPipeDevXSs;
        private System.Windows.Forms.RadioButton radXSType2;
        private System.Windows.Forms.RadioButton radXSType1;
        private Public.Controls.SigTextBox txtPipeDevXS;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comPipeDec;
        private Public.Controls.SigTextBox txtElastic;
        private System.Windows.Forms.Label label9;
        private Public.Controls.SigTextBox txtStress;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comMaterial;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDN;
        private System.Windows.Forms.ComboBox comKinds;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupJB;
        private Public.Controls.SigTextBox txtJBT;
        private System.Windows.Forms.Label label15;
        private Public.Controls.SigTextBox txtJSPre;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupJX;
        private Public.Controls.SigTextBox txtJXT;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox3;
        private Public.Controls.SigTextBox txtCYminT;
        private System.Windows.Forms.Label label12;
        private Public.Controls.SigTextBox txtCalminT;
        private System.Windows.Forms.Label label10;
        private Public.Controls.SigTextBox txtPZXS;
        private System.Windows.Forms.Label label16;
        private Public.Controls.SigTextBox txtDo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox 计算结果;
        private System.Windows.Forms.ComboBox comT;
        private Public.Controls.SigTextBox txtMinT;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button butCal;
    }
}
