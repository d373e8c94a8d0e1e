// Stand-in for Excel: ExcelHost, a short example host. Excel starts with the TelriRex add-in loaded
// (ThisAddIn starts, its ribbon loads), then the options open workbooks, click ribbon buttons by name and
// save (see OfficeStandIn.HostProgram).
using System;
using Microsoft.Office.Tools;
using RalnoVel.TelriRex.ExcelAddIn;
using Excel = Microsoft.Office.Interop.Excel;

namespace OfficeStandIn
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var application = new Excel.Application();
            return HostProgram.Run("ExcelHost", args, application, host => new ThisAddIn(new Factory(), host), new HostProgram.Document
            {
                Open = path => application.Workbooks.Open(path),
                Save = path => application.ActiveWorkbook.SaveAs(path ?? application.ActiveWorkbook.FullName),
                ActiveName = () => application.ActiveWorkbook.FullName,
                Quit = () => application.Quit(),
            });
        }
    }
}
