/*
 * Declares the shared integer codes the program passes around: ShowType tells a form whether it is
 * opened to add or copy, to modify, or only to view; CalculateType numbers the engineering
 * calculations; NewNameType numbers the kinds of item that get a new name; CommandId numbers
 * drawing and editing commands. CommandId also gives many commands a second or third name bound to
 * the same number, so a command can be reached by its CI_ name or by the button or right-click
 * name, and the two compare equal.
 */
using Public.Controls;

namespace Public
{
    /// <summary>
    /// Values are set explicitly, so the codes 0, 1 and 2 stay fixed even if the members are
    /// reordered.
    /// </summary>
    public enum ShowType
    {
        /// <summary>
        /// 新增或复制
        /// </summary>
        ST_ForNormal = 0,
        /// <summary>
        /// 修改
        /// </summary>
        ST_ForModify = 1,
        /// <summary>
        /// 查看
        /// </summary>
        ST_ForSelect = 2
    };

    /// <summary>
    /// Only the first member has an explicit value and each later one is one more than the member
    /// above it, so FrictionCal is 4 and InsulationCal is 23; inserting a member anywhere in the
    /// list renumbers every member after it.
    /// </summary>
    public enum CalculateType
    {
        PipeWallThickCal = 0,
        BellowWallThickCal,
        AnchorAxialForceCal,
        AnchorVerticalStabilityCal,
        FrictionCal,
        TransLenAndAxialForceCal,
        BellowTransLenAndAxialForceCal,
        BellowLenElasticityCal,
        PipeHeatDisplacementCal,
        ThermalDisplacementType1Cal,
        ThermalDisplacementType2Cal,
        BellowHorSigmaCal,
        BellowVerDownSigmaCal,
        BellowVerUpSigmaCal,
        ALAModelCal,
        PRCIModelCal,
        T81ModelCal,
        PLCModelCal,
        DitchThermalElongationCal,
        DitchPushForceCal,
        CasingThermalElongationCal,
        CasingPushForceCal,
        CasingPullForceCal,
        InsulationCal
    }

    /// <summary>
    /// Numbered implicitly from 0, so NNT_WallThick is 4, and the same renumbering follows any
    /// insertion.
    /// </summary>
    public enum NewNameType
    {
        NNT_ComParam = 0,
        NNT_PipeSerial,
        NNT_Material,
        NNT_BellowRD,
        NNT_WallThick
    }

