/*
 * Extends the partial Document business object with four string properties, a whitespace trim over
 * its text fields, and lookups that read a field's value by enum key. GetValue has three
 * overloads: one switches over DocumentPropertyTypeEnum to the document's own fields, one switches
 * over DocumentExtraPropertyType to owner, project and revision data, and one takes a
 * DocumentFieldType and forwards to one of the other two. GetStringValue and both GetAllValues
 * overloads are built on those lookups. GetAllValues collects the class's configured properties
 * plus every extra property type into one DocumentFieldTypeValueDictionary keyed by
 * DocumentFieldType.
 */
namespace RalnoVel.TelriRex.DocumentManagement
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using RalnoVel.TelriRex.Business;
    using Dravidor.Business;
    using DocumentRevision = RalnoVel.TelriRex.Business.DocumentRevision;
    using DocumentClassProperty = RalnoVel.TelriRex.Business.DocumentClassProperty;
    using Csla;
    using DalEf;

    /// <summary>
    /// Document (editable business object).
    /// </summary>
    public partial class Document : CtCategoryOwnedFolderItemBase<Document>, IHasFileExtension, ITagsNotes, IHasDocumentRevisionCodeScheme, IAuthorisationCanEdit
    {
        /// <summary>
        /// Gets or sets the Workflow Status.
        /// </summary>
        /// <value>The workflow status.</value>
        [StringLength(255)]
        public string WorkflowStatus
        {
            // The getter reads through CSLA's GetProperty with the registered
            // WorkflowStatusProperty rather than returning m_workflowStatus directly, so the
            // framework's read handling for that registered property applies.
            get { return GetProperty(WorkflowStatusProperty, m_workflowStatus); }
            // SetProperty takes the backing field by ref, so the framework can compare the new
            // value with the old, store it and raise change notification. The StringLength(255)
            // attribute above caps the value at 255 characters when data-annotation validation
            // runs.
            set { SetProperty(WorkflowStatusProperty, ref m_workflowStatus, value); }
        }

        /// <summary>
        /// Gets or sets the year.
        /// </summary>
        /// <value>The year.</value>
        [StringLength(255)]
        public string Year
        {
            // Follows the same CSLA GetProperty pattern as WorkflowStatus, backed by m_year.
            get { return GetProperty(YearProperty, m_year); }
            // The value is a string limited to 255 characters, not a number, so it is stored
            // exactly as entered. The trim below and GetStringValue both rely on it being a
            // string.
            set { SetProperty(YearProperty, ref m_year, value); }
        }

        /// <summary>
        /// Gets or sets the year and month.
        /// </summary>
        /// <value>The year and month.</value>
        [StringLength(255)]
        public string YearMonth
        {
            // Follows the same registered-property read pattern, backed by m_yearMonth.
            get { return GetProperty(YearMonthProperty, m_yearMonth); }
            // Goes through SetProperty like the other setters, so assignments are tracked by the
            // framework rather than written straight to the field.
            set { SetProperty(YearMonthProperty, ref m_yearMonth, value); }
        }

        /// <summary>
        /// Gets or sets the year released.
        /// </summary>
        /// <value>The year released.</value>
        [StringLength(255)]
        public string YearReleased
        {
            // Follows the same registered-property read pattern, backed by m_yearReleased.
            get { return GetProperty(YearReleasedProperty, m_yearReleased); }
            // Goes through SetProperty like the other setters; the 255-character StringLength
            // limit applies here too.
            set { SetProperty(YearReleasedProperty, ref m_yearReleased, value); }
        }

        /// <summary>
        /// Removes leading and trailing whitespace from the backing fields in place. For example, a
        /// number of "  A-101 " becomes "A-101". Because it writes the m_ fields directly rather
        /// than calling the property setters, SetProperty is never invoked, so no change
        /// notification or rule run comes from this step. Every field listed must already hold a
        /// non-null string, since Trim is called on each one without a check.
        /// </summary>
        private void TrimAllStrings()
        {
            // The first group covers the identity fields (number, alternative number, type, four
            // titles), tags and notes, followed by the By/Certification/Signature triples for each
            // sign-off role.
            m_number = m_number.Trim();
            m_alternativeNumber = m_alternativeNumber.Trim();
            m_type = m_type.Trim();
            m_title1 = m_title1.Trim();
            m_title2 = m_title2.Trim();
            m_title3 = m_title3.Trim();
            m_title4 = m_title4.Trim();
            m_tags = m_tags.Trim();
            m_notes = m_notes.Trim();
            m_createdBy = m_createdBy.Trim();
            m_createdCertification = m_createdCertification.Trim();
            m_createdSignature = m_createdSignature.Trim();
            m_drawnBy = m_drawnBy.Trim();
            m_drawnCertification = m_drawnCertification.Trim();
            m_drawnSignature = m_drawnSignature.Trim();
            m_checkedBy = m_checkedBy.Trim();
            m_checkedCertification = m_checkedCertification.Trim();
            m_checkedSignature = m_checkedSignature.Trim();
            m_approvedBy = m_approvedBy.Trim();
            m_approvedCertification = m_approvedCertification.Trim();
            m_approvedSignature = m_approvedSignature.Trim();
            m_designedBy = m_designedBy.Trim();
            m_designedCertification = m_designedCertification.Trim();
            m_designedSignature = m_designedSignature.Trim();
            m_verifiedBy = m_verifiedBy.Trim();
            m_verifiedCertification = m_verifiedCertification.Trim();
            m_verifiedSignature = m_verifiedSignature.Trim();
            m_directedBy = m_directedBy.Trim();
            m_directedCertification = m_directedCertification.Trim();
            m_directedSignature = m_directedSignature.Trim();
            m_authorisedBy = m_authorisedBy.Trim();
            m_authorisedCertification = m_authorisedCertification.Trim();
            m_authorisedSignature = m_authorisedSignature.Trim();

            // The second group covers the general descriptive metadata strings and ends with the
            // four properties declared in this file. Each string field that GetValue returns is
            // also trimmed here. The non-string-looking values that GetValue reads, such as flags,
            // dates, sheet numbers and amounts, are not touched.
            m_abstract = m_abstract.Trim();
            m_account = m_account.Trim();
            m_album = m_album.Trim();
            m_alternative = m_alternative.Trim();
            m_artist = m_artist.Trim();
            m_author = m_author.Trim();
            m_available = m_available.Trim();
            m_cast = m_cast.Trim();
            m_classification = m_classification.Trim();
            m_client = m_client.Trim();
            m_comment = m_comment.Trim();
            m_compilation = m_compilation.Trim();
            m_composer = m_composer.Trim();
            m_contact = m_contact.Trim();
            m_contributor = m_contributor.Trim();
            m_copyright = m_copyright.Trim();
            m_coverage = m_coverage.Trim();
            m_department = m_department.Trim();
            m_description = m_description.Trim();
            m_discipline = m_discipline.Trim();
            m_discNumber = m_discNumber.Trim();
            m_division = m_division.Trim();
            m_episodeNumber = m_episodeNumber.Trim();
            m_episodeId = m_episodeId.Trim();
            m_event = m_event.Trim();
            m_extent = m_extent.Trim();
            m_format = m_format.Trim();
            m_genre = m_genre.Trim();
            m_grouping = m_grouping.Trim();
            m_identifier = m_identifier.Trim();
            m_importance = m_importance.Trim();
            m_issued = m_issued.Trim();
            m_label = m_label.Trim();
            m_language = m_language.Trim();
            m_license = m_license.Trim();
            m_location = m_location.Trim();
            m_mediator = m_mediator.Trim();
            m_medium = m_medium.Trim();
            m_modified = m_modified.Trim();
            m_month = m_month.Trim();
            m_multilineText = m_multilineText.Trim();
            m_network = m_network.Trim();
            m_orientation = m_orientation.Trim();
            m_priority = m_priority.Trim();
            m_producer = m_producer.Trim();
            m_provenance = m_provenance.Trim();
            m_publisher = m_publisher.Trim();
            m_references = m_references.Trim();
            m_relation = m_relation.Trim();
            m_remark = m_remark.Trim();
            m_replaces = m_replaces.Trim();
            m_rights = m_rights.Trim();
            m_rightsHolder = m_rightsHolder.Trim();
            m_scale = m_scale.Trim();
            m_screenwriter = m_screenwriter.Trim();
            m_season = m_season.Trim();
            m_sensitivity = m_sensitivity.Trim();
            m_show = m_show.Trim();
            m_subject = m_subject.Trim();
            m_source = m_source.Trim();
            m_spatial = m_spatial.Trim();
            m_summary = m_summary.Trim();
            m_temporal = m_temporal.Trim();
            m_time = m_time.Trim();
            m_trackNumber = m_trackNumber.Trim();
            m_url = m_url.Trim();
            m_valid = m_valid.Trim();
            m_workflowStatus = m_workflowStatus.Trim();
            m_year = m_year.Trim();
            m_yearMonth = m_yearMonth.Trim();
            m_yearReleased = m_yearReleased.Trim();
        }

        /// <summary>
        /// Gets a named property value.
        /// </summary>
        /// <param name="propertyType">The property to use.</param>
        /// <returns>The property value.</returns>
        public object GetValue(DocumentPropertyTypeEnum propertyType)
        {
            // Each case returns the backing field itself, boxed as object, so callers must cast to
            // the right type. Most cases read m_ fields directly rather than the public
            // properties. The date cases instead return the *OrNull properties, so a date that is
            // not set comes back as null.
            switch (propertyType)
            {
                // m_category is returned here but is not trimmed by TrimAllStrings.
                case DocumentPropertyTypeEnum.Category: return m_category;
                case DocumentPropertyTypeEnum.Type: return m_type;
                case DocumentPropertyTypeEnum.Number: return m_number;
                case DocumentPropertyTypeEnum.AlternativeNumber: return m_alternativeNumber;
                case DocumentPropertyTypeEnum.Title1: return m_title1;
                case DocumentPropertyTypeEnum.Title2: return m_title2;
                case DocumentPropertyTypeEnum.Title3: return m_title3;
                case DocumentPropertyTypeEnum.Title4: return m_title4;
                case DocumentPropertyTypeEnum.CreatedBy: return m_createdBy;
                case DocumentPropertyTypeEnum.CreatedCertification: return m_createdCertification;
                case DocumentPropertyTypeEnum.CreatedSignature: return m_createdSignature;
                case DocumentPropertyTypeEnum.DrawnBy: return m_drawnBy;
                case DocumentPropertyTypeEnum.DrawnCertification: return m_drawnCertification;
                case DocumentPropertyTypeEnum.DrawnSignature: return m_drawnSignature;
                case DocumentPropertyTypeEnum.CheckedBy: return m_checkedBy;
                case DocumentPropertyTypeEnum.CheckedCertification: return m_checkedCertification;
                case DocumentPropertyTypeEnum.CheckedSignature: return m_checkedSignature;
                case DocumentPropertyTypeEnum.ApprovedBy: return m_approvedBy;
                case DocumentPropertyTypeEnum.ApprovedCertification: return m_approvedCertification;
                case DocumentPropertyTypeEnum.ApprovedSignature: return m_approvedSignature;
                case DocumentPropertyTypeEnum.DesignedBy: return m_designedBy;
                case DocumentPropertyTypeEnum.DesignedCertification: return m_designedCertification;
                case DocumentPropertyTypeEnum.DesignedSignature: return m_designedSignature;
                case DocumentPropertyTypeEnum.VerifiedBy: return m_verifiedBy;
                case DocumentPropertyTypeEnum.VerifiedCertification: return m_verifiedCertification;
                case DocumentPropertyTypeEnum.VerifiedSignature: return m_verifiedSignature;
                case DocumentPropertyTypeEnum.DirectedBy: return m_directedBy;
                case DocumentPropertyTypeEnum.DirectedCertification: return m_directedCertification;
                case DocumentPropertyTypeEnum.DirectedSignature: return m_directedSignature;
                case DocumentPropertyTypeEnum.AuthorisedBy: return m_authorisedBy;
                case DocumentPropertyTypeEnum.AuthorisedCertification: return m_authorisedCertification;
                case DocumentPropertyTypeEnum.AuthorisedSignature: return m_authorisedSignature;
                case DocumentPropertyTypeEnum.Abstract: return m_abstract;
                case DocumentPropertyTypeEnum.Account: return m_account;
                case DocumentPropertyTypeEnum.Album: return m_album;
                case DocumentPropertyTypeEnum.Alternative: return m_alternative;
                case DocumentPropertyTypeEnum.Artist: return m_artist;
                case DocumentPropertyTypeEnum.Author: return m_author;
                case DocumentPropertyTypeEnum.Available: return m_available;
                case DocumentPropertyTypeEnum.Cast: return m_cast;
                case DocumentPropertyTypeEnum.Classification: return m_classification;
                case DocumentPropertyTypeEnum.Client: return m_client;
                case DocumentPropertyTypeEnum.Comment: return m_comment;
                case DocumentPropertyTypeEnum.Compilation: return m_compilation;
                case DocumentPropertyTypeEnum.Composer: return m_composer;
                case DocumentPropertyTypeEnum.Contact: return m_contact;
                case DocumentPropertyTypeEnum.Contributor: return m_contributor;
                case DocumentPropertyTypeEnum.Copyright: return m_copyright;
                case DocumentPropertyTypeEnum.Coverage: return m_coverage;
                case DocumentPropertyTypeEnum.Department: return m_department;
                case DocumentPropertyTypeEnum.Description: return m_description;
                case DocumentPropertyTypeEnum.Discipline: return m_discipline;
                case DocumentPropertyTypeEnum.DiscNumber: return m_discNumber;
                case DocumentPropertyTypeEnum.Division: return m_division;
                case DocumentPropertyTypeEnum.EpisodeNumber: return m_episodeNumber;
                case DocumentPropertyTypeEnum.EpisodeId: return m_episodeId;
                case DocumentPropertyTypeEnum.Event: return m_event;
                case DocumentPropertyTypeEnum.Extent: return m_extent;
                case DocumentPropertyTypeEnum.Format: return m_format;
                case DocumentPropertyTypeEnum.Genre: return m_genre;
                case DocumentPropertyTypeEnum.Grouping: return m_grouping;
                case DocumentPropertyTypeEnum.Identifier: return m_identifier;
                case DocumentPropertyTypeEnum.Importance: return m_importance;
                case DocumentPropertyTypeEnum.Issued: return m_issued;
                case DocumentPropertyTypeEnum.Label: return m_label;
                case DocumentPropertyTypeEnum.Language: return m_language;
                case DocumentPropertyTypeEnum.License: return m_license;
                case DocumentPropertyTypeEnum.Location: return m_location;
                case DocumentPropertyTypeEnum.Mediator: return m_mediator;
                case DocumentPropertyTypeEnum.Medium: return m_medium;
                case DocumentPropertyTypeEnum.Modified: return m_modified;
                case DocumentPropertyTypeEnum.Month: return m_month;
                case DocumentPropertyTypeEnum.MultilineText: return m_multilineText;
                case DocumentPropertyTypeEnum.Network: return m_network;
                case DocumentPropertyTypeEnum.Orientation: return m_orientation;
                case DocumentPropertyTypeEnum.Priority: return m_priority;
                case DocumentPropertyTypeEnum.Producer: return m_producer;
                case DocumentPropertyTypeEnum.Provenance: return m_provenance;
                case DocumentPropertyTypeEnum.Publisher: return m_publisher;
                case DocumentPropertyTypeEnum.References: return m_references;
                case DocumentPropertyTypeEnum.Relation: return m_relation;
                case DocumentPropertyTypeEnum.Remark: return m_remark;
                case DocumentPropertyTypeEnum.Replaces: return m_replaces;
                case DocumentPropertyTypeEnum.Rights: return m_rights;
                case DocumentPropertyTypeEnum.RightsHolder: return m_rightsHolder;
                case DocumentPropertyTypeEnum.Scale: return m_scale;
                case DocumentPropertyTypeEnum.Screenwriter: return m_screenwriter;
                case DocumentPropertyTypeEnum.Season: return m_season;
                case DocumentPropertyTypeEnum.Sensitivity: return m_sensitivity;
                case DocumentPropertyTypeEnum.Show: return m_show;
                case DocumentPropertyTypeEnum.Subject: return m_subject;
                case DocumentPropertyTypeEnum.Source: return m_source;
                case DocumentPropertyTypeEnum.Spatial: return m_spatial;
                case DocumentPropertyTypeEnum.Summary: return m_summary;
                case DocumentPropertyTypeEnum.Temporal: return m_temporal;
                case DocumentPropertyTypeEnum.Time: return m_time;
                case DocumentPropertyTypeEnum.TrackNumber: return m_trackNumber;
                case DocumentPropertyTypeEnum.URL: return m_url;
                case DocumentPropertyTypeEnum.Valid: return m_valid;
                case DocumentPropertyTypeEnum.WorkflowStatus: return m_workflowStatus;
                case DocumentPropertyTypeEnum.Year: return m_year;
                case DocumentPropertyTypeEnum.YearMonth: return m_yearMonth;
                case DocumentPropertyTypeEnum.YearReleased: return m_yearReleased;
                // From here on the cases return flags, dates, sheet counts and numeric or money
                // amounts rather than free text, so their boxed values are not strings.
                // GetStringValue therefore yields null for them.
                case DocumentPropertyTypeEnum.IsAssigned: return m_isAssigned;
                case DocumentPropertyTypeEnum.IsFlagged: return m_isFlagged;
                case DocumentPropertyTypeEnum.IsReleased: return m_isReleased;
                // Dates go through the *OrNull accessors instead of raw fields, so an unset date
                // is returned as null instead of a placeholder value.
                case DocumentPropertyTypeEnum.CheckedDate: return CheckedDateOrNull;
                case DocumentPropertyTypeEnum.CreatedDate: return CreatedDateOrNull;
                case DocumentPropertyTypeEnum.DateArchived: return DateArchivedOrNull;
                case DocumentPropertyTypeEnum.DateAccepted: return DateAcceptedOrNull;
                case DocumentPropertyTypeEnum.DateCopyrighted: return DateCopyrightedOrNull;
                case DocumentPropertyTypeEnum.DateReleased: return DateReleasedOrNull;
                case DocumentPropertyTypeEnum.DateSubmitted: return DateSubmittedOrNull;
                case DocumentPropertyTypeEnum.DateTaken: return DateTakenOrNull;
                case DocumentPropertyTypeEnum.DrawnDate: return DrawnDateOrNull;
                case DocumentPropertyTypeEnum.ApprovedDate: return ApprovedDateOrNull;
                case DocumentPropertyTypeEnum.DesignedDate: return DesignedDateOrNull;
                case DocumentPropertyTypeEnum.VerifiedDate: return VerifiedDateOrNull;
                case DocumentPropertyTypeEnum.DirectedDate: return DirectedDateOrNull;
                case DocumentPropertyTypeEnum.AuthorisedDate: return AuthorisedDateOrNull;
                case DocumentPropertyTypeEnum.SheetNumber: return m_sheetNumber;
                case DocumentPropertyTypeEnum.SheetTotal: return m_sheetTotal;
                case DocumentPropertyTypeEnum.IntegerNumber: return m_integerNumber;
                case DocumentPropertyTypeEnum.DecimalNumber: return m_decimalNumber;
                case DocumentPropertyTypeEnum.Cost: return m_cost;
                case DocumentPropertyTypeEnum.Price: return m_price;
                case DocumentPropertyTypeEnum.Amount: return m_amount;
                case DocumentPropertyTypeEnum.AmountPaid: return m_amountPaid;
                case DocumentPropertyTypeEnum.Subtotal: return m_subtotal;
                case DocumentPropertyTypeEnum.Tax: return m_tax;
                case DocumentPropertyTypeEnum.Total: return m_total;
            }

            // Reached for any enum value without a case, so an unknown or unsupported property
            // type yields null rather than an exception. Callers cannot tell this apart from a
            // property whose value is null.
            return null;
        }

        /// <summary>
        /// Returns the looked-up value only when it is a string; in every other case it returns
        /// null, and it never converts a value to text. For example, Number gives its string, while
        /// a case that returns a boxed number or a date gives null, even when a value is set.
        /// </summary>
        public string GetStringValue(DocumentPropertyTypeEnum propertyType)
        {
            // Delegates to the DocumentPropertyTypeEnum overload, so a type with no case there
            // also ends in null here.
            var v = GetValue(propertyType);

            // The is-string test alone is false for null, so a null value falls through to the
            // final return either way.
            if (v != null)
                if (v is string)
                    return (string)v;

            return null;
        }

        /// <summary>
        /// Gets the value of a named system property of this document.
        /// </summary>
        /// <param name="propertyType">The system property type.</param>
        /// <param name="revision">The revision of the document, if the property is of a document revision property. If null, the latest revision is used.</param>
        /// <returns>The value of the property.</returns>
        public object GetValue(DocumentExtraPropertyType propertyType, DocumentRevision revision = null)
        {
            // When no revision is passed, the document's current Revision is used. The revision
            // cases in the second switch read members of this local, so it has to be set before
            // that switch runs.
            if (revision == null) revision = this.Revision;

            // The first switch runs before the value switch so that, for the owner and project
            // properties, TryLoadDocumentCollectionData is called before OwnerName or any Project*
            // property is read. Whatever it loads is then in place when the second switch returns
            // the value. Revision properties skip the load because they come from the revision
            // object instead.
            switch (propertyType)
            {
                case DocumentExtraPropertyType.OwnerName:
                case DocumentExtraPropertyType.ProjectNumber:
                case DocumentExtraPropertyType.ProjectAlternativeNumber:
                case DocumentExtraPropertyType.ProjectInternalName:
                case DocumentExtraPropertyType.ProjectClient:
                    TryLoadDocumentCollectionData();
                    break;
            }

            // Revision cases read from the chosen revision, not from the document, so passing an
            // older revision returns its code, date, file name, path, notes and status. Owner and
            // project cases ignore the revision argument.
            switch (propertyType)
            {
                case DocumentExtraPropertyType.OwnerName: return OwnerName;
                case DocumentExtraPropertyType.RevisionCode: return revision.Code;
                case DocumentExtraPropertyType.RevisionDate: return revision.Date;
                case DocumentExtraPropertyType.RevisionDescription: return revision.Description;
                case DocumentExtraPropertyType.RevisionFileName: return revision.FileName;
                case DocumentExtraPropertyType.RevisionFilePath: return revision.FilePath;
                case DocumentExtraPropertyType.RevisionNotes: return revision.Notes;
                case DocumentExtraPropertyType.RevisionStatus: return revision.Status;
                case DocumentExtraPropertyType.ProjectNumber: return ProjectNumber;
                case DocumentExtraPropertyType.ProjectAlternativeNumber: return ProjectAlternativeNumber;
                case DocumentExtraPropertyType.ProjectInternalName: return ProjectInternalName;
                case DocumentExtraPropertyType.ProjectClient: return ProjectClient;
            }

            // Any DocumentExtraPropertyType without a case here returns null, the same as a
            // property whose value is null.
            return null;
        }

        /// <summary>
        /// Gets the value of a named user file property.
        /// </summary>
        /// <param name="revision">The revision of the document, if the property is of a document revision property. If null, the latest revision is used.</param>
        /// <param name="fieldType">The document field type.</param>
        /// <returns>The value of the property.</returns>
        public object GetValue(DocumentFieldType fieldType, DocumentRevision revision = null)
        {
            // Dispatches on IsDocumentPropertyType. Document property types go to the enum
            // overload and drop the revision argument, since those values belong to the document
            // itself. All other types are treated as extra property types and keep the revision,
            // so revision-based lookups can target a specific revision.
            if (fieldType.IsDocumentPropertyType) return GetValue(fieldType.DocumentPropertyType); else return GetValue(fieldType.DocumentExtraPropertyType, revision);
        }

        /// <summary>
        /// Builds the full value set for the document's class. It first reads the property types
        /// configured for DocumentClassId, using the keys of the dictionary that GetPropertyTypes
        /// returns. It then adds every member of DocumentExtraPropertyType, whatever the class's
        /// configuration.
        /// </summary>
        public DocumentFieldTypeValueDictionary GetAllValues(DocumentRevision revision = null)
        {
            var d = DocumentClassProperty.GetPropertyTypes(DocumentClassId);
            // The configured keys are copied to an array and passed to the array overload. That
            // overload fills a new dictionary, which this method then extends and returns.
            var vals = GetAllValues(d.Keys.ToArray());

            // Enum.GetValues walks every declared member, so each extra property type gets an
            // entry. The five owner and project types each call TryLoadDocumentCollectionData
            // through GetValue, so that load can run up to five times in one call.
            foreach (DocumentExtraPropertyType pt in Enum.GetValues(typeof(DocumentExtraPropertyType)))
                vals[(DocumentFieldType)pt] = GetValue(pt, revision);

            // The result holds one entry per configured document property type plus one per extra
            // property type. Values may be null when a lookup has no case or the underlying value
            // is unset.
            return vals;
        }

        /// <summary>
        /// Returns one entry per distinct type in the array, each keyed by the type converted to
        /// DocumentFieldType and read through GetValue. An empty array gives an empty dictionary.
        /// </summary>
        public DocumentFieldTypeValueDictionary GetAllValues(DocumentPropertyTypeEnum[] types)
        {
            // A fresh dictionary is made on each call, so the caller owns it and may add to it.
            // The revision overload of GetAllValues does exactly that.
            var vals = new DocumentFieldTypeValueDictionary();

            // Entries are written through the indexer, so a type repeated in the array overwrites
            // its earlier entry with the same value rather than failing as a duplicate key.
            foreach (var pt in types)
                vals[(DocumentFieldType)pt] = GetValue(pt);

            // No revision is involved here, because only DocumentPropertyTypeEnum values are
            // looked up, and those come from the document's own fields.
            return vals;
        }
    }
}
