/*
 * Models a received transmittal as an editable child of an InIssue, holding a number, a received
 * date kept as a UTC date, and an advice file name that is rewritten to a path relative to the
 * project folder when possible. Document revisions and items are lazily created child collections.
 * Child_Fetch maps an EF entity, building revision data ordered by document number then revision
 * date and items ordered by file name. Child_Insert and Child_Update write the row through a
 * shared EF context, carry LastChanged across the save, and then push only the child collections
 * that were loaded.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.Business
{
	#region Business object
	[Serializable]
	public class InTransmittal : CtBusinessBase<InTransmittal>, IHasId, IHasProjectId
	{
		#region Business Methods

		/// <summary>
		/// Set only in Child_Create or Child_Fetch; Id has no setter.
		/// </summary>
		private Guid m_id;
		/// <summary>
		/// Holds the value read at fetch or after the last save; Child_Update writes it onto the
		/// detached entity before attaching, then reads the refreshed value back after SaveChanges.
		/// </summary>
		private DateTime m_lastChanged;

		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		[DataObjectField(true, true)]
		public Guid Id { get { return GetProperty(IdProperty, m_id); } }

		/// <summary>
		/// Not a registered property: it comes from the criteria on create or from the related
		/// InIssue on fetch, and PathData depends on it.
		/// </summary>
		public Guid ProjectId { get; private set; }

		private Guid m_inIssueId;

		public static readonly PropertyInfo<Guid> InIssueIdProperty = RP<Guid>(p => p.InIssueId, StringsCtb.InIssue);
		public Guid InIssueId { get { return GetProperty(InIssueIdProperty, m_inIssueId); } }

		private string m_number = string.Empty;

		public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
		[Required]
		[StringLength(50)]
		public string Number
		{
			get { return GetProperty(NumberProperty, m_number); }
			set { SetProperty(NumberProperty, ref m_number, value); }
		}

		/// <summary>
		/// Default is today's local midnight converted to UTC, so the field always holds a UTC
		/// value.
		/// </summary>
		private DateTime m_dateReceived = DateTime.Today.ToUniversalTime();

		public static readonly PropertyInfo<DateTime> DateReceivedProperty = RP<DateTime>(p => p.DateReceived, StringsCtb.DateReceived);
		[RangeDate]
		public DateTime DateReceived
		{
			// The field is UTC and is converted on read; in a UTC+2 zone, setting 14:30 truncates
			// to 00:00 local, stores 22:00 UTC of the previous day, and reads back as 00:00 local.
			get { return m_dateReceived.ToLocalTime(); }
			set { SetProperty(DateReceivedProperty, ref m_dateReceived, value.Date.ToUniversalTime()); }
		}

		private string m_adviceFileName = string.Empty;
		public static readonly PropertyInfo<string> AdviceFileNameProperty = RP<string>(p => p.AdviceFileName, StringsCtb.AdviceFileName);
		[StringLength(255)]
		public string AdviceFileName
		{
			get { return GetProperty(AdviceFileNameProperty, m_adviceFileName); }
			set
			{
				SetProperty(AdviceFileNameProperty, ref m_adviceFileName, value);
				// Every assignment tries to turn the name into a project-relative path; the flag
				// stops the scan's own assignment through this setter from scanning again.
				if (!m_isScanningForRelativePath) TryScanForRelativePath();
			}
		}

		private PathDataProject m_pathData = null;

		public PathDataProject PathData
		{
			get
			{
				// Cached on first access, so ProjectId must already be set, which Child_Create and
				// Child_Fetch both do.
				if (m_pathData == null) m_pathData = PathDataProject.GetPathDataProject(ProjectId);
				return m_pathData;
			}
		}

		private bool m_isScanningForRelativePath = false;

		/// <summary>
		/// Passes the project drive and folder to ScanForRelativePath and, on a true result,
		/// assigns the returned relative path through the setter while the flag is raised; any
		/// exception leaves the name as entered, and finally always clears the flag.
		/// </summary>
		public void TryScanForRelativePath()
		{
			try
			{
				m_isScanningForRelativePath = true;
				FolderTypeAP folder;
				string itemPath = m_adviceFileName;
				var pathData = PathData;
				bool result = FolderTypeAPExtensions.ScanForRelativePath(m_adviceFileName, pathData.ProjectDrive,
				 pathData.ProjectFolderPath, out folder, out itemPath);
				if (result) AdviceFileName = itemPath;
			}
			catch { }
			finally { m_isScanningForRelativePath = false; }
		}

		public static readonly PropertyInfo<string> AdviceFilePathProperty = RP<string>(p => p.AdviceFilePath);
		public string AdviceFilePath
		{
			// Resolves the stored, possibly relative, name to a full path; the setter goes through
			// AdviceFileName so the same scan applies.
			get { return PathData.GetFilePath(m_adviceFileName); }
			set { AdviceFileName = value; }
		}

		public override string ToString()
		{
			// Prefers the trimmed number; a blank number gives a placeholder for a new object or
			// the plain type name for a saved one.
			string s = m_number.Trim();
			if (s != string.Empty) return s;
			else if (IsNew) return NewInTransmittalNumber;
			else return StringsCtb.InTransmittal;
		}
		/// <summary>
		/// Fills the shared new-object format with the lowercased type name.
		/// </summary>
		public static string NewInTransmittalNumber { get { return string.Format(StringsBiz.NewObject, StringsCtb.InTransmittal.ToLower()); } }

		#endregion //Business Methods

		#region Revisions

		public static readonly PropertyInfo<InTransmittalDocumentRevisions> RevisionsProperty = RegisterProperty<InTransmittalDocumentRevisions>(p => p.DocumentRevisions, StringsCtb.DocumentRevisions, RelationshipTypes.LazyLoad);
		public InTransmittalDocumentRevisions DocumentRevisions
		{
			get
			{
				// Child_Fetch loads this field explicitly, so this branch gives a created object
				// an empty collection on first access.
				if (!FieldManager.FieldExists(RevisionsProperty)) LoadProperty(RevisionsProperty, InTransmittalDocumentRevisions.NewInTransmittalDocumentRevisions());
				return GetProperty(RevisionsProperty);
			}
		}

		/// <summary>
		/// One id per revision in collection order; duplicates are kept.
		/// </summary>
		public Guid[] GetDocumentIds()
		{
			var ids = new List<Guid>();
			foreach (var r in DocumentRevisions) ids.Add(r.DocumentId);
			return ids.ToArray();
		}

		#endregion //Revisions

		#region Items

		public static readonly PropertyInfo<InTransmittalItems> ItemsProperty = RegisterProperty<InTransmittalItems>(p => p.Items, StringsBiz.Items, RelationshipTypes.LazyLoad);
		public InTransmittalItems Items
		{
			get
			{
				if (!FieldManager.FieldExists(ItemsProperty)) LoadProperty(ItemsProperty, InTransmittalItems.NewInTransmittalItems());
				return GetProperty(ItemsProperty);
			}
		}

		#endregion //Items

		#region Validation Rules

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
		}

		#endregion //Validation Rules

		#region Factory Methods

		/// <summary>
		/// DataPortal.CreateChild runs Child_Create with these criteria.
		/// </summary>
		internal static InTransmittal NewInTransmittal(Guid projectId, Guid inIssueId)
		{ return DataPortal.CreateChild<InTransmittal>(new CriteriaNew(projectId, inIssueId)); }

		[Serializable]
		private class CriteriaNew
		{
			public Guid ProjectId { get; private set; }
			public Guid InIssueId { get; private set; }
			public CriteriaNew(Guid projectId, Guid inIssueId)
			{
				ProjectId = projectId;
				InIssueId = inIssueId;
			}
		}

		internal static InTransmittal GetInTransmittal(DalEf.InTransmittal data)
		{ return DataPortal.FetchChild<InTransmittal>(data); }

		/// <summary>
		/// Runs locally with a fresh Guid, then checks rules at once so the Required empty Number
		/// marks the new object invalid.
		/// </summary>
		[RunLocal]
		private void Child_Create(CriteriaNew criteria)
		{
			m_id = Guid.NewGuid();
			ProjectId = criteria.ProjectId;
			m_inIssueId = criteria.InIssueId;
			BusinessRules.CheckRules();
		}

		private void Child_Fetch(DalEf.InTransmittal data)
		{
			// Keeps the context scope open while the navigation properties of data, such as
			// InIssue and each revision's Document, are read.
			using (DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				m_id = data.Id;
				ProjectId = data.InIssue.ProjectId;
				m_inIssueId = data.InIssueId;
				m_number = data.Number;
				m_dateReceived = data.DateReceived;
				m_adviceFileName = data.AdviceFileName;
				m_lastChanged = data.LastChanged;
				// One entry per link row, sorted by document number and then by revision date.
				var dtos = from t in data.InTransmittalDocumentRevisions
							let r = t.DocumentRevision
							let d = r.Document
							orderby d.Number, r.Date
							select new
							{
								r.DocumentId,
								t.DocumentRevisionId,
								d.Number,
								d.AlternativeNumber,
								r.Code,
								d.Title1,
								d.Title2,
								d.Title3,
								d.Title4,
								r.Description,
								r.Date,
								r.Status,
								r.FileName
							};
				// Fetched once and shared by every revision data object built below.
				var pathData = PathDataProject.GetPathDataProject(ProjectId);
				var datas = new List<InTransmittalDocumentRevisionData>();
				foreach (var dto in dtos)
				{
					var revisionData = new InTransmittalDocumentRevisionData(m_id, dto.DocumentId, dto.DocumentRevisionId, dto.Number, dto.AlternativeNumber, dto.Code, dto.Title1, dto.Title2, dto.Title3, dto.Title4, dto.FileName, pathData);
					datas.Add(revisionData);
				}
				LoadProperty(RevisionsProperty, InTransmittalDocumentRevisions.GetInTransmittalDocumentRevisions(datas));
				// Items are sorted by file name before the collection is built.
				var items = from i in data.InTransmittalItems orderby i.FileName select i;
				LoadProperty(ItemsProperty, InTransmittalItems.GetInTransmittalItems(items.ToArray()));
			}
		}

		private void Child_Insert(InIssue inIssue)
		{
			// Children updated later share this context scope because UpdateChildren runs inside
			// the using block.
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var db = ctx.DbContext;
				var data = new DalEf.InTransmittal();
				SetData(data);
				db.InTransmittals.Add(data);
				db.SaveChanges();
				// LastChanged is read from the entity after SaveChanges so the next update sends
				// the stored value.
				m_lastChanged = data.LastChanged;
				UpdateChildren();
			}
		}

		private void Child_Update(InIssue inIssue)
		{
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// When only children changed the row is not written, but the children are still
				// updated.
				if (base.IsSelfDirty)
				{
					var db = ctx.DbContext;
					// Builds a detached entity with the same key and attaches it as modified, so
					// the row is updated without being loaded first.
					var data = new DalEf.InTransmittal();
					SetData(data);
					data.LastChanged = m_lastChanged;
					db.AttachAsModified(data);
					db.SaveChanges();
					m_lastChanged = data.LastChanged;
				}
				UpdateChildren();
			}
		}

		/// <summary>
		/// Copies only the stored columns; ProjectId comes from InIssue and LastChanged is handled
		/// by the callers.
		/// </summary>
		private void SetData(DalEf.InTransmittal data)
		{
			data.Id = m_id;
			data.InIssueId = m_inIssueId;
			data.Number = m_number;
			data.DateReceived = m_dateReceived;
			data.AdviceFileName = m_adviceFileName;
		}

		private void UpdateChildren()
		{
			// Only materialized collections are pushed; UpdateChild runs each child's insert,
			// update or delete, with this object passed as the parent argument.
			if (FieldManager.FieldExists(RevisionsProperty)) DataPortal.UpdateChild(ReadProperty(RevisionsProperty), this);
			if (FieldManager.FieldExists(ItemsProperty)) DataPortal.UpdateChild(ReadProperty(ItemsProperty), this);
		}

		private void Child_DeleteSelf()
		{
			// Deletes the row by primary key without loading it.
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{ ctx.DbContext.DeleteByPK<DalEf.InTransmittal>(m_id); }
		}
		#endregion //Factory Methods
		#region Common

		protected override string FriendlyNameSingular { get { return StringsCtb.InTransmittal; } }
		protected override string FriendlyNamePlural { get { return StringsCtb.InTransmittals; } }

		#endregion //Common
	}
	#endregion //Business object
}
