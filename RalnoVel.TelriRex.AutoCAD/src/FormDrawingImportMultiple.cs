/*
 * A dialog that collects the DWG files, target folder, issue date format and identity-data option
 * for importing drawings into a project's job. Callers read the choices back through the public
 * properties. Editing the folder or date-format box, or switching radio buttons, runs a validator.
 * The validator records or clears that box's error on the provider and then recomputes OK from
 * both errors together. Add and Remove serve both the buttons and the list's context menu, and the
 * full path is each item's key, so a file is never listed twice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Csla.Rules;

using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.AutoCAD
{
	/// <summary>
	/// Import multiple drawings into TelriRex.
	/// </summary>
	public class FormDrawingImportMultiple : FormBaseDialog
	{
	
// ---------- INSTANCE FIELDS ----------

		Project m_project;
		/// <summary>
		/// Set only by the public constructor. The job is read there alone, to pick the starting
		/// folder, while Add reads the project's job drive.
		/// </summary>
		Job m_job;
		/// <summary>
		/// Holds each box's current error text. This is the shared state that SetOKEnabled reads
		/// back after either validator runs.
		/// </summary>
		private ErrorWarningInformationProvider ewiProvider;
		private OpenFileDialog dlgOpen;
		private BtnLightweight btnAdd;
		private BtnLightweight btnRemove;
		private ListView listView;
		private ColumnHeader colFileName;
		private ContextMenuStrip menuList;
		private System.Windows.Forms.ToolStripMenuItem menuAdd;
		private System.Windows.Forms.ToolStripMenuItem menuRemove;
		private TxtTextBox txtFolder;
		private BtnLightweight btnBrowse;
		private FolderBrowserDialog dlgBrowseFolder;
		private TxtTextBox txtIssueDateFormat;
		private ToolTip toolTip;
		private LblLabel lblPreview;
		private LblLabel lblCustomDate;
		private LblLabel lblFolder;
		private ChkCheckBox chkDeleteIdentityData;
		private CtlRadioButton ctlUseExistingFileLocations;
		private LblLabel lblLabel1;
		private CtlRadioButton ctlImportToFolder;
		private LblHeadingMed lblHeadingMed1;
		private System.ComponentModel.IContainer components = null;

	// ========== INITIALISATION ==========

		/// <summary>Protected default constructor (to allow inheritance).</summary>
		protected FormDrawingImportMultiple()
			{
			InitializeComponent();

			// The designer leaves the list unanchored, so it is set here to let the list grow and
			// shrink with the resizable dialog.
			listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			}

		/// <summary>Construct for specific project and job instances.</summary>
		public FormDrawingImportMultiple(Project project, Job job)
			: this()
			{
			m_project = project;
			m_job = job;

			// Setting the text raises TextChanged, so the folder is validated and the OK state set
			// before the dialog is shown.
			txtFolder.Text = project.MapJobDrive ? project.JobDrive : job.FolderPath;
			}

	// ========== OVERRIDES ==========

		public override string HelpKeyword { get { return "import-drawing"; } }

	// ========== PROPERTIES ==========

		/// <summary>Selected file names.</summary>
		public ListView.ListViewItemCollection FileNames
			{
			get
				{
				// Sorting changes the order shown in the dialog as well, so callers always receive
				// the paths in sorted order.
				listView.Sort();

				// The returned collection is the control's own, not a copy. Each item's Name and
				// Text are both the full path stored by Add.
				return listView.Items;
				}
			}

		/// <summary>If true, drawings should be recorded at their current file locations.</summary>
		public bool UseExistingFileLocations { get { return ctlUseExistingFileLocations.Checked; } }

		/// <summary>If true, drawings should be imported to the folder specified in <see cref="Folder"/>.</summary>
		public bool ImportToFolder { get { return ctlImportToFolder.Checked; } }

		/// <summary>Folder to save the DWGs, if <see cref="ImportToFolder"/> is true.</summary>
		public string Folder { get { return txtFolder.Text; } }

		/// <summary>Issue date format, or empty for none.</summary>
		public string IssueDateFormat { get { return txtIssueDateFormat.Text.Trim(); } }

		/// <summary>Should identity data in drawings be automatically deleted before import?</summary>
		/// <remarks>If not true, drawings with existing identity data will not be imported.</remarks>
		public bool AutoDeleteIdentityData { get { return chkDeleteIdentityData.Checked; } }

	// ========== METHODS ==========

		void ValidateFolder()
			{
			string folder = txtFolder.Text;
			// A null error passed to SetError clears any error left from an earlier run.
			string error = null;

			if (ctlImportToFolder.Checked)
				{
				// A folder is only required when importing to a folder. When existing file
				// locations are used, the error is cleared and the text is ignored.
				if (folder == string.Empty)
					error = RuleContextExtensions.FormatRequiredRule(StringsBiz.Folder);
				else
					try
						{
						if (!Directory.Exists(folder))
							error = string.Format(StringsVal.PathDoesNotExist, StringsBiz.Folder);
						}
					catch (Exception ex)
						{
						// A path Directory.Exists cannot check is shown as the error text instead
						// of being treated as missing.
						error = ex.ToString();
						}
				}

			// Reached on every path. Switching to existing file locations therefore removes a
			// stale folder error rather than leaving OK disabled.
			ewiProvider.SetError(txtFolder, error);

			SetOKEnabled();
			}

		void ValidateDateFormat()
			{
			// The untrimmed text is checked, while IssueDateFormat trims it. For example, three
			// spaces pass here with a blank preview, yet the property returns empty.
			string s = txtIssueDateFormat.Text;
			string error = null;

			if (s.Length == 0)
				lblPreview.Text = string.Empty;
			else
				try
					{
					// DateTime.ToString throws on an invalid pattern, so trying it on the current
					// time both checks the format and builds the preview. For example, "yy.MM"
					// gives a two-digit year, a dot and a two-digit month.
					lblPreview.Text = "Preview: " + DateTime.Now.ToString(s);
					}
				catch
					{
					// The same message goes to the preview label and becomes the box's error,
					// which disables OK.
					lblPreview.Text = error = "Date format is not valid";
					}

			ewiProvider.SetError(txtIssueDateFormat, error);

			SetOKEnabled();
			}

	// ========== PRIVATE METHODS ==========

		void SetOKEnabled()
			{
			// OK stays enabled only while neither box has an error. This relies on GetError
			// returning an empty string when no error is set.
			OKEnabled =
				ewiProvider.GetError(txtFolder) == string.Empty &&
				ewiProvider.GetError(txtIssueDateFormat) == string.Empty;
			}

	// ========== EVENT HANDLERS ==========

		void OnUseExistingFileLocationsCheckedChanged(object sender, EventArgs e)
			{
			// The folder box is read-only, so disabling Browse is enough to keep the folder from
			// changing.
			btnBrowse.Enabled = !ctlUseExistingFileLocations.Checked;

			// Whether a folder is required depends on which option is selected, so the folder is
			// checked again. Only this button is hooked, and its CheckedChanged fires both when it
			// is selected and when the other option takes over.
			ValidateFolder();
			}

		void Add(object sender, EventArgs e)
			{
			// The job drive is only used on the first open, so later opens keep the last
			// directory.
			if (dlgOpen.InitialDirectory == string.Empty)
				dlgOpen.InitialDirectory = m_project.JobDrive;

			// ContainsKey compares without regard to case. So picking C:\A.dwg after c:\a.dwg, in
			// the same or a later open, adds nothing. An image index of -1 shows no icon.
			if (dlgOpen.ShowDialog() == DialogResult.OK)
				foreach (string path in dlgOpen.FileNames)
					if (!listView.Items.ContainsKey(path))
						listView.Items.Add(path, path, -1);
			}

		void Remove(object sender, EventArgs e)
			{
			// Go backwards, because each removal shrinks SelectedItems.
			for (int i = listView.SelectedItems.Count - 1; i >= 0; i--)
			    {
                var item = listView.SelectedItems[i];
                item.Remove();
            }
			}

		/// <summary>
		/// These overloads only adapt the event signature, so the TextChanged wiring in
		/// InitializeComponent reaches the parameterless validators.
		/// </summary>
		void ValidateFolder(object sender, EventArgs e)
			{
			ValidateFolder();
			}

		void ValidateDateFormat(object sender, EventArgs e)
			{
			ValidateDateFormat();
			}

		void BrowseFolder(object sender, EventArgs e)
			{
			// The folder dialog opens at the folder currently shown.
			dlgBrowseFolder.SelectedPath = txtFolder.Text;

			// Cancelling leaves the current folder unchanged.
			if (dlgBrowseFolder.ShowDialog() != DialogResult.OK)
				return;

			// Setting Text raises TextChanged, so the chosen folder is checked and OK updated
			// straight away.
			txtFolder.Text = dlgBrowseFolder.SelectedPath;
			}

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
			{
			if (disposing && components != null)
				{
					components.Dispose();
				}
			base.Dispose(disposing);
			}
		/// <summary>
		/// The import-to-folder option starts checked, so a folder is required by default. The
		/// date-format box starts empty and is not validated until it is edited.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDrawingImportMultiple));
			this.ewiProvider = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
			this.txtFolder = new System.Windows.Forms.TxtTextBox();
			this.lblFolder = new System.Windows.Forms.LblLabel();
			this.lblCustomDate = new System.Windows.Forms.LblLabel();
			this.lblPreview = new System.Windows.Forms.LblLabel();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.btnAdd = new System.Windows.Forms.BtnLightweight();
			this.btnRemove = new System.Windows.Forms.BtnLightweight();
			this.listView = new System.Windows.Forms.ListView();
			this.colFileName = new System.Windows.Forms.ColumnHeader();
			this.menuList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.btnBrowse = new System.Windows.Forms.BtnLightweight();
			this.dlgBrowseFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.txtIssueDateFormat = new System.Windows.Forms.TxtTextBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.chkDeleteIdentityData = new System.Windows.Forms.ChkCheckBox();
			this.lblLabel1 = new System.Windows.Forms.LblLabel();
			this.ctlUseExistingFileLocations = new System.Windows.Forms.CtlRadioButton();
			this.ctlImportToFolder = new System.Windows.Forms.CtlRadioButton();
			this.lblHeadingMed1 = new System.Windows.Forms.LblHeadingMed();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.menuList.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.AutoSize = true;
			this.pnlMain.Controls.Add(this.ctlImportToFolder);
			this.pnlMain.Controls.Add(this.ctlUseExistingFileLocations);
			this.pnlMain.Controls.Add(this.lblLabel1);
			this.pnlMain.Controls.Add(this.chkDeleteIdentityData);
			this.pnlMain.Controls.Add(this.txtIssueDateFormat);
			this.pnlMain.Controls.Add(this.txtFolder);
			this.pnlMain.Controls.Add(this.btnBrowse);
			this.pnlMain.Controls.Add(this.lblPreview);
			this.pnlMain.Controls.Add(this.lblCustomDate);
			this.pnlMain.Controls.Add(this.lblFolder);
			this.pnlMain.Controls.Add(this.btnAdd);
			this.pnlMain.Controls.Add(this.listView);
			this.pnlMain.Controls.Add(this.btnRemove);
			this.pnlMain.Controls.Add(this.lblHeadingMed1);
			this.pnlMain.Size = new System.Drawing.Size(692, 481);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 481);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(692, 35);
			// 
			// ewiProvider
			// 
			this.ewiProvider.ContainerControl = this;
			// 
			// txtFolder
			// 
			this.txtFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFolder.Editable = false;
			this.ewiProvider.SetIconPadding(this.txtFolder, -16);
			this.txtFolder.Location = new System.Drawing.Point(150, 80);
			this.txtFolder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtFolder.Multiline = true;
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.ReadOnly = true;
			this.txtFolder.Size = new System.Drawing.Size(507, 39);
			this.txtFolder.TabIndex = 4;
			this.txtFolder.TabStop = false;
			this.txtFolder.TextChanged += new System.EventHandler(this.ValidateFolder);
			// 
			// lblFolder
			// 
			this.lblFolder.AutoSize = true;
			this.lblFolder.Location = new System.Drawing.Point(27, 83);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(94, 15);
			this.lblFolder.TabIndex = 3;
			this.lblFolder.Text = "Import to folder:";
			// 
			// lblCustomDate
			// 
			this.lblCustomDate.AutoSize = true;
			this.lblCustomDate.Location = new System.Drawing.Point(9, 128);
			this.lblCustomDate.Name = "lblCustomDate";
			this.lblCustomDate.Size = new System.Drawing.Size(101, 15);
			this.lblCustomDate.TabIndex = 6;
			this.lblCustomDate.Text = "Issue date format:";
			this.toolTip.SetToolTip(this.lblCustomDate, resources.GetString("lblCustomDate.ToolTip"));
			// 
			// lblPreview
			// 
			this.lblPreview.AutoSize = true;
			this.lblPreview.Location = new System.Drawing.Point(266, 128);
			this.lblPreview.Name = "lblPreview";
			this.lblPreview.Size = new System.Drawing.Size(51, 15);
			this.lblPreview.TabIndex = 8;
			this.lblPreview.Text = "Preview:";
			// 
			// dlgOpen
			// 
			this.dlgOpen.DefaultExt = "dwg";
			this.dlgOpen.Filter = "Drawings (*.dwg)|*.dwg";
			this.dlgOpen.Multiselect = true;
			// 
			// btnAdd
			// 
			this.btnAdd.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Plus16;
			this.btnAdd.IsLightweight = true;
			this.btnAdd.Location = new System.Drawing.Point(12, 185);
			this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(23, 23);
			this.btnAdd.TabIndex = 10;
			this.toolTip.SetToolTip(this.btnAdd, "Add files");
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.Add);
			// 
			// btnRemove
			// 
			this.btnRemove.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Delete16;
			this.btnRemove.IsLightweight = true;
			this.btnRemove.Location = new System.Drawing.Point(35, 185);
			this.btnRemove.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(23, 23);
			this.btnRemove.TabIndex = 11;
			this.toolTip.SetToolTip(this.btnRemove, "Remove files");
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.Remove);
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFileName});
			this.listView.ContextMenuStrip = this.menuList;
			this.listView.Location = new System.Drawing.Point(12, 211);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(668, 264);
			this.listView.TabIndex = 13;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// colFileName
			// 
			this.colFileName.Text = "File name";
			this.colFileName.Width = 600;
			// 
			// menuList
			// 
			this.menuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAdd,
            this.menuRemove});
			this.menuList.Name = "menuGrid";
			this.menuList.Size = new System.Drawing.Size(142, 48);
			// 
			// menuAdd
			// 
			this.menuAdd.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Plus16;
			this.menuAdd.Name = "menuAdd";
			this.menuAdd.Size = new System.Drawing.Size(141, 22);
			this.menuAdd.Text = "&Add files";
			this.menuAdd.Click += new System.EventHandler(this.Add);
			// 
			// menuRemove
			// 
			this.menuRemove.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Delete16;
			this.menuRemove.Name = "menuRemove";
			this.menuRemove.Size = new System.Drawing.Size(141, 22);
			this.menuRemove.Text = "&Remove files";
			this.menuRemove.Click += new System.EventHandler(this.Remove);
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowse.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Browse16;
			this.btnBrowse.IsLightweight = true;
			this.btnBrowse.Location = new System.Drawing.Point(657, 80);
			this.btnBrowse.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(23, 23);
			this.btnBrowse.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnBrowse, "Browse");
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.BrowseFolder);
			// 
			// txtIssueDateFormat
			// 
			this.txtIssueDateFormat.Editable = true;
			this.txtIssueDateFormat.Location = new System.Drawing.Point(150, 125);
			this.txtIssueDateFormat.Name = "txtIssueDateFormat";
			this.txtIssueDateFormat.Size = new System.Drawing.Size(100, 23);
			this.txtIssueDateFormat.TabIndex = 7;
			this.toolTip.SetToolTip(this.txtIssueDateFormat, resources.GetString("txtIssueDateFormat.ToolTip"));
			this.txtIssueDateFormat.TextChanged += new System.EventHandler(this.ValidateDateFormat);
			// 
			// chkDeleteIdentityData
			// 
			this.chkDeleteIdentityData.AutoSize = true;
			this.chkDeleteIdentityData.Location = new System.Drawing.Point(12, 154);
			this.chkDeleteIdentityData.Name = "chkDeleteIdentityData";
			this.chkDeleteIdentityData.Size = new System.Drawing.Size(171, 19);
			this.chkDeleteIdentityData.TabIndex = 9;
			this.chkDeleteIdentityData.Text = "Delete existing identity data";
			this.toolTip.SetToolTip(this.chkDeleteIdentityData, "By default, drawings which contain TelriRex\r\nidentity data will not be importe" +
        "d.\r\n\r\nUse this option to automatically delete the existing\r\ndata and import the d" +
        "rawings as new records.");
			this.chkDeleteIdentityData.UseVisualStyleBackColor = true;
			// 
			// lblLabel1
			// 
			this.lblLabel1.AutoSize = true;
			this.lblLabel1.Location = new System.Drawing.Point(9, 9);
			this.lblLabel1.Name = "lblLabel1";
			this.lblLabel1.Size = new System.Drawing.Size(184, 15);
			this.lblLabel1.TabIndex = 0;
			this.lblLabel1.Text = "Folder and drawing name format:";
			this.toolTip.SetToolTip(this.lblLabel1, resources.GetString("lblLabel1.ToolTip"));
			// 
			// ctlUseExistingFileLocations
			// 
			this.ctlUseExistingFileLocations.AutoSize = true;
			this.ctlUseExistingFileLocations.Location = new System.Drawing.Point(12, 30);
			this.ctlUseExistingFileLocations.Name = "ctlUseExistingFileLocations";
			this.ctlUseExistingFileLocations.Size = new System.Drawing.Size(345, 19);
			this.ctlUseExistingFileLocations.TabIndex = 1;
			this.ctlUseExistingFileLocations.Text = "Set folder and drawing name format from DWG file locations";
			this.ctlUseExistingFileLocations.UseVisualStyleBackColor = true;
			this.ctlUseExistingFileLocations.CheckedChanged += new System.EventHandler(this.OnUseExistingFileLocationsCheckedChanged);
			// 
			// ctlImportToFolder
			// 
			this.ctlImportToFolder.AutoSize = true;
			this.ctlImportToFolder.Checked = true;
			this.ctlImportToFolder.Location = new System.Drawing.Point(12, 55);
			this.ctlImportToFolder.Name = "ctlImportToFolder";
			this.ctlImportToFolder.Size = new System.Drawing.Size(478, 19);
			this.ctlImportToFolder.TabIndex = 2;
			this.ctlImportToFolder.TabStop = true;
			this.ctlImportToFolder.Text = "Save DWGs to the following folder, and use the project\'s default drawing name fo" +
    "rmat";
			this.ctlImportToFolder.UseVisualStyleBackColor = true;
			// 
			// lblHeadingMed1
			// 
			this.lblHeadingMed1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblHeadingMed1.AutoSize = true;
			this.lblHeadingMed1.Location = new System.Drawing.Point(536, 187);
			this.lblHeadingMed1.Name = "lblHeadingMed1";
			this.lblHeadingMed1.Size = new System.Drawing.Size(148, 21);
			this.lblHeadingMed1.TabIndex = 12;
			this.lblHeadingMed1.Text = "DWG files to import";
			// 
			// FormDrawingImportMultiple
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.ClientSize = new System.Drawing.Size(692, 516);
			this.MinimumSize = new System.Drawing.Size(500, 350);
			this.Name = "FormDrawingImportMultiple";
			this.Text = "Import Multiple Drawings";
			this.Controls.SetChildIndex(this.pnlBottomBaseDialog, 0);
			this.Controls.SetChildIndex(this.pnlMain, 0);
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.menuList.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
