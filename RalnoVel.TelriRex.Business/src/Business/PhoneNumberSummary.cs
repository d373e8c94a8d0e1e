/*
 * Holds a read-only snapshot of one phone number: its parts, description, sort order and formatted
 * display text. Either fetch overload fills it, from a PhoneNumber data row or from any
 * IPhoneNumber. The friendly-name overrides supply the localized singular and plural labels.
 */
using Csla;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.DalEf;
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class PhoneNumberSummary : CoreReadOnlyBase<PhoneNumberSummary>
    {
        public Guid Id { get; private set; }

		/// <summary>
		/// The registered property metadata gives Description a localized label, while the value
		/// itself sits in a plain auto-property that is set only during fetch.
		/// </summary>
		public static readonly PropertyInfo<string> DescriptionProperty =
			RP<string>(p => p.Description, Dravidor.Business.StringsBiz.Description);
		public string Description { get; private set; }

		public string CountryCode { get; private set; }

		public string AreaCode { get; private set; }

		public string Number { get; private set; }

		public string Extension { get; private set; }

		public static readonly PropertyInfo<int> SortOrderProperty =
			RP<int>(p => p.SortOrder);
		public int SortOrder { get; private set; }

		public static readonly PropertyInfo<string> DisplayProperty =
			RP<string>(p => p.Display, Dravidor.Business.StringsBiz.PhoneNumber);
		public string Display { get; private set; }

        #region Data Access

        /// <summary>
        /// RunLocal keeps this fetch on the calling side of the data portal; Display is built here
        /// from the four number parts through PhoneNumberBase.GetDisplay.
        /// </summary>
        [RunLocal]
        private void DataPortal_Fetch(PhoneNumber data)
        {
            Id = data.Id;
            Description = data.Description;
            CountryCode = data.CountryCode;
            AreaCode = data.AreaCode;
            Number = data.Number;
            Extension = data.Extension;
            SortOrder = data.SortOrder;
            Display = PhoneNumberBase.GetDisplay(CountryCode, AreaCode, Number, Extension);
        }

        /// <summary>
        /// Unlike the overload above, this one copies Display from the source object rather than
        /// recomputing it, so it matches what that object already shows.
        /// </summary>
        [RunLocal]
        private void DataPortal_Fetch(IPhoneNumber phoneNumber)
        {
            Id = phoneNumber.Id;
            Description = phoneNumber.Description;
            CountryCode = phoneNumber.CountryCode;
            AreaCode = phoneNumber.AreaCode;
            Number = phoneNumber.Number;
            Extension = phoneNumber.Extension;
            SortOrder = phoneNumber.SortOrder;
			Display = phoneNumber.Display;
        }

        #endregion

        #region Properties & Methods

        protected override string FriendlyNameSingular
		{
			get { return Dravidor.Business.StringsBiz.PhoneNumber; }
		}

		protected override string FriendlyNamePlural
		{
			get { return Dravidor.Business.StringsBiz.PhoneNumbers; }
		}

		#endregion
	}
}
