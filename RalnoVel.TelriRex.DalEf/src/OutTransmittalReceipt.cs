namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Out Transmittal Receipt' with columns: Out Transmittal, Out Issue Recipient, Date </summary>
    [System.Serializable]
    [Table("OutTransmittalReceipt")]
    public class OutTransmittalReceipt
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Neither key has a Key attribute, so the composite primary key of transmittal and
        /// recipient must be configured in fluent mapping.
        /// </summary>
        public System.Guid OutTransmittalId { get; set; }

        public virtual OutTransmittal OutTransmittal { get; set; }

        /// <summary>
        /// Recipient must belong to the same issue as the transmittal; nothing here enforces that.
        /// </summary>
        public System.Guid OutIssueRecipientId { get; set; }

        public virtual OutIssueRecipient OutIssueRecipient { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties

        /// <summary>
        /// Date stored through the ColumnDateTime20 column attribute.
        /// </summary>
        [ColumnDateTime20]
        public System.DateTime Date { get; set; }
        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
