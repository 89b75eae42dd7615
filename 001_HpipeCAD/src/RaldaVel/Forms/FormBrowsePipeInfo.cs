/*
 * Provides one shared tool window that lists the pipes in Pipes.dwgPipes as a tree. Each pipe item
 * holds its medium, temperature, pressure and branch origin, plus one child per drawing node. Each
 * node item in turn lists its coordinates, section, cover depth, levels, fittings, crossings,
 * check rooms and branch pipes. getInstance creates a new window only after the old one is
 * disposed, and FormModeless hides the window on user close, so callers keep getting the same
 * instance. Tree items carry their Pipe or Node in Tag, and selecting a node item zooms the
 * assigned dwgview to that node's plan position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxMxDrawXLib;

namespace RaldaVel
{
    /// <summary>
    /// 管线数据查看：以树形列出管线、节点及其数据
    /// </summary>
    public class FormBrowsePipeInfo : FormModeless
    {
        /// <summary>
        /// Shared instance handed out by getInstance; it is replaced only when it is null or
        /// disposed.
        /// </summary>
        private static FormBrowsePipeInfo formBrowse = null;

        /// <summary>
        /// Drawing control used for zooming; the caller assigns it, and selecting an item does
        /// nothing while it is null.
        /// </summary>
        public AxMxDrawX dwgview;
        private TreeView tvPipes;

        public FormBrowsePipeInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  获取自身实例
        /// </summary>
        public static FormBrowsePipeInfo getInstance()
        {
            if (formBrowse == null || formBrowse.IsDisposed)
            {
                formBrowse = new FormBrowsePipeInfo();
            }
            return formBrowse;
        }

        /// <summary>
        /// 刷新树：pipe 为空时列出全部管线，否则只列出并展开该管线
        /// </summary>
        public void RefreshTreeView(Pipe pipe)
        {
            // The tree is rebuilt from scratch each time, with repainting suspended until
            // EndUpdate.
            tvPipes.BeginUpdate();
            tvPipes.Nodes.Clear();
            foreach (Pipe p in Pipes.dwgPipes.pipes)
            {
                // When a pipe is given, every other pipe is skipped, so the tree holds just that
                // one.
                if (pipe != null && p != pipe)
                    continue;
                TreeNode tn = tvPipes.Nodes.Add(string.Format("管线 {0}", p.name));
                tn.Tag = p;
                tn.Nodes.Add(string.Format("介质：{0}", p.medium));
                tn.Nodes.Add(string.Format("温度：{0} ℃", p.temperature));
                tn.Nodes.Add(string.Format("压力：{0} MPa", p.pressure));
                if (p.connect != null)
                {
                    tn.Nodes.Add(string.Format("分支于节点：{0}", p.connect.name));
                }
                foreach (Node node in p.nodes)
                {
                    AddNodeInfo(tn, node);
                }
                // Only the single-pipe view is expanded; the full list stays collapsed.
                if (pipe != null)
                {
                    tn.Expand();
                }
            }
            tvPipes.EndUpdate();
        }

        private void AddNodeInfo(TreeNode parent, Node node)
        {
            TreeNode tn = parent.Nodes.Add(string.Format("节点 {0}", node.name));
            tn.Tag = node;
            if (node.vertex != null && node.vertex.position != null)
            {
                tn.Nodes.Add(string.Format("坐标：X={0:0.000}，Y={1:0.000}，Z={2:0.000}",
                    node.vertex.position.x, node.vertex.position.y, node.vertex.position.z));
            }
            if (node.section != null)
            {
                tn.Nodes.Add(string.Format("断面：{0} DN{1}，外径 {2} mm", node.section.name, node.section.diameter, node.section.dw));
            }
            // The depth row appears only when h1 is below 900000, and a right depth at or above
            // that limit falls back to h1. Both values are divided by 1000 for display, so h1 =
            // 1500 prints as 1.500 m.
            if (node.h1 < 900000)
            {
                tn.Nodes.Add(string.Format("覆土深度：左 {0:0.000} m，右 {1:0.000} m", node.h1 / 1000, node.h2 < 900000 ? node.h2 / 1000 : node.h1 / 1000));
            }
            tn.Nodes.Add(string.Format("管底标高：左 {0:0.000} m，右 {1:0.000} m", node.leftBottomLevel, node.rightBottomLevel));
            // The design ground level row is omitted when the value lies within 0.001 of 10000.
            if (Math.Abs(node.designGroundLevel - 10000) > 0.001)
            {
                tn.Nodes.Add(string.Format("设计地面标高：{0:0.000} m", node.designGroundLevel));
            }
            if (!string.IsNullOrEmpty(node.material))
            {
                tn.Nodes.Add("材质：" + node.material);
            }
            foreach (Fitting fit in node.fittings)
            {
                tn.Nodes.Add(string.Format("附件：{0}（偏移 {1:0.000}）", fit.name, fit.offset));
            }
            foreach (Cross cr in node.crosses)
            {
                tn.Nodes.Add(string.Format("交叉管线：{0} {1}，{2} {3} m", cr.name, cr.size, cr.elevationType, cr.elevation));
            }
            foreach (CheckRoom room in node.checkrooms)
            {
                tn.Nodes.Add(string.Format("检查室：左 {0} m，右 {1} m", room.left, room.right));
            }
            foreach (Pipe child in node.children)
            {
                // The node's parent pipe is excluded, so only pipes that branch off here are
                // listed.
                if (child != node.parent)
                {
                    tn.Nodes.Add("分支管线：" + child.name);
                }
            }
        }

        private void tvPipes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Node node = e.Node.Tag as Node;
            // Only items tagged with a Node that has a position trigger a zoom; pipe items and
            // data rows are ignored.
            if (node == null || dwgview == null || node.vertex == null || node.vertex.position == null)
                return;
            dwgview.ZoomCenter(node.vertex.position.x, node.vertex.position.y);
        }

        #region 界面
        private void InitializeComponent()
        {
            tvPipes = new TreeView();
            tvPipes.Dock = DockStyle.Fill;
            tvPipes.HideSelection = false;
            tvPipes.AfterSelect += tvPipes_AfterSelect;
            Controls.Add(tvPipes);
            Text = "管线数据查看";
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(100, 150);
            ClientSize = new Size(360, 480);
        }
        #endregion
    }
}
