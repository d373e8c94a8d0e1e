/*
 * Represents one file listed under an in-transmittal, whose file name is rewritten to a
 * project-relative path using the path data of the owning InTransmittal, reached through the
 * parent InTransmittalItems collection. Items are created with a file name or fetched from an EF
 * entity, and persistence here covers insert and delete only. The owning transmittal's id is taken
 * at insert time from the parent that InTransmittal.UpdateChildren passes in.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
	#region Business object
	[Serializable]
	public class InTransmittalItem : CtBusinessBase<InTransmittalItem>
	{
		#region Business Methods

		private Guid m_id;

		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id);
		[DataObjectField(true, true)]
		public Guid Id { get { return GetProperty(IdProperty, m_id); } }

		private Guid m_inTransmittalId;

		public static readonly PropertyInfo<Guid> InTransmittalIdProperty = RP<Guid>(p => p.InTransmittalId, StringsCtb.InTransmittal);
		public Guid InTransmittalId { get { return GetProperty(InTransmittalIdProperty, m_inTransmittalId); } }

		/// <summary>
		/// Walks up through the parent collection; returns null while the item is not in an
		/// InTransmittalItems.
		/// </summary>
		internal InTransmittal InTransmittal
		{
			get
			{
				var parent = Parent as InTransmittalItems;
				return parent == null ? null : parent.InTransmittal;
			}
		}

		private string m_fileName = string.Empty;

		public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);
		[Required]
		[StringLength(255)]
		public string FileName
		{
			get { return GetProperty(FileNameProperty, m_fileName); }
			// Child_Create assigns the field directly, so no scan runs on creation unless
			// TryScanForRelativePath is called.
			private set
			{
				SetProperty(FileNameProperty, ref m_fileName, value);
				if (!m_isScanningForRelativePath) TryScanForRelativePath();
			}
		}

		private bool m_isScanningForRelativePath = false;

		public void TryScanForRelativePath()
		{
			try
			{
				m_isScanningForRelativePath = true;
				FolderTypeAP folder;
				string itemPath = m_fileName;
				// For a detached item InTransmittal is null, so the exception is caught and the
				// name stays unchanged.
				var pathData = InTransmittal.PathData;
				bool result = FolderTypeAPExtensions.ScanForRelativePath(m_fileName, pathData.ProjectDrive,
				 pathData.ProjectFolderPath, out folder, out itemPath);
				if (result) FileName = itemPath;
			}
			catch { }
			finally { m_isScanningForRelativePath = false; }
		}
		public static readonly PropertyInfo<string> FilePathProperty = RP<string>(p => p.FilePath);
		public string FilePath
		{
			get
			{
				var parent = InTransmittal;
				// A detached item returns the raw stored name.
				return parent == null ? m_fileName : parent.PathData.GetFilePath(m_fileName);
			}
		}

		#endregion //Business Methods

		#region Validation Rules

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
		}

		#endregion //Validation Rules

		#region Factory Methods

		/// <summary>
		/// DataPortal.CreateChild runs Child_Create with this file name.
		/// </summary>
		internal static InTransmittalItem NewInTransmittalItem(string fileName)
		{ return DataPortal.CreateChild<InTransmittalItem>(fileName); }

		internal static InTransmittalItem GetInTransmittalItem(DalEf.InTransmittalItem data)
		{ return DataPortal.FetchChild<InTransmittalItem>(data); }

		[RunLocal]
		private void Child_Create(string fileName)
		{
			// The parent id stays empty until Child_Insert.
			m_id = Guid.NewGuid();
			m_fileName = fileName;
		}

		private void Child_Fetch(DalEf.InTransmittalItem data)
		{
			m_id = data.Id;
			m_inTransmittalId = data.InTransmittalId;
			m_fileName = data.FileName;
		}

		private void Child_Insert(InTransmittal InTransmittal)
		{
			// The parent passed in by UpdateChild supplies the foreign key, so the parent's row
			// must be saved first, which InTransmittal does before updating its children.
			m_inTransmittalId = InTransmittal.Id;

			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var db = ctx.DbContext;
				var data = new DalEf.InTransmittalItem();
				data.Id = m_id;
				data.InTransmittalId = m_inTransmittalId;
				data.FileName = m_fileName;
				db.InTransmittalItems.Add(data);
				db.SaveChanges();
			}
		}

		private void Child_DeleteSelf()
		{
			// Deletes the row by primary key without loading it.
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{ ctx.DbContext.DeleteByPK<DalEf.InTransmittalItem>(m_id); }
		}

		#endregion //Factory Methods

		#region Common

		protected override string FriendlyNameSingular { get { return StringsBiz.Item; } }
		protected override string FriendlyNamePlural { get { return StringsBiz.Items; } }

		#endregion //Common
	}
	#endregion //Business object
}
