using System;
using Dravidor.Cooperative.Business;
using Xunit;

namespace Dravidor.Cooperative.WindowsUI.Tests
{
	public class DatabaseUpdaterTests
	{
		/// <summary>
		/// Connecting to an empty database: the program's updater (as CtUIHelper and the AutoCAD
		/// plug-in make it) finds it new, the update creates it from the scripts that ship with the
		/// program, and afterwards it is at the program's version with the administrator to log in
		/// with.
		/// </summary>
		[Fact]
		public void UpdateCreatesAnEmptyDatabase()
		{
			using (new TestDatabase())
			{
				var updater = DatabaseUpdater.NewDatabaseUpdater("TelriRex");
				Assert.True(updater.IsUpdateRequired);
				Assert.False(updater.IsProgramUpdateRequired);

				updater.Update();

				var updated = DatabaseUpdater.NewDatabaseUpdater("TelriRex");
				Assert.False(updated.IsUpdateRequired);
				Assert.False(updated.IsProgramUpdateRequired);
				Assert.Equal(new Version(1, 0, 0, 0), updated.DatabaseVersion);
				Assert.Equal("Administrator", TestDatabase.ExecuteScalar("SELECT UserName FROM dbo.Operator"));
			}
		}

		/// <summary>
		/// A database that a newer program has updated needs no update but a newer program.
		/// </summary>
		[Fact]
		public void NewerDatabaseAsksForAProgramUpdate()
		{
			using (var database = new TestDatabase())
			{
				database.CreateSchema();
				TestDatabase.ExecuteScalar("UPDATE dbo.ProductVersion SET Minor = 1 WHERE Name = N'TelriRex'");

				var updater = DatabaseUpdater.NewDatabaseUpdater("TelriRex");
				Assert.False(updater.IsUpdateRequired);
				Assert.True(updater.IsProgramUpdateRequired);
			}
		}
	}
}
