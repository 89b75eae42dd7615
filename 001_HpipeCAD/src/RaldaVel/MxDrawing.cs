/*
 * Wraps the MxDraw control's block API with drawing helpers for profile and section drawings.
 * Derived classes call SetCurrentBlock first, because curspace stays null until then and every
 * Draw method adds its entity to it. Each entity goes through SetProp and takes the control's
 * current layer and colour. Text and dimensions also take the control's current text and dimension
 * styles, so those control settings must be set before drawing. The line, rectangle, circle and
 * label helpers build on DrawLine and DrawPolyLine. SplitPline redraws a polyline as pieces in the
 * current block and erases the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MxDrawXLib;

namespace RaldaVel
{
    /// <summary>
    /// 绘图坐标点
    /// </summary>
    public class MxPoint
    {
        public double X { get; set; }
        public double Y { get; set; }

        public MxPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// 纵断、横断绘图的基类：在当前块中按控件当前的图层、颜色、文字样式、标注样式绘制图元
    /// </summary>
    public abstract class MxDrawing
    {
        /// <summary>
        /// The control whose current layer, colour, text style and dimension style every drawn
        /// entity takes.
        /// </summary>
        protected AxMxDrawXLib.AxMxDrawX mxdraw;
        /// <summary>
        /// Block record that all Draw methods add to; null until SetCurrentBlock has run.
        /// </summary>
        protected MxDrawBlockTableRecord curspace;

        protected MxDrawing(AxMxDrawXLib.AxMxDrawX mxdraw)
        {
            this.mxdraw = mxdraw;
        }

        /// <summary>
        /// 本图专用块名，带本对象的哈希码(擦除时据此查找)
        /// </summary>
        protected string GetBlockName(string name)
        {
            // The suffix is this object's hash code, so two drawing objects asking for the same
            // name get different blocks whenever their hash codes differ.
            return name + "_" + GetHashCode().ToString();
        }

        /// <summary>
        /// 切换当前绘图块：name 为空时为当前空间；global 为 true 时块名不加本图标识
        /// </summary>
        protected void SetCurrentBlock(string name, bool global = false)
        {
            MxDrawDatabase db = (MxDrawDatabase)mxdraw.GetDatabase();
            if (string.IsNullOrEmpty(name))
            {
                curspace = db.CurrentSpace();
                return;
            }
            string blkName = global ? name : GetBlockName(name);
            MxDrawBlockTable bt = db.GetBlockTable();
            // An existing block is reused rather than added again, so drawing twice under one name
            // adds to the entities already in that block.
            curspace = bt.Has(blkName) ? bt.GetAt(blkName, false) : bt.Add(blkName);
        }

        // 图元取控件当前的图层与颜色
        private T SetProp<T>(T ent) where T : MxDrawEntity
        {
            ent.Layer = mxdraw.LayerName;
            ent.colorIndex = (MCAD_COLOR)mxdraw.DrawCADColorIndex;
            return ent;
        }

        protected MxDrawLine DrawLine(double x1, double y1, double x2, double y2)
        {
            return SetProp(curspace.AddLine(x1, y1, x2, y2));
        }

        protected MxDrawLine DrawHorLine(MxPoint org, double len, double offset)
        {
            // offset shifts the line along Y: org (10, 20), len 5, offset 2 gives a line from (10,
            // 22) to (15, 22).
            return DrawLine(org.X, org.Y + offset, org.X + len, org.Y + offset);
        }

        protected MxDrawLine DrawVerLine(MxPoint org, double len, double offset)
        {
            // Same as DrawHorLine with the axes swapped: offset shifts along X and len runs along
            // Y.
            return DrawLine(org.X + offset, org.Y, org.X + offset, org.Y + len);
        }

        protected MxDrawPolyline DrawPolyLine(MxDrawPoints points, double width = 0)
        {
            // width is one constant width for the whole polyline; 0 draws a thin line.
            return SetProp(curspace.AddPolyline2(points, width));
        }

        protected MxDrawPolyline DrawPolyLine(double x1, double y1, double x2, double y2, double width)
        {
            MxDrawPoints points = new MxDrawPointsClass();
            points.Add(x1, y1, 0);
            points.Add(x2, y2, 0);
            return DrawPolyLine(points, width);
        }

        protected MxDrawPolyline DrawHorPolyLine(MxPoint org, double width, double len, double offset)
        {
            return DrawPolyLine(org.X, org.Y + offset, org.X + len, org.Y + offset, width);
        }

        protected MxDrawPolyline DrawVerPolyLine(MxPoint org, double width, double len, double offset)
        {
            return DrawPolyLine(org.X + offset, org.Y, org.X + offset, org.Y + len, width);
        }

        protected MxDrawPolyline DrawRect(double x, double y, double w, double h)
        {
            MxDrawPoints points = new MxDrawPointsClass();
            points.Add(x, y, 0);
            points.Add(x + w, y, 0);
            points.Add(x + w, y + h, 0);
            points.Add(x, y + h, 0);
            // Repeating the first vertex closes the outline as a fifth point, giving four sides.
            points.Add(x, y, 0);
            return DrawPolyLine(points);
        }

        protected MxDrawText DrawHorText(MxPoint pt, string text, double height, Hor hor, Ver ver, double widthFactor)
        {
            return DrawText(pt, text, height, 0, hor, ver, widthFactor);
        }

        protected MxDrawText DrawVerText(MxPoint pt, string text, double height, Hor hor, Ver ver)
        {
            // Vertical text is the horizontal case rotated by 90 degrees, with its width factor
            // fixed at 0.7.
            return DrawText(pt, text, height, Math.PI / 2, hor, ver, 0.7);
        }

        private MxDrawText DrawText(MxPoint pt, string text, double height, double angle, Hor hor, Ver ver, double widthFactor)
        {
            //水平对齐：左 0、中 1、右 2 (同 DXF 72 组码)
            MCAD_McHorizontalAlignment h = hor == Hor.LEFT ? MCAD_McHorizontalAlignment.mcHorizontalAlignmentLeft
                : hor == Hor.MIDDLE ? MCAD_McHorizontalAlignment.mcHorizontalAlignmentCenter : (MCAD_McHorizontalAlignment)2;
            // Any vertical value other than TOP or MIDDLE falls through to bottom, just as any
            // horizontal value other than LEFT or MIDDLE becomes 2.
            MCAD_McVerticalAlignment v = ver == Ver.TOP ? MCAD_McVerticalAlignment.mcVerticalAlignmentTop
                : ver == Ver.MIDDLE ? MCAD_McVerticalAlignment.mcVerticalAlignmentMiddle : MCAD_McVerticalAlignment.mcVerticalAlignmentBottom;
            MxDrawText txt = SetProp(curspace.AddText(pt.X, pt.Y, text, height, angle, h, v));
            // Text style and width factor are set after the entity is added, because AddText takes
            // neither.
            txt.TextStyle = mxdraw.TextStyle;
            txt.WidthFactor = widthFactor;
            return txt;
        }

        /// <summary>
        /// 引线文字：自(x, y)斜线引出，文字写在横线上
        /// </summary>
        protected void DrawLabelText(double x, double y, double dx, double dy, string text, double height)
        {
            DrawLine(x, y, x + dx, y + dy);
            // The text is left-bottom aligned at the end of the leader, so it sits on the
            // underline drawn next. For x = 0, y = 0, dx = 3, dy = 4 the leader ends at (3, 4).
            MxDrawText txt = DrawHorText(new MxPoint(x + dx, y + dy), text, height, Hor.LEFT, Ver.BOTTOM, 0.7);
            txt.GetBoundingBox(out MxDrawPoint minPoint, out MxDrawPoint maxPoint);
            // The underline runs from the leader's end to the right edge of the text's bounding
            // box, so it is exactly as long as the text is wide.
            DrawLine(x + dx, y + dy, maxPoint.x, y + dy);
        }

        protected MxDrawCircle DrawCircle(double x, double y, double r)
        {
            return SetProp(curspace.AddCircle(x, y, r));
        }

        /// <summary>
        /// 以(x, y)为中心、宽 w 高 h 的椭圆
        /// </summary>
        protected MxDrawEllipse DrawEllipse(double x, double y, double w, double h)
        {
            // The major axis lies along the longer side and the ratio is short over long. w = 10,
            // h = 4 gives a major vector (5, 0) and ratio 0.4; w = 4, h = 10 gives (0, 5) and the
            // same 0.4.
            return SetProp(w >= h ? curspace.AddEllipse(x, y, w / 2, 0, h / w) : curspace.AddEllipse(x, y, 0, h / 2, w / h));
        }

        /// <summary>
        /// 带宽度的圆(两段半圆弧多段线)
        /// </summary>
        protected MxDrawPolyline DrawCirclePolyLine(double x, double y, double r, double width)
        {
            // The vertices go left, right, left. With bulge 1 (a half circle) on both segments,
            // the two halves make a full ring of radius r carrying the given width.
            MxDrawPoints points = new MxDrawPointsClass();
            points.Add(x - r, y, 0);
            points.Add(x + r, y, 0);
            points.Add(x - r, y, 0);
            MxDrawPolyline pline = DrawPolyLine(points, width);
            pline.SetBulgeAt(0, 1);
            pline.SetBulgeAt(1, 1);
            return pline;
        }

        /// <summary>
        /// 实心半圆：宽度为半径的半圆弧多段线
        /// </summary>
        protected MxDrawPolyline DrawMoon(double x, double y, double r)
        {
            // The centre line is a half circle of radius r/2 drawn r wide, so it covers radius 0
            // to r: a filled half disk of radius r centred at (x, y).
            MxDrawPolyline pline = DrawPolyLine(x - r / 2, y, x + r / 2, y, r);
            pline.SetBulgeAt(0, 1);
            return pline;
        }

        /// <summary>
        /// 点取区域的图案填充：控件无边界识别，暂不绘制
        /// </summary>
        protected void DrawHatch(string pattern, double x, double y, double scale, double angle)
        {
        }

        private MxDrawDimAligned DrawDim(double x1, double y1, double x2, double y2, double tx, double ty, string text)
        {
            // DimensionText replaces the measured value in the label. RecomputeDimBlock runs last
            // so that the rebuilt block shows the text and styles set before it.
            MxDrawDimAligned dim = SetProp(curspace.AddDimAligned(x1, y1, x2, y2, tx, ty));
            dim.DimensionText = text;
            dim.DimensionStyle = mxdraw.DimStyle;
            dim.TextStyle = mxdraw.TextStyle;
            dim.RecomputeDimBlock(true);
            return dim;
        }

        /// <summary>
        /// 对齐标注：自(x, y)到(x + dx, y + dy)，尺寸线偏移(ox, oy)
        /// </summary>
        protected void DrawDimAligned(double x, double y, double dx, double dy, double ox, double oy, double val)
        {
            // The dimension line passes through the segment's midpoint moved by (ox, oy): from (0,
            // 0) with dx = 10, dy = 0, ox = 0, oy = 2 it passes (5, 2). "0.##" writes 3.456 as
            // "3.46" and 3.0 as "3".
            DrawDim(x, y, x + dx, y + dy, x + dx / 2 + ox, y + dy / 2 + oy, val.ToString("0.##"));
        }

        /// <summary>
        /// 竖向(vertical)或水平的尺寸标注，尺寸线过(tx, ty)
        /// </summary>
        protected void DrawDimRotated(double x1, double y1, double x2, double y2, double tx, double ty, double val, bool vertical)
        {
            // The second point is projected onto the first: vertical keeps x1 and measures along
            // y, horizontal keeps y1 and measures along x. The label still shows val, not the
            // measured length.
            if (vertical)
                DrawDim(x1, y1, x1, y2, tx, ty, val.ToString("0.##"));
            else
                DrawDim(x1, y1, x2, y1, tx, ty, val.ToString("0.##"));
        }

        /// <summary>
        /// 直径标注：过圆心的水平尺寸线
        /// </summary>
        protected void DrawDimDiametric(double x, double y, double r, double lead, double val)
        {
            // %%c is the CAD text code for the diameter sign, so val 10 reads as the sign followed
            // by 10. The dimension line lies lead above the centre.
            DrawDim(x - r, y, x + r, y, x, y + lead, "%%c" + val.ToString("0.##"));
        }

        /// <summary>
        /// 延长或截断直线，使其较近的端点落到曲线上
        /// </summary>
        protected void JoinLineToCurve(MxDrawLine line, MxDrawCurve curve)
        {
            // mcExtendThisEntity counts crossings on the line's extension too, so a line that
            // stops short of the curve still finds the point.
            MxDrawPoints points = line.IntersectWith(curve, MCAD_McExtendOption.mcExtendThisEntity);
            if (points == null || points.Count == 0)
                return;
            // Only the first intersection is used, and the endpoint nearer to it is moved; with no
            // intersection the line is left as it is.
            MxDrawPoint pt = points.Item(0);
            if (line.StartPoint.DistanceTo(pt) < line.EndPoint.DistanceTo(pt))
                line.StartPoint = pt;
            else
                line.EndPoint = pt;
        }

        protected void Swap(ref double a, ref double b)
        {
            double temp = a;
            a = b;
            b = temp;
        }

        /// <summary>
        /// 按断点{x1, y1, x2, y2}将多段线在 x1~x2 间断开，各段以当前图层颜色重绘，删除原线
        /// </summary>
        protected void SplitPline(MxDrawPolyline pline, List<double[]> breakPoints)
        {
            // Each break is turned so that its first point has the smaller x, and the breaks are
            // sorted by that x. Vertices x = 0, 10, 20 with a break from x 5 to 12 give two
            // pieces, 0 to 5 and 12 to 20.
            var gaps = breakPoints.Select(b => b[0] <= b[2] ? b : new double[] { b[2], b[3], b[0], b[1] }).OrderBy(b => b[0]).ToList();
            int k = 0;
            MxDrawPoints points = new MxDrawPointsClass();
            for (int i = 0; i < pline.NumVerts; i++)
            {
                MxDrawPoint pt = pline.GetPointAt(i);
                // k is never reset: breaks are consumed in order as the vertices advance in x.
                // Each break ends the current piece at its left point and starts a new one at its
                // right point.
                for (; k < gaps.Count && gaps[k][0] <= pt.x; k++)
                {
                    points.Add(gaps[k][0], gaps[k][1], 0);
                    // A piece with a single point is dropped, for example when a break starts
                    // before the first vertex.
                    if (points.Count > 1)
                        DrawPolyLine(points);
                    points = new MxDrawPointsClass();
                    points.Add(gaps[k][2], gaps[k][3], 0);
                }
                // A vertex lying inside the last break passed is skipped, which is how the 10 in
                // the example disappears.
                if (k > 0 && pt.x <= gaps[k - 1][2])
                    continue;
                points.Add(pt.x, pt.y, 0);
            }
            if (points.Count > 1)
                DrawPolyLine(points);
            // Only vertex positions are copied, so the pieces are straight segments with width 0.
            // They are drawn before the original is erased.
            pline.Erase();
        }
    }
}
