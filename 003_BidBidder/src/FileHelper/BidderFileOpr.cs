using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Bid.Common.Data;
using Bid.Common.Helper;

namespace Bid.Bidder.FileHelper
{
    /// <summary>
    /// The bidder's file work: splitting a checked answer file into its preview, cleaning files
    /// for the version check, and finding a node's data in the preview document.
    /// </summary>
    public static class BidderFileOpr
    {
        /// <summary>
        /// Where FileSplit writes the preview.
        /// </summary>
        public static string dstPath = Application.StartupPath + @"\preview";

        /// <summary>
        /// Where FileClean writes its files; a file name is appended to it.
        /// </summary>
        public static string dstPathTemp = Application.StartupPath + @"\temp\";

        /// <summary>
        /// Splits an answer file into the preview in dst: its project, single and unit projects
        /// as a PrjData DiffGram (fsgOujfIa.xml), and its project element, which holds every
        /// node's Fees, as the document the fee view reads (DHaS5Lfoh.xml).
        /// </summary>
        public static void FileSplit(string src, string dst)
        {
            Directory.CreateDirectory(dst);
            XmlDocument answer = new XmlDocument();
            answer.XmlResolver = null;
            answer.Load(src);
            XmlElement project = answer.DocumentElement["project"];
            PrjData pd = new PrjData();
            DataRow prj = pd.prjInfo.NewRow();
            prj["PrjCode"] = project["prjCode"].InnerText;
            prj["PrjName"] = project["prjName"].InnerText;
            pd.prjInfo.Rows.Add(prj);
            foreach (XmlElement single in project.GetElementsByTagName("single"))
            {
                DataRow dtxm = pd.Dtxm.NewRow();
                dtxm["PrjID"] = pd.PrjID;
                dtxm["IdxCode"] = single["code"].InnerText;
                dtxm["DtxmName"] = single["name"].InnerText;
                pd.Dtxm.Rows.Add(dtxm);
                foreach (XmlElement unit in single.GetElementsByTagName("unitPrj"))
                {
                    DataRow bill = pd.prjBillData.NewRow();
                    bill["PrjID"] = pd.PrjID;
                    bill["DtxmID"] = dtxm["DtxmID"];
                    bill["BillDataCode"] = unit["code"].InnerText;
                    bill["BillDataName"] = unit["name"].InnerText;
                    pd.prjBillData.Rows.Add(bill);
                }
            }
            File.WriteAllText(dst + "\\fsgOujfIa.xml", pd.XmlData, Encoding.UTF8);
            XmlDocument fees = new XmlDocument();
            fees.AppendChild(fees.ImportNode(project, true));
            fees.Save(dst + "\\DHaS5Lfoh.xml");
        }

        /// <summary>
        /// Writes the element outline of src, one element name a line indented by its depth, to
        /// dstPathTemp + name, so that two files' versions compare line by line.
        /// </summary>
        public static void FileClean(string src, string name)
        {
            Directory.CreateDirectory(dstPathTemp);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.XmlResolver = null;
            settings.DtdProcessing = DtdProcessing.Prohibit;
            using (XmlReader reader = XmlReader.Create(src, settings))
            using (StreamWriter writer = new StreamWriter(dstPathTemp + name, false, Encoding.UTF8))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                        writer.WriteLine(new string(' ', reader.Depth) + reader.LocalName);
                }
            }
        }

        /// <summary>
        /// The node of the preview document named by its codes, level by level (a single project,
        /// then a unit project, then a child below it; an empty code stops the descent), as XML.
        /// Every node carries its data of each kind (GF: its Fees) as children.
        /// </summary>
        public static string GetChildNode(XmlDocument doc, string singleCode, string unitCode, string childCode, EnumClass.TVDataType type)
        {
            XmlElement node = doc.DocumentElement;
            foreach (string code in new[] { singleCode, unitCode, childCode }.TakeWhile(c => c != ""))
            {
                node = node.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.Name != "Fees" && e["code"] != null && e["code"].InnerText == code);
                if (node == null) return "<node/>";
            }
            return node.OuterXml;
        }
    }
}
