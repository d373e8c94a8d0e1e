/*
 * Loads a typed DataSet from an XML file and writes it back. The folder comes from AppDataHelper
 * using the company and product names, and the file name from all four abstract properties. Create
 * and fetch both call InitialiseDataSet, which sets the folder, the file name and a fresh data
 * set. SaveDataSet depends on those fields already being set.
 */
#region Using
using System;
using System.IO;
using System.Data;
using Csla;
using Csla.Serialization;
#endregion

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class AppDataBusinessBase<T, D> : CoreBusinessBase<T>
		where T : CoreBusinessBase<T>
		where D: DataSet, new()
	{
		protected abstract string CompanyName { get; }
		protected abstract string ProductName { get; }
		protected abstract string Name { get; }
		protected abstract string Extension { get; }

		protected D m_dataSet = null;
		public string Folder { get { return m_folder; } }
		public string FileName { get { return m_fileName; } }
		public string FilePath
		{
			get
			{
				// The path is built once and then cached, so FilePath must not be read before
				// InitialiseDataSet has set both parts.
				if (m_filePath == null) m_filePath = Path.Combine(m_folder, m_fileName);
				return m_filePath;
			}
		}

		protected string m_folder = null;
		protected string m_fileName = null;
		protected string m_filePath = null;

		protected override void DataPortal_Create()
		{
			InitialiseDataSet();
			base.DataPortal_Create();
		}

		protected virtual void DataPortal_Fetch()
		{
			InitialiseDataSet();
		}

		protected void InitialiseDataSet()
		{
			m_folder = AppDataHelper.ToAppDataFolder(CompanyName, ProductName);
			m_fileName = AppDataHelper.ToFileName(CompanyName, ProductName, Name, Extension);
			m_dataSet = new D();

			try
			{
				// If the file is missing, the new data set stays empty. A read error is passed to
				// Dump and not rethrown, so create or fetch still completes.
				if (File.Exists(FilePath)) m_dataSet.ReadXml(FilePath, XmlReadMode.InferSchema);
			}
			catch(Exception e) { e.Dump(); }
		}

		protected virtual void SaveDataSet()
		{
			// Creating the folder first means the write does not fail because the folder is
			// absent.
			Directory.CreateDirectory(Folder);
			m_dataSet.WriteXml(FilePath);
		}
	}
}
