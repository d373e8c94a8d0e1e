using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI {
	public partial class CtlDocumentTemplateList : UserControlBaseOnObjectXyz {
		public DocumentTemplateList					DocumentTemplateList { get; private set; }
		public DocumentTemplateInfo					DocumentTemplateInfo { get { return this.bindList.Current as DocumentTemplateInfo; } }

		#region Filtered List

		FilterableBindingList<DocumentTemplateInfo>	m_filterTree = null;
		DataGridViewAutoFilterCategorySortColumn	colCategorySort;
		DataGridViewAutoFilterMultiValueSortItemColumn	colApplicationType;
		DataGridViewAutoFilterStringColumn			colName;
		DataGridViewAutoFilterStringColumn			colFileName;
		DataGridViewAutoFilterStringColumn			colFilePath;
		DataGridViewAutoFilterStringColumn			colType;
		DataGridViewAutoFilterTagsValueItemColumn	colTags;
		DataGridViewAutoFilterStringColumn			colNotes;

		#endregion

		public CtlDocumentTemplateList (): base() {
			this.InitializeComponent();
			this.SetUpGridColumns();
			this.SetGrid(this.grid);

			this.grid.ColumnHeadersHeight = this.grid.RowTemplate.Height;
			this.grid.CellMouseDoubleClick += this.OnGridCellMouseDoubleClick;
		}

		public void SetUpSelectDialog () {
			this.btnNew.Visible				= false;
			this.btnEdit.Visible			= false;
			this.btnDelete.Visible			= false;
			this.lblSpacer1.Visible			= false;
			this.btnReloadList.Visible		= false;
			this.lblSpacer2.Visible			= false;
			this.btnOpen.Visible			= false;
			this.btnOpenFileLocation.Visible	= false;
			this.splitTree.Panel1Collapsed	= false;
			this.gridFooter.Visible			= false;
			this.grid.ContextMenuStrip		= null;

			this.grid.MultiSelect			= false;
			this.grid.CellMouseDoubleClick	-= this.OnGridCellMouseDoubleClick;
		}

		protected override void OnLoad (EventArgs e) {
			base.OnLoad(e);
			SettingsCheckBox.TryLoadIsChecked(this.chkShowTree);
		}
		public override string HelpKeyword { get { return "document-template"; } }

		public async Task BindUIAsync (int? applicationType = null) {
			try {
				this.pnlTop.Enabled		= false;
				this.grid.IsLoading		= true;

				this.SetUpContextMenu();

				this.DocumentTemplateList	= await DocumentTemplateList.GetListAsync(applicationType);
				this.gridFooter.Total		= this.DocumentTemplateList.Count;

				this.m_filterTree		= this.ctlCategoryTree.LoadTree<DocumentTemplateInfo>(this.bindList, this.DocumentTemplateList);
				IList<DocumentTemplateInfo>	filterAuto	= this.grid.BindAutoFilterColumns(this.m_filterTree,
					SelectableCategoryReadOnlyBase<DocumentTemplateInfo>.CategorySortProperty,
					DocumentTemplateInfo.ApplicationTypeDisplayProperty,
					DocumentTemplateInfo.NameProperty,
					DocumentTemplateInfo.FileNameProperty,
					DocumentTemplateInfo.FilePathProperty,
					DocumentTemplateInfo.TypeProperty,
					DocumentTemplateInfo.TagsProperty,
					DocumentTemplateInfo.NotesProperty										
				);
				this.bindList.BindUI(filterAuto, DocumentTemplateInfo.ApplicationTypeDisplayProperty, this.grid, this.searchBox);
			}catch (Exception exc) {
				FormMessage.ShowError(exc);
			}finally {
				this.grid.IsLoading		= false;
				this.pnlTop.Enabled		= true;
			}
		}

		#region Actions

		private void New (object sender, EventArgs e) {
			FormMain.Instance.NewDocumentTemplate();
		}

		private void Edit (object sender, EventArgs e) {
			this.Edit();
		}

		private void Edit () {
			DocumentTemplateInfo	item	= this.DocumentTemplateInfo;
			if (item == null) return;

			FormMain.Instance.EditDocumentTemplate(item.Id);
		}

		private async void Delete (object sender, EventArgs e) {
			DocumentTemplateInfo[]	items	= this.grid.GetSelectedDataBoundItems<DocumentTemplateInfo>();
			if (! UIHelper.ShowConfirmDeleteMessageBox<DocumentTemplateInfo>(items)) return;

			try {
				foreach (DocumentTemplateInfo info in items) {
					await DocumentTemplate.DeleteDocumentTemplateAsync(info.Id);

					ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(DocumentTemplate), info.Id);
					FormMain.Close(info.Id);

					if (FormMain.InstanceExists)
						FormMain.Instance.OnDocumentTemplateDeleted();
				}
			}catch (Exception exc) {
				FormMessage.ShowError(exc);
			}

			await this.BindUIAsync();
		}

		private async void ReloadList (object sender, EventArgs e) {
			await this.ReloadListAsync();
		}
		public async Task ReloadListAsync () {
			await this.BindUIAsync();
			this.searchBox.Text	= string.Empty;
		}

		#endregion

		#region Grid events

		private void OnGridCellMouseDoubleClick (object sender, DataGridViewCellMouseEventArgs e) {
			if (e.IsMouseButtonLeftAndRowIndexData())
				this.NewDocumentFromTemplate();
		}

		private void EditTemplateFile (object sender, EventArgs e) {
			DocumentTemplateInfo[] items	= this.grid.GetSelectedDataBoundItems<DocumentTemplateInfo>();
			foreach (var item in items)
				ProcessHelper.TryOpen(item.FilePath);
		}

		private void NewDocumentFromTemplate (object sender, EventArgs e) {
			this.NewDocumentFromTemplate();
		}
		private void NewDocumentFromTemplate () {
			DocumentTemplateInfo[] items	= this.grid.GetSelectedDataBoundItems<DocumentTemplateInfo>();
			foreach (var item in items)
				ProcessHelper.TryStart(item.FilePath);
		}

		private void OpenFileLocation (object sender, EventArgs e) {
			DocumentTemplateInfo[] items	= this.grid.GetSelectedDataBoundItems<DocumentTemplateInfo>();
			foreach (var item in items)
				ProcessHelper.TryOpenFileLocation(item.FilePath);
		}

		#endregion

		#region Tree

		public string Category {
			get { return this.ctlCategoryTree.Category; }
		}

		private void OnShowTreeCheckedChanged (object sender, EventArgs e) {
			this.splitTree.Panel1Collapsed		= ! this.chkShowTree.Checked;
		}

		#endregion

		public override void OnObjectSaved (object obj) {
			DocumentTemplate	document	= obj as DocumentTemplate;
			if (document == null) return;

			if (this.DocumentTemplateList != null) {
				DocumentTemplateInfo	item	= this.DocumentTemplateList.GetItem(document.Id);
				if (item != null) {
					bool	categoryChanged	=
							 (document.Category != item.Category);

					item.OnObjectSaved(document);

					if (categoryChanged) {
						var task = this.BindUIAsync();
					}else
						this.bindList.ResetBindings(false);

					return;
				}
			}

			var reload = this.BindUIAsync();
		}

		#region Auto-generated code. Do not edit.

		private void SetUpGridColumns () {
			this.grid.BeginInit();
			
			this.colCategorySort					= this.grid.AddAutoFilterCategorySortColumn(SelectableCategoryReadOnlyBase<DocumentTemplateInfo>.CategorySortProperty, false);
			this.colApplicationType					= this.grid.AddAutoFilterMultiValueSortItemColumn(DocumentTemplateInfo.ApplicationTypeDisplayProperty, true);
			this.colName							= this.grid.AddAutoFilterStringColumn(DocumentTemplateInfo.NameProperty, true, true);
			this.colFileName						= this.grid.AddAutoFilterStringColumn(DocumentTemplateInfo.FileNameProperty, true, true);
			this.colFilePath						= this.grid.AddAutoFilterStringColumn(DocumentTemplateInfo.FilePathProperty, true, false);
			this.colType							= this.grid.AddAutoFilterStringColumn(DocumentTemplateInfo.TypeProperty, true, true);
			this.colTags							= this.grid.AddAutoFilterTagsValueItemColumn(DocumentTemplateInfo.TagsProperty, true);
			this.colNotes							= this.grid.AddAutoFilterStringColumn(DocumentTemplateInfo.NotesProperty, true, true);
			this.grid.AddBlankFillColumn();

			this.grid.AutoGenerateColumns	= false;
			this.grid.DataSource			= this.bindList;

			this.grid.EndInit();
		}

		private void SetUpContextMenu () {
			var menu	= this.grid.SetUpContextMenu(
				this.toolTip,
				this.btnNew, this.New,
				this.btnEdit, this.Edit,
				this.btnDelete, this.Delete,
				this.btnReloadList, this.ReloadList
			);

			ToolStripItemCollection	menuItems	= menu.Items;

			menuItems.Add("-");
			ToolStripMenuItem	menuTemplate	= menuItems.Add(this.btnOpen, this.toolTip, null, true);
			menuTemplate.DropDownItems.AddRangeClone(this.menuOpen.Items);
			menuItems.Add(this.btnOpenFileLocation, this.toolTip, this.OpenFileLocation);
		}

		#endregion
	}
}
