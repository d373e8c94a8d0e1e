/*
 * Shows one project's models in a grid filtered by a category tree, auto-filter columns and a
 * search box, with a details pane and a file preview for the current row. BindUIAsync fills the
 * view: it reuses a given ModelList or fetches one for the project, and the data then runs from
 * the tree filter through the auto filter into bindList and the grid. Toolbar buttons, the grid
 * context menu and double-click act on the selected rows, and edit and open actions first go
 * through DoAction's confirmation. Deletes, job moves and saves of models in this project end by
 * calling BindUIAsync again.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class CtlModelList : UserControlBaseOnObjectXyz, IHasPreviewHandler, IHasReportContext
	{
		/// <summary>
		/// Actions that DoAction confirms before running; GetVerb maps each one to the verb shown
		/// in the confirmation.
		/// </summary>
		private enum ActionToDo
		{
			Edit,
			OpenModel,
			OpenModelInNewInstance,
			OpenModelWith
		}

		/// <summary>
		/// Drives the report drop-down on btnCreateReport; its menu is rebuilt from the grid on
		/// every bind.
		/// </summary>
		ReportHelper m_reportHelper;
		/// <summary>
		/// Rows left after the category tree filter; the grid's auto filter sits on top of it, and
		/// the by-category multiple editor takes all of its ids.
		/// </summary>
		FilterableBindingList<ModelInfo> m_filterTree;
		/// <summary>
		/// Area around a right-button press on a data row; Rectangle.Empty means no drag is
		/// pending, and leaving the area with the right button held starts a file drag.
		/// </summary>
		private Rectangle m_dragBoxFromMouseDown;

		/// <summary>
		/// Set only by BindUIAsync; OnObjectSaved uses it to ignore saves from other projects.
		/// </summary>
		public Guid ProjectId { get; private set; }
		public ModelList ModelList { get; private set; }

		public CtlModelList()
		{
			InitializeComponent();
			SetUpBindings();
			SetUpGridColumns();
			SetUpContextMenu();

			SetUpTreeContextMenu();

			// The context menus are built here, after InitializeComponent, because they copy items
			// from menuOpen, menuMore and the designer buttons.
			SetGrid(grid);

			m_reportHelper = new ReportHelper(btnCreateReport, toolTip);
			// Header height is set to the row height so headers and rows line up.
			grid.ColumnHeadersHeight = grid.RowTemplate.Height;

			// A middle-click on a tree node opens that node's view in a new window.
			ctlCategoryTree.tree.MouseUp += OnTreeMouseUp;
		}

		private void SetUpBindings()
		{
			txtNumber.BindText(bindList, ModelInfo.NameProperty);
			txtCategory.BindText(bindList, ModelInfo.CategoryTreeProperty);
			// The preview follows the current row, so it is refreshed whenever the row changes.
			bindList.CurrentChanged += OnCurrentChanged;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The details pane fields are added at load time, after the constructor has set up
			// bindList.
			SetUpDetailsPane();
			SettingsCheckBox.TryLoadIsChecked(chkShowTree);
		}

		public override string HelpKeyword
		{
			get
			{
				return "model";
			}
		}

		public bool IsLoading { get; private set; }
		
		/// <summary>
		/// Rebinds to an existing list without going to the database, then selects a tree node by
		/// full path; an empty path leaves the default selection.
		/// </summary>
		public async Task BindUIAsync(ModelList clonedModelList, string treeNodeFullPathToSelect)
		{
			await BindUIAsync(clonedModelList.ProjectId, clonedModelList);
			if (!string.IsNullOrEmpty(treeNodeFullPathToSelect))
				ctlCategoryTree.tree.SelectNode(treeNodeFullPathToSelect);
		}

		/// <summary>
		/// While loading, the toolbar and preview area are disabled and the details pane is hidden;
		/// the finally block always restores them. Errors are shown in a message box and not
		/// rethrown, so awaiting callers never see them. A null list means a fresh fetch for
		/// projectId.
		/// </summary>
		public async Task BindUIAsync(Guid projectId, ModelList clonedModelList = null)
		{
			ProjectId = projectId;

			int pnlDetailsTopHeight = pnlDetailsTop.Height;	//Save the height because we want to hide this window.

			try
			{
				ctlCategoryTree.BeforeBindUI(bindList, grid);
				IsLoading = true;
				pnlTop.Enabled = false;
				splitPreview.Enabled = false;
				grid.IsLoading = true;
				
				// Collapsing the top and hiding the bottom keeps the details pane blank while its
				// bound data is replaced.
				pnlDetailsTop.Height = 0;
				pnlDetailsBottom.Visible = false;

				ctlPreviewHandler.UnloadPreviewHandler(); //prevent last loaded file from being locked

				if (clonedModelList != null)
					ModelList = clonedModelList;
				else
				{
					using (new EllipsisAnimator(Parent))
						ModelList = await ModelList.GetModelListByProjectAsync(ProjectId);
				}

				// The footer total is the unfiltered count; the filters applied afterwards do not
				// change it.
				gridFooter.Total = ModelList.Count;

				m_filterTree = ctlCategoryTree.LoadTree(bindList, ModelList);

				// The auto filter wraps the tree-filtered list, and its properties match columns A
				// to E from SetUpGridColumns.
				var filterAuto = grid.BindAutoFilterColumns(m_filterTree,
					ModelInfo.CategorySortProperty,
					ModelInfo.JobNumberProperty,
					ModelInfo.FileNameProperty,
					ModelInfo.TagsProperty,	
					ModelInfo.NotesProperty);
				bindList.BindUI(filterAuto, ModelInfo.CategorySortProperty, grid, searchBox);

				m_reportHelper.SetUpMenuAndClickEvent(grid);

				grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();

				ctlCategoryTree.AfterBindUI(bindList, grid);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			finally
			{
				pnlDetailsBottom.Visible = true;
				pnlDetailsTop.Height = pnlDetailsTopHeight;

				grid.IsLoading = false;
				splitPreview.Enabled = true;
				pnlTop.Enabled = true;
				IsLoading = false;

				// Recomputed from txtCategory instead of trusting the saved height, since the new
				// category text may be a different size.
				AutoSizePnlDetailsTop();
			}
		}

		/// <summary>
		/// Null when bindList has no current row.
		/// </summary>
		ModelInfo Current
		{
			get
			{
				return bindList.Current as ModelInfo;
			}
		}

		/// <summary>
		/// Sorted by file name so actions run in a stable order, whatever order the rows were
		/// selected in.
		/// </summary>
		private ModelInfo[] GetSelectedItems()
		{
			var selected = grid.GetSelectedDataBoundItems<ModelInfo>();
			var list = selected.OrderBy(d => d.FileName).ToArray();
			return list;
		}

		string GetVerb(ActionToDo action)
		{
			switch (action)
			{
				case ActionToDo.Edit:
					return StringsBiz.Edit;

				case ActionToDo.OpenModel:
				case ActionToDo.OpenModelInNewInstance:
					return StringsBiz.Open;

				case ActionToDo.OpenModelWith:
					return StringsBiz.OpenWith;

				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// The confirmation decides the scope: Yes uses every selected row, No only the current
		/// row, and any other answer cancels the action.
		/// </summary>
		private void DoAction(ActionToDo action)
		{
			var all = GetSelectedItems();
			var single = Current;

			var verb = GetVerb(action);
			var result = UIHelper.ShowConfirmMultipleItems(verb, all.Length, StringsScb.Models, single);

			switch (result)
			{
				case DialogResult.Yes:
					break;

				case DialogResult.No:
					all = new ModelInfo[] { single };
					break;

				default:
					return;
			}

			switch (action)
			{
				case ActionToDo.Edit:
					Edit(all);
					break;

				case ActionToDo.OpenModel:
					OpenModels(all);
					break;
				
				case ActionToDo.OpenModelInNewInstance:
					OpenModelsInNewInstance(all);
					break;

				case ActionToDo.OpenModelWith:
					OpenModelsWith(all);
					break;
			}

			return;
		}

		/// <summary>
		/// Opens one editor per model; an empty array does nothing.
		/// </summary>
		void Edit(ModelInfo[] models)
		{
			if (models.Length == 0)
				return;

			foreach (var model in models)
				FormMain.Instance.EditModel(model.Id);
		}

		private void Edit(object sender, EventArgs e)
		{
			DoAction(ActionToDo.Edit);
		}

		private void EditWithMultipleModelsEditor(object sender, EventArgs e)
		{
			var models = GetSelectedItems();
			var ids = models.GetIds();

			FormMain.Instance.EditModels(ProjectId, ids);
		}

		/// <summary>
		/// Uses every row that passes the tree filter, ignoring the grid selection and the auto
		/// filter.
		/// </summary>
		private void EditByCategoryWithMultipleModelsEditor(object sender, EventArgs e)
		{
			var ids = m_filterTree.GetIds();
			FormMain.Instance.EditModels(ProjectId, ids);
		}

		private void OpenModel(object sender, EventArgs e)
		{
			DoAction(ActionToDo.OpenModel);
		}

		/// <summary>
		/// Each file is opened by ProcessHelper.TryOpen without further checks.
		/// </summary>
		void OpenModels(ModelInfo[] models)
		{
			foreach (var model in models)
				ProcessHelper.TryOpen(model.FilePath.Value);
		}

		private void OpenModelInNewAutoCADInstance(object sender, EventArgs e)
		{
			OpenModelInNewAutoCADInstance();
		}

		void OpenModelInNewAutoCADInstance()
		{
			DoAction(ActionToDo.OpenModelInNewInstance);
		}

		/// <summary>
		/// With no selection AutoCAD is started without a file; otherwise one instance is started
		/// per model.
		/// </summary>
		void OpenModelsInNewInstance(ModelInfo[] models)
		{
			if (FormMain.Instance == null)
				return;

			if (models.Length == 0)
				FormMain.Instance.StartAutoCAD(null);
			else
			{
				foreach (var model in models)
					FormMain.Instance.StartAutoCAD(model.FilePath.Value);
			}
		}

		private void OpenModelWith(object sender, EventArgs e)
		{
			DoAction(ActionToDo.OpenModelWith);
		}

		void OpenModelsWith(ModelInfo[] models)
		{
			foreach (var model in models)
				ProcessHelper.TryOpenAs(model.FilePath.Value);
		}

		/// <summary>
		/// Models are deleted one at a time, each announced to other views and closed in FormMain;
		/// the first failure stops the rest and is shown. The list is reloaded from the database in
		/// every case, without awaiting, because BindUIAsync reports its own errors.
		/// </summary>
		private async void Delete(object sender, EventArgs e)
		{
			var items = GetSelectedItems();

			if (!UIHelper.ShowConfirmDeleteMessageBox(items))
				return;

			try
			{
				foreach (var item in items)
				{
					await ModelBase.DeleteModelAsync(item.Id);
					ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(Model), item.Id);

					FormMain.Close(item.Id);
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			var ignored = BindUIAsync(ProjectId, null);
		}

		private async void Reload(object sender, EventArgs e)
		{
			await BindUIAsync(ProjectId, null);
		}

		/// <summary>
		/// A user setting chooses between opening the file and editing; if that path throws, the
		/// error is only dumped and the edit action runs instead.
		/// </summary>
		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (!e.IsMouseButtonLeftAndRowIndexData())
				return;

			try
			{
				if (UISettings.Instance.OpenModelFileOnDoubleClick)
				{
					OpenFile();
					return;
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}

			DoAction(ActionToDo.Edit);
		}

		private void OpenFile(object sender, EventArgs e)
		{
			OpenFile();
		}

		/// <summary>
		/// Unlike OpenModel, this opens every selected file with no confirmation.
		/// </summary>
		private void OpenFile()
		{
			var items = GetSelectedItems();

			foreach (var item in items)
				ProcessHelper.TryOpen(item.FilePath.ToString());
		}

		private void OpenFileLocation(object sender, EventArgs e)
		{
			var items = GetSelectedItems();

			foreach (var item in items)
				ProcessHelper.TryOpenFileLocation(item.FilePath.ToString());
		}

		/// <summary>
		/// Files missing from disk are skipped, yet the mail window is still shown even when
		/// nothing was attached.
		/// </summary>
		private void EmailFile(object sender, EventArgs e)
		{
			var selectedItems = grid.GetSelectedDataBoundItems<ModelInfo>();

			if (selectedItems.Length == 0)
				return;

			var mapi = new MapiHelper();

			try
			{
				foreach (var item in selectedItems)
				{
					if (System.IO.File.Exists(item.FilePath.Value))
						mapi.AddAttachment(item.FilePath.Value);
				}

				mapi.SendMailPopup();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ReportContext ReportContext
		{
			// Reports receive the whole loaded list plus the current selection.
			get
			{
				var selectedItems = grid.GetSelectedDataBoundItems<ModelInfo>();
				return new ReportContext(ModelList, selectedItems);
			}
		}

		private void DuplicateViewInNewWindow(object sender, EventArgs e)
		{
			DuplicateViewInNewWindow();
		}

		private void DuplicateViewInNewWindow(TreeNode node = null)
		{
			if (node == null)
				node = ctlCategoryTree.tree.SelectedNode;

			string fullPath = string.Empty;
			if (node != null && !(node == ctlCategoryTree.tree.Nodes[0]))
				//The   filter tree has a root node with an empty title.
				//That root node shouldn't be specified by including it in the 
				//full path.
				fullPath = node.FullPath;

			// The new window gets this same ModelList and the node path to reselect.
			FormMain.Instance.ShowModelList(ModelList, fullPath);
		}

		private void UpdateJobId(object sender, EventArgs e)
		{
			// Ids are read before the dialog, so the selection at click time is what gets moved;
			// cancelling or choosing no job changes nothing.
			var selected = grid.GetSelectedIds();

			var form = new FormJobSelect(ProjectId);

			if (form.ShowDialog() != DialogResult.OK)
				return;

			var job = form.Selected;

			if (job == null)
				return;

			try
			{
				ModelBase.UpdateJobId(job.Id, selected);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			// Reloads even when the update failed, so the grid shows what the database actually
			// holds.
			var ignored = BindUIAsync(ProjectId, null);
		}

		public string Category
		{
			get
			{
				return ctlCategoryTree.Category;
			}
		}

		/// <summary>
		/// Copies the tree's existing menu items aside, clears the menu and adds them back after a
		/// new editor entry and a separator, so the new entry comes first.
		/// </summary>
		private void SetUpTreeContextMenu()
		{
			var menuItems = ctlCategoryTree.menu;
			var items = menuItems.Items;

			var itemsTemp = new ToolStripItem[items.Count];
			items.CopyTo(itemsTemp, 0);

			items.Clear();

			var editCategory = items.Add(StringsCtw.OpenMultipleModelsEditor, btnEdit.Image, EditByCategoryWithMultipleModelsEditor);
			var separator = items.Add("-");

			items.AddRange(itemsTemp);
		}

		private void OnShowTreeCheckedChanged(object sender, EventArgs e)
		{
			splitTree.Panel1Collapsed = !chkShowTree.Checked;

			// A one-pixel left gap on the grid panel is kept only while the tree is shown beside
			// it.
			int detailsPaddingLeft = (chkShowTree.Checked) ? 1 : 0;
			var padding = splitDetails.Panel1.Padding;
			splitDetails.Panel1.Padding = new Padding(detailsPaddingLeft, padding.Top, padding.Right, padding.Bottom);
		}

		private void OnTreeMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Middle)
			{
				var node = ctlCategoryTree.tree.GetNodeAt(e.X, e.Y);
				if (node != null)
					DuplicateViewInNewWindow(node);
			}
		}

		private void OnGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Middle && e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				// A middle-click moves the current cell, which makes the details pane and preview
				// follow that row.
				grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			}
			else if ( e.Button == MouseButtons.Right && e.RowIndex >= 0)
			{
				//http://msdn.microsoft.com/en-us/library/system.windows.forms.control.mousedown.aspx

				Size dragSize = SystemInformation.DragSize;
				// The box is centred on the press point and sized by the system drag size; with a
				// 4 by 4 size and a press at (10, 10) it covers (8, 8) to (12, 12).
				m_dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
				m_dragBoxFromMouseDown.Dump();
			}
			else
				m_dragBoxFromMouseDown = Rectangle.Empty;
		}

		private void OnGridMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if ((m_dragBoxFromMouseDown != Rectangle.Empty) && !m_dragBoxFromMouseDown.Contains(e.X, e.Y))
				{
					var selected = GetSelectedItems();
					var current = Current;

					// If the current row is not among the selected rows, only the current row is
					// dragged.
					if (!selected.Contains(current))
						selected = new ModelInfo[1] { current };

					var files = new List<string>();

					foreach (var item in selected)
						files.Add(item.FilePath.Value);

					var data = new DataObject(DataFormats.FileDrop, files.ToArray());
					grid.DoDragDrop(data, DragDropEffects.Copy);
				}
			}
		}

		private void OnGridMouseUp(object sender, MouseEventArgs e)
		{
			// Any button release cancels a pending drag.
			m_dragBoxFromMouseDown = Rectangle.Empty;
		}

		private void CopyFileToClipboard(object sender, EventArgs e)
		{
			var selected = GetSelectedItems();
			var list = new System.Collections.Specialized.StringCollection();

			try
			{
				foreach (var m in selected)
				{
					var filePath = m.FilePath.Value;
					// Missing files are left out; if none exist, an empty drop list is still
					// placed on the clipboard.
					if (System.IO.File.Exists(filePath))
						list.Add(filePath);
				}

				System.Windows.Forms.Clipboard.SetFileDropList(list);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		void SetUpDetailsPane()
		{
			var helper = new DetailsPaneHelper();

			// These fields fill the scrolling bottom part of the details pane, below the name and
			// category labels.
			helper.Add(pnlDetailsBottom, bindList, ModelInfo.JobNumberProperty, false, 0);
			helper.Add(pnlDetailsBottom, bindList, ModelInfo.TagsProperty, false, 0);
			helper.Add(pnlDetailsBottom, bindList, ModelInfo.FilePathProperty, LinkType.UriFile, 0);
			helper.Add(pnlDetailsBottom, bindList, ModelInfo.NotesProperty, true, 0);
		}

		private void OnTxtCategorySizeChanged(object sender, EventArgs e)
		{
			AutoSizePnlDetailsTop();
		}

		void AutoSizePnlDetailsTop()
		{
			// Fits the top pane to the bottom of txtCategory plus its margin; with Y 32, height 15
			// and margin 0 the height is 47.
			pnlDetailsTop.Height = txtCategory.Location.Y + txtCategory.Height + txtCategory.Margin.Bottom;
		}

		string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
		{
			// The preview shows only the current row; null means there is nothing to preview.
			var model = Current;
			if (model == null)
				return null;

			return new string[] { model.FilePath.ToString() };
		}

		void OnCurrentChanged(object sender, EventArgs e)
		{
			ctlPreviewHandlerMenu.HandlePreview();
		}

		/// <summary>
		/// A single saved Model of this project updates its row in place; a category change rebinds
		/// the same list so the tree and sort order follow, while a model not in the list is
		/// ignored. A saved Models of this project reloads everything from the database.
		/// </summary>
		public override void OnObjectSaved(object obj)
		{
			var model = obj as Model;

			if (model != null)
			{
				//If list = null, then we are not dislaying ModelList, so just do nothing.
				if (ModelList != null)
				{
					if (model.ProjectId != ProjectId)
						return;

					var found = ModelList.GetItem(model.Id);
					if (found != null)
					{
						bool catChanged = model.Category != found.Category;
						found.OnObjectSaved(model);

						if (catChanged)
						{
							//By rebind to whole list, we get the added items into the tree and also the sort order changes.
							var ignored = BindUIAsync(ProjectId, ModelList);
						}
						else
							bindList.ResetBindings(false);
					}

					return;
				}
			}

			var models = obj as Models;

			if (models != null)
			{
				if (models.ProjectId != ProjectId)
					return;

				var ignored = BindUIAsync(ProjectId, null);
			}
		}

		private void SetUpGridColumns()
		{
			// Columns A to F are added inside BeginInit and EndInit, and AutoGenerateColumns is
			// off, so only these columns appear once bindList is attached.
			grid.BeginInit();
			colCategorySort = grid.AddAutoFilterCategorySortColumn(ModelInfo.CategorySortProperty);		//A
			colJobNumber = grid.AddAutoFilterMultiValueSortItemColumn(ModelInfo.JobNumberProperty);         //B
			colFileName = grid.AddAutoFilterSortValueItemColumn(ModelInfo.FileNameProperty);				  //C
			colTags = grid.AddAutoFilterTagsValueItemColumn(ModelInfo.TagsProperty);					  //D
			colNotes = grid.AddAutoFilterStringColumn(ModelInfo.NotesProperty);						  //E
			grid.AddBlankFillColumn();																	  //F

			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
		}

		/// <summary>
		/// Builds the grid context menu to mirror the toolbar and its drop-downs, then fills
		/// menuEdit with clones of the edit entries so the toolbar button and the context menu
		/// offer the same actions.
		/// </summary>
		private void SetUpContextMenu()
		{
			var menu = new ContextMenuStrip();
			var items = menu.Items;

			//Edit
			var btnEditMenu = items.Add(btnEdit, toolTip);
			var editSelected = btnEditMenu.DropDownItems.Add(StringsCtw.SelectedModels, Edit);
			var editMultiple = btnEditMenu.DropDownItems.Add(StringsCtw.OpenMultipleModelsEditor, EditWithMultipleModelsEditor);

			editSelected.ToolTipText = StringsCtw.EditSelectedDrawingsInPropertyWindows;
			editMultiple.ToolTipText = StringsCtw.MultipleDrawingsEditorToolTipText;

			items.Add("-");

			//Reload
			items.Add(btnReload, toolTip, Reload);

			//Open
			var btnOpenMenu = items.Add(btnOpen, toolTip);
			btnOpenMenu.DropDownItems.AddRangeClone(menuOpen.Items);

			items.Add(btnOpenFileLocation, toolTip, OpenFileLocation);
			items.Add("-");

			//Email
			items.Add(btnEmailFile, toolTip, EmailFile);

			items.Add("-");

			//Delete
			items.Add(btnDelete, toolTip, Delete);

			items.Add("-");

			items.AddRangeClone(menuMore.Items);

			grid.ContextMenuStrip = menu;

			menuEdit.Items.Clear();
			menuEdit.Items.AddRangeClone(btnEditMenu.DropDownItems);
		}
	}
}
