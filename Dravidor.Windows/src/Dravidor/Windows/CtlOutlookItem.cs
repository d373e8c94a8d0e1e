/*
 * Shows an HTML file in a WebBrowser that is rebuilt on every SetOutlookItem call. The previous
 * browser is removed, navigated to a blank page and disposed, then a new one filling the control
 * is added and navigated to the path. Errors while showing are reported to the user through
 * FormMessage, while errors during teardown only go to Dump.
 */
using Dravidor.Windows.Base;
using System;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public partial class CtlOutlookItem : UserControlBase
    {
        WebBrowser webBrowser = null;

        public CtlOutlookItem()
        {
            InitializeComponent();
        }

        public void SetOutlookItem(String htmlFilePath)
        {
            try
            {
                SetUpWebBrowser();

                webBrowser.Navigate(htmlFilePath);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        private void SetUpWebBrowser()
        {
            DisposeWebBrowser();

            webBrowser = new WebBrowser();
            webBrowser.AllowNavigation = false;
            webBrowser.AllowWebBrowserDrop = false;

            webBrowser.Dock = DockStyle.Fill;
            Controls.Add(webBrowser);
        }

        private void DisposeWebBrowser()
        {
            try
            {
                // The field is null on first use and after each teardown, so there is nothing to
                // remove.
                if (webBrowser == null)
                    return;

                if (Controls.Contains(webBrowser))
                    Controls.Remove(webBrowser);

                webBrowser.Navigate("about:blank");
                webBrowser.Dispose();
                webBrowser = null;
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }
    }
}
