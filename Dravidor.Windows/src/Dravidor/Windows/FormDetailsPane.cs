using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
    /// <summary>
    /// The floating window a details pane moves into when it is set to float; its size and place
    /// are kept per product (SettingsForm).
    /// </summary>
    public class FormDetailsPane : FormBase
    {
        private PnlDetailsPane m_detailsPane;

        public FormDetailsPane(string productName, PnlDetailsPane detailsPane)
        {
            RegisteredProductName = productName;
            m_detailsPane = detailsPane;
            Text = detailsPane.Text;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 480);
            detailsPane.Dock = DockStyle.Fill;
            Controls.Add(detailsPane);
        }

        public override bool UseFormTextSuffix => false;

        /// <summary>
        /// Takes the details pane out of the window and gives it back.
        /// </summary>
        public PnlDetailsPane RemoveDetailsPane()
        {
            var pane = m_detailsPane;
            if (pane != null) Controls.Remove(pane);
            m_detailsPane = null;
            return pane;
        }
    }
}
