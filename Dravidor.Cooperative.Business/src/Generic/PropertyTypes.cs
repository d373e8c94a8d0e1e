/*
 * Loads and saves the whole table of property types as one editable list in name order.
 * PropertyTypes fetches every row into PropertyType children. On save it passes one context to
 * Child_Update inside a transaction scope, so each child's Child_Insert, Child_Update or
 * Child_DeleteSelf runs on that context. A PropertyType holds a name, a data type, a required unit
 * and an optional categorical data type. It maps to and from the data row through NewData and
 * Child_Fetch, and carries the row's LastChanged value in m_lastChanged between saves.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
	/// <summary>
	/// The property types that the properties of generic classes are of, by name, edited together.
	/// </summary>
	[Serializable]
	public class PropertyTypes : CoreBusinessListBase<PropertyTypes, PropertyType>
	{
		public static async Task<PropertyTypes> GetPropertyTypesAsync()
		{
			return await DataPortal.FetchAsync<PropertyTypes>();
		}

		public PropertyTypes()
		{
		}

		public override string ToString()
		{
			return StringsScb.PropertyTypes;
		}

		private void DataPortal_Fetch()
		{
			RaiseListChangedEvents = false;
			using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// ToArray finishes the query before any child is built; the name order is the
				// database's, not that of the trimmed names.
				foreach (var data in manager.DbContext.PropertyTypes.OrderBy(p => p.Name).ToArray())
					Add(DataPortal.FetchChild<PropertyType>(data));
			}
			RaiseListChangedEvents = true;
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			// One transaction covers every insert, update and delete in the list, so a failure in
			// any child rolls back the whole save.
			using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
				Child_Update(manager.DbContext);
		}
	}

	/// <summary>
	/// A property type: its data type, its unit and, for categorical data, the categorical data
	/// type whose codes its values are.
	/// </summary>
	[Serializable]
	public class PropertyType : IdLastChangedBusinessBase<PropertyType>
	{
		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
		private string m_name = string.Empty;
		[Required]
		[StringLength(50)]
		public string Name
		{
			get { return GetProperty(NameProperty, m_name); }
			set { SetProperty(NameProperty, ref m_name, value); }
		}

		public static readonly PropertyInfo<DataTypeEnum> DataTypeProperty = RP<DataTypeEnum>(p => p.DataType, StringsBiz.DataType);
		/// <summary>
		/// New property types start as text.
		/// </summary>
		private DataTypeEnum m_dataType = DataTypeEnum.Text;
		public DataTypeEnum DataType
		{
			get { return GetProperty(DataTypeProperty, m_dataType); }
			set { SetProperty(DataTypeProperty, ref m_dataType, value); }
		}

		public static readonly PropertyInfo<Guid> UnitTypeIdProperty = RP<Guid>(p => p.UnitTypeId, StringsScb.Unit);
		private Guid m_unitTypeId;
		public Guid UnitTypeId
		{
			get { return GetProperty(UnitTypeIdProperty, m_unitTypeId); }
			set { SetProperty(UnitTypeIdProperty, ref m_unitTypeId, value); }
		}

		public static readonly PropertyInfo<Guid> CategoricalDataTypeIdProperty = RP<Guid>(p => p.CategoricalDataTypeId, StringsScb.CategoricalDataType);
		/// <summary>
		/// Stored as NULL in the data row: Child_Fetch turns NULL into Guid.Empty and NewData turns
		/// it back.
		/// </summary>
		private Guid m_categoricalDataTypeId;
		/// <summary>
		/// Guid.Empty for none.
		/// </summary>
		public Guid CategoricalDataTypeId
		{
			get { return GetProperty(CategoricalDataTypeIdProperty, m_categoricalDataTypeId); }
			set { SetProperty(CategoricalDataTypeIdProperty, ref m_categoricalDataTypeId, value); }
		}

		public override string ToString()
		{
			return m_name;
		}

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			// The unit is required through GuidRequiredRule, while the categorical data type may
			// stay Guid.Empty.
			BusinessRules.AddRule(new GuidRequiredRule(UnitTypeIdProperty));
		}

		public PropertyType()
		{
		}

		private void Child_Fetch(Dravidor.Cooperative.DalEf.PropertyType data)
		{
			m_id = data.Id;
			m_name = data.Name;
			// The data row keeps the data type as a byte; NewData casts it back the same way.
			m_dataType = (DataTypeEnum)data.DataType;
			m_unitTypeId = data.UnitTypeId;
			m_categoricalDataTypeId = data.CategoricalDataTypeId ?? Guid.Empty;
			m_lastChanged = data.LastChanged;
		}

		private void Child_Insert(EfDbContext context)
		{
			var data = NewData();
			context.PropertyTypes.Add(data);
			context.SaveChanges();
			// The LastChanged that SaveChanges leaves on the row is kept, so the next update sends
			// the current value.
			m_lastChanged = data.LastChanged;
		}

		private void Child_Update(EfDbContext context)
		{
			var data = NewData();
			// The LastChanged read at fetch or last save goes out with the attached row, so the
			// update is tied to that value.
			data.LastChanged = m_lastChanged;
			context.AttachAsModified(data);
			context.SaveChanges();
			m_lastChanged = data.LastChanged;
		}

		/// <summary>
		/// The class properties of the type (and their values) go with it.
		/// </summary>
		private void Child_DeleteSelf(EfDbContext context)
		{
			// Deletes by key alone, so no row needs to be loaded first.
			context.DeleteByPK<Dravidor.Cooperative.DalEf.PropertyType>(m_id);
		}

		private Dravidor.Cooperative.DalEf.PropertyType NewData()
		{
			return new Dravidor.Cooperative.DalEf.PropertyType
			{
				Id = m_id,
				Name = m_name = m_name.Trim(),
				DataType = (byte)m_dataType,
				UnitTypeId = m_unitTypeId,
				CategoricalDataTypeId = m_categoricalDataTypeId == Guid.Empty ? (Guid?)null : m_categoricalDataTypeId,
			};
		}

		protected override string FriendlyNameSingular
		{
			get { return StringsScb.PropertyType; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsScb.PropertyTypes; }
		}
	}
}
