using System;
using System.Data;
using System.IO;

namespace Dravidor.Business
{
    /// <summary>
    /// Settings kept in a typed DataSet, read from and written to an XML file of the user's
    /// application data folder (see AppDataHelper). The file is read when the settings are
    /// created; a missing or unreadable file gives empty settings.
    /// </summary>
    public abstract class SettingsBase<TDataSet> where TDataSet : DataSet, new()
    {
        protected TDataSet m_dataSet;

        protected SettingsBase(string companyName, string productName, string name, string extension)
        {
            CompanyName = companyName;
            ProductName = productName;
            Name = name;
            Folder = AppDataHelper.ToAppDataFolder(companyName, productName);
            FileName = AppDataHelper.ToFileName(companyName, productName, name, extension);
            FilePath = Path.Combine(Folder, FileName);
            Load();
        }

        public string CompanyName { get; private set; }
        public string ProductName { get; private set; }
        public string Name { get; private set; }
        public string Folder { get; private set; }
        public string FileName { get; private set; }
        public string FilePath { get; private set; }

        /// <summary>
        /// Reads the file again, dropping unsaved changes.
        /// </summary>
        public void Load()
        {
            m_dataSet = new TDataSet();
            try
            {
                if (File.Exists(FilePath))
                    m_dataSet.ReadXml(FilePath);
            }
            catch (Exception ex)
            {
                // A damaged file must not stop the program: its settings start again empty.
                ex.Dump();
                m_dataSet = new TDataSet();
            }
            m_dataSet.AcceptChanges();
        }

        /// <summary>
        /// Writes the settings to the file, creating the folder when needed.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(Folder);
            m_dataSet.AcceptChanges();
            m_dataSet.WriteXml(FilePath);
        }

        /// <summary>
        /// As Save; a failure is dumped and gives false.
        /// </summary>
        public bool TrySave()
        {
            try
            {
                Save();
                return true;
            }
            catch (Exception ex)
            {
                ex.Dump();
                return false;
            }
        }

        /// <summary>
        /// Empties the settings; the file changes at the next Save.
        /// </summary>
        public void ResetDataSet()
        {
            m_dataSet.Clear();
        }
    }
}
