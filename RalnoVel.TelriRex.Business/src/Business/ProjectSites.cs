using System;
using System.Linq;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// ProjectSites CSLA object.
    /// </summary>
    [Serializable]
    public class ProjectSites : CoreBusinessListBase<ProjectSites, ProjectSite>
    {
        #region Properties

        /// <summary>
        /// Null when the list has no Project parent.
        /// </summary>
        public Project Project => Parent as Project;

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new ProjectSite object to to the list.
        /// </summary>
        /// <param name="siteConfigurationInfo">SiteConfigurationInfo to Add.</param>
        public void AddNew(SiteConfigurationInfo siteConfigurationInfo)
        {
            // A site configuration that is already in the list is ignored, so the same site is
            // never linked twice.
            if (Contains(siteConfigurationInfo)) return;
            var data = ProjectSite.NewProjectProjectSite(siteConfigurationInfo);
            Add(data);
        }

        public ProjectSite GetProjectSite(Guid siteConfigurationId)
        {
            foreach (var site in this)
            {
                if (site.SiteConfigurationId == siteConfigurationId) return site;
            }

            return null;
        }

        public Guid[] GetSiteConfigurationIds()
        {
            var ids = this.Select(a => a.SiteConfigurationId).ToArray();
            return ids;
        }

        /// <summary>
        /// Removes only the first match found scanning from the end, since each site is expected to
        /// appear once.
        /// </summary>
        public void Remove(Guid siteConfigurationId)
        {
            for (var i = Count - 1; i >= 0; i--)
            {
                var site = this[i];
                if (site.SiteConfigurationId == siteConfigurationId)
                {
                    RemoveAt(i);
                    break;
                }
            }
        }

        public bool Contains(SiteConfigurationInfo siteConfigurationInfo) =>
            GetProjectSite(siteConfigurationInfo.Id) != null;

        #endregion

        #region Data Access

        // Do not use Project MarkNew as it sets all fo the children to isnew which we don't want

        /// <summary>
        /// Factory method. Creates a new ProjectSites collection.
        /// </summary>
        internal static ProjectSites NewProjectSites()
        {
            return DataPortal.CreateChild<ProjectSites>();
        }

        /// <summary>
        /// Factory method. Loads a ProjectSites collection.
        /// </summary>
        internal static ProjectSites GetProjectSites(ProjectSiteData[] data)
        {
            // The array is passed as an object array so that the data portal sees it as a single
            // criteria object rather than spread arguments.
            object[] criteria = new object[] { data };
            return DataPortal.FetchChild<ProjectSites>(criteria);
        }

        private void Child_Fetch(ProjectSiteData[] data)
        {
            // A null array leaves the list empty.
            if (data == null) return;
            // List change events are turned off during bulk loading and turned back on afterwards.
            RaiseListChangedEvents = false;
            foreach (var row in data)
            {
                var item = ProjectSite.GetProjectProjectSite(row);
                Add(item);
            }

            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