    /// <summary>
    /// Values 0 to 68 and 1115 to 1119 are assigned by hand; numbers in the gap between them, and
    /// above 1153, name no member, yet a cast from such an integer still succeeds and yields a
    /// value that matches no case.
    /// </summary>
    public enum CommandId
    {
        CI_DrawMainPipe = 0,//绘制主管段
        CI_AddAttachment = 1,//添加附属物
        CI_DrawCrossPipe = 2,//绘制交叉管段
        CI_DrawCrossPipeManual = 3,//绘制交叉管段(面顶桩直接画)       
        CI_DrawCurCrossPipe = 4,//绘制交叉管弯头
        CI_DrawParaSubPipe = 5,//绘制伴管
        CI_NodeDim = 6,//节点总长标注
        CI_NodeDimEdit = 7,//节点总长调整
        CI_MileageDim = 8,//桩号标注
        CI_MileageEdit = 9,
        CI_GHDim = 10,//高程标注
        CI_CrossPipeDim = 11,//交叉管道标注
        CI_CuttingSymbleDim = 12,//剖切符号标注
        CI_CreateDim = 13,//自编标注创建
        CI_DeleteDim = 14,//自编标注删除
        CI_DeleteFrame = 15,//自编图框删除
        CI_PipeDimMove = 16,//标注线位置调整
        CI_AddLablePM = 17,//添加管线标签
        CI_InsertFrame = 18,//插入图框
        CI_CreateLayoutPM = 19,//生成图纸
        CI_AddNodeTag = 20,//添加节点标志
        CI_DelNodeTag = 21,//删除节点标志
        CI_AddNode = 22,//添加节点标志
        CI_AddNodeBat = 23,//批量添加节点标志
        CI_MoveNode = 24,//移动节点位置
        CI_DelNode = 25,//删除节点标志
        CI_CreatePile = 26,//创建桩号点
        CI_InsertPile = 27,//插入桩号点
        CI_DelPile = 28,//删除桩号点
        CI_MoveFitting = 29,//移动管件
        CI_DelFitting = 30,//删除管件
        CI_FlipFitting = 31,//翻转管件
        CI_CopyFitting = 32,//复制管件
        CI_ModifyPipeData = 33,//修改管道信息（半管线）
        CI_WholePipeData = 34,//修改整管线
        CI_DelPipe = 35,//删除管线
        CI_EditCrossPipe = 36,//编辑交叉管道
        CI_DelCrossPipe = 37,//删除交叉管道
        CI_BreakPipeByFitting = 38,//管件拆分管道
        CI_RecoverBreakedPipe = 39,//恢复管件拆分管道
        CI_NorthPointer = 40,
        CI_PipeWidth = 41,
        CI_ImportPipe = 42,
        CI_CreatePlunge = 43,
        CI_CreateRoad3D = 44,
        CI_CreateLandform = 45,
        CI_OtherPipe3D = 46,
        CI_MainPipe3D = 47,
        CI_FilterLevels = 48,
        CI_CreateZD = 49,
        CI_ReloadZD = 50,
        CI_EditZD = 51,
        CI_GradientNeat = 52,
        CI_AddCheckRoom = 53,//添加检查井
        CI_MoveCheckRoom = 54,//移动检查井
        CI_DelCheckRoom = 55,//删除检查井
        CI_AddLabelZD = 56,
        CI_Collision = 57,//碰撞检测
        CI_CreateLayoutZD = 58,//生成图纸
        CI_EditGroundZD = 59,
        CI_AddNodeZJ = 60,//增加分界标志
        CI_EditPlanningGroundline = 61, //编辑规划地线
        CI_CreateLayoutHD = 62, //生成图纸
        CI_EditSectionHD = 63, //编辑横断面
        CI_BrowsePipeInfo = 64,//管道属性浏览
        CI_ExportPipeJson = 65,
        CI_ExportExcel = 66,
        CI_PickLayer = 67,
        CI_ReloadTemplate = 68,//重新绘制管道

        CI_DrawMainPipeUndo = 1115,
        CI_ZMCal = 1116,
        CI_GGCal = 1117,
        ResetZWResult = 1118,//清空纵断数据
        ExportPipeToJson = 1119,//导出管道json文件
        //另一产品的右键判断命令名(本程序未用)
        SETPIPEDRAWINGPOS, EXPORTPIPECONFIGURATION, UPDATEVALVEDRAWINGPOS, UPDATEPUTCHAMBERDRAWINGPOS, STONEPOINTPIPECONTRAST,
        DRAWELBOW, DRAWREDUCER, DRAWTUBETEE, DRAWVALVE, DRAWPLATE, DRAWFLING, DRAWFIXEDFLANGE, DRAWSLIDINGFLANGE, DRAWELBOW3D,
        DRAWFIXEDSUPPORT, DRAWTURNINGSUPPORT, DRAWSPIRALELBOW, DRAWGUIDEBRACKET, SETVERTICALMARKPOS, SIMPLIFYVERTICALMARK,
        GENERATE3DMODEL, DISPLACEMENTMANIFOLD, SETENDPOINTELBOWRADIUS, NEWHPEPROJ, CANCEL, INTEGRATETOPROJECT, BUILDCENTERLINE,
        EXTENSIONALINTERSECTION, CALPIPETRENCHLINE, COMPLETEEDIT, DRAWTYPESHOE, EXPORTEQUALREDUCERTABLE, DRAWSLIDINGSHOE, EXPORTRESERVEDIARC,

