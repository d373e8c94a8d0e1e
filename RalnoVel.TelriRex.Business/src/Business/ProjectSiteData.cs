/*
 * Plain serializable row carrying one project–site link and the site's name into
 * ProjectSite.Child_Fetch.
 */
using System;
using Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// ProjectSiteData object.
    /// </summary>
    [Serializable]
    public class ProjectSiteData
    {
        #region Data
        public Guid ProjectId { get; set; }

        public Guid SiteConfigurationId { get; set; }

        public string Name { get; set; }
        #endregion
    }
}
