/*
 * Presents an options dialog for the application's shared UISettings. It uses two binding sources:
 * bindObject for single values and bindDocumentFileFilters for the list of document file
 * extensions, which a one-column grid shows. The constructor builds the grid column, the context
 * menu and the control bindings, but the settings instance is attached only on load, by BindUI.
 * RebindUIAsync detaches the bindings and then applies and saves the edit, or cancels it. After a
 * successful save it reloads the main window's recent lists, and it calls BindUI again whenever a
 * rebind is requested or the work did not complete. Link labels carry semicolon-separated
 * extensions in their Tag, which AddCommonFileFilter merges into the list without adding
 * duplicates.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using Dravidor.Windows.Docking;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// This is the options dialog. It edits the shared UISettings instance inside a CSLA edit
    /// level, which is applied and saved, or cancelled, in RebindUIAsync.
    /// </summary>
    public class FormOptionsEdit : FormBaseEdit
    {
        #region  Fields 

        private DataGridViewTextBoxColumn colFileExtension;
        private BtnLightweight btnFileExtensionDelete;
        private BtnLightweight btnFileExtensionAdd;
        /// <summary>
        /// Shows only the extension column built in SetUpGridColumns, and carries the add/delete
        /// context menu built in SetUpContextMenu.
        /// </summary>
        private Grid gridDocumentFileFilters;
        /// <summary>
        /// Until BindUI runs, its DataSource is only the DocumentFileFilter type set by the
        /// designer. After that, it is the DocumentFileFilters collection of the settings instance.
        /// </summary>
        private BindingSource bindDocumentFileFilters;
        private ToolTip toolTip;
        private LblHeadingMed lblTheme;
        private LblHeadingMed lblTabsAndWindows;
        private ChkCheckBox chkShowStartPageOnStartup;
        private LblHeadingMed lblDocuments;
        private ChkCheckBox chkPromptToImportDocumentData;
        private LblLabel lblDefaultFileFilter;
        private ChkCheckBox chkOpenModelFileOnDoubleClick;
        private LblHeadingMed lblDoubleClick;
        private ChkCheckBox chkOpenDrawingFileOnDoubleClick;
        private ChkCheckBox chkOpenDocumentFileOnDoubleClick;
        private LnkLabel lnkAddCsv;
        private LnkLabel lnkAddImageFiles;
        private LnkLabel lnkAddXlsXlsx;
        private LnkLabel lnkAddDxf;
        private LnkLabel lnkAddDwg;
        private LnkLabel lnkAddPdf;
        private LnkLabel lnkAddNc;
        private LnkLabel lnkAddWordDocuments;
        private LnkLabel lnkAddTxt;
        private LnkLabel lnkAddXps;
        private LblLabel lblLabel2;
        private CtlRadioButton ctlPromptToOpenDwgOrPdf;
        private CtlRadioButton ctlOpenDrawingPdfIfExists;
        private Panel pnlOpenDrawingPdfIfExists;
        private LblLabel lblColour;
        private CboColourPicker cboThemeColour;
        private LblHeadingMed lblAutoCAD;
        private Panel pnlDockBottom;
        private Panel pnlContent;
        private TxtTextBox txtCommandLineSwitches;
        private LblLabel lblCommandLineSwitches;
        private Panel pnlDockFill;
        private Panel pnlOpenDocumentPdfIfExists;
        private CtlRadioButton ctlOpenDocumentPdfIfExists;
        private CtlRadioButton ctlPromptToOpenDocumentOrPdf;
        private LblLine lblLine;
        private LblHeadingMed lblRecent;
        private CtlNumericUpDownDisplayValue ctlEmailBoxDaysToKeepInRecentList;
        private LblLabel lblEmailBoxes;
        private CtlNumericUpDownDisplayValue ctlDocumentCollectionDaysToKeepInRecentList;
        private LblLabel lblDocumentCollections;
        private LblLabel lblDaysToKeepInHistory;
        private CtlNumericUpDownDisplayValue ctlProjectDaysToKeepInHistoryList;
        private LblLabel lblProjects;
        private ChkCheckBox chkShowCategoryInDocumentCollectionTabName;
        /// <summary>
        /// Owns the tooltip and the file-filter binding source, both created with it in
        /// InitializeComponent, so disposing it releases them too.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region  Constructors 

        public FormOptionsEdit()
        {
            // Must run first, because every later step uses the controls it creates.
            InitializeComponent();

            SetButtonsBackColour(SystemColors.Control);

            // The designer sets Display as the shown member and Value as the value member of this
            // list.
            cboThemeColour.DataSource = DockPanelThemeExtensions.GetColourInfos(false, false);

            // A value of 0 is shown as "no limit" instead of a number of days. The designer caps
            // each of these controls at 365.
            ctlProjectDaysToKeepInHistoryList.AddDisplayValue(StringsCtb.NoLimit, 0);
            ctlDocumentCollectionDaysToKeepInRecentList.AddDisplayValue(StringsCtb.NoLimit, 0);
            ctlEmailBoxDaysToKeepInRecentList.AddDisplayValue(StringsCtb.NoLimit, 0);

            // Columns and the context menu are set up before the bindings. The data source itself
            // is attached only in BindUI, on load.
            SetUpGridColumns();
            SetUpContextMenu();
            SetUpBindings();
        }

        /// <summary>
        /// At this point bindObject holds only the UISettings type from the designer, so the
        /// controls show real values only after BindUI attaches the instance.
        /// </summary>
        private void SetUpBindings()
        {
            cboThemeColour.Bind(bindObject, UISettings.ThemeColourProperty);
            chkShowStartPageOnStartup.Bind(bindObject, UISettings.ShowStartPageOnStartupProperty);

            chkOpenDocumentFileOnDoubleClick.Bind(bindObject, UISettings.OpenDocumentFileOnDoubleClickProperty);
            ctlOpenDocumentPdfIfExists.Bind(bindObject, UISettings.OpenDocumentPdfIfExistsProperty);
            // The panel follows the same property as the checkbox above it, so the PDF choices
            // track whether double-click opens documents at all.
            pnlOpenDocumentPdfIfExists.Bind(bindObject, UISettings.OpenDocumentFileOnDoubleClickProperty);

            chkOpenDrawingFileOnDoubleClick.Bind(bindObject, UISettings.OpenDrawingFileOnDoubleClickProperty);
            ctlOpenDrawingPdfIfExists.Bind(bindObject, UISettings.OpenDrawingPdfIfExistsProperty);
            // The panel here follows the drawing double-click setting in the same way.
            pnlOpenDrawingPdfIfExists.Bind(bindObject, UISettings.OpenDrawingFileOnDoubleClickProperty);

            chkOpenModelFileOnDoubleClick.Bind(bindObject, UISettings.OpenModelFileOnDoubleClickProperty);

            chkPromptToImportDocumentData.Bind(bindObject, UISettings.PromptToImportDocumentDataProperty);

            chkShowCategoryInDocumentCollectionTabName.Bind(bindObject, UISettings.ShowCategoryInDocumentCollectionTabNameProperty);

            txtCommandLineSwitches.Bind(bindObject, UISettings.AutoCADCommandLineSwitchesProperty, null);

            // These three controls bind to the day limits that BindUI reloads through
            // TryReloadDaysToKeepInRecentLists before editing begins.
            ctlProjectDaysToKeepInHistoryList.Bind(bindObject, UISettings.ProjectDaysToKeepInRecentListProperty);
            ctlDocumentCollectionDaysToKeepInRecentList.Bind(bindObject, UISettings.DocumentCollectionDaysToKeepInRecentListProperty);
            ctlEmailBoxDaysToKeepInRecentList.Bind(bindObject, UISettings.EmailBoxDaysToKeepInRecentListProperty);
        } 

        #endregion

        #region  Event Handling 

        /// <summary>
        /// The base load runs before BindUI, so the base form's load work is done before the
        /// settings instance is attached.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Load errors are shown to the user instead of propagating out of OnLoad.
            try
            {
                BindUI();
            }
            catch (Exception exception)
            {
                FormMessage.ShowError(exception);
            }
        } 

        #endregion

        #region Properties

        public override string HelpKeyword => "options";

        #endregion

        #region  Methods 

        /// <summary>
        /// Attaches the shared settings to both binding sources and opens one edit level on them.
        /// It is called from OnLoad and again from RebindUIAsync, so each call adds a BeginEdit
        /// that a later ApplyEdit or CancelEdit has to close.
        /// </summary>
        private void BindUI()
        {
            // Edits go into this shared instance itself while the dialog is open, and the
            // CancelEdit in RebindUIAsync is what rolls them back.
            UISettings settings = UISettings.Instance;
            // The day limits are reloaded before BeginEdit, so the undo snapshot holds the current
            // values and CancelEdit returns to them instead of stale ones.
            settings.TryReloadDaysToKeepInRecentLists();

            settings.BeginEdit();

            // RebindUIAsync later replaces this with the instance returned by the save.
            BusinessObject = settings;

            // Bind the object/controls
            this.bindObject.DataSource = settings;

            // The grid works on the settings' own collection, so grid adds and deletes change it
            // directly.
            bindDocumentFileFilters.DataSource = settings.DocumentFileFilters;

            // This is set after the data source is attached, so the binding does not overwrite it.
            // The control shows the value read from SettingsRecentDocumentCollection rather than
            // the one held on UISettings.
            ctlDocumentCollectionDaysToKeepInRecentList.Value =
                SettingsRecentDocumentCollection.TryGetDaysToKeepInRecentList();
        }

        /// <summary>
        /// Returns true only when the save finished or the cancel ran. A save or reload error is
        /// shown to the user and yields false. An exception from Unbind or ApplyEdit is not caught
        /// here; it passes to the caller after the finally block has rebound and turned the events
        /// back on.
        /// </summary>
        protected override async Task<bool>RebindUIAsync(bool saveObject, bool rebind)
        {
            // Decides both the return value and whether the finally block rebinds.
            bool operationCompleted = false;

            // List-change events stay off while the bindings are detached and the edit is applied
            // or cancelled, so the controls are not refreshed from a half-applied object. They
            // come back on in the finally block, even when the save throws.
            bindObject.RaiseListChangedEvents = false;
            bindDocumentFileFilters.RaiseListChangedEvents = false;

            try
            {
                // break databinding
                bindDocumentFileFilters.Unbind(saveObject);
                // The filter list is unbound before the object that owns it, and saveObject is
                // passed to each Unbind.
                bindObject.Unbind(saveObject);

                // apply changes
                UISettings settings = UISettings.Instance;
                if (saveObject)
                {
                    // In CSLA, saving an object whose edit level is above zero throws, so the
                    // BeginEdit from BindUI has to be matched by ApplyEdit first.
                    settings.ApplyEdit();
                    // Only the save and the steps after it are guarded, and the ApplyEdit above
                    // sits outside this try.
                    try
                    {
                        // SaveAsync returns a new instance, so BusinessObject is reassigned to it
                        // instead of keeping the pre-save object.
                        settings = await settings.SaveAsync();
                        BusinessObject = settings;

                        // The main window's recent lists are reloaded only after a successful
                        // save, so new day limits take effect at once. When no main window exists,
                        // nothing is reloaded.
                        if (FormMain.InstanceExists)
                        {
                            FormMain.Instance.ReloadRecentProjects();
                            FormMain.Instance.ReloadRecentDocumentCollections();
                            FormMain.Instance.ReloadRecentEmailBoxes();
                        }

                        // Reached only when neither SaveAsync nor any reload threw, so a failure
                        // in a reload also counts as an incomplete save.
                        operationCompleted = true;
                    }
                    catch (Exception ex)
                    {
                        // The error is shown rather than rethrown, so the caller sees only the
                        // false result.
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    settings.CancelEdit();
                    operationCompleted = true;
                }
            }
            finally
            {
                // A failed save or cancel, or an explicit rebind request, runs BindUI again, which
                // calls BeginEdit. The dialog therefore stays in edit mode with a fresh undo
                // snapshot, and the user can retry or keep editing after an error.
                if (rebind || !operationCompleted)
                    BindUI();

                // re-bind UI to new object
                bindObject.RaiseListChangedEvents = true;
                bindDocumentFileFilters.RaiseListChangedEvents = true;
                if (rebind || !operationCompleted)
                {
                    // No list-change events were raised while they were off, so ResetBindings
                    // makes every control reread its value. The false argument means the schema is
                    // unchanged and only values are reread.
                    bindObject.ResetBindings(false);
                    bindDocumentFileFilters.ResetBindings(false);
                }
            }

            return operationCompleted;
        }

        /// <summary>
        /// Shared by the add button's Click and the context-menu item built from that button in
        /// SetUpContextMenu.
        /// </summary>
        private void DocumentFileFilterAdd(object sender, EventArgs e)
        {
            // Mono's AddNew leaves the current row where it was (Windows' makes the new one current).
            bindDocumentFileFilters.SetPosition(bindDocumentFileFilters.AddNew());

            // Editing starts on the new row so the user can type the extension straight away.
            // EditingControl is null when no edit could begin, so focus is skipped in that case.
            gridDocumentFileFilters.BeginEditAndFocusEditingControl(false);
        }

        /// <summary>
        /// Shared by the delete button's Click and its matching context-menu item.
        /// </summary>
        private void DocumentFileFilterDelete(object sender, EventArgs e)
        {
            // The grid allows multi-select, so every selected row is removed in one call.
            bindDocumentFileFilters.RemoveSelectedRows(gridDocumentFileFilters, true);
        }

        /// <summary>
        /// Shared LinkClicked handler for every lnkAdd link, where the Tag set in the designer
        /// chooses the extensions.
        /// </summary>
        private void AddCommonFileFilter(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel linkLabel = sender as LinkLabel;
            if (sender == null)
                return;

            DocumentFileFilters fileFilters = bindDocumentFileFilters.DataSource as DocumentFileFilters;
            // Before BindUI runs, the DataSource is still a type, not a DocumentFileFilters
            // collection, so nothing is added.
            if (fileFilters == null)
                return;

            if (linkLabel.Tag == null)
                return;

            // Tag holds extensions separated by semicolons. For example, "xls;xlsx;csv" yields
            // three extensions. Any extension already in the list is skipped, so clicking the
            // Excel link after the CSV link adds only xls and xlsx.
            string[] extensions = linkLabel.Tag.ToString().Split(';');
            foreach (string fileExtension in extensions)
            {
                if (fileFilters.ContainsFileExtension(fileExtension))
                    continue;

                // Extensions go straight into the bound collection, which is the same list the
                // grid shows.
                fileFilters.AddNew(fileExtension);
            }
            // This scrolls to the last row so that newly appended extensions are visible.
            gridDocumentFileFilters.FirstDisplayedScrollingRowIndex = gridDocumentFileFilters.Rows.Count - 1;
        }

        /// <summary>
        /// SelectedIndexChanged also fires when the selection changes from code, such as when the
        /// list is filled or a bound value is loaded, so the preview also follows the stored
        /// setting.
        /// </summary>
        private void OnThemeColourSelectedIndexChanged(object sender, EventArgs e)
        {
            ColourInfo item = cboThemeColour.SelectedItem as ColourInfo;
            if (item == null)
                return;

            // The selected theme colour is previewed on the form's back colour before it is saved.
            // A null selection leaves the colour unchanged.
            this.BackColor = item.Colour;
        }

        #endregion

        #region  Set up grid columns 

        /// <summary>
        /// BeginInit and EndInit bracket the setup, so the grid applies the column and data source
        /// together.
        /// </summary>
        private void SetUpGridColumns()
        {
            gridDocumentFileFilters.BeginInit();

            colFileExtension = gridDocumentFileFilters.AddTextBoxColumn(DocumentFileFilter.FileExtensionProperty, false, null, null);
            // Fill makes this one column take the grid's whole width.
            colFileExtension.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // AutoGenerateColumns is turned off before the data source is attached, so only the
            // extension column built above is shown.
            gridDocumentFileFilters.AutoGenerateColumns = false;
            gridDocumentFileFilters.DataSource = bindDocumentFileFilters;

            gridDocumentFileFilters.EndInit();
        }

        #endregion

        #region  Set up context menu 

        /// <summary>
        /// Builds a right-click menu for the grid that mirrors the two buttons, passing each button
        /// with the tooltip and the same handler that its Click uses.
        /// </summary>
        private void SetUpContextMenu()
        {
            var toolStrip = new ContextMenuStrip();

            ToolStripItemCollection items = toolStrip.Items;
            items.Add(btnFileExtensionAdd, toolTip, DocumentFileFilterAdd);
            // A "-" item becomes a separator between the add and delete entries.
            items.Add("-");
            items.Add(btnFileExtensionDelete, toolTip, DocumentFileFilterDelete);

            this.gridDocumentFileFilters.ContextMenuStrip = toolStrip;
        } 

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional call covers the case where InitializeComponent never
                // created the container.
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout: fixed-position controls sit in pnlContent, which is 630 by 914,
        /// inside the auto-scrolling pnlDockFill, so the content scrolls within the 560-high fill
        /// area. Each lnkAdd link's Tag lists the extensions that AddCommonFileFilter adds, and the
        /// three day-limit controls each have a maximum of 365.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnFileExtensionDelete = new System.Windows.Forms.BtnLightweight();
            this.btnFileExtensionAdd = new System.Windows.Forms.BtnLightweight();
            this.gridDocumentFileFilters = new Dravidor.Windows.Grid();
            this.bindDocumentFileFilters = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblTabsAndWindows = new System.Windows.Forms.LblHeadingMed();
            this.lblTheme = new System.Windows.Forms.LblHeadingMed();
            this.chkShowStartPageOnStartup = new System.Windows.Forms.ChkCheckBox();
            this.lblDocuments = new System.Windows.Forms.LblHeadingMed();
            this.chkPromptToImportDocumentData = new System.Windows.Forms.ChkCheckBox();
            this.lblDefaultFileFilter = new System.Windows.Forms.LblLabel();
            this.chkOpenModelFileOnDoubleClick = new System.Windows.Forms.ChkCheckBox();
            this.lblDoubleClick = new System.Windows.Forms.LblHeadingMed();
            this.chkOpenDrawingFileOnDoubleClick = new System.Windows.Forms.ChkCheckBox();
            this.chkOpenDocumentFileOnDoubleClick = new System.Windows.Forms.ChkCheckBox();
            this.lnkAddCsv = new System.Windows.Forms.LnkLabel();
            this.lnkAddDwg = new System.Windows.Forms.LnkLabel();
            this.lnkAddDxf = new System.Windows.Forms.LnkLabel();
            this.lnkAddXlsXlsx = new System.Windows.Forms.LnkLabel();
            this.lnkAddImageFiles = new System.Windows.Forms.LnkLabel();
            this.lnkAddNc = new System.Windows.Forms.LnkLabel();
            this.lnkAddPdf = new System.Windows.Forms.LnkLabel();
            this.lnkAddWordDocuments = new System.Windows.Forms.LnkLabel();
            this.lnkAddTxt = new System.Windows.Forms.LnkLabel();
            this.lnkAddXps = new System.Windows.Forms.LnkLabel();
            this.lblLabel2 = new System.Windows.Forms.LblLabel();
            this.ctlOpenDrawingPdfIfExists = new System.Windows.Forms.CtlRadioButton();
            this.ctlPromptToOpenDwgOrPdf = new System.Windows.Forms.CtlRadioButton();
            this.pnlOpenDrawingPdfIfExists = new System.Windows.Forms.Panel();
            this.lblColour = new System.Windows.Forms.LblLabel();
            this.cboThemeColour = new Dravidor.Windows.CboColourPicker();
            this.lblAutoCAD = new System.Windows.Forms.LblHeadingMed();
            this.txtCommandLineSwitches = new System.Windows.Forms.TxtTextBox();
            this.lblCommandLineSwitches = new System.Windows.Forms.LblLabel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.chkShowCategoryInDocumentCollectionTabName = new System.Windows.Forms.ChkCheckBox();
            this.ctlEmailBoxDaysToKeepInRecentList = new System.Windows.Forms.CtlNumericUpDownDisplayValue();
            this.lblEmailBoxes = new System.Windows.Forms.LblLabel();
            this.ctlDocumentCollectionDaysToKeepInRecentList = new System.Windows.Forms.CtlNumericUpDownDisplayValue();
            this.lblDocumentCollections = new System.Windows.Forms.LblLabel();
            this.lblDaysToKeepInHistory = new System.Windows.Forms.LblLabel();
            this.ctlProjectDaysToKeepInHistoryList = new System.Windows.Forms.CtlNumericUpDownDisplayValue();
            this.lblProjects = new System.Windows.Forms.LblLabel();
            this.lblRecent = new System.Windows.Forms.LblHeadingMed();
            this.pnlOpenDocumentPdfIfExists = new System.Windows.Forms.Panel();
            this.ctlOpenDocumentPdfIfExists = new System.Windows.Forms.CtlRadioButton();
            this.ctlPromptToOpenDocumentOrPdf = new System.Windows.Forms.CtlRadioButton();
            this.pnlDockBottom = new System.Windows.Forms.Panel();
            this.lblLine = new System.Windows.Forms.LblLine();
            this.pnlDockFill = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDocumentFileFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDocumentFileFilters)).BeginInit();
            this.pnlOpenDrawingPdfIfExists.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlEmailBoxDaysToKeepInRecentList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlDocumentCollectionDaysToKeepInRecentList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlProjectDaysToKeepInHistoryList)).BeginInit();
            this.pnlOpenDocumentPdfIfExists.SuspendLayout();
            this.pnlDockBottom.SuspendLayout();
            this.pnlDockFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.WindowsUI.Properties.UISettings);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlDockFill);
            this.pnlMain.Controls.Add(this.pnlDockBottom);
            this.pnlMain.Size = new System.Drawing.Size(654, 566);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 566);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(654, 35);
            // 
            // btnFileExtensionDelete
            // 
            this.btnFileExtensionDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnFileExtensionDelete.IsLightweight = true;
            this.btnFileExtensionDelete.Location = new System.Drawing.Point(193, 515);
            this.btnFileExtensionDelete.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnFileExtensionDelete.Name = "btnFileExtensionDelete";
            this.btnFileExtensionDelete.Size = new System.Drawing.Size(23, 23);
            this.btnFileExtensionDelete.TabIndex = 19;
            this.toolTip.SetToolTip(this.btnFileExtensionDelete, "Delete file extension");
            this.btnFileExtensionDelete.UseVisualStyleBackColor = true;
            this.btnFileExtensionDelete.Click += new System.EventHandler(this.DocumentFileFilterDelete);
            // 
            // btnFileExtensionAdd
            // 
            this.btnFileExtensionAdd.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
            this.btnFileExtensionAdd.IsLightweight = true;
            this.btnFileExtensionAdd.Location = new System.Drawing.Point(170, 515);
            this.btnFileExtensionAdd.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnFileExtensionAdd.Name = "btnFileExtensionAdd";
            this.btnFileExtensionAdd.Size = new System.Drawing.Size(23, 23);
            this.btnFileExtensionAdd.TabIndex = 18;
            this.toolTip.SetToolTip(this.btnFileExtensionAdd, "Add file extension");
            this.btnFileExtensionAdd.UseVisualStyleBackColor = true;
            this.btnFileExtensionAdd.Click += new System.EventHandler(this.DocumentFileFilterAdd);
            // 
            // gridDocumentFileFilters
            // 
            this.gridDocumentFileFilters.ColumnHeadersVisible = false;
            this.gridDocumentFileFilters.Location = new System.Drawing.Point(170, 541);
            this.gridDocumentFileFilters.MultiSelect = true;
            this.gridDocumentFileFilters.Name = "gridDocumentFileFilters";
            this.gridDocumentFileFilters.ReadOnly = false;
            this.gridDocumentFileFilters.Size = new System.Drawing.Size(230, 219);
            this.gridDocumentFileFilters.TabIndex = 20;
            // 
            // bindDocumentFileFilters
            // 
            this.bindDocumentFileFilters.AllowNew = true;
            this.bindDocumentFileFilters.DataSource = typeof(RalnoVel.TelriRex.WindowsUI.DocumentFileFilter);
            // 
            // lblTabsAndWindows
            // 
            this.lblTabsAndWindows.AutoSize = true;
            this.lblTabsAndWindows.Location = new System.Drawing.Point(8, 80);
            this.lblTabsAndWindows.Margin = new System.Windows.Forms.Padding(3, 18, 0, 0);
            this.lblTabsAndWindows.Name = "lblTabsAndWindows";
            this.lblTabsAndWindows.Size = new System.Drawing.Size(136, 21);
            this.lblTabsAndWindows.TabIndex = 3;
            this.lblTabsAndWindows.Text = "Tabs and windows";
            // 
            // lblTheme
            // 
            this.lblTheme.AutoSize = true;
            this.lblTheme.Location = new System.Drawing.Point(8, 9);
            this.lblTheme.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTheme.Name = "lblTheme";
            this.lblTheme.Size = new System.Drawing.Size(57, 21);
            this.lblTheme.TabIndex = 0;
            this.lblTheme.Text = "Theme";
            // 
            // chkShowStartPageOnStartup
            // 
            this.chkShowStartPageOnStartup.AutoSize = true;
            this.chkShowStartPageOnStartup.Location = new System.Drawing.Point(12, 107);
            this.chkShowStartPageOnStartup.Name = "chkShowStartPageOnStartup";
            this.chkShowStartPageOnStartup.Size = new System.Drawing.Size(168, 19);
            this.chkShowStartPageOnStartup.TabIndex = 4;
            this.chkShowStartPageOnStartup.Text = "Show Start page on startup";
            this.chkShowStartPageOnStartup.UseVisualStyleBackColor = true;
            // 
            // lblDocuments
            // 
            this.lblDocuments.AutoSize = true;
            this.lblDocuments.Location = new System.Drawing.Point(8, 463);
            this.lblDocuments.Margin = new System.Windows.Forms.Padding(3, 18, 0, 0);
            this.lblDocuments.Name = "lblDocuments";
            this.lblDocuments.Size = new System.Drawing.Size(89, 21);
            this.lblDocuments.TabIndex = 15;
            this.lblDocuments.Text = "Documents";
            // 
            // chkPromptToImportDocumentData
            // 
            this.chkPromptToImportDocumentData.AutoSize = true;
            this.chkPromptToImportDocumentData.Location = new System.Drawing.Point(12, 490);
            this.chkPromptToImportDocumentData.Name = "chkPromptToImportDocumentData";
            this.chkPromptToImportDocumentData.Size = new System.Drawing.Size(298, 19);
            this.chkPromptToImportDocumentData.TabIndex = 16;
            this.chkPromptToImportDocumentData.Text = "Prompt to import document data from spreadsheet";
            this.chkPromptToImportDocumentData.UseVisualStyleBackColor = true;
            // 
            // lblDefaultFileFilter
            // 
            this.lblDefaultFileFilter.AutoSize = true;
            this.lblDefaultFileFilter.Location = new System.Drawing.Point(9, 541);
            this.lblDefaultFileFilter.Name = "lblDefaultFileFilter";
            this.lblDefaultFileFilter.Size = new System.Drawing.Size(94, 15);
            this.lblDefaultFileFilter.TabIndex = 17;
            this.lblDefaultFileFilter.Text = "Default file filter:";
            // 
            // chkOpenModelFileOnDoubleClick
            // 
            this.chkOpenModelFileOnDoubleClick.AutoSize = true;
            this.chkOpenModelFileOnDoubleClick.Location = new System.Drawing.Point(12, 355);
            this.chkOpenModelFileOnDoubleClick.Name = "chkOpenModelFileOnDoubleClick";
            this.chkOpenModelFileOnDoubleClick.Size = new System.Drawing.Size(202, 19);
            this.chkOpenModelFileOnDoubleClick.TabIndex = 11;
            this.chkOpenModelFileOnDoubleClick.Text = "Open model files on double-click";
            this.chkOpenModelFileOnDoubleClick.UseVisualStyleBackColor = true;
            // 
            // lblDoubleClick
            // 
            this.lblDoubleClick.AutoSize = true;
            this.lblDoubleClick.Location = new System.Drawing.Point(8, 172);
            this.lblDoubleClick.Margin = new System.Windows.Forms.Padding(3, 18, 0, 0);
            this.lblDoubleClick.Name = "lblDoubleClick";
            this.lblDoubleClick.Size = new System.Drawing.Size(96, 21);
            this.lblDoubleClick.TabIndex = 6;
            this.lblDoubleClick.Text = "Double-click";
            // 
            // chkOpenDrawingFileOnDoubleClick
            // 
            this.chkOpenDrawingFileOnDoubleClick.AutoSize = true;
            this.chkOpenDrawingFileOnDoubleClick.Location = new System.Drawing.Point(12, 277);
            this.chkOpenDrawingFileOnDoubleClick.Name = "chkOpenDrawingFileOnDoubleClick";
            this.chkOpenDrawingFileOnDoubleClick.Size = new System.Drawing.Size(211, 19);
            this.chkOpenDrawingFileOnDoubleClick.TabIndex = 9;
            this.chkOpenDrawingFileOnDoubleClick.Text = "Open drawing files on double-click";
            this.chkOpenDrawingFileOnDoubleClick.UseVisualStyleBackColor = true;
            // 
            // chkOpenDocumentFileOnDoubleClick
            // 
            this.chkOpenDocumentFileOnDoubleClick.AutoSize = true;
            this.chkOpenDocumentFileOnDoubleClick.Location = new System.Drawing.Point(12, 199);
            this.chkOpenDocumentFileOnDoubleClick.Name = "chkOpenDocumentFileOnDoubleClick";
            this.chkOpenDocumentFileOnDoubleClick.Size = new System.Drawing.Size(223, 19);
            this.chkOpenDocumentFileOnDoubleClick.TabIndex = 7;
            this.chkOpenDocumentFileOnDoubleClick.Text = "Open document files on double-click";
            this.chkOpenDocumentFileOnDoubleClick.UseVisualStyleBackColor = true;
            // 
            // lnkAddCsv
            // 
            this.lnkAddCsv.AutoSize = true;
            this.lnkAddCsv.Location = new System.Drawing.Point(412, 541);
            this.lnkAddCsv.Margin = new System.Windows.Forms.Padding(3);
            this.lnkAddCsv.Name = "lnkAddCsv";
            this.lnkAddCsv.Size = new System.Drawing.Size(178, 15);
            this.lnkAddCsv.TabIndex = 22;
            this.lnkAddCsv.TabStop = true;
            this.lnkAddCsv.Tag = "csv";
            this.lnkAddCsv.Text = "Comma-separated values (*.csv)";
            this.lnkAddCsv.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddCommonFileFilter);
            // 
            // lnkAddDwg
            // 
            this.lnkAddDwg.AutoSize = true;
            this.lnkAddDwg.Location = new System.Drawing.Point(412, 562);
            this.lnkAddDwg.Margin = new System.Windows.Forms.Padding(3);
            this.lnkAddDwg.Name = "lnkAddDwg";
            this.lnkAddDwg.Size = new System.Drawing.Size(98, 15);
            this.lnkAddDwg.TabIndex = 23;
            this.lnkAddDwg.TabStop = true;
            this.lnkAddDwg.Tag = "dwg";
            this.lnkAddDwg.Text = "Drawings (*.dwg)";
            this.lnkAddDwg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddCommonFileFilter);
            // 
            // lnkAddDxf
            // 
            this.lnkAddDxf.AutoSize = true;
            this.lnkAddDxf.Location = new System.Drawing.Point(412, 583);
            this.lnkAddDxf.Margin = new System.Windows.Forms.Padding(3);
            this.lnkAddDxf.Name = "lnkAddDxf";
            this.lnkAddDxf.Size = new System.Drawing.Size(87, 15);
            this.lnkAddDxf.TabIndex = 24;
            this.lnkAddDxf.TabStop = true;
            this.lnkAddDxf.Tag = "dxf";
            this.lnkAddDxf.Text = "DXF files (*.dxf)";
            this.lnkAddDxf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddCommonFileFilter);
            // 
            // lnkAddXlsXlsx
            // 
            this.lnkAddXlsXlsx.AutoSize = true;
            this.lnkAddXlsXlsx.Location = new System.Drawing.Point(412, 604);
            this.lnkAddXlsXlsx.Margin = new System.Windows.Forms.Padding(3);
            this.lnkAddXlsXlsx.Name = "lnkAddXlsXlsx";
            this.lnkAddXlsXlsx.Size = new System.Drawing.Size(152, 15);
            this.lnkAddXlsXlsx.TabIndex = 25;
            this.lnkAddXlsXlsx.TabStop = true;
            this.lnkAddXlsXlsx.Tag = "xls;xlsx;csv";
            this.lnkAddXlsXlsx.Text = "Excel files (*.xls, *.xlsx, *.csv)";
            this.lnkAddXlsXlsx.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddCommonFileFilter);
            // 
            // lnkAddImageFiles
            // 
            this.lnkAddImageFiles.AutoSize = true;
            this.lnkAddImageFiles.Location = new System.Drawing.Point(412, 625);
            this.lnkAddImageFiles.Margin = new System.Windows.Forms.Padding(3);
            this.lnkAddImageFiles.Name = "lnkAddImageFiles";
            this.lnkAddImageFiles.Size = new System.Drawing.Size(205, 30);
            this.lnkAddImageFiles.TabIndex = 26;
            this.lnkAddImageFiles.TabStop = true;
            this.lnkAddImageFiles.Tag = "bmp;dib;msp;tif;tiff;jpg;jpeg;png;mac;pct";
            this.lnkAddImageFiles.Text = "Image files (*.bmp, *.dib, *.msp, *.tif,\r\n*.tiff, *.jpg, *.jpeg, *.png, *.mac, *.p" +
    "ct)";
            this.lnkAddImageFiles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddCommonFileFilter);
            // 
            // lnkAddNc
            // 
            this.lnkAddNc.AutoSize = true;
            this.lnkAddNc.Location = new System.Drawing.Point(412, 661);
            this.lnkAddNc.Margin = new System.Windows.Forms.Padding(3);
            this.lnkAddNc.Name = "lnkAddNc";
            this.lnkAddNc.Size = new System.Drawing.Size(89, 15);
            this.lnkAddNc.TabIndex = 27;
            this.lnkAddNc.TabStop = true;
            this.lnkAddNc.Tag = "nc;nc1";
            this.lnkAddNc.Text = "NC (*.nc, *.nc1)";
            this.lnkAddNc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddCommonFileFilter);
            // 
            // lnkAddPdf
            // 
            this.lnkAddPdf.AutoSize = true;
            this.lnkAddPdf.Location = new System.Drawing.Point(412, 682);
            this.lnkAddPdf.Margin = new System.Windows.Forms.Padding(3);
            this.lnkAddPdf.Name = "lnkAddPdf";
            this.lnkAddPdf.Size = new System.Drawing.Size(65, 15);
            this.lnkAddPdf.TabIndex = 28;
            this.lnkAddPdf.TabStop = true;
            this.lnkAddPdf.Tag = "pdf";
            this.lnkAddPdf.Text = "PDF (*.pdf)";
            this.lnkAddPdf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddCommonFileFilter);
            // 
            // lnkAddWordDocuments
            // 
            this.lnkAddWordDocuments.AutoSize = true;
            this.lnkAddWordDocuments.Location = new System.Drawing.Point(412, 724);
            this.lnkAddWordDocuments.Margin = new System.Windows.Forms.Padding(3);
            this.lnkAddWordDocuments.Name = "lnkAddWordDocuments";
            this.lnkAddWordDocuments.Size = new System.Drawing.Size(177, 15);
            this.lnkAddWordDocuments.TabIndex = 30;
            this.lnkAddWordDocuments.TabStop = true;
            this.lnkAddWordDocuments.Tag = "doc;docx";
            this.lnkAddWordDocuments.Text = "Word documents (*.doc, *.docx)";
            this.lnkAddWordDocuments.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddCommonFileFilter);
            // 
            // lnkAddTxt
            // 
            this.lnkAddTxt.AutoSize = true;
            this.lnkAddTxt.Location = new System.Drawing.Point(412, 703);
            this.lnkAddTxt.Margin = new System.Windows.Forms.Padding(3);
            this.lnkAddTxt.Name = "lnkAddTxt";
            this.lnkAddTxt.Size = new System.Drawing.Size(84, 15);
            this.lnkAddTxt.TabIndex = 29;
            this.lnkAddTxt.TabStop = true;
            this.lnkAddTxt.Tag = "txt";
            this.lnkAddTxt.Text = "Text files (*.txt)";
            this.lnkAddTxt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddCommonFileFilter);
            // 
            // lnkAddXps
            // 
            this.lnkAddXps.AutoSize = true;
            this.lnkAddXps.Location = new System.Drawing.Point(412, 745);
            this.lnkAddXps.Margin = new System.Windows.Forms.Padding(3);
            this.lnkAddXps.Name = "lnkAddXps";
            this.lnkAddXps.Size = new System.Drawing.Size(101, 15);
            this.lnkAddXps.TabIndex = 31;
            this.lnkAddXps.TabStop = true;
            this.lnkAddXps.Tag = "xps;oxps";
            this.lnkAddXps.Text = "XPS (*.xps, *.oxps)";
            this.lnkAddXps.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddCommonFileFilter);
            // 
            // lblLabel2
            // 
            this.lblLabel2.AutoSize = true;
            this.lblLabel2.Location = new System.Drawing.Point(412, 519);
            this.lblLabel2.Name = "lblLabel2";
            this.lblLabel2.Size = new System.Drawing.Size(112, 15);
            this.lblLabel2.TabIndex = 21;
            this.lblLabel2.Text = "Common file filters:";
            // 
            // ctlOpenDrawingPdfIfExists
            // 
            this.ctlOpenDrawingPdfIfExists.AutoSize = true;
            this.ctlOpenDrawingPdfIfExists.Location = new System.Drawing.Point(18, 3);
            this.ctlOpenDrawingPdfIfExists.Name = "ctlOpenDrawingPdfIfExists";
            this.ctlOpenDrawingPdfIfExists.Size = new System.Drawing.Size(129, 19);
            this.ctlOpenDrawingPdfIfExists.TabIndex = 0;
            this.ctlOpenDrawingPdfIfExists.Text = "Open PDF if it exists";
            this.ctlOpenDrawingPdfIfExists.UseVisualStyleBackColor = true;
            // 
            // ctlPromptToOpenDwgOrPdf
            // 
            this.ctlPromptToOpenDwgOrPdf.AutoSize = true;
            this.ctlPromptToOpenDwgOrPdf.Checked = true;
            this.ctlPromptToOpenDwgOrPdf.Location = new System.Drawing.Point(18, 28);
            this.ctlPromptToOpenDwgOrPdf.Name = "ctlPromptToOpenDwgOrPdf";
            this.ctlPromptToOpenDwgOrPdf.Size = new System.Drawing.Size(177, 19);
            this.ctlPromptToOpenDwgOrPdf.TabIndex = 1;
            this.ctlPromptToOpenDwgOrPdf.TabStop = true;
            this.ctlPromptToOpenDwgOrPdf.Text = "Prompt to open DWG or PDF";
            this.ctlPromptToOpenDwgOrPdf.UseVisualStyleBackColor = true;
            // 
            // pnlOpenDrawingPdfIfExists
            // 
            this.pnlOpenDrawingPdfIfExists.Controls.Add(this.ctlOpenDrawingPdfIfExists);
            this.pnlOpenDrawingPdfIfExists.Controls.Add(this.ctlPromptToOpenDwgOrPdf);
            this.pnlOpenDrawingPdfIfExists.Location = new System.Drawing.Point(12, 299);
            this.pnlOpenDrawingPdfIfExists.Name = "pnlOpenDrawingPdfIfExists";
            this.pnlOpenDrawingPdfIfExists.Size = new System.Drawing.Size(300, 50);
            this.pnlOpenDrawingPdfIfExists.TabIndex = 10;
            // 
            // lblColour
            // 
            this.lblColour.AutoSize = true;
            this.lblColour.Location = new System.Drawing.Point(9, 39);
            this.lblColour.Name = "lblColour";
            this.lblColour.Size = new System.Drawing.Size(46, 15);
            this.lblColour.TabIndex = 1;
            this.lblColour.Text = "Colour:";
            // 
            // cboThemeColour
            // 
            this.cboThemeColour.DisplayMember = "Display";
            this.cboThemeColour.FormattingEnabled = true;
            this.cboThemeColour.Location = new System.Drawing.Point(170, 36);
            this.cboThemeColour.Name = "cboThemeColour";
            this.cboThemeColour.Size = new System.Drawing.Size(230, 23);
            this.cboThemeColour.TabIndex = 2;
            this.cboThemeColour.ValueMember = "Value";
            this.cboThemeColour.SelectedIndexChanged += new System.EventHandler(this.OnThemeColourSelectedIndexChanged);
            // 
            // lblAutoCAD
            // 
            this.lblAutoCAD.AutoSize = true;
            this.lblAutoCAD.Location = new System.Drawing.Point(8, 395);
            this.lblAutoCAD.Margin = new System.Windows.Forms.Padding(3, 18, 0, 0);
            this.lblAutoCAD.Name = "lblAutoCAD";
            this.lblAutoCAD.Size = new System.Drawing.Size(74, 21);
            this.lblAutoCAD.TabIndex = 12;
            this.lblAutoCAD.Text = "AutoCAD";
            // 
            // txtCommandLineSwitches
            // 
            this.txtCommandLineSwitches.Editable = true;
            this.ewiProvider.SetIconPadding(this.txtCommandLineSwitches, 23);
            this.txtCommandLineSwitches.Location = new System.Drawing.Point(170, 419);
            this.txtCommandLineSwitches.Name = "txtCommandLineSwitches";
            this.txtCommandLineSwitches.Size = new System.Drawing.Size(400, 23);
            this.txtCommandLineSwitches.TabIndex = 14;
            // 
            // lblCommandLineSwitches
            // 
            this.lblCommandLineSwitches.AutoSize = true;
            this.lblCommandLineSwitches.Location = new System.Drawing.Point(9, 422);
            this.lblCommandLineSwitches.Name = "lblCommandLineSwitches";
            this.lblCommandLineSwitches.Size = new System.Drawing.Size(137, 15);
            this.lblCommandLineSwitches.TabIndex = 13;
            this.lblCommandLineSwitches.Text = "Command line switches:";
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.chkShowCategoryInDocumentCollectionTabName);
            this.pnlContent.Controls.Add(this.ctlEmailBoxDaysToKeepInRecentList);
            this.pnlContent.Controls.Add(this.lblEmailBoxes);
            this.pnlContent.Controls.Add(this.ctlDocumentCollectionDaysToKeepInRecentList);
            this.pnlContent.Controls.Add(this.lblDocumentCollections);
            this.pnlContent.Controls.Add(this.lblDaysToKeepInHistory);
            this.pnlContent.Controls.Add(this.ctlProjectDaysToKeepInHistoryList);
            this.pnlContent.Controls.Add(this.lblProjects);
            this.pnlContent.Controls.Add(this.lblRecent);
            this.pnlContent.Controls.Add(this.pnlOpenDocumentPdfIfExists);
            this.pnlContent.Controls.Add(this.lblTheme);
            this.pnlContent.Controls.Add(this.txtCommandLineSwitches);
            this.pnlContent.Controls.Add(this.gridDocumentFileFilters);
            this.pnlContent.Controls.Add(this.lblCommandLineSwitches);
            this.pnlContent.Controls.Add(this.btnFileExtensionAdd);
            this.pnlContent.Controls.Add(this.lblAutoCAD);
            this.pnlContent.Controls.Add(this.btnFileExtensionDelete);
            this.pnlContent.Controls.Add(this.cboThemeColour);
            this.pnlContent.Controls.Add(this.lblTabsAndWindows);
            this.pnlContent.Controls.Add(this.lblColour);
            this.pnlContent.Controls.Add(this.chkShowStartPageOnStartup);
            this.pnlContent.Controls.Add(this.pnlOpenDrawingPdfIfExists);
            this.pnlContent.Controls.Add(this.chkPromptToImportDocumentData);
            this.pnlContent.Controls.Add(this.lblLabel2);
            this.pnlContent.Controls.Add(this.lblDocuments);
            this.pnlContent.Controls.Add(this.lnkAddImageFiles);
            this.pnlContent.Controls.Add(this.lblDefaultFileFilter);
            this.pnlContent.Controls.Add(this.lnkAddXps);
            this.pnlContent.Controls.Add(this.chkOpenDocumentFileOnDoubleClick);
            this.pnlContent.Controls.Add(this.lnkAddWordDocuments);
            this.pnlContent.Controls.Add(this.chkOpenDrawingFileOnDoubleClick);
            this.pnlContent.Controls.Add(this.lnkAddTxt);
            this.pnlContent.Controls.Add(this.lblDoubleClick);
            this.pnlContent.Controls.Add(this.lnkAddPdf);
            this.pnlContent.Controls.Add(this.chkOpenModelFileOnDoubleClick);
            this.pnlContent.Controls.Add(this.lnkAddNc);
            this.pnlContent.Controls.Add(this.lnkAddCsv);
            this.pnlContent.Controls.Add(this.lnkAddXlsXlsx);
            this.pnlContent.Controls.Add(this.lnkAddDwg);
            this.pnlContent.Controls.Add(this.lnkAddDxf);
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(630, 914);
            this.pnlContent.TabIndex = 0;
            // 
            // chkShowCategoryInDocumentCollectionTabName
            // 
            this.chkShowCategoryInDocumentCollectionTabName.AutoSize = true;
            this.chkShowCategoryInDocumentCollectionTabName.Location = new System.Drawing.Point(12, 132);
            this.chkShowCategoryInDocumentCollectionTabName.Name = "chkShowCategoryInDocumentCollectionTabName";
            this.chkShowCategoryInDocumentCollectionTabName.Size = new System.Drawing.Size(271, 19);
            this.chkShowCategoryInDocumentCollectionTabName.TabIndex = 5;
            this.chkShowCategoryInDocumentCollectionTabName.Text = "Show selected category in collection tab name";
            this.chkShowCategoryInDocumentCollectionTabName.UseVisualStyleBackColor = true;
            // 
            // ctlEmailBoxDaysToKeepInRecentList
            // 
            this.ctlEmailBoxDaysToKeepInRecentList.Location = new System.Drawing.Point(170, 887);
            this.ctlEmailBoxDaysToKeepInRecentList.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.ctlEmailBoxDaysToKeepInRecentList.Name = "ctlEmailBoxDaysToKeepInRecentList";
            this.ctlEmailBoxDaysToKeepInRecentList.Size = new System.Drawing.Size(75, 23);
            this.ctlEmailBoxDaysToKeepInRecentList.TabIndex = 39;
            // 
            // lblEmailBoxes
            // 
            this.lblEmailBoxes.AutoSize = true;
            this.lblEmailBoxes.Location = new System.Drawing.Point(9, 889);
            this.lblEmailBoxes.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.lblEmailBoxes.Name = "lblEmailBoxes";
            this.lblEmailBoxes.Size = new System.Drawing.Size(77, 15);
            this.lblEmailBoxes.TabIndex = 38;
            this.lblEmailBoxes.Text = "Email boxes:";
            // 
            // ctlDocumentCollectionDaysToKeepInRecentList
            // 
            this.ctlDocumentCollectionDaysToKeepInRecentList.Location = new System.Drawing.Point(170, 858);
            this.ctlDocumentCollectionDaysToKeepInRecentList.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.ctlDocumentCollectionDaysToKeepInRecentList.Name = "ctlDocumentCollectionDaysToKeepInRecentList";
            this.ctlDocumentCollectionDaysToKeepInRecentList.Size = new System.Drawing.Size(75, 23);
            this.ctlDocumentCollectionDaysToKeepInRecentList.TabIndex = 37;
            // 
            // lblDocumentCollections
            // 
            this.lblDocumentCollections.AutoSize = true;
            this.lblDocumentCollections.Location = new System.Drawing.Point(9, 860);
            this.lblDocumentCollections.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.lblDocumentCollections.Name = "lblDocumentCollections";
            this.lblDocumentCollections.Size = new System.Drawing.Size(126, 15);
            this.lblDocumentCollections.TabIndex = 36;
            this.lblDocumentCollections.Text = "Document collections:";
            // 
            // lblDaysToKeepInHistory
            // 
            this.lblDaysToKeepInHistory.AutoSize = true;
            this.lblDaysToKeepInHistory.Location = new System.Drawing.Point(9, 808);
            this.lblDaysToKeepInHistory.Margin = new System.Windows.Forms.Padding(0, 6, 3, 3);
            this.lblDaysToKeepInHistory.Name = "lblDaysToKeepInHistory";
            this.lblDaysToKeepInHistory.Size = new System.Drawing.Size(129, 15);
            this.lblDaysToKeepInHistory.TabIndex = 33;
            this.lblDaysToKeepInHistory.Text = "Days to keep in history:";
            // 
            // ctlProjectDaysToKeepInHistoryList
            // 
            this.ctlProjectDaysToKeepInHistoryList.Location = new System.Drawing.Point(170, 829);
            this.ctlProjectDaysToKeepInHistoryList.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.ctlProjectDaysToKeepInHistoryList.Name = "ctlProjectDaysToKeepInHistoryList";
            this.ctlProjectDaysToKeepInHistoryList.Size = new System.Drawing.Size(75, 23);
            this.ctlProjectDaysToKeepInHistoryList.TabIndex = 35;
            // 
            // lblProjects
            // 
            this.lblProjects.AutoSize = true;
            this.lblProjects.Location = new System.Drawing.Point(9, 831);
            this.lblProjects.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.lblProjects.Name = "lblProjects";
            this.lblProjects.Size = new System.Drawing.Size(52, 15);
            this.lblProjects.TabIndex = 34;
            this.lblProjects.Text = "Projects:";
            // 
            // lblRecent
            // 
            this.lblRecent.AutoSize = true;
            this.lblRecent.Location = new System.Drawing.Point(8, 781);
            this.lblRecent.Margin = new System.Windows.Forms.Padding(3, 18, 0, 0);
            this.lblRecent.Name = "lblRecent";
            this.lblRecent.Size = new System.Drawing.Size(99, 21);
            this.lblRecent.TabIndex = 32;
            this.lblRecent.Text = "Recent items";
            // 
            // pnlOpenDocumentPdfIfExists
            // 
            this.pnlOpenDocumentPdfIfExists.Controls.Add(this.ctlOpenDocumentPdfIfExists);
            this.pnlOpenDocumentPdfIfExists.Controls.Add(this.ctlPromptToOpenDocumentOrPdf);
            this.pnlOpenDocumentPdfIfExists.Location = new System.Drawing.Point(12, 221);
            this.pnlOpenDocumentPdfIfExists.Name = "pnlOpenDocumentPdfIfExists";
            this.pnlOpenDocumentPdfIfExists.Size = new System.Drawing.Size(300, 50);
            this.pnlOpenDocumentPdfIfExists.TabIndex = 8;
            // 
            // ctlOpenDocumentPdfIfExists
            // 
            this.ctlOpenDocumentPdfIfExists.AutoSize = true;
            this.ctlOpenDocumentPdfIfExists.Location = new System.Drawing.Point(18, 3);
            this.ctlOpenDocumentPdfIfExists.Name = "ctlOpenDocumentPdfIfExists";
            this.ctlOpenDocumentPdfIfExists.Size = new System.Drawing.Size(129, 19);
            this.ctlOpenDocumentPdfIfExists.TabIndex = 0;
            this.ctlOpenDocumentPdfIfExists.Text = "Open PDF if it exists";
            this.ctlOpenDocumentPdfIfExists.UseVisualStyleBackColor = true;
            // 
            // ctlPromptToOpenDocumentOrPdf
            // 
            this.ctlPromptToOpenDocumentOrPdf.AutoSize = true;
            this.ctlPromptToOpenDocumentOrPdf.Checked = true;
            this.ctlPromptToOpenDocumentOrPdf.Location = new System.Drawing.Point(18, 28);
            this.ctlPromptToOpenDocumentOrPdf.Name = "ctlPromptToOpenDocumentOrPdf";
            this.ctlPromptToOpenDocumentOrPdf.Size = new System.Drawing.Size(205, 19);
            this.ctlPromptToOpenDocumentOrPdf.TabIndex = 1;
            this.ctlPromptToOpenDocumentOrPdf.TabStop = true;
            this.ctlPromptToOpenDocumentOrPdf.Text = "Prompt to open document or PDF";
            this.ctlPromptToOpenDocumentOrPdf.UseVisualStyleBackColor = true;
            // 
            // pnlDockBottom
            // 
            this.pnlDockBottom.Controls.Add(this.lblLine);
            this.pnlDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDockBottom.Location = new System.Drawing.Point(0, 560);
            this.pnlDockBottom.Name = "pnlDockBottom";
            this.pnlDockBottom.Size = new System.Drawing.Size(654, 6);
            this.pnlDockBottom.TabIndex = 1;
            // 
            // lblLine
            // 
            this.lblLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLine.Location = new System.Drawing.Point(0, 0);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(654, 1);
            this.lblLine.TabIndex = 0;
            // 
            // pnlDockFill
            // 
            this.pnlDockFill.AutoScroll = true;
            this.pnlDockFill.Controls.Add(this.pnlContent);
            this.pnlDockFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDockFill.Location = new System.Drawing.Point(0, 0);
            this.pnlDockFill.Name = "pnlDockFill";
            this.pnlDockFill.Size = new System.Drawing.Size(654, 560);
            this.pnlDockFill.TabIndex = 0;
            // 
            // FormOptionsEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 601);
            this.MinimumSize = new System.Drawing.Size(670, 600);
            this.Name = "FormOptionsEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDocumentFileFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDocumentFileFilters)).EndInit();
            this.pnlOpenDrawingPdfIfExists.ResumeLayout(false);
            this.pnlOpenDrawingPdfIfExists.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlEmailBoxDaysToKeepInRecentList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlDocumentCollectionDaysToKeepInRecentList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlProjectDaysToKeepInHistoryList)).EndInit();
            this.pnlOpenDocumentPdfIfExists.ResumeLayout(false);
            this.pnlOpenDocumentPdfIfExists.PerformLayout();
            this.pnlDockBottom.ResumeLayout(false);
            this.pnlDockFill.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
} 
