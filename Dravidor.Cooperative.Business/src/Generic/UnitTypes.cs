/*
 * Loads and saves the whole table of units of measure as one editable list in name order.
 * UnitTypes fetches every row into UnitType children. On save it hands one context to Child_Update
 * inside a transaction scope, so each child's insert, update or delete runs on that context. A
 * UnitType holds a required name and an optional symbol, and its LastChanged value is read back
 * after every write.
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
	/// The units of measure that property types are in, by name, edited together.
	/// </summary>
	[Serializable]
	public class UnitTypes : CoreBusinessListBase<UnitTypes, UnitType>
	{
		public static async Task<UnitTypes> GetUnitTypesAsync()
		{
			return await DataPortal.FetchAsync<UnitTypes>();
		}

		public UnitTypes()
		{
		}

		public override string ToString()
		{
			return StringsScb.UnitTypes;
		}

		private void DataPortal_Fetch()
		{
			RaiseListChangedEvents = false;
			using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// The rows are read fully before the children are built, and they come back in the
				// database's name order.
				foreach (var data in manager.DbContext.UnitTypes.OrderBy(u => u.Name).ToArray())
					Add(DataPortal.FetchChild<UnitType>(data));
			}
			RaiseListChangedEvents = true;
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			// The whole list is saved in one transaction, so every child write succeeds together
			// or none does.
			using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
				Child_Update(manager.DbContext);
		}
	}

	/// <summary>
	/// A unit of measure and the symbol shown after its values.
	/// </summary>
	[Serializable]
	public class UnitType : IdLastChangedBusinessBase<UnitType>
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

		public static readonly PropertyInfo<string> SymbolProperty = RP<string>(p => p.Symbol, StringsScb.Symbol);
		private string m_symbol = string.Empty;
		/// <summary>
		/// No Required attribute here: an empty symbol is allowed, while the name is required.
		/// </summary>
		[StringLength(20)]
		public string Symbol
		{
			get { return GetProperty(SymbolProperty, m_symbol); }
			set { SetProperty(SymbolProperty, ref m_symbol, value); }
		}

		public override string ToString()
		{
			return m_name;
		}

		public UnitType()
		{
		}

		private void Child_Fetch(Dravidor.Cooperative.DalEf.UnitType data)
		{
			m_id = data.Id;
			m_name = data.Name;
			m_symbol = data.Symbol;
			m_lastChanged = data.LastChanged;
		}

		private void Child_Insert(EfDbContext context)
		{
			var data = NewData();
			context.UnitTypes.Add(data);
			context.SaveChanges();
			// The LastChanged that SaveChanges leaves on the row is kept for the next update.
			m_lastChanged = data.LastChanged;
		}

		private void Child_Update(EfDbContext context)
		{
			var data = NewData();
			// The LastChanged from the last fetch or save is sent with the modified row.
			data.LastChanged = m_lastChanged;
			context.AttachAsModified(data);
			context.SaveChanges();
			m_lastChanged = data.LastChanged;
		}

		/// <summary>
		/// The property types in the unit go with it.
		/// </summary>
		private void Child_DeleteSelf(EfDbContext context)
		{
			// Deletes by key with no prior load.
			context.DeleteByPK<Dravidor.Cooperative.DalEf.UnitType>(m_id);
		}

		private Dravidor.Cooperative.DalEf.UnitType NewData()
		{
			return new Dravidor.Cooperative.DalEf.UnitType
			{
				Id = m_id,
				Name = m_name = m_name.Trim(),
				Symbol = m_symbol = (m_symbol ?? string.Empty).Trim(),
			};
		}

		protected override string FriendlyNameSingular
		{
			get { return StringsScb.UnitType; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsScb.UnitTypes; }
		}
	}
}
