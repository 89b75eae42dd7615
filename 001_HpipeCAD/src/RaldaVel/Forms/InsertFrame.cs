/*
 * Provides one shared dialog for choosing a drawing frame and a title block from a library
 * drawing. It also has static helpers that place frames, attributes and a north pointer in the
 * current drawing. On load, the library's block table is read to fill the frame and title lists.
 * Each selection rebuilds a preview in the embedded view by inserting the matching Frame_ and
 * Title_ blocks, with the title placed at the frame's first point entity. AddNorthPointer relies
 * on AppendAttribute to copy an attribute definition into the new reference, and SelectFrames lets
 * the user pick frame references or fall back to the frames held by Pipes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxMxDrawXLib;
using MxDrawXLib;

namespace RaldaVel
{
    public class InsertFrame : Form
    {
        /// <summary>
        /// Closing the form only hides it, so this instance lives on and geInstance keeps returning
        /// it.
        /// </summary>
        private static InsertFrame insertFrame = null;
        /// <summary>
        /// Library drawing that InsertFrame_Load reads for block names and that the preview imports
        /// block definitions from; it sits in the blk subfolder of the startup folder.
        /// </summary>
        public static string frameDwg = Path.Combine(new DirectoryInfo(Application.StartupPath).FullName, "blk", "图框类型.dwg");

        /// <summary>
        /// Creates the form on the first call and returns that same instance on every later call.
        /// </summary>
        public static InsertFrame geInstance()
        {
            if (insertFrame == null)
            {
                insertFrame = new InsertFrame();
            }
            return insertFrame;
        }

        /// <summary>
        /// Object ids of the frame and title references currently shown in the preview; 0 means
        /// none, and both are cleared before each rebuild.
        /// </summary>
        private long m_idFrame;
        private long m_idTitle;

        public AxMxDrawX parentDwgView;
        public AxMxDrawX insert;

        private IContainer components;
        private GroupBox groupBox1;
        private Label label3;
        public Button catchButton;
        private Label label2;
        private GroupBox groupBox2;
        private AxMxDrawX dwgview;
        public ComboBox frameComboBox;
        public ComboBox m_cmbAngle;
        public ComboBox m_cmbTitle;
        private Label label4;

        public InsertFrame()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets the shared FormMain.buttonDown flag first, then writes the prompt to the command
        /// line.
        /// </summary>
        private void catchButton_Click(object sender, EventArgs e)
        {
            FormMain.buttonDown = true;
            new MxDrawUtility().Prompt("\n选取对齐管线:");
        }

        /// <summary>
        /// Takes the first closed polyline in the block definition and moves each vertex into world
        /// space with the reference transform, then into the current UCS. The new polyline gets
        /// zero bulge at every vertex, so arc segments come back as straight edges. Returns null
        /// when the definition has no closed polyline.
        /// </summary>
        public static MxDrawPolyline GetFrameUcsPolygon(MxDrawBlockReference blkref)
        {
            MxDrawBlockTableRecordIterator iter = blkref.BlockTableRecord.NewIterator();
            iter.Start(true, true);
            while (!iter.Done())
            {
                MxDrawPolyline pl = iter.GetEntity() as MxDrawPolyline;
                if (pl != null && pl.IsClosedStatus)
                {
                    MxDrawPolyline poly = new MxDrawPolylineClass();
                    for (int i = 0; i < pl.NumVerts; i++)
                    {
                        MxDrawPoint wcsPt = pl.GetPointAt(i);
                        wcsPt.TransformBy(blkref.BlockTransform);
                        MxDrawPoint ucsPt = CPoint3d.WcsToUcs(wcsPt);
                        poly.AddVertexAt(ucsPt, 0, -1, -1);
                    }
                    return poly;
                }
                iter.Step(true, true);
            }
            return null;
        }

        /// <summary>
        /// Returns the position of the first point entity that passes both filters; a null or empty
        /// layer and a color of -1 each switch their filter off. Returns null when nothing matches,
        /// and the preview then places no title.
        /// </summary>
        public static CPoint3d GetLocationPoint(IMxDrawBlockTableRecord btr, string layer = null, int color = -1)
        {
            MxDrawBlockTableRecordIterator iter = btr.NewIterator();
            while (!iter.Done())
            {
                MxDrawPointEntity pl = iter.GetEntity() as MxDrawPointEntity;
                if (pl != null)
                {
                    if (string.IsNullOrEmpty(layer) || pl.Layer == layer)
                    {
                        if (color == -1 || (int)pl.colorIndex == color)
                        {
                            return new CPoint3d(pl.Position);
                        }
                    }
                }
                iter.Step(true, true);
            }
            return null;
        }

        /// <summary>
        /// Finds the attribute definition with the given tag and appends a matching attribute to
        /// the reference, or returns null if no definition has that tag. The position is the
        /// reference position plus the alignment point, scaled by the X factor and rotated by the
        /// reference rotation: alignment (10,5), scale 2, rotation 0 and position (100,100) give
        /// (120,110).
        /// </summary>
        public static IMxDrawAttribute AppendAttribute(IMxDrawBlockReference bref, string tag, string value)
        {
            MxDrawBlockTableRecordIterator iter = bref.BlockTableRecord.NewIterator();
            while (!iter.Done())
            {
                MxDrawAttributeDefinition attrDef = iter.GetEntity() as MxDrawAttributeDefinition;
                if (attrDef != null)
                {
                    if (attrDef.Tag == tag)
                    {
                        CVector3d v = new CVector3d(attrDef.AlignmentPoint.x, attrDef.AlignmentPoint.y, attrDef.AlignmentPoint.z);
                        v *= bref.ScaleFactors.sx;
                        v.RotateBy(bref.Rotation);
                        CPoint3d pt = new CPoint3d(bref.Position);
                        pt += v;

                        MxDrawAttribute attr = bref.AppendAttribute();
                        attr.colorIndex = attrDef.colorIndex;
                        attr.TrueColor = attrDef.TrueColor;
                        attr.Layer = attrDef.Layer;
                        attr.LinetypeScale = attrDef.LinetypeScale;
                        attr.Visible = attrDef.Visible;
                        attr.Lineweight = attrDef.Lineweight;
                        attr.TextStyle = attrDef.TextStyle;
                        attr.Normal = attrDef.Normal;
                        attr.LineType = attrDef.LineType;
                        attr.Hyperlinks = attrDef.Hyperlinks;
                        attr.Oblique = attrDef.Oblique;
                        attr.WidthFactor = attrDef.WidthFactor;
                        attr.IsMirroredInX = attrDef.IsMirroredInX;
                        attr.IsMirroredInY = attrDef.IsMirroredInY;
                        attr.horizontalMode = attrDef.horizontalMode;
                        attr.verticalMode = attrDef.verticalMode;
                        attr.Tag = attrDef.Tag;
                        attr.IsInvisible = attrDef.IsInvisible;
                        // Rotation and height are combined with the reference the same way the
                        // offset is; only the X scale factor is used, so a different Y scale has
                        // no effect.
                        attr.Rotation = attrDef.Rotation + bref.Rotation;
                        attr.Height = attrDef.Height * bref.ScaleFactors.sx;
                        attr.Position = (MxDrawPoint)pt;
                        attr.AlignmentPoint = (MxDrawPoint)pt;

                        // A null value keeps the definition's default text.
                        attr.TextString = value == null ? attrDef.TextString : value;
                        return attr;
                    }
                }
                iter.Step(true, true);
            }
            return null;
        }

        /// <summary>
        /// Inserts the north pointer block near the top-right corner of the given frame reference,
        /// using the frame's scale and layer, then gives it its attribute.
        /// </summary>
        public static IMxDrawBlockReference AddNorthPointer(IMxDrawBlockReference clip)
        {
            MxDrawBlockTableRecord currSpace = clip.Database.CurrentSpace();

            CPoint3d basePt = new CPoint3d(clip.Position);
            double scale = clip.ScaleFactors.sx;
            double angle = clip.Rotation;
            string layer = clip.Layer;

            // 计算偏移量
            CPoint3d maxPt = new CPoint3d(-1000000, -1000000, -1000000);
            // Collects the maximum corner of all entity bounding boxes in the frame's definition,
            // in block coordinates. Each axis starts at -1000000 so any real extent replaces it;
            // an empty definition leaves that starting value.
            MxDrawBlockTableRecordIterator iter = clip.BlockTableRecord.NewIterator();
            while (!iter.Done())
            {
                IMxDrawEntity entity = iter.GetEntity();
                entity.GetBoundingBox(out MxDrawPoint minP, out MxDrawPoint maxP);
                maxPt.x = Math.Max(maxPt.x, maxP.x);
                maxPt.y = Math.Max(maxPt.y, maxP.y);
                maxPt.z = Math.Max(maxPt.z, maxP.z);
                iter.Step(true, true);
            }

            // The corner is pulled in by 20 block units on X and Y, then scaled and rotated like
            // the frame. For example, corner (420,297), scale 2 and angle 0 give an offset of
            // (800,554) from the frame position.
            maxPt.x -= 20;
            maxPt.y -= 20;
            CVector3d v = maxPt.AsVector3d() * scale;
            v.RotateBy(angle, CVector3d.ZAxis);

            CPoint3d newPt = basePt + v;
            MxDrawBlockReference bref = currSpace.InsertBlock(newPt.x, newPt.y, "指北针", scale) as MxDrawBlockReference;
            bref.Layer = layer;

            // AppendAttribute already adds the pointer reference's own rotation; the frame angle
            // is added here on top, and the layer is set to the frame's layer.
            IMxDrawAttribute attr = AppendAttribute(bref, "北", "北");
            attr.Rotation += angle;
            attr.Layer = layer;

            bref.Position = (MxDrawPoint)newPt;
            return bref;
        }

        /// <summary>
        /// Handles selection changes on both combo boxes. It removes the previous preview
        /// references, imports block definitions from the library into the preview database, and
        /// inserts the chosen Frame_ block at the origin. If a title is selected and the frame has
        /// a location point, the Title_ block goes at that point. The '/' in the shown name turns
        /// back into the '-' used in block names, reversing InsertFrame_Load, and an import result
        /// of 0 leaves the preview empty.
        /// </summary>
        private void frameComboBox_TextChanged(object sender, EventArgs e)
        {
            string frameName = this.frameComboBox.Text.Replace('/', '-');
            if (!string.IsNullOrEmpty(frameName))
            {
                this.dwgview.Clear(m_idFrame);
                this.dwgview.Clear(m_idTitle);
                m_idFrame = m_idTitle = 0;

                MxDrawDatabase database = this.dwgview.GetDatabase() as MxDrawDatabase;
                if (this.dwgview.InsertBlock(InsertFrame.frameDwg, "图框") == 0)
                {
                    return;
                }

                MxDrawBlockTableRecord blockRecord = database.CurrentSpace();
                MxDrawBlockReference bref1 = blockRecord.InsertBlock(0, 0, "Frame_" + frameName) as MxDrawBlockReference;
                this.m_idFrame = bref1.ObjectID;

                // frameName is reused here to hold the title block suffix.
                frameName = m_cmbTitle.Text;
                if (!string.IsNullOrEmpty(frameName))
                {
                    CPoint3d posPt = GetLocationPoint(bref1.BlockTableRecord);
                    if (posPt != null)
                    {
                        bref1 = blockRecord.InsertBlock(posPt.x, posPt.y, "Title_" + frameName) as MxDrawBlockReference;
                        this.m_idTitle = bref1.ObjectID;
                    }
                }
                this.dwgview.ZoomAll();
            }
        }

        // A/4*2+A/3+A/2+A/3/2+A/2/4+A/1+A/3*4+A/3/3*2
        // xx+
        // xx*yy+
        // xx/yy+
        // xx/yy/zz*ww+
        private string ConvertFrameTileFormat(string name)
        {
            // Builds the sort key for a frame name. Digits before a '/' collect in left and digits
            // after it in right, and at each '+' the pending segment is written out: plain digits
            // as they are, a division as its quotient. Other characters are copied straight into
            // the result. The appended '+' flushes the last segment and TrimEnd removes the
            // trailing one; '3/4' becomes '0.75' and '2/4/2' becomes '0.25'.
            name += '+';
            string count = null;
            string left = null;
            string right = null;
            string op = null;
            foreach (char c in name)
            {
                if (char.IsDigit(c))
                {
                    if (op == null)
                    {
                        left += c;
                    }
                    else
                    {
                        right += c;
                    }
                }
                else if (c == '+')
                {
                    if (op == null)
                    {
                        count += left;
                    }
                    else if (op == "/")
                    {
                        // Number formatting and parsing both follow the current culture, so its
                        // decimal separator appears in the key.
                        count += Convert.ToDouble(left) / Convert.ToDouble(right);
                    }
                    else
                    {
                        count += left + op + right;
                    }
                    count += '+';
                    left = right = op = null;
                }
                else if (c == '/')
                {
                    if (op != null) { left = (Convert.ToDouble(left) / Convert.ToDouble(right)).ToString(); right = null; }  //多个'/'依次相除
                    op = "/";
                }
                else
                {
                    count += c;
                }
            }
            return count.TrimEnd('+');
        }

        /// <summary>
        /// Fills both lists from the library's block table, skipping names that start with '*'.
        /// Frame_ names are shown with '-' turned into '/' and ordered by comparing their
        /// ConvertFrameTileFormat keys as strings. If the library cannot be opened, both lists stay
        /// empty and nothing is selected.
        /// </summary>
        private void InsertFrame_Load(object sender, EventArgs e)
        {
            // The angle list is disabled in the designer, so this first entry stays the selected
            // angle.
            this.m_cmbAngle.SelectedIndex = 0;

            List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();

            MxDrawService service = new MxDrawService();
            if (!service.Open(InsertFrame.frameDwg))
            {
                return;
            }
            MxDrawBlockTableIterator iter = (service.GetDatabase() as MxDrawDatabase).GetBlockTable().NewIterator();
            iter.Start(true, true);
            while (!iter.Done())
            {
                string blockName = (iter.GetRecord() as MxDrawBlockTableRecord).Name;
                if (blockName[0] != '*')
                {
                    if (blockName.IndexOf("Frame_") == 0)
                    {
                        string frameName = blockName.Substring(6).Replace('-', '/');
                        items.Add(new KeyValuePair<string, string>(frameName, ConvertFrameTileFormat(frameName)));
                    }

                    if (blockName.IndexOf("Title_") == 0)
                    {
                        m_cmbTitle.Items.Add(blockName.Substring(6));
                    }
                }
                iter.Step(true, true);
            }
            service.Close();
            items.Sort((v1, v2) =>
            {
                return v1.Value.CompareTo(v2.Value);
            });
            foreach (var item in items)
            {
                frameComboBox.Items.Add(item.Key);
            }

            // FindString matches a prefix regardless of case, so the first item starting with A3
            // is preferred; setting SelectedIndex raises the preview handler.
            int index = frameComboBox.FindString("A3");
            if(index >= 0)
            {
                frameComboBox.SelectedIndex = index;
            }
            else if (frameComboBox.Items.Count > 0)
            {
                frameComboBox.SelectedIndex = 0;
            }

            // m_cmbTitle is sorted, so index 0 is the first title in order; selecting it rebuilds
            // the preview a second time, now with the title.
            if (m_cmbTitle.Items.Count > 0)
            {
                m_cmbTitle.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Ratio of the plane base scale to the horizontal scale from the shared Pipes settings;
        /// double division turns a zero divisor into infinity or NaN rather than an exception.
        /// </summary>
        public static double GetScale()
        {
            return Pipes.dwgPipes.planebasescale / Pipes.dwgPipes.horizonalscale;
        }

        /// <summary>
        /// Lets the user pick frame references one at a time; the filter allows only INSERT
        /// entities on the layer Pipes maps to the frame key, and 8 is the DXF layer group code. A
        /// pick already in the list is skipped, and new picks stay highlighted while selecting
        /// continues. Enter with nothing picked returns all of pipes.frame, and any other status,
        /// such as cancel, returns an empty list.
        /// </summary>
        public static List<ObjectId> SelectFrames(Pipes pipes, AxMxDrawX mxdraw)
        {
            List<ObjectId> temp = new List<ObjectId>();
            MxDrawResbuf filter = new MxDrawResbufClass();
            filter.AddStringEx("INSERT", 5020);
            filter.AddStringEx(Pipes.dwgPipes.layer["图框"], 8);

            MxDrawUiPrEntity uipr = new MxDrawUiPrEntityClass();
            uipr.message = "\n请选择标注所在的切图框:<全部>" ;
            uipr.isAllowNone = true;
            uipr.setFilter(filter);

            bool next = true;
            while (next)
            {
                MCAD_McUiPrStatus status = uipr.go();
                switch (status)
                {
                    case MCAD_McUiPrStatus.mcOk:
                        IMxDrawEntity entity = uipr.Entity();
                        ObjectId id = new ObjectId(entity.ObjectID);
                        if (!temp.Contains(id))
                        {
                            temp.Add(id);
                            entity.Highlight(true);
                        }
                        // After the first pick, the prompt text drops the <全部> suffix.
                        uipr.message = "\n请选择标注所在的切图框";
                        break;
                    case MCAD_McUiPrStatus.mcNone:
                        if (temp.Count <= 0)
                        {
                            temp.AddRange(pipes.frame);
                        }
                        next = false;
                        break;
                    default:
                        temp.Clear();
                        next = false;
                        break;
                }
            }
            // Every id in the result is unhighlighted, including frames taken from pipes.frame.
            foreach (var id in temp)
            {
                (mxdraw.ObjectIdToObject(id.id) as MxDrawEntity).Highlight(false);
            }
            return temp;
        }

        /// <summary>
        /// Cancels the close and hides the form so the shared instance keeps its lists and preview,
        /// then sends an empty string to the parent view's command execution.
        /// </summary>
        private void InsertFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            Hide();
            this.parentDwgView.SendStringToExecute("");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both combo boxes send SelectedIndexChanged to
        /// frameComboBox_TextChanged, the frame and title lists are drop-down only, the angle box
        /// starts disabled, and Load and FormClosing are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InsertFrame));
            this.groupBox1 = new GroupBox();
            this.m_cmbAngle = new ComboBox();
            this.label2 = new Label();
            this.m_cmbTitle = new ComboBox();
            this.frameComboBox = new ComboBox();
            this.label3 = new Label();
            this.catchButton = new Button();
            this.label4 = new Label();
            this.groupBox2 = new GroupBox();
            this.dwgview = new AxMxDrawX();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)this.dwgview).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_cmbAngle);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.m_cmbTitle);
            this.groupBox1.Controls.Add(this.frameComboBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.catchButton);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new Point(13, 15);
            this.groupBox1.Margin = new Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(4);
            this.groupBox1.Size = new Size(256, 139);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "放置切图框";
            // 
            // m_cmbAngle
            // 
            this.m_cmbAngle.Enabled = false;
            this.m_cmbAngle.FormattingEnabled = true;
            this.m_cmbAngle.Items.AddRange(new object[] {
                "0", "30", "60", "90", "120", "150", "180", "-30", "-60", "-90", "-120", "-150"});
            this.m_cmbAngle.Location = new Point(111, 92);
            this.m_cmbAngle.Name = "m_cmbAngle";
            this.m_cmbAngle.Size = new Size(76, 23);
            this.m_cmbAngle.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(37, 32);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(67, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "图框名称";
            // 
            // m_cmbTitle
            // 
            this.m_cmbTitle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cmbTitle.FormattingEnabled = true;
            this.m_cmbTitle.Location = new Point(111, 58);
            this.m_cmbTitle.Margin = new Padding(4);
            this.m_cmbTitle.Name = "m_cmbTitle";
            this.m_cmbTitle.Size = new Size(128, 23);
            this.m_cmbTitle.Sorted = true;
            this.m_cmbTitle.TabIndex = 3;
            this.m_cmbTitle.SelectedIndexChanged += new EventHandler(this.frameComboBox_TextChanged);
            // 
            // frameComboBox
            // 
            this.frameComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.frameComboBox.FormattingEnabled = true;
            this.frameComboBox.Location = new Point(111, 27);
            this.frameComboBox.Margin = new Padding(4);
            this.frameComboBox.Name = "frameComboBox";
            this.frameComboBox.Size = new Size(128, 23);
            this.frameComboBox.TabIndex = 1;
            this.frameComboBox.SelectedIndexChanged += new EventHandler(this.frameComboBox_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(37, 95);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(67, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "旋转角度";
            // 
            // catchButton
            // 
            this.catchButton.Image = RaldaVel.Properties.Resources._1563849834;
            this.catchButton.Location = new Point(195, 89);
            this.catchButton.Margin = new Padding(4);
            this.catchButton.Name = "catchButton";
            this.catchButton.Size = new Size(44, 29);
            this.catchButton.TabIndex = 8;
            this.catchButton.UseVisualStyleBackColor = true;
            this.catchButton.Click += new EventHandler(this.catchButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(37, 63);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(67, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "图签名字";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dwgview);
            this.groupBox2.Location = new Point(292, 15);
            this.groupBox2.Margin = new Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(4);
            this.groupBox2.Size = new Size(319, 261);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // dwgview
            // 
            this.dwgview.Anchor = AnchorStyles.None;
            this.dwgview.Enabled = true;
            this.dwgview.Location = new Point(7, 15);
            this.dwgview.Margin = new Padding(3, 4, 3, 4);
            this.dwgview.Name = "dwgview";
            this.dwgview.OcxState = (AxHost.State)resources.GetObject("dwgview.OcxState");
            this.dwgview.Size = new Size(305, 238);
            this.dwgview.TabIndex = 0;
            // 
            // InsertFrame
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(282, 170);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertFrame";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "图框";
            this.FormClosing += new FormClosingEventHandler(this.InsertFrame_FormClosing);
            this.Load += new EventHandler(this.InsertFrame_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)this.dwgview).EndInit();
            this.ResumeLayout(false);
        }
    }
}
