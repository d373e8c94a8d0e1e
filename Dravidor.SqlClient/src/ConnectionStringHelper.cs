/*
 * Builds SQL Server connection strings from separate settings and parses them back into a
 * ConnectionStringDto. Formatting appends keyword=value pairs joined by semicolons in a fixed
 * order. Parsing splits on semicolons and runs one private scanner per setting. Each scanner walks
 * every segment and takes the first one whose key matches, ignoring case. Parsing also accepts the
 * alternate keys Server, User ID and Password besides the ones formatting writes.
 */
using System;
using System.Text;

namespace Dravidor.SqlClient
{
	public static class ConnectionStringHelper
	{
		/// <summary>
		/// Each key includes its trailing equals sign, so a StartsWith match also covers the
		/// separator and Substring(key.Length) leaves only the value.
		/// </summary>
		public const string DATA_SOURCE = "Data Source=";
		public const string SERVER = "Server=";
		public const string INITIAL_CATALOG = "Initial Catalog=";
		public const string UID = "uid=";
		public const string USER_ID = "User ID=";
		public const string PWD = "pwd=";
		public const string PASSWORD = "Password=";
		public const string INTEGRATED_SECURITY = "Integrated Security=";
		public const string TRUSTED_CONNECTION = "Trusted_Connection=";
		public const string TRUST_SERVER_CERTIFICATE = "TrustServerCertificate=";
		public const string ENCRYPT = "Encrypt=";
		public const string MULTIPLE_ACTIVE_RESULT_SETS = "MultipleActiveResultSets=";

		/// <summary>
		/// Example: ("srv", "inst", "db", false, "u", "p", false, true, false, false) gives Data
		/// Source=srv\inst;Initial
		/// Catalog=db;uid=u;pwd=p;TrustServerCertificate=True;Encrypt=False;MultipleActiveResultSets=False.
		/// </summary>
		public static string FormatConnectionString(
			string machineName,
			string instanceName,
			string databaseName,
			bool integratedSecurity,
			string userName,
			string password,
			bool trustedConnection,
			bool trustServerCertificate,
			bool encrypt,
			bool multipleActiveResultSets)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append(DATA_SOURCE);
			builder.Append(machineName);
			if (!string.IsNullOrEmpty(instanceName))
			{
				builder.Append("\\");
				builder.Append(instanceName);
			}
			builder.Append(";");
			if (!string.IsNullOrEmpty(databaseName))
			{
				builder.Append(INITIAL_CATALOG);
				builder.Append(databaseName);
				builder.Append(";");
			}
			// With integrated security on, no uid/pwd pair is written; with it off, both pairs are
			// written even when the user name or password is empty.
			if (integratedSecurity)
			{
				builder.Append(INTEGRATED_SECURITY);
				builder.Append("True");
			}
			else
			{
				builder.Append(UID);
				builder.Append(userName);
				builder.Append(";");
				builder.Append(PWD);
				builder.Append(password);
			}
			// Trusted_Connection is written only when true, and it adds its own leading semicolon
			// because the security block above ends without one.
			if (trustedConnection)
			{
				builder.Append(";");
				builder.Append(ConnectionStringHelper.TRUSTED_CONNECTION);
				builder.Append(trustedConnection);
			}
			builder.Append(";");
			builder.Append(TRUST_SERVER_CERTIFICATE);
			builder.Append(trustServerCertificate);
			builder.Append(";");
			builder.Append(ENCRYPT);
			builder.Append(encrypt);
			builder.Append(";");
			builder.Append(MULTIPLE_ACTIVE_RESULT_SETS);
			builder.Append(multipleActiveResultSets);
			return builder.ToString();
		}

		/// <summary>
		/// Example: ("srv", "inst", "db") gives srv\inst.db, while an empty or null instance gives
		/// srv\db; both forms use a backslash.
		/// </summary>
		public static string FormatMachineInstanceDatabase(string machineName, string instanceName, string databaseName)
		{
			return !string.IsNullOrEmpty(instanceName)
				? string.Format("{0}\\{1}.{2}", machineName, instanceName, databaseName)
				: string.Format("{0}\\{1}", machineName, databaseName);
		}

		/// <summary>
		/// Returns null for a null or empty input. Each scanner runs on its own, and the first
		/// matching segment wins, so a repeated key resolves to its earliest usable occurrence.
		/// </summary>
		public static ConnectionStringDto LoadConnectionString(string connectionString)
		{
			if (string.IsNullOrEmpty(connectionString))
				return null;
			ConnectionStringDto dto = new ConnectionStringDto();
			// Segments are not trimmed, so a key preceded by whitespace is not recognised.
			string[] values = connectionString.Split(';');
			GetMachineInstanceName(dto, values);
			GetDatabaseName(dto, values);
			GetIntegratedSecurity(dto, values);
			GetUserName(dto, values);
			GetPassword(dto, values);
			GetTrustedConnection(dto, values);
			GetTrustServerCertificate(dto, values);
			GetEncrypt(dto, values);
			GetMultipleActiveResultSets(dto, values);
			return dto;
		}

