/*
 * Tracks which saved connection string is currently selected, keeping one shared instance and
 * persisting only the selection's Guid and name in a text file under the app data folder. The
 * constructor sets the folder and file paths, then loads the file. Loading looks the saved id or
 * name up in the list kept in the ConnectionStrings subfolder to fill in the formatted values.
 * Saving updates the in-memory values first, then rewrites the file.
 */
using System;
using System.IO;
using Dravidor.Business;

namespace Dravidor.SqlClient.Csla
{
    public class CurrentConnectionString
    {
        public const string CURRENT_CONNECTION_STRING_TXT = "CurrentConnectionString.txt";

        public static CurrentConnectionString Instance { get; private set; }
        public static bool InstanceExists { get { return (Instance != null); } }

        /// <summary>
        /// Replaces any existing instance, so the selection file is read again on each call.
        /// </summary>
        public static void CreateInstance(string companyName, string productName)
        {
            Instance = new CurrentConnectionString(companyName, productName);
        }

        public string Folder { get; private set; }
        public string FileName { get; private set; }

        public Guid Id { get; private set; }

        public string Name { get; private set; }

        public string FormattedConnectionString { get; private set; }

        public string MachineInstanceDatabase { get; private set; }

        public bool HasValue
        {
            get { return !string.IsNullOrEmpty(FormattedConnectionString); }
        }

        public void SetCurrentConnectionString(IConnectionString connectionString)
        {
            Id = connectionString.Id;
            Name = connectionString.Name;
            FormattedConnectionString = connectionString.FormatConnectionString();
            MachineInstanceDatabase = connectionString.FormatMachineInstanceDatabase();
        }

        public void SaveCurrentConnectionString(IConnectionString connectionString)
        {
            SetCurrentConnectionString(connectionString);

            // File.CreateText overwrites the file; Id and then Name go one per line, the order
            // LoadCurrentConnectionString reads them back.
            using (StreamWriter sw = File.CreateText(FileName))
            {
                sw.WriteLine(Id);
                sw.WriteLine(Name);
            }
        }

        private void LoadCurrentConnectionString()
        {
            // Reset first so a missing folder, file or empty file leaves HasValue false.
            Id = Guid.Empty;
            Name = string.Empty;
            FormattedConnectionString = string.Empty;
            MachineInstanceDatabase = string.Empty;

            // A folder that was just created cannot hold a saved file, so reading is skipped.
            if (!Directory.Exists(Folder))
            {
                Directory.CreateDirectory(Folder);
            }
            else
            {
                if (File.Exists(FileName))
                {
                    string[] lines = File.ReadAllLines(FileName);
                    if (lines.Length > 0)
                    {
                        // A first line that is not a Guid makes this constructor throw
                        // FormatException.
                        Id = new Guid(lines[0]);
                        if (lines.Length > 1) Name = lines[1];

                        LoadValues();
                    }
                }
            }
        }

        private void LoadValues()
        {
            FormattedConnectionString = string.Empty;
            MachineInstanceDatabase = string.Empty;

            string foldername = Path.Combine(Folder, "ConnectionStrings");
            ConnectionStringList list = ConnectionStringList.GetList(foldername);
            // If nothing matches, Id and Name keep the file's values but the connection values
            // stay empty.
            ConnectionStringInfo item = list.GetConnectionStringInfoByIdOrName(Id, Name);
            if (item != null)
            {
                Name = item.Name;
                FormattedConnectionString = item.FormatConnectionString();
                MachineInstanceDatabase = item.FormatMachineInstanceDatabase();
            }
        }

        public CurrentConnectionString(string companyName, string productName)
        {
            // Folder must be set before FileName and the load, which both depend on it.
            Folder = AppDataHelper.ToAppDataFolder(companyName, productName);
            FileName = Path.Combine(Folder, CURRENT_CONNECTION_STRING_TXT);

            LoadCurrentConnectionString();
        }
    }
}
