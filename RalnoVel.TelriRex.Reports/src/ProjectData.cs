/*
 * A read-only CSLA business object carrying a project's id, number, name and client name for
 * reports.
 */
using System;
using Csla;

namespace RalnoVel.TelriRex.Reports
{
    [Serializable]
    internal class ProjectData : ReadOnlyBase<ProjectData>
    {
        public Guid Id { get; set; }

        public string Number { get; set; }

        public string Name { get; set; }

        public string ClientName { get; set; }

        /// <summary>
        /// Joins the two parts with one space, so "P12" and "Bridge" give "P12 Bridge". A null part
        /// becomes empty, which leaves a stray leading or trailing space.
        /// </summary>
        public string NumberAndName
        {
            get { return Number + " " + Name; }
        }
    }
}
