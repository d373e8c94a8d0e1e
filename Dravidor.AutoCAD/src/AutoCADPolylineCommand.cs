/*
 * Moves polylines between the library's Polyline3D and AutoCAD polylines in model space.
 * DrawPolyline and PickPolyline work as inverses. A frame passed in is treated as a UCS, so
 * drawing maps the vertices from that frame into world coordinates, and picking maps them from
 * world coordinates back into the frame. A null frame leaves the vertices in world coordinates.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Dravidor.Geometry;

namespace Dravidor.AutoCAD
{
    public class AutoCADPolylineCommand : IPolylineCommand
    {
        public static void Initialise()
        {
            PolylineCommand.Instance = new AutoCADPolylineCommand();
        }

        public bool DrawPolyline(Coordinates3D coords, Polyline3D polyline3D, string layer)
        {
            if (polyline3D == null) return false;
            // A polyline needs at least two vertices; with fewer, the method returns false without
            // touching the drawing.
            if (polyline3D.Vertices.Count < 2) return false;

            // The transform is applied to a new Polyline3D built from the input, not to the
            // caller's object.
            Polyline3D newPolyline = new Polyline3D(polyline3D);

            if (coords != null)
            {
                Matrix3D ucsToWcs = coords.UcsToWcs();
                newPolyline.TransformBy(ucsToWcs);
            }

            using (DocumentTransaction autoTransaction = new DocumentTransaction())
            {
                AutoTransaction transaction = autoTransaction.AutoTransaction;
                Polyline acadPolyline = PolylineConverter.AsAcadPolyline(newPolyline);
                // The conversion can return null, in which case nothing is added to the drawing.
                if (acadPolyline == null) return false;
                acadPolyline.LayerId = AcadLayer.AutoCreateLayer(layer, transaction.Database);
                // Success means model space returned a valid ObjectId for the new entity.
                return transaction.AddToModelSpace(acadPolyline).IsValid;
            }
        }

        public bool PickPolyline(Coordinates3D coords, out Polyline3D polyline3D, string prompt)
        {
            polyline3D = null;
            using (new DocumentLocker())
            {
                Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
                PromptEntityOptions entityOptions = new PromptEntityOptions(prompt);
                entityOptions.SetRejectMessage(prompt);
                // Passing false accepts Polyline and classes derived from it, not only exact
                // matches.
                entityOptions.AddAllowedClass(typeof(Polyline), false);
                PromptEntityResult entityResult = editor.GetEntity(entityOptions);
                if (entityResult.Status != PromptStatus.OK) return false;

                using (AutoTransaction autoTransaction = new AutoTransaction())
                {
                    Transaction transaction = autoTransaction.Transaction;
                    DBObject dbObject = transaction.GetObject(entityResult.ObjectId, OpenMode.ForRead);
                    Polyline polyline = dbObject as Polyline;
                    // The out value stays null whenever the method returns false.
                    if (polyline == null) return false;
                    polyline3D = PolylineConverter.AsPolyline3D(polyline);

                    if (coords != null)
                    {
                        Matrix3D wcsToUcs = coords.WcsToUcs();
                        polyline3D.TransformBy(wcsToUcs);
                    }
                }

                return true;
            }
        }
    }
}