		private static void GetMachineInstanceName(ConnectionStringDto dto, string[] values)
		{
			foreach (string value in values)
			{
				// Within each segment Data Source is tried before Server, and an empty value
				// counts as absent. Example: Server=srv\inst gives MachineName srv and
				// InstanceName inst; any further backslash parts are ignored.
				string machineInstance = GetString(value, DATA_SOURCE);
				if (machineInstance == string.Empty)
					machineInstance = GetString(value, SERVER);
				if (machineInstance != string.Empty)
				{
					string[] items = machineInstance.Split('\\');
					dto.MachineName = items[0];
					if (items.Length > 1)
						dto.InstanceName = items[1];
					break;
				}
			}
		}

		private static void GetDatabaseName(ConnectionStringDto dto, string[] values)
		{
			foreach (string value in values)
			{
				string databaseName = GetString(value, INITIAL_CATALOG);
				if (databaseName != string.Empty)
				{
					dto.DatabaseName = databaseName;
					break;
				}
			}
		}

		private static void GetIntegratedSecurity(ConnectionStringDto dto, string[] values)
		{
			foreach (string value in values)
			{
				bool? integratedSecurity = GetBool(value, INTEGRATED_SECURITY);
				if (integratedSecurity.HasValue)
				{
					dto.IntegratedSecurity = integratedSecurity.Value;
					break;
				}
			}
		}

		private static void GetUserName(ConnectionStringDto dto, string[] values)
		{
			foreach (string value in values)
			{
				string userName = GetString(value, UID);
				if (userName == string.Empty)
					userName = GetString(value, USER_ID);
				if (userName != string.Empty)
				{
					dto.UserName = userName;
					break;
				}
			}
		}

		private static void GetPassword(ConnectionStringDto dto, string[] values)
		{
			foreach (string value in values)
			{
				string password = GetString(value, PWD);
				if (password == string.Empty)
					password = GetString(value, PASSWORD);
				if (password != string.Empty)
				{
					dto.Password = password;
					break;
				}
			}
		}

		private static void GetTrustedConnection(ConnectionStringDto dto, string[] values)
		{
			foreach (string value in values)
			{
				bool? trusted = GetBool(value, TRUSTED_CONNECTION);
				if (trusted.HasValue)
				{
					dto.TrustedConnection = trusted.Value;
					break;
				}
			}
		}

		private static void GetTrustServerCertificate(ConnectionStringDto dto, string[] values)
		{
			foreach (string value in values)
			{
				bool? trusted = GetBool(value, TRUST_SERVER_CERTIFICATE);
				if (trusted.HasValue)
				{
					dto.TrustServerCertificate = trusted.Value;
					break;
				}
			}
		}

		private static void GetEncrypt(ConnectionStringDto dto, string[] values)
		{
			foreach (string value in values)
			{
				bool? encrypt = GetBool(value, ENCRYPT);
				if (encrypt.HasValue)
				{
					dto.Encrypt = encrypt.Value;
					break;
				}
			}
		}

		private static void GetMultipleActiveResultSets(ConnectionStringDto dto, string[] values)
		{
			foreach (string value in values)
			{
				bool? multipleActiveResultSets = GetBool(value, MULTIPLE_ACTIVE_RESULT_SETS);
				if (multipleActiveResultSets.HasValue)
				{
					dto.MultipleActiveResultSets = multipleActiveResultSets.Value;
					break;
				}
			}
		}

		/// <summary>
		/// Returns an empty string both when the key does not match and when its value is empty, so
		/// callers treat the two cases the same.
		/// </summary>
		private static string GetString(string value, string key)
		{
			if (value.StartsWith(key, StringComparison.OrdinalIgnoreCase))
				return value.Substring(key.Length);
			else
				return string.Empty;
		}

		/// <summary>
		/// Returns null when the key does not match, true only for True in any casing, and false
		/// otherwise, so Integrated Security=SSPI parses as false.
		/// </summary>
		private static bool? GetBool(string value, string key)
		{
			if (value.StartsWith(key, StringComparison.OrdinalIgnoreCase))
			{
				string text = value.Substring(key.Length);
				return text.Equals(true.ToString(), StringComparison.OrdinalIgnoreCase);
			}
			return null;
		}
	}
}
