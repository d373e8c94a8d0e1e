namespace RalnoVel.TelriRex.Business
{
	using System;
	using Dravidor.Business;
	using Dravidor.Business.Csla;
	using Csla.Core;

	/// <summary>
	/// An interface describing type that makes up the class Address
	/// </summary>
	public interface IAddress : ICloneable, IEditableBusinessObject, ISortOrder
	{
		#region public properties

		/// <summary>
		/// 
		/// </summary>
		Guid Id {
			get;
		}

		/// <summary>
		/// 
		/// </summary>
		string Description {
			get;
			set;
		}

		/// <summary>
		/// 
		/// </summary>
		string Line1 {
			get;
			set;
		}

		/// <summary>
		/// 
		/// </summary>
		string Line2 {
			get;
			set;
		}

		/// <summary>
		/// 
		/// </summary>
		string Line3 {
			get;
			set;
		}

		/// <summary>
		/// 
		/// </summary>
		string Locality {
			get;
			set;
		}

		/// <summary>
		/// 
		/// </summary>
		string LocalityDisplay {
			get;
			set;
		}

		/// <summary>
		/// 
		/// </summary>
		LocalityInfo LocalityInfo {
			get;
			set;
		}

		/// <summary>
		/// 
		/// </summary>
		LocalityList LocalityList {
			get;
		}

		/// <summary>
		/// 
		/// </summary>
		string State {
			get;
			set;
		}

		/// <summary>
		/// 
		/// </summary>
		string PostCode {
			get;
			set;
		}

		/// <summary>
		/// 
		/// </summary>
		string CountryCode {
			get;
			set;
		}

		/// <summary>
		/// 
		/// </summary>
		string Display {
			// Read-only, built from the address lines, locality, state, post code and country.
			get;
		}

		#endregion // public properties
	}
}
