namespace RaldaVel
{
    /// <summary>
    /// 垂直位置，用于文字、符号的标注
    /// </summary>
    public enum Ver
    {
        /// <summary>
        /// 顶部
        /// </summary>
        TOP,
        /// <summary>
        /// 中间
        /// </summary>
        MIDDLE,
        /// <summary>
        /// 底部
        /// </summary>
        BOTTOM
    }
}
