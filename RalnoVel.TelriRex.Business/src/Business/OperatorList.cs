using System;
using System.Linq;
using Dravidor.Cooperative.Business;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Operators (read only list).
    /// <para>
    /// This is a generated <see cref="OperatorList"/> business object.
    /// This class is a root collection.
    /// </para>
    /// </summary>
    [Serializable]
    public class OperatorList : SelectableCategoryReadOnlyListBase<OperatorList, OperatorInfo>
    {
        #region Business Methods
        /// <summary>
        /// Gets <see cref="OperatorInfo"/> having DisplayName equal to codeForDrawings.
        /// </summary>
        /// <param name="codeForDrawings"></param>
        /// <returns>Null if there is no such <see cref="OperatorInfo"/> in the list.</returns>
        public OperatorInfo GetOperatorInfo(string codeForDrawings)
        {
            // This is a linear scan with ordinal, case-sensitive equality. If several operators
            // share a DisplayName, the first in list order is returned.
            foreach (var operatorInfo in this)
                if (operatorInfo.DisplayName == codeForDrawings)
                    return operatorInfo;

            return null;
        }
        #endregion

        #region Factory Methods

        public static OperatorList GetList()
        {
            // The current operator entry is not included, and e-mail, phone number and roles keep
            // the Criteria default of false.
            return GetList(false);
        }

        public static OperatorList GetList(bool includeCurrentOperatorValue, bool includeEmailPhoneNumberAndRoles = false)
        {
            var crit = new Criteria(includeCurrentOperatorValue, includeEmailPhoneNumberAndRoles);
            // This is a synchronous data portal fetch. Both flags travel to the data portal inside
            // Criteria.
            return DataPortal.Fetch<OperatorList>(crit);
        }

        public static async Task<OperatorList> GetListAsync(bool includeCurrentOperatorValue, bool includeEmailPhoneNumberAndRoles = false)
        {
            var crit = new Criteria(includeCurrentOperatorValue, includeEmailPhoneNumberAndRoles);
            return await DataPortal.FetchAsync<OperatorList>(crit);
        }
        #endregion

        /// <summary>
        /// It must stay serializable because the data portal may send it across a process boundary.
        /// </summary>
        [Serializable]
        // Argument for data portal call GetList().
        private class Criteria : CriteriaBase<Criteria>
        {
            /// <summary>
            /// Indicate if current operator value (name,AD username and/or can be null must be included).
            /// </summary>
            public bool IncludeCurrentOperatorValue { get; private set; }

            public bool IncludeEmailPhoneNumberAndRoles { get; private set; }

            public Criteria(bool includeCurrentOperatorValue, bool includeEmailPhoneNumberAndRoles)
            {
                IncludeCurrentOperatorValue = includeCurrentOperatorValue;
                IncludeEmailPhoneNumberAndRoles = includeEmailPhoneNumberAndRoles;
            }
        }

        private class OperatorIdRole
        {
            public Guid OperatorId { get; set; }

            public string Role { get; set; }
        }

        /// <summary>
        /// The operators by surname and first name, after the "current operator" entry when it is
        /// asked for; e-mail address, phone numbers and role names only when asked for.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            if (criteria.IncludeCurrentOperatorValue)
                Add(DataPortal.FetchChild<OperatorInfo>(OperatorInfoDto.CurrentOperator));
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                var contacts = ctx.Contacts.Where(c => ctx.Operators.Any(o => o.Id == c.Id));
                var operators = ctx.Operators
                    .Select(o => new { o.Id, o.UserName, o.DisplayName, o.Initials, o.Certification, o.Signature })
                    .ToDictionary(o => o.Id);
                ILookup<Guid, string> roles = null;
                if (criteria.IncludeEmailPhoneNumberAndRoles)
                    roles = ctx.OperatorRoles
                        .Select(r => new OperatorIdRole { OperatorId = r.OperatorId, Role = r.Role.Name })
                        .ToArray()
                        .ToLookup(r => r.OperatorId, r => r.Role);
                foreach (var dto in ContactInfoDto.Load<OperatorInfoDto>(ctx, contacts, criteria.IncludeEmailPhoneNumberAndRoles))
                {
                    var o = operators[dto.Id];
                    dto.UserName = o.UserName;
                    dto.DisplayName = o.DisplayName;
                    dto.Initials = o.Initials;
                    dto.Certification = o.Certification;
                    dto.Signature = o.Signature;
                    if (roles != null)
                        dto.Roles = roles[dto.Id].OrderBy(r => r).ToArray();
                    Add(DataPortal.FetchChild<OperatorInfo>(dto));
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
