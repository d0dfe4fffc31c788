/*
 * Opens the bill properties dialog on a seeded bill and checks what it writes back into the bill.
 * Bill builds a BillData set holding one bill row, six split rows added through Rcj, one de row,
 * one characteristic and one work item. The first two tests show the dialog through Dialogs.Run,
 * edit its controls from inside the running dialog, and read the bill after it closes. Names opens
 * the name combo on a chosen characteristic row. The third test builds formBillProp without
 * showing it and drives actBillFx directly to filter, remove, save and add split rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bid.Common.Ctrls;
using Bid.Common.Ctrls.GUI;
using Bid.Common.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static Bid.Tests.Dialogs;

namespace Bid.Tests
{
    /// <summary>
    /// The bill properties dialog and the fee split, as formBillProp joins them.
    /// </summary>
    [Collection("Forms")]
    public class BillPropTests
    {
        static DataRow Bill()
        {
            var data = new BillData();
            // The bill's PAGE_ID, "P1", refers to this page row.
            data.PageTable.Rows.Add("P1", "教学楼");
            DataRow bill = data.BillTable.NewRow();
            bill["ID_GUID"] = "B1"; bill["PAGE_ID"] = "P1"; bill["CATEGORYID"] = 1;
            bill["CODE"] = "010101001"; bill["NAME"] = "平整场地"; bill["UNIT"] = "m2";
            bill["TENDERPROJECT"] = "一标段"; bill["PRICE"] = 12.5;
            bill["FEERATE_POINT"] = 10; bill["MGMT_POINT"] = 5; bill["TAX_POINT"] = 3;
            data.BillTable.Rows.Add(bill);
            // The six split rows are two labour rows (only the second has TEMP_MODI), one material
            // row, one machine row, and two fee rows with FEERATE 1 and -1. Their FEE values give
            // the costs the tests expect: labour 2*80 + 1*100 = 260, material 3*400 = 1200,
            // machine 0.5*900 = 450.
            Rcj(data, "rg", 2, 80, null, "1", false);
            Rcj(data, "rg", 1, 100, null, "1", true);
            Rcj(data, "cl", 3, 400, null, "", false);
            Rcj(data, "jx", 0.5, 900, null, "", false);
            Rcj(data, "rgf", 1, 160, 1.0, "", false);
            Rcj(data, "clf", 1, 120, -1.0, "", false);
            data.BillDe.Rows.Add("B1", "1-1", "人工平整", 15);
            data.CharacterTable.Rows.Add("JSFZR", "张工", "", "", 1);
            data.WorkInfoTable.Rows.Add("GZNR", "土方开挖", 1);
            // AcceptChanges marks every seeded row Unchanged, so the cancel test has a settled
            // bill to compare against.
            data.AcceptChanges();
            return bill;
        }

        static void Rcj(BillData data, string attrib, double quantity, double basePrice, object rate, string formulaType, bool tempModi)
        {
            DataRow row = data.BillRCJ.NewRow();
            row["BILL_ID"] = "B1"; row["PRICE_ATTRIB"] = attrib; row["NAME"] = attrib + quantity;
            row["QUANTITY"] = quantity; row["BASEPRICE"] = basePrice; row["FEERATE"] = rate ?? DBNull.Value;
            // FEE is stored as quantity times basePrice, so each row's cost is fixed when it is
            // seeded. A null rate is stored as DBNull.Value.
            row["FEE"] = quantity * basePrice; row["FORMULATYPE"] = formulaType; row["FG_FEE"] = true; row["TEMP_MODI"] = tempModi;
            data.BillRCJ.Rows.Add(row);
        }

        // The names cbProjectRcjUser offers, opened on the characteristic row at index row.
        static string[] Names(formBillProp form, int row)
        {
            var grid = Get<FlexGridEx.FlexGridEx>(form, "gridEx1");
            // The grid's current cell decides which characteristic row the combo serves.
            grid.CurrentCell = grid.Rows[row].Cells[0];
            var combo = Get<ComboBox>(form, "cbProjectRcjUser");
            // OnDropDown is protected, so it is called through reflection. This raises DropDown
            // the way a user's click would, and the form fills Items in response.
            typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
            return combo.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        [Fact]
        public void EditingABillSavesItsPropertiesCharacteristicsAndFeeSplit()
        {
            DataRow bill = Bill();
            BillData data = (BillData)bill.Table.DataSet;
            // hasMb goes in true and is expected to still be true after the save.
            bool hasMb = true;
            bool ok = Dialogs.Run<formBillProp, bool>(() => formBillProp.EditBillProp(bill, ref hasMb), form =>
            {
                Assert.Equal("一标段", Get<TextBox>(form, "TENDERPROJECTtxt").Text);
                Get<TextBox>(form, "TENDERPROJECTtxt").Text = "二标段";
                Get<TextBox>(form, "txtFindShortKeyWord").Text = "场地";
                // The price text "13.5" is parsed into PRICE as the double 13.5.
                Get<TextBox>(form, "textEditCodeLineCount").Text = "13.5";
                form.Unit = "m²";
                form.bNeedFx = true;

                // A new characteristic that gets a name from cwData, and one that gets none.
                DataTable chars = Get<DataTable>(form, "_Char");
                // Both added rows carry only the characteristic code. Row 1 is the first of them,
                // and picking index 1 gives it the second name offered. Row 2 stays without a name
                // and is not saved, so WHERE ends up with the seeded row and row 1.
                chars.Rows.Add("JSFZR");
                chars.Rows.Add("JSFZR");
                Assert.Equal(new[] { "张工", "李工" }, Names(form, 1));
                Get<ComboBox>(form, "cbProjectRcjUser").SelectedIndex = 1;

                // A material row added to the split.
                Get<TabControl>(form, "tabControlProjectDE").SelectedIndex = 2;
                // Tab 2 of tabControlProjectDE holds the split, and index 1 of tabControlFx is the
                // material grid, where simpleButton1 adds a row.
                Get<TabControl>(form, "tabControlFx").SelectedIndex = 1;
                Get<DevExpress.XtraEditors.SimpleButton>(form, "simpleButton1").PerformClick();
                // The added row is the last one in BillRCJ. A FEE of 30 makes MATCOST 1200 + 30 =
                // 1230.
                form.bd.BillRCJ.Rows[form.bd.BillRCJ.Rows.Count - 1]["FEE"] = 30.0;
                form.DialogResult = DialogResult.OK;
            });

            Assert.True(ok);
            Assert.True(hasMb);
            Assert.Equal("二标段", bill["TENDERPROJECT"]);
            Assert.Equal("场地", bill["BasicCusOutlays"]);
            Assert.Equal(13.5, bill["PRICE"]);
            Assert.Equal(true, bill["NEED_FX"]);
            Assert.Equal("m²", bill["UNIT"]);
            // The seeded characteristic keeps its name, and the row that was given the second name
            // follows it.
            Assert.Equal(new[] { "张工", "李工" }, bill.GetChildRows("WHERE").Select(r => r["CHARACTERNAME"]));
            Assert.All(bill.GetChildRows("WHERE"), r => Assert.Equal(1, r["CATEGORYID"]));
            Assert.Single(bill.GetChildRows("INCLUDINGWORKINTERIOR"));
            // DESCRIPTION is built from the bill name, then one "code：name" line per saved
            // characteristic, then the work-content line, all joined with CRLF.
            Assert.Equal("平整场地\r\nJSFZR：张工\r\nJSFZR：李工\r\nGZNR：土方开挖", bill["DESCRIPTION"]);
            // Seven rows: the six seeded split rows plus the added material row.
            Assert.Equal(7, bill.GetChildRows("B_BB_RCJ").Length);
            // 2*80 + 1*100 from the two rg rows. The rgf fee row does not add to LABORCOST.
            Assert.Equal(260.0, bill["LABORCOST"]);
            Assert.Equal(1230.0, bill["MATCOST"]);
            Assert.Equal(450.0, bill["MACHINECOST"]);
            // The split edit leaves the de rows alone.
            Assert.Equal(1, data.BillDe.Rows.Count);

            // An empty price is saved as 0.
            Dialogs.Run<formBillProp, bool>(() => formBillProp.EditBillProp(bill), form =>
            {
                Get<TextBox>(form, "textEditCodeLineCount").Text = "";
                form.DialogResult = DialogResult.OK;
            });
            Assert.Equal(0.0, bill["PRICE"]);
        }

        [Fact]
        public void CancelKeepsTheBillAndNamesComeFromTheStockLimitOrCwData()
        {
            // spData is reached through formBrowse.GetInstance(), so Clear drops whatever earlier
            // tests left in it.
            SpecialData sp = formBrowse.GetInstance().spData;
            sp.Clear();
            // Group G1 belongs to XMJL. C1 has limit 1 and is flagged as the default, C2 has limit
            // 2 and is not, and each limit has one name in Character.
            sp.ConditionGroup.Rows.Add("XMJL", "G1");
            sp.Condition.Rows.Add("G1", "C1", 1, true);
            sp.Condition.Rows.Add("G1", "C2", 2, false);
            sp.Character.Rows.Add("XMJL", 1, "甲");
            sp.Character.Rows.Add("XMJL", 2, "乙");
            DataRow bill = Bill();
            object[] before = bill.ItemArray;

            // Passing 1 opens the dialog on tab 1 of tabControlProjectDE, as the first assertion
            // checks.
            bool ok = Dialogs.Run<formBillProp, bool>(() => formBillProp.EditBillProp(bill, 1), form =>
            {
                Assert.Equal(1, Get<TabControl>(form, "tabControlProjectDE").SelectedIndex);
                DataTable chars = Get<DataTable>(form, "_Char");
                chars.Rows.Add("XMJL");
                // No condition recorded: the default one's limit.
                Assert.Equal(new[] { "甲" }, Names(form, 1));
                // A recorded condition of the group wins.
                chars.Rows.Add("TJ", "", "G1", "C2");
                // Row 1 is still the XMJL row. The condition recorded on the TJ row for group G1
                // changes what row 1 offers.
                Assert.Equal(new[] { "乙" }, Names(form, 1));
                // Where the special data has nothing, cwData's values.
                Assert.Equal(new[] { "张工", "李工" }, Names(form, 0));
                Get<TextBox>(form, "TENDERPROJECTtxt").Text = "二标段";
                // The edit just made to the text box must not reach the bill.
                form.DialogResult = DialogResult.Cancel;
            });

            Assert.False(ok);
            Assert.Equal(before, bill.ItemArray);
            // Neither the XMJL row nor the TJ row is saved, so only the seeded characteristic is
            // left.
            Assert.Single(bill.GetChildRows("WHERE"));
        }

        [Fact]
        public void FeeSplitFiltersRemovesAndSaves()
        {
            DataRow bill = Bill();
            // The form is never shown. UpdateUI loads its grids from the bill.
            var form = new formBillProp();
            var fx = new actBillFx(form);
            fx.UpdateUI(bill);
            // shown maps each grid row, through the grid's default view, to the PRICE_ATTRIB of
            // its data row.
            Func<GridControl, string[]> shown = g => g.Rows.Cast<DataGridViewRow>()
                .Select(r => (string)((GridView)g.DefaultView).GetDataRow(r.Index)["PRICE_ATTRIB"]).ToArray();
            // Each grid: its own attribute, and the fee rows with a rate of 0 or more that belong to no other grid.
            Assert.Equal(new[] { "rg", "rg", "rgf" }, shown(form.gcRg));
            Assert.Equal(new[] { "cl" }, shown(form.gcCl));
            Assert.Equal(new[] { "jx" }, shown(form.gcJx));
            Assert.Empty(shown(form.gcSb));
            Assert.Equal(1, form.gcDe.Rows.Count);
            // 1 * 160 - 1 * 120, and the three rates as amounts.
            Assert.Equal((58.0).ToString("n2"), form.Sum);
            // Price is 160 - 120 = 40. Sum adds FEERATE_POINT 10, MGMT_POINT 5 and TAX_POINT 3 to
            // it, for 58.
            Assert.Equal((40.0).ToString("n2"), form.Price);
            // Right after UpdateUI, nothing counts as changed.
            Assert.False(fx.ValueChanged());

            // Of the three rows selected, the temp_modi one stays.
            foreach (DataGridViewRow row in form.gcRg.Rows) row.Selected = true;
            fx.Remove();
            Assert.Equal(new[] { "rg" }, shown(form.gcRg));
            // The surviving row is the one seeded with TEMP_MODI true.
            Assert.True((bool)form.bd.BillRCJ.Select("PRICE_ATTRIB='rg'").Single()["TEMP_MODI"]);
            Assert.True(fx.ValueChanged());

            // The GLF and SJ texts are saved as FEERATE_POINT 20 and TAX_POINT 4. Checking
            // chkModiRgf saves ADJUSTPRICE as 1.
            form.GLF = "20";
            form.SJ = "4";
            Assert.True(fx.ValueChanged());
            Get<CheckBox>(form, "chkModiRgf").Checked = true;
            fx.Save();
            // LABORCOST is 100 from the kept rg row alone, while material and machine costs keep
            // their seeded values.
            Assert.Equal(100.0, bill["LABORCOST"]);
            Assert.Equal(1200.0, bill["MATCOST"]);
            Assert.Equal(450.0, bill["MACHINECOST"]);
            Assert.Equal(1.0, bill["ADJUSTPRICE"]);
            Assert.Equal(20.0, bill["FEERATE_POINT"]);
            Assert.Equal(4.0, bill["TAX_POINT"]);
            // Four rows remain: the kept rg row, cl, jx and clf.
            Assert.Equal(4, bill.GetChildRows("B_BB_RCJ").Length);

            // Once all its rows are removed, a saved bill's costs are zero.
            bill = Bill();
            bill.GetChildRows("B_BB_RCJ").Single(r => (string)r["PRICE_ATTRIB"] == "clf").Delete();
            // The same form and fx are reused, and UpdateUI reloads the grids from the fresh bill.
            fx.UpdateUI(bill);
            fx.Save();
            Assert.Equal(260.0, bill["LABORCOST"]);
            foreach (GridControl g in new[] { form.gcRg, form.gcCl, form.gcJx })
            {
                foreach (DataGridViewRow row in g.Rows) row.Selected = true;
                // RemoveRows is given the view directly and removes what is selected on that grid.
                fx.RemoveRows((GridView)g.DefaultView);
            }
            fx.Save();
            Assert.Equal(new object[] { 0.0, 0.0, 0.0 }, new[] { bill["LABORCOST"], bill["MATCOST"], bill["MACHINECOST"] });

            // A row added on the equipment tab shows on the equipment grid alone.
            Get<TabControl>(form, "tabControlFx").SelectedIndex = 3;
            // With tabControlFx on index 3, Add creates a row with attribute sb.
            fx.Add();
            Assert.Equal(new[] { "sb" }, shown(form.gcSb));
            foreach (GridControl g in new[] { form.gcRg, form.gcCl, form.gcJx })
                Assert.Empty(shown(g));
        }
    }
}
