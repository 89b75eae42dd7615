/*
 * Edits a section number: m_index seeds a 0–9999 spinner, with negative values shown as 0, and
 * receives the spinner value only when OK is pressed.
 */
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 剖切符号编号编辑
    /// </summary>
    public class FormCutSymbolEdit : Form
    {
        public int m_index;  //剖面编号

        private NumericUpDown nudIndex;

        public FormCutSymbolEdit(int index)
        {
            m_index = index;
            InitializeComponent();
        }

        #region 界面
        private void InitializeComponent()
        {
            int y = 12;
            nudIndex = FormHelper.AddRow(this, "剖面编号", new NumericUpDown() { Minimum = 0, Maximum = 9999, Value = System.Math.Max(0, m_index) }, ref y, 120);
            FormHelper.InitDialog(this, "剖切符号");
            FormHelper.AddOkCancel(this, y, 270, () =>
            {
                m_index = (int)nudIndex.Value;
                return true;
            });
        }
        #endregion
    }
}
