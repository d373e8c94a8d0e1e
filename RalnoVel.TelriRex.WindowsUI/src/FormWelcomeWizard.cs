/*
 * Runs a setup wizard of nine pages that share the company, sample project, configuration, site
 * configuration and contact list held by this form. The constructor registers the pages, and
 * OnLoad starts the country list, site configuration and configuration loads in the background.
 * Commit saves each dirty object in turn and then, if the sample project is enabled and valid,
 * builds it. That build adds a project with bookmarks, an email box with sample emails, a document
 * collection with sample documents, and a job with two drawings, copying sample files from the
 * install folder. When the form closes with any result other than OK, the company cache is
 * invalidated.
 */
namespace RalnoVel.TelriRex.WindowsUI
{
    using RalnoVel.TelriRex.Business;
    using RalnoVel.TelriRex.DocumentManagement;
    using RalnoVel.TelriRex.WindowsUI.Welcome;
    using Csla;
    using Dravidor.Business.Csla;
    using Dravidor.Cooperative.Business;
    using Dravidor.Windows;
    using Dravidor.Windows.Base;
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class FormWelcomeWizard : FormBaseWizard
    {
        /// <summary>
        /// Filled on the first TryLoadContactList call that succeeds, then reused until
        /// InvalidateOperatorList sets it back to null so the next call reloads it.
        /// </summary>
        private ContactList m_contactList = null;
        /// <summary>
        /// Has no public property, so other code reaches it through the return value of
        /// TryLoadSiteConfigurationAsync; Commit saves it when dirty.
        /// </summary>
        private SiteConfiguration m_siteConfiguration = null;

        public FormWelcomeWizard()
        {
            // Must run first, because it creates the page fields that the AddPage calls below
            // register.
            this.InitializeComponent();
            // Starts from the shared company instance; OnClosed calls Company.InvalidateCache
            // whenever the dialog result is not OK.
            this.Company = Company.MyCompany;
            this.SampleProject = SampleProject.NewSampleProject();
            // The order of these calls is the order the pages are added in, which differs from the
            // order the designer adds them to Controls.
            this.AddPage(this.page1Welcome);
            this.AddPage(this.page2Company);
            this.AddPage(this.page3CompanyPhoneNumbers);
            this.AddPage(this.page4CompanyEmailAddresses);
            this.AddPage(this.page5CompanyAddresses);
            this.AddPage(this.page6CompanyLetterhead);
            this.AddPage(this.page7Contacts);
            this.AddPage(this.page8DrawingsAndRevisions);
            this.AddPage(this.page9SampleProject);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The three loads are started without being awaited, so the form shows while they run.
            // Each one catches and reports its own error. Commit later reads Configuration and
            // m_siteConfiguration, which only these loads set.
            _ = this.TryLoadCountryListAsync();
            _ = this.TryLoadSiteConfigurationAsync();
            _ = this.TryLoadConfigurationAsync();
        }

        /// <summary>
        /// Is async void, so callers of Commit do not wait for the saves. The current page is
        /// unbound before the dirty checks below, and the form is busy while they run.
        /// </summary>
        protected override async void Commit()
        {
            base.Commit();
            this.CurrentPage.UnbindUI();
            this.SetAsBusy();
            try
            {
                // SaveAsync returns the saved object, so each result replaces the old reference.
                // Saves run in the order company, configuration, site configuration. The first one
                // that throws skips the rest, the error is shown, and DialogResult is left as
                // None.
                if (this.Company.IsDirty) this.Company = await this.Company.SaveAsync();
                if (this.Configuration.IsDirty)
                {
                    this.Configuration.ReloadLastChangedIfNotNew();
                    this.Configuration = await this.Configuration.SaveAsync();
                }
                if (m_siteConfiguration.IsDirty) m_siteConfiguration = await m_siteConfiguration.SaveAsync();
                // Errors while the sample project is built are caught and shown inside
                // TryAddSampleProjectAsync, so they do not stop DialogResult becoming OK here.
                await this.TryAddSampleProjectAsync();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            // Runs on both the success and the error path; OnClosed then checks DialogResult.
            this.Close();
        }

        /// <summary>
        /// Returns at once unless the sample project is both enabled and valid. Each stage updates
        /// the status control first. If a step throws, the error is shown and the remaining steps
        /// are skipped; items saved before that step are left in place.
        /// </summary>
        private async Task TryAddSampleProjectAsync()
        {
            if (!this.SampleProject.IsEnabled) return;
            if (!this.SampleProject.IsValid) return;
            // The designer creates ctlStatus, so this left-docked control is built only if the
            // field is null.
            if (this.ctlStatus == null)
            {
                this.ctlStatus = new CtlStatus();
                this.ctlStatus.Dock = System.Windows.Forms.DockStyle.Left;
                this.ctlStatus.Padding = new Padding(12, 0, 0, 0);
                this.pnlButtons.Controls.Add(this.ctlStatus);
            }
            try
            {
                this.ctlStatus.SetStatusAndShowProgressSpinner(StringsCtw.SavingSampleProject, true);
                // Joins the chosen folder with "000 " and the upper-cased sample name, matching
                // the project Number and Name set below. For example, a resource value of "Sample"
                // gives the folder "000 SAMPLE".
                string folderPath = System.IO.Path.Combine(this.SampleProject.Folder, "000 " + StringsCtw.SampleProject.ToUpper());
                Project project = Project.NewProject();
                project.Number = "000";
                project.Name = StringsCtw.SampleProject.ToUpper();
                project.Folder.FolderType = FolderTypeAPSJF.Absolute;
                project.Folder.Folder = folderPath;
                project = await project.SaveAsync();
                // Left as Guid.Empty, the default, when no sample project is saved.
                this.ProjectId = project.Id;
                // Reports the save with this form as the sender, and adds the project to the main
                // form's recent list only when a main form instance exists.
                ObjectEventHelper.Instance.OnObjectSaved(this, project);
                if (FormMain.InstanceExists) FormMain.Instance.AddRecentProject(project.Id);
                this.ctlStatus.SetStatusAndShowProgressSpinner(StringsCtw.SavingSampleBookmarks, true);
                await this.AddBookmark(project, "Software", "TelriRex", "sampledesk.example", "sample");
                await this.AddBookmark(project, "Training", "AIIM", "www.aiim.org", "sample");
                this.ctlStatus.SetStatusAndShowProgressSpinner(StringsCtw.SavingSampleEmailBox, true);
                EmailBox emailBox = EmailBox.NewProjectEmailBox(project);
                emailBox.Name = StringsCtw.SampleEmails;
                // The rules are checked and awaited before the save, and the same happens for the
                // document collection below.
                await emailBox.CheckAllRulesAndWaitForAllRulesToComplete();
                emailBox = await emailBox.SaveAsync();
                // The folder is created after the save, from the saved box's FolderPath; AddEmail
                // copies the sample message files into it.
                System.IO.Directory.CreateDirectory(emailBox.FolderPath);
                string body;
                body = "Email sample 01" + System.Environment.NewLine + System.Environment.NewLine;
                body += "File email" + System.Environment.NewLine + System.Environment.NewLine;
                body += "This email was filed by clicking File email in the TelriRex ribbon tab in Microsoft Outlook.";
                await this.AddEmail(emailBox, "Email sample 01", "john.smith@sampledesk.example", "John Smith", body, new DateTime(2018, 8, 16, 10, 40, 0), "Mary Jones", "mary.jones@sampledesk.example", "Training", "sample", "john.smith@sampledesk.example - Email sample 01 - 2018-08-16 10.40.00.msg");
                body = "Email sample 02" + System.Environment.NewLine + System.Environment.NewLine;
                body += "File email" + System.Environment.NewLine + System.Environment.NewLine;
                body += "This email was filed after it was sent by selecting an email box when prompted:";
                await this.AddEmail(emailBox, "Email sample 02", "john.smith@sampledesk.example", "John Smith", body, new DateTime(2018, 8, 16, 11, 45, 0), "David Williams", "david.williams@sampledesk.example", "Training", "sample,follow-up", "john.smith@sampledesk.example - Email sample 02 - 2018-08-16 11.45.00.msg");
                // Sample documents are added only when at least one document collection type
                // exists. The type with Guid.Empty is tried first, and the first type in the list
                // is used otherwise.
                DocumentCollectionTypeList documentCollectionTypeList = await DocumentCollectionTypeList.GetListAsync(false);
                if (documentCollectionTypeList.Count > 0)
                {
                    this.ctlStatus.SetStatusAndShowProgressSpinner(StringsCtw.SavingSampleDocumentCollection, true);
                    DocumentCollectionTypeInfo documentCollectionTypeInfo = documentCollectionTypeList.GetItem(Guid.Empty);
                    if (documentCollectionTypeInfo is null) documentCollectionTypeInfo = documentCollectionTypeList.First();
                    // Document
                    DocumentCollection documentCollection = DocumentCollection.NewProjectDocumentCollection(project, documentCollectionTypeInfo);
                    documentCollection.Name = StringsCtw.SampleDocuments;
                    await documentCollection.CheckAllRulesAndWaitForAllRulesToComplete();
                    documentCollection = await documentCollection.SaveAsync();
                    System.IO.Directory.CreateDirectory(documentCollection.FolderPath);
                    // Fixed document and revision ids let AddDocument skip documents that already
                    // exist, so running this again adds no duplicates. The PDF sample gets new ids
                    // each time, so that check never finds it.
                    await this.AddDocument(documentCollection, 1, new Guid("c8acdb77-66d7-4f27-ab0c-8e87d0916a2e"), new Guid("de000676-2cd5-4436-a088-7e4c6c141c3b"), "1. Word", "Word-sample-01", "Word sample 01", "sample,source document,images", "An example document, which can be revised up", "Training", "English", "<DocumentNo><RevCode>", "<DocumentNo><RevCode>", "Word-sample-01_1.docx");
                    await this.AddDocument(documentCollection, 1, new Guid("0278f1e4-79f8-478a-816d-66d1dc1984c3"), new Guid("75539488-0633-4971-89f7-dfecff88ce70"), "1. Word", "Word-sample-02", "Word sample 02", "sample,source document,fields,images", "An example document, with fields", "Training", "English", "<DocumentNo><RevCode>", "<DocumentNo><RevCode>", "Word-sample-02_1.docx");
                    await this.AddDocument(documentCollection, 1, new Guid("e6478bbe-a317-4626-8072-a897e23fc765"), new Guid("36437f7c-c7b1-4408-bd50-a3bc295764e5"), "2. Excel", "Country Codes", "Complete List of Country and Dialing Codes", "sample,source document,table", string.Empty, "Training", "English", "<DocumentNo>", "<DocumentNo>", "Country Codes.xlsx");
                    await this.AddDocument(documentCollection, 1, new Guid("c7efe108-342d-4011-bdc3-e4e1618c5d9c"), new Guid("c133f4c7-6627-40a7-9705-cf366f5f52a0"), "3. PowerPoint", "Sample presentation", "Sample presentation", "sample,source document,presentation", string.Empty, "Marketing", "English", "<DocumentNo><RevCode>", "<DocumentNo><RevCode>", "Sample presentation_1.pptx");
                    await this.AddDocument(documentCollection, 1, Guid.NewGuid(), Guid.NewGuid(), "4. PDF", "PDF-sample", "PDF sample", "sample", string.Empty, "Training", "English", "<DocumentNo><RevCode>", "<DocumentNo><RevCode>", "PDF-sample_1.pdf");
                }
                this.ctlStatus.SetStatusAndShowProgressSpinner(StringsCtw.SavingSampleJob, true);
                Job job = Job.NewJob(project);
                job.Number = "1";
                job.Name = StringsCtw.SampleJob.ToUpper();
                // The folder is set relative to the project's folder; CreateFolder is called only
                // after the save.
                job.Folder.FolderType = FolderTypeARF.Relative.ToFolderTypeAPSJF(); // relative to its project's folder
                job = await job.SaveAsync();
                job.CreateFolder();

                // These ids are fixed too, so AddDrawing skips drawings that already exist. The
                // boolean chooses paper space for the second drawing only.
                await this.AddDrawing(job, new Guid("f52b7e97-d26d-4656-a6b2-04d665252f2e"), new Guid("9e7d8dd7-7e02-4030-848f-b4ea7906eba3"), false, "DWG-SAMPLE-01", StringsCtb.Samples, "SAMPLE DRAWING", "BORDER IN MODEL SPACE");
                await this.AddDrawing(job, new Guid("6a216220-780e-4382-a2f8-24af611e7d9d"), new Guid("c5fe8867-4055-4f93-bcef-eab9af135a70"), true, "DWG-SAMPLE-02", StringsCtb.Samples, "SAMPLE DRAWING", "BORDER IN PAPER SPACE");
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            // Runs after success and after a caught error alike, so the spinner is always cleared.
            this.ctlStatus.ClearStatusAndHideProgressSpinner();
        }

        /// <summary>
        /// Creates the bookmark with null as the second argument, and the saved result is not used
        /// afterwards.
        /// </summary>
        private async Task AddBookmark(Project project, string category, string name, string url, string tags)
        {
            Bookmark bookmark = Bookmark.NewProjectBookmark(project, null);
            bookmark.Category = category;
            bookmark.Name = name;
            bookmark.Url = url;
            bookmark.Tags = tags;
            bookmark = await bookmark.SaveAsync();
        }

        private async Task AddEmail(EmailBox emailBox, string subject, string fromAddress, string fromName, string body, DateTime dateReceived, string recipientName, string recipientAddress, string category, string tags, string fileName)
        {
            // Sample files are read from the Samples folder under the install path, after
            // ReplacePercentNetPercent rewrites that path. If the source file is missing, the
            // method returns before any record is created.
            string folder = System.IO.Path.Combine(DataBase.InstallPath, StringsCtb.Samples);
            folder = Dravidor.Business.PathHelper.ReplacePercentNetPercent(folder);
            string source = System.IO.Path.Combine(folder, fileName);
            if (!System.IO.File.Exists(source)) return;
            string target = System.IO.Path.Combine(emailBox.FolderPath, fileName);

            Email email = Email.NewEmail(emailBox);
            email.Subject = subject;
            email.FromAddress = fromAddress;
            email.FromName = fromName;
            email.Body = body;
            email.DateReceived = dateReceived;
            email.Category = category;
            email.Tags = tags;
            // Stores the target path inside the email box folder. The file is copied there only
            // after the save succeeds, overwriting any file with the same name.
            email.FileName = target;
            EmailRecipient recipient = email.Recipients.AddNew();
            recipient.Name = recipientName;
            recipient.Address = recipientAddress;

            email = await email.SaveAsync();
            System.IO.File.Copy(source, target, true);
        }

        /// <summary>
        /// Returns early if a document with documentId already exists or the source file is
        /// missing. The revision code scheme uses default integer codes with an "_" prefix, and the
        /// sample file names passed in follow the form number, underscore, 1.
        /// </summary>
        private async Task AddDocument(DocumentCollection documentCollection, int applicationType, Guid documentId, Guid documentRevisionId, string category, string number, string title1, string tags, string description, string department, string language, string fileNameFormat, string pdfNameFormat, string fileName)
        {
            bool exists = await Document.ExistsAsync(documentId);
            if (exists) return;
            string folder = System.IO.Path.Combine(DataBase.InstallPath, StringsCtb.Samples);
            folder = Dravidor.Business.PathHelper.ReplacePercentNetPercent(folder);
            string source = System.IO.Path.Combine(folder, fileName);
            if (!System.IO.File.Exists(source)) return;
            Document document = Document.NewDocument(documentCollection, applicationType, documentId, documentRevisionId);
            DocumentRevisionCodeScheme scheme = document.RevisionCodeScheme;
            scheme.FileNameFormat = fileNameFormat;
            scheme.PdfNameFormat = pdfNameFormat;
            scheme.RevisionCodeFlags = DocumentRevisionCodeFlags.DefaultInteger;
            scheme.IsMajorMinDigits1 = true;
            scheme.RevisionCodePrefix = "_";

            document.Category = category;
            document.Number = number;
            document.Title1 = title1;
            document.Tags = tags;
            document.Description = description;
            document.Department = department;
            document.Language = language;
            document.Revision.FileName = fileName;
            document = await document.SaveAsync();

            string target = System.IO.Path.Combine(documentCollection.FolderPath, fileName);
            System.IO.File.Copy(source, target, true);

            // Each non-PDF sample also has a PDF with the same base name copied beside the target.
            // For example, Word-sample-01_1.docx also brings Word-sample-01_1.pdf. File.Copy
            // throws if that PDF is not in the samples folder.
            string extension = System.IO.Path.GetExtension(source).ToLower();
            if (extension != ".pdf")
            {
                string sourcePdf = System.IO.Path.ChangeExtension(source, ".pdf");
                string targetPdf = System.IO.Path.ChangeExtension(target, ".pdf");
                System.IO.File.Copy(sourcePdf, targetPdf, true);
            }
        }

        /// <summary>
        /// The target path comes from the drawing's DwgFileName, and the source is the file of the
        /// same name in the samples folder. The method returns early if the drawing id already
        /// exists or the source is missing, and it deletes any old target before saving.
        /// </summary>
        private async Task AddDrawing(Job job, Guid drawingId, Guid drawingRevisionId, bool isPaperSpace, string number, string category, string title3, string title4)
        {
            bool exists = await Drawing.ExistsAsync(drawingId);
            if (exists) return;
            Drawing drawing = Drawing.NewDrawing(drawingId, drawingRevisionId, job, isPaperSpace);
            drawing.Number = number;
            drawing.Category = category;
            drawing.Title3 = title3;
            drawing.Title4 = title4;
            drawing.DrawnBy = "TelriRex";
            string target = drawing.DwgFileName;
            string fileName = System.IO.Path.GetFileName(target);
            string folder = System.IO.Path.Combine(DataBase.InstallPath, StringsCtb.Samples);
            folder = Dravidor.Business.PathHelper.ReplacePercentNetPercent(folder);
            string source = System.IO.Path.Combine(folder, fileName);
            if (!System.IO.File.Exists(source)) return;
            if (System.IO.File.Exists(target)) System.IO.File.Delete(target);

            drawing.IgnoreBorderPathDoesNotExist();
            drawing.CheckRules();
            drawing = await drawing.SaveAsync();
            System.IO.File.Copy(source, target, true);

            // As in AddDocument, a PDF with the same base name is copied next to the drawing file,
            // and File.Copy throws if that PDF is not in the samples folder.
            string extension = System.IO.Path.GetExtension(source).ToLower();
            if (extension != ".pdf")
            {
                string sourcePdf = System.IO.Path.ChangeExtension(source, ".pdf");
                string targetPdf = System.IO.Path.ChangeExtension(target, ".pdf");
                System.IO.File.Copy(sourcePdf, targetPdf, true);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Covers both cancelling and a Commit that failed, since each of these leaves the
            // result other than OK.
            if (this.DialogResult != DialogResult.OK) Company.InvalidateCache();
            base.OnClosed(e);
        }

        /// <summary>
        /// Reports errors instead of rethrowing them, because OnLoad starts this call without
        /// awaiting it.
        /// </summary>
        private async Task TryLoadCountryListAsync()
        {
            try
            {
                await CountryList.LoadInstanceAsync();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        public Company Company { get; private set; }

        public SampleProject SampleProject { get; private set; }

        public Guid ProjectId { get; private set; }

        /// <summary>
        /// Loads the list only once, for the wizard's company. If the first load fails, the error
        /// is shown and null is returned, and the next call tries again.
        /// </summary>
        public async Task<ContactList> TryLoadContactList()
        {
            try
            {
                if (m_contactList == null) m_contactList = await ContactList.GetListAsync(false, this.Company.Id);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            return m_contactList;
        }

        /// <summary>
        /// Only clears the cached contact list; the reload happens on the next TryLoadContactList
        /// call.
        /// </summary>
        public void InvalidateOperatorList()
        {
            m_contactList = null;
        }

        public Configuration Configuration { get; private set; }

        /// <summary>
        /// Loads on the first call and returns the cached value afterwards. On failure it shows the
        /// error and returns whatever was held before, which is null if nothing has loaded yet.
        /// </summary>
        public async Task<Configuration> TryLoadConfigurationAsync()
        {
            try
            {
                if (this.Configuration is null) this.Configuration = await Configuration.GetConfigurationAsync();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            return this.Configuration;
        }

        /// <summary>
        /// Uses the same load-once pattern as the configuration loader, fetching the site
        /// configuration named by SiteConfigurationBase.NAME_DEFAULT.
        /// </summary>
        public async Task<SiteConfiguration> TryLoadSiteConfigurationAsync()
        {
            try
            {
                if (m_siteConfiguration is null) m_siteConfiguration = await SiteConfiguration.GetSiteConfigurationAsync(SiteConfigurationBase.NAME_DEFAULT);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            return m_siteConfiguration;
        }
    }
}
