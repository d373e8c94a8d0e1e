/*
 * Lets the user edit an OutIssueAdviceTemplate's own settings and its list of extra columns.
 * bindObject feeds the template fields. bindColumns holds a sort-ordered view of the template's
 * Columns and feeds the grid and the column edit panel. Setting the OutIssueAdviceTemplate
 * property calls BeginEdit and binds. RebindUI then ends that edit by applying and saving, or by
 * cancelling, and rebinds when asked or when the save fails. Current-item changes from both
 * binding sources are raised again through the public CurrentItemChanged event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Csla;

using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;

using RalnoVel.TelriRex.Business;
using Dravidor.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// User interface to edit issue advice templates.
	/// </summary>
	public class CtlOutIssueAdviceTemplateEdit : UserControlBase
	{
		#region Private declarations

		/// <summary>
		/// Template being edited; while null, both binding sources are bound to types only.
		/// </summary>
		OutIssueAdviceTemplate m_instance;
		/// <summary>
		/// Sorted view returned by BindUISortOrderList; re-sorted after every move up or down.
		/// </summary>
		ISortable m_sortedColumns;

		internal BindingSource bindObject;
		private ErrorWarningInformationProvider ewiObject;
		private ToolTip toolTip;
		private ErrorWarningInformationProvider ewiColumns;
		private Panel pnlTop;
		private ChkCheckBox chkShowLineNumber;
		private TxtTextBox txtName;
		private LblLabel lblPageOrientation;
		private LblLabel lblName;
		private LblLabel lblTitleDisplayStyle;
		private ChkCheckBox chkShowType;
		private CboComboBox cboPageOrientation;
		private ChkCheckBox chkShowFileName;
		private CboComboBox cboTitleDisplayStyle;
		private ChkCheckBox chkShowTitle1;
		private ChkCheckBox chkShowTitle4;
		private ChkCheckBox chkShowTitle2;
		private ChkCheckBox chkShowTitle3;
		private Panel pnlColumnsButtons;
		private LblHeadingMed lblColumns;
		private BtnLightweight btnMoveDown;
		private BtnLightweight btnMoveUp;
		private BtnLightweight btnDelete;
		private BtnLightweight btnNew;
		private Panel pnlColumnsEdit;
		private ChkCheckBox chkHasLeftBorder;
		private LblLabel lblWidth;
		private CtlNumericUpDownDisplayValue ctlWidth;
		private TxtTextBox txtColumnName;
		private LblLabel lblColumnName;
		private Panel pnlColumnsGrid;
		private Grid grid;
		private DataGridViewTextBoxColumn colName;
		private DataGridViewTextBoxColumn colWidth;
		internal BindingSource bindColumns;
		private IContainer components = null;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the CtlOutIssueAdviceTemplateEdit class.
		/// </summary>
		public CtlOutIssueAdviceTemplateEdit() : base()
		{
			InitializeComponent();

			// set up grid
			SetGrid( grid );
			grid.AddBlankFillColumn();
			SetUpContextMenu();

			// set up data source for combo boxes
			cboTitleDisplayStyle.DataSource = OutIssueAdviceTitleDisplayStyle.SeparateCellsInColumns.GetList();
			cboPageOrientation.DataSource = PageOrientationEnumExtensions.GetList();

			// special for width
			ctlWidth.AddDisplayValue(StringsCtw.Auto, 0);

			// Both sources share one handler, so a change to the template fields or to the
			// selected column raises CurrentItemChanged.
			bindObject.CurrentItemChanged += OnCurrentItemChanged;
			bindColumns.CurrentItemChanged += OnCurrentItemChanged;
		}

		#endregion

		#region Public interface

		/// <summary>
		/// The help keyword to use, derived classes should override.
		/// </summary>
		public override string HelpKeyword
		{
			get { return "issue-advice-templates"; }
		}

		/// <summary>
		/// The OutIssueAdviceTemplate that is being edited.
		/// </summary>
		public OutIssueAdviceTemplate OutIssueAdviceTemplate
		{
			get { return m_instance; }
			set
			{
				// On first assignment the new value is just bound; otherwise RebindUI(false,
				// false) first cancels the pending edit on the old template before the new one is
				// bound.
				if (m_instance == null)
				{
					// okay case
					m_instance = value;
					BindUI();
				}
				else
				{
					// less bossy
					RebindUI(false, false);
					m_instance = value;
					BindUI();
				}
			}
		}

		private void BindUI()
		{
			// Binding to the types keeps every control binding resolvable while there is no data.
			if (m_instance == null)
			{
				bindObject.DataSource = typeof(OutIssueAdviceTemplate);
				bindColumns.DataSource = typeof(RalnoVel.TelriRex.Business.OutIssueAdviceTemplateColumn);
			}
			else
			{
				// Each BeginEdit here is closed later by the ApplyEdit or CancelEdit in RebindUI.
				m_instance.BeginEdit();
				bindObject.DataSource = m_instance;
				m_sortedColumns = bindColumns.BindUISortOrderList(m_instance.Columns);
				// The handler commits any pending column edit before the list is re-sorted.
				m_sortedColumns.SortChanging += OnSortChanging;
			}
		}

		private void OnSortChanging(object sender, EventArgs e)
		{
			bindColumns.EndEdit();
		}

		/// <summary>
		/// Rebind after apply changes or cancel
		/// </summary>
		/// <param name="saveObject">True to save</param>
		/// <param name="rebind">True to force rebind</param>
		/// <returns>True if OK</returns>
		internal bool RebindUI(bool saveObject, bool rebind)
		{
			// List-changed events stay off while unbinding and are turned back on in the finally
			// block, even if an exception is thrown.
			bool isOk = false;

			// unbind/apply
			bindObject.RaiseListChangedEvents = false;
			bindColumns.RaiseListChangedEvents = false;
			try
			{
				bindObject.Unbind(saveObject);
				bindColumns.Unbind(saveObject);
				if (saveObject)
				{
					m_instance.ApplyEdit();
					// save
					try
					{
						// Save returns the saved object, which replaces the edited reference; if
						// it throws, m_instance stays the applied object and isOk stays false.
						m_instance = m_instance.Save();

						ObjectEventHelper.Instance.OnObjectSaved(this, m_instance);

						// save ok
						isOk = true;
					}
					catch (Exception ex)
					{
						// trap errors
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					m_instance.CancelEdit();
					isOk = true;
				}
			}
			finally
			{
				// Rebinds when asked or after a failed save, so the user keeps editing; e.g.
				// RebindUI(true, false) with a failing Save leaves isOk false, so BindUI begins a
				// new edit and both sources reset.
				if (rebind || !isOk)
					BindUI();

				// this used to be handled by binding manager, but now it has gone
				bindObject.RaiseListChangedEvents = true;
				bindColumns.RaiseListChangedEvents = true;
				if (rebind || !isOk)
				{
					bindObject.ResetBindings(false);
					bindColumns.ResetBindings(false);
				}
			}

			// result
			return isOk;
		}

		#endregion

		#region Bind columns

		OutIssueAdviceTemplateColumn OutIssueAdviceTemplateColumn
		{
			// Null when there are no columns or when Current is not a column.
			get { return bindColumns.Current as OutIssueAdviceTemplateColumn; }
		}

		private void NewColumn(object sender, EventArgs e)
		{
			// validate
			if (!Validate())
				return;

			// new item; Mono's AddNew leaves the current row where it was and raises no
			// CurrentChanged for a first row (Windows' does both), so both are done here
			bindColumns.SetPosition(bindColumns.AddNew());
			OnBindColumnsCurrentChanged(bindColumns, EventArgs.Empty);
			txtColumnName.Focus();
		}

		private void DeleteColumn(object sender, EventArgs e)
		{
			// delete selected rows
			bindColumns.RemoveSelectedRows(grid, true);
		}

		private void MoveUp(object sender, EventArgs e)
		{
			// sort order
			OutIssueAdviceTemplateColumn col = OutIssueAdviceTemplateColumn;
			// Nothing happens when no column is selected.
			if (col != null)
			{
				OutIssueAdviceTemplate.Columns.MoveUp( col );
				SortAndReposition( col );
			}
		}

		private void MoveDown(object sender, EventArgs e)
		{
			// sort order
			OutIssueAdviceTemplateColumn col = OutIssueAdviceTemplateColumn;
			if (col != null)
			{
				OutIssueAdviceTemplate.Columns.MoveDown( col );
				SortAndReposition( col );
			}
		}

		private void SortAndReposition(OutIssueAdviceTemplateColumn current)
		{
			// sort
			m_sortedColumns.RefreshSort();

			// set position
			bindColumns.Position = bindColumns.IndexOf(current);
		}

		private void OnBindColumnsCurrentChanged(object sender, EventArgs e)
		{
			// enable/disable edit area
			pnlColumnsEdit.Enabled = bindColumns.Count > 0;
		}

		/// <summary>
		/// add a context menu
		/// </summary>
		private void SetUpContextMenu()
		{
			// context menu strip locally in the control; much easier to get it to work
			ContextMenuStrip contextMenu = new ContextMenuStrip();
			ToolStripItemCollection items = contextMenu.Items;

			// Menu entries mirror the four column buttons and call the same handlers.
			items.Add(btnNew, toolTip, NewColumn);
			items.Add(btnDelete, toolTip, DeleteColumn);
			items.Add("-");
			items.Add(btnMoveUp, toolTip, MoveUp);
			items.Add(btnMoveDown, toolTip, MoveDown);

			grid.ContextMenuStrip = contextMenu;
		}

		#endregion

		#region Current item change

		private void OnCurrentItemChanged(object sender, EventArgs e)
		{
			OnCurrentItemChanged();
		}

		/// <summary>
		/// Occurs when currently focused object is changed
		/// </summary>
		public event EventHandler CurrentItemChanged;

		private void OnCurrentItemChanged()
		{
			// Nothing is raised when there are no subscribers.
			if (CurrentItemChanged != null)
				CurrentItemChanged(this, EventArgs.Empty);
		}

		#endregion

		#region Component designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the binding sources, providers and tooltip created in
			// InitializeComponent.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. txtName becomes read-only when IsDefault is true. The grid columns
		/// are read-only and not sortable, so columns are edited only in pnlColumnsEdit and
		/// reordered only through the buttons.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtlOutIssueAdviceTemplateEdit));
			bindObject = new BindingSource(components);
			ewiObject = new ErrorWarningInformationProvider(components);
			bindColumns = new BindingSource(components);
			toolTip = new ToolTip(components);
			lblColumns = new LblHeadingMed();
			btnMoveDown = new BtnLightweight();
			btnMoveUp = new BtnLightweight();
			btnDelete = new BtnLightweight();
			btnNew = new BtnLightweight();
			ewiColumns = new ErrorWarningInformationProvider(components);
			pnlTop = new Panel();
			chkShowLineNumber = new ChkCheckBox();
			txtName = new TxtTextBox();
			lblPageOrientation = new LblLabel();
			lblName = new LblLabel();
			lblTitleDisplayStyle = new LblLabel();
			chkShowType = new ChkCheckBox();
			cboPageOrientation = new CboComboBox();
			chkShowFileName = new ChkCheckBox();
			cboTitleDisplayStyle = new CboComboBox();
			chkShowTitle1 = new ChkCheckBox();
			chkShowTitle4 = new ChkCheckBox();
			chkShowTitle2 = new ChkCheckBox();
			chkShowTitle3 = new ChkCheckBox();
			pnlColumnsButtons = new Panel();
			pnlColumnsEdit = new Panel();
			chkHasLeftBorder = new ChkCheckBox();
			lblWidth = new LblLabel();
			ctlWidth = new CtlNumericUpDownDisplayValue();
			txtColumnName = new TxtTextBox();
			lblColumnName = new LblLabel();
			pnlColumnsGrid = new Panel();
			grid = new Grid();
			colName = new DataGridViewTextBoxColumn();
			colWidth = new DataGridViewTextBoxColumn();
			((ISupportInitialize)bindObject).BeginInit();
			((ISupportInitialize)ewiObject).BeginInit();
			((ISupportInitialize)bindColumns).BeginInit();
			((ISupportInitialize)ewiColumns).BeginInit();
			pnlTop.SuspendLayout();
			pnlColumnsButtons.SuspendLayout();
			pnlColumnsEdit.SuspendLayout();
			((ISupportInitialize)ctlWidth).BeginInit();
			pnlColumnsGrid.SuspendLayout();
			((ISupportInitialize)grid).BeginInit();
			SuspendLayout();
			//
			// bindObject
			//
			bindObject.DataSource = typeof(OutIssueAdviceTemplate);
			//
			// ewiObject
			//
			ewiObject.ContainerControl = this;
			ewiObject.DataSource = bindObject;
			//
			// bindColumns
			//
			bindColumns.DataSource = typeof(RalnoVel.TelriRex.Business.OutIssueAdviceTemplateColumn);
			bindColumns.CurrentChanged += OnBindColumnsCurrentChanged;
			//
			// lblColumns
			//
			lblColumns.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblColumns.AutoSize = true;
			lblColumns.Location = new Point(356, 11);
			lblColumns.Margin = new Padding(3, 0, 0, 0);
			lblColumns.Name = "lblColumns";
			lblColumns.Size = new Size(144, 21);
			lblColumns.TabIndex = 4;
			lblColumns.Text = "Additional columns";
			toolTip.SetToolTip(lblColumns, resources.GetString("lblColumns.ToolTip"));
			//
			// btnMoveDown
			//
			btnMoveDown.Image = Properties.Resources.ArrowDown16;
			btnMoveDown.Location = new Point(78, 6);
			btnMoveDown.Margin = new Padding(0, 3, 3, 3);
			btnMoveDown.Name = "btnMoveDown";
			btnMoveDown.Size = new Size(23, 23);
			btnMoveDown.TabIndex = 3;
			toolTip.SetToolTip(btnMoveDown, "Move down");
			btnMoveDown.UseVisualStyleBackColor = true;
			btnMoveDown.Click += MoveDown;
			//
			// btnMoveUp
			//
			btnMoveUp.Image = Properties.Resources.ArrowUp16;
			btnMoveUp.Location = new Point(55, 6);
			btnMoveUp.Margin = new Padding(3, 3, 0, 3);
			btnMoveUp.Name = "btnMoveUp";
			btnMoveUp.Size = new Size(23, 23);
			btnMoveUp.TabIndex = 2;
			toolTip.SetToolTip(btnMoveUp, "Move up");
			btnMoveUp.UseVisualStyleBackColor = true;
			btnMoveUp.Click += MoveUp;
			//
			// btnDelete
			//
			btnDelete.Image = Properties.Resources.Delete16;
			btnDelete.Location = new Point(26, 6);
			btnDelete.Margin = new Padding(0, 3, 3, 3);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new Size(23, 23);
			btnDelete.TabIndex = 1;
			toolTip.SetToolTip(btnDelete, "Delete");
			btnDelete.UseVisualStyleBackColor = true;
			btnDelete.Click += DeleteColumn;
			//
			// btnNew
			//
			btnNew.Image = Properties.Resources.Plus16;
			btnNew.Location = new Point(3, 6);
			btnNew.Margin = new Padding(3, 3, 0, 3);
			btnNew.Name = "btnNew";
			btnNew.Size = new Size(23, 23);
			btnNew.TabIndex = 0;
			toolTip.SetToolTip(btnNew, "Add column");
			btnNew.UseVisualStyleBackColor = true;
			btnNew.Click += NewColumn;
			//
			// ewiColumns
			//
			ewiColumns.ContainerControl = this;
			ewiColumns.DataSource = bindColumns;
			//
			// pnlTop
			//
			pnlTop.Controls.Add(chkShowLineNumber);
			pnlTop.Controls.Add(txtName);
			pnlTop.Controls.Add(lblPageOrientation);
			pnlTop.Controls.Add(lblName);
			pnlTop.Controls.Add(lblTitleDisplayStyle);
			pnlTop.Controls.Add(chkShowType);
			pnlTop.Controls.Add(cboPageOrientation);
			pnlTop.Controls.Add(chkShowFileName);
			pnlTop.Controls.Add(cboTitleDisplayStyle);
			pnlTop.Controls.Add(chkShowTitle1);
			pnlTop.Controls.Add(chkShowTitle4);
			pnlTop.Controls.Add(chkShowTitle2);
			pnlTop.Controls.Add(chkShowTitle3);
			pnlTop.Dock = DockStyle.Top;
			pnlTop.Location = new Point(0, 0);
			pnlTop.Name = "pnlTop";
			pnlTop.Size = new Size(500, 268);
			pnlTop.TabIndex = 0;
			//
			// chkShowLineNumber
			//
			chkShowLineNumber.AutoSize = true;
			chkShowLineNumber.DataBindings.Add(new Binding("Checked", bindObject, "ShowLineNumber", true, DataSourceUpdateMode.OnPropertyChanged));
			chkShowLineNumber.Location = new Point(6, 35);
			chkShowLineNumber.Name = "chkShowLineNumber";
			chkShowLineNumber.Size = new Size(122, 19);
			chkShowLineNumber.TabIndex = 2;
			chkShowLineNumber.Text = "Show &line number";
			chkShowLineNumber.UseVisualStyleBackColor = true;
			//
			// txtName
			//
			txtName.DataBindings.Add(new Binding("Text", bindObject, "Name", true, DataSourceUpdateMode.OnPropertyChanged));
			txtName.DataBindings.Add(new Binding("ReadOnly", bindObject, "IsDefault", true, DataSourceUpdateMode.OnPropertyChanged));
			txtName.Editable = true;
			txtName.Location = new Point(150, 3);
			txtName.Margin = new Padding(3, 3, 0, 3);
			txtName.MaxLength = 50;
			txtName.Name = "txtName";
			txtName.Size = new Size(250, 23);
			txtName.TabIndex = 1;
			//
			// lblPageOrientation
			//
			lblPageOrientation.AutoSize = true;
			lblPageOrientation.Location = new Point(3, 242);
			lblPageOrientation.Name = "lblPageOrientation";
			lblPageOrientation.Size = new Size(97, 15);
			lblPageOrientation.TabIndex = 11;
			lblPageOrientation.Text = "&Page orientation:";
			//
			// lblName
			//
			lblName.AutoSize = true;
			lblName.Location = new Point(3, 6);
			lblName.Name = "lblName";
			lblName.Size = new Size(93, 15);
			lblName.TabIndex = 0;
			lblName.Text = "Template &name:";
			//
			// lblTitleDisplayStyle
			//
			lblTitleDisplayStyle.AutoSize = true;
			lblTitleDisplayStyle.Location = new Point(3, 213);
			lblTitleDisplayStyle.Name = "lblTitleDisplayStyle";
			lblTitleDisplayStyle.Size = new Size(100, 15);
			lblTitleDisplayStyle.TabIndex = 9;
			lblTitleDisplayStyle.Text = "Title display &style:";
			//
			// chkShowType
			//
			chkShowType.AutoSize = true;
			chkShowType.DataBindings.Add(new Binding("Checked", bindObject, "ShowType", true, DataSourceUpdateMode.OnPropertyChanged));
			chkShowType.Location = new Point(6, 60);
			chkShowType.Name = "chkShowType";
			chkShowType.Size = new Size(81, 19);
			chkShowType.TabIndex = 3;
			chkShowType.Text = "Show &type";
			chkShowType.UseVisualStyleBackColor = true;
			//
			// cboPageOrientation
			//
			cboPageOrientation.DataBindings.Add(new Binding("SelectedValue", bindObject, "PageOrientation", true, DataSourceUpdateMode.OnPropertyChanged));
			cboPageOrientation.DisplayMember = "Display";
			cboPageOrientation.DropDownStyle = ComboBoxStyle.DropDownList;
			cboPageOrientation.FormattingEnabled = true;
			cboPageOrientation.Location = new Point(150, 239);
			cboPageOrientation.Name = "cboPageOrientation";
			cboPageOrientation.Size = new Size(250, 23);
			cboPageOrientation.TabIndex = 12;
			cboPageOrientation.ValueMember = "Value";
			//
			// chkShowFileName
			//
			chkShowFileName.AutoSize = true;
			chkShowFileName.DataBindings.Add(new Binding("Checked", bindObject, "ShowFileName", true, DataSourceUpdateMode.OnPropertyChanged));
			chkShowFileName.Location = new Point(6, 85);
			chkShowFileName.Name = "chkShowFileName";
			chkShowFileName.Size = new Size(107, 19);
			chkShowFileName.TabIndex = 4;
			chkShowFileName.Text = "Show &file name";
			chkShowFileName.UseVisualStyleBackColor = true;
			//
			// cboTitleDisplayStyle
			//
			cboTitleDisplayStyle.DataBindings.Add(new Binding("SelectedValue", bindObject, "TitleDisplayStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			cboTitleDisplayStyle.DisplayMember = "Display";
			cboTitleDisplayStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			cboTitleDisplayStyle.FormattingEnabled = true;
			cboTitleDisplayStyle.Location = new Point(150, 210);
			cboTitleDisplayStyle.Name = "cboTitleDisplayStyle";
			cboTitleDisplayStyle.Size = new Size(250, 23);
			cboTitleDisplayStyle.TabIndex = 10;
			cboTitleDisplayStyle.ValueMember = "Value";
			//
			// chkShowTitle1
			//
			chkShowTitle1.AutoSize = true;
			chkShowTitle1.DataBindings.Add(new Binding("Checked", bindObject, "ShowTitle1", true, DataSourceUpdateMode.OnPropertyChanged));
			chkShowTitle1.Location = new Point(6, 110);
			chkShowTitle1.Name = "chkShowTitle1";
			chkShowTitle1.Size = new Size(87, 19);
			chkShowTitle1.TabIndex = 5;
			chkShowTitle1.Text = "Show title &1";
			chkShowTitle1.UseVisualStyleBackColor = true;
			//
			// chkShowTitle4
			//
			chkShowTitle4.AutoSize = true;
			chkShowTitle4.DataBindings.Add(new Binding("Checked", bindObject, "ShowTitle4", true, DataSourceUpdateMode.OnPropertyChanged));
			chkShowTitle4.Location = new Point(6, 185);
			chkShowTitle4.Name = "chkShowTitle4";
			chkShowTitle4.Size = new Size(87, 19);
			chkShowTitle4.TabIndex = 8;
			chkShowTitle4.Text = "Show title &4";
			chkShowTitle4.UseVisualStyleBackColor = true;
			//
			// chkShowTitle2
			//
			chkShowTitle2.AutoSize = true;
			chkShowTitle2.DataBindings.Add(new Binding("Checked", bindObject, "ShowTitle2", true, DataSourceUpdateMode.OnPropertyChanged));
			chkShowTitle2.Location = new Point(6, 135);
			chkShowTitle2.Name = "chkShowTitle2";
			chkShowTitle2.Size = new Size(87, 19);
			chkShowTitle2.TabIndex = 6;
			chkShowTitle2.Text = "Show title &2";
			chkShowTitle2.UseVisualStyleBackColor = true;
			//
			// chkShowTitle3
			//
			chkShowTitle3.AutoSize = true;
			chkShowTitle3.DataBindings.Add(new Binding("Checked", bindObject, "ShowTitle3", true, DataSourceUpdateMode.OnPropertyChanged));
			chkShowTitle3.Location = new Point(6, 160);
			chkShowTitle3.Name = "chkShowTitle3";
			chkShowTitle3.Size = new Size(87, 19);
			chkShowTitle3.TabIndex = 7;
			chkShowTitle3.Text = "Show title &3";
			chkShowTitle3.UseVisualStyleBackColor = true;
			//
			// pnlColumnsButtons
			//
			pnlColumnsButtons.Controls.Add(lblColumns);
			pnlColumnsButtons.Controls.Add(btnMoveDown);
			pnlColumnsButtons.Controls.Add(btnMoveUp);
			pnlColumnsButtons.Controls.Add(btnDelete);
			pnlColumnsButtons.Controls.Add(btnNew);
			pnlColumnsButtons.Dock = DockStyle.Top;
			pnlColumnsButtons.Location = new Point(0, 268);
			pnlColumnsButtons.Name = "pnlColumnsButtons";
			pnlColumnsButtons.Size = new Size(500, 32);
			pnlColumnsButtons.TabIndex = 1;
			//
			// pnlColumnsEdit
			//
			pnlColumnsEdit.Controls.Add(chkHasLeftBorder);
			pnlColumnsEdit.Controls.Add(lblWidth);
			pnlColumnsEdit.Controls.Add(ctlWidth);
			pnlColumnsEdit.Controls.Add(txtColumnName);
			pnlColumnsEdit.Controls.Add(lblColumnName);
			pnlColumnsEdit.Dock = DockStyle.Bottom;
			pnlColumnsEdit.Enabled = false;
			pnlColumnsEdit.Location = new Point(0, 380);
			pnlColumnsEdit.Name = "pnlColumnsEdit";
			pnlColumnsEdit.Size = new Size(500, 95);
			pnlColumnsEdit.TabIndex = 3;
			//
			// chkHasLeftBorder
			//
			chkHasLeftBorder.AutoSize = true;
			chkHasLeftBorder.DataBindings.Add(new Binding("Checked", bindColumns, "HasLeftBorder", true, DataSourceUpdateMode.OnPropertyChanged));
			chkHasLeftBorder.Location = new Point(6, 64);
			chkHasLeftBorder.Name = "chkHasLeftBorder";
			chkHasLeftBorder.Size = new Size(84, 19);
			chkHasLeftBorder.TabIndex = 4;
			chkHasLeftBorder.Text = "&Left border";
			chkHasLeftBorder.UseVisualStyleBackColor = true;
			//
			// lblWidth
			//
			lblWidth.AutoSize = true;
			lblWidth.Location = new Point(3, 37);
			lblWidth.Name = "lblWidth";
			lblWidth.Size = new Size(75, 15);
			lblWidth.TabIndex = 2;
			lblWidth.Text = "&Width (mm):";
			//
			// ctlWidth
			//
			ctlWidth.DataBindings.Add(new Binding("Value", bindColumns, "Width", true, DataSourceUpdateMode.OnPropertyChanged));
			ctlWidth.Location = new Point(150, 35);
			ctlWidth.Name = "ctlWidth";
			ctlWidth.Size = new Size(60, 23);
			ctlWidth.TabIndex = 3;
			//
			// txtColumnName
			//
			txtColumnName.DataBindings.Add(new Binding("Text", bindColumns, "Name", true, DataSourceUpdateMode.OnPropertyChanged));
			txtColumnName.Editable = true;
			txtColumnName.Location = new Point(150, 6);
			txtColumnName.Margin = new Padding(3, 3, 0, 3);
			txtColumnName.MaxLength = 50;
			txtColumnName.Name = "txtColumnName";
			txtColumnName.Size = new Size(250, 23);
			txtColumnName.TabIndex = 1;
			//
			// lblColumnName
			//
			lblColumnName.AutoSize = true;
			lblColumnName.Location = new Point(3, 9);
			lblColumnName.Name = "lblColumnName";
			lblColumnName.Size = new Size(86, 15);
			lblColumnName.TabIndex = 0;
			lblColumnName.Text = "Column na&me:";
			//
			// pnlColumnsGrid
			//
			pnlColumnsGrid.Controls.Add(grid);
			pnlColumnsGrid.Dock = DockStyle.Fill;
			pnlColumnsGrid.Location = new Point(0, 300);
			pnlColumnsGrid.Name = "pnlColumnsGrid";
			pnlColumnsGrid.Padding = new Padding(3, 0, 3, 3);
			pnlColumnsGrid.Size = new Size(500, 80);
			pnlColumnsGrid.TabIndex = 2;
			//
			// grid
			//
			grid.AutoGenerateColumns = false;
			grid.Columns.AddRange(new DataGridViewColumn[] { colName, colWidth });
			grid.DataSource = bindColumns;
			grid.Dock = DockStyle.Fill;
			grid.Location = new Point(3, 0);
			grid.Name = "grid";
			grid.Size = new Size(494, 77);
			grid.TabIndex = 0;
			//
			// colName
			//
			colName.DataPropertyName = "Name";
			colName.HeaderText = "Column name";
			colName.Name = "colName";
			colName.ReadOnly = true;
			colName.SortMode = DataGridViewColumnSortMode.NotSortable;
			//
			// colWidth
			//
			colWidth.DataPropertyName = "Width";
			colWidth.HeaderText = "Width";
			colWidth.Name = "colWidth";
			colWidth.ReadOnly = true;
			colWidth.SortMode = DataGridViewColumnSortMode.NotSortable;
			//
			// CtlOutIssueAdviceTemplateEdit
			//
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pnlColumnsGrid);
			Controls.Add(pnlColumnsEdit);
			Controls.Add(pnlColumnsButtons);
			Controls.Add(pnlTop);
			Name = "CtlOutIssueAdviceTemplateEdit";
			Size = new Size(500, 475);
			((ISupportInitialize)bindObject).EndInit();
			((ISupportInitialize)ewiObject).EndInit();
			((ISupportInitialize)bindColumns).EndInit();
			((ISupportInitialize)ewiColumns).EndInit();
			pnlTop.ResumeLayout(false);
			pnlTop.PerformLayout();
			pnlColumnsButtons.ResumeLayout(false);
			pnlColumnsButtons.PerformLayout();
			pnlColumnsEdit.ResumeLayout(false);
			pnlColumnsEdit.PerformLayout();
			((ISupportInitialize)ctlWidth).EndInit();
			pnlColumnsGrid.ResumeLayout(false);
			((ISupportInitialize)grid).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
