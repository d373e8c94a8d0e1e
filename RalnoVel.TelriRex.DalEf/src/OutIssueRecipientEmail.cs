namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Out Issue Recipient E-mail' with columns: Out Issue Recipient, Company, Company E-mail Address, Contact, Contact E-mail Address, Email, Email To Cc Bcc, Is Advice Only, Is Web Portal Recipient, Web Portal Link </summary>
    [System.Serializable]
    [Table("OutIssueRecipientEmail")]
    public class OutIssueRecipientEmail
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Shares the recipient key as its primary key, making this a one-to-one extension of
        /// OutIssueRecipient.
        /// </summary>
        [Key]
        [ForeignKey("OutIssueRecipient")]
        public System.Guid OutIssueRecipientId { get; set; }

        public virtual OutIssueRecipient OutIssueRecipient { get; set; }

        /// <summary>
        /// Nullable, so an e-mail recipient need not be tied to a company.
        /// </summary>
        [ForeignKey("Company")]
        public System.Guid? CompanyId { get; set; }

        public virtual Company Company { get; set; }

        /// <summary>
        /// Has no ForeignKey attribute; its link to CompanyEmailAddress relies on naming convention
        /// or other mapping.
        /// </summary>
        public System.Guid? CompanyEmailAddressId { get; set; }

        public virtual CompanyEmailAddress CompanyEmailAddress { get; set; }

        [ForeignKey("Contact")]
        public System.Guid? ContactId { get; set; }

        public virtual Contact Contact { get; set; }

        /// <summary>
        /// Same as CompanyEmailAddressId: no ForeignKey attribute on this key.
        /// </summary>
        public System.Guid? ContactEmailAddressId { get; set; }

        public virtual ContactEmailAddress ContactEmailAddress { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties

        /// <summary>
        /// Holds the address actually used, so it stays filled even when no company or contact
        /// address row is linked.
        /// </summary>
        [NotNull]
        [StringLength(255)]
        public string Email { get; set; }

        /// <summary>
        /// Byte code for the To, Cc or Bcc field; the value mapping is defined outside this class.
        /// </summary>
        public byte EmailToCcBcc { get; set; }

        public bool IsAdviceOnly { get; set; }

        public bool IsWebPortalRecipient { get; set; }

        /// <summary>
        /// Plain Guid with no navigation property, so no relationship is mapped for it in this
        /// class.
        /// </summary>
        public System.Guid? WebPortalLinkId { get; set; }

        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
