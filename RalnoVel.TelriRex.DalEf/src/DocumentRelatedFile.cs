/*
 * Lists extra files attached to a Document, with many rows per Document through DocumentId; each
 * row has a Code, a FileName and an IsReviewRequired flag that defaults to false.
 */
using System;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentRelatedFile")]
    public class DocumentRelatedFile : IdLastChangedBase
    {
        #region === Class Properties =========================================================================

        /// <summary>
        /// The ForeignKey attribute names the Document navigation that this Guid fills.
        /// </summary>
        [ForeignKey("Document")]
        public Guid DocumentId { get; set; }
        public virtual Document Document { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Code { get; set; }

        [NotNull]
        [StringLength(255)]
        public string FileName { get; set; }

        public bool IsReviewRequired { get; set; }

        #endregion
    }
}
