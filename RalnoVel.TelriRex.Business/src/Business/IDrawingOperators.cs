/*
 * Read-write operator details for a drawing. For each of six roles (checked, approved, designed,
 * verified, directed and authorised) it holds a name, a has-date flag, a date, a certification and
 * a signature. The roles follow DrawingOperator from Checked = 1 to Authorised = 6; Drawn = 0 is
 * added by IDrawingOperatorsWithDrawn.
 */
namespace RalnoVel.TelriRex.Business {
    using System;

    public interface IDrawingOperators {

        #region CheckedBy

        string CheckedBy {
            get;
            set;
        }

        /// <summary>
        /// DateTime cannot be null, so this flag is how the contract marks CheckedDate as set or
        /// unset; check it before using the date.
        /// </summary>
        bool HasCheckedDate {
            get;
            set;
        }

        /// <summary>
        /// Always holds some DateTime value; treat it as meaningful only when HasCheckedDate is
        /// true.
        /// </summary>
        DateTime CheckedDate {
            get;
            set;
        }

        /// <summary>
        /// Certification and signature are free strings per role; the contract sets no format and
        /// no order for assigning them.
        /// </summary>
        string CheckedCertification {
            get;
            set;
        }

        string CheckedSignature {
            get;
            set;
        }

        #endregion // CheckedBy

        #region ApprovedBy

        /// <summary>
        /// Same pattern of name, flag, date, certification and signature as the checked role; each
        /// role keeps its own has-date flag.
        /// </summary>
        string ApprovedBy {
            get;
            set;
        }

        bool HasApprovedDate {
            get;
            set;
        }

        DateTime ApprovedDate {
            get;
            set;
        }

        string ApprovedCertification {
            get;
            set;
        }

        string ApprovedSignature {
            get;
            set;
        }

        #endregion // ApprovedBy

        #region DesignedBy

        string DesignedBy {
            get;
            set;
        }

        bool HasDesignedDate {
            get;
            set;
        }

        DateTime DesignedDate {
            get;
            set;
        }

        string DesignedCertification {
            get;
            set;
        }

        string DesignedSignature {
            get;
            set;
        }

        #endregion // DesignedBy

        #region VerifiedBy

        string VerifiedBy {
            get;
            set;
        }

        bool HasVerifiedDate {
            get;
            set;
        }

        DateTime VerifiedDate {
            get;
            set;
        }

        string VerifiedCertification {
            get;
            set;
        }

        string VerifiedSignature {
            get;
            set;
        }

        #endregion // VerifiedBy

        #region DirectedBy

        string DirectedBy {
            get;
            set;
        }

        bool HasDirectedDate {
            get;
            set;
        }

        DateTime DirectedDate {
            get;
            set;
        }

        string DirectedCertification {
            get;
            set;
        }

        string DirectedSignature {
            get;
            set;
        }

        #endregion // DirectedBy

        #region AuthorisedBy

        string AuthorisedBy {
            get;
            set;
        }

        /// <summary>
        /// Authorised is the last role; its flag and date follow the same set-or-unset rule as
        /// HasCheckedDate and CheckedDate.
        /// </summary>
        bool HasAuthorisedDate {
            get;
            set;
        }

        DateTime AuthorisedDate {
            get;
            set;
        }

        string AuthorisedCertification {
            get;
            set;
        }

        string AuthorisedSignature {
            get;
            set;
        }

        #endregion // AuthorisedBy
    }
}
