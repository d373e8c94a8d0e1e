using System;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// The report button of a list or form: its menu lists the report template types that a report
	/// plug-in can create a report of for the holder's report context (the control or form holding
	/// the button that is an IHasReportContext), and a menu item opens FormReportCreate for that
	/// type and the context at that moment. The grid's context menu gets the same items.
	/// </summary>
	public class ReportHelper
	{
		private readonly Button m_button;
		private readonly ToolTip m_toolTip;
		private ContextMenuStrip m_menu;
		private ToolStripMenuItem m_gridMenuItem;

		public ReportHelper(Button button, ToolTip toolTip)
		{
			m_button = button;
			m_toolTip = toolTip;
			m_button.Enabled = false;
			m_button.Click += OnButtonClick;
		}

		/// <summary>
		/// The holder of the button that gives the report context; null when none does.
		/// </summary>
		private IHasReportContext Holder
		{
			get
			{
				for (Control control = m_button.Parent; control != null; control = control.Parent)
				{
					if (control is IHasReportContext holder) return holder;
				}
				return null;
			}
		}

		/// <summary>
		/// Builds the menu for the holder's present report context (after its data has loaded). The
		/// button is enabled only when the menu has items.
		/// </summary>
		public void SetUpMenuAndClickEvent(DataGridView grid)
		{
			var holder = Holder;
			ReportContext context = holder == null ? null : holder.ReportContext;
			ToolStripMenuItem[] items = context == null ? new ToolStripMenuItem[0] : CoUIHelper.CreateReportMenuItems(context, CreateReport);

			m_menu = new ContextMenuStrip();
			m_menu.Items.AddRange(items);
			m_button.Enabled = items.Length > 0;

			if (grid != null && grid.ContextMenuStrip != null)
			{
				if (m_gridMenuItem != null)
					grid.ContextMenuStrip.Items.Remove(m_gridMenuItem);
				m_gridMenuItem = null;
				if (items.Length > 0)
				{
					m_gridMenuItem = new ToolStripMenuItem(m_toolTip == null ? m_button.Text : m_toolTip.GetToolTip(m_button));
					if (string.IsNullOrEmpty(m_gridMenuItem.Text)) m_gridMenuItem.Text = StringsScw.CreateReport;
					m_gridMenuItem.Image = m_button.Image;
					m_gridMenuItem.DropDownItems.AddRange(CoUIHelper.CreateReportMenuItems(context, CreateReport));
					grid.ContextMenuStrip.Items.Add(m_gridMenuItem);
				}
			}
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			if (m_menu == null || m_menu.Items.Count == 0) return;
			m_menu.Show(m_button, 0, m_button.Height);
		}

		private void CreateReport(object sender, EventArgs e)
		{
			var item = sender as ToolStripMenuItem;
			var link = item == null ? null : item.Tag as ReportLink;
			var holder = Holder;
			if (link == null || holder == null) return;
			try
			{
				ReportContext context = holder.ReportContext;
				if (context == null) return;
				using (var form = new FormReportCreate(link.TemplateType, context))
					form.ShowDialog(m_button.FindForm());
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}
	}
}
