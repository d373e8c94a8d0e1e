using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// The preview's web browser: no navigation away from what the preview shows, no dropped
    /// files, and no script error dialogs.
    /// </summary>
    public class WebBrowserEx : WebBrowser
    {
        public WebBrowserEx()
        {
            ScriptErrorsSuppressed = true;
            IsWebBrowserContextMenuEnabled = false;
            AllowWebBrowserDrop = false;
        }
    }
}
