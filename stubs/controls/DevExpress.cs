// Stand-ins for the DevExpress controls the project uses (see README.md): thin Windows Forms
// controls with only the members the project calls. A grid is a DataGridView that shows and edits
// the data bound to it; its view answers for the rows on screen.
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button { }

    public class TextEdit : TextBox { }

    public class CheckEdit : CheckBox { }

    public class PanelControl : Panel { }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : System.ComponentModel.Component { }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemMemoExEdit : RepositoryItem { }

    public class RepositoryItemCheckEdit : RepositoryItem { }

    public class RepositoryItemComboBox : RepositoryItem { }

    public class PersistentRepository : System.ComponentModel.Component { }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        Views.Grid.GridView view;

        public GridControl()
        {
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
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
            int[] rows = grid.SelectedRows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Index).OrderBy(i => i).ToArray();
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
