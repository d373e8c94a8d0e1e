/*
 * Supplies the company name and logo path to the generic Dravidor.OpenXml package creator, and
 * also records the target path in FilePath when an instance is built.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Dravidor.Office;

namespace RalnoVel.TelriRex.Business
{
    public abstract class OpenXmlPackageCreatorBase : Dravidor.OpenXml.OpenXmlPackageCreatorBase
    {
        public OpenXmlPackageCreatorBase(string path)
            : base(path)
        {
            FilePath = path;
        }

        protected override string GetCompanyName()
        {
            return Company.MyCompany.Name;
        }

        protected override string GetCompanyLogoFileName()
        {
            return Configuration.Instance.CompanyLogoFilePath;
        }
    }
}
