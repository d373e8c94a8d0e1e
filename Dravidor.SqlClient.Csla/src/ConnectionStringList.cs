/*
 * Lists the connection settings saved as XML files in one folder, as a read-only collection of
 * ConnectionStringInfo. The folder is given directly or built from a company and product name plus
 * ConnectionString.SUBFOLDER. DataPortal_Fetch reads the first row of each top-level XML file and
 * decodes its password with ConnectionString.ReadPassword. The lookup methods search the loaded
 * items in order and return the first match, or null when none matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.IO;
using System.Threading.Tasks;

using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace Dravidor.SqlClient.Csla
{
    [Serializable]
    public class ConnectionStringList
        : ReadOnlyListBaseHasId<ConnectionStringList, ConnectionStringInfo>
    {
        /// <summary>
        /// The folder the list was fetched from, whether or not that folder exists.
        /// </summary>
        public string Folder { get; private set; }
		
        /// <summary>
        /// A linear scan whose name comparison ignores case under the current culture, so "Main"
        /// finds "MAIN".
        /// </summary>
        public ConnectionStringInfo GetConnectionStringInfo(string name)
        {
            foreach (ConnectionStringInfo Target in this)
            {
                if (Target.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return Target;
                }
            }
            return null;
        }

        /// <summary>
        /// The name is tried first; the fallback compares formatted connection strings by exact
        /// ordinal equality, so text that differs only in case or key order does not match.
        /// </summary>
        public ConnectionStringInfo GetConnectionStringInfoByNameOrConnectionString(string name, string connectionString)
        {
            ConnectionStringInfo TargetByName = GetConnectionStringInfo(name);
            if (TargetByName != null) return TargetByName;
            foreach (ConnectionStringInfo Target in this)
            {
                string TargetConnectionString = Target.FormatConnectionString();
                if (TargetConnectionString == connectionString)
                {
                    return Target;
                }
			}
			return null;
		}

        /// <summary>
        /// The id lookup is tried first, and the name is used only when no item has that id.
        /// </summary>
        public ConnectionStringInfo GetConnectionStringInfoByIdOrName(Guid id, string name)
        {
            ConnectionStringInfo TargetById = GetItem(id);
            if (TargetById != null) return TargetById;
            ConnectionStringInfo TargetByName = GetConnectionStringInfo(name);
            return TargetByName;
        }

        public bool Contains(string name)
        {
            return GetConnectionStringInfo(name) != null;
        }

        public static ConnectionStringList GetList(string companyName, string productName)
        {
            return DataPortal.Fetch<ConnectionStringList>(new Criteria(companyName, productName));
        }

        public static async Task<ConnectionStringList> GetListAsync(string companyName, string productName)
        {
            return await DataPortal.FetchAsync<ConnectionStringList>(new Criteria(companyName, productName));
        }

        public static ConnectionStringList GetList(string folder)
        {
            return DataPortal.Fetch<ConnectionStringList>(new Criteria(folder));
        }

        public static async Task<ConnectionStringList> GetListAsync(string folder)
        {
            return await DataPortal.FetchAsync<ConnectionStringList>(new Criteria(folder));
        }

        public ConnectionStringList() { }

        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public string Folder { get; private set; }

            public Criteria(string companyName, string productName)
            {
                // The app-data folder comes from AppDataHelper, and the list reads from the
                // ConnectionStrings subfolder beneath it.
                string AppDataFolder = AppDataHelper.ToAppDataFolder(companyName, productName);
                Folder = Path.Combine(AppDataFolder, ConnectionString.SUBFOLDER);
            }

            public Criteria(string folder)
            {
                Folder = folder;
            }
        }

        /// <summary>
        /// Change events are turned off and the list is unlocked so items can be added, then both
        /// are restored at the end.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            Folder = criteria.Folder;
            // A missing folder gives an empty list rather than an error.
            if (Directory.Exists(Folder))
            {
                List<string> FileNames = PathHelper.GetFilesExcludingHiddenDirectories(Folder, "*" + ConnectionString.DOT_XML, SearchOption.TopDirectoryOnly);
                foreach (string FileName in FileNames)
                {
                    DsConnectionString Ds = new DsConnectionString();
                    Ds.ReadXml(FileName, XmlReadMode.InferSchema);
                    DsConnectionString.ConnectionStringDataTable Table = Ds.ConnectionString;
                    // Files with no rows are skipped here, unlike ConnectionString's fetch, which
                    // reads Rows[0] directly.
                    if (Table.Rows.Count > 0)
                    {
                        DsConnectionString.ConnectionStringRow Row = Table[0];
                        ConnectionStringInfo TargetInfo = new ConnectionStringInfo(Row.Id, FileName, Row.Name,
                          Row.MachineName, Row.InstanceName, Row.DatabaseName, Row.IntegratedSecurity, Row.UserName, ConnectionString.ReadPassword(Row),
                          Row.TrustedConnection, Row.TrustServerCertificate, Row.Encrypt, Row.MultipleActiveResultSets, Row.IsArchived);
                        Add(TargetInfo);
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
