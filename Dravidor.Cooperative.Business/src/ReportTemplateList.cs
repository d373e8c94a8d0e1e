/*
 * Loads a read-only list of saved report templates, sorted by name, either all of them or only
 * those whose stored type key matches. The static factories build a Criteria with a null or given
 * type and pass it to the CSLA data portal, which runs DataPortal_Fetch. That method queries the
 * templates table, reads four columns per row and turns each row into a ReportTemplateInfo through
 * the child portal.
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
	/// The saved report templates, of every type or of one type, by name.
	/// </summary>
	[Serializable]
	public class ReportTemplateList : SelectableReadOnlyListBase<ReportTemplateList, ReportTemplateInfo>
	{
		public static ReportTemplateList GetList()
		{
			// A null type in the criteria means no filter, so every template of every type is
			// returned.
			return DataPortal.Fetch<ReportTemplateList>(new Criteria(null));
		}

		public static async Task<ReportTemplateList> GetListAsync()
		{
			return await DataPortal.FetchAsync<ReportTemplateList>(new Criteria(null));
		}

		/// <summary>
		/// The templates of the report template type of the key.
		/// </summary>
		public static ReportTemplateList GetList(int type)
		{
			return DataPortal.Fetch<ReportTemplateList>(new Criteria(type));
		}

		public static async Task<ReportTemplateList> GetListAsync(int type)
		{
			return await DataPortal.FetchAsync<ReportTemplateList>(new Criteria(type));
		}

		public ReportTemplateList()
		{
		}

		[Serializable]
		private class Criteria
		{
			/// <summary>
			/// Null keeps all rows; a value keeps only rows whose Type equals it exactly.
			/// </summary>
			public int? Type { get; private set; }

			public Criteria(int? type)
			{
				Type = type;
			}
		}

		private void DataPortal_Fetch(Criteria criteria)
		{
			// Notifications are muted and the list is opened only while it loads, so Add can run
			// on this read-only list without one change event per row; both are restored once the
			// rows are added.
			RaiseListChangedEvents = false;
			IsReadOnly = false;
			using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				var query = context.ReportTemplates.AsQueryable();
				if (criteria.Type.HasValue)
				{
					int type = criteria.Type.Value;
					query = query.Where(t => t.Type == type);
				}
				// Sorting by name and picking only the columns the info item needs both happen in
				// the query, so rows arrive already in list order.
				var templates = query
					.OrderBy(t => t.Name)
					.Select(t => new { t.Id, t.Type, t.Name, t.Title })
					.ToArray();
				foreach (var template in templates)
					Add(ReportTemplateInfo.GetReportTemplateInfo(template.Id, template.Type, template.Name, template.Title));
			}
			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}
	}

	[Serializable]
	public class ReportTemplateInfo : SelectableReadOnlyBase<ReportTemplateInfo>
	{
		/// <summary>
		/// The key of the report template type.
		/// </summary>
		public static readonly PropertyInfo<int> TypeProperty = RP<int>(p => p.Type, StringsScb.ReportTemplate);
		public int Type { get; private set; }

		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
		public string Name { get; private set; }

		public static readonly PropertyInfo<string> TitleProperty = RP<string>(p => p.Title, StringsScb.Title);
		public string Title { get; private set; }

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// The item is built through the CSLA child portal, which calls Child_Fetch with these four
		/// values.
		/// </summary>
		internal static ReportTemplateInfo GetReportTemplateInfo(Guid id, int type, string name, string title)
		{
			return DataPortal.FetchChild<ReportTemplateInfo>(id, type, name, title);
		}

		public ReportTemplateInfo()
		{
			Name = string.Empty;
			Title = string.Empty;
		}

		private void Child_Fetch(Guid id, int type, string name, string title)
		{
			Id = id;
			Type = type;
			// A null name or title from the row becomes an empty string, as in the constructor, so
			// Name and ToString never return null.
			Name = name ?? string.Empty;
			Title = title ?? string.Empty;
		}

		protected override string FriendlyNameSingular
		{
			get { return StringsScb.ReportTemplate; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsScb.ReportTemplates; }
		}
	}
}
