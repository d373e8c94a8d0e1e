/*
 * Defines the Configuration entity, mapped to the Configuration table: one wide row of settings
 * for name formats, revision-code rules, folder locations and drive mappings, role and status
 * labels, display names, mail and web-service values, and a few feature switches. Its other
 * members come from IdLastChangedBase. The properties are grouped into regions named after
 * configuration interfaces. Most strings carry NotNull together with a StringLength that sets the
 * column width. Two of the default issue contacts can be reached through Contact navigations, and
 * the other two are kept only as nullable ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("Configuration")]
    public class Configuration : IdLastChangedBase
    {
        #region IConfigGeneral

        /// <summary>
        /// Format text for drawing names, up to 255 characters; StringLength also gives EF the
        /// width it uses for the column.
        /// </summary>
        [NotNull, StringLength(255)]
        public string DrawingNameFormat { get; set; }

        [NotNull, StringLength(255)]
        public string DrawingPlotNameFormat { get; set; }

        /// <summary>
        /// The prefix and suffix are limited to 5 characters each; Document and DocumentClass
        /// declare properties with the same names and limits.
        /// </summary>
        [NotNull, StringLength(5)]
        public string RevisionCodePrefix { get; set; }

        [NotNull, StringLength(5)]
        public string RevisionCodeSuffix { get; set; }

        /// <summary>
        /// The three marker characters are stored as one-character strings rather than as char.
        /// </summary>
        [NotNull, StringLength(1)]
        public string WorkInProgressChar { get; set; }

        [NotNull, StringLength(1)]
        public string CheckPrintChar { get; set; }

        [NotNull, StringLength(1)]
        public string CheckApprovedChar { get; set; }

        #endregion

        #region IConfigRevisionCode

        /// <summary>
        /// Each RevisionCodeType is a raw byte with no range check in this class, so any value from
        /// 0 to 255 is stored as given.
        /// </summary>
        public byte PreliminaryRevisionCodeType { get; set; }

        public byte ForTenderRevisionCodeType { get; set; }

        public byte ApprovalRevisionCodeType { get; set; }

        /// <summary>
        /// Approval revisions have their own prefix (at most 4 characters), a start-at-one switch
        /// and a minimum digit count; the construction fields below repeat the same three settings.
        /// </summary>
        [NotNull, StringLength(4)]
        public string ApprovalRevPrefix { get; set; }

        public bool ApprovalRevStartAtOne { get; set; }

        /// <summary>
        /// Stored as a byte, so the minimum digit count can only be 0 to 255.
        /// </summary>
        public byte ApprovalRevMinDigits { get; set; }

        public byte ConstructionRevisionCodeType { get; set; }

        [NotNull, StringLength(4)]
        public string ConstructionRevPrefix { get; set; }

        public bool ConstructionRevStartAtOne { get; set; }

        public byte ConstructionRevMinDigits { get; set; }

        /// <summary>
        /// Holds up to 25 characters in one string column.
        /// </summary>
        [NotNull, StringLength(25)]
        public string RevisionLettersToOmit { get; set; }

        [NotNull, StringLength(4)]
        public string SingleLetterRevisionCodePrefix { get; set; }

        /// <summary>
        /// Each IsStatic flag sits next to the 4-character code it goes with, and that code column
        /// carries NotNull whatever the flag's value.
        /// </summary>
        public bool IsStaticAsBuiltRevisionCode { get; set; }

        [NotNull, StringLength(4)]
        public string StaticAsBuiltRevisionCode { get; set; }

        public bool IsStaticRedundantRevisionCode { get; set; }

        [NotNull, StringLength(4)]
        public string StaticRedundantRevisionCode { get; set; }

        /// <summary>
        /// Seed text of up to 20 characters.
        /// </summary>
        [NotNull, StringLength(20)]
        public string AlternativeRevisionCodeSeed { get; set; }

        #endregion

        #region IConfigProperty

        /// <summary>
        /// Plain bools map to non-nullable columns, so each of these switches always has a stored
        /// value.
        /// </summary>
        public bool NewRevsDefaultToCurrentType { get; set; }

        public bool ConstructionRevsDisplayPreliminary { get; set; }

        public bool ConstructionRevsDisplayForApproval { get; set; }

        public bool ConstructionRevsDisplayForTender { get; set; }

        public bool AsBuiltRevsDisplayAsBuiltOnly { get; set; }

        #endregion

        #region IConfigLocation

        /// <summary>
        /// This byte selector is stored beside ProjectTemplateFolder. The same pairing of a Type
        /// byte with a 255-character path repeats for the report, server, standards, job,
        /// superseded and company logo entries. Nothing in this class gives a byte value its
        /// meaning.
        /// </summary>
        public byte ProjectTemplateFolderType { get; set; }

        [NotNull, StringLength(255)]
        public string ProjectTemplateFolder { get; set; }

        /// <summary>
        /// A map flag paired with a one-character drive letter; the server, standards and job
        /// drives follow the same pattern.
        /// </summary>
        public bool MapProjectDrive { get; set; }

        [NotNull, StringLength(1)]
        public string ProjectDriveLetter { get; set; }

        [NotNull, StringLength(255)]
        public string ProjectIssueFolder { get; set; }

        public byte ProjectReportFolderType { get; set; }

        [NotNull, StringLength(255)]
        public string ProjectReportFolder { get; set; }

        public byte ServerFolderType { get; set; }

        [NotNull, StringLength(255)]
        public string ServerFolder { get; set; }

        public bool MapServerDrive { get; set; }

        [NotNull, StringLength(1)]
        public string ServerDriveLetter { get; set; }

        public byte StandardsFolderType { get; set; }

        [NotNull, StringLength(255)]
        public string StandardsFolder { get; set; }

        public byte StandardsTemplateFolderType { get; set; }

        [NotNull, StringLength(255)]
        public string StandardsTemplateFolder { get; set; }

        public bool MapStandardsDrive { get; set; }

        [NotNull, StringLength(1)]
        public string StandardsDriveLetter { get; set; }

        public byte JobTemplateFolderType { get; set; }

        [NotNull, StringLength(255)]
        public string JobTemplateFolder { get; set; }

        public bool MapJobDrive { get; set; }

        [NotNull, StringLength(1)]
        public string JobDriveLetter { get; set; }

        /// <summary>
        /// The jobs folder and job drawings folder have no Type byte of their own, unlike the other
        /// folder entries.
        /// </summary>
        [NotNull, StringLength(255)]
        public string JobsFolder { get; set; }

        [NotNull, StringLength(255)]
        public string JobDrawingsFolder { get; set; }

        public byte JobReportFolderType { get; set; }

        [NotNull, StringLength(255)]
        public string JobReportFolder { get; set; }

        public byte SupersededFolderType { get; set; }

        [NotNull, StringLength(255)]
        public string SupersededFolder { get; set; }

        /// <summary>
        /// Nullable, so a default contact is optional. By EF naming convention this is the foreign
        /// key behind DefaultIssueDrawnByContact below, and the checked-by pair works the same way.
        /// </summary>
        public Guid? DefaultIssueDrawnByContactId { get; set; }

        public virtual Contact DefaultIssueDrawnByContact { get; set; }

        public Guid? DefaultIssueCheckedByContactId { get; set; }

        public virtual Contact DefaultIssueCheckedByContact { get; set; }

        /// <summary>
        /// Kept only as an id: this class has no navigation for it, so reading the contact takes a
        /// separate lookup by this Guid, and the same goes for the verified-by id below.
        /// </summary>
        public Guid? DefaultIssueApprovedByContactId { get; set; }

        public Guid? DefaultIssueVerifiedByContactId { get; set; }

        #endregion

        #region IConfigStatus

        /// <summary>
        /// The role aliases are display labels of up to 50 characters each.
        /// </summary>
        [NotNull, StringLength(50)]
        public string DrawnByAlias { get; set; }

        [NotNull, StringLength(50)]
        public string CheckedByAlias { get; set; }

        [NotNull, StringLength(50)]
        public string ApprovedByAlias { get; set; }

        [NotNull, StringLength(50)]
        public string DesignedByAlias { get; set; }

        [NotNull, StringLength(50)]
        public string VerifiedByAlias { get; set; }

        [NotNull, StringLength(50)]
        public string DirectedByAlias { get; set; }

        [NotNull, StringLength(50)]
        public string AuthorisedByAlias { get; set; }

        /// <summary>
        /// The status labels, including the check print and check approved suffix statuses, are
        /// limited to 50 characters each.
        /// </summary>
        [NotNull, StringLength(50)]
        public string WorkInProgressStatus { get; set; }

        [NotNull, StringLength(50)]
        public string PreliminaryStatus { get; set; }

        [NotNull, StringLength(50)]
        public string ForApprovalStatus { get; set; }

        [NotNull, StringLength(50)]
        public string ForTenderStatus { get; set; }

        [NotNull, StringLength(50)]
        public string ForConstructionStatus { get; set; }

        [NotNull, StringLength(50)]
        public string NotForConstructionStatus { get; set; }

        [NotNull, StringLength(50)]
        public string AsBuiltStatus { get; set; }

        [NotNull, StringLength(50)]
        public string RedundantStatus { get; set; }

        [NotNull, StringLength(50)]
        public string CheckPrintSuffixStatus { get; set; }

        [NotNull, StringLength(50)]
        public string CheckApprovedSuffixStatus { get; set; }

        #endregion

        #region IConfigIssueProperty

        /// <summary>
        /// Display names for document and drawing fields, each up to 50 characters.
        /// </summary>
        [NotNull, StringLength(50)]
        public string DocumentRevisionAlternativeCodeDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DocumentRevisionTransmittalNumberDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DocumentRevisionCommentDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingClassificationDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingClientDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingCommentDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingDescriptionDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingIdentifierDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingLabelDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingMultilineTextDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingRemarkDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingSubjectDisplayName { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingWorkflowStatusDisplayName { get; set; }

        #endregion

        #region IConfigIssueAdvice

        /// <summary>
        /// Byte selectors for the issue email and template type, with no range check in this class.
        /// </summary>
        public byte OutIssueEmailType { get; set; }

        public byte OutIssueAdviceOutlookTemplateType { get; set; }

        [NotNull, StringLength(255)]
        public string OutIssueAdviceOutlookTemplate { get; set; }

        [NotNull, StringLength(255)]
        public string EmailAddress { get; set; }

        [NotNull, StringLength(255)]
        public string EmailDisplayName { get; set; }

        [NotNull, StringLength(255)]
        public string EmailUserName { get; set; }

        /// <summary>
        /// Limited to 20 characters, while WebServicePassword below allows 100.
        /// </summary>
        [NotNull, StringLength(20)]
        public string EmailPassword { get; set; }

        [NotNull, StringLength(255)]
        public string SmtpServer { get; set; }

        /// <summary>
        /// The URLs and web-service user name allow up to 255 characters each.
        /// </summary>
        [NotNull, StringLength(255)]
        public string WebPortalUrl { get; set; }

        [NotNull, StringLength(255)]
        public string WebServiceUrl { get; set; }

        [NotNull, StringLength(255)]
        public string WebServiceUserName { get; set; }

        [NotNull, StringLength(100)]
        public string WebServicePassword { get; set; }

        #endregion

        #region IConfigReportDisplay

        /// <summary>
        /// The logo file follows the same Type byte plus 255-character path pairing used by the
        /// folder settings.
        /// </summary>
        public byte CompanyLogoFileNameType { get; set; }

        [NotNull, StringLength(255)]
        public string CompanyLogoFileName { get; set; }
        #endregion

        #region IConfigDwgMarkup

        [NotNull, StringLength(50)]
        public string BorderLayerName { get; set; }

        #endregion

        #region IConfigDraftPro

        /// <summary>
        /// Feature switches stored as non-nullable bools.
        /// </summary>
        public bool EnableDwfOptions { get; set; }

        public bool EnableSteelDetailerOptions { get; set; }

        #endregion

        #region IConfigEmailBox

        /// <summary>
        /// Folder name of up to 50 characters.
        /// </summary>
        [NotNull, StringLength(50)]
        public string EmailBoxFolderName { get; set; }

        #endregion

        #region IConfigDocument

        /// <summary>
        /// NotNull with no StringLength, so no length limit is set; the same holds for the two
        /// import lists below.
        /// </summary>
        [NotNull]
        public string PreviewHandlerAssociationsText { get; set; }

        #endregion

        #region IConfigImport
        [NotNull]
        public string ImportDocumentIncludeFileTypes { get; set; }

        [NotNull]
        public string ImportDocumentExcludeFolders { get; set; }
        #endregion
    }
}
