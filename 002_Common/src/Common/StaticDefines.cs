/*
 * Maps every CommandId to the command-name string used for it. Explicit names come from the
 * dictionary initializer; the static constructor then gives each enum value left unlisted its own
 * enum name. C# runs static field initializers before the static constructor body, so the explicit
 * entries are already present when the fill-in loop checks for them and are never overwritten. The
 * map is built once, on first use of the class. It is public and mutable, so later writes by any
 * caller change the name every other caller sees.
 */
using System.Collections.Generic;

namespace Public
{
    public class StaticDefines
    {
        /// <summary>
        /// The collection initializer calls Add once per entry, so a CommandId listed twice throws
        /// while the type initializes and the class becomes unusable. Every name written here is
        /// the enum name with the CI_ prefix removed, e.g. CommandId.CI_DrawMainPipe maps to
        /// "DrawMainPipe".
        /// </summary>
        public static Dictionary<CommandId, string> UserCommands = new Dictionary<CommandId, string>
        {
            #region 支架通用
            {CommandId.CI_DrawMainPipe,"DrawMainPipe"},                 //绘制管道
            {CommandId.CI_DrawMainPipeUndo,"DrawMainPipeUndo"},         //绘制管道回退
            {CommandId.CI_AddAttachment,"AddAttachment"},               //添加附件
            {CommandId.CI_DrawCrossPipe,"DrawCrossPipe"},               //添加交叉管道
            {CommandId.CI_DrawCrossPipeManual,"DrawCrossPipeManual"},   //手动交叉管道
            {CommandId.CI_DrawCurCrossPipe,"DrawCurCrossPipe"},         //绘制当前交叉管道
            {CommandId.CI_DrawParaSubPipe,"DrawParaSubPipe"},           //绘制并行管道

            {CommandId.CI_NodeDim,"NodeDim"},                           //生成节点标注
            {CommandId.CI_NodeDimEdit,"NodeDimEdit"},                   //节点标注编辑
            {CommandId.CI_MileageDim,"MileageDim"},                     //生成里程标注
            {CommandId.CI_MileageEdit,"MileageEdit"},                   //里程标注编辑
            {CommandId.CI_GHDim,"GHDim"},								//生成高程标注
            {CommandId.CI_CrossPipeDim,"CrossPipeDim"},                 //交叉管道标注
            {CommandId.CI_CuttingSymbleDim,"CuttingSymbleDim"},         //剖切符号标注
            {CommandId.CI_CreateDim,"CreateDim"},                       //标注生成(弹窗自动判断为节点、桩号、高程等)
            {CommandId.CI_DeleteDim, "DeleteDim"},                      //删除标注
            {CommandId.CI_DeleteFrame,"DeleteFrame"},                   //系统生成图幅删除
            {CommandId.CI_PipeDimMove, "PipeDimMove" },                 //移动管道图纸中标注
            {CommandId.CI_AddLablePM, "AddLablePM" },                   //支架平面图插入标签
            {CommandId.CI_InsertFrame, "InsertFrame" },                 //插入图纸签名（调用表头生成功能）
            {CommandId.CI_CreateLayoutPM,"CreateLayoutPM"},             //生成平面布置图

            {CommandId.CI_AddNodeTag,"AddNodeTag" },                    //增加节点标志
            {CommandId.CI_DelNodeTag,"DelNodeTag" },                    //删除节点标志
            {CommandId.CI_AddNode,"AddNode" },                          //增加节点
            {CommandId.CI_AddNodeBat,"AddNodeBat" },                    //批量增加节点
            {CommandId.CI_MoveNode,"MoveNode" },                        //移动节点
            {CommandId.CI_DelNode,"DelNode" },                          //删除节点

            {CommandId.CI_CreatePile,"CreatePile" },                    //生成桩信息
            {CommandId.CI_InsertPile,"InsertPile" },                    //插入一个桩
            {CommandId.CI_DelPile,"DelPile" },                          //删除一个桩

            {CommandId.CI_MoveFitting,"MoveFitting" },                  //移动管附件
            {CommandId.CI_DelFitting,"DelFitting" },                    //删除管附件
            {CommandId.CI_FlipFitting,"FlipFitting" },                  //管附件反向
            {CommandId.CI_CopyFitting,"CopyFitting" },                  //拷贝附件

            {CommandId.CI_ModifyPipeData,"ModifyPipeData" },            //修改管道数据
            {CommandId.CI_WholePipeData,"WholePipeData" },              //修改全体管道数据
            {CommandId.CI_DelPipe,"DelPipe" },                          //删除管道数据

            {CommandId.CI_EditCrossPipe,"EditCrossPipe" },              //编辑交叉管道
            {CommandId.CI_DelCrossPipe,"DelCrossPipe" },                //删除交叉管道
            {CommandId.CI_BreakPipeByFitting,"BreakPipeByFitting" },    //通过附件打断管
            {CommandId.CI_RecoverBreakedPipe,"RecoverBreakedPipe" },    //恢复打断的管
            #endregion

            #region 总图相关
            {CommandId.CI_NorthPointer,"NorthPointer" },                //添加指北针

            {CommandId.CI_PipeWidth,"PipeWidth" },                      //管线宽度绘
            #endregion

            #region 管道3D相关
            {CommandId.CI_ImportPipe,"ImportPipe" },                    //导入管线

            {CommandId.CI_CreatePlunge,"CreatePlunge" },                //生成覆土
            {CommandId.CI_CreateRoad3D,"CreateRoad3D" },                //生成3D路面
            {CommandId.CI_CreateLandform,"CreateLandform" },            //生成地形
            {CommandId.CI_OtherPipe3D,"OtherPipe3D" },					//交叉管线
            {CommandId.CI_MainPipe3D,"MainPipe3D" },					//本管细节
            {CommandId.CI_FilterLevels,"FilterLevels" },                //图层过滤
            #endregion

            #region 管道纵断面
            {CommandId.CI_CreateZD,"CreateZD"},                         //生成管线纵断
            {CommandId.CI_ReloadZD,"ReloadZD"},                         //重新加载纵断 
            {CommandId.CI_EditZD,"EditZD"},                             //纵断图编辑
            {CommandId.CI_GradientNeat,"GradientNeat"},                 //纵断图坡度调整
            {CommandId.CI_AddCheckRoom,"AddCheckRoom"},                 //检查井添加
            {CommandId.CI_MoveCheckRoom,"MoveCheckRoom"},               //检查井移动
            {CommandId.CI_DelCheckRoom,"DelCheckRoom"},                 //检查井删除
            {CommandId.CI_AddLabelZD,"AddLabelZD"},                     //纵断图属性标注添加
            {CommandId.CI_Collision,"Collision"},                       //管线碰撞提示
            {CommandId.CI_CreateLayoutZD,"CreateLayoutZD"},             //生成管道纵断面图
            #endregion

            #region 地形图相关
            {CommandId.CI_EditGroundZD,"EditGroundZD"},                //地形图
            {CommandId.CI_AddNodeZJ,"AddNodeZJ"},                         //增加节点
            {CommandId.CI_EditPlanningGroundline,"EditPlanningGroundline"},   //编辑原始和设计地形线
            {CommandId.CI_CreateLayoutHD,"CreateLayoutHD"},               //生成管道横断面图
            {CommandId.CI_EditSectionHD,"EditSectionHD"},                 //管道横断面编辑
            #endregion

            #region 其他功能
            {CommandId.CI_BrowsePipeInfo,"BrowsePipeInfo" },            //浏览管道信息
            {CommandId.CI_ExportPipeJson,"ExportPipeJson" },            //导出管道组Json结构
            {CommandId.CI_ExportExcel,"ExportExcel" },                  //导出图面数据到Excel表格
            {CommandId.CI_PickLayer,"PickLayer" },                      //拾取图层显示

            //(以下未开放)
            {CommandId.CI_ReloadTemplate,"ReloadTemplate" },            //重加载模板
            #endregion

            {CommandId.CI_ZMCal,"ZMCal" },                              //桩密计算
            {CommandId.CI_GGCal,"GGCal"},                               //工工计算
        };

        /// <summary>
        /// Runs once, before the first access to UserCommands and after the initializer above has
        /// filled the explicit entries. Enum.GetValues returns each defined CommandId value, so
        /// after this loop every value of the enum has a key. Unlisted ids keep their full enum
        /// name, so their command name includes the CI_ prefix, unlike the explicit entries.
        /// </summary>
        static StaticDefines()
        {
            //其余命令(清空纵断、导出json及右键判断所用名称)以枚举名为命令名
            foreach (CommandId id in System.Enum.GetValues(typeof(CommandId)))
            {
                // The guard keeps explicit names from being replaced and makes a repeated enum
                // value harmless; the indexer assignment would overwrite rather than throw.
                if (!UserCommands.ContainsKey(id))
                    UserCommands[id] = id.ToString();
            }
        }
    }
}
