/*
 * Wait dialog that shows a fixed message over a marquee bar, centred on screen, with no title-bar
 * buttons, so the caller closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 计算等待窗口：模态显示，计算完成后由调用方关闭
    /// </summary>
    public class FormProgress : Form
    {
        private Label lblMsg;
        private ProgressBar progressBar;

        public FormProgress()
        {
            InitializeComponent();
        }

        #region 界面
        private void InitializeComponent()
        {
            lblMsg = new Label() { Text = "正在计算，请稍候...", Location = new Point(20, 15), Size = new Size(260, 20) };
            progressBar = new ProgressBar() { Style = ProgressBarStyle.Marquee, Location = new Point(20, 42), Size = new Size(260, 20) };
            Controls.Add(lblMsg);
            Controls.Add(progressBar);
            FormHelper.InitDialog(this, "计算");
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 80);
        }
        #endregion
    }
}
