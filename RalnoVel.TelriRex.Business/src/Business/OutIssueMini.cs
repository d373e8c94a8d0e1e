/*
 * Loads a project's out issues as lightweight items through the CSLA data portal and writes back
 * only their category. OutIssueMinis.DataPortal_Fetch queries the EF context and orders rows by
 * number, then by alternative number. It builds each OutIssueMini with FetchChild, which works out
 * the display number and the category sort key. On save, DataPortal_Update opens a
 * DbContextManager scope before the children's Child_Update runs. Each child attaches a stub
 * entity, sets only Category and saves, then keeps the LastChanged value it got back for its next
 * save.
 */
using System;
using System.Linq;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class OutIssueMini : CtCategoryBusinessBase<OutIssueMini>
    {
        #region PropertyInfo

        public static readonly PropertyInfo<string> NumberProperty = RP(p => p.Number, StringsBiz.Number);
        public static readonly PropertyInfo<MultiValueSortItem> CategoryNumberProperty = RP(p => p.CategoryNumber);

        #endregion

        #region Fields

        /// <summary>
        /// LastChanged as read with the row. It goes on the attached entity at save and is replaced
        /// by the entity's value after SaveChanges.
        /// </summary>
        private DateTime m_lastChanged;

        #endregion

        #region Properties

        public Guid Id { get; private set; }
        public Guid ProjectId { get; private set; }
        public string Number { get; private set; }
        public DateTime Date { get; private set; }
        public string Subject { get; private set; }
        public string AdviceMemo { get; private set; }
        public bool UseDrawingAlternativeNumbers { get; private set; }
        public bool IsCancelled { get; private set; }
        private OutIssueMinis Collection => Parent as OutIssueMinis;

        #endregion

        #region ToString

        public override string ToString()
        {
            return Number.ToString();
        }

        #endregion

        #region Category

        public MultiValueSortItem CategoryNumber { get; private set; }

        /// <summary>
        /// Rebuilds the sort key from CategoryOrNone and raises a change notification for
        /// CategoryNumberProperty, so views bound to the sort key see the new category.
        /// </summary>
        protected override void OnCategoryChanged()
        {
            base.OnCategoryChanged();
            CategoryNumber.UpdateValue(CategoryOrNone);
            OnPropertyChanged(CategoryNumberProperty);
        }

        #endregion

        #region LastChanged

        internal DateTime LastChanged => m_lastChanged;

        #endregion

        #region Data Access

        protected override string FriendlyNameSingular => StringsCtb.OutIssue;

        protected override string FriendlyNamePlural => StringsCtb.OutIssues;

        internal static OutIssueMini GetOutIssueMini(Guid id, Guid projectId, string projectNumber, string category, int number, string alternativeNumber, DateTime dateUtc, string subject, string adviceMemo, bool useDrawingAlternativeNumbers, bool isCancelled, DateTime lastChanged)
        {
            return DataPortal.FetchChild<OutIssueMini>(id, projectId, projectNumber, category, number, alternativeNumber, dateUtc, subject, adviceMemo, useDrawingAlternativeNumbers, isCancelled, lastChanged);
        }

        /// <summary>
        /// Only copies arguments into state, with no database access, so it runs in the caller's
        /// process.
        /// </summary>
        [RunLocal]
        void Child_Fetch(Guid id, Guid projectId, string projectNumber, string category, int number, string alternativeNumber, DateTime dateUtc, string subject, string adviceMemo, bool useDrawingAlternativeNumbers, bool isCancelled, DateTime lastChanged)
        {
            Id = id;
            ProjectId = projectId;
            Number = OutIssue.GetNumberOrAlternativeNumber(projectNumber, number, alternativeNumber);
            // Sets the backing field directly, and CategoryNumber is then built explicitly from
            // it.
            m_category = category;
            CategoryNumber = CategoryHelper.NewCategorySort(category, Number);
            // A Kind of Unspecified, as is usual from EF, is treated as UTC by ToLocalTime.
            Date = dateUtc.ToLocalTime();
            Subject = subject;
            AdviceMemo = adviceMemo;
            UseDrawingAlternativeNumbers = useDrawingAlternativeNumbers;
            IsCancelled = isCancelled;
            m_lastChanged = lastChanged;
        }

        private void Child_Update()
        {
            using (var context = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = context.DbContext;

                // The stub starts with Category null so that, once attached as unchanged,
                // assigning m_category is a change EF tracks. Only Category is then written,
                // unless m_category is also null.
                var line = new DalEf.OutIssue { Id = Id, Category = null, LastChanged = m_lastChanged };
                dbContext.OutIssues.Attach(line);

                line.Category = m_category;

                dbContext.SaveChanges();
                // Keeps the value the entity holds after SaveChanges, so the next update sends it.
                m_lastChanged = line.LastChanged;
            }
        }

        #endregion
    }

    [Serializable]
    public class OutIssueMinis : CoreBusinessListBase<OutIssueMinis, OutIssueMini>
    {
        #region Properties

        public Guid ProjectId { get; private set; }

        #endregion

        #region GetOutIssueMini

        /// <summary>
        /// Linear scan by Id that returns null when no item matches.
        /// </summary>
        public OutIssueMini GetOutIssueMini(Guid id)
        {
            foreach (var outIssueMini in this)
                if (outIssueMini.Id == id)
                    return outIssueMini;
            return null;
        }

        #endregion

        #region Data Access

        [Serializable]
        class Criteria : CriteriaBase<Criteria>
        {
            #region Properties

            public Guid ProjectId { get; private set; }
            public Guid[] OutIssueIds { get; private set; }
            #endregion

            #region Constructors

            public Criteria(Guid projectId, Guid[] outIssueIds)
            {
                ProjectId = projectId;
                // A null id list becomes empty, which the fetch treats as "every issue of the
                // project".
                if (outIssueIds == null)
                    OutIssueIds = new Guid[0];
                else
                    OutIssueIds = outIssueIds;
            }
            #endregion
        }

        public static OutIssueMinis GetOutIssueMinis(Guid projectId)
        {
            return GetOutIssueMinis(projectId, null);
        }

        public static OutIssueMinis GetOutIssueMinis(Guid projectId, Guid[] outIssueIds)
        {
            return DataPortal.Fetch<OutIssueMinis>(new Criteria(projectId, outIssueIds));
        }

        /// <summary>
        /// The project's issues (only the given ones when ids are given), in number order.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            ProjectId = criteria.ProjectId;
            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                Guid projectId = criteria.ProjectId;
                Guid[] ids = criteria.OutIssueIds;
                var query = context.OutIssues.Where(i => i.ProjectId == projectId);
                // Filters on the given ids only when there are any. Contains on the array becomes
                // an IN list in the SQL.
                if (ids.Length > 0)
                    query = query.Where(i => ids.Contains(i.Id));
                // Sorts by the integer Number first, so 3/"A", 3/"B" and then 4/null come out in
                // that order.
                var rows = query.OrderBy(i => i.Number).ThenBy(i => i.AlternativeNumber).Select(i => new
                {
                    i.Id, i.ProjectId, ProjectNumber = i.Project.ProjectBase.Number, i.Category, i.Number, i.AlternativeNumber,
                    i.Date, i.Subject, i.AdviceMemo, i.UseDrawingAlternativeNumbers, i.IsCancelled, i.LastChanged,
                }).ToArray();
                foreach (var r in rows)
                    Add(OutIssueMini.GetOutIssueMini(r.Id, r.ProjectId, r.ProjectNumber, r.Category ?? string.Empty, r.Number, r.AlternativeNumber,
                        r.Date, r.Subject, r.AdviceMemo, r.UseDrawingAlternativeNumbers, r.IsCancelled, r.LastChanged));
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Manual means no transaction is opened by the portal around this update.
        /// </summary>
        [Transactional(TransactionalTypes.Manual)]
        protected override void DataPortal_Update()
        {
            // Opens the shared manager here, so GetManager in each child's Child_Update reuses the
            // same context while this scope is open.
            using (var context = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Runs the base list child update, which calls Child_Update on the child items.
                Child_Update();
            }
        }
        #endregion
    }

    public class OutIssueNumberAlternativeNumberDto
    {
        public int Number { get; set; }
        public string AlternativeNumber { get; set; }
    }
}
