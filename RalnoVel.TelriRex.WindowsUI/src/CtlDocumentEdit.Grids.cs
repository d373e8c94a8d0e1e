/*
 * Sets up and drives the document editor's grids: the main document grid and the revisions,
 * incoming transmittal, related file and outgoing issue history grids, each bound to its own
 * binding source. The main grid's columns come from a fixed list plus document property types
 * picked by the collection type. It enables the bulk-copy buttons when several documents are
 * selected. It reorders and auto-sorts revisions and then moves the revisions binding to the
 * matching row. Saved owners and document collections are passed on to the edited document or
 * documents.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Csla.Core;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class CtlDocumentEdit : UserControlBaseOnObjectXyz, IHasPreviewHandler, IOpenShortcut, ICtlDocumentEdit
	{
		/// <summary>
		/// Restarts a 200 ms delay, so repeated calls within the delay push the tick back and only
		/// the last call moves the position. Removing the handler before adding it keeps exactly
		/// one subscription however often this runs.
		/// </summary>
		private void SetBindRevisionsPositionLast()
		{
			m_timerBindRevisionsPosition.Stop();
			m_timerBindRevisionsPosition.Tick -= OnDelayedSetBindRevisionsPositionLast;
			m_timerBindRevisionsPosition.Tick += OnDelayedSetBindRevisionsPositionLast;
			m_timerBindRevisionsPosition.Interval = 200; //ms.
			m_timerBindRevisionsPosition.Start();
		}

		private void OnDelayedSetBindRevisionsPositionLast(object sender, EventArgs e)
		{
			// Stopping first makes the tick fire once per request. With 3 revisions Position
			// becomes 2, and with none the position is left alone. Exceptions are dumped rather
			// than thrown, since a timer tick has no caller to catch them.
			m_timerBindRevisionsPosition.Stop();
			try
			{
				if (bindRevisions.Count > 0)
					bindRevisions.Position = bindRevisions.Count - 1;
			}
			catch (Exception exc)
			{
				exc.Dump();
			}
		}

		private void OnGridSelectionChanged(object sender, EventArgs e)
		{
			SetCopyButtonsEnabled();
		}

		private void SetCopyButtonsEnabled()
		{
			// The copy buttons spread a value from the current document to the other selected
			// ones, so they need at least two selected rows; a single selected row disables every
			// one of them.
			bool enabled = grid.SelectedRows.Count > 1;
			btnCopyDocumentClassId.Enabled = enabled;
			btnCopyCategory.Enabled = enabled;
			btnCopyNumber.Enabled = enabled;
			btnCopyTitle1.Enabled = enabled;
			btnCopyTitle2.Enabled = enabled;
			btnCopyTitle3.Enabled = enabled;
			btnCopyTitle4.Enabled = enabled;
			ctlTagsNotesEdit.btnCopyTags.Enabled
				= ctlTagsNotesEdit.btnCopyNotes.Enabled
				= enabled;
			btnCopyRevisionCode.Enabled = enabled;
			btnCopyRevisionAlternativeCode.Enabled = enabled;
			btnCopyRevisionDescription.Enabled = enabled;
			btnCopyRevisionDate.Enabled = enabled;
			btnCopyRevisionTransmittalNumber.Enabled = enabled;
			btnCopyRevisionStatus.Enabled = enabled;
			btnCopyRevisionComment.Enabled = enabled;
			btnCopyRevisionNotes.Enabled = enabled;

			// The per-property editors may not exist yet; when they do, each entry's copy button
			// follows the same rule.
			if (m_ctlDocumentProperties != null)
			{
				foreach (var item in m_ctlDocumentProperties)
					item.Value.btnCopy.Enabled = enabled;
			}
			SetRevisionCodeSchemeCopyButtonsEnabled(enabled);
		}

		/// <summary>
		/// Null when there is no current revision or it is not an ISortOrder, and then MoveUp and
		/// MoveDown do nothing.
		/// </summary>
		private Dravidor.Business.Csla.ISortOrder Current => bindRevisions.Current as Dravidor.Business.Csla.ISortOrder;

		/// <summary>
		/// Reordering changes the edited Document's own revision list, while the grid sees that
		/// list through bindRevisions.
		/// </summary>
		private Dravidor.Business.Csla.ISortOrderList SortOrderList => Document.Revisions;

		private void MoveUp(object sender, EventArgs e)
		{
			var current = Current;
			if (current == null)
				return;
			// Only the item's sort order changes here; the bound view keeps the old order until
			// SortAndReposition refreshes it.
			SortOrderList.MoveUp(current);
			SortAndReposition(current);
		}

		private void MoveDown(object sender, EventArgs e)
		{
			var current = Current;
			if (current == null)
				return;
			SortOrderList.MoveDown(current);
			SortAndReposition(current);
		}

		private void SortAndReposition(Dravidor.Business.Csla.ISortOrder current)
		{
			// A list that is not ISortable is not re-sorted, so the grid order and position stay
			// as they were.
			var sortable = bindRevisions.List as Dravidor.Business.ISortable;
			if (sortable == null)
				return;

			// Re-sorting moves the item to a new index, so the position must be looked up again;
			// keeping the old index would select a different revision.
			sortable.RefreshSort();
			// Get the position in the sorted list.
			bindRevisions.Position = bindRevisions.IndexOf(current);
		}

		private void AutoSortDocumentsRevisions(object sender, EventArgs e)
		{
			// Uses every document selected in the main grid.
			var docs = GetSelectedItems();
			AutoSortRevisions( docs);
		}

		private void AutoSortDocumentRevisions(object sender, EventArgs e)
		{
			AutoSortRevisions(
				new[]
				{
					Document
				});
		}

		private void AutoSortRevisions(Document[] list)
		{
			// An empty list needs nothing. A single document with fewer than two revisions is
			// already in order, so no dialog appears; with several documents the dialog is shown
			// even if each has fewer than two revisions.
			if (list.Length == 0)
				return;

			if (list.Length == 1)
			{
				if (list[0].Revisions.Count < 2)
					return;
			}
			// The three standard buttons are relabelled: Yes sorts letters before numbers, No
			// sorts numbers before letters, and Cancel means not now.
			var f = new FormMessage();
			f.Caption = StringsCtw.AutoSortRevisionsCaption;
			f.InstructionText = StringsCtw.AutoSortRevisionsInstruction;
			f.IsYesVisible = true;
			f.IsNoVisible = true;
			f.IsCancelVisible = true;

			// A single document is named by its Number in the message, and several documents get a
			// general message.
			if (list.Length == 1)
				f.MessageText = string.Format(StringsCtw.AutoSortDocumentRevisionsMessage, list[0].Number);
			else
				f.MessageText = StringsCtw.AutoSortDocumentsRevisionsMessage;

			f.SetIconInformation();
			f.SetButtonText(FormMessageStandardButton.Yes, StringsCtw.SortLettersBeforeNumbers);
			f.SetButtonText(FormMessageStandardButton.No, StringsCtw.SortNumbersBeforeLetters);
			f.SetButtonText(FormMessageStandardButton.Cancel, StringsCtw.NotNow);

			// Cancel leaves every revision list unchanged.
			if (f.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				return;

			// The revisions binding is detached while the lists are re-sorted and reattached
			// afterwards. Yes passes true (letters first) and No passes false.
			UnbindRevisions();
			foreach (var doc in list)
				doc.Revisions.AutoSortOrder(f.DialogResult == System.Windows.Forms.DialogResult.Yes);
			RebindRevisions();
		}

		private void SetUpGridDocumentColumns(
			DocumentPropertyTypeEnum[] usedDocumentPropertyTypeEnums,
			DocumentPropertyTypeEnum[] allowableDocumentPropertyTypeEnums)
		{
			// Columns are built once per control, and later calls return at once even with
			// different property type arrays.
			if (m_isGridColumnsSetUp)
				return;

			// DataSource is set only after AutoGenerateColumns is turned off, so the binding adds
			// no columns of its own; BeginInit and EndInit bracket all the additions.
			grid.BeginInit();
			grid.AutoGenerateColumns = false;
			grid.AddImageFileTypeColumn(Document.FileExtensionProperty, false);
			grid.AddAutoFilterStringColumn(Document.FileExtensionNoDotProperty);
			GridDocument.AddColCategorySort(grid, true);
			GridDocument.AddColNumberSort(grid, true);
			GridDocument.AddColRev(grid);
			GridDocument.AddColAltRev(grid);
			GridDocument.AddColOwner(grid);
			GridDocument.AddColDocumentCollectionName(grid);
			GridDocument.AddColDocumentClassName(grid);
			GridDocument.AddColTagsValueItem(grid);

			// Without a collection type, each used property type that is neither none nor
			// deprecated gets a column, shown or hidden by IsVisible. With a collection type, its
			// GridColumns decide, given the used and allowable types.
			if (m_documentCollectionType == null)
			{
				foreach (var item in usedDocumentPropertyTypeEnums)
				{
					if (item.IsNoneOrDeprecated())
						continue;
					GridDocument.AddGridColumn(grid, item, item.IsVisible());
				}
			}
			else
				GridDocument.AddGridColumns(
					grid,
					m_documentCollectionType.GridColumns,
					usedDocumentPropertyTypeEnums,
					allowableDocumentPropertyTypeEnums);

			GridDocument.AddColNotes(grid);
			GridDocument.AddColRevisionDescription(grid);
			GridDocument.AddColRevisionDate(grid);
			GridDocument.AddColRevisionDateReceived(grid);
			GridDocument.AddColRevisionTransmittalNumber(grid);
			GridDocument.AddColRevisionStatus(grid);
			GridDocument.AddColRevisionComment(grid);
			GridDocument.AddColRevisionTagsValueItem(grid);
			GridDocument.AddColRevisionNotes(grid);
			GridDocument.AddColRevisionFileName(grid);
			grid.DataSource = bindObject;
			grid.EndInit();
			m_isGridColumnsSetUp = true;
		}

		public void AddColHasNewRevisionToSort()
		{
			// The column is added at the end and then moved to display position 0 if it is the
			// grid's only column. Otherwise it goes to position 1, which after
			// SetUpGridDocumentColumns sits just after the file type image column.
			colHasNewRevisionToSort = grid.AddAutoFilterStringColumn(
				Document.HasNewRevisionToSortDisplayProperty);
			if (grid.ColumnCount == 1)
				colHasNewRevisionToSort.DisplayIndex = 0;
			else
				colHasNewRevisionToSort.DisplayIndex = 1;
		}

		private IPropertyInfo[] GetAutoFilterProperties()
		{
			// Fixed properties come first and last, in the order the document grid adds its
			// columns. The new-revision-to-sort property is offered only once its column exists.
			var list = new List<IPropertyInfo>();
			if (colHasNewRevisionToSort != null)
				list.Add(Document.HasNewRevisionToSortDisplayProperty);
			list.Add(Document.FileExtensionNoDotProperty);
			list.Add(Document.CategorySortProperty);
			list.Add(Document.NumberSortProperty);
			list.Add(Document.RevisionCodeProperty);
			list.Add(Document.RevisionAlternativeCodeProperty);
			list.Add(Document.OwnerProperty);
			list.Add(Document.DocumentCollectionNameProperty);
			list.Add(Document.DocumentClassNameProperty);
			list.Add(Document.TagsValueItemProperty);

			// Every enum value except none and deprecated is listed, not only those with grid
			// columns. Date types use their nullable date property info, and the others use the
			// plain property info.
			foreach (DocumentPropertyTypeEnum item in Enum.GetValues(typeof(DocumentPropertyTypeEnum)))
			{
				if (item.IsNoneOrDeprecated())
					continue;

				switch (item)
				{
					// Tags and Notes have their own fixed entries and are not members of
					// DocumentPropertyTypeEnum, so no property type is skipped here.
					default:
						if (item.IsDataTypeDate())
							list.Add(item.GetNullableDatePropertyInfo());
						else
							list.Add(item.GetPropertyInfo());
						break;
				}
			}
			list.Add(Document.NotesProperty);
			list.Add(Document.RevisionDescriptionProperty);
			list.Add(Document.RevisionDateProperty);
			list.Add(Document.RevisionDateReceivedProperty);
			list.Add(Document.RevisionTransmittalNumberProperty);
			list.Add(Document.RevisionStatusProperty);
			list.Add(Document.RevisionCommentProperty);
			list.Add(Document.RevisionTagsValueItemProperty);
			list.Add(Document.RevisionNotesProperty);
			list.Add(Document.RevisionFileNameProperty);
			return list.ToArray();
		}

		private void SetUpGridColumns()
		{
			SetUpGridRevisionsColumns();
			SetUpGridInTransmittalListColumns();
			SetUpGridRelatedFilesColumns();
			SetUpGridOutIssueHistoryColumns();
		}

		private void SetUpGridRevisionsColumns()
		{
			gridRevisions.BeginInit();
			// The columns are kept in fields so their headers and sort modes can be set below.
			colReRev = gridRevisions.AddTextBoxColumn(Business.DocumentRevision.CodeProperty);
			colReAltRev = gridRevisions.AddTextBoxColumn(Business.DocumentRevision.AlternativeCodeProperty);
			colReDescription = gridRevisions.AddTextBoxColumn(Business.DocumentRevision.DescriptionProperty);
			// "d" is the short date format string, so these dates show without a time.
			colReDate = gridRevisions.AddTextBoxColumn(Business.DocumentRevision.DateProperty, "d");
			colReDateReceived = gridRevisions.AddTextBoxColumn(Business.DocumentRevision.DateReceivedOrNullProperty, "d");
			colReTransmittalNumber = gridRevisions.AddTextBoxColumn(Business.DocumentRevision.TransmittalNumberProperty);
			colReStatus = gridRevisions.AddTextBoxColumn(Business.DocumentRevision.StatusProperty);
			colReComment = gridRevisions.AddTextBoxColumn(Business.DocumentRevision.CommentProperty);
			colReFileName = gridRevisions.AddTextBoxColumn(Business.DocumentRevision.FileNameProperty);
			colReTags = gridRevisions.AddTextBoxColumn(Business.DocumentRevision.TagsProperty);
			colReNotes = gridRevisions.AddTextBoxColumn(Business.DocumentRevision.NotesProperty);

			// Three headers come from configured display names instead of the property names.
			var config = Business.Configuration.Instance;
			colReAltRev.HeaderText = config.DocumentRevisionAlternativeCodeDisplayNameValue;
			colReTransmittalNumber.HeaderText = config.DocumentRevisionTransmittalNumberDisplayNameValue;
			colReComment.HeaderText = config.DocumentRevisionCommentDisplayNameValue;

			// Header-click sorting is off on every revision column, so rows keep the list's own
			// order, which MoveUp, MoveDown and AutoSortRevisions control.
			colReRev.SortMode
				= colReAltRev.SortMode
				= colReDescription.SortMode
				= colReDate.SortMode
				= colReDateReceived.SortMode
				= colReTransmittalNumber.SortMode
				= colReStatus.SortMode
				= colReComment.SortMode
				= colReFileName.SortMode
				= colReTags.SortMode
				= colReNotes.SortMode
				= DataGridViewColumnSortMode.NotSortable;

			gridRevisions.AddBlankFillColumn();
			gridRevisions.AutoGenerateColumns = false;
			gridRevisions.DataSource = bindRevisions;
			gridRevisions.EndInit();
		}

		private void SetUpGridInTransmittalListColumns()
		{
			gridInTransmittals.BeginInit();
			colInNumber = gridInTransmittals.AddTextBoxColumn(Business.InTransmittalInfo.NumberProperty);
			colInDateReceived = gridInTransmittals.AddTextBoxColumn(Business.InTransmittalInfo.DateReceivedProperty, "d");
			gridInTransmittals.AddBlankFillColumn();
			gridInTransmittals.AutoGenerateColumns = false;
			gridInTransmittals.DataSource = bindInTransmittals;
			gridInTransmittals.EndInit();
		}

		private void SetUpGridRelatedFilesColumns()
		{
			gridRelatedFiles.BeginInit();
			colRfCode = gridRelatedFiles.AddTextBoxColumn(DocumentRelatedFile.CodeProperty);
			colRfFileName = gridRelatedFiles.AddTextBoxColumn(DocumentRelatedFile.FileNameProperty);
			colRfReviewRequired = gridRelatedFiles.AddCheckBoxColumn(DocumentRelatedFile.IsReviewRequiredProperty);
			gridRelatedFiles.AddBlankFillColumn();
			gridRelatedFiles.AutoGenerateColumns = false;
			gridRelatedFiles.DataSource = bindRelatedFiles;
			gridRelatedFiles.EndInit();
		}

		private void SetUpGridOutIssueHistoryColumns()
		{
			gridOutIssueHistory.BeginInit();
			colIoRevisionCode = gridOutIssueHistory.AddTextBoxColumn(OutIssueHistoryItem.RevisionCodeProperty);
			colIoIssueNumber = gridOutIssueHistory.AddLinkColumn(OutIssueHistoryItem.IssueNumberProperty);
			colIoDate = gridOutIssueHistory.AddTextBoxColumn(OutIssueHistoryItem.DateProperty, "d");
			colIoIssueSubject = gridOutIssueHistory.AddTextBoxColumn(OutIssueHistoryItem.IssueSubjectProperty);
			colIoRecipients = gridOutIssueHistory.AddTextBoxColumn(OutIssueHistoryItem.RecipientsProperty);
			colIoReceiptsConfirmed = gridOutIssueHistory.AddTextBoxColumn(OutIssueHistoryItem.ReceiptsConfirmedProperty);
			colIoReceiptsOutstanding = gridOutIssueHistory.AddTextBoxColumn(OutIssueHistoryItem.ReceiptsOutstandingProperty);
			colIoTransmittalNumber = gridOutIssueHistory.AddTextBoxColumn(OutIssueHistoryItem.TransmittalNumberProperty);
			colIoItemFileName = gridOutIssueHistory.AddTextBoxColumn(OutIssueHistoryItem.ItemFileNameProperty);

			// The revision code column gets a short header, and its full friendly name becomes the
			// tooltip.
			colIoRevisionCode.HeaderText = StringsCtb.Rev;
			colIoRevisionCode.ToolTipText = OutIssueHistoryItem.RevisionCodeProperty.FriendlyName;

			gridOutIssueHistory.AddBlankFillColumn();
			gridOutIssueHistory.AutoGenerateColumns = false;
			gridOutIssueHistory.DataSource = bindOutIssueHistory;
			gridOutIssueHistory.EndInit();
		}

		private void SetUpContextMenu()
		{
			var menu = new ContextMenuStrip();
			var items = menu.Items;
			// Menu entries reuse existing buttons with their handlers. Ctrl+O opens the document
			// and Ctrl+A selects all, and separators split the groups.
			var mi1 = items.Add(btnOpenDocument, OpenDocument);
			mi1.Text = StringsCtw.OpenDocument;
			mi1.ShortcutKeys = Keys.O | Keys.Control;
			var mi2 = items.Add(btnPrintDocument, toolTip, null, true);
			mi2.DropDownItems.AddRangeClone(menuPrint.Items);
			items.Add(btnOpenFileLocationDocument, toolTip, OpenFileLocation);
			items.Add("-");
			items.AddRangeClone(menuMore.Items);
			items.Add("-");
			items.Add(btnAutoSortDocumentsRevisions, toolTip, AutoSortDocumentsRevisions);
			items.Add("-");
			items.Add(btnCreatePdfBinder, toolTip, CreatePdfBinder);
			items.Add("-");
			var mi3 = items.Add(Dravidor.Windows.StringsWin.SelectAll, SelectAll);
			mi3.ShortcutKeys = Keys.A | Keys.Control;
			grid.ContextMenuStrip = menu;
		}

		public override void OnObjectSaved(object obj)
		{
			// A saved object is first tried as an owner. It is tried as a document collection only
			// when the owner step reports false.
			if (OnOwnerSaved(obj))
				return;

			if (OnDocumentCollectionSaved(obj))
				return;
		}

		private bool OnOwnerSaved(object obj)
		{
			Dravidor.Business.IHasId owner = obj as Dravidor.Business.IHasId;
			if (owner == null)
				return false;

			// A single edited document takes precedence: its result is returned and m_documents is
			// not checked.
			if (m_document != null)
				return m_document.OnOwnerSaved(owner);

			bool ownerSet = false;
			if (m_documents != null)
			{
				// Every document is told, not just up to the first match, and the result is true
				// if any of them took the owner.
				foreach (Document item in m_documents)
				{
					if (item.OnOwnerSaved(owner))
						ownerSet = true;
				}
			}
			return ownerSet;
		}

		private bool OnDocumentCollectionSaved(object obj)
		{
			DocumentCollection collection = obj as DocumentCollection;
			if (collection == null)
				return false;

			// Unlike the owner case, both the single document and the list are notified. The
			// result is true for any collection, whether or not a document changed.
			if (m_document != null)
				m_document.OnDocumentCollectionSaved(collection);

			if (m_documents != null)
			{
				foreach (Document item in m_documents)
					item.OnDocumentCollectionSaved(collection);
			}

			return true;
		}
	}
}
