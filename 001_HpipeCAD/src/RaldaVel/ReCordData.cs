namespace RaldaVel
{
    /// <summary>
    /// 计算服务返回的数据包：code 为 "0" 表示成功，data 为结果(json 串或数值)
    /// </summary>
    public class ReCordData
    {
        public string code { get; set; }
        public string msg { get; set; }
        public object data { get; set; }
    }

    /// <summary>
    /// 管线地面线类型
    /// </summary>
    public enum LineType
    {
        lineTypeNon = -1
    }

    /// <summary>
    /// 选择集过滤所用的组码
    /// </summary>
    public enum tagDxfCode
    {
        LayerName = 8,
        ScalpsType = 5020
    }

    public static class DoubleExtension
    {
        /// <summary>
        /// 弧度转角度
        /// </summary>
        public static double AsDegree(this double radian)
        {
            return MathX.AsDegree(radian);
        }
    }
}
