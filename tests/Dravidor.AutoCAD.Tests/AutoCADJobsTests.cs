using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AcadStandIn;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Xunit;

namespace Dravidor.AutoCAD.Tests
{
    public class AutoCADJobsTests : DrawingFixture
    {
        /// <summary>
        /// Closed 100-by-100 style square from (0,0) to (size,size), with zero bulges and widths;
        /// four vertices give four straight edges.
        /// </summary>
        private static Polyline Square(double size)
        {
            var square = new Polyline();
            square.AddVertexAt(0, new Point2d(0, 0), 0, 0, 0);
            square.AddVertexAt(1, new Point2d(size, 0), 0, 0, 0);
            square.AddVertexAt(2, new Point2d(size, size), 0, 0, 0);
            square.AddVertexAt(3, new Point2d(0, size), 0, 0, 0);
            square.Closed = true;
            return square;
        }

        [Fact]
        public void CurveStateCommand_TellsEnclosedFromOverlapping()
        {
            // h[0] is the square, h[1] a circle spanning 40..60 in x and y (inside the square),
            // and h[2] a circle spanning 90..110 in x (crossing the right edge at x = 100).
            var h = AddToModelSpace(Square(100), new Circle(new Point3d(50, 50, 0), Vector3d.ZAxis, 10), new Circle(new Point3d(100, 50, 0), Vector3d.ZAxis, 10));

            // Answers are queued before the command runs; the assertions expect the first queued
            // handle to be reported as curve 1 and the second as curve 2.
            Host.Answers.Enqueue(h[1]);
            Host.Answers.Enqueue(h[0]);
            Host.RunCommand("SBZ_CurveState");
            Host.Answers.Enqueue(h[2]);
            Host.Answers.Enqueue(h[0]);
            Host.RunCommand("SBZ_CurveState");

            var output = Host.Output.ToString();
            Assert.Contains("Curve 1 is enclosed by curve2", output);
            Assert.Contains("Both curves overlap each other.", output);
            // An empty error list shows that neither run failed while answering its prompts.
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// One packet is four values: an opening "{" control string, the name, the value, and a
        /// closing "}".
        /// </summary>
        private static List<TypedValue> Packet(string name, string value) => new List<TypedValue>
        {
            new TypedValue((int)DxfCode.ExtendedDataControlString, "{"),
            new TypedValue((int)DxfCode.ExtendedDataAsciiString, name),
            new TypedValue((int)DxfCode.ExtendedDataAsciiString, value),
            new TypedValue((int)DxfCode.ExtendedDataControlString, "}"),
        };

        /// <summary>
        /// Reads values[start + 2], so it takes start to be the index of the opening brace, with
        /// the name at start + 1; gives null when FindPacket finds no packet of that name.
        /// </summary>
        private static string PacketValue(List<TypedValue> values, string name) =>
            XDataBase.FindPacket(values, "CTRK_SITE", name, out int start, out int end) ? (string)values[start + 2].Value : null;

        [Fact]
        public void XDataPackets_UpdateReplacesOnlyTheNamedPacket()
        {
            Assert.True(XDataBase.IsRegistered("CTRK_SITE", true));
            // The chain starts from a null buffer; the third call replaces the CTRK_Id value "1"
            // with "3" and must leave the CTRK_Model packet in place.
            var xdata = XDataBase.UpdatePacket(null, "CTRK_SITE", "CTRK_Id", Packet("CTRK_Id", "1"));
            xdata = XDataBase.UpdatePacket(xdata, "CTRK_SITE", "CTRK_Model", Packet("CTRK_Model", "2"));
            xdata = XDataBase.UpdatePacket(xdata, "CTRK_SITE", "CTRK_Id", Packet("CTRK_Id", "3"));
            var line = new Line(Point3d.Origin, new Point3d(1, 0, 0));
            AddToModelSpace(line);
            // The xdata is written in one transaction and read back in another, so the test covers
            // what is stored on the line, not only the built buffer.
            using (var autoTransaction = new AutoTransaction(Database))
            {
                autoTransaction.Transaction.GetObject(line.ObjectId, OpenMode.ForWrite).XData = xdata;
            }

            List<TypedValue> stored;
            using (var autoTransaction = new AutoTransaction(Database))
                stored = autoTransaction.Transaction.GetObject(line.ObjectId, OpenMode.ForRead).XData.AsArray().ToList();

            Assert.Equal("3", PacketValue(stored, "CTRK_Id"));
            Assert.Equal("2", PacketValue(stored, "CTRK_Model"));
            // A null packet removes the named packet; CTRK_Id must survive the removal.
            var removed = XDataBase.UpdatePacket(new ResultBuffer(stored.ToArray()), "CTRK_SITE", "CTRK_Model", null).AsArray().ToList();
            Assert.Null(PacketValue(removed, "CTRK_Model"));
            Assert.Equal("3", PacketValue(removed, "CTRK_Id"));
        }

        [Fact]
        public void ReadOrCreateXrecord_AddsTheRecordOnceAndFindsItAfter()
        {
            ObjectId dictionaryId, first;
            using (var autoTransaction = new AutoTransaction(Database))
            {
                var tr = autoTransaction.Transaction;
                var nod = (DBDictionary)tr.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite);
                var dictionary = new DBDictionary();
                dictionaryId = nod.SetAt("Cooperative", dictionary);
                tr.AddNewlyCreatedDBObject(dictionary, true);
                // First call: the dictionary is new and empty, so the record has to be created and
                // added under "Identity".
                var xrecord = AutoCADUtilities.ReadOrCreateXrecord(tr, dictionary, "Identity");
                xrecord.Data = new ResultBuffer(new TypedValue((int)DxfCode.Text, "project"));
                first = xrecord.ObjectId;
            }
            using (var autoTransaction = new AutoTransaction(Database))
            {
                var tr = autoTransaction.Transaction;
                var dictionary = (DBDictionary)tr.GetObject(dictionaryId, OpenMode.ForRead);
                // The dictionary is opened only for read here, so finding the existing record must
                // not need write access.
                var again = AutoCADUtilities.ReadOrCreateXrecord(tr, dictionary, "Identity");
                Assert.Equal(first, again.ObjectId);
                Assert.Equal("project", again.Data.AsArray()[0].Value);
                // A count of 1 shows the second call did not add a duplicate entry.
                Assert.Equal(1, dictionary.Count);
            }
        }

