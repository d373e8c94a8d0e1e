/*
 * Loads one project's configuration as a read-only snapshot. GetProjectConfig and
 * GetProjectConfigAsync send a private command through the CSLA data portal. Its
 * DataPortal_Execute reads the project row with its ProjectBase row and passes the selected
 * columns to the long constructor. That constructor stores the values and computes the folder,
 * issue-folder, drive and template paths and the allowed revision letters. It also replaces empty
 * status texts with those of Configuration.Instance. Every property has a private setter, and
 * GetApprovalNumericRev and GetConstructionNumericRev apply the stored revision settings through
 * Project's static helpers.
 */
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using System;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
  [Serializable]
  public class ProjectConfig : IProjectConfig, IProjectDriveInfo, IProjectInfo, IHasId, IHasProjectId
  {
    /// <summary>
    /// Data portal command that carries the project id in and the built ProjectConfig back; Result
    /// is read from the command instance the portal returns, not from the one sent.
    /// </summary>
    [Serializable]
    private class CommandGetProjectConfig : Dravidor.Business.Csla.CslaCommandBase<CommandGetProjectConfig>
    {
      public static ProjectConfig Execute(Guid id)
      {
        CommandGetProjectConfig cmd = new CommandGetProjectConfig(id);
        cmd = Csla.DataPortal.Execute(cmd);
        return cmd.Result;
      }

      /// <summary>
      /// Same flow as Execute, but awaits the data portal; Result again comes from the returned
      /// command.
      /// </summary>
      public static async System.Threading.Tasks.Task<ProjectConfig> ExecuteAsync(Guid id)
      {
        CommandGetProjectConfig cmd = new CommandGetProjectConfig(id);
        cmd = await Csla.DataPortal.ExecuteAsync<CommandGetProjectConfig>(cmd);
        return cmd.Result;
      }

      private void Create(Guid id)
      {
        Id = id;
      }

      /// <summary>
      /// Sets Id through Create; the public parameterless constructor leaves Id as Guid.Empty.
      /// </summary>
      private CommandGetProjectConfig(Guid id)
      {
        Create(id);
      }

      public CommandGetProjectConfig()
      {
      }

      public Guid Id { get; private set; }
      public ProjectConfig Result { get; private set; }

      /// <summary>
      /// Opens its own EfDbContext, disposed once Result is built, and reads the project whose Id
      /// matches.
      /// </summary>
      protected override void DataPortal_Execute()
      {
        using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
        {
          // Single throws when the project or its own row is missing.
          var r = (from p in ctx.Projects
                   where p.Id == Id
                   let b = p.ProjectBase
                   select new { p, b.Number, b.Name, b.InternalName, b.FolderType, b.Folder, b.JobsFolder }).Single();
          // Number, Name, InternalName, FolderType, Folder and JobsFolder come from the related
          // ProjectBase row; every other setting comes from the project row d.
          var d = r.p;
          // Integer columns are cast to the enum types the constructor expects. No range check is
          // made, so a stored value outside an enum becomes an undefined enum value.
          Result = new ProjectConfig(d.Id, d.CompanyId, r.Number, d.AlternativeNumber, r.Name, r.InternalName,
            (FolderTypeAF)r.FolderType, r.Folder, d.MapProjectDrive, d.ProjectDriveLetter, d.IssueFolder,
            d.MapJobDrive, d.JobDriveLetter, r.JobsFolder, d.DrawingPlotNameFormat,
            d.RevisionCodePrefix, d.RevisionCodeSuffix, d.WorkInProgressChar, d.CheckPrintChar, d.CheckApprovedChar,
            (PreliminaryRevisionCodeType)d.PreliminaryRevisionCodeType, (ForTenderRevisionCodeType)d.ForTenderRevisionCodeType,
            (ApprovalRevisionCodeType)d.ApprovalRevisionCodeType, d.ApprovalRevPrefix, d.ApprovalRevStartAtOne, d.ApprovalRevMinDigits,
            (ConstructionRevisionCodeType)d.ConstructionRevisionCodeType, d.ConstructionRevPrefix, d.ConstructionRevStartAtOne, d.ConstructionRevMinDigits,
            d.RevisionLettersToOmit, d.SingleLetterRevisionCodePrefix,
            d.IsStaticAsBuiltRevisionCode, d.StaticAsBuiltRevisionCode, d.IsStaticRedundantRevisionCode, d.StaticRedundantRevisionCode,
            d.AlternativeRevisionCodeSeed,
            d.WorkInProgressStatus, d.PreliminaryStatus, d.ForApprovalStatus, d.ForTenderStatus, d.ForConstructionStatus,
            d.NotForConstructionStatus, d.AsBuiltStatus, d.RedundantStatus, d.CheckPrintSuffixStatus, d.CheckApprovedSuffixStatus,
            d.OutIssueAdviceTemplateId, (OutIssueEmailType)d.OutIssueEmailType,
            (FolderTypeAPF)d.OutIssueAdviceOutlookTemplateType, d.OutIssueAdviceOutlookTemplate);
        }
      }
    }

    #region Properties

    public Guid Id { get; private set; }
    public Guid CompanyId { get; private set; }
    public string Number { get; private set; }
    public string AlternativeNumber { get; private set; }
    public string Name { get; private set; }
    public string InternalName { get; private set; }
    public FolderTypeAF FolderType { get; private set; }
    public string Folder { get; private set; }
    /// <summary>
    /// Derived in the constructor from FolderType and Folder; not a stored column.
    /// </summary>
    public string FolderPath { get; private set; }
    public bool MapProjectDrive { get; private set; }
    public string ProjectDriveLetter { get; private set; }
    /// <summary>
    /// Derived from MapProjectDrive and ProjectDriveLetter by PathHelper.FormatMappedDrive.
    /// </summary>
    public string ProjectDrive { get; private set; }
    public string IssueFolder { get; private set; }
    /// <summary>
    /// Derived from FolderPath and IssueFolder by Project.GetIssueFolderPath.
    /// </summary>
    public string IssueFolderPath { get; private set; }
    public bool MapJobDrive { get; private set; }
    public string JobDriveLetter { get; private set; }
    /// <summary>
    /// Derived the same way as ProjectDrive, from MapJobDrive and JobDriveLetter.
    /// </summary>
    public string JobDrive { get; private set; }
    public string JobsFolder { get; private set; }
    public string DrawingPlotNameFormatValue { get; private set; }
    public string RevisionCodePrefix { get; private set; }
    public string RevisionCodeSuffix { get; private set; }
    public string WorkInProgressChar { get; private set; }
    public string CheckPrintChar { get; private set; }
    public string CheckApprovedChar { get; private set; }
    public PreliminaryRevisionCodeType PreliminaryRevisionCodeType { get; private set; }
    public ForTenderRevisionCodeType ForTenderRevisionCodeType { get; private set; }
    public ApprovalRevisionCodeType ApprovalRevisionCodeType { get; private set; }
    public string ApprovalRevPrefix { get; private set; }
    public bool ApprovalRevStartAtOne { get; private set; }
    /// <summary>
    /// Minimum digit count handed to the approval revision formatter.
    /// </summary>
    public int ApprovalRevMinDigits { get; private set; }
    public ConstructionRevisionCodeType ConstructionRevisionCodeType { get; private set; }
    public string ConstructionRevPrefix { get; private set; }
    public bool ConstructionRevStartAtOne { get; private set; }
    /// <summary>
    /// Minimum digit count handed to the construction revision formatter.
    /// </summary>
    public int ConstructionRevMinDigits { get; private set; }
    public string RevisionLettersToOmit { get; private set; }
    /// <summary>
    /// Derived from RevisionLettersToOmit by Project.GetRevisionLettersAllowed.
    /// </summary>
    public string RevisionLettersAllowed { get; private set; }
    public string SingleLetterRevisionCodePrefix { get; private set; }
    public bool IsStaticAsBuiltRevisionCode { get; private set; }
    public string StaticAsBuiltRevisionCode { get; private set; }
    public bool IsStaticRedundantRevisionCode { get; private set; }
    public string StaticRedundantRevisionCode { get; private set; }
    public string AlternativeRevisionCodeSeed { get; private set; }

    /// <summary>
    /// The constructor replaces null or empty values in this group with the matching
    /// Configuration.Instance status.
    /// </summary>
    public string WorkInProgressStatus { get; private set; }
    public string PreliminaryStatus { get; private set; }
    public string ForApprovalStatus { get; private set; }
    public string ForTenderStatus { get; private set; }
    public string ForConstructionStatus { get; private set; }
    public string NotForConstructionStatus { get; private set; }
    public string AsBuiltStatus { get; private set; }
    public string RedundantStatus { get; private set; }
    public string CheckPrintSuffixStatus { get; private set; }
    public string CheckApprovedSuffixStatus { get; private set; }

    /// <summary>
    /// Guid form of the nullable template id from the row, produced by ToValue.
    /// </summary>
    public Guid OutIssueAdviceTemplateId { get; private set; }
    public OutIssueEmailType OutIssueEmailType { get; private set; }
    /// <summary>
    /// Full path resolved in the constructor from the stored template type and name, not the raw
    /// name.
    /// </summary>
    public string OutIssueAdviceOutlookTemplatePath { get; private set; }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Turns a zero-based revision index into approval revision text, using this project's type,
    /// start-at-one flag and minimum digits; the rule itself lives in
    /// Project.GetApprovalNumericRev.
    /// </summary>
    public string GetApprovalNumericRev(short zeroBasedValue)
    {
      return Project.GetApprovalNumericRev(zeroBasedValue, ApprovalRevisionCodeType, ApprovalRevStartAtOne, ApprovalRevMinDigits);
    }

    /// <summary>
    /// Construction counterpart of GetApprovalNumericRev, using the construction settings.
    /// </summary>
    public string GetConstructionNumericRev(short zeroBasedValue)
    {
      return Project.GetConstructionNumericRev(zeroBasedValue, ConstructionRevisionCodeType, ConstructionRevStartAtOne, ConstructionRevMinDigits);
    }

    #endregion Methods

    #region IProjectConfig

    /// <summary>
    /// The snapshot's Id is the project's id, so IHasProjectId callers get the same value.
    /// </summary>
    Guid IHasProjectId.ProjectId
    {
      get { return Id; }
    }

    #endregion IProjectConfig

    #region methods

    /// <summary>
    /// The default text includes the internal name.
    /// </summary>
    public override string ToString()
    {
      return ToString(true);
    }

    /// <summary>
    /// With allowInternalName false, the internal name is passed as empty, so only number and name
    /// reach GetNumberAndName. The leading false sits in the position where ProjectInfo passes its
    /// IsNew flag.
    /// </summary>
    public string ToString(bool allowInternalName)
    {
      string internalName = allowInternalName ? InternalName : string.Empty;
      var result = ProjectBase.GetNumberAndName(false, Number, Name, internalName);
      return result;
    }

    #endregion methods

    /// <summary>
    /// Stores each argument, then derives the path, drive and letter properties. Derived values
    /// read properties set earlier in the body, so Folder and FolderPath must stay ahead of
    /// IssueFolderPath and the template path.
    /// </summary>
    public ProjectConfig(Guid id,
      Guid? companyId,
      string number,
      string alternativeNumber,
      string name,
      string internalName,
      FolderTypeAF folderType,
      string folder,
      bool mapProjectDrive,
      string projectDriveLetter,
      string issueFolder,
      bool mapJobDrive,
      string jobDriveLetter,
      string jobsFolder,
      string drawingPlotNameFormatValue,
      string revisionCodePrefix,
      string revisionCodeSuffix,
      string workInProgressChar,
      string checkPrintChar,
      string checkApprovedChar,
      PreliminaryRevisionCodeType preliminaryRevisionCodeType,
      ForTenderRevisionCodeType forTenderRevisionCodeType,
      ApprovalRevisionCodeType approvalRevisionCodeType,
      string approvalRevPrefix,
      bool approvalRevStartAtOne,
      int approvalRevMinDigits,
      ConstructionRevisionCodeType constructionRevisionCodeType,
      string constructionRevPrefix,
      bool constructionRevStartAtOne,
      int constructionRevMinDigits,
      string revisionLettersToOmit,
      string singleLetterRevisionCodePrefix,
      bool isStaticAsBuiltRevisionCode,
      string staticAsBuiltRevisionCode,
      bool isStaticRedundantRevisionCode,
      string staticRedundantRevisionCode,
      string alternativeRevisionCodeSeed,
      string workInProgressStatus,
      string preliminaryStatus,
      string forApprovalStatus,
      string forTenderStatus,
      string forConstructionStatus,
      string notForConstructionStatus,
      string asBuiltStatus,
      string redundantStatus,
      string checkPrintSuffixStatus,
      string checkApprovedSuffixStatus,
      Guid? outIssueAdviceTemplateId,
      OutIssueEmailType outIssueEmailType,
      FolderTypeAPF outIssueAdviceOutlookTemplateType,
      string outIssueAdviceOutlookTemplate)
    {
      Id = id;
      // The nullable company id is reduced to a Guid by ToValue.
      CompanyId = companyId.ToValue();
      Number = number;
      AlternativeNumber = alternativeNumber;
      Name = name;
      InternalName = internalName;
      FolderType = folderType;
      Folder = folder;
      FolderPath = folderType.GetPath(folder);
      MapProjectDrive = mapProjectDrive;
      // ToString on a string keeps the same text, but a null letter throws NullReferenceException
      // here. The same holds for the job drive letter and the three marker characters below.
      ProjectDriveLetter = projectDriveLetter.ToString();
      ProjectDrive = PathHelper.FormatMappedDrive(MapProjectDrive, ProjectDriveLetter);
      IssueFolder = issueFolder;
      // Uses the FolderPath assigned just above.
      IssueFolderPath = Project.GetIssueFolderPath(FolderPath, issueFolder);
      MapJobDrive = mapJobDrive;
      JobDriveLetter = jobDriveLetter.ToString();
      JobDrive = PathHelper.FormatMappedDrive(MapJobDrive, JobDriveLetter);
      JobsFolder = jobsFolder;
      DrawingPlotNameFormatValue = drawingPlotNameFormatValue;
      RevisionCodePrefix = revisionCodePrefix;
      RevisionCodeSuffix = revisionCodeSuffix;
      WorkInProgressChar = workInProgressChar.ToString();
      CheckPrintChar = checkPrintChar.ToString();
      CheckApprovedChar = checkApprovedChar.ToString();

      PreliminaryRevisionCodeType = preliminaryRevisionCodeType;
      ForTenderRevisionCodeType = forTenderRevisionCodeType;
      ApprovalRevisionCodeType = approvalRevisionCodeType;
      ApprovalRevPrefix = approvalRevPrefix;
      ApprovalRevStartAtOne = approvalRevStartAtOne;
      ApprovalRevMinDigits = approvalRevMinDigits;
      ConstructionRevisionCodeType = constructionRevisionCodeType;
      ConstructionRevPrefix = constructionRevPrefix;
      ConstructionRevStartAtOne = constructionRevStartAtOne;
      ConstructionRevMinDigits = constructionRevMinDigits;
      RevisionLettersToOmit = revisionLettersToOmit;
      RevisionLettersAllowed = Project.GetRevisionLettersAllowed(revisionLettersToOmit);
      SingleLetterRevisionCodePrefix = singleLetterRevisionCodePrefix;
      IsStaticAsBuiltRevisionCode = isStaticAsBuiltRevisionCode;
      StaticAsBuiltRevisionCode = staticAsBuiltRevisionCode;
      IsStaticRedundantRevisionCode = isStaticRedundantRevisionCode;
      StaticRedundantRevisionCode = staticRedundantRevisionCode;
      AlternativeRevisionCodeSeed = alternativeRevisionCodeSeed;

      WorkInProgressStatus = workInProgressStatus;
      PreliminaryStatus = preliminaryStatus;
      ForApprovalStatus = forApprovalStatus;
      ForTenderStatus = forTenderStatus;
      ForConstructionStatus = forConstructionStatus;
      NotForConstructionStatus = notForConstructionStatus;
      AsBuiltStatus = asBuiltStatus;
      RedundantStatus = redundantStatus;
      CheckPrintSuffixStatus = checkPrintSuffixStatus;
      CheckApprovedSuffixStatus = checkApprovedSuffixStatus;

      OutIssueAdviceTemplateId = outIssueAdviceTemplateId.ToValue();
      OutIssueEmailType = outIssueEmailType;
      // When the type is Absolute and the name equals the literal template file name, the path
      // comes from Configuration.GetOutIssueAdviceOutlookTemplatePath. Any other combination
      // resolves the name by its folder type, with FolderPath passed as the base.
      if (outIssueAdviceOutlookTemplateType == FolderTypeAPF.Absolute && outIssueAdviceOutlookTemplate == "Issue-advice-Outlook-template.oft") OutIssueAdviceOutlookTemplatePath = Configuration.GetOutIssueAdviceOutlookTemplatePath(outIssueAdviceOutlookTemplate);
      else OutIssueAdviceOutlookTemplatePath = outIssueAdviceOutlookTemplateType.GetPath(outIssueAdviceOutlookTemplate, FolderPath);

      // Statuses that are not specified fall back to those of the current configuration
      if (string.IsNullOrEmpty(WorkInProgressStatus)) WorkInProgressStatus = Configuration.Instance.WorkInProgressStatus;
      if (string.IsNullOrEmpty(PreliminaryStatus)) PreliminaryStatus = Configuration.Instance.PreliminaryStatus;
      if (string.IsNullOrEmpty(ForApprovalStatus)) ForApprovalStatus = Configuration.Instance.ForApprovalStatus;
      if (string.IsNullOrEmpty(ForTenderStatus)) ForTenderStatus = Configuration.Instance.ForTenderStatus;
      if (string.IsNullOrEmpty(ForConstructionStatus)) ForConstructionStatus = Configuration.Instance.ForConstructionStatus;
      if (string.IsNullOrEmpty(NotForConstructionStatus)) NotForConstructionStatus = Configuration.Instance.NotForConstructionStatus;
      if (string.IsNullOrEmpty(AsBuiltStatus)) AsBuiltStatus = Configuration.Instance.AsBuiltStatus;
      if (string.IsNullOrEmpty(RedundantStatus)) RedundantStatus = Configuration.Instance.RedundantStatus;
      if (string.IsNullOrEmpty(CheckPrintSuffixStatus)) CheckPrintSuffixStatus = Configuration.Instance.CheckPrintSuffixStatus;
      if (string.IsNullOrEmpty(CheckApprovedSuffixStatus)) CheckApprovedSuffixStatus = Configuration.Instance.CheckApprovedSuffixStatus;
    }

    /// <summary>
    /// Blocking form; each call goes through the data portal and builds a new snapshot, with no
    /// caching here.
    /// </summary>
    public static ProjectConfig GetProjectConfig(Guid id)
    {
      return CommandGetProjectConfig.Execute(id);
    }

    /// <summary>
    /// Awaitable form of GetProjectConfig, with the same query and result.
    /// </summary>
    public static async System.Threading.Tasks.Task<ProjectConfig> GetProjectConfigAsync(Guid id)
    {
      return await CommandGetProjectConfig.ExecuteAsync(id);
    }

  }
}
