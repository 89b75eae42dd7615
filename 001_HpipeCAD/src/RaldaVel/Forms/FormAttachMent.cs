/*
 * Shows the fitting pictures in a grid of 7 columns and previews the chosen block in an embedded
 * drawing control. Clicking a picture resets every picture to its plain image, swaps the clicked
 * one to its "_sel.png" variant and writes the file's base name into the combo box. The combo's
 * TextChanged handler then clears the previous preview entity, loads the block definitions from
 * fitDwg and inserts the named block at the space origin. The form is reused through getInstance:
 * closing only hides it and sends an empty command string to parentDwgView, which callers must set
 * beforehand.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaVel
{
    public partial class FormAttachMent : Form
    {
        /// <summary>
        /// Drawing whose block definitions are inserted into the preview; the combo text must match
        /// a block name in it.
        /// </summary>
        public static string fitDwg = $"{new System.IO.DirectoryInfo(Application.StartupPath).FullName}\\blk\\附件类型.dwg";
        /// <summary>
        /// Cached instance handed out by getInstance; since closing hides rather than disposes, it
        /// stays usable across openings.
        /// </summary>
        private static FormAttachMent frmAttach = null;
        /// <summary>
        /// Object id of the block reference currently previewed in dwgview; -1 means none yet, so
        /// nothing is cleared on the first change.
        /// </summary>
        private int blrId = -1;
        public FormAttachMent()
        {
            InitializeComponent();
        }
        /// <summary>
        ///  获取参数自身实例
        /// </summary>
        /// <returns></returns>
        public static FormAttachMent getInstance()
        {
            // Created lazily on first request, without locking, so calls are expected from the UI
            // thread.
            if (frmAttach == null)
            {
                frmAttach = new FormAttachMent();
            }
            return frmAttach;
        }

        public AxMxDrawXLib.AxMxDrawX parentDwgView;
        #region 事件处理
        private void FormAttachMent_Load(object sender, EventArgs e)
        {
            // Setting the index raises TextChanged, so the first block is previewed before the
            // images load; LoadImages then sets the text again from the first image's name.
            cbbBlockName.SelectedIndex = 0;
            LoadImages();
        }
        #endregion

        #region 系统方法
        /// <summary>
        /// 加载附件图片
        /// </summary>
        private void LoadImages()
        {
            PictureBox pb;
            Image all = null;
            List<string> imgsPath = new List<string>();
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\阀门.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\放气门.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\泄水门.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\除污短管及泄水门.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\异径接头.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\竖向翻身.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\套筒补偿器.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\固定支架.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\单向固定支架.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\滑动支架.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\导向支架.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\排潮管.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\钢套钢保温疏水节.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\疏水节.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\堵板.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\轴向型补偿器.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\铰链型补偿器.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\万向铰链型补偿器.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\复式拉杆补偿器.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\压力平衡型补偿器.png");
            imgsPath.Add(Application.StartupPath + "\\blk\\FittingPic\\旋转补偿器.png");
            for (int i = 0; i < imgsPath.Count; i++)
            {
                // Integer division gives the row: i = 9 gives row 1, col 2, so the picture sits at
                // (148, 74).
                int row = Convert.ToInt32(i / 7), col = i % 7;// 判断行列
                string ipath = imgsPath[i];
                all = Image.FromStream(System.IO.File.OpenRead(ipath));
                pb = new PictureBox();
                pb.Width = 64; // 设置宽度
                pb.Height = 64;//设置高度
                pb.BackColor = System.Drawing.Color.Black;
                pb.SizeMode = PictureBoxSizeMode.StretchImage;//设置显示图片的格式
                if (i == 0)
                {
                    pb.BorderStyle = BorderStyle.FixedSingle;
                    // Cuts the path at ".png", so ...\阀门.png becomes ...\阀门, and "_sel.png" is
                    // appended to get the highlighted variant.
                    var name = ipath.Substring(0, ipath.IndexOf(".png"));
                    string imgPath = (name + "_sel.png");
                    pb.Image = Image.FromStream(System.IO.File.OpenRead(imgPath));
                    name = name.Substring(name.LastIndexOf("\\") + 1);
                    cbbBlockName.Text = name;
                }
                else
                {
                    pb.BorderStyle = BorderStyle.FixedSingle;
                    pb.Image = all;
                }
                pb.Location = new System.Drawing.Point(col * 64 + 20, row * 64 + 10);
                // The full file path is kept in Name so Pb_Click can reload the plain image and
                // derive the selected one from it.
                pb.Name = ipath;
                pb.Cursor = Cursors.Hand;
                pb.Click += Pb_Click;
                this.panel1.Controls.Add(pb);
            }
        }
        //图片变换
        private void Pb_Click(object sender, EventArgs e)
        {
            string path, dir, nameSel;
            // Resets every picture to its plain image before the clicked one is highlighted.
            foreach (Control con in panel1.Controls)
            {
                PictureBox pb = con as PictureBox;
                pb.BorderStyle = BorderStyle.FixedSingle;
                pb.Image = Image.FromStream(System.IO.File.OpenRead(pb.Name));
            }
            // 处理点击的内容
            PictureBox cPb = sender as PictureBox;
            cPb.BorderStyle = BorderStyle.Fixed3D;
            path = cPb.Name.ToString();
            dir = path.Substring(0, path.IndexOf(".png"));
            nameSel = dir + "_sel.png";
            cPb.Image = Image.FromStream(System.IO.File.OpenRead(nameSel));
            // Keeps only the file name without folder or extension; assigning it raises
            // cbbBlockName_TextChanged, which refreshes the preview.
            dir = dir.Substring(dir.LastIndexOf("\\") + 1);
            cbbBlockName.Text = dir;
        }

        #endregion

        #region
        private void cbbBlockName_TextChanged(object sender, EventArgs e)
        {
            string name = cbbBlockName.Text;
            // Empty text leaves the current preview untouched.
            if (!string.IsNullOrEmpty(name))
            {
                if (blrId != -1)
                {
                    // Removes the previous preview reference so only one block is shown at a time.
                    dwgview.Clear(blrId);
                }
                var doc = (MxDrawXLib.MxDrawDatabase)dwgview.GetDatabase();
                // 插入绘图文件的附件类型到图纸space里面
                if (dwgview.InsertBlock(fitDwg,"附件类型")==0)
                {
                    return;
                }
                var space = doc.CurrentSpace();
                var ins = space.InsertBlock(space.Origin.x, space.Origin.y, name, 1, 0);
                // Stored so the next text change can clear this reference.
                blrId = (int)ins.ObjectID;
                dwgview.ZoomAll();
                // Fits all entities into view, then zooms by a factor of 1.5.
                dwgview.ZoomScale(1.5);
            }
        }
        #endregion

        private void FormAttachMent_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the cached instance alive; the window is hidden instead.
            e.Cancel = true;
            this.Hide();
            parentDwgView.SendStringToExecute("");
        }
    }
}
