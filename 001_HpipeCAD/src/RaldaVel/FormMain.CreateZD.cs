/*
 * Gathers a pipe's node, crossing, pile and ground data into a JsonPipe and derives its ground
 * profiles with GndCalculator. It then hands the serialized JSON to the shared background worker
 * and draws the result as a ZDDrawing in dwgViewZD. Each pipe's drawing is cached in
 * Pipes.dwgPipes.pipe2ZD, and ZDid2pipe maps drawing object ids back to pipes. This lets the
 * interactive pick loops (add, delete or insert node, edit) find the pipe and rebuild its drawing.
 * After drawing, nodes still holding the 10000 design-level marker get their levels from a server
 * call per node, and h1/h2 are shifted by any level change.
 */
using System;

using devDept.Geometry;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using MxDrawXLib;

using Newtonsoft.Json;
using System.Linq;
using System.Collections.Generic;

using AxMxDrawXLib;
using Public;
using System.Drawing.Printing;
using RaldaVel.Properties;
using System.Windows.Threading;
using System.Windows;
using System.Runtime.InteropServices;
using DevExpress.XtraBars.Ribbon;
using CalService;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Diagnostics.Eventing.Reader;

namespace RaldaVel
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Entry point for building or refreshing a pipe's drawing. It first checks that the chosen
        /// ground source has data: ground line types 0, 2 and 3 need terrain points, type 1 needs
        /// planned node heights, and -1 has none. It then fills theJson field by field. The
        /// background worker consumes bgJsonSource and fills bgJsonResult.
        /// </summary>
        public void CreateZD(Pipe pipe)
        {
             
            if (pipe.GndLineType == 0 || pipe.GndLineType == 2 || pipe.GndLineType == 3)
            {
                // Terrain can come either from the pipe's own ground mesh or from the form-wide
                // g_Pts, so the method aborts only when both are empty.
                if (pipe.currentGndNetVertex.Count == 0 && g_Pts.Count() == 0)
                {
                    System.Windows.Forms.MessageBox.Show("请先生成三维地形");
                    return;
                }
            }
            else if (pipe.GndLineType == 1)
            {
                bool isSingle = false;
                // Type 1 passes if at least one node's h1 differs from 1000000 by more than 0.001.
                // If every node holds exactly that value, the user is told to set the planned
                // ground line first.
                foreach (Node node in pipe.nodes)
                {
                    if (Math.Abs(node.h1 - 1000000) > 0.001)
                    {
                        isSingle = true;
                        break;
                    }
                }

                if (!isSingle)
                {
                    System.Windows.Forms.MessageBox.Show("请先设置规划地面线");
                    return;
                }
            }
            else if (pipe.GndLineType == -1)
            {
                System.Windows.Forms.MessageBox.Show("请先生成三维地形或设置规划地面线");
                return;
            }
            System.DateTime dtStart = System.DateTime.Now;
            //基础入参
            JsonPipe theJson = new JsonPipe();
            theJson.gndPts.groundPointDist = Pipes.dwgPipes.groundPointDist;
            theJson.baseScale = Pipes.dwgPipes.planebasescale;
            for (int i = 0; i < pipe.nodes.Count; i++)
            {
                Node n = pipe.nodes[i];
                //节点数据
                JsonNode jn = new JsonNode();
                jn.name = n.name;
                MxDrawPoint pt = n.vertex.position;
                jn.position.X = pt.x;
                jn.position.Y = pt.y;
                jn.position.Z = pt.z;
                jn.diameter = n.section.diameter;
                jn.dw = n.section.dw;
                jn.leftBottomLevel = n.leftBottomLevel;
                jn.rightBottomLevel = n.rightBottomLevel;
                jn.designGroundLevel = n.designGroundLevel;
                //穿越数据
                for (int j = 0; j < n.crosses.Count; j++)
                {
                    Cross cr = n.crosses[j];
                    JsonCross jc = new JsonCross();
                    jc.nodeNo = i;
                    jc.offset = cr.offset;
                    jc.type = cr.name;
                    // info joins the crossing's type and name with no separator, while type
                    // carries the name alone.
                    jc.info = cr.type + cr.name;
                    jc.height = cr.elevation;
                    jn.cross.Add(jc);
                }
                for (int j = 0; j < n.piles.Count(); j++)
                {
                    Pile pile = n.piles[j];
                    JsonPile jp = new JsonPile();
                    jp.name = pile.name;
                    jp.offset = pile.offset;
                    jn.piles.Add(jp);
                }
                jn.Angle = n.pile.angle;
                jn.Radius = n.pile.radius;
                theJson.jsonNodes.Add(jn);
            }

            // The pipe's own ground mesh takes precedence over the form-level terrain points.
            if (pipe.currentGndNetVertex.Count > 0)
            {
                theJson.gndPts.g_Pts = StaticFunctions.GetdevDeptPoints(pipe.currentGndNetVertex);
            }
            else
            {
                theJson.gndPts.g_Pts = g_Pts;
            }
            theJson.GndLineType = pipe.GndLineType;
            if (pipe.GndLineType == -1)
            {
                return;
            }
            // The ground line is recomputed when any of three things holds. The first node's left
            // bottom level is still about zero, the ground point spacing differs from the last
            // value cached in gpDist, or the pipe was flagged. For example, spacing changing from
            // 5 to 10 forces a recompute and stores 10 in gpDist. Both caches are reset here so
            // the next call reuses the line.
            if (theJson.jsonNodes.Count > 0)
            {
                if (Math.Abs(theJson.jsonNodes.ElementAt(0).leftBottomLevel) < 0.001 ||
                Math.Abs(gpDist - theJson.gndPts.groundPointDist) > 0.001 ||
                pipe.needRecalZDGndLine)
                {
                    theJson.needReCal = true;
                    gpDist = theJson.gndPts.groundPointDist;
                    pipe.needRecalZDGndLine = false;
                }
            }
            // Vertical offset of 1 passed to every GndCalculator call below; the three terrain
            // results all use the same value.
            double offsetVertical = 1;
            //计算出地面线
            GndCalculator calculator = new GndCalculator();

            // Node positions are copied into MxDraw points because GndCalculator takes MxDrawPoint
            // vertices, not the Point3D positions stored in the JSON.
            List<MxDrawPoint> vertices = new List<MxDrawPoint>();
            for (int i = 0; i < theJson.jsonNodes.Count; ++i)
            {
                MxDrawPoint pt = new MxDrawPointClass();
                Point3D p = theJson.jsonNodes[i].position;
                pt.x = p.X;
                pt.y = p.Y;
                pt.z = p.Z;
                vertices.Add(pt);
            }
            System.DateTime dtliangcheng = System.DateTime.Now;
            TimeSpan ts10 = dtliangcheng.Subtract(dtStart);
            System.DateTime dtndding = System.DateTime.Now;
            // Terrain-based types sample the ground along the node path. When no recompute is
            // needed, the previously stored pipe.currentGndLine is reused, which avoids a new
            // GndCalculator.Get_GroundLine run.
            if (pipe.GndLineType == 0 || pipe.GndLineType == 2 || pipe.GndLineType == 3)
            {
                theJson.gndPts.lstPt = calculator.Get_3D_Path(theJson.gndPts.g_Pts.ToList(), vertices, offsetVertical);
                if (theJson.needReCal)
                {
                    theJson.gndPts.lst_GroundPt = calculator.Get_GroundLine(theJson.gndPts.g_Pts.ToList(), vertices, offsetVertical, theJson.gndPts.groundPointDist);
                }
                else
                {
                    theJson.gndPts.lst_GroundPt = StaticFunctions.GetdevDeptPoints(pipe.currentGndLine).ToList();
                }
                theJson.gndPts.lst_PipeVertsOnGround = calculator.Get_PipeVertsOnGround(theJson.gndPts.g_Pts.ToList(), vertices, offsetVertical);
            }
            else if (pipe.GndLineType == 1)
            {
                // For planned ground (type 1), each node's XY with its design ground level is used
                // as-is for the path, the ground line and the pipe vertices on ground, so all
                // three lists are identical.
                for (int i = 0; i < pipe.nodes.Count; i++)
                {
                    MxDrawPoint norm = pipe.nodes[i].vertex.position;
                    Point3D point3DNorm = new Point3D(norm.x, norm.y, pipe.nodes[i].designGroundLevel);
                    theJson.gndPts.lstPt.Add(point3DNorm);
                    theJson.gndPts.lst_GroundPt.Add(point3DNorm);
                    theJson.gndPts.lst_PipeVertsOnGround.Add(point3DNorm);
                }
            }

            
            System.DateTime dtEnd = System.DateTime.Now;
            TimeSpan ts1 = dtEnd.Subtract(dtndding);
            string jsonStr = JsonConvert.SerializeObject(theJson);
            CalZDData calResult = new CalZDData();

            // ShowDialog blocks until the progress form closes, and only then is bgJsonResult
            // read. A null result leaves the existing drawing untouched.
            bgJsonSource = jsonStr;
            worker.WorkerReportsProgress = true;
            worker.RunWorkerAsync();
            frmProgress.ShowDialog();

            string json = bgJsonResult;
            if (json == null)
            {
                return;
            }
            CreateZD(json, pipe, theJson.needReCal);

            // Design levels are fetched only when every node still holds the 10000 marker. If any
            // one node has a different value, no node is initialized.
            bool initDesignGndLevel = true;
            for(int i=0; i < pipe.nodes.Count; i++)
            {
                if(Math.Abs(pipe.nodes[i].designGroundLevel - 10000) > 0.001)
                {
                    initDesignGndLevel = false;
                    break;
                }
            }
            if (initDesignGndLevel)
            {
                InitDesignGndLevel(pipe);
            }
        }
        /// <summary>
        /// Variant that skips JSON building and reuses the form's curPipe and needReCal state. It
        /// relies on whatever the worker takes as input having been prepared by the caller before
        /// this call.
        /// </summary>
        public void CreateZD_(Pipe pipe)
        {
            curPipe = pipe;
            worker.WorkerReportsProgress = true;
            worker.RunWorkerAsync();
            frmProgress.ShowDialog();
            CreateZD(bgJsonResult, pipe, needReCal);
            bool initDesignGndLevel = true;
            for (int i = 0; i < pipe.nodes.Count; i++)
            {
                if (Math.Abs(pipe.nodes[i].designGroundLevel - 10000) > 0.001)
                {
                    initDesignGndLevel = false;
                    break;
                }
            }
            if (initDesignGndLevel)
            {
                InitDesignGndLevel(pipe);
            }
        }

        /// <summary>
        /// Asks the server for the ground level at one node, sending only that node and the ground
        /// points of its parent pipe (own mesh first, else g_Pts). It returns 10000 when there are
        /// no ground points, the request gets no response, or the server's code is not "0". In the
        /// last two cases it also shows a message box.
        /// </summary>
        private double GetNodeCurrentGroundLevel(Node curNode)
        {
            double currentLevel = 10000;
            JsonPipe theJson = new JsonPipe();
            if (curNode.parent.currentGndNetVertex.Count > 0)
            {
                theJson.gndPts.g_Pts = StaticFunctions.GetdevDeptPoints(curNode.parent.currentGndNetVertex);
            }
            else
            {
                theJson.gndPts.g_Pts = this.g_Pts;
            }

            JsonNode jn = new JsonNode();
            jn.name = curNode.name;
            MxDrawPoint pt = curNode.vertex.position;
            jn.position.X = pt.x;
            jn.position.Y = pt.y;
            jn.position.Z = pt.z;
            jn.leftBottomLevel = curNode.leftBottomLevel;
            jn.rightBottomLevel = curNode.rightBottomLevel;
            theJson.jsonNodes.Add(jn);
            if (theJson.gndPts.g_Pts.ToArray().Count() > 0)
            {
                string jsonStr = JsonConvert.SerializeObject(theJson);
                CalZDData calResult = new CalZDData();
                string calResultStr = StaticFunctions.HttpPost(httpUrl + "hpipe/cad/calNodeGroundLevel", jsonStr, userprofile.token);

                Console.WriteLine("calNode"+calResultStr);
                if (calResultStr != null)
                {
                    ReCordData recordData = JsonConvert.DeserializeObject<ReCordData>(calResultStr);

                    // A code of "0" means success; data then holds the level as JSON and is parsed
                    // as a double.
                    if (recordData.code.Equals("0"))
                    {
                        currentLevel = JsonConvert.DeserializeObject<double>(recordData.data.ToString());
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(recordData.msg.ToString());
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("连接服务器失败,请稍后重试！");
                }
            }
            return currentLevel;
        }

        /// <summary>
        /// Replaces each node's design ground level with the level returned by the server. Where
        /// the level changed, the cached DesignGroundLevels of that node and of the previous node
        /// are cleared, because both segments touching the node depend on it. The pipe is then
        /// switched to ground line type 3. This makes one server call per node, and more in the
        /// else branch.
        /// </summary>
        private void InitDesignGndLevel(Pipe pipe)
        {
            for(int i=0; i < pipe.nodes.Count; i++)
            {
                double designGndLevel = pipe.nodes[i].designGroundLevel;
                double initDesigntGndLevel = GetNodeCurrentGroundLevel(pipe.nodes[i]);
                if (Math.Abs(designGndLevel - initDesigntGndLevel) > 0.001)
                {
                    pipe.nodes[i].DesignGroundLevels = null;
                    if (i > 0)
                    {
                        pipe.nodes[i - 1].DesignGroundLevels = null;
                    }
                    // A real (non-marker) old level shifts h1 and h2 by the level change times
                    // 1000, so the stored heights keep their offset from the new ground. For
                    // example, old 12.500 and new 12.800 add 300 to both.
                    if (Math.Abs(designGndLevel - 10000) > 0.001)
                    {
                        pipe.nodes[i].h1 = pipe.nodes[i].h1 + (initDesigntGndLevel - designGndLevel) * 1000;
                        pipe.nodes[i].h2 = pipe.nodes[i].h2 + (initDesigntGndLevel - designGndLevel) * 1000;
                    }
                    else
                    {
                        if (pipe.GndLineType == 0 || pipe.GndLineType == 2)
                        {
                            double currentDesignGndLevel = GetNodeCurrentGroundLevel(pipe.nodes[i]);
                            if (Math.Abs(designGndLevel - 10000) > 0.001)
                            {
                                pipe.nodes[i].h1 = pipe.nodes[i].h1 + (initDesigntGndLevel - currentDesignGndLevel) * 1000;
                                pipe.nodes[i].h2 = pipe.nodes[i].h2 + (initDesigntGndLevel - currentDesignGndLevel) * 1000;
                            }
                        }
                    }
                }

                pipe.nodes[i].designGroundLevel = initDesigntGndLevel;
            }
            // Type 3 passes the terrain check in CreateZD(Pipe), so later rebuilds go through the
            // GndCalculator path.
            pipe.GndLineType = 3;
        }
        /// <summary>
        /// Reuses the pipe's cached drawing if one exists and redraws it from the new JSON.
        /// Otherwise it creates a new one with GetData and Draw flagged as a first build. The new
        /// drawing is cached only for a non-null pipe, so a null pipe gets a fresh drawing on every
        /// call.
        /// </summary>
        private void CreateZD(string jsonStr, Pipe pipe, bool initGroundline = false)
        {
            if (Pipes.dwgPipes.pipe2ZD.ContainsKey(pipe))
            {
                ZDDrawing oldZD = Pipes.dwgPipes.pipe2ZD[pipe];
                oldZD.Erase();
                oldZD.GetData(jsonStr, false, initGroundline);
                oldZD.Draw(false);
            }
            else
            {
                ZDDrawing zd = new ZDDrawing(dwgViewZD, dwgview, Pipes.dwgPipes, pipe, FormAttachMent.fitDwg);
                zd.GetData(jsonStr, true, initGroundline);
                zd.Draw(true);
                if (pipe != null)
                {
                    Pipes.dwgPipes.pipe2ZD[pipe] = zd;
                }
            }
        }

        /// <summary>
        /// Places ground elevation labels at every node on a separate layer, using the first entity
        /// on the configured ground layer and type as a template. Labels are either block
        /// references with a height attribute or plain text.
        /// </summary>
        private void CreateGndEntity(Pipe pipe)
        {
            dwgview.MakeCurrentOcx();
            MxDrawDatabase database = (MxDrawDatabase)dwgview.GetDatabase();
            MxDrawBlockTableRecord btrCurrent = (MxDrawBlockTableRecord)database.CurrentSpace();

            string layerName = "HPC_新增地面高";

            MxDrawLayerTable layerTable = (MxDrawLayerTable)database.GetLayerTable();
            if (layerTable.GetAt(layerName, false) == null)
            {
                layerTable.Add(layerName);
            }
            MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
            MxDrawResbuf resbuf = new MxDrawResbufClass();
            // Group code 8 filters by layer and 5020 by entity type, so every selection made with
            // this resbuf only returns entities like the template.
            resbuf.AddStringEx(Pipes.dwgPipes.gndEntityLayer, 8);
            resbuf.AddStringEx(Pipes.dwgPipes.gndEntityType, 5020);
             
            ss.Select(MCAD_McSelect.McSelectAll, null, null, resbuf);
            if (ss.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("请先生成三维地形。");
                return;
            }

            MxDrawEntity gndLineEntity = ss.Item(0);
            // Matches nodes to ground line points in order, treating each point's x as a mileage.
            // A node matches the next point whose x is within 0.1 of the node's mileage. For
            // example, nodes at 0 and 50 against points 0, 10, …, 50 give indices 0 and 5. Nodes
            // out of order or without a match leave the count short.
            List<int> lstIndexGnd = new List<int>();
            int i1 = 0;
            int j1 = 0;
            while (i1 < pipe.currentGndLine.Count)
            {
                if (Math.Abs(GetMileageByPoint(pipe, pipe.nodes[j1].vertex.position) - pipe.currentGndLine[i1].x) < 0.1)
                {
                    lstIndexGnd.Add(i1);
                    j1++;
                    if (j1 == pipe.nodes.Count)
                    {
                        break;
                    }
                }
                i1++;
            }
            if (lstIndexGnd.Count != pipe.nodes.Count)
            {
                System.Windows.Forms.MessageBox.Show("节点数目不匹配");
                return;
            }
            if (gndLineEntity is MxDrawBlockReference)
            {
                MxDrawBlockReference gndLineBlock = gndLineEntity as MxDrawBlockReference;
                for (int i = 0; i < pipe.nodes.Count; i++)
                {
                    //把地面线的Block复制一份
                    MxDrawBlockReference newGndLineBlock = btrCurrent.InsertBlock(0, 0,
                          gndLineBlock.GetBlockName(),
                          1, 0);
                    MxDrawPoint pt = pipe.nodes[i].vertex.position;
                    pt.z = pipe.currentGndLine[lstIndexGnd[i]].z;

                    //删除此处的原有地面标高
                    MxDrawPoint minPt = new MxDrawPointClass();
                    minPt.x = (pt.x - 5);
                    minPt.y = (pt.y - 5);
                    minPt.z = 0;
                    MxDrawPoint maxPt = new MxDrawPointClass();
                    maxPt.x = (pt.x + 5);
                    maxPt.y = (pt.y + 5);
                    maxPt.z = 0;
                    ss.Select(MCAD_McSelect.McSelectCrossing, minPt, maxPt, resbuf);
                    for (int j = 0; j < ss.Count; j++)
                    {
                        // The cast to MxDrawBlockReference follows the resbuf type filter, which
                        // restricts the selection to entities of the template's type.
                        MxDrawBlockReference delBlock = ss.Item(j) as MxDrawBlockReference;
                        if (StaticFunctions.ConvertToPointXY(delBlock.Position).DistanceTo(StaticFunctions.ConvertToPointXY(pt)) < 0.001)
                        {
                            delBlock.Erase();
                        }
                    }
                    // The copy is inserted at the origin, then moved onto the node with the ground
                    // line z as its height.
                    newGndLineBlock.Move(newGndLineBlock.Position, pt);
                    //修改它的图层,blockReference的属性只有一个
                    newGndLineBlock.Layer = layerName;
                    newGndLineBlock.colorIndex = gndLineEntity.colorIndex;
                    //获取它的属性
                    MxDrawAttribute attribute = newGndLineBlock.AppendAttribute();
                    attribute.IsInvisible = false;
                    attribute.Layer = layerName;
                    attribute.colorIndex = gndLineEntity.colorIndex;
                    attribute.Tag = "height";
                    attribute.TextString = pt.z.ToString("f3");
                    // The attribute is moved by the vector from its current position to the node
                    // point, placing the label text at the node.
                    MxDrawMatrix3d mx = new MxDrawMatrix3dClass();
                    mx.Translation(CVector3d.From(attribute.Position, pt));
                    attribute.TransformBy(mx);
                }
                dwgview.Regen();
            }
            else if(gndLineEntity is MxDrawText)
            {
                
                MxDrawText gndLineText = gndLineEntity as MxDrawText;
                for (int i = 0; i < pipe.nodes.Count; i++)
                {
                    //把地面线的text复制一份
                    //修改它的图层,text的属性只有1个
                    MxDrawPoint pt = pipe.nodes[i].vertex.position;
                    pt.z = pipe.currentGndLine[lstIndexGnd[i]].z;
                    //删除此处的原有地面标高
                    MxDrawPoint minPt = new MxDrawPointClass();
                    minPt.x = (pt.x - 5);
                    minPt.y = (pt.y - 5);
                    minPt.z = 0;
                    MxDrawPoint maxPt = new MxDrawPointClass();
                    maxPt.x = (pt.x + 5);
                    maxPt.y = (pt.y + 5);
                    maxPt.z = 0;
                    ss.Select(MCAD_McSelect.McSelectCrossing, minPt, maxPt, resbuf);
                    for (int j = 0; j < ss.Count; j++)
                    {
                        MxDrawText delBlock = ss.Item(j) as MxDrawText;
                        if (StaticFunctions.ConvertToPointXY(delBlock.Position).DistanceTo(StaticFunctions.ConvertToPointXY(pt)) < 0.001)
                        {
                            delBlock.Erase();
                        }
                    }
                    // Text labels reuse the template's height and color but are created fresh
                    // instead of copied, with the ground z shown to three decimals.
                    MxDrawText newGndLineText = btrCurrent.AddText(pt.x, pt.y, pt.z.ToString("f3"), gndLineText.Height, 0);
                    newGndLineText.Layer = layerName;
                    newGndLineText.colorIndex = gndLineEntity.colorIndex;
                }

                
            }
        }
        /// <summary>
        /// Redraws an existing drawing from the data it already holds. It does not rebuild JSON or
        /// call the worker, and does nothing if the pipe has no drawing.
        /// </summary>
        public void ReCreateZD(Pipe pipe)
        {
            ZDDrawing zd = Pipes.dwgPipes.GetZDDrawingByPipe(pipe);
            if (zd != null)
            {
                zd.Erase();
                zd.Draw(true);
            }
        }
        /// <summary>
        /// Pick loop that repeats until the user selects nothing or an exception ends it. Each
        /// successful AddNode fully rebuilds the pipe's drawing through CreateZD(Pipe). The rename
        /// form is always hidden on exit.
        /// </summary>
        private void AddNodeZD()
        {
            try
            {
                while (true)
                {
                    MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                    ss.Select2(MCAD_McSelect.McSelectInput, "选择节点", null, null, null);
                    if (ss.Count == 0)
                    {
                        return;
                    }
                    else if (ss.Count > 1)
                    {
                        System.Windows.Forms.MessageBox.Show(this, "请只选择一个节点！");
                        continue;
                    }
                    MxDrawBlockReference block = ss.Item(0) as MxDrawBlockReference;
                    if (block != null)
                    {
                        ZDDrawing zd = Pipes.dwgPipes.GetZDDrawingByObjectID(block.ObjectID);
                        if (zd != null)
                        {
                            if (zd.AddNode(block.ObjectID))
                            {
                                //重新绘制纵断面图，并设置管段的狮子头，使之和修改信息后的节点一致
                                ObjectId id = new ObjectId(block.ObjectID);
                                // The picked block's id must be a key in ZDid2pipe once AddNode
                                // succeeds; a missing key throws and silently ends the loop
                                // through the catch.
                                Pipe pipe = Pipes.dwgPipes.ZDid2pipe[id];
                                CreateZD(pipe);
                                continue;
                            }
                        }
                    }
                    System.Windows.Forms.MessageBox.Show(this, "请选择一个节点编号！");
                    continue;
                }
            }
            catch
            {
                return;
            }
            finally
            {
                FormNodeRename.Instance.Hide();
            }
        }
        /// <summary>
        /// Same pick loop as AddNodeZD, but removes the node through DelNode before rebuilding the
        /// pipe's drawing.
        /// </summary>
        private void DelNodeZD()
        {
            try
            {
                while (true)
                {
                    MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                    ss.Select2(MCAD_McSelect.McSelectInput, "选择节点", null, null, null);
                    if (ss.Count == 0)
                    {
                        return;
                    }
                    else if (ss.Count > 1)
                    {
                        System.Windows.Forms.MessageBox.Show(this, "请只选择一个节点！");
                        continue;
                    }
                    MxDrawBlockReference block = ss.Item(0) as MxDrawBlockReference;
                    if (block != null)
                    {
                        ZDDrawing zd = Pipes.dwgPipes.GetZDDrawingByObjectID(block.ObjectID);
                        if (zd != null)
                        {
                            if (zd.DelNode(block.ObjectID))
                            {
                                //重新绘制纵断面图，并设置管段的狮子头，使之和修改信息后的节点一致
                                ObjectId id = new ObjectId(block.ObjectID);
                                Pipe pipe = Pipes.dwgPipes.ZDid2pipe[id];
                                CreateZD(pipe);
                                continue;
                            }
                        }
                    }
                    System.Windows.Forms.MessageBox.Show(this, "请选择一个节点编号！");
                    continue;
                }
            }
            catch
            {
                return;
            }
            finally
            {
                FormNodeRename.Instance.Hide();
            }
        }
        /// <summary>
        /// Turns a click in the profile view into a new node on the plan pipe. The clicked point is
        /// mapped back to a plan point by the drawing, the node is inserted into the pipe's first
        /// horizontal polyline, and the drawing is rebuilt.
        /// </summary>
        private void DrawNodeZD(MxDrawPoint pt)
        {
            MxDrawDatabase db = (MxDrawDatabase)dwgViewZD.GetDatabase();
            MxDrawBlockTableRecord btr = (MxDrawBlockTableRecord)db.CurrentSpace();

            //只选择目标管段和纵断面图中的闭合多段线作为选择集,去掉区块避免选择标尺用的区块线
            MxDrawResbuf resbuf = new MxDrawResbufClass();
            resbuf.AddStringEx("LWPOLYLINE", 5020);
            resbuf.AddStringEx(Pipes.dwgPipes.layer["ZD_pipe_sketch"], 8);
            MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
            ss.SelectAtPoint(pt,
                resbuf);
            // The filter buffer is released right after use.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(resbuf);
            resbuf = null;
            // No sketch polyline at the click means the point lies outside any pipe in the
            // profile, so nothing is inserted.
            if (ss.Count < 1)
            {
                return;
            }
            //ss中应该只含有一个对象
            MxDrawPolyline polyline = (MxDrawPolyline)ss.Item(0);
            ZDDrawing zd = Pipes.dwgPipes.GetZDDrawingByObjectID(polyline.ObjectID);
            if (zd!=null)
            {
                // A null plan point means the click could not be mapped onto the pipe, and nothing
                // is inserted.
                MxDrawPoint targetPt = zd.GetPlanePoint(pt);
                if (targetPt != null)
                {

                    Pipe targetPipe = Pipes.dwgPipes.ZDid2pipe[new ObjectId(polyline.ObjectID)];
                    MxDrawPolyline pline = dwgview.ObjectIdToObject(targetPipe.horizonal[0].id) as MxDrawPolyline;
                    string newName;
                    Node2DEditing.InsertNodeAt(dwgview,pline, targetPt, FormNodeRename.Instance.IsRename, out newName, g_Pts);
                    CreateZD(targetPipe);
                }
            }
        }


        /// <summary>
        /// Pick loop for editing gradient or distance labels in a drawing. It ends only when the
        /// selection is empty; each successful edit loops again for the next pick.
        /// </summary>
        private void EditZD()
        {
            while (true)
            {
                MxDrawSelectionSet ss = new MxDrawSelectionSetClass();
                ss.Select(MCAD_McSelect.McSelectInput, null, null, null);
                if (ss.Count == 0)
                {
                    return;
                }
                else if (ss.Count > 1)
                {
                    System.Windows.Forms.MessageBox.Show(this, "请只选择一个管段！");
                    continue;
                }
                MxDrawBlockReference block = ss.Item(0) as MxDrawBlockReference;
                if (block != null)
                {
                    ZDDrawing zd = Pipes.dwgPipes.GetZDDrawingByObjectID(block.ObjectID);
                    if (zd != null)
                    {
                        if (zd.EditGradientDist(block.ObjectID))
                        {
                            continue;
                        }
                    }
                }
                System.Windows.Forms.MessageBox.Show(this, "请选择一个管段的坡度或距离标注！");
                continue;
            }
        }

        /// <summary>
        /// Prompts in the profile view until a block belonging to some drawing is picked, then
        /// hands that drawing to the pZDEdit panel and starts its edit. A cancel or any non-normal
        /// prompt status clears isEdittingZD and hides the panel.
        /// </summary>
        private void EditZDUnModule()
        {
            isEdittingZD = true;
            pZDEdit.dwgview = dwgViewZD;
            try
            {
                MxDrawUiPrEntity pr = new MxDrawUiPrEntityClass();
                pr.isAllowNone = true;
                pr.message = "\n请选择管段数据";
                dwgViewZD.MakeCurrentOcx();

                MxDrawBlockReference block = null;
                ZDDrawing zd = null;
                while (true)
                {
                    
                    var status = (MCAD_McUiPrStatus)pr.go();
                    if (status != MCAD_McUiPrStatus.McUiPrRTNormal)
                    {
                        isEdittingZD = false;
                        pZDEdit.Hide();
                        return;
                    }
                    block = pr.Entity() as MxDrawBlockReference;
                    if (block != null)
                    {
                        zd = Pipes.dwgPipes.GetZDDrawingByObjectID(block.ObjectID);
                        if (zd != null)
                        {
                            break;
                        }
                    }
                }
                // The loop exits only through the break with a non-null drawing, so zd is set
                // here. isEdittingZD stays true past this point.
                pZDEdit.zdDrawing = zd;
                zd.EditZD(block.ObjectID);
            }
            catch (Exception)
            {
            }
        }

        
    }
}
