/*
 * Lists, per project, contacts excluded from it, each tied to a company; all three keys are
 * required.
 */
namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Project Excluded Contact' with columns: Project, Company, Contact </summary>
    [System.Serializable]
    [Table("ProjectExcludedContact")]
    public class ProjectExcludedContact
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Project.ProjectExcludedContacts is the collection that holds these rows.
        /// </summary>
        [ForeignKey("Project")]
        public System.Guid ProjectId { get; set; }

        public virtual Project Project { get; set; }

        /// <summary>
        /// Both the company and the contact key are stored on the row, and neither is nullable.
        /// </summary>
        [ForeignKey("Company")]
        public System.Guid CompanyId { get; set; }

        public virtual Company Company { get; set; }

        [ForeignKey("Contact")]
        public System.Guid ContactId { get; set; }

        public virtual Contact Contact { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties
        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
