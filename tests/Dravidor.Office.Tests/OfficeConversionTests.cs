using System;
using System.IO;
using Dravidor.OpenXml;
using Xunit;

namespace Dravidor.Office.Tests
{
    /// <summary>Conversions handed on to LibreOffice through the Office stand-in.</summary>
    public class OfficeConversionTests
    {
        [Fact]
        public void XlsxConverterSavesTheSheetAsCsv()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Dravidor.Office.Tests-" + Guid.NewGuid().ToString("N"))).FullName;
            string xlsx = Path.Combine(folder, "register.xlsx");
            using (var workbook = new TestXlsx(xlsx))
            {
                workbook.SetText(1, 1, "Number");
                workbook.SetText(2, 1, "Title");
                workbook.SetText(1, 2, "A-001");
                workbook.SetText(2, 2, "Site plan, stage 2");
                workbook.Create();
            }
            // As the document data importer does: a copy with a .tmp name, converted into another .tmp file.
            string source = Path.Combine(folder, "source.tmp");
            string target = Path.Combine(folder, "target.tmp");
            File.Copy(xlsx, source);

            XlsxConverter.SaveAsCsv(source, target);

            Assert.Equal(new[] { "Number,Title", "A-001,\"Site plan, stage 2\"" }, File.ReadAllLines(target));
        }
    }
}
