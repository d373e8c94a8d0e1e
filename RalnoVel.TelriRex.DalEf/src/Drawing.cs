/*
 * Describes a drawing in the Drawing table: its titles, sheet position, scale, sign-off roles,
 * output folder and naming, and free-text fields, with its revisions in DrawingRevisions. The Id
 * inherited from IdLastChangedBase is also the key into DrawingBase, so Drawing and DrawingBase
 * share one Guid. Each drawing points at one DrawingType through DrawingTypeId.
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
    [Table("Drawing")]
    public class Drawing : IdLastChangedBase
    {
        #region === Class Properties =========================================================================

        /// <summary>
        /// ForeignKey("Id") makes the inherited Id the foreign key to DrawingBase, so a Drawing row
        /// needs a DrawingBase with the same Guid, and there is at most one Drawing per
        /// DrawingBase.
        /// </summary>
        [ForeignKey("Id")]
        public virtual DrawingBase DrawingBase { get; set; }

        public bool IsPaperSpace { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Category { get; set; }

        [StringLength(50)]
        public string AlternativeNumber { get; set; }

        [StringLength(255)]
        public string Title1 { get; set; }

        [StringLength(255)]
        public string Title2 { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Title3 { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Title4 { get; set; }

        /// <summary>
        /// SheetNumber and SheetTotal are non-nullable ints that default to 0; nothing here checks
        /// one against the other, so sheet 3 of 2 can be stored.
        /// </summary>
        public int SheetNumber { get; set; }

        public int SheetTotal { get; set; }

        [ForeignKey("DrawingType")]
        public Guid DrawingTypeId { get; set; }
        public virtual DrawingType DrawingType { get; set; }

        /// <summary>
        /// ScaleFactor is a decimal and ScaleDisplay is a separate 20-character string; nothing
        /// here derives one from the other, so both must be updated together.
        /// </summary>
        public decimal ScaleFactor { get; set; }

        [NotNull]
        [StringLength(20)]
        public string ScaleDisplay { get; set; }

        /// <summary>
        /// Of the seven sign-off roles, only Drawn is required: DrawnBy is flagged NotNull, and
        /// DrawnDate is a non-nullable DateTime that holds DateTime.MinValue if left unset.
        /// </summary>
        [NotNull]
        [StringLength(20)]
        public string DrawnBy { get; set; }

        [ColumnDateTime20]
        public DateTime DrawnDate { get; set; }

        /// <summary>
        /// Names here allow 20 characters and certifications 50, which is shorter than the 255 used
        /// for the same role fields in DocumentOperator, so values copied from there can exceed
        /// these limits.
        /// </summary>
        [StringLength(50)]
        public string DrawnCertification { get; set; }

        [StringLength(255)]
        public string DrawnSignature { get; set; }

        [StringLength(20)]
        public string CheckedBy { get; set; }

        /// <summary>
        /// Each later role keeps the By, Date, Certification and Signature pattern with a nullable
        /// date, so an unfinished role stays null.
        /// </summary>
        [ColumnDateTime20]
        public DateTime? CheckedDate { get; set; }

        [StringLength(50)]
        public string CheckedCertification { get; set; }

        [StringLength(255)]
        public string CheckedSignature { get; set; }

        [StringLength(20)]
        public string ApprovedBy { get; set; }

        [ColumnDateTime20]
        public DateTime? ApprovedDate { get; set; }

        [StringLength(50)]
        public string ApprovedCertification { get; set; }

        [StringLength(255)]
        public string ApprovedSignature { get; set; }

        [StringLength(20)]
        public string DesignedBy { get; set; }

        [ColumnDateTime20]
        public DateTime? DesignedDate { get; set; }

        [StringLength(50)]
        public string DesignedCertification { get; set; }

        [StringLength(255)]
        public string DesignedSignature { get; set; }

        [StringLength(20)]
        public string VerifiedBy { get; set; }

        [ColumnDateTime20]
        public DateTime? VerifiedDate { get; set; }

        [StringLength(50)]
        public string VerifiedCertification { get; set; }

        [StringLength(255)]
        public string VerifiedSignature { get; set; }

        [StringLength(20)]
        public string DirectedBy { get; set; }

        [ColumnDateTime20]
        public DateTime? DirectedDate { get; set; }

        [StringLength(50)]
        public string DirectedCertification { get; set; }

        [StringLength(255)]
        public string DirectedSignature { get; set; }

        [StringLength(20)]
        public string AuthorisedBy { get; set; }

        [ColumnDateTime20]
        public DateTime? AuthorisedDate { get; set; }

        [StringLength(50)]
        public string AuthorisedCertification { get; set; }

        [StringLength(255)]
        public string AuthorisedSignature { get; set; }

        /// <summary>
        /// FolderType is a byte code from 0 to 255; it is stored alongside Folder, NameFormat and
        /// BorderPath, which are all flagged NotNull and capped at 255 characters.
        /// </summary>
        public byte FolderType { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Folder { get; set; }

        [NotNull]
        [StringLength(255)]
        public string NameFormat { get; set; }

        [NotNull]
        [StringLength(255)]
        public string BorderPath { get; set; }

        [StringLength(255)]
        public string Classification { get; set; }

        [StringLength(255)]
        public string Client { get; set; }

        [StringLength(255)]
        public string Comment { get; set; }

        [StringLength(255)]
        public string Description { get; set; }

        [StringLength(255)]
        public string Identifier { get; set; }

        [StringLength(255)]
        public string Label { get; set; }

        /// <summary>
        /// MultilineText, Tags and Notes have no StringLength, unlike the other free-text fields.
        /// </summary>
        public string MultilineText { get; set; }

        [StringLength(255)]
        public string Remark { get; set; }

        [StringLength(255)]
        public string Subject { get; set; }

        [StringLength(255)]
        public string WorkflowStatus { get; set; }

        public string Tags { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// This is the inverse navigation to DrawingRevision rows; it is virtual so that Entity
        /// Framework proxies can lazy-load it where that is enabled.
        /// </summary>
        public virtual ICollection<DrawingRevision> DrawingRevisions { get; set; }
        #endregion
    }
}
