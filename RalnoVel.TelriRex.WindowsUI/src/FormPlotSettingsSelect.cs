/*
 * Lets the user tick plot settings in a grid that can be filtered by name, writing each tick
 * straight into the given list. The ticked ids are copied at construction, and cancelling restores
 * exactly that selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Ticks the plot settings to plot with (the custom plot settings of a rev up, plot or border
	/// refresh). The ticks are made on the list itself; Cancel puts back the ticks it had.
	/// </summary>
	public class FormPlotSettingsSelect : FormBaseDialog
	{
		private readonly PlotSettingList m_plotSettingList;
		/// <summary>
		/// Snapshot of the ticked ids at construction; CancelAsync restores it.
		/// </summary>
		private Guid[] m_selectedIdsBefore;

		/// <summary>
		/// With this constructor the list stays null, so OnLoad and CancelAsync do nothing.
		/// </summary>
		protected FormPlotSettingsSelect()
		{
			InitializeComponent();
		}

		public FormPlotSettingsSelect(PlotSettingList plotSettingList) : this()
		{
			m_plotSettingList = plotSettingList;
			m_selectedIdsBefore = plotSettingList.GetSelectedIds();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (DesignMode || m_plotSettingList == null) return;
			grid.BeginInit();
			grid.AddSelectedColumn(PlotSettingInfo.SelectedProperty);
			grid.AddAutoFilterStringColumn(PlotSettingInfo.NameProperty, true, true);
			grid.AddBlankFillColumn();
			// Only the three added columns are shown; no columns are generated from the list.
			grid.AutoGenerateColumns = false;
			grid.EndInit();
			// The rows pass from the list through the selected filter and then the name
			// auto-filter into the binding source.
			var filterSelected = grid.CreateFilter<PlotSettingInfo>(m_plotSettingList);
			var filterAuto = grid.BindAutoFilterColumns<PlotSettingInfo>(filterSelected, PlotSettingInfo.NameProperty);
			bindList.BindUI(filterAuto, PlotSettingInfo.NameProperty, grid, null);
		}

		protected override System.Threading.Tasks.Task CancelAsync()
		{
			if (m_plotSettingList != null)
			{
				// Clears every tick, then re-ticks the snapshot ids. Example: before {A}; the user
				// ticks B and unticks A; cancel leaves only A ticked.
				m_plotSettingList.UnselectAll();
				foreach (var item in m_plotSettingList)
					if (Array.IndexOf(m_selectedIdsBefore, item.Id) >= 0) item.Selected = true;
			}
			return base.CancelAsync();
		}

		#region Windows Form Designer generated code

		private IContainer components = null;
		private GridSelectable grid;
		private BindingSource bindList;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.grid = new GridSelectable();
			this.bindList = new BindingSource(this.components);
			((ISupportInitialize)(this.grid)).BeginInit();
			((ISupportInitialize)(this.bindList)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Dock = DockStyle.Fill;
			this.grid.DoNotLoadSettings = true;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.grid);
			this.pnlMain.Padding = new Padding(12);
			// 
			// FormPlotSettingsSelect
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.ClientSize = new Size(480, 420);
			this.Name = "FormPlotSettingsSelect";
			this.Text = "Select Plot Settings";
			((ISupportInitialize)(this.grid)).EndInit();
			((ISupportInitialize)(this.bindList)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
