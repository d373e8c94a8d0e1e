using System;
using System.IO;
using System.Linq;
using AcadStandIn;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.PlottingServices;
using Dravidor.Cooperative.AutoCAD;
using RalnoVel.TelriRex.Business;
using Xunit;
using CoreApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace RalnoVel.TelriRex.AutoCAD.Tests
{
    [Collection("AutoCAD")]
    public class CommandTests : IDisposable
    {
        public CommandTests()
        {
            Host.Answers.Clear();
            Host.Output.Clear();
            Host.Errors.Clear();
        }

        public void Dispose()
        {
            CoreApplication.DocumentManager.CloseAll();
            Host.Answers.Clear();
        }

        /// <summary>
        /// A new document of the drawing, saved as its file, with the drawing's identity data.
        /// </summary>
        static Document OpenDrawingDocument(Drawing drawing)
        {
            var document = Host.NewDrawing();
            using (document.LockDocument())
                Assert.Null(DocumentData.Current.AddNewIdentityData(drawing.ProjectId, drawing.JobId, drawing.ModelId, drawing.Id, drawing.IsPaperSpace));
            Directory.CreateDirectory(Path.GetDirectoryName(drawing.DwgFileName));
            document.Database.SaveAs(drawing.DwgFileName, true, DwgVersion.Current, document.Database.SecurityParameters);
            return document;
        }

        static void InsertBorder(Bench bench)
        {
            Host.Answers.Enqueue(bench.BorderPath);
            Host.Answers.Enqueue("0,0");
            foreach (var _ in Enumerable.Range(0, 7)) Host.Answers.Enqueue("");
            Host.RunCommand("INSERT");
            Host.Answers.Clear();
        }

        static string[] BorderAttributes(Document document, params string[] tags)
        {
            using (var transaction = document.Database.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)transaction.GetObject(document.Database.CurrentSpaceId, OpenMode.ForRead);
                var border = space.Cast<ObjectId>().Select(id => transaction.GetObject(id, OpenMode.ForRead)).OfType<BlockReference>().Single();
                var attributes = border.AttributeCollection.Cast<ObjectId>().Select(id => (AttributeReference)transaction.GetObject(id, OpenMode.ForRead)).ToList();
                return tags.Select(tag => attributes.Single(a => a.Tag == tag).TextString).ToArray();
            }
        }

        [Fact]
        public void PlotToPdfPlotsTheLayoutWithTheDrawingTypesPdfSetting()
        {
            var bench = new Bench("P-PDF");
            var drawing = bench.NewDrawing("S-101", "General arrangement");
            OpenDrawingDocument(drawing);
            int before = PlotEngine.Jobs.Count;

            Host.RunCommand("CTRK_PlotToPdf");

            Assert.True(Host.Errors.Count == 0, Host.Output.ToString());
            var job = Assert.Single(PlotEngine.Jobs.Skip(before));
            Assert.Equal("Model", job.LayoutName);
            Assert.Equal("DWG To PDF.pc3", job.Device);
            Assert.Equal("ISO_full_bleed_A3_(420.00_x_297.00_MM)", job.CanonicalMediaName);
            Assert.Equal("monochrome.ctb", job.StyleSheet);
            Assert.Equal(PlotRotation.Degrees090, job.Rotation);
            Assert.Equal(drawing.PdfFileName, job.FileName);
            Assert.True(File.Exists(drawing.PdfFileName));
        }

        [Fact]
        public void RefreshBorderWritesTheDrawingIntoTheBorderAndFollowsAnEdit()
        {
            var bench = new Bench("P-REF");
            var drawing = bench.NewDrawing("S-201", "Plan at level 1");
            var document = OpenDrawingDocument(drawing);
            InsertBorder(bench);

            Host.RunCommand("CTRK_RefreshBorder");

            Assert.True(Host.Errors.Count == 0, Host.Output.ToString());
            Assert.Equal(new[] { "S-201", "Plan at level 1", drawing.CurrentRevisionCode, "J1", "Project P-REF" },
                BorderAttributes(document, "DWGNO", "TITLE1", "REV", "JOBNO", "PROJECT"));

            // An edit of the drawing (saved behind the licence check) reaches the border at the
            // next refresh.
            bench.EditDrawing(drawing.Id, d => d.Title1 = "Plan at level 2");
            Host.RunCommand("CTRK_RefreshBorder");
            Assert.Equal("Plan at level 2", BorderAttributes(document, "TITLE1")[0]);
        }

        [Fact]
        public void ReadIdentityDataReadsTheIdsOfADrawingFile()
        {
            var bench = new Bench("P-IDS");
            var drawing = bench.NewDrawing("S-301", "Details");
            var document = OpenDrawingDocument(drawing);
            document.CloseAndDiscard();

            var result = Host.InvokeLisp("CTRK_ReadIdentityData", "(1 . " + drawing.DwgFileName + ")");
            Assert.True(result != null, Host.Output.ToString());

            var values = Assert.IsType<ResultBuffer>(result).AsArray();
            Assert.Equal(new[] { drawing.ProjectId.ToString(), drawing.JobId.ToString(), Guid.Empty.ToString(), drawing.Id.ToString() },
                values.Select(v => (string)v.Value));
            Assert.Equal(new short[] { 1, 2, 3, 4 }, values.Select(v => v.TypeCode));
        }

        [Fact]
        public void AddIdentityDataLinksTheDrawingOfTheFileNameAndTheIdsAreReadBack()
        {
            var bench = new Bench("P-AID");
            var drawing = bench.NewDrawing("S-501", "Sections");
            // A drawing file named as the drawing, without identity data.
            Host.NewDrawing();
            Directory.CreateDirectory(Path.GetDirectoryName(drawing.DwgFileName));
            Host.Answers.Enqueue(drawing.DwgFileName);
            Host.RunCommand("SAVEAS");
            Host.Answers.Enqueue("dialog:gridProjects=P-AID;gridJobs=J1;!accept");
            // The drawing editor that follows is closed.
            Host.Answers.Enqueue("dialog:!cancel");

            Host.RunCommand("CTRK_AddIdentityData");

            var result = Host.InvokeLisp("CTRK_ReadIdentityData", "(1 . " + drawing.DwgFileName + ")");
            Assert.True(result != null, Host.Output.ToString());
            Assert.Equal(new[] { drawing.ProjectId.ToString(), drawing.JobId.ToString(), Guid.Empty.ToString(), drawing.Id.ToString() },
                ((ResultBuffer)result).AsArray().Select(v => (string)v.Value));
        }
    }
}
