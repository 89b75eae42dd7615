/*
 * Builds plan-view ground level markers for a pipe from its currentGndLine, opens the design
 * ground editor, lays out ZD drawings and viewports, and edits ZD elbow angle and radius on
 * double-click. Marker creation needs a template from GetOriGndEntity. It turns each ground
 * point's x value into a plan point through GetPointByMileage, erases the old marker there and
 * inserts a new one on the HPC_新增地面高 layer. CreateLayoutZD rebuilds Pipes.dwgPipes.finalZDs from
 * the layout dialog, and the elbow edit parses tagged text inside the elbow block.
 */
using DevExpress.XtraBars.Ribbon;
using devDept.Geometry;
using MxDrawXLib;
using Public;
using System;
using System.Linq;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;

namespace RaldaVel
{
    public partial class FormMain : RibbonForm
    {
        #region 对各类实体对象的更新
        /// <summary>
        /// Recreates one pipe's ground level markers, copying block name or text height and colour
        /// from the template entity. gndEntityType picks block markers (INSERT) or text markers
        /// (TEXT); any other value only makes sure the layer exists.
        /// </summary>
        private void CreateGndLevels_210524(Pipe pipe)
        {
            MxDrawDatabase Db = (dwgview.GetDatabase() as MxDrawDatabase);
            MxDrawBlockTableRecord msBlock = Db.CurrentSpace();
        
            string layerTableStr = "HPC_新增地面高";
           
            MxDrawXLib.MxDrawLayerTable layerTable = Db.GetLayerTable();
            // The layer is added only when missing, so repeated runs reuse it.
            if (layerTable.GetAt(layerTableStr, false) == null)
            {
                layerTable.Add(layerTableStr);
            }

            // The filter matches the marker entity type on the new layer, so entities on any other
            // layer, including the template's, are never candidates for erasing.
            MxDrawXLib.MxDrawResbuf rb = new MxDrawXLib.MxDrawResbuf();
            rb.AddStringEx(Pipes.dwgPipes.gndEntityType, (int)tagDxfCode.ScalpsType);
            rb.AddStringEx(layerTableStr, (int)tagDxfCode.LayerName);

            MxDrawEntity refEnt = GetOriGndEntity();
            if (refEnt == null)
            {
                MessageBox.Show("没有找到原始地面高对象，请先使用生成地形命令。");
                return;
            }

                      
            //根据点击的台阶线创建新的台阶线
            if (Pipes.dwgPipes.gndEntityType == "INSERT")
            {
                //清除原来存在的台阶线
                MxDrawSelectionSet ss01 = new MxDrawXLib.MxDrawSelectionSet();
                // Each marker block on the layer is compared with the pipe's first horizontal
                // polyline. A block whose position is within 0.001 of its nearest point on that
                // polyline counts as this pipe's old marker and is erased; markers away from the
                // polyline stay.
                ss01.Select(MCAD_McSelect.mcSelectionSetAll, null, null, rb);
                
                for (int i = 0; i < ss01.Count; i++)
                {
                    MxDrawBlockReference mbref1 = (MxDrawXLib.MxDrawBlockReference)ss01.Item(i);
                    if (mbref1 != null)
                    {
                        MxDrawPolyline mline = (MxDrawXLib.MxDrawPolyline)dwgview.ObjectIdToObject(pipe.horizonal[0].id);
                        MxDrawPoint pt = mline.GetClosestPointTo2(mbref1.Position.ConvertToPointXY(), false);
                        if (mbref1.Position.ConvertToPointXY().DistanceTo(pt.ConvertToPointXY()) < 0.001)
                        {
                            mbref1.Erase();
                        }
                    }
                }

                MxDrawXLib.MxDrawBlockReference mbref = (MxDrawXLib.MxDrawBlockReference)refEnt;
                // One marker per ground point: the block is inserted at the origin, then moved to
                // the plan point at that point's mileage, with z set to its elevation.
                for (int i = 0; i < pipe.currentGndLine.Count; i++)//资料拐点
                {
                    MxDrawXLib.MxDrawBlockReference actBlkRef = 
                        (MxDrawXLib.MxDrawBlockReference)msBlock.InsertBlock(0.0, 0.0, mbref.GetBlockName(), 1.0, 0.0);
                    MxDrawXLib.MxDrawPoint pBase = GetPointByMileage(pipe, pipe.currentGndLine.ElementAt(i).x);
                    pBase.z = pipe.currentGndLine.ElementAt(i).z;

                    actBlkRef.Move(actBlkRef.Position, pBase);
                    actBlkRef.Layer = layerTableStr;
                    actBlkRef.colorIndex = mbref.colorIndex;

                    // The elevation goes into an appended height attribute with three decimals, so
                    // 12.3456 becomes 12.346. The attribute is then translated from its own
                    // position to the marker's base point.
                    MxDrawAttribute mAttr = actBlkRef.AppendAttribute();
                    mAttr.IsInvisible = false;
                    mAttr.Layer = layerTableStr;
                    mAttr.colorIndex = mbref.colorIndex;
                    mAttr.Tag = "height";
                    mAttr.TextString = pBase.z.ToString("f3");

                    MxDrawXLib.MxDrawMatrix3d matrix = new MxDrawXLib.MxDrawMatrix3d();
                    matrix.Translation(CVector3d.From(mAttr.Position, pBase));
                    mAttr.TransformBy(matrix);
                }
                dwgview.Regen();
            }
            else if (Pipes.dwgPipes.gndEntityType == "TEXT")
            {
                MxDrawText text = refEnt as MxDrawText;
                for (int i = 0; i < pipe.currentGndLine.Count; i++)//资料拐点
                {
                    //删除原来在那儿的台阶线
                    MxDrawPoint pt = GetPointByMileage(pipe, pipe.currentGndLine.ElementAt(i).x);
                    // A 5 by 5 crossing window, 2.5 each way around the plan point, narrows the
                    // search, and only texts within 0.001 of the point are erased. This keeps
                    // nearby markers at other points.
                    MxDrawPoint pt1 = new MxDrawPoint()
                    {
                        x = pt.x - 2.5,
                        y = pt.y - 2.5
                    };
                    MxDrawPoint pt2 = new MxDrawPoint()
                    {
                        x = pt.x + 2.5,
                        y = pt.y + 2.5
                    };
                    MxDrawXLib.MxDrawSelectionSet ss01 = new MxDrawXLib.MxDrawSelectionSet();
                    ss01.Select(MCAD_McSelect.mcSelectionSetCrossing, pt1, pt2, rb);
                    for (int j = 0; j < ss01.Count; j++)
                    {
                        MxDrawText mtext = ss01.Item(j) as MxDrawText;
                        if (mtext != null)
                        {
                            if (mtext.Position.ConvertToPointXY().DistanceTo(pt.ConvertToPointXY()) < 0.001)
                            {
                                mtext.Erase();
                            }
                        }
                    }
                    // The new text shows the elevation with three decimals, aligned left and
                    // bottom at the point, using the template's height and colour. This branch
                    // does not call Regen.
                    pt.z = pipe.currentGndLine.ElementAt(i).z;

                    //插入台阶线
                    MxDrawText atext = msBlock.AddText(pt.x, pt.y, pt.z.ToString("f3"),
                        text.Height, 0.0, MCAD_McHorizontalAlignment.mcHorizontalAlignmentLeft,
                        MCAD_McVerticalAlignment.mcVerticalAlignmentBottom);
                    atext.Layer = layerTableStr;
                    atext.colorIndex = text.colorIndex;
                }
            }
        }
        /// <summary>
        /// Gives the same output as CreateGndLevels_210524, but in both branches old markers are
        /// found per ground point, with the 2.5 window and a 0.001 position match, rather than by
        /// distance to the pipe polyline.
        /// </summary>
        private void CreateGndLevels(Pipe pipe)
        {
            MxDrawDatabase Db = (dwgview.GetDatabase() as MxDrawDatabase);
            MxDrawBlockTableRecord msBlock = Db.CurrentSpace();

            string layerTableStr = "HPC_新增地面高"; 

            MxDrawXLib.MxDrawLayerTable layerTable = Db.GetLayerTable();
            if (layerTable.GetAt(layerTableStr, false) == null)
            {
                layerTable.Add(layerTableStr);
            }

            MxDrawResbuf rb = new MxDrawResbuf();
            rb.AddStringEx(Pipes.dwgPipes.gndEntityType, (int)tagDxfCode.ScalpsType);
            rb.AddStringEx(layerTableStr, (int)tagDxfCode.LayerName);

            MxDrawEntity refEnt = GetOriGndEntity();
            if (refEnt == null)
            {
                MessageBox.Show("没有找到原始地面高对象，请先使用生成地形命令。");
                return;
            }
            
            //根据点击的台阶线创建新的台阶线
            if (Pipes.dwgPipes.gndEntityType == "INSERT")
            {
                MxDrawXLib.MxDrawBlockReference mbref = (MxDrawXLib.MxDrawBlockReference)refEnt;
                for (int i = 0; i < pipe.currentGndLine.Count; i++)
                {
                    MxDrawXLib.MxDrawBlockReference actBlkRef =
                        (MxDrawXLib.MxDrawBlockReference)msBlock.InsertBlock(0.0, 0.0, mbref.GetBlockName(), 1.0, 0.0);
                    // The plan point at this mileage is both the centre of the erase window and
                    // the new marker's base.
                    MxDrawXLib.MxDrawPoint pBase = GetPointByMileage(pipe, pipe.currentGndLine.ElementAt(i).x);
                   
                    MxDrawPoint pt1 = new MxDrawPoint()
                    {
                        x = pBase.x - 2.5,
                        y = pBase.y - 2.5
                    };
                    MxDrawPoint pt2 = new MxDrawPoint()
                    {
                        x = pBase.x + 2.5,
                        y = pBase.y + 2.5
                    };
                    MxDrawXLib.MxDrawSelectionSet ss01 = new MxDrawXLib.MxDrawSelectionSet();
                    ss01.Select(MCAD_McSelect.mcSelectionSetCrossing, pt1, pt2, rb);
                    for (int j = 0; j < ss01.Count; j++)
                    {
                        MxDrawBlockReference mbref1 = ss01.Item(j) as MxDrawBlockReference;
                        if (mbref1 != null)
                        {
                            if (mbref1.Position.ConvertToPointXY().DistanceTo(pBase.ConvertToPointXY()) < 0.001)
                            {
                                mbref1.Erase();
                            }
                        }
                    }
                    pBase.z = pipe.currentGndLine.ElementAt(i).z;

                    actBlkRef.Move(actBlkRef.Position, pBase);
                    actBlkRef.Layer = layerTableStr;
                    actBlkRef.colorIndex = mbref.colorIndex;

                    MxDrawAttribute mAttr = actBlkRef.AppendAttribute();
                    mAttr.IsInvisible = false;
                    mAttr.Layer = layerTableStr;
                    mAttr.colorIndex = mbref.colorIndex;
                    mAttr.Tag = "height";
                    mAttr.TextString = pBase.z.ToString("f3");

                    MxDrawXLib.MxDrawMatrix3d matrix = new MxDrawXLib.MxDrawMatrix3d();
                    matrix.Translation(CVector3d.From(mAttr.Position, pBase));
                    mAttr.TransformBy(matrix);
                }
                dwgview.Regen();
            }
            else if (Pipes.dwgPipes.gndEntityType == "TEXT")
            {
                MxDrawText text = refEnt as MxDrawText;
                for (int i = 0; i < pipe.currentGndLine.Count; i++)
                {
                    //插入新台阶线
                    MxDrawPoint pBase = GetPointByMileage(pipe, pipe.currentGndLine.ElementAt(i).x);

                    //删除原来在那儿的台阶线
                    MxDrawPoint pt1 = new MxDrawPoint()
                    {
                        x = pBase.x - 2.5,
                        y = pBase.y - 2.5
                    };
                    MxDrawPoint pt2 = new MxDrawPoint()
                    {
                        x = pBase.x + 2.5,
                        y = pBase.y + 2.5
                    };
                    MxDrawXLib.MxDrawSelectionSet ss01 = new MxDrawXLib.MxDrawSelectionSet();
                    ss01.Select(MCAD_McSelect.mcSelectionSetCrossing, pt1, pt2, rb);
                    for (int j = 0; j < ss01.Count; j++)
                    {
                        MxDrawText mtext =  ss01.Item(j) as MxDrawText;
                        if (mtext != null)
                        {
                            if (mtext.Position.ConvertToPointXY().DistanceTo(pBase.ConvertToPointXY()) < 0.001)
                            {
                                mtext.Erase();
                            }
                        }
                    }
                    pBase.z = pipe.currentGndLine.ElementAt(i).z;

                    MxDrawText atext = msBlock.AddText(pBase.x, pBase.y, pBase.z.ToString("f3"),
                        text.Height, 0.0, MCAD_McHorizontalAlignment.mcHorizontalAlignmentLeft, 
                        MCAD_McVerticalAlignment.mcVerticalAlignmentBottom);
                    atext.Layer = layerTableStr;
                    atext.colorIndex = text.colorIndex;
                }
            }
        }
        #endregion

