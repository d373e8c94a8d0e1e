/*
 * Loads the whole collection of default scales once the window is shown and binds it to a grid
 * with an editable factor column and a read-only display column. RebindUIAsync then either saves
 * the collection and announces the save, or cancels its edits. It rebinds the grid when asked to,
 * or when the save failed.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Base;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Tools ▸ Scales: edits the default scales offered for a drawing (a factor each, shown as
	/// 1:100 or 2:1), all of them together.
	/// </summary>
	public class FormScalesEdit : FormDockBaseEditCollection
	{
		DefaultScales m_scales;

		private Grid grid;
		private Panel pnlGrid;

		public FormScalesEdit()
		{
			InitializeComponent();

			grid.BeginInit();
			grid.AddTextBoxColumn(DefaultScale.FactorProperty, false);
			grid.AddTextBoxColumn(DefaultScale.DisplayProperty, true);
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindObject;
			grid.EndInit();
			base.SetGrid(grid);
		}

		public override string HelpKeyword => "scales";

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			// The load is started and not awaited, so OnShown returns at once; TryLoadAsync shows
			// its own errors.
			_ = TryLoadAsync();
		}

		async Task TryLoadAsync()
		{
			BeforeLoading();
			try
			{
				Collection = m_scales = await DefaultScales.GetDefaultScalesAsync();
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
			var operationCompleted = false;
			bindObject.RaiseListChangedEvents = false;
			try
			{
				bindObject.Unbind(saveObject);
				if (saveObject)
				{
					m_scales.ApplyEdit();
					try
					{
						// SaveAsync returns the saved collection, which replaces both the field
						// and the base's Collection so that later edits apply to it.
						Collection = m_scales = await m_scales.SaveAsync();
						ObjectEventHelper.Instance.OnObjectSaved(this, m_scales);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					m_scales.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// A failed save binds the same unsaved collection again, so the user's edits stay
				// on screen for another try.
				if (rebind || !operationCompleted)
					BindUI();
				bindObject.RaiseListChangedEvents = true;
				if (rebind || !operationCompleted)
					bindObject.ResetBindings(false);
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
			this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.DefaultScale);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlGrid);
			this.pnlMain.Controls.SetChildIndex(this.pnlGrid, 0);
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
			this.pnlGrid.TabIndex = 1;
			// 
			// FormScalesEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.ClientSize = new System.Drawing.Size(400, 450);
			this.Name = "FormScalesEdit";
			this.Text = "Scales";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
