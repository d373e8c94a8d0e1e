/*
 * Handles the border form's attribute picking and its issue-line grid. When the multiple-attribute
 * selection form closes with OK, PickAttribute is called on the control for each ticked border
 * field in a fixed order, then on the issue-line controls for each line number. Creating border
 * attributes unbinds the controls and grid and commits m_border before running
 * BorderAttributeCreator, reloads attributes only if that returns OK, and then rebinds in reverse
 * order. The issue-line grid gets explicit columns from BorderIssueLine properties and uses
 * bindIssueLines, the binding source that the picking loop also positions.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Csla;
using RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;

namespace RalnoVel.TelriRex.AutoCAD
{
    public partial class FormBorderEdit : Dravidor.Windows.Csla.FormBaseEdit
    {

        #region Event handling methods.

        /// <summary>
        /// Reacts to the selection form closing; each boolean property of that form decides whether
        /// one matching control on this form calls PickAttribute.
        /// </summary>
        private void OnPickMultipleBorderAttributesFormClosed(object sender, FormClosedEventArgs e)
        {
            // Reads the stored field rather than sender, so nothing happens unless
            // m_formPickMultipleBorderAttributes has been set.
            FormBorderAttributesSelect form = m_formPickMultipleBorderAttributes;
            if (form == null)
                return;
            // Cancel, or any result other than OK, returns before any control is touched.
            if (form.DialogResult != DialogResult.OK)
                return;
            // Hides the selection form before the picks begin.
            form.Hide();
            // Pick border attributes.
            if (form.PaperSize)
                ctlPaperSize.PickAttribute();
            // Each flag maps to exactly one control, and the calls run one after another in this
            // order; fields left unticked are skipped and keep their current values.
            if (form.ProjectNumber)
                ctlProjectNumber.PickAttribute();
            if (form.ProjectAlternativeNumber)
                ctlProjectAlternativeNumber.PickAttribute();
            if (form.ProjectName)
                ctlProjectName.PickAttribute();
            if (form.ProjectInternalName)
                ctlProjectInternalName.PickAttribute();
            if (form.JobNumber)
                ctlJobNumber.PickAttribute();
            if (form.JobAlternativeNumber)
                ctlJobAlternativeNumber.PickAttribute();
            if (form.JobName)
                ctlJobName.PickAttribute();
            if (form.JobInternalName)
                ctlJobInternalName.PickAttribute();
            if (form.JobNumberDashName)
                ctlJobNumberDashName.PickAttribute();
            if (form.DrawingCategory)
                ctlDrawingCategory.PickAttribute();
            if (form.DrawingNumber)
                ctlDrawingNumber.PickAttribute();
            if (form.DrawingAlternativeNumber)
                ctlDrawingAlternativeNumber.PickAttribute();
            if (form.Title1)
                ctlTitle1.PickAttribute();
            if (form.Title2)
                ctlTitle2.PickAttribute();
            if (form.Title3)
                ctlTitle3.PickAttribute();
            if (form.Title4)
                ctlTitle4.PickAttribute();
            if (form.SheetNumber)
                ctlSheetNumber.PickAttribute();
            if (form.SheetTotal)
                ctlSheetTotal.PickAttribute();
            if (form.SheetNSlashM)
                ctlSheetNSlashM.PickAttribute();
            if (form.DrawingType)
                ctlDrawingType.PickAttribute();
            if (form.ScaleFactor)
                ctlScaleFactor.PickAttribute();
            if (form.DrawingNotes)
                ctlDrawingNotes.PickAttribute();
            if (form.DrawnBy)
                ctlDrawnBy.PickAttribute();
            if (form.DrawnDate)
                ctlDrawnDate.PickAttribute();
            if (form.DrawnCertification)
                ctlDrawnCertification.PickAttribute();
            if (form.DrawnSignature)
                ctlDrawnSignature.PickAttribute();
            if (form.CheckedBy)
                ctlCheckedBy.PickAttribute();
            if (form.CheckedDate)
                ctlCheckedDate.PickAttribute();
            if (form.CheckedCertification)
                ctlCheckedCertification.PickAttribute();
            if (form.CheckedSignature)
                ctlCheckedSignature.PickAttribute();
            if (form.ApprovedBy)
                ctlApprovedBy.PickAttribute();
            if (form.ApprovedDate)
                ctlApprovedDate.PickAttribute();
            if (form.ApprovedCertification)
                ctlApprovedCertification.PickAttribute();
            if (form.ApprovedSignature)
                ctlApprovedSignature.PickAttribute();
            if (form.DesignedBy)
                ctlDesignedBy.PickAttribute();
            if (form.DesignedDate)
                ctlDesignedDate.PickAttribute();
            if (form.DesignedCertification)
                ctlDesignedCertification.PickAttribute();
            if (form.DesignedSignature)
                ctlDesignedSignature.PickAttribute();
            if (form.VerifiedBy)
                ctlVerifiedBy.PickAttribute();
            if (form.VerifiedDate)
                ctlVerifiedDate.PickAttribute();
            if (form.VerifiedCertification)
                ctlVerifiedCertification.PickAttribute();
            if (form.VerifiedSignature)
                ctlVerifiedSignature.PickAttribute();
            if (form.DirectedBy)
                ctlDirectedBy.PickAttribute();
            if (form.DirectedDate)
                ctlDirectedDate.PickAttribute();
            if (form.DirectedCertification)
                ctlDirectedCertification.PickAttribute();
            if (form.DirectedSignature)
                ctlDirectedSignature.PickAttribute();
            if (form.AuthorisedBy)
                ctlAuthorisedBy.PickAttribute();
            if (form.AuthorisedDate)
                ctlAuthorisedDate.PickAttribute();
            if (form.AuthorisedCertification)
                ctlAuthorisedCertification.PickAttribute();
            if (form.AuthorisedSignature)
                ctlAuthorisedSignature.PickAttribute();
            if (form.RevisionCode)
                ctlRevisionCode.PickAttribute();
            if (form.RevisionAlternativeCode)
                ctlRevisionAlternativeCode.PickAttribute();
            if (form.RevisionStatus)
                ctlRevisionStatus.PickAttribute();
            if (form.RevisionNotForConstruction)
                ctlRevisionNotForConstruction.PickAttribute();
            if (form.Classification)
                ctlClassification.PickAttribute();
            if (form.Client)
                ctlClient.PickAttribute();
            if (form.Comment)
                ctlComment.PickAttribute();
            if (form.Description)
                ctlDescription.PickAttribute();
            if (form.Identifier)
                ctlIdentifier.PickAttribute();
            if (form.Label)
                ctlLabel.PickAttribute();
            if (form.MultilineText)
                ctlMultilineText.PickAttribute();
            if (form.Remark)
                ctlRemark.PickAttribute();
            if (form.Subject)
                ctlSubject.PickAttribute();
            if (form.WorkflowStatus)
                ctlWorkflowStatus.PickAttribute();
            // The issue-line flags are only checked when at least one issue line was selected on
            // the selection form.
            if (form.IsAnyIssueLineSelected)
            {
                // m_border.IssueLines holds the existing rows, and each loop pass reuses one of
                // them or adds a new row.
                var issueLines = m_border.IssueLines;
                // i is the 1-based line number given to PickAttribute, and index is its 0-based
                // list position. For example, with NumberOfIssueLines = 3 and one existing line, i
                // = 1 reuses row 0, while i = 2 and i = 3 find Count not above index and call
                // AddNew.
                for (int i = 1; i <= form.NumberOfIssueLines; i++)
                {
                int index = i - 1;
                // Create new issue line only if required.
                BorderIssueLine issueLine = issueLines.Count > index ? issueLines[index] :
                    (BorderIssueLine)bindIssueLines.AddNew();
                // Makes this line the current item of bindIssueLines before the ctlIL controls are
                // called for line number i.
                bindIssueLines.SetPosition(issueLine);
                // Each issue-line control receives i, so the same control is reused for every line
                // number.
                if (form.IssueLineRevisionCode)
                    ctlILRevisionCode.PickAttribute(i);
                if (form.IssueLineRevisionAlternativeCode)
                    ctlILRevisionAlternativeCode.PickAttribute(i);
                if (form.IssueLineDescription)
                    ctlILDescription.PickAttribute(i);
                if (form.IssueLineDrawnBy)
                    ctlILDrawnBy.PickAttribute(i);
                if (form.IssueLineCheckedBy)
                    ctlILCheckedBy.PickAttribute(i);
                if (form.IssueLineApprovedBy)
                    ctlILApprovedBy.PickAttribute(i);
                if (form.IssueLineVerifiedBy)
                    ctlILVerifiedBy.PickAttribute(i);
                if (form.IssueLineDate)
                    ctlILDate.PickAttribute(i);
                if (form.IssueLineNotes)
                    ctlILNotes.PickAttribute(i);
                }
                // Mono raises no CurrentChanged for a list's first row, which enables the issue
                // line fields.
                OnBindIssueLinesCurrentChanged(bindIssueLines, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs when the link is clicked. It tears down the bindings, commits m_border, creates the
        /// attributes, and then restores the bindings in reverse order.
        /// </summary>
        private void CreateBorderAttributes(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Can't proceed if the user chooses not to save their changes.
            if (!this.TrySwitchToFile())
                return;

            // List-changed events are switched off and the binding sources unbound before
            // ApplyEdit, so that committing the border does not feed back through the controls.
            SetControlsRaiseListChangedEvents(false);
            UnbindControlBindingSources(true);
            // Detaching the grid keeps it from reacting to issue-line changes while the attributes
            // are created and loaded.
            gridIssueLines.DataSource = null;
            // ApplyEdit commits the pending Csla edit on m_border before the creator reads it.
            m_border.ApplyEdit();

            // This form is passed in along with the border; the returned selection form's
            // DialogResult decides whether anything is reloaded.
            FormBorderAttributesSelect formPickBorderAttributes = BorderAttributeCreator.CreateBorderAttributes(this, m_border);

            // When the result is not OK, LoadAttributes is skipped, but the bindings below are
            // still restored.
            if (formPickBorderAttributes.DialogResult == DialogResult.OK)
                LoadAttributes();

            // Set the grid data source after loading block attributes.
            // This prevents the issue lines from being changed and the save prompt triggered.
            gridIssueLines.DataSource = bindIssueLines;

            // Rebinds the controls first, then turns list-changed events back on, then refreshes
            // the bindings; this mirrors the teardown above.
            BindUI();
            SetControlsRaiseListChangedEvents(true);
            ResetControlBindings();
        }

        #endregion

        #region Methods.

        /// <summary>
        /// Builds the issue-line grid columns by hand from BorderIssueLine property info and binds
        /// the grid to bindIssueLines.
        /// </summary>
        private void SetUpGridColumns()
        {
            Dravidor.Windows.Grid grid = gridIssueLines;
            // BeginInit and EndInit bracket the column and data source setup as one
            // initialisation.
            grid.BeginInit();

            // Columns are added in the order they are displayed, from line number through to
            // notes, and each is kept in a field for later use.
            colLineNumber = grid.AddTextBoxColumn(BorderIssueLine.LineNumberProperty, true);
            colRevisionCode = grid.AddTextBoxColumn(BorderIssueLine.RevisionCodeProperty, true);
            colRevisionAlternativeCode = grid.AddTextBoxColumn(BorderIssueLine.RevisionAlternativeCodeProperty, true);
            colDescription = grid.AddTextBoxColumn(BorderIssueLine.DescriptionProperty, true);
            colDrawnBy = grid.AddTextBoxColumn(BorderIssueLine.DrawnByProperty, true);
            colCheckedBy = grid.AddTextBoxColumn(BorderIssueLine.CheckedByProperty, true);
            colApprovedBy = grid.AddTextBoxColumn(BorderIssueLine.ApprovedByProperty, true);
            colVerifiedBy = grid.AddTextBoxColumn(BorderIssueLine.VerifiedByProperty, true);
            colDate = grid.AddTextBoxColumn(BorderIssueLine.DateProperty, true);
            colNotes = grid.AddTextBoxColumn(BorderIssueLine.NotesProperty, true);
            // A blank fill column is added after the data columns.
            grid.AddBlankFillColumn();

            // Used generated columns.
            grid.AutoGenerateColumns = false;
            // The data source is set only after AutoGenerateColumns is turned off, so only the
            // columns added above appear.
            grid.DataSource = this.bindIssueLines;

            grid.EndInit();
        }

        #endregion

        #region Control life cycle.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call (disposing true), and only
            // if the designer created it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Lets the base form release its own resources on both paths.
            base.Dispose(disposing);
        }
        #endregion
    }
}
