/*
 * Plain holder for the parts of a SQL Server connection string; string properties start empty
 * rather than null and flags start false, which are the values kept when parsing finds no matching
 * key.
 */
namespace Dravidor.SqlClient
{
    public class ConnectionStringDto
    {
        public string MachineName { get; set; } = string.Empty;
        public string InstanceName { get; set; } = string.Empty;
        public string DatabaseName { get; set; } = string.Empty;
        public bool IntegratedSecurity { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public bool TrustedConnection { get; set; }
        public bool TrustServerCertificate { get; set; }
        public bool Encrypt { get; set; }
        public bool MultipleActiveResultSets { get; set; }
    }
}
