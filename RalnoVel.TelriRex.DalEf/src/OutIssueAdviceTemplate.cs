namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Out Issue Advice Template' with columns: Id, Name, Show Line Number, Show Type, Show File Name, Show Title 1, Show Title 2, Show Title 3, Show Title 4, Title Display Style, Page Orientation, Last Changed Date, Last Changed User </summary>
    [System.Serializable]
    [Table("OutIssueAdviceTemplate")]
    public class OutIssueAdviceTemplate
    :
        IdLastChangedBase
    {


        #region Scalar Properties

        /// <summary>
        /// Name is limited to 50 characters and may not be null.
        /// </summary>
        [NotNull]
        [StringLength(50)]
        public string Name { get; set; }

        public bool ShowLineNumber { get; set; }

        public bool ShowType { get; set; }

        public bool ShowFileName { get; set; }

        public bool ShowTitle1 { get; set; }

        public bool ShowTitle2 { get; set; }

        public bool ShowTitle3 { get; set; }

        public bool ShowTitle4 { get; set; }

        /// <summary>
        /// Stored as a byte, so only values 0 to 255 fit; the meaning of each value lives in code
        /// outside this entity.
        /// </summary>
        public byte TitleDisplayStyle { get; set; }

        /// <summary>
        /// Byte-coded like TitleDisplayStyle; the mapping from value to orientation is defined
        /// outside this class.
        /// </summary>
        public byte PageOrientation { get; set; }

        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// Columns are ordered by their own SortOrder, not by insertion order.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<OutIssueAdviceTemplateColumn> OutIssueAdviceTemplateColumns { get; set; }
        #endregion Navigation Properties
    }

}
