/*
 * Runs a Windows Forms log-in dialog for the current database connection. When the form is shown,
 * it loads the remembered operator passwords for the connection's MachineInstanceDatabase into the
 * user-name combo, pre-selects the first name, and can start logging in by itself. LogInAsync
 * authenticates through OperatorPrincipal and tells it whether the password box still holds the
 * stored hash. It then saves or removes the remembered entry according to the checkbox and closes
 * with DialogResult.OK. If log in fails, the form stays open and shows an error.
 * m_operatorPasswords is shared by the loader, the selection handler and LogInAsync, and it is
 * null until the load succeeds.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Cooperative.Business;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Authentication;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// The parent reads DialogResult after the form closes. OK means the log in succeeded, Retry
    /// means switch to another database, and Cancel comes from btnClose or Escape.
    /// </summary>
    public class FormLogIn
        : Dravidor.Windows.Base.FormBaseLightweight
    {

        #region GUI.

        // Label
        private LblLabel lblPasswordError;

        // Button
        private BtnButton btnLogIn;

        // Control
        private Dravidor.Windows.CtlStatus ctlStatus;

        // Panel
        private Panel pnlBottom;

        // Heading
        private LblHeadingLrg lblLogIn;
        private BtnButton btnClose;
        private LblLabel lblToConnectionName;
        private LblLabel lblUserNameError;
        private ToolTip toolTip;
        private ChkCheckBox chkRememberThisLogIn;
        private LblLabel lblUserName;
        private LblLabel lblPassword;
        private CboComboBox cboUserName;
        private TxtTextBox txtPassword;
        private BtnButton btnConnectToAnotherDatabase;
        private ChkLightweight chkShowPassword;
        private IContainer components = null;

        #endregion GUI.


        #region Construction.

        /// <summary>
        /// Protected so callers use the public overload. That overload chains here, so every
        /// control exists before its text is set.
        /// </summary>
        protected FormLogIn()
        {
            InitializeComponent();

            // Subscribe to drag events on the form's background controls.
            SubscribeMouseEvents(this);
            SubscribeMouseEvents(lblLogIn);
            SubscribeMouseEvents(lblToConnectionName);
            SubscribeMouseEvents(pnlBottom);

            // Set Form icon from resources file.
            this.Icon = Properties.Resources.TelriRex;

            // Apply theme colour at run time.
            if (!DesignMode)
                BackColor = Properties.UISettings.TryGetThemeColour();
        }

        /// <summary>
        /// When autoLogIn is true, the loader starts a log in once it has filled in the first
        /// remembered user name.
        /// </summary>
        public FormLogIn(string connectionName, bool autoLogIn = false)
            : this()
        {
            lblToConnectionName.Text = connectionName;
            m_autoLogIn = autoLogIn;
        }
        #endregion Construction.

        #region Overrides.
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Clears focus so no field is selected when the dialog first appears.
            ActiveControl = null;
            // The task is discarded, so OnShown returns at once and the form paints while the
            // passwords load.
            var ignored = TryLoadOperatorPasswordsAsync();
        }

        #endregion Overrides.
        #region Methods
        /// <summary>
        /// Stays null if loading throws. Both the selection handler and LogInAsync then skip the
        /// stored-hash lookups.
        /// </summary>
        private OperatorPasswords m_operatorPasswords = null;
        private async System.Threading.Tasks.Task TryLoadOperatorPasswordsAsync()
        {
            // Set when an automatic log in starts, so the status spinner is left for LogInAsync to
            // clear instead of being hidden here.
            bool loggingIn = false;

            // Load operator passwords.
            cboUserName.Enabled = false;
            txtPassword.Enabled = false;
            btnLogIn.Enabled = false;
            ctlStatus.Visible = true;
            // The inputs stay disabled until loading ends, so nobody can select a name or log in
            // against a half-filled list.
            ctlStatus.SetStatusAndShowProgressSpinner(Dravidor.Windows.StringsWin.Loading, true);
            try
            {
                string machineInstanceDatabase = ConnectionStringHelper.CurrentConnectionStringInstance.MachineInstanceDatabase;
                m_operatorPasswords = await SettingsOperatorPassword.Instance.GetOperatorPasswordsAsync(machineInstanceDatabase);
                string[] userNames = m_operatorPasswords.GetUserNames();

                // Suspend bindings because we are setting data source in separate statement.
                // This will stop the combo control's text being unintentionally cleared.
                cboUserName.SuspendBindingsAndSetDataSource(userNames);

                // Is list of passwords not empty, and combo still blank?
                if (m_operatorPasswords.Count > 0 && cboUserName.Text == string.Empty)
                {
                    // Select first in list.
                    cboUserName.Text = m_operatorPasswords[0].UserName;
                    // LogInAsync is not awaited. The controls below are re-enabled while it runs,
                    // and its status display stays because loggingIn is true.
                    if (m_autoLogIn)
                    {
                        loggingIn = true;
                        var ignored = LogInAsync();
                    }
                }

                // Is list of operators empty?
                if (userNames.Length == 0)
                    // Check whether there are any operators apart from administrator.
                    // If there aren't, Administrator is the only operator that can log in.
                    await TryCheckAnyOperatorsAsync();
            }
            catch (Exception exc)
            {
                // The exception is passed to Dump and not rethrown, so the code continues and
                // re-enables the inputs.
                exc.Dump();
            }
            cboUserName.Enabled = true;
            txtPassword.Enabled = true;
            btnLogIn.Enabled = true;
            if (!loggingIn)
            {
                ctlStatus.ClearStatusAndHideProgressSpinner();
                ctlStatus.Visible = false;
            }
        }
        /// <summary>
        /// Runs only when no names were remembered. If no operator other than the administrator
        /// exists, it fills in ADMINISTRATOR_USER_NAME. Failures are dumped and leave the combo
        /// unchanged.
        /// </summary>
        private async System.Threading.Tasks.Task TryCheckAnyOperatorsAsync()
        {
            try
            {
                bool any = await Operator.AnyApartFromAdministratorAsync();
                if (!any)
                    cboUserName.Text = Operator.ADMINISTRATOR_USER_NAME;
            }
            catch (Exception exc)
            {
                exc.Dump();
            }
        }
        /// <summary>
        /// Copies the stored hash for a remembered name into the password box. If a name has no
        /// stored hash, the password box keeps whatever was typed.
        /// </summary>
        private void OnUserNameSelectedIndexChanged(object sender, EventArgs e)
        {
            // Are operator passwords empty (including when user has just connected to a new database)?
            if (m_operatorPasswords is null)
                return;

            // Find user name in list (and copy hashed password to TextBox).
            string userName = cboUserName.Text;
            if (userName == string.Empty)
                return;
            string passwordHash = m_operatorPasswords.GetPasswordHash(userName);
            if (passwordHash is object)
                txtPassword.Text = passwordHash;
        }
        private void LogIn(object sender, EventArgs e)
        {
            var ignored = LogInAsync();
        }
        /// <summary>
        /// Authenticates, saves the remember choice, then closes with OK. Any failure sets
        /// DialogResult to None so the user can try again.
        /// </summary>
        private async System.Threading.Tasks.Task LogInAsync()
        {
            bool completed = false;

            // Display execution.
            ctlStatus.Visible = true;
            ctlStatus.SetStatusAndShowProgressSpinner(StringsCtw.LoggingIn, true);
            try
            {
                // Get operator identity, by performing authentication. This will throw if it fails.
                bool isPasswordHashed = false;
                // isPasswordHashed is true only when a hash is stored for the typed name and the
                // box text equals it exactly. For example, if "ann" is remembered with hash H,
                // selecting ann puts H in the box and H is sent as a hash. If the user types the
                // real password instead, it differs from H and is sent as plain text.
                if (m_operatorPasswords is object)
                {
                    // The hashed password may not be available, because remember details is not selected.
                    string passwordHash = m_operatorPasswords.GetPasswordHash(cboUserName.Text);
                    if (!string.IsNullOrEmpty(passwordHash))
                    {
                        if (passwordHash == txtPassword.Text)
                            // The password entered is the hashed password.
                            isPasswordHashed = true;
                    }
                }
                // The returned identity supplies the Id and PasswordHash used to update the
                // remembered list.
                var identity = await OperatorPrincipal.LogInAsync(cboUserName.Text, txtPassword.Text, isPasswordHashed);

                // Save or remove password, according to checked state.
                if (chkRememberThisLogIn.Checked)
                    TrySaveOperatorPassword(identity);
                else
                    TryRemoveOperatorPassword(identity);

                completed = true;
            }
            // Type of exception will determine what content ot display.
            catch (InvalidCredentialException) // Wrong password, though user name is known.
            {
                // Display message that password is wrong.
                lblUserNameError.Visible = false; // Hide this.
                lblPasswordError.Visible = true; // And display this.
            }
            catch (AuthenticationException) // Wrong user name;
            {
                // Dispaly a message that user name is not known.
                lblUserNameError.Visible = true; // Display this.
                lblPasswordError.Visible = false; // And hide this.
            }
            catch (Exception exc)
            {
                // Any other failure appears in an error dialog and neither error label changes.
                Dravidor.Windows.FormMessage.ShowError(exc);
            }

            // Remove execution display.
            ctlStatus.ClearStatusAndHideProgressSpinner();
            ctlStatus.Visible = false;

            // Keep form open if log in failed.
            if (!completed)
            {
                // None keeps a modal form open, whereas any other value would close it.
                DialogResult = DialogResult.None;
                return;
            }

            // Log in was successful.
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Entries are keyed by the current connection's MachineInstanceDatabase, so each database
        /// has its own remembered passwords. Save writes at once, and a failure is only dumped, so
        /// the log in still counts as successful.
        /// </summary>
        private static void TrySaveOperatorPassword(OperatorIdentity identity)
        {
            try
            {
                // Add operator password to full list.
                string machineInstanceDatabase = ConnectionStringHelper.CurrentConnectionStringInstance.MachineInstanceDatabase;
                SettingsOperatorPassword.TryAddOperatorPassword(machineInstanceDatabase, identity.Id, identity.PasswordHash);
                SettingsOperatorPassword.Instance.Save();
            }
            catch (Exception exc)
            {
                exc.Dump();
            }
        }
        /// <summary>
        /// Mirrors TrySaveOperatorPassword: it removes the entry for this operator and database and
        /// saves straight away.
        /// </summary>
        private static void TryRemoveOperatorPassword(OperatorIdentity identity)
        {
            try
            {
                // Remove operator password from full list.
                string machineInstanceDatabase = ConnectionStringHelper.CurrentConnectionStringInstance.MachineInstanceDatabase;
                SettingsOperatorPassword.TryRemoveOperatorPassword(machineInstanceDatabase, identity.Id);
                SettingsOperatorPassword.Instance.Save();
            }
            catch (Exception exc)
            {
                exc.Dump();
            }
        }
        /// <summary>
        /// The parent must catch Retry, switch connections and show this form again.
        /// </summary>
        private void ConnectToAnotherDatabase(object sender, EventArgs e)
        {
            // Parent form must listen for DialogResult.Retry, connect to another database and show this form again.
            DialogResult = DialogResult.Retry;
            Close();
        }
        private void OnShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            // Showing the password reveals the box text, which may be a stored hash and not the
            // typed password.
            txtPassword.UseSystemPasswordChar = !chkShowPassword.Checked;
        }
        #endregion Methods
        #region Additional Declarations.

        /// <summary>
        /// Set only by the public constructor and read once the load finishes.
        /// </summary>
        private bool m_autoLogIn = false;

        #endregion Additional Declarations.
        #region Dispose.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose.
        #region GUI Components

        /// <summary>
        /// btnLogIn is the AcceptButton, so pressing Enter runs LogIn. btnClose carries
        /// DialogResult.Cancel and is the CancelButton. The remember checkbox starts checked, and
        /// both error labels start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblPasswordError = new LblLabel();
            this.btnLogIn = new BtnButton();
            this.ctlStatus = new Dravidor.Windows.CtlStatus();
            this.pnlBottom = new Panel();
            this.lblLogIn = new LblHeadingLrg();
            this.btnClose = new BtnButton();
            this.lblToConnectionName = new LblLabel();
            this.lblUserNameError = new LblLabel();
            this.toolTip = new ToolTip(this.components);
            this.btnConnectToAnotherDatabase = new BtnButton();
            this.chkShowPassword = new ChkLightweight();
            this.chkRememberThisLogIn = new ChkCheckBox();
            this.lblUserName = new LblLabel();
            this.lblPassword = new LblLabel();
            this.cboUserName = new CboComboBox();
            this.txtPassword = new TxtTextBox();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPasswordError
            // 
            this.lblPasswordError.AutoSize = true;
            this.lblPasswordError.ForeColor = Color.DarkRed;
            this.lblPasswordError.Location = new Point(27, 204);
            this.lblPasswordError.Name = "lblPasswordError";
            this.lblPasswordError.Size = new Size(153, 15);
            this.lblPasswordError.TabIndex = 9;
            this.lblPasswordError.Text = "Wrong password. Try again.";
            this.lblPasswordError.Visible = false;
            // 
            // btnLogIn
            // 
            this.btnLogIn.AutoSize = true;
            this.btnLogIn.BackColor = SystemColors.HotTrack;
            this.btnLogIn.Dock = DockStyle.Right;
            this.btnLogIn.Font = new Font("Segoe UI", 12F);
            this.btnLogIn.ForeColor = SystemColors.HighlightText;
            this.btnLogIn.Location = new Point(270, 6);
            this.btnLogIn.Name = "btnLogIn";
            this.btnLogIn.Size = new Size(160, 31);
            this.btnLogIn.TabIndex = 0;
            this.btnLogIn.Text = "&Log in";
            this.btnLogIn.UseVisualStyleBackColor = false;
            this.btnLogIn.Click += new EventHandler(LogIn);
            // 
            // ctlStatus
            // 
            this.ctlStatus.Dock = DockStyle.Fill;
            this.ctlStatus.Font = new Font("Segoe UI", 9F);
            this.ctlStatus.Location = new Point(30, 6);
            this.ctlStatus.Name = "ctlStatus";
            this.ctlStatus.Size = new Size(240, 31);
            this.ctlStatus.Status = "";
            this.ctlStatus.TabIndex = 1;
            this.ctlStatus.Visible = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.ctlStatus);
            this.pnlBottom.Controls.Add(this.btnLogIn);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 258);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new Padding(30, 6, 30, 12);
            this.pnlBottom.Size = new Size(460, 49);
            this.pnlBottom.TabIndex = 100;
            // 
            // lblLogIn
            // 
            this.lblLogIn.AutoSize = true;
            this.lblLogIn.Location = new Point(24, 12);
            this.lblLogIn.Margin = new Padding(3, 6, 3, 0);
            this.lblLogIn.Name = "lblLogIn";
            this.lblLogIn.Size = new Size(77, 32);
            this.lblLogIn.TabIndex = 0;
            this.lblLogIn.Text = "Log in";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.btnClose.ForeColor = SystemColors.GrayText;
            this.btnClose.IsLightweight = true;
            this.btnClose.Location = new Point(430, 0);
            this.btnClose.Margin = new Padding(0, 3, 3, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(30, 23);
            this.btnClose.TabIndex = 101;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "x";
            this.toolTip.SetToolTip(this.btnClose, "Close");
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // lblToConnectionName
            // 
            this.lblToConnectionName.AutoSize = true;
            this.lblToConnectionName.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.lblToConnectionName.Location = new Point(27, 50);
            this.lblToConnectionName.Margin = new Padding(3, 6, 3, 0);
            this.lblToConnectionName.Name = "lblToConnectionName";
            this.lblToConnectionName.Size = new Size(112, 15);
            this.lblToConnectionName.TabIndex = 1;
            this.lblToConnectionName.Text = "(Connection name)";
            this.toolTip.SetToolTip(this.lblToConnectionName, "Database connection name");
            // 
            // lblUserNameError
            // 
            this.lblUserNameError.AutoSize = true;
            this.lblUserNameError.ForeColor = Color.DarkRed;
            this.lblUserNameError.Location = new Point(27, 133);
            this.lblUserNameError.Name = "lblUserNameError";
            this.lblUserNameError.Size = new Size(219, 15);
            this.lblUserNameError.TabIndex = 5;
            this.lblUserNameError.Text = "User name doesn't exist in this database.";
            this.lblUserNameError.Visible = false;
            // 
            // btnConnectToAnotherDatabase
            // 
            this.btnConnectToAnotherDatabase.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnConnectToAnotherDatabase.Image = Properties.Resources.Database16;
            this.btnConnectToAnotherDatabase.IsLightweight = true;
            this.btnConnectToAnotherDatabase.Location = new Point(400, 0);
            this.btnConnectToAnotherDatabase.Margin = new Padding(3, 3, 0, 3);
            this.btnConnectToAnotherDatabase.Name = "btnConnectToAnotherDatabase";
            this.btnConnectToAnotherDatabase.Size = new Size(30, 23);
            this.btnConnectToAnotherDatabase.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnConnectToAnotherDatabase, "Connect to another database...");
            this.btnConnectToAnotherDatabase.Click += new EventHandler(ConnectToAnotherDatabase);
            // 
            // chkShowPassword
            // 
            this.chkShowPassword.Appearance = Appearance.Button;
            this.chkShowPassword.Image = Properties.Resources.View16;
            this.chkShowPassword.Location = new Point(430, 172);
            this.chkShowPassword.Name = "chkShowPassword";
            this.chkShowPassword.Size = new Size(30, 29);
            this.chkShowPassword.TabIndex = 8;
            this.toolTip.SetToolTip(this.chkShowPassword, "Show password");
            this.chkShowPassword.UseVisualStyleBackColor = false;
            this.chkShowPassword.CheckedChanged += new EventHandler(OnShowPassword_CheckedChanged);
            // 
            // chkRememberThisLogIn
            // 
            this.chkRememberThisLogIn.AutoSize = true;
            this.chkRememberThisLogIn.Checked = true;
            this.chkRememberThisLogIn.CheckState = CheckState.Checked;
            this.chkRememberThisLogIn.FlatAppearance.BorderSize = 0;
            this.chkRememberThisLogIn.Location = new Point(30, 231);
            this.chkRememberThisLogIn.Margin = new Padding(3, 12, 3, 3);
            this.chkRememberThisLogIn.Name = "chkRememberThisLogIn";
            this.chkRememberThisLogIn.Size = new Size(218, 19);
            this.chkRememberThisLogIn.TabIndex = 10;
            this.chkRememberThisLogIn.Text = "&Remember user name and password";
            this.chkRememberThisLogIn.UseVisualStyleBackColor = true;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(27, 83);
            this.lblUserName.Margin = new Padding(3, 18, 3, 0);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new Size(66, 15);
            this.lblUserName.TabIndex = 3;
            this.lblUserName.Text = "User name:";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(27, 154);
            this.lblPassword.Margin = new Padding(3, 6, 3, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(60, 15);
            this.lblPassword.TabIndex = 6;
            this.lblPassword.Text = "Password:";
            // 
            // cboUserName
            // 
            this.cboUserName.Font = new Font("Segoe UI", 12F);
            this.cboUserName.FormattingEnabled = true;
            this.cboUserName.Location = new Point(30, 101);
            this.cboUserName.Name = "cboUserName";
            this.cboUserName.Size = new Size(400, 29);
            this.cboUserName.TabIndex = 4;
            this.cboUserName.SelectedIndexChanged += new EventHandler(OnUserNameSelectedIndexChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Editable = true;
            this.txtPassword.Font = new Font("Segoe UI", 12F);
            this.txtPassword.Location = new Point(30, 172);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(400, 29);
            this.txtPassword.TabIndex = 7;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // FormLogIn
            // 
            this.AcceptButton = this.btnLogIn;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(460, 307);
            this.Controls.Add(this.btnConnectToAnotherDatabase);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.cboUserName);
            this.Controls.Add(this.chkRememberThisLogIn);
            this.Controls.Add(this.lblUserNameError);
            this.Controls.Add(this.lblToConnectionName);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblLogIn);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.lblPasswordError);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.chkShowPassword);
            this.DoubleBuffered = true;
            this.Name = "FormLogIn";
            this.ShowInTaskbar = true;
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
