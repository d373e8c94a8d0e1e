/*
 * Holds process-wide static settings. The static constructor sets defaults before first use: the
 * company and product path, the product name, and empty instance, database and password values.
 * ExeName stays null until it is set.
 */
using System;

namespace Dravidor.SqlServerTools.Business
{
	public static class Configuration
	{
		public static string CompanyBackslashProduct { get; set; }
		public static string ExeName { get; set; }
		public static string ProductName { get; set; }

		public static string InstanceName { get; set; }
		public static string DatabaseName { get; set; }
		public static string Password { get; set; }

		static Configuration()
		{
			CompanyBackslashProduct = @"Dravidor\SQL Server Tools";
			ProductName = @"SQL Server Tools";
			InstanceName = String.Empty;
			DatabaseName = String.Empty;
			Password = String.Empty;
		}
	}
}
