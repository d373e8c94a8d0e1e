/*
 * Represents one link between an operator and a role as an editable child of OperatorRoles.
 * NewOperatorRole creates it from an IRole when a role is added in memory, and GetOperatorRole
 * loads it from an OperatorRoleData row. Child_Insert receives the parent Operator and writes the
 * row with that operator's id. Child_DeleteSelf removes the row matching both ids.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// OperatorRole (editable child object).<br />
    /// This is a generated <see cref="OperatorRole"/> business object.
    /// </summary>
    [Serializable]
    public class OperatorRole : CtBusinessBase<OperatorRole>
    {
        #region Business Methods

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        #endregion

        #region Properties

        /// <summary>
        /// The two ids together identify the row. OperatorId stays Guid.Empty on a newly created
        /// role until Child_Insert sets it from the parent.
        /// </summary>
        private Guid m_operatorId;
        private Guid m_roleId;

        /// <summary>
        /// Gets <see cref="OperatorRole"/> parent <see cref="Operator"/> 's Id.
        /// </summary>
        [DataObjectField(true, true)]
        public Guid OperatorId { get { return m_operatorId; } }

        /// <summary>
        /// Gets <see cref="OperatorRole"/> 's Id.
        /// </summary>
        [DataObjectField(true, true)]
        public Guid RoleId { get { return m_roleId; } }

        /// <summary>
        /// Gets Name.
        /// </summary>
        public string Name { get; private set; }
        #endregion

        #region Framework Overrides
        /// <summary>
        /// Converts to string value from <see cref="Name"/>.
        /// </summary>
        /// <returns><see cref="Name"/></returns>
        public override string ToString() { return Name; }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }
        #endregion
        #region Factory Methods

        /// <summary>
        /// Copies only the role's id and name, so the new link has no operator yet.
        /// </summary>
        internal static OperatorRole NewOperatorRole(IRole role)
        {
            return DataPortal.CreateChild<OperatorRole>(role);
        }

        internal static OperatorRole GetOperatorRole(OperatorRoleData data)
        {
            return DataPortal.FetchChild<OperatorRole>(data);
        }
        #endregion

        #region Data Access & Factory

        /// <summary>
        /// RunLocal keeps creation on the calling side, since it only copies the role's id and name
        /// and never touches the database.
        /// </summary>
        [RunLocal]
        private void Child_Create(IRole role)
        {
            m_roleId = role.Id;
            Name = role.Name;
        }

        private void Child_Fetch(OperatorRoleData data)
        {
            m_operatorId = data.OperatorId;
            m_roleId = data.RoleId;
            Name = data.Name;
        }

        /// <summary>
        /// Takes the operator id from the parent here because a new link has none yet. Without it
        /// the inserted row would carry Guid.Empty as OperatorId.
        /// </summary>
        private void Child_Insert(Operator contact)
        {
            m_operatorId = contact.Id;

            // The manager hands out a context shared per connection string, so this insert can use
            // a context that the parent's save already opened.
            using (var dbContextManager = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var EfDbContext = dbContextManager.DbContext;
                var rca = new DalEf.OperatorRole()
                {
                    OperatorId = m_operatorId,
                    RoleId = m_roleId
                };
                EfDbContext.OperatorRoles.Add(rca);
                // Saves at once, so the new row is written as soon as this child is inserted.
                EfDbContext.SaveChanges();
            }

        }
        private void Child_DeleteSelf()
        {
            using (var dbContextManager = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var EfDbContext = dbContextManager.DbContext;

                // Deletes by the pair of ids held in the fields, which is why both must have been
                // set by Child_Fetch or Child_Insert.
                EfDbContext.OperatorRoleDelete(m_operatorId, m_roleId);
            }
        }
        #endregion

        //Friendly names are added to the user interface sense.
        protected override string FriendlyNameSingular { get { return StringsCtb.Role; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.Roles; } }
    }
}
