using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Dravidor.Office.Tests
{
    /// <summary>Conversions handed on to LibreOffice through the Office stand-in.</summary>
    public class OfficeConversionTests
    {
        [Fact]
        public void XlsxConverterSavesTheSheetAsCsv()
        {
            string folder = TempFolder.Create();
            string xlsx = Path.Combine(folder, "register.xlsx");
            using (var creator = new RegisterXlsx(xlsx))
                creator.Create();
            // As the document data importer does: a copy with a .tmp name, converted into another .tmp file.
            string source = Path.Combine(folder, "source.tmp");
            string target = Path.Combine(folder, "target.tmp");
            File.Copy(xlsx, source);

            XlsxConverter.SaveAsCsv(source, target);

            var lines = File.ReadAllLines(target);
            Assert.Contains("Number,Issued,\"Mass", lines.First(l => l.StartsWith("Number")));
            Assert.Matches("^A-001,[^,]+,12\\.5$", lines.First(l => l.StartsWith("A-001")));
            Assert.Equal("A-001,,7.0", lines.Last(l => l.StartsWith("A-001")));
        }

        [Fact]
        public void DocxConverterSavesAdviceAsPdf()
        {
            string docx = Path.Combine(TempFolder.Create(), "advice.docx");
            using (var creator = new AdviceDocx(docx))
            {
                creator.Create();
                Assert.True(creator.IsDocumentValid);
            }

            Assert.True(DocxConverter.TrySaveAsPdf(docx));

            var pdf = File.ReadAllBytes(Path.ChangeExtension(docx, ".pdf"));
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));
        }
    }
}
