namespace RaldaVel
{
    /// <summary>
    /// 模态线类型标记：用于区分直线、圆弧和多段线
    /// </summary>
    public enum EntityMark
    {
        /// <summary>
        /// Unknown lies below zero, so default(EntityMark) is Line, not Unknown.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// 直线
        /// </summary>
        Line = 0,
        /// <summary>
        /// 圆弧
        /// </summary>
        Arc,
        /// <summary>
        /// 多段线
        /// </summary>
        PolyLine
    }
}
