/*
 * Editable child object for the name of one file attached to an e-mail, plus the list that holds
 * these objects. EmailAttachments creates new children or fetches them from DalEf rows. When the
 * parent Email is saved, CSLA passes that Email into Child_Insert, Child_Update or
 * Child_DeleteSelf. Those methods use its Id as the foreign key and write through a
 * DbContextManager keyed by the connection string. LastChanged is read back after each write and
 * sent again with the next update.
 */
using System;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The name of one file attached to a filed email.
    /// </summary>
    [Serializable]
    public class EmailAttachment : CoreBusinessBase<EmailAttachment>
    {
        #region Properties

        public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);

        private Guid m_id;
        /// <summary>
        /// The row's LastChanged as last read or written; it is sent back on update and refreshed
        /// from the entity after every SaveChanges.
        /// </summary>
        private DateTime m_lastChanged;
        private string m_fileName = string.Empty;
        /// <summary>
        /// Notes has no public property here; it is loaded in Child_Fetch and written back
        /// unchanged by SetData, so it round-trips whatever the row held.
        /// </summary>
        private string m_notes = string.Empty;

        public Guid Id
        {
            get { return m_id; }
        }

        public string FileName
        {
            get { return GetProperty(FileNameProperty, m_fileName); }
            // A null value is stored as an empty string, so FileName and ToString never return
            // null.
            set { SetProperty(FileNameProperty, ref m_fileName, value ?? string.Empty); }
        }

        public override string ToString()
        {
            return m_fileName;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Attachment; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Attachments; }
        }

        #endregion
        #region Data Access

        internal static EmailAttachment NewEmailAttachment()
        {
            return DataPortal.CreateChild<EmailAttachment>();
        }

        internal static EmailAttachment GetEmailAttachment(DalEf.EmailAttachment data)
        {
            return DataPortal.FetchChild<EmailAttachment>(data);
        }

        protected override void Child_Create()
        {
            // The key is made in memory at creation, so the child has its final Id before the
            // parent is saved.
            m_id = Guid.NewGuid();
            base.Child_Create();
        }

        private void Child_Fetch(DalEf.EmailAttachment data)
        {
            m_id = data.Id;
            m_lastChanged = data.LastChanged;
            m_fileName = data.FileName ?? string.Empty;
            m_notes = data.Notes ?? string.Empty;
        }

        private void SetData(DalEf.EmailAttachment data, Email email)
        {
            data.Id = m_id;
            data.EmailId = email.Id;
            // The trim is also written back into m_fileName, so after a save the object holds the
            // same trimmed name as the row; because the field is assigned directly, no property
            // change is raised.
            data.FileName = m_fileName = m_fileName.Trim();
            data.Notes = m_notes;
        }

        private void Child_Insert(Email email)
        {
            // GetManager reuses a context already open for this connection string in the same
            // operation, and the using block releases this object's hold on it.
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = dbContextManager.DbContext;
                var data = new DalEf.EmailAttachment();
                SetData(data, email);
                ctx.EmailAttachments.Add(data);
                ctx.SaveChanges();
                m_lastChanged = data.LastChanged;
            }
        }

        private void Child_Update(Email email)
        {
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = dbContextManager.DbContext;
                // The row is not read first: a new entity with the same Id is attached as
                // modified, so every column set by SetData is overwritten, with LastChanged
                // carrying the value this object last saw.
                var data = new DalEf.EmailAttachment();
                SetData(data, email);
                data.LastChanged = m_lastChanged;
                ctx.AttachAsModified(data);
                ctx.SaveChanges();
                // The value after SaveChanges is kept so that the next update sends the current
                // LastChanged.
                m_lastChanged = data.LastChanged;
            }
        }

        private void Child_DeleteSelf(Email email)
        {
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Removes the row by this attachment's key alone.
                dbContextManager.DbContext.DeleteByPK<DalEf.EmailAttachment>(m_id);
            }
        }

        #endregion
    }

    /// <summary>
    /// The files attached to a filed email.
    /// </summary>
    [Serializable]
    public class EmailAttachments : CoreBusinessListBase<EmailAttachments, EmailAttachment>
    {
        public EmailAttachment AddNew()
        {
            var item = EmailAttachment.NewEmailAttachment();
            Add(item);
            return item;
        }

        public void CopyFrom(EmailAttachments copyFrom)
        {
            // Only file names are copied, each into a new child with a fresh Id; Notes and
            // LastChanged are not carried over.
            foreach (var attachment in copyFrom)
                AddNew().FileName = attachment.FileName;
        }

        internal static EmailAttachments NewEmailAttachments()
        {
            return DataPortal.CreateChild<EmailAttachments>();
        }

        internal static EmailAttachments GetEmailAttachments(DalEfEmailAttachments data)
        {
            return DataPortal.FetchChild<EmailAttachments>(data);
        }

        private void Child_Fetch(DalEfEmailAttachments data)
        {
            // List-changed events are held back while the fetched children are added and switched
            // on again afterwards.
            RaiseListChangedEvents = false;
            foreach (var item in data)
                Add(EmailAttachment.GetEmailAttachment(item));
            RaiseListChangedEvents = true;
        }
    }
}
