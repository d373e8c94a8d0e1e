/*
 * Holds a job's product-specific data on top of the shared JobBase record. That data is an
 * alternative number, a drive label, the drawings, report and superseded folders, and a creation
 * date. It also resolves those folders to full paths against the project, server or job folder.
 * NewJob packs the project's folders into a ProjectFoldersDto for DataPortal_Create, which sets up
 * the base record, the server path and the drive letter before Create applies configured defaults.
 * DataPortal_Fetch loads the shared row first and then this product's row. When the product row is
 * missing, defaults are applied and m_isInsertRequired makes the next update insert that row.
 * Insert and update each write the base row, then this row through SetData, inside one transaction
 * scope, with m_jobLastChanged carried from read to write.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// Marked serializable because the data portal moves this object, and its nested command,
	/// between client and server.
	/// </summary>
	[Serializable]
	[SuppressMessage("Design", "CA1001:Types that own disposable fields should be disposable", Justification = "<Pending>")]
	public class Job : JobBase<Job>
	{
		//Don't have to override the Equals(object), GetHashCode() and Equals(Job), the Id property will do.

		public string ServerFolderPath
		{
			get;
			private set;
		}

		/// <summary>
		/// Set only in DataPortal_Create from the DTO, so a fetched job leaves it null and
		/// GenerateDriveLabel then formats it as empty text.
		/// </summary>
		public string JobDriveLetter
		{
			get;
			private set;
		}

		/// <summary>
		/// Turns the project's stored server folder into a full path; GetPath uses the result as
		/// the server root.
		/// </summary>
		private void LoadServerFolderPath(FolderTypeAF serverFolderType, string serverFolder)
		{
			ServerFolderPath = serverFolderType.GetPath(serverFolder);
		}


		#region Business Properties and Methods

		#region Job

		/// <summary>
		/// "Number - Name", as a border's job number - name attribute shows it.
		/// </summary>
		public string JobNumberDashName => JobBase.GetNumberAndName(false, Number, Name, null);

		#region Alternative Number

		/// <summary>
		/// Backed by m_alternativeNumber; checked by ValidateAlternativeNumberRule with the base
		/// class's ValidateNumber.
		/// </summary>
		public static readonly PropertyInfo<string> AlternativeNumberProperty = RP<string>(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);
		[StringLength(20)]
		public string AlternativeNumber
		{
			get => GetProperty(AlternativeNumberProperty, m_alternativeNumber);
			set => SetProperty(AlternativeNumberProperty, ref m_alternativeNumber, value);
		}

		#endregion

		public static readonly PropertyInfo<bool> CanCopyJobStandardFolderProperty = RP<bool>(p => p.CanCopyJobStandardFolder);
		public bool CanCopyJobStandardFolder
		{
			get
			{
				// An invalid job folder path means there is nowhere to copy to, so copying is
				// reported as unavailable.
				if (!PathHelper.IsValidPath(FolderPath)) return false;

				var jobTemplateFolderPath = Configuration.Instance.JobTemplateFolderPath;
				// A configured template path equal to string.Empty means no template is set up.
				return jobTemplateFolderPath != string.Empty;
			}
		}

		public void CopyJobStandardFolder()
		{
			// Repeats the availability check so callers need not test first; when unavailable it
			// quietly does nothing.
			if (!CanCopyJobStandardFolder) return;

			var jobTemplateFolderPath = Configuration.Instance.JobTemplateFolderPath;
			var jobFolderPath = FolderPath;
			PathHelper.CopyAll(new DirectoryInfo(jobTemplateFolderPath), new DirectoryInfo(jobFolderPath));
		}


		#region Job Drive Label

		public static readonly PropertyInfo<string> DriveLabelProperty = RP<string>(p => p.DriveLabel, StringsCtb.DriveLabel);
		[StringLength(255)]
		public string DriveLabel
		{
			get => GetProperty(DriveLabelProperty, m_driveLabel);
			set => SetProperty(DriveLabelProperty, ref m_driveLabel, value);
		}

		public void GenerateDriveLabel()
		{
			// The job drive letter is passed as the first format argument and m_number as the
			// second. Going through the DriveLabel setter runs its rules and raises change
			// notification.
			DriveLabel = string.Format(StringsCtb.DriveLabelName, JobDriveLetter, m_number);
		}

		#endregion

		/// <summary>
		/// Resolves a relative folder against the project, server or job folder, whichever the
		/// folder type picks. A server-typed folder therefore depends on ServerFolderPath having
		/// been loaded.
		/// </summary>
		private string GetPath(FolderTypeAPSJ folderType, string folder)
		{
			return folderType.GetPath(folder, ProjectFolderPath, ServerFolderPath, FolderPath);
		}


		#region Drawings Folder

		public static readonly PropertyInfo<string> DrawingsFolderProperty = RP<string>(p => p.DrawingsFolder, StringsCtb.DrawingsFolder);
		[StringLength(255)]
		public string DrawingsFolder
		{
			get => GetProperty(DrawingsFolderProperty, m_drawingsFolder);
			set => SetProperty(DrawingsFolderProperty, ref m_drawingsFolder, value);
		}

		/// <summary>
		/// There is no drawings folder type, so this path is always resolved relative to the job
		/// folder.
		/// </summary>
		public string DrawingsFolderPath => GetPath(FolderTypeAPSJ.Job, m_drawingsFolder);

		public string CreateDrawingsFolder()
		{
			var path = DrawingsFolderPath;
			// CreateDirectory succeeds when the folder already exists, so this is safe to call
			// repeatedly; the path is returned for the caller to use.
			Directory.CreateDirectory(path);
			return path;
		}

		#endregion

		#region Report Folder Type

		public static readonly PropertyInfo<FolderTypeAPSJ> ReportFolderTypeProperty = RP<FolderTypeAPSJ>(p => p.ReportFolderType, StringsCtb.ReportFolderType);
		public FolderTypeAPSJ ReportFolderType
		{
			get => GetProperty(ReportFolderTypeProperty, m_reportFolderType);
			set
			{
				SetProperty(ReportFolderTypeProperty, ref m_reportFolderType, value);
				// The two IsReportFolder flags are computed from m_reportFolderType and have no
				// fields of their own, so their change is announced here or bound views would keep
				// stale values.
				OnPropertyChanged(IsReportFolderAbsoluteProperty);
				OnPropertyChanged(IsReportFolderNotAbsoluteProperty);
			}
		}

		public static readonly PropertyInfo<bool> IsReportFolderAbsoluteProperty = RP<bool>(p => p.IsReportFolderAbsolute);
		public bool IsReportFolderAbsolute => m_reportFolderType.IsAbsolute();

		public static readonly PropertyInfo<bool> IsReportFolderNotAbsoluteProperty = RP<bool>(p => p.IsReportFolderNotAbsolute);
		public bool IsReportFolderNotAbsolute => !m_reportFolderType.IsAbsolute();

		#endregion

		#region Report Folder

		public static readonly PropertyInfo<string> ReportFolderProperty = RP<string>(p => p.ReportFolder, StringsCtb.ReportFolder);
		[Required]
		[StringLength(255)]
		public string ReportFolder
		{
			get => GetProperty(ReportFolderProperty, m_reportFolder);
			set => SetProperty(ReportFolderProperty, ref m_reportFolder, value);
		}

		/// <summary>
		/// Unlike the drawings path, this uses the stored type, so changing ReportFolderType moves
		/// the resolved path.
		/// </summary>
		public string ReportFolderPath => GetPath(m_reportFolderType, m_reportFolder);

		public string CreateReportFolder()
		{
			var path = ReportFolderPath;
			Directory.CreateDirectory(path);
			return path;
		}

		#endregion

		#region Superseded Folder Type

		public static readonly PropertyInfo<FolderTypeAPSJ> SupersededFolderTypeProperty = RP<FolderTypeAPSJ>(p => p.SupersededFolderType, StringsCtb.SupersededFolderType);
		public FolderTypeAPSJ SupersededFolderType
		{
			get => GetProperty(SupersededFolderTypeProperty, m_supersededFolderType);
			set
			{
				SetProperty(SupersededFolderTypeProperty, ref m_supersededFolderType, value);
				// Same as for the report type: the two derived flags need an explicit change
				// notice.
				OnPropertyChanged(IsSupersededFolderAbsoluteProperty);
				OnPropertyChanged(IsSupersededFolderNotAbsoluteProperty);
			}
		}

		public static readonly PropertyInfo<bool> IsSupersededFolderAbsoluteProperty = RP<bool>(p => p.IsSupersededFolderAbsolute);
		public bool IsSupersededFolderAbsolute => m_supersededFolderType.IsAbsolute();

		public static readonly PropertyInfo<bool> IsSupersededFolderNotAbsoluteProperty = RP<bool>(p => p.IsSupersededFolderNotAbsolute);
		public bool IsSupersededFolderNotAbsolute => !m_supersededFolderType.IsAbsolute();

		#endregion

		#region Superseded Folder

		public static readonly PropertyInfo<string> SupersededFolderProperty = RP<string>(p => p.SupersededFolder, StringsCtb.SupersededFolder);
		[Required]
		[StringLength(255)]
		public string SupersededFolder
		{
			get => GetProperty(SupersededFolderProperty, m_supersededFolder);
			set => SetProperty(SupersededFolderProperty, ref m_supersededFolder, value);
		}

		/// <summary>
		/// Example: with type Job and folder "Superseded", the folder is resolved under FolderPath.
		/// </summary>
		public string SupersededFolderPath => GetPath(m_supersededFolderType, m_supersededFolder);

		public string CreateSupersededFolder()
		{
			var path = SupersededFolderPath;
			Directory.CreateDirectory(path);
			return path;
		}

		#endregion

		public static readonly PropertyInfo<DateTime> DateCreatedProperty = RP<DateTime>(p => p.DateCreated, StringsCtb.DateCreated);
		/// <summary>
		/// The stored value is treated as UTC. ToLocalTime also treats an unspecified Kind, as from
		/// the database, as UTC.
		/// </summary>
		public DateTime DateCreated => m_dateCreated.ToLocalTime();

		public static readonly PropertyInfo<string> DateCreatedFriendlyProperty = RP<string>(p => p.DateCreatedFriendly);
		public string DateCreatedFriendly => DateCreated.ToFriendlyDateTime(false);

		private string m_alternativeNumber = string.Empty;

		private string m_driveLabel = string.Empty;
		private string m_drawingsFolder = string.Empty;
		private FolderTypeAPSJ m_reportFolderType = FolderTypeAPSJ.Job;
		private string m_reportFolder = string.Empty;
		private FolderTypeAPSJ m_supersededFolderType = FolderTypeAPSJ.Job;
		private string m_supersededFolder = string.Empty;
		/// <summary>
		/// Only a default for new jobs; Fetch overwrites it with the stored creation date.
		/// </summary>
		private DateTime m_dateCreated = DateTime2.UtcNow0;

		/// <summary>
		/// The LastChanged value read with this job's row, sent back unchanged on update and
		/// refreshed after each save.
		/// </summary>
		DateTime m_jobLastChanged;

		/// <summary>
		/// True when the shared job row exists but this product's row does not, so the next update
		/// must add the row instead of modifying it.
		/// </summary>
		bool m_isInsertRequired;
		#endregion

		/// <summary>
		/// Copies identity and folder from a project template job; the folder is forced to
		/// Absolute, so the template's folder is used as a full path.
		/// </summary>
		public void LoadFromProjectTemplateJob(ProjectTemplateJob projectTemplateJob)
		{
			//Overrides the Number property setter
			Number = projectTemplateJob.Number;
			Name = projectTemplateJob.Name;
			InternalName = projectTemplateJob.InternalName;
			Folder.FolderType = FolderTypeAPSJF.Absolute;
			Folder.Folder = projectTemplateJob.Folder;
		}

		/// <summary>
		/// Takes the project's folders again (the project wizard, where they may have changed since
		/// the job was made), so that the job's folder paths follow them.
		/// </summary>
		public void LoadProjectAndJobsFolderPaths(FolderTypeAF projectFolderType, string projectFolder, string jobsFolder)
		{
			// Null folders become empty strings; ServerFolderPath is not refreshed here.
			m_projectFolderType = projectFolderType;
			m_projectFolder = projectFolder ?? string.Empty;
			m_projectJobsFolder = jobsFolder ?? string.Empty;
		}

		#region Save

		protected override async Task<Job> SaveAsync(bool forceUpdate, object? userState, bool isSync)
		{
			// Trailing separators are stripped by writing the fields directly, which bypasses
			// SetProperty, so no rules rerun and no change notification is raised for this edit.
			m_supersededFolder = PathHelper.RemoveDirectorySeparator(m_supersededFolder);
			m_reportFolder = PathHelper.RemoveDirectorySeparator(m_reportFolder);
			var savedJob = await base.SaveAsync(forceUpdate, userState, isSync);

			// The cache gets the object returned by the save, which is the instance callers should
			// keep from now on.
			ObjectCache.Job.OnSave(savedJob);
			return savedJob;
		}

		#endregion

		#endregion

		#region Validation Rules

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();

			// Each folder's validity depends on its type, so changing a type reruns the rules on
			// its folder.
			BusinessRules.AddRule(new Dependency(SupersededFolderTypeProperty, SupersededFolderProperty));
			BusinessRules.AddRule(new Dependency(ReportFolderTypeProperty, ReportFolderProperty));

			BusinessRules.AddRule(new ValidateAlternativeNumberRule {PrimaryProperty = AlternativeNumberProperty});
			BusinessRules.AddRule(new ValidateDrawingsFolderRule {PrimaryProperty = DrawingsFolderProperty});
			BusinessRules.AddRule(new ValidateSupersededFolderRule {PrimaryProperty = SupersededFolderProperty});
			BusinessRules.AddRule(new ValidateReportFolderRule {PrimaryProperty = ReportFolderProperty});
		}

		class ValidateAlternativeNumberRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				var job = (Job) context.Target;
				ValidateNumber(context, AlternativeNumberProperty, job.m_alternativeNumber);
			}
		}

		class ValidateDrawingsFolderRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				var job = (Job) context.Target;
				// The drawings folder is always validated as job-relative, matching how
				// DrawingsFolderPath resolves it.
				var error = FolderTypeAPJ.Job.ValidatePath(job.m_drawingsFolder, DrawingsFolderProperty.FriendlyName);
				if (error != null)
				{
					context.AddErrorResult(error);
				}
			}
		}

		class ValidateSupersededFolderRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				var job = (Job) context.Target;
				var error = job.m_supersededFolderType.ValidatePath(job.m_supersededFolder, SupersededFolderProperty.FriendlyName);
				if (error != null)
				{
					context.AddErrorResult(error);
				}
			}
		}

		class ValidateReportFolderRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				var job = (Job) context.Target;
				var error = job.m_reportFolderType.ValidatePath(job.m_reportFolder, ReportFolderProperty.FriendlyName);
				if (error != null)
				{
					context.AddErrorResult(error);
				}
			}
		}

		#endregion

		#region Factory Methods

		public static Job NewJob(Project project)
		{
			// Copies everything creation needs from the project into a plain DTO, so the data
			// portal does not need the Project object.
			var projectFolders = new ProjectFoldersDto
			{
				Id = project.Id,
				ProjectFolderType = project.FolderType,
				ProjectFolder = project.Folder.SiteFolderNameSLASHFolder,
				ServerFolderType = project.ServerFolder.FolderTypeAF,
				ServerFolder = project.ServerFolder.SiteFolderNameSLASHFolder,
				JobDriveLetter = project.JobDriveLetter,
				JobsFolder = project.JobsFolder
			};
			return NewJob(projectFolders);
		}

		public static Job NewJob(ProjectFoldersDto projectFolders)
		{
			return DataPortal.Create<Job>(projectFolders);
		}

		public static Job GetJob(Guid id)
		{
			return DataPortal.Fetch<Job>(id);
		}

		public static async Task<Job> GetJobAsync(Guid id)
		{
			return await DataPortal.FetchAsync<Job>(id);
		}

		public static void DeleteJob(Guid id)
		{
			DataPortal.Delete<Job>(id);
		}

		public static async Task DeleteJobAsync(Guid id)
		{
			await DataPortal.DeleteAsync<Job>(id);
		}

		#endregion

		#region Data Access

		#region DataPortal

		[SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly", Justification = "<Pending>")]
		private void DataPortal_Create(ProjectFoldersDto projectFolders)
		{
			// A fresh id is assigned before the base record is created so that record and this job
			// share it.
			m_id = Guid.NewGuid();
			DAL_Create(projectFolders.Id, projectFolders.ProjectFolderType, projectFolders.ProjectFolder, projectFolders.JobsFolder);
			LoadServerFolderPath(projectFolders.ServerFolderType, projectFolders.ServerFolder);
			JobDriveLetter = projectFolders.JobDriveLetter;

			// Defaults are applied only after the folder roots are loaded.
			Create();
		}

		private void Create()
		{
			// If reading the configuration throws, the fields keep their initial values (Job types
			// and empty strings) and creation still goes on.
			try
			{
				var configuration = Configuration.Instance;
				m_drawingsFolder = configuration.JobDrawingsFolder;
				m_reportFolderType = configuration.JobReportFolderType;
				m_reportFolder = configuration.JobReportFolder;
				m_supersededFolderType = configuration.SupersededFolderType;
				m_supersededFolder = configuration.SupersededFolder;
			}
#pragma warning disable CA1031 // Do not catch general exception types
			catch
			{
			}
#pragma warning restore CA1031 // Do not catch general exception types
			// Rules run on the defaults so a required folder left empty shows its error straight
			// away.
			BusinessRules.CheckRules();
		}

		private void DataPortal_Fetch(Guid id)
		{
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var context = ctx.DbContext;
				// The shared JobBase row with its project's folders first (it throws when there is
				// none), then the project's server folder and this product's own job row.
				DAL_Fetch(context, id);
				// If the project row is not found, ServerFolderPath stays unset and
				// server-relative folders resolve without a server root.
				var server = context.Projects.Where(p => p.Id == m_projectId)
					.Select(p => new { p.ServerFolderType, p.ServerFolder }).FirstOrDefault();
				if (server != null)
					LoadServerFolderPath((FolderTypeAF)server.ServerFolderType, server.ServerFolder);
				// A missing product row reaches Fetch as null and is treated as a new row.
				Fetch(context.Jobs.FirstOrDefault(j => j.Id == id));
			}
		}

		private void Fetch(RalnoVel.TelriRex.DalEf.Job? data)
		{
			if (data is null)
			{
				Create();
				// The object came from a fetch, so saving it calls DataPortal_Update, not Insert;
				// marking it dirty makes a save happen, and the flag makes that update add the
				// row.
				MarkDirty();
				m_isInsertRequired = true;
			}
			else
			{
				m_alternativeNumber = data.AlternativeNumber;
				m_driveLabel = data.DriveLabel;
				m_drawingsFolder = data.DrawingsFolder;
				m_reportFolderType = (FolderTypeAPSJ) data.ReportFolderType;
				m_reportFolder = data.ReportFolder;
				m_supersededFolderType = (FolderTypeAPSJ) data.SupersededFolderType;
				m_supersededFolder = data.SupersededFolder;
				m_dateCreated = data.DateCreated;
				m_jobLastChanged = data.LastChanged;
			}
		}

		#region Save Data

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Insert()
		{
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var context = ctx.DbContext;

				// The shared row is staged in the same context first, so the one SaveChanges
				// writes both rows inside the transaction.
				DAL_Insert(context);

				var data = new RalnoVel.TelriRex.DalEf.Job();
				SetData(data);
				context.Jobs.Add(data);

				context.SaveChanges();

				// Keeps the LastChanged value the entity holds after saving, for the next update.
				m_jobLastChanged = data.LastChanged;
			}
		}


		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var context = ctx.DbContext;

				DAL_Update(context);

				var data = new RalnoVel.TelriRex.DalEf.Job();
				SetData(data);
				// The row was never stored, so it is added; attaching an unsaved row as modified
				// would fail to update anything.
				if (m_isInsertRequired) context.Jobs.Add(data);
				else
				{
					//Use the last changed from when it was read.
					data.LastChanged = m_jobLastChanged;
					// Attaching as modified marks every mapped column for update, so SetData must
					// fill them all.
					context.AttachAsModified(data);
				}

				context.SaveChanges();

				m_jobLastChanged = data.LastChanged;

				// Cleared only after SaveChanges succeeds, so a failed save keeps trying to insert
				// next time.
				m_isInsertRequired = false;
			}
		}

		private void SetData(RalnoVel.TelriRex.DalEf.Job data)
		{
			data.Id = m_id;
			// The chained assignment trims both the entity and the object's own field, so the
			// object matches what is stored.
			data.AlternativeNumber = m_alternativeNumber = m_alternativeNumber.Trim();
			data.DriveLabel = m_driveLabel = m_driveLabel.Trim();
			data.DrawingsFolder = m_drawingsFolder = m_drawingsFolder.Trim();
			// Folder types are stored as bytes; Fetch casts them back to FolderTypeAPSJ.
			data.ReportFolderType = (byte) m_reportFolderType;
			data.ReportFolder = m_reportFolder = m_reportFolder.Trim();
			data.SupersededFolderType = (byte) m_supersededFolderType;
			data.SupersededFolder = m_supersededFolder = m_supersededFolder.Trim();
			data.DateCreated = m_dateCreated;

			data.LastChanged = m_jobLastChanged;
		}

		#endregion

		#region DataPortal_Delete

		protected override void DataPortal_DeleteSelf()
		{
			// Deletes by this object's own id through the same path as the static DeleteJob.
			DataPortal_Delete(m_id);
		}

		void DataPortal_Delete(Guid id)
		{
			DAL_Delete(id);
		}

		#endregion

		#endregion

		#region Object Exists

		public static bool Exists(Guid id)
		{
			// Checks only this product's job table, so a job whose shared row exists without its
			// product row reports false.
			return CommandExists.Execute(id);
		}

		public static async Task<bool> ExistsAsync(Guid id)
		{
			return await CommandExists.ExecuteAsync(id);
		}

		[Serializable]
		private class CommandExists : CslaCommandBase<CommandExists>
		{
			public static bool Execute(Guid id)
			{
				var command = new CommandExists(id);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public static async Task<bool> ExecuteAsync(Guid id)
			{
				var cmd = new CommandExists(id);
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd.Result;
			}

			public Guid Id { get; private set; }
			public bool Result { get; private set; }

			void Create(Guid id)
			{
				Id = id;
			}

			/// <summary>
			/// Used by the static Execute methods; the public parameterless constructor is left for
			/// the data portal.
			/// </summary>
			CommandExists(Guid id)
			{
				Create(id);
			}

			public CommandExists() { }

			protected override void DataPortal_Execute()
			{
				using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Uses its own short-lived context, disposed at the end, rather than the
					// shared context manager.
					Result = ctx.Jobs.Any(j => j.Id == Id);
				}
			}
		}

		#endregion

		#endregion

		#region Friendly Name

		/// <summary>
		/// Singular and plural names used when the base class builds user-facing messages.
		/// </summary>
		protected override string FriendlyNameSingular => StringsScb.Job;
		protected override string FriendlyNamePlural => StringsScb.Jobs;

		#endregion
	}
}
