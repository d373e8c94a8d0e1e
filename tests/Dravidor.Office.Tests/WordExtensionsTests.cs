using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Dravidor.Office.Tests
{
    public class WordExtensionsTests
    {
        /// <summary>
        /// The ids a filed document carries, and its fields, are written into the file that
        /// SaveAs writes, and a property set again with another type is made anew.
        /// </summary>
        [Fact]
        public void PropertiesAndFieldsAreSavedWithTheDocument()
        {
            string folder = TempFolder.Create();
            string path = Path.Combine(folder, "advice.docx");
            string savedPath = Path.Combine(folder, "S-101 rev A.docx");
            using (var creator = new AdviceDocx(path))
                creator.Create();
            var documentId = Guid.NewGuid();

            var word = new Word.Application();
            var document = word.Documents.Open(path);
            document.SetCustomGuidProperty("CT_DocumentId", documentId);
            document.SetCustomBoolProperty("CT_Title", true);
            document.SetCustomStringProperty("CT_Title", "Steel framing");
            WordExtensions.UpdateAllFields(document);
            WordExtensions.SaveAs(path, savedPath, word, document);
            document.Close();

            var reopened = new Word.Application().Documents.Open(savedPath);
            Assert.Equal(documentId, reopened.GetCustomGuidProperty("CT_DocumentId"));
            Assert.Equal(MsoDocProperties.msoPropertyTypeString, reopened.GetCustomProperty("CT_Title").Type);
            reopened.Close();
            using (var docx = WordprocessingDocument.Open(savedPath, false))
                Assert.Contains("Steel framing", docx.MainDocumentPart.Document.Body.InnerText);
        }
    }
}
