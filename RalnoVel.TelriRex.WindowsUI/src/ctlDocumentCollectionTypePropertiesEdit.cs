/*
 * Lets the user edit a list of document collection type properties in a grid: choose which
 * property types are included, remove rows and change their order. BindUI wraps the collection in
 * a sortable list and binds it through bindProperties to the grid and search box, sorted by
 * SortOrder. The toolbar buttons and the grid's context menu call the same handlers. These change
 * the collection through m_properties and then re-sort, so the grid follows the new sort orders.
 * Pending grid edits are committed before a filter or sort change and after a removal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDocumentCollectionTypePropertiesEdit : UserControlBase
    {
        public CtlDocumentCollectionTypePropertiesEdit()
        {
            // InitializeComponent must run first: the column and menu setup below use the grid,
            // bindProperties and the buttons it creates, and the menu copies the arrow buttons'
            // images.
            InitializeComponent();

            SetUpGridColumns();
            SetUpContextMenu();
        }               

        /// <summary>
        /// Bind UI to the properties passed
        /// </summary>
        /// <param name="properties">Properties to edit</param>
        public void BindUI (DocumentCollectionTypeProperties properties)
        {
            m_properties = properties;

            var sortedList = new SortableBindingList<DocumentCollectionTypeProperty>(properties);
            // The previous filter list is passed in and the returned one replaces it;
            // SortAndReposition later re-sorts through the stored list.
            m_filterSearchBox = bindProperties.BindUI (sortedList, grid, searchBox, m_filterSearchBox,
                                                       OnFilterOrSortChanging, OnFilterOrSortChanging);
            // Sorting by SortOrder makes row order match the stored order that the move commands
            // change.
            m_filterSearchBox.ApplySort(Dravidor.Business.Csla.SortOrderBusinessBase<DocumentCollectionTypeProperty>.SortOrderProperty.Name, ListSortDirection.Ascending);
        }

        private void OnFilterOrSortChanging(object sender, EventArgs e)
        {
            // Commits the row being edited before the list is filtered or re-sorted underneath it.
            bindProperties.EndEdit();
        }

        //---------------------------------------------------------------------
        // Methods

        //
        // Add
        //
        #region Add new

        private void AddNew(object sender, EventArgs e)
        {
            var frmSelectTypes = new FormDocumentPropertyTypesSelect(m_properties);
            if (frmSelectTypes.ShowDialog() != DialogResult.OK)
                return;

            DocumentCollectionTypeProperty newPropertyFirst = null;

            // The dialog's list works both ways: unselected types are removed, selected types
            // already present are left as they are, and only new ones are added. The first one
            // added becomes the current row.
            foreach(var type in frmSelectTypes.DocumentPropertyTypeList)
            {
                if (!type.Selected)
                {
                    m_properties.RemoveProperty(type.Type);
                    continue;
                }

                if(m_properties.HasProperty(type.Type))
                    continue;

                var newProperty = m_properties.AddNew(type);
                if (newPropertyFirst == null)
                    newPropertyFirst = newProperty;
            }

            if (newPropertyFirst != null)
                bindProperties.SetPosition(newPropertyFirst);
        }	
        #endregion

        private void Remove(object sender, EventArgs e)
        {
            bindProperties.RemoveSelectedRows(grid, false);
            bindProperties.EndEdit();
        }

        private DocumentCollectionTypeProperty Current
        {
            get { return bindProperties.Current as DocumentCollectionTypeProperty; }
        }

        private void MoveUp(object sender, EventArgs e)
        {
            MoveUp ();
        }

        private void MoveUp()
        {
            var selected = grid.GetSelectedDataBoundItems<DocumentCollectionTypeProperty>(false);
            if (selected.Length == 0)
                return;

            var current = Current;
            // Items are handled top-down, and item i moves only if its SortOrder exceeds i, so a
            // selected block already at the top stays put. For SortOrders 0, 1 and 4, the tests
            // 0>0 and 1>1 fail and only 4>2 moves.
            var ordered = (from s in selected orderby s.SortOrder select s).ToArray();
            for (int i = 0; i < ordered.Length; i++)
            {
                var item = ordered[i];
                if (item.SortOrder > i)
                    m_properties.MoveUp(item);
            }

            // current was captured before the moves, so the same item stays current after the
            // re-sort.
            if (current != null)
                SortAndReposition(current);
            // Re-selects the moved items by reference, wherever the re-sort placed them.
            grid.SetRowsSelected(selected, true);
        }

        private void MoveDown(object sender, EventArgs e)
        {
            MoveDown();
        }

        private void MoveDown()
        {
            var selected = grid.GetSelectedDataBoundItems<DocumentCollectionTypeProperty>(false);
            if (selected.Length == 0)
                return;

            var current = Current;
            // Mirror of MoveUp working bottom-up. With 5 rows and SortOrders 4, 3 and 1, the tests
            // 4<4 and 3<3 fail and only 1<2 moves.
            var ordered = (from s in selected orderby s.SortOrder descending select s).ToArray();
            for (int i = 0; i < ordered.Length; i++)
            {
                var item = ordered[i];
                if (item.SortOrder < grid.RowCount - 1)
                    if (item.SortOrder < grid.RowCount - 1 - i)
                        m_properties.MoveDown(item);
            }

            if (current != null)
                SortAndReposition(current);
            grid.SetRowsSelected(selected, true);
        }

        private void SortAndReposition(Dravidor.Business.Csla.ISortOrder current)
        {
            // The scroll position is saved and restored so that setting Position to the item's new
            // index does not leave the view scrolled elsewhere.
            var firstVisibleRow = grid.FirstDisplayedScrollingRowIndex;

            m_filterSearchBox.RefreshSort();
            bindProperties.Position = bindProperties.IndexOf(current);

            grid.FirstDisplayedScrollingRowIndex = firstVisibleRow;
        }
        #region grid and contextMenu setup

        private void SetUpGridColumns()
        {
            grid.BeginInit();

            colDisplayName = grid.AddTextBoxColumn(DocumentCollectionTypeProperty.DisplayNameProperty, true);
            colDataType = grid.AddTextBoxColumn(DocumentCollectionTypeProperty.DataTypeDisplayProperty, true);

            // Header sorting is turned off so users cannot reorder rows by column, which keeps row
            // order tied to SortOrder.
            colDisplayName.SortMode = DataGridViewColumnSortMode.NotSortable;
            colDataType.SortMode = DataGridViewColumnSortMode.NotSortable;
            colDisplayName.Width = 150;

            grid.AddBlankFillColumn();
            
            // With AutoGenerateColumns off, only the columns added here appear, not one for every
            // bound property.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindProperties;

            grid.EndInit();
        }

        private void SetUpContextMenu()
        {
            var contextMenuStrip = new ContextMenuStrip();
            var menu = contextMenuStrip.Items;

            menu.Clear();
            // The Add and Remove items are built from the toolbar buttons and the tooltip; the
            // move items use StringsWin text and the arrow buttons' images.
            menuAdd = menu.Add(btnAdd, toolTip, AddNew);
            menuRemove = menu.Add(btnRemove, toolTip, Remove);
            separator1 = menu.Add("-");
            menuMoveUp = menu.Add(StringsWin.MoveUp, MoveUp);
            menuMoveDown = menu.Add(StringsWin.MoveDown, MoveDown);

            menuMoveUp.Image = btnMoveUp.Image;
            menuMoveDown.Image = btnMoveDown.Image;

            // These shortcuts match the Ctrl + Up and Ctrl + Down shown in the arrow buttons'
            // tooltips.
            menuMoveUp.ShortcutKeys = Keys.Control | Keys.Up;
            menuMoveDown.ShortcutKeys = Keys.Control | Keys.Down;

            grid.ContextMenuStrip = contextMenuStrip;
        }

        #endregion
    }
}
