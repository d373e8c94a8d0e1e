using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Marked serializable so instances can be serialized as a whole when passed between tiers.
    /// Every property type must stay serializable, including the Project and Job references.
    /// </summary>
    [Serializable]
    public class DrawingInfoDto
    {
        public IProjectConfig Project { get; set; }
        public Dravidor.Cooperative.Business.IJobConfig Job { get; set; }
        public Guid Id { get; set; }
        public Guid JobId { get; set; }
        /// <summary>
        /// Nullable because a drawing need not be linked to a model. Null means no model, not an
        /// empty Guid.
        /// </summary>
        public Guid? ModelId { get; set; }
        public Dravidor.Cooperative.Business.FolderTypeAPJ ModelFolderType { get; set; }
        public string ModelFileName { get; set; }
        public string Category { get; set; }
        public string Number { get; set; }
        public Guid CurrentRevisionId { get; set; }
        public short Construction { get; set; }
        public short Tender { get; set; }
        public short Approval { get; set; }
        public short Preliminary { get; set; }
        public short WorkInProgress { get; set; }
        public bool AsBuilt { get; set; }
        public bool IsPublicIssue { get; set; }
        public bool IsRedundant { get; set; }
        public CheckPrint CheckPrint { get; set; }
        public string AlternativeNumber { get; set; }
        public string RevisionAlternativeCode { get; set; }
        public DateTime CurrentRevisionDateUtc { get; set; }
        public string RevisionStatus { get; set; }
        public string RevisionDescription { get; set; }
        public string RevisionTags { get; set; }
        public string RevisionNotes { get; set; }
        public Dravidor.Cooperative.Business.FolderTypeAPJ FolderType { get; set; }
        public string Folder { get; set; }
        public string NameFormat { get; set; }
        /// <summary>
        /// Call before storing or showing the record. It affects only the text properties listed
        /// here; Guid, numeric, bool and reference properties keep their values.
        /// </summary>
        public void SetNullStringsToEmpty()
        {
            // Each text property is reassigned from ToStringEmpty, so calling this again leaves
            // the values as they are.
            ModelFileName = ModelFileName.ToStringEmpty();
            Category = Category.ToStringEmpty();
            Number = Number.ToStringEmpty();
            AlternativeNumber = AlternativeNumber.ToStringEmpty();
            RevisionAlternativeCode = RevisionAlternativeCode.ToStringEmpty();
            RevisionStatus = RevisionStatus.ToStringEmpty();
            RevisionDescription = RevisionDescription.ToStringEmpty();
            RevisionTags = RevisionTags.ToStringEmpty();
            RevisionNotes = RevisionNotes.ToStringEmpty();
            Folder = Folder.ToStringEmpty();
            NameFormat = NameFormat.ToStringEmpty();
        }
    }
}
