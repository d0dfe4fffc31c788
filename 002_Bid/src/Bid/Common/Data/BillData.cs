/*
 * Builds the bid data schema in code: six tables whose listed columns are text, with double
 * columns defaulting to 0.0 and bool flags to false, joined by five named relations from project
 * to bill and from bill to its fee split, quota, characteristic and work info rows.
 * GetBillDescription walks two of these relations, so it needs a bill row held in a BillData.
 */
using System;
using System.Data;
using System.Text;

namespace Bid.Common.Data
{
    /// <summary>
    /// 单据数据: projects (PageTable), their bills (BillTable), each bill's fee split rows
    /// (BillRCJ, BillDe), characteristics (CharacterTable) and work info (WorkInfoTable). A working
    /// copy is a BillData too, so whole-row copies through ItemArray line up.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Code")]
    [Serializable]
    public class BillData : DataSet
    {
        /// <summary>
        /// Every table is made before the relations, because each relation is built from their
        /// columns.
        /// </summary>
        public BillData()
        {
            DataSetName = "BillData";
            DataTable page = Table("PAGE", "ID_GUID", "NAME");
            DataTable bill = Table("BILL", "ID_GUID", "PAGE_ID", "CODE", "NAME", "UNIT", "TENDERPROJECT", "BasicCusOutlays", "DESCRIPTION", "FX_WAY");
            bill.Columns.Add("CATEGORYID", typeof(int));
            Doubles(bill, "PRICE", "FEERATE_POINT", "MGMT_POINT", "TAX_POINT", "INDIRECTCOST_POINT", "LABORCOST", "MATCOST", "MACHINECOST", "ADJUSTPRICE", "UPLOAD");
            bill.Columns.Add("NEED_FX", typeof(bool)).DefaultValue = false;
            DataTable rcj = Table("BILLRCJ", "BILL_ID", "PRICE_ATTRIB", "NAME", "UNIT", "FORMULATYPE");
            Doubles(rcj, "QUANTITY", "BASEPRICE", "FEERATE", "FEE");
            // A fee line carries a rate; any other row's rate stays empty, so the fee split grids' filters leave it out.
            rcj.Columns["FEERATE"].DefaultValue = DBNull.Value;
            // Each flag defaults to false, so a row added without them reads false rather than
            // DBNull.
            foreach (string name in new[] { "FG_FEE", "TEMP_ADD", "TEMP_MODI", "IS_DELETED" })
                rcj.Columns.Add(name, typeof(bool)).DefaultValue = false;
            DataTable de = Table("BILLDE", "BILL_ID", "CODE", "NAME");
            Doubles(de, "FEE");
            DataTable character = Table("CHARACTER", "CHARACTERID", "CHARACTERNAME", "CONDITIONGROUPCODE", "CONDITIONCODE");
            character.Columns.Add("CATEGORYID", typeof(int));
            DataTable work = Table("WORKINFO", "CHARACTERID", "TYPE");
            work.Columns.Add("CATEGORYID", typeof(int));

            // Relations.Add also puts a unique constraint on each parent column and a foreign key
            // on each child column, so bill ID_GUID and CATEGORYID values must be unique and a
            // child key must match a parent or be null.
            Relations.Add("B_B_PROJ", page.Columns["ID_GUID"], bill.Columns["PAGE_ID"]);
            Relations.Add("B_BB_RCJ", bill.Columns["ID_GUID"], rcj.Columns["BILL_ID"]);
            Relations.Add("B_BB_DE", bill.Columns["ID_GUID"], de.Columns["BILL_ID"]);
            Relations.Add("WHERE", bill.Columns["CATEGORYID"], character.Columns["CATEGORYID"]);
            Relations.Add("INCLUDINGWORKINTERIOR", bill.Columns["CATEGORYID"], work.Columns["CATEGORYID"]);
        }

        /// <summary>
        /// Deserialization rebuilds the tables and relations from info, so the schema code above
        /// does not run here.
        /// </summary>
        public BillData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Adds the table to this set with each named column typed string and returns it so the
        /// caller can add typed columns; a table name already in use throws.
        /// </summary>
        DataTable Table(string name, params string[] textColumns)
        {
            DataTable table = Tables.Add(name);
            foreach (string column in textColumns)
                table.Columns.Add(column, typeof(string));
            return table;
        }

        /// <summary>
        /// A row added without these values holds 0.0 rather than DBNull.
        /// </summary>
        static void Doubles(DataTable table, params string[] names)
        {
            foreach (string name in names)
                table.Columns.Add(name, typeof(double)).DefaultValue = 0.0;
        }

        public DataTable PageTable { get { return Tables["PAGE"]; } }
        public DataTable BillTable { get { return Tables["BILL"]; } }
        public DataTable BillRCJ { get { return Tables["BILLRCJ"]; } }
        public DataTable BillDe { get { return Tables["BILLDE"]; } }
        public DataTable CharacterTable { get { return Tables["CHARACTER"]; } }
        public DataTable WorkInfoTable { get { return Tables["WORKINFO"]; } }

        /// <summary>
        /// 单据描述: the bill's name, then a line for each characteristic and each work info.
        /// </summary>
        public static string GetBillDescription(DataRow bill)
        {
            // Example: NAME "Pipe" with one characteristic C1/DN50 and one work info W1/Lay gives
            // "Pipe\r\nC1：DN50\r\nW1：Lay"; characteristics always come before work info.
            StringBuilder sb = new StringBuilder(bill["NAME"].ToString());
            foreach (DataRow row in bill.GetChildRows("WHERE"))
                sb.Append("\r\n" + row["CHARACTERID"] + "：" + row["CHARACTERNAME"]);
            foreach (DataRow row in bill.GetChildRows("INCLUDINGWORKINTERIOR"))
                sb.Append("\r\n" + row["CHARACTERID"] + "：" + row["TYPE"]);
            return sb.ToString();
        }
    }
}
