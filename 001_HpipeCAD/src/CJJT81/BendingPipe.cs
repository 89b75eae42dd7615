/*
 * Represents one elbow between two straight pipes. Model.Combine sets Left and Right, and
 * FEMModelBuilder.ToBeam sets FEMBeam. Calltmax and CalN1N2 feed the Adapter formulas: the first
 * stores ltmax here, and the second writes the resulting end forces onto the neighbouring pipes.
 */
using FEAModel;
using System.Collections.Generic;
using System.Linq;

namespace CJJT81
{
    class BendingPipe
    {
        /// <summary>
        /// 管道类型
        /// </summary>
        public PipeType PipeType { get; set; }
        /// <summary>
        /// 弯头角度
        /// </summary>
        public double phi { get; set; }
        /// <summary>
        /// 弯头曲率半径系数
        /// </summary>
        public double rr { get; set; }
        /// <summary>
        /// 左侧支管
        /// </summary>
        public StraightPipe Left { get; set; }
        /// <summary>
        /// 右侧支管
        /// </summary>
        public StraightPipe Right { get; set; }
        /// <summary>
        /// 对应的有限元模型
        /// </summary>
        public IBeam FEMBeam { get; set; }
        /// <summary>
        /// 中间节点
        /// </summary>
        public INode CenterNode { get {
                // Picks the middle trunk node; with an even count this is the upper of the two
                // middle ones, e.g. 10 nodes give index 5. FEMBeam must already be assigned.
                var nodes = FEMBeam.TrunkNodes;
                return nodes[nodes.Count / 2];
            } }
        /// <summary>
        /// 单元集合
        /// </summary>
        public IReadOnlyList<ILineElement> Elements { get => FEMBeam.Elements.Cast<ILineElement>().ToList(); }
        public IReadOnlyList<INode> FEMNodes { get => FEMBeam.Nodes; }

        /// <summary>
        /// 当前支管的计算位移
        /// </summary>
        public DOFD3 CenterDisplacement { get => CenterNode.Displacements.First().Displacement; }
        /// <summary>
        /// Set by Calltmax and read back by Adapter.GetN1N2 for this same bend.
        /// </summary>
        public double ltmax { get;  set; }

        public void Calltmax(LoadCase loadCase, bool hasFreeEnd)
        {
            ltmax = Adapter.Getltmax(this, Right, loadCase, hasFreeEnd);
        }
        public void CalN1N2ForTestStagnation(LoadCase loadCase) { CalN1N2(loadCase, true); }
        public void CalN1N2ForNmaxFullyrestrainedSection(LoadCase loadCase) { CalN1N2(loadCase, false); }

        private void CalN1N2(LoadCase laodCase, bool isTestStagnation)
        {
            (double l1, double phi) = Left.GetEqPipe();
            var location = Right.StagnationPointLocation;
            // Length passed as l2. In the test pass it is the stagnation-point location. Otherwise
            // it is the full length when Right is last and not free, else the location if Right
            // has a stagnation point, else the full length.
            var l = isTestStagnation? location: Right.IsLast && !Right.IsFreeEnd?
                Right.length: Right.HasStagnationPoint? location: Right.length;
            (Left.Fb, Right.Fa) = Adapter.GetN1N2(this, Right, laodCase, l1, phi, l);
        }
    }
}
