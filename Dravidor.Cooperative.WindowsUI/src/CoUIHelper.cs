using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.SqlClient.Csla;
using Dravidor.SqlClient.WindowsForms;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// The dialogs and menus the cooperative programs share: choosing the database, the report
	/// menu of a list, choosing a generic class or a job.
	/// </summary>
	public static partial class CoUIHelper
	{
		/// <summary>
		/// Lets the user choose a database from the saved connections (the current one selected).
		/// With saveCurrentConnectionString the choice becomes the saved current connection, else
		/// the current connection of this session only. Null when cancelled.
		/// </summary>
		public static ConnectionStringInfo SelectConnectionString(string productName, bool saveCurrentConnectionString)
		{
			CurrentConnectionString current = ConnectionStringHelper.CurrentConnectionStringInstance;
			Guid idToSelect = current.HasValue ? current.Id : Guid.Empty;
			using (var form = new FormConnectionStringSelect(ConnectionStringHelper.COMPANY_NAME, ConnectionStringHelper.PRODUCT_NAME, idToSelect))
			{
				form.Text = string.Format(StringsScb.ConnectTo0, productName);
				if (form.ShowDialog() != DialogResult.OK) return null;
				ConnectionStringInfo selected = form.Selected;
				if (selected == null) return null;
				if (saveCurrentConnectionString)
					current.SaveCurrentConnectionString(selected);
				else
					current.SetCurrentConnectionString(selected);
				return selected;
			}
		}

		/// <summary>
		/// One menu item for each report template type that a report plug-in can create a report
		/// of for the context (its Tag a ReportLink to the type), in the order of the types; none
		/// when no plug-in can, or the plug-ins cannot be read.
		/// </summary>
		public static ToolStripMenuItem[] CreateReportMenuItems(ReportContext context, EventHandler click)
		{
			var items = new List<ToolStripMenuItem>();
			try
			{
				Reporters reporters = Reporters.GetReporters();
				foreach (ReportTemplateType type in ReportTemplateTypes.GetReportTemplateTypes())
				{
					if (!reporters.Any(r => r.CanCreateReport(type.Key, context))) continue;
					var item = new ToolStripMenuItem(type.NameAndExtension + "...");
					item.Tag = new ReportLink(type);
					item.Click += click;
					items.Add(item);
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return items.ToArray();
		}
	}
}
