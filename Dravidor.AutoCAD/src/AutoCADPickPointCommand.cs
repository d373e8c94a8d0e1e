/*
 * Wraps the editor's point and distance prompts behind IPickPointCommand, holding a document lock
 * during each prompt and converting picked points to the library's Point3D. Each method returns
 * null instead of a value when the prompt ends with any status other than OK, such as a cancel, so
 * callers must check for null.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Dravidor.Geometry;

namespace Dravidor.AutoCAD
{
    public class AutoCADPickPointCommand : IPickPointCommand
    {
        public static void Initialise()
        {
            PickPointCommand.Instance = new AutoCADPickPointCommand();
        }

        public Point3D PickPoint(string prompt)
        {
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            using (new DocumentLocker())
            {
                PromptPointOptions options = new PromptPointOptions(prompt);
                PromptPointResult result = editor.GetPoint(options);
                if (result.Status != PromptStatus.OK)
                    return null;
                return result.Value.AsPoint3D();
            }
        }

        public Point3D PickSecondPoint(Point3D firstPoint, string prompt)
        {
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            using (new DocumentLocker())
            {
                PromptPointOptions options = new PromptPointOptions(prompt);
                options.UseBasePoint = true;
                // The first point becomes the base of a dashed rubber-band line, so the user sees
                // the segment while picking the second point.
                options.BasePoint = firstPoint.AsAcadPoint3d();
                options.UseDashedLine = true;
                PromptPointResult result = editor.GetPoint(options);
                if (result.Status != PromptStatus.OK)
                    return null;
                return result.Value.AsPoint3D();
            }
        }

        public double? PickDistance(string prompt)
        {
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            using (new DocumentLocker())
            {
                PromptDistanceOptions options = new PromptDistanceOptions(prompt);
                // The nullable double lets a cancelled distance prompt be told apart from a
                // distance of zero.
                PromptDoubleResult result = editor.GetDistance(options);
                if (result.Status != PromptStatus.OK)
                    return null;
                return result.Value;
            }
        }
    }
}
