/*
 * Adds a LINQ to SQL context helper that deletes by key: it runs every extension stored procedure
 * found for the table's delete name, passing the primary key as the only argument.
 */
using System.Data.Linq;

namespace RalnoVel.TelriRex.Business
{
    internal static class DataBaseDataContextExtensions
    {
        public static void DeleteByExtensionStoredProcedure<T, P>(this DataBaseDataContext db, P primaryKey)
             where T : class
        {
            var tableDefinition = db.GetTableDefinition<T>();

            var tableName = tableDefinition.TableNameWithoutDbo;

            // For example, a table name of Drawing gives the lookup name DrawingDelete.
            var procName = tableName +  "Delete";

            {
                var sprocNames = DataBase.GetExtensionStoredProcedureNames(procName);

                foreach (string sSprocName in sprocNames)
                {
                    db.ExecuteCommand("EXEC " + sSprocName + " {0}", primaryKey);
                }
            }
        }
    }
}
