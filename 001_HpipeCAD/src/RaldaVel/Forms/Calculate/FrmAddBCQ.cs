/*
 * Dialog that collects one compensator specification and saves it through the inherited dbOper.
 * The form is built entirely in code, one row per caption: the first row is the table combo and
 * the rest are text boxes. Choosing RT relabels the stiffness row as friction force. On save, that
 * value then goes to Fc and SaveTTBCQ instead of Kx and SaveStruConfigData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 向补偿器数据库（RW/RZ/RT/RF表）添加用户自定义的补偿器规格
    /// </summary>
    public class FrmAddBCQ : FrmBase
    {
        /// <summary>
        /// Index-aligned with the comTable items, so the selected index picks the table name.
        /// </summary>
        private static readonly string[] tables = { "RW", "RZ", "RT", "RF" };
        private ComboBox comTable;
        private Label labKx;
        private TextBox[] txts;   //厂家、型号、DN、PN、刚度(套筒为摩擦力)、有效面积、补偿量

        public FrmAddBCQ()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            string[] caps = { "补偿器类型", "厂家", "型号", "公称直径DN", "公称压力PN", "刚度Kx(N/mm)", "有效面积A(mm²)", "补偿量(mm)" };
            this.comTable = new ComboBox();
            this.comTable.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comTable.Items.AddRange(new object[] { "轴向外压波纹补偿器", "轴向内压波纹补偿器", "套筒补偿器", "复式拉杆补偿器" });
            this.comTable.SelectedIndexChanged += new EventHandler(this.comTable_SelectedIndexChanged);
            this.txts = new TextBox[caps.Length - 1];
            for (int i = 0; i < caps.Length; i++)
            {
                Label label = new Label();
                label.Text = caps[i] + "：";
                label.Location = new Point(12, 18 + i * 32);
                label.AutoSize = true;
                Control input = i == 0 ? (Control)this.comTable : (this.txts[i - 1] = new TextBox());
                input.Location = new Point(140, 15 + i * 32);
                input.Width = 180;
                this.Controls.Add(label);
                this.Controls.Add(input);
                if (i == 5)
                {
                    this.labKx = label;
                }
            }
            Button butSure = new Button();
            butSure.Text = "添加";
            butSure.Location = new Point(164, 20 + caps.Length * 32);
            butSure.Click += new EventHandler(this.butSure_Click);
            Button butCancel = new Button();
            butCancel.Text = "关闭";
            butCancel.Location = new Point(245, 20 + caps.Length * 32);
            butCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { butSure, butCancel });
            this.CancelButton = butCancel;
            this.ClientSize = new Size(335, 58 + caps.Length * 32);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加补偿器";
            this.comTable.SelectedIndex = 0;
        }

        private void comTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.labKx.Text = tables[this.comTable.SelectedIndex] == "RT" ? "摩擦力Fc(kN)：" : "刚度Kx(N/mm)：";
        }

        private void butSure_Click(object sender, EventArgs e)
        {
            // Text boxes 2 to 6 are parsed into v: DN, PN, stiffness or friction, area and
            // compensation amount. Any non-numeric box stops the save before the name check.
            double[] v = new double[5];
            for (int i = 0; i < v.Length; i++)
            {
                if (!double.TryParse(this.txts[i + 2].Text, out v[i]))
                {
                    MessageBox.Show("请输入正确的数值");
                    return;
                }
            }
            if (this.txts[0].Text.Trim() == "" || this.txts[1].Text.Trim() == "")
            {
                MessageBox.Show("请输入厂家和型号");
                return;
            }
            PipeBCQ bcq = new PipeBCQ();
            bcq.Fact = this.txts[0].Text.Trim();
            bcq.BCQModel = this.txts[1].Text.Trim();
            bcq.DN = v[0];
            bcq.PN = v[1];
            bcq.A = v[3];
            bcq.deltx = v[4];
            bcq.isSet = 1;
            string table = tables[this.comTable.SelectedIndex];
            bool saved;
            if (table == "RT")
            {
                bcq.Fc = v[2];
                // A missing dbOper counts as a failed save instead of throwing.
                saved = dbOper != null && dbOper.SaveTTBCQ(bcq);
            }
            else
            {
                bcq.Kx = v[2];
                saved = dbOper != null && dbOper.SaveStruConfigData(bcq, table);
            }
            MessageBox.Show(saved ? "添加成功" : "添加失败");
        }
    }
}
