/*
 * Stores optional dates for a Document in a separate DocumentDate table, keyed by the same Guid as
 * the Document it extends.
 */
using System;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentDate")]
    public class DocumentDate : LastChangedBase
    {
        #region === Class Properties =========================================================================

        /// <summary>
        /// Id is both the primary key and the foreign key to Document, so each Document has at most
        /// one DocumentDate row and the row's key always matches a Document's key.
        /// </summary>
        [Key]
        [ForeignKey("Document")]
        public Guid Id { get; set; }
        public virtual Document Document { get; set; }

        [ColumnDateTime20]
        public DateTime? DateAccepted { get; set; }

        [ColumnDateTime20]
        public DateTime? DateCopyrighted { get; set; }

        [ColumnDateTime20]
        public DateTime? DateReleased { get; set; }

        [ColumnDateTime20]
        public DateTime? DateSubmitted { get; set; }

        [ColumnDateTime20]
        public DateTime? DateTaken { get; set; }

        #endregion
    }
}
