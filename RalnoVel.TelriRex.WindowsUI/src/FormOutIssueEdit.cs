/*
 * Edits one issue in a docked edit window. The issue is either passed in or loaded by id once the
 * window is shown. Its fields are bound through bindObject, and its transmittals are listed
 * through bindTransmittals. RebindUIAsync ends the edit level opened in BindUI, with ApplyEdit and
 * SaveAsync when saving or with CancelEdit when discarding, and it binds again when asked to or
 * when the save failed. Other windows learn of a save through ObjectEventHelper, and this window
 * closes when its issue or project is deleted elsewhere.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Edits an issued (out) issue: its number, date, subject, advice memo and email message, and
	/// whether it is cancelled; its transmittals are listed. Issues are made by FormOutIssueCreate;
	/// this window opens from the issue lists.
	/// </summary>
	public class FormOutIssueEdit : FormDockBaseEdit
	{
		/// <summary>
		/// Both public constructors set this, but only loading uses it; OnObjectDeleted matches on
		/// the loaded issue instead.
		/// </summary>
		private Guid m_id;

		protected FormOutIssueEdit()
		{
			InitializeComponent();
			// Bindings are set up while bindObject is still bound to the OutIssue type from
			// InitializeComponent, so they resolve against that type's properties.
			SetUpBindings();
			SetUpGridColumns();
		}

		public FormOutIssueEdit(Guid outIssueId) : this()
		{
			m_id = outIssueId;
		}

		public FormOutIssueEdit(OutIssue outIssue) : this()
		{
			m_id = outIssue.Id;
			BusinessObject = outIssue;
		}

		public OutIssue OutIssue => BusinessObject as OutIssue;

		public override string HelpKeyword => "issue-out";

		protected override void SetIcon()
		{
			SetIcon(Resources.OutIssue16);
		}

		private void SetUpBindings()
		{
			txtNumber.Bind(bindObject, OutIssue.NumberProperty);
			txtAlternativeNumber.Bind(bindObject, OutIssue.AlternativeNumberProperty);
			ctlDate.Bind(bindObject, OutIssue.DateProperty);
			txtSubject.Bind(bindObject, OutIssue.SubjectProperty);
			chkIsCancelled.Bind(bindObject, OutIssue.IsCancelledProperty);
			txtAdviceMemo.Bind(bindObject, OutIssue.AdviceMemoProperty);
			txtEmailMessage.Bind(bindObject, OutIssue.EmailMessageProperty);
		}

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;

			BeforeLoading();
			// Only the Guid constructor loads here; a form given an issue binds it at once.
			if (OutIssue == null) await TryLoadOutIssueAsync();
			BindUI();
			AfterLoading();
		}

		private async Task TryLoadOutIssueAsync()
		{
			try
			{
				BusinessObject = await OutIssue.GetOutIssueAsync(m_id);
			}
			catch (Exception ex)
			{
				// On failure BusinessObject stays null, and BindUI falls back to binding the type.
				UIHelper.ShowLoadFailedMessage(StringsCtb.OutIssue, ex);
			}
		}

		private void BindUI()
		{
			OutIssue outIssue = OutIssue;
			if (outIssue == null)
			{
				bindObject.DataSource = typeof(OutIssue);
				return;
			}
			// BeginEdit comes before binding so CancelEdit can restore the values from before
			// editing.
			outIssue.BeginEdit();
			bindObject.DataSource = outIssue;
			bindTransmittals.DataSource = outIssue.Transmittals;
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			// Change events are off while the sources are unbound and BusinessObject is replaced.
			// They are turned back on in finally whatever happens.
			bindObject.RaiseListChangedEvents = false;
			bindTransmittals.RaiseListChangedEvents = false;
			try
			{
				// The transmittal list is unbound before the issue it belongs to.
				bindTransmittals.Unbind(saveObject);
				bindObject.Unbind(saveObject);

				OutIssue outIssue = OutIssue;
				if (saveObject)
				{
					outIssue.ApplyEdit();
					try
					{
						// SaveAsync returns a new instance, which the form edits from now on.
						outIssue = await outIssue.SaveAsync();
						BusinessObject = outIssue;
						ObjectEventHelper.Instance.OnObjectSaved(this, outIssue);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					outIssue.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// When rebind is false and the operation completed, nothing is bound again. A
				// failed save always rebinds, with a new BeginEdit, so the user can retry.
				if (rebind || !operationCompleted) BindUI();
				bindObject.RaiseListChangedEvents = true;
				bindTransmittals.RaiseListChangedEvents = true;
				if (rebind || !operationCompleted)
				{
					bindObject.ResetBindings(false);
					bindTransmittals.ResetBindings(false);
				}
				AfterRebindUI(saveObject, operationCompleted);
			}
			// False only when SaveAsync threw, and that error has already been shown.
			return operationCompleted;
		}

		public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
		{
			if (sender == this) return;
			OutIssue outIssue = OutIssue;
			// With no issue loaded, no deletion closes the window.
			if (outIssue == null) return;
			// The ids compared come from the loaded issue, so a project deletion closes the window
			// only for that issue's own project.
			if (type == typeof(OutIssue) && outIssue.Id == id) Close();
			else if (type == typeof(Project) && outIssue.ProjectId == id) Close();
		}

		#region Windows Form Designer generated code

		private IContainer components = null;
		private TableLayoutPanel pnlFields;
		private TxtTextBox txtNumber;
		private TxtTextBox txtAlternativeNumber;
		private DateTimePicker ctlDate;
		private TxtTextBox txtSubject;
		private ChkCheckBox chkIsCancelled;
		private TxtTextBox txtAdviceMemo;
		private TxtTextBox txtEmailMessage;
		private Grid gridTransmittals;
		private BindingSource bindTransmittals;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void SetUpGridColumns()
		{
			((ISupportInitialize)gridTransmittals).BeginInit();
			// AddTextBoxColumn returns the column, so its header can be renamed in the same
			// statement.
			gridTransmittals.AddTextBoxColumn(OutTransmittal.NumberProperty);
			gridTransmittals.AddTextBoxColumn(OutTransmittal.AdviceFileNameDocxOrPdfProperty).HeaderText = "Advice";
			gridTransmittals.AddBlankFillColumn();
			gridTransmittals.AutoGenerateColumns = false;
			gridTransmittals.DataSource = bindTransmittals;
			((ISupportInitialize)gridTransmittals).EndInit();
		}

		/// <summary>
		/// Each row is the control height plus 6 in a 150-wide label column. For example, the memo
		/// and message boxes get 86-pixel rows and the transmittal grid gets 126.
		/// </summary>
		private void AddField(string label, Control control, int height = 23)
		{
			int row = pnlFields.RowCount++;
			pnlFields.RowStyles.Add(new RowStyle(SizeType.Absolute, height + 6));
			pnlFields.Controls.Add(new LblLabel { Text = label, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) }, 0, row);
			control.Dock = DockStyle.Fill;
			pnlFields.Controls.Add(control, 1, row);
		}

		/// <summary>
		/// The cancelled checkbox gets an empty label, so it lines up with the other controls in
		/// the second column.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.pnlFields = new TableLayoutPanel();
			this.txtNumber = new TxtTextBox { Editable = true, MaxLength = 50, Name = "txtNumber" };
			this.txtAlternativeNumber = new TxtTextBox { Editable = true, MaxLength = 50, Name = "txtAlternativeNumber" };
			this.ctlDate = new DateTimePicker { Format = DateTimePickerFormat.Short, Name = "ctlDate" };
			this.txtSubject = new TxtTextBox { Editable = true, MaxLength = 255, Name = "txtSubject" };
			this.chkIsCancelled = new ChkCheckBox { Name = "chkIsCancelled", Text = "Cancelled" };
			this.txtAdviceMemo = new TxtTextBox { Editable = true, Multiline = true, ScrollBars = ScrollBars.Vertical, Name = "txtAdviceMemo" };
			this.txtEmailMessage = new TxtTextBox { Editable = true, Multiline = true, ScrollBars = ScrollBars.Vertical, Name = "txtEmailMessage" };
			this.gridTransmittals = new Grid { Name = "gridTransmittals" };
			this.bindTransmittals = new BindingSource(this.components);
			((ISupportInitialize)(this.bindObject)).BeginInit();
			((ISupportInitialize)(this.ewiProvider)).BeginInit();
			((ISupportInitialize)(this.gridTransmittals)).BeginInit();
			((ISupportInitialize)(this.bindTransmittals)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlFields.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(OutIssue);
			// 
			// pnlFields
			// 
			this.pnlFields.ColumnCount = 2;
			this.pnlFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
			this.pnlFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.pnlFields.Dock = DockStyle.Fill;
			this.pnlFields.Name = "pnlFields";
			this.pnlFields.Padding = new Padding(6);
			AddField("Number:", this.txtNumber);
			AddField("Alternative number:", this.txtAlternativeNumber);
			AddField("Date:", this.ctlDate);
			AddField("Subject:", this.txtSubject);
			AddField(string.Empty, this.chkIsCancelled);
			AddField("Advice memo:", this.txtAdviceMemo, 80);
			AddField("Email message:", this.txtEmailMessage, 80);
			AddField("Transmittals:", this.gridTransmittals, 120);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlFields);
			this.pnlMain.Padding = new Padding(6);
			// 
			// FormOutIssueEdit
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.ClientSize = new Size(700, 560);
			this.MinimumSize = new Size(560, 520);
			this.Name = "FormOutIssueEdit";
			this.Text = "Edit Issue";
			((ISupportInitialize)(this.bindObject)).EndInit();
			((ISupportInitialize)(this.ewiProvider)).EndInit();
			((ISupportInitialize)(this.gridTransmittals)).EndInit();
			((ISupportInitialize)(this.bindTransmittals)).EndInit();
			this.pnlFields.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
