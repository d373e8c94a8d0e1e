/*
 * Loads a job's drawings into a selectable grid and, on OK, moves the DWG of each selected
 * non-paper-space drawing, plus any PDF or DWF that existed, to the folder in the path box.
 * OnShown first resolves the job, then fills the header text boxes, then BindUIAsync loads the
 * list and stacks a redundancy filter, a selection filter and auto-filter columns under the
 * binding source. Issue numbers and secondary data load afterwards without being awaited. Failures
 * for each drawing are collected and shown together in one result dialog, so one failure does not
 * stop the loop.
 */
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Reports;


namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormDrawingsMove: FormBaseDialogSelect
	{
		#region Fields

		Guid m_jobId;
		Job m_job;

		/// <summary>
		/// Stays null until BindUIAsync builds it, so ApplyIsRedundantFilter returns early if the
		/// checkbox changes before the list exists, for example while OnLoad restores its saved
		/// state.
		/// </summary>
		FilterableBindingList<DrawingInfo> m_filterIsRedundant;

		#endregion Fields

		#region Properties

		public DrawingList DrawingList { get; private set; }

		#endregion Properties

		#region Constructor

		public FormDrawingsMove()
		{
			InitializeComponent();

			// connect child components

			this.searchBox = ctlDrawingsGridSelectable.searchBox;
			// These two fields are not created in InitializeComponent; they point at the embedded
			// control's parts and must be set before the grid setup calls below use them.
			this.grid = ctlDrawingsGridSelectable.grid;

			this.ctlDrawingsGridSelectable.chkShowRedundant.CheckedChanged += ApplyRedundantFilter;

			GridDrawing.AddColumnsAndSetDataSource(this.grid, this.bindList);
			GridDrawing.AddColDwgFileName(this.grid);

			SetGrid(grid);
		}

		public FormDrawingsMove(Guid jobId)
			: this()
		{
			m_jobId = jobId;
		}

		#endregion Constructor

		#region Overrides

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// try to restore settings
			SettingsCheckBox.TryLoadIsChecked(this.ctlDrawingsGridSelectable.chkShowRedundant);
		}
		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);

			try
			{
				// An empty id, as left by the parameterless constructor, means the job from
				// settings; the cache is invalidated first so the current setting is read.
				if (m_jobId.IsEmpty())
				{
					CtSettings.InvalidateCache();
					m_jobId = CtSettings.Default.JobId;
				}

				m_job = await Job.GetJobAsync(m_jobId);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				Close();
				return;
			}

			// A failure while filling the header text is only reported, and loading the grid still
			// goes ahead.
			try
			{
				var projectText = ProjectBase.GetNumberAndName(m_job.ProjectId);
				this.txtProjectName.Text = projectText;
				this.txtJobName.Text = m_job.ToString();
				this.txtPath.Text = m_job.FolderPath;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				// continue
			}

			await BindUIAsync();
		}

		private async Task BindUIAsync()
		{
			try
			{
				this.grid.IsLoading = true;
				

				this.DrawingList = await DrawingList.GetListAsync(m_job, false, false, false);

				this.ctlDrawingsGridSelectable.SetJobId(m_job.Id);
				this.ctlDrawingsGridSelectable.SetDrawingList(this.DrawingList);

				// The filters wrap each other in order: redundancy over the raw list, then the
				// grid's selection filter, then the auto-filter columns. Only the outermost one is
				// bound, so toggling the redundancy filter later changes what the grid shows.
				m_filterIsRedundant = new FilterableBindingList<DrawingInfo>(this.DrawingList);
				ApplyIsRedundantFilter();

				var filterSelected = this.grid.CreateFilter(m_filterIsRedundant);

				var filterAuto = GridDrawing.BindAutoFilterColumns(grid, filterSelected);

				CtUIHelper.BindDrawings(filterAuto, bindList, grid, searchBox);

				// load the rest, this is fire and forget by design, so compiler warning is suppressed
				var ignored = TryLoadSecondaryDataAsync();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			finally
			{
				this.grid.IsLoading = false;
			}
		}

		private async Task TryLoadSecondaryDataAsync()
		{
			if (DrawingList == null) return;

			try
			{
				// A single ResetBindings after both loads refreshes the rows once with issue
				// numbers and secondary data together.
				await DrawingList.LoadOutIssueNumbersAsync();
				await DrawingList.LoadDrawingSecondaryDataAsync();
				bindList.ResetBindings(false);

				grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCellsIncreaseOnly();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private void ApplyIsRedundantFilter()
		{
			if (m_filterIsRedundant == null) return;

			// Checked shows every drawing; unchecked keeps only the rows whose IsRedundant is
			// false.
			if (this.ctlDrawingsGridSelectable.chkShowRedundant.Checked)
				m_filterIsRedundant.RemoveFilter();
			else
				m_filterIsRedundant.ApplyFilter(DrawingInfo.IsRedundantProperty.Name, false);
		}

		private void ApplyRedundantFilter(object sender, EventArgs e)
		{
			ApplyIsRedundantFilter();
		}


		/// <summary>
		/// Runs synchronously and ends by calling base.OKAsync whether or not any move failed.
		/// </summary>
		protected override Task OKAsync()
		{
			var destFolderPath = this.txtPath.Text;

			FormErrorsResult resultForm = new FormErrorsResult();
			Errors errors = resultForm.Errors;

			if (this.DrawingList == null) return base.OKAsync();

			foreach (DrawingInfo info in this.DrawingList)
			{
				if (!info.Selected || info.IsPaperSpace) continue;

				var drawing = Drawing.GetDrawing(info.Id);

				// PDF and DWF existence and every path are captured before Folder is reassigned,
				// so the moves below use the original locations.
				var hadPdf = drawing.PdfExists;
				var hadDwf = drawing.DwfExists;

				var pdfPath = drawing.PdfFileName;
				var dwfPath = drawing.DwfFileName;
				var dwgPath = drawing.DwgFileName;
				var dwgFolder = drawing.Folder;
				var dwgFolderType = drawing.FolderType;

				drawing.Folder = destFolderPath;

				Error error = null;

				// For each drawing, the new folder is saved first and the DWG is moved second. If
				// the DWG is missing or its move fails, the old folder is saved back, and a failed
				// rollback is appended to the same error.
				if (!Directory.Exists(destFolderPath))
					error = new Error(drawing.NumberAndPath, (Exception)null, StringsCtw.MoveDwgFailedFolderDoesNotExist, drawing.Number, dwgPath, destFolderPath);
				else
				{
					try
					{
						drawing = drawing.Save();
					}
					catch (Exception ex)
					{
						error = new Error(drawing.NumberAndPath, ex, StringsBiz.SaveFailed, StringsScb.Drawing.ToLower());
					}
				}

				if (error == null)
				{
					if (!File.Exists(dwgPath))
						error = new Error(drawing.NumberAndPath, (Exception)null, StringsWin.File0CouldNotBeFound, dwgPath);
					else
					{
						var dwgInfo = new FileInfo(dwgPath);
						try
						{
							File.Move(dwgInfo.FullName, Path.Combine(destFolderPath, dwgInfo.Name));
						}
						catch (Exception ex)
						{
							error = new Error(drawing.NumberAndPath, ex, StringsCtw.FileMoveFailed, dwgPath, destFolderPath);
						}
					}

					if (error != null)
					{
						drawing.Folder = dwgFolder;
						try
						{
							drawing = drawing.Save();
						}
						catch (Exception ex)
						{
							error.AppendError(new Error(ex, StringsCtw.DrawingFolderRollbackFailed, drawing.Number));
						}
					}
				}

				// PDF and DWF moves are tried only after the record and the DWG have both moved
				// successfully.
				if (error == null)
				{
					if (hadPdf)
					{
						var pdfInfo = new FileInfo(pdfPath);
						try
						{
							File.Move(pdfInfo.FullName, Path.Combine(destFolderPath, pdfInfo.Name));
						}
						catch (Exception ex)
						{
							error = new Error(drawing.NumberAndPath, ex, StringsCtw.FileMoveFailed, pdfInfo.FullName, destFolderPath);
						}
					}

					if (hadDwf)
					{
						var dwfInfo = new FileInfo(dwfPath);
						try
						{
							File.Move(dwfInfo.FullName, Path.Combine(destFolderPath, dwfInfo.Name));
						}
						catch (Exception ex)
						{
							error = new Error(drawing.NumberAndPath, ex, StringsCtw.FileMoveFailed, dwfInfo.FullName, destFolderPath);
						}
					}
				}

				if (error != null) errors.Add(error);
			}

			if (errors.Count > 0)
			{
				resultForm.Text = "Move Drawings Result";
				resultForm.ShowDialog();
			}

			return base.OKAsync();
		}

		public string DestinationFolder
		{
			get { return this.txtPath.Text; }
		}
		#endregion

		#region Event Handlers

		private void BrowsePath(object sender, EventArgs e)
		{
			// Preselects the current folder when it exists, so browsing starts there.
			if (Directory.Exists(txtPath.Text)) this.dlgBrowse.SelectedPath = this.txtPath.Text;

			if (this.dlgBrowse.ShowDialog(this) == DialogResult.OK)
			{
				var path = this.dlgBrowse.SelectedPath;
				// Strips any trailing separator from the chosen folder before it is shown and
				// later used as the destination.
				path = PathHelper.RemoveDirectorySeparator(path);
				txtPath.Text = path;
			}
		}

		#endregion Event Handlers
	}
}
