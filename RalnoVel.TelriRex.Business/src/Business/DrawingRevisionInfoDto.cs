using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Flat serializable copy of one revision's fields, for passing revision data without the
    /// business object.
    /// </summary>
    [Serializable]
    public class DrawingRevisionInfoDto
    {
        #region Members

        public Guid Id { get; set; }

        public Guid DrawingId { get; set; }

        /// <summary>
        /// Issue numbers per issue type; DrawingRevisions treats -1 as "no issue of this type" when
        /// taking the maximum.
        /// </summary>
        public short Construction { get; set; }

        public short Tender { get; set; }

        public short Approval { get; set; }

        public short Preliminary { get; set; }

        public short WorkInProgress { get; set; }

        public bool AsBuilt { get; set; }

        public bool IsPublicIssue { get; set; }

        public bool IsRedundant { get; set; }

        public CheckPrint CheckPrintStatus { get; set; }

        public string AlternativeCode { get; set; }


        /// <summary>
        /// The date that the data was issued 
        /// </summary>
        public DateTime CurrentRevisionDate { get; set; }

        /// <summary>
        /// The current status if applicable to the company 
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// The description of the issue 
        /// </summary>
        public string Description { get; set; }

        public string Tags { get; set; }

        /// <summary>
        /// Further notes
        /// </summary>
        public string Notes { get; set; }
        #endregion

        #region Validation Rules


        #endregion

        #region Factory Methods


        #endregion

        #region Data Access - Portal

        #endregion
    }
}
