/*
 * Shows the drawing groups of one project in a filterable grid, with a read-only notes box that
 * follows the current row. BindUIAsync loads the list for a project id, binds it through bindList
 * to the grid and search box, and stores the id that New, Delete, Reload and OnObjectSaved later
 * reuse. The same New, Edit, Delete and Reload handlers are wired to both the toolbar buttons and
 * the grid's context menu, and double-clicking a row also edits. A save of a listed group updates
 * that row in place, while deletions and other saves reload the whole list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDrawingGroupList : UserControlBaseOnObjectXyz, IHasReportContext
    {
        
        #region ==================================================== Fields

        /// <summary>
        /// Holds the project last passed to BindUIAsync; New and every later reload use it, so they
        /// act on that project.
        /// </summary>
        private Guid m_projectId;
        private ReportHelper m_reportHelper;

        private DataGridViewAutoFilterMultiValueSortItemColumn colJobNumber;
        private DataGridViewAutoFilterMultiValueSortItemColumn colCategory;
        private DataGridViewAutoFilterSortValueItemColumn colName;
        private DataGridViewAutoFilterStringColumn colNotes;

        #endregion //   Fields

        #region ==================================================== Constructor

        public CtlDrawingGroupList()
        {
            // Must run first, because the setup calls below use the controls it creates.
            InitializeComponent();

            SetUpBindings();
            SetUpGridColumns();
            SetUpContextMenu();

            SetGrid(grid);
            // The report button's menu is not built here; BindUIAsync sets it up after each load.
            m_reportHelper = new ReportHelper(btnCreateReport, toolTip);
        }

        private void SetUpBindings()
        {
            // All controls outside the grid are bound to the list.
            txtNotes.Bind(bindList, DrawingGroupInfo.NotesProperty, null);
        }

        public override string HelpKeyword
        {
            get
            {
                return "drawing-group";
            }
        }

        #endregion //   Constructor

        public DrawingGroupList DrawingGroupList { get; private set; }

        private DrawingGroupInfo CurrentInfo
        {
            get
            {
                // Null when the list is empty or has no current row, so callers return early.
                return bindList.Current as DrawingGroupInfo;
            }
        }

        #region ==================================================== Load Data

        /// <summary>
        /// Bind a project job.
        /// </summary>
        /// <param name="projectId">Project Id</param>
        public async Task BindUIAsync(Guid projectId)
        {
            m_projectId = projectId;
            // Disabled for the whole load, so toolbar actions can't run while the list is being
            // replaced.
            pnlTop.Enabled = false;

            grid.IsLoading = true;
            try
            {
                // If the fetch throws, the property keeps the previously loaded list.
                DrawingGroupList = await DrawingGroupList.GetListByProjectAsync(m_projectId);

                // The grid returns the list that the binding source actually binds to, with
                // auto-filter columns over these four properties.
                IList<DrawingGroupInfo> filterAuto = grid.BindAutoFilterColumns(DrawingGroupList,
                    DrawingGroupInfo.JobNumberProperty, DrawingGroupInfo.CategoryProperty,
                    DrawingGroupInfo.NameProperty, DrawingGroupInfo.NotesProperty);

                // Bind to data.
                bindList.BindUI(filterAuto, DrawingGroupInfo.JobNumberProperty, grid, searchBox);

                m_reportHelper.SetUpMenuAndClickEvent(grid);
                grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            // The catch shows the error and does not rethrow, so the grid and toolbar are
            // re-enabled after a failed load as well.
            grid.IsLoading = false;

            pnlTop.Enabled = true;
        }

        #endregion //   Load Data

        #region ==================================================== Button and Context Click Events

        /// <summary>
        /// Create a new item.
        /// </summary>
        private void New(object sender, EventArgs e)
        {
            var formJobSelect = new FormJobSelect(m_projectId);
            // A cancelled dialog or an empty selection creates nothing.
            if(formJobSelect.ShowDialog() != DialogResult.OK) return;

            var job = formJobSelect.Selected;
            if(job == null) return;

            FormMain.Instance.NewDrawingGroup(m_projectId, job.Id);
        }

        private void Edit()
        {
            DrawingGroupInfo info = CurrentInfo;
            if (info == null) return;

            FormMain.Instance.EditDrawingGroup(info.Id, info.ProjectId);
        }

        private void Edit(object sender, EventArgs e)
        {
            Edit();
        }

        private async void Delete(object sender, EventArgs e)
        {
            // Uses the same selection as GetSelectedItems, which the reports also use.
            DrawingGroupInfo[] items = grid.GetSelectedDataBoundItems<DrawingGroupInfo>(true);
            // If the user declines, nothing is deleted and no reload happens.
            if (!UIHelper.ShowConfirmDeleteMessageBox(items)) return;

            try
            {
                // Groups are deleted one at a time. If three are selected and the second fails,
                // the first stays deleted and announced, the third is never tried, and the list is
                // still reloaded below.
                foreach (DrawingGroupInfo item in items)
                {
                    await DrawingGroup.DeleteDrawingGroupAsync(item.Id);

                    // Inform the system that an object has been deleted.
                    ObjectEventHelper.Instance.OnObjectDeleted(this,
                        typeof(DrawingGroup), item.Id);

                    // Close forms, if it is open.
                    FormMain.Close(item.Id);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

           // The reload is started but not awaited; BindUIAsync reports its own errors.
           Task ignored = BindUIAsync(m_projectId);
        }

        private async void Reload(object sender, EventArgs e)
        {
            await BindUIAsync(m_projectId);
        }

        #endregion //   Button and Context Click Events

        #region ==================================================== Double Click Event

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Follows the same path as the Edit button, acting on the current row.
            if (e.IsMouseButtonLeftAndRowIndexData()) Edit();
        }

        #endregion //   Double Click Event

        #region ==================================================== Helpers

        /// <summary>
        /// Fetches the checked items. If no items are checked returns the selected items.
        /// </summary>
        /// <returns></returns>
        private DrawingGroupInfo[] GetSelectedItems()
        {
            return grid.GetSelectedDataBoundItems<DrawingGroupInfo>(true);
        }

        #endregion //   Helpers

        public ReportContext ReportContext
        {
            get
            {
                var selected = GetSelectedItems();
                // Before the first load the list passed here is null.
                return new ReportContext(DrawingGroupList, selected);
            }
        }

        #region Save object events

        public override void OnObjectSaved(object obj)
        {
            // Only process it if it is a drawing group.
            var saved = obj as DrawingGroup;
            // Saves of other object types are ignored.
            if (saved == null) return;

            if (DrawingGroupList != null)
            {
                var dg = DrawingGroupList.GetItem(saved.Id);
                if (dg != null)
                {
                    // The matching row is refreshed from the saved object, and
                    // ResetBindings(false) redraws the values without rebuilding columns.
                    dg.OnObjectSaved(saved);    // We know it was saved so it is not new.
                    bindList.ResetBindings(false);
                    return;
                }
            }

            // Reached when no list is loaded yet or the saved group is not in it, for example one
            // just created, so a full reload brings it in.
            Task ignored = BindUIAsync(m_projectId);
        }

        #endregion //   Save object events

        #region ==================================================== Grid Columns

        /// <summary>
        /// Sets up the grid columns for this grid.
        /// </summary>
        private void SetUpGridColumns()
        {
            // Column setup is wrapped in BeginInit/EndInit so the grid applies all changes at
            // once.
            grid.BeginInit();

            colJobNumber = grid.AddAutoFilterMultiValueSortItemColumn(DrawingGroupInfo.JobNumberProperty);
            colCategory = grid.AddAutoFilterMultiValueSortItemColumn(DrawingGroupInfo.CategoryProperty);
            colName = grid.AddAutoFilterSortValueItemColumn(DrawingGroupInfo.NameProperty);
            colNotes = grid.AddAutoFilterStringColumn(DrawingGroupInfo.NotesProperty, true, true);
            grid.AddBlankFillColumn();

            // Without this, binding would add a column for every public property of the item type.
            grid.AutoGenerateColumns = false; // We set up all the columns.
            grid.DataSource = bindList;

            grid.EndInit();
        }

        #endregion //   Grid Columns

        #region ==================================================== Context Menu

        /// <summary>
        /// Sets up the grid's Context Menu.
        /// </summary>
        private void SetUpContextMenu()
        {
            // Pairs each button with its handler, so the menu and the toolbar trigger the same
            // actions.
            grid.SetUpContextMenu(toolTip,
                btnNew, New,
                btnEdit, Edit,
                btnDelete, Delete,
                btnReload, Reload);
        }

        #endregion //   Context Menu
    }
}
