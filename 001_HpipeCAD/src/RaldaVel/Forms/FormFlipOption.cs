/*
 * Shared modeless option window for the fitting-flip command. getInstance creates a new window
 * only after the old one is disposed. Callers read IsVertFlip to learn which of the two radio
 * buttons is chosen; vertical is preselected.
 */
using System.Drawing;
using System.Windows.Forms;
using AxMxDrawXLib;

namespace RaldaVel
{
    /// <summary>
    /// 附件翻转方式（翻转附件命令进行时显示）
    /// </summary>
    public class FormFlipOption : FormModeless
    {
        private static FormFlipOption formFlip = null;

        public AxMxDrawX dwgview;
        private RadioButton rbVert;
        private RadioButton rbPara;

        public FormFlipOption()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  获取自身实例
        /// </summary>
        public static FormFlipOption getInstance()
        {
            if (formFlip == null || formFlip.IsDisposed)
            {
                formFlip = new FormFlipOption();
            }
            return formFlip;
        }

        /// <summary>
        /// 是否上下翻转（以管线为轴镜像）
        /// </summary>
        public bool IsVertFlip()
        {
            // Only rbVert is tested; false means the left-right option is chosen.
            return rbVert.Checked;
        }

        #region 界面
        private void InitializeComponent()
        {
            rbVert = new RadioButton() { Text = "上下翻转", Location = new Point(20, 15), Size = new Size(100, 22), Checked = true };
            rbPara = new RadioButton() { Text = "左右翻转", Location = new Point(130, 15), Size = new Size(100, 22) };
            Controls.Add(rbVert);
            Controls.Add(rbPara);
            FormHelper.InitDialog(this, "翻转方式");
            StartPosition = FormStartPosition.Manual;
            Location = new Point(100, 150);
            ClientSize = new Size(250, 52);
        }
        #endregion
    }
}
