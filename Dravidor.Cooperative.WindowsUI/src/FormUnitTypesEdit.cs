/*
 * Shows the unit types collection in a grid with a name column and a symbol column, and edits it
 * in place. When the form is shown it loads the collection asynchronously and binds it.
 * RebindUIAsync later either saves the collection and keeps the saved result, or cancels the
 * edits, and rebinds the grid when asked or when that step failed.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI.Base;
using Dravidor.Windows;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Edits the units of measure (name and symbol) that property types are in.
	/// </summary>
	public class FormUnitTypesEdit : FormDockBaseEditCollection
	{
		private UnitTypes m_unitTypes;
		private Grid grid;
		private Panel pnlGrid;

		public FormUnitTypesEdit()
		{
			InitializeComponent();
			grid.BeginInit();
			grid.AddTextBoxColumn(UnitType.NameProperty, false);
			grid.AddTextBoxColumn(UnitType.SymbolProperty, false);
			grid.AddBlankFillColumn();
			// Only the columns added above, plus the blank fill column, appear in the grid.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindObject;
			grid.EndInit();
			SetGrid(grid);
		}

		public override string HelpKeyword => "unit-types";

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			// The task is not awaited. TryLoadAsync catches its own exceptions, so a failed load
			// shows an error instead of being lost.
			_ = TryLoadAsync();
		}

		private async Task TryLoadAsync()
		{
			BeforeLoading();
			try
			{
				Collection = m_unitTypes = await UnitTypes.GetUnitTypesAsync();
				BindUI();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			AfterLoading();
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			// List events stay off while unbinding and saving, so the grid does not redraw a
			// half-changed list. The finally block turns them back on.
			bindObject.RaiseListChangedEvents = false;
			try
			{
				bindObject.Unbind(saveObject);
				if (saveObject)
				{
					m_unitTypes.ApplyEdit();
					try
					{
						Collection = m_unitTypes = await m_unitTypes.SaveAsync();
						ObjectEventHelper.Instance.OnObjectSaved(this, m_unitTypes);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					m_unitTypes.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// After a failed save or cancel, the grid is rebound to the unsaved, still edited
				// collection.
				if (rebind || !operationCompleted) BindUI();
				bindObject.RaiseListChangedEvents = true;
				if (rebind || !operationCompleted) bindObject.ResetBindings(false);
				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		private void InitializeComponent()
		{
			this.grid = new Dravidor.Windows.Grid();
			this.pnlGrid = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(Dravidor.Cooperative.Business.UnitTypes);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlGrid);
			this.pnlMain.Controls.SetChildIndex(this.pnlGrid, 0);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
			this.pnlGrid.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			// 
			// FormUnitTypesEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 411);
			this.Name = "FormUnitTypesEdit";
			this.Text = "Unit Types";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
