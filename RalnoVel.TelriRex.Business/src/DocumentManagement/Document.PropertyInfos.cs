using System;
using System.Collections.Generic;
using System.Linq;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla;
using System.ComponentModel;
using System.Transactions;
using RalnoVel.TelriRex.Business;
using DocumentRevision = RalnoVel.TelriRex.Business.DocumentRevision;
using RalnoVel.TelriRex.DalEf;
using System.Data;

namespace RalnoVel.TelriRex.DocumentManagement
{
    [Serializable()]
    public partial class Document : CtCategoryOwnedFolderItemBase<Document>, IHasFileExtension, ITagsNotes, IHasDocumentRevisionCodeScheme,IAuthorisationCanEdit
    {
#region Business Methods

        /// <summary>
        /// Static registrations of every managed property for Document, in the usual CSLA pattern;
        /// the property bodies and rules in the other partial files look values up through these
        /// fields. Both RP and RegisterProperty are used to register them. The second argument is
        /// the friendly name used for display and rule messages, and it is not unique: the Has…Date
        /// flag, the DateTime and the DateTime? "OrNull" form of each date share one name, as do
        /// Number and NumberSort, Tags and TagsValueItem, and FileExtension and FileExtensionNoDot,
        /// so that name cannot be used as a lookup key. RevisionCodeScheme, Revisions,
        /// SortedRevisions and RelatedFiles are registered with RelationshipTypes.LazyLoad, so CSLA
        /// leaves them unloaded until their getters load them. OutIssueHistory is registered
        /// without that flag. s_operatorProperties is static, so its cached name mappings are
        /// shared by every Document instance.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        /// <summary>
        /// Id of the DocumentClassId 
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentClassIdProperty = RP<Guid>(p => p.DocumentClassId, StringsCtb.DocumentClass);
        /// <summary>
        /// Name of the DocumentClassName 
        /// </summary>
        public static readonly PropertyInfo<string> DocumentClassNameProperty = RegisterProperty<string>(p => p.DocumentClassName, StringsCtb.DocumentClass);
        /// <summary>
        /// Id of the ApplicationType 
        /// </summary>
        public static readonly PropertyInfo<int> ApplicationTypeProperty = RP<int>(p => p.ApplicationType, StringsCtb.ApplicationType);
        /// <summary>
        /// ApplicationType as a enum in the ApplicationType enumerations
        /// </summary>
        public static readonly PropertyInfo<ApplicationType> ApplicationTypeEnumProperty = RP<ApplicationType>(p => p.ApplicationTypeEnum, StringsCtb.ApplicationType);
        /// <summary>
        /// Name of the ApplicationType 
        /// </summary>
        public static readonly PropertyInfo<string> ApplicationTypeDisplayProperty = RP<string>(p => p.ApplicationTypeDisplay, StringsCtb.ApplicationType);
        /// <summary>
        /// Is the ApplicationType used 
        /// </summary>
        public static readonly PropertyInfo<bool> HasApplicationTypeProperty = RegisterProperty<bool>(p => p.HasApplicationType);
        /// <summary>
        /// Type 
        /// </summary>
        public static readonly PropertyInfo<string> TypeProperty = RP<string>(p => p.Type, StringsBiz.Type);
        /// <summary>
        /// Number 
        /// </summary>
        public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
        /// <summary>
        /// SortNumber 
        /// </summary>
        public static readonly PropertyInfo<SortValueItem> NumberSortProperty = RP<SortValueItem>(p => p.NumberSort, StringsBiz.Number);
        /// <summary>
        /// Alternative Number 
        /// </summary>
        public static readonly PropertyInfo<string> AlternativeNumberProperty = RP<string>(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);
        /// <summary>
        /// SortAlternative Number 
        /// </summary>
        public static readonly PropertyInfo<SortValueItem> AlternativeNumberSortProperty = RP<SortValueItem>(p => p.AlternativeNumberSort, StringsCtb.AlternativeNumber);
        /// <summary>
        /// Title1 
        /// </summary>
        public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);
        /// <summary>
        /// Title2 
        /// </summary>
        public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);
        /// <summary>
        /// Title3 
        /// </summary>
        public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);
        /// <summary>
        /// Title4 
        /// </summary>
        public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);
        /// <summary>
        /// Is the Document Archived 
        /// </summary>
        public static readonly PropertyInfo<bool> IsArchivedProperty = RP<bool>(p => p.IsArchived, StringsCtb.DateArchived);
        /// <summary>
        /// Date Archived 
        /// </summary>
        public static readonly PropertyInfo<DateTime> DateArchivedProperty = RP<DateTime>(p => p.DateArchived, StringsCtb.DateArchived);
        /// <summary>
        /// Date Archived 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DateArchivedOrNullProperty = RP<DateTime?>(p => p.DateArchivedOrNull, StringsCtb.DateArchived);
        /// <summary>
        /// Is the Document Removed 
        /// </summary>
        public static readonly PropertyInfo<bool> IsRemovedProperty = RP<bool>(p => p.IsRemoved);
        /// <summary>
        /// Broken Rules 
        /// </summary>
        public static readonly PropertyInfo<string> BrokenRulesProperty = RP<string>(p => p.BrokenRules);
        /// <summary>
        /// Does the document have broken rules  
        /// </summary>
        public static readonly PropertyInfo<bool> HasBrokenRulesProperty = RP<bool>(p => p.HasBrokenRules);
        /// <summary>
        /// Tags this is used to store tags for the object 
        /// </summary>
        public static readonly PropertyInfo<string> TagsProperty = RP<string>(p => p.Tags, StringsBiz.Tags);
        /// <summary>
        /// Tags this is used to store tags for the object 
        /// </summary>
        public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RP<TagsValueItem>(p => p.TagsValueItem, StringsBiz.Tags);
        /// <summary>
        /// Notes this is used to store notes for the object 
        /// </summary>
        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
        /// <summary>
        /// CanEdit 
        /// </summary>
        public static readonly PropertyInfo<bool> CanEditProperty = RP<bool>(p => p.CanEdit);
        /// <summary>
        /// CreatedBy 
        /// </summary>
        public static readonly PropertyInfo<string> CreatedByProperty = RP<string>(p => p.CreatedBy, StringsBiz.CreatedBy);
        /// <summary>
        /// Does the date created exist 
        /// </summary>
        public static readonly PropertyInfo<bool> HasCreatedDateProperty = RP<bool>(p => p.HasCreatedDate, StringsBiz.CreatedDate);
        /// <summary>
        /// CreatedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime> CreatedDateProperty = RP<DateTime>(p => p.CreatedDate, StringsBiz.CreatedDate);
        /// <summary>
        /// CreatedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> CreatedDateOrNullProperty = RP<DateTime?>(p => p.CreatedDateOrNull, StringsBiz.CreatedDate);
        /// <summary>
        /// CreatedCertification 
        /// </summary>
        public static readonly PropertyInfo<string> CreatedCertificationProperty = RP<string>(p => p.CreatedCertification, StringsCtb.CreatedCertification);
        /// <summary>
        /// CreatedSignature this is only used on the printed report 
        /// </summary>
        public static readonly PropertyInfo<string> CreatedSignatureProperty = RP<string>(p => p.CreatedSignature, StringsCtb.CreatedSignature);
        /// <summary>
        /// DrawnBy 
        /// </summary>
        public static readonly PropertyInfo<string> DrawnByProperty = RP<string>(p => p.DrawnBy, StringsCtb.DrawnBy);
        /// <summary>
        /// Does the date drawn exist 
        /// </summary>
        public static readonly PropertyInfo<bool> HasDrawnDateProperty = RP<bool>(p => p.HasDrawnDate, StringsCtb.DrawnDate);
        /// <summary>
        /// DrawnDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime> DrawnDateProperty = RP<DateTime>(p => p.DrawnDate, StringsCtb.DrawnDate);
        /// <summary>
        /// DrawnDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DrawnDateOrNullProperty = RP<DateTime?>(p => p.DrawnDateOrNull, StringsCtb.DrawnDate);
        /// <summary>
        /// DrawnCertification 
        /// </summary>
        public static readonly PropertyInfo<string> DrawnCertificationProperty = RP<string>(p => p.DrawnCertification, StringsCtb.DrawnCertification);
        /// <summary>
        /// DrawnSignature this is only used on the printed report 
        /// </summary>
        public static readonly PropertyInfo<string> DrawnSignatureProperty = RP<string>(p => p.DrawnSignature, StringsCtb.DrawnSignature);
        /// <summary>
        /// CheckedBy 
        /// </summary>
        public static readonly PropertyInfo<string> CheckedByProperty = RP<string>(p => p.CheckedBy, StringsCtb.CheckedBy);
        /// <summary>
        /// Does the date checked exist 
        /// </summary>
        public static readonly PropertyInfo<bool> HasCheckedDateProperty = RP<bool>(p => p.HasCheckedDate, StringsCtb.CheckedDate);
        /// <summary>
        /// CheckedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime> CheckedDateProperty = RP<DateTime>(p => p.CheckedDate, StringsCtb.CheckedDate);
        /// <summary>
        /// CheckedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> CheckedDateOrNullProperty = RP<DateTime?>(p => p.CheckedDateOrNull, StringsCtb.CheckedDate);
        /// <summary>
        /// CheckedCertification 
        /// </summary>
        public static readonly PropertyInfo<string> CheckedCertificationProperty = RP<string>(p => p.CheckedCertification, StringsCtb.CheckedCertification);
        /// <summary>
        /// CheckedSignature this is only used on the printed report 
        /// </summary>
        public static readonly PropertyInfo<string> CheckedSignatureProperty = RP<string>(p => p.CheckedSignature, StringsCtb.CheckedSignature);
        /// <summary>
        /// ApprovedBy 
        /// </summary>
        public static readonly PropertyInfo<string> ApprovedByProperty = RP<string>(p => p.ApprovedBy, StringsCtb.ApprovedBy);
        /// <summary>
        /// Does the date approved exist 
        /// </summary>
        public static readonly PropertyInfo<bool> HasApprovedDateProperty = RP<bool>(p => p.HasApprovedDate, StringsCtb.ApprovedDate);
        /// <summary>
        /// ApprovedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime> ApprovedDateProperty = RP<DateTime>(p => p.ApprovedDate, StringsCtb.ApprovedDate);
        /// <summary>
        /// ApprovedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> ApprovedDateOrNullProperty = RP<DateTime?>(p => p.ApprovedDateOrNull, StringsCtb.ApprovedDate);
        /// <summary>
        /// ApprovedCertification 
        /// </summary>
        public static readonly PropertyInfo<string> ApprovedCertificationProperty = RP<string>(p => p.ApprovedCertification, StringsCtb.ApprovedCertification);
        /// <summary>
        /// ApprovedSignature this is only used on the printed report 
        /// </summary>
        public static readonly PropertyInfo<string> ApprovedSignatureProperty = RP<string>(p => p.ApprovedSignature, StringsCtb.ApprovedSignature);
        /// <summary>
        /// DesignedBy 
        /// </summary>
        public static readonly PropertyInfo<string> DesignedByProperty = RP<string>(p => p.DesignedBy, StringsCtb.DesignedBy);
        /// <summary>
        /// Does the date designed exist 
        /// </summary>
        public static readonly PropertyInfo<bool> HasDesignedDateProperty = RP<bool>(p => p.HasDesignedDate, StringsCtb.DesignedDate);
        /// <summary>
        /// DesignedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime> DesignedDateProperty = RP<DateTime>(p => p.DesignedDate, StringsCtb.DesignedDate);
        /// <summary>
        /// DesignedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DesignedDateOrNullProperty = RP<DateTime?>(p => p.DesignedDateOrNull, StringsCtb.DesignedDate);
        /// <summary>
        /// DesignedCertification 
        /// </summary>
        public static readonly PropertyInfo<string> DesignedCertificationProperty = RP<string>(p => p.DesignedCertification, StringsCtb.DesignedCertification);
        /// <summary>
        /// DesignedSignature this is only used on the printed report 
        /// </summary>
        public static readonly PropertyInfo<string> DesignedSignatureProperty = RP<string>(p => p.DesignedSignature, StringsCtb.DesignedSignature);
        /// <summary>
        /// VerifiedBy 
        /// </summary>
        public static readonly PropertyInfo<string> VerifiedByProperty = RP<string>(p => p.VerifiedBy, StringsCtb.VerifiedBy);
        /// <summary>
        /// Does the date verified exist 
        /// </summary>
        public static readonly PropertyInfo<bool> HasVerifiedDateProperty = RP<bool>(p => p.HasVerifiedDate, StringsCtb.VerifiedDate);
        /// <summary>
        /// VerifiedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime> VerifiedDateProperty = RP<DateTime>(p => p.VerifiedDate, StringsCtb.VerifiedDate);
        /// <summary>
        /// VerifiedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> VerifiedDateOrNullProperty = RP<DateTime?>(p => p.VerifiedDateOrNull, StringsCtb.VerifiedDate);
        /// <summary>
        /// VerifiedCertification 
        /// </summary>
        public static readonly PropertyInfo<string> VerifiedCertificationProperty = RP<string>(p => p.VerifiedCertification, StringsCtb.VerifiedCertification);
        /// <summary>
        /// VerifiedSignature this is only used on the printed report 
        /// </summary>
        public static readonly PropertyInfo<string> VerifiedSignatureProperty = RP<string>(p => p.VerifiedSignature, StringsCtb.VerifiedSignature);
        /// <summary>
        /// DirectedBy 
        /// </summary>
        public static readonly PropertyInfo<string> DirectedByProperty = RP<string>(p => p.DirectedBy, StringsCtb.DirectedBy);
        /// <summary>
        /// Does the date directed exist 
        /// </summary>
        public static readonly PropertyInfo<bool> HasDirectedDateProperty = RP<bool>(p => p.HasDirectedDate, StringsCtb.DirectedDate);
        /// <summary>
        /// DirectedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime> DirectedDateProperty = RP<DateTime>(p => p.DirectedDate, StringsCtb.DirectedDate);
        /// <summary>
        /// DirectedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DirectedDateOrNullProperty = RP<DateTime?>(p => p.DirectedDateOrNull, StringsCtb.DirectedDate);
        /// <summary>
        /// DirectedCertification 
        /// </summary>
        public static readonly PropertyInfo<string> DirectedCertificationProperty = RP<string>(p => p.DirectedCertification, StringsCtb.DirectedCertification);
        /// <summary>
        /// DirectedSignature this is only used on the printed report 
        /// </summary>
        public static readonly PropertyInfo<string> DirectedSignatureProperty = RP<string>(p => p.DirectedSignature, StringsCtb.DirectedSignature);
        /// <summary>
        /// AuthorisedBy 
        /// </summary>
        public static readonly PropertyInfo<string> AuthorisedByProperty = RP<string>(p => p.AuthorisedBy, StringsCtb.AuthorisedBy);
        /// <summary>
        /// Does the date authorised exist 
        /// </summary>
        public static readonly PropertyInfo<bool> HasAuthorisedDateProperty = RP<bool>(p => p.HasAuthorisedDate, StringsCtb.AuthorisedDate);
        /// <summary>
        /// AuthorisedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime> AuthorisedDateProperty = RP<DateTime>(p => p.AuthorisedDate, StringsCtb.AuthorisedDate);
        /// <summary>
        /// AuthorisedDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> AuthorisedDateOrNullProperty = RP<DateTime?>(p => p.AuthorisedDateOrNull, StringsCtb.AuthorisedDate);
        /// <summary>
        /// AuthorisedCertification 
        /// </summary>
        public static readonly PropertyInfo<string> AuthorisedCertificationProperty = RP<string>(p => p.AuthorisedCertification, StringsCtb.AuthorisedCertification);
        /// <summary>
        /// AuthorisedSignature this is only used on the printed report 
        /// </summary>
        public static readonly PropertyInfo<string> AuthorisedSignatureProperty = RP<string>(p => p.AuthorisedSignature, StringsCtb.AuthorisedSignature);

        /// <summary>
        /// Cached values containing the name mapping for properties mapping properties for stored procedures using the operator name
        /// </summary>
        private static Dictionary<string, string> s_operatorProperties = new Dictionary<string, string>();
        /// <summary>
        /// SheetNumber 
        /// </summary>
        public static readonly PropertyInfo<Int32> SheetNumberProperty = RP<Int32>(p => p.SheetNumber, StringsCtb.SheetNumber);
        /// <summary>
        /// SheetTotal 
        /// </summary>
        public static readonly PropertyInfo<Int32> SheetTotalProperty = RP<Int32>(p => p.SheetTotal, StringsCtb.SheetTotal);
        /// <summary>
        /// Quantity 
        /// </summary>
        public static readonly PropertyInfo<Int32> QuantityProperty = RP<Int32>(p => p.Quantity, StringsBiz.Quantity);
        /// <summary>
        /// IntegerNumber 
        /// </summary>
        public static readonly PropertyInfo<Int32> IntegerNumberProperty = RP<Int32>(p => p.IntegerNumber, StringsCtb.IntegerNumber);
        /// <summary>
        /// DecimalNumber 
        /// </summary>
        public static readonly PropertyInfo<double> DecimalNumberProperty = RP<double>(p => p.DecimalNumber, StringsCtb.DecimalNumber);
        /// <summary>
        /// Cost 
        /// </summary>
        public static readonly PropertyInfo<double> CostProperty = RP<double>(p => p.Cost, StringsCtb.Cost);
        /// <summary>
        /// Price 
        /// </summary>
        public static readonly PropertyInfo<double> PriceProperty = RP<double>(p => p.Price, StringsCtb.Price);
        /// <summary>
        /// Amount 
        /// </summary>
        public static readonly PropertyInfo<double> AmountProperty = RP<double>(p => p.Amount, StringsCtb.Amount);
        /// <summary>
        /// AmountPaid 
        /// </summary>
        public static readonly PropertyInfo<double> AmountPaidProperty = RP<double>(p => p.AmountPaid, StringsCtb.AmountPaid);
        /// <summary>
        /// Subtotal 
        /// </summary>
        public static readonly PropertyInfo<double> SubtotalProperty = RP<double>(p => p.Subtotal, StringsCtb.Subtotal);
        /// <summary>
        /// Tax 
        /// </summary>
        public static readonly PropertyInfo<double> TaxProperty = RP<double>(p => p.Tax, StringsCtb.Tax);
        /// <summary>
        /// Total 
        /// </summary>
        public static readonly PropertyInfo<double> TotalProperty = RP<double>(p => p.Total, StringsCtb.Total);
        /// <summary>
        /// IsAssigned 
        /// </summary>
        public static readonly PropertyInfo<bool> IsAssignedProperty = RP<bool>(p => p.IsAssigned, StringsCtb.Assigned);
        /// <summary>
        /// IsFlagged 
        /// </summary>
        public static readonly PropertyInfo<bool> IsFlaggedProperty = RP<bool>(p => p.IsFlagged, StringsCtb.Flagged);
        /// <summary>
        /// IsReleased A value of true means that the document is considered to be released. 
        /// </summary>
        public static readonly PropertyInfo<bool> IsReleasedProperty = RP<bool>(p => p.IsReleased, StringsCtb.Released);
        /// <summary>
        /// Used to determine if the date DateAccepted has been entered 
        /// </summary>
        public static readonly PropertyInfo<bool> HasDateAcceptedProperty = RP<bool>(p => p.HasDateAccepted, StringsCtb.DateAccepted);
        /// <summary>
        /// The date DateAccepted of the document. This is a date that records when the document has been acceptedd as official. This is often used when they are many records inside a document file so that it is possible to determine which records have been accepted and which have not. 
        /// </summary>
        public static readonly PropertyInfo<DateTime> DateAcceptedProperty = RP<DateTime>(p => p.DateAccepted, StringsCtb.DateAccepted);
        /// <summary>
        /// DateAccepted 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DateAcceptedOrNullProperty = RP<DateTime?>(p => p.DateAcceptedOrNull, StringsCtb.DateAccepted);
        /// <summary>
        /// Used to determine if the date DateCopyrighted has been entered 
        /// </summary>
        public static readonly PropertyInfo<bool> HasDateCopyrightedProperty = RP<bool>(p => p.HasDateCopyrighted, StringsCtb.DateCopyrighted);
        /// <summary>
        /// The date DateCopyrighted of the document. This is the date that the copyrighted information was created. It is usually the date that the document was created. 
        /// </summary>
        public static readonly PropertyInfo<DateTime> DateCopyrightedProperty = RP<DateTime>(p => p.DateCopyrighted, StringsCtb.DateCopyrighted);
        /// <summary>
        /// DateCopyrighted 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DateCopyrightedOrNullProperty = RP<DateTime?>(p => p.DateCopyrightedOrNull, StringsCtb.DateCopyrighted);
        /// <summary>
        /// Used to determine if the date DateReleased has been entered 
        /// </summary>
        public static readonly PropertyInfo<bool> HasDateReleasedProperty = RP<bool>(p => p.HasDateReleased, StringsCtb.DateReleased);
        /// <summary>
        /// The date DateReleased of the document. This is a date that records when the document has been releaseded as official. This is often used when they are many records inside a document file so that it is possible to determine which records have been released and which have not. 
        /// </summary>
        public static readonly PropertyInfo<DateTime> DateReleasedProperty = RP<DateTime>(p => p.DateReleased, StringsCtb.DateReleased);
        /// <summary>
        /// DateReleased 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DateReleasedOrNullProperty = RP<DateTime?>(p => p.DateReleasedOrNull, StringsCtb.DateReleased);
        /// <summary>
        /// Used to determine if the date DateSubmitted has been entered 
        /// </summary>
        public static readonly PropertyInfo<bool> HasDateSubmittedProperty = RP<bool>(p => p.HasDateSubmitted, StringsCtb.DateSubmitted);
        /// <summary>
        /// The date DateSubmitted of the document. This is a date that records when the document has been submittedd as official. This is often used when they are many records inside a document file so that it is possible to determine which records have been submitted and which have not. 
        /// </summary>
        public static readonly PropertyInfo<DateTime> DateSubmittedProperty = RP<DateTime>(p => p.DateSubmitted, StringsCtb.DateSubmitted);
        /// <summary>
        /// DateSubmitted 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DateSubmittedOrNullProperty = RP<DateTime?>(p => p.DateSubmittedOrNull, StringsCtb.DateSubmitted);
        /// <summary>
        /// Used to determine if the date DateTaken has been entered 
        /// </summary>
        public static readonly PropertyInfo<bool> HasDateTakenProperty = RP<bool>(p => p.HasDateTaken, StringsCtb.DateTaken);
        /// <summary>
        /// The date DateTaken of the document. 
        /// </summary>
        public static readonly PropertyInfo<DateTime> DateTakenProperty = RP<DateTime>(p => p.DateTaken, StringsCtb.DateTaken);
        /// <summary>
        /// DateTaken 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DateTakenOrNullProperty = RP<DateTime?>(p => p.DateTakenOrNull, StringsCtb.DateTaken);
        /// <summary>
        /// Abstract 
        /// </summary>
        public static readonly PropertyInfo<string> AbstractProperty = RP<string>(p => p.Abstract, StringsCtb.Abstract);
        /// <summary>
        /// Account 
        /// </summary>
        public static readonly PropertyInfo<string> AccountProperty = RP<string>(p => p.Account, StringsCtb.Account);
        /// <summary>
        /// Album 
        /// </summary>
        public static readonly PropertyInfo<string> AlbumProperty = RP<string>(p => p.Album, StringsCtb.Album);
        /// <summary>
        /// Alternative 
        /// </summary>
        public static readonly PropertyInfo<string> AlternativeProperty = RP<string>(p => p.Alternative, StringsCtb.Alternative);
        /// <summary>
        /// Artist 
        /// </summary>
        public static readonly PropertyInfo<string> ArtistProperty = RP<string>(p => p.Artist, StringsCtb.Artist);
        /// <summary>
        /// Author 
        /// </summary>
        public static readonly PropertyInfo<string> AuthorProperty = RP<string>(p => p.Author, StringsCtb.Author);
        /// <summary>
        /// Available 
        /// </summary>
        public static readonly PropertyInfo<string> AvailableProperty = RP<string>(p => p.Available, StringsCtb.Available);
        /// <summary>
        /// Cast 
        /// </summary>
        public static readonly PropertyInfo<string> CastProperty = RP<string>(p => p.Cast, StringsCtb.Cast);
        /// <summary>
        /// Classification 
        /// </summary>
        public static readonly PropertyInfo<string> ClassificationProperty = RP<string>(p => p.Classification, StringsCtb.Classification);
        /// <summary>
        /// Client 
        /// </summary>
        public static readonly PropertyInfo<string> ClientProperty = RP<string>(p => p.Client, StringsBiz.Client);
        /// <summary>
        /// Comment 
        /// </summary>
        public static readonly PropertyInfo<string> CommentProperty = RP<string>(p => p.Comment, StringsBiz.Comment);
        /// <summary>
        /// Compilation 
        /// </summary>
        public static readonly PropertyInfo<string> CompilationProperty = RP<string>(p => p.Compilation, StringsCtb.Compilation);
        /// <summary>
        /// Composer 
        /// </summary>
        public static readonly PropertyInfo<string> ComposerProperty = RP<string>(p => p.Composer, StringsCtb.Composer);
        /// <summary>
        /// Contact 
        /// </summary>
        public static readonly PropertyInfo<string> ContactProperty = RP<string>(p => p.Contact, StringsBiz.Contact);
        /// <summary>
        /// Contributor 
        /// </summary>
        public static readonly PropertyInfo<string> ContributorProperty = RP<string>(p => p.Contributor, StringsCtb.Contributor);
        /// <summary>
        /// Copyright 
        /// </summary>
        public static readonly PropertyInfo<string> CopyrightProperty = RP<string>(p => p.Copyright, StringsCtb.Copyright);
        /// <summary>
        /// Coverage 
        /// </summary>
        public static readonly PropertyInfo<string> CoverageProperty = RP<string>(p => p.Coverage, StringsCtb.Coverage);
        /// <summary>
        /// Department 
        /// </summary>
        public static readonly PropertyInfo<string> DepartmentProperty = RP<string>(p => p.Department, StringsBiz.Department);
        /// <summary>
        /// Description 
        /// </summary>
        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
        /// <summary>
        /// Discipline 
        /// </summary>
        public static readonly PropertyInfo<string> DisciplineProperty = RP<string>(p => p.Discipline, StringsCtb.Discipline);
        /// <summary>
        /// DiscNumber 
        /// </summary>
        public static readonly PropertyInfo<string> DiscNumberProperty = RP<string>(p => p.DiscNumber, StringsCtb.DiscNumber);
        /// <summary>
        /// Division 
        /// </summary>
        public static readonly PropertyInfo<string> DivisionProperty = RP<string>(p => p.Division, StringsCtb.Division);
        /// <summary>
        /// EpisodeNumber 
        /// </summary>
        public static readonly PropertyInfo<string> EpisodeNumberProperty = RP<string>(p => p.EpisodeNumber, StringsCtb.EpisodeNumber);
        /// <summary>
        /// EpisodeId 
        /// </summary>
        public static readonly PropertyInfo<string> EpisodeIdProperty = RP<string>(p => p.EpisodeId, StringsCtb.EpisodeId);
        /// <summary>
        /// Event 
        /// </summary>
        public static readonly PropertyInfo<string> EventProperty = RP<string>(p => p.Event, StringsCtb.Event);
        /// <summary>
        /// Extent 
        /// </summary>
        public static readonly PropertyInfo<string> ExtentProperty = RP<string>(p => p.Extent, StringsCtb.Extent);
        /// <summary>
        /// Format 
        /// </summary>
        public static readonly PropertyInfo<string> FormatProperty = RP<string>(p => p.Format, StringsCtb.Format);
        /// <summary>
        /// Genre 
        /// </summary>
        public static readonly PropertyInfo<string> GenreProperty = RP<string>(p => p.Genre, StringsCtb.Genre);
        /// <summary>
        /// Grouping 
        /// </summary>
        public static readonly PropertyInfo<string> GroupingProperty = RP<string>(p => p.Grouping, StringsCtb.Grouping);
        /// <summary>
        /// Identifier 
        /// </summary>
        public static readonly PropertyInfo<string> IdentifierProperty = RP<string>(p => p.Identifier, StringsCtb.Identifier);
        /// <summary>
        /// Importance 
        /// </summary>
        public static readonly PropertyInfo<string> ImportanceProperty = RP<string>(p => p.Importance, StringsCtb.Importance);
        /// <summary>
        /// Issued 
        /// </summary>
        public static readonly PropertyInfo<string> IssuedProperty = RP<string>(p => p.Issued, StringsCtb.Issued);
        /// <summary>
        /// Label 
        /// </summary>
        public static readonly PropertyInfo<string> LabelProperty = RP<string>(p => p.Label, StringsCtb.Label);
        /// <summary>
        /// Language 
        /// </summary>
        public static readonly PropertyInfo<string> LanguageProperty = RP<string>(p => p.Language, StringsCtb.Language);
        /// <summary>
        /// License 
        /// </summary>
        public static readonly PropertyInfo<string> LicenseProperty = RP<string>(p => p.License, StringsCtb.License);
        /// <summary>
        /// Location 
        /// </summary>
        public static readonly PropertyInfo<string> LocationProperty = RP<string>(p => p.Location, StringsCtb.Location);
        /// <summary>
        /// Mediator 
        /// </summary>
        public static readonly PropertyInfo<string> MediatorProperty = RP<string>(p => p.Mediator, StringsCtb.Mediator);
        /// <summary>
        /// Medium 
        /// </summary>
        public static readonly PropertyInfo<string> MediumProperty = RP<string>(p => p.Medium, StringsCtb.Medium);
        /// <summary>
        /// Modified 
        /// </summary>
        public static readonly PropertyInfo<string> ModifiedProperty = RP<string>(p => p.Modified, StringsCtb.Modified);
        /// <summary>
        /// Month 
        /// </summary>
        public static readonly PropertyInfo<string> MonthProperty = RP<string>(p => p.Month, StringsCtb.Month);
        /// <summary>
        /// MultilineText 
        /// </summary>
        public static readonly PropertyInfo<string> MultilineTextProperty = RP<string>(p => p.MultilineText, StringsBiz.MultilineText);
        /// <summary>
        /// Network 
        /// </summary>
        public static readonly PropertyInfo<string> NetworkProperty = RP<string>(p => p.Network, StringsCtb.Network);
        /// <summary>
        /// Orientation 
        /// </summary>
        public static readonly PropertyInfo<string> OrientationProperty = RP<string>(p => p.Orientation, StringsCtb.Orientation);
        /// <summary>
        /// Priority 
        /// </summary>
        public static readonly PropertyInfo<string> PriorityProperty = RP<string>(p => p.Priority, StringsCtb.Priority);
        /// <summary>
        /// Producer 
        /// </summary>
        public static readonly PropertyInfo<string> ProducerProperty = RP<string>(p => p.Producer, StringsCtb.Producer);
        /// <summary>
        /// Provenance 
        /// </summary>
        public static readonly PropertyInfo<string> ProvenanceProperty = RP<string>(p => p.Provenance, StringsCtb.Provenance);
        /// <summary>
        /// Publisher 
        /// </summary>
        public static readonly PropertyInfo<string> PublisherProperty = RP<string>(p => p.Publisher, StringsCtb.Publisher);
        /// <summary>
        /// References 
        /// </summary>
        public static readonly PropertyInfo<string> ReferencesProperty = RP<string>(p => p.References, StringsCtb.References);
        /// <summary>
        /// Relation 
        /// </summary>
        public static readonly PropertyInfo<string> RelationProperty = RP<string>(p => p.Relation, StringsCtb.Relation);
        /// <summary>
        /// Remark 
        /// </summary>
        public static readonly PropertyInfo<string> RemarkProperty = RP<string>(p => p.Remark, StringsCtb.Remark);
        /// <summary>
        /// Replaces 
        /// </summary>
        public static readonly PropertyInfo<string> ReplacesProperty = RP<string>(p => p.Replaces, StringsCtb.Replaces);
        /// <summary>
        /// Rights 
        /// </summary>
        public static readonly PropertyInfo<string> RightsProperty = RP<string>(p => p.Rights, StringsCtb.Rights);
        /// <summary>
        /// RightsHolder 
        /// </summary>
        public static readonly PropertyInfo<string> RightsHolderProperty = RP<string>(p => p.RightsHolder, StringsCtb.RightsHolder);
        /// <summary>
        /// Scale 
        /// </summary>
        public static readonly PropertyInfo<string> ScaleProperty = RP<string>(p => p.Scale, StringsCtb.Scale);
        /// <summary>
        /// Screenwriter 
        /// </summary>
        public static readonly PropertyInfo<string> ScreenwriterProperty = RP<string>(p => p.Screenwriter, StringsCtb.Screenwriter);
        /// <summary>
        /// Season 
        /// </summary>
        public static readonly PropertyInfo<string> SeasonProperty = RP<string>(p => p.Season, StringsCtb.Season);
        /// <summary>
        /// Sensitivity 
        /// </summary>
        public static readonly PropertyInfo<string> SensitivityProperty = RP<string>(p => p.Sensitivity, StringsCtb.Sensitivity);
        /// <summary>
        /// Show 
        /// </summary>
        public static readonly PropertyInfo<string> ShowProperty = RP<string>(p => p.Show, StringsCtb.Show);
        /// <summary>
        /// Subject 
        /// </summary>
        public static readonly PropertyInfo<string> SubjectProperty = RP<string>(p => p.Subject, StringsCtb.Subject);
        /// <summary>
        /// Source 
        /// </summary>
        public static readonly PropertyInfo<string> SourceProperty = RP<string>(p => p.Source, StringsCtb.Source);
        /// <summary>
        /// Spatial 
        /// </summary>
        public static readonly PropertyInfo<string> SpatialProperty = RP<string>(p => p.Spatial, StringsCtb.Spatial);
        /// <summary>
        /// Summary 
        /// </summary>
        public static readonly PropertyInfo<string> SummaryProperty = RP<string>(p => p.Summary, StringsCtb.Summary);
        /// <summary>
        /// Temporal 
        /// </summary>
        public static readonly PropertyInfo<string> TemporalProperty = RP<string>(p => p.Temporal, StringsCtb.Temporal);
        /// <summary>
        /// Time 
        /// </summary>
        public static readonly PropertyInfo<string> TimeProperty = RP<string>(p => p.Time, StringsCtb.Time);
        /// <summary>
        /// TrackNumber 
        /// </summary>
        public static readonly PropertyInfo<string> TrackNumberProperty = RP<string>(p => p.TrackNumber, StringsCtb.TrackNumber);
        /// <summary>
        /// Url 
        /// </summary>
        public static readonly PropertyInfo<string> UrlProperty = RP<string>(p => p.Url, StringsBiz.Url);
        /// <summary>
        /// Valid 
        /// </summary>
        public static readonly PropertyInfo<string> ValidProperty = RP<string>(p => p.Valid, StringsCtb.Valid);
        /// <summary>
        /// WorkflowStatus 
        /// </summary>
        public static readonly PropertyInfo<string> WorkflowStatusProperty = RP<string>(p => p.WorkflowStatus, StringsCtb.WorkflowStatus);
        /// <summary>
        /// Year 
        /// </summary>
        public static readonly PropertyInfo<string> YearProperty = RP<string>(p => p.Year, StringsCtb.Year);
        /// <summary>
        /// YearMonth 
        /// </summary>
        public static readonly PropertyInfo<string> YearMonthProperty = RP<string>(p => p.YearMonth, StringsCtb.YearMonth);
        /// <summary>
        /// YearReleased 
        /// </summary>
        public static readonly PropertyInfo<string> YearReleasedProperty = RP<string>(p => p.YearReleased, StringsCtb.YearReleased);
        /// <summary>
        /// The child item RevisionCodeScheme is stored as a property 
        /// </summary>
        public static readonly PropertyInfo<DocumentRevisionCodeScheme> RevisionCodeSchemeProperty = RegisterProperty<DocumentRevisionCodeScheme>(p => p.RevisionCodeScheme, StringsCtb.RevisionCodeScheme, RelationshipTypes.LazyLoad);
        /// <summary>
        /// The child item Revisions is stored as a property 
        /// </summary>
        public static readonly PropertyInfo<DocumentRevisions> RevisionsProperty = RegisterProperty<DocumentRevisions>(p => p.Revisions, StringsCtb.Revisions, RelationshipTypes.LazyLoad);
        /// <summary>
        /// Sorts the children of the document 
        /// </summary>
        public static readonly PropertyInfo<SortableBindingList<DocumentRevision>> SortedRevisionsProperty = RegisterProperty<SortableBindingList<DocumentRevision>>(p => p.SortedRevisions, StringsCtb.Revisions, RelationshipTypes.LazyLoad);
        /// <summary>
        /// RevisionCode 
        /// </summary>
        public static readonly PropertyInfo<string> RevisionCodeProperty = RP<string>(p => p.RevisionCode, StringsCtb.RevisionCode);
        /// <summary>
        /// The alternative revision code property 
        /// </summary>
        public static readonly PropertyInfo<string> RevisionAlternativeCodeProperty = RP<string>(p => p.RevisionAlternativeCode, StringsCtb.AlternativeRevisionCode);
        /// <summary>
        /// RevisionDescription 
        /// </summary>
        public static readonly PropertyInfo<string> RevisionDescriptionProperty = RP<string>(p => p.RevisionDescription, StringsCtb.RevisionDescription);
        /// <summary>
        /// RevisionDate 
        /// </summary>
        public static readonly PropertyInfo<DateTime> RevisionDateProperty = RP<DateTime>(p => p.RevisionDate, StringsCtb.RevisionDate);
        /// <summary>
        /// RevisionDateReceived 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> RevisionDateReceivedProperty = RP<DateTime?>(p => p.RevisionDateReceived, StringsCtb.RevisionDateReceived);
        /// <summary>
        /// RevisionTransmittalNumber 
        /// </summary>
        public static readonly PropertyInfo<string> RevisionTransmittalNumberProperty = RP<string>(p => p.RevisionTransmittalNumber, StringsCtb.RevisionTransmittalNumber);
        /// <summary>
        /// RevisionStatus 
        /// </summary>
        public static readonly PropertyInfo<string> RevisionStatusProperty = RP<string>(p => p.RevisionStatus, StringsCtb.RevisionStatus);
        /// <summary>
        /// The comments for the revision made 
        /// </summary>
        public static readonly PropertyInfo<string> RevisionCommentProperty = RP<string>(p => p.RevisionComment, StringsCtb.RevisionComment);
        /// <summary>
        /// The filename portion only of the RevisionFilePath 
        /// </summary>
        public static readonly PropertyInfo<string> RevisionFileNameProperty = RP<string>(p => p.RevisionFileName, StringsCtb.RevisionFileName);
        /// <summary>
        /// The FileName of the current revision 
        /// </summary>
        public static readonly PropertyInfo<string> RevisionFilePathProperty = RP<string>(p => p.RevisionFilePath, StringsCtb.RevisionFilePath);
        /// <summary>
        /// FileExtension this is effectively part of the filepath 
        /// </summary>
        public static readonly PropertyInfo<string> FileExtensionProperty = RP<string>(p => p.FileExtension, StringsBiz.FileExtension);
        /// <summary>
        /// FileExtension without the leading dot 
        /// </summary>
        public static readonly PropertyInfo<string> FileExtensionNoDotProperty = RP<string>(p => p.FileExtensionNoDot, StringsBiz.FileExtension);
        /// <summary>
        /// Tags this is used to store tags for the current revision 
        /// </summary>
        public static readonly PropertyInfo<TagsValueItem> RevisionTagsValueItemProperty = RP<TagsValueItem>(p => p.RevisionTagsValueItem, StringsCtb.RevisionTags);
        /// <summary>
        /// Notes this is used to store notes for the current revision 
        /// </summary>
        public static readonly PropertyInfo<string> RevisionNotesProperty = RP<string>(p => p.RevisionNotes, StringsCtb.RevisionNotes);
        /// <summary>
        /// HasNewRevisionToSort 
        /// </summary>
        public static readonly PropertyInfo<bool> HasNewRevisionToSortProperty = RP<bool>(p => p.HasNewRevisionToSort, StringsCtb.NewRevisionToSort);
        /// <summary>
        /// HasNewRevisionToSortDisplay 
        /// </summary>
        public static readonly PropertyInfo<string> HasNewRevisionToSortDisplayProperty = RP<string>(p => p.HasNewRevisionToSortDisplay, StringsCtb.NewRevisionToSort);

        /// <summary>
        /// The child item RelatedFiles is stored as a property 
        /// </summary>
        public static readonly PropertyInfo<DocumentRelatedFiles> RelatedFilesProperty = RegisterProperty<DocumentRelatedFiles>(p => p.RelatedFiles, StringsCtb.RelatedFiles, RelationshipTypes.LazyLoad);
        /// <summary>
        /// Id of the DocumentCollection 
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentCollectionIdProperty = RP<Guid>(p => p.DocumentCollectionId, StringsCtb.DocumentCollection);
        /// <summary>
        /// Owner of the DocumentCollection 
        /// </summary>
        public static readonly PropertyInfo<string> DocumentCollectionOwnerProperty = RegisterProperty<string>(p => p.DocumentCollectionOwner, StringsBiz.Owner);
        /// <summary>
        /// DocumentCollectionName 
        /// </summary>
        public static readonly PropertyInfo<string> DocumentCollectionNameProperty = RegisterProperty<string>(p => p.DocumentCollectionName, StringsCtb.DocumentCollection);
        /// <summary>
        /// Contains the Name of the OwnerName this used to get the OwnerName when browsing deleted item 
        /// </summary>
        public static readonly PropertyInfo<string> OwnerNameProperty = RP<string>(p => p.OwnerName, StringsCtb.OwnerNameCompanyContactOrProject);
        /// <summary>
        /// ProjectAlternativeNumber 
        /// </summary>
        public static readonly PropertyInfo<string> ProjectAlternativeNumberProperty = RP<string>(p => p.ProjectAlternativeNumber, StringsCtb.ProjectAlternativeNumber);
        /// <summary>
        /// ProjectClient 
        /// </summary>
        public static readonly PropertyInfo<string> ProjectClientProperty = RP<string>(p => p.ProjectClient, StringsCtb.ProjectClient);
        /// <summary>
        /// OutIssueHistory 
        /// </summary>
        public static readonly PropertyInfo<OutIssueHistoryList> OutIssueHistoryProperty = RP<OutIssueHistoryList>(p => p.OutIssueHistory, StringsCtb.OutIssues);


#endregion



    }
}
