/*
 * Holds one set of per-user settings that is loaded from an XML file when the object is built and
 * written back only when Save is called. The constructor picks the file in the user's application
 * data folder, first copying a machine-wide copy there if the user has none. It then loads the
 * file, converting files that still use whole-number project and job ids into the current Guid
 * form. All properties read and write the first row of a single settings table, and Default shares
 * one instance until InvalidateCache drops it.
 */
namespace RalnoVel.TelriRex.Business
{

	public class CtSettings 
	{
        
		/// <summary>
		/// Created on the first read of Default and then reused, so every caller shares the same
		/// in-memory settings until InvalidateCache runs.
		/// </summary>
		static private CtSettings s_default;
        static public CtSettings Default
        {
            get
            {
                if (s_default == null) s_default = new CtSettings();
                return s_default;
            }
        }

        /// <summary>
        /// The next read of Default runs the constructor again and re-reads the file, so setter
        /// changes that were never saved do not appear in the new instance. Callers that kept the
        /// old instance still hold it.
        /// </summary>
        static public void InvalidateCache()
        {
            s_default = null;
        }

        #region Main

        private DsSettings m_dsSettings;
        private string m_path;
        
        /// <summary>
        /// Reads and writes go to the first row only, and any later rows are ignored. If the table
        /// is empty, for a new user or a file without a settings table, a blank row is added here,
        /// so the properties always have a row to use.
        /// </summary>
        private DsSettings.SettingsRow Row
        {
            get
            {
                DsSettings.SettingsDataTable table = m_dsSettings.Settings;
                System.Data.DataRowCollection rows = table.Rows;
                if (rows.Count > 0) return (DsSettings.SettingsRow)rows[0];

                // First time around
                DsSettings.SettingsRow row = table.NewSettingsRow();
                table.AddSettingsRow(row);
                return row;
            }
        }

        /// <summary>
        /// A null column reads as Guid.Empty, so callers treat Empty as "no project chosen".
        /// </summary>
        public System.Guid ProjectId
        {
            get 
            {
                DsSettings.SettingsRow row = Row;
                if (row.IsProjectIdNull()) return System.Guid.Empty;
                return row.ProjectId; 
            }
            set 
            {
                Row.ProjectId = value;
            }
        }
       
        public System.Guid JobId
        {
            get 
            {
                DsSettings.SettingsRow row = Row;
                if (row.IsJobIdNull()) return System.Guid.Empty;
                return row.JobId; 
            }
            set 
            {
                Row.JobId = value;
            }
        }

		/// <summary>
		/// The operator-code and flag properties pass straight through to the row with no null
		/// handling of their own.
		/// </summary>
		public string CheckedByOperatorCode
		{
			get { return this.Row.CheckedByOperatorCode; }
			set { this.Row.CheckedByOperatorCode = value; }
		}

		public string ApprovedByOperatorCode
		{
			get { return this.Row.ApprovedByOperatorCode; }
			set { this.Row.ApprovedByOperatorCode = value; }
		}

		public string DesignedByOperatorCode
		{
			get { return this.Row.DesignedByOperatorCode; }
			set { this.Row.DesignedByOperatorCode = value; }
		}

		public string VerifiedByOperatorCode
		{
			get { return this.Row.VerifiedByOperatorCode; }
			set { this.Row.VerifiedByOperatorCode = value; }
		}

		public string DirectedByOperatorCode
		{
			get { return this.Row.DirectedByOperatorCode; }
			set { this.Row.DirectedByOperatorCode = value; }
		}

		public string AuthorisedByOperatorCode
		{
			get { return this.Row.AuthorisedByOperatorCode; }
			set { this.Row.AuthorisedByOperatorCode = value; }
		}

		public bool UpdateItemsOnDwgSave
		{
			get { return this.Row.UpdateItemsOnDwgSave; }
			set { this.Row.UpdateItemsOnDwgSave = value; }
		}

		/// <summary>
		/// Creates the folder first, because the constructor only creates it when it copies the
		/// shared file. The whole dataset is written over the file. The method returns true
		/// whenever it finishes, and I/O errors are thrown to the caller.
		/// </summary>
		public bool Save()
        {
            System.IO.FileInfo fiPath = new System.IO.FileInfo(m_path);
            System.IO.Directory.CreateDirectory(fiPath.DirectoryName);
            m_dsSettings.WriteXml(m_path);
            return true;
        }

        #endregion Main

        #region Constructors and De-Serialization & Serialization

