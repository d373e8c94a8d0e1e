/*
 * Edits one site configuration together with its folders as a child list. The name and website
 * check box are bound through bindObject, the folders through bindFolders into a grid, and a
 * read-only text box shows the report header preview property. The configuration is either passed
 * in or loaded by id when the form is shown, and BindUI then opens an edit level on it and binds
 * both sources. RebindUIAsync closes those edit levels and either saves or cancels. On a save it
 * replaces the instance with the saved one and clears the configuration cache, and it rebinds when
 * asked or after a failed save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Edits one site's configuration (RalnoVel.TelriRex.Business.SiteConfiguration): its name,
    /// whether the website goes into the report header, and the site's named folders. The report
    /// header as it will print is shown below, read only. Opened by FormMain.NewSiteConfiguration
    /// and FormMain.EditSiteConfiguration from the site configuration list.
    /// </summary>
    public class FormSiteConfigurationEdit : FormDockBaseEdit
    {
        /// <summary>
        /// The id of the configuration shown. It is updated after a save so that OnObjectDeleted
        /// can still match the deleted object.
        /// </summary>
        private Guid m_id;

        protected FormSiteConfigurationEdit()
        {
            InitializeComponent();
            txtName.Bind(bindObject, SiteConfiguration.NameProperty);
            chkIncludeWebsite.Bind(bindObject, SiteConfiguration.IncludeWebsiteProperty);
            txtReportHeaderPreview.Bind(bindObject, SiteConfiguration.ReportHeaderPreviewProperty);
            SetUpGridColumns();
        }

        /// <summary>
        /// Only the id is known here, so OnShown loads the configuration.
        /// </summary>
        public FormSiteConfigurationEdit(Guid id) : this()
        {
            m_id = id;
        }

        /// <summary>
        /// An instance passed in is bound as it is, with no load.
        /// </summary>
        public FormSiteConfigurationEdit(SiteConfiguration instance) : this()
        {
            m_id = instance.Id;
            BusinessObject = instance;
        }

        public SiteConfiguration SiteConfiguration => BusinessObject as SiteConfiguration;

        public override string HelpKeyword => "site-configuration";

        protected override void SetIcon()
        {
            SetIcon(Properties.Resources.SitePoint16);
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DesignMode) return;
            BeforeLoading();
            // If the load fails, the configuration is still null, and BindUI then binds only the
            // type, so the form opens empty.
            if (SiteConfiguration == null) await TryLoadAsync();
            BindUI();
            AfterLoading();
        }

        private async Task TryLoadAsync()
        {
            try
            {
                // A failure leaves BusinessObject unset; the message is shown here and the
                // exception is not rethrown.
                BusinessObject = await SiteConfiguration.GetSiteConfigurationAsync(m_id);
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsScb.SiteConfiguration, ex);
            }
        }

        private void BindUI()
        {
            SiteConfiguration configuration = SiteConfiguration;
            if (configuration == null)
            {
                bindObject.DataSource = typeof(SiteConfiguration);
                return;
            }
            // A new configuration is titled from the generic name in lower case, and an existing
            // one shows its own name.
            Text = configuration.IsNew ? "New " + StringsScb.SiteConfiguration.ToLower() : configuration.Name;
            // This BeginEdit is paired with the ApplyEdit or CancelEdit in RebindUIAsync.
            configuration.BeginEdit();
            bindObject.DataSource = configuration;
            bindFolders.DataSource = configuration.SiteConfigurationFolders;
        }

        protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            BeforeRebindUI(saveObject);
            bool operationCompleted = false;
            // List change events are held off on both sources while they are unbound and rebound;
            // ResetBindings afterwards refreshes the controls in one pass.
            bindObject.RaiseListChangedEvents = false;
            bindFolders.RaiseListChangedEvents = false;
            try
            {
                // The child list is unbound before its parent, so its edit level is closed first.
                bindFolders.Unbind(saveObject);
                bindObject.Unbind(saveObject);
                SiteConfiguration configuration = SiteConfiguration;
                if (saveObject)
                {
                    configuration.ApplyEdit();
                    try
                    {
                        // The saved instance replaces the edited one, and its id is taken so that
                        // a later delete of it is still matched.
                        configuration = await configuration.SaveAsync();
                        BusinessObject = configuration;
                        m_id = configuration.Id;
                        // The cached configuration of this site may be the one just saved.
                        SiteConfiguration.InvalidateCache();
                        ObjectEventHelper.Instance.OnObjectSaved(this, configuration);
                        operationCompleted = true;
                    }
                    catch (Exception ex)
                    {
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    configuration.CancelEdit();
                    operationCompleted = true;
                }
            }
            finally
            {
                // After a failed save, the still unsaved configuration is bound again, which also
                // reopens its edit level.
                if (rebind || !operationCompleted) BindUI();
                bindObject.RaiseListChangedEvents = true;
                bindFolders.RaiseListChangedEvents = true;
                if (rebind || !operationCompleted)
                {
                    bindObject.ResetBindings(false);
                    bindFolders.ResetBindings(false);
                }
                AfterRebindUI(saveObject, operationCompleted);
            }
            return operationCompleted;
        }

        private void SetUpGridColumns()
        {
            ((ISupportInitialize)gridFolders).BeginInit();
            var colName = gridFolders.AddTextBoxColumn(SiteFolder.NameProperty, false);
            // The name column sizes to its content, and the folder path takes the remaining width.
            colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            var colFolder = gridFolders.AddTextBoxColumn(SiteFolder.FolderProperty, false);
            colFolder.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gridFolders.AutoGenerateColumns = false;
            gridFolders.DataSource = bindFolders;
            ((ISupportInitialize)gridFolders).EndInit();
        }

        /// <summary>
        /// A new folder row starts with an empty name and path, ready to be typed into.
        /// </summary>
        private void AddFolder(object sender, EventArgs e)
        {
            SiteConfiguration configuration = SiteConfiguration;
            if (configuration == null) return;
            // The new child is added to the business list directly, so ResetBindings is needed to
            // show it, and MoveLast selects it.
            configuration.SiteConfigurationFolders.AddNew(string.Empty, string.Empty);
            bindFolders.ResetBindings(false);
            bindFolders.MoveLast();
            gridFolders.Focus();
        }

        private void RemoveFolders(object sender, EventArgs e)
        {
            if (SiteConfiguration == null) return;
            // Removes every selected row from the folders source; MultiSelect is turned on in
            // InitializeComponent, so several rows can go at once.
            bindFolders.RemoveSelectedRows(gridFolders, true);
        }

        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            // Deletes raised by this form itself are ignored, while a delete of the shown
            // configuration from elsewhere closes the form.
            if (sender == this) return;
            if (type == typeof(SiteConfiguration) && id == m_id) Close();
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private TableLayoutPanel pnlFields;
        private TxtTextBox txtName;
        private CheckBox chkIncludeWebsite;
        private Panel pnlFoldersTop;
        private LblLabel lblFolders;
        private BtnButton btnAddFolder;
        private BtnButton btnRemoveFolders;
        private Grid gridFolders;
        private BindingSource bindFolders;
        private LblLabel lblReportHeaderPreview;
        private TxtTextBox txtReportHeaderPreview;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void AddField(string label, Control control, int height = 23)
        {
            // RowCount++ returns the old count, so the first field goes into row 0 and each call
            // appends one row. Each row is the control height plus 6 pixels, so a default 23-pixel
            // control gets a 29-pixel row.
            int row = pnlFields.RowCount++;
            pnlFields.RowStyles.Add(new RowStyle(SizeType.Absolute, height + 6));
            pnlFields.Controls.Add(new LblLabel { Text = label, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) }, 0, row);
            control.Dock = DockStyle.Fill;
            pnlFields.Controls.Add(control, 1, row);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlFields = new TableLayoutPanel();
            this.txtName = new TxtTextBox { Editable = true, MaxLength = 255, Name = "txtName" };
            this.chkIncludeWebsite = new CheckBox { Text = "Include the website in the report header", AutoSize = true, Name = "chkIncludeWebsite" };
            this.pnlFoldersTop = new Panel();
            this.lblFolders = new LblLabel();
            this.btnAddFolder = new BtnButton();
            this.btnRemoveFolders = new BtnButton();
            this.gridFolders = new Grid();
            this.bindFolders = new BindingSource(this.components);
            this.lblReportHeaderPreview = new LblLabel();
            this.txtReportHeaderPreview = new TxtTextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Name = "txtReportHeaderPreview" };
            ((ISupportInitialize)(this.bindObject)).BeginInit();
            ((ISupportInitialize)(this.ewiProvider)).BeginInit();
            ((ISupportInitialize)(this.gridFolders)).BeginInit();
            ((ISupportInitialize)(this.bindFolders)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlFields.SuspendLayout();
            this.pnlFoldersTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(SiteConfiguration);
            // 
            // pnlFields
            // 
            this.pnlFields.ColumnCount = 2;
            this.pnlFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.pnlFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.pnlFields.Dock = DockStyle.Top;
            this.pnlFields.Name = "pnlFields";
            this.pnlFields.Size = new Size(600, 64);
            this.pnlFields.TabIndex = 0;
            AddField("Name:", this.txtName);
            AddField(string.Empty, this.chkIncludeWebsite);
            // 
            // pnlFoldersTop
            // 
            this.pnlFoldersTop.Controls.Add(this.btnRemoveFolders);
            this.pnlFoldersTop.Controls.Add(this.btnAddFolder);
            this.pnlFoldersTop.Controls.Add(this.lblFolders);
            this.pnlFoldersTop.Dock = DockStyle.Top;
            this.pnlFoldersTop.Name = "pnlFoldersTop";
            this.pnlFoldersTop.Padding = new Padding(3, 6, 3, 3);
            this.pnlFoldersTop.Size = new Size(600, 35);
            this.pnlFoldersTop.TabIndex = 1;
            // 
            // lblFolders
            // 
            this.lblFolders.Dock = DockStyle.Left;
            this.lblFolders.Name = "lblFolders";
            this.lblFolders.Size = new Size(100, 26);
            this.lblFolders.Text = "Folders:";
            this.lblFolders.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Dock = DockStyle.Left;
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new Size(110, 26);
            this.btnAddFolder.TabIndex = 0;
            this.btnAddFolder.Text = "Add folder";
            this.btnAddFolder.Click += new EventHandler(this.AddFolder);
            // 
            // btnRemoveFolders
            // 
            this.btnRemoveFolders.Dock = DockStyle.Left;
            this.btnRemoveFolders.Name = "btnRemoveFolders";
            this.btnRemoveFolders.Size = new Size(130, 26);
            this.btnRemoveFolders.TabIndex = 1;
            this.btnRemoveFolders.Text = "Remove selected";
            this.btnRemoveFolders.Click += new EventHandler(this.RemoveFolders);
            // 
            // gridFolders
            // 
            this.gridFolders.Dock = DockStyle.Fill;
            this.gridFolders.MultiSelect = true;
            this.gridFolders.Name = "gridFolders";
            this.gridFolders.TabIndex = 2;
            // 
            // lblReportHeaderPreview
            // 
            this.lblReportHeaderPreview.Dock = DockStyle.Bottom;
            this.lblReportHeaderPreview.Name = "lblReportHeaderPreview";
            this.lblReportHeaderPreview.Padding = new Padding(3, 6, 3, 3);
            this.lblReportHeaderPreview.Size = new Size(600, 26);
            this.lblReportHeaderPreview.Text = "Report header:";
            // 
            // txtReportHeaderPreview
            // 
            this.txtReportHeaderPreview.Dock = DockStyle.Bottom;
            this.txtReportHeaderPreview.Size = new Size(600, 90);
            this.txtReportHeaderPreview.TabIndex = 3;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.gridFolders);
            this.pnlMain.Controls.Add(this.pnlFoldersTop);
            this.pnlMain.Controls.Add(this.pnlFields);
            this.pnlMain.Controls.Add(this.lblReportHeaderPreview);
            this.pnlMain.Controls.Add(this.txtReportHeaderPreview);
            this.pnlMain.Padding = new Padding(6);
            // 
            // FormSiteConfigurationEdit
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.ClientSize = new Size(640, 480);
            this.Name = "FormSiteConfigurationEdit";
            this.Text = "Edit Site Configuration";
            ((ISupportInitialize)(this.bindObject)).EndInit();
            ((ISupportInitialize)(this.ewiProvider)).EndInit();
            ((ISupportInitialize)(this.gridFolders)).EndInit();
            ((ISupportInitialize)(this.bindFolders)).EndInit();
            this.pnlFoldersTop.ResumeLayout(false);
            this.pnlFields.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
