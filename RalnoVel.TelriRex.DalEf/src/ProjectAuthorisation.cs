/*
 * Joins a project to an authorisation; rows carry only the two required keys and appear through
 * Project.ProjectAuthorisations.
 */
namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Project Authorisation' with columns: Project, Authorisation </summary>
    [System.Serializable]
    [Table("ProjectAuthorisation")]
    public class ProjectAuthorisation
    {
        #region Non-Scalar Properties

        [ForeignKey("Project")]
        public System.Guid ProjectId { get; set; }

        public virtual Project Project { get; set; }

        /// <summary>
        /// Non-nullable, so a row cannot exist without both ends.
        /// </summary>
        [ForeignKey("Authorisation")]
        public System.Guid AuthorisationId { get; set; }

        /// <summary>
        /// Virtual, so Entity Framework can load it lazily through a proxy.
        /// </summary>
        public virtual Authorisation Authorisation { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties
        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
