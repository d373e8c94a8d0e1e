/*
 * Runs a six-page wizard that builds one new outgoing issue for a project and keeps an unfinished
 * one as a JSON draft per project. OnLoad creates the issue, fills the subject list, adds the
 * pages in order and starts an unawaited load of the page lists; once they finish, the user may
 * restore an existing draft into the issue. OnShown and OnClosed add and remove the project id in
 * a static dictionary that IsFormShown reads. On close the draft is written while the issue is
 * still new, and deleted once it is not, so the next form for the project is offered only
 * unfinished work.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Dravidor.Windows.UIHelper;
using static RalnoVel.TelriRex.Business.StringsCtb;
using static RalnoVel.TelriRex.WindowsUI.StringsCtw;
using static Dravidor.Business.AppDataHelper;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Wizard form for one project; each instance works on a single OutIssue created in OnLoad.
    /// </summary>
    public class FormOutIssueCreate : FormBaseWizard
    {
        /// <summary>
        /// Copy of the project id used only as the key in the static open-forms dictionary, so
        /// OnClosed removes the same key OnShown added.
        /// </summary>
        private Guid m_projectId;

        /// <summary>
        /// Set once by the public constructor and passed to OutIssue.NewOutIssue in OnLoad.
        /// </summary>
        internal IProjectConfig Project { get; private set; }


        /// <summary>
        /// Returns true if the form is already showing for a project.
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static bool IsFormShown(Guid projectId)
        {
            // True only from OnShown until OnClosed of a form for this project; a form that fails
            // in OnLoad never registers.
            return s_projectIds.ContainsKey(projectId);
        }

        #region Pages

        /// <summary>
        /// Each page is added to the wizard in OnLoad in the numbered order of these fields.
        /// </summary>
        private Page0Subject page0Subject;
        private Page1Items page1Items;
        private Page2Recipients page2Recipients;
        private Page3Email page3Email;
        private Page4Summary page4Summary;
        private Page5Complete page5Complete;

        #endregion // Pages

        /// <summary>
        /// Filled by the first successful TryGetOutIssueAdviceTemplate call and never cleared for
        /// the life of the form.
        /// </summary>
        private OutIssueAdviceTemplate m_outIssueAdviceTemplate = null;

        private System.ComponentModel.IContainer components = null;

        #region Private

        #region Public Constructors

        /// <summary>
        /// No default ('parameterless') constructor.  Use the other custom one.
        /// </summary>
        private FormOutIssueCreate()
        {
            // Designer controls must exist before the base layout changes run on them.
            this.InitializeComponent();
            this.RemoveHorizontalLines();
            this.RemoveSpacerAboveButtons();
        }

        /// <summary>
        /// Chains to the private constructor so the designer Text is already set when it is
        /// formatted below.
        /// </summary>
        public FormOutIssueCreate(IProjectConfig project) : this()
        {
            this.Project = project;
            this.m_projectId = project.Id;
            // The designer text "Create Issue for {0}" is filled with the project's display text.
            this.Text = string.Format(this.Text, project.ToString(true));
        }

        #endregion // Constructors

        #region Protected Methods

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // If creation fails, no page has been added yet and Issue stays null, so OnClosed
                // neither saves nor deletes a draft.
                this.Issue = RalnoVel.TelriRex.Business.OutIssue.NewOutIssue(this.Project);
            }
            catch (Exception ex)
            {
                ShowCreateFailedMessage(StringsCtb.Issue.ToLower(), ex);
                this.Close();
                return;
            }
            try
            {
                // Subjects are loaded synchronously here, before any page is added, unlike the
                // page lists loaded later in TryLoadAsync.
                var issueSubjects = CommonStrings.GetValues(CommonStringType.OutIssueSubject);
                this.page0Subject.SetIssueSubjects(issueSubjects);
            }
            catch (Exception ex)
            {
                ShowLoadFailedMessage(StringsCtb.OutIssueSubjects, ex);
                // Clearing Issue stops OnClosed from writing a draft of this half-set-up issue
                // over an existing one.
                this.Issue = null;
                this.Close();
                return;
            }
            // The call order fixes the wizard's page order, subject first and completion last.
            base.AddPage(this.page0Subject);
            base.AddPage(this.page1Items);
            base.AddPage(this.page2Recipients);
            base.AddPage(this.page3Email);
            base.AddPage(this.page4Summary);
            base.AddPage(this.page5Complete);
            // This is not awaited, so the form shows while the pages are still loading.
            this.TryLoadAsync();
            // The base load runs only after every page has been added.
            base.OnLoad(e);
        }

        /// <summary>
        /// The project is registered only once the form is shown, and is removed again in OnClosed.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The indexer is used rather than Add, so a second form for the same project
            // overwrites the entry instead of throwing.
            s_projectIds[this.m_projectId] = this.m_projectId;
        }

        /// <summary>
        /// The draft file is kept only while the issue is still new, so an issue closed before it
        /// was created is offered again next time. Once created, its draft is deleted.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Runs before the Issue check, so a form whose load failed is still unregistered.
            s_projectIds.Remove(this.m_projectId);
            if (this.Issue == null)
                return;
            // A new issue keeps its draft for next time; a committed one has its draft deleted.
            if (this.Issue.IsNew)
                this.TrySaveDto();
            else
                this.TryDeleteDto();
        }

        protected override Boolean UseThemeColour
        {
            get
            {
                // Turns off the base theme colouring for this form.
                return false;
            }
        }

        protected override void SetIcon()
        {
            base.SetIcon(Resources.OutIssue16);
        }

        private async Task TryLoadAsync()
        {
            // All four loads start together and run concurrently; none is awaited until WhenAll
            // below.
            var taskLoadSubject = page0Subject.TryLoadAsync();
            var taskLoadDrawings = this.page1Items.TryLoadDrawingsAsync(false);
            var taskLoadRelatedFiles = this.page1Items.TryLoadRelatedFilesAsync(false);
            var taskLoadDocuments = this.page1Items.StartLoadingDocumentCollectionTabsAsync();
            // The draft offer waits until every page has finished its first load, so a restored
            // draft lands on filled lists.
            await Task.WhenAll(new Task[] { taskLoadSubject, taskLoadDrawings, taskLoadRelatedFiles, taskLoadDocuments });

            var filePath = this.DtoFilePath;
            try
            {
                if (File.Exists(filePath))
                {
                    var fileInfo = new FileInfo(filePath);
                    var form = new Dravidor.Windows.FormMessage();
                    form.Caption = LoadDraftIssueCaption;
                    form.InstructionText = LoadDraftIssueInstruction;
                    // The file's last write time tells the user when the draft was saved, since
                    // TrySaveDto rewrites it on each close.
                    form.MessageText = string.Format(LoadDraftIssueMessage0, fileInfo.LastWriteTime);
                    form.IsYesVisible = true;
                    form.IsNoVisible = true;
                    form.SetAcceptButton(FormMessageStandardButton.Yes);
                    if (form.ShowDialog() == DialogResult.Yes)
                        await this.TryLoadDtoAsync();
                }
            }
            catch (Exception ex)
            {
                // Read or restore errors are shown and end the method; the form stays open with
                // whatever the pages already loaded.
                FormMessage.ShowError(ex);
                return;
            }
        }

        internal OutIssue Issue { get; set; }

        /// <summary>
        /// The first template fetched is cached, and later calls return it whatever id is selected
        /// now. Returns null after showing the error if the fetch fails.
        /// </summary>
        internal OutIssueAdviceTemplate TryGetOutIssueAdviceTemplate()
        {
            // Read on every call, but used only for the first fetch while the cache is empty.
            var outIssueAdviceTemplateId = this.page0Subject.OutIssueAdviceTemplateId;
            try
            {
                if (m_outIssueAdviceTemplate == null)
                    this.m_outIssueAdviceTemplate = RalnoVel.TelriRex.Business.OutIssueAdviceTemplate.GetOutIssueAdviceTemplate(outIssueAdviceTemplateId);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                return null;
            }
            return this.m_outIssueAdviceTemplate;
        }

        /// <summary>
        /// The issue is committed by the base class before the completion page processes it.
        /// </summary>
        protected override void Commit()
        {
            // Reversing these calls would let the completion page process an issue that the base
            // class has not yet committed.
            base.Commit();
            page5Complete.Process();
        }

        private void TrySaveDto()
        {
            try
            {
                // CreateDirectory does nothing when the folder already exists, so this is needed
                // only on the first save.
                Directory.CreateDirectory(this.DtoFolder);
                var dto = this.Issue.ToDto();
                // The selected template id is copied into the draft because the issue's DTO does
                // not carry it.
                dto.OutIssueAdviceTemplateId = this.page0Subject.OutIssueAdviceTemplateId;
                // Indented output keeps the draft readable as text; the format does not affect
                // reading it back.
                var options = new JsonSerializerOptions { WriteIndented = true };
                var json = JsonSerializer.Serialize(dto, options);
                File.WriteAllText(this.DtoFilePath, json);
            }
            catch (Exception ex)
            {
                // Save errors are only dumped, not shown, because the form is already closing.
                ex.Dump();
                return;
            }
        }

        /// <summary>
        /// The recipient and document lists are loaded before FromDto so the draft's entries have
        /// loaded items to match. Each list is loaded only when the draft has entries for it.
        /// </summary>
        private async Task TryLoadDtoAsync()
        {
            try
            {
                var filePath = this.DtoFilePath;
                if (File.Exists(filePath))
                {
                    var json = File.ReadAllText(filePath);
                    var dto = JsonSerializer.Deserialize<OutIssueDto>(json);
                    // For example, a draft with two email recipients and no documents or company
                    // addresses loads only the email list before FromDto.
                    if (dto.DocumentRevisions.Count > 0) 
                        await page1Items.LoadAllDocumentCollectionsAsync();
                    if (dto.RecipientsCompanyAddress.Count > 0)
                        await this.page2Recipients.TryLoadRecipientsCompanyAddressAsync(false);
                    if (dto.RecipientsEmail.Count > 0)
                        await this.page2Recipients.TryLoadRecipientsEmailAsync(false);
                    this.Issue.FromDto(dto);
                    // The template id is not part of the issue itself, so it is restored on its
                    // own after FromDto.
                    this.page0Subject.OutIssueAdviceTemplateId = dto.OutIssueAdviceTemplateId;
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                return;
            }
        }

        /// <summary>
        /// Runs after the issue has been created, so a stale draft is not offered for the next
        /// issue.
        /// </summary>
        private void TryDeleteDto()
        {
            try
            {
                var filePath = this.DtoFilePath;
                if (File.Exists(filePath))
                    File.Delete(filePath);
            }
            catch (Exception ex)
            {
                // As with saving, a failed delete is dumped and the form still closes.
                ex.Dump();
                return;
            }
        }

        /// <summary>
        /// The folder is "OutIssues" under the per-user app data folder for this company and
        /// product.
        /// </summary>
        private String DtoFolder
        {
            get
            {
                // Uses the form's CompanyName and ProductName, so drafts are separated by company
                // and product.
                var appDataFolder = ToAppDataFolder(this.CompanyName, this.ProductName);
                var folder = Path.Combine(appDataFolder, StringsCtb.OutIssues);
                return folder;
            }
        }

        /// <summary>
        /// There is one draft per project, named "&lt;project id&gt;.json". Returns null until an
        /// issue exists.
        /// </summary>
        private String DtoFilePath
        {
            get
            {
                if (this.Issue == null)
                    return null;
                var folder = this.DtoFolder;
                // Guid.ToString() gives the hyphenated 36-character form, so the name is that text
                // plus ".json"; the id comes from the issue, not m_projectId.
                var fileName = this.Issue.ProjectId.ToString() + ".json";
                var filePath = Path.Combine(folder, fileName);
                return filePath;
            }
        }

        #endregion // Private Methods

        #endregion // Private

        #region  Windows Form Designer generated code

        /// <summary>
        /// Disposes designer components only when called from Dispose(), not from a finalizer, then
        /// lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout; the pages get design-time positions and sizes here, the "{0}"
        /// in Text is filled by the public constructor, and the SetChildIndex calls leave
        /// page5Complete at the front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.page0Subject = new RalnoVel.TelriRex.WindowsUI.Page0Subject();
            this.page1Items = new RalnoVel.TelriRex.WindowsUI.Page1Items();
            this.page2Recipients = new RalnoVel.TelriRex.WindowsUI.Page2Recipients();
            this.page3Email = new RalnoVel.TelriRex.WindowsUI.Page3Email();
            this.page4Summary = new RalnoVel.TelriRex.WindowsUI.Page4Summary();
            this.page5Complete = new RalnoVel.TelriRex.WindowsUI.Page5Complete();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 520);
            this.pnlButtons.Size = new System.Drawing.Size(964, 41);
            this.pnlButtons.Controls.SetChildIndex(this.lblStatus, 0);
            // 
            // page0Subject
            // 
            this.page0Subject.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page0Subject.Location = new System.Drawing.Point(12, 66);
            this.page0Subject.Name = "page0Subject";
            this.page0Subject.OutIssue = null;
            this.page0Subject.Size = new System.Drawing.Size(280, 200);
            this.page0Subject.TabIndex = 0;
            this.page0Subject.Visible = false;
            this.page0Subject.Wizard = null;
            // 
            // page1Items
            // 
            this.page1Items.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page1Items.Location = new System.Drawing.Point(299, 66);
            this.page1Items.Name = "page1Items";
            this.page1Items.OutIssue = null;
            this.page1Items.Padding = new System.Windows.Forms.Padding(12, 0, 10, 5);
            this.page1Items.Size = new System.Drawing.Size(653, 110);
            this.page1Items.TabIndex = 9;
            this.page1Items.Wizard = null;
            // 
            // page2Recipients
            // 
            this.page2Recipients.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page2Recipients.Location = new System.Drawing.Point(13, 272);
            this.page2Recipients.Name = "page2Recipients";
            this.page2Recipients.OutIssue = null;
            this.page2Recipients.Padding = new System.Windows.Forms.Padding(12, 0, 10, 5);
            this.page2Recipients.Size = new System.Drawing.Size(280, 200);
            this.page2Recipients.TabIndex = 10;
            this.page2Recipients.Wizard = null;
            // 
            // page3Email
            // 
            this.page3Email.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page3Email.Location = new System.Drawing.Point(299, 272);
            this.page3Email.Name = "page3Email";
            this.page3Email.OutIssue = null;
            this.page3Email.Size = new System.Drawing.Size(200, 200);
            this.page3Email.TabIndex = 4;
            this.page3Email.Visible = false;
            this.page3Email.Wizard = null;
            // 
            // page4Summary
            // 
            this.page4Summary.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page4Summary.Location = new System.Drawing.Point(505, 272);
            this.page4Summary.Name = "page4Summary";
            this.page4Summary.OutIssue = null;
            this.page4Summary.Size = new System.Drawing.Size(200, 200);
            this.page4Summary.TabIndex = 6;
            this.page4Summary.Wizard = null;
            // 
            // page5Complete
            // 
            this.page5Complete.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page5Complete.Location = new System.Drawing.Point(711, 272);
            this.page5Complete.Name = "page5Complete";
            this.page5Complete.OutIssue = null;
            this.page5Complete.Size = new System.Drawing.Size(200, 200);
            this.page5Complete.TabIndex = 7;
            this.page5Complete.Visible = false;
            this.page5Complete.Wizard = null;
            // 
            // FormOutIssueCreate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.BackVisible = true;
            this.ClientSize = new System.Drawing.Size(964, 561);
            this.CommitText = "Create &issue";
            this.Controls.Add(this.page5Complete);
            this.Controls.Add(this.page4Summary);
            this.Controls.Add(this.page3Email);
            this.Controls.Add(this.page2Recipients);
            this.Controls.Add(this.page1Items);
            this.Controls.Add(this.page0Subject);
            this.MinimumSize = new System.Drawing.Size(830, 600);
            this.Name = "FormOutIssueCreate";
            this.NextVisible = true;
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.Text = "Create Issue for {0}";
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.Controls.SetChildIndex(this.page0Subject, 0);
            this.Controls.SetChildIndex(this.page1Items, 0);
            this.Controls.SetChildIndex(this.page2Recipients, 0);
            this.Controls.SetChildIndex(this.page3Email, 0);
            this.Controls.SetChildIndex(this.page4Summary, 0);
            this.Controls.SetChildIndex(this.page5Complete, 0);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// This is static, so it is shared by every create form in the process. Key and value are
        /// both the project id.
        /// </summary>
        private static Dictionary<Guid, Guid> s_projectIds = new Dictionary<Guid, Guid>();
    }
}
