/*
 * Holds a read-only summary of one document and its current revision inside a document collection,
 * for lists that sort, filter and show document metadata. The row constructor fills the identity,
 * numbering, title 1, revision and folder fields, and marks every other metadata text field with
 * ELLIPSIS. LoadDocumentSecondaryData and LoadOutIssueNumbers then replace those placeholders.
 * OnObjectSaved refreshes the summary from a saved Document, and OnDocumentCollectionSaved
 * rewrites the owner and folder-based paths when the parent collection changes. GetValue and
 * GetValueString read any field by DocumentPropertyTypeEnum, while FileExtension, CanSaveAsPdf,
 * RevisionPdfFilePath, IsArchived and Owner are worked out from stored state on every read.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DalEf;
using DocumentCollection = RalnoVel.TelriRex.Business.DocumentCollection;
using Csla;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DocumentRevision = RalnoVel.TelriRex.Business.DocumentRevision;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// Represents a revisioned or non-revisioned document general folder file that exists within a document collection.
    /// </summary>
    [Serializable]
    public class DocumentInfo : CtSelectableCategoryOwnedFolderItemInfoBase<DocumentInfo>, IHasFileExtension, IDocumentRevisionCodeScheme, IAuthorisationCanDelete
    {
        //<fields>
        public const string ELLIPSIS = "...";
        //</fields>

        //<properties>
        public static readonly PropertyInfo<Guid> DocumentCollectionIdProperty =
            RP<Guid>(p => p.DocumentCollectionId, StringsCtb.DocumentCollection);
        /// <summary>
        /// The constructor passes this id to the base class as the parent folder id, as well as
        /// storing it here. OnDocumentCollectionSaved compares it with the saved collection's Id to
        /// decide whether the update applies to this document.
        /// </summary>
        public Guid DocumentCollectionId { get; private set; }

        /// <summary>
        /// No PropertyInfo is registered for this value. The constructor and
        /// OnDocumentCollectionSaved set it, but OnObjectSaved does not. When it is non-empty it is
        /// the value that Owner returns.
        /// </summary>
        public string DocumentCollectionOwner { get; private set; }

        /// <summary>
        /// The name and the id are registered with the same display label,
        /// StringsCtb.DocumentCollection.
        /// </summary>
        public static readonly PropertyInfo<string> DocumentCollectionNameProperty =
            RP<string>(p => p.DocumentCollectionName, StringsCtb.DocumentCollection);
        public string DocumentCollectionName { get; private set; }

        /// <summary>
        /// OnDocumentCollectionSaved raises a change for this property after SetOwnerValues has
        /// moved the inherited parent folder path.
        /// </summary>
        public static readonly PropertyInfo<string> DocumentCollectionFolderPathProperty =
            RP<string>(p => p.DocumentCollectionFolderPath, StringsCtb.DocumentCollectionFolder);
        /// <summary>
        /// This is the parent folder path held by the base class, so it changes when SetOwnerValues
        /// runs.
        /// </summary>
        public string DocumentCollectionFolderPath { get { return ParentFolderPath; } }

        public static readonly PropertyInfo<Guid> DocumentClassIdProperty =
            RP<Guid>(p => p.DocumentClassId, StringsCtb.DocumentClass);
        /// <summary>
        /// OnObjectSaved refreshes this id from the saved document.
        /// </summary>
        public Guid DocumentClassId { get; private set; }

        public static readonly PropertyInfo<string> DocumentClassNameProperty =
            RP<string>(p => p.DocumentClassName, StringsCtb.DocumentClass);
        /// <summary>
        /// Only the row constructor sets this name. OnObjectSaved updates DocumentClassId but not
        /// this value.
        /// </summary>
        public string DocumentClassName { get; private set; }

        public static readonly PropertyInfo<SortValueItem> NumberProperty =
            RP<SortValueItem>(p => p.Number, StringsBiz.Number);
        /// <summary>
        /// The number is kept as a SortValueItem. Its Value gives the text that ToString returns
        /// and that RevisionPdfFilePath passes to the name format. It is also the only secondary
        /// key that SetCategory passes for category ordering. An instance made with the
        /// parameterless constructor has no Number until OnObjectSaved assigns one.
        /// </summary>
        public SortValueItem Number { get; private set; }

        /// <summary>
        /// AlternativeNumberProperty and AlternativeNumberSortProperty share one display label, and
        /// both properties read the same stored item.
        /// </summary>
        public static readonly PropertyInfo<SortValueItem> AlternativeNumberProperty =
            RP<SortValueItem>(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);
        /// <summary>
        /// This has no storage of its own and always returns AlternativeNumberSort.
        /// </summary>
        public SortValueItem AlternativeNumber { get { return AlternativeNumberSort; } }

        public static readonly PropertyInfo<SortValueItem> AlternativeNumberSortProperty =
            RP<SortValueItem>(p => p.AlternativeNumberSort, StringsCtb.AlternativeNumber);
        /// <summary>
        /// The row constructor builds this from the alternative number with null mapped to empty.
        /// OnObjectSaved builds it from the saved document's value as it is.
        /// </summary>
        public SortValueItem AlternativeNumberSort { get; private set; }

        public static readonly PropertyInfo<string> TypeProperty =
            RP<string>(p => p.Type, StringsBiz.Type);
        /// <summary>
        /// Type is part of the secondary metadata. It reads ELLIPSIS after the row constructor and
        /// gets its real value from LoadDocumentSecondaryData or OnObjectSaved.
        /// </summary>
        public string Type { get; private set; }

        public static readonly PropertyInfo<string> RevisionCodeProperty =
            RP<string>(p => p.RevisionCode, StringsCtb.RevisionCode);
        /// <summary>
        /// RevisionPdfFilePath combines this code with RevisionCodePrefix, RevisionCodeSuffix and
        /// RevisionCodeFlags when a PDF name format is set.
        /// </summary>
        public string RevisionCode { get; private set; }

        public static readonly PropertyInfo<string> RevisionAlternativeCodeProperty =
            RP<string>(p => p.RevisionAlternativeCode, StringsCtb.AlternativeRevisionCode);
        /// <summary>
        /// Only the row constructor sets the alternative revision code.
        /// </summary>
        public string RevisionAlternativeCode { get; private set; }

        public static readonly PropertyInfo<string> Title1Property =
            RP<string>(p => p.Title1, StringsCtb.Title1);
        /// <summary>
        /// Title 1 is the only title loaded by the row constructor. The other three titles start as
        /// ELLIPSIS, and RevisionPdfFilePath passes only Title1 to the name format.
        /// </summary>
        public string Title1 { get; private set; }

        public static readonly PropertyInfo<string> Title2Property =
            RP<string>(p => p.Title2, StringsCtb.Title2);
        public string Title2 { get; private set; }

        public static readonly PropertyInfo<string> Title3Property =
            RP<string>(p => p.Title3, StringsCtb.Title3);
        public string Title3 { get; private set; }

        public static readonly PropertyInfo<string> Title4Property =
            RP<string>(p => p.Title4, StringsCtb.Title4);
        public string Title4 { get; private set; }

        public static readonly PropertyInfo<bool> IsArchivedProperty =
            RP<bool>(p => p.IsArchived, StringsBiz.Archived);
        /// <summary>
        /// This is derived only from DateArchivedOrNull and cannot be set on its own.
        /// </summary>
        public bool IsArchived { get { return DateArchivedOrNull.HasValue; } }

        public static readonly PropertyInfo<DateTime?> DateArchivedOrNullProperty =
            RP<DateTime?>(p => p.DateArchivedOrNull, StringsCtb.DateArchived);
        /// <summary>
        /// The row constructor converts this from UTC to local time. OnObjectSaved copies the saved
        /// document's value with no conversion.
        /// </summary>
        public DateTime? DateArchivedOrNull { get; private set; }

        /// <summary>
        /// Created, Drawn, Checked, Approved, Designed, Verified, Directed and Authorised each have
        /// the same four fields: a name, a nullable date, a certification and a signature. The
        /// three text fields start as ELLIPSIS. The dates are not given a placeholder, so they stay
        /// null until secondary data or a saved document supplies them.
        /// </summary>
        public static readonly PropertyInfo<string> CreatedByProperty =
            RP<string>(p => p.CreatedBy, StringsBiz.CreatedBy);
        public string CreatedBy { get; private set; }

        public static readonly PropertyInfo<DateTime?> CreatedDateOrNullProperty =
            RP<DateTime?>(p => p.CreatedDateOrNull, StringsBiz.CreatedDate);
        /// <summary>
        /// GetValue returns this date unwrapped when it has a value and null when it has none. The
        /// same holds for every nullable date in the sign-off groups.
        /// </summary>
        public DateTime? CreatedDateOrNull { get; private set; }

        public static readonly PropertyInfo<string> CreatedCertificationProperty =
            RP<string>(p => p.CreatedCertification, StringsCtb.CreatedCertification);
        public string CreatedCertification { get; private set; }

        public static readonly PropertyInfo<string> CreatedSignatureProperty =
            RP<string>(p => p.CreatedSignature, StringsCtb.CreatedSignature);
        public string CreatedSignature { get; private set; }

        public static readonly PropertyInfo<string> DrawnByProperty =
            RP<string>(p => p.DrawnBy, StringsCtb.DrawnBy);
        /// <summary>
        /// The drawn group follows the same four-field pattern as the created group and is filled
        /// by the same two loaders.
        /// </summary>
        public string DrawnBy { get; private set; }

        public static readonly PropertyInfo<DateTime?> DrawnDateOrNullProperty =
            RP<DateTime?>(p => p.DrawnDateOrNull, StringsCtb.DrawnDate);
        public DateTime? DrawnDateOrNull { get; private set; }

        public static readonly PropertyInfo<string> DrawnCertificationProperty =
            RP<string>(p => p.DrawnCertification, StringsCtb.DrawnCertification);
        public string DrawnCertification { get; private set; }

        public static readonly PropertyInfo<string> DrawnSignatureProperty =
            RP<string>(p => p.DrawnSignature, StringsCtb.DrawnSignature);
        public string DrawnSignature { get; private set; }

        public static readonly PropertyInfo<string> CheckedByProperty =
            RP<string>(p => p.CheckedBy, StringsCtb.CheckedBy);

        /// <summary>
        /// The checked group follows the same pattern. Its date is the first nullable date handled
        /// in GetValue.
        /// </summary>
        public string CheckedBy { get; private set; }

        public static readonly PropertyInfo<DateTime?> CheckedDateOrNullProperty =
            RP<DateTime?>(p => p.CheckedDateOrNull, StringsCtb.CheckedDate);
        public DateTime? CheckedDateOrNull { get; private set; }

        public static readonly PropertyInfo<string> CheckedCertificationProperty =
            RP<string>(p => p.CheckedCertification, StringsCtb.CheckedCertification);
        public string CheckedCertification { get; private set; }

        public static readonly PropertyInfo<string> CheckedSignatureProperty =
            RP<string>(p => p.CheckedSignature, StringsCtb.CheckedSignature);
        public string CheckedSignature { get; private set; }

        public static readonly PropertyInfo<string> ApprovedByProperty =
            RP<string>(p => p.ApprovedBy, StringsCtb.ApprovedBy);
        /// <summary>
        /// The approved group follows the same four-field pattern.
        /// </summary>
        public string ApprovedBy { get; private set; }

        public static readonly PropertyInfo<DateTime?> ApprovedDateOrNullProperty =
            RP<DateTime?>(p => p.ApprovedDateOrNull, StringsCtb.ApprovedDate);
        public DateTime? ApprovedDateOrNull { get; private set; }

        public static readonly PropertyInfo<string> ApprovedCertificationProperty =
            RP<string>(p => p.ApprovedCertification, StringsCtb.ApprovedCertification);
        public string ApprovedCertification { get; private set; }

        public static readonly PropertyInfo<string> ApprovedSignatureProperty =
            RP<string>(p => p.ApprovedSignature, StringsCtb.ApprovedSignature);
        public string ApprovedSignature { get; private set; }

        public static readonly PropertyInfo<string> DesignedByProperty =
            RP<string>(p => p.DesignedBy, StringsCtb.DesignedBy);
        /// <summary>
        /// The designed group follows the same four-field pattern.
        /// </summary>
        public string DesignedBy { get; private set; }

        public static readonly PropertyInfo<DateTime?> DesignedDateOrNullProperty =
            RP<DateTime?>(p => p.DesignedDateOrNull, StringsCtb.DesignedDate);
        public DateTime? DesignedDateOrNull { get; private set; }

        public static readonly PropertyInfo<string> DesignedCertificationProperty =
            RP<string>(p => p.DesignedCertification, StringsCtb.DesignedCertification);
        public string DesignedCertification { get; private set; }

        public static readonly PropertyInfo<string> DesignedSignatureProperty =
            RP<string>(p => p.DesignedSignature, StringsCtb.DesignedSignature);
        public string DesignedSignature { get; private set; }

        public static readonly PropertyInfo<string> VerifiedByProperty =
            RP<string>(p => p.VerifiedBy, StringsCtb.VerifiedBy);
        /// <summary>
        /// The verified group follows the same four-field pattern.
        /// </summary>
        public string VerifiedBy { get; private set; }

        public static readonly PropertyInfo<DateTime?> VerifiedDateOrNullProperty =
            RP<DateTime?>(p => p.VerifiedDateOrNull, StringsCtb.VerifiedDate);
        public DateTime? VerifiedDateOrNull { get; private set; }

        public static readonly PropertyInfo<string> VerifiedCertificationProperty =
            RP<string>(p => p.VerifiedCertification, StringsCtb.VerifiedCertification);
        public string VerifiedCertification { get; private set; }

        public static readonly PropertyInfo<string> VerifiedSignatureProperty =
            RP<string>(p => p.VerifiedSignature, StringsCtb.VerifiedSignature);
        public string VerifiedSignature { get; private set; }

        public static readonly PropertyInfo<string> DirectedByProperty =
            RP<string>(p => p.DirectedBy, StringsCtb.DirectedBy);
        /// <summary>
        /// The directed group follows the same four-field pattern.
        /// </summary>
        public string DirectedBy { get; private set; }

        public static readonly PropertyInfo<DateTime?> DirectedDateOrNullProperty =
            RP<DateTime?>(p => p.DirectedDateOrNull, StringsCtb.DirectedDate);
        public DateTime? DirectedDateOrNull { get; private set; }

        public static readonly PropertyInfo<string> DirectedCertificationProperty =
            RP<string>(p => p.DirectedCertification, StringsCtb.DirectedCertification);
        public string DirectedCertification { get; private set; }

        public static readonly PropertyInfo<string> DirectedSignatureProperty =
            RP<string>(p => p.DirectedSignature, StringsCtb.DirectedSignature);
        public string DirectedSignature { get; private set; }

        public static readonly PropertyInfo<string> AuthorisedByProperty =
            RP<string>(p => p.AuthorisedBy, StringsCtb.AuthorisedBy);
        /// <summary>
        /// The authorised group is the last of the eight sign-off groups. It is filled in the same
        /// order as the others in both loaders.
        /// </summary>
        public string AuthorisedBy { get; private set; }

        public static readonly PropertyInfo<DateTime?> AuthorisedDateOrNullProperty =
            RP<DateTime?>(p => p.AuthorisedDateOrNull, StringsCtb.AuthorisedDate);
        public DateTime? AuthorisedDateOrNull { get; private set; }

        public static readonly PropertyInfo<string> AuthorisedCertificationProperty =
            RP<string>(p => p.AuthorisedCertification, StringsCtb.AuthorisedCertification);
        public string AuthorisedCertification { get; private set; }

        public static readonly PropertyInfo<string> AuthorisedSignatureProperty =
            RP<string>(p => p.AuthorisedSignature, StringsCtb.AuthorisedSignature);
        public string AuthorisedSignature { get; private set; }

        public static readonly PropertyInfo<int> SheetNumberProperty =
            RP<int>(p => p.SheetNumber, StringsCtb.SheetNumber);
        /// <summary>
        /// The integer fields keep their default of 0 until LoadDocumentSecondaryData converts them
        /// with ToValue&lt;int&gt; or OnObjectSaved copies them. So before loading, 0 cannot be
        /// told apart from a stored zero.
        /// </summary>
        public int SheetNumber { get; private set; }

        public static readonly PropertyInfo<int> SheetTotalProperty =
            RP<int>(p => p.SheetTotal, StringsCtb.SheetTotal);
        public int SheetTotal { get; private set; }

        public static readonly PropertyInfo<int> QuantityProperty =
            RP<int>(p => p.Quantity, StringsBiz.Quantity);
        /// <summary>
        /// Quantity is loaded and copied with the other integer fields.
        /// </summary>
        public int Quantity { get; private set; }

        public static readonly PropertyInfo<int> IntegerNumberProperty =
            RP<int>(p => p.IntegerNumber, StringsCtb.IntegerNumber);
        public int IntegerNumber { get; private set; }

        public static readonly PropertyInfo<double> DecimalNumberProperty =
            RP<double>(p => p.DecimalNumber, StringsCtb.DecimalNumber);
        /// <summary>
        /// The decimal and money fields are doubles. They stay 0 until loaded and are returned
        /// boxed by GetValue, so GetValueString formats them with double's ToString.
        /// </summary>
        public double DecimalNumber { get; private set; }

        public static readonly PropertyInfo<double> CostProperty =
            RP<double>(p => p.Cost, StringsCtb.Cost);
        public double Cost { get; private set; }

        public static readonly PropertyInfo<double> PriceProperty =
            RP<double>(p => p.Price, StringsCtb.Price);
        public double Price { get; private set; }

        public static readonly PropertyInfo<double> AmountProperty =
            RP<double>(p => p.Amount, StringsCtb.Amount);
        public double Amount { get; private set; }

        public static readonly PropertyInfo<double> AmountPaidProperty =
            RP<double>(p => p.AmountPaid, StringsCtb.AmountPaid);
        public double AmountPaid { get; private set; }

        public static readonly PropertyInfo<double> SubtotalProperty =
            RP<double>(p => p.Subtotal, StringsCtb.Subtotal);
        public double Subtotal { get; private set; }

        public static readonly PropertyInfo<double> TaxProperty =
            RP<double>(p => p.Tax, StringsCtb.Tax);
        public double Tax { get; private set; }

        public static readonly PropertyInfo<double> TotalProperty =
            RP<double>(p => p.Total, StringsCtb.Total);
        public double Total { get; private set; }

        public static readonly PropertyInfo<bool> IsAssignedProperty =
            RP<bool>(p => p.IsAssigned, StringsCtb.Assigned);
        /// <summary>
        /// These three flags have no placeholder and read false until secondary data or a saved
        /// document sets them.
        /// </summary>
        public bool IsAssigned { get; private set; }

        public static readonly PropertyInfo<bool> IsFlaggedProperty =
            RP<bool>(p => p.IsFlagged, StringsCtb.Flagged);
        public bool IsFlagged { get; private set; }

        public static readonly PropertyInfo<bool> IsReleasedProperty =
            RP<bool>(p => p.IsReleased, StringsCtb.Released);
        public bool IsReleased { get; private set; }

        public static readonly PropertyInfo<DateTime?> DateAcceptedOrNullProperty =
            RP<DateTime?>(p => p.DateAcceptedOrNull, StringsCtb.DateAccepted);
        /// <summary>
        /// These five dates stay null until loaded. LoadDocumentSecondaryData converts them from
        /// UTC to local time, and OnObjectSaved copies them as they are.
        /// </summary>
        public DateTime? DateAcceptedOrNull { get; private set; }

        public static readonly PropertyInfo<DateTime?> DateCopyrightedOrNullProperty =
            RP<DateTime?>(p => p.DateCopyrightedOrNull, StringsCtb.DateCopyrighted);
        public DateTime? DateCopyrightedOrNull { get; private set; }

        public static readonly PropertyInfo<DateTime?> DateReleasedOrNullProperty =
            RP<DateTime?>(p => p.DateReleasedOrNull, StringsCtb.DateReleased);
        public DateTime? DateReleasedOrNull { get; private set; }

        public static readonly PropertyInfo<DateTime?> DateSubmittedOrNullProperty =
            RP<DateTime?>(p => p.DateSubmittedOrNull, StringsCtb.DateSubmitted);
        public DateTime? DateSubmittedOrNull { get; private set; }

        public static readonly PropertyInfo<DateTime?> DateTakenOrNullProperty =
            RP<DateTime?>(p => p.DateTakenOrNull, StringsCtb.DateTaken);
        public DateTime? DateTakenOrNull { get; private set; }

        public static readonly PropertyInfo<string> AbstractProperty =
            RP<string>(p => p.Abstract, StringsCtb.Abstract);
        /// <summary>
        /// The free-text fields from here through YearReleased are set to ELLIPSIS by the row
        /// constructor. They are then overwritten, one for one, by LoadDocumentSecondaryData or
        /// OnObjectSaved, and each one has a matching case in GetValue.
        /// </summary>
        public string Abstract { get; private set; }

        public static readonly PropertyInfo<string> AccountProperty =
            RP<string>(p => p.Account, StringsCtb.Account);
        public string Account { get; private set; }

        public static readonly PropertyInfo<string> AlbumProperty =
            RP<string>(p => p.Album, StringsCtb.Album);
        public string Album { get; private set; }

        public static readonly PropertyInfo<string> AlternativeProperty =
            RP<string>(p => p.Alternative, StringsCtb.Alternative);
        public string Alternative { get; private set; }

        public static readonly PropertyInfo<string> ArtistProperty =
            RP<string>(p => p.Artist, StringsCtb.Artist);
        public string Artist { get; private set; }

        public static readonly PropertyInfo<string> AuthorProperty =
            RP<string>(p => p.Author, StringsCtb.Author);
        public string Author { get; private set; }

        public static readonly PropertyInfo<string> AvailableProperty =
            RP<string>(p => p.Available, StringsCtb.Available);
        public string Available { get; private set; }

        public static readonly PropertyInfo<string> CastProperty =
            RP<string>(p => p.Cast, StringsCtb.Cast);
        public string Cast { get; private set; }

        public static readonly PropertyInfo<string> ClassificationProperty =
            RP<string>(p => p.Classification, StringsCtb.Classification);
        public string Classification { get; private set; }

        public static readonly PropertyInfo<string> ClientProperty =
            RP<string>(p => p.Client, StringsBiz.Client);
        /// <summary>
        /// Client is one of the metadata text fields registered with a StringsBiz label rather than
        /// a StringsCtb one.
        /// </summary>
        public string Client { get; private set; }

        public static readonly PropertyInfo<string> CommentProperty =
            RP<string>(p => p.Comment, StringsBiz.Comment);
        public string Comment { get; private set; }

        public static readonly PropertyInfo<string> CompilationProperty =
            RP<string>(p => p.Compilation, StringsCtb.Compilation);
        public string Compilation { get; private set; }

        public static readonly PropertyInfo<string> ComposerProperty =
            RP<string>(p => p.Composer, StringsCtb.Composer);
        public string Composer { get; private set; }

        public static readonly PropertyInfo<string> ContactProperty =
            RP<string>(p => p.Contact, StringsBiz.Contact);
        public string Contact { get; private set; }

        public static readonly PropertyInfo<string> ContributorProperty =
            RP<string>(p => p.Contributor, StringsCtb.Contributor);
        public string Contributor { get; private set; }

        public static readonly PropertyInfo<string> CopyrightProperty =
            RP<string>(p => p.Copyright, StringsCtb.Copyright);
        public string Copyright { get; private set; }

        public static readonly PropertyInfo<string> CoverageProperty =
            RP<string>(p => p.Coverage, StringsCtb.Coverage);
        public string Coverage { get; private set; }

        public static readonly PropertyInfo<string> DepartmentProperty =
            RP<string>(p => p.Department, StringsBiz.Department);
        public string Department { get; private set; }

        public static readonly PropertyInfo<string> DescriptionProperty =
            RP<string>(p => p.Description, StringsBiz.Description);
        /// <summary>
        /// Description is a metadata text field. It is separate from RevisionDescription, which
        /// comes with the revision row.
        /// </summary>
        public string Description { get; private set; }

        public static readonly PropertyInfo<string> DiscNumberProperty =
            RP<string>(p => p.DiscNumber, StringsCtb.DiscNumber);
        public string DiscNumber { get; private set; }

        public static readonly PropertyInfo<string> DisciplineProperty =
            RP<string>(p => p.Discipline, StringsCtb.Discipline);
        public string Discipline { get; private set; }

        public static readonly PropertyInfo<string> DivisionProperty =
            RP<string>(p => p.Division, StringsCtb.Division);
        public string Division { get; private set; }

        public static readonly PropertyInfo<string> EpisodeIdProperty =
            RP<string>(p => p.EpisodeId, StringsCtb.EpisodeId);
        public string EpisodeId { get; private set; }

        public static readonly PropertyInfo<string> EpisodeNumberProperty =
            RP<string>(p => p.EpisodeNumber, StringsCtb.EpisodeNumber);
        public string EpisodeNumber { get; private set; }

        public static readonly PropertyInfo<string> EventProperty =
            RP<string>(p => p.Event, StringsCtb.Event);
        public string Event { get; private set; }

        public static readonly PropertyInfo<string> ExtentProperty =
            RP<string>(p => p.Extent, StringsCtb.Extent);
        public string Extent { get; private set; }

        public static readonly PropertyInfo<string> FormatProperty =
            RP<string>(p => p.Format, StringsCtb.Format);
        public string Format { get; private set; }

        public static readonly PropertyInfo<string> GenreProperty =
            RP<string>(p => p.Genre, StringsCtb.Genre);
        public string Genre { get; private set; }

        public static readonly PropertyInfo<string> GroupingProperty =
            RP<string>(p => p.Grouping, StringsCtb.Grouping);
        public string Grouping { get; private set; }

        public static readonly PropertyInfo<string> IdentifierProperty =
            RP<string>(p => p.Identifier, StringsCtb.Identifier);
        public string Identifier { get; private set; }

        public static readonly PropertyInfo<string> ImportanceProperty =
            RP<string>(p => p.Importance, StringsCtb.Importance);
        public string Importance { get; private set; }

        public static readonly PropertyInfo<string> IssuedProperty =
            RP<string>(p => p.Issued, StringsCtb.Issued);
        public string Issued { get; private set; }

        public static readonly PropertyInfo<string> LabelProperty =
            RP<string>(p => p.Label, StringsCtb.Label);
        public string Label { get; private set; }

        public static readonly PropertyInfo<string> LanguageProperty =
            RP<string>(p => p.Language, StringsCtb.Language);
        public string Language { get; private set; }

        public static readonly PropertyInfo<string> LicenseProperty =
            RP<string>(p => p.License, StringsCtb.License);
        public string License { get; private set; }

        public static readonly PropertyInfo<string> LocationProperty =
            RP<string>(p => p.Location, StringsCtb.Location);
        public string Location { get; private set; }

        public static readonly PropertyInfo<string> MediatorProperty =
            RP<string>(p => p.Mediator, StringsCtb.Mediator);
        public string Mediator { get; private set; }

        public static readonly PropertyInfo<string> MediumProperty =
            RP<string>(p => p.Medium, StringsCtb.Medium);
        public string Medium { get; private set; }

        public static readonly PropertyInfo<string> ModifiedProperty =
            RP<string>(p => p.Modified, StringsCtb.Modified);
        public string Modified { get; private set; }

        public static readonly PropertyInfo<string> MonthProperty =
            RP<string>(p => p.Month, StringsCtb.Month);
        public string Month { get; private set; }

        public static readonly PropertyInfo<string> MultilineTextProperty =
            RP<string>(p => p.MultilineText, StringsBiz.MultilineText);
        /// <summary>
        /// MultilineText is stored as one string like the other text fields. No line handling is
        /// done here.
        /// </summary>
        public string MultilineText { get; private set; }

        public static readonly PropertyInfo<string> NetworkProperty =
            RP<string>(p => p.Network, StringsCtb.Network);
        public string Network { get; private set; }

        public static readonly PropertyInfo<string> OrientationProperty =
            RP<string>(p => p.Orientation, StringsCtb.Orientation);
        public string Orientation { get; private set; }

        public static readonly PropertyInfo<string> PriorityProperty =
            RP<string>(p => p.Priority, StringsCtb.Priority);
        public string Priority { get; private set; }

        public static readonly PropertyInfo<string> ProducerProperty =
            RP<string>(p => p.Producer, StringsCtb.Producer);
        public string Producer { get; private set; }

        public static readonly PropertyInfo<string> ProvenanceProperty =
            RP<string>(p => p.Provenance, StringsCtb.Provenance);
        public string Provenance { get; private set; }

        public static readonly PropertyInfo<string> PublisherProperty =
            RP<string>(p => p.Publisher, StringsCtb.Publisher);
        public string Publisher { get; private set; }

        public static readonly PropertyInfo<string> ReferencesProperty =
            RP<string>(p => p.References, StringsCtb.References);
        public string References { get; private set; }

        public static readonly PropertyInfo<string> RelationProperty =
            RP<string>(p => p.Relation, StringsCtb.Relation);
        public string Relation { get; private set; }

        public static readonly PropertyInfo<string> RemarkProperty =
            RP<string>(p => p.Remark, StringsCtb.Remark);
        public string Remark { get; private set; }

        public static readonly PropertyInfo<string> ReplacesProperty =
            RP<string>(p => p.Replaces, StringsCtb.Replaces);
        public string Replaces { get; private set; }

        public static readonly PropertyInfo<string> RightsProperty =
            RP<string>(p => p.Rights, StringsCtb.Rights);
        public string Rights { get; private set; }

        public static readonly PropertyInfo<string> RightsHolderProperty =
            RP<string>(p => p.RightsHolder, StringsCtb.RightsHolder);
        public string RightsHolder { get; private set; }

        public static readonly PropertyInfo<string> ScaleProperty =
            RP<string>(p => p.Scale, StringsCtb.Scale);
        public string Scale { get; private set; }

        public static readonly PropertyInfo<string> ScreenwriterProperty =
            RP<string>(p => p.Screenwriter, StringsCtb.Screenwriter);
        public string Screenwriter { get; private set; }

        public static readonly PropertyInfo<string> SeasonProperty =
            RP<string>(p => p.Season, StringsCtb.Season);
        public string Season { get; private set; }

        public static readonly PropertyInfo<string> SensitivityProperty =
            RP<string>(p => p.Sensitivity, StringsCtb.Sensitivity);
        public string Sensitivity { get; private set; }

        public static readonly PropertyInfo<string> ShowProperty =
            RP<string>(p => p.Show, StringsCtb.Show);
        public string Show { get; private set; }

        public static readonly PropertyInfo<string> SourceProperty =
            RP<string>(p => p.Source, StringsCtb.Source);
        public string Source { get; private set; }

        public static readonly PropertyInfo<string> SpatialProperty =
            RP<string>(p => p.Spatial, StringsCtb.Spatial);
        public string Spatial { get; private set; }

        public static readonly PropertyInfo<string> SubjectProperty =
            RP<string>(p => p.Subject, StringsCtb.Subject);
        public string Subject { get; private set; }

        public static readonly PropertyInfo<string> SummaryProperty =
            RP<string>(p => p.Summary, StringsCtb.Summary);
        public string Summary { get; private set; }

        public static readonly PropertyInfo<string> TemporalProperty =
            RP<string>(p => p.Temporal, StringsCtb.Temporal);
        public string Temporal { get; private set; }

        public static readonly PropertyInfo<string> TimeProperty =
            RP<string>(p => p.Time, StringsCtb.Time);
        public string Time { get; private set; }

        public static readonly PropertyInfo<string> TrackNumberProperty =
            RP<string>(p => p.TrackNumber, StringsCtb.TrackNumber);
        public string TrackNumber { get; private set; }

        public static readonly PropertyInfo<string> UrlProperty =
            RP<string>(p => p.Url, StringsBiz.Url);
        /// <summary>
        /// The property is named Url, while GetValue matches it under the enum member URL.
        /// </summary>
        public string Url { get; private set; }

        public static readonly PropertyInfo<string> ValidProperty =
            RP<string>(p => p.Valid, StringsCtb.Valid);
        public string Valid { get; private set; }

        public static readonly PropertyInfo<string> WorkflowStatusProperty =
            RP<string>(p => p.WorkflowStatus, StringsCtb.WorkflowStatus);
        public string WorkflowStatus { get; private set; }

        public static readonly PropertyInfo<string> YearProperty =
            RP<string>(p => p.Year, StringsCtb.Year);
        public string Year { get; private set; }

        public static readonly PropertyInfo<string> YearMonthProperty =
            RP<string>(p => p.YearMonth, StringsCtb.YearMonth);
        public string YearMonth { get; private set; }

        public static readonly PropertyInfo<string> YearReleasedProperty =
            RP<string>(p => p.YearReleased, StringsCtb.YearReleased);
        public string YearReleased { get; private set; }

        public static readonly PropertyInfo<TagsValueItem> TagsProperty =
            RP<TagsValueItem>(p => p.Tags, StringsBiz.Tags);
        /// <summary>
        /// The row constructor and OnObjectSaved assign a plain string here, so the language
        /// requires an implicit conversion from string to TagsValueItem. The constructor maps a
        /// null tag string to empty before that conversion.
        /// </summary>
        public TagsValueItem Tags { get; private set; }

        public static readonly PropertyInfo<string> NotesProperty =
            RP<string>(p => p.Notes, StringsBiz.Notes);
        /// <summary>
        /// The row constructor maps null notes to an empty string. OnObjectSaved copies the saved
        /// document's notes directly.
        /// </summary>
        public string Notes { get; private set; }

        public static readonly PropertyInfo<string> FileNameFormatProperty =
            RP<string>(p => p.FileNameFormat, StringsCtb.FileNameFormat);
        /// <summary>
        /// This value is stored from the row or the saved document's revision code scheme. No code
        /// here reads it.
        /// </summary>
        public string FileNameFormat { get; private set; }

        public static readonly PropertyInfo<string> PdfNameFormatProperty =
            RP<string>(p => p.PdfNameFormat, StringsCtb.PdfNameFormat);
        /// <summary>
        /// RevisionPdfFilePath checks this value. When it is null or empty, the PDF path falls back
        /// to changing the revision file's extension.
        /// </summary>
        public string PdfNameFormat { get; private set; }

        public static readonly PropertyInfo<string> RevisionCodePrefixProperty =
            RP<string>(p => p.RevisionCodePrefix, StringsCtb.RevisionCodePrefix);
        /// <summary>
        /// The prefix, suffix and flags around RevisionCode are passed together to
        /// DocumentRevisionCodeScheme.MakeFilePath.
        /// </summary>
        public string RevisionCodePrefix { get; private set; }

        public static readonly PropertyInfo<string> RevisionCodeSuffixProperty =
            RP<string>(p => p.RevisionCodeSuffix, StringsCtb.RevisionCodeSuffix);
        public string RevisionCodeSuffix { get; private set; }

        public static readonly PropertyInfo<DocumentRevisionCodeFlags> RevisionCodeFlagsProperty =
            RP<DocumentRevisionCodeFlags>(p => p.RevisionCodeFlags);
        /// <summary>
        /// This is registered without a display label. The row constructor fills it from a long
        /// column by a direct cast.
        /// </summary>
        public DocumentRevisionCodeFlags RevisionCodeFlags { get; private set; }

        /// <summary>
        /// RevisionId has no registered PropertyInfo. It is set from the row and from the saved
        /// document's current revision.
        /// </summary>
        public Guid RevisionId { get; private set; }

        public static readonly PropertyInfo<string> RevisionDescriptionProperty =
            RP<string>(p => p.RevisionDescription, StringsCtb.RevisionDescription);
        public string RevisionDescription { get; private set; }

        public static readonly PropertyInfo<DateTime> RevisionDateProperty =
            RP<DateTime>(p => p.RevisionDate, StringsCtb.RevisionDate);
        /// <summary>
        /// This holds only the date part. Both the constructor and OnObjectSaved drop the time of
        /// day.
        /// </summary>
        public DateTime RevisionDate { get; private set; }

        public static readonly PropertyInfo<DateTime?> RevisionDateReceivedProperty =
            RP<DateTime?>(p => p.RevisionDateReceived, StringsCtb.RevisionDateReceived);
        /// <summary>
        /// When this has a value, the constructor and OnObjectSaved both cut it to the day after
        /// assigning it. Null stays null.
        /// </summary>
        public DateTime? RevisionDateReceived { get; private set; }

        public static readonly PropertyInfo<string> RevisionTransmittalNumberProperty =
            RP<string>(p => p.RevisionTransmittalNumber, StringsCtb.RevisionTransmittalNumber);
        public string RevisionTransmittalNumber { get; private set; }

        public static readonly PropertyInfo<string> RevisionStatusProperty =
            RP<string>(p => p.RevisionStatus, StringsCtb.RevisionStatus);
        public string RevisionStatus { get; private set; }

        public static readonly PropertyInfo<string> RevisionCommentProperty =
            RP<string>(p => p.RevisionComment, StringsCtb.RevisionComment);
        public string RevisionComment { get; private set; }

        public static readonly PropertyInfo<string> RevisionFileNameProperty =
            RP<string>(p => p.RevisionFileName, StringsCtb.RevisionFileName);
        /// <summary>
        /// FileExtension, FileExtensionNoDot and CanSaveAsPdf are worked out from this name on
        /// every read. The constructor and OnDocumentCollectionSaved also build RevisionFilePath
        /// from it.
        /// </summary>
        public string RevisionFileName { get; private set; }

        public static readonly PropertyInfo<string> RevisionFilePathProperty =
            RP<string>(p => p.RevisionFilePath, StringsCtb.RevisionFilePath);
        /// <summary>
        /// This is the full path to the revision file. It is rebuilt from the collection folder in
        /// two places, or copied from the revision by OnObjectSaved. RevisionPdfFilePath starts
        /// from this value.
        /// </summary>
        public string RevisionFilePath { get; private set; }

        /// <summary>
        /// This registration has no display label. The property it refers to has no setter, because
        /// its value is computed from RevisionFilePath, PdfNameFormat and the revision code fields.
        /// </summary>
        public static readonly PropertyInfo<string> RevisionPdfFilePathProperty =
            RP<string>(p => p.RevisionPdfFilePath);

        public static readonly PropertyInfo<TagsValueItem> RevisionTagsProperty =
            RP<TagsValueItem>(p => p.RevisionTags, StringsCtb.RevisionTags);
        /// <summary>
        /// The row constructor maps a null tag string to empty before the implicit conversion to
        /// TagsValueItem.
        /// </summary>
        public TagsValueItem RevisionTags { get; private set; }

        /// <summary>
        /// FileExtensionProperty and FileExtensionNoDotProperty share one display label.
        /// </summary>
        public static readonly PropertyInfo<string> FileExtensionProperty =
            RP<string>(p => p.FileExtension, StringsBiz.FileExtension);
        public string FileExtension
        {
            // This is taken from the revision file name and includes the leading dot. The two true
            // flags passed to PathHelper decide its exact form. CanSaveAsPdf compares it against
            // lowercase extensions that start with a dot.
            get { return PathHelper.GetExtension(RevisionFileName, true, true); }
        }

        public static readonly PropertyInfo<string> FileExtensionNoDotProperty =
            RP<string>(p => p.FileExtensionNoDot, StringsBiz.FileExtension);
        public string FileExtensionNoDot
        {
            // This is the same as FileExtension, but without the leading dot.
            get { return PathHelper.GetExtension(RevisionFileName, false, true); }
        }

        public static readonly PropertyInfo<TagsValueItem> OutIssueNumbersProperty =
            RP<TagsValueItem>(p => p.OutIssueNumbers, StringsCtb.OutIssueNumbers);
        /// <summary>
        /// This is set to ELLIPSIS by the row constructor, and the language requires an implicit
        /// conversion from string to TagsValueItem for that. LoadOutIssueNumbers later assigns
        /// either a string array or the "none" text, so conversions from both types are needed.
        /// </summary>
        public TagsValueItem OutIssueNumbers { get; private set; }

        /// <summary>
        /// This registration has no display label.
        /// </summary>
        public static readonly PropertyInfo<bool> CanSaveAsPdfProperty =
            RP<bool>(p => p.CanSaveAsPdf);
        /// <summary>
        /// Only Word .doc and .docx revisions report that they can be saved as PDF. The match is an
        /// exact string comparison against FileExtension.
        /// </summary>
        public bool CanSaveAsPdf
        {
            // The result is worked out on every read, so it follows any change to RevisionFileName
            // made by OnObjectSaved.
            get
            {
                // FileExtension is read once into a local, so PathHelper is called a single time
                // per read.
                string extension = FileExtension;
                // A switch on a null string goes to the default branch, so a null extension gives
                // false.
                switch (extension)
                {
                    case ".doc":
                    case ".docx":
                        // For example, a revision named report.docx gives ".docx" and returns
                        // true.
                        return true;
                    default:
                        // Any other extension gives false, including ".pdf", ".dwg" and an empty
                        // result.
                        return false;
                }
            }
        }

        /// <summary>
        /// Nothing in this class ever sets this to true. OnObjectSaved sets it to false.
        /// </summary>
        public bool IsNew { get; private set; }

        /// <summary>
        /// This registration has no display label.
        /// </summary>
        public static readonly PropertyInfo<bool> CanDeleteProperty =
            RP<bool>(p => p.CanDelete);
        /// <summary>
        /// The loader row supplies this value. OnObjectSaved sets it to true.
        /// </summary>
        public bool CanDelete { get; private set; }

        /// <summary>
        /// The collection's owner takes precedence, and the base owner is used only when the
        /// collection owner is null or empty. The setter ignores any value, so the owner can only
        /// change through the collection fields or SetOwnerValues.
        /// </summary>
        public override string Owner
        {
            // Because the getter reads DocumentCollectionOwner on each call, an update made by
            // OnDocumentCollectionSaved shows at once. OnObjectSaved changes only the base owner
            // through SetOwnerValues, which shows only when the collection owner is empty.
            get
            {
                // For example, a collection owner of "Design" is returned even when the base owner
                // is "Admin". A collection owner of "" falls through to "Admin".
                if (!string.IsNullOrEmpty(DocumentCollectionOwner))
                    return DocumentCollectionOwner;
                else
                    return base.Owner;
            }
            // The setter is left empty on purpose. Any assignment is discarded.
            set { }
        }

        protected override string FriendlyNameSingular
        {
            // The singular display name comes from the StringsBiz resources.
            get { return StringsBiz.Document; }
        }

        protected override string FriendlyNamePlural
        {
            // The plural display name comes from the StringsBiz resources.
            get { return StringsBiz.Documents; }
        }
        //</properties>

        //<constructors>
        public DocumentInfo()
        {
        }

        /// <summary>
        /// Builds the summary from one row's columns. Only title 1 and the revision fields are
        /// loaded here; every other metadata field starts as ELLIPSIS until
        /// LoadDocumentSecondaryData replaces it, so callers can tell a field that was never loaded
        /// from one that is empty.
        /// </summary>
        internal DocumentInfo(
            Guid id,
            Guid documentCollectionId,
            string documentCollectionOwner,
            string documentCollectionName,
            FolderTypeARF documentCollectionFolderType,
            string documentCollectionFolder,
            Guid? projectId,
            Guid? companyId,
            Guid? contactId,
            string projectNumber,
            string projectName,
            string projectInternalName,
            string companyName,
            string contactSurname,
            string contactFirstName,
            bool mapProjectDrive,
            string projectDriveLetter,
            FolderTypeAF projectFolderType,
            string projectFolder,
            FolderTypeAF companyFolderType,
            string companyFolder,
            FolderTypeAF contactFolderType,
            string contactFolder,
            Guid documentClassId,
            string documentClassName,
            string category,
            string number,
            string alternativeNumber,
            string title1,
            DateTime? dateArchived,
            string tags,
            string notes,
            string fileNameFormat,
            string pdfNameFormat,
            string revisionCodePrefix,
            string revisionCodeSuffix,
            long revisionCodeFlags,
            Guid revisionId,
            string revisionCode,
            string revisionAlternativeCode,
            string revisionDescription,
            DateTime revisionDateUtc,
            DateTime? revisionDateReceivedUtc,
            string revisionTransmittalNumber,
            string revisionStatus,
            string revisionComment,
            string revisionFileName,
            string revisionTags,
            bool canDelete)
            : base(
                projectId,
                companyId,
                contactId,
                projectNumber,
                projectName,
                projectInternalName,
                companyName,
                contactSurname,
                contactFirstName,
                mapProjectDrive,
                projectDriveLetter,
                projectFolderType,
                projectFolder,
                companyFolderType,
                companyFolder,
                contactFolderType,
                contactFolder,
                documentCollectionId,
                documentCollectionFolderType,
                documentCollectionFolder)
        {
            // The document's own id is stored here. The collection id was already handed to the
            // base constructor as the parent folder id.
            Id = id;

            DocumentCollectionId = documentCollectionId;
            // This owner is kept apart from the base owner values so that the Owner getter can
            // prefer it.
            DocumentCollectionOwner = documentCollectionOwner;
            DocumentCollectionName = documentCollectionName;

            DocumentClassId = documentClassId;
            DocumentClassName = documentClassName;
            // Number must be assigned before SetCategory runs at the end of the constructor.
            Number = new SortValueItem(number);
            // A null alternative number becomes an empty string so that sorting always has a value
            // to compare.
            AlternativeNumberSort = new SortValueItem(alternativeNumber.ToStringEmpty());

            // Title1 is the only title taken from the row. It is assigned as it is, so a null
            // title stays null.
            Title1 = title1;
            // The archive date is converted from UTC to local time here. IsArchived depends only
            // on whether this value is null.
            DateArchivedOrNull = dateArchived.ToNullableLocalTime();
            // Null tags become empty before the implicit conversion to TagsValueItem.
            Tags = tags.ToStringEmpty();
            // Null notes are stored as an empty string.
            Notes = notes.ToStringEmpty();

            // These four scheme strings are stored as they are, with no null mapping.
            // RevisionPdfFilePath treats a null or empty PdfNameFormat as absent.
            FileNameFormat = fileNameFormat;
            PdfNameFormat = pdfNameFormat;
            RevisionCodePrefix = revisionCodePrefix;
            RevisionCodeSuffix = revisionCodeSuffix;
            // The stored long is cast directly to the flags enum, with no check on the bits.
            RevisionCodeFlags = (DocumentRevisionCodeFlags)revisionCodeFlags;

            // The revision fields come from the same row as the document, so this summary holds
            // exactly one revision.
            RevisionId = revisionId;
            RevisionCode = revisionCode;
            // The alternative revision code is set only here.
            RevisionAlternativeCode = revisionAlternativeCode;
            RevisionDescription = revisionDescription;
            // The stored UTC time is converted to local time before the time of day is dropped, so
            // the date matches the user's calendar day. For example, 23:30 UTC on the 1st in a
            // UTC+10 zone becomes the 2nd.
            RevisionDate = revisionDateUtc.ToLocalTime().Date;
            // The received date is converted to local time here and cut to the day near the end of
            // the constructor. Until then it still has its time of day.
            RevisionDateReceived = revisionDateReceivedUtc.ToNullableLocalTime();
            RevisionTransmittalNumber = revisionTransmittalNumber;
            RevisionStatus = revisionStatus;
            RevisionComment = revisionComment;
            // RevisionFileName must be set before the RevisionFilePath line below, which combines
            // it with the folder.
            RevisionFileName = revisionFileName;
            // This needs the folder path that the base constructor has already set, and it must
            // come after RevisionFileName is assigned. OnDocumentCollectionSaved rebuilds it in
            // the same way when the collection folder changes.
            RevisionFilePath = Path.Combine(DocumentCollectionFolderPath, RevisionFileName);
            // A null revision tag string becomes empty before the implicit conversion.
            RevisionTags = revisionTags.ToStringEmpty();

            // The delete flag comes straight from the loader row.
            CanDelete = canDelete;

            // ELLIPSIS marks these fields as not yet loaded. LoadDocumentSecondaryData later
            // overwrites every field in this block.
            Title2 = ELLIPSIS;
            // The remaining titles start as placeholders, like the rest of the secondary metadata.
            Title3 = ELLIPSIS;
            Title4 = ELLIPSIS;

            // The signature, certification and "by" fields of all eight sign-off groups get the
            // placeholder. Their date fields are left null.
            CreatedBy = ELLIPSIS;
            CreatedCertification = ELLIPSIS;
            CreatedSignature = ELLIPSIS;

            DrawnBy = ELLIPSIS;
            DrawnCertification = ELLIPSIS;
            DrawnSignature = ELLIPSIS;

            CheckedBy = ELLIPSIS;
            CheckedCertification = ELLIPSIS;
            CheckedSignature = ELLIPSIS;

            ApprovedBy = ELLIPSIS;
            ApprovedCertification = ELLIPSIS;
            ApprovedSignature = ELLIPSIS;

            DesignedBy = ELLIPSIS;
            DesignedCertification = ELLIPSIS;
            DesignedSignature = ELLIPSIS;

            VerifiedBy = ELLIPSIS;
            VerifiedCertification = ELLIPSIS;
            VerifiedSignature = ELLIPSIS;

            DirectedBy = ELLIPSIS;
            DirectedCertification = ELLIPSIS;
            DirectedSignature = ELLIPSIS;

            AuthorisedBy = ELLIPSIS;
            AuthorisedCertification = ELLIPSIS;
            AuthorisedSignature = ELLIPSIS;

            // Each free-text metadata field gets the placeholder, so a list shows ELLIPSIS until
            // the secondary load arrives.
            Abstract = ELLIPSIS;
            Account = ELLIPSIS;
            Album = ELLIPSIS;
            Alternative = ELLIPSIS;
            Artist = ELLIPSIS;
            Author = ELLIPSIS;
            Available = ELLIPSIS;
            Cast = ELLIPSIS;
            Classification = ELLIPSIS;
            Client = ELLIPSIS;
            Comment = ELLIPSIS;
            Compilation = ELLIPSIS;
            Composer = ELLIPSIS;
            Contact = ELLIPSIS;
            Contributor = ELLIPSIS;
            Copyright = ELLIPSIS;
            Coverage = ELLIPSIS;
            Department = ELLIPSIS;
            Description = ELLIPSIS;
            DiscNumber = ELLIPSIS;
            Discipline = ELLIPSIS;
            Division = ELLIPSIS;
            EpisodeId = ELLIPSIS;
            EpisodeNumber = ELLIPSIS;
            Event = ELLIPSIS;
            Extent = ELLIPSIS;
            Format = ELLIPSIS;
            Genre = ELLIPSIS;
            Grouping = ELLIPSIS;
            Identifier = ELLIPSIS;
            Importance = ELLIPSIS;
            Issued = ELLIPSIS;
            Label = ELLIPSIS;
            Language = ELLIPSIS;
            License = ELLIPSIS;
            Location = ELLIPSIS;
            Mediator = ELLIPSIS;
            Medium = ELLIPSIS;
            Modified = ELLIPSIS;
            Month = ELLIPSIS;
            MultilineText = ELLIPSIS;
            Network = ELLIPSIS;
            Orientation = ELLIPSIS;
            Priority = ELLIPSIS;
            Producer = ELLIPSIS;
            Provenance = ELLIPSIS;
            Publisher = ELLIPSIS;
            References = ELLIPSIS;
            Relation = ELLIPSIS;
            Remark = ELLIPSIS;
            Replaces = ELLIPSIS;
            Rights = ELLIPSIS;
            RightsHolder = ELLIPSIS;
            Scale = ELLIPSIS;
            Screenwriter = ELLIPSIS;
            Season = ELLIPSIS;
            Sensitivity = ELLIPSIS;
            Show = ELLIPSIS;
            Source = ELLIPSIS;
            Spatial = ELLIPSIS;
            Subject = ELLIPSIS;
            Summary = ELLIPSIS;
            Temporal = ELLIPSIS;
            Time = ELLIPSIS;
            TrackNumber = ELLIPSIS;
            // Type is grouped with the other free-text fields here, although its property is
            // declared near the top of the class.
            Type = ELLIPSIS;
            Url = ELLIPSIS;
            Valid = ELLIPSIS;
            WorkflowStatus = ELLIPSIS;
            Year = ELLIPSIS;
            YearMonth = ELLIPSIS;
            // YearReleased is the last placeholder. It matches the last assignment in
            // LoadDocumentSecondaryData.
            YearReleased = ELLIPSIS;

            // OutIssueNumbers shows ELLIPSIS until LoadOutIssueNumbers runs.
            OutIssueNumbers = ELLIPSIS;

            // Only the day is kept for the received date, to match RevisionDate. Null stays null.
            if (RevisionDateReceived != null)
                RevisionDateReceived = RevisionDateReceived.Value.Date;

            // This must run after Number is assigned, because the category sort keys use Number.
            SetCategory(category);
        }
        //</constructors>

        //<methods>
        private void SetCategory(string category)
        {
            // Number is the only secondary sort key passed for the category, so items in the same
            // category are ordered by number.
            base.SetCategoryProperties(category, new IComparable[]
            {
                Number
            });
        }

        /// <summary>
        /// This builds a sort key ordered first by category and then by number. For example, ("A",
        /// 10) sorts before ("B", 2).
        /// </summary>
        internal static MultiValueSortItem GetCategorySort(string category, SortValueItem number)
        {
            // The category text is wrapped in a SortValueItem so that it can stand as the first
            // key next to the number. The method reads no instance state.
            SortValueItem categorySort = new SortValueItem(category);

            // The category comes first and the number second, so the number only decides order
            // between items of the same category.
            return new MultiValueSortItem(
                categorySort,
                number);
        }

        /// <summary>
        /// This returns the field that matches the property type. Nullable dates come back as a
        /// boxed DateTime or null, numbers and flags come back boxed, and any type not listed falls
        /// to the default branch and returns null.
        /// </summary>
        public object GetValue(DocumentPropertyTypeEnum propertyType)
        {
            // Each case returns the stored field with no conversion, except the nullable dates.
            // Value types such as int, double and bool are boxed by the return.
            switch (propertyType)
            {
                case DocumentPropertyTypeEnum.Category:
                    // Category is an inherited value set by SetCategory.
                    return Category;
                case DocumentPropertyTypeEnum.Type:
                    return Type;
                case DocumentPropertyTypeEnum.Number:
                    // The SortValueItem itself is returned rather than its text, so GetValueString
                    // relies on that type's ToString.
                    return Number;
                case DocumentPropertyTypeEnum.AlternativeNumber:
                    // The alternative number is returned as its sort item, the same object the
                    // AlternativeNumber property exposes.
                    return AlternativeNumberSort;
                case DocumentPropertyTypeEnum.Title1:
                    return Title1;
                case DocumentPropertyTypeEnum.Title2:
                    // Title2 through Title4 return ELLIPSIS if secondary data has not been loaded
                    // yet.
                    return Title2;
                case DocumentPropertyTypeEnum.Title3:
                    return Title3;
                case DocumentPropertyTypeEnum.Title4:
                    return Title4;
                case DocumentPropertyTypeEnum.CreatedBy:
                    // The sign-off text fields are returned as they are, including ELLIPSIS before
                    // loading or null after loading a null column.
                    return CreatedBy;
                case DocumentPropertyTypeEnum.CreatedCertification:
                    return CreatedCertification;
                case DocumentPropertyTypeEnum.CreatedSignature:
                    return CreatedSignature;
                case DocumentPropertyTypeEnum.DrawnBy:
                    return DrawnBy;
                case DocumentPropertyTypeEnum.DrawnCertification:
                    return DrawnCertification;
                case DocumentPropertyTypeEnum.DrawnSignature:
                    return DrawnSignature;
                case DocumentPropertyTypeEnum.CheckedBy:
                    return CheckedBy;
                case DocumentPropertyTypeEnum.CheckedCertification:
                    return CheckedCertification;
                case DocumentPropertyTypeEnum.CheckedSignature:
                    return CheckedSignature;
                case DocumentPropertyTypeEnum.ApprovedBy:
                    return ApprovedBy;
                case DocumentPropertyTypeEnum.ApprovedCertification:
                    return ApprovedCertification;
                case DocumentPropertyTypeEnum.ApprovedSignature:
                    return ApprovedSignature;
                case DocumentPropertyTypeEnum.DesignedBy:
                    return DesignedBy;
                case DocumentPropertyTypeEnum.DesignedCertification:
                    return DesignedCertification;
                case DocumentPropertyTypeEnum.DesignedSignature:
                    return DesignedSignature;
                case DocumentPropertyTypeEnum.VerifiedBy:
                    return VerifiedBy;
                case DocumentPropertyTypeEnum.VerifiedCertification:
                    return VerifiedCertification;
                case DocumentPropertyTypeEnum.VerifiedSignature:
                    return VerifiedSignature;
                case DocumentPropertyTypeEnum.DirectedBy:
                    return DirectedBy;
                case DocumentPropertyTypeEnum.DirectedCertification:
                    return DirectedCertification;
                case DocumentPropertyTypeEnum.DirectedSignature:
                    return DirectedSignature;
                case DocumentPropertyTypeEnum.AuthorisedBy:
                    return AuthorisedBy;
                case DocumentPropertyTypeEnum.AuthorisedCertification:
                    return AuthorisedCertification;
                case DocumentPropertyTypeEnum.AuthorisedSignature:
                    return AuthorisedSignature;
                case DocumentPropertyTypeEnum.Abstract:
                    // The free-text metadata cases each return their field directly.
                    return Abstract;
                case DocumentPropertyTypeEnum.Account:
                    return Account;
                case DocumentPropertyTypeEnum.Album:
                    return Album;
                case DocumentPropertyTypeEnum.Alternative:
                    return Alternative;
                case DocumentPropertyTypeEnum.Artist:
                    return Artist;
                case DocumentPropertyTypeEnum.Author:
                    return Author;
                case DocumentPropertyTypeEnum.Available:
                    return Available;
                case DocumentPropertyTypeEnum.Cast:
                    return Cast;
                case DocumentPropertyTypeEnum.Classification:
                    return Classification;
                case DocumentPropertyTypeEnum.Client:
                    return Client;
                case DocumentPropertyTypeEnum.Comment:
                    return Comment;
                case DocumentPropertyTypeEnum.Compilation:
                    return Compilation;
                case DocumentPropertyTypeEnum.Composer:
                    return Composer;
                case DocumentPropertyTypeEnum.Contact:
                    return Contact;
                case DocumentPropertyTypeEnum.Contributor:
                    return Contributor;
                case DocumentPropertyTypeEnum.Copyright:
                    return Copyright;
                case DocumentPropertyTypeEnum.Coverage:
                    return Coverage;
                case DocumentPropertyTypeEnum.Department:
                    return Department;
                case DocumentPropertyTypeEnum.Description:
                    return Description;
                case DocumentPropertyTypeEnum.Discipline:
                    return Discipline;
                case DocumentPropertyTypeEnum.DiscNumber:
                    return DiscNumber;
                case DocumentPropertyTypeEnum.Division:
                    return Division;
                case DocumentPropertyTypeEnum.EpisodeNumber:
                    return EpisodeNumber;
                case DocumentPropertyTypeEnum.EpisodeId:
                    return EpisodeId;
                case DocumentPropertyTypeEnum.Event:
                    return Event;
                case DocumentPropertyTypeEnum.Extent:
                    return Extent;
                case DocumentPropertyTypeEnum.Format:
                    return Format;
                case DocumentPropertyTypeEnum.Genre:
                    return Genre;
                case DocumentPropertyTypeEnum.Grouping:
                    return Grouping;
                case DocumentPropertyTypeEnum.Identifier:
                    return Identifier;
                case DocumentPropertyTypeEnum.Importance:
                    return Importance;
                case DocumentPropertyTypeEnum.Issued:
                    return Issued;
                case DocumentPropertyTypeEnum.Label:
                    return Label;
                case DocumentPropertyTypeEnum.Language:
                    return Language;
                case DocumentPropertyTypeEnum.License:
                    return License;
                case DocumentPropertyTypeEnum.Location:
                    return Location;
                case DocumentPropertyTypeEnum.Mediator:
                    return Mediator;
                case DocumentPropertyTypeEnum.Medium:
                    return Medium;
                case DocumentPropertyTypeEnum.Modified:
                    return Modified;
                case DocumentPropertyTypeEnum.Month:
                    return Month;
                case DocumentPropertyTypeEnum.MultilineText:
                    return MultilineText;
                case DocumentPropertyTypeEnum.Network:
                    return Network;
                case DocumentPropertyTypeEnum.Orientation:
                    return Orientation;
                case DocumentPropertyTypeEnum.Priority:
                    return Priority;
                case DocumentPropertyTypeEnum.Producer:
                    return Producer;
                case DocumentPropertyTypeEnum.Provenance:
                    return Provenance;
                case DocumentPropertyTypeEnum.Publisher:
                    return Publisher;
                case DocumentPropertyTypeEnum.References:
                    return References;
                case DocumentPropertyTypeEnum.Relation:
                    return Relation;
                case DocumentPropertyTypeEnum.Remark:
                    return Remark;
                case DocumentPropertyTypeEnum.Replaces:
                    return Replaces;
                case DocumentPropertyTypeEnum.Rights:
                    return Rights;
                case DocumentPropertyTypeEnum.RightsHolder:
                    return RightsHolder;
                case DocumentPropertyTypeEnum.Scale:
                    return Scale;
                case DocumentPropertyTypeEnum.Screenwriter:
                    return Screenwriter;
                case DocumentPropertyTypeEnum.Season:
                    return Season;
                case DocumentPropertyTypeEnum.Sensitivity:
                    return Sensitivity;
                case DocumentPropertyTypeEnum.Show:
                    return Show;
                case DocumentPropertyTypeEnum.Subject:
                    return Subject;
                case DocumentPropertyTypeEnum.Source:
                    return Source;
                case DocumentPropertyTypeEnum.Spatial:
                    return Spatial;
                case DocumentPropertyTypeEnum.Summary:
                    return Summary;
                case DocumentPropertyTypeEnum.Temporal:
                    return Temporal;
                case DocumentPropertyTypeEnum.Time:
                    return Time;
                case DocumentPropertyTypeEnum.TrackNumber:
                    return TrackNumber;
                case DocumentPropertyTypeEnum.URL:
                    // The enum member is URL, while the property is Url.
                    return Url;
                case DocumentPropertyTypeEnum.Valid:
                    return Valid;
                case DocumentPropertyTypeEnum.WorkflowStatus:
                    return WorkflowStatus;
                case DocumentPropertyTypeEnum.Year:
                    return Year;
                case DocumentPropertyTypeEnum.YearMonth:
                    return YearMonth;
                case DocumentPropertyTypeEnum.YearReleased:
                    return YearReleased;
                case DocumentPropertyTypeEnum.IsAssigned:
                    // The three flags are returned boxed, so GetValueString gives bool's ToString
                    // text, for example "True".
                    return IsAssigned;
                case DocumentPropertyTypeEnum.IsFlagged:
                    return IsFlagged;
                case DocumentPropertyTypeEnum.IsReleased:
                    return IsReleased;
                case DocumentPropertyTypeEnum.CheckedDate:
                    // When the date has a value it is returned unwrapped. When it has none, null
                    // is returned instead of a boxed empty nullable.
                    if (CheckedDateOrNull.HasValue)
                        return CheckedDateOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.CreatedDate:
                    // The remaining nullable dates use the same rule as CheckedDate: the value
                    // unwrapped, or null when empty.
                    if (CreatedDateOrNull.HasValue)
                        return CreatedDateOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.DateArchived:
                    // DateArchived is returned as a date even though IsArchived is derived from
                    // the same field.
                    if (DateArchivedOrNull.HasValue)
                        return DateArchivedOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.DateAccepted:
                    if (DateAcceptedOrNull.HasValue)
                        return DateAcceptedOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.DateCopyrighted:
                    if (DateCopyrightedOrNull.HasValue)
                        return DateCopyrightedOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.DateReleased:
                    if (DateReleasedOrNull.HasValue)
                        return DateReleasedOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.DateSubmitted:
                    if (DateSubmittedOrNull.HasValue)
                        return DateSubmittedOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.DateTaken:
                    if (DateTakenOrNull.HasValue)
                        return DateTakenOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.DrawnDate:
                    if (DrawnDateOrNull.HasValue)
                        return DrawnDateOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.ApprovedDate:
                    if (ApprovedDateOrNull.HasValue)
                        return ApprovedDateOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.DesignedDate:
                    if (DesignedDateOrNull.HasValue)
                        return DesignedDateOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.VerifiedDate:
                    if (VerifiedDateOrNull.HasValue)
                        return VerifiedDateOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.DirectedDate:
                    if (DirectedDateOrNull.HasValue)
                        return DirectedDateOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.AuthorisedDate:
                    if (AuthorisedDateOrNull.HasValue)
                        return AuthorisedDateOrNull.Value;
                    else
                        return null;
                case DocumentPropertyTypeEnum.SheetNumber:
                    // The integer fields are returned boxed. A value of 0 is returned as 0, not
                    // null, so GetValueString shows "0".
                    return SheetNumber;
                case DocumentPropertyTypeEnum.SheetTotal:
                    return SheetTotal;
                case DocumentPropertyTypeEnum.IntegerNumber:
                    return IntegerNumber;
                case DocumentPropertyTypeEnum.DecimalNumber:
                    // The decimal and money fields are returned as boxed doubles.
                    return DecimalNumber;
                case DocumentPropertyTypeEnum.Cost:
                    return Cost;
                case DocumentPropertyTypeEnum.Price:
                    return Price;
                case DocumentPropertyTypeEnum.Amount:
                    return Amount;
                case DocumentPropertyTypeEnum.AmountPaid:
                    return AmountPaid;
                case DocumentPropertyTypeEnum.Subtotal:
                    return Subtotal;
                case DocumentPropertyTypeEnum.Tax:
                    return Tax;
                case DocumentPropertyTypeEnum.Total:
                    return Total;
                // Property types that are not listed here produce null, which GetValueString turns
                // into an empty string.
                default:
                    // A null from here becomes an empty string in GetValueString.
                    return null;
            }
        }

        /// <summary>
        /// A null value gives an empty string. Any other value uses its own ToString, so numbers
        /// and dates are formatted by the current culture.
        /// </summary>
        public string GetValueString(DocumentPropertyTypeEnum propertyType)
        {
            // Every lookup goes through GetValue, so both methods always support the same set of
            // property types.
            object value = GetValue(propertyType);
            // A null field, a missing date or an unlisted property type all give an empty string.
            // ELLIPSIS is returned as its own text.
            if (value == null)
                return string.Empty;
            else
                return value.ToString();
        }

        /// <summary>
        /// This replaces the ELLIPSIS placeholders with the secondary metadata in the record. Dates
        /// are converted from UTC to local time, and numeric columns are converted through ToValue.
        /// </summary>
        internal void LoadDocumentSecondaryData(DocumentSecondaryDto dto)
        {
            // The return value of this call is not used.
            dto.ToStringEmpty();

            // The record's strings are assigned as they are. A null column therefore replaces
            // ELLIPSIS with null, which GetValueString shows as an empty string.
            Title2 = dto.Title2;
            Title3 = dto.Title3;
            Title4 = dto.Title4;

            CreatedBy = dto.CreatedBy;
            // Each sign-off date is converted from UTC to local time, and a null date stays null.
            CreatedDateOrNull = dto.CreatedDate.ToNullableLocalTime();
            CreatedCertification = dto.CreatedCertification;
            CreatedSignature = dto.CreatedSignature;

            DrawnBy = dto.DrawnBy;
            DrawnDateOrNull = dto.DrawnDate.ToNullableLocalTime();
            DrawnCertification = dto.DrawnCertification;
            DrawnSignature = dto.DrawnSignature;

            CheckedBy = dto.CheckedBy;
            CheckedDateOrNull = dto.CheckedDate.ToNullableLocalTime();
            CheckedCertification = dto.CheckedCertification;
            CheckedSignature = dto.CheckedSignature;

            ApprovedBy = dto.ApprovedBy;
            ApprovedDateOrNull = dto.ApprovedDate.ToNullableLocalTime();
            ApprovedCertification = dto.ApprovedCertification;
            ApprovedSignature = dto.ApprovedSignature;

            DesignedBy = dto.DesignedBy;
            DesignedDateOrNull = dto.DesignedDate.ToNullableLocalTime();
            DesignedCertification = dto.DesignedCertification;
            DesignedSignature = dto.DesignedSignature;

            VerifiedBy = dto.VerifiedBy;
            VerifiedDateOrNull = dto.VerifiedDate.ToNullableLocalTime();
            VerifiedCertification = dto.VerifiedCertification;
            VerifiedSignature = dto.VerifiedSignature;

            DirectedBy = dto.DirectedBy;
            DirectedDateOrNull = dto.DirectedDate.ToNullableLocalTime();
            DirectedCertification = dto.DirectedCertification;
            DirectedSignature = dto.DirectedSignature;

            AuthorisedBy = dto.AuthorisedBy;
            AuthorisedDateOrNull = dto.AuthorisedDate.ToNullableLocalTime();
            AuthorisedCertification = dto.AuthorisedCertification;
            AuthorisedSignature = dto.AuthorisedSignature;

            // Integer fields are converted from the record with ToValue<int>.
            SheetNumber = dto.SheetNumber.ToValue<int>();
            // The integer columns are converted with the same ToValue<int> call as SheetNumber.
            SheetTotal = dto.SheetTotal.ToValue<int>();
            Quantity = dto.Quantity.ToValue<int>();
            IntegerNumber = dto.IntegerNumber.ToValue<int>();
            // Decimal and money fields are converted with ToValue, which gives doubles.
            DecimalNumber = dto.DecimalNumber.ToValue();
            Cost = dto.Cost.ToValue();
            Price = dto.Price.ToValue();
            Amount = dto.Amount.ToValue();
            AmountPaid = dto.AmountPaid.ToValue();
            Subtotal = dto.Subtotal.ToValue();
            Tax = dto.Tax.ToValue();
            Total = dto.Total.ToValue();

            // The flags are copied directly from the record.
            IsAssigned = dto.IsAssigned;
            IsFlagged = dto.IsFlagged;
            IsReleased = dto.IsReleased;

            // These dates are converted from UTC to local time in the same way as the sign-off
            // dates.
            DateAcceptedOrNull = dto.DateAccepted.ToNullableLocalTime();
            DateCopyrightedOrNull = dto.DateCopyrighted.ToNullableLocalTime();
            DateReleasedOrNull = dto.DateReleased.ToNullableLocalTime();
            DateSubmittedOrNull = dto.DateSubmitted.ToNullableLocalTime();
            DateTakenOrNull = dto.DateTaken.ToNullableLocalTime();

            // The free-text metadata is copied field for field, in the same order as the
            // placeholders in the constructor.
            Abstract = dto.Abstract;
            Account = dto.Account;
            Album = dto.Album;
            Alternative = dto.Alternative;
            Artist = dto.Artist;
            Author = dto.Author;
            Available = dto.Available;
            Cast = dto.Cast;
            Classification = dto.Classification;
            Client = dto.Client;
            Comment = dto.Comment;
            Compilation = dto.Compilation;
            Composer = dto.Composer;
            Contact = dto.Contact;
            Contributor = dto.Contributor;
            Copyright = dto.Copyright;
            Coverage = dto.Coverage;
            Department = dto.Department;
            Description = dto.Description;
            DiscNumber = dto.DiscNumber;
            Discipline = dto.Discipline;
            Division = dto.Division;
            EpisodeId = dto.EpisodeId;
            EpisodeNumber = dto.EpisodeNumber;
            Event = dto.Event;
            Extent = dto.Extent;
            Format = dto.Format;
            Genre = dto.Genre;
            Grouping = dto.Grouping;
            Identifier = dto.Identifier;
            Importance = dto.Importance;
            Issued = dto.Issued;
            Label = dto.Label;
            Language = dto.Language;
            License = dto.License;
            Location = dto.Location;
            Mediator = dto.Mediator;
            Medium = dto.Medium;
            Modified = dto.Modified;
            Month = dto.Month;
            MultilineText = dto.MultilineText;
            Network = dto.Network;
            Orientation = dto.Orientation;
            Priority = dto.Priority;
            Producer = dto.Producer;
            Provenance = dto.Provenance;
            Publisher = dto.Publisher;
            References = dto.References;
            Relation = dto.Relation;
            Remark = dto.Remark;
            Replaces = dto.Replaces;
            Rights = dto.Rights;
            RightsHolder = dto.RightsHolder;
            Scale = dto.Scale;
            Screenwriter = dto.Screenwriter;
            Season = dto.Season;
            Sensitivity = dto.Sensitivity;
            Show = dto.Show;
            Source = dto.Source;
            Spatial = dto.Spatial;
            Subject = dto.Subject;
            Summary = dto.Summary;
            Temporal = dto.Temporal;
            Time = dto.Time;
            TrackNumber = dto.TrackNumber;
            // Type is loaded here with the other free-text fields.
            Type = dto.Type;
            Url = dto.Url;
            Valid = dto.Valid;
            WorkflowStatus = dto.WorkflowStatus;
            Year = dto.Year;
            YearMonth = dto.YearMonth;
            // After this last assignment no secondary field still holds ELLIPSIS unless the record
            // itself held that text.
            YearReleased = dto.YearReleased;
        }

        /// <summary>
        /// A null or empty list shows the "none" text instead of leaving the field blank or as
        /// ELLIPSIS.
        /// </summary>
        internal void LoadOutIssueNumbers(string[] outIssueNumbers)
        {
            // For example, null or an empty array shows StringsBiz.NoneBrackets, while { "T1",
            // "T2" } is assigned as the array.
            if (outIssueNumbers == null || outIssueNumbers.Length == 0)
                OutIssueNumbers = StringsBiz.NoneBrackets;
            else
                OutIssueNumbers = outIssueNumbers;
        }

        /// <summary>
        /// This refreshes the summary from a document that has just been saved, so a list can
        /// update without reloading. It assumes the document has a revision and a revision code
        /// scheme.
        /// </summary>
        public void OnObjectSaved(Document document)
        {
            // The owner and folder values are set first, so the inherited folder paths match the
            // saved document.
            SetOwnerValues(
                document.OwnerType,
                document.OwnerId,
                document.ProjectNumberValue,
                document.ProjectName,
                document.ProjectInternalName,
                document.CompanyName,
                document.ContactName,
                document.MapProjectDrive,
                document.ProjectDriveLetter,
                document.DocumentCollectionFolderPath,
                document.ParentFolderType,
                document.ParentFolder);

            // After a save, the item is no longer treated as new.
            IsNew = false;

            // The id is taken from the saved document.
            Id = document.Id;

            // The collection id and name follow the saved document. DocumentCollectionOwner is not
            // touched here, so Owner keeps preferring the collection owner loaded earlier whenever
            // that value is non-empty.
            DocumentCollectionId = document.DocumentCollectionId;
            DocumentCollectionName = document.DocumentCollectionName;

            // Only the class id is refreshed. DocumentClassName keeps its earlier value.
            DocumentClassId = document.DocumentClassId;
            // Number is rebuilt before SetCategory runs further down.
            Number = new SortValueItem(document.Number);
            // Unlike the constructor, this does not replace a null with an empty string.
            AlternativeNumberSort = new SortValueItem(document.AlternativeNumber);

            // All four titles are copied here, so they replace any ELLIPSIS left from the row
            // constructor.
            Title1 = document.Title1;
            Title2 = document.Title2;
            Title3 = document.Title3;
            Title4 = document.Title4;

            // The archive date is copied as it stands, with no UTC-to-local conversion. IsArchived
            // follows it directly.
            DateArchivedOrNull = document.DateArchivedOrNull;

            // The sign-off groups are copied field for field from the saved document. The dates
            // are taken as they are, without the UTC conversion used by LoadDocumentSecondaryData.
            CreatedBy = document.CreatedBy;
            CreatedDateOrNull = document.CreatedDateOrNull;
            CreatedCertification = document.CreatedCertification;
            CreatedSignature = document.CreatedSignature;

            DrawnBy = document.DrawnBy;
            DrawnDateOrNull = document.DrawnDateOrNull;
            DrawnCertification = document.DrawnCertification;
            DrawnSignature = document.DrawnSignature;

            CheckedBy = document.CheckedBy;
            CheckedDateOrNull = document.CheckedDateOrNull;
            CheckedCertification = document.CheckedCertification;
            CheckedSignature = document.CheckedSignature;

            ApprovedBy = document.ApprovedBy;
            ApprovedDateOrNull = document.ApprovedDateOrNull;
            ApprovedCertification = document.ApprovedCertification;
            ApprovedSignature = document.ApprovedSignature;

            DesignedBy = document.DesignedBy;
            DesignedDateOrNull = document.DesignedDateOrNull;
            DesignedCertification = document.DesignedCertification;
            DesignedSignature = document.DesignedSignature;

            VerifiedBy = document.VerifiedBy;
            VerifiedDateOrNull = document.VerifiedDateOrNull;
            VerifiedCertification = document.VerifiedCertification;
            VerifiedSignature = document.VerifiedSignature;

            DirectedBy = document.DirectedBy;
            DirectedDateOrNull = document.DirectedDateOrNull;
            DirectedCertification = document.DirectedCertification;
            DirectedSignature = document.DirectedSignature;

            AuthorisedBy = document.AuthorisedBy;
            AuthorisedDateOrNull = document.AuthorisedDateOrNull;
            AuthorisedCertification = document.AuthorisedCertification;
            AuthorisedSignature = document.AuthorisedSignature;

            // The numeric and money fields are copied from the saved document.
            SheetNumber = document.SheetNumber;
            // The numeric and money fields are copied directly, with no ToValue conversion.
            SheetTotal = document.SheetTotal;
            Quantity = document.Quantity;
            IntegerNumber = document.IntegerNumber;
            DecimalNumber = document.DecimalNumber;
            Cost = document.Cost;
            Price = document.Price;
            Amount = document.Amount;
            AmountPaid = document.AmountPaid;
            Subtotal = document.Subtotal;
            Tax = document.Tax;
            Total = document.Total;

            // The three flags are copied from the saved document.
            IsAssigned = document.IsAssigned;
            IsFlagged = document.IsFlagged;
            IsReleased = document.IsReleased;

            // These dates are copied as they are, with no time-zone conversion.
            DateAcceptedOrNull = document.DateAcceptedOrNull;
            DateCopyrightedOrNull = document.DateCopyrightedOrNull;
            DateReleasedOrNull = document.DateReleasedOrNull;
            DateSubmittedOrNull = document.DateSubmittedOrNull;
            DateTakenOrNull = document.DateTakenOrNull;

            // Each free-text field is copied, so placeholders from the row constructor are
            // replaced even if LoadDocumentSecondaryData never ran.
            Abstract = document.Abstract;
            Account = document.Account;
            Album = document.Album;
            Alternative = document.Alternative;
            Artist = document.Artist;
            Author = document.Author;
            Available = document.Available;
            Cast = document.Cast;
            Classification = document.Classification;
            Client = document.Client;
            Comment = document.Comment;
            Compilation = document.Compilation;
            Composer = document.Composer;
            Contact = document.Contact;
            Contributor = document.Contributor;
            Copyright = document.Copyright;
            Coverage = document.Coverage;
            Department = document.Department;
            Description = document.Description;
            DiscNumber = document.DiscNumber;
            Discipline = document.Discipline;
            Division = document.Division;
            EpisodeId = document.EpisodeId;
            EpisodeNumber = document.EpisodeNumber;
            Event = document.Event;
            Extent = document.Extent;
            Format = document.Format;
            Genre = document.Genre;
            Grouping = document.Grouping;
            Identifier = document.Identifier;
            Importance = document.Importance;
            Issued = document.Issued;
            Label = document.Label;
            Language = document.Language;
            License = document.License;
            Location = document.Location;
            Mediator = document.Mediator;
            Medium = document.Medium;
            Modified = document.Modified;
            Month = document.Month;
            MultilineText = document.MultilineText;
            Network = document.Network;
            Orientation = document.Orientation;
            Priority = document.Priority;
            Producer = document.Producer;
            Provenance = document.Provenance;
            Publisher = document.Publisher;
            References = document.References;
            Relation = document.Relation;
            Remark = document.Remark;
            Replaces = document.Replaces;
            Rights = document.Rights;
            RightsHolder = document.RightsHolder;
            Scale = document.Scale;
            Screenwriter = document.Screenwriter;
            Season = document.Season;
            Sensitivity = document.Sensitivity;
            Show = document.Show;
            Source = document.Source;
            Spatial = document.Spatial;
            Subject = document.Subject;
            Summary = document.Summary;
            Temporal = document.Temporal;
            Time = document.Time;
            TrackNumber = document.TrackNumber;
            Type = document.Type;
            Url = document.Url;
            Valid = document.Valid;
            WorkflowStatus = document.WorkflowStatus;
            Year = document.Year;
            YearMonth = document.YearMonth;
            YearReleased = document.YearReleased;

            // Tags are assigned from the saved document. Notes are assigned without the
            // null-to-empty mapping used by the constructor.
            Tags = document.Tags;
            Notes = document.Notes;

            // The five scheme values are copied together because RevisionPdfFilePath uses all of
            // them.
            DocumentRevisionCodeScheme revisionCodeScheme = document.RevisionCodeScheme;
            // These values are read from document.RevisionCodeScheme, so that scheme must not be
            // null when this method is called.
            FileNameFormat = revisionCodeScheme.FileNameFormat;
            PdfNameFormat = revisionCodeScheme.PdfNameFormat;
            RevisionCodePrefix = revisionCodeScheme.RevisionCodePrefix;
            RevisionCodeSuffix = revisionCodeScheme.RevisionCodeSuffix;
            RevisionCodeFlags = revisionCodeScheme.RevisionCodeFlags;

            // This runs after Number is set, because the category sort keys include Number.
            SetCategory(document.Category);

            // The current revision must not be null, because its members are read straight away.
            DocumentRevision revision = document.Revision;
            // Only the current revision is copied. The alternative revision code, transmittal
            // number and comment are not copied from it.
            RevisionId = revision.Id;

            // The code, description, status, file name, file path and tags all come from this one
            // revision object.
            RevisionCode = revision.Code;
            RevisionDescription = revision.Description;
            // Only the day is kept. Unlike the constructor, no UTC-to-local conversion comes
            // before the cut.
            RevisionDate = revision.Date.Date;
            // This may still hold a time of day until it is cut at the end of the method.
            RevisionDateReceived = revision.DateReceivedOrNull;
            RevisionStatus = revision.Status;
            // Changing the file name changes FileExtension and CanSaveAsPdf at their next read.
            RevisionFileName = revision.FileName;
            // Here the file path is taken as it is from the revision, not rebuilt from the
            // collection folder.
            RevisionFilePath = revision.FilePath;
            // The revision's tags replace the row's tags.
            RevisionTags = revision.Tags;

            // After the object is saved, the summary always reports that it can be deleted. It
            // does not re-read the value the loader supplied.
            CanDelete = true;

            // This is cut to the day in the same way as in the constructor.
            if (RevisionDateReceived != null)
                RevisionDateReceived = RevisionDateReceived.Value.Date;
        }

        /// <summary>
        /// This updates the summary after its collection is saved. It returns false, changing
        /// nothing, when the collection is not the one this document belongs to.
        /// </summary>
        public bool OnDocumentCollectionSaved(
            DocumentCollection documentCollection,
            bool raisePropertyChangedEvents)
        {
            // The match is by id only. For any other collection nothing is changed and no events
            // are raised.
            if (DocumentCollectionId != documentCollection.Id)
                return false;

            // The folder values must be updated before RevisionFilePath is rebuilt, because that
            // path is built from the collection folder path.
            SetOwnerValues(
                documentCollection.OwnerType,
                documentCollection.OwnerId,
                documentCollection.ProjectNumberValue,
                documentCollection.ProjectName,
                documentCollection.ProjectInternalName,
                documentCollection.CompanyName,
                documentCollection.ContactName,
                documentCollection.MapProjectDrive,
                documentCollection.ProjectDriveLetter,
                documentCollection.FolderPath,
                documentCollection.FolderType,
                documentCollection.Folder.Folder);

            // Owner prefers this value, so the OwnerProperty change raised below reports the
            // collection's new owner whenever that owner is non-empty.
            DocumentCollectionOwner = documentCollection.Owner;
            // The collection name is refreshed, but no change event is raised for it.
            DocumentCollectionName = documentCollection.Name;

            // The file path follows the collection folder. For example, if the folder moves from X
            // to Y, the path X\a.dwg becomes Y\a.dwg.
            RevisionFilePath = Path.Combine(DocumentCollectionFolderPath, RevisionFileName);

            // Property-changed events are raised only when the caller asks for them, for example
            // so that a bulk update can skip them. Only these three properties are announced.
            if (raisePropertyChangedEvents)
            {
                // OwnerProperty is inherited. The raised changes let bound lists redraw the owner,
                // the folder and the file path.
                OnPropertyChanged(OwnerProperty);
                OnPropertyChanged(DocumentCollectionFolderPathProperty);
                // RevisionPdfFilePath is computed from RevisionFilePath, but no change is raised
                // for RevisionPdfFilePathProperty.
                OnPropertyChanged(RevisionFilePathProperty);
            }

            // True tells the caller that this summary belonged to the collection and was updated.
            return true;
        }

        /// <summary>
        /// A revision that is already a .pdf returns its own path. If there is a PDF name format,
        /// the PDF path is built from it in the same folder. Otherwise the path is the revision
        /// path with its extension changed to .pdf. For example, C:\d\a.dwg becomes C:\d\a.pdf.
        /// </summary>
        public string RevisionPdfFilePath
        {
            // The result is built again on every read, so it follows changes to RevisionFilePath,
            // PdfNameFormat and the revision code fields.
            get
            {
                // This comparison is case-sensitive, so a file ending in .PDF does not count as a
                // PDF here.
                if (Path.GetExtension(RevisionFilePath) == ".pdf")
                    return RevisionFilePath;
                else if (!string.IsNullOrEmpty(PdfNameFormat))
                {
                    // The PDF goes in the same folder as the revision file. For a path at a root
                    // such as C:\a.dwg the directory is C:\.
                    string directory = Path.GetDirectoryName(RevisionFilePath);
                    // MakeFilePath builds the file name from the format, the number text, title 1
                    // and the prefixed and suffixed revision code, and uses ".pdf" as the
                    // extension.
                    string pdfFilePath = DocumentRevisionCodeScheme.MakeFilePath(
                        PdfNameFormat,
                        directory,
                        Number.Value,
                        Title1,
                        RevisionCodeFlags,
                        RevisionCodePrefix,
                        RevisionCode,
                        RevisionCodeSuffix,
                        ".pdf");
                    // The path built from the name format is returned as it stands.
                    return pdfFilePath;
                }
                else
                    return Path.ChangeExtension(RevisionFilePath, ".pdf");
            }
        }

        /// <summary>
        /// The document number is used as its text form.
        /// </summary>
        public override string ToString()
        {
            // A list or debugger therefore shows the document number text. This needs Number to be
            // set, which the row constructor and OnObjectSaved both do.
            return Number.Value;
        }
        //</methods>
    }
}
