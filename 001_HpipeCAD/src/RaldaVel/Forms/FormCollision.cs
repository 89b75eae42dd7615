/*
 * Dialog with one box for the minimum clearance in metres: Criteria converts the box to and from
 * text, and the OK button's check runs FormHelper.ReadDouble on it.
 */
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 纵断碰撞检查：最小净距
    /// </summary>
    public class FormCollision : Form
    {
        private TextBox txbCriteria;

        public FormCollision()
        {
            InitializeComponent();
        }

        /// <summary>最小净距（m）</summary>
        public double Criteria
        {
            get { return FormHelper.ToDouble(txbCriteria); }
            set { txbCriteria.Text = FormHelper.ToText(value); }
        }

        #region 界面
        private void InitializeComponent()
        {
            int y = 12;
            txbCriteria = FormHelper.AddRow(this, "最小净距(m)", new TextBox(), ref y, 120);
            FormHelper.InitDialog(this, "碰撞检查");
            FormHelper.AddOkCancel(this, y, 270, () =>
            {
                double v;
                return FormHelper.ReadDouble(txbCriteria, "最小净距", out v);
            });
        }
        #endregion
    }
}
