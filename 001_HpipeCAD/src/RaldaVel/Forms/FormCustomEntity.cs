/*
 * Builds a leader-dimension custom entity in an MxDrawX view and handles its creation, preview,
 * grip editing and final drawing. A button runs DoCommand(1), the control raises
 * ImplementCommandEvent, and DrawLeaderDimCommand prompts for up to three points, storing them on
 * the entity as Point1, Point2, Point3 together with a Count. The control then calls back into
 * this form: DynWorldDraw draws a preview through the cursor, CustomEntity_Explode draws the
 * stored shape, and the grip handlers expose and move the stored points. Every handler first
 * compares the entity Guid with LeaderDimCmdId, and all of them read points by the same
 * Point1..Count naming. A second button edits an entity found in the current space directly.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MxDrawXLib;
using AxMxDrawXLib;

namespace RaldaVel
{
    public partial class FormCustomEntity : Form
    {
        public FormCustomEntity()
        {
            InitializeComponent();
        }


        private void dwgview_CustomEntity_Explode(object sender, AxMxDrawXLib._DMxDrawXEvents_CustomEntity_ExplodeEvent e)
        {
            // The cast assumes the control passes a custom entity here; entities whose Guid
            // differs are left alone, so the control handles them itself.
            MxDrawXLib.MxDrawCustomEntity pEnt = (MxDrawXLib.MxDrawCustomEntity)(e.pCustomEntity);
            string entGuid = pEnt.Guid;
            MxDrawXLib.MxDrawWorldDraw pWorldDraw = (MxDrawXLib.MxDrawWorldDraw)(e.pDraw);
            if (entGuid == LeaderDimCmdId)
            {
                // A null cursor point means only the stored points are drawn, with no rubber-band
                // segment.
                DoDrawLeaderDim(pWorldDraw, pEnt, null);

                e.pRet = 1;     //返回值为1时，系统不会再调用CustomEntity_WorldDraw事件
            }

        }

        private void dwgview_CustomEntity_getGripPoints(object sender, AxMxDrawXLib._DMxDrawXEvents_CustomEntity_getGripPointsEvent e)
        {
            MxDrawXLib.MxDrawCustomEntity pEnt = (MxDrawXLib.MxDrawCustomEntity)(e.pCustomEntity);
            string entGuid = pEnt.Guid;
            // Start at "no grips" so that a foreign entity, or one with no Count, reports no grip
            // points.
            e.pOk = 0;
            if (entGuid == LeaderDimCmdId)
            {
                if (!pEnt.IsHave("Count")) return;
                long count = pEnt.GetLong("Count");

                MxDrawXLib.MxDrawResbuf pPoints = (MxDrawXLib.MxDrawResbuf)dwgview.NewResbuf();
                // Grips are gathered in stored order, so grip index i maps to Point(i+1). The move
                // handler relies on that same mapping when it matches lGridIndex. The loop stops
                // at the first missing name, so a Count larger than the stored points yields fewer
                // grips.
                for (long i = 0; i < count; i++)
                {
                    string name = "Point" + (i + 1).ToString();
                    if (!pEnt.IsHave(name)) break;
                    MxDrawXLib.MxDrawPoint pt = pEnt.GetPoint(name);
                    pPoints.AddPoint(pt);

                }
                e.pOk = 1;
                dwgview.SetEventRetEx( pPoints);
            }
        }

        private void dwgview_CustomEntity_moveGripPointsAt(object sender, AxMxDrawXLib._DMxDrawXEvents_CustomEntity_moveGripPointsAtEvent e)
        {
            // Set before the Guid check, so the return value is 1 for every entity, including ones
            // this handler does not change.
            e.pRet = 1;
            MxDrawXLib.MxDrawCustomEntity pEnt = (MxDrawXLib.MxDrawCustomEntity)(e.pCustomEntity);
            if (pEnt.Guid == LeaderDimCmdId)
            {
                if (!pEnt.IsHave("Count")) return;

                long count = pEnt.GetLong("Count");

                for (long i = 0; i < count; i++)
                {
                    string name = "Point" + (i + 1).ToString();
                    if (!pEnt.IsHave(name)) break;
                    MxDrawXLib.MxDrawPoint pt = pEnt.GetPoint(name);
                    // Only the grabbed point moves. For example, lGridIndex 1 shifts Point2 by
                    // (dOffsetX, dOffsetY) and leaves the other points where they are.
                    if (i == e.lGridIndex)
                    {
                        pt.x = pt.x + e.dOffsetX;
                        pt.y = pt.y + e.dOffsetY;
                        pEnt.SetPoint(name, pt);
                    }
                }



            }
        }

        private void dwgview_DynWorldDraw(object sender, AxMxDrawXLib._DMxDrawXEvents_DynWorldDrawEvent e)
        {
            // pData is the entity created by InitUserDraw during a point prompt, so its Guid
            // identifies the command that is previewing.
            MxDrawXLib.MxDrawCustomEntity pEnt = (MxDrawXLib.MxDrawCustomEntity)(e.pData);
            string entGuid = pEnt.Guid;
            e.pRet = 0;
            MxDrawXLib.MxDrawWorldDraw pWorldDraw = (MxDrawXLib.MxDrawWorldDraw)(e.pWorldDraw);

            // The cursor position becomes the extra, not yet stored vertex that the preview draws
            // to.
            MxDrawXLib.MxDrawPoint pt = new MxDrawXLib.MxDrawPoint();
            pt.x = e.dX;
            pt.y = e.dY;
            if (entGuid == LeaderDimCmdId)
            {
                DoDrawLeaderDim(pWorldDraw, pEnt, pt);
            }


        }

        private void dwgview_ImplementCommandEvent(object sender, AxMxDrawXLib._DMxDrawXEvents_ImplementCommandEventEvent e)
        {
            // The id must match the value passed to DoCommand in btnLeaderDim_Click.
            if (e.iCommandId == 1) //DoCommand传进来的 可以根据不同的命令接口传不同命令ID
            {
                DrawLeaderDimCommand();
            }
        }

        /// <summary>
        /// Serves as the custom entity Guid given to InitUserDraw, the key that every event handler
        /// compares against, and the suffix of the property query in btnInsertLeaderDim_Click.
        /// </summary>
        string LeaderDimCmdId = "DrawLeaderDim";
        private void btnLeaderDim_Click(object sender, EventArgs e)
        {
            this.dwgview.DoCommand(1);
        }
        void DrawLeaderDimCommand()
        {
            MxDrawXLib.MxDrawUiPrPoint ps = new MxDrawXLib.MxDrawUiPrPoint();
            ps.message = "点取第一点";
            // A cancelled or failed prompt returns before any entity is created.
            var status = ps.go();
            if (status != MxDrawXLib.MCAD_McUiPrStatus.mcOk)
            {
                return;
            }
            MxDrawXLib.MxDrawPoint basePt = ps.value();
            if (basePt == null) return;

            MxDrawXLib.MxDrawUiPrPoint ps2 = new MxDrawXLib.MxDrawUiPrPoint();
            ps2.message = "点取第二点";
            ps2.basePoint = basePt;
            ps2.setUseBasePt(false);    //使用橡皮筋最好为false
            // Attaches a custom entity to this prompt, so DynWorldDraw receives it while the user
            // picks the second point.
            MxDrawXLib.MxDrawCustomEntity pLeaderEnt = ps2.InitUserDraw(LeaderDimCmdId);
            pLeaderEnt.SetPoint("Point1", basePt);
            // With Count 1 the preview is a single segment from Point1 to the cursor, drawn by the
            // first branch of DoDrawLeaderDim.
            pLeaderEnt.SetLong("Count", 1);
            status = ps2.go();
            if (status != MxDrawXLib.MCAD_McUiPrStatus.mcOk)
            {
                return;
            }
            MxDrawXLib.MxDrawPoint pt = ps2.value(); //第二点 
            if (pt == null) return;

            pLeaderEnt.SetPoint("Point2", pt);
            // Count is raised only after the matching point is stored, so readers never look up a
            // point name that does not exist yet.
            pLeaderEnt.SetLong("Count", 2);     //两个点

            MxDrawXLib.MxDrawUiPrPoint ps3 = new MxDrawXLib.MxDrawUiPrPoint();
            ps3.message = "点取第3点";
            ps3.basePoint = pt;
            status = ps3.go();
            if (status != MxDrawXLib.MCAD_McUiPrStatus.mcOk)
            {
                return;
            }
            MxDrawXLib.MxDrawPoint pt2 = ps3.value(); //第3点
            if (pt2 == null) return;
            pLeaderEnt.SetPoint("Point3", pt2);
            pLeaderEnt.SetLong("Count", 3);     //3个点

            // Only reached when all three prompts succeed. A cancel at any step returns early, and
            // nothing is added to the drawing.
            dwgview.DrawEntity(pLeaderEnt);        //绘制实体
        }

        /// <summary>
        /// 实际绘制
        /// </summary>
        /// <param name="pWorldDraw">世界绘图</param>
        /// <param name="pCustomEntity">自定义实体</param>
        /// <param name="curPt">当前动态鼠标的位置</param>
        void DoDrawLeaderDim(MxDrawXLib.MxDrawWorldDraw pWorldDraw, MxDrawXLib.MxDrawCustomEntity pCustomEntity, MxDrawXLib.MxDrawPoint curPt)
        {
            if (!pCustomEntity.IsHave("Count")) return;
            //取当前点的数量
            long count = pCustomEntity.GetLong("Count");
            MxDrawXLib.MxDrawPolyline pl = new MxDrawXLib.MxDrawPolyline();
            // A single stored point is drawn as a bare segment to the cursor, with no offsets or
            // text. Without a cursor point (on explode) NumVerts stays 1 and nothing is drawn.
            if (1 == count)
            {
                string name = "Point1";
                if (!pCustomEntity.IsHave(name)) return;
                MxDrawXLib.MxDrawPoint pt = pCustomEntity.GetPoint(name);
                pl.AddVertexAt(pt, 0);  //绘制第一个点
                if (curPt != null)
                {  //绘制到动态点的位置
                    pl.AddVertexAt(curPt, 0);
                }
                if (pl.NumVerts < 2) return;

                pWorldDraw.DrawEntity(pl);      //绘制折线

                return;
            }
            // A Count of 2 or more is drawn with text and offset curves.
            DoDrawLeaderDim1(pWorldDraw, pCustomEntity, curPt);
        }

        void DoDrawLeaderDim1(MxDrawXLib.MxDrawWorldDraw pWorldDraw, MxDrawXLib.MxDrawCustomEntity pCustomEntity, MxDrawXLib.MxDrawPoint curPt)
        {
            if (!pCustomEntity.IsHave("Count")) return;
            //取当前点的数量
            long count = pCustomEntity.GetLong("Count");
            MxDrawXLib.MxDrawPolyline pl = new MxDrawXLib.MxDrawPolyline();

            for (long i = 0; i < count; i++)
            {
                string name = "Point" + (i + 1).ToString();
                if (!pCustomEntity.IsHave(name)) break;
                MxDrawXLib.MxDrawPoint pt = pCustomEntity.GetPoint(name);

                pl.AddVertexAt(pt, 0);  //绘制所有保存的点

            }
            if (curPt != null)
            {  //绘制到动态点的位置
                pl.AddVertexAt(curPt, 0);
            }
            // Fewer than two vertices define no direction, so nothing is drawn.
            if (pl.NumVerts < 2) return;
            //获取起点处的切线方向
            MxDrawXLib.MxDrawVector3d delta;
            // The first derivative at the start parameter gives the tangent at the start point. A
            // zero-length tangent is rejected because normalizing it would give no direction.
            if (!pl.GetFirstDeriv(pl.GetStartParam(), out delta))
            {
                return;
            }
            if (delta.IsZeroLength())
            {
                return;
            }
            delta.RotateByXyPlan(1.570796325);  //旋转90度
            delta.Normalize();
            // The perpendicular unit vector is scaled to Width. For example, Width 30 with a
            // tangent along the x axis gives a vector of length 30 along the y axis.
            double width = pCustomEntity.GetDouble("Width");
            delta.Mult(width);

            //绘制引线标注
            MxDrawXLib.MxDrawPoint pt1 = pl.GetStartPoint();
            // pt2 and pt3 are copies of the start point moved by the perpendicular vector with Add
            // and Sum. Each one then serves as the side marker for one OffsetCurves call below.
            MxDrawXLib.MxDrawPoint pt2 = new MxDrawXLib.MxDrawPoint();
            pt2.x = pt1.x;
            pt2.y = pt1.y;
            pt2.Add(delta);
            MxDrawXLib.MxDrawPoint pt3 = new MxDrawXLib.MxDrawPoint();
            pt3.x = pt1.x;
            pt3.y = pt1.y;
            pt3.Sum(delta);

            // The text sits at the start point with height 100, whatever Width is.
            MxDrawXLib.MxDrawText text = new MxDrawXLib.MxDrawText();
            text.TextString = "Test";
            text.Height = 100;
            text.Position = pt1;
            text.AlignmentPoint = pt1;

            MxDrawXLib.MxDrawPoint ptmin;
            MxDrawXLib.MxDrawPoint ptmax;
            text.GetBoundingBox(out ptmin, out ptmax);
            MxDrawXLib.MxDrawPoint pt4 = new MxDrawXLib.MxDrawPoint();
            pt4.x = ptmin.x;
            pt4.y = ptmax.y;

            MxDrawXLib.MxDrawPoint pt5 = new MxDrawXLib.MxDrawPoint();
            pt5.x = ptmax.x;
            pt5.y = ptmin.y;

            MxDrawXLib.MxDrawPoints dbObj = new MxDrawXLib.MxDrawPoints();
            dbObj.Add(ptmin.x, ptmin.y, 0);
            dbObj.Add(pt4.x, pt4.y, 0);
            dbObj.Add(ptmax.x, ptmax.y, 0);
            dbObj.Add(pt5.x, pt5.y, 0);

           
            int oldorder = pWorldDraw.Draworder;
            //MxDrawWorldDraw设置draworder时，会重置设置一个原子签，方便下一次生成对象绘制的顺序值
            pWorldDraw.Draworder = oldorder + 1;  //设置绘制顺序值

            pWorldDraw.Draworder = oldorder + 2;

            pWorldDraw.DrawEntity(text);
            // Restoring the order means the offset curves below are drawn at the original draw
            // order value, not the text's.
            pWorldDraw.Draworder = oldorder;

            MxDrawXLib.MxDrawResbuf rb;
            //生成多段线的偏置的线段集合
            if (pl.OffsetCurves(width, pt2,out rb))
            {
                for (int i = 0; i < rb.Count; i++)
                {
                    MxDrawXLib.MxDrawEntity ent = (MxDrawXLib.MxDrawEntity) rb.AtObject(i);
                    if (ent != null)
                    {
                        pWorldDraw.DrawEntity(ent);
                    }
                }
                rb.RemoveAll(); //清理连表，自动释放内存
            }
            MxDrawXLib.MxDrawResbuf rb2;
            //生成多段线的偏置的线段集合
            if (pl.OffsetCurves(width, pt3, out rb2))
            {
                for (int i = 0; i < rb2.Count; i++)
                {
                    MxDrawXLib.MxDrawEntity ent = (MxDrawXLib.MxDrawEntity)rb2.AtObject(i);
                    if (ent != null)
                    {
                        pWorldDraw.DrawEntity(ent);
                    }
                }
                rb2.RemoveAll(); //清理连表，自动释放内存
            }
        }

        private void btnInsertLeaderDim_Click(object sender, EventArgs e)
        {
            //演示使用插入接口，已经添加好了的自定义实体
            MxDrawXLib.MxDrawDatabase mxDatabase = (MxDrawXLib.MxDrawDatabase)dwgview.GetDatabase();
            // The "AddCustomEntity,<guid>" property query returns the custom entities with that
            // Guid. Only the first result is edited.
            MxDrawXLib.MxDrawBlockTableRecord space = mxDatabase.CurrentSpace();
            string propName = "AddCustomEntity," + LeaderDimCmdId;
            MxDrawXLib.MxDrawResbuf rb = space.GetProp(propName);    //查询实体
            MxDrawXLib.MxDrawCustomEntity pEnt = (MxDrawXLib.MxDrawCustomEntity)mxDatabase.ObjectIdToObject(rb.AtObjectId(0));
            // The sets between BeginSetValue and EntSetValue update the found entity. Width 30 and
            // two points with Count 2 send the redraw through DoDrawLeaderDim1, so it gets the
            // offset lines and the text.
            pEnt.BeginSetValue();
            pEnt.SetDouble("Width", 30);    //插入的自定义实体宽度
            MxDrawXLib.MxDrawPoint pBasePt = new MxDrawXLib.MxDrawPoint();
            pBasePt.x = 10;
            pBasePt.y = 10;
            MxDrawXLib.MxDrawPoint pt2 = new MxDrawXLib.MxDrawPoint();
            pt2.x = 20;
            pt2.y = 20;
            pEnt.SetPoint("Point1", pBasePt);
            pEnt.SetPoint("Point2", pt2);
            pEnt.SetLong("Count", 2);
            pEnt.EntSetValue();
        }
    }
}
