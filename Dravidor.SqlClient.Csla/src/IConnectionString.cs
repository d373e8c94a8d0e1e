/*
 * Describes a saved SQL connection target: its location, authentication details and archived flag,
 * plus two methods that render it as text.
 */
using Csla;
using Csla.Core;
using Csla.Rules;
using Dravidor.Business;
using Dravidor.SqlClient;

namespace Dravidor.SqlClient.Csla
{
    /// <summary>
    /// Every property is get-only, so callers cannot change a connection through this interface.
    /// </summary>
    public interface IConnectionString : Dravidor.Business.IHasId
    {
        string FileName { get; }
        string Name { get; }
        string MachineName { get; }
        string InstanceName { get; }
        string DatabaseName { get; }
        bool IntegratedSecurity { get; }
        string UserName { get; }
        string Password { get; }
        bool IsArchived { get; }

        string FormatConnectionString();
        string FormatMachineInstanceDatabase();
    }
}
