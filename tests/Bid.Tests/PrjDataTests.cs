/*
 * Checks PrjData in two parts: a project's default rows, its round trip through XmlData and the ID
 * update, and how CollectBillRCJ merges material rows. Project adds one prjInfo row with a name, a
 * mode and three rate fields. DeRCJ and Rcj build the material table that CollectBillRCJ reads,
 * with string key columns and double amount columns.
 */
using System.Data;
using System.Linq;
using Bid.Common.Data;
using Xunit;

namespace Bid.Tests
{
    public class PrjDataTests
    {
        static PrjData Project()
        {
            var pd = new PrjData();
            DataRow row = pd.prjInfo.NewRow();
            row["PrjName"] = "教学楼";
            row["prjMode"] = "2";
            row[PrjData.PrjGLF_FIELD] = 3.5; row[PrjData.PrjLR_FIELD] = 7.0; row[PrjData.PrjSJ_FIELD] = 9.0;
            pd.prjInfo.Rows.Add(row);
            return pd;
        }

        [Fact]
        public void ProjectRoundTripsThroughXmlDataWithItsPendingChanges()
        {
            var pd = Project();
            pd.ZbfName = "招标.xml";
            pd.ZbFileDate = "2026-12-01";
            // PreparePrjData adds the five prjOther rows in this order.
            pd.PreparePrjData(pd.PrjID);
            Assert.Equal(new[] { PrjData.GLFName, PrjData.LRName, PrjData.GCPWFName, PrjData.SHBXFName, PrjData.HDGLFName },
                pd.prjOther.Rows.Cast<DataRow>().Select(r => (string)r["ManageNodeID"]));

            var copy = new PrjData();
            // Assigning XmlData loads the project into a new PrjData. The Added row state shows
            // that pending changes survive the trip.
            copy.XmlData = pd.XmlData;
            Assert.Equal(0, copy.PrjID);
            Assert.Equal("教学楼", copy.PrjName);
            Assert.Equal("2", copy.PrjMode);
            Assert.Equal("招标.xml", copy.ZbfName);
            Assert.Equal("2026-12-01", copy.ZbFileDate);
            Assert.Equal(5, copy.prjOther.Rows.Count);
            Assert.Equal(DataRowState.Added, copy.prjInfo.Rows[0].RowState);
            Assert.Equal(new object[] { 3.5, 7.0, 9.0 }, new[] { PrjData.PrjGLF_FIELD, PrjData.PrjLR_FIELD, PrjData.PrjSJ_FIELD }.Select(f => copy.prjInfo.Rows[0][f]));

            // Five rows or more stay as they are.
            copy.prjOther.Rows[0]["PrjOtherName"] = "kept";
            copy.PreparePrjData(copy.PrjID);
            Assert.Equal("kept", copy.prjOther.Rows[0]["PrjOtherName"]);

            // UpdatePrjID stamps the new ID on every prjOther row as well.
            copy.UpdatePrjID(42);
            Assert.Equal(42, copy.PrjID);
            Assert.All(copy.prjOther.Rows.Cast<DataRow>(), r => Assert.Equal(42, r["PrjID"]));

            // Text that doesn't parse is an error, not an empty project.
            Assert.ThrowsAny<System.Exception>(() => copy.XmlData = pd.XmlData.Substring(0, pd.XmlData.Length / 2));
        }

        static readonly string[] DeRCJColumns =
        {
            "DtxmID", "BillDataID", "Part", "BillRowCode", "MethodDeID", "PrjID", "BillCode", "PrjMethodID", "MethodRCJID",
            "MethodRCJCode", "MethodRCJName", "MethodRCJSpecName", "MethodRCJUnits", "MethodRCJFBType", "MethodRCJFBPerson",
            "MethodRCJSHAddr", "MethodRCJSHMode", "MethodRCJbMajor", "bZC", "Code", "AppNodeID", "GLJType", "Units",
        };

        static DataTable DeRCJ()
        {
            var t = new DataTable("DeRCJ");
            foreach (string c in DeRCJColumns) t.Columns.Add(c, typeof(string));
            // Amounts and prices are doubles, so Rcj stores numbers and the asserts compare
            // doubles.
            foreach (string c in new[] { "MethodDeAmount", "ZbrAmount", "MethodRCJAmount", "MethodRCJPrice", "MethodRCJZbrPrice", "MethodRCJTotal", "Price" })
                t.Columns.Add(c, typeof(double));
            return t;
        }

