// Stand-in for the MxDraw CAD control (outside product, cannot be had here): written from the callers.
// The control: a WinForms UserControl holding a drawing database, running registered commands, answering prompts from
// an input queue (filled by a script before a command starts, or by mouse clicks and keys), and painting the drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using MxDrawXLib;

namespace AxMxDrawXLib
{
    public class _DMxDrawXEvents_ImplementCommandEventEvent
    {
        public int iCommandId;
        public _DMxDrawXEvents_ImplementCommandEventEvent(int id) { iCommandId = id; }
    }

    /// <summary>lType: 3 right button up, 4 left double-click; lRet = 1 stops the default action</summary>
    public class _DMxDrawXEvents_MouseEventEvent
    {
        public int lType, lRet;
        public double dX, dY;
        public _DMxDrawXEvents_MouseEventEvent(int type, double x, double y) { lType = type; dX = x; dY = y; }
    }

    public class _DMxDrawXEvents_DynWorldDrawEvent
    {
        public double dX, dY;
        public object pWorldDraw, pData;
        public int pRet;
    }

    public class _DMxDrawXEvents_CustomEventEvent
    {
        public string sEventName;
    }

    public class _DMxDrawXEvents_CustomEntity_ExplodeEvent
    {
        public object pCustomEntity, pDraw;
        public int pRet;
    }

    public class _DMxDrawXEvents_CustomEntity_getGripPointsEvent
    {
        public object pCustomEntity;
        public int pOk;
    }

    public class _DMxDrawXEvents_CustomEntity_moveGripPointsAtEvent
    {
        public object pCustomEntity;
        public int lGridIndex, pRet;
        public double dOffsetX, dOffsetY;
    }

    public delegate void _DMxDrawXEvents_ImplementCommandEventEventHandler(object sender, _DMxDrawXEvents_ImplementCommandEventEvent e);
    public delegate void _DMxDrawXEvents_MouseEventEventHandler(object sender, _DMxDrawXEvents_MouseEventEvent e);
    public delegate void _DMxDrawXEvents_DynWorldDrawEventHandler(object sender, _DMxDrawXEvents_DynWorldDrawEvent e);
    public delegate void _DMxDrawXEvents_CustomEventEventHandler(object sender, _DMxDrawXEvents_CustomEventEvent e);
    public delegate void _DMxDrawXEvents_CustomEntity_ExplodeEventHandler(object sender, _DMxDrawXEvents_CustomEntity_ExplodeEvent e);
    public delegate void _DMxDrawXEvents_CustomEntity_getGripPointsEventHandler(object sender, _DMxDrawXEvents_CustomEntity_getGripPointsEvent e);
    public delegate void _DMxDrawXEvents_CustomEntity_moveGripPointsAtEventHandler(object sender, _DMxDrawXEvents_CustomEntity_moveGripPointsAtEvent e);

    public enum MxDrawInputKind { Point, Pick, Text, Enter, Cancel, Window, RightClick, Menu }

    /// <summary>
    /// one answer to a prompt: a point, a pick at a point (the entity found there), a string, Enter, a cancel, a window;
    /// or a right-click at a point and the caption of the popup menu item picked then
    /// </summary>
    public class MxDrawInput
    {
        public MxDrawInputKind Kind;
        public double X, Y, X2, Y2;
        public string Text;

        public static MxDrawInput Point(double x, double y) { return new MxDrawInput { Kind = MxDrawInputKind.Point, X = x, Y = y }; }
        public static MxDrawInput Pick(double x, double y) { return new MxDrawInput { Kind = MxDrawInputKind.Pick, X = x, Y = y }; }
        public static MxDrawInput String(string s) { return new MxDrawInput { Kind = MxDrawInputKind.Text, Text = s }; }
        public static MxDrawInput Enter() { return new MxDrawInput { Kind = MxDrawInputKind.Enter }; }
        public static MxDrawInput Cancel() { return new MxDrawInput { Kind = MxDrawInputKind.Cancel }; }
        public static MxDrawInput Window(double x1, double y1, double x2, double y2) { return new MxDrawInput { Kind = MxDrawInputKind.Window, X = x1, Y = y1, X2 = x2, Y2 = y2 }; }
        public static MxDrawInput RightClick(double x, double y) { return new MxDrawInput { Kind = MxDrawInputKind.RightClick, X = x, Y = y }; }
        public static MxDrawInput Menu(string caption) { return new MxDrawInput { Kind = MxDrawInputKind.Menu, Text = caption }; }
    }

