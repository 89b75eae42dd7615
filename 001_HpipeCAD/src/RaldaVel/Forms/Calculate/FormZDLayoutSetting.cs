/*
 * On load, builds one FrameObject per drawing frame, fills it with the pipes that have a node
 * inside the frame's outline polyline, and lists the frames in lbFrames. Every PipeInFrame is also
 * appended to zdPipeLayouts, frame by frame in list order. Selecting a frame zooms the drawing
 * view to it and rebuilds dgvPipes from that frame's pipes. Edits in the grid are written back to
 * the matching zdPipeLayouts entry, which GetPifByDgvCell finds by position, so that list's order
 * must keep matching the frame list and each frame's pipe order.
 */
using MxDrawXLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaVel
{
    public partial class FormZDLayoutSetting : Form
    {
        /// <summary>
        /// Flattened in frame order, then pipe order within each frame; GetPifByDgvCell computes
        /// indexes into this list.
        /// </summary>
        public List<PipeInFrame> zdPipeLayouts = new List<PipeInFrame>();
        /// <summary>
        /// Must be assigned before the form loads, because loading reads frame geometry from it.
        /// </summary>
        public AxMxDrawXLib.AxMxDrawX dwgview;

        public FormZDLayoutSetting()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        private void InitListBoxFrames1()
        {
            
        }

        private void InitListBoxFrames()
        {
            // Display names are "图框" followed by the zero-based frame index, for example "图框0" and
            // "图框1".
            for (int i = 0; i < Pipes.dwgPipes.frame.Count; i++)
            {
                FrameObject frameObject = new FrameObject("图框" + i.ToString(), Pipes.dwgPipes.frame[i].id);
                MxDrawPolyline framePoly = GetFramePoly(Pipes.dwgPipes.frame[i].id);
                frameObject.pipes = GetPipes(framePoly);
                bindingSource1.Add(frameObject);
                foreach (PipeInFrame pif in frameObject.pipes)
                {
                    zdPipeLayouts.Add(pif);
                }
            }
            // Selecting index 0 may already trigger RefreshDgvPipes through SelectedIndexChanged;
            // the explicit call below also covers an empty list.
            if (lbFrames.Items.Count > 0)
            {
                lbFrames.SelectedIndex = 0;
            }
            RefreshDgvPipes();
        }


        /// <summary>
        /// Returns null if the id does not resolve to a block reference. Otherwise it explodes the
        /// block and keeps the last polyline among the resulting entities, or null if there is
        /// none.
        /// </summary>
        private MxDrawPolyline GetFramePoly(long FrameId)
        {
            MxDrawDatabase database = dwgview.GetDatabase();
            MxDrawBlockReference objFrame = (MxDrawBlockReference)dwgview.ObjectIdToObject(FrameId);
            if (objFrame == null)
            {
                return null;
            }
            MxDrawResbuf reb = objFrame.Explode();
            MxDrawPolyline pline = null;
            for (int i = 0; i < reb.Count; i++)
            {
                long objectId = reb.AtLong(i);
                var entity = database.ObjectIdToObject(objectId);
                if (entity.ObjectName == "McDbPolyline")
                {
                    pline = (MxDrawPolyline)entity;
                }
            }
            return pline;
        }

        private void lbFrames_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshDgvPipes();
        }

        private void RefreshDgvPipes()
        {
            int selectedIndex = lbFrames.SelectedIndex;
            if (selectedIndex > -1)
            {
                FrameObject selFrame = (FrameObject)lbFrames.Items[selectedIndex];
                MxDrawPolyline framePoly = GetFramePoly(selFrame.Id);
                if (framePoly != null)
                {
                    MxDrawPoint framePointMin;
                    MxDrawPoint framePointMax;
                    framePoly.GetBoundingBox(out framePointMin, out framePointMax);
                    // Adds a margin of 10 drawing units on every side, so a frame spanning
                    // (0,0)-(100,50) zooms to (-10,-10)-(110,60).
                    double blank = 10;
                    dwgview.ZoomWindow(framePointMin.x - blank, framePointMin.y - blank,
                        framePointMax.x + blank, framePointMax.y + blank);
                }
                // Rows are rebuilt from scratch, so the row index equals the pipe's index in
                // selFrame.pipes, which is what GetComboList and GetPifByDgvCell expect.
                dgvPipes.Rows.Clear();
                for (int i = 0; i < selFrame.pipes.Count; i++)
                {
                    int ri = dgvPipes.Rows.Add();
                    PipeInFrame pif = selFrame.pipes[i];

                    // Each row gets its own combo cell, because the choices are that row's own
                    // pipe node names; the display style hides the drop-down button until the cell
                    // is edited.
                    DataGridViewComboBoxCell startCell = new DataGridViewComboBoxCell();
                    startCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    startCell.Items.AddRange(GetComboList(i).ToArray());

                    DataGridViewComboBoxCell endCell = new DataGridViewComboBoxCell();
                    endCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    endCell.Items.AddRange(GetComboList(i).ToArray());

                    dgvPipes.Rows[ri].Cells[0].Value = pif.needCreateZd;
                    dgvPipes.Rows[ri].Cells[1].Value = pif.pipe.name;
                    dgvPipes.Rows[ri].Cells[2] = startCell;
                    dgvPipes.Rows[ri].Cells[2].Value = pif.startNode.name;
                    dgvPipes.Rows[ri].Cells[3] = endCell;
                    dgvPipes.Rows[ri].Cells[3].Value = pif.endNode.name;
                }
            }
        }

        private void FormZDLayoutSetting_Load(object sender, EventArgs e)
        {
            InitListBoxFrames();
        }



        /// <summary>
        /// For each pipe, only the first unbroken run of nodes inside the polyline is taken: the
        /// start is the run's first node and the end is its last node. With nodes A(out), B(in),
        /// C(in), D(out), E(in), the start is B and the end is C, and E is ignored. Pipes with no
        /// node inside are left out, and a null polyline yields an empty list.
        /// </summary>
        private List<PipeInFrame> GetPipes(MxDrawPolyline pline)
        {
            List<PipeInFrame> rtnPipes = new List<PipeInFrame>();
            if (pline == null)
            {
                return rtnPipes;
            }
            foreach (Pipe pipe in Pipes.dwgPipes.pipes)
            {
                bool startSet = false;
                PipeInFrame pif = new PipeInFrame();
                for(int i = 0; i < pipe.nodes.Count; i++)
                {
                    Node node = pipe.nodes[i];
                    if(pline.PointInPolygon(node.vertex.position.x, node.vertex.position.y))
                    {
                        if (!startSet)
                        {
                            pif.needCreateZd = true;
                            pif.pipe = pipe;
                            pif.startNode = node;
                            pif.endNode = node;
                            startSet = true;
                        }
                        else
                        {
                            pif.endNode = node;
                        }
                    }
                    else
                    {
                        if (startSet)
                        {
                            break;
                        }
                    }
                }
                if (startSet)
                {
                    rtnPipes.Add(pif);
                }
            }
            return rtnPipes;
        }

        /// <summary>
        /// Lists every node name of the pipe in the given row of the selected frame, or returns an
        /// empty list when no frame is selected.
        /// </summary>
        private List<string> GetComboList(int rowIndex)
        {
            List<string> rtnList = new List<string>();
            int frameIndex = lbFrames.SelectedIndex;
            
            if (frameIndex > -1)
            {
                FrameObject selFrame = (FrameObject)lbFrames.Items[frameIndex];
                foreach (Node node in selFrame.pipes[rowIndex].pipe.nodes)
                {
                    rtnList.Add(node.name);

                }
            }
            return rtnList;
        }

        /// <summary>
        /// Counts the pipes of all earlier frames, then adds the row. If frame 0 holds 3 pipes and
        /// row 2 of frame 1 is edited, the index is 3 + 2 = 5. Returns null when the index is
        /// outside zdPipeLayouts.
        /// </summary>
        private PipeInFrame GetPifByDgvCell(int row)
        {
            int selFrIndex = lbFrames.SelectedIndex;
            int index = 0;
            for(int i = 0; i <= selFrIndex; i++)
            {
                FrameObject frameObj = (FrameObject)lbFrames.Items[i];
                for (int j = 0; j < frameObj.pipes.Count; j++)
                {
                    if (i == selFrIndex && j == row)
                    {
                        break;
                    }
                    index++;
                }
            }
            if (zdPipeLayouts.Count > index)
            {
                return zdPipeLayouts[index];
            }
            return null;
        }

        private void dgvPipes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row, which has no pipe.
            if(e.RowIndex == -1)
            {
                return;
            }
            PipeInFrame pif = GetPifByDgvCell(e.RowIndex);
            // Column 0 is the check box column and columns 2 and 3 are the start and end node
            // columns; column 1 is read-only and needs no handling.
            if (e.ColumnIndex == 0)
            {
                pif.needCreateZd = Convert.ToBoolean(dgvPipes.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }
            else if (e.ColumnIndex == 2)
            {
                // The selected name is turned back into a node of the same pipe, since the combo
                // lists only hold names.
                pif.startNode = pif.pipe.FindNode(dgvPipes.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }else if (e.ColumnIndex == 3)
            {
                pif.endNode = pif.pipe.FindNode(dgvPipes.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }
    }


    /// <summary>
    /// Holds one drawing frame: its display name, which lbFrames shows through DisplayMember, its
    /// drawing object id, and the pipes found inside it.
    /// </summary>
    public class FrameObject
    {
        public string Name { get; set; }
        public long Id { get; set; }
        public List<PipeInFrame> pipes { get; set; }
        public FrameObject()
        {
            pipes = new List<PipeInFrame>();
        }
        public FrameObject(string n, long id)
        {
            Name = n;
            Id = id;
            pipes = new List<PipeInFrame>();
        }
    }
}
