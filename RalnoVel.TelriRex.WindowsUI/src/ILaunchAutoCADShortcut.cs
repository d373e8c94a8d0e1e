/*
 * An internal contract for windows that offer one action launching an AutoCAD shortcut.
 */
namespace RalnoVel.TelriRex.WindowsUI
{
	internal interface ILaunchAutoCADShortcut
	{
		void LaunchAutoCADShortcut();
	}
}
