/*
 * Holds numeric values and flags for a Document in a DocumentNumeric row that shares the
 * Document's Guid as its key.
 */
using System;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentNumeric")]
    public class DocumentNumeric : LastChangedBase
    {
        #region === Class Properties =========================================================================

        /// <summary>
        /// Because the key is also the foreign key to Document, each Document can have only one
        /// DocumentNumeric row.
        /// </summary>
        [Key]
        [ForeignKey("Document")]
        public Guid Id { get; set; }
        public virtual Document Document { get; set; }

        /// <summary>
        /// The counts and amounts are nullable, so null marks an unset value as distinct from 0; no
        /// check here relates SheetNumber to SheetTotal or Total to Subtotal plus Tax.
        /// </summary>
        public int? SheetNumber { get; set; }

        public int? SheetTotal { get; set; }

        public int? Quantity { get; set; }

        public int? IntegerNumber { get; set; }

        public double? DecimalNumber { get; set; }

        public double? Cost { get; set; }

        public double? Price { get; set; }

        public double? Amount { get; set; }

        public double? AmountPaid { get; set; }

        public double? Subtotal { get; set; }

        public double? Tax { get; set; }

        public double? Total { get; set; }

        /// <summary>
        /// The three flags are plain bool and are false on a new instance until set.
        /// </summary>
        public bool IsAssigned { get; set; }

        public bool IsFlagged { get; set; }

        public bool IsReleased { get; set; }

        #endregion
    }
}
