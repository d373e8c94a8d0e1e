/*
 * Holds the document revisions attached to one incoming transmittal. Either AddNew overload builds
 * a child from a DocumentRevisionInfo or a DocumentRevision, together with the parent
 * transmittal's Id and PathData. Both overloads return the existing entry instead of adding a
 * second one with the same revision id. Loading runs through GetInTransmittalDocumentRevisions and
 * Child_Fetch, and UpdateData later refreshes each entry whose document is found.
 */
using System;
using System.Collections.Generic;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    [Serializable]
    public class InTransmittalDocumentRevisions : CoreBusinessListBase<InTransmittalDocumentRevisions, InTransmittalDocumentRevision>
    {
        internal InTransmittal InTransmittal { get { return Parent as InTransmittal; } }

        /// <summary>
        /// Needs the list to sit under an InTransmittal, because InTransmittal.Id and PathData are
        /// read. Calling it twice with the same revision id returns the first instance, and the
        /// count stays at one.
        /// </summary>
        public InTransmittalDocumentRevision AddNew(DocumentRevisionInfo documentRevisionInfo)
        {
            var existing = GetItem(documentRevisionInfo.Id);
            if (existing != null)
                return existing;

            var newItem = InTransmittalDocumentRevision.NewInTransmittalDocumentRevision(
                InTransmittal.Id, documentRevisionInfo.DocumentId, documentRevisionInfo.Id,
                documentRevisionInfo.Number.Value, documentRevisionInfo.AlternativeNumber.Value, 
                documentRevisionInfo.RevisionCode, documentRevisionInfo.Title1, documentRevisionInfo.Title2,
                documentRevisionInfo.Title3, documentRevisionInfo.Title4,
                documentRevisionInfo.RevisionFileName, InTransmittal.PathData);
            
            Add(newItem);
            return newItem;
        }

        /// <summary>
        /// Number, titles and alternative number come from the revision's owning document, while
        /// code and file name come from the revision itself.
        /// </summary>
        public InTransmittalDocumentRevision AddNew(DocumentRevision revision)
        {            
            var document = revision.Document;
            var existing = GetItem(revision.Id);
            if (existing != null)
                return existing;

            var newItem = InTransmittalDocumentRevision.NewInTransmittalDocumentRevision(
                InTransmittal.Id, document.Id, revision.Id,
                document.Number, document.AlternativeNumber, revision.Code, document.Title1, document.Title2,
                document.Title3, document.Title4, revision.FileName, InTransmittal.PathData);
            
            Add(newItem);
            return newItem;
        }

        /// <summary>
        /// Linear scan that returns null when no entry has that revision id.
        /// </summary>
        public InTransmittalDocumentRevision GetItem(Guid revisionId)
        {
            foreach (var item in this)
                if (item.DocumentRevisionId == revisionId)
                    return item;

            return null;
        }
        
        /// <summary>
        /// Entries whose DocumentId is not found in documents keep their current values.
        /// </summary>
        public void UpdateData(Documents documents)
        {
            foreach (var item in this)
            {
                var doc = documents.GetDocument(item.DocumentId);
                if (doc != null)
                    item.UpdateData(doc);
            }
        }

        /// <summary>
        /// Builds an empty list directly with the constructor, without a data portal call.
        /// </summary>
        internal static InTransmittalDocumentRevisions NewInTransmittalDocumentRevisions()
        {
            return new InTransmittalDocumentRevisions();
        }

        internal static InTransmittalDocumentRevisions GetInTransmittalDocumentRevisions(IEnumerable<InTransmittalDocumentRevisionData> data)
        {
            return DataPortal.FetchChild<InTransmittalDocumentRevisions>(data);
        }
        
        private void Child_Fetch(IEnumerable<InTransmittalDocumentRevisionData> data)
        {
            if (data == null)
                return;

            // List-changed events are off during the bulk load so bound views are not notified
            // once per item, then turned back on; a null sequence leaves the list empty.
            RaiseListChangedEvents = false;
            foreach (var item in data)
                Add(InTransmittalDocumentRevision.GetInTransmittalDocumentRevision(item));
            RaiseListChangedEvents = true;            
        }
    }
}
