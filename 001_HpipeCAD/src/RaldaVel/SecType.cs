/*
 * Laying methods are numbered 1 to 8, so the value zero matches no member.
 */
namespace RaldaVel
{
    /// <summary>
    /// 敷设方式：用于设置横断面
    /// </summary>
    public enum SecType
    {
        热水直埋 = 1,
        顶管=2,
        顶管加直埋 = 3,
        不通行管沟 = 4,
        通行管沟 = 5,
        暗挖管沟 = 6,
        蒸汽直埋 = 7,
        架空 = 8
    }
}
