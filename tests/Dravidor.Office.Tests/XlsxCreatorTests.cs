using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace Dravidor.Office.Tests
{
    public class XlsxCreatorTests
    {
        [Fact]
        public void RegisterWorkbookIsValidAndReadsBack()
        {
            string path = Path.Combine(TempFolder.Create(), "register.xlsx");
            var creator = new RegisterXlsx(path);
            creator.Create();
            Assert.True(creator.IsDocumentValid);
            Assert.Equal(creator.OneDecimalStyleIndex, creator.OneDecimalStyleIndexAgain);
            creator.Dispose();

            using (var xlsx = SpreadsheetDocument.Open(path, false))
            {
                var workbookPart = xlsx.WorkbookPart;
                var sheetPart = workbookPart.WorksheetParts.Single();
                var cells = sheetPart.Worksheet.Descendants<Cell>().ToDictionary(c => c.CellReference.Value);
                var stylesheet = workbookPart.WorkbookStylesPart.Stylesheet;
                CellFormat Format(string reference) => stylesheet.CellFormats.Elements<CellFormat>().ElementAt((int)cells[reference].StyleIndex.Value);

                var sharedStrings = workbookPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ToList();
                Assert.Single(sharedStrings);
                Assert.Equal("A-001", sharedStrings[int.Parse(cells["A4"].CellValue.Text)].InnerText);
                Assert.Equal("Mass\nkg", cells["C2"].CellValue.Text);
                Assert.True(Format("C2").Alignment.WrapText.Value);
                Assert.Equal(new DateTime(2024, 5, 17).ToOADate(), double.Parse(cells["B3"].CellValue.Text, System.Globalization.CultureInfo.InvariantCulture));
                Assert.Equal(14u, Format("B3").NumberFormatId.Value);
                Assert.Equal(HorizontalAlignmentValues.Right, Format("C3").Alignment.Horizontal.Value);
                Assert.Equal("0.0", stylesheet.NumberingFormats.Elements<NumberingFormat>().Single(n => n.NumberFormatId.Value == Format("C4").NumberFormatId.Value).FormatCode.Value);
                Assert.Equal("A2:C4", sheetPart.TableDefinitionParts.Single().Table.Reference.Value);
                Assert.Equal(9u, sheetPart.Worksheet.GetFirstChild<PageSetup>().PaperSize.Value);
                Assert.Equal(18d, sheetPart.Worksheet.GetFirstChild<Columns>().Elements<Column>().Single().Width.Value);
            }
        }
    }
}
