/*
 * Shows a searchable checklist of tag values and reports which ones are checked when it is closed
 * with OK. The constructor fills SelectableTags with the item's current tags checked, then the
 * extra list unchecked, skipping any value already present. The grid and search box are bound to
 * that collection only once the form is shown. OK or Enter sets DialogResult to OK and closes,
 * Escape or Cancel cancels, and the owner then reads SelectedTags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dravidor.Business;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
	public class FormTagsSelectLightweight : FormBaseLightweight
	{
		public IHasTags IHasTags { get; private set; }
		public SelectableStrings SelectableTags { get; private set; }

		protected FormTagsSelectLightweight()
		{
			InitializeComponent();
			SetUpGridColumns();

			SubscribeLostFocusCompletely();
		}

		public FormTagsSelectLightweight(IHasTags iHasTags, IEnumerable<string> list): this()
		{
			IHasTags = iHasTags;

			SelectableTags = new SelectableStrings();

			string[] selectedTags = iHasTags.SplitTags(false);
			// Current tags are added first, so a value in both lists stays checked: with current
			// "a" and list "a", "b", "a" is checked and "b" unchecked.
			AddSelectableTag(selectedTags, true);
			AddSelectableTag(list, false);
		}

		private void AddSelectableTag(IEnumerable<string> tags, bool selected)
		{
			// A null list adds nothing.
			if (tags == null)
				return;

			foreach (string tag in tags)
			{
				if (!SelectableTags.ContainsSelectableValue(tag))
					SelectableTags.Add(tag, selected);
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Binding is skipped in the designer.
			if (DesignMode)
				return;

			BindUI();
			searchBox.HideSearchOptionsButton();
		}

		private void BindUI()
		{
			bindList.BindUI
			(
				SelectableTags,
				"Value",
				grid,
				searchBox
			);
		}

		/// <summary>
		/// Computed from the check states when read, which the owner does after an OK close.
		/// </summary>
		public string[] SelectedTags => SelectableTags.GetSelectedValues();
		
		#region OK / Cancel
		private void OK(object sender, EventArgs e)
		{
			OK();
		}

		private void OK()
		{
			DialogResult = DialogResult.OK;

			Close();
		}

		private void Cancel(object sender, EventArgs e)
		{
			Cancel();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// KeyPreview lets these keys reach the form while the grid or search box has focus.
			if (e.KeyData == Keys.Enter)
			{
				e.Handled = true;
				OK();
			}
			else if (e.KeyData == Keys.Escape)
			{
				e.Handled = true;
				Cancel();
			}
		}
		#endregion

		private void SetUpGridColumns()
		{
			((ISupportInitialize)grid).BeginInit();

			colSelected = grid.AddSelectedColumn("Selected");
			colDisplay = grid.AddTextBoxColumn("Value");
			colDisplay.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			// Only the two columns added above appear, bound through bindList.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			((ISupportInitialize)grid).EndInit();
		}

		#region Windows Form Designer generated code
		private IContainer components = null;
		private DataGridViewCheckBoxColumn colSelected;
		private DataGridViewTextBoxColumn colDisplay;
		private BindingSource bindList;
		private Panel pnlTop;
		private SearchBox searchBox;
		private Panel pnlBottom;
		private Panel pnlGrid;
		private BtnButton btnCancel;
		private BtnButton btnOK;
		private GridSelectableBase grid;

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
			this.bindList = new BindingSource(this.components);
			this.pnlTop = new Panel();
			this.searchBox = new SearchBox();
			this.pnlBottom = new Panel();
			this.btnCancel = new BtnButton();
			this.btnOK = new BtnButton();
			this.pnlGrid = new Panel();
			this.grid = new GridSelectableBase();
			((ISupportInitialize)(this.bindList)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			((ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// bindList
			// 
			this.bindList.AllowNew = false;
			this.bindList.DataSource = typeof(SelectableStrings);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.searchBox);
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Location = new Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new Padding(6, 6, 6, 3);
			this.pnlTop.Size = new Size(398, 32);
			this.pnlTop.TabIndex = 0;
			// 
			// searchBox
			// 
			this.searchBox.BackColor = Color.Transparent;
			this.searchBox.Dock = DockStyle.Fill;
			this.searchBox.Font = new Font("Segoe UI", 9F);
			this.searchBox.Location = new Point(6, 6);
			this.searchBox.MinimumSize = new Size(100, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new Size(386, 23);
			this.searchBox.TabIndex = 0;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Controls.Add(this.btnOK);
			this.pnlBottom.Dock = DockStyle.Bottom;
			this.pnlBottom.Location = new Point(0, 283);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new Size(398, 35);
			this.pnlBottom.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnCancel.Location = new Point(317, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.Cancel);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnOK.Location = new Point(236, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.OK);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = DockStyle.Fill;
			this.pnlGrid.Location = new Point(0, 32);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new Padding(6, 0, 6, 0);
			this.pnlGrid.Size = new Size(398, 251);
			this.pnlGrid.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.AllowUserToOrderColumns = false;
			this.grid.AllowUserToResizeColumns = false;
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.ColumnHeadersVisible = false;
			this.grid.DataPropertyName = "Selected";
			this.grid.Dock = DockStyle.Fill;
			this.grid.Location = new Point(6, 0);
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.Size = new Size(386, 251);
			this.grid.TabIndex = 0;
			// 
			// FormTagsSelectLightweight
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(398, 318);
			this.Controls.Add(this.pnlGrid);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlTop);
			this.KeyPreview = true;
			this.Name = "FormTagsSelectLightweight";
			((ISupportInitialize)(this.bindList)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			((ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
