/*
 * Holds one SQL Server backup job's settings as a CSLA editable business object, stores each job
 * as its own XML file under the user's application data folder, and registers the job with the
 * Windows Task Scheduler. Property setters go through CSLA's GetProperty/SetProperty so change
 * tracking and validation rules run, and a few setters also raise change notices for computed
 * properties that read the same fields. A new object is set up in DataPortal_Create, a saved one
 * is loaded in DataPortal_Fetch, both inserts and updates rewrite the whole file through WriteXml,
 * and deleting removes the scheduled task, the XML file and its log file. Scheduled tasks are
 * found again by the job's Guid, which is written in parentheses at the end of the task name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Reflection;
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Microsoft.Win32.TaskScheduler;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.SqlClient;

namespace Dravidor.SqlServerTools.Business
{
	/// <summary>
	/// Serializable so the CSLA data portal can serialize the object; IHasId is met by the
	/// read-only Id property below.
	/// </summary>
	[Serializable]
	public class BackupTask : CoreBusinessBase<BackupTask>, IHasId
	{
		public BackupTask()
		{
		}

		/// <summary>
		/// Extension of each job's settings file, appended to the Guid in GetFileName.
		/// </summary>
		public const string DOT_XML = ".xml";

		#region Property Infos

		/// <summary>
		/// Property infos register each property with CSLA under a localized display name, which
		/// the rules use when naming a property in messages.
		/// </summary>
		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
		public static readonly PropertyInfo<string> InstanceNameProperty = RP<string>(p => p.InstanceName, StringsBiz.InstanceName);
		public static readonly PropertyInfo<string> DatabaseNameProperty = RP<string>(p => p.DatabaseName, StringsBiz.DatabaseName);
		public static readonly PropertyInfo<bool> IntegratedSecurityProperty = RP<bool>(p => p.IntegratedSecurity, StringsBiz.IntegratedSecurity);
		public static readonly PropertyInfo<string> UserNameProperty = RP<string>(p => p.UserName, StringsBiz.UserName);
		public static readonly PropertyInfo<string> PasswordProperty = RP<string>(p => p.Password, StringsBiz.Password);
		public static readonly PropertyInfo<string> DestinationFolderProperty = RP<string>(p => p.DestinationFolder, StringsBiz.DestinationFolder);
		public static readonly PropertyInfo<int> DeleteBackupsOlderThanXDaysProperty = RP<int>(p => p.DeleteBackupsOlderThanXDays, StringsSsb.DeleteBackupsOlderThanXDays);
		public static readonly PropertyInfo<bool> AppendTimestampProperty = RP<bool>(p => p.AppendTimestamp, StringsSsb.AppendTimestamp);
		public static readonly PropertyInfo<CompressionTypeEnum> CompressionTypeProperty = RP<CompressionTypeEnum>(p => p.CompressionType, StringsSsb.CompressionType);
		public static readonly PropertyInfo<CompressionLevelEnum> CompressionLevelProperty = RP<CompressionLevelEnum>(p => p.CompressionLevel, StringsSsb.CompressionLevel);
		public static readonly PropertyInfo<bool> IsScheduledTaskProperty = RP<bool>(p => p.IsScheduledTask, StringsSsb.IsScheduledTask);
		public static readonly PropertyInfo<DateTime> StartTimeProperty = RP<DateTime>(p => p.StartTime, StringsSsb.StartTime);
		public static readonly PropertyInfo<ScheduleFrequencyEnum> ScheduleFrequencyProperty = RP<ScheduleFrequencyEnum>(p => p.ScheduleFrequency, StringsSsb.ScheduleFrequency);
		/// <summary>
		/// Registered without a display name because it is computed; it exists so OnPropertyChanged
		/// can announce that the value changed when ScheduleFrequency changes.
		/// </summary>
		public static readonly PropertyInfo<bool> IsScheduleFrequencyMoreThanOncePerDayProperty = RP<bool>(p => p.IsScheduleFrequencyMoreThanOncePerDay);
		public static readonly PropertyInfo<int> MaxNumberOfBackupsPerDayProperty = RP<int>(p => p.MaxNumberOfBackupsPerDay, StringsSsb.MaxNumberOfBackupsPerDay);
		public static readonly PropertyInfo<string> TaskUserNameProperty = RP<string>(p => p.TaskUserName, StringsSsb.TaskUserName);
		public static readonly PropertyInfo<TaskLogonType> TaskLogonTypeProperty = RP<TaskLogonType>(p => p.TaskLogonType, StringsSsb.TaskLogonType);
		public static readonly PropertyInfo<bool> IsTaskLogonTypeInteractiveTokenProperty = RP<bool>(p => p.IsTaskLogonTypeInteractiveToken, StringsSsb.RunOnlyWhenUserIsLoggedOn);
		public static readonly PropertyInfo<bool> IsTaskLogonTypePasswordProperty = RP<bool>(p => p.IsTaskLogonTypePassword, StringsSsb.RunWhetherUserIsLoggedOnOrNot);
		public static readonly PropertyInfo<string> TaskPasswordProperty = RP<string>(p => p.TaskPassword, StringsSsb.TaskPassword);
		/// <summary>
		/// Also computed, from the product name, Name and Id; registered only so the Name setter
		/// can raise a change notice for it.
		/// </summary>
		public static readonly PropertyInfo<string> ScheduledTaskNameProperty = RP<string>(p => p.ScheduledTaskName);

		#endregion

		#region Business Rules

		/// <summary>
		/// Set only in DataPortal_Create or DataPortal_Fetch and never through a setter, so it
		/// stays fixed for the life of the job and ties together the XML file name and the
		/// scheduled task name.
		/// </summary>
		private Guid m_id;

		/// <summary>
		/// DataObjectField(true, true) marks Id as the primary key and as an identity value for
		/// data binding.
		/// </summary>
		[DataObjectField(true, true)]
		public Guid Id
		{
			get
			{
				return m_id;
			}
		}

		private string m_name = string.Empty;

		[Required,
		 StringLength(100)]
		public string Name
		{
			get
			{
				return GetProperty(NameProperty, m_name);
			}
			set
			{
				SetProperty(NameProperty, ref m_name, value);
				// ScheduledTaskName is built from m_name, so a rename must also announce the
				// derived name as changed.
				OnPropertyChanged(ScheduledTaskNameProperty);
			}
		}

		public void GenerateName()
		{
			// Reads the fields rather than the properties and assigns through the Name setter, so
			// change notices and rules fire; for instance "SQLEXPRESS" and "Sales" give the name
			// "SQLEXPRESS.Sales".
			Name = m_instanceName + "." + m_databaseName;
		}

		/// <summary>
		/// Starts from the configured default instance; DataPortal_Create replaces it with the
		/// first discovered instance when the default is not found.
		/// </summary>
		private string m_instanceName = Configuration.InstanceName;

		[Required,
		 StringLength(100)]
		public string InstanceName
		{
			get
			{
				return GetProperty(InstanceNameProperty, m_instanceName);
			}
			set
			{
				SetProperty(InstanceNameProperty, ref m_instanceName, value);
			}
		}

		private string m_databaseName = Configuration.DatabaseName;

		[Required,
		 StringLength(100)]
		public string DatabaseName
		{
			get
			{
				return GetProperty(DatabaseNameProperty, m_databaseName);
			}
			set
			{
				SetProperty(DatabaseNameProperty, ref m_databaseName, value);
			}
		}

		private bool m_integratedSecurity = false;

		public bool IntegratedSecurity
		{
			get
			{
				return GetProperty(IntegratedSecurityProperty, m_integratedSecurity);
			}
			set
			{
				SetProperty(IntegratedSecurityProperty, ref m_integratedSecurity, value);
			}
		}

		/// <summary>
		/// Default SQL login; it is ignored by ValidateUserNameRule while IntegratedSecurity is on.
		/// </summary>
		private string m_userName = "sa";

		[StringLength(100)]
		public string UserName
		{
			get
			{
				return GetProperty(UserNameProperty, m_userName);
			}
			set
			{
				SetProperty(UserNameProperty, ref m_userName, value);
			}
		}

		private string m_password = Configuration.Password;

		[StringLength(100)]
		public string Password
		{
			get
			{
				return GetProperty(PasswordProperty, m_password);
			}
			set
			{
				SetProperty(PasswordProperty, ref m_password, value);
			}
		}

		public string ConnectionString
		{
			get
			{
				// Builds a connection to a local instance (server ".") from the current field
				// values, so the result reflects unsaved edits; pooling and MARS are on, user
				// instances and trusting the server certificate are off.
				string connectionString = SqlClient.ConnectionStringHelper.FormatConnectionString(
					".", // serverName
					m_instanceName, m_databaseName, m_integratedSecurity, m_userName, m_password,
					true, // poolingEnabled
					true, // multipleActiveResultSets
					false, // userInstance
					false // trustServerCertificate
					);
				return connectionString;
			}
		}

		public string ConnectionStringMaster
		{
			get
			{
				// Same settings as ConnectionString, except that it connects to the master
				// database instead of the job's database.
				string connectionString = SqlClient.ConnectionStringHelper.FormatConnectionString(
					".", // serverName
					m_instanceName, "master", m_integratedSecurity, m_userName, m_password,
					true, // poolingEnabled
					true, // multipleActiveResultSets
					false, // userInstance
					false // trustServerCertificate
					);
				return connectionString;
			}
		}

		/// <summary>
		/// Default destination; the Required and StringLength(255) attributes above the property
		/// still apply to any value the user enters.
		/// </summary>
		private string m_destinationFolder = @"C:\Database-backups";

		[Required,
		 StringLength(255)]
		public string DestinationFolder
		{
			get
			{
				return GetProperty(DestinationFolderProperty, m_destinationFolder);
			}
			set
			{
				SetProperty(DestinationFolderProperty, ref m_destinationFolder, value);
			}
		}

		/// <summary>
		/// Copied to and from the XML file like the other settings.
		/// </summary>
		private int m_deleteBackupsOlderThanXDays = 0;

		public int DeleteBackupsOlderThanXDays
		{
			get
			{
				return GetProperty(DeleteBackupsOlderThanXDaysProperty, m_deleteBackupsOlderThanXDays);
			}
			set
			{
				SetProperty(DeleteBackupsOlderThanXDaysProperty, ref m_deleteBackupsOlderThanXDays, value);
			}
		}

		private bool m_appendTimestamp = true;

		public bool AppendTimestamp
		{
			get
			{
				return GetProperty(AppendTimestampProperty, m_appendTimestamp);
			}
			set
			{
				SetProperty(AppendTimestampProperty, ref m_appendTimestamp, value);
			}
		}

		private CompressionTypeEnum m_compressionType = CompressionTypeEnum.SevenZip;

		public CompressionTypeEnum CompressionType
		{
			get
			{
				return GetProperty(CompressionTypeProperty, m_compressionType);
			}
			set
			{
				SetProperty(CompressionTypeProperty, ref m_compressionType, value);
			}
		}

		private CompressionLevelEnum m_compressionLevel = CompressionLevelEnum.Ultra;

		public CompressionLevelEnum CompressionLevel
		{
			get
			{
				return GetProperty(CompressionLevelProperty, m_compressionLevel);
			}
			set
			{
				SetProperty(CompressionLevelProperty, ref m_compressionLevel, value);
			}
		}

		private bool m_isScheduledTask = true;

		public bool IsScheduledTask
		{
			get
			{
				return GetProperty(IsScheduledTaskProperty, m_isScheduledTask);
			}
			set
			{
				SetProperty(IsScheduledTaskProperty, ref m_isScheduledTask, value);
			}
		}

		/// <summary>
		/// Only the time of day is used: CreateOrUpdateScheduledTask adds m_startTime.TimeOfDay to
		/// today's date, so the date part (1 January 2000) has no effect.
		/// </summary>
		private DateTime m_startTime = new DateTime(2000, 1, 1, 8, 0, 0);

		public DateTime StartTime
		{
			get
			{
				return GetProperty(StartTimeProperty, m_startTime);
			}
			set
			{
				SetProperty(StartTimeProperty, ref m_startTime, value);
			}
		}

		private ScheduleFrequencyEnum m_scheduleFrequency = ScheduleFrequencyEnum.EveryDay;

		public ScheduleFrequencyEnum ScheduleFrequency
		{
			get
			{
				return GetProperty(ScheduleFrequencyProperty, m_scheduleFrequency);
			}
			set
			{
				// Returns early when the value is unchanged, so the reset and the extra notice
				// below run only on a real change.
				if (m_scheduleFrequency == value)
				{
					return;
				}
				SetProperty(ScheduleFrequencyProperty, ref m_scheduleFrequency, value);
				if (m_scheduleFrequency == ScheduleFrequencyEnum.EveryDay)
				{
					// Once a day needs no repetition count, so the limit is cleared through the
					// property setter, which also raises its change notice.
					MaxNumberOfBackupsPerDay = 0;
				}
				OnPropertyChanged(IsScheduleFrequencyMoreThanOncePerDayProperty);
			}
		}

		public bool IsScheduleFrequencyMoreThanOncePerDay
		{
			get
			{
				// True for every frequency other than EveryDay; this also decides whether
				// CreateOrUpdateScheduledTask adds a repetition pattern.
				return m_scheduleFrequency != ScheduleFrequencyEnum.EveryDay;
			}
		}

		private int m_maxNumberOfBackupsPerDay = 0;

		/// <summary>
		/// 0 means no limit is given, and RepetitionDuration then returns zero; otherwise it is the
		/// number of runs in one day.
		/// </summary>
		[Range(0, 24)]
		public int MaxNumberOfBackupsPerDay
		{
			get
			{
				return GetProperty(MaxNumberOfBackupsPerDayProperty, m_maxNumberOfBackupsPerDay);
			}
			set
			{
				SetProperty(MaxNumberOfBackupsPerDayProperty, ref m_maxNumberOfBackupsPerDay, value);
			}
		}

		public string TaskUserName
		{
			get
			{
				return Environment.UserDomainName + @"\" + Environment.UserName;
			}
		}

		private TaskLogonType m_taskLogonType = TaskLogonType.InteractiveToken;

		public TaskLogonType TaskLogonType
		{
			get
			{
				return GetProperty(TaskLogonTypeProperty, m_taskLogonType);
			}
			set
			{
				SetProperty(TaskLogonTypeProperty, ref m_taskLogonType, value);
			}
		}

		/// <summary>
		/// This property and IsTaskLogonTypePassword behave like a pair of radio buttons: setting
		/// one to true changes TaskLogonType, while setting it to false does nothing, and the other
		/// getter then reflects the change.
		/// </summary>
		public bool IsTaskLogonTypeInteractiveToken
		{
			get
			{
				return m_taskLogonType == TaskLogonType.InteractiveToken;
			}
			set
			{
				if (value)
				{
					TaskLogonType = TaskLogonType.InteractiveToken;
				}
			}
		}

		public bool IsTaskLogonTypePassword
		{
			get
			{
				return m_taskLogonType == TaskLogonType.Password;
			}
			set
			{
				if (value)
				{
					TaskLogonType = TaskLogonType.Password;
				}
			}
		}

		private string m_taskPassword = string.Empty;

		public string TaskPassword
		{
			get
			{
				return GetProperty(TaskPasswordProperty, m_taskPassword);
			}
			set
			{
				SetProperty(TaskPasswordProperty, ref m_taskPassword, value);
			}
		}

		/// <summary>
		/// Passed to CryptoHelper by both EncryptPassword and DecryptPassword, so files must be
		/// read back with the same key they were written with.
		/// </summary>
		private const string ENCRYPTION_KEY = "ENCRYPTION_KEY_PLACEHOLDER";

		#endregion

		#region File

		public static string Folder
		{
			get
			{
				string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				// Jobs are stored in a per-user folder under the roaming application data
				// directory, so each Windows user sees only their own jobs.
				string company = Path.Combine(applicationData, Configuration.CompanyBackslashProduct);
				return company;
			}
		}

		public string FileName
		{
			get
			{
				return GetFileName(m_id);
			}
		}

		public static string GetFileName(Guid id)
		{
			string company = Folder;
			// Guid.ToString gives the 36-character hyphenated form, so a file is named like
			// Folder\<guid>.xml.
			string path = Path.Combine(company, id.ToString() + DOT_XML);
			return path;
		}

		#endregion

		#region Scheduled Task

		/// <summary>
		/// Writes the job's schedule to Task Scheduler, creating the task or updating the one
		/// already registered for this Id.
		/// </summary>
		public void CreateOrUpdateScheduledTask()
		{
			using (TaskService taskService = new TaskService())
			{
				string taskName = ScheduledTaskName;
				Task task = GetTask(taskService, m_id);

				// The task is registered by name, so after a rename the old task is deleted and a
				// new one is created under the current name.
				if (task != null && task.Name != taskName)
				{
					taskService.RootFolder.DeleteTask(task.Name);
					task = null;
				}

				// An existing task keeps its definition and only the fields set below are
				// overwritten.
				TaskDefinition taskDefinition = (task != null) ? task.Definition : taskService.NewTask();
				TaskRegistrationInfo taskRegistrationInfo = taskDefinition.RegistrationInfo;
				taskRegistrationInfo.Description = ScheduledTaskDescription;

				TaskPrincipal taskPrincipal = taskDefinition.Principal;
				taskPrincipal.LogonType = m_taskLogonType;
				// The task runs as the current user; the password, when one is needed, is given at
				// registration.
				taskPrincipal.UserId = Environment.UserName;

				TriggerCollection triggers = taskDefinition.Triggers;
				const short dailyTriggerDayInterval = 1;
				DailyTrigger trigger = new DailyTrigger(dailyTriggerDayInterval);
				// The trigger starts today at the chosen time; for example, with a StartTime of
				// 08:00, EveryHour and a limit of 6, it fires at 08:00 and then every hour for 6
				// hours.
				trigger.StartBoundary = DateTime.Today.Add(m_startTime.TimeOfDay);
				if (m_scheduleFrequency != ScheduleFrequencyEnum.EveryDay)
				{
					RepetitionPattern repetition = trigger.Repetition;
					repetition.Interval = RepetitionInterval;
					repetition.Duration = RepetitionDuration;
				}
				// Clearing before adding makes each save replace the trigger instead of adding
				// another one.
				triggers.Clear();
				triggers.Add(trigger);

				string exePath = GetExePath();
				taskDefinition.Actions.Clear();
				// The task starts the backup program found next to this assembly and passes the
				// job Id as its only argument, so the program can load the same XML file.
				taskDefinition.Actions.Add(new ExecAction(exePath, m_id.ToString(), null));

				// Only logon types that need a password get the user, password and logon type
				// passed to the registration call; the others are registered with the definition
				// alone.
				if (taskPrincipal.RequiresPassword())
				{
					taskService.RootFolder.RegisterTaskDefinition(
						taskName,
						taskDefinition,
						TaskCreation.CreateOrUpdate,
						taskPrincipal.ToString(),
						m_taskPassword,
						taskPrincipal.LogonType);
				}
				else
				{
					taskService.RootFolder.RegisterTaskDefinition(
						taskName,
						taskDefinition);
				}
			}
		}

		/// <summary>
		/// Deletes every task in the root folder whose name begins with the product name, which is
		/// the prefix ScheduledTaskName gives every job's task; tasks with other names are left
		/// untouched.
		/// </summary>
		public static void DeleteAllScheduledTasks()
		{
			using (TaskService taskService = new TaskService())
			{
				TaskCollection tasks = taskService.RootFolder.GetTasks();
				foreach (Task task in tasks)
				{
					string taskName = task.Name;
					if (!taskName.StartsWith(Configuration.ProductName))
					{
						continue;
					}
					taskService.RootFolder.DeleteTask(taskName);
				}
			}
		}

		/// <summary>
		/// Returns false when no task was registered for this job.
		/// </summary>
		public bool DeleteScheduledTask()
		{
			return DeleteScheduledTask(m_id);
		}

		public bool DeleteScheduledTask(Guid id)
		{
			using (TaskService taskService = new TaskService())
			{
				Task task = GetTask(taskService, id);
				if (task == null)
				{
					return false;
				}
				taskService.RootFolder.DeleteTask(task.Name);
			}
			return true;
		}

		/// <summary>
		/// Finds a task by the Guid at the end of its name rather than by the whole name, so it
		/// still matches after the job has been renamed.
		/// </summary>
		static Task GetTask(TaskService taskService, Guid id)
		{
			TaskCollection tasks = taskService.RootFolder.GetTasks();
			foreach (Task task in tasks)
			{
				string taskName = task.Name;
				// 36 characters of the Guid plus the two parentheses; names of that length or
				// shorter cannot hold a name, a Guid and parentheses, so they are skipped.
				const int length = 36 + 2; // guid and parentheses
				if (taskName.Length <= length)
				{
					continue;
				}
				// Takes the 36 characters just before the closing parenthesis: for a 50-character
				// name, it starts at index 13 and ends at index 48, and index 49 is ")".
				string guidString = taskName.Substring(taskName.Length - length + 1, length - 2);
				Guid guid;
				// Task names not written by this class, or whose ending does not parse as a Guid,
				// are skipped instead of raising an error.
				if (!Guid.TryParse(guidString, out guid))
				{
					continue;
				}
				if (guid == id)
				{
					return task;
				}
			}
			return null;
		}

		/// <summary>
		/// The gap between runs: one hour or two hours, and zero for any other frequency; it is
		/// read only when the frequency is not EveryDay.
		/// </summary>
		TimeSpan RepetitionInterval
		{
			get
			{
				switch (m_scheduleFrequency)
				{
					case ScheduleFrequencyEnum.EveryHour:
						return new TimeSpan(1, 0, 0);

					case ScheduleFrequencyEnum.Every2Hours:
						return new TimeSpan(2, 0, 0);
				}
				return TimeSpan.Zero;
			}
		}

		/// <summary>
		/// The repetition window is the number of runs times the gap between them: a limit of 6
		/// gives 6 hours with EveryHour and 12 hours with Every2Hours. A limit of 0 gives zero.
		/// </summary>
		TimeSpan RepetitionDuration
		{
			get
			{
				if (m_maxNumberOfBackupsPerDay == 0)
				{
					return TimeSpan.Zero;
				}
				else
				{
					switch (m_scheduleFrequency)
					{
						case ScheduleFrequencyEnum.EveryHour:
							return new TimeSpan(m_maxNumberOfBackupsPerDay, 0, 0);

						case ScheduleFrequencyEnum.Every2Hours:
							return new TimeSpan(m_maxNumberOfBackupsPerDay * 2, 0, 0);
					}
				}
				return TimeSpan.Zero;
			}
		}

		public string ScheduledTaskName
		{
			get
			{
				// The form "ProductName - Name (Id)" is what GetTask parses and what
				// DeleteAllScheduledTasks matches by its prefix, so all three must change
				// together.
				string s = string.Format("{0} - {1} ({2})", Configuration.ProductName, m_name, m_id);
				return s;
			}
		}

		string ScheduledTaskDescription
		{
			get
			{
				// Format arguments are the instance, the database and the destination folder, in
				// that order, matching the placeholders of the localized text.
				return string.Format(StringsSsb.TaskDescription, m_instanceName, m_databaseName, m_destinationFolder);
			}
		}

		string GetExePath()
		{
			// The program is looked up in the same directory as the assembly that holds this
			// class.
			string location = Assembly.GetExecutingAssembly().Location;
			string directory = Path.GetDirectoryName(location);
			string exePath = Path.Combine(directory, Configuration.ExeName);
			return exePath;
		}

		#endregion

		#region Encryption

		/// <summary>
		/// A null or empty password becomes an empty string without calling CryptoHelper, and
		/// DecryptPassword does the same, so empty values round-trip as empty.
		/// </summary>
		static string EncryptPassword(string clearText)
		{
			if (string.IsNullOrEmpty(clearText))
			{
				return string.Empty;
			}

			string cipherText = CryptoHelper.Encrypt(clearText, ENCRYPTION_KEY);
			return cipherText;
		}

		static string DecryptPassword(string cipherText)
		{
			if (string.IsNullOrEmpty(cipherText))
			{
				return string.Empty;
			}

			string clearText = CryptoHelper.Decrypt(cipherText, ENCRYPTION_KEY);
			return clearText;
		}

		#endregion

		#region AddBusinessRules

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();

			// When IntegratedSecurity changes, the rules for UserName and Password run again, so
			// their required errors appear or clear along with it.
			BusinessRules.AddRule(new Dependency(
									  IntegratedSecurityProperty, UserNameProperty, PasswordProperty));

			BusinessRules.AddRule(new ValidateInstanceNameRule() { PrimaryProperty = InstanceNameProperty });
			BusinessRules.AddRule(new ValidateUserNameRule() { PrimaryProperty = UserNameProperty });
			BusinessRules.AddRule(new ValidatePasswordRule() { PrimaryProperty = PasswordProperty });
		}


		class ValidateInstanceNameRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				BackupTask target = (BackupTask)context.Target;

				// An empty name is left to the Required attribute; only a name that is present is
				// checked against the instances SqlHelper can find.
				string instanceName = target.m_instanceName.Trim();
				if (instanceName == string.Empty)
				{
					return;
				}

				if (SqlHelper.InstanceNameExists(instanceName))
				{
					return;
				}

				string errorMessage = string.Format(StringsSsb.InstanceDoesNotExist, instanceName);
				context.AddErrorResult(InstanceNameProperty, errorMessage);
			}
		}

		class ValidateUserNameRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				BackupTask target = (BackupTask)context.Target;

				// With Windows authentication no SQL login is needed, so the required check is
				// skipped.
				if (target.m_integratedSecurity)
				{
					return;
				}

				// A name made only of spaces counts as missing.
				string userName = target.m_userName.Trim();
				if (userName == string.Empty)
				{
					context.AddErrorResultRequiredRule(UserNameProperty);
				}
			}
		}

		class ValidatePasswordRule : BusinessRule
		{
			protected override void Execute(IRuleContext context)
			{
				BackupTask target = (BackupTask)context.Target;

				// As for the user name, a password is needed only for SQL authentication, and one
				// made only of spaces counts as missing.
				if (target.m_integratedSecurity)
				{
					return;
				}

				string password = target.m_password.Trim();
				if (password == string.Empty)
				{
					context.AddErrorResultRequiredRule(PasswordProperty);
				}
			}
		}

		#endregion

		#region NewObject/GetObject

		/// <summary>
		/// The static factories go through the CSLA data portal, which calls DataPortal_Create,
		/// DataPortal_Fetch(Guid) or DataPortal_Delete(Guid) below.
		/// </summary>
		public static BackupTask NewBackupTask()
		{
			return DataPortal.Create<BackupTask>();
		}

		public static BackupTask GetBackupTask(Guid id)
		{
			return DataPortal.Fetch<BackupTask>(id);
		}

		public static void DeleteBackupTask(Guid id)
		{
			DataPortal.Delete<BackupTask>(id);
		}

		#endregion

		#region DataPortal methods

		protected override void DataPortal_Create()
		{
			// A fresh Guid identifies both the XML file and the scheduled task of the new job.
			m_id = Guid.NewGuid();

			// When the configured default instance is not found, the first instance that SqlHelper
			// discovers is used instead; if none is found, the default stays and the instance rule
			// reports it.
			if (!SqlHelper.InstanceNameExists(m_instanceName))
			{
				string[] instanceNames = SqlHelper.TryGetInstanceNames();
				if (instanceNames != null && instanceNames.Length > 0)
				{
					m_instanceName = instanceNames[0];
				}
			}

			BusinessRules.CheckRules();

			// Runs after the instance fallback, so the generated name uses the instance actually
			// chosen.
			GenerateName();
		}

		void DataPortal_Fetch(Guid id)
		{
			string fileName = GetFileName(id);

			DsBackupTask ds = new DsBackupTask();
			// The schema is inferred from the file itself, and a missing file raises an exception
			// from ReadXml.
			ds.ReadXml(fileName, System.Data.XmlReadMode.InferSchema);

			DsBackupTask.BackupTaskDataTable backupTask = ds.BackupTask;
			// Each file holds one job, so only the first row is read; a file without rows throws
			// here.
			DsBackupTask.BackupTaskRow row = backupTask[0];

			// Fields are set directly, bypassing the setters, so loading raises no change notices
			// and does not run rules per property.
			m_id = row.Id;
			m_name = row.Name;
			m_instanceName = row.InstanceName;
			m_databaseName = row.DatabaseName;
			m_integratedSecurity = row.IntegratedSecurity;
			m_userName = row.UserName;
			// The SQL password is stored encrypted. A file saved before that has no PasswordHash and
			// holds it in clear text in Password.
			m_password = row.IsNull("PasswordHash") ? row.Password : DecryptPassword(row.PasswordHash);
			m_destinationFolder = row.DestinationFolder;
			m_deleteBackupsOlderThanXDays = row.DeleteBackupsOlderThanXDays;
			m_appendTimestamp = row.AppendTimestamp;
			m_compressionType = (CompressionTypeEnum)row.CompressionType;
			m_compressionLevel = (CompressionLevelEnum)row.CompressionLevel;
			m_isScheduledTask = row.IsScheduledTask;
			m_startTime = row.StartTime;
			m_scheduleFrequency = (ScheduleFrequencyEnum)row.ScheduleFrequency;
			m_maxNumberOfBackupsPerDay = row.MaxNumberOfBackupsPerDay;
			m_taskLogonType = (TaskLogonType)row.TaskLogonType;
			// An empty task password hash, which WriteXml stores for every logon type other than
			// Password, loads as an empty password.
			if (!string.IsNullOrEmpty(row.TaskPasswordHash))
			{
				m_taskPassword = DecryptPassword(row.TaskPasswordHash);
			}
			else
			{
				m_taskPassword = string.Empty;
			}
		}

		protected override void DataPortal_Insert()
		{
			// Insert and update both rewrite the whole file, so saving always replaces the stored
			// copy.
			WriteXml();
		}

		protected override void DataPortal_Update()
		{
			WriteXml();
		}

		void WriteXml()
		{
			DsBackupTask ds = new DsBackupTask();
			DsBackupTask.BackupTaskDataTable backupTask = ds.BackupTask;
			DsBackupTask.BackupTaskRow row = backupTask.NewBackupTaskRow();

			row.Id = m_id;
			// Each string is trimmed and the trimmed value is also stored back in its field, so
			// the object in memory matches what is written to the file.
			row.Name = m_name = m_name.Trim();
			row.InstanceName = m_instanceName = m_instanceName.Trim();
			row.DatabaseName = m_databaseName = m_databaseName.Trim();
			row.IntegratedSecurity = m_integratedSecurity;
			row.UserName = m_userName = m_userName.Trim();
			// Only the encrypted form goes into PasswordHash; the Password column is not set by
			// this method.
			row.PasswordHash = EncryptPassword(m_password = m_password.Trim());
			row.DestinationFolder = m_destinationFolder = m_destinationFolder.Trim();
			row.DeleteBackupsOlderThanXDays = m_deleteBackupsOlderThanXDays;
			row.AppendTimestamp = m_appendTimestamp;
			row.CompressionType = (int)m_compressionType;
			row.CompressionLevel = (int)m_compressionLevel;
			row.IsScheduledTask = m_isScheduledTask;
			row.StartTime = m_startTime;
			row.ScheduleFrequency = (int)m_scheduleFrequency;
			row.MaxNumberOfBackupsPerDay = m_maxNumberOfBackupsPerDay;
			row.TaskLogonType = (int)m_taskLogonType;
			// The task password is kept only while the task logs on with a password; for other
			// logon types an empty value is written.
			if (IsTaskLogonTypePassword)
			{
				row.TaskPasswordHash = EncryptPassword(m_taskPassword);
			}
			else
			{
				row.TaskPasswordHash = string.Empty;
			}

			backupTask.AddBackupTaskRow(row);

			string fileName = FileName;
			string directory = Path.GetDirectoryName(fileName);
			// Creates the per-user folder if needed before writing, since WriteXml does not create
			// missing directories.
			Directory.CreateDirectory(directory);

			ds.WriteXml(fileName);
		}

		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(m_id);
		}

		/// <summary>
		/// Deletes the scheduled task (a missing task is ignored), then the settings file, then its
		/// log file, whose name BackupLogItems derives from the settings file name.
		/// </summary>
		void DataPortal_Delete(Guid id)
		{
			DeleteScheduledTask(id);

			string fileName = GetFileName(id);
			File.Delete(fileName);

			string logFileName = BackupLogItems.GetFileName(fileName);
			File.Delete(logFileName);
		}

		#endregion

		#region Localization

		/// <summary>
		/// Localized names CSLA uses when referring to this object in messages.
		/// </summary>
		protected override string FriendlyNameSingular
		{
			get
			{
				return StringsSsb.BackupTask;
			}
		}

		protected override string FriendlyNamePlural
		{
			get
			{
				return StringsSsb.BackupTasks;
			}
		}

		#endregion
	}
}
