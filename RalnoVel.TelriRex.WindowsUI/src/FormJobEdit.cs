/*
 * Provides a tabbed dialog for editing one Job business object: its number and names, its folder,
 * its drawings, report and superseded folders, drive label, and a read-only id and creation date.
 * The constructor builds the controls, fills the combo lists and binds every control to bindObject
 * while that source still holds only the Job type. OnShown then fetches the job by id if none was
 * passed in, and BindUI opens an edit level and attaches the instance, including its Folder child
 * through ctlFolder. RebindUIAsync ends that edit level by saving or cancelling, and rebinds when
 * asked or when the save fails. Link and button handlers call actions on the current Job, and
 * OnObjectDeleted closes the dialog when the job's project is deleted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla.Windows;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

#nullable enable

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Uses bindObject, ewiProvider, pnlMain, pnlBottomBaseDialog and BusinessObject from
    /// FormDockBaseEdit, so the current Job always lives in BusinessObject rather than in a field
    /// of this class.
    /// </summary>
    public class FormJobEdit : FormDockBaseEdit
    {
        #region Properties

        /// <summary>
        /// Read only when the form was constructed without a Job.
        /// </summary>
        private Guid m_id;

        #endregion

        #region Controls

        /// <summary>
        /// HelpKeyword compares the selected page against tabJob and tabOtherFolders by reference.
        /// </summary>
        private TabControl tabs = null!;
        private TabPage tabJob = null!;
        private TabPage tabOtherFolders = null!;
        private LblLabel lblAlternativeNumber = null!;
        private TxtTextBox txtAlternativeNumber = null!;
        private TxtTextBox txtInternalName = null!;
        private LblLabel lblInternalName = null!;
        private TxtTextBox txtName = null!;
        private LblLabel lblNumber = null!;
        private LblLabel lblName = null!;
        private TxtTextBox txtNumber = null!;
        private Panel pnlJob = null!;
        private LblLabel lblFolder = null!;
        private LnkLabel lnkCopyJobTemplateFolder = null!;
        private ToolTip toolTip = null!;
        /// <summary>
        /// Attached to txtInternalName through its TextBox property in InitializeComponent.
        /// ctlTextBoxCaseChangerName does the same for txtName.
        /// </summary>
        private CtlTextBoxCaseChanger ctlTextBoxCaseChangerInternalName = null!;
        private CtlTextBoxCaseChanger ctlTextBoxCaseChangerName = null!;
        private LnkLabel lnkCreateJobFolder = null!;
        private Panel pnlOtherFolders = null!;
        private TxtTextBox txtDrawingsFolder = null!;
        private CboComboBox cboDrawingsFolder = null!;
        private LblLabel lblDrawingsFolder = null!;
        private CboComboBox cboReportFolderType = null!;
        private CboComboBox cboSupersededFolderType = null!;
        private LblLabel lblReportsFolder = null!;
        private LblLabel lblSupersededFolder = null!;
        private TxtTextBox txtSupersededFolder = null!;
        /// <summary>
        /// Occupies the same location as txtSupersededFolder. The constructor reads its linkValue
        /// and btnBrowse to pad the error icon.
        /// </summary>
        private CtlFileFolderBrowser ctlSupersededFolder = null!;
        private TxtTextBox txtReportFolder = null!;
        private CtlFileFolderBrowser ctlReportFolder = null!;
        private TabPage tabInfo = null!;
        private Panel pnlInfo = null!;
        private LblLabel txtDateCreated = null!;
        private LblLabel lblDateCreated = null!;
        private LblLabel lblId = null!;
        private TxtTextBox txtId = null!;
        private LblLabel lblDriveLabel = null!;
        private BtnLightweight btnDriveLabel = null!;
        private TxtTextBox txtDriveLabel = null!;
        /// <summary>
        /// Has its own binding source, reached through bindFolder, and is bound to the job's Folder
        /// child in BindUI.
        /// </summary>
        private CtlFolderEditor ctlFolder = null!;
        /// <summary>
        /// Owns the tooltip and is disposed in Dispose.
        /// </summary>
        private IContainer? components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Both public constructors chain here, so the controls, lists and bindings exist before
        /// m_id or BusinessObject is set.
        /// </summary>
        protected FormJobEdit()
        {
            InitializeComponent();
            // The items must expose Display and Value properties, because InitializeComponent sets
            // those as the DisplayMember and ValueMember of both combos.
            cboReportFolderType.DataSource = FolderTypeAPSJExtensions.GetList(FolderTypeAPSJ.Absolute);
            cboSupersededFolderType.DataSource = FolderTypeAPSJExtensions.GetList(FolderTypeAPSJ.Absolute);
            // The drawings folder type has a single fixed entry, and the combo is disabled in the
            // designer.
            cboDrawingsFolder.Items.Add(FolderTypeAPJExtensions.GetFriendlyName(FolderTypeAPJ.Job));
            // Selecting index 0 makes the single entry show, since the combo is a drop-down list
            // with no text of its own.
            cboDrawingsFolder.SelectedIndex = 0;
            // Pads the error icon by the browse button's width so the icon is not drawn over the
            // button.
            ewiProvider.SetIconPadding(ctlReportFolder.linkValue, ctlReportFolder.btnBrowse.Width);
            ewiProvider.SetIconPadding(ctlSupersededFolder.linkValue, ctlSupersededFolder.btnBrowse.Width);
            // Each text box shares its location with a browser control. Only one of each pair is
            // visible, chosen by whether the folder is absolute.
            ControlExtensions.TryCreateControl(txtReportFolder);
            ControlExtensions.TryCreateControl(ctlReportFolder);
            ControlExtensions.TryCreateControl(txtSupersededFolder);
            ControlExtensions.TryCreateControl(ctlSupersededFolder);

            // Sets the order in which the next-control navigation moves focus, ending at the OK
            // button.
            NextControls.Add(txtNumber);
            NextControls.Add(txtName);
            // Appends the OK button last, so focus moves from txtNumber to txtName and then to OK.
            NextControlsAddOKButton();

            // At this point bindObject's DataSource is still typeof(Job), set in
            // InitializeComponent. The bindings are therefore created against the type and pick up
            // the instance once BindUI assigns it.
            SetUpBindings();
        }

        /// <summary>
        /// BusinessObject is left unset, so OnShown finds Job null and fetches by this id.
        /// </summary>
        public FormJobEdit(Guid jobId)
            : this()
        {
            m_id = jobId;
        }

        /// <summary>
        /// With BusinessObject set here, OnShown skips the fetch, and m_id keeps its default and is
        /// not read.
        /// </summary>
        public FormJobEdit(Job job)
            : this()
        {
            BusinessObject = job;
        }

        #endregion

        #region Setup

        private void SetUpBindings()
        {
            txtNumber.Bind(bindObject, Job.NumberProperty);
            txtAlternativeNumber.Bind(bindObject, Job.AlternativeNumberProperty);
            txtName.Bind(bindObject, Job.NameProperty);
            txtInternalName.Bind(bindObject, Job.InternalNameProperty);

            lnkCreateJobFolder.BindEnabled(bindObject, Job.CanCreateFolderProperty);
            lnkCopyJobTemplateFolder.BindEnabled(bindObject, Job.CanCopyJobStandardFolderProperty);

            txtDriveLabel.Bind(bindObject, Job.DriveLabelProperty);

            txtDrawingsFolder.Bind(bindObject, Job.DrawingsFolderProperty);

            cboReportFolderType.Bind(bindObject, Job.ReportFolderTypeProperty);
            txtReportFolder.Bind(bindObject, Job.ReportFolderProperty);
            // The text box and the browser are both bound to ReportFolder, and their visibility is
            // bound to opposite Is...Absolute properties. Which one shows therefore follows the
            // chosen folder type.
            txtReportFolder.BindVisible(bindObject, Job.IsReportFolderNotAbsoluteProperty);
            ctlReportFolder.Bind(bindObject, Job.ReportFolderProperty);
            ctlReportFolder.BindVisible(bindObject, Job.IsReportFolderAbsoluteProperty);

            cboSupersededFolderType.Bind(bindObject, Job.SupersededFolderTypeProperty);
            txtSupersededFolder.Bind(bindObject, Job.SupersededFolderProperty);
            txtSupersededFolder.BindVisible(bindObject, Job.IsSupersededFolderNotAbsoluteProperty);
            ctlSupersededFolder.Bind(bindObject, Job.SupersededFolderProperty);
            ctlSupersededFolder.BindVisible(bindObject, Job.IsSupersededFolderAbsoluteProperty);

            txtId.Bind(bindObject, Job.IdProperty);
            txtDateCreated.Bind(bindObject, Job.DateCreatedFriendlyProperty);
        }

        /// <summary>
        /// Loading waits until the form is shown so the window appears before the possibly slow
        /// fetch. A failed load leaves Job null and BindUI binds to the type only.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Nothing is loaded or bound while the form is open in the designer.
            if (DesignMode) return;

            BeforeLoading();
            // Only fetches by id when no Job was passed to the constructor.
            if (Job == null) await TryLoadJobAsync();
            BindUI();
            AfterLoading();

            // Focus goes to the number field only for a new job. An existing job keeps the default
            // focus.
            if (Job != null && Job.IsNew) txtNumber.Focus();
        }

        #endregion

        #region Icon

        protected override void SetIcon()
        {
            SetIcon(Properties.Resources.Job16);
        }

        #endregion

        #region Help keyword

        public override string? HelpKeyword
        {
            get
            {
                var tab = this.tabs.SelectedTab;
                if (tab == this.tabJob) return "job-job";
                if (tab == this.tabOtherFolders) return "job-folders";

                // The Info tab has no help keyword.
                return null;
            }
        }

        #endregion

        #region Fetch

        /// <summary>
        /// Errors are reported here and not rethrown, because the caller is an async void handler.
        /// </summary>
        private async Task TryLoadJobAsync()
        {
            try
            {
                // Job here resolves to the business type's static GetJobAsync, not to the form's
                // Job property, which is still null at this point.
                var job = await Job.GetJobAsync(m_id);
                BusinessObject = job;
            }
            catch (Exception ex)
            {
                // BusinessObject stays unset, so BindUI falls back to binding the type.
                UIHelper.ShowLoadFailedMessage(StringsScb.Job, ex);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null until a job is loaded, or when loading failed.
        /// </summary>
        public Job? Job => BusinessObject as Job;

        /// <summary>
        /// Lets RebindUIAsync suspend, unbind and reset the folder control's source alongside
        /// bindObject.
        /// </summary>
        private BindingSource bindFolder => ctlFolder.bindObject;

        #endregion

        #region DataBinding

        private void BindUI()
        {
            // BeginEdit runs before binding so a later CancelEdit can roll back every change made
            // through the controls.
            if (DesignMode) return;
            var job = this.Job;
            // With no job loaded, the controls stay bound to the schema of Job and show no item.
            if (job == null)
                bindObject.DataSource = typeof(Job);
            else
            {
                job.BeginEdit();
                bindObject.DataSource = job;
                ctlFolder.BindUI(job.Folder);
            }
        }

        /// <summary>
        /// Returns true when the save or cancel finished, and false when SaveAsync threw. For
        /// example, with saveObject true, rebind false and a successful save, the result is true
        /// and nothing is rebound. If the save throws, the result is false and BindUI and
        /// ResetBindings run.
        /// </summary>
        protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            this.BeforeRebindUI(saveObject);

            var operationCompleted = false;
            // Change events are suppressed so that unbinding and rebinding do not push
            // intermediate values to the controls. The finally block turns them back on.
            this.bindObject.RaiseListChangedEvents = false;
            bindFolder.RaiseListChangedEvents = false;
            try
            {
                // The child folder source is unbound before the parent, mirroring BindUI where the
                // folder is bound after the job.
                bindFolder.Unbind(saveObject);
                bindObject.Unbind(saveObject);
                // The null-forgiving operator assumes a job was loaded before OK or Cancel can
                // reach this method.
                var job = this.Job!;
                if (saveObject)
                {
                    // ApplyEdit must precede SaveAsync to commit the edit level opened by
                    // BeginEdit in BindUI.
                    job.ApplyEdit();
                    try
                    {
                        // SaveAsync returns a new instance, which replaces BusinessObject so later
                        // edits and saves act on the saved object.
                        job = await job.SaveAsync();
                        this.BusinessObject = job;
                        ObjectEventHelper.Instance.OnObjectSaved(this, job);
                        operationCompleted = true;
                    }
                    catch (Exception ex)
                    {
                        // On a failed save operationCompleted stays false, so the finally block
                        // rebinds and the dialog stays editable with the user's values.
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    // Rolls the job back to its state when BindUI called BeginEdit.
                    job.CancelEdit();
                    operationCompleted = true;
                }
            }
            finally
            {
                // BindUI calls BeginEdit again, opening a fresh edit level for the rebound object.
                if (rebind || !operationCompleted) BindUI();
                this.bindObject.RaiseListChangedEvents = true;
                bindFolder.RaiseListChangedEvents = true;
                if (rebind || !operationCompleted)
                {
                    // The false argument tells the controls that only the values changed, not the
                    // schema. This refresh is needed because list-changed events were off while
                    // the sources were rebound.
                    bindObject.ResetBindings(false);
                    bindFolder.ResetBindings(false);
                }
                // Receives both the requested action and whether it finished, so the base form can
                // decide whether to close.
                this.AfterRebindUI(saveObject, operationCompleted);
            }
            return operationCompleted;
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs CreateFolder on the UI thread, and any exception is shown instead of escaping the
        /// event handler.
        /// </summary>
        private void CreateJobFolder(object? sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.Job!.CreateFolder();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        private async void CopyJobStandardFolder(object? sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The job is captured before Task.Run so the background copy uses this instance
                // even if BusinessObject is replaced meanwhile.
                var job = this.Job!;
                CtlStatus.SetStatusAndShowProgressSpinner(Dravidor.Business.StringsBiz.Copying, true);
                // The copy runs on a thread-pool thread, so the dialog stays responsive, and
                // exceptions from it resurface at this await.
                await Task.Run(() => { job.CopyJobStandardFolder(); });
                CtlStatus.SetStatusAndTimeOutAndHideProgressSpinner(Dravidor.Business.StringsBiz.CopyCompleted);
            }
            catch (Exception ex)
            {
                // Clears the spinner that was left running when the copy failed.
                CtlStatus.ClearStatusAndHideProgressSpinner();
                FormMessage.ShowError(ex);
            }
        }

        private void GenerateDriveLabel(object? sender, EventArgs e)
        {
            // The generated label reaches txtDriveLabel through its binding to DriveLabelProperty.
            this.Job!.GenerateDriveLabel();
        }

        public override void OnObjectDeleted(object? sender, Type type, Guid id, object? obj)
        {
            // Ignores deletions raised by this form itself.
            if (sender == this) return;
            var job = this.Job;
            // With no job loaded there is no project id to compare against.
            if (job == null) return;
            if (type == typeof(Project))
            {
                // Closes only when the deleted project is the one this job belongs to. Other
                // deleted types are ignored.
                if (job.ProjectId == id) this.Close();
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the tooltip's container before the base form releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each text box and its folder browser are placed at the same point, (150,127) for reports
        /// and (150,189) for superseded, and only their bound visibility separates them. BeginInit
        /// and SuspendLayout hold off binding and layout until all properties are set, and EndInit
        /// and ResumeLayout release them at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tabs = new TabControl();
            this.tabJob = new TabPage();
            this.pnlJob = new Panel();
            this.lnkCopyJobTemplateFolder = new LnkLabel();
            this.lnkCreateJobFolder = new LnkLabel();
            this.ctlTextBoxCaseChangerInternalName = new CtlTextBoxCaseChanger();
            this.txtInternalName = new TxtTextBox();
            this.ctlTextBoxCaseChangerName = new CtlTextBoxCaseChanger();
            this.txtName = new TxtTextBox();
            this.lblFolder = new LblLabel();
            this.lblNumber = new LblLabel();
            this.lblAlternativeNumber = new LblLabel();
            this.txtNumber = new TxtTextBox();
            this.txtAlternativeNumber = new TxtTextBox();
            this.lblName = new LblLabel();
            this.lblInternalName = new LblLabel();
            this.tabOtherFolders = new TabPage();
            this.pnlOtherFolders = new Panel();
            this.lblDriveLabel = new LblLabel();
            this.btnDriveLabel = new BtnLightweight();
            this.txtDriveLabel = new TxtTextBox();
            this.txtSupersededFolder = new TxtTextBox();
            this.ctlSupersededFolder = new CtlFileFolderBrowser();
            this.txtReportFolder = new TxtTextBox();
            this.ctlReportFolder = new CtlFileFolderBrowser();
            this.cboReportFolderType = new CboComboBox();
            this.cboSupersededFolderType = new CboComboBox();
            this.lblReportsFolder = new LblLabel();
            this.lblSupersededFolder = new LblLabel();
            this.txtDrawingsFolder = new TxtTextBox();
            this.cboDrawingsFolder = new CboComboBox();
            this.lblDrawingsFolder = new LblLabel();
            this.tabInfo = new TabPage();
            this.pnlInfo = new Panel();
            this.txtDateCreated = new LblLabel();
            this.lblDateCreated = new LblLabel();
            this.lblId = new LblLabel();
            this.txtId = new TxtTextBox();
            this.toolTip = new ToolTip(this.components);
            this.ctlFolder = new CtlFolderEditor();
            ((ISupportInitialize)this.bindObject).BeginInit();
            ((ISupportInitialize)this.ewiProvider).BeginInit();
            this.pnlMain.SuspendLayout();
            this.tabs.SuspendLayout();
            this.tabJob.SuspendLayout();
            this.pnlJob.SuspendLayout();
            this.tabOtherFolders.SuspendLayout();
            this.pnlOtherFolders.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            //
            // bindObject
            //
            this.bindObject.DataSource = typeof(Job);
            //
            // pnlMain
            //
            this.pnlMain.Controls.Add(this.tabs);
            this.pnlMain.Padding = new Padding(12, 12, 10, 5);
            this.pnlMain.Size = new Size(664, 406);
            //
            // pnlBottomBaseDialog
            //
            this.pnlBottomBaseDialog.Size = new Size(664, 35);
            //
            // tabs
            //
            this.tabs.Controls.Add(this.tabJob);
            this.tabs.Controls.Add(this.tabOtherFolders);
            this.tabs.Controls.Add(this.tabInfo);
            this.tabs.Dock = DockStyle.Fill;
            this.tabs.Location = new Point(12, 12);
            this.tabs.Multiline = true;
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new Size(642, 389);
            this.tabs.TabIndex = 0;
            //
            // tabJob
            //
            this.tabJob.Controls.Add(this.pnlJob);
            this.tabJob.Location = new Point(4, 24);
            this.tabJob.Name = "tabJob";
            this.tabJob.Padding = new Padding(0, 2, 2, 1);
            this.tabJob.Size = new Size(634, 361);
            this.tabJob.TabIndex = 0;
            this.tabJob.Text = "Job";
            this.tabJob.UseVisualStyleBackColor = true;
            //
            // pnlJob
            //
            this.pnlJob.Controls.Add(this.ctlFolder);
            this.pnlJob.Controls.Add(this.lnkCopyJobTemplateFolder);
            this.pnlJob.Controls.Add(this.lnkCreateJobFolder);
            this.pnlJob.Controls.Add(this.ctlTextBoxCaseChangerInternalName);
            this.pnlJob.Controls.Add(this.ctlTextBoxCaseChangerName);
            this.pnlJob.Controls.Add(this.lblFolder);
            this.pnlJob.Controls.Add(this.lblNumber);
            this.pnlJob.Controls.Add(this.lblAlternativeNumber);
            this.pnlJob.Controls.Add(this.txtNumber);
            this.pnlJob.Controls.Add(this.txtAlternativeNumber);
            this.pnlJob.Controls.Add(this.lblName);
            this.pnlJob.Controls.Add(this.txtInternalName);
            this.pnlJob.Controls.Add(this.txtName);
            this.pnlJob.Controls.Add(this.lblInternalName);
            this.pnlJob.Dock = DockStyle.Fill;
            this.pnlJob.Location = new Point(0, 2);
            this.pnlJob.Name = "pnlJob";
            this.pnlJob.Size = new Size(632, 358);
            this.pnlJob.TabIndex = 0;
            //
            // lnkCopyJobTemplateFolder
            //
            this.lnkCopyJobTemplateFolder.AutoSize = true;
            this.lnkCopyJobTemplateFolder.Location = new Point(147, 216);
            this.lnkCopyJobTemplateFolder.Margin = new Padding(3);
            this.lnkCopyJobTemplateFolder.Name = "lnkCopyJobTemplateFolder";
            this.lnkCopyJobTemplateFolder.Size = new Size(274, 15);
            this.lnkCopyJobTemplateFolder.TabIndex = 13;
            this.lnkCopyJobTemplateFolder.TabStop = true;
            this.lnkCopyJobTemplateFolder.Text = "Copy files and folders from the job template folder";
            this.lnkCopyJobTemplateFolder.LinkClicked += new LinkLabelLinkClickedEventHandler(this.CopyJobStandardFolder);
            //
            // lnkCreateJobFolder
            //
            this.lnkCreateJobFolder.AutoSize = true;
            this.lnkCreateJobFolder.Location = new Point(147, 195);
            this.lnkCreateJobFolder.Margin = new Padding(3);
            this.lnkCreateJobFolder.Name = "lnkCreateJobFolder";
            this.lnkCreateJobFolder.Size = new Size(75, 15);
            this.lnkCreateJobFolder.TabIndex = 12;
            this.lnkCreateJobFolder.TabStop = true;
            this.lnkCreateJobFolder.Text = "Create folder";
            this.lnkCreateJobFolder.LinkClicked += new LinkLabelLinkClickedEventHandler(this.CreateJobFolder);
            //
            // ctlTextBoxCaseChangerInternalName
            //
            this.ctlTextBoxCaseChangerInternalName.Font = new Font("Segoe UI", 9F);
            this.ctlTextBoxCaseChangerInternalName.Location = new Point(550, 93);
            this.ctlTextBoxCaseChangerInternalName.Margin = new Padding(0, 3, 3, 3);
            this.ctlTextBoxCaseChangerInternalName.Name = "ctlTextBoxCaseChangerInternalName";
            this.ctlTextBoxCaseChangerInternalName.Size = new Size(23, 23);
            this.ctlTextBoxCaseChangerInternalName.TabIndex = 9;
            this.ctlTextBoxCaseChangerInternalName.TabStop = false;
            this.ctlTextBoxCaseChangerInternalName.TextBox = this.txtInternalName;
            //
            // txtInternalName
            //
            this.txtInternalName.Editable = true;
            this.ewiProvider.SetIconPadding(this.txtInternalName, 23);
            this.txtInternalName.Location = new Point(150, 93);
            this.txtInternalName.Margin = new Padding(3, 3, 0, 3);
            this.txtInternalName.MaxLength = 255;
            this.txtInternalName.Name = "txtInternalName";
            this.txtInternalName.Size = new Size(400, 23);
            this.txtInternalName.TabIndex = 8;
            //
            // ctlTextBoxCaseChangerName
            //
            this.ctlTextBoxCaseChangerName.Font = new Font("Segoe UI", 9F);
            this.ctlTextBoxCaseChangerName.Location = new Point(550, 64);
            this.ctlTextBoxCaseChangerName.Margin = new Padding(0, 3, 3, 3);
            this.ctlTextBoxCaseChangerName.Name = "ctlTextBoxCaseChangerName";
            this.ctlTextBoxCaseChangerName.Size = new Size(23, 23);
            this.ctlTextBoxCaseChangerName.TabIndex = 6;
            this.ctlTextBoxCaseChangerName.TabStop = false;
            this.ctlTextBoxCaseChangerName.TextBox = this.txtName;
            //
            // txtName
            //
            this.txtName.Editable = true;
            this.ewiProvider.SetIconPadding(this.txtName, 23);
            this.txtName.Location = new Point(150, 64);
            this.txtName.Margin = new Padding(3, 3, 0, 3);
            this.txtName.MaxLength = 255;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(400, 23);
            this.txtName.TabIndex = 5;
            //
            // lblFolder
            //
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new Point(3, 125);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new Size(43, 15);
            this.lblFolder.TabIndex = 10;
            this.lblFolder.Text = "Folder:";
            //
            // lblNumber
            //
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new Point(3, 9);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new Size(109, 15);
            this.lblNumber.TabIndex = 0;
            this.lblNumber.Text = "Number (required):";
            //
            // lblAlternativeNumber
            //
            this.lblAlternativeNumber.AutoSize = true;
            this.lblAlternativeNumber.Location = new Point(3, 38);
            this.lblAlternativeNumber.Name = "lblAlternativeNumber";
            this.lblAlternativeNumber.Size = new Size(112, 15);
            this.lblAlternativeNumber.TabIndex = 2;
            this.lblAlternativeNumber.Text = "Alternative number:";
            //
            // txtNumber
            //
            this.txtNumber.Editable = true;
            this.txtNumber.Location = new Point(150, 6);
            this.txtNumber.MaxLength = 20;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new Size(230, 23);
            this.txtNumber.TabIndex = 1;
            //
            // txtAlternativeNumber
            //
            this.txtAlternativeNumber.Editable = true;
            this.txtAlternativeNumber.Location = new Point(150, 35);
            this.txtAlternativeNumber.MaxLength = 20;
            this.txtAlternativeNumber.Name = "txtAlternativeNumber";
            this.txtAlternativeNumber.Size = new Size(230, 23);
            this.txtAlternativeNumber.TabIndex = 3;
            //
            // lblName
            //
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(3, 67);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(97, 15);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Name (required):";
            //
            // lblInternalName
            //
            this.lblInternalName.AutoSize = true;
            this.lblInternalName.Location = new Point(3, 96);
            this.lblInternalName.Name = "lblInternalName";
            this.lblInternalName.Size = new Size(83, 15);
            this.lblInternalName.TabIndex = 7;
            this.lblInternalName.Text = "Internal name:";
            //
            // tabOtherFolders
            //
            this.tabOtherFolders.Controls.Add(this.pnlOtherFolders);
            this.tabOtherFolders.Location = new Point(4, 24);
            this.tabOtherFolders.Name = "tabOtherFolders";
            this.tabOtherFolders.Padding = new Padding(0, 2, 2, 1);
            this.tabOtherFolders.Size = new Size(594, 361);
            this.tabOtherFolders.TabIndex = 1;
            this.tabOtherFolders.Text = "Other folders";
            this.tabOtherFolders.UseVisualStyleBackColor = true;
            //
            // pnlOtherFolders
            //
            this.pnlOtherFolders.Controls.Add(this.lblDriveLabel);
            this.pnlOtherFolders.Controls.Add(this.btnDriveLabel);
            this.pnlOtherFolders.Controls.Add(this.txtDriveLabel);
            this.pnlOtherFolders.Controls.Add(this.txtSupersededFolder);
            this.pnlOtherFolders.Controls.Add(this.ctlSupersededFolder);
            this.pnlOtherFolders.Controls.Add(this.txtReportFolder);
            this.pnlOtherFolders.Controls.Add(this.ctlReportFolder);
            this.pnlOtherFolders.Controls.Add(this.cboReportFolderType);
            this.pnlOtherFolders.Controls.Add(this.cboSupersededFolderType);
            this.pnlOtherFolders.Controls.Add(this.lblReportsFolder);
            this.pnlOtherFolders.Controls.Add(this.lblSupersededFolder);
            this.pnlOtherFolders.Controls.Add(this.txtDrawingsFolder);
            this.pnlOtherFolders.Controls.Add(this.cboDrawingsFolder);
            this.pnlOtherFolders.Controls.Add(this.lblDrawingsFolder);
            this.pnlOtherFolders.Dock = DockStyle.Fill;
            this.pnlOtherFolders.Location = new Point(0, 2);
            this.pnlOtherFolders.Name = "pnlOtherFolders";
            this.pnlOtherFolders.Size = new Size(592, 358);
            this.pnlOtherFolders.TabIndex = 0;
            //
            // lblDriveLabel
            //
            this.lblDriveLabel.AutoSize = true;
            this.lblDriveLabel.Location = new Point(3, 9);
            this.lblDriveLabel.Name = "lblDriveLabel";
            this.lblDriveLabel.Size = new Size(111, 15);
            this.lblDriveLabel.TabIndex = 18;
            this.lblDriveLabel.Text = "Mapped drive label:";
            //
            // btnDriveLabel
            //
            this.btnDriveLabel.BackgroundImageLayout = ImageLayout.Center;
            this.btnDriveLabel.Image = Properties.Resources.Reset16;
            this.btnDriveLabel.IsLightweight = true;
            this.btnDriveLabel.Location = new Point(550, 6);
            this.btnDriveLabel.Margin = new Padding(0, 3, 3, 3);
            this.btnDriveLabel.Name = "btnDriveLabel";
            this.btnDriveLabel.Size = new Size(23, 23);
            this.btnDriveLabel.TabIndex = 20;
            this.toolTip.SetToolTip(this.btnDriveLabel, "Generate default drive label");
            this.btnDriveLabel.Click += new EventHandler(this.GenerateDriveLabel);
            //
            // txtDriveLabel
            //
            this.txtDriveLabel.Editable = true;
            this.ewiProvider.SetIconPadding(this.txtDriveLabel, 23);
            this.txtDriveLabel.Location = new Point(150, 6);
            this.txtDriveLabel.Margin = new Padding(3, 6, 0, 3);
            this.txtDriveLabel.MaxLength = 255;
            this.txtDriveLabel.Name = "txtDriveLabel";
            this.txtDriveLabel.Size = new Size(400, 23);
            this.txtDriveLabel.TabIndex = 19;
            //
            // txtSupersededFolder
            //
            this.txtSupersededFolder.Editable = true;
            this.txtSupersededFolder.Location = new Point(150, 189);
            this.txtSupersededFolder.MaxLength = 255;
            this.txtSupersededFolder.Name = "txtSupersededFolder";
            this.txtSupersededFolder.Size = new Size(400, 23);
            this.txtSupersededFolder.TabIndex = 9;
            //
            // ctlSupersededFolder
            //
            this.ctlSupersededFolder.ErrorProvider = null;
            this.ctlSupersededFolder.Font = new Font("Segoe UI", 9F);
            this.ctlSupersededFolder.Location = new Point(150, 189);
            this.ctlSupersededFolder.Margin = new Padding(3, 3, 0, 3);
            this.ctlSupersededFolder.Name = "ctlSupersededFolder";
            this.ctlSupersededFolder.Size = new Size(440, 38);
            this.ctlSupersededFolder.TabIndex = 10;
            //
            // txtReportFolder
            //
            this.txtReportFolder.Editable = true;
            this.txtReportFolder.Location = new Point(150, 127);
            this.txtReportFolder.MaxLength = 255;
            this.txtReportFolder.Name = "txtReportFolder";
            this.txtReportFolder.Size = new Size(400, 23);
            this.txtReportFolder.TabIndex = 5;
            //
            // ctlReportFolder
            //
            this.ctlReportFolder.ErrorProvider = null;
            this.ctlReportFolder.Font = new Font("Segoe UI", 9F);
            this.ctlReportFolder.Location = new Point(150, 127);
            this.ctlReportFolder.Margin = new Padding(3, 3, 0, 3);
            this.ctlReportFolder.Name = "ctlReportFolder";
            this.ctlReportFolder.Size = new Size(440, 38);
            this.ctlReportFolder.TabIndex = 6;
            //
            // cboReportFolderType
            //
            this.cboReportFolderType.DisplayMember = "Display";
            this.cboReportFolderType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboReportFolderType.FormattingEnabled = true;
            this.cboReportFolderType.Location = new Point(6, 127);
            this.cboReportFolderType.Name = "cboReportFolderType";
            this.cboReportFolderType.Size = new Size(138, 23);
            this.cboReportFolderType.TabIndex = 4;
            this.cboReportFolderType.ValueMember = "Value";
            //
            // cboSupersededFolderType
            //
            this.cboSupersededFolderType.DisplayMember = "Display";
            this.cboSupersededFolderType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSupersededFolderType.FormattingEnabled = true;
            this.cboSupersededFolderType.Location = new Point(6, 189);
            this.cboSupersededFolderType.Name = "cboSupersededFolderType";
            this.cboSupersededFolderType.Size = new Size(138, 23);
            this.cboSupersededFolderType.TabIndex = 8;
            this.cboSupersededFolderType.ValueMember = "Value";
            //
            // lblReportsFolder
            //
            this.lblReportsFolder.AutoSize = true;
            this.lblReportsFolder.Location = new Point(3, 109);
            this.lblReportsFolder.Margin = new Padding(3, 18, 3, 0);
            this.lblReportsFolder.Name = "lblReportsFolder";
            this.lblReportsFolder.Size = new Size(84, 15);
            this.lblReportsFolder.TabIndex = 3;
            this.lblReportsFolder.Text = "Reports folder:";
            //
            // lblSupersededFolder
            //
            this.lblSupersededFolder.AutoSize = true;
            this.lblSupersededFolder.Location = new Point(3, 171);
            this.lblSupersededFolder.Margin = new Padding(3, 18, 3, 0);
            this.lblSupersededFolder.Name = "lblSupersededFolder";
            this.lblSupersededFolder.Size = new Size(105, 15);
            this.lblSupersededFolder.TabIndex = 7;
            this.lblSupersededFolder.Text = "Superseded folder:";
            //
            // txtDrawingsFolder
            //
            this.txtDrawingsFolder.Editable = true;
            this.ewiProvider.SetIconPadding(this.txtDrawingsFolder, 23);
            this.txtDrawingsFolder.Location = new Point(150, 65);
            this.txtDrawingsFolder.Margin = new Padding(3, 3, 0, 3);
            this.txtDrawingsFolder.MaxLength = 255;
            this.txtDrawingsFolder.Name = "txtDrawingsFolder";
            this.txtDrawingsFolder.Size = new Size(400, 23);
            this.txtDrawingsFolder.TabIndex = 2;
            //
            // cboDrawingsFolder
            //
            this.cboDrawingsFolder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDrawingsFolder.Enabled = false;
            this.cboDrawingsFolder.FormattingEnabled = true;
            this.cboDrawingsFolder.Location = new Point(6, 65);
            this.cboDrawingsFolder.Name = "cboDrawingsFolder";
            this.cboDrawingsFolder.Size = new Size(138, 23);
            this.cboDrawingsFolder.TabIndex = 1;
            //
            // lblDrawingsFolder
            //
            this.lblDrawingsFolder.AutoSize = true;
            this.lblDrawingsFolder.Location = new Point(3, 47);
            this.lblDrawingsFolder.Margin = new Padding(3, 15, 3, 0);
            this.lblDrawingsFolder.Name = "lblDrawingsFolder";
            this.lblDrawingsFolder.Size = new Size(93, 15);
            this.lblDrawingsFolder.TabIndex = 0;
            this.lblDrawingsFolder.Text = "Drawings folder:";
            //
            // tabInfo
            //
            this.tabInfo.Controls.Add(this.pnlInfo);
            this.tabInfo.Location = new Point(4, 24);
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.Padding = new Padding(0, 2, 2, 1);
            this.tabInfo.Size = new Size(594, 361);
            this.tabInfo.TabIndex = 2;
            this.tabInfo.Text = "Info";
            this.tabInfo.UseVisualStyleBackColor = true;
            //
            // pnlInfo
            //
            this.pnlInfo.Controls.Add(this.txtDateCreated);
            this.pnlInfo.Controls.Add(this.lblDateCreated);
            this.pnlInfo.Controls.Add(this.lblId);
            this.pnlInfo.Controls.Add(this.txtId);
            this.pnlInfo.Dock = DockStyle.Fill;
            this.pnlInfo.Location = new Point(0, 2);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new Size(592, 358);
            this.pnlInfo.TabIndex = 0;
            //
            // txtDateCreated
            //
            this.txtDateCreated.AutoSize = true;
            this.txtDateCreated.Location = new Point(147, 37);
            this.txtDateCreated.Name = "txtDateCreated";
            this.txtDateCreated.Size = new Size(81, 15);
            this.txtDateCreated.TabIndex = 3;
            this.txtDateCreated.Text = "(Date created)";
            //
            // lblDateCreated
            //
            this.lblDateCreated.AutoSize = true;
            this.lblDateCreated.Location = new Point(3, 37);
            this.lblDateCreated.Name = "lblDateCreated";
            this.lblDateCreated.Size = new Size(76, 15);
            this.lblDateCreated.TabIndex = 2;
            this.lblDateCreated.Text = "Date created:";
            //
            // lblId
            //
            this.lblId.AutoSize = true;
            this.lblId.Location = new Point(3, 9);
            this.lblId.Name = "lblId";
            this.lblId.Size = new Size(20, 15);
            this.lblId.TabIndex = 0;
            this.lblId.Text = "Id:";
            //
            // txtId
            //
            this.txtId.BackColor = SystemColors.Window;
            this.txtId.BorderStyle = BorderStyle.None;
            this.txtId.Editable = false;
            this.txtId.Font = new Font("Consolas", 9F);
            this.txtId.Location = new Point(150, 10);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new Size(400, 15);
            this.txtId.TabIndex = 1;
            this.txtId.Text = "(Id)";
            //
            // ctlFolder
            //
            this.ctlFolder.Font = new Font("Segoe UI", 9F);
            this.ctlFolder.Location = new Point(150, 122);
            this.ctlFolder.Name = "ctlFolder";
            this.ctlFolder.Size = new Size(439, 67);
            this.ctlFolder.TabIndex = 11;
            //
            // FormJobEdit
            //
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(664, 441);
            this.MinimumSize = new Size(640, 400);
            this.Name = "FormJobEdit";
            this.Text = "Edit Job";
            ((ISupportInitialize)this.bindObject).EndInit();
            ((ISupportInitialize)this.ewiProvider).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.tabJob.ResumeLayout(false);
            this.pnlJob.ResumeLayout(false);
            this.pnlJob.PerformLayout();
            this.tabOtherFolders.ResumeLayout(false);
            this.pnlOtherFolders.ResumeLayout(false);
            this.pnlOtherFolders.PerformLayout();
            this.tabInfo.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
