/*
 * Fills in the company branding, contact lines and project details that the Dravidor.OpenXml Word
 * document creator asks for when it builds a document. Company name and logo path come from the
 * company record and application configuration. The three contact lines come from site
 * configuration. Project and client names come from the overridable Project property and fall back
 * to empty strings when it yields nothing.
 */
using Dravidor.Business;
using Csla;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Office.CustomUI;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    public abstract class DocxCreatorBase : Dravidor.OpenXml.DocxCreatorBase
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
        /// Returns null here, so a subclass that does not override it gets an empty project name
        /// and an empty client name in its documents.
        /// </summary>
        protected virtual IProjectConfig Project
        {
            get { return null; }
        }

        /// <summary>
        /// Uses the project's ToString(false) form as the name, and an empty string when there is
        /// no project.
        /// </summary>
        protected override string GetProjectName()
        {
            var p = this.Project;
            if (p != null)
                return p.ToString(false);
            else
                return string.Empty;
        }

        /// <summary>
        /// Looks the client up by the project's CompanyId, so the client is the company that owns
        /// the project rather than this company.
        /// </summary>
        protected override string GetClientName()
        {
            var p = this.Project;
            if (p != null)
                return Company.GetCompanyName(p.CompanyId);
            else
                return string.Empty;
        }

        public DocxCreatorBase(string path)
            : base(path)
        {
        }
    }
}
