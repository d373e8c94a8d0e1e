using Autodesk.AutoCAD.PlottingServices;
using Dravidor.Windows;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Plug-in entry point; the Initialize and Terminate hooks are left empty here.
    /// </summary>
    public class Commands : Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        // This method is called automatically when you attach your plug-in
        public void Initialize()
        {
        }

        // This method is called automatically when you detach your plug-in
        public void Terminate()
        {
        }

        [Autodesk.AutoCAD.Runtime.CommandMethod("Dravidor", "SBZ_HELLO", Autodesk.AutoCAD.Runtime.CommandFlags.Modal)]
        public void SayHello()
        {
            FormMessage.Show("Hello from Dravidor");
        }
    }
}
