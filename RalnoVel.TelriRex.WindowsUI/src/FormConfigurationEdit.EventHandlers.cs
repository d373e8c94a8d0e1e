/*
 * Edits the application configuration through a set of binding sources tied to the Configuration
 * business object, and handles the form's folder, signature and help requests. RebindUIAsync
 * detaches every binding source, then either applies and saves the object asynchronously or
 * cancels the edit, and finally rebinds and refreshes the controls when asked or when the save
 * failed. The folder handlers write chosen or cleared paths straight to Configuration properties.
 * The signature handlers write one per-user registry value under several version keys and confirm
 * once at the end. HelpKeyword maps the selected tab to a help topic.
 */
using Dravidor.Windows;
using System;
using System.Threading.Tasks;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormConfigurationEdit : FormDockBaseEdit
	{
		#region ICsla Members
		/// <summary>
		/// Returns true only when the save succeeded or the cancel ran; a save exception is shown
		/// to the user and yields false, which also forces a rebind so the controls are attached to
		/// the current object again.
		/// </summary>
		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);

			bool operationCompleted = false;
			// Notifications are muted on every source before unbinding so the controls do not
			// react to intermediate states; the finally block turns the same set back on.
			bindObject.RaiseListChangedEvents = false;
			bindDrawingNameFormat.RaiseListChangedEvents = false;
			bindDrawingPlotNameFormat.RaiseListChangedEvents = false;
			bindProjectTemplateFolder.RaiseListChangedEvents = false;
			bindServerFolder.RaiseListChangedEvents = false;
			bindStandardsFolder.RaiseListChangedEvents = false;
			bindStandardsTemplateFolder.RaiseListChangedEvents = false;
			bindJobTemplateFolder.RaiseListChangedEvents = false;
			bindOutIssueAdviceOutlookTemplate.RaiseListChangedEvents = false;
			bindCompanyLogoFileName.RaiseListChangedEvents = false;
			bindPreviewHandlerAssociationsText.RaiseListChangedEvents = false;
            bindImportDocumentIncludeFileTypes.RaiseListChangedEvents = false;
            bindImportDocumentExcludeFolders.RaiseListChangedEvents = false;

			try
			{
				// The child sources are unbound first and bindObject last, each receiving
				// saveObject.
				bindImportDocumentExcludeFolders.Unbind(saveObject);
				bindImportDocumentIncludeFileTypes.Unbind(saveObject);
				bindPreviewHandlerAssociationsText.Unbind(saveObject);
				bindDrawingNameFormat.Unbind(saveObject);
				bindDrawingPlotNameFormat.Unbind(saveObject);
				bindProjectTemplateFolder.Unbind(saveObject);
				bindServerFolder.Unbind(saveObject);
				bindStandardsFolder.Unbind(saveObject);
				bindStandardsTemplateFolder.Unbind(saveObject);
				bindJobTemplateFolder.Unbind(saveObject);
				bindOutIssueAdviceOutlookTemplate.Unbind(saveObject);
				bindCompanyLogoFileName.Unbind(saveObject);
				bindObject.Unbind(saveObject);

				Configuration configuration = this.Configuration;

				if (saveObject)
				{
					// ApplyEdit commits the edit before saving; the object returned by SaveAsync
					// replaces both the local variable and base.BusinessObject.
					configuration.ApplyEdit();

					try
					{
						base.BusinessObject = configuration = await configuration.SaveAsync();
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						// The exception is not rethrown, so operationCompleted stays false and the
						// finally block rebinds.
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					// Cancelling discards the edit and always counts as completed.
					configuration.CancelEdit();
					operationCompleted = true;
				}

			}
			finally
			{
				// Rebinding runs when the caller asks for it or when the operation did not
				// complete, so a failed save never leaves the form unbound; for example, rebind
				// false with a successful save skips both BindUI and the resets below.
				if (rebind || !operationCompleted)
					BindUI();

				bindObject.RaiseListChangedEvents = true;
				bindDrawingNameFormat.RaiseListChangedEvents = true;
				bindDrawingPlotNameFormat.RaiseListChangedEvents = true;
				bindProjectTemplateFolder.RaiseListChangedEvents = true;
				bindServerFolder.RaiseListChangedEvents = true;
				bindStandardsFolder.RaiseListChangedEvents = true;
				bindStandardsTemplateFolder.RaiseListChangedEvents = true;
				bindJobTemplateFolder.RaiseListChangedEvents = true;
				bindOutIssueAdviceOutlookTemplate.RaiseListChangedEvents = true;
				bindCompanyLogoFileName.RaiseListChangedEvents = true;
				bindPreviewHandlerAssociationsText.RaiseListChangedEvents = true;
                bindImportDocumentIncludeFileTypes.RaiseListChangedEvents = true;
                bindImportDocumentExcludeFolders.RaiseListChangedEvents = true;

				// ResetBindings runs only after notifications are back on, because changes made
				// while muted raised no events; false means only values changed, not the property
				// schema.
				if (rebind || !operationCompleted)
				{
					bindObject.ResetBindings(false);
					bindDrawingNameFormat.ResetBindings(false);
					bindDrawingPlotNameFormat.ResetBindings(false);
					bindProjectTemplateFolder.ResetBindings(false);
					bindServerFolder.ResetBindings(false);
					bindStandardsFolder.ResetBindings(false);
					bindStandardsTemplateFolder.ResetBindings(false);
					bindJobTemplateFolder.ResetBindings(false);
					bindOutIssueAdviceOutlookTemplate.ResetBindings(false);
					bindCompanyLogoFileName.ResetBindings(false);
					bindPreviewHandlerAssociationsText.ResetBindings(false);
                    bindImportDocumentIncludeFileTypes.ResetBindings(false);
                    bindImportDocumentExcludeFolders.ResetBindings(false);
				}

				// Runs even if an Unbind call threw, and is told whether the operation completed.
				AfterRebindUI(saveObject, operationCompleted);
			}

			return operationCompleted;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// The dialog starts at the current value only if that directory exists; cancelling the
		/// dialog leaves the property unchanged.
		/// </summary>
		private void BrowseProjectReportFolder(object sender, EventArgs e)
		{
			Configuration configuration = this.Configuration;

			string initialDirectory = configuration.ProjectReportFolder;
			if (Directory.Exists(initialDirectory))
				dlgBrowse.SelectedPath = initialDirectory;

			if (dlgBrowse.ShowDialog(this) == DialogResult.OK)
				configuration.ProjectReportFolder = dlgBrowse.SelectedPath;
		}

		/// <summary>
		/// Clearing stores an empty string, not null.
		/// </summary>
		private void ClearReportsFolder(object sender, EventArgs e)
		{
			this.Configuration.ProjectReportFolder = string.Empty;
		}

		/// <summary>
		/// Same pattern as the report folder browse, for the job report folder.
		/// </summary>
		private void BrowseJobReportFolder(object sender, EventArgs e)
		{
			Configuration configuration = this.Configuration;

			string initialDirectory = configuration.JobReportFolder;
			if (Directory.Exists(initialDirectory))
				dlgBrowse.SelectedPath = initialDirectory;

			if (dlgBrowse.ShowDialog(this) == DialogResult.OK)
				configuration.JobReportFolder = dlgBrowse.SelectedPath;
		}

		private void ClearJobReportFolder(object sender, EventArgs e)
		{
			this.Configuration.JobReportFolder = string.Empty;
		}

		/// <summary>
		/// Same pattern again, for the superseded folder.
		/// </summary>
		private void BrowseSupersededFolder(object sender, EventArgs e)
		{
			Configuration configuration = this.Configuration;

			string initialDirectory = configuration.SupersededFolder;
			if (Directory.Exists(initialDirectory))
				dlgBrowse.SelectedPath = initialDirectory;

			if (dlgBrowse.ShowDialog(this) == DialogResult.OK)
				configuration.SupersededFolder = dlgBrowse.SelectedPath;
		}

		private void ClearSupersededFolder(object sender, EventArgs e)
		{
			this.Configuration.SupersededFolder = string.Empty;
		}

		private void DisableAutomaticSignatures(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ToggleAutomaticSignatures(false);
		}

		private void EnableAutomaticSignatures(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ToggleAutomaticSignatures(true);
		}

		/// <summary>
		/// Writes the setting for each listed version in turn; the first exception shows the error
		/// and skips the success message, while versions written before the failure keep the new
		/// value.
		/// </summary>
		private void ToggleAutomaticSignatures(bool useAutomaticSignatures)
		{
			string message;
			try
			{
				// http://support.microsoft.com/kb/2577447
				ToggleAutomaticSignatures(useAutomaticSignatures, "12.0");

				// http://support.microsoft.com/kb/2812117
				ToggleAutomaticSignatures(useAutomaticSignatures, "14.0");

				// http://support.microsoft.com/kb/3115258
				ToggleAutomaticSignatures(useAutomaticSignatures, "15.0");

				// http://support.microsoft.com/kb/3114549 (32 bit on 64 bit)
				// http://support.microsoft.com/kb/3114553 (32 bit)
				ToggleAutomaticSignatures(useAutomaticSignatures, "16.0");

				// http://support.microsoft.com/kb/3114556 (64 bit)
				// http://support.microsoft.com/kb/3114553 (32 bit)
				ToggleAutomaticSignatures(useAutomaticSignatures, "16.0");

				// http://support.microsoft.com/kb/4464140 (32 bit on 64 bit)
				// http://support.microsoft.com/kb/3191880 (32 bit)
				ToggleAutomaticSignatures(useAutomaticSignatures, "17.0");

				ToggleAutomaticSignatures(useAutomaticSignatures, "18.0");

				ToggleAutomaticSignatures(useAutomaticSignatures, "19.0");

				ToggleAutomaticSignatures(useAutomaticSignatures, "20.0");

			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				return;
			}

			// The confirmation is shown once after every version was processed, including versions
			// whose key was absent and so skipped.
			message = useAutomaticSignatures ? StringsCtw.AutomaticSignaturesEnabledMessage : StringsCtw.AutomaticSignaturesDisabledMessage;
			MessageBox.Show(message, "TelriRex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Opens the Options key under the current user's hive for writing; when that version's key
		/// does not exist nothing is created and the call returns quietly.
		/// </summary>
		private void ToggleAutomaticSignatures(bool useAutomaticSignatures, string version)
		{
			string path = @"SOFTWARE\Microsoft\Office\" + version + @"\Outlook\Options";
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path, true))
			{
				if (key == null) return;
				// The value is inverted: enabling automatic signatures writes 0 to
				// NoAutoSigOnCustomForms and disabling writes 1, stored as a DWORD.
				key.SetValue("NoAutoSigOnCustomForms", useAutomaticSignatures ? 0 : 1, RegistryValueKind.DWord);
			}
		}

        #endregion

        /// <summary>
        /// Compares the selected tab by reference against each known page; any other tab, or no
        /// selection, yields null.
        /// </summary>
        public override string HelpKeyword
		{
			get
			{
				TabPage tabPage = tabs.SelectedTab;
				if (object.ReferenceEquals(tabPage, tabDrawingRevision)) return "configuration-drawings-and-revisions";
				if (object.ReferenceEquals(tabPage, tabFolders)) return "configuration-folders";
				if (object.ReferenceEquals(tabPage, tabOperators)) return "configuration-operators";
				if (object.ReferenceEquals(tabPage, tabStatusDescriptions)) return "status-descriptions";
				if (object.ReferenceEquals(tabPage, tabIssuesOut)) return "configuration-email";
				if (object.ReferenceEquals(tabPage, tabCompanyLogo)) return "configuration-reports";
				if (object.ReferenceEquals(tabPage, tabMiscellaneous)) return "configuration-miscellaneous";
				return null;
			}
		}

		/// <summary>
		/// Disposes the components container only on explicit disposal and only when it exists,
		/// then lets the base class release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
