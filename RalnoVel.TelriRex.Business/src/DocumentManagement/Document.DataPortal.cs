/*
 * Loads and saves one document business object whose data is spread over seven Entity Framework
 * rows: the document row itself, an operator row, a numeric row, a date row and three string rows.
 * Reading goes DataPortal_Fetch to GetDocumentDtos, which turns a query into DocumentDto objects,
 * and then to Fetch(DocumentDto), which copies every column into the m_ fields, takes a snapshot
 * and loads the revision, related-file and revision-code children. Insert adds all seven rows,
 * while the update methods send only the rows whose IsDirty flag is set, each with its own stored
 * LastChanged value. Those seven m_lastChanged fields and the snapshot are the state shared by
 * every path: fetch and insert always refresh them, DataPortal_Update refreshes them after a
 * self-dirty save, and the batched Child_Update leaves that to LoadLastChangedAndSnapshotMembers.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DalEf;
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
#region Using directives

using System.Linq.Expressions;
using DocumentFormat.OpenXml.Drawing;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Dravidor.Poco;
using Dravidor.Business.Csla;
using Dravidor.Business;
using DataAnnotations = System.ComponentModel.DataAnnotations;
using SystemDataAnnotationsSchema = System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;
using Csla.Core;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;
using DocumentCollection = RalnoVel.TelriRex.Business.DocumentCollection;

#endregion

namespace RalnoVel.TelriRex.DocumentManagement
{
    public partial class Document : CtCategoryOwnedFolderItemBase<Document>,
        IHasFileExtension, ITagsNotes, IHasDocumentRevisionCodeScheme, IAuthorisationCanEdit
    {
        #region Fetch....
        /// <summary>
        /// The document with its values, collection, revisions and related files. Single throws
        /// when no document has this id.
        /// </summary>
        private void DataPortal_Fetch(Guid id)
        {
            // Inside the using block, CSLA's DbContextManager shares one context between nested
            // calls that ask for the same connection string, and it is released when the outermost
            // manager is disposed.
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // The one-row query goes through the same projection as list loads, so a single
                // fetch and a bulk fetch fill the object in exactly the same way.
                var data = GetDocumentDtos(manager.DbContext, manager.DbContext.Documents.Where(d => d.Id == id)).Single();
                Fetch(data);
            }
            // As for a child: the class name loads in the background.
            var loadTask = TryLoadDocumentClassNameAsync();
        }

        /// <summary>
        /// The documents of the query as Fetch(DocumentDto) reads them: each row with its six
        /// value rows, its collection's type, name, owner and folders, its revisions and related
        /// files, and whether the operator may edit it (by the grants on its collection).
        /// </summary>
        internal static List<DocumentDto> GetDocumentDtos(EfDbContext ctx, IQueryable<DalEf.Document> query)
        {
            // One database query reads the document, its six value rows and the collection,
            // project, company and contact columns. The folder types are cast to byte? so that a
            // collection without a project, company or contact gives null instead of failing to
            // materialise. MapProjectDrive checks Project for null first so that it becomes false
            // when there is no project. ToArray runs the query here.
            var rows = query.Select(d => new
            {
                Document = d,
                d.DocumentOperator,
                d.DocumentDate,
                d.DocumentNumeric,
                d.DocumentStringAD,
                d.DocumentStringEP,
                d.DocumentStringRZ,
                d.DocumentCollection.DocumentCollectionTypeId,
                DocumentCollectionName = d.DocumentCollection.Name,
                DocumentCollectionOwner = d.DocumentCollection.Owner,
                d.DocumentCollection.ProjectId,
                d.DocumentCollection.CompanyId,
                d.DocumentCollection.ContactId,
                ProjectNumber = d.DocumentCollection.Project.ProjectBase.Number,
                ProjectName = d.DocumentCollection.Project.ProjectBase.Name,
                ProjectInternalName = d.DocumentCollection.Project.ProjectBase.InternalName,
                MapProjectDrive = d.DocumentCollection.Project != null && d.DocumentCollection.Project.MapProjectDrive,
                ProjectDriveLetter = d.DocumentCollection.Project.ProjectDriveLetter,
                ProjectFolderType = (byte?)d.DocumentCollection.Project.ProjectBase.FolderType,
                ProjectFolder = d.DocumentCollection.Project.ProjectBase.Folder,
                CompanyName = d.DocumentCollection.Company.Name,
                CompanyFolderType = (byte?)d.DocumentCollection.Company.FolderType,
                CompanyFolder = d.DocumentCollection.Company.Folder,
                ContactSurname = d.DocumentCollection.Contact.Surname,
                ContactFirstName = d.DocumentCollection.Contact.FirstName,
                ContactFolderType = (byte?)d.DocumentCollection.Contact.FolderType,
                ContactFolder = d.DocumentCollection.Contact.Folder,
                ParentFolderType = d.DocumentCollection.FolderType,
                ParentFolder = d.DocumentCollection.Folder,
            }).ToArray();

            // The document ids drive the child queries below. Collection ids are made distinct so
            // that each collection is asked about only once in the authorisation query.
            var ids = rows.Select(r => r.Document.Id).ToArray();
            var collectionIds = rows.Select(r => r.Document.DocumentCollectionId).Distinct().ToArray();
            var revisions = new List<DalEf.DocumentRevision>();
            var relatedFiles = new List<DalEf.DocumentRelatedFile>();
            // The ids are queried in the parts that GuidArraySplitter.SplitIfGT2000 returns, so no
            // single Contains list grows with the full result. Each part costs one revision query
            // and one related-file query.
            foreach (var part in GuidArraySplitter.SplitIfGT2000(ids))
            {
                // Each part is sorted by SortOrder (or by Code for related files) before it is
                // appended. ToLookup keeps insertion order, so each document's children keep that
                // order in the lookups built below.
                revisions.AddRange(ctx.DocumentRevisions.Where(r => part.Contains(r.DocumentId)).OrderBy(r => r.SortOrder).ToArray());
                relatedFiles.AddRange(ctx.DocumentRelatedFiles.Where(f => part.Contains(f.DocumentId)).OrderBy(f => f.Code).ToArray());
            }
            // Grouping by document id turns the per-document matching into lookups, so no query
            // runs inside the loop further down.
            var revisionsByDocument = revisions.ToLookup(r => r.DocumentId);
            var relatedFilesByDocument = relatedFiles.ToLookup(f => f.DocumentId);
            // All grants for the fetched collections are read in one query, together with each
            // grant's Authorisation and role name, and are then grouped by collection. A
            // collection with no grants gives an empty group, because a lookup returns an empty
            // sequence for a missing key.
            var canEdit = ctx.DocumentCollectionAuthorisations.Where(a => collectionIds.Contains(a.DocumentCollectionId))
                .Select(a => new DalEfDocumentCollectionAuthorisation { DocumentCollectionAuthorisation = a, Authorisation = a.Authorisation, RoleName = a.Authorisation.Role.Name })
                .ToArray().ToLookup(a => a.DocumentCollectionAuthorisation.DocumentCollectionId);

            // Results come out in the same order as the rows of the projection query. One DTO is
            // made per row.
            var dtos = new List<DocumentDto>();
            foreach (var r in rows)
            {
                // Missing project, company and contact text becomes empty strings, and missing
                // folder types become 0 cast to FolderTypeAF. For example, a collection owned only
                // by a company gives ProjectNumber "" and ProjectFolderType (FolderTypeAF)0.
                // CanEdit is worked out from that collection's grant group, which is an empty
                // array when there are no grants.
                var dto = new DocumentDto
                {
                    Document = r.Document,
                    DocumentOperator = r.DocumentOperator,
                    DocumentDate = r.DocumentDate,
                    DocumentNumeric = r.DocumentNumeric,
                    DocumentStringAD = r.DocumentStringAD,
                    DocumentStringEP = r.DocumentStringEP,
                    DocumentStringRZ = r.DocumentStringRZ,
                    DocumentCollectionTypeId = r.DocumentCollectionTypeId,
                    DocumentCollectionName = r.DocumentCollectionName,
                    DocumentCollectionOwner = r.DocumentCollectionOwner,
                    ProjectId = r.ProjectId,
                    CompanyId = r.CompanyId,
                    ContactId = r.ContactId,
                    ProjectNumber = r.ProjectNumber ?? string.Empty,
                    ProjectName = r.ProjectName ?? string.Empty,
                    ProjectInternalName = r.ProjectInternalName ?? string.Empty,
                    CompanyName = r.CompanyName ?? string.Empty,
                    ContactSurname = r.ContactSurname,
                    ContactFirstName = r.ContactFirstName,
                    MapProjectDrive = r.MapProjectDrive,
                    ProjectDriveLetter = r.ProjectDriveLetter,
                    ProjectFolderType = (FolderTypeAF)(r.ProjectFolderType ?? 0),
                    ProjectFolder = r.ProjectFolder ?? string.Empty,
                    CompanyFolderType = (FolderTypeAF)(r.CompanyFolderType ?? 0),
                    CompanyFolder = r.CompanyFolder ?? string.Empty,
                    ContactFolderType = (FolderTypeAF)(r.ContactFolderType ?? 0),
                    ContactFolder = r.ContactFolder ?? string.Empty,
                    ParentFolderType = (FolderTypeARF)r.ParentFolderType,
                    ParentFolder = r.ParentFolder,
                    CanEdit = DocumentCollectionAuthorisations.GetDocumentCollectionAuthorisations(canEdit[r.Document.DocumentCollectionId].ToArray()).CanEdit,
                };
                // A document without revisions or related files gets an empty list here, because a
                // lookup returns an empty sequence for an id it does not hold.
                dto.Revisions.AddRange(revisionsByDocument[r.Document.Id]);
                dto.RelatedFiles.AddRange(relatedFilesByDocument[r.Document.Id]);
                dtos.Add(dto);
            }
            return dtos;
        }
        /// <summary>
        /// Fills every field of this object from a DTO built by GetDocumentDtos. The shared
        /// snapshot and concurrency fields are both set here, so any object built this way is ready
        /// to be updated.
        /// </summary>
        private void Fetch(DocumentDto data)
        {
            // The seven entities are pulled into locals. All of them are read as non-null below,
            // so the DTO must carry every one.
            DalEf.Document document = data.Document;
            DocumentOperator documentOperator = data.DocumentOperator;
            DocumentDate documentDate = data.DocumentDate;
            DocumentNumeric documentNumeric = data.DocumentNumeric;
            DocumentStringAD stringAd = data.DocumentStringAD;
            DocumentStringEP stringEp = data.DocumentStringEP;
            DocumentStringRZ stringRz = data.DocumentStringRZ;

            // The owner and folder data (project, company and contact ids, names, drive mapping
            // and folder settings), together with the collection id, go to the other Fetch
            // overload before the document's own fields are set.
            Fetch(data.ProjectId, data.CompanyId, data.ContactId, data.ProjectNumber, data.ProjectName, data.ProjectInternalName,
                data.CompanyName,
                data.ContactSurname, data.ContactFirstName,
                data.MapProjectDrive, data.ProjectDriveLetter, data.ProjectFolderType, data.ProjectFolder,
                data.CompanyFolderType, data.CompanyFolder,
                data.ContactFolderType, data.ContactFolder,
                document.DocumentCollectionId, data.ParentFolderType, data.ParentFolder);

            m_id = document.Id;
            m_documentCollectionId = document.DocumentCollectionId;
            DocumentCollectionTypeId = data.DocumentCollectionTypeId;
            // The collection's owner is resolved by DocumentCollection.GetOwner from the stored
            // value and the base class Owner.
            DocumentCollectionOwner = DocumentCollection.GetOwner(data.DocumentCollectionOwner, base.Owner);
            DocumentCollectionName = data.DocumentCollectionName;

            m_documentClassId = document.DocumentClassId;
            m_applicationType = document.ApplicationType;
            m_category = document.Category;
            m_number = document.Number;
            // Optional text columns pass through ToStringEmpty, while Number, Type and Title1 are
            // taken exactly as stored.
            m_alternativeNumber = document.AlternativeNumber.ToStringEmpty();
            m_type = document.Type;
            m_title1 = document.Title1;
            m_title2 = document.Title2.ToStringEmpty();
            m_title3 = document.Title3.ToStringEmpty();
            m_title4 = document.Title4.ToStringEmpty();
            // Archiving is split into a flag and a date. The flag records whether DateArchived was
            // stored at all, because m_dateArchived always holds the value that
            // ToDateTimeOrTodayUtc returns, even when the column is null.
            m_isArchived = document.DateArchived != null;
            m_dateArchived = document.DateArchived.ToDateTimeOrTodayUtc();
            m_tags = document.Tags.ToStringEmpty();
            m_notes = document.Notes.ToStringEmpty();

            // Each operator role (created, drawn, checked, approved, designed, verified, directed,
            // authorised) follows the same pattern: a name, a has-date flag with a date, a
            // certification and a signature.
            m_createdBy = documentOperator.CreatedBy.ToStringEmpty();
            // As with archiving, the has-date flag, not the date field, tells whether the role's
            // date was actually recorded.
            m_hasCreatedDate = documentOperator.CreatedDate != null;
            m_createdDate = documentOperator.CreatedDate.ToDateTimeOrTodayUtc();
            m_createdCertification = documentOperator.CreatedCertification.ToStringEmpty();
            m_createdSignature = documentOperator.CreatedSignature.ToStringEmpty();
            m_drawnBy = documentOperator.DrawnBy.ToStringEmpty();
            m_hasDrawnDate = documentOperator.DrawnDate != null;
            m_drawnDate = documentOperator.DrawnDate.ToDateTimeOrTodayUtc();
            m_drawnCertification = documentOperator.DrawnCertification.ToStringEmpty();
            m_drawnSignature = documentOperator.DrawnSignature.ToStringEmpty();
            m_checkedBy = documentOperator.CheckedBy.ToStringEmpty();
            m_hasCheckedDate = documentOperator.CheckedDate != null;
            m_checkedDate = documentOperator.CheckedDate.ToDateTimeOrTodayUtc();
            m_checkedCertification = documentOperator.CheckedCertification.ToStringEmpty();
            m_checkedSignature = documentOperator.CheckedSignature.ToStringEmpty();
            m_approvedBy = documentOperator.ApprovedBy.ToStringEmpty();
            m_hasApprovedDate = documentOperator.ApprovedDate != null;
            m_approvedDate = documentOperator.ApprovedDate.ToDateTimeOrTodayUtc();
            m_approvedCertification = documentOperator.ApprovedCertification.ToStringEmpty();
            m_approvedSignature = documentOperator.ApprovedSignature.ToStringEmpty();
            m_designedBy = documentOperator.DesignedBy.ToStringEmpty();
            m_hasDesignedDate = documentOperator.DesignedDate != null;
            m_designedDate = documentOperator.DesignedDate.ToDateTimeOrTodayUtc();
            m_designedCertification = documentOperator.DesignedCertification.ToStringEmpty();
            m_designedSignature = documentOperator.DesignedSignature.ToStringEmpty();
            m_verifiedBy = documentOperator.VerifiedBy.ToStringEmpty();
            m_hasVerifiedDate = documentOperator.VerifiedDate != null;
            m_verifiedDate = documentOperator.VerifiedDate.ToDateTimeOrTodayUtc();
            m_verifiedCertification = documentOperator.VerifiedCertification.ToStringEmpty();
            m_verifiedSignature = documentOperator.VerifiedSignature.ToStringEmpty();
            m_directedBy = documentOperator.DirectedBy.ToStringEmpty();
            m_hasDirectedDate = documentOperator.DirectedDate != null;
            m_directedDate = documentOperator.DirectedDate.ToDateTimeOrTodayUtc();
            m_directedCertification = documentOperator.DirectedCertification.ToStringEmpty();
            m_directedSignature = documentOperator.DirectedSignature.ToStringEmpty();
            m_authorisedBy = documentOperator.AuthorisedBy.ToStringEmpty();
            m_hasAuthorisedDate = documentOperator.AuthorisedDate != null;
            m_authorisedDate = documentOperator.AuthorisedDate.ToDateTimeOrTodayUtc();
            m_authorisedCertification = documentOperator.AuthorisedCertification.ToStringEmpty();
            m_authorisedSignature = documentOperator.AuthorisedSignature.ToStringEmpty();

            // Nullable numeric columns go through ToValue, while the three boolean flags are
            // copied as they are.
            m_sheetNumber = documentNumeric.SheetNumber.ToValue();
            m_sheetTotal = documentNumeric.SheetTotal.ToValue();
            m_quantity = documentNumeric.Quantity.ToValue();
            m_integerNumber = documentNumeric.IntegerNumber.ToValue();
            m_decimalNumber = documentNumeric.DecimalNumber.ToValue();
            m_cost = documentNumeric.Cost.ToValue();
            m_price = documentNumeric.Price.ToValue();
            m_amount = documentNumeric.Amount.ToValue();
            m_amountPaid = documentNumeric.AmountPaid.ToValue();
            m_subtotal = documentNumeric.Subtotal.ToValue();
            m_tax = documentNumeric.Tax.ToValue();
            m_total = documentNumeric.Total.ToValue();
            m_isAssigned = documentNumeric.IsAssigned;
            m_isFlagged = documentNumeric.IsFlagged;
            m_isReleased = documentNumeric.IsReleased;

            // The five document dates use the same has-flag and date pair as the operator dates.
            m_hasDateAccepted = documentDate.DateAccepted != null;
            m_dateAccepted = documentDate.DateAccepted.ToDateTimeOrTodayUtc();
            m_hasDateCopyrighted = documentDate.DateCopyrighted != null;
            m_dateCopyrighted = documentDate.DateCopyrighted.ToDateTimeOrTodayUtc();
            m_hasDateReleased = documentDate.DateReleased != null;
            m_dateReleased = documentDate.DateReleased.ToDateTimeOrTodayUtc();
            m_hasDateSubmitted = documentDate.DateSubmitted != null;
            m_dateSubmitted = documentDate.DateSubmitted.ToDateTimeOrTodayUtc();
            m_hasDateTaken = documentDate.DateTaken != null;
            m_dateTaken = documentDate.DateTaken.ToDateTimeOrTodayUtc();

            // Each of the three string tables fills its own block of fields, and every value goes
            // through ToStringEmpty.
            m_abstract = stringAd.Abstract.ToStringEmpty();
            m_account = stringAd.Account.ToStringEmpty();
            m_album = stringAd.Album.ToStringEmpty();
            m_alternative = stringAd.Alternative.ToStringEmpty();
            m_artist = stringAd.Artist.ToStringEmpty();
            m_author = stringAd.Author.ToStringEmpty();
            m_available = stringAd.Available.ToStringEmpty();
            m_cast = stringAd.Cast.ToStringEmpty();
            m_classification = stringAd.Classification.ToStringEmpty();
            m_client = stringAd.Client.ToStringEmpty();
            m_comment = stringAd.Comment.ToStringEmpty();
            m_compilation = stringAd.Compilation.ToStringEmpty();
            m_composer = stringAd.Composer.ToStringEmpty();
            m_contact = stringAd.Contact.ToStringEmpty();
            m_contributor = stringAd.Contributor.ToStringEmpty();
            m_copyright = stringAd.Copyright.ToStringEmpty();
            m_coverage = stringAd.Coverage.ToStringEmpty();
            m_department = stringAd.Department.ToStringEmpty();
            m_description = stringAd.Description.ToStringEmpty();
            m_discNumber = stringAd.DiscNumber.ToStringEmpty();
            m_discipline = stringAd.Discipline.ToStringEmpty();
            m_division = stringAd.Division.ToStringEmpty();
            m_episodeId = stringEp.EpisodeId.ToStringEmpty();
            m_episodeNumber = stringEp.EpisodeNumber.ToStringEmpty();
            m_event = stringEp.Event.ToStringEmpty();
            m_extent = stringEp.Extent.ToStringEmpty();
            m_format = stringEp.Format.ToStringEmpty();
            m_genre = stringEp.Genre.ToStringEmpty();
            m_grouping = stringEp.Grouping.ToStringEmpty();
            m_identifier = stringEp.Identifier.ToStringEmpty();
            m_importance = stringEp.Importance.ToStringEmpty();
            m_issued = stringEp.Issued.ToStringEmpty();
            m_label = stringEp.Label.ToStringEmpty();
            m_language = stringEp.Language.ToStringEmpty();
            m_license = stringEp.License.ToStringEmpty();
            m_location = stringEp.Location.ToStringEmpty();
            m_mediator = stringEp.Mediator.ToStringEmpty();
            m_medium = stringEp.Medium.ToStringEmpty();
            m_modified = stringEp.Modified.ToStringEmpty();
            m_month = stringEp.Month.ToStringEmpty();
            m_multilineText = stringEp.MultilineText.ToStringEmpty();
            m_network = stringEp.Network.ToStringEmpty();
            m_orientation = stringEp.Orientation.ToStringEmpty();
            m_priority = stringEp.Priority.ToStringEmpty();
            m_producer = stringEp.Producer.ToStringEmpty();
            m_provenance = stringEp.Provenance.ToStringEmpty();
            m_publisher = stringEp.Publisher.ToStringEmpty();
            m_references = stringRz.References.ToStringEmpty();
            m_relation = stringRz.Relation.ToStringEmpty();
            m_remark = stringRz.Remark.ToStringEmpty();
            m_replaces = stringRz.Replaces.ToStringEmpty();
            m_rights = stringRz.Rights.ToStringEmpty();
            m_rightsHolder = stringRz.RightsHolder.ToStringEmpty();
            m_scale = stringRz.Scale.ToStringEmpty();
            m_screenwriter = stringRz.Screenwriter.ToStringEmpty();
            m_season = stringRz.Season.ToStringEmpty();
            m_sensitivity = stringRz.Sensitivity.ToStringEmpty();
            m_show = stringRz.Show.ToStringEmpty();
            m_source = stringRz.Source.ToStringEmpty();
            m_spatial = stringRz.Spatial.ToStringEmpty();
            m_subject = stringRz.Subject.ToStringEmpty();
            m_summary = stringRz.Summary.ToStringEmpty();
            m_temporal = stringRz.Temporal.ToStringEmpty();
            m_time = stringRz.Time.ToStringEmpty();
            m_trackNumber = stringRz.TrackNumber.ToStringEmpty();
            m_url = stringRz.URL.ToStringEmpty();
            m_valid = stringRz.Valid.ToStringEmpty();
            m_workflowStatus = stringRz.WorkflowStatus.ToStringEmpty();
            m_year = stringRz.Year.ToStringEmpty();
            m_yearMonth = stringRz.YearMonth.ToStringEmpty();
            m_yearReleased = stringRz.YearReleased.ToStringEmpty();

            // Each of the seven rows keeps its own LastChanged value. An update sends back only
            // the values of the rows it writes, so a change to one table does not need the others'
            // values to be current.
            m_lastChangedDocument = document.LastChanged;
            m_lastChangedOperator = documentOperator.LastChanged;
            m_lastChangedNumeric = documentNumeric.LastChanged;
            m_lastChangedDate = documentDate.LastChanged;
            m_lastChangedStringAD = stringAd.LastChanged;
            m_lastChangedStringEP = stringEp.LastChanged;
            m_lastChangedStringRZ = stringRz.LastChanged;

            // CanEdit comes from the collection grants worked out in GetDocumentDtos.
            CanEdit = data.CanEdit;

            // The snapshot records the fields as they were read from the database. SanitiseTitles
            // runs after it.
            SnapshotMembers();

            SanitiseTitles();

            // The revision code scheme is built from five columns of the document row: the file
            // and PDF name formats, the prefix, the suffix and the flags.
            LoadProperty(RevisionCodeSchemeProperty,
                DocumentRevisionCodeScheme.GetDocumentRevisionCodeScheme(document.FileNameFormat, document.PdfNameFormat, document.RevisionCodePrefix,
                    document.RevisionCodeSuffix, document.RevisionCodeFlags));

            // Revisions and related files are loaded from the DTO lists, which keep the order set
            // in GetDocumentDtos.
            LoadProperty(RevisionsProperty, DocumentRevisions.GetDocumentRevisions(data.Revisions));

            LoadProperty(RelatedFilesProperty, DocumentRelatedFiles.GetDocumentRelatedFiles(data.RelatedFiles));
        }
        #endregion

        #region CSLA
        /// <summary>
        /// CSLA runs this root insert inside a TransactionScope, so the seven row inserts and the
        /// child saves in UpdateChildren commit or roll back together.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            Insert();
        }

        /// <summary>
        /// This is the entry point the CSLA child data portal uses when a parent saves this object.
        /// It has no Transactional attribute of its own and shares the Insert body with the root
        /// path.
        /// </summary>
        private void Child_Insert()
        {
            Insert();
        }

        private void Insert()
        {
            // Strings are trimmed before SetData, so the trimmed values are both written and
            // captured by the snapshot.
            TrimAllStrings();

            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = manager.DbContext;

                // A new document always writes all seven rows, even if some of them would hold
                // only empty or default values. Each SetData overload fills one entity from the
                // fields.
                var document = new DalEf.Document();
                var documentOperator = new DocumentOperator();
                var documentNumeric = new DocumentNumeric();
                var documentDate = new DocumentDate();
                var documentStringAd = new DocumentStringAD();
                var documentStringEp = new DocumentStringEP();
                var documentStringRz = new DocumentStringRZ();

                SetData(document);
                SetData(documentOperator);
                SetData(documentNumeric);
                SetData(documentDate);
                SetData(documentStringAd);
                SetData(documentStringEp);
                SetData(documentStringRz);

                // The seven entities are added in one go and then saved with a single SaveChanges
                // call.
                ctx.Documents.Add(document);
                ctx.DocumentOperators.Add(documentOperator);
                ctx.DocumentNumerics.Add(documentNumeric);
                ctx.DocumentDates.Add(documentDate);
                ctx.DocumentStringADs.Add(documentStringAd);
                ctx.DocumentStringEPs.Add(documentStringEp);
                ctx.DocumentStringRZs.Add(documentStringRz);

                // All seven LastChanged values are read back from the entities after the save, so
                // the next update sends the values that this save left on them.
                ctx.SaveChanges();

                SnapshotMembers();

                m_lastChangedDocument = document.LastChanged;
                m_lastChangedOperator = documentOperator.LastChanged;
                m_lastChangedNumeric = documentNumeric.LastChanged;
                m_lastChangedDate = documentDate.LastChanged;
                m_lastChangedStringAD = documentStringAd.LastChanged;
                m_lastChangedStringEP = documentStringEp.LastChanged;
                m_lastChangedStringRZ = documentStringRz.LastChanged;

                // Children are saved while the manager is still open, so they use the same context
                // and, on the root path, the same transaction.
                UpdateChildren();
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // Trimming runs even when only children have changed, before the self-dirty check
            // below.
            TrimAllStrings();

            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // When the object itself is clean, its rows are not touched and only the children
                // are saved.
                if (IsSelfDirty)
                {
                    var ctx = manager.DbContext;

                    var document = new DalEf.Document();
                    var documentOperator = new DocumentOperator();
                    var documentNumeric = new DocumentNumeric();
                    var documentDate = new DocumentDate();
                    var documentStringAd = new DocumentStringAD();
                    var documentStringEp = new DocumentStringEP();
                    var documentStringRz = new DocumentStringRZ();

                    // The seven dirty flags are stored in locals before anything is saved. The
                    // same set then decides both which rows are attached and which tokens are
                    // refreshed after SnapshotMembers.
                    var dd = IsDirtyDocument;
                    var dl = IsDirtyOperator;
                    var dn = IsDirtyNumeric;
                    var dt = IsDirtyDate;
                    var dad = IsDirtyStringAD;
                    var dep = IsDirtyStringEP;
                    var drz = IsDirtyStringRZ;

                    // For every dirty table, a new entity is built from the fields rather than
                    // loaded from the database. It is given the LastChanged value from the last
                    // fetch or save and is attached as modified. For example, if only the numeric
                    // fields changed, dn alone is true and a single row is sent.
                    if (dd)
                    {
                        SetData(document);
                        document.LastChanged = m_lastChangedDocument;
                        ctx.AttachAsModified<DalEf.Document>(document);
                    }

                    if (dl)
                    {
                        SetData(documentOperator);
                        documentOperator.LastChanged = m_lastChangedOperator;
                        ctx.AttachAsModified<DocumentOperator>(documentOperator);
                    }

                    if (dn)
                    {
                        SetData(documentNumeric);
                        documentNumeric.LastChanged = m_lastChangedNumeric;
                        ctx.AttachAsModified<DocumentNumeric>(documentNumeric);
                    }

                    if (dt)
                    {
                        SetData(documentDate);
                        documentDate.LastChanged = m_lastChangedDate;
                        ctx.AttachAsModified<DocumentDate>(documentDate);
                    }

                    if (dad)
                    {
                        SetData(documentStringAd);
                        documentStringAd.LastChanged = m_lastChangedStringAD;
                        ctx.AttachAsModified<DocumentStringAD>(documentStringAd);
                    }

                    if (dep)
                    {
                        SetData(documentStringEp);
                        documentStringEp.LastChanged = m_lastChangedStringEP;
                        ctx.AttachAsModified<DocumentStringEP>(documentStringEp);
                    }

                    if (drz)
                    {
                        SetData(documentStringRz);
                        documentStringRz.LastChanged = m_lastChangedStringRZ;
                        ctx.AttachAsModified<DocumentStringRZ>(documentStringRz);
                    }

                    // Only the attached rows are written. If IsSelfDirty is true while all seven
                    // flags are false, nothing is written for this object.
                    ctx.SaveChanges();

                    // The snapshot is retaken after a successful save, so the saved values become
                    // the new baseline.
                    SnapshotMembers();

                    // Only the rows that were saved get new LastChanged values. In the example
                    // above, only m_lastChangedNumeric changes, and the other six keep their
                    // earlier values.
                    if (dd) m_lastChangedDocument = document.LastChanged;
                    if (dl) m_lastChangedOperator = documentOperator.LastChanged;
                    if (dn) m_lastChangedNumeric = documentNumeric.LastChanged;
                    if (dt) m_lastChangedDate = documentDate.LastChanged;
                    if (dad) m_lastChangedStringAD = documentStringAd.LastChanged;
                    if (dep) m_lastChangedStringEP = documentStringEp.LastChanged;
                    if (drz) m_lastChangedStringRZ = documentStringRz.LastChanged;
                }

                // Children are saved whether or not this object itself was dirty.
                UpdateChildren();
            }
        }

        /// <summary>
        /// Batch variant for saving many documents at once: dirty rows are only queued on the
        /// shared context's batch processor, not saved here, so the caller must run the batch and
        /// then refresh concurrency tokens through LoadLastChangedAndSnapshotMembers using the ids
        /// collected in documentIds.
        /// </summary>
        private void Child_Update(List<Guid> documentIds)
        {
            // Like DataPortal_Update, this trims strings and builds only the dirty rows, but
            // nothing is sent to the database inside this method.
            TrimAllStrings();

            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                if (IsSelfDirty)
                {
                    var ctx = manager.DbContext;

                    var document = new DalEf.Document();
                    var documentOperator = new DocumentOperator();
                    var documentNumeric = new DocumentNumeric();
                    var documentDate = new DocumentDate();
                    var documentStringAd = new DocumentStringAD();
                    var documentStringEp = new DocumentStringEP();
                    var documentStringRz = new DocumentStringRZ();

                    var dd = IsDirtyDocument;
                    var dl = IsDirtyOperator;
                    var dn = IsDirtyNumeric;
                    var dt = IsDirtyDate;
                    var dad = IsDirtyStringAD;
                    var dep = IsDirtyStringEP;
                    var drz = IsDirtyStringRZ;

                    // Each dirty row is built with its stored LastChanged value and passed to the
                    // context's BatchProcessor as an update command. Because no save runs here,
                    // the fields and the snapshot are left unchanged.
                    if (dd)
                    {
                        SetData(document);
                        document.LastChanged = m_lastChangedDocument;
                        ctx.BatchProcessor.AppendUpdateCommand(document);
                    }

                    if (dl)
                    {
                        SetData(documentOperator);
                        documentOperator.LastChanged = m_lastChangedOperator;
                        ctx.BatchProcessor.AppendUpdateCommand(documentOperator);
                    }

                    if (dn)
                    {
                        SetData(documentNumeric);
                        documentNumeric.LastChanged = m_lastChangedNumeric;
                        ctx.BatchProcessor.AppendUpdateCommand(documentNumeric);
                    }

                    if (dt)
                    {
                        SetData(documentDate);
                        documentDate.LastChanged = m_lastChangedDate;
                        ctx.BatchProcessor.AppendUpdateCommand(documentDate);
                    }

                    if (dad)
                    {
                        SetData(documentStringAd);
                        documentStringAd.LastChanged = m_lastChangedStringAD;
                        ctx.BatchProcessor.AppendUpdateCommand(documentStringAd);
                    }

                    if (dep)
                    {
                        SetData(documentStringEp);
                        documentStringEp.LastChanged = m_lastChangedStringEP;
                        ctx.BatchProcessor.AppendUpdateCommand(documentStringEp);
                    }

                    if (drz)
                    {
                        SetData(documentStringRz);
                        documentStringRz.LastChanged = m_lastChangedStringRZ;
                        ctx.BatchProcessor.AppendUpdateCommand(documentStringRz);
                    }

                    // The id is recorded once per self-dirty document, even when none of the seven
                    // flags is set, so the caller can reload that document's values after the
                    // batch has run.
                    documentIds.Add(m_id);
                }

                // Children are processed on the same shared context, whether or not this object
                // itself was dirty.
                UpdateChildren();
            }
        }

        #endregion

        /// <summary>
        /// Sets all seven LastChanged values unconditionally and then retakes the snapshot. The
        /// data passed in must therefore hold current values for every row of the document,
        /// including rows that were not changed.
        /// </summary>
        internal void LoadLastChangedAndSnapshotMembers(DocumentLastChangedData data)
        {
			m_lastChangedDocument = data.LastChangedDocument;
			m_lastChangedOperator = data.LastChangedOperator;
			m_lastChangedNumeric = data.LastChangedNumeric;
			m_lastChangedDate = data.LastChangedDate;
			m_lastChangedStringAD = data.LastChangedStringAD;
			m_lastChangedStringEP = data.LastChangedStringEP;
			m_lastChangedStringRZ = data.LastChangedStringRZ;

            SnapshotMembers();
        }
    }
}
