/*
 * Holds process-wide static references to the add-in instance, the Word application factory and
 * the ribbon collection. The add-in and factory each accept one stored value, and the ribbon
 * collection is built lazily from the factory, so Factory must be set before Ribbons is first
 * read.
 */
using Office = Microsoft.Office.Core;
using System;

namespace RalnoVel.TelriRex.WordAddIn
{
    [System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
    internal sealed class Globals
    {
        
        /// <summary>
        /// Private so no instance can be made; everything is reached through the static members.
        /// </summary>
        private Globals()
        {
        }
        
        private static RalnoVel.TelriRex.WordAddIn.ThisAddIn _ThisAddIn;
        
        private static Microsoft.Office.Tools.Word.ApplicationFactory _factory;
        
        private static ThisRibbonCollection _ThisRibbonCollection;

        internal static RalnoVel.TelriRex.WordAddIn.ThisAddIn ThisAddIn
        {
            get
            {
                return _ThisAddIn;
            }
            set
            {
                // Assignment succeeds only while the field is still null; once a value is stored,
                // any later set throws NotSupportedException.
                if ((_ThisAddIn == null))
                {
                    _ThisAddIn = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static Microsoft.Office.Tools.Word.ApplicationFactory Factory
        {
            get
            {
                return _factory;
            }
            set
            {
                if ((_factory == null))
                {
                    _factory = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                // Built on first read and cached afterwards; if Factory is still null here, the
                // GetRibbonFactory call throws.
                if ((_ThisRibbonCollection == null))
                {
                    _ThisRibbonCollection = new ThisRibbonCollection(Globals.Factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }
    }
}
