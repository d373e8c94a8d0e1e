using System.CodeDom.Compiler;
using System.Diagnostics;
using Microsoft.Office.Tools.Ribbon;

namespace RalnoVel.TelriRex.PowerPointAddIn
{
  [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), DebuggerNonUserCode]
  internal sealed class ThisRibbonCollection : RibbonCollectionBase
  {
    internal PowerPointAddIn.Ribbon Ribbon
    {
      get { return GetRibbon<Ribbon>(); }
    }

    internal ThisRibbonCollection(RibbonFactory factory)
      : base(factory)
    {
    }
  }
}
