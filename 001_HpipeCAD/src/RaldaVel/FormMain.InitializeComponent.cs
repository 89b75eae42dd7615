/*
 * Builds the main window's ribbon commands, two drawing views and 3D viewport, and wires their
 * handlers.
 */
using DevExpress.XtraBars;
using System;
using System.Windows.Forms;


namespace RaldaVel
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
/// <summary>
/// Layout stays suspended until every control is configured, then resumes once.
/// </summary>
private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RaldaVel.FormMain));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
			devDept.Eyeshot.CancelToolBarButton cancelToolBarButton1 = new devDept.Eyeshot.CancelToolBarButton("Cancel", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true, true);
			devDept.Eyeshot.ProgressBar progressBar1 = new devDept.Eyeshot.ProgressBar(devDept.Eyeshot.ProgressBar.styleType.Circular, 0, "Idle", System.Drawing.Color.Black, System.Drawing.Color.Transparent, System.Drawing.Color.Green, 1D, true, cancelToolBarButton1, false, 0.1D, true);
			devDept.Graphics.BackgroundSettings backgroundSettings1 = new devDept.Graphics.BackgroundSettings(devDept.Graphics.backgroundStyleType.LinearGradient, System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245))))), System.Drawing.Color.DodgerBlue, System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(163)))), ((int)(((byte)(210))))), 0.75D, null, devDept.Graphics.colorThemeType.Auto, 0.33D);
			devDept.Eyeshot.Camera camera1 = new devDept.Eyeshot.Camera(new devDept.Geometry.Point3D(0D, 0D, 45D), 380D, new devDept.Geometry.Quaternion(0.018434349666532526D, 0.03953259043497208D, 0.4222160228000619D, 0.9054451828447543D), devDept.Graphics.projectionType.Perspective, 40D, 0.9961124566052727D, false, 0.001D);
			devDept.Eyeshot.HomeToolBarButton homeToolBarButton1 = new devDept.Eyeshot.HomeToolBarButton("Home", devDept.Eyeshot.ToolBarButton.styleType.PushButton, true, true);
			devDept.Eyeshot.MagnifyingGlassToolBarButton magnifyingGlassToolBarButton1 = new devDept.Eyeshot.MagnifyingGlassToolBarButton("Magnifying Glass", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true, true);
			devDept.Eyeshot.ZoomWindowToolBarButton zoomWindowToolBarButton1 = new devDept.Eyeshot.ZoomWindowToolBarButton("Zoom Window", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true, true);
			devDept.Eyeshot.ZoomToolBarButton zoomToolBarButton1 = new devDept.Eyeshot.ZoomToolBarButton("Zoom", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true, true);
			devDept.Eyeshot.PanToolBarButton panToolBarButton1 = new devDept.Eyeshot.PanToolBarButton("Pan", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true, true);
			devDept.Eyeshot.RotateToolBarButton rotateToolBarButton1 = new devDept.Eyeshot.RotateToolBarButton("Rotate", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true, true);
			devDept.Eyeshot.ZoomFitToolBarButton zoomFitToolBarButton1 = new devDept.Eyeshot.ZoomFitToolBarButton("Zoom Fit", devDept.Eyeshot.ToolBarButton.styleType.PushButton, true, true);
			devDept.Eyeshot.ToolBar toolBar1 = new devDept.Eyeshot.ToolBar(devDept.Eyeshot.ToolBar.positionType.HorizontalTopCenter, true, new devDept.Eyeshot.ToolBarButton[] {
            homeToolBarButton1,
            magnifyingGlassToolBarButton1,
            zoomWindowToolBarButton1,
            zoomToolBarButton1,
            panToolBarButton1,
            rotateToolBarButton1,
            zoomFitToolBarButton1});
			devDept.Eyeshot.Grid grid1 = new devDept.Eyeshot.Grid(new devDept.Geometry.Point3D(-100D, -100D, 0D), new devDept.Geometry.Point3D(100D, 100D, 0D), 10D, new devDept.Geometry.Plane(new devDept.Geometry.Point3D(0D, 0D, 0D), new devDept.Geometry.Vector3D(0D, 0D, 1D)), System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128))))), System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))), System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0))))), false, true, false, false, 10, 100, 10, System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90))))), System.Drawing.Color.Transparent, false, System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255))))));
			devDept.Eyeshot.RotateSettings rotateSettings1 = new devDept.Eyeshot.RotateSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.None), 10D, true, 1D, devDept.Eyeshot.rotationType.Trackball, devDept.Eyeshot.rotationCenterType.CursorLocation, new devDept.Geometry.Point3D(0D, 0D, 0D), false);
			devDept.Eyeshot.ZoomSettings zoomSettings1 = new devDept.Eyeshot.ZoomSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.Shift), 25, true, devDept.Eyeshot.zoomStyleType.AtCursorLocation, false, 1D, System.Drawing.Color.Empty, devDept.Eyeshot.Camera.perspectiveFitType.Accurate, false, 10, true);
			devDept.Eyeshot.PanSettings panSettings1 = new devDept.Eyeshot.PanSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.Control), 25, true);
			devDept.Eyeshot.NavigationSettings navigationSettings1 = new devDept.Eyeshot.NavigationSettings(devDept.Eyeshot.Camera.navigationType.Examine, new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Left, devDept.Eyeshot.modifierKeys.None), new devDept.Geometry.Point3D(-1000D, -1000D, -1000D), new devDept.Geometry.Point3D(1000D, 1000D, 1000D), 8D, 50D, 50D);
			devDept.Eyeshot.Viewport.SavedViewsManager savedViewsManager1 = new devDept.Eyeshot.Viewport.SavedViewsManager(8);
			devDept.Eyeshot.Viewport viewport1 = new devDept.Eyeshot.Viewport(new System.Drawing.Point(0, 0), new System.Drawing.Size(922, 256), backgroundSettings1, camera1, new devDept.Eyeshot.ToolBar[] {
            toolBar1}, devDept.Eyeshot.displayType.Rendered, true, false, false, false, new devDept.Eyeshot.Grid[] {
            grid1}, false, rotateSettings1, zoomSettings1, panSettings1, navigationSettings1, savedViewsManager1, devDept.Eyeshot.viewType.Trimetric);
			devDept.Eyeshot.CoordinateSystemIcon coordinateSystemIcon1 = new devDept.Eyeshot.CoordinateSystemIcon(System.Drawing.Color.Black, System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80))))), System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80))))), System.Drawing.Color.OrangeRed, "Origin", "X", "Y", "Z", true, devDept.Eyeshot.coordinateSystemPositionType.BottomLeft, 37, false);
			devDept.Eyeshot.OriginSymbol originSymbol1 = new devDept.Eyeshot.OriginSymbol(10, devDept.Eyeshot.originSymbolStyleType.Ball, System.Drawing.Color.Black, System.Drawing.Color.Red, System.Drawing.Color.Green, System.Drawing.Color.Blue, "Origin", "X", "Y", "Z", true, null, false);
			devDept.Eyeshot.ViewCubeIcon viewCubeIcon1 = new devDept.Eyeshot.ViewCubeIcon(devDept.Eyeshot.coordinateSystemPositionType.TopRight, true, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(20)))), ((int)(((byte)(147))))), true, "FRONT", "BACK", "LEFT", "RIGHT", "TOP", "BOTTOM", System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77))))), System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77))))), System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77))))), System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77))))), System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77))))), System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77))))), 'S', 'N', 'W', 'E', true, System.Drawing.Color.White, System.Drawing.Color.Black, 120, true, true, null, null, null, null, null, null, false);
			this.rpHelp = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgHelp = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiHelp = new DevExpress.XtraBars.BarButtonItem();
			this.bbiAbout = new DevExpress.XtraBars.BarButtonItem();
			this.bbiResetZD = new DevExpress.XtraBars.BarButtonItem();
			this.rp2DZongDuan = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgZDSet = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiSettingsZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCreateZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiZDDwgClear = new DevExpress.XtraBars.BarButtonItem();
			this.rpgZDDesign = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiEditZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiMoveNodeZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiGradientNeat = new DevExpress.XtraBars.BarButtonItem();
			this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiAddNodeZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDelNodeZD = new DevExpress.XtraBars.BarButtonItem();
			this.rpgCheckRoom = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiAddCheckRoom = new DevExpress.XtraBars.BarButtonItem();
			this.bbiMoveCheckRoom = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDelCheckRoom = new DevExpress.XtraBars.BarButtonItem();
			this.rpgAttachmentZD = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiAddAttachmentZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiMoveAttachmentZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCopyAttachmentZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDelAttachmentZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiAddJKZJ = new DevExpress.XtraBars.BarButtonItem();
			this.rpgLayoutZD = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiCollision = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCutPipeByAttachmentZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCreateLayoutZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiAddLable = new DevExpress.XtraBars.BarButtonItem();
			this.rpgPapers = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiSaveZD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPrintZD = new DevExpress.XtraBars.BarButtonItem();
			this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bciShowPMView = new DevExpress.XtraBars.BarCheckItem();
			this.bciShowZDView = new DevExpress.XtraBars.BarCheckItem();
			this.bciShow3DView = new DevExpress.XtraBars.BarCheckItem();
			this.bciPmZdPar = new DevExpress.XtraBars.BarCheckItem();
			this.bciPmZdHori = new DevExpress.XtraBars.BarCheckItem();
			this.bbiPlanningGroundlineEdit = new DevExpress.XtraBars.BarButtonItem();
			this.bbiEditGroundLineZD = new DevExpress.XtraBars.BarButtonItem();
			this.rp2DPingMian = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgMainPipe = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiDrawMainPipe = new DevExpress.XtraBars.BarButtonItem();
			this.bbiImportPipe = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDrawCrossSub = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDrawParaSubPipe = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDeletePipePM = new DevExpress.XtraBars.BarButtonItem();
			this.bbiBrowsePipe = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPipeWidth = new DevExpress.XtraBars.BarButtonItem();
			this.rpgPipeEdit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiPipeData = new DevExpress.XtraBars.BarButtonItem();
			this.bbiWholePipeData = new DevExpress.XtraBars.BarButtonItem();
			this.bbiBrowsePipeInfo = new DevExpress.XtraBars.BarButtonItem();
			this.节点 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiAddNode = new DevExpress.XtraBars.BarButtonItem();
			this.bbiMoveNode = new DevExpress.XtraBars.BarButtonItem();
			this.bbiAddNodeBat = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDelNode = new DevExpress.XtraBars.BarButtonItem();
			this.rpgAttachment = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiAddAttachment = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCopyAttachment = new DevExpress.XtraBars.BarButtonItem();
			this.bbiFlipFitting = new DevExpress.XtraBars.BarButtonItem();
			this.bbiMoveAttachment = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDelAttachment = new DevExpress.XtraBars.BarButtonItem();
			this.rpgOtherPipe = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiDrawCrossPipe = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDrawCrossPipeManual = new DevExpress.XtraBars.BarButtonItem();
			this.bbiEditCrossPipePM = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDeleteCrossPipePM = new DevExpress.XtraBars.BarButtonItem();
			this.rpgPile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiCreatePos = new DevExpress.XtraBars.BarButtonItem();
			this.bbiInsertPos = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDelPos = new DevExpress.XtraBars.BarButtonItem();
			this.标识 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiAddNodeTag = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDelNodeTag = new DevExpress.XtraBars.BarButtonItem();
			this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiExportPipeJson = new DevExpress.XtraBars.BarButtonItem();
			this.bbiExportExcel = new DevExpress.XtraBars.BarButtonItem();
			this.rpgPMLayout = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiLayFrame = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDelFrame = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCreateLayoutPM = new DevExpress.XtraBars.BarButtonItem();
			this.rpgPingMianDim = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiPMDim = new DevExpress.XtraBars.BarButtonItem();
			this.bbiNodeDim = new DevExpress.XtraBars.BarButtonItem();
			this.bbiMileageDim = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCrossPipeDim = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCuttingSymbleDim = new DevExpress.XtraBars.BarButtonItem();
			this.bbiGHDim = new DevExpress.XtraBars.BarButtonItem();
			this.bbiNorthPointer = new DevExpress.XtraBars.BarButtonItem();
			this.bbiAddLablePM = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDeleteDimPM = new DevExpress.XtraBars.BarButtonItem();
			this.rpgReplaceLayout = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiMileageEdit = new DevExpress.XtraBars.BarButtonItem();
			this.bbiNodeDimEdit = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPQAndGHSMove = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCutPipeByAttachment = new DevExpress.XtraBars.BarButtonItem();
			this.bbiRecoverBreakPipe = new DevExpress.XtraBars.BarButtonItem();
			this.rpgPrint = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiPrintPM = new DevExpress.XtraBars.BarButtonItem();
			this.bbiEditRoutePM = new DevExpress.XtraBars.BarButtonItem();
			this.rpProj = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiNewProj = new DevExpress.XtraBars.BarButtonItem();
			this.bbiOpenProj = new DevExpress.XtraBars.BarButtonItem();
			this.bbiSave = new DevExpress.XtraBars.BarButtonItem();
			this.bbiSaveAsProj = new DevExpress.XtraBars.BarButtonItem();
			this.rpgSet = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.bbiSettings = new DevExpress.XtraBars.BarButtonItem();
			this.bbiReloadTemplate = new DevExpress.XtraBars.BarButtonItem();
			this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.bbiHDMEdit = new DevExpress.XtraBars.BarButtonItem();
			this.bbiSettings3D = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPlunge = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCreateLandform = new DevExpress.XtraBars.BarButtonItem();
			this.bbiMainPipe3D = new DevExpress.XtraBars.BarButtonItem();
			this.bbiOtherPipe3D = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCreateLayoutHD = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCreateRoad3D = new DevExpress.XtraBars.BarButtonItem();
			this.bciShowModelPM = new DevExpress.XtraBars.BarCheckItem();
			this.bciShowCommandPM = new DevExpress.XtraBars.BarCheckItem();
			this.bciShowStatusBarPM = new DevExpress.XtraBars.BarCheckItem();
			this.bciShowModelZD = new DevExpress.XtraBars.BarCheckItem();
			this.bciShowCommandZD = new DevExpress.XtraBars.BarCheckItem();
			this.bciShowStatusBarZD = new DevExpress.XtraBars.BarCheckItem();
			this.bciShowToolBarPM = new DevExpress.XtraBars.BarCheckItem();
			this.bbiJigBlock = new DevExpress.XtraBars.BarButtonItem();
			this.bbiFilterSelect = new DevExpress.XtraBars.BarButtonItem();
			this.bbiUnModeDialog = new DevExpress.XtraBars.BarButtonItem();
			this.bbiUserRegist = new DevExpress.XtraBars.BarButtonItem();
			this.bbiUserLogIn = new DevExpress.XtraBars.BarButtonItem();
			this.bbiUserTryAndBuy = new DevExpress.XtraBars.BarButtonItem();
			this.bbiGetEntity = new DevExpress.XtraBars.BarButtonItem();
			this.bbiTestViewPort = new DevExpress.XtraBars.BarButtonItem();
			this.bbiNewPaperSpace = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCustomEntity = new DevExpress.XtraBars.BarButtonItem();
			this.bbiSaveHD = new DevExpress.XtraBars.BarButtonItem();
			this.bciShowToolBarZD = new DevExpress.XtraBars.BarCheckItem();
			this.bbiExportPipeToJson = new DevExpress.XtraBars.BarButtonItem();
			this.barPipeCal = new DevExpress.XtraBars.BarButtonItem();
			this.bsiVersion = new DevExpress.XtraBars.BarStaticItem();
			this.bbiCalZM = new DevExpress.XtraBars.BarButtonItem();
			this.bbiFilterLevels = new DevExpress.XtraBars.BarButtonItem();
			this.barPipe3DMsg = new DevExpress.XtraBars.BarButtonItem();
			this.bbiResetPwd = new DevExpress.XtraBars.BarButtonItem();
			this.bbiUserPwdEdit = new DevExpress.XtraBars.BarButtonItem();
			this.bbiZMToolBox = new DevExpress.XtraBars.BarButtonItem();
			this.bbiZMSynergetics = new DevExpress.XtraBars.BarButtonItem();
			this.rpUser = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgUser = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rp3D = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpg3DSet = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpg3DLandform = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpg3DEditGround = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.管线 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpPMDim = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rp2DHengDuan = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgHDM = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpgLayoutHD = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpFormSettings = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgFormSetting = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpgDwgViewPMSetting = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpgDwgViewZDSetting = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpCalculate = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpgZMToolBox = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpSamples = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgSamples = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupDesignPhase = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupStrucGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.splitContainerVert = new System.Windows.Forms.SplitContainer();
			this.dwgview = new AxMxDrawXLib.AxMxDrawX();
			this.view3d = new devDept.Eyeshot.Model();
			this.btnCloseZD = new System.Windows.Forms.Button();
			this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
			this.tabbedMdiManager = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.splitContainerHori = new System.Windows.Forms.SplitContainer();
			this.dwgViewZD = new AxMxDrawXLib.AxMxDrawX();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timerAutoSave = new System.Windows.Forms.Timer(this.components);
			this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ttMsg = new System.Windows.Forms.ToolTip(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerVert)).BeginInit();
			this.splitContainerVert.Panel1.SuspendLayout();
			this.splitContainerVert.Panel2.SuspendLayout();
			this.splitContainerVert.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dwgview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.view3d)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedMdiManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerHori)).BeginInit();
			this.splitContainerHori.Panel1.SuspendLayout();
			this.splitContainerHori.Panel2.SuspendLayout();
			this.splitContainerHori.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dwgViewZD)).BeginInit();
			this.SuspendLayout();
			// rpHelp
			this.rpHelp.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgHelp});
			this.rpHelp.Name = "rpHelp";
			this.rpHelp.Text = "帮助";
			// rpgHelp
			this.rpgHelp.ItemLinks.Add(this.bbiHelp);
			this.rpgHelp.ItemLinks.Add(this.bbiAbout);
			this.rpgHelp.Name = "rpgHelp";
			this.rpgHelp.Text = "帮助";
			// bbiHelp
			this.bbiHelp.Caption = "帮助";
			this.bbiHelp.Id = 9;
			this.bbiHelp.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.帮助002;
			this.bbiHelp.Name = "bbiHelp";
			this.bbiHelp.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.bbiHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiHelp_ItemClick);
			// bbiAbout
			this.bbiAbout.Caption = "关于";
			this.bbiAbout.Id = 10;
			this.bbiAbout.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.关于002;
			this.bbiAbout.Name = "bbiAbout";
			this.bbiAbout.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			this.bbiAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAbout_ItemClick);
			// bbiResetZD
			this.bbiResetZD.Caption = "清空纵断数据";
			this.bbiResetZD.Id = 202;
			this.bbiResetZD.Name = "bbiResetZD";
			this.bbiResetZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiResetZD_ItemClick);
			// rp2DZongDuan
			this.rp2DZongDuan.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgZDSet,
            this.rpgZDDesign,
            this.ribbonPageGroup8,
            this.rpgCheckRoom,
            this.rpgAttachmentZD,
            this.rpgLayoutZD,
            this.rpgPapers,
            this.ribbonPageGroup4});
			this.rp2DZongDuan.Name = "rp2DZongDuan";
			this.rp2DZongDuan.Text = "纵断面";
			// rpgZDSet
			this.rpgZDSet.AllowMinimize = false;
			this.rpgZDSet.AllowTextClipping = false;
			this.rpgZDSet.ItemLinks.Add(this.bbiSettingsZD);
			this.rpgZDSet.ItemLinks.Add(this.bbiCreateZD);
			this.rpgZDSet.ItemLinks.Add(this.bbiZDDwgClear);
			this.rpgZDSet.Name = "rpgZDSet";
			this.rpgZDSet.Text = "管线设计";
			// bbiSettingsZD
			this.bbiSettingsZD.Caption = "设置";
			this.bbiSettingsZD.Id = 140;
			this.bbiSettingsZD.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSettingsZD.ImageOptions.Image")));
			this.bbiSettingsZD.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSettingsZD.ImageOptions.LargeImage")));
			this.bbiSettingsZD.Name = "bbiSettingsZD";
			this.bbiSettingsZD.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiSettingsZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSettingsZD_ItemClick);
			// bbiCreateZD
			this.bbiCreateZD.Caption = "生成纵断";
			this.bbiCreateZD.Id = 124;
			this.bbiCreateZD.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.生成纵断3002;
			this.bbiCreateZD.Name = "bbiCreateZD";
			this.bbiCreateZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCreateZD_ItemClick);
			// bbiZDDwgClear
			this.bbiZDDwgClear.Caption = "重载纵断";
			this.bbiZDDwgClear.Id = 173;
			this.bbiZDDwgClear.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiZDDwgClear.ImageOptions.Image")));
			this.bbiZDDwgClear.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiZDDwgClear.ImageOptions.LargeImage")));
			this.bbiZDDwgClear.Name = "bbiZDDwgClear";
			this.bbiZDDwgClear.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiZDDwgClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiZDDwgClear_ItemClick);
			// rpgZDDesign
			this.rpgZDDesign.ItemLinks.Add(this.bbiEditZD);
			this.rpgZDDesign.ItemLinks.Add(this.bbiMoveNodeZD);
			this.rpgZDDesign.ItemLinks.Add(this.bbiGradientNeat, true);
			this.rpgZDDesign.Name = "rpgZDDesign";
			this.rpgZDDesign.Text = "管线编辑";
			// bbiEditZD
			this.bbiEditZD.Caption = "管段数据";
			this.bbiEditZD.Id = 144;
			this.bbiEditZD.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.纵断管道数据002;
			this.bbiEditZD.Name = "bbiEditZD";
			this.bbiEditZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEditZD_ItemClick);
			// bbiMoveNodeZD
			this.bbiMoveNodeZD.Caption = "移动节点";
			this.bbiMoveNodeZD.Enabled = false;
			this.bbiMoveNodeZD.Id = 126;
			this.bbiMoveNodeZD.Name = "bbiMoveNodeZD";
			this.bbiMoveNodeZD.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// bbiGradientNeat
			this.bbiGradientNeat.Caption = "坡度圆整";
			this.bbiGradientNeat.Id = 172;
			this.bbiGradientNeat.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.坡度圆整20021;
			this.bbiGradientNeat.Name = "bbiGradientNeat";
			this.bbiGradientNeat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiGradientNeat_ItemClick);
			// ribbonPageGroup8
			this.ribbonPageGroup8.ItemLinks.Add(this.bbiAddNodeZD);
			this.ribbonPageGroup8.ItemLinks.Add(this.bbiDelNodeZD);
			this.ribbonPageGroup8.Name = "ribbonPageGroup8";
			this.ribbonPageGroup8.Text = "节点编辑";
			// bbiAddNodeZD
			this.bbiAddNodeZD.Caption = "增加";
			this.bbiAddNodeZD.Id = 125;
			this.bbiAddNodeZD.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.增加节点0021;
			this.bbiAddNodeZD.Name = "bbiAddNodeZD";
			this.bbiAddNodeZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddNodeZD_ItemClick);
			// bbiDelNodeZD
			this.bbiDelNodeZD.Caption = "删除";
			this.bbiDelNodeZD.Id = 127;
			this.bbiDelNodeZD.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.删除节点002;
			this.bbiDelNodeZD.Name = "bbiDelNodeZD";
			this.bbiDelNodeZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelNodeZD_ItemClick);
			// rpgCheckRoom
			this.rpgCheckRoom.AllowMinimize = false;
			this.rpgCheckRoom.AllowTextClipping = false;
			this.rpgCheckRoom.ItemLinks.Add(this.bbiAddCheckRoom);
			this.rpgCheckRoom.ItemLinks.Add(this.bbiMoveCheckRoom);
			this.rpgCheckRoom.ItemLinks.Add(this.bbiDelCheckRoom);
			this.rpgCheckRoom.Name = "rpgCheckRoom";
			this.rpgCheckRoom.Text = "检查室";
			// bbiAddCheckRoom
			this.bbiAddCheckRoom.Caption = "增加";
			this.bbiAddCheckRoom.Id = 149;
			this.bbiAddCheckRoom.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.增加检查室2002;
			this.bbiAddCheckRoom.Name = "bbiAddCheckRoom";
			this.bbiAddCheckRoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddCheckRoom_ItemClick);
			// bbiMoveCheckRoom
			this.bbiMoveCheckRoom.Caption = "编辑";
			this.bbiMoveCheckRoom.Id = 150;
			this.bbiMoveCheckRoom.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiMoveCheckRoom.ImageOptions.Image")));
			this.bbiMoveCheckRoom.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.编辑检查室3002;
			this.bbiMoveCheckRoom.Name = "bbiMoveCheckRoom";
			this.bbiMoveCheckRoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMoveCheckRoom_ItemClick);
			// bbiDelCheckRoom
			this.bbiDelCheckRoom.Caption = "删除";
			this.bbiDelCheckRoom.Id = 151;
			this.bbiDelCheckRoom.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.删除检查室2002;
			this.bbiDelCheckRoom.Name = "bbiDelCheckRoom";
			this.bbiDelCheckRoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelCheckRoom_ItemClick);
			// rpgAttachmentZD
			this.rpgAttachmentZD.ItemLinks.Add(this.bbiAddAttachmentZD);
			this.rpgAttachmentZD.ItemLinks.Add(this.bbiMoveAttachmentZD, true);
			this.rpgAttachmentZD.ItemLinks.Add(this.bbiCopyAttachmentZD);
			this.rpgAttachmentZD.ItemLinks.Add(this.bbiDelAttachmentZD, true);
			this.rpgAttachmentZD.ItemLinks.Add(this.bbiAddJKZJ);
			this.rpgAttachmentZD.Name = "rpgAttachmentZD";
			this.rpgAttachmentZD.Text = "附件";
			// bbiAddAttachmentZD
			this.bbiAddAttachmentZD.Caption = "增加";
			this.bbiAddAttachmentZD.Id = 128;
			this.bbiAddAttachmentZD.ImageOptions.Image = global::RaldaVel.Properties.Resources.添加附件24X24;
			this.bbiAddAttachmentZD.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.添加附件20021;
			this.bbiAddAttachmentZD.Name = "bbiAddAttachmentZD";
			this.bbiAddAttachmentZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddAttachmentZD_ItemClick);
			// bbiMoveAttachmentZD
			this.bbiMoveAttachmentZD.Caption = "移动";
			this.bbiMoveAttachmentZD.Id = 129;
			this.bbiMoveAttachmentZD.ImageOptions.Image = global::RaldaVel.Properties.Resources.移动附件24X241;
			this.bbiMoveAttachmentZD.Name = "bbiMoveAttachmentZD";
			this.bbiMoveAttachmentZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMoveAttachmentZD_ItemClick);
			// bbiCopyAttachmentZD
			this.bbiCopyAttachmentZD.Caption = "复制";
			this.bbiCopyAttachmentZD.Id = 131;
			this.bbiCopyAttachmentZD.ImageOptions.Image = global::RaldaVel.Properties.Resources.复制附件24X24;
			this.bbiCopyAttachmentZD.Name = "bbiCopyAttachmentZD";
			this.bbiCopyAttachmentZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopyAttachmentZD_ItemClick);
			// bbiDelAttachmentZD
			this.bbiDelAttachmentZD.Caption = "删除";
			this.bbiDelAttachmentZD.Id = 130;
			this.bbiDelAttachmentZD.ImageOptions.Image = global::RaldaVel.Properties.Resources.删除附件24X241;
			this.bbiDelAttachmentZD.Name = "bbiDelAttachmentZD";
			this.bbiDelAttachmentZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelAttachmentZD_ItemClick);
			// bbiAddJKZJ
			this.bbiAddJKZJ.Caption = "架空支架";
			this.bbiAddJKZJ.Id = 199;
			this.bbiAddJKZJ.ImageOptions.Image = global::RaldaVel.Properties.Resources.架空支架2002;
			this.bbiAddJKZJ.Name = "bbiAddJKZJ";
			this.bbiAddJKZJ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddJKZJ_ItemClick);
			// rpgLayoutZD
			this.rpgLayoutZD.ItemLinks.Add(this.bbiCollision);
			this.rpgLayoutZD.ItemLinks.Add(this.bbiCutPipeByAttachmentZD);
			this.rpgLayoutZD.ItemLinks.Add(this.bbiCreateLayoutZD);
			this.rpgLayoutZD.ItemLinks.Add(this.bbiAddLable);
			this.rpgLayoutZD.Name = "rpgLayoutZD";
			this.rpgLayoutZD.Text = "整理出图";
			// bbiCollision
			this.bbiCollision.Caption = "碰撞检查";
			this.bbiCollision.Id = 133;
			this.bbiCollision.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.碰撞检查2002;
			this.bbiCollision.Name = "bbiCollision";
			this.bbiCollision.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCollision_ItemClick);
			// bbiCutPipeByAttachmentZD
			this.bbiCutPipeByAttachmentZD.Caption = "附件断线";
			this.bbiCutPipeByAttachmentZD.Id = 196;
			this.bbiCutPipeByAttachmentZD.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.附件断线20021;
			this.bbiCutPipeByAttachmentZD.Name = "bbiCutPipeByAttachmentZD";
			this.bbiCutPipeByAttachmentZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCutPipeByAttachmentZD_ItemClick);
			// bbiCreateLayoutZD
			this.bbiCreateLayoutZD.Caption = "自动分图";
			this.bbiCreateLayoutZD.Id = 134;
			this.bbiCreateLayoutZD.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.纵断自动分图2002;
			this.bbiCreateLayoutZD.Name = "bbiCreateLayoutZD";
			this.bbiCreateLayoutZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCreateLayoutZD_ItemClick);
			// bbiAddLable
			this.bbiAddLable.Caption = "图例";
			this.bbiAddLable.Id = 152;
			this.bbiAddLable.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.添加图例2002;
			this.bbiAddLable.Name = "bbiAddLable";
			this.bbiAddLable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddLable_ItemClick);
			// rpgPapers
			this.rpgPapers.ItemLinks.Add(this.bbiSaveZD);
			this.rpgPapers.ItemLinks.Add(this.bbiPrintZD);
			this.rpgPapers.Name = "rpgPapers";
			this.rpgPapers.Text = "图纸";
			this.rpgPapers.Visible = false;
			// bbiSaveZD
			this.bbiSaveZD.Caption = "保存";
			this.bbiSaveZD.Id = 187;
			this.bbiSaveZD.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.纵断导出002;
			this.bbiSaveZD.Name = "bbiSaveZD";
			this.bbiSaveZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSaveZD_ItemClick);
			// bbiPrintZD
			this.bbiPrintZD.Caption = "打印";
			this.bbiPrintZD.Id = 192;
			this.bbiPrintZD.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.打印0021;
			this.bbiPrintZD.Name = "bbiPrintZD";
			this.bbiPrintZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrintZD_ItemClick);
			// ribbonPageGroup4
			this.ribbonPageGroup4.ItemLinks.Add(this.bciShowPMView);
			this.ribbonPageGroup4.ItemLinks.Add(this.bciShowZDView);
			this.ribbonPageGroup4.ItemLinks.Add(this.bciShow3DView);
			this.ribbonPageGroup4.ItemLinks.Add(this.bciPmZdPar);
			this.ribbonPageGroup4.ItemLinks.Add(this.bciPmZdHori);
			this.ribbonPageGroup4.Name = "ribbonPageGroup4";
			this.ribbonPageGroup4.Text = "视图窗口";
			// bciShowPMView
			this.bciShowPMView.BindableChecked = true;
			this.bciShowPMView.Caption = "平面";
			this.bciShowPMView.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciShowPMView.Checked = true;
			this.bciShowPMView.Id = 175;
			this.bciShowPMView.Name = "bciShowPMView";
			this.bciShowPMView.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowPMView_CheckedChanged);
			// bciShowZDView
			this.bciShowZDView.Caption = "纵断";
			this.bciShowZDView.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciShowZDView.Id = 155;
			this.bciShowZDView.Name = "bciShowZDView";
			this.bciShowZDView.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.bciShowZDView.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowZDView_CheckedChanged);
			// bciShow3DView
			this.bciShow3DView.Caption = "3D";
			this.bciShow3DView.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciShow3DView.Id = 154;
			this.bciShow3DView.Name = "bciShow3DView";
			this.bciShow3DView.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.bciShow3DView.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShow3DView_CheckedChanged);
			// bciPmZdPar
			this.bciPmZdPar.Caption = "水平排布";
			this.bciPmZdPar.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciPmZdPar.Id = 195;
			this.bciPmZdPar.ImageOptions.Image = global::RaldaVel.Properties.Resources.平面纵断垂直排布24X24;
			this.bciPmZdPar.Name = "bciPmZdPar";
			this.bciPmZdPar.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciIsZDPar_CheckedChanged);
			// bciPmZdHori
			this.bciPmZdHori.BindableChecked = true;
			this.bciPmZdHori.Caption = "垂直排布";
			this.bciPmZdHori.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciPmZdHori.Checked = true;
			this.bciPmZdHori.Id = 191;
			this.bciPmZdHori.ImageOptions.Image = global::RaldaVel.Properties.Resources.平面纵断水平排布24X24;
			this.bciPmZdHori.Name = "bciPmZdHori";
			this.bciPmZdHori.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciIs3DHori_CheckedChanged);
			// bbiPlanningGroundlineEdit
			this.bbiPlanningGroundlineEdit.Caption = "设计高程";
			this.bbiPlanningGroundlineEdit.Id = 201;
			this.bbiPlanningGroundlineEdit.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.生成地面002;
			this.bbiPlanningGroundlineEdit.Name = "bbiPlanningGroundlineEdit";
			this.bbiPlanningGroundlineEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPlanningGroundlineEdit_ItemClick);
			// bbiEditGroundLineZD
			this.bbiEditGroundLineZD.Caption = "现状高程";
			this.bbiEditGroundLineZD.Id = 181;
			this.bbiEditGroundLineZD.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.编辑地面线3002;
			this.bbiEditGroundLineZD.Name = "bbiEditGroundLineZD";
			this.bbiEditGroundLineZD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEditGroundLineZD_ItemClick);
			// rp2DPingMian
			this.rp2DPingMian.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgMainPipe,
            this.rpgPipeEdit,
            this.节点,
            this.rpgAttachment,
            this.rpgOtherPipe,
            this.rpgPile,
            this.标识,
            this.ribbonPageGroup3});
			this.rp2DPingMian.Name = "rp2DPingMian";
			this.rp2DPingMian.Text = "平面绘制";
			// rpgMainPipe
			this.rpgMainPipe.ItemLinks.Add(this.bbiDrawMainPipe);
			this.rpgMainPipe.ItemLinks.Add(this.bbiImportPipe);
			this.rpgMainPipe.ItemLinks.Add(this.bbiDrawCrossSub, true);
			this.rpgMainPipe.ItemLinks.Add(this.bbiDrawParaSubPipe);
			this.rpgMainPipe.ItemLinks.Add(this.bbiDeletePipePM);
			this.rpgMainPipe.ItemLinks.Add(this.bbiBrowsePipe);
			this.rpgMainPipe.ItemLinks.Add(this.bbiPipeWidth);
			this.rpgMainPipe.Name = "rpgMainPipe";
			toolTipTitleItem1.Text = "管线设计";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "手工绘制管线\r\n数据导入生成管线\r\n删除管线";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.rpgMainPipe.SuperTip = superToolTip1;
			this.rpgMainPipe.Text = "主管线设计";
			// bbiDrawMainPipe
			this.bbiDrawMainPipe.Caption = "绘制";
			this.bbiDrawMainPipe.Id = 13;
			this.bbiDrawMainPipe.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.绘制管线2002;
			this.bbiDrawMainPipe.Name = "bbiDrawMainPipe";
			this.bbiDrawMainPipe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDrawMainPipe_ItemClick);
			// bbiImportPipe
			this.bbiImportPipe.Caption = "导入";
			this.bbiImportPipe.Id = 104;
			this.bbiImportPipe.ImageOptions.Image = global::RaldaVel.Properties.Resources.导入002;
			this.bbiImportPipe.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.导入002;
			this.bbiImportPipe.Name = "bbiImportPipe";
			this.bbiImportPipe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiImportPipe_ItemClick);
			// bbiDrawCrossSub
			this.bbiDrawCrossSub.Caption = "绘制分支";
			this.bbiDrawCrossSub.Id = 113;
			this.bbiDrawCrossSub.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.绘制分支2002;
			this.bbiDrawCrossSub.Name = "bbiDrawCrossSub";
			this.bbiDrawCrossSub.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDrawCrossSub_ItemClick);
			// bbiDrawParaSubPipe
			this.bbiDrawParaSubPipe.Caption = "平行分支";
			this.bbiDrawParaSubPipe.Id = 112;
			this.bbiDrawParaSubPipe.ImageOptions.Image = global::RaldaVel.Properties.Resources.绘制平行分支3002;
			this.bbiDrawParaSubPipe.Name = "bbiDrawParaSubPipe";
			this.bbiDrawParaSubPipe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDrawParaSubPipe_ItemClick);
			// bbiDeletePipePM
			this.bbiDeletePipePM.Caption = "删除";
			this.bbiDeletePipePM.Id = 182;
			this.bbiDeletePipePM.ImageOptions.Image = global::RaldaVel.Properties.Resources.删除管线24X24;
			this.bbiDeletePipePM.Name = "bbiDeletePipePM";
			this.bbiDeletePipePM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDeletePipePM_ItemClick);
			// bbiBrowsePipe
			this.bbiBrowsePipe.Caption = "清理管道数据";
			this.bbiBrowsePipe.Id = 203;
			this.bbiBrowsePipe.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiBrowsePipe.ImageOptions.Image")));
			this.bbiBrowsePipe.Name = "bbiBrowsePipe";
			this.bbiBrowsePipe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiBrowsePipe_ItemClick);
			// bbiPipeWidth
			this.bbiPipeWidth.Caption = "显示管沟";
			this.bbiPipeWidth.Id = 210;
			this.bbiPipeWidth.Name = "bbiPipeWidth";
			this.bbiPipeWidth.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiPipeWidth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPipeWidth_ItemClick);
			// rpgPipeEdit
			this.rpgPipeEdit.ItemLinks.Add(this.bbiPipeData);
			this.rpgPipeEdit.ItemLinks.Add(this.bbiWholePipeData);
			this.rpgPipeEdit.ItemLinks.Add(this.bbiBrowsePipeInfo);
			this.rpgPipeEdit.Name = "rpgPipeEdit";
			toolTipTitleItem2.Text = "管线编辑";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "编辑管线信息\r\n编辑管道信息\r\n显示标识\r\n删除标识\r\n增加节点\r\n批量增加节点\r\n移动节点\r\n删除节点";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem2);
			this.rpgPipeEdit.SuperTip = superToolTip2;
			this.rpgPipeEdit.Text = "管线编辑";
			// bbiPipeData
			this.bbiPipeData.Caption = "修改横剖面";
			this.bbiPipeData.Id = 111;
			this.bbiPipeData.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.管线信息0023;
			this.bbiPipeData.Name = "bbiPipeData";
			this.bbiPipeData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPipeData_ItemClick);
			// bbiWholePipeData
			this.bbiWholePipeData.Caption = "管线信息";
			this.bbiWholePipeData.Id = 198;
			this.bbiWholePipeData.ImageOptions.Image = global::RaldaVel.Properties.Resources.管道信息0021;
			this.bbiWholePipeData.Name = "bbiWholePipeData";
			this.bbiWholePipeData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiWholePipeData_ItemClick);
			// bbiBrowsePipeInfo
			this.bbiBrowsePipeInfo.Caption = "数据查看";
			this.bbiBrowsePipeInfo.Id = 204;
			this.bbiBrowsePipeInfo.ImageOptions.Image = global::RaldaVel.Properties.Resources.管道信息查看0021;
			this.bbiBrowsePipeInfo.Name = "bbiBrowsePipeInfo";
			this.bbiBrowsePipeInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiBrowsePipeInfo_ItemClick);
			// 节点
			this.节点.ItemLinks.Add(this.bbiAddNode);
			this.节点.ItemLinks.Add(this.bbiMoveNode);
			this.节点.ItemLinks.Add(this.bbiAddNodeBat, true);
			this.节点.ItemLinks.Add(this.bbiDelNode);
			this.节点.Name = "节点";
			this.节点.Text = "节点编辑";
			// bbiAddNode
			this.bbiAddNode.Caption = "添加";
			this.bbiAddNode.Id = 105;
			this.bbiAddNode.ImageOptions.Image = global::RaldaVel.Properties.Resources.增加节点24X24;
			this.bbiAddNode.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.增加节点0021;
			this.bbiAddNode.Name = "bbiAddNode";
			this.bbiAddNode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddNode_ItemClick);
			// bbiMoveNode
			this.bbiMoveNode.Caption = "移动";
			this.bbiMoveNode.Id = 106;
			this.bbiMoveNode.ImageOptions.Image = global::RaldaVel.Properties.Resources.移动节点24X24;
			this.bbiMoveNode.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.移动节点0022;
			this.bbiMoveNode.Name = "bbiMoveNode";
			this.bbiMoveNode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMoveNode_ItemClick);
			// bbiAddNodeBat
			this.bbiAddNodeBat.Caption = "批量加";
			this.bbiAddNodeBat.Id = 186;
			this.bbiAddNodeBat.ImageOptions.Image = global::RaldaVel.Properties.Resources.批量增加节点0021;
			this.bbiAddNodeBat.Name = "bbiAddNodeBat";
			this.bbiAddNodeBat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddNodeBat_ItemClick);
			// bbiDelNode
			this.bbiDelNode.Caption = "删除";
			this.bbiDelNode.Id = 107;
			this.bbiDelNode.ImageOptions.Image = global::RaldaVel.Properties.Resources.删除节点24X24;
			this.bbiDelNode.Name = "bbiDelNode";
			this.bbiDelNode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelNode_ItemClick);
			// rpgAttachment
			this.rpgAttachment.ItemLinks.Add(this.bbiAddAttachment);
			this.rpgAttachment.ItemLinks.Add(this.bbiCopyAttachment, true);
			this.rpgAttachment.ItemLinks.Add(this.bbiFlipFitting);
			this.rpgAttachment.ItemLinks.Add(this.bbiMoveAttachment, true);
			this.rpgAttachment.ItemLinks.Add(this.bbiDelAttachment);
			this.rpgAttachment.Name = "rpgAttachment";
			toolTipTitleItem3.Text = "附件";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "增加附件\r\n移动附件\r\n复制附件\r\n删除附件";
			superToolTip3.Items.Add(toolTipTitleItem3);
			superToolTip3.Items.Add(toolTipItem3);
			this.rpgAttachment.SuperTip = superToolTip3;
			this.rpgAttachment.Text = "附件";
			// bbiAddAttachment
			this.bbiAddAttachment.Caption = "添加";
			this.bbiAddAttachment.Hint = "添加附件";
			this.bbiAddAttachment.Id = 108;
			this.bbiAddAttachment.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.添加附件20021;
			this.bbiAddAttachment.Name = "bbiAddAttachment";
			this.bbiAddAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddAttachment_ItemClick);
			// bbiCopyAttachment
			this.bbiCopyAttachment.Caption = "复制";
			this.bbiCopyAttachment.Id = 110;
			this.bbiCopyAttachment.ImageOptions.Image = global::RaldaVel.Properties.Resources.复制附件24X241;
			this.bbiCopyAttachment.Name = "bbiCopyAttachment";
			this.bbiCopyAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopyAttachment_ItemClick);
			// bbiFlipFitting
			this.bbiFlipFitting.Caption = "翻转";
			this.bbiFlipFitting.Hint = "附件翻转";
			this.bbiFlipFitting.Id = 206;
			this.bbiFlipFitting.ImageOptions.Image = global::RaldaVel.Properties.Resources.翻转24X24;
			this.bbiFlipFitting.Name = "bbiFlipFitting";
			this.bbiFlipFitting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFlipFitting_ItemClick);
			// bbiMoveAttachment
			this.bbiMoveAttachment.Caption = "移动";
			this.bbiMoveAttachment.Id = 109;
			this.bbiMoveAttachment.ImageOptions.Image = global::RaldaVel.Properties.Resources.移动附件24X24;
			this.bbiMoveAttachment.Name = "bbiMoveAttachment";
			this.bbiMoveAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMoveAttachment_ItemClick);
			// bbiDelAttachment
			this.bbiDelAttachment.AccessibleDescription = "";
			this.bbiDelAttachment.Caption = "删除";
			this.bbiDelAttachment.Hint = "附件删除";
			this.bbiDelAttachment.Id = 132;
			this.bbiDelAttachment.ImageOptions.Image = global::RaldaVel.Properties.Resources.删除附件24X24;
			this.bbiDelAttachment.Name = "bbiDelAttachment";
			this.bbiDelAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelAttachment_ItemClick);
			// rpgOtherPipe
			this.rpgOtherPipe.ItemLinks.Add(this.bbiDrawCrossPipe);
			this.rpgOtherPipe.ItemLinks.Add(this.bbiDrawCrossPipeManual);
			this.rpgOtherPipe.ItemLinks.Add(this.bbiEditCrossPipePM, true);
			this.rpgOtherPipe.ItemLinks.Add(this.bbiDeleteCrossPipePM);
			this.rpgOtherPipe.Name = "rpgOtherPipe";
			toolTipTitleItem4.Text = "交叉管线";
			toolTipItem4.LeftIndent = 6;
			toolTipItem4.Text = "自动生成\r\n手工绘制\r\n编辑\r\n删除";
			superToolTip4.Items.Add(toolTipTitleItem4);
			superToolTip4.Items.Add(toolTipItem4);
			this.rpgOtherPipe.SuperTip = superToolTip4;
			this.rpgOtherPipe.Text = "交叉管线";
			// bbiDrawCrossPipe
			this.bbiDrawCrossPipe.Caption = "自动识别";
			this.bbiDrawCrossPipe.Id = 114;
			this.bbiDrawCrossPipe.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.自动识别002;
			this.bbiDrawCrossPipe.Name = "bbiDrawCrossPipe";
			this.bbiDrawCrossPipe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDrawCrossPipe_ItemClick);
			// bbiDrawCrossPipeManual
			this.bbiDrawCrossPipeManual.Caption = "手动绘制";
			this.bbiDrawCrossPipeManual.Id = 180;
			this.bbiDrawCrossPipeManual.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.交叉管线绘制2002;
			this.bbiDrawCrossPipeManual.Name = "bbiDrawCrossPipeManual";
			this.bbiDrawCrossPipeManual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDrawCrossPipeManual_ItemClick);
			// bbiEditCrossPipePM
			this.bbiEditCrossPipePM.Caption = "编辑";
			this.bbiEditCrossPipePM.Id = 197;
			this.bbiEditCrossPipePM.ImageOptions.Image = global::RaldaVel.Properties.Resources.编辑交叉管线24X24;
			this.bbiEditCrossPipePM.Name = "bbiEditCrossPipePM";
			this.bbiEditCrossPipePM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEditCrossPipePM_ItemClick);
			// bbiDeleteCrossPipePM
			this.bbiDeleteCrossPipePM.Caption = "删除";
			this.bbiDeleteCrossPipePM.Id = 183;
			this.bbiDeleteCrossPipePM.ImageOptions.Image = global::RaldaVel.Properties.Resources.删除交叉管线24X24;
			this.bbiDeleteCrossPipePM.Name = "bbiDeleteCrossPipePM";
			this.bbiDeleteCrossPipePM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDeleteCrossPipePM_ItemClick);
			// rpgPile
			this.rpgPile.ItemLinks.Add(this.bbiCreatePos);
			this.rpgPile.ItemLinks.Add(this.bbiInsertPos);
			this.rpgPile.ItemLinks.Add(this.bbiDelPos);
			this.rpgPile.Name = "rpgPile";
			toolTipTitleItem5.Text = "桩号";
			toolTipItem5.LeftIndent = 6;
			toolTipItem5.Text = "生成桩号\r\n插入桩号\r\n删除桩号";
			superToolTip5.Items.Add(toolTipTitleItem5);
			superToolTip5.Items.Add(toolTipItem5);
			this.rpgPile.SuperTip = superToolTip5;
			this.rpgPile.Text = "桩号";
			// bbiCreatePos
			this.bbiCreatePos.Caption = "生成";
			this.bbiCreatePos.Id = 146;
			this.bbiCreatePos.Name = "bbiCreatePos";
			this.bbiCreatePos.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiCreatePos.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCreatePos_ItemClick);
			// bbiInsertPos
			this.bbiInsertPos.Caption = "添加";
			this.bbiInsertPos.Id = 147;
			this.bbiInsertPos.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.添加桩号20021;
			this.bbiInsertPos.Name = "bbiInsertPos";
			this.bbiInsertPos.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiInsertPos_ItemClick);
			// bbiDelPos
			this.bbiDelPos.Caption = "删除";
			this.bbiDelPos.Id = 148;
			this.bbiDelPos.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.删除桩号002;
			this.bbiDelPos.Name = "bbiDelPos";
			this.bbiDelPos.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelPos_ItemClick);
			// 标识
			this.标识.ItemLinks.Add(this.bbiAddNodeTag);
			this.标识.ItemLinks.Add(this.bbiDelNodeTag);
			this.标识.Name = "标识";
			this.标识.Text = "标识";
			// bbiAddNodeTag
			this.bbiAddNodeTag.Caption = "显示";
			this.bbiAddNodeTag.Id = 177;
			this.bbiAddNodeTag.ImageOptions.Image = global::RaldaVel.Properties.Resources.显示标识24X24;
			this.bbiAddNodeTag.Name = "bbiAddNodeTag";
			this.bbiAddNodeTag.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddNodeTag_ItemClick);
			// bbiDelNodeTag
			this.bbiDelNodeTag.Caption = "隐藏";
			this.bbiDelNodeTag.Id = 178;
			this.bbiDelNodeTag.ImageOptions.Image = global::RaldaVel.Properties.Resources.隐藏标识24X24;
			this.bbiDelNodeTag.Name = "bbiDelNodeTag";
			this.bbiDelNodeTag.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelNodeTag_ItemClick);
			// ribbonPageGroup3
			this.ribbonPageGroup3.ItemLinks.Add(this.bciShowPMView);
			this.ribbonPageGroup3.ItemLinks.Add(this.bciShowZDView);
			this.ribbonPageGroup3.ItemLinks.Add(this.bciShow3DView);
			this.ribbonPageGroup3.ItemLinks.Add(this.bciPmZdPar);
			this.ribbonPageGroup3.ItemLinks.Add(this.bciPmZdHori);
			this.ribbonPageGroup3.Name = "ribbonPageGroup3";
			this.ribbonPageGroup3.Text = "视图窗口";
			// bbiExportPipeJson
			this.bbiExportPipeJson.Caption = "导出计算数据";
			this.bbiExportPipeJson.Id = 214;
			this.bbiExportPipeJson.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.导出计算数据32X32;
			this.bbiExportPipeJson.Name = "bbiExportPipeJson";
			this.bbiExportPipeJson.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiExportPipeJson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportPipeJson_ItemClick);
			// bbiExportExcel
			this.bbiExportExcel.Caption = "弯头数据";
			this.bbiExportExcel.Id = 215;
			this.bbiExportExcel.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.导出计算数据32X32;
			this.bbiExportExcel.Name = "bbiExportExcel";
			this.bbiExportExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportExcel_ItemClick);
			// rpgPMLayout
			this.rpgPMLayout.ItemLinks.Add(this.bbiLayFrame);
			this.rpgPMLayout.ItemLinks.Add(this.bbiDelFrame);
			this.rpgPMLayout.ItemLinks.Add(this.bbiCreateLayoutPM);
			this.rpgPMLayout.Name = "rpgPMLayout";
			toolTipTitleItem6.Text = "图纸";
			toolTipItem6.LeftIndent = 6;
			toolTipItem6.Text = "框选切图\r\n自动分图";
			superToolTip6.Items.Add(toolTipTitleItem6);
			superToolTip6.Items.Add(toolTipItem6);
			this.rpgPMLayout.SuperTip = superToolTip6;
			this.rpgPMLayout.Text = "图纸生成";
			// bbiLayFrame
			this.bbiLayFrame.Caption = "插入图框";
			this.bbiLayFrame.Id = 122;
			this.bbiLayFrame.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.框选切图2002;
			this.bbiLayFrame.Name = "bbiLayFrame";
			this.bbiLayFrame.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiLayFrame_ItemClick);
			// bbiDelFrame
			this.bbiDelFrame.Caption = "删除图框";
			this.bbiDelFrame.Id = 217;
			this.bbiDelFrame.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.删除图框32X32;
			this.bbiDelFrame.Name = "bbiDelFrame";
			this.bbiDelFrame.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelFrame_ItemClick);
			// bbiCreateLayoutPM
			this.bbiCreateLayoutPM.Caption = "生成布局";
			this.bbiCreateLayoutPM.Id = 123;
			this.bbiCreateLayoutPM.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.自动分图20022;
			this.bbiCreateLayoutPM.Name = "bbiCreateLayoutPM";
			this.bbiCreateLayoutPM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCreateLayoutPM_ItemClick);
			// rpgPingMianDim
			this.rpgPingMianDim.ItemLinks.Add(this.bbiPMDim);
			this.rpgPingMianDim.ItemLinks.Add(this.bbiNodeDim, true);
			this.rpgPingMianDim.ItemLinks.Add(this.bbiMileageDim);
			this.rpgPingMianDim.ItemLinks.Add(this.bbiCrossPipeDim);
			this.rpgPingMianDim.ItemLinks.Add(this.bbiCuttingSymbleDim);
			this.rpgPingMianDim.ItemLinks.Add(this.bbiGHDim);
			this.rpgPingMianDim.ItemLinks.Add(this.bbiNorthPointer, true);
			this.rpgPingMianDim.ItemLinks.Add(this.bbiAddLablePM, true);
			this.rpgPingMianDim.Name = "rpgPingMianDim";
			toolTipTitleItem7.Text = "标注";
			toolTipItem7.LeftIndent = 6;
			toolTipItem7.Text = "节点标注\r\n桩号标注\r\n交叉管线标注\r\n横剖面符号标注\r\n供回水标注\r\n删除标注";
			superToolTip7.Items.Add(toolTipTitleItem7);
			superToolTip7.Items.Add(toolTipItem7);
			this.rpgPingMianDim.SuperTip = superToolTip7;
			this.rpgPingMianDim.Text = "标注";
			// bbiPMDim
			this.bbiPMDim.Caption = "一键标注";
			this.bbiPMDim.Id = 208;
			this.bbiPMDim.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.一键标注32X32;
			this.bbiPMDim.Name = "bbiPMDim";
			this.bbiPMDim.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPMDim_ItemClick);
			// bbiNodeDim
			this.bbiNodeDim.Caption = "节点";
			this.bbiNodeDim.Id = 115;
			this.bbiNodeDim.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.节点标注20021;
			this.bbiNodeDim.Name = "bbiNodeDim";
			this.bbiNodeDim.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNodeDim_ItemClick);
			// bbiMileageDim
			this.bbiMileageDim.Caption = "桩号";
			this.bbiMileageDim.Id = 116;
			this.bbiMileageDim.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.桩号标注3002;
			this.bbiMileageDim.Name = "bbiMileageDim";
			this.bbiMileageDim.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMileageDim_ItemClick);
			// bbiCrossPipeDim
			this.bbiCrossPipeDim.Caption = "交叉管线";
			this.bbiCrossPipeDim.Id = 119;
			this.bbiCrossPipeDim.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.交叉管线标注2002;
			this.bbiCrossPipeDim.Name = "bbiCrossPipeDim";
			this.bbiCrossPipeDim.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCrossPipeDim_ItemClick);
			// bbiCuttingSymbleDim
			this.bbiCuttingSymbleDim.Caption = "剖面号";
			this.bbiCuttingSymbleDim.Id = 120;
			this.bbiCuttingSymbleDim.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.横剖面号标注002;
			this.bbiCuttingSymbleDim.Name = "bbiCuttingSymbleDim";
			this.bbiCuttingSymbleDim.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCuttingSymbleDim_ItemClick);
			// bbiGHDim
			this.bbiGHDim.Caption = "供回水";
			this.bbiGHDim.Id = 118;
			this.bbiGHDim.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.供回水标注2002;
			this.bbiGHDim.Name = "bbiGHDim";
			this.bbiGHDim.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiGHDim_ItemClick);
			// bbiNorthPointer
			this.bbiNorthPointer.Caption = "指北针";
			this.bbiNorthPointer.Id = 205;
			this.bbiNorthPointer.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.指北针002;
			this.bbiNorthPointer.Name = "bbiNorthPointer";
			this.bbiNorthPointer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNorthPointer_ItemClick);
			// bbiAddLablePM
			this.bbiAddLablePM.Caption = "图例";
			this.bbiAddLablePM.Id = 153;
			this.bbiAddLablePM.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddLablePM.ImageOptions.LargeImage")));
			this.bbiAddLablePM.Name = "bbiAddLablePM";
			this.bbiAddLablePM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddLablePM_ItemClick);
			// bbiDeleteDimPM
			this.bbiDeleteDimPM.Caption = "删除";
			this.bbiDeleteDimPM.Id = 184;
			this.bbiDeleteDimPM.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.删除标注002;
			this.bbiDeleteDimPM.Name = "bbiDeleteDimPM";
			this.bbiDeleteDimPM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDeleteDimPM_ItemClick);
			// rpgReplaceLayout
			this.rpgReplaceLayout.ItemLinks.Add(this.bbiMileageEdit);
			this.rpgReplaceLayout.ItemLinks.Add(this.bbiNodeDimEdit);
			this.rpgReplaceLayout.ItemLinks.Add(this.bbiPQAndGHSMove);
			this.rpgReplaceLayout.ItemLinks.Add(this.bbiDeleteDimPM);
			this.rpgReplaceLayout.ItemLinks.Add(this.bbiCutPipeByAttachment, true);
			this.rpgReplaceLayout.ItemLinks.Add(this.bbiRecoverBreakPipe);
			this.rpgReplaceLayout.Name = "rpgReplaceLayout";
			toolTipTitleItem8.Text = "图面整理";
			toolTipItem8.LeftIndent = 6;
			toolTipItem8.Text = "附件断线\r\n断线恢复\r\n添加图例\r\n桩号标注编辑\r\n节点标注编辑";
			superToolTip8.Items.Add(toolTipTitleItem8);
			superToolTip8.Items.Add(toolTipItem8);
			this.rpgReplaceLayout.SuperTip = superToolTip8;
			this.rpgReplaceLayout.Text = "图面整理";
			// bbiMileageEdit
			this.bbiMileageEdit.Caption = "移动桩号标注";
			this.bbiMileageEdit.Id = 117;
			this.bbiMileageEdit.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.移动桩号标注002;
			this.bbiMileageEdit.Name = "bbiMileageEdit";
			this.bbiMileageEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiMileageEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMileageEdit_ItemClick);
			// bbiNodeDimEdit
			this.bbiNodeDimEdit.Caption = "移动节点标注";
			this.bbiNodeDimEdit.Id = 194;
			this.bbiNodeDimEdit.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.移动节点标注002;
			this.bbiNodeDimEdit.Name = "bbiNodeDimEdit";
			this.bbiNodeDimEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiNodeDimEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNodeDimEdit_ItemClick);
			// bbiPQAndGHSMove
			this.bbiPQAndGHSMove.Caption = "移动标注";
			this.bbiPQAndGHSMove.Id = 200;
			this.bbiPQAndGHSMove.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.移动标注002;
			this.bbiPQAndGHSMove.Name = "bbiPQAndGHSMove";
			this.bbiPQAndGHSMove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPQAndGHSMove_ItemClick);
			// bbiCutPipeByAttachment
			this.bbiCutPipeByAttachment.Caption = "附件断线";
			this.bbiCutPipeByAttachment.Id = 185;
			this.bbiCutPipeByAttachment.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.附件断线2002;
			this.bbiCutPipeByAttachment.Name = "bbiCutPipeByAttachment";
			this.bbiCutPipeByAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCutPipeByAttachment_ItemClick);
			// bbiRecoverBreakPipe
			this.bbiRecoverBreakPipe.Caption = "断线恢复";
			this.bbiRecoverBreakPipe.Id = 190;
			this.bbiRecoverBreakPipe.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.断线恢复002;
			this.bbiRecoverBreakPipe.Name = "bbiRecoverBreakPipe";
			this.bbiRecoverBreakPipe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRecoverBreakPipe_ItemClick);
			// rpgPrint
			this.rpgPrint.ItemLinks.Add(this.bbiPrintPM);
			this.rpgPrint.ItemLinks.Add(this.bbiEditRoutePM);
			this.rpgPrint.Name = "rpgPrint";
			toolTipTitleItem9.Text = "打印";
			toolTipItem9.LeftIndent = 6;
			toolTipItem9.Text = "图纸打印";
			superToolTip9.Items.Add(toolTipTitleItem9);
			superToolTip9.Items.Add(toolTipItem9);
			this.rpgPrint.SuperTip = superToolTip9;
			this.rpgPrint.Text = "打印";
			this.rpgPrint.Visible = false;
			// bbiPrintPM
			this.bbiPrintPM.Caption = "打印";
			this.bbiPrintPM.Id = 193;
			this.bbiPrintPM.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.打印002;
			this.bbiPrintPM.Name = "bbiPrintPM";
			this.bbiPrintPM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrintPM_ItemClick);
			// bbiEditRoutePM
			this.bbiEditRoutePM.Caption = "路径编辑";
			this.bbiEditRoutePM.Enabled = false;
			this.bbiEditRoutePM.Id = 145;
			this.bbiEditRoutePM.Name = "bbiEditRoutePM";
			this.bbiEditRoutePM.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// rpProj
			this.rpProj.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgFile,
            this.rpgSet});
			this.rpProj.Name = "rpProj";
			this.rpProj.Text = "文件及设置";
			// rpgFile
			this.rpgFile.ItemLinks.Add(this.bbiNewProj);
			this.rpgFile.ItemLinks.Add(this.bbiOpenProj);
			this.rpgFile.ItemLinks.Add(this.bbiSave);
			this.rpgFile.ItemLinks.Add(this.bbiSaveAsProj);
			this.rpgFile.Name = "rpgFile";
			this.rpgFile.Text = "文件管理";
			// bbiNewProj
			this.bbiNewProj.Caption = "新建";
			this.bbiNewProj.Id = 1;
			this.bbiNewProj.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.新建002;
			this.bbiNewProj.Name = "bbiNewProj";
			this.bbiNewProj.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.bbiNewProj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewProj_ItemClick);
			// bbiOpenProj
			this.bbiOpenProj.Caption = "打开";
			this.bbiOpenProj.Id = 5;
			this.bbiOpenProj.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.打开002;
			this.bbiOpenProj.Name = "bbiOpenProj";
			this.bbiOpenProj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOpenProj_ItemClick);
			// bbiSave
			this.bbiSave.Caption = "保存";
			this.bbiSave.Id = 179;
			this.bbiSave.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.保存002;
			this.bbiSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control));
			this.bbiSave.Name = "bbiSave";
			this.bbiSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSave_ItemClick);
			// bbiSaveAsProj
			this.bbiSaveAsProj.Caption = "另存为";
			this.bbiSaveAsProj.Id = 6;
			this.bbiSaveAsProj.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.另存为0021;
			this.bbiSaveAsProj.Name = "bbiSaveAsProj";
			this.bbiSaveAsProj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSaveAsProj_ItemClick);
			// rpgSet
			this.rpgSet.ItemLinks.Add(this.bbiSettings);
			this.rpgSet.ItemLinks.Add(this.bbiReloadTemplate);
			this.rpgSet.Name = "rpgSet";
			this.rpgSet.Text = "设置";
			// bbiSettings
			this.bbiSettings.Caption = "基本设置";
			this.bbiSettings.Id = 53;
			this.bbiSettings.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.设置002;
			this.bbiSettings.Name = "bbiSettings";
			this.bbiSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSettings_ItemClick);
			// bbiReloadTemplate
			this.bbiReloadTemplate.Caption = "重载模板";
			this.bbiReloadTemplate.Id = 220;
			this.bbiReloadTemplate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiReloadTemplate.ImageOptions.Image")));
			this.bbiReloadTemplate.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiReloadTemplate.ImageOptions.LargeImage")));
			this.bbiReloadTemplate.Name = "bbiReloadTemplate";
			this.bbiReloadTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiReloadTemplate_ItemClick);
			// ribbonControl1
			this.ribbonControl1.ExpandCollapseItem.AllowDrawArrowInMenu = false;
			this.ribbonControl1.ExpandCollapseItem.Id = 0;
			this.ribbonControl1.ExpandCollapseItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
			this.ribbonControl1.ExpandCollapseItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
			this.ribbonControl1.ExpandCollapseItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.ribbonControl1.ExpandCollapseItem.ItemAppearance.Normal.Options.UseTextOptions = true;
			this.ribbonControl1.ExpandCollapseItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.ribbonControl1.ExpandCollapseItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
			this.ribbonControl1.ExpandCollapseItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.bbiNewProj,
            this.bbiOpenProj,
            this.bbiSaveAsProj,
            this.bbiHelp,
            this.bbiAbout,
            this.bbiSettings,
            this.bbiImportPipe,
            this.bbiAddNode,
            this.bbiMoveNode,
            this.bbiDelNode,
            this.bbiAddAttachment,
            this.bbiMoveAttachment,
            this.bbiCopyAttachment,
            this.bbiPipeData,
            this.bbiDrawParaSubPipe,
            this.bbiDrawCrossSub,
            this.bbiDrawCrossPipe,
            this.bbiNodeDim,
            this.bbiMileageDim,
            this.bbiMileageEdit,
            this.bbiGHDim,
            this.bbiCrossPipeDim,
            this.bbiCuttingSymbleDim,
            this.bbiHDMEdit,
            this.bbiLayFrame,
            this.bbiCreateLayoutPM,
            this.bbiCreateZD,
            this.bbiAddNodeZD,
            this.bbiMoveNodeZD,
            this.bbiDelNodeZD,
            this.bbiAddAttachmentZD,
            this.bbiMoveAttachmentZD,
            this.bbiDelAttachmentZD,
            this.bbiCopyAttachmentZD,
            this.bbiDelAttachment,
            this.bbiCollision,
            this.bbiCreateLayoutZD,
            this.bbiSettings3D,
            this.bbiPlunge,
            this.bbiCreateLandform,
            this.bbiMainPipe3D,
            this.bbiOtherPipe3D,
            this.bbiSettingsZD,
            this.bbiCreateLayoutHD,
            this.bbiCreateRoad3D,
            this.bbiEditZD,
            this.bbiEditRoutePM,
            this.bbiCreatePos,
            this.bbiInsertPos,
            this.bbiDelPos,
            this.bbiAddCheckRoom,
            this.bbiMoveCheckRoom,
            this.bbiDelCheckRoom,
            this.bbiAddLable,
            this.bbiAddLablePM,
            this.bciShow3DView,
            this.bciShowZDView,
            this.bciShowModelPM,
            this.bciShowCommandPM,
            this.bciShowStatusBarPM,
            this.bciShowModelZD,
            this.bciShowCommandZD,
            this.bciShowStatusBarZD,
            this.bciShowToolBarPM,
            this.bbiJigBlock,
            this.bbiFilterSelect,
            this.bbiUnModeDialog,
            this.bbiUserRegist,
            this.bbiUserLogIn,
            this.bbiUserTryAndBuy,
            this.bbiGetEntity,
            this.bbiTestViewPort,
            this.bbiGradientNeat,
            this.bbiZDDwgClear,
            this.bbiNewPaperSpace,
            this.bciShowPMView,
            this.bbiCustomEntity,
            this.bbiAddNodeTag,
            this.bbiDelNodeTag,
            this.bbiSave,
            this.bbiDrawCrossPipeManual,
            this.bbiEditGroundLineZD,
            this.bbiDeletePipePM,
            this.bbiDeleteCrossPipePM,
            this.bbiDeleteDimPM,
            this.bbiCutPipeByAttachment,
            this.bbiAddNodeBat,
            this.bbiSaveZD,
            this.bbiSaveHD,
            this.bciShowToolBarZD,
            this.bbiRecoverBreakPipe,
            this.bciPmZdHori,
            this.bbiPrintZD,
            this.bbiPrintPM,
            this.bbiNodeDimEdit,
            this.bciPmZdPar,
            this.bbiCutPipeByAttachmentZD,
            this.bbiEditCrossPipePM,
            this.bbiWholePipeData,
            this.bbiAddJKZJ,
            this.bbiPQAndGHSMove,
            this.bbiPlanningGroundlineEdit,
            this.bbiResetZD,
            this.bbiBrowsePipe,
            this.bbiBrowsePipeInfo,
            this.bbiDrawMainPipe,
            this.bbiNorthPointer,
            this.bbiFlipFitting,
            this.bbiExportPipeToJson,
            this.bbiPMDim,
            this.bbiPipeWidth,
            this.barPipeCal,
            this.bsiVersion,
            this.bbiCalZM,
            this.bbiExportPipeJson,
            this.bbiExportExcel,
            this.bbiFilterLevels,
            this.barPipe3DMsg,
            this.bbiDelFrame,
            this.bbiResetPwd,
            this.bbiUserPwdEdit,
            this.bbiReloadTemplate,
            this.bbiZMToolBox,
            this.bbiZMSynergetics});
			this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
			this.ribbonControl1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
			this.ribbonControl1.MaxItemId = 223;
			this.ribbonControl1.Name = "ribbonControl1";
			this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpUser,
            this.rpProj,
            this.rp3D,
            this.rp2DPingMian,
            this.rp2DZongDuan,
            this.rpPMDim,
            this.rp2DHengDuan,
            this.rpFormSettings,
            this.rpCalculate,
            this.rpHelp,
            this.rpSamples});
			this.ribbonControl1.QuickToolbarItemLinks.Add(this.bsiVersion);
			this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
			this.ribbonControl1.ShowToolbarCustomizeItem = false;
			this.ribbonControl1.Size = new System.Drawing.Size(1751, 184);
			this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
			// bbiHDMEdit
			this.bbiHDMEdit.Caption = "编辑";
			this.bbiHDMEdit.Id = 121;
			this.bbiHDMEdit.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.编辑横断面32X32;
			this.bbiHDMEdit.Name = "bbiHDMEdit";
			this.bbiHDMEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiHDMEdit_ItemClick);
			// bbiSettings3D
			this.bbiSettings3D.Caption = "设置";
			this.bbiSettings3D.Id = 135;
			this.bbiSettings3D.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSettings3D.ImageOptions.Image")));
			this.bbiSettings3D.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSettings3D.ImageOptions.LargeImage")));
			this.bbiSettings3D.Name = "bbiSettings3D";
			this.bbiSettings3D.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiSettings3D.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSettings3D_ItemClick);
			// bbiPlunge
			this.bbiPlunge.Caption = "加密高程点";
			this.bbiPlunge.Id = 136;
			this.bbiPlunge.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.增加高程点32X32;
			this.bbiPlunge.Name = "bbiPlunge";
			this.bbiPlunge.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPlunge_ItemClick);
			// bbiCreateLandform
			this.bbiCreateLandform.Caption = "现状地形";
			this.bbiCreateLandform.Id = 137;
			this.bbiCreateLandform.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.生成地形2002;
			this.bbiCreateLandform.Name = "bbiCreateLandform";
			this.bbiCreateLandform.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCreateLandform_ItemClick);
			// bbiMainPipe3D
			this.bbiMainPipe3D.Caption = "热力管线";
			this.bbiMainPipe3D.Id = 138;
			this.bbiMainPipe3D.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.生成热力管线002;
			this.bbiMainPipe3D.Name = "bbiMainPipe3D";
			this.bbiMainPipe3D.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMainPipe3D_ItemClick);
			// bbiOtherPipe3D
			this.bbiOtherPipe3D.Caption = "其他管线";
			this.bbiOtherPipe3D.Id = 139;
			this.bbiOtherPipe3D.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.生成其他管线2002;
			this.bbiOtherPipe3D.Name = "bbiOtherPipe3D";
			this.bbiOtherPipe3D.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiOtherPipe3D.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOtherPipe3D_ItemClick);
			// bbiCreateLayoutHD
			this.bbiCreateLayoutHD.Caption = "出图";
			this.bbiCreateLayoutHD.Id = 142;
			this.bbiCreateLayoutHD.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiCreateLayoutHD.ImageOptions.Image")));
			this.bbiCreateLayoutHD.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiCreateLayoutHD.ImageOptions.LargeImage")));
			this.bbiCreateLayoutHD.Name = "bbiCreateLayoutHD";
			this.bbiCreateLayoutHD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCreateLayoutHD_ItemClick);
			// bbiCreateRoad3D
			this.bbiCreateRoad3D.Caption = "设计道路";
			this.bbiCreateRoad3D.Id = 143;
			this.bbiCreateRoad3D.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.生成道路002;
			this.bbiCreateRoad3D.Name = "bbiCreateRoad3D";
			this.bbiCreateRoad3D.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiCreateRoad3D.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCreateRoad3D_ItemClick);
			// bciShowModelPM
			this.bciShowModelPM.Caption = "模型Tab";
			this.bciShowModelPM.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciShowModelPM.Id = 156;
			this.bciShowModelPM.Name = "bciShowModelPM";
			this.bciShowModelPM.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bciShowModelPM.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowModelPM_CheckedChanged);
			// bciShowCommandPM
			this.bciShowCommandPM.Caption = "命令行";
			this.bciShowCommandPM.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciShowCommandPM.Id = 158;
			this.bciShowCommandPM.Name = "bciShowCommandPM";
			this.bciShowCommandPM.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bciShowCommandPM.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowCommandPM_CheckedChanged);
			// bciShowStatusBarPM
			this.bciShowStatusBarPM.BindableChecked = true;
			this.bciShowStatusBarPM.Caption = "状态栏";
			this.bciShowStatusBarPM.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciShowStatusBarPM.Checked = true;
			this.bciShowStatusBarPM.Id = 159;
			this.bciShowStatusBarPM.Name = "bciShowStatusBarPM";
			this.bciShowStatusBarPM.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowStatusBarPM_CheckedChanged);
			// bciShowModelZD
			this.bciShowModelZD.Caption = "模型Tab";
			this.bciShowModelZD.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciShowModelZD.Id = 160;
			this.bciShowModelZD.Name = "bciShowModelZD";
			this.bciShowModelZD.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bciShowModelZD.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowModelZD_CheckedChanged);
			// bciShowCommandZD
			this.bciShowCommandZD.Caption = "命令行";
			this.bciShowCommandZD.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciShowCommandZD.Id = 161;
			this.bciShowCommandZD.Name = "bciShowCommandZD";
			this.bciShowCommandZD.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bciShowCommandZD.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowCommandZD_CheckedChanged);
			// bciShowStatusBarZD
			this.bciShowStatusBarZD.BindableChecked = true;
			this.bciShowStatusBarZD.Caption = "状态栏";
			this.bciShowStatusBarZD.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciShowStatusBarZD.Checked = true;
			this.bciShowStatusBarZD.Id = 162;
			this.bciShowStatusBarZD.Name = "bciShowStatusBarZD";
			this.bciShowStatusBarZD.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowStatusBarZD_CheckedChanged);
			// bciShowToolBarPM
			this.bciShowToolBarPM.Caption = "工具栏";
			this.bciShowToolBarPM.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciShowToolBarPM.Id = 163;
			this.bciShowToolBarPM.Name = "bciShowToolBarPM";
			this.bciShowToolBarPM.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowToolBarPM_CheckedChanged);
			// bbiJigBlock
			this.bbiJigBlock.Caption = "拖动插入块";
			this.bbiJigBlock.Id = 164;
			this.bbiJigBlock.Name = "bbiJigBlock";
			this.bbiJigBlock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiJigBlock_ItemClick);
			// bbiFilterSelect
			this.bbiFilterSelect.Caption = "过滤选择实体";
			this.bbiFilterSelect.Id = 165;
			this.bbiFilterSelect.Name = "bbiFilterSelect";
			this.bbiFilterSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFilterSelect_ItemClick);
			// bbiUnModeDialog
			this.bbiUnModeDialog.Caption = "非模对话框交互";
			this.bbiUnModeDialog.Id = 166;
			this.bbiUnModeDialog.Name = "bbiUnModeDialog";
			this.bbiUnModeDialog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiUnModeDialog_ItemClick);
			// bbiUserRegist
			this.bbiUserRegist.Caption = "用户注册";
			this.bbiUserRegist.Id = 167;
			this.bbiUserRegist.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.用户注册002;
			this.bbiUserRegist.Name = "bbiUserRegist";
			this.bbiUserRegist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiUserRegist_ItemClick);
			// bbiUserLogIn
			this.bbiUserLogIn.Caption = "用户登录";
			this.bbiUserLogIn.Id = 168;
			this.bbiUserLogIn.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.用户登录002;
			this.bbiUserLogIn.Name = "bbiUserLogIn";
			this.bbiUserLogIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiUserLogIn_ItemClick);
			// bbiUserTryAndBuy
			this.bbiUserTryAndBuy.Caption = "试用/购买";
			this.bbiUserTryAndBuy.Id = 169;
			this.bbiUserTryAndBuy.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiUserTryAndBuy.ImageOptions.Image")));
			this.bbiUserTryAndBuy.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiUserTryAndBuy.ImageOptions.LargeImage")));
			this.bbiUserTryAndBuy.Name = "bbiUserTryAndBuy";
			this.bbiUserTryAndBuy.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiUserTryAndBuy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiUserTryAndBuy_ItemClick);
			// bbiGetEntity
			this.bbiGetEntity.Caption = "循环选实体";
			this.bbiGetEntity.Id = 170;
			this.bbiGetEntity.Name = "bbiGetEntity";
			this.bbiGetEntity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiGetEntity_ItemClick);
			// bbiTestViewPort
			this.bbiTestViewPort.Caption = "自动生成视口";
			this.bbiTestViewPort.Id = 171;
			this.bbiTestViewPort.Name = "bbiTestViewPort";
			this.bbiTestViewPort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTestViewPort_ItemClick);
			// bbiNewPaperSpace
			this.bbiNewPaperSpace.Caption = "新建图纸空间并在图纸空间中绘图";
			this.bbiNewPaperSpace.Id = 174;
			this.bbiNewPaperSpace.Name = "bbiNewPaperSpace";
			this.bbiNewPaperSpace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewPaperSpace_ItemClick);
			// bbiCustomEntity
			this.bbiCustomEntity.Caption = "自定义实体测试";
			this.bbiCustomEntity.Id = 176;
			this.bbiCustomEntity.Name = "bbiCustomEntity";
			this.bbiCustomEntity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCustomEntity_ItemClick_1);
			// bbiSaveHD
			this.bbiSaveHD.Caption = "另存为";
			this.bbiSaveHD.Id = 188;
			this.bbiSaveHD.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSaveHD.ImageOptions.Image")));
			this.bbiSaveHD.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveHD.ImageOptions.LargeImage")));
			this.bbiSaveHD.Name = "bbiSaveHD";
			this.bbiSaveHD.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiSaveHD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSaveHD_ItemClick);
			// bciShowToolBarZD
			this.bciShowToolBarZD.Caption = "工具栏";
			this.bciShowToolBarZD.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.bciShowToolBarZD.Id = 189;
			this.bciShowToolBarZD.Name = "bciShowToolBarZD";
			this.bciShowToolBarZD.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowToolBarZD_CheckedChanged);
			// bbiExportPipeToJson
			this.bbiExportPipeToJson.Caption = "导出管道到json文件";
			this.bbiExportPipeToJson.Id = 207;
			this.bbiExportPipeToJson.Name = "bbiExportPipeToJson";
			this.bbiExportPipeToJson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportPipeToJson_ItemClick);
			// barPipeCal
			this.barPipeCal.Caption = "管沟架空";
			this.barPipeCal.Id = 211;
			this.barPipeCal.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.管沟架空0021;
			this.barPipeCal.Name = "barPipeCal";
			this.barPipeCal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barPipeCal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barPipeCal_ItemClick);
			// bsiVersion
			this.bsiVersion.Caption = "Version：1.0.24（2020-09-24测试版）";
			this.bsiVersion.Id = 212;
			this.bsiVersion.Name = "bsiVersion";
			this.bsiVersion.ShowImageInToolbar = false;
			this.bsiVersion.TextAlignment = System.Drawing.StringAlignment.Near;
			// bbiCalZM
			this.bbiCalZM.Caption = "直埋热水";
			this.bbiCalZM.Id = 213;
			this.bbiCalZM.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.直埋热水0021;
			this.bbiCalZM.Name = "bbiCalZM";
			this.bbiCalZM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCalZM_ItemClick);
			// bbiFilterLevels
			this.bbiFilterLevels.Caption = "过滤高程点";
			this.bbiFilterLevels.Id = 215;
			this.bbiFilterLevels.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.查找32X32;
			this.bbiFilterLevels.Name = "bbiFilterLevels";
			this.bbiFilterLevels.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFilterLevels_ItemClick);
			// barPipe3DMsg
			this.barPipe3DMsg.Caption = "查看管段信息";
			this.barPipe3DMsg.Id = 216;
			this.barPipe3DMsg.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.管道信息查看002;
			this.barPipe3DMsg.Name = "barPipe3DMsg";
			this.barPipe3DMsg.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barPipe3DMsg_ItemClick);
			// bbiResetPwd
			this.bbiResetPwd.Caption = "重置密码";
			this.bbiResetPwd.Id = 218;
			this.bbiResetPwd.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.用户登录002;
			this.bbiResetPwd.Name = "bbiResetPwd";
			this.bbiResetPwd.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiResetPwd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiResetPwd_ItemClick);
			// bbiUserPwdEdit
			this.bbiUserPwdEdit.Caption = "修改密码";
			this.bbiUserPwdEdit.Id = 219;
			this.bbiUserPwdEdit.ImageOptions.LargeImage = global::RaldaVel.Properties.Resources.用户登录002;
			this.bbiUserPwdEdit.Name = "bbiUserPwdEdit";
			this.bbiUserPwdEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiUserPwdEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiUserPwdEdit_ItemClick);
			// bbiZMToolBox
			this.bbiZMToolBox.Caption = "直埋热水";
			this.bbiZMToolBox.Id = 221;
			this.bbiZMToolBox.Name = "bbiZMToolBox";
			this.bbiZMToolBox.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiZMToolBox_ItemClick);
			// bbiZMSynergetics
			this.bbiZMSynergetics.Caption = "直埋热水";
			this.bbiZMSynergetics.Id = 222;
			this.bbiZMSynergetics.Name = "bbiZMSynergetics";
			this.bbiZMSynergetics.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiZMSynergetics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiZMSynergetics_ItemClick);
			// rpUser
			this.rpUser.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgUser});
			this.rpUser.Name = "rpUser";
			this.rpUser.Text = "用户管理";
			// rpgUser
			this.rpgUser.ItemLinks.Add(this.bbiUserRegist);
			this.rpgUser.ItemLinks.Add(this.bbiUserLogIn);
			this.rpgUser.ItemLinks.Add(this.bbiUserTryAndBuy);
			this.rpgUser.ItemLinks.Add(this.bbiResetPwd);
			this.rpgUser.ItemLinks.Add(this.bbiUserPwdEdit);
			this.rpgUser.Name = "rpgUser";
			this.rpgUser.Text = "用户管理";
			// rp3D
			this.rp3D.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg3DSet,
            this.rpg3DLandform,
            this.rpg3DEditGround,
            this.ribbonPageGroup9,
            this.管线,
            this.ribbonPageGroup2});
			this.rp3D.Name = "rp3D";
			this.rp3D.Text = "地形识别";
			// rpg3DSet
			this.rpg3DSet.ItemLinks.Add(this.bbiSettings3D);
			this.rpg3DSet.Name = "rpg3DSet";
			this.rpg3DSet.Text = "设置";
			this.rpg3DSet.Visible = false;
			// rpg3DLandform
			this.rpg3DLandform.ItemLinks.Add(this.bbiCreateLandform);
			this.rpg3DLandform.ItemLinks.Add(this.bbiCreateRoad3D);
			this.rpg3DLandform.Name = "rpg3DLandform";
			this.rpg3DLandform.Text = "生成地形";
			// rpg3DEditGround
			this.rpg3DEditGround.ItemLinks.Add(this.bbiPlunge);
			this.rpg3DEditGround.ItemLinks.Add(this.bbiFilterLevels);
			this.rpg3DEditGround.Name = "rpg3DEditGround";
			this.rpg3DEditGround.Text = "编辑地形";
			// ribbonPageGroup9
			this.ribbonPageGroup9.ItemLinks.Add(this.bbiEditGroundLineZD);
			this.ribbonPageGroup9.ItemLinks.Add(this.bbiPlanningGroundlineEdit);
			this.ribbonPageGroup9.Name = "ribbonPageGroup9";
			this.ribbonPageGroup9.Text = "编辑地面线";
			// 管线
			this.管线.ItemLinks.Add(this.bbiMainPipe3D);
			this.管线.ItemLinks.Add(this.bbiOtherPipe3D);
			this.管线.ItemLinks.Add(this.barPipe3DMsg);
			this.管线.Name = "管线";
			this.管线.Text = "三维管线";
			// ribbonPageGroup2
			this.ribbonPageGroup2.ItemLinks.Add(this.bciShowPMView);
			this.ribbonPageGroup2.ItemLinks.Add(this.bciShowZDView);
			this.ribbonPageGroup2.ItemLinks.Add(this.bciShow3DView);
			this.ribbonPageGroup2.ItemLinks.Add(this.bciPmZdPar);
			this.ribbonPageGroup2.ItemLinks.Add(this.bciPmZdHori);
			this.ribbonPageGroup2.Name = "ribbonPageGroup2";
			this.ribbonPageGroup2.Text = "视图窗口";
			// rpPMDim
			this.rpPMDim.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgPMLayout,
            this.rpgPingMianDim,
            this.ribbonPageGroup11,
            this.rpgReplaceLayout,
            this.rpgPrint,
            this.ribbonPageGroup6});
			this.rpPMDim.Name = "rpPMDim";
			this.rpPMDim.Text = "平面标注";
			// ribbonPageGroup11
			this.ribbonPageGroup11.ItemLinks.Add(this.bbiExportExcel);
			this.ribbonPageGroup11.Name = "ribbonPageGroup11";
			this.ribbonPageGroup11.Text = "导出数据";
			// ribbonPageGroup6
			this.ribbonPageGroup6.ItemLinks.Add(this.bciShowPMView);
			this.ribbonPageGroup6.ItemLinks.Add(this.bciShowZDView);
			this.ribbonPageGroup6.ItemLinks.Add(this.bciShow3DView);
			this.ribbonPageGroup6.ItemLinks.Add(this.bciPmZdPar);
			this.ribbonPageGroup6.ItemLinks.Add(this.bciPmZdHori);
			this.ribbonPageGroup6.Name = "ribbonPageGroup6";
			this.ribbonPageGroup6.Text = "视图窗口";
			// rp2DHengDuan
			this.rp2DHengDuan.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgHDM,
            this.rpgLayoutHD,
            this.ribbonPageGroup5});
			this.rp2DHengDuan.Name = "rp2DHengDuan";
			this.rp2DHengDuan.Text = "横剖面";
			// rpgHDM
			this.rpgHDM.ItemLinks.Add(this.bbiHDMEdit);
			this.rpgHDM.Name = "rpgHDM";
			this.rpgHDM.Text = "横断面设计";
			// rpgLayoutHD
			this.rpgLayoutHD.ItemLinks.Add(this.bbiCreateLayoutHD);
			this.rpgLayoutHD.ItemLinks.Add(this.bbiSaveHD);
			this.rpgLayoutHD.Name = "rpgLayoutHD";
			this.rpgLayoutHD.Text = "出图";
			this.rpgLayoutHD.Visible = false;
			// ribbonPageGroup5
			this.ribbonPageGroup5.ItemLinks.Add(this.bciShowPMView);
			this.ribbonPageGroup5.ItemLinks.Add(this.bciShowZDView);
			this.ribbonPageGroup5.ItemLinks.Add(this.bciShow3DView);
			this.ribbonPageGroup5.ItemLinks.Add(this.bciPmZdPar);
			this.ribbonPageGroup5.ItemLinks.Add(this.bciPmZdHori);
			this.ribbonPageGroup5.Name = "ribbonPageGroup5";
			this.ribbonPageGroup5.Text = "视图窗口";
			// rpFormSettings
			this.rpFormSettings.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgFormSetting,
            this.rpgDwgViewPMSetting,
            this.rpgDwgViewZDSetting});
			this.rpFormSettings.Name = "rpFormSettings";
			this.rpFormSettings.Text = "视图选项";
			// rpgFormSetting
			this.rpgFormSetting.ItemLinks.Add(this.bciShowPMView);
			this.rpgFormSetting.ItemLinks.Add(this.bciShowZDView);
			this.rpgFormSetting.ItemLinks.Add(this.bciShow3DView);
			this.rpgFormSetting.ItemLinks.Add(this.bciPmZdPar);
			this.rpgFormSetting.ItemLinks.Add(this.bciPmZdHori);
			this.rpgFormSetting.Name = "rpgFormSetting";
			this.rpgFormSetting.Text = "视图窗口";
			// rpgDwgViewPMSetting
			this.rpgDwgViewPMSetting.ItemLinks.Add(this.bciShowModelPM);
			this.rpgDwgViewPMSetting.ItemLinks.Add(this.bciShowStatusBarPM);
			this.rpgDwgViewPMSetting.ItemLinks.Add(this.bciShowCommandPM);
			this.rpgDwgViewPMSetting.ItemLinks.Add(this.bciShowToolBarPM);
			this.rpgDwgViewPMSetting.Name = "rpgDwgViewPMSetting";
			this.rpgDwgViewPMSetting.Text = "平面视图";
			// rpgDwgViewZDSetting
			this.rpgDwgViewZDSetting.ItemLinks.Add(this.bciShowModelZD);
			this.rpgDwgViewZDSetting.ItemLinks.Add(this.bciShowStatusBarZD);
			this.rpgDwgViewZDSetting.ItemLinks.Add(this.bciShowCommandZD);
			this.rpgDwgViewZDSetting.ItemLinks.Add(this.bciShowToolBarZD);
			this.rpgDwgViewZDSetting.Name = "rpgDwgViewZDSetting";
			this.rpgDwgViewZDSetting.Text = "纵断视图";
			// rpCalculate
			this.rpCalculate.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup7,
            this.rpgZMToolBox,
            this.ribbonPageGroup10});
			this.rpCalculate.Name = "rpCalculate";
			this.rpCalculate.Text = "计算";
			// ribbonPageGroup7
			this.ribbonPageGroup7.ItemLinks.Add(this.bbiExportPipeJson);
			this.ribbonPageGroup7.ItemLinks.Add(this.barPipeCal);
			this.ribbonPageGroup7.ItemLinks.Add(this.bbiCalZM);
			this.ribbonPageGroup7.Name = "ribbonPageGroup7";
			this.ribbonPageGroup7.Text = "计算";
			// rpgZMToolBox
			this.rpgZMToolBox.ItemLinks.Add(this.bbiZMToolBox);
			this.rpgZMToolBox.Name = "rpgZMToolBox";
			this.rpgZMToolBox.Text = "工具集";
			this.rpgZMToolBox.Visible = false;
			// ribbonPageGroup10
			this.ribbonPageGroup10.ItemLinks.Add(this.bbiZMSynergetics);
			this.ribbonPageGroup10.Name = "ribbonPageGroup10";
			this.ribbonPageGroup10.Text = "协同计算";
			this.ribbonPageGroup10.Visible = false;
			// rpSamples
			this.rpSamples.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgSamples});
			this.rpSamples.Name = "rpSamples";
			this.rpSamples.Text = "示例功能";
			this.rpSamples.Visible = false;
			// rpgSamples
			this.rpgSamples.ItemLinks.Add(this.bbiJigBlock);
			this.rpgSamples.ItemLinks.Add(this.bbiFilterSelect);
			this.rpgSamples.ItemLinks.Add(this.bbiUnModeDialog);
			this.rpgSamples.ItemLinks.Add(this.bbiGetEntity);
			this.rpgSamples.ItemLinks.Add(this.bbiTestViewPort);
			this.rpgSamples.ItemLinks.Add(this.bbiNewPaperSpace);
			this.rpgSamples.ItemLinks.Add(this.bbiCustomEntity);
			this.rpgSamples.ItemLinks.Add(this.bbiExportPipeToJson);
			this.rpgSamples.ItemLinks.Add(this.bbiResetZD);
			this.rpgSamples.Name = "rpgSamples";
			this.rpgSamples.Text = "示例";
			// ribbonPageGroupDesignPhase
			this.ribbonPageGroupDesignPhase.Name = "ribbonPageGroupDesignPhase";
			this.ribbonPageGroupDesignPhase.Text = "设计阶段";
			// ribbonPageGroupStrucGroup
			this.ribbonPageGroupStrucGroup.Name = "ribbonPageGroupStrucGroup";
			this.ribbonPageGroupStrucGroup.Text = "结构组";
			// splitContainerVert
			this.splitContainerVert.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerVert.Location = new System.Drawing.Point(0, 0);
			this.splitContainerVert.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.splitContainerVert.Name = "splitContainerVert";
			// splitContainerVert.Panel1
			this.splitContainerVert.Panel1.Controls.Add(this.dwgview);
			// splitContainerVert.Panel2
			this.splitContainerVert.Panel2.Controls.Add(this.view3d);
			this.splitContainerVert.Size = new System.Drawing.Size(1751, 256);
			this.splitContainerVert.SplitterDistance = 826;
			this.splitContainerVert.SplitterWidth = 3;
			this.splitContainerVert.TabIndex = 2;
			// dwgview
			this.dwgview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dwgview.Enabled = true;
			this.dwgview.Location = new System.Drawing.Point(0, 0);
			this.dwgview.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.dwgview.Name = "dwgview";
			this.dwgview.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dwgview.OcxState")));
			this.dwgview.Size = new System.Drawing.Size(826, 256);
			this.dwgview.TabIndex = 1;
			this.dwgview.ImplementCommandEvent += new AxMxDrawXLib._DMxDrawXEvents_ImplementCommandEventEventHandler(this.dwgview_ImplementCommandEvent);
			this.dwgview.MouseEvent += new AxMxDrawXLib._DMxDrawXEvents_MouseEventEventHandler(this.dwgview_MouseEvent);
			this.dwgview.DynWorldDraw += new AxMxDrawXLib._DMxDrawXEvents_DynWorldDrawEventHandler(this.dwgview_DynWorldDraw);
			this.dwgview.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dwgview_PreviewKeyDown);
			// view3d
			this.view3d.Cursor = System.Windows.Forms.Cursors.Default;
			this.view3d.Dock = System.Windows.Forms.DockStyle.Fill;
			this.view3d.Location = new System.Drawing.Point(0, 0);
			this.view3d.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.view3d.Name = "view3d";
			this.view3d.ProgressBar = progressBar1;
			this.view3d.Size = new System.Drawing.Size(922, 256);
			this.view3d.TabIndex = 0;
			this.view3d.Text = "model1";
			coordinateSystemIcon1.LabelFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			viewport1.CoordinateSystemIcon = coordinateSystemIcon1;
			viewport1.Legends = new devDept.Eyeshot.Legend[0];
			originSymbol1.LabelFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			viewport1.OriginSymbol = originSymbol1;
			viewCubeIcon1.Font = null;
			viewCubeIcon1.InitialRotation = new devDept.Geometry.Quaternion(0D, 0D, 0D, 1D);
			viewport1.ViewCubeIcon = viewCubeIcon1;
			this.view3d.Viewports.Add(viewport1);
			this.view3d.SelectionChanged += new devDept.Eyeshot.Environment.SelectionChangedEventHandler(this.view3d_SelectionChanged);
			// btnCloseZD
			this.btnCloseZD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCloseZD.Location = new System.Drawing.Point(1751, 0);
			this.btnCloseZD.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.btnCloseZD.Name = "btnCloseZD";
			this.btnCloseZD.Size = new System.Drawing.Size(3, 1);
			this.btnCloseZD.TabIndex = 2;
			this.btnCloseZD.UseVisualStyleBackColor = true;
			this.btnCloseZD.Click += new System.EventHandler(this.btnCloseZD_Click);
			// dockManager1
			this.dockManager1.Form = this;
			this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
			// tabbedMdiManager
			this.tabbedMdiManager.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InTabControlHeader;
			this.tabbedMdiManager.MdiParent = this;
			this.tabbedMdiManager.ShowToolTips = DevExpress.Utils.DefaultBoolean.False;
			// openFileDialog1
			this.openFileDialog1.FileName = "openFileDialog1";
			// splitContainerHori
			this.splitContainerHori.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerHori.Location = new System.Drawing.Point(0, 184);
			this.splitContainerHori.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.splitContainerHori.Name = "splitContainerHori";
			this.splitContainerHori.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// splitContainerHori.Panel1
			this.splitContainerHori.Panel1.Controls.Add(this.splitContainerVert);
			// splitContainerHori.Panel2
			this.splitContainerHori.Panel2.Controls.Add(this.btnCloseZD);
			this.splitContainerHori.Panel2.Controls.Add(this.dwgViewZD);
			this.splitContainerHori.Size = new System.Drawing.Size(1751, 527);
			this.splitContainerHori.SplitterDistance = 256;
			this.splitContainerHori.TabIndex = 4;
			// dwgViewZD
			this.dwgViewZD.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dwgViewZD.Enabled = true;
			this.dwgViewZD.Location = new System.Drawing.Point(0, 0);
			this.dwgViewZD.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
			this.dwgViewZD.Name = "dwgViewZD";
			this.dwgViewZD.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dwgViewZD.OcxState")));
			this.dwgViewZD.Size = new System.Drawing.Size(1751, 267);
			this.dwgViewZD.TabIndex = 2;
			this.dwgViewZD.ImplementCommandEvent += new AxMxDrawXLib._DMxDrawXEvents_ImplementCommandEventEventHandler(this.dwgViewZD_ImplementCommandEvent);
			this.dwgViewZD.MouseEvent += new AxMxDrawXLib._DMxDrawXEvents_MouseEventEventHandler(this.dwgViewZD_MouseEvent);
			this.dwgViewZD.DynWorldDraw += new AxMxDrawXLib._DMxDrawXEvents_DynWorldDrawEventHandler(this.dwgViewZD_DynWorldDraw);
			this.dwgViewZD.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dwgViewZD_PreviewKeyDown);
			// timer1
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// timerAutoSave
			this.timerAutoSave.Interval = 360000;
			this.timerAutoSave.Tick += new System.EventHandler(this.timerAutoSave_Tick);
			// ribbonPageGroup1
			this.ribbonPageGroup1.ItemLinks.Add(this.bciShowPMView);
			this.ribbonPageGroup1.ItemLinks.Add(this.bciShowZDView);
			this.ribbonPageGroup1.ItemLinks.Add(this.bciShow3DView);
			this.ribbonPageGroup1.ItemLinks.Add(this.bciPmZdPar);
			this.ribbonPageGroup1.ItemLinks.Add(this.bciPmZdHori);
			this.ribbonPageGroup1.Name = "ribbonPageGroup1";
			this.ribbonPageGroup1.Text = "视图窗口";
			// ribbonPage2
			this.ribbonPage2.Name = "ribbonPage2";
			this.ribbonPage2.Text = "ribbonPage2";
			// ttMsg
			this.ttMsg.IsBalloon = true;
			// FormMain
			this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1751, 711);
			this.Controls.Add(this.splitContainerHori);
			this.Controls.Add(this.ribbonControl1);
			this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
			this.Name = "FormMain";
			this.Ribbon = this.ribbonControl1;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "HpipeCAD";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.Load += new System.EventHandler(this.FormMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
			this.splitContainerVert.Panel1.ResumeLayout(false);
			this.splitContainerVert.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerVert)).EndInit();
			this.splitContainerVert.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dwgview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.view3d)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedMdiManager)).EndInit();
			this.splitContainerHori.Panel1.ResumeLayout(false);
			this.splitContainerHori.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerHori)).EndInit();
			this.splitContainerHori.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dwgViewZD)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
