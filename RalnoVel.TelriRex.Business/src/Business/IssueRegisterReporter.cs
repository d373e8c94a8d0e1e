/*
 * Builds the issue-register-by-recipient workbook for a selected set of companies or contacts. The
 * IReporter members decide whether a template type and selection qualify, then turn the report
 * context into id arrays, a date range and a project filter. CreateIssueRegisterByRecipient widens
 * a company-only selection to those companies' contacts, fetches rows through the nested CSLA
 * command on the data portal, and hands them to IssueRegisterByRecipientXlsxReporter, which writes
 * the file. The template, its type key and the fetched rows stay on the instance after each run
 * and are overwritten by the next one.
 */
using Dravidor.Business;
namespace RalnoVel.TelriRex.Business
{
    using Csla;
    using Dravidor.Business.Csla;
    using Dravidor.Cooperative.Business;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents an IssueRegister reporter that can be used to create issue register reports.
    /// </summary>
    [Serializable]
    public class IssueRegisterReporter : IReporter
    {
        /// <summary>
        /// Gets the report template.
        /// </summary>
        public ReportTemplate ReportTemplate { get; private set; }

        /// <summary>
        /// Gets the report template type key.
        /// </summary>
        public ReportTemplateTypeKey ReportTemplateTypeKey { get; private set; }

        /// <summary>
        /// Gets the issue register data.
        /// </summary>
        public IssueRegisterData[] IssueRegisterData { get; private set; }

        /// <summary>
        /// Creates an issue register by recipient.
        /// </summary>
        /// <param name="fileName">A filename and path where the created file will be saved.</param>
        /// <param name="reportTemplate">A report template containing formatting and template information.</param>
        /// <param name="companyIds">An array of guids of company ids for which to source the data.</param>
        /// <param name="contactIds">An array of guids of contact ids for which to source the data.</param>
        /// <param name="dateFrom">A start date and time for data searching or null to start from the earliest date available.</param>
        /// <param name="dateTo">An end date and time for data searching or null to end with the latest date available.</param>
        /// <param name="projectIds">An array of guids of project ids for which to source the data.</param>
        public void CreateIssueRegisterByRecipient(string fileName, ReportTemplate reportTemplate, Guid[] companyIds, Guid[] contactIds, DateTime? dateFrom, DateTime? dateTo, Guid[] projectIds)
        {
            // Both properties are set before any data is fetched, so they reflect this call even
            // if the query or the writer throws later; the key is the template type's Key cast
            // straight to the enum.
            ReportTemplate = reportTemplate;
            ReportTemplateTypeKey = (ReportTemplateTypeKey)ReportTemplate.ReportTemplateType.Key;

            // A company-only selection is widened to every contact of those companies, so the
            // query matches recipients tied to a company or to any of its people. When contact ids
            // are given they are used as they are, and companies are not expanded. Ids are not
            // de-duplicated; the query only tests membership, so repeats add no rows.
            if (companyIds != null && contactIds == null)
            {
                var collectedContactIds = new List<Guid>();

                foreach (var companyId in companyIds)
                {
                    // One lookup per company; an empty company array leaves an empty contact array
                    // here, not null.
                    var contactIdsPerCompany = Contact.GetContactIds(companyId);
                    collectedContactIds.AddRange(contactIdsPerCompany);
                }

                contactIds = collectedContactIds.ToArray();
            }

            // Runs the query through the data portal. Null id arrays become empty ones inside the
            // command, and empty arrays match nothing.
            IssueRegisterData = CommandGetIssueData.Execute(companyIds, contactIds, dateFrom, dateTo, projectIds);

            // The using block disposes the writer even when Create throws.
            using (var reporter = new IssueRegisterByRecipientXlsxReporter(fileName, reportTemplate, IssueRegisterData))
            {
                reporter.Create();
            }
        }

        /// <summary>
        /// Only the IssueRegisterByRecipientXlsx template type qualifies. With that type, a missing
        /// context or a context without a business object still answers true, so the report can be
        /// offered with nothing selected; otherwise the selected object's type decides.
        /// </summary>
        bool IReporter.CanCreateReport(Int32 reportTemplateTypeKey, ReportContext context)
        {
            // The key arrives as a plain integer and is cast to the enum; any value other than the
            // one named case falls to the default branch and answers false.
            var reportTemplateType = (ReportTemplateTypeKey)reportTemplateTypeKey;

            switch (reportTemplateType)
            {
                case ReportTemplateTypeKey.IssueRegisterByRecipientXlsx:
                    break;
                default:
                    return false;
            }

            if (context == null)
            {
                return true;
            }

            var businessObject = context.BusinessObject;

            if (businessObject == null)
            {
                return true;
            }

            return CanCreateReport(businessObject);
        }

