/*
 * Lets the user choose site configurations from a grid. The constructor sets the grid up for
 * ticking, with a Selected column, or for a single highlighted row. On first show, the list is
 * loaded and each entry's Selected flag is set from the given ids. SelectedSiteConfigurationInfos
 * then reads either the ticks or the current row.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Chooses site configurations: with multiSelect the ticked ones (those of the given ids
	/// ticked at first), else the highlighted one.
	/// </summary>
	public class FormSiteConfigurationSelect : FormBaseDialog
	{
		private readonly bool m_multiSelect;
		/// <summary>
		/// Never null: a null argument becomes an empty array, so no entry starts ticked.
		/// </summary>
		private readonly Guid[] m_idsToSelect;
		/// <summary>
		/// Stays null until a load succeeds; until then the selection is empty.
		/// </summary>
		private SiteConfigurationList m_list;

		private BindingSource bindList;
		private GridSelectable grid;
		private System.ComponentModel.IContainer components = null;

		protected FormSiteConfigurationSelect()
		{
			InitializeComponent();
			SetGrid(grid);
		}

		public FormSiteConfigurationSelect(bool multiSelect, Guid[] idsToSelect)
			: this()
		{
			m_multiSelect = multiSelect;
			m_idsToSelect = idsToSelect ?? new Guid[0];
			grid.BeginInit();
			if (multiSelect)
				grid.AddSelectedColumn();
			else
				grid.DisableMultiSelect();
			grid.AddTextBoxColumn(SiteConfigurationInfo.NameProperty);
			grid.AddTextBoxColumn(SiteConfigurationInfo.FoldersProperty);
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
		}

		public override bool UseFormTextSuffix => false;

		public override string HelpKeyword => "site-configuration";

		/// <summary>
		/// The ticked site configurations (multiSelect), else the highlighted one; none before the
		/// list has loaded.
		/// </summary>
		public SiteConfigurationInfo[] SelectedSiteConfigurationInfos
		{
			get
			{
				if (m_list == null) return new SiteConfigurationInfo[0];
				// Reads the Selected flags of the loaded entries rather than the grid's
				// highlighted rows.
				if (m_multiSelect) return m_list.Where(s => s.Selected).ToArray();
				var current = bindList.Current as SiteConfigurationInfo;
				return current == null ? new SiteConfigurationInfo[0] : new[] { current };
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			_ = TryLoadAsync();
		}

		private async Task TryLoadAsync()
		{
			try
			{
				m_list = await SiteConfigurationList.GetListAsync();
				// An entry is ticked exactly when its Id is among the given ids: given ids {A},
				// entries A and B leave only A ticked. The flags are set in single-select mode
				// too, where they only choose the starting row.
				foreach (var info in m_list)
					info.Selected = m_idsToSelect.Contains(info.Id);
				bindList.DataSource = m_list;
				if (!m_multiSelect)
				{
					// When several given ids match, the first matching entry in list order becomes
					// the current row.
					var selected = m_list.FirstOrDefault(s => s.Selected);
					if (selected != null) bindList.Position = bindList.IndexOf(selected);
				}
			}
			catch (Exception ex)
			{
				// After a failed load the list stays null, so the selection stays empty.
				FormMessage.ShowError(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.grid = new Dravidor.Windows.GridSelectable();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(Dravidor.Cooperative.Business.SiteConfigurationList);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.grid);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12);
			this.pnlMain.Size = new System.Drawing.Size(434, 300);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 300);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(434, 35);
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			// 
			// FormSiteConfigurationSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(434, 335);
			this.Name = "FormSiteConfigurationSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Site Configurations";
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
