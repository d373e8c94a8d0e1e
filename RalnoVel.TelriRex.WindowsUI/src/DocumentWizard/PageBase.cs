namespace RalnoVel.TelriRex.WindowsUI.DocumentWizard
{
	/// <summary>
	/// Base of the pages of the document wizard (FormDocumentWizard).
	/// </summary>
	public class PageBase : Dravidor.Windows.Base.WizardPage
	{
		/// <summary>
		/// Null when the hosting wizard is not a FormDocumentWizard.
		/// </summary>
		protected FormDocumentWizard FormDocumentWizard
		{
			get { return Wizard as FormDocumentWizard; }
		}
	}
}
