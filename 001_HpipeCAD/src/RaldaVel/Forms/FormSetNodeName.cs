/*
 * A modal prompt for the starting number of new nodes. The constructor argument seeds the text
 * box, and ReadData stores the trimmed text in m_sName for the caller. Blank input is rejected.
 */
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 新加节点的起始编号
    /// </summary>
    public class FormSetNodeName : Form
    {
        public string m_sName;  //节点编号

        private TextBox txbName;

        public FormSetNodeName(string name)
        {
            m_sName = name;
            InitializeComponent();
        }

        private bool ReadData()
        {
            if (txbName.Text.Trim() == "")
            {
                MessageBox.Show(this, "节点编号不能为空！", "提示");
                return false;
            }
            m_sName = txbName.Text.Trim();
            return true;
        }

        #region 界面
        private void InitializeComponent()
        {
            int y = 12;
            txbName = FormHelper.AddRow(this, "起始节点编号", new TextBox() { Text = m_sName }, ref y, 120);
            FormHelper.InitDialog(this, "节点编号");
            FormHelper.AddOkCancel(this, y, 270, ReadData);
        }
        #endregion
    }
}
