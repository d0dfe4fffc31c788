namespace Bid.Bidder.Data
{
    /// <summary>
    /// The tag of a node in the project tree: its type, its code and its parent's code.
    /// </summary>
    public class BidderPrjDataNode
    {
        public BidderPrjDataType NodeType;
        public string Code;
        public string ParentCode;
    }
}
