namespace Bid.Bidder.Data
{
    /// <summary>
    /// None is the zero value, so an unassigned field of this type reads as None.
    /// </summary>
    public enum BidderPrjDataType
    {
        None,
        /// <summary>
        /// 工程项目
        /// </summary>
        Project,
        /// <summary>
        /// 清单
        /// </summary>
        SingleNode,
        /// <summary>
        /// 单位工程
        /// </summary>
        UnitNode,
        /// <summary>
        /// 单项工程
        /// </summary>
        PEngNode,
    }
}
