// Stand-in for AutoCAD: Autodesk.AutoCAD.Internal.Utils (the stand-in has no drawing window to focus).
namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        public static void SetFocusToDwgView() { }
    }
}
