namespace RaldaVel
{
    partial class FrmPipeFF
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPipeFF));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.comSoilModel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tabsoilPara = new System.Windows.Forms.TabControl();
            this.tabCJJ = new System.Windows.Forms.TabPage();
            this.txtHw_CJJ = new Public.Controls.SigTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtMaxFFXS_CJJ = new Public.Controls.SigTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtFxb_CJJ = new Public.Controls.SigTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.txtVC_CJJ = new Public.Controls.SigTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtSpringSpacing_CJJ = new Public.Controls.SigTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtK0_CJJ = new Public.Controls.SigTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtrho_CJJ = new Public.Controls.SigTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtH_CJJ = new Public.Controls.SigTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtFFAngle_CJJ = new Public.Controls.SigTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtHC_CJJ = new Public.Controls.SigTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtMinFFXS_CJJ = new Public.Controls.SigTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtxb_CJJ = new Public.Controls.SigTextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tabALA = new System.Windows.Forms.TabPage();
            this.txtSpringSpacing_ALA = new Public.Controls.SigTextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtK0_ALA = new Public.Controls.SigTextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.txtFFAngle_ALA = new Public.Controls.SigTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtCoFa_ALA = new Public.Controls.SigTextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtH_ALA = new Public.Controls.SigTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtDcVD_ALA = new Public.Controls.SigTextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtrho_ALA = new Public.Controls.SigTextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtDcVUh_ALA = new Public.Controls.SigTextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtDcVU_ALA = new Public.Controls.SigTextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtDcH_ALA = new Public.Controls.SigTextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtCo_ALA = new Public.Controls.SigTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtxb_ALA = new Public.Controls.SigTextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtFFXS_ALA = new Public.Controls.SigTextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.tabT81 = new System.Windows.Forms.TabPage();
            this.txtHw_T81 = new Public.Controls.SigTextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.txtMaxFFXS_T81 = new Public.Controls.SigTextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtSpringSpacing_T81 = new Public.Controls.SigTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.txtDcVD_T81 = new Public.Controls.SigTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDcH_T81 = new Public.Controls.SigTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDcVUh_T81 = new Public.Controls.SigTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtK0_T81 = new Public.Controls.SigTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDcVU_T81 = new Public.Controls.SigTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtrho_T81 = new Public.Controls.SigTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtH_T81 = new Public.Controls.SigTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFFAngle_T81 = new Public.Controls.SigTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtxb_T81 = new Public.Controls.SigTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtMinFFXS_T81 = new Public.Controls.SigTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtFxb_T81 = new Public.Controls.SigTextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.butCancel = new System.Windows.Forms.Button();
            this.butSure = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tabsoilPara.SuspendLayout();
            this.tabCJJ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.tabALA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.tabT81.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.comSoilModel);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(697, 182);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "土壤模型";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(364, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(264, 141);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // comSoilModel
            // 
            this.comSoilModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comSoilModel.FormattingEnabled = true;
            this.comSoilModel.Items.AddRange(new object[] {
            "CJJ/T81土壤模型",
            "ALA土壤模型",
            "修正的CJJ/T81土壤模型"});
            this.comSoilModel.Location = new System.Drawing.Point(126, 76);
            this.comSoilModel.Name = "comSoilModel";
            this.comSoilModel.Size = new System.Drawing.Size(208, 23);
            this.comSoilModel.TabIndex = 1;
            this.comSoilModel.SelectedIndexChanged += new System.EventHandler(this.comSoilModel_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "土壤参数：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tabsoilPara);
            this.groupBox2.Location = new System.Drawing.Point(0, 189);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(697, 530);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "土壤参数";
            // 
            // tabsoilPara
            // 
            this.tabsoilPara.Controls.Add(this.tabCJJ);
            this.tabsoilPara.Controls.Add(this.tabALA);
            this.tabsoilPara.Controls.Add(this.tabT81);
            this.tabsoilPara.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabsoilPara.Location = new System.Drawing.Point(3, 21);
            this.tabsoilPara.Name = "tabsoilPara";
            this.tabsoilPara.SelectedIndex = 0;
            this.tabsoilPara.Size = new System.Drawing.Size(691, 506);
            this.tabsoilPara.TabIndex = 0;
            // 
            // tabCJJ
            // 
            this.tabCJJ.Controls.Add(this.txtHw_CJJ);
            this.tabCJJ.Controls.Add(this.label13);
            this.tabCJJ.Controls.Add(this.txtMaxFFXS_CJJ);
            this.tabCJJ.Controls.Add(this.label14);
            this.tabCJJ.Controls.Add(this.txtFxb_CJJ);
            this.tabCJJ.Controls.Add(this.label15);
            this.tabCJJ.Controls.Add(this.pictureBox5);
            this.tabCJJ.Controls.Add(this.pictureBox6);
            this.tabCJJ.Controls.Add(this.pictureBox7);
            this.tabCJJ.Controls.Add(this.txtVC_CJJ);
            this.tabCJJ.Controls.Add(this.label16);
            this.tabCJJ.Controls.Add(this.txtSpringSpacing_CJJ);
            this.tabCJJ.Controls.Add(this.label17);
            this.tabCJJ.Controls.Add(this.txtK0_CJJ);
            this.tabCJJ.Controls.Add(this.label18);
            this.tabCJJ.Controls.Add(this.txtrho_CJJ);
            this.tabCJJ.Controls.Add(this.label19);
            this.tabCJJ.Controls.Add(this.txtH_CJJ);
            this.tabCJJ.Controls.Add(this.label20);
            this.tabCJJ.Controls.Add(this.txtFFAngle_CJJ);
            this.tabCJJ.Controls.Add(this.label21);
            this.tabCJJ.Controls.Add(this.txtHC_CJJ);
            this.tabCJJ.Controls.Add(this.label22);
            this.tabCJJ.Controls.Add(this.txtMinFFXS_CJJ);
            this.tabCJJ.Controls.Add(this.label23);
            this.tabCJJ.Controls.Add(this.txtxb_CJJ);
            this.tabCJJ.Controls.Add(this.label24);
            this.tabCJJ.Location = new System.Drawing.Point(4, 25);
            this.tabCJJ.Name = "tabCJJ";
            this.tabCJJ.Padding = new System.Windows.Forms.Padding(3);
            this.tabCJJ.Size = new System.Drawing.Size(683, 477);
            this.tabCJJ.TabIndex = 0;
            this.tabCJJ.Text = "CJJ/T81模型";
            this.tabCJJ.UseVisualStyleBackColor = true;
            // 
            // txtHw_CJJ
            // 
            this.txtHw_CJJ.Efficacious = 2;
            this.txtHw_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtHw_CJJ.IsEmpty = false;
            this.txtHw_CJJ.IsInputMinus = false;
            this.txtHw_CJJ.IsInputPlus = false;
            this.txtHw_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtHw_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtHw_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtHw_CJJ.IsRecord = false;
            this.txtHw_CJJ.IsRemoveZero = false;
            this.txtHw_CJJ.Location = new System.Drawing.Point(573, 205);
            this.txtHw_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtHw_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtHw_CJJ.Name = "txtHw_CJJ";
            this.txtHw_CJJ.Prefix = "";
            this.txtHw_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtHw_CJJ.TabIndex = 86;
            this.txtHw_CJJ.Text = "5";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(349, 208);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(152, 15);
            this.label13.TabIndex = 85;
            this.label13.Text = "地下水位线深度Hw(m)";
            // 
            // txtMaxFFXS_CJJ
            // 
            this.txtMaxFFXS_CJJ.Efficacious = 2;
            this.txtMaxFFXS_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMaxFFXS_CJJ.IsEmpty = false;
            this.txtMaxFFXS_CJJ.IsInputMinus = false;
            this.txtMaxFFXS_CJJ.IsInputPlus = false;
            this.txtMaxFFXS_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtMaxFFXS_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtMaxFFXS_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtMaxFFXS_CJJ.IsRecord = false;
            this.txtMaxFFXS_CJJ.IsRemoveZero = false;
            this.txtMaxFFXS_CJJ.Location = new System.Drawing.Point(573, 11);
            this.txtMaxFFXS_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtMaxFFXS_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtMaxFFXS_CJJ.Name = "txtMaxFFXS_CJJ";
            this.txtMaxFFXS_CJJ.Prefix = "";
            this.txtMaxFFXS_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtMaxFFXS_CJJ.TabIndex = 84;
            this.txtMaxFFXS_CJJ.Text = "0.4";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(349, 16);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(127, 15);
            this.label14.TabIndex = 83;
            this.label14.Text = "土壤最大摩擦系数";
            // 
            // txtFxb_CJJ
            // 
            this.txtFxb_CJJ.Efficacious = 2;
            this.txtFxb_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFxb_CJJ.IsEmpty = false;
            this.txtFxb_CJJ.IsInputMinus = false;
            this.txtFxb_CJJ.IsInputPlus = false;
            this.txtFxb_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtFxb_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtFxb_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtFxb_CJJ.IsRecord = false;
            this.txtFxb_CJJ.IsRemoveZero = false;
            this.txtFxb_CJJ.Location = new System.Drawing.Point(255, 11);
            this.txtFxb_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtFxb_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtFxb_CJJ.Name = "txtFxb_CJJ";
            this.txtFxb_CJJ.Prefix = "";
            this.txtFxb_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtFxb_CJJ.TabIndex = 82;
            this.txtFxb_CJJ.Text = "0.2";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(31, 16);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(176, 15);
            this.label15.TabIndex = 81;
            this.label15.Text = "管道轴向摩檫力Fxb(N/m)";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(451, 250);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(204, 195);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 80;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(232, 250);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(213, 195);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox6.TabIndex = 79;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(12, 250);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(215, 195);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox7.TabIndex = 78;
            this.pictureBox7.TabStop = false;
            // 
            // txtVC_CJJ
            // 
            this.txtVC_CJJ.Efficacious = 2;
            this.txtVC_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtVC_CJJ.IsEmpty = false;
            this.txtVC_CJJ.IsInputMinus = false;
            this.txtVC_CJJ.IsInputPlus = false;
            this.txtVC_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtVC_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtVC_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtVC_CJJ.IsRecord = false;
            this.txtVC_CJJ.IsRemoveZero = false;
            this.txtVC_CJJ.Location = new System.Drawing.Point(255, 108);
            this.txtVC_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtVC_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtVC_CJJ.Name = "txtVC_CJJ";
            this.txtVC_CJJ.Prefix = "";
            this.txtVC_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtVC_CJJ.TabIndex = 77;
            this.txtVC_CJJ.Text = "1000000";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(31, 110);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(205, 15);
            this.label16.TabIndex = 76;
            this.label16.Text = "土壤竖向压缩反力系数(N/m3)";
            // 
            // txtSpringSpacing_CJJ
            // 
            this.txtSpringSpacing_CJJ.Efficacious = 2;
            this.txtSpringSpacing_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSpringSpacing_CJJ.IsEmpty = false;
            this.txtSpringSpacing_CJJ.IsInputMinus = false;
            this.txtSpringSpacing_CJJ.IsInputPlus = false;
            this.txtSpringSpacing_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtSpringSpacing_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtSpringSpacing_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtSpringSpacing_CJJ.IsRecord = false;
            this.txtSpringSpacing_CJJ.IsRemoveZero = false;
            this.txtSpringSpacing_CJJ.Location = new System.Drawing.Point(255, 139);
            this.txtSpringSpacing_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtSpringSpacing_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtSpringSpacing_CJJ.Name = "txtSpringSpacing_CJJ";
            this.txtSpringSpacing_CJJ.Prefix = "";
            this.txtSpringSpacing_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtSpringSpacing_CJJ.TabIndex = 75;
            this.txtSpringSpacing_CJJ.Text = "1";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(31, 142);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(91, 15);
            this.label17.TabIndex = 74;
            this.label17.Text = "弹簧间距(m)";
            // 
            // txtK0_CJJ
            // 
            this.txtK0_CJJ.Efficacious = 2;
            this.txtK0_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtK0_CJJ.IsEmpty = false;
            this.txtK0_CJJ.IsInputMinus = false;
            this.txtK0_CJJ.IsInputPlus = false;
            this.txtK0_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtK0_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtK0_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtK0_CJJ.IsRecord = false;
            this.txtK0_CJJ.IsRemoveZero = false;
            this.txtK0_CJJ.Location = new System.Drawing.Point(573, 172);
            this.txtK0_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtK0_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtK0_CJJ.Name = "txtK0_CJJ";
            this.txtK0_CJJ.Prefix = "";
            this.txtK0_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtK0_CJJ.TabIndex = 73;
            this.txtK0_CJJ.Text = "0.5";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(349, 175);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(128, 15);
            this.label18.TabIndex = 72;
            this.label18.Text = "土壤静压力系数K0";
            // 
            // txtrho_CJJ
            // 
            this.txtrho_CJJ.Efficacious = 2;
            this.txtrho_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtrho_CJJ.IsEmpty = false;
            this.txtrho_CJJ.IsInputMinus = false;
            this.txtrho_CJJ.IsInputPlus = false;
            this.txtrho_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtrho_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtrho_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtrho_CJJ.IsRecord = false;
            this.txtrho_CJJ.IsRemoveZero = false;
            this.txtrho_CJJ.Location = new System.Drawing.Point(573, 141);
            this.txtrho_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtrho_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtrho_CJJ.Name = "txtrho_CJJ";
            this.txtrho_CJJ.Prefix = "";
            this.txtrho_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtrho_CJJ.TabIndex = 71;
            this.txtrho_CJJ.Text = "1800";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(348, 144);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(123, 15);
            this.label19.TabIndex = 70;
            this.label19.Text = "土壤密度(kg/m3)";
            // 
            // txtH_CJJ
            // 
            this.txtH_CJJ.Efficacious = 2;
            this.txtH_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtH_CJJ.IsEmpty = false;
            this.txtH_CJJ.IsInputMinus = false;
            this.txtH_CJJ.IsInputPlus = false;
            this.txtH_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtH_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtH_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtH_CJJ.IsRecord = false;
            this.txtH_CJJ.IsRemoveZero = false;
            this.txtH_CJJ.Location = new System.Drawing.Point(573, 110);
            this.txtH_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtH_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtH_CJJ.Name = "txtH_CJJ";
            this.txtH_CJJ.Prefix = "";
            this.txtH_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtH_CJJ.TabIndex = 69;
            this.txtH_CJJ.Text = "1.5";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(349, 113);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(188, 15);
            this.label20.TabIndex = 68;
            this.label20.Text = "管道中心线覆土深度H（m）";
            // 
            // txtFFAngle_CJJ
            // 
            this.txtFFAngle_CJJ.Efficacious = 2;
            this.txtFFAngle_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFFAngle_CJJ.IsEmpty = false;
            this.txtFFAngle_CJJ.IsInputMinus = false;
            this.txtFFAngle_CJJ.IsInputPlus = false;
            this.txtFFAngle_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtFFAngle_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtFFAngle_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtFFAngle_CJJ.IsRecord = false;
            this.txtFFAngle_CJJ.IsRemoveZero = false;
            this.txtFFAngle_CJJ.Location = new System.Drawing.Point(573, 79);
            this.txtFFAngle_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtFFAngle_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtFFAngle_CJJ.Name = "txtFFAngle_CJJ";
            this.txtFFAngle_CJJ.Prefix = "";
            this.txtFFAngle_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtFFAngle_CJJ.TabIndex = 67;
            this.txtFFAngle_CJJ.Text = "30";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(349, 81);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(128, 15);
            this.label21.TabIndex = 66;
            this.label21.Text = "土壤内摩擦角(°)";
            // 
            // txtHC_CJJ
            // 
            this.txtHC_CJJ.Efficacious = 2;
            this.txtHC_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtHC_CJJ.IsEmpty = false;
            this.txtHC_CJJ.IsInputMinus = false;
            this.txtHC_CJJ.IsInputPlus = false;
            this.txtHC_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtHC_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtHC_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtHC_CJJ.IsRecord = false;
            this.txtHC_CJJ.IsRemoveZero = false;
            this.txtHC_CJJ.Location = new System.Drawing.Point(255, 78);
            this.txtHC_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtHC_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtHC_CJJ.Name = "txtHC_CJJ";
            this.txtHC_CJJ.Prefix = "";
            this.txtHC_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtHC_CJJ.TabIndex = 65;
            this.txtHC_CJJ.Text = "300000";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(31, 80);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(205, 15);
            this.label22.TabIndex = 64;
            this.label22.Text = "土壤横向压缩反力系数(N/m3)";
            // 
            // txtMinFFXS_CJJ
            // 
            this.txtMinFFXS_CJJ.Efficacious = 2;
            this.txtMinFFXS_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMinFFXS_CJJ.IsEmpty = false;
            this.txtMinFFXS_CJJ.IsInputMinus = false;
            this.txtMinFFXS_CJJ.IsInputPlus = false;
            this.txtMinFFXS_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtMinFFXS_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtMinFFXS_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtMinFFXS_CJJ.IsRecord = false;
            this.txtMinFFXS_CJJ.IsRemoveZero = false;
            this.txtMinFFXS_CJJ.Location = new System.Drawing.Point(573, 45);
            this.txtMinFFXS_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtMinFFXS_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtMinFFXS_CJJ.Name = "txtMinFFXS_CJJ";
            this.txtMinFFXS_CJJ.Prefix = "";
            this.txtMinFFXS_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtMinFFXS_CJJ.TabIndex = 63;
            this.txtMinFFXS_CJJ.Text = "0.2";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(349, 48);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(127, 15);
            this.label23.TabIndex = 62;
            this.label23.Text = "土壤最小摩擦系数";
            // 
            // txtxb_CJJ
            // 
            this.txtxb_CJJ.Efficacious = 2;
            this.txtxb_CJJ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtxb_CJJ.IsEmpty = false;
            this.txtxb_CJJ.IsInputMinus = false;
            this.txtxb_CJJ.IsInputPlus = false;
            this.txtxb_CJJ.IsInt = Public.Controls.NumberType.Double;
            this.txtxb_CJJ.IsNumber = Public.Controls.InputSelection.Number;
            this.txtxb_CJJ.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtxb_CJJ.IsRecord = false;
            this.txtxb_CJJ.IsRemoveZero = false;
            this.txtxb_CJJ.Location = new System.Drawing.Point(255, 45);
            this.txtxb_CJJ.Margin = new System.Windows.Forms.Padding(4);
            this.txtxb_CJJ.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtxb_CJJ.Name = "txtxb_CJJ";
            this.txtxb_CJJ.Prefix = "";
            this.txtxb_CJJ.Size = new System.Drawing.Size(72, 25);
            this.txtxb_CJJ.TabIndex = 61;
            this.txtxb_CJJ.Text = "0.1";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(32, 50);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(175, 15);
            this.label24.TabIndex = 60;
            this.label24.Text = "管道轴向屈服位移xb(mm)";
            // 
            // tabALA
            // 
            this.tabALA.Controls.Add(this.txtSpringSpacing_ALA);
            this.tabALA.Controls.Add(this.label37);
            this.tabALA.Controls.Add(this.txtK0_ALA);
            this.tabALA.Controls.Add(this.label36);
            this.tabALA.Controls.Add(this.pictureBox8);
            this.tabALA.Controls.Add(this.pictureBox9);
            this.tabALA.Controls.Add(this.pictureBox10);
            this.tabALA.Controls.Add(this.txtFFAngle_ALA);
            this.tabALA.Controls.Add(this.label25);
            this.tabALA.Controls.Add(this.txtCoFa_ALA);
            this.tabALA.Controls.Add(this.label26);
            this.tabALA.Controls.Add(this.txtH_ALA);
            this.tabALA.Controls.Add(this.label27);
            this.tabALA.Controls.Add(this.txtDcVD_ALA);
            this.tabALA.Controls.Add(this.label28);
            this.tabALA.Controls.Add(this.txtrho_ALA);
            this.tabALA.Controls.Add(this.label29);
            this.tabALA.Controls.Add(this.txtDcVUh_ALA);
            this.tabALA.Controls.Add(this.label30);
            this.tabALA.Controls.Add(this.txtDcVU_ALA);
            this.tabALA.Controls.Add(this.label31);
            this.tabALA.Controls.Add(this.txtDcH_ALA);
            this.tabALA.Controls.Add(this.label32);
            this.tabALA.Controls.Add(this.txtCo_ALA);
            this.tabALA.Controls.Add(this.label33);
            this.tabALA.Controls.Add(this.txtxb_ALA);
            this.tabALA.Controls.Add(this.label34);
            this.tabALA.Controls.Add(this.txtFFXS_ALA);
            this.tabALA.Controls.Add(this.label38);
            this.tabALA.Location = new System.Drawing.Point(4, 25);
            this.tabALA.Name = "tabALA";
            this.tabALA.Padding = new System.Windows.Forms.Padding(3);
            this.tabALA.Size = new System.Drawing.Size(683, 477);
            this.tabALA.TabIndex = 1;
            this.tabALA.Text = "ALA土模型";
            this.tabALA.UseVisualStyleBackColor = true;
            // 
            // txtSpringSpacing_ALA
            // 
            this.txtSpringSpacing_ALA.Efficacious = 2;
            this.txtSpringSpacing_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSpringSpacing_ALA.IsEmpty = false;
            this.txtSpringSpacing_ALA.IsInputMinus = false;
            this.txtSpringSpacing_ALA.IsInputPlus = false;
            this.txtSpringSpacing_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtSpringSpacing_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtSpringSpacing_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtSpringSpacing_ALA.IsRecord = false;
            this.txtSpringSpacing_ALA.IsRemoveZero = false;
            this.txtSpringSpacing_ALA.Location = new System.Drawing.Point(592, 181);
            this.txtSpringSpacing_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtSpringSpacing_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtSpringSpacing_ALA.Name = "txtSpringSpacing_ALA";
            this.txtSpringSpacing_ALA.Prefix = "";
            this.txtSpringSpacing_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtSpringSpacing_ALA.TabIndex = 59;
            this.txtSpringSpacing_ALA.Text = "1";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(283, 184);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(91, 15);
            this.label37.TabIndex = 58;
            this.label37.Text = "弹簧间距(m)";
            // 
            // txtK0_ALA
            // 
            this.txtK0_ALA.Efficacious = 2;
            this.txtK0_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtK0_ALA.IsEmpty = false;
            this.txtK0_ALA.IsInputMinus = false;
            this.txtK0_ALA.IsInputPlus = false;
            this.txtK0_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtK0_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtK0_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtK0_ALA.IsRecord = false;
            this.txtK0_ALA.IsRemoveZero = false;
            this.txtK0_ALA.Location = new System.Drawing.Point(187, 210);
            this.txtK0_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtK0_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtK0_ALA.Name = "txtK0_ALA";
            this.txtK0_ALA.Prefix = "";
            this.txtK0_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtK0_ALA.TabIndex = 57;
            this.txtK0_ALA.Text = "0.5";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(19, 213);
            this.label36.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(128, 15);
            this.label36.TabIndex = 56;
            this.label36.Text = "土壤静压力系数K0";
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(461, 258);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(204, 195);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox8.TabIndex = 55;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.Location = new System.Drawing.Point(242, 258);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(213, 195);
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox9.TabIndex = 54;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
            this.pictureBox10.Location = new System.Drawing.Point(22, 258);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(215, 195);
            this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox10.TabIndex = 53;
            this.pictureBox10.TabStop = false;
            // 
            // txtFFAngle_ALA
            // 
            this.txtFFAngle_ALA.Efficacious = 2;
            this.txtFFAngle_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFFAngle_ALA.IsEmpty = false;
            this.txtFFAngle_ALA.IsInputMinus = false;
            this.txtFFAngle_ALA.IsInputPlus = false;
            this.txtFFAngle_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtFFAngle_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtFFAngle_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtFFAngle_ALA.IsRecord = false;
            this.txtFFAngle_ALA.IsRemoveZero = false;
            this.txtFFAngle_ALA.Location = new System.Drawing.Point(186, 179);
            this.txtFFAngle_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtFFAngle_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtFFAngle_ALA.Name = "txtFFAngle_ALA";
            this.txtFFAngle_ALA.Prefix = "";
            this.txtFFAngle_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtFFAngle_ALA.TabIndex = 52;
            this.txtFFAngle_ALA.Text = "30";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(18, 182);
            this.label25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(128, 15);
            this.label25.TabIndex = 51;
            this.label25.Text = "土壤内摩擦角(°)";
            // 
            // txtCoFa_ALA
            // 
            this.txtCoFa_ALA.Efficacious = 2;
            this.txtCoFa_ALA.Enabled = false;
            this.txtCoFa_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtCoFa_ALA.IsEmpty = false;
            this.txtCoFa_ALA.IsInputMinus = false;
            this.txtCoFa_ALA.IsInputPlus = false;
            this.txtCoFa_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtCoFa_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtCoFa_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtCoFa_ALA.IsRecord = false;
            this.txtCoFa_ALA.IsRemoveZero = false;
            this.txtCoFa_ALA.Location = new System.Drawing.Point(187, 87);
            this.txtCoFa_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtCoFa_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtCoFa_ALA.Name = "txtCoFa_ALA";
            this.txtCoFa_ALA.Prefix = "";
            this.txtCoFa_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtCoFa_ALA.TabIndex = 50;
            this.txtCoFa_ALA.Text = "0";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(19, 89);
            this.label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(67, 15);
            this.label26.TabIndex = 49;
            this.label26.Text = "黏附因子";
            // 
            // txtH_ALA
            // 
            this.txtH_ALA.Efficacious = 2;
            this.txtH_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtH_ALA.IsEmpty = false;
            this.txtH_ALA.IsInputMinus = false;
            this.txtH_ALA.IsInputPlus = false;
            this.txtH_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtH_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtH_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtH_ALA.IsRecord = false;
            this.txtH_ALA.IsRemoveZero = false;
            this.txtH_ALA.Location = new System.Drawing.Point(187, 148);
            this.txtH_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtH_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtH_ALA.Name = "txtH_ALA";
            this.txtH_ALA.Prefix = "";
            this.txtH_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtH_ALA.TabIndex = 48;
            this.txtH_ALA.Text = "1.5";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(19, 151);
            this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(151, 15);
            this.label27.TabIndex = 47;
            this.label27.Text = "管道中心覆土深度(m)";
            // 
            // txtDcVD_ALA
            // 
            this.txtDcVD_ALA.Efficacious = 2;
            this.txtDcVD_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDcVD_ALA.IsEmpty = false;
            this.txtDcVD_ALA.IsInputMinus = false;
            this.txtDcVD_ALA.IsInputPlus = false;
            this.txtDcVD_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtDcVD_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtDcVD_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtDcVD_ALA.IsRecord = false;
            this.txtDcVD_ALA.IsRemoveZero = false;
            this.txtDcVD_ALA.Location = new System.Drawing.Point(592, 148);
            this.txtDcVD_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtDcVD_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtDcVD_ALA.Name = "txtDcVD_ALA";
            this.txtDcVD_ALA.Prefix = "";
            this.txtDcVD_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtDcVD_ALA.TabIndex = 46;
            this.txtDcVD_ALA.Text = "0.1";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(283, 151);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(294, 15);
            this.label28.TabIndex = 45;
            this.label28.Text = "垂直向下最大屈服位移因子(Dc的最大倍数)";
            // 
            // txtrho_ALA
            // 
            this.txtrho_ALA.Efficacious = 2;
            this.txtrho_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtrho_ALA.IsEmpty = false;
            this.txtrho_ALA.IsInputMinus = false;
            this.txtrho_ALA.IsInputPlus = false;
            this.txtrho_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtrho_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtrho_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtrho_ALA.IsRecord = false;
            this.txtrho_ALA.IsRemoveZero = false;
            this.txtrho_ALA.Location = new System.Drawing.Point(187, 117);
            this.txtrho_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtrho_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtrho_ALA.Name = "txtrho_ALA";
            this.txtrho_ALA.Prefix = "";
            this.txtrho_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtrho_ALA.TabIndex = 44;
            this.txtrho_ALA.Text = "1800";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(19, 120);
            this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(153, 15);
            this.label29.TabIndex = 43;
            this.label29.Text = "土壤有效密度(kg/m3)";
            // 
            // txtDcVUh_ALA
            // 
            this.txtDcVUh_ALA.Efficacious = 2;
            this.txtDcVUh_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDcVUh_ALA.IsEmpty = false;
            this.txtDcVUh_ALA.IsInputMinus = false;
            this.txtDcVUh_ALA.IsInputPlus = false;
            this.txtDcVUh_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtDcVUh_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtDcVUh_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtDcVUh_ALA.IsRecord = false;
            this.txtDcVUh_ALA.IsRemoveZero = false;
            this.txtDcVUh_ALA.Location = new System.Drawing.Point(592, 117);
            this.txtDcVUh_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtDcVUh_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtDcVUh_ALA.Name = "txtDcVUh_ALA";
            this.txtDcVUh_ALA.Prefix = "";
            this.txtDcVUh_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtDcVUh_ALA.TabIndex = 42;
            this.txtDcVUh_ALA.Text = "0.01";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(283, 120);
            this.label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(286, 15);
            this.label30.TabIndex = 41;
            this.label30.Text = "垂直向上最大屈服位移因子(H的最大倍数)";
            // 
            // txtDcVU_ALA
            // 
            this.txtDcVU_ALA.Efficacious = 2;
            this.txtDcVU_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDcVU_ALA.IsEmpty = false;
            this.txtDcVU_ALA.IsInputMinus = false;
            this.txtDcVU_ALA.IsInputPlus = false;
            this.txtDcVU_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtDcVU_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtDcVU_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtDcVU_ALA.IsRecord = false;
            this.txtDcVU_ALA.IsRemoveZero = false;
            this.txtDcVU_ALA.Location = new System.Drawing.Point(592, 86);
            this.txtDcVU_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtDcVU_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtDcVU_ALA.Name = "txtDcVU_ALA";
            this.txtDcVU_ALA.Prefix = "";
            this.txtDcVU_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtDcVU_ALA.TabIndex = 40;
            this.txtDcVU_ALA.Text = "0.1";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(283, 90);
            this.label31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(294, 15);
            this.label31.TabIndex = 39;
            this.label31.Text = "垂直向上最大屈服位移因子(Dc的最大倍数)";
            // 
            // txtDcH_ALA
            // 
            this.txtDcH_ALA.Efficacious = 2;
            this.txtDcH_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDcH_ALA.IsEmpty = false;
            this.txtDcH_ALA.IsInputMinus = false;
            this.txtDcH_ALA.IsInputPlus = false;
            this.txtDcH_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtDcH_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtDcH_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtDcH_ALA.IsRecord = false;
            this.txtDcH_ALA.IsRemoveZero = false;
            this.txtDcH_ALA.Location = new System.Drawing.Point(592, 55);
            this.txtDcH_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtDcH_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtDcH_ALA.Name = "txtDcH_ALA";
            this.txtDcH_ALA.Prefix = "";
            this.txtDcH_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtDcH_ALA.TabIndex = 38;
            this.txtDcH_ALA.Text = "0.1";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(283, 61);
            this.label32.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(234, 15);
            this.label32.TabIndex = 37;
            this.label32.Text = "水平屈服位移因子(Dc的最大倍数)";
            // 
            // txtCo_ALA
            // 
            this.txtCo_ALA.Efficacious = 2;
            this.txtCo_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtCo_ALA.IsEmpty = false;
            this.txtCo_ALA.IsInputMinus = false;
            this.txtCo_ALA.IsInputPlus = false;
            this.txtCo_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtCo_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtCo_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtCo_ALA.IsRecord = false;
            this.txtCo_ALA.IsRemoveZero = false;
            this.txtCo_ALA.Location = new System.Drawing.Point(187, 57);
            this.txtCo_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtCo_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtCo_ALA.Name = "txtCo_ALA";
            this.txtCo_ALA.Prefix = "";
            this.txtCo_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtCo_ALA.TabIndex = 36;
            this.txtCo_ALA.Text = "0";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(19, 59);
            this.label33.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(137, 15);
            this.label33.TabIndex = 35;
            this.label33.Text = "回填土粘聚力(kPa)";
            // 
            // txtxb_ALA
            // 
            this.txtxb_ALA.Efficacious = 2;
            this.txtxb_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtxb_ALA.IsEmpty = false;
            this.txtxb_ALA.IsInputMinus = false;
            this.txtxb_ALA.IsInputPlus = false;
            this.txtxb_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtxb_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtxb_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtxb_ALA.IsRecord = false;
            this.txtxb_ALA.IsRemoveZero = false;
            this.txtxb_ALA.Location = new System.Drawing.Point(592, 24);
            this.txtxb_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtxb_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtxb_ALA.Name = "txtxb_ALA";
            this.txtxb_ALA.Prefix = "";
            this.txtxb_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtxb_ALA.TabIndex = 34;
            this.txtxb_ALA.Text = "3";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(283, 32);
            this.label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(175, 15);
            this.label34.TabIndex = 33;
            this.label34.Text = "管道轴向屈服位移xb(mm)";
            // 
            // txtFFXS_ALA
            // 
            this.txtFFXS_ALA.Efficacious = 3;
            this.txtFFXS_ALA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFFXS_ALA.IsEmpty = false;
            this.txtFFXS_ALA.IsInputMinus = false;
            this.txtFFXS_ALA.IsInputPlus = false;
            this.txtFFXS_ALA.IsInt = Public.Controls.NumberType.Double;
            this.txtFFXS_ALA.IsNumber = Public.Controls.InputSelection.Number;
            this.txtFFXS_ALA.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtFFXS_ALA.IsRecord = false;
            this.txtFFXS_ALA.IsRemoveZero = false;
            this.txtFFXS_ALA.Location = new System.Drawing.Point(187, 24);
            this.txtFFXS_ALA.Margin = new System.Windows.Forms.Padding(4);
            this.txtFFXS_ALA.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtFFXS_ALA.Name = "txtFFXS_ALA";
            this.txtFFXS_ALA.Prefix = "";
            this.txtFFXS_ALA.Size = new System.Drawing.Size(72, 25);
            this.txtFFXS_ALA.TabIndex = 32;
            this.txtFFXS_ALA.Text = "0.377";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(19, 29);
            this.label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(97, 15);
            this.label38.TabIndex = 31;
            this.label38.Text = "外护摩擦系数";
            // 
            // tabT81
            // 
            this.tabT81.Controls.Add(this.txtHw_T81);
            this.tabT81.Controls.Add(this.label40);
            this.tabT81.Controls.Add(this.txtMaxFFXS_T81);
            this.tabT81.Controls.Add(this.label39);
            this.tabT81.Controls.Add(this.txtSpringSpacing_T81);
            this.tabT81.Controls.Add(this.label2);
            this.tabT81.Controls.Add(this.pictureBox2);
            this.tabT81.Controls.Add(this.pictureBox3);
            this.tabT81.Controls.Add(this.pictureBox4);
            this.tabT81.Controls.Add(this.txtDcVD_T81);
            this.tabT81.Controls.Add(this.label3);
            this.tabT81.Controls.Add(this.txtDcH_T81);
            this.tabT81.Controls.Add(this.label4);
            this.tabT81.Controls.Add(this.txtDcVUh_T81);
            this.tabT81.Controls.Add(this.label5);
            this.tabT81.Controls.Add(this.txtK0_T81);
            this.tabT81.Controls.Add(this.label6);
            this.tabT81.Controls.Add(this.txtDcVU_T81);
            this.tabT81.Controls.Add(this.label7);
            this.tabT81.Controls.Add(this.txtrho_T81);
            this.tabT81.Controls.Add(this.label8);
            this.tabT81.Controls.Add(this.txtH_T81);
            this.tabT81.Controls.Add(this.label9);
            this.tabT81.Controls.Add(this.txtFFAngle_T81);
            this.tabT81.Controls.Add(this.label10);
            this.tabT81.Controls.Add(this.txtxb_T81);
            this.tabT81.Controls.Add(this.label11);
            this.tabT81.Controls.Add(this.txtMinFFXS_T81);
            this.tabT81.Controls.Add(this.label12);
            this.tabT81.Controls.Add(this.txtFxb_T81);
            this.tabT81.Controls.Add(this.label35);
            this.tabT81.Location = new System.Drawing.Point(4, 25);
            this.tabT81.Name = "tabT81";
            this.tabT81.Padding = new System.Windows.Forms.Padding(3);
            this.tabT81.Size = new System.Drawing.Size(683, 477);
            this.tabT81.TabIndex = 2;
            this.tabT81.Text = "修正的CJJ/T81模型";
            this.tabT81.UseVisualStyleBackColor = true;
            // 
            // txtHw_T81
            // 
            this.txtHw_T81.Efficacious = 2;
            this.txtHw_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtHw_T81.IsEmpty = false;
            this.txtHw_T81.IsInputMinus = false;
            this.txtHw_T81.IsInputPlus = false;
            this.txtHw_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtHw_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtHw_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtHw_T81.IsRecord = false;
            this.txtHw_T81.IsRemoveZero = false;
            this.txtHw_T81.Location = new System.Drawing.Point(587, 207);
            this.txtHw_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtHw_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtHw_T81.Name = "txtHw_T81";
            this.txtHw_T81.Prefix = "";
            this.txtHw_T81.Size = new System.Drawing.Size(72, 25);
            this.txtHw_T81.TabIndex = 63;
            this.txtHw_T81.Text = "5";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(415, 210);
            this.label40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(136, 15);
            this.label40.TabIndex = 62;
            this.label40.Text = "地下水位线深度(m)";
            // 
            // txtMaxFFXS_T81
            // 
            this.txtMaxFFXS_T81.Efficacious = 2;
            this.txtMaxFFXS_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMaxFFXS_T81.IsEmpty = false;
            this.txtMaxFFXS_T81.IsInputMinus = false;
            this.txtMaxFFXS_T81.IsInputPlus = false;
            this.txtMaxFFXS_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtMaxFFXS_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtMaxFFXS_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtMaxFFXS_T81.IsRecord = false;
            this.txtMaxFFXS_T81.IsRemoveZero = false;
            this.txtMaxFFXS_T81.Location = new System.Drawing.Point(587, 19);
            this.txtMaxFFXS_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtMaxFFXS_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtMaxFFXS_T81.Name = "txtMaxFFXS_T81";
            this.txtMaxFFXS_T81.Prefix = "";
            this.txtMaxFFXS_T81.Size = new System.Drawing.Size(72, 25);
            this.txtMaxFFXS_T81.TabIndex = 61;
            this.txtMaxFFXS_T81.Text = "0.4";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(415, 27);
            this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(127, 15);
            this.label39.TabIndex = 60;
            this.label39.Text = "土壤最大摩擦系数";
            // 
            // txtSpringSpacing_T81
            // 
            this.txtSpringSpacing_T81.Efficacious = 2;
            this.txtSpringSpacing_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSpringSpacing_T81.IsEmpty = false;
            this.txtSpringSpacing_T81.IsInputMinus = false;
            this.txtSpringSpacing_T81.IsInputPlus = false;
            this.txtSpringSpacing_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtSpringSpacing_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtSpringSpacing_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtSpringSpacing_T81.IsRecord = false;
            this.txtSpringSpacing_T81.IsRemoveZero = false;
            this.txtSpringSpacing_T81.Location = new System.Drawing.Point(316, 204);
            this.txtSpringSpacing_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtSpringSpacing_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtSpringSpacing_T81.Name = "txtSpringSpacing_T81";
            this.txtSpringSpacing_T81.Prefix = "";
            this.txtSpringSpacing_T81.Size = new System.Drawing.Size(72, 25);
            this.txtSpringSpacing_T81.TabIndex = 59;
            this.txtSpringSpacing_T81.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 207);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 15);
            this.label2.TabIndex = 58;
            this.label2.Text = "弹簧间距(m)";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(458, 252);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(204, 195);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 57;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(239, 252);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(213, 195);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 56;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(19, 252);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(215, 195);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 55;
            this.pictureBox4.TabStop = false;
            // 
            // txtDcVD_T81
            // 
            this.txtDcVD_T81.Efficacious = 2;
            this.txtDcVD_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDcVD_T81.IsEmpty = false;
            this.txtDcVD_T81.IsInputMinus = false;
            this.txtDcVD_T81.IsInputPlus = false;
            this.txtDcVD_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtDcVD_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtDcVD_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtDcVD_T81.IsRecord = false;
            this.txtDcVD_T81.IsRemoveZero = false;
            this.txtDcVD_T81.Location = new System.Drawing.Point(316, 174);
            this.txtDcVD_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtDcVD_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtDcVD_T81.Name = "txtDcVD_T81";
            this.txtDcVD_T81.Prefix = "";
            this.txtDcVD_T81.Size = new System.Drawing.Size(72, 25);
            this.txtDcVD_T81.TabIndex = 54;
            this.txtDcVD_T81.Text = "0.1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 177);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(294, 15);
            this.label3.TabIndex = 53;
            this.label3.Text = "垂直向下最大屈服位移因子(Dc的最大倍数)";
            // 
            // txtDcH_T81
            // 
            this.txtDcH_T81.Efficacious = 2;
            this.txtDcH_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDcH_T81.IsEmpty = false;
            this.txtDcH_T81.IsInputMinus = false;
            this.txtDcH_T81.IsInputPlus = false;
            this.txtDcH_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtDcH_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtDcH_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtDcH_T81.IsRecord = false;
            this.txtDcH_T81.IsRemoveZero = false;
            this.txtDcH_T81.Location = new System.Drawing.Point(317, 82);
            this.txtDcH_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtDcH_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtDcH_T81.Name = "txtDcH_T81";
            this.txtDcH_T81.Prefix = "";
            this.txtDcH_T81.Size = new System.Drawing.Size(72, 25);
            this.txtDcH_T81.TabIndex = 52;
            this.txtDcH_T81.Text = "0.1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 84);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(234, 15);
            this.label4.TabIndex = 51;
            this.label4.Text = "水平屈服位移因子(Dc的最大倍数)";
            // 
            // txtDcVUh_T81
            // 
            this.txtDcVUh_T81.Efficacious = 2;
            this.txtDcVUh_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDcVUh_T81.IsEmpty = false;
            this.txtDcVUh_T81.IsInputMinus = false;
            this.txtDcVUh_T81.IsInputPlus = false;
            this.txtDcVUh_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtDcVUh_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtDcVUh_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtDcVUh_T81.IsRecord = false;
            this.txtDcVUh_T81.IsRemoveZero = false;
            this.txtDcVUh_T81.Location = new System.Drawing.Point(317, 143);
            this.txtDcVUh_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtDcVUh_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtDcVUh_T81.Name = "txtDcVUh_T81";
            this.txtDcVUh_T81.Prefix = "";
            this.txtDcVUh_T81.Size = new System.Drawing.Size(72, 25);
            this.txtDcVUh_T81.TabIndex = 50;
            this.txtDcVUh_T81.Text = "0.01";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 146);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(286, 15);
            this.label5.TabIndex = 49;
            this.label5.Text = "垂直向上最大屈服位移因子(H的最大倍数)";
            // 
            // txtK0_T81
            // 
            this.txtK0_T81.Efficacious = 2;
            this.txtK0_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtK0_T81.IsEmpty = false;
            this.txtK0_T81.IsInputMinus = false;
            this.txtK0_T81.IsInputPlus = false;
            this.txtK0_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtK0_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtK0_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtK0_T81.IsRecord = false;
            this.txtK0_T81.IsRemoveZero = false;
            this.txtK0_T81.Location = new System.Drawing.Point(587, 176);
            this.txtK0_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtK0_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtK0_T81.Name = "txtK0_T81";
            this.txtK0_T81.Prefix = "";
            this.txtK0_T81.Size = new System.Drawing.Size(72, 25);
            this.txtK0_T81.TabIndex = 48;
            this.txtK0_T81.Text = "0.5";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(415, 179);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(128, 15);
            this.label6.TabIndex = 47;
            this.label6.Text = "土壤静压力系数K0";
            // 
            // txtDcVU_T81
            // 
            this.txtDcVU_T81.Efficacious = 2;
            this.txtDcVU_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDcVU_T81.IsEmpty = false;
            this.txtDcVU_T81.IsInputMinus = false;
            this.txtDcVU_T81.IsInputPlus = false;
            this.txtDcVU_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtDcVU_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtDcVU_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtDcVU_T81.IsRecord = false;
            this.txtDcVU_T81.IsRemoveZero = false;
            this.txtDcVU_T81.Location = new System.Drawing.Point(317, 112);
            this.txtDcVU_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtDcVU_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtDcVU_T81.Name = "txtDcVU_T81";
            this.txtDcVU_T81.Prefix = "";
            this.txtDcVU_T81.Size = new System.Drawing.Size(72, 25);
            this.txtDcVU_T81.TabIndex = 46;
            this.txtDcVU_T81.Text = "0.1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 115);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(294, 15);
            this.label7.TabIndex = 45;
            this.label7.Text = "垂直向上最大屈服位移因子(Dc的最大倍数)";
            // 
            // txtrho_T81
            // 
            this.txtrho_T81.Efficacious = 2;
            this.txtrho_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtrho_T81.IsEmpty = false;
            this.txtrho_T81.IsInputMinus = false;
            this.txtrho_T81.IsInputPlus = false;
            this.txtrho_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtrho_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtrho_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtrho_T81.IsRecord = false;
            this.txtrho_T81.IsRemoveZero = false;
            this.txtrho_T81.Location = new System.Drawing.Point(587, 145);
            this.txtrho_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtrho_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtrho_T81.Name = "txtrho_T81";
            this.txtrho_T81.Prefix = "";
            this.txtrho_T81.Size = new System.Drawing.Size(72, 25);
            this.txtrho_T81.TabIndex = 44;
            this.txtrho_T81.Text = "1800";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(415, 148);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(123, 15);
            this.label8.TabIndex = 43;
            this.label8.Text = "土壤密度(kg/m3)";
            // 
            // txtH_T81
            // 
            this.txtH_T81.Efficacious = 2;
            this.txtH_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtH_T81.IsEmpty = false;
            this.txtH_T81.IsInputMinus = false;
            this.txtH_T81.IsInputPlus = false;
            this.txtH_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtH_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtH_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtH_T81.IsRecord = false;
            this.txtH_T81.IsRemoveZero = false;
            this.txtH_T81.Location = new System.Drawing.Point(587, 114);
            this.txtH_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtH_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtH_T81.Name = "txtH_T81";
            this.txtH_T81.Prefix = "";
            this.txtH_T81.Size = new System.Drawing.Size(72, 25);
            this.txtH_T81.TabIndex = 42;
            this.txtH_T81.Text = "1.5";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(415, 118);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(166, 15);
            this.label9.TabIndex = 41;
            this.label9.Text = "管道中心线覆土深度(m)";
            // 
            // txtFFAngle_T81
            // 
            this.txtFFAngle_T81.Efficacious = 2;
            this.txtFFAngle_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFFAngle_T81.IsEmpty = false;
            this.txtFFAngle_T81.IsInputMinus = false;
            this.txtFFAngle_T81.IsInputPlus = false;
            this.txtFFAngle_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtFFAngle_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtFFAngle_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtFFAngle_T81.IsRecord = false;
            this.txtFFAngle_T81.IsRemoveZero = false;
            this.txtFFAngle_T81.Location = new System.Drawing.Point(587, 83);
            this.txtFFAngle_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtFFAngle_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtFFAngle_T81.Name = "txtFFAngle_T81";
            this.txtFFAngle_T81.Prefix = "";
            this.txtFFAngle_T81.Size = new System.Drawing.Size(72, 25);
            this.txtFFAngle_T81.TabIndex = 40;
            this.txtFFAngle_T81.Text = "30";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(415, 89);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(128, 15);
            this.label10.TabIndex = 39;
            this.label10.Text = "土壤内摩擦角(°)";
            // 
            // txtxb_T81
            // 
            this.txtxb_T81.Efficacious = 2;
            this.txtxb_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtxb_T81.IsEmpty = false;
            this.txtxb_T81.IsInputMinus = false;
            this.txtxb_T81.IsInputPlus = false;
            this.txtxb_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtxb_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtxb_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtxb_T81.IsRecord = false;
            this.txtxb_T81.IsRemoveZero = false;
            this.txtxb_T81.Location = new System.Drawing.Point(317, 52);
            this.txtxb_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtxb_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtxb_T81.Name = "txtxb_T81";
            this.txtxb_T81.Prefix = "";
            this.txtxb_T81.Size = new System.Drawing.Size(72, 25);
            this.txtxb_T81.TabIndex = 38;
            this.txtxb_T81.Text = "0.1";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 54);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(175, 15);
            this.label11.TabIndex = 37;
            this.label11.Text = "管道轴向屈服位移xb(mm)";
            // 
            // txtMinFFXS_T81
            // 
            this.txtMinFFXS_T81.Efficacious = 2;
            this.txtMinFFXS_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMinFFXS_T81.IsEmpty = false;
            this.txtMinFFXS_T81.IsInputMinus = false;
            this.txtMinFFXS_T81.IsInputPlus = false;
            this.txtMinFFXS_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtMinFFXS_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtMinFFXS_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtMinFFXS_T81.IsRecord = false;
            this.txtMinFFXS_T81.IsRemoveZero = false;
            this.txtMinFFXS_T81.Location = new System.Drawing.Point(587, 52);
            this.txtMinFFXS_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtMinFFXS_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtMinFFXS_T81.Name = "txtMinFFXS_T81";
            this.txtMinFFXS_T81.Prefix = "";
            this.txtMinFFXS_T81.Size = new System.Drawing.Size(72, 25);
            this.txtMinFFXS_T81.TabIndex = 36;
            this.txtMinFFXS_T81.Text = "0.2";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(415, 60);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(127, 15);
            this.label12.TabIndex = 35;
            this.label12.Text = "土壤最小摩擦系数";
            // 
            // txtFxb_T81
            // 
            this.txtFxb_T81.Efficacious = 2;
            this.txtFxb_T81.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFxb_T81.IsEmpty = false;
            this.txtFxb_T81.IsInputMinus = false;
            this.txtFxb_T81.IsInputPlus = false;
            this.txtFxb_T81.IsInt = Public.Controls.NumberType.Double;
            this.txtFxb_T81.IsNumber = Public.Controls.InputSelection.Number;
            this.txtFxb_T81.IsPositive = Public.Controls.SymbolSelect.Any;
            this.txtFxb_T81.IsRecord = false;
            this.txtFxb_T81.IsRemoveZero = false;
            this.txtFxb_T81.Location = new System.Drawing.Point(317, 19);
            this.txtFxb_T81.Margin = new System.Windows.Forms.Padding(4);
            this.txtFxb_T81.MostValue = new Public.Controls.MostValue(0D, 0D);
            this.txtFxb_T81.Name = "txtFxb_T81";
            this.txtFxb_T81.Prefix = "";
            this.txtFxb_T81.Size = new System.Drawing.Size(72, 25);
            this.txtFxb_T81.TabIndex = 34;
            this.txtFxb_T81.Text = "0.2";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(17, 24);
            this.label35.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(176, 15);
            this.label35.TabIndex = 33;
            this.label35.Text = "管道轴向摩檫力Fxb(N/m)";
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(411, 736);
            this.butCancel.Margin = new System.Windows.Forms.Padding(4);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(73, 29);
            this.butCancel.TabIndex = 21;
            this.butCancel.Text = "取消";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butSure
            // 
            this.butSure.Location = new System.Drawing.Point(250, 736);
            this.butSure.Margin = new System.Windows.Forms.Padding(4);
            this.butSure.Name = "butSure";
            this.butSure.Size = new System.Drawing.Size(73, 29);
            this.butSure.TabIndex = 22;
            this.butSure.Text = "确定";
            this.butSure.UseVisualStyleBackColor = true;
            this.butSure.Click += new System.EventHandler(this.butSure_Click);
            // 
            // FrmPipeFF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 781);
            this.Controls.Add(this.butSure);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "FrmPipeFF2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "摩檫力参数";
            this.Load += new System.EventHandler(this.FrmPipeFF2_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.tabsoilPara.ResumeLayout(false);
            this.tabCJJ.ResumeLayout(false);
            this.tabCJJ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.tabALA.ResumeLayout(false);
            this.tabALA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            this.tabT81.ResumeLayout(false);
            this.tabT81.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox comSoilModel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabControl tabsoilPara;
        private System.Windows.Forms.TabPage tabCJJ;
        private System.Windows.Forms.TabPage tabALA;
        private System.Windows.Forms.TabPage tabT81;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butSure;
        private Public.Controls.SigTextBox txtHw_CJJ;
        private System.Windows.Forms.Label label13;
        private Public.Controls.SigTextBox txtMaxFFXS_CJJ;
        private System.Windows.Forms.Label label14;
        private Public.Controls.SigTextBox txtFxb_CJJ;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox7;
        private Public.Controls.SigTextBox txtVC_CJJ;
        private System.Windows.Forms.Label label16;
        private Public.Controls.SigTextBox txtSpringSpacing_CJJ;
        private System.Windows.Forms.Label label17;
        private Public.Controls.SigTextBox txtK0_CJJ;
        private System.Windows.Forms.Label label18;
        private Public.Controls.SigTextBox txtrho_CJJ;
        private System.Windows.Forms.Label label19;
        private Public.Controls.SigTextBox txtH_CJJ;
        private System.Windows.Forms.Label label20;
        private Public.Controls.SigTextBox txtFFAngle_CJJ;
        private System.Windows.Forms.Label label21;
        private Public.Controls.SigTextBox txtHC_CJJ;
        private System.Windows.Forms.Label label22;
        private Public.Controls.SigTextBox txtMinFFXS_CJJ;
        private System.Windows.Forms.Label label23;
        private Public.Controls.SigTextBox txtxb_CJJ;
        private System.Windows.Forms.Label label24;
        private Public.Controls.SigTextBox txtSpringSpacing_ALA;
        private System.Windows.Forms.Label label37;
        private Public.Controls.SigTextBox txtK0_ALA;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox10;
        private Public.Controls.SigTextBox txtFFAngle_ALA;
        private System.Windows.Forms.Label label25;
        private Public.Controls.SigTextBox txtCoFa_ALA;
        private System.Windows.Forms.Label label26;
        private Public.Controls.SigTextBox txtH_ALA;
        private System.Windows.Forms.Label label27;
        private Public.Controls.SigTextBox txtDcVD_ALA;
        private System.Windows.Forms.Label label28;
        private Public.Controls.SigTextBox txtrho_ALA;
        private System.Windows.Forms.Label label29;
        private Public.Controls.SigTextBox txtDcVUh_ALA;
        private System.Windows.Forms.Label label30;
        private Public.Controls.SigTextBox txtDcVU_ALA;
        private System.Windows.Forms.Label label31;
        private Public.Controls.SigTextBox txtDcH_ALA;
        private System.Windows.Forms.Label label32;
        private Public.Controls.SigTextBox txtCo_ALA;
        private System.Windows.Forms.Label label33;
        private Public.Controls.SigTextBox txtxb_ALA;
        private System.Windows.Forms.Label label34;
        private Public.Controls.SigTextBox txtFFXS_ALA;
        private System.Windows.Forms.Label label38;
        private Public.Controls.SigTextBox txtHw_T81;
        private System.Windows.Forms.Label label40;
        private Public.Controls.SigTextBox txtMaxFFXS_T81;
        private System.Windows.Forms.Label label39;
        private Public.Controls.SigTextBox txtSpringSpacing_T81;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Public.Controls.SigTextBox txtDcVD_T81;
        private System.Windows.Forms.Label label3;
        private Public.Controls.SigTextBox txtDcH_T81;
        private System.Windows.Forms.Label label4;
        private Public.Controls.SigTextBox txtDcVUh_T81;
        private System.Windows.Forms.Label label5;
        private Public.Controls.SigTextBox txtK0_T81;
        private System.Windows.Forms.Label label6;
        private Public.Controls.SigTextBox txtDcVU_T81;
        private System.Windows.Forms.Label label7;
        private Public.Controls.SigTextBox txtrho_T81;
        private System.Windows.Forms.Label label8;
        private Public.Controls.SigTextBox txtH_T81;
        private System.Windows.Forms.Label label9;
        private Public.Controls.SigTextBox txtFFAngle_T81;
        private System.Windows.Forms.Label label10;
        private Public.Controls.SigTextBox txtxb_T81;
        private System.Windows.Forms.Label label11;
        private Public.Controls.SigTextBox txtMinFFXS_T81;
        private System.Windows.Forms.Label label12;
        private Public.Controls.SigTextBox txtFxb_T81;
        private System.Windows.Forms.Label label35;
    }
}
