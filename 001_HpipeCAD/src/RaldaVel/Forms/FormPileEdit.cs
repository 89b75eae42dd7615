/*
 * A modal editor for a bend's name, angle and bend-radius multiple. The constructor copies its
 * arguments into public fields that seed the text boxes. ReadData parses the boxes and writes the
 * values back, and the caller reads those fields afterwards.
 */
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 桩号（弯头）编辑：名称、角度、弯曲半径倍数
    /// </summary>
    public class FormPileEdit : Form
    {
        public string m_name;      //桩号名称
        public double m_angle;     //角度(°)
        public double m_multiple;  //弯曲半径为管径的倍数

        private TextBox txbName;
        private TextBox txbAngle;
        private TextBox txbMultiple;

        public FormPileEdit(double angle, double radius, string name)
        {
            m_name = name;
            m_angle = angle;
            // The radius argument is stored as the multiple of the pipe diameter, which is what
            // the third box shows and edits.
            m_multiple = radius;
            InitializeComponent();
        }

        private bool ReadData()
        {
            double angle, multiple;
            if (!FormHelper.ReadDouble(txbAngle, "角度", out angle) || !FormHelper.ReadDouble(txbMultiple, "弯曲半径倍数", out multiple))
                return false;
            // A null name disables the name box in InitializeComponent and stays null here. A
            // non-null name is replaced by the trimmed text, which may be empty.
            if (m_name != null)
            {
                m_name = txbName.Text.Trim();
            }
            m_angle = angle;
            m_multiple = multiple;
            return true;
        }

        #region 界面
        private void InitializeComponent()
        {
            int y = 12;
            txbName = FormHelper.AddRow(this, "桩号", new TextBox() { Text = m_name ?? "", Enabled = m_name != null }, ref y, 120);
            txbAngle = FormHelper.AddRow(this, "角度(°)", new TextBox() { Text = FormHelper.ToText(m_angle) }, ref y, 120);
            txbMultiple = FormHelper.AddRow(this, "弯曲半径(倍DN)", new TextBox() { Text = FormHelper.ToText(m_multiple) }, ref y, 120);
            FormHelper.InitDialog(this, "桩号编辑");
            FormHelper.AddOkCancel(this, y, 270, ReadData);
        }
        #endregion
    }
}
