/*
 * Runs the dbo.CompanyGet stored procedure for one company id over the connection of an Entity
 * Framework context, and wraps the resulting reader in a CompanySummary. The caller builds the
 * command with the id, runs it through the data portal, and then reads CompanySummary, which stays
 * null until DataPortal_Execute completes.
 */
using System;
using Csla;
using Dravidor.Cooperative.Business;
using Csla.Data.EF6;
using Dravidor.Cooperative.DalEf;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class CommandGetCompanySummary : CommandBase<CommandGetCompanySummary>
    {
        private Guid m_id;

        public CompanySummary CompanySummary { get; private set; }

        public CommandGetCompanySummary(Guid id)
        {
            m_id = id;
            this.CompanySummary = null;
        }

        protected override void DataPortal_Execute()
        {
            using (DbContextManager<EfDbContext> ctx =
      DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext dbContext = ctx.DbContext;

                var command = dbContext.Database.Connection.CreateCommand();

                command.CommandText = "dbo.CompanyGet @id";

                var parameter = command.CreateParameter();
                parameter.ParameterName = "@id";
                // The id travels as a parameter value rather than being spliced into the command
                // text.
                parameter.Value = m_id;
                command.Parameters.Add(parameter);

                try
                {
                    // ExecuteReader needs an open connection, so it is opened here; the finally
                    // block closes it even when reading or building the summary throws.
                    dbContext.Database.Connection.Open();

                    var dr = command.ExecuteReader();

                    var ecd = new DalEfCompanyData(dbContext, dr);

                    CompanySummary = new CompanySummary(ecd);
                }
                finally
                {
                    dbContext.Database.Connection.Close();
                }
            }
        }
    }
}
