/*
 * Wraps the hosted ActiveX drawing control so callers can load a file by path or clear it; any
 * exception the control throws goes to Dump instead of reaching the caller.
 */
using AxACCTRLLib;
using Dravidor.Windows.Base;
using System;

namespace Dravidor.Windows
{
    public partial class CtlDwgViewer : UserControlBase
    {
        public CtlDwgViewer()
        {
            InitializeComponent();
        }

        public void TryOpen(string filePath)
        {
            try
            {
                axAcCtrl.PutSourcePath(filePath);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        public void CloseFile()
        {
            try
            {
                // Clears the view by passing null as the source path; there is no separate close
                // call.
                axAcCtrl.PutSourcePath(null);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }
    }
}
