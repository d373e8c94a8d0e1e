/*
 * Holds one operator-role row's ids and role name for OperatorRole.Child_Fetch, and an array of
 * these fills OperatorRoles. The parameterless constructor leaves both ids as Guid.Empty and Name
 * null.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Data used to fetch an <see cref="OperatorRole"/>.
    /// </summary>
    internal class OperatorRoleData
    {
        public Guid OperatorId { get; set; }
        public Guid RoleId { get; set; }
        public string Name { get; set; }

        public OperatorRoleData()
        {
        }

        public OperatorRoleData(Guid operatorId, Guid roleId, string name)
        {
            OperatorId = operatorId;
            RoleId = roleId;
            Name = name;
        }
    }
}
