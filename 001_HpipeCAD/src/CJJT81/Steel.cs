namespace CJJT81
{
    /// <summary>
    /// E is in MPa; CreatePipeMaterial multiplies it by 1e6, e.g. 2.0e5 → 2.0e11 Pa.
    /// </summary>
    class Steel
    {
        public string Name { get; set; }

        /// <summary>
        /// MPa 弹性模量 应为1.386×10^5Mpa=1.386×10^11Pa = 1.386×10^8 kPa = 1.386×10^8×1000 kN/m^2 = kPa = 1.386×10^11 N/m^2
        /// </summary>
        public double E { get; set; }
        /// <summary>
        /// 20℃时的线胀系数
        /// </summary>
        public double alpha { get; set; }

        /// <summary>
        /// MP
        /// </summary>
        public double sigmas { get; set; }
    }
}
