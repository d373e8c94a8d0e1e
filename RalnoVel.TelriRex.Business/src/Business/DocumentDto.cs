/*
 * Carries one document row in a single data transfer object. It travels with its related operator,
 * date, numeric and string value rows, its collection type, name and owner, its revisions and
 * related files, and an edit flag.
 */
using System;
using RalnoVel.TelriRex.DalEf;
using RalnoVel.TelriRex.DocumentManagement;
using DocumentOperator = RalnoVel.TelriRex.DalEf.DocumentOperator;

namespace RalnoVel.TelriRex.Business
{
    internal class DocumentDto : OwnedFolderItemOwnerNameDto
    {
        public DalEf.Document Document { get; set; }
        public DocumentOperator DocumentOperator { get; set; }
        public DocumentDate DocumentDate { get; set; }
        public DocumentNumeric DocumentNumeric { get; set; }
        public DocumentStringAD DocumentStringAD { get; set; }
        public DocumentStringEP DocumentStringEP { get; set; }
        public DocumentStringRZ DocumentStringRZ { get; set; }

        public Guid DocumentCollectionTypeId { get; set; }
        public string DocumentCollectionName { get; set; }
        public string DocumentCollectionOwner { get; set; }

        public DalEfDocumentRevisions Revisions { get; private set; }
        public DalEfDocumentRelatedFiles RelatedFiles { get; private set; }

        public bool CanEdit { get; set; }

        /// <summary>
        /// Revisions and RelatedFiles have private setters, so they are created here and callers
        /// fill the existing collections rather than replacing them.
        /// </summary>
        public DocumentDto() : base()
        {
            Revisions = new DalEfDocumentRevisions();
            RelatedFiles = new DalEfDocumentRelatedFiles();
        }
    }
}