        #region 编辑设计地面标高
        /// <summary>
        /// One block owned by a ZDDrawing is passed to AddNodeZJ. A true result moves on to the
        /// next selection; anything else shows the message. An empty selection ends the command.
        /// </summary>
        private void AddNodeZJ()
        {
            while (true)
            {
                MxDrawSelectionSet ss = new MxDrawXLib.MxDrawSelectionSet();
                ss.Select2(MCAD_McSelect.mcSelectionSetUserSelect, "选择节点", null, null, null);
                if (ss.Count == 0)
                {
                    return;
                }
                if (ss.Count > 1)
                {
                    MessageBox.Show(this, "请只选择一个节点！");
                    continue;
                }
                MxDrawXLib.MxDrawBlockReference bref = ss.Item(0) as MxDrawXLib.MxDrawBlockReference;
                if (bref != null)
                {
                    ZDDrawing draw = Pipes.dwgPipes.GetZDDrawingByObjectID(bref.ObjectID);
                    if (draw != null)
                    {
                        if (draw.AddNodeZJ(bref.ObjectID))
                        {
                            continue;
                        }
                    }
                }
                MessageBox.Show(this, "请选择一个节点编号！");
            }
        }
        /// <summary>
        /// Picks a polyline, resolves its Pipe through id2pipe and opens FormDesignGroundLevel with
        /// the shared g_Pts. ReCreateZD rebuilds the drawing only when the dialog returns OK.
        /// </summary>
        private void EditPlanningGroundline()
        {
            MxDrawUtility utility = new MxDrawXLib.MxDrawUtility();
            MxDrawXLib.MxDrawPoint pt;
            var ent = utility.GetEntity(out pt, "选择管线:");
            if (ent == null) return;
            MxDrawXLib.MxDrawPolyline pline;
            if (ent is MxDrawXLib.MxDrawPolyline)
            {
                pline = (MxDrawXLib.MxDrawPolyline)ent;
            }
            else
            {
                MessageBox.Show(this, "实体类型不对");
                return;
            }
            Pipe designPipe = null;
            ObjectId id = new ObjectId((int)pline.ObjectID);
            if (Pipes.dwgPipes.id2pipe.ContainsKey(id))
            {
                designPipe = Pipes.dwgPipes.id2pipe[id];
            }
            if (designPipe == null)
            {
                MessageBox.Show(this, "没有选中管线");
                return;
            }
            FormDesignGroundLevel editor = new FormDesignGroundLevel();
            editor.selectedPipe = designPipe;
            editor.groundPts = g_Pts;
            if (editor.ShowDialog() == DialogResult.OK)
            {
                ReCreateZD(designPipe);
            }
        }
        private double AnsysGroundlineString(string str, int xyz)
        {
            int n = str.IndexOf(",");
            string x = str.Substring(0, n);
            string y = str.Substring(n + 1, str.Length - n - 1);
            double m = 0.0;
            if (xyz == 1)
                m = Convert.ToDouble(x);
            else if (xyz == 3)
                m= Convert.ToDouble(y);
            return m;
        }
        #endregion

