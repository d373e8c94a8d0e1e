/*
 * Copies a Document's private fields into several separate data entities and tells which of those
 * field groups have changed since a snapshot. One SetData overload fills each entity: the main
 * Document row, operators, numerics, dates, and three string groups split by the first letter of
 * the field name. Every overload writes the same m_id, so the rows share one key. SnapshotMembers
 * stores a DocumentMembers built from this object, and each IsDirty property compares one group's
 * fields against it, so a field added to a group must appear in that group's SetData, its IsDirty
 * property and the snapshot type. Deletion, child updates, static lookups that call command
 * objects, and the display names finish the class.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// Business object for a FolderItem that represents the Entity class.
    /// A Document is both an item within a folder hierarchy as well as 
    /// containing it's own folder and document content.
    /// </summary>
    public partial class Document : CtCategoryOwnedFolderItemBase<Document>, IHasFileExtension, ITagsNotes, IHasDocumentRevisionCodeScheme
    {
        #region Methods

        /// <summary>
        /// Ensures that the data object matches the current
        /// field values.
        /// </summary>
        void SetData(DalEf.Document data)
        {
            // SanitiseTitles runs first and overwrites the four title fields themselves, so both
            // the row and this object keep the cleaned text. If it ran after the title assignments
            // below, the row would get the unsanitised titles.
            SanitiseTitles();

            // Every SetData overload writes this same m_id, which ties the main row and each
            // companion row (operator, numeric, date and the three string groups) to one key.
            data.Id = m_id;

            // The collection and class ids are written as they are, with no conversion.
            // GetLastStringValue filters on these same two ids.
            data.DocumentCollectionId = m_documentCollectionId;
            data.DocumentClassId = m_documentClassId;

            data.ApplicationType = m_applicationType;

            data.Category = m_category;
            data.Number = m_number;
            // Optional text such as the alternative number goes through ToNullable, while
            // Category, Number, Type and Title1 are assigned directly. This is where the split
            // between required and optional columns is made for this row.
            data.AlternativeNumber = m_alternativeNumber.ToNullable();
            data.Type = m_type;

            // Titles were sanitised at the start of this method. Title1 is assigned directly and
            // titles 2 to 4 go through ToNullable, like the other optional fields.
            data.Title1 = m_title1;
            data.Title2 = m_title2.ToNullable();
            data.Title3 = m_title3.ToNullable();
            data.Title4 = m_title4.ToNullable();

            data.Tags = m_tags.ToNullable();
            data.Notes = m_notes.ToNullable();

            // m_isArchived is passed in with m_dateArchived, so the stored archive date depends on
            // both values. For the same reason, IsDirtyDocument compares the flag and the date
            // separately.
            data.DateArchived = m_dateArchived.ToNullableDateTime(m_isArchived);

            // FieldManager.FieldExists tells whether the RevisionCodeScheme field has been set up
            // in the field manager. The scheme's values are read only in that case; otherwise the
            // else branch writes fixed values.
            if (FieldManager.FieldExists(RevisionCodeSchemeProperty))
            {
                DocumentRevisionCodeScheme value = RevisionCodeScheme;

                // The chained assignment trims the format, stores the trimmed text back on the
                // scheme object and writes it to the row, so both hold the same value. For
                // example, "  {0}-{1} " becomes "{0}-{1}" in both places. Trim is called directly,
                // so FileNameFormat and PdfNameFormat must be non-null when this runs.
                data.FileNameFormat = value.FileNameFormat = value.FileNameFormat.Trim();
                data.PdfNameFormat = value.PdfNameFormat = value.PdfNameFormat.Trim();

                // The prefix and suffix are copied without trimming, unlike the two name formats
                // above.
                data.RevisionCodePrefix = value.RevisionCodePrefix;
                data.RevisionCodeSuffix = value.RevisionCodeSuffix;
                // The flags are cast to long to match the row's column type.
                data.RevisionCodeFlags = (long)value.RevisionCodeFlags;
            }
            else
            {
                // When the scheme field is absent, the row gets empty formats, empty prefix and
                // suffix, and zero flags. Any values stored earlier in these columns are
                // overwritten, not kept.
                data.FileNameFormat = string.Empty;
                data.PdfNameFormat = string.Empty;

                data.RevisionCodePrefix = string.Empty;
                data.RevisionCodeSuffix = string.Empty;
                data.RevisionCodeFlags = 0;
            }
        }

        /// <summary>
        /// Ensures that the data object matches the current
        /// field values.
        /// </summary>
        void SetData(DalEf.DocumentOperator data)
        {
            // The operator row uses the document's id as its key, the same as every other SetData
            // overload.
            data.Id = m_id;

            #region Operators

            // Each of the eight roles (created, drawn, checked, approved, designed, verified,
            // directed, authorised) writes four columns: who, certification, signature, and a
            // date. Each date is paired with that role's own m_has flag.
            data.CreatedBy = m_createdBy.ToNullable();

            data.CreatedCertification = m_createdCertification.ToNullable();
            data.CreatedSignature = m_createdSignature.ToNullable();
            // m_hasCreatedDate goes with m_createdDate, so whether the date is set is controlled
            // per role, independent of the other seven roles.
            data.CreatedDate = m_createdDate.ToNullableDateTime(m_hasCreatedDate);

            data.DrawnBy = m_drawnBy.ToNullable();

            data.DrawnCertification = m_drawnCertification.ToNullable();
            data.DrawnSignature = m_drawnSignature.ToNullable();
            data.DrawnDate = m_drawnDate.ToNullableDateTime(m_hasDrawnDate);

            data.CheckedBy = m_checkedBy.ToNullable();

            data.CheckedCertification = m_checkedCertification.ToNullable();
            data.CheckedSignature = m_checkedSignature.ToNullable();
            data.CheckedDate = m_checkedDate.ToNullableDateTime(m_hasCheckedDate);

            data.ApprovedBy = m_approvedBy.ToNullable();

            data.ApprovedCertification = m_approvedCertification.ToNullable();
            data.ApprovedSignature = m_approvedSignature.ToNullable();
            data.ApprovedDate = m_approvedDate.ToNullableDateTime(m_hasApprovedDate);

            data.DesignedBy = m_designedBy.ToNullable();

            data.DesignedCertification = m_designedCertification.ToNullable();
            data.DesignedSignature = m_designedSignature.ToNullable();
            data.DesignedDate = m_designedDate.ToNullableDateTime(m_hasDesignedDate);

            data.VerifiedBy = m_verifiedBy.ToNullable();

            data.VerifiedCertification = m_verifiedCertification.ToNullable();
            data.VerifiedSignature = m_verifiedSignature.ToNullable();
            data.VerifiedDate = m_verifiedDate.ToNullableDateTime(m_hasVerifiedDate);

            data.DirectedBy = m_directedBy.ToNullable();

            data.DirectedCertification = m_directedCertification.ToNullable();
            data.DirectedSignature = m_directedSignature.ToNullable();
            data.DirectedDate = m_directedDate.ToNullableDateTime(m_hasDirectedDate);

            data.AuthorisedBy = m_authorisedBy.ToNullable();

            data.AuthorisedCertification = m_authorisedCertification.ToNullable();
            data.AuthorisedSignature = m_authorisedSignature.ToNullable();
            data.AuthorisedDate = m_authorisedDate.ToNullableDateTime(m_hasAuthorisedDate);

            #endregion
        }

        /// <summary>
        /// Ensures that the data object matches the current
        /// field values.
        /// </summary>
        void SetData(DalEf.DocumentNumeric data)
        {
            // The numeric row shares the document id as its key.
            data.Id = m_id;

            #region Numeric

            // Sheet number and total, quantity, the free integer and decimal, and the money fields
            // all go through ToNullable, one column each.
            data.SheetNumber = m_sheetNumber.ToNullable();
            data.SheetTotal = m_sheetTotal.ToNullable();

            data.Quantity = m_quantity.ToNullable();

            data.IntegerNumber = m_integerNumber.ToNullable();
            data.DecimalNumber = m_decimalNumber.ToNullable();

            data.Cost = m_cost.ToNullable();
            data.Price = m_price.ToNullable();

            data.Amount = m_amount.ToNullable();
            data.AmountPaid = m_amountPaid.ToNullable();

            data.Subtotal = m_subtotal.ToNullable();
            data.Tax = m_tax.ToNullable();
            data.Total = m_total.ToNullable();


            // The three boolean flags are assigned directly, with no conversion, and live in the
            // numeric row. IsDirtyNumeric therefore checks them as part of this group.
            data.IsAssigned = m_isAssigned;
            data.IsFlagged = m_isFlagged;
            data.IsReleased = m_isReleased;

            #endregion
        }

        /// <summary>
        /// Ensures that the data object matches the current
        /// field values.
        /// </summary>
        void SetData(DalEf.DocumentDate data)
        {
            // The date row shares the document id as its key.
            data.Id = m_id;

            #region Date

            // Each of the five dates is passed with its own m_has flag, matching the
            // flag-plus-date pairs compared in IsDirtyDate.
            data.DateAccepted = m_dateAccepted.ToNullableDateTime(m_hasDateAccepted);
            data.DateCopyrighted = m_dateCopyrighted.ToNullableDateTime(m_hasDateCopyrighted);
            data.DateReleased = m_dateReleased.ToNullableDateTime(m_hasDateReleased);
            data.DateSubmitted = m_dateSubmitted.ToNullableDateTime(m_hasDateSubmitted);
            data.DateTaken = m_dateTaken.ToNullableDateTime(m_hasDateTaken);

            #endregion
        }

        /// <summary>
        /// Ensures that the data object matches the current
        /// field values.
        /// </summary>
        void SetData(DalEf.DocumentStringAD data)
        {
            // The row for string fields whose names run from A to D shares the document id.
            data.Id = m_id;

            #region StringAD

            // Every field in this group goes through ToNullable. Which string entity a field
            // belongs to is decided by which SetData overload and IsDirty property list it.
            data.Abstract = m_abstract.ToNullable();

            data.Account = m_account.ToNullable();
            data.Album = m_album.ToNullable();
            data.Alternative = m_alternative.ToNullable();
            data.Artist = m_artist.ToNullable();
            data.Author = m_author.ToNullable();

            data.Available = m_available.ToNullable();

            data.Cast = m_cast.ToNullable();
            data.Classification = m_classification.ToNullable();
            data.Client = m_client.ToNullable();
            data.Comment = m_comment.ToNullable();
            data.Compilation = m_compilation.ToNullable();
            data.Composer = m_composer.ToNullable();
            data.Contact = m_contact.ToNullable();
            data.Contributor = m_contributor.ToNullable();
            data.Copyright = m_copyright.ToNullable();
            data.Coverage = m_coverage.ToNullable();

            data.Department = m_department.ToNullable();
            data.Description = m_description.ToNullable();
            data.Discipline = m_discipline.ToNullable();
            data.DiscNumber = m_discNumber.ToNullable();
            data.Division = m_division.ToNullable();


            #endregion
        }

        /// <summary>
        /// Ensures that the data object matches the current
        /// field values.
        /// </summary>
        void SetData(DalEf.DocumentStringEP data)
        {
            // The row for string fields whose names run from E to P shares the document id.
            data.Id = m_id;

            #region StringEP

            // The episode id and number are stored as separate columns in this group.
            data.EpisodeId = m_episodeId.ToNullable();
            data.EpisodeNumber = m_episodeNumber.ToNullable();

            data.Event = m_event.ToNullable();
            data.Extent = m_extent.ToNullable();

            data.Format = m_format.ToNullable();

            data.Genre = m_genre.ToNullable();

            data.Grouping = m_grouping.ToNullable();

            data.Identifier = m_identifier.ToNullable();

            data.Importance = m_importance.ToNullable();
            data.Issued = m_issued.ToNullable();

            data.Label = m_label.ToNullable();
            data.Language = m_language.ToNullable();
            data.License = m_license.ToNullable();
            data.Location = m_location.ToNullable();

            data.Mediator = m_mediator.ToNullable();
            data.Medium = m_medium.ToNullable();
            data.Modified = m_modified.ToNullable();
            data.Month = m_month.ToNullable();
            data.MultilineText = m_multilineText.ToNullable();

            data.Network = m_network.ToNullable();

            data.Orientation = m_orientation.ToNullable();

            data.Priority = m_priority.ToNullable();
            data.Producer = m_producer.ToNullable();
            data.Provenance = m_provenance.ToNullable();
            data.Publisher = m_publisher.ToNullable();


            #endregion
        }

        /// <summary>
        /// Ensures that the data object matches the current
        /// field values.
        /// </summary>
        void SetData(DalEf.DocumentStringRZ data)
        {
            // The row for string fields whose names run from R to Z shares the document id.
            data.Id = m_id;


            #region StringRZ

            // Every field in this group goes through ToNullable. URL, Year, YearMonth and
            // YearReleased are stored here as strings.
            data.References = m_references.ToNullable();

            data.Relation = m_relation.ToNullable();
            data.Remark = m_remark.ToNullable();
            data.Replaces = m_replaces.ToNullable();
            data.Rights = m_rights.ToNullable();
            data.RightsHolder = m_rightsHolder.ToNullable();

            data.Scale = m_scale.ToNullable();
            data.Screenwriter = m_screenwriter.ToNullable();
            data.Season = m_season.ToNullable();
            data.Sensitivity = m_sensitivity.ToNullable();
            data.Show = m_show.ToNullable();

            data.Subject = m_subject.ToNullable();

            data.Source = m_source.ToNullable();
            data.Spatial = m_spatial.ToNullable();
            data.Summary = m_summary.ToNullable();

            data.Temporal = m_temporal.ToNullable();
            data.Time = m_time.ToNullable();
            data.TrackNumber = m_trackNumber.ToNullable();

            data.URL = m_url.ToNullable();

            data.Valid = m_valid.ToNullable();

            data.WorkflowStatus = m_workflowStatus.ToNullable();

            data.Year = m_year.ToNullable();
            data.YearMonth = m_yearMonth.ToNullable();
            data.YearReleased = m_yearReleased.ToNullable();

            #endregion
        }

        /// <summary>
        /// Update any child field managed objects.
        /// </summary>
        protected void UpdateChildren()
        {
            // In CSLA, DataPortal.UpdateChild calls the child's insert, update or delete method
            // according to its state. Guarding with FieldExists means only children present in the
            // field manager are saved. The revisions list gets this document as the parent
            // argument.
            if (FieldManager.FieldExists(RevisionsProperty))
                DataPortal.UpdateChild(ReadProperty(RevisionsProperty), this);

            // Related files are saved the same way as revisions, with this document passed as the
            // parent.
            if (FieldManager.FieldExists(RelatedFilesProperty))
                DataPortal.UpdateChild(ReadProperty(RelatedFilesProperty), this);

            // The revision code scheme is saved without a parent argument, unlike the two lists
            // above.
            if (FieldManager.FieldExists(RevisionCodeSchemeProperty))
                DataPortal.UpdateChild(ReadProperty(RevisionCodeSchemeProperty));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// In CSLA, this attribute runs the method inside a System.Transactions TransactionScope.
        /// The delete then commits or rolls back together with other work enlisted in the same
        /// scope.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // CSLA calls this when saving a root object marked for deletion. It reuses the
            // id-based delete with this object's own m_id.
            DataPortal_Delete(m_id);
        }

        /// <summary>
        /// This id-based delete is also the target of DataPortal_DeleteSelf, so both delete paths
        /// run the same code.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        void DataPortal_Delete(Guid id)
        {
            // DbContextManager.GetManager hands back a shared manager for this connection string
            // within the current call. Disposing it at the end of the using block releases this
            // method's hold on the context.
            using (DbContextManager<DalEf.EfDbContext> dbContextManager = DbContextManager<DalEf.EfDbContext>.GetManager(
                ConnectionStringHelper.ConnectionString))
            {
                // DeleteByPK is given only the DalEf.Document type and the id. This method names
                // none of the operator, numeric, date or string entities.
                dbContextManager.DbContext.DeleteByPK<DalEf.Document>(id);
            }
        }

        /// <summary>
        /// When the document is deleted as a child object, the data portal calls this method, and
        /// it does no database work here.
        /// </summary>
        void Child_DeleteSelf()
        {
        }


        /// <summary>
        /// Ensures that the document titles are free of
        /// control characters &lt;0x00 .. 0x1F&gt;.
        /// </summary>
        void SanitiseTitles()
        {
            // Each title is replaced with its sanitised copy. SetData calls this before writing
            // the titles to the row.
            m_title1 = SanitiseString(m_title1);
            m_title2 = SanitiseString(m_title2);
            m_title3 = SanitiseString(m_title3);
            m_title4 = SanitiseString(m_title4);
        }
        /// <summary>
        /// Returns a copy of the input with every character from U+0000 to U+001F removed.
        /// </summary>
        static string SanitiseString(string value)
        {
            // The character class covers the C0 control range, including tab, line feed and
            // carriage return, while U+007F and everything above is kept. For example,
            // "Site\tPlan\r\n" becomes "SitePlan". Regex.Replace throws ArgumentNullException on
            // null input, so every title must be non-null before SetData runs.
            return Regex.Replace(value, "[\\u0000-\\u001F]", string.Empty);
        }



        /// <summary>
        /// Snapshots the current member values.
        /// </summary>
        void SnapshotMembers()
        {
            // Any earlier snapshot is replaced. Until this is first called, m_documentMembers is
            // null and every IsDirty property returns true, so every group counts as changed.
            m_documentMembers = new DocumentMembers(this);
        }



        /// <summary>
        /// Gets if the document fields differ from the snapshot.
        /// </summary>
        bool IsDirtyDocument
        {
            get
            {
                // With no snapshot, the result is true. Otherwise each field is compared in turn,
                // and the first difference returns true without checking the rest. The last check
                // uses RevisionCodeScheme.IsDirty, so an edited scheme marks this group changed
                // even when every field matches the snapshot.
                if (m_documentMembers == null)
                    return true;
                else if (m_id != m_documentMembers.m_id)
                    return true;
                else if (m_documentCollectionId != m_documentMembers.m_documentCollectionId)
                    return true;
                else if (m_documentClassId != m_documentMembers.m_documentClassId)
                    return true;
                else if (m_applicationType != m_documentMembers.m_applicationType)
                    return true;
                else if (m_category != m_documentMembers.m_category)
                    return true;
                else if (m_type != m_documentMembers.m_type)
                    return true;
                else if (m_number != m_documentMembers.m_number)
                    return true;
                else if (m_alternativeNumber != m_documentMembers.m_alternativeNumber)
                    return true;
                else if (m_title1 != m_documentMembers.m_title1)
                    return true;
                else if (m_title2 != m_documentMembers.m_title2)
                    return true;
                else if (m_title3 != m_documentMembers.m_title3)
                    return true;
                else if (m_title4 != m_documentMembers.m_title4)
                    return true;
                else if (m_tags != m_documentMembers.m_tags)
                    return true;
                else if (m_notes != m_documentMembers.m_notes)
                    return true;
                else if (m_isArchived != m_documentMembers.m_isArchived)
                    return true;
                else if (m_dateArchived != m_documentMembers.m_dateArchived)
                    return true;
                else if (RevisionCodeScheme.IsDirty)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets if the operator fields differ from the snapshot.
        /// </summary>
        bool IsDirtyOperator
        {
            get
            {
                // Each role's flag and date are compared separately. For example, clearing
                // m_hasDrawnDate while m_drawnDate keeps the same value still returns true,
                // because SetData passes that flag with the date.
                if (m_documentMembers == null)
                    return true;
                #region Operators

                else if (m_createdBy != m_documentMembers.m_createdBy)
                    return true;
                else if (m_hasCreatedDate != m_documentMembers.m_hasCreatedDate)
                    return true;
                else if (m_createdDate != m_documentMembers.m_createdDate)
                    return true;
                else if (m_createdCertification != m_documentMembers.m_createdCertification)
                    return true;
                else if (m_createdSignature != m_documentMembers.m_createdSignature)
                    return true;

                else if (m_drawnBy != m_documentMembers.m_drawnBy)
                    return true;
                else if (m_hasDrawnDate != m_documentMembers.m_hasDrawnDate)
                    return true;
                else if (m_drawnDate != m_documentMembers.m_drawnDate)
                    return true;
                else if (m_drawnCertification != m_documentMembers.m_drawnCertification)
                    return true;
                else if (m_drawnSignature != m_documentMembers.m_drawnSignature)
                    return true;

                else if (m_checkedBy != m_documentMembers.m_checkedBy)
                    return true;
                else if (m_hasCheckedDate != m_documentMembers.m_hasCheckedDate)
                    return true;
                else if (m_checkedDate != m_documentMembers.m_checkedDate)
                    return true;
                else if (m_checkedCertification != m_documentMembers.m_checkedCertification)
                    return true;
                else if (m_checkedSignature != m_documentMembers.m_checkedSignature)
                    return true;

                else if (m_approvedBy != m_documentMembers.m_approvedBy)
                    return true;
                else if (m_hasApprovedDate != m_documentMembers.m_hasApprovedDate)
                    return true;
                else if (m_approvedDate != m_documentMembers.m_approvedDate)
                    return true;
                else if (m_approvedCertification != m_documentMembers.m_approvedCertification)
                    return true;
                else if (m_approvedSignature != m_documentMembers.m_approvedSignature)
                    return true;

                else if (m_designedBy != m_documentMembers.m_designedBy)
                    return true;
                else if (m_hasDesignedDate != m_documentMembers.m_hasDesignedDate)
                    return true;
                else if (m_designedDate != m_documentMembers.m_designedDate)
                    return true;
                else if (m_designedCertification != m_documentMembers.m_designedCertification)
                    return true;
                else if (m_designedSignature != m_documentMembers.m_designedSignature)
                    return true;

                else if (m_verifiedBy != m_documentMembers.m_verifiedBy)
                    return true;
                else if (m_hasVerifiedDate != m_documentMembers.m_hasVerifiedDate)
                    return true;
                else if (m_verifiedDate != m_documentMembers.m_verifiedDate)
                    return true;
                else if (m_verifiedCertification != m_documentMembers.m_verifiedCertification)
                    return true;
                else if (m_verifiedSignature != m_documentMembers.m_verifiedSignature)
                    return true;

                else if (m_directedBy != m_documentMembers.m_directedBy)
                    return true;
                else if (m_hasDirectedDate != m_documentMembers.m_hasDirectedDate)
                    return true;
                else if (m_directedDate != m_documentMembers.m_directedDate)
                    return true;
                else if (m_directedCertification != m_documentMembers.m_directedCertification)
                    return true;
                else if (m_directedSignature != m_documentMembers.m_directedSignature)
                    return true;

                else if (m_authorisedBy != m_documentMembers.m_authorisedBy)
                    return true;
                else if (m_hasAuthorisedDate != m_documentMembers.m_hasAuthorisedDate)
                    return true;
                else if (m_authorisedDate != m_documentMembers.m_authorisedDate)
                    return true;
                else if (m_authorisedCertification != m_documentMembers.m_authorisedCertification)
                    return true;
                else if (m_authorisedSignature != m_documentMembers.m_authorisedSignature)
                    return true;
                #endregion

                else
                    return false;
            }
        }

        /// <summary>
        /// Gets if the numeric fields differ from the snapshot.
        /// </summary>
        bool IsDirtyNumeric
        {
            get
            {
                // The fields compared here are the ones SetData writes to the numeric row,
                // including the three boolean flags.
                if (m_documentMembers == null)
                    return true;
                #region Numeric

                else if (m_sheetNumber != m_documentMembers.m_sheetNumber)
                    return true;
                else if (m_sheetTotal != m_documentMembers.m_sheetTotal)
                    return true;

                else if (m_quantity != m_documentMembers.m_quantity)
                    return true;

                else if (m_integerNumber != m_documentMembers.m_integerNumber)
                    return true;
                else if (m_decimalNumber != m_documentMembers.m_decimalNumber)
                    return true;

                else if (m_cost != m_documentMembers.m_cost)
                    return true;
                else if (m_price != m_documentMembers.m_price)
                    return true;

                else if (m_amount != m_documentMembers.m_amount)
                    return true;
                else if (m_amountPaid != m_documentMembers.m_amountPaid)
                    return true;

                else if (m_subtotal != m_documentMembers.m_subtotal)
                    return true;
                else if (m_tax != m_documentMembers.m_tax)
                    return true;
                else if (m_total != m_documentMembers.m_total)
                    return true;

                else if (m_isAssigned != m_documentMembers.m_isAssigned)
                    return true;
                else if (m_isFlagged != m_documentMembers.m_isFlagged)
                    return true;
                else if (m_isReleased != m_documentMembers.m_isReleased)
                    return true;

                #endregion

                else
                    return false;
            }
        }

        /// <summary>
        /// Gets if the date fields differ from the snapshot.
        /// </summary>
        bool IsDirtyDate
        {
            get
            {
                // Each has-flag is checked before its date, but either difference alone returns
                // true. Toggling only m_hasDateTaken marks the group changed.
                if (m_documentMembers == null)
                    return true;
                #region Date

                else if (m_hasDateAccepted != m_documentMembers.m_hasDateAccepted)
                    return true;
                else if (m_dateAccepted != m_documentMembers.m_dateAccepted)
                    return true;
                else if (m_hasDateCopyrighted != m_documentMembers.m_hasDateCopyrighted)
                    return true;
                else if (m_dateCopyrighted != m_documentMembers.m_dateCopyrighted)
                    return true;
                else if (m_hasDateReleased != m_documentMembers.m_hasDateReleased)
                    return true;
                else if (m_dateReleased != m_documentMembers.m_dateReleased)
                    return true;
                else if (m_hasDateSubmitted != m_documentMembers.m_hasDateSubmitted)
                    return true;
                else if (m_dateSubmitted != m_documentMembers.m_dateSubmitted)
                    return true;
                else if (m_hasDateTaken != m_documentMembers.m_hasDateTaken)
                    return true;
                else if (m_dateTaken != m_documentMembers.m_dateTaken)
                    return true;

                #endregion

                else
                    return false;
            }
        }

        /// <summary>
        /// Gets if the string fields A to D differ from the snapshot.
        /// </summary>
        bool IsDirtyStringAD
        {
            get
            {
                // The fields compared here are the ones SetData writes to the A to D string row,
                // checked in order until one differs.
                if (m_documentMembers == null)
                    return true;
                #region StringAD

                else if (m_abstract != m_documentMembers.m_abstract)
                    return true;

                else if (m_account != m_documentMembers.m_account)
                    return true;
                else if (m_album != m_documentMembers.m_album)
                    return true;
                else if (m_alternative != m_documentMembers.m_alternative)
                    return true;
                else if (m_artist != m_documentMembers.m_artist)
                    return true;
                else if (m_author != m_documentMembers.m_author)
                    return true;

                else if (m_available != m_documentMembers.m_available)
                    return true;

                else if (m_cast != m_documentMembers.m_cast)
                    return true;
                else if (m_classification != m_documentMembers.m_classification)
                    return true;
                else if (m_client != m_documentMembers.m_client)
                    return true;
                else if (m_comment != m_documentMembers.m_comment)
                    return true;
                else if (m_compilation != m_documentMembers.m_compilation)
                    return true;
                else if (m_composer != m_documentMembers.m_composer)
                    return true;
                else if (m_contact != m_documentMembers.m_contact)
                    return true;
                else if (m_contributor != m_documentMembers.m_contributor)
                    return true;
                else if (m_copyright != m_documentMembers.m_copyright)
                    return true;
                else if (m_coverage != m_documentMembers.m_coverage)
                    return true;

                else if (m_department != m_documentMembers.m_department)
                    return true;
                else if (m_description != m_documentMembers.m_description)
                    return true;
                else if (m_discipline != m_documentMembers.m_discipline)
                    return true;
                else if (m_discNumber != m_documentMembers.m_discNumber)
                    return true;
                else if (m_division != m_documentMembers.m_division)
                    return true;


                #endregion

                else
                    return false;
            }
        }

        /// <summary>
        /// Gets if the string fields E to P differ from the snapshot.
        /// </summary>
        bool IsDirtyStringEP
        {
            get
            {
                // Episode number is checked before episode id, the reverse of SetData. The order
                // does not change the result, because any single difference returns true.
                if (m_documentMembers == null)
                    return true;
                #region StringEP

                else if (m_episodeNumber != m_documentMembers.m_episodeNumber)
                    return true;
                else if (m_episodeId != m_documentMembers.m_episodeId)
                    return true;

                else if (m_event != m_documentMembers.m_event)
                    return true;
                else if (m_extent != m_documentMembers.m_extent)
                    return true;

                else if (m_format != m_documentMembers.m_format)
                    return true;

                else if (m_genre != m_documentMembers.m_genre)
                    return true;

                else if (m_grouping != m_documentMembers.m_grouping)
                    return true;

                else if (m_identifier != m_documentMembers.m_identifier)
                    return true;

                else if (m_importance != m_documentMembers.m_importance)
                    return true;
                else if (m_issued != m_documentMembers.m_issued)
                    return true;

                else if (m_label != m_documentMembers.m_label)
                    return true;
                else if (m_language != m_documentMembers.m_language)
                    return true;
                else if (m_license != m_documentMembers.m_license)
                    return true;
                else if (m_location != m_documentMembers.m_location)
                    return true;

                else if (m_mediator != m_documentMembers.m_mediator)
                    return true;
                else if (m_medium != m_documentMembers.m_medium)
                    return true;
                else if (m_modified != m_documentMembers.m_modified)
                    return true;
                else if (m_month != m_documentMembers.m_month)
                    return true;
                else if (m_multilineText != m_documentMembers.m_multilineText)
                    return true;

                else if (m_network != m_documentMembers.m_network)
                    return true;

                else if (m_orientation != m_documentMembers.m_orientation)
                    return true;

                else if (m_priority != m_documentMembers.m_priority)
                    return true;
                else if (m_producer != m_documentMembers.m_producer)
                    return true;
                else if (m_provenance != m_documentMembers.m_provenance)
                    return true;
                else if (m_publisher != m_documentMembers.m_publisher)
                    return true;

                #endregion

                else
                    return false;
            }
        }

        /// <summary>
        /// Gets if the string fields R to Z differ from the snapshot.
        /// </summary>
        bool IsDirtyStringRZ
        {
            get
            {
                // The fields compared here are the ones SetData writes to the R to Z string row,
                // so adding a field there means adding its comparison here.
                if (m_documentMembers == null)
                    return true;
                #region StringRZ

                else if (m_references != m_documentMembers.m_references)
                    return true;

                else if (m_relation != m_documentMembers.m_relation)
                    return true;
                else if (m_remark != m_documentMembers.m_remark)
                    return true;
                else if (m_replaces != m_documentMembers.m_replaces)
                    return true;
                else if (m_rights != m_documentMembers.m_rights)
                    return true;
                else if (m_rightsHolder != m_documentMembers.m_rightsHolder)
                    return true;

                else if (m_scale != m_documentMembers.m_scale)
                    return true;
                else if (m_screenwriter != m_documentMembers.m_screenwriter)
                    return true;
                else if (m_season != m_documentMembers.m_season)
                    return true;
                else if (m_sensitivity != m_documentMembers.m_sensitivity)
                    return true;
                else if (m_show != m_documentMembers.m_show)
                    return true;

                else if (m_subject != m_documentMembers.m_subject)
                    return true;

                else if (m_source != m_documentMembers.m_source)
                    return true;
                else if (m_spatial != m_documentMembers.m_spatial)
                    return true;
                else if (m_summary != m_documentMembers.m_summary)
                    return true;

                else if (m_temporal != m_documentMembers.m_temporal)
                    return true;
                else if (m_time != m_documentMembers.m_time)
                    return true;
                else if (m_trackNumber != m_documentMembers.m_trackNumber)
                    return true;

                else if (m_url != m_documentMembers.m_url)
                    return true;

                else if (m_valid != m_documentMembers.m_valid)
                    return true;

                else if (m_workflowStatus != m_documentMembers.m_workflowStatus)
                    return true;

                else if (m_year != m_documentMembers.m_year)
                    return true;
                else if (m_yearMonth != m_documentMembers.m_yearMonth)
                    return true;
                else if (m_yearReleased != m_documentMembers.m_yearReleased)
                    return true;


                #endregion

                else
                    return false;
            }
        }

        #endregion

        #region Common Methods

        /// <summary>
        /// Gets if a document exists.
        /// </summary>
        /// <param name="id">Id value of document to search for</param>
        public static bool Exists(Guid id)
        {
            // The check is handed to CommandExists, so no Document instance has to be fetched to
            // learn whether the id is present.
            return CommandExists.Execute(id);
        }

        /// <summary>
        /// Gets if a document exists.
        /// </summary>
        /// <param name="id">Id value of document to search for</param>
        public static async Task<bool> ExistsAsync(Guid id)
        {
            // The asynchronous form awaits the same command's ExecuteAsync with the same id.
            return await CommandExists.ExecuteAsync(id);
        }


        /// <summary>
        /// Gets if any document revision has been issued.
        /// </summary>
        public static bool HasAnyRevisionBeenIssued(Guid id)
        {
            // The answer comes from CommandHasAnyRevisionBeenIssued for the given document id,
            // without loading the document or its revisions list.
            return CommandHasAnyRevisionBeenIssued.Execute(id);
        }

        /// <summary>
        /// Gets if any document revision has been issued.
        /// </summary>
        public static async Task<bool> HasAnyRevisionBeenIssuedAsync(Guid id)
        {
            // The asynchronous form awaits the same command with the same id.
            return await CommandHasAnyRevisionBeenIssued.ExecuteAsync(id);
        }

        /// <summary>
        /// Gets if any document revision has been linked to in a transmittal.
        /// </summary>
        public static bool HasAnyRevisionBeenLinkedToInTransmittal(Guid id)
        {
            // The answer comes from CommandHasAnyRevisionBeenLinkedToInTransmittal for the given
            // document id.
            return CommandHasAnyRevisionBeenLinkedToInTransmittal.Execute(id);
        }

        /// <summary>
        /// Gets if any document revision has been linked to in a transmittal.
        /// </summary>
        public static async Task<bool> HasAnyRevisionBeenLinkedToInTransmittalAsync(Guid id)
        {
            // The asynchronous form awaits the same command with the same id.
            return await CommandHasAnyRevisionBeenLinkedToInTransmittal.ExecuteAsync(id);
        }

        #region Document Number Helper Methods

        /// <summary>
        /// Gets the previous document string value of the 
        /// specified property.
        /// </summary>
        public static DocumentIdStringValue GetLastStringValue(
            Guid documentCollectionId, Guid documentClassId, int applicationType, DocumentPropertyTypeEnum propertyType)
        {
            // The lookup is narrowed by collection, class, application type and property type
            // together, and the result comes back as a DocumentIdStringValue.
            return CommandGetLastStringValue.Execute(
                documentCollectionId, documentClassId,
                applicationType, propertyType);
        }

        /// <summary>
        /// Gets the previous document string value of the 
        /// specified property.
        /// </summary>
        public static async Task<DocumentIdStringValue> GetLastStringValueAsync(
            Guid documentCollectionId, Guid documentClassId, int applicationType, DocumentPropertyTypeEnum propertyType)
        {
            // The asynchronous form passes the same four arguments, in the same order, to
            // ExecuteAsync.
            return await CommandGetLastStringValue.ExecuteAsync(
                documentCollectionId, documentClassId,
                applicationType, propertyType);
        }

        /// <summary>
        /// Gets the string values from recent documents of
        /// the specified property.
        /// </summary>
        public static string[] GetStringValues(Guid documentCollectionId, DocumentPropertyTypeEnum propertyType)
        {
            // Unlike GetLastStringValue, this lookup is narrowed only by collection and property
            // type, and it returns an array of strings.
            return CommandGetStringValues.Execute(documentCollectionId, propertyType);
        }

        /// <summary>
        /// Gets the string values from recent documents of
        /// the specified property.
        /// </summary>
        public static async Task<string[]> GetStringValuesAsync(Guid documentCollectionId, DocumentPropertyTypeEnum propertyType)
        {
            // The asynchronous form awaits the same command with the same two arguments.
            return await CommandGetStringValues.ExecuteAsync(documentCollectionId, propertyType);
        }
        #endregion

        #endregion

        #region Title Helpers

        /// <summary>
        /// Gets the naming for this type in the singular.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            // The singular display name is read from the StringsBiz resource, not hard-coded here.
            get { return StringsBiz.Document; }
        }
        /// <summary>
        /// Gets the naming for this type in the plural.
        /// </summary>
        protected override string FriendlyNamePlural
        {
            // The plural display name comes from the same resource class as the singular one.
            get { return StringsBiz.Documents; }
        }
        #endregion
    }
}
