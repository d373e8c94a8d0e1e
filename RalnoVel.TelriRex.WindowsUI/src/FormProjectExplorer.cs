/*
 * Shows the project list in a dockable grid and lets the user open, create, edit, delete and set
 * the current project. BindUIAsync loads a ProjectList and wraps it in three chained
 * FilterableBindingList layers (archived, recent, current site). It then passes the outer layer
 * through the grid's auto-filter columns into bindList, which also serves the search box. Each
 * toggle checkbox reapplies only its own layer's filter. The layer fields stay null until the
 * first bind, so the filter methods do nothing before it. Binding starts from OnShown, after
 * OnLoad has restored the checkbox states.
 */
namespace RalnoVel.TelriRex.WindowsUI;

using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using WeifenLuo.WinFormsUI.Docking;
using Csla.Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

public partial class FormProjectExplorer : FormDockBaseOnObjectXyz {
    public FormProjectExplorer() {
        InitializeComponent();
        // HideOnClose keeps the form alive when its tab is closed, so the grid, filters and loaded
        // list survive being shown again.
        DockHandler.HideOnClose = true;
        DockHandler.ShowHint = DockState.DockLeft;
        m_explorerLayoutHelper = new ExplorerLayoutHelper(this, pnlTop, pnlButtons, pnlGrid, grid, searchBox);
        SetUpGridColumns();
        SetUpContextMenus();
        SetGrid(grid);
        SetIcon();
    }

