/*
 * Draws a sheet of pipe cross-section details into an MxDraw control. Draw collects the distinct
 * node diameters under each section name across all pipes, looks up each pair in
 * pipes.definedSections and passes the result to DrawSection. DrawSection writes a title, moves
 * the origin down and picks one of seven private routines by section.Type. Each routine lays out
 * geometry from the HDSection values on the "HD" layer key, then switches to "HD_dim" for
 * dimensions. Layer, colour and style are shared state on mxdraw, so every routine sets them
 * itself instead of relying on what the previous call left.
 */
using MxDrawXLib;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaVel
{
    public class HDDrawing : MxDrawing
    {
        /// <summary>
        /// Source of the pipe nodes, the layer and style dictionaries, and the definedSections
        /// lookup used by Draw.
        /// </summary>
        private Pipes pipes;
        /// <summary>
        /// Map the keys used in this class ("HD", "HD_dim", "HD_common") to the real layer and
        /// style names; the indexer lookups throw KeyNotFoundException if a key was never set in
        /// InitMxDrawStyle.
        /// </summary>
        private Dictionary<string, string> layers, dimStyles, textStyles;
        /// <summary>
        /// Used for titles and labels, and divided by 500 (giving 0.1) for the dimension style in
        /// InitMxDrawStyle.
        /// </summary>
        private readonly double textHeight = 50.0;

        public HDDrawing(AxMxDrawXLib.AxMxDrawX mxdraw, Pipes pipes) : base(mxdraw)
        {
            this.pipes = pipes;
            // Must run before any drawing, because every Draw* routine reads layers, dimStyles or
            // textStyles.
            this.InitMxDrawStyle();
            this.SetCurrentBlock("");
        }

        /// <summary>
        /// Takes the three name dictionaries from pipes and writes the keys this class needs into
        /// them; it also creates the "HD_common" dimension style in the drawing database.
        /// </summary>
        private void InitMxDrawStyle()
        {
            this.layers = pipes.layer;
            // Both keys point to layer "0"; geometry always switches via "HD" and dimensions via
            // "HD_dim", so remapping one key here moves all of that kind to another layer.
            layers["HD"] = "0";
            layers["HD_dim"] = "0";
            mxdraw.AddDimStyle("HD_common", null);
            this.dimStyles = pipes.dimstyle;
            dimStyles["HD_common"] = "HD_common";
            // The style just added is fetched back by name; if the lookup returns null, its
            // variables are simply left unset.
            MxDrawDimStyleTableRecord dimStyle = mxdraw.GetDatabase().GetDimStyleTable().GetAt("HD_common", false);
            if (dimStyle != null)
            {
                dimStyle.SetDimVarDouble(40, 400);
                // With textHeight 50 this sets 50 / 500 = 0.1.
                dimStyle.SetDimVarDouble(140, textHeight / 500);
            }

            this.textStyles = pipes.textstyle;
            textStyles["HD_common"] = "Standard";
            textStyles["HD_dim"] = "Standard";
        }

        public void Draw()
        {
            // A SortedSet per section name collapses duplicate diameters and yields them in
            // ascending order: nodes of "A" with 200, 100, 200 give {100, 200}.
            Dictionary<string, SortedSet<double>> styleSizes = new Dictionary<string, SortedSet<double>>();
            foreach (Pipe pipe in pipes.pipes)
            {
                foreach (Node node in pipe.nodes)
                {
                    string name = node.section.name;
                    if (!styleSizes.ContainsKey(name))
                        styleSizes[name] = new SortedSet<double>();
                    styleSizes[name].Add(node.section.diameter);
                }
            }

            MxPoint org = new MxPoint(0, 0);
            // Text and dimension styles are set once here for every section drawn below.
            mxdraw.TextStyle = textStyles["HD_common"];
            mxdraw.DimStyle = dimStyles["HD_common"];
            // Layout: the diameters of one style stack downward 6000 apart, and each style gets
            // its own column; column order follows Dictionary enumeration.
            foreach (string style in styleSizes.Keys)
            {
                foreach (double diameter in styleSizes[style])
                {
                    HDSection section = pipes.definedSections.Get(style, diameter);
                    // On the first missing pair the user sees the style and diameter and Draw
                    // returns at once: sections already drawn stay, and the rest and ZoomAll are
                    // skipped.
                    if (section == null)
                    {
                        MessageBox.Show(string.Format("缺少横断面数据：{0} DN{1}", style, diameter));
                        return;
                    }
                    this.DrawSection(section, org);
                    org.Y -= 6000;
                }

                // Every set holds at least one diameter, so Y is always below 0 here. Example:
                // three diameters at Y 0, -6000, -12000 leave Y at -18000, so the next style
                // starts at X + 8000, Y 0.
                if (org.Y < 0)
                {
                    org.X += 8000;
                    org.Y = 0;
                }
            }

            this.mxdraw.ZoomAll();
        }

        /// <summary>
        /// Writes the title, top-centred on org, and a short polyline beginning 250 left of org,
        /// then draws the body from 200 below. A Type matching none of the seven strings draws only
        /// the title, without an error.
        /// </summary>
        public void DrawSection(HDSection section, MxPoint org)
        {
            this.mxdraw.LayerName = layers["HD"];
            this.mxdraw.DrawCADColor = 0U;
            string typeName = "管道横断面图 DN" + section.Diameter.ToString();
            this.DrawHorText(org, typeName, textHeight, Hor.MIDDLE, Ver.TOP, 0.7);
            this.DrawHorPolyLine(new MxPoint(org.X - 250, org.Y), 2, 500, -5);
            // A new local point, so the caller's origin is not moved by this shift.
            org = new MxPoint(org.X, org.Y - 200);
            if (section.Type == "热水直埋")
                this.DrawZhiMai(section, org);
            else if (section.Type == "顶管")
                this.DrawDingGuan(section, org);
            else if (section.Type == "顶管+直埋")
                this.DrawDingGuanZhiMai(section, org);
            else if (section.Type == "不通行管沟")
                this.DrawBuTongXingDiGou(section, org);
            else if (section.Type == "通行管沟")
                this.DrawTongXingDiGou(section, org);
            else if (section.Type == "暗挖管沟")
                this.DrawAnWaDiGou(section, org);
            else if (section.Type == "架空")
                this.DrawJiaKong(section, org);
        }

        /// <summary>
        /// Two pipes at ±C in an open trench whose walls lean outward by tan(π/12) per unit of
        /// height. Example with Dw 500, H 600, B 300, C 400: depth c_h 1850, half bottom width 700,
        /// half top width 700 + 1850 × 0.2679 ≈ 1195.7.
        /// </summary>
        private void DrawZhiMai(HDSection section, MxPoint org)
        {
            this.mxdraw.LayerName = layers["HD"];
            double c = org.X;
            double c_h = section.Dw + section.H + 750;
            // The extra 100 places the ground line (bottomY = c_y + c_h) 100 below org.Y, under
            // the title.
            double c_y = org.Y - c_h - 100;
            double tanAlpha = Math.Tan(Math.PI / 12);
            double bottomC = section.B + section.C;
            double topC = bottomC + c_h * tanAlpha;
            double bottomY = c_y + c_h;
            // The ground line runs 100 past each wall top; the ground-mark loop below uses the
            // same ends.
            double tcx1 = c - topC - 100;
            double tcx2 = c + topC + 100;
            this.DrawLine(tcx1, bottomY, tcx2, bottomY);
            this.DrawLine(c - bottomC, c_y, c + bottomC, c_y);
            this.DrawLine(c - topC, bottomY, c - bottomC, c_y);
            this.DrawLine(c + topC, bottomY, c + bottomC, c_y);

            // A cross line at Dw + 2H above the floor, with its width from the same wall slope;
            // with the example values it is 1700 high and ≈ 1155.5 to each side.
            double topMax = section.Dw + section.H * 2;
            double topCx = bottomC + topMax * tanAlpha;
            double topY = c_y + topMax;
            this.DrawLine(c - topCx, topY, c + topCx, topY);

            this.mxdraw.DrawCADColorIndex = 3;
            double pipeC = section.C;
            // The pipe centre sits H + Dw / 2 above the floor, so the outer circle of diameter Dw
            // starts H above the trench floor.
            double pipeY = c_y + section.H + section.Dw / 2;
            this.DrawCirclePolyLine(c - pipeC, pipeY, section.Dgw / 2, 10);
            this.DrawCirclePolyLine(c + pipeC, pipeY, section.Dgw / 2, 10);
            this.DrawCircle(c - pipeC, pipeY, section.Dw / 2);
            this.DrawCircle(c + pipeC, pipeY, section.Dw / 2);

            // (Dw + Dgw) / 4 is midway between the radii Dgw / 2 and Dw / 2, so the hatch point
            // lands in the ring between the two circles; Dw 500 and Dgw 300 give 200 from the pipe
            // centre, between 150 and 250.
            double hatchC = pipeC + (section.Dw + section.Dgw) / 4;
            this.DrawHatch("AR-HBONE", c - hatchC, pipeY, 4, 0);
            this.DrawHatch("AR-HBONE", c + hatchC, pipeY, 4, 0);
            this.mxdraw.DrawCADColorIndex = 0;
            this.DrawMoon(c - pipeC, pipeY, section.Dgw / 2);
            this.DrawMoon(c + pipeC, pipeY, section.Dgw / 2);

            // Placed at the trench centre at pipe height, between the two pipes.
            this.DrawHatch("AR-SAND", c, pipeY, 30, 0);

            this.mxdraw.DrawCADColorIndex = 1; // red
            double topHalfHeight = topMax / 2;
            double topHalfCx = bottomC + topHalfHeight * tanAlpha;
            double topHalfY = c_y + topHalfHeight;
            this.DrawLine(c - topHalfCx, topHalfY, c + topHalfCx, topHalfY);

            // Vertical red guides at the floor corners and the pipe centres run up to the topMax
            // line; the centre line stops 50 above ground.
            this.DrawLine(c - bottomC, c_y, c - bottomC, topY);
            this.DrawLine(c + bottomC, c_y, c + bottomC, topY);
            this.DrawLine(c - section.C, c_y, c - section.C, topY);
            this.DrawLine(c + section.C, c_y, c + section.C, topY);
            this.DrawLine(c, c_y, c, bottomY + 50);
            this.mxdraw.DrawCADColorIndex = 0;

            double d_tapeX = 100, d_tapeY = 20;
            // 100 × 20 rectangles centred over each pipe, 500 above the pipe top (c_y + H + Dw);
            // the h7 dimension below measures the same 500.
            this.DrawRect(c - section.C - d_tapeX / 2, c_y + section.H + section.Dw + 500, d_tapeX, d_tapeY);
            this.DrawRect(c + section.C - d_tapeX / 2, c_y + section.H + section.Dw + 500, d_tapeX, d_tapeY);

            // Ground marks every 50 units, starting 25 inside each end of the ground line,
            // alternating two black slashes with a green zigzag reaching 60 below ground; the
            // example trench gives about 51 marks.
            bool yellow = true;
            for (double x = tcx1 + 25; x <= tcx2 - 25; x += 50)
            {
                if (yellow)
                {
                    this.mxdraw.DrawCADColorIndex = 0;
                    this.DrawLine(x - 5, bottomY, x - 25, bottomY - 20);
                    this.DrawLine(x + 5, bottomY, x - 15, bottomY - 20);
                }
                else
                {
                    this.mxdraw.DrawCADColorIndex = 3;
                    MxDrawPoints mxPoints = new MxDrawPointsClass();
                    mxPoints.Add(x - 12, bottomY, 0);
                    mxPoints.Add(x + 10, bottomY - 5, 0);
                    mxPoints.Add(x - 10, bottomY - 10, 0);
                    mxPoints.Add(x + 6, bottomY - 20, 0);
                    mxPoints.Add(x - 6, bottomY - 30, 0);
                    mxPoints.Add(x + 2, bottomY - 45, 0);
                    mxPoints.Add(x - 2, bottomY - 60, 0);
                    this.DrawPolyLine(mxPoints);
                }
                yellow = !yellow;
            }

            this.mxdraw.DrawCADColorIndex = 0;
            this.DrawLabelText(c - section.C, c_y + section.H + section.Dw + 500 + d_tapeY / 2, 30, 80, "标志带", textHeight);
            this.DrawLabelText(c + section.C, c_y + section.H + section.Dw + 500 + d_tapeY / 2, 30, 80, "标志带", textHeight);
            // Labels are anchored at the right floor corner.
            this.DrawLabelText(c + bottomC - 20, c_y + 100, 300, 100, "填中砂", textHeight);
            this.DrawLabelText(c + bottomC, c_y, 300, 50, "夯实", textHeight);
            this.DrawHorText(new MxPoint(c, c_y + c_h + 70), "管沟中心线", textHeight, Hor.MIDDLE, Ver.TOP, 0.7);

            // The dimensions below mirror the construction values above: H and 500 up the left
            // pipe, B and C segments under the floor at offset -150, and the full floor width at
            // -300.
            this.mxdraw.LayerName = layers["HD_dim"];
            this.DrawDimAligned(c - section.C, c_y + section.H + section.Dw, 0, 500, 200, 0, 500); // h7
            this.DrawDimAligned(c - section.C, c_y + section.H + section.Dw, 0, section.H, -section.Dw / 2 - 100, 0, section.H); // h1
            this.DrawDimAligned(c - section.C, c_y, 0, section.H, -section.Dw / 2 - 100, 0, section.H); // h2
            this.DrawDimAligned(c - section.C, c_y, -section.B, 0, 0, -150, section.B); // b1
            this.DrawDimAligned(c, c_y, -section.C, 0, 0, -150, section.C); // c1
            this.DrawDimAligned(c, c_y, section.C, 0, 0, -150, section.C); // c2
            this.DrawDimAligned(c + section.C, c_y, section.B, 0, 0, -150, section.B); // b2
            this.DrawDimAligned(c - bottomC, c_y, bottomC * 2, 0, 0, -300, bottomC * 2);
            return;
        }

        /// <summary>
        /// One pipe centred on org.X with its centre Dw / 2 + 200 below org. Two side circles at ±C
        /// sit at topY = cy + H, and a flat chord with two rectangles is placed where the pipe
        /// meets L3 above its bottom.
        /// </summary>
        private void DrawDingGuan(HDSection section, MxPoint org)
        {
            this.mxdraw.LayerName = layers["HD"];
            double c = org.X;
            double cy = org.Y - section.Dw / 2 - 200;
            // 管道
            this.mxdraw.DrawCADColorIndex = 6; // purple
            this.DrawCircle(c, cy, section.Dw / 2);

            // 外边界圆
            this.mxdraw.DrawCADColorIndex = 0;
            this.DrawCircle(c, cy, section.Dw / 2 + 200);

            // 沟槽
            double topY = cy + section.H; // 距离地表
            // Radius of the side circles. Example: Dw 1000, H 1500, L1 200, L2 300, L3 100 give
            // 500 + 1500 − 600 = 900.
            double markD = section.Dw / 2 + section.H - section.L1 - section.L2 - section.L3;
            this.mxdraw.DrawCADColorIndex = 3; // green
            this.DrawCirclePolyLine(c - section.C, topY, markD, 10);
            this.DrawCirclePolyLine(c + section.C, topY, markD, 10);
            double markOutterD = markD + 60;
            this.DrawCircle(c - section.C, topY, markOutterD);
            this.DrawCircle(c + section.C, topY, markOutterD);

            this.mxdraw.DrawCADColorIndex = 0;
            this.DrawMoon(c - section.C, topY, markD);
            this.DrawMoon(c + section.C, topY, markD);

            // Substituting markD gives postY = cy − Dw / 2 + L3, exactly postR below the centre,
            // so the flat line is a true chord of the pipe circle. With the example, postR = 400
            // and postW = √(250000 − 160000) = 300.
            double postY = topY - markD - section.L1 - section.L2;
            double postR = section.Dw / 2 - section.L3;
            double postW = this.CalcChord(section.Dw, postR);
            this.DrawLine(c - postW, postY, c + postW, postY); // flat
            double postCx = 500;
            // 500-wide rectangles, L2 tall, centred under each side circle and standing on the
            // flat line.
            this.DrawRect(c - section.C - postCx / 2, postY, postCx, section.L2);
            this.DrawRect(c + section.C - postCx / 2, postY, postCx, section.L2);

            this.mxdraw.DrawCADColorIndex = 1; // red
            this.DrawLine(c, cy + section.Dw / 2, c, cy - section.Dw / 2); // vert
            this.DrawLine(c + section.Dw / 2, cy, c - section.Dw / 2, cy); // horz
            // The half-chord at horizontal offset C, so the red verticals at ±C end on the pipe
            // circle; C 300 with Dw 1000 gives 400.
            double pipeLen = this.CalcChord(section.Dw, section.C);
            this.DrawLine(c - section.C, cy + pipeLen, c - section.C, cy - pipeLen); // left vert
            this.DrawLine(c + section.C, cy + pipeLen, c + section.C, cy - pipeLen); // right vert
            // The half-chord at height H above the centre, drawn as the top line at topY; an H of
            // zero skips the line and its matching dimension.
            double pipeTop = this.CalcChord(section.Dw, section.H);
            if (Math.Abs(section.H) > 0)
                this.DrawLine(c - pipeTop, cy + section.H, c + pipeTop, cy + section.H); // top

            this.mxdraw.DrawCADColorIndex = 0;

            this.mxdraw.DrawCADColorIndex = 4; // cyan
            this.mxdraw.LayerName = layers["HD_dim"];
            this.DrawDimDiametric(c, cy, section.Dw / 2, 200, section.Dw); // d1
            this.DrawDimAligned(c, topY, -section.C, 0, 0, markOutterD + 100, section.C);
            this.DrawDimAligned(c, topY, section.C, 0, 0, markOutterD + 100, section.C);
            this.DrawDimAligned(c - section.C, topY, -pipeTop + section.C, 0, 0, markOutterD + 100, pipeTop - section.C);
            this.DrawDimAligned(c + section.C, topY, pipeTop - section.C, 0, 0, markOutterD + 100, pipeTop - section.C);
            this.DrawDimRotated(c - section.C, topY - markD, c - section.C + postCx / 2, topY - markD - section.L1, c - section.C / 2 + postCx / 4, topY - markD - section.L1 / 2, section.L1, true);
            this.DrawDimAligned(c - section.C + postCx / 2, topY - markD - section.L1, 0, -section.L2, section.C / 2 - postCx / 4, 0, section.L2);
            this.DrawDimRotated(c, cy - section.Dw / 2, c - section.C + postCx / 2, topY - markD - section.L1 - section.L2, c - section.C / 2 + postCx / 4, cy - section.Dw / 2 + section.L3 / 2, section.L3, true);
            // cover1 and cover2 order cy and topY, so the vertical dimensions run from lower to
            // higher whichever sign H has.
            double cover1 = Math.Max(cy, topY);
            double cover2 = Math.Min(cy, topY);
            this.DrawDimRotated(c, cy + section.Dw / 2, c + section.Dw / 2, cover1, c + section.Dw / 2 + 400, (cy + section.Dw / 2 + cover1) / 2, cy + section.Dw / 2 - cover1, true);
            if (Math.Abs(section.H) > 0)
                this.DrawDimAligned(c + section.Dw / 2, cover2, 0, cover1 - cover2, 400, 0, cover1 - cover2);
            // Both dimensions start at the right end of the flat chord, postW right of centre at
            // cy − Dw / 2 + L3.
            this.DrawDimRotated(c + postW, cy - section.Dw / 2 + section.L3, c + section.Dw / 2, cover2, c + section.Dw / 2 + 400, (cy - section.Dw / 2 + section.L3 + cover2) / 2, cover2 - (cy - section.Dw / 2 + section.L3), true);
            this.DrawDimRotated(c + postW, cy - section.Dw / 2 + section.L3, c, cy + section.Dw / 2, c + section.Dw / 2 + 600, cy + section.L3 / 2, section.Dw - section.L3, true);

            this.mxdraw.DrawCADColorIndex = 0; // reset to default
        }

        /// <summary>
        /// Two pipes at ±C with centres Dw / 2 + 800 below org: a purple circle of radius Dw / 2
        /// with a black ring 100 outside it, and a green polyline circle of radius Dgw / 2 with a
        /// ring 70 outside that. Red lines cross both pipes and span from outer edge to outer edge.
        /// </summary>
        private void DrawDingGuanZhiMai(HDSection section, MxPoint org)
        {
            this.mxdraw.LayerName = layers["HD"];
            double r1 = section.Dgw / 2;
            double r2 = section.Dw / 2;
            double x = org.X;
            double y1 = org.Y - section.Dw / 2 - 800;
            double cx = section.C;
            this.mxdraw.DrawCADColorIndex = 6;
            this.DrawCircle(x - cx, y1, section.Dw / 2);
            this.DrawCircle(x + cx, y1, section.Dw / 2);
            this.mxdraw.DrawCADColorIndex = 0;
            this.DrawCircle(x - cx, y1, section.Dw / 2 + 100);
            this.DrawCircle(x + cx, y1, section.Dw / 2 + 100);

            double markR = r1 + 70;
            this.mxdraw.DrawCADColorIndex = 3;
            this.DrawCirclePolyLine(x - cx, y1, r1, 10);
            this.DrawCirclePolyLine(x + cx, y1, r1, 10);
            this.DrawCircle(x - cx, y1, markR);
            this.DrawCircle(x + cx, y1, markR);
            this.mxdraw.DrawCADColorIndex = 0;
            this.DrawMoon(x - cx, y1, r1);
            this.DrawMoon(x + cx, y1, r1);

            this.mxdraw.DrawCADColorIndex = 1;
            this.DrawLine(x - cx - r2, y1, x + cx + r2, y1);
            this.DrawLine(x, y1 + r2, x, y1 - r2);
            this.DrawLine(x - cx, y1 + r2, x - cx, y1 - r2);
            this.DrawLine(x + cx, y1 + r2, x + cx, y1 - r2);

            this.mxdraw.DrawCADColorIndex = 0;

            this.mxdraw.DrawCADColorIndex = 4;
            this.mxdraw.LayerName = layers["HD_dim"];
            this.DrawDimDiametric(x - cx, y1, r2, 200, section.Dw);
            // The two rotated dimensions measure r2 from each outer quadrant point, and the
            // aligned pair measure C on each side of the centre 400 below the pipes.
            this.DrawDimRotated(x - cx - r2, y1, x - cx, y1 - r2, x - cx - r2 / 2, y1 - r2 - 400, r2, false);
            this.DrawDimRotated(x + cx + r2, y1, x + cx, y1 - r2, x + cx + r2 / 2, y1 - r2 - 400, r2, false);
            this.DrawDimAligned(x, y1 - r2, -section.C, 0, 0, -400, section.C);
            this.DrawDimAligned(x, y1 - r2, section.C, 0, 0, -400, section.C);
            this.DrawDimRotated(x + cx, y1 + r2, x + cx + r2, y1, x + cx + r2 + 300, y1 + r2 / 2, r2, true);
            this.DrawDimRotated(x + cx, y1 - r2, x + cx + r2, y1, x + cx + r2 + 300, y1 - r2 / 2, r2, true);
        }

        /// <summary>
        /// A rectangular channel 2(B + C) wide and Dw high, with its floor Dw + 100 below org.
        /// Pipes at ±C sit at y2 = y1 + G, each on a support: two posts from the pipe down to a
        /// 10-high plate L1 below the pipe bottom, and a base block L2 − 20 high on the floor.
        /// </summary>
        private void DrawBuTongXingDiGou(HDSection section, MxPoint org)
        {
            this.mxdraw.LayerName = layers["HD"];
            double r = section.Dgw / 2;
            double x = org.X;
            double y1 = org.Y - section.Dw - 100;
            double y2 = y1 + section.G;
            double cx = section.C;
            double pipe1x = x - cx;
            double pipe2x = x + cx;
            double halfC1 = section.B + section.C;
            double markR = r + 50;
            this.mxdraw.DrawCADColorIndex = 3;
            this.DrawCirclePolyLine(pipe1x, y2, r, 10);
            this.DrawCirclePolyLine(pipe2x, y2, r, 10);
            this.DrawCircle(pipe1x, y2, markR);
            this.DrawCircle(pipe2x, y2, markR);
            this.mxdraw.DrawCADColorIndex = 0;
            this.DrawMoon(pipe1x, y2, r);
            this.DrawMoon(pipe2x, y2, r);

            double fulcrumR = r;
            // Posts at ±r / 2 meet the circle √3 / 2 · r below the centre, since √(r² − r² / 4) =
            // r√3 / 2; r 150 gives ±75 and ≈ 129.9.
            double fulcrumR2 = Math.Sqrt(3) * fulcrumR / 2;
            double fulcrumY = y2 - r - section.L1;
            this.DrawLine(pipe1x - fulcrumR / 2, fulcrumY + 10, pipe1x - fulcrumR / 2, y2 - fulcrumR2);
            this.DrawLine(pipe1x + fulcrumR / 2, fulcrumY + 10, pipe1x + fulcrumR / 2, y2 - fulcrumR2);
            this.DrawLine(pipe2x - fulcrumR / 2, fulcrumY + 10, pipe2x - fulcrumR / 2, y2 - fulcrumR2);
            this.DrawLine(pipe2x + fulcrumR / 2, fulcrumY + 10, pipe2x + fulcrumR / 2, y2 - fulcrumR2);
            // Half width of the plate; the purple slants run 30 outward and 20 down from its ends.
            double fulcrumW = fulcrumR / 2 + 40;
            this.DrawRect(pipe1x - fulcrumW, fulcrumY, fulcrumW * 2, 10);
            this.DrawRect(pipe2x - fulcrumW, fulcrumY, fulcrumW * 2, 10);
            this.mxdraw.DrawCADColorIndex = 6;
            this.DrawLine(pipe1x - fulcrumW, fulcrumY, pipe1x - fulcrumW - 30, fulcrumY - 20);
            this.DrawLine(pipe1x + fulcrumW, fulcrumY, pipe1x + fulcrumW + 30, fulcrumY - 20);
            this.DrawLine(pipe2x - fulcrumW, fulcrumY, pipe2x - fulcrumW - 30, fulcrumY - 20);
            this.DrawLine(pipe2x + fulcrumW, fulcrumY, pipe2x + fulcrumW + 30, fulcrumY - 20);
            // The base block is 60 wider than the plate, 30 on each side.
            this.DrawRect(pipe1x - fulcrumW - 30, y1, fulcrumW * 2 + 60, section.L2 - 20);
            this.DrawRect(pipe2x - fulcrumW - 30, y1, fulcrumW * 2 + 60, section.L2 - 20);

            this.DrawRect(x - halfC1, y1, halfC1 * 2, section.Dw);

            this.mxdraw.DrawCADColorIndex = 1;
            this.DrawLine(x - halfC1, y2, x + halfC1, y2);
            this.DrawLine(x, y1, x, y1 + section.Dw);
            this.DrawLine(pipe1x, y1, pipe1x, y1 + section.Dw);
            this.DrawLine(pipe2x, y1, pipe2x, y1 + section.Dw);

            this.mxdraw.DrawCADColorIndex = 0;

            this.mxdraw.LayerName = layers["HD_dim"];
            this.DrawDimRotated(pipe1x, y2 - r, pipe1x + fulcrumW, fulcrumY, (x + pipe1x + fulcrumW + 30) / 2, y1 + section.L2 + section.L1 / 2, section.L1, true);
            this.DrawDimRotated(pipe1x + fulcrumW + 30, y1, pipe1x + fulcrumW, fulcrumY, (x + pipe1x + fulcrumW + 30) / 2, y1 + section.L2 / 2, section.L2, true);
            this.DrawDimAligned(pipe1x, y1, section.C, 0, 0, -150, section.C);
            this.DrawDimAligned(pipe1x, y1, -section.B, 0, 0, -150, section.B);
            this.DrawDimAligned(pipe2x, y1, -section.C, 0, 0, -150, section.C);
            this.DrawDimAligned(pipe2x, y1, section.B, 0, 0, -150, section.B);
            this.DrawDimAligned(x - halfC1, y1, halfC1 * 2, 0, 0, -300, halfC1 * 2);
            // On the right, G and Dw − G stack at offset 150, and the total Dw sits at 300.
            this.DrawDimAligned(x + halfC1, y1, 0, section.G, 150, 0, section.G);
            this.DrawDimAligned(x + halfC1, y1 + section.G, 0, section.Dw - section.G, 150, 0, section.Dw - section.G);
            this.DrawDimAligned(x + halfC1, y1, 0, section.Dw, 300, 0, section.Dw);
        }

        /// <summary>
        /// Same statements and geometry as DrawBuTongXingDiGou, line for line; a change to one must
        /// be made to the other to keep the two sections alike.
        /// </summary>
        private void DrawTongXingDiGou(HDSection section, MxPoint org)
        {
            this.mxdraw.LayerName = layers["HD"];
            double r = section.Dgw / 2;
            double x = org.X;
            double y1 = org.Y - section.Dw - 100;
            double y2 = y1 + section.G;
            double cx = section.C;
            double pipe1x = x - cx;
            double pipe2x = x + cx;
            double halfC1 = section.B + section.C;
            double markR = r + 50;
            this.mxdraw.DrawCADColorIndex = 3;
            this.DrawCirclePolyLine(pipe1x, y2, r, 10);
            this.DrawCirclePolyLine(pipe2x, y2, r, 10);
            this.DrawCircle(pipe1x, y2, markR);
            this.DrawCircle(pipe2x, y2, markR);
            this.mxdraw.DrawCADColorIndex = 0;
            this.DrawMoon(pipe1x, y2, r);
            this.DrawMoon(pipe2x, y2, r);

            double fulcrumR = r;
            double fulcrumR2 = Math.Sqrt(3) * fulcrumR / 2;
            double fulcrumY = y2 - r - section.L1;
            this.DrawLine(pipe1x - fulcrumR / 2, fulcrumY + 10, pipe1x - fulcrumR / 2, y2 - fulcrumR2);
            this.DrawLine(pipe1x + fulcrumR / 2, fulcrumY + 10, pipe1x + fulcrumR / 2, y2 - fulcrumR2);
            this.DrawLine(pipe2x - fulcrumR / 2, fulcrumY + 10, pipe2x - fulcrumR / 2, y2 - fulcrumR2);
            this.DrawLine(pipe2x + fulcrumR / 2, fulcrumY + 10, pipe2x + fulcrumR / 2, y2 - fulcrumR2);
            double fulcrumW = fulcrumR / 2 + 40;
            this.DrawRect(pipe1x - fulcrumW, fulcrumY, fulcrumW * 2, 10);
            this.DrawRect(pipe2x - fulcrumW, fulcrumY, fulcrumW * 2, 10);
            this.mxdraw.DrawCADColorIndex = 6;
            this.DrawLine(pipe1x - fulcrumW, fulcrumY, pipe1x - fulcrumW - 30, fulcrumY - 20);
            this.DrawLine(pipe1x + fulcrumW, fulcrumY, pipe1x + fulcrumW + 30, fulcrumY - 20);
            this.DrawLine(pipe2x - fulcrumW, fulcrumY, pipe2x - fulcrumW - 30, fulcrumY - 20);
            this.DrawLine(pipe2x + fulcrumW, fulcrumY, pipe2x + fulcrumW + 30, fulcrumY - 20);
            this.DrawRect(pipe1x - fulcrumW - 30, y1, fulcrumW * 2 + 60, section.L2 - 20);
            this.DrawRect(pipe2x - fulcrumW - 30, y1, fulcrumW * 2 + 60, section.L2 - 20);

            this.DrawRect(x - halfC1, y1, halfC1 * 2, section.Dw);

            this.mxdraw.DrawCADColorIndex = 1;
            this.DrawLine(x - halfC1, y2, x + halfC1, y2);
            this.DrawLine(x, y1, x, y1 + section.Dw);
            this.DrawLine(pipe1x, y1, pipe1x, y1 + section.Dw);
            this.DrawLine(pipe2x, y1, pipe2x, y1 + section.Dw);

            this.mxdraw.DrawCADColorIndex = 0;
            this.mxdraw.LayerName = layers["HD_dim"];
            this.DrawDimRotated(pipe1x, y2 - r, pipe1x + fulcrumW, fulcrumY, (x + pipe1x + fulcrumW + 30) / 2, y1 + section.L2 + section.L1 / 2, section.L1, true);
            this.DrawDimRotated(pipe1x + fulcrumW + 30, y1, pipe1x + fulcrumW, fulcrumY, (x + pipe1x + fulcrumW + 30) / 2, y1 + section.L2 / 2, section.L2, true);
            this.DrawDimAligned(pipe1x, y1, section.C, 0, 0, -150, section.C);
            this.DrawDimAligned(pipe1x, y1, -section.B, 0, 0, -150, section.B);
            this.DrawDimAligned(pipe2x, y1, -section.C, 0, 0, -150, section.C);
            this.DrawDimAligned(pipe2x, y1, section.B, 0, 0, -150, section.B);
            this.DrawDimAligned(x - halfC1, y1, halfC1 * 2, 0, 0, -300, halfC1 * 2);
            this.DrawDimAligned(x + halfC1, y1, 0, section.G, 150, 0, section.G);
            this.DrawDimAligned(x + halfC1, y1 + section.G, 0, section.Dw - section.G, 150, 0, section.Dw - section.G);
            this.DrawDimAligned(x + halfC1, y1, 0, section.Dw, 300, 0, section.Dw);
        }

        /// <summary>
        /// Pipes and supports as in DrawBuTongXingDiGou, but the channel walls stop at y3 and the
        /// roof is the upper half of an ellipse centred at (x, y3).
        /// </summary>
        private void DrawAnWaDiGou(HDSection section, MxPoint org)
        {
            this.mxdraw.LayerName = layers["HD"];
            double r = section.Dgw / 2;
            double x = org.X;
            double y1 = org.Y - section.Dw - 100;
            double y2 = y1 + section.G;
            // The wall top sits H below the channel top; Dw 2000 and H 500 give walls 1500 tall.
            double y3 = y1 + section.Dw - section.H;
            double cx = section.C;
            double pipe1x = x - cx;
            double pipe2x = x + cx;
            double halfC1 = section.B + section.C;
            double markR = r + 50;
            this.mxdraw.DrawCADColorIndex = 3;
            this.DrawCirclePolyLine(pipe1x, y2, r, 10);
            this.DrawCirclePolyLine(pipe2x, y2, r, 10);
            this.DrawCircle(pipe1x, y2, markR);
            this.DrawCircle(pipe2x, y2, markR);
            this.mxdraw.DrawCADColorIndex = 0;
            this.DrawMoon(pipe1x, y2, r);
            this.DrawMoon(pipe2x, y2, r);

            double fulcrumR = r;
            double fulcrumR2 = Math.Sqrt(3) * fulcrumR / 2;
            double fulcrumY = y2 - r - section.L1;
            this.DrawLine(pipe1x - fulcrumR / 2, fulcrumY + 10, pipe1x - fulcrumR / 2, y2 - fulcrumR2);
            this.DrawLine(pipe1x + fulcrumR / 2, fulcrumY + 10, pipe1x + fulcrumR / 2, y2 - fulcrumR2);
            this.DrawLine(pipe2x - fulcrumR / 2, fulcrumY + 10, pipe2x - fulcrumR / 2, y2 - fulcrumR2);
            this.DrawLine(pipe2x + fulcrumR / 2, fulcrumY + 10, pipe2x + fulcrumR / 2, y2 - fulcrumR2);
            double fulcrumW = fulcrumR / 2 + 40;
            this.DrawRect(pipe1x - fulcrumW, fulcrumY, fulcrumW * 2, 10);
            this.DrawRect(pipe2x - fulcrumW, fulcrumY, fulcrumW * 2, 10);
            this.mxdraw.DrawCADColorIndex = 6;
            this.DrawLine(pipe1x - fulcrumW, fulcrumY, pipe1x - fulcrumW - 30, fulcrumY - 20);
            this.DrawLine(pipe1x + fulcrumW, fulcrumY, pipe1x + fulcrumW + 30, fulcrumY - 20);
            this.DrawLine(pipe2x - fulcrumW, fulcrumY, pipe2x - fulcrumW - 30, fulcrumY - 20);
            this.DrawLine(pipe2x + fulcrumW, fulcrumY, pipe2x + fulcrumW + 30, fulcrumY - 20);
            this.DrawRect(pipe1x - fulcrumW - 30, y1, fulcrumW * 2 + 60, section.L2 - 20);
            this.DrawRect(pipe2x - fulcrumW - 30, y1, fulcrumW * 2 + 60, section.L2 - 20);

            MxDrawPoints mxPoints = new MxDrawPointsClass();
            mxPoints.Add(x - halfC1, y3, 0);
            mxPoints.Add(x - halfC1, y1, 0);
            mxPoints.Add(x + halfC1, y1, 0);
            mxPoints.Add(x + halfC1, y3, 0);
            // Open polyline, left wall, floor and right wall, so the arc below closes the outline.
            this.DrawPolyLine(mxPoints);
            MxDrawEllipse curve = this.DrawEllipse(x, y3, halfC1 * 2, section.H * 2);
            // Angles 0 to π keep only the upper half of the ellipse.
            curve.StartAngle = 0;
            curve.EndAngle = Math.PI;

            this.mxdraw.DrawCADColorIndex = 1;
            this.DrawLine(x - halfC1, y2, x + halfC1, y2);
            this.DrawLine(x, y1, x, y1 + section.Dw);
            // These lines are drawn the full Dw tall, reaching y1 + Dw, before being passed to
            // JoinLineToCurve with the arc.
            MxDrawLine pipe1 = this.DrawLine(pipe1x, y1, pipe1x, y1 + section.Dw);
            MxDrawLine pipe2 = this.DrawLine(pipe2x, y1, pipe2x, y1 + section.Dw);
            this.JoinLineToCurve(pipe1, curve as MxDrawCurve);
            this.JoinLineToCurve(pipe2, curve as MxDrawCurve);

            this.mxdraw.DrawCADColorIndex = 0;
            this.mxdraw.LayerName = layers["HD_dim"];
            this.DrawDimRotated(pipe1x, y2 - r, pipe1x + fulcrumW, fulcrumY, (x + pipe1x + fulcrumW + 30) / 2, y1 + section.L2 + section.L1 / 2, section.L1, true);
            this.DrawDimRotated(pipe1x + fulcrumW + 30, y1, pipe1x + fulcrumW, fulcrumY, (x + pipe1x + fulcrumW + 30) / 2, y1 + section.L2 / 2, section.L2, true);
            this.DrawDimAligned(pipe1x, y1, section.C, 0, 0, -150, section.C);
            this.DrawDimAligned(pipe1x, y1, -section.B, 0, 0, -150, section.B);
            this.DrawDimAligned(pipe2x, y1, -section.C, 0, 0, -150, section.C);
            this.DrawDimAligned(pipe2x, y1, section.B, 0, 0, -150, section.B);
            this.DrawDimAligned(x - halfC1, y1, halfC1 * 2, 0, 0, -300, halfC1 * 2);
            this.DrawDimAligned(x + halfC1, y1, 0, section.G, 150, 0, section.G);
            // The middle dimension stops at y3, and the rotated one measures H from the crown at
            // y1 + Dw down to the wall top.
            this.DrawDimAligned(x + halfC1, y1 + section.G, 0, section.Dw - section.G - section.H, 150, 0, section.Dw - section.G - section.H);
            this.DrawDimRotated(x, y1 + section.Dw, x + halfC1, y3, x + halfC1 + 150, y3 + section.H / 2, section.H, true);
            this.DrawDimAligned(x + halfC1, y1, 0, section.Dw, 300, 0, section.Dw);
        }

        /// <summary>
        /// Two pipes at ±C resting on a block B wide and L2 tall; the pipe centre y2 = y1 + L2 + Dw
        /// / 2 puts the outer circle on the top of the block.
        /// </summary>
        private void DrawJiaKong(HDSection section, MxPoint org)
        {
            this.mxdraw.LayerName = layers["HD"];
            double x = org.X;
            double y1 = org.Y - section.Dw - section.L2 - 100;
            double y2 = y1 + section.L2 + section.Dw / 2;
            double s2 = section.B / 2;
            this.mxdraw.DrawCADColorIndex = 3;
            double pipeC = section.C;
            double pipeR = section.Dgw / 2;
            double pipeR2 = section.Dw / 2;
            this.DrawCirclePolyLine(x - pipeC, y2, pipeR, 10);
            this.DrawCirclePolyLine(x + pipeC, y2, pipeR, 10);
            this.DrawCircle(x - pipeC, y2, pipeR2);
            this.DrawCircle(x + pipeC, y2, pipeR2);
            double hatchC = pipeC + (section.Dw + section.Dgw) / 4;
            this.DrawHatch("AR-HBONE", x - hatchC, y2, 4, 0);
            this.DrawHatch("AR-HBONE", x + hatchC, y2, 4, 0);

            this.mxdraw.DrawCADColorIndex = 0;
            this.DrawMoon(x - pipeC, y2, pipeR);
            this.DrawMoon(x + pipeC, y2, pipeR);

            this.mxdraw.DrawCADColorIndex = 1;
            this.DrawLine(x - s2, y2, x + s2, y2);
            this.DrawLine(x, y2 + pipeR2, x, y2 - pipeR2);
            this.DrawLine(x - pipeC, y2 + pipeR2, x - pipeC, y2 - pipeR2);
            this.DrawLine(x + pipeC, y2 + pipeR2, x + pipeC, y2 - pipeR2);

            this.mxdraw.DrawCADColorIndex = 0;
            this.DrawRect(x - s2, y1, section.B, section.L2);

            this.mxdraw.LayerName = layers["HD_dim"];
            // Distance from each pipe centre to the block edge; B 1600 and C 400 give 400.
            double lenDim = s2 - section.C;
            this.DrawDimAligned(x - section.C, y1, -lenDim, 0, 0, -150, lenDim);
            this.DrawDimAligned(x, y1, -section.C, 0, 0, -150, section.C);
            this.DrawDimAligned(x, y1, section.C, 0, 0, -150, section.C);
            this.DrawDimAligned(x + section.C, y1, lenDim, 0, 0, -150, lenDim);
            this.DrawDimAligned(x - s2, y1, s2 * 2, 0, 0, -300, s2 * 2);
            this.DrawDimAligned(x + s2, y1, 0, section.L2, 150, 0, section.L2);
            this.DrawDimAligned(x + s2, y1 + section.L2, 0, section.Dw, 150, 0, section.Dw);
        }

        /// <summary>
        /// Returns the half-length of a chord at distance b from the centre of a circle of diameter
        /// d. Example: d 1000 and b 300 give √(250000 − 90000) = 400. When |b| is greater than d /
        /// 2, Math.Sqrt gets a negative value and returns NaN.
        /// </summary>
        private double CalcChord(double d, double b)
        {
            return Math.Sqrt((d * d / 4) - (b * b));
        }
    }
}
