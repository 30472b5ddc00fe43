// Stand-in for the embedded data navigator of DevExpress.XtraGrid.GridControl (UseEmbeddedNavigator): a strip under the rows whose Remove button deletes the selected rows, written from this repo's callers.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>The navigator that UseEmbeddedNavigator shows at the bottom of a grid.</summary>
    public class GridControlNavigator : ToolStrip
    {
        readonly GridControl grid;

        internal GridControlNavigator(GridControl grid)
        {
            this.grid = grid;
            GripStyle = ToolStripGripStyle.Hidden;
            Items.Add(new ToolStripButton("Remove", null, (s, e) => RemoveSelectedRows()) { Name = "Remove" });
            grid.Resize += (s, e) => PlaceAtBottom();
            PlaceAtBottom();
        }

        /// <summary>Keeps the strip at the grid's bottom left, over the start of the horizontal scroll bar.</summary>
        void PlaceAtBottom()
        {
            Size size = PreferredSize;
            SetBounds(0, grid.DisplayRectangle.Bottom - size.Height, size.Width, size.Height);
            BringToFront();
        }

        /// <summary>Removes the view's selected rows from the data source, where the view and the list allow deleting.</summary>
        void RemoveSelectedRows()
        {
            var view = grid.MainView as ColumnView;
            if (view == null || view is GridView gridView && gridView.OptionsBehavior.AllowDeleteRows == DefaultBoolean.False) return;
            object source = grid.DataSource is IListSource listSource ? listSource.GetList() : grid.DataSource;
            if (!(source is IList list) || list.IsReadOnly || list is IBindingList bindingList && !bindingList.AllowRemove) return;
            foreach (object row in view.GetSelectedRows().Select(view.GetRow).Where(r => r != null).ToList())
                list.Remove(row);
        }
    }
}