		public CtSettings()	
		{
            // Get the path
            string item = "RalnoVel.TelriRex.Business.config";

            string applicationDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            applicationDataPath = System.IO.Path.Combine(applicationDataPath, @"TeldaLin Software\TelriRex");
            m_path = System.IO.Path.Combine(applicationDataPath, item);
            // A user file, once present, always wins. The shared file is only a seed for users who
            // have no file yet, so the copy cannot meet an existing target.
            if (!System.IO.File.Exists(m_path))
            {
                string commonApplicationDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                commonApplicationDataPath = System.IO.Path.Combine(commonApplicationDataPath, @"TeldaLin Software\TelriRex");
                string commonPath = System.IO.Path.Combine(commonApplicationDataPath, item);
                // Copy existing config to user folder if required
                if (System.IO.File.Exists(commonPath))
                {
                    System.IO.Directory.CreateDirectory(applicationDataPath);
                    System.IO.File.Copy(commonPath, m_path);
                }
            }
            // Load strongly typed dataset
            if (System.IO.File.Exists(m_path)) m_dsSettings = this.ReadAndUpgradeDataSet();
            else m_dsSettings = new DsSettings();
        }

        /// <summary>
        /// First reads the file into an untyped DataSet with an inferred schema, just to look at
        /// which columns it has. A file that has the settings table but no UseLocalDB column is
        /// taken to be the current format and is read directly into the typed dataset. Otherwise
        /// each old row is rebuilt with its ids mapped to Guids.
        /// </summary>
        private DsSettings ReadAndUpgradeDataSet()
        {
            System.Data.DataSet dsTemp = new System.Data.DataSet();
            DsSettings dsNew = new DsSettings();
            dsTemp.ReadXml(m_path, System.Data.XmlReadMode.InferSchema);
            // Check if it has UseLocalDB; if it doesn't then load it directly into the datatable with matching schema.
            DsSettings.SettingsDataTable table = dsNew.Settings;
            System.Data.DataTable tableTemp = dsTemp.Tables[table.TableName];
            // A file without the settings table gives an empty typed dataset, and Row then adds a
            // blank row on first use.
            if (tableTemp == null) return dsNew;
            if (!tableTemp.Columns.Contains("UseLocalDB"))
            {
                dsNew.ReadXml(m_path, System.Data.XmlReadMode.InferSchema);
                return dsNew;
            }
            // New ones are Guids and we need to look them up from the old ids
            System.Data.DataColumnCollection columns = tableTemp.Columns; 
            System.Data.DataColumn columnRemoteName = columns["RemoteConnectionName"];
            System.Data.DataColumn columnUseLocal = columns["UseLocalDB"];
            System.Data.DataColumn columnLocalString = columns["LocalConnectionString"];
            System.Data.DataColumn columnProjectId = columns["CurrentProjectId"];
            System.Data.DataColumn columnJobId = columns["CurrentJobId"];
            System.Data.DataColumn columnOperatorCheckedById = columns["CheckedByOperatorCode"];
            foreach (System.Data.DataRow row in tableTemp.Rows)
            {
                string remoteName = string.Empty; ;
                bool useLocal = false;
                string localString = string.Empty;
                int projectId = 0;
                int jobId = 0;
                string operatorCheckedById = string.Empty;
                remoteName = row[columnRemoteName].ToString();
                useLocal = System.Convert.ToBoolean(row[columnUseLocal]);
                localString = row[columnLocalString].ToString();
                // The id and checked-by columns may be missing from old files, so they keep their
                // defaults; an id of 0 means "not set" and skips the lookup. For example,
                // CurrentProjectId 42 is looked up against the database the row's connection
                // values name, while 0 stays Guid.Empty.
                if (columnProjectId != null) projectId = System.Convert.ToInt32(row[columnProjectId]);
                if (columnJobId != null) jobId = System.Convert.ToInt32(row[columnJobId]);
                if (columnOperatorCheckedById != null) operatorCheckedById = row[columnOperatorCheckedById].ToString();
                string connectionString = RalnoVel.TelriRex.Business.DataBase.GetConnectionString(remoteName, useLocal, localString);
                System.Guid newProjectId = System.Guid.Empty;
                System.Guid newJobId = System.Guid.Empty;
                System.Guid newCheckedById = System.Guid.Empty;
                if (projectId != 0) newProjectId = TryGetNewId(Dravidor.Cooperative.Business.IdentityMapType.Project, projectId, connectionString);
                if (jobId != 0) newJobId = TryGetNewId(Dravidor.Cooperative.Business.IdentityMapType.Job, jobId, connectionString);
                // Each old row becomes one new row. It carries the mapped ids and the old
                // checked-by code, and the remaining values are empty strings and false.
                table.AddSettingsRow(newProjectId, newJobId, operatorCheckedById, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false);
            }
            return dsNew;
        }

        /// <summary>
        /// Any failure of the lookup, such as an unreachable database or an id with no mapping,
        /// gives Guid.Empty instead of an exception. The upgrade therefore still finishes, with
        /// that setting read back as unset.
        /// </summary>
        private System.Guid TryGetNewId(Dravidor.Cooperative.Business.IdentityMapType idType, int oldId, string connectionString)
        {
            System.Guid ret;
            try
            {
                ret = Dravidor.Cooperative.Business.IdentityMap.GetNewId(idType, oldId, connectionString);
            }
            catch
            {
                ret = System.Guid.Empty;
            }
            return ret;
        }

        #endregion Constructors and De-Serialization & Serialization
	}
}
