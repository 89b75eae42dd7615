using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 命令进行时显示的非模态窗口：用户关闭时只隐藏
    /// </summary>
    public class FormModeless : Form
    {
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only UserClosing is cancelled; other reasons, such as application exit or a Windows
            // shutdown, close the form normally.
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }

    /// <summary>
    /// 对话框布局辅助：标签 + 控件逐行排列，确定/取消按钮，数值读取
    /// </summary>
    internal static class FormHelper
    {
        public const int LabelWidth = 120;
        public const int RowHeight = 30;

        /// <summary>
        /// 初始化对话框外观
        /// </summary>
        public static void InitDialog(Form form, string caption)
        {
            form.Text = caption;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            // Scaling is off so the fixed pixel coordinates used by every dialog stay as laid out.
            form.AutoScaleMode = AutoScaleMode.None;
        }

        /// <summary>
        /// 添加一行：标签 + 控件，y 下移一行
        /// </summary>
        public static T AddRow<T>(Control parent, string caption, T ctrl, ref int y, int width = 150) where T : Control
        {
            Label lbl = new Label();
            lbl.Text = caption;
            // With y = 12 the label lands at (12,16), 4 px below the control so the text lines up,
            // and the control at (132,12); y then becomes 42.
            lbl.Location = new Point(12, y + 4);
            lbl.Size = new Size(LabelWidth, 20);
            ctrl.Location = new Point(12 + LabelWidth, y);
            ctrl.Width = width;
            parent.Controls.Add(lbl);
            parent.Controls.Add(ctrl);
            y += RowHeight;
            return ctrl;
        }

        /// <summary>
        /// 添加确定/取消按钮并设置窗口大小；onOK 返回 false 时不关闭窗口
        /// </summary>
        public static void AddOkCancel(Form form, int y, int width, Func<bool> onOK)
        {
            Button btnOK = new Button();
            btnOK.Text = "确定";
            // Buttons are right-aligned to width: with width 270, OK sits at x 98 and Cancel at
            // 183, 8 px below y, and the form height becomes y + 45.
            btnOK.Location = new Point(width - 172, y + 8);
            btnOK.Size = new Size(75, 25);
            btnOK.Click += (s, e) =>
            {
                // OK has no DialogResult of its own, so the form closes only when onOK is null or
                // returns true.
                if (onOK == null || onOK())
                {
                    form.DialogResult = DialogResult.OK;
                }
            };
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(width - 87, y + 8);
            btnCancel.Size = new Size(75, 25);
            // Cancel closes directly without any validation.
            btnCancel.DialogResult = DialogResult.Cancel;
            form.Controls.Add(btnOK);
            form.Controls.Add(btnCancel);
            form.AcceptButton = btnOK;
            form.CancelButton = btnCancel;
            form.ClientSize = new Size(width, y + 45);
        }

        /// <summary>
        /// 读取文本框中的数值，不是数值时提示
        /// </summary>
        public static bool ReadDouble(TextBox tb, string name, out double value)
        {
            if (double.TryParse(tb.Text.Trim(), out value))
            {
                return true;
            }
            // The owning form parents the message so it appears over the dialog.
            MessageBox.Show(tb.FindForm(), name + "应为数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            tb.Focus();
            return false;
        }

        /// <summary>
        /// 文本框中的数值，不是数值时为0
        /// </summary>
        public static double ToDouble(TextBox tb)
        {
            double value;
            // TryParse leaves 0 on failure, so blank or non-numeric text reads as 0.
            double.TryParse(tb.Text.Trim(), out value);
            return value;
        }

        /// <summary>
        /// 数值显示为文本（去掉多余的0）
        /// </summary>
        public static string ToText(double value)
        {
            // Rounds to 4 decimals in the current culture, e.g. 1.23456 shows as 1.2346 and 2.50
            // as 2.5.
            return Math.Round(value, 4).ToString();
        }

        /// <summary>
        /// 单元格中的数值，不是数值时为0
        /// </summary>
        public static double CellDouble(DataGridViewCell cell)
        {
            double value;
            // An empty cell converts to an empty string and so reads as 0.
            double.TryParse(Convert.ToString(cell.Value), out value);
            return value;
        }
    }
}
