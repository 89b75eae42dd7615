/*
 * A single shared WinForms dialog for choosing a pipe cross-section type and a nominal diameter
 * (DN). It reads matching section records from a JSON file, shows their dimensions in a grid next
 * to a preview image, and derives m_ha, m_hg and m_L2 from the outer diameters. Selecting a type
 * runs RefreshCmbDn, which rebuilds the DN list and reselects an entry; that fires
 * m_cmbDn_SelectedIndexChanged, which looks the section up in Pipes.dwgPipes.definedSections,
 * fills the text boxes and grid, and recalculates. The static m_dDlgHeight holds the full expanded
 * height used to collapse and expand the form. forPipeEdit decides whether closing hides the form
 * or really closes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace RaldaVel
{
    public class PipeInfo : Form
    {
        /// <summary>
        /// Offsets taken from the matched section, then overwritten by ReCalSecHaAndHg for the
        /// direct-buried and overhead types; read by callers through the public fields.
        /// </summary>
        public double m_hg;
        public double m_ha;
        public double m_L2;
        /// <summary>
        /// Full form height, recorded in PipeInfo_Load only when the form is not in edit mode; it
        /// stays 0 until then, and Reset skips restoring the height while it is 0.
        /// </summary>
        private static int m_dDlgHeight;
        private static PipeInfo pipeInfo;
        /// <summary>
        /// Set only by InitForPipeEdit and InitForPipeImport; when true, Load leaves m_dDlgHeight
        /// alone and FormClosing lets the form close.
        /// </summary>
        private bool forPipeEdit;

        /// <summary>
        /// Maps each section type to the grid row labels; LoadSection pairs label i with value i,
        /// so each list must be at least as long as the values added for that type.
        /// </summary>
        private Dictionary<string, List<string>> variables;
        int blrId = -1;
        private string secDwg = new DirectoryInfo(Application.StartupPath).FullName + "\\blk\\横断面类型.dwg";

        private System.ComponentModel.IContainer components;
        private GroupBox grbSection;
        private Label lbReverse;
        private Label lbDiam;
        private Label lbBlockName;
        private GroupBox grbPipeInfo;
        private Label lbdw;
        private Label txbPressure;
        private Label lbmedium;
        private Label lbPipeName;
        private Label lbNodeName;
        public TextBox m_edtDn;
        public TextBox m_edtDw;
        public TextBox txbNodeName;
        public TextBox txbPipeName;
        public ComboBox cbbBlockName;
        private Label label1;
        public ComboBox cbbMedium;
        private Label label3;
        private Label label2;
        private Label label4;
        public TextBox m_edtT;
        private Label label5;
        public TextBox m_edtDgw;
        private Label label6;
        private Label label7;
        public TextBox m_edtB;
        private Label label8;
        private Label label9;
        public TextBox m_edtH;
        private Label labelH;
        private Label labelHUnit;
        public ComboBox m_cmbP;
        public ComboBox m_cmbDn;
        private DataGridView dataGrid;
        private GroupBox grbPreview;
        public ComboBox m_cmbReverse;
        public ComboBox m_cmbMaterial;
        private Label label10;
        private Label lbFilePath;
        /// <summary>
        /// DN text of the last successful section lookup, compared in m_cmbDn_SelectedIndexChanged
        /// to skip reloading for "蒸汽直埋".
        /// </summary>
        private string lastDn = "";

        public PipeInfo()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Creates the form on the first call and returns the same instance afterwards; because
        /// FormClosing only hides it outside edit mode, the instance and its entries survive the
        /// user closing it.
        /// </summary>
        public static PipeInfo getInstance()
        {
            if (pipeInfo == null)
            {
                pipeInfo = new PipeInfo();
            }
            return pipeInfo;
        }

        /// <summary>
        /// Returns the dialog to its expanded state with the first medium, material and orientation
        /// selected; selecting medium index 0 also runs cbbMedium_SelectedIndexChanged, which shows
        /// the orientation controls again.
        /// </summary>
        public void Reset()
        {
            grbPipeInfo.Visible = true;  // 默认显示管线信息
            if (m_dDlgHeight != 0)
                Height = m_dDlgHeight;
            btnMore.Text = "折叠";

            cbbMedium.SelectedIndex = 0;
            m_cmbMaterial.SelectedIndex = 0;
            m_cmbReverse.SelectedIndex = 0;
        }

        // 起始节点号
        public void BackNodeName()
        {
            // Splits the text into a prefix and its trailing digit run, then decrements the
            // number: "J12" becomes "J11", while "J1" and "J" are left unchanged; leading zeros
            // are lost ("J05" becomes "J4"), and a digit run beyond int range makes int.Parse
            // throw.
            string str = this.txbNodeName.Text.Trim();
            string text = Regex.Replace(str, @"[0-9]+$", "", RegexOptions.IgnoreCase);
            string text2 = Regex.Match(str, @"[0-9]+$").Value;
            if (string.IsNullOrEmpty(text2))
            {
                return;
            }
            int num = int.Parse(text2);
            if (num <= 1)
            {
                return;
            }
            num--;
            this.txbNodeName.Text = text + num.ToString();
        }

        /// <summary>
        /// Increments the trailing number, or appends "1" when there is none: "J9" becomes "J10",
        /// "J" becomes "J1", and an empty box becomes "1".
        /// </summary>
        public void ResetNodeName()
        {
            string str = this.txbNodeName.Text.Trim();
            string text = Regex.Replace(str, @"[0-9]+$", "", RegexOptions.IgnoreCase);
            string value = Regex.Match(str, @"[0-9]+$").Value;
            if (string.IsNullOrEmpty(value))
            {
                this.txbNodeName.Text = text + "1";
                return;
            }
            int num = int.Parse(value);
            num++;
            this.txbNodeName.Text = text + num.ToString();
        }

        // 桩号
        public void BackPileName()
        {
            // Same decrement rule as BackNodeName, applied to the starting pile number box.
            string str = this.m_edtPileName.Text.Trim();
            string text = Regex.Replace(str, @"[0-9]+$", "", RegexOptions.IgnoreCase);
            string text2 = Regex.Match(str, @"[0-9]+$").Value;
            if (string.IsNullOrEmpty(text2))
            {
                return;
            }
            int num = int.Parse(text2);
            if (num <= 1)
            {
                return;
            }
            num--;
            this.m_edtPileName.Text = text + num.ToString();
        }

        /// <summary>
        /// Same increment rule as ResetNodeName, applied to the starting pile number box.
        /// </summary>
        public void ResetPileName()
        {
            string str = this.m_edtPileName.Text.Trim();
            string text = Regex.Replace(str, @"[0-9]+$", "", RegexOptions.IgnoreCase);
            string value = Regex.Match(str, @"[0-9]+$").Value;
            if (string.IsNullOrEmpty(value))
            {
                this.m_edtPileName.Text = text + "1";
                return;
            }
            int num = int.Parse(value);
            num++;
            this.m_edtPileName.Text = text + num.ToString();
        }

        public void ShowOnlySection()
        {
            // Only shrinks while the pipe-info group is visible, so repeated calls do not keep
            // reducing the height; with the designer sizes (97 and 242) plus 16, the form ends up
            // 355 pixels shorter than m_dDlgHeight.
            if (grbPipeInfo.Visible)
            {
                Height = m_dDlgHeight - grbPipeInfo.Height - grbPreview.Height - 16;
                grbPipeInfo.Visible = false;
            }
            DoDlgRefresh();
            btnMore.Text = "展开";
        }

        /// <summary>
        /// Visibility equals the argument, so the default false hides the height box, its two
        /// labels and the collapse button, and true shows them.
        /// </summary>
        public void HideControls(bool hide = false)
        {
            labelH.Visible = hide;
            labelHUnit.Visible = hide;
            m_edtH.Visible = hide;
            btnMore.Visible = hide;
        }

        /// <summary>
        /// Switches to section-only editing: hides both lower groups, moves OK and Cancel up to
        /// where the pipe-info group started, and refreshes. The height is taken from the current
        /// Height rather than m_dDlgHeight, so each call removes another 355 pixels.
        /// </summary>
        public void InitForPipeEdit()
        {
            forPipeEdit = true;
            Text = "修改横剖面";
            grbSection.Text = "类型及数据";
            btnOK.Visible = true;
            btnCancel.Visible = true;
            grbPipeInfo.Visible = false;
            grbPreview.Visible = false;
            Height = Height - grbPipeInfo.Height - grbPreview.Height - 16;
            btnOK.Location = new Point(btnOK.Location.X, grbPipeInfo.Location.Y);
            btnCancel.Location = new Point(btnCancel.Location.X, grbPipeInfo.Location.Y);
            m_cmbReverse.SelectedIndex = 0;
            DoDlgRefresh();
        }

        /// <summary>
        /// Marks the form as an edit-mode dialog so closing really closes it and OK/Cancel are
        /// usable, but keeps the full layout and resets medium, material and orientation to their
        /// first items.
        /// </summary>
        public void InitForPipeImport()
        {
            forPipeEdit = true;
            btnOK.Visible = true;
            btnCancel.Visible = true;
            // 重置为热水
            cbbMedium.SelectedIndex = 0;
            m_cmbMaterial.SelectedIndex = 0;
            m_cmbReverse.SelectedIndex = 0;
        }

        private void PipeInfo_Load(object sender, EventArgs e)
        {
            // Recording the height only in drawing mode keeps m_dDlgHeight equal to the full
            // layout that btnMore_Click and ShowOnlySection subtract from.
            if (!forPipeEdit)
                m_dDlgHeight = Height;

            this.cbbBlockName.Items.Add("热水直埋");
            this.cbbBlockName.Items.Add("顶管+直埋");
            this.cbbBlockName.Items.Add("顶管");
            this.cbbBlockName.Items.Add("不通行管沟");
            this.cbbBlockName.Items.Add("通行管沟");
            this.cbbBlockName.Items.Add("暗挖管沟");
            this.cbbBlockName.Items.Add("蒸汽直埋");
            this.cbbBlockName.Items.Add("架空");
            // Moving from no selection to index 0 fires cbbBlockName_SelectedIndexChanged, which
            // fills the DN list, recalculates and loads the preview image for the first type.
            this.cbbBlockName.SelectedIndex = 0;
        }

        /// <summary>
        /// Public wrapper for the refresh that Shown also performs, for use after the section file
        /// or layout changes.
        /// </summary>
        public void DoDlgRefresh()
        {
            RefreshCmbDn();
            RefreshFilePathLable();
        }

        private void PipeInfo_Shown(object sender, EventArgs e)
        {
            RefreshCmbDn();
            RefreshFilePathLable();
        }

        private void m_edtDn_TextChanged(object sender, EventArgs e)
        {
            string type = cbbBlockName.Text;
            double diameter = Convert.ToDouble(m_edtDn.Text.Trim());
            HDSection sec = Pipes.dwgPipes.definedSections.Get(type, diameter);
            if (sec != null)
            {
                m_hg = sec.Hg;
                m_ha = sec.Ha;

                m_edtDw.Text = sec.Dw.ToString();
                m_edtDgw.Text = sec.Dgw.ToString();
                m_L2 = sec.L2;
                tbJKZJH.Text = m_L2.ToString();
            }
        }

        private void cbbBlockName_TextChanged(object sender, EventArgs e)
        {
            // The empty-type check covers the moment before the type list is filled; the DN here
            // comes from m_edtDn, not from m_cmbDn.
            string type = cbbBlockName.Text;
            if (!string.IsNullOrEmpty(type))
            {
                double diameter = Convert.ToDouble(m_edtDn.Text.Trim());
                HDSection sec = Pipes.dwgPipes.definedSections.Get(type, diameter);
                if (sec != null)
                {
                    m_hg = sec.Hg;
                    m_ha = sec.Ha;

                    m_edtDw.Text = sec.Dw.ToString();
                    m_edtDgw.Text = sec.Dgw.ToString();
                    m_L2 = sec.L2;
                    tbJKZJH.Text = m_L2.ToString();
                }
            }
        }

        private void ReloadPbReview()
        {
            string type = cbbBlockName.Text;
            if (!string.IsNullOrEmpty(type))
            {
                // The preview image is res\<type>.png beside the executable, so each entry in
                // cbbBlockName needs a matching file, or File.OpenRead throws.
                string file = Application.StartupPath + "\\res\\" + type + ".png";
                Image map = null;
                map = Image.FromStream(System.IO.File.OpenRead(file));
                pbPreview.Image = map;
                pbPreview.SizeMode = PictureBoxSizeMode.StretchImage;
            }
        }

        private void cbbMedium_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The indices follow the designer item order for cbbMedium: 0 hot water, 1 steam, 2
            // condensate. Only hot water shows the supply/return orientation choice, and steam
            // relabels the diameter box.
            if(cbbMedium.SelectedIndex == 0)
            {
                lbReverse.Visible = true;
                m_cmbReverse.Visible = true;
                lbdw.Text = "保温管外径";
            }
            else if(cbbMedium.SelectedIndex == 1)
            {
                lbReverse.Visible = false;
                m_cmbReverse.Visible = false;
                lbdw.Text = "外护管外径";
            }
            else
            {
                lbReverse.Visible = false;
                m_cmbReverse.Visible = false;
                lbdw.Text = "保温管外径";
            }
        }

        private void cbbBlockName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // RefreshCmbDn runs first so the DN list, and the section it selects, match the new
            // type before the recalculation and the image load.
            RefreshCmbDn();
            ReCalSecHaAndHg();
            ReloadPbReview();
        }

        public void RefreshCmbDn()
        {
            // Sets the caption of the diameter box for the type; types not listed here keep the
            // previous caption.
            if (this.cbbBlockName.Text == "热水直埋")
            {
                this.lbdw.Text = "保温管外径";
            }
            else if (this.cbbBlockName.Text == "顶管" || this.cbbBlockName.Text == "顶管+直埋")
            {
                this.lbdw.Text = "顶管内径";
            }
            else if (this.cbbBlockName.Text =="蒸汽直埋")
            {
                this.lbdw.Text = "外护管外径";
            }
            else if (this.cbbBlockName.Text.Contains("管沟"))
            {
                this.lbdw.Text = "沟内净高";
            }

            this.labelH.Text = this.cbbBlockName.Text == "架空" ? "架空高度" : "覆土深度";

            // Dw can be typed in only for "蒸汽直埋"; every other type takes it from the section
            // lookup.
            if (this.cbbBlockName.Text != "蒸汽直埋")
            {
                this.m_edtDw.Enabled = false;
            }
            else
            {
                this.m_edtDw.Enabled = true;
            }

            this.lbReverse.Visible = (this.cbbBlockName.Text == "蒸汽直埋" ? false : true);
            this.m_cmbReverse.Visible = (this.cbbBlockName.Text == "蒸汽直埋" ? false : true);

            if(this.cbbBlockName.Text == "蒸汽直埋")
            {
                // Forces the medium to steam for steam direct burial; this fires
                // cbbMedium_SelectedIndexChanged, which hides the orientation controls as well.
                int index = cbbMedium.FindStringExact("蒸汽", 0);
                if(index >=0)
                {
                    cbbMedium.SelectedIndex = index;
                }
            }

            this.lbJKZJH.Visible = (this.cbbBlockName.Text == "架空" ? true : false);
            this.tbJKZJH.Visible = (this.cbbBlockName.Text == "架空" ? true : false);
            this.lbJKZJUnit.Visible = (this.cbbBlockName.Text == "架空" ? true : false);
            // The bracket height is shown only for overhead sections and is never editable; it is
            // filled from the section's L2.
            tbJKZJH.Enabled = false;

            string text = this.m_cmbDn.Text;
            // Items.Clear resets SelectedIndex to -1, so the later SelectedIndex assignment always
            // fires m_cmbDn_SelectedIndexChanged whenever any DN exists.
            this.m_cmbDn.Items.Clear();

            var fileName = Pipes.dwgPipes.sectionFile;
            if (fileName == "")  // 手工绘制时，Dwg文件和段名都是空
            {
                fileName = Application.StartupPath + "\\sections.json";
            }

            List<HDSection> sections = new List<HDSection>();
            // A missing file leaves the list empty, so the DN combo stays empty and no section is
            // selected.
            if (File.Exists(fileName))
            {
                sections = JsonConvert.DeserializeObject<List<HDSection>>(File.ReadAllText(fileName));
            }

            var diams = new List<double>();
            foreach (var item in sections)
            {
                if (item.Type == cbbBlockName.Text)
                    diams.Add(item.Diameter);
            }

            // Descending order with duplicates skipped: diameters 200, 500, 300, 500 give the
            // items 500, 300, 200.
            double[] list = diams.ToArray<double>();
            Array.Sort<double>(list);
            Array.Reverse(list);   // 按降序排列，最大的DN排在最上面

            foreach (double i in list)
            {
                if (!this.m_cmbDn.Items.Contains(i))
                {
                    this.m_cmbDn.Items.Add(i);
                }
            }
            // The previously shown DN is kept if the new type offers it; otherwise the largest DN
            // (index 0) is chosen.
            int num = this.m_cmbDn.FindStringExact(text);
            if (num < 0)
            {
                num = 0;
            }
            if (this.m_cmbDn.Items.Count > 0)
            {
                this.m_cmbDn.SelectedIndex = num;
            }
        }

        private void m_cmbDn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For steam direct burial with an unchanged DN this returns early, so a Dw typed by
            // the user is not overwritten by the section value.
            if (lastDn == m_cmbDn.Text  && cbbBlockName.Text == "蒸汽直埋")
                return;

            string type = cbbBlockName.Text;
            double diameter = Convert.ToDouble(m_cmbDn.Text.Trim());
            HDSection sec = Pipes.dwgPipes.definedSections.Get(type, diameter);
            if (sec != null)
            {
                m_hg = sec.Hg;
                m_ha = sec.Ha;

                // Setting m_edtDw fires ReCalSecHaAndHg while m_edtDgw still holds the old value;
                // the call at the end of this method is the one that sees both new diameters.
                m_edtDw.Text = sec.Dw.ToString();
                m_edtDgw.Text = sec.Dgw.ToString();
                m_edtB.Text = sec.Bt.ToString();
                m_L2 = sec.L2;
                lastDn = m_cmbDn.Text;  // 如果选择的DN没有变化，只插入一个折点。变化的话，就是新起点
                tbJKZJH.Text = m_L2.ToString();
            }
            // Runs even when no section matched, in which case the grid shows zeros for every
            // label of the type.
            LoadSection(type, diameter);
            ReCalSecHaAndHg();
        }

        public DefinedSections Sections { get; set; }

        private void Initialize_old()
        {
            variables = new Dictionary<string, List<string>>();
            variables["热水直埋"] = new List<string>() { "DN", "B", "C", "H" };
            variables["蒸汽直埋"] = new List<string>() { "DN", "B", "C", "H" };
            variables["顶管"] = new List<string>() { "DN", "C", "D", "dH", "J", "I", "K" };
            variables["顶管+直埋"] = new List<string>() { "DN", "D" };
            variables["不通行管沟"] = new List<string>() { "DN", "B", "G", "I", "J", "C", "D" };
            variables["通行管沟"] = new List<string>() { "DN", "B", "G", "I", "J", "C", "D" };
            variables["暗挖管沟"] = new List<string>() { "DN", "B", "G", "H", "I", "J", "C", "D" };
            variables["架空"] = new List<string>() { "DN", "A", "C", "H" };
        }

        /// <summary>
        /// Rows are added up to the number of values, so when a type has fewer values than labels,
        /// only the first labels are shown.
        /// </summary>
        private void LoadSection_old(string type, double diameter)
        {
            HDSection sec = Pipes.dwgPipes.definedSections.Get(type, diameter);
            this.dataGrid.Rows.Clear();
            List<double> list = new List<double>();
            if (sec != null)
            {
                list.Add(sec.Diameter);
                if (type == "热水直埋")
                {
                    list.Add(sec.B);
                    list.Add(sec.C);
                    list.Add(sec.H);
                }
                else if (type =="蒸汽直埋")
                {
                    list.Add(sec.B);
                    list.Add(sec.C);
                    list.Add(sec.H);
                }
                else if (type == "顶管")
                {
                    list.Add(sec.B);
                    list.Add(sec.C);
                    list.Add(sec.H);
                    list.Add(sec.L1);
                    list.Add(sec.L2);
                    list.Add(sec.L3);
                }
                else if (type == "顶管+直埋")
                {
                    list.Add(sec.C);
                }
                else if (type == "不通行管沟")
                {
                    list.Add(sec.G);
                    list.Add(sec.L2);
                    list.Add(sec.L1);
                    list.Add(sec.B);
                    list.Add(sec.C);
                }
                else if (type == "通行管沟")
                {
                    list.Add(sec.G);
                    list.Add(sec.L2);
                    list.Add(sec.L1);
                    list.Add(sec.B);
                    list.Add(sec.C);
                }
                else if (type == "暗挖管沟")
                {
                    list.Add(sec.G);
                    list.Add(sec.H);
                    list.Add(sec.L2);
                    list.Add(sec.L1);
                    list.Add(sec.B);
                    list.Add(sec.C);
                }
                else if (type == "架空")
                {
                    list.Add(sec.B);
                    list.Add(sec.C);
                    list.Add(sec.L2);
                }
            }
            else
            {
                for (int i = 0; i < variables[type].Count; i++)
                {
                    list.Add(0);
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                dataGrid.Rows.Add(new object[] { variables[type][i], list[i] });
            }
        }

        /// <summary>
        /// Row labels in the same order that LoadSection adds values; the counts match each type's
        /// branch, for example 13 for "顶管" (Bt plus 12 values) and 4 for "架空".
        /// </summary>
        private void Initialize()
        {
            variables = new Dictionary<string, List<string>>();
            variables["热水直埋"] = new List<string>() { "壁厚", "工作管外径", "外护管外径", "A(mm)", "B(mm)", "C(mm)" };
            variables["蒸汽直埋"] = new List<string>() { "壁厚", "工作管外径", "外护管外径", "A(mm)", "B(mm)", "C(mm)" };
            variables["顶管"] = new List<string>() { "壁厚", "工作管外径", "顶管内径", "A(mm)", "B(mm)", "C(mm)","D(mm)", "E(mm)", "F(mm)", "G(mm)", "H(mm)", "J(mm)", "K(mm)" };
            variables["顶管+直埋"] = new List<string>() { "壁厚", "工作管外径", "顶管内径", "C(mm)", "D(mm)", "E(mm)", "F(mm)", "G(mm)", "H(mm)" };
            variables["不通行管沟"] = new List<string>() { "壁厚", "工作管外径", "A(mm)", "B(mm)", "C(mm)", "D(mm)", "E(mm)", "F(mm)", "G(mm)", "H(mm)", "J(mm)", "K(mm)" };
            variables["通行管沟"] = new List<string>() { "壁厚", "工作管外径", "A(mm)", "B(mm)", "C(mm)", "D(mm)", "E(mm)", "F(mm)", "G(mm)", "H(mm)", "J(mm)", "K(mm)" };
            variables["暗挖管沟"] = new List<string>() { "壁厚", "工作管外径", "A(mm)", "B(mm)", "C(mm)", "D(mm)", "E(mm)", "F(mm)", "G(mm)", "H(mm)", "J(mm)", "K(mm)" };
            variables["架空"] = new List<string>() { "壁厚", "工作管外径", "外径", "J(mm)"};
        }

        private void LoadSection(string type, double diameter)
        {
            HDSection sec = Pipes.dwgPipes.definedSections.Get(type, diameter);
            dataGrid.Rows.Clear();
            List<double> list = new List<double>();
            if (sec != null)
            {
                // Wall thickness Bt is always the first row, matching the first label of every
                // list in variables.
                list.Add(sec.Bt);
                if (type == "热水直埋" || type == "蒸汽直埋")
                {
                    list.Add(sec.Dgw);
                    list.Add(sec.Dw);
                    list.Add(sec.A);
                    list.Add(sec.B);
                    list.Add(sec.C);
                }
                else if (type == "顶管")
                {
                    list.Add(sec.Dgw);
                    list.Add(sec.Dw);
                    list.Add(sec.A);
                    list.Add(sec.B);
                    list.Add(sec.C);
                    list.Add(sec.D);
                    list.Add(sec.E);
                    list.Add(sec.F);
                    list.Add(sec.G);
                    list.Add(sec.H);
                    list.Add(sec.J);
                    list.Add(sec.K);
                }
                else if (type == "顶管+直埋")
                {
                    list.Add(sec.Dgw);
                    list.Add(sec.Dw);
                    list.Add(sec.C);
                    list.Add(sec.D);
                    list.Add(sec.E);
                    list.Add(sec.F);
                    list.Add(sec.G);
                    list.Add(sec.H);
                }
                else if (type == "不通行管沟")
                {
                    list.Add(sec.Dgw);
                    list.Add(sec.A);
                    list.Add(sec.B);
                    list.Add(sec.C);
                    list.Add(sec.D);
                    list.Add(sec.E);
                    list.Add(sec.F);
                    list.Add(sec.G);
                    list.Add(sec.H);
                    list.Add(sec.J);
                    list.Add(sec.K);
                }
                else if (type == "通行管沟")
                {
                    list.Add(sec.Dgw);
                    list.Add(sec.A);
                    list.Add(sec.B);
                    list.Add(sec.C);
                    list.Add(sec.D);
                    list.Add(sec.E);
                    list.Add(sec.F);
                    list.Add(sec.G);
                    list.Add(sec.H);
                    list.Add(sec.J);
                    list.Add(sec.K);
                }
                else if (type == "暗挖管沟")
                {
                    list.Add(sec.Dgw);
                    list.Add(sec.A);
                    list.Add(sec.B);
                    list.Add(sec.C);
                    list.Add(sec.D);
                    list.Add(sec.E);
                    list.Add(sec.F);
                    list.Add(sec.G);
                    list.Add(sec.H);
                    list.Add(sec.J);
                    list.Add(sec.K);
                }
                else if (type == "架空")
                {
                    list.Add(sec.Dgw);
                    list.Add(sec.Dw);
                    list.Add(sec.J);
                }
            }
            else
            {
                // With no matching section, the type must be a key of variables, or the indexer
                // throws.
                for (int i = 0; i < variables[type].Count; i++)
                {
                    list.Add(0);
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                dataGrid.Rows.Add(new object[] { variables[type][i], list[i] });
            }
        }

        private void RefreshFilePathLable()
        {
            // Any file named sections.json, in any folder, counts as the built-in default, as does
            // an empty path.
            if(Path.GetFileName(Pipes.dwgPipes.sectionFile) == "sections.json" || Pipes.dwgPipes.sectionFile == "")
            {
                lbFilePath.Text = "当前横剖面文件：【系统默认横剖面】";
            }
            else
            {
                lbFilePath.Text = "当前横剖面文件：【" + Pipes.dwgPipes.sectionFile + "】";
            }
        }

        private void m_edtDw_TextChanged(object sender, EventArgs e)
        {
            ReCalSecHaAndHg();
        }

        private void m_edtDgw_TextChanged(object sender, EventArgs e)
        {
        }

        private void ReCalSecHaAndHg()
        {
            // Both diameter boxes must hold numbers in the format IsDataCorrect accepts; otherwise
            // the current offsets are kept.
            if (IsDataCorrect() == false)
                return;
            double dgw = Convert.ToDouble(m_edtDgw.Text);
            double dw = Convert.ToDouble(m_edtDw.Text);
            if(cbbBlockName.Text =="热水直埋" || cbbBlockName.Text =="蒸汽直埋")
            {
                // Example: Dgw 320 and Dw 400 give m_ha = 160 and m_hg = (400 − 320) / 2 = 40.
                // Types other than direct burial and overhead keep the values from the section
                // lookup.
                m_ha = dgw / 2;
                m_hg = (dw - dgw) / 2;
            }
            else if(cbbBlockName.Text == "架空")
            {
                m_ha = 0;
                m_hg = (dw - dgw) / 2;
                // The bracket height box is filled from the section's L2 in RefreshCmbDn and
                // m_cmbDn_SelectedIndexChanged, so this reads that value back.
                m_L2 = Convert.ToDouble(tbJKZJH.Text);
            }
        }

        private bool IsDataCorrect()
        {
            // Accepts an optional sign, digits without a leading zero before another digit, an
            // optional fraction and an optional exponent with an optional minus: "400", "0.5" and
            // "1e3" pass, while "05", ".5", "1e+3" and empty text fail.
            if (Regex.IsMatch(m_edtDw.Text, @"^[+-]?(?!0\d)\d+(\.\d+)?(E-?\d+)?$", RegexOptions.IgnoreCase)
                == false)
            {
                return false;
            }
            if (Regex.IsMatch(m_edtDgw.Text, @"^[+-]?(?!0\d)\d+(\.\d+)?(E-?\d+)?$", RegexOptions.IgnoreCase)
                == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Setting Cancel keeps the focus in the box until it holds a number in the IsDataCorrect
        /// format; the handlers below apply the same rule to their own boxes.
        /// </summary>
        private void m_edtDw_Validating(object sender, CancelEventArgs e)
        {
            if (Regex.IsMatch(m_edtDw.Text, @"^[+-]?(?!0\d)\d+(\.\d+)?(E-?\d+)?$", RegexOptions.IgnoreCase)
                == false)
            {
                e.Cancel = true;
                MessageBox.Show("只能输入数值，请重新输入。");
            }
        }

        private void m_edtH_Validating(object sender, CancelEventArgs e)
        {
            if (Regex.IsMatch(m_edtH.Text, @"^[+-]?(?!0\d)\d+(\.\d+)?(E-?\d+)?$", RegexOptions.IgnoreCase)
                == false)
            {
                e.Cancel = true;
                MessageBox.Show("只能输入数值，请重新输入。");
            }
        }


        private void m_edtB_Validating(object sender, CancelEventArgs e)
        {
            if (Regex.IsMatch(m_edtB.Text, @"^[+-]?(?!0\d)\d+(\.\d+)?(E-?\d+)?$", RegexOptions.IgnoreCase)
                == false)
            {
                e.Cancel = true;
                MessageBox.Show("只能输入数值，请重新输入。");
            }
        }

        private void m_edtDgw_Validating(object sender, CancelEventArgs e)
        {
            if (Regex.IsMatch(m_edtDgw.Text, @"^[+-]?(?!0\d)\d+(\.\d+)?(E-?\d+)?$", RegexOptions.IgnoreCase)
                == false)
            {
                e.Cancel = true;
                MessageBox.Show("只能输入数值，请重新输入。");
            }
        }

        /// <summary>
        /// Runs on the pressure combo's free text, so both listed values such as "1.6" and typed
        /// values must pass the numeric pattern.
        /// </summary>
        private void m_cmbP_Validating(object sender, CancelEventArgs e)
        {
            if (Regex.IsMatch(m_cmbP.Text, @"^[+-]?(?!0\d)\d+(\.\d+)?(E-?\d+)?$", RegexOptions.IgnoreCase)
                == false)
            {
                e.Cancel = true;
                MessageBox.Show("只能输入数值，请重新输入。");
            }
        }

        private void m_edtT_Validating(object sender, CancelEventArgs e)
        {
            if (Regex.IsMatch(m_edtT.Text, @"^[+-]?(?!0\d)\d+(\.\d+)?(E-?\d+)?$", RegexOptions.IgnoreCase)
                == false)
            {
                e.Cancel = true;
                MessageBox.Show("只能输入数值，请重新输入。");
            }
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            // Collapsing subtracts from the stored full height and expanding restores it, so
            // m_dDlgHeight must have been recorded by Load first.
            if (grbPipeInfo.Visible)
            {
                Height = m_dDlgHeight - grbPipeInfo.Height - grbPreview.Height - 16;
                grbPipeInfo.Visible = false;
            }
            else
            {
                Height = m_dDlgHeight;
                grbPipeInfo.Visible = true;
            }
            DoDlgRefresh();
            // The caption is flipped from its current text rather than derived from the group's
            // visibility.
            btnMore.Text = btnMore.Text == "展开" ? "折叠" : "展开";
        }

        private void tbJKZJH_TextChanged(object sender, EventArgs e)
        {
            // Bracket height changes feed m_L2 through the overhead branch of ReCalSecHaAndHg.
            ReCalSecHaAndHg();
        }

        private Button btnOK;
        private Button btnCancel;
        public TextBox tbJKZJH;
        private Label lbJKZJH;
        private Label lbJKZJUnit;
        private Button btnMore;
        public TextBox m_edtPileName;
        private Label label11;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnValue;
        private PictureBox pbPreview;

        private void PipeInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In drawing mode a close is turned into Hide, so the shared instance keeps its handle
            // and entries for the next getInstance call.
            if (!forPipeEdit)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Setting DialogResult ends a modal ShowDialog with OK; the designer also assigns OK to
        /// the button itself.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers. Each handler is attached after its box's
        /// default Text (Dw 400, Dgw 320, DN 300, bracket 400), so these defaults do not trigger
        /// recalculation during construction. Several controls, including m_edtDn, cbbMedium,
        /// m_cmbP, m_cmbMaterial, m_edtT and m_edtB, lie outside the 467×562 client area, yet they
        /// still hold values and raise events that the code above reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.grbSection = new System.Windows.Forms.GroupBox();
            this.cbbBlockName = new System.Windows.Forms.ComboBox();
            this.lbBlockName = new System.Windows.Forms.Label();
            this.m_edtDw = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbdw = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbReverse = new System.Windows.Forms.Label();
            this.lbDiam = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_edtDgw = new System.Windows.Forms.TextBox();
            this.m_cmbDn = new System.Windows.Forms.ComboBox();
            this.m_cmbReverse = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.grbPipeInfo = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.labelHUnit = new System.Windows.Forms.Label();
            this.lbNodeName = new System.Windows.Forms.Label();
            this.lbPipeName = new System.Windows.Forms.Label();
            this.labelH = new System.Windows.Forms.Label();
            this.m_edtH = new System.Windows.Forms.TextBox();
            this.m_cmbP = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txbPressure = new System.Windows.Forms.Label();
            this.m_edtDn = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_edtT = new System.Windows.Forms.TextBox();
            this.txbNodeName = new System.Windows.Forms.TextBox();
            this.txbPipeName = new System.Windows.Forms.TextBox();
            this.cbbMedium = new System.Windows.Forms.ComboBox();
            this.lbmedium = new System.Windows.Forms.Label();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grbPreview = new System.Windows.Forms.GroupBox();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.m_cmbMaterial = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_edtB = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lbFilePath = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbJKZJH = new System.Windows.Forms.TextBox();
            this.lbJKZJH = new System.Windows.Forms.Label();
            this.lbJKZJUnit = new System.Windows.Forms.Label();
            this.btnMore = new System.Windows.Forms.Button();
            this.m_edtPileName = new System.Windows.Forms.TextBox();
            this.grbSection.SuspendLayout();
            this.grbPipeInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.grbPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // grbSection
            // 
            this.grbSection.Controls.Add(this.tbJKZJH);
            this.grbSection.Controls.Add(this.lbJKZJH);
            this.grbSection.Controls.Add(this.lbJKZJUnit);
            this.grbSection.Controls.Add(this.btnMore);
            this.grbSection.Controls.Add(this.lbFilePath);
            this.grbSection.Controls.Add(this.m_cmbReverse);
            this.grbSection.Controls.Add(this.m_cmbDn);
            this.grbSection.Controls.Add(this.cbbBlockName);
            this.grbSection.Controls.Add(this.lbBlockName);
            this.grbSection.Controls.Add(this.m_edtDw);
            this.grbSection.Controls.Add(this.label1);
            this.grbSection.Controls.Add(this.lbdw);
            this.grbSection.Controls.Add(this.label7);
            this.grbSection.Controls.Add(this.label5);
            this.grbSection.Controls.Add(this.lbReverse);
            this.grbSection.Controls.Add(this.lbDiam);
            this.grbSection.Controls.Add(this.label6);
            this.grbSection.Controls.Add(this.m_edtDgw);
            this.grbSection.Location = new System.Drawing.Point(9, 4);
            this.grbSection.Margin = new System.Windows.Forms.Padding(4);
            this.grbSection.Name = "grbSection";
            this.grbSection.Padding = new System.Windows.Forms.Padding(4);
            this.grbSection.Size = new System.Drawing.Size(449, 154);
            this.grbSection.TabIndex = 0;
            this.grbSection.TabStop = false;
            this.grbSection.Text = "管段数据";
            // 
            // cbbBlockName
            // 
            this.cbbBlockName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbBlockName.FormattingEnabled = true;
            this.cbbBlockName.Location = new System.Drawing.Point(96, 47);
            this.cbbBlockName.Margin = new System.Windows.Forms.Padding(4);
            this.cbbBlockName.Name = "cbbBlockName";
            this.cbbBlockName.Size = new System.Drawing.Size(102, 23);
            this.cbbBlockName.TabIndex = 1;
            this.cbbBlockName.SelectedIndexChanged += new System.EventHandler(this.cbbBlockName_SelectedIndexChanged);
            this.cbbBlockName.TextChanged += new System.EventHandler(this.cbbBlockName_TextChanged);
            // 
            // lbBlockName
            // 
            this.lbBlockName.AutoSize = true;
            this.lbBlockName.Location = new System.Drawing.Point(9, 51);
            this.lbBlockName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbBlockName.Name = "lbBlockName";
            this.lbBlockName.Size = new System.Drawing.Size(82, 15);
            this.lbBlockName.TabIndex = 0;
            this.lbBlockName.Text = "横剖面类型";
            // 
            // m_edtDw
            // 
            this.m_edtDw.Location = new System.Drawing.Point(96, 114);
            this.m_edtDw.Margin = new System.Windows.Forms.Padding(4);
            this.m_edtDw.Name = "m_edtDw";
            this.m_edtDw.Size = new System.Drawing.Size(74, 25);
            this.m_edtDw.TabIndex = 16;
            this.m_edtDw.Text = "400";
            this.m_edtDw.TextChanged += new System.EventHandler(this.m_edtDw_TextChanged);
            this.m_edtDw.Validating += new System.ComponentModel.CancelEventHandler(this.m_edtDw_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(94, 83);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 15);
            this.label1.TabIndex = 6;
            this.label1.Text = "DN";
            // 
            // lbdw
            // 
            this.lbdw.AutoSize = true;
            this.lbdw.Location = new System.Drawing.Point(9, 119);
            this.lbdw.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbdw.Name = "lbdw";
            this.lbdw.Size = new System.Drawing.Size(82, 15);
            this.lbdw.TabIndex = 15;
            this.lbdw.Text = "保温管外径";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(378, 83);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 15);
            this.label7.TabIndex = 11;
            this.label7.Text = "mm";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(175, 119);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 15);
            this.label5.TabIndex = 17;
            this.label5.Text = "mm";
            // 
            // lbReverse
            // 
            this.lbReverse.AutoSize = true;
            this.lbReverse.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbReverse.Location = new System.Drawing.Point(205, 51);
            this.lbReverse.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbReverse.Name = "lbReverse";
            this.lbReverse.Size = new System.Drawing.Size(82, 15);
            this.lbReverse.TabIndex = 2;
            this.lbReverse.Text = "供回水方位";
            // 
            // lbDiam
            // 
            this.lbDiam.AutoSize = true;
            this.lbDiam.Location = new System.Drawing.Point(9, 83);
            this.lbDiam.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDiam.Name = "lbDiam";
            this.lbDiam.Size = new System.Drawing.Size(67, 15);
            this.lbDiam.TabIndex = 4;
            this.lbDiam.Text = "公称直径";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(205, 83);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 15);
            this.label6.TabIndex = 9;
            this.label6.Text = "工作管外径";
            // 
            // m_edtDgw
            // 
            this.m_edtDgw.AcceptsReturn = true;
            this.m_edtDgw.Enabled = false;
            this.m_edtDgw.Location = new System.Drawing.Point(299, 78);
            this.m_edtDgw.Margin = new System.Windows.Forms.Padding(4);
            this.m_edtDgw.Name = "m_edtDgw";
            this.m_edtDgw.Size = new System.Drawing.Size(74, 25);
            this.m_edtDgw.TabIndex = 10;
            this.m_edtDgw.Text = "320";
            this.m_edtDgw.TextChanged += new System.EventHandler(this.m_edtDgw_TextChanged);
            this.m_edtDgw.Validating += new System.ComponentModel.CancelEventHandler(this.m_edtDgw_Validating);
            // 
            // m_cmbDn
            // 
            this.m_cmbDn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbDn.FormattingEnabled = true;
            this.m_cmbDn.Location = new System.Drawing.Point(124, 79);
            this.m_cmbDn.Name = "m_cmbDn";
            this.m_cmbDn.Size = new System.Drawing.Size(74, 23);
            this.m_cmbDn.TabIndex = 5;
            this.m_cmbDn.SelectedIndexChanged += new System.EventHandler(this.m_cmbDn_SelectedIndexChanged);
            // 
            // m_cmbReverse
            // 
            this.m_cmbReverse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbReverse.FormattingEnabled = true;
            this.m_cmbReverse.Items.AddRange(new object[] {
            "左侧供水管",
            "右侧供水管"});
            this.m_cmbReverse.Location = new System.Drawing.Point(299, 47);
            this.m_cmbReverse.Name = "m_cmbReverse";
            this.m_cmbReverse.Size = new System.Drawing.Size(102, 23);
            this.m_cmbReverse.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(640, 254);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 15);
            this.label3.TabIndex = 7;
            this.label3.Text = "℃";
            // 
            // grbPipeInfo
            // 
            this.grbPipeInfo.Controls.Add(this.m_edtPileName);
            this.grbPipeInfo.Controls.Add(this.txbNodeName);
            this.grbPipeInfo.Controls.Add(this.txbPipeName);
            this.grbPipeInfo.Controls.Add(this.label11);
            this.grbPipeInfo.Controls.Add(this.labelHUnit);
            this.grbPipeInfo.Controls.Add(this.lbNodeName);
            this.grbPipeInfo.Controls.Add(this.lbPipeName);
            this.grbPipeInfo.Controls.Add(this.labelH);
            this.grbPipeInfo.Controls.Add(this.m_edtH);
            this.grbPipeInfo.Location = new System.Drawing.Point(9, 168);
            this.grbPipeInfo.Margin = new System.Windows.Forms.Padding(4);
            this.grbPipeInfo.Name = "grbPipeInfo";
            this.grbPipeInfo.Padding = new System.Windows.Forms.Padding(4);
            this.grbPipeInfo.Size = new System.Drawing.Size(449, 97);
            this.grbPipeInfo.TabIndex = 2;
            this.grbPipeInfo.TabStop = false;
            this.grbPipeInfo.Text = "管线信息";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(212, 68);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(67, 15);
            this.label11.TabIndex = 2;
            this.label11.Text = "起始桩号";
            // 
            // labelHUnit
            // 
            this.labelHUnit.AutoSize = true;
            this.labelHUnit.Location = new System.Drawing.Point(378, 28);
            this.labelHUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHUnit.Name = "labelHUnit";
            this.labelHUnit.Size = new System.Drawing.Size(15, 15);
            this.labelHUnit.TabIndex = 20;
            this.labelHUnit.Text = "m";
            // 
            // lbNodeName
            // 
            this.lbNodeName.AutoSize = true;
            this.lbNodeName.Location = new System.Drawing.Point(9, 63);
            this.lbNodeName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbNodeName.Name = "lbNodeName";
            this.lbNodeName.Size = new System.Drawing.Size(82, 15);
            this.lbNodeName.TabIndex = 2;
            this.lbNodeName.Text = "起始节点号";
            // 
            // lbPipeName
            // 
            this.lbPipeName.AutoSize = true;
            this.lbPipeName.Location = new System.Drawing.Point(9, 28);
            this.lbPipeName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbPipeName.Name = "lbPipeName";
            this.lbPipeName.Size = new System.Drawing.Size(67, 15);
            this.lbPipeName.TabIndex = 0;
            this.lbPipeName.Text = "管线编号";
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(212, 33);
            this.labelH.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(67, 15);
            this.labelH.TabIndex = 18;
            this.labelH.Text = "覆土深度";
            // 
            // m_edtH
            // 
            this.m_edtH.AcceptsReturn = true;
            this.m_edtH.Location = new System.Drawing.Point(299, 30);
            this.m_edtH.Margin = new System.Windows.Forms.Padding(4);
            this.m_edtH.Name = "m_edtH";
            this.m_edtH.Size = new System.Drawing.Size(74, 25);
            this.m_edtH.TabIndex = 19;
            this.m_edtH.Text = "1";
            this.m_edtH.Validating += new System.ComponentModel.CancelEventHandler(this.m_edtH_Validating);
            // 
            // m_cmbP
            // 
            this.m_cmbP.FormattingEnabled = true;
            this.m_cmbP.Items.AddRange(new object[] {
            "0.6",
            "1.0",
            "1.6",
            "2.5"});
            this.m_cmbP.Location = new System.Drawing.Point(741, 249);
            this.m_cmbP.Name = "m_cmbP";
            this.m_cmbP.Size = new System.Drawing.Size(56, 23);
            this.m_cmbP.TabIndex = 9;
            this.m_cmbP.Text = "1.6";
            this.m_cmbP.Validating += new System.ComponentModel.CancelEventHandler(this.m_cmbP_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(800, 254);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 15);
            this.label2.TabIndex = 10;
            this.label2.Text = "MPa";
            // 
            // txbPressure
            // 
            this.txbPressure.AutoSize = true;
            this.txbPressure.Location = new System.Drawing.Point(697, 251);
            this.txbPressure.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txbPressure.Name = "txbPressure";
            this.txbPressure.Size = new System.Drawing.Size(37, 15);
            this.txbPressure.TabIndex = 8;
            this.txbPressure.Text = "压力";
            // 
            // m_edtDn
            // 
            this.m_edtDn.AcceptsReturn = true;
            this.m_edtDn.Location = new System.Drawing.Point(145, 601);
            this.m_edtDn.Margin = new System.Windows.Forms.Padding(4);
            this.m_edtDn.Name = "m_edtDn";
            this.m_edtDn.Size = new System.Drawing.Size(71, 25);
            this.m_edtDn.TabIndex = 3;
            this.m_edtDn.Text = "300";
            this.m_edtDn.TextChanged += new System.EventHandler(this.m_edtDn_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(546, 254);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "温度";
            // 
            // m_edtT
            // 
            this.m_edtT.AcceptsReturn = true;
            this.m_edtT.Location = new System.Drawing.Point(588, 248);
            this.m_edtT.Margin = new System.Windows.Forms.Padding(4);
            this.m_edtT.Name = "m_edtT";
            this.m_edtT.Size = new System.Drawing.Size(44, 25);
            this.m_edtT.TabIndex = 6;
            this.m_edtT.Text = "130";
            this.m_edtT.Validating += new System.ComponentModel.CancelEventHandler(this.m_edtT_Validating);
            // 
            // txbNodeName
            // 
            this.txbNodeName.Location = new System.Drawing.Point(96, 58);
            this.txbNodeName.Margin = new System.Windows.Forms.Padding(4);
            this.txbNodeName.Name = "txbNodeName";
            this.txbNodeName.Size = new System.Drawing.Size(74, 25);
            this.txbNodeName.TabIndex = 2;
            // 
            // txbPipeName
            // 
            this.txbPipeName.Enabled = false;
            this.txbPipeName.Location = new System.Drawing.Point(96, 25);
            this.txbPipeName.Margin = new System.Windows.Forms.Padding(4);
            this.txbPipeName.Name = "txbPipeName";
            this.txbPipeName.Size = new System.Drawing.Size(74, 25);
            this.txbPipeName.TabIndex = 1;
            // 
            // cbbMedium
            // 
            this.cbbMedium.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbMedium.FormattingEnabled = true;
            this.cbbMedium.Items.AddRange(new object[] {
            "热水",
            "蒸汽",
            "凝结水"});
            this.cbbMedium.Location = new System.Drawing.Point(588, 217);
            this.cbbMedium.Margin = new System.Windows.Forms.Padding(4);
            this.cbbMedium.Name = "cbbMedium";
            this.cbbMedium.Size = new System.Drawing.Size(74, 23);
            this.cbbMedium.TabIndex = 4;
            this.cbbMedium.SelectedIndexChanged += new System.EventHandler(this.cbbMedium_SelectedIndexChanged);
            // 
            // lbmedium
            // 
            this.lbmedium.AutoSize = true;
            this.lbmedium.Location = new System.Drawing.Point(546, 220);
            this.lbmedium.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbmedium.Name = "lbmedium";
            this.lbmedium.Size = new System.Drawing.Size(37, 15);
            this.lbmedium.TabIndex = 3;
            this.lbmedium.Text = "介质";
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeRows = false;
            this.dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGrid.ColumnHeadersHeight = 29;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGrid.ColumnHeadersVisible = false;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnValue});
            this.dataGrid.Location = new System.Drawing.Point(299, 25);
            this.dataGrid.Margin = new System.Windows.Forms.Padding(4);
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.RowHeadersWidth = 51;
            this.dataGrid.RowTemplate.Height = 23;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGrid.Size = new System.Drawing.Size(143, 210);
            this.dataGrid.TabIndex = 1;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnName.FillWeight = 71.06599F;
            this.ColumnName.HeaderText = "名称";
            this.ColumnName.MinimumWidth = 6;
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Width = 6;
            // 
            // ColumnValue
            // 
            this.ColumnValue.FillWeight = 128.934F;
            this.ColumnValue.HeaderText = "值";
            this.ColumnValue.MinimumWidth = 6;
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            // 
            // grbPreview
            // 
            this.grbPreview.Controls.Add(this.dataGrid);
            this.grbPreview.Controls.Add(this.pbPreview);
            this.grbPreview.Location = new System.Drawing.Point(9, 273);
            this.grbPreview.Name = "grbPreview";
            this.grbPreview.Size = new System.Drawing.Size(449, 242);
            this.grbPreview.TabIndex = 1;
            this.grbPreview.TabStop = false;
            this.grbPreview.Text = "横剖面图示与参数";
            // 
            // pbPreview
            // 
            this.pbPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbPreview.Location = new System.Drawing.Point(3, 25);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(291, 210);
            this.pbPreview.TabIndex = 15;
            this.pbPreview.TabStop = false;
            // 
            // m_cmbMaterial
            // 
            this.m_cmbMaterial.FormattingEnabled = true;
            this.m_cmbMaterial.Items.AddRange(new object[] {
            "钢管 Q235B",
            "钢管 20#",
            "塑料管 PERTⅡ"});
            this.m_cmbMaterial.Location = new System.Drawing.Point(691, 88);
            this.m_cmbMaterial.Name = "m_cmbMaterial";
            this.m_cmbMaterial.Size = new System.Drawing.Size(102, 23);
            this.m_cmbMaterial.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(604, 92);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 15);
            this.label10.TabIndex = 7;
            this.label10.Text = "工作管材料";
            // 
            // m_edtB
            // 
            this.m_edtB.AcceptsReturn = true;
            this.m_edtB.Enabled = false;
            this.m_edtB.Location = new System.Drawing.Point(691, 120);
            this.m_edtB.Margin = new System.Windows.Forms.Padding(4);
            this.m_edtB.Name = "m_edtB";
            this.m_edtB.Size = new System.Drawing.Size(74, 25);
            this.m_edtB.TabIndex = 13;
            this.m_edtB.Text = "25";
            this.m_edtB.Validating += new System.ComponentModel.CancelEventHandler(this.m_edtB_Validating);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(770, 125);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 15);
            this.label9.TabIndex = 14;
            this.label9.Text = "mm";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(604, 125);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(82, 15);
            this.label8.TabIndex = 12;
            this.label8.Text = "工作管壁厚";
            // 
            // lbFilePath
            // 
            this.lbFilePath.AutoSize = true;
            this.lbFilePath.Location = new System.Drawing.Point(9, 22);
            this.lbFilePath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbFilePath.Name = "lbFilePath";
            this.lbFilePath.Size = new System.Drawing.Size(37, 15);
            this.lbFilePath.TabIndex = 18;
            this.lbFilePath.Text = "当天";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(243, 522);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 29);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(351, 522);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            // 
            // tbJKZJH
            // 
            this.tbJKZJH.Location = new System.Drawing.Point(299, 116);
            this.tbJKZJH.Margin = new System.Windows.Forms.Padding(4);
            this.tbJKZJH.Name = "tbJKZJH";
            this.tbJKZJH.Size = new System.Drawing.Size(74, 25);
            this.tbJKZJH.TabIndex = 21;
            this.tbJKZJH.Text = "400";
            this.tbJKZJH.Visible = false;
            this.tbJKZJH.TextChanged += new System.EventHandler(this.tbJKZJH_TextChanged);
            // 
            // lbJKZJH
            // 
            this.lbJKZJH.AutoSize = true;
            this.lbJKZJH.Location = new System.Drawing.Point(205, 121);
            this.lbJKZJH.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbJKZJH.Name = "lbJKZJH";
            this.lbJKZJH.Size = new System.Drawing.Size(52, 15);
            this.lbJKZJH.TabIndex = 20;
            this.lbJKZJH.Text = "支架高";
            this.lbJKZJH.Visible = false;
            // 
            // lbJKZJUnit
            // 
            this.lbJKZJUnit.AutoSize = true;
            this.lbJKZJUnit.Location = new System.Drawing.Point(378, 121);
            this.lbJKZJUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbJKZJUnit.Name = "lbJKZJUnit";
            this.lbJKZJUnit.Size = new System.Drawing.Size(23, 15);
            this.lbJKZJUnit.TabIndex = 22;
            this.lbJKZJUnit.Text = "mm";
            this.lbJKZJUnit.Visible = false;
            // 
            // btnMore
            // 
            this.btnMore.Location = new System.Drawing.Point(408, 47);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(34, 94);
            this.btnMore.TabIndex = 19;
            this.btnMore.Text = "折叠";
            this.btnMore.UseVisualStyleBackColor = true;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // m_edtPileName
            // 
            this.m_edtPileName.Location = new System.Drawing.Point(299, 63);
            this.m_edtPileName.Margin = new System.Windows.Forms.Padding(4);
            this.m_edtPileName.Name = "m_edtPileName";
            this.m_edtPileName.Size = new System.Drawing.Size(74, 25);
            this.m_edtPileName.TabIndex = 2;
            // 
            // PipeInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(467, 562);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.grbSection);
            this.Controls.Add(this.m_cmbP);
            this.Controls.Add(this.m_cmbMaterial);
            this.Controls.Add(this.cbbMedium);
            this.Controls.Add(this.grbPreview);
            this.Controls.Add(this.grbPipeInfo);
            this.Controls.Add(this.lbmedium);
            this.Controls.Add(this.m_edtDn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.m_edtB);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txbPressure);
            this.Controls.Add(this.m_edtT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PipeInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "绘制管线";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PipeInfo_FormClosing);
            this.Load += new System.EventHandler(this.PipeInfo_Load);
            this.Shown += new System.EventHandler(this.PipeInfo_Shown);
            this.grbSection.ResumeLayout(false);
            this.grbSection.PerformLayout();
            this.grbPipeInfo.ResumeLayout(false);
            this.grbPipeInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.grbPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
