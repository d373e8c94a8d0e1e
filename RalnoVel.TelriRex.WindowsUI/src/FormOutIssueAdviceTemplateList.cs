/*
 * Lists the issue advice templates in a searchable grid and runs new, edit, delete and reload from
 * toolbar buttons. SetUpGridColumns also wires these buttons to the grid's context menu. Every
 * action ends in BindUIAsync, which fetches the list again and rebinds it together with the search
 * box. Edits go through a modal editor, and each save or delete sets HaveEditsBeenSaved for the
 * caller. Saves made in other windows also trigger a reload through OnObjectSaved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// The issue advice templates, with new, edit, delete and reload; each template is edited in
	/// FormOutIssueAdviceTemplateEdit. Shown docked from the Tools menu, or as a dialog from the
	/// issue wizard, which reloads its template list when HaveEditsBeenSaved.
	/// </summary>
	public class FormOutIssueAdviceTemplateList : FormDockBaseOnObjectXyz
	{
		/// <summary>
		/// Columns and the context menu are set up only after InitializeComponent has created the
		/// buttons and the tool tip they use.
		/// </summary>
		public FormOutIssueAdviceTemplateList()
		{
			InitializeComponent();
			SetUpGridColumns();
			grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
		}

		/// <summary>
		/// Replaced by each BindUIAsync call. It is null until the first load succeeds.
		/// </summary>
		public OutIssueAdviceTemplateList OutIssueAdviceTemplateList { get; private set; }

		/// <summary>
		/// Whether a template was saved or deleted while the window was open.
		/// </summary>
		public bool HaveEditsBeenSaved { get; private set; }

		public override string HelpKeyword => "issue-advice-templates";

		protected override void SetIcon()
		{
			base.SetIcon(Resources.OutIssue16);
		}

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			this.BeforeLoading(true);
			// BindUIAsync catches its own errors, so AfterLoading and the grid focus always
			// follow.
			await BindUIAsync();
			this.AfterLoading(true);
			grid.Focus();
		}

		/// <summary>
		/// Null when no row is current, and editing then does nothing.
		/// </summary>
		private OutIssueAdviceTemplateInfo Selected => bindList.Current as OutIssueAdviceTemplateInfo;

		private async Task BindUIAsync()
		{
			try
			{
				// IsLoading is cleared in finally, so it is reset even when the fetch fails.
				grid.IsLoading = true;
				OutIssueAdviceTemplateList = await OutIssueAdviceTemplateList.GetListAsync();
				bindList.BindUI(OutIssueAdviceTemplateList, OutIssueAdviceTemplateInfo.NameProperty, grid, searchBox);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			finally
			{
				grid.IsLoading = false;
			}
		}

		#region Actions

		private async void New(object sender, EventArgs e)
		{
			try
			{
				// A new template goes through the same modal editor and reload as an existing one.
				await EditAsync(OutIssueAdviceTemplate.NewOutIssueAdviceTemplate());
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private async void Edit(object sender, EventArgs e)
		{
			await EditSelectedAsync();
		}

		private async Task EditSelectedAsync()
		{
			var info = Selected;
			if (info == null) return;
			try
			{
				// GetOutIssueAdviceTemplate is called synchronously, and its failure is shown here
				// rather than in EditAsync.
				await EditAsync(OutIssueAdviceTemplate.GetOutIssueAdviceTemplate(info.Id));
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// The editor is a dialog here, so it works the same whether this list is docked or is
		/// itself a dialog.
		/// </summary>
		private async Task EditAsync(OutIssueAdviceTemplate template)
		{
			// The editor is disposed before the reload. Cancel leaves both the flag and the list
			// unchanged.
			using (var form = new FormOutIssueAdviceTemplateEdit(template))
			{
				if (form.ShowDialog(this) != DialogResult.OK) return;
			}
			HaveEditsBeenSaved = true;
			await BindUIAsync();
		}

		private async void Delete(object sender, EventArgs e)
		{
			// Every selected row is taken, not only the current one.
			OutIssueAdviceTemplateInfo[] items = grid.GetSelectedDataBoundItems<OutIssueAdviceTemplateInfo>();
			if (!UIHelper.ShowConfirmDeleteMessageBox<OutIssueAdviceTemplateInfo>(items)) return;
			// One failing delete stops the loop. Templates already deleted stay deleted, and the
			// list is reloaded afterwards either way.
			try
			{
				foreach (var info in items)
				{
					// The default template always stays.
					if (!OutIssueAdviceTemplate.CanBeDeleted(info.Id)) continue;
					OutIssueAdviceTemplate.DeleteOutIssueAdviceTemplate(info.Id);
					ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(OutIssueAdviceTemplate), info.Id);
					// The flag is set for each deleted template, so a run that skips every
					// template leaves it as it was.
					HaveEditsBeenSaved = true;
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			await BindUIAsync();
		}

		private async void Reload(object sender, EventArgs e)
		{
			await BindUIAsync();
		}

		private async void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.IsMouseButtonLeftAndRowIndexData())
				await EditSelectedAsync();
		}

		/// <summary>
		/// A template saved elsewhere shows here too.
		/// </summary>
		public override void OnObjectSaved(object obj)
		{
			// The reload is started without being awaited. Saves of any other type are ignored.
			if (obj is OutIssueAdviceTemplate) _ = BindUIAsync();
		}

		#endregion

		#region Windows Form Designer generated code

		private IContainer components = null;
		private Panel pnlTop;
		private BtnLightweight btnNew;
		private BtnLightweight btnEdit;
		private BtnLightweight btnDelete;
		private BtnLightweight btnReload;
		private SearchBox searchBox;
		private Grid grid;
		private BindingSource bindList;
		private ToolTip toolTip;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// One auto-filtered name column, then a blank column that fills the rest of the width.
		/// </summary>
		private void SetUpGridColumns()
		{
			grid.BeginInit();
			grid.AddAutoFilterStringColumn(OutIssueAdviceTemplateInfo.NameProperty, true, true);
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
			grid.SetUpContextMenu(toolTip, btnNew, New, btnEdit, Edit, btnDelete, Delete, btnReload, Reload);
		}

		/// <summary>
		/// Each button docks left and is brought to the front, so later buttons appear to the right
		/// of earlier ones. TabIndex is the control count before adding; btnNew gets 1, since
		/// searchBox is already in pnlTop.
		/// </summary>
		private BtnLightweight AddButton(string name, Image image, string toolTipText, EventHandler click)
		{
			var btn = new BtnLightweight
			{
				Dock = DockStyle.Left,
				Image = image,
				IsLightweight = true,
				Name = name,
				Size = new Size(23, 23),
				TabIndex = pnlTop.Controls.Count,
				UseVisualStyleBackColor = false,
			};
			btn.Click += click;
			toolTip.SetToolTip(btn, toolTipText);
			pnlTop.Controls.Add(btn);
			btn.BringToFront();
			return btn;
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.toolTip = new ToolTip(this.components);
			this.bindList = new BindingSource(this.components);
			this.pnlTop = new Panel();
			this.searchBox = new SearchBox();
			this.grid = new Grid();
			((ISupportInitialize)(this.bindList)).BeginInit();
			((ISupportInitialize)(this.grid)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.searchBox);
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new Padding(6, 6, 6, 0);
			this.pnlTop.Size = new Size(600, 29);
			this.pnlTop.TabIndex = 0;
			this.btnNew = AddButton("btnNew", Resources.New16, "New advice template", this.New);
			this.btnEdit = AddButton("btnEdit", Resources.Edit16, "Edit advice template", this.Edit);
			this.btnDelete = AddButton("btnDelete", Resources.Delete16, "Delete advice templates", this.Delete);
			this.btnReload = AddButton("btnReload", Resources.Refresh16, "Reload from database", this.Reload);
			// 
			// searchBox
			// 
			this.searchBox.Dock = DockStyle.Right;
			this.searchBox.MinimumSize = new Size(100, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new Size(231, 23);
			this.searchBox.TabIndex = 20;
			// 
			// grid
			// 
			this.grid.Dock = DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 1;
			// 
			// FormOutIssueAdviceTemplateList
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(600, 440);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.pnlTop);
			this.Name = "FormOutIssueAdviceTemplateList";
			this.Padding = new Padding(0, 0, 6, 6);
			this.Text = "Issue Advice Templates";
			((ISupportInitialize)(this.bindList)).EndInit();
			((ISupportInitialize)(this.grid)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
