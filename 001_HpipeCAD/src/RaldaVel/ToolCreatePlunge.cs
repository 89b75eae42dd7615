/*
 * Places interpolated ground-level labels along a path the user picks over an existing terrain
 * drawing. Run stops unless at least one ground label exists on the ground layer. It then collects
 * picked points, looks for the ground label under each pick and redraws a preview polyline after
 * every pick. Each pair of consecutive picks becomes a PlungeData entry that FormPlunge edits. On
 * OK, CreatePlunge walks the preview polyline segment by segment and writes new labels on their
 * own layer, replacing any label already at the same spot. GetGndLevel turns a block or text label
 * into its elevation for those pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaVel
{
    class ToolCreatePlunge
    {
        /// <summary>
        /// Drawing control that is refreshed while the user picks and regenerated after block
        /// labels are written; CreatePlunge takes its database to add the layer and the labels.
        /// </summary>
        private AxMxDrawXLib.AxMxDrawX mxDrawX;

        public ToolCreatePlunge(AxMxDrawXLib.AxMxDrawX ctrl)
        {
            this.mxDrawX = ctrl;
        }

        public void Run()
        {
            //首先判断有没有地面对象
            MxDrawXLib.MxDrawSelectionSet ss = new MxDrawXLib.MxDrawSelectionSetClass();
            MxDrawXLib.MxDrawResbuf rb = new MxDrawXLib.MxDrawResbufClass();
            // The filter matches entities on the ground layer (DXF group code 8 is the layer name)
            // and of the ground entity type; the same rb is reused for every later window search,
            // so only ground labels are ever found.
            rb.AddStringEx(Pipes.dwgPipes.gndEntityLayer, 8);
            rb.AddStringEx(Pipes.dwgPipes.gndEntityType, 5020);
            ss.Select(MxDrawXLib.MCAD_McSelect.mcSelectionSetAll, null, null, rb);
            if(ss.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("请先生成三维地形。");
                return;
            }
            // The first ground label serves as the fallback when no label lies near a pick. It is
            // also the template whose type, block name, text height and colour every new label
            // copies.
            MxDrawXLib.MxDrawEntity gndEntity = ss.Item(0);
            MxDrawXLib.MxDrawApplication acadApp = new MxDrawXLib.MxDrawApplicationClass();
            MxDrawXLib.MxDrawUtility acadUtil = new MxDrawXLib.MxDrawUtilityClass();

            //获取开始多段线起点
            MxDrawXLib.MxDrawPoint startPoint = acadUtil.GetPoint(null, "\n选择起点");
            MxDrawXLib.MxDrawPoint curPoint = startPoint;

            if (startPoint != null)
            {
                //绘制一条多段线，以便监视用户的动作
                List<MxDrawXLib.MxDrawEntity> gndEntities = new List<MxDrawXLib.MxDrawEntity>();
                MxDrawXLib.MxDrawPoints points = new MxDrawXLib.MxDrawPointsClass();
                MxDrawXLib.MxDrawPolyline copyPline = null;
                points.Add2(startPoint);
                // A 10 x 10 square centred on the pick (±5 in x and y) is the search window; for a
                // pick at (100, 200) it spans (95, 195) to (105, 205).
                MxDrawXLib.MxDrawPoint pt1 = new MxDrawXLib.MxDrawPointClass 
                { 
                    x = startPoint.x - 5,
                    y = startPoint.y - 5,
                    z = 0,
                };
                MxDrawXLib.MxDrawPoint pt2 = new MxDrawXLib.MxDrawPointClass 
                {
                    x = startPoint.x + 5,
                    y = startPoint.y + 5,
                    z = 0,
                };
                MxDrawXLib.MxDrawEntity startEntity = null;
                ss.Select(MxDrawXLib.MCAD_McSelect.mcSelectionSetCrossing, pt1, pt2, rb);
                if (ss.Count > 0)
                {
                    startEntity = ss.Item(0);
                }
                // Null is stored when the window is empty, which keeps gndEntities index-aligned
                // with the picked points and therefore with the polyline vertices.
                gndEntities.Add(startEntity);

                while (true)
                {
                    MxDrawXLib.MxDrawPoint nextPoint = acadUtil.GetPoint(curPoint, "\n选择下一点");
                    // GetPoint returns null when the user ends or cancels picking, and that ends
                    // the loop.
                    if (nextPoint == null) break;
                    else
                    {
                        MxDrawXLib.MxDrawPoint pt11 = new MxDrawXLib.MxDrawPointClass
                        {
                            x = nextPoint.x - 5,
                            y = nextPoint.y - 5,
                            z = 0,
                        };
                        MxDrawXLib.MxDrawPoint pt22 = new MxDrawXLib.MxDrawPointClass
                        {
                            x = nextPoint.x + 5,
                            y = nextPoint.y + 5,
                            z = 0,
                        };
                        MxDrawXLib.MxDrawEntity nextEntity = null;
                        MxDrawXLib.MxDrawSelectionSet ss1 = new MxDrawXLib.MxDrawSelectionSetClass();
                        ss1.Select(MxDrawXLib.MCAD_McSelect.mcSelectionSetCrossing, pt11, pt22, rb);
                        if (ss1.Count > 0)
                        {
                            nextEntity = ss1.Item(0);
                        }
                        gndEntities.Add(nextEntity);

                        curPoint = nextPoint;
                        points.Add2(nextPoint);

                        // The preview is rebuilt from all points after each pick; the old polyline
                        // is erased first, so only one preview exists at a time.
                        if (copyPline != null)
                        {
                            copyPline.Erase();
                            copyPline = null;
                        }
                        // A segment can only be drawn from the second point on; if the user stops
                        // right after the start point, copyPline stays null and nothing is
                        // created.
                        if (points.Count > 1)
                        {
                            copyPline = acadApp.WorkingDatabase().CurrentSpace().AddPolyline2(points, 0);
                        }
                        this.mxDrawX.Refresh();
                    }
                }
                List<PlungeData> arPlunges = new List<PlungeData>();
                // One PlungeData per polyline segment: n picked points give n - 1 entries, each
                // holding the two end elevations and a default spacing of 5 along the path.
                // CreatePlunge relies on entry i matching segment i.
                for (int i = 0; i < gndEntities.Count - 1; i++)
                {
                    MxDrawXLib.MxDrawEntity gndEntity1 = gndEntities.ElementAt(i);
                    MxDrawXLib.MxDrawEntity gndEntity2 = gndEntities.ElementAt(i + 1);
                    // A pick with no label nearby takes the elevation of the first ground label
                    // instead.
                    if (gndEntity1 == null) gndEntity1 = gndEntity;
                    if (gndEntity2 == null) gndEntity2 = gndEntity;
                    PlungeData plunge = new PlungeData(GetGndLevel(gndEntity1), GetGndLevel(gndEntity2), 5);
                    arPlunges.Add(plunge);
                }
                FormPlunge frmPlunge = new FormPlunge(arPlunges);
                // The dialog appears only when a preview polyline exists. CreatePlunge reads that
                // polyline's vertices and distances, so it must run before the erase below.
                if(copyPline != null && frmPlunge.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    CreatePlunge(gndEntity, copyPline, arPlunges);
                }
                // The preview is only a guide and is removed whether or not labels were created.
                if (copyPline != null)
                {
                    copyPline.Erase();
                }
            }
        }

        /// <summary>
        /// For each segment i, between vertices i and i+1, places a label every plunge.dist along
        /// the path. Each elevation is linearly interpolated between the segment's start and end
        /// elevations. The label kind follows gndEntity: block references are copied by block name
        /// and get a height attribute, while texts are recreated with the template's height. Any
        /// other entity type gets no labels.
        /// </summary>
        private void CreatePlunge(MxDrawXLib.MxDrawEntity gndEntity, MxDrawXLib.MxDrawPolyline pline, List<PlungeData> arPlunges)
        {
            MxDrawXLib.MxDrawDatabase db = (MxDrawXLib.MxDrawDatabase)this.mxDrawX.GetDatabase();
            MxDrawXLib.MxDrawBlockTableRecord bt = db.CurrentSpace();
            // New labels go on a layer of their own, which is created on first use.
            string layer = "HPC_新增地面高";
            MxDrawXLib.MxDrawLayerTable layerTable = db.GetLayerTable();
            if(layerTable.GetAt(layer, false) == null)
            {
                layerTable.Add(layer);
            }


            MxDrawXLib.MxDrawSelectionSet ss = new MxDrawXLib.MxDrawSelectionSetClass();
            MxDrawXLib.MxDrawResbuf rb = new MxDrawXLib.MxDrawResbufClass();
            // The layer filter is a comma-separated list, so the search for existing labels covers
            // the ground layer, its _PIPE variant and the new layer.
            rb.AddStringEx(Pipes.dwgPipes.gndEntityLayer 
                + "," + Pipes.dwgPipes.gndEntityLayer + "_PIPE"
                + "," + layer, 8);
            rb.AddStringEx(Pipes.dwgPipes.gndEntityType, 5020);
            for (int i = 0; i < arPlunges.Count; i++)
            {
                MxDrawXLib.MxDrawPoint startPt = pline.GetPointAt(i);
                MxDrawXLib.MxDrawPoint endPt = pline.GetPointAt(i + 1);
                // Distances are measured along the polyline. tFactor is +1 when the end vertex
                // lies farther along than the start, so the steps always walk from start toward
                // end.
                double startDist = pline.GetDistAtPoint2(startPt);
                double endDist = pline.GetDistAtPoint2(endPt);
                double tDist = Math.Abs(startDist - endDist);
                int tFactor = startDist < endDist ? 1 : -1;
                //需要标注的地面高
                PlungeData plunge = arPlunges.ElementAt(i);
                double startEle = plunge.startEle;
                double endEle = plunge.endEle;
                double tStep = plunge.dist;
                //在地面图形上，按照对应的变坡设置步长，标注上转折点的地面高。为了方便，使用块
                if(gndEntity is MxDrawXLib.MxDrawBlockReference)
                {
                    MxDrawXLib.MxDrawBlockReference mbr = gndEntity as MxDrawXLib.MxDrawBlockReference;
                    // The loop runs while j < tDist / tStep. With tDist 12 and step 5, j = 0, 1, 2
                    // puts labels at 0, 5 and 10 from the start vertex. With tDist 10 only 0 and 5
                    // are labelled, and the point at 10 becomes the next segment's j = 0 label.
                    for (int j=0;j< tDist / tStep; j++)
                    {
                        // The copy is inserted at the origin with scale 1 and then moved from its
                        // position to tPt, so where it ends up does not depend on the insertion
                        // values.
                        MxDrawXLib.MxDrawBlockReference br = bt.InsertBlock(0, 0, mbr.GetBlockName(), 1, 0);
                        MxDrawXLib.MxDrawPoint tPt = pline.GetPointAtDist2(tStep * j * tFactor + startDist);
                        // Linear interpolation by distance from the segment start: start 100, end
                        // 103 and tDist 12 give 100 + 3 / 12 * 5 = 101.25 at distance 5.
                        tPt.z = startEle + (endEle - startEle) / tDist * Math.Abs(pline.GetDistAtPoint2(tPt) - pline.GetDistAtPoint2(startPt));
                        MxDrawXLib.MxDrawPoint leftBottom = new MxDrawXLib.MxDrawPointClass
                        {
                            x = tPt.x - 5,
                            y = tPt.y - 5,
                            z = 0,
                        };
                        MxDrawXLib.MxDrawPoint rightTop = new MxDrawXLib.MxDrawPointClass
                        {
                            x = tPt.x + 5,
                            y = tPt.y + 5,
                            z = 0,
                        };
                        // Any label on the filtered layers inside the 10 x 10 window is a
                        // candidate, but only those whose XY position is within 0.001 of tPt are
                        // erased. Rerunning over the same path therefore replaces labels instead
                        // of stacking them.
                        ss.Select(MxDrawXLib.MCAD_McSelect.mcSelectionSetCrossing, leftBottom, rightTop, rb);
                        //在添加地面高之前，删除已经存在的地面高
                        for (int k = 0; k < ss.Count; k++)
                        {
                            MxDrawXLib.MxDrawBlockReference vBr = ss.Item(k) as MxDrawXLib.MxDrawBlockReference;
                            if(Public.StaticFunctions.ConvertToPointXY(vBr.Position).DistanceTo(Public.StaticFunctions.ConvertToPointXY(tPt)) < 0.001)
                            {
                                vBr.Erase();
                            }
                        }
                        br.Move(br.Position, tPt);
                        br.Layer = layer;
                        br.colorIndex = gndEntity.colorIndex;
                        // The elevation is written into an attribute tagged height with three
                        // decimals; for example, 101.25 becomes 101.250.
                        MxDrawXLib.MxDrawAttribute attrHeight = br.AppendAttribute();
                        attrHeight.IsInvisible = false;
                        attrHeight.Layer = layer;
                        attrHeight.colorIndex = gndEntity.colorIndex;
                        attrHeight.Tag = "height";
                        attrHeight.TextString = tPt.z.ToString("f3");
                        MxDrawXLib.MxDrawMatrix3d mt = new MxDrawXLib.MxDrawMatrix3dClass();
                        // The attribute is translated from where it was created to tPt, so its
                        // text sits on the label point.
                        mt.Translation((MxDrawXLib.MxDrawVector3d)CVector3d.From(attrHeight.Position, tPt));
                        attrHeight.TransformBy(mt);
                    }
                    // Regenerates after each segment's block labels so the new attributes are
                    // displayed.
                    this.mxDrawX.Regen();
                }
                else if(gndEntity is MxDrawXLib.MxDrawText)
                {
                    MxDrawXLib.MxDrawText vCopyText = gndEntity as MxDrawXLib.MxDrawText;
                    for (int j = 0; j < tDist / tStep; j++)
                    {
                        MxDrawXLib.MxDrawPoint tPt = pline.GetPointAtDist2(tStep * j * tFactor + startDist);
                        tPt.z = startEle + (endEle - startEle) / tDist * Math.Abs(pline.GetDistAtPoint2(tPt) - pline.GetDistAtPoint2(startPt));
                        MxDrawXLib.MxDrawPoint leftBottom = new MxDrawXLib.MxDrawPointClass
                        {
                            x = tPt.x - 5,
                            y = tPt.y - 5,
                            z = 0,
                        };
                        MxDrawXLib.MxDrawPoint rightTop = new MxDrawXLib.MxDrawPointClass
                        {
                            x = tPt.x + 5,
                            y = tPt.y + 5,
                            z = 0,
                        };
                        ss.Select(MxDrawXLib.MCAD_McSelect.mcSelectionSetCrossing, leftBottom, rightTop, rb);
                        for (int k = 0; k < ss.Count; k++)
                        {
                            MxDrawXLib.MxDrawText vWText = ss.Item(k) as MxDrawXLib.MxDrawText;
                            if (Public.StaticFunctions.ConvertToPointXY(vWText.Position).DistanceTo(Public.StaticFunctions.ConvertToPointXY(tPt)) < 0.001)
                            {
                                vWText.Erase();
                            }
                        }

                        // The new text shows the elevation with three decimals at tPt, using the
                        // template text's height, with rotation 0 and left-bottom alignment.
                        MxDrawXLib.MxDrawText wText = bt.AddText(tPt.x, tPt.y, tPt.z.ToString("f3"), vCopyText.Height, 
                            0, MxDrawXLib.MCAD_McHorizontalAlignment.mcHorizontalAlignmentLeft, MxDrawXLib.MCAD_McVerticalAlignment.mcVerticalAlignmentBottom);
                        wText.Layer = layer;
                        wText.colorIndex = gndEntity.colorIndex ;
                    }
                }
            }
        }
        public double GetGndLevel(MxDrawXLib.MxDrawEntity gndEntity)
        {
            double result = -100000;
            if (gndEntity is MxDrawXLib.MxDrawBlockReference)
            {
                MxDrawXLib.MxDrawBlockReference br = (MxDrawXLib.MxDrawBlockReference)gndEntity;
                if (br.AttributeCount > 0)
                {
                    result = Convert.ToDouble(br.AttributeItem(0).TextString);
                }
            }
            else if (gndEntity is MxDrawXLib.MxDrawText)
            {
                MxDrawXLib.MxDrawText text = (MxDrawXLib.MxDrawText)gndEntity;
                double height = -1;
                // TryParse sets height to 0 when parsing fails, and the 0.001 check below then
                // rejects it.
                double.TryParse(text.TextString, out height);
                if(height > 0.001)
                {
                    result = Convert.ToDouble(text.TextString);
                }
            }

            return result;
        }
    }
}
