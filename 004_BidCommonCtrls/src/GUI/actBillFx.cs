/*
 * Drives a bill analysis view through an IBillFxView. UpdateUI copies one bill row, its project
 * parent row and its B_BB_RCJ and B_BB_DE children into the view's working dataset bd. It then
 * binds five grids to filtered views of that copy and shows the three point values and the totals.
 * Add, Remove and RemoveRows edit only that working copy, and ValueChanged reports whether the
 * copy or the point texts differ from the bill. Save writes the copy back over the bill's children
 * in the bill's own dataset and stores sums and point values on the bill row. The other methods
 * rely on BillRow, BillRowEditing and bd as UpdateUI leaves them.
 */
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Bid.Common.Data;
using Bid.Common.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bid.Common;


namespace Bid.Common.Ctrls.GUI
{
    /// <summary>
    /// Keeps no data of its own: all state lives on the view given to the constructor, so one
    /// instance serves one view.
    /// </summary>
    public class actBillFx
    {
       
        #region Attributes

        /// <summary>
        /// The view whose rows, grids and text values every method reads and writes.
        /// </summary>
        IBillFxView _Page;

        #endregion

        #region Constructor
        public actBillFx(IBillFxView v)
        {
            this._Page = v;
        }

        #endregion

        #region Functions

