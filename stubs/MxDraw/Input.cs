// Stand-in for the MxDraw CAD control (outside product, cannot be had here): written from the callers.
// Control-less helpers acting on the control last made current (MakeCurrentOcx): prompts for points, entities,
// strings and selections (answered from the control's input queue), selection sets with filters, world draw.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using AxMxDrawXLib;

namespace MxDrawXLib
{
    /// <summary>selection filters: 0/5020 entity type, 8 layer, 2 block name, 62 colour, -4 "&lt;OR" ... "OR&gt;"</summary>
    internal static class Filter
    {
        public static bool Match(MxDrawEntity e, MxDrawResbuf f)
        {
            if (f == null || f.items.Count == 0) return true;
            int i = 0;
            return Group(e, f.items, ref i, false);
        }

        static bool Group(MxDrawEntity e, List<RbItem> items, ref int i, bool or)
        {
            bool any = false, all = true;
            for (; i < items.Count; i++)
            {
                var it = items[i];
                bool r;
                if (it.code == -4)
                {
                    string s = (Convert.ToString(it.v) ?? "").ToUpperInvariant();
                    if (s.EndsWith(">")) break;
                    i++;
                    r = Group(e, items, ref i, s == "<OR");
                }
                else r = One(e, it);
                any |= r; all &= r;
            }
            return or ? any : all;
        }

        static bool One(MxDrawEntity e, RbItem it)
        {
            string v = Convert.ToString(it.v, System.Globalization.CultureInfo.InvariantCulture);
            switch (it.code)
            {
                case 0: case 5020: return Names(v, e.DxfName);
                case 8: return Names(v, e.Layer);
                case 2: return e.BlockNameForFilter != null && Names(v, e.BlockNameForFilter);
                case 62: return e.color == Convert.ToInt32(it.v);
                default: return true;
            }
        }

        /// <summary>comma-separated names with * and ? wildcards, case-insensitive</summary>
        static bool Names(string pattern, string name)
        {
            if (pattern == null || name == null) return false;
            foreach (var p in pattern.Split(','))
            {
                var rx = "^" + Regex.Escape(p.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                if (Regex.IsMatch(name, rx, RegexOptions.IgnoreCase)) return true;
            }
            return false;
        }
    }

    public class MxDrawSelectionSet
    {
        internal List<MxDrawEntity> ents = new List<MxDrawEntity>();

        public int Count { get { return ents.Count; } }
        public MxDrawEntity Item(int i) { return ents[i]; }

        static IEnumerable<MxDrawEntity> Candidates(MxDrawResbuf filter)
        {
            var db = AxMxDrawX.Current?.GetDatabase();
            if (db == null) return Enumerable.Empty<MxDrawEntity>();
            return db.CurrentSpace().ents.Where(e => e.visible && Filter.Match(e, filter)).ToList();
        }

        void Add(IEnumerable<MxDrawEntity> es) { foreach (var e in es) if (!ents.Contains(e)) ents.Add(e); }

        /// <summary>all, crossing window (p1, p2), window polygon kinds as a window, or the user's choice</summary>
        public void Select(MCAD_McSelect mode, MxDrawPoint p1 = null, MxDrawPoint p2 = null, MxDrawResbuf filter = null)
        {
            ents.Clear();
            if (mode == MCAD_McSelect.mcSelectionSetAll) { Add(Candidates(filter)); return; }
            if (mode == MCAD_McSelect.mcSelectionSetUserSelect || p1 == null || p2 == null) { UserSelect(filter); return; }
            var rect = Geo.Rect(p1.x, p1.y, p2.x, p2.y);
            Add(Candidates(filter).Where(e => Geo.MeetsPolygon(e.Segs(), rect, mode == MCAD_McSelect.mcSelectionSetWindowPolygon)));
        }

        public void Select2(MCAD_McSelect mode, string prompt, MxDrawPoint p1, MxDrawPoint p2, MxDrawResbuf filter)
        {
            if (prompt != null) AxMxDrawX.Current?.Prompt(prompt);
            Select(mode, p1, p2, filter);
        }

        public void SelectByPolygon(MCAD_McSelect mode, MxDrawPoints points, MxDrawResbuf filter = null)
        {
            ents.Clear();
            var poly = points.pts.Select(p => new[] { p.x, p.y }).ToList();
            Add(Candidates(filter).Where(e => Geo.MeetsPolygon(e.Segs(), poly, mode == MCAD_McSelect.mcSelectionSetWindowPolygon)));
        }

        public void SelectAtPoint(MxDrawPoint pt, MxDrawResbuf filter = null)
        {
            ents.Clear();
            var c = AxMxDrawX.Current;
            if (c == null) return;
            double tol = c.PickTolerance();
            Add(Candidates(filter).Where(e => AxMxDrawX.DistanceTo(e, pt.x, pt.y) <= tol));
        }

