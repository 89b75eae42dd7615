namespace RaldaVel
{
    /// <summary>
    /// 水平位置
    /// </summary>
    public enum Hor
    {
        /// <summary>
        /// 左侧
        /// </summary>
        LEFT,
        /// <summary>
        /// 中间
        /// </summary>
        MIDDLE,
        /// <summary>
        /// 右侧
        /// </summary>
        RIGHT
    }
}