        public void UpdateUI(DataRow row)
        {
            _Page.BillRow = row;

            // Clearing first drops the previous bill's copy, so the grids and relations see only
            // this bill's rows.
            _Page.bd.Clear();
            // The bill row must have a parent through B_B_PROJ; with none, prjRow is null and the
            // ItemArray read below throws.
            DataRow prjRow = _Page.BillRow.GetParentRow("B_B_PROJ");

            // Copying values through ItemArray makes separate rows in bd, so grid edits don't
            // touch the bill's own dataset until Save.
            DataRow pageRow = _Page.bd.PageTable.NewRow();
            pageRow.ItemArray = prjRow.ItemArray;
            _Page.bd.PageTable.Rows.Add(pageRow);

            _Page.BillRowEditing = _Page.bd.BillTable.NewRow();
            _Page.BillRowEditing.ItemArray = _Page.BillRow.ItemArray;
            _Page.bd.BillTable.Rows.Add(_Page.BillRowEditing);

            DataRow[] rowsCJ = _Page.BillRow.GetChildRows("B_BB_RCJ");
            DataRow newRow;
            foreach (DataRow rowCJ in rowsCJ)
            {
                newRow = _Page.bd.BillRCJ.NewRow();
                newRow.ItemArray = rowCJ.ItemArray;
                _Page.bd.BillRCJ.Rows.Add(newRow);
            }
            DataRow[] rowsDe = _Page.BillRow.GetChildRows("B_BB_DE");
            DataRow newRow1;
            foreach (DataRow rowDe in rowsDe)
            {
                newRow1 = _Page.bd.BillDe.NewRow();
                newRow1.ItemArray = rowDe.ItemArray;
                _Page.bd.BillDe.Rows.Add(newRow1);
            }
            // AcceptChanges marks every copied row Unchanged, so ValueChanged later counts only
            // edits made after this point.
            _Page.bd.AcceptChanges();

            
            // With DataMember empty, the BindingContext lookups below use the same (DataSource,
            // "") pair that each grid is bound with.
            _Page.gcRg.DataMember = "";
            _Page.gcCl.DataMember = "";
            _Page.gcJx.DataMember = "";
            _Page.gcSb.DataMember = "";
            _Page.gcDe.DataMember = "";
            // Each grid gets its own DataView over BillRCJ, so the four RowFilter values below
            // don't overwrite each other.
            _Page.gcRg.DataSource = _Page.bd.DefaultViewManager.CreateDataView(_Page.bd.BillRCJ);
            _Page.gcCl.DataSource = _Page.bd.DefaultViewManager.CreateDataView(_Page.bd.BillRCJ);
            _Page.gcJx.DataSource = _Page.bd.DefaultViewManager.CreateDataView(_Page.bd.BillRCJ);
            _Page.gcSb.DataSource = _Page.bd.DefaultViewManager.CreateDataView(_Page.bd.BillRCJ);
            _Page.gcDe.DataSource =_Page.bd.DefaultViewManager.CreateDataView(_Page.bd.BillDe);
            //管理费等费用为-1
            string filterRg = "price_attrib<>'clf' and price_attrib<>'jxf' and price_attrib<>'sbf' and (price_attrib='rg' or feeRate>=0)";
            // Each grid shows rows of its own attribute plus every row with feeRate 0 or more,
            // minus the fee attributes of the other grids. For example, a clf row with feeRate 0.1
            // passes only the cl filter. A cl row with feeRate -1 also shows only under cl. A cl
            // row with feeRate 0.5 passes all four filters.
            string filterCl = "price_attrib<>'rgf' and price_attrib<>'jxf' and price_attrib<>'sbf' and (price_attrib='cl' or feeRate>=0)";
            string filterJx = "price_attrib<>'rgf' and price_attrib<>'clf' and price_attrib<>'sbf' and (price_attrib='jx' or feeRate>=0)";
            string filterSb = "price_attrib<>'rgf' and price_attrib<>'clf' and price_attrib<>'jxf' and (price_attrib='sb' or feeRate>=0)";
            // An empty filter shows every BillDe row.
            string filterDe = "";
            // The List of the grid's currency manager is the DataView assigned above, so setting
            // its RowFilter filters that grid.
            DataView viewRg = (DataView)_Page.gcRg.BindingContext[_Page.gcRg.DataSource, _Page.gcRg.DataMember].List;
            viewRg.RowFilter = filterRg;
            DataView viewCl = (DataView)_Page.gcCl.BindingContext[_Page.gcCl.DataSource, _Page.gcCl.DataMember].List;
            viewCl.RowFilter = filterCl;
            DataView viewJx = (DataView)_Page.gcJx.BindingContext[_Page.gcJx.DataSource, _Page.gcJx.DataMember].List;
            viewJx.RowFilter = filterJx;
            DataView viewSb = (DataView)_Page.gcSb.BindingContext[_Page.gcSb.DataSource, _Page.gcSb.DataMember].List;
            viewSb.RowFilter = filterSb;
            DataView viewDe = (DataView)_Page.gcDe.BindingContext[_Page.gcDe.DataSource, _Page.gcDe.DataMember].List;
            viewDe.RowFilter = filterDe;
           
            // These formatted texts are the baseline that ValueChanged compares against; a
            // FEERATE_POINT of 5 shows as "5.00".
            _Page.GLF = string.Format("{0:n2}", _Page.BillRow["FEERATE_POINT"]);
            _Page.LR = string.Format("{0:n2}", _Page.BillRow["MGMT_POINT"]);
            _Page.SJ = string.Format("{0:n2}", _Page.BillRow["TAX_POINT"]);
            _Page.bNeedFx = ConvertType.Convert2bool(_Page.BillRow["NEED_FX"]);
            _Page.Sgff = _Page.BillRow["FX_WAY"].ToString();
            


            //计算并显示合价
            this.UpdatePrice();
        }

        /// <summary>
        /// Appends an empty row to the working copy for the current Attrib, with BILL_ID tying it
        /// to the bill. An empty Attrib or "wll" adds nothing. The new row is in Added state, so
        /// ValueChanged reports it, but the totals are not recalculated here.
        /// </summary>
        public void Add()
        {
            string attrib = _Page.Attrib;
            if (attrib == "" || attrib == "wll")
            {
                return;
            }
            else if (attrib == "dmsf")
            {
                DataRow rowJS = _Page.bd.BillDe.NewRow();
                rowJS["BILL_ID"] = _Page.BillRow["ID_GUID"];
                _Page.bd.BillDe.Rows.Add(rowJS);
                // bNeedFx is written to NEED_FX by Save.
                _Page.bNeedFx = true;
            }
            else
            {
                DataRow rowCJ = _Page.bd.BillRCJ.NewRow();
                rowCJ["BILL_ID"] = _Page.BillRow["ID_GUID"];
                rowCJ["PRICE_ATTRIB"] = attrib;
                // New cost rows start with TEMP_MODI false, so Remove is allowed to delete them.
                rowCJ["TEMP_ADD"] = false;
                rowCJ["TEMP_MODI"] = false;
                rowCJ["IS_DELETED"] = false;
                _Page.bd.BillRCJ.Rows.Add(rowCJ);
                _Page.bNeedFx = true;
            }
        }