    /// <summary>
    /// Each layer wraps the one declared above it, so the archived, recent and current-site filters
    /// combine.
    /// </summary>
    FilterableBindingList<ProjectInfo>? m_filterIsArchived = null;
    FilterableBindingList<ProjectInfo>? m_filterIsRecent = null;
    FilterableBindingList<ProjectInfo>? m_filterIsCurrentSite = null;
    ExplorerLayoutHelper? m_explorerLayoutHelper = null;
    /// <summary>
    /// Records whether the last load included archived projects, so that checking the archive box
    /// only goes back to the database when those rows were not fetched.
    /// </summary>
    bool m_isArchivedLoaded = false;

    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);
        // Restoring a saved state raises CheckedChanged, but the handlers return early because the
        // filter layers are still null; BindUIAsync applies the restored states once the list
        // exists.
        SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
        SettingsCheckBox.TryLoadIsChecked(chkShowRecentOnly);
        SettingsCheckBox.TryLoadIsChecked(chkShowCurrentSiteOnly);
    }

    protected override void OnShown(EventArgs e) {
        base.OnShown(e);
        searchBox.Visible = true;
        // Fire-and-forget is acceptable here because BindUIAsync catches and shows its own errors.
        _ = BindUIAsync();
    }

    protected override void SetIcon() {
        SetIcon(Properties.Resources.Project16);
    }

    public override string HelpKeyword {
        get { return "project"; }
    }
    public async Task BindUIAsync() {
        this.BeforeLoading(true);
        try {
            // Archived projects are fetched only while the archive box is checked; otherwise the
            // list never contains them.
            ProjectList list = await ProjectList.GetListAsync(chkShowArchived.Checked);
            m_filterIsArchived = new FilterableBindingList<ProjectInfo>(list);
            m_filterIsRecent = new FilterableBindingList<ProjectInfo>(m_filterIsArchived);
            m_filterIsCurrentSite = new FilterableBindingList<ProjectInfo>(m_filterIsRecent);
            IList<ProjectInfo> filterAuto = grid.BindAutoFilterColumns(
                m_filterIsCurrentSite,
                ProjectInfo.NumberProperty,
                ProjectInfo.NameOrInternalNameProperty,
                ProjectInfo.NameProperty,
                ProjectInfo.InternalNameProperty,
                ProjectInfo.FolderPathProperty,
                ProjectInfo.IsArchivedProperty,
                ProjectInfo.SitesProperty);
            // The auto-filtered list, not the raw layers, is what the grid, the sort by number and
            // the search box work on.
            bindList.BindUI(filterAuto, ProjectInfo.NumberProperty, grid, searchBox);
            // This must be set before ApplyIsArchivedFilter runs below. If it were not, a checked
            // box with a stale false value would start another BindUIAsync and reload endlessly.
            m_isArchivedLoaded = chkShowArchived.Checked;
            ApplyIsArchivedFilter();
            ApplyIsRecentFilter();
            ApplyIsCurrentSiteFilter();
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
        } catch (Exception ex) {
            FormMessage.ShowError(ex);
        }
        // Runs after a failed load as well, because the catch block shows the error and does not
        // rethrow.
        this.AfterLoading(true);
    }

    void ApplyIsArchivedFilter() {
        if (m_filterIsArchived == null) return;
        // Checked with archived rows loaded removes the layer's filter. Checked without them
        // reloads from the database. Unchecked keeps only rows whose IsArchived is false.
        if (chkShowArchived.Checked) {
            if (!m_isArchivedLoaded)
                _ = BindUIAsync();
            else
                m_filterIsArchived.RemoveFilter();
        } else
            m_filterIsArchived.ApplyFilter(ProjectInfo.IsArchivedProperty.Name, false);
    }
    void ApplyIsArchivedFilter(object sender, EventArgs e) {
        ApplyIsArchivedFilter();
    }
    void ApplyIsRecentFilter() {
        if (m_filterIsRecent == null) return;
        if (chkShowRecentOnly.Checked)
            m_filterIsRecent.ApplyFilter(ProjectInfo.IsRecentProperty.Name, true);
        else
            m_filterIsRecent.RemoveFilter();
    }
    void ApplyIsRecentFilter(object sender, EventArgs e) {
        ApplyIsRecentFilter();
    }
    void ApplyIsCurrentSiteFilter() {
        if (m_filterIsCurrentSite == null) return;
        if (chkShowCurrentSiteOnly.Checked)
            m_filterIsCurrentSite.ApplyFilter(ProjectInfo.IsCurrentSiteProperty.Name, true);
        else
            m_filterIsCurrentSite.RemoveFilter();
    }
    void ApplyIsCurrentSiteFilter(object sender, EventArgs e) {
        ApplyIsCurrentSiteFilter();
    }

    /// <summary>
    /// Null when bindList has no current row, for example when the list is empty.
    /// </summary>
    ProjectInfo? CurrentProject => bindList.Current as ProjectInfo;

    void ShowProjectStartPage(object sender, EventArgs e) {
        FormMain.Instance.ShowProjectStartPage(CurrentProject);
    }

    void NewProjectWizard(object sender, EventArgs e) {
        FormMain.Instance.NewProjectWizard();
    }

    void NewProject(object sender, EventArgs e) {
        NewProject();
    }

    public void NewProject() {
        FormMain.Instance.NewProject();
    }

    void Edit(object sender, EventArgs e) {
        Edit();
    }

    void Edit() {
        var currentProject = CurrentProject;
        if (currentProject == null) return;
        FormMain.Instance.EditProject(currentProject.Id);
    }

    async void Delete(object sender, EventArgs e) {
        // The grid allows multiple selection; this fills canDelete with the selected projects the
        // user may delete, and only those are processed.
        AuthorisationHelperUI.ShowNotAuthorisedToDeleteMessageBox<ProjectInfo>(grid,
            out ProjectInfo[] canDelete, out ProjectInfo[] cannotDelete);
        try {
            foreach (var item in canDelete) {
                var form = new FormProjectDelete(item);
                // Each project gets its own confirmation dialog; cancelling skips that project and
                // continues with the next.
                if (form.ShowDialog(FormMain.Instance) != DialogResult.OK) {
                    continue;
                }
                await Project.DeleteProjectAsync(item.Id);
                // After a successful delete, the deletion is announced to other listeners, the
                // recent lists in the main form are reloaded, and windows for that project id are
                // closed.
                ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(Project), item.Id);
                FormMain.Instance.ReloadRecentDocumentCollections();
                FormMain.Instance.ReloadRecentEmailBoxes();
                FormMain.Instance.ReloadRecentProjects();
                FormMain.Close(item.Id);
            }
        }
        catch (Exception ex) {
            // An exception ends the loop, so projects after the failing one are not attempted; the
            // list is rebound in either case.
            FormMessage.ShowError(ex);
        }
        await BindUIAsync();
    }

    async void ReloadList(object sender, EventArgs e) {
        await ReloadListAsync();
    }

    public async Task ReloadListAsync() {
        await BindUIAsync();
        // Clearing the search text after the rebind leaves the freshly loaded list unfiltered by
        // search.
        searchBox.Text = string.Empty;
    }

    void SetCurrentProject(object sender, EventArgs e) {
        var currentProject = CurrentProject;
        if (currentProject == null) return;
        _ = FormMain.Instance.SetCurrentProject(currentProject.Id);
    }

    void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
        // A negative row index means the header was double-clicked, which opens nothing.
        if (e.RowIndex >= 0)
            FormMain.Instance.ShowProjectStartPage(CurrentProject);
    }

    void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e) {
        if (e.RowIndex < 0) return;
        // Only the folder-path link column reacts, and it opens the folder only when the cell
        // holds a non-empty value.
        if (e.ColumnIndex == colFolderPath.Index) {
            var obj = grid[e.ColumnIndex, e.RowIndex].Value;
            if (obj == null) return;
            string s = obj.ToString();
            if (String.IsNullOrEmpty(s)) return;
            ProcessHelper.TryOpenFileLocation(s);
        }
    }

    /// <summary>
    /// When the saved project is found in the archive layer, the item is updated in place and all
    /// three filters are reapplied, since changed flags can move it in or out of view. When it is
    /// not found, the whole list is reloaded.
    /// </summary>
    public override void OnObjectSaved(object obj) {
        if (m_filterIsArchived == null) return;
        Project? project = obj as Project;
        if (project == null) return;
        ProjectInfo item = System.Linq.Enumerable.FirstOrDefault(m_filterIsArchived, i => i.Id == project.Id);
        if (item != null) {
            item.OnObjectSaved(project);
            ApplyIsArchivedFilter();
            ApplyIsRecentFilter();
            ApplyIsCurrentSiteFilter();
            // Passing false tells the binding source that only values changed, not the column
            // layout.
            bindList.ResetBindings(false);
        } else
            _ = BindUIAsync();
    }

    /// <summary>
    /// Columns are created here and not in the designer. Name, internal name, archived state and
    /// sites are hidden by default; the grid shows only these columns because AutoGenerateColumns
    /// is off.
    /// </summary>
    void SetUpGridColumns() {
        ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
        colNumber = grid.AddAutoFilterSortValueItemColumn(ProjectInfo.NumberProperty, true);
        colNameOrInternalName = grid.AddAutoFilterStringColumn(ProjectInfo.NameOrInternalNameProperty, true, true);
        colName = grid.AddAutoFilterStringColumn(ProjectInfo.NameProperty, true, true);
        colInternalName = grid.AddAutoFilterStringColumn(ProjectInfo.InternalNameProperty, true, true);
        colFolderPath = grid.AddAutoFilterLinkColumn(ProjectInfo.FolderPathProperty);
        colIsArchived = grid.AddAutoFilterCheckBoxColumn(ProjectInfo.IsArchivedProperty, true, true);
        colSites = grid.AddAutoFilterTagsValueItemColumn(ProjectInfo.SitesProperty, true);
        colNumber.CanSaveFilter = true;
        colNameOrInternalName.CanSaveFilter = true;
        colNameOrInternalName.HeaderText = StringsBiz.Project;
        colNameOrInternalName.ToolTipText = ProjectInfo.NameOrInternalNameProperty.FriendlyName;
        colName.Visible = false;
        colInternalName.Visible = false;
        colIsArchived.Visible = false;
        colSites.Visible = false;
        grid.AutoGenerateColumns = false;
        grid.DataSource = bindList;
        ((System.ComponentModel.ISupportInitialize)grid).EndInit();
    }

    internal void SaveGridSettings() {
        // Manager may be null, in which case only the auto-filter settings are saved.
        Dravidor.Windows.Grid.Manager?.SaveSettings(grid);
        SettingsAutoFilterColumn.TrySaveSettings(grid);
    }

    void SetUpContextMenus() {
        // These entries must be added before AddRangeClone below copies menuNewProject's items
        // into the grid's "new" submenu.
        menuNewProject.Items.Add(StringsCtw.QuickProjectWizard, new EventHandler(NewProjectWizard));
        menuNewProject.Items.Add(StringsCtw.ProjectWindow, new EventHandler(NewProject));
        // The grid's context menu repeats the toolbar buttons and reuses their tooltips and
        // handlers, so both paths behave the same.
        var menu = new ContextMenuStrip();
        var items = menu.Items;
        items.Add(btnStartPage, toolTip, new EventHandler(ShowProjectStartPage));
        items.Add("-");
        ToolStripMenuItem itemNew = items.Add(btnNew, toolTip, null, true);
        itemNew.AddRangeClone(menuNewProject.Items);
        items.Add(btnEdit, toolTip, new EventHandler(Edit));
        items.Add(btnDelete, toolTip, new EventHandler(Delete));
        items.Add("-");
        items.Add(btnReloadList, toolTip, new EventHandler(ReloadList));
        items.Add("-");
        items.Add(btnSetCurrentProject, toolTip, new EventHandler(SetCurrentProject));
        grid.ContextMenuStrip = menu;
    }
}
