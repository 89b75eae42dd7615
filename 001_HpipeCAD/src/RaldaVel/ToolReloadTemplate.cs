/*
 * Copies named line types, layers, dimension styles and text styles from a template DWG into the
 * open drawing. The template is read into a separate database. Each symbol table is walked and
 * records are added to the matching table by name. Line types are copied before layers. A layer's
 * line type is found by name in the target, so it must already exist there.
 */
using MxDrawXLib;

namespace RaldaVel
{
    /// <summary>
    /// 重新载入模板
    /// </summary>
    class ToolReloadTemplate : ToolCreateAndDimBase
    {
        public ToolReloadTemplate(Pipes data, AxMxDrawXLib.AxMxDrawX ctrl) : base(data, ctrl) { }

        /// <summary>
        /// If the template file cannot be read, the drawing is left unchanged.
        /// </summary>
        public void Run(string templateDwg)
        {
            var dbTmp = new MxDrawDatabase();
            if (dbTmp.ReadDwgFile(templateDwg))
            {
                var db = m_mxdraw.GetDatabase() as MxDrawDatabase;

                // This order matters: layers look up line types that this step has just added.
                OnUpdateLineTypes(dbTmp.GetLinetypeTable(), db.GetLinetypeTable());
                OnUpdateLayers(dbTmp.GetLayerTable(), db.GetLayerTable());
                OnUpdateDimStyles(dbTmp.GetDimStyleTable(), db.GetDimStyleTable());
                OnUpdateTextStyles(dbTmp.GetTextStyleTable(), db.GetTextStyleTable());
            }
        }

        /// <summary>
        /// Only names are added here. No line type pattern or other property is copied, and
        /// dimension styles below are handled the same way.
        /// </summary>
        private void OnUpdateLineTypes(MxDrawLinetypeTable from, MxDrawLinetypeTable to)
        {
            var lt = from.NewIterator();
            lt.Start(true, true);

            while (!lt.Done())
            {
                var ltr = lt.GetRecord();
                to.Add(ltr.Name);
                lt.Step(true, true);
            }
        }

        private void OnUpdateLayers(MxDrawLayerTable from, MxDrawLayerTable to)
        {
            var lt = from.NewIterator();
            lt.Start(true, true);

            while (!lt.Done())
            {
                var ltr = lt.GetRecord();
                // Properties are copied only when Add returns a record; a null result skips the
                // layer.
                var l = to.Add(ltr.Name);
                if (l != null)
                {
                    // Object ids belong to one database, so the template's line type id is turned
                    // into a name and looked up again in the target.
                    var m = OnMapLineTypeRecordId(from.Database, to.Database, ltr.LinetypeObjectId);
                    // 0 means no line type with that name exists in the target, so the layer keeps
                    // the line type it already had.
                    if (m != 0)
                    {
                        l.LinetypeObjectId = m;
                    }

                    l.Color = ltr.Color;
                    l.Lineweight = ltr.Lineweight;
                    l.IsOff = ltr.IsOff;
                    l.IsLocked = ltr.IsLocked;
                    l.IsFrozen = ltr.IsFrozen;
                }

                lt.Step(true, true);
            }
        }

        private void OnUpdateDimStyles(MxDrawDimStyleTable from, MxDrawDimStyleTable to)
        {
            var lt = from.NewIterator();
            lt.Start(true, true);

            while (!lt.Done())
            {
                var ltr = lt.GetRecord();
                to.Add(ltr.Name);
                lt.Step(true, true);
            }
        }

        private void OnUpdateTextStyles(MxDrawTextStyleTable from, MxDrawTextStyleTable to)
        {
            var lt = from.NewIterator();
            lt.Start(true, true);

            // These out values are reused for every style and overwritten by each Font call.
            string fname = null;
            bool bold = false, italic = false;
            int characterset = 0, pitchandfamily = 0;
            while (!lt.Done())
            {
                var ltr = lt.GetRecord();
                var l = to.Add(ltr.Name);
                if (l != null)
                {
                    l.isShapeFile = ltr.isShapeFile;
                    l.isVertical = ltr.isVertical;
                    l.textSize = ltr.textSize;
                    l.xScale = ltr.xScale;
                    l.obliquingAngle = ltr.obliquingAngle;
                    l.flagBits = ltr.flagBits;
                    l.priorSize = ltr.priorSize;
                    l.fileName = ltr.fileName;
                    l.bigFontFileName = ltr.bigFontFileName;
                    // Font details are read and set only for styles not marked as shape files.
                    // Shape-file styles rely on the file names copied above.
                    if (!ltr.isShapeFile)
                    {
                        ltr.Font(ref fname, ref bold, ref italic, ref characterset, ref pitchandfamily);
                        l.SetFont(fname, bold, italic, characterset, pitchandfamily);
                    }
                }

                lt.Step(true, true);
            }
        }

        /// <summary>
        /// Returns the target database's id for the line type with the same name as the source
        /// record. It returns 0 if the source id is not a line type record or the name is absent in
        /// the target.
        /// </summary>
        private long OnMapLineTypeRecordId(MxDrawDatabase from, MxDrawDatabase to, long id)
        {
            var ltrf = from.ObjectIdToObject(id) as MxDrawLinetypeTableRecord;
            if (ltrf != null)
            {
                var ltt = to.GetLinetypeTable();
                var ltr = ltt.GetAt(ltrf.Name, false);
                if (ltr != null)
                {
                    return ltr.ObjectID;
                }
            }

            return 0;
        }
    }
}
