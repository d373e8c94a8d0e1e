/*
 * Shows a dialog where the user picks drawings of the job whose id is stored in the settings and
 * chooses a destination folder. OnShown loads that job and closes the dialog if the job is missing
 * or fails to load. It then proposes an "Exported drawings" subfolder of the job folder.
 * BindUIAsync fetches the drawing list and passes it through a redundancy filter, the grid's
 * selection filter and the automatic column filters into bindList. Secondary data loads afterwards
 * without being awaited.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using RalnoVel.TelriRex.AutoCAD.Properties;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.AutoCAD
{
	/// <summary>
	/// A dialog to ask for exporting drawings in paper space.
	/// </summary>
	public class FormExportPaperSpaceDrawings : FormBaseDialogSelect
	{
		/// <summary>
		/// Gets the selected drawings.
		/// </summary>
		public DrawingList DrawingList { get; private set; }
		Job m_job;
		SearchBox searchBox;
		GridSelectable grid;

		public FormExportPaperSpaceDrawings()
		{
			InitializeComponent();

			searchBox = ctlDrawingsGridSelectable.searchBox;
			grid = ctlDrawingsGridSelectable.grid;
			// The handler is attached before any list exists. ApplyIsRedundantFilter returns early
			// until BindUIAsync has created m_filterIsRedundant.
			ctlDrawingsGridSelectable.chkShowRedundant.CheckedChanged += ApplyRedundantFilter;

			GridDrawing.AddColumnsAndSetDataSource(grid, bindList);
			GridDrawing.AddColDwgFileName(grid);

			SetGrid(grid);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// If restoring the saved state changes Checked, the handler runs but does nothing yet,
			// because m_filterIsRedundant is still null.
			SettingsCheckBox.TryLoadIsChecked(ctlDrawingsGridSelectable.chkShowRedundant);
		}

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);

			try
			{
				Guid jobId = CtSettings.Default.JobId;

				// An empty id or a job that no longer exists closes the dialog after a message, so
				// BindUIAsync never runs with a null m_job.
				if (jobId.IsEmpty() || !JobBase.Exists(jobId))
				{
					MessageBox.Show(StringsCtw.NoCurrentJobError,
						"TelriRex", MessageBoxButtons.OK, MessageBoxIcon.Information);
					Close();
					return;
				}

				m_job = await Job.GetJobAsync(jobId);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				Close();
				return;
			}

			try
			{
				txtPath.Text = System.IO.Path.Combine(m_job.FolderPath, "Exported drawings");
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			await BindUIAsync();
		}

		private async System.Threading.Tasks.Task BindUIAsync()
		{
			try
			{
				grid.IsLoading = true;
				DrawingList = await DrawingList.GetListAsync(m_job, true, false, false);

				ctlDrawingsGridSelectable.SetJobId(m_job.Id);
				ctlDrawingsGridSelectable.SetDrawingList(DrawingList);

				// The filters wrap each other in order: redundancy around the raw list, then the
				// grid's selection filter, then the automatic column filters, whose result feeds
				// bindList.
				m_filterIsRedundant = new FilterableBindingList<DrawingInfo>(DrawingList);
				ApplyIsRedundantFilter();
				var filterSelected = grid.CreateFilter(m_filterIsRedundant);
				var filterAuto = GridDrawing.BindAutoFilterColumns(grid, filterSelected);
				CtUIHelper.BindDrawings(filterAuto, bindList, grid, searchBox);

				// This call is not awaited, so IsLoading goes false while issue numbers and
				// secondary data are still loading. Their errors are reported inside
				// TryLoadSecondaryDataAsync.
				TryLoadSecondaryDataAsync(); // load secondary data async
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			finally
			{
				grid.IsLoading = false;
			}
		}

		private async System.Threading.Tasks.Task TryLoadSecondaryDataAsync()
		{
			if (DrawingList == null)
				return;

			try
			{
				await DrawingList.LoadOutIssueNumbersAsync();
				await DrawingList.LoadDrawingSecondaryDataAsync();

				// ResetBindings(false) makes the grid redraw rows with the values just loaded
				// without re-reading the list schema.
				bindList.ResetBindings(false); // refresh grid
				grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCellsIncreaseOnly();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		FilterableBindingList<DrawingInfo> m_filterIsRedundant = null;

		private void ApplyIsRedundantFilter()
		{
			if (m_filterIsRedundant == null)
				return;

			// When checked, every drawing is shown. When unchecked, only drawings whose
			// IsRedundant value is false remain.
			if (ctlDrawingsGridSelectable.chkShowRedundant.Checked)
				m_filterIsRedundant.RemoveFilter();
			else
				m_filterIsRedundant.ApplyFilter(DrawingInfo.IsRedundantProperty.Name, false);
		}

		private void ApplyRedundantFilter(Object sender, EventArgs e)
		{
			ApplyIsRedundantFilter();
		}

		/// <summary>
		/// Gets the destination path.
		/// </summary>
		public string DestinationFolder => txtPath.Text;

		private void BrowsePath(Object sender, EventArgs e)
		{
			if (System.IO.Directory.Exists(txtPath.Text))
				dlgBrowse.SelectedPath = txtPath.Text;

			if (dlgBrowse.ShowDialog(this) == DialogResult.OK)
			{
				string path = dlgBrowse.SelectedPath;
				// The trailing separator is stripped before the path is shown.
				path = PathHelper.RemoveDirectorySeparator(path);
				txtPath.Text = path;
			}
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.FolderBrowserDialog dlgBrowse;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.BtnLightweight btnBrowsePath;
		private System.Windows.Forms.TxtTextBox txtPath;
		private RalnoVel.TelriRex.WindowsUI.CtlDrawingsGridSelectable ctlDrawingsGridSelectable;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportPaperSpaceDrawings));
			this.dlgBrowse = new System.Windows.Forms.FolderBrowserDialog();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.btnBrowsePath = new System.Windows.Forms.BtnLightweight();
			this.txtPath = new System.Windows.Forms.TxtTextBox();
			this.ctlDrawingsGridSelectable = new RalnoVel.TelriRex.WindowsUI.CtlDrawingsGridSelectable();
			System.Windows.Forms.LblLabel lblDestination = new System.Windows.Forms.LblLabel();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingList);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.ctlDrawingsGridSelectable);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Size = new System.Drawing.Size(964, 646);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
			// 
			// dlgBrowse
			// 
			this.dlgBrowse.Description = "Select the destination folder";
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.btnBrowsePath);
			this.pnlTop.Controls.Add(lblDestination);
			this.pnlTop.Controls.Add(this.txtPath);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(964, 73);
			this.pnlTop.TabIndex = 0;
			// 
			// btnBrowsePath
			// 
			this.btnBrowsePath.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowsePath.Image")));
			this.btnBrowsePath.IsLightweight = true;
			this.btnBrowsePath.Location = new System.Drawing.Point(550, 12);
			this.btnBrowsePath.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnBrowsePath.Name = "btnBrowsePath";
			this.btnBrowsePath.Size = new System.Drawing.Size(23, 23);
			this.btnBrowsePath.TabIndex = 2;
			this.btnBrowsePath.UseVisualStyleBackColor = true;
			this.btnBrowsePath.Click += new System.EventHandler(this.BrowsePath);
			// 
			// lblDestination
			// 
			lblDestination.AutoSize = true;
			lblDestination.Location = new System.Drawing.Point(9, 15);
			lblDestination.Name = "lblDestination";
			lblDestination.Size = new System.Drawing.Size(104, 15);
			lblDestination.TabIndex = 0;
			lblDestination.Text = "Destination folder:";
			// 
			// txtPath
			// 
			this.txtPath.Editable = false;
			this.txtPath.Location = new System.Drawing.Point(150, 12);
			this.txtPath.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtPath.Multiline = true;
			this.txtPath.Name = "txtPath";
			this.txtPath.ReadOnly = true;
			this.txtPath.Size = new System.Drawing.Size(400, 55);
			this.txtPath.TabIndex = 1;
			// 
			// ctlDrawingsGridSelectable
			// 
			this.ctlDrawingsGridSelectable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlDrawingsGridSelectable.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlDrawingsGridSelectable.Location = new System.Drawing.Point(0, 73);
			this.ctlDrawingsGridSelectable.Name = "ctlDrawingsGridSelectable";
			this.ctlDrawingsGridSelectable.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
			this.ctlDrawingsGridSelectable.Size = new System.Drawing.Size(964, 573);
			this.ctlDrawingsGridSelectable.TabIndex = 1;
			// 
			// FormExportPaperSpaceDrawings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(964, 681);
			this.MinimumSize = new System.Drawing.Size(500, 400);
			this.Name = "FormExportPaperSpaceDrawings";
			this.Text = "Export Paper Space Drawings";
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
