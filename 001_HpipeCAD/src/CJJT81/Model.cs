/*
 * Holds the ordered pipe run, in which bend i lies between straight pipe i and i+1, plus the
 * shared load case. Combine wires those neighbours and has to run before Run or the FE conversion,
 * since both read Left and Right. Run drives the per-pipe calculations in a fixed order. The index
 * accessors mirror positions when IsRevert is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CJJT81
{
    class Model
    {
        public List<StraightPipe> StraightPipes { get; set; }
        public List<BendingPipe> BendingPipes { get; set; }

        public LoadCase loadCase { get; set; }
        /// <summary>
        /// 是否反转，相当于从地厂到加热区来进行计算，否则就是想地厂方向计算
        /// </summary>
        public bool IsRevert { get; set; }


        public Model()
        {
            StraightPipes = new List<StraightPipe>();
            BendingPipes = new List<BendingPipe>();
        }

        /// <summary>
        /// 数据组合，将弯头和直线段联系在一起
        /// </summary>
        public void Combine()
        {
            // Only bends with a following straight pipe are linked, e.g. 3 bends and 4 straights
            // give 3 links; surplus bends stay unlinked.
            var range = Math.Min(BendingPipes.Count, StraightPipes.Count - 1);
            for (int i = 0; i < range; i++)
            {
                var b = BendingPipes[i];
                var s = StraightPipes[i];
                var s1 = StraightPipes[i+1];
                b.Left = s;
                b.Right = s1;
                s.End = b;
                s1.Start = b;
            }
        }

        /// <summary>
        /// 工具包，一站式计算
        /// </summary>
        public void Run()
        {
            // True if either end of the run is free; First and Last throw on an empty list.
            bool hasFreeEnd = StraightPipes.First().IsFreeEnd || StraightPipes.Last().IsFreeEnd;
            // ltmax is filled on every bend before any straight-pipe pass, because Adapter.GetN1N2
            // reads it.
            BendingPipes.ForEach(item => item.Calltmax(loadCase, hasFreeEnd));
            StraightPipes.ForEach(item => item.CalNa(loadCase));
            StraightPipes.ForEach(item => item.TestStagnationIterPipe(loadCase));
            StraightPipes.ForEach(item => item.CalNmaxFullyrestrainedSection(loadCase));
            StraightPipes.ForEach(item => item.CheckStability());
        }


        public StraightPipe GetStraightPipe(int index)
        {
            // Mirrors the index, e.g. with 5 pipes index 0 maps to 4.
            if (IsRevert) index = StraightPipes.Count - 1 - index;
            return StraightPipes[index];
        }

        public BendingPipe GetBendingPipe(int index)
        {
            if (IsRevert) index = BendingPipes.Count - 1 - index;
            return BendingPipes[index];
        }

        /// <summary>
        /// 指定支管位置的热胀位移
        /// </summary>
        /// <param name="pipeIndex">支管弯头位置</param>
        /// <param name="calLocation">指定支管的位置(实际都是从A点的位置), 按实际计算的方式</param>
        /// <returns></returns>
        public double GetDeltald(int pipeIndex, double calLocation)
        {
            var pipe = GetStraightPipe(pipeIndex);
            // The location is mirrored as well, e.g. 10 on a pipe of length 30 becomes 20.
            if( IsRevert) calLocation = pipe.length - calLocation;
            return pipe.GetDeltald(loadCase, calLocation);
        }
    }
}
