/*
 * A dialog that creates a new Drawing for a job and lets the user fill in its number, type,
 * titles, scale, folder, sheets, operators, tags and custom properties. Callers read the result
 * back through the Drawing, ForceScale and DrawnByOperatorId properties. The constructor builds
 * the controls and binds them to bindObject. OnShown then loads the project's lists, opens an edit
 * level with BeginEdit, and seeds the drawing from the job's last drawing; only after that does
 * BindUI attach the drawing to the binding sources. OKAsync and CancelAsync release the bindings,
 * then apply or roll back that edit level. Picking a drawing type, following a number and the copy
 * link all reach SelectFieldsToCopy, which share the follow-number flag and the per-type drawing
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Csla.Core;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using RalnoVel.TelriRex.WindowsUI.Controls;
using Dravidor.Windows.Csla;
using Csla;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.AutoCAD;

/// <summary>
///     Represents the form that is used to add a border.
/// </summary>
public class FormDrawingAdd : FormBaseDialog
{
    /// <summary>
    /// Holds the designer tooltip for the title 1 checkbox, read once in the constructor so
    /// SetIsCustomTitle1ToolTip can put it back when title 1 stops being custom.
    /// </summary>
    private string m_setCustomTitle1 = null;
    private string m_setCustomTitle2 = null;
    /// <summary>
    /// The job passed to the public constructor. It is used to create the drawing, to find the
    /// job's last drawing and to open the drawing selection dialogs.
    /// </summary>
    private Job m_job = null;
    /// <summary>
    /// The drawing being edited. It is created in the public constructor, becomes the data source
    /// in BindUI, and is returned through the Drawing property.
    /// </summary>
    private Drawing m_drawing = null;
    /// <summary>
    /// Caches source drawings by their drawing type id. CopyDrawingValues fills it, and
    /// SelectDrawingType reads it before it runs a new lookup.
    /// </summary>
    private readonly Dictionary<Guid, Drawing> m_loadedDrawings = new Dictionary<Guid, Drawing>();
    private Guid m_contactId = Guid.Empty;

    /// <summary>
    /// Starts true and is passed to the fields-to-copy dialog. A successful SelectDrawingToFollow
    /// sets it to false, and it becomes true again when that dialog returns
    /// FollowLastDrawingNumber.
    /// </summary>
    private bool m_followLastDrawingNumber = true;

    private ErrorWarningInformationProvider ewiProvider;
    private TxtTextBox txtBorderPath;
    private BtnLightweight btnBrowseFolder;
    private TxtTextBox txtFolderPath;
    private BindingSource bindObject;
    private TxtTextBox txtNumber;
    private CboRapidSpell cboTitle3;
    private CboRapidSpell cboTitle4;
    private LblLabel lblDimScale;
    private CboComboBox cboScaleFactor;
    private TxtTextBox txtCurrentName;
    private TxtTextBox txtTitle2;
    private ToolTip toolTip;
    private LblLabel lblCurrentName;
    private LblLabel lblFolder;
    private LblLabel lblNumber;
    private LblLabel lblTitle4;
    private LblLabel lblTitle3;
    private LblLabel lblBorderPath;
    private LblLabel lblDrawingType;
    private CtlDrawingNameFormat ctlDrawingNameFormat;
    private TxtTextBox txtTitle1;
    private TxtTextBox txtDwgFileName;
    private TxtNumeric txtBorderScale;
    private BtnLightweight btnAddTitle3ToProject;
    private BtnLightweight btnAddTitle4ToProject;
    private LblLabel lblAlternativeNumber;
    private TxtTextBox txtAlternativeNumber;
    private LblLabel lblFolderForErrorProvider;
    private ChkToggle chkForceScale;
    private LblLabel lblCategory;
    private BtnLightweight btnSelectDrawingType;
    private TxtTextBox txtDrawingType;
    private BtnLightweight btnSelectDrawingToFollow;
    private TabControlWithoutTabs tabs;
    private TabPage tabDrawing;
    private TabPage tabOperators;
    private LblLabel lblSheetTotal;
    private LblLabel lblSheetNumber;
    private CtlNumericUpDownDisplayValue ctlSheetTotal;
    private CtlNumericUpDownDisplayValue ctlSheetNumber;
    private CtlDrawingOperatorsEdit ctlDrawingOperators;
    public TxtTextBox txtScaleDisplay;
    private ChkCheckBox chkOverrideScaleDisplay;
    private CtlVirtualFolderEdit ctlCategory;
    private Panel pnlDrawing;
    private TabPage tabCustomProperties;
    private Panel pnlCustomProperties;
    private LblLabel lblWorkflowStatus;
    private LblLabel lblSubject;
    private LblLabel lblRemark;
    public TxtTextBox txtMultilineText;
    private LblLabel lblMultilineText;
    private LblLabel lblLabel;
    private LblLabel lblClassification;
    private LblLabel lblIdentifier;
    private LblLabel lblDescription;
    private LblLabel lblClient;
    private LblLabel lblComment;
    private LnkLabel lnkCopyFromAnotherDrawing;
    private ChkCheckBox chkIsCustomTitle2;
    private ChkCheckBox chkIsCustomTitle1;
    private CboRapidSpell cboClassification;
    private CboRapidSpell cboClient;
    private CboRapidSpell cboComment;
    private CboRapidSpell cboDescription;
    private CboRapidSpell cboIdentifier;
    private CboRapidSpell cboLabel;
    private CboRapidSpell cboRemark;
    private CboRapidSpell cboSubject;
    private CboRapidSpell cboWorkflowStatus;
    private Keyoti.RapidSpell.RapidSpellAsYouType rapidSpellAsYouType;
    private TabPage tabTagsNotes;
    public CtlTagsNotesEdit ctlTagsNotesEdit;
    private Panel pnlLeft;
    private TabControlPageSelector tabControlPageSelector;
    private LblLabel lblScaleBorder;
    private Panel pnlTabs;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    ///     Initializes a new instance of the <see cref="FormDrawingAdd" /> class.
    /// </summary>
    protected FormDrawingAdd()
    {
        // InitializeComponent has to run first, because every later step uses the controls, the
        // tooltip and the error provider it creates.
        InitializeComponent();

        rapidSpellAsYouType.AddTextComponents(txtTitle1, txtTitle2, cboTitle3, cboTitle4, cboClassification, cboClient,
            cboComment, cboDescription, cboIdentifier, cboLabel, txtMultilineText, cboRemark, cboSubject,
            cboWorkflowStatus);

        // A value of 0 is shown as not used for both sheet controls, which matches the zero rule
        // in SelectFieldsToCopy.
        ctlSheetNumber.AddDisplayValue(StringsBiz.NotUsedBrackets, 0M);
        ctlSheetTotal.AddDisplayValue(StringsBiz.NotUsedBrackets, 0M);

        // The designer tooltips are kept so they can be restored when a title stops being custom.
        m_setCustomTitle1 = toolTip.GetToolTip(chkIsCustomTitle1);
        m_setCustomTitle2 = toolTip.GetToolTip(chkIsCustomTitle2);

        // Bindings are declared against bindObject while its DataSource is still the Drawing type
        // set in the designer. The real drawing is attached later in BindUI.
        SetUpBindings();

        // Operator editing shares the form's binding source and error provider, so operator errors
        // appear with the other drawing errors.
        ctlDrawingOperators.SetBindingSource(this.bindObject, ewiProvider, true, false);

        // The image list must exist before CheckOperatorsIsValid can set the operators tab icon.
        // Until this call runs, that method returns without doing anything.
        CreateTabsImageList();

        // Name format changes also re-evaluate operator validity and the OK button, the same as
        // changes to the drawing itself.
        bindNameFormat.CurrentItemChanged += OnCurrentItemChanged;
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="FormDrawingAdd" /> class.
    /// </summary>
    /// <param name="job">The job.</param>
    /// <param name="model">The model.  Specify null if the drawing does not have a model.</param>
    public FormDrawingAdd(Job job, Model model, bool isPaperSpace, double dimScale)
        : this()
    {
        // The parameterless constructor has already run here, so the controls and bindings are in
        // place before the drawing is created.
        m_job = job;
        // Without a model, the drawing is created from the paper space flag; with a model, it is
        // created from the model.
        m_drawing =
            model == null ? Drawing.NewDrawing(m_job, isPaperSpace) : Drawing.NewDrawing(m_job, model);
        // The dimension scale from the caller becomes the drawing's ScaleFactor. The designer
        // binds txtBorderScale to that value with the "0.##" format, so 48 is shown as "48" and
        // 2.5 as "2.5".
        m_drawing.ScaleFactor = dimScale;
        // A drawing with a model shows its current name, and one without shows the DWG file name.
        // Both boxes share the same position.
        txtCurrentName.Visible = model != null;
        txtDwgFileName.Visible = model == null;
    }

    /// <summary>
    /// Declares the control-to-property bindings that go through the controls' own Bind helpers.
    /// The remaining bindings, such as Number, sheets, border path and drawing type name, are added
    /// directly in InitializeComponent.
    /// </summary>
    private void SetUpBindings()
    {
        ctlCategory.Bind(bindObject, Drawing.CategoryProperty);
        chkOverrideScaleDisplay.Bind(bindObject, Drawing.OverrideScaleDisplayProperty);
        txtScaleDisplay.Bind(bindObject, Drawing.ScaleDisplayProperty);
        // The scale display text can be edited only while the override is checked.
        txtScaleDisplay.BindEnabled(bindObject, Drawing.OverrideScaleDisplayProperty);
        chkIsCustomTitle1.Bind(bindObject, Drawing.IsCustomTitle1Property);
        txtTitle1.Bind(bindObject, Drawing.Title1Property);
        // Titles 1 and 2 can be edited only while they are marked custom.
        txtTitle1.BindEditable(bindObject, Drawing.IsCustomTitle1Property);
        chkIsCustomTitle2.Bind(bindObject, Drawing.IsCustomTitle2Property);
        txtTitle2.Bind(bindObject, Drawing.Title2Property);
        txtTitle2.BindEditable(bindObject, Drawing.IsCustomTitle2Property);
        cboTitle3.Bind(bindObject, Drawing.Title3Property);
        cboTitle4.Bind(bindObject, Drawing.Title4Property);
        txtFolderPath.Bind(bindObject, Drawing.FolderPathProperty);
        // A folder can be browsed only for drawings without a model id.
        btnBrowseFolder.BindEnabled(bindObject, Drawing.DoesNotHaveModelIdProperty);
        cboClassification.Bind(bindObject, Drawing.ClassificationProperty);
        cboClient.Bind(bindObject, Drawing.ClientProperty);
        cboComment.Bind(bindObject, Drawing.CommentProperty);
        cboDescription.Bind(bindObject, Drawing.DescriptionProperty);
        cboIdentifier.Bind(bindObject, Drawing.IdentifierProperty);
        cboLabel.Bind(bindObject, Drawing.LabelProperty);
        txtMultilineText.Bind(bindObject, Drawing.MultilineTextProperty);
        cboRemark.Bind(bindObject, Drawing.RemarkProperty);
        cboSubject.Bind(bindObject, Drawing.SubjectProperty);
        cboWorkflowStatus.Bind(bindObject, Drawing.WorkflowStatusProperty);
    }

    /// <summary>
    /// Gets a keyword for searching the Help index.
    /// Returns null if there is no help index entry for this control.
    /// </summary>
    public override string HelpKeyword
    {
        // This fixed keyword is the help entry for the dialog.
        get { return "add-border"; }
    }

    /// <summary>
    ///     Raises the <see cref="Form.Load" /> event.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // In the designer no drawing exists, so theming and all later setup are skipped.
        if (DesignMode)
            return;

        BackColor = UISettings.TryGetThemeColour();
    }

    /// <summary>
    ///     Processes <see cref="Control.Shown" /> event.
    /// </summary>
    /// <param name="e"></param>
    protected override async void OnShown(EventArgs e)
    {
        // This async override does its loading after the form is visible. Every failure path shows
        // an error and returns, so the OK and Cancel buttons are enabled again only on the success
        // path.
        base.OnShown(e);

        if (DesignMode)
        {
            return;
        }

        ThemeHelper.DarkenBackColor(pnlLeft, 3);

        // The error icon is padded past the follow-number button so that it does not cover the
        // button.
        ewiProvider.SetIconPadding(txtNumber, btnSelectDrawingToFollow.Width);

        // The custom property labels are swapped for the display names when these can be loaded,
        // and a colon is added to each.
        CtUIHelper.TryLoadCustomPropertyDisplayNames(
            lblClassification, lblClient, lblComment, lblDescription, lblIdentifier, lblLabel,
            lblMultilineText, lblRemark, lblSubject, lblWorkflowStatus,
            appendColon: true);

        // The force-scale toggle is hidden by default and offered only for paper space drawings.
        if (m_drawing.IsPaperSpace)
            chkForceScale.Visible = true;

        // OK and Cancel wait for BindUI: BeginEdit and the last drawing's values come after the
        // lists' load.
        OKEnabled = CancelEnabled = false;

        // Possible exception when new project hasn't been saved yet
        try
        {
            // Reading Project can throw for a project that has not been saved, which is why all
            // the project-based loading sits inside this try.
            Project project = m_drawing.Project;

            DrawingTypes drawingTypes = project.DrawingTypes;
            // Drawings cannot be created without drawing types, so the dialog is cancelled and
            // closed at once.
            if (drawingTypes.Count == 0)
            {
                MessageBox.Show(StringsCta.NoDrawingTypesError, "TelriRex",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                // The result is set to Cancel before Close, so the caller sees the dialog as
                // cancelled rather than accepted.
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            // The tags load runs alongside the used-values load and is not awaited here.
            Task taskTryLoadDrawingTagsAsync =
                CtUIHelper.TryLoadDrawingTagsAsync(project.Id, this.ctlTagsNotesEdit.ctlTagsEdit);

            // The project's previously used values are loaded into the matching controls as
            // suggestions.
            await CtUIHelper.TryLoadDrawingUsedStringValuesAsync(project.Id,
                ctlCategory,
                cboClassification,
                cboClient,
                cboComment,
                cboDescription,
                cboIdentifier,
                cboLabel,
                cboRemark,
                cboSubject,
                cboWorkflowStatus);

            // The default scale list fills the scale combo box. The designer sets Display as its
            // display member and Factor as its value member.
            DefaultScaleList scaleList = await DefaultScaleList.GetDefaultScaleListAsync();
            cboScaleFactor.SuspendBindingsAndSetDataSource(scaleList);

            // The title 3 and title 4 lists come from m_drawing.Project, so they can only be bound
            // after the project was read above.
            BindDrawingTitles();

            // The operator list has to be loaded before aliases are set, and before
            // DrawnByOperatorId can match a drawn-by name against it.
            await ctlDrawingOperators.LoadOperatorListAsync();
            ctlDrawingOperators.SetOperatorAliases(project);

            // When an operator identity is available, the current operator becomes the default
            // drawn-by name.
            OperatorIdentity oid = OperatorIdentity.Current;

            if (oid != null)
            {
                this.m_contactId = oid.Id;
                // DrawnBy is set to the display name, and DrawnByOperatorId later turns that same
                // name back into an operator id through the loaded list.
                m_drawing.DrawnBy = oid.DisplayName;
            }
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
            Close();
            return;
        }

        // The tooltips are set here because the custom title flags and the project and job names
        // are all available now.
        SetIsCustomTitle1ToolTip();
        SetIsCustomTitle2ToolTip();

        // The edit level is opened before the last drawing's values are copied and before binding.
        // OKAsync applies these changes and CancelAsync rolls them back.
        try
        {
            m_drawing.BeginEdit();
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }

        // The last drawing of the job seeds the new drawing without prompting the user.
        Drawing lastDrawing = null;

        try
        {
            // A failed lookup is reported but does not stop the dialog. lastDrawing stays null and
            // the drawing keeps the defaults from the constructor.
            lastDrawing = await Drawing.GetLastDrawingAsync(m_job.Id);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }

        // With prompting off, CopyDrawingValues caches the last drawing under its type and copies
        // its values straight into the new drawing.
        if (lastDrawing != null)
            CopyDrawingValues(lastDrawing, false);

        OKEnabled = CancelEnabled = true;
        // Binding happens only after all values are set, so the controls show the copied values
        // from the start.
        BindUI();

        // The number field gets focus because it is the first required field.
        txtNumber.Focus();
    }

    /// <summary>
    /// This is the binding source owned by the name format control. The form sets its DataSource,
    /// subscribes to its CurrentItemChanged event, and unbinds it together with bindObject.
    /// </summary>
    private BindingSource bindNameFormat
    {
        get { return ctlDrawingNameFormat.bindDrawingNameFormat; }
    }

    private void BindUI()
    {
        // Replaces the designer's type placeholder with the drawing instance. From here on, the
        // controls and the error provider reflect the edited drawing.
        bindObject.DataSource = m_drawing;
        bindNameFormat.DataSource = m_drawing.NameFormat;
        // The tags and notes control reuses bindObject, so its edits join the same edit level as
        // the rest of the form.
        this.ctlTagsNotesEdit.BindUI(m_drawing, false, this.bindObject);
    }

    /// <summary>
    ///     Gets the drawing.
    /// </summary>
    /// <value>The drawing.</value>
    public Drawing Drawing
    {
        get { return m_drawing; }
    }

    /// <summary>
    ///     Gets whether the drawing scale should be forced.
    /// </summary>
    public bool ForceScale
    {
        // The checkbox value is read directly. The toggle is only made visible for paper space
        // drawings, and otherwise keeps its designer default.
        get { return chkForceScale.Checked; }
    }

    /// <summary>
    /// Gets the drawn by operator id.
    /// </summary>
    public Guid DrawnByOperatorId
    {
        get
        {
            // The drawn-by text is matched against the loaded operator list. Guid.Empty is
            // returned when no operator matches.
            OperatorInfo oi = ctlDrawingOperators.OperatorList.GetOperatorInfo(m_drawing.DrawnBy);

            if (oi != null)
                return oi.Id;

            return Guid.Empty;
        }
    }

    /// <summary>
    ///     Validates whatever is being edited in the form.
    /// </summary>
    protected override Task OKAsync()
    {
        // Suspend list changed events for child objects
        bindObject.RaiseListChangedEvents = false;
        // The name format source is silenced and unbound before bindObject, and both are released
        // before ApplyEdit commits the edit level opened in OnShown.
        bindNameFormat.RaiseListChangedEvents = false;

        // unbind name format binding source
        bindNameFormat.Unbind(true);

        // unbind binding source
        bindObject.Unbind(true);


        // Closes the BeginEdit level from OnShown and keeps every change made in the dialog,
        // including values copied from other drawings.
        m_drawing.ApplyEdit();

        return base.OKAsync();
    }

    /// <summary>
    /// Cancels whatever is being edited in the form.
    /// </summary>
    /// <returns></returns>
    protected override Task CancelAsync()
    {
        // Suspend list changed events for child objects
        bindObject.RaiseListChangedEvents = false;
        // The cancel path mirrors OKAsync, but passes false to Unbind before CancelEdit rolls the
        // drawing back.
        bindNameFormat.RaiseListChangedEvents = false;

        // unbind binding source
        bindNameFormat.Unbind(false);

        // unbind binding source
        bindObject.Unbind(false);


        // Undoes everything since BeginEdit in OnShown, including values copied from the job's
        // last drawing.
        m_drawing.CancelEdit();

        return base.CancelAsync();
    }

    /// <summary>
    /// This runs from OnCurrentItemChanged, so the OK button is re-evaluated after every change to
    /// the drawing or its name format.
    /// </summary>
    private void SetOKEnabled()
    {
        // OK follows the business object's IsSavable, which reflects its validation rules.
        this.OKEnabled = m_drawing.IsSavable;
    }

    /// <summary>
    /// The current FolderPath is read and the chosen folder is written to Folder. The designer
    /// binds lblFolderForErrorProvider to Folder, so errors for that property appear beside the
    /// folder box.
    /// </summary>
    private void BrowseFolder(object sender, EventArgs e)
    {
        string folder = m_drawing.FolderPath;

        // The folder is assigned only when the user confirms a selection, and the current path is
        // offered as the starting point.
        if (UIHelper.SelectFolder(folder, Handle, ref folder))
            m_drawing.Folder = folder;
    }

    /// <summary>
    /// Lets the user pick an existing drawing whose number should be continued, and then offers
    /// that drawing's other fields for copying.
    /// </summary>
    private void SelectDrawingToFollow(object sender, EventArgs e)
    {
        FormDrawingSelect frm = new FormDrawingSelect(m_job);

        if (frm.ShowDialog() != DialogResult.OK)
            return;

        // A confirmed dialog can still return no drawing, and in that case nothing changes.
        DrawingInfo drawingInfo = frm.DrawingInfo;

        if (drawingInfo == null)
            return;

        // The select dialog works out the number that comes after the chosen drawing. An empty
        // string means no next number could be produced.
        string nextNumber = frm.GetNextNumber();

        // An empty result is still assigned, so the number is cleared before the user is warned.
        m_drawing.Number = nextNumber;

        if (nextNumber == string.Empty)
        {
            // Inform user that number was not updated
            MessageBox.Show(StringsCta.NextDrawingNumberError, "TelriRex",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }
        else
        {
            // Choosing a drawing to follow turns off automatic last-number following. The flag is
            // passed to the fields dialog, which can turn it back on.
            m_followLastDrawingNumber = false;

            SelectFieldsToCopy(drawingInfo);
        }
    }

    /// <summary>
    /// Shows the same selection dialog as SelectDrawingToFollow, but leaves the number and the
    /// follow flag unchanged and only offers fields to copy.
    /// </summary>
    private void CopyFieldsFromAnotherDrawing(object sender, LinkLabelLinkClickedEventArgs e)
    {
        FormDrawingSelect frm = new FormDrawingSelect(m_job);

        if (frm.ShowDialog() != DialogResult.OK)
            return;

        DrawingInfo drawingInfo = frm.DrawingInfo;

        if (drawingInfo == null)
            return;

        SelectFieldsToCopy(drawingInfo);
    }

    /// <summary>
    /// The only caller is CopyDrawingValues in prompting mode, which runs after SelectDrawingType
    /// has already set the drawing type. False is passed for the drawing-type option.
    /// </summary>
    private void SelectFieldsToCopy(Drawing drawing)
    {
        SelectFieldsToCopy(drawing.Number, drawing.Category, drawing.DrawingTypeId,
            drawing.DrawingTypeName, drawing.Title1,
            drawing.Title2, drawing.Title3, drawing.Title4, drawing.FolderPath, drawing.SheetNumber,
            drawing.SheetTotal, drawing.Classification, drawing.Client, drawing.Comment,
            drawing.Description, drawing.Identifier, drawing.Label, drawing.MultilineText, drawing.Remark,
            drawing.Subject, drawing.WorkflowStatus, false);
    }

    /// <summary>
    /// Used for drawings chosen in the selection dialog, so true is passed to enable the
    /// drawing-type option.
    /// </summary>
    private void SelectFieldsToCopy(DrawingInfo drawingInfo)
    {
        SelectFieldsToCopy(drawingInfo.Number.Value, drawingInfo.Category, drawingInfo.DrawingTypeId,
            drawingInfo.DrawingTypeName,
            drawingInfo.Title1,
            drawingInfo.Title2, drawingInfo.Title3, drawingInfo.Title4, drawingInfo.FolderPath,
            drawingInfo.SheetNumber, drawingInfo.SheetTotal, drawingInfo.Classification,
            drawingInfo.Client, drawingInfo.Comment, drawingInfo.Description, drawingInfo.Identifier,
            drawingInfo.Label, drawingInfo.MultilineText, drawingInfo.Remark, drawingInfo.Subject,
            drawingInfo.WorkflowStatus, true);
    }

    /// <summary>
    /// Compares the drawing with the source values, shows a dialog with the fields on offer, and
    /// copies only the fields the user ticks. When nothing differs it returns without showing the
    /// dialog.
    /// </summary>
    private void SelectFieldsToCopy(string number, string categoryOrEmptyString, Guid drawingTypeId,
        string drawingTypeName, string title1,
        string title2, string title3, string title4, string folderPath, int sheetNumber, int sheetTotal,
        string classification, string client, string comment, string description, string identifier,
        string label, string multilineText, string remark, string subject, string workflowStatus,
        bool drawingTypeEnabled)
    {
        // Override sheet number if it is used
        bool isEqualsSheetNo = true;
        if (sheetNumber > 0)
        {
            // A sheet number above zero is proposed as the next sheet, so sheet 3 of 10 in the
            // source becomes 4 of 10 here. Zero means the sheet number is not used, so it stays 0
            // and does not count as a difference.
            sheetNumber += 1;
            // If the source sheet is 0 of 5, the number stays 0 and this check never runs, so even
            // a different sheet total counts as equal.
            isEqualsSheetNo = m_drawing.SheetNumber == sheetNumber && m_drawing.SheetTotal == sheetTotal;
        }

        // The number is not compared. When every copyable field already matches, the fields dialog
        // is skipped and the follow-last-number option is not offered.
        if (m_drawing.Category == categoryOrEmptyString && m_drawing.DrawingTypeId == drawingTypeId &&
            m_drawing.Title1 == title1 && m_drawing.Title2 == title2 &&
            m_drawing.Title3 == title3 && m_drawing.Title4 == title4 && m_drawing.FolderPath == folderPath &&
            isEqualsSheetNo && m_drawing.Classification == classification && m_drawing.Client == client &&
            m_drawing.Comment == comment && m_drawing.Description == description &&
            m_drawing.Identifier == identifier && m_drawing.Label == label &&
            m_drawing.MultilineText == multilineText && m_drawing.Remark == remark &&
            m_drawing.Subject == subject && m_drawing.WorkflowStatus == workflowStatus)
            // no differences, just quit
            return;

        // The dialog receives the incremented sheet number and the current follow flag. It shows
        // the sheet that would come next, not the source sheet.
        FormDrawingFieldsToCopy frm =
            new FormDrawingFieldsToCopy(number, categoryOrEmptyString, drawingTypeName, title1,
                title2, title3, title4, folderPath, sheetNumber, sheetTotal, classification, client,
                comment, description, identifier, label, multilineText, remark, subject,
                workflowStatus, drawingTypeEnabled, m_followLastDrawingNumber);

        // Cancelling the fields dialog leaves the drawing and the follow flag unchanged.
        if (frm.ShowDialog() != DialogResult.OK)
            return;

        if (frm.CopyCategory)
            m_drawing.Category = categoryOrEmptyString;

        // DrawingTypeId is copied before the number is recalculated below, so
        // FollowLastDrawingNumberAsync looks at the newly copied type.
        if (frm.CopyDrawingType)
            m_drawing.DrawingTypeId = drawingTypeId;

        if (frm.CopyTitle1)
        {
            // The custom flag is cleared first and the title is compared again afterwards. The
            // drawing stays non-custom when its default title already equals the source, and
            // becomes a custom title only when it differs.
            m_drawing.IsCustomTitle1 = false;

            if (m_drawing.Title1 != title1)
            {
                m_drawing.IsCustomTitle1 = true;
                m_drawing.Title1 = title1;
            }
        }

        if (frm.CopyTitle2)
        {
            // Same rule as title 1: clear the custom flag, then keep the source title as custom
            // only if the default differs.
            m_drawing.IsCustomTitle2 = false;

            if (m_drawing.Title2 != title2)
            {
                m_drawing.IsCustomTitle2 = true;
                m_drawing.Title2 = title2;
            }
        }

        if (frm.CopyTitle3)
            m_drawing.Title3 = title3;

        if (frm.CopyTitle4)
            m_drawing.Title4 = title4;

        // Writes Folder, which is the same property that BrowseFolder assigns.
        if (frm.CopyFolder)
            m_drawing.Folder = folderPath;

        // The value already includes the +1 from the start of this method, so copying sheet 3 of
        // 10 stores 4.
        if (frm.CopySheetNumber)
            m_drawing.SheetNumber = sheetNumber;

        if (frm.CopySheetTotal)
            m_drawing.SheetTotal = sheetTotal;

        if (frm.CopyClassification)
            m_drawing.Classification = classification;

        if (frm.CopyClient)
            m_drawing.Client = client;

        if (frm.CopyComment)
            m_drawing.Comment = comment;

        if (frm.CopyDescription)
            m_drawing.Description = description;

        if (frm.CopyIdentifier)
            m_drawing.Identifier = identifier;

        if (frm.CopyLabel)
            m_drawing.Label = label;

        if (frm.CopyMultilineText)
            m_drawing.MultilineText = multilineText;

        if (frm.CopyRemark)
            m_drawing.Remark = remark;

        if (frm.CopySubject)
            m_drawing.Subject = subject;

        if (frm.CopyWorkflowStatus)
            m_drawing.WorkflowStatus = workflowStatus;

        // The number is recalculated only after the drawing type may have been copied, because the
        // last drawing is looked up by job and drawing type.
        if (frm.FollowLastDrawingNumber)
        {
            m_followLastDrawingNumber = true;
            // The returned task is not awaited, so the number updates after this method has
            // returned.
            Task t = FollowLastDrawingNumberAsync();
        }
    }

    /// <summary>
    /// Replaces the drawing number with the next one after the last drawing of the same job and
    /// type. Errors are shown instead of thrown, because the caller does not await this task.
    /// </summary>
    private async Task FollowLastDrawingNumberAsync()
    {
        try
        {
            // A null result means no last drawing is known for this job and type, and the number
            // is left unchanged.
            Guid? drawingId = LastDrawing.TryGetLastDrawing(m_drawing.JobId, m_drawing.DrawingTypeId);

            if (drawingId != null)
            {
                // The number of the last drawing is used as the base for the next number.
                string lastNumber = await Drawing.GetNumberAsync(drawingId.Value);

                // All numbers in the job are passed along, so the generator can skip any that are
                // already taken.
                string[] numbers = await Drawing.GetNumbersByJobAsync(m_drawing.JobId);

                // The next number is derived from the last drawing's number and checked against
                // every number already used in the job.
                m_drawing.Number = NumberGenerator.GetNextNumber(lastNumber, numbers);
            }
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }

    /// <summary>
    /// Both bindObject and the name format source raise this event, so operator validity and the OK
    /// button follow edits in either one.
    /// </summary>
    private void OnCurrentItemChanged(object sender, EventArgs e)
    {
        CheckOperatorsIsValid();
        SetOKEnabled();
    }

    /// <summary>
    /// One handler serves both add buttons. Any sender other than the title 3 button adds title 4.
    /// The designer enables each button only while IsCustomTitle3 or IsCustomTitle4 is true.
    /// </summary>
    private void AddTitleToProject(object sender, EventArgs e)
    {
        try
        {
            if (sender == btnAddTitle3ToProject)
                m_drawing.AddTitle3ToProject();
            else
                m_drawing.AddTitle4ToProject();

            // The title lists are rebound so that the newly added project title appears in the
            // combo boxes.
            BindDrawingTitles();
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }

    /// <summary>
    /// Called from OnShown and again after a title is added, so the combo boxes always show the
    /// project's current title lists.
    /// </summary>
    private void BindDrawingTitles()
    {
        // Title 3 and 4 suggestions come from the project's own title lists.
        cboTitle3.SuspendBindingsAndSetDataSource(m_drawing.Project.DrawingTitles3);
        cboTitle4.SuspendBindingsAndSetDataSource(m_drawing.Project.DrawingTitles4);
    }

    /// <summary>
    /// Assigns the chosen drawing type and then offers to copy fields from the last drawing of that
    /// type in the job, using a cached drawing when one is available.
    /// </summary>
    private void SelectDrawingType(object sender, EventArgs e)
    {
        IList<DrawingType> drawingTypes =
            (IList<DrawingType>)m_drawing.Project.DrawingTypes;

        FormDrawingTypeSelect frm = new FormDrawingTypeSelect(drawingTypes, false);

        // The type picker is positioned centred over this form.
        frm.SetAsCentredSmallerDialog(this);

        if (frm.ShowDialog() != DialogResult.OK)
            return;

        DrawingType drawingType = frm.Selected;

        if (drawingType == null)
            return;

        Guid drawingTypeId = drawingType.Id;

        // The type is assigned before the lookup, so it stays selected even when no source drawing
        // is found or the lookup fails.
        m_drawing.DrawingTypeId = drawingTypeId;

        Drawing drawing = null;

        // Drawings already fetched are cached by drawing type id in CopyDrawingValues, which
        // avoids a second lookup when the user switches back to a type.
        if (m_loadedDrawings.ContainsKey(drawingTypeId)) // drawing still loaded, use it
        {
            drawing = m_loadedDrawings[drawingTypeId];
        }
        else
        {
            try
            {
                // This lookup is synchronous, unlike the awaited GetLastDrawingAsync used in
                // OnShown.
                drawing = Drawing.GetLastDrawing(m_job.Id, drawingTypeId);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        // A failed or empty lookup leaves the drawing null, and nothing is copied.
        CopyDrawingValues(drawing, true);
    }

    /// <summary>
    /// Copies from a source drawing in one of two ways. With prompting on, the user chooses fields
    /// through SelectFieldsToCopy. With prompting off, all values are copied at once through the
    /// drawing's own CopyDrawingValues.
    /// </summary>
    private void CopyDrawingValues(Drawing drawing, bool promptSelectFieldsToCopy)
    {
        // No source drawing means nothing to cache or copy.
        if (drawing == null)
            return;

        // Cached under the source's own drawing type, which is the key SelectDrawingType looks up.
        if (drawing != null)
            m_loadedDrawings[drawing.DrawingTypeId] = drawing;

        if (promptSelectFieldsToCopy)
            SelectFieldsToCopy(drawing);
        else
        {
            // The type is only taken from the source when it still exists in this project's
            // drawing types, so a removed type is never assigned.
            if (m_drawing.Project.DrawingTypes.GetDrawingType(drawing.DrawingTypeId) != null)
                m_drawing.DrawingTypeId = drawing.DrawingTypeId;

            try
            {
                // A copy failure is reported, but the drawing type assigned above stays in place.
                m_drawing.CopyDrawingValues(drawing);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }
    }

    /// <summary>
    /// Does nothing until m_drawing has been assigned, because the checkbox events can fire before
    /// then.
    /// </summary>
    private void SetIsCustomTitle1ToolTip()
    {
        if (m_drawing == null)
            return;

        if (!m_drawing.IsCustomTitle1)
        {
            // A non-custom title shows the designer tooltip. A custom one shows the default title
            // it replaces: the project name for title 1, the job name for title 2.
            toolTip.SetToolTip(chkIsCustomTitle1, m_setCustomTitle1);
        }
        else
        {
            try
            {
                Project project = m_drawing.Project;

                if (project != null)
                    toolTip.SetToolTip(chkIsCustomTitle1, StringsCtb.DefaultTitle + " 1: " + project.Name);
            }
            catch (Exception ex)
            {
                // Tooltip failures are only logged, so a missing project does not interrupt
                // editing.
                ex.Dump();
            }
        }
    }

    /// <summary>
    /// Fires whenever the checkbox changes, including changes made through binding, so the tooltip
    /// follows the bound flag.
    /// </summary>
    private void OnIsCustomTitle1CheckedChanged(object sender, EventArgs e)
    {
        SetIsCustomTitle1ToolTip();
    }

    /// <summary>
    /// On a click that makes the title custom, focus moves to the title box, which becomes editable
    /// through BindEditable.
    /// </summary>
    private void OnIsCustomTitle1Click(object sender, EventArgs e)
    {
        if (chkIsCustomTitle1.Checked)
            txtTitle1.Focus();
    }

    /// <summary>
    /// Works like SetIsCustomTitle1ToolTip, but a custom title 2 tooltip shows the job's name.
    /// </summary>
    private void SetIsCustomTitle2ToolTip()
    {
        if (m_drawing == null)
            return;

        if (!m_drawing.IsCustomTitle2)
        {
            toolTip.SetToolTip(chkIsCustomTitle2, m_setCustomTitle2);
        }
        else
        {
            try
            {
                Job job = m_drawing.Job;

                if (job != null)
                    toolTip.SetToolTip(chkIsCustomTitle2, StringsCtb.DefaultTitle + " 2: " + job.Name);
            }
            catch (Exception ex)
            {
                // The exception is only dumped, and the current tooltip is kept.
                ex.Dump();
            }
        }
    }

    private void OnIsCustomTitle2CheckedChanged(object sender, EventArgs e)
    {
        SetIsCustomTitle2ToolTip();
    }

    private void OnIsCustomTitle2Click(object sender, EventArgs e)
    {
        if (chkIsCustomTitle2.Checked)
            txtTitle2.Focus();
    }

    /// <summary>
    /// Builds a 32-bit image list with 16 by 16 images for the tabs. Its only image is the error
    /// provider's icon.
    /// </summary>
    private void CreateTabsImageList()
    {
        ImageList imgList = new ImageList();
        imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        imgList.ImageSize = new Size(16, 16);
        imgList.TransparentColor = Color.Transparent;

        // Image index 0 is the warning icon that CheckOperatorsIsValid puts on the operators tab.
        imgList.Images.Add(ewiProvider.Icon);

        tabs.ImageList = imgList;
    }

    /// <summary>
    /// Marks the operators tab with the warning icon while the drawing has a broken operators rule,
    /// and clears the icon otherwise.
    /// </summary>
    private void CheckOperatorsIsValid()
    {
        // This can run from binding events before the image list exists, and it does nothing then.
        if (tabs.ImageList == null)
            return;

        Drawing drawing = this.Drawing;

        if (drawing == null)
            return;

        // An index of -1 removes the icon once the operators rules pass.
        if (drawing.HasOperatorsBrokenRule)
            tabOperators.ImageIndex = 0;
        else
            tabOperators.ImageIndex = -1;
    }

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // The components container holds the error provider, bindObject, the tooltip and the spell
        // checker that InitializeComponent created.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out all controls. It also adds the direct bindings for number, alternative
    /// number, border path, scale factor, drawing type name, folder, current name, DWG file name,
    /// sheets and the Enabled state of the add-title buttons. Finally it wires
    /// bindObject.CurrentItemChanged and the click and check handlers.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        ewiProvider = new ErrorWarningInformationProvider(components);
        bindObject = new BindingSource(components);
        txtFolderPath = new TxtTextBox();
        cboScaleFactor = new CboComboBox();
        txtTitle2 = new TxtTextBox();
        txtTitle1 = new TxtTextBox();
        lblFolderForErrorProvider = new LblLabel();
        cboTitle4 = new CboRapidSpell();
        cboTitle3 = new CboRapidSpell();
        txtNumber = new TxtTextBox();
        lblBorderPath = new LblLabel();
        lblFolder = new LblLabel();
        lblTitle3 = new LblLabel();
        lblNumber = new LblLabel();
        lblCurrentName = new LblLabel();
        lblTitle4 = new LblLabel();
        lblDrawingType = new LblLabel();
        txtBorderPath = new TxtTextBox();
        btnBrowseFolder = new BtnLightweight();
        lblDimScale = new LblLabel();
        txtCurrentName = new TxtTextBox();
        toolTip = new ToolTip(components);
        btnAddTitle3ToProject = new BtnLightweight();
        btnAddTitle4ToProject = new BtnLightweight();
        btnSelectDrawingType = new BtnLightweight();
        btnSelectDrawingToFollow = new BtnLightweight();
        chkForceScale = new ChkToggle();
        chkIsCustomTitle1 = new ChkCheckBox();
        chkIsCustomTitle2 = new ChkCheckBox();
        lblScaleBorder = new LblLabel();
        txtDwgFileName = new TxtTextBox();
        txtBorderScale = new TxtNumeric();
        lblAlternativeNumber = new LblLabel();
        txtAlternativeNumber = new TxtTextBox();
        lblCategory = new LblLabel();
        txtDrawingType = new TxtTextBox();
        tabs = new TabControlWithoutTabs();
        tabDrawing = new TabPage();
        pnlDrawing = new Panel();
        lnkCopyFromAnotherDrawing = new LnkLabel();
        ctlCategory = new CtlVirtualFolderEdit();
        txtScaleDisplay = new TxtTextBox();
        ctlSheetTotal = new CtlNumericUpDownDisplayValue();
        ctlSheetNumber = new CtlNumericUpDownDisplayValue();
        lblSheetTotal = new LblLabel();
        lblSheetNumber = new LblLabel();
        ctlDrawingNameFormat = new CtlDrawingNameFormat();
        chkOverrideScaleDisplay = new ChkCheckBox();
        tabTagsNotes = new TabPage();
        ctlTagsNotesEdit = new CtlTagsNotesEdit();
        tabOperators = new TabPage();
        ctlDrawingOperators = new CtlDrawingOperatorsEdit();
        tabCustomProperties = new TabPage();
        pnlCustomProperties = new Panel();
        cboWorkflowStatus = new CboRapidSpell();
        cboSubject = new CboRapidSpell();
        cboRemark = new CboRapidSpell();
        cboLabel = new CboRapidSpell();
        cboIdentifier = new CboRapidSpell();
        cboDescription = new CboRapidSpell();
        cboComment = new CboRapidSpell();
        cboClient = new CboRapidSpell();
        cboClassification = new CboRapidSpell();
        lblWorkflowStatus = new LblLabel();
        lblSubject = new LblLabel();
        lblRemark = new LblLabel();
        txtMultilineText = new TxtTextBox();
        lblMultilineText = new LblLabel();
        lblLabel = new LblLabel();
        lblClassification = new LblLabel();
        lblIdentifier = new LblLabel();
        lblDescription = new LblLabel();
        lblClient = new LblLabel();
        lblComment = new LblLabel();
        rapidSpellAsYouType = new Keyoti.RapidSpell.RapidSpellAsYouType(components);
        pnlLeft = new Panel();
        tabControlPageSelector = new TabControlPageSelector();
        pnlTabs = new Panel();
        pnlMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)ewiProvider).BeginInit();
        ((System.ComponentModel.ISupportInitialize)bindObject).BeginInit();
        tabs.SuspendLayout();
        tabDrawing.SuspendLayout();
        pnlDrawing.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)ctlSheetTotal).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ctlSheetNumber).BeginInit();
        tabTagsNotes.SuspendLayout();
        tabOperators.SuspendLayout();
        tabCustomProperties.SuspendLayout();
        pnlCustomProperties.SuspendLayout();
        pnlLeft.SuspendLayout();
        pnlTabs.SuspendLayout();
        SuspendLayout();
        // 
        // pnlMain
        // 
        pnlMain.Controls.Add(pnlTabs);
        pnlMain.Controls.Add(pnlLeft);
        pnlMain.Size = new Size(964, 646);
        // 
        // pnlBottomBaseDialog
        // 
        pnlBottomBaseDialog.Location = new Point(0, 646);
        pnlBottomBaseDialog.Size = new Size(964, 35);
        // 
        // ewiProvider
        // 
        ewiProvider.ContainerControl = this;
        ewiProvider.DataSource = bindObject;
        // 
        // bindObject
        // 
        bindObject.DataSource = typeof(Drawing);
        bindObject.CurrentItemChanged += OnCurrentItemChanged;
        // 
        // txtFolderPath
        // 
        ewiProvider.SetIconPadding(txtFolderPath, 23);
        txtFolderPath.Location = new Point(150, 453);
        txtFolderPath.Margin = new Padding(3, 3, 0, 3);
        txtFolderPath.MaxLength = 255;
        txtFolderPath.Multiline = true;
        txtFolderPath.Name = "txtFolderPath";
        txtFolderPath.ReadOnly = true;
        txtFolderPath.Size = new Size(400, 38);
        txtFolderPath.TabIndex = 34;
        // 
        // cboScaleFactor
        // 
        cboScaleFactor.DisplayMember = "Display";
        cboScaleFactor.DropDownStyle = ComboBoxStyle.DropDownList;
        cboScaleFactor.FormattingEnabled = true;
        ewiProvider.SetIconPadding(cboScaleFactor, 56);
        cboScaleFactor.Location = new Point(150, 221);
        cboScaleFactor.Name = "cboScaleFactor";
        cboScaleFactor.Size = new Size(230, 23);
        cboScaleFactor.TabIndex = 13;
        cboScaleFactor.ValueMember = "Factor";
        // 
        // txtTitle2
        // 
        ewiProvider.SetIconPadding(txtTitle2, 23);
        txtTitle2.Location = new Point(150, 337);
        txtTitle2.Margin = new Padding(3, 3, 0, 3);
        txtTitle2.MaxLength = 255;
        txtTitle2.Name = "txtTitle2";
        txtTitle2.Size = new Size(400, 23);
        txtTitle2.TabIndex = 22;
        // 
        // txtTitle1
        // 
        ewiProvider.SetIconPadding(txtTitle1, 23);
        txtTitle1.Location = new Point(150, 308);
        txtTitle1.Margin = new Padding(3, 3, 0, 3);
        txtTitle1.MaxLength = 255;
        txtTitle1.Name = "txtTitle1";
        txtTitle1.Size = new Size(400, 23);
        txtTitle1.TabIndex = 20;
        // 
        // lblFolderForErrorProvider
        // 
        lblFolderForErrorProvider.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindObject, "Folder", true, DataSourceUpdateMode.OnPropertyChanged));
        ewiProvider.SetIconPadding(lblFolderForErrorProvider, 23);
        lblFolderForErrorProvider.Location = new Point(550, 453);
        lblFolderForErrorProvider.Margin = new Padding(0, 0, 3, 0);
        lblFolderForErrorProvider.Name = "lblFolderForErrorProvider";
        lblFolderForErrorProvider.Size = new Size(0, 23);
        lblFolderForErrorProvider.TabIndex = 36;
        // 
        // cboTitle4
        // 
        cboTitle4.DisplayMember = "Title";
        cboTitle4.FormattingEnabled = true;
        ewiProvider.SetIconPadding(cboTitle4, 23);
        cboTitle4.Location = new Point(150, 395);
        cboTitle4.Margin = new Padding(3, 3, 0, 3);
        cboTitle4.Name = "cboTitle4";
        cboTitle4.Size = new Size(400, 23);
        cboTitle4.TabIndex = 27;
        cboTitle4.ValueMember = "Title";
        // 
        // cboTitle3
        // 
        cboTitle3.DisplayMember = "Title";
        cboTitle3.FormattingEnabled = true;
        ewiProvider.SetIconPadding(cboTitle3, 23);
        cboTitle3.Location = new Point(150, 366);
        cboTitle3.Margin = new Padding(3, 3, 0, 3);
        cboTitle3.Name = "cboTitle3";
        cboTitle3.Size = new Size(400, 23);
        cboTitle3.TabIndex = 24;
        cboTitle3.ValueMember = "Title";
        // 
        // txtNumber
        // 
        txtNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindObject, "Number", true, DataSourceUpdateMode.OnPropertyChanged));
        txtNumber.Location = new Point(150, 6);
        txtNumber.Margin = new Padding(3, 3, 0, 3);
        txtNumber.MaxLength = 50;
        txtNumber.Name = "txtNumber";
        txtNumber.Size = new Size(230, 23);
        txtNumber.TabIndex = 1;
        // 
        // lblBorderPath
        // 
        lblBorderPath.AutoSize = true;
        lblBorderPath.Location = new Point(3, 179);
        lblBorderPath.Name = "lblBorderPath";
        lblBorderPath.Size = new Size(72, 15);
        lblBorderPath.TabIndex = 10;
        lblBorderPath.Text = "Border path:";
        // 
        // lblFolder
        // 
        lblFolder.AutoSize = true;
        lblFolder.Location = new Point(3, 456);
        lblFolder.Name = "lblFolder";
        lblFolder.Size = new Size(43, 15);
        lblFolder.TabIndex = 33;
        lblFolder.Text = "Folder:";
        // 
        // lblTitle3
        // 
        lblTitle3.AutoSize = true;
        lblTitle3.Location = new Point(3, 369);
        lblTitle3.Name = "lblTitle3";
        lblTitle3.Size = new Size(97, 15);
        lblTitle3.TabIndex = 23;
        lblTitle3.Text = "Title 3 (optional):";
        // 
        // lblNumber
        // 
        lblNumber.AutoSize = true;
        lblNumber.Location = new Point(3, 9);
        lblNumber.Name = "lblNumber";
        lblNumber.Size = new Size(109, 15);
        lblNumber.TabIndex = 0;
        lblNumber.Text = "Number (required):";
        // 
        // lblCurrentName
        // 
        lblCurrentName.AutoSize = true;
        lblCurrentName.Location = new Point(3, 529);
        lblCurrentName.Name = "lblCurrentName";
        lblCurrentName.Size = new Size(42, 15);
        lblCurrentName.TabIndex = 37;
        lblCurrentName.Text = "Name:";
        // 
        // lblTitle4
        // 
        lblTitle4.AutoSize = true;
        lblTitle4.Location = new Point(3, 398);
        lblTitle4.Name = "lblTitle4";
        lblTitle4.Size = new Size(97, 15);
        lblTitle4.TabIndex = 26;
        lblTitle4.Text = "Title 4 (optional):";
        // 
        // lblDrawingType
        // 
        lblDrawingType.AutoSize = true;
        lblDrawingType.Location = new Point(3, 150);
        lblDrawingType.Name = "lblDrawingType";
        lblDrawingType.Size = new Size(80, 15);
        lblDrawingType.TabIndex = 7;
        lblDrawingType.Text = "Drawing type:";
        // 
        // txtBorderPath
        // 
        txtBorderPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindObject, "BorderPath", true, DataSourceUpdateMode.OnPropertyChanged));
        txtBorderPath.Location = new Point(150, 176);
        txtBorderPath.Multiline = true;
        txtBorderPath.Name = "txtBorderPath";
        txtBorderPath.ReadOnly = true;
        txtBorderPath.Size = new Size(400, 39);
        txtBorderPath.TabIndex = 11;
        // 
        // btnBrowseFolder
        // 
        btnBrowseFolder.Image = Properties.Resources.Browse16;
        btnBrowseFolder.IsLightweight = true;
        btnBrowseFolder.Location = new Point(550, 453);
        btnBrowseFolder.Margin = new Padding(0, 3, 3, 3);
        btnBrowseFolder.Name = "btnBrowseFolder";
        btnBrowseFolder.Size = new Size(23, 23);
        btnBrowseFolder.TabIndex = 35;
        toolTip.SetToolTip(btnBrowseFolder, "Browse folder");
        btnBrowseFolder.Click += BrowseFolder;
        // 
        // lblDimScale
        // 
        lblDimScale.AutoSize = true;
        lblDimScale.Location = new Point(3, 224);
        lblDimScale.Name = "lblDimScale";
        lblDimScale.Size = new Size(37, 15);
        lblDimScale.TabIndex = 12;
        lblDimScale.Text = "Scale:";
        // 
        // txtCurrentName
        // 
        txtCurrentName.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindObject, "CurrentName", true, DataSourceUpdateMode.OnPropertyChanged));
        txtCurrentName.Location = new Point(150, 526);
        txtCurrentName.Name = "txtCurrentName";
        txtCurrentName.ReadOnly = true;
        txtCurrentName.Size = new Size(400, 23);
        txtCurrentName.TabIndex = 38;
        // 
        // btnAddTitle3ToProject
        // 
        btnAddTitle3ToProject.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", bindObject, "IsCustomTitle3", true, DataSourceUpdateMode.OnPropertyChanged));
        btnAddTitle3ToProject.Image = Properties.Resources.Plus16;
        btnAddTitle3ToProject.IsLightweight = true;
        btnAddTitle3ToProject.Location = new Point(550, 366);
        btnAddTitle3ToProject.Margin = new Padding(0, 3, 3, 3);
        btnAddTitle3ToProject.Name = "btnAddTitle3ToProject";
        btnAddTitle3ToProject.Size = new Size(23, 23);
        btnAddTitle3ToProject.TabIndex = 25;
        toolTip.SetToolTip(btnAddTitle3ToProject, "Add to project's drawing titles");
        btnAddTitle3ToProject.Click += AddTitleToProject;
        // 
        // btnAddTitle4ToProject
        // 
        btnAddTitle4ToProject.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", bindObject, "IsCustomTitle4", true, DataSourceUpdateMode.OnPropertyChanged));
        btnAddTitle4ToProject.Image = Properties.Resources.Plus16;
        btnAddTitle4ToProject.IsLightweight = true;
        btnAddTitle4ToProject.Location = new Point(550, 395);
        btnAddTitle4ToProject.Margin = new Padding(0, 3, 3, 3);
        btnAddTitle4ToProject.Name = "btnAddTitle4ToProject";
        btnAddTitle4ToProject.Size = new Size(23, 23);
        btnAddTitle4ToProject.TabIndex = 28;
        toolTip.SetToolTip(btnAddTitle4ToProject, "Add to project's drawing titles");
        btnAddTitle4ToProject.Click += AddTitleToProject;
        // 
        // btnSelectDrawingType
        // 
        btnSelectDrawingType.Image = Properties.Resources.Edit16;
        btnSelectDrawingType.IsLightweight = true;
        btnSelectDrawingType.Location = new Point(550, 147);
        btnSelectDrawingType.Margin = new Padding(0, 3, 3, 3);
        btnSelectDrawingType.Name = "btnSelectDrawingType";
        btnSelectDrawingType.Size = new Size(23, 23);
        btnSelectDrawingType.TabIndex = 9;
        toolTip.SetToolTip(btnSelectDrawingType, "Select drawing type...");
        btnSelectDrawingType.Click += SelectDrawingType;
        // 
        // btnSelectDrawingToFollow
        // 
        btnSelectDrawingToFollow.Image = Properties.Resources.Number16;
        btnSelectDrawingToFollow.IsLightweight = true;
        btnSelectDrawingToFollow.Location = new Point(380, 6);
        btnSelectDrawingToFollow.Margin = new Padding(0, 3, 3, 3);
        btnSelectDrawingToFollow.Name = "btnSelectDrawingToFollow";
        btnSelectDrawingToFollow.Size = new Size(23, 23);
        btnSelectDrawingToFollow.TabIndex = 2;
        toolTip.SetToolTip(btnSelectDrawingToFollow, "Select an existing drawing number to follow");
        btnSelectDrawingToFollow.Click += SelectDrawingToFollow;
        // 
        // chkForceScale
        // 
        chkForceScale.Location = new Point(150, 250);
        chkForceScale.Margin = new Padding(13, 3, 3, 3);
        chkForceScale.Name = "chkForceScale";
        chkForceScale.Size = new Size(75, 23);
        chkForceScale.TabIndex = 16;
        chkForceScale.Text = "False";
        toolTip.SetToolTip(chkForceScale, "Scale the border in paper space");
        chkForceScale.UseVisualStyleBackColor = true;
        chkForceScale.Visible = false;
        // 
        // chkIsCustomTitle1
        // 
        chkIsCustomTitle1.AutoSize = true;
        chkIsCustomTitle1.Location = new Point(6, 310);
        chkIsCustomTitle1.Name = "chkIsCustomTitle1";
        chkIsCustomTitle1.Size = new Size(61, 19);
        chkIsCustomTitle1.TabIndex = 19;
        chkIsCustomTitle1.Text = "Title 1:";
        toolTip.SetToolTip(chkIsCustomTitle1, "Set custom title 1");
        chkIsCustomTitle1.UseVisualStyleBackColor = true;
        chkIsCustomTitle1.CheckedChanged += OnIsCustomTitle1CheckedChanged;
        chkIsCustomTitle1.Click += OnIsCustomTitle1Click;
        // 
        // chkIsCustomTitle2
        // 
        chkIsCustomTitle2.AutoSize = true;
        chkIsCustomTitle2.Location = new Point(6, 339);
        chkIsCustomTitle2.Name = "chkIsCustomTitle2";
        chkIsCustomTitle2.Size = new Size(61, 19);
        chkIsCustomTitle2.TabIndex = 21;
        chkIsCustomTitle2.Text = "Title 2:";
        toolTip.SetToolTip(chkIsCustomTitle2, "Set custom title 2");
        chkIsCustomTitle2.UseVisualStyleBackColor = true;
        chkIsCustomTitle2.CheckedChanged += OnIsCustomTitle2CheckedChanged;
        chkIsCustomTitle2.Click += OnIsCustomTitle2Click;
        // 
        // lblScaleBorder
        // 
        lblScaleBorder.AutoSize = true;
        lblScaleBorder.Location = new Point(3, 254);
        lblScaleBorder.Name = "lblScaleBorder";
        lblScaleBorder.Size = new Size(75, 15);
        lblScaleBorder.TabIndex = 15;
        lblScaleBorder.Text = "Scale border:";
        toolTip.SetToolTip(lblScaleBorder, "Scale the border in paper space");
        // 
        // txtDwgFileName
        // 
        txtDwgFileName.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindObject, "DwgFileName", true, DataSourceUpdateMode.OnPropertyChanged));
        txtDwgFileName.Location = new Point(150, 526);
        txtDwgFileName.Multiline = true;
        txtDwgFileName.Name = "txtDwgFileName";
        txtDwgFileName.ReadOnly = true;
        txtDwgFileName.Size = new Size(400, 39);
        txtDwgFileName.TabIndex = 39;
        // 
        // txtBorderScale
        // 
        txtBorderScale.AllowGroupSeparator = false;
        txtBorderScale.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindObject, "ScaleFactor", true, DataSourceUpdateMode.OnPropertyChanged, null, "0.##"));
        txtBorderScale.Location = new Point(386, 221);
        txtBorderScale.Name = "txtBorderScale";
        txtBorderScale.Size = new Size(50, 23);
        txtBorderScale.TabIndex = 14;
        // 
        // lblAlternativeNumber
        // 
        lblAlternativeNumber.AutoSize = true;
        lblAlternativeNumber.Location = new Point(3, 38);
        lblAlternativeNumber.Name = "lblAlternativeNumber";
        lblAlternativeNumber.Size = new Size(112, 15);
        lblAlternativeNumber.TabIndex = 3;
        lblAlternativeNumber.Text = "Alternative number:";
        // 
        // txtAlternativeNumber
        // 
        txtAlternativeNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindObject, "AlternativeNumber", true, DataSourceUpdateMode.OnPropertyChanged));
        txtAlternativeNumber.Location = new Point(150, 35);
        txtAlternativeNumber.Margin = new Padding(3, 3, 13, 3);
        txtAlternativeNumber.MaxLength = 50;
        txtAlternativeNumber.Name = "txtAlternativeNumber";
        txtAlternativeNumber.Size = new Size(230, 23);
        txtAlternativeNumber.TabIndex = 4;
        // 
        // lblCategory
        // 
        lblCategory.AutoSize = true;
        lblCategory.Location = new Point(3, 67);
        lblCategory.Name = "lblCategory";
        lblCategory.Size = new Size(58, 15);
        lblCategory.TabIndex = 5;
        lblCategory.Text = "Category:";
        // 
        // txtDrawingType
        // 
        txtDrawingType.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindObject, "DrawingTypeName", true, DataSourceUpdateMode.OnPropertyChanged));
        txtDrawingType.Location = new Point(150, 147);
        txtDrawingType.Margin = new Padding(3, 3, 0, 3);
        txtDrawingType.MaxLength = 255;
        txtDrawingType.Name = "txtDrawingType";
        txtDrawingType.ReadOnly = true;
        txtDrawingType.Size = new Size(400, 23);
        txtDrawingType.TabIndex = 8;
        // 
        // tabs
        // 
        tabs.Controls.Add(tabDrawing);
        tabs.Controls.Add(tabTagsNotes);
        tabs.Controls.Add(tabOperators);
        tabs.Controls.Add(tabCustomProperties);
        tabs.Dock = DockStyle.Fill;
        tabs.Location = new Point(6, 0);
        tabs.Name = "tabs";
        tabs.SelectedIndex = 0;
        tabs.Size = new Size(778, 646);
        tabs.TabIndex = 0;
        // 
        // tabDrawing
        // 
        tabDrawing.Controls.Add(pnlDrawing);
        tabDrawing.Location = new Point(4, 24);
        tabDrawing.Name = "tabDrawing";
        tabDrawing.Padding = new Padding(0, 6, 6, 0);
        tabDrawing.Size = new Size(770, 618);
        tabDrawing.TabIndex = 0;
        tabDrawing.Text = "Drawing";
        // 
        // pnlDrawing
        // 
        pnlDrawing.Controls.Add(lblScaleBorder);
        pnlDrawing.Controls.Add(lnkCopyFromAnotherDrawing);
        pnlDrawing.Controls.Add(chkIsCustomTitle2);
        pnlDrawing.Controls.Add(chkIsCustomTitle1);
        pnlDrawing.Controls.Add(txtNumber);
        pnlDrawing.Controls.Add(ctlCategory);
        pnlDrawing.Controls.Add(txtScaleDisplay);
        pnlDrawing.Controls.Add(txtDwgFileName);
        pnlDrawing.Controls.Add(ctlSheetTotal);
        pnlDrawing.Controls.Add(ctlSheetNumber);
        pnlDrawing.Controls.Add(btnAddTitle3ToProject);
        pnlDrawing.Controls.Add(lblSheetTotal);
        pnlDrawing.Controls.Add(btnAddTitle4ToProject);
        pnlDrawing.Controls.Add(lblSheetNumber);
        pnlDrawing.Controls.Add(lblDimScale);
        pnlDrawing.Controls.Add(lblNumber);
        pnlDrawing.Controls.Add(lblTitle4);
        pnlDrawing.Controls.Add(txtBorderPath);
        pnlDrawing.Controls.Add(txtBorderScale);
        pnlDrawing.Controls.Add(txtAlternativeNumber);
        pnlDrawing.Controls.Add(btnBrowseFolder);
        pnlDrawing.Controls.Add(lblTitle3);
        pnlDrawing.Controls.Add(txtFolderPath);
        pnlDrawing.Controls.Add(txtTitle1);
        pnlDrawing.Controls.Add(lblFolder);
        pnlDrawing.Controls.Add(lblFolderForErrorProvider);
        pnlDrawing.Controls.Add(btnSelectDrawingToFollow);
        pnlDrawing.Controls.Add(txtTitle2);
        pnlDrawing.Controls.Add(ctlDrawingNameFormat);
        pnlDrawing.Controls.Add(btnSelectDrawingType);
        pnlDrawing.Controls.Add(chkForceScale);
        pnlDrawing.Controls.Add(txtCurrentName);
        pnlDrawing.Controls.Add(lblAlternativeNumber);
        pnlDrawing.Controls.Add(lblCategory);
        pnlDrawing.Controls.Add(cboTitle4);
        pnlDrawing.Controls.Add(cboScaleFactor);
        pnlDrawing.Controls.Add(txtDrawingType);
        pnlDrawing.Controls.Add(lblBorderPath);
        pnlDrawing.Controls.Add(lblCurrentName);
        pnlDrawing.Controls.Add(cboTitle3);
        pnlDrawing.Controls.Add(lblDrawingType);
        pnlDrawing.Controls.Add(chkOverrideScaleDisplay);
        pnlDrawing.Dock = DockStyle.Fill;
        pnlDrawing.Location = new Point(0, 6);
        pnlDrawing.Name = "pnlDrawing";
        pnlDrawing.Size = new Size(764, 612);
        pnlDrawing.TabIndex = 0;
        // 
        // lnkCopyFromAnotherDrawing
        // 
        lnkCopyFromAnotherDrawing.AutoSize = true;
        lnkCopyFromAnotherDrawing.Location = new Point(3, 571);
        lnkCopyFromAnotherDrawing.Name = "lnkCopyFromAnotherDrawing";
        lnkCopyFromAnotherDrawing.Size = new Size(199, 15);
        lnkCopyFromAnotherDrawing.TabIndex = 40;
        lnkCopyFromAnotherDrawing.TabStop = true;
        lnkCopyFromAnotherDrawing.Text = "Copy values &from another drawing...";
        lnkCopyFromAnotherDrawing.LinkClicked += CopyFieldsFromAnotherDrawing;
        // 
        // ctlCategory
        // 
        ctlCategory.Location = new Point(150, 64);
        ctlCategory.Name = "ctlCategory";
        ctlCategory.Size = new Size(439, 77);
        ctlCategory.TabIndex = 6;
        ctlCategory.Value = "";
        // 
        // txtScaleDisplay
        // 
        txtScaleDisplay.Location = new Point(150, 279);
        txtScaleDisplay.Margin = new Padding(3, 3, 0, 3);
        txtScaleDisplay.MaxLength = 20;
        txtScaleDisplay.Name = "txtScaleDisplay";
        txtScaleDisplay.Size = new Size(230, 23);
        txtScaleDisplay.TabIndex = 18;
        // 
        // ctlSheetTotal
        // 
        ctlSheetTotal.DataBindings.Add(new System.Windows.Forms.Binding("Value", bindObject, "SheetTotal", true, DataSourceUpdateMode.OnPropertyChanged));
        ctlSheetTotal.Location = new Point(300, 424);
        ctlSheetTotal.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
        ctlSheetTotal.Name = "ctlSheetTotal";
        ctlSheetTotal.Size = new Size(80, 23);
        ctlSheetTotal.TabIndex = 32;
        // 
        // ctlSheetNumber
        // 
        ctlSheetNumber.DataBindings.Add(new System.Windows.Forms.Binding("Value", bindObject, "SheetNumber", true, DataSourceUpdateMode.OnPropertyChanged));
        ctlSheetNumber.Location = new Point(150, 424);
        ctlSheetNumber.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
        ctlSheetNumber.Name = "ctlSheetNumber";
        ctlSheetNumber.Size = new Size(80, 23);
        ctlSheetNumber.TabIndex = 30;
        // 
        // lblSheetTotal
        // 
        lblSheetTotal.AutoSize = true;
        lblSheetTotal.Location = new Point(256, 426);
        lblSheetTotal.Name = "lblSheetTotal";
        lblSheetTotal.Size = new Size(18, 15);
        lblSheetTotal.TabIndex = 31;
        lblSheetTotal.Text = "of";
        // 
        // lblSheetNumber
        // 
        lblSheetNumber.AutoSize = true;
        lblSheetNumber.Location = new Point(3, 426);
        lblSheetNumber.Name = "lblSheetNumber";
        lblSheetNumber.Size = new Size(84, 15);
        lblSheetNumber.TabIndex = 29;
        lblSheetNumber.Text = "Sheet number:";
        // 
        // ctlDrawingNameFormat
        // 
        ctlDrawingNameFormat.AutoSize = true;
        ctlDrawingNameFormat.Location = new Point(0, 497);
        ctlDrawingNameFormat.Name = "ctlDrawingNameFormat";
        ctlDrawingNameFormat.NameFormat = "";
        ctlDrawingNameFormat.Size = new Size(740, 23);
        ctlDrawingNameFormat.TabIndex = 36;
        // 
        // chkOverrideScaleDisplay
        // 
        chkOverrideScaleDisplay.AutoSize = true;
        chkOverrideScaleDisplay.Location = new Point(6, 281);
        chkOverrideScaleDisplay.Name = "chkOverrideScaleDisplay";
        chkOverrideScaleDisplay.Size = new Size(143, 19);
        chkOverrideScaleDisplay.TabIndex = 17;
        chkOverrideScaleDisplay.Text = "Override scale display:";
        chkOverrideScaleDisplay.UseVisualStyleBackColor = true;
        // 
        // tabTagsNotes
        // 
        tabTagsNotes.Controls.Add(ctlTagsNotesEdit);
        tabTagsNotes.Location = new Point(4, 24);
        tabTagsNotes.Name = "tabTagsNotes";
        tabTagsNotes.Padding = new Padding(0, 6, 6, 0);
        tabTagsNotes.Size = new Size(436, 378);
        tabTagsNotes.TabIndex = 3;
        tabTagsNotes.Text = "Tags + notes";
        // 
        // ctlTagsNotesEdit
        // 
        ctlTagsNotesEdit.Dock = DockStyle.Fill;
        ctlTagsNotesEdit.Location = new Point(0, 6);
        ctlTagsNotesEdit.Name = "ctlTagsNotesEdit";
        ctlTagsNotesEdit.Padding = new Padding(0, 0, 0, 6);
        ctlTagsNotesEdit.Size = new Size(430, 372);
        ctlTagsNotesEdit.TabIndex = 2;
        // 
        // tabOperators
        // 
        tabOperators.AutoScroll = true;
        tabOperators.Controls.Add(ctlDrawingOperators);
        tabOperators.Location = new Point(4, 24);
        tabOperators.Name = "tabOperators";
        tabOperators.Padding = new Padding(0, 6, 6, 0);
        tabOperators.Size = new Size(436, 378);
        tabOperators.TabIndex = 1;
        tabOperators.Text = "Operators";
        // 
        // ctlDrawingOperators
        // 
        ctlDrawingOperators.Dock = DockStyle.Top;
        ctlDrawingOperators.Location = new Point(0, 6);
        ctlDrawingOperators.MinimumSize = new Size(572, 1049);
        ctlDrawingOperators.Name = "ctlDrawingOperators";
        ctlDrawingOperators.Size = new Size(572, 1049);
        ctlDrawingOperators.TabIndex = 1;
        // 
        // tabCustomProperties
        // 
        tabCustomProperties.Controls.Add(pnlCustomProperties);
        tabCustomProperties.Location = new Point(4, 24);
        tabCustomProperties.Name = "tabCustomProperties";
        tabCustomProperties.Padding = new Padding(0, 6, 6, 0);
        tabCustomProperties.Size = new Size(436, 378);
        tabCustomProperties.TabIndex = 2;
        tabCustomProperties.Text = "Custom properties";
        // 
        // pnlCustomProperties
        // 
        pnlCustomProperties.Controls.Add(cboWorkflowStatus);
        pnlCustomProperties.Controls.Add(cboSubject);
        pnlCustomProperties.Controls.Add(cboRemark);
        pnlCustomProperties.Controls.Add(cboLabel);
        pnlCustomProperties.Controls.Add(cboIdentifier);
        pnlCustomProperties.Controls.Add(cboDescription);
        pnlCustomProperties.Controls.Add(cboComment);
        pnlCustomProperties.Controls.Add(cboClient);
        pnlCustomProperties.Controls.Add(cboClassification);
        pnlCustomProperties.Controls.Add(lblWorkflowStatus);
        pnlCustomProperties.Controls.Add(lblSubject);
        pnlCustomProperties.Controls.Add(lblRemark);
        pnlCustomProperties.Controls.Add(txtMultilineText);
        pnlCustomProperties.Controls.Add(lblMultilineText);
        pnlCustomProperties.Controls.Add(lblLabel);
        pnlCustomProperties.Controls.Add(lblClassification);
        pnlCustomProperties.Controls.Add(lblIdentifier);
        pnlCustomProperties.Controls.Add(lblDescription);
        pnlCustomProperties.Controls.Add(lblClient);
        pnlCustomProperties.Controls.Add(lblComment);
        pnlCustomProperties.Dock = DockStyle.Fill;
        pnlCustomProperties.Location = new Point(0, 6);
        pnlCustomProperties.Name = "pnlCustomProperties";
        pnlCustomProperties.Size = new Size(430, 372);
        pnlCustomProperties.TabIndex = 0;
        // 
        // cboWorkflowStatus
        // 
        cboWorkflowStatus.FormattingEnabled = true;
        cboWorkflowStatus.Location = new Point(150, 342);
        cboWorkflowStatus.Margin = new Padding(3, 3, 0, 3);
        cboWorkflowStatus.MaxLength = 255;
        cboWorkflowStatus.Name = "cboWorkflowStatus";
        cboWorkflowStatus.Size = new Size(400, 23);
        cboWorkflowStatus.TabIndex = 19;
        // 
        // cboSubject
        // 
        cboSubject.FormattingEnabled = true;
        cboSubject.Location = new Point(150, 313);
        cboSubject.Margin = new Padding(3, 3, 0, 3);
        cboSubject.MaxLength = 255;
        cboSubject.Name = "cboSubject";
        cboSubject.Size = new Size(400, 23);
        cboSubject.TabIndex = 17;
        // 
        // cboRemark
        // 
        cboRemark.FormattingEnabled = true;
        cboRemark.Location = new Point(150, 284);
        cboRemark.Margin = new Padding(3, 3, 0, 3);
        cboRemark.MaxLength = 255;
        cboRemark.Name = "cboRemark";
        cboRemark.Size = new Size(400, 23);
        cboRemark.TabIndex = 15;
        // 
        // cboLabel
        // 
        cboLabel.FormattingEnabled = true;
        cboLabel.Location = new Point(150, 151);
        cboLabel.Margin = new Padding(3, 3, 0, 3);
        cboLabel.MaxLength = 255;
        cboLabel.Name = "cboLabel";
        cboLabel.Size = new Size(400, 23);
        cboLabel.TabIndex = 11;
        // 
        // cboIdentifier
        // 
        cboIdentifier.FormattingEnabled = true;
        cboIdentifier.Location = new Point(150, 122);
        cboIdentifier.Margin = new Padding(3, 3, 0, 3);
        cboIdentifier.MaxLength = 255;
        cboIdentifier.Name = "cboIdentifier";
        cboIdentifier.Size = new Size(400, 23);
        cboIdentifier.TabIndex = 9;
        // 
        // cboDescription
        // 
        cboDescription.FormattingEnabled = true;
        cboDescription.Location = new Point(150, 93);
        cboDescription.Margin = new Padding(3, 3, 0, 3);
        cboDescription.MaxLength = 255;
        cboDescription.Name = "cboDescription";
        cboDescription.Size = new Size(400, 23);
        cboDescription.TabIndex = 7;
        // 
        // cboComment
        // 
        cboComment.FormattingEnabled = true;
        cboComment.Location = new Point(150, 64);
        cboComment.Margin = new Padding(3, 3, 0, 3);
        cboComment.MaxLength = 255;
        cboComment.Name = "cboComment";
        cboComment.Size = new Size(400, 23);
        cboComment.TabIndex = 5;
        // 
        // cboClient
        // 
        cboClient.FormattingEnabled = true;
        cboClient.Location = new Point(150, 35);
        cboClient.Margin = new Padding(3, 3, 0, 3);
        cboClient.MaxLength = 255;
        cboClient.Name = "cboClient";
        cboClient.Size = new Size(400, 23);
        cboClient.TabIndex = 3;
        // 
        // cboClassification
        // 
        cboClassification.FormattingEnabled = true;
        cboClassification.Location = new Point(150, 6);
        cboClassification.Margin = new Padding(3, 3, 0, 3);
        cboClassification.MaxLength = 255;
        cboClassification.Name = "cboClassification";
        cboClassification.Size = new Size(400, 23);
        cboClassification.TabIndex = 1;
        // 
        // lblWorkflowStatus
        // 
        lblWorkflowStatus.AutoSize = true;
        lblWorkflowStatus.Location = new Point(3, 345);
        lblWorkflowStatus.Name = "lblWorkflowStatus";
        lblWorkflowStatus.Size = new Size(95, 15);
        lblWorkflowStatus.TabIndex = 18;
        lblWorkflowStatus.Text = "Workflow status:";
        // 
        // lblSubject
        // 
        lblSubject.AutoSize = true;
        lblSubject.Location = new Point(3, 316);
        lblSubject.Name = "lblSubject";
        lblSubject.Size = new Size(49, 15);
        lblSubject.TabIndex = 16;
        lblSubject.Text = "Subject:";
        // 
        // lblRemark
        // 
        lblRemark.AutoSize = true;
        lblRemark.Location = new Point(3, 287);
        lblRemark.Name = "lblRemark";
        lblRemark.Size = new Size(50, 15);
        lblRemark.TabIndex = 14;
        lblRemark.Text = "Remark:";
        // 
        // txtMultilineText
        // 
        txtMultilineText.Font = new Font("Consolas", 9F);
        txtMultilineText.Location = new Point(150, 180);
        txtMultilineText.Margin = new Padding(3, 3, 0, 3);
        txtMultilineText.Multiline = true;
        txtMultilineText.Name = "txtMultilineText";
        txtMultilineText.ScrollBars = ScrollBars.Vertical;
        txtMultilineText.Size = new Size(400, 98);
        txtMultilineText.TabIndex = 13;
        // 
        // lblMultilineText
        // 
        lblMultilineText.AutoSize = true;
        lblMultilineText.Location = new Point(3, 183);
        lblMultilineText.Name = "lblMultilineText";
        lblMultilineText.Size = new Size(84, 15);
        lblMultilineText.TabIndex = 12;
        lblMultilineText.Text = "Multi-line text:";
        // 
        // lblLabel
        // 
        lblLabel.AutoSize = true;
        lblLabel.Location = new Point(3, 154);
        lblLabel.Name = "lblLabel";
        lblLabel.Size = new Size(38, 15);
        lblLabel.TabIndex = 10;
        lblLabel.Text = "Label:";
        // 
        // lblClassification
        // 
        lblClassification.AutoSize = true;
        lblClassification.Location = new Point(3, 9);
        lblClassification.Name = "lblClassification";
        lblClassification.Size = new Size(80, 15);
        lblClassification.TabIndex = 0;
        lblClassification.Text = "Classification:";
        // 
        // lblIdentifier
        // 
        lblIdentifier.AutoSize = true;
        lblIdentifier.Location = new Point(3, 125);
        lblIdentifier.Name = "lblIdentifier";
        lblIdentifier.Size = new Size(57, 15);
        lblIdentifier.TabIndex = 8;
        lblIdentifier.Text = "Identifier:";
        // 
        // lblDescription
        // 
        lblDescription.AutoSize = true;
        lblDescription.Location = new Point(3, 96);
        lblDescription.Name = "lblDescription";
        lblDescription.Size = new Size(70, 15);
        lblDescription.TabIndex = 6;
        lblDescription.Text = "Description:";
        // 
        // lblClient
        // 
        lblClient.AutoSize = true;
        lblClient.Location = new Point(3, 38);
        lblClient.Name = "lblClient";
        lblClient.Size = new Size(41, 15);
        lblClient.TabIndex = 2;
        lblClient.Text = "Client:";
        // 
        // lblComment
        // 
        lblComment.AutoSize = true;
        lblComment.Location = new Point(3, 67);
        lblComment.Name = "lblComment";
        lblComment.Size = new Size(64, 15);
        lblComment.TabIndex = 4;
        lblComment.Text = "Comment:";
        // 
        // rapidSpellAsYouType
        // 
        rapidSpellAsYouType.AddMenuText = "Add";
        rapidSpellAsYouType.AllowAnyCase = false;
        rapidSpellAsYouType.AllowMixedCase = false;
        rapidSpellAsYouType.AutoCorrectEnabled = false;
        rapidSpellAsYouType.CheckAsYouType = true;
        rapidSpellAsYouType.CheckCompoundWords = false;
        rapidSpellAsYouType.CheckDisabledTextBoxes = false;
        rapidSpellAsYouType.CheckReadOnlyTextBoxes = false;
        rapidSpellAsYouType.ConsiderationRange = 500;
        rapidSpellAsYouType.ContextMenuStripEnabled = true;
        rapidSpellAsYouType.DictFilePath = null;
        rapidSpellAsYouType.FindCapitalizedSuggestions = true;
        rapidSpellAsYouType.GUILanguage = Keyoti.RapidSpell.LanguageType.ENGLISH;
        rapidSpellAsYouType.IgnoreAllMenuText = "Ignore All";
        rapidSpellAsYouType.IgnoreCapitalizedWords = false;
        rapidSpellAsYouType.IgnoreIncorrectSentenceCapitalization = false;
        rapidSpellAsYouType.IgnoreInEnglishLowerCaseI = false;
        rapidSpellAsYouType.IgnoreMenuText = "Ignore";
        rapidSpellAsYouType.IgnoreURLsAndEmailAddresses = true;
        rapidSpellAsYouType.IgnoreWordsWithDigits = true;
        rapidSpellAsYouType.IgnoreXML = false;
        rapidSpellAsYouType.IncludeUserDictionaryInSuggestions = false;
        rapidSpellAsYouType.LanguageParser = Keyoti.RapidSpell.LanguageType.ENGLISH;
        rapidSpellAsYouType.LookIntoHyphenatedText = true;
        rapidSpellAsYouType.OptionsEnabled = true;
        rapidSpellAsYouType.OptionsFileName = "RapidSpell_UserSettings.xml";
        rapidSpellAsYouType.OptionsStorageLocation = Keyoti.RapidSpell.Options.UserOptions.StorageType.IsolatedStorage;
        rapidSpellAsYouType.RemoveDuplicateWordText = "Remove duplicate word";
        rapidSpellAsYouType.SeparateHyphenWords = false;
        rapidSpellAsYouType.ShowAddMenuOption = true;
        rapidSpellAsYouType.ShowCutCopyPasteMenuOnTextBoxBase = true;
        rapidSpellAsYouType.ShowSuggestionsContextMenu = true;
        rapidSpellAsYouType.ShowSuggestionsWhenTextIsSelected = false;
        rapidSpellAsYouType.SuggestionsMethod = Keyoti.RapidSpell.SuggestionsMethodType.HashingSuggestions;
        rapidSpellAsYouType.SuggestSplitWords = true;
        rapidSpellAsYouType.TextBoxBase = null;
        rapidSpellAsYouType.TextComponent = null;
        rapidSpellAsYouType.UnderlineColor = Color.Red;
        rapidSpellAsYouType.UnderlineStyle = Keyoti.RapidSpell.UnderlineStyle.Wavy;
        rapidSpellAsYouType.UpdateAllTextBoxes = true;
        rapidSpellAsYouType.UserDictionaryFile = null;
        rapidSpellAsYouType.V2Parser = true;
        rapidSpellAsYouType.WarnDuplicates = true;
        // 
        // pnlLeft
        // 
        pnlLeft.Controls.Add(tabControlPageSelector);
        pnlLeft.Dock = DockStyle.Left;
        pnlLeft.Location = new Point(0, 0);
        pnlLeft.Name = "pnlLeft";
        pnlLeft.Padding = new Padding(0, 12, 0, 0);
        pnlLeft.Size = new Size(180, 646);
        pnlLeft.TabIndex = 1;
        // 
        // tabControlPageSelector
        // 
        tabControlPageSelector.Dock = DockStyle.Fill;
        tabControlPageSelector.Location = new Point(0, 12);
        tabControlPageSelector.Name = "tabControlPageSelector";
        tabControlPageSelector.RadioButtonPaddingLeft = 9;
        tabControlPageSelector.Size = new Size(180, 634);
        tabControlPageSelector.TabControl = tabs;
        tabControlPageSelector.TabIndex = 0;
        // 
        // pnlTabs
        // 
        pnlTabs.Controls.Add(tabs);
        pnlTabs.Dock = DockStyle.Fill;
        pnlTabs.Location = new Point(180, 0);
        pnlTabs.Name = "pnlTabs";
        pnlTabs.Padding = new Padding(6, 0, 0, 0);
        pnlTabs.Size = new Size(784, 646);
        pnlTabs.TabIndex = 1;
        // 
        // FormDrawingAdd
        // 
        AcceptButton = null;
        AutoScaleDimensions = new SizeF(7F, 15F);
        ClientSize = new Size(964, 681);
        MinimumSize = new Size(980, 720);
        Name = "FormDrawingAdd";
        Text = "Add Border and Create New Drawing";
        pnlMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)ewiProvider).EndInit();
        ((System.ComponentModel.ISupportInitialize)bindObject).EndInit();
        tabs.ResumeLayout(false);
        tabDrawing.ResumeLayout(false);
        pnlDrawing.ResumeLayout(false);
        pnlDrawing.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)ctlSheetTotal).EndInit();
        ((System.ComponentModel.ISupportInitialize)ctlSheetNumber).EndInit();
        tabTagsNotes.ResumeLayout(false);
        tabOperators.ResumeLayout(false);
        tabCustomProperties.ResumeLayout(false);
        pnlCustomProperties.ResumeLayout(false);
        pnlCustomProperties.PerformLayout();
        pnlLeft.ResumeLayout(false);
        pnlTabs.ResumeLayout(false);
        ResumeLayout(false);
    }
}
