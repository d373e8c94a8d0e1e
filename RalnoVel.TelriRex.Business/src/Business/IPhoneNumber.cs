namespace RalnoVel.TelriRex.Business {

    using System;
    using Dravidor.Business;
    using Dravidor.Business.Csla;
    using Csla.Core;

    /// <summary>
    /// A type describing type that makes up the class PhoneNumber
    /// </summary>
    public interface IPhoneNumber : ISortOrder, IEditableBusinessObject {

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
        string CountryCode {
            get;
            set;
        }

        /// <summary>
        /// 
        /// </summary>
        string AreaCode {
            get;
            set;
        }

        /// <summary>
        /// 
        /// </summary>
        string Number {
            get;
            set;
        }

        /// <summary>
        /// 
        /// </summary>
        string Extension {
            get;
            set;
        }

        /// <summary>
        /// 
        /// </summary>
        string Display {
            // Read-only, built from the country code, area code, number and extension.
            get;
        }

        #endregion // public properties
    }
}
