/*
 * Command handlers for a document edit control that can hold either a single document (m_document)
 * or a list of documents (m_documents). RebindUIAsync saves or cancels the edit. It first detaches
 * the revision events, silences every binding source and unbinds the child sources before the
 * parent. It then commits or discards, and in finally it rebinds and resets the sources and
 * reattaches the events. Bulk commands act on every selected document, and some take the first
 * selection's collection folder as their default. The revision commands bracket their file dialogs
 * with UnbindRevisions and RebindRevisions, and they share dlgOpen, so a folder or filter chosen
 * earlier carries over to the next browse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.Office;
using Csla;
using Dravidor.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Office;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDocumentEdit
		: UserControlBaseOnObjectXyz, IHasPreviewHandler, IOpenShortcut, ICtlDocumentEdit
	{
		#region BindUI
		/// <summary>
		/// Returns true when the save succeeded or the cancel ran. On any failure the object is
		/// bound back into the UI so that the unsaved edits stay visible.
		/// </summary>
		internal async Task<bool> RebindUIAsync(bool saveObject = true, bool rebind = false)
		{
			bool operationCompleted = false;
			
			// Notifications stay off on all six sources while they are unbound and saved, so grids
			// and controls do not react to half-detached data. The finally block turns them back
			// on.
			bindObject.RaiseListChangedEvents = false;
			
			bindRevisions.RaiseListChangedEvents = false;
			bindRevisionCodeScheme.RaiseListChangedEvents = false;
			bindRelatedFiles.RaiseListChangedEvents = false;
			bindInTransmittals.RaiseListChangedEvents = false;
			bindOutIssueHistory.RaiseListChangedEvents = false;
			
			try
			{
				// Detached so that current-item changes during unbinding do not run the revision
				// handlers. They are reattached in finally and then called once by hand.
				bindRevisions.CurrentItemChanged -= new EventHandler(OnCurrentItemChanged);
				bindRevisions.CurrentChanged -= new EventHandler(OnBindRevisionsCurrentChanged);
				
				// The bound list is kept only when a rebind is requested; otherwise the field is
				// cleared.
				m_oldFilterSearchBox = rebind ? bindObject.DataSource as FilterableBindingList<Document> : null;
				
				// Child sources are unbound before bindObject. Their data then belongs to the
				// parent when its edit level is checked and applied.
				bindOutIssueHistory.Unbind(saveObject);
				bindOutIssueHistory.DataSource = null;

				bindInTransmittals.Unbind(saveObject);
				bindInTransmittals.DataSource = null;

				bindRelatedFiles.Unbind(saveObject);
				bindRelatedFiles.DataSource = null;

				bindRevisionCodeScheme.Unbind(saveObject);

				bindRevisions.Unbind(saveObject);
				bindRevisions.DataSource = null;
				
				bindObject.Unbind(saveObject);
				
				if (saveObject)
				{
					// When both the list and the single document are set, the list wins, in both
					// the save branch and the cancel branch.
					if (m_documents != null)
					{
						m_documents.CheckEditLevels(saveObject);
						m_documents.ApplyEdit();
					}
					else
					{
						m_document.CheckEditLevels(saveObject);
						m_document.ApplyEdit();
					}
					
					try 
					{
						if (m_documents != null)
						{
							// SaveAsync returns the saved object, so the field is replaced with
							// the result before listeners are told about it.
							m_documents = await m_documents.SaveAsync();
							ObjectEventHelper.Instance.OnObjectSaved(this, m_documents);
						}
						else
						{
							m_document = await m_document.SaveAsync();
							ObjectEventHelper.Instance.OnObjectSaved(this, m_document);
						}
						
						// Reached only after a successful save. A failed save shows the error and
						// leaves this false, which forces the rebind in finally.
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					if (m_documents != null)
					{
						// Cancelling discards edits without saving, and counts as completed even
						// when neither field is set.
						m_documents.CheckEditLevels(saveObject);
						m_documents.CancelEdit();
					}
					else if (m_document != null)
					{
						m_document.CheckEditLevels(saveObject);
						m_document.CancelEdit();
					}
					
					operationCompleted = true;
				}
			}
			catch (Exception ex)
			{
				// Failures while unbinding or applying edits land here, and operationCompleted
				// stays false.
				CslaUIHelper.ShowError(ex);
			}
			finally
			{
				if (rebind || !operationCompleted)
					await TryBindUIAsync();
				
				bindObject.RaiseListChangedEvents = true;
				
				bindRevisions.RaiseListChangedEvents = true;
				bindRevisionCodeScheme.RaiseListChangedEvents = true;
				bindRelatedFiles.RaiseListChangedEvents = true;
				bindInTransmittals.RaiseListChangedEvents = true;
				bindOutIssueHistory.RaiseListChangedEvents = true;

                if (rebind || !operationCompleted)	// operationCompleted is false if document or one of items is invalid
													// Need to reset bindings, they will be validated for out issue history.
                {
					bindOutIssueHistory.ResetBindings(false);
					bindInTransmittals.ResetBindings(false);
					bindRelatedFiles.ResetBindings(false);
					bindRevisionCodeScheme.ResetBindings(false);
					bindRevisions.ResetBindings(false);
					bindObject.ResetBindings(false);
					
					// Drop-down lists are refreshed only on the rebind path, after the sources
					// have been reset.
					UpdateDropDownDataSources();
				}
				
				bindRevisions.CurrentItemChanged += new EventHandler(OnCurrentItemChanged);
				bindRevisions.CurrentChanged += new EventHandler(OnBindRevisionsCurrentChanged);
				
				// Called directly because current-item changes made while the handlers were
				// detached were never raised.
				OnCurrentItemChanged();
				OnBindRevisionsCurrentChanged();
			}
			
			return operationCompleted;
		}
		#endregion

		#region Document Class
		private void SetDlgOpenFilter()
		{
			// The filter is set only once, while it is still empty. A filter index the user picks
			// later is kept for the next browse.
			if (dlgOpen.Filter == string.Empty)
			{
				dlgOpen.Filter = RalnoVel.TelriRex.WindowsUI.Properties.UISettings.DocumentFileFilter;
				dlgOpen.FilterIndex = 1;
			}
		}
		
		private void SelectDocumentClass(object sender, EventArgs e)
		{
			Document document = Document;
			if (document == null)
				return;
			
			// A null result means the user cancelled, and nothing changes.
			DocumentClassInfo info = CtUIHelper.SelectDocumentClass(document.DocumentCollectionTypeId, document.DocumentClassId);
			if (info == null)
				return;
			
			document.DocumentClassId = info.Id;
			
			CopyValueToSelectedItemsNow(ValueToCopy.DocumentClassId);
			
			// The returned task is not awaited, so the handler returns while the controls are
			// still being set up.
			var t = SetUpControlsAsync(true);
		}
		
		/// <summary> Should only use for Title1 and Title2 drop downs </summary>
		private static async Task TryLoadTitlesAsync(Guid documentCollectionId, DocumentClassProperty property, ComboBox cboTitle)
		{
			// Values come from the property's list values plus the strings already used in the
			// collection. If loading the used values fails, the error is shown and the list values
			// alone are sorted and bound.
			var sorted = new SortValueItems(true);
			sorted.AddRange(property.GetListValuesArray());

			try
			{
				string[] usedValues = await DocumentUsedStringValues.GetUsedStringValuesAsync(documentCollectionId, property.Type);
				sorted.AddRange(usedValues);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			sorted.Sort();
			cboTitle.SuspendBindingsAndSetDataSource(sorted);
		}
		
		private void EditTitles1To4(object sender, EventArgs e)
		{
			EditTitles(1);
		}
		
		private void EditTitles2To4(object sender, EventArgs e)
		{
			EditTitles(2);
		}
		
		private void EditTitles3To4(object sender, EventArgs e)
		{
			EditTitles(3);
		}
		
		private void EditTitle4(object sender, EventArgs e)
		{
			EditTitles(4);
		}
		
		private void EditTitles(int firstTitleNumber)
		{
			EditTitles(this, Document, firstTitleNumber);
		}
		
		internal static void EditTitles(IWin32Window owner, Document document, int firstTitleNumber)
		{
			// firstTitleNumber picks which titles are written back after OK: 1 writes all four, 2
			// writes Title2 to Title4, 3 writes Title3 and Title4, and 4 writes only Title4. For
			// example, with 3 the checks < 2 and < 3 fail and < 4 passes. Title4 is written
			// whenever the dialog returns OK.
			var form = new FormDocumentTitlesEdit(firstTitleNumber, document.Title1, document.Title2, document.Title3, document.Title4);
			if (form.ShowDialog(owner) != DialogResult.OK)
				return;
			
			if (firstTitleNumber < 2)
				document.Title1 = form.Title1;
			
			if (firstTitleNumber < 3)
				document.Title2 = form.Title2;
			
			if (firstTitleNumber < 4)
				document.Title3 = form.Title3;
			
			document.Title4 = form.Title4;
		}
		
		private void PasteTitles1To4(object sender, EventArgs e)
		{
			PasteTitles(1);
		}
		
		private void PasteTitles2To4(object sender, EventArgs e)
		{
			PasteTitles(2);
		}
		
		private void PasteTitles3To4(object sender, EventArgs e)
		{
			PasteTitles(3);
		}
		
		private void PasteTitle4(object sender, EventArgs e)
		{
			PasteTitles(4);
		}
		
		private void PasteTitles(int firstTitleNumber)
		{
			PasteTitles(this, Document, firstTitleNumber);
		}
		
		internal static void PasteTitles(IWin32Window owner, Document document, int firstTitleNumber)
		{
			// Same write-back rule as EditTitles, but the form gets only the first title number
			// and none of the document's current titles.
			var form = new FormDocumentTitlesEdit(firstTitleNumber);
			if (form.ShowDialog(owner) != DialogResult.OK)
				return;
			
			if (firstTitleNumber < 2)
				document.Title1 = form.Title1;
			
			if (firstTitleNumber < 3)
				document.Title2 = form.Title2;
			
			if (firstTitleNumber < 4)
				document.Title3 = form.Title3;
			
			document.Title4 = form.Title4;
		}
		#endregion
		
		#region Tags and Notes
		/// <summary>
		/// Gets the CtlTagsEdit control.
		/// </summary>
		public CtlTagsEdit ctlTagsEdit
		{
			// These properties pass through to the child controls of the embedded
			// ctlTagsNotesEdit.
			get { return ctlTagsNotesEdit.ctlTagsEdit; }
		}
		
		/// <summary>
		/// Gets the Copy Tags button.
		/// </summary>
		public BtnButton btnCopyTags
		{
			get { return ctlTagsNotesEdit.btnCopyTags; }
		}
		
		/// <summary>
		/// Gets the Notes text box.
		/// </summary>
		public TxtTextBox txtNotes
		{
			get { return ctlTagsNotesEdit.txtNotes; }
		}
		
		/// <summary>
		/// Gets the Copy Notes button.
		/// </summary>
		public BtnButton btnCopyNotes
		{
			get { return ctlTagsNotesEdit.btnCopyNotes; }
		}
		#endregion
		
		#region Open
		private void OpenDocument(object sender, EventArgs e)
		{
			OpenDocument();
		}
		
		private void OpenDocument()
		{
			// Shared by the menu command, grid double-click and the IOpenShortcut entry point;
			// opens the files of the selected revisions.
			ProcessHelper.TryOpen(GetSelectedRevisionFilePaths());
		}
		
		void IOpenShortcut.Open()
		{
			OpenDocument();
		}
		#endregion
		
		#region Print
		private void ShowMenuPrint(object sender, EventArgs e)
		{
			// The menu drops down just below the print button, at a y offset equal to the button
			// height.
			menuPrint.Show(btnPrintDocument, 0, btnPrintDocument.Height);
		}
		
		private void PrintDocument(object sender, EventArgs e)
		{
			ProcessHelper.TryPrint(GetSelectedRevisionFilePaths());
		}
		
		private void CreatePdfBinderAndPrint(object sender, EventArgs e)
		{
			CtUIHelper.TryCombinePdfsAndPrint(GetSelectedRevisionFilePaths(), true);
		}
		#endregion
		
		#region Open File Location
		private void OpenFileLocation(object sender, EventArgs e)
		{
			ProcessHelper.TryOpenFileLocation(GetSelectedRevisionFilePaths());
		}
		#endregion
		
		#region Create PDF Binder
		private void CreatePdfBinder(object sender, EventArgs e)
		{
			Document[] selectedItems = GetSelectedItems();
			if (selectedItems.Length == 0)
				return;

            string[] pdfFilePaths = GetSelectedRevisionFilePaths();
			// The first selected document's collection folder is the save dialog's starting
			// folder.
			CtUIHelper.TryCombinePdfsAndOpenWithSaveDialog(pdfFilePaths, selectedItems[0].DocumentCollectionFolderPath);
		}
		#endregion

        #region Import Data
        private void ImportDataFromCsv(object sender, EventArgs e)
        {
            Document[] selectedItems = GetSelectedItems();
            if (selectedItems.Length == 0)
                return;

            // The prompt starts at the first selected document's revision file. A null result
            // means cancelled; otherwise the same data goes to every selected document.
            DocumentDatas datas = DocumentHelper.PromptForDocumentCsvDataFiles(selectedItems[0].RevisionFilePath, true, null);
            if (datas == null)
                return;

            foreach (Document document in selectedItems)
                datas.SetDocumentAndRevisionData(document);
        }
        #endregion

        #region Search And Replace Number
        private void SearchAndReplaceNumber(object sender, EventArgs e)
		{
			Document[] selectedItems = GetSelectedItems();
			if (selectedItems.Length == 0)
				return;
			
			string searchText;
			string replaceText;
			StringComparison stringComparison;
			if (!DocumentHelper.PromptToSearchAndReplaceNumber(out searchText, out replaceText, out stringComparison))
				return;
			
			// One try wraps the whole loop, so an exception stops at that document. Documents
			// handled before it keep their new numbers.
			try
			{
				foreach (Document document in selectedItems)
					document.Number = DocumentUtilities.SearchAndReplaceNumber(document.Number, searchText, replaceText, stringComparison);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}
		#endregion

		#region Trim From End Of Number
		private void TrimFromEndOfNumber(object sender, EventArgs e)
		{
			Document[] selectedItems = GetSelectedItems();
			if (selectedItems.Length == 0)
				return;
			
			string trimTextOrTextPattern = DocumentHelper.PromptToTrimFromEndOfNumber();
			// A null or empty pattern means the prompt was cancelled or left blank, and no number
			// changes.
			if (string.IsNullOrEmpty(trimTextOrTextPattern))
				return;
			
			try
			{
				foreach (Document document in selectedItems)
					document.Number = DocumentUtilities.TrimFromEndOfNumber(document.Number, trimTextOrTextPattern);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}
		#endregion

		#region Copy Relative Folder
		#region Scan For Relative Path
		private void ScanForRelativePath(object sender, EventArgs e)
		{
			Document[] selectedItems = GetSelectedItems();
			if (selectedItems.Length == 0)
				return;

			// Scans every revision of every selected document, not only the current revision.
			foreach (Document document in selectedItems)
			{
				foreach (DocumentRevision revision in document.Revisions)
					revision.TryScanForRelativePath();
			}
		}
		#endregion

		#region Copy Relative Folder To Category
		private void CopyRelativeFolderToCategory(object sender, EventArgs e)
		{
			Document[] selectedItems = GetSelectedItems();
			if (selectedItems.Length == 0)
				return;

			// Three buttons: OK is relabelled to pick a folder, Yes to use the collection folder
			// and is made the default, and Cancel aborts.
			FormMessage message = new FormMessage();
			message.Caption = StringsCtw.CopyRelativeFolderToCategoryCaption;
			message.InstructionText = StringsCtw.CopyRelativeFolderToCategoryInstruction;
			message.MessageText = StringsCtw.CopyRelativeFolderToCategoryMessage;
			message.IsOKVisible = true;
			message.IsYesVisible = true;
			message.IsCancelVisible = true;
			message.SetButtonText(FormMessageStandardButton.OK, StringsWin.SelectFolder + "...");
			message.SetButtonText(FormMessageStandardButton.Yes, StringsCtw.DocumentCollectionFolder);
			message.SetAcceptButton(FormMessageStandardButton.Yes);

			string newFolder = null;
			
			switch (message.ShowDialog())
			{
				case DialogResult.OK:
					// The picker opens at the first selected document's collection folder, and
					// cancelling it aborts the command.
					if (!UIHelper.SelectFolder(selectedItems[0].DocumentCollectionFolderPath, this.Handle, ref newFolder))
						return;
					break;

				case DialogResult.Yes:
					newFolder = selectedItems[0].DocumentCollectionFolderPath;
					break;

				case DialogResult.Cancel:
					return;
			}

			foreach (Document document in selectedItems)
				document.CopyRelativeFolderToCategory(newFolder);
		}

		private void CopyRelativeDocumentCollectionFolderToCategory(object sender, EventArgs e)
		{
			Document[] selectedItems = GetSelectedItems();
			if (selectedItems.Length == 0)
				return;

			// Uses the first selected document's collection folder for all selected documents
			// without asking.
			string documentCollectionFolderPath = selectedItems[0].DocumentCollectionFolderPath;
			foreach (Document document in selectedItems)
				document.CopyRelativeFolderToCategory(documentCollectionFolderPath);
		}
		#endregion
		#endregion

		#region Grid Methods
		private void SelectAll(object sender, EventArgs e)
		{
			grid.SelectAll();
		}
		
		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Row index -1 is the header row, which must not open anything.
			if (e.RowIndex < 0)
				return;
			
			OpenDocument();
		}
		#endregion

		#region Grid Revisions Methods
		private void AddNewRevision(object sender, EventArgs e)
		{
			if (!HasDocument)
				return;

			// The revision is added before browsing. If the dialog is cancelled it is removed
			// again, so no empty row is left behind.
			DocumentRevision newRevision = Document.Revisions.AddNew();
			bool success = BrowseRevisionFileName(newRevision);
			if (!success)
				Document.Revisions.Remove(newRevision);
		}

		public void AddNewRevision(string filePath)
		{
			if (!HasDocument)
				return;

			// The revisions tab is brought forward so the added revision is visible.
			tabs.SelectedTab = tabRevisions;

			DocumentRevision newRevision = Document.Revisions.AddNew();
			// ParseNumberAndRevision returns true whenever it does not throw, so the removal below
			// does not happen on that path.
			bool success = ParseNumberAndRevision(newRevision, filePath);
			if (!success)
				Document.Revisions.Remove(newRevision);
		}
		
		private void DeleteRevision(object sender, EventArgs e)
		{
			// A document keeps at least one revision. Nothing is deleted when only one exists, and
			// the loop stops once the count reaches one. For example, with three revisions all
			// selected, two are removed and the third stays.
			if (bindRevisions.Count == 1)
				return;
			
			var selectedItems = gridRevisions.GetSelectedDataBoundItems<DocumentRevision>(true);
			foreach (var item in selectedItems)
			{
				try
				{
					string[] inTransmittalCodeAndTags;
					OutIssueNumberAlternativeNumberDto[] outIssueNumberAndAlternativeNumber;
					// Reports the in-transmittals and out-issues that reference the revision. If
					// any exist, they are listed in a message and that revision is skipped.
					DocumentRevision.CanDelete(item.Id, out inTransmittalCodeAndTags, out outIssueNumberAndAlternativeNumber);
					if (inTransmittalCodeAndTags.Length > 0 || outIssueNumberAndAlternativeNumber.Length > 0)
					{
						StringBuilder sb = new StringBuilder();
						sb.AppendLine(string.Format(StringsCtw.DocumentRevisionCanNotBeDeletedText, item.Code));
						sb.AppendLine();
						
						if (inTransmittalCodeAndTags.Length > 0)
						{
							sb.Append(StringsCtb.InTransmittals);
							sb.AppendLine(":");
							foreach (string t in inTransmittalCodeAndTags)
								sb.AppendLine(t);
						}
						
						if (outIssueNumberAndAlternativeNumber.Length > 0)
						{
							// A blank line separates the two groups only when both are listed.
							if (inTransmittalCodeAndTags.Length > 0)
								sb.AppendLine();

							sb.Append(StringsCtb.OutIssues);
							sb.AppendLine(":");
                            string projectNumber = null;
                            try
                            {
                                // Lookup failures are ignored. A null project number makes each
                                // out issue print through ToString instead of the formatted
                                // number.
                                projectNumber = RalnoVel.TelriRex.Business.Project.GetNumber(Document.OwnerId);
                            }
                            catch
                            { }
                            foreach (OutIssueNumberAlternativeNumberDto outIssue in outIssueNumberAndAlternativeNumber)
							{
                                if (projectNumber != null)
                                {
                                    string numberOrAlternativeNumber = RalnoVel.TelriRex.Business.OutIssue.GetNumberOrAlternativeNumber(projectNumber, outIssue.Number, outIssue.AlternativeNumber);
                                    sb.AppendLine(numberOrAlternativeNumber);
                                }
                                else
                                    sb.AppendLine(outIssue.ToString());
							}
						}
						
						MessageBox.Show(sb.ToString(), StringsCtw.DocumentRevisionCanNotBeDeletedCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
						continue;
					}
				}
				catch (Exception ex)
				{
					FormMessage.ShowError(ex);
				}

				bindRevisions.Remove(item);
                if (bindRevisions.Count == 1)
                    break;
            }
		}

		private void OpenRevision(object sender, EventArgs e)
		{
			// Each selected revision's file is opened on its own.
			var selectedItems = gridRevisions.GetSelectedDataBoundItems<DocumentRevision>(true);
			foreach (var item in selectedItems)
				ProcessHelper.TryOpen(item.FilePath);
		}
		
		private void PrintRevision(object sender, EventArgs e)
		{
			var selectedItems = gridRevisions.GetSelectedDataBoundItems<DocumentRevision>(true);
			foreach (var item in selectedItems)
				ProcessHelper.TryPrint(item.FilePath);
		}
		
		private void OpenFileLocationRevision(object sender, EventArgs e)
		{
			var selectedItems = gridRevisions.GetSelectedDataBoundItems<DocumentRevision>(true);
			foreach (var item in selectedItems)
				ProcessHelper.TryOpenFileLocation(item.FilePath);
		}

		private void BrowseRevisionFileName(object sender, EventArgs e)
		{
			BrowseRevisionFileName();
		}
		
		public bool BrowseRevisionFileName()
		{
			if (!HasDocument)
				return false;
			
			// Works on the current revision of the revisions binding.
			DocumentRevision revision = DocumentRevision;
			return BrowseRevisionFileName(revision);
		}
		
		/// <summary>
		/// Returns true only when a file was chosen and parsed. Revision bindings are detached
		/// during the dialog and restored in finally even on cancel. success is assigned inside the
		/// return so that finally can restore the grid position to the revision.
		/// </summary>
		public bool BrowseRevisionFileName(DocumentRevision revision)
		{
			if (revision == null)
				return false;

			bool success = false;
			try
			{
				UnbindRevisions();
				
				try
				{
					// The starting folder is chosen as follows. An existing file preselects both
					// its folder and its name; a missing file whose folder exists preselects only
					// the folder. An empty path falls back to the collection folder, but only if
					// the dialog has no folder yet.
					string filePath = revision.FilePath.Trim();
					if (filePath != string.Empty)
					{
						string initialDirectory = Path.GetDirectoryName(filePath);
						if (File.Exists(filePath))
						{
							dlgOpen.InitialDirectory = initialDirectory;
							dlgOpen.FileName = Path.GetFileName(filePath);
						}
						else if (Directory.Exists(initialDirectory))
							dlgOpen.InitialDirectory = initialDirectory;
					}
					else
					{
						if (dlgOpen.InitialDirectory == string.Empty)
							dlgOpen.InitialDirectory = revision.Document.DocumentCollectionFolderPath;
					}
				}
				catch (Exception ex)
				{
					// A path error is shown, but the dialog still opens.
					FormMessage.ShowError(ex);
				}
				
				SetDlgOpenFilter();
				
				if (dlgOpen.ShowDialog(this) != DialogResult.OK)
					return false;

				return success = ParseNumberAndRevision(revision, dlgOpen.FileName);
			}
			finally
			{
				RebindRevisions();
				if (success)
					bindRevisions.SetPosition(revision.Id);
			}
		}

		private bool ParseNumberAndRevision(DocumentRevision revision, string filePath)
		{
			Document document = revision.Document;
			string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);

			// The chosen path is stored before parsing, so it is kept even when the name yields no
			// number or revision.
			revision.FileName = filePath;

			if (DocumentUtilities.TryParseNumberAndRevisionWithSimplePrefixAndSuffix(fileNameWithoutExtension, out string parsedNumber, out string parsedRevision))
			{
				// The parsed number overwrites the document number only when that number is empty
				// or the document is new. The revision code is always replaced on a successful
				// parse.
				if (document.IsNumberEmptyOrNewDocument)
					document.Number = parsedNumber;

				revision.Code = parsedRevision;
			}

			// Auto Sort after setting Code
			if (parsedRevision != string.Empty && parsedRevision != "-")
				AutoSortRevisions(new Document[] { Document });

			return true;
		}
		
		/// <summary>
		/// Moves the current revision's file to a chosen folder under the same name, updates
		/// FileName and moves a same-named PDF beside it. For example, A\x.dwg moved to B gives
		/// B\x.dwg, and A\x.pdf, if present, becomes B\x.pdf. The control then saves and rebinds.
		/// </summary>
		private async void MoveRevisionFile(object sender, EventArgs e)
		{
			DocumentRevision revision = DocumentRevision;
			if (revision == null)
				return;
			
			// The document must validate first, because the move ends with a save.
			if (!Document.IsValid)
			{
				string text = string.Format(StringsCtw.ResolveValidationErrors, Document.ToString());
				MessageBox.Show(text, "TelriRex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			string oldPath = revision.FilePath;
			if (oldPath.IsNullOrWhiteSpace()) 
				return;
			
			try
			{
				// Validate: the old file MUST exist
				if (!File.Exists(revision.FilePath)) 
				{
					string text = string.Format(StringsWin.File0CouldNotBeFound, oldPath);
					MessageBox.Show(text, StringsWin.FileNotFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				// Get the parent folder
				string newFolder = Path.GetDirectoryName(oldPath);
				
				// Select new folder
				if (!UIHelper.SelectFolder(newFolder, this.Handle, ref newFolder))
					return;

				// Compose new path...
				string fileName = Path.GetFileName(oldPath);
				string newPath = Path.Combine(newFolder, fileName);
				
				// Move the file
				File.Move(oldPath, newPath);
				// FileName is updated right after the main move. If the PDF move then fails, the
				// error is shown and the new path is still saved.
				revision.FileName = newPath;
				
				// Move PDF too (if any)
				string oldPdfFileName = Path.ChangeExtension(oldPath, ".pdf");
				if (File.Exists(oldPdfFileName))
				{
					string newPdfFileName = Path.ChangeExtension(newPath, ".pdf");
					File.Move(oldPdfFileName, newPdfFileName);
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			
			// Runs after a successful move or after a caught error, but not on the early returns
			// above.
			await RebindUIAsync(true, true);
		}
		
		private void ShowInTransmittals(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The swap happens once: the in-transmittal panel takes the link panel's place, and
			// its data source is bound only at this point.
			if (m_showInTransmittals)
				return;
			
			pnlRevisionInTransmittals.Location = pnlShowInTransmittals.Location; 
			pnlShowInTransmittals.Visible = false;
			pnlRevisionInTransmittals.Visible = true;
			m_showInTransmittals = true;
			
			SetBindInTransmittalDataSourceAndMember();
		}
		
		private void CreateMenuInTransmittals()
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			// The in-transmittal grid gets a one-item context menu that opens the selected
			// in-transmittal.
			menu.Items.Add(btnEditInTransmittal, toolTip, new EventHandler(this.EditInTransmittal));
			
			gridInTransmittals.ContextMenuStrip = menu;
		}

		private void EditInTransmittal()
		{
			// Needs the main form, which opens the in-issue of the current in-transmittal row.
			if (!FormMain.InstanceExists)
				return;
			
			DocumentRevisionInTransmittalInfo info = bindInTransmittals.Current as DocumentRevisionInTransmittalInfo;
			if (info == null)
				return;
			
			FormMain.Instance.EditInIssue(info.InIssueId);
		}

		private void EditInTransmittal(object sender, EventArgs e)
		{
			EditInTransmittal();
		}
		
		private void EditInTransmittal(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Only a left click on a data cell counts. Clicks on the header row or header column,
			// with index -1, are ignored.
			if (e.Button != MouseButtons.Left)
				return;
			
			if (e.RowIndex < 0)
				return;

			if (e.ColumnIndex < 0)
				return;

			EditInTransmittal();
		}
		#endregion

		#region Set Revisions Bindings
		public void UnbindRevisions()
		{
			// The grid is detached first so it does not read the sources while they are cleared.
			// Both sources are unbound with save true, so their pending edits are committed.
			gridRevisions.DataSource = null;

			bindInTransmittals.RaiseListChangedEvents = false;
			bindRevisions.RaiseListChangedEvents = false;

			bindInTransmittals.Unbind(true);
			bindInTransmittals.DataSource = null;

			bindRevisions.Unbind(true);
			bindRevisions.DataSource = null;
		}

		/// <summary>
		/// Reverses UnbindRevisions: it sets the sources, turns notifications back on and resets
		/// them, and then reattaches the grid. AutoGenerateColumns is turned off so that the grid
		/// does not add columns of its own.
		/// </summary>
		public void RebindRevisions()
		{
			SetBindRevisionsDataSource();
			bindRevisions.RaiseListChangedEvents = true;
			bindRevisions.ResetBindings(false);

			SetBindInTransmittalDataSourceAndMember();
			bindInTransmittals.RaiseListChangedEvents = true;
			bindInTransmittals.ResetBindings(false);

			gridRevisions.AutoGenerateColumns = false;
			gridRevisions.DataSource = bindRevisions;
		}
		#endregion

		private void OnBindRevisionsCurrentChanged(object sender, EventArgs e)
		{
			OnBindRevisionsCurrentChanged();
		}

		private void OnBindRevisionsCurrentChanged()
		{
			// The revision tags control follows the current revision. The detail panel is enabled
			// only while revisions exist, and the preview is refreshed.
			ctlRevisionTagsEdit.BindUI(DocumentRevision, null);
			splitRevisionsGrid.Panel2.Enabled = bindRevisions.Count > 0;
			ctlPreviewHandlerMenuDocument.HandlePreview();
		}

        private void SetRevisionCodeSchemeCopyButtonsVisible(bool visible)
        {
            // All copy buttons of the revision code scheme control are shown or hidden together.
            CtlDocumentRevisionCodeSchemeEdit ctl = ctlRevisionCodeScheme;
            ctl.btnCopyFileNameFormat.Visible = visible;
            ctl.btnCopyPdfNameFormat.Visible = visible;
            ctl.btnCopyTitleSpace.Visible = visible;
            ctl.btnCopyPrefixSuffix.Visible = visible;
            ctl.btnCopyRevisionScheme.Visible = visible;
            ctl.btnCopyMajorStartAt.Visible = visible;
            ctl.btnCopyMajorMinDigits.Visible = visible;
            ctl.btnCopyMinorStartAt.Visible = visible;
            ctl.btnCopyMinorMinDigits.Visible = visible;
            ctl.btnCopyUseDotSeparator.Visible = visible;
            ctl.btnCopyLetterCase.Visible = visible;
            ctl.btnCopySkipLetters.Visible = visible;
        }
	}
}
