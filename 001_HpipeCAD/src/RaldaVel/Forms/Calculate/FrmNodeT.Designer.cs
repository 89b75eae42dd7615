using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static RaldaVel.RunPipeBase;
using Public.Controls;

namespace RaldaVel
{
    partial class FrmNodeT
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.butSure = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.butCal = new System.Windows.Forms.Button();
            this.计算结果 = new System.Windows.Forms.GroupBox();
            this.comT = new System.Windows.Forms.ComboBox();
            this.txtMinT = new Public.Controls.SigTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDo = new Public.Controls.SigTextBox();
            this.label17 = new System.Windows.Forms.Label();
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
            this.comKinds = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDN = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.计算结果.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butSure
            // 
            this.butSure.Location = new System.Drawing.Point(247, 330);
            this.butSure.Margin = new System.Windows.Forms.Padding(4);
            this.butSure.Name = "butSure";
            this.butSure.Size = new System.Drawing.Size(100, 29);
            this.butSure.TabIndex = 5;
            this.butSure.Text = "确定";
            this.butSure.UseVisualStyleBackColor = true;
            this.butSure.Click += new System.EventHandler(this.butSure_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(423, 330);
            this.butCancel.Margin = new System.Windows.Forms.Padding(4);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(100, 29);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "取消";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(275, 21);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 15);
            this.label4.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 189);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 15);
            this.label5.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(244, 185);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0, 15);
            this.label6.TabIndex = 13;
            // 
            // butCal
            // 
            this.butCal.Location = new System.Drawing.Point(63, 330);
            this.butCal.Margin = new System.Windows.Forms.Padding(4);
            this.butCal.Name = "butCal";
            this.butCal.Size = new System.Drawing.Size(100, 29);
            this.butCal.TabIndex = 67;
            this.butCal.Text = "计算";
            this.butCal.UseVisualStyleBackColor = true;
            this.butCal.Click += new System.EventHandler(this.butCal_Click);
            // 
            // 计算结果
            // 
            this.计算结果.Controls.Add(this.comT);
            this.计算结果.Controls.Add(this.txtMinT);
            this.计算结果.Controls.Add(this.label18);
            this.计算结果.Controls.Add(this.label19);
            this.计算结果.Location = new System.Drawing.Point(4, 259);
            this.计算结果.Margin = new System.Windows.Forms.Padding(4);
            this.计算结果.Name = "计算结果";
            this.计算结果.Padding = new System.Windows.Forms.Padding(4);
            this.计算结果.Size = new System.Drawing.Size(616, 64);
            this.计算结果.TabIndex = 68;
            this.计算结果.TabStop = false;
            this.计算结果.Text = "计算结果";
            // 
            // comT
            // 
            this.comT.FormattingEnabled = true;
            this.comT.Location = new System.Drawing.Point(511, 21);
            this.comT.Margin = new System.Windows.Forms.Padding(4);
            this.comT.Name = "comT";
            this.comT.Size = new System.Drawing.Size(84, 23);
            this.comT.TabIndex = 69;
            // 
            // txtMinT
            // 
            this.txtMinT.Efficacious = 3;
            this.txtMinT.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMinT.IsEmpty = false;
            this.txtMinT.IsInputMinus = false;
            this.txtMinT.IsInputPlus = false;
            this.txtMinT.IsInt = Public.Controls.NumberType.Float;
            this.txtMinT.IsNumber = Public.Controls.InputSelection.OnlyNum;
            this.txtMinT.IsPositive = Public.Controls.SymbolSelect.OnlyPositive;
            this.txtMinT.IsRecord = false;
            this.txtMinT.IsRemoveZero = false;
            this.txtMinT.Location = new System.Drawing.Point(195, 25);
            this.txtMinT.Margin = new System.Windows.Forms.Padding(4);
            this.txtMinT.MostValue = new MostValue(0D, 0D);
            this.txtMinT.Name = "txtMinT";
            this.txtMinT.Prefix = "";
            this.txtMinT.Size = new System.Drawing.Size(84, 25);
            this.txtMinT.TabIndex = 67;
            this.txtMinT.Text = "0";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(336, 31);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(99, 15);
            this.label18.TabIndex = 68;
            this.label18.Text = "选用壁厚(mm)";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(16, 31);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(99, 15);
            this.label19.TabIndex = 66;
            this.label19.Text = "最小壁厚(mm)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtDo);
            this.groupBox1.Controls.Add(this.label17);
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
            this.groupBox1.Controls.Add(this.comKinds);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtDN);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(4, 1);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(616, 250);
            this.groupBox1.TabIndex = 69;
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
            this.txtDo.IsInt = Public.Controls.NumberType.Float;
            this.txtDo.IsNumber = Public.Controls.InputSelection.OnlyNum;
            this.txtDo.IsPositive = Public.Controls.SymbolSelect.OnlyPositive;
            this.txtDo.IsRecord = false;
            this.txtDo.IsRemoveZero = false;
            this.txtDo.Location = new System.Drawing.Point(465, 61);
            this.txtDo.Margin = new System.Windows.Forms.Padding(4);
            this.txtDo.MostValue = new MostValue(0D, 0D);
            this.txtDo.Name = "txtDo";
            this.txtDo.Prefix = "";
            this.txtDo.Size = new System.Drawing.Size(136, 25);
            this.txtDo.TabIndex = 86;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(343, 65);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(69, 15);
            this.label17.TabIndex = 85;
            this.label17.Text = "外径(mm)";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radDo2);
            this.panel1.Controls.Add(this.radDo1);
            this.panel1.Location = new System.Drawing.Point(128, 55);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(180, 41);
            this.panel1.TabIndex = 84;
            // 
            // radDo2
            // 
            this.radDo2.AutoSize = true;
            this.radDo2.Location = new System.Drawing.Point(96, 12);
            this.radDo2.Margin = new System.Windows.Forms.Padding(4);
            this.radDo2.Name = "radDo2";
            this.radDo2.Size = new System.Drawing.Size(66, 19);
            this.radDo2.TabIndex = 6;
            this.radDo2.Text = "系列2";
            this.radDo2.UseVisualStyleBackColor = true;
            this.radDo2.CheckedChanged += new System.EventHandler(this.radDo2_CheckedChanged);
            // 
            // radDo1
            // 
            this.radDo1.AutoSize = true;
            this.radDo1.Location = new System.Drawing.Point(20, 11);
            this.radDo1.Margin = new System.Windows.Forms.Padding(4);
            this.radDo1.Name = "radDo1";
            this.radDo1.Size = new System.Drawing.Size(66, 19);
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
            this.txtPipeDevXSs.IsInt = Public.Controls.NumberType.Float;
            this.txtPipeDevXSs.IsNumber = Public.Controls.InputSelection.OnlyNum;
            this.txtPipeDevXSs.IsPositive = Public.Controls.SymbolSelect.OnlyPositive;
            this.txtPipeDevXSs.IsRecord = false;
            this.txtPipeDevXSs.IsRemoveZero = false;
            this.txtPipeDevXSs.Location = new System.Drawing.Point(201, 212);
            this.txtPipeDevXSs.Margin = new System.Windows.Forms.Padding(4);
            this.txtPipeDevXSs.MostValue = new MostValue(0D, 0D);
            this.txtPipeDevXSs.Name = "txtPipeDevXSs";
            this.txtPipeDevXSs.Prefix = "";
            this.txtPipeDevXSs.Size = new System.Drawing.Size(84, 25);
            this.txtPipeDevXSs.TabIndex = 83;
            // 
            // radXSType2
            // 
            this.radXSType2.AutoSize = true;
            this.radXSType2.Location = new System.Drawing.Point(25, 214);
            this.radXSType2.Margin = new System.Windows.Forms.Padding(4);
            this.radXSType2.Name = "radXSType2";
            this.radXSType2.Size = new System.Drawing.Size(150, 19);
            this.radXSType2.TabIndex = 82;
            this.radXSType2.Text = "管道壁厚偏差(mm)";
            this.radXSType2.UseVisualStyleBackColor = true;
            // 
            // radXSType1
            // 
            this.radXSType1.AutoSize = true;
            this.radXSType1.Checked = true;
            this.radXSType1.Location = new System.Drawing.Point(25, 182);
            this.radXSType1.Margin = new System.Windows.Forms.Padding(4);
            this.radXSType1.Name = "radXSType1";
            this.radXSType1.Size = new System.Drawing.Size(142, 19);
            this.radXSType1.TabIndex = 81;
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
            this.txtPipeDevXS.IsInt = Public.Controls.NumberType.Float;
            this.txtPipeDevXS.IsNumber = Public.Controls.InputSelection.OnlyNum;
            this.txtPipeDevXS.IsPositive = Public.Controls.SymbolSelect.OnlyPositive;
            this.txtPipeDevXS.IsRecord = false;
            this.txtPipeDevXS.IsRemoveZero = false;
            this.txtPipeDevXS.Location = new System.Drawing.Point(517, 176);
            this.txtPipeDevXS.Margin = new System.Windows.Forms.Padding(4);
            this.txtPipeDevXS.MostValue = new MostValue(0D, 0D);
            this.txtPipeDevXS.Name = "txtPipeDevXS";
            this.txtPipeDevXS.Prefix = "";
            this.txtPipeDevXS.Size = new System.Drawing.Size(84, 25);
            this.txtPipeDevXS.TabIndex = 80;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(343, 181);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 15);
            this.label11.TabIndex = 79;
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
            this.comPipeDec.Location = new System.Drawing.Point(201, 178);
            this.comPipeDec.Margin = new System.Windows.Forms.Padding(4);
            this.comPipeDec.Name = "comPipeDec";
            this.comPipeDec.Size = new System.Drawing.Size(84, 23);
            this.comPipeDec.TabIndex = 78;
            this.comPipeDec.SelectedIndexChanged += new System.EventHandler(this.comPipeDec_SelectedIndexChanged);
            // 
            // txtElastic
            // 
            this.txtElastic.Efficacious = 2;
            this.txtElastic.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtElastic.IsEmpty = false;
            this.txtElastic.IsInputMinus = false;
            this.txtElastic.IsInputPlus = false;
            this.txtElastic.IsInt = Public.Controls.NumberType.Float;
            this.txtElastic.IsNumber = Public.Controls.InputSelection.OnlyNum;
            this.txtElastic.IsPositive = Public.Controls.SymbolSelect.OnlyPositive;
            this.txtElastic.IsRecord = false;
            this.txtElastic.IsRemoveZero = false;
            this.txtElastic.Location = new System.Drawing.Point(465, 142);
            this.txtElastic.Margin = new System.Windows.Forms.Padding(4);
            this.txtElastic.MostValue = new MostValue(0D, 0D);
            this.txtElastic.Name = "txtElastic";
            this.txtElastic.Prefix = "";
            this.txtElastic.Size = new System.Drawing.Size(136, 25);
            this.txtElastic.TabIndex = 77;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(343, 146);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 15);
            this.label9.TabIndex = 76;
            this.label9.Text = "弹性模量(MPa)";
            // 
            // txtStress
            // 
            this.txtStress.Efficacious = 2;
            this.txtStress.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtStress.IsEmpty = false;
            this.txtStress.IsInputMinus = false;
            this.txtStress.IsInputPlus = false;
            this.txtStress.IsInt = Public.Controls.NumberType.Float;
            this.txtStress.IsNumber = Public.Controls.InputSelection.OnlyNum;
            this.txtStress.IsPositive = Public.Controls.SymbolSelect.OnlyPositive;
            this.txtStress.IsRecord = true;
            this.txtStress.IsRemoveZero = false;
            this.txtStress.Location = new System.Drawing.Point(149, 142);
            this.txtStress.Margin = new System.Windows.Forms.Padding(4);
            this.txtStress.MostValue = new MostValue(0D, 0D);
            this.txtStress.Name = "txtStress";
            this.txtStress.Prefix = "";
            this.txtStress.Size = new System.Drawing.Size(136, 25);
            this.txtStress.TabIndex = 75;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(23, 150);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(107, 15);
            this.label8.TabIndex = 74;
            this.label8.Text = "许用应力(MPa)";
            // 
            // comMaterial
            // 
            this.comMaterial.FormattingEnabled = true;
            this.comMaterial.Items.AddRange(new object[] {
            "20#",
            "Q235B"});
            this.comMaterial.Location = new System.Drawing.Point(465, 101);
            this.comMaterial.Margin = new System.Windows.Forms.Padding(4);
            this.comMaterial.Name = "comMaterial";
            this.comMaterial.Size = new System.Drawing.Size(136, 23);
            this.comMaterial.TabIndex = 73;
            this.comMaterial.TextChanged += new System.EventHandler(this.comMaterial_TextChanged);
            // 
            // comKinds
            // 
            this.comKinds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comKinds.FormattingEnabled = true;
            this.comKinds.Items.AddRange(new object[] {
            "无缝管",
            "螺旋焊缝管"});
            this.comKinds.Location = new System.Drawing.Point(149, 101);
            this.comKinds.Margin = new System.Windows.Forms.Padding(4);
            this.comKinds.Name = "comKinds";
            this.comKinds.Size = new System.Drawing.Size(136, 23);
            this.comKinds.TabIndex = 70;
            this.comKinds.SelectedIndexChanged += new System.EventHandler(this.comKinds_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 105);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 69;
            this.label3.Text = "管道种类";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(343, 105);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 15);
            this.label7.TabIndex = 72;
            this.label7.Text = "管道材质";
            // 
            // txtDN
            // 
            this.txtDN.Enabled = false;
            this.txtDN.Location = new System.Drawing.Point(149, 25);
            this.txtDN.Margin = new System.Windows.Forms.Padding(4);
            this.txtDN.Name = "txtDN";
            this.txtDN.Size = new System.Drawing.Size(136, 25);
            this.txtDN.TabIndex = 71;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 65);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 68;
            this.label2.Text = "管道外径";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 32);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 15);
            this.label1.TabIndex = 67;
            this.label1.Text = "公称直径(mm)";
            // 
            // FrmNodeT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 370);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.计算结果);
            this.Controls.Add(this.butCal);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butSure);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNodeT";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "壁厚";
            this.Load += new System.EventHandler(this.FrmNodeT_Load);
            this.计算结果.ResumeLayout(false);
            this.计算结果.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button butSure;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button butCal;
        private System.Windows.Forms.GroupBox 计算结果;
        private System.Windows.Forms.ComboBox comT;
        private SigTextBox txtMinT;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox groupBox1;
        private SigTextBox txtDo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radDo2;
        private System.Windows.Forms.RadioButton radDo1;
        private SigTextBox txtPipeDevXSs;
        private System.Windows.Forms.RadioButton radXSType2;
        private System.Windows.Forms.RadioButton radXSType1;
        private SigTextBox txtPipeDevXS;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comPipeDec;
        private SigTextBox txtElastic;
        private System.Windows.Forms.Label label9;
        private SigTextBox txtStress;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comMaterial;
        private System.Windows.Forms.ComboBox comKinds;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtDN;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
