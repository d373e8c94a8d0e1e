namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'ProjectTemplateDocumentCollection' with columns: Id, Project Template, Document Collection Type, Name, Folder, Import Existing Files, Last Changed Date, Last Changed User </summary>
    [System.Serializable]
    [Table("ProjectTemplateDocumentCollection")]
    public class ProjectTemplateDocumentCollection
    :
        IdLastChangedBase
    {
        #region Non-Scalar Properties

        /// <summary>
        /// No ForeignKey attribute; relies on naming convention to link to ProjectTemplate.
        /// </summary>
        public System.Guid ProjectTemplateId { get; set; }

        public virtual ProjectTemplate ProjectTemplate { get; set; }

        /// <summary>
        /// Also convention-mapped; both keys are non-nullable and so required.
        /// </summary>
        public System.Guid DocumentCollectionTypeId { get; set; }

        public virtual DocumentCollectionType DocumentCollectionType { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties

        [NotNull]
        [StringLength(50)]
        public string Name { get; set; }

        /// <summary>
        /// Folder path capped at 255 characters.
        /// </summary>
        [NotNull]
        [StringLength(255)]
        public string Folder { get; set; }

        /// <summary>
        /// When true, files already in the folder are brought in as well.
        /// </summary>
        public bool ImportExistingFiles { get; set; }

        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
