/*
 * Declares an empty class; it holds no fields, properties or methods.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Dravidor.AutoCAD;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace RalnoVel.TelriRex.AutoCAD
{
  class Component
  {
  }
}
