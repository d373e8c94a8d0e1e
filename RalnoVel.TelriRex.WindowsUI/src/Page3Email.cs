/*
 * Issue-creation page where the user chooses the advice email type, an optional message and
 * whether to include a CSV data file. Each control is bound to the issue through bindIssue with
 * OnPropertyChanged updates, so every edit reaches the issue as soon as the control's value
 * changes. The page reports itself as skippable when the issue has no advice email recipients.
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla;
using Csla.Core;
using Dravidor.Cooperative.Business;

#endregion

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Issue creation page for choosing the advice email options.
	/// </summary>
	public class Page3Email : PageBaseOutIssueCreate
	{
		/// <summary>
		/// DropDownList style allows only listed types, and the chosen item's Value is written to
		/// EmailType through SelectedValue.
		/// </summary>
		private System.Windows.Forms.CboComboBox cboOutIssueEmailType;
		private System.Windows.Forms.ChkCheckBox chkIncludeCsvDataFile;
		private System.Windows.Forms.Panel pnlGrid;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.LblLabel lblEmailMessage;
		/// <summary>
		/// AcceptsReturn lets Enter start a new line in the multiline message instead of pressing
		/// the form's default button.
		/// </summary>
		private System.Windows.Forms.TxtTextBox txtEmailMessage;
		private System.Windows.Forms.LblLabel lblEmailType;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Owns the tooltip, so disposing it in Dispose releases the tooltip too.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The email type list is assigned only after InitializeComponent, which creates the combo
		/// box. Its SelectedValue binding to EmailType matches on each item's Value member.
		/// </summary>
		public Page3Email()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Display transmitting email type options.
			cboOutIssueEmailType.DataSource    = OutIssueEmailType.DontSend.GetList();

			this.Prompt = StringsCtw.IssuePageEmailPrompt;
		}


		public override string HelpKeyword
		{
			get
			{
				return "create-issue-select-email-options";
			}
		}


		public override bool SkipPage
		{
			get
			{
				// The page is skipped when the issue has no advice email recipients, so its email
				// type, message and CSV option are then never shown or changed here.
				return ! this.OutIssue.RecipientsEmail.HasAdviceRecipients;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on explicit disposal, while base.Dispose runs in
			// both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblEmailMessage = new System.Windows.Forms.LblLabel();
			this.txtEmailMessage = new System.Windows.Forms.TxtTextBox();
			this.chkIncludeCsvDataFile = new System.Windows.Forms.ChkCheckBox();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblEmailType = new System.Windows.Forms.LblLabel();
			this.cboOutIssueEmailType = new System.Windows.Forms.CboComboBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindIssue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.pnlGrid.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblEmailMessage
			// 
			this.lblEmailMessage.AutoSize = true;
			this.lblEmailMessage.Location = new System.Drawing.Point(9, 110);
			this.lblEmailMessage.Margin = new System.Windows.Forms.Padding(0, 15, 3, 0);
			this.lblEmailMessage.Name = "lblEmailMessage";
			this.lblEmailMessage.Size = new System.Drawing.Size(214, 15);
			this.lblEmailMessage.TabIndex = 3;
			this.lblEmailMessage.Text = "Issue advice email message (optional):";
			// 
			// txtEmailMessage
			// 
			this.txtEmailMessage.AcceptsReturn = true;
			this.txtEmailMessage.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindIssue, "EmailMessage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtEmailMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtEmailMessage.Editable = true;
			this.txtEmailMessage.Location = new System.Drawing.Point(12, 0);
			this.txtEmailMessage.Multiline = true;
			this.txtEmailMessage.Name = "txtEmailMessage";
			this.txtEmailMessage.Size = new System.Drawing.Size(456, 66);
			this.txtEmailMessage.TabIndex = 0;
			// 
			// chkIncludeCsvDataFile
			// 
			this.chkIncludeCsvDataFile.AutoSize = true;
			this.chkIncludeCsvDataFile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindIssue, "IncludeCsvDataFile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkIncludeCsvDataFile.Location = new System.Drawing.Point(12, 73);
			this.chkIncludeCsvDataFile.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
			this.chkIncludeCsvDataFile.Name = "chkIncludeCsvDataFile";
			this.chkIncludeCsvDataFile.Size = new System.Drawing.Size(134, 19);
			this.chkIncludeCsvDataFile.TabIndex = 2;
			this.chkIncludeCsvDataFile.Text = "&Include CSV data file";
			this.chkIncludeCsvDataFile.UseVisualStyleBackColor = true;
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.txtEmailMessage);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Location = new System.Drawing.Point(0, 128);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
			this.pnlGrid.Size = new System.Drawing.Size(480, 72);
			this.pnlGrid.TabIndex = 0;
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.lblEmailType);
			this.pnlTop.Controls.Add(this.cboOutIssueEmailType);
			this.pnlTop.Controls.Add(this.lblEmailMessage);
			this.pnlTop.Controls.Add(this.chkIncludeCsvDataFile);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(480, 128);
			this.pnlTop.TabIndex = 0;
			// 
			// lblEmailType
			// 
			this.lblEmailType.AutoSize = true;
			this.lblEmailType.Location = new System.Drawing.Point(9, 14);
			this.lblEmailType.Margin = new System.Windows.Forms.Padding(0, 15, 3, 0);
			this.lblEmailType.Name = "lblEmailType";
			this.lblEmailType.Size = new System.Drawing.Size(70, 15);
			this.lblEmailType.TabIndex = 0;
			this.lblEmailType.Text = "Email type:";
			// 
			// cboOutIssueEmailType
			// 
			this.cboOutIssueEmailType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindIssue, "EmailType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboOutIssueEmailType.DisplayMember = "Display";
			this.cboOutIssueEmailType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOutIssueEmailType.FormattingEnabled = true;
			this.cboOutIssueEmailType.Location = new System.Drawing.Point(12, 32);
			this.cboOutIssueEmailType.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboOutIssueEmailType.Name = "cboOutIssueEmailType";
			this.cboOutIssueEmailType.Size = new System.Drawing.Size(230, 23);
			this.cboOutIssueEmailType.TabIndex = 1;
			this.toolTip.SetToolTip(this.cboOutIssueEmailType, "The emails may be sent at any time from the\r\nTransmittals tab in the issue\'s prop" +
        "erty window.");
			this.cboOutIssueEmailType.ValueMember = "Value";
			// 
			// Page3Email
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.Controls.Add(this.pnlGrid);
			this.Controls.Add(this.pnlTop);
			this.Name = "PageEmail";
			this.Size = new System.Drawing.Size(480, 200);
			((System.ComponentModel.ISupportInitialize)(this.bindIssue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.pnlGrid.ResumeLayout(false);
			this.pnlGrid.PerformLayout();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	} // Page3Email
} // RalnoVel.TelriRex.WindowsUI
