/*
 * Turns a saved report template into flat layout settings for a spreadsheet register: a visibility
 * flag, a column number, a header and an alignment for each field, plus a set of display options.
 * The template constructor runs LoadReportTemplate. It reads the flags first, then the options,
 * then places the sorted visible fields into numbered columns. When the title style is not
 * separate cells, it first folds the title fields into one shared column. The derived properties
 * only combine the Show flags and TitleDisplayStyle, so they give meaningful answers only once
 * those have been loaded.
 */
using System;
using Csla;
using Csla.Serialization;
using System.Collections.Generic;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;
using System.Linq;

namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// Report layout options for a spreadsheet register, filled in from a saved ReportTemplate.
    /// Each report field has four members: a Show flag, a ColumnIndex, a Header and an AlignHorz
    /// value. A field that is not visible keeps its defaults: false, column 0, a null header and
    /// the default alignment value. Column indexes are 1-based, so 0 always means "no column".
    /// </summary>
    [Serializable]
    class DocumentReportOptions
    {
        #region "ShowField Properties"

        /// <summary>
        /// Visibility flags. LoadReportTemplate sets every one of them, whatever the arranged
        /// column order is.
        /// </summary>
        public bool ShowCategory { get; set; }
        /// <summary>
        /// ShowNumber and ShowAlternativeNumber are document-level flags. None of the derived
        /// properties below reads them.
        /// </summary>
        public bool ShowNumber { get; set; }
        /// <summary>
        /// Both revision code flags count toward ShowAnyRevisions, unlike the document Number flag
        /// above.
        /// </summary>
        public bool ShowRevisionCode { get; set; }
        public bool ShowRevisionAlternativeCode { get; set; }
        /// <summary>
        /// The four title flags drive ShowAnyTitles, the three row offsets and FormatTitles. The
        /// last block of LoadReportTemplate also tests them, in order, to pick the title that
        /// supplies the combined column's header and alignment.
        /// </summary>
        public bool ShowTitle1 { get; set; }
        public bool ShowTitle2 { get; set; }
        public bool ShowTitle3 { get; set; }
        public bool ShowTitle4 { get; set; }
        /// <summary>
        /// ShowNotes is a document column and is not part of ShowAnyRevisions. The per-revision
        /// notes flag is ShowRevisionNotes, further down.
        /// </summary>
        public bool ShowNotes { get; set; }
        /// <summary>
        /// Every flag from ShowRevisionDescription to ShowRevisionNotes is listed in
        /// ShowAnyRevisions. Turning on any one of them makes that property true.
        /// </summary>
        public bool ShowRevisionDescription { get; set; }
        public bool ShowRevisionDate { get; set; }
        public bool ShowRevisionDateReceived { get; set; }
        public bool ShowRevisionTransmittalNumber { get; set; }
        public bool ShowRevisionStatus { get; set; }
        public bool ShowRevisionComment { get; set; }
        public bool ShowRevisionFileName { get; set; }
        public bool ShowRevisionTags { get; set; }
        public bool ShowRevisionNotes { get; set; }
        /// <summary>
        /// ShowInTransmittals also counts toward ShowAnyRevisions, although its name does not start
        /// with Revision.
        /// </summary>
        public bool ShowInTransmittals { get; set; }
        /// <summary>
        /// The three related-file flags feed only ShowAnyRelatedFiles. None of them affects
        /// ShowAnyRevisions.
        /// </summary>
        public bool ShowRelatedFileCode { get; set; }
        public bool ShowRelatedFileName { get; set; }
        public bool ShowRelatedFileReviewRequired { get; set; }
        /// <summary>
        /// ShowAlternativeNumber, ShowTags and ShowDateArchived are document-level. ShowTags is
        /// separate from ShowRevisionTags, and only the latter counts as a revision column.
        /// </summary>
        public bool ShowAlternativeNumber { get; set; }
        public bool ShowTags { get; set; }
        public bool ShowDateArchived { get; set; }
        /// <summary>
        /// These seven out-issue flags, including ShowOutTransmittalNumber, appear in both
        /// ShowAnyOutIssues and ShowAnyRevisions. A new out-issue flag must be added to both
        /// properties.
        /// </summary>
        public bool ShowOutIssueNumber { get; set; }
        public bool ShowOutIssueSubject { get; set; }
        public bool ShowOutIssueRecipients { get; set; }
        public bool ShowOutTransmittalNumber { get; set; }
        public bool ShowOutIssueDate { get; set; }
        public bool ShowOutIssueReceiptsConfirmed { get; set; }
        public bool ShowOutIssueReceiptsOutstanding { get; set; }
        /// <summary>
        /// The sign-off flags come in groups of four (By, Date, Certification, Signature) for
        /// Created, Drawn, Checked, Approved, Designed, Verified, Directed and Authorised. Each
        /// flag is loaded on its own, so a role's signature can be shown without its name or date.
        /// </summary>
        public bool ShowCreatedBy { get; set; }
        public bool ShowCreatedDate { get; set; }
        public bool ShowCreatedCertification { get; set; }
        public bool ShowCreatedSignature { get; set; }
        public bool ShowDrawnBy { get; set; }
        public bool ShowDrawnDate { get; set; }
        public bool ShowDrawnCertification { get; set; }
        public bool ShowDrawnSignature { get; set; }
        public bool ShowCheckedBy { get; set; }
        public bool ShowCheckedDate { get; set; }
        public bool ShowCheckedCertification { get; set; }
        public bool ShowCheckedSignature { get; set; }
        public bool ShowApprovedBy { get; set; }
        public bool ShowApprovedDate { get; set; }
        public bool ShowApprovedCertification { get; set; }
        public bool ShowApprovedSignature { get; set; }
        public bool ShowDesignedBy { get; set; }
        public bool ShowDesignedDate { get; set; }
        public bool ShowDesignedCertification { get; set; }
        public bool ShowDesignedSignature { get; set; }
        public bool ShowVerifiedBy { get; set; }
        public bool ShowVerifiedDate { get; set; }
        public bool ShowVerifiedCertification { get; set; }
        public bool ShowVerifiedSignature { get; set; }
        public bool ShowDirectedBy { get; set; }
        public bool ShowDirectedDate { get; set; }
        public bool ShowDirectedCertification { get; set; }
        public bool ShowDirectedSignature { get; set; }
        public bool ShowAuthorisedBy { get; set; }
        public bool ShowAuthorisedDate { get; set; }
        public bool ShowAuthorisedCertification { get; set; }
        public bool ShowAuthorisedSignature { get; set; }
        /// <summary>
        /// The sheet, quantity, number and money flags are loaded and placed like every other
        /// field. No derived property groups them.
        /// </summary>
        public bool ShowSheetNumber { get; set; }
        public bool ShowSheetTotal { get; set; }
        public bool ShowQuantity { get; set; }
        public bool ShowIntegerNumber { get; set; }
        public bool ShowDecimalNumber { get; set; }
        public bool ShowCost { get; set; }
        public bool ShowPrice { get; set; }
        public bool ShowAmount { get; set; }
        public bool ShowAmountPaid { get; set; }
        public bool ShowSubtotal { get; set; }
        public bool ShowTax { get; set; }
        public bool ShowTotal { get; set; }
        /// <summary>
        /// The three Is flags are ordinary visibility flags. Their own value type plays no part in
        /// this class, which only records whether the field gets a column.
        /// </summary>
        public bool ShowIsAssigned { get; set; }
        public bool ShowIsFlagged { get; set; }
        public bool ShowIsReleased { get; set; }
        /// <summary>
        /// The five Date flags here are separate from the revision and sign-off dates above. None
        /// of them counts toward ShowAnyRevisions.
        /// </summary>
        public bool ShowDateAccepted { get; set; }
        public bool ShowDateCopyrighted { get; set; }
        public bool ShowDateSubmitted { get; set; }
        public bool ShowDateReleased { get; set; }
        public bool ShowDateTaken { get; set; }
        /// <summary>
        /// The flags from ShowAbstract to ShowYearReleased follow the field names in alphabetical
        /// order. No derived property reads them, so each one matters only through its own column
        /// placement.
        /// </summary>
        public bool ShowAbstract { get; set; }
        public bool ShowAccount { get; set; }
        public bool ShowAlbum { get; set; }
        public bool ShowAlternative { get; set; }
        public bool ShowArtist { get; set; }
        public bool ShowAuthor { get; set; }
        public bool ShowAvailable { get; set; }
        public bool ShowCast { get; set; }
        public bool ShowClassification { get; set; }
        public bool ShowClient { get; set; }
        public bool ShowComment { get; set; }
        public bool ShowCompilation { get; set; }
        public bool ShowComposer { get; set; }
        public bool ShowContact { get; set; }
        public bool ShowContributor { get; set; }
        public bool ShowCopyright { get; set; }
        public bool ShowCoverage { get; set; }
        public bool ShowDepartment { get; set; }
        public bool ShowDescription { get; set; }
        public bool ShowDiscNumber { get; set; }
        public bool ShowDiscipline { get; set; }
        public bool ShowDivision { get; set; }
        public bool ShowEpisodeId { get; set; }
        public bool ShowEpisodeNumber { get; set; }
        public bool ShowEvent { get; set; }
        public bool ShowExtent { get; set; }
        public bool ShowFormat { get; set; }
        public bool ShowGenre { get; set; }
        public bool ShowGrouping { get; set; }
        public bool ShowIdentifier { get; set; }
        public bool ShowImportance { get; set; }
        public bool ShowIssued { get; set; }
        public bool ShowLabel { get; set; }
        public bool ShowLanguage { get; set; }
        public bool ShowLicense { get; set; }
        public bool ShowLocation { get; set; }
        public bool ShowMediator { get; set; }
        public bool ShowMedium { get; set; }
        public bool ShowModified { get; set; }
        public bool ShowMonth { get; set; }
        public bool ShowMultilineText { get; set; }
        public bool ShowNetwork { get; set; }
        public bool ShowOrientation { get; set; }
        public bool ShowPriority { get; set; }
        public bool ShowProducer { get; set; }
        public bool ShowProvenance { get; set; }
        public bool ShowPublisher { get; set; }
        public bool ShowReferences { get; set; }
        public bool ShowRelation { get; set; }
        public bool ShowRemark { get; set; }
        public bool ShowReplaces { get; set; }
        public bool ShowRights { get; set; }
        public bool ShowRightsHolder { get; set; }
        public bool ShowScale { get; set; }
        public bool ShowScreenwriter { get; set; }
        public bool ShowSeason { get; set; }
        public bool ShowSensitivity { get; set; }
        /// <summary>
        /// ShowShow is the flag for the template field named Show. The name is the prefix Show
        /// joined to that field name.
        /// </summary>
        public bool ShowShow { get; set; }
        public bool ShowSource { get; set; }
        public bool ShowSpatial { get; set; }
        public bool ShowSubject { get; set; }
        public bool ShowSummary { get; set; }
        public bool ShowTemporal { get; set; }
        public bool ShowTime { get; set; }
        public bool ShowTrackNumber { get; set; }
        public bool ShowType { get; set; }
        public bool ShowURL { get; set; }
        public bool ShowValid { get; set; }
        public bool ShowWorkflowStatus { get; set; }
        public bool ShowYear { get; set; }
        public bool ShowYearMonth { get; set; }
        /// <summary>
        /// ShowYearReleased is the last flag. Each new field needs a flag here, a load line, a
        /// switch case, and the matching ColumnIndex, Header and AlignHorz members.
        /// </summary>
        public bool ShowYearReleased { get; set; }

        #endregion
        #region "ColumnIndex Properties"

        /// <summary>
        /// Column indexes are 1-based positions in the template's sorted list of visible fields.
        /// They stay 0 for fields that get no column.
        /// </summary>
        public int ColumnIndexCategory { get; set; }
        /// <summary>
        /// Each ColumnIndex is written only by LoadReportTemplate, as the field's position plus one
        /// after title merging. Example: with sorted visible fields Category, Number and
        /// RevisionCode, ColumnIndexNumber is 2.
        /// </summary>
        public int ColumnIndexNumber { get; set; }
        /// <summary>
        /// The revision code columns follow the template's sort order, not the order of these
        /// properties. Their declaration order here says nothing about their order in the sheet.
        /// </summary>
        public int ColumnIndexRevisionCode { get; set; }
        public int ColumnIndexRevisionAlternativeCode { get; set; }
        /// <summary>
        /// This is the shared column used when the titles are combined into one cell. It stays 0
        /// when titles are not combined, or when no title is shown.
        /// </summary>
        public int ColumnIndexTitles { get; set; } = 0;
        /// <summary>
        /// In combined-title mode all four title indexes take the shared column, including titles
        /// that are not shown. A nonzero title index alone therefore does not mean that title is
        /// visible; check its Show flag too.
        /// </summary>
        public int ColumnIndexTitle1 { get; set; }
        public int ColumnIndexTitle2 { get; set; }
        public int ColumnIndexTitle3 { get; set; }
        public int ColumnIndexTitle4 { get; set; }
        /// <summary>
        /// ColumnIndexNotes belongs to the document Notes field. ColumnIndexRevisionNotes, below,
        /// is a separate column for revision notes.
        /// </summary>
        public int ColumnIndexNotes { get; set; }
        public int ColumnIndexRevisionDescription { get; set; }
        public int ColumnIndexRevisionDate { get; set; }
        public int ColumnIndexRevisionDateReceived { get; set; }
        public int ColumnIndexRevisionTransmittalNumber { get; set; }
        public int ColumnIndexRevisionStatus { get; set; }
        public int ColumnIndexRevisionComment { get; set; }
        public int ColumnIndexRevisionFileName { get; set; }
        public int ColumnIndexRevisionTags { get; set; }
        public int ColumnIndexRevisionNotes { get; set; }
        /// <summary>
        /// ColumnIndexInTransmittals is placed like the revision columns around it. It has no link
        /// to TransmittalDisplayStyle inside this class.
        /// </summary>
        public int ColumnIndexInTransmittals { get; set; }
        public int ColumnIndexRelatedFileCode { get; set; }
        public int ColumnIndexRelatedFileName { get; set; }
        public int ColumnIndexRelatedFileReviewRequired { get; set; }
        /// <summary>
        /// With ColumnIndexAlternativeNumber, a template that hides the field leaves 0 here. Only a
        /// visible field placed by the switch gets a number from 1 to MaxColumnIndex.
        /// </summary>
        public int ColumnIndexAlternativeNumber { get; set; }
        public int ColumnIndexTags { get; set; }
        public int ColumnIndexDateArchived { get; set; }
        /// <summary>
        /// The out-issue columns are placed independently, so they need not be adjacent. Their
        /// positions come from the template sort just like document columns.
        /// </summary>
        public int ColumnIndexOutIssueNumber { get; set; }
        public int ColumnIndexOutIssueSubject { get; set; }
        public int ColumnIndexOutIssueRecipients { get; set; }
        public int ColumnIndexOutTransmittalNumber { get; set; }
        public int ColumnIndexOutIssueDate { get; set; }
        public int ColumnIndexOutIssueReceiptsConfirmed { get; set; }
        public int ColumnIndexOutIssueReceiptsOutstanding { get; set; }
        /// <summary>
        /// Each of the 32 sign-off columns is placed on its own. For example, CreatedBy can be
        /// column 3 and CreatedDate column 9, depending on the template sort.
        /// </summary>
        public int ColumnIndexCreatedBy { get; set; }
        public int ColumnIndexCreatedDate { get; set; }
        public int ColumnIndexCreatedCertification { get; set; }
        public int ColumnIndexCreatedSignature { get; set; }
        public int ColumnIndexDrawnBy { get; set; }
        public int ColumnIndexDrawnDate { get; set; }
        public int ColumnIndexDrawnCertification { get; set; }
        public int ColumnIndexDrawnSignature { get; set; }
        public int ColumnIndexCheckedBy { get; set; }
        public int ColumnIndexCheckedDate { get; set; }
        public int ColumnIndexCheckedCertification { get; set; }
        public int ColumnIndexCheckedSignature { get; set; }
        public int ColumnIndexApprovedBy { get; set; }
        public int ColumnIndexApprovedDate { get; set; }
        public int ColumnIndexApprovedCertification { get; set; }
        public int ColumnIndexApprovedSignature { get; set; }
        public int ColumnIndexDesignedBy { get; set; }
        public int ColumnIndexDesignedDate { get; set; }
        public int ColumnIndexDesignedCertification { get; set; }
        public int ColumnIndexDesignedSignature { get; set; }
        public int ColumnIndexVerifiedBy { get; set; }
        public int ColumnIndexVerifiedDate { get; set; }
        public int ColumnIndexVerifiedCertification { get; set; }
        public int ColumnIndexVerifiedSignature { get; set; }
        public int ColumnIndexDirectedBy { get; set; }
        public int ColumnIndexDirectedDate { get; set; }
        public int ColumnIndexDirectedCertification { get; set; }
        public int ColumnIndexDirectedSignature { get; set; }
        public int ColumnIndexAuthorisedBy { get; set; }
        public int ColumnIndexAuthorisedDate { get; set; }
        public int ColumnIndexAuthorisedCertification { get; set; }
        public int ColumnIndexAuthorisedSignature { get; set; }
        /// <summary>
        /// The sheet, quantity and money columns are numbered like text columns. Nothing here
        /// treats numeric fields differently.
        /// </summary>
        public int ColumnIndexSheetNumber { get; set; }
        public int ColumnIndexSheetTotal { get; set; }
        public int ColumnIndexQuantity { get; set; }
        public int ColumnIndexIntegerNumber { get; set; }
        public int ColumnIndexDecimalNumber { get; set; }
        public int ColumnIndexCost { get; set; }
        public int ColumnIndexPrice { get; set; }
        public int ColumnIndexAmount { get; set; }
        public int ColumnIndexAmountPaid { get; set; }
        public int ColumnIndexSubtotal { get; set; }
        public int ColumnIndexTax { get; set; }
        public int ColumnIndexTotal { get; set; }
        public int ColumnIndexIsAssigned { get; set; }
        public int ColumnIndexIsFlagged { get; set; }
        public int ColumnIndexIsReleased { get; set; }
        public int ColumnIndexDateAccepted { get; set; }
        public int ColumnIndexDateCopyrighted { get; set; }
        public int ColumnIndexDateSubmitted { get; set; }
        public int ColumnIndexDateReleased { get; set; }
        public int ColumnIndexDateTaken { get; set; }
        /// <summary>
        /// The alphabetical metadata columns from Abstract to YearReleased are numbered by sort
        /// position, not by where they appear in this list.
        /// </summary>
        public int ColumnIndexAbstract { get; set; }
        public int ColumnIndexAccount { get; set; }
        public int ColumnIndexAlbum { get; set; }
        public int ColumnIndexAlternative { get; set; }
        public int ColumnIndexArtist { get; set; }
        public int ColumnIndexAuthor { get; set; }
        public int ColumnIndexAvailable { get; set; }
        public int ColumnIndexCast { get; set; }
        public int ColumnIndexClassification { get; set; }
        public int ColumnIndexClient { get; set; }
        public int ColumnIndexComment { get; set; }
        public int ColumnIndexCompilation { get; set; }
        public int ColumnIndexComposer { get; set; }
        public int ColumnIndexContact { get; set; }
        public int ColumnIndexContributor { get; set; }
        public int ColumnIndexCopyright { get; set; }
        public int ColumnIndexCoverage { get; set; }
        public int ColumnIndexDepartment { get; set; }
        public int ColumnIndexDescription { get; set; }
        public int ColumnIndexDiscNumber { get; set; }
        public int ColumnIndexDiscipline { get; set; }
        public int ColumnIndexDivision { get; set; }
        public int ColumnIndexEpisodeId { get; set; }
        public int ColumnIndexEpisodeNumber { get; set; }
        public int ColumnIndexEvent { get; set; }
        public int ColumnIndexExtent { get; set; }
        public int ColumnIndexFormat { get; set; }
        public int ColumnIndexGenre { get; set; }
        public int ColumnIndexGrouping { get; set; }
        public int ColumnIndexIdentifier { get; set; }
        public int ColumnIndexImportance { get; set; }
        public int ColumnIndexIssued { get; set; }
        public int ColumnIndexLabel { get; set; }
        public int ColumnIndexLanguage { get; set; }
        public int ColumnIndexLicense { get; set; }
        public int ColumnIndexLocation { get; set; }
        public int ColumnIndexMediator { get; set; }
        public int ColumnIndexMedium { get; set; }
        public int ColumnIndexModified { get; set; }
        public int ColumnIndexMonth { get; set; }
        public int ColumnIndexMultilineText { get; set; }
        public int ColumnIndexNetwork { get; set; }
        public int ColumnIndexOrientation { get; set; }
        public int ColumnIndexPriority { get; set; }
        public int ColumnIndexProducer { get; set; }
        public int ColumnIndexProvenance { get; set; }
        public int ColumnIndexPublisher { get; set; }
        public int ColumnIndexReferences { get; set; }
        public int ColumnIndexRelation { get; set; }
        public int ColumnIndexRemark { get; set; }
        public int ColumnIndexReplaces { get; set; }
        public int ColumnIndexRights { get; set; }
        public int ColumnIndexRightsHolder { get; set; }
        public int ColumnIndexScale { get; set; }
        public int ColumnIndexScreenwriter { get; set; }
        public int ColumnIndexSeason { get; set; }
        public int ColumnIndexSensitivity { get; set; }
        /// <summary>
        /// ColumnIndexShow is the column of the field named Show, and it follows the same
        /// 0-means-absent rule.
        /// </summary>
        public int ColumnIndexShow { get; set; }
        public int ColumnIndexSource { get; set; }
        public int ColumnIndexSpatial { get; set; }
        public int ColumnIndexSubject { get; set; }
        public int ColumnIndexSummary { get; set; }
        public int ColumnIndexTemporal { get; set; }
        public int ColumnIndexTime { get; set; }
        public int ColumnIndexTrackNumber { get; set; }
        public int ColumnIndexType { get; set; }
        public int ColumnIndexURL { get; set; }
        public int ColumnIndexValid { get; set; }
        public int ColumnIndexWorkflowStatus { get; set; }
        public int ColumnIndexYear { get; set; }
        public int ColumnIndexYearMonth { get; set; }
        /// <summary>
        /// ColumnIndexYearReleased is the last per-field index. None of these indexes is greater
        /// than MaxColumnIndex.
        /// </summary>
        public int ColumnIndexYearReleased { get; set; }
        /// <summary>
        /// Number of columns after combined title fields have been removed. For example, if 6
        /// fields are visible and 3 of them are titles combined into one, this is 4.
        /// </summary>
        public int MaxColumnIndex { get; set; }

        #endregion
        #region "HeaderCell Properties"

        /// <summary>
        /// Header text copied from the template field. It stays null for fields that are not placed
        /// in a column.
        /// </summary>
        public string HeaderCategory { get; set; }
        /// <summary>
        /// HeaderNumber holds field.Header exactly as the template stores it. No trimming or
        /// fallback text is applied here.
        /// </summary>
        public string HeaderNumber { get; set; }
        public string HeaderRevisionCode { get; set; }
        public string HeaderRevisionAlternativeCode { get; set; }
        /// <summary>
        /// Only set when titles are combined. It is copied from the lowest-numbered title that is
        /// shown.
        /// </summary>
        public string HeaderTitles { get; set; }
        /// <summary>
        /// In combined mode, titles after the first are removed from the column list but still get
        /// their header here through LoadTitleHeader. As a result, every shown title's HeaderTitleN
        /// is set even though only one title column remains.
        /// </summary>
        public string HeaderTitle1 { get; set; }
        public string HeaderTitle2 { get; set; }
        public string HeaderTitle3 { get; set; }
        public string HeaderTitle4 { get; set; }
        /// <summary>
        /// HeaderNotes is separate from HeaderRevisionNotes, matching the split between the two
        /// Notes columns.
        /// </summary>
        public string HeaderNotes { get; set; }
        /// <summary>
        /// The revision header texts are copied only for revision fields that are placed. A hidden
        /// revision field keeps a null header.
        /// </summary>
        public string HeaderRevisionDescription { get; set; }
        public string HeaderRevisionDate { get; set; }
        public string HeaderRevisionDateReceived { get; set; }
        public string HeaderRevisionTransmittalNumber { get; set; }
        public string HeaderRevisionStatus { get; set; }
        public string HeaderRevisionComment { get; set; }
        public string HeaderRevisionFileName { get; set; }
        public string HeaderRevisionTags { get; set; }
        public string HeaderRevisionNotes { get; set; }
        public string HeaderInTransmittals { get; set; }
        public string HeaderRelatedFileCode { get; set; }
        public string HeaderRelatedFileName { get; set; }
        public string HeaderRelatedFileReviewRequired { get; set; }
        public string HeaderAlternativeNumber { get; set; }
        public string HeaderTags { get; set; }
        public string HeaderDateArchived { get; set; }
        public string HeaderOutIssueNumber { get; set; }
        public string HeaderOutIssueSubject { get; set; }
        public string HeaderOutIssueRecipients { get; set; }
        public string HeaderOutTransmittalNumber { get; set; }
        public string HeaderOutIssueDate { get; set; }
        public string HeaderOutIssueReceiptsConfirmed { get; set; }
        public string HeaderOutIssueReceiptsOutstanding { get; set; }
        /// <summary>
        /// Each sign-off role has four header properties, one for each column it can show.
        /// </summary>
        public string HeaderCreatedBy { get; set; }
        public string HeaderCreatedDate { get; set; }
        public string HeaderCreatedCertification { get; set; }
        public string HeaderCreatedSignature { get; set; }
        public string HeaderDrawnBy { get; set; }
        public string HeaderDrawnDate { get; set; }
        public string HeaderDrawnCertification { get; set; }
        public string HeaderDrawnSignature { get; set; }
        public string HeaderCheckedBy { get; set; }
        public string HeaderCheckedDate { get; set; }
        public string HeaderCheckedCertification { get; set; }
        public string HeaderCheckedSignature { get; set; }
        public string HeaderApprovedBy { get; set; }
        public string HeaderApprovedDate { get; set; }
        public string HeaderApprovedCertification { get; set; }
        public string HeaderApprovedSignature { get; set; }
        public string HeaderDesignedBy { get; set; }
        public string HeaderDesignedDate { get; set; }
        public string HeaderDesignedCertification { get; set; }
        public string HeaderDesignedSignature { get; set; }
        public string HeaderVerifiedBy { get; set; }
        public string HeaderVerifiedDate { get; set; }
        public string HeaderVerifiedCertification { get; set; }
        public string HeaderVerifiedSignature { get; set; }
        public string HeaderDirectedBy { get; set; }
        public string HeaderDirectedDate { get; set; }
        public string HeaderDirectedCertification { get; set; }
        public string HeaderDirectedSignature { get; set; }
        public string HeaderAuthorisedBy { get; set; }
        public string HeaderAuthorisedDate { get; set; }
        public string HeaderAuthorisedCertification { get; set; }
        public string HeaderAuthorisedSignature { get; set; }
        /// <summary>
        /// Like every header, the sheet and money headers stay null on a fresh instance until the
        /// switch places their field.
        /// </summary>
        public string HeaderSheetNumber { get; set; }
        public string HeaderSheetTotal { get; set; }
        public string HeaderQuantity { get; set; }
        public string HeaderIntegerNumber { get; set; }
        public string HeaderDecimalNumber { get; set; }
        public string HeaderCost { get; set; }
        public string HeaderPrice { get; set; }
        public string HeaderAmount { get; set; }
        public string HeaderAmountPaid { get; set; }
        public string HeaderSubtotal { get; set; }
        public string HeaderTax { get; set; }
        public string HeaderTotal { get; set; }
        public string HeaderIsAssigned { get; set; }
        public string HeaderIsFlagged { get; set; }
        public string HeaderIsReleased { get; set; }
        public string HeaderDateAccepted { get; set; }
        public string HeaderDateCopyrighted { get; set; }
        public string HeaderDateSubmitted { get; set; }
        public string HeaderDateReleased { get; set; }
        public string HeaderDateTaken { get; set; }
        /// <summary>
        /// The metadata headers from HeaderAbstract to HeaderYearReleased are filled one case each
        /// in the placement switch.
        /// </summary>
        public string HeaderAbstract { get; set; }
        public string HeaderAccount { get; set; }
        public string HeaderAlbum { get; set; }
        public string HeaderAlternative { get; set; }
        public string HeaderArtist { get; set; }
        public string HeaderAuthor { get; set; }
        public string HeaderAvailable { get; set; }
        public string HeaderCast { get; set; }
        public string HeaderClassification { get; set; }
        public string HeaderClient { get; set; }
        public string HeaderComment { get; set; }
        public string HeaderCompilation { get; set; }
        public string HeaderComposer { get; set; }
        public string HeaderContact { get; set; }
        public string HeaderContributor { get; set; }
        public string HeaderCopyright { get; set; }
        public string HeaderCoverage { get; set; }
        public string HeaderDepartment { get; set; }
        public string HeaderDescription { get; set; }
        public string HeaderDiscNumber { get; set; }
        public string HeaderDiscipline { get; set; }
        public string HeaderDivision { get; set; }
        public string HeaderEpisodeId { get; set; }
        public string HeaderEpisodeNumber { get; set; }
        public string HeaderEvent { get; set; }
        public string HeaderExtent { get; set; }
        public string HeaderFormat { get; set; }
        public string HeaderGenre { get; set; }
        public string HeaderGrouping { get; set; }
        public string HeaderIdentifier { get; set; }
        public string HeaderImportance { get; set; }
        public string HeaderIssued { get; set; }
        public string HeaderLabel { get; set; }
        public string HeaderLanguage { get; set; }
        public string HeaderLicense { get; set; }
        public string HeaderLocation { get; set; }
        public string HeaderMediator { get; set; }
        public string HeaderMedium { get; set; }
        public string HeaderModified { get; set; }
        public string HeaderMonth { get; set; }
        public string HeaderMultilineText { get; set; }
        public string HeaderNetwork { get; set; }
        public string HeaderOrientation { get; set; }
        public string HeaderPriority { get; set; }
        public string HeaderProducer { get; set; }
        public string HeaderProvenance { get; set; }
        public string HeaderPublisher { get; set; }
        public string HeaderReferences { get; set; }
        public string HeaderRelation { get; set; }
        public string HeaderRemark { get; set; }
        public string HeaderReplaces { get; set; }
        public string HeaderRights { get; set; }
        public string HeaderRightsHolder { get; set; }
        public string HeaderScale { get; set; }
        public string HeaderScreenwriter { get; set; }
        public string HeaderSeason { get; set; }
        public string HeaderSensitivity { get; set; }
        /// <summary>
        /// HeaderShow is the header of the field named Show.
        /// </summary>
        public string HeaderShow { get; set; }
        public string HeaderSource { get; set; }
        public string HeaderSpatial { get; set; }
        public string HeaderSubject { get; set; }
        public string HeaderSummary { get; set; }
        public string HeaderTemporal { get; set; }
        public string HeaderTime { get; set; }
        public string HeaderTrackNumber { get; set; }
        public string HeaderType { get; set; }
        public string HeaderURL { get; set; }
        public string HeaderValid { get; set; }
        public string HeaderWorkflowStatus { get; set; }
        public string HeaderYear { get; set; }
        public string HeaderYearMonth { get; set; }
        /// <summary>
        /// HeaderYearReleased is the last header. A second load call replaces it only if
        /// YearReleased is visible in the new template.
        /// </summary>
        public string HeaderYearReleased { get; set; }

        #endregion
        #region "Alignment Properties"

        /// <summary>
        /// Alignment is converted from the template's own alignment type to the EPPlus type when it
        /// is loaded.
        /// </summary>
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCategory { get; set; }
        /// <summary>
        /// Every AlignHorz value is converted with ToEPPlus at load time, so this class holds only
        /// EPPlus alignment values. A field that is never placed keeps
        /// default(ExcelHorizontalAlignment).
        /// </summary>
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzNumber { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRevisionCode { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRevisionAlternativeCode { get; set; }
        /// <summary>
        /// Only set when titles are combined, from the same title as HeaderTitles.
        /// </summary>
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzTitles { get; set; }
        /// <summary>
        /// The title alignments are set in two places: the surviving title's in the main switch,
        /// and the removed titles' in LoadTitleHeader.
        /// </summary>
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzTitle1 { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzTitle2 { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzTitle3 { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzTitle4 { get; set; }
        /// <summary>
        /// AlignHorzNotes and AlignHorzRevisionNotes are independent, like their headers and
        /// columns.
        /// </summary>
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzNotes { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRevisionDescription { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRevisionDate { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRevisionDateReceived { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRevisionTransmittalNumber { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRevisionStatus { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRevisionComment { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRevisionFileName { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRevisionTags { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRevisionNotes { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzInTransmittals { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRelatedFileCode { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRelatedFileName { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRelatedFileReviewRequired { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAlternativeNumber { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzTags { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDateArchived { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzOutIssueNumber { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzOutIssueSubject { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzOutIssueRecipients { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzOutTransmittalNumber { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzOutIssueDate { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzOutIssueReceiptsConfirmed { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzOutIssueReceiptsOutstanding { get; set; }
        /// <summary>
        /// Each sign-off column gets its own alignment, so the signature column can be aligned
        /// differently from the name column of the same role.
        /// </summary>
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCreatedBy { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCreatedDate { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCreatedCertification { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCreatedSignature { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDrawnBy { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDrawnDate { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDrawnCertification { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDrawnSignature { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCheckedBy { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCheckedDate { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCheckedCertification { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCheckedSignature { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzApprovedBy { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzApprovedDate { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzApprovedCertification { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzApprovedSignature { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDesignedBy { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDesignedDate { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDesignedCertification { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDesignedSignature { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzVerifiedBy { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzVerifiedDate { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzVerifiedCertification { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzVerifiedSignature { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDirectedBy { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDirectedDate { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDirectedCertification { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDirectedSignature { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAuthorisedBy { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAuthorisedDate { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAuthorisedCertification { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAuthorisedSignature { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzSheetNumber { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzSheetTotal { get; set; }
        /// <summary>
        /// The numeric fields take their alignment from the template like any other field. No right
        /// alignment is forced for numbers.
        /// </summary>
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzQuantity { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzIntegerNumber { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDecimalNumber { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCost { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzPrice { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAmount { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAmountPaid { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzSubtotal { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzTax { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzTotal { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzIsAssigned { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzIsFlagged { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzIsReleased { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDateAccepted { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDateCopyrighted { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDateSubmitted { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDateReleased { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDateTaken { get; set; }
        /// <summary>
        /// The metadata alignments follow the same per-field pattern, set only when the field is
        /// placed.
        /// </summary>
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAbstract { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAccount { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAlbum { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAlternative { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzArtist { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAuthor { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzAvailable { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCast { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzClassification { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzClient { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzComment { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCompilation { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzComposer { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzContact { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzContributor { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCopyright { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzCoverage { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDepartment { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDescription { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDiscNumber { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDiscipline { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzDivision { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzEpisodeId { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzEpisodeNumber { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzEvent { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzExtent { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzFormat { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzGenre { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzGrouping { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzIdentifier { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzImportance { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzIssued { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzLabel { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzLanguage { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzLicense { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzLocation { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzMediator { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzMedium { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzModified { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzMonth { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzMultilineText { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzNetwork { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzOrientation { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzPriority { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzProducer { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzProvenance { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzPublisher { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzReferences { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRelation { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRemark { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzReplaces { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRights { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzRightsHolder { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzScale { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzScreenwriter { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzSeason { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzSensitivity { get; set; }
        /// <summary>
        /// AlignHorzShow belongs to the field named Show.
        /// </summary>
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzShow { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzSource { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzSpatial { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzSubject { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzSummary { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzTemporal { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzTime { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzTrackNumber { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzType { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzURL { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzValid { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzWorkflowStatus { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzYear { get; set; }
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzYearMonth { get; set; }
        /// <summary>
        /// AlignHorzYearReleased is the last alignment property. All four per-field lists (Show,
        /// ColumnIndex, Header and AlignHorz) must stay in step.
        /// </summary>
        public OfficeOpenXml.Style.ExcelHorizontalAlignment AlignHorzYearReleased { get; set; }

        #endregion
        #region "Report Parameters"

        /// <summary>
        /// These initial values are the fallbacks passed to ToEnumValue in LoadReportTemplate.
        /// Changing an initializer changes the default used when a template has no value for that
        /// option.
        /// </summary>
        public DocumentRevisionsToShow RevisionsToShow { get; set; } = default(DocumentRevisionsToShow);
        /// <summary>
        /// This option's named initial value is SeparateCellsInColumns. A template that gives no
        /// title style therefore keeps titles in separate columns, and the title-merging step is
        /// skipped.
        /// </summary>
        public XlsxTitleDisplayStyle TitleDisplayStyle { get; set; } = XlsxTitleDisplayStyle.SeparateCellsInColumns;
        /// <summary>
        /// This option has no initializer, so its fallback is the enum value 0, the same as
        /// default(XlsxTransmittalDisplayStyle).
        /// </summary>
        public XlsxTransmittalDisplayStyle TransmittalDisplayStyle { get; set; }
        /// <summary>
        /// Both file-name options share one enum type but have separate template keys, so revision
        /// files and related files can be shown in different styles.
        /// </summary>
        public FileNameDisplayStyle RevisionFileNameDisplayStyle { get; set; } = default(FileNameDisplayStyle);
        public FileNameDisplayStyle RelatedFileNameDisplayStyle { get; set; } = default(FileNameDisplayStyle);
        /// <summary>
        /// FirstRowOnly is the fallback for templates that do not set this option.
        /// </summary>
        public DocumentDataDisplayStyle DocumentDataDisplayStyle { get; set; } = DocumentDataDisplayStyle.FirstRowOnly;
        /// <summary>
        /// Zero here is the enum's default member, the same as default(RevisionSortStyle).
        /// </summary>
        public RevisionSortStyle RevisionSortStyle { get; set; } = 0;

        #endregion
        #region "Derived Properties"

        /// <summary>
        /// This is true when any per-revision column is shown. The outgoing issue and transmittal
        /// columns count as revision columns too, so ShowAnyOutIssues implies ShowAnyRevisions. The
        /// non-short-circuit | evaluates every flag, which has no side effects on these
        /// auto-properties.
        /// </summary>
        public bool ShowAnyRevisions
        {
            get
            {
                // Example: with only ShowOutIssueDate true this returns true, because the
                // out-issue flags are in the list. With only ShowRelatedFileName true it returns
                // false.
                return ShowRevisionCode |
                    ShowRevisionAlternativeCode |
                    ShowRevisionDescription |
                    ShowRevisionDate |
                    ShowRevisionDateReceived |
                    ShowRevisionTransmittalNumber |
                    ShowRevisionStatus |
                    ShowRevisionComment |
                    ShowRevisionFileName |
                    ShowRevisionTags |
                    ShowRevisionNotes |
                    ShowInTransmittals |
                    ShowOutIssueNumber |
                    ShowOutIssueSubject |
                    ShowOutIssueRecipients |
                    ShowOutTransmittalNumber |
                    ShowOutIssueDate |
                    ShowOutIssueReceiptsConfirmed |
                    ShowOutIssueReceiptsOutstanding;
            }
        }

        /// <summary>
        /// This is a subset of ShowAnyRevisions. A new out-issue flag must be added to both lists.
        /// </summary>
        public bool ShowAnyOutIssues
        {
            get
            {
                // Example: ShowOutTransmittalNumber alone makes this true.
                // ShowRevisionTransmittalNumber alone makes it false, because that flag is in
                // ShowAnyRevisions only.
                return ShowOutIssueNumber |
                    ShowOutIssueSubject |
                    ShowOutIssueRecipients |
                    ShowOutTransmittalNumber |
                    ShowOutIssueDate |
                    ShowOutIssueReceiptsConfirmed |
                    ShowOutIssueReceiptsOutstanding;
            }
        }

        /// <summary>
        /// True when any of the four titles is visible. LoadReportTemplate reads it to decide
        /// whether title columns can be merged, so the Show flags must be loaded before that check.
        /// </summary>
        public bool ShowAnyTitles
        {
            // This reads the Show flags, not the sorted field list, so its answer comes from the
            // IsFieldVisible results.
            get { return ShowTitle1 | ShowTitle2 | ShowTitle3 | ShowTitle4; }
        }

        /// <summary>
        /// Row offsets stack the shown titles on separate rows below the first title row. Title2
        /// moves down one row only if Title1 also takes a row above it.
        /// </summary>
        public int Title2RowOffset
        {
            // Example: with Title2 shown and Title1 hidden, this is 0, so Title2 sits on the first
            // title row.
            get { return ShowTitle1 && ShowTitle2 ? 1 : 0; }
        }

        /// <summary>
        /// The offset counts up from Title2's offset. Example: Title1 and Title3 shown with Title2
        /// hidden gives Title2 offset 0 and Title3 offset 1. With all three shown, Title3's offset
        /// is 2.
        /// </summary>
        public int Title3RowOffset
        {
            // Example: with only Title3 shown, Title2RowOffset is 0 and this returns 1. With
            // Title2 and Title3 shown and Title1 hidden, Title2 is 0 and Title3 is 1.
            get { return ShowTitle3 ? Title2RowOffset + 1 : 0; }
        }

        /// <summary>
        /// Example: with all four titles shown, the offsets are Title2 = 1, Title3 = 2 and Title4 =
        /// 3. With only Title4 shown, its offset is 1, because Title3's offset is 0 in that case.
        /// </summary>
        public int Title4RowOffset
        {
            // Math.Max covers a hidden Title3. Example: Title1, Title2 and Title4 shown give
            // Title2 = 1, Title3 = 0 and Title4 = 2.
            get { return ShowTitle4 ? Math.Max(Title2RowOffset, Title3RowOffset) + 1 : 0; }
        }

        /// <summary>
        /// This passes the titles and their visibility flags as parallel arrays in the same order,
        /// Title1 to Title4. TitleDisplayStyle then decides how they are joined. Keep both arrays
        /// the same length and in the same order.
        /// </summary>
        public string FormatTitles(string title1, string title2, string title3, string title4)
        {
            // Both arrays are built fresh on each call, so nothing is cached between rows. Index 0
            // is Title1 in both arrays.
            var allTitles = new string[] { title1, title2, title3, title4 };
            var showTitles = new bool[] { ShowTitle1, ShowTitle2, ShowTitle3, ShowTitle4 };
            // FormatTitles is called on an enum value, so it is an extension method. Its result
            // depends on the style loaded from the template.
            return TitleDisplayStyle.FormatTitles(allTitles, showTitles);
        }

        /// <summary>
        /// True when any related-file column is visible.
        /// </summary>
        public bool ShowAnyRelatedFiles
        {
            // Example: ShowRelatedFileReviewRequired alone makes this true. The revision and
            // out-issue flags have no effect on it.
            get { return ShowRelatedFileCode | ShowRelatedFileName | ShowRelatedFileReviewRequired; }
        }

        #endregion
        #region "Load from Template"

        /// <summary>
        /// Fills every option from the template. It runs in four steps: visibility flags, then
        /// display options, then column placement, then the combined-title column. The order
        /// matters. ShowAnyTitles and TitleDisplayStyle must already be loaded before title columns
        /// can be merged. A second call does not reset column indexes, headers or alignments of
        /// fields that were placed by an earlier call.
        /// </summary>
        public void LoadReportTemplate(ReportTemplate reportConfiguration)
        {
            // The same field collection supplies the visibility flags and the sorted list used for
            // column placement.
            var allFields = reportConfiguration.Fields;

            // load the visible fields
            ShowCategory = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Category);
            // Each flag is looked up by the field enum's integer value. The enum members and these
            // lookups must stay in step.
            ShowNumber = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Number);
            // Every Show flag is overwritten on each call. Visibility therefore never carries over
            // from an earlier template, unlike column placement.
            ShowRevisionCode = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RevisionCode);
            ShowRevisionAlternativeCode = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RevisionAlternativeCode);
            // The title flags must be set here, before the merging check below reads
            // ShowAnyTitles.
            ShowTitle1 = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Title1);
            ShowTitle2 = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Title2);
            ShowTitle3 = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Title3);
            ShowTitle4 = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Title4);
            ShowNotes = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Notes);
            // The revision flags loaded from here on feed ShowAnyRevisions. Each must be loaded
            // before any caller reads that property.
            ShowRevisionDescription = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RevisionDescription);
            ShowRevisionDate = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RevisionDate);
            ShowRevisionDateReceived = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RevisionDateReceived);
            ShowRevisionTransmittalNumber = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RevisionTransmittalNumber);
            ShowRevisionStatus = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RevisionStatus);
            ShowRevisionComment = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RevisionComment);
            ShowRevisionFileName = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RevisionFileName);
            ShowRevisionTags= allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RevisionTags);
            ShowRevisionNotes = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RevisionNotes);
            ShowInTransmittals = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.InTransmittals);
            // The related-file flags are the only inputs to ShowAnyRelatedFiles.
            ShowRelatedFileCode = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RelatedFileCode);
            ShowRelatedFileName = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RelatedFileName);
            ShowRelatedFileReviewRequired = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RelatedFileReviewRequired);
            ShowAlternativeNumber = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.AlternativeNumber);
            ShowTags = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Tags);
            ShowDateArchived = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DateArchived);
            // The out-issue flags are loaded here and read by both ShowAnyOutIssues and
            // ShowAnyRevisions.
            ShowOutIssueNumber = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.OutIssueNumber);
            ShowOutIssueSubject = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.OutIssueSubject);
            ShowOutIssueRecipients = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.OutIssueRecipients);
            ShowOutTransmittalNumber = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.OutTransmittalNumber);
            ShowOutIssueDate = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.OutIssueDate);
            ShowOutIssueReceiptsConfirmed = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.OutIssueReceiptsConfirmed);
            ShowOutIssueReceiptsOutstanding = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.OutIssueReceiptsOutstanding);
            // The sign-off flags are loaded role by role, four lookups per role, each by its own
            // enum value.
            ShowCreatedBy = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.CreatedBy);
            ShowCreatedDate = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.CreatedDate);
            ShowCreatedCertification = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.CreatedCertification);
            ShowCreatedSignature = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.CreatedSignature);
            ShowDrawnBy = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DrawnBy);
            ShowDrawnDate = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DrawnDate);
            ShowDrawnCertification = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DrawnCertification);
            ShowDrawnSignature = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DrawnSignature);
            ShowCheckedBy = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.CheckedBy);
            ShowCheckedDate = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.CheckedDate);
            ShowCheckedCertification = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.CheckedCertification);
            ShowCheckedSignature = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.CheckedSignature);
            ShowApprovedBy = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.ApprovedBy);
            ShowApprovedDate = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.ApprovedDate);
            ShowApprovedCertification = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.ApprovedCertification);
            ShowApprovedSignature = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.ApprovedSignature);
            ShowDesignedBy = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DesignedBy);
            ShowDesignedDate = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DesignedDate);
            ShowDesignedCertification = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DesignedCertification);
            ShowDesignedSignature = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DesignedSignature);
            ShowVerifiedBy = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.VerifiedBy);
            ShowVerifiedDate = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.VerifiedDate);
            ShowVerifiedCertification = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.VerifiedCertification);
            ShowVerifiedSignature = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.VerifiedSignature);
            ShowDirectedBy = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DirectedBy);
            ShowDirectedDate = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DirectedDate);
            ShowDirectedCertification = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DirectedCertification);
            ShowDirectedSignature = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DirectedSignature);
            ShowAuthorisedBy = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.AuthorisedBy);
            ShowAuthorisedDate = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.AuthorisedDate);
            ShowAuthorisedCertification = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.AuthorisedCertification);
            ShowAuthorisedSignature = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.AuthorisedSignature);
            // The sheet, quantity and money flags use the same lookup. A field that IsFieldVisible
            // reports as hidden gets false.
            ShowSheetNumber = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.SheetNumber);
            ShowSheetTotal = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.SheetTotal);
            ShowQuantity = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Quantity);
            ShowIntegerNumber = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.IntegerNumber);
            ShowDecimalNumber = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DecimalNumber);
            ShowCost = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Cost);
            ShowPrice = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Price);
            ShowAmount = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Amount);
            ShowAmountPaid = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.AmountPaid);
            ShowSubtotal = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Subtotal);
            ShowTax = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Tax);
            ShowTotal = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Total);
            ShowIsAssigned = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.IsAssigned);
            ShowIsFlagged = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.IsFlagged);
            ShowIsReleased = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.IsReleased);
            ShowDateAccepted = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DateAccepted);
            ShowDateCopyrighted = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DateCopyrighted);
            ShowDateSubmitted = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DateSubmitted);
            ShowDateReleased = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DateReleased);
            ShowDateTaken = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DateTaken);
            // The alphabetical metadata flags run from here to YearReleased, in the same order as
            // the property declarations.
            ShowAbstract = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Abstract);
            ShowAccount = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Account);
            ShowAlbum = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Album);
            ShowAlternative = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Alternative);
            ShowArtist = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Artist);
            ShowAuthor = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Author);
            ShowAvailable = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Available);
            ShowCast = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Cast);
            ShowClassification = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Classification);
            ShowClient = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Client);
            ShowComment = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Comment);
            ShowCompilation = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Compilation);
            ShowComposer = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Composer);
            ShowContact = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Contact);
            ShowContributor = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Contributor);
            ShowCopyright = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Copyright);
            ShowCoverage = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Coverage);
            ShowDepartment = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Department);
            ShowDescription = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Description);
            ShowDiscNumber = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.DiscNumber);
            ShowDiscipline = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Discipline);
            ShowDivision = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Division);
            ShowEpisodeId = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.EpisodeId);
            ShowEpisodeNumber = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.EpisodeNumber);
            ShowEvent = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Event);
            ShowExtent = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Extent);
            ShowFormat = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Format);
            ShowGenre = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Genre);
            ShowGrouping = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Grouping);
            ShowIdentifier = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Identifier);
            ShowImportance = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Importance);
            ShowIssued = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Issued);
            ShowLabel = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Label);
            ShowLanguage = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Language);
            ShowLicense = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.License);
            ShowLocation = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Location);
            ShowMediator = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Mediator);
            ShowMedium = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Medium);
            ShowModified = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Modified);
            ShowMonth = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Month);
            ShowMultilineText = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.MultilineText);
            ShowNetwork = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Network);
            ShowOrientation = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Orientation);
            ShowPriority = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Priority);
            ShowProducer = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Producer);
            ShowProvenance = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Provenance);
            ShowPublisher = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Publisher);
            ShowReferences = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.References);
            ShowRelation = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Relation);
            ShowRemark = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Remark);
            ShowReplaces = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Replaces);
            ShowRights = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Rights);
            ShowRightsHolder = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.RightsHolder);
            ShowScale = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Scale);
            ShowScreenwriter = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Screenwriter);
            ShowSeason = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Season);
            ShowSensitivity = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Sensitivity);
            // ShowShow reads the enum member named Show.
            ShowShow = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Show);
            ShowSource = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Source);
            ShowSpatial = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Spatial);
            ShowSubject = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Subject);
            ShowSummary = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Summary);
            ShowTemporal = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Temporal);
            ShowTime = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Time);
            ShowTrackNumber = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.TrackNumber);
            ShowType = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Type);
            ShowURL = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.URL);
            ShowValid = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Valid);
            ShowWorkflowStatus = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.WorkflowStatus);
            ShowYear = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.Year);
            ShowYearMonth = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.YearMonth);
            // YearReleased is the last flag loaded. The options are read next.
            ShowYearReleased = allFields.IsFieldVisible((int)ReportTemplateDocumentRegisterXlsxField.YearReleased);

            // load the options
            var allOptions = reportConfiguration.Options;
            // Each option falls back to the property's current value when the template does not
            // supply one. That current value is the initializer default on a new instance.
            RevisionsToShow = allOptions.ToEnumValue<DocumentRevisionsToShow>(
                (int)ReportTemplateDocumentRegisterXlsxOption.RevisionsToShow, RevisionsToShow);
            // This must be read before the title-merging step below, because that step and the
            // final title block both test it.
            TitleDisplayStyle = allOptions.ToEnumValue<XlsxTitleDisplayStyle>(
                (int)ReportTemplateDocumentRegisterXlsxOption.TitleDisplayStyle, TitleDisplayStyle);
            // The transmittal style falls back to the value 0 on a new instance, because its
            // property has no initializer.
            TransmittalDisplayStyle = allOptions.ToEnumValue<XlsxTransmittalDisplayStyle>(
                (int)ReportTemplateDocumentRegisterXlsxOption.TransmittalDisplayStyle, TransmittalDisplayStyle);
            // The revision file-name style and the related file-name style are read from separate
            // option keys. Changing one does not affect the other.
            RevisionFileNameDisplayStyle = allOptions.ToEnumValue<FileNameDisplayStyle>(
                (int)ReportTemplateDocumentRegisterXlsxOption.RevisionFileNameDisplayStyle, RevisionFileNameDisplayStyle);
            RelatedFileNameDisplayStyle = allOptions.ToEnumValue<FileNameDisplayStyle>(
                (int)ReportTemplateDocumentRegisterXlsxOption.RelatedFileNameDisplayStyle, RelatedFileNameDisplayStyle);
            // DocumentDataDisplayStyle falls back to FirstRowOnly on a new instance.
            DocumentDataDisplayStyle = allOptions.ToEnumValue<DocumentDataDisplayStyle>(
                (int)ReportTemplateDocumentRegisterXlsxOption.DocumentDataDisplayStyle, DocumentDataDisplayStyle);
            // RevisionSortStyle is the last option read. Nothing later in this method uses it.
            RevisionSortStyle = allOptions.ToEnumValue<RevisionSortStyle>(
                (int)ReportTemplateDocumentRegisterXlsxOption.RevisionSortStyle, RevisionSortStyle);

            // populate all of the headers, columns and alignments
            var arrangedFields = allFields.GetSortedVisibleFields();

            // remove any other fields if we are going to show all of the titles on a single field
            if (ShowAnyTitles && TitleDisplayStyle != XlsxTitleDisplayStyle.SeparateCellsInColumns)
            {
                // Title fields in their sorted order. The first one found keeps its slot, and
                // later ones are removed so that all titles share one column.
                var titleFields = new List<ReportTemplateField>();
                // Positions are taken before any removal, so fieldNumber + 1 matches the column
                // the first title will keep. It comes before the other titles, so removing them
                // does not shift its position.
                for (var fieldNumber = 0; fieldNumber < arrangedFields.Count; fieldNumber++)
                {
                    // The field's integer code is cast back to the enum. Fields that match no
                    // title case fall through the switch and are ignored.
                    var field = arrangedFields[fieldNumber];
                    switch ((ReportTemplateDocumentRegisterXlsxField)(field.Field))
                    {
                        case ReportTemplateDocumentRegisterXlsxField.Title1:
                        case ReportTemplateDocumentRegisterXlsxField.Title2:
                        case ReportTemplateDocumentRegisterXlsxField.Title3:
                        case ReportTemplateDocumentRegisterXlsxField.Title4:
                            // Every title is collected, the first included, so titleFields[0] is
                            // always the title that keeps its column.
                            titleFields.Add(field);
                            // Only the first title found sets the shared index. Example: sorted
                            // fields Number, Title2, Category, Title1 give titles column 2 for all
                            // four ColumnIndexTitle values.
                            if (titleFields.Count == 1)
                            {   // set the column index of all the title here since they will all be in the same place
                                // Example: a first title at sorted position 1 gives column 2.
                                int columnIndex = fieldNumber + 1;
                                // The chained assignment sets all four title indexes, shown or
                                // not. The surviving title's index is set again, to the same
                                // value, in the main switch.
                                ColumnIndexTitle4 = ColumnIndexTitle3 = ColumnIndexTitle2 = ColumnIndexTitle1 = columnIndex;
                            }
                            break;
                    }
                }

                // The loop starts at 1 so that the first title stays in the list. Later fields
                // shift left by one for each title removed.
                for (var fieldNumber = 1; fieldNumber < titleFields.Count; fieldNumber++)
                {
                    // Removed titles never reach the main switch, so their header and alignment
                    // are copied here. Their column index was already set by the first loop.
                    LoadTitleHeader(titleFields[fieldNumber]);
                    // Remove deletes by reference. Example: Number, Title1, Title2, Category
                    // becomes Number, Title1, Category, and Category moves from column 4 to column
                    // 3.
                    arrangedFields.Remove(titleFields[fieldNumber]);
                }
            }

            // put the main fields into the right columns
            MaxColumnIndex = arrangedFields.Count;
            // Column numbers are assigned after the title fields are removed, so they come out
            // contiguous from 1 to MaxColumnIndex. Fields not listed in the switch take a column
            // number but set no property.
            for (int fieldNumber = 0; fieldNumber < arrangedFields.Count; fieldNumber++)
            {
                // Fields arrive in template sort order and columnIndex is their position, so the
                // sheet's column order is the template's order.
                var field = arrangedFields[fieldNumber];
                // Columns are 1-based. The first arranged field goes in column 1.
                var columnIndex = fieldNumber + 1;
                // This switch is the only place where a non-title field's ColumnIndex, Header and
                // AlignHorz are written. A new field needs a case here as well as a flag load
                // above.
                switch ((ReportTemplateDocumentRegisterXlsxField)(field.Field))
                {
                    // Example: Category third in sorted order gets ColumnIndexCategory 3, plus its
                    // template header and converted alignment.
                    case ReportTemplateDocumentRegisterXlsxField.Category:
                        ColumnIndexCategory = columnIndex;
                        HeaderCategory = field.Header;
                        AlignHorzCategory = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // Number is placed like any other field. Its position is never fixed to column
                    // 1.
                    case ReportTemplateDocumentRegisterXlsxField.Number:
                        ColumnIndexNumber = columnIndex;
                        HeaderNumber = field.Header;
                        AlignHorzNumber = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // The revision code cases fill the columns that ShowAnyRevisions reports as
                    // present.
                    case ReportTemplateDocumentRegisterXlsxField.RevisionCode:
                        ColumnIndexRevisionCode = columnIndex;
                        HeaderRevisionCode = field.Header;
                        AlignHorzRevisionCode = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RevisionAlternativeCode:
                        ColumnIndexRevisionAlternativeCode = columnIndex;
                        HeaderRevisionAlternativeCode = field.Header;
                        AlignHorzRevisionAlternativeCode = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // When titles are combined, only the surviving title reaches this switch. Its
                    // index here equals the shared index set earlier, because it sits before every
                    // removed title.
                    case ReportTemplateDocumentRegisterXlsxField.Title1:
                        // In separate-cells mode each shown title gets its own column here. In
                        // combined mode this writes the shared index again with the same value.
                        ColumnIndexTitle1 = columnIndex;
                        HeaderTitle1 = field.Header;
                        AlignHorzTitle1 = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // Title2 reaches this case either as a separate column or as the surviving
                    // combined title, when it sorts before every other shown title.
                    case ReportTemplateDocumentRegisterXlsxField.Title2:
                        ColumnIndexTitle2 = columnIndex;
                        HeaderTitle2 = field.Header;
                        AlignHorzTitle2 = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // Title3 follows the same two cases as Title2.
                    case ReportTemplateDocumentRegisterXlsxField.Title3:
                        ColumnIndexTitle3 = columnIndex;
                        HeaderTitle3 = field.Header;
                        AlignHorzTitle3 = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // Title4 follows the same two cases as well. Only one title at most reaches
                    // this switch in combined mode.
                    case ReportTemplateDocumentRegisterXlsxField.Title4:
                        ColumnIndexTitle4 = columnIndex;
                        HeaderTitle4 = field.Header;
                        AlignHorzTitle4 = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // The document Notes case writes only the Notes members, never the revision
                    // notes members.
                    case ReportTemplateDocumentRegisterXlsxField.Notes:
                        ColumnIndexNotes = columnIndex;
                        HeaderNotes = field.Header;
                        AlignHorzNotes = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // Each revision field gets its own column, header and alignment. Their number
                    // and order come from the template.
                    case ReportTemplateDocumentRegisterXlsxField.RevisionDescription:
                        ColumnIndexRevisionDescription = columnIndex;
                        HeaderRevisionDescription = field.Header;
                        AlignHorzRevisionDescription = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RevisionDate:
                        ColumnIndexRevisionDate = columnIndex;
                        HeaderRevisionDate = field.Header;
                        AlignHorzRevisionDate = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RevisionDateReceived:
                        ColumnIndexRevisionDateReceived = columnIndex;
                        HeaderRevisionDateReceived = field.Header;
                        AlignHorzRevisionDateReceived = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RevisionTransmittalNumber:
                        ColumnIndexRevisionTransmittalNumber = columnIndex;
                        HeaderRevisionTransmittalNumber = field.Header;
                        AlignHorzRevisionTransmittalNumber = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RevisionStatus:
                        ColumnIndexRevisionStatus = columnIndex;
                        HeaderRevisionStatus = field.Header;
                        AlignHorzRevisionStatus = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RevisionComment:
                        ColumnIndexRevisionComment = columnIndex;
                        HeaderRevisionComment = field.Header;
                        AlignHorzRevisionComment = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RevisionFileName:
                        ColumnIndexRevisionFileName = columnIndex;
                        HeaderRevisionFileName = field.Header;
                        AlignHorzRevisionFileName = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RevisionTags:
                        ColumnIndexRevisionTags = columnIndex;
                        HeaderRevisionTags = field.Header;
                        AlignHorzRevisionTags = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RevisionNotes:
                        ColumnIndexRevisionNotes = columnIndex;
                        HeaderRevisionNotes = field.Header;
                        AlignHorzRevisionNotes = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // InTransmittals is placed like the revision fields around it.
                    case ReportTemplateDocumentRegisterXlsxField.InTransmittals:
                        ColumnIndexInTransmittals = columnIndex;
                        HeaderInTransmittals = field.Header;
                        AlignHorzInTransmittals = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // The related-file cases fill the columns that ShowAnyRelatedFiles reports as
                    // present.
                    case ReportTemplateDocumentRegisterXlsxField.RelatedFileCode:
                        ColumnIndexRelatedFileCode = columnIndex;
                        HeaderRelatedFileCode = field.Header;
                        AlignHorzRelatedFileCode = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RelatedFileName:
                        ColumnIndexRelatedFileName = columnIndex;
                        HeaderRelatedFileName = field.Header;
                        AlignHorzRelatedFileName = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RelatedFileReviewRequired:
                        ColumnIndexRelatedFileReviewRequired = columnIndex;
                        HeaderRelatedFileReviewRequired = field.Header;
                        AlignHorzRelatedFileReviewRequired = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.AlternativeNumber:
                        ColumnIndexAlternativeNumber = columnIndex;
                        HeaderAlternativeNumber = field.Header;
                        AlignHorzAlternativeNumber = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Tags:
                        ColumnIndexTags = columnIndex;
                        HeaderTags = field.Header;
                        AlignHorzTags = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DateArchived:
                        ColumnIndexDateArchived = columnIndex;
                        HeaderDateArchived = field.Header;
                        AlignHorzDateArchived = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // The out-issue cases fill the columns that ShowAnyOutIssues reports as
                    // present.
                    case ReportTemplateDocumentRegisterXlsxField.OutIssueNumber:
                        ColumnIndexOutIssueNumber = columnIndex;
                        HeaderOutIssueNumber = field.Header;
                        AlignHorzOutIssueNumber = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.OutIssueSubject:
                        ColumnIndexOutIssueSubject = columnIndex;
                        HeaderOutIssueSubject = field.Header;
                        AlignHorzOutIssueSubject = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.OutIssueRecipients:
                        ColumnIndexOutIssueRecipients = columnIndex;
                        HeaderOutIssueRecipients = field.Header;
                        AlignHorzOutIssueRecipients = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.OutTransmittalNumber:
                        ColumnIndexOutTransmittalNumber = columnIndex;
                        HeaderOutTransmittalNumber = field.Header;
                        AlignHorzOutTransmittalNumber = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.OutIssueDate:
                        ColumnIndexOutIssueDate = columnIndex;
                        HeaderOutIssueDate = field.Header;
                        AlignHorzOutIssueDate = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.OutIssueReceiptsConfirmed:
                        ColumnIndexOutIssueReceiptsConfirmed = columnIndex;
                        HeaderOutIssueReceiptsConfirmed = field.Header;
                        AlignHorzOutIssueReceiptsConfirmed = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.OutIssueReceiptsOutstanding:
                        ColumnIndexOutIssueReceiptsOutstanding = columnIndex;
                        HeaderOutIssueReceiptsOutstanding = field.Header;
                        AlignHorzOutIssueReceiptsOutstanding = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // The sign-off cases run role by role, four per role. Each case is
                    // independent, so any subset of a role's columns can appear.
                    case ReportTemplateDocumentRegisterXlsxField.CreatedBy:
                        ColumnIndexCreatedBy = columnIndex;
                        HeaderCreatedBy = field.Header;
                        AlignHorzCreatedBy = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.CreatedDate:
                        ColumnIndexCreatedDate = columnIndex;
                        HeaderCreatedDate = field.Header;
                        AlignHorzCreatedDate = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.CreatedCertification:
                        ColumnIndexCreatedCertification = columnIndex;
                        HeaderCreatedCertification = field.Header;
                        AlignHorzCreatedCertification = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.CreatedSignature:
                        ColumnIndexCreatedSignature = columnIndex;
                        HeaderCreatedSignature = field.Header;
                        AlignHorzCreatedSignature = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DrawnBy:
                        ColumnIndexDrawnBy = columnIndex;
                        HeaderDrawnBy = field.Header;
                        AlignHorzDrawnBy = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DrawnDate:
                        ColumnIndexDrawnDate = columnIndex;
                        HeaderDrawnDate = field.Header;
                        AlignHorzDrawnDate = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DrawnCertification:
                        ColumnIndexDrawnCertification = columnIndex;
                        HeaderDrawnCertification = field.Header;
                        AlignHorzDrawnCertification = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DrawnSignature:
                        ColumnIndexDrawnSignature = columnIndex;
                        HeaderDrawnSignature = field.Header;
                        AlignHorzDrawnSignature = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.CheckedBy:
                        ColumnIndexCheckedBy = columnIndex;
                        HeaderCheckedBy = field.Header;
                        AlignHorzCheckedBy = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.CheckedDate:
                        ColumnIndexCheckedDate = columnIndex;
                        HeaderCheckedDate = field.Header;
                        AlignHorzCheckedDate = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.CheckedCertification:
                        ColumnIndexCheckedCertification = columnIndex;
                        HeaderCheckedCertification = field.Header;
                        AlignHorzCheckedCertification = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.CheckedSignature:
                        ColumnIndexCheckedSignature = columnIndex;
                        HeaderCheckedSignature = field.Header;
                        AlignHorzCheckedSignature = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.ApprovedBy:
                        ColumnIndexApprovedBy = columnIndex;
                        HeaderApprovedBy = field.Header;
                        AlignHorzApprovedBy = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.ApprovedDate:
                        ColumnIndexApprovedDate = columnIndex;
                        HeaderApprovedDate = field.Header;
                        AlignHorzApprovedDate = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.ApprovedCertification:
                        ColumnIndexApprovedCertification = columnIndex;
                        HeaderApprovedCertification = field.Header;
                        AlignHorzApprovedCertification = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.ApprovedSignature:
                        ColumnIndexApprovedSignature = columnIndex;
                        HeaderApprovedSignature = field.Header;
                        AlignHorzApprovedSignature = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DesignedBy:
                        ColumnIndexDesignedBy = columnIndex;
                        HeaderDesignedBy = field.Header;
                        AlignHorzDesignedBy = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DesignedDate:
                        ColumnIndexDesignedDate = columnIndex;
                        HeaderDesignedDate = field.Header;
                        AlignHorzDesignedDate = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DesignedCertification:
                        ColumnIndexDesignedCertification = columnIndex;
                        HeaderDesignedCertification = field.Header;
                        AlignHorzDesignedCertification = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DesignedSignature:
                        ColumnIndexDesignedSignature = columnIndex;
                        HeaderDesignedSignature = field.Header;
                        AlignHorzDesignedSignature = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.VerifiedBy:
                        ColumnIndexVerifiedBy = columnIndex;
                        HeaderVerifiedBy = field.Header;
                        AlignHorzVerifiedBy = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.VerifiedDate:
                        ColumnIndexVerifiedDate = columnIndex;
                        HeaderVerifiedDate = field.Header;
                        AlignHorzVerifiedDate = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.VerifiedCertification:
                        ColumnIndexVerifiedCertification = columnIndex;
                        HeaderVerifiedCertification = field.Header;
                        AlignHorzVerifiedCertification = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.VerifiedSignature:
                        ColumnIndexVerifiedSignature = columnIndex;
                        HeaderVerifiedSignature = field.Header;
                        AlignHorzVerifiedSignature = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DirectedBy:
                        ColumnIndexDirectedBy = columnIndex;
                        HeaderDirectedBy = field.Header;
                        AlignHorzDirectedBy = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DirectedDate:
                        ColumnIndexDirectedDate = columnIndex;
                        HeaderDirectedDate = field.Header;
                        AlignHorzDirectedDate = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DirectedCertification:
                        ColumnIndexDirectedCertification = columnIndex;
                        HeaderDirectedCertification = field.Header;
                        AlignHorzDirectedCertification = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DirectedSignature:
                        ColumnIndexDirectedSignature = columnIndex;
                        HeaderDirectedSignature = field.Header;
                        AlignHorzDirectedSignature = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.AuthorisedBy:
                        ColumnIndexAuthorisedBy = columnIndex;
                        HeaderAuthorisedBy = field.Header;
                        AlignHorzAuthorisedBy = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.AuthorisedDate:
                        ColumnIndexAuthorisedDate = columnIndex;
                        HeaderAuthorisedDate = field.Header;
                        AlignHorzAuthorisedDate = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.AuthorisedCertification:
                        ColumnIndexAuthorisedCertification = columnIndex;
                        HeaderAuthorisedCertification = field.Header;
                        AlignHorzAuthorisedCertification = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.AuthorisedSignature:
                        ColumnIndexAuthorisedSignature = columnIndex;
                        HeaderAuthorisedSignature = field.Header;
                        AlignHorzAuthorisedSignature = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // The sheet, quantity and money cases are placed the same way as text fields.
                    case ReportTemplateDocumentRegisterXlsxField.SheetNumber:
                        ColumnIndexSheetNumber = columnIndex;
                        HeaderSheetNumber = field.Header;
                        AlignHorzSheetNumber = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.SheetTotal:
                        ColumnIndexSheetTotal = columnIndex;
                        HeaderSheetTotal = field.Header;
                        AlignHorzSheetTotal = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Quantity:
                        ColumnIndexQuantity = columnIndex;
                        HeaderQuantity = field.Header;
                        AlignHorzQuantity = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.IntegerNumber:
                        ColumnIndexIntegerNumber = columnIndex;
                        HeaderIntegerNumber = field.Header;
                        AlignHorzIntegerNumber = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DecimalNumber:
                        ColumnIndexDecimalNumber = columnIndex;
                        HeaderDecimalNumber = field.Header;
                        AlignHorzDecimalNumber = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Cost:
                        ColumnIndexCost = columnIndex;
                        HeaderCost = field.Header;
                        AlignHorzCost = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Price:
                        ColumnIndexPrice = columnIndex;
                        HeaderPrice = field.Header;
                        AlignHorzPrice = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Amount:
                        ColumnIndexAmount = columnIndex;
                        HeaderAmount = field.Header;
                        AlignHorzAmount = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.AmountPaid:
                        ColumnIndexAmountPaid = columnIndex;
                        HeaderAmountPaid = field.Header;
                        AlignHorzAmountPaid = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Subtotal:
                        ColumnIndexSubtotal = columnIndex;
                        HeaderSubtotal = field.Header;
                        AlignHorzSubtotal = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Tax:
                        ColumnIndexTax = columnIndex;
                        HeaderTax = field.Header;
                        AlignHorzTax = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Total:
                        ColumnIndexTotal = columnIndex;
                        HeaderTotal = field.Header;
                        AlignHorzTotal = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // The three Is fields are placed here. How their values are written to cells
                    // is not decided in this class.
                    case ReportTemplateDocumentRegisterXlsxField.IsAssigned:
                        ColumnIndexIsAssigned = columnIndex;
                        HeaderIsAssigned = field.Header;
                        AlignHorzIsAssigned = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.IsFlagged:
                        ColumnIndexIsFlagged = columnIndex;
                        HeaderIsFlagged = field.Header;
                        AlignHorzIsFlagged = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.IsReleased:
                        ColumnIndexIsReleased = columnIndex;
                        HeaderIsReleased = field.Header;
                        AlignHorzIsReleased = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DateAccepted:
                        ColumnIndexDateAccepted = columnIndex;
                        HeaderDateAccepted = field.Header;
                        AlignHorzDateAccepted = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DateCopyrighted:
                        ColumnIndexDateCopyrighted = columnIndex;
                        HeaderDateCopyrighted = field.Header;
                        AlignHorzDateCopyrighted = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DateSubmitted:
                        ColumnIndexDateSubmitted = columnIndex;
                        HeaderDateSubmitted = field.Header;
                        AlignHorzDateSubmitted = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DateReleased:
                        ColumnIndexDateReleased = columnIndex;
                        HeaderDateReleased = field.Header;
                        AlignHorzDateReleased = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DateTaken:
                        ColumnIndexDateTaken = columnIndex;
                        HeaderDateTaken = field.Header;
                        AlignHorzDateTaken = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // The alphabetical metadata cases run from Abstract to YearReleased, one per
                    // field.
                    case ReportTemplateDocumentRegisterXlsxField.Abstract:
                        ColumnIndexAbstract = columnIndex;
                        HeaderAbstract = field.Header;
                        AlignHorzAbstract = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Account:
                        ColumnIndexAccount = columnIndex;
                        HeaderAccount = field.Header;
                        AlignHorzAccount = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Album:
                        ColumnIndexAlbum = columnIndex;
                        HeaderAlbum = field.Header;
                        AlignHorzAlbum = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Alternative:
                        ColumnIndexAlternative = columnIndex;
                        HeaderAlternative = field.Header;
                        AlignHorzAlternative = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Artist:
                        ColumnIndexArtist = columnIndex;
                        HeaderArtist = field.Header;
                        AlignHorzArtist = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Author:
                        ColumnIndexAuthor = columnIndex;
                        HeaderAuthor = field.Header;
                        AlignHorzAuthor = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Available:
                        ColumnIndexAvailable = columnIndex;
                        HeaderAvailable = field.Header;
                        AlignHorzAvailable = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Cast:
                        ColumnIndexCast = columnIndex;
                        HeaderCast = field.Header;
                        AlignHorzCast = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Classification:
                        ColumnIndexClassification = columnIndex;
                        HeaderClassification = field.Header;
                        AlignHorzClassification = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Client:
                        ColumnIndexClient = columnIndex;
                        HeaderClient = field.Header;
                        AlignHorzClient = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Comment:
                        ColumnIndexComment = columnIndex;
                        HeaderComment = field.Header;
                        AlignHorzComment = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Compilation:
                        ColumnIndexCompilation = columnIndex;
                        HeaderCompilation = field.Header;
                        AlignHorzCompilation = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Composer:
                        ColumnIndexComposer = columnIndex;
                        HeaderComposer = field.Header;
                        AlignHorzComposer = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Contact:
                        ColumnIndexContact = columnIndex;
                        HeaderContact = field.Header;
                        AlignHorzContact = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Contributor:
                        ColumnIndexContributor = columnIndex;
                        HeaderContributor = field.Header;
                        AlignHorzContributor = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Copyright:
                        ColumnIndexCopyright = columnIndex;
                        HeaderCopyright = field.Header;
                        AlignHorzCopyright = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Coverage:
                        ColumnIndexCoverage = columnIndex;
                        HeaderCoverage = field.Header;
                        AlignHorzCoverage = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Department:
                        ColumnIndexDepartment = columnIndex;
                        HeaderDepartment = field.Header;
                        AlignHorzDepartment = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Description:
                        ColumnIndexDescription = columnIndex;
                        HeaderDescription = field.Header;
                        AlignHorzDescription = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.DiscNumber:
                        ColumnIndexDiscNumber = columnIndex;
                        HeaderDiscNumber = field.Header;
                        AlignHorzDiscNumber = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Discipline:
                        ColumnIndexDiscipline = columnIndex;
                        HeaderDiscipline = field.Header;
                        AlignHorzDiscipline = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Division:
                        ColumnIndexDivision = columnIndex;
                        HeaderDivision = field.Header;
                        AlignHorzDivision = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.EpisodeId:
                        ColumnIndexEpisodeId = columnIndex;
                        HeaderEpisodeId = field.Header;
                        AlignHorzEpisodeId = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.EpisodeNumber:
                        ColumnIndexEpisodeNumber = columnIndex;
                        HeaderEpisodeNumber = field.Header;
                        AlignHorzEpisodeNumber = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Event:
                        ColumnIndexEvent = columnIndex;
                        HeaderEvent = field.Header;
                        AlignHorzEvent = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Extent:
                        ColumnIndexExtent = columnIndex;
                        HeaderExtent = field.Header;
                        AlignHorzExtent = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Format:
                        ColumnIndexFormat = columnIndex;
                        HeaderFormat = field.Header;
                        AlignHorzFormat = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Genre:
                        ColumnIndexGenre = columnIndex;
                        HeaderGenre = field.Header;
                        AlignHorzGenre = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Grouping:
                        ColumnIndexGrouping = columnIndex;
                        HeaderGrouping = field.Header;
                        AlignHorzGrouping = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Identifier:
                        ColumnIndexIdentifier = columnIndex;
                        HeaderIdentifier = field.Header;
                        AlignHorzIdentifier = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Importance:
                        ColumnIndexImportance = columnIndex;
                        HeaderImportance = field.Header;
                        AlignHorzImportance = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Issued:
                        ColumnIndexIssued = columnIndex;
                        HeaderIssued = field.Header;
                        AlignHorzIssued = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Label:
                        ColumnIndexLabel = columnIndex;
                        HeaderLabel = field.Header;
                        AlignHorzLabel = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Language:
                        ColumnIndexLanguage = columnIndex;
                        HeaderLanguage = field.Header;
                        AlignHorzLanguage = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.License:
                        ColumnIndexLicense = columnIndex;
                        HeaderLicense = field.Header;
                        AlignHorzLicense = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Location:
                        ColumnIndexLocation = columnIndex;
                        HeaderLocation = field.Header;
                        AlignHorzLocation = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Mediator:
                        ColumnIndexMediator = columnIndex;
                        HeaderMediator = field.Header;
                        AlignHorzMediator = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Medium:
                        ColumnIndexMedium = columnIndex;
                        HeaderMedium = field.Header;
                        AlignHorzMedium = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Modified:
                        ColumnIndexModified = columnIndex;
                        HeaderModified = field.Header;
                        AlignHorzModified = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Month:
                        ColumnIndexMonth = columnIndex;
                        HeaderMonth = field.Header;
                        AlignHorzMonth = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.MultilineText:
                        ColumnIndexMultilineText = columnIndex;
                        HeaderMultilineText = field.Header;
                        AlignHorzMultilineText = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Network:
                        ColumnIndexNetwork = columnIndex;
                        HeaderNetwork = field.Header;
                        AlignHorzNetwork = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Orientation:
                        ColumnIndexOrientation = columnIndex;
                        HeaderOrientation = field.Header;
                        AlignHorzOrientation = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Priority:
                        ColumnIndexPriority = columnIndex;
                        HeaderPriority = field.Header;
                        AlignHorzPriority = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Producer:
                        ColumnIndexProducer = columnIndex;
                        HeaderProducer = field.Header;
                        AlignHorzProducer = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Provenance:
                        ColumnIndexProvenance = columnIndex;
                        HeaderProvenance = field.Header;
                        AlignHorzProvenance = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Publisher:
                        ColumnIndexPublisher = columnIndex;
                        HeaderPublisher = field.Header;
                        AlignHorzPublisher = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.References:
                        ColumnIndexReferences = columnIndex;
                        HeaderReferences = field.Header;
                        AlignHorzReferences = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Relation:
                        ColumnIndexRelation = columnIndex;
                        HeaderRelation = field.Header;
                        AlignHorzRelation = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Remark:
                        ColumnIndexRemark = columnIndex;
                        HeaderRemark = field.Header;
                        AlignHorzRemark = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Replaces:
                        ColumnIndexReplaces = columnIndex;
                        HeaderReplaces = field.Header;
                        AlignHorzReplaces = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Rights:
                        ColumnIndexRights = columnIndex;
                        HeaderRights = field.Header;
                        AlignHorzRights = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.RightsHolder:
                        ColumnIndexRightsHolder = columnIndex;
                        HeaderRightsHolder = field.Header;
                        AlignHorzRightsHolder = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Scale:
                        ColumnIndexScale = columnIndex;
                        HeaderScale = field.Header;
                        AlignHorzScale = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Screenwriter:
                        ColumnIndexScreenwriter = columnIndex;
                        HeaderScreenwriter = field.Header;
                        AlignHorzScreenwriter = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Season:
                        ColumnIndexSeason = columnIndex;
                        HeaderSeason = field.Header;
                        AlignHorzSeason = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Sensitivity:
                        ColumnIndexSensitivity = columnIndex;
                        HeaderSensitivity = field.Header;
                        AlignHorzSensitivity = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // This case handles the field named Show.
                    case ReportTemplateDocumentRegisterXlsxField.Show:
                        ColumnIndexShow = columnIndex;
                        HeaderShow = field.Header;
                        AlignHorzShow = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Source:
                        ColumnIndexSource = columnIndex;
                        HeaderSource = field.Header;
                        AlignHorzSource = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Spatial:
                        ColumnIndexSpatial = columnIndex;
                        HeaderSpatial = field.Header;
                        AlignHorzSpatial = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Subject:
                        ColumnIndexSubject = columnIndex;
                        HeaderSubject = field.Header;
                        AlignHorzSubject = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Summary:
                        ColumnIndexSummary = columnIndex;
                        HeaderSummary = field.Header;
                        AlignHorzSummary = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Temporal:
                        ColumnIndexTemporal = columnIndex;
                        HeaderTemporal = field.Header;
                        AlignHorzTemporal = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Time:
                        ColumnIndexTime = columnIndex;
                        HeaderTime = field.Header;
                        AlignHorzTime = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.TrackNumber:
                        ColumnIndexTrackNumber = columnIndex;
                        HeaderTrackNumber = field.Header;
                        AlignHorzTrackNumber = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Type:
                        ColumnIndexType = columnIndex;
                        HeaderType = field.Header;
                        AlignHorzType = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.URL:
                        ColumnIndexURL = columnIndex;
                        HeaderURL = field.Header;
                        AlignHorzURL = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Valid:
                        ColumnIndexValid = columnIndex;
                        HeaderValid = field.Header;
                        AlignHorzValid = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.WorkflowStatus:
                        ColumnIndexWorkflowStatus = columnIndex;
                        HeaderWorkflowStatus = field.Header;
                        AlignHorzWorkflowStatus = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.Year:
                        ColumnIndexYear = columnIndex;
                        HeaderYear = field.Header;
                        AlignHorzYear = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    case ReportTemplateDocumentRegisterXlsxField.YearMonth:
                        ColumnIndexYearMonth = columnIndex;
                        HeaderYearMonth = field.Header;
                        AlignHorzYearMonth = field.AlignmentHorizontal.ToEPPlus();
                        break;
                    // YearReleased is the last case. After the loop, every placed field has a
                    // column from 1 to MaxColumnIndex.
                    case ReportTemplateDocumentRegisterXlsxField.YearReleased:
                        ColumnIndexYearReleased = columnIndex;
                        HeaderYearReleased = field.Header;
                        AlignHorzYearReleased = field.AlignmentHorizontal.ToEPPlus();
                        break;
                }
            }

            // if we are not showing separate titles, use the one title field for all titles
            if (TitleDisplayStyle != XlsxTitleDisplayStyle.SeparateCellsInColumns)
            {
                // The lowest-numbered title that is shown supplies the shared column, header and
                // alignment. If no title is shown, ColumnIndexTitles stays 0.
                if (ShowTitle1)
                {
                    // Example: with Title2 sorted before Title1, both shown and titles combined,
                    // the column is Title2's slot, which the first loop copied to
                    // ColumnIndexTitle1. The header comes from Title1 through LoadTitleHeader.
                    ColumnIndexTitles = ColumnIndexTitle1;
                    HeaderTitles = HeaderTitle1;
                    AlignHorzTitles = AlignHorzTitle1;
                }
                else if (ShowTitle2)
                {
                    // This branch is reached only when Title1 is hidden.
                    ColumnIndexTitles = ColumnIndexTitle2;
                    HeaderTitles = HeaderTitle2;
                    AlignHorzTitles = AlignHorzTitle2;
                }
                else if (ShowTitle3)
                {
                    // This branch is reached only when Title1 and Title2 are both hidden.
                    ColumnIndexTitles = ColumnIndexTitle3;
                    HeaderTitles = HeaderTitle3;
                    AlignHorzTitles = AlignHorzTitle3;
                }
                else if (ShowTitle4)
                {
                    // This branch is reached only when Title4 is the sole shown title. When no
                    // title is shown, none of the four branches runs.
                    ColumnIndexTitles = ColumnIndexTitle4;
                    HeaderTitles = HeaderTitle4;
                    AlignHorzTitles = AlignHorzTitle4;
                }
            }
        }

        #endregion

        /// <summary>
        /// Private so that every instance is built through the template constructor.
        /// </summary>
        private DocumentReportOptions()
        {
            // require use of constructor with ReportTemplate parameter
        }

        /// <summary>
        /// Copies the header and alignment of a title field that shares the combined title column.
        /// </summary>
        private void LoadTitleHeader(ReportTemplateField field)
        {
            // Fields that match no title case change nothing. No ColumnIndex is set here, because
            // the first merging loop already set all four.
            switch ((ReportTemplateDocumentRegisterXlsxField)(field.Field))
            {
                case ReportTemplateDocumentRegisterXlsxField.Title1:
                    // Title1 arrives here only when it sorts after another shown title in combined
                    // mode.
                    HeaderTitle1 = field.Header;
                    AlignHorzTitle1 = field.AlignmentHorizontal.ToEPPlus();
                    break;
                case ReportTemplateDocumentRegisterXlsxField.Title2:
                    HeaderTitle2 = field.Header;
                    AlignHorzTitle2 = field.AlignmentHorizontal.ToEPPlus();
                    break;
                case ReportTemplateDocumentRegisterXlsxField.Title3:
                    HeaderTitle3 = field.Header;
                    AlignHorzTitle3 = field.AlignmentHorizontal.ToEPPlus();
                    break;
                case ReportTemplateDocumentRegisterXlsxField.Title4:
                    HeaderTitle4 = field.Header;
                    AlignHorzTitle4 = field.AlignmentHorizontal.ToEPPlus();
                    break;
            }
        }

        /// <summary>
        /// A new instance is fully loaded from the template. The property initializers run first,
        /// so they act as the option fallbacks.
        /// </summary>
        public DocumentReportOptions(ReportTemplate reportTemplate) : this()
        {
            // A null reportTemplate makes LoadReportTemplate throw NullReferenceException when it
            // first reads Fields.
            LoadReportTemplate(reportTemplate);
        }
    }
}
