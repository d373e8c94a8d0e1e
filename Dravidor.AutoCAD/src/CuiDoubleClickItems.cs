/*
 * Named list of double-click bindings that callers fill, for example through
 * AddCuiDoubleClickItems.
 */
using System.Collections.Generic;

namespace Dravidor.AutoCAD
{
	public class CuiDoubleClickItems : List<ICuiDoubleClick>
	{
		public CuiDoubleClickItems() { }
	}
}
