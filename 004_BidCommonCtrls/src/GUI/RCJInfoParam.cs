using System.Data;

namespace Bid.Common.Ctrls.GUI
{
    /// <summary>
    /// A bill's RCJ data: its code and unit.
    /// </summary>
    public struct RCJInfoParam
    {
        public string BillCode;
        public string Unit;

        public RCJInfoParam(DataRow bill)
        {
            BillCode = bill["CODE"].ToString();
            Unit = bill["UNIT"].ToString();
        }

        public void UpdateRow(DataRow bill)
        {
            bill["UNIT"] = Unit;
        }
    }
}
