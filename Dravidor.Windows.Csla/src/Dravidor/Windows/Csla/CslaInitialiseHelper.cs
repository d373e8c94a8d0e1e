/*
 * Sets up a Windows CSLA application: switches CSLA property-changed notification to the Windows
 * mode, runs the shared initialisation, then creates the auto-filter column settings store and
 * registers it under the product name so grids can find it.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System.Drawing;
using System.Reflection;

namespace Dravidor.Windows.Csla
{
	public static class CslaInitialiseHelper
	{
		public static void Initialise(Assembly assembly, Icon icon)
		{
			string companyName = assembly.GetCompany();
			string productName = assembly.GetProduct();

			Initialise(companyName, productName, icon);
		}

		public static void Initialise(string companyName, string productName, Icon icon)
		{
			CslaHelper.SetApplicationContextPropertyChangedModeWindows();

			InitialiseHelper.Initialise(companyName, productName, icon);

			SettingsAutoFilterColumn autoFilterColumn = new SettingsAutoFilterColumn(companyName, productName, "AutoFilterColumn", ".config");
			SettingsAutoFilterColumn.RegisterInstance(productName, autoFilterColumn);
		}
	}
}
