/*
 * Describes one file carried by a transmittal: a file name and quantity, plus optional links to
 * the document revision, drawing revision or drawing-revision related file it refers to.
 */
namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Out Transmittal Item' with columns: Id, Out Transmittal, File Name, Document Revision, Drawing Revision, Drawing Revision Related File, Quantity </summary>
    [System.Serializable]
    [Table("OutTransmittalItem")]
    public class OutTransmittalItem
    :
        IdBase
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Required; every item belongs to exactly one OutTransmittal.
        /// </summary>
        [ForeignKey("OutTransmittal")]
        public System.Guid OutTransmittalId { get; set; }

        public virtual OutTransmittal OutTransmittal { get; set; }

        /// <summary>
        /// All three revision keys are nullable, so no attribute here demands that any, or only
        /// one, of them be set.
        /// </summary>
        [ForeignKey("DocumentRevision")]
        public System.Guid? DocumentRevisionId { get; set; }

        public virtual DocumentRevision DocumentRevision { get; set; }

        [ForeignKey("DrawingRevision")]
        public System.Guid? DrawingRevisionId { get; set; }

        public virtual DrawingRevision DrawingRevision { get; set; }

        [ForeignKey("DrawingRevisionRelatedFile")]
        public System.Guid? DrawingRevisionRelatedFileId { get; set; }

        public virtual DrawingRevisionRelatedFile DrawingRevisionRelatedFile { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties

        /// <summary>
        /// Capped at 255 characters.
        /// </summary>
        [NotNull]
        [StringLength(255)]
        public string FileName { get; set; }

        /// <summary>
        /// No range attribute limits this count.
        /// </summary>
        public int Quantity { get; set; }
        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
