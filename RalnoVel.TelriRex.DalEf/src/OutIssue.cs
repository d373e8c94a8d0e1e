namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Out Issue' with columns: Id, Project, Category, Number, Alternative Number, Date, Subject, E-mail Message, Advice Memo, Use Drawing Alternative Numbers, Include CSV Data File, Is Cancelled, Last Changed Date, Last Changed User </summary>
    [System.Serializable]
    [Table("OutIssue")]
    public class OutIssue
    :
        IdLastChangedBase
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Non-nullable Guid, so every issue must belong to a project; a default empty Guid would
        /// not match any project row.
        /// </summary>
        [ForeignKey("Project")]
        public System.Guid ProjectId { get; set; }

        public virtual Project Project { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties

        [NotNull]
        [StringLength(255)]
        public string Category { get; set; }

        /// <summary>
        /// Number has no uniqueness rule here; any per-project or per-category numbering must be
        /// enforced elsewhere.
        /// </summary>
        public int Number { get; set; }

        [NotNull]
        [StringLength(50)]
        public string AlternativeNumber { get; set; }

        [ColumnDateTime20]
        public System.DateTime Date { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Subject { get; set; }

        /// <summary>
        /// Unbounded text column; NotNull means an empty string, not null, is the value for no
        /// message.
        /// </summary>
        [NotNull]
        public string EmailMessage { get; set; }

        [NotNull]
        public string AdviceMemo { get; set; }

        /// <summary>
        /// When true, drawings on this issue are listed by their alternative numbers rather than
        /// their main numbers.
        /// </summary>
        public bool UseDrawingAlternativeNumbers { get; set; }

        public bool IncludeCsvDataFile { get; set; }

        /// <summary>
        /// Cancelled issues keep their rows and child records; this flag marks them instead of
        /// deleting.
        /// </summary>
        public bool IsCancelled { get; set; }

        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// One row per recipient; each recipient owns at most one company-address and one e-mail
        /// detail row.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<OutIssueRecipient> OutIssueRecipients { get; set; }

        public virtual System.Collections.Generic.ICollection<OutTransmittal> OutTransmittals { get; set; }
        #endregion Navigation Properties
    }

}
