using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Bid.Bidder.Data;
using Bid.Bidder.GUI;
using Bid.Bidder.UC;
using Bid.Common.Data;

namespace Bid.Bidder
{
    public static class Program
    {
        /// <summary>
        /// Checks a file in frmBillFileCheck, shows the check's messages and, where the check gave
        /// a document, the project's fees. A dialog closed by its close box gave none.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            StringBuilder sbCheckInfo = new StringBuilder();
            frmBillFileCheck.BillFileCheck(sbCheckInfo);
            if (sbCheckInfo.Length > 0)
            {
                MessageBox.Show(sbCheckInfo.ToString());
            }
            if (frmBillFileCheck.doc == null || frmBillFileCheck.doc.DocumentElement == null)
            {
                return;
            }
            UC_Fees fees = new UC_Fees();
            fees.Dock = DockStyle.Fill;
            FillNodeTree(fees.NodeTree, frmBillFileCheck.projectData);
            Form form = new Form();
            form.Text = frmBillFileCheck.projectData.PrjName;
            form.ClientSize = fees.Size;
            form.Controls.Add(fees);
            fees.InitUI_GF(frmBillFileCheck.doc);
            Application.Run(form);
        }

        /// <summary>
        /// Lists the project's single projects (Dtxm) with their unit projects (PrjBill) under them.
        /// </summary>
        public static void FillNodeTree(TreeView tree, PrjData projectData)
        {
            tree.Nodes.Clear();
            foreach (DataRow single in projectData.Dtxm.Rows)
            {
                TreeNode node = tree.Nodes.Add(single["DtxmName"].ToString());
                node.Tag = new BidderPrjDataNode { NodeType = BidderPrjDataType.SingleNode, Code = single["IdxCode"].ToString() };
                foreach (DataRow unit in projectData.prjBillData.Select("DtxmID=" + single["DtxmID"]))
                {
                    TreeNode child = node.Nodes.Add(unit["BillDataName"].ToString());
                    child.Tag = new BidderPrjDataNode { NodeType = BidderPrjDataType.UnitNode, Code = unit["BillDataCode"].ToString(), ParentCode = single["IdxCode"].ToString() };
                }
            }
        }
    }
}
