/*
 * Extension methods append a value to an AutoCAD ResultBuffer in one call and return the
 * TypedValue that was appended. The DxfCode overload casts the enum to its integer code and hands
 * off to the int overload, which builds and appends the value.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Dravidor.AutoCAD;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using ApplicationService = Autodesk.AutoCAD.ApplicationServices.Application;

namespace RalnoVel.TelriRex.AutoCAD;

public static class AutoCADExtensions
{
    public static TypedValue Add(this ResultBuffer resultBuffer, DxfCode dxfCode, object value)
    {
        return resultBuffer.Add((int)dxfCode, value);
    }

    public static TypedValue Add(this ResultBuffer resultBuffer, int typeCode, object value)
    {
        var typeValue = new TypedValue(typeCode, value);

        resultBuffer.Add(typeValue);

        // Returning the appended value lets callers keep it without building it again.
        return typeValue;
    }
}
