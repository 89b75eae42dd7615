/*
 * Shows the names in Pipes.dwgPipes.pipes in a dialog so the user can remove stale pipe entries.
 * Selecting a name finds the first id2pipe entry with that name, resolves its object in mxDrawX
 * and zooms to it. If no entry matches, the user is offered removal of that pipe. The button also
 * removes the selected pipe after confirmation. Both removals rebuild the list.
 */
using AxMxDrawXLib;
using MxDrawXLib;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaVel
{
    public class FormCheckPipes : Form
    {
        /// <summary>
        /// Must be assigned by the caller before any item is selected, since the selection handler
        /// uses it without a null check.
        /// </summary>
        public AxMxDrawX mxDrawX;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private ListBox lbPipes;

        public FormCheckPipes()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// 清理资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int index = lbPipes.SelectedIndex;
            if (index > -1 && MessageBox.Show("是否确定清理此条数据？", "清理数据", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Pipes.dwgPipes.pipes.RemoveAt(index);
                RefreshLbPipes();
            }
        }

        private void lbPipes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = lbPipes.SelectedIndex;
            if (index > -1)
            {
                Pipe p = Pipes.dwgPipes.pipes.ElementAt(index);
                //针对每个管线搜寻
                bool bfind = false;
                foreach (var key in Pipes.dwgPipes.id2pipe)
                {
                    if (Pipes.dwgPipes.id2pipe[key.Key].name == p.name)
                    {
                        
                        // A matching entry whose object is not a polyline still counts as found,
                        // so nothing is zoomed and no removal is offered.
                        var pl = mxDrawX.ObjectIdToObject(key.Key.id) as MxDrawPolyline;
                        if (pl!=null)
                        {
                            
                            MxDrawPoint pmin, pmax;
                            pl.GetBoundingBox(out pmin, out pmax);
                            double delta = 10;
                            // The window is the bounding box padded by delta on every side, so a
                            // box from (0,0) to (100,50) zooms to (-10,-10)-(110,60).
                            mxDrawX.ZoomWindow(pmin.x - delta, pmin.y - delta, pmax.x + delta, pmax.y + delta);
                        }
                        bfind = true;
                        break;
                    }
                }
                if(!bfind)
                {
                    //没有找到管线对应的pl，证明这条管线是多余的
                    //是否清除这条管线？
                    if (MessageBox.Show("未能找到管线对应的Pline线实体，是否清理此数据？", "清理数据", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Pipes.dwgPipes.pipes.RemoveAt(index);
                        RefreshLbPipes();
                    }
                }
            }
        }

        private void RefreshLbPipes()
        {
            lbPipes.Items.Clear();
            for (int i = 0; i < Pipes.dwgPipes.pipes.Count; i++)
            {
                Pipe p = Pipes.dwgPipes.pipes.ElementAt(i);
                lbPipes.Items.Add(p.name);
            }

        }

        private void FormCheckPipes_Load(object sender, EventArgs e)
        {
            // This overrides the designer's Sorted = true, so list indices match positions in
            // Pipes.dwgPipes.pipes for ElementAt and RemoveAt.
            lbPipes.Sorted = false;
            RefreshLbPipes();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCheckPipes));
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.lbPipes = new ListBox();
            this.SuspendLayout();
            // 
            // btnDel
            // 
            this.btnDel.Location = new Point(37, 245);
            this.btnDel.Margin = new Padding(4, 2, 4, 2);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(135, 35);
            this.btnDel.TabIndex = 39;
            this.btnDel.Text = "清理管道数据";
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            // 
            // lbPipes
            // 
            this.lbPipes.DisplayMember = "Name";
            this.lbPipes.FormattingEnabled = true;
            this.lbPipes.ItemHeight = 15;
            this.lbPipes.Location = new Point(12, 12);
            this.lbPipes.Name = "lbPipes";
            this.lbPipes.Size = new Size(180, 214);
            this.lbPipes.Sorted = true;
            this.lbPipes.TabIndex = 38;
            this.lbPipes.SelectedIndexChanged += new EventHandler(this.lbPipes_SelectedIndexChanged);
            // 
            // FormCheckPipes
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(202, 304);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.lbPipes);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCheckPipes";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "管道数据清理";
            this.Load += new EventHandler(this.FormCheckPipes_Load);
            this.ResumeLayout(false);
        }
    }
}
