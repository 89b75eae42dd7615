/*
 * A pipeline property dialog. The caller fills the public fields before showing it, and the Load
 * handler copies them into the controls. ReadData validates the inputs and writes them back, so
 * the caller reads the same fields afterwards. The cover-depth box is read only when the reset
 * option is checked.
 */
using System;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 管线信息：编号、起始节点编号、介质、温度、压力，可统一重设覆土深度
    /// </summary>
    public class FormWholePipeData : Form
    {
        public string name;         //管线编号
        public string startNo;      //起始节点编号
        public string medium;       //介质
        public double temprature;   //温度(℃)
        public double pressure;     //压力(MPa)
        public bool resetH;         //是否重设覆土深度
        /// <summary>
        /// The default cover depth of 1.2 m is shown when the caller does not set one.
        /// </summary>
        public double newH = 1.2;   //新覆土深度(m)

        private TextBox txbName;
        private TextBox txbStartNo;
        private ComboBox cbbMedium;
        private TextBox txbTemprature;
        private TextBox txbPressure;
        private CheckBox chkResetH;
        private TextBox txbNewH;

        public FormWholePipeData()
        {
            InitializeComponent();
        }

        private void FormWholePipeData_Load(object sender, EventArgs e)
        {
            txbName.Text = name;
            txbStartNo.Text = startNo;
            // A null medium or one not in the list selects the first item. Because the box is a
            // DropDownList, the text read back is always a listed item.
            int index = cbbMedium.FindStringExact(medium ?? "");
            cbbMedium.SelectedIndex = index < 0 ? 0 : index;
            txbTemprature.Text = FormHelper.ToText(temprature);
            txbPressure.Text = FormHelper.ToText(pressure);
            chkResetH.Checked = resetH;
            txbNewH.Text = FormHelper.ToText(newH);
            txbNewH.Enabled = resetH;
        }

        private bool ReadData()
        {
            // h starts as newH, so when the reset option is unchecked the stored depth stays the
            // same.
            double t, p, h = newH;
            if (!FormHelper.ReadDouble(txbTemprature, "温度", out t) || !FormHelper.ReadDouble(txbPressure, "压力", out p))
                return false;
            if (chkResetH.Checked && !FormHelper.ReadDouble(txbNewH, "覆土深度", out h))
                return false;
            // The number checks run first, so a bad number is reported before an empty name or
            // node number.
            if (txbName.Text.Trim() == "" || txbStartNo.Text.Trim() == "")
            {
                MessageBox.Show(this, "管线编号和起始节点编号不能为空！", "提示");
                return false;
            }
            name = txbName.Text.Trim();
            startNo = txbStartNo.Text.Trim();
            medium = cbbMedium.Text;
            temprature = t;
            pressure = p;
            resetH = chkResetH.Checked;
            newH = h;
            return true;
        }

        #region 界面
        private void InitializeComponent()
        {
            int y = 12;
            txbName = FormHelper.AddRow(this, "管线编号", new TextBox(), ref y);
            txbStartNo = FormHelper.AddRow(this, "起始节点编号", new TextBox(), ref y);
            cbbMedium = FormHelper.AddRow(this, "介质", new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, ref y);
            cbbMedium.Items.AddRange(new object[] { "热水", "蒸汽" });
            txbTemprature = FormHelper.AddRow(this, "温度(℃)", new TextBox(), ref y);
            txbPressure = FormHelper.AddRow(this, "压力(MPa)", new TextBox(), ref y);
            chkResetH = FormHelper.AddRow(this, "", new CheckBox() { Text = "重设覆土深度" }, ref y);
            txbNewH = FormHelper.AddRow(this, "覆土深度(m)", new TextBox(), ref y);
            chkResetH.CheckedChanged += (s, e) => txbNewH.Enabled = chkResetH.Checked;
            Load += FormWholePipeData_Load;
            FormHelper.InitDialog(this, "管线信息");
            FormHelper.AddOkCancel(this, y, 300, ReadData);
        }
        #endregion
    }
}
