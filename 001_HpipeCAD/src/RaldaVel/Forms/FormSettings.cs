/*
 * A settings dialog for auto-save, crossing-pipe width limits, the crossing angle limit and the
 * plan scale. It copies the GlobalManager singleton's values and the shared drawing's
 * planebasescale into the controls. SaveData writes them back only when every value parses and
 * passes its range checks. The plan scale is shown as the denominator N of 1:N, while
 * planebasescale holds its reciprocal.
 */
using System;
using System.Windows.Forms;
using AxMxDrawXLib;
using Public;

namespace RaldaVel
{
    /// <summary>
    /// 基本设置：自动保存、交叉管线识别宽度、横穿交角、平面比例
    /// </summary>
    public class FormSettings : Form
    {
        protected AxMxDrawX m_mxdraw;

        private CheckBox chkAutoSave;
        private TextBox txbAutoSaveStep;
        private TextBox txbMinCrossWidth;
        private TextBox txbMaxCrossWidth;
        private TextBox txbMaxGC;
        private ComboBox cbbPlaneScale;

        public FormSettings(AxMxDrawX ctrl)
        {
            m_mxdraw = ctrl;
            InitializeComponent();

            GlobalManager gm = GlobalManager.Instance;
            chkAutoSave.Checked = gm.autoSave;
            txbAutoSaveStep.Text = FormHelper.ToText(gm.autoSaveStep);
            // The interval box starts enabled only when auto-save is on; the CheckedChanged
            // handler keeps the two in step afterwards.
            txbAutoSaveStep.Enabled = gm.autoSave;
            txbMinCrossWidth.Text = FormHelper.ToText(gm.minCrossPipeWidth);
            txbMaxCrossWidth.Text = FormHelper.ToText(gm.maxCrossPipeWidth);
            txbMaxGC.Text = FormHelper.ToText(gm.maxGC);
            // A planebasescale of 0.001 shows as 1000. Rounding drops any fraction in the
            // denominator.
            cbbPlaneScale.Text = Math.Round(1.0 / Pipes.dwgPipes.planebasescale).ToString();
        }

        private bool SaveData()
        {
            double step, minWidth, maxWidth, maxGC, scale;
            // The interval is parsed even when auto-save is off, so the disabled box must still
            // hold a number.
            if (!FormHelper.ReadDouble(txbAutoSaveStep, "自动保存间隔", out step) ||
                !FormHelper.ReadDouble(txbMinCrossWidth, "交叉管线宽度下限", out minWidth) ||
                !FormHelper.ReadDouble(txbMaxCrossWidth, "交叉管线宽度上限", out maxWidth) ||
                !FormHelper.ReadDouble(txbMaxGC, "横穿交角", out maxGC))
                return false;
            // The scale must be a positive number because it becomes a divisor below. The combo
            // box is free text, so any positive value is accepted, not just the listed ones.
            if (!double.TryParse(cbbPlaneScale.Text.Trim(), out scale) || scale <= 0)
            {
                MessageBox.Show(this, "平面比例应为正数！", "提示");
                return false;
            }
            // The interval must be at least 1 minute. Equal lower and upper width limits are
            // allowed.
            if (step < 1 || minWidth > maxWidth)
            {
                MessageBox.Show(this, "自动保存间隔至少1分钟，交叉管线宽度下限不能大于上限！", "提示");
                return false;
            }
            GlobalManager gm = GlobalManager.Instance;
            gm.autoSave = chkAutoSave.Checked;
            gm.autoSaveStep = step;
            gm.minCrossPipeWidth = minWidth;
            gm.maxCrossPipeWidth = maxWidth;
            gm.maxGC = maxGC;
            // Stored as a reciprocal; for example, 1:500 becomes 0.002.
            Pipes.dwgPipes.planebasescale = 1.0 / scale;
            return true;
        }

        #region 界面
        private void InitializeComponent()
        {
            int y = 12;
            chkAutoSave = FormHelper.AddRow(this, "", new CheckBox() { Text = "自动保存" }, ref y);
            txbAutoSaveStep = FormHelper.AddRow(this, "保存间隔(分钟)", new TextBox(), ref y);
            txbMinCrossWidth = FormHelper.AddRow(this, "交叉管线宽度下限", new TextBox(), ref y);
            txbMaxCrossWidth = FormHelper.AddRow(this, "交叉管线宽度上限", new TextBox(), ref y);
            txbMaxGC = FormHelper.AddRow(this, "横穿交角上限(°)", new TextBox(), ref y);
            cbbPlaneScale = FormHelper.AddRow(this, "平面比例 1:", new ComboBox(), ref y);
            cbbPlaneScale.Items.AddRange(new object[] { "500", "1000", "2000", "5000" });
            chkAutoSave.CheckedChanged += (s, e) => txbAutoSaveStep.Enabled = chkAutoSave.Checked;
            FormHelper.InitDialog(this, "基本设置");
            FormHelper.AddOkCancel(this, y, 300, SaveData);
        }
        #endregion
    }
}
