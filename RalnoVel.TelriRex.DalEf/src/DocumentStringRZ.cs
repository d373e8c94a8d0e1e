/*
 * Completes a Document's free-text fields, from References to YearReleased, in a DocumentStringRZ
 * row keyed by the Document's Guid. It is the last of three such tables, after DocumentStringAD
 * and DocumentStringEP.
 */
using System;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentStringRZ")]
    public class DocumentStringRZ : LastChangedBase
    {
        #region === Class Properties =========================================================================

        /// <summary>
        /// Id is both the primary key and the foreign key to Document, so each Document has at most
        /// one row here.
        /// </summary>
        [Key]
        [ForeignKey("Document")]
        public Guid Id { get; set; }
        public virtual Document Document { get; set; }

        /// <summary>
        /// References and Summary are the only fields here without StringLength, so only they can
        /// go past 255 characters.
        /// </summary>
        public string References { get; set; }

        [StringLength(255)]
        public string Relation { get; set; }

        [StringLength(255)]
        public string Remark { get; set; }

        [StringLength(255)]
        public string Replaces { get; set; }

        [StringLength(255)]
        public string Rights { get; set; }

        [StringLength(255)]
        public string RightsHolder { get; set; }

        [StringLength(255)]
        public string Scale { get; set; }

        [StringLength(255)]
        public string Screenwriter { get; set; }

        [StringLength(255)]
        public string Season { get; set; }

        [StringLength(255)]
        public string Sensitivity { get; set; }

        [StringLength(255)]
        public string Show { get; set; }

        [StringLength(255)]
        public string Subject { get; set; }

        [StringLength(255)]
        public string Source { get; set; }

        [StringLength(255)]
        public string Spatial { get; set; }

        public string Summary { get; set; }

        [StringLength(255)]
        public string Temporal { get; set; }

        /// <summary>
        /// Time, Year, YearMonth and YearReleased are stored as text, so no date or number check
        /// applies to them and they sort as text.
        /// </summary>
        [StringLength(255)]
        public string Time { get; set; }

        [StringLength(255)]
        public string TrackNumber { get; set; }

        /// <summary>
        /// URL is capped at 255 characters like the other limited fields, so a longer value is
        /// rejected wherever StringLength is validated.
        /// </summary>
        [StringLength(255)]
        public string URL { get; set; }

        [StringLength(255)]
        public string Valid { get; set; }

        [StringLength(255)]
        public string WorkflowStatus { get; set; }

        [StringLength(255)]
        public string Year { get; set; }

        [StringLength(255)]
        public string YearMonth { get; set; }

        [StringLength(255)]
        public string YearReleased { get; set; }

        #endregion
    }
}
