/*
 * Welcome-wizard page base exposing the hosting wizard and its Company to derived pages.
 */
using System.Windows.Forms;
namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
	public partial class PageBase : Dravidor.Windows.Base.WizardPage
	{
		public PageBase()
		{
			InitializeComponent();
		}



		protected FormWelcomeWizard FormWelcomeWizard
		{
			get { return Wizard as FormWelcomeWizard; }
		}

		protected RalnoVel.TelriRex.Business.Company Company
		{
			// Needs a FormWelcomeWizard host; otherwise the cast above yields null.
			get { return FormWelcomeWizard.Company; }
		}
	}
}
