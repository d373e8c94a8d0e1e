/*
 * Connects this drawing editor to a caller-supplied binding source and prepares its optional
 * copy-to-selected mode. It first chains the revision, related-file and issue-history binding
 * sources beneath the drawing source, then binds each field control to its drawing, revision or
 * related-file property. When copy buttons are requested, it sets their tooltips and widens
 * error-icon offsets so icons clear those buttons. Button visibility is set in both modes. The
 * revisions grid is set up and the current-item handler attached only after all bindings exist.
 */
using System.Windows.Forms;

using Csla.Core;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Business.Properties;
using RalnoVel.TelriRex.Reports;
using Dravidor.Business.Csla;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
  public partial class CtlDrawingEdit : UserControlBase
  {
    /// <summary>
    /// Call once the host has a drawing binding source. When showCopyButtons is false, the tooltip
    /// and icon-padding block is skipped, but the copy buttons are still explicitly hidden further
    /// down.
    /// </summary>
    public void SetBindingSource(BindingSource bindingSource, ErrorProvider errorProvider, bool showCopyButtons)
    {
      // Kept in the field so the current-changed handler and the operators sub-control use the
      // same source passed in here.
      bindObject = bindingSource;
      
      // Each child source takes the one above it as its DataSource: revisions read from the
      // drawing, related files from revisions, and related-file issue history from related files,
      // while drawing issue history reads straight from the drawing. These are assigned before any
      // revision or related-file control binds to them.
      bindRevisions.DataSource = bindObject;
      bindRelatedFiles.DataSource = bindRevisions;
      bindRelatedFileOutIssueHistory.DataSource = bindRelatedFiles;
      bindOutIssueHistory.DataSource = bindObject;
      
      // Each Bind call ties a control to one property of the business object exposed by the given
      // binding source; drawing-level fields all use the caller's source.
      txtId.Bind(bindingSource, Drawing.IdProperty);
      ctlCategory.Bind(bindingSource, SelectableCategoryBusinessBase<Drawing>.CategoryProperty);
      txtNumber.Bind(bindingSource, Drawing.NumberProperty);
      txtCurrentRevision.Bind(bindingSource, Drawing.CurrentRevisionCodeProperty);
      txtAlternativeNumber.Bind(bindingSource, Drawing.AlternativeNumberProperty);
      chkIsCustomTitle1.Bind(bindingSource, Drawing.IsCustomTitle1Property);
      txtTitle1.Bind(bindingSource, Drawing.Title1Property);
      // A second binding on the same text box links its editability to IsCustomTitle1Property, the
      // same flag the checkbox above edits, so the title is editable according to that checkbox.
      txtTitle1.BindEditable(bindingSource, Drawing.IsCustomTitle1Property);
      chkIsCustomTitle2.Bind(bindingSource, Drawing.IsCustomTitle2Property);
      txtTitle2.Bind(bindingSource, Drawing.Title2Property);
      // Same pairing as Title1: Title2 text with its own custom flag.
      txtTitle2.BindEditable(bindingSource, Drawing.IsCustomTitle2Property);
      cboTitle3.Bind(bindingSource, Drawing.Title3Property);
      cboTitle4.Bind(bindingSource, Drawing.Title4Property);
      ctlSheetNumber.Bind(bindingSource, Drawing.SheetNumberProperty);
      ctlSheetTotal.Bind(bindingSource, Drawing.SheetTotalProperty);
      cboDrawingType.Bind(bindingSource, Drawing.DrawingTypeIdProperty);
      cboScaleFactor.Bind(bindingSource, Drawing.ScaleFactorProperty);
      // Both the combo and the text box are bound to ScaleFactorProperty, so they edit one value;
      // the combo's error icon is hidden below so a scale-factor error appears once, beside the
      // text box.
      txtScaleFactor.Bind(bindingSource, Drawing.ScaleFactorProperty);
      chkOverrideScaleDisplay.Bind(bindingSource, Drawing.OverrideScaleDisplayProperty);
      txtScaleDisplay.Bind(bindingSource, Drawing.ScaleDisplayProperty);
      // The display-text box's enabled state follows OverrideScaleDisplayProperty, which the
      // checkbox above edits.
      txtScaleDisplay.BindEnabled(bindingSource, Drawing.OverrideScaleDisplayProperty);
      txtCurrentName.Bind(bindingSource, Drawing.CurrentNameProperty);
      cboFolderType.Bind(bindingSource, Drawing.FolderTypeProperty);
      txtFolder.Bind(bindingSource, Drawing.FolderProperty);
      // These two buttons are bound to boolean properties (DoesNotHaveModelId and
      // IsFolderAbsolute) rather than to a value the user types.
      btnBrowseFolder.Bind(bindingSource, Drawing.DoesNotHaveModelIdProperty);
      btnTryScanForRelativePath.Bind(bindingSource, Drawing.IsFolderAbsoluteProperty);
      txtFileName.Bind(bindingSource, Drawing.DwgFileNameProperty);
      txtBorderPath.Bind(bindingSource, Drawing.BorderPathProperty);
      cboClassification.Bind(bindingSource, Drawing.ClassificationProperty);
      cboClient.Bind(bindingSource, Drawing.ClientProperty);
      cboComment.Bind(bindingSource, Drawing.CommentProperty);
      cboDescription.Bind(bindingSource, Drawing.DescriptionProperty);
      cboIdentifier.Bind(bindingSource, Drawing.IdentifierProperty);
      cboLabel.Bind(bindingSource, Drawing.LabelProperty);
      txtMultilineText.Bind(bindingSource, Drawing.MultilineTextProperty);
      cboRemark.Bind(bindingSource, Drawing.RemarkProperty);
      cboSubject.Bind(bindingSource, Drawing.SubjectProperty);
      cboWorkflowStatus.Bind(bindingSource, Drawing.WorkflowStatusProperty);
      
      //Revisions  
      txtRevAlternativeCode.Bind(bindRevisions, DrawingRevision.AlternativeCodeProperty);
      // Bound to bindRevisions, so these controls show the revision item that source currently
      // points at.
      chkRevAsBuilt.Bind(bindRevisions, DrawingRevision.AsBuiltProperty);
      // The As Built checkbox's enabled state follows CanBeAsBuiltProperty, separately from its
      // checked value.
      chkRevAsBuilt.BindEnabled(bindRevisions, DrawingRevision.CanBeAsBuiltProperty);
      chkRevIsPublicIssue.Bind(bindRevisions, DrawingRevision.IsPublicIssueProperty);
      cboRevStatus.Bind(bindRevisions, DrawingRevision.StatusProperty);
      // The reset-to-default buttons are bound to the revision's IsCustomStatus and
      // IsCustomDescription flags.
      btnUseDefaultStatus.Bind(bindRevisions, DrawingRevision.IsCustomStatusProperty);
      cboRevDescription.Bind(bindRevisions, DrawingRevision.DescriptionProperty);
      btnUseDefaultDescription.Bind(bindRevisions, DrawingRevision.IsCustomDescriptionProperty);
      txtRevIssueDrawnBy.Bind(bindRevisions, DrawingRevision.IssueDrawnByProperty);
      txtRevIssueCheckedBy.Bind(bindRevisions, DrawingRevision.IssueCheckedByProperty);
      txtRevIssueApprovedBy.Bind(bindRevisions, DrawingRevision.IssueApprovedByProperty);
      txtRevIssueVerifiedBy.Bind(bindRevisions, DrawingRevision.IssueVerifiedByProperty);
      ctlRevDate.Bind(bindRevisions, DrawingRevision.DateProperty);
      txtRevNotes.Bind(bindRevisions, DrawingRevision.NotesProperty);
      // Description and the four issuer fields are enabled only while the revision's IsPublicIssue
      // flag is set, the same flag chkRevIsPublicIssue edits.
      cboRevDescription.BindEnabled(bindRevisions, DrawingRevision.IsPublicIssueProperty);
      txtRevIssueDrawnBy.BindEnabled(bindRevisions, DrawingRevision.IsPublicIssueProperty);
      txtRevIssueCheckedBy.BindEnabled(bindRevisions, DrawingRevision.IsPublicIssueProperty);
      txtRevIssueApprovedBy.BindEnabled(bindRevisions, DrawingRevision.IsPublicIssueProperty);
      txtRevIssueVerifiedBy.BindEnabled(bindRevisions, DrawingRevision.IsPublicIssueProperty);
      
      //Related File
      cboRelatedFileCode.Bind(bindRelatedFiles, DrawingRevisionRelatedFile.CodeProperty);
      // Related-file fields bind to the third level of the chain, so they follow bindRelatedFiles.
      cboRelatedFileFolderType.Bind(bindRelatedFiles, DrawingRevisionRelatedFile.FolderTypeProperty);
      txtRelatedFileName.Bind(bindRelatedFiles, DrawingRevisionRelatedFile.FileNameProperty);

      // Hidden here so that in either mode the combo shows no error icon for the scale factor it
      // shares with txtScaleFactor.
      errorProvider.HideIcon(cboScaleFactor);
      // The operators sub-control gets the same drawing source and error provider, plus the
      // copy-button flag, so its own bindings match this control's mode.
      ctlDrawingOperators.SetBindingSource(bindObject, errorProvider, true, showCopyButtons);

      // Tooltips and icon padding only matter when the copy buttons are visible, so this block
      // runs only in that mode.
      if (showCopyButtons)
      {
        //Copy to Selecteds
        toolTip.SetToolTip(btnCopyCategory, CtUIHelper.FormatCopyToSelectedItems(SelectableCategoryBusinessBase<Drawing>.CategoryProperty));
        // Drawing-level tooltips use the shared CtUIHelper formatter. Revision-level ones further
        // down use the local formatter, whose wording refers to copying a revision value to
        // selected drawings.
        toolTip.SetToolTip(btnCopyAlternativeNumber, CtUIHelper.FormatCopyToSelectedItems(Drawing.AlternativeNumberProperty));
        toolTip.SetToolTip(btnCopyTitle1, CtUIHelper.FormatCopyToSelectedItems(Drawing.Title1Property));
        toolTip.SetToolTip(btnCopyTitle2, CtUIHelper.FormatCopyToSelectedItems(Drawing.Title2Property));
        toolTip.SetToolTip(btnCopyTitle3, CtUIHelper.FormatCopyToSelectedItems(Drawing.Title3Property));
        toolTip.SetToolTip(btnCopyTitle4, CtUIHelper.FormatCopyToSelectedItems(Drawing.Title4Property));
        toolTip.SetToolTip(btnCopySheetTotal, CtUIHelper.FormatCopyToSelectedItems(Drawing.SheetTotalProperty));
        toolTip.SetToolTip(btnCopyDrawingTypeId, CtUIHelper.FormatCopyToSelectedItems(Drawing.DrawingTypeIdProperty));
        toolTip.SetToolTip(btnCopyScaleFactor, CtUIHelper.FormatCopyToSelectedItems(Drawing.ScaleFactorProperty));
        toolTip.SetToolTip(btnCopyTags, CtUIHelper.FormatCopyToSelectedItems(Drawing.TagsProperty));
        toolTip.SetToolTip(btnCopyNotes, CtUIHelper.FormatCopyToSelectedItems(Drawing.NotesProperty));
        toolTip.SetToolTip(btnCopyClassification, CtUIHelper.FormatCopyToSelectedItems(Drawing.ClassificationProperty));
        toolTip.SetToolTip(btnCopyClient, CtUIHelper.FormatCopyToSelectedItems(Drawing.ClientProperty));
        toolTip.SetToolTip(btnCopyComment, CtUIHelper.FormatCopyToSelectedItems(Drawing.CommentProperty));
        toolTip.SetToolTip(btnCopyDescription, CtUIHelper.FormatCopyToSelectedItems(Drawing.DescriptionProperty));
        toolTip.SetToolTip(btnCopyIdentifier, CtUIHelper.FormatCopyToSelectedItems(Drawing.IdentifierProperty));
        toolTip.SetToolTip(btnCopyLabel, CtUIHelper.FormatCopyToSelectedItems(Drawing.LabelProperty));
        toolTip.SetToolTip(btnCopyMultilineText, CtUIHelper.FormatCopyToSelectedItems(Drawing.MultilineTextProperty));
        toolTip.SetToolTip(btnCopyRemark, CtUIHelper.FormatCopyToSelectedItems(Drawing.RemarkProperty));
        toolTip.SetToolTip(btnCopySubject, CtUIHelper.FormatCopyToSelectedItems(Drawing.SubjectProperty));
        toolTip.SetToolTip(btnCopyWorkflowStatus, CtUIHelper.FormatCopyToSelectedItems(Drawing.WorkflowStatusProperty));

        //Revisions  
        toolTip.SetToolTip(btnCopyRevAlternativeCode, FormatCopyRevisionToSelectedDrawings(DrawingRevision.AlternativeCodeProperty));
        // Each revision tooltip inserts the property's FriendlyName into the resource text.
        toolTip.SetToolTip(btnCopyRevAsBuilt, FormatCopyRevisionToSelectedDrawings(DrawingRevision.AsBuiltProperty));
        toolTip.SetToolTip(btnCopyRevIsPublicIssue, FormatCopyRevisionToSelectedDrawings(DrawingRevision.IsPublicIssueProperty));
        toolTip.SetToolTip(btnCopyRevStatus, FormatCopyRevisionToSelectedDrawings(DrawingRevision.StatusProperty));
        toolTip.SetToolTip(btnCopyRevDescription, FormatCopyRevisionToSelectedDrawings(DrawingRevision.DescriptionProperty));
        toolTip.SetToolTip(btnCopyRevIssueDrawnBy, FormatCopyRevisionToSelectedDrawings(DrawingRevision.IssueDrawnByProperty));
        toolTip.SetToolTip(btnCopyRevIssueCheckedBy, FormatCopyRevisionToSelectedDrawings(DrawingRevision.IssueCheckedByProperty));
        toolTip.SetToolTip(btnCopyRevIssueApprovedBy, FormatCopyRevisionToSelectedDrawings(DrawingRevision.IssueApprovedByProperty));
        toolTip.SetToolTip(btnCopyRevIssueVerifiedBy, FormatCopyRevisionToSelectedDrawings(DrawingRevision.IssueVerifiedByProperty));
        toolTip.SetToolTip(btnCopyRevDate, FormatCopyRevisionToSelectedDrawings(DrawingRevision.DateProperty));
        toolTip.SetToolTip(btnCopyRevTags, FormatCopyRevisionToSelectedDrawings(DrawingRevision.TagsProperty));
        toolTip.SetToolTip(btnCopyRevNotes, FormatCopyRevisionToSelectedDrawings(DrawingRevision.NotesProperty));

        //Error Icon Padding
        int iconPadding = btnCopyCategory.Width;
        // The icon is pushed out by one copy-button width so it sits past the copy button next to
        // the field instead of covering it. For example, with a 24-pixel copy button the icon
        // appears 24 pixels beyond the control's right edge.
        errorProvider.SetIconPadding(txtAlternativeNumber, iconPadding);
        errorProvider.SetIconPadding(txtTitle1, iconPadding);
        errorProvider.SetIconPadding(txtTitle2, iconPadding);
        // Title3 and Title4 also have a generate-numbers button beside them, so that width is
        // added. For example, 24 + 30 gives a 54-pixel offset.
        errorProvider.SetIconPadding(cboTitle3, iconPadding + btnGenerateTitle3Numbers.Width);
        errorProvider.SetIconPadding(cboTitle4, iconPadding + btnGenerateTitle4Numbers.Width);
        errorProvider.SetIconPadding(ctlSheetTotal, iconPadding);
        errorProvider.SetIconPadding(cboDrawingType, iconPadding);
        errorProvider.SetIconPadding(txtScaleFactor, iconPadding);
        errorProvider.SetIconPadding(cboClassification, iconPadding);
        errorProvider.SetIconPadding(cboClient, iconPadding);
        errorProvider.SetIconPadding(cboComment, iconPadding);
        errorProvider.SetIconPadding(cboDescription, iconPadding);
        errorProvider.SetIconPadding(cboIdentifier, iconPadding);
        errorProvider.SetIconPadding(cboLabel, iconPadding);
        errorProvider.SetIconPadding(txtMultilineText, iconPadding);
        errorProvider.SetIconPadding(cboRemark, iconPadding);
        errorProvider.SetIconPadding(cboSubject, iconPadding);
        errorProvider.SetIconPadding(cboWorkflowStatus, iconPadding);
        errorProvider.SetIconPadding(txtRevAlternativeCode, iconPadding);
        errorProvider.SetIconPadding(chkRevAsBuilt, iconPadding);
        errorProvider.SetIconPadding(chkRevIsPublicIssue, iconPadding);
        errorProvider.SetIconPadding(cboRevStatus, iconPadding);
        errorProvider.SetIconPadding(cboRevDescription, iconPadding);
        errorProvider.SetIconPadding(txtRevIssueDrawnBy, iconPadding);
        errorProvider.SetIconPadding(txtRevIssueCheckedBy, iconPadding);
        errorProvider.SetIconPadding(txtRevIssueApprovedBy, iconPadding);
        errorProvider.SetIconPadding(txtRevIssueVerifiedBy, iconPadding);
        errorProvider.SetIconPadding(ctlRevDate, iconPadding);
        errorProvider.SetIconPadding(txtRevNotes, iconPadding);
        // Hidden again after padding is set in this mode.
        errorProvider.HideIcon(cboScaleFactor);
      }
      
      // Visibility is assigned outside the if, so a call with showCopyButtons false actively hides
      // every copy button. The generate-alternative-numbers button follows the same flag, although
      // it gets no tooltip above.
      btnCopyCategory.Visible = showCopyButtons;
      btnCopyAlternativeNumber.Visible = showCopyButtons;
      btnGenerateAlternativeNumbers.Visible = showCopyButtons;
      btnCopyTitle1.Visible = showCopyButtons;
      btnCopyTitle2.Visible = showCopyButtons;
      btnCopyTitle3.Visible = showCopyButtons;
      btnCopyTitle4.Visible = showCopyButtons;
      btnCopySheetTotal.Visible = showCopyButtons;
      btnCopyDrawingTypeId.Visible = showCopyButtons;
      btnCopyScaleFactor.Visible = showCopyButtons;
      btnCopyTags.Visible = showCopyButtons;
      btnCopyNotes.Visible = showCopyButtons;
      btnCopyClassification.Visible = showCopyButtons;
      btnCopyClient.Visible = showCopyButtons;
      btnCopyComment.Visible = showCopyButtons;
      btnCopyDescription.Visible = showCopyButtons;
      btnCopyIdentifier.Visible = showCopyButtons;
      btnCopyLabel.Visible = showCopyButtons;
      btnCopyMultilineText.Visible = showCopyButtons;
      btnCopyRemark.Visible = showCopyButtons;
      btnCopySubject.Visible = showCopyButtons;
      btnCopyWorkflowStatus.Visible = showCopyButtons;
      btnCopyRevAlternativeCode.Visible = showCopyButtons;
      btnCopyRevAsBuilt.Visible = showCopyButtons;
      btnCopyRevIsPublicIssue.Visible = showCopyButtons;
      btnCopyRevStatus.Visible = showCopyButtons;
      btnCopyRevDescription.Visible = showCopyButtons;
      btnCopyRevIssueDrawnBy.Visible = showCopyButtons;
      btnCopyRevIssueCheckedBy.Visible = showCopyButtons;
      btnCopyRevIssueApprovedBy.Visible = showCopyButtons;
      btnCopyRevIssueVerifiedBy.Visible = showCopyButtons;
      btnCopyRevDate.Visible = showCopyButtons;
      btnCopyRevTags.Visible = showCopyButtons;
      btnCopyRevNotes.Visible = showCopyButtons;

      // Runs after all bindings exist, so the grid is configured against the already-chained
      // revision source.
      SetUpGridRevisions();

      // Subscribed last, so the handler first fires only after every control and child source is
      // connected to bindObject.
      bindObject.CurrentChanged += OnBindObjectCurrentChanged;
    }

    /// <summary>
    /// Fills the resource format string with the property's FriendlyName as argument {0}, giving
    /// tooltip text naming the revision field being copied; property must not be null.
    /// </summary>
    private static string FormatCopyRevisionToSelectedDrawings(IPropertyInfo property)
    {
      return string.Format(StringsCtw.CopyRevision0ToSelectedDrawings, property.FriendlyName);
    }
  }
}
