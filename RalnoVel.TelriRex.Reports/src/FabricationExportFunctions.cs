/*
 * Holds company data for reports: CompanyAddressData has no members, and CompanyData keeps a
 * company's id and name, given directly or copied from a Company object.
 */
using System;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using RalnoVel.TelriRex.Business;
using Dravidor.Poco;

namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// Report company address data
    /// </summary>
    internal class CompanyAddressData
    {
    }
    /// <summary>
    /// Report Company data
    /// </summary>
    internal class CompanyData
    {
        public Guid Id { get; private set; }
        public string Name { get; private set; }
        
        public CompanyData(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Reading company.Id throws when company is null.
        /// </summary>
        public CompanyData(Company company)
        {
            Id = company.Id;
            Name = company.Name;
        }
    }
}
