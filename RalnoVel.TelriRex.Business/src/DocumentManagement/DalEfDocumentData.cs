/*
 * Extends the owned folder item data with the stored rows of a document and its operator, date,
 * numeric and string fields, plus its collection type and edit flag. The revision and related file
 * lists are created in the constructor and can only be set inside this class, so they are not null
 * after construction.
 */
using System;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    internal class DalEfDocumentData : DalEfOwnedFolderItemData
    {
        public DalEf.Document Document { get; set; }
        public DalEf.DocumentOperator DocumentOperator { get; set; }
        public DalEf.DocumentDate DocumentDate { get; set; }
        public DalEf.DocumentNumeric DocumentNumeric { get; set; }
        public DalEf.DocumentStringAD DocumentStringAD { get; set; }
        public DalEf.DocumentStringEP DocumentStringEP { get; set; }
        public DalEf.DocumentStringRZ DocumentStringRZ { get; set; }
        public Guid DocumentCollectionTypeId { get; set; }
        public DalEfDocumentRevisions Revisions { get; private set; }
        public DalEfDocumentRelatedFiles RelatedFiles { get; private set; }
        public bool CanEdit { get; set; }

        public DalEfDocumentData()
        {
            Revisions = new DalEfDocumentRevisions();
            RelatedFiles = new DalEfDocumentRelatedFiles();
        }
    }
}
