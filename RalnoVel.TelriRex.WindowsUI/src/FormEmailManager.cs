/*
 * Shows the email manager's outbox, the message now sending, sent mail and failed mail in four
 * tabs. Each list grid is bound through its own BindingSource to a copy taken from
 * EmailManager.Instance. OnLoad binds all four views first and then subscribes to the manager's
 * change events. Every handler marshals onto the UI thread and rebinds one view with a fresh copy,
 * and Dispose removes the same four subscriptions. The delete and retry commands call the manager
 * for the selected rows, and their results come back to the grids through that same event path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// A Form for managing emails stored in the Outbox, Sent Mail and Failed Mail folders
    /// </summary>
    public class FormEmailManager : Dravidor.Windows.Base.FormBase
    {
        /// <summary>
        /// One static 16x16 bitmap is shared by every form instance and all three grids. It gives
        /// the attachment column an image value when a row has no attachments.
        /// </summary>
        static Bitmap s_blank = new Bitmap(16, 16);
        /// <summary>
        /// The grid's DataSource stays this BindingSource. Only this source's own DataSource is
        /// swapped on each rebind, so the designer's column bindings and the context menu keep
        /// working across rebinds.
        /// </summary>
        private BindingSource bindOutbox;
        private Dravidor.Windows.Grid gridOutbox;
        private TabControl tabs;
        private TabPage tabOutbox;
        private TabPage tabSentMail;
        private TabPage tabFailedMail;
        /// <summary>
        /// Swapped to a new sent-mail copy by BindSentMail, just as bindOutbox is for the outbox.
        /// </summary>
        private BindingSource bindSentMail;
        private DataGridViewTextBoxColumn colOutboxAddresseeNamesSummary;
        private DataGridViewTextBoxColumn colOutboxContentsSummary;
        private DataGridViewImageColumn colOutboxHasAttachments;
        private DataGridViewTextBoxColumn colOutboxSizeInKB;
        private Dravidor.Windows.Grid gridFailedMail;
        /// <summary>
        /// Besides the failed grid, txtErrorText and txtBody bind to this source's current item.
        /// Selecting a failed row therefore shows that row's ErrorText and ErrorExceptionString,
        /// and a rebind moves both text boxes to the new copy's current row.
        /// </summary>
        private BindingSource bindFailedMail;
        private DataGridViewTextBoxColumn colFailedTo;
        private DataGridViewTextBoxColumn colFailedContentsSummary;
        private DataGridViewImageColumn colFailedHasAttachments;
        private DataGridViewTextBoxColumn colFailedSizeInKB;
        private DataGridViewTextBoxColumn colStartDate;
        private System.Windows.Forms.SpltContainer splitFailedMail;
        private System.Windows.Forms.TxtTextBox txtErrorText;
        private System.Windows.Forms.LblLabel lblErrorDetails;
        private System.Windows.Forms.TxtTextBox txtBody;
        private ContextMenuStrip menuOutbox;
        private ToolStripMenuItem menuOutboxDelete;
        private ContextMenuStrip menuFailedMail;
        private ToolStripMenuItem menuFailedMailRetry;
        private Dravidor.Windows.Grid gridSentMail;
        private TabPage tabNowSending;
        /// <summary>
        /// Shows the single message the manager reports as now sending. It is refreshed by calling
        /// BindUI directly rather than through a BindingSource.
        /// </summary>
        private ScreenEmail screenEmail;
        private DataGridViewTextBoxColumn colSentAddresseeNamesSummary;
        private DataGridViewTextBoxColumn colSentContentsSummary;
        private DataGridViewImageColumn colSentHasAttachments;
        private DataGridViewTextBoxColumn colSentSizeInKB;
        private DataGridViewTextBoxColumn colSentEndDate;
        private Panel pnlErrorDetails;
        private Panel pnlTop;
        private Panel pnlOutbox;
        private Panel pnlOutboxTop;
        private System.Windows.Forms.BtnLightweight btnOutboxDelete;
        private ToolTip toolTip;
        private Panel pnlSentMail;
        private Panel pnlFailedMailTop;
        private System.Windows.Forms.BtnLightweight btnRetryFailedMail;
        private Panel pnlFailedMailGrid;
        private Panel pnlOutboxGrid;
        /// <summary>
        /// Owns the BindingSources, context menus and tooltip created in InitializeComponent, and
        /// is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The BindingSources start out typed to EmailsToSend only for designer column binding;
        /// real data arrives in OnLoad.
        /// </summary>
        public FormEmailManager()
        {
            InitializeComponent();
        }

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad runs first, so Load subscribers run before any data is bound.
            base.OnLoad(e);
            BindOutbox();
            BindMailNowSending();
            BindSentMail();
            BindFailedMail();
            // Subscribed only after the first binds, so a change raised before this point is
            // covered by the initial copies rather than by a handler call. Each handler rebinds
            // the whole list on any change, whatever the ListChangedType.
            EmailManager.Instance.Outbox.ListChanged += Outbox_ListChanged;
            EmailManager.Instance.SentMail.ListChanged += SentMail_ListChanged;
            EmailManager.Instance.FailedMail.ListChanged += FailedMail_ListChanged;
            EmailManager.Instance.MailNowSendingChanged += MailNowSendingChanged;
        }

        private void BindOutbox()
        {
            // Each bind takes a fresh copy rather than the live list, so the grid never enumerates
            // a list the sending thread is changing; it only shows changes after the next
            // ListChanged.
            bindOutbox.DataSource = EmailManager.Instance.GetOutboxCopy();
        }

        private void BindSentMail()
        {
            bindSentMail.DataSource = EmailManager.Instance.GetSentMailCopy();
        }

        private void BindFailedMail()
        {
            bindFailedMail.DataSource = EmailManager.Instance.GetFailedMailCopy();
        }

        private void BindMailNowSending()
        {
            // Takes whatever MailNowSending holds at the time of the call. What BindUI does with
            // that value is decided by ScreenEmail.
            screenEmail.BindUI(EmailManager.Instance.MailNowSending);
        }

        private void Outbox_ListChanged(object sender, ListChangedEventArgs e)
        {
            // ListChanged can be raised from the thread that sends mail, so the rebind is
            // marshalled onto the grid's UI thread. Invoke blocks that thread until the UI has
            // rebound the copy.
            if (gridOutbox.InvokeRequired)
                gridOutbox.Invoke(new ListChangedEventHandler(Outbox_ListChanged), sender, e);
            else
                BindOutbox();
        }

        /// <summary>
        /// Uses the same marshal-then-rebind pattern as Outbox_ListChanged, with the sent-mail grid
        /// deciding which thread is the UI thread.
        /// </summary>
        private void SentMail_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (gridSentMail.InvokeRequired)
                gridSentMail.Invoke(new ListChangedEventHandler(SentMail_ListChanged), sender, e);
            else
                BindSentMail();
        }

        /// <summary>
        /// Uses the same pattern again for failed mail. A rebind here also refreshes the two error
        /// text boxes bound to bindFailedMail.
        /// </summary>
        private void FailedMail_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (gridFailedMail.InvokeRequired)
                gridFailedMail.Invoke(new ListChangedEventHandler(FailedMail_ListChanged), sender, e);
            else
                BindFailedMail();
        }

        private void MailNowSendingChanged(object sender, EventArgs e)
        {
            // MailNowSendingChanged can come from a non-UI thread too; the same re-invoke pattern
            // keeps BindUI on the UI thread.
            if (screenEmail.InvokeRequired)
                screenEmail.Invoke(new EventHandler(MailNowSendingChanged), sender, e);
            else
                BindMailNowSending();
        }

        /// <summary>
        /// Swaps the attachment cell's value for an image at display time. Cells in every other
        /// column keep their bound values.
        /// </summary>
        private void gridOutbox_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == colOutboxHasAttachments.Index)
            {
                // Value is the raw bound HasAttachments value; Equals(true) treats anything but a
                // boxed true as no attachment. A null value here would throw.
                if (gridOutbox[e.ColumnIndex, e.RowIndex].Value.Equals(true))
                    e.Value = Properties.Resources.Paperclip16;
                else
                    e.Value = s_blank;
            }
        }

        /// <summary>
        /// Applies the same attachment-image rule as the outbox grid to sent mail.
        /// </summary>
        private void gridSentMail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == colSentHasAttachments.Index)
            {
                if (gridSentMail[e.ColumnIndex, e.RowIndex].Value.Equals(true))
                    e.Value = Properties.Resources.Paperclip16;
                else
                    e.Value = s_blank;
            }
        }

        /// <summary>
        /// Applies the same attachment-image rule to failed mail.
        /// </summary>
        private void gridFailedMail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == colFailedHasAttachments.Index)
            {
                if (gridFailedMail[e.ColumnIndex, e.RowIndex].Value.Equals(true))
                    e.Value = Properties.Resources.Paperclip16;
                else
                    e.Value = s_blank;
            }
        }

        private void gridOutbox_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header double-clicks give RowIndex -1; only left-button clicks on a data row open
            // the message.
            if (e.RowIndex == -1 || e.Button != MouseButtons.Left)
                return;
            // Current follows the clicked row because a click moves the grid's current row before
            // the double-click is raised.
            EmailToSend email = bindOutbox.Current as EmailToSend;
            // Current is null when the copy is empty, and the as-cast gives null for any item that
            // is not an EmailToSend. Each qualifying double-click opens a separate non-modal
            // FormEmail, so two double-clicks on one row give two windows.
            if (email != null)
                new FormEmail(email).Show();
            return;
        }

        private void gridSentMail_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1 || e.Button != MouseButtons.Left)
                return;
            // Uses the same row and button checks as the outbox handler, reading the sent-mail
            // source's current item.
            EmailToSend email = bindSentMail.Current as EmailToSend;
            if (email != null)
                new FormEmail(email).Show();
            return;
        }

        private void gridFailed_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1 || e.Button != MouseButtons.Left)
                return;
            // Uses the same checks again, reading the failed-mail source's current item.
            EmailToSend email = bindFailedMail.Current as EmailToSend;
            if (email != null)
                new FormEmail(email).Show();
            return;
        }

        /// <summary>
        /// Wired to both btnOutboxDelete and the Delete context-menu item, so either one removes
        /// every selected outbox row.
        /// </summary>
        private void OutboxDelete(object sender, EventArgs e)
        {
            // The selection is copied to a list first; removing from the Outbox raises
            // ListChanged, which rebinds the grid and would otherwise change SelectedRows during
            // the loop. With nothing selected the loop does nothing.
            List<EmailToSend> emailsToRetry = GetSelectedEmails(gridOutbox);
            // With three rows selected, RemoveFromOutbox runs three times. Each removal that
            // raises ListChanged rebinds the grid from a new copy, so the grid can rebind three
            // times in one click.
            foreach (var email in emailsToRetry)
                EmailManager.Instance.RemoveFromOutbox(email);
            return;
        }

        /// <summary>
        /// Wired to both btnRetryFailedMail and the Retry context-menu item. What happens to each
        /// email after the call is decided by EmailManager.RetryFailedMail.
        /// </summary>
        private void RetryFailedMail(object sender, EventArgs e)
        {
            // Same copy-first rule as the Outbox delete: each retry changes the failed list and
            // rebinds the grid.
            List<EmailToSend> emailsToRetry = GetSelectedEmails(gridFailedMail);
            foreach (var email in emailsToRetry)
                EmailManager.Instance.RetryFailedMail(email);
            return;
        }

        /// <summary>
        /// Returns rows in SelectedRows order, which can differ from display order. The cast
        /// assumes every bound row is an EmailToSend.
        /// </summary>
        private List<EmailToSend> GetSelectedEmails(Dravidor.Windows.Grid grid)
        {
            List<EmailToSend> results = new List<EmailToSend>();
            // Only whole selected rows appear in SelectedRows. If the user has selected only
            // cells, the result is empty and the delete and retry loops do nothing.
            foreach (DataGridViewRow row in grid.SelectedRows)
                results.Add((EmailToSend)row.DataBoundItem);
            return results;
        }

        /// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
        {
            // The handlers are removed only on an explicit dispose. Otherwise the lists and event
            // reached through EmailManager.Instance would still hold references to this form and
            // could call Invoke on its disposed controls.
            if (disposing)
            {
                EmailManager.Instance.Outbox.ListChanged -= Outbox_ListChanged;
                EmailManager.Instance.SentMail.ListChanged -= SentMail_ListChanged;
                EmailManager.Instance.FailedMail.ListChanged -= FailedMail_ListChanged;
                EmailManager.Instance.MailNowSendingChanged -= MailNowSendingChanged;
            }
            // components is null only if InitializeComponent never ran, and this check allows for
            // that case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>Required method for Designer support - do not modify
        /// the contents of this method with the code editor.</summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindOutbox = new System.Windows.Forms.BindingSource(this.components);
            this.gridOutbox = new Dravidor.Windows.Grid();
            this.colOutboxAddresseeNamesSummary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOutboxContentsSummary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOutboxHasAttachments = new System.Windows.Forms.DataGridViewImageColumn();
            this.colOutboxSizeInKB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuOutbox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuOutboxDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tabOutbox = new System.Windows.Forms.TabPage();
            this.pnlOutbox = new System.Windows.Forms.Panel();
            this.pnlOutboxTop = new System.Windows.Forms.Panel();
            this.btnOutboxDelete = new System.Windows.Forms.BtnLightweight();
            this.tabNowSending = new System.Windows.Forms.TabPage();
            this.screenEmail = new RalnoVel.TelriRex.WindowsUI.ScreenEmail();
            this.tabSentMail = new System.Windows.Forms.TabPage();
            this.pnlSentMail = new System.Windows.Forms.Panel();
            this.gridSentMail = new Dravidor.Windows.Grid();
            this.colSentAddresseeNamesSummary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSentContentsSummary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSentHasAttachments = new System.Windows.Forms.DataGridViewImageColumn();
            this.colSentSizeInKB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSentEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindSentMail = new System.Windows.Forms.BindingSource(this.components);
            this.tabFailedMail = new System.Windows.Forms.TabPage();
            this.splitFailedMail = new System.Windows.Forms.SpltContainer();
            this.pnlFailedMailGrid = new System.Windows.Forms.Panel();
            this.gridFailedMail = new Dravidor.Windows.Grid();
            this.colFailedTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFailedContentsSummary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFailedHasAttachments = new System.Windows.Forms.DataGridViewImageColumn();
            this.colFailedSizeInKB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuFailedMail = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuFailedMailRetry = new System.Windows.Forms.ToolStripMenuItem();
            this.bindFailedMail = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFailedMailTop = new System.Windows.Forms.Panel();
            this.btnRetryFailedMail = new System.Windows.Forms.BtnLightweight();
            this.pnlErrorDetails = new System.Windows.Forms.Panel();
            this.txtBody = new System.Windows.Forms.TxtTextBox();
            this.lblErrorDetails = new System.Windows.Forms.LblLabel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.txtErrorText = new System.Windows.Forms.TxtTextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlOutboxGrid = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.bindOutbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOutbox)).BeginInit();
            this.menuOutbox.SuspendLayout();
            this.tabs.SuspendLayout();
            this.tabOutbox.SuspendLayout();
            this.pnlOutbox.SuspendLayout();
            this.pnlOutboxTop.SuspendLayout();
            this.tabNowSending.SuspendLayout();
            this.tabSentMail.SuspendLayout();
            this.pnlSentMail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSentMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindSentMail)).BeginInit();
            this.tabFailedMail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitFailedMail)).BeginInit();
            this.splitFailedMail.Panel1.SuspendLayout();
            this.splitFailedMail.Panel2.SuspendLayout();
            this.splitFailedMail.SuspendLayout();
            this.pnlFailedMailGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFailedMail)).BeginInit();
            this.menuFailedMail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindFailedMail)).BeginInit();
            this.pnlFailedMailTop.SuspendLayout();
            this.pnlErrorDetails.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlOutboxGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindOutbox
            // 
            this.bindOutbox.DataSource = typeof(RalnoVel.TelriRex.Business.EmailToSend);
            // 
            // gridOutbox
            // 
            this.gridOutbox.AutoGenerateColumns = false;
            this.gridOutbox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOutboxAddresseeNamesSummary,
            this.colOutboxContentsSummary,
            this.colOutboxHasAttachments,
            this.colOutboxSizeInKB});
            this.gridOutbox.ContextMenuStrip = this.menuOutbox;
            this.gridOutbox.DataSource = this.bindOutbox;
            this.gridOutbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOutbox.Location = new System.Drawing.Point(6, 0);
            this.gridOutbox.MultiSelect = true;
            this.gridOutbox.Name = "gridOutbox";
            this.gridOutbox.Size = new System.Drawing.Size(928, 438);
            this.gridOutbox.TabIndex = 1;
            this.gridOutbox.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridOutbox_CellFormatting);
            this.gridOutbox.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridOutbox_CellMouseDoubleClick);
            // 
            // colOutboxAddresseeNamesSummary
            // 
            this.colOutboxAddresseeNamesSummary.DataPropertyName = "AddresseeNamesSummary";
            this.colOutboxAddresseeNamesSummary.HeaderText = "To";
            this.colOutboxAddresseeNamesSummary.Name = "colOutboxAddresseeNamesSummary";
            this.colOutboxAddresseeNamesSummary.ReadOnly = true;
            this.colOutboxAddresseeNamesSummary.Width = 200;
            // 
            // colOutboxContentsSummary
            // 
            this.colOutboxContentsSummary.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colOutboxContentsSummary.DataPropertyName = "ContentsSummary";
            this.colOutboxContentsSummary.HeaderText = "Contents";
            this.colOutboxContentsSummary.Name = "colOutboxContentsSummary";
            this.colOutboxContentsSummary.ReadOnly = true;
            // 
            // colOutboxHasAttachments
            // 
            this.colOutboxHasAttachments.DataPropertyName = "HasAttachments";
            this.colOutboxHasAttachments.HeaderText = "";
            this.colOutboxHasAttachments.Name = "colOutboxHasAttachments";
            this.colOutboxHasAttachments.ReadOnly = true;
            this.colOutboxHasAttachments.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colOutboxHasAttachments.Width = 20;
            // 
            // colOutboxSizeInKB
            // 
            this.colOutboxSizeInKB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colOutboxSizeInKB.DataPropertyName = "SizeInKB";
            this.colOutboxSizeInKB.HeaderText = "Size";
            this.colOutboxSizeInKB.Name = "colOutboxSizeInKB";
            this.colOutboxSizeInKB.ReadOnly = true;
            this.colOutboxSizeInKB.Width = 52;
            // 
            // menuOutbox
            // 
            this.menuOutbox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOutboxDelete});
            this.menuOutbox.Name = "contextMenuStrip1";
            this.menuOutbox.Size = new System.Drawing.Size(108, 26);
            // 
            // menuOutboxDelete
            // 
            this.menuOutboxDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.menuOutboxDelete.Name = "menuOutboxDelete";
            this.menuOutboxDelete.Size = new System.Drawing.Size(107, 22);
            this.menuOutboxDelete.Text = "&Delete";
            this.menuOutboxDelete.Click += new System.EventHandler(this.OutboxDelete);
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabOutbox);
            this.tabs.Controls.Add(this.tabNowSending);
            this.tabs.Controls.Add(this.tabSentMail);
            this.tabs.Controls.Add(this.tabFailedMail);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(12, 12);
            this.tabs.Multiline = true;
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(950, 507);
            this.tabs.TabIndex = 0;
            // 
            // tabOutbox
            // 
            this.tabOutbox.Controls.Add(this.pnlOutbox);
            this.tabOutbox.Location = new System.Drawing.Point(4, 24);
            this.tabOutbox.Name = "tabOutbox";
            this.tabOutbox.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabOutbox.Size = new System.Drawing.Size(942, 479);
            this.tabOutbox.TabIndex = 0;
            this.tabOutbox.Text = "Outbox";
            this.tabOutbox.UseVisualStyleBackColor = true;
            // 
            // pnlOutbox
            // 
            this.pnlOutbox.Controls.Add(this.pnlOutboxGrid);
            this.pnlOutbox.Controls.Add(this.pnlOutboxTop);
            this.pnlOutbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOutbox.Location = new System.Drawing.Point(0, 2);
            this.pnlOutbox.Name = "pnlOutbox";
            this.pnlOutbox.Size = new System.Drawing.Size(940, 476);
            this.pnlOutbox.TabIndex = 0;
            // 
            // pnlOutboxTop
            // 
            this.pnlOutboxTop.Controls.Add(this.btnOutboxDelete);
            this.pnlOutboxTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOutboxTop.Location = new System.Drawing.Point(0, 0);
            this.pnlOutboxTop.Name = "pnlOutboxTop";
            this.pnlOutboxTop.Size = new System.Drawing.Size(940, 32);
            this.pnlOutboxTop.TabIndex = 0;
            // 
            // btnOutboxDelete
            // 
            this.btnOutboxDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnOutboxDelete.IsLightweight = true;
            this.btnOutboxDelete.Location = new System.Drawing.Point(6, 6);
            this.btnOutboxDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnOutboxDelete.Name = "btnOutboxDelete";
            this.btnOutboxDelete.Size = new System.Drawing.Size(23, 23);
            this.btnOutboxDelete.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnOutboxDelete, "Delete");
            this.btnOutboxDelete.UseVisualStyleBackColor = true;
            this.btnOutboxDelete.Click += new System.EventHandler(this.OutboxDelete);
            // 
            // tabNowSending
            // 
            this.tabNowSending.Controls.Add(this.screenEmail);
            this.tabNowSending.Location = new System.Drawing.Point(4, 24);
            this.tabNowSending.Name = "tabNowSending";
            this.tabNowSending.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabNowSending.Size = new System.Drawing.Size(942, 479);
            this.tabNowSending.TabIndex = 3;
            this.tabNowSending.Text = "Mail now sending";
            this.tabNowSending.UseVisualStyleBackColor = true;
            // 
            // screenEmail
            // 
            this.screenEmail.BackColor = System.Drawing.SystemColors.Window;
            this.screenEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenEmail.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.screenEmail.Location = new System.Drawing.Point(0, 2);
            this.screenEmail.MinimumSize = new System.Drawing.Size(400, 250);
            this.screenEmail.Name = "screenEmail";
            this.screenEmail.Size = new System.Drawing.Size(940, 476);
            this.screenEmail.TabIndex = 0;
            // 
            // tabSentMail
            // 
            this.tabSentMail.AutoScroll = true;
            this.tabSentMail.Controls.Add(this.pnlSentMail);
            this.tabSentMail.Location = new System.Drawing.Point(4, 24);
            this.tabSentMail.Name = "tabSentMail";
            this.tabSentMail.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabSentMail.Size = new System.Drawing.Size(942, 479);
            this.tabSentMail.TabIndex = 1;
            this.tabSentMail.Text = "Sent mail";
            this.tabSentMail.UseVisualStyleBackColor = true;
            // 
            // pnlSentMail
            // 
            this.pnlSentMail.Controls.Add(this.gridSentMail);
            this.pnlSentMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSentMail.Location = new System.Drawing.Point(0, 2);
            this.pnlSentMail.Name = "pnlSentMail";
            this.pnlSentMail.Padding = new System.Windows.Forms.Padding(6);
            this.pnlSentMail.Size = new System.Drawing.Size(940, 476);
            this.pnlSentMail.TabIndex = 0;
            // 
            // gridSentMail
            // 
            this.gridSentMail.AutoGenerateColumns = false;
            this.gridSentMail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSentAddresseeNamesSummary,
            this.colSentContentsSummary,
            this.colSentHasAttachments,
            this.colSentSizeInKB,
            this.colSentEndDate});
            this.gridSentMail.DataSource = this.bindSentMail;
            this.gridSentMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSentMail.Location = new System.Drawing.Point(6, 6);
            this.gridSentMail.Name = "gridSentMail";
            this.gridSentMail.Size = new System.Drawing.Size(928, 464);
            this.gridSentMail.TabIndex = 1;
            this.gridSentMail.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridSentMail_CellFormatting);
            this.gridSentMail.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridSentMail_CellMouseDoubleClick);
            // 
            // colSentAddresseeNamesSummary
            // 
            this.colSentAddresseeNamesSummary.DataPropertyName = "AddresseeNamesSummary";
            this.colSentAddresseeNamesSummary.HeaderText = "To";
            this.colSentAddresseeNamesSummary.Name = "colSentAddresseeNamesSummary";
            this.colSentAddresseeNamesSummary.ReadOnly = true;
            this.colSentAddresseeNamesSummary.Width = 200;
            // 
            // colSentContentsSummary
            // 
            this.colSentContentsSummary.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSentContentsSummary.DataPropertyName = "ContentsSummary";
            this.colSentContentsSummary.HeaderText = "Contents";
            this.colSentContentsSummary.Name = "colSentContentsSummary";
            this.colSentContentsSummary.ReadOnly = true;
            // 
            // colSentHasAttachments
            // 
            this.colSentHasAttachments.DataPropertyName = "HasAttachments";
            this.colSentHasAttachments.HeaderText = "";
            this.colSentHasAttachments.Name = "colSentHasAttachments";
            this.colSentHasAttachments.ReadOnly = true;
            this.colSentHasAttachments.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSentHasAttachments.Width = 20;
            // 
            // colSentSizeInKB
            // 
            this.colSentSizeInKB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colSentSizeInKB.DataPropertyName = "SizeInKB";
            this.colSentSizeInKB.HeaderText = "Size";
            this.colSentSizeInKB.Name = "colSentSizeInKB";
            this.colSentSizeInKB.ReadOnly = true;
            this.colSentSizeInKB.Width = 52;
            // 
            // colSentEndDate
            // 
            this.colSentEndDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colSentEndDate.DataPropertyName = "EndDate";
            this.colSentEndDate.HeaderText = "Sent";
            this.colSentEndDate.Name = "colSentEndDate";
            this.colSentEndDate.ReadOnly = true;
            this.colSentEndDate.Width = 55;
            // 
            // bindSentMail
            // 
            this.bindSentMail.DataSource = typeof(RalnoVel.TelriRex.Business.EmailToSend);
            // 
            // tabFailedMail
            // 
            this.tabFailedMail.Controls.Add(this.splitFailedMail);
            this.tabFailedMail.Location = new System.Drawing.Point(4, 24);
            this.tabFailedMail.Name = "tabFailedMail";
            this.tabFailedMail.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabFailedMail.Size = new System.Drawing.Size(942, 479);
            this.tabFailedMail.TabIndex = 2;
            this.tabFailedMail.Text = "Failed mail";
            this.tabFailedMail.UseVisualStyleBackColor = true;
            // 
            // splitFailedMail
            // 
            this.splitFailedMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitFailedMail.Location = new System.Drawing.Point(0, 2);
            this.splitFailedMail.Name = "splitFailedMail";
            this.splitFailedMail.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitFailedMail.Panel1
            // 
            this.splitFailedMail.Panel1.Controls.Add(this.pnlFailedMailGrid);
            this.splitFailedMail.Panel1.Controls.Add(this.pnlFailedMailTop);
            this.splitFailedMail.Panel1MinSize = 100;
            // 
            // splitFailedMail.Panel2
            // 
            this.splitFailedMail.Panel2.Controls.Add(this.pnlErrorDetails);
            this.splitFailedMail.Panel2.Controls.Add(this.lblErrorDetails);
            this.splitFailedMail.Panel2.Controls.Add(this.pnlTop);
            this.splitFailedMail.Panel2MinSize = 100;
            this.splitFailedMail.Size = new System.Drawing.Size(940, 476);
            this.splitFailedMail.SplitterDistance = 237;
            this.splitFailedMail.TabIndex = 4;
            // 
            // pnlFailedMailGrid
            // 
            this.pnlFailedMailGrid.Controls.Add(this.gridFailedMail);
            this.pnlFailedMailGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFailedMailGrid.Location = new System.Drawing.Point(0, 32);
            this.pnlFailedMailGrid.Name = "pnlFailedMailGrid";
            this.pnlFailedMailGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlFailedMailGrid.Size = new System.Drawing.Size(940, 205);
            this.pnlFailedMailGrid.TabIndex = 2;
            // 
            // gridFailedMail
            // 
            this.gridFailedMail.AutoGenerateColumns = false;
            this.gridFailedMail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFailedTo,
            this.colFailedContentsSummary,
            this.colFailedHasAttachments,
            this.colFailedSizeInKB,
            this.colStartDate});
            this.gridFailedMail.ContextMenuStrip = this.menuFailedMail;
            this.gridFailedMail.DataSource = this.bindFailedMail;
            this.gridFailedMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFailedMail.Location = new System.Drawing.Point(6, 0);
            this.gridFailedMail.MultiSelect = true;
            this.gridFailedMail.Name = "gridFailedMail";
            this.gridFailedMail.Size = new System.Drawing.Size(928, 205);
            this.gridFailedMail.TabIndex = 1;
            this.gridFailedMail.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridFailedMail_CellFormatting);
            this.gridFailedMail.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridFailed_CellMouseDoubleClick);
            // 
            // colFailedTo
            // 
            this.colFailedTo.DataPropertyName = "AddresseeNamesSummary";
            this.colFailedTo.HeaderText = "To";
            this.colFailedTo.Name = "colFailedTo";
            this.colFailedTo.ReadOnly = true;
            this.colFailedTo.Width = 200;
            // 
            // colFailedContentsSummary
            // 
            this.colFailedContentsSummary.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFailedContentsSummary.DataPropertyName = "ContentsSummary";
            this.colFailedContentsSummary.HeaderText = "Contents";
            this.colFailedContentsSummary.Name = "colFailedContentsSummary";
            this.colFailedContentsSummary.ReadOnly = true;
            // 
            // colFailedHasAttachments
            // 
            this.colFailedHasAttachments.DataPropertyName = "HasAttachments";
            this.colFailedHasAttachments.HeaderText = "";
            this.colFailedHasAttachments.Name = "colFailedHasAttachments";
            this.colFailedHasAttachments.ReadOnly = true;
            this.colFailedHasAttachments.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colFailedHasAttachments.Width = 20;
            // 
            // colFailedSizeInKB
            // 
            this.colFailedSizeInKB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colFailedSizeInKB.DataPropertyName = "SizeInKB";
            this.colFailedSizeInKB.HeaderText = "Size";
            this.colFailedSizeInKB.Name = "colFailedSizeInKB";
            this.colFailedSizeInKB.ReadOnly = true;
            this.colFailedSizeInKB.Width = 52;
            // 
            // colStartDate
            // 
            this.colStartDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colStartDate.DataPropertyName = "StartDate";
            this.colStartDate.HeaderText = "Attempted";
            this.colStartDate.Name = "colStartDate";
            this.colStartDate.ReadOnly = true;
            this.colStartDate.Width = 89;
            // 
            // menuFailedMail
            // 
            this.menuFailedMail.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFailedMailRetry});
            this.menuFailedMail.Name = "menuSentMail";
            this.menuFailedMail.Size = new System.Drawing.Size(102, 26);
            // 
            // menuFailedMailRetry
            // 
            this.menuFailedMailRetry.Name = "menuFailedMailRetry";
            this.menuFailedMailRetry.Size = new System.Drawing.Size(101, 22);
            this.menuFailedMailRetry.Text = "&Retry";
            this.menuFailedMailRetry.Click += new System.EventHandler(this.RetryFailedMail);
            // 
            // bindFailedMail
            // 
            this.bindFailedMail.DataSource = typeof(RalnoVel.TelriRex.Business.EmailToSend);
            // 
            // pnlFailedMailTop
            // 
            this.pnlFailedMailTop.Controls.Add(this.btnRetryFailedMail);
            this.pnlFailedMailTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFailedMailTop.Location = new System.Drawing.Point(0, 0);
            this.pnlFailedMailTop.Name = "pnlFailedMailTop";
            this.pnlFailedMailTop.Size = new System.Drawing.Size(940, 32);
            this.pnlFailedMailTop.TabIndex = 0;
            // 
            // btnRetryFailedMail
            // 
            this.btnRetryFailedMail.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OutIssue16;
            this.btnRetryFailedMail.IsLightweight = true;
            this.btnRetryFailedMail.Location = new System.Drawing.Point(6, 6);
            this.btnRetryFailedMail.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnRetryFailedMail.Name = "btnRetryFailedMail";
            this.btnRetryFailedMail.Size = new System.Drawing.Size(23, 23);
            this.btnRetryFailedMail.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnRetryFailedMail, "Retry");
            this.btnRetryFailedMail.UseVisualStyleBackColor = true;
            this.btnRetryFailedMail.Click += new System.EventHandler(this.RetryFailedMail);
            // 
            // pnlErrorDetails
            // 
            this.pnlErrorDetails.Controls.Add(this.txtBody);
            this.pnlErrorDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlErrorDetails.Location = new System.Drawing.Point(0, 47);
            this.pnlErrorDetails.Name = "pnlErrorDetails";
            this.pnlErrorDetails.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.pnlErrorDetails.Size = new System.Drawing.Size(940, 188);
            this.pnlErrorDetails.TabIndex = 4;
            // 
            // txtBody
            // 
            this.txtBody.BackColor = System.Drawing.SystemColors.Window;
            this.txtBody.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindFailedMail, "ErrorExceptionString", true));
            this.txtBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBody.Editable = false;
            this.txtBody.Location = new System.Drawing.Point(6, 0);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ReadOnly = true;
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBody.Size = new System.Drawing.Size(928, 182);
            this.txtBody.TabIndex = 2;
            // 
            // lblErrorDetails
            // 
            this.lblErrorDetails.AutoSize = true;
            this.lblErrorDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblErrorDetails.Location = new System.Drawing.Point(0, 23);
            this.lblErrorDetails.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblErrorDetails.Name = "lblErrorDetails";
            this.lblErrorDetails.Padding = new System.Windows.Forms.Padding(3, 6, 0, 3);
            this.lblErrorDetails.Size = new System.Drawing.Size(75, 24);
            this.lblErrorDetails.TabIndex = 1;
            this.lblErrorDetails.Text = "Error details:";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.txtErrorText);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlTop.Size = new System.Drawing.Size(940, 23);
            this.pnlTop.TabIndex = 3;
            // 
            // txtErrorText
            // 
            this.txtErrorText.BackColor = System.Drawing.SystemColors.Window;
            this.txtErrorText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindFailedMail, "ErrorText", true));
            this.txtErrorText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtErrorText.Editable = false;
            this.txtErrorText.Location = new System.Drawing.Point(6, 0);
            this.txtErrorText.Name = "txtErrorText";
            this.txtErrorText.ReadOnly = true;
            this.txtErrorText.Size = new System.Drawing.Size(928, 23);
            this.txtErrorText.TabIndex = 0;
            // 
            // pnlOutboxGrid
            // 
            this.pnlOutboxGrid.Controls.Add(this.gridOutbox);
            this.pnlOutboxGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOutboxGrid.Location = new System.Drawing.Point(0, 32);
            this.pnlOutboxGrid.Name = "pnlOutboxGrid";
            this.pnlOutboxGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.pnlOutboxGrid.Size = new System.Drawing.Size(940, 444);
            this.pnlOutboxGrid.TabIndex = 1;
            // 
            // FormEmailManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(972, 530);
            this.Controls.Add(this.tabs);
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.Name = "FormEmailManager";
            this.Padding = new System.Windows.Forms.Padding(12, 12, 10, 11);
            this.Text = "Email Manager";
            ((System.ComponentModel.ISupportInitialize)(this.bindOutbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOutbox)).EndInit();
            this.menuOutbox.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.tabOutbox.ResumeLayout(false);
            this.pnlOutbox.ResumeLayout(false);
            this.pnlOutboxTop.ResumeLayout(false);
            this.tabNowSending.ResumeLayout(false);
            this.tabSentMail.ResumeLayout(false);
            this.pnlSentMail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSentMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindSentMail)).EndInit();
            this.tabFailedMail.ResumeLayout(false);
            this.splitFailedMail.Panel1.ResumeLayout(false);
            this.splitFailedMail.Panel2.ResumeLayout(false);
            this.splitFailedMail.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitFailedMail)).EndInit();
            this.splitFailedMail.ResumeLayout(false);
            this.pnlFailedMailGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFailedMail)).EndInit();
            this.menuFailedMail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindFailedMail)).EndInit();
            this.pnlFailedMailTop.ResumeLayout(false);
            this.pnlErrorDetails.ResumeLayout(false);
            this.pnlErrorDetails.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlOutboxGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
