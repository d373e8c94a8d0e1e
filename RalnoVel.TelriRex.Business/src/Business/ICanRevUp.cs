/*
 * Read-only answers an item gives before its revision is raised: whether check-print or
 * check-approved rev-ups are allowed, and warnings for construction and as-built rev-ups.
 */
namespace RalnoVel.TelriRex.Business {
    using Dravidor.Business;
    using Dravidor.Business.Csla;

    /// <summary>
    /// 
    /// </summary>
    public interface ICanRevUp {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        bool CanRevUpCheckPrint {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        bool CanRevUpCheckApproved {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string RevUpForConstructionWarning {
            // Returned as text; the contract leaves what an empty or null value means to
            // implementers.
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string RevUpAsBuiltWarning {
            get;
        }

        #endregion // public properties
    }
}
