/*
 * Plain data holder: the constructor copies three doubles into public fields without checks, so
 * callers can still change them afterwards.
 */
namespace RaldaVel
{
    /// <summary>
    /// 加密高程点：相邻两个地面高程点之间的起止高程和步长
    /// </summary>
    public class PlungeData
    {
        public double startEle;  //起点高程
        public double endEle;    //终点高程
        public double dist;      //步长

        public PlungeData(double startEle, double endEle, double dist)
        {
            this.startEle = startEle;
            this.endEle = endEle;
            this.dist = dist;
        }
    }
}
