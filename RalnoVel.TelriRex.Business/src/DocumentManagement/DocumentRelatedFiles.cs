/*
 * The editable child list of a Document's related files. Its Parent is that Document, and each
 * DocumentRelatedFile reaches the document through it. Child_Fetch fills the list from a
 * DalEfDocumentRelatedFiles list of EF rows, and AddNewCore adds a new item with a fresh id when a
 * bound control asks for one. Other members look an item up by id, set the review flag on every
 * item, and gather the broken-rule text of all items.
 */
using System;
using System.Text;
using Csla;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.DocumentManagement
{
	//===========================================================================================
	// DocumentRelatedFiles
	//===========================================================================================

	//-------------------------------------------------------------------------------------------
	[Serializable]
	public class DocumentRelatedFiles : CoreBusinessListBase<DocumentRelatedFiles, DocumentRelatedFile>
	{
		//-------------------------------------------------------------------------------------------
		internal Document Document { get { return Parent as Document; } }

		//-------------------------------------------------------------------------------------------
		protected override object AddNewCore()
		{
			// Creates the item through Child_Create, so it has a new Guid before it is shown.
			DocumentRelatedFile item = DocumentRelatedFile.NewDocumentRelatedFile();
			Add(item);
			return item;
		}

		//-------------------------------------------------------------------------------------------
		/// <summary>
		/// Gets a DocumentRelatedFile by identifier.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>The resulting DocumentRelatedFile.</returns>
		public DocumentRelatedFile GetDocumentRelatedFile(Guid id)
		{
			// Linear search that returns the first item with the id, or null.
			foreach (DocumentRelatedFile documentRelatedFile in this)
				if (documentRelatedFile.Id == id) return documentRelatedFile;
			return null;
		}

		#region Factory Methods

		//-------------------------------------------------------------------------------------------
		internal static DocumentRelatedFiles NewDocumentRelatedFiles() { return DataPortal.CreateChild<DocumentRelatedFiles>(); }
		internal static DocumentRelatedFiles GetDocumentRelatedFiles(DalEfDocumentRelatedFiles data) { return DataPortal.FetchChild<DocumentRelatedFiles>(data); }

		//-------------------------------------------------------------------------------------------
		private void Child_Fetch(DalEfDocumentRelatedFiles data)
		{
			// Null data leaves the list empty.
			if (data == null) return;

			RaiseListChangedEvents = false;
			// Notifications are suppressed while loading, then restored.
			foreach (var item in data) Add(DocumentRelatedFile.GetDocumentRelatedFile(item));
			RaiseListChangedEvents = true;
		}
		#endregion Factory Methods

		//-------------------------------------------------------------------------------------------
		public void SetAllIsReviewRequired(bool value)
		{
			// Each assignment goes through the item's setter, so only items whose value actually
			// changes become dirty.
			foreach (DocumentRelatedFile documentRelatedFile in this) documentRelatedFile.IsReviewRequired = value;
		}

		//-------------------------------------------------------------------------------------------
		public string BrokenRules
		{
			get
			{
				StringBuilder retVal = new StringBuilder();
				foreach (DocumentRelatedFile documentRelatedFile in this)
				{
					// Items with no broken rules give an empty string and are skipped. Every other
					// item adds one line, so the result is empty when all items are valid.
					string rules = documentRelatedFile.BrokenRulesCollection.ToString();
					if (rules != string.Empty) retVal.AppendLine(rules);
				}

				return retVal.ToString();
			}
		}
	} // class DocumentRelatedFiles
}