        /// <summary>
        /// Deletes the selected rows of the grid that matches Attrib. An Attrib other than rg, cl,
        /// jx, sb or dmsf selects no grid, so nothing is deleted and the totals are not
        /// recalculated.
        /// </summary>
        public void Remove()
        {
            DevExpress.XtraGrid.Views.Grid.GridView gv=null;
            DevExpress.XtraGrid.GridControl gc=null;
            switch (_Page.Attrib)
            {
                case "rg":
                    gc = _Page.gcRg;
                    break;
                case "cl":
                    gc = _Page.gcCl;
                    break;
                case "jx":
                    gc = _Page.gcJx;
                    break;
                case "sb":
                    gc = _Page.gcSb;
                    break;
                case "dmsf":
                    gc = _Page.gcDe;
                    break;
            }
            if (gc != null)
            {
                //清单和定额属性不同
                if (_Page.Attrib != "dmsf")
                {
                    gv = gc.DefaultView as DevExpress.XtraGrid.Views.Grid.GridView;
                    // The loop runs whenever GetSelectedRows returns an array; only a null result
                    // falls back to the focused row.
                    int[] rows = gv.GetSelectedRows();
                    //选择了多行，用循环的方式删除。 From the last row up, so that a removal doesn't move
                    // the rows still to be removed.
                    if (rows != null)
                    {
                        foreach (int i in rows.Reverse())
                        {
                            DataRow row = gv.GetDataRow(i);
                            bool bISus = ConvertType.Convert2bool(row["temp_modi"]);
                            if (!bISus)//系统带出的费用系数临时修改的项不允许删除
                            {
                                // Delete leaves a row copied in UpdateUI in the table as Deleted,
                                // which Save skips and ValueChanged counts. A row created by Add
                                // is removed outright.
                                row.Delete();
                            }
                            
                        }
                    }
                    else//单选
                    {
                        DataRow row =gv.GetDataRow(gv.FocusedRowHandle);
                        if (row != null)
                        {
                            bool bISus = ConvertType.Convert2bool(row["temp_modi"]);
                            if (!bISus)//系统带出的费用系数临时修改的项不允许删除
                            {
                                row.Delete();
                            }
                        }

                    }
                }
                else//打印安检、质量评价费用项
                {
                    gv = gc.DefaultView as DevExpress.XtraGrid.Views.Grid.GridView;
                    int[] rows = gv.GetSelectedRows();
                    //选择了多行，用循环的方式删除。 From the last row up, so that a removal doesn't move
                    // the rows still to be removed.
                    if (rows != null)
                    {
                        foreach (int i in rows.Reverse())
                        {
                            DataRow row = gv.GetDataRow(i);
                            // dmsf rows have no TEMP_MODI check, so every selected one is deleted.
                            row.Delete();
                        }
                    }
                    else//单选
                    {
                        DataRow row = gv.GetDataRow(gv.FocusedRowHandle);
                        if (row != null)
                        {
                            row.Delete();
                        }

                    }
                }

                this.UpdatePrice();
            }
        }

        /// <summary>
        /// Deletes every selected row of the given view, with no TEMP_MODI check and no focused-row
        /// fallback, then recalculates the totals.
        /// </summary>
        public void RemoveRows(GridView gv)
        {
            int[] rows = gv.GetSelectedRows();
            foreach (int i in rows.Reverse())
            {
                DataRow row = gv.GetDataRow(i);
                row.Delete();
            }

            this.UpdatePrice();
        }

