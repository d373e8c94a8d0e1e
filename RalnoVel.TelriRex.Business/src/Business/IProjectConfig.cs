/*
 * Read-only project settings: drive and identity members come from the inherited interfaces, and
 * this interface adds job folder and drive settings, revision code formatting rules, status
 * strings and outstanding-issue email options. The approval and construction groups each pair a
 * code type with a prefix, a start-at-one flag and a minimum digit count. A matching
 * Get...NumericRev method turns a zero-based value into revision text.
 */
namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// IProjectDriveInfo already extends Dravidor.Cooperative.Business.IProjectInfo, so an
    /// implementer satisfies that interface once through either path.
    /// </summary>
    public interface IProjectConfig : IProjectDriveInfo, Dravidor.Cooperative.Business.IProjectInfo, Dravidor.Cooperative.Business.IHasProjectId
    {
        // Company
        System.Guid CompanyId { get; }

        // Job
        string AlternativeNumber { get; }

        string IssueFolder { get; }
        string IssueFolderPath { get; }
        /// <summary>
        /// The job drive settings mirror the project drive trio in IProjectDriveInfo: a map flag, a
        /// drive letter and a drive string.
        /// </summary>
        bool MapJobDrive { get; }
        string JobDriveLetter { get; }
        string JobDrive { get; }
        string JobsFolder { get; }

        // Revision options
        string DrawingPlotNameFormatValue { get; }

        // Revisions
        string RevisionCodePrefix { get; }
        string RevisionCodeSuffix { get; }

        // Single letter revision options
        string WorkInProgressChar { get; }
        string CheckPrintChar { get; }
        string CheckApprovedChar { get; }

        PreliminaryRevisionCodeType PreliminaryRevisionCodeType { get; }
        ForTenderRevisionCodeType ForTenderRevisionCodeType { get; }

        ApprovalRevisionCodeType ApprovalRevisionCodeType { get; }
        string ApprovalRevPrefix { get; }
        bool ApprovalRevStartAtOne { get; }
        int ApprovalRevMinDigits { get; }

        ConstructionRevisionCodeType ConstructionRevisionCodeType { get; }
        string ConstructionRevPrefix { get; }
        bool ConstructionRevStartAtOne { get; }
        int ConstructionRevMinDigits { get; }

        string RevisionLettersToOmit { get; }
        string RevisionLettersAllowed { get; }
        string SingleLetterRevisionCodePrefix { get; }

        /// <summary>
        /// Each static revision code comes as a pair: a flag and the fixed code string that goes
        /// with it.
        /// </summary>
        bool IsStaticAsBuiltRevisionCode { get; }
        string StaticAsBuiltRevisionCode { get; }
        bool IsStaticRedundantRevisionCode { get; }
        string StaticRedundantRevisionCode { get; }

        // Revision Code Allocation Options
        string AlternativeRevisionCodeSeed { get; }

        // Revision status values
        string WorkInProgressStatus { get; }
        string PreliminaryStatus { get; }
        string ForApprovalStatus { get; }
        string ForTenderStatus { get; }
        string ForConstructionStatus { get; }
        string NotForConstructionStatus { get; }
        string AsBuiltStatus { get; }
        string RedundantStatus { get; }
        string CheckPrintSuffixStatus { get; }
        string CheckApprovedSuffixStatus { get; }

        // Outstanding Issues
        System.Guid OutIssueAdviceTemplateId { get; }
        OutIssueEmailType OutIssueEmailType { get; }
        string OutIssueAdviceOutlookTemplatePath { get; }

        /// <summary>
        /// The argument is zero-based and typed short, so callers pass at most 32767.
        /// </summary>
        string GetApprovalNumericRev(short zeroBasedValue);
        string GetConstructionNumericRev(short zeroBasedValue);
        /// <summary>
        /// This overload sits beside the parameterless object.ToString and is a separate method
        /// from it.
        /// </summary>
        string ToString(bool allowInternalName);
    }
}
