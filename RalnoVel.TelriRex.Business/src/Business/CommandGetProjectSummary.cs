/*
 * Command object carrying a project id, with a ProjectSummary property that the constructor sets
 * to null.
 */
using System;
using Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class CommandGetProjectSummary : CommandBase<CommandGetProjectSummary>
    {
        private Guid m_id;

        public ProjectSummary ProjectSummary { get; private set; }

        public CommandGetProjectSummary(Guid id)
        {
            m_id = id;
            this.ProjectSummary = null;
        }
    }
}
