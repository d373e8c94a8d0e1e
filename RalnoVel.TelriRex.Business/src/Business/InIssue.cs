/*
 * Business object for an incoming issue within a project. It holds the issue number, sender,
 * created and received dates, subject, email text, an advice memo and an advice file, plus a child
 * list of transmittals. Static factory methods call the CSLA DataPortal, which runs the
 * DataPortal_ methods below; these copy fields to and from a DalEf.InIssue entity through an EF
 * Core context and then save the transmittals through UpdateChildren. Dates are kept in UTC and
 * returned in local time. Whenever the advice file name is set, it is turned into a
 * project-relative path using the project's lazily loaded PathData.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using RalnoVel.TelriRex.DalEf;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class InIssue : CtBusinessBase<InIssue>, IHasId, IHasProjectId
    {
        /// <summary>
        /// Returns the trimmed number. If the number is blank, a new unsaved issue shows the
        /// NewInIssueNumber label and a saved one shows the generic singular name; for example, a
        /// new issue with number "  " shows NewInIssueNumber.
        /// </summary>
        public override string ToString()
        {
            string result = m_number.Trim();

            if (result != string.Empty)
                return result;
            else if (IsNew)
                return NewInIssueNumber;
            else
                return StringsCtb.InIssue;
        }

        //---------- Properties -----------------------------------

        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        private Guid m_id = new Guid();

        /// <summary>
        /// Marks Id as primary key and identity for data-binding designers.
        /// </summary>
        [DataObjectField(true, true)]
        public Guid Id
        {
            // There is no setter, so only DataPortal_Create and DataPortal_Fetch change the id, by
            // writing m_id directly.
            get { return GetProperty(IdProperty, m_id); }
        }

        public static readonly PropertyInfo<Guid> ProjectIdProperty = RP<Guid>(p => p.ProjectId, StringsCtb.ProjectId);
        /// <summary>
        /// Set only on create or fetch, and PathData uses it to find the project's folder data.
        /// </summary>
        private Guid m_projectId = new Guid();

        public Guid ProjectId
        {
            get { return GetProperty(ProjectIdProperty, m_projectId); }
        }

        /// <summary>
        /// Not exposed as a property. It is read at fetch and after insert, written onto the entity
        /// before an update is attached, and refreshed from the entity after SaveChanges.
        /// </summary>
        private DateTime m_lastChanged;

        //---

        public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
        private string m_number = string.Empty;

        [Required]
        [StringLength(50)]
        public string Number
        {
            get { return GetProperty(NumberProperty, m_number); }
            set { SetProperty(NumberProperty, ref m_number, value); }
        }

        public static readonly PropertyInfo<string> FromProperty = RP<string>(p => p.From, StringsBiz.From);
        private string m_from = string.Empty;

        [Required]
        [StringLength(255)]
        public string From
        {
            get { return GetProperty(FromProperty, m_from); }
            set { SetProperty(FromProperty, ref m_from, value); }
        }

        public string FromOrNone
        {
            get { return GetFromOrNone(m_from); }
        }

        /// <summary>
        /// Trims the value and returns the NoneBrackets placeholder when nothing is left, so "   "
        /// becomes the placeholder; a null argument would throw at Trim.
        /// </summary>
        public static string GetFromOrNone(string from)
        {
            from = from.Trim();

            if (from == string.Empty)
                return StringsBiz.NoneBrackets;
            else
                return from;
        }

        /// <summary>
        /// Turns the placeholder back into an empty string; any other value is returned as given,
        /// without trimming.
        /// </summary>
        public static string GetFromOrEmptyString(string from)
        {
            if (from == StringsBiz.NoneBrackets)
                return string.Empty;
            else
                return from;
        }

        public static readonly PropertyInfo<DateTime> DateCreatedProperty = RP<DateTime>(p => p.DateCreated, StringsCtb.DateCreated);
        /// <summary>
        /// Starts as today's local midnight converted to UTC.
        /// </summary>
        private DateTime m_dateCreated = DateTime.Today.ToUniversalTime();

        [RangeDate()]
        public DateTime DateCreated
        {
            // Stored as UTC and converted to local time on every read.
            get { return m_dateCreated.ToLocalTime(); }
            // Drops the time of day and stores the result as UTC, with an unspecified kind treated
            // as local. For example, local 5 March 14:30 becomes local midnight of 5 March in UTC,
            // and the getter shows that midnight again.
            set { SetProperty(DateCreatedProperty, ref m_dateCreated, value.Date.ToUniversalTime()); }
        }

        public static readonly PropertyInfo<DateTime> DateReceivedProperty = RP<DateTime>(p => p.DateReceived, StringsCtb.DateReceived);
        private DateTime m_dateReceived = DateTime.Today.ToUniversalTime();

        [RangeDate()]
        public DateTime DateReceived
        {
            get { return m_dateReceived.ToLocalTime(); }
            set { SetProperty(DateReceivedProperty, ref m_dateReceived, value.Date.ToUniversalTime()); }
        }

        public static readonly PropertyInfo<string> SubjectProperty = RP<string>(p => p.Subject, StringsBiz.Subject);
        private string m_subject = string.Empty;

        [StringLength(255)]
        public string Subject
        {
            get { return GetProperty(SubjectProperty, m_subject); }
            set { SetProperty(SubjectProperty, ref m_subject, value); }
        }

        public static readonly PropertyInfo<string> EmailMessageProperty = RP<string>(p => p.EmailMessage, StringsCtb.EmailMessage);
        private string m_emailMessage = string.Empty;

        public string EmailMessage
        {
            get { return GetProperty(EmailMessageProperty, m_emailMessage); }
            set { SetProperty(EmailMessageProperty, ref m_emailMessage, value); }
        }

        public static readonly PropertyInfo<string> AdviceMemoProperty = RP<string>(p => p.AdviceMemo, StringsCtb.AdviceMemo);
        private string m_adviceMemo = string.Empty;

        public string AdviceMemo
        {
            get { return GetProperty(AdviceMemoProperty, m_adviceMemo); }
            set { SetProperty(AdviceMemoProperty, ref m_adviceMemo, value); }
        }

        public static readonly PropertyInfo<string> AdviceFileNameProperty = RP<string>(p => p.AdviceFileName, StringsCtb.AdviceFileName);
        private string m_adviceFileName = string.Empty;

        [StringLength(255)]
        public string AdviceFileName
        {
            get { return GetProperty(AdviceFileNameProperty, m_adviceFileName); }
            set
            {
                // The value is stored first so that the scan below works on the new name.
                SetProperty(AdviceFileNameProperty, ref m_adviceFileName, value);

                // TryScanForRelativePath may assign AdviceFileName again; the flag stops that
                // nested assignment from starting another scan.
                if (!m_isScanningForRelativePath)
                    TryScanForRelativePath();
            }
        }

        private PathDataProject m_pathData = null;

        public PathDataProject PathData
        {
            get
            {
                // Loaded on first access for the project id current at that moment and cached
                // afterwards.
                if (m_pathData == null)
                    m_pathData = PathDataProject.GetPathDataProject(m_projectId);

                return m_pathData;
            }
        }

        private bool m_isScanningForRelativePath = false;

        /// <summary>
        /// Checks the stored advice file name against the project's drive and folder. On a match,
        /// it replaces the name with the relative form through the property setter. Any exception
        /// is swallowed and leaves the name unchanged, and the finally block always clears the
        /// scanning flag.
        /// </summary>
        public void TryScanForRelativePath()
        {
            try
            {
                m_isScanningForRelativePath = true;

                FolderTypeAP folderTypeAP = new FolderTypeAP();
                string relativeFileName = m_adviceFileName;
                PathDataProject pathData = PathData;
                bool result = m_adviceFileName.ScanForRelativePath(pathData.ProjectDrive, pathData.ProjectFolderPath,
                    out folderTypeAP, out relativeFileName);

                if (result)
                    AdviceFileName = relativeFileName;
            }
            catch { }
            finally { m_isScanningForRelativePath = false; }
        }

        public static readonly PropertyInfo<string> AdviceFilePathProperty = RP<string>(p => p.AdviceFilePath);

        public string AdviceFilePath
        {
            // The full path is derived from the stored name through PathData. The setter goes
            // through AdviceFileName, so a full path given here is reduced to a relative one when
            // it lies inside the project folder.
            get { return PathData.GetFilePath(m_adviceFileName); }
            set { AdviceFileName = value; }
        }

        //---

        public static string NewInIssueNumber
        {
            // Fills the NewObject format string with the lower-cased singular name.
            get { return string.Format(StringsBiz.NewObject, StringsCtb.InIssue.ToLower()); }
        }

        //---

        public Guid[] GetDocumentIds()
        {
            // Flattens the document id of every revision in every transmittal. A document that
            // appears in several revisions is listed several times, and reading Transmittals may
            // create an empty list.
            var ids = new System.Collections.Generic.List<Guid>();

            foreach (var tr in Transmittals)
            {
                foreach (var rev in tr.DocumentRevisions)
                    ids.Add(rev.DocumentId);
            }

            return ids.ToArray();
        }

        //---

        public static readonly PropertyInfo<InTransmittals> TransmittalsProperty =
            RegisterProperty<InTransmittals>(p => p.Transmittals, StringsCtb.Transmittals, RelationshipTypes.Child);

        public InTransmittals Transmittals
        {
            get
            {
                // Loads an empty list when the child field has never been set, so the property
                // never returns null for a new issue.
                if (!(FieldManager.FieldExists(TransmittalsProperty)))
                    LoadProperty(TransmittalsProperty, InTransmittals.NewInTransmittals());

                return GetProperty(TransmittalsProperty);
            }
        }

        //---------- Rules ----------------------------------------

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        //---------- Factory Methods ------------------------------

        public static InIssue NewInIssue(Guid projectId)
        {
            // The project id is passed on to DataPortal_Create.
            return DataPortal.Create<InIssue>(projectId);
        }

        public static InIssue GetInIssue(Guid id)
        {
            return DataPortal.Fetch<InIssue>(id);
        }

        public static async Task<InIssue> GetInIssueAsync(Guid id)
        {
            return await DataPortal.FetchAsync<InIssue>(id);
        }

        public static void DeleteInIssue(Guid id)
        {
            DataPortal.Delete<InIssue>(id);
        }

        public static async Task DeleteInIssueAsync(Guid id)
        {
            await DataPortal.DeleteAsync<InIssue>(id);
        }

        //---------- DataPortal Methods ---------------------------

        [RunLocal]
        private void DataPortal_Create(Guid projectId)
        {
            // Runs locally without touching the database. It assigns a fresh id and the project,
            // then checks rules so the required Number and From are flagged as broken at once.
            m_id = Guid.NewGuid();
            m_projectId = projectId;
            BusinessRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid id)
        {
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = dbContextManager.DbContext;
                // Single throws when no row has this id.
                var data = dbContext.InIssues.Single(i => i.Id == id);
                m_id = data.Id;
                m_projectId = data.ProjectId;
                m_number = data.Number;
                m_from = data.From;
                m_dateCreated = data.DateCreated;
                m_dateReceived = data.DateReceived;
                m_subject = data.Subject;
                m_emailMessage = data.EmailMessage;
                m_subject = data.Subject;
                m_adviceMemo = data.AdviceMemo;
                m_adviceFileName = data.AdviceFileName;
          
                m_lastChanged = data.LastChanged;

                // Transmittals are sorted by number before the child list is built, so the list
                // follows that order.
                var trData = data.InTransmittals.OrderBy(t => t.Number).ToArray();
                LoadProperty(TransmittalsProperty, InTransmittals.GetInTransmittals(trData));
            }
        }

        /// <summary>
        /// The issue row and all child saves run in one TransactionScope and commit or roll back
        /// together.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = dbContextManager.DbContext;
                var data = new DalEf.InIssue();
                SetData(data);
                dbContext.InIssues.Add(data);
                // SaveChanges runs before the children are saved so that the issue row exists when
                // they are written; LastChanged is then read back from the saved entity.
                dbContext.SaveChanges();

                m_lastChanged = data.LastChanged;
                UpdateChildren();
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // The issue row is written only when its own fields changed, but the children are
                // always passed on to UpdateChildren.
                if (IsSelfDirty)
                {
                    var dbContext = dbContextManager.DbContext;
                    var data = new DalEf.InIssue();
                    SetData(data);
                    // Attaches the entity with the LastChanged value last read, then takes the new
                    // value after SaveChanges.
                    data.LastChanged = m_lastChanged;
                    dbContext.AttachAsModified(data);
                    dbContext.SaveChanges();
                    m_lastChanged = data.LastChanged;
                }

                UpdateChildren();
            }
        }

        private void SetData(DalEf.InIssue data)
        {
            data.Id = m_id;
            data.ProjectId = m_projectId;
            // Trimming also writes back into the object's own fields, so after a save Number,
            // From, Subject, EmailMessage and AdviceMemo hold trimmed text; AdviceFileName is
            // stored as is.
            data.Number = m_number = m_number.Trim();
            data.From = m_from = m_from.Trim();
            data.DateCreated = m_dateCreated;
            data.DateReceived = m_dateReceived;
            data.Subject = m_subject = m_subject.Trim();
            data.EmailMessage = m_emailMessage = m_emailMessage.Trim();
            data.AdviceMemo = m_adviceMemo = m_adviceMemo.Trim();
            data.AdviceFileName = m_adviceFileName;
        }

        private void UpdateChildren()
        {
            // If Transmittals was never read or loaded there is nothing to save. The issue is
            // passed as the parent.
            if (FieldManager.FieldExists(TransmittalsProperty))
            DataPortal.UpdateChild(ReadProperty(TransmittalsProperty), this);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deletes its own row by delegating to DataPortal_Delete with the current id.
            DataPortal_Delete(m_id);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = dbContextManager.DbContext;
                // Removes the row by primary key inside the transaction declared above.
                dbContext.DeleteByPK<DalEf.InIssue>(id);
            }
        }

        //---------- Friendly names -------------------------------

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.InIssue; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.InIssues; }
        }
    }
}