        public bool ValueChanged()
        {
            // True for any row added, edited or deleted in bd since the AcceptChanges in UpdateUI.
            if (_Page.bd.HasChanges(DataRowState.Modified) || _Page.bd.HasChanges(DataRowState.Deleted) || _Page.bd.HasChanges(DataRowState.Added))
            {
                return true;
            }
            else
            {
                // Otherwise the point texts are compared as strings in the same n2 format that
                // UpdateUI used. A FEERATE_POINT of 5 gives "5.00", so a GLF typed as "5" counts
                // as a change.
                string gfl = string.Format("{0:n2}", _Page.BillRow["FEERATE_POINT"]);
                string lr = string.Format("{0:n2}", _Page.BillRow["MGMT_POINT"]);
                string sj = string.Format("{0:n2}", _Page.BillRow["TAX_POINT"]);
                if (gfl != _Page.GLF || lr != _Page.LR || sj != _Page.SJ)
                {
                    return true;
                }
                else 
                { 
                    return false; 
                }
            }
        }

        /// <summary>
        /// Replaces the bill's children in the bill's own dataset with the working copy, then
        /// writes the sums and the view's values onto BillRow itself, not onto BillRowEditing. The
        /// bill's table must belong to a BillData dataset for the casts to succeed.
        /// </summary>
        public void Save()
        {
            DataRow[] rows = _Page.BillRow.GetChildRows("B_BB_RCJ");
            //删除其他几个费用项
            DataTable tb = ((BillData)_Page.BillRow.Table.DataSet).BillRCJ;
            // Rows.Remove drops the old children outright instead of marking them Deleted, so only
            // the copies added below remain.
            for (int i = rows.Length - 1; i >= 0; i--)
            {
                DataRow row = rows[i];
                tb.Rows.Remove(row);
            }
            //加入到清单行中
            // Rows the user removed stay here as Deleted, so removing every row still writes the
            // sums, zero.
            if (_Page.bd.BillRCJ.Rows.Count > 0)
            {
                    double sumrg = 0;
                    double sumCL = 0;
                    double sumJx = 0;
                    double sumSb = 0;
                    double sumTaxRg = 0;//人工税
                    double sumBaseRg = 0;
                    foreach (DataRow Row in _Page.bd.BillRCJ.Rows)
                    {
                        if (Row.RowState == DataRowState.Deleted) continue;

                        // Every row left is copied back, including the fee rows. Only the rg,
                        // cl, jx and sb attributes add to the cost sums.
                        DataRow row = tb.NewRow();
                        // The copies keep the BILL_ID values of the working rows, which Add sets
                        // from the bill's ID_GUID.
                        row.ItemArray = Row.ItemArray;
                        tb.Rows.Add(row);
                        double fee = ConvertType.Convert2Double(row["FEE"]);
                        double quantity = ConvertType.Convert2Double(row["QUANTITY"]);
                        double basePrice = ConvertType.Convert2Double(row["BASEPRICE"]);
                        string feetype = row["FORMULATYPE"].ToString();
                        switch (row["PRICE_ATTRIB"].ToString())                    
                            
                        {
                            case "rg":
                                sumrg += fee;

                                // Only rg rows with FORMULATYPE "1" feed the adjusted price. Two
                                // such rows, with BASEPRICE 100 and QUANTITY 2 and with BASEPRICE
                                // 50 and QUANTITY 4, give sumTaxRg 400 and sumBaseRg 150.
                                if (feetype == "1")
                                {
                                    sumTaxRg += basePrice * quantity;
                                    sumBaseRg += basePrice;
                                }
                                break;
                            case "cl":
                                sumCL += fee;
                                break;
                            case "jx":
                                sumJx += fee;
                                break;
                            case "sb":
                                sumSb += fee;
                                break;
                        }
                    }

                    _Page.BillRow["LABORCOST"] = sumrg;//人工（不+人工税）
                    // MATCOST holds the cl and sb fees together, while jx goes alone to
                    // MACHINECOST.
                    _Page.BillRow["MATCOST"] = sumCL + sumSb;
                    _Page.BillRow["MACHINECOST"] = sumJx;
                    if (_Page.ModiRgf)
                    {
                        // With the example above this is 400 / 150, about 2.67. With no
                        // FORMULATYPE "1" rg rows both sums are 0, and the double division gives
                        // NaN rather than throwing.
                        _Page.BillRow["ADJUSTPRICE"] = sumTaxRg / sumBaseRg;
                    }
            }

            DataRow[] rowsDe = _Page.BillRow.GetChildRows("B_BB_DE");
            //删除其他几个费用项
            DataTable tbDe = ((BillData)_Page.BillRow.Table.DataSet).BillDe;
            // BillDe rows are replaced the same way, without any sums.
            for (int i = rowsDe.Length - 1; i >= 0; i--)
            {
                DataRow row = rowsDe[i];
                tbDe.Rows.Remove(row);
            }
            //加入到清单行中
            if (_Page.bd.BillDe.Rows.Count > 0)
            {
                foreach (DataRow Row in _Page.bd.BillDe.Rows)
                {
                    if (Row.RowState == DataRowState.Deleted) continue;
                    DataRow row = tbDe.NewRow();
                    row.ItemArray = Row.ItemArray;
                    tbDe.Rows.Add(row);
                }
             }
            // The point values come from the view's texts, so whatever was typed there since
            // UpdateUI gets saved; INDIRECTCOST_POINT is reset to 0 on every save.
            _Page.BillRow["FEERATE_POINT"] = ConvertType.Convert2Double(_Page.GLF);
            _Page.BillRow["MGMT_POINT"] = ConvertType.Convert2Double(_Page.LR);
            _Page.BillRow["TAX_POINT"] = ConvertType.Convert2Double(_Page.SJ);
            _Page.BillRow["INDIRECTCOST_POINT"] = 0;
            _Page.BillRow["NEED_FX"] = _Page.bNeedFx;
            // UPLOAD takes the view's TotalPrice, not the Sum or Price texts that UpdatePrice
            // computes.
            _Page.BillRow["UPLOAD"] = _Page.TotalPrice;
            _Page.BillRow["FX_WAY"] = _Page.Sgff;
        }

