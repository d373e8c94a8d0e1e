/*
 * Continues a Document's free-text fields, from EpisodeNumber to Publisher, in a DocumentStringEP
 * row keyed by the Document's own Guid, alongside the rows of DocumentStringAD and
 * DocumentStringRZ.
 */
using System;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentStringEP")]
    public class DocumentStringEP : LastChangedBase
    {
        #region === Class Properties =========================================================================

        /// <summary>
        /// Because the primary key is also the foreign key, each Document has at most one
        /// DocumentStringEP row.
        /// </summary>
        [Key]
        [ForeignKey("Document")]
        public Guid Id { get; set; }
        public virtual Document Document { get; set; }

        /// <summary>
        /// EpisodeNumber is a string, so it sorts as text rather than by number.
        /// </summary>
        [StringLength(255)]
        public string EpisodeNumber { get; set; }

        [StringLength(255)]
        public string EpisodeId { get; set; }

        [StringLength(255)]
        public string Event { get; set; }

        [StringLength(255)]
        public string Extent { get; set; }

        [StringLength(255)]
        public string Format { get; set; }

        [StringLength(255)]
        public string Genre { get; set; }

        [StringLength(255)]
        public string Grouping { get; set; }

        [StringLength(255)]
        public string Identifier { get; set; }

        [StringLength(255)]
        public string Importance { get; set; }

        /// <summary>
        /// Issued, Modified and Month are text columns, so nothing checks them as dates and they
        /// sort as text; for example, "10" sorts before "9".
        /// </summary>
        [StringLength(255)]
        public string Issued { get; set; }

        [StringLength(255)]
        public string Label { get; set; }

        [StringLength(255)]
        public string Language { get; set; }

        [StringLength(255)]
        public string License { get; set; }

        [StringLength(255)]
        public string Location { get; set; }

        [StringLength(255)]
        public string Mediator { get; set; }

        [StringLength(255)]
        public string Medium { get; set; }

        [StringLength(255)]
        public string Modified { get; set; }

        [StringLength(255)]
        public string Month { get; set; }

        /// <summary>
        /// MultilineText is the only field here without StringLength, so it can exceed the 255
        /// characters that the other fields allow.
        /// </summary>
        public string MultilineText { get; set; }

        [StringLength(255)]
        public string Network { get; set; }

        [StringLength(255)]
        public string Orientation { get; set; }

        [StringLength(255)]
        public string Priority { get; set; }

        [StringLength(255)]
        public string Producer { get; set; }

        [StringLength(255)]
        public string Provenance { get; set; }

        [StringLength(255)]
        public string Publisher { get; set; }

        #endregion
    }
}
