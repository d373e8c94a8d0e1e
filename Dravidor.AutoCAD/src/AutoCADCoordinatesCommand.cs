/*
 * Lets the user define a coordinate frame in the drawing by picking an origin, a point on the X
 * axis and, optionally, a point towards the Y axis. Initialise registers this class as the command
 * behind CoordinatesCommand. Picks arrive in the current UCS and are moved into world coordinates
 * with the UCS matrix before the axes are built. Each picking stage asks again on degenerate input
 * and stops with null on cancel, so the caller gets either a complete frame or null. While
 * prompting, any frame passed in is added to a TransientEntities set that lives only as long as
 * the prompts.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Dravidor.Geometry;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Dravidor.AutoCAD
{
    public class AutoCADCoordinatesCommand : ICoordinatesCommand
    {
        public static void Initialise()
        {
            CoordinatesCommand.Instance = new AutoCADCoordinatesCommand();
        }

        /// <summary>
        /// Overload that shows no existing frame while picking.
        /// </summary>
        public Coordinates3D PickCoordinates(string originPrompt, string xAxisPrompt, string yAxisPrompt)
        {
            return PickCoordinates(null, originPrompt, xAxisPrompt, yAxisPrompt);
        }

        public Coordinates3D PickCoordinates(Coordinates3D coords, string originPrompt, string xAxisPrompt,
            string yAxisPrompt)
        {
            Coordinates3D result = null;
            // Every early return below leaves through this using block, so the document lock is
            // also released when the user cancels.
            using (new DocumentLocker())
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Editor editor = doc.Editor;
                Matrix3d ucs = editor.CurrentUserCoordinateSystem;
                Matrix3d inverse = ucs.Inverse();
                Vector3d normal = Vector3d.ZAxis.TransformBy(inverse);
                
                using (TransientEntities transients = new TransientEntities())
                {
                    // A frame is shown only when one is passed in; with null, a new frame is
                    // picked from scratch.
                    if (coords != null)
                        transients.Add(coords, null, true);

                    PromptPointOptions originPointOptions = new PromptPointOptions(originPrompt);
                    PromptPointResult originPointResult = editor.GetPoint(originPointOptions);
                    // Any status other than OK, such as a cancel, ends the command with null.
                    if (originPointResult.Status != PromptStatus.OK)
                        return result;

                    while (true)
                    {
                        PromptPointOptions xAxisPointOptions = new PromptPointOptions(xAxisPrompt);
                        xAxisPointOptions.UseDashedLine = true;
                        xAxisPointOptions.UseBasePoint = true;
                        // The rubber band starts at the picked origin, which is still in UCS
                        // coordinates, as the base point expects.
                        xAxisPointOptions.BasePoint = originPointResult.Value;
                        PromptPointResult xAxisPointResult = editor.GetPoint(xAxisPointOptions);
                        if (xAxisPointResult.Status != PromptStatus.OK)
                            return result;

                        // A point equal to the origin would give a zero-length X axis, so the user
                        // is asked again.
                        if (originPointResult.Value.IsEqualTo(xAxisPointResult.Value))
                            continue;

                        // GetPoint returns UCS coordinates, and transforming by the UCS matrix
                        // gives world coordinates, so the frame is stored in WCS.
                        Point3d origin = originPointResult.Value.TransformBy(ucs);
                        Point3d xAxisPoint = xAxisPointResult.Value.TransformBy(ucs);
                        Vector3d xAxisVector = xAxisPoint - origin;
                        Vector3d xAxis = xAxisVector.GetNormal();

                        // The Y prompt has its own loop, so a bad Y pick asks again only for Y;
                        // the continue statements inside the switch apply to this loop.
                        while (true)
                        {
                            PromptPointOptions yAxisPointOptions = new PromptPointOptions(yAxisPrompt);
                            yAxisPointOptions.UseDashedLine = true;
                            yAxisPointOptions.UseBasePoint = true;
                            yAxisPointOptions.BasePoint = originPointResult.Value;
                            // Pressing Enter is allowed and gives PromptStatus.None, which selects
                            // a default Y axis.
                            yAxisPointOptions.AllowNone = true;
                            PromptPointResult yAxisPointResult = editor.GetPoint(yAxisPointOptions);
                            Vector3d yAxis;
                            switch (yAxisPointResult.Status)
                            {
                                case PromptStatus.None:
                                    {
                                        // With no Y pick, Y is the world Z axis crossed with X,
                                        // which turns X 90 degrees about Z; for X = (1,0,0) this
                                        // gives (0,1,0).
                                        Vector3d halfBoxVector = Vector3d.ZAxis;
                                        halfBoxVector = halfBoxVector.CrossProduct(xAxis);
                                        yAxis = halfBoxVector.GetNormal();
                                        break;
                                    }
                                case PromptStatus.OK:
                                    {
                                        if (originPointResult.Value.IsEqualTo(yAxisPointResult.Value))
                                            continue;

                                        // Like the X axis, this difference is taken in world
                                        // coordinates.
                                        Vector3d temp = yAxisPointResult.Value.TransformBy(ucs) - origin;
                                        yAxis = temp.GetNormal();

                                        // A Y direction along X, in either sense, cannot span a
                                        // plane with it, so the user is asked again.
                                        if (yAxis.IsParallelTo(xAxis))
                                            continue;

                                        break;
                                    }
                                // A cancel or any other status abandons the whole pick and returns
                                // null.
                                default:
                                    return result;
                            }

                            Coordinates3D newCoords = new Coordinates3D();
                            newCoords.Origin = GeometryExtensions.AsPoint3D(origin);
                            newCoords.XAxis = GeometryExtensions.AsVector3D(xAxis);
                            newCoords.YAxis = GeometryExtensions.AsVector3D(yAxis);
                            // Z is X cross Y, and Y is then rebuilt as Z cross X, so Y ends up
                            // exactly perpendicular to X even when the picked point was not. For X
                            // = (1,0,0) and a picked Y of (1,1,0)/√2, Z becomes (0,0,1) and Y
                            // becomes (0,1,0).
                            newCoords.ZAxis = newCoords.XAxis.CrossProduct(newCoords.YAxis).GetNormal();
                            newCoords.YAxis = newCoords.ZAxis.CrossProduct(newCoords.XAxis).GetNormal();
                            result = newCoords;
                            break;
                        }

                        // Reached only after a frame was built; this leaves the X loop.
                        break;
                    }
                }
            }

            return result;
        }
    }
}
