/*
 * Keeps the revision history of a Document as DocumentRevision rows, many per Document, each
 * linked by DocumentId and each with its own Id from IdLastChangedBase. Transmittal rows reach a
 * revision through the OutTransmittalItems and InTransmittalDocumentRevisions collections.
 */
using System;
using System.Collections.Generic;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentRevision")]
    public class DocumentRevision : IdLastChangedBase
    {
        #region === Class Properties =========================================================================

        [ForeignKey("Document")]
        public Guid DocumentId { get; set; }
        public virtual Document Document { get; set; }

        [NotNull]
        [StringLength(50)]
        public string Code { get; set; }

        [StringLength(255)]
        public string AlternativeCode { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Description { get; set; }

        /// <summary>
        /// Date is non-nullable, so an unset Date holds DateTime.MinValue, while DateReceived stays
        /// null until a value is given.
        /// </summary>
        [ColumnDateTime20]
        public DateTime Date { get; set; }

        [ColumnDateTime20]
        public DateTime? DateReceived { get; set; }

        [StringLength(255)]
        public string TransmittalNumber { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Status { get; set; }

        [StringLength(255)]
        public string Comment { get; set; }

        [NotNull]
        [StringLength(255)]
        public string FileName { get; set; }

        /// <summary>
        /// Tags and Notes have no StringLength, so their length is left to the provider's default.
        /// </summary>
        public string Tags { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// SortOrder defaults to 0, so revisions added without a value all tie at 0.
        /// </summary>
        public int SortOrder { get; set; }

        public virtual ICollection<OutTransmittalItem> OutTransmittalItems { get; set; }

        public virtual ICollection<InTransmittalDocumentRevision> InTransmittalDocumentRevisions { get; set; }

        #endregion
    }
}
