/*
 * Shows the document files that will be superseded (moved aside) and copied, then runs a mover and
 * a copier in the background and marks each file as it finishes. OnLoad builds a
 * DocumentFilesCopier from the documents and options, and builds a DocumentFilesMover from the
 * copier's files to move only when superseding is on. Each grid binds to a clone of a worker's
 * list, and progress reports find the matching clone entry to mark it completed. OK starts the
 * mover first when superseding, and only its clean completion starts the copier. Cancel asks any
 * busy worker to stop and closes the form.
 */
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI {

	public class FormDocumentFilesCopyProgress : FormBase {

		/// <summary>
		/// <see cref="DocumentFilesMover"/> for this operation.
		/// </summary>
		DocumentFilesMover m_mover;

		/// <summary>
		/// <see cref="DocumentFilesCopier"/> for this operation.
		/// </summary>
		DocumentFilesCopier m_copier;

		/// <summary>
		/// Copy of <see cref="RalnoVel.TelriRex.DocumentManagement.DocumentFilesToMove"/>
		/// to bind the <see cref="BindingSource"/> to in the <see cref="Grid"/>.
		/// </summary>
		RalnoVel.TelriRex.DocumentManagement.DocumentFilesToMove m_filesToMove = null;

		/// <summary>
		/// Copy of <see cref="DocumentFilesToCopy"/>
		/// to bind the <see cref="BindingSource"/> to in the <see cref="Grid"/>.
		/// </summary>
		RalnoVel.TelriRex.DocumentManagement.DocumentFilesToCopy m_filesToCopy = null;

		/// <summary>
		/// Designer-built controls: the top split panel holds the supersede label, grid and
		/// progress bar, and the bottom panel holds the same for copying.
		/// </summary>
		SpltContainer split;
		Grid gridFilesToMove;
		BindingSource bindFilesToMove;
		Grid gridFilesToCopy;
		BindingSource bindFilesToCopy;
		protected Panel pnlOKCancelApply;
		BtnButton btnOK;
		BtnButton btnCancel;
		ProgressBar progressBarFilesToSupersede;
		ProgressBar progressBarFilesToCopy;
		Panel pnlMain;
		Panel pnlLblFilesToMove;
		LblHeadingMed lblDocumentFilesToSupersede;
		Panel pnlLblDocumentFilesToCopy;
		LblHeadingMed lblDocumentFilesToCopy;
		Panel pnlProgressBarFilesToSuperseded;
		Panel pnlProgressBarFilesToCopy;
		DataGridViewImageColumn colFilesToSupersedeIsCompleted;
		DataGridViewTextBoxColumn colFilesToSupersedeSourceFilePath;
		DataGridViewTextBoxColumn colFilesToSupersedeDestinationFilePath;
		DataGridViewImageColumn colFilesToCopyIsCompleted;
		DataGridViewTextBoxColumn colFilesToCopyNumber;
		DataGridViewTextBoxColumn colFilesToCopyRevisionCode;
		DataGridViewTextBoxColumn colFilesToCopySourceFilePath;
		DataGridViewTextBoxColumn colFilesToCopyDestinationFilePath;

		/// <summary>
		/// Blank image shown for files that are not yet completed.
		/// </summary>
		static Bitmap s_blank = new Bitmap(16, 16);

		/// <summary>
		/// Gets a collection of <see cref="Document"/>s to copy <see cref="Files"/> for.
		/// </summary>
		public Documents Documents { get; private set; }

		/// <summary>
		/// Gets <see cref="DocumentFilesCopyOptions"/> for the copy operation.
		/// </summary>
		public RalnoVel.TelriRex.DocumentManagement.DocumentFilesCopyOptions Options { get; private set; }

		/// <summary>
		/// Owns the two binding sources created in InitializeComponent, which are released in
		/// Dispose.
		/// </summary>
		IContainer components = null;

		/// <summary>
		/// Protected, so callers must use the public constructor, which chains here so that the
		/// layout and the fill columns exist before Documents and Options are set.
		/// </summary>
		protected FormDocumentFilesCopyProgress() {
			InitializeComponent();
			// Add a blank fill column to the grids.
			gridFilesToMove.AddBlankFillColumn();
			gridFilesToCopy.AddBlankFillColumn();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="documents">
		/// <see cref="Documents"/> collection to copy <see cref="Files"/> for.
		/// </param>
		/// <param name="options">
		/// <see cref="DocumentFilesCopyOptions"/> for the copy operation.
		/// </param>
		public FormDocumentFilesCopyProgress(
			RalnoVel.TelriRex.DocumentManagement.Documents documents, 
			RalnoVel.TelriRex.DocumentManagement.DocumentFilesCopyOptions options
		) : this() {
			// Only stored here; the copier and mover are built in OnLoad, so both values must be
			// usable by the time the form loads.
			Documents = documents;
			Options = options;
		}

		/// <summary>
		/// Raises the <see cref="Form.Load"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// If building either worker throws, the error is shown and the form closes; the return
			// keeps the binding code below from using workers that were never made.
			try {
				m_copier = new DocumentFilesCopier(Documents, Options);
				if (Options.SupersedeExistingFiles)
					m_mover = new DocumentFilesMover(m_copier.FilesToMove);
			}
			catch (Exception ex) {
				FormMessage.ShowError(ex);
				Close();
				return;
			}
			// When superseding is off, m_mover and m_filesToMove stay null and the top panel is
			// collapsed; only mover events read them, and those are never hooked in that case.
			if (Options.SupersedeExistingFiles) {
				// Used for binding in the Grid. This hides the FilesToMove property from the Copier.
				m_filesToMove = (DocumentFilesToMove)m_mover.FilesToMove.Clone();
				this.bindFilesToMove.DataSource = m_filesToMove;
			}
			else
				this.split.Panel1Collapsed = true;

			// Used for binding in the Grid. This hides the FilesToCopy property from the Copier.
			m_filesToCopy = (DocumentFilesToCopy)m_copier.FilesToCopy.Clone();
			this.bindFilesToCopy.DataSource = m_filesToCopy;
		}

		/// <summary>
		/// Raises the <see cref="Form.Shown"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnShown(EventArgs e) {
			base.OnShown(e);
			// Autosize the grids now.
			gridFilesToMove.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
			gridFilesToCopy.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
		}

		void OK(object sender, EventArgs e) {
			// Hiding OK means the run can be started only once from this button.
			btnOK.Visible = false;
			// Run the superseder first.
			if (Options.SupersedeExistingFiles)
				RunSuperseder();
			else
				// Otherwise move to the copier.
				RunCopier();
		}

		/// <summary>
		/// Runs the <see cref="DocumentFilesMover"/>.
		/// </summary>
		void RunSuperseder() {
			// Removing the handlers before adding them keeps one subscription each, even if this
			// runs more than once.
			m_mover.ProgressChanged -= OnMoverProgressChanged;
			m_mover.RunWorkerCompleted -= OnMoverRunWorkerCompleted;
			m_mover.ProgressChanged += OnMoverProgressChanged;
			m_mover.RunWorkerCompleted += OnMoverRunWorkerCompleted;
			m_mover.RunWorkerAsync();
			// The spacer panel and progress bar are hidden in the designer and appear only once
			// work starts.
			this.pnlProgressBarFilesToSuperseded.Visible = true;
			this.progressBarFilesToSupersede.Visible = true;
		}

		/// <summary>
		/// Raises the <see cref="BackgroundWorker.ProgressChanged"/> event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">
		/// An <see cref="ProgressChangedEventArgs"/> that contains the event data.
		/// </param>
		void OnMoverProgressChanged(object sender, ProgressChangedEventArgs e) {
			// The bar keeps its default range of 0 to 100, so the reported percentage is used as
			// is.
			progressBarFilesToSupersede.Value = e.ProgressPercentage;
			// The worker reports its own item, so the grid's clone is looked up by SourceFilePath
			// and given the same IsCompleted. For example, a report for a moved source path sets
			// the matching row's flag to true, and that row is scrolled into view and selected.
			if (e.UserState is DocumentFileToMove fileToMove) {
				DocumentFileToMove fileMoved = (DocumentFileToMove)m_filesToMove.Get(fileToMove.SourceFilePath);
				fileMoved.IsCompleted = fileToMove.IsCompleted;
				gridFilesToMove.ScrollToRowIfNotDisplayedAndSelect(fileMoved);
			}
			// An exception passed as progress state is only shown; nothing here stops the worker.
			if (e.UserState is Exception exception)
				FormMessage.ShowError(exception);
		}

		/// <summary>
		/// Raises the <see cref="BackgroundWorker.RunWorkerCompleted"/> event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">
		/// An <see cref="RunWorkerCompletedEventArgs"/> that contains the event data.
		/// </param>
		void OnMoverRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// The copier starts only once the mover has finished without failing or being
			// cancelled, so the files are always moved aside before the new copies arrive.
			if (e.Error != null) {
				// On an error the copier never starts, and the cancel button keeps its "Cancel"
				// text.
				FormMessage.ShowError(e.Error);
				return;
			}
			// A cancelled move also leaves the copier unstarted.
			if (e.Cancelled)
				return;
			RunCopier();
		}

		/// <summary>
		/// Runs the <see cref="DocumentFilesCopier"/>.
		/// </summary>
		void RunCopier() {
			m_copier.ProgressChanged -= OnCopierProgressChanged;
			m_copier.RunWorkerCompleted -= OnCopierRunWorkerCompleted;
			m_copier.ProgressChanged += OnCopierProgressChanged;
			m_copier.RunWorkerCompleted += OnCopierRunWorkerCompleted;
			m_copier.RunWorkerAsync();
			this.pnlProgressBarFilesToCopy.Visible = true;
			this.progressBarFilesToCopy.Visible = true;
		}

		/// <summary>
		/// Raises the <see cref="BackgroundWorker.ProgressChanged"/> event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">
		/// An <see cref="ProgressChangedEventArgs"/> that contains the event data.
		/// </param>
		void OnCopierProgressChanged(object sender, ProgressChangedEventArgs e) {
			progressBarFilesToCopy.Value = e.ProgressPercentage;
			if (e.UserState is DocumentFileToCopy fileToCopy) {
				// Copy entries are matched by RevisionId rather than by path.
				DocumentFileToCopy fileCopied = (DocumentFileToCopy)m_filesToCopy.Get(fileToCopy.RevisionId);
				fileCopied.IsCompleted = fileToCopy.IsCompleted;
				gridFilesToCopy.ScrollToRowIfNotDisplayedAndSelect(fileCopied);
			}
			if (e.UserState is Exception exception)
				FormMessage.ShowError(exception);
		}

		/// <summary>
		/// Raises the <see cref="BackgroundWorker.RunWorkerCompleted"/> event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">
		/// An <see cref="RunWorkerCompletedEventArgs"/> that contains the event data.
		/// </param>
		void OnCopierRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// Whether the copier failed or succeeded, the button then reads Close; its click still
			// goes to Cancel, which finds no busy worker and just closes.
			if (e.Error != null)
				FormMessage.ShowError(e.Error);
			btnCancel.Text = StringsWin.Close;
		}
		
		/// <summary>
		/// Cancels the copying operation(s) if running.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		void Cancel(object sender, EventArgs e) {
			// m_mover is null when superseding is off or OnLoad failed, and m_copier is null if
			// its constructor threw, so both are checked before IsBusy.
			if (m_mover != null && m_mover.IsBusy)
				m_mover.CancelAsync();
			if (m_copier != null && m_copier.IsBusy)
				m_copier.CancelAsync();
			// The form closes right after cancellation is requested, without waiting for the
			// workers to stop.
			this.Close();
		}

		/// <summary>
		/// Raises the <see cref="DataGridView.CellFormatting"/> event for <see cref="gridFilesToMove"/>.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">
		/// An <see cref="DataGridViewCellFormattingEventArgs"/> that contains the event data.
		/// </param>
		void OnGridFilesToSupersedeCellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			// Only the completion column is formatted; the other columns keep their bound text.
			if (e.ColumnIndex != colFilesToSupersedeIsCompleted.Index)
				return;
			// The cell holds the bound IsCompleted value, and Equals(true) turns a boxed true into
			// the success icon. Any other value gets the blank 16×16 bitmap, so the image column
			// is always given an image.
			bool isCompleted = ((DataGridView)gridFilesToMove)[colFilesToSupersedeIsCompleted.Index, e.RowIndex].Value.Equals(true);
			e.Value = isCompleted ? Resources.Success16 : s_blank;
		}

		/// <summary>
		/// Raises the <see cref="DataGridView.CellFormatting"/> event for <see cref="gridFilesToCopy"/>.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">
		/// An <see cref="DataGridViewCellFormattingEventArgs"/> that contains the event data.
		/// </param>
		void OnGridFilesToCopyCellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			if (e.ColumnIndex != colFilesToCopyIsCompleted.Index)
				return;
			// Same rule for the copy grid: a true IsCompleted shows Success16, and anything else
			// shows the blank bitmap.
			bool isCompleted = ((DataGridView)gridFilesToCopy)[colFilesToCopyIsCompleted.Index, e.RowIndex].Value.Equals(true);
			e.Value = isCompleted ? Resources.Success16 : s_blank;
		}

		/// <summary>
		/// Releases the resources used by this component.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// components is disposed only on an explicit dispose, not from a finalizer, and only
			// if InitializeComponent created it.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.split = new System.Windows.Forms.SpltContainer();
			this.gridFilesToMove = new Grid();
			this.colFilesToSupersedeIsCompleted = new System.Windows.Forms.DataGridViewImageColumn();
			this.colFilesToSupersedeSourceFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFilesToSupersedeDestinationFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bindFilesToMove = new System.Windows.Forms.BindingSource(this.components);
			this.pnlProgressBarFilesToSuperseded = new System.Windows.Forms.Panel();
			this.pnlLblFilesToMove = new System.Windows.Forms.Panel();
			this.lblDocumentFilesToSupersede = new System.Windows.Forms.LblHeadingMed();
			this.progressBarFilesToSupersede = new System.Windows.Forms.ProgressBar();
			this.gridFilesToCopy = new Grid();
			this.colFilesToCopyIsCompleted = new System.Windows.Forms.DataGridViewImageColumn();
			this.colFilesToCopyNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFilesToCopyRevisionCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFilesToCopySourceFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFilesToCopyDestinationFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bindFilesToCopy = new System.Windows.Forms.BindingSource(this.components);
			this.pnlProgressBarFilesToCopy = new System.Windows.Forms.Panel();
			this.pnlLblDocumentFilesToCopy = new System.Windows.Forms.Panel();
			this.lblDocumentFilesToCopy = new System.Windows.Forms.LblHeadingMed();
			this.progressBarFilesToCopy = new System.Windows.Forms.ProgressBar();
			this.pnlOKCancelApply = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.BtnButton();
			System.Windows.Forms.LblLabel lblSpacerOK = new System.Windows.Forms.LblLabel();
			this.btnCancel = new System.Windows.Forms.BtnButton();
			this.pnlMain = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
			this.split.Panel1.SuspendLayout();
			this.split.Panel2.SuspendLayout();
			this.split.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFilesToMove)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindFilesToMove)).BeginInit();
			this.pnlLblFilesToMove.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFilesToCopy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindFilesToCopy)).BeginInit();
			this.pnlLblDocumentFilesToCopy.SuspendLayout();
			this.pnlOKCancelApply.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblSpacerOK
			// 
			lblSpacerOK.Dock = System.Windows.Forms.DockStyle.Right;
			lblSpacerOK.Location = new System.Drawing.Point(871, 6);
			lblSpacerOK.MaximumSize = new System.Drawing.Size(6, 0);
			lblSpacerOK.Name = "lblSpacerOK";
			lblSpacerOK.Size = new System.Drawing.Size(6, 23);
			lblSpacerOK.TabIndex = 11;
			// 
			// split
			// 
			this.split.Dock = System.Windows.Forms.DockStyle.Fill;
			this.split.Location = new System.Drawing.Point(12, 9);
			this.split.Name = "split";
			this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// split.Panel1
			// 
			this.split.Panel1.Controls.Add(this.gridFilesToMove);
			this.split.Panel1.Controls.Add(this.pnlProgressBarFilesToSuperseded);
			this.split.Panel1.Controls.Add(this.pnlLblFilesToMove);
			this.split.Panel1.Controls.Add(this.progressBarFilesToSupersede);
			// 
			// split.Panel2
			// 
			this.split.Panel2.Controls.Add(this.gridFilesToCopy);
			this.split.Panel2.Controls.Add(this.pnlProgressBarFilesToCopy);
			this.split.Panel2.Controls.Add(this.pnlLblDocumentFilesToCopy);
			this.split.Panel2.Controls.Add(this.progressBarFilesToCopy);
			this.split.Size = new System.Drawing.Size(940, 631);
			this.split.SplitterDistance = 313;
			this.split.TabIndex = 0;
			// 
			// gridFilesToMove
			// 
			this.gridFilesToMove.AutoGenerateColumns = false;
			this.gridFilesToMove.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFilesToSupersedeIsCompleted,
            this.colFilesToSupersedeSourceFilePath,
            this.colFilesToSupersedeDestinationFilePath});
			this.gridFilesToMove.DataSource = this.bindFilesToMove;
			this.gridFilesToMove.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridFilesToMove.DoNotLoadSettings = true;
			this.gridFilesToMove.Location = new System.Drawing.Point(0, 24);
			this.gridFilesToMove.Name = "gridFilesToMove";
			this.gridFilesToMove.Size = new System.Drawing.Size(940, 260);
			this.gridFilesToMove.TabIndex = 1;
			this.gridFilesToMove.CellFormatting += this.OnGridFilesToSupersedeCellFormatting;
			// 
			// colFilesToSupersedeIsCompleted
			// 
			this.colFilesToSupersedeIsCompleted.DataPropertyName = "IsCompleted";
			this.colFilesToSupersedeIsCompleted.HeaderText = "";
			this.colFilesToSupersedeIsCompleted.MinimumWidth = 40;
			this.colFilesToSupersedeIsCompleted.Name = "colFilesToSupersedeIsCompleted";
			this.colFilesToSupersedeIsCompleted.ReadOnly = true;
			this.colFilesToSupersedeIsCompleted.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colFilesToSupersedeIsCompleted.Width = 40;
			// 
			// colFilesToSupersedeSourceFilePath
			// 
			this.colFilesToSupersedeSourceFilePath.DataPropertyName = "SourceFilePath";
			this.colFilesToSupersedeSourceFilePath.HeaderText = "File to supersede";
			this.colFilesToSupersedeSourceFilePath.Name = "colFilesToSupersedeSourceFilePath";
			this.colFilesToSupersedeSourceFilePath.ReadOnly = true;
			this.colFilesToSupersedeSourceFilePath.Width = 420;
			// 
			// colFilesToSupersedeDestinationFilePath
			// 
			this.colFilesToSupersedeDestinationFilePath.DataPropertyName = "DestinationFilePath";
			this.colFilesToSupersedeDestinationFilePath.HeaderText = "Destination file name";
			this.colFilesToSupersedeDestinationFilePath.Name = "colFilesToSupersedeDestinationFilePath";
			this.colFilesToSupersedeDestinationFilePath.ReadOnly = true;
			this.colFilesToSupersedeDestinationFilePath.Width = 420;
			// 
			// bindFilesToMove
			// 
			this.bindFilesToMove.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.DocumentFileToMove);
			// 
			// pnlProgressBarFilesToSuperseded
			// 
			this.pnlProgressBarFilesToSuperseded.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlProgressBarFilesToSuperseded.Location = new System.Drawing.Point(0, 284);
			this.pnlProgressBarFilesToSuperseded.Name = "pnlProgressBarFilesToSuperseded";
			this.pnlProgressBarFilesToSuperseded.Size = new System.Drawing.Size(940, 6);
			this.pnlProgressBarFilesToSuperseded.TabIndex = 2;
			this.pnlProgressBarFilesToSuperseded.Visible = false;
			// 
			// pnlLblFilesToMove
			// 
			this.pnlLblFilesToMove.Controls.Add(this.lblDocumentFilesToSupersede);
			this.pnlLblFilesToMove.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlLblFilesToMove.Location = new System.Drawing.Point(0, 0);
			this.pnlLblFilesToMove.Name = "pnlLblFilesToMove";
			this.pnlLblFilesToMove.Size = new System.Drawing.Size(940, 24);
			this.pnlLblFilesToMove.TabIndex = 0;
			// 
			// lblDocumentFilesToSupersede
			// 
			this.lblDocumentFilesToSupersede.AutoSize = true;
			this.lblDocumentFilesToSupersede.Location = new System.Drawing.Point(-4, 0);
			this.lblDocumentFilesToSupersede.MaximumSize = new System.Drawing.Size(524, 0);
			this.lblDocumentFilesToSupersede.Name = "lblDocumentFilesToSupersede";
			this.lblDocumentFilesToSupersede.Size = new System.Drawing.Size(207, 21);
			this.lblDocumentFilesToSupersede.TabIndex = 0;
			this.lblDocumentFilesToSupersede.Text = "Document files to supersede";
			// 
			// progressBarFilesToSupersede
			// 
			this.progressBarFilesToSupersede.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBarFilesToSupersede.Location = new System.Drawing.Point(0, 290);
			this.progressBarFilesToSupersede.Name = "progressBarFilesToSupersede";
			this.progressBarFilesToSupersede.Size = new System.Drawing.Size(940, 23);
			this.progressBarFilesToSupersede.TabIndex = 3;
			this.progressBarFilesToSupersede.Visible = false;
			// 
			// gridFilesToCopy
			// 
			this.gridFilesToCopy.AutoGenerateColumns = false;
			this.gridFilesToCopy.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFilesToCopyIsCompleted,
            this.colFilesToCopyNumber,
            this.colFilesToCopyRevisionCode,
            this.colFilesToCopySourceFilePath,
            this.colFilesToCopyDestinationFilePath});
			this.gridFilesToCopy.DataSource = this.bindFilesToCopy;
			this.gridFilesToCopy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridFilesToCopy.DoNotLoadSettings = true;
			this.gridFilesToCopy.Location = new System.Drawing.Point(0, 24);
			this.gridFilesToCopy.Name = "gridFilesToCopy";
			this.gridFilesToCopy.Size = new System.Drawing.Size(940, 261);
			this.gridFilesToCopy.TabIndex = 1;
			this.gridFilesToCopy.CellFormatting += this.OnGridFilesToCopyCellFormatting;
			// 
			// colFilesToCopyIsCompleted
			// 
			this.colFilesToCopyIsCompleted.DataPropertyName = "IsCompleted";
			this.colFilesToCopyIsCompleted.HeaderText = "";
			this.colFilesToCopyIsCompleted.MinimumWidth = 40;
			this.colFilesToCopyIsCompleted.Name = "colFilesToCopyIsCompleted";
			this.colFilesToCopyIsCompleted.ReadOnly = true;
			this.colFilesToCopyIsCompleted.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colFilesToCopyIsCompleted.Width = 40;
			// 
			// colFilesToCopyNumber
			// 
			this.colFilesToCopyNumber.DataPropertyName = "Number";
			this.colFilesToCopyNumber.HeaderText = "Number";
			this.colFilesToCopyNumber.Name = "colFilesToCopyNumber";
			this.colFilesToCopyNumber.ReadOnly = true;
			this.colFilesToCopyNumber.Width = 150;
			// 
			// colFilesToCopyRevisionCode
			// 
			this.colFilesToCopyRevisionCode.DataPropertyName = "RevisionCode";
			this.colFilesToCopyRevisionCode.HeaderText = "Rev";
			this.colFilesToCopyRevisionCode.Name = "colFilesToCopyRevisionCode";
			this.colFilesToCopyRevisionCode.ReadOnly = true;
			this.colFilesToCopyRevisionCode.ToolTipText = "Revision code";
			this.colFilesToCopyRevisionCode.Width = 70;
			// 
			// colFilesToCopySourceFilePath
			// 
			this.colFilesToCopySourceFilePath.DataPropertyName = "SourceFilePath";
			this.colFilesToCopySourceFilePath.HeaderText = "File to copy";
			this.colFilesToCopySourceFilePath.Name = "colFilesToCopySourceFilePath";
			this.colFilesToCopySourceFilePath.ReadOnly = true;
			this.colFilesToCopySourceFilePath.Width = 310;
			// 
			// colFilesToCopyDestinationFilePath
			// 
			this.colFilesToCopyDestinationFilePath.DataPropertyName = "DestinationFilePath";
			this.colFilesToCopyDestinationFilePath.HeaderText = "Destination file name";
			this.colFilesToCopyDestinationFilePath.Name = "colFilesToCopyDestinationFilePath";
			this.colFilesToCopyDestinationFilePath.ReadOnly = true;
			this.colFilesToCopyDestinationFilePath.Width = 310;
			// 
			// bindFilesToCopy
			// 
			this.bindFilesToCopy.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.DocumentFileToCopy);
			// 
			// pnlProgressBarFilesToCopy
			// 
			this.pnlProgressBarFilesToCopy.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlProgressBarFilesToCopy.Location = new System.Drawing.Point(0, 285);
			this.pnlProgressBarFilesToCopy.Name = "pnlProgressBarFilesToCopy";
			this.pnlProgressBarFilesToCopy.Size = new System.Drawing.Size(940, 6);
			this.pnlProgressBarFilesToCopy.TabIndex = 2;
			this.pnlProgressBarFilesToCopy.Visible = false;
			// 
			// pnlLblDocumentFilesToCopy
			// 
			this.pnlLblDocumentFilesToCopy.Controls.Add(this.lblDocumentFilesToCopy);
			this.pnlLblDocumentFilesToCopy.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlLblDocumentFilesToCopy.Location = new System.Drawing.Point(0, 0);
			this.pnlLblDocumentFilesToCopy.Name = "pnlLblDocumentFilesToCopy";
			this.pnlLblDocumentFilesToCopy.Size = new System.Drawing.Size(940, 24);
			this.pnlLblDocumentFilesToCopy.TabIndex = 0;
			// 
			// lblDocumentFilesToCopy
			// 
			this.lblDocumentFilesToCopy.AutoSize = true;
			this.lblDocumentFilesToCopy.Location = new System.Drawing.Point(-4, 0);
			this.lblDocumentFilesToCopy.MaximumSize = new System.Drawing.Size(524, 0);
			this.lblDocumentFilesToCopy.Name = "lblDocumentFilesToCopy";
			this.lblDocumentFilesToCopy.Size = new System.Drawing.Size(169, 21);
			this.lblDocumentFilesToCopy.TabIndex = 0;
			this.lblDocumentFilesToCopy.Text = "Document files to copy";
			// 
			// progressBarFilesToCopy
			// 
			this.progressBarFilesToCopy.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBarFilesToCopy.Location = new System.Drawing.Point(0, 291);
			this.progressBarFilesToCopy.Name = "progressBarFilesToCopy";
			this.progressBarFilesToCopy.Size = new System.Drawing.Size(940, 23);
			this.progressBarFilesToCopy.TabIndex = 3;
			this.progressBarFilesToCopy.Visible = false;
			// 
			// pnlOKCancelApply
			// 
			this.pnlOKCancelApply.Controls.Add(this.btnOK);
			this.pnlOKCancelApply.Controls.Add(lblSpacerOK);
			this.pnlOKCancelApply.Controls.Add(this.btnCancel);
			this.pnlOKCancelApply.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlOKCancelApply.Location = new System.Drawing.Point(0, 640);
			this.pnlOKCancelApply.Name = "pnlOKCancelApply";
			this.pnlOKCancelApply.Padding = new System.Windows.Forms.Padding(0, 6, 12, 12);
			this.pnlOKCancelApply.Size = new System.Drawing.Size(964, 41);
			this.pnlOKCancelApply.TabIndex = 100;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(796, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += this.OK;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(877, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += this.Cancel;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.split);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 9, 12, 0);
			this.pnlMain.Size = new System.Drawing.Size(964, 640);
			this.pnlMain.TabIndex = 0;
			// 
			// FormDocumentFilesCopyProgress
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(964, 681);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.pnlOKCancelApply);
			this.Name = "FormDocumentFilesCopyProgress";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Copy Document Files";
			this.split.Panel1.ResumeLayout(false);
			this.split.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
			this.split.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridFilesToMove)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindFilesToMove)).EndInit();
			this.pnlLblFilesToMove.ResumeLayout(false);
			this.pnlLblFilesToMove.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFilesToCopy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindFilesToCopy)).EndInit();
			this.pnlLblDocumentFilesToCopy.ResumeLayout(false);
			this.pnlLblDocumentFilesToCopy.PerformLayout();
			this.pnlOKCancelApply.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
