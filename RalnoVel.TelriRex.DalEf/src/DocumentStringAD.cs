/*
 * Holds free-text fields for a Document in a DocumentStringAD row that shares the Document's Guid
 * as its key. Its fields run alphabetically from Abstract to Division. DocumentStringEP and
 * DocumentStringRZ hold the later fields in the same way, so one Document can have one row in each
 * of the three tables, all with the same Id.
 */
using System;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentStringAD")]
    public class DocumentStringAD : LastChangedBase
    {
        #region === Class Properties =========================================================================

        /// <summary>
        /// Id is the primary key and also the foreign key to Document, which allows at most one row
        /// of this table per Document.
        /// </summary>
        [Key]
        [ForeignKey("Document")]
        public Guid Id { get; set; }
        public virtual Document Document { get; set; }

        /// <summary>
        /// Each field is an optional string capped at 255 characters by StringLength.
        /// </summary>
        [StringLength(255)]
        public string Abstract { get; set; }

        [StringLength(255)]
        public string Account { get; set; }

        [StringLength(255)]
        public string Album { get; set; }

        [StringLength(255)]
        public string Alternative { get; set; }

        [StringLength(255)]
        public string Artist { get; set; }

        [StringLength(255)]
        public string Author { get; set; }

        [StringLength(255)]
        public string Available { get; set; }

        /// <summary>
        /// Cast is the only field here without StringLength, so it is not held to the 255-character
        /// limit.
        /// </summary>
        public string Cast { get; set; }

        [StringLength(255)]
        public string Classification { get; set; }

        [StringLength(255)]
        public string Client { get; set; }

        [StringLength(255)]
        public string Comment { get; set; }

        [StringLength(255)]
        public string Compilation { get; set; }

        [StringLength(255)]
        public string Composer { get; set; }

        [StringLength(255)]
        public string Contact { get; set; }

        [StringLength(255)]
        public string Contributor { get; set; }

        [StringLength(255)]
        public string Copyright { get; set; }

        [StringLength(255)]
        public string Coverage { get; set; }

        [StringLength(255)]
        public string Department { get; set; }

        [StringLength(255)]
        public string Description { get; set; }

        [StringLength(255)]
        public string Discipline { get; set; }

        [StringLength(255)]
        public string DiscNumber { get; set; }

        [StringLength(255)]
        public string Division { get; set; }

        #endregion
    }
}
