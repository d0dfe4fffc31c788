/*
 * Shows the fee table of the project node picked in a left-hand TreeView as a read-only hierarchy
 * in a DevExpress TreeList. InitUI_GF must be called first: it builds the DataTable schema, keeps
 * the project XmlDocument, binds the grid and selects the first tree node. Each selection of a
 * tagged node runs BuildData. BuildData asks BidderFileOpr.GetChildNode for the XML of the
 * selected single or unit node, then CreateNodes walks each Fees element recursively, one row per
 * level, linking rows through the parent column. UI_Clear empties the rows and keeps the binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Bid.Bidder.Data;
using Bid.Bidder.FileHelper;
using Bid.Bidder.UC;
using Bid.Common;
using Bid.Common.Helper;

namespace Bid.Bidder.UC
{
    /// <summary>
    /// 预算书-编制
    /// </summary>
    public class UC_Fees : UC_Base
    {

        #region 成员变量
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView tv_node;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn col_id;
        private DevExpress.XtraTreeList.Columns.TreeListColumn col_name;
        private DevExpress.XtraTreeList.Columns.TreeListColumn col_calcbase;
        private DevExpress.XtraTreeList.Columns.TreeListColumn col_code;
        private DevExpress.XtraTreeList.Columns.TreeListColumn col_rate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn col_fee;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        //Xml加载方式
        XmlDocument m_gf_Xml;
        /// <summary>
        /// Rows bound to treeList1. Its columns are created in InitUI_GF, and the parent column
        /// feeds the grid's ParentFieldName so that rows nest.
        /// </summary>
        DataTable m_gf_dataSource = new DataTable();
        /// <summary>
        /// Stays false until InitUI_GF runs. BuildData returns early while it is false, so
        /// selections made before initialisation leave the grid untouched.
        /// </summary>
        bool m_gf_HasLoad = false;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tree is docked left at 215 pixels, then the splitter, and the
        /// TreeList fills the rest. The two placeholder tree nodes carry no Tag, so selecting them
        /// builds nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("节点0");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("节点1");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Fees));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.tv_node = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.col_id = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.col_code = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.col_name = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.col_calcbase = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.col_rate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.col_fee = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // tv_node
            // 
            this.tv_node.Dock = System.Windows.Forms.DockStyle.Left;
            this.tv_node.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tv_node.HideSelection = false;
            this.tv_node.ImageIndex = 0;
            this.tv_node.ImageList = this.imageList1;
            this.tv_node.Location = new System.Drawing.Point(0, 0);
            this.tv_node.Name = "tv_node";
            treeNode1.Name = "Node0";
            treeNode1.Text = "节点0";
            treeNode2.Name = "Node1";
            treeNode2.Text = "节点1";
            this.tv_node.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            this.tv_node.SelectedImageIndex = 0;
            this.tv_node.Size = new System.Drawing.Size(215, 614);
            this.tv_node.TabIndex = 2;
            this.tv_node.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tv_node_DrawNode);
            this.tv_node.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_node_BeforeSelect);
            this.tv_node.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_node_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder.ico");
            this.imageList1.Images.SetKeyName(1, "file.ico");
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(215, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(5, 614);
            this.splitterControl1.TabIndex = 4;
            this.splitterControl1.TabStop = false;
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.col_id,
            this.col_code,
            this.col_name,
            this.col_calcbase,
            this.col_rate,
            this.col_fee});
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(220, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.ParentFieldName = "parent";
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1});
            this.treeList1.Size = new System.Drawing.Size(580, 614);
            this.treeList1.TabIndex = 5;
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeList1_ShowingEditor);
            // 
            // col_id
            // 
            this.col_id.AppearanceHeader.Options.UseTextOptions = true;
            this.col_id.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col_id.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.col_id.Caption = "序号";
            this.col_id.FieldName = "ID";
            this.col_id.Name = "col_id";
            this.col_id.OptionsColumn.AllowSort = false;
            this.col_id.Visible = true;
            this.col_id.VisibleIndex = 0;
            this.col_id.Width = 52;
            // 
            // col_code
            // 
            this.col_code.AppearanceHeader.Options.UseTextOptions = true;
            this.col_code.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col_code.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.col_code.Caption = "费用代号";
            this.col_code.FieldName = "gf_code";
            this.col_code.Name = "col_code";
            this.col_code.OptionsColumn.AllowSort = false;
            this.col_code.Visible = true;
            this.col_code.VisibleIndex = 1;
            this.col_code.Width = 61;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // col_name
            // 
            this.col_name.AppearanceHeader.Options.UseTextOptions = true;
            this.col_name.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col_name.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.col_name.Caption = "费用名称";
            this.col_name.FieldName = "gf_name";
            this.col_name.Name = "col_name";
            this.col_name.OptionsColumn.AllowSort = false;
            this.col_name.Visible = true;
            this.col_name.VisibleIndex = 2;
            this.col_name.Width = 140;
            // 
            // col_calcbase
            // 
            this.col_calcbase.AppearanceHeader.Options.UseTextOptions = true;
            this.col_calcbase.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col_calcbase.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.col_calcbase.Caption = "计算基础";
            this.col_calcbase.FieldName = "gf_calcbase";
            this.col_calcbase.Name = "col_calcbase";
            this.col_calcbase.OptionsColumn.AllowSort = false;
            this.col_calcbase.Visible = true;
            this.col_calcbase.VisibleIndex = 3;
            this.col_calcbase.Width = 184;
            // 
            // col_rate
            // 
            this.col_rate.AppearanceHeader.Options.UseTextOptions = true;
            this.col_rate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col_rate.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.col_rate.Caption = "费率(%)";
            this.col_rate.ColumnEdit = this.repositoryItemSpinEdit1;
            this.col_rate.FieldName = "gf_rate";
            this.col_rate.Name = "col_rate";
            this.col_rate.OptionsColumn.AllowSort = false;
            this.col_rate.Visible = true;
            this.col_rate.VisibleIndex = 4;
            this.col_rate.Width = 61;
            // 
            // col_fee
            // 
            this.col_fee.AppearanceHeader.Options.UseTextOptions = true;
            this.col_fee.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col_fee.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.col_fee.Caption = "金额";
            this.col_fee.FieldName = "gf_fee";
            this.col_fee.Name = "col_fee";
            this.col_fee.OptionsColumn.AllowSort = false;
            this.col_fee.Visible = true;
            this.col_fee.VisibleIndex = 5;
            this.col_fee.Width = 64;
            // 
            // UC_Fees
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.tv_node);
            this.Name = "UC_Fees";
            this.Size = new System.Drawing.Size(800, 614);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            this.ResumeLayout(false);
        }

        #region 属性、构造函数
        /// <summary>
        /// Returns the control's own tree, so callers can fill it with nodes whose Tag is a
        /// BidderPrjDataNode, which the code properties and BuildData read.
        /// </summary>
        public TreeView NodeTree
        {
            get { return this.tv_node; }
        }

        #endregion

        public UC_Fees()
        {
            // The table exists from construction, so UI_Clear can run before InitUI_GF, although
            // the table has no columns until then.
            m_gf_dataSource = new DataTable();
            InitializeComponent();
        }

        #region UI初始化

        /// <summary>
        /// 初始化Grid
        /// </summary>
        public void InitUI_GF(XmlDocument pdxml)
        {
            // A fresh table on each call, so calling InitUI_GF again drops the earlier rows and
            // the grid is rebound to the new table below. ID is the only typed column; every other
            // value is kept as text.
            m_gf_dataSource = new DataTable();
            m_gf_dataSource.Columns.Add(new DataColumn("ID", System.Type.GetType("System.Int32")));
            m_gf_dataSource.Columns.Add(new DataColumn("gf_code", System.Type.GetType("System.String")));
            m_gf_dataSource.Columns.Add(new DataColumn("gf_name", System.Type.GetType("System.String")));
            m_gf_dataSource.Columns.Add(new DataColumn("gf_fee", System.Type.GetType("System.String")));
            m_gf_dataSource.Columns.Add(new DataColumn("gf_calcbase", System.Type.GetType("System.String")));
            m_gf_dataSource.Columns.Add(new DataColumn("gf_rate", System.Type.GetType("System.String")));
            m_gf_dataSource.Columns.Add(new DataColumn("gf_amount", System.Type.GetType("System.String")));
            m_gf_dataSource.Columns.Add(new DataColumn("parent", System.Type.GetType("System.String")));
            // Set before the tree selection below, because selecting a node raises AfterSelect,
            // and BuildData does nothing while this flag is false; so is the new document, which
            // BuildData reads.
            m_gf_HasLoad = true;
            m_gf_Xml = pdxml;
            // Clearing DataMember makes the grid bind to the table itself.
            this.treeList1.DataMember = "";
            this.treeList1.DataSource = m_gf_dataSource;
            //默认选择取费类别节点
            this.tv_node.Nodes[0].Expand();
            // Setting SelectedNode raises BeforeSelect. If node 0 has children, the selection
            // moves down to a leaf, and AfterSelect then calls BuildData for that leaf.
            this.tv_node.SelectedNode = tv_node.Nodes[0];
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public void UI_Clear()
        {
            ConvertType.prepareNode(this.tv_node.Nodes, 0);
            // Clear removes rows but keeps the columns and the grid binding.
            m_gf_dataSource.Clear();
        }
        #endregion

        #region 事件处理
        private void tv_node_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null) { return; }
            // Nodes with no Tag, such as the designer placeholders, are skipped, because the code
            // properties cast the Tag.
            if (e.Node.Tag == null) { return; }
            BuildData();
            // Rebuilt rows start collapsed, so the whole fee hierarchy is expanded after each
            // load.
            this.treeList1.ExpandAll();
        }
        private bool IsEditEnable(DevExpress.XtraTreeList.Nodes.TreeListNode curNode, string fieldCode, string uncode)
        {
            bool bRet = false;
            string code = fieldCode;
            // Every branch below sets true, so the result is true for any field and any node.
            bool bHaveChildNodes = curNode.Nodes.Count > 0;
            switch (code)
            {
                case "gf_code":
                    if (bHaveChildNodes)
                    {
                        bRet = true;
                    }
                    else
                    {
                        bRet = true;
                    }
                    break;
                case "gf_name":
                    if (bHaveChildNodes)
                    {
                        bRet = true;
                    }
                    else
                    {
                        bRet = true;
                    }
                    break;
                default:
                    bRet = true;
                    break;
            }
            return bRet;
        }
        private void tv_node_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // A parent node is never selected itself. It is expanded, its selection is cancelled,
            // and its first child is selected instead. That raises BeforeSelect again, so the
            // selection descends until a node without children is reached.
            if (e.Node.Nodes.Count > 0)
            {
                e.Node.Expand();    //点击前自动Expand
                e.Cancel = true;
                tv_node.SelectedNode = e.Node.Nodes[0];
            }
        }

        /// <summary>
        /// First lookup key for GetChildNode. A single node gives its own Code, a unit node gives
        /// its ParentCode, and any other node type or no selection gives an empty string. The
        /// selected node must carry a BidderPrjDataNode Tag for the cast.
        /// </summary>
        string SelectedAttentionCode
        {
            get
            {
                if (this.tv_node.SelectedNode != null)
                {
                    if (((BidderPrjDataNode)this.tv_node.SelectedNode.Tag).NodeType == BidderPrjDataType.SingleNode)
                    {
                        return ((BidderPrjDataNode)this.tv_node.SelectedNode.Tag).Code;
                    }
                    else if (((BidderPrjDataNode)this.tv_node.SelectedNode.Tag).NodeType == BidderPrjDataType.UnitNode)
                    {
                        return ((BidderPrjDataNode)this.tv_node.SelectedNode.Tag).ParentCode;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Not empty only for a unit node. With a single node selected, GetChildNode receives that
        /// node's code and an empty unit code.
        /// </summary>
        string UnitCode
        {
            get
            {
                if (this.tv_node.SelectedNode != null)
                {
                    if (((BidderPrjDataNode)this.tv_node.SelectedNode.Tag).NodeType == BidderPrjDataType.UnitNode)
                    {
                        return ((BidderPrjDataNode)this.tv_node.SelectedNode.Tag).Code;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
        }
        #region 数据生成与保存
        /// <summary>
        /// 根据修改的Xml生成界面
        /// </summary>
        protected override void BuildData()
        {
            if (!m_gf_HasLoad) { return; }
            // Rows are cleared before the null check, so an empty selection leaves an empty grid.
            m_gf_dataSource.Clear();
            if (this.tv_node.SelectedNode != null)
            {
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, the parser does not fetch external DTDs or entities referenced
                // by the fragment.
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(BidderFileOpr.GetChildNode(m_gf_Xml, this.SelectedAttentionCode, this.UnitCode, "", Bid.Common.Helper.EnumClass.TVDataType.GF));
                XmlElement root = xmldoc.DocumentElement;
                XmlNodeList mlist = root.ChildNodes;
                // Only Fees children of the root are read. Each Fees element starts its own row
                // tree with an empty parent, which places it at the top level. Every child of the
                // root must be an element for the foreach cast.
                foreach (XmlElement child in mlist)
                {
                    if (child.Name == "Fees")
                    {
                        this.CreateNodes(child.ChildNodes, "");
                    }
                }
            }
        }

        /// <summary>
        /// 遍历Xml树
        /// </summary>
        /// <param name="nodelist"></param>
        /// <param name="rootCode"></param>
        private void CreateNodes(XmlNodeList nodelist, string rootCode)
        {
            string parentCode = "";
            string text = "";
            // One row per call. The fields of this level fill dr, and each XL child recurses
            // before dr is added, so child rows enter the table ahead of their parent. Example:
            // Fees with id 1 and an XL holding id 2 adds row 2 with parent "1", then row 1 with
            // parent "".
            DataRow dr = m_gf_dataSource.NewRow();
            foreach (XmlElement element in nodelist)
            {
                text = element.InnerText;
                if (element.Name == "id")
                { dr["ID"] = text; parentCode = text; }
                if (element.Name == "code")
                { dr["gf_code"] = text; }
                if (element.Name == "codename")
                { dr["gf_name"] = text; }
                if (element.Name == "fee")
                { dr["gf_fee"] = text; }
                if (element.Name == "calcbase")
                { dr["gf_calcbase"] = text; }
                if (element.Name == "rate")
                { dr["gf_rate"] = text; }
                if (element.Name == "XL")
                { this.CreateNodes(element.ChildNodes, parentCode); }
            }
            // Empty for a Fees level and the enclosing level's id for an XL level.
            dr["parent"] = rootCode;
            m_gf_dataSource.Rows.Add(dr);
        }
        #endregion
        #region treeList
        private void treeList1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling every editor keeps the grid read-only, including the spin editor on the
            // rate column.
            e.Cancel = true;
        }
        private void treeList1_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            // Only selected rows are recoloured; other cells keep their default appearance.
            if (e.Node.Selected)
            {
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 153, 204);
                e.Appearance.ForeColor = Color.White;
            }
        }

        #endregion

        private void tv_node_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Color fgColor, bgColor;
            // Selected takes priority over hot-tracking, which takes priority over the control's
            // own colours.
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                fgColor = Color.White; bgColor = Color.FromArgb(0x33, 0x99, 0xff);
            }
            else if ((e.State & TreeNodeStates.Hot) != 0)
            {
                fgColor = Color.Lime; bgColor = Color.Gray;
            }
            else
            {
                fgColor = tv_node.ForeColor; bgColor = tv_node.BackColor;
            }
            // Fills from the node's left edge to the full control width, so the highlight spans
            // the whole row.
            using (SolidBrush bgBrush = new SolidBrush(bgColor), fgBrush = new SolidBrush(fgColor))
            {
                e.Graphics.FillRectangle(
                    bgBrush,
                    new Rectangle(e.Bounds.Location,
                        new Size(tv_node.Width - e.Bounds.X, e.Bounds.Height))
                );
                e.Graphics.DrawString(e.Node.Text,
                    tv_node.Font, fgBrush, e.Bounds.X, e.Bounds.Y + 3);
            }
        }
        #endregion



    }
}