        /// <summary>picks and windows from the input queue until Enter; a cancel drops the selection</summary>
        void UserSelect(MxDrawResbuf filter)
        {
            var c = AxMxDrawX.Current;
            if (c == null) return;
            MxDrawInput it;
            while ((it = c.PeekInput()) != null)
            {
                if (it.Kind == MxDrawInputKind.Point || it.Kind == MxDrawInputKind.Pick)
                {
                    c.Input.Dequeue();
                    var e = c.FindAt(it.X, it.Y, filter);
                    if (e != null) Add(new[] { e });
                }
                else if (it.Kind == MxDrawInputKind.Window)
                {
                    c.Input.Dequeue();
                    var rect = Geo.Rect(it.X, it.Y, it.X2, it.Y2);
                    Add(Candidates(filter).Where(e => Geo.MeetsPolygon(e.Segs(), rect, false)));
                }
                else
                {
                    c.Input.Dequeue();
                    if (it.Kind == MxDrawInputKind.Cancel) ents.Clear();
                    break;
                }
            }
        }
    }

    public class MxDrawSelectionSetClass : MxDrawSelectionSet { }

    public interface IMxDrawUiPrEntity
    {
        string message { get; set; }
        bool isAllowNone { get; set; }
        void setFilter(IMxDrawResbuf filter);
        MCAD_McUiPrStatus go();
        MxDrawEntity Entity();
        MxDrawPoint pickPoint();
    }

    /// <summary>asks for an entity: a pick or point from the queue finds the nearest entity passing the filter</summary>
    public class MxDrawUiPrEntity : IMxDrawUiPrEntity
    {
        MxDrawResbuf filter;
        MxDrawEntity ent;
        MxDrawPoint pick;

        public string message { get; set; }
        public bool isAllowNone { get; set; }
        public void setFilter(IMxDrawResbuf filter) { this.filter = (MxDrawResbuf)filter; }
        public MxDrawEntity Entity() { return ent; }
        public MxDrawPoint pickPoint() { return pick == null ? null : pick.Copy(); }

        public MCAD_McUiPrStatus go()
        {
            ent = null; pick = null;
            var c = AxMxDrawX.Current;
            if (c == null) return MCAD_McUiPrStatus.mcCancel;
            if (message != null) c.Prompt(message);
            while (true)
            {
                var it = c.NextInput();
                switch (it.Kind)
                {
                    case MxDrawInputKind.Point:
                    case MxDrawInputKind.Pick:
                        ent = c.FindAt(it.X, it.Y, filter);
                        if (ent == null) continue;       // a miss asks again
                        pick = MxDrawPoint.P(it.X, it.Y);
                        return MCAD_McUiPrStatus.mcOk;
                    case MxDrawInputKind.Enter: return MCAD_McUiPrStatus.mcNone;
                    case MxDrawInputKind.Text: return MCAD_McUiPrStatus.mcKeyWord;
                    default: return MCAD_McUiPrStatus.mcCancel;
                }
            }
        }
    }

    public class MxDrawUiPrEntityClass : MxDrawUiPrEntity { }

    /// <summary>asks for a point from the queue; InitUserDraw hands out the custom entity committed by its Draw()</summary>
    public class MxDrawUiPrPoint
    {
        MxDrawPoint val, basePt;
        MxDrawCustomEntity userDraw;

        public string message { get; set; }
        public bool isAllowNone { get; set; }
        public MxDrawPoint basePoint { get { return basePt == null ? null : basePt.Copy(); } set { basePt = value == null ? null : value.Copy(); } }
        /// <summary>
        /// The flag is dropped in this stub, so no rubber-band line from the base point is drawn
        /// while the prompt waits; in MxDraw, turning it on draws that line from basePoint to the
        /// cursor.
        /// </summary>
        public void setUseBasePt(bool use) { }
        public MxDrawPoint value() { return val == null ? null : val.Copy(); }

        public MxDrawCustomEntity InitUserDraw(string name)
        {
            userDraw = new MxDrawCustomEntity { guid = name, ctl = AxMxDrawX.Current };
            return userDraw;
        }

        public MCAD_McUiPrStatus go()
        {
            var c = AxMxDrawX.Current;
            if (c == null) return MCAD_McUiPrStatus.mcCancel;
            if (message != null) c.Prompt(message);
            c.dragEntity = userDraw;
            var it = c.NextInput();
            c.dragEntity = null;
            switch (it.Kind)
            {
                case MxDrawInputKind.Point:
                case MxDrawInputKind.Pick:
                    val = MxDrawPoint.P(it.X, it.Y);
                    if (userDraw != null) userDraw.lastPoint = val.Copy();
                    return MCAD_McUiPrStatus.mcOk;
                case MxDrawInputKind.Enter: return MCAD_McUiPrStatus.mcNone;
                case MxDrawInputKind.Text: return MCAD_McUiPrStatus.mcKeyWord;
                default: return MCAD_McUiPrStatus.mcCancel;
            }
        }
    }

