/*
 * Shared modeless window holding the spacing for the batch pile-placement command. The Instance
 * property creates a new window only after the old one is disposed, and PileSpace parses the text
 * box on every read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 按间距批量布设桩点：桩间距（命令进行时显示）
    /// </summary>
    public class FormCreatePile : FormModeless
    {
        private static FormCreatePile instance = null;

        private TextBox txbSpace;

        public FormCreatePile()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  自身实例
        /// </summary>
        public static FormCreatePile Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new FormCreatePile();
                }
                return instance;
            }
        }

        /// <summary>
        /// 桩间距(m)，输入无效时抛出异常
        /// </summary>
        public double PileSpace
        {
            get
            {
                double space;
                // Invalid input throws instead of returning a default: blank text, words, 0 or
                // negatives all raise the exception, while the initial text 20 yields 20.0.
                if (!double.TryParse(txbSpace.Text.Trim(), out space) || space <= 0)
                {
                    throw new Exception("请输入有效的桩间距！");
                }
                return space;
            }
        }

        #region 界面
        private void InitializeComponent()
        {
            int y = 12;
            txbSpace = FormHelper.AddRow(this, "桩间距(m)", new TextBox() { Text = "20" }, ref y, 90);
            FormHelper.InitDialog(this, "布设桩号");
            StartPosition = FormStartPosition.Manual;
            Location = new Point(100, 150);
            ClientSize = new Size(240, y + 10);
        }
        #endregion
    }
}
