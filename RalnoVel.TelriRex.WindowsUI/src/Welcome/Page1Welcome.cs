/*
 * Builds the welcome page's fixed labels from the designer, then sets the wizard prompt to the
 * shared welcome string.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Business.Csla;
using Dravidor.Poco;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
    public partial class Page1Welcome : PageBase
    {
        public Page1Welcome()
        {
            InitializeComponent();

            Prompt = Dravidor.Business.StringsBiz.Welcome;
        }
    }
}