        [Fact]
        public void MakeBlockReference_FillsTheAttributesAndReplacesThemOnRedraw()
        {
            ObjectId blockId, referenceId;
            using (var autoTransaction = new AutoTransaction(Database))
            {
                var tr = autoTransaction.Transaction;
                var blocks = (BlockTable)tr.GetObject(Database.BlockTableId, OpenMode.ForWrite);
                var block = new BlockTableRecord { Name = "DATUM" };
                blockId = blocks.Add(block);
                tr.AddNewlyCreatedDBObject(block, true);
                // Both attribute definitions default to "?", so a tag that MakeBlockReference
                // leaves unset would show "?".
                foreach (var tag in new[] { "NAME", "NUMBER" })
                    autoTransaction.AddToBlock(block, new AttributeDefinition { Tag = tag, TextString = "?", Position = Point3d.Origin, Height = 2.5 });
                var modelSpace = autoTransaction.GetModelSpace(OpenMode.ForRead);
                // ObjectId.Null asks for a new reference; only NAME gets a value on this first
                // placement.
                var placed = AcadBlockTools.MakeBlockReference(tr, ObjectId.Null, modelSpace, blockId,
                    Matrix3d.Displacement(new Vector3d(10, 20, 0)), 2.0, new Dictionary<string, string> { { "NAME", "Datum A" } }, null);
                referenceId = placed.ObjectId;
            }
            using (var autoTransaction = new AutoTransaction(Database))
            {
                var tr = autoTransaction.Transaction;
                var modelSpace = autoTransaction.GetModelSpace(OpenMode.ForRead);
                // Passing the existing reference id redraws that reference, now with both NAME and
                // NUMBER.
                var redrawn = AcadBlockTools.MakeBlockReference(tr, referenceId, modelSpace, blockId,
                    Matrix3d.Displacement(new Vector3d(10, 20, 0)), 2.0, new Dictionary<string, string> { { "NAME", "Datum B" }, { "NUMBER", "7" } }, null);
                Assert.Equal(referenceId, redrawn.ObjectId);
                Assert.Equal(new Point3d(10, 20, 0), redrawn.Position);
                Assert.Equal(2.0, redrawn.ScaleFactors.X, 9);
                // ToDictionary throws on a repeated tag, so the equality below also proves the old
                // attribute references were replaced rather than added to.
                var values = redrawn.AttributeCollection.Cast<ObjectId>()
                    .Select(id => (AttributeReference)tr.GetObject(id, OpenMode.ForRead))
                    .ToDictionary(a => a.Tag, a => a.TextString);
                Assert.Equal(new Dictionary<string, string> { { "NAME", "Datum B" }, { "NUMBER", "7" } }, values);
            }
        }

