/*
 * Contract for types that receive an AutoCAD Document through a single SetDocument call.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Dravidor.AutoCAD;

namespace Dravidor.AutoCAD
{
    public interface IDocumentData
    {
        void SetDocument(Document document);
    }
}
