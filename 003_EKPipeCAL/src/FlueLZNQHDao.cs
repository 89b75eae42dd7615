/*
 * Holds two parameter sets as public-field classes, each filled by a constructor that copies its
 * arguments unchecked, so zero or negative values are stored as given.
 */
namespace CalService
{
    public class NqhParam1
    {
        //1类除氧级数
        public int type;
        public double phiy, a, b, c, d, e;


        public NqhParam1(int t, double p, double aa, double bb, double cc, double dd, double ee)
        {
            type = t;
            phiy = p;
            a = aa;
            b = bb;
            c = cc;
            d = dd;
            e = ee;
        }
    }

    public class NqhParam2
    {
        //2类除氧级数
        public double phiy;


        public double hdL, hdH;


        public double a, b;

        public double maxNqh;


        /// <summary>
        /// Arguments map by position: p, hdl, hdh, aa, bb, maxnqh fill phiy, hdL, hdH, a, b,
        /// maxNqh.
        /// </summary>
        public NqhParam2(double p, double hdl, double hdh, double aa, double bb, double maxnqh)
        {
            phiy = p;
            hdL = hdl;
            hdH = hdh;
            a = aa;
            b = bb;
            maxNqh = maxnqh;
        }
    }
}
