/*
 * A plain mutable pairing of a company's Guid Id and its Name.
 */
using System;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public class CompanyName : ICompanyName, IHasId
    {
        public Guid Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
    }
}
