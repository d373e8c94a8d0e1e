/*
 * Gives typed access to the add-in's Ribbon instance, held by RibbonCollectionBase and built from
 * the factory passed to the constructor.
 */
namespace RalnoVel.TelriRex.PowerPointAddIn
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal Ribbon Ribbon
        {
            get
            {
                // GetRibbon<Ribbon> returns the collection's instance of this ribbon type.
                return this.GetRibbon<Ribbon>();
            }
        }
        
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : 
                base(factory)
        {
        }
    }
}