    /// <summary>
    /// Derives from UserControl and paints the drawing itself, unlike the real AxMxDrawX, which, as
    /// a wrapper generated for an ActiveX control, derives from AxHost and hosts that control.
    /// </summary>
    public class AxMxDrawX : UserControl, System.ComponentModel.ISupportInitialize
    {
        /// <summary>the control the control-less helpers act on (MakeCurrentOcx)</summary>
        public static AxMxDrawX Current { get; private set; }

        MxDrawDatabase db = new MxDrawDatabase();
        string fileName = "";
        readonly Dictionary<string, int> commands = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        readonly Stack<string> running = new Stack<string>();
        Tuple<string, int> pending;
        readonly HashSet<long> twinkling = new HashSet<long>();
        object customEventParam;

        /// <summary>answers to prompts, taken in order; when empty a prompt is cancelled</summary>
        public readonly Queue<MxDrawInput> Input = new Queue<MxDrawInput>();
        /// <summary>every prompt shown, in order</summary>
        public readonly List<string> Prompts = new List<string>();

        public event _DMxDrawXEvents_ImplementCommandEventEventHandler ImplementCommandEvent;
        public event _DMxDrawXEvents_MouseEventEventHandler MouseEvent;
        public event _DMxDrawXEvents_DynWorldDrawEventHandler DynWorldDraw;
        public event _DMxDrawXEvents_CustomEventEventHandler CustomEvent;
        public event _DMxDrawXEvents_CustomEntity_ExplodeEventHandler CustomEntity_Explode;
        public event _DMxDrawXEvents_CustomEntity_getGripPointsEventHandler CustomEntity_getGripPoints;
        public event _DMxDrawXEvents_CustomEntity_moveGripPointsAtEventHandler CustomEntity_moveGripPointsAt;
        public event EventHandler InitComplete;

        public AxMxDrawX()
        {
            if (Current == null) Current = this;
            BackColor = Color.Black;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Both are empty here; in AxHost, from which the real wrapper derives, these are the
        /// ISupportInitialize calls that designer code makes around setting the control's
        /// properties, such as OcxState.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitComplete?.Invoke(this, EventArgs.Empty);
        }

        // ---- settings the program sets (kept, mostly without effect here)
        public AxHost.State OcxState { get; set; }
        public string Iniset { get; set; }
        public bool AutoActive { get; set; }
        public bool ShowCommandWindow { get; set; }
        public bool ShowModelBar { get; set; }
        public bool ShowStatusBar { get; set; }
        public bool ShowToolBars { get; set; }
        public double LineWidth { get; set; }
        public uint DrawCADColor { get; set; }
        readonly Dictionary<string, int> sysVars = new Dictionary<string, int>();
        public void SetSysVarLong(string name, int value) { sysVars[name] = value; }

        /// <summary>current drawing properties, used for new entities</summary>
        public string LayerName { get { return db.d.curLayer; } set { db.d.curLayer = value; } }
        public int DrawCADColorIndex { get { return db.d.curColor; } set { db.d.curColor = value; } }
        public string TextStyle { get { return db.d.curTextStyle; } set { db.d.curTextStyle = value; } }
        public string DimStyle { get { return db.d.curDimStyle; } set { db.d.curDimStyle = value; } }