        /// <summary>
        /// Brings the working copy of the bill row (暂存) up to the bill row's values, after the
        /// view wrote to the bill row itself.
        /// </summary>
        public void UpdateZCRow(IBillFxView v)
        {
            v.BillRowEditing.ItemArray = v.BillRow.ItemArray;
        }

        //计算合价
        public void UpdatePrice()
        {
            // Goes through the fee rows under BillRowEditing in bd and adds up the CalcHlp.Multi36
            // result of FEERATE and BASEPRICE; rows flagged FG_FEE also go into price.
            double price = 0;
            double sum = 0;
            foreach (DataRow rowFee in _Page.BillRowEditing.GetChildRows("B_BB_RCJ"))
            {
                double singlesum = (double)CalcHlp.Multi36(ConvertType.Convert2Double(rowFee["FEERATE"]), ConvertType.Convert2Double(rowFee["BASEPRICE"]));

                sum += singlesum;
                if (ConvertType.Convert2bool(rowFee["FG_FEE"]))
                {
                    price += singlesum;
                }
            }
            double glf = 0;
            double lr = 0;
            double sj = 0;
            try
            {
                glf = System.Convert.ToDouble(_Page.GLF);
            }
            catch { }
            try
            {
                lr = System.Convert.ToDouble(_Page.LR);
            }
            catch { }
            try
            {
                sj = System.Convert.ToDouble(_Page.SJ);
            }
            catch { }

            // The three points are added as amounts, not applied as rates. Fee rows totalling 100,
            // with GLF "5.00", LR "3.00" and an unparsable SJ, give 108, shown as "108.00".
            sum = sum + glf + lr + sj;
            _Page.Sum = sum.ToString("n2");
            _Page.Price = price.ToString("n2");
        }
        #endregion
    }
}
