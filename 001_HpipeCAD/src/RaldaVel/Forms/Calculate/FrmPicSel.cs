/*
 * Dialog that lists image files for the chosen calculation type, previews the selected one and
 * returns its full path in picPath. The files come from the pic folder next to the executable. The
 * constructor fills the list and selects the first entry, which fires the preview handler. The
 * Confirm button and a double-click share one handler, and it keeps the dialog open while nothing
 * is selected.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 支架计算方式选择：列出程序目录 pic 下对应计算类型的图片（type类型_序号），选中一张
    /// </summary>
    public class FrmPicSel : Form
    {
        /// <summary>
        /// 选中的图片路径
        /// </summary>
        public string picPath = "";

        private ListBox listPic;
        private PictureBox picView;

        /// <param name="calType">计算类型（下拉框序号）</param>
        /// <param name="selType">第一段管 BCQShape>0 时为1，否则为2（不用于筛选）</param>
        /// <param name="bra">支架</param>
        public FrmPicSel(int calType, int selType, pipeBracket bra)
        {
            InitializeComponent();
            string dir = Path.Combine(Application.StartupPath, "pic");
            if (Directory.Exists(dir))
            {
                string[] exts = { ".png", ".jpg", ".bmp", ".gif" };
                // calType is zero-based, so calType 0 gives the prefix "type1_": "type1_2.png"
                // matches, but "type11_3.png" does not.
                string prefix = "type" + (calType + 1) + "_";
                foreach (string f in Directory.GetFiles(dir, "type*", SearchOption.AllDirectories).OrderBy(u => u))
                {
                    // The extension is lower-cased before the check, so ".PNG" passes; subfolders
                    // are searched too, and the items hold full paths.
                    if (exts.Contains(Path.GetExtension(f).ToLower()) && Path.GetFileName(f).StartsWith(prefix))
                    {
                        this.listPic.Items.Add(f);
                    }
                }
            }
            if (this.listPic.Items.Count > 0)
            {
                this.listPic.SelectedIndex = 0;
            }
        }

        private void InitializeComponent()
        {
            this.listPic = new ListBox();
            this.listPic.Dock = DockStyle.Left;
            this.listPic.Width = 220;
            this.listPic.FormattingEnabled = true;
            this.listPic.Format += (s, e) => e.Value = Path.GetFileNameWithoutExtension(e.ListItem.ToString());
            this.listPic.SelectedIndexChanged += new EventHandler(this.listPic_SelectedIndexChanged);
            this.listPic.DoubleClick += new EventHandler(this.butSure_Click);
            this.picView = new PictureBox();
            this.picView.Dock = DockStyle.Fill;
            this.picView.SizeMode = PictureBoxSizeMode.Zoom;
            Panel panBottom = new Panel();
            panBottom.Dock = DockStyle.Bottom;
            panBottom.Height = 40;
            Button butSure = new Button();
            butSure.Text = "确定";
            butSure.Location = new Point(410, 8);
            butSure.Click += new EventHandler(this.butSure_Click);
            Button butCancel = new Button();
            butCancel.Text = "取消";
            butCancel.Location = new Point(491, 8);
            butCancel.DialogResult = DialogResult.Cancel;
            panBottom.Controls.AddRange(new Control[] { butSure, butCancel });
            this.Controls.Add(this.picView);
            this.Controls.Add(this.listPic);
            this.Controls.Add(panBottom);
            this.CancelButton = butCancel;
            this.ClientSize = new Size(580, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择计算方式";
        }

        private void listPic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listPic.SelectedItem != null)
            {
                this.picView.ImageLocation = this.listPic.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// The button has no DialogResult of its own, so this handler alone decides whether the
        /// dialog closes.
        /// </summary>
        private void butSure_Click(object sender, EventArgs e)
        {
            if (this.listPic.SelectedItem == null)
            {
                MessageBox.Show("请选择计算方式");
                return;
            }
            this.picPath = this.listPic.SelectedItem.ToString();
            this.DialogResult = DialogResult.OK;
        }
    }
}
