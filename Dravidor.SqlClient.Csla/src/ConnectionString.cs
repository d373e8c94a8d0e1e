/*
 * Holds one set of SQL Server connection settings as an editable CSLA business object and stores
 * each set as its own XML file, named from its Guid, inside a folder. NewConnectionString creates
 * an object with a new Guid bound to a folder, GetConnectionString reads a file, saving writes the
 * whole file through WriteXml, and deleting removes the file. The password is written encrypted to
 * PasswordHash and read back through ReadPassword, which ConnectionStringList also uses. The rules
 * need a name unique within the folder, checked by loading ConnectionStringList, and need user
 * name and password unless IntegratedSecurity is set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.IO;
using System.Threading.Tasks;

using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;

using Dravidor.Business;
using Dravidor.Business.Csla;

namespace Dravidor.SqlClient.Csla
{
    [Serializable]
    public class ConnectionString
        : BusinessBaseMgd<ConnectionString>
        , IConnectionString
        , IHasId
    {
        /// <summary>
        /// ConnectionStringList.Criteria appends this subfolder to the app-data folder when a list
        /// is fetched by company and product name.
        /// </summary>
        public const string SUBFOLDER = "ConnectionStrings";
        /// <summary>
        /// Used both to build each file name and as the "*.xml" search pattern when the list scans
        /// a folder.
        /// </summary>
        public const string DOT_XML = ".xml";
        /// <summary>
        /// WriteXml encrypts with this same constant and ReadPassword decrypts with it, so the two
        /// must stay in step.
        /// </summary>
        private const string ENCRYPTION_KEY = "Dravidor.SqlClient.Csla.ConnectionString";

        /// <summary>
        /// Set only in DataPortal_Create and DataPortal_Fetch; it names the XML file and lets
        /// IsNameUniqueRule tell this object apart from others that have the same name.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(p => p.Id, StringsBiz.Id);
        public System.Guid Id
        {
            get { return GetProperty(IdProperty); }
            private set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(p => p.Name, StringsBiz.Name, string.Empty);
        [Required]
        [StringLength(100)]
        public string Name
        {
            get
            {
                return GetProperty(NameProperty);
            }
            set
            {
                SetProperty(NameProperty, value);
            }
        }

        /// <summary>
        /// Joins the four parts with single spaces, so an empty part still leaves its separator;
        /// Trim removes only the spaces left at the two ends, for example by an empty UserName.
        /// </summary>
        public void GenerateName()
        {
            string Temp = MachineName + " " + InstanceName + " " + DatabaseName + " " + UserName;
            Temp = PathHelper.ReplaceIllegalChar(Temp, false, false);
            Temp = Temp.Trim();
            Name = Temp;
        }

        public static readonly PropertyInfo<string> MachineNameProperty = RegisterProperty<string>(p => p.MachineName, StringsBiz.MachineName, string.Empty);
        [Required]
        public string MachineName
        {
            get
            {
                return GetProperty(MachineNameProperty);
            }
            set
            {
                SetProperty(MachineNameProperty, value);
            }
        }

        public static readonly PropertyInfo<string> InstanceNameProperty = RegisterProperty<string>(p => p.InstanceName, StringsBiz.InstanceName, string.Empty);
        public string InstanceName
        {
            get
            {
                return GetProperty(InstanceNameProperty);
            }
            set
            {
                SetProperty(InstanceNameProperty, value);
            }
        }

        public static readonly PropertyInfo<string> DatabaseNameProperty = RegisterProperty<string>(p => p.DatabaseName, StringsBiz.DatabaseName, string.Empty);
        [Required]
        public string DatabaseName
        {
            get
            {
                return GetProperty(DatabaseNameProperty);
            }
            set
            {
                SetProperty(DatabaseNameProperty, value);
            }
        }

        /// <summary>
        /// Turning this on skips the UserName and Password rules, and the Dependency rule makes
        /// those rules run again whenever it changes.
        /// </summary>
        public static readonly PropertyInfo<bool> IntegratedSecurityProperty
            = RegisterProperty<bool>(p => p.IntegratedSecurity, StringsBiz.IntegratedSecurity);
        public bool IntegratedSecurity
        {
            get
            {
                return GetProperty(IntegratedSecurityProperty);
            }
            set
            {
                SetProperty(IntegratedSecurityProperty, value);
            }
        }

        /// <summary>
        /// Has no backing value: it is computed from IntegratedSecurity, and OnPropertyChanged
        /// raises its change notice.
        /// </summary>
        public static readonly PropertyInfo<bool> IsNotIntegratedSecurityProperty
            = RegisterProperty<bool>(p => p.IsNotIntegratedSecurity);
        public bool IsNotIntegratedSecurity
        {
            get
            {
                return !IntegratedSecurity;
            }
        }

        public static readonly PropertyInfo<string> UserNameProperty
            = RegisterProperty<string>(p => p.UserName, StringsBiz.UserName, string.Empty);
        public string UserName
        {
            get
            {
                return GetProperty(UserNameProperty);
            }
            set
            {
                SetProperty(UserNameProperty, value);
            }
        }

        public static readonly PropertyInfo<string> PasswordProperty
            = RegisterProperty<string>(p => p.Password, StringsBiz.Password, string.Empty);
        public string Password
        {
            get
            {
                return GetProperty(PasswordProperty);
            }
            set
            {
                SetProperty(PasswordProperty, value);
            }
        }

        public static readonly PropertyInfo<bool> TrustedConnectionProperty
            = RegisterProperty<bool>(p => p.TrustedConnection, StringsBiz.TrustedConnection);
        public bool TrustedConnection
        {
            get
            {
                return GetProperty(TrustedConnectionProperty);
            }
            set
            {
                SetProperty(TrustedConnectionProperty, value);
            }
        }

        public static readonly PropertyInfo<bool> TrustServerCertificateProperty
            = RegisterProperty<bool>(p => p.TrustServerCertificate, StringsBiz.TrustServerCertificate);
        public bool TrustServerCertificate
        {
            get
            {
                return GetProperty(TrustServerCertificateProperty);
            }
            set
            {
                SetProperty(TrustServerCertificateProperty, value);
            }
        }

        public static readonly PropertyInfo<bool> EncryptProperty = RegisterProperty<bool>(p => p.Encrypt, StringsBiz.Encrypt);
        public bool Encrypt
        {
            get
            {
                return GetProperty(EncryptProperty);
            }
            set
            {
                SetProperty(EncryptProperty, value);
            }
        }

        public static readonly PropertyInfo<bool> MultipleActiveResultSetsProperty
            = RegisterProperty<bool>(p => p.MultipleActiveResultSets, StringsBiz.MultipleActiveResultSets);
        public bool MultipleActiveResultSets
        {
            get
            {
                return GetProperty(MultipleActiveResultSetsProperty);
            }
            set
            {
                SetProperty(MultipleActiveResultSetsProperty, value);
            }
        }

        /// <summary>
        /// Passes the ten connection settings to ConnectionStringHelper; Id, Name, Folder and
        /// IsArchived play no part in the result.
        /// </summary>
        public string FormatConnectionString()
        {
            string ConnectionString = ConnectionStringHelper.FormatConnectionString(MachineName, InstanceName, DatabaseName,
              IntegratedSecurity, UserName, Password, TrustedConnection, TrustServerCertificate, Encrypt, MultipleActiveResultSets
              );
            return ConnectionString;
        }

        public string FormatMachineInstanceDatabase()
        {
            string SubConnectionString = ConnectionStringHelper.FormatMachineInstanceDatabase(MachineName, InstanceName, DatabaseName);
            return SubConnectionString;
        }

        /// <summary>
        /// If the helper returns null, every property keeps its current value, but the rules are
        /// still checked again so the errors shown match the current state.
        /// </summary>
        public void LoadConnectionString(string connectionString)
        {
            ConnectionStringDto ConnectionString = ConnectionStringHelper.LoadConnectionString(connectionString);
            if (ConnectionString != null)
            {
                MachineName = ConnectionString.MachineName;
                InstanceName = ConnectionString.InstanceName;
                DatabaseName = ConnectionString.DatabaseName;
                IntegratedSecurity = ConnectionString.IntegratedSecurity;
                UserName = ConnectionString.UserName;
                Password = ConnectionString.Password;
                TrustedConnection = ConnectionString.TrustedConnection;
                TrustServerCertificate = ConnectionString.TrustServerCertificate;
                Encrypt = ConnectionString.Encrypt;
                MultipleActiveResultSets = ConnectionString.MultipleActiveResultSets;
            }
            BusinessRules.CheckRules();
        }

        public static readonly PropertyInfo<bool> IsArchivedProperty = RegisterProperty<bool>(p => p.IsArchived, StringsBiz.Archived);
        public bool IsArchived
        {
            get
            {
                return GetProperty(IsArchivedProperty);
            }
            set
            {
                SetProperty(IsArchivedProperty, value);
            }
        }

        /// <summary>
        /// Read and written with ReadProperty and LoadProperty, so setting it neither marks the
        /// object dirty nor runs rules; it is set only by create and fetch.
        /// </summary>
        public static readonly PropertyInfo<string> FolderProperty = RegisterProperty<string>(p => p.Folder, StringsBiz.Folder, string.Empty);
        public string Folder
        {
            get
            {
                return ReadProperty(FolderProperty);
            }
            private set
            {
                LoadProperty(FolderProperty, value);
            }
        }

        /// <summary>
        /// Empty on a new object until the first save, when GenerateFileName fills it in.
        /// </summary>
        public static readonly PropertyInfo<string> FileNameProperty = RegisterProperty<string>(p => p.FileName, StringsBiz.FileName, string.Empty);
        public string FileName
        {
            get
            {
                return ReadProperty(FileNameProperty);
            }
            private set
            {
                LoadProperty(FileNameProperty, value);
            }
        }
        /// <summary>
        /// Example: Folder "C:\Data\ConnectionStrings" with an Id ending in ...42 gives
        /// "C:\Data\ConnectionStrings\...42.xml"; with an empty Folder, Path.Combine returns just
        /// the bare file name.
        /// </summary>
        private void GenerateFileName()
        {
            string FileNameXml = Id.ToString() + DOT_XML;
            string FileNameResult = Path.Combine(Folder, FileNameXml);
            FileName = FileNameResult;
        }

        /// <summary>
        /// IsNotIntegratedSecurity has no setter, so without this step bound views would never hear
        /// that it changed.
        /// </summary>
        protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
        {
            base.OnPropertyChanged(propertyInfo);
            if (propertyInfo == IntegratedSecurityProperty) OnPropertyChanged(IsNotIntegratedSecurityProperty);
        }

        /// <summary>
        /// Falls back to the base text when Name is blank or only spaces.
        /// </summary>
        public override string ToString()
        {
            string Name_ = Name.Trim();
            if (Name_ != string.Empty) return Name_;
            else return base.ToString();
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            BusinessRules.AddRule(new Dependency(IntegratedSecurityProperty, UserNameProperty, PasswordProperty));
            // Id and Folder are inputs so the rule can skip this object's own entry and look in
            // the right folder.
            BusinessRules.AddRule(new IsNameUniqueRule(NameProperty, IdProperty, FolderProperty));
            BusinessRules.AddRule(new ValidateUserNameRule { PrimaryProperty = UserNameProperty });
            BusinessRules.AddRule(new ValidatePasswordRule { PrimaryProperty = PasswordProperty });
        }

        /// <summary>
        /// Create takes a folder, while fetch and delete take the full path of one XML file.
        /// </summary>
        public static ConnectionString NewConnectionString(string folder)
        {
            return DataPortal.Create<ConnectionString>(folder);
        }

        public static ConnectionString GetConnectionString(string fileName)
        {
            return DataPortal.Fetch<ConnectionString>(fileName);
        }

        public static async Task<ConnectionString> GetConnectionStringAsync(string fileName)
        {
            return await DataPortal.FetchAsync<ConnectionString>(fileName);
        }

        public static void DeleteConnectionString(string fileName)
        {
            DataPortal.Delete<ConnectionString>(fileName);
        }

        public static async Task DeleteConnectionStringAsync(string fileName)
        {
            await DataPortal.DeleteAsync<ConnectionString>(fileName);
        }

        /// <summary>
        /// Each run loads the whole list from the folder and so reads every XML file in it; it runs
        /// synchronously on the calling thread.
        /// </summary>
        private class IsNameUniqueRule : BusinessRule
        {
            public IsNameUniqueRule(IPropertyInfo primaryProperty, IPropertyInfo idProperty, IPropertyInfo folderProperty)
              : base(primaryProperty)
            {
                InputProperties.Add(primaryProperty);
                InputProperties.Add(idProperty);
                InputProperties.Add(folderProperty);
                IsAsync = false;
            }

            protected override void Execute(IRuleContext context)
            {
                string Name = context.GetInputValue<string>(NameProperty);
                System.Guid Id = context.GetInputValue<System.Guid>(IdProperty);
                string Folder = context.GetInputValue<string>(FolderProperty);
                ConnectionStringList ConnectionStrings = ConnectionStringList.GetList(Folder);
                // The name match ignores case under the current culture; a match with the same Id
                // is this object itself, for example when it is edited after a save.
                ConnectionStringInfo ConnectionString = ConnectionStrings.GetConnectionStringInfo(Name);
                if (ConnectionString != null)
                {
                    if (ConnectionString.Id != Id) context.AddErrorResultIsNotUnique(NameProperty);
                }
                context.Complete();
            }
        }

        /// <summary>
        /// A user name of only spaces counts as empty, and the rule adds no error under integrated
        /// security.
        /// </summary>
        private class ValidateUserNameRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                ConnectionString Target = (ConnectionString)context.Target;
                if (Target.IntegratedSecurity) return;
                string UserName = Target.UserName.Trim();
                if (UserName == string.Empty) context.AddErrorResultRequiredRule(UserNameProperty);
            }
        }

        private class ValidatePasswordRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                ConnectionString Target = (ConnectionString)context.Target;
                if (Target.IntegratedSecurity) return;
                string Password = Target.Password.Trim();
                if (Password == string.Empty) context.AddErrorResultRequiredRule(PasswordProperty);
            }
        }

        public ConnectionString() { }

        /// <summary>
        /// FileName stays empty here; the first save derives it from this Id and Folder.
        /// </summary>
        private void DataPortal_Create(string folder)
        {
            Id = System.Guid.NewGuid();
            Folder = folder;
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// BypassPropertyChecks lets the setters load values without the usual per-property checks;
        /// only the first row is read, so a file with no rows throws on Rows[0].
        /// </summary>
        private void DataPortal_Fetch(string fileName)
        {
            using (BypassPropertyChecks)
            {
                FileName = fileName;
                // Keeping the file's own directory as Folder means a later save writes the same Id
                // back into that directory.
                Folder = Path.GetDirectoryName(fileName);
                DsConnectionString Ds = new DsConnectionString();
                Ds.ReadXml(FileName, XmlReadMode.InferSchema);
                DsConnectionString.ConnectionStringDataTable Table = Ds.ConnectionString;
                DsConnectionString.ConnectionStringRow Row = (DsConnectionString.ConnectionStringRow)Table.Rows[0];
                Id = Row.Id;
                Name = Row.Name;
                MachineName = Row.MachineName;
                InstanceName = Row.InstanceName;
                DatabaseName = Row.DatabaseName;
                IntegratedSecurity = Row.IntegratedSecurity;
                UserName = Row.UserName;
                Password = ReadPassword(Row);
                TrustedConnection = Row.TrustedConnection;
                TrustServerCertificate = Row.TrustServerCertificate;
                Encrypt = Row.Encrypt;
                MultipleActiveResultSets = Row.MultipleActiveResultSets;
                IsArchived = Row.IsArchived;
            }
        }

        /// <summary>
        /// The saved password: encrypted in PasswordHash, or in clear text in Password in a file saved
        /// before the password was encrypted (it has no PasswordHash).
        /// </summary>
        internal static string ReadPassword(DsConnectionString.ConnectionStringRow row)
        {
            // A missing or empty PasswordHash means the file was written before encryption, so the
            // clear-text Password column is returned as it is.
            if (row.IsNull("PasswordHash") || row.PasswordHash == string.Empty) return row.Password;
            return CryptoHelper.Decrypt(row.PasswordHash, ENCRYPTION_KEY);
        }

        /// <summary>
        /// Insert and update write the file the same way; WriteXml always rewrites the whole file.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (BypassPropertyChecks)
            {
                WriteXml();
            }
        }

        protected override void DataPortal_Update()
        {
            using (BypassPropertyChecks)
            {
                WriteXml();
            }
        }

        /// <summary>
        /// Builds a new one-row dataset from the current values, then overwrites the file named by
        /// GenerateFileName.
        /// </summary>
        private void WriteXml()
        {
            // This need not be in a transaction scope since it is writting to a file.
            if (!String.IsNullOrEmpty(Folder))
            {
                // Creates the folder on the first save into it; with an empty Folder the file goes
                // to the current directory.
                if (!Directory.Exists(Folder)) Directory.CreateDirectory(Folder);
            }
            DsConnectionString Ds = new DsConnectionString();
            DsConnectionString.ConnectionStringDataTable Table = Ds.ConnectionString;
            DsConnectionString.ConnectionStringRow Row = Table.NewConnectionStringRow();
            Row.Id = Id;
            // Each text value is trimmed in the object as well as in the row, so a save also
            // changes the in-memory values.
            Row.Name = Name = Name.Trim();
            Row.MachineName = MachineName = MachineName.Trim();
            Row.InstanceName = InstanceName = InstanceName.Trim();
            Row.DatabaseName = DatabaseName = DatabaseName.Trim();
            Row.IntegratedSecurity = IntegratedSecurity;
            Row.UserName = UserName = UserName.Trim();
            Password = Password.Trim();
            // An empty password leaves PasswordHash unset, and no clear-text Password column is
            // written.
            if (Password != string.Empty) Row.PasswordHash = CryptoHelper.Encrypt(Password, ENCRYPTION_KEY);
            Row.TrustedConnection = TrustedConnection;
            Row.TrustServerCertificate = TrustServerCertificate;
            Row.Encrypt = Encrypt;
            Row.MultipleActiveResultSets = MultipleActiveResultSets;
            Row.IsArchived = IsArchived;
            Table.AddConnectionStringRow(Row);
            GenerateFileName();
            Ds.WriteXml(FileName);
        }

        /// <summary>
        /// A never-saved object has an empty FileName, so DataPortal_Delete returns without
        /// deleting anything.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(FileName);
        }

        private void DataPortal_Delete(string fileName)
        {
            if (String.IsNullOrEmpty(fileName)) return;
            // File.Delete does not throw when the file is already missing.
            File.Delete(fileName); // Attempt to delete.
        }

        /// <summary>
        /// Singular and plural display names come from the StringsSbc resources.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get
            {
                return StringsSbc.ConnectionString;
            }
        }

        protected override string FriendlyNamePlural
        {
            get
            {
                return StringsSbc.ConnectionStrings;
            }
        }
    }
}
