/*
 * Checks, in order, that an operator is logged in, that the typed current password hashes to the
 * stored hash, and that both new entries match. It stops at the first failure and shows the
 * message under the fields. Only after all checks pass does it load the operator, store the new
 * hash, save, announce the save and forget a remembered password. The dialog closes through
 * base.OKAsync only when all of that succeeds.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Lets the logged-in operator change his own password (operator menu, FormMain
    /// ChangeOperatorPassword): the current password, then the new one twice. The operator's
    /// stored hash (Operator.PasswordHash) is replaced with the hash of the new password
    /// (OperatorIdentity.HashPassword). A remembered password of this operator is forgotten, as
    /// it no longer logs in.
    /// </summary>
    public class FormChangePassword : FormBaseDialog
    {
        public FormChangePassword()
        {
            InitializeComponent();
            SetAcceptButtonOK();
        }

        public override string HelpKeyword => "operators";

        protected override async Task OKAsync()
        {
            // Clears the message from an earlier attempt.
            lblError.Text = string.Empty;
            OperatorIdentity identity = OperatorIdentity.Current;
            if (identity == null || !identity.IsAuthenticated)
            {
                ShowError("No operator is logged in.", txtCurrentPassword);
                return;
            }
            // A null stored hash is compared as the empty string.
            if (OperatorIdentity.HashPassword(txtCurrentPassword.Text) != (identity.PasswordHash ?? string.Empty))
            {
                ShowError("The current password is not right.", txtCurrentPassword);
                return;
            }
            // The comparison is ordinal, so a difference in case counts as a mismatch.
            if (txtNewPassword.Text != txtConfirmPassword.Text)
            {
                ShowError("The new password and its confirmation differ.", txtConfirmPassword);
                return;
            }

            // OK stays disabled while the save is awaited, so a second click cannot start another
            // save. It is turned back on only when the save fails.
            OKEnabled = false;
            try
            {
                Operator op = await Operator.GetOperatorAsync(identity.Id);
                // An empty new password is stored as an empty hash, as a reset password is.
                op.PasswordHash = txtNewPassword.Text.Length == 0 ? string.Empty : OperatorIdentity.HashPassword(txtNewPassword.Text);
                // SaveAsync returns the saved object, and that object is the one passed on to
                // OnObjectSaved.
                op = await op.SaveAsync();
                ObjectEventHelper.Instance.OnObjectSaved(this, op);
                // The remembered password is forgotten only after the save succeeds, so a failed
                // save leaves it in place.
                SettingsOperatorPassword.TryRemoveOperatorPassword(Dravidor.Cooperative.Business.ConnectionStringHelper.CurrentConnectionStringInstance.MachineInstanceDatabase, identity.Id);
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open and the typed text is kept.
                OKEnabled = true;
                FormMessage.ShowError(ex);
                return;
            }
            await base.OKAsync();
        }

        private void ShowError(string text, Control control)
        {
            lblError.Text = text;
            control.Focus();
            // Selecting all the text lets the operator type straight over the wrong entry.
            if (control is TextBox box) box.SelectAll();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel pnlFields;
        private TextBox txtCurrentPassword;
        private TextBox txtNewPassword;
        private TextBox txtConfirmPassword;
        private Label lblError;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void AddField(string label, Control control)
        {
            // The post-increment returns the old count as this field's row. The first call uses
            // row 0 and leaves RowCount at 1.
            int row = pnlFields.RowCount++;
            pnlFields.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            pnlFields.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) }, 0, row);
            control.Dock = DockStyle.Fill;
            pnlFields.Controls.Add(control, 1, row);
        }

        private void InitializeComponent()
        {
            this.pnlFields = new TableLayoutPanel();
            this.txtCurrentPassword = new TextBox { UseSystemPasswordChar = true, Name = "txtCurrentPassword", TabIndex = 0 };
            this.txtNewPassword = new TextBox { UseSystemPasswordChar = true, Name = "txtNewPassword", TabIndex = 1 };
            this.txtConfirmPassword = new TextBox { UseSystemPasswordChar = true, Name = "txtConfirmPassword", TabIndex = 2 };
            this.lblError = new Label { Name = "lblError", ForeColor = Color.Firebrick, Dock = DockStyle.Top, Height = 40 };
            this.pnlMain.SuspendLayout();
            this.pnlFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFields
            // 
            this.pnlFields.ColumnCount = 2;
            this.pnlFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            this.pnlFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.pnlFields.Dock = DockStyle.Top;
            this.pnlFields.Name = "pnlFields";
            this.pnlFields.Size = new Size(360, 90);
            AddField("Current password:", this.txtCurrentPassword);
            AddField("New password:", this.txtNewPassword);
            AddField("Confirm password:", this.txtConfirmPassword);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblError);
            this.pnlMain.Controls.Add(this.pnlFields);
            this.pnlMain.Padding = new Padding(12);
            // 
            // FormChangePassword
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.ClientSize = new Size(400, 210);
            this.Name = "FormChangePassword";
            this.Text = "Change Password";
            this.pnlFields.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
