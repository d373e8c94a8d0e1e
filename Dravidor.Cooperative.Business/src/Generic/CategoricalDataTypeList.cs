/*
 * Loads every categorical data type from the database, ordered by name, into a read-only list
 * whose items carry the id, the name and the flags setting. GetListAsync goes through the data
 * portal to DataPortal_Fetch, which reads only those three columns and builds each item with
 * GetCategoricalDataTypeInfo, whose Child_Fetch fills it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
	/// <summary>
	/// The categorical data types, by name.
	/// </summary>
	[Serializable]
	public class CategoricalDataTypeList : SelectableReadOnlyListBase<CategoricalDataTypeList, CategoricalDataTypeInfo>
	{
		public static async Task<CategoricalDataTypeList> GetListAsync()
		{
			return await DataPortal.FetchAsync<CategoricalDataTypeList>();
		}

		public CategoricalDataTypeList()
		{
		}

		private void DataPortal_Fetch()
		{
			// While the list is filled, change events are off and IsReadOnly is false, because a
			// read-only Csla list refuses Add. Both are restored after the loop.
			RaiseListChangedEvents = false;
			IsReadOnly = false;
			using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				var types = context.CategoricalDataTypes
					.OrderBy(c => c.Name)
					.Select(c => new { c.Id, c.Name, c.IsFlags })
					.ToArray();
				foreach (var type in types)
					Add(CategoricalDataTypeInfo.GetCategoricalDataTypeInfo(type.Id, type.Name, type.IsFlags));
			}
			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}
	}

	[Serializable]
	public class CategoricalDataTypeInfo : SelectableReadOnlyBase<CategoricalDataTypeInfo>
	{
		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
		public string Name { get; private set; }

		public static readonly PropertyInfo<bool> IsFlagsProperty = RP<bool>(p => p.IsFlags, StringsBiz.Flags);
		public bool IsFlags { get; private set; }

		public override string ToString()
		{
			return Name;
		}

		internal static CategoricalDataTypeInfo GetCategoricalDataTypeInfo(Guid id, string name, bool isFlags)
		{
			return DataPortal.FetchChild<CategoricalDataTypeInfo>(id, name, isFlags);
		}

		public CategoricalDataTypeInfo()
		{
			Name = string.Empty;
		}

		private void Child_Fetch(Guid id, string name, bool isFlags)
		{
			Id = id;
			// A null name from the row becomes empty, so Name and ToString never return null.
			Name = name ?? string.Empty;
			IsFlags = isFlags;
		}

		protected override string FriendlyNameSingular
		{
			get { return StringsScb.CategoricalDataType; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsScb.CategoricalDataTypes; }
		}
	}
}