        /// <summary>
        /// Two layers are created and only "Used" gets an entity, so the purge should erase
        /// "Unused" alone.
        /// </summary>
        [Fact]
        public void PurgeAll_ErasesTheUnusedLayerOnly()
        {
            var layerIds = new Dictionary<string, ObjectId>();
            foreach (var name in new[] { "Used", "Unused" })
                layerIds[name] = AcadLayer.AutoCreateLayer(name, Database);
            var line = new Line(Point3d.Origin, new Point3d(1, 1, 0)) { LayerId = layerIds["Used"] };
            AddToModelSpace(line);

            AutoCADUtilities.PurgeAll(PurgeType.Layers);

            Assert.True(layerIds["Unused"].IsErased);
            Assert.False(layerIds["Used"].IsErased);
            // Layer 0 holds no entity in this drawing either, yet must not be erased.
            Assert.False(Database.LayerZero.IsErased);
        }

        [Fact]
        public void ViewportRegion_MovedToModelSpaceCoversWhatTheViewportShows()
        {
            // A 100 x 50 viewport at half scale, looking at (50, 50) of model space.
            var viewport = new Viewport { CenterPoint = new Point3d(200, 150, 0), Width = 100, Height = 50, ViewCenter = new Point2d(50, 50), CustomScale = 0.5 };
            AddToModelSpace(viewport);
            using (var autoTransaction = new AutoTransaction(Database))
            {
                var region = AutoCADUtilities.GetRegion(autoTransaction.Transaction, viewport);
                // Worked example: at scale 0.5 the 100 x 50 paper rectangle covers 200 x 100 in
                // model space. Centred on (50, 50), that runs from x = -50 to 150 and from y = 0
                // to 100, as the next two assertions check.
                region.TransformBy(AutoCADUtilities.GetPaperSpaceToModelSpaceTransformationMatrix(viewport));
                var extents = region.GeometricExtents;
                Assert.True(extents.MinPoint.IsEqualTo(new Point3d(-50, 0, 0)), extents.ToString());
                Assert.True(extents.MaxPoint.IsEqualTo(new Point3d(150, 100, 0)), extents.ToString());
            }
        }

        /// <summary>
        /// The ribbon is built in memory, saved as a .cuix file and read into a new
        /// CustomizationSection, so the checks cover what survives the file round trip.
        /// </summary>
        [Fact]
        public void RibbonButtons_RunTheirCommandsAfterTheCuiFileIsSavedAndRead()
        {
            var section = new CustomizationSection();
            var row = section.AddNewTab("TelriRex").AddNewPanel("Drawings").AddNewRibbonRow();
            row.AddNewButton("Add\nBorder", "Add Border", "CTRK_AddBorder", "Adds a border", "RCDATA_Drawing16", "RCDATA_Drawing32");
            row.AddNewSplitButton("Rev Up", RibbonSplitButtonBehavior.DropDownList, RibbonSplitButtonListStyle.List, RibbonButtonStyle.LargeWithText)
                .AddNewButton("This drawing", "Rev Up", "CTRK_RevUp", "Revises this drawing", "RCDATA_RevUp16", "RCDATA_RevUp32");
            var file = Path.Combine(Path.GetTempPath(), "Dravidor.AutoCAD.Tests.cuix");
            section.SaveAs(file);

            var read = new CustomizationSection(file);
            var readRow = read.MenuGroup.RibbonRoot.RibbonPanelSources.Single().Items.Single();
            var macros = read.MenuGroup.MacroGroups[0].MenuMacros;
            // Finds a button's macro by matching its MacroID to a macro's ElementID; Single throws
            // if no macro or several macros share that id.
            string CommandOf(RibbonItem item) => macros.Single(m => m.ElementID == ((RibbonCommandButton)item).MacroID).macro.Command;
            // In AutoCAD macro syntax each ^C cancels a running command before the named command
            // starts.
            Assert.Equal("^C^CCTRK_AddBorder", CommandOf(readRow.Items[0]));
            Assert.Equal("^C^CCTRK_RevUp", CommandOf(((RibbonSplitButton)readRow.Items[1]).Items[0]));
            // The tab's first item must point to the saved panel by that panel's ElementID, or the
            // panel would not be linked to the tab.
            Assert.Equal(read.MenuGroup.RibbonRoot.RibbonPanelSources[0].ElementID, read.MenuGroup.RibbonRoot.RibbonTabSources[0].Items[0].PanelId);
        }

