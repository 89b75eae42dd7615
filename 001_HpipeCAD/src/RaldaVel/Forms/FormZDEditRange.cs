/*
 * Lets the user pick, for each pipe in a list, a start and an end node index. The Items setter
 * fills the pipe list. SetCurrentItem fills both node lists from the chosen pipe's nodes and
 * selects the stored indices. Any node change writes the pair back into Items in ascending order.
 * The updating flag is raised while the code itself changes selections, so the change handlers do
 * not act on half-filled lists. Setting Items selects nothing, so the node lists stay empty until
 * SetCurrentItem is called or a pipe is picked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 纵断编辑范围：每条管线的起止节点
    /// </summary>
    public class FormZDEditRange : Form
    {
        private List<Tuple<Pipe, int, int>> items = new List<Tuple<Pipe, int, int>>();
        private bool updating = false;
        private ComboBox cbbPipe;
        private ComboBox cbbStart;
        private ComboBox cbbEnd;

        public FormZDEditRange(string title)
        {
            InitializeComponent();
            Text = title;
        }

        /// <summary>
        /// 编辑范围（管线，起始节点序号，终止节点序号）
        /// </summary>
        public List<Tuple<Pipe, int, int>> Items
        {
            get { return items; }
            set
            {
                // A null value gives an empty list; otherwise the caller's list itself is kept, so
                // the edits made here show up in it.
                items = value ?? new List<Tuple<Pipe, int, int>>();
                updating = true;
                cbbPipe.Items.Clear();
                foreach (Tuple<Pipe, int, int> item in items)
                {
                    cbbPipe.Items.Add(item.Item1.name);
                }
                updating = false;
            }
        }

        /// <summary>
        /// 显示第 index 条管线的范围
        /// </summary>
        public void SetCurrentItem(int index)
        {
            if (index < 0 || index >= items.Count)
                return;
            updating = true;
            cbbPipe.SelectedIndex = index;
            Tuple<Pipe, int, int> item = items[index];
            cbbStart.Items.Clear();
            cbbEnd.Items.Clear();
            foreach (Node node in item.Item1.nodes)
            {
                cbbStart.Items.Add(node.name);
                cbbEnd.Items.Add(node.name);
            }
            // A stored index past the last node is clamped: Item2 = 9 on a pipe with 4 nodes
            // selects index 3, and a pipe with no nodes gives -1, which means no selection.
            cbbStart.SelectedIndex = Math.Min(item.Item2, cbbStart.Items.Count - 1);
            cbbEnd.SelectedIndex = Math.Min(item.Item3, cbbEnd.Items.Count - 1);
            updating = false;
        }

        private void cbbPipe_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!updating)
            {
                SetCurrentItem(cbbPipe.SelectedIndex);
            }
        }

        private void cbbNode_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = cbbPipe.SelectedIndex;
            if (updating || index < 0)
                return;
            // Picking start 5 and end 2 stores (2, 5); the two lists on screen keep what the user
            // picked.
            int start = Math.Min(cbbStart.SelectedIndex, cbbEnd.SelectedIndex);
            int end = Math.Max(cbbStart.SelectedIndex, cbbEnd.SelectedIndex);
            items[index] = new Tuple<Pipe, int, int>(items[index].Item1, start, end);
        }

        #region 界面
        private void InitializeComponent()
        {
            int y = 12;
            cbbPipe = FormHelper.AddRow(this, "管线", new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, ref y);
            cbbStart = FormHelper.AddRow(this, "起始节点", new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, ref y);
            cbbEnd = FormHelper.AddRow(this, "终止节点", new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, ref y);
            cbbPipe.SelectedIndexChanged += cbbPipe_SelectedIndexChanged;
            cbbStart.SelectedIndexChanged += cbbNode_SelectedIndexChanged;
            cbbEnd.SelectedIndexChanged += cbbNode_SelectedIndexChanged;
            FormHelper.InitDialog(this, "");
            FormHelper.AddOkCancel(this, y, 300, null);
        }
        #endregion
    }
}
