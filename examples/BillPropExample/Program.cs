using System;
using System.Data;
using Bid.Common.Ctrls;
using Bid.Common.Data;

// Edits one bill's properties in formBillProp and prints the bill row once the dialog closes.
static class Program
{
    [STAThread]
    static void Main()
    {
        BillData data = new BillData();
        data.PageTable.Rows.Add("P1", "教学楼");
        DataRow bill = data.BillTable.NewRow();
        bill["ID_GUID"] = "B1";
        bill["PAGE_ID"] = "P1";
        bill["CATEGORYID"] = 1;
        bill["CODE"] = "010101001";
        bill["NAME"] = "平整场地";
        bill["UNIT"] = "m2";
        bill["TENDERPROJECT"] = "一标段";
        bill["PRICE"] = 12.5;
        bill["FEERATE_POINT"] = 10;
        bill["MGMT_POINT"] = 5;
        bill["TAX_POINT"] = 3;
        data.BillTable.Rows.Add(bill);
        AddRcj(data, "rg", "综合工日", 2, 80, null, "1");
        AddRcj(data, "cl", "水泥", 0.3, 400, null, "");
        AddRcj(data, "jx", "挖掘机", 0.1, 900, null, "");
        AddRcj(data, "rgf", "人工费", 1, 160, 1.0, "");
        AddRcj(data, "clf", "材料费", 1, 120, 1.0, "");
        data.BillDe.Rows.Add("B1", "1-1", "人工平整", 15);
        data.CharacterTable.Rows.Add("JSFZR", "张工", "", "", 1);
        data.WorkInfoTable.Rows.Add("GZNR", "土方开挖", 1);
        data.AcceptChanges();

        bool ok = formBillProp.EditBillProp(bill);
        Console.WriteLine(ok ? "OK" : "Cancel");
        foreach (DataColumn column in data.BillTable.Columns)
            Console.WriteLine(column.ColumnName + " = " + bill[column]);
    }

    static void AddRcj(BillData data, string attrib, string name, double quantity, double basePrice, object rate, string formulaType)
    {
        DataRow row = data.BillRCJ.NewRow();
        row["BILL_ID"] = "B1";
        row["PRICE_ATTRIB"] = attrib;
        row["NAME"] = name;
        row["QUANTITY"] = quantity;
        row["BASEPRICE"] = basePrice;
        row["FEERATE"] = rate ?? DBNull.Value;
        row["FEE"] = rate == null ? quantity * basePrice : 0;
        row["FORMULATYPE"] = formulaType;
        row["FG_FEE"] = true;
        data.BillRCJ.Rows.Add(row);
    }
}
