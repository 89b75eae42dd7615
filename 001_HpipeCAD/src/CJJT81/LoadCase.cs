namespace CJJT81
{
    /// <summary>
    /// t1 − t0 becomes the uniform thermal load, e.g. 130 − 10 = 120. Pd is in MPa.
    /// </summary>
    class LoadCase
    {
        /// <summary>
        /// 工作温度
        /// </summary>
        public double t1 { get; set; }
        /// <summary>
        /// 安装温度
        /// </summary>
        public double t0 { get; set; }
        /// <summary>
        /// 设计压力
        /// </summary>
        public double Pd { get; set; }
    }
}
