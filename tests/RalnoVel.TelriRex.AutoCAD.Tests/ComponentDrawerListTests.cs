using System;
using AcadStandIn;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using RalnoVel.TelriRex.Business;
using Xunit;
using CoreApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace RalnoVel.TelriRex.AutoCAD.Tests
{
    [Collection("AutoCAD")]
    public class ComponentDrawerListTests : IDisposable
    {
        public void Dispose()
        {
            CoreApplication.DocumentManager.CloseAll();
        }

        /// <summary>
        /// A drawer not to be drawn but flagged to update the stream (a component whose change
        /// needs no redraw): drawing the list writes the component's stream into its entity.
        /// </summary>
        [Fact]
        public void DrawListUpdatesTheStreamOfADrawerThatIsNotDrawn()
        {
            var bench = new Bench("P-CDL");
            var model = new ModelFactory().NewModel(bench.Project.Id, bench.Job.Id);
            var datum = model.SiteDatums.AddNewSiteDatum();
            datum.Name = "North datum";
            var document = Host.NewDrawing();
            ObjectId lineId;
            using (var transaction = document.Database.TransactionManager.StartTransaction())
            {
                var blockTable = (BlockTable)transaction.GetObject(document.Database.BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                var line = new Line(Point3d.Origin, new Point3d(10, 0, 0));
                lineId = modelSpace.AppendEntity(line);
                transaction.AddNewlyCreatedDBObject(line, true);
                transaction.Commit();
            }
            var drawers = new ComponentDrawerList();
            drawers.AddDrawer(datum, lineId, ComponentDrawerFlags.UpdateStream, true);

            drawers.DrawList();

            Assert.Equal(datum.GetStreamBytes(), new StreamDictionary(lineId).StreamData);
        }
    }
}
