/*
 * Shows the drawings of one project in a dockable tab and keeps the tab title in step. The cloned
 * list and tree path given to the constructor are used for the first load only, then cleared, so
 * ReloadList binds again by project id alone. The title joins the cached project number with
 * either the lowercase "drawings" label or the current category. It is rebuilt when the category
 * changes and when this project is saved. The form closes when its project is deleted elsewhere.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Dravidor.Business;

using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;


namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDrawingList : FormDockBaseOnObjectXyz, IHasId
    {
        /// <summary>
        /// Passed to the first BindUIAsync call and then cleared in TryLoadAsync.
        /// </summary>
        string m_treeNodeFullPathToSelect = null;
        DrawingList m_clonedDrawingList = null;
        /// <summary>
        /// Stays null until fetched, and stays null after a failed fetch, so the next SetText tries
        /// again.
        /// </summary>
        string m_projectNumber = null;

        protected FormDrawingList()
        {
            InitializeComponent();

            ctlDrawingList.ctlCategoryTree.CategoryChanged += OnCategoryChanged;
        }

        public FormDrawingList(DrawingList clonedDrawingList, string treeNodeFullPathToSelect = null)
            : this()
        {
            m_clonedDrawingList = clonedDrawingList;
            m_treeNodeFullPathToSelect = treeNodeFullPathToSelect;
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            await TryLoadAsync();
            // The title needs the ProjectId and Category that become available once loading has
            // finished.
            await SetText();
        }

        protected override void SetIcon()
        {
            base.SetIcon(Resources.Drawing16);
        }

        public override string HelpKeyword
        {
            get { return ctlDrawingList.HelpKeyword; }
        }

        Guid IHasId.Id
        {
            // The project id, not a drawing id, identifies this form.
            get { return ctlDrawingList.ProjectId; }
        }

        async Task SetText()
        {
            string name = StringsScb.Drawings.ToLower();
            if (UISettings.Instance.ShowCategoryInCollectionTabName)
            {
                var category = ctlDrawingList.Category;
                // For example, with the setting on, project number "P12" and category "Roof" give
                // the title "P12 Roof". An empty category keeps the lowercase label.
                if (category != string.Empty) name = category;
            }

            if (m_projectNumber == null)
            {
                try
                {
                    m_projectNumber = await Project.GetNumberAsync(ctlDrawingList.ProjectId);
                }
                catch (Exception ex)
                {
                    ex.Dump();
                } 
            }
            // If the number could not be fetched, the title has no prefix.
            if (m_projectNumber != null) name = m_projectNumber + " " + name;
            
            Text = name;
        }

        async Task TryLoadAsync()
        {
            this.BeforeLoading();
            try
            {
                await ctlDrawingList.BindUIAsync(m_clonedDrawingList, m_treeNodeFullPathToSelect);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            // Cleared even after a failed load, so later reloads never reuse the clone.
            m_clonedDrawingList = null;
            m_treeNodeFullPathToSelect = null;
            this.AfterLoading();
        }

        public async Task ReloadList()
        {
            // Returns at once while a load is running, so two loads never overlap.
            if (ctlDrawingList.IsLoading) return;
            this.BeforeLoading();
            await ctlDrawingList.BindUIAsync(ctlDrawingList.ProjectId);
            this.AfterLoading();
        }

        void OnCategoryChanged(object sender, EventArgs e)
        {
            // The task is not awaited, and SetText catches its own fetch errors.
            var task = SetText();
        }

        public override void OnObjectSaved(object obj)
        {
            var project = obj as Project;
            if (project != null)
            {
                // Saves of other projects are ignored. The number is read from the saved object,
                // so a renumbered project shows up without a fetch.
                if (project.Id != ctlDrawingList.ProjectId) return;
                m_projectNumber = project.Number;
                var task = SetText();
            }
        }

        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            if (sender == this) return;
            // An empty id never closes the form.
            if (id.IsNotEmpty() && ctlDrawingList.ProjectId == id) Close();
        }
    }
}
