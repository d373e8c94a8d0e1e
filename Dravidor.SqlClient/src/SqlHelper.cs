/*
 * Lists local SQL Server instance names from the registry, returning null on any failure such as a
 * missing key, and tests a connection string by opening and closing a connection, letting failures
 * throw.
 */
using Microsoft.Win32;
using Microsoft.Data.SqlClient;

namespace Dravidor.SqlClient
{
	public static class SqlHelper
	{
		public static string[] TryGetLocalInstanceNames()
		{
			try
			{
				return Registry.LocalMachine
					.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL")
					.GetValueNames();
			}
			catch
			{
				return null;
			}
		}

		public static void TestConnectionString(string connectionString)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
				connection.Open();
		}
	}
}
