using System.IO;
using System.Linq;
using RalnoVel.TelriRex.Business;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Word = Microsoft.Office.Interop.Word;

namespace RalnoVel.TelriRex.Office.Tests
{
    /// <summary>The document fields in the Office documents themselves (RalnoVel.TelriRex.Office OfficeField).</summary>
    public class OfficeFieldTests
    {
        /// <summary>
        /// Clearing the fields (as Save as template does) keeps a long text field's document variable, with a
        /// blank value, as Word takes no empty one, so the template's DOCVARIABLE field still finds it.
        /// </summary>
        [Fact]
        public void ClearingTheWordFieldsKeepsAVariableFieldsVariable()
        {
            string folder = Path.Combine(Path.GetTempPath(), "TelriRexOfficeFieldTests-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string path = TestDocuments.NewDocx(folder, "Memo.docx", new W.SimpleField(TestDocuments.Text("(none)")) { Instruction = " DOCVARIABLE Summary " });
                var document = new Word.Application().Documents.Open(path);
                object value = "Pump station upgrade";
                document.Variables.Add("Summary", ref value);

                OfficeField.ClearAllWordProperties(document);

                var variable = document.Variables.Cast<Word.Variable>().Single();
                document.Close();
                Assert.Equal(("Summary", " "), (variable.Name, variable.Value));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
