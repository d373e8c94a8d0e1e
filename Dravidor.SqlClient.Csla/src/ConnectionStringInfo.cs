using System;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace Dravidor.SqlClient.Csla
{
    /// <summary>
    /// Because of [Serializable], every auto-property backing field is part of the serialized
    /// state, Password included.
    /// </summary>
    [Serializable]
    public class ConnectionStringInfo : ReadOnlyBaseHasId<ConnectionStringInfo>, IConnectionString, IHasId
    {
        #region Properties

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName { get; private set; }

        /// <summary>
        /// These PropertyInfo fields register display names from StringsBiz only. The values live
        /// in the auto-property backing fields, not in CSLA managed fields.
        /// </summary>
        public static readonly global::Csla.PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        /// <summary>
        /// Gets the Name.
        /// </summary>
        /// <value>The Name.</value>
        public string Name { get; private set; }
        public static readonly global::Csla.PropertyInfo<string> MachineNameProperty =
            RP<string>(p => p.MachineName, StringsBiz.MachineName);
        /// <summary>
        /// Gets the machine name.
        /// </summary>
        /// <value>The machine name.</value>
        public string MachineName { get; private set; } = string.Empty;

        public static readonly global::Csla.PropertyInfo<string> InstanceNameProperty =
            RP<string>(p => p.InstanceName, StringsBiz.InstanceName);
        /// <summary>
        /// Gets the instance name.
        /// </summary>
        /// <value>The instance name.</value>
        public string InstanceName { get; private set; } = string.Empty;
        
        public static readonly global::Csla.PropertyInfo<string> DatabaseNameProperty =
            RP<string>(p => p.DatabaseName, StringsBiz.DatabaseName);
        /// <summary>
        /// Gets the name of the database.
        /// </summary>
        /// <value>The name of the database.</value>
        public string DatabaseName { get; private set; } = string.Empty;
        
        public static readonly global::Csla.PropertyInfo<bool> IntegratedSecurityProperty =
            RP<bool>(p => p.IntegratedSecurity, StringsBiz.IntegratedSecurity);
        /// <summary>
        /// Gets the integrated security.
        /// </summary>
        /// <value>The integrated security.</value>
        public bool IntegratedSecurity { get; private set; } 

        public static readonly global::Csla.PropertyInfo<string> UserNameProperty =
            RP<string>(p => p.UserName, StringsBiz.UserName);
        /// <summary>
        /// Gets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName { get; private set; } = string.Empty;
       
        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; private set; } = string.Empty;
        
        public static readonly global::Csla.PropertyInfo<bool> TrustedConnectionProperty =
           RP<bool>(p => p.TrustedConnection, StringsBiz.TrustedConnection);
        /// <summary>
        /// Gets the trusted connection.
        /// </summary>
        /// <value>The trusted connection.</value>
        public bool TrustedConnection { get; private set; } 

        public static readonly global::Csla.PropertyInfo<bool> TrustServerCertificateProperty =
            RP<bool>(p => p.TrustServerCertificate, StringsBiz.TrustServerCertificate);
        /// <summary>
        /// Gets the trust server certificate.
        /// </summary>
        /// <value>The trust server certificate.</value>
        public bool TrustServerCertificate { get; private set; } 

        public static readonly global::Csla.PropertyInfo<bool> EncryptProperty =
            RP<bool>(p => p.Encrypt, StringsBiz.Encrypt);
        /// <summary>
        /// Gets the encrypt.
        /// </summary>
        /// <value>The encrypt.</value>
        public bool Encrypt { get; private set; } 

        public static readonly global::Csla.PropertyInfo<bool> MultipleActiveResultSetsProperty =
            RP<bool>(p => p.MultipleActiveResultSets, StringsBiz.MultipleActiveResultSets);
        /// <summary>
        /// Gets the multiple active result sets.
        /// </summary>
        /// <value>The multiple active result sets.</value>
        public bool MultipleActiveResultSets { get; private set; }

        public static readonly global::Csla.PropertyInfo<bool> IsArchivedProperty =
            RP<bool>(p => p.IsArchived, StringsBiz.Archived);
        /// <summary>
        /// Gets a value indicating whether this instance is archived.
        /// </summary>
        /// <value><c>true</c> if this instance is archived; otherwise, <c>false</c>.</value>
        public bool IsArchived { get; private set; }

        #endregion
        #region Methods

        /// <summary>
        /// Formats the connection string.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the connection to the database file or server.</returns>
        public string FormatConnectionString()
        {
            var result = ConnectionStringHelper.FormatConnectionString(MachineName, InstanceName, DatabaseName, 
                IntegratedSecurity, UserName, Password, TrustedConnection, TrustServerCertificate, Encrypt, 
                MultipleActiveResultSets);
            return result;
        }
        /// <summary>
        /// Formats the connection string with no database name.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the connection to the database file or server.</returns>
        public string FormatConnectionStringWithNoDatabase()
        {
            // Only the database name differs from FormatConnectionString: string.Empty is passed
            // in place of DatabaseName, and every sign-in and option flag is passed unchanged.
            var result = ConnectionStringHelper.FormatConnectionString(MachineName, InstanceName, string.Empty,
                IntegratedSecurity, UserName, Password, TrustedConnection, TrustServerCertificate, Encrypt, 
                MultipleActiveResultSets);
            return result;
        }
        /// <summary>
        /// Formats the machine instance database.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the MachineName\InstanceName(DatabaseName).</returns>
        public string FormatMachineInstanceDatabase()
        {
            var result = ConnectionStringHelper.FormatMachineInstanceDatabase(MachineName, InstanceName, DatabaseName);
            return result;
        }
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Returns Name alone, so two records with the same name but different servers display
            // identically. Use FormatMachineInstanceDatabase to tell them apart.
            return Name;
        }
        /// <summary>
        /// Determines whether the specified other is connecting to the same database.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the specified other is same database; otherwise, <c>false</c>.</returns>
        public bool IsSameDatabase(ConnectionStringInfo other)
        {
            // Two records match when the machine, instance and database all agree. Machine names
            // go through GetMachineName first, so "." on one side and an empty name on the other
            // both resolve to Environment.MachineName and compare equal. The machine name is
            // compared ignoring case under the current culture. Instance and database names are
            // compared exactly, so "SQLEXPRESS" and "sqlexpress" count as different. A null other
            // throws before any comparison.
            var first = GetMachineName();
            var second = other.GetMachineName();
            if (!first.Equals(second, StringComparison.CurrentCultureIgnoreCase)) return false;
            // This record's InstanceName and DatabaseName must not be null here, because Equals is
            // called on them directly. The constructor can store null even though the properties
            // start as string.Empty.
            if (!InstanceName.Equals(other.InstanceName)) return false;
            if (!DatabaseName.Equals(other.DatabaseName)) return false;
            return true;
        }
        /// <summary>
        /// Gets the name of the machine.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the machine name specified or Environment.MachineName if 
        /// none specified.</returns>
        public string GetMachineName()
        {
            // An empty or null machine name and "." both stand for the local machine. For example,
            // with Environment.MachineName "SRV1", both "." and "" return "SRV1", while "SRV1"
            // itself is returned unchanged. No other alias is mapped.
            if (string.IsNullOrEmpty(MachineName) || MachineName == ".") return Environment.MachineName;
            return MachineName;
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Initialises a new instance of the <see cref="ConnectionStringInfo"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="name">The name.</param>
        /// <param name="machineName">Name of the machine.</param>
        /// <param name="instanceName">Name of the instance.</param>
        /// <param name="databaseName">Name of the database.</param>
        /// <param name="integratedSecurity">if set to <c>true</c> [integrated security].</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="trustedConnection">if set to <c>true</c> [trusted connection].</param>
        /// <param name="trustServerCertificate">if set to <c>true</c> [trust server certificate].</param>
        /// <param name="encrypt">if set to <c>true</c> [encrypt].</param>
        /// <param name="multipleActiveResultSets">if set to <c>true</c> [multiple active result sets].</param>
        /// <param name="isArchived">if set to <c>true</c> [is archived].</param>
        public ConnectionStringInfo(Guid id, string fileName, string name, string machineName, string instanceName, 
            string databaseName, bool integratedSecurity, string userName, string password, bool trustedConnection, 
            bool trustServerCertificate, bool encrypt, bool multipleActiveResultSets, bool isArchived)
        {
            // The values are stored as given, so a null argument replaces the string.Empty
            // defaults of MachineName, InstanceName, DatabaseName, UserName and Password. Name and
            // FileName have no default.
            Id = id;
            FileName = fileName;
            Name = name;
            MachineName = machineName;
            InstanceName = instanceName;
            DatabaseName = databaseName;
            IntegratedSecurity = integratedSecurity;
            UserName = userName;
            Password = password;
            TrustedConnection = trustedConnection;
            TrustServerCertificate = trustServerCertificate;
            Encrypt = encrypt;
            MultipleActiveResultSets = multipleActiveResultSets;
            IsArchived = isArchived;
        }
        /// <summary>
        /// Initialises a new instance of the <see cref="ConnectionStringInfo"/> class.
        /// </summary>
        public ConnectionStringInfo()
        {
        }
        #endregion

        #region Localisation

        /// <summary>
        /// The base class gets this record's singular and plural display names from StringsSbc.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsSbc.ConnectionString; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsSbc.ConnectionStrings; }
        }

        #endregion

    }
}
