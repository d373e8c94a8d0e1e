/*
 * Remembers operator password hashes in a typed dataset held by SettingsBase, keyed by database
 * name and operator id together. Add and Remove edit only that in-memory table.
 * GetOperatorPasswordsAsync joins one database's rows with the Operators table to attach user
 * names. A null database name is read as an empty string everywhere, so stored rows and lookups
 * always agree.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The password hashes the operators of this user chose to remember at log-in, per database
    /// (ConnectionStringHelper's MachineInstanceDatabase), one cached instance for the process.
    /// Add and remove change the list in memory; Save writes it.
    /// </summary>
    public class SettingsOperatorPassword : Dravidor.Business.SettingsBase<DsSettingsOperatorPassword>
    {
        private static SettingsOperatorPassword s_instance;

        public static SettingsOperatorPassword Instance
        {
            get
            {
                // The instance is created on first access. After InvalidateInstance, the next
                // access constructs a new object.
                if (s_instance == null)
                    s_instance = new SettingsOperatorPassword();
                return s_instance;
            }
        }

        public static void InvalidateInstance()
        {
            s_instance = null;
        }

        public SettingsOperatorPassword()
            : base("TeldaLin Software", "TelriRex", "OperatorPassword", ".config")
        {
        }

        /// <summary>
        /// Any exception is dumped and swallowed, so failing to remember a password never stops the
        /// caller.
        /// </summary>
        public static void TryAddOperatorPassword(string machineInstanceDatabase, Guid id, string passwordHash)
        {
            try
            {
                Instance.AddOperatorPassword(machineInstanceDatabase, id, passwordHash);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        /// <summary>
        /// Exceptions are handled as in TryAddOperatorPassword.
        /// </summary>
        public static void TryRemoveOperatorPassword(string machineInstanceDatabase, Guid id)
        {
            try
            {
                Instance.RemoveOperatorPassword(machineInstanceDatabase, id);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        /// <summary>A second add for the same operator and database replaces the hash.</summary>
        public void AddOperatorPassword(string machineInstanceDatabase, Guid id, string passwordHash)
        {
            var table = m_dataSet.OperatorPassword;
            // This is a lookup on the table's two-column key, with the database name normalised
            // the same way it is stored.
            var row = table.FindByMachineInstanceDatabaseId(machineInstanceDatabase ?? string.Empty, id);
            if (row == null)
            {
                row = table.NewOperatorPasswordRow();
                row.MachineInstanceDatabase = machineInstanceDatabase ?? string.Empty;
                row.Id = id;
                // A null hash is stored as an empty string.
                row.PasswordHash = passwordHash ?? string.Empty;
                table.AddOperatorPasswordRow(row);
            }
            else
                row.PasswordHash = passwordHash ?? string.Empty;
        }

        public void RemoveOperatorPassword(string machineInstanceDatabase, Guid id)
        {
            var table = m_dataSet.OperatorPassword;
            var row = table.FindByMachineInstanceDatabaseId(machineInstanceDatabase ?? string.Empty, id);
            // Removing an entry that does not exist does nothing.
            if (row != null)
                table.Rows.Remove(row);
        }

        /// <summary>
        /// The remembered passwords of the database with the operators' user names, read from the
        /// database; operators that no longer exist are left out.
        /// </summary>
        public async Task<OperatorPasswords> GetOperatorPasswordsAsync(string machineInstanceDatabase)
        {
            // Ids are unique within one database, because rows are keyed by database and id
            // together, so ToDictionary never meets a duplicate key.
            var saved = m_dataSet.OperatorPassword.Rows.Cast<DsSettingsOperatorPassword.OperatorPasswordRow>()
                .Where(r => r.MachineInstanceDatabase == (machineInstanceDatabase ?? string.Empty))
                .ToDictionary(r => r.Id, r => r.PasswordHash);
            var result = new OperatorPasswords();
            // With nothing saved, the database is not queried at all.
            if (saved.Count == 0)
                return result;
            var ids = saved.Keys.ToArray();
            // The synchronous EF query runs on a pool thread, off the caller's thread.
            var names = await Task.Run(() =>
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                    return ctx.Operators.Where(o => ids.Contains(o.Id)).Select(o => new { o.Id, o.UserName }).ToArray();
            });
            // Only operators still found in the database are returned, ordered by user name. For
            // example, with saved ids {A, B} where only A still exists, the result holds A alone,
            // and B's row stays in the settings.
            foreach (var n in names.OrderBy(n => n.UserName))
                result.Add(n.Id, n.UserName, saved[n.Id]);
            return result;
        }
    }
}
