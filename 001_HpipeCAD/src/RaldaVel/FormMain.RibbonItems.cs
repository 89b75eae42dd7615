/*
 * Ribbon button handlers for the main form. Most of them look up a command string in
 * StaticDefines.UserCommands by CommandId and send it with SendStringToExecute, either to the plan
 * view dwgview or to dwgViewZD. Several handlers prepare shared state before sending. They set the
 * isDrawBranch or isDrawCrossing flags, show a tool form, or clear existing frames and tags. Some
 * return early when their panel is already visible. The settings handler works on the drawing
 * directly. It reapplies the plane scale to pipe polylines and fitting blocks, then restarts the
 * autosave timer. GetMaxPipeNumber scans the pipe collection for the highest numeric pipe name.
 */
using System;
using System.Windows.Forms;
using Public;
using System.Data.SqlClient;
using MxDrawXLib;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Data.SQLite;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTabbedMdi;

namespace RaldaVel
{
    public partial class FormMain : RibbonForm
    {
        
        /// <summary>
        /// Starts frame insertion. When Pipes.dwgPipes.frame already holds frames, a Yes/No box
        /// asks whether to delete them and redo. On Yes, the frames and north arrows are erased. On
        /// No, they stay, and the insert form and command still run, so new frames are added next
        /// to the existing ones.
        /// </summary>
        private void bbiLayFrame_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Pipes.dwgPipes.frame.Count > 0)
            {
                if(System.Windows.Forms.MessageBox.Show("当前图纸中已有切图框，是否删除重做？", "框选切图",
                    System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.None) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Each frame entity is erased from the drawing by its id before the list is
                    // cleared, because clearing first would leave no ids to erase and the entities
                    // would stay in the drawing.
                    foreach (var v in Pipes.dwgPipes.frame)
                    {
                        dwgview.Erase(v.id);
                    }
                    Pipes.dwgPipes.frame.Clear();
                    // North arrows are removed together with the frames, using the same
                    // erase-then-clear order so the north list and the drawing stay in step.
                    foreach (var v in Pipes.dwgPipes.north)
                    {
                        dwgview.Erase(v.id);
                    }
                    Pipes.dwgPipes.north.Clear();
                 }
            }
            // The insert form is given the plan view before it is shown and before the InsertFrame
            // command is sent.
            formInsertFrame.insert = this.dwgview;
            formInsertFrame.Show();
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.InsertFrame]);
        }

        /// <summary>
        /// Removes node tags, pipe length tags and angle tags from the plan view, in that order,
        /// before sending CreateLayout. Two separate PipeLengthTag instances are created for the
        /// length and angle deletions.
        /// </summary>
        private void bbiCreateLayoutPM_ItemClick(object sender, ItemClickEventArgs e)
        {
            NodeTag nodeTag = new NodeTag(dwgview);
            nodeTag.DeleteNodeTag();

            new PipeLengthTag(dwgview).DeleteLengthTag();
            new PipeLengthTag(dwgview).DeleteAngleTag();

            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CreateLayout]);
        }

        private void bbiDrawMainPipe_ItemClick(object sender, ItemClickEventArgs e)
        {
            // bbiDrawCrossSub sends the same PipeDraw command, so this flag is the only difference
            // between drawing a main pipe (false) and a branch (true).
            isDrawBranch = false;
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.PipeDraw]);
        }

        private void bbiBrowsePipeInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            // If the browse panel is already visible, nothing happens: the tree is not refreshed
            // and PipeBrowse is not sent again.
            if (pBrowsePipeInfo.Visible) return;

            // The tree view is rebuilt with a null argument before the PipeBrowse command is sent.
            this.pBrowsePipeInfo.RefreshTreeView(null);
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.PipeBrowse]);
        }

        private void bbiExportPipeJson_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.ExportPipeJson]);
        }

        private void bbiExportExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.ExportExcel]);
        }

        private void bbiAddAttachment_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.AttachmentDraw]);
        }

        private void bbiDrawCrossPipe_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Ignores the click while the cross-pipe form is open. Otherwise it resets cpIndex to
            // 0 and shows the form owned by this window with all four button states false. It then
            // sets isDrawCrossing and sends CrossPipeDraw.
            if (this.formCrossPipeDrawing.Visible) return;

            formCrossPipeDrawing.cpIndex = 0;
            try
            {
                formCrossPipeDrawing.Show(this);
                formCrossPipeDrawing.SetButtonState(false, false, false, false);
            }
            catch (Exception)
            {
                
            }
            

            // isDrawCrossing is set before the command is sent, the same as in the manual variant
            // below.
            isDrawCrossing = true;
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CrossPipeDraw]);
        }
        /// <summary>
        /// Manual cross-pipe variant. Unlike bbiDrawCrossPipe it leaves cpIndex unchanged and
        /// passes true as the fourth button state. It sends CrossPipeDrawByHand instead of
        /// CrossPipeDraw.
        /// </summary>
        private void bbiDrawCrossPipeManual_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.formCrossPipeDrawing.Visible) return;
            formCrossPipeDrawing.Show(this);
            formCrossPipeDrawing.SetButtonState(false, false, false, true);
            isDrawCrossing = true;
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CrossPipeDrawByHand]);
        }

        private void bbiEditCrossPipePM_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CrossPipeEdit]);
        }

        private void bbiDeleteCrossPipePM_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CrossPipeDelete]);
        }

        private void bbiDrawParaSubPipe_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.PipeDrawByPosition]);
        }

        private void bbiDrawCrossSub_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same PipeDraw command as bbiDrawMainPipe, with isDrawBranch set to true to mark
            // branch drawing.
            isDrawBranch = true;
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.PipeDraw]);
        }

        private void bbiNodeDim_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.PointDim]);

        }

        private void bbiNodeDimEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.PointDimEdit]);

        }

        private void bbiCrossPipeDim_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CrossPipeDim]);
        }

        private void bbiMileageDim_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.KMDim]);
        }

        private void bbiMileageEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.KMDimEdit]);
        }

        private void bbiGHDim_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.GHDim]);
        }

        private void bbiPMDim_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.HMDim]);
        }

        private void bbiCuttingSymbleDim_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CuttingSymbleDim]);
        }

        private void bbiPQAndGHSMove_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.DimTableMove]);
        }
        private void bbiDeleteDimPM_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.DeleteDim]);
        }

        private void bbiDelFrame_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.DelFrame]);
        }

        private void bbiCutPipeByAttachment_ItemClick(object sender, ItemClickEventArgs e)
        { 
           dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CutPipe]);
        }

        /// <summary>
        /// Same CutPipe command as bbiCutPipeByAttachment. Only the target view differs, here
        /// dwgViewZD.
        /// </summary>
        private void bbiCutPipeByAttachmentZD_ItemClick(object sender, ItemClickEventArgs e)
        {
           dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.CutPipe]);
        }

        private void bbiRecoverBreakPipe_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.RecoverCutPipe]);
        }

        private void bbiPipeWidth_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.BathMove]);
        }

        private void bbiNorthPointer_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.DrawNorth]);
        }

        private void bbiCreateZD_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CreateLayoutZD]);
        }

        private void bbiZDDwgClear_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void bbiEditZD_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unlike the other panel guards, which return early, this one hides pZDEdit if it is
            // visible and then still sends EditZD to dwgViewZD.
            if (pZDEdit.Visible)
            {
                pZDEdit.Hide();
            }
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.EditZD]);
        }

        private void bbiEditGroundLineZD_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.ModifyGH]);
        }

        private void bbiPlanningGroundlineEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.PlanningGroundlineEdit]);
        }

        private void bbiAddAttachmentZD_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.AttachmentDraw]);
        }

        private void bbiAddLablePM_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.AddLabel]);
        }

        private void bbiPlunge_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.ChangePipeMaxGd]);
        }

        private void bbiCreateLandform_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CreateLandForm3D]);
        }

        private void bbiFilterLevels_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.FilterLevels]);
        }

        private void bbiCreateRoad3D_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The CreateRoad3D command is sent first, and CreateRoad3DNew is then called directly
            // as soon as SendStringToExecute returns.
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CreateRoad3D]);
            CreateRoad3DNew();
        }

        private void bbiOtherPipe3D_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CreateLandForm3DNotPM]);
        }

        private void bbiMainPipe3D_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CreatePipe3D]);
        }

        private void bbiGradientNeat_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.Geta_offset]);
        }

        private void bbiCreateLayoutZD_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.CreateLayoutByEditor]);
        }

        private void bbiCreateLayoutHD_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.CreateLayoutHD]);
        }

        /// <summary>
        /// Reapplies the current plane scale from InsertFrame.GetScale to existing plan entities.
        /// Every horizontal polyline of every pipe gets ConstantWidth = pipewidth × scale; for
        /// example, pipewidth 0.5 at scale 2 gives 1.0. Every fitting's plane block reference gets
        /// the same uniform scale on x, y and z. The display is refreshed once, after all entities
        /// are updated.
        /// </summary>
        private void OnPlaneScaleChanged()
        {
            double planeScale = InsertFrame.GetScale();
            double ConstantWidth = Pipes.dwgPipes.pipewidth * planeScale;
            // One scale object is built and assigned to every fitting block, so all three axes
            // always carry the same factor.
            MxDrawScale3d newscale = new MxDrawScale3dClass() { sx = planeScale, sy = planeScale, sz = planeScale };
            foreach(Pipe pipe in Pipes.dwgPipes.pipes)
            {
                foreach(var v in pipe.horizonal)
                {
                    MxDrawPolyline pLine = dwgview.ObjectIdToObject(v.id) as MxDrawPolyline;
                    // Ids that do not resolve to a polyline are skipped, and their width is left
                    // as it was.
                    if (pLine != null)
                    {
                        pLine.ConstantWidth = ConstantWidth;
                    }
                }
                foreach (var node in pipe.nodes)
                {
                    foreach (var fit in node.fittings)
                    {
                        MxDrawBlockReference blockRef = dwgview.ObjectIdToObject(fit.plane.id) as MxDrawBlockReference;
                        blockRef.ScaleFactors = newscale;
                    }
                }
            }
            dwgview.UpdateDisplay();
        }

        private void bbiSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The scale is read before the dialog opens so it can be compared afterwards.
            // OnPlaneScaleChanged runs only when OK is pressed and the scale has changed by more
            // than 1e-6.
            double planeScale = InsertFrame.GetScale();
            FormSettings pSetting = new FormSettings(dwgview);
            pSetting.Owner = this;
            if (System.Windows.Forms.DialogResult.OK == pSetting.ShowDialog())
            {
                if(!MathX.IsEqual(planeScale, InsertFrame.GetScale(), 1e-6))
                {
                    this.OnPlaneScaleChanged();
                }
                // The autosave timer is stopped after every OK. It restarts only when autoSave is
                // on, with the step converted from minutes to milliseconds: a step of 5 gives 5 ×
                // 1000 × 60 = 300000 ms. The (int) cast drops any fractional part of the step
                // before multiplying. Cancel leaves the timer untouched.
                timerAutoSave.Stop();
                if (Public.GlobalManager.Instance.autoSave)
                {
                    timerAutoSave.Interval = ((int)Public.GlobalManager.Instance.autoSaveStep) * 1000*60;
                    timerAutoSave.Start();
                }
            }
        }

        private void bbiReloadTemplate_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.ReloadTemplate]);
        }

        private void bbiSettings3D_ItemClick(object sender, ItemClickEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("功能开发中，敬请期待。");
        }

        private void bbiSettingsZD_ItemClick(object sender, ItemClickEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("功能开发中，敬请期待。");
        }

        private void bbiAddNode_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Ignores the click while the node rename panel is visible, so AddNode is not sent
            // again.
            if (this.pNodeRename.Visible) return;
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.AddNode]);
        }

        private void bbiAddNodeBat_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.AddNodeBat]);
        }

        private void bbiMoveNode_ItemClick(object sender, ItemClickEventArgs e)
        {
           dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.MoveNodeLocation]);
        }

        private void bbiDelNode_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.DeleteNode]);
        }

        private void bbiCreatePos_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.AddFitting]);
        }

        private void bbiInsertPos_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.InsertFitting]);
        }

        private void bbiDelPos_ItemClick(object sender, ItemClickEventArgs e)
        {
           dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.DeleteFitting]);
        }

        private void bbiMoveAttachment_ItemClick(object sender, ItemClickEventArgs e)
        {
          dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.MoveFitting]);
        }

        private void bbiDelAttachment_ItemClick(object sender, ItemClickEventArgs e)
        {
           dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.DeleteAttachment]);
        }

        private void bbiFlipFitting_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Ignores the click while the flip option panel is visible, so FlipFitting is not sent
            // again.
            if (this.pFlipOption.Visible) return;
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.FlipFitting]);
        }

        private void bbiCopyAttachment_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.CopyFitting]);
        }

        private void bbiPipeData_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.FittingData]);        
        }

        private void bbiWholePipeData_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.PipeData]);
        }

        /// <summary>
        /// The dwgViewZD handlers from here on send the same CommandId values as their plan
        /// counterparts (AddNode, DeleteNode, MoveFitting, DeleteAttachment, CopyFitting). Only the
        /// view that receives the command differs.
        /// </summary>
        private void bbiAddNodeZD_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.AddNode]);
        }

        private void bbiDelNodeZD_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.DeleteNode]);
        }

        private void bbiAddJKZJ_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.AddJKZJ]);
        }

        private void bbiAddCheckRoom_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.AddCheckRoom]);
        }

        private void bbiMoveCheckRoom_ItemClick(object sender, ItemClickEventArgs e)
        {
           dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.MoveCheckRoom]);
        }

        private void bbiDelCheckRoom_ItemClick(object sender, ItemClickEventArgs e)
        {
           dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.DelCheckRoom]);
        }

        private void bbiMoveAttachmentZD_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.MoveFitting]);
        }

        private void bbiDelAttachmentZD_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.DeleteAttachment]);
        }

        private void bbiCopyAttachmentZD_ItemClick(object sender, ItemClickEventArgs e)
        {
           dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.CopyFitting]);
        }

        private void bbiAddLable_ItemClick(object sender, ItemClickEventArgs e)
        {
           dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.AddLabelZD]);
        }

        private void bbiCollision_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.Collision]);
        }

        private void bbiHDMEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute(StaticDefines.UserCommands[CommandId.HDMEdit]);
        }

        private void bbiPrintPM_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Sends the literal "plot" string instead of an entry from StaticDefines.UserCommands.
            // bbiPrintZD does the same on dwgViewZD.
            dwgview.SendStringToExecute("plot");
        }

        private void bbiPrintZD_ItemClick(object sender, ItemClickEventArgs e)
        {
            dwgViewZD.SendStringToExecute("plot");
        }

        private void bbiHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The manual PDF is expected in the application's startup folder. On Unix the path is
            // wrapped in quotes and passed to xdg-open, so a path with spaces reaches it as one
            // argument. Elsewhere Process.Start is given the file path, and the system's
            // associated program opens it.
            string manual = System.IO.Path.Combine(Application.StartupPath, "用户使用手册.pdf");
            //Mono下由桌面的默认程序打开
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + manual + "\"");
            else
                Process.Start(manual);
        }

        private void bbiAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shows the about box modally, blocking the main form until it is closed.
            FormAbout fa = new FormAbout();
            fa.ShowDialog();
        }

        /// <summary>
        /// Returns the largest pipe name when each name is read as an integer; for example, names
        /// "3", "12" and "7" give 12. The result starts at 0, so an empty pipe list or only
        /// non-positive names return 0. Convert.ToInt32 treats a null name as 0 and throws
        /// FormatException on a name that is not an integer, which ends the scan.
        /// </summary>
        public int GetMaxPipeNumber()
        {
            int ret = 0;
            foreach(var v in Pipes.dwgPipes.pipes)
            {
                int na = System.Convert.ToInt32(v.name);
                if(na>ret)
                {
                    ret = na;
                }
            }
            return ret;
        }
    }
}
