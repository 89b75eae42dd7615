/*
 * Defines a road profile segment record and how it is written to and read back from a drawing
 * dictionary's extended record. Save packs the fields into a resbuf in a fixed order, with a
 * marker string that tells whether cross-section values follow. Load walks that same order with a
 * running index, so the two methods must change together.
 */
using System.Collections.Generic;
using MxDrawXLib;

namespace RaldaVel
{
    public class RoadDefine
    {
        public RoadDefine()
        {

        }
    }

    /// <summary>
    /// 道路纵断信息
    /// </summary>
    public class RoadZD
    {
        /// <summary>
        /// 道路ID
        /// </summary>
        public int RoadZD_id { get; set; }
        /// <summary>
        /// 长度
        /// </summary>
        public double LC { get; set; }
        /// <summary>
        /// 起点里程
        /// </summary>
        public string StartLC { get; set; }
        /// <summary>
        /// 終点里程
        /// </summary>
        public string EndLC { get; set; }
        /// <summary>
        /// 起点高程
        /// </summary>
        public double StartGC { get; set; }
        /// <summary>
        /// 終点高程
        /// </summary>
        public double EndGC { get; set; }
        /// <summary>
        /// 坡度
        /// </summary>
        public double PD { get; set; }
        /// <summary>
        /// 断面信息
        /// </summary>
        public RoadSection re { get; set; }

        /// <summary>
        /// EndLC, EndGC and PD are left at their defaults here.
        /// </summary>
        public RoadZD(int _RoadZD_id, string _StartLC, double _StartGC, RoadSection _re, double _LC)
        {
            this.RoadZD_id = _RoadZD_id;
            this.StartLC = _StartLC;
            this.StartGC = _StartGC;
            this.re = _re;
            this.LC = _LC;
        }

        public RoadZD()
        {

        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <param name="dict"></param>
        /// <returns></returns>
        public bool Save(MxDrawDictionary dict)
        {
            // The record key "data" must match the key that Load looks up.
            MxDrawXRecord dat = dict.AddXRecord("data");
            if (dat == null)
                return false;

            MxDrawResbuf rb = new MxDrawResbuf();
            if (rb == null)
                return false;

            rb.AddLong(this.RoadZD_id);
            rb.AddDouble(this.LC);
            rb.AddString(this.StartLC);
            rb.AddString(this.EndLC);
            rb.AddDouble(this.StartGC);
            rb.AddDouble(this.EndGC);
            rb.AddDouble(this.PD);
            // All nine section values are written for every type, so a type-2 section still stores
            // F and C1.
            if (this.re != null)
            {
                rb.AddString("re");
                rb.AddLong(re.types);
                rb.AddDouble(re.A);
                rb.AddDouble(re.B);
                rb.AddDouble(re.C);
                rb.AddDouble(re.D);
                rb.AddDouble(re.E);
                rb.AddDouble(re.F);
                rb.AddDouble(re.A1);
                rb.AddDouble(re.B1);
                rb.AddDouble(re.C1);
            }
            else
            {
                // The empty marker makes Load skip the section block and leave re as it was.
                rb.AddString("");
            }

            dat.SetXRecordData(rb);

            return true;
        }

        /// <summary>
        /// 加载文件
        /// </summary>
        /// <param name="dict"></param>
        /// <returns></returns>
        public bool Load(MxDrawDictionary dict, Dictionary<Pipe, string> map)
        {
            var ent = dict.GetAt("data", false) as MxDrawXRecord;
            if (ent == null)
                return false;
            MxDrawResbuf rb = ent.GetXRecordData();
            if (rb == null)
                return false;

            // The index steps through the layout written by Save: id 0, LC 1, StartLC 2, EndLC 3,
            // StartGC 4, EndGC 5, PD 6, marker 7, then types 8 and A through C1 at 9 to 17.
            int cur = 0;

            this.RoadZD_id = rb.AtLong(cur++);
            this.LC = rb.AtDouble(cur++);
            this.StartLC = rb.AtString(cur++);
            this.EndLC = rb.AtString(cur++);
            this.StartGC = rb.AtDouble(cur++);
            this.EndGC = rb.AtDouble(cur++);
            this.PD = rb.AtDouble(cur++);

            // Any marker other than "re" leaves the existing re untouched.
            if ((rb.AtString(cur++) == "re"))
            {
                this.re = new RoadSection();
                this.re.types = rb.AtLong(cur++);
                this.re.A = rb.AtDouble(cur++);
                this.re.B = rb.AtDouble(cur++);
                this.re.C = rb.AtDouble(cur++);
                this.re.D = rb.AtDouble(cur++);
                this.re.E = rb.AtDouble(cur++);
                this.re.F = rb.AtDouble(cur++);
                this.re.A1 = rb.AtDouble(cur++);
                this.re.B1 = rb.AtDouble(cur++);
                this.re.C1 = rb.AtDouble(cur++);
            }

            // Returns true whether or not a section block was present.
            return true;
        }
    }

}
