/*
 * Loads roles read-only through the CSLA data portal, sorted by name: either all of them or only
 * those whose ids are given. Each database row becomes one RoleInfo child. The list is opened for
 * writing only while it fills, with list-change events off, and is then closed again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The roles to pick from (all of them, or those with the given ids), by name.
    /// </summary>
    [Serializable]
    public class RoleList : SelectableReadOnlyListBase<RoleList, RoleInfo>
    {
        public static RoleList GetList(Guid[] ids = null)
        {
            // A null ids argument becomes an empty array, which DataPortal_Fetch reads as "all
            // roles". The cast hands the array over as one criteria value.
            return DataPortal.Fetch<RoleList>((object)(ids ?? new Guid[0]));
        }

        public static async Task<RoleList> GetListAsync(Guid[] ids = null)
        {
            return await DataPortal.FetchAsync<RoleList>((object)(ids ?? new Guid[0]));
        }

        /// <summary>Null when no role in the list has the id.</summary>
        public RoleInfo GetRoleInfo(Guid id)
        {
            return GetItem(id);
        }

        /// <summary>No ids means all roles.</summary>
        private void DataPortal_Fetch(Guid[] ids)
        {
            // Events stay off while filling, so bound controls do not react to every single Add.
            RaiseListChangedEvents = false;
            // Add is refused while the list is read-only, so it is opened here and closed again
            // after the loop.
            IsReadOnly = false;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                var roles = ctx.Roles.AsQueryable();
                // An empty array means no filter. Otherwise only matching roles are kept; for ids
                // {a, b}, where b has no role, only a's role is loaded.
                if (ids.Length > 0)
                    roles = roles.Where(r => ids.Contains(r.Id));
                // ToArray runs the query before the context is disposed, and before any child is
                // built.
                foreach (var data in roles.OrderBy(r => r.Name).ToArray())
                    Add(DataPortal.FetchChild<RoleInfo>(data));
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }

    /// <summary>
    /// A role as listed to pick from (authorisations, an operator's roles).
    /// </summary>
    [Serializable]
    public class RoleInfo : SelectableReadOnlyBase<RoleInfo>, IRole
    {
        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        public string Name { get; private set; }

        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
        public string Notes { get; private set; }

        public override string ToString()
        {
            // Returns Name, so controls that bind to this item show the role's name.
            return Name;
        }

        protected override string FriendlyNameSingular => StringsCtb.Role;
        protected override string FriendlyNamePlural => StringsCtb.Roles;

        private void Child_Fetch(DalEf.Role data)
        {
            Id = data.Id;
            Name = data.Name;
            // A null Notes column becomes an empty string, so Notes on a RoleInfo is never null.
            Notes = data.Notes ?? string.Empty;
        }
    }
}
