namespace CJJT81
{
    /// <summary>
    /// Di is derived, e.g. Do 219 with delta 6 gives 207. Dc feeds the soil spring forces and GetQ.
    /// </summary>
    class PipeType
    {
        /// <summary>
        /// 钢材信息
        /// </summary>
        public Steel Steel { get; set; }
        /// <summary>
        /// 公称直径
        /// </summary>
        public double DN { get; set; }
        /// <summary>
        /// 管道直径
        /// </summary>
        public double Do { get; set; }
        /// <summary>
        /// 无衬里保冷管道外径
        /// </summary>
        public double Dc { get; set; }
        /// <summary>
        /// 壁厚
        /// </summary>
        public double delta { get; set; }
        /// <summary>
        /// 管道自重
        /// </summary>
        /// <remarks>支架垂直方向的载荷(一个支架) 对Z方向的影响（导向支架）, 我已经删除了里面的 .001 倍，原来垂向载荷是KN现在是N</remarks>
        public double G { get; set; }
        /// <summary>
        /// 内径
        /// </summary>
        public double Di => Do - 2 * delta;
    }
}
