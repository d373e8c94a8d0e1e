namespace RalnoVel.TelriRex.ExcelAddIn
{
    /// <summary>
    /// The add-in's shared objects, as the add-in runtime's generated Globals holds them: the add-in, the
    /// factory it was made with, and its ribbons. Each is set once, when the add-in loads.
    /// </summary>
    internal sealed class Globals
    {
        private Globals()
        {
        }

        private static RalnoVel.TelriRex.ExcelAddIn.ThisAddIn _ThisAddIn;

        private static Microsoft.Office.Tools.Factory _factory;

        private static ThisRibbonCollection _ThisRibbonCollection;

        internal static RalnoVel.TelriRex.ExcelAddIn.ThisAddIn ThisAddIn
        {
            get
            {
                return _ThisAddIn;
            }
            set
            {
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

        internal static Microsoft.Office.Tools.Factory Factory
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
                if ((_ThisRibbonCollection == null))
                {
                    _ThisRibbonCollection = new ThisRibbonCollection(Globals.Factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }
    }
}
