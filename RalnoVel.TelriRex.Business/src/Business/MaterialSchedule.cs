/*
 * A CSLA root business object for a material schedule: an id, a drawing id, a layout path, a
 * version and a lazily created child list of items. Its factory methods go through the DataPortal.
 * Create fills fields locally. Fetch reads one row and its item rows through the shared EF context
 * manager. Insert and Update write the row, then save the children and flush the context's
 * BatchProcessor, all inside one TransactionScope. State lives in private fields that GetProperty
 * reads and SetData copies into the data entity. A nested command deletes only the items of a
 * schedule and leaves the schedule row in place.
 */
using Csla;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Dravidor.Data.Ef;
using Dravidor.Business;
using Dravidor.Business.Csla;

using DalEf = RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using Csla.Data.EntityFrameworkCore;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class MaterialSchedule : CtBusinessBase<MaterialSchedule>, IHasId
    {
        /// <summary>
        /// Backing fields for the registered properties; only Version has a public setter, and the
        /// rest are filled by DataPortal_Create and DataPortal_Fetch.
        /// </summary>
        private Guid m_id;
        private Guid m_drawingId;
        /// <summary>
        /// Not exposed as a property; it is read from the entity after fetch and after each save,
        /// and is written back on update.
        /// </summary>
        private DateTime m_lastChanged;
        private string m_layoutPath = string.Empty;
        /// <summary>
        /// New objects start at version 0 until a caller sets it.
        /// </summary>
        private int m_version = 0;

        #region Properties

        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        /// <summary>
        /// Marks Id as primary key and identity for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectFieldAttribute(true, true)]
        public Guid Id
        {
            get
            {
                return GetProperty(IdProperty, m_id);
            }
        }

        public static readonly PropertyInfo<Guid> DrawingIdProperty = RP<Guid>(p => p.DrawingId, StringsCtb.DrawingId);
        public Guid DrawingId
        {
            get
            {
                return GetProperty(DrawingIdProperty, m_drawingId);
            }
        }

        public static readonly PropertyInfo<string> LayoutPathProperty = RP<string>(p => p.LayoutPath, StringsCtb.LayoutPath);
        [Required]
        public string LayoutPath
        {
            get
            {
                return GetProperty(LayoutPathProperty, m_layoutPath);
            }
        }

        public static readonly PropertyInfo<int> VersionProperty = RP<int>(p => p.Version, StringsBiz.Version);
        public int Version
        {
            get
            {
                return GetProperty(VersionProperty, m_version);
            }
            set
            {
                // SetProperty marks the object dirty when the value changes, which makes
                // IsSelfDirty true so DataPortal_Update rewrites the row.
                SetProperty(VersionProperty, ref m_version, value);
            }
        }

        /// <summary>
        /// LazyLoad means the child field does not exist until it is loaded by fetch or first read
        /// through Items.
        /// </summary>
        public static readonly PropertyInfo<MaterialScheduleItems> ItemsProperty = RegisterProperty<MaterialScheduleItems>(p => p.Items, StringsCtb.Materials, RelationshipTypes.LazyLoad);
        public MaterialScheduleItems Items
        {
            get
            {
                // For a new object the first read creates an empty list; a fetched object already
                // has the list loaded, so this branch is skipped.
                if (!FieldManager.FieldExists( ItemsProperty))
                    LoadProperty(ItemsProperty, MaterialScheduleItems.NewMaterialScheduleItems());

                return GetProperty(ItemsProperty);
            }
        }

        protected override string FriendlyNameSingular
        {
            get
            {
                return StringsCtb.MaterialList;
            }
        }

        protected override string FriendlyNamePlural
        {
            get
            {
                return StringsCtb.MaterialLists;
            }
        }

        /// <summary>
        /// Reads the field directly rather than going through GetProperty.
        /// </summary>
        public override String ToString()
        {
            return m_layoutPath;
        }
        #endregion

        protected override void  AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #region Factory Methods
        /// <summary>
        /// Carries the two creation arguments from NewMaterialSchedule through DataPortal.Create
        /// into DataPortal_Create; Serializable so it can cross a remote data portal.
        /// </summary>
        [Serializable]
        private class CriteriaNew
        {
            public Guid DrawingId
            {
                get;
                private set;
            }
            public string LayoutPath
            {
                get;
                private set;
            }

            public CriteriaNew(Guid drawingId, string layoutPath)
            {
                DrawingId = drawingId;
                LayoutPath = layoutPath;
            }
        }


        /// <summary>
        /// Factory method. Creates a new <see cref="MaterialSchedule"/> object, which is a root object.
        /// </summary>
        /// <returns>A reference to a <see cref="MaterialSchedule"/> object.</returns>
        public static MaterialSchedule NewMaterialSchedule(Guid drawingId, string layoutPath)
        {
             return DataPortal.Create<MaterialSchedule>(new CriteriaNew(drawingId, layoutPath));
        }


        /// <summary>
        /// Factory method. Gets the specified <see cref="MaterialSchedule"/> object based on its identifying criteria.
        /// </summary>
        /// <param name="id">The values of the identifying criteria.</param>
        /// <returns>A reference to a <see cref="MaterialSchedule"/> object.</returns>
        public static MaterialSchedule GetMaterialSchedule(Guid id)
        {
            // DataPortal_Fetch uses Single, so an id with no matching row makes the fetch throw.
            return DataPortal.Fetch<MaterialSchedule>(id);
        }



        /// <summary>
        /// Factory method. Deletes the specified <see cref="MaterialSchedule"/> object based on its identifying criteria.
        /// </summary>
        /// <param name="id">The values of the identifying criteria.</param>
        public static void DeleteMaterialSchedule(Guid id)
        {
            // Deletes by id without loading the object first.
            DataPortal.Delete<MaterialSchedule>(id);
        }
	
	    #endregion
	
	    #region Data Access
	
	    /// <summary>
	    /// RunLocal keeps creation on the client; it touches no database.
	    /// </summary>
	    [RunLocal]
	    private void DataPortal_Create(CriteriaNew criteria)
	    {
		    // The id is generated here, so it is known before any insert and is written by
		    // SetData.
		    m_id = Guid.NewGuid();

            m_drawingId = criteria.DrawingId;

            m_layoutPath = criteria.LayoutPath;

            // Force rules to run
            BusinessRules.CheckRules();
        }
	
	    private void DataPortal_Fetch(Guid id)
	    {
		    // GetManager returns a context shared by nested callers with the same connection
		    // string; it is released when the using block ends.
		    using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
		    {
				// Load the data entity
				DalEf.MaterialSchedule data = ((from s in ctx.DbContext.MaterialSchedules
							  where s.Id == id
							  select s).Single());

            // Load the values
            m_id = data.Id;
            m_drawingId = data.DrawingId;

            m_layoutPath = data.LayoutPath;
            m_version = data.Version;
            m_lastChanged = data.LastChanged;

            // Items are built from the entity's MaterialScheduleItems navigation collection.
            LoadProperty(ItemsProperty, MaterialScheduleItems.GetMaterialScheduleItems(data.MaterialScheduleItems.ToArray()));
            }
        }
	
	    [Transactional(TransactionalTypes.EnterpriseServices)]
	    protected override void DataPortal_Insert()
	    {
		    using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
		    {
			    // Required joins an ambient transaction if one exists; the scope times out after
			    // 15 minutes.
			    using (var transactionScope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, TimeSpan.FromMinutes(15)))
			    {
					// Create the data entity and populate its values
					var ctx2 = ctx.DbContext;
					DalEf.MaterialSchedule data = new DalEf.MaterialSchedule();

					// Copies id, drawing id, layout path and version; LastChanged is read back
					// after the save instead.
					SetData(data);

					// Insert the data entity				
					ctx2.MaterialSchedules.Add(data);

					// Save the changes to the database				
					ctx2.SaveChanges();

					// Update new field values
					m_lastChanged = data.LastChanged;

					// Runs after the parent row has been saved, so the children are written after
					// the schedule row they belong to.
					UpdateChildren();

					// Runs after the children have been updated and before Complete, so its writes
					// fall inside the same transaction.
					ctx2.BatchProcessor.SaveChanges();

					// Commit the transaction
					transactionScope.Complete();
			    }
		    }
	    }
	
	    [Transactional(TransactionalTypes.TransactionScope)]
	    protected override void DataPortal_Update()
	    {
		    using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
		    {
			    using (var transactionScope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, TimeSpan.FromMinutes(15)))
			    {
					var ctx2 = ctx.DbContext;

					// IsSelfDirty covers only this object's own fields; when only items changed,
					// the row is not rewritten but the children are still saved below.
					if (IsSelfDirty)
	                {
						// Create the data entity and populate its values
						DalEf.MaterialSchedule data = new DalEf.MaterialSchedule();

						SetData(data);
						// SetData does not copy LastChanged, so the value from the fetch or last
						// save is set here before the entity is attached as modified.
						data.LastChanged = m_lastChanged;

						// Update the data entity
						ctx2.AttachAsModified(data);

						// Save the changes to the database
						ctx2.SaveChanges();

						// Update new field values
						m_lastChanged = data.LastChanged;
					}

					UpdateChildren();

					ctx2.BatchProcessor.SaveChanges();

					// Commit the transaction
					transactionScope.Complete();
			    }
		    }
	    }

	    /// <summary>
	    /// Copies four fields into the entity; LastChanged is handled by the callers.
	    /// </summary>
	    private void SetData(DalEf.MaterialSchedule data)
	    {
		    // Set the data entity values with the object values
		    data.Id = m_id;

		    data.DrawingId = m_drawingId;

		    data.LayoutPath = m_layoutPath;

		    data.Version = m_version;
	    }
	
	    /// <summary>
	    /// If Items was never read or loaded, the field does not exist and no child update is made.
	    /// </summary>
	    private void UpdateChildren()
	    {
		    // Update child properties
		    if (FieldManager.FieldExists(ItemsProperty))
			    DataPortal.UpdateChild(ReadProperty(ItemsProperty), this);
	    }
	
	    [Transactional(TransactionalTypes.TransactionScope)]
	    protected override void DataPortal_DeleteSelf()
	    {
		    // Deletes this object's own row using the same path as the static
		    // DeleteMaterialSchedule.
		    DataPortal_Delete(m_id);
	    }

	    [Transactional(TransactionalTypes.TransactionScope)]
	    private void DataPortal_Delete(Guid id)
	    {
		    using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
		    {
				// Deletes the row by primary key without loading it.
				ctx.DbContext.DeleteByPK<DalEf.MaterialSchedule>(id);
		    }
	    }
	
	    #endregion	

        #region Commands

        /// <summary>
        /// Deletes only the items of the given schedule through a command; the schedule row stays.
        /// </summary>
        public static void DeleteMaterials(Guid materialScheduleId)
        {
            CommandDeleteMaterials.DeleteMaterials(materialScheduleId);
        }

        /// <summary>
        /// A CSLA command carrying one schedule id to DataPortal_Execute, which runs the delete.
        /// </summary>
        [Serializable]
        private class CommandDeleteMaterials : CslaCommandBase<CommandDeleteMaterials>
        {
            /// <summary>
            /// The command object Id
            /// </summary>
            public Guid MaterialScheduleId
            {
                get;
                private set;
            }

  
			public static void DeleteMaterials(Guid materialScheduleId)
			{
				var cmd = new CommandDeleteMaterials(materialScheduleId);
				DataPortal.Execute(cmd);
			}

            public static async System.Threading.Tasks.Task DeleteMaterialsAsync(Guid materialScheduleId)
			{
				var cmd = new CommandDeleteMaterials(materialScheduleId);
				await DataPortal.ExecuteAsync(cmd);
			}

            private void Create(Guid materialScheduleId)
            {
                MaterialScheduleId = materialScheduleId;
            }

            private CommandDeleteMaterials(Guid materialScheduleId)
            {
                Create(materialScheduleId);
            }

            /// <summary>
            /// Parameterless constructor for the data portal; the factory methods use the private
            /// constructor that sets the id.
            /// </summary>
            public CommandDeleteMaterials()
            {
            }

            [Transactional(TransactionalTypes.TransactionScope)]
            protected override void DataPortal_Execute() 
            {
                // Opens its own context instead of the shared one from DbContextManager; it is
                // disposed when the block ends.
                using (DalEf.EfDbContext ctx = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    ctx.MaterialScheduleItemDelete(MaterialScheduleId);
                }
            }
        }

        #endregion
    }
}
