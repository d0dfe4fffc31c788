namespace Bid.Bidder.Helper
{
    public static class BidderHelperDataDefine
    {
        /// <summary>
        /// The element that carries a project characteristic's GUID as its text, where later
        /// items carry it in the IdxGuid attribute.
        /// </summary>
        public const string oldIdxEleName = "IdxGuid";
    }
}
