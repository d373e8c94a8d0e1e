/*
 * Shows an EmailToSend in a ScreenEmail control that fills the form, with a title made from the
 * word Email and the subject.
 */
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormEmail : FormBase
    {
        #region Constructors

        private FormEmail()
        {
            InitializeComponent();
        }

        public FormEmail(EmailToSend email): this()
        {
      
            Text = Dravidor.Business.StringsBiz.Email + " - " + email.Subject;

            screenEmail.BindUI(email);
        }

        #endregion
    }

}
