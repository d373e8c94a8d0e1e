/*
 * A CSLA child object for one file related to a document, kept in a DocumentRelatedFiles list
 * whose parent is the Document. New items get a fresh Guid in Child_Create, and fetched items copy
 * an EF row in Child_Fetch. When the parent saves, it passes the owning Document into Child_Insert
 * or Child_Update, and Child_DeleteSelf removes the row by key. Setting FileName asks the
 * document's PathDataParent to rewrite the name through its relative-path scan, and FilePath
 * resolves the stored name back through the same object. m_lastChanged carries the row's
 * LastChanged value from fetch through each save.
 */
using RalnoVel.TelriRex.Business;
using Csla;
using Csla.Rules;
using Dravidor.Business;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.DocumentManagement
{
	//===========================================================================================
	// DocumentRelatedFile
	//===========================================================================================

	//-------------------------------------------------------------------------------------------
	[Serializable]
	public class DocumentRelatedFile : CtBusinessBase<DocumentRelatedFile>
	{
		/// <summary>
		/// Code and FileName start as empty strings, so a newly created item has non-null values
		/// before anything is assigned.
		/// </summary>
		private string m_code = string.Empty;
		private string m_fileName = string.Empty;
		private bool m_isReviewRequired = false;

		/// <summary>
		/// Guards against re-entry: TryScanForRelativePath assigns FileName, and that setter would
		/// otherwise start the scan again.
		/// </summary>
		private bool m_isScanningForRelativePath = false;

		//-------------------------------------------------------------------------------------------
		// Constructor
		public DocumentRelatedFile()
		{ /* Require use of factory methods */ }

		#region Properties

		//-------------------------------------------------------------------------------------------
		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		/// <summary>
		/// Marks Id as the primary key and identity field for data-binding tools; it has no setter
		/// and is assigned only in Child_Create or Child_Fetch.
		/// </summary>
		[DataObjectField(true, true)]
		public Guid Id { get { return GetProperty(IdProperty, m_id); } }
		private Guid m_id = Guid.Empty;

		public static readonly PropertyInfo<Guid> DocumentIdProperty = RP<Guid>(p => p.DocumentId, StringsBiz.Document);
		/// <summary>
		/// Filled from the fetched row, or from the owning Document in Child_Insert; there is no
		/// public setter.
		/// </summary>
		public Guid DocumentId { get { return GetProperty(DocumentIdProperty, m_documentId); } }
		private Guid m_documentId = Guid.Empty;

		//-------------------------------------------------------------------------------------------
		public DocumentRelatedFiles DocumentRelatedFiles { get { return Parent as DocumentRelatedFiles; } }

		//-------------------------------------------------------------------------------------------
		public Document Document
		{
			get
			{
				// Null when the item is not in a list, or when the list's parent is not a
				// Document. FilePath checks for this, but TryScanForRelativePath relies on its
				// catch.
				DocumentRelatedFiles documentRelatedFiles = DocumentRelatedFiles;
				if (documentRelatedFiles != null) return documentRelatedFiles.Document;
				return null;
			}
		}

		//-------------------------------------------------------------------------------------------
		public static readonly PropertyInfo<string> CodeProperty = RP<string>(p => p.Code, StringsBiz.Code);
		[StringLength(255)]
		public string Code { get { return GetProperty(CodeProperty, m_code); } set { SetProperty(CodeProperty, ref m_code, value); } }

		//-------------------------------------------------------------------------------------------
		public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);
		[Required]
		[StringLength(255)]
		public string FileName
		{
			get { return GetProperty(FileNameProperty, m_fileName); }
			set
			{
				// The value is stored first, so the scan below reads the new name from m_fileName.
				SetProperty(FileNameProperty, ref m_fileName, value);

				// Always likely to be a real change, so scan for the relative path (only applying LastChanged date, if actually changed).
				if (!m_isScanningForRelativePath) TryScanForRelativePath();
			}
		}

		/// <summary>
		/// Triggers a change to LastChanged if the relative path has changed.
		/// </summary>
		public void TryScanForRelativePath()
		{
			// Set before the scan so the FileName assignment inside it only stores the value. The
			// finally block clears it again, even when the scan throws.
			m_isScanningForRelativePath = true;
			try
			{
				string newFileName = m_fileName;
				// newFileName starts as the current name and is replaced by the out value. Only a
				// reported change is written back, which marks the object dirty once more through
				// SetProperty.
				bool changed = Document.PathDataParent.TryScanForRelativePath(m_fileName, out newFileName);
				if (changed) FileName = newFileName;
			}
			catch
			{
				// The file name stays as it is.
			}
			finally
			{
				m_isScanningForRelativePath = false;
			}
		}

		//-------------------------------------------------------------------------------------------
		public static readonly PropertyInfo<string> FilePathProperty = RP<string>(p => p.FilePath);
		/// <summary>
		/// Computed on each read rather than stored. With no owning Document, it returns the stored
		/// file name unchanged.
		/// </summary>
		public string FilePath { get { Document document = Document; return document != null ? document.PathDataParent.GetFilePath(m_fileName) : m_fileName; } }

		//-------------------------------------------------------------------------------------------
		public static readonly PropertyInfo<bool> IsReviewRequiredProperty = RP<bool>(p => p.IsReviewRequired, StringsCtb.ReviewRequired);
		public bool IsReviewRequired { get { return GetProperty(IsReviewRequiredProperty, m_isReviewRequired); } set { SetProperty(IsReviewRequiredProperty, ref m_isReviewRequired, value); } }

		/// <summary>
		/// Copied from the row on fetch, written into the entity before an update, and refreshed
		/// from the entity after every SaveChanges.
		/// </summary>
		private DateTime m_lastChanged;

		#endregion Properties

		//-------------------------------------------------------------------------------------------
		public void CheckEditLevels(bool apply, int expectedEditLevel)
		{
			// Applies or cancels one edit level per pass until EditLevel equals expectedEditLevel.
			// For example, level 3 with expected 1 means two ApplyEdit or CancelEdit calls; at or
			// below the expected level nothing happens.
			while (EditLevel > expectedEditLevel)
			{
				if (apply) ApplyEdit();
				else CancelEdit();
			}
		}

		//-------------------------------------------------------------------------------------------
		public override string ToString()
		{
			return Code;
		}

		//-------------------------------------------------------------------------------------------
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
		}

		//-------------------------------------------------------------------------------------------
		internal static DocumentRelatedFile NewDocumentRelatedFile() { return DataPortal.CreateChild<DocumentRelatedFile>(); }
		/// <summary>
		/// FetchChild routes the EF row to Child_Fetch.
		/// </summary>
		internal static DocumentRelatedFile GetDocumentRelatedFile(RalnoVel.TelriRex.DalEf.DocumentRelatedFile data) { return DataPortal.FetchChild<DocumentRelatedFile>(data); }

		//-------------------------------------------------------------------------------------------
		[RunLocal]
		protected override void Child_Create()
		{
			// The key is generated locally (RunLocal), so it exists before insert. Rules are
			// checked afterwards to set the initial broken-rule state.
			m_id = Guid.NewGuid();
			BusinessRules.CheckRules();
		}

		//-------------------------------------------------------------------------------------------
		private void Child_Fetch(RalnoVel.TelriRex.DalEf.DocumentRelatedFile data)
		{
			m_id = data.Id;
			m_documentId = data.DocumentId;
			m_code = data.Code;
			// Assigned to fields directly, so loading neither runs the FileName scan nor marks the
			// object dirty.
			m_fileName = data.FileName;
			m_isReviewRequired = data.IsReviewRequired;
			m_lastChanged = data.LastChanged;
		}

		//-------------------------------------------------------------------------------------------
		private void Child_Insert(Document document)
		{
			// The foreign key comes from the Document passed in by the parent save, so it is in
			// place before SetData copies it.
			m_documentId = document.Id;
			// GetManager reuses a context already opened for the same connection string higher up
			// in the save, so items can share it.
			using (var manager = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
			{
				var context = manager.DbContext;
				var data = new RalnoVel.TelriRex.DalEf.DocumentRelatedFile();
				SetData(data);
				context.DocumentRelatedFiles.Add(data);
				context.SaveChanges();
				// LastChanged is read back from the entity after SaveChanges so the next update
				// sends the current value.
				m_lastChanged = data.LastChanged;
			}
		}

		//-------------------------------------------------------------------------------------------
		private void Child_Update(Document document)
		{
			// Only this object's own changes count, so an unchanged item makes no database call.
			if (IsSelfDirty)
			{
				using (var manager = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
				{
					var context = manager.DbContext;
					var data = new RalnoVel.TelriRex.DalEf.DocumentRelatedFile();
					SetData(data);
					data.LastChanged = m_lastChanged;
					// A new entity filled from every field is attached as modified, so all mapped
					// columns are written, not only the ones that changed.
					context.AttachAsModified(data);
					context.SaveChanges();
					m_lastChanged = data.LastChanged;
				}
			}
		}

		//-------------------------------------------------------------------------------------------
		private void SetData(RalnoVel.TelriRex.DalEf.DocumentRelatedFile data)
		{
			data.Id = m_id;
			data.DocumentId = m_documentId;
			// The trim is also written back to the field, so the object matches what was saved; "
			// A1 " becomes "A1".
			data.Code = m_code = m_code.Trim();
			data.FileName = m_fileName;
			data.IsReviewRequired = m_isReviewRequired;
		}

		//-------------------------------------------------------------------------------------------
		private void Child_DeleteSelf()
		{
			using (var manager = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
			{
				// Deletes by key without loading the row first.
				manager.DbContext.DeleteByPK<RalnoVel.TelriRex.DalEf.DocumentRelatedFile>(m_id);
			}
		}

		//-------------------------------------------------------------------------------------------
		protected override string FriendlyNameSingular { get { return StringsCtb.RelatedFile; } }
		protected override string FriendlyNamePlural { get { return StringsCtb.RelatedFiles; } }
	} // class DocumentRelatedFile
}
