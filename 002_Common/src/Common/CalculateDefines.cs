/*
 * Holds static lookup data for the calculations: a list of selectable pipe wall thicknesses, a
 * table keyed by wall-thickness negative deviation (0 meaning none), and one more double-to-double
 * table.
 */
using System.Collections.Generic;

namespace Public
{
    public class CalculateDefines
    {
        public static List<double> PipeWallThicks = new List<double> { 3.5, 4, 4.5, 6, 7, 8, 9, 10, 12, 14, 16, 18, 20 };

        public static Dictionary<double, double> WTDevs = new Dictionary<double, double>
        {
            #region 压力钢管壁厚负偏差表(An)
            //壁厚负偏差
            //无负偏差时的
            {0,0.05},{-5, 0.053},{-8,0.087},{-9,0.099},
            {-10,0.111},{-11,0.124},{-12.5,0.143},
            {-15,0.176}
            #endregion
        };

        public static Dictionary<double, double> PipeHandW = new Dictionary<double, double> { { 1.3, 62 }, { 1.4, 60 }, { 1.5, 58 }, { 1.6, 56 } };
    }
}
