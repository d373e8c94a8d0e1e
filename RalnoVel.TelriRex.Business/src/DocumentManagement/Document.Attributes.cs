namespace RalnoVel.TelriRex.DocumentManagement
{
#if (!CSLA_NETCORE && !NETSTANDARD2_0)
    using System.ComponentModel;
#else
    using SerializableAttribute = System.ComponentModel.DataAnnotations.SchemaAdaptor.SerializableAttribute;
#endif

    using System;
    using System.ComponentModel.DataAnnotations;
    using Csla;
    using Csla.Data;
    using RalnoVel.TelriRex.Business.Properties;
    using Csla.Rules.CommonRules;
    using Csla.Security;
    using Dravidor.Business;
    using Dravidor.Business.Csla;
    using RalnoVel.TelriRex.Business;

    public partial class Document : CtCategoryOwnedFolderItemBase<Document>, IHasFileExtension, ITagsNotes, IHasDocumentRevisionCodeScheme, IAuthorisationCanEdit
    {
        #region Attributes

        #region BusinessRule


        #region HasOperatorsBrokenRule

        public bool HasOperatorsBrokenRule
        {
            get
            {
                if (IsValid)
                {
                    return false;
                }

                if (s_operatorProperties.Count == 0)
                {
                    s_operatorProperties.Add(CreatedByProperty.Name, null);
                    s_operatorProperties.Add(CreatedDateProperty.Name, null);
                    s_operatorProperties.Add(CreatedCertificationProperty.Name, null);
                    s_operatorProperties.Add(CreatedSignatureProperty.Name, null);

                    s_operatorProperties.Add(DrawnByProperty.Name, null);
                    s_operatorProperties.Add(DrawnDateProperty.Name, null);
                    s_operatorProperties.Add(DrawnCertificationProperty.Name, null);
                    s_operatorProperties.Add(DrawnSignatureProperty.Name, null);

                    s_operatorProperties.Add(CheckedByProperty.Name, null);
                    s_operatorProperties.Add(CheckedDateProperty.Name, null);
                    s_operatorProperties.Add(CheckedCertificationProperty.Name, null);
                    s_operatorProperties.Add(CheckedSignatureProperty.Name, null);

                    s_operatorProperties.Add(ApprovedByProperty.Name, null);
                    s_operatorProperties.Add(ApprovedDateProperty.Name, null);
                    s_operatorProperties.Add(ApprovedCertificationProperty.Name, null);
                    s_operatorProperties.Add(ApprovedSignatureProperty.Name, null);

                    s_operatorProperties.Add(DesignedByProperty.Name, null);
                    s_operatorProperties.Add(DesignedDateProperty.Name, null);
                    s_operatorProperties.Add(DesignedCertificationProperty.Name, null);
                    s_operatorProperties.Add(DesignedSignatureProperty.Name, null);

                    s_operatorProperties.Add(VerifiedByProperty.Name, null);
                    s_operatorProperties.Add(VerifiedDateProperty.Name, null);
                    s_operatorProperties.Add(VerifiedCertificationProperty.Name, null);
                    s_operatorProperties.Add(VerifiedSignatureProperty.Name, null);

                    s_operatorProperties.Add(DirectedByProperty.Name, null);
                    s_operatorProperties.Add(DirectedDateProperty.Name, null);
                    s_operatorProperties.Add(DirectedCertificationProperty.Name, null);
                    s_operatorProperties.Add(DirectedSignatureProperty.Name, null);

                    s_operatorProperties.Add(AuthorisedByProperty.Name, null);
                    s_operatorProperties.Add(AuthorisedDateProperty.Name, null);
                    s_operatorProperties.Add(AuthorisedCertificationProperty.Name, null);
                    s_operatorProperties.Add(AuthorisedSignatureProperty.Name, null);
                }

                foreach (Csla.Rules.BrokenRule brokenRule in BrokenRulesCollection)
                {
                    if (s_operatorProperties.ContainsKey(brokenRule.Property))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion

        #endregion

        #region Numbers

        public int SheetNumber
        {
            get { return GetProperty(SheetNumberProperty, m_sheetNumber); }
            set { SetProperty(SheetNumberProperty, ref m_sheetNumber, value); }
        }

        public int SheetTotal
        {
            get { return GetProperty(SheetTotalProperty, m_sheetTotal); }
            set { SetProperty(SheetTotalProperty, ref m_sheetTotal, value); }
        }

        public int Quantity
        {
            get { return GetProperty(QuantityProperty, m_quantity); }
            set { SetProperty(QuantityProperty, ref m_quantity, value); }
        }

        public int IntegerNumber
        {
            get { return GetProperty(IntegerNumberProperty, m_integerNumber); }
            set { SetProperty(IntegerNumberProperty, ref m_integerNumber, value); }
        }

        public double DecimalNumber
        {
            get { return GetProperty(DecimalNumberProperty, m_decimalNumber); }
            set { SetProperty(DecimalNumberProperty, ref m_decimalNumber, value); }
        }

        public double Cost
        {
            get { return GetProperty(CostProperty, m_cost); }
            set { SetProperty(CostProperty, ref m_cost, value); }
        }

        public double Price
        {
            get { return GetProperty(PriceProperty, m_price); }
            set { SetProperty(PriceProperty, ref m_price, value); }
        }

        public double Amount
        {
            get { return GetProperty(AmountProperty, m_amount); }
            set { SetProperty(AmountProperty, ref m_amount, value); }
        }

        public double AmountPaid
        {
            get { return GetProperty(AmountPaidProperty, m_amountPaid); }
            set { SetProperty(AmountPaidProperty, ref m_amountPaid, value); }
        }

        public double Subtotal
        {
            get { return GetProperty(SubtotalProperty, m_subtotal); }
            set { SetProperty(SubtotalProperty, ref m_subtotal, value); }
        }

        public double Tax
        {
            get { return GetProperty(TaxProperty, m_tax); }
            set { SetProperty(TaxProperty, ref m_tax, value); }
        }

        public double Total
        {
            get { return GetProperty(TotalProperty, m_total); }
            set { SetProperty(TotalProperty, ref m_total, value); }
        }

        #endregion

        #region Booleans

        public bool IsAssigned
        {
            get { return GetProperty(IsAssignedProperty, m_isAssigned); }
            set { SetProperty(IsAssignedProperty, ref m_isAssigned, value); }
        }

        public bool IsFlagged
        {
            get { return GetProperty(IsFlaggedProperty, m_isFlagged); }
            set { SetProperty(IsFlaggedProperty, ref m_isFlagged, value); }
        }

        public bool IsReleased
        {
            get { return GetProperty(IsReleasedProperty, m_isReleased); }
            set { SetProperty(IsReleasedProperty, ref m_isReleased, value); }
        }

        #endregion

        #region DateTimes

        #region DateAccepted

        public bool HasDateAccepted
        {
            get { return GetProperty(HasDateAcceptedProperty, m_hasDateAccepted); }
            set
            {
                if (m_hasDateAccepted != value)
                {
                    SetProperty(HasDateAcceptedProperty, ref m_hasDateAccepted, value);
                    OnPropertyChanged(DateAcceptedProperty);
                    OnPropertyChanged(DateAcceptedOrNullProperty);
                }
            }
        }

        [RangeDate()]
        public DateTime DateAccepted
        {
            get { return m_dateAccepted.ToLocalTime(); }
            set
            {
                this.SetProperty(DateAcceptedProperty, ref m_dateAccepted, value.ToUniversalTime());
                OnPropertyChanged(DateAcceptedOrNullProperty);
            }
        }

        public string FormatDateAccepted(string format)
        {
            if (!m_hasDateAccepted)
                return string.Empty;

            return DateAccepted.ToString(format);
        }

        public DateTime? DateAcceptedOrNull
        {
            get { return DateAccepted.ToNullableDateTime(m_hasDateAccepted); }
        }

        #endregion

        #region DateCopyrighted
        public bool HasDateCopyrighted
        {
            get { return GetProperty(HasDateCopyrightedProperty, m_hasDateCopyrighted); }
            set
            {
                if (m_hasDateCopyrighted != value)
                {
                    SetProperty(HasDateCopyrightedProperty, ref m_hasDateCopyrighted, value);
                    OnPropertyChanged(DateCopyrightedProperty);
                    OnPropertyChanged(DateCopyrightedOrNullProperty);
                }
            }
        }

        [RangeDate()]
        public DateTime DateCopyrighted
        {
            get { return m_dateCopyrighted.ToLocalTime(); }
            set
            {
                this.SetProperty(DateCopyrightedProperty, ref m_dateCopyrighted, value.ToUniversalTime());
                OnPropertyChanged(DateCopyrightedOrNullProperty);
            }
        }

        public string FormatDateCopyrighted(string format)
        {
            if (!m_hasDateCopyrighted)
                return string.Empty;

            return DateCopyrighted.ToString(format);
        }

        public DateTime? DateCopyrightedOrNull
        {
            get { return DateCopyrighted.ToNullableDateTime(m_hasDateCopyrighted); }
        }

        #endregion

        #region DateReleased

        public bool HasDateReleased
        {
            get { return GetProperty(HasDateReleasedProperty, m_hasDateReleased); }
            set
            {
                if (m_hasDateReleased != value)
                {
                    SetProperty(HasDateReleasedProperty, ref m_hasDateReleased, value);
                    OnPropertyChanged(DateReleasedProperty);
                    OnPropertyChanged(DateReleasedOrNullProperty);
                }
            }
        }

        [RangeDate()]
        public DateTime DateReleased
        {
            get { return m_dateReleased.ToLocalTime(); }
            set
            {
                this.SetProperty(DateReleasedProperty, ref m_dateReleased, value.ToUniversalTime());
                OnPropertyChanged(DateReleasedOrNullProperty);
            }
        }

        public string FormatDateReleased(string format)
        {
            if (!m_hasDateReleased)
                return string.Empty;

            return DateReleased.ToString(format);
        }

        public DateTime? DateReleasedOrNull
        {
            get { return DateReleased.ToNullableDateTime(m_hasDateReleased); }
        }

        #endregion

        #region DateSubmitted

        public bool HasDateSubmitted
        {
            get { return GetProperty(HasDateSubmittedProperty, m_hasDateSubmitted); }
            set
            {
                if (m_hasDateSubmitted != value)
                {
                    SetProperty(HasDateSubmittedProperty, ref m_hasDateSubmitted, value);
                    OnPropertyChanged(DateSubmittedProperty);
                    OnPropertyChanged(DateSubmittedOrNullProperty);
                }
            }
        }

        [RangeDate()]
        public DateTime DateSubmitted
        {
            get { return m_dateSubmitted.ToLocalTime(); }
            set
            {
                this.SetProperty(DateSubmittedProperty, ref m_dateSubmitted, value.ToUniversalTime());
                OnPropertyChanged(DateSubmittedOrNullProperty);
            }
        }

        public string FormatDateSubmitted(string format)
        {
            if (!m_hasDateSubmitted)
                return string.Empty;

            return DateSubmitted.ToString(format);
        }

        public DateTime? DateSubmittedOrNull
        {
            get { return DateSubmitted.ToNullableDateTime(m_hasDateSubmitted); }
        }

        #endregion

        #region DateTaken

        public bool HasDateTaken
        {
            get { return GetProperty(HasDateTakenProperty, m_hasDateTaken); }
            set
            {
                if (m_hasDateTaken != value)
                {
                    SetProperty(HasDateTakenProperty, ref m_hasDateTaken, value);
                    OnPropertyChanged(DateTakenProperty);
                    OnPropertyChanged(DateTakenOrNullProperty);
                }
            }
        }

        [RangeDate()]
        public DateTime DateTaken
        {
            get { return m_dateTaken.ToLocalTime(); }
            set
            {
                this.SetProperty(DateTakenProperty, ref m_dateTaken, value.ToUniversalTime());
                OnPropertyChanged(DateTakenOrNullProperty);
            }
        }

        public string FormatDateTaken(string format)
        {
            if (!m_hasDateTaken)
                return string.Empty;

            return DateTaken.ToString(format);
        }

        public DateTime? DateTakenOrNull
        {
            get { return DateTaken.ToNullableDateTime(m_hasDateTaken); }
        }

        #endregion

        #endregion

        #region Strings

        [StringLength(255)]
        public string Abstract
        {
            get { return GetProperty(AbstractProperty, m_abstract); }
            set { SetProperty(AbstractProperty, ref m_abstract, value); }
        }

        [StringLength(255)]
        public string Account
        {
            get { return GetProperty(AccountProperty, m_account); }
            set { SetProperty(AccountProperty, ref m_account, value); }
        }

        [StringLength(255)]
        public string Album
        {
            get { return GetProperty(AlbumProperty, m_album); }
            set { SetProperty(AlbumProperty, ref m_album, value); }
        }

        [StringLength(255)]
        public string Alternative
        {
            get { return GetProperty(AlternativeProperty, m_alternative); }
            set { SetProperty(AlternativeProperty, ref m_alternative, value); }
        }

        [StringLength(255)]
        public string Artist
        {
            get { return GetProperty(ArtistProperty, m_artist); }
            set { SetProperty(ArtistProperty, ref m_artist, value); }
        }

        [StringLength(255)]
        public string Author
        {
            get { return GetProperty(AuthorProperty, m_author); }
            set { SetProperty(AuthorProperty, ref m_author, value); }
        }

        [StringLength(255)]
        public string Available
        {
            get { return GetProperty(AvailableProperty, m_available); }
            set { SetProperty(AvailableProperty, ref m_available, value); }
        }

        public string Cast
        {
            get { return GetProperty(CastProperty, m_cast); }
            set { SetProperty(CastProperty, ref m_cast, value); }
        }

        [StringLength(255)]
        public string Classification
        {
            get { return GetProperty(ClassificationProperty, m_classification); }
            set { SetProperty(ClassificationProperty, ref m_classification, value); }
        }

        [StringLength(255)]
        public string Client
        {
            get { return GetProperty(ClientProperty, m_client); }
            set { SetProperty(ClientProperty, ref m_client, value); }
        }

        [StringLength(255)]
        public string Comment
        {
            get { return GetProperty(CommentProperty, m_comment); }
            set { SetProperty(CommentProperty, ref m_comment, value); }
        }

        [StringLength(255)]
        public string Compilation
        {
            get { return GetProperty(CompilationProperty, m_compilation); }
            set { SetProperty(CompilationProperty, ref m_compilation, value); }
        }

        [StringLength(255)]
        public string Composer
        {
            get { return GetProperty(ComposerProperty, m_composer); }
            set { SetProperty(ComposerProperty, ref m_composer, value); }
        }

        [StringLength(255)]
        public string Contact
        {
            get { return GetProperty(ContactProperty, m_contact); }
            set { SetProperty(ContactProperty, ref m_contact, value); }
        }

        [StringLength(255)]
        public string Contributor
        {
            get { return GetProperty(ContributorProperty, m_contributor); }
            set { SetProperty(ContributorProperty, ref m_contributor, value); }
        }

        [StringLength(255)]
        public string Copyright
        {
            get { return GetProperty(CopyrightProperty, m_copyright); }
            set { SetProperty(CopyrightProperty, ref m_copyright, value); }
        }

        [StringLength(255)]
        public string Coverage
        {
            get { return GetProperty(CoverageProperty, m_coverage); }
            set { SetProperty(CoverageProperty, ref m_coverage, value); }
        }

        [StringLength(255)]
        public string Department
        {
            get { return GetProperty(DepartmentProperty, m_department); }
            set { SetProperty(DepartmentProperty, ref m_department, value); }
        }

        [StringLength(255)]
        public string Description
        {
            get { return GetProperty(DescriptionProperty, m_description); }
            set { SetProperty(DescriptionProperty, ref m_description, value); }
        }

        [StringLength(255)]
        public string Discipline
        {
            get { return GetProperty(DisciplineProperty, m_discipline); }
            set { SetProperty(DisciplineProperty, ref m_discipline, value); }
        }

        [StringLength(255)]
        public string DiscNumber
        {
            get { return GetProperty(DiscNumberProperty, m_discNumber); }
            set { SetProperty(DiscNumberProperty, ref m_discNumber, value); }
        }

        [StringLength(255)]
        public string Division
        {
            get { return GetProperty(DivisionProperty, m_division); }
            set { SetProperty(DivisionProperty, ref m_division, value); }
        }

        [StringLength(255)]
        public string EpisodeNumber
        {
            get { return GetProperty(EpisodeNumberProperty, m_episodeNumber); }
            set { SetProperty(EpisodeNumberProperty, ref m_episodeNumber, value); }
        }

        [StringLength(255)]
        public string EpisodeId
        {
            get { return GetProperty(EpisodeIdProperty, m_episodeId); }
            set { SetProperty(EpisodeIdProperty, ref m_episodeId, value); }
        }

        [StringLength(255)]
        public string Event
        {
            get { return GetProperty(EventProperty, m_event); }
            set { SetProperty(EventProperty, ref m_event, value); }
        }

        [StringLength(255)]
        public string Extent
        {
            get { return GetProperty(ExtentProperty, m_extent); }
            set { SetProperty(ExtentProperty, ref m_extent, value); }
        }

        [StringLength(255)]
        public string Format
        {
            get { return GetProperty(FormatProperty, m_format); }
            set { SetProperty(FormatProperty, ref m_format, value); }
        }

        [StringLength(255)]
        public string Genre
        {
            get { return GetProperty(GenreProperty, m_genre); }
            set { SetProperty(GenreProperty, ref m_genre, value); }
        }

        [StringLength(255)]
        public string Grouping
        {
            get { return GetProperty(GroupingProperty, m_grouping); }
            set { SetProperty(GroupingProperty, ref m_grouping, value); }
        }

        [StringLength(255)]
        public string Identifier
        {
            get { return GetProperty(IdentifierProperty, m_identifier); }
            set { SetProperty(IdentifierProperty, ref m_identifier, value); }
        }

        [StringLength(255)]
        public string Importance
        {
            get { return GetProperty(ImportanceProperty, m_importance); }
            set { SetProperty(ImportanceProperty, ref m_importance, value); }
        }

        [StringLength(255)]
        public string Issued
        {
            get { return GetProperty(IssuedProperty, m_issued); }
            set { SetProperty(IssuedProperty, ref m_issued, value); }
        }

        [StringLength(255)]
        public string Label
        {
            get { return GetProperty(LabelProperty, m_label); }
            set { SetProperty(LabelProperty, ref m_label, value); }
        }

        [StringLength(255)]
        public string Language
        {
            get { return GetProperty(LanguageProperty, m_language); }
            set { SetProperty(LanguageProperty, ref m_language, value); }
        }

        [StringLength(255)]
        public string License
        {
            get { return GetProperty(LicenseProperty, m_license); }
            set { SetProperty(LicenseProperty, ref m_license, value); }
        }

        [StringLength(255)]
        public string Location
        {
            get { return GetProperty(LocationProperty, m_location); }
            set { SetProperty(LocationProperty, ref m_location, value); }
        }

        [StringLength(255)]
        public string Mediator
        {
            get { return GetProperty(MediatorProperty, m_mediator); }
            set { SetProperty(MediatorProperty, ref m_mediator, value); }
        }

        [StringLength(255)]
        public string Medium
        {
            get { return GetProperty(MediumProperty, m_medium); }
            set { SetProperty(MediumProperty, ref m_medium, value); }
        }

        [StringLength(255)]
        public string Modified
        {
            get { return GetProperty(ModifiedProperty, m_modified); }
            set { SetProperty(ModifiedProperty, ref m_modified, value); }
        }

        [StringLength(255)]
        public string Month
        {
            get { return GetProperty(MonthProperty, m_month); }
            set { SetProperty(MonthProperty, ref m_month, value); }
        }

        public string MultilineText
        {
            get { return GetProperty(MultilineTextProperty, m_multilineText); }
            set { SetProperty(MultilineTextProperty, ref m_multilineText, value); }
        }

        [StringLength(255)]
        public string Network
        {
            get { return GetProperty(NetworkProperty, m_network); }
            set { SetProperty(NetworkProperty, ref m_network, value); }
        }

        [StringLength(255)]
        public string Orientation
        {
            get { return GetProperty(OrientationProperty, m_orientation); }
            set { SetProperty(OrientationProperty, ref m_orientation, value); }
        }

        [StringLength(255)]
        public string Priority
        {
            get { return GetProperty(PriorityProperty, m_priority); }
            set { SetProperty(PriorityProperty, ref m_priority, value); }
        }

        [StringLength(255)]
        public string Producer
        {
            get { return GetProperty(ProducerProperty, m_producer); }
            set { SetProperty(ProducerProperty, ref m_producer, value); }
        }

        [StringLength(255)]
        public string Provenance
        {
            get { return GetProperty(ProvenanceProperty, m_provenance); }
            set { SetProperty(ProvenanceProperty, ref m_provenance, value); }
        }

        [StringLength(255)]
        public string Publisher
        {
            get { return GetProperty(PublisherProperty, m_publisher); }
            set { SetProperty(PublisherProperty, ref m_publisher, value); }
        }

        public string References
        {
            get { return GetProperty(ReferencesProperty, m_references); }
            set { SetProperty(ReferencesProperty, ref m_references, value); }
        }

        [StringLength(255)]
        public string Relation
        {
            get { return GetProperty(RelationProperty, m_relation); }
            set { SetProperty(RelationProperty, ref m_relation, value); }
        }

        [StringLength(255)]
        public string Remark
        {
            get { return GetProperty(RemarkProperty, m_remark); }
            set { SetProperty(RemarkProperty, ref m_remark, value); }
        }

        [StringLength(255)]
        public string Replaces
        {
            get { return GetProperty(ReplacesProperty, m_replaces); }
            set { SetProperty(ReplacesProperty, ref m_replaces, value); }
        }

        [StringLength(255)]
        public string Rights
        {
            get { return GetProperty(RightsProperty, m_rights); }
            set { SetProperty(RightsProperty, ref m_rights, value); }
        }

        [StringLength(255)]
        public string RightsHolder
        {
            get { return GetProperty(RightsHolderProperty, m_rightsHolder); }
            set { SetProperty(RightsHolderProperty, ref m_rightsHolder, value); }
        }

        [StringLength(255)]
        public string Scale
        {
            get { return GetProperty(ScaleProperty, m_scale); }
            set { SetProperty(ScaleProperty, ref m_scale, value); }
        }

        [StringLength(255)]
        public string Screenwriter
        {
            get { return GetProperty(ScreenwriterProperty, m_screenwriter); }
            set { SetProperty(ScreenwriterProperty, ref m_screenwriter, value); }
        }

        [StringLength(255)]
        public string Season
        {
            get { return GetProperty(SeasonProperty, m_season); }
            set { SetProperty(SeasonProperty, ref m_season, value); }
        }

        [StringLength(255)]
        public string Sensitivity
        {
            get { return GetProperty(SensitivityProperty, m_sensitivity); }
            set { SetProperty(SensitivityProperty, ref m_sensitivity, value); }
        }

        [StringLength(255)]
        public string Show
        {
            get { return GetProperty(ShowProperty, m_show); }
            set { SetProperty(ShowProperty, ref m_show, value); }
        }

        [StringLength(255)]
        public string Subject
        {
            get { return GetProperty(SubjectProperty, m_subject); }
            set { SetProperty(SubjectProperty, ref m_subject, value); }
        }

        [StringLength(255)]
        public string Source
        {
            get { return GetProperty(SourceProperty, m_source); }
            set { SetProperty(SourceProperty, ref m_source, value); }
        }

        [StringLength(255)]
        public string Spatial
        {
            get { return GetProperty(SpatialProperty, m_spatial); }
            set { SetProperty(SpatialProperty, ref m_spatial, value); }
        }

        public string Summary
        {
            get { return GetProperty(SummaryProperty, m_summary); }
            set { SetProperty(SummaryProperty, ref m_summary, value); }
        }

        [StringLength(255)]
        public string Temporal
        {
            get { return GetProperty(TemporalProperty, m_temporal); }
            set { SetProperty(TemporalProperty, ref m_temporal, value); }
        }

        [StringLength(255)]
        public string Time
        {
            get { return GetProperty(TimeProperty, m_time); }
            set { SetProperty(TimeProperty, ref m_time, value); }
        }

        [StringLength(255)]
        public string TrackNumber
        {
            get { return GetProperty(TrackNumberProperty, m_trackNumber); }
            set { SetProperty(TrackNumberProperty, ref m_trackNumber, value); }
        }

        [StringLength(255)]
        public string Url
        {
            get { return GetProperty(UrlProperty, m_url); }
            set { SetProperty(UrlProperty, ref m_url, value); }
        }

        [StringLength(255)]
        public string Valid
        {
            get { return GetProperty(ValidProperty, m_valid); }
            set { SetProperty(ValidProperty, ref m_valid, value); }
        }

        #endregion

        #endregion
    }
}
