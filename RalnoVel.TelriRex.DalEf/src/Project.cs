namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Project' with columns: Id, Alternative Number, Company, Map Project Drive, Project Drive Letter, Project Drive Label, Issue Folder, Report Folder Type, Report Folder, Server Folder Type, Server Folder, Map Server Drive, Server Drive Letter, Server Drive Label, Standards Folder Type, Standards Folder, Map Standards Drive, Standards Drive Letter, Standards Drive Label, Map Job Drive, Job Drive Letter, Drawing Name Format, Drawing Plot Name Format, Revision Code Prefix, Revision Code Suffix, Work In Progress Char, Check Print Char, Check Approved Char, Preliminary Revision Code Type, For Tender Revision Code Type, Approval Revision Code Type, Approval Rev Prefix, Approval Rev Start At One, Approval Rev Min Digits, Construction Revision Code Type, Construction Rev Prefix, Construction Rev Start At One, Construction Rev Min Digits, Revision Letters To Omit, Single Letter Revision Code Prefix, Is Static As Built Revision Code, Static As Built Revision Code, Is Static Redundant Revision Code, Static Redundant Revision Code, Alternative Revision Code Seed, Construction Revs Display Preliminary, Construction Revs Display For Approval, Construction Revs Display For Tender, As Built Revs Display As Built Only, Drawn By Alias, Checked By Alias, Approved By Alias, Designed By Alias, Verified By Alias, Directed By Alias, Authorised By Alias, Work In Progress Status, Preliminary Status, For Approval Status, For Tender Status, For Construction Status, Not For Construction Status, As Built Status, Redundant Status, Check Print Suffix Status, Check Approved Suffix Status, Out Issue Advice Template, Out Issue Email Type, Out Issue Advice Outlook Template Type, Out Issue Advice Outlook Template, Date Created, Last Changed Date, Last Changed User </summary>
    [System.Serializable]
    [Table("Project")]
    public class Project
    :
        IdLastChangedBase
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Keyed on this entity's own Id, so Project shares its primary key with a ProjectBase row
        /// one to one.
        /// </summary>
        [ForeignKey("Id")]
        public virtual Dravidor.Cooperative.DalEf.ProjectBase ProjectBase { get; set; }
        
        /// <summary>
        /// ProjectNote uses the project Id as its key, so at most one note row per project.
        /// </summary>
        public virtual ProjectNote ProjectNote { get; set; }

        /// <summary>
        /// Nullable, so a project may have no company.
        /// </summary>
        [ForeignKey("Company")]
        public System.Guid? CompanyId { get; set; }

        public virtual Company Company { get; set; }

        /// <summary>
        /// No navigation property or ForeignKey attribute, so this Guid is not mapped as a
        /// relationship in this class.
        /// </summary>
        public System.Guid? OutIssueAdviceTemplateId { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties

        [NotNull]
        [StringLength(20)]
        public string AlternativeNumber { get; set; }

        public bool MapProjectDrive { get; set; }

        /// <summary>
        /// Single character; StringLength 1 allows only one letter, and empty means no letter set.
        /// </summary>
        [NotNull]
        [StringLength(1)]
        public string ProjectDriveLetter { get; set; }

        [NotNull]
        [StringLength(255)]
        public string ProjectDriveLabel { get; set; }

        [NotNull]
        [StringLength(255)]
        public string IssueFolder { get; set; }

        /// <summary>
        /// Byte-coded folder type that sets how ReportFolder is read; the same pattern applies to
        /// the server and standards folders.
        /// </summary>
        public byte ReportFolderType { get; set; }

        [NotNull]
        [StringLength(255)]
        public string ReportFolder { get; set; }

        public byte ServerFolderType { get; set; }

        [NotNull]
        [StringLength(255)]
        public string ServerFolder { get; set; }

        /// <summary>
        /// Drive letter and label below only matter when this flag is set.
        /// </summary>
        public bool MapServerDrive { get; set; }

        [NotNull]
        [StringLength(1)]
        public string ServerDriveLetter { get; set; }

        [NotNull]
        [StringLength(255)]
        public string ServerDriveLabel { get; set; }

        public byte StandardsFolderType { get; set; }

        [NotNull]
        [StringLength(255)]
        public string StandardsFolder { get; set; }

        public bool MapStandardsDrive { get; set; }

        [NotNull]
        [StringLength(1)]
        public string StandardsDriveLetter { get; set; }

        [NotNull]
        [StringLength(255)]
        public string StandardsDriveLabel { get; set; }

        public bool MapJobDrive { get; set; }

        [NotNull]
        [StringLength(1)]
        public string JobDriveLetter { get; set; }

        /// <summary>
        /// Format string for drawing names; its placeholder syntax is parsed outside this class.
        /// </summary>
        [NotNull]
        [StringLength(255)]
        public string DrawingNameFormat { get; set; }

        [NotNull]
        [StringLength(255)]
        public string DrawingPlotNameFormat { get; set; }

        /// <summary>
        /// Prefix and suffix are capped at 5 characters each around the revision code.
        /// </summary>
        [NotNull]
        [StringLength(5)]
        public string RevisionCodePrefix { get; set; }

        [NotNull]
        [StringLength(5)]
        public string RevisionCodeSuffix { get; set; }

        /// <summary>
        /// These three single-character markers are each limited to one character by StringLength
        /// 1.
        /// </summary>
        [NotNull]
        [StringLength(1)]
        public string WorkInProgressChar { get; set; }

        [NotNull]
        [StringLength(1)]
        public string CheckPrintChar { get; set; }

        [NotNull]
        [StringLength(1)]
        public string CheckApprovedChar { get; set; }

        public byte PreliminaryRevisionCodeType { get; set; }

        public byte ForTenderRevisionCodeType { get; set; }

        public byte ApprovalRevisionCodeType { get; set; }

        /// <summary>
        /// Prefix capped at 4 characters.
        /// </summary>
        [NotNull]
        [StringLength(4)]
        public string ApprovalRevPrefix { get; set; }

        /// <summary>
        /// With StartAtOne false, numbering presumably starts at zero; MinDigits pads the number,
        /// e.g. 2 digits turns 3 into 03.
        /// </summary>
        public bool ApprovalRevStartAtOne { get; set; }

        /// <summary>
        /// Byte, so padding width is 0 to 255.
        /// </summary>
        public byte ApprovalRevMinDigits { get; set; }

        public byte ConstructionRevisionCodeType { get; set; }

        [NotNull]
        [StringLength(4)]
        public string ConstructionRevPrefix { get; set; }

        public bool ConstructionRevStartAtOne { get; set; }

        public byte ConstructionRevMinDigits { get; set; }

        /// <summary>
        /// Up to 25 letters skipped when generating letter revisions, such as letters easily
        /// mistaken for digits.
        /// </summary>
        [NotNull]
        [StringLength(25)]
        public string RevisionLettersToOmit { get; set; }

        [NotNull]
        [StringLength(4)]
        public string SingleLetterRevisionCodePrefix { get; set; }

        public bool IsStaticAsBuiltRevisionCode { get; set; }

        /// <summary>
        /// Used only when IsStaticAsBuiltRevisionCode is true; still stored as a non-null string
        /// otherwise.
        /// </summary>
        [NotNull]
        [StringLength(4)]
        public string StaticAsBuiltRevisionCode { get; set; }

        public bool IsStaticRedundantRevisionCode { get; set; }

        /// <summary>
        /// Used only when IsStaticRedundantRevisionCode is true.
        /// </summary>
        [NotNull]
        [StringLength(4)]
        public string StaticRedundantRevisionCode { get; set; }

        /// <summary>
        /// Starting value for alternative revision codes, up to 20 characters.
        /// </summary>
        [NotNull]
        [StringLength(20)]
        public string AlternativeRevisionCodeSeed { get; set; }

        /// <summary>
        /// These four flags choose which earlier revision kinds stay listed alongside construction
        /// or as-built revisions.
        /// </summary>
        public bool ConstructionRevsDisplayPreliminary { get; set; }

        public bool ConstructionRevsDisplayForApproval { get; set; }

        public bool ConstructionRevsDisplayForTender { get; set; }

        public bool AsBuiltRevsDisplayAsBuiltOnly { get; set; }

        /// <summary>
        /// Display labels for the sign-off roles, each capped at 50 characters and never null.
        /// </summary>
        [NotNull]
        [StringLength(50)]
        public string DrawnByAlias { get; set; }

        [NotNull]
        [StringLength(50)]
        public string CheckedByAlias { get; set; }

        [NotNull]
        [StringLength(50)]
        public string ApprovedByAlias { get; set; }

        [NotNull]
        [StringLength(50)]
        public string DesignedByAlias { get; set; }

        [NotNull]
        [StringLength(50)]
        public string VerifiedByAlias { get; set; }

        [NotNull]
        [StringLength(50)]
        public string DirectedByAlias { get; set; }

        [NotNull]
        [StringLength(50)]
        public string AuthorisedByAlias { get; set; }

        /// <summary>
        /// Status texts for each revision stage, each capped at 50 characters.
        /// </summary>
        [NotNull]
        [StringLength(50)]
        public string WorkInProgressStatus { get; set; }

        [NotNull]
        [StringLength(50)]
        public string PreliminaryStatus { get; set; }

        [NotNull]
        [StringLength(50)]
        public string ForApprovalStatus { get; set; }

        [NotNull]
        [StringLength(50)]
        public string ForTenderStatus { get; set; }

        [NotNull]
        [StringLength(50)]
        public string ForConstructionStatus { get; set; }

        [NotNull]
        [StringLength(50)]
        public string NotForConstructionStatus { get; set; }

        [NotNull]
        [StringLength(50)]
        public string AsBuiltStatus { get; set; }

        [NotNull]
        [StringLength(50)]
        public string RedundantStatus { get; set; }

        [NotNull]
        [StringLength(50)]
        public string CheckPrintSuffixStatus { get; set; }

        [NotNull]
        [StringLength(50)]
        public string CheckApprovedSuffixStatus { get; set; }

        /// <summary>
        /// Byte code picking how issue e-mails are produced; value meanings are defined outside
        /// this class.
        /// </summary>
        public byte OutIssueEmailType { get; set; }

        public byte OutIssueAdviceOutlookTemplateType { get; set; }

        [NotNull]
        [StringLength(255)]
        public string OutIssueAdviceOutlookTemplate { get; set; }

        /// <summary>
        /// Set when the project is created; unlike the last-changed fields it is not meant to
        /// change later.
        /// </summary>
        [ColumnDateTime20]
        public System.DateTime DateCreated { get; set; }
        #endregion Scalar Properties

        #region Navigation Properties

        public virtual System.Collections.Generic.ICollection<DrawingTitle> DrawingTitles { get; set; }

        public virtual System.Collections.Generic.ICollection<DrawingType> DrawingTypes { get; set; }

        public virtual System.Collections.Generic.ICollection<RelatedCompany> RelatedCompanies { get; set; }

        public virtual System.Collections.Generic.ICollection<ProjectAuthorisation> ProjectAuthorisations { get; set; }

        public virtual System.Collections.Generic.ICollection<ProjectExcludedContact> ProjectExcludedContacts { get; set; }

        public virtual System.Collections.Generic.ICollection<ProjectExtendedData> ProjectExtendedDatas { get; set; }

        public virtual System.Collections.Generic.ICollection<ProjectSite> ProjectSites { get; set; }
        #endregion Navigation Properties
    }

}
