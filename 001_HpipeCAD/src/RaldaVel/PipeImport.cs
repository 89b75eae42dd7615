/*
 * Turns a user-picked lightweight polyline into a registered Pipe. The first selected entity is
 * taken, and a PipeInfo dialog, prefilled with the next pipe number and starting node and support
 * names, collects section, height and medium data. The start vertex is marked and flashed so the
 * user can choose to reverse the vertex order. Each vertex becomes a Node with its own Section
 * built from the dialog values, with node and support names counting up through ResetNodeName and
 * ResetPileName. With at least two vertices, a new polyline is drawn on the pipe layer, the pipe
 * is added to Pipes.dwgPipes.pipes and id2pipe, and node, length and angle tags are created; the
 * picked polyline is then erased.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MxDrawXLib;
using AxMxDrawXLib;

namespace RaldaVel
{
    public class PipeImport
    {
        private AxMxDrawX mxDrawX;

        public PipeImport(AxMxDrawX ctrl)
        {
            mxDrawX = ctrl;
        }
        /**************************************************************************
         Name:
                Import
        Date           :   2019-07-30
        Description    :   
                    从dwg中导入管道．
        **************************************************************************/
        public bool Import()
        {
            MxDrawUtility doc = new MxDrawUtility();
            return ImportPline();

        }
        /**************************************************************************
        Name:
               ImportPline
       Date           :   2019-07-30
       Description    :   
                   选取Pline，并获取相关信息．
       **************************************************************************/
        public bool ImportPline()
        {
            MxDrawResbuf m_filterBuf = new MxDrawResbufClass();
            // Selection filter limited to LWPOLYLINE entities.
            m_filterBuf.AddStringEx("LWPOLYLINE", 5020);
            MxDrawSelectionSet m_ss = new MxDrawSelectionSetClass();
            m_ss.Select2(MCAD_McSelect.mcSelectionSetUserSelect, "选择要导入的Pline线", null, null, m_filterBuf);
            if (m_ss.Count <= 0)
                return false;
            // Only the first selected entity is used; any other selected entities are ignored.
            MxDrawEntity ent = m_ss.Item(0);
            MxDrawPolyline pline = ent as MxDrawPolyline;
            if (pline == null)
                return false;            //获取参数
            PipeInfo info = new PipeInfo();
            info.InitForPipeImport();
            // The next pipe name is one past the highest existing pipe number. Nodes start at 1
            // and supports at R1, and all these texts are read back after the dialog closes.
            int maxPipeName = Program.MainForm.GetMaxPipeNumber();
            info.txbPipeName.Text = (maxPipeName + 1).ToString();
            info.txbNodeName.Text = "1";
            info.m_edtPileName.Text = "R1";
            info.RefreshCmbDn();
            // Cancelling the dialog leaves the drawing untouched and the picked polyline in place.
            if (info.ShowDialog() == DialogResult.OK)
            {
                MxDrawDatabase pDb = mxDrawX.GetDatabase() as MxDrawDatabase;
                MxDrawBlockTableRecord pBtr = pDb.CurrentSpace() as MxDrawBlockTableRecord;
                // Temporary start marker at vertex 0 with text height 3. The view is regenerated,
                // zoomed to it and the polyline flashed before the question is asked, and the
                // marker is erased right after the answer.
                MxDrawText p0 = pBtr.AddText(pline.GetPointAt(0).x, pline.GetPointAt(0).y, "起点", 3,
                    0, MCAD_McHorizontalAlignment.mcHorizontalAlignmentLeft, MCAD_McVerticalAlignment.mcVerticalAlignmentBottom);
                mxDrawX.Regen();
                mxDrawX.ZoomCenter(p0.Position.x, p0.Position.y);
                mxDrawX.TwinkeEnt(pline.ObjectID);

                bool lsTag = false;
                MxDrawUtility util = new MxDrawUtility();
                string str = util.GetString("\n交换起终点？[是(Y)/否(N)]", "N");
                // Only Y or y reverses the order; any other answer, including the default N, keeps
                // the drawn order.
                if (str == "Y" || str == "y")
                    lsTag = true;
                p0.Erase();

                Pipes pipes = Pipes.dwgPipes;
                MxDrawPoints points = new MxDrawPointsClass();
                Pipe pipe = new Pipe();
                string nodeName = info.txbNodeName.Text.Trim();
                string pileName = info.m_edtPileName.Text.Trim();
                for (int i = 0; i < pline.NumVerts; ++i)
                {
                    MxDrawPoint point = pline.GetPointAt(i);//坐标
                    if (lsTag)
                    {
                        // Reversed read: with 4 vertices, i = 0..3 takes vertices 3, 2, 1, 0, so
                        // the marked start becomes the pipe's end.
                        point = pline.GetPointAt(pline.NumVerts - 1 - i);
                    }
                    Vertex vertex = new Vertex(point, 0);
                    Section section = new Section();
                    section.name = info.cbbBlockName.Text.Trim();
                    section.diameter = Convert.ToDouble(info.m_cmbDn.Text.Trim());
                    section.dw = Convert.ToDouble(info.m_edtDw.Text.Trim());
                    section.dgw = Convert.ToDouble(info.m_edtDgw.Text.Trim());
                    section.b = Convert.ToDouble(info.m_edtB.Text.Trim());
                    section.reverse = info.m_cmbReverse.SelectedIndex > 0;
                    section.hg = info.m_hg;
                    section.ha = info.m_ha;
                    section.L2 = info.m_L2;
                    Node node = new Node();
                    node.name = nodeName;
                    node.pile.name = pileName;
                    // Height is entered in metres and stored multiplied by 1000, so 2.5 becomes
                    // 2500; when the block name text is exactly 架空, it is stored negated as -2500.
                    node.h1 = Convert.ToDouble(info.m_edtH.Text.Trim()) * 1000;
                    node.h1 = (info.cbbBlockName.Text == "架空") ? -node.h1 : node.h1;
                    node.vertex = vertex;
                    node.material = info.m_cmbMaterial.Text;
                    node.section = section;
                    // parent links each node back to the pipe being built.
                    node.parent = pipe;
                    pipe.nodes.Add(node);
                    points.Add2(point);
                    // Names advance once per vertex, giving node names 1, 2, 3 and support names
                    // R1, R2, R3.
                    nodeName = this.ResetNodeName(nodeName);
                    pileName = this.ResetPileName(pileName);
                }
                // A single-vertex polyline yields no pipe: the nodes built above are discarded,
                // but the source entity is still erased below.
                if (points.Count > 1)
                {
                    // The pipe layer name comes from the registry's layer map and is added to the
                    // layer table if it is absent, before the polyline is placed on it.
                    string kw = Pipes.dwgPipes.layer["热力管道"];
                    MxDrawLayerTable table = pDb.GetLayerTable();
                    if (table.GetAt(kw, false) == null)
                    {
                        table.Add(kw);
                    }
                    // Width is the registry's pipewidth multiplied by the frame scale from
                    // InsertFrame.GetScale.
                    MxDrawPolyline m_Pline = pBtr.AddPolyline2(points, pipes.pipewidth * InsertFrame.GetScale());
                    ObjectId m_PlineId = new ObjectId(m_Pline.ObjectID);
                    m_Pline.Layer = Pipes.dwgPipes.layer["热力管道"];
                    m_Pline.colorIndex = (MCAD_COLOR)40;
                    m_Pline.LineType = "Continuous";
                    pipe.name = info.txbPipeName.Text.Trim();
                    pipe.medium = info.cbbMedium.Text;
                    pipe.temperature = Convert.ToDouble(info.m_edtT.Text.Trim());
                    pipe.pressure = Convert.ToDouble(info.m_cmbP.Text.Trim());
                    // The new polyline's id is both the pipe's horizonal entry and its id2pipe
                    // key, which is how a later pick on this polyline maps back to the Pipe.
                    pipe.horizonal.Add(m_PlineId);
                    pipes.pipes.Add(pipe);
                    pipes.id2pipe.Add(m_PlineId, pipe);
                    // Tags are created only after registration and read node positions from the
                    // pipe just filled.
                    NodeTag nadeTag = new NodeTag(mxDrawX);
                    nadeTag.CreateNodeTag(pipe);
                    PipeLengthTag pipelengthTag = new PipeLengthTag(mxDrawX);
                    pipelengthTag.CreateLengthTag(pipe);
                    pipelengthTag.CreateAngleTag(pipe);
                }

                // The picked source polyline is erased once the dialog is confirmed, whether or
                // not a pipe was created.
                ent.Erase();
            }
            return false;
        }
        /**************************************************************************
        Name:
                ResetNodeName
        Date           :   2019-07-30
        Description    :   
                    重新命名节点名称．
                   
        **************************************************************************/
        public string ResetNodeName(string oriName)
        {
            // Splits off a trailing run of digits and increments it: R1 gives R2, A9 gives A10,
            // and A007 gives A8 because leading zeros are lost. A name with no trailing digits,
            // such as AB, gets 1 appended, and an empty name gives 1. int.Parse throws
            // OverflowException when the digit run exceeds the int range, and a null name throws
            // at Trim.
            string name = oriName.Trim();

            string nameA = Regex.Replace(name, "[0-9]+$", "",
                    RegexOptions.IgnoreCase);
            string nameNum = Regex.Match(name, "[0-9]+$").Value;
            if (String.IsNullOrEmpty(nameNum))
            {
                name = nameA + "1";
            }
            else
            {
                int num = int.Parse(nameNum);
                num++;
                name = nameA + num.ToString();

            }

            return name;

        }
        /**************************************************************************
         Name:
                 ResetPileName
         Date           :   2019-07-30
         Description    :   
                     支撑名称重新命名．
                   
         **************************************************************************/
        public string ResetPileName(string oriName)
        {
            // Same rule as ResetNodeName, applied to support names: R1 gives R2, and R gives R1.
            string name = oriName.Trim();
            string nameA = Regex.Replace(name, "[0-9]+$", "",
                                RegexOptions.IgnoreCase);
            string nameNum = Regex.Match(name, "[0-9]+$").Value;
            if (String.IsNullOrEmpty(nameNum))
            {
                name = nameA + "1";
            }
            else
            {
                int num = int.Parse(nameNum);
                num++;
                name = nameA + num.ToString();

            }

            return name;

        }
    }
}
