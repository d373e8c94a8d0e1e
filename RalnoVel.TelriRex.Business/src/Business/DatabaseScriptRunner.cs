/*
 * Runs a database script file through the base runner on an EfDbContext built from the current
 * connection string. CtSettings.InvalidateCache is called only after the base OnDoWork returns; if
 * the base throws, the cache is left as it was.
 */
using System;
using System.ComponentModel;
using RalnoVel.TelriRex.DalEf;
using Microsoft.EntityFrameworkCore;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DatabaseScriptRunner : Dravidor.Data.Ef.DatabaseScriptRunnerBase
    {

        public DatabaseScriptRunner(string fileName, bool continueOnError) : base(fileName, continueOnError)
        {
        }

        protected override DbContext NewDbContext()
        {
            return new EfDbContext(ConnectionStringHelper.ConnectionString);
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);

            CtSettings.InvalidateCache();
        }
    }
}
