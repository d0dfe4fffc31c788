namespace Bid.Common.Ctrls.GUI
{
    /// <summary>
    /// Shows a bill's RCJ data on its view and reads the edited data back.
    /// </summary>
    public class actRcjProp
    {
        IRcjView _View;

        public actRcjProp(IRcjView v)
        {
            this._View = v;
        }

        public void UpdateUI(RCJInfoParam rj)
        {
            _View.BillCode = rj.BillCode;
            _View.Unit = rj.Unit;
        }

        public void Save(ref RCJInfoParam rj)
        {
            rj.Unit = _View.Unit;
        }
    }
}
