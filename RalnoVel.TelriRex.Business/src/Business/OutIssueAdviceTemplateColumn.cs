/*
 * Represents one column of an out-issue advice template as an editable child object. A column has
 * a name, a byte width, a left-border flag and a sort order, and is keyed by a Guid created on the
 * client. The parent collection creates columns through NewOutIssueAdviceTemplateColumn and loads
 * them through GetOutIssueAdviceTemplateColumn. When the parent is saved, the CSLA data portal
 * calls Child_Insert, Child_Update or Child_DeleteSelf. Inserts and updates both use SetData to
 * copy fields onto an Entity Framework row, and each write copies LastChanged back so the next
 * update carries the value the database last returned.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Csla;
using Csla.Core;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Data.Ef;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class OutIssueAdviceTemplateColumn : SortOrderBusinessBase<OutIssueAdviceTemplateColumn>
    {
        /// <summary>
        /// Set only in Child_Create or Child_Fetch; the property has no setter, so the key stays
        /// fixed for the object's life.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        [DataObjectField(true, true)]
        public Guid Id { get { return GetProperty(IdProperty, m_id); } }
        private Guid m_id;

        /// <summary>
        /// Filled from the database on fetch or from the parent's Id in Child_Insert, so a column
        /// that has never been inserted holds Guid.Empty here.
        /// </summary>
        public static readonly PropertyInfo<Guid> OutIssueAdviceTemplateIdProperty = RP<Guid>(p => p.OutIssueAdviceTemplateId, StringsCtb.OutIssueAdviceTemplate);
        public Guid OutIssueAdviceTemplateId { get { return GetProperty(OutIssueAdviceTemplateIdProperty, m_outIssueAdviceTemplateId); } }
        private Guid m_outIssueAdviceTemplateId;

        /// <summary>
        /// Not exposed as a property; it is read on fetch, refreshed after every save and sent back
        /// with each update.
        /// </summary>
        private DateTime m_lastChanged;

        #region Parents & Ancestors

        public OutIssueAdviceTemplateColumns OutIssueAdviceTemplateColumns { get { return Parent as OutIssueAdviceTemplateColumns; } }

        /// <summary>
        /// Walks from column to collection to template, and returns null while the column is not
        /// held in a collection.
        /// </summary>
        public OutIssueAdviceTemplate OutIssueAdviceTemplate
        {
            get
            {
                var outIssueAdviceTemplateColumns = OutIssueAdviceTemplateColumns;
                return outIssueAdviceTemplateColumns != null ? outIssueAdviceTemplateColumns.OutIssueAdviceTemplate : null;
            }
        }

        #endregion

        #region Business methods

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        [Required]
        [StringLength(50)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }
        private string m_name = string.Empty;

        /// <summary>
        /// Stored as a byte, so the type alone limits widths to the range 0 to 255.
        /// </summary>
        public static readonly PropertyInfo<byte> WidthProperty = RP<byte>(p => p.Width, StringsCtb.Width);
        public byte Width
        {
            get { return GetProperty(WidthProperty, m_width); }
            set { SetProperty(WidthProperty, ref m_width, value); }
        }
        private byte m_width;

        private static PropertyInfo<bool> HasLeftBorderProperty = RP<bool>(p => p.HasLeftBorder, StringsCtb.LeftBorder);
        public bool HasLeftBorder
        {
            get { return GetProperty(HasLeftBorderProperty, m_hasLeftBorder); }
            set { SetProperty(HasLeftBorderProperty, ref m_hasLeftBorder, value); }
        }
        private bool m_hasLeftBorder;

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Trims Name before the base save runs, so "  Title " becomes "Title".
        /// </summary>
        protected override Task<OutIssueAdviceTemplateColumn> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            m_name = m_name.Trim();
            return base.SaveAsync(forceUpdate, userState, isSync);
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion

        #region Factory Methods

        internal static OutIssueAdviceTemplateColumn NewOutIssueAdviceTemplateColumn()
        {
            return DataPortal.CreateChild<OutIssueAdviceTemplateColumn>();
        }

        internal static OutIssueAdviceTemplateColumn GetOutIssueAdviceTemplateColumn(DalEf.OutIssueAdviceTemplateColumn data)
        {
            return DataPortal.FetchChild<OutIssueAdviceTemplateColumn>(data);
        }

        /// <summary>
        /// RunLocal keeps creation on the calling side. The new Guid is the row key that SetData
        /// and Child_DeleteSelf use later, and checking rules at once gives a fresh column its
        /// validation state before any edit.
        /// </summary>
        [RunLocal]
        protected override void Child_Create()
        {
            m_id = Guid.NewGuid();
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// Writes the backing fields directly rather than through SetProperty, so loading a row
        /// raises no property-change notifications.
        /// </summary>
        private void Child_Fetch(DalEf.OutIssueAdviceTemplateColumn data)
        {
            m_id = data.Id;
            m_outIssueAdviceTemplateId = data.OutIssueAdviceTemplateId;
            m_name = data.Name;
            m_width = data.Width;
            m_hasLeftBorder = data.HasLeftBorder;
            m_sortOrder = data.SortOrder;
            m_lastChanged = data.LastChanged;
        }

        /// <summary>
        /// Called with the parent template, whose Id becomes the foreign key before SetData copies
        /// it onto the new row.
        /// </summary>
        private void Child_Insert(OutIssueAdviceTemplate outIssueAdviceTemplate)
        {
            m_outIssueAdviceTemplateId = outIssueAdviceTemplate.Id;
            
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dalManager = ctx.DbContext;
                var data = new DalEf.OutIssueAdviceTemplateColumn();
                SetData(data);
                dalManager.OutIssueAdviceTemplateColumns.Add(data);
                dalManager.SaveChanges();
                // Takes LastChanged from the entity after SaveChanges, so a following Child_Update
                // sends the value this save produced.
                m_lastChanged = data.LastChanged;
            }
        }

        private void Child_Update(OutIssueAdviceTemplate outIssueAdviceTemplate)
        {
            // Columns with no changes of their own skip the database entirely.
            if (IsSelfDirty)
            {
                using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    var dalManager = ctx.DbContext;
                    // Builds a fresh entity from the fields instead of loading the row, then
                    // attaches it as modified so SaveChanges writes it under the same Id.
                    var data = new DalEf.OutIssueAdviceTemplateColumn();
                    SetData(data);
                    data.LastChanged = m_lastChanged;
                    dalManager.AttachAsModified(data);
                    dalManager.SaveChanges();
                    m_lastChanged = data.LastChanged;
                }
            }
        }

        private void SetData(DalEf.OutIssueAdviceTemplateColumn data)
        {
            data.Id = m_id;
            data.OutIssueAdviceTemplateId = m_outIssueAdviceTemplateId;
            // Trims again and stores the result back in m_name, so the object and the row hold the
            // same trimmed name even when SaveAsync was not the entry point.
            data.Name = m_name = m_name.Trim();
            data.Width = m_width;
            data.HasLeftBorder = m_hasLeftBorder;
            data.SortOrder = m_sortOrder;
        }

        private void Child_DeleteSelf()
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Removes the row by its primary key alone.
                ctx.DbContext.DeleteByPK<DalEf.OutIssueAdviceTemplateColumn>(m_id);
            }
        }

        #endregion

        protected override string FriendlyNameSingular { get { return StringsBiz.Column; } }
        protected override string FriendlyNamePlural { get { return StringsBiz.Columns; } }
    }
}
