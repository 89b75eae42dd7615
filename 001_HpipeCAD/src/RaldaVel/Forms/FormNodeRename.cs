/*
 * A modeless window holding one renumber checkbox, shared through Instance. Instance builds a new
 * form whenever the previous one was disposed. IsRename reads the checkbox each time it is called.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 增删节点时是否重新编号（节点命令进行时显示）
    /// </summary>
    public class FormNodeRename : FormModeless
    {
        private static FormNodeRename instance = null;

        private CheckBox chkRename;

        public FormNodeRename()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  自身实例
        /// </summary>
        public static FormNodeRename Instance
        {
            get
            {
                // A rebuilt instance runs InitializeComponent again, so its checkbox starts
                // checked whatever the old one showed.
                if (instance == null || instance.IsDisposed)
                {
                    instance = new FormNodeRename();
                }
                return instance;
            }
        }

        /// <summary>
        /// 是否重新编号后续节点
        /// </summary>
        public bool IsRename
        {
            get { return chkRename.Checked; }
        }

        #region 界面
        private void InitializeComponent()
        {
            chkRename = new CheckBox() { Text = "节点重新编号", Location = new Point(20, 15), Size = new Size(180, 22), Checked = true };
            Controls.Add(chkRename);
            FormHelper.InitDialog(this, "节点编号");
            StartPosition = FormStartPosition.Manual;
            Location = new Point(100, 150);
            ClientSize = new Size(220, 52);
        }
        #endregion
    }
}
