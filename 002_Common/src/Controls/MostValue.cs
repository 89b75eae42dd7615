/*
 * Holds a numeric range as a pair of doubles and checks values against it; the TypeConverter
 * attribute lets a property grid expand it into its two fields, and a reversed or all-zero pair
 * turns the check off.
 */
namespace Public.Controls
{
    using System;
    using System.ComponentModel;

    [TypeConverter(typeof(MostValueConverter))]
    [RefreshProperties(System.ComponentModel.RefreshProperties.All)]
    public class MostValue
    {
        public MostValue()
        {
            minimal = 0;
            maximum = 0;
        }
        public MostValue(double min, double max)
        {
            minimal = min;
            maximum = max;
        }
        private double minimal;
        public double Minimal
        {
            get
            {
                return minimal;
            }
            set
            {
                minimal = value;
            }
        }
        private double maximum;
        public double Maximum{
            get
            {
                return maximum;
            }
            set
            {
                maximum = value;
            }
        }
        public bool Test(double value)
        {
            // A reversed range such as (5, 1) accepts every value.
            if(Minimal>Maximum)
            {
                return true;
            }
            // Both bounds within 1e-9 of zero, as after the parameterless constructor, also accept
            // everything.
            if(Math.Abs(Maximum-Minimal)<0.000000001&&Math.Abs(Maximum)<0.000000001)
            {
                return true;
            }
            // Both ends are inclusive: (1, 5) accepts 5 and rejects 5.01.
            return value >= minimal && value <= Maximum;
        }
    }
}

namespace Public.Controls
{
    using System.ComponentModel;

    /// <summary>
    /// MostValue在属性窗口中展开为最小值、最大值
    /// </summary>
    public class MostValueConverter : ExpandableObjectConverter
    {
    }
}
