namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Project Template E-mail Box' with columns: Id, Project Template, Name, Folder, Import Existing Files, Last Changed Date, Last Changed User </summary>
    [System.Serializable]
    [Table("ProjectTemplateEmailBox")]
    public class ProjectTemplateEmailBox
    :
        IdLastChangedBase
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Convention-mapped required link to the owning template.
        /// </summary>
        public System.Guid ProjectTemplateId { get; set; }

        public virtual ProjectTemplate ProjectTemplate { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties

        [NotNull]
        [StringLength(50)]
        public string Name { get; set; }

        /// <summary>
        /// Folder path capped at 255 characters, never null.
        /// </summary>
        [NotNull]
        [StringLength(255)]
        public string Folder { get; set; }

        public bool ImportExistingFiles { get; set; }

        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
        /// <summary>
        /// Returns Name, which may be null only if the NotNull rule was bypassed.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

}
