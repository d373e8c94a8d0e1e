/*
 * Edits the border settings of one drawing file in a window that is kept per file.
 * ShowFormBorderEdit stores one form per lower-cased path in a static dictionary, and OnClosed
 * removes it again. Construction wires every attribute editor to a Border or BorderIssueLine
 * property descriptor, but no object is attached yet. OnLoad calls SetUpBorder, which loads the
 * Border or creates it from the file name, then calls RebindUIAsync(false, true) to start editing
 * and attach the data sources. Save and cancel go through RebindUIAsync, which pauses change
 * events, unbinds, commits and saves or rolls back, and rebinds when asked or when the step fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using Dravidor.AutoCAD;
using Dravidor.Business;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Geometry;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.AutoCAD
{
    public partial class FormBorderEdit : FormBaseEdit
    {
        #region Controls

        /// <summary>
        /// Grid columns for the issue-lines grid, one per BorderIssueLine field that has a matching
        /// ctlIL editor below.
        /// </summary>
        private DataGridViewTextBoxColumn colLineNumber;
        private DataGridViewTextBoxColumn colRevisionCode;
        private DataGridViewTextBoxColumn colRevisionAlternativeCode;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewTextBoxColumn colDrawnBy;
        private DataGridViewTextBoxColumn colCheckedBy;
        private DataGridViewTextBoxColumn colApprovedBy;
        private DataGridViewTextBoxColumn colVerifiedBy;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colNotes;
        private TxtTextBox txtName;
        /// <summary>
        /// Feeds the issue-line rows of the current border to the grid and to every ctlIL editor,
        /// so all of them follow the same current row.
        /// </summary>
        private BindingSource bindIssueLines;
        private ErrorProvider errorProviderIssueLines;
        private Dravidor.Windows.Grid gridIssueLines;
        private ContextMenuStrip menuGrid;
        private ToolStripMenuItem menuNew;
        private ToolStripMenuItem menuDelete;
        private ToolTip toolTip;
        private TabPage tabBorder;
        private TabPage tabIssueLines;
        private Panel pnlIssueLinesBottom;
        private Panel pnlIssueLinesGrid;
        private BtnLightweight btnDelete;
        private BtnLightweight btnNew;
        private CboComboBox cboBorderPaperSize;
        private TabPage tabProject;
        private TabPage tabJob;
        private TabPage tabDrawing;
        private TabPage tabCurrentRevision;
        private Panel pnlProjectTop;
        private LblHeadingMed lblProjectExtendedData;
        private Panel pnlJobTop;
        private LblHeadingMed lblJobExtendedData;
        private Panel pnlDrawingTop;
        private LblHeadingMed lblDrawingExtendedData;
        private TabPage tabOperators;
        private Panel pnlOperatorsTop;
        private LblLabel lblDrawingDateExample;
        private CboComboBox cboDrawingDateFormat;
        private LblLabel lblRevisionDateExample;
        private CboComboBox cboRevisionDateFormat;
        private CtlBorderExtendedDataPropertiesEdit ctlProjectExtendedData;
        /// <summary>
        /// Holds the content pages; tabControlPageSelector and the Selected-Index handler below
        /// depend on which page it shows.
        /// </summary>
        private TabControlWithoutTabs tabs;
        private Panel pnlTop;
        private Panel pnlIssueLinesTop;
        private TxtTextBox txtLastFilePath;
        private CtlBorderAttributeEdit ctlPaperSize;
        private CtlBorderAttributeEdit ctlProjectInternalName;
        private CtlBorderAttributeEdit ctlProjectName;
        private CtlBorderAttributeEdit ctlProjectAlternativeNumber;
        private CtlBorderAttributeEdit ctlProjectNumber;
        private CtlBorderAttributeEdit ctlJobNumberDashName;
        private CtlBorderAttributeEdit ctlJobInternalName;
        private CtlBorderAttributeEdit ctlJobName;
        private CtlBorderAttributeEdit ctlJobAlternativeNumber;
        private CtlBorderAttributeEdit ctlJobNumber;
        private CtlBorderAttributeEdit ctlDrawingNotes;
        private CtlBorderAttributeEdit ctlScaleFactor;
        private CtlBorderAttributeEdit ctlDrawingType;
        private CtlBorderAttributeEdit ctlSheetNSlashM;
        private CtlBorderAttributeEdit ctlSheetTotal;
        private CtlBorderAttributeEdit ctlSheetNumber;
        private CtlBorderAttributeEdit ctlTitle4;
        private CtlBorderAttributeEdit ctlTitle3;
        private CtlBorderAttributeEdit ctlTitle2;
        private CtlBorderAttributeEdit ctlTitle1;
        private CtlBorderAttributeEdit ctlDrawingAlternativeNumber;
        private CtlBorderAttributeEdit ctlDrawingNumber;
        private CtlBorderAttributeEdit ctlDrawingCategory;
        private Panel pnlBorder;
        private CtlBorderAttributeEdit ctlDrawingFileFullPath;
        private CtlBorderAttributeEdit ctlDrawingFileRelativePath;
        private CtlBorderAttributeEdit ctlDrawingFileNameOnly;
        private CtlBorderAttributeEdit ctlAuthorisedSignature;
        private CtlBorderAttributeEdit ctlAuthorisedCertification;
        private CtlBorderAttributeEdit ctlAuthorisedDate;
        private CtlBorderAttributeEdit ctlAuthorisedBy;
        private CtlBorderAttributeEdit ctlDirectedSignature;
        private CtlBorderAttributeEdit ctlDirectedCertification;
        private CtlBorderAttributeEdit ctlDirectedDate;
        private CtlBorderAttributeEdit ctlDirectedBy;
        private CtlBorderAttributeEdit ctlVerifiedSignature;
        private CtlBorderAttributeEdit ctlVerifiedCertification;
        private CtlBorderAttributeEdit ctlVerifiedDate;
        private CtlBorderAttributeEdit ctlVerifiedBy;
        private CtlBorderAttributeEdit ctlDesignedSignature;
        private CtlBorderAttributeEdit ctlDesignedCertification;
        private CtlBorderAttributeEdit ctlDesignedDate;
        private CtlBorderAttributeEdit ctlDesignedBy;
        private CtlBorderAttributeEdit ctlApprovedSignature;
        private CtlBorderAttributeEdit ctlApprovedCertification;
        private CtlBorderAttributeEdit ctlApprovedDate;
        private CtlBorderAttributeEdit ctlApprovedBy;
        private CtlBorderAttributeEdit ctlCheckedSignature;
        private CtlBorderAttributeEdit ctlCheckedCertification;
        private CtlBorderAttributeEdit ctlCheckedDate;
        private CtlBorderAttributeEdit ctlCheckedBy;
        private CtlBorderAttributeEdit ctlDrawnSignature;
        private CtlBorderAttributeEdit ctlDrawnCertification;
        private CtlBorderAttributeEdit ctlDrawnDate;
        private CtlBorderAttributeEdit ctlDrawnBy;
        private Panel pnlCurrentRevision;
        private CtlBorderAttributeEdit ctlRevisionCode;
        private CtlBorderAttributeEdit ctlRevisionNotForConstruction;
        private CtlBorderAttributeEdit ctlRevisionStatus;
        private CtlBorderAttributeEdit ctlRevisionAlternativeCode;
        private Panel pnlOperators;
        private CtlBorderAttributeEdit ctlILNotes;
        private CtlBorderAttributeEdit ctlILDate;
        private CtlBorderAttributeEdit ctlILVerifiedBy;
        private CtlBorderAttributeEdit ctlILApprovedBy;
        private CtlBorderAttributeEdit ctlILCheckedBy;
        private CtlBorderAttributeEdit ctlILDrawnBy;
        private CtlBorderAttributeEdit ctlILDescription;
        private CtlBorderAttributeEdit ctlILRevisionAlternativeCode;
        private CtlBorderAttributeEdit ctlILRevisionCode;
        private Panel pnlMiddle;
        private Panel pnlLeft;
        private TabControlPageSelector tabControlPageSelector;
        private TabPage tabCustomProperties;
        private CtlBorderAttributeEdit ctlClassification;
        private CtlBorderAttributeEdit ctlWorkflowStatus;
        private CtlBorderAttributeEdit ctlSubject;
        private CtlBorderAttributeEdit ctlRemark;
        private CtlBorderAttributeEdit ctlMultilineText;
        private CtlBorderAttributeEdit ctlLabel;
        private CtlBorderAttributeEdit ctlIdentifier;
        private CtlBorderAttributeEdit ctlDescription;
        private CtlBorderAttributeEdit ctlComment;
        private CtlBorderAttributeEdit ctlClient;
        private LblLabel lblWorkflowStatus;
        private LblLabel lblSubject;
        private LblLabel lblRemark;
        private LblLabel lblMultilineText;
        private LblLabel lblLabel;
        private LblLabel lblIdentifier;
        private LblLabel lblDescription;
        private LblLabel lblComment;
        private LblLabel lblClient;
        private LblLabel lblClassification;
        private LblHeadingMed lblDrawnBy;
        private LblHeadingMed lblCheckedBy;
        private LblHeadingMed lblApprovedBy;
        private LblHeadingMed lblDesignedBy;
        private LblHeadingMed lblDirectedBy;
        private LblHeadingMed lblVerifiedBy;
        private LblHeadingMed lblAuthorisedBy;
        private Panel pnlCustomProperties;
        private LblLabel lblMessage;
        private LblHeadingMed lblInstruction;
        private Panel pnlTabs;
        private LblLine lblLineLeft;
        private LblLine lblLineBottom;
        private LblLine lblLineTop;
        private LnkLabel lnkCreateBorderAttributes;
        private LnkLabel lnkPickMultipleBorderAttributes;
        private LnkLabel lnkCopyFromAnotherBorder;
        private Panel pnlTopRight;

        #endregion


        #region Constructors

        /// <summary>
        /// Constructs one instance of this class and shows it.
        /// </summary>
        /// <param name="dwgFilePath"></param>
        /// <returns></returns>
        public static FormBorderEdit ShowFormBorderEdit(string dwgFilePath)
        {
            // Returns the existing window for the path if there is one, so each drawing never gets
            // more than one border editor open at a time.
            FormBorderEdit form;
            // The key is lower-cased, so "C:\A.dwg" and "c:\a.dwg" map to the same window;
            // OnClosed removes the entry with the same lower-casing.
            var key = dwgFilePath.ToLower();
            if (!s_dictionary.TryGetValue(key, out form))
            {
                form = new FormBorderEdit(dwgFilePath);
                // The form is registered before it is shown, so a second call made while it is
                // opening finds this instance and does not build another.
                s_dictionary[key] = form;

                // Only a newly built form is shown through AutoCADUtilities; an existing one is
                // just restored and brought forward in the else branch.
                AutoCADUtilities.Show(form);
            }
            else
            {
                // A minimized window is set back to Normal and shown, because BringToFront and
                // Focus alone leave it minimized.
                if (form.WindowState == FormWindowState.Minimized)
                {
                    form.WindowState = FormWindowState.Normal;
                    form.Show();
                }
                form.BringToFront();
                form.Focus();
            }
            return form;
        }

        /// <summary>
        /// Parameterless contructor is protected, so that this form cannot be constructed
        /// with the designer.
        /// </summary>
        protected FormBorderEdit()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            ApplyVisible = true;

            // ------
            SetUpGridColumns();
            // Must run after InitializeComponent, since it calls Bind on the designer-created
            // controls; it only attaches property descriptors, and the data sources are set later
            // in BindUI.
            SetUpBindings();
            // ------

            cboDrawingDateFormat.TextChanged += OnDrawingDateFormatTextChanged;
            cboRevisionDateFormat.TextChanged += OnRevisionDateFormatTextChanged;
        }

        /// <summary>
        /// Ctor for borders
        /// </summary>
        /// <param name="dwgFilePath"></param>
        protected FormBorderEdit(string dwgFilePath)
            : this()
        {
            // Set after this() has finished, so the parameterless constructor and its bindings run
            // while the path is still null; OnLoad and OnClosed read it later.
            this.m_dwgFilePath = dwgFilePath;
        }

        #endregion


        #region Private fields

        /// <summary>
        /// The open windows, one a border drawing, keyed by the lower-cased file path.
        /// </summary>
        private static readonly Dictionary<string, FormBorderEdit> s_dictionary = new Dictionary<string, FormBorderEdit>();

        /// <summary>
        /// The Border being edited, from SetUpBorder; RebindUIAsync replaces it with the instance
        /// returned by SaveAsync after a successful save.
        /// </summary>
        private Border m_border = null;

        /// <summary>
        /// Passed to ctlProjectExtendedData.BindUI together with the border's project extended data
        /// on every rebind.
        /// </summary>
        private AttributeList m_attributeList = null;

        private string m_dwgFilePath = null;

        /// <summary>
        /// Becomes true the first time the issue-lines tab is shown, so auto-sizing of the grid
        /// columns happens only once per form.
        /// </summary>
        private bool m_isGridIssueLinesAutoSized = false;

        private FormBorderAttributesSelect m_formPickMultipleBorderAttributes = null;

        private System.ComponentModel.IContainer components = null;

        #endregion


        #region Bindings
        /// <summary>
        /// Binds each control to a static property descriptor instead of an object, so the same
        /// bindings stay valid when bindObject's DataSource is swapped after a save.
        /// </summary>
        private void SetUpBindings()
        {
            // The paper size combo and the two date format combos bind to plain Border settings;
            // the ctl editors below bind the border attribute fields.
            cboBorderPaperSize.Bind(bindObject, Border.BorderPaperSizeProperty);

            cboDrawingDateFormat.Bind(bindObject, Border.DrawingDateFormatProperty);
            cboRevisionDateFormat.Bind(bindObject, Border.RevisionDateFormatProperty);

            // ------

            ctlPaperSize.Bind(bindObject, Border.PaperSizeProperty);

            ctlProjectNumber.Bind(bindObject, Border.ProjectNumberProperty);
            ctlProjectAlternativeNumber.Bind(bindObject, Border.ProjectAlternativeNumberProperty);
            ctlProjectName.Bind(bindObject, Border.ProjectNameProperty);
            ctlProjectInternalName.Bind(bindObject, Border.ProjectInternalNameProperty);

            ctlJobNumber.Bind(bindObject, Border.JobNumberProperty);
            ctlJobAlternativeNumber.Bind(bindObject, Border.JobAlternativeNumberProperty);
            ctlJobName.Bind(bindObject, Border.JobNameProperty);
            ctlJobInternalName.Bind(bindObject, Border.JobInternalNameProperty);
            ctlJobNumberDashName.Bind(bindObject, Border.JobNumberDashNameProperty);

            ctlDrawingCategory.Bind(bindObject, Border.DrawingCategoryProperty);
            ctlDrawingNumber.Bind(bindObject, Border.DrawingNumberProperty);
            ctlDrawingAlternativeNumber.Bind(bindObject, Border.DrawingAlternativeNumberProperty);
            ctlTitle1.Bind(bindObject, Border.Title1Property);
            ctlTitle2.Bind(bindObject, Border.Title2Property);
            ctlTitle3.Bind(bindObject, Border.Title3Property);
            ctlTitle4.Bind(bindObject, Border.Title4Property);
            ctlSheetNumber.Bind(bindObject, Border.SheetNumberProperty);
            ctlSheetTotal.Bind(bindObject, Border.SheetTotalProperty);
            ctlSheetNSlashM.Bind(bindObject, Border.SheetNSlashMProperty);
            ctlDrawingType.Bind(bindObject, Border.DrawingTypeProperty);
            ctlScaleFactor.Bind(bindObject, Border.ScaleFactorProperty);
            ctlDrawingNotes.Bind(bindObject, Border.DrawingNotesProperty);

            ctlDrawingFileNameOnly.Bind(bindObject, Border.DrawingFileNameOnlyProperty);
            ctlDrawingFileRelativePath.Bind(bindObject, Border.DrawingFileRelativePathProperty);
            ctlDrawingFileFullPath.Bind(bindObject, Border.DrawingFileFullPathProperty);

            ctlDrawnBy.Bind(bindObject, Border.DrawnByProperty);
            ctlDrawnDate.Bind(bindObject, Border.DrawnDateProperty);
            ctlDrawnCertification.Bind(bindObject, Border.DrawnCertificationProperty);
            ctlDrawnSignature.Bind(bindObject, Border.DrawnSignatureProperty);

            ctlCheckedBy.Bind(bindObject, Border.CheckedByProperty);
            ctlCheckedDate.Bind(bindObject, Border.CheckedDateProperty);
            ctlCheckedCertification.Bind(bindObject, Border.CheckedCertificationProperty);
            ctlCheckedSignature.Bind(bindObject, Border.CheckedSignatureProperty);

            ctlApprovedBy.Bind(bindObject, Border.ApprovedByProperty);
            ctlApprovedDate.Bind(bindObject, Border.ApprovedDateProperty);
            ctlApprovedCertification.Bind(bindObject, Border.ApprovedCertificationProperty);
            ctlApprovedSignature.Bind(bindObject, Border.ApprovedSignatureProperty);

            ctlDesignedBy.Bind(bindObject, Border.DesignedByProperty);
            ctlDesignedDate.Bind(bindObject, Border.DesignedDateProperty);
            ctlDesignedCertification.Bind(bindObject, Border.DesignedCertificationProperty);
            ctlDesignedSignature.Bind(bindObject, Border.DesignedSignatureProperty);

            ctlVerifiedBy.Bind(bindObject, Border.VerifiedByProperty);
            ctlVerifiedDate.Bind(bindObject, Border.VerifiedDateProperty);
            ctlVerifiedCertification.Bind(bindObject, Border.VerifiedCertificationProperty);
            ctlVerifiedSignature.Bind(bindObject, Border.VerifiedSignatureProperty);

            ctlDirectedBy.Bind(bindObject, Border.DirectedByProperty);
            ctlDirectedDate.Bind(bindObject, Border.DirectedDateProperty);
            ctlDirectedCertification.Bind(bindObject, Border.DirectedCertificationProperty);
            ctlDirectedSignature.Bind(bindObject, Border.DirectedSignatureProperty);

            ctlAuthorisedBy.Bind(bindObject, Border.AuthorisedByProperty);
            ctlAuthorisedDate.Bind(bindObject, Border.AuthorisedDateProperty);
            ctlAuthorisedCertification.Bind(bindObject, Border.AuthorisedCertificationProperty);
            ctlAuthorisedSignature.Bind(bindObject, Border.AuthorisedSignatureProperty);

            ctlRevisionCode.Bind(bindObject, Border.RevisionCodeProperty);
            ctlRevisionAlternativeCode.Bind(bindObject, Border.RevisionAlternativeCodeProperty);
            ctlRevisionStatus.Bind(bindObject, Border.RevisionStatusProperty);
            ctlRevisionNotForConstruction.Bind(bindObject, Border.RevisionNotForConstructionProperty);

            ctlClassification.Bind(bindObject, Border.ClassificationProperty);
            ctlClient.Bind(bindObject, Border.ClientProperty);
            ctlComment.Bind(bindObject, Border.CommentProperty);
            ctlDescription.Bind(bindObject, Border.DescriptionProperty);
            ctlIdentifier.Bind(bindObject, Border.IdentifierProperty);
            ctlLabel.Bind(bindObject, Border.LabelProperty);
            ctlMultilineText.Bind(bindObject, Border.MultilineTextProperty);
            ctlRemark.Bind(bindObject, Border.RemarkProperty);
            ctlSubject.Bind(bindObject, Border.SubjectProperty);
            ctlWorkflowStatus.Bind(bindObject, Border.WorkflowStatusProperty);

            //--------

            ctlILRevisionCode.Bind(bindIssueLines, BorderIssueLine.RevisionCodeProperty);
            ctlILRevisionAlternativeCode.Bind(bindIssueLines, BorderIssueLine.RevisionAlternativeCodeProperty);
            ctlILDescription.Bind(bindIssueLines, BorderIssueLine.DescriptionProperty);
            ctlILDrawnBy.Bind(bindIssueLines, BorderIssueLine.DrawnByProperty);
            ctlILCheckedBy.Bind(bindIssueLines, BorderIssueLine.CheckedByProperty);
            ctlILApprovedBy.Bind(bindIssueLines, BorderIssueLine.ApprovedByProperty);
            ctlILVerifiedBy.Bind(bindIssueLines, BorderIssueLine.VerifiedByProperty);
            ctlILDate.Bind(bindIssueLines, BorderIssueLine.DateProperty);
            ctlILNotes.Bind(bindIssueLines, BorderIssueLine.NotesProperty);

            // Handles the move to another current issue line, which is a different event from
            // edits within the current line.
            bindIssueLines.CurrentChanged += OnBindIssueLinesCurrentChanged;
            // OnCurrentItemChanged also receives changes from ctlProjectExtendedData through
            // BindUI, so edits in the issue lines and in the project extended data reach the same
            // handler.
            bindIssueLines.CurrentItemChanged += OnCurrentItemChanged;
        }

        #endregion


        #region Overrides

        public override string HelpKeyword
        {
            get
            {
                // Keyword the base form uses for this window's help topic.
                return "set-up-borders";
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skips the border and configuration work at design time, where there is no drawing
            // path or border.
            if (DesignMode)
                return;

            this.BackColor = UISettings.TryGetThemeColour();

            // Darkens the left panel 3 steps from the theme colour set just above, so it stands
            // apart from the rest of the form.
            ThemeHelper.DarkenBackColor(pnlLeft, 3);

            // If the file is missing or loading fails, the form closes during load, and OnClosed
            // then removes its dictionary entry.
            if (!SetUpBorder())
            {
                Close();
                return;
            }

            try
            {
                // Headings take the configured aliases for the Drawn, Checked, Approved, Designed,
                // Verified, Directed and Authorised roles; if reading the configuration fails, the
                // error is dumped and the designer text stays.
                var configuration = Configuration.Instance;

                lblDrawnBy.Text = configuration.DrawnByAlias;
                lblCheckedBy.Text = configuration.CheckedByAlias;
                lblApprovedBy.Text = configuration.ApprovedByAlias;
                lblDesignedBy.Text = configuration.DesignedByAlias;
                lblVerifiedBy.Text = configuration.VerifiedByAlias;
                lblDirectedBy.Text = configuration.DirectedByAlias;
                lblAuthorisedBy.Text = configuration.AuthorisedByAlias;
            }
            catch (Exception ex)
            {
                ex.Dump();
            }

            // Replaces the ten custom property labels with the display names loaded by the helper,
            // for example a configured name in place of "Classification".
            CtUIHelper.TryLoadCustomPropertyDisplayNames(
                lblClassification, lblClient, lblComment, lblDescription, lblIdentifier, lblLabel,
                lblMultilineText, lblRemark, lblSubject, lblWorkflowStatus,
                true);
        }

        #endregion


        #region Events

        private void OnTabsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Grid columns are sized only once the issue-lines page is selected, because the
            // sizing mode works from displayed cells and the grid has none shown on a hidden page.
            if (tabs.SelectedTab == tabIssueLines)
            {
                if (!m_isGridIssueLinesAutoSized)
                {
                    m_isGridIssueLinesAutoSized = true;
                    gridIssueLines.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
                }
            }
        }

        #endregion


        #region Overrides

        /// <summary>
        /// Detaches the grid from its rows before the form goes away, so the grid no longer holds
        /// or reacts to the border's issue-line list.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            //---------
            // Clear the bindings with the data-table

            gridIssueLines.DataSource = null;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Frees the path for a new window; the next ShowFormBorderEdit for this file builds a
            // fresh form.
            s_dictionary.Remove(m_dwgFilePath.ToLower());
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Starts a CSLA edit level before attaching the sources, so a later CancelEdit in
        /// RebindUIAsync can roll back everything typed since this point and ApplyEdit can commit
        /// it.
        /// </summary>
        private void BindUI()
        {
            m_border.BeginEdit();

            bindObject.DataSource = m_border;
            // The issue lines come from the same border, so after a save they must be reattached
            // here along with bindObject, or the grid would keep the old instance's list.
            bindIssueLines.DataSource = m_border.IssueLines;

            ctlProjectExtendedData.BindUI(
                m_border.ProjectExtendedDataProperties,
                m_attributeList,
                OnCurrentItemChanged);
        }

        /// <summary>
        /// Set it to false before clearing dger associated rows that have been deleted
        /// </summary>
        /// <param name="value"></param>
        private void SetControlsRaiseListChangedEvents(bool value)
        {
            // Turning events off on both sources and in the extended data control keeps the
            // controls from reacting to each intermediate change while the sources are unbound or
            // rebound.
            ctlProjectExtendedData.SetControlsRaiseListChangedEvents(value);

            bindIssueLines.RaiseListChangedEvents = value;
            bindObject.RaiseListChangedEvents = value;
        }

        private void UnbindControlBindingSources(bool saveObject)
        {
            // Passes saveObject down, so the extended data control, the issue lines and the border
            // object are each unbound with the same save-or-discard choice, children first.
            ctlProjectExtendedData.UnbindControlBindingSources(saveObject);

            bindIssueLines.Unbind(saveObject);
            bindObject.Unbind(saveObject);
        }

        private void ResetControlBindings()
        {
            // Passing false tells each BindingSource the property layout is unchanged, so controls
            // only reload their values.
            bindObject.ResetBindings(false);
            bindIssueLines.ResetBindings(false);

            ctlProjectExtendedData.ResetControlBindings();
        }

        /// <summary>
        /// Returns true when the save or cancel succeeded. Save with rebind false: success leaves
        /// the form unbound, failure rebinds. Cancel with rebind true, as from SetUpBorder: always
        /// rebinds.
        /// </summary>
        protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            var operationCompleted = false;

            // Events stay off until the finally block has rebound, so no control refresh runs
            // against a half-unbound source.
            SetControlsRaiseListChangedEvents(false);

            try
            {
                UnbindControlBindingSources(saveObject);

                if (saveObject)
                {
                    // ApplyEdit commits the edit level opened in BindUI; it must come before
                    // SaveAsync, which works on the committed state.
                    m_border.ApplyEdit();

                    try
                    {
                        // CSLA's SaveAsync returns the saved object, so both BusinessObject and
                        // m_border are moved to it; keeping the old reference would bind the form
                        // to an outdated instance.
                        var savedItem = await m_border.SaveAsync();

                        BusinessObject = m_border = savedItem;

                        operationCompleted = true;

                        // Notifications are sent only after the new instance is stored, so
                        // listeners get the saved border.
                        ObjectEventHelper.Instance.OnObjectSaved(this, m_border);

                        MessageObjectChanged.TrySendObjectChangedMessage(m_border);
                    }
                    catch (Exception ex)
                    {
                        // On a failed save operationCompleted stays false, so the finally block
                        // rebinds the form to m_border and the user can correct and retry.
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    // Cancel rolls back to the snapshot taken by BeginEdit in BindUI and never
                    // fails into the save error path.
                    m_border.CancelEdit();

                    operationCompleted = true;
                }
            }
            finally
            {
                // Rebinding calls BindUI, which starts a new edit level, so later edits can again
                // be saved or cancelled.
                if (rebind || !operationCompleted)
                    BindUI();

                // Events are turned back on before ResetControlBindings, so the reset reaches the
                // controls.
                SetControlsRaiseListChangedEvents(true);

                if (rebind || !operationCompleted)
                    ResetControlBindings();
            }

            return operationCompleted;
        }

        /// <summary>
        /// Returns false if the file is missing, if loading or creating the border throws (after
        /// showing the error), or if LoadAttributes fails; OnLoad then closes the form.
        /// </summary>
        private bool SetUpBorder()
        {
            try
            {
                if (!File.Exists(m_dwgFilePath))
                    return false;

                //---

                var name = Border.ExtractName(m_dwgFilePath);

                // The name comes from the file path and is looked up; a non-empty id loads the
                // stored border, otherwise a new border takes that name.
                var id = Border.GetId(name);

                if (id.IsNotEmpty())
                {
                    m_border = Border.GetBorder(id);
                }
                else
                {
                    m_border = Border.NewBorder();
                    m_border.Name = name;
                }

                // The current path is written on every open, so a border found by name records the
                // file it was last opened from.
                m_border.LastFilePath = m_dwgFilePath;

                BusinessObject = m_border;
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                return false;
            }

            //-----

            if (!LoadAttributes())
                return false;

            // The issue-line buttons and the copy and pick links are enabled only once a border
            // and its attributes are loaded.
            btnNew.Enabled = true;
            btnDelete.Enabled = true;

            lnkCopyFromAnotherBorder.Enabled = true;
            lnkPickMultipleBorderAttributes.Enabled = true;

            //--------

            var task = RebindUIAsync(false, true);

            return true;
        }

        /// <summary>
        /// Makes the drawing's document or tab active in AutoCAD; on an error it shows the message
        /// and returns false so the caller can stop.
        /// </summary>
        private bool TrySwitchToFile()
        {
            try
            {
                DocumentSwitcher.SwitchToFileOrTab(m_dwgFilePath, false, default(DocumentSwitcher.LayoutTab), null);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                return false;
            }

            return true;
        }

        #endregion
    }
}
