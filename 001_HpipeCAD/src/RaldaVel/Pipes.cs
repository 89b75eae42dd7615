/*
 * Holds the pipe project of the open drawing in one shared static instance, dwgPipes, along with
 * drawing scales, ground settings and maps from feature keys to layer, dimension-style, text-style
 * and text-size names. SaveToDwgFile writes two copies: a binary side file with extension draroro,
 * and nested dictionaries and xrecords under a timestamped key in the drawing's named-objects
 * dictionary. LoadFromDwgFile prefers the newest timestamped entry and falls back to the side file
 * when that load fails or its pipe map is inconsistent. Each loader replaces dwgPipes first and
 * must read fields in its saver's exact order.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace RaldaVel
{
    /// <summary>
    /// One instance holds a complete project. Code outside the class reaches the current one
    /// through the static field below, and both loaders swap that field for a new instance.
    /// </summary>
    public class Pipes
    {
        /// <summary>
        /// Shared project for the current drawing. LoadFromDwg and LoadFromFile assign a new Pipes
        /// here as their first step, so a reference taken before a load keeps pointing at the
        /// previous project.
        /// </summary>
        public static Pipes dwgPipes = new Pipes();

        /// <summary>
        /// Format number that both savers always write, whatever version was loaded. The loaders
        /// store the number they read in version.
        /// </summary>
        public const int version_new = 3;
        /// <summary>
        /// Set to version_new by the constructor and overwritten by the stored number on load. No
        /// method in this class branches on it.
        /// </summary>
        public int version;
        public List<Pipe> pipes;
        /// <summary>
        /// Maps a drawing entity's id to the pipe it belongs to. Both formats store it as pairs of
        /// an entity handle and a pipe key. LoadFromDwgFile requires each pipe's first horizonal id
        /// to map back to that same pipe.
        /// </summary>
        public Dictionary<ObjectId, Pipe> id2pipe;
        /// <summary>
        /// Lookup used by GetZDDrawingByObjectID. Unlike id2pipe, neither saver writes it, so it is
        /// empty right after a load.
        /// </summary>
        public Dictionary<ObjectId, Pipe> ZDid2pipe;
        /// <summary>
        /// Keyed by feature name, valued by the layer name to draw on. The constructor seeds
        /// defaults, but both loaders rebuild the dictionary from stored pairs alone, so a key
        /// missing from a saved project is missing after loading.
        /// </summary>
        public Dictionary<string, string> layer;
        /// <summary>
        /// Dimension-style names keyed by feature name. They are persisted as string pairs, like
        /// layer.
        /// </summary>
        public Dictionary<string, string> dimstyle;
        /// <summary>
        /// Text-style names keyed by feature name. They are persisted as string pairs.
        /// </summary>
        public Dictionary<string, string> textstyle;
        /// <summary>
        /// Text heights keyed like textstyle. Both formats store them as string and double pairs.
        /// </summary>
        public Dictionary<string, double> textsize;

        /// <summary>
        /// Links a pipe to its ZDDrawing for GetZDDrawingByPipe. Neither format persists it.
        /// </summary>
        public Dictionary<Pipe, ZDDrawing> pipe2ZD;
        /// <summary>
        /// Created empty by the constructor. Neither saver writes it.
        /// </summary>
        public List<ZDDrawing> finalZDs;

        /// <summary>
        /// Filled by calling Load with sectionFile in both loaders, right after the path is read.
        /// </summary>
        public DefinedSections definedSections;
        /// <summary>
        /// Section file path stored in the settings block. It defaults to the empty string.
        /// </summary>
        public string sectionFile;

        //pair(图框图块ID,标题名)
        public List<ObjectId> frame;
        //指北针图块ID
        public List<ObjectId> north;
        /// <summary>
        /// Title text for each frame block id. Both savers look up title for every id in frame, so
        /// each frame entry needs a title here or the indexer throws KeyNotFoundException.
        /// </summary>
        public Dictionary<ObjectId, string> title;


        /// <summary>
        /// Drawing scales, with defaults of 0.001, 0.001 and 0.01. Both formats store them in this
        /// order, plane base, horizonal, vertical, right after the version number.
        /// </summary>
        public double planebasescale;
        public double horizonalscale;
        public double verticalscale;

        /// <summary>
        /// Defaults to 5. It is persisted immediately after the three scales.
        /// </summary>
        public double groundPointDist;
        /// <summary>
        /// Defaults to 0.7. Neither saver writes it, so a loaded project always has the default.
        /// </summary>
        public double pipewidth;

        /// <summary>
        /// Ground entity type and layer, empty by default. They are saved as two consecutive
        /// strings after sectionFile.
        /// </summary>
        public string gndEntityType;
        public string gndEntityLayer;
        /// <summary>
        /// Road ground points. They are saved as a count and then the points: as resbuf points in
        /// the drawing, and as x, y, z doubles in the side file.
        /// </summary>
        public List<MxDrawXLib.MxDrawPoint> roadGndPoints;
        public double miniElbowAngle; // 小角度折弯阈值，用于x、y剖面图，小于这个角度，就认为是水平线
        /*-----------------------------------------------------------*/
        /*------------------三、DWG区管道接口功能实现区----------------*/
        /*-----------------------------------------------------------*/
        /*-----------------------------------------------------------*/
        /*-----------------1、构造成员函数-------------*/
        /*--------------------------------------*/
        public Pipes()
        {
            // Every collection gets an empty instance and every setting a default, so a freshly
            // built Pipes can be saved or queried without null checks.
            version = version_new;

            gndEntityType = "";
            gndEntityLayer = "";

            roadGndPoints = new List<MxDrawXLib.MxDrawPoint>();

            pipewidth = 0.7;
            groundPointDist = 5;
            planebasescale = 0.001;
            horizonalscale = 0.001;
            verticalscale = 0.01;

            miniElbowAngle = 2;

            pipes = new List<Pipe>();
            id2pipe = new Dictionary<ObjectId, Pipe>();
            ZDid2pipe = new Dictionary<ObjectId, Pipe>();
            layer = new Dictionary<string, string>();
            dimstyle = new Dictionary<string, string>();
            textstyle = new Dictionary<string, string>();
            textsize = new Dictionary<string, double>();
            pipe2ZD = new Dictionary<Pipe, ZDDrawing>();
            finalZDs = new List<ZDDrawing>();
            sectionFile = "";
            definedSections = new DefinedSections();




            frame = new List<ObjectId>();
            north = new List<ObjectId>();
            title = new Dictionary<ObjectId, string>();

            //set initial properties;
            layer["供水管线"] = "供水管线";
            // Each pipe category maps to a layer of the same name. Later keys map annotation
            // features to shared layers.
            layer["供水管线（中水）"] = "供水管线（中水）";
            layer["电力管线"] = "电力管线";
            layer["通信管线"] = "通信管线";
            layer["广播电视管线"] = "广播电视管线";
            layer["热力管线"] = "热力管线";
            layer["雨水管线"] = "雨水管线";
            layer["污水管线"] = "污水管线";
            layer["低压燃气管线"] = "低压燃气管线";
            layer["中压燃气管线"] = "中压燃气管线";
            layer["高压燃气管线"] = "高压燃气管线";
            layer["未知压力燃气管线"] = "未知压力燃气管线";
            layer["废弃燃气管线"] = "废弃燃气管线";
            layer["工业管线"] = "工业管线";
            layer["管廊管线"] = "管廊管线";
            layer["不明管线（不明确）"] = "不明管线（不明确）";
            layer["未名管线（未知名）"] = "未名管线（未知名）";

            layer["热力管道"] = "热力管道";
            layer["管道附件"] = "管道附件";
            layer["节点标识"] = "节点标识";
            // Frame blocks and crossing pipes use layer names that differ from their keys.
            layer["图框"] = "_TK";
            layer["交叉管线"] = "rljc";

            // Each annotation feature gets a text style, a text height and layers. They all use
            // the same style and layer and differ mainly in height, for example 3.5 for
            // crossing-pipe labels, 5 for section marks and node labels, and 6 for supply and
            // return labels.
            textstyle["交叉管线标注"] = "热力标注";
            textsize["交叉管线标注"] = 3.5;
            layer["交叉管线标注文字"] = "热力标注";
            layer["交叉管线标注线"] = "热力标注";

            textstyle["剖切符号标注"] = "热力标注";
            textsize["剖切符号标注"] = 5;
            layer["剖切符号标注文字"] = "热力标注";
            layer["剖切符号标注线"] = "热力标注";

            dimstyle["管道角度标注"] = "折角标注";
            layer["管道角度标注"] = "热力标注";

            dimstyle["节点标注"] = "节点标注";
            textstyle["节点标注"] = "热力标注";
            textsize["节点标注"] = 5;
            layer["节点标注"] = "热力标注";

            dimstyle["节点标识"] = "节点标识";
            textstyle["桩点标注"] = "热力标注";
            textsize["桩点标注"] = 3.5;
            layer["桩点标注"] = "热力标注";

            textstyle["供回水标注"] = "热力标注";
            textsize["供回水标注"] = 6;
            layer["供回水标注"] = "热力标注";


            layer["平行分支符号"] = "热力标注";
            textsize["节点标识"] = 3;
            layer["管沟线"] = "热力标注";
            textstyle["图例"] = "热力标注";
            textsize["图例"] = 3.5;
            layer["图例"] = "热力标注";
        }


        /*-----------------------------------------------------------------*/
        /*---------------2、加载，保存管线方法----------------*/
        /*--------------------------------------------------------------*/
        public static bool LoadFromDwgFile(AxMxDrawXLib.AxMxDrawX mxdraw)
        {
            // Saved projects live as child dictionaries of the drawing's named-objects dictionary,
            // one per save.
            MxDrawXLib.MxDrawDatabase db = mxdraw.GetDatabase() as MxDrawXLib.MxDrawDatabase;
            MxDrawXLib.MxDrawDictionary root = db.GetNamedObjectsDictionary();
            // Key tried when no timestamped entry exists. It lacks the _SAVE_ suffix, so the
            // else-if below still lets the first unparseable saved entry replace it.
            string name = "MRY_DRARORO";
            DateTime newTime = DateTime.MinValue;
            MxDrawXLib.MxDrawDictionaryIterator iter = root.NewIterator();
            // Picks the entry with the latest parseable timestamp. An unparseable one is taken
            // only while no _SAVE_ entry has been chosen. For example, with an unparseable entry
            // met first and then entries stamped T1 < T2, the unparseable entry is chosen first,
            // T1 replaces it because any parsed time beats DateTime.MinValue, and T2 wins. With
            // only unparseable entries, the first one met wins.
            while (!iter.Done())
            {
                string name1 = iter.Name();
                if (name1.StartsWith("MRY_DRARORO_SAVE_"))
                {
                    DateTime dt;
                    // The suffix is parsed with the current culture, the same culture
                    // SaveToDwgFile used when it turned DateTime.Now into the key text.
                    if (DateTime.TryParse(name1.Substring("MRY_DRARORO_SAVE_".Length), out dt) && dt > newTime)
                    {
                        newTime = dt;
                        name = name1;
                    }
                    else if (!name.StartsWith("MRY_DRARORO_SAVE_"))
                        name = name1;
                }
                iter.Step();
            }

            // LoadFromDwg replaces dwgPipes before reading, so the check below runs on the newly
            // loaded project, not on the instance the call was made on.
            if (dwgPipes.LoadFromDwg(root, name))
            {
                bool allValid = true;
                // Each pipe needs at least one horizonal id, and id2pipe must map its first one
                // back to that same pipe. An empty pipe list passes. Any failure abandons the
                // drawing data and falls through to the side file.
                foreach (Pipe pipe in dwgPipes.pipes)
                {
                    if (pipe.horizonal.Count == 0 || !(dwgPipes.id2pipe.TryGetValue(pipe.horizonal[0], out Pipe tmp) && pipe == tmp))
                    {
                        allValid = false;
                        break;
                    }
                }
                if (allValid)
                    return true;
            }
            //如果LoadFromDwg不成功，就从hpe文件中读取，这样可以兼容没有办法写入dwg文件的情况；
            try
            {
                // The side file has the drawing's base name and extension draroro, which is where
                // SaveToDwgFile writes it.
                string path = Path.ChangeExtension(mxdraw.GetFileName(), "draroro");
                if (!File.Exists(path))
                    return false;
                using (Stream stream = File.Open(path, FileMode.Open))
                {
                    if (stream == null)
                        return false;
                    BinaryReader binaryReader = new BinaryReader(stream);
                    // LoadFromFile also replaces dwgPipes, so whatever the dictionary load built
                    // is dropped.
                    return dwgPipes.LoadFromFile(binaryReader, db);
                }
            }
            catch (Exception)
            {

            }
            // Reached when the side file is missing or reading it threw. dwgPipes then holds
            // whatever the last load attempt built.
            return false;
        }
        /*----------------------------------------------*/
        /*---------------Save To Dwg file----------------*/
        /*--------------------------------------------------------------*/
        public static bool SaveToDwgFile(AxMxDrawXLib.AxMxDrawX mxdraw, string dwgFile)
        {
            // Saves in three steps: the side file, then a new timestamped dictionary entry, then
            // removal of older entries.
            MxDrawXLib.MxDrawDatabase db = mxdraw.GetDatabase() as MxDrawXLib.MxDrawDatabase;
            MxDrawXLib.MxDrawDictionary root = db.GetNamedObjectsDictionary();
            try
            {
                // FileMode.Create overwrites an existing side file. Any exception while writing it
                // is swallowed, so the drawing copy is still attempted.
                using (Stream stream = File.Open(Path.ChangeExtension(dwgFile, "draroro"), FileMode.Create))
                {
                    if (stream != null)
                    {
                        BinaryWriter binaryWriter = new BinaryWriter(stream);
                        dwgPipes.SaveToFile(binaryWriter, db);
                    }
                }
            }
            catch (Exception)
            {
            }
            // The key embeds DateTime.Now formatted as text in the current culture.
            // LoadFromDwgFile and the cleanup loop below parse it back.
            DateTime dt = DateTime.Now;
            string name = "MRY_DRARORO_SAVE_" + dt;
            // On failure the method returns before the cleanup loop, so no earlier save is
            // removed.
            if (!dwgPipes.SaveToDwg(root, name))
                return false;

            // Removes every other _SAVE_ entry whose parsed timestamp is earlier than this save.
            // Entries with unparseable suffixes are kept.
            MxDrawXLib.MxDrawDictionaryIterator iter = root.NewIterator();
            while (!iter.Done())
            {
                string name1 = iter.Name();
                if (name1 != name && name1.StartsWith("MRY_DRARORO_SAVE_"))
                {
                    DateTime dt1;
                    if (DateTime.TryParse(name1.Substring("MRY_DRARORO_SAVE_".Length), out dt1) && dt1 < dt)
                    {
                        root.Remove(name1);
                    }
                }
                iter.Step();
            }
            return true;
        }

        /*------------------------------------------*/
        /*---------------Load From Dwg file----------------*/
        /*---------------*/
        bool LoadFromDwg(MxDrawXLib.MxDrawDictionary root, string name)
        {
            // The fresh instance goes into dwgPipes before any check, so even an early false
            // return leaves an empty or partly filled project in place.
            Pipes newPipes = new Pipes();
            dwgPipes = newPipes;

            // The layout read here mirrors SaveToDwg: a project dictionary holding an Options
            // dictionary of xrecords and a Pipes dictionary of per-pipe dictionaries. A missing
            // part makes the load return false.
            MxDrawXLib.MxDrawDictionary project = root.GetAt(name, false) as MxDrawXLib.MxDrawDictionary;
            if (project == null)
                return false;

            // Settings ---------------------------------------------------------------
            MxDrawXLib.MxDrawDictionary options = project.GetAt("Options", false) as MxDrawXLib.MxDrawDictionary;
            if (options == null)
                return false;

            // SaveToDwg writes this block as Settings. OtherData is accepted as a second name for
            // it.
            MxDrawXLib.MxDrawXRecord xrecordMap = options.GetAt("Settings", false) as MxDrawXLib.MxDrawXRecord;
            if (xrecordMap == null)
                xrecordMap = options.GetAt("OtherData", false) as MxDrawXLib.MxDrawXRecord;
            if (xrecordMap == null)
                return false;

            // n is a cursor into the resbuf. Each At call reads position n and the n++ advances
            // it, so these reads must follow the order of the Add calls in SaveToDwg exactly.
            int n = 0;
            MxDrawXLib.MxDrawResbuf buf1 = xrecordMap.GetXRecordData();
            if (buf1 == null)
                return false;

            newPipes.version = buf1.AtLong(n++);

            newPipes.planebasescale = buf1.AtDouble(n++);
            newPipes.horizonalscale = buf1.AtDouble(n++);
            newPipes.verticalscale = buf1.AtDouble(n++);

            newPipes.groundPointDist = buf1.AtDouble(n++);

            newPipes.sectionFile = buf1.AtString(n++);
            // Sections are loaded from the stored path as soon as that path is read.
            newPipes.definedSections.Load(newPipes.sectionFile);

            newPipes.gndEntityType = buf1.AtString(n++);
            newPipes.gndEntityLayer = buf1.AtString(n++);

            // The point list is a count followed by that many point items.
            int count = buf1.AtLong(n++);
            for (int pos = 0; pos < count; ++pos)
            {
                newPipes.roadGndPoints.Add(buf1.AtPoint(n++));
            }
            // Pipes ---------------------------------------------------------------
            Dictionary<string, Pipe> pipeId2Pipe = new Dictionary<string, Pipe>();
            MxDrawXLib.MxDrawDictionary xrecordShape = project.GetAt("Pipes", false) as MxDrawXLib.MxDrawDictionary;
            if (xrecordShape == null)
                return false;

            // Pipe.Load records entries here for connected pipes. The loop below splits each value
            // at its first comma into a pipe key and a node index.
            Dictionary<Pipe, string> pipeConnectInfoMap = new Dictionary<Pipe, string>();
            MxDrawXLib.MxDrawDictionaryIterator iter1 = xrecordShape.NewIterator();
            while (!iter1.Done())
            {
                MxDrawXLib.MxDrawDictionary xrecord = iter1.GetObject() as MxDrawXLib.MxDrawDictionary;
                if (xrecord != null)
                {
                    Pipe newPipe = new Pipe();
                    // Only pipes whose Load returns true are kept. Entries that are not
                    // dictionaries are skipped.
                    if (newPipe.Load(xrecord, pipeConnectInfoMap))
                    {
                        pipeId2Pipe.Add(iter1.Name(), newPipe);
                        newPipes.pipes.Add(newPipe);
                    }
                }
                iter1.Step();
            }
            // Connections are resolved after every pipe exists, because a pipe can refer to one
            // stored later. For a value "12345,2", the pipe keyed 12345 is found, its node 2
            // becomes this pipe's connect, and this pipe is added to that node's children. Values
            // without a comma or naming an unknown key are ignored. int.Parse throws on a
            // non-numeric index.
            foreach (KeyValuePair<Pipe, string> item in pipeConnectInfoMap)
            {
                int pos = item.Value.IndexOf(',');
                if (pos >= 0)
                {
                    string pipeId = item.Value.Substring(0, pos);
                    if (pipeId2Pipe.ContainsKey(pipeId))
                    {
                        Pipe pipe = pipeId2Pipe[pipeId];
                        pos = int.Parse(item.Value.Substring(pos + 1));
                        Node n1 = pipe.nodes[pos];
                        item.Key.connect = n1;
                        n1.children.Add(item.Key);
                    }
                }
            }
            // Pipe Map ---------------------------------------------------------------
            xrecordMap = options.GetAt("PipeMap", false) as MxDrawXLib.MxDrawXRecord;
            if (xrecordMap == null)
                return false;

            buf1 = xrecordMap.GetXRecordData();
            if (buf1 == null)
                return false;

            n = 0;
            count = buf1.AtLong(n++);
            for (int pos = 0; pos < count; ++pos)
            {
                string objectId = buf1.AtString(n++);
                string tempPipeId = buf1.AtString(n++);

                if (!pipeId2Pipe.ContainsKey(tempPipeId))
                    continue;

                ObjectId id = new ObjectId(objectId, root.Database);
                if (!ObjectId.IsValid(id))
                    continue;

                Pipe pipe = pipeId2Pipe[tempPipeId];
                newPipes.id2pipe.Add(id, pipe);
            }

            // Layer Map ---------------------------------------------------------------
            xrecordMap = options.GetAt("LayerMap", false) as MxDrawXLib.MxDrawXRecord;
            if (xrecordMap == null)
                return false;

            buf1 = xrecordMap.GetXRecordData();
            if (buf1 == null)
                return false;

            n = 0;
            // The constructor's default layer map is discarded here, so only stored pairs remain.
            // Add throws on a repeated key.
            newPipes.layer = new Dictionary<string, string>();
            count = buf1.AtLong(n++);
            for (int pos = 0; pos < count; ++pos)
            {
                string lay1 = buf1.AtString(n++);
                string lay2 = buf1.AtString(n++);
                newPipes.layer.Add(lay1, lay2);
            }

            // DimStyle Map ---------------------------------------------------------------
            xrecordMap = options.GetAt("DimStyleMap", false) as MxDrawXLib.MxDrawXRecord;
            if (xrecordMap == null)
                return false;

            buf1 = xrecordMap.GetXRecordData();
            if (buf1 == null)
                return false;

            n = 0;
            // Rebuilt from stored pairs, in the same way as the layer map.
            newPipes.dimstyle = new Dictionary<string, string>();
            count = buf1.AtLong(n++);
            for (int pos = 0; pos < count; ++pos)
            {
                string key = buf1.AtString(n++);
                string val = buf1.AtString(n++);
                newPipes.dimstyle.Add(key, val);
            }

            // Textstyle Map ---------------------------------------------------------------
            xrecordMap = options.GetAt("TextStyleMap", false) as MxDrawXLib.MxDrawXRecord;
            if (xrecordMap == null)
                return false;

            buf1 = xrecordMap.GetXRecordData();
            if (buf1 == null)
                return false;

            n = 0;
            // Rebuilt from stored pairs, in the same way as the layer map.
            newPipes.textstyle = new Dictionary<string, string>();
            count = buf1.AtLong(n++);
            for (int pos = 0; pos < count; ++pos)
            {
                string key = buf1.AtString(n++);
                string val = buf1.AtString(n++);
                newPipes.textstyle.Add(key, val);
            }

            // Textsize Map ---------------------------------------------------------------
            xrecordMap = options.GetAt("TextSizeMap", false) as MxDrawXLib.MxDrawXRecord;
            if (xrecordMap == null)
                return false;

            buf1 = xrecordMap.GetXRecordData();
            if (buf1 == null)
                return false;

            n = 0;
            // Text sizes are read as string and double pairs, unlike the string pairs of the
            // previous three maps.
            newPipes.textsize = new Dictionary<string, double>();
            count = buf1.AtLong(n++);
            for (int pos = 0; pos < count; ++pos)
            {
                string key = buf1.AtString(n++);
                double val = buf1.AtDouble(n++);
                newPipes.textsize.Add(key, val);
            }

            // Frame Map ---------------------------------------------------------------
            xrecordMap = options.GetAt("FrameData", false) as MxDrawXLib.MxDrawXRecord;
            if (xrecordMap == null)
                return false;

            buf1 = xrecordMap.GetXRecordData();
            if (buf1 == null)
                return false;

            n = 0;

            count = buf1.AtLong(n++);
            for (int pos = 0; pos < count; ++pos)
            {
                string idstring1 = buf1.AtString(n++);
                string title1 = buf1.AtString(n++);
                ObjectId id1 = new ObjectId(idstring1, root.Database);
                if (ObjectId.IsValid(id1))
                {
                    newPipes.frame.Add(id1);
                    newPipes.title[id1] = title1;
                }
            }

            // The north list continues from the cursor position reached after the frame pairs.
            count = buf1.AtLong(n++);
            for (int pos = 0; pos < count; ++pos)
            {
                string idstring1 = buf1.AtString(n++);
                ObjectId id1 = new ObjectId(idstring1, root.Database);
                if (ObjectId.IsValid(id1))
                {
                    newPipes.north.Add(id1);
                }
            }
            return true;
        }

        /*------------------------------------------*/
        /*---------------Save To Dwg file----------------*/
        /*---------------*/
        bool SaveToDwg(MxDrawXLib.MxDrawDictionary root, string name)
        {
            // Creates a new dictionary under name. The structure below is exactly what LoadFromDwg
            // reads back, section by section.
            MxDrawXLib.MxDrawDictionary project = root.AddObject(name, "McDbDictionary") as MxDrawXLib.MxDrawDictionary;
            if (project == null)
                return false;

            // Settings ---------------------------------------------------------------
            MxDrawXLib.MxDrawDictionary options = project.AddObject("Options", "McDbDictionary") as MxDrawXLib.MxDrawDictionary;
            if (options == null)
                return false;

            MxDrawXLib.MxDrawXRecord xrecordMap = options.AddXRecord("Settings");
            if (xrecordMap == null)
                return false;

            // Each section gets a fresh resbuf, filled with Add calls in the order LoadFromDwg
            // reads them.
            MxDrawXLib.MxDrawResbuf buf1 = new MxDrawXLib.MxDrawResbufClass();
            if (buf1 == null)
                return false;
            // The current format number is written, not the version that was loaded.
            buf1.AddLong(version_new);

            buf1.AddDouble(planebasescale);
            buf1.AddDouble(horizonalscale);
            buf1.AddDouble(verticalscale);

            buf1.AddDouble(groundPointDist);

            buf1.AddString(sectionFile);

            buf1.AddString(gndEntityType);
            buf1.AddString(gndEntityLayer);

            buf1.AddLong(roadGndPoints.Count);
            foreach (var item in roadGndPoints)
            {
                buf1.AddPoint(item);
            }
            xrecordMap.SetXRecordData(buf1);

            // Pipes ---------------------------------------------------------------
            MxDrawXLib.MxDrawDictionary pipes = project.AddObject("Pipes", "McDbDictionary") as MxDrawXLib.MxDrawDictionary;
            if (pipes == null)
                return false;
            // Null pipes and pipes with fewer than two nodes are left out. Each saved pipe's entry
            // is named by its hash code, the same key PipeMap uses below.
            foreach (Pipe pipe in this.pipes)
            {
                if (pipe == null || pipe.nodes.Count < 2)
                    continue;
                MxDrawXLib.MxDrawDictionary pipeMap = pipes.AddObject(pipe.GetHashCode().ToString(), "McDbDictionary") as MxDrawXLib.MxDrawDictionary;
                if (pipeMap == null)
                    continue;
                pipe.Save(pipeMap);
            }

            // Pipe Map ---------------------------------------------------------------
            xrecordMap = options.AddXRecord("PipeMap");
            if (xrecordMap == null)
                return false;

            buf1 = new MxDrawXLib.MxDrawResbufClass();
            if (buf1 == null)
                return false;
            // The count written is id2pipe.Count, which includes entries whose pipe was left out
            // above. LoadFromDwg skips those because their key has no Pipes entry.
            buf1.AddLong(id2pipe.Count);
            foreach (var item in id2pipe)
            {
                // Ids are stored as handle strings of this database. LoadFromDwg turns them back
                // into ObjectId values.
                buf1.AddString(item.Key.GetHandle(root.Database));
                buf1.AddString(item.Value.GetHashCode().ToString());
            }
            xrecordMap.SetXRecordData(buf1);

            // Layer Map ---------------------------------------------------------------
            xrecordMap = options.AddXRecord("LayerMap");
            if (xrecordMap == null)
                return false;

            buf1 = new MxDrawXLib.MxDrawResbufClass();
            if (buf1 == null)
                return false;
            // Every current layer pair is written, including defaults, because the loader rebuilds
            // the map from these pairs alone.
            buf1.AddLong(layer.Count);
            foreach (var item in layer)
            {
                buf1.AddString(item.Key);
                buf1.AddString(item.Value);
            }
            xrecordMap.SetXRecordData(buf1);

            // DimStyle Map ---------------------------------------------------------------
            xrecordMap = options.AddXRecord("DimStyleMap");
            if (xrecordMap == null)
                return false;

            buf1 = new MxDrawXLib.MxDrawResbufClass();
            if (buf1 == null)
                return false;
            buf1.AddLong(dimstyle.Count);
            foreach (var item in dimstyle)
            {
                buf1.AddString(item.Key);
                buf1.AddString(item.Value);
            }
            xrecordMap.SetXRecordData(buf1);

            // Textstyle Map ---------------------------------------------------------------
            xrecordMap = options.AddXRecord("TextStyleMap");
            if (xrecordMap == null)
                return false;

            buf1 = new MxDrawXLib.MxDrawResbufClass();
            if (buf1 == null)
                return false;
            buf1.AddLong(textstyle.Count);
            foreach (var item in textstyle)
            {
                buf1.AddString(item.Key);
                buf1.AddString(item.Value);
            }
            xrecordMap.SetXRecordData(buf1);

            // Textsize Map ---------------------------------------------------------------
            xrecordMap = options.AddXRecord("TextSizeMap");
            if (xrecordMap == null)
                return false;

            buf1 = new MxDrawXLib.MxDrawResbufClass();
            if (buf1 == null)
                return false;
            buf1.AddLong(textsize.Count);
            foreach (var item in textsize)
            {
                buf1.AddString(item.Key);
                // Heights are written as doubles, to match the AtDouble read in LoadFromDwg.
                buf1.AddDouble(item.Value);
            }
            xrecordMap.SetXRecordData(buf1);

            // Frame Map ---------------------------------------------------------------
            xrecordMap = options.AddXRecord("FrameData");
            if (xrecordMap == null)
                return false;

            buf1 = new MxDrawXLib.MxDrawResbufClass();
            if (buf1 == null)
                return false;
            // Frame and north lists share this record, each preceded by its count. title must hold
            // every id in frame.
            buf1.AddLong(frame.Count);
            foreach (var item in frame)
            {
                buf1.AddString(item.GetHandle(root.Database));
                buf1.AddString(title[item]);
            }
            buf1.AddLong(north.Count);
            foreach (var item in north)
            {
                buf1.AddString(item.GetHandle(root.Database));
            }
            xrecordMap.SetXRecordData(buf1);
            return true;
        }
        /*-----------------------------------*/
        /*---------------Load----------------*/
        /*------------------------------*/
        bool LoadFromFile(BinaryReader stream, MxDrawXLib.MxDrawDatabase db)
        {
            // The same replace-first step as LoadFromDwg, then a read of the binary layout
            // SaveToFile writes, in the same order. There is no false path: a short or malformed
            // file throws, and LoadFromDwgFile catches the exception.
            Pipes newPipes = new Pipes();
            dwgPipes = newPipes;
            // Settings ---------------------------------------------------------------
            newPipes.version = stream.ReadInt32();
            newPipes.planebasescale = stream.ReadDouble();
            newPipes.horizonalscale = stream.ReadDouble();
            newPipes.verticalscale = stream.ReadDouble();

            newPipes.groundPointDist = stream.ReadDouble();

            newPipes.sectionFile = stream.ReadString();
            newPipes.definedSections.Load(newPipes.sectionFile);

            newPipes.gndEntityType = stream.ReadString();
            newPipes.gndEntityLayer = stream.ReadString();
            // Each point is read as three doubles: x, y, z.
            int count1 = stream.ReadInt32();
            for (int pos = 0; pos < count1; ++pos)
            {
                MxDrawXLib.MxDrawPoint pt = new MxDrawXLib.MxDrawPointClass();
                pt.x = stream.ReadDouble();
                pt.y = stream.ReadDouble();
                pt.z = stream.ReadDouble();
                newPipes.roadGndPoints.Add(pt);
            }
            // Pipes ---------------------------------------------------------------
            Dictionary<string, Pipe> pipeId2Pipe = new Dictionary<string, Pipe>();
            Dictionary<Pipe, string> pipeConnectInfoMap = new Dictionary<Pipe, string>();
            // Each pipe record is a key string and then whatever Pipe.Load reads. The key is the
            // handle of the pipe's first horizonal id. Load's result is not checked, and Add
            // throws on a repeated key.
            int count = stream.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                string str = stream.ReadString();
                Pipe pipe = new Pipe();
                pipe.Load(stream, pipeConnectInfoMap, db);
                pipeId2Pipe.Add(str, pipe);
                newPipes.pipes.Add(pipe);
            }
            // Resolves "pipeKey,nodeIndex" strings exactly as LoadFromDwg does, after all pipes
            // are read.
            foreach (var item in pipeConnectInfoMap)
            {
                int index = item.Value.IndexOf(',');
                if (index >= 0)
                {
                    string pipeId = item.Value.Substring(0, index);
                    if (pipeId2Pipe.ContainsKey(pipeId))
                    {
                        Pipe pipe = pipeId2Pipe[pipeId];
                        index = int.Parse(item.Value.Substring(index + 1));
                        Node n1 = pipe.nodes[index];
                        item.Key.connect = n1;
                        n1.children.Add(item.Key);
                    }
                }
            }
            // Pipe Map ---------------------------------------------------------------
            count = stream.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                string str1 = stream.ReadString();
                string str2 = stream.ReadString();
                if (!pipeId2Pipe.ContainsKey(str2))
                    continue; ObjectId id = new ObjectId(str1, db);
                if (!ObjectId.IsValid(id))
                    continue; Pipe pipe = pipeId2Pipe[str2];
                newPipes.id2pipe.Add(id, pipe);
            }

            // Layer Map ---------------------------------------------------------------
            newPipes.layer = new Dictionary<string, string>();
            count = stream.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                string str1 = stream.ReadString();
                string str2 = stream.ReadString();
                newPipes.layer.Add(str1, str2);
            }

            // DimStyle Map ---------------------------------------------------------------
            newPipes.dimstyle = new Dictionary<string, string>();
            count = stream.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                string str1 = stream.ReadString();
                string str2 = stream.ReadString();
                newPipes.dimstyle.Add(str1, str2);
            }

            // Textstyle Map ---------------------------------------------------------------
            newPipes.textstyle = new Dictionary<string, string>();
            count = stream.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                string str1 = stream.ReadString();
                string str2 = stream.ReadString();
                newPipes.textstyle.Add(str1, str2);
            }

            // Textsize Map ---------------------------------------------------------------
            newPipes.textsize = new Dictionary<string, double>();
            count = stream.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                string str1 = stream.ReadString();
                double f1 = stream.ReadDouble();
                newPipes.textsize.Add(str1, f1);
            }

            // Frame Map ---------------------------------------------------------------
            count = stream.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                string idstring1 = stream.ReadString();
                string title1 = stream.ReadString();
                ObjectId id1 = new ObjectId(idstring1, db);
                if (ObjectId.IsValid(id1))
                {
                    newPipes.frame.Add(id1);
                    newPipes.title[id1] = title1;
                }
            }

            count = stream.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                string idstring1 = stream.ReadString();
                ObjectId id1 = new ObjectId(idstring1, db);
                if (ObjectId.IsValid(id1))
                {
                    newPipes.north.Add(id1);
                }
            }
            return true;
        }
        /*--------------------------------------*/
        /*---------------Save To DRARORO file-----------------*/
        /*---------------*/
        bool SaveToFile(BinaryWriter stream, MxDrawXLib.MxDrawDatabase db)
        {
            // Settings ---------------------------------------------------------------
            stream.Write(version_new);
            // Settings follow version_new in the same order as the dictionary format. BinaryWriter
            // length-prefixes each string, so ReadString in LoadFromFile reads it back whole.
            stream.Write(planebasescale);
            stream.Write(horizonalscale);
            stream.Write(verticalscale);
            stream.Write(groundPointDist);
            stream.Write(sectionFile);

            stream.Write(gndEntityType);
            stream.Write(gndEntityLayer);
            stream.Write(roadGndPoints.Count);
            foreach (var item in roadGndPoints)
            {
                stream.Write(item.x);
                stream.Write(item.y);
                stream.Write(item.z);
            }
            // Pipes ---------------------------------------------------------------
            stream.Write(pipes.FindAll(p => p != null && p.nodes.Count >= 2).Count);
            foreach (Pipe pipe in pipes)
            {
                if (pipe == null || pipe.nodes.Count < 2)
                    continue;
                // Here the pipe key is the handle of horizonal[0], not a hash code, so each saved
                // pipe needs at least one horizonal id.
                string id1 = pipe.horizonal[0].GetHandle(db);
                stream.Write(id1);
                pipe.Save(stream, db);
            }

            // Pipe Map -------------------------------------------------------------
            stream.Write(id2pipe.Count);
            // Values are written as the same horizonal[0] handle, matching the keys of the pipe
            // records. Each mapped pipe therefore needs a horizonal id.
            foreach (var item in id2pipe)
            {
                stream.Write(item.Key.GetHandle(db));
                stream.Write(item.Value.horizonal[0].GetHandle(db));
            }


            // Layer Map -------------------------------------------------------------
            stream.Write(layer.Count);
            foreach (var item in layer)
            {
                stream.Write(item.Key);
                stream.Write(item.Value);
            }
            // dimstyle Map -------------------------------------------------------------
            stream.Write(dimstyle.Count);
            foreach (var item in dimstyle)
            {
                stream.Write(item.Key);
                stream.Write(item.Value);
            }

            // textstyle Map -------------------------------------------------------------
            stream.Write(textstyle.Count);
            foreach (var item in textstyle)
            {
                stream.Write(item.Key);
                stream.Write(item.Value);
            }

            // textsize Map -------------------------------------------------------------
            stream.Write(textsize.Count);
            foreach (var item in textsize)
            {
                stream.Write(item.Key);
                stream.Write(item.Value);
            }

            // Frame Map -------------------------------------------------------------
            stream.Write(frame.Count);
            foreach (var item in frame)
            {
                stream.Write(item.GetHandle(db));
                stream.Write(title[item]);
            }
            stream.Write(north.Count);
            foreach (var item in north)
            {
                stream.Write(item.GetHandle(db));
            }
            return true;
        }
        /*------------------------------------------*/
        /*---------------Get Data api----------------*/
        /*---------------*/

        public ZDDrawing GetZDDrawingByPipe(Pipe pipe)
        {
            // Returns null when the pipe has no entry in pipe2ZD.
            if (pipe2ZD.ContainsKey(pipe))
                return pipe2ZD[pipe];
            return null;
        }

        public ZDDrawing GetZDDrawingByObjectID(long objectID)
        {
            // The long is narrowed to int before the ObjectId is built. The lookup then goes
            // through the shared dwgPipes rather than this instance. Since neither ZDid2pipe nor
            // pipe2ZD is saved, both start empty after a load, and the method returns null until
            // they are filled.
            ObjectId idAcDbEntity = new ObjectId((int)objectID);
            if (dwgPipes.ZDid2pipe.ContainsKey(idAcDbEntity))
            {
                var pipe = dwgPipes.ZDid2pipe[idAcDbEntity];
                return dwgPipes.GetZDDrawingByPipe(pipe);
            }
            return null;
        }
    }
}
