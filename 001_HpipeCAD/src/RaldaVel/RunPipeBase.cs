/*
 * Run-wide design values (temperature, pressures, factor, gravity) kept in one static instance,
 * PipeBase, shared by callers.
 */
namespace RaldaVel
{
    public class RunPipeBase
    {
        public static RunPipeBase PipeBase = new RunPipeBase();
        public double SJTemp = 130;
        public double SJPre = 1.6;
        public double SYPre = 2.0;
        public double SJXS = 1.25;

        public double AZTemp;
        public int Medium;   //热介质种类
        public double g = 9.8;  //重力加速度
    }
}
