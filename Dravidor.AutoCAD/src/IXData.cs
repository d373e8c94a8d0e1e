/*
 * Contract exposing an ObjectId and a SetXData method that takes a DBObject.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    public interface IXData
    {
        ObjectId ObjectId { get; }
        void SetXData(DBObject obj);
    }
}
