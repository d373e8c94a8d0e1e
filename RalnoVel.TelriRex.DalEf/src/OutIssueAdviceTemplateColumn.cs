namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Out Issue Advice Template Column' with columns: Id, Out Issue Advice Template, Name, Width, Has Left Border, Sort Order, Last Changed Date, Last Changed User </summary>
    [System.Serializable]
    [Table("OutIssueAdviceTemplateColumn")]
    public class OutIssueAdviceTemplateColumn
    :
        IdLastChangedBase
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Required link; a column cannot exist without its template.
        /// </summary>
        [ForeignKey("OutIssueAdviceTemplate")]
        public System.Guid OutIssueAdviceTemplateId { get; set; }

        public virtual OutIssueAdviceTemplate OutIssueAdviceTemplate { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties

        /// <summary>
        /// Unlike most names in this model there is no NotNull, so Name may be null.
        /// </summary>
        [StringLength(50)]
        public string Name { get; set; }

        /// <summary>
        /// Byte width allows 0 to 255 only; larger widths overflow the column type.
        /// </summary>
        public byte Width { get; set; }

        public bool HasLeftBorder { get; set; }

        /// <summary>
        /// Ties in SortOrder leave the column order undefined.
        /// </summary>
        public int SortOrder { get; set; }
        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
