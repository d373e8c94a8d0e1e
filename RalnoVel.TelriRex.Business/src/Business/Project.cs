using System;
using System.IO;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Data.Ef;
using Dravidor.Geometry;
using Csla.Core;
using Dravidor.Cooperative.Business;
using C = RalnoVel.TelriRex.DalEf;
using O = Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public partial class Project : ProjectBase<Project>, IHasGenericObjects, IHasId, IProjectConfig, IProjectDriveInfo, IProjectInfo,
		IHasProjectId, IAuthorisationCanDelete, IAuthorisationCanEdit
	{
		/// <summary>
		/// Concurrency stamp read on fetch and written back on update, so a save made against a row
		/// that was changed elsewhere can be caught by the data layer.
		/// </summary>
		private DateTime m_ctsLastChanged;
		/// <summary>
		/// Set when a fetch found no project row, so the next update inserts the row instead of
		/// attaching it as modified.
		/// </summary>
		private bool m_isInsertRequired = false;

		#region Constructor

		/// <summary>
		/// Kept free of logic; the field initialisers in this class supply a new project's starting
		/// values, such as every drive mapped, revision prefix "[" with suffix "]", and zero-based
		/// numeric codes of one digit.
		/// </summary>
		public Project()
		{
			// Leave empty.
		}
		#endregion // Constructor

		#region Business Methods

		/// <summary>
		/// Explicit implementation, so this Type is reachable only through an IHasGenericObjects
		/// reference and not as a member of Project itself.
		/// </summary>
		int IHasGenericObjects.Type
		{
			// A project always reports generic-object type 0.
			get { return 0; }
		}

		/// <summary>
		/// Starts as Guid.Empty until a company is assigned; it is stored as given, with no check
		/// on the value anywhere in this class.
		/// </summary>
		public static readonly PropertyInfo<Guid> CompanyIdProperty = RP<Guid>(p => p.CompanyId, StringsBiz.Company);
		private Guid m_companyId = Guid.Empty;
		public Guid CompanyId
		{
			get { return GetProperty(CompanyIdProperty, m_companyId); }
			set { SetProperty(CompanyIdProperty, ref m_companyId, value); }
		}

		/// <summary>
		/// Limited to 20 characters by the StringLength attribute, and its content is checked by
		/// ValidateAlternativeNumberRule with the same number check as the main project number.
		/// </summary>
		public static readonly PropertyInfo<string> AlternativeNumberProperty = RP<string>(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);
		private string m_alternativeNumber = string.Empty;
		[StringLength(20)]
		public string AlternativeNumber
		{
			get { return GetProperty(AlternativeNumberProperty, m_alternativeNumber); }
			set { SetProperty(AlternativeNumberProperty, ref m_alternativeNumber, value); }
		}

		/// <summary>
		/// Reads the raw name field rather than a property getter, so no authorisation or lazy-load
		/// step runs.
		/// </summary>
		public string NameWithAutoCADNewLines
		{
			get { return CtUtility.ReplaceNewLinesWithAutoCADNewLines(m_name); }
		}

		public static readonly PropertyInfo<DateTime> DateCreatedProperty = RP<DateTime>(p => p.DateCreated, StringsCtb.DateCreated);
		/// <summary>
		/// Stored as UTC and only converted to local time by the getter; the field itself must stay
		/// in UTC when saved.
		/// </summary>
		private DateTime m_dateCreated = DateTime2.UtcNow0;
		/// <summary>
		/// Read-only: with no setter, only code that writes m_dateCreated directly can change it,
		/// and each read converts the stored UTC value to local time again.
		/// </summary>
		public DateTime DateCreated
		{
			get { return m_dateCreated.ToLocalTime(); }
		}

		public static readonly PropertyInfo<string> DateCreatedFriendlyProperty = RP<string>(p => p.DateCreatedFriendly);
		/// <summary>
		/// Built from the local-time DateCreated rather than the UTC field, so the friendly text
		/// matches the user's clock; it has a property info but no field, so it is never stored.
		/// </summary>
		public string DateCreatedFriendly
		{
			get { return DateCreated.ToFriendlyDateTime(false); }
		}

		public JobList JobList
		{
			// Builds a new list on every read, so callers that need the list several times should
			// hold on to it.
			get { return JobList.GetList(m_id); }
		}

		/// <summary>
		/// The folder, format and template editors are child objects whose changes the base check
		/// does not see; they are added here so a change to any of them alone still causes the row
		/// to be written.
		/// </summary>
		public override bool IsSelfDirty
		{
			get
			{
				// Reading each editor property creates that editor when it is absent, so the first
				// dirty check itself loads empty format, folder and template editors into the
				// field manager.
				return base.IsSelfDirty || DrawingNameFormat.IsDirty || DrawingPlotNameFormat.IsDirty ||
				       ServerFolder.IsDirty || StandardsFolder.IsDirty || OutIssueAdviceOutlookTemplate.IsDirty;
			}
		}

		/// <summary>
		/// A site-relative project folder is left to the base class; otherwise the default is the
		/// server folder plus the project's display text, and empty when no server folder is set.
		/// </summary>
		protected override string GetDefaultFolder()
		{
			// A site-relative folder type hands the choice to the base class before any server
			// folder is read, so in that case ServerFolderPath is never consulted.
			if (FolderType == FolderTypeAF.SiteFolderRelative) return base.GetDefaultFolder();

			string serverFolder = ServerFolderPath;
			// Returns empty rather than a bare relative name when there is no server folder to
			// root it in.
			if (serverFolder == string.Empty) return string.Empty;
			// Example: server folder "S:\Jobs" and a ToString result of "P1 Bridge" give
			// "S:\Jobs\P1 Bridge"; Path.Combine inserts the separator when the server folder lacks
			// a trailing one.
			return Path.Combine(serverFolder, this.ToString());
		}

		/// <summary>
		/// Explicit interface members forward straight to the base class, so IProjectConfig callers
		/// reach the base implementations of the jobs folder and the display text.
		/// </summary>
		string IProjectConfig.JobsFolder => base.JobsFolder;

		string IProjectConfig.ToString(bool allowInternalName) => base.ToString(allowInternalName);

		public static readonly PropertyInfo<bool> MapProjectDriveProperty = RP<bool>(p => p.MapProjectDrive, StringsCtb.MapProjectDrive);
		/// <summary>
		/// New projects map the project drive by default; both ProjectDrive and
		/// IssueFolderPathViaMappedDrive read this field directly rather than the property getter.
		/// </summary>
		private bool m_mapProjectDrive = true;
		public bool MapProjectDrive
		{
			get { return GetProperty(MapProjectDriveProperty, m_mapProjectDrive); }
			set { SetProperty(MapProjectDriveProperty, ref m_mapProjectDrive, value); }
		}

		public static readonly PropertyInfo<string> ProjectDriveLetterProperty = RP<string>(p => p.ProjectDriveLetter, StringsCtb.ProjectDriveLetter);
		private string m_projectDriveLetter = string.Empty;
		/// <summary>
		/// Required and one character long; clashes with the server, job and standards letters are
		/// checked separately by ValidateProjectDriveLetterRule, which compares the raw fields.
		/// </summary>
		[Required]
		[StringLength(1)]
		public string ProjectDriveLetter
		{
			get { return GetProperty(ProjectDriveLetterProperty, m_projectDriveLetter); }
			set { SetProperty(ProjectDriveLetterProperty, ref m_projectDriveLetter, value); }
		}

		public static readonly PropertyInfo<string> ProjectDriveProperty = RP<string>(p => p.ProjectDrive, StringsCtb.ProjectDrive);
		public string ProjectDrive
		{
			// Has no field of its own; it is rebuilt from m_mapProjectDrive and
			// m_projectDriveLetter on each read, and neither setter in this class raises a change
			// notice for it.
			get { return PathHelper.FormatMappedDrive(m_mapProjectDrive, m_projectDriveLetter); }
		}

		public static readonly PropertyInfo<string> ProjectDriveLabelProperty = RP<string>(p => p.ProjectDriveLabel, StringsCtb.ProjectDriveLabel);
		private string m_projectDriveLabel = string.Empty;
		[StringLength(255)]
		public string ProjectDriveLabel
		{
			get { return GetProperty(ProjectDriveLabelProperty, m_projectDriveLabel); }
			set { SetProperty(ProjectDriveLabelProperty, ref m_projectDriveLabel, value); }
		}

		/// <summary>
		/// The label is built from the stored letter and project number through a resource format
		/// string, so call it after both are set.
		/// </summary>
		public void GenerateProjectDriveLabel()
		{
			// Goes through the ProjectDriveLabel setter, so the project is marked changed and the
			// 255-character limit is checked against the formatted result.
			ProjectDriveLabel = string.Format(StringsCtb.DriveLabelName, m_projectDriveLetter, m_number);
		}

		public static readonly PropertyInfo<bool> CanCopyProjectTemplateFolderProperty = RP<bool>(p => p.CanCopyProjectTemplateFolder);
		/// <summary>
		/// True only when the project folder can be created and a template folder is configured.
		/// </summary>
		public bool CanCopyProjectTemplateFolder
		{
			get
			{
				if (!CanCreateFolder) return false;
				// Configuration.Instance is read on every call, so a template path configured
				// after the project was loaded is seen at once, and an empty path turns copying
				// off.
				string projectTemplateFolderPath = Configuration.Instance.ProjectTemplateFolderPath;
				return projectTemplateFolderPath != string.Empty;
			}
		}

		/// <summary>
		/// Does nothing when copying is not possible, so callers need not check first.
		/// </summary>
		public void CopyProjectTemplateFolder()
		{
			if (!CanCopyProjectTemplateFolder) return;
			string sourceFolder = Configuration.Instance.ProjectTemplateFolderPath;
			string targetFolder = FolderPath;
			// The source folder is not checked for existence here; the DirectoryInfo objects only
			// wrap the paths, and whatever happens on a missing folder is left to CopyAll.
			PathHelper.CopyAll(new DirectoryInfo(sourceFolder), new DirectoryInfo(targetFolder));
		}

		public static readonly PropertyInfo<string> IssueFolderProperty = RP<string>(p => p.IssueFolder, StringsCtb.IssueFolder);
		/// <summary>
		/// Kept relative to the project folder: ValidateIssueFolderRule checks it as a
		/// project-relative path, and both issue path getters join it to a base folder before use.
		/// </summary>
		private string m_issueFolder = string.Empty;
		[StringLength(255)]
		public string IssueFolder
		{
			get { return GetProperty(IssueFolderProperty, m_issueFolder); }
			set { SetProperty(IssueFolderProperty, ref m_issueFolder, value); }
		}

		public string IssueFolderPath
		{
			// Recomputed on every read from FolderPath, so a change to the project folder moves
			// the issue folder path with it.
			get { return GetIssueFolderPath(FolderPath, m_issueFolder); }
		}

		/// <summary>
		/// With the project drive mapped, the issue folder hangs off the drive letter; otherwise it
		/// is joined to the full project folder path.
		/// </summary>
		public string IssueFolderPathViaMappedDrive
		{
			get { return GetIssueFolderPathViaMappedDrive(m_mapProjectDrive, m_projectDriveLetter, FolderPath, m_issueFolder); }
		}

		/// <summary>
		/// The path is taken from IssueFolderPath, not the mapped-drive form, so the folder is
		/// created under the real project folder even when a project drive is mapped.
		/// </summary>
		public void CreateIssueFolder()
		{
			// Creates any missing parent folders and does nothing when the folder already exists.
			Directory.CreateDirectory(IssueFolderPath);
		}

		public static readonly PropertyInfo<FolderTypeAPS> ReportFolderTypeProperty = RP<FolderTypeAPS>(p => p.ReportFolderType, StringsCtb.ReportFolderType);
		/// <summary>
		/// Defaults to project-relative; a Dependency rule reruns ValidateReportFolderRule when
		/// this changes, since the same folder text can be valid for one type and not another.
		/// </summary>
		private FolderTypeAPS m_reportFolderType = FolderTypeAPS.Project;
		public FolderTypeAPS ReportFolderType
		{
			get { return GetProperty(ReportFolderTypeProperty, m_reportFolderType); }
			set { SetProperty(ReportFolderTypeProperty, ref m_reportFolderType, value); }
		}

		public static readonly PropertyInfo<bool> IsReportFolderAbsoluteProperty = RP<bool>(p => p.IsReportFolderAbsolute);
		public bool IsReportFolderAbsolute
		{
			// This and IsReportFolderNotAbsolute are exact opposites, both computed from
			// m_reportFolderType on each read, and neither raises its own change notice when the
			// type changes.
			get { return m_reportFolderType.IsAbsolute(); }
		}

		public static readonly PropertyInfo<bool> IsReportFolderNotAbsoluteProperty = RP<bool>(p => p.IsReportFolderNotAbsolute);
		public bool IsReportFolderNotAbsolute
		{
			get { return !m_reportFolderType.IsAbsolute(); }
		}

		/// <summary>
		/// Path.Combine returns the issue folder alone if it is rooted, so a rooted value ignores
		/// the project folder.
		/// </summary>
		internal static string GetIssueFolderPath(string projectFolder, string issueFolder)
		{
			// Example: "P:\Proj" with "Issues" gives "P:\Proj\Issues"; with "D:\Out" it gives
			// "D:\Out"; with an empty issue folder it gives "P:\Proj" unchanged.
			return Path.Combine(projectFolder, issueFolder);
		}

		internal static string GetIssueFolderPathViaMappedDrive(bool mapProjectDrive, string projectDriveLetter, string projectFolder,
			string issueFolder)
		{
			// With mapping on, the project folder argument is ignored entirely and the issue
			// folder is joined to the formatted drive string built from the letter.
			if (mapProjectDrive)
			{
				string projectDrive = PathHelper.FormatMappedDrive(mapProjectDrive, projectDriveLetter);
				return Path.Combine(projectDrive, issueFolder);
			}
			// With mapping off this gives exactly the same result as GetIssueFolderPath, so both
			// issue path properties agree when the project drive is not mapped.
			return GetIssueFolderPath(projectFolder, issueFolder);
		}

		public static readonly PropertyInfo<string> ReportFolderProperty = RP<string>(p => p.ReportFolder, StringsCtb.ReportFolder);
		/// <summary>
		/// Its meaning depends on m_reportFolderType; the same stored text is read as absolute,
		/// project-relative or server-relative by ReportFolderPath.
		/// </summary>
		private string m_reportFolder = string.Empty;
		[StringLength(255)]
		public string ReportFolder
		{
			get { return GetProperty(ReportFolderProperty, m_reportFolder); }
			set { SetProperty(ReportFolderProperty, ref m_reportFolder, value); }
		}

		public string ReportFolderPath
		{
			// The folder type decides whether the stored text is absolute or relative to the
			// project or server folder.
			get { return m_reportFolderType.GetPath(m_reportFolder, FolderPath, ServerFolderPath); }
		}

		/// <summary>
		/// Registered with LazyLoad so the field manager holds no editor until the getter below
		/// creates one or a load supplies it.
		/// </summary>
		public static readonly PropertyInfo<FolderEditor> ServerFolderProperty =
			RegisterProperty<FolderEditor>(p => p.ServerFolder, StringsCtb.ServerFolder, RelationshipTypes.LazyLoad);
		public FolderEditor ServerFolder
		{
			get
			{
				// Lazily created as an empty absolute-folder editor when not loaded by a fetch, so
				// the getter never returns null.
				if (!FieldManager.FieldExists(ServerFolderProperty))
					LoadProperty(ServerFolderProperty, FolderEditor.NewFolderEditor(ServerFolderProperty, false, FolderTypeAF.Absolute));
				return GetProperty(ServerFolderProperty);
			}
		}

		public string ServerFolderPath
		{
			// Reading this creates the server folder editor when it is absent, so GetDefaultFolder
			// always has an editor to ask; an empty result there yields an empty default folder.
			get { return ServerFolder.GetFolderPathAF(); }
		}

		public static readonly PropertyInfo<bool> MapServerDriveProperty = RP<bool>(p => p.MapServerDrive, StringsCtb.MapServerDrive);
		/// <summary>
		/// Mapped by default like the other three drives; ServerDrive reads this field directly.
		/// </summary>
		private bool m_mapServerDrive = true;
		public bool MapServerDrive
		{
			get { return GetProperty(MapServerDriveProperty, m_mapServerDrive); }
			set { SetProperty(MapServerDriveProperty, ref m_mapServerDrive, value); }
		}

		public static readonly PropertyInfo<string> ServerDriveLetterProperty = RP<string>(p => p.ServerDriveLetter, StringsCtb.ServerDriveLetter);
		private string m_serverDriveLetter = string.Empty;
		[Required]
		[StringLength(1)]
		public string ServerDriveLetter
		{
			get { return GetProperty(ServerDriveLetterProperty, m_serverDriveLetter); }
			// Upper-cased on the way in; a null value throws here. The other drive letters are
			// stored as given, so the uniqueness rules compare case-sensitively against them.
			set { SetProperty(ServerDriveLetterProperty, ref m_serverDriveLetter, value.ToUpper()); }
		}

		public static readonly PropertyInfo<string> ServerDriveProperty = RP<string>(p => p.ServerDrive, StringsCtb.ServerDrive);
		public string ServerDrive
		{
			// Uses the letter as stored, which the setter has already upper-cased, so the drive
			// string always carries the upper-case form.
			get { return PathHelper.FormatMappedDrive(m_mapServerDrive, m_serverDriveLetter); }
		}

		public static readonly PropertyInfo<string> ServerDriveLabelProperty = RP<string>(p => p.ServerDriveLabel, StringsCtb.ServerDriveLabel);
		private string m_serverDriveLabel = string.Empty;
		[StringLength(255)]
		public string ServerDriveLabel
		{
			get { return GetProperty(ServerDriveLabelProperty, m_serverDriveLabel); }
			set { SetProperty(ServerDriveLabelProperty, ref m_serverDriveLabel, value); }
		}

		public void GenerateServerDriveLabel()
		{
			// Uses the upper-cased stored server letter and the project number as they stand at
			// the call, so the label is not refreshed later when either changes.
			ServerDriveLabel = string.Format(StringsCtb.DriveLabelName, m_serverDriveLetter, m_number);
		}

		public static readonly PropertyInfo<FolderEditor> StandardsFolderProperty =
			RegisterProperty<FolderEditor>(p => p.StandardsFolder, StringsCtb.StandardsFolder, RelationshipTypes.LazyLoad);
		public FolderEditor StandardsFolder
		{
			get
			{
				// Created with the APF folder-type family, unlike the server folder's AF family,
				// so StandardsFolderPath must read it through GetFolderPathAPF.
				if (!FieldManager.FieldExists(StandardsFolderProperty))
					LoadProperty(StandardsFolderProperty, FolderEditor.NewFolderEditor(StandardsFolderProperty, false, FolderTypeAPF.Absolute));
				return GetProperty(StandardsFolderProperty);
			}
		}

		public string StandardsFolderPath
		{
			get { return StandardsFolder.GetFolderPathAPF(); }
		}

		public static readonly PropertyInfo<bool> CanCreateStandardsFolderProperty = RP<bool>(p => p.CanCreateStandardsFolder);
		/// <summary>
		/// False when the path equals the configured absolute standards folder, so a project never
		/// creates the shared folder as its own; otherwise it depends only on the path being valid.
		/// </summary>
		public bool CanCreateStandardsFolder
		{
			get
			{
				Configuration config = Configuration.Instance;
				// Trimmed before both the comparison and the validity check, so surrounding spaces
				// neither defeat the shared-folder test nor make the path count as invalid.
				string standardsFolderPath = StandardsFolderPath.Trim();
				// The match against the shared folder is tested only when the configured standards
				// folder is absolute; for any other configured type only the validity check
				// decides.
				if (config.StandardsFolder.FolderType.IsAbsolute())
				{
					// Compared with the current culture and ignoring case, so "S:\Std" and
					// "s:\std" count as the same folder.
					if (standardsFolderPath.Equals(config.StandardsFolder.Folder, StringComparison.CurrentCultureIgnoreCase)) return false;
				}
				return PathHelper.IsValidPath(standardsFolderPath);
			}
		}

		public void CreateStandardsFolder()
		{
			// Does nothing when CanCreateStandardsFolder is false, for example when the path is
			// the shared configured standards folder, so callers cannot tell a skip from a
			// creation.
			if (!CanCreateStandardsFolder) return;
			Directory.CreateDirectory(StandardsFolderPath);
		}

		/// <summary>
		/// The field name differs from the property it registers; the lambda, not the field name,
		/// ties this info to CanCopyStandardsTemplateFolder.
		/// </summary>
		public static readonly PropertyInfo<bool> CanCopyStandardStandardsFolderProperty = RP<bool>(p => p.CanCopyStandardsTemplateFolder);
		/// <summary>
		/// Unlike the project template copy this checks only that the standards path is valid, not
		/// that the folder may be created.
		/// </summary>
		public bool CanCopyStandardsTemplateFolder
		{
			get
			{
				if (!PathHelper.IsValidPath(StandardsFolderPath)) return false;
				string standardsTemplateFolderPath = Configuration.Instance.StandardsTemplateFolderPath;
				return standardsTemplateFolderPath != string.Empty;
			}
		}

		public void CopyStandardsTemplateFolder()
		{
			if (!CanCopyStandardsTemplateFolder) return;
			// The copy target is StandardsFolderPath as read now; the guard tested only path
			// validity and a configured template, not CanCreateStandardsFolder.
			string sourceFolder = Configuration.Instance.StandardsTemplateFolderPath;
			string targetFolder = StandardsFolderPath;
			PathHelper.CopyAll(new DirectoryInfo(sourceFolder), new DirectoryInfo(targetFolder));
		}

		public static readonly PropertyInfo<bool> MapStandardsDriveProperty = RP<bool>(p => p.MapStandardsDrive, StringsCtb.MapStandardsDrive);
		/// <summary>
		/// Mapped by default; StandardsDrive is rebuilt from this flag and the letter on each read.
		/// </summary>
		private bool m_mapStandardsDrive = true;
		public bool MapStandardsDrive
		{
			get { return GetProperty(MapStandardsDriveProperty, m_mapStandardsDrive); }
			set { SetProperty(MapStandardsDriveProperty, ref m_mapStandardsDrive, value); }
		}

		public static readonly PropertyInfo<string> StandardsDriveLetterProperty = RP<string>(p => p.StandardsDriveLetter, StringsCtb.StandardsDriveLetter);
		/// <summary>
		/// Required like the other letters, yet its clash rule lets an empty value pass, so for
		/// this letter only the Required rule reports it missing.
		/// </summary>
		private string m_standardsDriveLetter = string.Empty;
		[Required]
		[StringLength(1)]
		public string StandardsDriveLetter
		{
			get { return GetProperty(StandardsDriveLetterProperty, m_standardsDriveLetter); }
			set { SetProperty(StandardsDriveLetterProperty, ref m_standardsDriveLetter, value); }
		}

		public static readonly PropertyInfo<string> StandardsDriveProperty = RP<string>(p => p.StandardsDrive, StringsCtb.StandardsDrive);
		public string StandardsDrive
		{
			// Same construction as the other drive strings, read from the raw map flag and letter
			// rather than the property getters.
			get { return PathHelper.FormatMappedDrive(m_mapStandardsDrive, m_standardsDriveLetter); }
		}

		/// <summary>
		/// Uses the letter and project number as they stand, so generate after setting the
		/// standards drive letter.
		/// </summary>
		public void GenerateStandardsDriveLabel()
		{
			StandardsDriveLabel = string.Format(StringsCtb.DriveLabelName, m_standardsDriveLetter, m_number);
		}

		public static readonly PropertyInfo<string> StandardsDriveLabelProperty = RP<string>(p => p.StandardsDriveLabel, StringsCtb.StandardsDriveLabel);
		private string m_standardsDriveLabel = string.Empty;
		[StringLength(255)]
		public string StandardsDriveLabel
		{
			get { return GetProperty(StandardsDriveLabelProperty, m_standardsDriveLabel); }
			set { SetProperty(StandardsDriveLabelProperty, ref m_standardsDriveLabel, value); }
		}

		public static readonly PropertyInfo<bool> MapJobDriveProperty = RP<bool>(p => p.MapJobDrive, StringsCtb.MapJobDrive);
		/// <summary>
		/// Mapped by default; JobDrive reads the field directly on each read.
		/// </summary>
		private bool m_mapJobDrive = true;
		public bool MapJobDrive
		{
			get { return GetProperty(MapJobDriveProperty, m_mapJobDrive); }
			set { SetProperty(MapJobDriveProperty, ref m_mapJobDrive, value); }
		}

		public static readonly PropertyInfo<string> JobDriveLetterProperty = RP<string>(p => p.JobDriveLetter, StringsCtb.JobDriveLetter);
		/// <summary>
		/// Required and one character; its clash rule, unlike the standards one, also compares an
		/// empty value against the others.
		/// </summary>
		private string m_jobDriveLetter = string.Empty;
		[Required]
		[StringLength(1)]
		public string JobDriveLetter
		{
			get { return GetProperty(JobDriveLetterProperty, m_jobDriveLetter); }
			set { SetProperty(JobDriveLetterProperty, ref m_jobDriveLetter, value); }
		}

		public static readonly PropertyInfo<string> JobDriveProperty = RP<string>(p => p.JobDrive, StringsCtb.JobDrive);
		public string JobDrive
		{
			// Recomputed on each read from m_mapJobDrive and m_jobDriveLetter; no setter here
			// raises a change notice for it.
			get { return PathHelper.FormatMappedDrive(m_mapJobDrive, m_jobDriveLetter); }
		}

		public static readonly PropertyInfo<ProjectNote> TagsNotesProperty =
			RegisterProperty<ProjectNote>(p => p.TagsNotes, StringsCtb.TagsPlusNotes, RelationshipTypes.LazyLoad);
		public ProjectNote TagsNotes
		{
			get
			{
				// Empty note is created for this project's id when none was loaded, so the id must
				// be set before first access.
				if (!FieldManager.FieldExists(TagsNotesProperty))
					LoadProperty(TagsNotesProperty, ProjectNote.NewProjectNoteChild(m_id));
				return GetProperty(TagsNotesProperty);
			}
		}

		public static readonly PropertyInfo<DrawingNameFormat> DrawingNameFormatProperty =
			RegisterProperty<DrawingNameFormat>(p => p.DrawingNameFormat, StringsCtb.DrawingNameFormat, RelationshipTypes.LazyLoad);
		public DrawingNameFormat DrawingNameFormat
		{
			get
			{
				// Created empty with no project id, unlike TagsNotes, so this editor does not
				// depend on m_id being set before first access.
				if (!FieldManager.FieldExists(DrawingNameFormatProperty))
					LoadProperty(DrawingNameFormatProperty, DrawingNameFormat.NewDrawingNameFormat());
				return GetProperty(DrawingNameFormatProperty);
			}
		}

		public static readonly PropertyInfo<DrawingPlotNameFormat> DrawingPlotNameFormatProperty =
			RegisterProperty<DrawingPlotNameFormat>(p => p.DrawingPlotNameFormat, StringsCtb.DrawingPlotNameFormat, RelationshipTypes.LazyLoad);
		public DrawingPlotNameFormat DrawingPlotNameFormat
		{
			get
			{
				if (!FieldManager.FieldExists(DrawingPlotNameFormatProperty))
					LoadProperty(DrawingPlotNameFormatProperty, DrawingPlotNameFormat.NewDrawingPlotNameFormat());
				return GetProperty(DrawingPlotNameFormatProperty);
			}
		}

		public string DrawingPlotNameFormatValue
		{
			// Reading this creates the plot name format editor when it is absent, so it never
			// reads through a null editor.
			get { return DrawingPlotNameFormat.Value; }
		}

		public static readonly PropertyInfo<string> RevisionCodePrefixProperty = RP<string>(p => p.RevisionCodePrefix, StringsCtb.RevisionCodePrefix);
		/// <summary>
		/// Starts as "[" with suffix "]", the same pair the prefix setter picks for "[", so a new
		/// project's example reads "e.g. [A]" with an empty single-letter prefix.
		/// </summary>
		private string m_revisionCodePrefix = "[";
		[Required]
		[StringLength(5)]
		public string RevisionCodePrefix
		{
			get { return GetProperty(RevisionCodePrefixProperty, m_revisionCodePrefix); }
			set
			{
				// The early return also skips the suffix pairing and the example refresh when
				// nothing changed.
				if (m_revisionCodePrefix == value) return;
				// Assigning RevisionCodeSuffix below goes through the suffix setter, so the suffix
				// rule runs and the example notice is raised a second time whenever the suffix
				// actually changes.
				SetProperty(RevisionCodePrefixProperty, ref m_revisionCodePrefix, value);
				// Known openers pick a matching suffix: "[" gives "]", "(" gives ")", "_" gives
				// none; any other prefix leaves the suffix as it was.
				if (value == "[") RevisionCodeSuffix = "]";
				else if (value == "(") RevisionCodeSuffix = ")";
				else if (value == "_") RevisionCodeSuffix = string.Empty;
				// The example text is computed from fields, so its change has to be raised by hand
				// for bound views.
				OnPropertyChanged(RevisionCodeEgProperty);
			}
		}

		public static readonly PropertyInfo<string> RevisionCodeSuffixProperty = RP<string>(p => p.RevisionCodeSuffix, StringsCtb.RevisionCodeSuffix);
		private string m_revisionCodeSuffix = "]";
		[StringLength(5)]
		public string RevisionCodeSuffix
		{
			get { return GetProperty(RevisionCodeSuffixProperty, m_revisionCodeSuffix); }
			set
			{
				// Without this equality check the example notice would fire on every assignment,
				// including ones that leave the suffix unchanged.
				if (m_revisionCodeSuffix == value) return;
				SetProperty(RevisionCodeSuffixProperty, ref m_revisionCodeSuffix, value);
				OnPropertyChanged(RevisionCodeEgProperty);
			}
		}

		/// <summary>
		/// Registered with no field and no friendly name; it exists so the prefix, suffix and
		/// single-letter setters can name the example in OnPropertyChanged.
		/// </summary>
		public static readonly PropertyInfo<string> RevisionCodeEgProperty = RP<string>(p => p.RevisionCodeEg);
		public string RevisionCodeEg
		{
			// Example with prefix "[", single-letter prefix "R" and suffix "]": "e.g. [RA]".
			get { return string.Format("e.g. {0}{1}A{2}", m_revisionCodePrefix, m_singleLetterRevisionCodePrefix, m_revisionCodeSuffix); }
		}

		public static readonly PropertyInfo<string> WorkInProgressCharProperty = RP<string>(p => p.WorkInProgressChar, StringsCtb.WorkInProgressChar);
		private string m_workInProgressChar = string.Empty;
		[Required]
		[StringLength(1)]
		public string WorkInProgressChar
		{
			get { return GetProperty(WorkInProgressCharProperty, m_workInProgressChar); }
			// The work-in-progress character is kept lower case; if it is a letter it is also kept
			// in the omitted revision letters, so a switch from one letter to another moves that
			// letter in the omit list.
			set
			{
				// Example: with "p" in use and omit list "IOP", setting "Q" lower-cases it to "q",
				// removes "P" to give "IO", stores "q", then assigns "IOq", each omit assignment
				// passing through the configuration formatter.
				if (value != null) value = value.ToLower();
				// Compared after lower-casing, so entering "P" over an existing "p" counts as no
				// change and leaves the omit list alone.
				if (m_workInProgressChar != value)
				{
					// Based on the old value, so only an old character that is a letter is removed
					// from the omit list.
					bool isLetter = m_workInProgressChar.Length > 0 && char.IsLetter(m_workInProgressChar[0]);
					if (isLetter)
						RevisionLettersToOmit = m_revisionLettersToOmit.Replace(m_workInProgressChar.ToUpper(), string.Empty);
					// Stored only after the old letter is cleared, since the omit setter formats
					// against the current work-in-progress character.
					SetProperty(WorkInProgressCharProperty, ref m_workInProgressChar, value);
					// A new character that is a letter is added when the omit list lacks it.
					if (!string.IsNullOrEmpty(value) && char.IsLetter(value[0]) && !m_revisionLettersToOmit.Contains(value.ToUpper()))
						RevisionLettersToOmit += value;
				}
			}
		}

		public static readonly PropertyInfo<string> CheckPrintCharProperty = RP<string>(p => p.CheckPrintChar, StringsCtb.CheckPrintChar);
		private string m_checkPrintChar = string.Empty;
		[Required]
		[StringLength(1)]
		public string CheckPrintChar
		{
			get { return GetProperty(CheckPrintCharProperty, m_checkPrintChar); }
			set
			{
				// Lower-cased like the work-in-progress character; null passes through unchanged.
				if (value != null) value = value.ToLower();
				// No omit-list handling here, unlike the work-in-progress character; only the
				// lower-casing and the usual change tracking apply.
				SetProperty(CheckPrintCharProperty, ref m_checkPrintChar, value);
			}
		}

		public static readonly PropertyInfo<string> CheckApprovedCharProperty = RP<string>(p => p.CheckApprovedChar, StringsCtb.CheckApprovedChar);
		private string m_checkApprovedChar = string.Empty;
		[Required]
		[StringLength(1)]
		public string CheckApprovedChar
		{
			get { return GetProperty(CheckApprovedCharProperty, m_checkApprovedChar); }
			set
			{
				if (value != null) value = value.ToLower();
				// Handled exactly like CheckPrintChar; each of the two characters is then checked
				// by its own rule through Configuration.ValidateRevisionChar.
				SetProperty(CheckApprovedCharProperty, ref m_checkApprovedChar, value);
			}
		}

		public static readonly PropertyInfo<PreliminaryRevisionCodeType> PreliminaryRevisionCodeTypeProperty =
			RP<PreliminaryRevisionCodeType>(p => p.PreliminaryRevisionCodeType, StringsCtb.PreliminaryRevisionCodeType);
		/// <summary>
		/// New projects start with P-number preliminary codes, T-number tender codes, letter-based
		/// approval codes and numeric construction codes, all set by these field initialisers.
		/// </summary>
		private PreliminaryRevisionCodeType m_preliminaryRevisionCodeType = PreliminaryRevisionCodeType.PNumber;
		public PreliminaryRevisionCodeType PreliminaryRevisionCodeType
		{
			get { return GetProperty(PreliminaryRevisionCodeTypeProperty, m_preliminaryRevisionCodeType); }
			set { SetProperty(PreliminaryRevisionCodeTypeProperty, ref m_preliminaryRevisionCodeType, value); }
		}

		public static readonly PropertyInfo<ForTenderRevisionCodeType> ForTenderRevisionCodeTypeProperty =
			RP<ForTenderRevisionCodeType>(p => p.ForTenderRevisionCodeType, StringsCtb.ForTenderRevisionCodeType);
		private ForTenderRevisionCodeType m_forTenderRevisionCodeType = ForTenderRevisionCodeType.TNumber;
		public ForTenderRevisionCodeType ForTenderRevisionCodeType
		{
			get { return GetProperty(ForTenderRevisionCodeTypeProperty, m_forTenderRevisionCodeType); }
			set { SetProperty(ForTenderRevisionCodeTypeProperty, ref m_forTenderRevisionCodeType, value); }
		}

		public static readonly PropertyInfo<ApprovalRevisionCodeType> ApprovalRevisionCodeTypeProperty =
			RP<ApprovalRevisionCodeType>(p => p.ApprovalRevisionCodeType, StringsCtb.ForApprovalRevisionCodeType);
		private ApprovalRevisionCodeType m_approvalRevisionCodeType = ApprovalRevisionCodeType.Letters;
		public ApprovalRevisionCodeType ApprovalRevisionCodeType
		{
			get { return GetProperty(ApprovalRevisionCodeTypeProperty, m_approvalRevisionCodeType); }
			set { SetProperty(ApprovalRevisionCodeTypeProperty, ref m_approvalRevisionCodeType, value); }
		}

		public static readonly PropertyInfo<bool> IsApprovalRevisionCodeTypeNumbersProperty = RP<bool>(p => p.IsApprovalRevisionCodeTypeNumbers);
		public bool IsApprovalRevisionCodeTypeNumbers
		{
			// Computed from the field on each read; it is true only for the Numbers type, so any
			// other approval type reads false.
			get { return m_approvalRevisionCodeType == ApprovalRevisionCodeType.Numbers; }
		}

		public static readonly PropertyInfo<string> ApprovalRevPrefixProperty = RP<string>(p => p.ApprovalRevPrefix, StringsCtb.ForApprovalRevPrefix);
		private string m_approvalRevPrefix = string.Empty;
		[StringLength(4)]
		public string ApprovalRevPrefix
		{
			get { return GetProperty(ApprovalRevPrefixProperty, m_approvalRevPrefix); }
			set { SetProperty(ApprovalRevPrefixProperty, ref m_approvalRevPrefix, value); }
		}

		public static readonly PropertyInfo<string> ApprovalRevPrefixEgProperty = RP<string>(p => p.ApprovalRevPrefixEg);
		public string ApprovalRevPrefixEg
		{
			get
			{
				// Example with prefix "A", numbers, start at one and two minimum digits: "e.g.
				// A01"; letters always show "A".
				string example = "e.g. " + m_approvalRevPrefix;
				// Any code type other than Letters or Numbers leaves the example as "e.g. "
				// followed by the prefix alone.
				switch (m_approvalRevisionCodeType)
				{
					case ApprovalRevisionCodeType.Letters:
						example += "A";
						break;
					case ApprovalRevisionCodeType.Numbers:
						// Zero-based counting shows 0 as the first number, one-based shows 1.
						int startValue = m_approvalRevStartAtOne ? 1 : 0;
						example += NumberHelper.PadWithZeroes(startValue, m_approvalRevMinDigits);
						break;
				}
				return example;
			}
		}

		public static readonly PropertyInfo<bool> ApprovalRevStartAtOneProperty = RP<bool>(p => p.ApprovalRevStartAtOne, StringsCtb.ForApprovalRevStartAtOne);
		/// <summary>
		/// Numbering starts at zero by default, so with one minimum digit a new project's first
		/// numeric approval code is "0".
		/// </summary>
		private bool m_approvalRevStartAtOne = false;
		public bool ApprovalRevStartAtOne
		{
			get { return GetProperty(ApprovalRevStartAtOneProperty, m_approvalRevStartAtOne); }
			set { SetProperty(ApprovalRevStartAtOneProperty, ref m_approvalRevStartAtOne, value); }
		}

		public static readonly PropertyInfo<int> ApprovalRevMinDigitsProperty = RP<int>(p => p.ApprovalRevMinDigits, StringsCtb.ForApprovalRevMinDigits);
		private int m_approvalRevMinDigits = 1;
		/// <summary>
		/// Range marks values outside 1 to 4 as broken, but SetProperty still stores them, so the
		/// padding helpers can receive an out-of-range width.
		/// </summary>
		[Range(1, 4)]
		public int ApprovalRevMinDigits
		{
			get { return GetProperty(ApprovalRevMinDigitsProperty, m_approvalRevMinDigits); }
			set { SetProperty(ApprovalRevMinDigitsProperty, ref m_approvalRevMinDigits, value); }
		}

		public string GetApprovalNumericRev(short zeroBasedValue)
		{
			// Passes this project's own approval settings to the static overload, so a
			// letter-based project always gets an empty string back.
			return GetApprovalNumericRev(zeroBasedValue, m_approvalRevisionCodeType, m_approvalRevStartAtOne, m_approvalRevMinDigits);
		}

		public static string GetApprovalNumericRev(short zeroBasedValue, ApprovalRevisionCodeType type, bool numericRevStartAtOne,
			int numericRevMinDigits)
		{
			// Letter-based approval codes have no numeric form, so an empty string is returned.
			if (type != ApprovalRevisionCodeType.Numbers) return string.Empty;
			return GetNumericRev(zeroBasedValue, numericRevStartAtOne, numericRevMinDigits);
		}

		public static readonly PropertyInfo<ConstructionRevisionCodeType> ConstructionRevisionCodeTypeProperty =
			RP<ConstructionRevisionCodeType>(p => p.ConstructionRevisionCodeType, StringsCtb.ForConstructionRevisionCodeType);
		private ConstructionRevisionCodeType m_constructionRevisionCodeType = ConstructionRevisionCodeType.Numbers;
		public ConstructionRevisionCodeType ConstructionRevisionCodeType
		{
			get { return GetProperty(ConstructionRevisionCodeTypeProperty, m_constructionRevisionCodeType); }
			set { SetProperty(ConstructionRevisionCodeTypeProperty, ref m_constructionRevisionCodeType, value); }
		}

		public static readonly PropertyInfo<bool> IsConstructionRevisionCodeTypeNumbersProperty = RP<bool>(p => p.IsConstructionRevisionCodeTypeNumbers);
		public bool IsConstructionRevisionCodeTypeNumbers
		{
			get { return m_constructionRevisionCodeType == ConstructionRevisionCodeType.Numbers; }
		}

		public static readonly PropertyInfo<string> ConstructionRevPrefixProperty = RP<string>(p => p.ConstructionRevPrefix, StringsCtb.ForConstructionRevPrefix);
		private string m_constructionRevPrefix = string.Empty;
		[StringLength(4)]
		public string ConstructionRevPrefix
		{
			get { return GetProperty(ConstructionRevPrefixProperty, m_constructionRevPrefix); }
			set { SetProperty(ConstructionRevPrefixProperty, ref m_constructionRevPrefix, value); }
		}

		public static readonly PropertyInfo<string> ConstructionRevPrefixEgProperty = RP<string>(p => p.ConstructionRevPrefixEg);
		public string ConstructionRevPrefixEg
		{
			get
			{
				// Example: prefix "C", Numbers type, start at zero and three digits gives "e.g.
				// C000"; Letters gives "e.g. CA".
				string example = "e.g. " + m_constructionRevPrefix;
				switch (m_constructionRevisionCodeType)
				{
					case ConstructionRevisionCodeType.Letters:
						example += "A";
						break;
					case ConstructionRevisionCodeType.Numbers:
						int startValue = m_constructionRevStartAtOne ? 1 : 0;
						example += NumberHelper.PadWithZeroes(startValue, m_constructionRevMinDigits);
						break;
				}
				return example;
			}
		}

		public static readonly PropertyInfo<bool> ConstructionRevStartAtOneProperty = RP<bool>(p => p.ConstructionRevStartAtOne, StringsCtb.ForConstructionRevStartAtOne);
		private bool m_constructionRevStartAtOne = false;
		public bool ConstructionRevStartAtOne
		{
			get { return GetProperty(ConstructionRevStartAtOneProperty, m_constructionRevStartAtOne); }
			set { SetProperty(ConstructionRevStartAtOneProperty, ref m_constructionRevStartAtOne, value); }
		}

		public static readonly PropertyInfo<int> ConstructionRevMinDigitsProperty = RP<int>(p => p.ConstructionRevMinDigits, StringsCtb.ForConstructionRevMinDigits);
		private int m_constructionRevMinDigits = 1;
		[Range(1, 4)]
		public int ConstructionRevMinDigits
		{
			get { return GetProperty(ConstructionRevMinDigitsProperty, m_constructionRevMinDigits); }
			set { SetProperty(ConstructionRevMinDigitsProperty, ref m_constructionRevMinDigits, value); }
		}

		public string GetConstructionNumericRev(short zeroBasedValue)
		{
			// Same rule as the static overload but read from this project's fields.
			if (m_constructionRevisionCodeType != ConstructionRevisionCodeType.Numbers) return string.Empty;
			return GetNumericRev(zeroBasedValue, m_constructionRevStartAtOne, m_constructionRevMinDigits);
		}

		public static string GetConstructionNumericRev(short zeroBasedValue, ConstructionRevisionCodeType type, bool numericRevStartAtOne,
			int numericRevMinDigits)
		{
			// Letter-based construction codes have no numeric form, so an empty string is returned
			// whatever the value and padding arguments.
			if (type != ConstructionRevisionCodeType.Numbers) return string.Empty;
			return GetNumericRev(zeroBasedValue, numericRevStartAtOne, numericRevMinDigits);
		}

		/// <summary>
		/// Example: zero-based 4, start at one, 3 digits gives "005"; without start at one it gives
		/// "004".
		/// </summary>
		public static string GetNumericRev(short zeroBasedValue, bool numericRevStartAtOne, int numericRevMinDigits)
		{
			int value;
			// Adding 1 to a short is done as int, so short.MaxValue plus 1 does not wrap.
			if (numericRevStartAtOne) value = zeroBasedValue + 1;
			else value = zeroBasedValue;
			// The value, already shifted by one when counting from one, is padded to the minimum
			// width; for example zero-based 9 counting from one with 2 digits gives "10".
			return NumberHelper.PadWithZeroes(value, numericRevMinDigits);
		}

		public string RevisionLettersAllowed
		{
			// Recomputed from the raw omit list on each read, so it follows every change to
			// RevisionLettersToOmit, including those made by the work-in-progress setter.
			get { return GetRevisionLettersAllowed(m_revisionLettersToOmit); }
		}

		/// <summary>
		/// Each omitted character is removed from A to Z; characters that are not upper-case
		/// letters have no effect, so lower-case entries omit nothing.
		/// </summary>
		internal static string GetRevisionLettersAllowed(string revisionLettersToOmit)
		{
			string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			// Duplicates in the omit list are harmless, because a second Replace of the same
			// letter finds nothing left to remove.
			foreach (char letter in revisionLettersToOmit)
				letters = letters.Replace(letter.ToString(), string.Empty);
			return letters;
		}

		public static readonly PropertyInfo<string> RevisionLettersToOmitProperty = RP<string>(p => p.RevisionLettersToOmit, StringsCtb.RevisionLettersToOmit);
		private string m_revisionLettersToOmit = string.Empty;
		/// <summary>
		/// At most 25 characters, one fewer than the alphabet, so a list of distinct upper-case
		/// letters within the limit always leaves at least one letter allowed.
		/// </summary>
		[StringLength(25)]
		public string RevisionLettersToOmit
		{
			get { return GetProperty(RevisionLettersToOmitProperty, m_revisionLettersToOmit); }
			set
			{
				// Every assignment is passed through the configuration formatter with the current
				// work-in-progress character, including the ones made from the work-in-progress
				// setter.
				SetProperty(RevisionLettersToOmitProperty, ref m_revisionLettersToOmit,
					Configuration.FormatRevisionLettersToOmit(value, m_workInProgressChar));
			}
		}

		public static readonly PropertyInfo<string> SingleLetterRevisionCodePrefixProperty =
			RP<string>(p => p.SingleLetterRevisionCodePrefix, StringsCtb.SingleLetterRevisionCodePrefix);
		/// <summary>
		/// Up to four characters; it sits between RevisionCodePrefix and the letter in
		/// RevisionCodeEg, which is why its setter raises the example notice.
		/// </summary>
		private string m_singleLetterRevisionCodePrefix = string.Empty;
		[StringLength(4)]
		public string SingleLetterRevisionCodePrefix
		{
			get { return GetProperty(SingleLetterRevisionCodePrefixProperty, m_singleLetterRevisionCodePrefix); }
			set
			{
				// Changes the example text too, so the example change is raised after storing.
				if (m_singleLetterRevisionCodePrefix == value) return;
				SetProperty(SingleLetterRevisionCodePrefixProperty, ref m_singleLetterRevisionCodePrefix, value);
				OnPropertyChanged(RevisionCodeEgProperty);
			}
		}

		public static readonly PropertyInfo<bool> IsStaticAsBuiltRevisionCodeProperty =
			RP<bool>(p => p.IsStaticAsBuiltRevisionCode, StringsCtb.StaticAsBuiltRevisionCode);
		private bool m_isStaticAsBuiltRevisionCode = false;
		public bool IsStaticAsBuiltRevisionCode
		{
			get { return GetProperty(IsStaticAsBuiltRevisionCodeProperty, m_isStaticAsBuiltRevisionCode); }
			set { SetProperty(IsStaticAsBuiltRevisionCodeProperty, ref m_isStaticAsBuiltRevisionCode, value); }
		}

		public static readonly PropertyInfo<string> StaticAsBuiltRevisionCodeProperty =
			RP<string>(p => p.StaticAsBuiltRevisionCode, StringsCtb.StaticAsBuiltRevisionCode);
		/// <summary>
		/// The code text keeps a default even while the flag is off; ValidateStaticRevisionCode
		/// receives both so it can judge the text against the flag.
		/// </summary>
		private string m_staticAsBuiltRevisionCode = "AB";
		[StringLength(4)]
		public string StaticAsBuiltRevisionCode
		{
			get { return GetProperty(StaticAsBuiltRevisionCodeProperty, m_staticAsBuiltRevisionCode); }
			set { SetProperty(StaticAsBuiltRevisionCodeProperty, ref m_staticAsBuiltRevisionCode, value); }
		}

		public static readonly PropertyInfo<bool> IsStaticRedundantRevisionCodeProperty =
			RP<bool>(p => p.IsStaticRedundantRevisionCode, StringsCtb.StaticRedundantRevisionCode);
		private bool m_isStaticRedundantRevisionCode = false;
		public bool IsStaticRedundantRevisionCode
		{
			get { return GetProperty(IsStaticRedundantRevisionCodeProperty, m_isStaticRedundantRevisionCode); }
			set { SetProperty(IsStaticRedundantRevisionCodeProperty, ref m_isStaticRedundantRevisionCode, value); }
		}

		public static readonly PropertyInfo<string> StaticRedundantRevisionCodeProperty =
			RP<string>(p => p.StaticRedundantRevisionCode, StringsCtb.StaticRedundantRevisionCode);
		/// <summary>
		/// Defaults to "X" with its flag off; the Dependency rule reruns this code's check whenever
		/// IsStaticRedundantRevisionCode changes.
		/// </summary>
		private string m_staticRedundantRevisionCode = "X";
		[StringLength(4)]
		public string StaticRedundantRevisionCode
		{
			get { return GetProperty(StaticRedundantRevisionCodeProperty, m_staticRedundantRevisionCode); }
			set { SetProperty(StaticRedundantRevisionCodeProperty, ref m_staticRedundantRevisionCode, value); }
		}

		public static readonly PropertyInfo<string> AlternativeRevisionCodeSeedProperty =
			RP<string>(p => p.AlternativeRevisionCodeSeed, StringsCtb.AlternativeRevisionCodeSeed);
		/// <summary>
		/// Up to 20 characters; no rule in this class checks its content beyond that length.
		/// </summary>
		private string m_alternativeRevisionCodeSeed = string.Empty;
		[StringLength(20)]
		public string AlternativeRevisionCodeSeed
		{
			get { return GetProperty(AlternativeRevisionCodeSeedProperty, m_alternativeRevisionCodeSeed); }
			set { SetProperty(AlternativeRevisionCodeSeedProperty, ref m_alternativeRevisionCodeSeed, value); }
		}

		public static readonly PropertyInfo<bool> ConstructionRevsDisplayPreliminaryProperty =
			RP<bool>(p => p.ConstructionRevsDisplayPreliminary, StringsCtb.ConstructionRevsDisplayPreliminary);
		/// <summary>
		/// The three construction display flags start true and AsBuiltRevsDisplayAsBuiltOnly starts
		/// false for a new project, all from field initialisers.
		/// </summary>
		private bool m_constructionRevsDisplayPreliminary = true;
		public bool ConstructionRevsDisplayPreliminary
		{
			get { return GetProperty(ConstructionRevsDisplayPreliminaryProperty, m_constructionRevsDisplayPreliminary); }
			set { SetProperty(ConstructionRevsDisplayPreliminaryProperty, ref m_constructionRevsDisplayPreliminary, value); }
		}

		public static readonly PropertyInfo<bool> ConstructionRevsDisplayForApprovalProperty =
			RP<bool>(p => p.ConstructionRevsDisplayForApproval, StringsCtb.ConstructionRevsDisplayForApproval);
		private bool m_constructionRevsDisplayForApproval = true;
		public bool ConstructionRevsDisplayForApproval
		{
			get { return GetProperty(ConstructionRevsDisplayForApprovalProperty, m_constructionRevsDisplayForApproval); }
			set { SetProperty(ConstructionRevsDisplayForApprovalProperty, ref m_constructionRevsDisplayForApproval, value); }
		}

		public static readonly PropertyInfo<bool> ConstructionRevsDisplayForTenderProperty =
			RP<bool>(p => p.ConstructionRevsDisplayForTender, StringsCtb.ConstructionRevsDisplayForTender);
		private bool m_constructionRevsDisplayForTender = true;
		public bool ConstructionRevsDisplayForTender
		{
			get { return GetProperty(ConstructionRevsDisplayForTenderProperty, m_constructionRevsDisplayForTender); }
			set { SetProperty(ConstructionRevsDisplayForTenderProperty, ref m_constructionRevsDisplayForTender, value); }
		}

		public static readonly PropertyInfo<bool> AsBuiltRevsDisplayAsBuiltOnlyProperty =
			RP<bool>(p => p.AsBuiltRevsDisplayAsBuiltOnly, StringsCtb.AsBuiltRevsDisplayAsBuiltOnly);
		private bool m_asBuiltRevsDisplayAsBuiltOnly = false;
		public bool AsBuiltRevsDisplayAsBuiltOnly
		{
			get { return GetProperty(AsBuiltRevsDisplayAsBuiltOnlyProperty, m_asBuiltRevsDisplayAsBuiltOnly); }
			set { SetProperty(AsBuiltRevsDisplayAsBuiltOnlyProperty, ref m_asBuiltRevsDisplayAsBuiltOnly, value); }
		}

		public string FormatOutIssueNumber(int sequenceNumber)
		{
			// Uses the project's raw number field, so the result follows the number as stored at
			// the moment of the call.
			return FormatOutIssueNumber(m_number, sequenceNumber);
		}

		/// <summary>
		/// The formatted numbers of the given issues as tags ("P1-001,P1-004"); none gives empty tags.
		/// </summary>
		public static TagsValueItem FormatOutIssueNumbers(string projectNumber, int[] sequenceNumbers)
		{
			if (sequenceNumbers == null || sequenceNumbers.Length == 0)
				return new TagsValueItem(string.Empty);
			// Output keeps the input order and any duplicates, since each sequence number is
			// formatted on its own and the results are joined with commas.
			var numbers = new string[sequenceNumbers.Length];
			for (int i = 0; i < sequenceNumbers.Length; i++)
				numbers[i] = FormatOutIssueNumber(projectNumber, sequenceNumbers[i]);
			return new TagsValueItem(string.Join(",", numbers));
		}

		public static string FormatOutIssueNumber(string projectNumber, int sequenceNumber)
		{
			string sequenceNo = OutIssue.PadNumber(sequenceNumber);
			// Placeholders are replaced in turn: project "P1" with PadNumber giving "001" yields
			// "P1-001"; a project number that itself contains "<SequenceNo>" is rewritten by the
			// second Replace too.
			return "<ProjectNo>-<SequenceNo>".Replace("<ProjectNo>", projectNumber).Replace("<SequenceNo>", sequenceNo);
		}

		public static readonly PropertyInfo<Guid> OutIssueAdviceTemplateIdProperty =
			RP<Guid>(p => p.OutIssueAdviceTemplateId, StringsCtb.OutIssueAdviceTemplate);
		/// <summary>
		/// Guid.Empty until a template is chosen; the value is stored as given with no lookup or
		/// check in this class.
		/// </summary>
		private Guid m_outIssueAdviceTemplateId = Guid.Empty;
		public Guid OutIssueAdviceTemplateId
		{
			get { return GetProperty(OutIssueAdviceTemplateIdProperty, m_outIssueAdviceTemplateId); }
			set { SetProperty(OutIssueAdviceTemplateIdProperty, ref m_outIssueAdviceTemplateId, value); }
		}

		public static readonly PropertyInfo<OutIssueEmailType> OutIssueEmailTypeProperty =
			RP<OutIssueEmailType>(p => p.OutIssueEmailType, StringsCtb.IssueEmailType);
		/// <summary>
		/// New projects do not send issue e-mails until this is changed.
		/// </summary>
		private OutIssueEmailType m_outIssueEmailType = OutIssueEmailType.DontSend;
		public OutIssueEmailType OutIssueEmailType
		{
			get { return GetProperty(OutIssueEmailTypeProperty, m_outIssueEmailType); }
			set { SetProperty(OutIssueEmailTypeProperty, ref m_outIssueEmailType, value); }
		}

		public FolderTypeAPF OutIssueAdviceOutlookTemplateFolderType
		{
			// Reading this creates the Outlook template editor when it is absent, so the absolute
			// and not-absolute flags below always have an editor to ask.
			get { return OutIssueAdviceOutlookTemplate.FolderTypeAPF; }
		}

		public static readonly PropertyInfo<FileNameEditor> OutIssueAdviceOutlookTemplateProperty =
			RegisterProperty<FileNameEditor>(p => p.OutIssueAdviceOutlookTemplate, StringsCtb.IssueAdviceOutlookTemplate, RelationshipTypes.LazyLoad);
		public FileNameEditor OutIssueAdviceOutlookTemplate
		{
			get
			{
				if (!FieldManager.FieldExists(OutIssueAdviceOutlookTemplateProperty))
				{
					// Built from the friendly name text rather than the property info, unlike the
					// folder editors, and starts with an absolute folder type.
					LoadProperty(OutIssueAdviceOutlookTemplateProperty,
						FileNameEditor.NewFileNameEditor(OutIssueAdviceOutlookTemplateProperty.FriendlyName, false, FolderTypeAPF.Absolute));
				}
				return GetProperty(OutIssueAdviceOutlookTemplateProperty);
			}
		}

		public static readonly PropertyInfo<bool> IsOutIssueAdviceOutlookTemplateFolderAbsoluteProperty =
			RP<bool>(p => p.IsOutIssueAdviceOutlookTemplateFolderAbsolute);
		public bool IsOutIssueAdviceOutlookTemplateFolderAbsolute
		{
			get { return OutIssueAdviceOutlookTemplateFolderType.IsAbsolute(); }
		}

		public static readonly PropertyInfo<bool> IsOutIssueAdviceOutlookTemplateFolderNotAbsoluteProperty =
			RP<bool>(p => p.IsOutIssueAdviceOutlookTemplateFolderNotAbsolute);
		/// <summary>
		/// The exact opposite of IsOutIssueAdviceOutlookTemplateFolderAbsolute, recomputed from the
		/// editor on each read.
		/// </summary>
		public bool IsOutIssueAdviceOutlookTemplateFolderNotAbsolute
		{
			get { return !OutIssueAdviceOutlookTemplateFolderType.IsAbsolute(); }
		}

		public static readonly PropertyInfo<string> OutIssueAdviceOutlookTemplatePathProperty =
			RP<string>(p => p.OutIssueAdviceOutlookTemplatePath, StringsCtb.IssueAdviceOutlookTemplate);
		public string OutIssueAdviceOutlookTemplatePath
		{
			get
			{
				// An absolute template is resolved through the configuration rather than the
				// editor's own path.
				if (IsOutIssueAdviceOutlookTemplateFolderAbsolute)
					return Configuration.GetOutIssueAdviceOutlookTemplatePath(OutIssueAdviceOutlookTemplate.FileName);
				// For a non-absolute template the editor resolves the path itself from its own
				// folder type.
				return OutIssueAdviceOutlookTemplate.GetFilePathAPF();
			}
		}

		/// <summary>
		/// Swaps the bare default template file name for the configured default path; with setDirty
		/// false the name is loaded without marking the editor changed, which a fetch needs so an
		/// unchanged project is not seen as dirty.
		/// </summary>
		private void SetDefaultOutIssueAdviceOutlookTemplate(bool setDirty = true)
		{
			if (IsOutIssueAdviceOutlookTemplateFolderAbsolute)
			{
				// Only the exact default file name is replaced; any other name is kept as it is.
				if (OutIssueAdviceOutlookTemplate.FileName == "Issue-advice-Outlook-template.oft")
				{
					string path = Configuration.DefaultOutIssueAdviceOutlookTemplate;
					if (setDirty)
					{
						// Assigning FileName marks the editor changed, which IsSelfDirty then
						// reports as a change to the whole project.
						OutIssueAdviceOutlookTemplate.FileName = path;
					}
					else
					{
						OutIssueAdviceOutlookTemplate.LoadFileName(path);
					}
				}
			}
		}

		/// <summary>
		/// When true, the save writes the bare default file name back, so the stored value stays
		/// portable while the loaded path points at the configured location.
		/// </summary>
		private bool IsDefaultOutIssueAdviceOutlookTemplate
		{
			get
			{
				if (!IsOutIssueAdviceOutlookTemplateFolderAbsolute) return false;
				// Compared with the current culture and ignoring case, so a path that differs from
				// the configured default only in letter case still counts as the default.
				return OutIssueAdviceOutlookTemplatePath.Equals(Configuration.DefaultOutIssueAdviceOutlookTemplate,
					StringComparison.CurrentCultureIgnoreCase);
			}
		}

		public static readonly PropertyInfo<bool> HasExtendedDataProperty = RP<bool>(p => p.HasExtendedData);
		public bool HasExtendedData
		{
			// False both when the field was never loaded and when it was cleared to null.
			get
			{
				if (!FieldManager.FieldExists(ExtendedDataProperty)) return false;
				return GetProperty(ExtendedDataProperty) != null;
			}
			set
			{
				// Setting true creates a new record only when none exists, so an existing one
				// keeps its data.
				if (value)
				{
					if (!FieldManager.FieldExists(ExtendedDataProperty) || GetProperty(ExtendedDataProperty) == null)
						LoadNewExtendedData();
				}
				else
				{
					// Clearing stores null and marks the project dirty; the stored record is
					// deleted later when children are updated.
					LoadProperty(ExtendedDataProperty, (ProjectExtendedData)null);
					MarkDirty();
				}
				// LoadProperty raises no change notice itself, so one is raised here by hand, for
				// ExtendedDataProperty in both branches.
				OnPropertyChanged(ExtendedDataProperty);
			}
		}

		public static readonly PropertyInfo<ProjectExtendedData> ExtendedDataProperty =
			RegisterProperty<ProjectExtendedData>(p => p.ExtendedData, StringsCtb.ExtendedData, RelationshipTypes.LazyLoad);
		public ProjectExtendedData ExtendedData
		{
			get
			{
				// Returns null instead of creating a record, unlike the other lazy children; use
				// HasExtendedData to create one.
				if (!FieldManager.FieldExists(ExtendedDataProperty)) return null;
				return GetProperty(ExtendedDataProperty);
			}
		}

		private void LoadNewExtendedData()
		{
			// Uses m_id as the record's project id, so the project id must already be set before
			// HasExtendedData is set to true.
			LoadProperty(ExtendedDataProperty, ProjectExtendedData.NewProjectExtendedData(m_id));
		}

		#region Custom aliases

		public static readonly PropertyInfo<string> DrawnByAliasProperty = RP<string>(p => p.DrawnByAlias, StringsCtb.DrawnByAlias);
		private string m_drawnByAlias = string.Empty;
		[StringLength(50)]
		public string DrawnByAlias
		{
			get
			{
				// An empty field means the configured default is used; the default is read live,
				// so a configuration change shows here too.
				if (m_drawnByAlias == string.Empty) return Configuration.Instance.DrawnByAlias;
				return GetProperty(DrawnByAliasProperty, m_drawnByAlias);
			}
			// Entering the configured default's own text stores it as a custom value; only an
			// empty string, or UseDefaultDrawnByAlias, returns the alias to following the
			// configuration.
			set { SetProperty(DrawnByAliasProperty, ref m_drawnByAlias, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomDrawnByAliasProperty = RP<bool>(p => p.IsCustomDrawnByAlias);
		public bool IsCustomDrawnByAlias
		{
			// A null stored by the setter reads back as null and counts as custom, because only
			// the empty string selects the configured default.
			get { return m_drawnByAlias != string.Empty; }
		}

		public void UseDefaultDrawnByAlias()
		{
			// Switching empty to null first makes the following set of an empty string count as a
			// change, so SetProperty raises notification even when the field was already empty.
			if (m_drawnByAlias == string.Empty) m_drawnByAlias = null;
			// After this the field is empty again, so the getter falls back to the configured
			// default.
			DrawnByAlias = string.Empty;
		}

		/// <summary>
		/// Works like DrawnByAlias: empty means the live configured checked-by alias, and any other
		/// text is this project's own value.
		/// </summary>
		public static readonly PropertyInfo<string> CheckedByAliasProperty = RP<string>(p => p.CheckedByAlias, StringsCtb.CheckedByAlias);
		private string m_checkedByAlias = string.Empty;
		[StringLength(50)]
		public string CheckedByAlias
		{
			get
			{
				if (m_checkedByAlias == string.Empty) return Configuration.Instance.CheckedByAlias;
				return GetProperty(CheckedByAliasProperty, m_checkedByAlias);
			}
			set { SetProperty(CheckedByAliasProperty, ref m_checkedByAlias, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomCheckedByAliasProperty = RP<bool>(p => p.IsCustomCheckedByAlias);
		public bool IsCustomCheckedByAlias
		{
			get { return m_checkedByAlias != string.Empty; }
		}

		public void UseDefaultCheckedByAlias()
		{
			// Same null-then-empty reset as the drawn-by alias, so the reset raises a change
			// notice even when the alias was already the default.
			if (m_checkedByAlias == string.Empty) m_checkedByAlias = null;
			CheckedByAlias = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern as the other aliases, here against the configured
		/// approved-by alias.
		/// </summary>
		public static readonly PropertyInfo<string> ApprovedByAliasProperty = RP<string>(p => p.ApprovedByAlias, StringsCtb.ApprovedByAlias);
		private string m_approvedByAlias = string.Empty;
		[StringLength(50)]
		public string ApprovedByAlias
		{
			get
			{
				if (m_approvedByAlias == string.Empty) return Configuration.Instance.ApprovedByAlias;
				return GetProperty(ApprovedByAliasProperty, m_approvedByAlias);
			}
			set { SetProperty(ApprovedByAliasProperty, ref m_approvedByAlias, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomApprovedByAliasProperty = RP<bool>(p => p.IsCustomApprovedByAlias);
		public bool IsCustomApprovedByAlias
		{
			get { return m_approvedByAlias != string.Empty; }
		}

		public void UseDefaultApprovedByAlias()
		{
			if (m_approvedByAlias == string.Empty) m_approvedByAlias = null;
			ApprovedByAlias = string.Empty;
		}

		/// <summary>
		/// Same fallback pattern; an empty field shows the configured designed-by alias and
		/// IsCustomDesignedByAlias reads false.
		/// </summary>
		public static readonly PropertyInfo<string> DesignedByAliasProperty = RP<string>(p => p.DesignedByAlias, StringsCtb.DesignedByAlias);
		private string m_designedByAlias = string.Empty;
		[StringLength(50)]
		public string DesignedByAlias
		{
			get
			{
				if (m_designedByAlias == string.Empty) return Configuration.Instance.DesignedByAlias;
				return GetProperty(DesignedByAliasProperty, m_designedByAlias);
			}
			set { SetProperty(DesignedByAliasProperty, ref m_designedByAlias, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomDesignedByAliasProperty = RP<bool>(p => p.IsCustomDesignedByAlias);
		public bool IsCustomDesignedByAlias
		{
			get { return m_designedByAlias != string.Empty; }
		}

		public void UseDefaultDesignedByAlias()
		{
			// Resets to the configured designed-by alias in the same way as the other alias
			// resets.
			if (m_designedByAlias == string.Empty) m_designedByAlias = null;
			DesignedByAlias = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern, read against the configured verified-by alias.
		/// </summary>
		public static readonly PropertyInfo<string> VerifiedByAliasProperty = RP<string>(p => p.VerifiedByAlias, StringsCtb.VerifiedByAlias);
		private string m_verifiedByAlias = string.Empty;
		[StringLength(50)]
		public string VerifiedByAlias
		{
			get
			{
				if (m_verifiedByAlias == string.Empty) return Configuration.Instance.VerifiedByAlias;
				return GetProperty(VerifiedByAliasProperty, m_verifiedByAlias);
			}
			set { SetProperty(VerifiedByAliasProperty, ref m_verifiedByAlias, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomVerifiedByAliasProperty = RP<bool>(p => p.IsCustomVerifiedByAlias);
		public bool IsCustomVerifiedByAlias
		{
			get { return m_verifiedByAlias != string.Empty; }
		}

		public void UseDefaultVerifiedByAlias()
		{
			if (m_verifiedByAlias == string.Empty) m_verifiedByAlias = null;
			VerifiedByAlias = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern, read against the configured directed-by alias.
		/// </summary>
		public static readonly PropertyInfo<string> DirectedByAliasProperty = RP<string>(p => p.DirectedByAlias, StringsCtb.DirectedByAlias);
		private string m_directedByAlias = string.Empty;
		[StringLength(50)]
		public string DirectedByAlias
		{
			get
			{
				if (m_directedByAlias == string.Empty) return Configuration.Instance.DirectedByAlias;
				return GetProperty(DirectedByAliasProperty, m_directedByAlias);
			}
			set { SetProperty(DirectedByAliasProperty, ref m_directedByAlias, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomDirectedByAliasProperty = RP<bool>(p => p.IsCustomDirectedByAlias);
		public bool IsCustomDirectedByAlias
		{
			get { return m_directedByAlias != string.Empty; }
		}

		public void UseDefaultDirectedByAlias()
		{
			if (m_directedByAlias == string.Empty) m_directedByAlias = null;
			DirectedByAlias = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern, read against the configured authorised-by alias.
		/// </summary>
		public static readonly PropertyInfo<string> AuthorisedByAliasProperty = RP<string>(p => p.AuthorisedByAlias, StringsCtb.AuthorisedByAlias);
		private string m_authorisedByAlias = string.Empty;
		[StringLength(50)]
		public string AuthorisedByAlias
		{
			get
			{
				if (m_authorisedByAlias == string.Empty) return Configuration.Instance.AuthorisedByAlias;
				return GetProperty(AuthorisedByAliasProperty, m_authorisedByAlias);
			}
			set { SetProperty(AuthorisedByAliasProperty, ref m_authorisedByAlias, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomAuthorisedByAliasProperty = RP<bool>(p => p.IsCustomAuthorisedByAlias);
		public bool IsCustomAuthorisedByAlias
		{
			get { return m_authorisedByAlias != string.Empty; }
		}

		public void UseDefaultAuthorisedByAlias()
		{
			if (m_authorisedByAlias == string.Empty) m_authorisedByAlias = null;
			AuthorisedByAlias = string.Empty;
		}

		#endregion // Custom aliases

		#region Custom statuses

		public static readonly PropertyInfo<string> WorkInProgressStatusProperty = RP<string>(p => p.WorkInProgressStatus, StringsCtb.WorkInProgressStatus);
		private string m_workInProgressStatus = string.Empty;
		[StringLength(50)]
		public string WorkInProgressStatus
		{
			get
			{
				// Same fallback as the aliases: an empty field shows the configured status name.
				if (m_workInProgressStatus == string.Empty) return Configuration.Instance.WorkInProgressStatus;
				return GetProperty(WorkInProgressStatusProperty, m_workInProgressStatus);
			}
			set { SetProperty(WorkInProgressStatusProperty, ref m_workInProgressStatus, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomWorkInProgressStatusProperty = RP<bool>(p => p.IsCustomWorkInProgressStatus);
		public bool IsCustomWorkInProgressStatus
		{
			// True for any non-empty stored value, including a value equal to the configured
			// status text.
			get { return m_workInProgressStatus != string.Empty; }
		}

		public void UseDefaultWorkInProgressStatus()
		{
			// Same null trick as the alias resets, forcing a change notice when the field was
			// already empty.
			if (m_workInProgressStatus == string.Empty) m_workInProgressStatus = null;
			WorkInProgressStatus = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern as the work-in-progress status, against the configured
		/// preliminary status.
		/// </summary>
		public static readonly PropertyInfo<string> PreliminaryStatusProperty = RP<string>(p => p.PreliminaryStatus, StringsCtb.PreliminaryStatus);
		private string m_preliminaryStatus = string.Empty;
		[StringLength(50)]
		public string PreliminaryStatus
		{
			get
			{
				if (m_preliminaryStatus == string.Empty) return Configuration.Instance.PreliminaryStatus;
				return GetProperty(PreliminaryStatusProperty, m_preliminaryStatus);
			}
			set { SetProperty(PreliminaryStatusProperty, ref m_preliminaryStatus, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomPreliminaryStatusProperty = RP<bool>(p => p.IsCustomPreliminaryStatus);
		public bool IsCustomPreliminaryStatus
		{
			get { return m_preliminaryStatus != string.Empty; }
		}

		public void UseDefaultPreliminaryStatus()
		{
			if (m_preliminaryStatus == string.Empty) m_preliminaryStatus = null;
			PreliminaryStatus = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern, against the configured for-approval status.
		/// </summary>
		public static readonly PropertyInfo<string> ForApprovalStatusProperty = RP<string>(p => p.ForApprovalStatus, StringsCtb.ForApprovalStatus);
		private string m_forApprovalStatus = string.Empty;
		[StringLength(50)]
		public string ForApprovalStatus
		{
			get
			{
				if (m_forApprovalStatus == string.Empty) return Configuration.Instance.ForApprovalStatus;
				return GetProperty(ForApprovalStatusProperty, m_forApprovalStatus);
			}
			set { SetProperty(ForApprovalStatusProperty, ref m_forApprovalStatus, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomForApprovalStatusProperty = RP<bool>(p => p.IsCustomForApprovalStatus);
		public bool IsCustomForApprovalStatus
		{
			get { return m_forApprovalStatus != string.Empty; }
		}

		public void UseDefaultForApprovalStatus()
		{
			if (m_forApprovalStatus == string.Empty) m_forApprovalStatus = null;
			ForApprovalStatus = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern, against the configured for-tender status.
		/// </summary>
		public static readonly PropertyInfo<string> ForTenderStatusProperty = RP<string>(p => p.ForTenderStatus, StringsCtb.ForTenderStatus);
		private string m_forTenderStatus = string.Empty;
		[StringLength(50)]
		public string ForTenderStatus
		{
			get
			{
				if (m_forTenderStatus == string.Empty) return Configuration.Instance.ForTenderStatus;
				return GetProperty(ForTenderStatusProperty, m_forTenderStatus);
			}
			set { SetProperty(ForTenderStatusProperty, ref m_forTenderStatus, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomForTenderStatusProperty = RP<bool>(p => p.IsCustomForTenderStatus);
		public bool IsCustomForTenderStatus
		{
			get { return m_forTenderStatus != string.Empty; }
		}

		public void UseDefaultForTenderStatus()
		{
			if (m_forTenderStatus == string.Empty) m_forTenderStatus = null;
			ForTenderStatus = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern, against the configured for-construction status.
		/// </summary>
		public static readonly PropertyInfo<string> ForConstructionStatusProperty = RP<string>(p => p.ForConstructionStatus, StringsCtb.ForConstructionStatus);
		private string m_forConstructionStatus = string.Empty;
		[StringLength(50)]
		public string ForConstructionStatus
		{
			get
			{
				if (m_forConstructionStatus == string.Empty) return Configuration.Instance.ForConstructionStatus;
				return GetProperty(ForConstructionStatusProperty, m_forConstructionStatus);
			}
			set { SetProperty(ForConstructionStatusProperty, ref m_forConstructionStatus, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomForConstructionStatusProperty = RP<bool>(p => p.IsCustomForConstructionStatus);
		public bool IsCustomForConstructionStatus
		{
			get { return m_forConstructionStatus != string.Empty; }
		}

		public void UseDefaultForConstructionStatus()
		{
			if (m_forConstructionStatus == string.Empty) m_forConstructionStatus = null;
			ForConstructionStatus = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern, against the configured not-for-construction status.
		/// </summary>
		public static readonly PropertyInfo<string> NotForConstructionStatusProperty =
			RP<string>(p => p.NotForConstructionStatus, StringsCtb.NotForConstructionStatus);
		private string m_notForConstructionStatus = string.Empty;
		[StringLength(50)]
		public string NotForConstructionStatus
		{
			get
			{
				if (m_notForConstructionStatus == string.Empty) return Configuration.Instance.NotForConstructionStatus;
				return GetProperty(NotForConstructionStatusProperty, m_notForConstructionStatus);
			}
			set { SetProperty(NotForConstructionStatusProperty, ref m_notForConstructionStatus, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomNotForConstructionStatusProperty = RP<bool>(p => p.IsCustomNotForConstructionStatus);
		public bool IsCustomNotForConstructionStatus
		{
			get { return m_notForConstructionStatus != string.Empty; }
		}

		public void UseDefaultNotForConstructionStatus()
		{
			if (m_notForConstructionStatus == string.Empty) m_notForConstructionStatus = null;
			NotForConstructionStatus = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern, against the configured as-built status.
		/// </summary>
		public static readonly PropertyInfo<string> AsBuiltStatusProperty = RP<string>(p => p.AsBuiltStatus, StringsCtb.AsBuiltStatus);
		private string m_asBuiltStatus = string.Empty;
		[StringLength(50)]
		public string AsBuiltStatus
		{
			get
			{
				if (m_asBuiltStatus == string.Empty) return Configuration.Instance.AsBuiltStatus;
				return GetProperty(AsBuiltStatusProperty, m_asBuiltStatus);
			}
			set { SetProperty(AsBuiltStatusProperty, ref m_asBuiltStatus, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomAsBuiltStatusProperty = RP<bool>(p => p.IsCustomAsBuiltStatus);
		public bool IsCustomAsBuiltStatus
		{
			get { return m_asBuiltStatus != string.Empty; }
		}

		public void UseDefaultAsBuiltStatus()
		{
			if (m_asBuiltStatus == string.Empty) m_asBuiltStatus = null;
			AsBuiltStatus = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern, against the configured redundant status.
		/// </summary>
		public static readonly PropertyInfo<string> RedundantStatusProperty = RP<string>(p => p.RedundantStatus, StringsCtb.RedundantStatus);
		private string m_redundantStatus = string.Empty;
		[StringLength(50)]
		public string RedundantStatus
		{
			get
			{
				if (m_redundantStatus == string.Empty) return Configuration.Instance.RedundantStatus;
				return GetProperty(RedundantStatusProperty, m_redundantStatus);
			}
			set { SetProperty(RedundantStatusProperty, ref m_redundantStatus, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomRedundantStatusProperty = RP<bool>(p => p.IsCustomRedundantStatus);
		public bool IsCustomRedundantStatus
		{
			get { return m_redundantStatus != string.Empty; }
		}

		public void UseDefaultRedundantStatus()
		{
			if (m_redundantStatus == string.Empty) m_redundantStatus = null;
			RedundantStatus = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern, against the configured check-print suffix status.
		/// </summary>
		public static readonly PropertyInfo<string> CheckPrintSuffixStatusProperty = RP<string>(p => p.CheckPrintSuffixStatus, StringsCtb.CheckPrintSuffixStatus);
		private string m_checkPrintSuffixStatus = string.Empty;
		[StringLength(50)]
		public string CheckPrintSuffixStatus
		{
			get
			{
				if (m_checkPrintSuffixStatus == string.Empty) return Configuration.Instance.CheckPrintSuffixStatus;
				return GetProperty(CheckPrintSuffixStatusProperty, m_checkPrintSuffixStatus);
			}
			set { SetProperty(CheckPrintSuffixStatusProperty, ref m_checkPrintSuffixStatus, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomCheckPrintSuffixStatusProperty = RP<bool>(p => p.IsCustomCheckPrintSuffixStatus);
		public bool IsCustomCheckPrintSuffixStatus
		{
			get { return m_checkPrintSuffixStatus != string.Empty; }
		}

		public void UseDefaultCheckPrintSuffixStatus()
		{
			if (m_checkPrintSuffixStatus == string.Empty) m_checkPrintSuffixStatus = null;
			CheckPrintSuffixStatus = string.Empty;
		}

		/// <summary>
		/// Same fallback and reset pattern, against the configured check-approved suffix status; it
		/// is the last of the custom status names.
		/// </summary>
		public static readonly PropertyInfo<string> CheckApprovedSuffixStatusProperty =
			RP<string>(p => p.CheckApprovedSuffixStatus, StringsCtb.CheckApprovedSuffixStatus);
		private string m_checkApprovedSuffixStatus = string.Empty;
		[StringLength(50)]
		public string CheckApprovedSuffixStatus
		{
			get
			{
				if (m_checkApprovedSuffixStatus == string.Empty) return Configuration.Instance.CheckApprovedSuffixStatus;
				return GetProperty(CheckApprovedSuffixStatusProperty, m_checkApprovedSuffixStatus);
			}
			set { SetProperty(CheckApprovedSuffixStatusProperty, ref m_checkApprovedSuffixStatus, value); }
		}

		public static readonly PropertyInfo<bool> IsCustomCheckApprovedSuffixStatusProperty = RP<bool>(p => p.IsCustomCheckApprovedSuffixStatus);
		public bool IsCustomCheckApprovedSuffixStatus
		{
			get { return m_checkApprovedSuffixStatus != string.Empty; }
		}

		public void UseDefaultCheckApprovedSuffixStatus()
		{
			if (m_checkApprovedSuffixStatus == string.Empty) m_checkApprovedSuffixStatus = null;
			CheckApprovedSuffixStatus = string.Empty;
		}

		#endregion // Custom statuses

		#region Children

		/// <summary>
		/// Registered with RelationshipTypes.None, unlike the lazily created children; the two
		/// title lists share the DrawingTitles type and differ only by registration.
		/// </summary>
		public static readonly PropertyInfo<DrawingTitles> DrawingTitles3Property =
			RegisterProperty<DrawingTitles>(p => p.DrawingTitles3, StringsCtb.DrawingTitles3, RelationshipTypes.None);
		public DrawingTitles DrawingTitles3
		{
			// No lazy creation here: these are loaded on create and fetch and the getter returns
			// null if neither ran.
			get { return GetProperty(DrawingTitles3Property); }
		}

		public static readonly PropertyInfo<DrawingTitles> DrawingTitles4Property =
			RegisterProperty<DrawingTitles>(p => p.DrawingTitles4, StringsCtb.DrawingTitles4, RelationshipTypes.None);
		public DrawingTitles DrawingTitles4
		{
			get { return GetProperty(DrawingTitles4Property); }
		}

		public static readonly PropertyInfo<DrawingTypes> DrawingTypesProperty =
			RegisterProperty<DrawingTypes>(p => p.DrawingTypes, StringsCtb.DrawingTypes, RelationshipTypes.LazyLoad);
		public DrawingTypes DrawingTypes
		{
			get
			{
				// Created empty on first read when nothing loaded it, so the getter never returns
				// null.
				if (!FieldManager.FieldExists(DrawingTypesProperty))
					LoadProperty(DrawingTypesProperty, DrawingTypes.NewDrawingTypes());
				return GetProperty(DrawingTypesProperty);
			}
		}

		public static readonly PropertyInfo<RelatedCompanies> RelatedCompaniesProperty =
			RegisterProperty<RelatedCompanies>(p => p.RelatedCompanies, StringsCtb.RelatedCompanies, RelationshipTypes.LazyLoad);
		public RelatedCompanies RelatedCompanies
		{
			get
			{
				if (!FieldManager.FieldExists(RelatedCompaniesProperty))
					LoadProperty(RelatedCompaniesProperty, RelatedCompanies.NewRelatedCompanies());
				return GetProperty(RelatedCompaniesProperty);
			}
		}

		public static readonly PropertyInfo<ProjectExcludedContacts> ExcludedContactsProperty =
			RegisterProperty<ProjectExcludedContacts>(p => p.ExcludedContacts, StringsCtb.ExcludedContacts, RelationshipTypes.LazyLoad);
		public ProjectExcludedContacts ExcludedContacts
		{
			// The library's lazy getter creates an empty list on first read when none was fetched.
			get { return LazyGetProperty(ExcludedContactsProperty, ProjectExcludedContacts.NewProjectExcludedContacts); }
			// LoadProperty replaces the whole list without marking the project changed, so a list
			// set this way does not by itself make the project dirty.
			private set { LoadProperty(ExcludedContactsProperty, value); }
		}

		public static readonly PropertyInfo<ProjectSites> SitesProperty =
			RegisterProperty<ProjectSites>(p => p.Sites, StringsCtb.Sites, RelationshipTypes.LazyLoad);
		public ProjectSites Sites
		{
			get
			{
				// Same lazy pattern as the other child lists: an empty sites list is created on
				// first read.
				if (!FieldManager.FieldExists(SitesProperty))
					LoadProperty(SitesProperty, ProjectSites.NewProjectSites());
				return GetProperty(SitesProperty);
			}
		}

		public static readonly PropertyInfo<ProjectAuthorisations> AuthorisationsProperty =
			RegisterProperty<ProjectAuthorisations>(p => p.Authorisations, StringsCtb.Authorisations, RelationshipTypes.LazyLoad);
		public ProjectAuthorisations Authorisations
		{
			get
			{
				if (!FieldManager.FieldExists(AuthorisationsProperty))
					LoadProperty(AuthorisationsProperty, ProjectAuthorisations.NewProjectAuthorisations());
				return GetProperty(AuthorisationsProperty);
			}
		}

		#endregion // Children

		#region Authorisation

		public bool CanView
		{
			// Every permission check goes through the authorisation list, which is created empty
			// on first read when it was never fetched.
			get { return Authorisations.CanView; }
		}

		/// <summary>
		/// Like CanView, these three read the shared authorisation list, so an unloaded list
		/// answers all four permission checks from its empty state.
		/// </summary>
		public bool CanCreate
		{
			get { return Authorisations.CanCreate; }
		}

		public bool CanEdit
		{
			get { return Authorisations.CanEdit; }
		}

		public bool CanDelete
		{
			get { return Authorisations.CanDelete; }
		}

		#endregion // Authorisation

		/// <summary>
		/// Singular and plural display names come from the shared business resource strings, not
		/// the project-specific ones.
		/// </summary>
		protected override string FriendlyNameSingular
		{
			get { return StringsBiz.Project; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsBiz.Projects; }
		}

		#endregion // Business Methods

		#region Validation Rules

		protected override void AddBusinessRules()
		{
			// Base rules are added first, so the base class's own checks run alongside these
			// per-property rules.
			base.AddBusinessRules();
			// Each Dependency reruns the second property's rules when the first changes, so a
			// change of folder type or static flag revalidates the paired value.
			BusinessRules.AddRule(new Dependency(ReportFolderTypeProperty, ReportFolderProperty));
			BusinessRules.AddRule(new Dependency(IsStaticAsBuiltRevisionCodeProperty, StaticAsBuiltRevisionCodeProperty));
			BusinessRules.AddRule(new Dependency(IsStaticRedundantRevisionCodeProperty, StaticRedundantRevisionCodeProperty));
			// Alternative numbers follow the same check as the main project number in the base
			// class.
			BusinessRules.AddRule(new ValidateAlternativeNumberRule { PrimaryProperty = AlternativeNumberProperty });
			// No Dependency links the drive letters to one another, so a change to one letter
			// reruns only its own clash rule; the others' results update when their own properties
			// change or all rules are checked.
			BusinessRules.AddRule(new ValidateProjectDriveLetterRule { PrimaryProperty = ProjectDriveLetterProperty });
			BusinessRules.AddRule(new ValidateIssueFolderRule { PrimaryProperty = IssueFolderProperty });
			BusinessRules.AddRule(new ValidateReportFolderRule { PrimaryProperty = ReportFolderProperty });
			BusinessRules.AddRule(new ValidateServerDriveLetterRule { PrimaryProperty = ServerDriveLetterProperty });
			BusinessRules.AddRule(new ValidateJobDriveLetterRule { PrimaryProperty = JobDriveLetterProperty });
			BusinessRules.AddRule(new ValidateStandardsDriveLetterRule { PrimaryProperty = StandardsDriveLetterProperty });
			// Prefix, suffix and the three marker characters share one validation helper, each
			// rule reading its own raw field.
			BusinessRules.AddRule(new ValidateRevisionCodePrefixRule { PrimaryProperty = RevisionCodePrefixProperty });
			BusinessRules.AddRule(new ValidateRevisionCodeSuffixRule { PrimaryProperty = RevisionCodeSuffixProperty });
			BusinessRules.AddRule(new ValidateWorkInProgressCharRule { PrimaryProperty = WorkInProgressCharProperty });
			BusinessRules.AddRule(new ValidateCheckPrintCharRule { PrimaryProperty = CheckPrintCharProperty });
			BusinessRules.AddRule(new ValidateCheckApprovedCharRule { PrimaryProperty = CheckApprovedCharProperty });
			BusinessRules.AddRule(new ValidateStaticAsBuiltRevisionCodeRule { PrimaryProperty = StaticAsBuiltRevisionCodeProperty });
			BusinessRules.AddRule(new ValidateStaticRedundantRevisionCodeRule { PrimaryProperty = StaticRedundantRevisionCodeProperty });
		}

		#endregion // Validation Rules

		#region Attached Types

		private class ValidateAlternativeNumberRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// The static base check receives the alternative number property, so any error it
				// adds is reported against AlternativeNumber.
				ProjectBase<Project>.ValidateNumber(context, AlternativeNumberProperty, target.m_alternativeNumber);
			}
		}

		private class ValidateProjectDriveLetterRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// Comparisons are ordinal and case-sensitive on the raw fields, and an empty
				// letter equals another empty letter and so fails the rule.
				if (target.m_projectDriveLetter == target.m_serverDriveLetter ||
				    target.m_projectDriveLetter == target.m_jobDriveLetter ||
				    target.m_projectDriveLetter == target.m_standardsDriveLetter)
				{
					// Only this property gets the error; with a server letter equal to the project
					// letter, both letters report a clash once each of their own rules has run.
					context.AddErrorResult(string.Format(StringsVal.IsNotUnique, ProjectDriveLetterProperty.FriendlyName));
				}
			}
		}

		private class ValidateIssueFolderRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// The issue folder is always checked as relative to the project folder.
				string errorMessage = FolderTypeAP.Project.ValidatePath(target.m_issueFolder, IssueFolderProperty.FriendlyName);
				// A null message means the path passed; any text returned becomes the error shown
				// against the issue folder.
				if (errorMessage != null) context.AddErrorResult(errorMessage);
			}
		}

		private class ValidateReportFolderRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// Checked by the chosen folder type, so the same text can pass as relative and
				// fail as absolute.
				string errorMessage = target.m_reportFolderType.ValidatePath(target.m_reportFolder, ReportFolderProperty.FriendlyName);
				// A null message means the path passed under the chosen folder type.
				if (errorMessage != null) context.AddErrorResult(errorMessage);
			}
		}

		private class ValidateServerDriveLetterRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				if (target.m_serverDriveLetter == target.m_projectDriveLetter ||
				    target.m_serverDriveLetter == target.m_jobDriveLetter ||
				    target.m_serverDriveLetter == target.m_standardsDriveLetter)
				{
					// Each drive rule adds an error only to its own property; the others report
					// their own clashes when their rules run.
					context.AddErrorResult(string.Format(StringsVal.IsNotUnique, ServerDriveLetterProperty.FriendlyName));
				}
			}
		}

		private class ValidateStandardsDriveLetterRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// An empty standards letter is allowed here and skips the clash check, unlike the
				// other three letters.
				if (target.m_standardsDriveLetter == string.Empty) return;
				if (target.m_standardsDriveLetter == target.m_serverDriveLetter ||
				    target.m_standardsDriveLetter == target.m_projectDriveLetter ||
				    target.m_standardsDriveLetter == target.m_jobDriveLetter)
				{
					context.AddErrorResult(string.Format(StringsVal.IsNotUnique, StandardsDriveLetterProperty.FriendlyName));
				}
			}
		}

		private class ValidateJobDriveLetterRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// Example: a new project with all four letters empty gets clash errors on project,
				// server and job letters, while the standards letter reports none.
				if (target.m_jobDriveLetter == target.m_serverDriveLetter ||
				    target.m_jobDriveLetter == target.m_projectDriveLetter ||
				    target.m_jobDriveLetter == target.m_standardsDriveLetter)
				{
					context.AddErrorResult(string.Format(StringsVal.IsNotUnique, JobDriveLetterProperty.FriendlyName));
				}
			}
		}

		private class ValidateRevisionCodePrefixRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// The prefix, although it may hold up to five characters, is checked by the same
				// helper as the single-character fields.
				Configuration.ValidateRevisionChar(context, RevisionCodePrefixProperty, target.m_revisionCodePrefix);
			}
		}

		private class ValidateRevisionCodeSuffixRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// The suffix may be empty under its attributes, since it carries no Required
				// attribute; the helper decides whether an empty suffix passes.
				Configuration.ValidateRevisionChar(context, RevisionCodeSuffixProperty, target.m_revisionCodeSuffix);
			}
		}

		private class ValidateWorkInProgressCharRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// Runs on the lower-cased value the setter stored, not the text the user typed.
				Configuration.ValidateRevisionChar(context, WorkInProgressCharProperty, target.m_workInProgressChar);
			}
		}

		private class ValidateCheckPrintCharRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// Like the work-in-progress character, the check-print character is validated
				// after lower-casing.
				Configuration.ValidateRevisionChar(context, CheckPrintCharProperty, target.m_checkPrintChar);
			}
		}

		private class ValidateCheckApprovedCharRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// The last of the five character rules, checking the lower-cased check-approved
				// character.
				Configuration.ValidateRevisionChar(context, CheckApprovedCharProperty, target.m_checkApprovedChar);
			}
		}

		private class ValidateStaticAsBuiltRevisionCodeRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// Validation depends on whether the static code is switched on, which is why the
				// flag is tied to it by a dependency rule.
				Configuration.ValidateStaticRevisionCode(context, StaticAsBuiltRevisionCodeProperty,
					target.m_isStaticAsBuiltRevisionCode, target.m_staticAsBuiltRevisionCode);
			}
		}

		private class ValidateStaticRedundantRevisionCodeRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				Project target = (Project)context.Target;
				// Mirrors the as-built rule, and the Dependency on IsStaticRedundantRevisionCode
				// reruns it when that flag changes.
				Configuration.ValidateStaticRevisionCode(context, StaticRedundantRevisionCodeProperty,
					target.m_isStaticRedundantRevisionCode, target.m_staticRedundantRevisionCode);
			}
		}

		#endregion // Attached Types
	}
}
