using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AcadStandIn;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.PlottingServices;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Windows;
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
            Host.Dialogs.Clear();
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

        /// <summary>
        /// A drawn-by signature attribute (SIGDRAWN) added to the bench's border drawing and border.
        /// </summary>
        static void AddSignatureAttribute(Bench bench)
        {
            using (var database = new Database(false, true))
            {
                database.ReadDwgFile(bench.BorderPath, FileShare.Read, true, null);
                using (var transaction = database.TransactionManager.StartTransaction())
                {
                    var blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
                    var modelSpace = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                    var definition = new AttributeDefinition { Position = new Autodesk.AutoCAD.Geometry.Point3d(300, 10, 0), Tag = "SIGDRAWN", Prompt = "sigdrawn", TextString = "", Height = 3.5 };
                    modelSpace.AppendEntity(definition);
                    transaction.AddNewlyCreatedDBObject(definition, true);
                    transaction.Commit();
                }
                database.SaveAs(bench.BorderPath, DwgVersion.Current);
            }
            bench.Border.DrawnSignature = "SIGDRAWN";
            bench.Border = Bench.Save(bench.Border);
        }

        /// <summary>
        /// The message the plug-in shows when the licence refuses a save.
        /// </summary>
        static FormMessage RefusedSave()
        {
            var message = Assert.IsType<FormMessage>(Host.Dialogs.Last());
            Assert.StartsWith(string.Format(StringsCtb.ProductNameIsNotLicensed, TelriRexLicense.CTS_PRODUCT_NAME), message.DetailsText);
            return message;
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
            // Made in FormDrawingEdit, an edit's save is refused by the licence; the form stays open,
            // bound again to the drawing without another error.
            Host.Answers.Enqueue("dialog:txtTitle1=Plan at level 3;!accept;!cancel");
            int before = Host.Output.Length;
            Host.RunCommand("CTRK_EditDrawing");
            Assert.Contains(string.Format(StringsCtb.ProductNameIsNotLicensed, TelriRexLicense.CTS_PRODUCT_NAME), Host.Output.ToString());
            Assert.DoesNotContain("list position", Host.Output.ToString(before, Host.Output.Length - before));
            Assert.Equal("Plan at level 2", Drawing.GetDrawing(drawing.Id).Title1);
        }

        /// <summary>
        /// CTRK_RefreshBorder places the drawn-by signature at the border's signature attribute; once
        /// the signature is taken off the drawing, the next refresh removes its image.
        /// </summary>
        [Fact]
        public void RefreshBorderRemovesTheImageOfASignatureTakenOffTheDrawing()
        {
            // With an issue line the border has a name of its own, which the refresh looks up.
            var bench = new Bench("P-SIG", 1);
            AddSignatureAttribute(bench);
            string signature = Path.Combine(bench.Root, "AB.png");
            using (var bitmap = new System.Drawing.Bitmap(60, 30))
                bitmap.Save(signature, System.Drawing.Imaging.ImageFormat.Png);
            var drawing = bench.NewDrawing("S-251", "Plan at level 5");
            bench.EditDrawing(drawing.Id, d => d.DrawnSignature = signature);
            var document = OpenDrawingDocument(drawing);
            Host.Answers.Enqueue(bench.BorderPath);
            Host.Answers.Enqueue("0,0");
            foreach (var _ in Enumerable.Range(0, 10)) Host.Answers.Enqueue("");
            Host.RunCommand("INSERT");
            Host.Answers.Clear();
            Func<int> images = () =>
            {
                using (var transaction = document.Database.TransactionManager.StartTransaction())
                {
                    var space = (BlockTableRecord)transaction.GetObject(document.Database.CurrentSpaceId, OpenMode.ForRead);
                    return space.Cast<ObjectId>().Select(id => transaction.GetObject(id, OpenMode.ForRead)).OfType<RasterImage>().Count();
                }
            };

            Host.RunCommand("CTRK_RefreshBorder");
            Assert.True(Host.Errors.Count == 0, Host.Output.ToString());
            Assert.Equal(1, images());

            bench.EditDrawing(drawing.Id, d => d.DrawnSignature = "");
            Host.RunCommand("CTRK_RefreshBorder");
            Assert.True(Host.Errors.Count == 0, Host.Output.ToString());
            Assert.Equal(0, images());
        }

        /// <summary>
        /// Two paper space drawings of one file, each on its layout with its own drawn-by signature:
        /// refreshing the second layout leaves the first layout's image on the first signature.
        /// </summary>
        [Fact]
        public void RefreshBorderKeepsEachLayoutsOwnSignatureImage()
        {
            var bench = new Bench("P-SIG2", 1);
            AddSignatureAttribute(bench);
            var model = new ModelFactory().NewModel(bench.Project.Id, bench.Job.Id);
            model.FileName = Path.Combine(bench.Root, "Sheets.dwg");
            model = ModelCache.SaveModel(model);
            var document = Host.NewDrawing();
            LayoutManager.Current.CreateLayout("Layout2");
            var signatures = new Dictionary<ObjectId, string>();
            foreach (var (layout, number) in new[] { ("Layout1", "S-261"), ("Layout2", "S-262") })
            {
                string signature = Path.Combine(bench.Root, number + ".png");
                using (var bitmap = new System.Drawing.Bitmap(60, 30))
                    bitmap.Save(signature, System.Drawing.Imaging.ImageFormat.Png);
                var drawing = bench.NewDrawing(number, "Sheet " + number);
                bench.EditDrawing(drawing.Id, d => { d.IsPaperSpace = true; d.DrawnSignature = signature; });
                using (document.LockDocument())
                {
                    LayoutManager.Current.CurrentLayout = layout;
                    Assert.Null(DocumentData.Current.AddNewIdentityData(bench.Project.Id, bench.Job.Id, model.Id, drawing.Id, true));
                }
                Host.Answers.Enqueue(bench.BorderPath);
                Host.Answers.Enqueue("0,0");
                foreach (var _ in Enumerable.Range(0, 10)) Host.Answers.Enqueue("");
                Host.RunCommand("INSERT");
                Host.Answers.Clear();
                signatures[document.Database.CurrentSpaceId] = signature;
            }
            // Each drawing's refresh, on its own layout (the refresh renames it after the drawing).
            foreach (var layout in new[] { "Layout1", "Layout2" })
            {
                using (document.LockDocument())
                    LayoutManager.Current.CurrentLayout = layout;
                Host.RunCommand("CTRK_RefreshBorder");
                Assert.True(Host.Errors.Count == 0, Host.Output.ToString());
            }

            using (var transaction = document.Database.TransactionManager.StartTransaction())
            {
                foreach (var space in signatures)
                {
                    var images = ((BlockTableRecord)transaction.GetObject(space.Key, OpenMode.ForRead)).Cast<ObjectId>()
                        .Select(id => transaction.GetObject(id, OpenMode.ForRead)).OfType<RasterImage>();
                    var image = Assert.Single(images);
                    Assert.Equal(space.Value, ((RasterImageDef)transaction.GetObject(image.ImageDefId, OpenMode.ForRead)).ActiveFileName);
                }
            }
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

        /// <summary>
        /// A drawing moved to another job since its file was saved, open but not the active
        /// drawing: reading its identity data brings its job id up to date in its own file, and the
        /// active drawing keeps its own identity data.
        /// </summary>
        [Fact]
        public void TheUpdatedJobIdOfAnInactiveDrawingIsSavedIntoThatDrawing()
        {
            var bench = new Bench("P-UJ");
            var drawing = bench.NewDrawing("S-401", "Elevations");
            var document = Host.NewDrawing();
            using (document.LockDocument())
                Assert.Null(DocumentData.Current.AddNewIdentityData(drawing.ProjectId, Guid.NewGuid(), null, drawing.Id, false));
            Directory.CreateDirectory(Path.GetDirectoryName(drawing.DwgFileName));
            document.Database.SaveAs(drawing.DwgFileName, true, DwgVersion.Current, document.Database.SecurityParameters);
            document.CloseAndDiscard();
            var active = Host.NewDrawing();
            var moved = Host.OpenDrawing(drawing.DwgFileName);
            CoreApplication.DocumentManager.MdiActiveDocument = active;

            Assert.Equal(bench.Job.Id, CoManager.GetJobId(moved));

            Assert.Equal(bench.Job.Id, DocumentData.ReadIdentityData(moved).JobId);
            Assert.Equal(Guid.Empty, DocumentData.ReadIdentityData(active).DrawingId);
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
            // The drawing editor that follows is closed, and the border refresh after it reports
            // that this drawing has no border.
            Host.Answers.Enqueue("dialog:!cancel");
            Host.Answers.Enqueue("dialog:!accept");

            Host.RunCommand("CTRK_AddIdentityData");

            var result = Host.InvokeLisp("CTRK_ReadIdentityData", "(1 . " + drawing.DwgFileName + ")");
            Assert.True(result != null, Host.Output.ToString());
            Assert.Equal(new[] { drawing.ProjectId.ToString(), drawing.JobId.ToString(), Guid.Empty.ToString(), drawing.Id.ToString() },
                ((ResultBuffer)result).AsArray().Select(v => (string)v.Value));
        }

        [Fact]
        public void AddBorderSavesTheFileInsertsTheBorderAndStopsAtTheRefusedSaveOfTheDrawing()
        {
            var bench = new Bench("P-ADD");
            var document = Host.NewDrawing();
            Host.Answers.Enqueue("dialog:gridProjects=P-ADD;gridJobs=J1;!accept");
            Host.Answers.Enqueue("dialog:txtNumber=S-601;!btnSelectDrawingType;!accept");
            Host.Answers.Enqueue("dialog:grid=General;!accept");
            Host.Answers.Enqueue("dialog:!accept");

            Host.RunCommand("CTRK_AddBorder");

            Assert.True(Host.Errors.Count == 0, Host.Output.ToString());
            RefusedSave();
            // Before the save: the drawing saved as its file, the border inserted with the
            // attributes of its definitions (filled by the refresh that follows the save).
            var drawing = Host.Dialogs.OfType<FormDrawingAdd>().Single().Drawing;
            Assert.Equal(drawing.DwgFileName, document.Name);
            Assert.True(File.Exists(document.Name));
            Assert.Equal(new[] { "", "", "" }, BorderAttributes(document, "DWGNO", "TITLE1", "REV"));
            Assert.True(drawing.IsNew);
            // Behind the licence check the drawing the command made is saved as it is.
            drawing = Bench.Save(drawing);
            Assert.Equal("S-601", Drawing.GetDrawing(drawing.Id).Number);
        }

        /// <summary>
        /// CTRK_SiteDatum on a model's drawing (its model loaded from the database as the drawing opens):
        /// the datum picked (its origin; Enter for the X axis) and named in FormSiteDatumEdit, with a datum
        /// block (the border drawing beside the model's), is drawn as that block; the drawing's save writes the
        /// block's component XData and saves the model with the datum (a Model has no licence check).
        /// </summary>
        [Fact]
        public void SiteDatumDrawsTheBlockAndTheDrawingsSaveSavesTheModelWithIt()
        {
            var bench = new Bench("P-SD");
            var model = new ModelFactory().NewModel(bench.Project.Id, bench.Job.Id);
            model.FileName = Path.Combine(bench.Root, "Site.dwg");
            model = ModelCache.SaveModel(model);
            ModelCache.InvalidateCache(model.Id);
            var document = Host.NewDrawing();
            using (document.LockDocument())
                Assert.Null(DocumentData.Current.AddNewIdentityData(model.ProjectId, model.JobId, model.Id));
            document.Database.SaveAs(model.FilePath, true, DwgVersion.Current, document.Database.SecurityParameters);
            document.CloseAndDiscard();
            Host.OpenDrawing(model.FilePath);
            Host.Answers.Enqueue("10,20");
            Host.Answers.Enqueue("");
            Host.Answers.Enqueue("dialog:txtName=North datum;txtNumber=1;cboDatumBlock=A3 Border;!accept");

            Host.RunCommand("CTRK_SiteDatum");
            Host.RunCommand("QSAVE");

            Assert.True(Host.Errors.Count == 0, Host.Output.ToString());
            Assert.Contains("A3 Border", File.ReadAllText(model.FilePath));
            var datum = Model.GetModel(model.Id).SiteDatums.Cast<SiteDatum>().Single();
            Assert.Equal(("North datum", "A3 Border"), (datum.Name, datum.DatumBlock));
        }

        /// <summary>
        /// CTRK_ImportDrawing on a drawing whose border holds revisions A and B: FormDrawingImport's
        /// Revisions tab lists them after the new drawing's w0, each with its own fields (under Mono
        /// it listed the drawing itself, its number in Drawn by, and the description stayed empty).
        /// </summary>
        [Fact]
        public void ImportDrawingListsTheBordersRevisionsWithTheirOwnFields()
        {
            var bench = new Bench("P-IMP", 2);
            Host.NewDrawing();
            foreach (var answer in new[] { bench.BorderPath, "0,0", "", "", "S-801", "Plan", "", "", "", "A", "First issue", "B", "Second issue" })
                Host.Answers.Enqueue(answer);
            Host.RunCommand("INSERT");
            Host.Answers.Enqueue("dialog:gridProjects=P-IMP;gridJobs=J1;!accept");
            // The import form, left to a user, is read a row at a time once its revisions are bound,
            // and cancelled.
            var shown = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Host.Dialogs.OfType<FormDrawingImport>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Dispose();
                try
                {
                    var grid = (DataGridView)form.Controls.Find("gridRevisions", true).Single();
                    var until = DateTime.Now.AddSeconds(5);
                    while (grid.Rows.Count < 3 && DateTime.Now < until) System.Windows.Forms.Application.DoEvents();
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        grid.CurrentCell = row.Cells[0];
                        shown.Add(string.Join(" / ", new[] { "txtRevDescription", "txtRevIssueDrawnBy" }.Select(name => form.Controls.Find(name, true).Single().Text)));
                    }
                }
                finally { form.CancelButton.PerformClick(); }
            };
            timer.Start();

            Host.RunCommand("CTRK_ImportDrawing");

            Assert.True(Host.Errors.Count == 0, Host.Output.ToString());
            Assert.Equal(new[] { " / ", "First issue / -", "Second issue / -" }, shown);
        }

        [Fact]
        public void RevUpRaisesTheRevisionAndStopsAtTheRefusedSaveLeavingTheOldFile()
        {
            var bench = new Bench("P-REV");
            var drawing = bench.NewDrawing("S-701", "Roof");
            var document = OpenDrawingDocument(drawing);
            // The form's default: the next work-in-progress revision; then the refused save (one
            // answer more, so that an error shown on the way does not wait for a user).
            foreach (var _ in Enumerable.Range(0, 3)) Host.Answers.Enqueue("dialog:!accept");

            Host.RunCommand("CTRK_RevUp");

            Assert.True(Host.Errors.Count == 0 && !Host.Output.ToString().Contains("Exception"), Host.Output.ToString());
            Assert.Contains("[w1].dwg", RefusedSave().Caption);
            // Nothing after the refused save ran: one revision in the database, the old file kept,
            // nothing superseded.
            Assert.Equal(new[] { "w0" }, Drawing.GetDrawing(drawing.Id).Revisions.Select(r => r.Code));
            Assert.True(File.Exists(drawing.DwgFileName));
            Assert.False(Directory.Exists(bench.Job.SupersededFolderPath));
        }

        /// <summary>
        /// The roll-back of a failed rev-up keeps the only revision of a drawing and passes the
        /// failure on to the caller.
        /// </summary>
        [Fact]
        public void TheRollBackOfARevUpOnADrawingWithOneRevisionReturnsItsError()
        {
            var bench = new Bench("P-UNR");
            var drawing = bench.NewDrawing("S-711", "Roof");
            var error = new Dravidor.Cooperative.Business.Error("The rev-up failed.");
            var unRev = typeof(Manager).GetMethod("UnRev", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

            Assert.Same(error, unRev.Invoke(null, new object[] { error, drawing }));
            Assert.Single(drawing.Revisions);
        }
    }
}
