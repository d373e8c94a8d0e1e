/*
 * Shows a dialog of personal-setting categories as check boxes, all checked when it opens, plus a
 * select-all box kept in step with them through SelectAllHelper and a re-entry flag. When OK is
 * accepted, OKAsync goes through each checked category, resets its in-memory settings, deletes the
 * matching .config files in the app data folder and, where a main form exists, tells it to drop or
 * reload its state, then hands over to the base dialog.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.Business;
using System.IO;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// A dialog to allow resetting of all Personal Settings (previously known as
	/// User Settings).
	/// </summary>
	public class FormSettingsReset : FormBaseDialog
	{
		//##########################//
		// *** PRIVATE MEMBERS *** //
		//##########################//
		#region Private Members
		private LblHeadingMed lblUserInterface;
		private ChkCheckBox chkAllFields;
		private ChkCheckBox chkDockPanel;
		private ChkCheckBox chkCheckBox;
		private ChkCheckBox chkPreviewHandler;
		private ChkCheckBox chkDetailsPane;
		private ChkCheckBox chkForm;
		private ChkCheckBox chkSplitContainer;
		private ChkCheckBox chkGrid;
		/// <summary>
		/// Raised while OnCheckBoxCheckedChanged writes chkAllFields.CheckState, so the select-all
		/// handler can tell that update apart from a user click; it is passed by ref so
		/// SelectAllHelper can read and set it.
		/// </summary>
		private bool m_allFieldsChanging = false;
		private LblHeadingMed lblRecent;
		private ChkCheckBox chkRecentProjects;
		private ChkCheckBox chkRecentDocumentCollections;
		private ChkCheckBox chkRecentEmailBoxes;
		private System.ComponentModel.IContainer components = null;
		#endregion
		//#######################//
		// *** CONSTRUCTOR *** //
		//#######################//
		#region Constructor
		/// <summary>
		/// Initialises a new <see cref="FormSettingsReset"/> with default
		/// settings.
		/// </summary>
		public FormSettingsReset()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}
		#endregion

		//##############################//
		// *** EVENT HANDLER(S) *** //
		//##############################//
		#region Event Handling
		private void OnSelectAllCheckedChanged(object sender, EventArgs e)
		{
			// Hands the flag, the select-all box and the category boxes to the helper, which
			// applies the select-all state to the categories.
			SelectAllHelper.OnSelectAllCheckStateChanged(ref m_allFieldsChanging, 
				chkAllFields, CheckBoxes);
		}

		private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			// Update Select All checkstate
			m_allFieldsChanging = true;
			chkAllFields.CheckState = SelectAllHelper.GetSelectAllCheckState(CheckBoxes);
			m_allFieldsChanging = false;
		}
		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion


		//#########################//
		// *** PROTECTED (BaseDialog) *** //
		//#########################//
		#region Protected (BaseDialog)
		private CheckBox[] CheckBoxes
		{
			get
			{
				// A new array is built on every access and holds the ten category boxes but not
				// chkAllFields, so the select-all state is worked out only from the categories.
				return new ChkCheckBox[]
				{
					chkCheckBox,
					chkDetailsPane,
					chkDockPanel,
					chkGrid,
					chkPreviewHandler,
					chkSplitContainer,
					chkForm,
                    chkRecentDocumentCollections,
                    chkRecentEmailBoxes,
                    chkRecentProjects
				};
			}
		}

		/// <summary>
		/// Each category is handled on its own, and DeleteFile swallows its errors, so one failed
		/// delete does not stop later categories or the base OK step.
		/// </summary>
		protected override Task OKAsync()
		{
			if (chkCheckBox.Checked)
			{
				SettingsCheckBox.ResetAllDataSets();
				// The main app's file is deleted, then each add-in's, for example "ExcelAddIn." +
				// nameof(CheckBox) gives "ExcelAddIn.CheckBox".
				DeleteFile(nameof(CheckBox));
				DeleteFile("AutoCAD." + nameof(CheckBox));
				DeleteFile("ExcelAddIn." + nameof(CheckBox));
				DeleteFile("OutlookAddIn." + nameof(CheckBox));
				DeleteFile("PowerPointAddIn." + nameof(CheckBox));
				DeleteFile("WordAddIn." + nameof(CheckBox));
			}

			if (chkDetailsPane.Checked)
			{
				SettingsDetailsPane.ResetAllDataSets();
				DeleteFile("DetailsPane");
				DeleteFile("AutoCAD.DetailsPane");
			}

			if (chkDockPanel.Checked)
			{
				// No file is deleted here; the dock panel file is left to the main form, and
				// nothing happens when no main form instance exists.
				FormMain form = FormMain.InstanceExists ? FormMain.Instance : null;
				if (form != null)
                    form.DeleteDockPanelFile();
			}

			if (chkGrid.Checked)
			{
				// Only the current grid manager is reset, and only when it is a SettingsGrid;
				// otherwise the cast gives null. The main app file here carries a "WindowsUI."
				// prefix, unlike the other categories.
				SettingsGrid m = Grid.Manager as SettingsGrid;
				if (m != null)
					m.ResetDataSet();
				DeleteFile("WindowsUI." + nameof(Grid));
				DeleteFile("AutoCAD." + nameof(Grid));
				DeleteFile("ExcelAddIn." + nameof(Grid));
				DeleteFile("OutlookAddIn." + nameof(Grid));
				DeleteFile("PowerPointAddIn." + nameof(Grid));
				DeleteFile("WordAddIn." + nameof(Grid));
			}

			if (chkPreviewHandler.Checked)
			{
				SettingsPreviewHandler.ResetAllDataSets();
				DeleteFile("PreviewHandler");
				DeleteFile("AutoCAD.PreviewHandler");
				DeleteFile("ExcelAddIn.PreviewHandler");
				DeleteFile("OutlookAddIn.PreviewHandler");
				DeleteFile("PowerPointAddIn.PreviewHandler");
				DeleteFile("WordAddIn.PreviewHandler");
			}

			if (chkSplitContainer.Checked)
			{
				SettingsSplitContainer.ResetAllDataSets();
				DeleteFile(nameof(SplitContainer));
				DeleteFile("AutoCAD." + nameof(SplitContainer));
				DeleteFile("ExcelAddIn." + nameof(SplitContainer));
				DeleteFile("OutlookAddIn." + nameof(SplitContainer));
				DeleteFile("PowerPointAddIn." + nameof(SplitContainer));
				DeleteFile("WordAddIn." + nameof(SplitContainer));
			}

			if (chkForm.Checked)
			{
				SettingsForm.ResetAllDataSets();
				DeleteFile(nameof(Form));
				DeleteFile("AutoCAD." + nameof(Form));
				DeleteFile("ExcelAddIn." + nameof(Form));
				DeleteFile("OutlookAddIn." + nameof(Form));
				DeleteFile("PowerPointAddIn." + nameof(Form));
				DeleteFile("WordAddIn." + nameof(Form));
			}
            if (chkRecentDocumentCollections.Checked)
            {
                // The cached instance is dropped and its file deleted before the main form
                // reloads, so the reload cannot pick up the old list.
                SettingsRecentDocumentCollection.InvalidateInstance();
                DeleteFile("RecentDocumentCollection");

                FormMain form = FormMain.InstanceExists ? FormMain.Instance : null;
                if (form != null)
                    form.ReloadRecentDocumentCollections();
            }
            if (chkRecentEmailBoxes.Checked)
            {
                SettingsRecentEmailBox.InvalidateInstance();
                DeleteFile("RecentEmailBox");

                FormMain form = FormMain.InstanceExists ? FormMain.Instance : null;
                if (form != null)
                    form.ReloadRecentEmailBoxes();
            }
            if (chkRecentProjects.Checked)
            {
                SettingsRecentProject.InvalidateInstance();
                DeleteFile("RecentProject");

                FormMain form = FormMain.InstanceExists ? FormMain.Instance : null;
                if (form != null)
                    form.ReloadRecentProjects();
            }
			return base.OKAsync();
		}

        // Deletes the relevant file, the <paramref name="name"/>
        // is the unique name of the settings. These are listed
        // above in the OK Button function.
        private void DeleteFile(string name)
        {
            // The folder and file name both come from CompanyName and ProductName, with the
            // category name and a ".config" extension, for example the name "RecentProject".
            string appDataFolder = AppDataHelper.ToAppDataFolder(CompanyName, ProductName);
            string fileName = AppDataHelper.ToFileName(CompanyName, ProductName,
                name, ".config");
            string file = Path.Combine(appDataFolder, fileName);
            try
            {
                // A missing file is skipped; other errors, such as a locked file, are dumped
                // rather than thrown.
                if (File.Exists(file))
                    File.Delete(file);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }
		#endregion

		/// <summary>
		/// The category boxes sit 25 pixels apart: the interface group from y = 79 to 229 (tab 2 to
		/// 8), and the recent group at 296, 321 and 346 (tab 10 to 12).
		/// </summary>
		private void InitializeComponent()
		{
			lblUserInterface = new LblHeadingMed();
			chkAllFields = new ChkCheckBox();
			chkDockPanel = new ChkCheckBox();
			chkCheckBox = new ChkCheckBox();
			chkPreviewHandler = new ChkCheckBox();
			chkDetailsPane = new ChkCheckBox();
			chkForm = new ChkCheckBox();
			chkSplitContainer = new ChkCheckBox();
			chkGrid = new ChkCheckBox();
			lblRecent = new LblHeadingMed();
			chkRecentProjects = new ChkCheckBox();
			chkRecentDocumentCollections = new ChkCheckBox();
			chkRecentEmailBoxes = new ChkCheckBox();
			pnlMain.SuspendLayout();
			SuspendLayout();

			// pnlMain
			pnlMain.Controls.Add(lblRecent);
			pnlMain.Controls.Add(chkRecentProjects);
			pnlMain.Controls.Add(chkRecentDocumentCollections);
			pnlMain.Controls.Add(chkRecentEmailBoxes);
			pnlMain.Controls.Add(lblUserInterface);
			pnlMain.Controls.Add(chkAllFields);
			pnlMain.Controls.Add(chkDockPanel);
			pnlMain.Controls.Add(chkCheckBox);
			pnlMain.Controls.Add(chkPreviewHandler);
			pnlMain.Controls.Add(chkDetailsPane);
			pnlMain.Controls.Add(chkForm);
			pnlMain.Controls.Add(chkSplitContainer);
			pnlMain.Controls.Add(chkGrid);
			pnlMain.Size = new System.Drawing.Size(464, 383);

			// pnlBottomBaseDialog
			pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 383);
			pnlBottomBaseDialog.Size = new System.Drawing.Size(464, 35);

			// lblUserInterface
			lblUserInterface.AutoSize = true;
			lblUserInterface.Location = new System.Drawing.Point(12, 52);
			lblUserInterface.Margin = new Padding(3, 18, 3, 3);
			lblUserInterface.MaximumSize = new System.Drawing.Size(454, 0);
			lblUserInterface.Name = "lblUserInterface";
			lblUserInterface.Size = new System.Drawing.Size(106, 21);
			lblUserInterface.TabIndex = 0;
			lblUserInterface.Text = @"User interface";

			// chkAllFields
			chkAllFields.AutoSize = true;
			chkAllFields.Checked = true;
			chkAllFields.CheckState = System.Windows.Forms.CheckState.Checked;
			chkAllFields.Location = new System.Drawing.Point(12, 12);
			chkAllFields.Name = "chkAllFields";
			chkAllFields.Size = new System.Drawing.Size(80, 19);
			chkAllFields.TabIndex = 1;
			chkAllFields.Text = @"(Select all)";
			chkAllFields.UseVisualStyleBackColor = true;
			chkAllFields.CheckedChanged += OnSelectAllCheckedChanged;
			// chkDockPanel
			chkDockPanel.AutoSize = true;
			chkDockPanel.Checked = true;
			chkDockPanel.CheckState = System.Windows.Forms.CheckState.Checked;
			chkDockPanel.Location = new System.Drawing.Point(16, 129);
			chkDockPanel.Name = "chkDockPanel";
			chkDockPanel.Size = new System.Drawing.Size(85, 19);
			chkDockPanel.TabIndex = 4;
			chkDockPanel.Text = @"Dock panel";
			chkDockPanel.UseVisualStyleBackColor = true;
			chkDockPanel.CheckedChanged += OnCheckBoxCheckedChanged;
			// chkCheckBox
			chkCheckBox.AutoSize = true;
			chkCheckBox.Checked = true;
			chkCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			chkCheckBox.Location = new System.Drawing.Point(16, 79);
			chkCheckBox.Name = "chkCheckBox";
			chkCheckBox.Size = new System.Drawing.Size(92, 19);
			chkCheckBox.TabIndex = 2;
			chkCheckBox.Text = @"Check boxes";
			chkCheckBox.UseVisualStyleBackColor = true;
			chkCheckBox.CheckedChanged += OnCheckBoxCheckedChanged;
			// chkPreviewHandler
			chkPreviewHandler.AutoSize = true;
			chkPreviewHandler.Checked = true;
			chkPreviewHandler.CheckState = System.Windows.Forms.CheckState.Checked;
			chkPreviewHandler.Location = new System.Drawing.Point(16, 179);
			chkPreviewHandler.Name = "chkPreviewHandler";
			chkPreviewHandler.Size = new System.Drawing.Size(115, 19);
			chkPreviewHandler.TabIndex = 6;
			chkPreviewHandler.Text = @"Preview handlers";
			chkPreviewHandler.UseVisualStyleBackColor = true;
			chkPreviewHandler.CheckedChanged += OnCheckBoxCheckedChanged;
			// chkDetailsPane
			chkDetailsPane.AutoSize = true;
			chkDetailsPane.Checked = true;
			chkDetailsPane.CheckState = System.Windows.Forms.CheckState.Checked;
			chkDetailsPane.Location = new System.Drawing.Point(16, 104);
			chkDetailsPane.Name = "chkDetailsPane";
			chkDetailsPane.Size = new System.Drawing.Size(95, 19);
			chkDetailsPane.TabIndex = 3;
			chkDetailsPane.Text = @"Details panes";
			chkDetailsPane.UseVisualStyleBackColor = true;
			chkDetailsPane.CheckedChanged += OnCheckBoxCheckedChanged;
			// chkForm
			chkForm.AutoSize = true;
			chkForm.Checked = true;
			chkForm.CheckState = System.Windows.Forms.CheckState.Checked;
			chkForm.Location = new System.Drawing.Point(16, 229);
			chkForm.Name = "chkForm";
			chkForm.Size = new System.Drawing.Size(75, 19);
			chkForm.TabIndex = 8;
			chkForm.Text = @"Windows";
			chkForm.UseVisualStyleBackColor = true;
			chkForm.CheckedChanged += OnCheckBoxCheckedChanged;
			// chkSplitContainer
			chkSplitContainer.AutoSize = true;
			chkSplitContainer.Checked = true;
			chkSplitContainer.CheckState = System.Windows.Forms.CheckState.Checked;
			chkSplitContainer.Location = new System.Drawing.Point(16, 204);
			chkSplitContainer.Name = "chkSplitContainer";
			chkSplitContainer.Size = new System.Drawing.Size(68, 19);
			chkSplitContainer.TabIndex = 7;
			chkSplitContainer.Text = @"Splitters";
			chkSplitContainer.UseVisualStyleBackColor = true;
            chkSplitContainer.CheckedChanged += OnCheckBoxCheckedChanged;
			// chkGrid
			chkGrid.AutoSize = true;
			chkGrid.Checked = true;
			chkGrid.CheckState = System.Windows.Forms.CheckState.Checked;
			chkGrid.Location = new System.Drawing.Point(16, 154);
			chkGrid.Name = "chkGrid";
			chkGrid.Size = new System.Drawing.Size(97, 19);
			chkGrid.TabIndex = 5;
			chkGrid.Text = @"Grid columns";
			chkGrid.UseVisualStyleBackColor = true;
            chkGrid.CheckedChanged += OnCheckBoxCheckedChanged;
            // lblRecent
            lblRecent.AutoSize = true;
            lblRecent.Location = new System.Drawing.Point(12, 269);
            lblRecent.Margin = new Padding(3, 18, 3, 3);
            lblRecent.MaximumSize = new System.Drawing.Size(454, 0);
            lblRecent.Name = "lblRecent";
            lblRecent.Size = new System.Drawing.Size(99, 21);
            lblRecent.TabIndex = 9;
            lblRecent.Text = @"Recent items";
            // chkRecentProjects
            chkRecentProjects.AutoSize = true;
            chkRecentProjects.Checked = true;
            chkRecentProjects.CheckState = System.Windows.Forms.CheckState.Checked;
            chkRecentProjects.Location = new System.Drawing.Point(16, 346);
            chkRecentProjects.Name = "chkRecentProjects";
            chkRecentProjects.Size = new System.Drawing.Size(68, 19);
            chkRecentProjects.TabIndex = 12;
            chkRecentProjects.Text = @"Projects";
            chkRecentProjects.UseVisualStyleBackColor = true;
            chkRecentProjects.CheckedChanged += OnCheckBoxCheckedChanged;
            // chkRecentDocumentCollections
            chkRecentDocumentCollections.AutoSize = true;
            chkRecentDocumentCollections.Checked = true;
            chkRecentDocumentCollections.CheckState = System.Windows.Forms.CheckState.Checked;
            chkRecentDocumentCollections.Location = new System.Drawing.Point(16, 296);
            chkRecentDocumentCollections.Name = "chkRecentDocumentCollections";
            chkRecentDocumentCollections.Size = new System.Drawing.Size(142, 19);
            chkRecentDocumentCollections.TabIndex = 10;
            chkRecentDocumentCollections.Text = @"Document collections";
            chkRecentDocumentCollections.UseVisualStyleBackColor = true;
            chkRecentDocumentCollections.CheckedChanged += OnCheckBoxCheckedChanged;
            // chkRecentEmailBoxes
            chkRecentEmailBoxes.AutoSize = true;
            chkRecentEmailBoxes.Checked = true;
            chkRecentEmailBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
            chkRecentEmailBoxes.Location = new System.Drawing.Point(16, 321);
            chkRecentEmailBoxes.Name = "chkRecentEmailBoxes";
            chkRecentEmailBoxes.Size = new System.Drawing.Size(93, 19);
            chkRecentEmailBoxes.TabIndex = 11;
            chkRecentEmailBoxes.Text = @"Email boxes";
            chkRecentEmailBoxes.UseVisualStyleBackColor = true;
            chkRecentEmailBoxes.CheckedChanged += OnCheckBoxCheckedChanged;
            // FormSettingsReset
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(464, 418);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormSettingsReset";
			ShowIcon = false;
			Text = @"Reset Personal Settings";
			pnlMain.ResumeLayout(false);
			pnlMain.PerformLayout();
			ResumeLayout(false);
		}
	}
}
