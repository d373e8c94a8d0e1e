/*
 * Builds an issue-register-by-recipient spreadsheet report for the report framework through the
 * IReporter interface. IReporter.CreateReport turns the context's business object or selected
 * items into contact ids, falling back to company ids. It also reads the date and project filters
 * from the option object and passes everything to CreateIssueRegisterByRecipient. That method
 * expands companies into their contacts when no contacts were given and runs CommandGetIssueData
 * through the CSLA data portal to load IssueRegisterData. It then writes the file with
 * IssueRegisterByRecipientXlsxReporter. The template and its type key are stored on the instance
 * before any data is fetched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Serialization;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Office;

namespace RalnoVel.TelriRex.Business.Report.IssueRegister
{
    [Serializable]
    public class IssueRegisterReporter : global::Dravidor.Cooperative.Business.IReporter
    {
        /// <summary>
        /// Template from the last CreateIssueRegisterByRecipient call; its type key is copied into
        /// ReportTemplateTypeKey right after it is set.
        /// </summary>
        public ReportTemplate ReportTemplate { get; private set; }

        public ReportTemplateTypeKey ReportTemplateTypeKey { get; private set; }

        /// <summary>
        /// Rows loaded by FetchData and handed to the spreadsheet writer; null until a report has
        /// been created on this instance.
        /// </summary>
        public IssueRegisterData[] IssueRegisterData { get; private set; }

        /// <summary>
        /// Public entry point that the IReporter path also ends in. Null companyIds or contactIds
        /// are sent to the command as empty arrays by FetchData.
        /// </summary>
        public void CreateIssueRegisterByRecipient(string fileName, ReportTemplate reportTemplate, Guid[] companyIds, Guid[] contactIds, DateTime? dateFrom, DateTime? dateTo, Guid[] projectIds)
        {
            ReportTemplate = reportTemplate;
            ReportTemplateTypeKey = (ReportTemplateTypeKey)ReportTemplate.ReportTemplateType.Key;

            // Companies are expanded into their contacts only when no contact array was given. For
            // example, two companies with three and two contacts yield five contact ids, and
            // companyIds is still passed on unchanged. An explicit contactIds array, even an empty
            // one, skips this step.
            if ((companyIds != null) && (contactIds == null))
            {
                List<Guid> contactIdList = new List<Guid>();
                foreach (Guid companyId in companyIds)
                {
                    Guid[] ids = Contact.GetContactIds(companyId);
                    contactIdList.AddRange(ids);
                }
                contactIds = contactIdList.ToArray();
            }

            // Must run before the writer is built, because the writer is constructed with the
            // IssueRegisterData this call fills.
            FetchData(companyIds, contactIds, dateFrom, dateTo, projectIds);

            // The using block disposes the writer after Create, also when Create throws.
            using (var creator = new IssueRegisterByRecipientXlsxReporter(fileName, reportTemplate, IssueRegisterData))
            {
                creator.Create();
            }
        }

        private void FetchData(Guid[] companyIds, Guid[] contactIds, DateTime? dateFrom, DateTime? dateTo, Guid[] projectIds)
        {
            if (companyIds == null) companyIds = new Guid[0];
            if (contactIds == null) contactIds = new Guid[0];
            // The ids and dates travel inside a serializable command so the CSLA data portal can
            // execute it wherever it is configured to run.
            CommandGetIssueData command = new CommandGetIssueData(companyIds, contactIds, dateFrom, dateTo, projectIds);
            // DataPortal.Execute returns the executed command, which may be a different instance
            // from the one passed in, so the result is read from the returned object.
            command = DataPortal.Execute(command);
            IssueRegisterData = command.IssueRegisterData;
        }

        /// <summary>
        /// Only the IssueRegisterByRecipientXlsx template type is accepted. For that type, a
        /// missing context or business object counts as allowed; otherwise the object's type
        /// decides.
        /// </summary>
        bool IReporter.CanCreateReport(int reportTemplateTypeKey, ReportContext context)
        {
            switch ((ReportTemplateTypeKey)reportTemplateTypeKey)
            {
                case ReportTemplateTypeKey.IssueRegisterByRecipientXlsx:
                    break;
                default:
                    return false;
            }
            if (context == null) return true;
            object businessObject = context.BusinessObject;
            if (businessObject == null) return true;

            return CanCreateReport(businessObject);
        }

        private bool CanCreateReport(object businessObject)
        {
            // Single companies, contacts, their summary and info forms, and their lists or
            // enumerations are accepted; any other object is refused.
            if (businessObject is Company) return true;
            if (businessObject is CompanySummary) return true;
            if (businessObject is CompanyList) return true;
            if (businessObject is CompanyInfo) return true;
            if (businessObject is IEnumerable<CompanyInfo>) return true;
            if (businessObject is ContactList) return true;
            if (businessObject is Contact) return true;
            if (businessObject is ContactInfo) return true;
            if (businessObject is IEnumerable<ContactInfo>) return true;

            return false;
        }

        void IReporter.CreateReport(ReportContext context, string fileName, ReportTemplate reportTemplate)
        {
            Guid[] companyIds = null;
            Guid[] contactIds = null;
            // Contact ids take priority: company ids are looked up only when no contact id could
            // be found. Because the contact lookup runs first, a bare Guid object or item is read
            // as a contact id.
            contactIds = GetContactIds(context.BusinessObject, context.Items);
            if (contactIds == null)
                companyIds = GetCompanyIds(context.BusinessObject, context.Items);

            DateTime? dateFrom = null;
            DateTime? dateTo = null;
            // Projects default to an empty array rather than null when the option supplies none.
            Guid[] projectIds = new Guid[0];

            IssueRegisterByRecipientReportOption issueRegisterOption = context.Option as IssueRegisterByRecipientReportOption;
            if (issueRegisterOption != null)
            {
                dateFrom = issueRegisterOption.DateFromOrNull;
                dateTo = issueRegisterOption.DateToOrNull;
                if (dateTo.HasValue)
                {
                    DateTime toTime = dateTo.Value;
                    // A To date with no time part is stretched to the end of that day so the whole
                    // day is included; for example, 00:00:00.000 becomes 23:59:59.999 of the same
                    // date. A To value that carries any time is kept as it is.
                    if (toTime.TimeOfDay.TotalMilliseconds == 0)
                    {
                        toTime = dateTo.Value;
                        toTime = toTime.AddDays(1);
                        dateTo = toTime.AddMilliseconds(-1);
                    }
                }
                if (issueRegisterOption.ProjectIds != null)
                    projectIds = issueRegisterOption.ProjectIds;
            }

            CreateIssueRegisterByRecipient(fileName, reportTemplate, companyIds, contactIds, dateFrom, dateTo, projectIds);
        }

        /// <summary>
        /// Tries sources in order: the business object itself, then the selected items, then a
        /// ContactList, then any IEnumerable&lt;ContactInfo&gt;. Returns null when none of them
        /// yields an id.
        /// </summary>
        private Guid[] GetContactIds(object businessObject, object[] items)
        {
            Guid contactId = GetContactId(businessObject);
            if (contactId.IsNotEmpty()) return new[] { contactId };
            // Items that are not contacts or Guids are skipped; if no item matches, the list
            // checks below still run.
            if (items.Length > 0)
            {
                GuidCollector contactIds = new GuidCollector();
                foreach (object item in items)
                {
                    contactId = GetContactId(item);
                    if (contactId.IsNotEmpty()) contactIds.Add(contactId);
                }
                if (contactIds.Count > 0) return contactIds.ToArray();
            }
            ContactList contactList = businessObject as ContactList;
            if (contactList != null)
            {
                // An empty ContactList returns null at once instead of falling through to the
                // ContactInfo enumeration check.
                if (contactList.Count > 0) return contactList.GetIds();
                return null;
            }
            IEnumerable<ContactInfo> contactInfos = businessObject as IEnumerable<ContactInfo>;
            if (contactInfos != null)
            {
                // The sequence is copied to an array so it is enumerated only once; an empty
                // sequence ends in null.
                ContactInfo[] items1 = contactInfos.ToArray();
                if (items1.Length > 0)
                {
                    Guid[] ids = new Guid[items1.Length];
                    for (int idx = 0; idx < items1.Length; idx++)
                        ids[idx] = items1[idx].Id;
                    return ids;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns Guid.Empty for anything that is not a Guid, Contact or ContactInfo, which the
        /// callers treat as no match.
        /// </summary>
        private Guid GetContactId(object obj)
        {
            if (obj is Guid) return (Guid)obj;

            Contact contact = obj as Contact;
            if (contact != null) return contact.Id;

            ContactInfo contactInfo = obj as ContactInfo;
            if (contactInfo != null) return contactInfo.Id;

            return Guid.Empty;
        }

        /// <summary>
        /// Follows the same source order and null rules as GetContactIds, but for Company,
        /// CompanySummary, CompanyInfo and CompanyList.
        /// </summary>
        private Guid[] GetCompanyIds(object businessObject, object[] items)
        {
            Guid companyId = GetCompanyId(businessObject);
            if (companyId.IsNotEmpty()) return new[] { companyId };
            if (items.Length > 0)
            {
                GuidCollector companyIds = new GuidCollector();
                foreach (object item in items)
                {
                    companyId = GetCompanyId(item);
                    if (companyId.IsNotEmpty()) companyIds.Add(companyId);
                }
                if (companyIds.Count > 0) return companyIds.ToArray();
            }
            CompanyList companyList = businessObject as CompanyList;
            if (companyList != null)
            {
                if (companyList.Count > 0) return companyList.GetIds();
                return null;
            }
            IEnumerable<CompanyInfo> companyInfos = businessObject as IEnumerable<CompanyInfo>;
            if (companyInfos != null)
            {
                CompanyInfo[] items1 = companyInfos.ToArray();
                if (items1.Length > 0)
                {
                    Guid[] ids = new Guid[items1.Length];
                    for (int idx = 0; idx < items1.Length; idx++)
                        ids[idx] = items1[idx].Id;
                    return ids;
                }
            }
            return null;
        }

        private Guid GetCompanyId(object obj)
        {
            if (obj is Guid) return (Guid)obj;
            
            Company company = obj as Company;
            if (company != null) return company.Id;

            CompanySummary companySummary = obj as CompanySummary;
            if (companySummary != null) return companySummary.Id;

            CompanyInfo companyInfo = obj as CompanyInfo;
            if (companyInfo != null) return companyInfo.Id;

            return Guid.Empty;
        }

        /// <summary>
        /// No per-project report contexts are offered; an empty collection is returned.
        /// </summary>
        ReportContexts IReporter.GetReportContexts(IProjectInfo project)
        {
            return new ReportContexts();
        }

        /// <summary>
        /// Serializable CSLA command that carries the filter through the data portal;
        /// IssueRegisterData is read back from it after execution.
        /// </summary>
        [Serializable]
        private class CommandGetIssueData : CommandBase<CommandGetIssueData>
        {
            public Guid[] CompanyIds { get; private set; }
            public Guid[] ContactIds { get; private set; }
            public DateTime? DateFrom { get; private set; }
            public DateTime? DateTo { get; private set; }
            public Guid[] ProjectIds { get; private set; }
            public IssueRegisterData[] IssueRegisterData { get; private set; }

            public CommandGetIssueData(Guid[] companyIds, Guid[] contactIds, DateTime? dateFrom, DateTime? dateTo, Guid[] projectIds)
            {
                CompanyIds = companyIds;
                ContactIds = contactIds;
                // Both dates are stored as returned by ToNullableUniversalTime rather than as the
                // caller passed them.
                DateFrom = dateFrom.ToNullableUniversalTime();
                DateTo = dateTo.ToNullableUniversalTime();
                ProjectIds = projectIds;
            }
        }
    }
}
