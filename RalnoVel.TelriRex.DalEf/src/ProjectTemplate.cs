/*
 * Stores a named, described project template that owns jobs, document collections and e-mail
 * boxes; the document-collection and e-mail-box rows point back through ProjectTemplateId.
 */
namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Project Template' with columns: Id, Name, Description, Last Changed Date, Last Changed User </summary>
    [System.Serializable]
    [Table("ProjectTemplate")]
    public class ProjectTemplate
    :
        IdLastChangedBase
    {


        #region Scalar Properties

        /// <summary>
        /// Capped at 50 characters; the description allows up to 255.
        /// </summary>
        [NotNull]
        [StringLength(50)]
        public string Name { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Description { get; set; }

        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// None of the three collections is initialised in this class, so code adding children to a
        /// template built with new must assign them first.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<ProjectTemplateJob> ProjectTemplateJobs { get; set; }

        public virtual System.Collections.Generic.ICollection<ProjectTemplateDocumentCollection> ProjectTemplateDocumentCollections { get; set; }

        public virtual System.Collections.Generic.ICollection<ProjectTemplateEmailBox> ProjectTemplateEmailBoxes { get; set; }
        #endregion Navigation Properties
    }

}