        //FormMain 按钮及右键判断所用命令名
        PipeDraw = CI_DrawMainPipe, DRAWPIPE = CI_DrawMainPipe,
        /// <summary>
        /// From PipeDraw on, every name is set to an existing CI_ member and adds no new number;
        /// because several names share one value, Enum.ToString on such a value may return any of
        /// them, while Enum.Parse of any of the names yields the same value.
        /// </summary>
        AttachmentDraw = CI_AddAttachment,
        CrossPipeDraw = CI_DrawCrossPipe,
        CrossPipeDrawByHand = CI_DrawCrossPipeManual,
        PipeDrawByPosition = CI_DrawParaSubPipe,
        PointDim = CI_NodeDim,
        PointDimEdit = CI_NodeDimEdit,
        KMDim = CI_MileageDim,
        KMDimEdit = CI_MileageEdit,
        GHDim = CI_GHDim,
        CrossPipeDim = CI_CrossPipeDim,
        CuttingSymbleDim = CI_CuttingSymbleDim,
        HMDim = CI_CreateDim,
        DeleteDim = CI_DeleteDim,
        DelFrame = CI_DeleteFrame,
        DimTableMove = CI_PipeDimMove,
        AddLabel = CI_AddLablePM,
        /// <summary>
        /// InsertFrame and DRAWCLIP both equal 18, just as PipeDraw and DRAWPIPE both equal 0.
        /// </summary>
        InsertFrame = CI_InsertFrame, DRAWCLIP = CI_InsertFrame,
        CreateLayout = CI_CreateLayoutPM,
        ADDNODETAG = CI_AddNodeTag,
        DELETENODETAG = CI_DelNodeTag,
        AddNode = CI_AddNode,
        AddNodeBat = CI_AddNodeBat,
        MoveNodeLocation = CI_MoveNode,
        DeleteNode = CI_DelNode,
        /// <summary>
        /// AddFitting, InsertFitting and DeleteFitting map to the pile commands 26 to 28, while
        /// deleting a fitting is reached through DeleteAttachment.
        /// </summary>
        AddFitting = CI_CreatePile,//桩号按钮所用命令名
        InsertFitting = CI_InsertPile,
        DeleteFitting = CI_DelPile,
        MoveFitting = CI_MoveFitting,
        DeleteAttachment = CI_DelFitting,
        FlipFitting = CI_FlipFitting,
        CopyFitting = CI_CopyFitting,
        FittingData = CI_ModifyPipeData,
        PipeData = CI_WholePipeData,
        CUTOUTPUTLINE = CI_DelPipe,
        CrossPipeEdit = CI_EditCrossPipe,
        CrossPipeDelete = CI_DelCrossPipe,
        CutPipe = CI_BreakPipeByFitting,
        RecoverCutPipe = CI_RecoverBreakedPipe,
        DrawNorth = CI_NorthPointer,
        BathMove = CI_PipeWidth,
        IMPORTPIPE = CI_ImportPipe,
        ChangePipeMaxGd = CI_CreatePlunge,
        CreateRoad3D = CI_CreateRoad3D,
        CreateLandForm3D = CI_CreateLandform,
        CreateLandForm3DNotPM = CI_OtherPipe3D,
        CreatePipe3D = CI_MainPipe3D,
        FilterLevels = CI_FilterLevels,
        CreateLayoutZD = CI_CreateLayoutZD,//平面图上发出时为生成纵断
        EditZD = CI_EditZD,
        Geta_offset = CI_GradientNeat,
        AddCheckRoom = CI_AddCheckRoom,
        MoveCheckRoom = CI_MoveCheckRoom,
        DelCheckRoom = CI_DelCheckRoom,
        AddLabelZD = CI_AddLabelZD,
        Collision = CI_Collision,
        /// <summary>
        /// CreateLayoutByEditor and CreateLayoutZD both equal 58, so a switch on CommandId cannot
        /// tell them apart and may hold only one case label for 58.
        /// </summary>
        CreateLayoutByEditor = CI_CreateLayoutZD,
        ModifyGH = CI_EditGroundZD,
        AddJKZJ = CI_AddNodeZJ,
        PlanningGroundlineEdit = CI_EditPlanningGroundline,
        CreateLayoutHD = CI_CreateLayoutHD,
        HDMEdit = CI_EditSectionHD,
        PipeBrowse = CI_BrowsePipeInfo,
        ExportPipeJson = CI_ExportPipeJson,
        ExportExcel = CI_ExportExcel,
        ReloadTemplate = CI_ReloadTemplate,
        /// <summary>
        /// PostPipeData is the only alias pointing into the 1115 block, resolving to CI_GGCal,
        /// 1117.
        /// </summary>
        PostPipeData = CI_GGCal
    }
}
