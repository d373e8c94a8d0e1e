/*
 * Wizard page for the subject and options of an outgoing issue being created. The constructor
 * builds the controls. Some fields are bound to bindIssue by column name in InitializeComponent,
 * and others by property descriptor in SetUpBindings. TryLoadAsync fills the category list, then
 * the advice template list, and selects the project's default template. The selected template
 * lives in bindAdviceTemplates as its current item and is read and set through
 * OutIssueAdviceTemplateId. After the template editor saves, the list is reloaded and the earlier
 * choice put back. Picking an issue to follow fills the alternative number. Every change to the
 * bound issue updates the wizard's Next button.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Business.Csla;


namespace RalnoVel.TelriRex.WindowsUI
{
    public class Page0Subject : PageBaseOutIssueCreate
    {
        #region CUSTOM CODE: Form design members.

        private LblLabel lblAdviceMemo;
        private TxtTextBox txtAdviceMemo;
        /// <summary>
        /// Shown with the Simple style, so the suggestion list is always visible. Its text is bound
        /// to Subject and capped at 255 characters.
        /// </summary>
        private CboComboBox cboSubject;
        private Panel pnlGrid;
        private Panel pnlLblMemo;
        private Panel pnlCboSubject;
        private ToolTip toolTip;
        private SpltContainer splitContainer;
        private Panel pnlBottom;
        private LblLabel lblMaxTransmittalSize;
        private CboComboBox cboCategory;
        private LblLabel lblCategory;
        private LblLabel lblFolderPath;
        private LblLabel lblIssueFolder;
        /// <summary>
        /// Bound to MaximumTransmittalSize in megabytes, as the label says, with a range of 0 to
        /// 10,000,000.
        /// </summary>
        private CtlNumericUpDownDisplayValue ctlMaxTransmittalSize;
        private CboComboBox cboIssueAdviceTemplate;
        private LblLabel lblIssueAdviceTemplate;
        /// <summary>
        /// Holds the advice template list. Its current item is the selected template, which
        /// cboIssueAdviceTemplate shows by Name and values by Id.
        /// </summary>
        private BindingSource bindAdviceTemplates;
        private BtnLightweight btnEditIssueAdviceTemplates;
        private ChkToggle chkSaveToCategorySubfolder;
        private ChkToggle chkZipTransmittalItems;
        private LblLabel lblZipTransmittalItems;
        private LblLabel lblLabel1;
        private LblLabel lblAlternativeNumber;
        private TxtTextBox txtAlternativeNumber;
        private BtnLightweight btnSelectIssueToFollow;
        private ChkToggle chkOrganiseZipByItemCategories;
        private LblLabel lblOrganiseZipByItemCategories;
        /// <summary>
        /// Owns toolTip and bindAdviceTemplates, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
        
        public Page0Subject()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the controls it binds are created there.
            SetUpBindings();

            // Apply design time properties that are not published through the designer.
            Prompt = StringsCtw.IssuePageSubjectPrompt;

            // A maximum size of 0 is shown as "no limit" rather than as a number.
            ctlMaxTransmittalSize.AddDisplayValue(StringsCtb.NoLimit, 0);
        }

        /// <summary>
        /// These bindings use the business object's property descriptors, not string column names.
        /// BindEnabled ties each control's Enabled state to a boolean property of the issue.
        /// </summary>
        private void SetUpBindings()
        {
            txtAlternativeNumber.Bind(bindIssue, OutIssue.AlternativeNumberProperty);
            chkSaveToCategorySubfolder.Bind(bindIssue, OutIssue.SaveToCategorySubfolderProperty);
            // The subfolder option only applies while the issue has a category.
            chkSaveToCategorySubfolder.BindEnabled(bindIssue, OutIssue.HasCategoryProperty);
            chkZipTransmittalItems.Bind(bindIssue, OutIssue.ZipTransmittalItemsProperty);
            chkOrganiseZipByItemCategories.Bind(bindIssue, OutIssue.OrganiseZipByItemCategoriesProperty);
            // Organising by category only means something when items are zipped, so this follows
            // the zip toggle.
            chkOrganiseZipByItemCategories.BindEnabled(bindIssue, OutIssue.ZipTransmittalItemsProperty);
        }

        #region Overrides

        public override string HelpKeyword => "create-issue-select-or-type-a-subject";

        #endregion

        #region Public

        internal void SetIssueSubjects(string[] issueSubjects)
        {
            cboSubject.DataSource = issueSubjects;
            // Setting DataSource selects the first subject, which the Text binding would copy into
            // the issue. Clearing the index leaves the subject blank until the user picks or types
            // one.
            cboSubject.SelectedIndex = -1;
        }

        #endregion

        #region PageOutIssueCreate Implementation

        /// <summary>
        /// Categories load first, for the issue's project. The template load then selects the
        /// project's default template.
        /// </summary>
        internal async Task TryLoadAsync()
        {
            await CtUIHelper.TryLoadIssueCommonStringsAsync(OutIssue.ProjectId, cboCategory);
            await TryLoadOutIssueAdviceTemplateListAsync(setProjectOutIssueAdviceTemplateId: true);

        }

        #endregion

        #region Local Members

        private async Task TryLoadOutIssueAdviceTemplateListAsync(bool setProjectOutIssueAdviceTemplateId)
        {
            try
            {
                var adviceTemplates = await OutIssueAdviceTemplateList.GetListAsync();
                // Setting a new DataSource moves the position back to the first entry. With no
                // matching default, the first template ends up selected.
                bindAdviceTemplates.DataSource = adviceTemplates;

                if (setProjectOutIssueAdviceTemplateId)
                {
                    var item = adviceTemplates.GetOutIssueAdviceTemplateInfo(FormOutIssueCreate.Project.OutIssueAdviceTemplateId);
                    // If the project's default template is not in the list, the current selection
                    // is kept.
                    if (item != null)
                        OutIssueAdviceTemplateId = item.Id;
                }
            }
            catch (Exception e)
            {
                // Errors are shown here rather than thrown, so awaiting callers, including the
                // async void handler, don't fault.
                FormMessage.ShowError(e);
            }
        }

        /// <summary>
        /// The combo box follows this selection because bindAdviceTemplates is its DataSource.
        /// </summary>
        internal Guid OutIssueAdviceTemplateId
        {
            // Returns Guid.Empty when no template is current, for example when the list is empty.
            get => (bindAdviceTemplates.Current is OutIssueAdviceTemplateInfo item) ? item.Id : Guid.Empty;
            // Selects the entry whose Id matches. If none matches, the first entry is selected. An
            // empty list leaves the position alone.
            set
            {
                // A linear search by Id. For Ids [A, B, C], setting B moves Position to 1, and
                // setting D, which isn't listed, falls through to Position 0.
                for (var i = 0; i < bindAdviceTemplates.Count; i++)
                {
                    if (bindAdviceTemplates[i] is OutIssueAdviceTemplateInfo item && item.Id == value)
                    {
                        bindAdviceTemplates.Position = i;
                        return;
                    }
                }

                if(bindAdviceTemplates.Count > 0)
                    bindAdviceTemplates.Position = 0;
            }
        }

        /// <summary>
        /// This is an async void click handler. The template loader catches and shows its own
        /// errors, so nothing escapes here.
        /// </summary>
        private async void EditIssueAdviceTemplates(object sender, EventArgs e)
        {
            var form = new FormOutIssueAdviceTemplateList();
            form.ShowDialog();
            // The list is reloaded only when the editor saved changes.
            if (!form.HaveEditsBeenSaved)
                return;

            // Read before the reload, because the reload resets the position to the first entry.
            var id = OutIssueAdviceTemplateId;
            await TryLoadOutIssueAdviceTemplateListAsync(setProjectOutIssueAdviceTemplateId: false);
            // Puts back the template chosen before the editor was opened. The list was reloaded
            // without the project default so that default can't override the user's choice. If
            // that template was deleted, the setter falls back to the first entry.
            OutIssueAdviceTemplateId = id;
        }

        private void SelectIssueToFollow(object sender, EventArgs e)
        {
            // The dialog receives the issue's project and its current category.
            var form = new FormOutIssueSelect(OutIssue.ProjectId, FormOutIssueCreate.Issue.Category);

            if (form.ShowDialog() != DialogResult.OK) 
                return;

            var selectedIssue = form.Selected;
            // OK can still come back with nothing selected.
            if(selectedIssue == null)
                return;

            // Get the next priority number after the selected issue.
            // From an available list of issue numbers for the project.
            var issueNumbers = form.OutIssueList.Select(x => x.Number.Value).ToArray();
            // Finds the next free number after the chosen issue, checked against the numbers
            // already used in the project.
            var nextNumber = NumberGenerator.GetNextNumber(selectedIssue.Number.Value, issueNumbers);

            // If we have one then populate the issue alternative number and, if necessary the category.
            if (!String.IsNullOrEmpty(nextNumber))
            {
                var issue = FormOutIssueCreate.Issue;
                issue.AlternativeNumber = nextNumber;
                // Copies the category only when none is set, so one the user already typed is
                // kept.
                if (issue.Category == String.Empty)
                    issue.Category = selectedIssue.Category;
            }
        }

        /// <summary>
        /// Hooked to bindIssue.CurrentItemChanged in InitializeComponent.
        /// </summary>
        private void OnBindIssueCurrentItemChanged(object sender, EventArgs e)
        {
            // Re-evaluated on every change to the bound issue, so Next stays disabled while the
            // issue is invalid.
            Wizard.NextEnabled = OutIssue.IsValid;
        }
        #endregion

        #region CUSTOM CODE: Form design.

        /// <summary>
        /// Disposing components also releases the tooltip and the template binding source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Text and Value bindings use OnPropertyChanged, so the issue updates on each
        /// keystroke. Each update raises CurrentItemChanged and updates the Next button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            lblAdviceMemo = new LblLabel();
            txtAdviceMemo = new TxtTextBox();
            cboSubject = new CboComboBox();
            pnlGrid = new Panel();
            pnlLblMemo = new Panel();
            pnlCboSubject = new Panel();
            toolTip = new ToolTip(components);
            btnEditIssueAdviceTemplates = new BtnLightweight();
            btnSelectIssueToFollow = new BtnLightweight();
            splitContainer = new SpltContainer();
            pnlBottom = new Panel();
            lblAlternativeNumber = new LblLabel();
            txtAlternativeNumber = new TxtTextBox();
            chkZipTransmittalItems = new ChkToggle();
            lblZipTransmittalItems = new LblLabel();
            chkSaveToCategorySubfolder = new ChkToggle();
            cboIssueAdviceTemplate = new CboComboBox();
            bindAdviceTemplates = new BindingSource(components);
            lblIssueAdviceTemplate = new LblLabel();
            ctlMaxTransmittalSize = new CtlNumericUpDownDisplayValue();
            lblIssueFolder = new LblLabel();
            lblFolderPath = new LblLabel();
            cboCategory = new CboComboBox();
            lblCategory = new LblLabel();
            lblMaxTransmittalSize = new LblLabel();
            lblLabel1 = new LblLabel();
            chkOrganiseZipByItemCategories = new ChkToggle();
            lblOrganiseZipByItemCategories = new LblLabel();
            ((System.ComponentModel.ISupportInitialize)bindIssue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            pnlGrid.SuspendLayout();
            pnlLblMemo.SuspendLayout();
            pnlCboSubject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindAdviceTemplates).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ctlMaxTransmittalSize).BeginInit();
            SuspendLayout();
            // 
            // bindIssue
            // 
            bindIssue.CurrentItemChanged += OnBindIssueCurrentItemChanged;
            // 
            // lblAdviceMemo
            // 
            lblAdviceMemo.AutoSize = true;
            lblAdviceMemo.Location = new System.Drawing.Point(9, 12);
            lblAdviceMemo.Margin = new Padding(3, 9, 3, 0);
            lblAdviceMemo.Name = "lblAdviceMemo";
            lblAdviceMemo.Size = new System.Drawing.Size(330, 15);
            lblAdviceMemo.TabIndex = 0;
            lblAdviceMemo.Text = "Memo for issue and transmittal advice documents (optional):";
            // 
            // txtAdviceMemo
            // 
            txtAdviceMemo.AcceptsReturn = true;
            txtAdviceMemo.DataBindings.Add(new Binding("Text", bindIssue, "AdviceMemo", true, DataSourceUpdateMode.OnPropertyChanged));
            txtAdviceMemo.Dock = DockStyle.Fill;
            errorProvider.SetIconPadding(txtAdviceMemo, -16);
            txtAdviceMemo.Location = new System.Drawing.Point(12, 3);
            txtAdviceMemo.Multiline = true;
            txtAdviceMemo.Name = "txtAdviceMemo";
            txtAdviceMemo.ScrollBars = ScrollBars.Vertical;
            txtAdviceMemo.Size = new System.Drawing.Size(456, 76);
            txtAdviceMemo.TabIndex = 0;
            // 
            // cboSubject
            // 
            cboSubject.AutoCompleteSource = AutoCompleteSource.ListItems;
            cboSubject.DataBindings.Add(new Binding("Text", bindIssue, "Subject", true, DataSourceUpdateMode.OnPropertyChanged));
            cboSubject.Dock = DockStyle.Fill;
            cboSubject.DropDownStyle = ComboBoxStyle.Simple;
            cboSubject.FormattingEnabled = true;
            errorProvider.SetIconPadding(cboSubject, -16);
            cboSubject.IntegralHeight = false;
            cboSubject.Location = new System.Drawing.Point(12, 0);
            cboSubject.Margin = new Padding(12, 3, 12, 3);
            cboSubject.MaxLength = 255;
            cboSubject.Name = "cboSubject";
            cboSubject.Size = new System.Drawing.Size(456, 97);
            cboSubject.TabIndex = 0;
            // 
            // pnlGrid
            // 
            pnlGrid.Controls.Add(txtAdviceMemo);
            pnlGrid.Dock = DockStyle.Fill;
            pnlGrid.Location = new System.Drawing.Point(0, 27);
            pnlGrid.Name = "pnlGrid";
            pnlGrid.Padding = new Padding(12, 3, 12, 3);
            pnlGrid.Size = new System.Drawing.Size(480, 82);
            pnlGrid.TabIndex = 1;
            // 
            // pnlLblMemo
            // 
            pnlLblMemo.Controls.Add(lblAdviceMemo);
            pnlLblMemo.Dock = DockStyle.Top;
            pnlLblMemo.Location = new System.Drawing.Point(0, 0);
            pnlLblMemo.Name = "pnlLblMemo";
            pnlLblMemo.Size = new System.Drawing.Size(480, 27);
            pnlLblMemo.TabIndex = 0;
            // 
            // pnlCboSubject
            // 
            pnlCboSubject.Controls.Add(cboSubject);
            pnlCboSubject.Dock = DockStyle.Fill;
            pnlCboSubject.Location = new System.Drawing.Point(0, 0);
            pnlCboSubject.Name = "pnlCboSubject";
            pnlCboSubject.Padding = new Padding(12, 0, 12, 3);
            pnlCboSubject.Size = new System.Drawing.Size(480, 100);
            pnlCboSubject.TabIndex = 0;
            // 
            // btnEditIssueAdviceTemplates
            // 
            btnEditIssueAdviceTemplates.Image = Properties.Resources.Edit16;
            btnEditIssueAdviceTemplates.IsLightweight = true;
            btnEditIssueAdviceTemplates.Location = new System.Drawing.Point(430, 3);
            btnEditIssueAdviceTemplates.Margin = new Padding(0, 3, 0, 3);
            btnEditIssueAdviceTemplates.Name = "btnEditIssueAdviceTemplates";
            btnEditIssueAdviceTemplates.Size = new System.Drawing.Size(23, 23);
            btnEditIssueAdviceTemplates.TabIndex = 2;
            toolTip.SetToolTip(btnEditIssueAdviceTemplates, "Edit issue advice templates");
            btnEditIssueAdviceTemplates.Click += EditIssueAdviceTemplates;
            // 
            // btnSelectIssueToFollow
            // 
            btnSelectIssueToFollow.Image = Properties.Resources.Number16;
            btnSelectIssueToFollow.IsLightweight = true;
            btnSelectIssueToFollow.Location = new System.Drawing.Point(430, 73);
            btnSelectIssueToFollow.Name = "btnSelectIssueToFollow";
            btnSelectIssueToFollow.Size = new System.Drawing.Size(23, 23);
            btnSelectIssueToFollow.TabIndex = 7;
            toolTip.SetToolTip(btnSelectIssueToFollow, "Select issue to follow...");
            btnSelectIssueToFollow.Click += SelectIssueToFollow;
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.FixedPanel = FixedPanel.Panel2;
            splitContainer.Location = new System.Drawing.Point(0, 0);
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(pnlCboSubject);
            splitContainer.Panel1MinSize = 100;
            splitContainer.Panel2.Controls.Add(pnlGrid);
            splitContainer.Panel2.Controls.Add(pnlLblMemo);
            splitContainer.Panel2MinSize = 100;
            splitContainer.Size = new System.Drawing.Size(480, 213);
            splitContainer.SplitterDistance = 100;
            splitContainer.TabIndex = 1;
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(chkOrganiseZipByItemCategories);
            pnlBottom.Controls.Add(lblOrganiseZipByItemCategories);
            pnlBottom.Controls.Add(btnSelectIssueToFollow);
            pnlBottom.Controls.Add(lblAlternativeNumber);
            pnlBottom.Controls.Add(txtAlternativeNumber);
            pnlBottom.Controls.Add(chkZipTransmittalItems);
            pnlBottom.Controls.Add(lblZipTransmittalItems);
            pnlBottom.Controls.Add(chkSaveToCategorySubfolder);
            pnlBottom.Controls.Add(btnEditIssueAdviceTemplates);
            pnlBottom.Controls.Add(cboIssueAdviceTemplate);
            pnlBottom.Controls.Add(lblIssueAdviceTemplate);
            pnlBottom.Controls.Add(ctlMaxTransmittalSize);
            pnlBottom.Controls.Add(lblIssueFolder);
            pnlBottom.Controls.Add(lblFolderPath);
            pnlBottom.Controls.Add(cboCategory);
            pnlBottom.Controls.Add(lblCategory);
            pnlBottom.Controls.Add(lblMaxTransmittalSize);
            pnlBottom.Controls.Add(lblLabel1);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Location = new System.Drawing.Point(0, 213);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new System.Drawing.Size(480, 267);
            pnlBottom.TabIndex = 2;
            // 
            // lblAlternativeNumber
            // 
            lblAlternativeNumber.AutoSize = true;
            lblAlternativeNumber.Location = new System.Drawing.Point(9, 76);
            lblAlternativeNumber.Name = "lblAlternativeNumber";
            lblAlternativeNumber.Size = new System.Drawing.Size(167, 15);
            lblAlternativeNumber.TabIndex = 5;
            lblAlternativeNumber.Text = "Alternative number (optional):";
            // 
            // txtAlternativeNumber
            // 
            errorProvider.SetIconPadding(txtAlternativeNumber, 23);
            txtAlternativeNumber.Location = new System.Drawing.Point(200, 73);
            txtAlternativeNumber.Name = "txtAlternativeNumber";
            txtAlternativeNumber.Size = new System.Drawing.Size(230, 23);
            txtAlternativeNumber.TabIndex = 6;
            // 
            // chkZipTransmittalItems
            // 
            chkZipTransmittalItems.Location = new System.Drawing.Point(200, 172);
            chkZipTransmittalItems.Name = "chkZipTransmittalItems";
            chkZipTransmittalItems.Size = new System.Drawing.Size(75, 23);
            chkZipTransmittalItems.TabIndex = 13;
            chkZipTransmittalItems.Text = "No";
            chkZipTransmittalItems.TextDisplay = BoolDisplay.OnOff;
            chkZipTransmittalItems.UseVisualStyleBackColor = true;
            // 
            // lblZipTransmittalItems
            // 
            lblZipTransmittalItems.AutoSize = true;
            lblZipTransmittalItems.Location = new System.Drawing.Point(9, 177);
            lblZipTransmittalItems.Name = "lblZipTransmittalItems";
            lblZipTransmittalItems.Size = new System.Drawing.Size(119, 15);
            lblZipTransmittalItems.TabIndex = 12;
            lblZipTransmittalItems.Text = "Zip transmittal items:";
            // 
            // chkSaveToCategorySubfolder
            // 
            chkSaveToCategorySubfolder.Location = new System.Drawing.Point(200, 102);
            chkSaveToCategorySubfolder.Name = "chkSaveToCategorySubfolder";
            chkSaveToCategorySubfolder.Size = new System.Drawing.Size(75, 23);
            chkSaveToCategorySubfolder.TabIndex = 9;
            chkSaveToCategorySubfolder.Text = "No";
            chkSaveToCategorySubfolder.TextDisplay = BoolDisplay.OnOff;
            chkSaveToCategorySubfolder.UseVisualStyleBackColor = true;
            // 
            // cboIssueAdviceTemplate
            // 
            cboIssueAdviceTemplate.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cboIssueAdviceTemplate.AutoCompleteSource = AutoCompleteSource.ListItems;
            cboIssueAdviceTemplate.DataSource = bindAdviceTemplates;
            cboIssueAdviceTemplate.DisplayMember = "Name";
            cboIssueAdviceTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            cboIssueAdviceTemplate.FormattingEnabled = true;
            cboIssueAdviceTemplate.Location = new System.Drawing.Point(200, 3);
            cboIssueAdviceTemplate.Margin = new Padding(3, 3, 0, 3);
            cboIssueAdviceTemplate.Name = "cboIssueAdviceTemplate";
            cboIssueAdviceTemplate.Size = new System.Drawing.Size(230, 23);
            cboIssueAdviceTemplate.TabIndex = 1;
            cboIssueAdviceTemplate.ValueMember = "Id";
            // 
            // bindAdviceTemplates
            // 
            bindAdviceTemplates.DataSource = typeof(RalnoVel.TelriRex.Business.OutIssueAdviceTemplateInfo);
            // 
            // lblIssueAdviceTemplate
            // 
            lblIssueAdviceTemplate.AutoSize = true;
            lblIssueAdviceTemplate.Location = new System.Drawing.Point(9, 6);
            lblIssueAdviceTemplate.Name = "lblIssueAdviceTemplate";
            lblIssueAdviceTemplate.Size = new System.Drawing.Size(123, 15);
            lblIssueAdviceTemplate.TabIndex = 0;
            lblIssueAdviceTemplate.Text = "Issue advice template:";
            // 
            // ctlMaxTransmittalSize
            // 
            ctlMaxTransmittalSize.DataBindings.Add(new Binding("Value", bindIssue, "MaximumTransmittalSize", true, DataSourceUpdateMode.OnPropertyChanged));
            ctlMaxTransmittalSize.Location = new System.Drawing.Point(200, 201);
            ctlMaxTransmittalSize.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            ctlMaxTransmittalSize.Name = "ctlMaxTransmittalSize";
            ctlMaxTransmittalSize.Size = new System.Drawing.Size(75, 23);
            ctlMaxTransmittalSize.TabIndex = 15;
            // 
            // lblIssueFolder
            // 
            lblIssueFolder.AutoSize = true;
            lblIssueFolder.Location = new System.Drawing.Point(9, 133);
            lblIssueFolder.Name = "lblIssueFolder";
            lblIssueFolder.Size = new System.Drawing.Size(70, 15);
            lblIssueFolder.TabIndex = 10;
            lblIssueFolder.Text = "Issue folder:";
            // 
            // lblFolderPath
            // 
            lblFolderPath.AutoSize = true;
            lblFolderPath.DataBindings.Add(new Binding("Text", bindIssue, "FolderPath", true, DataSourceUpdateMode.OnPropertyChanged));
            lblFolderPath.Location = new System.Drawing.Point(197, 133);
            lblFolderPath.Name = "lblFolderPath";
            lblFolderPath.Size = new System.Drawing.Size(48, 15);
            lblFolderPath.TabIndex = 11;
            lblFolderPath.Text = "(Folder)";
            // 
            // cboCategory
            // 
            cboCategory.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cboCategory.AutoCompleteSource = AutoCompleteSource.ListItems;
            cboCategory.DataBindings.Add(new Binding("Text", bindIssue, "Category", true, DataSourceUpdateMode.OnPropertyChanged));
            cboCategory.FormattingEnabled = true;
            cboCategory.Location = new System.Drawing.Point(200, 44);
            cboCategory.Name = "cboCategory";
            cboCategory.Size = new System.Drawing.Size(230, 23);
            cboCategory.TabIndex = 4;
            // 
            // lblCategory
            // 
            lblCategory.AutoSize = true;
            lblCategory.Location = new System.Drawing.Point(9, 47);
            lblCategory.Name = "lblCategory";
            lblCategory.Size = new System.Drawing.Size(113, 15);
            lblCategory.TabIndex = 3;
            lblCategory.Text = "Category (optional):";
            // 
            // lblMaxTransmittalSize
            // 
            lblMaxTransmittalSize.AutoSize = true;
            lblMaxTransmittalSize.Location = new System.Drawing.Point(9, 203);
            lblMaxTransmittalSize.Margin = new Padding(0, 3, 3, 0);
            lblMaxTransmittalSize.Name = "lblMaxTransmittalSize";
            lblMaxTransmittalSize.Size = new System.Drawing.Size(175, 15);
            lblMaxTransmittalSize.TabIndex = 14;
            lblMaxTransmittalSize.Text = "Maximum transmittal size (MB):";
            // 
            // lblLabel1
            // 
            lblLabel1.AutoSize = true;
            lblLabel1.Location = new System.Drawing.Point(9, 107);
            lblLabel1.Name = "lblLabel1";
            lblLabel1.Size = new System.Drawing.Size(179, 15);
            lblLabel1.TabIndex = 8;
            lblLabel1.Text = "Save issue to category subfolder:";
            // 
            // chkOrganiseZipByItemCategories
            // 
            chkOrganiseZipByItemCategories.Location = new System.Drawing.Point(200, 230);
            chkOrganiseZipByItemCategories.Name = "chkOrganiseZipByItemCategories";
            chkOrganiseZipByItemCategories.Size = new System.Drawing.Size(75, 23);
            chkOrganiseZipByItemCategories.TabIndex = 17;
            chkOrganiseZipByItemCategories.Text = "No";
            chkOrganiseZipByItemCategories.TextDisplay = BoolDisplay.OnOff;
            chkOrganiseZipByItemCategories.UseVisualStyleBackColor = true;
            // 
            // lblOrganiseZipByItemCategories
            // 
            lblOrganiseZipByItemCategories.AutoSize = true;
            lblOrganiseZipByItemCategories.Location = new System.Drawing.Point(9, 235);
            lblOrganiseZipByItemCategories.Name = "lblOrganiseZipByItemCategories";
            lblOrganiseZipByItemCategories.Size = new System.Drawing.Size(175, 15);
            lblOrganiseZipByItemCategories.TabIndex = 16;
            lblOrganiseZipByItemCategories.Text = "Organise zip by item categories:";
            // 
            // Page0Subject
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            Controls.Add(splitContainer);
            Controls.Add(pnlBottom);
            Name = "PageSubject";
            Size = new System.Drawing.Size(480, 480);
            ((System.ComponentModel.ISupportInitialize)bindIssue).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            pnlGrid.ResumeLayout(false);
            pnlGrid.PerformLayout();
            pnlLblMemo.ResumeLayout(false);
            pnlLblMemo.PerformLayout();
            pnlCboSubject.ResumeLayout(false);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            pnlBottom.ResumeLayout(false);
            pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bindAdviceTemplates).EndInit();
            ((System.ComponentModel.ISupportInitialize)ctlMaxTransmittalSize).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
