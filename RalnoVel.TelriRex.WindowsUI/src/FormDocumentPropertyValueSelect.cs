/*
 * Shows a document's field types and their values in a searchable grid and lets the user confirm
 * one row. The constructor builds the grid columns over the binding source and wires double-click.
 * OnLoad then fetches the document class, gathers display names from its document and operator
 * properties, builds the value list from them, and binds it to the grid and search box. Selected
 * reads the binding source's current item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Picks one property of a document, with its value, for the Word and PowerPoint add-ins to
	/// insert as a field; the single-choice sibling of FormDocumentPropertyValueMultiSelect. The
	/// properties are those of the document's class, and the revision values.
	/// </summary>
	public class FormDocumentPropertyValueSelect : FormBaseDialog
	{
		protected FormDocumentPropertyValueSelect()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the grid and binding source this
			// uses.
			SetUpGridColumns();
			SetGrid(grid);
			grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
		}

		public FormDocumentPropertyValueSelect(Document document) : this()
		{
			// Set before the form loads, because OnLoad reads its DocumentClassId.
			Document = document;
		}

		public Document Document { get; private set; }

		public DocumentFieldTypeValueList ValueList { get; private set; }

		/// <summary>
		/// The current property and value; null when the list is empty.
		/// </summary>
		public DocumentFieldTypeValueInfo Selected => bindList.Current as DocumentFieldTypeValueInfo;

		protected override void SetIcon()
		{
			SetIcon(Properties.Resources.Document16);
		}

		/// <summary>
		/// When the list cannot be loaded, the dialog closes instead of staying open empty.
		/// </summary>
		protected override async void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (DesignMode) return;

			var documentClass = await CtUIHelper.TryGetCachedDocumentClassAsync(Document.DocumentClassId);
			// A missing class closes the dialog silently, while a failure in the try block below
			// shows the error first.
			if (documentClass == null)
			{
				Close();
				return;
			}
			try
			{
				// Names come from both document and operator properties, each in its sorted order.
				var names = new DocumentPropertyTypeDisplayNames();
				foreach (var property in documentClass.DocumentProperties.GetSortedItems())
					names.Add(property.Type, property.DisplayName);
				foreach (var property in documentClass.OperatorProperties.GetSortedItems())
					names.Add(property.Type, property.DisplayName);

				ValueList = DocumentFieldTypeValueList.GetDocumentFieldTypeValueList(Document, names);
				bindList.BindUI(ValueList, DocumentFieldTypeValueInfo.DisplayNameProperty, grid, searchBox);
				// Column widths follow only the rows on screen, not the whole list.
				grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCells(DataGridViewAutoSizeOption.DisplayedRows);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				Close();
			}
		}

		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Only a left-button double-click on a data row confirms. The returned task is
			// discarded, so this handler does not wait for OKAsync.
			if (e.IsMouseButtonLeftAndRowIndexData())
				_ = OKAsync();
		}

		#region Windows Form Designer generated code

		private IContainer components = null;
		private SearchBox searchBox;
		private Grid grid;
		private BindingSource bindList;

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
			grid.AddTextBoxColumn(DocumentFieldTypeValueInfo.DisplayNameProperty, true, null, null);
			grid.AddTextBoxColumn(DocumentFieldTypeValueInfo.ValueDisplayProperty, true, null, null);
			grid.AddBlankFillColumn();
			// Turned off so only the two bound text columns and the blank fill column appear.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			((ISupportInitialize)grid).EndInit();
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.searchBox = new SearchBox();
			this.grid = new Grid();
			this.bindList = new BindingSource(this.components);
			((ISupportInitialize)(this.grid)).BeginInit();
			((ISupportInitialize)(this.bindList)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// searchBox
			// 
			this.searchBox.Dock = DockStyle.Top;
			this.searchBox.MinimumSize = new Size(100, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new Size(560, 23);
			this.searchBox.TabIndex = 0;
			// 
			// grid
			// 
			this.grid.Dock = DockStyle.Fill;
			this.grid.DoNotLoadSettings = true;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.TabIndex = 1;
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(DocumentFieldTypeValueInfo);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.grid);
			this.pnlMain.Controls.Add(this.searchBox);
			this.pnlMain.Padding = new Padding(12, 12, 12, 6);
			// 
			// FormDocumentPropertyValueSelect
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.ClientSize = new Size(584, 480);
			this.MinimumSize = new Size(480, 360);
			this.Name = "FormDocumentPropertyValueSelect";
			this.Text = "Select Document Property";
			((ISupportInitialize)(this.grid)).EndInit();
			((ISupportInitialize)(this.bindList)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
