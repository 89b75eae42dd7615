/*
 * Dialog for editing an elbow's bend radius and allowable stress. r and Mbt start as the passed
 * values and change only when Confirm finds both inputs valid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 弯头应力：修改弯头曲率半径和应力许用值后重新计算
    /// </summary>
    public class FrmWTEdit : Form
    {
        /// <summary>
        /// 弯头曲率半径（倍管径）
        /// </summary>
        public double r;

        /// <summary>
        /// 应力许用值（MPa）
        /// </summary>
        public double Mbt;

        private ComboBox comR;
        private TextBox txtMbt;

        public FrmWTEdit(double rr, double Mbt)
        {
            InitializeComponent();
            this.r = rr;
            this.Mbt = Mbt;
            // The radius choices come from GlobleDefines.getRRs, but the box stays editable, so a
            // typed value that is not in the list is accepted.
            foreach (double d in GlobleDefines.getRRs)
            {
                this.comR.Items.Add(d.ToString());
            }
            this.comR.Text = rr.ToString();
            // F2 shows two decimals, e.g. 150 appears as "150.00".
            this.txtMbt.Text = Mbt.ToString("F2");
        }

        private void InitializeComponent()
        {
            Label label1 = new Label();
            label1.Text = "弯头曲率半径：";
            label1.Location = new Point(12, 18);
            label1.AutoSize = true;
            this.comR = new ComboBox();
            this.comR.Location = new Point(130, 15);
            this.comR.Width = 150;
            Label label2 = new Label();
            label2.Text = "许用应力(MPa)：";
            label2.Location = new Point(12, 53);
            label2.AutoSize = true;
            this.txtMbt = new TextBox();
            this.txtMbt.Location = new Point(130, 50);
            this.txtMbt.Width = 150;
            Button butSure = new Button();
            butSure.Text = "确定";
            butSure.Location = new Point(124, 90);
            butSure.Click += new EventHandler(this.butSure_Click);
            Button butCancel = new Button();
            butCancel.Text = "取消";
            butCancel.Location = new Point(205, 90);
            butCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { label1, this.comR, label2, this.txtMbt, butSure, butCancel });
            this.AcceptButton = butSure;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(295, 127);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "弯头参数";
        }

        private void butSure_Click(object sender, EventArgs e)
        {
            double rr, mbt;
            // Both values must parse and be positive; "0" or "abc" shows a message and keeps the
            // dialog open.
            if (!double.TryParse(this.comR.Text, out rr) || rr <= 0 || !double.TryParse(this.txtMbt.Text, out mbt) || mbt <= 0)
            {
                MessageBox.Show("请输入正确的数值");
                return;
            }
            this.r = rr;
            this.Mbt = mbt;
            this.DialogResult = DialogResult.OK;
        }
    }
}
