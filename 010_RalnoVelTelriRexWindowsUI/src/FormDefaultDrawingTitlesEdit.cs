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
		private ISortable m_sorted;

		public FormDefaultDrawingTitlesEdit(byte line)
		{
			m_line = line;
			InitializeComponent();
			SetUpGridColumns();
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
			AfterLoading();
		}

		#region FormBaseEditCollection Members

		protected override void BindUI()
		{
			if (DesignMode || m_drawingTitles == null) return;
			((BusinessBindingListBase<DefaultDrawingTitles, DrawingTitle>)m_drawingTitles).BeginEdit();
			m_sorted = bindObject.BindUISortOrderList(m_drawingTitles);
			SetFormTextWithBusinessObject();
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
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
				if (rebind || !operationCompleted) BindUI();
				bindObject.RaiseListChangedEvents = true;
				if (rebind || !operationCompleted) bindObject.ResetBindings(false);
				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		#endregion

		#region Titles

		private DrawingTitle Current => bindObject.Current as DrawingTitle;

		private void AddTitle(object sender, EventArgs e)
		{
			// Validate commits or rejects the cell being edited before a new row is added.
			if (m_drawingTitles == null || !Validate()) return;
			// Mono's AddNew leaves the current row where it was (Windows' makes the new one current).
			bindObject.SetPosition(bindObject.AddNew());
			grid.BeginEdit(false);
			grid.EditingControl?.Focus();
		}

		private void DeleteTitles(object sender, EventArgs e)
		{
			if (m_drawingTitles == null) return;
			bindObject.RemoveSelectedRows(grid, true);
		}

		private void MoveUp(object sender, EventArgs e)
		{
			Move(true);
		}

		private void MoveDown(object sender, EventArgs e)
		{
			Move(false);
		}

		private void Move(bool moveUp)
		{
			DrawingTitle current = Current;
			if (current == null) return;
			if (moveUp) m_drawingTitles.MoveUp(current);
			else m_drawingTitles.MoveDown(current);
			SortAndReposition(current);
		}

		private void SortTitles(object sender, EventArgs e)
		{
			if (m_drawingTitles == null) return;
			DrawingTitle current = Current;
			m_drawingTitles.SortAscending();
			SortAndReposition(current);
		}

		private void SortAndReposition(DrawingTitle current)
		{
			m_sorted?.RefreshSort();
			bindObject.Position = bindObject.IndexOf(current);
		}

		#endregion

		#region Windows Form Designer generated code

		private IContainer components = null;
		private Panel pnlTop;
		private Grid grid;
		private ToolTip toolTip;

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
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindObject;
			((ISupportInitialize)grid).EndInit();
		}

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
			// Docked left in the order added: the last added goes to the back, so it ends up
			// right of the others.
			btn.BringToFront();
			return btn;
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.toolTip = new ToolTip(this.components);
			this.pnlTop = new Panel();
			this.grid = new Grid();
			this.pnlMain.SuspendLayout();
			((ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new Padding(0, 0, 0, 3);
			this.pnlTop.Size = new Size(600, 26);
			this.pnlTop.TabIndex = 0;
			AddButton("btnAdd", Resources.New16, "Add title", this.AddTitle);
			AddButton("btnDelete", Resources.Delete16, "Delete selected titles", this.DeleteTitles);
			AddButton("btnMoveUp", Resources.ArrowUp16, "Move up", this.MoveUp);
			AddButton("btnMoveDown", Resources.ArrowDown16, "Move down", this.MoveDown);
			AddButton("btnSort", Resources.SortAscending16, "Sort ascending", this.SortTitles);
			// 
			// grid
			// 
			this.grid.AllowUserToDeleteRows = true;
			this.grid.Dock = DockStyle.Fill;
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.ReadOnly = false;
			this.grid.RowHeadersVisible = true;
			this.grid.TabIndex = 1;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.grid);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Padding = new Padding(12);
			// 
			// FormDefaultDrawingTitlesEdit
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.ClientSize = new Size(500, 480);
			this.Name = "FormDefaultDrawingTitlesEdit";
			this.pnlMain.ResumeLayout(false);
			((ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
