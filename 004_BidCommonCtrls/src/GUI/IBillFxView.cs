using System.Data;
using Bid.Common.Data;
using DevExpress.XtraGrid;

namespace Bid.Common.Ctrls.GUI
{
    /// <summary>
    /// The screen actBillFx splits a bill's fees on: a working copy (bd) of the bill row, five
    /// grids by attribute, the rates and the sums.
    /// </summary>
    public interface IBillFxView
    {
        /// <summary>
        /// The bill row being edited, in its own dataset.
        /// </summary>
        DataRow BillRow { get; set; }

        /// <summary>
        /// Its copy in the working dataset bd.
        /// </summary>
        DataRow BillRowEditing { get; set; }

        BillData bd { get; }

        GridControl gcRg { get; }
        GridControl gcCl { get; }
        GridControl gcJx { get; }
        GridControl gcSb { get; }
        GridControl gcDe { get; }

        string GLF { get; set; }
        string LR { get; set; }
        string SJ { get; set; }
        bool bNeedFx { get; set; }
        string Sgff { get; set; }

        /// <summary>
        /// The attribute of the grid the user works in: rg, cl, jx, sb or dmsf.
        /// </summary>
        string Attrib { get; }

        /// <summary>
        /// Whether Save works out the bill's adjusted labour price.
        /// </summary>
        bool ModiRgf { get; }

        double TotalPrice { get; }
        string Sum { get; set; }
        string Price { get; set; }
    }
}
