/*
 * Stores one recipient of an outgoing issue: a keyed row that belongs to one OutIssue, with its
 * details held in separate records that reuse its Id as their own key.
 */
namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Out Issue Recipient' with columns: Id, Out Issue </summary>
    [System.Serializable]
    [Table("OutIssueRecipient")]
    public class OutIssueRecipient
    :
        IdBase
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Non-nullable, so every recipient must belong to an issue; OutIssue.OutIssueRecipients is
        /// the other side.
        /// </summary>
        [ForeignKey("OutIssue")]
        public System.Guid OutIssueId { get; set; }

        public virtual OutIssue OutIssue { get; set; }

        public virtual OutIssueRecipientCompanyAddress OutIssueRecipientCompanyAddress { get; set; }

        public virtual OutIssueRecipientEmail OutIssueRecipientEmail { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// Receipts pairing this recipient with transmittals.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<OutTransmittalReceipt> OutTransmittalReceipts { get; set; }
        #endregion Navigation Properties
    }

}
