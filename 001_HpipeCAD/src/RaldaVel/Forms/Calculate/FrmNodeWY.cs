/*
 * Modal dialog that asks for node numbers for the displacement calculation. OK copies the raw,
 * unparsed text into nodestr and closes with DialogResult.OK; Cancel leaves nodestr unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 位移计算：输入要计算位移的节点编号
    /// </summary>
    public class FrmNodeWY : Form
    {
        /// <summary>
        /// 节点编号，以逗号分隔
        /// </summary>
        public string nodestr = "";

        private TextBox txtNodes;

        public FrmNodeWY()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label label1 = new Label();
            label1.Text = "节点编号（以逗号分隔）：";
            label1.Location = new Point(12, 15);
            label1.AutoSize = true;
            this.txtNodes = new TextBox();
            this.txtNodes.Location = new Point(12, 40);
            this.txtNodes.Width = 300;
            Button butSure = new Button();
            butSure.Text = "确定";
            butSure.Location = new Point(156, 75);
            butSure.DialogResult = DialogResult.OK;
            butSure.Click += new EventHandler(this.butSure_Click);
            Button butCancel = new Button();
            butCancel.Text = "取消";
            butCancel.Location = new Point(237, 75);
            butCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { label1, this.txtNodes, butSure, butCancel });
            this.AcceptButton = butSure;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(326, 112);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "位移计算";
        }

        private void butSure_Click(object sender, EventArgs e)
        {
            this.nodestr = this.txtNodes.Text;
        }
    }
}
