/*
 * Builds reports from the records the ReportDatabase fixture saved, writes each to a file in the
 * fixture's Reports folder, reads it back and checks that the expected values sit together in one
 * row. Template reports go through CreateReport, which resolves a reporter and a new template from
 * the same type key. The material-listing reports are called directly through their Data methods,
 * which return the file they wrote. ReadRows turns one worksheet into rows of text and, by
 * default, deletes the file once read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dravidor.Cooperative.Business;
using OfficeOpenXml;
using RalnoVel.SteelDetailer.TelriRex;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Reports.MaterialListing;
using Xunit;

namespace RalnoVel.TelriRex.Reports.Tests
{
    /// <summary>
    /// Each report on the project the database fixture saved: the file is written, and read back
    /// it shows the saved rows. Template reports are found as the program finds them, through the
    /// reporters and template types the plug-ins export.
    /// </summary>
    public class ReportTests : IClassFixture<ReportDatabase>
    {
        /// <summary>
        /// One fixture instance is shared by every test in this class, and the tests here only read
        /// the records it saved.
        /// </summary>
        readonly ReportDatabase m_database;

        public ReportTests(ReportDatabase database)
        {
            m_database = database;
        }

        /// <summary>
        /// Looks the fixture's project up by id for the material-listing calls, which take a
        /// Project rather than a report context.
        /// </summary>
        Project GetProject()
        {
            return Project.GetProject(m_database.ProjectId);
        }

        /// <summary>
        /// Fails the test when no reporter matches the key and context. The file name is only the
        /// numeric key plus .xlsx, so each run of a theory writes the same path. That is why
        /// ReadRows deletes the file by default.
        /// </summary>
        string CreateReport(int reportTemplateTypeKey, ReportContext context)
        {
            var reporter = Reporters.GetReporter(reportTemplateTypeKey, context);
            Assert.NotNull(reporter);
            var template = ReportTemplate.NewReportTemplate(ReportTemplateTypes.FindReportTemplateType(reportTemplateTypeKey));
            var fileName = Path.Combine(m_database.GetFolder("Reports"), reportTemplateTypeKey + ".xlsx");
            reporter.CreateReport(context, fileName, template);
            return fileName;
        }

        /// <summary>
        /// The cells of each row of a sheet, as text; the file (and the temporary file whose name
        /// it took) is deleted afterwards.
        /// </summary>
        static List<string[]> ReadRows(string fileName, int sheet = 1, bool delete = true)
        {
            // The file name is the failure message, so a report that wasn't written names its
            // path.
            Assert.True(File.Exists(fileName), fileName);
            var rows = new List<string[]>();
            using (var package = new ExcelPackage(new FileInfo(fileName)))
            {
                // The sheet number goes straight to the package's Worksheets indexer: the bolt
                // list reads its detail at 1 and its summary at 2.
                var ws = package.Workbook.Worksheets[sheet];
                // Rows and columns run from 1 to the used range's end. Empty cells become ""
                // because Convert.ToString of a null object gives an empty string, so every array
                // has the same length.
                for (var r = 1; r <= ws.Dimension.End.Row; r++)
                    rows.Add(Enumerable.Range(1, ws.Dimension.End.Column).Select(c => Convert.ToString(ws.Cells[r, c].Value)).ToArray());
            }
            if (delete)
            {
                File.Delete(fileName);
                // File.Delete doesn't throw for a missing file, so this also runs when no .tmp was
                // left.
                File.Delete(Path.ChangeExtension(fileName, ".tmp"));
            }
            return rows;
        }

        static void AssertHasRow(List<string[]> rows, params string[] cells)
        {
            // string[].Contains matches whole cells, so each value must equal some cell of the
            // same row, in any column and order. For example, "4" matches a cell "4" but not "14".
            // On failure every row is listed, with its cells joined by " | ".
            Assert.True(rows.Any(r => cells.All(r.Contains)), "No row holds " + string.Join(", ", cells) + ":\n" + string.Join("\n", rows.Select(r => string.Join(" | ", r))));
        }

        [Fact]
        public void DrawingRegister_ListsTheDrawingWithTheTransmittalOfItsIssuedRevision()
        {
            var project = ProjectConfig.GetProjectConfig(m_database.ProjectId);
            var rows = ReadRows(CreateReport((int)ReportTemplateTypeKey.DrawingRegisterXlsx, ProjectBase.GetReportContext(project)));

            // Single also checks that exactly one row names the drawing. The transmittal cell is
            // matched by its start, since more text can follow the number.
            var row = rows.Single(r => r.Contains("S-001"));
            Assert.Contains("Beam details", row);
            Assert.Contains(row, c => c.StartsWith("P100-0001-01"));
        }

        [Fact]
        public void DocumentRegister_ListsTheDocumentWithItsRevision()
        {
            // No business object, only the document's id as the selection.
            var rows = ReadRows(CreateReport((int)ReportTemplateTypeKey.DocumentRegisterXlsx, new ReportContext(null, new object[] { m_database.DocumentId })));

            AssertHasRow(rows, "D-001", "Site access");
        }

        /// <summary>
        /// An in-transmittal, its info or its list (nothing selected: all its transmittals) reports
        /// the documents it received.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void DocumentRegister_OfAnInTransmittalListsItsDocuments(int source)
        {
            var list = InTransmittalList.GetList(m_database.ProjectId, m_database.InIssueId);
            // The index picks the source: 0 is the in-issue's one transmittal (Single fails if
            // there are more), 1 is the list's only item, and 2 is the whole list.
            var businessObject = new object[] { InIssue.GetInIssue(m_database.InIssueId).Transmittals.Single(), list.Single(), list }[source];

            var rows = ReadRows(CreateReport((int)ReportTemplateTypeKey.DocumentRegisterXlsx, new ReportContext(businessObject)));

            AssertHasRow(rows, "D-001", "Site access");
        }

        [Fact]
        public void IssueRegisterByRecipient_ListsTheIssueSentToTheContact()
        {
            var rows = ReadRows(CreateReport((int)ReportTemplateTypeKey.IssueRegisterByRecipientXlsx, new ReportContext(null, new object[] { m_database.ContactId })));

            AssertHasRow(rows, "P100", "Construction issue");
        }

        [Fact]
        public void BoltList_ListsTheBoltsAndTotalsThemWithTheirWashers()
        {
            // The first read keeps the file so that its second sheet can be read. The second read
            // then deletes it.
            var fileName = BoltReports.Data.CreateXlsx(GetProject(), new[] { m_database.DrawingId });

            AssertHasRow(ReadRows(fileName, 1, false), "J1", "S-001", "B1", "End plate", "4", "M20", "8.8", "2", "Site");
            var summary = ReadRows(fileName, 2);
            AssertHasRow(summary, "M20", "Bolt", "4", "8.8");
            // The washer line is labelled with the property's FriendlyName, so this check follows
            // that name rather than fixed text.
            AssertHasRow(summary, "M20", Bolt.ExtraWashersProperty.FriendlyName, "2");
        }

        [Fact]
        public void KissReport_WritesAPieceLinePerPartUnderItsShippingMark()
        {
            var project = GetProject();
            var drawing = DrawingList.GetList(project, new[] { m_database.DrawingId }).Single();

            var fileNames = Data.CreateKissReport(project, new[] { drawing });

            // Assert.Single fails unless exactly one file was written, and it returns that file's
            // name.
            var lines = File.ReadAllLines(Assert.Single(fileNames));
            Assert.StartsWith("KISS,", lines[0]);
            Assert.StartsWith("H,P100,Tower,Acme Client,", lines[1]);
            // Detail lines are split on commas. Field 3 holds the shipping mark and field 4 the
            // piece mark.
            var details = lines.Where(l => l.StartsWith("D,")).Select(l => l.Split(',')).ToArray();
            // The member's line comes before the plate's.
            Assert.Equal(new[] { "m1", "p1" }, details.Select(d => d[4]));
            Assert.All(details, d => Assert.Equal("B1", d[3]));
            Assert.Equal(new[] { "D", "S-001" }, details[0].Take(2));
            // Fields 5 to 9 of the member's line.
            Assert.Equal(new[] { "2", "UB", "310UB40.4", "300", "5000" }, details[0].Skip(5).Take(5));
        }

        [Fact]
        public void PaySheet_PricesTheMembersAndTheirPartsByTheMatchingPayItem()
        {
            // The option is never saved: its single pay item, keyword "Beam", is the only one the
            // sheet can match.
            var option = MaterialListPaySheetOption.NewMaterialListPaySheetOption();
            var item = option.Items.AddNew();
            item.Number = "P1";
            item.Description = "Beams";
            item.Keyword = "Beam";
            item.Unit = PaySheetUnitEnum.Tonne;
            item.FabricationCost = 1000;

            // At 1000 a tonne the price in the last checked cell equals the mass in kilograms.
            var rows = ReadRows(Data.CreatePaySheetCsv(option, GetProject(), new[] { m_database.DrawingId }, Data.ReportType.Detail));

            // The plate takes the pay item of its shipping item: 1.6 kg at 1000 a tonne.
            AssertHasRow(rows, "S-001", "B1", "m1", "Beam B1", "310UB40.4", "P1", "202");
            AssertHasRow(rows, "S-001", "B1", "p1", "Beam B1", "PL10x100", "P1", "1.6");
        }

        [Fact]
        public void MarkNumberTrackingSheet_ListsTheShippingMarks()
        {
            var rows = ReadRows(Data.CreateMarkNumberTrackingSheet(GetProject(), drawingIds: new[] { m_database.DrawingId }));

            AssertHasRow(rows, "J1", "S-001", "B1", "2", "Beam B1", "404");
            // Only shipping marks are listed, so no row names the member's section.
            Assert.DoesNotContain(rows, r => r.Contains("310UB40.4"));
        }

        [Fact]
        public void MaterialListingShippingSummary_ListsTheShippingItemWithItsMainSection()
        {
            var key = (int)SteelDetailerReportTemplateTypeKey.MaterialListingShippingSummaryXlsx;
            var project = ProjectConfig.GetProjectConfig(m_database.ProjectId);

            var rows = ReadRows(CreateReport(key, ProjectBase.GetReportContext(project)));

            AssertHasRow(rows, "J1", "S-001", "B1", "Beam B1", "404", "310UB40.4");
            // The summary names the main section only, so the plate's section never appears.
            Assert.DoesNotContain(rows, r => r.Contains("PL10x100"));
        }

        [Fact]
        public void MaterialListingSectionSummary_OfNoItemsWritesNoSubtotal()
        {
            var key = (int)SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx;
            var template = ReportTemplate.NewReportTemplate(ReportTemplateTypes.FindReportTemplateType(key));
            // The " empty" suffix keeps this file apart from the one CreateReport would write for
            // the same key.
            var fileName = Path.Combine(m_database.GetFolder("Reports"), key + " empty.xlsx");

            // A drawing the project doesn't hold lists no items.
            new MaterialListingReporter().CreateMaterialListingXlsx(new CommonReportParams(m_database.ProjectId, new Guid[0], new[] { Guid.NewGuid() }), fileName, template, null);

            // The package is opened directly, because ReadRows keeps only cell values and this
            // check needs formulas.
            using (var package = new ExcelPackage(new FileInfo(fileName)))
            {
                var ws = package.Workbook.Worksheets[1];
                // Only the table's own totals row sums; no group subtotal (SUBTOTAL 9) is written.
                Assert.DoesNotContain(ws.Cells[ws.Dimension.Address], c => c.Formula.StartsWith("SubTotal(9,", StringComparison.OrdinalIgnoreCase));
            }
            // ReadRows isn't used here, so the report and its .tmp are deleted by hand.
            File.Delete(fileName);
            File.Delete(Path.ChangeExtension(fileName, ".tmp"));
        }
    }
}
