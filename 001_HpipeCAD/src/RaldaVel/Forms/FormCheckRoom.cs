/*
 * Modal dialog for a check room's four dimensions measured from a node. Each dimension is edited
 * in a text box and exposed as a double property that hides the Control member of the same name.
 * The properties convert through FormHelper, so reading a non-numeric box yields 0. On OK,
 * CheckData keeps the dialog open until all four boxes parse.
 */
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 检查室尺寸：以节点为基准的左、右、底、顶尺寸
    /// </summary>
    public class FormCheckRoom : Form
    {
        private TextBox txbLeft;
        private TextBox txbRight;
        private TextBox txbBottom;
        private TextBox txbTop;

        public FormCheckRoom()
        {
            InitializeComponent();
        }

        /// <summary>节点左侧长度（m）</summary>
        public new double Left
        {
            // Read these through a FormCheckRoom-typed reference; through Form or Control, Left,
            // Right, Bottom and Top mean the window geometry instead.
            get { return FormHelper.ToDouble(txbLeft); }
            set { txbLeft.Text = FormHelper.ToText(value); }
        }
        /// <summary>节点右侧长度（m）</summary>
        public new double Right
        {
            get { return FormHelper.ToDouble(txbRight); }
            set { txbRight.Text = FormHelper.ToText(value); }
        }
        /// <summary>管底以下深度（m）</summary>
        public new double Bottom
        {
            get { return FormHelper.ToDouble(txbBottom); }
            set { txbBottom.Text = FormHelper.ToText(value); }
        }
        /// <summary>管底以上高度（m）</summary>
        public new double Top
        {
            get { return FormHelper.ToDouble(txbTop); }
            set { txbTop.Text = FormHelper.ToText(value); }
        }

        private bool CheckData()
        {
            double v;
            // The && chain stops at the first invalid box, so only one message appears and focus
            // moves to that box; the parsed values are discarded.
            return FormHelper.ReadDouble(txbLeft, "左侧长度", out v) && FormHelper.ReadDouble(txbRight, "右侧长度", out v) &&
                FormHelper.ReadDouble(txbBottom, "底部深度", out v) && FormHelper.ReadDouble(txbTop, "顶部高度", out v);
        }

        #region 界面
        private void InitializeComponent()
        {
            int y = 12;
            txbLeft = FormHelper.AddRow(this, "左侧长度(m)", new TextBox(), ref y, 120);
            txbRight = FormHelper.AddRow(this, "右侧长度(m)", new TextBox(), ref y, 120);
            txbBottom = FormHelper.AddRow(this, "管底以下深度(m)", new TextBox(), ref y, 120);
            txbTop = FormHelper.AddRow(this, "管底以上高度(m)", new TextBox(), ref y, 120);
            FormHelper.InitDialog(this, "检查室");
            FormHelper.AddOkCancel(this, y, 270, CheckData);
        }
        #endregion
    }
}
