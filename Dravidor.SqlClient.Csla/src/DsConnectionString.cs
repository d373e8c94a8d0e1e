/*
 * Defines a typed DataSet holding one ConnectionString table, whose columns carry a saved
 * connection's fields, and a row class that exposes each column as a typed property.
 * NewConnectionStringRow goes through the overridden NewRowFromBuilder, so every row the table
 * creates is a ConnectionStringRow and the casts in the indexer and row factory hold. Id is the
 * only column without a default, so the caller sets it before AddConnectionStringRow.
 */
using System;
using System.Data;

namespace Dravidor.SqlClient.Csla
{
    /// <summary>
    /// One saved connection string per XML file (ConnectionString.WriteXml, ConnectionStringList):
    /// a single ConnectionString row holding the fields of IConnectionString, the password encrypted in
    /// PasswordHash (older files hold it in clear text in Password).
    /// </summary>
    public class DsConnectionString : DataSet
    {
        public DsConnectionString()
        {
            // DataSetName and Namespace become the root element name and namespace in the
            // DataSet's XML output, so existing files depend on these exact values.
            DataSetName = "DsConnectionString";
            Namespace = "http://tempuri.org/DsConnectionString.xsd";
            Tables.Add(new ConnectionStringDataTable());
        }

        /// <summary>
        /// Looks the table up by the name given to its base constructor; if the two names ever
        /// differ, this returns null.
        /// </summary>
        public ConnectionStringDataTable ConnectionString => (ConnectionStringDataTable)Tables["ConnectionString"];

        public class ConnectionStringDataTable : DataTable
        {
            public ConnectionStringDataTable() : base("ConnectionString")
            {
                // As the primary key, Id may be neither null nor repeated: adding a row whose Id
                // is unset or already present throws.
                Columns.Add("Id", typeof(Guid));
                AddColumn("Name", string.Empty);
                AddColumn("MachineName", string.Empty);
                AddColumn("InstanceName", string.Empty);
                AddColumn("DatabaseName", string.Empty);
                AddColumn("IntegratedSecurity", false);
                AddColumn("UserName", string.Empty);
                AddColumn("Password", string.Empty);
                AddColumn("PasswordHash", string.Empty);
                AddColumn("TrustedConnection", false);
                AddColumn("TrustServerCertificate", false);
                AddColumn("Encrypt", false);
                AddColumn("MultipleActiveResultSets", false);
                AddColumn("IsArchived", false);
                PrimaryKey = new[] { Columns["Id"] };
            }

            /// <summary>
            /// The column type comes from the default's runtime type, so string.Empty makes a
            /// string column and false a bool column; a null default would throw here.
            /// </summary>
            private void AddColumn(string name, object defaultValue)
            {
                Columns.Add(name, defaultValue.GetType()).DefaultValue = defaultValue;
            }

            /// <summary>
            /// An index outside the table's rows throws.
            /// </summary>
            public ConnectionStringRow this[int index] => (ConnectionStringRow)Rows[index];

            public ConnectionStringRow NewConnectionStringRow() => (ConnectionStringRow)NewRow();

            public void AddConnectionStringRow(ConnectionStringRow row) => Rows.Add(row);

            protected override Type GetRowType() => typeof(ConnectionStringRow);

            /// <summary>
            /// NewRow calls this, so every row made by the table is typed.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ConnectionStringRow(builder);

            /// <summary>
            /// Clone and Copy call this, so their result is a ConnectionStringDataTable rather than
            /// a plain DataTable.
            /// </summary>
            protected override DataTable CreateInstance() => new ConnectionStringDataTable();
        }

        public class ConnectionStringRow : DataRow
        {
            /// <summary>
            /// Internal, so rows come only from the table's NewRow path, which fills each column
            /// with its default and leaves Id as DBNull.
            /// </summary>
            internal ConnectionStringRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Reading Id before it is set throws, because DBNull cannot be cast to Guid; the other
            /// properties return their column defaults on a new row.
            /// </summary>
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public string MachineName { get => (string)this["MachineName"]; set => this["MachineName"] = value; }
            public string InstanceName { get => (string)this["InstanceName"]; set => this["InstanceName"] = value; }
            public string DatabaseName { get => (string)this["DatabaseName"]; set => this["DatabaseName"] = value; }
            public bool IntegratedSecurity { get => (bool)this["IntegratedSecurity"]; set => this["IntegratedSecurity"] = value; }
            public string UserName { get => (string)this["UserName"]; set => this["UserName"] = value; }
            public string Password { get => (string)this["Password"]; set => this["Password"] = value; }
            public string PasswordHash { get => (string)this["PasswordHash"]; set => this["PasswordHash"] = value; }
            public bool TrustedConnection { get => (bool)this["TrustedConnection"]; set => this["TrustedConnection"] = value; }
            public bool TrustServerCertificate { get => (bool)this["TrustServerCertificate"]; set => this["TrustServerCertificate"] = value; }
            public bool Encrypt { get => (bool)this["Encrypt"]; set => this["Encrypt"] = value; }
            public bool MultipleActiveResultSets { get => (bool)this["MultipleActiveResultSets"]; set => this["MultipleActiveResultSets"] = value; }
            public bool IsArchived { get => (bool)this["IsArchived"]; set => this["IsArchived"] = value; }
        }
    }
}
