namespace Bid.Common.Ctrls.GUI
{
    /// <summary>
    /// The screen actRcjProp shows a bill's RCJ data on.
    /// </summary>
    public interface IRcjView
    {
        string BillCode { get; set; }
        string Unit { get; set; }
    }
}
