// Stand-in for the DevExpress tree list the project uses (see README.md): a TreeView that shows the
// rows of its DataSource as a tree, each row under the row whose key field (ID) equals its
// ParentFieldName value, and each node's text the values of the visible columns in order. Its
// cells are not edited, so ShowingEditor is never raised.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeList : TreeView, ISupportInitialize
    {
        readonly List<TreeListColumn> columns = new List<TreeListColumn>();
        readonly List<XtraEditors.Repository.RepositoryItem> repositoryItems = new List<XtraEditors.Repository.RepositoryItem>();
        object dataSource;
        IBindingList list;

        public TreeList()
        {
            KeyFieldName = "ID";
            DrawMode = TreeViewDrawMode.OwnerDrawText;
        }

        public List<TreeListColumn> Columns { get { return columns; } }
        public List<XtraEditors.Repository.RepositoryItem> RepositoryItems { get { return repositoryItems; } }
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public string DataMember { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (list != null) list.ListChanged -= OnListChanged;
                dataSource = value;
                IListSource source = value as IListSource;
                list = (source != null ? source.GetList() : value) as IBindingList;
                if (list != null) list.ListChanged += OnListChanged;
                Build();
            }
        }

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CancelEventHandler ShowingEditor;

        public void BeginInit() { }
        public void EndInit() { }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            Build();
        }

        void Build()
        {
            BeginUpdate();
            Nodes.Clear();
            if (list != null)
            {
                TreeListColumn[] shown = columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToArray();
                var rows = list.Cast<DataRowView>().Select(v => v.Row).ToArray();
                var nodes = new Dictionary<string, TreeListNode>();
                foreach (DataRow row in rows)
                    nodes[row[KeyFieldName].ToString()] = new TreeListNode(string.Join("    ", shown.Select(c => row[c.FieldName].ToString())));
                foreach (DataRow row in rows)
                {
                    TreeListNode parent;
                    TreeNodeCollection owner = nodes.TryGetValue(row[ParentFieldName].ToString(), out parent) ? parent.Nodes : Nodes;
                    owner.Add(nodes[row[KeyFieldName].ToString()]);
                }
            }
            EndUpdate();
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            var args = new CustomDrawNodeCellEventArgs((TreeListNode)e.Node);
            args.Appearance.BackColor = BackColor;
            args.Appearance.ForeColor = ForeColor;
            if (CustomDrawNodeCell != null) CustomDrawNodeCell(this, args);
            using (Brush back = new SolidBrush(args.Appearance.BackColor))
                e.Graphics.FillRectangle(back, e.Bounds);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, Font, e.Bounds, args.Appearance.ForeColor, TextFormatFlags.VerticalCenter);
        }
    }

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        readonly Utils.AppearanceObject appearance = new Utils.AppearanceObject();

        public CustomDrawNodeCellEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
        public Utils.AppearanceObject Appearance { get { return appearance; } }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
        public TreeListNode(string text) : base(text) { }

        public bool Selected { get { return IsSelected; } }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class OptionsColumn
    {
        public bool AllowSort { get; set; }
    }

    public class TreeListColumn
    {
        readonly Utils.AppearanceObject appearanceHeader = new Utils.AppearanceObject();
        readonly OptionsColumn optionsColumn = new OptionsColumn();

        public Utils.AppearanceObject AppearanceHeader { get { return appearanceHeader; } }
        public OptionsColumn OptionsColumn { get { return optionsColumn; } }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
    }
}
