/*
 * Holds the tags and notes of one company, stored under that company's id, and loads and saves
 * them through the CSLA data portal as either a root or a child object. A root fetch that finds no
 * row builds a blank note and flags it, so that the next root save inserts a row instead of
 * updating one. Insert and Update both copy fields through SetData, and afterwards they read
 * LastChanged back from the saved entity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Serializable so the object can travel across the data portal.
    /// </summary>
    [Serializable]
    public class CompanyNote : TagsNotesBase<CompanyNote> 
    {
        /// <summary>
        /// Set only by the root DataPortal_Fetch when no row exists. Only DataPortal_Update reads
        /// it, and it is cleared after the insert.
        /// </summary>
        bool m_isInsertRequired = false;   //track if Id does not exists in database

        public static CompanyNote NewCompanyNote(Guid id)
        {
            return DataPortal.Create<CompanyNote>(id);
        }

        internal static CompanyNote NewCompanyNoteChild(Guid id)
        {
            return DataPortal.CreateChild<CompanyNote>(id);
        }

        public static CompanyNote GetCompanyNote(Guid id)
        {
            return DataPortal.Fetch<CompanyNote>(id);
        }


        public static async Task<CompanyNote> GetCompanyNoteAsync(Guid id)
        {
            return await DataPortal.FetchAsync<CompanyNote>(id);
        }

        internal static CompanyNote GetCompanyNote(RalnoVel.TelriRex.DalEf.CompanyNote data)
        {
            return DataPortal.FetchChild<CompanyNote>(data);
        }

        void DataPortal_Create(Guid id)
        {
            Create(id);
        }

        void Child_Create(Guid id)
        {
            Create(id);
        }

        /// <summary>
        /// The row is looked up by company id; a missing row is not an error here.
        /// </summary>
        void DataPortal_Fetch(Guid id)
        {
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                //may not find, if doesn't create dummy and inset is required
                var data = ctxManager.DbContext.CompanyNotes
                    .Where(n => n.Id == id)
                    .FirstOrDefault();

                if (data == null)
                {
                    // Builds a blank note for this id and returns before Fetch, which would
                    // otherwise fail on the null row.
                    Create(id);
                    m_isInsertRequired = true;
                    return;
                }

                Fetch(data);
            }
        }
    
        void Child_Fetch(RalnoVel.TelriRex.DalEf.CompanyNote data)
        {
            Fetch(data);
        }

        void Fetch(RalnoVel.TelriRex.DalEf.CompanyNote data)
        {
            Fetch(data.Id, data.Tags, data.Notes, data.LastChanged);
        }
        

        /// <summary>
        /// The root insert runs inside a TransactionScope. The child paths rely on the transaction
        /// of their parent.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            Insert();
        }

        void Child_Insert()
        {
            Insert();
        }

        void Insert()
        {
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                //insert new
                var ctx = ctxManager.DbContext;
                // A fresh entity is filled from this object and added, so SaveChanges issues an
                // INSERT.
                var data = new DalEf.CompanyNote();
                this.SetData(data);

                ctx.CompanyNotes.Add(data);
                ctx.SaveChanges();

                // Keeps the LastChanged of the saved entity, which the next Update sends back.
                m_lastChanged = data.LastChanged;
            }
        }

        /// <summary>
        /// A note created by a fetch that found no row has never been stored, so its first save
        /// must insert. Later saves update.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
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

        void Child_Update()
        {
            Update();
        }

        void Update()
        {
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                //update existing
                var ctx = ctxManager.DbContext;
                // A detached entity, filled from this object and attached as modified, so
                // SaveChanges writes all of its columns without reading the row first.
                var data = new DalEf.CompanyNote();

                this.SetData(data);
                data.LastChanged = m_lastChanged;

                ctx.AttachAsModified(data);
                ctx.SaveChanges();

                m_lastChanged = data.LastChanged;
            }
        }
    
        /// <summary>
        /// Tags and notes are trimmed and the trimmed text is also written back to the fields, so
        /// the object matches what is saved.
        /// </summary>
        void SetData(DalEf.CompanyNote data)
        {
            data.Id      = m_id;
            data.Tags    = m_tags = m_tags.Trim();
            data.Notes   = m_notes = m_notes.Trim();
            data.LastChanged = m_lastChanged;
        }
    }
}//ns
