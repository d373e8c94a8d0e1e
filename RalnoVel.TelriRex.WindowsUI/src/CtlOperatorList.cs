/*
 * Shows operators in a filterable grid with a toolbar, a search box and a More menu, and runs the
 * toolbar and menu actions on the selected rows. The constructor must run its steps in order:
 * SetUpAdministratorOptions prunes the More menu before SetUpContextMenu copies its items into the
 * grid's context menu. BindUIAsync fetches the list and stacks an archived filter, the grid's
 * auto-filter columns and bindList on top of each other. New, edit and delete actions go through
 * FormMain and the business objects, and saves reported to OnObjectSaved either update the
 * matching row in place or trigger a full reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla;
using Dravidor.Windows;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;
using System.Threading.Tasks;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
   public partial class CtlOperatorList : UserControlBaseOnObjectXyz
   {
      public OperatorList OperatorList { get; private set; }

      #region Initialisation

      public CtlOperatorList()
      {
         InitializeComponent();
         // This must come before SetUpContextMenu so that the context menu is built from the
         // already-pruned More menu.
         SetUpAdministratorOptions();
         SetUpGridColumns();
         SetUpContextMenu();

         SetGrid(grid);
      }

      /// <summary>
      /// For non-administrators this removes only Reset password, which leaves the separator and
      /// the downgrade item (a count of 2). The More button therefore stays visible and is hidden
      /// only if the menu ends up empty.
      /// </summary>
      private void SetUpAdministratorOptions()
      {
         if (OperatorPrincipal.IsAdministrator)
            return;

         menuMore.Items.Remove(menuResetPassword);

         if (menuMore.Items.Count == 0)
            btnMenuMore.Visible = false;
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // If the restored state changes Checked, CheckedChanged calls ApplyIsArchivedFilter,
         // which returns early while m_filterIsArchived is still null before the first bind.
         SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
      }

      #endregion

      #region Properties

      public override string HelpKeyword
      {
         get { return "operator"; }
      }

      /// <summary>
      /// Null when bindList has no current item or the current item is not an OperatorInfo.
      /// </summary>
      private OperatorInfo OperatorInfo
      {
         get { return bindList.Current as OperatorInfo; }
      }

      /// <summary>
      /// Passed to FormMain.Instance.EditContact by Edit and by DowngradeOperatorToContact.
      /// </summary>
      public string CompanyWebsite { get; set; }

      #endregion

      #region Bind UI

      /// <summary>
      /// Stays null until the first BindUIAsync reaches this point, and is replaced by a new
      /// wrapper on every reload.
      /// </summary>
      private FilterableBindingList<OperatorInfo> m_filterIsArchived = null;

      /// <summary>
      /// The toolbar is disabled and the grid shows its loading state while the list is fetched.
      /// Any exception is shown in a message, and the finally block re-enables the toolbar even
      /// when the load fails.
      /// </summary>
      public async Task BindUIAsync()
      {
         try
         {
            pnlTop.Enabled = false;
            grid.IsLoading = true;

            OperatorList = await OperatorList.GetListAsync(false, true);

            // Bind the main business object to the BindingSource.
            m_filterIsArchived = new FilterableBindingList<OperatorInfo>(OperatorList);
            // The auto-filter columns are built over m_filterIsArchived, so the archived filter
            // decides which rows the column filters and the search box receive.
            IList<OperatorInfo> filterAuto = grid.BindAutoFilterColumns(m_filterIsArchived,
               OperatorInfo.SurnameSortProperty,
               OperatorInfo.FirstNameProperty,
               OperatorInfo.UserNameProperty,
               OperatorInfo.DisplayNameProperty,
               OperatorInfo.InitialsProperty,
               OperatorInfo.CertificationProperty,
               OperatorInfo.SignatureProperty,
               OperatorInfo.EmailAddressProperty,
               OperatorInfo.PhoneNumberProperty,
               OperatorInfo.PhoneNumber2Property,
               OperatorInfo.DepartmentProperty,
               OperatorInfo.JobTitleProperty,
               OperatorInfo.FolderPathProperty,
               OperatorInfo.TagsProperty,
               OperatorInfo.NotesProperty,
               OperatorInfo.CompaniesProperty,
               OperatorInfo.RolesProperty);

            bindList.BindUI(filterAuto, OperatorInfo.SurnameSortProperty, grid, searchBox);

            // The wrapper is created fresh on each load, so the checkbox state has to be applied
            // to it again here.
            ApplyIsArchivedFilter();
         }
         catch (Exception ex)
         {
            FormMessage.ShowError(ex);
         }
         finally
         {
            grid.IsLoading = false;
            pnlTop.Enabled = true;
         }
      }

      /// <summary>
      /// When Checked is set, all rows are shown; when it is cleared, only rows whose IsArchived is
      /// false remain.
      /// </summary>
      private void ApplyIsArchivedFilter()
      {
         if (m_filterIsArchived == null)
            return;

         if (chkShowArchived.Checked)
            m_filterIsArchived.RemoveFilter();
         else
            m_filterIsArchived.ApplyFilter(OperatorInfo.IsArchivedProperty.Name, false);
      }

      private void ApplyIsArchivedFilter(object sender, EventArgs e)
      {
         ApplyIsArchivedFilter();
      }

      #endregion

      #region Handle Events

      #region Menu

      private void New(object sender, EventArgs e)
      {
         FormMain.Instance.NewOperator();
      }

      private void Edit(object sender, EventArgs e)
      {
         Edit();
      }

      /// <summary>
      /// Opens one editor for each selected row, so selecting three operators makes three
      /// EditContact calls, one per Id.
      /// </summary>
      private void Edit()
      {
         OperatorInfo[] items = grid.GetSelectedDataBoundItems<OperatorInfo>();

         foreach (OperatorInfo item in items)
            FormMain.Instance.EditContact(item.Id, CompanyWebsite);
      }

      /// <summary>
      /// Asks for one confirmation covering all selected rows and returns without reloading if it
      /// is declined. If deleting one item throws, the loop stops: earlier items stay deleted and
      /// later ones are skipped. The list is rebound afterwards whether or not an error occurred.
      /// </summary>
      private async void Delete(object sender, EventArgs e)
      {
         OperatorInfo[] items = grid.GetSelectedDataBoundItems<OperatorInfo>();

         if (!UIHelper.ShowConfirmDeleteMessageBox(items))
            return;
         
         try
         {
            foreach (OperatorInfo item in items)
            {
               await Contact.DeleteContactAsync(item.Id);

               // The same Id is announced as deleted for both the Contact type and the Operator
               // type.
               ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(Contact), item.Id);
               ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(Operator), item.Id);

               FormMain.Close(item.Id);
            }

         }
         catch (Exception ex)
         {
            FormMessage.ShowError(ex);
         }

         await BindUIAsync();
      }

      private async void ReloadList(object sender, EventArgs e)
      {
         await ReloadListAsync();
      }

      /// <summary>
      /// The search text is cleared only after the rebind has finished.
      /// </summary>
      public async Task ReloadListAsync()
      {
         await BindUIAsync();
         searchBox.Text = string.Empty;
      }

      #endregion

      #region Grid

      private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
      {
         if (e.IsMouseButtonLeftAndRowIndexData())
            Edit();
      }

      /// <summary>
      /// A RowIndex of -1 is the header row and is ignored. Clicks are handled only in the email
      /// and folder path columns, which is why those column fields are kept.
      /// </summary>
      private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
      {
         if (e.RowIndex < 0)
            return;

         if (e.ColumnIndex == colEmailAddress.Index)
         {
            object emailValue = grid[e.ColumnIndex, e.RowIndex].Value;

            // A null email value is skipped, but an empty string is still passed on to TryMailTo.
            if (emailValue == null)
               return;

            string email = emailValue.ToString();
            ProcessHelper.TryMailTo(email);
         }
         else if (e.ColumnIndex == colFolderPath.Index)
         {
            object value = grid[e.ColumnIndex, e.RowIndex].Value;

            if (value == null)
               return;

            string path = value.ToString();

            if (string.IsNullOrEmpty(path))
               return;

            ProcessHelper.TryOpenFileLocation(path);
         }
      }

      #endregion

      #region Menu More

      /// <summary>
      /// Asks for confirmation once per selected operator, with No as both the accept and the
      /// cancel button, so Enter or Esc declines. Any answer other than Yes returns and skips the
      /// remaining operators. If one reset fails, the error is shown and the loop moves on to the
      /// next operator.
      /// </summary>
      private async void ResetPassword(object sender, EventArgs e)
      {
         OperatorInfo[] items = grid.GetSelectedDataBoundItems<OperatorInfo>();

         foreach (OperatorInfo operatorInfo in items)
         {
            FormMessage form = new FormMessage();
            form.Caption = StringsCtw.ResetPasswordCaption;
            form.InstructionText = string.Format(StringsCtw.ResetPasswordInstruction0, operatorInfo.FirstNameSurname);
            form.MessageText = string.Format(StringsCtw.ResetPasswordMessage0, operatorInfo.UserName);
            form.IsYesVisible = true;
            form.IsNoVisible = true;
            form.SetAcceptButton(FormMessageStandardButton.No);
            form.SetCancelButton(FormMessageStandardButton.No);
            form.SetIconWarning();

            if (form.ShowDialog() != DialogResult.Yes)
               return;
            
            try
            {
               await Operator.ResetPasswordAsync(operatorInfo.Id);
            }
            catch (Exception ex)
            {
               FormMessage.ShowError(ex);
            }
         }         
      }

      /// <summary>
      /// For each selected operator, loads the full Contact, calls DowngradeOperatorToContact on it
      /// and opens it in the editor. An exception stops the loop, so operators already processed
      /// keep their open editors.
      /// </summary>
      private async void DowngradeOperatorToContact(object sender, EventArgs e)
      {
         OperatorInfo[] items = grid.GetSelectedDataBoundItems<OperatorInfo>();
         
         try
         {
            foreach (OperatorInfo operatorInfo in items)
            {
               Contact contact = await Contact.GetContactAsync(operatorInfo.Id);
               contact.DowngradeOperatorToContact();
               FormMain.Instance.EditContact(contact, CompanyWebsite);
            }

         }
         catch (Exception ex)
         {
            FormMessage.ShowError(ex);
         }
      }

      #endregion

      /// <summary>
      /// Updates the row in place only for an Operator whose Id is already in OperatorList; an
      /// object that is both a Contact and an Operator is passed to both OnContactSaved and
      /// OnObjectSaved. A plain Contact, or an Operator that is not in the list (such as a newly
      /// created one), triggers a full reload instead.
      /// </summary>
      public override void OnObjectSaved(object obj)
      {
         IHasId objId = obj as IHasId;

         Contact contact = obj as Contact;
         Operator o = obj as Operator;

         if (contact == null && o == null)
            return;

         if (o != null)
         {
            OperatorInfo operatorInfo = OperatorList.GetItem(objId.Id);

            if (operatorInfo != null)
            {
               if (contact != null)
                  operatorInfo.OnContactSaved(contact);

               if (o != null)
                  operatorInfo.OnObjectSaved(o);

               // The archived filter is applied again because the saved values may change whether
               // the row should be shown. ResetBindings(false) then refreshes the displayed
               // values.
               ApplyIsArchivedFilter();
               bindList.ResetBindings(false);
               return;
            }
         }
   
         // The reload is started without awaiting it; BindUIAsync catches and shows its own
         // errors.
         Task bindUIAsync = BindUIAsync();
      }


      #endregion

      #region Set Up the Columns

      private DataGridViewAutoFilterMultiValueSortItemColumn colSurnameSort;
      private DataGridViewAutoFilterStringColumn colFirstName;
      private DataGridViewAutoFilterStringColumn colUserName;
      private DataGridViewAutoFilterStringColumn colDisplayName;
      private DataGridViewAutoFilterStringColumn colInitials;
      private DataGridViewAutoFilterStringColumn colCertification;
      private DataGridViewAutoFilterStringColumn colSignature;
      private DataGridViewAutoFilterLinkColumn colEmailAddress;
      private DataGridViewAutoFilterStringColumn colPhoneNumber;
      private DataGridViewAutoFilterStringColumn colPhoneNumber2;
      private DataGridViewAutoFilterStringColumn colDepartment;
      private DataGridViewAutoFilterStringColumn colJobTitle;
      private DataGridViewLinkColumn colFolderPath;
      private DataGridViewAutoFilterTagsValueItemColumn colTags;
      private DataGridViewAutoFilterStringColumn colNotes;
      private DataGridViewAutoFilterTagsValueItemColumn colCompanies;
      private DataGridViewAutoFilterTagsValueItemColumn colRoles;

      /// <summary>
      /// Columns are added in display order between BeginInit and EndInit. Setting
      /// AutoGenerateColumns to false means only these columns and the blank fill column appear
      /// once bindList is set as the data source.
      /// </summary>
      private void SetUpGridColumns()
      {
         grid.BeginInit();
         colSurnameSort = grid.AddAutoFilterMultiValueSortItemColumn(OperatorInfo.SurnameSortProperty, true);
         colFirstName = grid.AddAutoFilterStringColumn(OperatorInfo.FirstNameProperty, true);
         colUserName = grid.AddAutoFilterStringColumn(OperatorInfo.UserNameProperty, true);
         colDisplayName = grid.AddAutoFilterStringColumn(OperatorInfo.DisplayNameProperty, true);
         colInitials = grid.AddAutoFilterStringColumn(OperatorInfo.InitialsProperty, true);
         colCertification = grid.AddAutoFilterStringColumn(OperatorInfo.CertificationProperty, true);
         colSignature = grid.AddAutoFilterStringColumn(OperatorInfo.SignatureProperty, true);
         colEmailAddress = grid.AddAutoFilterLinkColumn(OperatorInfo.EmailAddressProperty);
         colPhoneNumber = grid.AddAutoFilterStringColumn(OperatorInfo.PhoneNumberProperty, true);
         colPhoneNumber2 = grid.AddAutoFilterStringColumn(OperatorInfo.PhoneNumber2Property, true);
         colDepartment = grid.AddAutoFilterStringColumn(OperatorInfo.DepartmentProperty, true);
         colJobTitle = grid.AddAutoFilterStringColumn(OperatorInfo.JobTitleProperty, true);
         colFolderPath = grid.AddAutoFilterLinkColumn(OperatorInfo.FolderPathProperty);
         colTags = grid.AddAutoFilterTagsValueItemColumn(OperatorInfo.TagsProperty, true);
         colNotes = grid.AddAutoFilterStringColumn(OperatorInfo.NotesProperty, true);
         colCompanies = grid.AddAutoFilterTagsValueItemColumn(OperatorInfo.CompaniesProperty, true);
         colRoles = grid.AddAutoFilterTagsValueItemColumn(OperatorInfo.RolesProperty, true);

         grid.AddBlankFillColumn();

         // Set up which columns the user can see and the order.
         grid.AutoGenerateColumns = false;
         grid.DataSource = bindList;
         grid.EndInit();
      }

      #endregion

      #region Set Up the Context Menu

      /// <summary>
      /// Mirrors the toolbar: New, Edit and Delete, then a separator and Reload. The More items are
      /// added after another separator only if any remain after SetUpAdministratorOptions has
      /// pruned the menu.
      /// </summary>
      private void SetUpContextMenu()
      {
         var contextMenu = new ContextMenuStrip();
         ToolStripItemCollection menuItems = contextMenu.Items;

         menuItems.Add(btnNew, toolTip, New);
         menuItems.Add(btnEdit, toolTip, Edit);
         menuItems.Add(btnDelete, toolTip, Delete);
         menuItems.Add("-");
         menuItems.Add(btnReloadList, toolTip, ReloadList);

         if (menuMore.Items.Count > 0)
         {
            menuItems.Add("-");
            menuItems.AddRangeClone(menuMore.Items);
         }

         grid.ContextMenuStrip = contextMenu;
      }

      #endregion
   }
}
