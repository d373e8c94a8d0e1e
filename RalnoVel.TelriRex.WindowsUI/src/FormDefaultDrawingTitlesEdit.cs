/*
 * Edits one list of default drawing titles in a single-column grid. OnShown starts TryLoadAsync,
 * which fetches the list for m_line, makes it the base Collection and binds it. RebindUIAsync then
 * either saves the list, which replaces m_drawingTitles and Collection with the list the save
 * returns, or cancels the pending edits. After that it rebinds the grid when the caller asks for
 * it or when the save failed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using Dravidor.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Edits the default drawing titles of line 3 or line 4 (the titles a new project starts
	/// from), as FormDefaultDrawingTypesEdit edits the default drawing types. One window per line
	/// can be open, told apart by ID3 and ID4.
	/// </summary>
	public class FormDefaultDrawingTitlesEdit : WindowsUI.Base.FormDockBaseEditCollection, IHasId
	{
		public static readonly Guid ID3 = new Guid("5a1c3e0b-3d3f-4c36-9a57-2c1a4a0f0d03");
		public static readonly Guid ID4 = new Guid("5a1c3e0b-3d3f-4c36-9a57-2c1a4a0f0d04");

		private readonly byte m_line;
		private DefaultDrawingTitles m_drawingTitles;

		public FormDefaultDrawingTitlesEdit(byte line)
		{
			m_line = line;
			InitializeComponent();
			// Must come after InitializeComponent, because that is where grid is created.
			SetUpGridColumns();
			base.SetGrid(grid);
			Text = "Drawing Titles " + line;
		}

		Guid IHasId.Id => m_line == 3 ? ID3 : ID4;

		public override string HelpKeyword => "drawing-titles-3-and-4";

		protected override void SetIcon()
		{
			base.SetIcon(Resources.Drawing16);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Not awaited; TryLoadAsync reports its own exceptions.
			_ = TryLoadAsync();
		}

		async Task TryLoadAsync()
		{
			BeforeLoading();
			try
			{
				m_drawingTitles = m_line == 3
					? await DefaultDrawingTitles.GetDrawingTitles3Async()
					: await DefaultDrawingTitles.GetDrawingTitles4Async();
				Collection = m_drawingTitles;
				BindUI();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			// Reached both after a successful load and after the error is shown, because the catch
			// takes every exception.
			AfterLoading();
		}

		#region FormBaseEditCollection Members

		protected override ISortable BindUISortOrderList()
		{
			return bindObject.BindUISortOrderList(m_drawingTitles);
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			// List-changed events stay off while unbinding and saving, and the finally turns them
			// back on.
			bindObject.RaiseListChangedEvents = false;
			try
			{
				bindObject.Unbind(saveObject);
				var list = (BusinessBindingListBase<DefaultDrawingTitles, DrawingTitle>)m_drawingTitles;
				if (saveObject)
				{
					list.ApplyEdit();
					try
					{
						// SaveAsync returns a new list, so the form moves on to it.
						Collection = m_drawingTitles = await list.SaveAsync();
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						// A failed save leaves operationCompleted false and keeps the previous
						// list in m_drawingTitles.
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					list.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// For example, with saveObject true and rebind false, a save that throws still
				// rebinds and resets the grid, while a successful save or a cancel leaves it
				// unbound.
				if (rebind || !operationCompleted) BindUI();
				bindObject.RaiseListChangedEvents = true;
				// Runs after events are re-enabled, so the grid refreshes once from the rebound
				// list.
				if (rebind || !operationCompleted) bindObject.ResetBindings(false);
				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		#endregion

		#region Windows Form Designer generated code

		private IContainer components = null;
		private Grid grid;
		private Panel pnlGrid;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void SetUpGridColumns()
		{
			((ISupportInitialize)grid).BeginInit();
			var col = grid.AddTextBoxColumn(DrawingTitle.TitleProperty);
			col.ReadOnly = false;
			col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			// Set before DataSource, so that binding adds no columns for the other DrawingTitle
			// properties and only the editable Title column, which fills the width, is shown.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindObject;
			((ISupportInitialize)grid).EndInit();
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.grid = new Grid();
			this.pnlGrid = new Panel();
			this.pnlMain.SuspendLayout();
			((ISupportInitialize)(this.grid)).BeginInit();
			this.pnlGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowUserToDeleteRows = true;
			this.grid.Dock = DockStyle.Fill;
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.ReadOnly = false;
			this.grid.RowHeadersVisible = true;
			this.grid.TabIndex = 0;
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = DockStyle.Fill;
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new Padding(12, 0, 12, 6);
			this.pnlGrid.TabIndex = 1;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlGrid);
			this.pnlMain.Controls.SetChildIndex(this.pnlGrid, 0);
			// 
			// FormDefaultDrawingTitlesEdit
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.ClientSize = new Size(500, 480);
			this.Name = "FormDefaultDrawingTitlesEdit";
			this.ShowSortOrderControls = true;
			this.pnlMain.ResumeLayout(false);
			((ISupportInitialize)(this.grid)).EndInit();
			this.pnlGrid.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
