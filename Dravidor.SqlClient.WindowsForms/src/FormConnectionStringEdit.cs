/*
 * Edits a ConnectionString business object through bindObject. The constructor binds controls
 * against the type alone. OnShown then opens an edit level and attaches the real instance.
 * RebindUIAsync unbinds and either saves or cancels that edit, then rebinds when asked or when the
 * save failed. The two buttons generate a name on the object or test the connection string it
 * formats.
 */
using Csla.Core;
using Dravidor.Business;
using Dravidor.SqlClient.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Dravidor.SqlClient.WindowsForms {
  public partial class FormConnectionStringEdit : FormBaseEdit {

    /// <summary>
    /// Designer title captured before any business object changes it, so every later title is built
    /// from this base.
    /// </summary>
    string m_text;

    protected FormConnectionStringEdit() {
      InitializeComponent();

      // Binding to the type lets SetUpBindings run before any instance exists; BindUI later swaps
      // in the real object.
      bindObject.DataSource = typeof(ConnectionString);
      m_text = this.Text;

      SetUpBindings();
    }

    public FormConnectionStringEdit(ConnectionString instance)
      : this() {
      this.BusinessObject = instance;
    }

    void SetUpBindings() {
      // Name
      txtName.Bind(bindObject, ConnectionString.NameProperty);
      // Machine name
      txtMachineName.Bind(bindObject, ConnectionString.MachineNameProperty);
      // Instance name
      cboInstanceName.Bind(bindObject, ConnectionString.InstanceNameProperty);
      // Database name
      cboDatabaseName.Bind(bindObject, ConnectionString.DatabaseNameProperty);
      // Authentication
      ctlWindowsAuthentication.Bind(bindObject, ConnectionString.IntegratedSecurityProperty);
      // User name
      txtUserName.Bind(bindObject, ConnectionString.UserNameProperty);
      // User name and password are only editable while integrated security is off.
      txtUserName.BindEnabled(bindObject, ConnectionString.IsNotIntegratedSecurityProperty);
      // Password
      txtPassword.Bind(bindObject, ConnectionString.PasswordProperty);
      txtPassword.BindEnabled(bindObject, ConnectionString.IsNotIntegratedSecurityProperty);
      // Trusted connection
      chkTrustedConnection.Bind(bindObject, ConnectionString.TrustedConnectionProperty);
      // Trust server certificate
      chkTrustServerCertificate.Bind(bindObject, ConnectionString.TrustServerCertificateProperty);
      // Encrypt
      chkEncrypt.Bind(bindObject, ConnectionString.EncryptProperty);
      // Multiple active result sets
      chkMultipleActiveResultSets.Bind(bindObject, ConnectionString.MultipleActiveResultSetsProperty);
      // Archived
      chkIsArchived.Bind(bindObject, ConnectionString.IsArchivedProperty);
    }

    public override bool UseFormTextSuffix => false;

    protected override void SetFormTextWithBusinessObject() {
      if (this.BusinessObject == null) return;
      SetFormTextWithBusinessObject(m_text, this.BusinessObject.IsDirty);
    }

    /// <summary>
    /// Gets the connection string instance.
    /// </summary>
    public ConnectionString ConnectionString => this.BusinessObject as ConnectionString;

    protected override void OnShown(EventArgs e) {
      base.OnShown(e);
      if (DesignMode) return;
      BindUI();
    }

    void BindUI() {
      if (DesignMode) return;
      var instance = ConnectionString;
      // BeginEdit must come before binding so the ApplyEdit or CancelEdit in RebindUIAsync has a
      // matching edit level.
      instance.BeginEdit();
      bindObject.DataSource = instance;
    }

    protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind) {
      BeforeRebindUI(saveObject);
      bool operationCompleted = false;
      // List-changed events stay off while the object is unbound and saved, and are turned back on
      // in the finally block.
      bindObject.RaiseListChangedEvents = false;
      try {
        bindObject.Unbind(saveObject);
        var instance = this.ConnectionString;
        if (saveObject) {
          instance.ApplyEdit();
          try {
            // SaveAsync returns a new instance, so BusinessObject is replaced and later bindings
            // use the saved copy.
            instance = await instance.SaveAsync();
            this.BusinessObject = instance;
            ObjectEventHelper.Instance.OnObjectSaved(this, instance);
            operationCompleted = true;
          } catch (Exception ex) {
            // After a failed save, operationCompleted stays false, so the finally block rebinds
            // the same instance and the user can keep editing.
            FormMessage.ShowError(ex);
          }

        } else {
          instance.CancelEdit();
          operationCompleted = true;
        }
      } finally {
        // For example, with rebind false a successful save skips rebinding, but a failed save
        // still calls BindUI, which begins a fresh edit.
        if (rebind || !operationCompleted)
          BindUI();
        bindObject.RaiseListChangedEvents = true;
        if (rebind || !operationCompleted)
          bindObject.ResetBindings(false);
        AfterRebindUI(saveObject, operationCompleted);
      }
      return operationCompleted;
    }

    void GenerateName(object sender, EventArgs e) {
      this.ConnectionString.GenerateName();
    }

    /// <summary>
    /// Errors from formatting or testing appear in a message box rather than reaching the click
    /// handler's caller.
    /// </summary>
    void TestConnection(object sender, EventArgs e) {
      try {
        var instance = this.ConnectionString;
        var connectionString = instance.FormatConnectionString();
        var caption = instance.FormatMachineInstanceDatabase();
        SqlUIHelper.TestConnectionStringWithBackgroundWorker(connectionString, caption, true);
      } catch (Exception ex) {
        FormMessage.ShowError(ex);
      }
    }

  }
}
