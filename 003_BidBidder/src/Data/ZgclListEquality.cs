using System.Collections.Generic;

namespace Bid.Bidder.Data
{
    /// <summary>
    /// A provisional material (zgcl) matches its benchmark (rcj of a CLGrpRec) when both name the
    /// same bill item (index and code) and the same material at the same price. The item's GUID
    /// is left out: a file carries it once, on the benchmark's reference, as GUIDs are unique.
    /// </summary>
    public class ZgclListEquality : IEqualityComparer<BillRecord>
    {
        public bool Equals(BillRecord x, BillRecord y)
        {
            return x.BillIdx == y.BillIdx && x.BillCode == y.BillCode && x.RCJName == y.RCJName
                && x.RCJSpec == y.RCJSpec && x.RCJUnit == y.RCJUnit && x.RCJPrice == y.RCJPrice;
        }

        public int GetHashCode(BillRecord r)
        {
            return (r.BillIdx + "|" + r.BillCode + "|" + r.RCJName + "|" + r.RCJSpec + "|" + r.RCJUnit).GetHashCode() ^ r.RCJPrice.GetHashCode();
        }
    }
}
