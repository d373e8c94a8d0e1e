/*
 * Edits a list of e-mail addresses through one BindingSource: the grid, the description combo, the
 * e-mail box and the web-portal toggle all bind to it, so the controls below the grid show and
 * change the current row. BindUISortOrderList attaches the list and stores the sort-order objects
 * that the move handlers need. Add, delete and move run from both the top buttons and the grid's
 * context menu. The CurrentChanged handler enables editors and buttons from the row count, and the
 * combo's descriptions load in the background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;

using static RalnoVel.TelriRex.Business.CommonStringType;

namespace RalnoVel.TelriRex.WindowsUI.Controls
{
/// <summary>
/// Editor for an ordered list of e-mail addresses; the grid shows the rows and the controls below
/// edit the current one.
/// </summary>
public class CtlEmailAddresses : UserControlBase
{
	private DataGridViewTextBoxColumn colDescription, colEmail;
	private DataGridViewCheckBoxColumn colIsWebPortalAccount;
	private Panel pnlEmailAddressesGrid;
	private Grid grid;
	private Panel pnlEmailAddressesBottom;
	private TxtTextBox txtEmail;
	private CboComboBox cboEmailDescription;
	private LblLabel lblEmail;
	private LblLabel lblEmailDescription;
	private Panel pnlEmailAddressesTop;
	private BtnLightweight btnDeleteEmailAddress;
	private BtnLightweight btnNewEmailAddress;
	internal BindingSource bindEmailAddresses;
	private ErrorProvider errorProvider;
	private ToolTip toolTip;
	private BtnLightweight btnMoveDown;
	private BtnLightweight btnMoveUp;
	private LblLabel lblWebPortalAccount;
	private ChkToggle chkIsWebPortalAccount;

	/// <summary>
	/// Both stay null until BindUISortOrderList sets them; MoveUp, MoveDown and SortAndReposition
	/// dereference them with !, so moving a row before binding would throw.
	/// </summary>
	public ISortOrderList? ISortOrderList { get; set; }
	public ISortable? Sorted { get; set; }

	/// <summary>
	/// Null until SetCompanyWebsite is called; NewEmailAddress passes it to the helper that
	/// prefills the new address.
	/// </summary>
	private string? m_companyWebsite = null;
	/// <summary>
	/// Guard read by OnBindEmailAddressesCurrentChanged while DeleteEmailAddress removes a row.
	/// </summary>
	private bool m_deletingEmailAddress = false;
	private IContainer? components = null;

	public CtlEmailAddresses()
	{
		// InitializeComponent must run first, because the binding, column and menu setup all use
		// the controls and the BindingSource that it creates.
		InitializeComponent();
		SetUpBindings();
		SetUpGridColumns();
		SetUpContextMenu();

		grid.Id = "EmailAddresses";
		SetGrid(grid);
	}

	private void SetUpBindings()
	{
		cboEmailDescription.Bind(bindEmailAddresses, CompanyEmailAddress.DescriptionProperty);
		txtEmail.Bind(bindEmailAddresses, CompanyEmailAddress.EmailProperty);
		chkIsWebPortalAccount.Bind(bindEmailAddresses, CompanyEmailAddress.IsWebPortalAccountProperty);
	}

	/// <summary>
	/// T is the sort-order list type and C is its item type; the list returned is the same object
	/// kept in Sorted.
	/// </summary>
	public SortableBindingList<C> BindUISortOrderList<T, C>(SortOrderListBase<T, C> sortOrderList) where T : SortOrderListBase<T, C> where C : SortOrderBusinessBase<C>
	{
		// The description list loads without being awaited, so binding the rows is not held up; a
		// failed load is logged and leaves the combo empty.
		Task task = TryLoadEmailAddressDescriptionsAsync();

		var list = bindEmailAddresses.BindUISortOrderList(sortOrderList);
		ISortOrderList = sortOrderList;
		Sorted = list;

		return list;
	}

	private async Task TryLoadEmailAddressDescriptionsAsync()
	{
		try
		{
			var list = await CommonStrings.GetValuesAsync(EmailAddressType);
			// DisplayMember and ValueMember are both "Description", so each loaded item needs a
			// Description property.
			cboEmailDescription.SuspendBindingsAndSetDataSource(list);
		}
		catch (Exception ex)
		{
			ex.Dump();
		}
	}

	public void SetCompanyWebsite(string? companyWebsite)
	{
		m_companyWebsite = companyWebsite;
	}

	private void NewEmailAddress(object? sender, EventArgs e)
	{
		// AddNew creates the row through the BindingSource; the as cast gives null if the item is
		// not an IEmailAddress.
		var email = bindEmailAddresses.AddNew() as IEmailAddress;
		// Mono's AddNew leaves the current row where it was (Windows' makes the new one current)
		// and raises no CurrentChanged for a first row, so both are done here.
		bindEmailAddresses.SetPosition(email);
		OnBindEmailAddressesCurrentChanged(bindEmailAddresses, EventArgs.Empty);

		cboEmailDescription.Focus();
		// Clearing the selection after focusing keeps a stored suggestion from being written into
		// the new row's description.
		cboEmailDescription.SelectedIndex = -1;

		// AddNew must return an IEmailAddress here, or the null-forgiving access throws.
		UIHelper.SetTextAndSelectNameAtDomainEmailAddress(txtEmail, m_companyWebsite, email!.Description);
	}

	private void DeleteEmailAddress(object? sender, EventArgs e)
	{
		// With no rows there is nothing to remove, and the delete flag is never set.
		if (bindEmailAddresses.Count == 0) return;

		// While this flag is set, CurrentChanged leaves the delete button alone; the finally block
		// sets it from the final count, so a row removed in the middle never toggles it.
		m_deletingEmailAddress = true;
		try
		{
			// Removing a row can move the current position, and so raise CurrentChanged while the
			// flag is still true.
			bindEmailAddresses.RemoveCurrent();
		}
		finally
		{
			m_deletingEmailAddress = false;
			btnDeleteEmailAddress.Enabled = bindEmailAddresses.Count > 0;
		}
	}

	private void OnBindEmailAddressesCurrentChanged(object? sender, EventArgs e)
	{
		// With a count of 1, the editors and delete are enabled and both move buttons are off;
		// with 0, all of them are off.
		var emailsExist = bindEmailAddresses.Count > 0;

		cboEmailDescription.Enabled = emailsExist;
		txtEmail.Enabled = emailsExist;
		if (!m_deletingEmailAddress) btnDeleteEmailAddress.Enabled = emailsExist;

		// Reordering needs at least two rows; with zero or one, both move buttons are disabled.
		var canMove = bindEmailAddresses.Count > 1;
		btnMoveUp.Enabled = canMove;
		btnMoveDown.Enabled = canMove;
	}

	/// <summary>
	/// Null when there is no current row or the row does not implement ISortOrder.
	/// </summary>
	private ISortOrder? Current => bindEmailAddresses.Current as ISortOrder;

	private void MoveUp(object? sender, EventArgs e)
	{
		// No current row, or one that is not ISortOrder, means there is nothing to move.
		if (Current is not ISortOrder current) return;

		// This changes only the stored sort order; SortAndReposition then reorders the view.
		ISortOrderList!.MoveUp(current);
		SortAndReposition(current);
	}

	private void MoveDown(object? sender, EventArgs e)
	{
		if (Current is not ISortOrder current) return;

		ISortOrderList!.MoveDown(current);
		SortAndReposition(current);
	}

	/// <summary>
	/// Changing the sort order does not reorder the view by itself; after the refresh the binding
	/// position is set back to the moved item so the selection follows it.
	/// </summary>
	private void SortAndReposition(ISortOrder current)
	{
		Sorted!.RefreshSort();
		bindEmailAddresses.SetPosition(current);
	}

	private void SetUpGridColumns()
	{
		// BeginInit and EndInit bracket the column setup, so the grid applies it as one batch.
		grid.BeginInit();

		colDescription = grid.AddTextBoxColumn(EmailAddressBase<CompanyEmailAddress>.DescriptionProperty);
		colEmail = grid.AddTextBoxColumn(EmailAddressBase<CompanyEmailAddress>.EmailProperty);
		colIsWebPortalAccount = grid.AddCheckBoxColumn(EmailAddressBase<CompanyEmailAddress>.IsWebPortalAccountProperty);

		// Header sorting is turned off so the order shown is always the stored sort order that the
		// move buttons change.
		colDescription.SortMode = DataGridViewColumnSortMode.NotSortable;
		colEmail.SortMode = DataGridViewColumnSortMode.NotSortable;
		colIsWebPortalAccount.SortMode = DataGridViewColumnSortMode.NotSortable;

		// Added after the three data columns, so it is the last column.
		grid.AddBlankFillColumn();

		// Columns are added by hand, so auto-generation is switched off before the data source is
		// set.
		grid.AutoGenerateColumns = false;
		grid.DataSource = bindEmailAddresses;

		grid.EndInit();
	}

	private void SetUpContextMenu()
	{
		var cm = new ContextMenuStrip();
		var cmItems = cm.Items;

		// Each item reuses a button with the tooltip and the same handler as that button's Click,
		// so the menu and the buttons run the same code.
		cmItems.Add(btnNewEmailAddress, toolTip, NewEmailAddress);
		cmItems.Add(btnDeleteEmailAddress, toolTip, DeleteEmailAddress);

		// A "-" item is a separator between the add/delete items and the move items.
		cmItems.Add("-");

		cmItems.Add(btnMoveUp, toolTip, MoveUp);
		cmItems.Add(btnMoveDown, toolTip, MoveDown);

		grid.ContextMenuStrip = cm;
	}

	protected override void Dispose(bool disposing)
	{
		// components owns errorProvider, toolTip and bindEmailAddresses, which are created with it
		// in InitializeComponent.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout. The editors, delete and move buttons start disabled and stay that way until
	/// CurrentChanged runs. The BindingSource is typed by IEmailAddress until a list is bound, and
	/// errorProvider reads that same source, so binding errors show beside the bound controls.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		pnlEmailAddressesGrid = new Panel();
		grid = new Grid();
		pnlEmailAddressesBottom = new Panel();
		txtEmail = new TxtTextBox();
		cboEmailDescription = new CboComboBox();
		lblEmail = new LblLabel();
		lblEmailDescription = new LblLabel();
		pnlEmailAddressesTop = new Panel();
		btnMoveDown = new BtnLightweight();
		btnMoveUp = new BtnLightweight();
		btnDeleteEmailAddress = new BtnLightweight();
		btnNewEmailAddress = new BtnLightweight();
		errorProvider = new ErrorProvider(components);
		toolTip = new ToolTip(components);
		lblWebPortalAccount = new LblLabel();
		chkIsWebPortalAccount = new ChkToggle();
		bindEmailAddresses = new BindingSource(components);
		pnlEmailAddressesGrid.SuspendLayout();
		((ISupportInitialize)grid).BeginInit();
		pnlEmailAddressesBottom.SuspendLayout();
		pnlEmailAddressesTop.SuspendLayout();
		((ISupportInitialize)errorProvider).BeginInit();
		((ISupportInitialize)bindEmailAddresses).BeginInit();
		SuspendLayout();
		//
		// pnlEmailAddressesGrid
		//
		pnlEmailAddressesGrid.Controls.Add(grid);
		pnlEmailAddressesGrid.Dock = DockStyle.Fill;
		pnlEmailAddressesGrid.Location = new Point(0, 32);
		pnlEmailAddressesGrid.Name = "pnlEmailAddressesGrid";
		pnlEmailAddressesGrid.Padding = new Padding(6, 0, 6, 6);
		pnlEmailAddressesGrid.Size = new Size(570, 128);
		pnlEmailAddressesGrid.TabIndex = 4;
		//
		// grid
		//
		grid.Dock = DockStyle.Fill;
		grid.Location = new Point(6, 0);
		grid.Name = "grid";
		grid.Size = new Size(558, 122);
		grid.TabIndex = 0;
		//
		// pnlEmailAddressesBottom
		//
		pnlEmailAddressesBottom.Controls.Add(lblWebPortalAccount);
		pnlEmailAddressesBottom.Controls.Add(chkIsWebPortalAccount);
		pnlEmailAddressesBottom.Controls.Add(txtEmail);
		pnlEmailAddressesBottom.Controls.Add(cboEmailDescription);
		pnlEmailAddressesBottom.Controls.Add(lblEmail);
		pnlEmailAddressesBottom.Controls.Add(lblEmailDescription);
		pnlEmailAddressesBottom.Dock = DockStyle.Bottom;
		pnlEmailAddressesBottom.Location = new Point(0, 160);
		pnlEmailAddressesBottom.Name = "pnlEmailAddressesBottom";
		pnlEmailAddressesBottom.Size = new Size(570, 90);
		pnlEmailAddressesBottom.TabIndex = 5;
		//
		// txtEmail
		//
		txtEmail.Editable = true;
		txtEmail.Enabled = false;
		txtEmail.Location = new Point(150, 32);
		txtEmail.MaxLength = 255;
		txtEmail.Name = "txtEmail";
		txtEmail.Size = new Size(400, 23);
		txtEmail.TabIndex = 3;
		//
		// cboEmailDescription
		//
		cboEmailDescription.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
		cboEmailDescription.AutoCompleteSource = AutoCompleteSource.ListItems;
		cboEmailDescription.DisplayMember = "Description";
		cboEmailDescription.Enabled = false;
		cboEmailDescription.FormattingEnabled = true;
		cboEmailDescription.Location = new Point(150, 3);
		cboEmailDescription.MaxLength = 50;
		cboEmailDescription.Name = "cboEmailDescription";
		cboEmailDescription.Size = new Size(400, 23);
		cboEmailDescription.TabIndex = 1;
		cboEmailDescription.ValueMember = "Description";
		//
		// lblEmail
		//
		lblEmail.AutoSize = true;
		lblEmail.Location = new Point(3, 35);
		lblEmail.Name = "lblEmail";
		lblEmail.Size = new Size(44, 15);
		lblEmail.TabIndex = 2;
		lblEmail.Text = "Email:";
		//
		// lblEmailDescription
		//
		lblEmailDescription.AutoSize = true;
		lblEmailDescription.Location = new Point(3, 6);
		lblEmailDescription.Name = "lblEmailDescription";
		lblEmailDescription.Size = new Size(70, 15);
		lblEmailDescription.TabIndex = 0;
		lblEmailDescription.Text = "Description:";
		//
		// pnlEmailAddressesTop
		//
		pnlEmailAddressesTop.Controls.Add(btnMoveDown);
		pnlEmailAddressesTop.Controls.Add(btnMoveUp);
		pnlEmailAddressesTop.Controls.Add(btnDeleteEmailAddress);
		pnlEmailAddressesTop.Controls.Add(btnNewEmailAddress);
		pnlEmailAddressesTop.Dock = DockStyle.Top;
		pnlEmailAddressesTop.Location = new Point(0, 0);
		pnlEmailAddressesTop.Name = "pnlEmailAddressesTop";
		pnlEmailAddressesTop.Padding = new Padding(3);
		pnlEmailAddressesTop.Size = new Size(570, 32);
		pnlEmailAddressesTop.TabIndex = 3;
		//
		// btnMoveDown
		//
		btnMoveDown.Enabled = false;
		btnMoveDown.Image = Resources.ArrowDown16;
		btnMoveDown.IsLightweight = true;
		btnMoveDown.Location = new Point(81, 6);
		btnMoveDown.Margin = new Padding(0, 3, 3, 0);
		btnMoveDown.Name = "btnMoveDown";
		btnMoveDown.Size = new Size(23, 23);
		btnMoveDown.TabIndex = 3;
		toolTip.SetToolTip(btnMoveDown, "Move down");
		btnMoveDown.UseVisualStyleBackColor = true;
		btnMoveDown.Click += MoveDown;
		//
		// btnMoveUp
		//
		btnMoveUp.Enabled = false;
		btnMoveUp.Image = Resources.ArrowUp16;
		btnMoveUp.IsLightweight = true;
		btnMoveUp.Location = new Point(58, 6);
		btnMoveUp.Margin = new Padding(3, 3, 0, 0);
		btnMoveUp.Name = "btnMoveUp";
		btnMoveUp.Size = new Size(23, 23);
		btnMoveUp.TabIndex = 2;
		toolTip.SetToolTip(btnMoveUp, "Move up");
		btnMoveUp.UseVisualStyleBackColor = true;
		btnMoveUp.Click += MoveUp;
		//
		// btnDeleteEmailAddress
		//
		btnDeleteEmailAddress.Enabled = false;
		btnDeleteEmailAddress.Image = Resources.Delete16;
		btnDeleteEmailAddress.IsLightweight = true;
		btnDeleteEmailAddress.Location = new Point(29, 6);
		btnDeleteEmailAddress.Margin = new Padding(0, 3, 3, 0);
		btnDeleteEmailAddress.Name = "btnDeleteEmailAddress";
		btnDeleteEmailAddress.Size = new Size(23, 23);
		btnDeleteEmailAddress.TabIndex = 1;
		toolTip.SetToolTip(btnDeleteEmailAddress, "Delete");
		btnDeleteEmailAddress.UseVisualStyleBackColor = true;
		btnDeleteEmailAddress.Click += DeleteEmailAddress;
		//
		// btnNewEmailAddress
		//
		btnNewEmailAddress.Image = Resources.Plus16;
		btnNewEmailAddress.IsLightweight = true;
		btnNewEmailAddress.Location = new Point(6, 6);
		btnNewEmailAddress.Margin = new Padding(3, 3, 0, 0);
		btnNewEmailAddress.Name = "btnNewEmailAddress";
		btnNewEmailAddress.Size = new Size(23, 23);
		btnNewEmailAddress.TabIndex = 0;
		toolTip.SetToolTip(btnNewEmailAddress, "Add new");
		btnNewEmailAddress.UseVisualStyleBackColor = true;
		btnNewEmailAddress.Click += NewEmailAddress;
		//
		// errorProvider
		//
		errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
		errorProvider.ContainerControl = this;
		errorProvider.DataSource = bindEmailAddresses;
		//
		// lblWebPortalAccount
		//
		lblWebPortalAccount.AutoSize = true;
		lblWebPortalAccount.Location = new Point(3, 65);
		lblWebPortalAccount.Name = "lblWebPortalAccount";
		lblWebPortalAccount.Size = new Size(114, 15);
		lblWebPortalAccount.TabIndex = 4;
		lblWebPortalAccount.Text = "Web portal account:";
		//
		// chkIsWebPortalAccount
		//
		chkIsWebPortalAccount.BackColor = SystemColors.Control;
		chkIsWebPortalAccount.Location = new Point(150, 61);
		chkIsWebPortalAccount.Name = "chkIsWebPortalAccount";
		chkIsWebPortalAccount.Size = new Size(75, 23);
		chkIsWebPortalAccount.TabIndex = 5;
		chkIsWebPortalAccount.Text = "No";
		chkIsWebPortalAccount.TextDisplay = BoolDisplay.YesNo;
		chkIsWebPortalAccount.UseVisualStyleBackColor = false;
		//
		// bindEmailAddresses
		//
		bindEmailAddresses.AllowNew = true;
		bindEmailAddresses.DataSource = typeof(IEmailAddress);
		bindEmailAddresses.CurrentChanged += OnBindEmailAddressesCurrentChanged;
		//
		// CtlEmailAddresses
		//
		AutoScaleDimensions = new SizeF(7F, 15F);
		Controls.Add(pnlEmailAddressesGrid);
		Controls.Add(pnlEmailAddressesBottom);
		Controls.Add(pnlEmailAddressesTop);
		Name = "CtlEmailAddresses";
		Size = new Size(570, 250);
		pnlEmailAddressesGrid.ResumeLayout(false);
		((ISupportInitialize)grid).EndInit();
		pnlEmailAddressesBottom.ResumeLayout(false);
		pnlEmailAddressesBottom.PerformLayout();
		pnlEmailAddressesTop.ResumeLayout(false);
		((ISupportInitialize)errorProvider).EndInit();
		((ISupportInitialize)bindEmailAddresses).EndInit();
		ResumeLayout(false);
	}
}
}
