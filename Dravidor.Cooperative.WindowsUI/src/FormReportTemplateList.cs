/*
 * Lists the report templates of all types in a docked list form. The template types are fetched
 * once, on the first load or the first New, and are used both to show each row's type key by name
 * and to build the New menu with one item per type. Edit and New hand off to
 * ReportTemplateUI.Instance. Delete removes each selected template in turn, announces the deletion
 * and closes that template's docked content.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI.Base;
using Dravidor.Windows;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// The report templates of every report template type. New asks for the type; the editors
	/// open where ReportTemplateUI.Instance keeps them.
	/// </summary>
	public class FormReportTemplateList : FormDockBaseList
	{
		/// <summary>
		/// Null until LoadAsync or New fetches it; while it is null, the type column shows the raw
		/// keys.
		/// </summary>
		private ReportTemplateTypes m_types;
		private ContextMenuStrip menuNew;

		public FormReportTemplateList()
		{
			InitializeComponent();
			SetUpGridColumns();
			SetUpContextMenu();
		}

		public override string HelpKeyword => "report-template";

		protected override Type ListedType => typeof(ReportTemplate);

		/// <summary>
		/// Null when no row is current.
		/// </summary>
		private ReportTemplateInfo CurrentInfo => bindList.Current as ReportTemplateInfo;

		private void SetUpGridColumns()
		{
			grid.BeginInit();
			var colType = grid.AddTextBoxColumn(ReportTemplateInfo.TypeProperty);
			grid.AddTextBoxColumn(ReportTemplateInfo.NameProperty);
			grid.AddTextBoxColumn(ReportTemplateInfo.TitleProperty);
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
			grid.CellFormatting += (s, e) =>
			{
				// The type is stored as its key; it is shown by name.
				if (e.ColumnIndex != colType.Index || !(e.Value is int) || m_types == null) return;
				var type = m_types.GetReportTemplateType((int)e.Value);
				// A key with no matching type is left showing its number.
				if (type == null) return;
				e.Value = type.NameAndExtension;
				e.FormattingApplied = true;
			};
		}

		protected override async Task LoadAsync()
		{
			if (m_types == null)
				m_types = ReportTemplateTypes.GetReportTemplateTypes();
			bindList.DataSource = await ReportTemplateList.GetListAsync();
		}

		protected override void New()
		{
			if (m_types == null)
				m_types = ReportTemplateTypes.GetReportTemplateTypes();
			// The menu is rebuilt on each New; every item carries its type in Tag, and the click
			// handler reads it back from there.
			menuNew.Items.Clear();
			foreach (var type in m_types)
			{
				var item = new ToolStripMenuItem(type.NameAndExtension) { Tag = type };
				item.Click += (s, e) => ReportTemplateUI.Instance.NewReportTemplate((ReportTemplateType)((ToolStripItem)s).Tag);
				menuNew.Items.Add(item);
			}
			// With no types, no menu opens and New does nothing.
			if (menuNew.Items.Count > 0)
				menuNew.Show(btnNew, 0, btnNew.Height);
		}

		protected override void Edit()
		{
			var info = CurrentInfo;
			if (info == null) return;
			ReportTemplateUI.Instance.EditReportTemplate(info.Id, info.Type);
		}

		protected override async Task DeleteAsync()
		{
			var items = grid.GetSelectedDataBoundItems<ReportTemplateInfo>(true);
			if (!UIHelper.ShowConfirmDeleteMessageBox(items)) return;
			// Deletes are awaited one by one; if one throws, those already deleted stay deleted
			// and the rest are not attempted.
			foreach (var item in items)
			{
				await ReportTemplate.DeleteReportTemplateAsync(item.Id);
				ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(ReportTemplate), item.Id);
				CloseDockContent(item.Id);
			}
		}

		private void InitializeComponent()
		{
			this.menuNew = new System.Windows.Forms.ContextMenuStrip();
			this.SuspendLayout();
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(Dravidor.Cooperative.Business.ReportTemplateList);
			// 
			// FormReportTemplateList
			// 
			this.Name = "FormReportTemplateList";
			this.Text = "Report Templates";
			this.ResumeLayout(false);
		}
	}
}
