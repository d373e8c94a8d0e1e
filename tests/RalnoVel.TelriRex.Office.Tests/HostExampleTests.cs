using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Word = Microsoft.Office.Interop.Word;

namespace RalnoVel.TelriRex.Office.Tests
{
    /// <summary>
    /// The add-ins' ribbon jobs through the host examples (stubs/Office/Hosts): Word, Excel or PowerPoint with
    /// the add-in loaded, in a process of its own as in Office, opening a document the test made and clicking
    /// a ribbon button by name. The database is the test's (the host inherits its settings folders).
    /// </summary>
    public partial class HostExampleTests
    {
        /// <summary>Save as PDF on a Word document that is not filed writes the PDF beside it.</summary>
        [Fact]
        public void WordSaveAsPdfWritesThePdf()
        {
            using (new TestDatabase())
            {
                string folder = TestDatabase.GetFolder("Drafts");
                Directory.CreateDirectory(folder);
                string draft = TestDocuments.NewDocx(folder, "Draft.docx", TestDocuments.Text("Pump station upgrade"));

                var run = RunHost("WordHost", "--open", draft, "--click", "btnSavePdf");

                Assert.Equal(0, run.ExitCode);
                string pdf = Path.ChangeExtension(draft, ".pdf");
                Assert.True(File.Exists(pdf), run.Output);
                Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 4));
            }
        }

        /// <summary>
        /// With PDF on save ticked (a setting the document keeps), a save of the document writes its PDF beside
        /// it, as Save as PDF does: Word's after its save (the add-in's WordAfterSaveEvent), Excel's after its save,
        /// PowerPoint's as it saves.
        /// </summary>
        [Theory]
        [InlineData(ApplicationType.Word)]
        [InlineData(ApplicationType.Excel)]
        [InlineData(ApplicationType.PowerPoint)]
        public void PdfOnSaveWritesThePdfAtTheSave(ApplicationType applicationType)
        {
            using (new TestDatabase())
            {
                string folder = TestDatabase.GetFolder("Drafts");
                Directory.CreateDirectory(folder);
                string draft = NewDraft(applicationType, folder);

                var run = RunHost(applicationType + "Host", "--open", draft, "--click", "chkPdfOnSave", "--save");

                Assert.Equal(0, run.ExitCode);
                Assert.True(File.Exists(Path.ChangeExtension(draft, ".pdf")), run.Output);
            }
        }

        /// <summary>
        /// A filed document (filed as the document wizard does, its register row written through the data
        /// portal's update path as the licence check refuses saves: see Register.File) carries its document id
        /// in its properties and has a Document row; after the document's title changes, Update all fields
        /// writes the new title into the document's field (Word DOCPROPERTY field, Excel defined name's cell,
        /// PowerPoint named shape).
        /// </summary>
        [Theory]
        [InlineData(ApplicationType.Word)]
        [InlineData(ApplicationType.Excel)]
        [InlineData(ApplicationType.PowerPoint)]
        public void UpdateAllFieldsWritesTheDocumentsValuesIntoItsFields(ApplicationType applicationType)
        {
            using (new TestDatabase())
            {
                string folder = TestDatabase.GetFolder("Reports");
                Directory.CreateDirectory(folder);
                var document = FileNewDocument(applicationType, folder);
                string filed = Document.GetDocument(document.Id).RevisionFilePath;
                Assert.Equal(document.Id, ReadDocumentId(applicationType, filed));
                Assert.Equal("Pump station upgrade", ReadField(applicationType, filed));

                document = Document.GetDocument(document.Id);
                document.Title1 = "Pump station upgrade, stage 2";
                Register.PortalUpdate(document);
                var run = RunHost(applicationType + "Host", "--open", filed, "--click", "btnUpdateFields", "--save");

                Assert.Equal(0, run.ExitCode);
                Assert.Equal("Pump station upgrade, stage 2", ReadField(applicationType, filed));
            }
        }

        /// <summary>
        /// File document on a Word document not filed yet: after the log-in, the wizard takes the collection (its
        /// type's one class skips the class page) and the values, and Finish saves the new Document, which the
        /// licence check refuses: the error is shown, the wizard comes back for another try (cancelled here),
        /// no Document row is written and the document keeps its name.
        /// </summary>
        [Fact]
        public void WordFileDocumentStopsAtTheLicenceCheck()
        {
            using (new TestDatabase())
            {
                string folder = TestDatabase.GetFolder("Reports");
                Directory.CreateDirectory(folder);
                Register.NewDocument(ApplicationType.Word, folder, "R-001", "Pump station upgrade");
                string draft = NewDraft(ApplicationType.Word, folder);

                var run = RunHost("WordHost", "--answer", "Log in", "--answer", "Next >", "--answer", "Finish", "--open", draft, "--click", "btnFileDocument");

                Assert.Equal(0, run.ExitCode);
                var dialogs = run.Output.Split('\n').Where(l => l.StartsWith("Dialog:")).ToList();
                int error = dialogs.FindIndex(l => l.StartsWith("Dialog: Error"));
                Assert.True(error > 0 && dialogs[error].Contains("not licensed"), run.Output);
                Assert.StartsWith("Dialog: File Document", dialogs[error + 1]);
                using (var context = new RalnoVel.TelriRex.DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
                    Assert.Empty(context.Documents);
                Assert.Equal(new[] { draft }, Directory.GetFiles(folder, "*.docx"));
            }
        }

        /// <summary>
        /// File revision on a Word document: after the log-in, the collection and then its document are picked
        /// (each answer waits for its dialog's list to load), and the rev up's save of the new revision is
        /// refused by the licence check.
        /// </summary>
        [Fact]
        public void WordFileRevisionStopsAtTheLicenceCheck()
        {
            using (new TestDatabase())
            {
                string folder = TestDatabase.GetFolder("Reports");
                Directory.CreateDirectory(folder);
                FileNewDocument(ApplicationType.Word, folder);
                string draft = NewDraft(ApplicationType.Word, folder);

                var run = RunHost("WordHost", "--answer", "Log in", "--answer", "OK", "--answer", "OK", "--answer", "OK", "--open", draft, "--click", "btnFileRevision");

                Assert.Equal(0, run.ExitCode);
                Assert.Contains(run.Output.Split('\n'), l => l.StartsWith("Dialog: Error") && l.Contains("not licensed"));
            }
        }

        /// <summary>
        /// Insert field on a filed Excel workbook makes the active cell a field: a defined name of the property
        /// picked (the first one offered), which Update all fields refreshes.
        /// </summary>
        [Fact]
        public void ExcelInsertFieldMakesTheActiveCellAField()
        {
            using (new TestDatabase())
            {
                string folder = TestDatabase.GetFolder("Reports");
                Directory.CreateDirectory(folder);
                string filed = Document.GetDocument(FileNewDocument(ApplicationType.Excel, folder).Id).RevisionFilePath;

                var run = RunHost("ExcelHost", "--answer", "OK", "--open", filed, "--click", "btnInsertField", "--save");

                Assert.Equal(0, run.ExitCode);
                var workbook = new Excel.Application().Workbooks.Open(filed, ReadOnly: true);
                var names = workbook.Names.Cast<Excel.Name>().ToList();
                workbook.Close();
                Assert.Equal(2, names.Count);
                var inserted = names.Single(n => n.Name != "Title1");
                Assert.Equal("='Sheet1'!$A$1", inserted.Value);
                Assert.NotNull(DocumentFieldType.ToDocumentFieldType(inserted.Name, out int? instance));
            }
        }

        /// <summary>
        /// Insert field on a filed presentation, in the text of the shape selected, makes the shape the field of
        /// the property picked (the first one offered, Category) and writes the property's value into it.
        /// </summary>
        [Fact]
        public void PowerPointInsertFieldWritesTheValueIntoTheSelectedShape()
        {
            using (new TestDatabase())
            {
                string folder = TestDatabase.GetFolder("Reports");
                Directory.CreateDirectory(folder);
                var document = Document.GetDocument(FileNewDocument(ApplicationType.PowerPoint, folder).Id);
                document.Category = "Civil";
                Register.PortalUpdate(document);

                var run = RunHost("PowerPointHost", "--answer", "OK", "--open", document.RevisionFilePath, "--select", "Title1", "--click", "btnInsertField", "--save");

                Assert.Equal(0, run.ExitCode);
                var presentation = new PowerPoint.Application().Presentations.Open(document.RevisionFilePath, Microsoft.Office.Core.MsoTriState.msoTrue);
                var shape = presentation.Slides.Cast<PowerPoint.Slide>().Single().Shapes.Cast<PowerPoint.Shape>().Single();
                var field = (shape.Name, shape.TextEffect.Text);
                presentation.Close();
                Assert.Equal(("Category", "Civil"), field);
            }
        }

        /// <summary>
        /// Opening a document whose lock file names another machine shows who holds it (machine, user and time);
        /// the read-only button reopens it read-only, leaving the other user's lock.
        /// </summary>
        [Theory]
        [InlineData(ApplicationType.Word)]
        [InlineData(ApplicationType.Excel)]
        [InlineData(ApplicationType.PowerPoint)]
        public void OpeningADocumentLockedElsewhereShowsTheHolderAndOpensReadOnly(ApplicationType applicationType)
        {
            using (new TestDatabase())
            {
                string folder = TestDatabase.GetFolder("Locked");
                Directory.CreateDirectory(folder);
                string path = NewDraft(applicationType, folder);
                var acquired = new DateTime(2024, 3, 5, 14, 30, 0);
                new OfficeFileLock(path) { MachineName = "OTHER-PC", UserName = "jbloggs", DateAcquired = acquired }.WriteFile();

                var run = RunHost(applicationType + "Host", "--answer", "Open as Read-Only", "--open", path);

                Assert.Equal(0, run.ExitCode);
                string dialog = run.Output.Split('\n').Single(l => l.StartsWith("Dialog:"));
                Assert.Contains("\"OTHER-PC\"", dialog);
                Assert.Contains("\"jbloggs\"", dialog);
                Assert.Contains(acquired.ToFriendlyDateTime(true), dialog);
                Assert.Contains("answered: Open as Read-Only", run.Output);
                var fileLock = new OfficeFileLock(path);
                fileLock.ReadFile();
                Assert.Equal("OTHER-PC", fileLock.MachineName);
            }
        }

        #region Documents

        private static string NewDraft(ApplicationType applicationType, string folder)
        {
            switch (applicationType)
            {
                case ApplicationType.Word:
                    return TestDocuments.NewDocx(folder, "Draft.docx", TestDocuments.Text("Title: "),
                        new W.SimpleField(TestDocuments.Text("(none)")) { Instruction = " DOCPROPERTY Title1 \\* MERGEFORMAT " });
                case ApplicationType.Excel:
                    return TestDocuments.NewXlsx(folder, "Draft.xlsx", "Title", "(none)");
                default:
                    return TestDocuments.NewPptx(folder, "Draft.pptx", ("Title1", "(none)"));
            }
        }

        /// <summary>
        /// A draft with a field of Title1 (Word: a DOCPROPERTY field and its property, as Insert field leaves
        /// them; Excel: the defined name Title1 of cell A2; PowerPoint: a text box named Title1), filed.
        /// </summary>
        private static Document FileNewDocument(ApplicationType applicationType, string folder)
        {
            string draft = NewDraft(applicationType, folder);
            var newDocument = Register.NewDocument(applicationType, folder, "R-001", "Pump station upgrade");
            switch (applicationType)
            {
                case ApplicationType.Word:
                    var word = new Word.Application();
                    OfficeDocumentApplications.RegisterWordDocumentApplication(word);
                    var wordDocument = word.Documents.Open(draft);
                    wordDocument.CustomDocumentProperties.Add("Title1", false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, "");
                    var filedWord = Register.File(OfficeDocumentApplications.GetWordDocumentApplication(), wordDocument, newDocument, ".docx");
                    wordDocument.Close();
                    return filedWord;
                case ApplicationType.Excel:
                    var excel = new Excel.Application();
                    OfficeDocumentApplications.RegisterExcelDocumentApplication(excel);
                    var workbook = excel.Workbooks.Open(draft);
                    workbook.Names.Add("Title1", "=Sheet1!$A$2");
                    var filedExcel = Register.File(OfficeDocumentApplications.GetExcelDocumentApplication(), workbook, newDocument, ".xlsx");
                    workbook.Close();
                    return filedExcel;
                default:
                    var powerPoint = new PowerPoint.Application();
                    OfficeDocumentApplications.RegisterPowerPointDocumentApplication(powerPoint);
                    var presentation = powerPoint.Presentations.Open(draft);
                    var filedPowerPoint = Register.File(OfficeDocumentApplications.GetPowerPointDocumentApplication(), presentation, newDocument, ".pptx");
                    presentation.Close();
                    return filedPowerPoint;
            }
        }

        private static Guid ReadDocumentId(ApplicationType applicationType, string path)
        {
            using (OpenXmlPackage package = applicationType == ApplicationType.Word ? WordprocessingDocument.Open(path, false)
                : applicationType == ApplicationType.Excel ? (OpenXmlPackage)SpreadsheetDocument.Open(path, false) : PresentationDocument.Open(path, false))
            {
                var property = package.GetPartsOfType<CustomFilePropertiesPart>().Single().Properties
                    .Elements<DocumentFormat.OpenXml.CustomProperties.CustomDocumentProperty>().Single(p => p.Name == "CT_DocumentId");
                return new Guid(property.InnerText);
            }
        }

        private static string ReadField(ApplicationType applicationType, string path)
        {
            switch (applicationType)
            {
                case ApplicationType.Word:
                    using (var package = WordprocessingDocument.Open(path, false))
                        return package.MainDocumentPart.Document.Body.Descendants<W.SimpleField>().Single().InnerText;
                case ApplicationType.Excel:
                    var excel = new Excel.Application();
                    var workbook = excel.Workbooks.Open(path, ReadOnly: true);
                    try { return Convert.ToString(workbook.Names.Item("Title1").RefersToRange.Value); }
                    finally { workbook.Close(); }
                default:
                    var powerPoint = new PowerPoint.Application();
                    var presentation = powerPoint.Presentations.Open(path, Microsoft.Office.Core.MsoTriState.msoTrue);
                    try { return presentation.Slides.Cast<PowerPoint.Slide>().Single().Shapes.Cast<PowerPoint.Shape>().Single().TextEffect.Text; }
                    finally { presentation.Close(); }
            }
        }

        #endregion

        #region Host

        private sealed class HostRun
        {
            public int ExitCode;
            public string Output;
        }

        /// <summary>Runs the host example (its build of the same configuration as this test's) under Mono.</summary>
        private static HostRun RunHost(string host, params string[] args)
        {
            string testFolder = Path.GetDirectoryName(new Uri(typeof(HostExampleTests).Assembly.CodeBase).LocalPath);
            string configuration = new DirectoryInfo(testFolder).Parent.Name;
            string root = testFolder;
            while (!Directory.Exists(Path.Combine(root, "stubs", "Office", "Hosts")))
                root = Path.GetDirectoryName(root);
            string exe = Path.Combine(root, "stubs", "Office", "Hosts", host, "bin", configuration, "net48", host + ".exe");
            var startInfo = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(startInfo))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(300000))
                {
                    process.Kill();
                    process.WaitForExit();
                    Assert.True(false, host + " did not end:\n" + output.Result + error.Result);
                }
                return new HostRun { ExitCode = process.ExitCode, Output = output.Result + error.Result };
            }
        }

        #endregion
    }
}
