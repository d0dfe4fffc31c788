// Stand-ins for the ComponentOne grid the project uses (see README.md): FlexGridEx is a
// DataGridView that shows and edits the data bound to it and tells when its selection moves.
using System;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class RangeEventArgs : EventArgs { }

    public delegate void RangeEventHandler(object sender, RangeEventArgs e);
}

namespace FlexGridEx
{
    public class FlexGridEx : DataGridView
    {
        public event C1.Win.C1FlexGrid.RangeEventHandler AfterSelChange;

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (AfterSelChange != null)
                AfterSelChange(this, new C1.Win.C1FlexGrid.RangeEventArgs());
        }
    }
}
