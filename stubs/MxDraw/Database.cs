// Stand-in for the MxDraw CAD control (outside product, cannot be had here): written from the callers.
// The in-memory drawing database: objects with ObjectIDs and handles, symbol tables, blocks, dictionaries, xrecords, result buffers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MxDrawXLib
{
    public interface IMxDrawResbuf
    {
        void AddStringEx(string s, int code);
    }

    internal class RbItem
    {
        public int code;
        public object v;
    }

    /// <summary>list of values with group codes (data, filters, answers)</summary>
    public class MxDrawResbuf : IMxDrawResbuf
    {
        internal List<RbItem> items = new List<RbItem>();

        internal MxDrawResbuf Add(object v, int code) { items.Add(new RbItem { code = code, v = v }); return this; }

        public int Count { get { return items.Count; } }
        public void AddLong(long v) { Add(v, 90); }
        public void AddLongEx(long v, int code) { Add(v, code); }
        public void AddDouble(double v) { Add(v, 40); }
        public void AddString(string s) { Add(s, 1); }
        public void AddStringEx(string s, int code) { Add(s, code); }
        public void AddPoint(MxDrawPoint pt) { Add(pt == null ? null : pt.Copy(), 10); }
        public void AddObjectId(long id) { Add(id, 330); }
        public int AtLong(int i) { return Convert.ToInt32(items[i].v); }
        public double AtDouble(int i) { return Convert.ToDouble(items[i].v); }
        public string AtString(int i) { return items[i].v == null ? null : Convert.ToString(items[i].v, System.Globalization.CultureInfo.InvariantCulture); }
        public MxDrawPoint AtPoint(int i) { var p = items[i].v as MxDrawPoint; return p == null ? null : p.Copy(); }
        public object AtObject(int i) { return items[i].v; }
        public long AtObjectId(int i) { return Convert.ToInt64(items[i].v); }
        public void RemoveAll() { items.Clear(); }
    }

    public class MxDrawResbufClass : MxDrawResbuf { }

    /// <summary>every database object: an ObjectID (unique in the process) and a handle (hex, kept in the file)</summary>
    public class MxDrawMcDbObject
    {
        internal string handle;
        [NonSerialized] internal long id;
        [NonSerialized] internal MxDrawDatabase db;
        [NonSerialized] internal MxDrawMcDbObject owner;

        public long ObjectID { get { return id; } }
        public virtual string ObjectName { get { return "McDb" + GetType().Name.Replace("MxDraw", "").Replace("Class", ""); } }
        public MxDrawDatabase Database { get { return db; } }

        /// <summary>removes the object from its container and from the database</summary>
        public virtual void Erase()
        {
            if (owner is MxDrawBlockTableRecord btr) btr.ents.Remove(this as MxDrawEntity);
            else if (owner is MxDrawBlockReference br) br.attrs.Remove(this as MxDrawAttribute);
            else if (owner is MxDrawDictionary dict) dict.items.RemoveAll(d => d.obj == this);
            db?.Unregister(this);
            owner = null;
        }

        /// <summary>children registered with the object (entities of a block, attributes, dictionary entries)</summary>
        internal virtual IEnumerable<MxDrawMcDbObject> Children() { yield break; }
    }

    public class MxDrawXRecord : MxDrawMcDbObject
    {
        internal MxDrawResbuf data = new MxDrawResbuf();

        public MxDrawResbuf GetXRecordData()
        {
            var r = new MxDrawResbufClass();
            foreach (var it in data.items) r.Add(it.v is MxDrawPoint p ? p.Copy() : it.v, it.code);
            return r;
        }

        public void SetXRecordData(MxDrawResbuf rb)
        {
            data = new MxDrawResbuf();
            foreach (var it in rb.items) data.Add(it.v is MxDrawPoint p ? p.Copy() : it.v, it.code);
        }
    }

    internal class DictItem
    {
        public string name;
        public MxDrawMcDbObject obj;
    }

    public class MxDrawDictionary : MxDrawMcDbObject
    {
        internal List<DictItem> items = new List<DictItem>();

        internal override IEnumerable<MxDrawMcDbObject> Children() { return items.Select(i => i.obj); }

        /// <summary>
        /// openErased is ignored in this stub. An erased object leaves the dictionary's list at
        /// once, so it can never be returned, whereas the control's dictionary can open an erased
        /// entry when openErased is true.
        /// </summary>
        public MxDrawMcDbObject GetAt(string name, bool openErased = false)
        {
            var it = items.FirstOrDefault(i => i.name == name);
            return it == null ? null : it.obj;
        }

        MxDrawMcDbObject Put(string name, MxDrawMcDbObject obj)
        {
            Remove(name);
            items.Add(new DictItem { name = name, obj = obj });
            obj.owner = this;
            db?.Register(obj);
            return obj;
        }

        /// <summary>adds a sub-dictionary (type "McDbDictionary") or an xrecord</summary>
        public MxDrawMcDbObject AddObject(string name, string type)
        {
            return Put(name, type == "McDbXrecord" ? (MxDrawMcDbObject)new MxDrawXRecord() : new MxDrawDictionary());
        }

        public MxDrawXRecord AddXRecord(string name) { return (MxDrawXRecord)Put(name, new MxDrawXRecord()); }

        public bool Remove(string name)
        {
            var it = items.FirstOrDefault(i => i.name == name);
            if (it == null) return false;
            it.obj.Erase();
            return true;
        }

        public MxDrawDictionaryIterator NewIterator() { return new MxDrawDictionaryIterator(items.ToList()); }
    }

    public class MxDrawDictionaryIterator
    {
        readonly List<DictItem> items;
        int i;
        internal MxDrawDictionaryIterator(List<DictItem> items) { this.items = items; }
        public bool Done() { return i >= items.Count; }
        public void Step() { i++; }
        public string Name() { return items[i].name; }
        public MxDrawMcDbObject GetObject() { return items[i].obj; }
    }

    public class MxDrawSymbolTableRecord : MxDrawMcDbObject
    {
        internal string name;
        public string Name { get { return name; } set { name = value; } }
    }

    public class MxDrawLayerTableRecord : MxDrawSymbolTableRecord
    {
        internal int color = 7, lineweight = -3;
        internal string linetype = "Continuous";
        internal bool off, locked, frozen;
        internal Dictionary<string, MxDrawResbuf> props = new Dictionary<string, MxDrawResbuf>();

        public int Color { get { return color; } set { color = value; } }
        public int Lineweight { get { return lineweight; } set { lineweight = value; } }
        public bool IsOff { get { return off; } set { off = value; } }
        public bool IsLocked { get { return locked; } set { locked = value; } }
        public bool IsFrozen { get { return frozen; } set { frozen = value; } }
        public void SetProp(string name, MxDrawResbuf value) { props[name] = value; }

        public long LinetypeObjectId
        {
            get { var r = db?.GetLinetypeTable().GetAt(linetype); return r == null ? 0 : r.ObjectID; }
            set { var r = db?.ObjectIdToObject(value) as MxDrawLinetypeTableRecord; if (r != null) linetype = r.name; }
        }
    }

    public class MxDrawLinetypeTableRecord : MxDrawSymbolTableRecord { }

    public class MxDrawTextStyleTableRecord : MxDrawSymbolTableRecord
    {
        internal string font = "txt.shx", bigFont = "", file = "txt.shx";
        internal bool bold, italic, shape = true, vertical;
        internal int charset, pitch, flags;
        internal double size, xscale = 1, oblique, prior = 2.5;

        public bool isShapeFile { get { return shape; } set { shape = value; } }
        public bool isVertical { get { return vertical; } set { vertical = value; } }
        public double textSize { get { return size; } set { size = value; } }
        public double xScale { get { return xscale; } set { xscale = value; } }
        public double obliquingAngle { get { return oblique; } set { oblique = value; } }
        public int flagBits { get { return flags; } set { flags = value; } }
        public double priorSize { get { return prior; } set { prior = value; } }
        public string fileName { get { return file; } set { file = value; } }
        public string bigFontFileName { get { return bigFont; } set { bigFont = value; } }

        public void Font(ref string typeface, ref bool bold, ref bool italic, ref int charset, ref int pitchAndFamily)
        {
            typeface = font; bold = this.bold; italic = this.italic; charset = this.charset; pitchAndFamily = pitch;
        }

        public void SetFont(string typeface, bool bold, bool italic, int charset, int pitchAndFamily)
        {
            font = typeface; this.bold = bold; this.italic = italic; this.charset = charset; pitch = pitchAndFamily;
            shape = typeface != null && typeface.EndsWith(".shx", StringComparison.OrdinalIgnoreCase);
        }
    }

    public class MxDrawDimStyleTableRecord : MxDrawSymbolTableRecord
    {
        internal Dictionary<int, double> vars = new Dictionary<int, double>();
        public void SetDimVarDouble(int code, double v) { vars[code] = v; }
        public void SetDimVarInt(int code, int v) { vars[code] = v; }

        internal double Var(int code)
        {
            if (vars.TryGetValue(code, out double v)) return v;
            switch (code) { case 40: return 1; case 140: case 41: return 2.5; default: return 0; }
        }
    }

    /// <summary>named records of one kind (layers, styles, linetypes, blocks)</summary>
    public class MxDrawSymbolTable<TRecord> : MxDrawMcDbObject where TRecord : MxDrawSymbolTableRecord, new()
    {
        internal List<TRecord> recs = new List<TRecord>();

        internal override IEnumerable<MxDrawMcDbObject> Children() { return recs; }

        /// <summary>
        /// openErased is ignored here, and names match without regard to case. The control's table
        /// can also open an erased record when this flag is true.
        /// </summary>
        public TRecord GetAt(string name, bool openErased = false)
        {
            return recs.FirstOrDefault(r => string.Equals(r.name, name, StringComparison.OrdinalIgnoreCase));
        }

        public bool Has(string name) { return GetAt(name) != null; }

        /// <summary>adds a record, or returns the one already there</summary>
        public TRecord Add(string name)
        {
            var r = GetAt(name);
            if (r != null) return r;
            r = new TRecord { name = name, owner = this };
            recs.Add(r);
            db?.Register(r);
            return r;
        }

        public MxDrawSymbolTableIterator<TRecord> NewIterator() { return new MxDrawSymbolTableIterator<TRecord>(recs.ToList()); }
    }

    public class MxDrawSymbolTableIterator<TRecord>
    {
        readonly List<TRecord> recs;
        int i;
        internal MxDrawSymbolTableIterator(List<TRecord> recs) { this.recs = recs; }
        /// <summary>
        /// Both arguments are ignored in this stub. Start only resets to the first record, and Step
        /// only advances, so records always come in the order they were added to the snapshot list.
        /// The control's iterator can run backwards and can be told whether to skip erased records.
        /// </summary>
        public void Start(bool forward = true, bool skipErased = true) { i = 0; }
        public bool Done() { return i >= recs.Count; }
        public void Step(bool forward = true, bool skipErased = true) { i++; }
        public TRecord GetRecord() { return recs[i]; }
    }

    public class MxDrawLayerTable : MxDrawSymbolTable<MxDrawLayerTableRecord> { }
    public class MxDrawLinetypeTable : MxDrawSymbolTable<MxDrawLinetypeTableRecord> { }
    public class MxDrawTextStyleTable : MxDrawSymbolTable<MxDrawTextStyleTableRecord> { }
    public class MxDrawDimStyleTable : MxDrawSymbolTable<MxDrawDimStyleTableRecord> { }

    public interface IMxDrawBlockTable { }

    public class MxDrawBlockTable : MxDrawSymbolTable<MxDrawBlockTableRecord>, IMxDrawBlockTable
    {
        /// <summary>the database's current space (the program asks the block table for it too)</summary>
        public MxDrawBlockTableRecord CurrentSpace() { return db?.CurrentSpace(); }

        public new MxDrawBlockTableIterator NewIterator() { return new MxDrawBlockTableIterator(recs.ToList()); }
    }

    public class MxDrawBlockTableIterator : MxDrawSymbolTableIterator<MxDrawBlockTableRecord>
    {
        internal MxDrawBlockTableIterator(List<MxDrawBlockTableRecord> recs) : base(recs) { }
    }

    public interface IMxDrawDatabase
    {
        MxDrawBlockTableRecord CurrentSpace();
    }

    /// <summary>the persistent part of a database (what the file holds)</summary>
    internal class DbData
    {
        public long handseed = 1;
        public MxDrawBlockTable blocks = new MxDrawBlockTable();
        public MxDrawLayerTable layers = new MxDrawLayerTable();
        public MxDrawLinetypeTable linetypes = new MxDrawLinetypeTable();
        public MxDrawTextStyleTable textStyles = new MxDrawTextStyleTable();
        public MxDrawDimStyleTable dimStyles = new MxDrawDimStyleTable();
        public MxDrawDictionary nod = new MxDrawDictionary();
        public string curSpace = MxDrawDatabase.ModelSpace, curLayer = "0", curTextStyle = "Standard", curDimStyle = "Standard";
        public int curColor = 256;
    }

    public class MxDrawDatabase : MxDrawMcDbObject, IMxDrawDatabase
    {
        internal const string ModelSpace = "*Model_Space";
        static long nextId = 0x10000;

        internal DbData d;
        readonly Dictionary<long, MxDrawMcDbObject> objs = new Dictionary<long, MxDrawMcDbObject>();
        readonly Dictionary<string, MxDrawMcDbObject> byHandle = new Dictionary<string, MxDrawMcDbObject>();

        public MxDrawDatabase() { Reset(); }

        /// <summary>an empty drawing: model space (layout 模型), layer 0, Standard styles, Continuous</summary>
        internal void Reset()
        {
            var n = new DbData();
            n.blocks.recs.Add(new MxDrawBlockTableRecord { name = ModelSpace, layout = "模型" });
            n.layers.recs.Add(new MxDrawLayerTableRecord { name = "0" });
            foreach (var lt in new[] { "ByBlock", "ByLayer", "Continuous" }) n.linetypes.recs.Add(new MxDrawLinetypeTableRecord { name = lt });
            n.textStyles.recs.Add(new MxDrawTextStyleTableRecord { name = "Standard" });
            n.dimStyles.recs.Add(new MxDrawDimStyleTableRecord { name = "Standard" });
            Load(n);
        }

        /// <summary>takes persistent data (new or read from a file) and registers every object</summary>
        internal void Load(DbData data)
        {
            d = data;
            objs.Clear(); byHandle.Clear();
            db = this; id = nextId++;
            foreach (MxDrawMcDbObject t in new MxDrawMcDbObject[] { d.blocks, d.layers, d.linetypes, d.textStyles, d.dimStyles, d.nod })
            {
                t.owner = this;
                Register(t);
            }
        }

        internal void Register(MxDrawMcDbObject o)
        {
            if (o == null) return;
            if (o.db != this || o.id == 0 || !objs.ContainsKey(o.id))
            {
                if (o.db != null && o.db != this) o.handle = null;
                o.db = this;
                o.id = nextId++;
                if (o.handle == null || byHandle.ContainsKey(o.handle)) o.handle = (d.handseed++).ToString("X");
                else d.handseed = Math.Max(d.handseed, Convert.ToInt64(o.handle, 16) + 1);
                objs[o.id] = o;
                byHandle[o.handle] = o;
            }
            foreach (var c in o.Children().ToList())
            {
                if (c == null) continue;
                c.owner = o;
                Register(c);
            }
        }

        internal void Unregister(MxDrawMcDbObject o)
        {
            foreach (var c in o.Children().ToList()) if (c != null) Unregister(c);
            objs.Remove(o.id);
            if (o.handle != null) byHandle.Remove(o.handle);
        }

        internal MxDrawBlockTableRecord Space(string name) { return d.blocks.GetAt(name); }

        public MxDrawBlockTableRecord CurrentSpace() { return Space(d.curSpace) ?? Space(ModelSpace); }
        public MxDrawBlockTable GetBlockTable() { return d.blocks; }
        public MxDrawLayerTable GetLayerTable() { return d.layers; }
        public MxDrawLinetypeTable GetLinetypeTable() { return d.linetypes; }
        public MxDrawTextStyleTable GetTextStyleTable() { return d.textStyles; }
        public MxDrawDimStyleTable GetDimStyleTable() { return d.dimStyles; }
        public MxDrawDictionary GetNamedObjectsDictionary() { return d.nod; }

        public string CurrentlyTextStyle { get { return d.curTextStyle; } set { d.curTextStyle = value; } }

        public MxDrawMcDbObject ObjectIdToObject(long id)
        {
            return objs.TryGetValue(id, out var o) ? o : null;
        }

        public long HandleToObjectId(string handle)
        {
            return handle != null && byHandle.TryGetValue(handle.ToUpperInvariant(), out var o) ? o.id : 0;
        }

        public string ObjectIdToHandle(long id)
        {
            var o = ObjectIdToObject(id);
            return o == null ? null : o.handle;
        }

        /// <summary>replaces this database with a drawing file in the stand-in's own format</summary>
        public bool ReadDwgFile(string path)
        {
            var data = FileFormat.Read(path);
            if (data == null) return false;
            Load(data);
            return true;
        }

        /// <summary>layouts (model space first) as block records</summary>
        internal MxDrawBlockTableRecord Layout(string name)
        {
            if (name == "Model" || name == "模型") return Space(ModelSpace);
            return d.blocks.recs.FirstOrDefault(r => r.layout == name);
        }

        internal MxDrawBlockTableRecord CreateLayout(string name)
        {
            var r = Layout(name);
            if (r != null) return r;
            int n = d.blocks.recs.Count(b => b.name.StartsWith("*Paper_Space", StringComparison.Ordinal));
            r = d.blocks.Add("*Paper_Space" + (n == 0 ? "" : (n - 1).ToString()));
            r.layout = name;
            return r;
        }

        /// <summary>
        /// copies named blocks and table records missing here from another drawing, and makes its model space a block
        /// (InsertBlock(file, name) of the control)
        /// </summary>
        internal MxDrawBlockTableRecord Import(MxDrawDatabase src, string blockName)
        {
            foreach (var r in src.d.layers.recs) if (!d.layers.Has(r.name)) AddCopy(d.layers, r);
            foreach (var r in src.d.linetypes.recs) if (!d.linetypes.Has(r.name)) AddCopy(d.linetypes, r);
            foreach (var r in src.d.textStyles.recs) if (!d.textStyles.Has(r.name)) AddCopy(d.textStyles, r);
            foreach (var r in src.d.dimStyles.recs) if (!d.dimStyles.Has(r.name)) AddCopy(d.dimStyles, r);
            foreach (var b in src.d.blocks.recs)
                if (b.layout == null && !b.name.StartsWith("*", StringComparison.Ordinal) && !d.blocks.Has(b.name)) AddCopy(d.blocks, b);
            var ms = src.Space(ModelSpace);
            var old = d.blocks.GetAt(blockName);
            if (old != null) { foreach (var e in old.ents.ToList()) e.Erase(); }
            var dst = d.blocks.Add(blockName);
            foreach (var e in ms.ents) dst.AppendEntity(FileFormat.Clone(e));
            return dst;
        }

        void AddCopy<T>(MxDrawSymbolTable<T> table, T rec) where T : MxDrawSymbolTableRecord, new()
        {
            var c = FileFormat.Clone(rec);
            c.owner = table;
            table.recs.Add(c);
            Register(c);
        }
    }
}
