/*
 * Groups site names by project id. ProjectSiteName is the input pair, and names keep their input
 * order and duplicates.
 */
using System;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// ProjectSitesDictionary object.
    /// </summary>
    /// from id to list of site names
    [Serializable]
    public class ProjectSitesDictionary : Dictionary<Guid, List<string>>
    {
        #region Methods

        public void AddRange(IEnumerable<ProjectSiteName> values)
        {
            foreach (var v in values)
            {
                // A project's list is created on its first occurrence. For example, (A,"North"),
                // (A,"South"), (B,"East") gives A: North, South and B: East.
                if (!TryGetValue(v.ProjectId, out var names))
                {
                    names = new List<string>();
                    Add(v.ProjectId, names);
                }

                names.Add(v.SiteName);
            }
        }

        public string[] GetSiteNames(Guid projectId)
        {
            // Returns a copy, so callers cannot change the stored list. An unknown id gives an
            // empty array, never null.
            if (TryGetValue(projectId, out var fullNames))
                return fullNames.ToArray();
            return new string[] { };
        }

        #endregion

        #region Constructors

        public ProjectSitesDictionary()
        {
            
        }

        public ProjectSitesDictionary(IEnumerable<ProjectSiteName> values)
        {
            AddRange(values);
        }

        #endregion
    }
    public class ProjectSiteName
    {
        public Guid ProjectId { get; set; }
        public string SiteName { get; set; }
    }
}
