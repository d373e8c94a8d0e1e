/*
 * Holds the settings of one restore job as a CSLA business object: the target instance, the
 * database, the login, the backup file and a DropDatabase option. The connection fields and the
 * backup file name are registered properties validated by the rules below, while DropDatabase is a
 * plain auto-property. NewRestoreTask creates the object through the data portal, which applies
 * configured defaults, falls back to the first local instance when the configured one is missing,
 * and checks all rules up front. IsBackUpFileCompressed tells from the file extension whether the
 * backup is an archive. CopyFrom takes the connection settings from a BackupTask.
 */
using Csla;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.SqlClient;
using System;
using System.ComponentModel.DataAnnotations;

namespace Dravidor.SqlServerTools.Business
{
[Serializable]
public class RestoreTask :
  CoreBusinessBase<RestoreTask>
{
    #region Properties & Fields

    /// <summary>
    /// Registered through RP with a backing field; GetProperty and SetProperty use m_instanceName,
    /// which the rule classes read directly.
    /// </summary>
    public static readonly PropertyInfo<string> InstanceNameProperty = RP<string>(p => p.InstanceName, StringsBiz.InstanceName);
    [Required]
    [StringLength(100)]
    public string InstanceName
    {
      get { return GetProperty(InstanceNameProperty, m_instanceName); }
      set { SetProperty(InstanceNameProperty, ref m_instanceName, value); }
    }
    /// <summary>
    /// Configured default, which DataPortal_Create may replace with the first local instance.
    /// </summary>
    private string m_instanceName = Configuration.InstanceName;

    public static readonly PropertyInfo<string> DatabaseNameProperty = RP<string>(p => p.DatabaseName, StringsBiz.DatabaseName);
    [Required]
    [StringLength(100)]
    public string DatabaseName
    {
      get { return GetProperty(DatabaseNameProperty, m_databaseName); }
      set { SetProperty(DatabaseNameProperty, ref m_databaseName, value); }
    }
    private string m_databaseName = Configuration.DatabaseName;

    public static readonly PropertyInfo<bool> IntegratedSecurityProperty = RP<bool>(p => p.IntegratedSecurity, StringsBiz.IntegratedSecurity);
    public bool IntegratedSecurity
    {
      get { return GetProperty(IntegratedSecurityProperty, m_integratedSecurity); }
      set { SetProperty(IntegratedSecurityProperty, ref m_integratedSecurity, value); }
    }
    private bool m_integratedSecurity = false;

    public static readonly PropertyInfo<string> UserNameProperty = RP<string>(p => p.UserName, StringsBiz.UserName);
    [StringLength(100)]
    public string UserName
    {
      get { return GetProperty(UserNameProperty, m_userName); }
      set { SetProperty(UserNameProperty, ref m_userName, value); }
    }
    /// <summary>
    /// Default login, validated only when integrated security is off.
    /// </summary>
    private string m_userName = "sa";

    public static readonly PropertyInfo<string> PasswordProperty = RP<string>(p => p.Password, StringsBiz.Password);
    [StringLength(100)]
    public string Password
    {
      get { return GetProperty(PasswordProperty, m_password); }
      set { SetProperty(PasswordProperty, ref m_password, value); }
    }
    private string m_password = Configuration.Password;

    public string ConnectionString
    {
      get
      {
        // Rebuilt on each read from the current fields; it targets the local server "." and
        // master, never DatabaseName.
        string connectionString = ConnectionStringHelper.FormatConnectionString(
          ".", m_instanceName, "master", m_integratedSecurity, m_userName, m_password, true, true, false, false);
        return connectionString;
      }
    }

    /// <summary>
    /// Its attributes make it required and limit it to 255 characters; no rule here checks that the
    /// file exists.
    /// </summary>
    public static readonly PropertyInfo<string> BackupFileNameProperty = RP<string>(p => p.BackupFileName, StringsSsb.BackupFileName);
    [Required]
    [StringLength(255)]
    public string BackupFileName
    {
      get { return GetProperty(BackupFileNameProperty, m_backupFileName); }
      set { SetProperty(BackupFileNameProperty, ref m_backupFileName, value); }
    }
    /// <summary>
    /// Starts empty, so a new object fails the Required check until a file name is set.
    /// </summary>
    private string m_backupFileName = string.Empty;

    public bool IsBackUpFileCompressed
    {
      get
      {
        // Decides by extension only, lower-cased so case doesn't matter: "db.BAK.ZIP" gives ".zip"
        // and true, "db.bak" gives false, and a name with no extension gives an empty extension
        // and false.
        if (m_backupFileName == string.Empty)
          return false;
        else
        {
          // Get file extension.
          string extension = global::System.IO.Path.GetExtension(m_backupFileName);
          if (string.IsNullOrEmpty(extension))
            return false;
          else
          {
            extension = extension.ToLower();
            return (extension == ".7z" || extension == ".zip");
          }
        }
      }
    }

    /// <summary>
    /// Plain auto-property, outside the rules and SetProperty notifications.
    /// </summary>
    public bool DropDatabase
    {
      get;
      set;
    }

    /// <summary>
    /// Copies the five connection settings through their setters, so each one's rules run;
    /// BackupFileName and DropDatabase are left as they are.
    /// </summary>
    public void CopyFrom(BackupTask backupTask)
    {
      InstanceName = backupTask.InstanceName;
      DatabaseName = backupTask.DatabaseName;
      IntegratedSecurity = backupTask.IntegratedSecurity;
      UserName = backupTask.UserName;
      Password = backupTask.Password;
    }

    protected override void AddBusinessRules()
    {
      // The base call also adds the rules from the Required and StringLength attributes.
      base.AddBusinessRules();
      // When IntegratedSecurity changes, Dependency reruns the user name and password rules so
      // their errors follow the toggle.
      BusinessRules.AddRule(new Dependency(IntegratedSecurityProperty, UserNameProperty, PasswordProperty));
      BusinessRules.AddRule(new ValidateInstanceNameRule { PrimaryProperty = InstanceNameProperty });
      BusinessRules.AddRule(new ValidateUserNameRule { PrimaryProperty = UserNameProperty });
      BusinessRules.AddRule(new ValidatePasswordRule { PrimaryProperty = PasswordProperty });
    }

    #region Business Rules

    private class ValidateInstanceNameRule : BusinessRule
    {
      protected override void Execute(IRuleContext context)
      {
        RestoreTask restoreTask = (RestoreTask)context.Target;

        // Blank names are left to Required. Any other name must match a local instance
        // case-insensitively, unless the instance list can't be read, in which case
        // InstanceNameExists accepts it.
        string instanceName = restoreTask.m_instanceName.Trim();
        if (instanceName == string.Empty)
          return;

        if (SqlHelper.InstanceNameExists(instanceName))
          return;

        // Add the message.
        string message = string.Format(StringsSsb.InstanceDoesNotExist, instanceName);
        context.AddErrorResult(InstanceNameProperty, message);
      }
    }

    private class ValidateUserNameRule : BusinessRule
    {
      protected override void Execute(IRuleContext context)
      {
        RestoreTask restoreTask = (RestoreTask)context.Target;

        // Check if not using integrated security.
        if (restoreTask.m_integratedSecurity)
          return;

        // Validate.
        string userName = restoreTask.m_userName.Trim();
        // Skipped under integrated security; otherwise an all-space user name trims to empty and
        // gets the standard required error.
        if (userName == string.Empty)
          Csla.Rules.RuleContextExtensions.AddErrorResultRequiredRule(context, UserNameProperty);
      }
    }

    private class ValidatePasswordRule : BusinessRule
    {
      protected override void Execute(IRuleContext context)
      {
        RestoreTask restoreTask = (RestoreTask)context.Target;

        // Check if not using integrated security.
        if (restoreTask.m_integratedSecurity)
          return;

        // Validate.
        string password = restoreTask.m_password.Trim();
        // Same check for the password: skipped under integrated security, and required when it
        // trims to empty.
        if (password == string.Empty)
          Csla.Rules.RuleContextExtensions.AddErrorResultRequiredRule(context, PasswordProperty);
      }
    }

    #endregion

    #endregion

    #region Factory Methods

    /// <summary>
    /// Creating through the data portal runs DataPortal_Create, so callers receive an object whose
    /// rules are already checked.
    /// </summary>
    public static RestoreTask NewRestoreTask()
    {
      return DataPortal.Create<RestoreTask>();
    }

    #region Data Access

    // Called by DataPortal.Create().
    protected override void DataPortal_Create()
    {
      // Example: configured "A" and local instances ["B", "C"] gives "B". An empty list keeps "A",
      // and an unreadable list makes InstanceNameExists return true, so "A" stays.
      if (!SqlHelper.InstanceNameExists(m_instanceName))
      {
        // Set the first instance name if any.
        string[] instanceNames = SqlHelper.TryGetInstanceNames();
        // Set directly without SetProperty, so rules run only at the CheckRules call after this
        // block.
        if (instanceNames != null && instanceNames.Length != 0)
          m_instanceName = instanceNames[0];
      }

      // Validate.
      BusinessRules.CheckRules();
    }

    #endregion

    #endregion

    #region Base Overrides

    /// <summary>
    /// Display names come from the StringsSsb resources.
    /// </summary>
    protected override string FriendlyNameSingular
    {
      get { return StringsSsb.RestoreTask; }
    }

    protected override string FriendlyNamePlural
    {
      get { return StringsSsb.RestoreTasks; }
    }

    #endregion
  }
}
