using System.Threading.Tasks;
using Dravidor.SqlClient.Csla;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The connection of the cooperative programs: the current connection and the saved list of
    /// company "Softbiz", product "Cooperative" (the names FormMain gives the connection list).
    /// </summary>
    public static class ConnectionStringHelper
    {
        public const string COMPANY_NAME = "Softbiz";
        public const string PRODUCT_NAME = "Cooperative";

        private static readonly object s_lock = new object();

        /// <summary>
        /// Created on first use from the saved current connection; InvalidateCurrentConnectionStringInstance
        /// makes the next use read it again.
        /// </summary>
        public static CurrentConnectionString CurrentConnectionStringInstance
        {
            get
            {
                lock (s_lock)
                {
                    if (!CurrentConnectionString.InstanceExists)
                        CurrentConnectionString.CreateInstance(COMPANY_NAME, PRODUCT_NAME);
                    return CurrentConnectionString.Instance;
                }
            }
        }

        public static void InvalidateCurrentConnectionStringInstance()
        {
            lock (s_lock)
            {
                CurrentConnectionString.CreateInstance(COMPANY_NAME, PRODUCT_NAME);
            }
        }

        /// <summary>
        /// The formatted current connection string; empty when no connection has been chosen.
        /// </summary>
        public static string ConnectionString
        {
            get { return CurrentConnectionStringInstance.FormattedConnectionString; }
        }

        public static ConnectionStringList GetConnectionStringList()
        {
            return ConnectionStringList.GetList(COMPANY_NAME, PRODUCT_NAME);
        }

        public static async Task<ConnectionStringList> GetConnectionStringListAsync()
        {
            return await ConnectionStringList.GetListAsync(COMPANY_NAME, PRODUCT_NAME);
        }
    }
}
