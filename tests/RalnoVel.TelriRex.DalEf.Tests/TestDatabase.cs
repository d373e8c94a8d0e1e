/*
 * Builds a fresh, uniquely named database for each test by running the Schema, Procedures and Seed
 * scripts embedded in the EfDbContext assembly, in that order. Construction fails the test if any
 * script run returns entries. The static constructor points TELRIREX_DATA at one temporary folder
 * per test run, before any instance is made.
 */
using System;
using System.IO;
using Dravidor.Data.Ef;
using Xunit;

namespace RalnoVel.TelriRex.DalEf.Tests
{
	/// <summary>
	/// A new database made by the scripts that ship with RalnoVel.TelriRex.DalEf, in a data folder
	/// of the test run; deleted with the test.
	/// </summary>
	public sealed class TestDatabase : IDisposable
	{
		/// <summary>
		/// One folder serves the whole run; Dispose deletes only the files whose names start with
		/// this instance's database name.
		/// </summary>
		static readonly string s_dataFolder = Path.Combine(Path.GetTempPath(), "TelriRexDalEfTests-" + Guid.NewGuid().ToString("N"));

		static TestDatabase()
		{
			Environment.SetEnvironmentVariable("TELRIREX_DATA", s_dataFolder);
		}

		readonly string m_name = "Test" + Guid.NewGuid().ToString("N");

		public TestDatabase()
		{
			ConnectionString = @"Data Source=.\RalnoVel;Initial Catalog=" + m_name + ";Integrated Security=True";
			using (var context = NewContext())
			{
				foreach (var script in new[] { "Schema", "Procedures", "Seed" })
					Assert.Empty(DatabaseScriptRunnerBase.RunScript(context, ReadScript(script), false));
			}
		}

		public string ConnectionString { get; private set; }

		public EfDbContext NewContext()
		{
			return new EfDbContext(ConnectionString);
		}

		static string ReadScript(string name)
		{
			using (var stream = typeof(EfDbContext).Assembly.GetManifestResourceStream("RalnoVel.TelriRex.DalEf.Scripts." + name + ".sql"))
			using (var reader = new StreamReader(stream))
				return reader.ReadToEnd();
		}

		public void Dispose()
		{
			foreach (var file in Directory.GetFiles(s_dataFolder, m_name + ".*"))
				File.Delete(file);
		}
	}
}