        #region 创建自定义视口
        /// <summary>
        /// Rebuilds the ZD layout in dwgViewZD from FormZDLayoutSetting. The view switches back to
        /// the model layout whether or not the dialog is accepted.
        /// </summary>
        private void CreateLayoutZD() //正式版
        {
            dwgViewZD.Call("Mx_CreateLayout", "纵断");
            dwgViewZD.SetCurrentLayout("纵断");
            MxDrawXLib.MxDrawDatabase dbZD = (MxDrawXLib.MxDrawDatabase)dwgViewZD.GetDatabase();
            ZDDrawing.InitFinalOrg();

            var zdList = Pipes.dwgPipes.finalZDs;

            FormZDLayoutSetting frm = new FormZDLayoutSetting();
            frm.dwgview = dwgview;
            dwgview.ZoomAll();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                {
                    //清空纵断绘图区
                    dwgViewZD.MakeCurrentOcx();
                    // On OK, everything the all-selection returns is erased and finalZDs is
                    // cleared before new drawings are added, so earlier ZD drawings do not remain.
                    MxDrawXLib.MxDrawSelectionSet ss = new MxDrawXLib.MxDrawSelectionSet();
                    ss.Select(MCAD_McSelect.mcSelectionSetAll, null, null, null);
                    for (int i = 0; i < ss.Count; i++)
                    {
                        ss.Item(i).Erase();
                    }
                    zdList.Clear();

                    foreach (PipeInFrame zdpipe in frm.zdPipeLayouts)
                    {
                        Pipe pipe = zdpipe.pipe;
                        //如果不需要绘制
                        if (!zdpipe.needCreateZd)
                        {
                            continue;
                        }
                        // count is the number of nodes from startNode to endNode inclusive; start
                        // index 2 and end index 5 give 4.
                        int startIndex = pipe.FindNodeIndex(zdpipe.startNode);
                        int count = pipe.FindNodeIndex(zdpipe.endNode) - startIndex + 1;

                        var newZD = new ZDDrawing(dwgViewZD, dwgview, Pipes.dwgPipes, pipe, FormAttachMent.fitDwg);
                        // A new drawing is built only for pipes that already have one in pipe2ZD.
                        // It copies that drawing's data for the node range, then draws and breaks
                        // the pipe; other pipes are skipped.
                        if (Pipes.dwgPipes.pipe2ZD.ContainsKey(pipe))
                        {
                            newZD.GetData(Pipes.dwgPipes.pipe2ZD[pipe], startIndex, count, true);
                            newZD.Draw(true);
                            newZD.BreakPipe();
                            zdList.Add(newZD);
                        }
                    }
                }

                var zdIndex = zdList.Count;
                if (zdIndex > 0)
                {
                    // Legend information is copied from the last drawing created, and only when at
                    // least one exists.
                    zdList.Last().CopyLegendInfo();
                }
            }
            dwgViewZD.SetCurrentLayout("模型");
        }
        /// <summary>
        /// Builds one viewport per frame block in the plan control's 纵断 layout, after erasing what
        /// the all-selection returns there.
        /// </summary>
        private void CreateLayoutZD_ViewPort()
        {
            dwgview.Call("Mx_CreateLayout", "纵断");
            dwgview.SetCurrentLayout("纵断");
            MxDrawXLib.MxDrawDatabase dbZD = (MxDrawXLib.MxDrawDatabase)dwgview.GetDatabase();

            //清空纵断绘图区
            MxDrawXLib.MxDrawSelectionSet ss = new MxDrawXLib.MxDrawSelectionSet();
            ss.Select(MCAD_McSelect.mcSelectionSetAll, null, null, null);
            for (int i = 0; i < ss.Count; i++)
            {
                ss.Item(i).Erase();
            }
            MxDrawXLib.MxDrawResbuf resBuf = new MxDrawXLib.MxDrawResbuf();
            MxDrawXLib.MxDrawPoint pt = new MxDrawXLib.MxDrawPoint();
            pt.x = 0;
            pt.y = 0;
            resBuf.AddPoint(pt);
            pt.x = 0.00001;
            pt.y = 0.00001;
            resBuf.AddPoint(pt);
            pt.x = 0;
            pt.y = 0;
            resBuf.AddPoint(pt);
            pt.x = 0.00001;
            pt.y = 0.00001;
            resBuf.AddPoint(pt);
            dwgview.CallEx("Mx_CreateViewPort", resBuf);

            //开始创建自定义视口
            MxDrawXLib.MxDrawPoint pBase = new MxDrawXLib.MxDrawPoint();
            // For each frame, the first closed polyline found in its block definition marks the
            // framed area; a frame without one gets no viewport.
            for (int i = 0; i < Pipes.dwgPipes.frame.Count; i++)
            {
                MxDrawXLib.MxDrawBlockReference frameRef = (MxDrawXLib.MxDrawBlockReference)dbZD.ObjectIdToObject(Pipes.dwgPipes.frame[i].id);
                if (frameRef != null)
                {
                    MxDrawResbuf resBuf2 = null;
                    MxDrawBlockTableRecordIterator iter = frameRef.BlockTableRecord.NewIterator();
                    while (!iter.Done())
                    {
                        MxDrawXLib.MxDrawPolyline pline = iter.GetEntity() as MxDrawXLib.MxDrawPolyline;
                        if (pline != null && pline.IsClosedStatus)
                        {
                            resBuf2 = new MxDrawResbuf();
                            MxDrawXLib.MxDrawPoint pt1 = null;
                            MxDrawXLib.MxDrawPoint pt4 = null;
                            // The bounding box gives the opposite corners pt1 and pt4; pt2 and pt3
                            // are the other two corners, and every z is set to 0.
                            pline.GetBoundingBox(out pt1, out pt4);
                            MxDrawXLib.MxDrawPoint pt2 = new MxDrawXLib.MxDrawPoint();
                            pt2.x = pt1.x;
                            pt2.y = pt4.y;
                            pt2.z = pt4.z = 0;

                            MxDrawXLib.MxDrawPoint pt3 = new MxDrawXLib.MxDrawPoint();
                            pt3.x = pt4.x;
                            pt3.y = pt1.y;
                            pt1.z = pt3.z = 0;

                            // Width and height come from the untransformed box, before the block
                            // transform moves the corners into drawing coordinates.
                            double dx = pt4.x - pt1.x;
                            double dy = pt4.y - pt1.y;
                            pt1.TransformBy(frameRef.BlockTransform);
                            pt2.TransformBy(frameRef.BlockTransform);
                            pt3.TransformBy(frameRef.BlockTransform);
                            pt4.TransformBy(frameRef.BlockTransform);

                            // pBase.y grows by 1.1 times each frame's height before use, so
                            // viewports stack upward with a 10% gap. Heights 100 and 80 give bases
                            // at y 110 and 198.
                            pBase.y += dy * 1.1;
                            // The buffer order is base point, width, then the four transformed
                            // corners.
                            resBuf2.AddPoint(pBase);
                            resBuf2.AddDouble(dx);
                            resBuf2.AddPoint(pt1);
                            resBuf2.AddPoint(pt2);
                            resBuf2.AddPoint(pt3);
                            resBuf2.AddPoint(pt4);

                            break;
                        }
                        iter.Step(true, true);
                    }
                    if (resBuf2 != null)
                        dwgview.CallEx("Mx_CreateViewPort2", resBuf2);
                }
            }
        }
        #endregion

