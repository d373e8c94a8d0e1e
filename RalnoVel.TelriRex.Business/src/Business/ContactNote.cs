/*
 * Editable tags and notes for one contact, stored in a ContactNotes row that shares the contact's
 * Id. When a root fetch finds no row, it creates a fresh object and flags it, so the next root
 * save inserts instead of updating. Insert and Update both fill an entity through SetData. After
 * SaveChanges they read LastChanged back from the entity into the object.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using db = RalnoVel.TelriRex.DalEf;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class ContactNote : TagsNotesBase<ContactNote>
	{
		/// <summary>
		/// Set by DataPortal_Fetch when no row exists yet. DataPortal_Update checks it and clears
		/// it after the insert.
		/// </summary>
		private bool m_isInsertRequired = false;

		#region Factory Methods
		public static ContactNote NewContactNote(Guid id)
		{
			return DataPortal.Create<ContactNote>(id);
		}
		internal static ContactNote NewContactNoteChild(Guid id)
		{
			return DataPortal.CreateChild<ContactNote>(id);
		}

		public static ContactNote GetContactNote(Guid id)
		{
			return DataPortal.Fetch<ContactNote>(id);
		}
		public static async Task<ContactNote> GetContactNoteAsync(Guid id)
		{
			return await DataPortal.FetchAsync<ContactNote>(id);
		}
		internal static ContactNote GetContactNote(db.ContactNote data)
		{
			return DataPortal.FetchChild<ContactNote>(data);
		}
		#endregion

		#region Data Access
		private void DataPortal_Create(Guid id)
		{
			Create(id);
		}

		private void Child_Create(Guid id)
		{
			Create(id);
		}

		/// <summary>
		/// A missing row gives a new empty note for that id instead of null or an error.
		/// </summary>
		private void DataPortal_Fetch(Guid id)
		{
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var data = ctx.DbContext.ContactNotes.Where(n => n.Id == id).FirstOrDefault();
				if (data == null)
				{
					Create(id);
					m_isInsertRequired = true;
				}
				else
				{
					Fetch(data);
				}
			}
		}

		private void Child_Fetch(db.ContactNote data)
		{
			Fetch(data);
		}

		private void Fetch(db.ContactNote data)
		{
			Fetch(data.Id, data.Tags, data.Notes, data.LastChanged);
		}

		/// <summary>
		/// The insert runs inside a TransactionScope, so a failing SaveChanges leaves no partial
		/// write.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Insert()
		{
			Insert();
		}

		private void Child_Insert()
		{
			Insert();
		}

		private void Insert()
		{
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var dbContext = ctx.DbContext;

				var data = new db.ContactNote();
				SetData(data);
				dbContext.ContactNotes.Add(data);

				dbContext.SaveChanges();

				// Keeps the LastChanged value the entity holds after the save, so the next Update
				// sends it.
				m_lastChanged = data.LastChanged;
			}
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			if (m_isInsertRequired)
			{
				Insert();
				m_isInsertRequired = false;
			}
			else
				Update();
		}

		private void Child_Update()
		{
			Update();
		}

		private void Update()
		{
			using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var dbContext = ctx.DbContext;

				// No row is loaded first: a new entity with the same Id is attached as modified,
				// so all its columns are written.
				var data = new db.ContactNote();
				SetData(data);
				data.LastChanged = m_lastChanged;
				dbContext.AttachAsModified(data);

				dbContext.SaveChanges();

				m_lastChanged = data.LastChanged;
			}
		}

		private void SetData(RalnoVel.TelriRex.DalEf.ContactNote data)
		{
			data.Id = m_id;
			// Tags and notes are trimmed and the trimmed text is stored back in the fields, so the
			// object matches what was saved.
			data.Tags = m_tags = m_tags.Trim();
			data.Notes = m_notes = m_notes.Trim();
			data.LastChanged = m_lastChanged;
		}
		#endregion
	}
}
