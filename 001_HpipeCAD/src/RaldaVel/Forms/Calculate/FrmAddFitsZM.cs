/*
 * Lets the user edit the Type 1 fittings of one ZMnode on a working list and commits them only on
 * OK. The constructor copies the node's Type 1 entries into fits, and the add and delete buttons
 * change that list and redraw the list box. butSure then replaces every Type 1 entry on the node
 * with the list; closing with Cancel leaves the node's list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 为有高差的节点添加竖向管段上的附件（固定支架、补偿器），附件类型Type为1
    /// </summary>
    public class FrmAddFitsZM : FrmBase
    {
        private ZMnode node;
        /// <summary>
        /// Working list whose order matches the list box rows, which butDel relies on to remove by
        /// index.
        /// </summary>
        private List<Calfittings> fits = new List<Calfittings>();
        private ListBox listFits;
        private ComboBox comName;
        private TextBox txtOffset;

        public FrmAddFitsZM(ZMnode pNode)
        {
            InitializeComponent();
            this.node = pNode;
            this.Text = "添加附件 - 节点" + pNode.name + "（高差" + pNode.HoriZ.ToString("F2") + "m）";
            foreach (Calfittings f in pNode.fits)
            {
                if (f.Type == 1)
                {
                    this.fits.Add(f);
                }
            }
            this.RefreshList();
        }

        private void InitializeComponent()
        {
            this.listFits = new ListBox();
            this.listFits.Location = new Point(12, 12);
            this.listFits.Size = new Size(220, 160);
            Label label1 = new Label();
            label1.Text = "附件：";
            label1.Location = new Point(245, 15);
            label1.AutoSize = true;
            this.comName = new ComboBox();
            this.comName.Location = new Point(245, 35);
            this.comName.Width = 160;
            this.comName.Items.AddRange(new object[] { "固定支架", "轴向波纹管补偿器", "套筒补偿器", "复式拉杆补偿器" });
            this.comName.SelectedIndex = 0;
            Label label2 = new Label();
            label2.Text = "距节点(m)：";
            label2.Location = new Point(245, 68);
            label2.AutoSize = true;
            this.txtOffset = new TextBox();
            this.txtOffset.Location = new Point(245, 88);
            this.txtOffset.Width = 160;
            this.txtOffset.Text = "0";
            Button butAdd = new Button();
            butAdd.Text = "添加";
            butAdd.Location = new Point(245, 120);
            butAdd.Click += new EventHandler(this.butAdd_Click);
            Button butDel = new Button();
            butDel.Text = "删除";
            butDel.Location = new Point(330, 120);
            butDel.Click += new EventHandler(this.butDel_Click);
            Button butSure = new Button();
            butSure.Text = "确定";
            butSure.Location = new Point(245, 185);
            butSure.Click += new EventHandler(this.butSure_Click);
            Button butCancel = new Button();
            butCancel.Text = "取消";
            butCancel.Location = new Point(330, 185);
            butCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { this.listFits, label1, this.comName, label2, this.txtOffset, butAdd, butDel, butSure, butCancel });
            this.CancelButton = butCancel;
            this.ClientSize = new Size(420, 222);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private void RefreshList()
        {
            this.listFits.Items.Clear();
            foreach (Calfittings f in this.fits)
            {
                this.listFits.Items.Add(f.name + "  " + f.offset.ToString("F2") + "m");
            }
        }

        private void butAdd_Click(object sender, EventArgs e)
        {
            double offset;
            // The offset may be negative, but its magnitude may not exceed the node's height
            // difference. For example, with HoriZ 2.50 an offset of -2 is accepted and 3 is
            // rejected.
            if (this.comName.Text.Trim() == "" || !double.TryParse(this.txtOffset.Text, out offset) || Math.Abs(offset) > this.node.HoriZ)
            {
                MessageBox.Show("请输入附件名称和不超过高差的位置");
                return;
            }
            Calfittings fit = new Calfittings();
            fit.name = this.comName.Text.Trim();
            fit.offset = offset;
            fit.Type = 1;
            this.fits.Add(fit);
            this.RefreshList();
        }

        private void butDel_Click(object sender, EventArgs e)
        {
            if (this.listFits.SelectedIndex >= 0)
            {
                this.fits.RemoveAt(this.listFits.SelectedIndex);
                this.RefreshList();
            }
        }

        private void butSure_Click(object sender, EventArgs e)
        {
            this.node.fits.RemoveAll(u => u.Type == 1);
            this.node.fits.AddRange(this.fits);
            this.DialogResult = DialogResult.OK;
        }
    }
}
