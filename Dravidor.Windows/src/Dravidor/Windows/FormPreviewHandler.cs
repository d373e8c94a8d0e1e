using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
    /// <summary>
    /// The floating window a preview pane moves into when it is set to float; its size and place
    /// are kept per product (SettingsForm).
    /// </summary>
    public class FormPreviewHandler : FormBase
    {
        private CtlPreviewHandler m_ctlPreviewHandler;

        public FormPreviewHandler(string productName, CtlPreviewHandler ctlPreviewHandler)
        {
            RegisteredProductName = productName;
            m_ctlPreviewHandler = ctlPreviewHandler;
            Text = ctlPreviewHandler.Text;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(480, 640);
            ctlPreviewHandler.Dock = DockStyle.Fill;
            Controls.Add(ctlPreviewHandler);
        }

        public override bool UseFormTextSuffix => false;

        /// <summary>
        /// Takes the preview control out of the window and gives it back.
        /// </summary>
        public CtlPreviewHandler RemoveCtlPreviewHandler()
        {
            var ctl = m_ctlPreviewHandler;
            if (ctl != null) Controls.Remove(ctl);
            m_ctlPreviewHandler = null;
            return ctl;
        }
    }
}
