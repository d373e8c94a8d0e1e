/*
 * Attaches a generic object from the Dravidor.Cooperative data layer to one project as extra
 * project data.
 */
namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Project Extended Data' with columns: Generic Object, Project </summary>
    [System.Serializable]
    [Table("ProjectExtendedData")]
    public class ProjectExtendedData
    {
        #region Non-Scalar Properties

        /// <summary>
        /// Keyed by the generic object's Id, so each generic object extends at most one project,
        /// while a project may hold many through Project.ProjectExtendedDatas.
        /// </summary>
        [Key]
        [ForeignKey("GenericObject")]
        public System.Guid GenericObjectId { get; set; }

        public virtual Dravidor.Cooperative.DalEf.GenericObject GenericObject { get; set; }

        [ForeignKey("Project")]
        public System.Guid ProjectId { get; set; }

        public virtual Project Project { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties
        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
