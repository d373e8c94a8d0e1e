/*
 * Editable email address entry: a fixed Guid id, an editable description, address and web-portal
 * flag, and a sort order through ISortOrder.
 */
namespace RalnoVel.TelriRex.Business {

    using System;
    using Dravidor.Business;
    using Dravidor.Business.Csla;
    using Csla.Core;

    /// <summary>
    /// 
    /// </summary>
    public interface IEmailAddress : IEditableBusinessObject, ISortOrder {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        Guid Id {
            // Getter only: the id cannot change through this contract, while the other three
            // properties can.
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
        string Email {
            get;
            set;
        }

        /// <summary>
        /// 
        /// </summary>
        bool IsWebPortalAccount {
            get;
            set;
        }

        #endregion // public properties
    }
}
