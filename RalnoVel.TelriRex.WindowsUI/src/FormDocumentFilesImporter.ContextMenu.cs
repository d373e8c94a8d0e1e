/*
 * Builds the file grid's context menu from the form's toolbar buttons and shared tooltip, binding
 * each entry to the same handler the button uses, then gives the result to the grid. Which entries
 * appear depends on whether the form edits a new single document.
 */
using RalnoVel.TelriRex.Business;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.Reports;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormDocumentFilesImporter : FormBaseDialog, IHasPreviewHandler
	{
		/// <summary>
		/// When isNewSingleDocument is true, the add, delete, extraction and select-all entries are
		/// left out, so only open, open folder and rename remain.
		/// </summary>
		private void SetUpContextMenu(bool isNewSingleDocument = false)
		{
			ContextMenuStrip contextMenu = new ContextMenuStrip();
			ToolStripItemCollection items = contextMenu.Items;

			// Rows related
			// ==========================================================================================

			if (!isNewSingleDocument)
			{
				// Add: 
				items.Add(btnAddFiles, toolTip, AddFiles);

				// Delete: 
				items.Add(btnDelete, toolTip, Delete);

				// "-" ----------------------
				contextMenu.Items.Add("-");
			}

			// Open: 
			ToolStripMenuItem tsmOpen = items.Add(btnOpenFile, toolTip, OpenFile);
			// Ctrl+O is shown next to the entry.
			tsmOpen.ShowShortcutKeys = true; tsmOpen.ShortcutKeys = Keys.O | Keys.Control;

			// Open containing folder: 
			items.Add(btnOpenFileLocation, toolTip, OpenFileLocation);

			// "-" ----------------------
			items.Add("-");

			// Rename: 
			items.Add(btnRenameFile, toolTip, RenameFile);

			// "-" ----------------------
			if (!isNewSingleDocument)
			{
				// This separator is added only when the extraction group follows, so the menu
				// never ends on a separator.
				items.Add("-");
			}

			if (!isNewSingleDocument)
			{
				// Extract archive: 
				items.Add(btnExtractArchive, toolTip, ExtractArchive);

				// Extract the pages of a selected document to separate images: 
				items.Add(btnExtractPdfPages, toolTip, ExtractPdfPages);

				// "-" ----------------------
				items.Add("-");

				//  HIGHLIGHT ALL ITEMS
				ToolStripMenuItem tsmShowAll = items.Add(Dravidor.Windows.StringsWin.HighlightAllItems, SelectAll);
				// Ctrl+A is shown next to the entry.
				tsmShowAll.ShowShortcutKeys = true; tsmShowAll.ShortcutKeys = Keys.A | Keys.Control;
			}

			grid.MoveMenuItemsFrom(contextMenu);
		}

		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
