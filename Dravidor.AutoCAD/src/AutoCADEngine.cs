/*
 * Registers the AutoCAD implementation of the CAD engine. Redraw and regeneration requests go to
 * the active document, and the engine reports a fixed host year.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Dravidor.Geometry;
using System.Runtime.CompilerServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Dravidor.AutoCAD
{
    public class AutoCADEngine : ICADEngine
    {
        #region Fields

        public const string ACAD_YEAR = "2021";

        #endregion Fields

        #region Methods

        public static void Initialise()
        {
            CADEnvironment.Instance = new AutoCADEngine();
        }

        public void Redraw()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            // Pending transaction graphics are flushed first, so the screen update that follows
            // shows them.
            doc.TransactionManager.FlushGraphics();
            doc.Editor.UpdateScreen();
        }

        public void Regen()
        {
            Application.DocumentManager.MdiActiveDocument.Editor.Regen();
        }

        #endregion Methods

        public string HostAppYear
        { get { return ACAD_YEAR; } }
    }
}
