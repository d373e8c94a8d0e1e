/*
 * Joins a project to a site configuration; both keys are required, and Project.ProjectSites gives
 * the project's side of the link.
 */
namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Project Site' with columns: Project, Site Configuration </summary>
    [System.Serializable]
    [Table("ProjectSite")]
    public class ProjectSite
    {
        #region Non-Scalar Properties

        [ForeignKey("Project")]
        public System.Guid ProjectId { get; set; }

        public virtual Project Project { get; set; }

        /// <summary>
        /// Each ForeignKey attribute names the navigation property its Guid backs, here
        /// SiteConfiguration.
        /// </summary>
        [ForeignKey("SiteConfiguration")]
        public System.Guid SiteConfigurationId { get; set; }

        /// <summary>
        /// Virtual so it can be lazy-loaded.
        /// </summary>
        public virtual SiteConfiguration SiteConfiguration { get; set; }
        #endregion Non-Scalar Properties


        #region Scalar Properties
        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
