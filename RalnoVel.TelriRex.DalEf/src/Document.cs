/*
 * Defines the Document entity. Each row belongs to one DocumentCollection and one DocumentClass
 * through required Guid keys, and carries a number, a type, up to four titles, naming formats and
 * revision-code settings. Navigations reach per-document operator, numeric, date and string
 * property rows. Child collections hold the document's related files and revisions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("Document")]
    public class Document : IdLastChangedBase
    {
        #region Properties

        public virtual DocumentOperator DocumentOperator { get; set; }

        public virtual DocumentNumeric DocumentNumeric { get; set; }

        public virtual DocumentDate DocumentDate { get; set; }

        public virtual DocumentStringAD DocumentStringAD { get; set; }

        public virtual DocumentStringEP DocumentStringEP { get; set; }

        public virtual DocumentStringRZ DocumentStringRZ { get; set; }

        #endregion

        #region DocumentCollection (1:1..m)

        /// <summary>
        /// A non-nullable Guid, so EF treats the relationship as required; it is matched to
        /// DocumentCollection by the naming convention, and DocumentClassId below works the same
        /// way.
        /// </summary>
        public Guid DocumentCollectionId { get; set; }

        public virtual DocumentCollection DocumentCollection { get; set; }

        #endregion

        #region DocumentClass (1:1..m)

        public Guid DocumentClassId { get; set; }

        public virtual DocumentClass DocumentClass { get; set; }

        #endregion

        #region Data

        public int ApplicationType { get; set; }

        [NotNull, StringLength(255)]
        public string Category { get; set; }

        [NotNull, StringLength(100)]
        public string Number { get; set; }

        /// <summary>
        /// Unlike Number, this has no NotNull, so the column may hold null; Title2 to Title4 are
        /// optional in the same way.
        /// </summary>
        [StringLength(100)]
        public string AlternativeNumber { get; set; }

        [NotNull, StringLength(50)]
        public string Type { get; set; }

        [NotNull, StringLength(255)]
        public string Title1 { get; set; }

        [StringLength(255)]
        public string Title2 { get; set; }

        [StringLength(255)]
        public string Title3 { get; set; }

        [StringLength(255)]
        public string Title4 { get; set; }

        /// <summary>
        /// Nullable, so a document can exist with no archive date.
        /// </summary>
        [ColumnDateTime20]
        public DateTime? DateArchived { get; set; }

        /// <summary>
        /// Neither attribute is applied, so Tags and Notes are nullable with no length limit,
        /// whereas DocumentClass and DocumentCollection mark their Tags NotNull.
        /// </summary>
        public string Tags { get; set; }

        public string Notes { get; set; }

        [NotNull, StringLength(255)]
        public string FileNameFormat { get; set; }

        [NotNull, StringLength(255)]
        public string PdfNameFormat { get; set; }

        [NotNull, StringLength(5)]
        public string RevisionCodePrefix { get; set; }

        [NotNull, StringLength(5)]
        public string RevisionCodeSuffix { get; set; }

        /// <summary>
        /// A 64-bit value held in one integer column; this class does not define what its bits
        /// mean.
        /// </summary>
        public long RevisionCodeFlags { get; set; }

        #endregion

        #region IModelEntityChildCollection ---------------------------

        public virtual ICollection<DocumentRelatedFile> DocumentRelatedFiles { get; set; }

        public virtual ICollection<DocumentRevision> DocumentRevisions { get; set; }

        #endregion
    }
}
