/*
 * Ribbon click handlers and drawing-view helpers for the main form. Most buttons either pass a
 * command id to the CAD control or work on the shared pipe registry Pipes.dwgPipes, whose pipes
 * list and id2pipe map link polyline object ids to Pipe records. The routines that act on a
 * selected polyline look it up in id2pipe first, so that map must already be filled before they
 * can do anything. Sign-in stores the deserialized userprofile and starts an hourly token-refresh
 * timer; ConfigRibbons then shows or hides ribbon pages based on that login state. The objid field
 * ties SelectGet, which hides an entity, to UnModeDialog, which shows it again.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Public;
using Login;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;


namespace RaldaVel
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void bbiNewPaperSpace_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens a layout named for the longitudinal section on the dwgViewZD control and
            // switches the view toggles to match.
            CreatePaperSpace(this.dwgViewZD, "纵断");
        }

        private void bbiResetZD_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The reset goes through the control's command dispatch by id instead of calling a
            // method here.
            this.dwgview.DoCommand((Int16)CommandId.ResetZWResult);
        }

        private void bbiBrowsePipe_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Invalid pipes are collected first and removed after the loop, because removing from
            // Pipes.dwgPipes.pipes while indexing it with i would skip the element after each
            // removal.
            List<Pipe> InvalidPipes = new List<Pipe>();
            for (int i = 0; i < Pipes.dwgPipes.pipes.Count; i++)
            {
                bool IsExist = false;
                Pipe curPipe = Pipes.dwgPipes.pipes.ElementAt(i);
                // For each pipe, every id2pipe entry with the same name is checked, so the cost is
                // the number of pipes times the number of map entries.
                foreach (var item in Pipes.dwgPipes.id2pipe)
                {
                    if (Pipes.dwgPipes.id2pipe[item.Key].name == curPipe.name)
                    {
                        // An entry counts only if its object id still resolves to a polyline, so a
                        // pipe whose polyline is gone ends up in InvalidPipes.
                        var ent = this.dwgview.ObjectIdToObject(item.Key.id);
                        if (ent is MxDrawXLib.MxDrawPolyline)
                        {
                            IsExist = true;
                            break;
                        }
                    }
                }
                if (!IsExist)
                {
                    InvalidPipes.Add(curPipe);
                }
            }

            foreach (var invalidPipe in InvalidPipes)
            {
                Pipes.dwgPipes.pipes.Remove(invalidPipe);
            }

            // The message reports how many records were removed; for example, three stale pipes
            // give a count of 3.
            MessageBox.Show("共清理" + InvalidPipes.Count.ToString() + "段无效管道数据！");
        }

        /// <summary>
        /// 计算里程文本所在竖线与选择集中直线交点的Y值
        /// </summary>
        private void GetIntersectLine()
        {
            //1.生成一个选择集
            MxDrawXLib.MxDrawSelectionSet selectionSet = new MxDrawXLib.MxDrawSelectionSetClass();
            // The user picks entities on screen, and both later loops read from this same
            // selection set.
            selectionSet.Select(MxDrawXLib.MCAD_McSelect.mcSelectionSetUserSelect, null, null, null);

            // If nothing is selected, the method returns before any temporary geometry is created.
            if (selectionSet.Count <= 0)
            {
                return;
            }
            MxDrawXLib.MxDrawPoint dbPoint = new MxDrawXLib.MxDrawPointClass();
            dbPoint.x = 0;
            dbPoint.y = 0;
            dbPoint.z = 0;
            // If no matching text is found, the vertical line is placed through the origin.
            MxDrawXLib.MxDrawPoint closestPt = dbPoint;
            //找到最近的里程线文本
            for (int i = 0; i < selectionSet.Count; i++)
            {
                MxDrawXLib.MxDrawText txt = selectionSet.Item(i) as MxDrawXLib.MxDrawText;
                if (txt != null)
                {
                    if (txt.TextString.Contains("里程"))
                    {
                        // The first selected text containing the chainage marker wins, so
                        // selection order decides which one is used.
                        closestPt = txt.Position;
                        break;
                    }
                }
            }

            //generate a line from the closet point to very up and very down
            MxDrawXLib.MxDrawLine mxDrawLineClass = ((MxDrawXLib.MxDrawDatabase)this.dwgview.GetDatabase()).CurrentSpace().AddLine(closestPt.x, closestPt.y + 1000, closestPt.x, closestPt.y - 1000);

            //计算文本x位置的直线与其它直线和隔舱元素的交点的Y值从小到大排好序
            List<double> FenGeCangJianYiLines = new List<double>();
            // The text's own y value is seeded into the list, so it is sorted along with the
            // intersection values.
            FenGeCangJianYiLines.Add(closestPt.y);
            for (int i = 0; i < selectionSet.Count; i++)
            {
                MxDrawXLib.MxDrawLine line = selectionSet.Item(i) as MxDrawXLib.MxDrawLine;
                if (line != null)
                {
                    // Each selected line is intersected with the temporary vertical line, which
                    // runs 1000 units above and below the text position; only the first
                    // intersection point's y is kept.
                    MxDrawXLib.MxDrawPoints points = line.IntersectWith(mxDrawLineClass, MxDrawXLib.MCAD_McExtendOption.mcExtendOtherEntity);
                    if (points.Count > 0)
                    {
                        FenGeCangJianYiLines.Add(points.Item(0).y);
                    }
                }
            }
            // Sorting is ascending; for example, values 5, -3 and 12 become -3, 5, 12.
            FenGeCangJianYiLines.Sort();

            //delete generated line
            mxDrawLineClass.Erase();
        }

        /// <summary>
        /// 重生成纵断
        /// </summary>
        private void ResetZD()
        {
            //1.选择管线段
            MxDrawXLib.MxDrawUtility mxUtility = new MxDrawXLib.MxDrawUtility();
            MxDrawXLib.MxDrawPoint pt;
            // The prompt returns the picked entity, or null when nothing is picked, which ends the
            // method quietly.
            MxDrawXLib.MxDrawEntity ent = mxUtility.GetEntity(out pt, "选择管线:");
            if (ent == null)
            {
                return;
            }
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

            //2.清除该管线段的相关数据
            Pipe pi = null;
            // The key is built from the polyline's ObjectID cast to int, the same form that
            // ExportPipeToJson uses to find the pipe.
            ObjectId oid = new ObjectId((int)pline.ObjectID);
            if (Pipes.dwgPipes.id2pipe.ContainsKey(oid))
            {
                pi = Pipes.dwgPipes.id2pipe[oid];
            }

            if (pi == null)
            {
                MessageBox.Show(this, "没有选中管线");
                return;
            }
            // The pipe's ground-line type and all three ground point lists are reset; the polyline
            // in the drawing is not changed.
            pi.GndLineType = (int)LineType.lineTypeNon;
            pi.currentGndLine = new List<MxDrawXLib.MxDrawPoint>();
            pi.currentGndNetVertex = new List<MxDrawXLib.MxDrawPoint>();
            pi.designGndLine = new List<MxDrawXLib.MxDrawPoint>();
            // For every node, the room, offset and children lists are replaced with new empty
            // lists and the levels are set back to the values below. Fittings is cleared in place,
            // so any other reference to that list also sees it empty.
            foreach (Node nd in pi.nodes)
            {
                nd.checkrooms = new List<CheckRoom>();
                nd.JKZJoffset = new List<double>();
                nd.children = new List<Pipe>();
                nd.leftBottomLevel = 0;
                nd.rightBottomLevel = 0;
                nd.h1 = 1000000;
                nd.h2 = 1000000;
                nd.DesignGroundLevels = null;
                nd.designGroundLevel = 10000;
                nd.fittings.Clear();
            }
        }

        /// <summary>
        /// 导出管道json文件
        /// </summary>
        private void ExportPipeToJson()
        {
            // Any exception here, including a failed file write, is shown as a message box instead
            // of propagating.
            try
            {

                MxDrawXLib.MxDrawUiPrEntity jieMian = new MxDrawXLib.MxDrawUiPrEntityClass();
                jieMian.isAllowNone = true;
                jieMian.setFilter(PlaneEditing.BuildFilter());
                jieMian.message = "\n请选择管线";
                this.dwgview.MakeCurrentOcx();
                MxDrawXLib.MxDrawPolyline pl = null;
                Pipe pi = null;
                // The prompt repeats until a polyline registered in id2pipe is picked; any prompt
                // status other than mcOk, such as a cancel, leaves without exporting.
                while (true)
                {
                    if (jieMian.go() != MxDrawXLib.MCAD_McUiPrStatus.mcOk)
                    {
                        return;
                    }
                    pl = jieMian.Entity() as MxDrawXLib.MxDrawPolyline;
                    if (pl != null)
                    {
                        ObjectId oid = new ObjectId((int)pl.ObjectID);
                        if (Pipes.dwgPipes.id2pipe.ContainsKey(oid))
                        {
                            pi = Pipes.dwgPipes.id2pipe[oid];
                        }
                        if (pi != null)
                        {
                            break;
                        }
                    }
                }

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = "导出管道";
                saveFileDialog.FileName = "";
                saveFileDialog.DefaultExt = "json";
                saveFileDialog.Filter = "json文件|*.json";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    JsonSerializerSettings serializeSettings = new JsonSerializerSettings();
                    // Ignoring reference loops lets the Pipe graph, which links nodes to child
                    // pipes, serialize without throwing when an object would refer back into
                    // itself.
                    serializeSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
                    string output = JsonConvert.SerializeObject(pi, serializeSettings);
                    // WriteAllText replaces any existing file at the chosen path.
                    File.WriteAllText(saveFileDialog.FileName, output);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void bbiCustomEntity_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormCustomEntity fm = new FormCustomEntity();
            fm.ShowDialog();
        }

        private void SelectGet()
        {
            //创建selectionset
            MxDrawXLib.MxDrawSelectionSet sset = new MxDrawXLib.MxDrawSelectionSetClass();

            //创建过滤规则
            MxDrawXLib.MxDrawResbuf filter = new MxDrawXLib.MxDrawResbufClass();
            // The filter adds a layer condition (group code 8), the LINE,ARC string entry and a
            // colour-index condition (group code 62).
            filter.AddStringEx("0", 8);
            filter.AddStringEx("LINE,ARC", 5020);
            filter.AddLongEx(1, 62);

            MxDrawXLib.MxDrawUtility util = new MxDrawXLib.MxDrawUtilityClass();
            util.Prompt("\n 选择实体ge:");
            sset.Select2(MxDrawXLib.MCAD_McSelect.mcSelectionSetUserSelect, null, null, null, filter);

            MessageBox.Show("选择了" + sset.Count + "个实体");
            if (sset.Count <= 0)
            {
                return;
            }
            // Only the first selected entity is kept. Its id is stored in objid so that
            // UnModeDialog can show it again.
            objid = sset.Item(0).ObjectID;
            this.dwgview.Hide(objid);
        }

        /// <summary>
        ///
        ///动态插入图块
        /// </summary>
        private void DynInsertBlock()
        {
            // The block file is looked up in the blk folder under the control's application path.
            string selectFileName = this.dwgview.GetOcxAppPath() + "\\blk\\树.dwg";
            // InsertBlock returning 0 is treated as failure, and no point prompt follows.
            if (this.dwgview.InsertBlock(selectFileName, "Tree") == 0)
            {
                MessageBox.Show("插入图块失败");
                return;
            }
            MxDrawXLib.MxDrawUiPrPoint uiEntity = new MxDrawXLib.MxDrawUiPrPointClass();
            uiEntity.message = "点取插入点:";
            // The point prompt is given a user-drawn custom entity named DrawBlock. Draw is called
            // only when the prompt returns mcOk.
            MxDrawXLib.MxDrawCustomEntity mCustomEntity = uiEntity.InitUserDraw("DrawBlock");
            if (uiEntity.go() == MxDrawXLib.MCAD_McUiPrStatus.mcOk)
            {
                mCustomEntity.Draw();
            }
        }

        /// <summary>
        /// 重新显示被隐藏的实体
        /// </summary>
        private void UnModeDialog()
        {
            // Shows whatever entity id SelectGet last stored in objid.
            this.dwgview.Show(objid);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        private void GetEntity()
        {
            MxDrawXLib.MxDrawUtility util = new MxDrawXLib.MxDrawUtilityClass();
            MxDrawXLib.MxDrawPoint pt;
            MxDrawXLib.MxDrawEntity ent = null;
            while (true)
            {
                ent = util.GetEntity(out pt, "\n 选择实体:");
                if (ent == null)
                {
                    // When nothing is picked, the jig exit status tells the two cases apart: a 0
                    // at index 1 means keep prompting, and anything else is treated as a
                    // right-click exit.
                    MxDrawXLib.MxDrawResbuf resBuf = (MxDrawXLib.MxDrawResbuf)this.dwgview.Cal("Mx_GetMcEdJigExitStatus");
                    if (resBuf.AtLong(1) == 0)
                    {
                        MessageBox.Show("没有选中实体，请继续选择");
                        continue;
                    }
                    MessageBox.Show("用户右键退出");
                    return;
                }
                // Each picked entity's ObjectID is shown, and the loop keeps prompting until the
                // user exits.
                MessageBox.Show(ent.ObjectID.ToString());
            }
        }

        private void CreatePaperSpace(AxMxDrawXLib.AxMxDrawX mxDrawX, string paperSpaceName)
        {
            // The view toggles are set before the layout is created: 3D and plan off, longitudinal
            // section and model longitudinal section on.
            bciShow3DView.Checked = false;
            bciShowZDView.Checked = true;
            bciShowPMView.Checked = false;
            bciShowModelZD.Checked = true;

            // The layout is created by name and then made current, so the following AddLine goes
            // into the new layout's current space.
            mxDrawX.Call("Mx_CreateLayout", paperSpaceName);
            mxDrawX.SetCurrentLayout(paperSpaceName);
            ((MxDrawXLib.MxDrawDatabase)mxDrawX.GetDatabase()).CurrentSpace().AddLine(0, 0, 1000, 1000);
        }

        /// <summary>
        /// On other platforms the URL is handed straight to Process.Start.
        /// </summary>
        private void bbiUserRegist_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //Mono下由桌面的默认程序打开
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "http://www.vendor.example/register.html");
            else
                System.Diagnostics.Process.Start("http://www.vendor.example/register.html");
        }
        private void bbiUserLogIn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // StratLogin returns a JSON string, which is deserialized into the Result stored in
            // userprofile.
            var strJson = new LoginClass().StratLogin(httpUrl);
            Console.WriteLine("login");
            userprofile = JsonConvert.DeserializeObject<Result>(strJson);
            if (userprofile.islogin)
            {
                // Any earlier refresh timer is stopped before it is replaced, so repeated logins
                // do not leave two timers running.
                if (t != null)
                {
                    t.Stop();
                }
                t = new System.Timers.Timer();
                // 3600 * 1000 ms is one hour, and AutoReset repeats the refresh every hour.
                t.Interval = 3600 * 1000;
                t.AutoReset = true;
                t.Enabled = true;
                // System.Timers raises Elapsed on a thread-pool thread here, so T_Interval runs
                // off the UI thread.
                t.Elapsed += new ElapsedEventHandler(T_Interval);
            }
            // The ribbons are reconfigured whether or not the login succeeded.
            ConfigRibbons();
        }
        private void T_Interval(object sender, ElapsedEventArgs e)
        {
            // The refresh request uses httpUrl and the current refresh_token and is posted with an
            // empty body.
            string stru = httpUrl + "auth/oauth/token?grant_type=refresh_token&scope=server&refresh_token=" + userprofile.refresh_token + "&client_id=YOUR_CLIENT_ID&client_secret=YOUR_CLIENT_SECRET";
            var strJson = Public.StaticFunctions.HttpPostData(stru, "");
            Console.WriteLine("Refresh");
            if (strJson != null)
            {
                JObject jb = JObject.Parse(strJson);
                // A response without a "code" field is taken as success. Both tokens are replaced,
                // so the next hourly refresh uses the new refresh token; a null response changes
                // nothing.
                if (jb["code"] == null)
                {
                    userprofile.token = jb["access_token"].ToString();
                    userprofile.refresh_token = jb["refresh_token"].ToString();
                }
                else
                {
                    MessageBox.Show("登录已过期，请重新登录！");
                }
            }

        }

        /// <summary>
        /// Opens a fixed page in the default browser.
        /// </summary>
        private void bbiUserTryAndBuy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Diagnostics.Process.Start("http://192.168.1.118:8383/login");
        }
        /// <summary>
        /// The ribbon is first set to the logged-out layout, then extra pages are turned on when
        /// logged in. rpCalculate is only switched on here and never off.
        /// </summary>
        private void ConfigRibbons()
        {
            rpProj.Visible = true;
            rp2DHengDuan.Visible = true;
            rpFormSettings.Visible = true;
            rp2DPingMian.Visible = false;
            rp2DZongDuan.Visible = false;
            rp3D.Visible = false;
            bbiUserPwdEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            if (IsUserLogIn())
            {
                rp2DPingMian.Visible = true;
                rp2DZongDuan.Visible = true;
                rp3D.Visible = true;
                bbiUserPwdEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                rpCalculate.Visible = true;
            }
        }
        /// <summary>
        /// Returns false when userprofile is null, so it is safe to call before any login attempt.
        /// </summary>
        private bool IsUserLogIn()
        {
            if (userprofile != null)
            {
                if (userprofile.islogin)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Returns true only for text that parses to a number greater than 0; for example, "0.5"
        /// passes, while "0", "abc" and empty text fail. Each failure shows a message owned by
        /// parent, prefixed with str, and refocuses this form. Parsing follows the current culture.
        /// </summary>
        private bool isPositive(Form parent, string strValue, string str)//判断double是不是大于0
        {
            double output = 0;
            if (strValue == "" || strValue == null)
            {
                MessageBox.Show(parent, str + "参数不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Focus();
                return false;
            }
            else if (double.TryParse(strValue, out output))
            {
                if (output <= 0)//小于等于零报错
                {
                    MessageBox.Show(parent, str + "请输入有效数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Focus();
                    return false;
                }
                else
                    return true;
            }
            else
            {
                MessageBox.Show(parent, str + "请输入有效数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Focus();
                return false;
            }
        }


        private void btnCloseZD_Click(object sender, EventArgs e)
        {

        }

        private void bbiExportPipeToJson_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Export runs as a command id on dwgview rather than as a direct call.
            dwgview.DoCommand((Int16)CommandId.ExportPipeToJson);
        }


        private void barPipeCal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The command string for PostPipeData is looked up in StaticDefines.UserCommands and
            // sent to the control as text to execute.
            dwgview.SendStringToExecute(StaticDefines.UserCommands[CommandId.PostPipeData]);
        }

        private void bbiCalZM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            dwgview.DoCommand((Int16)CommandId.CI_ZMCal);
        }

        private void bbiCustomEntity_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }
        /// <summary>
        /// Every entity is checked: selected Brep entities on the pipe layer get a tooltip, and all
        /// others are deselected, so a selection ends up holding pipe solids only.
        /// </summary>
        private void view3d_SelectionChanged(object sender, devDept.Eyeshot.Environment.SelectionChangedEventArgs e)
        {
            foreach (var item in view3d.Entities)
            {
                if (item.Selected && item.LayerName == "pipe" && item is devDept.Eyeshot.Entities.Brep)//管道有选中
                {
                    // A selected pipe solid without PipeData stops the loop with a message, and
                    // the entities after it are not checked.
                    if (item.EntityData is PipeData && item.EntityData != null)
                    {
                        PipeData pipeInfo = (PipeData)item.EntityData;
                        // Values use two decimals; for example, a length of 12.345 is shown as
                        // 12.35m.
                        ttMsg.Show("管线编号： " + pipeInfo.name + System.Environment.NewLine + "长度： " + pipeInfo.L.ToString("f2") + "m" +
                            System.Environment.NewLine + "公称直径：" + pipeInfo.DN.ToString() + "mm" +
                            System.Environment.NewLine + "截面类型： " + pipeInfo.sectionType +
                            System.Environment.NewLine + pipeInfo.StartNode + "节点埋深：" + pipeInfo.h1.ToString("f2") + "m" +
                            System.Environment.NewLine + pipeInfo.EndNode + "节点埋深：" + pipeInfo.h2.ToString("f2") + "m", view3d);
                    }
                    else
                    {
                        MessageBox.Show("请先生成纵断");
                        return;
                    }
                }
                else
                {
                    item.SetSelection(false, null);
                }
            }
        }

        private void barPipe3DMsg_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Pick selection mode lets a click select an entity, which raises the SelectionChanged
            // handler above.
            view3d.ActionMode = devDept.Eyeshot.actionType.SelectByPick;
        }

        private void bbiResetPwd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/");
        }

        private void bbiUserPwdEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The password dialog opens only for a logged-in user.
            if (!IsUserLogIn())
            {
                MessageBox.Show("请先登录");
                return;
            }
            var dlg = new FormPwdEdit(httpUrl);
            dlg.ShowDialog();
            // The dialog is closed explicitly after it returns OK.
            if (dlg.DialogResult == DialogResult.OK)
                dlg.Close();
        }

        private void bbiZMToolBox_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void bbiZMSynergetics_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit dispose, and the base class is
            // disposed after them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
