/*
 * Connects the two drawing controls to the program's commands. RegistCustomCommands registers
 * every entry of StaticDefines.UserCommands on both controls under the same integer id. Each
 * control's ImplementCommandEvent handler then casts that id to CommandId and calls the matching
 * tool object or form method, so an id such as CI_AddNode does different work depending on which
 * control raised it. The plan handler also collects pipes changed by cross-pipe commands and
 * regenerates their existing ZD drawings after its switch. The mouse handler sends right-button
 * release and left double-click on INSERT entities to the dimension editors.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using MxDrawXLib;
using Public;
using Login;

namespace RaldaVel
{
    /// <summary>
    /// 命令注册与分派：按钮发出的命令经 ImplementCommandEvent 到达这里，再交给完成工作的方法
    /// </summary>
    public partial class FormMain : RibbonForm
    {
        //计算服务地址(以"/"结尾)，取自程序配置 appSettings 的 httpUrl
        public static string httpUrl = ConfigurationManager.AppSettings["httpUrl"] ?? "http://127.0.0.1:8089/";

        //当前登录用户信息，未登录时 islogin 为 false、token 为空
        public static Result userprofile = new Result();

        /// <summary>
        /// Each name/id pair is registered on the plan control and on the ZD control alike, which
        /// is why both dispatchers below switch on the same CommandId values.
        /// </summary>
        private void RegistCustomCommands()
        {
            foreach (var cmd in StaticDefines.UserCommands)
            {
                dwgview.RegistUserCustomCommand(cmd.Value, (int)cmd.Key);
                dwgViewZD.RegistUserCustomCommand(cmd.Value, (int)cmd.Key);
            }
        }

        /** @brief   平面图命令分派. */
        private void dwgview_ImplementCommandEvent(object sender, AxMxDrawXLib._DMxDrawXEvents_ImplementCommandEventEvent e)
        {
            // Makes this control current before any tool runs, so the MxDraw calls made by the
            // called methods act on the plan control and not on the ZD control.
            dwgview.MakeCurrentOcx();
            // Only DrawCrossPipeManual and EditCrossPipe fill this list, through ref. For every
            // other command it stays empty and the regeneration loop after the switch does
            // nothing.
            List<Pipe> crossedPipes = new List<Pipe>();
            // An id with no case here does nothing in the plan view.
            switch ((CommandId)e.iCommandId)
            {
                case CommandId.CI_DrawMainPipe: pInfo.Show(); DrawMainPipe(); break;
                case CommandId.CI_DrawMainPipeUndo: DrawMainPipeUndo(); break;
                // Tool objects are created anew for each command and work on the single shared
                // model Pipes.dwgPipes, so no instance state carries over from one command to the
                // next.
                case CommandId.CI_DrawParaSubPipe: new ToolParaSubPipeCreate(Pipes.dwgPipes, dwgview).Run(); break;
                case CommandId.CI_DelPipe: new PipeDelete(dwgview).DeletePipe(); break;
                case CommandId.CI_ImportPipe: new PipeImport(dwgview).Import(); break;
                case CommandId.CI_PipeWidth: new ToolPipeWidth(Pipes.dwgPipes, dwgview).Run(); break;
                case CommandId.CI_ModifyPipeData: new PipeDataEditing(dwgview).ModifyPipeData(); break;
                case CommandId.CI_WholePipeData: ModifyWholePipe(); break;
                case CommandId.CI_BrowsePipeInfo: BrowsePipeInfo(); break;

                case CommandId.CI_AddNode: new Node2DEditing(dwgview).InsertNode(); break;
                case CommandId.CI_AddNodeBat: new Node2DEditing(dwgview).InsertBatchNodes(); break;
                case CommandId.CI_MoveNode: new Node2DEditing(dwgview).MoveNode(); break;
                case CommandId.CI_DelNode: new Node2DEditing(dwgview).DeleteNode(); break;
                case CommandId.CI_AddNodeTag: new NodeTag(dwgview).CreateNodeTag(); break;
                case CommandId.CI_DelNodeTag: new NodeTag(dwgview).DeleteNodeTag(); break;
                case CommandId.CI_CreatePile: new Pile2DEditing(dwgview).CreatePile(); break;
                case CommandId.CI_InsertPile: new Pile2DEditing(dwgview).InsertPile(); break;
                case CommandId.CI_DelPile: new Pile2DEditing(dwgview).DeletePile(); break;

                case CommandId.CI_AddAttachment: new Fitting2DEditing(dwgview).AddFitting(); break;
                case CommandId.CI_MoveFitting: new Fitting2DEditing(dwgview).MoveFitting(); break;
                case CommandId.CI_DelFitting: new Fitting2DEditing(dwgview).DeleteFitting(); break;
                case CommandId.CI_FlipFitting: new Fitting2DEditing(dwgview).FlipFitting_200529(); break;
                case CommandId.CI_CopyFitting: new Fitting2DEditing(dwgview).CopyFitting(); break;

                case CommandId.CI_DrawCrossPipe: DrawCrossPipe(); break;
                case CommandId.CI_DrawCurCrossPipe: DrawCurCrossPipe(); break;
                case CommandId.CI_DrawCrossPipeManual: DrawCrossPipeManual(ref crossedPipes); break;
                case CommandId.CI_EditCrossPipe: EditCrossPipe(ref crossedPipes); break;
                case CommandId.CI_DelCrossPipe: new CrossPipeDelete(dwgview).DeleteCrossPipe(); break;

                case CommandId.CI_InsertFrame: DrawFrame(); break;
                case CommandId.CI_DeleteFrame: new ToolDeleteDimEntity(Pipes.dwgPipes, dwgview).DelSelFrames(); break;
                case CommandId.CI_CreateLayoutPM: CreateLayoutPM(); break;
                // Frame-based dimension commands first let the user pick frames with
                // InsertFrame.SelectFrames, then pass the returned id list to the tool.
                case CommandId.CI_NodeDim: new ToolPipeNodeDim(Pipes.dwgPipes, dwgview).Dim(InsertFrame.SelectFrames(Pipes.dwgPipes, dwgview)); break;
                case CommandId.CI_NodeDimEdit: new ToolPipeNodeDim(Pipes.dwgPipes, dwgview).Edit(); break;
                case CommandId.CI_MileageDim: new ToolPipePileDim(Pipes.dwgPipes, dwgview).Dim(InsertFrame.SelectFrames(Pipes.dwgPipes, dwgview)); break;
                case CommandId.CI_MileageEdit: ToolPipePileDim.Edit(Pipes.dwgPipes, dwgview); break;
                case CommandId.CI_CrossPipeDim: new ToolCrossPipeDim(Pipes.dwgPipes, dwgview).Run(InsertFrame.SelectFrames(Pipes.dwgPipes, dwgview)); break;
                case CommandId.CI_CuttingSymbleDim: new ToolCuttingSymbleDim(Pipes.dwgPipes, dwgview, true).Run(InsertFrame.SelectFrames(Pipes.dwgPipes, dwgview)); break;
                case CommandId.CI_GHDim: new ToolFlowDirectionDim(Pipes.dwgPipes, dwgview).Run(InsertFrame.SelectFrames(Pipes.dwgPipes, dwgview)); break;
                case CommandId.CI_CreateDim: //一键标注：依次生成节点、桩号、交叉管线、剖面号、供回水标注
                    // Frames are picked once and the same list goes to all five tools. When no
                    // frame is picked, none of them runs.
                    List<ObjectId> frames = InsertFrame.SelectFrames(Pipes.dwgPipes, dwgview);
                    if (frames.Count == 0) break;
                    new ToolPipeNodeDim(Pipes.dwgPipes, dwgview).Dim(frames);
                    new ToolPipePileDim(Pipes.dwgPipes, dwgview).Dim(frames);
                    new ToolCrossPipeDim(Pipes.dwgPipes, dwgview).Run(frames);
                    new ToolCuttingSymbleDim(Pipes.dwgPipes, dwgview, true).Run(frames);
                    new ToolFlowDirectionDim(Pipes.dwgPipes, dwgview).Run(frames);
                    break;
                case CommandId.CI_DeleteDim: new ToolDeleteDimEntity(Pipes.dwgPipes, dwgview).Run(); break;
                case CommandId.CI_PipeDimMove: new ToolDeleteDimEntity(Pipes.dwgPipes, dwgview).Move(); break;
                case CommandId.CI_NorthPointer: new ToolNorthPointer(Pipes.dwgPipes, dwgview).Run(); break;
                case CommandId.CI_AddLablePM: new ToolAddLabelPM(Pipes.dwgPipes, dwgview).Run(); break;
                case CommandId.CI_BreakPipeByFitting: new PipeBreak(dwgview).BreakPipes(); break;
                case CommandId.CI_RecoverBreakedPipe: new PipeBreak(dwgview).RecoverPipes(); break;
                case CommandId.CI_ExportExcel: DoExportExcel(); break;
                case CommandId.CI_ExportPipeJson: DoExportPipeJson(); break;
                case CommandId.ExportPipeToJson: ExportPipeToJson(); break;
                // The template is a file in the blk subfolder of the program's startup folder.
                case CommandId.CI_ReloadTemplate: new ToolReloadTemplate(Pipes.dwgPipes, dwgview).Run(Application.StartupPath + @"\blk\模板.dwg"); break;

                // There is no break here: CI_CreateZD falls through and runs the same
                // SelectPipeToCreateZD as CI_CreateLayoutZD.
                case CommandId.CI_CreateZD: //生成纵断按钮发出 CreateLayoutZD
                case CommandId.CI_CreateLayoutZD: SelectPipeToCreateZD(); break;
                case CommandId.CI_ReloadZD: ReloadZD(); break;
                case CommandId.ResetZWResult: ResetZD(); break;
                case CommandId.CI_EditGroundZD: EditCurrentGround(); break;
                case CommandId.CI_EditPlanningGroundline: EditPlanningGroundline(); break;

                case CommandId.CI_CreatePlunge: CreatePlunge(); break;
                case CommandId.CI_CreateLandform: CreateLandformNew(); break;
                case CommandId.CI_FilterLevels: new ElevationOperator().CleanUpElevationPoints(); break;
                case CommandId.CI_CreateRoad3D: PickRoadLine(); break;
                // Both 3D commands use ToolMainPipe3d and draw into the view3d control instead of
                // the plan view.
                case CommandId.CI_MainPipe3D: new ToolMainPipe3d(Pipes.dwgPipes, dwgview).Run(view3d); break;
                case CommandId.CI_OtherPipe3D: new ToolMainPipe3d(Pipes.dwgPipes, dwgview).Run_OtherPipe3D(view3d); break;

                case CommandId.CI_ZMCal: ZMCalInfo.Show(); break;
                case CommandId.CI_GGCal: GGCalInfo.Show(); break;

                //示例命令
                case (CommandId)1111: DynInsertBlock(); break;
                case (CommandId)1112: SelectGet(); break;
                case (CommandId)1113: UnModeDialog(); break;
                case (CommandId)1114: GetEntity(); break;
            }
            //交叉管线改动后，重生成已有纵断
            foreach (Pipe pipe in crossedPipes.Distinct().Where(p => Pipes.dwgPipes.pipe2ZD.ContainsKey(p)))
            {
                // Only pipes that already have an entry in pipe2ZD are redrawn, and Distinct
                // redraws each of them once. A crossed pipe without a ZD drawing gets none created
                // here.
                CreateZD(pipe);
            }
        }

        /** @brief   纵断图命令分派. */
        private void dwgViewZD_ImplementCommandEvent(object sender, AxMxDrawXLib._DMxDrawXEvents_ImplementCommandEventEvent e)
        {
            // Same role as in the plan dispatcher: later MxDraw calls act on the ZD control. Ids
            // shared with the plan view, such as the node, fitting, break and CI_CreateLayoutZD
            // commands, map here to ZD-specific methods.
            dwgViewZD.MakeCurrentOcx();
            switch ((CommandId)e.iCommandId)
            {
                case CommandId.CI_EditZD: EditZDUnModule(); break;
                case CommandId.CI_GradientNeat: GradientNeatZD(); break;
                case CommandId.CI_AddNode: AddNodeZD(); break;
                case CommandId.CI_DelNode: DelNodeZD(); break;
                case CommandId.CI_AddNodeZJ: AddNodeZJ(); break;
                case CommandId.CI_AddCheckRoom: AddCheckRoom(); break;
                case CommandId.CI_MoveCheckRoom: MoveCheckRoom(); break;
                case CommandId.CI_DelCheckRoom: DeleteCheckRoom(); break;
                case CommandId.CI_AddAttachment: AddAttachmentZD(); break;
                case CommandId.CI_MoveFitting: MoveAttachmentZD(); break;
                case CommandId.CI_CopyFitting: CopyAttachmentZD(); break;
                case CommandId.CI_DelFitting: DelAttachmentZD(); break;
                case CommandId.CI_BreakPipeByFitting:
                    // Breaks the pipes in every ZD drawing held in pipe2ZD, not only in the one on
                    // screen.
                    foreach (ZDDrawing zd in Pipes.dwgPipes.pipe2ZD.Values) zd.BreakPipe();
                    break;
                case CommandId.CI_AddLabelZD: AddLabelZD(); break;
                case CommandId.CI_Collision: CollisionCheck(); break;
                case CommandId.CI_CreateLayoutZD: CreateLayoutZD(); break;
                case CommandId.CI_CreateLayoutHD: CreateLayoutHD(); break;
                case CommandId.CI_EditSectionHD: EditSectionHD(); break;
            }
        }

        /// <summary>
        /// Only event types 3 and 4 are handled. Every other mouse event passes through with lRet
        /// untouched.
        /// </summary>
        private void dwgview_MouseEvent(object sender, AxMxDrawXLib._DMxDrawXEvents_MouseEventEvent e)
        {
            if (e.lType == 3)        //鼠标右键抬起
            {
                DoPMRightButtonClick(e);
            }
            else if (e.lType == 4)     //左键双击：剖面号、桩号标注的编辑
            {
                // Asks the control whether a command is active. While one is running, unless it is
                // intellisel, the double-click is left to that command.
                MxDrawResbuf rb = (MxDrawResbuf)dwgview.Call("Mx_IsRuningCommand", "");
                if (rb.AtString(0) == "Ok" && rb.AtString(1) != "intellisel")
                {
                    return;
                }
                MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                MxDrawResbuf filter = new MxDrawResbufClass();
                // Restricts the selection to INSERT entities, so only block references near the
                // cursor are considered.
                filter.AddStringEx("INSERT", 5020);

                // Half-width of the search square in drawing units: the control's pick-box size is
                // converted from screen to document units and doubled. For example, a pick box
                // that converts to 0.5 units gives xypos 1 and a square 2 units wide centred on
                // the click.
                double xypos = dwgview.ViewLongToDocCoord(dwgview.GetCursorPickRect()) * 2;

                MxDrawPoints rectPoint = new MxDrawPointsClass();
                rectPoint.Add(e.dX - xypos, e.dY - xypos, 0);
                rectPoint.Add(e.dX + xypos, e.dY - xypos, 0);
                rectPoint.Add(e.dX + xypos, e.dY + xypos, 0);
                rectPoint.Add(e.dX - xypos, e.dY + xypos, 0);
                // A crossing selection takes any INSERT that touches the square, not only those
                // lying wholly inside it.
                ss.SelectByPolygon(MCAD_McSelect.mcSelectionSetCrossingPolygon, rectPoint, filter);
                if (ss.Count <= 0)
                    return;
                // This is set only after something was found, so a double-click on empty space
                // keeps the control's default behaviour.
                e.lRet = 1;      //阻止原子系统左键双击操作
                // Only the first selected entity is tried. The cutting-symbol editor is asked
                // first, and the pile-dimension editor runs only when it returns false.
                if (!ToolCuttingSymbleDim.DoubleClicked(ss.Item(0), Pipes.dwgPipes, dwgview))
                {
                    ToolPipePileDim.DoubleClicked(ss.Item(0), Pipes.dwgPipes, dwgview);
                }
                // Clears the selection that the double-click search left behind.
                dwgview.ClearCurrentSelect();
            }
        }
    }
}
