/*
 * Central list of database table names: shared parameter, pipe series, material, bellows size and
 * wall-thickness reference tables, then one table per calculation sheet. Callers read these static
 * strings instead of repeating table-name literals, so a table can be renamed by changing one
 * value here. The fields are public static and not readonly, so any code can reassign a name at
 * run time, and every later reader sees the new value.
 */
namespace Public
{
    /// <summary>
    /// Static, so names are read as DBTables.TB_... with no instance; each calculation table name
    /// is P_ plus the two-digit number of its TB_Prj_ field, e.g. TB_Prj_9 maps to P_09 and
    /// TB_Prj_16 to P_16.
    /// </summary>
    public static class DBTables
    {
        #region P控专用

        //通用参数表
        public static string TB_ComParam = "ComParam";
        //管系列表
        public static string TB_PipeSerial = "PipeSerial";
        //材质表
        public static string TB_Material = "Material";
        //波纹管尺寸表
        public static string TB_BellowRD = "BellowRD";
        //d531壁厚表
        public static string TB_WallThick = "WallThick";

        //计算表格
        public static string TB_Prj_1_PipeWallThickCal = "P_01_PipeWallThickCal";//管壁厚计算表
        public static string TB_Prj_2_BellowWallThickCal = "P_02_BellowWallThickCal";//波纹管壁厚计算表
        public static string TB_Prj_3_AnchorAxialForceCal = "P_03_AnchorAxialForceCal";//固定支座轴向力计算表
        public static string TB_Prj_4_AnchorVerticalStabilityCal = "P_04_AnchorVerticalStabilityCal";//固定支座垂直稳定计算表
        public static string TB_Prj_5_FrictionCal = "P_05_FrictionCal";//滑动支座水平摩擦力计算表
        public static string TB_Prj_6_TransLenAndAxialForceCal = "P_06_TransLenAndAxialForceCal";//管系过渡段长及轴向力计算表
        public static string TB_Prj_7_BellowTransLenAndAxialForceCal = "P_07_BellowTransLenAndAxialForceCal";//波纹管过渡段长度及对固定支座轴向力计算表
        public static string TB_Prj_8_BellowLenElasticityCal = "P_08_BellowLenElasticityCal";//波纹管的回弹力计算表
        public static string TB_Prj_9_PipeHeatDisplacementCal = "P_09_PipeHeatDisplacementCal";//管系的热位移计算表
        public static string TB_Prj_10_ThermalDisplacementType1Cal = "P_10_ThermalDisplacementType1Cal";//波纹管的热位移（类型1）计算表
        public static string TB_Prj_11_ThermalDisplacementType2Cal = "P_11_ThermalDisplacementType2Cal";//波纹管的热位移（类型2）计算表
        public static string TB_Prj_12_BellowHorSigmaCal = "P_12_BellowHorSigmaCal";//波纹管的压力、位移综合应力（水平管道）计算
        public static string TB_Prj_13_BellowVerDownSigmaCal = "P_13_BellowVerDownSigmaCal";//波纹管的压力、位移综合应力（竖直向下）计算表
        public static string TB_Prj_14_BellowVerUpSigmaCal = "P_14_BellowVerUpSigmaCal";//波纹管的压力、位移综合应力（竖直向上）计算表
        /// <summary>
        /// These four model tables share one description and are told apart only by the model part
        /// of the table name.
        /// </summary>
        public static string TB_Prj_16_ALAModelCal = "P_16_ALAModelCal";//管道载荷表
        public static string TB_Prj_17_PRCIModelCal = "P_17_PRCIModelCal";//管道载荷表
        public static string TB_Prj_18_T81ModelCal = "P_18_T81ModelCal";//管道载荷表
        public static string TB_Prj_19_PLCModelCal = "P_19_PLCModelCal";//管道载荷表
        public static string TB_Prj_21_DitchThermalElongationCal = "P_21_DitchThermalElongationCal";//沟敷直埋管道热伸长量计算表
        public static string TB_Prj_22_DitchPushForceCal = "P_22_DitchPushForceCal";//沟敷直埋管道水平侧向推力计算表
        public static string TB_Prj_23_CasingThermalElongationCal = "P_23_CasingThermalElongationCal";//套管敷设直埋管道热伸长量计算表
        public static string TB_Prj_24_CasingPushForceCal = "P_24_CasingPushForceCal";//套管敷设直埋管道水平侧向推力计算表
        public static string TB_Prj_25_CasingPullForceCal = "P_25_CasingPullForceCal";//套管敷设直埋管道水平回拉力计算表
        public static string TB_Prj_26_InsulationCal = "P_26_InsulationCal";//保温厚度计算表

        #endregion
    }
}