        /// <summary>
        /// Accepts the single company and contact forms and the lists or sequences of their info
        /// objects; anything else answers false. The order of the checks does not matter, because
        /// every match returns true.
        /// </summary>
        private bool CanCreateReport(Object businessObject)
        {
            if (businessObject is Company)
            {
                return true;
            }

            if (businessObject is CompanySummary)
            {
                return true;
            }

            if (businessObject is CompanyList)
            {
                return true;
            }

            if (businessObject is CompanyInfo)
            {
                return true;
            }

            if (businessObject is IEnumerable<CompanyInfo>)
            {
                return true;
            }

            if (businessObject is ContactList)
            {
                return true;
            }

            if (businessObject is Contact)
            {
                return true;
            }

            if (businessObject is ContactInfo)
            {
                return true;
            }

            if (businessObject is IEnumerable<ContactInfo>)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Expects a non-null context whose Items array is not null; both are read without checks.
        /// Contact ids take precedence: company ids are looked up only when no contact id can be
        /// found, so a selection mixing contacts and companies reports only on the contacts. If
        /// neither lookup yields ids, both arrays stay null and the report has no rows.
        /// </summary>
        void IReporter.CreateReport(ReportContext context, string fileName, ReportTemplate reportTemplate)
        {
            var businessObject = context.BusinessObject;
            var items = context.Items;
            var companyIds = (Guid[])null;
            var contactIds = (Guid[])null;

            contactIds = GetContactIds(businessObject, items);

            if (contactIds == null)
            {
                companyIds = GetCompanyIds(businessObject, items);
            }

            DateTime? dateFrom = null;
            DateTime? dateTo = null;
            // An empty project array means every project; the query tests for length zero, not for
            // null.
            Guid[] projectIds = new Guid[0];

            // Without an option of this type the report covers all dates and all projects.
            var option = context.Option as IssueRegisterByRecipientReportOption;

            if (option != null)
            {
                dateFrom = option.DateFromOrNull;
                dateTo = option.DateToOrNull;

                if (dateTo.HasValue)
                {
                    var dateTime = dateTo.Value;

                    // An end date with no time part is taken as the whole of that day. Midnight
                    // plus one day minus one millisecond gives 23:59:59.999 on the same day, so
                    // issues dated during that day pass the inclusive upper bound. An end value
                    // with any time of day is kept unchanged.
                    if (dateTime.TimeOfDay.TotalMilliseconds == 0)
                    {
                        dateTime = dateTo.Value;
                        dateTime = dateTime.AddDays(1);
                        dateTo = dateTime.AddMilliseconds(-1);
                    }
                }

                // A null project list keeps the empty array set above, meaning any project.
                if (option.ProjectIds != null)
                {
                    projectIds = option.ProjectIds;
                }
            }

            CreateIssueRegisterByRecipient(fileName, reportTemplate, companyIds, contactIds, dateFrom, dateTo, projectIds);
        }

        /// <summary>
        /// Finds contact ids in order of precedence and stops at the first source that yields any:
        /// the business object itself, then the context items, then a ContactList, then any other
        /// sequence of ContactInfo. Returns null when nothing is found, which is what lets
        /// CreateReport fall back to companies.
        /// </summary>
        private Guid[] GetContactIds(Object businessObject, Object[] items)
        {
            var id = GetContactId(businessObject);

            // A non-empty Guid business object is taken as a contact id here, so a bare Guid
            // selection never reaches the company lookup.
            if (id.IsNotEmpty())
            {
                return new[] { id };
            }

            // Items that are not contacts or Guids give Guid.Empty and are skipped; the collected
            // ids are used only when at least one item matched.
            if (items.Length > 0)
            {
                var collector = new GuidCollector();

                foreach (var item in items)
                {
                    var itemId = GetContactId(item);

                    if (itemId.IsNotEmpty())
                    {
                        collector.Add(itemId);
                    }
                }

                if (collector.Count > 0)
                {
                    return collector.ToArray();
                }
            }

            // An empty ContactList returns null at once instead of trying the sequence check
            // below.
            var l = businessObject as ContactList;

            if (l != null)
            {
                if (l.Count > 0)
                {
                    return l.GetIds();
                }

                return null;
            }

            // Any other sequence of ContactInfo is materialized once and its ids copied in order;
            // an empty sequence falls through to null.
            var en = businessObject as IEnumerable<ContactInfo>;

            if (en != null)
            {
                var array = en.ToArray();

                if (array.Length > 0)
                {
                    var ids = new Guid[array.Length];

                    for (Int32 i = 0; i < array.Length; i++)
                    {
                        var x = array[i];
                        ids[i] = x.Id;
                    }

                    return ids;
                }
            }

            return null;
        }

        /// <summary>
        /// Maps one object to a contact id: a Guid as it stands, a Contact or ContactInfo by its
        /// Id, and anything else, null included, to Guid.Empty.
        /// </summary>
        private Guid GetContactId(Object obj)
        {
            if (obj is Guid)
            {
                return (Guid)obj;
            }

            var contact = obj as Contact;

            if (contact != null)
            {
                return contact.Id;
            }

            var contactInfo = obj as ContactInfo;

            if (contactInfo != null)
            {
                return contactInfo.Id;
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Mirrors GetContactIds for companies, with CompanyList and sequences of CompanyInfo as
        /// the list forms. CreateReport only calls it after GetContactIds returned null.
        /// </summary>
        private Guid[] GetCompanyIds(Object businessObject, Object[] items)
        {
            var id = GetCompanyId(businessObject);

            if (id.IsNotEmpty())
            {
                return new[] { id };
            }

            if (items.Length > 0)
            {
                var collector = new GuidCollector();

                foreach (var item in items)
                {
                    var itemId = GetCompanyId(item);

                    if (itemId.IsNotEmpty())
                    {
                        collector.Add(itemId);
                    }
                }

                if (collector.Count > 0)
                {
                    return collector.ToArray();
                }
            }

            var l = businessObject as CompanyList;

            if (l != null)
            {
                if (l.Count > 0)
                {
                    return l.GetIds();
                }

                return null;
            }

            var en = businessObject as IEnumerable<CompanyInfo>;

            if (en != null)
            {
                var array = en.ToArray();

                if (array.Length > 0)
                {
                    var ids = new Guid[array.Length];

                    for (Int32 i = 0; i < array.Length; i++)
                    {
                        var x = array[i];
                        ids[i] = x.Id;
                    }

                    return ids;
                }
            }

            return null;
        }

        /// <summary>
        /// Maps one object to a company id the same way GetContactId does for contacts, also
        /// accepting CompanySummary; anything else gives Guid.Empty.
        /// </summary>
        private Guid GetCompanyId(Object obj)
        {
            if (obj is Guid)
            {
                return (Guid)obj;
            }

            var company = obj as Company;

            if (company != null)
            {
                return company.Id;
            }

            var companySummary = obj as CompanySummary;

            if (companySummary != null)
            {
                return companySummary.Id;
            }

            var companyInfo = obj as CompanyInfo;

            if (companyInfo != null)
            {
                return companyInfo.Id;
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Returns a new, empty ReportContexts for every project.
        /// </summary>
        ReportContexts IReporter.GetReportContexts(IProjectInfo project)
        {
            return new ReportContexts();
        }

        /// <summary>
        /// CSLA command that carries the filter to the data portal, runs the query there and brings
        /// the rows back in Result.
        /// </summary>
        [Serializable]
        private class CommandGetIssueData : CslaCommandBase<CommandGetIssueData>
        {
            /// <summary>
            /// DataPortal.Execute returns the executed command, which may be a different instance
            /// when the call crosses a tier boundary, so the variable is reassigned before Result
            /// is read.
            /// </summary>
            public static IssueRegisterData[] Execute(Guid[] companyIds, Guid[] contactIds, DateTime? dateFrom, DateTime? dateTo, Guid[] projectIds)
            {
                var command = new CommandGetIssueData(companyIds, contactIds, dateFrom, dateTo, projectIds);
                command = DataPortal.Execute(command);
                return command.Result;
            }

            public Guid[] CompanyIds { get; private set; }

            public Guid[] ContactIds { get; private set; }

            public DateTime? DateFrom { get; private set; }

            public DateTime? DateTo { get; private set; }

            public Guid[] ProjectIds { get; private set; }

            public IssueRegisterData[] Result { get; private set; }

            /// <summary>
            /// Null company or contact arrays become empty arrays, so the query's Contains calls
            /// always have a collection to test. Project ids are left as given and are defaulted in
            /// DataPortal_Execute. The dates pass through ToNullableUniversalTime before they are
            /// stored; null dates mean no bound in the query.
            /// </summary>
            private void Create(Guid[] companyIds, Guid[] contactIds, DateTime? dateFrom, DateTime? dateTo, Guid[] projectIds)
            {
                if (companyIds == null)
                {
                    companyIds = new Guid[0];
                }

                if (contactIds == null)
                {
                    contactIds = new Guid[0];
                }

                CompanyIds = companyIds;
                ContactIds = contactIds;
                DateFrom = dateFrom.ToNullableUniversalTime();
                DateTo = dateTo.ToNullableUniversalTime();
                ProjectIds = projectIds;
            }

            private CommandGetIssueData(Guid[] companyIds, Guid[] contactIds, DateTime? dateFrom, DateTime? dateTo, Guid[] projectIds)
            {
                Create(companyIds, contactIds, dateFrom, dateTo, projectIds);
            }

            /// <summary>
            /// Leaves every property null and does not run Create; filter values are set only
            /// through the private constructor.
            /// </summary>
            public CommandGetIssueData()
            {
            }

            /// <summary>
            /// One row per recipient of an issue (in the given projects, when any are given, and
            /// dated within the bounds that are set) that is one of the companies or contacts: the
            /// e-mail recipients with their address and delivery, the postal ones with their company
            /// address.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                // The context is disposed at the end of the block, so both queries are
                // materialized with ToArray inside it.
                using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // The filter values are copied into locals that the query expressions capture.
                    var companyIds = CompanyIds;
                    var contactIds = ContactIds;
                    var projectIds = ProjectIds ?? new Guid[0];
                    // anyProject is true when no project ids were given, which turns the project
                    // test off instead of matching nothing.
                    bool anyProject = projectIds.Length == 0;
                    var dateFrom = DateFrom;
                    var dateTo = DateTo;
                    // issues is only a composed query. It runs as a subquery inside each recipient
                    // query below through Any, not as a separate fetch. Both date bounds are
                    // inclusive.
                    var issues = ctx.OutIssues.Where(i => (anyProject || projectIds.Contains(i.ProjectId))
                        && (dateFrom == null || i.Date >= dateFrom) && (dateTo == null || i.Date <= dateTo));

                    // A row matches when its company id or its contact id is in the filter; either
                    // id may be null, and that side is then skipped. The transmittal count is
                    // computed per row in the query.
                    var emails = ctx.OutIssueRecipientEmails
                        .Where(e => issues.Any(i => i.Id == e.OutIssueRecipient.OutIssueId)
                            && ((e.CompanyId != null && companyIds.Contains(e.CompanyId.Value)) || (e.ContactId != null && contactIds.Contains(e.ContactId.Value))))
                        .Select(e => new
                        {
                            Issue = e.OutIssueRecipient.OutIssue,
                            ProjectNumber = e.OutIssueRecipient.OutIssue.Project.ProjectBase.Number,
                            ProjectName = e.OutIssueRecipient.OutIssue.Project.ProjectBase.Name,
                            NumberOfTransmittals = e.OutIssueRecipient.OutIssue.OutTransmittals.Count(),
                            CompanyName = e.Company.Name,
                            e.Contact.Surname,
                            e.Contact.FirstName,
                            e.Email,
                            e.EmailToCcBcc,
                            e.IsAdviceOnly,
                        }).ToArray();

                    // Postal rows always carry a company id, so only the contact side checks for
                    // null.
                    var addresses = ctx.OutIssueRecipientCompanyAddresses
                        .Where(a => issues.Any(i => i.Id == a.OutIssueRecipient.OutIssueId)
                            && (companyIds.Contains(a.CompanyId) || (a.ContactId != null && contactIds.Contains(a.ContactId.Value))))
                        .Select(a => new
                        {
                            Issue = a.OutIssueRecipient.OutIssue,
                            ProjectNumber = a.OutIssueRecipient.OutIssue.Project.ProjectBase.Number,
                            ProjectName = a.OutIssueRecipient.OutIssue.Project.ProjectBase.Name,
                            NumberOfTransmittals = a.OutIssueRecipient.OutIssue.OutTransmittals.Count(),
                            CompanyName = a.Company.Name,
                            Address = a.CompanyAddress.Address,
                        }).ToArray();

                    // E-mail rows come first, then postal rows, with no further sorting; an issue
                    // sent to the same company by both routes appears in each group. A missing
                    // company name becomes an empty string, and the two IssueRegisterData
                    // constructors tell the row kinds apart.
                    var result = new List<IssueRegisterData>();
                    foreach (var e in emails)
                        result.Add(new IssueRegisterData(e.ProjectNumber, e.ProjectName, e.Issue.Category, e.Issue.Number, e.Issue.AlternativeNumber,
                            e.Issue.Date, e.Issue.Subject, e.Issue.AdviceMemo, e.Issue.EmailMessage, e.NumberOfTransmittals,
                            e.CompanyName ?? string.Empty, e.Surname, e.FirstName, e.Email, (EmailToCcBcc)e.EmailToCcBcc, e.IsAdviceOnly));
                    foreach (var a in addresses)
                        result.Add(new IssueRegisterData(a.ProjectNumber, a.ProjectName, a.Issue.Category, a.Issue.Number, a.Issue.AlternativeNumber,
                            a.Issue.Date, a.Issue.Subject, a.Issue.AdviceMemo, a.Issue.EmailMessage, a.NumberOfTransmittals,
                            a.CompanyName ?? string.Empty, a.Address.Line1, a.Address.Line2, a.Address.Line3, a.Address.Locality,
                            a.Address.State, a.Address.PostCode, a.Address.CountryCode));
                    // Holds an empty array when nothing matched.
                    Result = result.ToArray();
                }
            }
        }
    }
}