        /// <summary>adds a dimension style; vars is "code,value,kind,..." (kind ignored)</summary>
        public void AddDimStyle(string name, string vars)
        {
            var r = db.GetDimStyleTable().Add(name);
            var parts = (vars ?? "").Split(',');
            for (int i = 0; i + 1 < parts.Length; i += 3)
                if (int.TryParse(parts[i], out int code) && double.TryParse(parts[i + 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double v))
                    r.SetDimVarDouble(code, v);
        }

        // ---- database and files
        public MxDrawDatabase GetDatabase() { return db; }
        public MxDrawMcDbObject ObjectIdToObject(long id) { return db.ObjectIdToObject(id); }
        public object NewResbuf() { return new MxDrawResbufClass(); }
        public string GetFileName() { return fileName; }
        public string GetOcxAppPath() { return Application.StartupPath; }

        public bool NewFile()
        {
            db.Reset();
            fileName = "";
            Changed();
            return true;
        }

        public bool OpenDwgFile(string path)
        {
            var d = FileFormat.Read(path);
            if (d == null) return false;
            db.Load(d);
            fileName = path;
            zoomAll = true;
            Changed();
            return true;
        }

        public bool SaveDwgFile(string path)
        {
            if (!FileFormat.Write(db, path)) return false;
            fileName = path;
            return true;
        }

        /// <summary>reads a drawing file: its named blocks, layers and styles come in, its model space becomes block blockName (1 = done, 0 = failed)</summary>
        public int InsertBlock(string path, string blockName)
        {
            var src = new MxDrawDatabase();
            if (!src.ReadDwgFile(path)) return 0;
            db.Import(src, blockName);
            return 1;
        }

        public void SetCurrentLayout(string name)
        {
            var r = db.Layout(name);
            if (r != null) { db.d.curSpace = r.Name; zoomAll = true; Changed(); }
        }

        // ---- entities
        public long DrawEntity(MxDrawEntity e) { db.CurrentSpace().AppendEntity(e); Changed(); return e.ObjectID; }
        public long DrawCircle(double x, double y, double r) { return db.CurrentSpace().AddCircle(x, y, r).ObjectID; }

        /// <summary>arc through three points (start, a point on it, end)</summary>
        public long DrawArc2(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            double d = 2 * (x1 * (y2 - y3) + x2 * (y3 - y1) + x3 * (y1 - y2));
            if (Math.Abs(d) < 1e-14) return 0;
            double s1 = x1 * x1 + y1 * y1, s2 = x2 * x2 + y2 * y2, s3 = x3 * x3 + y3 * y3;
            double cx = (s1 * (y2 - y3) + s2 * (y3 - y1) + s3 * (y1 - y2)) / d, cy = (s1 * (x3 - x2) + s2 * (x1 - x3) + s3 * (x2 - x1)) / d;
            double a1 = Math.Atan2(y1 - cy, x1 - cx), a3 = Math.Atan2(y3 - cy, x3 - cx);
            bool ccw = (x2 - x1) * (y3 - y1) - (y2 - y1) * (x3 - x1) < 0;
            var arc = new MxDrawArc { center = MxDrawPoint.P(cx, cy), radius = Math.Sqrt((x1 - cx) * (x1 - cx) + (y1 - cy) * (y1 - cy)), a0 = ccw ? a1 : a3, a1 = ccw ? a3 : a1 };
            return DrawEntity(arc);
        }

        public void Erase(long id) { db.ObjectIdToObject(id)?.Erase(); Changed(); }
        public void Clear(long id) { Erase(id); }
        public void Hide(long id) { if (db.ObjectIdToObject(id) is MxDrawEntity e) e.visible = false; Changed(); }
        public void Show(long id) { if (db.ObjectIdToObject(id) is MxDrawEntity e) e.visible = true; Changed(); }
        public void TwinkeEnt(long id) { twinkling.Add(id); Changed(); }
        public void StopTwinkeEnt(long id) { twinkling.Remove(id); Changed(); }
        public void StopAllTwinkeEnt() { twinkling.Clear(); Changed(); }
        public void ClearCurrentSelect() { foreach (var e in db.CurrentSpace().ents) e.highlighted = false; Changed(); }

        // ---- commands
        /// <summary>the control the helpers (prompts, selections, working database) act on</summary>
        public void MakeCurrentOcx() { Current = this; }

        public void RegistUserCustomCommand(string name, int id) { commands[name] = id; }

        /// <summary>runs a registered command now (ImplementCommandEvent with its id); other strings do nothing</summary>
        public void SendStringToExecute(string name)
        {
            if (name != null && commands.TryGetValue(name.Trim(), out int id)) Run(name.Trim(), id);
            else if (name == "ESC" && running.Count > 0) Input.Enqueue(MxDrawInput.Cancel());
        }

        public void DoCommand(int id)
        {
            Run(commands.FirstOrDefault(c => c.Value == id).Key ?? id.ToString(), id);
        }

        /// <summary>a command asked for while another waits for the user cancels that one and runs after it</summary>
        void Run(string name, int id)
        {
            if (waiting) { pending = Tuple.Create(name, id); Input.Enqueue(MxDrawInput.Cancel()); return; }
            running.Push(name);
            try { ImplementCommandEvent?.Invoke(this, new _DMxDrawXEvents_ImplementCommandEventEvent(id)); }
            finally { running.Pop(); Changed(); }
            if (running.Count == 0 && pending != null) { var p = pending; pending = null; Run(p.Item1, p.Item2); }
        }

        public bool IsRuningCommand(ref string name)
        {
            if (running.Count == 0) return false;
            name = running.Peek();
            return true;
        }

        public void StopAllCommand() { Input.Clear(); }
        int eventRet;
        public void SetEventRet(int ret) { eventRet = ret; }
        public void SetEventRetEx(object ret) { }
        public object CustomEventParam() { return customEventParam; }

        /// <summary>
        /// menu file: one item a line, "caption=command". The picked item (a Menu answer at the head of the input queue,
        /// else a click in the menu shown at the point) runs its registered command at once, leaving the waiting prompt as it is;
        /// other commands go to SendStringToExecute ("ESC")
        /// </summary>
        public void TrackPopupMenu(double x, double y, string menuFile)
        {
            var items = System.IO.File.ReadAllLines(menuFile).Select(l => l.Split('=')).Where(a => a.Length == 2).ToList();
            Action<string> run = cmd =>
            {
                if (commands.TryGetValue(cmd.Trim(), out int id)) ImplementCommandEvent?.Invoke(this, new _DMxDrawXEvents_ImplementCommandEventEvent(id));
                else SendStringToExecute(cmd.Trim());
                Changed();
            };
            if (Input.Count > 0 && Input.Peek().Kind == MxDrawInputKind.Menu)
            {
                var item = items.FirstOrDefault(a => a[0].Trim() == Input.Dequeue().Text);
                if (item != null) run(item[1]);
                return;
            }
            if (!IsHandleCreated) return;
            var menu = new ContextMenuStrip();
            foreach (var a in items) menu.Items.Add(a[0].Trim(), null, (s, e) => run(a[1]));
            menu.Show(this, Point.Round(ToScreen(x, y)));
        }

        /// <summary>a right-click: MouseEvent (3); true when the handler kept it to itself (SetEventRet(1))</summary>
        bool RightClick(double x, double y)
        {
            eventRet = 0;
            MouseEvent?.Invoke(this, new _DMxDrawXEvents_MouseEventEvent(3, x, y));
            return eventRet == 1;
        }
        public void Prompt(string s) { if (s != null) Prompts.Add(s); }

        /// <summary>
        /// "Mx_IsRuningCommand" -> ("Ok"|"", name); "Mx_GetMcEdJigExitStatus" -> (0, 1: left by the user);
        /// "Mx_SendEnterKey" answers the running command's prompt with Enter; "Mx_CreateLayout" (name)
        /// </summary>
        public object Call(string name, string arg)
        {
            var rb = new MxDrawResbufClass();
            switch (name)
            {
                case "Mx_IsRuningCommand":
                    string cmd = "";
                    rb.AddString(IsRuningCommand(ref cmd) ? "Ok" : "");
                    rb.AddString(cmd);
                    break;
                case "Mx_GetMcEdJigExitStatus":
                    rb.AddLong(0); rb.AddLong(1);
                    break;
                case "Mx_SendEnterKey":
                    if (running.Count > 0) Input.Enqueue(MxDrawInput.Enter());
                    break;
                case "Mx_CreateLayout":
                    db.CreateLayout(arg);
                    break;
            }
            return rb;
        }

        public object Cal(string name) { return Call(name, ""); }

        /// <summary>
        /// viewports into the current layout: "Mx_CreateViewPort" (sheet corner, sheet corner, model corner, model corner);
        /// "Mx_CreateViewPort2" (sheet corner, sheet width, the four corners of the model window)
        /// </summary>
        public object CallEx(string name, MxDrawResbuf args)
        {
            var pts = Enumerable.Range(0, args.Count).Select(i => args.AtObject(i)).OfType<MxDrawPoint>().ToArray();
            if (name == "Mx_CreateViewPort" && pts.Length == 4)
                DrawEntity(new MxDrawViewport { sheet = new[] { pts[0], pts[1] }, view = new[] { pts[2], pts[3] } });
            else if (name == "Mx_CreateViewPort2" && pts.Length == 5)
            {
                double w = args.AtDouble(1), mw = pts[1].DistanceTo(pts[4]), mh = pts[1].DistanceTo(pts[2]);
                var corner = MxDrawPoint.P(pts[0].x + w, pts[0].y + (mw > 0 ? w * mh / mw : 0));
                DrawEntity(new MxDrawViewport { sheet = new[] { pts[0], corner }, view = pts.Skip(1).ToArray() });
            }
            return new MxDrawResbufClass();
        }

        internal void RaiseDynWorldDraw(MxDrawCustomEntity ent, MxDrawPoint pt, bool commit)
        {
            var wd = new MxDrawWorldDraw { target = commit ? db.CurrentSpace() : null };
            DynWorldDraw?.Invoke(this, new _DMxDrawXEvents_DynWorldDrawEvent { dX = pt.x, dY = pt.y, pData = ent, pWorldDraw = wd });
            Changed();
        }

        // ---- input
        bool waiting;
        internal MxDrawCustomEntity dragEntity;
        List<MxDrawEntity> preview = new List<MxDrawEntity>();

        /// <summary>
        /// the next answer without taking it; when the queue is empty inside the program's message loop and the control
        /// is shown, waits for the user (left click = pick, right click or Enter = Enter, Escape = cancel); a right-click
        /// (clicked or queued) raises MouseEvent first and answers Enter only when the handler neither kept it nor answered
        /// </summary>
        internal MxDrawInput PeekInput()
        {
            if (Input.Count == 0 && Application.MessageLoop && Visible && IsHandleCreated)
            {
                waiting = true;
                Focus();
                try { while (Input.Count == 0 && !IsDisposed && Visible) { Application.DoEvents(); System.Threading.Thread.Sleep(15); } }
                finally { waiting = false; preview.Clear(); Invalidate(); }
            }
            while (Input.Count > 0 && Input.Peek().Kind == MxDrawInputKind.RightClick)
            {
                var r = Input.Dequeue();
                int n = Input.Count;
                if (RightClick(r.X, r.Y) || Input.Count != n) continue;
                var rest = Input.ToArray();
                Input.Clear();
                Input.Enqueue(MxDrawInput.Enter());
                foreach (var i in rest) Input.Enqueue(i);
            }
            return Input.Count > 0 ? Input.Peek() : null;
        }

        internal MxDrawInput NextInput() { return PeekInput() != null ? Input.Dequeue() : MxDrawInput.Cancel(); }

        /// <summary>distance from a point to an entity's outline (0 inside a text box)</summary>
        internal static double DistanceTo(MxDrawEntity e, double x, double y)
        {
            var segs = e.Segs();
            if (segs.Count == 0) return double.MaxValue;
            if (e is MxDrawText && Geo.PointInPolygon(Geo.Tessellate(segs), x, y)) return 0;
            double best = double.MaxValue;
            foreach (var s in segs)
            {
                s.At(s.Closest(x, y), out double px, out double py);
                best = Math.Min(best, Math.Sqrt((px - x) * (px - x) + (py - y) * (py - y)));
            }
            return best;
        }

        /// <summary>the nearest visible entity of the current space within the pick box, passing the filter</summary>
        internal MxDrawEntity FindAt(double x, double y, MxDrawResbuf filter)
        {
            double tol = PickTolerance();
            MxDrawEntity best = null;
            double bd = double.MaxValue;
            foreach (var e in db.CurrentSpace().ents)
            {
                if (!e.visible || !Filter.Match(e, filter)) continue;
                double d = DistanceTo(e, x, y);
                if (d <= tol && d < bd) { bd = d; best = e; }
            }
            return best;
        }

        internal double PickTolerance() { return Math.Max(ViewLongToDocCoord(GetCursorPickRect()), 1e-6); }

        // ---- view: world point (cx, cy) at the middle, scale = drawing units per pixel
        double cx, cy, scale = 1;
        bool zoomAll = true;

        public int GetCursorPickRect() { return 5; }

        public double ViewLongToDocCoord(double pixels)
        {
            FitIfNeeded();
            return pixels * scale;
        }

        void FitIfNeeded() { if (zoomAll) { Fit(); } }

        void Fit()
        {
            var pts = db.CurrentSpace().ents.Where(e => e.visible).SelectMany(e => Geo.Tessellate(e.Segs())).ToList();
            if (pts.Count == 0) { cx = cy = 0; scale = 1; return; }
            double x0 = pts.Min(p => p[0]), x1 = pts.Max(p => p[0]), y0 = pts.Min(p => p[1]), y1 = pts.Max(p => p[1]);
            cx = (x0 + x1) / 2; cy = (y0 + y1) / 2;
            int w = Math.Max(ClientSize.Width, 50), h = Math.Max(ClientSize.Height, 50);
            scale = Math.Max(Math.Max((x1 - x0) / w, (y1 - y0) / h) * 1.1, 1e-6);
        }

        public void ZoomAll() { zoomAll = true; Changed(); }
        public void ZoomCenter(double x, double y) { FitIfNeeded(); zoomAll = false; cx = x; cy = y; Changed(); }
        public void ZoomScale(double s) { FitIfNeeded(); zoomAll = false; if (s > 0) scale /= s; Changed(); }

        public void ZoomWindow(double x1, double y1, double x2, double y2)
        {
            zoomAll = false;
            cx = (x1 + x2) / 2; cy = (y1 + y2) / 2;
            int w = Math.Max(ClientSize.Width, 50), h = Math.Max(ClientSize.Height, 50);
            scale = Math.Max(Math.Max(Math.Abs(x2 - x1) / w, Math.Abs(y2 - y1) / h), 1e-6);
            Changed();
        }

        public void Regen() { Changed(); }
        public void UpdateDisplay() { Changed(); }
        void Changed() { if (IsHandleCreated) Invalidate(); }

        PointF ToScreen(double x, double y)
        {
            return new PointF((float)(ClientSize.Width / 2.0 + (x - cx) / scale), (float)(ClientSize.Height / 2.0 - (y - cy) / scale));
        }

        void ToWorld(int px, int py, out double x, out double y)
        {
            FitIfNeeded();
            x = cx + (px - ClientSize.Width / 2.0) * scale;
            y = cy - (py - ClientSize.Height / 2.0) * scale;
        }

        // ---- painting: lines, polylines, arcs, circles, texts, blocks (outlines), plainly
        static readonly Color[] aci = { Color.White, Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.White };

        /// <summary>by block (0), and layer 0 inside a block, take the block's colour</summary>
        Color ColorOf(MxDrawEntity e, Color? parent)
        {
            int c = e.color;
            if (c == 0 && parent != null) return parent.Value;
            if (c == 256 || c == 0)
            {
                if (parent != null && e.Layer == "0") return parent.Value;
                c = db.GetLayerTable().GetAt(e.Layer)?.color ?? 7;
            }
            return c >= 1 && c < aci.Length ? aci[c] : Color.LightGray;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            FitIfNeeded();
            var g = pe.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (var e in db.CurrentSpace().ents.Concat(preview).ToList())
            {
                if (!e.visible || db.GetLayerTable().GetAt(e.Layer)?.off == true) continue;
                Paint(g, e, null, twinkling.Contains(e.ObjectID) || e.highlighted ? Color.Orange : ColorOf(e, null), 0);
            }
        }

        /// <summary>one entity under a block transform (none at the top)</summary>
        void Paint(Graphics g, MxDrawEntity e, MxDrawMatrix3d m, Color col, int depth)
        {
            if (e is MxDrawAttributeDefinition || (e is MxDrawAttribute a && a.invisible)) return;
            if (e is MxDrawText t)
            {
                var c = new MxDrawText();
                c.CopyText(t);
                if (m != null) c.TransformBy(m);
                PaintText(g, c, col);
            }
            else if (e is MxDrawBlockReference br)
            {
                var btr = br.BlockTableRecord;
                if (btr != null && depth < 8)
                {
                    var bm = br.BlockTransform;
                    if (m != null) bm.m = MxDrawMatrix3d.Mul(m.m, bm.m);
                    foreach (var inner in btr.ents) Paint(g, inner, bm, ColorOf(inner, col), depth + 1);
                }
                foreach (var at in br.attrs) Paint(g, at, m, col, depth);
            }
            else
            {
                double w = e is MxDrawPolyline pl ? pl.width * (m == null ? 1 : m.Scale) / scale : 0;
                using (var pen = new Pen(col, w > 1 ? (float)w : 1f))
                    foreach (var s in e.Segs())
                    {
                        var pts = new List<double[]>();
                        (m == null ? s : s.Transform(m)).Tessellate(pts);
                        if (pts.Count >= 2) g.DrawLines(pen, pts.Select(p => ToScreen(p[0], p[1])).ToArray());
                    }
            }
        }

        void PaintText(Graphics g, MxDrawText t, Color col)
        {
            float size = (float)(t.height / scale);
            if (size < 2 || size > 2000 || string.IsNullOrEmpty(t.text)) return;
            t.Corner(out double x, out double y);
            var p = ToScreen(x, y);
            var state = g.Save();
            g.TranslateTransform(p.X, p.Y);
            g.RotateTransform((float)(-t.rotation * 180 / Math.PI));
            g.ScaleTransform((float)t.widthFactor, 1);
            using (var f = new Font(FontFamily.GenericSansSerif, size, GraphicsUnit.Pixel))
            using (var b = new SolidBrush(col))
                g.DrawString(t.text, f, b, 0, -size * 1.15f);
            g.Restore(state);
        }

        // ---- mouse and keys: events for the program; while a prompt waits, clicks and keys answer it
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ToWorld(e.X, e.Y, out double x, out double y);
            if (e.Button == MouseButtons.Left && waiting) Input.Enqueue(MxDrawInput.Pick(x, y));
            if (e.Button != MouseButtons.Right) return;
            int n = Input.Count;
            if (!RightClick(x, y) && waiting && Input.Count == n) Input.Enqueue(MxDrawInput.Enter());
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ToWorld(e.X, e.Y, out double x, out double y);
            if (e.Button == MouseButtons.Left && !waiting) MouseEvent?.Invoke(this, new _DMxDrawXEvents_MouseEventEvent(4, x, y));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!waiting || dragEntity == null || DynWorldDraw == null) return;
            ToWorld(e.X, e.Y, out double x, out double y);
            var wd = new MxDrawWorldDraw();
            DynWorldDraw(this, new _DMxDrawXEvents_DynWorldDrawEvent { dX = x, dY = y, pData = dragEntity, pWorldDraw = wd });
            preview = wd.preview;
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData) { return keyData == Keys.Enter || keyData == Keys.Escape || base.IsInputKey(keyData); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!waiting) return;
            if (e.KeyCode == Keys.Escape) Input.Enqueue(MxDrawInput.Cancel());
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space) Input.Enqueue(MxDrawInput.Enter());
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ToWorld(e.X, e.Y, out double x, out double y);
            zoomAll = false;
            double f = e.Delta > 0 ? 1 / 1.25 : 1.25;
            scale *= f;
            cx = x - (x - cx) * f; cy = y - (y - cy) * f;
            Invalidate();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Invalidate(); }
    }
}
