/*
 * Edits one drawing group in a docked edit window. The group is either passed in or loaded by id
 * when the window is first shown. Its fields are bound through bindObject and its items through
 * bindItems. BindUI opens an edit level with BeginEdit, and RebindUIAsync closes it with ApplyEdit
 * before saving or with CancelEdit when discarding. Picking drawings replaces the item list from a
 * ticked list of the job's drawings, and the window closes itself when its group, project or job
 * is deleted in another window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Edits a drawing group of a job: its name, category and notes, and the drawings in it, which
	/// are picked from the job's drawings (FormDrawingLitesSelect). Opened by
	/// FormMain.NewDrawingGroup and FormMain.EditDrawingGroup from the drawing group list.
	/// </summary>
	public class FormDrawingGroupEdit : FormDockBaseEdit
	{
		/// <summary>
		/// m_id and m_projectId are kept apart from the business object, so OnObjectDeleted can
		/// still match a deletion when loading failed and DrawingGroup is null.
		/// </summary>
		private Guid m_id;
		private Guid m_projectId;

		/// <summary>
		/// Both public constructors share this one. The ListChanged handler is attached here, so
		/// the count label follows bindItems from the first binding on.
		/// </summary>
		protected FormDrawingGroupEdit()
		{
			InitializeComponent();
			txtName.Bind(bindObject, DrawingGroup.NameProperty);
			txtCategory.Bind(bindObject, DrawingGroup.CategoryProperty);
			txtNotes.Bind(bindObject, DrawingGroup.NotesProperty);
			GridDrawing.AddColumnsAndSetDataSource(gridItems, bindItems);
			bindItems.ListChanged += OnItemsListChanged;
		}

		public FormDrawingGroupEdit(Guid id, Guid projectId) : this()
		{
			m_id = id;
			m_projectId = projectId;
		}

		/// <summary>
		/// The group is set here, so OnShown skips loading and binds this instance directly.
		/// </summary>
		public FormDrawingGroupEdit(DrawingGroup drawingGroup) : this()
		{
			m_id = drawingGroup.Id;
			m_projectId = drawingGroup.ProjectId;
			BusinessObject = drawingGroup;
		}

		public DrawingGroup DrawingGroup => BusinessObject as DrawingGroup;

		public override string HelpKeyword => "drawing-groups";

		protected override void SetIcon()
		{
			SetIcon(Resources.Drawing16);
		}

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			BeforeLoading();
			// Only the id constructor loads here. If loading fails, BusinessObject stays null and
			// BindUI binds to the type, so the fields show empty.
			if (DrawingGroup == null) await TryLoadDrawingGroupAsync();
			BindUI();
			AfterLoading();
		}

		private async Task TryLoadDrawingGroupAsync()
		{
			try
			{
				BusinessObject = await DrawingGroup.GetDrawingGroupAsync(m_id);
			}
			catch (Exception ex)
			{
				UIHelper.ShowLoadFailedMessage(StringsCtb.DrawingGroup, ex);
			}
		}

		private void BindUI()
		{
			DrawingGroup group = DrawingGroup;
			if (group == null)
			{
				bindObject.DataSource = typeof(DrawingGroup);
				return;
			}
			// BeginEdit comes before binding, so a later CancelEdit in RebindUIAsync can restore
			// the values the window first showed.
			group.BeginEdit();
			bindObject.DataSource = group;
			bindItems.DataSource = group.Items;
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			// List change events are off while the sources are unbound and the object is swapped,
			// so the grid and the count label do not react meanwhile. They come back on in finally
			// whatever happens.
			bindObject.RaiseListChangedEvents = false;
			bindItems.RaiseListChangedEvents = false;
			try
			{
				// The item list is unbound before the group it belongs to.
				bindItems.Unbind(saveObject);
				bindObject.Unbind(saveObject);
				DrawingGroup group = DrawingGroup;
				if (saveObject)
				{
					group.ApplyEdit();
					try
					{
						// SaveAsync returns the saved instance. It replaces BusinessObject, so
						// later edits and rebinds work on it.
						group = await group.SaveAsync();
						BusinessObject = group;
						ObjectEventHelper.Instance.OnObjectSaved(this, group);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					group.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// After a failed save the UI is bound again even without rebind, and BindUI begins
				// a new edit so the user can keep editing. With rebind it binds the saved group.
				if (rebind || !operationCompleted) BindUI();
				bindObject.RaiseListChangedEvents = true;
				bindItems.RaiseListChangedEvents = true;
				if (rebind || !operationCompleted)
				{
					bindObject.ResetBindings(false);
					bindItems.ResetBindings(false);
				}
				AfterRebindUI(saveObject, operationCompleted);
			}
			// False only when SaveAsync threw. True when the group was saved or its edits were
			// cancelled.
			return operationCompleted;
		}

		/// <summary>
		/// The drawings of the job are shown ticked where they are in the group; after OK the group
		/// holds exactly the ticked drawings.
		/// </summary>
		private async void SelectDrawings(object sender, EventArgs e)
		{
			DrawingGroup group = DrawingGroup;
			if (group == null) return;
			try
			{
				Job job = await Job.GetJobAsync(group.JobId);
				DrawingLiteList list = await DrawingLiteList.GetListAsync(job, false);
				foreach (DrawingLite drawing in list)
					drawing.Selected = group.Items.GetDrawingGroupItem(drawing.Id) != null;

				var form = new FormDrawingLitesSelect(group.JobId, list);
				// Cancel leaves the group unchanged; the ticks set above live only in the loaded
				// list.
				if (form.ShowDialog(this) != DialogResult.OK) return;

				// SetItems gets exactly the ticked drawings. The bindings are then reset and
				// OnCurrentItemChanged is called, so the grid and the current row follow the new
				// list.
				group.Items.SetItems(list.GetSelectedItems());
				bindItems.ResetBindings(false);
				OnCurrentItemChanged(bindItems, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private void RemoveDrawings(object sender, EventArgs e)
		{
			if (DrawingGroup == null) return;
			// The grid's selected rows are removed from bindItems, which holds group.Items
			// directly. Nothing is saved until the window saves.
			bindItems.RemoveSelectedRows(gridItems, false);
		}

		private void OnItemsListChanged(object sender, ListChangedEventArgs e)
		{
			// Runs on every list change, including the resets after binding. For example, three
			// items show "Drawings (3):".
			lblDrawings.Text = "Drawings (" + bindItems.Count + "):";
		}

		public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
		{
			// Deletions that this window raised itself are ignored.
			if (sender == this) return;
			// The job check needs the group loaded, because the job id lives only on the group.
			// The other two checks use the ids from construction.
			if (type == typeof(DrawingGroup) && id == m_id) Close();
			else if (type == typeof(Project) && id == m_projectId) Close();
			else if (type == typeof(Job) && DrawingGroup != null && DrawingGroup.JobId == id) Close();
		}

		#region Windows Form Designer generated code

		private IContainer components = null;
		private TableLayoutPanel pnlFields;
		private TxtTextBox txtName;
		private TxtTextBox txtCategory;
		private TxtTextBox txtNotes;
		private Panel pnlDrawingsTop;
		private LblLabel lblDrawings;
		private BtnButton btnSelectDrawings;
		private BtnButton btnRemoveDrawings;
		private Grid gridItems;
		private BindingSource bindItems;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Appends one label-and-control row to pnlFields, 6 pixels taller than the control. For
		/// example, the 60-high notes box gets a 66-pixel row.
		/// </summary>
		private void AddField(string label, Control control, int height = 23)
		{
			// RowCount++ returns the old count, which is the index of the new row.
			int row = pnlFields.RowCount++;
			pnlFields.RowStyles.Add(new RowStyle(SizeType.Absolute, height + 6));
			pnlFields.Controls.Add(new LblLabel { Text = label, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) }, 0, row);
			control.Dock = DockStyle.Fill;
			pnlFields.Controls.Add(control, 1, row);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.pnlFields = new TableLayoutPanel();
			this.txtName = new TxtTextBox { Editable = true, MaxLength = 255, Name = "txtName" };
			this.txtCategory = new TxtTextBox { Editable = true, MaxLength = 255, Name = "txtCategory" };
			this.txtNotes = new TxtTextBox { Editable = true, Multiline = true, ScrollBars = ScrollBars.Vertical, Name = "txtNotes" };
			this.pnlDrawingsTop = new Panel();
			this.lblDrawings = new LblLabel();
			this.btnSelectDrawings = new BtnButton();
			this.btnRemoveDrawings = new BtnButton();
			this.gridItems = new Grid();
			this.bindItems = new BindingSource(this.components);
			((ISupportInitialize)(this.bindObject)).BeginInit();
			((ISupportInitialize)(this.ewiProvider)).BeginInit();
			((ISupportInitialize)(this.gridItems)).BeginInit();
			((ISupportInitialize)(this.bindItems)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlFields.SuspendLayout();
			this.pnlDrawingsTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(DrawingGroup);
			// 
			// pnlFields
			// 
			this.pnlFields.ColumnCount = 2;
			this.pnlFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
			this.pnlFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.pnlFields.Dock = DockStyle.Top;
			this.pnlFields.Name = "pnlFields";
			this.pnlFields.Size = new Size(700, 130);
			this.pnlFields.TabIndex = 0;
			AddField("Name:", this.txtName);
			AddField("Category:", this.txtCategory);
			AddField("Notes:", this.txtNotes, 60);
			// 
			// pnlDrawingsTop
			// 
			this.pnlDrawingsTop.Controls.Add(this.btnRemoveDrawings);
			this.pnlDrawingsTop.Controls.Add(this.btnSelectDrawings);
			this.pnlDrawingsTop.Controls.Add(this.lblDrawings);
			this.pnlDrawingsTop.Dock = DockStyle.Top;
			this.pnlDrawingsTop.Name = "pnlDrawingsTop";
			this.pnlDrawingsTop.Padding = new Padding(3, 6, 3, 3);
			this.pnlDrawingsTop.Size = new Size(700, 35);
			this.pnlDrawingsTop.TabIndex = 1;
			// 
			// lblDrawings
			// 
			this.lblDrawings.Dock = DockStyle.Left;
			this.lblDrawings.Name = "lblDrawings";
			this.lblDrawings.Size = new Size(140, 26);
			this.lblDrawings.Text = "Drawings:";
			this.lblDrawings.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// btnSelectDrawings
			// 
			this.btnSelectDrawings.Dock = DockStyle.Left;
			this.btnSelectDrawings.Name = "btnSelectDrawings";
			this.btnSelectDrawings.Size = new Size(130, 26);
			this.btnSelectDrawings.TabIndex = 0;
			this.btnSelectDrawings.Text = "Select drawings...";
			this.btnSelectDrawings.Click += new EventHandler(this.SelectDrawings);
			// 
			// btnRemoveDrawings
			// 
			this.btnRemoveDrawings.Dock = DockStyle.Left;
			this.btnRemoveDrawings.Name = "btnRemoveDrawings";
			this.btnRemoveDrawings.Size = new Size(130, 26);
			this.btnRemoveDrawings.TabIndex = 1;
			this.btnRemoveDrawings.Text = "Remove selected";
			this.btnRemoveDrawings.Click += new EventHandler(this.RemoveDrawings);
			// 
			// gridItems
			// 
			this.gridItems.Dock = DockStyle.Fill;
			this.gridItems.MultiSelect = true;
			this.gridItems.Name = "gridItems";
			this.gridItems.TabIndex = 2;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.gridItems);
			this.pnlMain.Controls.Add(this.pnlDrawingsTop);
			this.pnlMain.Controls.Add(this.pnlFields);
			this.pnlMain.Padding = new Padding(6);
			// 
			// FormDrawingGroupEdit
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.ClientSize = new Size(760, 560);
			this.Name = "FormDrawingGroupEdit";
			this.Text = "Edit Drawing Group";
			((ISupportInitialize)(this.bindObject)).EndInit();
			((ISupportInitialize)(this.ewiProvider)).EndInit();
			((ISupportInitialize)(this.gridItems)).EndInit();
			((ISupportInitialize)(this.bindItems)).EndInit();
			this.pnlDrawingsTop.ResumeLayout(false);
			this.pnlFields.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
