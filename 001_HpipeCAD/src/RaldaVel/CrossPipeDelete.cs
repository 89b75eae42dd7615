/*
 * Lets the user pick cross-pipe lines in the drawing one after another and deletes each pick. The
 * prompt only accepts LINE entities on the layer that Pipes.dwgPipes.layer maps to, and the loop
 * ends when the prompt returns anything other than OK. For each pick, FindNode looks for the node
 * that owns it. A line with no owner is simply erased. Otherwise the Cross's dash line and its
 * dimension are deleted, the Cross is removed from its node, and CreateZD is called on the node's
 * parent. Any exception ends the loop and shows an error box.
 */
using System;
using System.Collections.Generic;
using MxDrawXLib;
using AxMxDrawXLib;
using System.Windows.Forms;

namespace RaldaVel
{
    public class CrossPipeDelete
    {
        AxMxDrawX mxDrawX;
        public CrossPipeDelete(AxMxDrawX ctrl)
        {
            mxDrawX = ctrl;
        }

        public void DeleteCrossPipe()
        {
            try
            {
                MxDrawResbuf resFilter = new MxDrawResbuf();
                // Group code 8 is the DXF layer code, so only entities on that layer can be
                // picked.
                resFilter.AddStringEx(Pipes.dwgPipes.layer["交叉管线"], 8);
                resFilter.AddStringEx("LINE", 5020);
                MxDrawUiPrEntity uiPrEnt = new MxDrawUiPrEntity();
                // With isAllowNone set, an empty pick returns a non-OK status, which ends the
                // loop.
                uiPrEnt.isAllowNone = true;
                uiPrEnt.setFilter(resFilter);
                uiPrEnt.message = "\n请选择需要删除的交叉管线";
                while (true)
                {
                    // This runs before every prompt so the interactive pick is bound to this
                    // drawing control.
                    mxDrawX.MakeCurrentOcx();
                    if (uiPrEnt.go() != MCAD_McUiPrStatus.mcOk)
                        break;
                    MxDrawLine mxDrawLine = uiPrEnt.Entity() as MxDrawLine;
                    if (null == mxDrawLine)
                        continue;
                    ObjectId crossId = new ObjectId(mxDrawLine.ObjectID);
                    Node node = FindNode(crossId);
                    if (null == node)
                    {
                        mxDrawX.Erase(mxDrawLine.ObjectID);
                        continue;
                    }
                    // FindNode returned this node only because one of its crosses has this dash
                    // line, so Find locates that Cross.
                    Cross cross = node.crosses.Find(t => crossId.Equals(t.dashline));
                    DeleteCross(mxDrawX, cross);
                    node.crosses.Remove(cross);
                    Program.MainForm.CreateZD(node.parent);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("删除交叉管线失败", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private Node FindNode(ObjectId crossId)
        {
            foreach (var pair in Pipes.dwgPipes.id2pipe)
            {
                foreach (var node in pair.Value.nodes)
                {
                    if (node.crosses.Exists(t => crossId.Equals(t.dashline)))
                        return node;
                }
            }
            return null;
        }

        //删除交叉管线
        private void DeleteCross(AxMxDrawX mxDraw, Cross cross)
        {
            // A null cross leaves both the drawing and the node untouched.
            if (null == cross) return;
            PipeDelete.DeleteObject(mxDraw, cross.dashline);
            PipeDelete.DeleteObject(mxDraw, cross.dimension);
        }
    }
}
