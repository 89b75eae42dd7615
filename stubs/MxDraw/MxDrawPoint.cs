// Stand-in for the point and vector types of MxDraw (MxDrawXLib, an outside CAD control that cannot be had here).
// Written from the project's callers: only the members they use, doing real math.
using System;

namespace MxDrawXLib
{
    public interface IMxDrawPoint
    {
        double x { get; set; }
        double y { get; set; }
        double z { get; set; }
    }

    public class MxDrawPoint : IMxDrawPoint
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }

    public interface IMxDrawVector3d
    {
        double x { get; set; }
        double y { get; set; }
        double z { get; set; }
        /// <summary>angle from this vector to v, counter-clockwise in plan, 0 to 2π</summary>
        double AngleTo(MxDrawVector3d v);
    }

    public class MxDrawVector3d : IMxDrawVector3d
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }

        public double AngleTo(MxDrawVector3d v)
        {
            double a = Math.Atan2(x * v.y - y * v.x, x * v.x + y * v.y);
            return a < 0 ? a + 2 * Math.PI : a;
        }
    }
}
