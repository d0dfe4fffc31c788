namespace Bid.Common.Helper
{
    public class EnumClass
    {
        /// <summary>
        /// 树节点数据类别
        /// </summary>
        public enum TVDataType
        {
            /// <summary>
            /// 规费
            /// </summary>
            GF
        }
    }
}
