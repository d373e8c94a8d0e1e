/*
 * Provides the nested helper types of the partial Document business object: an asynchronous
 * business rule that fills in a document class name from its id, an immutable criteria object that
 * carries owner, project and document collection context, a flat snapshot of every Document field,
 * and a set of CSLA command objects. Each command follows one pattern: a static Execute or
 * ExecuteAsync builds the command through a private constructor that stores its parameters, sends
 * it through the DataPortal, and reads Result from the instance the portal hands back. The
 * commands whose DataPortal_Execute is shown open their own EfDbContext per call and answer a
 * yes/no question with an EXISTS-style Any query. No state is shared between these types; the rule
 * and the commands carry everything they need in their own properties.
 */
using System;
using System.Linq;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System.Threading.Tasks;
using System.Data.SqlClient;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// Document Manament
    /// </summary>
    public partial class Document : CtCategoryOwnedFolderItemBase<Document>, IHasFileExtension, ITagsNotes, IHasDocumentRevisionCodeScheme
    {
        #region Rules

        /// <summary>
        /// Load Document Class Name
        /// </summary>
        public class LoadDocumentClassNameRule : Csla.Rules.BusinessRule
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="LoadDocumentClassNameRule" /> class.
            /// </summary>
            /// <param name="documentClassIdProperty">The document class identifier property.</param>
            /// <param name="documentClassNameProperty">The document class name property.</param>
            public LoadDocumentClassNameRule(Csla.Core.IPropertyInfo documentClassIdProperty, Csla.Core.IPropertyInfo documentClassNameProperty)
                : base(documentClassIdProperty)
            {
                // Register the id as an input so GetInputValue in Execute can read it from the
                // rule context; an async rule reads its inputs this way instead of touching the
                // business object directly while it runs on another thread.
                InputProperties.Add(documentClassIdProperty);
                // The base constructor already records the primary (id) property as the first
                // affected property, so the name property added here sits at index 1, which is
                // exactly the index Execute writes its output value to. Reordering these
                // registrations would make Execute write the name into the wrong property.
                AffectedProperties.Add(documentClassNameProperty);
                // Marks the rule as asynchronous so CSLA treats the affected properties as busy
                // and waits for context.Complete instead of finishing when Execute returns.
                IsAsync = true;
            }

            /// <summary>
            /// Executes the rule asynchronously. If your rule
            /// performs any processing on another thread, override
            /// the Execute() method so it initiates the async
            /// process.
            /// </summary>
            /// <param name="context">The rule execution context.</param>
            /// <returns></returns>
            protected override async void Execute(IRuleContext context)
            {
                // Reads the id captured from InputProperties at the time the rule was started, not
                // the live property value, so a later change to the id triggers a fresh run rather
                // than altering this one.
                var documentClassId = context.GetInputValue<Guid>(this.PrimaryProperty);

                // Any failure in the lookup is caught here so that the rule always reaches
                // context.Complete below.
                try
                {
                    // Uses the cached lookup, so repeated rule runs for the same document class id
                    // do not each go back to the data store.
                    var documentClass = await DocumentClass.GetCachedDocumentClassAsync(documentClassId);

                    // AddOutValue only queues the name; CSLA writes it to the affected property
                    // after the rule completes. Index 1 is the name property registered in the
                    // constructor, after the primary property at index 0.
                    context.AddOutValue(this.AffectedProperties[1], documentClass.Name);
                }
                catch (Exception ex)
                {
                    // The exception is dumped and swallowed: no broken rule is added and the name
                    // property keeps whatever value it had before, so a bad or missing class id
                    // shows up only in the dump output.
                    ex.Dump();
                }

                // Must run on both the success and failure paths, otherwise CSLA would keep the
                // affected properties busy and never apply the out value. Placing it after the
                // try/catch guarantees that.
                context.Complete();
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Serializable so it can travel through the data portal with a create or fetch request.
        /// Every property has a private setter and is set only by the constructor, so a Criteria
        /// instance is read-only once built.
        /// </summary>
        [Serializable()]
        class Criteria : CriteriaBase<Criteria>
        {

            /// <summary>
            /// The owner pair identifies who the document belongs to; the project, company and
            /// contact strings that follow are carried alongside as plain values for the data
            /// portal operation.
            /// </summary>
            public OwnerType OwnerType { get; private set; }
            public Guid OwnerId { get; private set; }
            public string ProjectNumber { get; private set; }
            public string ProjectName { get; private set; }
            public string ProjectInternalName { get; private set; }
            public string CompanyName { get; private set; }
            public string ContactName { get; private set; }
            /// <summary>
            /// The drive-mapping flag and drive letter travel together; the letter is stored as
            /// given even when the flag is false.
            /// </summary>
            public bool MapProjectDrive { get; private set; }
            public string ProjectDriveLetter { get; private set; }
            /// <summary>
            /// The document collection group holds the id, type id, owner, name, folder path,
            /// folder type and folder for the collection the document is being created in.
            /// </summary>
            public Guid DocumentCollectionId { get; private set; }
            public Guid DocumentCollectionTypeId { get; private set; }
            public string DocumentCollectionOwner { get; private set; }
            public string DocumentCollectionName { get; private set; }
            public string DocumentCollectionFolderPath { get; private set; }
            public FolderTypeARF DocumentCollectionFolderType { get; private set; }
            public string DocumentCollectionFolder { get; private set; }
            public Guid DocumentClassId { get; private set; }
            /// <summary>
            /// Defaults to 0 when the caller omits it, through the optional constructor parameter.
            /// </summary>
            public int ApplicationType { get; private set; }
            /// <summary>
            /// Both ids are nullable and default to null, so callers that are creating a brand new
            /// document can leave them out and only pass them when an existing document or revision
            /// is involved.
            /// </summary>
            public Guid? DocumentId { get; private set; }
            public Guid? DocumentRevisionId { get; private set; }

            /// <summary>
            /// Copies each argument one to one into its property without validation; null strings
            /// stay null and Guid.Empty is kept as is.
            /// </summary>
            public Criteria(
                OwnerType ownerType,
                Guid ownerId,
                string projectNumber,
                string projectName,
                string projectInternalName,
                string companyName,
                string contactName,
                bool mapProjectDrive,
                string projectDriveLetter,
                Guid documentCollectionId,
                Guid documentCollectionTypeId,
                string documentCollectionOwner,
                string documentCollectionName,
                string documentCollectionFolderPath,
                FolderTypeARF documentCollectionFolderType,
                string documentCollectionFolder,
                Guid documentClassId,
                int applicationType = 0,
                Guid? documentId = default(Guid?),
                Guid? documentRevisionId = default(Guid?)
                )
            {
                OwnerType = ownerType;
                OwnerId = ownerId;
                ProjectNumber = projectNumber;
                ProjectName = projectName;
                ProjectInternalName = projectInternalName;
                CompanyName = companyName;
                ContactName = contactName;
                MapProjectDrive = mapProjectDrive;
                ProjectDriveLetter = projectDriveLetter;
                DocumentCollectionId = documentCollectionId;
                DocumentCollectionTypeId = documentCollectionTypeId;
                DocumentCollectionOwner = documentCollectionOwner;
                DocumentCollectionName = documentCollectionName;
                DocumentCollectionFolderPath = documentCollectionFolderPath;
                DocumentCollectionFolderType = documentCollectionFolderType;
                DocumentCollectionFolder = documentCollectionFolder;
                DocumentClassId = documentClassId;
                ApplicationType = applicationType;
                DocumentId = documentId;
                DocumentRevisionId = documentRevisionId;
            }
        }

        #endregion

        #region DocumentMembers

        /// <summary>
        /// A serializable, field-by-field copy of a Document's values. Every field is a value type
        /// (Guid, int, bool, DateTime, double) or a string, and strings are immutable, so the
        /// snapshot does not change when the document's fields are later reassigned.
        /// </summary>
        [Serializable()]
        private class DocumentMembers
        {
            /// <summary>
            /// The 152 fields here match the 152 assignments in the constructor, so each
            /// initializer is overwritten whenever a snapshot is built; adding a field means adding
            /// both the declaration and its copy line, or the new field keeps its initializer
            /// value.
            /// </summary>
            public Guid m_id = default;
            public Guid m_documentCollectionId = default;
            public Guid m_documentClassId = default;
            public int m_applicationType = 0;
            /// <summary>
            /// Text fields start as string.Empty rather than null, but the constructor copies the
            /// document's value as is, including null if the document holds null.
            /// </summary>
            public string m_category = string.Empty;
            public string m_number = string.Empty;
            public string m_alternativeNumber = string.Empty;
            public string m_title1 = string.Empty;
            public string m_title2 = string.Empty;
            public string m_title3 = string.Empty;
            public string m_title4 = string.Empty;
            public string m_tags = string.Empty;
            public string m_notes = string.Empty;
            public bool m_isArchived = false;
            /// <summary>
            /// DateTime.Today.ToUniversalTime converts local midnight to UTC, so the stored time of
            /// day equals the local UTC offset rather than 00:00; for example, a local offset of
            /// +10:00 gives 14:00 UTC on the previous day.
            /// </summary>
            public DateTime m_dateArchived = DateTime.Today.ToUniversalTime();
            public string m_createdBy = string.Empty;
            /// <summary>
            /// DateTime cannot be null, so each optional date is paired with a bool; the flag and
            /// its date are copied together and should be kept in step when either one is changed.
            /// </summary>
            public bool m_hasCreatedDate = false;
            /// <summary>
            /// The created and drawn dates start from DateTime2.UtcNow0, while most other dates
            /// start from local midnight converted to UTC; either way the constructor replaces
            /// them.
            /// </summary>
            public DateTime m_createdDate = DateTime2.UtcNow0;
            public string m_createdCertification = string.Empty;
            public string m_createdSignature = string.Empty;
            public string m_drawnBy = string.Empty;
            public bool m_hasDrawnDate = false;
            public DateTime m_drawnDate = DateTime2.UtcNow0;
            public string m_drawnCertification = string.Empty;
            public string m_drawnSignature = string.Empty;
            public string m_checkedBy = string.Empty;
            public bool m_hasCheckedDate = false;
            public DateTime m_checkedDate = DateTime.Today.ToUniversalTime();
            public string m_checkedCertification = string.Empty;
            public string m_checkedSignature = string.Empty;
            public string m_approvedBy = string.Empty;
            public bool m_hasApprovedDate = false;
            public DateTime m_approvedDate = DateTime.Today.ToUniversalTime();
            public string m_approvedCertification = string.Empty;
            public string m_approvedSignature = string.Empty;
            public string m_designedBy = string.Empty;
            public bool m_hasDesignedDate = false;
            public DateTime m_designedDate = DateTime.Today.ToUniversalTime();
            public string m_designedCertification = string.Empty;
            public string m_designedSignature = string.Empty;
            public string m_verifiedBy = string.Empty;
            public bool m_hasVerifiedDate = false;
            public DateTime m_verifiedDate = DateTime.Today.ToUniversalTime();
            public string m_verifiedCertification = string.Empty;
            public string m_verifiedSignature = string.Empty;
            public string m_directedBy = string.Empty;
            public bool m_hasDirectedDate = false;
            public DateTime m_directedDate = DateTime.Today.ToUniversalTime();
            public string m_directedCertification = string.Empty;
            public string m_directedSignature = string.Empty;
            public string m_authorisedBy = string.Empty;
            public bool m_hasAuthorisedDate = false;
            public DateTime m_authorisedDate = DateTime.Today.ToUniversalTime();
            public string m_authorisedCertification = string.Empty;
            public string m_authorisedSignature = string.Empty;
            /// <summary>
            /// Sheet and quantity counters and the integer number start at zero.
            /// </summary>
            public int m_sheetNumber = 0;
            public int m_sheetTotal = 0;
            public int m_quantity = 0;
            public int m_integerNumber = 0;
            /// <summary>
            /// Numeric values are held as double and copied bit for bit, so the snapshot reproduces
            /// the document's values exactly, including NaN or infinity if present.
            /// </summary>
            public double m_decimalNumber = 0d;
            public double m_cost = 0d;
            public double m_price = 0d;
            public double m_amount = 0d;
            public double m_amountPaid = 0d;
            public double m_subtotal = 0d;
            public double m_tax = 0d;
            public double m_total = 0d;
            /// <summary>
            /// Plain state flags, copied with the rest; they are independent of the date flags
            /// further down.
            /// </summary>
            public bool m_isAssigned = false;
            public bool m_isFlagged = false;
            public bool m_isReleased = false;
            public bool m_hasDateAccepted = false;
            public DateTime m_dateAccepted = DateTime.Today.ToUniversalTime();
            public bool m_hasDateCopyrighted = false;
            public DateTime m_dateCopyrighted = DateTime.Today.ToUniversalTime();
            public bool m_hasDateReleased = false;
            public DateTime m_dateReleased = DateTime.Today.ToUniversalTime();
            public bool m_hasDateSubmitted = false;
            public DateTime m_dateSubmitted = DateTime.Today.ToUniversalTime();
            public bool m_hasDateTaken = false;
            public DateTime m_dateTaken = DateTime.Today.ToUniversalTime();
            /// <summary>
            /// From here to the end, the remaining members are free-text metadata strings, each
            /// copied directly from the matching Document field.
            /// </summary>
            public string m_abstract = string.Empty;
            public string m_account = string.Empty;
            public string m_album = string.Empty;
            public string m_alternative = string.Empty;
            public string m_artist = string.Empty;
            public string m_author = string.Empty;
            public string m_available = string.Empty;
            public string m_cast = string.Empty;
            public string m_classification = string.Empty;
            public string m_client = string.Empty;
            public string m_comment = string.Empty;
            public string m_compilation = string.Empty;
            public string m_composer = string.Empty;
            public string m_contact = string.Empty;
            public string m_contributor = string.Empty;
            public string m_copyright = string.Empty;
            public string m_coverage = string.Empty;
            public string m_department = string.Empty;
            public string m_description = string.Empty;
            public string m_discipline = string.Empty;
            public string m_discNumber = string.Empty;
            public string m_division = string.Empty;
            public string m_episodeNumber = string.Empty;
            public string m_episodeId = string.Empty;
            public string m_event = string.Empty;
            public string m_extent = string.Empty;
            public string m_format = string.Empty;
            public string m_genre = string.Empty;
            public string m_grouping = string.Empty;
            public string m_identifier = string.Empty;
            public string m_importance = string.Empty;
            public string m_issued = string.Empty;
            public string m_label = string.Empty;
            public string m_language = string.Empty;
            public string m_license = string.Empty;
            public string m_location = string.Empty;
            public string m_mediator = string.Empty;
            public string m_medium = string.Empty;
            public string m_modified = string.Empty;
            public string m_month = string.Empty;
            public string m_multilineText = string.Empty;
            public string m_network = string.Empty;
            public string m_orientation = string.Empty;
            public string m_priority = string.Empty;
            public string m_producer = string.Empty;
            public string m_provenance = string.Empty;
            public string m_publisher = string.Empty;
            public string m_references = string.Empty;
            public string m_relation = string.Empty;
            public string m_remark = string.Empty;
            public string m_replaces = string.Empty;
            public string m_rights = string.Empty;
            public string m_rightsHolder = string.Empty;
            public string m_scale = string.Empty;
            public string m_screenwriter = string.Empty;
            public string m_season = string.Empty;
            public string m_sensitivity = string.Empty;
            public string m_show = string.Empty;
            public string m_subject = string.Empty;
            public string m_source = string.Empty;
            public string m_spatial = string.Empty;
            public string m_summary = string.Empty;
            public string m_temporal = string.Empty;
            public string m_time = string.Empty;
            public string m_trackNumber = string.Empty;
            public string m_type = string.Empty;
            public string m_url = string.Empty;
            public string m_valid = string.Empty;
            public string m_workflowStatus = string.Empty;
            public string m_year = string.Empty;
            public string m_yearMonth = string.Empty;
            public string m_yearReleased = string.Empty;

            /// <summary>
            /// Initializes a new instance of the <see cref="DocumentMembers"/> class.
            /// </summary>
            /// <param name="document">The document.</param>
            public DocumentMembers(Document document)
            {
                // Identity first: the document id, its collection id, class id and application
                // type.
                m_id = document.m_id;
                m_documentCollectionId = document.m_documentCollectionId;
                m_documentClassId = document.m_documentClassId;
                m_applicationType = document.m_applicationType;
                m_category = document.m_category;
                m_number = document.m_number;
                m_alternativeNumber = document.m_alternativeNumber;
                m_title1 = document.m_title1;
                m_title2 = document.m_title2;
                m_title3 = document.m_title3;
                m_title4 = document.m_title4;
                m_tags = document.m_tags;
                m_notes = document.m_notes;
                // The archive flag and archive date are copied together so the pair stays
                // consistent in the snapshot.
                m_isArchived = document.m_isArchived;
                m_dateArchived = document.m_dateArchived;
                // Each signing role is copied as a group of five fields: who, the has-date flag,
                // the date, the certification and the signature.
                m_createdBy = document.m_createdBy;
                m_hasCreatedDate = document.m_hasCreatedDate;
                m_createdDate = document.m_createdDate;
                m_createdCertification = document.m_createdCertification;
                m_createdSignature = document.m_createdSignature;
                m_drawnBy = document.m_drawnBy;
                m_hasDrawnDate = document.m_hasDrawnDate;
                m_drawnDate = document.m_drawnDate;
                m_drawnCertification = document.m_drawnCertification;
                m_drawnSignature = document.m_drawnSignature;
                m_checkedBy = document.m_checkedBy;
                m_hasCheckedDate = document.m_hasCheckedDate;
                m_checkedDate = document.m_checkedDate;
                m_checkedCertification = document.m_checkedCertification;
                m_checkedSignature = document.m_checkedSignature;
                m_approvedBy = document.m_approvedBy;
                m_hasApprovedDate = document.m_hasApprovedDate;
                m_approvedDate = document.m_approvedDate;
                m_approvedCertification = document.m_approvedCertification;
                m_approvedSignature = document.m_approvedSignature;
                m_designedBy = document.m_designedBy;
                m_hasDesignedDate = document.m_hasDesignedDate;
                m_designedDate = document.m_designedDate;
                m_designedCertification = document.m_designedCertification;
                m_designedSignature = document.m_designedSignature;
                m_verifiedBy = document.m_verifiedBy;
                m_hasVerifiedDate = document.m_hasVerifiedDate;
                m_verifiedDate = document.m_verifiedDate;
                m_verifiedCertification = document.m_verifiedCertification;
                m_verifiedSignature = document.m_verifiedSignature;
                m_directedBy = document.m_directedBy;
                m_hasDirectedDate = document.m_hasDirectedDate;
                m_directedDate = document.m_directedDate;
                m_directedCertification = document.m_directedCertification;
                m_directedSignature = document.m_directedSignature;
                m_authorisedBy = document.m_authorisedBy;
                m_hasAuthorisedDate = document.m_hasAuthorisedDate;
                m_authorisedDate = document.m_authorisedDate;
                m_authorisedCertification = document.m_authorisedCertification;
                m_authorisedSignature = document.m_authorisedSignature;
                // The counters and money values are copied as values.
                m_sheetNumber = document.m_sheetNumber;
                m_sheetTotal = document.m_sheetTotal;
                m_quantity = document.m_quantity;
                m_integerNumber = document.m_integerNumber;
                m_decimalNumber = document.m_decimalNumber;
                m_cost = document.m_cost;
                m_price = document.m_price;
                m_amount = document.m_amount;
                m_amountPaid = document.m_amountPaid;
                m_subtotal = document.m_subtotal;
                m_tax = document.m_tax;
                m_total = document.m_total;
                m_isAssigned = document.m_isAssigned;
                m_isFlagged = document.m_isFlagged;
                m_isReleased = document.m_isReleased;
                // The dated events are copied in flag-then-date order, mirroring the field
                // declarations.
                m_hasDateAccepted = document.m_hasDateAccepted;
                m_dateAccepted = document.m_dateAccepted;
                m_hasDateCopyrighted = document.m_hasDateCopyrighted;
                m_dateCopyrighted = document.m_dateCopyrighted;
                m_hasDateReleased = document.m_hasDateReleased;
                m_dateReleased = document.m_dateReleased;
                m_hasDateSubmitted = document.m_hasDateSubmitted;
                m_dateSubmitted = document.m_dateSubmitted;
                m_hasDateTaken = document.m_hasDateTaken;
                m_dateTaken = document.m_dateTaken;
                // The metadata strings are copied by reference; strings are immutable, so sharing
                // the reference is equivalent to copying the text.
                m_abstract = document.m_abstract;
                m_account = document.m_account;
                m_album = document.m_album;
                m_alternative = document.m_alternative;
                m_artist = document.m_artist;
                m_author = document.m_author;
                m_available = document.m_available;
                m_cast = document.m_cast;
                m_classification = document.m_classification;
                m_client = document.m_client;
                m_comment = document.m_comment;
                m_compilation = document.m_compilation;
                m_composer = document.m_composer;
                m_contact = document.m_contact;
                m_contributor = document.m_contributor;
                m_copyright = document.m_copyright;
                m_coverage = document.m_coverage;
                m_department = document.m_department;
                m_description = document.m_description;
                m_discipline = document.m_discipline;
                m_discNumber = document.m_discNumber;
                m_division = document.m_division;
                m_episodeNumber = document.m_episodeNumber;
                m_episodeId = document.m_episodeId;
                m_event = document.m_event;
                m_extent = document.m_extent;
                m_format = document.m_format;
                m_genre = document.m_genre;
                m_grouping = document.m_grouping;
                m_identifier = document.m_identifier;
                m_importance = document.m_importance;
                m_issued = document.m_issued;
                m_label = document.m_label;
                m_language = document.m_language;
                m_license = document.m_license;
                m_location = document.m_location;
                m_mediator = document.m_mediator;
                m_medium = document.m_medium;
                m_modified = document.m_modified;
                m_month = document.m_month;
                m_multilineText = document.m_multilineText;
                m_network = document.m_network;
                m_orientation = document.m_orientation;
                m_priority = document.m_priority;
                m_producer = document.m_producer;
                m_provenance = document.m_provenance;
                m_publisher = document.m_publisher;
                m_references = document.m_references;
                m_relation = document.m_relation;
                m_remark = document.m_remark;
                m_replaces = document.m_replaces;
                m_rights = document.m_rights;
                m_rightsHolder = document.m_rightsHolder;
                m_scale = document.m_scale;
                m_screenwriter = document.m_screenwriter;
                m_season = document.m_season;
                m_sensitivity = document.m_sensitivity;
                m_show = document.m_show;
                m_subject = document.m_subject;
                m_source = document.m_source;
                m_spatial = document.m_spatial;
                m_summary = document.m_summary;
                m_temporal = document.m_temporal;
                m_time = document.m_time;
                m_trackNumber = document.m_trackNumber;
                m_type = document.m_type;
                m_url = document.m_url;
                m_valid = document.m_valid;
                m_workflowStatus = document.m_workflowStatus;
                m_year = document.m_year;
                m_yearMonth = document.m_yearMonth;
                m_yearReleased = document.m_yearReleased;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Command Exists
        /// </summary>
        [Serializable()]
        private class CommandExists : CslaCommandBase<CommandExists>
        {
            /// <summary>
            /// Gets the id.
            /// </summary>
            /// <value>
            /// The id.
            /// </value>
            public Guid Id { get; private set; }

            /// <summary>
            /// Gets the result.
            /// </summary>
            /// <value>
            /// The result.
            /// </value>
            public Boolean Result { get; private set; }

            /// <summary>
            /// Commands Exists execute.
            /// </summary>
            /// <param name="id">The id.</param>
            /// <returns></returns>
            public static bool Execute(Guid id)
            {
                // The private constructor stores the id through Create before the command is sent.
                CommandExists cmd = new CommandExists(id);
                // DataPortal.Execute runs DataPortal_Execute (locally or on an application server,
                // depending on configuration) and returns the command instance holding the result,
                // which is why cmd is reassigned before reading Result.
                cmd = DataPortal.Execute(cmd);
                // Result is false unless DataPortal_Execute found a matching row.
                return cmd.Result;
            }

            /// <summary>
            /// Executes the asynchronous.
            /// </summary>
            /// <param name="id">The id.</param>
            /// <returns></returns>
            public static async Task<bool> ExecuteAsync(Guid id)
            {
                // Same flow as Execute, but awaits the portal so the caller's thread is not
                // blocked during the database round trip.
                CommandExists cmd = new CommandExists(id);
                // The awaited instance is the one holding Result; reading Result from the command
                // created on the line above would not reflect the database answer.
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            /// <summary>
            /// Create Insert parameters.
            /// </summary>
            /// <param name="id">The id.</param>
            private void Create(Guid id)
            {
                // Only stores the id; nothing is written to the database here.
                Id = id;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="CommandExists" /> class.
            /// </summary>
            /// <param name="id">The id.</param>
            private CommandExists(Guid id)
            {
                // Keeps construction with an id private, so callers go through the static Execute
                // methods.
                Create(id);
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="CommandExists"/> class.
            /// </summary>
            public CommandExists()
            {
                /* Required by Async Child Data Portal */
            }

            /// <summary>
            /// Data_s the portal_ execute.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                // Each call opens its own context and disposes it at the end of the using block,
                // so no context or connection is held between commands.
                using (var ctx = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Projecting to the constant 1 means no document columns are selected;
                    // combined with Any below, the query only needs to check whether a matching
                    // row exists.
                    var query = ctx.Documents
                        .Where(d => d.Id == Id)
                        .Select(d => 1);

                    // Any stops at the first match. An id that matches no row, including
                    // Guid.Empty, yields false rather than an exception.
                    Result = query.Any();
                }
            }
        }

        /// <summary>
        /// Command Has Any Revision Been Issued
        /// </summary>
        [Serializable()]
        private class CommandHasAnyRevisionBeenIssued : CslaCommandBase<CommandHasAnyRevisionBeenIssued>
        {
            /// <summary>
            /// Gets the id.
            /// </summary>
            /// <value>
            /// The id.
            /// </value>
            public Guid Id { get; private set; }

            /// <summary>
            /// Gets the result.
            /// </summary>
            /// <value>
            /// The result.
            /// </value>
            public Boolean Result { get; private set; }

            /// <summary>
            /// Commands Has Any Revision Been Issued execute.
            /// </summary>
            /// <param name="id">The id.</param>
            /// <returns></returns>
            public static bool Execute(Guid id)
            {
                // Answers whether any revision of the document appears in an outgoing transmittal
                // item, using the same build, send and read-result steps as CommandExists.
                CommandHasAnyRevisionBeenIssued cmd = new CommandHasAnyRevisionBeenIssued(id);
                // The reassigned instance returned by the portal carries the Result computed on
                // the data side.
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }

            /// <summary>
            /// Executes the asynchronous.
            /// </summary>
            /// <param name="id">The id.</param>
            /// <returns></returns>
            public static async Task<bool> ExecuteAsync(Guid id)
            {
                CommandHasAnyRevisionBeenIssued cmd = new CommandHasAnyRevisionBeenIssued(id);
                // The asynchronous path returns the same answer without blocking the caller.
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            /// <summary>
            /// Create Insert parameters.
            /// </summary>
            /// <param name="id">The id.</param>
            private void Create(Guid id)
            {
                // Only stores the document id for DataPortal_Execute to filter on.
                Id = id;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="CommandHasAnyRevisionBeenIssued" /> class.
            /// </summary>
            /// <param name="id">The id.</param>
            private CommandHasAnyRevisionBeenIssued(Guid id)
            {
                // The id must be set here because DataPortal_Execute reads it later, possibly
                // after the command has been serialized.
                Create(id);
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="CommandHasAnyRevisionBeenIssued"/> class.
            /// </summary>
            public CommandHasAnyRevisionBeenIssued()
            {
                /* Required by Async Child Data Portal */
            }

            /// <summary>
            /// Data_s the portal_ execute.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                // A fresh context per call, disposed when the check finishes.
                using (var ctx = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Walks from each outgoing transmittal item to its document revision and keeps
                    // the items whose revision belongs to this document. An item with no revision
                    // has no DocumentId to compare, so it cannot match.
                    var query = ctx.OutTransmittalItems
                        .Select(x => new
                        {
                            x,
                            r = x.DocumentRevision
                        })
                        .Where(h => h.r.DocumentId == Id)
                        .Select(h => 1);

                    // True as soon as one matching item exists; a document with several revisions
                    // issued in many transmittals gives the same true as a single one.
                    Result = query.Any();
                }
            }
        }

        /// <summary>
        /// Command Has Any Revision Been Linked To In Transmittal
        /// </summary>
        [Serializable()]
        private class CommandHasAnyRevisionBeenLinkedToInTransmittal : CslaCommandBase<CommandHasAnyRevisionBeenLinkedToInTransmittal>
        {
            /// <summary>
            /// Gets the id.
            /// </summary>
            /// <value>
            /// The id.
            /// </value>
            public Guid Id { get; private set; }

            /// <summary>
            /// Gets the result.
            /// </summary>
            /// <value>
            /// The result.
            /// </value>
            public Boolean Result { get; private set; }

            /// <summary>
            /// Commands Has Any Revision Been Linked To In Transmittal execute.
            /// </summary>
            /// <param name="id">The id.</param>
            /// <returns></returns>
            public static bool Execute(Guid id)
            {
                // Answers whether any revision of the document is linked from an incoming
                // transmittal, through the same command pattern as the two commands above.
                CommandHasAnyRevisionBeenLinkedToInTransmittal cmd = new CommandHasAnyRevisionBeenLinkedToInTransmittal(id);
                // Reassigning cmd picks up the instance that carries Result after the portal round
                // trip.
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }

            /// <summary>
            /// Executes the asynchronous.
            /// </summary>
            /// <param name="id">The id.</param>
            /// <returns></returns>
            public static async Task<bool> ExecuteAsync(Guid id)
            {
                CommandHasAnyRevisionBeenLinkedToInTransmittal cmd = new CommandHasAnyRevisionBeenLinkedToInTransmittal(id);
                // Awaits the portal and reads Result from the returned instance, as the
                // synchronous version does.
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            /// <summary>
            /// Create Insert parameters.
            /// </summary>
            /// <param name="id">The id.</param>
            private void Create(Guid id)
            {
                // Only stores the document id that DataPortal_Execute filters on.
                Id = id;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="CommandHasAnyRevisionBeenLinkedToInTransmittal" /> class.
            /// </summary>
            /// <param name="id">The id.</param>
            private CommandHasAnyRevisionBeenLinkedToInTransmittal(Guid id)
            {
                // Construction with an id stays private so callers use the static methods.
                Create(id);
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="CommandHasAnyRevisionBeenLinkedToInTransmittal"/> class.
            /// </summary>
            public CommandHasAnyRevisionBeenLinkedToInTransmittal()
            {
                /* Required by Async Child Data Portal */
            }

            /// <summary>
            /// Data_s the portal_ execute.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                // Opens and disposes its own context, like the other commands.
                using (var ctx = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Same shape as the outgoing check, but over InTransmittalDocumentRevisions:
                    // each link row is joined to its revision and kept only when that revision's
                    // DocumentId equals the command's Id.
                    var query = ctx.InTransmittalDocumentRevisions
                        .Select(x => new
                        {
                            x,
                            r = x.DocumentRevision
                        })
                        .Where(h => h.r.DocumentId == Id)
                        .Select(h => 1);

                    // False when the document has no revisions or none of them appear in an
                    // incoming transmittal link.
                    Result = query.Any();
                }
            }
        }



        /// <summary>
        /// Command Get Last String Value
        /// </summary>
        [Serializable()]
        private partial class CommandGetLastStringValue : CslaCommandBase<CommandGetLastStringValue>
        {
            /// <summary>
            /// Gets the document collection id.
            /// </summary>
            /// <value>
            /// The document collection id.
            /// </value>
            public Guid DocumentCollectionId { get; private set; }

            /// <summary>
            /// Gets the document class id.
            /// </summary>
            /// <value>
            /// The document class id.
            /// </value>
            public Guid DocumentClassId { get; private set; }

            /// <summary>
            /// Gets the type of the application.
            /// </summary>
            /// <value>
            /// The type of the application.
            /// </value>
            public Int32 ApplicationType { get; private set; }

            /// <summary>
            /// Gets the type of the property.
            /// </summary>
            /// <value>
            /// The type of the property.
            /// </value>
            public DocumentPropertyTypeEnum PropertyType { get; private set; }

            /// <summary>
            /// Gets the result.
            /// </summary>
            /// <value>
            /// The result.
            /// </value>
            public DocumentIdStringValue Result { get; private set; }

            /// <summary>
            /// Commands Get Last String Value execute.
            /// </summary>
            /// <param name="documentCollectionId">The document collection identifier.</param>
            /// <param name="documentClassId">The document class identifier.</param>
            /// <param name="applicationType">Type of the application.</param>
            /// <param name="propertyType">Type of the property.</param>
            /// <returns></returns>
            public static DocumentIdStringValue Execute(Guid documentCollectionId, Guid documentClassId, Int32 applicationType, DocumentPropertyTypeEnum propertyType)
            {
                // All four values are stored on the command before it is sent, so the data portal
                // operation receives the full lookup key in one object.
                CommandGetLastStringValue cmd = new CommandGetLastStringValue(documentCollectionId, documentClassId, applicationType, propertyType);
                // Reassigning cmd takes the returned instance, whose Result was set during the
                // data portal operation.
                cmd = DataPortal.Execute(cmd);
                // The caller receives whatever Result the portal operation assigned.
                return cmd.Result;
            }

            /// <summary>
            /// Executes the asynchronous.
            /// </summary>
            /// <param name="documentCollectionId">The document collection identifier.</param>
            /// <param name="documentClassId">The document class identifier.</param>
            /// <param name="applicationType">Type of the application.</param>
            /// <param name="propertyType">Type of the property.</param>
            /// <returns></returns>
            public static async Task<DocumentIdStringValue> ExecuteAsync(Guid documentCollectionId, Guid documentClassId, Int32 applicationType, DocumentPropertyTypeEnum propertyType)
            {
                // The async variant builds the command with the same four lookup values.
                CommandGetLastStringValue cmd = new CommandGetLastStringValue(documentCollectionId, documentClassId, applicationType, propertyType);
                // Awaiting the portal keeps the caller free while the lookup runs; the awaited
                // instance is the one that carries Result.
                cmd = await DataPortal.ExecuteAsync(cmd);
                // Returns Result from the awaited instance, matching the synchronous Execute.
                return cmd.Result;
            }
        }
        #endregion
    }
}
