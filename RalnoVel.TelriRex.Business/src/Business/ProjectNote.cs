/*
 * Editable CSLA object holding the tags and notes for one id. Fetching an id with no row does not
 * fail: it creates a fresh note and sets m_isInsertRequired. DataPortal_Update then inserts
 * instead of updating. Insert and Update both fill the entity through SetData, which trims tags
 * and notes. Both then keep the LastChanged value that SaveChanges leaves on the entity.
 */
using System.Linq;
using System.Threading.Tasks;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// ProjectNote CSLA object.
    /// </summary>
    [System.Serializable]
    public class ProjectNote : TagsNotesBase<ProjectNote>
    {
        #region Factory Methods

        public static ProjectNote NewProjectNote(System.Guid id)
        {
            return DataPortal.Create<ProjectNote>(id);
        }

        internal static ProjectNote NewProjectNoteChild(System.Guid id)
        {
            return DataPortal.CreateChild<ProjectNote>(id);
        }

        public static ProjectNote GetProjectNote(System.Guid id)
        {
            return DataPortal.Fetch<ProjectNote>(id);
        }

        public static async Task<ProjectNote> GetProjectNoteAsync(System.Guid id)
        {
            return await DataPortal.FetchAsync<ProjectNote>(id);
        }

        internal static ProjectNote GetProjectNote(DalEf.ProjectNote data)
        {
            return DataPortal.FetchChild<ProjectNote>(data);
        }

        private void DataPortal_Create(System.Guid id)
        {
            Create(id);
        }

        private void Child_Create(System.Guid id)
        {
            Create(id);
        }

        private void DataPortal_Fetch(System.Guid id)
        {
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // FirstOrDefault yields null when no note row has this id, which leads to the
                // create branch below.
                var data = dbContextManager.DbContext.ProjectNotes.Where(n => n.Id == id).FirstOrDefault();
                // Fetch ignore error nothing found and null returned, create new data
                if (data == null)
                {
                    Create(id); // create new one if not exists
                    // Without this flag, the first save would try to update a row that does not
                    // exist.
                    m_isInsertRequired = true;
                    return;
                }

                Fetch(data);
            }
        }

        private void Child_Fetch(DalEf.ProjectNote data)
        {
            Fetch(data);
        }

        private void Fetch(DalEf.ProjectNote data)
        {
            Fetch(data.Id, data.Tags, data.Notes, data.LastChanged);
        }

        #endregion

        #region Data

        /// <summary>
        /// False by default. It is only set when a fetch finds no row, and it is cleared after the
        /// insert.
        /// </summary>
        private bool m_isInsertRequired = false;

        #endregion

        #region Dal methods

        /// <summary>
        /// The whole insert or update runs inside a TransactionScope.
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
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = dbContextManager.DbContext;
                var data = new RalnoVel.TelriRex.DalEf.ProjectNote();
                SetData(data);

                ctx.ProjectNotes.Add(data);
                ctx.SaveChanges();
                // Copying LastChanged back after SaveChanges keeps m_lastChanged in step with the
                // saved entity for the next Update.
                m_lastChanged = data.LastChanged;
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            if (m_isInsertRequired)
            {
                // use add instead of update
                Insert();
                // Cleared so that later saves of this object update the row that now exists.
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
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = dbContextManager.DbContext;
                // No row is loaded here. A new entity carrying the key and current values is
                // attached as modified and saved.
                var data = new DalEf.ProjectNote();
                SetData(data);
                data.LastChanged = m_lastChanged;
                ctx.AttachAsModified(data);
                ctx.SaveChanges();
                m_lastChanged = data.LastChanged;
            }
        }

        private void SetData(DalEf.ProjectNote data)
        {
            data.Id = m_id;
            // The chained assignment trims both the field and the entity value, so the object
            // matches what was saved. A null m_tags or m_notes makes Trim throw.
            data.Tags = m_tags = m_tags.Trim();
            data.Notes = m_notes = m_notes.Trim();
            data.LastChanged = m_lastChanged;
        }

        #endregion
    }
}
