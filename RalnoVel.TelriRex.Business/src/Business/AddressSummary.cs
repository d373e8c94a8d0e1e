/*
 * Holds a read-only copy of one address for display, with no database access of its own. The data
 * portal fills it either from a loaded Address entity or from any IAddress, such as an object
 * derived from AddressBase. Both fetch methods copy the same ten values in the same order and then
 * call SetDisplay. Display is therefore text computed once at fetch time, and it does not follow
 * any later change to the source object.
 */
using Csla;
using Csla.Data;
using Csla.Serialization;
using System;
using System.Data.SqlClient;
using RalnoVel.TelriRex.DalEf;
using Dravidor.CslaExtensions;
using Dravidor.Data.Ef;
using Dravidor.Business.Csla;
using SBX = Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class AddressSummary : CoreReadOnlyBase<AddressSummary>
	{
        /// <summary>
        /// Unlike the other values, Id has no registered PropertyInfo; it is set only by the two
        /// fetch methods.
        /// </summary>
        public Guid Id
        {
            get;
            private set;
        }

        public static readonly PropertyInfo<string> DescriptionProperty =
            RP<string>(p => p.Description, SBX.StringsBiz.Description);
        public string Description
        {
            get;
            private set;
        }

        public static readonly PropertyInfo<string> DisplayProperty =
            RP<string>(p => p.Display, SBX.StringsBiz.Address);
        /// <summary>
        /// Display is stored rather than computed on read, so it stays as SetDisplay left it;
        /// because every setter is private, only a fetch can change it.
        /// </summary>
        public string Display
        {
            get;
            private set;
        }
        /// <summary>
        /// Must run after all address fields are set, since it reads them; both fetch methods call
        /// it last.
        /// </summary>
        private void SetDisplay()
        {
			// The final false asks AddressHelper for single-line text, as AddressBase.Display
			// does. The fields are read through their properties, so calling this before they are
			// copied would build the text from null values.
			Display = Dravidor.Business.AddressHelper.GetDisplay(Line1, Line2, Line3, Locality, State, PostCode, CountryCode, false);
        }

        public static readonly PropertyInfo<string> Line1Property =
            RP<string>(p => p.Line1, SBX.StringsBiz.Line1);
        public string Line1
        {
            get;
            private set;
        }

        public static readonly PropertyInfo<string> Line2Property =
            RP<string>(p => p.Line2, SBX.StringsBiz.Line2);
        public string Line2
        {
            get;
            private set;
        }

        public static readonly PropertyInfo<string> Line3Property =
            RP<string>(p => p.Line3, SBX.StringsBiz.Line3);
        public string Line3
        {
            get;
            private set;
        }

        public static readonly PropertyInfo<string> LocalityProperty =
            RP<string>(p => p.Locality, SBX.StringsBiz.Locality);
        public string Locality
        {
            get;
            private set;
        }

        public static readonly PropertyInfo<string> StateProperty =
            RP<string>(p => p.State, SBX.StringsBiz.State);
        public string State
        {
            get;
            private set;
        }

        public static readonly PropertyInfo<string> PostCodeProperty =
            RP<string>(p => p.PostCode, SBX.StringsBiz.PostCode);
        public string PostCode
        {
            get;
            private set;
        }
		
        public static readonly PropertyInfo<string> CountryCodeProperty =
            RP<string>(p => p.CountryCode, SBX.StringsBiz.CountryCode);
        public string CountryCode
        {
            get;
            private set;
        }

        public static readonly PropertyInfo<int> SortOrderProperty =
            RP<int>(p => p.SortOrder);
		/// <summary>
		/// The position is copied from the source, so summaries can be sorted the way the addresses
		/// were.
		/// </summary>
		public int SortOrder
        {
            get;
            private set;
        }

        /// <summary>
        /// RunLocal runs the fetch on the caller's side; this one copies from a loaded entity, and
        /// there is no database access here.
        /// </summary>
        [RunLocal]
        private void DataPortal_Fetch(Address data)
        {
            Id = data.Id;
            Description = data.Description;
            Line1 = data.Line1;
            Line2 = data.Line2;
            Line3 = data.Line3;
            Locality = data.Locality;
            State = data.State;
            PostCode = data.PostCode;
            CountryCode = data.CountryCode;
            SortOrder = data.SortOrder;
            SetDisplay();
        }

        /// <summary>
        /// Takes the values from an object already in memory, so a summary can reflect edits made
        /// to an address object without reading anything from the database.
        /// </summary>
        [RunLocal]
        private void DataPortal_Fetch(IAddress address)
        {
            Id = address.Id;
            Description = address.Description;
            Line1 = address.Line1;
            Line2 = address.Line2;
            Line3 = address.Line3;
            Locality = address.Locality;
            State = address.State;
            PostCode = address.PostCode;
            CountryCode = address.CountryCode;
			SortOrder = address.SortOrder;
			SetDisplay();
		}

        protected override string FriendlyNameSingular { get { return SBX.StringsBiz.Address; } }
        protected override string FriendlyNamePlural { get { return SBX.StringsBiz.Addresses; } }

        /// <summary>
        /// Public constructor needed by the data portal to create the object.
        /// </summary>
        public AddressSummary() {}
	}
}
