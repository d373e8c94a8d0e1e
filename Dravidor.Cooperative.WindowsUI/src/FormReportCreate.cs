/*
 * Enter, a grid double-click and the Create report button all run CreateReport. It finds the
 * reporter for the type key and context and stops with a message if there is none. It then asks
 * for a file in a SaveFileDialog prefilled from the template, lets the reporter write it, and
 * opens it. Any exception is shown and the dialog stays open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Creates a report of a report template type for a report context: the user picks one of the
	/// type's templates (the type's defaults when it has none) and the file to write; the report
	/// plug-in that creates reports of the type for the context writes it, and the file is opened.
	/// </summary>
	public class FormReportCreate : FormReportTemplateBase
	{
		private BtnButton btnCreateReport;
		private BtnButton btnCancel;

		protected FormReportCreate()
		{
			InitializeComponent();
		}

		public FormReportCreate(ReportTemplateType type, ReportContext context)
			: base(type, context)
		{
			InitializeComponent();
		}

		/// <summary>
		/// The file written; null until a report has been created.
		/// </summary>
		public string FileName { get; private set; }

		protected override void OnGridEnterKeyUp()
		{
			CreateReport();
		}

		protected override void OnGridCellMouseDoubleClick()
		{
			CreateReport();
		}

		private void CreateReport(object sender, EventArgs e)
		{
			CreateReport();
		}

		private void CreateReport()
		{
			try
			{
				IReporter reporter = Reporters.GetReporter(ReportTemplateType.Key, ReportContext);
				if (reporter == null)
				{
					FormMessage.ShowInformation(string.Format(StringsScw.NoReporter0, ReportTemplateType.NameAndExtension));
					return;
				}
				// With no template selected this is a new template with the type's defaults.
				ReportTemplate reportTemplate = GetSelectedReportTemplate();
				using (var dialog = new SaveFileDialog())
				{
					dialog.Filter = ReportTemplateType.FileFilter;
					// The suggested name is the template's title or name, run through
					// ReplaceIllegalChar, plus the extension in lower case after a dot. With an
					// empty extension no dot is added.
					dialog.FileName = PathHelper.ReplaceIllegalChar(reportTemplate.TitleOrName)
						+ (ReportTemplateType.Extension.Length == 0 ? string.Empty : "." + ReportTemplateType.Extension.ToLowerInvariant());
					// Cancelling the file dialog returns with FileName unchanged and the form
					// still open.
					if (dialog.ShowDialog(this) != DialogResult.OK) return;
					FileName = dialog.FileName;
				}
				// The wait cursor is reset in finally even when the reporter throws.
				Cursor = Cursors.WaitCursor;
				try
				{
					reporter.CreateReport(ReportContext, FileName, reportTemplate);
				}
				finally
				{
					Cursor = Cursors.Default;
				}
				// The file is opened only if the reporter actually left one at that path. The
				// dialog closes with OK either way.
				if (File.Exists(FileName))
					ProcessHelper.TryOpen(FileName);
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private void Cancel(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void InitializeComponent()
		{
			this.btnCreateReport = new System.Windows.Forms.BtnButton();
			this.btnCancel = new System.Windows.Forms.BtnButton();
			var lblSpacer = new System.Windows.Forms.LblLabel();
			this.pnlOKCancelApply.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlOKCancelApply
			// 
			this.pnlOKCancelApply.Controls.Add(this.btnCreateReport);
			this.pnlOKCancelApply.Controls.Add(lblSpacer);
			this.pnlOKCancelApply.Controls.Add(this.btnCancel);
			// 
			// btnCreateReport
			// 
			this.btnCreateReport.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCreateReport.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnCreateReport.Name = "btnCreateReport";
			this.btnCreateReport.Size = new System.Drawing.Size(100, 23);
			this.btnCreateReport.TabIndex = 0;
			this.btnCreateReport.Text = "Create report";
			this.btnCreateReport.Click += new System.EventHandler(this.CreateReport);
			// 
			// lblSpacer
			// 
			lblSpacer.Dock = System.Windows.Forms.DockStyle.Right;
			lblSpacer.MaximumSize = new System.Drawing.Size(6, 0);
			lblSpacer.Name = "lblSpacer";
			lblSpacer.Size = new System.Drawing.Size(6, 23);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.Cancel);
			// 
			// FormReportCreate
			// 
			this.CancelButton = this.btnCancel;
			this.Name = "FormReportCreate";
			this.Text = "Create Report";
			this.pnlOKCancelApply.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
