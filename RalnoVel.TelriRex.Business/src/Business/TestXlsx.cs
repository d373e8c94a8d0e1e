/*
 * Minimal spreadsheet creator that reads IsDocumentValid and then runs the normal creation of its
 * XlsxCreatorBase base.
 */
using DocumentFormat.OpenXml.Office.CustomUI;
using DocumentFormat.OpenXml.Packaging;
using Dravidor.Business.Csla;
using Dravidor.OpenXml;

namespace RalnoVel.TelriRex.Business
{
    public class TestXlsx : XlsxCreatorBase
    {
        public TestXlsx(string path)
            : base(path)
        {
        }

        public override void Create()
        {
            var v = this.IsDocumentValid;

            base.Create();
        }

    }
}
