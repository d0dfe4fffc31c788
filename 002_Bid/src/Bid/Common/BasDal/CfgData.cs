namespace Bid.Common.BasDal
{
    /// <summary>
    /// 配置数据
    /// </summary>
    public class CfgData
    {
        /// <summary>
        /// The number format a price is written with into a DataTable filter (PrjData.CollectBillRCJ):
        /// round-trip digits, so the filter finds the row the price came from.
        /// </summary>
        public const string FloatRdotWDigits = "R";
    }
}