    public class MxDrawUiPrPointClass : MxDrawUiPrPoint { }

    public interface IMxDrawUtility
    {
        MxDrawEntity GetEntity(out MxDrawPoint pickPoint, string prompt);
    }

    public class MxDrawUtility : IMxDrawUtility
    {
        /// <summary>a point from the queue, null on anything else</summary>
        public MxDrawPoint GetPoint(MxDrawPoint basePoint, string prompt)
        {
            // basePoint is never read in this stub; in MxDraw a base point given here is where the
            // rubber-band line of the prompt starts.
            var c = AxMxDrawX.Current;
            if (c == null) return null;
            c.Prompt(prompt);
            var it = c.NextInput();
            return it.Kind == MxDrawInputKind.Point || it.Kind == MxDrawInputKind.Pick ? MxDrawPoint.P(it.X, it.Y) : null;
        }

        /// <summary>a string from the queue; Enter gives the default, anything else null</summary>
        public string GetString(string prompt, string defaultValue)
        {
            var c = AxMxDrawX.Current;
            if (c == null) return null;
            c.Prompt(prompt);
            var it = c.NextInput();
            return it.Kind == MxDrawInputKind.Text ? it.Text : it.Kind == MxDrawInputKind.Enter ? defaultValue : null;
        }

        public MxDrawEntity GetEntity(out MxDrawPoint pickPoint, string prompt)
        {
            var pr = new MxDrawUiPrEntity { message = prompt };
            var ok = pr.go() == MCAD_McUiPrStatus.mcOk;
            pickPoint = ok ? pr.pickPoint() : null;
            return ok ? pr.Entity() : null;
        }

        public void Prompt(string s) { AxMxDrawX.Current?.Prompt(s); }

        /// <summary>the user coordinate system is the world one here</summary>
        public MxDrawPoint WcsToUcs(MxDrawPoint pt) { return pt.Copy(); }
        public MxDrawPoint UcsToWcs(MxDrawPoint pt) { return pt.Copy(); }
    }

    public class MxDrawUtilityClass : MxDrawUtility { }

    public interface IMxDrawApplication
    {
        MxDrawDatabase WorkingDatabase();
    }

    public class MxDrawApplication : IMxDrawApplication
    {
        public MxDrawDatabase WorkingDatabase() { return AxMxDrawX.Current?.GetDatabase(); }

        /// <summary>"Mx_IsErased" (id): "Ok" when the object is gone</summary>
        public MxDrawResbuf CallEx(string name, MxDrawResbuf args)
        {
            var rb = new MxDrawResbufClass();
            if (name == "Mx_IsErased")
                rb.AddString(WorkingDatabase()?.ObjectIdToObject(args.AtObjectId(0)) == null ? "Ok" : "No");
            return rb;
        }
    }

    public class MxDrawApplicationClass : MxDrawApplication { }

    /// <summary>reads a drawing without a control</summary>
    public class MxDrawService
    {
        MxDrawDatabase db;
        public bool Open(string path) { var d = new MxDrawDatabase(); if (!d.ReadDwgFile(path)) return false; db = d; return true; }
        public MxDrawDatabase GetDatabase() { return db; }
        public void Close() { db = null; }
    }

    /// <summary>drawing target of DynWorldDraw: into a space when committing, else kept as a preview</summary>
    public class MxDrawWorldDraw
    {
        internal MxDrawBlockTableRecord target;
        internal List<MxDrawEntity> preview = new List<MxDrawEntity>();

        public int Draworder { get; set; }

        void Put(MxDrawEntity e)
        {
            if (target != null) target.AppendEntity(e);
            else preview.Add(e);
        }

        public void DrawEntity(MxDrawEntity e) { Put(FileFormat.Clone(e)); }

        public void DrawBlockReference(double x, double y, string name, double scale, double angle)
        {
            Put(new MxDrawBlockReference { block = name, pos = MxDrawPoint.P(x, y), sx = scale, sy = scale, sz = scale, rotation = angle, db = target?.db ?? AxMxDrawX.Current?.GetDatabase() });
        }

        public void DrawCircle(double x, double y, double r) { Put(new MxDrawCircle { center = MxDrawPoint.P(x, y), radius = r }); }

        public void DrawText(double x, double y, string s, double height, double rotation, MCAD_McHorizontalAlignment h, MCAD_McVerticalAlignment v)
        {
            Put(new MxDrawText { pos = MxDrawPoint.P(x, y), align = MxDrawPoint.P(x, y), text = s ?? "", height = height, rotation = rotation, hmode = (int)h, vmode = (int)v });
        }
    }
}
