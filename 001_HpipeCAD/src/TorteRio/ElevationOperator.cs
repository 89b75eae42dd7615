using MxDrawXLib;
using System.Collections.Generic;
using System.Linq;

namespace RaldaVel
{
    class ElevationOperator
    {
        public  void CleanUpElevationPoints()
        {
            MxDrawSelectionSet selectionSet1 = new MxDrawSelectionSetClass();
            MxDrawUtility utility = new MxDrawUtility();
            utility.Prompt("\n选择地面标高:");
            selectionSet1.Select(MCAD_McSelect.mcSelectionSetUserSelect, null, null, null);
            string msg1 = "选择了 " + selectionSet1.Count + " 个地面标高标记！";
            MxDrawEntity ent = selectionSet1.Item(0);
            if (ent is MxDrawBlockReference)
            {
                string blockName = ((MxDrawBlockReference)ent).GetBlockName();
                MxDrawApplicationClass mxdraw_app = new MxDrawApplicationClass();

                MxDrawUtility utility2 = new MxDrawUtility();
                MxDrawDatabase mxDraw_database = mxdraw_app.WorkingDatabase();
                MxDrawBlockTableRecord record = mxDraw_database.CurrentSpace();
                MxDrawBlockTableRecordIterator iterator = record.NewIterator();
                if (iterator == null)
                {
                    return;
                }
                List<MxDrawBlockReference> lst_ele_pts = new List<MxDrawBlockReference>();
                while (!iterator.Done())
                {
                    MxDrawEntity entity = iterator.GetEntity();
                    if (entity != null && entity is MxDrawBlockReference)
                    {
                        MxDrawBlockReference ref1 = (MxDrawBlockReference)entity;
                        if (ref1.GetBlockName() == blockName)
                        {
                            lst_ele_pts.Add(ref1);
                        }
                    }
                    iterator.Step(true, true);
                }
            }
            if (ent is MxDrawText)
            {
                string layerName = ((MxDrawText)ent).Layer;
                MxDrawApplicationClass mxdraw_app = new MxDrawApplicationClass();

                MxDrawUtility utility2 = new MxDrawUtility();
                MxDrawDatabase mxDraw_database = mxdraw_app.WorkingDatabase();
                MxDrawBlockTableRecord record = mxDraw_database.CurrentSpace();
                MxDrawBlockTableRecordIterator iterator = record.NewIterator();
                if (iterator == null)
                {
                    return;
                }
                List<MxDrawText> lst_ele_pts = new List<MxDrawText>();
                while (!iterator.Done())
                {
                    MxDrawEntity entity = iterator.GetEntity();
                    if (entity != null && entity is MxDrawText)
                    {
                        MxDrawText ref1 = (MxDrawText)entity;
                        if (ref1.Layer == layerName)
                        {
                            lst_ele_pts.Add(ref1);
                        }
                    }
                    iterator.Step(true, true);
                }
            }
        }
    }
}