        // A material row of bill row rowCode; the second column set mirrors the first, as the grouping filter reads it.
        static void Rcj(DataTable t, string rowCode, string code, string name, double price, double deAmount, double zbrAmount, string part = "A")
        {
            DataRow r = t.NewRow();
            r["DtxmID"] = "1"; r["BillDataID"] = "7"; r["Part"] = part; r["BillRowCode"] = rowCode;
            r["MethodRCJCode"] = code; r["MethodRCJName"] = name; r["MethodRCJSpecName"] = "P.O"; r["MethodRCJUnits"] = "t";
            r["bZC"] = "cl";
            // For CaclValue rows, Code takes the name instead of the code.
            r["Code"] = code == "CaclValue" ? name : code; r["AppNodeID"] = name; r["GLJType"] = "P.O"; r["Units"] = "t";
            r["Price"] = price; r["MethodRCJPrice"] = price;
            r["MethodDeAmount"] = deAmount; r["ZbrAmount"] = zbrAmount;
            t.Rows.Add(r);
        }

        [Fact]
        public void CollectBillRCJMergesMaterialRowsOnePerMaterial()
        {
            // billDe gives each (Part, BillRowCode) pair an amount that scales the material rows.
            var billDe = new DataTable();
            billDe.Columns.Add("Part", typeof(string));
            billDe.Columns.Add("BillRowCode", typeof(string));
            billDe.Columns.Add("Amount", typeof(double));
            billDe.Rows.Add("A", "r1", 10.0);
            billDe.Rows.Add("A", "r2", 2.0);
            billDe.Rows.Add("B", "r1", 1000.0);

            var deRcj = DeRCJ();
            // 0.1 + 0.2 is not exactly 0.3 as a double. The total is checked against 16 times this
            // same value, to 9 places.
            double price = 0.1 + 0.2;
            Rcj(deRcj, "r1", "C01", "水泥", price, 0.5, 2);   // 0.5 * 2 * 10 = 10
            Rcj(deRcj, "r2", "C01", "水泥", price, 0, 3);     // a zero de amount counts as 1: 3 * 2 = 6
            Rcj(deRcj, "r1", "C01", "水泥", 12.5, 1, 1);      // another price, its own row: 10
            Rcj(deRcj, "r1", "CaclValue", "SUM1", 99, 1, 0.3); // 3
            Rcj(deRcj, "r2", "CaclValue", "SUM1", 99, 1, 2.5); // 5
            Rcj(deRcj, "r1", "C02", "砂", 1, 1, 1, "B");     // another key: left out

            // "1" and "7" match DtxmID and BillDataID, and "Part"/"A" selects part A. The part B
            // row is left out even though billDe has B r1 at 1000.
            DataTable result = PrjData.CollectBillRCJ("1", "7", "Part", "A", billDe, new DataTable(), deRcj);

            // The three rows are the merged cement at 0.1 + 0.2, the cement at 12.5, and the
            // CaclValue row.
            Assert.Equal(3, result.Rows.Count);
            Assert.True(result.Columns.Contains("GLJ"));
            DataRow cement = result.Rows[0];
            // 10 from r1 plus 6 from r2 gives 16.
            Assert.Equal(16.0, (double)cement["MethodRCJAmount"], 9);
            Assert.Equal(16 * price, (double)cement["MethodRCJTotal"], 9);
            // The bZC code "cl" comes out as its text label.
            Assert.Equal("材料", cement["bZC"]);
            Assert.Equal(10.0, (double)result.Rows[1]["MethodRCJAmount"], 9);
            Assert.Equal(125.0, (double)result.Rows[1]["MethodRCJTotal"], 9);
            // CaclValue rows keep the largest amount at price 1.
            DataRow calc = result.Rows[2];
            // The larger of 3 and 5 is kept, not their sum of 8.
            Assert.Equal(5.0, (double)calc["MethodRCJAmount"], 9);
            Assert.Equal(1.0, calc["MethodRCJPrice"]);
            Assert.Equal(5.0, (double)calc["MethodRCJTotal"], 9);
            // The scaled amounts are written back into the caller's rows.
            Assert.Equal(10.0, (double)deRcj.Rows[0]["MethodRCJAmount"], 9);
            // Row 5, the part B row, is left untouched.
            Assert.Equal(System.DBNull.Value, deRcj.Rows[5]["MethodRCJAmount"]);
        }
    }
}
