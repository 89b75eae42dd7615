/*
 * An editor for a cross-section library held in a DefinedSections object. Setting Path loads the
 * library and binds its Sections list to the grid through a BindingList, so grid edits change the
 * same HDSection objects that Save later writes. An empty path shows and saves as sections.json in
 * the startup folder. If Path is never set, the library loads when the form loads. Selecting a row
 * previews res\<Type>.png when that file exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 横断面库编辑：断面库文件（JSON，List&lt;HDSection&gt;）的查看、修改、另存
    /// </summary>
    public class FormSectionDefine : Form
    {
        private string path = "";
        private DefinedSections sections = new DefinedSections();
        private Label lblPath;
        private DataGridView dgvSections;
        private PictureBox pbPreview;

        public FormSectionDefine()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 断面库文件路径，空为程序目录下的 sections.json
        /// </summary>
        public string Path
        {
            get { return path; }
            set
            {
                // A null value is stored as an empty string. Every assignment reloads the library
                // and rebinds the grid.
                path = value ?? "";
                LoadSections();
            }
        }

        private string FilePath
        {
            get { return path == "" ? Application.StartupPath + @"\sections.json" : path; }
        }

        private void LoadSections()
        {
            // Load receives the raw path, which may be empty; FilePath is used only for the label
            // and for saving.
            sections.Load(path);
            // A null list is replaced by an empty one so the BindingList always has a list to
            // wrap.
            if (sections.Sections == null)
            {
                sections.Sections = new System.Collections.Generic.List<HDSection>();
            }
            // Binding auto-generates the columns and raises DataBindingComplete, which runs
            // SetHeaders.
            dgvSections.DataSource = new BindingList<HDSection>(sections.Sections);
            lblPath.Text = "断面库：" + FilePath;
        }

        private bool SaveTo(string file)
        {
            try
            {
                // Commits any cell still being edited so its value reaches the bound object before
                // it is written.
                dgvSections.EndEdit();
                sections.Save(file);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "保存断面库", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning false after the message lets Save As keep the previous path.
                return false;
            }
        }

        #region 事件处理
        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "打开断面库";
            dlg.Filter = "json文件|*.json";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                Path = dlg.FileName;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveTo(FilePath);
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "断面库另存为";
            dlg.Filter = "json文件|*.json";
            dlg.DefaultExt = "json";
            if (dlg.ShowDialog(this) == DialogResult.OK && SaveTo(dlg.FileName))
            {
                // The backing field is set directly instead of through Path, so the data just
                // saved is not reloaded from disk.
                path = dlg.FileName;
                lblPath.Text = "断面库：" + FilePath;
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Goes through the setter, so the default library is reloaded into the grid.
            Path = "";
        }

        private void dgvSections_CurrentCellChanged(object sender, EventArgs e)
        {
            HDSection sec = dgvSections.CurrentRow == null ? null : dgvSections.CurrentRow.DataBoundItem as HDSection;
            string file = sec == null ? "" : System.IO.Path.Combine(Application.StartupPath, "res", sec.Type + ".png");
            // Setting ImageLocation to null clears the preview when there is no row, no section or
            // no matching image.
            pbPreview.ImageLocation = File.Exists(file) ? file : null;
        }
        #endregion

        #region 界面
        private void InitializeComponent()
        {
            ClientSize = new Size(784, 480);
            lblPath = new Label() { Location = new Point(12, 10), Size = new Size(760, 20) };
            dgvSections = new DataGridView() { Location = new Point(12, 35), Size = new Size(560, 400) };
            dgvSections.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvSections.RowHeadersWidth = 30;
            dgvSections.DataBindingComplete += (s, e) => SetHeaders();
            dgvSections.CurrentCellChanged += dgvSections_CurrentCellChanged;
            pbPreview = new PictureBox() { Location = new Point(582, 35), Size = new Size(190, 190), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            pbPreview.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Controls.AddRange(new Control[] { lblPath, dgvSections, pbPreview });

            string[] captions = { "打开...", "保存", "另存为...", "默认库", "关闭" };
            EventHandler[] handlers = { btnOpen_Click, btnSave_Click, btnSaveAs_Click, btnDefault_Click, (s, e) => Close() };
            for (int i = 0; i < captions.Length; i++)
            {
                Button btn = new Button() { Text = captions[i], Location = new Point(12 + i * 85, 445), Size = new Size(80, 25) };
                btn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                btn.Click += handlers[i];
                Controls.Add(btn);
            }
            Text = "横断面定义";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += (s, e) => { if (dgvSections.DataSource == null) LoadSections(); };
        }

        /// <summary>
        /// 列标题
        /// </summary>
        private void SetHeaders()
        {
            foreach (DataGridViewColumn col in dgvSections.Columns)
            {
                col.Width = 60;
            }
            string[,] headers = { { "Type", "断面类型" }, { "Diameter", "DN" }, { "Bt", "壁厚" }, { "Dgw", "工作管外径" }, { "Dw", "外护管外径" } };
            for (int i = 0; i < headers.GetLength(0); i++)
            {
                // Only the columns present are renamed; any other HDSection property keeps its
                // property name as its header.
                if (dgvSections.Columns.Contains(headers[i, 0]))
                {
                    dgvSections.Columns[headers[i, 0]].HeaderText = headers[i, 1];
                }
            }
        }
        #endregion
    }
}
