/*
 * Every internal static Bitmap property here calls Blank each time it is read, so all of them
 * yield the same empty 16 by 16 image but never the same object. Nothing is cached: two reads of
 * one property give two separate bitmaps, and each one holds its own GDI+ resources until it is
 * disposed.
 */
using System.Drawing;

namespace RaldaVel.Properties
{
    /// <summary>
    /// 界面按钮图标：原图片资源未随源码提供，以空白图代替
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// new Bitmap(width, height) uses the 32 bpp ARGB format with every pixel zero, so the
        /// image is fully transparent; the caller owns the result and is responsible for disposing
        /// it.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// The expression body runs on every get, not once: reading _1563849834 twice returns two
        /// distinct bitmaps, so comparing results by reference never matches, and keeping one read
        /// in a field is how to reuse it.
        /// </summary>
        internal static Bitmap _1563849834 => Blank();
        /// <summary>
        /// The 32X32 in a name does not set the size: this returns 16 by 16 like the rest, so a
        /// caller that lays out by the image's own Size gets 16 pixels here.
        /// </summary>
        internal static Bitmap 一键标注32X32 => Blank();
        internal static Bitmap 交叉管线标注2002 => Blank();
        internal static Bitmap 交叉管线绘制2002 => Blank();
        internal static Bitmap 供回水标注2002 => Blank();
        internal static Bitmap 保存002 => Blank();
        internal static Bitmap 关于002 => Blank();
        internal static Bitmap 删除交叉管线24X24 => Blank();
        internal static Bitmap 删除图框32X32 => Blank();
        internal static Bitmap 删除标注002 => Blank();
        internal static Bitmap 删除桩号002 => Blank();
        internal static Bitmap 删除检查室2002 => Blank();
        internal static Bitmap 删除管线24X24 => Blank();
        internal static Bitmap 删除节点002 => Blank();
        internal static Bitmap 删除节点24X24 => Blank();
        internal static Bitmap 删除附件24X24 => Blank();
        internal static Bitmap 删除附件24X241 => Blank();
        internal static Bitmap 另存为0021 => Blank();
        internal static Bitmap 坡度圆整20021 => Blank();
        internal static Bitmap 增加检查室2002 => Blank();
        internal static Bitmap 增加节点0021 => Blank();
        /// <summary>
        /// Pairs such as 增加节点0021 and 增加节点24X24 are separate properties but yield images with
        /// identical pixels, so switching a caller between them changes nothing visible.
        /// </summary>
        internal static Bitmap 增加节点24X24 => Blank();
        internal static Bitmap 增加高程点32X32 => Blank();
        internal static Bitmap 复制附件24X24 => Blank();
        internal static Bitmap 复制附件24X241 => Blank();
        internal static Bitmap 导入002 => Blank();
        internal static Bitmap 导出计算数据32X32 => Blank();
        internal static Bitmap 帮助002 => Blank();
        internal static Bitmap 平面纵断垂直排布24X24 => Blank();
        internal static Bitmap 平面纵断水平排布24X24 => Blank();
        internal static Bitmap 打印002 => Blank();
        internal static Bitmap 打印0021 => Blank();
        internal static Bitmap 打开002 => Blank();
        internal static Bitmap 批量增加节点0021 => Blank();
        internal static Bitmap 指北针002 => Blank();
        internal static Bitmap 断线恢复002 => Blank();
        internal static Bitmap 新建002 => Blank();
        internal static Bitmap 显示标识24X24 => Blank();
        internal static Bitmap 架空支架2002 => Blank();
        internal static Bitmap 查找32X32 => Blank();
        internal static Bitmap 框选切图2002 => Blank();
        internal static Bitmap 桩号标注3002 => Blank();
        internal static Bitmap 横剖面号标注002 => Blank();
        internal static Bitmap 添加图例2002 => Blank();
        internal static Bitmap 添加桩号20021 => Blank();
        internal static Bitmap 添加附件20021 => Blank();
        internal static Bitmap 添加附件24X24 => Blank();
        internal static Bitmap 生成其他管线2002 => Blank();
        internal static Bitmap 生成地形2002 => Blank();
        internal static Bitmap 生成地面002 => Blank();
        internal static Bitmap 生成热力管线002 => Blank();
        internal static Bitmap 生成纵断3002 => Blank();
        internal static Bitmap 生成道路002 => Blank();
        internal static Bitmap 用户注册002 => Blank();
        internal static Bitmap 用户登录002 => Blank();
        internal static Bitmap 直埋热水0021 => Blank();
        internal static Bitmap 碰撞检查2002 => Blank();
        internal static Bitmap 移动标注002 => Blank();
        internal static Bitmap 移动桩号标注002 => Blank();
        internal static Bitmap 移动节点0022 => Blank();
        internal static Bitmap 移动节点24X24 => Blank();
        internal static Bitmap 移动节点标注002 => Blank();
        internal static Bitmap 移动附件24X24 => Blank();
        internal static Bitmap 移动附件24X241 => Blank();
        internal static Bitmap 管沟架空0021 => Blank();
        internal static Bitmap 管线信息0023 => Blank();
        internal static Bitmap 管道信息0021 => Blank();
        internal static Bitmap 管道信息查看002 => Blank();
        internal static Bitmap 管道信息查看0021 => Blank();
        internal static Bitmap 纵断导出002 => Blank();
        internal static Bitmap 纵断管道数据002 => Blank();
        internal static Bitmap 纵断自动分图2002 => Blank();
        internal static Bitmap 绘制分支2002 => Blank();
        internal static Bitmap 绘制平行分支3002 => Blank();
        internal static Bitmap 绘制管线2002 => Blank();
        internal static Bitmap 编辑交叉管线24X24 => Blank();
        internal static Bitmap 编辑地面线3002 => Blank();
        internal static Bitmap 编辑检查室3002 => Blank();
        internal static Bitmap 编辑横断面32X32 => Blank();
        internal static Bitmap 翻转24X24 => Blank();
        internal static Bitmap 自动分图20022 => Blank();
        internal static Bitmap 自动识别002 => Blank();
        internal static Bitmap 节点标注20021 => Blank();
        internal static Bitmap 设置002 => Blank();
        internal static Bitmap 附件断线2002 => Blank();
        internal static Bitmap 附件断线20021 => Blank();
        /// <summary>
        /// Because every property goes through Blank, changing Blank changes all of them at once; a
        /// new icon takes one more line of this same form.
        /// </summary>
        internal static Bitmap 隐藏标识24X24 => Blank();
    }
}
