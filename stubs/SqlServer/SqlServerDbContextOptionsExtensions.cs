// Stand-in for the SQL Server provider of EF Core (Microsoft.EntityFrameworkCore.SqlServer):
// UseSqlServer hands the context to EF Core's SQLite provider over the stand-in SqlConnection,
// which runs the SQL Server dialect on a SQLite file per database name.
using System;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Microsoft.EntityFrameworkCore
{
	public static class SqlServerDbContextOptionsExtensions
	{
		public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString, Action<SqlServerDbContextOptionsBuilder> sqlServerOptionsAction = null)
		{
			optionsBuilder.UseSqlite(new SqlConnection(connectionString), sqliteOptions =>
			{
				if (sqlServerOptionsAction != null)
					sqlServerOptionsAction(new SqlServerDbContextOptionsBuilder(sqliteOptions));
			});
			// The stand-in connection joins the ambient transaction itself (see SqlConnection.Open),
			// so EF Core's warning that SQLite does not is of no concern here.
			optionsBuilder.ConfigureWarnings(warnings => warnings.Ignore(RelationalEventId.AmbientTransactionWarning));
			return optionsBuilder;
		}

		public static DbContextOptionsBuilder<TContext> UseSqlServer<TContext>(this DbContextOptionsBuilder<TContext> optionsBuilder, string connectionString, Action<SqlServerDbContextOptionsBuilder> sqlServerOptionsAction = null)
			where TContext : DbContext
		{
			return (DbContextOptionsBuilder<TContext>)UseSqlServer((DbContextOptionsBuilder)optionsBuilder, connectionString, sqlServerOptionsAction);
		}
	}
}

namespace Microsoft.EntityFrameworkCore.Infrastructure
{
	/// <summary>
	/// Stand-in for the SQL Server provider's options builder.
	/// </summary>
	public class SqlServerDbContextOptionsBuilder
	{
		readonly SqliteDbContextOptionsBuilder m_sqliteOptions;

		internal SqlServerDbContextOptionsBuilder(SqliteDbContextOptionsBuilder sqliteOptions)
		{
			m_sqliteOptions = sqliteOptions;
		}

		public SqlServerDbContextOptionsBuilder CommandTimeout(int? commandTimeout)
		{
			m_sqliteOptions.CommandTimeout(commandTimeout);
			return this;
		}
	}
}
