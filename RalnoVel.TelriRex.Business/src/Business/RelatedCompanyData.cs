/*
 * Carries one project–company link and the company name between the fetch command and the child
 * loaders.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class RelatedCompanyData
    {
        public Guid ProjectId { get; set; }
        public Guid CompanyId { get; set; }
        public string Name { get; set; }
    }
}
