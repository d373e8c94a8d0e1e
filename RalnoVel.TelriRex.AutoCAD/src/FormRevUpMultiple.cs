/*
 * Rev-up dialog for a set of drawings. The constructor puts the Notes tab after the Drawings tab
 * and adds the grid columns, and OnLoad builds a RevUpManagerMultiple from the project, job and
 * drawing list, then binds its filtered drawings to the grid and search box. On OK, a requested
 * new tag is first added to the selected drawings, and a failure there keeps the dialog open.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;

using Dravidor.Windows;

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Dravidor.Business;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.AutoCAD {
    public partial class FormRevUpMultiple : FormRevUpBaseNewTag {
        #region Properties

        public RevUpManagerMultiple RevUpManager { get; private set; }
        #endregion

        private DrawingList          m_drawingList;
        private bool                 m_gridColumnsAutoSized = false;
        private SearchBox            searchBox;
        private GridSelectable       grid;

        #region Constructors

        protected FormRevUpMultiple() {
            InitializeComponent();
            // TabPages.Add appends, so removing and re-adding tabNotes moves it after tabDrawings.
            tabs.TabPages.Remove(tabNotes);
            tabs.TabPages.Add(tabNotes);

            searchBox = ctlDrawingsGridSelectable.searchBox;
            grid = ctlDrawingsGridSelectable.grid;

            GridDrawing.AddColumnsAndSetDataSource(grid, bindList, false, false);
            grid.AddBlankFillColumn();
        }


        public FormRevUpMultiple(Project project, Job job, DrawingList drawingList) : this() {
            m_project    = project;
            m_job        = job;
            m_drawingList = drawingList;

            ctlDrawingsGridSelectable.SetJobId(m_job.Id);
            ctlDrawingsGridSelectable.SetDrawingList(m_drawingList);
       }

        #endregion  //Constructors

        #region Handlers

        protected override async void OnLoad(EventArgs e) {
            // base.OnLoad raises Load before RevUpManager exists, so Load handlers see it unset.
            base.OnLoad(e);

            try {
                RevUpManager = RevUpManagerMultiple.NewRevUpManager(m_project, m_job, m_drawingList);

                await BindUIAsync(RevUpManager);
            } catch (Exception ex) {
                FormMessage.ShowError(ex);

                Close();
                return;
            }

            // Reached only when building and binding succeeded, because the catch block has
            // already closed the form and returned.
            FilterableBindingList<DrawingInfo> list = RevUpManager.FilteredDrawingList;

            IList<DrawingInfo> filterGrid     = grid.BindAutoFilterColumns(list);
            var                filterSelected = grid.CreateFilter(filterGrid);

            // The grid shows the list built by CreateFilter over the auto-filtered drawings, and
            // searchBox works on the same binding.
            CtUIHelper.BindDrawings(filterSelected, bindList, grid, searchBox);

            // Subscribed only after binding, so changes to the drawing list call
            // OnCurrentItemChanged once the grid is wired.
            m_drawingList.ListChanged += OnDrawingListListChanged;
        }

        private void OnTabsSelectedIndexChanged(object sender, EventArgs e) {
            if (m_gridColumnsAutoSized)
                return;
            if (tabs.SelectedTab != tabDrawings)
                return;

            // Sizing runs once, on the first selection of the Drawings tab, and the flag stops
            // later tab switches from repeating it.
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
            m_gridColumnsAutoSized = true;
        }

        protected override async Task OKAsync() {
            // If SanitiseTag leaves an empty tag, or no drawings are selected, the add is skipped
            // but base.OKAsync still runs.
            if (AddNewTag) {
            	bool operationCompleted = false;

                try {
                    if (AddNewTag) {
                        string tag = NewTag.SanitiseTag();

                        if (!string.IsNullOrEmpty(tag)) {
                            var drawingIds = m_drawingList.GetSelectedIds();

                            if (drawingIds.Length > 0)
                                await Drawing.AddNewTagAsync(tag, drawingIds);
                        }
                    }
                    operationCompleted = true;
                } catch (Exception ex) {
                    FormMessage.ShowError(ex);
                    return;
                } finally {
                    // On an exception DialogResult is reset to None, which keeps a WinForms dialog
                    // open, and the return skips base.OKAsync.
                    if (!operationCompleted)
                        DialogResult = DialogResult.None;
                }
            }

            await base.OKAsync();
        }

        private void OnDrawingListListChanged(object sender, ListChangedEventArgs e) {
            OnCurrentItemChanged();
        }
        #endregion //Handlers
    }
}
