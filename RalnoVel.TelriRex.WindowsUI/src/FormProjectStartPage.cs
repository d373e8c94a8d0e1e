/*
 * Runs the start page of one project as a docked form, with a left-hand page selector that drives
 * a tab control whose own tab strip is not shown. OnLoad clears the placeholders and creates the
 * email and document list helpers. OnShown then calls TryLoadAsync, which fetches the project
 * summary, report config, related companies and helper-owned lists in parallel and binds the
 * header from the summary. Every other tab binds the first time it is selected, and OnObjectSaved
 * refreshes the parts touched by a saved project, company or out-issue. SortTabPages keeps the
 * page order fixed as helpers add pages, and the ISortTabPages Begin/EndInit pair suspends it
 * during bulk adds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Xml.Linq;

using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;

using RalnoVel.TelriRex.Business;
using Dravidor.Office;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Dockable start page for one project. Most tabs bind on first selection; email and document
    /// tabs come from the two list helpers, which may add tab pages at run time, so the tab order
    /// is rebuilt whenever a page is added.
    /// </summary>
    public class FormProjectStartPage : FormDockBaseOnObjectXyz, IHasId, IHasReportContext, ISortTabPages
    {
        //---- Members

        private Guid m_projectId;
        /// <summary>
        /// The last summary bound by BindUIProjectSummary, or null before the first bind. The
        /// new-box buttons, the bookmarks tab and the related-company exclusions all read it.
        /// </summary>
        private ProjectSummary m_projectSummary;

        /// <summary>
        /// Set only by SetUpReportContextAsync. ReportContext returns null while this is null.
        /// </summary>
        private ProjectConfig m_projectConfig = null;
        /// <summary>
        /// Owns the drop-down menu of btnCreateReport. Its menu is set up only once the project
        /// config has loaded.
        /// </summary>
        private ReportHelper m_reportHelper;

        /// <summary>
        /// The designer text of lnkFolder, captured in the constructor before OnLoad blanks the
        /// link.
        /// </summary>
        private string m_noFolder;

        private Panel pnlProject;
        private LblLabel lblNameOrInternalName;
        private LnkLabel lnkFolder;
        private LblLabel lblNumber;
        private LblLabel lblName;
        private Panel pnlSplt;
        /// <summary>
        /// Holds every page, including the group heading pages. The user picks a page through
        /// tabSelector rather than through tabs.
        /// </summary>
        private TabControlWithoutTabs tabs;
        private TabPage tabInIssues;
        private TabPage tabOutIssues;
        private TabPage tabJobs;
        private TabPage tabDrawings;
        private TabPage tabModels;
        private ImageList imageList;
        private ToolTip toolTip;
        private CtlDrawingList ctlDrawingList;
        private CtlModelList ctlModelList;
        private CtlJobList ctlJobList;
        private CtlInIssueList ctlInIssueList;
        private CtlOutIssueList ctlOutIssueList;
        private Panel pnlQuickLinks;
        private BtnButton btnCreateIssue;
        private BtnButton btnEditProject;
        private TabPage tabGenericObjects;
        private Dravidor.Cooperative.WindowsUI.CtlGenericObjectList ctlGenericObjectList;
        private TabPage tabProject;
        private BtnButton btnSetCurrentProject;
        private BtnDropDown btnCreateReport;
        /// <summary>
        /// Bound to tabs in the designer. SortTabPages and EndInit rebuild its buttons after pages
        /// move.
        /// </summary>
        private TabControlPageSelector tabSelector;
        private SpltContainer splt;
        private TabPageGroupName tabGroupCAD;
        private TabPage tabEmailBoxes;
        private TabPageGroupName tabGroupDocuments;
        private BtnButton btnNewDocumentCollection;
        private BtnButton btnNewEmailBox;
        private CtlEmailBoxList ctlEmailBoxList;
        private TabPageGroupName tabGroupEmail;
        private TabPage tabDocumentCollections;
        private CtlDocumentCollectionList ctlDocumentCollectionList;
        private BtnButton btnReloadFromDatabase;
        private Panel pnlProjectFill;
        private Panel pnlProjectTop;
        private CtlCompanyContactInfo ctlCompany;
        private Panel pnlCompanies;
        private TabPage tabBookmarks;
        private CtlBookmarkList ctlBookmarkList;
        private Panel pnlSampleWelcome;
        private LblHeadingMed lblSampleWelcomeBlurb;
        private Panel pnlSampleWelcomeBorder;
        private LblHeadingLrg lblSampleWelcomeHeading;
        private Panel pnlSampleWelcomeContent;
        private SpltContainer spltProjectFill;
        private CtlTagsNotesView ctlTagsNotes;
        private Panel pnlCompaniesTop;
        private LblLine lblLineCompanies;
        private LblHeadingTny lblCompanies;
        private TabPage tabSitePoints;
        private CtlSitePointList ctlSitePointList;

        /// <summary>
        /// Set while SortTabPages moves pages, because each Insert raises ControlAdded, which calls
        /// SortTabPages again.
        /// </summary>
        private bool m_isSortingTabPages = false;

        /// <summary>
        /// Owns imageList and toolTip, which are created with it in InitializeComponent and
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //---- Construction

        protected FormProjectStartPage()
        {
            // Must run first, because SetUpTabs, the report helper and the image calls below all
            // use controls created here.
            InitializeComponent();
            // Subscribes only after the designer has added its pages, so those adds do not trigger
            // a sort.
            SetUpTabs();

            m_reportHelper = new ReportHelper(btnCreateReport, toolTip);

            // Keeps the designer placeholder before OnLoad clears the link text, so an empty
            // folder path can still show it.
            m_noFolder = lnkFolder.Text;

            // Each call adds a 16-pixel icon to imageList for its tab page. The designer assigns
            // imageList as the ImageList of tabs.
            tabProject.SetImage(imageList, Properties.Resources.Project16);
            tabInIssues.SetImage(imageList, Properties.Resources.InIssue16);
            tabOutIssues.SetImage(imageList, Properties.Resources.OutIssue16);
            tabGenericObjects.SetImage(imageList, Properties.Resources.GenericObject16);
            tabBookmarks.SetImage(imageList, Properties.Resources.Bookmark16);
            tabJobs.SetImage(imageList, Properties.Resources.Job16);
            tabModels.SetImage(imageList, Properties.Resources.Model16);
            tabDrawings.SetImage(imageList, Properties.Resources.Drawing16);
            tabSitePoints.SetImage(imageList, Properties.Resources.SitePoint16);
            tabEmailBoxes.SetImage(imageList, Properties.Resources.EmailBox16);
            tabDocumentCollections.SetImage(imageList, Properties.Resources.DocumentCollection16);
        }

        /// <summary>
        /// Chains to the protected constructor, so every control exists before the id is stored.
        /// The helpers that need the id are therefore built in OnLoad.
        /// </summary>
        public FormProjectStartPage(Guid projectId) : this()
        {
            m_projectId = projectId;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The helpers below need the running app and the project id, so the designer stops
            // here.
            if (DesignMode) return;
            // Both the selector panel and the quick links panel are darkened by the same amount,
            // 3, relative to their current back color.
            ThemeHelper.DarkenBackColor(splt.Panel1, 3);

            ThemeHelper.DarkenBackColor(pnlQuickLinks, 3);
            ctlTagsNotes.SetBackColor();

            // The title shows the loading text until BindUIProjectSummary replaces it with the
            // project's number and name.
            Text = StringsWin.Loading + "...";
            // Blanks the designer placeholders, such as "(Number)", so they never show while the
            // summary loads.
            lblNumber.Text = string.Empty;
            lblNameOrInternalName.Text = string.Empty;
            lblName.Text = string.Empty;
            lnkFolder.Text = string.Empty;

            // TryLoadAsync and OnClosing both call these helpers, so they must exist before the
            // form is shown.
            TabCtlDocumentListHelper = new TabCtlDocumentListHelper(this, tabs, tabGroupDocuments, imageList, BackColor, ctlJobList.Padding, OwnerType.Project, m_projectId);
            TabCtlEmailListHelper = new TabCtlEmailListHelper(this, tabs, tabGroupEmail, imageList, BackColor, ctlJobList.Padding, OwnerType.Project, m_projectId);
        }

        /// <summary>
        /// An async void override; TryLoadAsync catches its own exceptions, so none escape to the
        /// message loop from here.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // OnLoad has already run by this point, so both list helpers exist when TryLoadAsync
            // uses them.
            await TryLoadAsync();
        }

        /// <summary>
        /// Lets both helpers react to the closing before the base class runs, which may still
        /// cancel it through e.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            TabCtlDocumentListHelper.OnClosing();
            TabCtlEmailListHelper.OnClosing();

            base.OnClosing(e);
        }

        /// <summary>
        /// Uses the shared Hub16 resource as the icon of this page's window.
        /// </summary>
        protected override void SetIcon()
        {
            base.SetIcon(Properties.Resources.Hub16);
        }

        //---- Properties as IHasId implementation

        Guid IHasId.Id
        {
            get { return m_projectId; }
        }

        //---- Loading

        private async Task TryLoadAsync()
        {
            try
            {
                // Re-enabled after the try block, so the panel comes back even when loading fails.
                pnlProject.Enabled = false;

                // These four loads run in parallel. Only the summary is awaited; the rest keep
                // running after this method returns.
                Task<ProjectSummary> taskLoadProjectSummary = ProjectSummary.GetProjectSummaryAsync(m_projectId);
                // SetUpReportContextAsync catches its own exceptions, so a failed config load
                // never reaches the catch below.
                Task taskSetUpReportContext = SetUpReportContextAsync();

                // Both helper tasks start before the summary is awaited, so their fetches overlap
                // with it.
                Task taskBindUIEmailsAsync = TabCtlEmailListHelper.BindUIEmailsAsync();
                Task taskBindUIDocumentsAsync = TabCtlDocumentListHelper.BindUIDocumentsAsync();

                // If the summary fetch throws, the lines below are skipped and the error is shown.
                // The tasks already started keep running.
                ProjectSummary projectSummary = await taskLoadProjectSummary;
                
                // These two lists need the loaded summary, so they can only start after it
                // arrives.
                Task taskBindUIEmailBoxesAsync = ctlEmailBoxList.BindUIProjectAsync(projectSummary);
                Task taskBindUIDocumentCollectionsAsync = ctlDocumentCollectionList.BindUIProjectAsync(projectSummary);

                // TryBindRelatedCompaniesAsync shows its own errors. BindUI reads m_projectSummary
                // for the excluded contacts, and the next line sets it.
                Task taskBindRelatedCompaniesAsync = TryBindRelatedCompaniesAsync();
                // Runs synchronously on the UI thread, so the header, company and tags/notes are
                // bound before the panel is re-enabled.
                BindUIProjectSummary(projectSummary);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            // Runs as soon as the summary has bound or failed, even while the unawaited list and
            // company tasks are still loading.
            pnlProject.Enabled = true;
        }

        private void ReloadFromDatabase(object sender, EventArgs e)
        {
            // Fire and forget: TryLoadAsync catches and shows its own errors.
            var ignore = TryLoadAsync();
        }

        /// <summary>
        /// Used both by the initial load and after a save of this project. Each call rebuilds the
        /// related company controls from a fresh fetch.
        /// </summary>
        private async Task TryBindRelatedCompaniesAsync()
        {
            try
            {
                // Animates the heading while the related companies load; disposing it stops the
                // animation.
                using (new EllipsisAnimator(lblCompanies))
                {
                    // The fetch uses only the project id, so it needs no loaded summary.
                    RelatedCompanyData[] relatedCompanyDatas = await RelatedCompany.GetRelatedCompanyDatasAsync(m_projectId);
                    // Runs inside the using block, so the heading animation stops only after the
                    // controls are rebuilt. It also stops when the fetch throws.
                    BindUI(relatedCompanyDatas);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the summary from a saved Project object without reloading it from the database.
        /// Only the company name needs a lookup.
        /// </summary>
        private async Task TryBindUIProjectSummaryAsync(Project project)
        {
            string companyName = string.Empty;

            // The name is looked up only when the project has a company. If the lookup fails, the
            // summary still binds with an empty company name.
            if (project.CompanyId.IsNotEmpty())
            {
                try
                {
                    companyName = await Company.GetCompanyNameAsync(project.CompanyId);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }

            // An empty company name is passed both when the project has no company and when the
            // lookup failed.
            ProjectSummary projectSummary = new ProjectSummary(project, companyName);
            BindUIProjectSummary(projectSummary);
        }

        /// <summary>
        /// Binds one summary into the whole Project info tab and stores it for later handlers.
        /// </summary>
        private void BindUIProjectSummary(ProjectSummary projectSummary)
        {
            // Stored first, so handlers that run while the rest of this method binds already see
            // the new summary.
            m_projectSummary = projectSummary;

            // Doubles '&' so WinForms does not read it as a mnemonic prefix, e.g. "101 A&B"
            // becomes "101 A&&B".
            string title = projectSummary.NumberAndName.Replace("&", "&&");
            Text = title + " " + StringsWin.StartPage.ToLower();

            // Set before the location line below, because that line reads the width of the
            // auto-sized number label.
            lblNumber.Text = projectSummary.Number;
            lblNameOrInternalName.Text = projectSummary.NameOrInternalName;
            // The number label auto-sizes, so the name is placed just after it, e.g. number at X 0
            // with width 117 puts the name at X 117.
            lblNameOrInternalName.Location = new Point(lblNumber.Location.X + lblNumber.Width, lblNameOrInternalName.Location.Y);

            // When an internal name exists, the second line shows the project's name; otherwise
            // that line is hidden.
            if (projectSummary.InternalName != string.Empty)
            {
                lblName.Text = projectSummary.Name;
                lblName.Visible = true;
            }
            else
            {
                lblName.Text = string.Empty;
                lblName.Visible = false;
            }

            // A summary with an empty folder path shows the captured placeholder in a disabled
            // link.
            SetTextIfNotEmpty(lnkFolder, projectSummary.FolderPath, m_noFolder);

            Guid companyId = projectSummary.CompanyId;

            // The main company control is reused rather than recreated, so BindUI can keep it
            // while it removes the related ones.
            ctlCompany.Id = companyId;
            ctlCompany.Company = projectSummary.CompanyName;
            ctlCompany.ExcludedContactIds = projectSummary.GetExcludedContactIds(companyId);
            // Hidden whenever the project has no company id, which leaves only the related
            // companies visible.
            ctlCompany.Visible = companyId.IsNotEmpty();

            // The task is discarded, so the contact info loads in the background and this method
            // does not wait for it.
            var task = ctlCompany.ReloadInfoAsync();

            // Appended after positioning; only the text changes.
            if(projectSummary.IsArchived)
            {
                lblNameOrInternalName.Text += " (" + StringsBiz.Archived + ")";
            }

            // Exact text match; any other number or name never shows the welcome panel.
            if (projectSummary.NumberAndName == "000 SAMPLE PROJECT") SetUpSampleWelcome();

            // Runs for every summary, whether or not it is the sample project.
            ctlTagsNotes.LoadTagsNotes(projectSummary);
        }

        /// <summary>
        /// Shown only for the sample project. The three children start hidden in the designer, and
        /// the animator reveals them in turn.
        /// </summary>
        private void SetUpSampleWelcome()
        {
            // The container is made visible first, because the animated children sit inside it.
            pnlSampleWelcome.Visible = true;
            // Delays 0, 300 and 600 make the border, heading and blurb appear in that order.
            ControlAnimator.LeftWithFadeIn(pnlSampleWelcomeBorder, 0, 7, true);
            ControlAnimator.LeftWithFadeIn(lblSampleWelcomeHeading, 300, 7, true);
            ControlAnimator.LeftWithFadeIn(lblSampleWelcomeBlurb, 600, 7, true);
        }

        /// <summary>
        /// Replaces the related company controls with one control per entry, in array order. An
        /// empty array leaves only the main company control.
        /// </summary>
        private void BindUI(RelatedCompanyData[] relatedCompanyDatas)
        {
            // Holds ctlCompany plus any related company controls added by an earlier call.
            Control.ControlCollection controls = pnlCompanies.Controls;

            // Walks backwards so RemoveAt does not shift the indices still to be visited. The main
            // company control stays.
            for (int count = controls.Count - 1; count >= 0; count--)
            {
                Control control = controls[count];
                if (control == ctlCompany) continue;
                controls.RemoveAt(count);
            }

            foreach (RelatedCompanyData relatedCompanyData in relatedCompanyDatas)
            {
                // A new control per company. Its contact info is not loaded here, and
                // OnObjectSaved reloads it only once IsInfoLoaded is set.
                CtlCompanyContactInfo ctl = new CtlCompanyContactInfo();

                ctl.Dock = DockStyle.Top;
                ctl.Id = relatedCompanyData.CompanyId;
                ctl.Company = relatedCompanyData.Name;

                // Null until a summary has bound; in that case no contacts are excluded.
                if (m_projectSummary != null) ctl.ExcludedContactIds = m_projectSummary.GetExcludedContactIds(relatedCompanyData.CompanyId);

                // Added after its properties are set, so it is added to the panel already filled
                // in.
                pnlCompanies.Controls.Add(ctl);
                // Top-docked controls lay out from the back of the z-order, so bringing each new
                // control to the front stacks the companies below the main company in array order.
                ctl.BringToFront();
            }
        }

        /// <summary>
        /// Shows text, or textIfEmpty when text is exactly string.Empty. For example, "" shows "(No
        /// folder)" in a disabled link, while a folder path shows that path in an enabled link.
        /// Null is not treated as empty.
        /// </summary>
        private void SetTextIfNotEmpty(Control control, string text, string textIfEmpty)
        {
            // Only string.Empty counts as empty here.
            bool isEmpty = text == string.Empty;

            if (isEmpty)
                control.Text = textIfEmpty;
            else
                control.Text = text;

            // Disables the link while it shows the placeholder, so a click never tries to open the
            // placeholder as a path.
            if (control is LinkLabel) control.Enabled = !isEmpty;
        }

        /// <summary>
        /// Opens whatever lnkFolder shows. SetTextIfNotEmpty enables the link only while that text
        /// is a real folder path.
        /// </summary>
        private void OpenFolder(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessHelper.TryOpenFileLocation(lnkFolder.Text);
        }

        /// <summary>
        /// Loads the project config so that ReportContext can return a value, and only then sets up
        /// the report menu.
        /// </summary>
        private async Task SetUpReportContextAsync()
        {
            try
            {
                // Stored before the menu is set up, so the menu can already read a non-null
                // ReportContext.
                m_projectConfig = await ProjectConfig.GetProjectConfigAsync(m_projectId);
                m_reportHelper.SetUpMenuAndClickEvent(null);
            }
            catch (Exception ex)
            {
                // Failures are only dumped, not shown; ReportContext then stays null.
                ex.Dump();
            }
        }

        public ReportContext ReportContext
        {
            get
            {
                // Null until the project config has loaded, and always null if loading it failed.
                if (m_projectConfig == null) return null;
                // Builds a new ReportContext from the cached config on every get, so callers never
                // share an instance.
                return new ReportContext(m_projectConfig);
            }
        }

        //---- Documents

        public TabCtlDocumentListHelper TabCtlDocumentListHelper { get; private set; }

        /// <summary>
        /// Click handler for the new-document-collection quick link.
        /// </summary>
        private void NewDocumentCollection(object sender, EventArgs e)
        {
            // Does nothing until the summary has loaded and the main form exists.
            if (m_projectSummary == null) return;
            if (!FormMain.InstanceExists) return;
            // Hands the loaded summary to the main form, which creates the collection.
            FormMain.Instance.NewDocumentCollectionProject(m_projectSummary);
        }

        // Email

        public TabCtlEmailListHelper TabCtlEmailListHelper { get; private set; }

        /// <summary>
        /// Click handler for the new-email-box quick link. It has the same two guards as
        /// NewDocumentCollection.
        /// </summary>
        private void NewEmailBox(object sender, EventArgs e)
        {
            if (m_projectSummary == null) return;
            if (!FormMain.InstanceExists) return;
            FormMain.Instance.NewEmailBoxProject(m_projectSummary);
        }

        /// <summary>
        /// Each bind* property in this section returns the BindingSource of its list control.
        /// </summary>
        private BindingSource bindInIssues
        {
            get { return ctlInIssueList.bindList; }
        }

        /// <summary>
        /// Binds the in-issue list once for this project, with an ellipsis animation on the tab
        /// while it loads.
        /// </summary>
        private async Task BindUIInIssuesAsync()
        {
            // Each tab loads once; a non-null list means it has already been bound.
            if (ctlInIssueList.InIssueList != null) return;

            using (new EllipsisAnimator(tabInIssues))
            {
                await ctlInIssueList.BindUIAsync(m_projectId);
            }
        }

        private BindingSource bindOutIssues
        {
            get { return ctlOutIssueList.bindList; }
        }

        /// <summary>
        /// Same once-only pattern as the in-issues tab, applied to the out-issue list.
        /// </summary>
        private async Task BindUIOutIssuesAsync()
        {
            if (ctlOutIssueList.OutIssueList != null) return;

            using (new EllipsisAnimator(tabOutIssues))
            {
                await ctlOutIssueList.BindUIAsync(m_projectId);
            }
        }

        private BindingSource bindBookmarks
        {
            get { return ctlBookmarkList.bindList; }
        }

        /// <summary>
        /// Unlike the other tabs, this binds from a summary rather than from the project id.
        /// </summary>
        private async Task BindUIBookmarksAsync()
        {
            if (ctlBookmarkList.BookmarkList != null) return;

            using (new EllipsisAnimator(tabBookmarks))
            {
                // Takes a local copy of the summary, so a later bind of the page does not change
                // which summary this load uses.
                ProjectSummary project = m_projectSummary;

                try
                {
                    // The tab can be opened before the page's own summary has bound, so the
                    // summary is fetched here if needed.
                    if (project == null) project = await ProjectSummary.GetProjectSummaryAsync(m_projectId);
                    // Inside the try, so a failed summary fetch or bind shows an error without
                    // leaving the tab's animation running.
                    await ctlBookmarkList.BindUIProjectAsync(project);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }

        private BindingSource bindJobs
        {
            get { return ctlJobList.bindList; }
        }

        private async Task BindUIJobsAsync()
        {
            if (ctlJobList.JobList != null) return;

            using (new EllipsisAnimator(tabJobs))
            {
                await ctlJobList.BindUIAsync(m_projectId);
            }
        }

        private BindingSource bindModels
        {
            get { return ctlModelList.bindList; }
        }

        /// <summary>
        /// Public, so code outside this page can also start the once-only model load.
        /// </summary>
        public async Task BindUIModelsAsync()
        {
            if (ctlModelList.ModelList != null) return;

            using (new EllipsisAnimator(tabModels))
            {
                // Passes null as the second argument both here and in the reload from
                // OnObjectSaved.
                await ctlModelList.BindUIAsync(m_projectId, null);
            }
        }

        private BindingSource bindDrawings
        {
            get { return ctlDrawingList.bindList; }
        }

        /// <summary>
        /// Unlike the other tabs, this may reload a list that is already bound.
        /// </summary>
        public async Task BindUIDrawingsAsync()
        {
            // Checks IsLoading rather than the list, so a saved issue can reload drawings that are
            // already bound, but two loads never overlap.
            if (ctlDrawingList.IsLoading) return;

            using (new EllipsisAnimator(tabDrawings))
            {
                // The same three arguments are used both for the first load and for reloads.
                await ctlDrawingList.BindUIAsync(m_projectId, null, false);
            }
        }

        private BindingSource bindSitePoints
        {
            get { return ctlSitePointList.bindList; }
        }

        /// <summary>
        /// Public, and uses the same once-only guard as the other id-based tabs.
        /// </summary>
        public async Task BindUISitePointsAsync()
        {
            if (ctlSitePointList.SitePointList != null) return;

            using (new EllipsisAnimator(tabSitePoints))
            {
                await ctlSitePointList.BindUIAsync(m_projectId);
            }
        }

        private BindingSource bindGenericObjects
        {
            get { return ctlGenericObjectList.bindList; }
        }

        /// <summary>
        /// Binds the generic object list once, by project id, with the usual tab animation.
        /// </summary>
        private async Task BindUIGenericObjectsAsync()
        {
            if (ctlGenericObjectList.GenericObjectList != null) return;

            using (new EllipsisAnimator(tabGenericObjects))
            {
                await ctlGenericObjectList.BindUIAsync(m_projectId);
            }
        }

        /// <summary>
        /// Needs only the id, so it works even before the summary has loaded.
        /// </summary>
        private void EditProject(object sender, EventArgs e)
        {
            FormMain.Instance.EditProject(m_projectId);
        }

        private void SetCurrentProject(object sender, EventArgs e)
        {
            // The returned task is discarded, so the click does not wait for the main form to
            // switch projects.
            var ignore = FormMain.Instance.SetCurrentProject(m_projectId);
        }

        /// <summary>
        /// Awaits so that the handler stays alive until the main form has finished creating the new
        /// out-issue.
        /// </summary>
        private async void CreateIssue(object sender, EventArgs e)
        {
            await FormMain.Instance.NewOutIssueAsync(m_projectId);
        }

        /// <summary>
        /// Called when any object is saved. Only saves touching this project, its shown companies
        /// or its issues update the page.
        /// </summary>
        public override async void OnObjectSaved(object obj)
        {
            // Casts against each handled type in turn. Any other saved object matches none of them
            // and changes nothing.
            Project project = obj as Project;

            if (project != null)
            {
                // A save of another project is ignored.
                if (project.Id != m_projectId) return;
                
                // Rebuilds the summary from the saved project, then rebinds the companies, since
                // the related companies may have changed.
                await TryBindUIProjectSummaryAsync(project);
                await TryBindRelatedCompaniesAsync();
                return;
            }

            // The project branch returns on a match, but this branch does not, so a saved Company
            // then goes on to the OutIssue cast, which yields null.
            Company company = obj as Company;

            if (company != null)
            {
                // With no summary bound yet there is nothing to rename, because the company
                // controls are only filled after binding.
                if (m_projectSummary == null) return;

                // Renames every company control with the saved id. Contact info reloads only where
                // it was already loaded, so unopened controls stay lazy.
                foreach (Control control in pnlCompanies.Controls)
                {
                    var ctl = control as CtlCompanyContactInfo;
                    if (ctl == null) continue;

                    if (ctl.Id == company.Id)
                    {
                        // Only the shown name changes here. The control's id and excluded contacts
                        // stay as they were.
                        ctl.Company = company.Name;

                        if (ctl.IsInfoLoaded)
                        {
                            var ignored = ctl.ReloadInfoAsync();
                        }
                    }
                }
            }

            // Out-issue saves can change the collections, models and drawings of the same project.
            OutIssue outIssue = obj as OutIssue;

            if (outIssue != null)
            {
                // After an issue of this project is saved, lists that are already loaded refresh;
                // unloaded ones wait for their tab.
                if (outIssue.ProjectId == m_projectId)
                {
                    TabCtlDocumentListHelper.ReloadDocumentCollectionsIfAlreadyLoaded();
                    
                    // Calls the list directly, because BindUIModelsAsync would return at once now
                    // that ModelList is set.
                    if (ctlModelList.ModelList != null) ctlModelList.BindUIAsync(m_projectId, null); // not await
                    // Goes through BindUIDrawingsAsync, so its IsLoading guard stops overlapping
                    // reloads and the tab animates.
                    if (ctlDrawingList.DrawingList != null) BindUIDrawingsAsync(); // not await
                }
            }
        }

        /// <summary>
        /// Starts the load of a tab the first time it is shown. Each case repeats the null check
        /// that its bind method also makes.
        /// </summary>
        private void OnTabsSelectedIndexChanged(object sender, EventArgs e)
        {
            // The group heading pages and the helper pages match none of the cases below, so
            // selecting them binds nothing here.
            TabPage selectedTab = tabs.SelectedTab;

            if (selectedTab == tabInIssues)
            {
                // Starts the tab's first load without awaiting it, so tab switching is not
                // blocked.
                if (ctlInIssueList.InIssueList == null) BindUIInIssuesAsync();
            }
            else if (selectedTab == tabOutIssues)
            {
                if (ctlOutIssueList.OutIssueList == null) BindUIOutIssuesAsync();
            }
            else if (selectedTab == tabGenericObjects)
            {
                if (ctlGenericObjectList.GenericObjectList == null) BindUIGenericObjectsAsync();
            }
            else if (selectedTab == tabBookmarks)
            {
                if (ctlBookmarkList.BookmarkList == null) BindUIBookmarksAsync();
            }
            else if (selectedTab == tabJobs)
            {
                if (ctlJobList.JobList == null) BindUIJobsAsync();
            }
            else if (selectedTab == tabModels)
            {
                if (ctlModelList.ModelList == null) BindUIModelsAsync();
            }
            else if (selectedTab == tabDrawings)
            {
                if (ctlDrawingList.DrawingList == null) BindUIDrawingsAsync();
            }
            else if (selectedTab == tabSitePoints)
            {
                if (ctlSitePointList.SitePointList == null) BindUISitePointsAsync();
            }
            else if (selectedTab == tabEmailBoxes)
            {
                // Email boxes are bound during the page load; this only tells the list it is now
                // visible.
                ctlEmailBoxList.OnShown();
            }
        }

        /// <summary>
        /// Sorts whenever a page is added to tabs after construction, such as the list tabs added
        /// by the helpers.
        /// </summary>
        private void SetUpTabs()
        {
            tabs.ControlAdded += OnTabsControlAdded;
        }

        /// <summary>
        /// Every control added to tabs causes a full re-sort.
        /// </summary>
        private void OnTabsControlAdded(object sender, ControlEventArgs e)
        {
            SortTabPages();
        }

        /// <summary>
        /// The selector is also detached, so it does not rebuild on each page that the helper adds.
        /// </summary>
        void ISortTabPages.BeginInit()
        {
            // Bulk adds by the helpers between BeginInit and EndInit would otherwise sort once per
            // page.
            tabs.ControlAdded -= OnTabsControlAdded;
            tabSelector.UnsubscribeTabControlEvents();
        }

        /// <summary>
        /// Reattaches the sort handler before sorting, so later single adds sort again.
        /// </summary>
        void ISortTabPages.EndInit()
        {
            tabs.ControlAdded += OnTabsControlAdded;
            tabSelector.SubscribeTabControlEvents();
            // Sorts once and always rebuilds the selector, even when no page moved.
            SortTabPages(true);
        }

        /// <summary>
        /// Lets a helper request a sort outside a Begin/EndInit pair. The selector is rebuilt only
        /// if a page moves.
        /// </summary>
        void ISortTabPages.SortTabPages()
        {
            SortTabPages();
        }

        /// <summary>
        /// Reorders tabs into the fixed order. When passed true, it also rebuilds the selector even
        /// when no page moved.
        /// </summary>
        private void SortTabPages(bool setUpTabSelectorControls = false)
        {
            // Reentry from ControlAdded during a move returns at once.
            if (m_isSortingTabPages) return;
            // The try/finally below clears this flag even if a move throws, so later sorts are not
            // blocked.
            m_isSortingTabPages = true;

            try
            {
            TabPage selectedTab = tabs.SelectedTab;
            TabControl.TabPageCollection tabPages = tabs.TabPages;

            // Get tabs in expected order

            List<TabPage> tabsInOrder = new List<TabPage>();
            // Keys are page titles, converted to SortValueItem on ContainsKey and Add, so each
            // dictionary enumerates its pages in that type's order.
            SortedDictionary<SortValueItem, TabPage> actorTabs = new SortedDictionary<SortValueItem, TabPage>();
            SortedDictionary<SortValueItem, TabPage> documentTabs = new SortedDictionary<SortValueItem, TabPage>();

            // Fixed order: project info, bookmarks, both issue tabs and generic objects, then the
            // CAD group and its tabs, then the email group. Email list tabs come next sorted by
            // title, then the documents group and document list tabs sorted by title, then any
            // other page.
            tabsInOrder.Add(tabProject);
            tabsInOrder.Add(tabBookmarks);
            tabsInOrder.Add(tabInIssues);
            tabsInOrder.Add(tabOutIssues);
            tabsInOrder.Add(tabGenericObjects);

            tabsInOrder.Add(tabGroupCAD);
            tabsInOrder.Add(tabJobs);
            tabsInOrder.Add(tabModels);
            tabsInOrder.Add(tabDrawings);
            tabsInOrder.Add(tabSitePoints);

            tabsInOrder.Add(tabGroupEmail);
            tabsInOrder.Add(tabEmailBoxes);

            // Only pages whose first control is a CtlEmailList go into actorTabs. The fixed pages
            // and group headings fail that test.
            foreach (TabPage tab in tabPages)
            {
                string key = tab.Text;
                // A second page with the same title is left out here and is appended later by the
                // catch-all loop.
                if (actorTabs.ContainsKey(key)) continue;
                // Pages without controls, such as group headings, cannot be list tabs.
                if (tab.Controls.Count == 0) continue;

                Control ctl = tab.Controls[0];
                // Only the first control of a page is checked, so a page whose email list is not
                // its first control is left to the catch-all loop.
                if (!(ctl is CtlEmailList)) continue;

                // The ContainsKey check above keeps this Add from throwing on a second page with
                // the same title.
                actorTabs.Add(key, tab);
            }

            foreach (KeyValuePair<SortValueItem, TabPage> kvp in actorTabs)
            {
                tabsInOrder.Add(kvp.Value);
            }

            tabsInOrder.Add(tabGroupDocuments);
            tabsInOrder.Add(tabDocumentCollections);

            // Same scan as for email, this time collecting pages whose first control is a
            // CtlDocumentList.
            foreach (TabPage tab in tabPages)
            {
                string key = tab.Text;
                if (documentTabs.ContainsKey(key)) continue;
                if (tab.Controls.Count == 0) continue;

                Control ctl = tab.Controls[0];
                // A page whose first control is a CtlEmailList fails this test, so it is not added
                // a second time here.
                if (!(ctl is CtlDocumentList)) continue;

                documentTabs.Add(key, tab);
            }

            foreach (KeyValuePair<SortValueItem, TabPage> kvp in documentTabs)
            {
                tabsInOrder.Add(kvp.Value);
            }

            // Pages not placed above keep their current relative order at the end.
            foreach (TabPage tab in tabPages)
            {
                // Contains uses reference equality, so a page is skipped only when it is the same
                // page object already placed.
                if (tabsInOrder.Contains(tab)) continue;
                    tabsInOrder.Add(tab);
            }

            // Sort them

            bool isMoved = false;

            // Places each page at its target index. A page in the order list but not in the
            // control is inserted.
            for (int count = 0; count < tabsInOrder.Count; count++)
            {
                // For example, with pages [A, C, B] and a target of [A, B, C]: A is in place, B
                // moves from index 2 to 1, C is then in place, and the result is one move.
                TabPage correctTab = tabsInOrder[count];

                // A page only in the target list, such as a group heading that is not in tabs,
                // skips removal and is inserted directly.
                if (tabPages.Contains(correctTab))
                {
                    // Pages already in place are not touched, so a sorted control raises no
                    // events.
                    if (tabPages.IndexOf(correctTab) == count) continue;
                    // Removed before the insert because a TabPage can sit in the collection only
                    // once. The insert below raises ControlAdded again, which the flag absorbs.
                    tabPages.Remove(correctTab);
                }

                // Inserts at the target index, so every earlier index already holds its final
                // page.
                tabPages.Insert(count, correctTab);
                isMoved = true;
            }

            // The selector is rebuilt only when something moved or EndInit asks for it.
            if (isMoved || setUpTabSelectorControls) tabSelector.SetUpControls();
            }
            finally
            {
                // Cleared only after the selector has been rebuilt, so any ControlAdded that the
                // rebuild raises does not start another sort.
                m_isSortingTabPages = false;
            }
        }

        /// <summary>
        /// Disposes the component container, which holds imageList and toolTip, and then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The designer adds the pages to tabs in the same order that SortTabPages builds, so a
        /// sort with no helper pages moves nothing. Besides the layout, it wires the folder link,
        /// tab selection and five quick-link buttons to this form's handlers. btnCreateReport gets
        /// no click handler here because ReportHelper sets it up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lnkFolder = new LnkLabel();
            this.pnlSplt = new System.Windows.Forms.Panel();
            this.splt = new System.Windows.Forms.SpltContainer();
            this.tabSelector = new System.Windows.Forms.TabControlPageSelector();
            this.tabs = new System.Windows.Forms.TabControlWithoutTabs();
            this.tabProject = new System.Windows.Forms.TabPage();
            this.pnlProject = new System.Windows.Forms.Panel();
            this.pnlProjectFill = new System.Windows.Forms.Panel();
            this.spltProjectFill = new System.Windows.Forms.SpltContainer();
            this.pnlCompanies = new System.Windows.Forms.Panel();
            this.ctlCompany = new CtlCompanyContactInfo();
            this.pnlCompaniesTop = new System.Windows.Forms.Panel();
            this.lblLineCompanies = new LblLine();
            this.lblCompanies = new LblHeadingTny();
            this.ctlTagsNotes = new CtlTagsNotesView();
            this.pnlSampleWelcome = new System.Windows.Forms.Panel();
            this.pnlSampleWelcomeBorder = new System.Windows.Forms.Panel();
            this.pnlSampleWelcomeContent = new System.Windows.Forms.Panel();
            this.lblSampleWelcomeHeading = new LblHeadingLrg();
            this.lblSampleWelcomeBlurb = new LblHeadingMed();
            this.pnlProjectTop = new System.Windows.Forms.Panel();
            this.lblNumber = new LblLabel();
            this.lblName = new LblLabel();
            this.lblNameOrInternalName = new System.Windows.Forms.LblLabel();
            this.pnlQuickLinks = new System.Windows.Forms.Panel();
            this.btnCreateReport = new BtnDropDown();
            this.btnNewDocumentCollection = new BtnButton();
            this.btnNewEmailBox = new BtnButton();
            this.btnCreateIssue = new BtnButton();
            this.btnSetCurrentProject = new BtnButton();
            this.btnEditProject = new BtnButton();
            this.btnReloadFromDatabase = new BtnButton();
            this.tabBookmarks = new System.Windows.Forms.TabPage();
            this.ctlBookmarkList = new CtlBookmarkList();
            this.tabInIssues = new System.Windows.Forms.TabPage();
            this.ctlInIssueList = new CtlInIssueList();
            this.tabOutIssues = new System.Windows.Forms.TabPage();
            this.ctlOutIssueList = new CtlOutIssueList();
            this.tabGenericObjects = new System.Windows.Forms.TabPage();
            this.ctlGenericObjectList = new Dravidor.Cooperative.WindowsUI.CtlGenericObjectList();
            this.tabGroupCAD = new System.Windows.Forms.TabPageGroupName();
            this.tabJobs = new System.Windows.Forms.TabPage();
            this.ctlJobList = new CtlJobList();
            this.tabModels = new System.Windows.Forms.TabPage();
            this.ctlModelList = new CtlModelList();
            this.tabDrawings = new System.Windows.Forms.TabPage();
            this.ctlDrawingList = new CtlDrawingList();
            this.tabSitePoints = new System.Windows.Forms.TabPage();
            this.ctlSitePointList = new CtlSitePointList();
            this.tabGroupEmail = new System.Windows.Forms.TabPageGroupName();
            this.tabEmailBoxes = new System.Windows.Forms.TabPage();
            this.ctlEmailBoxList = new CtlEmailBoxList();
            this.tabGroupDocuments = new System.Windows.Forms.TabPageGroupName();
            this.tabDocumentCollections = new System.Windows.Forms.TabPage();
            this.ctlDocumentCollectionList = new CtlDocumentCollectionList();
            this.pnlSplt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splt)).BeginInit();
            this.splt.Panel1.SuspendLayout();
            this.splt.Panel2.SuspendLayout();
            this.splt.SuspendLayout();
            this.tabs.SuspendLayout();
            this.tabProject.SuspendLayout();
            this.pnlProject.SuspendLayout();
            this.pnlProjectFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spltProjectFill)).BeginInit();
            this.spltProjectFill.Panel1.SuspendLayout();
            this.spltProjectFill.Panel2.SuspendLayout();
            this.spltProjectFill.SuspendLayout();
            this.pnlCompanies.SuspendLayout();
            this.pnlCompaniesTop.SuspendLayout();
            this.pnlSampleWelcome.SuspendLayout();
            this.pnlSampleWelcomeBorder.SuspendLayout();
            this.pnlSampleWelcomeContent.SuspendLayout();
            this.pnlProjectTop.SuspendLayout();
            this.pnlQuickLinks.SuspendLayout();
            this.tabBookmarks.SuspendLayout();
            this.tabInIssues.SuspendLayout();
            this.tabOutIssues.SuspendLayout();
            this.tabGenericObjects.SuspendLayout();
            this.tabJobs.SuspendLayout();
            this.tabModels.SuspendLayout();
            this.tabDrawings.SuspendLayout();
            this.tabSitePoints.SuspendLayout();
            this.tabEmailBoxes.SuspendLayout();
            this.tabDocumentCollections.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lnkFolder
            // 
            this.lnkFolder.AutoSize = true;
            this.lnkFolder.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
            this.lnkFolder.Location = new System.Drawing.Point(3, 65);
            this.lnkFolder.Name = "lnkFolder";
            this.lnkFolder.Size = new System.Drawing.Size(65, 15);
            this.lnkFolder.TabIndex = 6;
            this.lnkFolder.TabStop = true;
            this.lnkFolder.Text = "(No folder)";
            this.toolTip.SetToolTip(this.lnkFolder, "Open project folder");
            this.lnkFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenFolder);
            // 
            // pnlSplt
            // 
            this.pnlSplt.Controls.Add(this.splt);
            this.pnlSplt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplt.Location = new System.Drawing.Point(0, 0);
            this.pnlSplt.Name = "pnlSplt";
            this.pnlSplt.Size = new System.Drawing.Size(784, 681);
            this.pnlSplt.TabIndex = 1;
            // 
            // splt
            // 
            this.splt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splt.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splt.Location = new System.Drawing.Point(0, 0);
            this.splt.Name = "splt";
            // 
            // splt.Panel1
            // 
            this.splt.Panel1.Controls.Add(this.tabSelector);
            // 
            // splt.Panel2
            // 
            this.splt.Panel2.Controls.Add(this.tabs);
            this.splt.Size = new System.Drawing.Size(784, 681);
            this.splt.SplitterDistance = 180;
            this.splt.TabIndex = 2;
            // 
            // tabSelector
            // 
            this.tabSelector.AutoScroll = true;
            this.tabSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSelector.Location = new System.Drawing.Point(0, 0);
            this.tabSelector.Name = "tabSelector";
            this.tabSelector.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.tabSelector.RadioButtonPaddingLeft = 9;
            this.tabSelector.Size = new System.Drawing.Size(180, 681);
            this.tabSelector.TabControl = this.tabs;
            this.tabSelector.TabIndex = 0;
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabProject);
            this.tabs.Controls.Add(this.tabBookmarks);
            this.tabs.Controls.Add(this.tabInIssues);
            this.tabs.Controls.Add(this.tabOutIssues);
            this.tabs.Controls.Add(this.tabGenericObjects);
            this.tabs.Controls.Add(this.tabGroupCAD);
            this.tabs.Controls.Add(this.tabJobs);
            this.tabs.Controls.Add(this.tabModels);
            this.tabs.Controls.Add(this.tabDrawings);
            this.tabs.Controls.Add(this.tabSitePoints);
            this.tabs.Controls.Add(this.tabGroupEmail);
            this.tabs.Controls.Add(this.tabEmailBoxes);
            this.tabs.Controls.Add(this.tabGroupDocuments);
            this.tabs.Controls.Add(this.tabDocumentCollections);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.ImageList = this.imageList;
            this.tabs.Location = new System.Drawing.Point(0, 0);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(600, 681);
            this.tabs.TabIndex = 1;
            this.tabs.SelectedIndexChanged += new System.EventHandler(this.OnTabsSelectedIndexChanged);
            // 
            // tabProject
            // 
            this.tabProject.Controls.Add(this.pnlProject);
            this.tabProject.Location = new System.Drawing.Point(4, 44);
            this.tabProject.Name = "tabProject";
            this.tabProject.Size = new System.Drawing.Size(592, 633);
            this.tabProject.TabIndex = 7;
            this.tabProject.Text = "Project info";
            // 
            // pnlProject
            // 
            this.pnlProject.Controls.Add(this.pnlProjectFill);
            this.pnlProject.Controls.Add(this.pnlQuickLinks);
            this.pnlProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProject.Location = new System.Drawing.Point(0, 0);
            this.pnlProject.Name = "pnlProject";
            this.pnlProject.Size = new System.Drawing.Size(592, 633);
            this.pnlProject.TabIndex = 0;
            // 
            // pnlProjectFill
            // 
            this.pnlProjectFill.Controls.Add(this.spltProjectFill);
            this.pnlProjectFill.Controls.Add(this.pnlSampleWelcome);
            this.pnlProjectFill.Controls.Add(this.pnlProjectTop);
            this.pnlProjectFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProjectFill.Location = new System.Drawing.Point(0, 0);
            this.pnlProjectFill.Name = "pnlProjectFill";
            this.pnlProjectFill.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.pnlProjectFill.Size = new System.Drawing.Size(392, 633);
            this.pnlProjectFill.TabIndex = 0;
            // 
            // spltProjectFill
            // 
            this.spltProjectFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltProjectFill.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spltProjectFill.Location = new System.Drawing.Point(0, 235);
            this.spltProjectFill.Name = "spltProjectFill";
            this.spltProjectFill.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spltProjectFill.Panel1
            // 
            this.spltProjectFill.Panel1.Controls.Add(this.pnlCompanies);
            this.spltProjectFill.Panel1.Controls.Add(this.pnlCompaniesTop);
            this.spltProjectFill.Panel1.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
            // 
            // spltProjectFill.Panel2
            // 
            this.spltProjectFill.Panel2.Controls.Add(this.ctlTagsNotes);
            this.spltProjectFill.Size = new System.Drawing.Size(386, 398);
            this.spltProjectFill.SplitterDistance = 300;
            this.spltProjectFill.TabIndex = 3;
            this.spltProjectFill.UseSettingsSplitContainer = true;
            // 
            // pnlCompanies
            // 
            this.pnlCompanies.AutoScroll = true;
            this.pnlCompanies.Controls.Add(this.ctlCompany);
            this.pnlCompanies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCompanies.Location = new System.Drawing.Point(0, 29);
            this.pnlCompanies.Name = "pnlCompanies";
            this.pnlCompanies.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pnlCompanies.Size = new System.Drawing.Size(380, 271);
            this.pnlCompanies.TabIndex = 1;
            // 
            // ctlCompany
            // 
            this.ctlCompany.AutoScroll = true;
            this.ctlCompany.Company = "(No company)";
            this.ctlCompany.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlCompany.ExcludedContactIds = null;
            this.ctlCompany.Id = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ctlCompany.Location = new System.Drawing.Point(6, 0);
            this.ctlCompany.Name = "ctlCompany";
            this.ctlCompany.Size = new System.Drawing.Size(374, 23);
            this.ctlCompany.TabIndex = 1;
            this.ctlCompany.Visible = false;
            // 
            // pnlCompaniesTop
            // 
            this.pnlCompaniesTop.Controls.Add(this.lblLineCompanies);
            this.pnlCompaniesTop.Controls.Add(this.lblCompanies);
            this.pnlCompaniesTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCompaniesTop.Location = new System.Drawing.Point(0, 6);
            this.pnlCompaniesTop.Name = "pnlCompaniesTop";
            this.pnlCompaniesTop.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlCompaniesTop.Size = new System.Drawing.Size(380, 23);
            this.pnlCompaniesTop.TabIndex = 0;
            // 
            // lblLineCompanies
            // 
            this.lblLineCompanies.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLineCompanies.Location = new System.Drawing.Point(3, 19);
            this.lblLineCompanies.Name = "lblLineCompanies";
            this.lblLineCompanies.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblLineCompanies.Size = new System.Drawing.Size(377, 1);
            this.lblLineCompanies.TabIndex = 1;
            // 
            // lblCompanies
            // 
            this.lblCompanies.AutoSize = true;
            this.lblCompanies.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCompanies.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblCompanies.Location = new System.Drawing.Point(3, 0);
            this.lblCompanies.Name = "lblCompanies";
            this.lblCompanies.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblCompanies.Size = new System.Drawing.Size(71, 19);
            this.lblCompanies.TabIndex = 0;
            this.lblCompanies.Text = "COMPANIES";
            // 
            // ctlTagsNotes
            // 
            this.ctlTagsNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlTagsNotes.Location = new System.Drawing.Point(0, 0);
            this.ctlTagsNotes.Name = "ctlTagsNotes";
            this.ctlTagsNotes.Padding = new System.Windows.Forms.Padding(3, 3, 6, 0);
            this.ctlTagsNotes.Size = new System.Drawing.Size(386, 94);
            this.ctlTagsNotes.TabIndex = 0;
            // 
            // pnlSampleWelcome
            // 
            this.pnlSampleWelcome.Controls.Add(this.pnlSampleWelcomeBorder);
            this.pnlSampleWelcome.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSampleWelcome.Location = new System.Drawing.Point(0, 83);
            this.pnlSampleWelcome.Name = "pnlSampleWelcome";
            this.pnlSampleWelcome.Size = new System.Drawing.Size(386, 152);
            this.pnlSampleWelcome.TabIndex = 1;
            this.pnlSampleWelcome.Visible = false;
            // 
            // pnlSampleWelcomeBorder
            // 
            this.pnlSampleWelcomeBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlSampleWelcomeBorder.Controls.Add(this.pnlSampleWelcomeContent);
            this.pnlSampleWelcomeBorder.Location = new System.Drawing.Point(6, 6);
            this.pnlSampleWelcomeBorder.Name = "pnlSampleWelcomeBorder";
            this.pnlSampleWelcomeBorder.Padding = new System.Windows.Forms.Padding(1);
            this.pnlSampleWelcomeBorder.Size = new System.Drawing.Size(361, 140);
            this.pnlSampleWelcomeBorder.TabIndex = 2;
            this.pnlSampleWelcomeBorder.Visible = false;
            // 
            // pnlSampleWelcomeContent
            // 
            this.pnlSampleWelcomeContent.BackColor = System.Drawing.SystemColors.Window;
            this.pnlSampleWelcomeContent.Controls.Add(this.lblSampleWelcomeHeading);
            this.pnlSampleWelcomeContent.Controls.Add(this.lblSampleWelcomeBlurb);
            this.pnlSampleWelcomeContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSampleWelcomeContent.Location = new System.Drawing.Point(1, 1);
            this.pnlSampleWelcomeContent.Name = "pnlSampleWelcomeContent";
            this.pnlSampleWelcomeContent.Size = new System.Drawing.Size(359, 138);
            this.pnlSampleWelcomeContent.TabIndex = 0;
            // 
            // lblSampleWelcomeHeading
            // 
            this.lblSampleWelcomeHeading.AutoSize = true;
            this.lblSampleWelcomeHeading.Location = new System.Drawing.Point(11, 9);
            this.lblSampleWelcomeHeading.Name = "lblSampleWelcomeHeading";
            this.lblSampleWelcomeHeading.Size = new System.Drawing.Size(328, 32);
            this.lblSampleWelcomeHeading.TabIndex = 1;
            this.lblSampleWelcomeHeading.Text = "Welcome to the sample project";
            this.lblSampleWelcomeHeading.Visible = false;
            // 
            // lblSampleWelcomeBlurb
            // 
            this.lblSampleWelcomeBlurb.AutoSize = true;
            this.lblSampleWelcomeBlurb.Location = new System.Drawing.Point(13, 53);
            this.lblSampleWelcomeBlurb.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblSampleWelcomeBlurb.Name = "lblSampleWelcomeBlurb";
            this.lblSampleWelcomeBlurb.Size = new System.Drawing.Size(279, 63);
            this.lblSampleWelcomeBlurb.TabIndex = 0;
            this.lblSampleWelcomeBlurb.Text = "Check out the sample bookmarks, CAD\r\ndrawings, emails and documents by\r\nclicking " +
    "on the tabs on the left.";
            this.lblSampleWelcomeBlurb.Visible = false;
            // 
            // pnlProjectTop
            // 
            this.pnlProjectTop.Controls.Add(this.lblNumber);
            this.pnlProjectTop.Controls.Add(this.lnkFolder);
            this.pnlProjectTop.Controls.Add(this.lblName);
            this.pnlProjectTop.Controls.Add(this.lblNameOrInternalName);
            this.pnlProjectTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProjectTop.Location = new System.Drawing.Point(0, 0);
            this.pnlProjectTop.Name = "pnlProjectTop";
            this.pnlProjectTop.Size = new System.Drawing.Size(386, 83);
            this.pnlProjectTop.TabIndex = 0;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.lblNumber.Location = new System.Drawing.Point(0, 6);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(117, 32);
            this.lblNumber.TabIndex = 8;
            this.lblNumber.Text = "(Number)";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(3, 44);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(47, 15);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "(Name)";
            // 
            // lblNameOrInternalName
            // 
            this.lblNameOrInternalName.AutoEllipsis = true;
            this.lblNameOrInternalName.AutoSize = true;
            this.lblNameOrInternalName.Font = new System.Drawing.Font("Segoe UI Light", 18F);
            this.lblNameOrInternalName.Location = new System.Drawing.Point(123, 6);
            this.lblNameOrInternalName.Name = "lblNameOrInternalName";
            this.lblNameOrInternalName.Size = new System.Drawing.Size(264, 32);
            this.lblNameOrInternalName.TabIndex = 5;
            this.lblNameOrInternalName.Text = "(Name or internal name)";
            // 
            // pnlQuickLinks
            // 
            this.pnlQuickLinks.Controls.Add(this.btnCreateReport);
            this.pnlQuickLinks.Controls.Add(this.btnNewDocumentCollection);
            this.pnlQuickLinks.Controls.Add(this.btnNewEmailBox);
            this.pnlQuickLinks.Controls.Add(this.btnCreateIssue);
            this.pnlQuickLinks.Controls.Add(this.btnSetCurrentProject);
            this.pnlQuickLinks.Controls.Add(this.btnEditProject);
            this.pnlQuickLinks.Controls.Add(this.btnReloadFromDatabase);
            this.pnlQuickLinks.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlQuickLinks.Location = new System.Drawing.Point(392, 0);
            this.pnlQuickLinks.Name = "pnlQuickLinks";
            this.pnlQuickLinks.Padding = new System.Windows.Forms.Padding(0, 12, 0, 12);
            this.pnlQuickLinks.Size = new System.Drawing.Size(200, 633);
            this.pnlQuickLinks.TabIndex = 100;
            // 
            // btnCreateReport
            // 
            this.btnCreateReport.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnCreateReport.DropDownMenuAlignRight = true;
            this.btnCreateReport.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnCreateReport.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Report16;
            this.btnCreateReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateReport.IsLightweight = true;
            this.btnCreateReport.Location = new System.Drawing.Point(0, 174);
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.btnCreateReport.Size = new System.Drawing.Size(200, 27);
            this.btnCreateReport.TabIndex = 6;
            this.btnCreateReport.Text = " Create report...";
            this.btnCreateReport.UseVisualStyleBackColor = false;
            // 
            // btnNewDocumentCollection
            // 
            this.btnNewDocumentCollection.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnNewDocumentCollection.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnNewDocumentCollection.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.DocumentCollection16;
            this.btnNewDocumentCollection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewDocumentCollection.IsLightweight = true;
            this.btnNewDocumentCollection.Location = new System.Drawing.Point(0, 147);
            this.btnNewDocumentCollection.Name = "btnNewDocumentCollection";
            this.btnNewDocumentCollection.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.btnNewDocumentCollection.Size = new System.Drawing.Size(200, 27);
            this.btnNewDocumentCollection.TabIndex = 5;
            this.btnNewDocumentCollection.Text = " New document collection...";
            this.btnNewDocumentCollection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNewDocumentCollection.UseVisualStyleBackColor = false;
            this.btnNewDocumentCollection.Click += new System.EventHandler(this.NewDocumentCollection);
            // 
            // btnNewEmailBox
            // 
            this.btnNewEmailBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnNewEmailBox.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnNewEmailBox.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.EmailBox16;
            this.btnNewEmailBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewEmailBox.IsLightweight = true;
            this.btnNewEmailBox.Location = new System.Drawing.Point(0, 120);
            this.btnNewEmailBox.Name = "btnNewEmailBox";
            this.btnNewEmailBox.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.btnNewEmailBox.Size = new System.Drawing.Size(200, 27);
            this.btnNewEmailBox.TabIndex = 4;
            this.btnNewEmailBox.Text = " New email box...";
            this.btnNewEmailBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNewEmailBox.UseVisualStyleBackColor = false;
            this.btnNewEmailBox.Click += new System.EventHandler(this.NewEmailBox);
            // 
            // btnCreateIssue
            // 
            this.btnCreateIssue.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnCreateIssue.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnCreateIssue.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OutIssue16;
            this.btnCreateIssue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateIssue.IsLightweight = true;
            this.btnCreateIssue.Location = new System.Drawing.Point(0, 93);
            this.btnCreateIssue.Name = "btnCreateIssue";
            this.btnCreateIssue.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.btnCreateIssue.Size = new System.Drawing.Size(200, 27);
            this.btnCreateIssue.TabIndex = 3;
            this.btnCreateIssue.Text = " Create issue...";
            this.btnCreateIssue.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCreateIssue.UseVisualStyleBackColor = false;
            this.btnCreateIssue.Click += new System.EventHandler(this.CreateIssue);
            // 
            // btnSetCurrentProject
            // 
            this.btnSetCurrentProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSetCurrentProject.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnSetCurrentProject.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Success16;
            this.btnSetCurrentProject.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetCurrentProject.IsLightweight = true;
            this.btnSetCurrentProject.Location = new System.Drawing.Point(0, 66);
            this.btnSetCurrentProject.Name = "btnSetCurrentProject";
            this.btnSetCurrentProject.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.btnSetCurrentProject.Size = new System.Drawing.Size(200, 27);
            this.btnSetCurrentProject.TabIndex = 2;
            this.btnSetCurrentProject.Text = " Set current project";
            this.btnSetCurrentProject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSetCurrentProject.UseVisualStyleBackColor = false;
            this.btnSetCurrentProject.Click += new System.EventHandler(this.SetCurrentProject);
            // 
            // btnEditProject
            // 
            this.btnEditProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnEditProject.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnEditProject.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.btnEditProject.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditProject.IsLightweight = true;
            this.btnEditProject.Location = new System.Drawing.Point(0, 39);
            this.btnEditProject.Name = "btnEditProject";
            this.btnEditProject.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.btnEditProject.Size = new System.Drawing.Size(200, 27);
            this.btnEditProject.TabIndex = 1;
            this.btnEditProject.Text = " Edit project...";
            this.btnEditProject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEditProject.UseVisualStyleBackColor = false;
            this.btnEditProject.Click += new System.EventHandler(this.EditProject);
            // 
            // btnReloadFromDatabase
            // 
            this.btnReloadFromDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnReloadFromDatabase.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnReloadFromDatabase.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReloadFromDatabase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReloadFromDatabase.IsLightweight = true;
            this.btnReloadFromDatabase.Location = new System.Drawing.Point(0, 12);
            this.btnReloadFromDatabase.Name = "btnReloadFromDatabase";
            this.btnReloadFromDatabase.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.btnReloadFromDatabase.Size = new System.Drawing.Size(200, 27);
            this.btnReloadFromDatabase.TabIndex = 0;
            this.btnReloadFromDatabase.Text = " Reload from database";
            this.btnReloadFromDatabase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReloadFromDatabase.UseVisualStyleBackColor = false;
            this.btnReloadFromDatabase.Click += new System.EventHandler(this.ReloadFromDatabase);
            // 
            // tabBookmarks
            // 
            this.tabBookmarks.Controls.Add(this.ctlBookmarkList);
            this.tabBookmarks.Location = new System.Drawing.Point(4, 44);
            this.tabBookmarks.Name = "tabBookmarks";
            this.tabBookmarks.Size = new System.Drawing.Size(592, 633);
            this.tabBookmarks.TabIndex = 13;
            this.tabBookmarks.Text = "Bookmarks";
            // 
            // ctlBookmarkList
            // 
            this.ctlBookmarkList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlBookmarkList.IsGridFooterVisible = false;
            this.ctlBookmarkList.Location = new System.Drawing.Point(0, 0);
            this.ctlBookmarkList.Name = "ctlBookmarkList";
            this.ctlBookmarkList.Padding = new System.Windows.Forms.Padding(0, 6, 6, 12);
            this.ctlBookmarkList.Size = new System.Drawing.Size(592, 633);
            this.ctlBookmarkList.TabIndex = 0;
            // 
            // tabInIssues
            // 
            this.tabInIssues.Controls.Add(this.ctlInIssueList);
            this.tabInIssues.Location = new System.Drawing.Point(4, 44);
            this.tabInIssues.Name = "tabInIssues";
            this.tabInIssues.Size = new System.Drawing.Size(592, 633);
            this.tabInIssues.TabIndex = 1;
            this.tabInIssues.Text = "Issues in";
            // 
            // ctlInIssueList
            // 
            this.ctlInIssueList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlInIssueList.Location = new System.Drawing.Point(0, 0);
            this.ctlInIssueList.Name = "ctlInIssueList";
            this.ctlInIssueList.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
            this.ctlInIssueList.Size = new System.Drawing.Size(592, 633);
            this.ctlInIssueList.TabIndex = 0;
            // 
            // tabOutIssues
            // 
            this.tabOutIssues.Controls.Add(this.ctlOutIssueList);
            this.tabOutIssues.Location = new System.Drawing.Point(4, 44);
            this.tabOutIssues.Name = "tabOutIssues";
            this.tabOutIssues.Size = new System.Drawing.Size(592, 633);
            this.tabOutIssues.TabIndex = 2;
            this.tabOutIssues.Text = "Issues out";
            // 
            // ctlOutIssueList
            // 
            this.ctlOutIssueList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlOutIssueList.Location = new System.Drawing.Point(0, 0);
            this.ctlOutIssueList.Name = "ctlOutIssueList";
            this.ctlOutIssueList.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
            this.ctlOutIssueList.Size = new System.Drawing.Size(592, 633);
            this.ctlOutIssueList.TabIndex = 0;
            // 
            // tabGenericObjects
            // 
            this.tabGenericObjects.Controls.Add(this.ctlGenericObjectList);
            this.tabGenericObjects.Location = new System.Drawing.Point(4, 44);
            this.tabGenericObjects.Name = "tabGenericObjects";
            this.tabGenericObjects.Size = new System.Drawing.Size(592, 633);
            this.tabGenericObjects.TabIndex = 6;
            this.tabGenericObjects.Text = "Generic objects";
            // 
            // ctlGenericObjectList
            // 
            this.ctlGenericObjectList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlGenericObjectList.Location = new System.Drawing.Point(0, 0);
            this.ctlGenericObjectList.Name = "ctlGenericObjectList";
            this.ctlGenericObjectList.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
            this.ctlGenericObjectList.Size = new System.Drawing.Size(592, 633);
            this.ctlGenericObjectList.TabIndex = 0;
            // 
            // tabGroupCAD
            // 
            this.tabGroupCAD.Location = new System.Drawing.Point(4, 44);
            this.tabGroupCAD.Name = "tabGroupCAD";
            this.tabGroupCAD.Padding = new System.Windows.Forms.Padding(3);
            this.tabGroupCAD.Size = new System.Drawing.Size(592, 633);
            this.tabGroupCAD.TabIndex = 8;
            this.tabGroupCAD.Text = "CAD";
            this.tabGroupCAD.UseVisualStyleBackColor = true;
            // 
            // tabJobs
            // 
            this.tabJobs.Controls.Add(this.ctlJobList);
            this.tabJobs.Location = new System.Drawing.Point(4, 44);
            this.tabJobs.Name = "tabJobs";
            this.tabJobs.Size = new System.Drawing.Size(592, 633);
            this.tabJobs.TabIndex = 3;
            this.tabJobs.Text = "Jobs";
            // 
            // ctlJobList
            // 
            this.ctlJobList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlJobList.Location = new System.Drawing.Point(0, 0);
            this.ctlJobList.Name = "ctlJobList";
            this.ctlJobList.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
            this.ctlJobList.Size = new System.Drawing.Size(592, 633);
            this.ctlJobList.TabIndex = 0;
            // 
            // tabModels
            // 
            this.tabModels.Controls.Add(this.ctlModelList);
            this.tabModels.Location = new System.Drawing.Point(4, 44);
            this.tabModels.Name = "tabModels";
            this.tabModels.Size = new System.Drawing.Size(592, 633);
            this.tabModels.TabIndex = 5;
            this.tabModels.Text = "Models";
            // 
            // ctlModelList
            // 
            this.ctlModelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlModelList.Location = new System.Drawing.Point(0, 0);
            this.ctlModelList.Name = "ctlModelList";
            this.ctlModelList.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
            this.ctlModelList.Size = new System.Drawing.Size(592, 633);
            this.ctlModelList.TabIndex = 0;
            // 
            // tabDrawings
            // 
            this.tabDrawings.Controls.Add(this.ctlDrawingList);
            this.tabDrawings.Location = new System.Drawing.Point(4, 44);
            this.tabDrawings.Name = "tabDrawings";
            this.tabDrawings.Size = new System.Drawing.Size(592, 633);
            this.tabDrawings.TabIndex = 4;
            this.tabDrawings.Text = "Drawings";
            // 
            // ctlDrawingList
            // 
            this.ctlDrawingList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDrawingList.Location = new System.Drawing.Point(0, 0);
            this.ctlDrawingList.Name = "ctlDrawingList";
            this.ctlDrawingList.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
            this.ctlDrawingList.Size = new System.Drawing.Size(592, 633);
            this.ctlDrawingList.TabIndex = 0;
            // 
            // tabSitePoints
            // 
            this.tabSitePoints.Controls.Add(this.ctlSitePointList);
            this.tabSitePoints.Location = new System.Drawing.Point(4, 44);
            this.tabSitePoints.Name = "tabSitePoints";
            this.tabSitePoints.Size = new System.Drawing.Size(592, 633);
            this.tabSitePoints.TabIndex = 14;
            this.tabSitePoints.Text = "Site points";
            // 
            // ctlSitePointList
            // 
            this.ctlSitePointList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlSitePointList.Location = new System.Drawing.Point(0, 0);
            this.ctlSitePointList.Name = "ctlSitePointList";
            this.ctlSitePointList.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
            this.ctlSitePointList.Size = new System.Drawing.Size(592, 633);
            this.ctlSitePointList.TabIndex = 0;
            // 
            // tabGroupEmail
            // 
            this.tabGroupEmail.Location = new System.Drawing.Point(4, 44);
            this.tabGroupEmail.Name = "tabGroupEmail";
            this.tabGroupEmail.Size = new System.Drawing.Size(592, 633);
            this.tabGroupEmail.TabIndex = 11;
            this.tabGroupEmail.Text = "EMAIL";
            this.tabGroupEmail.UseVisualStyleBackColor = true;
            // 
            // tabEmailBoxes
            // 
            this.tabEmailBoxes.BackColor = System.Drawing.SystemColors.Control;
            this.tabEmailBoxes.Controls.Add(this.ctlEmailBoxList);
            this.tabEmailBoxes.Location = new System.Drawing.Point(4, 44);
            this.tabEmailBoxes.Name = "tabEmailBoxes";
            this.tabEmailBoxes.Size = new System.Drawing.Size(592, 633);
            this.tabEmailBoxes.TabIndex = 9;
            this.tabEmailBoxes.Text = "Email boxes";
            // 
            // ctlEmailBoxList
            // 
            this.ctlEmailBoxList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlEmailBoxList.FromAddress = null;
            this.ctlEmailBoxList.IsGridFooterVisible = false;
            this.ctlEmailBoxList.Location = new System.Drawing.Point(0, 0);
            this.ctlEmailBoxList.Name = "ctlEmailBoxList";
            this.ctlEmailBoxList.OwnerGroup = RalnoVel.TelriRex.Business.OwnerGroup.Project;
            this.ctlEmailBoxList.Padding = new System.Windows.Forms.Padding(0, 6, 6, 12);
            this.ctlEmailBoxList.Size = new System.Drawing.Size(592, 633);
            this.ctlEmailBoxList.TabIndex = 0;
            this.ctlEmailBoxList.ToAddresses = null;
            // 
            // tabGroupDocuments
            // 
            this.tabGroupDocuments.Location = new System.Drawing.Point(4, 44);
            this.tabGroupDocuments.Name = "tabGroupDocuments";
            this.tabGroupDocuments.Size = new System.Drawing.Size(592, 633);
            this.tabGroupDocuments.TabIndex = 10;
            this.tabGroupDocuments.Text = "DOCUMENTS";
            this.tabGroupDocuments.UseVisualStyleBackColor = true;
            // 
            // tabDocumentCollections
            // 
            this.tabDocumentCollections.BackColor = System.Drawing.SystemColors.Control;
            this.tabDocumentCollections.Controls.Add(this.ctlDocumentCollectionList);
            this.tabDocumentCollections.Location = new System.Drawing.Point(4, 44);
            this.tabDocumentCollections.Name = "tabDocumentCollections";
            this.tabDocumentCollections.Size = new System.Drawing.Size(592, 633);
            this.tabDocumentCollections.TabIndex = 12;
            this.tabDocumentCollections.Text = "Document collections";
            // 
            // ctlDocumentCollectionList
            // 
            this.ctlDocumentCollectionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDocumentCollectionList.IsGridFooterVisible = false;
            this.ctlDocumentCollectionList.Location = new System.Drawing.Point(0, 0);
            this.ctlDocumentCollectionList.Name = "ctlDocumentCollectionList";
            this.ctlDocumentCollectionList.OwnerGroup = RalnoVel.TelriRex.Business.OwnerGroup.Project;
            this.ctlDocumentCollectionList.Padding = new System.Windows.Forms.Padding(0, 12, 6, 12);
            this.ctlDocumentCollectionList.Size = new System.Drawing.Size(592, 633);
            this.ctlDocumentCollectionList.TabIndex = 0;
            // 
            // FormProjectStartPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 681);
            this.Controls.Add(this.pnlSplt);
            this.DockHandler.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormProjectStartPage";
            this.Text = "Project start page";
            this.pnlSplt.ResumeLayout(false);
            this.splt.Panel1.ResumeLayout(false);
            this.splt.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splt)).EndInit();
            this.splt.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.tabProject.ResumeLayout(false);
            this.pnlProject.ResumeLayout(false);
            this.pnlProjectFill.ResumeLayout(false);
            this.spltProjectFill.Panel1.ResumeLayout(false);
            this.spltProjectFill.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spltProjectFill)).EndInit();
            this.spltProjectFill.ResumeLayout(false);
            this.pnlCompanies.ResumeLayout(false);
            this.pnlCompaniesTop.ResumeLayout(false);
            this.pnlCompaniesTop.PerformLayout();
            this.pnlSampleWelcome.ResumeLayout(false);
            this.pnlSampleWelcomeBorder.ResumeLayout(false);
            this.pnlSampleWelcomeContent.ResumeLayout(false);
            this.pnlSampleWelcomeContent.PerformLayout();
            this.pnlProjectTop.ResumeLayout(false);
            this.pnlProjectTop.PerformLayout();
            this.pnlQuickLinks.ResumeLayout(false);
            this.tabBookmarks.ResumeLayout(false);
            this.tabInIssues.ResumeLayout(false);
            this.tabOutIssues.ResumeLayout(false);
            this.tabGenericObjects.ResumeLayout(false);
            this.tabJobs.ResumeLayout(false);
            this.tabModels.ResumeLayout(false);
            this.tabDrawings.ResumeLayout(false);
            this.tabSitePoints.ResumeLayout(false);
            this.tabEmailBoxes.ResumeLayout(false);
            this.tabDocumentCollections.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