        [Fact]
        public void BlockDoubleClick_GoesToTheHandlerOrElseToTheBlockEditor()
        {
            Autodesk.AutoCAD.ApplicationServices.Document seen = null;
            // The handler records the document it is given and marks the double click handled,
            // which should stop the fallback to BEDIT.
            System.EventHandler<BlockDoubleClickEditEventArgs> handler = (s, e) => { seen = e.Document; e.Handled = true; };
            EntityDoubleClickEdit.DoubleClick += handler;
            try
            {
                Host.RunCommand("SOLVITIX_BEDIT");
            }
            finally
            {
                // DoubleClick is reached through the type name, so it is a static member; removing
                // the handler in finally keeps it from reaching later runs and other tests.
                EntityDoubleClickEdit.DoubleClick -= handler;
            }
            Assert.Same(Document, seen);
            Assert.DoesNotContain("BEDIT\"", Host.Output.ToString());

            Host.RunCommand("SOLVITIX_BEDIT");
            Assert.Contains("Unknown command \"BEDIT\"", Host.Output.ToString());
        }

        [Fact]
        public void JoinSameTypes_JoinsTwoTouchingLinesAndReturns()
        {
            var entities = new DBObjectCollection { new Line(new Point3d(0, 0, 0), new Point3d(10, 0, 0)), new Line(new Point3d(10, 0, 0), new Point3d(10, 10, 0)) };
            var used = new DBObjectCollection();
            var newCurves = new DBObjectCollection();

            // Runs on a task with a 30-second wait, so a join that never returns fails the test
            // instead of hanging the test run.
            var join = Task.Run(() => CurveJoiner.JoinSameTypes(entities, used, newCurves));

            Assert.True(join.Wait(TimeSpan.FromSeconds(30)), "JoinSameTypes did not return");
            // The two lines meet at (10, 0, 0). Both are moved out of entities into used, and a
            // single curve of length 10 + 10 = 20 is produced.
            Assert.Equal(0, entities.Count);
            Assert.Equal(2, used.Count);
            var joined = Assert.IsAssignableFrom<Curve>(Assert.Single(newCurves.Cast<DBObject>()));
            // The distance at the end parameter is the curve's whole length.
            Assert.Equal(20.0, joined.GetDistanceAtParameter(joined.EndParam), 9);
        }

        [Fact]
        public void ZoomTo_WithAUcsCentresTheExtentsInTheViewOfThatUcs()
        {
            var ucs = new CoordinateSystem3d(new Point3d(100, 200, 0), Vector3d.XAxis, Vector3d.YAxis);

            // In the UCS whose origin is (100, 200, 0), the extents run from (0, 0) to (10, 20).
            // Their centre is (5, 10), and with factor 1.0 the view height matches the 20-unit
            // height.
            AcadZoom.ZoomTo(new Extents3d(new Point3d(100, 200, 0), new Point3d(110, 220, 0)), ucs, 1.0);

            var view = Document.Editor.GetCurrentView();
            Assert.Equal(new Point3d(100, 200, 0), view.Target);
            Assert.True(view.CenterPoint.IsEqualTo(new Point2d(5, 10)), view.CenterPoint.ToString());
            Assert.Equal(20.0, view.Height, 9);
        }

        [Fact]
        public void IsSelfIntersecting_IsFalseForASquare()
        {
            // The out argument returns the square's segments, one per edge.
            Assert.False(AcadCurve.IsSelfIntersecting(Square(100), out DBObjectCollection segments));
            Assert.Equal(4, segments.Count);
        }

        [Fact]
        public void JoinCurves_OfTwoCirclesReturnsACircle()
        {
            var circles = new DBObjectCollection { new Circle(new Point3d(0, 0, 0), Vector3d.ZAxis, 5), new Circle(new Point3d(20, 0, 0), Vector3d.ZAxis, 10) };

            // The circles do not touch: their centres are 20 apart, while the radii 5 and 10 add
            // up to only 15. The test expects the radius-10 circle back.
            var joined = Assert.IsType<Circle>(CurveJoiner.JoinCurves(circles));

            Assert.Equal(10.0, joined.Radius, 9);
        }
    }
}
