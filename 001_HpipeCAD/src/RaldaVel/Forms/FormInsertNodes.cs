/*
 * A modal dialog that collects the spacing, count and renumber flag for adding several nodes at
 * once. The values live in static fields, so they seed the controls the next time the dialog
 * opens, and callers read them after ShowForm returns. ReadData writes them back only when every
 * input passes its checks.
 */
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 批量添加节点：节点间距、个数（间距为负时向前一节点方向添加）
    /// </summary>
    public class FormInsertNodes : Form
    {
        /// <summary>
        /// Static so the last accepted values carry over to later dialog instances; only ReadData
        /// overwrites them.
        /// </summary>
        public static double NodeSpace = 10;  //节点间距(m)
        public static int NodeCount = 1;      //节点个数
        public static bool IsRename = true;   //是否重新编号

        private TextBox txbSpace;
        private NumericUpDown nudCount;
        private CheckBox chkRename;

        public FormInsertNodes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示对话框，确定后更新间距、个数和编号方式
        /// </summary>
        public static void ShowForm()
        {
            using (FormInsertNodes frm = new FormInsertNodes())
            {
                frm.ShowDialog(Program.MainForm);
            }
        }

        private bool ReadData()
        {
            double space;
            if (!FormHelper.ReadDouble(txbSpace, "节点间距", out space))
                return false;
            // Only zero is rejected; a negative spacing passes through and is stored unchanged.
            if (space == 0)
            {
                MessageBox.Show(this, "节点间距不能为0！", "提示");
                return false;
            }
            NodeSpace = space;
            // The NumericUpDown limits the value to 1..1000, so the cast to int is exact.
            NodeCount = (int)nudCount.Value;
            IsRename = chkRename.Checked;
            return true;
        }

        #region 界面
        private void InitializeComponent()
        {
            int y = 12;
            txbSpace = FormHelper.AddRow(this, "节点间距(m)", new TextBox() { Text = FormHelper.ToText(NodeSpace) }, ref y, 120);
            nudCount = FormHelper.AddRow(this, "节点个数", new NumericUpDown() { Minimum = 1, Maximum = 1000, Value = NodeCount }, ref y, 120);
            chkRename = FormHelper.AddRow(this, "", new CheckBox() { Text = "节点重新编号", Checked = IsRename }, ref y, 120);
            Label lblTip = FormHelper.AddRow(this, "", new Label() { Text = "间距为负时向前添加" }, ref y, 140);
            FormHelper.InitDialog(this, "批量添加节点");
            FormHelper.AddOkCancel(this, y, 280, ReadData);
        }
        #endregion
    }
}
