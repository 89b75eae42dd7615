/*
 * Plain data holder with public fields and no logic. The diameter label and the four thickness
 * series are kept as text; every other value is a double.
 */
namespace RaldaVel
{
    //管道特性表(Channel)的一行
    public class Channel
    {
        public string DN;     //公称直径
        public double Do;     //外径
        public double Do1;
        public double Do2;
        public double Thk;    //壁厚
        public double GGZL;
        public double SZ;
        public double BWCZ;
        public double ZZ;
        public double Fr;
        public double Rt;
        public string Thk1;   //壁厚系列，以"、"分隔
        public string Thk2;
        public string ThkM1;  //最小壁厚系列，以"、"分隔
        public string ThkM2;
    }
}
