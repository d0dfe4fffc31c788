// Stand-ins for the DevExpress controls the project uses (see README.md): thin Windows Forms
// controls with only the members the project calls. A grid is a DataGridView that shows and edits
// the data bound to it; its view answers for the rows on screen.
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button { }

    public class TextEdit : TextBox
    {
        readonly Repository.RepositoryItemTextEdit properties = new Repository.RepositoryItemTextEdit();

        public object EditValue
        {
            get { return Text; }
            set { Text = value == null ? "" : value.ToString(); }
        }

        public Repository.RepositoryItemTextEdit Properties
        {
            get { return properties; }
        }
    }

    public class LabelControl : Label { }

    public class SplitterControl : Splitter { }

    public enum ImageLocation
    {
        MiddleCenter
    }

    public class CheckEdit : CheckBox { }

    public class PanelControl : Panel { }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
        readonly System.Collections.Generic.List<Controls.EditorButton> buttons = new System.Collections.Generic.List<Controls.EditorButton>();

        public System.Collections.Generic.List<Controls.EditorButton> Buttons
        {
            get { return buttons; }
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemMemoExEdit : RepositoryItem { }

    public class RepositoryItemCheckEdit : RepositoryItem { }

    public class RepositoryItemComboBox : RepositoryItem { }

    public class PersistentRepository : System.ComponentModel.Component { }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    /// <summary>
    /// A button of an editor, as the designer describes it.
    /// </summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, System.Drawing.Image image, Utils.KeyShortcut shortcut,
            Utils.SerializableAppearanceObject appearance, string toolTip, object tag, object superTip, bool enableImageTransparency)
        {
        }
    }
}

namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Center
    }

    public enum WordWrap
    {
        Wrap
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>
    /// The colours and text options of a part of a control.
    /// </summary>
    public class AppearanceObject
    {
        readonly AppearanceOptions options = new AppearanceOptions();
        readonly TextOptions textOptions = new TextOptions();

        public AppearanceOptions Options { get { return options; } }
        public TextOptions TextOptions { get { return textOptions; } }
        public System.Drawing.Color BackColor { get; set; }
        public System.Drawing.Color ForeColor { get; set; }
    }

    public class SerializableAppearanceObject : AppearanceObject { }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        Views.Grid.GridView view;

        public GridControl()
        {
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // No new-item row, as in a DevExpress grid by default: rows are added through the
            // project's own buttons. Mono's grid would also hold an empty list's new row open and
            // miss the rows added to it after.
            AllowUserToAddRows = false;
        }

        public Views.Base.BaseView DefaultView
        {
            get { return view ?? (view = new Views.Grid.GridView(this)); }
        }

        /// <summary>
        /// The form's binding context, whose managers the project reads as currency managers.
        /// </summary>
        public new GridBindingContext BindingContext
        {
            get { return new GridBindingContext(base.BindingContext); }
        }
    }

    public class GridBindingContext
    {
        readonly BindingContext context;

        public GridBindingContext(BindingContext context)
        {
            this.context = context;
        }

        public CurrencyManager this[object dataSource, string dataMember]
        {
            get { return (CurrencyManager)context[dataSource, dataMember]; }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : System.ComponentModel.Component { }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : System.ComponentModel.Component { }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// A row handle is the index of a row on screen.
    /// </summary>
    public class GridView : Base.BaseView
    {
        readonly GridControl grid;

        public GridView(GridControl grid)
        {
            this.grid = grid;
        }

        /// <summary>
        /// The handles of the selected rows in ascending order, or null when none is selected.
        /// </summary>
        public int[] GetSelectedRows()
        {
            int[] rows = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
            return rows.Length == 0 ? null : rows;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= grid.Rows.Count) return null;
            DataRowView view = grid.Rows[rowHandle].DataBoundItem as DataRowView;
            return view == null ? null : view.Row;
        }

        public int FocusedRowHandle
        {
            get { return grid.CurrentCell == null ? -1 : grid.CurrentCell.RowIndex; }
        }
    }
}
