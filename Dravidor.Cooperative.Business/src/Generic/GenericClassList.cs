/*
 * Loads the id and name of every generic class, ordered by name, into a read-only list. GetList
 * waits for the result; GetListAsync awaits it. DataPortal_Fetch reads only those two columns and
 * builds each GenericClassInfo with GetGenericClassInfo, whose Child_Fetch sets the id and the
 * name.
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
	/// The generic classes, by name.
	/// </summary>
	[Serializable]
	public class GenericClassList : SelectableReadOnlyListBase<GenericClassList, GenericClassInfo>
	{
		public static GenericClassList GetList()
		{
			return DataPortal.Fetch<GenericClassList>();
		}

		public static async Task<GenericClassList> GetListAsync()
		{
			return await DataPortal.FetchAsync<GenericClassList>();
		}

		public GenericClassList()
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
				var classes = context.GenericClasses
					.OrderBy(c => c.Name)
					.Select(c => new { c.Id, c.Name })
					.ToArray();
				foreach (var genericClass in classes)
					Add(GenericClassInfo.GetGenericClassInfo(genericClass.Id, genericClass.Name));
			}
			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}
	}

	[Serializable]
	public class GenericClassInfo : SelectableReadOnlyBase<GenericClassInfo>
	{
		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
		public string Name { get; private set; }

		public override string ToString()
		{
			return Name;
		}

		internal static GenericClassInfo GetGenericClassInfo(Guid id, string name)
		{
			return DataPortal.FetchChild<GenericClassInfo>(id, name);
		}

		public GenericClassInfo()
		{
			Name = string.Empty;
		}

		private void Child_Fetch(Guid id, string name)
		{
			Id = id;
			// A null name from the row becomes empty, so Name and ToString never return null.
			Name = name ?? string.Empty;
		}

		protected override string FriendlyNameSingular
		{
			get { return StringsScb.GenericClass; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsScb.GenericClasses; }
		}
	}
}
