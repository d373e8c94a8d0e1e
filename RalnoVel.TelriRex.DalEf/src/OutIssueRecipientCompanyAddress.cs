/*
 * Holds the company-address details for one issue recipient; its key is the recipient's Id, so
 * each recipient has at most one such record.
 */
namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Out Issue Recipient Company Address' with columns: Out Issue Recipient, Company, Contact, Address, Con Note Number </summary>
    [System.Serializable]
    [Table("OutIssueRecipientCompanyAddress")]
    public class OutIssueRecipientCompanyAddress
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Key together with ForeignKey makes this column both the primary key and the link to
        /// OutIssueRecipient, giving a one-to-one pairing.
        /// </summary>
        [Key]
        [ForeignKey("OutIssueRecipient")]
        public System.Guid OutIssueRecipientId { get; set; }

        public virtual OutIssueRecipient OutIssueRecipient { get; set; }

        [ForeignKey("Company")]
        public System.Guid CompanyId { get; set; }

        public virtual Company Company { get; set; }

        /// <summary>
        /// Nullable, so a contact is optional while the company is required.
        /// </summary>
        [ForeignKey("Contact")]
        public System.Guid? ContactId { get; set; }

        public virtual Contact Contact { get; set; }

        public System.Guid AddressId { get; set; }

        public virtual CompanyAddress CompanyAddress { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties

        /// <summary>
        /// Limited to 30 characters by StringLength.
        /// </summary>
        [NotNull]
        [StringLength(30)]
        public string ConNoteNumber { get; set; }

        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
