/*
 * Carries a job's id, project id, number and name into report code. It is filled either through
 * the setters after the empty constructor or by copying from a Job.
 */
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;

namespace RalnoVel.TelriRex.Reports
{
    using RalnoVel.TelriRex.Business;

    internal class JobData
    {
        #region Properties

        public Guid Id { get; set; }

        public Guid ProjectId { get; set; }

        public String Number { get; set; }

        public String Name { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Leaves the Guids empty and the strings null until the caller sets them.
        /// </summary>
        public JobData()
        {
        }

        public JobData(Job job)
        {
            this.Id = job.Id;
            this.ProjectId = job.ProjectId;
            this.Number = job.Number;
            this.Name = job.Name;
        }

        #endregion Constructors
    }
}
