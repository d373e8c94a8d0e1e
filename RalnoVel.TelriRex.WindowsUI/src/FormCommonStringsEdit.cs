/*
 * Shows the strings of one CommonStringType in an editable single-column grid. After the form is
 * shown, the collection is fetched asynchronously, stored as both m_commonStrings and Collection,
 * and bound, between BeforeLoading and AfterLoading. Saving or cancelling goes through
 * RebindUIAsync, which unbinds, applies and saves or cancels the edits, rebinds when needed, and
 * reports whether it completed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Base;
using Dravidor.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormCommonStringsEdit : FormDockBaseEditCollection
	{
		public CommonStringType CommonStringType { get; private set; }

		CommonStrings m_commonStrings;

		private DataGridViewTextBoxColumn colValue;
		private Grid grid;
		private Panel pnlGrid;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run first, because SetUpGridColumns and SetGrid both use the
		/// grid it creates.
		/// </summary>
		protected FormCommonStringsEdit()
		{
			InitializeComponent();

			SetUpGridColumns();
			base.SetGrid(grid);
		}

		public FormCommonStringsEdit(CommonStringType type) : this()
		{
			CommonStringType = type;
			// Runs after the chained constructor, so this title replaces the empty Text set in
			// InitializeComponent.
			Text = type.GetFriendlyNamePlural();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Not awaited; load errors are caught and shown inside TryLoadAsync, so the form stays
			// open with an empty grid.
			_ = TryLoadAsync();
		}

		public override string HelpKeyword => "common-values";

		async Task TryLoadAsync()
		{
			BeforeLoading();
			try
			{
				m_commonStrings = await CommonStrings.GetCommonStringsAsync(CommonStringType);
				Collection = m_commonStrings;
				BindUI();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			// Runs after both success and failure, since the catch handles every exception.
			AfterLoading();
		}

		protected override ISortable BindUISortOrderList()
		{
			return bindObject.BindUISortOrderList(m_commonStrings);
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);

			// Stays false only when SaveAsync throws; a cancel always counts as completed.
			var operationCompleted = false;

			// Suppressed so that unbinding and saving push no intermediate list changes to the
			// grid.
			bindObject.RaiseListChangedEvents = false;
			try
			{
				bindObject.Unbind(saveObject);

				if (saveObject)
				{
					m_commonStrings.ApplyEdit();
					try
					{
						// SaveAsync returns a new object, so both fields must point at the saved
						// instance before any rebind.
						Collection = m_commonStrings = await m_commonStrings.SaveAsync();
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					m_commonStrings.CancelEdit();
					operationCompleted = true;
				}

			}
			finally
			{
				// A failed save rebinds too, so the grid shows the unsaved edits again instead of
				// staying unbound.
				if (rebind || !operationCompleted)
					BindUI();

				// Events are re-enabled before ResetBindings so the reset reaches the grid.
				bindObject.RaiseListChangedEvents = true;

				// Same condition as the BindUI call, so a reset happens only after the collection
				// is bound again.
				if (rebind || !operationCompleted)
					bindObject.ResetBindings(false);

				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		void SetUpGridColumns()
		{
			grid.BeginInit();

			colValue = grid.AddTextBoxColumn(CommonString.ValueProperty, false);
			colValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			// Turned off so the grid shows only the Value column.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindObject;

			grid.EndInit();
		}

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
			grid = new Dravidor.Windows.Grid();
			pnlGrid = new Panel();
			((System.ComponentModel.ISupportInitialize)bindObject).BeginInit();
			((System.ComponentModel.ISupportInitialize)ewiProvider).BeginInit();
			pnlButtons0.SuspendLayout();
			pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)grid).BeginInit();
			pnlGrid.SuspendLayout();
			SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.CommonString);
			// 
			// pnlMain
			// 
			pnlMain.Controls.Add(pnlGrid);
			pnlMain.Controls.SetChildIndex(pnlButtons0, 0);
			pnlMain.Controls.SetChildIndex(pnlGrid, 0);
			// 
			// grid
			// 
			grid.AllowUserToDeleteRows = true;
			grid.ColumnHeadersVisible = false;
			grid.Dock = System.Windows.Forms.DockStyle.Fill;
			grid.Location = new System.Drawing.Point(12, 0);
			grid.MultiSelect = true;
			grid.Name = "grid";
			grid.ReadOnly = false;
			grid.RowHeadersVisible = true;
			grid.Size = new System.Drawing.Size(608, 371);
			grid.TabIndex = 0;
			// 
			// pnlGrid
			// 
			pnlGrid.Controls.Add(grid);
			pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlGrid.Location = new System.Drawing.Point(0, 38);
			pnlGrid.Name = "pnlGrid";
			pnlGrid.Padding = new Padding(12, 0, 12, 6);
			pnlGrid.Size = new System.Drawing.Size(632, 377);
			pnlGrid.TabIndex = 1;
			// 
			// FormCommonStringsEdit
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			ClientSize = new System.Drawing.Size(632, 450);
			Name = "FormCommonStringsEdit";
			ShowIcon = false;
			ShowSortOrderControls = true;
			Text = "";
			((System.ComponentModel.ISupportInitialize)bindObject).EndInit();
			((System.ComponentModel.ISupportInitialize)ewiProvider).EndInit();
			pnlButtons0.ResumeLayout(false);
			pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)grid).EndInit();
			pnlGrid.ResumeLayout(false);
			ResumeLayout(false);

		}


	}

}
