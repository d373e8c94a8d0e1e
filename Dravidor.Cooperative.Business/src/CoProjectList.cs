/*
 * CSLA read-only list of project summaries loaded through Entity Framework, together with the
 * child info type that each row becomes. The fetch queries the projects that are not archived,
 * sorted by number, takes only the id, number, name and internal name, and wraps each row as a
 * CoProjectInfo through the child data portal.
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
	/// The projects of the cooperative programs (not archived), by number.
	/// </summary>
	[Serializable]
	public class CoProjectList : SelectableReadOnlyListBase<CoProjectList, CoProjectInfo>
	{
		public static CoProjectList GetList()
		{
			return DataPortal.Fetch<CoProjectList>();
		}

		public static async Task<CoProjectList> GetListAsync()
		{
			return await DataPortal.FetchAsync<CoProjectList>();
		}

		public CoProjectList()
		{
		}

		private void DataPortal_Fetch()
		{
			// Change events stay off while loading, and IsReadOnly is lifted so that Add is
			// allowed; both are restored at the end.
			RaiseListChangedEvents = false;
			IsReadOnly = false;
			using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				// The projection fetches only four columns, the database does the sort by its text
				// collation, and ToArray runs the query while the context is still open, before
				// any child is built.
				var projects = context.ProjectBases
					.Where(p => !p.IsArchived)
					.OrderBy(p => p.Number)
					.Select(p => new { p.Id, p.Number, p.Name, p.InternalName })
					.ToArray();
				foreach (var project in projects)
					Add(CoProjectInfo.GetCoProjectInfo(project.Id, project.Number, project.Name, project.InternalName));
			}
			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}
	}

	[Serializable]
	public class CoProjectInfo : SelectableReadOnlyBase<CoProjectInfo>, IProjectInfo
	{
		/// <summary>
		/// Registered with a friendly name; the value itself lives in the auto-property.
		/// </summary>
		public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
		public string Number { get; private set; }

		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
		public string Name { get; private set; }

		public static readonly PropertyInfo<string> InternalNameProperty = RP<string>(p => p.InternalName, StringsScb.InternalName);
		public string InternalName { get; private set; }

		public override string ToString()
		{
			return ProjectBase.GetNumberAndName(false, Number, Name, InternalName);
		}

		internal static CoProjectInfo GetCoProjectInfo(Guid id, string number, string name, string internalName)
		{
			return DataPortal.FetchChild<CoProjectInfo>(id, number, name, internalName);
		}

		/// <summary>
		/// Empty strings instead of null, matching what Child_Fetch stores.
		/// </summary>
		public CoProjectInfo()
		{
			Number = string.Empty;
			Name = string.Empty;
			InternalName = string.Empty;
		}

		private void Child_Fetch(Guid id, string number, string name, string internalName)
		{
			Id = id;
			// Null columns become empty strings.
			Number = number ?? string.Empty;
			Name = name ?? string.Empty;
			InternalName = internalName ?? string.Empty;
		}

		protected override string FriendlyNameSingular
		{
			get { return StringsBiz.Project; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsBiz.Projects; }
		}
	}
}
