/*
 * Hosts a CtlDwgViewer that fills the control. SetDwgFilePath passes the path to the viewer's
 * TryOpen, and CloseFile passes straight through, so callers never reach the viewer itself.
 */
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
    /// <summary>
    /// The DWG preview of CtlPreviewHandler: a CtlDwgViewer filling the control.
    /// </summary>
    public class CtlPreviewHandlerDwg : UserControlBase
    {
        private readonly CtlDwgViewer ctlDwgViewer;

        public CtlPreviewHandlerDwg()
        {
            ctlDwgViewer = new CtlDwgViewer { Dock = DockStyle.Fill, Name = "ctlDwgViewer" };
            Controls.Add(ctlDwgViewer);
        }

        public void SetDwgFilePath(string filePath)
        {
            ctlDwgViewer.TryOpen(filePath);
        }

        public void CloseFile() => ctlDwgViewer.CloseFile();
    }
}
