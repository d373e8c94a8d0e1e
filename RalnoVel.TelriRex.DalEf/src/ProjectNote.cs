namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Project Note' with columns: Id, Tags, Notes, Last Changed Date, Last Changed User </summary>
    [System.Serializable]
    [Table("ProjectNote")]
    public class ProjectNote
    :
        LastChangedBase
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Key equals the project Id, making this a one-to-one extension of Project.
        /// </summary>
        [Key]
        [ForeignKey("Project")]
        public System.Guid Id { get; set; }

        public virtual Project Project { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties

        /// <summary>
        /// Tags and Notes are unbounded text; empty strings, never null, stand for no content.
        /// </summary>
        [NotNull]
        public string Tags { get; set; }

        [NotNull]
        public string Notes { get; set; }

        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
