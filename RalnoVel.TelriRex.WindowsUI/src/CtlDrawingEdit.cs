/*
 * A WinForms user control for editing one drawing record. It holds the drawing's properties, its
 * revisions and related files, and their outgoing issue history. The constructor runs once after
 * the designer has built the controls. It attaches spell checking, adjusts layout and grids, and
 * fills the fixed folder-type lists. It then subscribes to the revision and related-file binding
 * sources so that changing the current revision or related file refreshes the views that depend on
 * it. TryLoadListsAsync fills the project-specific lookup lists once per control instance, OnShown
 * unlocks the revisions splitter, and OnBeforeClose detaches three of the grids from their data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Reports;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.SqlClient.Csla;
using Dravidor.SqlClient.WindowsForms;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using Control = System.Windows.Forms.Control;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDrawingEdit : UserControlBase
    {
        /// <summary>
        /// These editors, binding sources and copy buttons are public, so other classes can reach
        /// them directly; the fields from bindObject onward are private to this control.
        /// </summary>
        public CboRapidSpell cboIdentifier;
        public TxtTextBox txtAlternativeNumber;
        public TxtTextBox txtMultilineText;
        public CboRapidSpell cboLabel;
        public CboRapidSpell cboRemark;
        public CboRapidSpell cboRevDescription;
        public CboRapidSpell cboRevStatus;
        public CboRapidSpell cboTitle3;
        public CboRapidSpell cboTitle4;
        public CboRapidSpell cboClassification;
        public CboRapidSpell cboClient;
        public CboRapidSpell cboComment;
        public CboRapidSpell cboDescription;
        public CboRapidSpell cboWorkflowStatus;
        public CboRapidSpell cboSubject;
        public ChkCheckBox chkIsCustomTitle1;
        public ChkCheckBox chkIsCustomTitle2;
        public ChkToggle chkRevAsBuilt;
        public ChkToggle chkRevIsPublicIssue;
        public BindingSource bindRelatedFiles;
        public BindingSource bindRevisions;
        public BtnLightweight btnCopyAlternativeNumber;
        public BtnLightweight btnCopyCategory;
        public BtnLightweight btnCopyClassification;
        public BtnLightweight btnCopyClient;
        public BtnLightweight btnCopyComment;
        public BtnLightweight btnCopyDescription;
        public BtnLightweight btnCopyDrawingTypeId;
        public BtnLightweight btnCopyIdentifier;
        public BtnLightweight btnCopyLabel;
        public BtnLightweight btnCopyMultilineText;
        public BtnLightweight btnCopyRemark;
        public BtnLightweight btnCopyRevAlternativeCode;
        public BtnLightweight btnCopyRevAsBuilt;
        public BtnLightweight btnCopyRevDate;
        public BtnLightweight btnCopyRevDescription;
        public BtnLightweight btnCopyRevIsPublicIssue;
        public BtnLightweight btnCopyRevIssueApprovedBy;
        public BtnLightweight btnCopyRevIssueCheckedBy;
        public BtnLightweight btnCopyRevIssueDrawnBy;
        public BtnLightweight btnCopyRevIssueVerifiedBy;
        public BtnLightweight btnCopyRevNotes;
        public BtnLightweight btnCopyRevStatus;
        public BtnLightweight btnCopyRevTags;
        public BtnLightweight btnCopyScaleFactor;
        public BtnLightweight btnCopySheetTotal;
        public BtnLightweight btnCopySubject;
        public BtnLightweight btnCopyTitle1;
        public BtnLightweight btnCopyTitle2;
        public BtnLightweight btnCopyTitle3;
        public BtnLightweight btnCopyTitle4;
        public BtnLightweight btnCopyWorkflowStatus;
        public BtnLightweight btnGenerateAlternativeNumbers;
        public BtnLightweight btnGenerateTitle3Numbers;
        public BtnLightweight btnGenerateTitle4Numbers;
        public CboComboBox cboDrawingType;
        public CboComboBox cboScaleFactor;
        public CtlDateTimePicker ctlRevDate;
        public CtlDrawingOperatorsEdit ctlDrawingOperators;
        public CtlNumericUpDownDisplayValue ctlSheetNumber;
        public CtlNumericUpDownDisplayValue ctlSheetTotal;
        public CtlTagsEdit ctlRevTagsEdit;
        public CtlTagsNotesEdit ctlTagsNotesEdit;
        public CtlVirtualFolderEdit ctlCategory;
        public TxtNumeric txtScaleFactor;
        public TxtTextBox txtRevAlternativeCode;
        public TxtTextBox txtRevIssueApprovedBy;
        public TxtTextBox txtRevIssueCheckedBy;
        public TxtTextBox txtRevIssueDrawnBy;
        public TxtTextBox txtRevIssueVerifiedBy;
        public TxtTextBox txtRevNotes;
        public TxtTextBox txtScaleDisplay;
        public TxtTextBox txtTitle1;
        public TxtTextBox txtTitle2;
        private BindingSource bindObject;
        private Dravidor.Windows.Csla.ErrorWarningInformationProvider ewiRelatedFiles;
        private Dravidor.Windows.CtlTextBoxMultilineEdit ctlRevisionNotesEdit;
        private Dravidor.Windows.Grid gridOutIssueHistory;
        private Dravidor.Windows.Grid gridRelatedFileOutIssueHistory;
        private Dravidor.Windows.Grid gridRelatedFiles;
        private Dravidor.Windows.Grid gridRevisions;
        private BindingSource bindOutIssueHistory;
        private BindingSource bindRelatedFileOutIssueHistory;
        private BtnDropDown btnOpenRevision;
        private BtnDropDown btnPrintRevision;
        private BtnLightweight btnAddRelatedFile;
        private BtnLightweight btnBrowseFolder;
        private BtnLightweight btnBrowseRelatedFileName;
        private BtnLightweight btnDeleteRelatedFile;
        private BtnLightweight btnOpenFileLocationRelatedFile;
        private BtnLightweight btnOpenRelatedFile;
        private BtnLightweight btnOpenRevisionFileLocation;
        private BtnLightweight btnPrintRelatedFile;
        private BtnLightweight btnTryScanForRelativePath;
        private BtnLightweight btnUseDefaultDescription;
        private BtnLightweight btnUseDefaultStatus;
        private CboComboBox cboFolderType;
        private CboComboBox cboRelatedFileCode;
        private CboComboBox cboRelatedFileFolderType;
        private ChkCheckBox chkOverrideScaleDisplay;
        private ContextMenuStrip menuOpenRevision;
        private ContextMenuStrip menuPrintRevision;
        private DataGridViewCheckBoxColumn colHasBeenIssued;
        private DataGridViewLinkColumn colOutIssueIssueNumber;
        private DataGridViewLinkColumn colRelatedFileIssueNumber;
        private DataGridViewTextBoxColumn colOutIssueDate;
        private DataGridViewTextBoxColumn colOutIssueItemFileName;
        private DataGridViewTextBoxColumn colOutIssueReceiptsConfirmed;
        private DataGridViewTextBoxColumn colOutIssueReceiptsOutstanding;
        private DataGridViewTextBoxColumn colOutIssueRecipients;
        private DataGridViewTextBoxColumn colOutIssueRevisionCode;
        private DataGridViewTextBoxColumn colOutIssueSubject;
        private DataGridViewTextBoxColumn colOutIssueTransmittalNumber;
        private DataGridViewTextBoxColumn colRelatedFileCode;
        private DataGridViewTextBoxColumn colRelatedFileDate;
        private DataGridViewTextBoxColumn colRelatedFileIssueSubject;
        private DataGridViewTextBoxColumn colRelatedFileName;
        private DataGridViewTextBoxColumn colRelatedFileReceiptsConfirmed;
        private DataGridViewTextBoxColumn colRelatedFileReceiptsOutstanding;
        private DataGridViewTextBoxColumn colRelatedFileRecipients;
        private DataGridViewTextBoxColumn colRelatedFileTransmittalNumber;
        private DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private ErrorProvider errorProviderRevisions;
        private FolderBrowserDialog dlgBrowse;
        private LblLabel lblAlternativeCode;
        private LblLabel lblAlternativeNumber;
        private LblLabel lblAsBuilt;
        private LblLabel lblBorderPath;
        private LblLabel lblCategory;
        private LblLabel lblClassification;
        private LblLabel lblClient;
        private LblLabel lblComment;
        private LblLabel lblDate;
        private LblLabel lblDescription;
        private LblLabel lblDrawingType;
        private LblLabel lblFilePath;
        private LblLabel lblFolder;
        private LblLabel lblId;
        private LblLabel lblIdentifier;
        private LblLabel lblIssueApprovedBy;
        private LblLabel lblIssueCheckedBy;
        private LblLabel lblIssueDrawnBy;
        private LblLabel lblIssueVerifiedBy;
        private LblLabel lblIssuesOut;
        private LblLabel lblLabel;
        private LblLabel lblMultilineText;
        private LblLabel lblName;
        private LblLabel lblNumber;
        private LblLabel lblRelatedFileCode;
        private LblLabel lblRelatedFileName;
        private LblLabel lblRemark;
        private LblLabel lblRevDescription;
        private LblLabel lblRevNotes;
        private LblLabel lblRevTags;
        private LblLabel lblScaleFactor;
        private LblLabel lblSheetNumber;
        private LblLabel lblSheetTotal;
        private LblLabel lblStatus;
        private LblLabel lblSubject;
        private LblLabel lblSuppressed;
        private LblLabel lblTitle3;
        private LblLabel lblTitle4;
        private LblLabel lblWorkflowStatus;
        private OpenFileDialog dlgOpen;
        private Panel pnlCustomProperties;
        private Panel pnlDrawing;
        private Panel pnlFileInfo;
        private Panel pnlGridRevisions;
        private Panel pnlOutIssueHistory;
        private Panel pnlRelatedFileOutIssueHistory;
        private Panel pnlRelatedFiles;
        private Panel pnlRelatedFilesButtons;
        private Panel pnlRelatedFilesEdit;
        private Panel pnlRelatedFilesGrid;
        private Panel pnlRevision;
        private Panel pnlRevisionButtons;
        private SpltContainer splitRevisions;
        private TabControl tabs;
        private TabControl tabsRevisions;
        private TabPage tabCustomProperties;
        private TabPage tabDrawing;
        private TabPage tabFileInfo;
        private TabPage tabOperators;
        private TabPage tabOutIssueHistory;
        private TabPage tabRelatedFiles;
        private TabPage tabRevision;
        private TabPage tabRevisions;
        private TabPage tabTagsNotes;
        private ToolStripMenuItem menuOpenRevisionDwg;
        private ToolStripMenuItem menuOpenRevisionPdf;
        private ToolStripMenuItem menuPrintRevisionDwg;
        private ToolStripMenuItem menuPrintRevisionPdf;
        private ToolTip toolTip;
        private TxtTextBox txtBorderPath;
        private TxtTextBox txtCurrentName;
        private TxtTextBox txtCurrentRevision;
        private TxtTextBox txtFileName;
        private TxtTextBox txtFolder;
        private TxtTextBox txtId;
        private TxtTextBox txtNumber;
        private TxtTextBox txtRelatedFileName;
        /// <summary>
        /// Set to true only after every step of TryLoadListsAsync has succeeded; once true, later
        /// calls return at once, even for a different project id, so the lists stay those of the
        /// first successful project.
        /// </summary>
        private bool m_isListsLoaded = false;
        /// <summary>
        /// Together with the next field, this holds the designer tooltip text of a custom-title
        /// check box, read in the constructor; it is null until then.
        /// </summary>
        private string m_setCustomTitle1 = null;
        private string m_setCustomTitle2 = null;
        private Timer m_timerBindRevisionsPosition = new Timer();
        private bool m_viewOutIssueEnabled = true;
        private int m_indexRevision = 0;
        private int m_indexRelatedFile = 0;
        private int m_indexRelatedFileOutIssueHistory = 0;
        private int m_indexOutIssueHistory = 0;
        private Keyoti.RapidSpell.RapidSpellAsYouType rapidSpellAsYouType;

        public CtlDrawingEdit()
        {
            // Must run first, because every control touched below, including the spell checker
            // itself, is created here.
            InitializeComponent();
            // Spell checking as you type covers the free-text title, property, notes and revision
            // fields, and the combo boxes are registered alongside the plain text boxes.
            rapidSpellAsYouType.AddTextComponents(
                txtTitle1,txtTitle2,cboTitle3,cboTitle4,ctlTagsNotesEdit.txtNotes,cboClassification,cboClient,
                cboComment,cboDescription,cboIdentifier,cboLabel,txtMultilineText,cboRemark,cboSubject,cboWorkflowStatus,
                cboRevStatus,cboRevDescription,txtRevNotes);
            // Reads the tooltip text once here so that it can be used later, independent of any
            // change made to these check boxes' tooltips afterwards.
            m_setCustomTitle1 = toolTip.GetToolTip(chkIsCustomTitle1);
            m_setCustomTitle2 = toolTip.GetToolTip(chkIsCustomTitle2);
            // The category copy button is moved out of the drawing panel into the category
            // editor's own button panel, so it sits next to the field it copies.
            pnlDrawing.Controls.Remove(btnCopyCategory);
            ctlCategory.pnlButtons.Controls.Add(btnCopyCategory);
            btnCopyCategory.BringToFront();
            // BringToFront sets the button's z-order, and WinForms uses that z-order to decide the
            // order in which docked controls in the same panel claim space.
            btnCopyCategory.Dock = DockStyle.Top;
            gridRelatedFiles.AddBlankFillColumn();
            gridRelatedFileOutIssueHistory.AddBlankFillColumn();
            gridRelatedFileOutIssueHistory.DoNotLoadSettings = true;
            // A sheet number or sheet total of zero is shown as the not-used text instead of the
            // number, e.g. a drawing with sheet total 0 displays that bracketed text rather than
            // "0".
            ctlSheetNumber.AddDisplayValue(
                 StringsBiz.NotUsedBrackets, Decimal.Zero);
            ctlSheetTotal.AddDisplayValue(
                StringsBiz.NotUsedBrackets, Decimal.Zero);
            // Each folder-type combo gets the result of its own GetList call, so the drawing
            // folder and related-file folder lists are bound separately; both names refer to the
            // same imported type.
            cboFolderType.DataSource = Dravidor.Cooperative.Business.FolderTypeAPJ.Absolute.GetList();
            cboRelatedFileFolderType.DataSource = FolderTypeAPJ.Absolute.GetList();
            SetUpContextMenuRevisions();
            SetUpContextMenuOutIssueHistory();
            // Handlers are attached only after the setup above, so change events raised while the
            // lists and grids were being prepared do not reach them.
            bindRevisions.CurrentChanged += OnBindRevisionsCurrentChanged;
            bindRelatedFiles.CurrentChanged += OnBindRelatedFilesCurrentChanged;
            // Mono raises no CurrentChanged when the revision's new list leaves no current item; the
            // related file's issue history waits for this reset (OnBindRevisionsCurrentChanged).
            bindRelatedFiles.ListChanged += (sender, e) => { if (e.ListChangedType == ListChangedType.Reset) { ((ISupportInitialize)bindRelatedFileOutIssueHistory).EndInit(); OnBindRelatedFilesCurrentChanged(sender, e); } };
        }

        public override void OnShown()
        {
            base.OnShown();
            // The revisions splitter becomes movable and enabled only once the control is on
            // screen.
            splitRevisions.IsSplitterFixed = false;
            splitRevisions.Enabled = true;
        }
        public override void OnBeforeClose()
        {
            base.OnBeforeClose();
            // Clearing DataSource detaches these grids from their binding sources before the
            // control closes.
            gridRevisions.DataSource = null;
            gridRelatedFiles.DataSource = null;
            gridOutIssueHistory.DataSource = null;
            
        }
        /// <summary>
        /// Loads every project-dependent lookup list and label text for the editor. Errors in the
        /// awaited steps are shown to the user and leave m_isListsLoaded false, so a later call
        /// tries the whole load again.
        /// </summary>
        public async Task TryLoadListsAsync(Guid projectId)
        {
            if (m_isListsLoaded) return;

            // This runs outside the try block below, so anything it throws is not caught by this
            // method's handler.
            TryLoadCustomPropertyDisplayNames();

            try
            {
                // These four loads are started without being awaited, so they proceed while the
                // awaited string loads below run one after another.
                var taskOperators = ctlDrawingOperators.LoadOperatorListAsync();
                var taskDefaultScales = TryLoadDefaultScaleListAsync();
                var taskDrawingTags = CtUIHelper.TryLoadDrawingTagsAsync(projectId,ctlTagsEdit);
                var taskRevisionTags = CtUIHelper.TryLoadDrawingRevisionTagsAsync(projectId,ctlRevTagsEdit);
                // Fills the property combo boxes and the category editor with values already used
                // in this project, so users can pick from earlier entries.
                await CtUIHelper.TryLoadDrawingUsedStringValuesAsync(projectId,
                                                                     ctlCategory, cboClassification, cboClient,
                                                                     cboComment, cboDescription, cboIdentifier, cboLabel, cboRemark,
                                                                     cboSubject, cboWorkflowStatus);

                await CtUIHelper.TryLoadDrawingRevisionCommonStringsAsync(projectId,cboRevStatus,cboRevDescription);
                await CtUIHelper.TryLoadDrawingRevisionRelatedFileCommonStringsAsync(projectId, cboRelatedFileCode);
                
                // The project record supplies the issue role aliases and the title and
                // drawing-type lists used in the remaining steps.
                var project = await Project.GetProjectAsync(projectId);

                // Each issue label becomes the project's alias plus a colon; a null alias leaves
                // just ":", since C# treats null as empty in string concatenation.
                lblIssueDrawnBy.Text = project.DrawnByAlias + ":";
                lblIssueCheckedBy.Text = project.CheckedByAlias + ":";
                lblIssueApprovedBy.Text = project.ApprovedByAlias + ":";
                lblIssueVerifiedBy.Text = project.VerifiedByAlias + ":";

                ctlDrawingOperators.SetOperatorAliases(project);
                cboTitle3.SuspendBindingsAndSetDataSource(
                    project.DrawingTitles3.Clone());
                cboTitle4.SuspendBindingsAndSetDataSource(
                    project.DrawingTitles4.Clone());
                cboDrawingType.SuspendBindingsAndSetDataSource(
                    project.DrawingTypes.Clone());
                // Reached only if every awaited step above completed without throwing, which is
                // what makes the early return at the top safe to rely on.
                this.m_isListsLoaded = true;
            }
            catch (Exception Ex)
            {
                // Any failure from the awaited loads or the project fetch ends up here as an error
                // message; the flag is not set, so the lists are loaded again on the next call.
                FormMessage.ShowError(Ex);
            }
        }
        /// <summary>
        /// Catches its own errors, so a failed fetch only shows a message and leaves the scale
        /// combo's data source unchanged, because the assignment comes after the await.
        /// </summary>
        private async Task TryLoadDefaultScaleListAsync()
        {
            try
            {
                var list = await DefaultScaleList.GetDefaultScaleListAsync();
                cboScaleFactor.SuspendBindingsAndSetDataSource(list);
            }
            catch (Exception Ex)
            {
                FormMessage.ShowError(Ex);
            }
        }
        private void TryLoadCustomPropertyDisplayNames()
        {
            // Passes the custom-property labels so that each label can show the display name
            // configured for that property instead of its designer text.
            CtUIHelper.TryLoadCustomPropertyDisplayNames(lblClassification, 
                lblClient, lblComment, lblDescription, lblIdentifier,
                lblLabel, lblMultilineText, lblRemark, lblSubject,
                lblWorkflowStatus, true);
        }
    }
}
