using System;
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
    }
}
