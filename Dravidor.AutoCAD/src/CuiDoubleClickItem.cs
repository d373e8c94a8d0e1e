/*
 * Immutable binding for one double-click entry. It holds the object name and DXF name it applies
 * to, plus the command name, help text and macro that the CUI double-click setup looks up or
 * creates.
 */
using Autodesk.AutoCAD.Customization;

namespace Dravidor.AutoCAD
{
	public class CuiDoubleClickItem : ICuiDoubleClick
	{
		public string ObjectName { get; private set; }

		public string ObjectDxfName { get; private set; }

		public string CommandName { get; private set; }

		public string CommandDescription { get; private set; }

		public string CommandMacro { get; private set; }

		public CuiDoubleClickItem(string objectName, string objectDxfName, string commandName, string commandDescription, string commandMacro)
		{
			ObjectName = objectName;
			ObjectDxfName = objectDxfName;
			CommandName = commandName;
			CommandDescription = commandDescription;
			CommandMacro = commandMacro;
		}
	}
}
