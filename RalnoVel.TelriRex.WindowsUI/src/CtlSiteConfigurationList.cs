/*
 * Shows site configurations in a filterable grid and hands new and edit requests to the main form.
 * BindUIAsync fetches the list and binds it through bindList, which is the grid's data source, to
 * the grid and search box. It runs again after a reload, after deletes, and after a save that the
 * loaded list does not hold. The toolbar buttons and the grid's context menu call the same
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Reports;
using Csla;

using Dravidor.Business;
using Dravidor.Windows.Base;
using Dravidor.Windows;

using Dravidor.Cooperative.Business;



namespace RalnoVel.TelriRex.WindowsUI {
    /// <summary>Form intended to edit <see cref="Dravidor.Cooperative.Business.SiteConfigurationList"/> business objects.</summary>
    public partial class CtlSiteConfigurationList : Dravidor.Windows.Base.UserControlBaseOnObjectXyz {

        #region Variables

        private DataGridViewAutoFilterStringColumn colName;
        private DataGridViewAutoFilterIntegerColumn colFolders;

        #endregion Variables

        #region Properties

        /// <summary>Gets the SiteConfiguration List object.</summary>
        public SiteConfigurationList SiteConfigurationList { get; private set; }

        public override string HelpKeyword { get { return "site-configuration"; } }

        private SiteConfigurationInfo CurrentInfo {
            get { return bindList.Current as SiteConfigurationInfo; }
        }
        #endregion Properties
  

        #region Construction and Initialization

        /// <summary>Initializes a new instance of the <see cref="CtlSiteConfigurationList"/> class.</summary>
        public CtlSiteConfigurationList() {
            InitializeComponent();

            SetUpGridColumns();
            SetUpContextMenu();

            SetGrid(grid);
        }

        #endregion Construction and Initialization

        #region Methods

        /// <summary>
        /// The toolbar is disabled and the grid marked as loading during the fetch, so no second
        /// load or action can start on stale rows. The catch shows any error instead of rethrowing,
        /// so both are restored afterwards either way.
        /// </summary>
        public async Task BindUIAsync() {
            pnlTop.Enabled = false;
            grid.IsLoading = true;
            try {
                SiteConfigurationList = await SiteConfigurationList.GetListAsync();
                // The loaded list is bound to the Name and Folders auto-filter columns, and the
                // list this returns is what gets bound, so the grid shows filtered rows.
                IList<SiteConfigurationInfo> filter = grid.BindAutoFilterColumns(SiteConfigurationList,
                    SiteConfigurationInfo.NameProperty, SiteConfigurationInfo.FoldersProperty);
                bindList.BindUI(filter, SiteConfigurationInfo.NameProperty, grid, searchBox);
                grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
            } catch (Exception ex) {
                FormMessage.ShowError(ex);
            }
            grid.IsLoading = false;
            pnlTop.Enabled = true;
        }

        private void New(object sender, System.EventArgs e) {
            FormMain.Instance.NewSiteConfiguration();
        }

        private void Edit() {
            var c = CurrentInfo;
            // With no current row, for example on an empty list, there is nothing to edit.
            if (c == null) return;

            FormMain.Instance.EditSiteConfiguration(c.Id);
        }
        private void Edit(object sender, System.EventArgs e) {
            Edit();
        }

        private async void Delete(object sender, EventArgs e) {
            var items = grid.GetSelectedDataBoundItems<SiteConfigurationInfo>(true);
            if (!UIHelper.ShowConfirmDeleteMessageBox(items)) return;

            try {
                // Items are deleted one at a time. Each successful delete notifies other views and
                // closes any open window for that id. An exception stops the loop, so later items
                // are left in place.
                foreach (var item in items) {
                    await SiteConfiguration.DeleteSiteConfigurationAsync(item.Id);
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(SiteConfiguration), item.Id);
                    FormMain.Close(item.Id);
                }
            } catch (Exception ex) {
                FormMessage.ShowError(ex);
            }

            // The list is rebuilt even after a failure, so the grid shows the deletes that did
            // succeed.
            _ = BindUIAsync();
        }

        private async void Reload(object sender, EventArgs e) {
            await BindUIAsync();
        }
 
        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            // Only left-button double-clicks on data rows open the editor.
            if (e.IsMouseButtonLeftAndRowIndexData()) Edit();
        }

        /// <summary>
        /// Objects that are not SiteConfiguration are ignored.
        /// </summary>
        public override void OnObjectSaved(object obj) {
            var c = obj as SiteConfiguration;
            if (c == null) return;

            if (SiteConfigurationList != null) {
                var info = SiteConfigurationList.GetItem(c.Id);
                // A saved item that is already loaded is updated in place and redrawn without a
                // refetch. A new item, or a list not yet loaded, leads to a full reload.
                if (info != null) {
                    info.OnObjectSaved(c);
                    bindList.ResetBindings(false);
                    return;
                }
            }
            _ = BindUIAsync();
        }

        private void SetUpGridColumns() {
            grid.BeginInit();

            colName = grid.AddAutoFilterStringColumn(SiteConfigurationInfo.NameProperty, true, true);
            colFolders = grid.AddAutoFilterIntegerColumn(SiteConfigurationInfo.FoldersProperty, true, true);
            grid.AddBlankFillColumn();

            // Turning off auto-generation keeps only the columns added above, and the data source
            // is attached inside BeginInit and EndInit, after those columns exist.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;
            grid.EndInit();
        }

        private void SetUpContextMenu() {
            grid.SetUpContextMenu(toolTip, btnNew, New, btnEdit, Edit, btnDelete, Delete, btnReload, Reload);
        }
        #endregion Methods
    }
}
