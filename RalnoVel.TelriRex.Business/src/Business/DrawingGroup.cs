/*
 * Holds one named group of drawings that belongs to a job, as an editable CSLA object. The static
 * factories go through the data portal to create, fetch or delete a group. Create gives the group
 * a new Guid and takes its job and project ids. Fetch reads the group row and then builds Items
 * from the job's drawing list. Saving clears the cached list of sibling groups, then writes the
 * group row and the Items children in one transaction scope. A name rule checks uniqueness against
 * that lazily loaded list of groups in the same job. Two command objects return a group id by name
 * and the drawing ids of a group.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using Csla.Rules.CommonRules;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

using ContextManager = Csla.Data.EF6.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Drawing group business class.
    /// </summary>
    [Serializable]
    public class DrawingGroup : CtBusinessBase<DrawingGroup>, IHasId, IHasProjectId, IHasJobId
    {
        #region  Properties

        #region Collections

            /// <summary>
            /// Items is registered as lazy-loaded. DataPortal_Fetch loads it only when the group
            /// has drawings, so the getter is what supplies an empty collection in every other
            /// case.
            /// </summary>
            public static readonly PropertyInfo<DrawingGroupItems> ItemsProperty = RegisterProperty<DrawingGroupItems>(p => p.Items, StringsScb.Drawings, RelationshipTypes.LazyLoad);
            /// <summary>
            /// Collection in this drawing group.
            /// </summary>
            public DrawingGroupItems Items
            {
                get
                {
                    // Reading Items also creates the field, and UpdateChildren checks that same
                    // field. If Items was never read or loaded, saving does not touch the
                    // children.
                    if (!FieldManager.FieldExists(ItemsProperty))
                        LoadProperty<DrawingGroupItems>(ItemsProperty, DrawingGroupItems.NewDrawingGroupItems());
                    return GetProperty<DrawingGroupItems>(ItemsProperty);
                }
            }

            #endregion

            #region Unmanaged

            /// <summary>
            /// A plain property, not registered with the field manager. It is set by create and
            /// fetch, but SetData does not write it; the row stores only JobId.
            /// </summary>
            public System.Guid ProjectId { get; private set; }

            /// <summary>
            /// The row's LastChanged value. It is read at fetch, sent back on the attached entity
            /// in DataPortal_Update, and refreshed from the entity after each SaveChanges.
            /// </summary>
            private DateTime m_lastChanged;

            private Guid m_id;
            public static readonly PropertyInfo<System.Guid> IdProperty = RP<System.Guid>(p => p.Id, StringsBiz.Id);
            /// <summary>
            /// The key value of the object.
            /// </summary>
            [DataObjectField(true, true)]
            public Guid Id
            {
                // Read-only to callers. m_id is set only by DataPortal_Create (a new Guid) or by
                // DataPortal_Fetch.
                get { return GetProperty<Guid>(IdProperty, m_id); }
            }

            private Guid m_jobId;
            public static readonly PropertyInfo<System.Guid> JobIdProperty = RP<System.Guid>(p => p.JobId, StringsScb.Job);
            /// <summary>
            /// Gets the job id that owns this object.
            /// </summary>
            public System.Guid JobId
            {
                get { return GetProperty<System.Guid>(JobIdProperty, m_jobId); }
            }

            #endregion

            #region Managed

            private string m_category = String.Empty;
            public static readonly PropertyInfo<string> CategoryProperty = RP<string>(p => p.Category, StringsBiz.Category);
            /// <summary>
            /// Gets and sets the category for this Drawing Group. The maximum length of this field is 100 chars.
            /// </summary>
            [StringLength(100)]
            public string Category
            {
                get { return GetProperty<string>(CategoryProperty, m_category); }
                set { SetProperty<string>(CategoryProperty, ref m_category, value); }
            }

            private string m_name = String.Empty;
            public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
            /// <summary>
            /// Gets and sets the name for this DrawingGroup. The maximum length of this field is 100 chars.
            /// </summary>
            [Required, StringLength(100)]
            public string Name
            {
                get { return GetProperty<string>(NameProperty, m_name); }
                set { SetProperty<string>(NameProperty, ref m_name, value); }
            }

            private string m_notes = String.Empty;
            public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
            /// <summary>
            /// Gets and sets the notes for this DrawingGroup.
            /// </summary>
            public string Notes
            {
                get { return GetProperty<string>(NotesProperty, m_notes); }
                set { SetProperty<string>(NotesProperty, ref m_notes, value); }
            }

            /// <summary>
            /// NotUndoable keeps the cached list out of n-level undo snapshots. It is built on
            /// demand for m_jobId and reset to null by SaveAsync.
            /// </summary>
            [NotUndoable]
            private DrawingGroupList m_drawingGroupList = null;
            private DrawingGroupList DrawingGroupList
            {
                get
                {
                    // Loads with the current m_jobId. Both DataPortal_Create overloads set m_jobId
                    // before CheckRules, so the name rule never loads the list for an unset job.
                    if (m_drawingGroupList == null)
                        m_drawingGroupList = DrawingGroupList.GetListByJob(m_jobId);
                    return m_drawingGroupList;
                }
            }

            #endregion

            internal static string NewDrawingGroupName
            {
                // The placeholder name for unsaved groups: StringsBiz.NewObject formatted with the
                // lowercased type name. ToString and the default DrawingGroupInfo constructor both
                // use it.
                get { return String.Format(StringsBiz.NewObject, StringsCtb.DrawingGroup.ToLower()); }
            }

        #endregion

        #region  Business Methods

            #region ToString

                /// <summary>
                /// Dropping the cached list before the save means the next name check reloads it,
                /// so it sees groups saved since the list was first read.
                /// </summary>
                protected override System.Threading.Tasks.Task<DrawingGroup> SaveAsync(bool forceUpdate, object userState, bool isSync)
                {
                    m_drawingGroupList = null;
                    return base.SaveAsync(forceUpdate, userState, isSync);
                }

                /// <summary>
                /// Returns the trimmed name. If the trimmed name is empty, a new group returns the
                /// placeholder name and a fetched group returns StringsCtb.DrawingGroup. For
                /// example, the name "  " on a fetched group gives the type name.
                /// </summary>
                public override string ToString()
                {
                    string s = m_name.Trim();
                    if (s != String.Empty)
                        return s;
                    else if (IsNew)
                        return NewDrawingGroupName;
                    return StringsCtb.DrawingGroup;
                }

            #endregion

            protected override void AddBusinessRules()
            {
                base.AddBusinessRules();
                // Tied to NameProperty, so the rule runs whenever Name is set and on every
                // CheckRules call.
                BusinessRules.AddRule(new ValidateNameRule { PrimaryProperty = NameProperty });
            }

            private class ValidateNameRule : Csla.Rules.BusinessRule
            {
                protected override void Execute(Csla.Rules.IRuleContext context)
                {
                    DrawingGroup target = (DrawingGroup)context.Target;
                    // Reads the untrimmed field. An empty name is left to the Required attribute,
                    // but a name of only spaces is not empty and is still looked up.
                    string name = target.m_name;
                    if (name == String.Empty)
                        return;

                    DrawingGroupList list = null;
                    // A data portal failure while loading the sibling list becomes this rule's
                    // error text instead of escaping from the rule.
                    try { list = target.DrawingGroupList; }
                    catch (DataPortalException e)
                    {
                        context.AddErrorResult(e.ToString());
                        return;
                    }

                    var info = list.GetDrawingGroupInfo(name);
                    if (info == null)
                        return;

                    // A match with the same id is this group itself, for example a saved group
                    // being checked again, so it is not a conflict. A new group has a fresh Guid,
                    // so any match it finds is another group.
                    if (info.Id != target.m_id)
                        context.AddErrorResult(String.Format(StringsCtb.IsNotUniqueInJob, StringsBiz.Name)); // name is already in use
                }
            }

        #endregion

        #region  Factory Methods

        /// <summary>
        /// Serializable so it can cross the data portal. It selects the
        /// DataPortal_Create(CriteriaNew) overload.
        /// </summary>
        [Serializable]
        private class CriteriaNew
        {
            public System.Guid ProjectId { get; private set; }
            public System.Guid JobId { get; private set; }
            public CriteriaNew(System.Guid projectId, System.Guid jobId)
            {
                ProjectId = projectId;
                JobId = jobId;
            }
        }

        #region Factory Methods

        public static DrawingGroup NewDrawingGroup(Job job)
        {
            // The data portal routes a Job argument to DataPortal_Create(Job).
            return DataPortal.Create<DrawingGroup>(job);
        }

        public static DrawingGroup NewDrawingGroup(System.Guid projectId, System.Guid jobId)
        {
            CriteriaNew c = new CriteriaNew(projectId, jobId);
            return DataPortal.Create<DrawingGroup>(c);
        }

        public static DrawingGroup GetDrawingGroup(Guid id)
        {
            return DataPortal.Fetch<DrawingGroup>(id);
        }

        public static async System.Threading.Tasks.Task<DrawingGroup> GetDrawingGroupAsync(Guid id)
        {
            return await DataPortal.FetchAsync<DrawingGroup>(id);
        }

        public static void DeleteDrawingGroup(Guid id)
        {
            DataPortal.Delete<DrawingGroup>(id);
        }

        public static async System.Threading.Tasks.Task DeleteDrawingGroupAsync(Guid id)
        {
            await DataPortal.DeleteAsync<DrawingGroup>(id);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances come only through the factories and the data portal.
        /// </summary>
        private DrawingGroup() { }

        #endregion

        #endregion

        #region Data Access

            private void DataPortal_Create(Job job)
            {
                m_id = Guid.NewGuid();
                m_jobId = job.Id;
                ProjectId = job.ProjectId;
                // Running the rules at once lets a new group with an empty name start out invalid,
                // so the error shows before any edit.
                BusinessRules.CheckRules();
            }

            private void DataPortal_Create(CriteriaNew criteria)
            {
                m_id = Guid.NewGuid();
                m_jobId = criteria.JobId;
                ProjectId = criteria.ProjectId;
                BusinessRules.CheckRules();
            }

            /// <summary>
            /// The group row, then its items: the drawings of its job (with their titles) that the
            /// group holds, by number.
            /// </summary>
            private void DataPortal_Fetch(Guid id)
            {
                Guid[] drawingIds;
                using (var ctx = ContextManager.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    var db = ctx.DbContext;
                    var data = db.DrawingGroups.Where(g => g.Id == id)
                        .Select(g => new { g.Id, g.JobId, g.Job.JobBase.ProjectId, g.Category, g.Name, g.Notes, g.LastChanged }).Single();
                    m_id = data.Id;
                    m_jobId = data.JobId;
                    ProjectId = data.ProjectId;
                    m_category = data.Category;
                    m_name = data.Name;
                    m_notes = data.Notes;
                    m_lastChanged = data.LastChanged;
                    // The drawing ids are read while the context is still open. Everything after
                    // this point works on the in-memory array.
                    drawingIds = db.DrawingGroupItems.Where(i => i.DrawingGroupId == id).Select(i => i.DrawingId).ToArray();
                }
                // With no drawings, Items stays unloaded and the getter will create an empty
                // collection.
                if (drawingIds.Length == 0)
                    return;
                // Loads the job and its whole lite drawing list, then keeps only the drawings
                // whose ids are in the group. A stored id that is not in that list yields no item.
                var items = DrawingLiteList.GetList(Job.GetJob(m_jobId))
                    .Where(d => drawingIds.Contains(d.Id))
                    .Select(d => new DrawingGroupItemData(m_id, d))
                    .ToArray();
                LoadProperty(ItemsProperty, DrawingGroupItems.GetDrawingGroupItems(items));
            }

            /// <summary>
            /// The group row is saved first so its LastChanged comes back before the children are
            /// written. Batched child changes are flushed next, and the scope is completed only
            /// after both succeed. An exception leaves the scope uncompleted, so the work is not
            /// committed.
            /// </summary>
            [Transactional(TransactionalTypes.TransactionScope)]
            protected override void DataPortal_Insert()
            {
                using (var ctx = ContextManager.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    var db = ctx.DbContext;

                    var dbObject = new DalEf.DrawingGroup();
                    SetData(dbObject);

                    // With TransactionScopeOption.Required, this scope joins the ambient scope
                    // opened for the Transactional attribute rather than starting a separate one.
                    using (var transaction = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required))
                    {
                        db.DrawingGroups.Add(dbObject);
                        db.SaveChanges();
                        m_lastChanged = dbObject.LastChanged;
                        UpdateChildren();
                        db.BatchProcessor.SaveChanges();
                        transaction.Complete();
                    }
                }
            }

            [Transactional(TransactionalTypes.TransactionScope)]
            protected override void DataPortal_Update()
            {
                using (var ctx = ContextManager.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    using (var transaction = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required))
                    {
                        var db = ctx.DbContext;
                        // The row is written only when the group's own fields changed. A save that
                        // changes only Items skips the row and keeps m_lastChanged as it was.
                        if (IsSelfDirty)
                        {
                            // Builds a detached entity from the fields and attaches it as
                            // modified, so every column that SetData fills is written without
                            // reading the row first.
                            var dbObject = new DalEf.DrawingGroup();
                            SetData(dbObject);
                            dbObject.LastChanged = m_lastChanged;

                            db.AttachAsModified(dbObject);
                            db.SaveChanges();
                            m_lastChanged = dbObject.LastChanged;
                        }
                        UpdateChildren();
                        db.BatchProcessor.SaveChanges();
                        transaction.Complete();
                    }
                }
            }

            /// <summary>
            /// Trims category, name and notes and stores the trimmed text back in the fields, so
            /// after a save the object holds what the row holds. For example, Name " A1 " is saved
            /// and kept as "A1". The fields are assigned directly, so no rule runs on the trimmed
            /// values.
            /// </summary>
            private void SetData(DalEf.DrawingGroup data)
            {
                data.Id = m_id;
                data.JobId = m_jobId;
                data.Category = m_category = m_category.Trim();
                data.Name = m_name = m_name.Trim();
                data.Notes = m_notes = m_notes.Trim();
            }

            private void UpdateChildren()
            {
                if (FieldManager.FieldExists(ItemsProperty))
                    DataPortal.UpdateChild(ReadProperty<DrawingGroupItems>(ItemsProperty), this);
            }

            [Transactional(TransactionalTypes.TransactionScope)]
            protected override void DataPortal_DeleteSelf()
            {
                // Deleting an object already in memory goes through the same delete-by-id path as
                // DeleteDrawingGroup.
                DataPortal_Delete(m_id);
            }

            [Transactional(TransactionalTypes.TransactionScope)]
            private void DataPortal_Delete(Guid id)
            {
                using (var ctx = ContextManager.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    ctx.DbContext.DeleteByPK<DalEf.DrawingGroup>(id);
                }
            }

        #endregion

        #region Retrieval

        /// <summary>
        /// Finds the first group whose stored name equals the given string exactly. The query is
        /// not limited to one job and has no ordering, so when several groups share the name the
        /// query does not fix which id comes back.
        /// </summary>
        [Serializable]
        private class CommandGetId : Csla.CommandBase<CommandGetId>
        {
            private string m_name;

            public Guid? Id { get; private set; }

            public CommandGetId(string name)
            {
                m_name = name;
            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = ContextManager.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    // The cast to Guid? makes FirstOrDefault return null rather than Guid.Empty
                    // when nothing matches.
                    var q = ctx.DbContext.DrawingGroups.Where(g => g.Name == m_name).Select(g => (Guid?)g.Id);
                    this.Id = q.FirstOrDefault();
                }
            }
        }

        public static System.Guid? GetId(string name)
        {
            var command = new CommandGetId(name);
            // Reads Id from the instance the data portal returns, not from the one passed in.
            command = DataPortal.Execute<CommandGetId>(command);
            return command.Id;
        }

        [Serializable]
        private class CommandGetDrawingIds : Csla.CommandBase<CommandGetDrawingIds>
        {
            private Guid m_drawingGroupId;
            public Guid[] DrawingIds { get; private set; }

            public CommandGetDrawingIds(Guid drawingGroupId)
            {
                m_drawingGroupId = drawingGroupId;
            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = ContextManager.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    var ids = ctx.DbContext.DrawingGroupItems.Where(i => i.DrawingGroupId == m_drawingGroupId).Select(i => i.DrawingId);
                    // Returns an empty array when the group has no items or the id is unknown.
                    DrawingIds = ids.ToArray();
                }
            }
        }

        public static Guid[] GetDrawingIds(System.Guid drawingGroupId)
        {
            var command = new CommandGetDrawingIds(drawingGroupId);
            command = DataPortal.Execute<CommandGetDrawingIds>(command);
            return command.DrawingIds;
        }

        #endregion

        #region Overrides

            /// <summary>
            /// The singular and plural display names come from the StringsCtb resources.
            /// </summary>
            protected override string FriendlyNameSingular
            {
                get { return StringsCtb.DrawingGroup; }
            }

            protected override string FriendlyNamePlural
            {
                get { return StringsCtb.DrawingGroups; }
            }

        #endregion
    }
}
