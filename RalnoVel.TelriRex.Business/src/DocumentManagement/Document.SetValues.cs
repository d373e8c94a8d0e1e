/*
 * Routes a property kind plus a value to the matching typed property on a document, and exposes
 * the document's current revision through pass-through properties and file-path builders. The
 * object overload of SetValue converts the value according to the group the kind belongs to, then
 * calls one of the typed overloads: string, int, double, bool, or flag-plus-date. Any kind outside
 * those groups falls through to the string overload as text. The revisions list and the revision
 * code scheme are created lazily on first read through the CSLA field manager. The current
 * revision is looked up again on every access by the Revision* properties. File paths come from
 * the revision code scheme, built from a folder, the trimmed number, the first title and a
 * revision code.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.Design;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;

using Csla;
using Csla.Data;
using RalnoVel.TelriRex.Business;
using DocumentRevision = RalnoVel.TelriRex.Business.DocumentRevision;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Poco;
using Dravidor.SqlClient.Csla;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public partial class Document : CtCategoryOwnedFolderItemBase<Document>, IHasFileExtension, ITagsNotes, IHasDocumentRevisionCodeScheme, IAuthorisationCanEdit
    {
		#region Set Value Methods

		/// <summary>
		/// Entry point for untyped input, such as values read from a grid or an import. The switch
		/// only chooses a conversion. The typed overload it calls then picks the property, so each
		/// kind listed here must also have a case in the overload it is sent to, or the value is
		/// converted and then dropped.
		/// </summary>
		public void SetValue(DocumentPropertyTypeEnum propertyType, object value)
		{
            switch (propertyType)
            {
                case DocumentPropertyTypeEnum.SheetNumber :
                case DocumentPropertyTypeEnum.SheetTotal :
                case DocumentPropertyTypeEnum.Quantity :
                case DocumentPropertyTypeEnum.IntegerNumber :
                    // Convert.ToInt32 returns 0 for null and rounds a double half to even, so 2.5
                    // becomes 2 and 3.5 becomes 4. It throws FormatException for text such as
                    // "abc", and the exception leaves the property unchanged.
                    int integer = Convert.ToInt32(value);
                    // Because integer is declared int, overload resolution binds this call to the
                    // int overload. If the local were typed object, the call would recurse into
                    // this method forever.
                    SetValue(propertyType, integer);
                    return;
                case DocumentPropertyTypeEnum.Tax :
                case DocumentPropertyTypeEnum.Total :
                case DocumentPropertyTypeEnum.DecimalNumber :
                case DocumentPropertyTypeEnum.Cost :
                case DocumentPropertyTypeEnum.Price :
                case DocumentPropertyTypeEnum.Amount :
                case DocumentPropertyTypeEnum.AmountPaid :
                case DocumentPropertyTypeEnum.Subtotal :
                    double dbl = Convert.ToDouble(value);
                    SetValue(propertyType, dbl);
                    return;
                case DocumentPropertyTypeEnum.IsAssigned :
                case DocumentPropertyTypeEnum.IsFlagged :
                case DocumentPropertyTypeEnum.IsReleased :
                    // Convert.ToBoolean accepts "True" or "False" in any letter case and treats
                    // any nonzero number as true. It throws FormatException for words such as
                    // "yes", and null gives false.
                    bool boolean = Convert.ToBoolean(value);
                    SetValue(propertyType, boolean);
                    return;
                case DocumentPropertyTypeEnum.DateArchived :
                case DocumentPropertyTypeEnum.CreatedDate :
                case DocumentPropertyTypeEnum.DrawnDate :
                case DocumentPropertyTypeEnum.CheckedDate :
                case DocumentPropertyTypeEnum.ApprovedDate :
                case DocumentPropertyTypeEnum.DesignedDate :
                case DocumentPropertyTypeEnum.VerifiedDate :
                case DocumentPropertyTypeEnum.DirectedDate :
                case DocumentPropertyTypeEnum.AuthorisedDate :
                case DocumentPropertyTypeEnum.DateAccepted :
                case DocumentPropertyTypeEnum.DateCopyrighted :
                case DocumentPropertyTypeEnum.DateSubmitted :
                case DocumentPropertyTypeEnum.DateReleased :
                case DocumentPropertyTypeEnum.DateTaken :
                    // Null is the only input that clears a date. It sends a false flag to the
                    // flag-plus-date overload, which writes the date only when the flag is true,
                    // so the MinValue argument is never stored.
                    if (value != null)
                    {
                        // Only null reaches the clearing branch. An empty string goes to
                        // Convert.ToDateTime, which throws FormatException for it, and a string is
                        // parsed with the current culture.
                        DateTime date = Convert.ToDateTime(value);
                        SetValue(propertyType, true, date);
                    }
                    else SetValue(propertyType, false, DateTime.MinValue);
                    return;
            }
            // Every kind not grouped above ends here. Null becomes an empty string, so text
            // properties get "" rather than null. Other values go through ToString, so passing the
            // int 3 for Season stores "3".
            string str = value != null ? value.ToString() : string.Empty;
		    SetValue(propertyType, str);
		}

	    /// <summary>
	    /// Assigns text to the property named by the kind. Kinds with no case here, such as the
	    /// numeric, boolean and date kinds or any unlisted kind, are ignored without error. Calling
	    /// this overload directly with a date kind therefore does nothing.
	    /// </summary>
	    public void SetValue(DocumentPropertyTypeEnum propertyType, string value)
	    {
            switch (propertyType)
            {
                case DocumentPropertyTypeEnum.Category :
                    Category = value;
                    break;
                case DocumentPropertyTypeEnum.Type :
                    Type = value;
                    break;
                case DocumentPropertyTypeEnum.Number :
                    Number = value;
                    break;
                case DocumentPropertyTypeEnum.AlternativeNumber :
                    AlternativeNumber = value;
                    break;
                case DocumentPropertyTypeEnum.Title1 :
                    Title1 = value;
                    break;
                case DocumentPropertyTypeEnum.Title2 :
                    Title2 = value;
                    break;
                case DocumentPropertyTypeEnum.Title3 :
                    Title3 = value;
                    break;
                case DocumentPropertyTypeEnum.Title4 :
                    Title4 = value;
                    break;
                case DocumentPropertyTypeEnum.CreatedBy :
                    CreatedBy = value;
                    break;
                case DocumentPropertyTypeEnum.CreatedCertification :
                    CreatedCertification = value;
                    break;
                case DocumentPropertyTypeEnum.CreatedSignature :
                    CreatedSignature = value;
                    break;
                case DocumentPropertyTypeEnum.DrawnBy :
                    DrawnBy = value;
                    break;
                case DocumentPropertyTypeEnum.DrawnCertification :
                    DrawnCertification = value;
                    break;
                case DocumentPropertyTypeEnum.DrawnSignature :
                    DrawnSignature = value;
                    break;
                case DocumentPropertyTypeEnum.CheckedBy :
                    CheckedBy = value;
                    break;
                case DocumentPropertyTypeEnum.CheckedCertification :
                    CheckedCertification = value;
                    break;
                case DocumentPropertyTypeEnum.CheckedSignature :
                    CheckedSignature = value;
                    break;
                case DocumentPropertyTypeEnum.ApprovedBy :
                    ApprovedBy = value;
                    break;
                case DocumentPropertyTypeEnum.ApprovedCertification :
                    ApprovedCertification = value;
                    break;
                case DocumentPropertyTypeEnum.ApprovedSignature :
                    ApprovedSignature = value;
                    break;
                case DocumentPropertyTypeEnum.DesignedBy :
                    DesignedBy = value;
                    break;
                case DocumentPropertyTypeEnum.DesignedCertification :
                    DesignedCertification = value;
                    break;
                case DocumentPropertyTypeEnum.DesignedSignature :
                    DesignedSignature = value;
                    break;
                case DocumentPropertyTypeEnum.VerifiedBy :
                    VerifiedBy = value;
                    break;
                case DocumentPropertyTypeEnum.VerifiedCertification :
                    VerifiedCertification = value;
                    break;
                case DocumentPropertyTypeEnum.VerifiedSignature :
                    VerifiedSignature = value;
                    break;
                case DocumentPropertyTypeEnum.DirectedBy :
                    DirectedBy = value;
                    break;
                case DocumentPropertyTypeEnum.DirectedCertification :
                    DirectedCertification = value;
                    break;
                case DocumentPropertyTypeEnum.DirectedSignature :
                    DirectedSignature = value;
                    break;
                case DocumentPropertyTypeEnum.AuthorisedBy :
                    AuthorisedBy = value;
                    break;
                case DocumentPropertyTypeEnum.AuthorisedCertification :
                    AuthorisedCertification = value;
                    break;
                case DocumentPropertyTypeEnum.AuthorisedSignature :
                    AuthorisedSignature = value;
                    break;
                case DocumentPropertyTypeEnum.Abstract :
                    Abstract = value;
                    break;
                case DocumentPropertyTypeEnum.Account :
                    Account = value;
                    break;
                case DocumentPropertyTypeEnum.Album :
                    Album = value;
                    break;
                case DocumentPropertyTypeEnum.Alternative :
                    Alternative = value;
                    break;
                case DocumentPropertyTypeEnum.Artist :
                    Artist = value;
                    break;
                case DocumentPropertyTypeEnum.Author :
                    Author = value;
                    break;
                case DocumentPropertyTypeEnum.Available :
                    Available = value;
                    break;
                case DocumentPropertyTypeEnum.Cast :
                    Cast = value;
                    break;
                case DocumentPropertyTypeEnum.Classification :
                    Classification = value;
                    break;
                case DocumentPropertyTypeEnum.Client :
                    Client = value;
                    break;
                case DocumentPropertyTypeEnum.Comment :
                    Comment = value;
                    break;
                case DocumentPropertyTypeEnum.Compilation :
                    Compilation = value;
                    break;
                case DocumentPropertyTypeEnum.Composer :
                    Composer = value;
                    break;
                case DocumentPropertyTypeEnum.Contact :
                    Contact = value;
                    break;
                case DocumentPropertyTypeEnum.Contributor :
                    Contributor = value;
                    break;
                case DocumentPropertyTypeEnum.Copyright :
                    Copyright = value;
                    break;
                case DocumentPropertyTypeEnum.Coverage :
                    Coverage = value;
                    break;
                case DocumentPropertyTypeEnum.Department :
                    Department = value;
                    break;
                case DocumentPropertyTypeEnum.Description :
                    Description = value;
                    break;
                case DocumentPropertyTypeEnum.DiscNumber :
                    DiscNumber = value;
                    break;
                case DocumentPropertyTypeEnum.Discipline :
                    Discipline = value;
                    break;
                case DocumentPropertyTypeEnum.Division :
                    Division = value;
                    break;
                case DocumentPropertyTypeEnum.EpisodeId :
                    EpisodeId = value;
                    break;
                case DocumentPropertyTypeEnum.EpisodeNumber :
                    EpisodeNumber = value;
                    break;
                case DocumentPropertyTypeEnum.Event :
                    Event = value;
                    break;
                case DocumentPropertyTypeEnum.Extent :
                    Extent = value;
                    break;
                case DocumentPropertyTypeEnum.Format :
                    Format = value;
                    break;
                case DocumentPropertyTypeEnum.Genre :
                    Genre = value;
                    break;
                case DocumentPropertyTypeEnum.Grouping :
                    Grouping = value;
                    break;
                case DocumentPropertyTypeEnum.Identifier :
                    Identifier = value;
                    break;
                case DocumentPropertyTypeEnum.Importance :
                    Importance = value;
                    break;
                case DocumentPropertyTypeEnum.Issued :
                    Issued = value;
                    break;
                case DocumentPropertyTypeEnum.Label :
                    Label = value;
                    break;
                case DocumentPropertyTypeEnum.Language :
                    Language = value;
                    break;
                case DocumentPropertyTypeEnum.License :
                    License = value;
                    break;
                case DocumentPropertyTypeEnum.Location :
                    Location = value;
                    break;
                case DocumentPropertyTypeEnum.Mediator :
                    Mediator = value;
                    break;
                case DocumentPropertyTypeEnum.Medium :
                    Medium = value;
                    break;
                case DocumentPropertyTypeEnum.Modified :
                    Modified = value;
                    break;
                case DocumentPropertyTypeEnum.Month :
                    Month = value;
                    break;
                case DocumentPropertyTypeEnum.MultilineText :
                    MultilineText = value;
                    break;
                case DocumentPropertyTypeEnum.Network :
                    Network = value;
                    break;
                case DocumentPropertyTypeEnum.Orientation :
                    Orientation = value;
                    break;
                case DocumentPropertyTypeEnum.Priority :
                    Priority = value;
                    break;
                case DocumentPropertyTypeEnum.Producer :
                    Producer = value;
                    break;
                case DocumentPropertyTypeEnum.Provenance :
                    Provenance = value;
                    break;
                case DocumentPropertyTypeEnum.Publisher :
                    Publisher = value;
                    break;
                case DocumentPropertyTypeEnum.References :
                    References = value;
                    break;
                case DocumentPropertyTypeEnum.Relation :
                    Relation = value;
                    break;
                case DocumentPropertyTypeEnum.Remark :
                    Remark = value;
                    break;
                case DocumentPropertyTypeEnum.Replaces :
                    Replaces = value;
                    break;
                case DocumentPropertyTypeEnum.Rights :
                    Rights = value;
                    break;
                case DocumentPropertyTypeEnum.RightsHolder :
                    RightsHolder = value;
                    break;
                case DocumentPropertyTypeEnum.Scale :
                    Scale = value;
                    break;
                case DocumentPropertyTypeEnum.Screenwriter :
                    Screenwriter = value;
                    break;
                case DocumentPropertyTypeEnum.Season :
                    Season = value;
                    break;
                case DocumentPropertyTypeEnum.Sensitivity :
                    Sensitivity = value;
                    break;
                case DocumentPropertyTypeEnum.Show :
                    Show = value;
                    break;
                case DocumentPropertyTypeEnum.Source :
                    Source = value;
                    break;
                case DocumentPropertyTypeEnum.Spatial :
                    Spatial = value;
                    break;
                case DocumentPropertyTypeEnum.Subject :
                    Subject = value;
                    break;
                case DocumentPropertyTypeEnum.Summary :
                    Summary = value;
                    break;
                case DocumentPropertyTypeEnum.Temporal :
                    Temporal = value;
                    break;
                case DocumentPropertyTypeEnum.Time :
                    Time = value;
                    break;
                case DocumentPropertyTypeEnum.TrackNumber :
                    TrackNumber = value;
                    break;
                // The enum member is spelled URL while the property it sets is Url.
                case DocumentPropertyTypeEnum.URL :
                    Url = value;
                    break;
                case DocumentPropertyTypeEnum.Valid :
                    Valid = value;
                    break;
                case DocumentPropertyTypeEnum.WorkflowStatus :
                    WorkflowStatus = value;
                    break;
                case DocumentPropertyTypeEnum.Year :
                    Year = value;
                    break;
                case DocumentPropertyTypeEnum.YearMonth :
                    YearMonth = value;
                    break;
                case DocumentPropertyTypeEnum.YearReleased :
                    YearReleased = value;
                    break;
            }
        }

        /// <summary>
        /// Only the four integer kinds have cases. Because the overload is chosen at compile time,
        /// SetValue(DocumentPropertyTypeEnum.Year, 3) with an int literal binds here rather than to
        /// the object overload, and since Year has no case the call sets nothing. Box the value as
        /// object to get the string conversion.
        /// </summary>
        public void SetValue(DocumentPropertyTypeEnum propertyType, int value)
	    {
            switch (propertyType)
            {
                case DocumentPropertyTypeEnum.SheetNumber :
                    SheetNumber = value;
                    break;
                case DocumentPropertyTypeEnum.SheetTotal :
                    SheetTotal = value;
                    break;
                case DocumentPropertyTypeEnum.Quantity :
                    Quantity = value;
                    break;
                case DocumentPropertyTypeEnum.IntegerNumber :
                    IntegerNumber = value;
                    break;
            }
        }

        /// <summary>
        /// Handles the same eight kinds as the object overload's double group. An int argument is
        /// an exact match for the int overload, so SetValue(DocumentPropertyTypeEnum.Cost, 5) binds
        /// there and is ignored. Pass 5.0, or pass the value as object.
        /// </summary>
        public void SetValue(DocumentPropertyTypeEnum propertyType, double value)
	    {
            switch (propertyType)
            {
                case DocumentPropertyTypeEnum.DecimalNumber :
                    DecimalNumber = value;
                    break;
                case DocumentPropertyTypeEnum.Cost :
                    Cost = value;
                    break;
                case DocumentPropertyTypeEnum.Price :
                    Price = value;
                    break;
                case DocumentPropertyTypeEnum.Amount :
                    Amount = value;
                    break;
                case DocumentPropertyTypeEnum.AmountPaid :
                    AmountPaid = value;
                    break;
                case DocumentPropertyTypeEnum.Subtotal :
                    Subtotal = value;
                    break;
                case DocumentPropertyTypeEnum.Tax :
                    Tax = value;
                    break;
                case DocumentPropertyTypeEnum.Total :
                    Total = value;
                    break;
            }

        }

	    /// <summary>
	    /// Only the three flag kinds are handled. Any other kind passed with a bool literal is
	    /// ignored, because the bool overload beats the object overload for that argument.
	    /// </summary>
	    public void SetValue(DocumentPropertyTypeEnum propertyType, bool value)
		{
		    switch (propertyType)
		    {
                case DocumentPropertyTypeEnum.IsAssigned :
                    IsAssigned = value;
                    break;
                case DocumentPropertyTypeEnum.IsFlagged :
                    IsFlagged = value;
                    break;
                case DocumentPropertyTypeEnum.IsReleased :
                    IsReleased = value;
                    break;
            }
        }

        /// <summary>
        /// Sets the has-date flag first and writes the date only when the flag is true. Clearing a
        /// date therefore leaves the earlier date in its property while the flag reports it absent.
        /// Callers that read the date directly should check the flag first.
        /// </summary>
        public void SetValue(DocumentPropertyTypeEnum propertyType, bool hasDate, DateTime value)
		{
            switch (propertyType)
            {
                // The archive date is paired with IsArchived rather than a Has* flag. Passing null
                // through the object overload for DateArchived marks the document as not archived.
                case DocumentPropertyTypeEnum.DateArchived : 
                    IsArchived = hasDate;
                    if (hasDate) DateArchived = value;
                    break;
                case DocumentPropertyTypeEnum.CreatedDate :
                    HasCreatedDate = hasDate;
                    if (hasDate) CreatedDate = value;
                    break;
                case DocumentPropertyTypeEnum.DrawnDate :
                    HasDrawnDate = hasDate;
                    if (hasDate) DrawnDate = value;
                    break;
                case DocumentPropertyTypeEnum.CheckedDate :
                    HasCheckedDate = hasDate;
                    if (hasDate) CheckedDate = value;
                    break;
                case DocumentPropertyTypeEnum.ApprovedDate :
                    HasApprovedDate = hasDate;
                    if (hasDate) ApprovedDate = value;
                    break;
                case DocumentPropertyTypeEnum.DesignedDate :
                    HasDesignedDate = hasDate;
                    if (hasDate) DesignedDate = value;
                    break;
                case DocumentPropertyTypeEnum.VerifiedDate :
                    HasVerifiedDate = hasDate;
                    if (hasDate) VerifiedDate = value;
                    break;
                case DocumentPropertyTypeEnum.DirectedDate :
                    HasDirectedDate = hasDate;
                    if (hasDate) DirectedDate = value;
                    break;
                case DocumentPropertyTypeEnum.AuthorisedDate :
                    HasAuthorisedDate = hasDate;
                    if (hasDate) AuthorisedDate = value;
                    break;
                case DocumentPropertyTypeEnum.DateAccepted :
                    HasDateAccepted = hasDate;
                    if (hasDate) DateAccepted = value;
                    break;
                case DocumentPropertyTypeEnum.DateCopyrighted :
                    HasDateCopyrighted = hasDate;
                    if (hasDate) DateCopyrighted = value;
                    break;
                case DocumentPropertyTypeEnum.DateReleased :
                    HasDateReleased = hasDate;
                    if (hasDate) DateReleased = value;
                    break;
                case DocumentPropertyTypeEnum.DateSubmitted :
                    HasDateSubmitted = hasDate;
                    if (hasDate) DateSubmitted = value;
                    break;
                case DocumentPropertyTypeEnum.DateTaken :
                    HasDateTaken = hasDate;
                    if (hasDate) DateTaken = value;
                    break;
            }
        }

		#endregion

		#region Revision property

        /// <summary>
        /// Creates a new scheme the first time the field is read and has not yet been loaded.
        /// LoadProperty stores it without going through the SetProperty authorization and rule
        /// checks. Later reads return the same instance until the field is replaced.
        /// </summary>
        public DocumentRevisionCodeScheme RevisionCodeScheme
        {
            get
            {
                if (!FieldManager.FieldExists(RevisionCodeSchemeProperty)) LoadProperty(RevisionCodeSchemeProperty, DocumentRevisionCodeScheme.NewDocumentRevisionCodeScheme());
                return GetProperty(RevisionCodeSchemeProperty);
            }
        }

        /// <summary>
        /// Resets the current revision's code to the scheme's initial value when the scheme
        /// changes. This happens only for an unsaved document that has an application type and
        /// exactly one revision. Saved documents, and documents with zero or several revisions,
        /// keep their codes. The count check comes before Revision is read, so the current revision
        /// is never looked up on an empty list.
        /// </summary>
        void IHasDocumentRevisionCodeScheme.OnSchemeChanged()
        {
            if (!IsNew) return;
            if (ApplicationTypeEnum == TelriRex.Business.ApplicationType.None) return;
            if (Revisions.Count != 1) return;
            Revision.Code = RevisionCodeScheme.InitialValue;
        }

        /// <summary>
        /// Same lazy pattern as the scheme. On first read the list is created empty, so Count is 0
        /// until revisions are added.
        /// </summary>
        public DocumentRevisions Revisions
        {
            get
            {
                if (!FieldManager.FieldExists(RevisionsProperty)) LoadProperty(RevisionsProperty, DocumentRevisions.NewDocumentRevisions());
				return GetProperty(RevisionsProperty);
			}
		}

        /// <summary>
        /// Builds a new SortableBindingList over Revisions on every read, sorted ascending by the
        /// property named by SortOrderBusinessBase's SortOrderProperty. Hold the result rather than
        /// re-reading the property inside a loop, since each read sorts again.
        /// </summary>
        public SortableBindingList<DocumentRevision> SortedRevisions
        {
            get
            {
                SortableBindingList<DocumentRevision> list = new SortableBindingList<DocumentRevision>(Revisions);
                list.ApplySort(SortOrderBusinessBase<DocumentRevision>.SortOrderProperty.Name, ListSortDirection.Ascending);
                return list;
            }
        }

		/// <summary>
		/// Calls GetCurrentRevision on each access. Every Revision* property below goes through it,
		/// so all of them follow whichever revision it returns at that moment, including after
		/// revisions are added.
		/// </summary>
		public DocumentRevision Revision
		{
			get
			{
				return Revisions.GetCurrentRevision();
			}
		}

        /// <summary>
        /// Reads and writes go straight to the current revision's Code. Setting this after a new
        /// revision becomes current changes that new revision, not the earlier one.
        /// </summary>
        public string RevisionCode 
        { 
            get { return Revision.Code; }
            set { Revision.Code = value; }
        }
        
        public string RevisionAlternativeCode
        {
            get { return Revision.AlternativeCode; }
        }

        public string RevisionDescription 
        { 
            get { return Revision.Description; }
            set { Revision.Description = value; }
        }

        public DateTime RevisionDate 
        { 
            get { return Revision.Date; }
            set { Revision.Date = value; }
        }

        /// <summary>
        /// The getter returns the revision's nullable view of the received date. Setting null only
        /// clears HasDateReceived and leaves DateReceived as it was, the same flag-first rule the
        /// date setters above follow.
        /// </summary>
        public DateTime? RevisionDateReceived 
        { 
            get { return Revision.DateReceivedOrNull; }
            set
            {
                if (value.HasValue)
                {
                    Revision.HasDateReceived = true;
                    Revision.DateReceived = value.Value;
                }
                else Revision.HasDateReceived = false;
            }
        }

        public string RevisionTransmittalNumber
        {
            get { return Revision.TransmittalNumber; }
        }

        public string RevisionStatus 
        { 
            get { return Revision.Status; }
        }
        
        public string RevisionComment 
        { 
            get { return Revision.Comment; }
        }

        public string RevisionFileName 
        { 
            get { return Revision.FileName; }
        }

        public string RevisionFilePath
        {
            get { return Revision.FilePath; }
        }

        /// <summary>
        /// Returns the revision's own path when its extension is ".pdf"; otherwise it builds a PDF
        /// path from the collection folder and the current revision code. The comparison is
        /// case-sensitive, so a file ending ".PDF" gets the built path. A null path gives a null
        /// extension, which does not match, so that case also falls through.
        /// </summary>
        public string RevisionPdfFilePath
        {
            get 
            { 
                if (System.IO.Path.GetExtension(RevisionFilePath) == ".pdf") return RevisionFilePath;
                string path = MakePdfFilePath(DocumentCollectionFolderPath, RevisionCode);
                return path;
            }            
        }

        /// <summary>
        /// This and FileExtensionNoDot both read the current revision's file name and differ only
        /// in the first flag passed to PathHelper.GetExtension.
        /// </summary>
        public string FileExtension
        {
            get { return PathHelper.GetExtension(RevisionFileName, true, true); }
        }

        public string FileExtensionNoDot
        {
            get { return PathHelper.GetExtension(RevisionFileName, false, true); }
        }
        
        public TagsValueItem RevisionTagsValueItem
        {
            get { return Revision.TagsValueItem; }
        }

        public string RevisionNotes
        {
            get { return Revision.Notes; }
        }

        public string RevisionExtension
        {
            get { return Revision.Extension; }
        }

        /// <summary>
        /// The three MakeFilePath overloads chain. The first fills in the current revision code,
        /// the second fills in the collection folder, and the third hands everything to the scheme.
        /// </summary>
        public string MakeFilePath(string fileExtension)
        {
            return MakeFilePath(RevisionCode, fileExtension);
        }

        public string MakeFilePath(string revisionCode, string fileExtension)
        {
            return MakeFilePath(DocumentCollectionFolderPath, revisionCode, fileExtension);
        }

        public string MakeFilePath(string folder, string revisionCode, string fileExtension)
        {
            // The scheme receives the trimmed number and the first title with whitespace trimmed.
            // m_title1 must be non-null here because Trim is called on it directly.
            return RevisionCodeScheme.MakeFilePath(folder, NumberTrimmed, m_title1.Trim(), revisionCode, fileExtension);
        }

        /// <summary>
        /// Builds the path for the current revision code the same way as MakeFilePath. It assigns
        /// that path to the revision's FileName only when the revision's FilePath differs from it,
        /// and returns the built path either way.
        /// </summary>
        public string SetFilePath(string folder, string fileExtension)
        {
            string path = RevisionCodeScheme.MakeFilePath(folder, NumberTrimmed, m_title1.Trim(), RevisionCode, fileExtension);
            if (Revision.FilePath != path) Revision.FileName = path;
            return path;
        }

        public string MakePdfFilePath(string folder, string revisionCode)
        {
            // Unlike MakeFilePath, this passes m_title1 untrimmed and always passes ".pdf" as the
            // extension to the scheme's PDF builder.
            return RevisionCodeScheme.MakePdfFilePath(folder, NumberTrimmed, m_title1, revisionCode, ".pdf");
        }

        /// <summary>
        /// True only when there are at least two revisions and at least one is unsaved. A single
        /// revision returns false even when it is new, and an empty list also returns false. For
        /// example, three revisions with the last one not yet saved returns true.
        /// </summary>
        public bool HasNewRevisionToSort
        {
            get
            {
                DocumentRevisions revisions = Revisions;
                if (revisions.Count == 1) return false;
                foreach (DocumentRevision revision in revisions)
                {
                    if (revision.IsNew) return true;
                }
                return false;
            }
        }

        public string HasNewRevisionToSortDisplay
        {
            // Display form of HasNewRevisionToSort, produced by the ToYesOrNo extension.
            get { return HasNewRevisionToSort.ToYesOrNo(); }
        }

		#endregion
    }
}
