using System;

namespace Public
{
    /// <summary>
    /// Holds an operation name and a product name; both stay null until set.
    /// </summary>
    public class UserData
    {
        /// <summary>
        /// 操作名称
        /// </summary>
        public String OperationName { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public String productName { get; set; }
    }
}
