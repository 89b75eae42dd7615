using FEAModel;

namespace CJJT81
{
    /// <summary>
    /// Postion marks the centre: the FE builder spans the compensator from Postion − Length/2 to
    /// Postion + Length/2.
    /// </summary>
    class Compensator
    {
        public string Name { get; set; }

        /// <summary>
        /// 补偿器A型设计方式的线性影响面
        /// 相对于支管活动端的距离
        /// </summary>
        public double Postion { get; set; }
        /// <summary>
        /// 补偿器长度
        /// </summary>
        public double Length{ get; set; }
        public ICompensatorMaterial Material { get; set; }
        /// <summary>
        /// 系数
        /// </summary>
        public double A{ get; set; }
    }
}
