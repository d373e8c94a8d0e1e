using System;
using System.Collections.Generic;
using System.Text;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Implements a list of documentRevisions (child objects).
    /// </summary>
    [Serializable()]
    public class DocumentRevisions : SortOrderListBase<DocumentRevisions, DocumentRevision>
    {
        /// <summary>
        /// Returns null when the list has no parent or the parent is not a
        /// DocumentManagement.Document.
        /// </summary>
        internal DocumentManagement.Document Document
        {
            get { return Parent as DocumentManagement.Document; }
        }

        /// <summary>
        /// New items always take NextSortOrder, so they land at the end until AutoSortOrder moves
        /// them.
        /// </summary>
        protected override object AddNewCore()
        {
            var item = DocumentRevision.NewDocumentRevision();
            item.SortOrder = NextSortOrder;
            Add(item);
            return item;
        }

        internal DocumentRevision AddNew(Guid id)
        {
            var item = DocumentRevision.NewDocumentRevision(id);
            item.SortOrder = NextSortOrder;
            Add(item);
            return item;
        }



        /// <summary>
        /// Gets the documentRevision with the given ID, returning null if there isn't one.
        /// </summary>
        /// <param name="id">The documentRevision ID.</param>
        public DocumentRevision GetDocumentRevision(Guid id)
        {
            foreach (DocumentRevision documentRevision in this)
                if (documentRevision.Id == id)
                    return documentRevision;
            return null;
        }

        /// <summary>
        /// Returns null on an empty list. When two revisions share the latest date, the first one
        /// met in list order wins, because the comparison is strict.
        /// </summary>
        public DocumentRevision GetLatestDocumentRevision()
        {
            DocumentRevision latestDocumentRevision = null;
            foreach (DocumentRevision documentRevision in this)
                if (latestDocumentRevision == null || documentRevision.Date > latestDocumentRevision.Date)
                    latestDocumentRevision = documentRevision;
            return latestDocumentRevision;
        }

        /// <summary>
        /// The current revision is the last item by sort order, not the one with the latest date,
        /// so it can differ from GetLatestDocumentRevision.
        /// </summary>
        internal DocumentRevision GetCurrentRevision()
        {
            return GetLastSortedItem();
        }

        /// <summary>
        /// Each revision is re-placed one at a time, then the sort orders are renumbered so gaps or
        /// negatives left by the moves are removed.
        /// </summary>
        public void AutoSortOrder(bool lettersBeforeNumbers)
        {
            foreach (DocumentRevision documentRevision in this)
                AutoSortOrder(documentRevision, lettersBeforeNumbers);

            NormaliseSortOrder();
        }

        public void AutoSortOrder(DocumentRevision documentRevision, bool lettersBeforeNumbers)
        {
            // Items that are not in this list are ignored rather than added.
            if (!Contains(documentRevision)) return;

            //After the item is added the sortOrder is often wrong and the code is always wrong
            MoveToLast(documentRevision);
            //Get sorted items - the documentRevision being sorted is the last item.
            List<DocumentRevision> sortedItems = GetSortedItems();

            // Only the revision's own code is wrapped for comparison. Inside the loop it is
            // compared by plain string equality first, then by SortValueItem order.
            SortValueItem code = new SortValueItem(documentRevision.Code);
            bool codeBeginsWithLetter = documentRevision.CodeBeginsWithLetter;
            bool codeBeginsWithNumber = documentRevision.CodeBeginsWithNumber;

            int index;
            // Walks upward from the end. Each MoveUp swaps the revision one step above the item
            // just passed, and the first in-order comparison stops the walk.
            for (index = sortedItems.Count - 1; index >= 0; index--)
            {
                DocumentRevision item = sortedItems[index];

                // The revision being placed starts as the last sorted item, so the walk meets
                // itself once and skips it.
                if (item == documentRevision) continue;

                //Check if code is the same as previous code.
                if (code.Value == item.Code)
                {
                    //the one with the latest date is earlier in the order
                    if (documentRevision.Date < item.Date)
                    {
                        MoveUp(documentRevision);
                        continue;
                    }
                }

                SortValueItem itemCode = new SortValueItem(item.Code);
                bool itemCodeBeginsWithLetter = item.CodeBeginsWithLetter;
                bool itemCodeBeginsWithNumber = item.CodeBeginsWithNumber;

                // A letter code passing a number code (or the reverse) always moves up, whatever
                // the codes compare as. For example, with lettersBeforeNumbers true, "A" moves
                // above "1".
                bool moveUp =
                    (
                        codeBeginsWithLetter &&
                        itemCodeBeginsWithNumber &&
                        lettersBeforeNumbers
                    ) 
                    ||
                    (
                        codeBeginsWithNumber &&
                        itemCodeBeginsWithLetter &&
                        lettersBeforeNumbers == false
                    );

                //It is in the wrong order rewgardless of comparisons.
                if (moveUp) 
                { 
                    // Codes that begin with neither a letter nor a number reach none of the
                    // branches below, so the walk goes on past them without moving.
                    MoveUp(documentRevision); 
                    continue; 
                }

                //If they both begin with a letter compare them.
                if (codeBeginsWithLetter && itemCodeBeginsWithLetter)
                {
                    // Within the same kind, a smaller code moves up. An equal or greater code ends
                    // the walk, because the items above it are assumed to be already in order.
                    if (code.CompareTo(itemCode) < 0)
                    {
                        MoveUp(documentRevision);
                        continue;
                    }
                    else
                        break;
                }

                //If they both begin with a number compare them.
                if (codeBeginsWithNumber && itemCodeBeginsWithNumber)
                {
                    if (code.CompareTo(itemCode) < 0)
                    {
                        MoveUp(documentRevision);
                        continue;
                    }
                    else
                        break;
                }
            }
        }

        static StringComparer s_stringComparer = StringComparer.CurrentCultureIgnoreCase;

        public string BrokenRules
        {
            get
            {
                // Each revision's rules go on their own line, and revisions with no broken rules
                // are left out. The result is empty when nothing is broken.
                StringBuilder sb = new StringBuilder();
                foreach (DocumentRevision item in this)
                {
                    string brokenRules = item.BrokenRulesCollection.ToString();
                    if (brokenRules != string.Empty) sb.AppendLine(brokenRules);
                }
                return sb.ToString();
            }
        }


        // <remarks>
        // DataPortal.FetchChild() calls the class's parameterless constructor, not the factory methods. In this case, the constructor is created by the compiler, because none are specified.
        // </remarks>

        /// <summary>
        /// Creates a new DocumentRevisions object.
        /// </summary>
        internal static DocumentRevisions NewDocumentRevisions()
        {
            return DataPortal.CreateChild<DocumentRevisions>();
        }

        /// <summary>
        /// Gets a DocumentRevisions collection child object.
        /// </summary>
        internal static DocumentRevisions GetDocumentRevisions(DalEfDocumentRevisions data)
        {
            return DataPortal.FetchChild<DocumentRevisions>(data);
        }

        /// <summary>
        /// Loads a DocumentRevisions collection child object.
        /// Called from GetDocumentRevisions().
        /// </summary>
        private void Child_Fetch(DalEfDocumentRevisions data)
        {
			// A null source leaves the collection empty rather than failing.
			if (data == null) return;

            // List change events are off during the bulk load, so binding does not react to each
            // Add. They must be turned back on at the end.
            RaiseListChangedEvents = false;

            //Normalise careflag
            bool normaliseSortOrder = false;

            foreach (DalEf.DocumentRevision dal in data)
            {
                // A negative stored sort order marks data that needs renumbering once everything
                // has loaded.
                if (dal.SortOrder < 0) normaliseSortOrder = true;
                DocumentRevision documentRevision = DocumentRevision.GetDocumentRevision(dal);
                Add(documentRevision);
            }

            //Normalise careflag
            if (normaliseSortOrder) NormaliseSortOrder();

            RaiseListChangedEvents = true;
        }
    }

}
