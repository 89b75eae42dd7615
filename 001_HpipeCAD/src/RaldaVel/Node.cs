/*
 * Holds the stored state of one pipe node: its vertex, its cross-section, handles of the drawing
 * objects that annotate it, and lists of crossings, station piles, fittings, inspection wells and
 * design-ground samples. The two Save/Load pairs write and read that state in one fixed order, one
 * through an MxDrawResbuf and one through a BinaryWriter/BinaryReader. Each Load must read exactly
 * what its Save wrote, in the same order. Optional parts use a string marker, and lists carry a
 * count before their items. Drawing objects are stored as handle strings and rebuilt against the
 * supplied MxDrawDatabase on load.
 */
using MxDrawXLib;
using System.Collections.Generic;

namespace RaldaVel
{
    //管道窝头对象
    public class Node
    {
        /// <summary>
        /// Record format version that both Save methods write. Load reads the pile angle fields
        /// only when the stored version is above 1, so a record written here (version 2) always
        /// carries them.
        /// </summary>
        public const int version_new = 2;
        /// <summary>
        /// Version of the record this node was loaded from, or version_new after construction;
        /// neither Save method writes this field, they always write version_new.
        /// </summary>
        public int version;
        public string name;
        /// <summary>
        /// Only vertex.position and vertex.bulge are persisted, in that order.
        /// </summary>
        public Vertex vertex;
        /// <summary>
        /// Null until assigned, since neither constructor sets it; a null section is saved as an
        /// empty marker string in place of the whole section block.
        /// </summary>
        public Section section;          //断面
        public ObjectId tag;             //端点Tag
        public ObjectId lengthTag;       //长度标注
        public ObjectId angleTag;        //角度标注
        public ObjectId dimension;       //标签
        /// <summary>
        /// Null unless assigned; both Save methods write an empty marker for null, and Load leaves
        /// it untouched when that marker is read.
        /// </summary>
        public MxDrawPoint position;     //标注放置的位置
        public ObjectId dimangular;      //方位角标注
        public ObjectId label1;          //管中心左边标注（高程相关信息）
        public ObjectId label2;          //管中心右边标注（高程相关信息）
        /// <summary>
        /// Saved as a count followed by one handle string per entry.
        /// </summary>
        public List<ObjectId> symbol;    //转弯符号
        public List<ObjectId> pipedim;   //转弯标注
        /// <summary>
        /// Each crossing is saved with its own position and two object handles; unlike the pile
        /// positions, its position is written without a null check.
        /// </summary>
        public List<Cross> crosses;      //穿越物
        /// <summary>
        /// Created by both constructors; both Save methods read its fields directly, so it must not
        /// be null when saving.
        /// </summary>
        public Pile pile;                //起点桩号
        public List<Pile> piles;         //窝头桩号
        public List<Fitting> fittings;   //配件列表
        public List<CheckRoom> checkrooms; //检查井
        public List<double> JKZJoffset;  //检查井的JKZJ间距 
        /// <summary>
        /// Not set by either constructor and not written or read by any Save/Load method here, so
        /// it has to be rebuilt after loading.
        /// </summary>
        public Pipe parent;              //当前段管道的父管道，只有邻接顶点的第一个窝头有效
        /// <summary>
        /// Initialised empty but, like parent, never persisted by the Save/Load methods.
        /// </summary>
        public List<Pipe> children;      //当前窝头邻接的所有管道，只有邻接顶点的第一个窝头有效
        public double leftBottomLevel;   //左侧管底标高
        public double rightBottomLevel;  //右侧管底标高
        public string material;          //管道材质    
        /// <summary>
        /// Both constructors default h1 and h2 to 1000000; the value is saved and loaded like any
        /// other double.
        /// </summary>
        public double h1;                //左侧覆土深度
        public double h2;                //右侧覆土深度
        /// <summary>
        /// Null and empty are kept distinct on save: null is written as count -1, an empty list as
        /// count 0. Only each point's x and z are stored, and Load rebuilds points with y set to 0.
        /// </summary>
        public List<MxDrawPoint> DesignGroundLevels; //设计地面线

