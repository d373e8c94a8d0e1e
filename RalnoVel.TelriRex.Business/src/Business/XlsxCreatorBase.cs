/*
 * Supplies company branding, contact lines and project details to the Dravidor.OpenXml spreadsheet
 * creator in the same way as the Word creator. Here Project is typed as the Project business
 * object and the class is not abstract. When Project is null the project and client names are
 * empty.
 */
using DocumentFormat.OpenXml.Office.CustomUI;
using Dravidor.Business.Csla;
using Dravidor.OpenXml;

namespace RalnoVel.TelriRex.Business
{
    public class XlsxCreatorBase : Dravidor.OpenXml.XlsxCreatorBase
    {
        protected override string GetCompanyName()
        {
            return Company.MyCompany.Name;
        }

        protected override string GetCompanyLogoFileName()
        {
            return Configuration.Instance.CompanyLogoFilePath;
        }
        protected override string GetAddressOneLine()
        {
            return SiteConfiguration.Instance.ReportContactDetailsAddressOneLine;
        }

        protected override string GetPhoneAndFaxOneLine()
        {
            return SiteConfiguration.Instance.ReportContactDetailsPhoneAndFaxOneLine;
        }

        protected override string GetEmailWebsiteOneLine()
        {
            return SiteConfiguration.Instance.ReportContactDetailsEmailWebsiteOneLine;
        }

        /// <summary>
        /// Returns null unless overridden, which leaves the project and client names empty.
        /// </summary>
        protected virtual Project Project
        {
            get { return null; }
        }

        protected override string GetProjectName()
        {
            var v = this.Project;
            if (v != null)
                return v.ToString(false);
            else
                return string.Empty;
        }

        /// <summary>
        /// The client is the company whose id the project carries, looked up by CompanyId.
        /// </summary>
        protected override string GetClientName()
        {
            var v = this.Project;
            if (v != null)
                return Company.GetCompanyName(v.CompanyId);
            else
                return string.Empty;
        }

        public XlsxCreatorBase( string path)
            : base(path)
        {
        }
    }
}
