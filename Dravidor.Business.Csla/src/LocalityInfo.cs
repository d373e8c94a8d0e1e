/*
 * Read-only CSLA child holding a locality, its state and its postcode, built through the child
 * data portal from three strings; Display and ToString both return the text with empty parts
 * skipped.
 */
using System;
using System.Linq;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// A locality of a country's list, with its state and postcode, shown as "Locality State
    /// PostCode".
    /// </summary>
    [Serializable]
    public class LocalityInfo : CoreReadOnlyBase<LocalityInfo>
    {
        public string Locality { get; private set; }
        public string State { get; private set; }
        public string PostCode { get; private set; }

        public string Display
        {
            get { return GetLocalityDisplay(Locality, State, PostCode); }
        }

        /// <summary>
        /// The non-empty parts joined by spaces, e.g. "Adelaide SA 5000".
        /// </summary>
        public static string GetLocalityDisplay(string locality, string state, string postCode)
        {
            // Null and empty parts are dropped, so ("Adelaide", null, "5000") gives "Adelaide
            // 5000", and three empty parts give an empty string.
            return string.Join(" ", new[] { locality, state, postCode }.Where(s => !string.IsNullOrEmpty(s)));
        }

        public override string ToString()
        {
            return Display;
        }

        internal static LocalityInfo GetLocalityInfo(string locality, string state, string postCode)
        {
            // The child data portal calls Child_Fetch with the same three arguments.
            return global::Csla.DataPortal.FetchChild<LocalityInfo>(locality, state, postCode);
        }

        /// <summary>
        /// Stores the values as given, nulls included; Display drops the null parts later.
        /// </summary>
        private void Child_Fetch(string locality, string state, string postCode)
        {
            Locality = locality;
            State = state;
            PostCode = postCode;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Locality; }
        }

        /// <summary>
        /// Uses the same text as the singular.
        /// </summary>
        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Locality; }
        }
    }
}
