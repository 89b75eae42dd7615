/*
 * A small dialog for the offset from the selected profile node and the renumber flag. The
 * properties read and write the controls directly. The OK check only confirms that the offset
 * parses; callers read Offset and Rename afterwards.
 */
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 纵断增加节点：距所选节点的距离
    /// </summary>
    public class FormZDAddNode : Form
    {
        private TextBox txbOffset;
        private CheckBox chkRename;

        public FormZDAddNode()
        {
            InitializeComponent();
        }

        /// <summary>距所选节点的距离（m）</summary>
        public double Offset
        {
            get { return FormHelper.ToDouble(txbOffset); }
            set { txbOffset.Text = FormHelper.ToText(value); }
        }

        /// <summary>是否重新编号后续节点</summary>
        public bool Rename
        {
            get { return chkRename.Checked; }
            set { chkRename.Checked = value; }
        }

        #region 界面
        private void InitializeComponent()
        {
            int y = 12;
            txbOffset = FormHelper.AddRow(this, "距节点距离(m)", new TextBox(), ref y, 120);
            chkRename = FormHelper.AddRow(this, "", new CheckBox() { Text = "节点重新编号", Checked = true }, ref y, 120);
            FormHelper.InitDialog(this, "增加节点");
            FormHelper.AddOkCancel(this, y, 270, () =>
            {
                double v;
                return FormHelper.ReadDouble(txbOffset, "距离", out v);
            });
        }
        #endregion
    }
}
