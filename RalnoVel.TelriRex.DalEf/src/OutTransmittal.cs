/*
 * Records one numbered transmittal of an outgoing issue, grouping its items and the receipts tied
 * to it.
 */
namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Out Transmittal' with columns: Id, Out Issue, Number </summary>
    [System.Serializable]
    [Table("OutTransmittal")]
    public class OutTransmittal
    :
        IdBase
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Required link; OutIssue.OutTransmittals is the collection on the other side.
        /// </summary>
        [ForeignKey("OutIssue")]
        public System.Guid OutIssueId { get; set; }

        public virtual OutIssue OutIssue { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties

        /// <summary>
        /// No range or uniqueness rule is declared on this value.
        /// </summary>
        public int Number { get; set; }

        #endregion Scalar Properties

        #region Navigation Properties

        public virtual System.Collections.Generic.ICollection<OutTransmittalItem> OutTransmittalItems { get; set; }

        /// <summary>
        /// Each receipt pairs this transmittal with one OutIssueRecipient and a date.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<OutTransmittalReceipt> OutTransmittalReceipts { get; set; }
        #endregion Navigation Properties
    }

}
