// Stand-in for Word: WordHost, a short example host. Word starts with the TelriRex add-in loaded (ThisAddIn
// starts, its ribbon loads), then the options open documents, click ribbon buttons by name and save (see
// OfficeStandIn.HostProgram).
using System;
using Microsoft.Office.Tools.Word;
using RalnoVel.TelriRex.WordAddIn;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeStandIn
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var application = new Word.Application();
            return HostProgram.Run("WordHost", args, application, host => new ThisAddIn(new ApplicationFactory(), host), new HostProgram.Document
            {
                Open = path => application.Documents.Open(path),
                Save = path => application.ActiveDocument.SaveAs(path ?? application.ActiveDocument.FullName),
                ActiveName = () => application.ActiveDocument.FullName,
                Quit = () =>
                {
                    object doNotSave = Word.WdSaveOptions.wdDoNotSaveChanges, missing = Type.Missing;
                    application.Quit(ref doNotSave, ref missing, ref missing);
                },
            });
        }
    }
}