        #region ZD弯头处理
        /// <summary>
        /// Returns false when the entity is not a block, has no tagged radius text, or the dialog
        /// is cancelled. It returns true after SetZDElbowRadius receives the edited angle and the
        /// dialog's m_multiple as radius.
        /// </summary>
        public bool DbClickEditZDElbowRadius(MxDrawXLib.MxDrawEntity ent)
        {
            MxDrawXLib.MxDrawBlockReference bref = ent as MxDrawXLib.MxDrawBlockReference;
            if (bref == null)
                return false;
            double angle, radius;
            if (!GetZDElbowRadius(bref, out angle, out radius))
            {
                return false;
            }
            FormPileEdit frm = new FormPileEdit(angle, radius, null);
            frm.Text = "纵断弯头角度编辑";
            if (DialogResult.OK != frm.ShowDialog())
                return false;
            angle = frm.m_angle;
            radius = frm.m_multiple;
            SetZDElbowRadius(bref, angle, radius);

            return true;
        }

        /// <summary>
        /// Scans the block definition for the first text whose ZDElbowRadius xdata string is R and
        /// parses angle and radius from it. When no such text exists, it returns false with both
        /// outputs 0.
        /// </summary>
        protected bool GetZDElbowRadius(MxDrawXLib.MxDrawBlockReference bref, out double angle, out double radius)
        {
            angle = 0;
            radius = 0;

            MxDrawXLib.MxDrawBlockTableRecordIterator iter = bref.BlockTableRecord.NewIterator();
            while (!iter.Done())
            {
                MxDrawXLib.MxDrawText text = iter.GetEntity() as MxDrawXLib.MxDrawText;
                if (text != null)
                {
                    string type;
                    if (text.GetxDataString("ZDElbowRadius", 0, out type) && type == "R")
                    {
                        // The angle is the text before %%D, and the radius is the text after the
                        // first = with the last character dropped. For example, 90%%D R=300m gives
                        // 90 and 300. A missing %%D makes Substring throw, and non-numeric parts
                        // make double.Parse throw.
                        int dn1 = text.TextString.IndexOf("%%D");
                        string angleS = text.TextString.Substring(0, dn1);

                        int n = text.TextString.IndexOf("=");
                        string r = text.TextString.Substring(n + 1, text.TextString.Length - n - 2);

                        angle = double.Parse(angleS);
                        radius = double.Parse(r);

                        return true;
                    }
                }
                iter.Step(true, true);
            }
            return false;
        }
        #endregion
    }
}
