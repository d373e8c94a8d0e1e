/*
 * Lets the user choose which email recipients and transmittals of an outgoing issue to send, and
 * set the send options, before sending them. The public constructor ticks every recipient and
 * transmittal; OnLoad then binds the issue to the grids and option controls, so the user's edits
 * land directly on the issue's objects. OKAsync removes unticked recipients from the issue and
 * then sends each email in turn on a background task. The issue must be set before the form loads,
 * because BindUI reads it.
 */
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using Dravidor.Windows.Base;
using Dravidor.Office;
using System.ComponentModel;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormOutIssueEmailSend : FormBaseDialog
    {
        /// <summary>
        /// The issue being sent; the grids, the bound option controls and OKAsync all change it in
        /// place.
        /// </summary>
        private OutIssue m_issue;
        private BindingSource bindIssue;
        private BindingSource bindTransmittals;
        private Grid gridTransmittals;
        private DataGridViewCheckBoxColumn colSelected;
        private DataGridViewTextBoxColumn colNumber;
        private DataGridViewTextBoxColumn colZipFileName;
        private DataGridViewTextBoxColumn colAdviceFileName;
        private BindingSource bindRecipientsEmail;
        /// <summary>
        /// Its Selected column is read-only, so ticking is left to the grid, whose DataPropertyName
        /// is "Selected".
        /// </summary>
        private GridSelectable gridCompanyEmail;
        private TabControl tabs;
        private TabPage tabRecipients;
        private TabPage tabTransmittals;
        /// <summary>
        /// Chained to the current transmittal's Items, so the lower grid follows the row chosen in
        /// the upper one.
        /// </summary>
        private BindingSource bindItems;
        private SpltContainer splitTransmittals;
        private Grid gridItems;
        private DataGridViewTextBoxColumn colName;
        private TabPage tabOptions;
        private ChkCheckBox chkSendIssueAdvice;
        private ChkCheckBox chkIncludeCsvDataFile;
        private LblLabel lblEmailType;
        /// <summary>
        /// Its SelectedValue is two-way bound to the issue's EmailType, which OKAsync checks after
        /// sending.
        /// </summary>
        private CboComboBox cboOutIssueEmailType;
        private DataGridViewCheckBoxColumn colCompanyEmailSelected;
        private DataGridViewTextBoxColumn colCompanyEmailEmailToCcBcc;
        private DataGridViewCheckBoxColumn colCompanyEmailIsAdviceOnly;
        private DataGridViewTextBoxColumn colCompanyEmailCompanyName;
        private DataGridViewTextBoxColumn colContactName;
        private DataGridViewTextBoxColumn colCompanyEmailEmail;
        private IContainer components = null;

        #region Methods

        /// <summary>
        /// Fills the email type list before binding, so the bound EmailType can be matched to an
        /// entry.
        /// </summary>
        protected FormOutIssueEmailSend() : base()
        {
            InitializeComponent();

            cboOutIssueEmailType.DataSource = OutIssueEmailTypeExtensions.GetList(OutIssueEmailType.SendNowWithTelriRex, false);
        }
        /// <summary>
        /// Every recipient and transmittal starts ticked, so by default the whole issue is sent.
        /// </summary>
        public FormOutIssueEmailSend(OutIssue issue) : this()
        {
            m_issue = issue;

            // Sets the flag on the issue's own objects, so these choices stay on the issue after
            // the dialog closes.
            foreach(var recipient in m_issue.RecipientsEmail)
                recipient.Selected = true;

            foreach (var transmittal in m_issue.Transmittals)
                transmittal.Selected = true;
        }

        /// <summary>
        /// Binds after base loading, when the issue has already been set by the public constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BindUI();
        }
        private void BindUI()
        {
            bindIssue.DataSource = m_issue;
            // The recipient grid binds through a filter the grid builds over the issue's list,
            // replacing the designer binding to bindIssue.RecipientsEmail.
            bindRecipientsEmail.DataSource = gridCompanyEmail.CreateFilter(m_issue.RecipientsEmail);
            // Because bindItems still chains through bindTransmittals, assigning the list here
            // also drives the zip item grid.
            bindTransmittals.DataSource = m_issue.Transmittals;
        }

        protected override async Task OKAsync()
        {
            // For example, with three recipients where the second is unticked: i=2 keeps it, i=1
            // removes it, i=0 keeps it, leaving a Count of 2.
            var recipientsEmail = m_issue.RecipientsEmail;
            // Walks backwards so removing an unselected recipient does not shift the index of one
            // not yet visited. Unticked recipients are removed from the issue's own list, so the
            // issue keeps only the ticked ones.
            for(int i = recipientsEmail.Count - 1; i >= 0; i--)
            {
                var recipient = recipientsEmail[i];
                if (!recipient.Selected)
                    recipientsEmail.Remove(recipient);
            }

            // The pruning above runs before this block, so the issue loses unticked recipients
            // even if nothing is sent or a send fails.
            try
            {
                // if there are recipients send the email(s)
                if(recipientsEmail.Count > 0)
                {
                    // Send issue advice
                    if (chkSendIssueAdvice.Checked)
                        await Task.Run(() => m_issue.SendIssueAdviceEmail());
                    
                    // Now send selected transmittals
                    foreach (var transmittal in m_issue.Transmittals)
                        if (transmittal.Selected)
                            await Task.Run(() => transmittal.SendEmail());

                    // Reached only when there were recipients and no send threw.
                    if (m_issue.EmailType == OutIssueEmailType.SendWithOutlook)
                        OutlookExtensions.GarbageCollect();
                }
            }
            catch (Exception ex)
            {
                // The first failure stops the remaining sends; anything sent before it has already
                // gone.
                FormMessage.ShowError(ex);
                // The error is shown rather than rethrown, so OKAsync still completes without an
                // exception.
                return;
            }
        }

        /// <summary>
        /// The CSV data file is only offered while the issue advice email is to be sent.
        /// </summary>
        private void OnSendIssueAdviceCheckedChanged(object sender, EventArgs e)
        {
            // The designer starts the advice box ticked, which matches the CSV box's default
            // enabled state. Disabling the CSV box does not change the bound IncludeCsvDataFile
            // value.
            chkIncludeCsvDataFile.Enabled = chkSendIssueAdvice.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the binding sources created in InitializeComponent, so
            // they are disposed with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindIssue = new System.Windows.Forms.BindingSource(this.components);
            this.bindTransmittals = new System.Windows.Forms.BindingSource(this.components);
            this.gridTransmittals = new Dravidor.Windows.Grid();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZipFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdviceFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindRecipientsEmail = new System.Windows.Forms.BindingSource(this.components);
            this.gridCompanyEmail = new Dravidor.Windows.GridSelectable();
            this.colCompanyEmailSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCompanyEmailEmailToCcBcc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompanyEmailIsAdviceOnly = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCompanyEmailCompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContactName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompanyEmailEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tabRecipients = new System.Windows.Forms.TabPage();
            this.tabTransmittals = new System.Windows.Forms.TabPage();
            this.splitTransmittals = new System.Windows.Forms.SpltContainer();
            this.gridItems = new Dravidor.Windows.Grid();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindItems = new System.Windows.Forms.BindingSource(this.components);
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.lblEmailType = new System.Windows.Forms.LblLabel();
            this.cboOutIssueEmailType = new System.Windows.Forms.CboComboBox();
            this.chkSendIssueAdvice = new System.Windows.Forms.ChkCheckBox();
            this.chkIncludeCsvDataFile = new System.Windows.Forms.ChkCheckBox();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindIssue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindTransmittals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransmittals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindRecipientsEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCompanyEmail)).BeginInit();
            this.tabs.SuspendLayout();
            this.tabRecipients.SuspendLayout();
            this.tabTransmittals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTransmittals)).BeginInit();
            this.splitTransmittals.Panel1.SuspendLayout();
            this.splitTransmittals.Panel2.SuspendLayout();
            this.splitTransmittals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindItems)).BeginInit();
            this.tabOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabs);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 10, 6);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // bindIssue
            // 
            this.bindIssue.DataSource = typeof(RalnoVel.TelriRex.Business.OutIssue);
            // 
            // bindTransmittals
            // 
            this.bindTransmittals.DataMember = "Transmittals";
            this.bindTransmittals.DataSource = this.bindIssue;
            // 
            // gridTransmittals
            // 
            this.gridTransmittals.AutoGenerateColumns = false;
            this.gridTransmittals.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelected,
            this.colNumber,
            this.colZipFileName,
            this.colAdviceFileName});
            this.gridTransmittals.DataSource = this.bindTransmittals;
            this.gridTransmittals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTransmittals.Location = new System.Drawing.Point(0, 0);
            this.gridTransmittals.Name = "gridTransmittals";
            this.gridTransmittals.ReadOnly = false;
            this.gridTransmittals.Size = new System.Drawing.Size(740, 230);
            this.gridTransmittals.TabIndex = 1;
            // 
            // colSelected
            // 
            this.colSelected.DataPropertyName = "Selected";
            this.colSelected.HeaderText = "";
            this.colSelected.Name = "colSelected";
            this.colSelected.Width = 40;
            // 
            // colNumber
            // 
            this.colNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colNumber.DataPropertyName = "Number";
            this.colNumber.HeaderText = "Number";
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            this.colNumber.ToolTipText = "Number";
            this.colNumber.Width = 76;
            // 
            // colZipFileName
            // 
            this.colZipFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colZipFileName.DataPropertyName = "ZipFileName";
            this.colZipFileName.HeaderText = "Zip file name";
            this.colZipFileName.Name = "colZipFileName";
            this.colZipFileName.ReadOnly = true;
            this.colZipFileName.ToolTipText = "Zip file name";
            this.colZipFileName.Width = 93;
            // 
            // colAdviceFileName
            // 
            this.colAdviceFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colAdviceFileName.DataPropertyName = "AdviceFileNameDocxOrPdf";
            this.colAdviceFileName.HeaderText = "Advice file name";
            this.colAdviceFileName.Name = "colAdviceFileName";
            this.colAdviceFileName.ReadOnly = true;
            this.colAdviceFileName.ToolTipText = "Advice file name";
            this.colAdviceFileName.Width = 83;
            // 
            // bindRecipientsEmail
            // 
            this.bindRecipientsEmail.DataMember = "RecipientsEmail";
            this.bindRecipientsEmail.DataSource = this.bindIssue;
            // 
            // gridCompanyEmail
            // 
            this.gridCompanyEmail.AutoGenerateColumns = false;
            this.gridCompanyEmail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridCompanyEmail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCompanyEmailSelected,
            this.colCompanyEmailEmailToCcBcc,
            this.colCompanyEmailIsAdviceOnly,
            this.colCompanyEmailCompanyName,
            this.colContactName,
            this.colCompanyEmailEmail});
            this.gridCompanyEmail.DataPropertyName = "Selected";
            this.gridCompanyEmail.DataSource = this.bindRecipientsEmail;
            this.gridCompanyEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCompanyEmail.Location = new System.Drawing.Point(6, 8);
            this.gridCompanyEmail.MultiSelect = true;
            this.gridCompanyEmail.Name = "gridCompanyEmail";
            this.gridCompanyEmail.ReadOnly = false;
            this.gridCompanyEmail.Size = new System.Drawing.Size(740, 465);
            this.gridCompanyEmail.TabIndex = 2;
            // 
            // colCompanyEmailSelected
            // 
            this.colCompanyEmailSelected.DataPropertyName = "Selected";
            this.colCompanyEmailSelected.HeaderText = "";
            this.colCompanyEmailSelected.Name = "colCompanyEmailSelected";
            this.colCompanyEmailSelected.ReadOnly = true;
            this.colCompanyEmailSelected.ToolTipText = "Click for more options";
            this.colCompanyEmailSelected.Width = 40;
            // 
            // colCompanyEmailEmailToCcBcc
            // 
            this.colCompanyEmailEmailToCcBcc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colCompanyEmailEmailToCcBcc.DataPropertyName = "EmailToCcBcc";
            this.colCompanyEmailEmailToCcBcc.HeaderText = "";
            this.colCompanyEmailEmailToCcBcc.Name = "colCompanyEmailEmailToCcBcc";
            this.colCompanyEmailEmailToCcBcc.ReadOnly = true;
            this.colCompanyEmailEmailToCcBcc.ToolTipText = "Email addressee field";
            this.colCompanyEmailEmailToCcBcc.Width = 19;
            // 
            // colCompanyEmailIsAdviceOnly
            // 
            this.colCompanyEmailIsAdviceOnly.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colCompanyEmailIsAdviceOnly.DataPropertyName = "IsAdviceOnly";
            this.colCompanyEmailIsAdviceOnly.HeaderText = "Advice only";
            this.colCompanyEmailIsAdviceOnly.Name = "colCompanyEmailIsAdviceOnly";
            this.colCompanyEmailIsAdviceOnly.Width = 75;
            // 
            // colCompanyEmailCompanyName
            // 
            this.colCompanyEmailCompanyName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colCompanyEmailCompanyName.DataPropertyName = "CompanyName";
            this.colCompanyEmailCompanyName.HeaderText = "Company";
            this.colCompanyEmailCompanyName.Name = "colCompanyEmailCompanyName";
            this.colCompanyEmailCompanyName.ReadOnly = true;
            this.colCompanyEmailCompanyName.Width = 84;
            // 
            // colContactName
            // 
            this.colContactName.DataPropertyName = "ContactName";
            this.colContactName.HeaderText = "Contact";
            this.colContactName.Name = "colContactName";
            this.colContactName.ReadOnly = true;
            // 
            // colCompanyEmailEmail
            // 
            this.colCompanyEmailEmail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colCompanyEmailEmail.DataPropertyName = "Email";
            this.colCompanyEmailEmail.HeaderText = "Email address";
            this.colCompanyEmailEmail.Name = "colCompanyEmailEmail";
            this.colCompanyEmailEmail.ReadOnly = true;
            this.colCompanyEmailEmail.Width = 109;
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabRecipients);
            this.tabs.Controls.Add(this.tabTransmittals);
            this.tabs.Controls.Add(this.tabOptions);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(12, 12);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(762, 508);
            this.tabs.TabIndex = 4;
            // 
            // tabRecipients
            // 
            this.tabRecipients.Controls.Add(this.gridCompanyEmail);
            this.tabRecipients.Location = new System.Drawing.Point(4, 24);
            this.tabRecipients.Name = "tabRecipients";
            this.tabRecipients.Padding = new System.Windows.Forms.Padding(6, 8, 8, 7);
            this.tabRecipients.Size = new System.Drawing.Size(754, 480);
            this.tabRecipients.TabIndex = 0;
            this.tabRecipients.Text = "Recipients";
            this.tabRecipients.UseVisualStyleBackColor = true;
            // 
            // tabTransmittals
            // 
            this.tabTransmittals.Controls.Add(this.splitTransmittals);
            this.tabTransmittals.Location = new System.Drawing.Point(4, 24);
            this.tabTransmittals.Name = "tabTransmittals";
            this.tabTransmittals.Padding = new System.Windows.Forms.Padding(6, 8, 8, 7);
            this.tabTransmittals.Size = new System.Drawing.Size(754, 480);
            this.tabTransmittals.TabIndex = 1;
            this.tabTransmittals.Text = "Transmittals";
            this.tabTransmittals.UseVisualStyleBackColor = true;
            // 
            // splitTransmittals
            // 
            this.splitTransmittals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTransmittals.Location = new System.Drawing.Point(6, 8);
            this.splitTransmittals.Name = "splitTransmittals";
            this.splitTransmittals.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitTransmittals.Panel1
            // 
            this.splitTransmittals.Panel1.Controls.Add(this.gridTransmittals);
            // 
            // splitTransmittals.Panel2
            // 
            this.splitTransmittals.Panel2.Controls.Add(this.gridItems);
            this.splitTransmittals.Size = new System.Drawing.Size(740, 465);
            this.splitTransmittals.SplitterDistance = 230;
            this.splitTransmittals.TabIndex = 2;
            // 
            // gridItems
            // 
            this.gridItems.AutoGenerateColumns = false;
            this.gridItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName});
            this.gridItems.DataSource = this.bindItems;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.Size = new System.Drawing.Size(740, 231);
            this.gridItems.TabIndex = 1;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "FileName";
            this.colName.HeaderText = "Zip item name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.ToolTipText = "Zip item name";
            // 
            // bindItems
            // 
            this.bindItems.DataMember = "Items";
            this.bindItems.DataSource = this.bindTransmittals;
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.lblEmailType);
            this.tabOptions.Controls.Add(this.cboOutIssueEmailType);
            this.tabOptions.Controls.Add(this.chkSendIssueAdvice);
            this.tabOptions.Controls.Add(this.chkIncludeCsvDataFile);
            this.tabOptions.Location = new System.Drawing.Point(4, 24);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabOptions.Size = new System.Drawing.Size(754, 480);
            this.tabOptions.TabIndex = 2;
            this.tabOptions.Text = "Options";
            this.tabOptions.UseVisualStyleBackColor = true;
            // 
            // lblEmailType
            // 
            this.lblEmailType.AutoSize = true;
            this.lblEmailType.Location = new System.Drawing.Point(6, 70);
            this.lblEmailType.Margin = new System.Windows.Forms.Padding(0, 15, 3, 0);
            this.lblEmailType.Name = "lblEmailType";
            this.lblEmailType.Size = new System.Drawing.Size(70, 15);
            this.lblEmailType.TabIndex = 2;
            this.lblEmailType.Text = "Email type:";
            // 
            // cboOutIssueEmailType
            // 
            this.cboOutIssueEmailType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindIssue, "EmailType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboOutIssueEmailType.DisplayMember = "Display";
            this.cboOutIssueEmailType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutIssueEmailType.FormattingEnabled = true;
            this.cboOutIssueEmailType.Location = new System.Drawing.Point(9, 91);
            this.cboOutIssueEmailType.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboOutIssueEmailType.Name = "cboOutIssueEmailType";
            this.cboOutIssueEmailType.Size = new System.Drawing.Size(230, 23);
            this.cboOutIssueEmailType.TabIndex = 3;
            this.cboOutIssueEmailType.ValueMember = "Value";
            // 
            // chkSendIssueAdvice
            // 
            this.chkSendIssueAdvice.AutoSize = true;
            this.chkSendIssueAdvice.Checked = true;
            this.chkSendIssueAdvice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSendIssueAdvice.Location = new System.Drawing.Point(9, 8);
            this.chkSendIssueAdvice.Name = "chkSendIssueAdvice";
            this.chkSendIssueAdvice.Size = new System.Drawing.Size(155, 19);
            this.chkSendIssueAdvice.TabIndex = 0;
            this.chkSendIssueAdvice.Text = "Send issue &advice email";
            this.chkSendIssueAdvice.UseVisualStyleBackColor = true;
            this.chkSendIssueAdvice.CheckedChanged += new System.EventHandler(this.OnSendIssueAdviceCheckedChanged);
            // 
            // chkIncludeCsvDataFile
            // 
            this.chkIncludeCsvDataFile.AutoSize = true;
            this.chkIncludeCsvDataFile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindIssue, "IncludeCsvDataFile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkIncludeCsvDataFile.Location = new System.Drawing.Point(27, 33);
            this.chkIncludeCsvDataFile.Name = "chkIncludeCsvDataFile";
            this.chkIncludeCsvDataFile.Size = new System.Drawing.Size(134, 19);
            this.chkIncludeCsvDataFile.TabIndex = 1;
            this.chkIncludeCsvDataFile.Text = "&Include CSV data file";
            this.chkIncludeCsvDataFile.UseVisualStyleBackColor = true;
            // 
            // FormOutIssueEmailSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Name = "FormOutIssueEmailSend";
            this.Text = "Send Issue Emails";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindIssue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindTransmittals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransmittals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindRecipientsEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCompanyEmail)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tabRecipients.ResumeLayout(false);
            this.tabTransmittals.ResumeLayout(false);
            this.splitTransmittals.Panel1.ResumeLayout(false);
            this.splitTransmittals.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitTransmittals)).EndInit();
            this.splitTransmittals.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindItems)).EndInit();
            this.tabOptions.ResumeLayout(false);
            this.tabOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
