using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AcadStandIn;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Business.Tests;
using Xunit;
using CoreApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace RalnoVel.TelriRex.AutoCAD.Tests
{
    /// <summary>
    /// The plug-in loaded in the AutoCAD stand-in host (its Initialize runs, its commands are
    /// registered) on a new database, once for all the tests.
    /// </summary>
    public sealed class AcadPlugin : IDisposable
    {
        public readonly TestDatabase Database;

        public static readonly string InstallPath = Path.Combine(Path.GetTempPath(), "TelriRexAutoCADTests", "Install");

        public AcadPlugin()
        {
            // The program's install folder, as its installer records it in the registry (Mono's
            // registry, in a folder of the test run).
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "TelriRexAutoCADTests", "Registry"));
            Directory.CreateDirectory(InstallPath);
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\TeldaLin Software\TelriRex"))
                key.SetValue("InstallPath", InstallPath);
            Database = new TestDatabase();
            Host.EchoToConsole = false;
            Host.Start();
            Host.LoadPlugin(typeof(CTS_Commands).Assembly.Location);
            Assert.Empty(Host.Errors);
            // The operator the commands ask for logs in: the seed's administrator.
            Host.Answers.Enqueue("dialog:cboUserName=Administrator;!btnLogIn");
            Assert.True(RalnoVel.TelriRex.WindowsUI.OperatorHelper.LogIn());
        }

        public void Dispose()
        {
            CoreApplication.DocumentManager.CloseAll();
            Database.Dispose();
        }
    }

    [CollectionDefinition("AutoCAD")]
    public class AcadCollection : ICollectionFixture<AcadPlugin> { }

    /// <summary>
    /// A project with a drawing type (its border drawing, with attribute definitions, and its PDF
    /// plot setting), a border that maps the drawing's fields to those attributes, and a job, all
    /// saved behind the licence check (the data portal's update path), in folders of the test run;
    /// with issue lines, the border also maps each line's revision code and description (REVn, DESCn).
    /// </summary>
    public sealed class Bench
    {
        public static T Save<T>(T businessObject) => DataPortal.Update(businessObject);

        public readonly string Root;
        public readonly string BorderPath;
        public Project Project;
        public Job Job;
        public PlotSetting PdfPlotSetting;
        public Border Border;

        public Bench(string number, int issueLines = 0)
        {
            // A test drives the plug-in as the host's UI thread does, with WinForms' context current
            // from its start. Under xunit's own context, a console message (a save's) started the
            // console's batching worker as xunit's operation; Mono's first control then replaced that
            // context (Windows' keeps it), so xunit waited for the worker, once the test was over, on
            // a WinForms context that no loop ran: the run never ended.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
            Root = Path.Combine(Path.GetTempPath(), "TelriRexAutoCADTests", number + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Root);
            // A border with issue lines has a name of its own: the import looks the border up by name.
            BorderPath = Path.Combine(Root, (issueLines == 0 ? "A3" : number) + " Border.dwg");
            var lines = Enumerable.Range(1, issueLines).ToList();
            WriteBorderDrawing(BorderPath, lines.SelectMany(n => new[] { "REV" + n, "DESC" + n }));

            PdfPlotSetting = PlotSetting.NewPlotSetting();
            PdfPlotSetting.Name = "PDF A3 " + number;
            PdfPlotSetting.Device = "DWG To PDF.pc3";
            PdfPlotSetting.PaperSize = "ISO_full_bleed_A3_(420.00_x_297.00_MM)";
            PdfPlotSetting.StyleSheet = "monochrome.ctb";
            PdfPlotSetting.Rotation = PlotSetting.PlotRotation.Degrees090;
            PdfPlotSetting.ScaleType = ScaleType.StdScale1To1;
            PdfPlotSetting.PlotToFile = true;
            PdfPlotSetting = Save(PdfPlotSetting);

            Border = Border.NewBorder();
            Border.Name = Path.GetFileNameWithoutExtension(BorderPath);
            Border.DrawingNumber = "DWGNO";
            Border.Title1 = "TITLE1";
            Border.RevisionCode = "REV";
            Border.JobNumber = "JOBNO";
            Border.ProjectName = "PROJECT";
            foreach (int n in lines)
            {
                var line = Border.IssueLines.AddNew();
                line.RevisionCode = "REV" + n;
                line.Description = "DESC" + n;
            }
            Border = Save(Border);

            Project = Project.NewProject();
            Project.Number = number;
            Project.Name = "Project " + number;
            Project.Folder.Folder = Root;
            var drawingType = Project.DrawingTypes.AddNew();
            drawingType.Name = "General";
            drawingType.BorderFileName.FolderType = FolderTypeAPSJF.Absolute;
            drawingType.BorderFileName.FileName = BorderPath;
            drawingType.PdfPlotSettingId = PdfPlotSetting.Id;
            Assert.True(Project.IsValid, Project.BrokenRulesCollection.ToString());
            Project = Save(Project);

            Job = Job.NewJob(Project);
            Job.Number = "J1";
            Job.Name = "Job one";
            Job.ReportFolder = "Reports";
            Job.SupersededFolder = "Superseded";
            Assert.True(Job.IsValid, Job.BrokenRulesCollection.ToString());
            Job = Save(Job);
        }

        /// <summary>
        /// A border drawing of the stand-in: a frame and the attribute definitions the border maps.
        /// </summary>
        static void WriteBorderDrawing(string path, IEnumerable<string> issueLineTags)
        {
            using (var database = new Database(true, true))
            {
                using (var transaction = database.TransactionManager.StartTransaction())
                {
                    var blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
                    var modelSpace = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                    var frame = new Polyline();
                    frame.AddVertexAt(0, new Point2d(0, 0), 0, 0, 0);
                    frame.AddVertexAt(1, new Point2d(420, 0), 0, 0, 0);
                    frame.AddVertexAt(2, new Point2d(420, 297), 0, 0, 0);
                    frame.AddVertexAt(3, new Point2d(0, 297), 0, 0, 0);
                    frame.Closed = true;
                    modelSpace.AppendEntity(frame);
                    transaction.AddNewlyCreatedDBObject(frame, true);
                    double y = 40;
                    foreach (var tag in new[] { "DWGNO", "TITLE1", "REV", "JOBNO", "PROJECT" }.Concat(issueLineTags))
                    {
                        var definition = new AttributeDefinition { Position = new Point3d(300, y, 0), Tag = tag, Prompt = tag.ToLowerInvariant(), TextString = "", Height = 3.5 };
                        modelSpace.AppendEntity(definition);
                        transaction.AddNewlyCreatedDBObject(definition, true);
                        y -= 6;
                    }
                    transaction.Commit();
                }
                database.SaveAs(path, DwgVersion.Current);
            }
        }

        /// <summary>
        /// A new drawing of the job (its first revision a work-in-progress one), written as the
        /// program's saves write it, its name format with the number filled in and .dwg added.
        /// </summary>
        public Drawing NewDrawing(string number, string title)
        {
            var drawingId = Guid.NewGuid();
            using (var context = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                context.DrawingBases.Add(new Dravidor.Cooperative.DalEf.DrawingBase { Id = drawingId, JobId = Job.Id, Number = number });
                context.Drawings.Add(new RalnoVel.TelriRex.DalEf.Drawing
                {
                    Id = drawingId, Category = "", Title1 = title, Title2 = "", Title3 = "", Title4 = "", DrawingTypeId = Project.DrawingTypes[0].Id,
                    ScaleFactor = 1, ScaleDisplay = "", DrawnBy = "AB", DrawnDate = DateTime.UtcNow, Folder = Path.Combine(Root, "Drawings"), NameFormat = number + "_<RevCode>.dwg", BorderPath = BorderPath,
                });
                context.DrawingRevisions.Add(new RalnoVel.TelriRex.DalEf.DrawingRevision
                {
                    Id = Guid.NewGuid(), DrawingId = drawingId, Date = DateTime.UtcNow, Construction = -1, Tender = -1, Approval = -1,
                    Preliminary = -1, WorkInProgress = 0, IssueDrawnBy = "", IssueCheckedBy = "", IssueApprovedBy = "", IssueVerifiedBy = "",
                });
                context.SaveChanges();
            }
            ObjectCache.Project.Clear();
            ObjectCache.Job.Clear();
            return Drawing.GetDrawing(drawingId);
        }

        /// <summary>
        /// An edit of the drawing's row, as the program's save of an edited drawing writes it.
        /// </summary>
        public void EditDrawing(Guid drawingId, Action<RalnoVel.TelriRex.DalEf.Drawing> edit)
        {
            using (var context = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                edit(context.Drawings.Single(d => d.Id == drawingId));
                context.SaveChanges();
            }
        }
    }
}