        /// <summary>
        /// Defaults to 10000 in both constructors and is the last value of every saved record.
        /// </summary>
        public double designGroundLevel; //设计地面标高
        /// <summary>
        /// Sets every handle to ObjectId.kNull, creates empty lists and a fresh Pile, and leaves
        /// section, position and parent null. Save can then run on a new node without a null
        /// dereference from any list or pile.
        /// </summary>
        public Node()
        {
            version = version_new;
            name = "";
            vertex = new Vertex();
            tag = ObjectId.kNull;
            lengthTag = ObjectId.kNull;
            angleTag = ObjectId.kNull;
            dimension = ObjectId.kNull;
            dimangular = ObjectId.kNull;
            label1 = ObjectId.kNull;
            label2 = ObjectId.kNull;
            symbol = new List<ObjectId>();
            pipedim = new List<ObjectId>();
            crosses = new List<Cross>();
            pile = new Pile();
            piles = new List<Pile>();
            fittings = new List<Fitting>();
            checkrooms = new List<CheckRoom>();
            JKZJoffset = new List<double>();
            children = new List<Pipe>();
            leftBottomLevel = 0;
            rightBottomLevel = 0;
            material = "";
            h1 = 1000000;
            h2 = 1000000;
            DesignGroundLevels = null;
            designGroundLevel = 10000;
        }
        /// <summary>
        /// Same defaults as the parameterless constructor, except that the vertex is built from the
        /// given point and bulge (0 unless given).
        /// </summary>
        public Node(MxDrawPoint pt, double bulge = 0)
        {
            version = version_new;
            name = "";
            vertex = new Vertex(pt, bulge);
            tag = ObjectId.kNull;
            lengthTag = ObjectId.kNull;
            angleTag = ObjectId.kNull;
            dimension = ObjectId.kNull;
            dimangular = ObjectId.kNull;
            label1 = ObjectId.kNull;
            label2 = ObjectId.kNull;
            symbol = new List<ObjectId>();
            pipedim = new List<ObjectId>();
            crosses = new List<Cross>();
            pile = new Pile();
            piles = new List<Pile>();
            fittings = new List<Fitting>();
            checkrooms = new List<CheckRoom>();
            JKZJoffset = new List<double>();
            children = new List<Pipe>();
            leftBottomLevel = 0;
            rightBottomLevel = 0;
            material = "";
            h1 = 1000000;
            h2 = 1000000;
            DesignGroundLevels = null;
            designGroundLevel = 10000;
        }
        /// <summary>
        /// Appends the node's fields to data as a flat sequence; each Add call takes one slot, and
        /// a point takes a single slot. For a node with no section, no position, empty lists and
        /// null DesignGroundLevels, the record has 33 entries. A present section adds 11 entries
        /// after its marker, and each present position adds 1 after its marker. Always returns
        /// true.
        /// </summary>
        public bool Save(MxDrawResbuf data, MxDrawDatabase db)
        {
            // The constant, not the version field, is written, so a node loaded from a version-1
            // record is saved back as version 2 with pile angle fields included.
            data.AddLong(version_new);
            data.AddString(name);
            data.AddPoint(vertex.position);
            data.AddDouble(vertex.bulge);
            // Load checks this marker string to decide whether the next 11 entries belong to a
            // section, so the marker must stay exactly "section".
            if (section != null)
            {
                data.AddString("section");
                data.AddString(section.name); //管径
                data.AddDouble(section.diameter); //管径
                data.AddDouble(section.hg);  //高
                data.AddDouble(section.ha);  //H
                data.AddDouble(section.dw);  //单重
                data.AddDouble(section.dgw); //单管
                data.AddDouble(section.L2);  //缝宽
                data.AddDouble(section.b);   //节长
                data.AddLong(section.reverse ? 1 : 0);  //是否切换断面样式
                data.AddLong(section.index);            //样式序号
                // The section's drawing object is stored by handle and rebuilt with new
                // ObjectId(handle, db) in Load.
                data.AddString(section.section.GetHandle(db));
            }
            else
            {
                data.AddString("");
            }
            data.AddString(tag.GetHandle(db));
            data.AddString(lengthTag.GetHandle(db));
            data.AddString(angleTag.GetHandle(db));
            data.AddString(dimension.GetHandle(db));
            // Marker scheme again: "position" means a point follows, an empty string means none.
            if (position == null)
            {
                data.AddString("");
            }
            else
            {
                data.AddString("position");
                data.AddPoint(position);
            }
            data.AddString(dimangular.GetHandle(db));
            data.AddString(label1.GetHandle(db));
            data.AddString(label2.GetHandle(db));
            // Each list is written as its count followed by its items, which is how Load knows how
            // many entries to consume.
            data.AddLong(symbol.Count);
            foreach (var o in symbol)
            {
                data.AddString(o.GetHandle(db));
            }
            data.AddLong(pipedim.Count);
            foreach (var o in pipedim)
            {
                data.AddString(o.GetHandle(db));
            }
            data.AddLong(crosses.Count);
            foreach (var c in crosses)
            {
                data.AddString(c.name);
                data.AddString(c.type);
                data.AddString(c.elevationType);
                data.AddDouble(c.basicSize);
                data.AddDouble(c.dist);
                data.AddString(c.size);
                data.AddDouble(c.thickness);
                data.AddDouble(c.offset);
                data.AddDouble(c.elevation);
                data.AddPoint(c.position);
                data.AddString(c.dashline.GetHandle(db));
                data.AddString(c.dimension.GetHandle(db));
            }
            //桩号信息
            data.AddString(pile.name);                             //桩号名称
            data.AddDouble(pile.offset);                           //桩号偏距
            data.AddDouble(pile.angle);                            //桩号偏角
            data.AddDouble(pile.radius);                           //偏移管半径
            data.AddString(pile.dimension.GetHandle(db));          //桩号对象
            if (pile.position == null)
            {
                data.AddString("");
            }
            else
            {
                data.AddString("position");
                data.AddPoint(pile.position);                          //桩号对象
            }
            data.AddLong(piles.Count);                             //桩号信息个数
            foreach (var p in piles)
            {
                data.AddString(p.name);                               //桩号名称
                data.AddDouble(p.offset);                             //桩号偏距
                data.AddDouble(p.angle);                              //桩号偏角
                data.AddDouble(p.radius);                             //偏移管半径
                data.AddString(p.dimension.GetHandle(db));            //桩号对象
                if (p.position == null)
                {
                    data.AddString("");
                }
                else
                {
                    data.AddString("position");
                    data.AddPoint(p.position);
                }
            }
            data.AddLong(fittings.Count);      //配件个数
            foreach (var o in fittings)
            {
                data.AddString(o.name);            //配件名称
                data.AddDouble(o.offset);          //配件偏距
                // Fitting and inspection-well block handles go through ToString() before being
                // added as strings.
                data.AddString(o.plane.GetHandle(db).ToString());           //配件平面图块
                data.AddString(o.vertical.GetHandle(db).ToString());        //配件纵断图块
                // Booleans are stored as longs, 1 or 0; Load treats any non-zero value as true.
                data.AddLong(o.hasVertFlip ? 1 : 0);  //是否纵向翻转
                data.AddLong(o.hasParaFlip ? 1 : 0);  //是否平面翻转
            }
            data.AddLong(checkrooms.Count);    //检查井个数
            foreach (var o in checkrooms)
            {
                data.AddString(o.name);            //检查井名称
                data.AddDouble(o.left);            //左侧偏距
                data.AddDouble(o.right);           //右侧偏距
                data.AddDouble(o.bottom);          //底部标高
                data.AddDouble(o.top);             //顶部标高
                data.AddString(o.entity.GetHandle(db).ToString());    //检查井图块
            }
            // Written as a count and then one double per offset.
            data.AddLong(JKZJoffset.Count);    //检查井的JKZJ偏距个数
            foreach (var o in JKZJoffset)
            {
                data.AddDouble(o);
            }
            data.AddDouble(leftBottomLevel);   //左侧管底
            data.AddDouble(rightBottomLevel);  //右侧管底
            data.AddString(material);          //材质
            data.AddDouble(h1);                //左侧覆土深度
            data.AddDouble(h2);                //右侧覆土深度
            // A count of -1 marks a null list, so Load can tell "no design-ground data" (-1) from
            // "empty data" (0).
            if(DesignGroundLevels!=null)
            {
                data.AddLong(DesignGroundLevels.Count);     //设计地面线数量
                for(int i=0;i< DesignGroundLevels.Count;i++)
                {
                    // Each sample takes two slots, x then z: a list of 3 points writes count 3
                    // followed by 6 doubles.
                    data.AddDouble(DesignGroundLevels[i].x);            //桩号
                    data.AddDouble(DesignGroundLevels[i].z);            //高程
                }
            }
            else
            {
                data.AddLong(-1);    
            }
            data.AddDouble(designGroundLevel);//设计地面标高
            return true;
        }
        /// <summary>
        /// Reads data from slot 0 upward in exactly the order Save wrote, advancing index once per
        /// value read. Items are appended to the symbol, pipedim, crosses, piles, fittings and
        /// checkrooms lists that already exist, so Load expects a freshly constructed Node; on a
        /// reused node, earlier entries would stay in front of the loaded ones. Always returns
        /// true.
        /// </summary>
        public bool Load(MxDrawResbuf data, MxDrawDatabase db)
        {
            int index = 0;
            // The stored version, kept in the field, decides below whether pile angles are
            // present.
            version = data.AtLong(index++);
            name = data.AtString(index++);           //外部的name
            vertex.position = data.AtPoint(index++);
            vertex.bulge = data.AtDouble(index++);
            // The marker slot is consumed whether or not it says "section". When it is empty,
            // section keeps its current value, which is null on a fresh node.
            if (data.AtString(index++) == "section")
            {
                section = new Section();
                section.name = data.AtString(index++);     //管径
                section.diameter = data.AtDouble(index++); //管径
                section.hg = data.AtDouble(index++);       //高
                section.ha = data.AtDouble(index++);       //H
                section.dw = data.AtDouble(index++);       //单重
                section.dgw = data.AtDouble(index++);      //单管
                section.L2 = data.AtDouble(index++);       //缝宽
                section.b = data.AtDouble(index++);        //节长
                section.reverse = data.AtLong(index++) != 0;  //是否切换断面样式
                section.index = data.AtLong(index++);         //样式序号
                // Each handle string is turned back into an ObjectId in the context of db.
                section.section = new ObjectId(data.AtString(index++), db);
            }
            tag = new ObjectId(data.AtString(index++), db);
            lengthTag = new ObjectId(data.AtString(index++), db);
            angleTag = new ObjectId(data.AtString(index++), db);
            dimension = new ObjectId(data.AtString(index++), db);
            // The marker is consumed in both cases; the point slot exists only when the marker is
            // "position".
            if (data.AtString(index++) == "position")
            {
                position = data.AtPoint(index++);
            }
            dimangular = new ObjectId(data.AtString(index++), db);
            label1 = new ObjectId(data.AtString(index++), db);
            label2 = new ObjectId(data.AtString(index++), db);
            // n is reused at the end for the design-ground count, so k and n are shared across the
            // loops.
            int k, n = data.AtLong(index++);
            for (k = 0; k < n; k++)
            {
                symbol.Add(new ObjectId(data.AtString(index++), db));
            }
            int n2 = data.AtLong(index++);
            for (k = 0; k < n2; k++)
            {
                pipedim.Add(new ObjectId(data.AtString(index++), db));
            }
            int n3 = data.AtLong(index++);
            for (k = 0; k < n3; k++)
            {
                Cross c = new Cross();
                // The crossing is added to the list before its fields are filled; since it is a
                // reference, the filled values end up in the list.
                crosses.Add(c);
                c.name = data.AtString(index++);
                c.type = data.AtString(index++);
                c.elevationType = data.AtString(index++);
                c.basicSize = data.AtDouble(index++);
                c.dist = data.AtDouble(index++);
                c.size = data.AtString(index++);
                c.thickness = data.AtDouble(index++);
                c.offset = data.AtDouble(index++);
                c.elevation = data.AtDouble(index++);
                c.position = data.AtPoint(index++);
                c.dashline = new ObjectId(data.AtString(index++), db);
                c.dimension = new ObjectId(data.AtString(index++), db);
            }
            //桩号信息
            pile.name = data.AtString(index++);                             //桩号名称
            pile.offset = data.AtDouble(index++);                           //桩号偏距
            // Version-1 records have no angle slot here. With two entries in piles, such a record
            // is three slots shorter than a version-2 one: one for the start pile and one per
            // pile. Reading an angle anyway would shift every later value.
            if (version > 1)//之前的版本没有保存管线的v轴偏角
            {
                pile.angle = data.AtDouble(index++);                        //桩号偏角
            }
            pile.radius = data.AtDouble(index++);                           //偏移管半径
            pile.dimension = new ObjectId(data.AtString(index++), db);      //桩号对象
            if (data.AtString(index++) == "position")
            {
                pile.position = data.AtPoint(index++);
            }
            int n4 = data.AtLong(index++);          //桩号信息个数
            for (k = 0; k < n4; k++)
            {
                Pile p = new Pile();
                piles.Add(p);
                p.name = data.AtString(index++);                            //桩号名称
                p.offset = data.AtDouble(index++);                          //桩号偏距
                if (version > 1)//之前的版本没有保存管线的v轴偏角
                {
                    p.angle = data.AtDouble(index++);                       //桩号偏角
                }
                p.radius = data.AtDouble(index++);                          //偏移管半径
                p.dimension = new ObjectId(data.AtString(index++), db);     //桩号对象
                if (data.AtString(index++) == "position")
                {
                    p.position = data.AtPoint(index++);
                }
            }
            int n5 = data.AtLong(index++);      //配件个数
            for (k = 0; k < n5; k++)
            {
                Fitting o = new Fitting();
                fittings.Add(o);
                o.name = data.AtString(index++);                            //配件名称
                o.offset = data.AtDouble(index++);                          //配件偏距
                o.plane = new ObjectId(data.AtString(index++), db);         //配件平面图块
                o.vertical = new ObjectId(data.AtString(index++), db);      //配件纵断图块
                o.hasVertFlip = data.AtLong(index++) != 0;        //是否纵向翻转
                o.hasParaFlip = data.AtLong(index++) != 0;        //是否平面翻转
            }
            int n6 = data.AtLong(index++);      //检查井个数
            for (k = 0; k < n6; k++)
            {
                CheckRoom o = new CheckRoom();
                checkrooms.Add(o);
                o.name = data.AtString(index++);                 //检查井名称
                o.left = data.AtDouble(index++);                 //左侧偏距
                o.right = data.AtDouble(index++);                //右侧偏距
                o.bottom = data.AtDouble(index++);               //底部标高
                o.top = data.AtDouble(index++);                  //顶部标高
                o.entity = new ObjectId(data.AtString(index++), db);  //图块
            }
            // Unlike the other lists, JKZJoffset is replaced rather than appended to, so any
            // existing offsets are discarded.
            JKZJoffset = new List<double>();
            int n7 = data.AtLong(index++);           //检查井的JKZJ偏距个数
            for (k = 0; k < n7; k++)
            {
                JKZJoffset.Add(data.AtDouble(index++));
            }
            leftBottomLevel = data.AtDouble(index++);      //左侧管底
            rightBottomLevel = data.AtDouble(index++);     //右侧管底
            material = data.AtString(index++);             //材质
            h1 = data.AtDouble(index++);                   //左侧覆土深度
            h2 = data.AtDouble(index++);                   //右侧覆土深度
            // A negative count (Save writes -1) means the list was null; DesignGroundLevels is
            // then not assigned and keeps its current value, null on a fresh node.
            n = data.AtLong(index++);
            if (n >= 0)
            {
                DesignGroundLevels = new List<MxDrawPoint>();  //设计地面线
                for(int i=0;i<n;i++)
                {
                    MxDrawPoint pt = new MxDrawPointClass();
                    pt.x = data.AtDouble(index++);
                    // Only x and z were stored, so y is set to 0 for every rebuilt point.
                    pt.y = 0;
                    pt.z = data.AtDouble(index++);
                    DesignGroundLevels.Add(pt);
                }
            }            
           // The final slot; after it, index equals the number of entries Save appended.
           designGroundLevel = data.AtDouble(index++);    //设计地面标高
            return true;
        }
        /// <summary>
        /// Writes the same sequence as the resbuf Save, with two differences. Each point becomes
        /// three doubles (x, y, z) instead of one slot. Values go through BinaryWriter encoding:
        /// length-prefixed strings, 4-byte ints and 8-byte doubles. The binary Load must mirror
        /// this exactly, because the stream has no field tags and any change in order or type
        /// shifts everything after it.
        /// </summary>
        public bool Save(System.IO.BinaryWriter stream, MxDrawDatabase db)
        {
            // version_new is an int constant, so this writes 4 bytes that Load reads with
            // ReadInt32.
            stream.Write(version_new);
            // BinaryWriter writes strings length-prefixed, which is what ReadString expects; a
            // null string here would throw instead of being written.
            stream.Write(name);
            // Points are split into three doubles, 24 bytes, so Load must build a new point object
            // and read x, y, z in this order.
            stream.Write(vertex.position.x);
            stream.Write(vertex.position.y);
            stream.Write(vertex.position.z);
            stream.Write(vertex.bulge);
            if (section != null)
            {
                stream.Write("section");
                stream.Write(section.name); //管径
                stream.Write(section.diameter); //管径
                stream.Write(section.hg);  //高
                stream.Write(section.ha);  //H
                stream.Write(section.dw);  //单重
                stream.Write(section.dgw); //单管
                stream.Write(section.L2);  //缝宽
                stream.Write(section.b);   //节长
                // The conditional yields an int, so the flag takes 4 bytes and matches ReadInt32
                // in Load.
                stream.Write(section.reverse ? 1 : 0);  //是否切换断面样式
                stream.Write(section.index);            //样式序号
                // Handles are written as strings so ReadString can read them and rebuild the
                // ObjectId against db.
                stream.Write(section.section.GetHandle(db));
            }
            else
            {
                // Empty marker string for a missing section; Load then skips straight to the tag
                // handle.
                stream.Write("");
            }
            stream.Write(tag.GetHandle(db));
            stream.Write(lengthTag.GetHandle(db));
            stream.Write(angleTag.GetHandle(db));
            stream.Write(dimension.GetHandle(db));
            if (position == null)
            {
                stream.Write("");
            }
            else
            {
                stream.Write("position");
                stream.Write(position.x);
                stream.Write(position.y);
                stream.Write(position.z);
            }
            stream.Write(dimangular.GetHandle(db));
            stream.Write(label1.GetHandle(db));
            stream.Write(label2.GetHandle(db));
            // List.Count is an int, so every count in this method is a 4-byte value read back with
            // ReadInt32.
            stream.Write(symbol.Count);
            foreach (var o in symbol)
            {
                stream.Write(o.GetHandle(db));
            }
            stream.Write(pipedim.Count);
            foreach (var o in pipedim)
            {
                stream.Write(o.GetHandle(db));
            }
            stream.Write(crosses.Count);
            foreach (var c in crosses)
            {
                stream.Write(c.name);
                stream.Write(c.type);
                stream.Write(c.elevationType);
                stream.Write(c.basicSize);
                stream.Write(c.dist);
                stream.Write(c.size);
                stream.Write(c.thickness);
                stream.Write(c.offset);
                stream.Write(c.elevation);
                stream.Write(c.position.x);
                stream.Write(c.position.y);
                stream.Write(c.position.z);
                stream.Write(c.dashline.GetHandle(db));
                stream.Write(c.dimension.GetHandle(db));
            }
            //桩号信息
            stream.Write(pile.name);                             //桩号名称
            stream.Write(pile.offset);                           //桩号偏距
            stream.Write(pile.angle);                            //桩号偏角
            stream.Write(pile.radius);                           //偏移管半径
            stream.Write(pile.dimension.GetHandle(db));          //桩号对象
            if (pile.position == null)
            {
                stream.Write("");
            }
            else
            {
                stream.Write("position");
                stream.Write(pile.position.x);
                stream.Write(pile.position.y);
                stream.Write(pile.position.z);
            }
            stream.Write(piles.Count);                           //桩号信息个数
            foreach (var p in piles)
            {
                stream.Write(p.name);                            //桩号名称
                stream.Write(p.offset);                          //桩号偏距
                stream.Write(p.angle);                           //桩号偏角
                stream.Write(p.radius);                          //偏移管半径
                stream.Write(p.dimension.GetHandle(db));         //桩号对象
                if (p.position == null)
                {
                    stream.Write("");
                }
                else
                {
                    stream.Write("position");
                    stream.Write(p.position.x);
                    stream.Write(p.position.y);
                    stream.Write(p.position.z);
                }
            }
            stream.Write(fittings.Count);      //配件个数
            foreach (var o in fittings)
            {
                stream.Write(o.name);            //配件名称
                stream.Write(o.offset);          //配件偏距
                stream.Write(o.plane.GetHandle(db));           //配件平面图块
                stream.Write(o.vertical.GetHandle(db));        //配件纵断图块
                // Flags are written as int 1 or 0, 4 bytes each, not as BinaryWriter booleans, to
                // match the ReadInt32 calls in Load.
                stream.Write(o.hasVertFlip ? 1 : 0);  //是否纵向翻转
                stream.Write(o.hasParaFlip ? 1 : 0);  //是否平面翻转
            }
            stream.Write(checkrooms.Count);    //检查井个数
            foreach (var o in checkrooms)
            {
                stream.Write(o.name);            //检查井名称
                stream.Write(o.left);            //左侧偏距
                stream.Write(o.right);           //右侧偏距
                stream.Write(o.bottom);          //底部标高
                stream.Write(o.top);             //顶部标高
                stream.Write(o.entity.GetHandle(db));    //检查井图块
            }
            stream.Write(JKZJoffset.Count);    //检查井的JKZJ偏距个数
            foreach (var o in JKZJoffset)
            {
                stream.Write(o);
            }
            stream.Write(leftBottomLevel);   //左侧管底
            stream.Write(rightBottomLevel);  //右侧管底
            stream.Write(material);          //材质
            stream.Write(h1);                //左侧覆土深度
            stream.Write(h2);                //右侧覆土深度
            // Same sentinel as the resbuf form: count -1 for a null list, otherwise the count and
            // then x, z pairs (16 bytes per sample).
            if (DesignGroundLevels != null)
            {
                stream.Write(DesignGroundLevels.Count);     //设计地面线数量
                for (int i = 0; i < DesignGroundLevels.Count; i++)
                {
                    stream.Write(DesignGroundLevels[i].x);            //桩号
                    stream.Write(DesignGroundLevels[i].z);            //高程
                }
            }
            else
            {
                stream.Write(-1);
            }
            stream.Write(designGroundLevel);//设计地面标高
            return true;
        }
        /// <summary>
        /// Reads the stream in the order the binary Save wrote it; the reader's position is the
        /// only cursor. As with the resbuf Load, list items are appended, so the node should be
        /// freshly constructed. A stream that ends early makes BinaryReader throw
        /// EndOfStreamException partway through, leaving the node partly filled.
        /// </summary>
        public bool Load(System.IO.BinaryReader stream, MxDrawDatabase db)
        {
            version = stream.ReadInt32();
            name = stream.ReadString();           //外部的name
            // Positions were written as separate doubles, so a new point object is created before
            // its components are assigned.
            vertex.position = new MxDrawPointClass();
            vertex.position.x = stream.ReadDouble();
            vertex.position.y = stream.ReadDouble();
            vertex.position.z = stream.ReadDouble();
            vertex.bulge = stream.ReadDouble();
            // The marker string is always read; when it is empty, no section fields follow and
            // section keeps its current value.
            if (stream.ReadString() == "section")
            {
                section = new Section();
                section.name = stream.ReadString();     //管径
                section.diameter = stream.ReadDouble(); //管径
                section.hg = stream.ReadDouble();       //高
                section.ha = stream.ReadDouble();       //H
                section.dw = stream.ReadDouble();       //单重
                section.dgw = stream.ReadDouble();      //单管
                section.L2 = stream.ReadDouble();       //缝宽
                section.b = stream.ReadDouble();        //节长
                section.reverse = stream.ReadInt32() != 0;  //是否切换断面样式
                section.index = stream.ReadInt32();         //样式序号
                section.section = new ObjectId(stream.ReadString(), db);
            }
            tag = new ObjectId(stream.ReadString(), db);
            lengthTag = new ObjectId(stream.ReadString(), db);
            angleTag = new ObjectId(stream.ReadString(), db);
            dimension = new ObjectId(stream.ReadString(), db);
            // A point follows only after a "position" marker; otherwise the next value is the
            // dimangular handle.
            if (stream.ReadString() == "position")
            {
                position = new MxDrawPointClass();
                position.x = stream.ReadDouble();
                position.y = stream.ReadDouble();
                position.z = stream.ReadDouble();
            }
            dimangular = new ObjectId(stream.ReadString(), db);
            label1 = new ObjectId(stream.ReadString(), db);
            label2 = new ObjectId(stream.ReadString(), db);
            // Counts are read as Int32 to match the int counts written by Save; n is reused for
            // the design-ground count at the end.
            int k, n = stream.ReadInt32();
            for (k = 0; k < n; k++)
            {
                symbol.Add(new ObjectId(stream.ReadString(), db));
            }
            int n2 = stream.ReadInt32();
            for (k = 0; k < n2; k++)
            {
                pipedim.Add(new ObjectId(stream.ReadString(), db));
            }
            int n3 = stream.ReadInt32();
            for (k = 0; k < n3; k++)
            {
                Cross c = new Cross();
                crosses.Add(c);
                c.name = stream.ReadString();
                c.type = stream.ReadString();
                c.elevationType = stream.ReadString();
                c.basicSize = stream.ReadDouble();
                c.dist = stream.ReadDouble();
                c.size = stream.ReadString();
                c.thickness = stream.ReadDouble();
                c.offset = stream.ReadDouble();
                c.elevation = stream.ReadDouble();
                c.position = new MxDrawPointClass();
                c.position.x = stream.ReadDouble();
                c.position.y = stream.ReadDouble();
                c.position.z = stream.ReadDouble();
                c.dashline = new ObjectId(stream.ReadString(), db);
                c.dimension = new ObjectId(stream.ReadString(), db);
            }
            //桩号信息
            pile.name = stream.ReadString();                             //桩号名称
            pile.offset = stream.ReadDouble();                           //桩号偏距
            // As in the resbuf Load, records of version 1 or lower have no angle here, and reading
            // one anyway would misalign every later value.
            if (version > 1)//之前的版本没有保存管线的v轴偏角
            {
                pile.angle = stream.ReadDouble();                        //桩号偏角
            }
            pile.radius = stream.ReadDouble();                           //偏移管半径
            pile.dimension = new ObjectId(stream.ReadString(), db);      //桩号对象
            if (stream.ReadString() == "position")
            {
                pile.position = new MxDrawPointClass();
                pile.position.x = stream.ReadDouble();
                pile.position.y = stream.ReadDouble();
                pile.position.z = stream.ReadDouble();
            }
            int n4 = stream.ReadInt32();          //桩号信息个数
            for (k = 0; k < n4; k++)
            {
                Pile p = new Pile();
                piles.Add(p);
                p.name = stream.ReadString();                            //桩号名称
                p.offset = stream.ReadDouble();                          //桩号偏距
                if (version > 1)//之前的版本没有保存管线的v轴偏角
                {
                    p.angle = stream.ReadDouble();                       //桩号偏角
                }
                p.radius = stream.ReadDouble();                          //偏移管半径
                p.dimension = new ObjectId(stream.ReadString(), db);     //桩号对象
                // Each pile carries its own position marker, so piles with and without a position
                // can be mixed in one record.
                if (stream.ReadString() == "position")
                {
                    p.position = new MxDrawPointClass();
                    p.position.x = stream.ReadDouble();
                    p.position.y = stream.ReadDouble();
                    p.position.z = stream.ReadDouble();
                }
            }
            int n5 = stream.ReadInt32();      //配件个数
            for (k = 0; k < n5; k++)
            {
                Fitting o = new Fitting();
                fittings.Add(o);
                o.name = stream.ReadString();                            //配件名称
                o.offset = stream.ReadDouble();                          //配件偏距
                o.plane = new ObjectId(stream.ReadString(), db);         //配件平面图块
                o.vertical = new ObjectId(stream.ReadString(), db);      //配件纵断图块
                // Any non-zero int becomes true, matching the 1/0 written by Save.
                o.hasVertFlip = stream.ReadInt32() != 0;        //是否纵向翻转
                o.hasParaFlip = stream.ReadInt32() != 0;        //是否平面翻转
            }
            int n6 = stream.ReadInt32();      //检查井个数
            for (k = 0; k < n6; k++)
            {
                CheckRoom o = new CheckRoom();
                checkrooms.Add(o);
                o.name = stream.ReadString();                 //检查井名称
                o.left = stream.ReadDouble();                 //左侧偏距
                o.right = stream.ReadDouble();                //右侧偏距
                o.bottom = stream.ReadDouble();               //底部标高
                o.top = stream.ReadDouble();                  //顶部标高
                o.entity = new ObjectId(stream.ReadString(), db);  //图块
            }
            // JKZJoffset is replaced here, while the other lists are appended to.
            JKZJoffset = new List<double>();
            int n7 = stream.ReadInt32();           //检查井的JKZJ偏距个数
            for (k = 0; k < n7; k++)
            {
                JKZJoffset.Add(stream.ReadDouble());
            }
            leftBottomLevel = stream.ReadDouble();      //左侧管底
            rightBottomLevel = stream.ReadDouble();     //右侧管底
            material = stream.ReadString();             //材质
            h1 = stream.ReadDouble();                   //左侧覆土深度
            h2 = stream.ReadDouble();                   //右侧覆土深度
            // A count of -1, as written for a null list, leaves DesignGroundLevels unassigned; 0
            // gives an empty list.
            n = stream.ReadInt32();
            if (n >= 0)
            {
                DesignGroundLevels = new List<MxDrawPoint>();  //设计地面线
                for (int i = 0; i < n; i++)
                {
                    MxDrawPoint pt = new MxDrawPointClass();
                    pt.x = stream.ReadDouble();
                    // y was not stored and is reset to 0 for each rebuilt point.
                    pt.y = 0;
                    pt.z = stream.ReadDouble();
                    DesignGroundLevels.Add(pt);
                }
            }
            // The last value in the record; a later field would have to be added after this in
            // both the binary Save and this Load.
            designGroundLevel = stream.ReadDouble();    //设计地面标高
            return true;
        }
    }
}
