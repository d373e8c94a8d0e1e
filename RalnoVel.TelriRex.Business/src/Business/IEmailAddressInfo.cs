/*
 * Read-only counterpart of IEmailAddress: the same id, description and address without the portal
 * flag, plus a DisplayName.
 */
namespace RalnoVel.TelriRex.Business {
    using System;

    /// <summary>
    /// 
    /// </summary>
    public interface IEmailAddressInfo {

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
        }

        /// <summary>
        /// 
        /// </summary>
        string Email {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string DisplayName {
            // Has no counterpart on IEmailAddress; its format is left to the implementing type.
            get;
        }

        #endregion // public properties
    }
}
