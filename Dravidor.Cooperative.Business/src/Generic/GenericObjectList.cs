/*
 * Loads a read-only list of the generic objects linked to one project, in name order, each paired
 * with the name of its generic class. GetListByProjectAsync goes through the data portal to
 * DataPortal_Fetch. That method runs a single query joining the link, object and class tables,
 * then turns each row into a GenericObjectInfo through a child fetch. The list is unlocked and its
 * change events paused while it fills, and both are restored at the end.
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
	/// The generic objects of a project, by name.
	/// </summary>
	[Serializable]
	public class GenericObjectList : SelectableReadOnlyListBase<GenericObjectList, GenericObjectInfo>
	{
		public static async Task<GenericObjectList> GetListByProjectAsync(Guid projectId)
		{
			return await DataPortal.FetchAsync<GenericObjectList>(projectId);
		}

		public GenericObjectList()
		{
		}

		private void DataPortal_Fetch(Guid projectId)
		{
			// Events are paused so bound views see one finished list rather than one change per
			// Add, and IsReadOnly must be off for Add to work.
			RaiseListChangedEvents = false;
			IsReadOnly = false;
			using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				// Inner joins drop any object whose link row or class row is missing. ToArray runs
				// the query once, so the child fetches below work on plain values.
				var objects = (from link in context.ProjectGenericObjects
							   where link.ProjectId == projectId
							   join o in context.GenericObjects on link.GenericObjectId equals o.Id
							   join c in context.GenericClasses on o.GenericClassId equals c.Id
							   orderby o.Name
							   select new { o.Id, o.Type, o.GenericClassId, o.Name, GenericClassName = c.Name })
							   .ToArray();
				foreach (var o in objects)
					Add(GenericObjectInfo.GetGenericObjectInfo(o.Id, o.Type, o.GenericClassId, o.Name, o.GenericClassName));
			}
			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}
	}

	[Serializable]
	public class GenericObjectInfo : SelectableReadOnlyBase<GenericObjectInfo>
	{
		/// <summary>
		/// The GenericObjectType of the owner.
		/// </summary>
		public int Type { get; private set; }

		public Guid GenericClassId { get; private set; }

		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
		public string Name { get; private set; }

		public static readonly PropertyInfo<string> GenericClassNameProperty = RP<string>(p => p.GenericClassName, StringsScb.GenericClass);
		public string GenericClassName { get; private set; }

		public override string ToString()
		{
			return Name;
		}

		internal static GenericObjectInfo GetGenericObjectInfo(Guid id, int type, Guid genericClassId, string name, string genericClassName)
		{
			return DataPortal.FetchChild<GenericObjectInfo>(id, type, genericClassId, name, genericClassName);
		}

		/// <summary>
		/// New instances start with empty strings, so ToString never returns null.
		/// </summary>
		public GenericObjectInfo()
		{
			Name = string.Empty;
			GenericClassName = string.Empty;
		}

		private void Child_Fetch(Guid id, int type, Guid genericClassId, string name, string genericClassName)
		{
			Id = id;
			Type = type;
			GenericClassId = genericClassId;
			// A null name from the data becomes an empty string, keeping the constructor's rule
			// that Name is never null.
			Name = name ?? string.Empty;
			GenericClassName = genericClassName ?? string.Empty;
		}

		protected override string FriendlyNameSingular
		{
			get { return StringsScb.GenericObject; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsScb.GenericObjects; }
		}
	}
}
