/*
 * Shows the office's contacts in a grid as a welcome-wizard page and lets the user add or edit
 * them. The grid columns are built once in the constructor and bound to bindOperators, so later
 * data loads only swap that source's DataSource. BindUIAsync fetches the list through
 * FormWelcomeWizard and keeps both panels disabled until it arrives. Add, edit and grid
 * double-click all open FormContactSimpleEdit modally, then invalidate the wizard's list and
 * reload it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Csla.Windows;

namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
  public partial class Page7Contacts : PageBase
  {
 
    #region Constructor

    public Page7Contacts()
    {
      InitializeComponent();

      Prompt = StringsCtw.EnterCompanyContacts;
      SetUpGridColumns();
    }

    public override string HelpKeyword => "contact-contact";

    #endregion

    #region Initialize

    public override async void BindUI()
    {
      base.BindUI();

      await BindUIAsync();
    }

    public async Task BindUIAsync()
    {
      // Disabled during the await so the buttons and grid can't act on a half-loaded list.
      pnlTop.Enabled = false;
      pnlGrid.Enabled = false;

      // load list once only
      var list = await FormWelcomeWizard.TryLoadContactList();
      
      // With no list, binding to the type keeps the grid's columns but shows no rows.
      if (list == null)
        bindOperators.DataSource = typeof(RalnoVel.TelriRex.Business.ContactInfo);
      else
        bindOperators.DataSource = list;

      pnlTop.Enabled = true;
      pnlGrid.Enabled = true;

      grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
    }

    public override void UnbindUI()
    {
      bindOperators.Unbind();
      base.UnbindUI();
    }

    #endregion

    //
    // Contact Add/Edit
    //

    #region Contact Add/Edit

    private async void AddContact(object sender, EventArgs e)
    {
      // The new operator is linked to this page's Company before the dialog opens.
      var op =  Operator.NewOperator(); 
      op.Companies.Add(Company);
      var form = new FormContactSimpleEdit(op, FormWelcomeWizard.Company.Website);

      await EditContact(form);
    }

    private async void EditContact(object sender, EventArgs e)
    {
      await EditContactAsync();
    }

    private async void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      await EditContactAsync();
    }

    private async Task EditContactAsync()
    {
      // Current is null when the grid has no rows, so there is nothing to edit.
      var current = bindOperators.Current as ContactInfo;
      if (current == null)
        return;

      try
      {
        var form = new FormContactSimpleEdit(current.Id, FormWelcomeWizard.Company.Website);

        await EditContact(form);
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(ex);
      }
    }

    private async Task EditContact(FormContactSimpleEdit form)
    {
      // The dialog result isn't checked, so the reload below runs after every close, including
      // cancel.
      form.ShowDialog(this);

      // invalidate operator list
      FormWelcomeWizard.InvalidateOperatorList();

      // must have changed, so re-bind
      await BindUIAsync();
    }

    #endregion

    #region Grid

    DataGridViewTextBoxColumn colSurname;
    DataGridViewTextBoxColumn colFirstName;
    DataGridViewTextBoxColumn colContactPhoneNumber;
    DataGridViewTextBoxColumn colContactEmailAddress;

    void SetUpGridColumns()
    {
      grid.BeginInit();

      colSurname = grid.AddTextBoxColumn(ContactInfo.SurnameProperty);
      colFirstName = grid.AddTextBoxColumn(ContactInfo.FirstNameProperty);
      colContactPhoneNumber = grid.AddTextBoxColumn(ContactInfo.PhoneNumberProperty);
      colContactEmailAddress = grid.AddTextBoxColumn(ContactInfo.EmailAddressProperty);
      grid.AddBlankFillColumn();

      // Set before DataSource so binding doesn't add a column for every property.
      grid.AutoGenerateColumns = false;

      grid.DataSource = bindOperators;

      grid.EndInit();
    }


    #endregion
  }
}
