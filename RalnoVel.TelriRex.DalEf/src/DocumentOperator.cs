/*
 * Records who created, drew, checked, approved, designed, verified, directed and authorised a
 * Document, in a DocumentOperator row keyed by the Document's own Guid. Each of these eight roles
 * uses the same four columns: a name in By, an optional Date, a Certification and a Signature,
 * with every text column capped at 255 characters. Drawing carries the same kind of role columns
 * with shorter limits.
 */
using System;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentOperator")]
    public class DocumentOperator : LastChangedBase
    {
        #region === Class Properties =========================================================================

        /// <summary>
        /// Id is the primary key and the foreign key to Document at the same time, so a Document
        /// has at most one operator row, and no separate DocumentId column is needed to find it.
        /// </summary>
        [Key]
        [ForeignKey("Document")]
        public Guid Id { get; set; }
        public virtual Document Document { get; set; }

        /// <summary>
        /// Every role field is optional: none of the strings is flagged NotNull and every date is
        /// nullable, so a role that never took place stays null in all four of its columns.
        /// </summary>
        [StringLength(255)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// No check here ties a date to its name, so a row can hold CreatedDate while CreatedBy is
        /// still null, or the reverse.
        /// </summary>
        [ColumnDateTime20]
        public DateTime? CreatedDate { get; set; }

        [StringLength(255)]
        public string CreatedCertification { get; set; }

        [StringLength(255)]
        public string CreatedSignature { get; set; }

        [StringLength(255)]
        public string DrawnBy { get; set; }

        [ColumnDateTime20]
        public DateTime? DrawnDate { get; set; }

        [StringLength(255)]
        public string DrawnCertification { get; set; }

        [StringLength(255)]
        public string DrawnSignature { get; set; }

        [StringLength(255)]
        public string CheckedBy { get; set; }

        [ColumnDateTime20]
        public DateTime? CheckedDate { get; set; }

        [StringLength(255)]
        public string CheckedCertification { get; set; }

        [StringLength(255)]
        public string CheckedSignature { get; set; }

        [StringLength(255)]
        public string ApprovedBy { get; set; }

        [ColumnDateTime20]
        public DateTime? ApprovedDate { get; set; }

        [StringLength(255)]
        public string ApprovedCertification { get; set; }

        [StringLength(255)]
        public string ApprovedSignature { get; set; }

        [StringLength(255)]
        public string DesignedBy { get; set; }

        [ColumnDateTime20]
        public DateTime? DesignedDate { get; set; }

        [StringLength(255)]
        public string DesignedCertification { get; set; }

        [StringLength(255)]
        public string DesignedSignature { get; set; }

        [StringLength(255)]
        public string VerifiedBy { get; set; }

        [ColumnDateTime20]
        public DateTime? VerifiedDate { get; set; }

        [StringLength(255)]
        public string VerifiedCertification { get; set; }

        [StringLength(255)]
        public string VerifiedSignature { get; set; }

        [StringLength(255)]
        public string DirectedBy { get; set; }

        [ColumnDateTime20]
        public DateTime? DirectedDate { get; set; }

        [StringLength(255)]
        public string DirectedCertification { get; set; }

        [StringLength(255)]
        public string DirectedSignature { get; set; }

        [StringLength(255)]
        public string AuthorisedBy { get; set; }

        [ColumnDateTime20]
        public DateTime? AuthorisedDate { get; set; }

        [StringLength(255)]
        public string AuthorisedCertification { get; set; }

        [StringLength(255)]
        public string AuthorisedSignature { get; set; }

        #endregion
    }
}
