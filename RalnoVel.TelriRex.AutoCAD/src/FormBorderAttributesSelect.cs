/*
 * Dialog of check boxes, one for each border attribute, grouped on tab pages that a page selector
 * on the left switches between. A whole-form select-all box and one select-all box per tab are
 * kept in step with the item boxes. OnCheckStateChanged recomputes every select-all state, and the
 * select-all handlers push a new state down through SelectAllHelper; per-tab and shared flags stop
 * these updates from feeding back into each other. Two static factories set the form up for
 * creating or for picking attributes. After the dialog is shown, the caller reads the boolean
 * properties and NumberOfIssueLines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.AutoCAD
{
	/// <summary>
	/// Form for choosing the attributes to attach to a border.
	/// </summary>
	public class FormBorderAttributesSelect : Dravidor.Windows.Base.FormBaseDialog
	{
		#region Fields

		/// <summary>
		/// This list holds every item check box in tab order: paper size first, then the project,
		/// job, drawing, operator, current revision, custom property and issue line boxes. The
		/// select-all boxes are not in it, so they never reach OnCheckStateChanged. Paper size has
		/// no tab-level select-all and is counted only by chkSelectAll.
		/// </summary>
		private List<CheckBox> m_checkBoxes = new List<CheckBox>();
		/// <summary>
		/// Each per-tab flag is passed by ref to SelectAllHelper for its own tab. One flag per tab
		/// keeps a change on one tab's select-all box from being mistaken for one in progress on
		/// another tab.
		/// </summary>
		private bool m_isChangingSelectAllProject = false;
		private bool m_isChangingSelectAllJob = false;
		private bool m_isChangingSelectAllDrawing = false;
		private bool m_isChangingSelectAllOperators = false;
		private bool m_isChangingSelectAllCurrentRevision = false;
		private bool m_isChangingSelectAllCustomProperties = false;
		/// <summary>
		/// The issue-lines flag covers only the nine issue-line boxes. The line count control is
		/// not in any group.
		/// </summary>
		private bool m_isChangingSelectAllIssueLines = false;
		/// <summary>
		/// This flag is shared by OnCheckStateChanged and OnSelectAllCheckStateChanged. While it is
		/// true, OnCheckStateChanged does nothing.
		/// </summary>
		private bool m_isChangingSelectAll = false;

		#endregion

		#region Constructors

		/// <summary>
		/// Protected constructor; instances are created through the static factory methods.
		/// </summary>
		protected FormBorderAttributesSelect()
		{
			// The controls are created in InitializeComponent. Until it has run, the check box
			// fields and the group properties below would yield nulls.
			this.InitializeComponent();

			// The cast is needed because chkPaperSize is declared as ChkCheckBox and the list
			// holds CheckBox.
			this.m_checkBoxes.Add((CheckBox)this.chkPaperSize);
			// Each AddRange copies box references out of a freshly built group array, so the list
			// is independent of the arrays.
			this.m_checkBoxes.AddRange(this.ProjectCheckBoxes);
			this.m_checkBoxes.AddRange(this.JobCheckBoxes);
			this.m_checkBoxes.AddRange(this.DrawingCheckBoxes);
			this.m_checkBoxes.AddRange(this.OperatorCheckBoxes);
			this.m_checkBoxes.AddRange(this.CurrentRevisionCheckBoxes);
			this.m_checkBoxes.AddRange(this.CustomPropertiesCheckBoxes);
			// The issue-line boxes end the list. ctlNumberOfIssueLines is not a check box, so
			// chkSelectAll never changes the line count.
			this.m_checkBoxes.AddRange(this.IssueLinesCheckBoxes);

			// Only item boxes get this handler. The select-all boxes are wired in
			// InitializeComponent to their own handlers instead.
			foreach (CheckBox checkbox in this.m_checkBoxes)
				checkbox.CheckStateChanged += new System.EventHandler(this.OnCheckStateChanged);
		}

		/// <summary>
		/// The creator form keeps the designer defaults: create caption and instruction, the
		/// visible message about the layer and location, and 8 issue lines.
		/// </summary>
		public static FormBorderAttributesSelect NewAttributesCreatorForm()
		{
			// With no further setup, the caption stays "Create Border Attributes" and the
			// instruction stays "Select the attributes to create", as set in InitializeComponent.
			return new FormBorderAttributesSelect();
		}

		/// <summary>
		/// The picker form reuses the same layout with the picker caption and instruction.
		/// </summary>
		public static FormBorderAttributesSelect NewAttributesPickerForm()
		{
			// Both modes use the same constructor, so the check-box list and the handler wiring
			// are identical in each.
			FormBorderAttributesSelect form = new FormBorderAttributesSelect();

			// The static factory can set private controls such as lblInstruction because it is a
			// member of the same class.
			form.Text = StringsCta.PickBorderAttributesCaption;
			form.lblInstruction.Text = StringsCta.SelectTheAttributesToPickInstruction;
			// The message is hidden because its designer text speaks of attributes being created,
			// which does not apply when picking.
			form.lblMessage.Visible = false;

			// Show a single issue line in the count.
			form.ctlNumberOfIssueLines.Value = 1;

			// The issue-line count shown here is 1, in place of the designer default of 8.
			return form;
		}
		
		#endregion

		#region Event handlers

		/// <summary>
		/// Event handler called when the form is loaded.
		/// </summary>
		/// <param name="e">An EventArgs object containing the event data.</param>
		protected override void OnLoad(System.EventArgs e)
		{
			// base.OnLoad raises Load before any theming below, so Load subscribers see the
			// designer colours.
			base.OnLoad(e);

			// Theme and display-name loading rely on the running application, so they are skipped
			// when the form is opened in the designer.
			if (this.DesignMode)
				return;

			// Set theme color
			this.BackColor = TelriRex.WindowsUI.Properties.UISettings.TryGetThemeColour();
			// Only the left panel is darkened, so the page selector stands apart from the tab
			// pages.
			Dravidor.Windows.ThemeHelper.DarkenBackColor(this.pnlLeft, 3);

			// Set custom property display names
			TelriRex.WindowsUI.CtUIHelper.TryLoadCustomPropertyDisplayNames(this.chkClassification, this.chkClient, this.chkComment, this.chkDescription, this.chkIdentifier, this.chkLabel, this.chkMultilineText, this.chkRemark, this.chkSubject, this.chkWorkflowStatus, false);
		}

		/// <summary>
		/// Event handler for when a check box's check state has changed. If the "Select all" check box is not being changed, check if it should be.
		/// </summary>
		/// <param name="sender">Check box whose check state at the <see cref="OnCheckStateChanged"/> event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains event data.</param>
		private void OnCheckStateChanged(object sender, EventArgs e)
		{
			// Item boxes changed by a whole-form select-all land here one by one. Returning early
			// while that is in progress means the select-all states are worked out once, from the
			// final item states, rather than once per box.
			if (this.m_isChangingSelectAll)
				return;

			// Get correct value for "Select all" checkbox
			this.m_isChangingSelectAll = true;
			// The flag is raised before these assignments because each one fires CheckStateChanged
			// on a select-all box, and the whole-form handler hands this same field to
			// SelectAllHelper. Without it, the recalculated state could be pushed back down onto
			// the item boxes, which would call this method again.
			this.chkSelectAll.CheckState = SelectAllHelper.GetSelectAllCheckState(this.m_checkBoxes.ToArray());
			// Each tab's select-all box is recalculated from its own group, not just the group the
			// changed box belongs to. A change made through chkSelectAll can touch every tab at
			// once.
			this.chkSelectAllProject.CheckState = SelectAllHelper.GetSelectAllCheckState(this.ProjectCheckBoxes);
			// Each group property builds a new array here, so every state is counted from the
			// boxes as they stand at this moment.
			this.chkSelectAllJob.CheckState = SelectAllHelper.GetSelectAllCheckState(this.JobCheckBoxes);
			this.chkSelectAllDrawing.CheckState = SelectAllHelper.GetSelectAllCheckState(this.DrawingCheckBoxes);
			this.chkSelectAllOperators.CheckState = SelectAllHelper.GetSelectAllCheckState(this.OperatorCheckBoxes);
			this.chkSelectAllCurrentRevision.CheckState = SelectAllHelper.GetSelectAllCheckState(this.CurrentRevisionCheckBoxes);
			this.chkSelectAllCustomProperties.CheckState = SelectAllHelper.GetSelectAllCheckState(this.CustomPropertiesCheckBoxes);
			// The issue-line select-all box looks only at the nine boxes and never at
			// ctlNumberOfIssueLines.
			this.chkSelectAllIssueLines.CheckState = SelectAllHelper.GetSelectAllCheckState(this.IssueLinesCheckBoxes);
			// This is reached only if every assignment above returns normally, so the flag is
			// cleared after all eight states have been set.
			this.m_isChangingSelectAll = false;
		}

		#endregion

		#region Select all event handlers

		/// <summary>
		/// Event handler for when the Select all project attributes check state has changed.
		/// </summary>
		/// <param name="sender">Select all check box whose check state at the <see cref="OnSelectAllCheckStateChanged"/> event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains event data.</param>
		private void OnSelectAllProjectCheckStateChanged(object sender, EventArgs e)
		{
			// Passing the flag by ref lets the helper set and clear the field itself.
			// ProjectCheckBoxes gives it the four project boxes only.
			SelectAllHelper.OnSelectAllCheckStateChanged(ref this.m_isChangingSelectAllProject, this.chkSelectAllProject, this.ProjectCheckBoxes);
		}

		/// <summary>
		/// Event handler for when the Select all job attributes check state has changed.
		/// </summary>
		/// <param name="sender">Select all check box whose check state at the <see cref="OnSelectAllCheckStateChanged"/> event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains event data.</param>
		private void OnSelectAllJobCheckStateChanged(object sender, EventArgs e)
		{
			// The same pattern covers the five job boxes.
			SelectAllHelper.OnSelectAllCheckStateChanged(ref this.m_isChangingSelectAllJob, this.chkSelectAllJob, this.JobCheckBoxes);
		}

		/// <summary>
		/// Event handler for when the Select all drawing attributes check state has changed.
		/// </summary>
		/// <param name="sender">Select all check box whose check state at the <see cref="OnSelectAllCheckStateChanged"/> event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains event data.</param>
		private void OnSelectAllDrawingCheckStateChanged(object sender, EventArgs e)
		{
			// The same pattern covers the thirteen drawing boxes.
			SelectAllHelper.OnSelectAllCheckStateChanged(ref this.m_isChangingSelectAllDrawing, this.chkSelectAllDrawing, this.DrawingCheckBoxes);
		}

		/// <summary>
		/// Event handler for when the Select all operator check boxes check state has changed.
		/// </summary>
		/// <param name="sender">Select all check box whose check state at the <see cref="OnSelectAllCheckStateChanged"/> event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains event data.</param>
		private void OnSelectAllOperatorsCheckStateChanged(object sender, EventArgs e)
		{
			// The same pattern covers all twenty-eight operator boxes, four for each of the seven
			// roles.
			SelectAllHelper.OnSelectAllCheckStateChanged(ref this.m_isChangingSelectAllOperators, this.chkSelectAllOperators, this.OperatorCheckBoxes);
		}

		/// <summary>
		/// Event handler for when the Select all current revision attributes check state has changed.
		/// </summary>
		/// <param name="sender">Select all check box whose check state at the <see cref="OnSelectAllCheckStateChanged"/> event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains event data.</param>
		private void OnSelectAllCurrentRevisionCheckStateChanged(object sender, EventArgs e)
		{
			// The same pattern covers the four current-revision boxes.
			SelectAllHelper.OnSelectAllCheckStateChanged(ref this.m_isChangingSelectAllCurrentRevision, this.chkSelectAllCurrentRevision, this.CurrentRevisionCheckBoxes);
		}

		/// <summary>
		/// Event handler for when the Select all custom properties check boxes check state has changed.
		/// </summary>
		/// <param name="sender">Select all check box whose check state at the <see cref="OnSelectAllCheckStateChanged"/> event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains event data.</param>
		private void OnSelectAllCustomPropertiesCheckStateChanged(object sender, EventArgs e)
		{
			// The same pattern covers the ten custom property boxes.
			SelectAllHelper.OnSelectAllCheckStateChanged(ref this.m_isChangingSelectAllCustomProperties, this.chkSelectAllCustomProperties, this.CustomPropertiesCheckBoxes);
		}

		/// <summary>
		/// Event handler for when the Select all issue liness check boxes check state has changed.
		/// </summary>
		/// <param name="sender">Select all check box whose check state at the <see cref="OnSelectAllCheckStateChanged"/> event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains event data.</param>
		private void OnSelectAllIssueLinesCheckStateChanged(object sender, EventArgs e)
		{
			// The same pattern covers the nine issue-line boxes. ctlNumberOfIssueLines stays as it
			// is.
			SelectAllHelper.OnSelectAllCheckStateChanged(ref this.m_isChangingSelectAllIssueLines, this.chkSelectAllIssueLines, this.IssueLinesCheckBoxes);
		}

		/// <summary>
		/// Event handler called when the select all check box's change state has changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnSelectAllCheckStateChanged(object sender, EventArgs e)
		{
			// ToArray builds a new array on each call, so this covers the list as it stands when
			// the event fires. That list includes chkPaperSize.
			SelectAllHelper.OnSelectAllCheckStateChanged(ref this.m_isChangingSelectAll, this.chkSelectAll, this.m_checkBoxes.ToArray());
			// Work out every select-all state once from the final item states. When this handler
			// runs inside OnCheckStateChanged the shared flag is set, so the call returns at once.
			this.OnCheckStateChanged(sender, e);
		}

		#endregion

		#region Properties

		/// <summary>
		/// These group properties build a new array on every access, so two calls never return the
		/// same array instance. The element order matches the TabIndex order on each tab. A box
		/// added to a tab must be listed here, or its tab select-all and chkSelectAll will ignore
		/// it.
		/// </summary>
		private System.Windows.Forms.CheckBox[] ProjectCheckBoxes { get { return new CheckBox[] { this.chkProjectNumber, this.chkProjectAlternativeNumber, this.chkProjectName, this.chkProjectInternalName }; } }
		/// <summary>
		/// Five boxes. chkJobNumberDashName is last, matching its TabIndex of 5.
		/// </summary>
		private System.Windows.Forms.CheckBox[] JobCheckBoxes { get { return new CheckBox[] { this.chkJobNumber, this.chkJobAlternativeNumber, this.chkJobName, this.chkJobInternalName, this.chkJobNumberDashName }; } }
		/// <summary>
		/// Thirteen boxes, in the order of TabIndex 1 to 13 on the drawing tab.
		/// </summary>
		private System.Windows.Forms.CheckBox[] DrawingCheckBoxes { get { return new CheckBox[] { this.chkDrawingCategory, this.chkDrawingNumber, this.chkDrawingAlternativeNumber, this.chkTitle1, this.chkTitle2, this.chkTitle3, this.chkTitle4, this.chkSheetNumber, this.chkSheetTotal, this.chkSheetNSlashM, this.chkDrawingType, this.chkScaleFactor, this.chkDrawingNotes }; } }
		/// <summary>
		/// Twenty-eight boxes: for each role, name, date, certification and signature. The role
		/// heading labels are not check boxes and are left out.
		/// </summary>
		private System.Windows.Forms.CheckBox[] OperatorCheckBoxes { get { return new CheckBox[] { this.chkDrawnBy, this.chkDrawnDate, this.chkDrawnCertification, this.chkDrawnSignature, this.chkCheckedBy, this.chkCheckedDate, this.chkCheckedCertification, this.chkCheckedSignature, this.chkApprovedBy, this.chkApprovedDate, this.chkApprovedCertification, this.chkApprovedSignature, this.chkDesignedBy, this.chkDesignedDate, this.chkDesignedCertification, this.chkDesignedSignature, this.chkVerifiedBy, this.chkVerifiedDate, this.chkVerifiedCertification, this.chkVerifiedSignature, this.chkDirectedBy, this.chkDirectedDate, this.chkDirectedCertification, this.chkDirectedSignature, this.chkAuthorisedBy, this.chkAuthorisedDate, this.chkAuthorisedCertification, this.chkAuthorisedSignature }; } }
		/// <summary>
		/// Four boxes, in the order of TabIndex 1 to 4.
		/// </summary>
		private System.Windows.Forms.CheckBox[] CurrentRevisionCheckBoxes { get { return new CheckBox[] { this.chkRevisionCode, this.chkRevisionAlternativeCode, this.chkRevisionStatus, this.chkRevisionNotForConstruction }; } }
		/// <summary>
		/// This order must stay the same as the argument order passed to
		/// TryLoadCustomPropertyDisplayNames in OnLoad.
		/// </summary>
		private System.Windows.Forms.CheckBox[] CustomPropertiesCheckBoxes { get { return new CheckBox[] { this.chkClassification, this.chkClient, this.chkComment, this.chkDescription, this.chkIdentifier, this.chkLabel, this.chkMultilineText, this.chkRemark, this.chkSubject, this.chkWorkflowStatus }; } }
		/// <summary>
		/// Nine boxes, with TabIndex 3 to 11. The label, the line count control and the tab's
		/// select-all box take TabIndex 0 to 2.
		/// </summary>
		private System.Windows.Forms.CheckBox[] IssueLinesCheckBoxes { get { return new CheckBox[] { this.chkIssueLineRevisionCode, this.chkIssueLineRevisionAlternativeCode, this.chkIssueLineDescription, this.chkIssueLineDrawnBy, this.chkIssueLineCheckedBy, this.chkIssueLineApprovedBy, this.chkIssueLineVerifiedBy, this.chkIssueLineDate, this.chkIssueLineNotes }; } }


		/// <summary>
		/// The public flags below read the live Checked state, so callers should read them after
		/// the dialog closes and before it is disposed.
		/// </summary>
		public bool PaperSize { get { return this.chkPaperSize.Checked; } }

		/// <summary>
		/// Project flags, in the same order as ProjectCheckBoxes.
		/// </summary>
		public bool ProjectNumber { get { return this.chkProjectNumber.Checked; } }
		public bool ProjectAlternativeNumber { get { return this.chkProjectAlternativeNumber.Checked; } }
		public bool ProjectName { get { return this.chkProjectName.Checked; } }
		public bool ProjectInternalName { get { return this.chkProjectInternalName.Checked; } }

		/// <summary>
		/// Job flags. JobNumberDashName is a separate box, independent of JobNumber and JobName.
		/// </summary>
		public bool JobNumber { get { return this.chkJobNumber.Checked; } }
		public bool JobAlternativeNumber { get { return this.chkJobAlternativeNumber.Checked; } }
		public bool JobName { get { return this.chkJobName.Checked; } }
		public bool JobInternalName { get { return this.chkJobInternalName.Checked; } }
		public bool JobNumberDashName { get { return this.chkJobNumberDashName.Checked; } }

		/// <summary>
		/// Drawing flags. SheetNSlashM is a separate box, independent of SheetNumber and
		/// SheetTotal.
		/// </summary>
		public bool DrawingCategory { get { return this.chkDrawingCategory.Checked; } }
		public bool DrawingNumber { get { return this.chkDrawingNumber.Checked; } }
		public bool DrawingAlternativeNumber { get { return this.chkDrawingAlternativeNumber.Checked; } }
		public bool Title1 { get { return this.chkTitle1.Checked; } }
		public bool Title2 { get { return this.chkTitle2.Checked; } }
		public bool Title3 { get { return this.chkTitle3.Checked; } }
		public bool Title4 { get { return this.chkTitle4.Checked; } }
		public bool SheetNumber { get { return this.chkSheetNumber.Checked; } }
		public bool SheetTotal { get { return this.chkSheetTotal.Checked; } }
		public bool SheetNSlashM { get { return this.chkSheetNSlashM.Checked; } }
		public bool DrawingType { get { return this.chkDrawingType.Checked; } }
		public bool ScaleFactor { get { return this.chkScaleFactor.Checked; } }
		public bool DrawingNotes { get { return this.chkDrawingNotes.Checked; } }

		/// <summary>
		/// Operator flags, grouped by role in the order name, date, certification, signature.
		/// </summary>
		public bool DrawnBy { get { return this.chkDrawnBy.Checked; } }
		public bool DrawnDate { get { return this.chkDrawnDate.Checked; } }
		public bool DrawnCertification { get { return this.chkDrawnCertification.Checked; } }
		public bool DrawnSignature { get { return this.chkDrawnSignature.Checked; } }
		public bool CheckedBy { get { return this.chkCheckedBy.Checked; } }
		public bool CheckedDate { get { return this.chkCheckedDate.Checked; } }
		public bool CheckedCertification { get { return this.chkCheckedCertification.Checked; } }
		public bool CheckedSignature { get { return this.chkCheckedSignature.Checked; } }
		public bool ApprovedBy { get { return this.chkApprovedBy.Checked; } }
		public bool ApprovedDate { get { return this.chkApprovedDate.Checked; } }
		public bool ApprovedCertification { get { return this.chkApprovedCertification.Checked; } }
		public bool ApprovedSignature { get { return this.chkApprovedSignature.Checked; } }
		public bool DesignedBy { get { return this.chkDesignedBy.Checked; } }
		public bool DesignedDate { get { return this.chkDesignedDate.Checked; } }
		public bool DesignedCertification { get { return this.chkDesignedCertification.Checked; } }
		public bool DesignedSignature { get { return this.chkDesignedSignature.Checked; } }
		public bool VerifiedBy { get { return this.chkVerifiedBy.Checked; } }
		public bool VerifiedDate { get { return this.chkVerifiedDate.Checked; } }
		public bool VerifiedCertification { get { return this.chkVerifiedCertification.Checked; } }
		public bool VerifiedSignature { get { return this.chkVerifiedSignature.Checked; } }
		public bool DirectedBy { get { return this.chkDirectedBy.Checked; } }
		public bool DirectedDate { get { return this.chkDirectedDate.Checked; } }
		public bool DirectedCertification { get { return this.chkDirectedCertification.Checked; } }
		public bool DirectedSignature { get { return this.chkDirectedSignature.Checked; } }
		public bool AuthorisedBy { get { return this.chkAuthorisedBy.Checked; } }
		public bool AuthorisedDate { get { return this.chkAuthorisedDate.Checked; } }
		public bool AuthorisedCertification { get { return this.chkAuthorisedCertification.Checked; } }
		public bool AuthorisedSignature { get { return this.chkAuthorisedSignature.Checked; } }

		/// <summary>
		/// Current revision flags. These are separate from the issue-line revision flags further
		/// down.
		/// </summary>
		public bool RevisionCode { get { return this.chkRevisionCode.Checked; } }
		public bool RevisionAlternativeCode { get { return this.chkRevisionAlternativeCode.Checked; } }
		public bool RevisionStatus { get { return this.chkRevisionStatus.Checked; } }
		public bool RevisionNotForConstruction { get { return this.chkRevisionNotForConstruction.Checked; } }

		/// <summary>
		/// Custom property flags. These boxes' captions may be replaced in OnLoad, but the property
		/// names stay fixed.
		/// </summary>
		public bool Classification { get { return this.chkClassification.Checked; } }
		public bool Client { get { return this.chkClient.Checked; } }
		public bool Comment { get { return this.chkComment.Checked; } }
		public bool Description { get { return this.chkDescription.Checked; } }
		public bool Identifier { get { return this.chkIdentifier.Checked; } }
		public bool Label { get { return this.chkLabel.Checked; } }
		public bool MultilineText { get { return this.chkMultilineText.Checked; } }
		public bool Remark { get { return this.chkRemark.Checked; } }
		public bool Subject { get { return this.chkSubject.Checked; } }
		public bool WorkflowStatus { get { return this.chkWorkflowStatus.Checked; } }

		/// <summary>
		/// Issue-line flags, each read from its own box. IsAnyIssueLineSelected below combines all
		/// nine.
		/// </summary>
		public bool IssueLineRevisionCode { get { return this.chkIssueLineRevisionCode.Checked; } }
		public bool IssueLineRevisionAlternativeCode { get { return this.chkIssueLineRevisionAlternativeCode.Checked; } }
		public bool IssueLineDescription { get { return this.chkIssueLineDescription.Checked; } }
		public bool IssueLineDrawnBy { get { return this.chkIssueLineDrawnBy.Checked; } }
		public bool IssueLineCheckedBy { get { return this.chkIssueLineCheckedBy.Checked; } }
		public bool IssueLineApprovedBy { get { return this.chkIssueLineApprovedBy.Checked; } }
		public bool IssueLineVerifiedBy { get { return this.chkIssueLineVerifiedBy.Checked; } }
		public bool IssueLineDate { get { return this.chkIssueLineDate.Checked; } }
		public bool IssueLineNotes { get { return this.chkIssueLineNotes.Checked; } }

		/// <summary>
		/// The control's Value is a decimal. The cast drops any fractional part, for example 3.7
		/// becomes 3. The designer default is 8, and the picker factory sets it to 1.
		/// </summary>
		public int NumberOfIssueLines { get { return (int)this.ctlNumberOfIssueLines.Value; } }

		/// <summary>
		/// This looks only at the nine issue-line boxes. It is true even when NumberOfIssueLines is
		/// 0.
		/// </summary>
		public bool IsAnyIssueLineSelected { get { return this.IssueLineRevisionCode || this.IssueLineRevisionAlternativeCode || this.IssueLineDescription || this.IssueLineDrawnBy || this.IssueLineCheckedBy || this.IssueLineApprovedBy || this.IssueLineVerifiedBy || this.IssueLineDate || this.IssueLineNotes; } }

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// This container owns toolTip, which is created with it in InitializeComponent, and is
		/// disposed with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// This is the only box on tabBorder, and that page has no tab-level select-all box.
		/// </summary>
		private System.Windows.Forms.ChkCheckBox chkPaperSize;
		/// <summary>
		/// The page tabs are not shown. Pages are switched through tabControlPageSelector, whose
		/// TabControl is set to this control in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.TabControlWithoutTabs tabs;
		private System.Windows.Forms.TabPage tabBorder;
		private System.Windows.Forms.TabPage tabProject;
		private System.Windows.Forms.ChkCheckBox chkProjectNumber;
		private System.Windows.Forms.ChkCheckBox chkProjectAlternativeNumber;
		private System.Windows.Forms.ChkCheckBox chkProjectName;
		private System.Windows.Forms.ChkCheckBox chkProjectInternalName;
		private System.Windows.Forms.TabPage tabJob;
		private System.Windows.Forms.ChkCheckBox chkJobNumberDashName;
		private System.Windows.Forms.ChkCheckBox chkJobInternalName;
		private System.Windows.Forms.ChkCheckBox chkJobNumber;
		private System.Windows.Forms.ChkCheckBox chkJobName;
		private System.Windows.Forms.ChkCheckBox chkJobAlternativeNumber;
		private System.Windows.Forms.TabPage tabDrawing;
		private System.Windows.Forms.ChkCheckBox chkDrawingCategory;
		private System.Windows.Forms.ChkCheckBox chkDrawingNumber;
		private System.Windows.Forms.ChkCheckBox chkDrawingNotes;
		private System.Windows.Forms.ChkCheckBox chkScaleFactor;
		private System.Windows.Forms.ChkCheckBox chkDrawingType;
		private System.Windows.Forms.ChkCheckBox chkSheetTotal;
		private System.Windows.Forms.ChkCheckBox chkSheetNumber;
		private System.Windows.Forms.ChkCheckBox chkTitle4;
		private System.Windows.Forms.ChkCheckBox chkTitle3;
		private System.Windows.Forms.ChkCheckBox chkTitle2;
		private System.Windows.Forms.ChkCheckBox chkTitle1;
		private System.Windows.Forms.ChkCheckBox chkDrawingAlternativeNumber;
		/// <summary>
		/// AutoScroll is on for this page because its boxes go down to a y position of 895 while
		/// the page is 269 high.
		/// </summary>
		private System.Windows.Forms.TabPage tabOperators;
		private System.Windows.Forms.LblHeadingSml lblDrawnBy;
		private System.Windows.Forms.ChkCheckBox chkDrawnSignature;
		private System.Windows.Forms.ChkCheckBox chkDrawnCertification;
		private System.Windows.Forms.ChkCheckBox chkDrawnDate;
		private System.Windows.Forms.ChkCheckBox chkDrawnBy;
		private System.Windows.Forms.LblHeadingSml lblCheckedBy;
		private System.Windows.Forms.ChkCheckBox chkCheckedSignature;
		private System.Windows.Forms.ChkCheckBox chkCheckedCertification;
		private System.Windows.Forms.ChkCheckBox chkCheckedDate;
		private System.Windows.Forms.ChkCheckBox chkCheckedBy;
		private System.Windows.Forms.LblHeadingSml lblApprovedBy;
		private System.Windows.Forms.ChkCheckBox chkApprovedSignature;
		private System.Windows.Forms.ChkCheckBox chkApprovedCertification;
		private System.Windows.Forms.ChkCheckBox chkApprovedDate;
		private System.Windows.Forms.ChkCheckBox chkApprovedBy;
		private System.Windows.Forms.LblHeadingSml lblDesignedBy;
		private System.Windows.Forms.ChkCheckBox chkDesignedSignature;
		private System.Windows.Forms.ChkCheckBox chkDesignedCertification;
		private System.Windows.Forms.ChkCheckBox chkDesignedDate;
		private System.Windows.Forms.ChkCheckBox chkDesignedBy;
		private System.Windows.Forms.LblHeadingSml lblVerifiedBy;
		private System.Windows.Forms.ChkCheckBox chkVerifiedSignature;
		private System.Windows.Forms.ChkCheckBox chkVerifiedCertification;
		private System.Windows.Forms.ChkCheckBox chkVerifiedDate;
		private System.Windows.Forms.ChkCheckBox chkVerifiedBy;
		private System.Windows.Forms.LblHeadingSml lblDirectedBy;
		private System.Windows.Forms.ChkCheckBox chkDirectedSignature;
		private System.Windows.Forms.ChkCheckBox chkDirectedCertification;
		private System.Windows.Forms.ChkCheckBox chkDirectedDate;
		private System.Windows.Forms.ChkCheckBox chkDirectedBy;
		private System.Windows.Forms.LblHeadingSml lblAuthorisedBy;
		private System.Windows.Forms.ChkCheckBox chkAuthorisedSignature;
		private System.Windows.Forms.ChkCheckBox chkAuthorisedCertification;
		private System.Windows.Forms.ChkCheckBox chkAuthorisedDate;
		private System.Windows.Forms.ChkCheckBox chkAuthorisedBy;
		private System.Windows.Forms.TabPage tabCurrentRevision;
		private System.Windows.Forms.ChkCheckBox chkRevisionNotForConstruction;
		private System.Windows.Forms.ChkCheckBox chkRevisionStatus;
		private System.Windows.Forms.ChkCheckBox chkRevisionAlternativeCode;
		private System.Windows.Forms.ChkCheckBox chkRevisionCode;
		/// <summary>
		/// The line count control and its label sit at the top of this page, so its select-all box
		/// is placed lower down, at y 35.
		/// </summary>
		private System.Windows.Forms.TabPage tabIssueLines;
		private System.Windows.Forms.LblLabel lblNumberOfIssueLines;
		/// <summary>
		/// The designer sets this control's initial Value to 8. The numeric range comes from the
		/// control's own defaults.
		/// </summary>
		private System.Windows.Forms.CtlNumericUpDownDisplayValue ctlNumberOfIssueLines;
		private System.Windows.Forms.ChkCheckBox chkIssueLineNotes;
		private System.Windows.Forms.ChkCheckBox chkIssueLineDate;
		private System.Windows.Forms.ChkCheckBox chkIssueLineVerifiedBy;
		private System.Windows.Forms.ChkCheckBox chkIssueLineApprovedBy;
		private System.Windows.Forms.ChkCheckBox chkIssueLineCheckedBy;
		private System.Windows.Forms.ChkCheckBox chkIssueLineDrawnBy;
		private System.Windows.Forms.ChkCheckBox chkIssueLineDescription;
		private System.Windows.Forms.ChkCheckBox chkIssueLineRevisionAlternativeCode;
		private System.Windows.Forms.ChkCheckBox chkIssueLineRevisionCode;
		private System.Windows.Forms.ChkCheckBox chkSheetNSlashM;
		private System.Windows.Forms.TabPage tabCustomProperties;
		private System.Windows.Forms.ChkCheckBox chkWorkflowStatus;
		private System.Windows.Forms.ChkCheckBox chkSubject;
		private System.Windows.Forms.ChkCheckBox chkRemark;
		private System.Windows.Forms.ChkCheckBox chkMultilineText;
		private System.Windows.Forms.ChkCheckBox chkLabel;
		private System.Windows.Forms.ChkCheckBox chkIdentifier;
		private System.Windows.Forms.ChkCheckBox chkDescription;
		private System.Windows.Forms.ChkCheckBox chkComment;
		private System.Windows.Forms.ChkCheckBox chkClient;
		private System.Windows.Forms.ChkCheckBox chkClassification;
		private System.Windows.Forms.Panel pnlMiddle;
		/// <summary>
		/// OnLoad darkens this panel, which holds the page selector.
		/// </summary>
		private System.Windows.Forms.Panel pnlLeft;
		/// <summary>
		/// Docked to fill pnlLeft, it lists the pages of tabs as selectable entries, with the left
		/// padding set in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.TabControlPageSelector tabControlPageSelector;
		private System.Windows.Forms.LblLine lblLineLeft;
		private System.Windows.Forms.Panel pnlTop;
		/// <summary>
		/// The picker factory replaces this text. The creator form keeps the designer text.
		/// </summary>
		private System.Windows.Forms.LblHeadingMed lblInstruction;
		/// <summary>
		/// This box lives in the base dialog's bottom panel rather than on a tab, so it stays
		/// visible whichever page is selected.
		/// </summary>
		private System.Windows.Forms.ChkCheckBox chkSelectAll;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Shown in the creator form and hidden in the picker form.
		/// </summary>
		private System.Windows.Forms.LblLabel lblMessage;
		private System.Windows.Forms.Panel pnlTabs;
		private System.Windows.Forms.LblLine lblLineBottom;
		private System.Windows.Forms.LblLine lblLineTop;
		/// <summary>
		/// Each per-tab select-all box sits at the top of its page with TabIndex 0, except the
		/// issue-lines box, which has TabIndex 2.
		/// </summary>
		private System.Windows.Forms.ChkCheckBox chkSelectAllOperators;
		private System.Windows.Forms.ChkCheckBox chkSelectAllProject;
		private System.Windows.Forms.ChkCheckBox chkSelectAllJob;
		private System.Windows.Forms.ChkCheckBox chkSelectAllDrawing;
		private System.Windows.Forms.ChkCheckBox chkSelectAllCurrentRevision;
		private System.Windows.Forms.ChkCheckBox chkSelectAllCustomProperties;
		private System.Windows.Forms.ChkCheckBox chkSelectAllIssueLines;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// This disposes only the component container. The controls themselves are released by
			// base.Dispose.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			// base.Dispose runs last, after the container and whatever the value of disposing.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every control, then places the item boxes on their pages and connects only the
		/// select-all boxes to handlers, leaving item boxes to the constructor. pnlMain and
		/// pnlBottomBaseDialog are not declared in this class and come from FormBaseDialog. The
		/// line count gets its starting Value of 8 between BeginInit and EndInit. Every
		/// SuspendLayout has a matching ResumeLayout at the end, so layout runs once the controls
		/// are complete.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.chkPaperSize = new System.Windows.Forms.ChkCheckBox();
			this.tabs = new System.Windows.Forms.TabControlWithoutTabs();
			this.tabBorder = new System.Windows.Forms.TabPage();
			this.tabProject = new System.Windows.Forms.TabPage();
			this.chkSelectAllProject = new System.Windows.Forms.ChkCheckBox();
			this.chkProjectNumber = new System.Windows.Forms.ChkCheckBox();
			this.chkProjectAlternativeNumber = new System.Windows.Forms.ChkCheckBox();
			this.chkProjectName = new System.Windows.Forms.ChkCheckBox();
			this.chkProjectInternalName = new System.Windows.Forms.ChkCheckBox();
			this.tabJob = new System.Windows.Forms.TabPage();
			this.chkSelectAllJob = new System.Windows.Forms.ChkCheckBox();
			this.chkJobNumberDashName = new System.Windows.Forms.ChkCheckBox();
			this.chkJobInternalName = new System.Windows.Forms.ChkCheckBox();
			this.chkJobNumber = new System.Windows.Forms.ChkCheckBox();
			this.chkJobName = new System.Windows.Forms.ChkCheckBox();
			this.chkJobAlternativeNumber = new System.Windows.Forms.ChkCheckBox();
			this.tabDrawing = new System.Windows.Forms.TabPage();
			this.chkSelectAllDrawing = new System.Windows.Forms.ChkCheckBox();
			this.chkSheetNSlashM = new System.Windows.Forms.ChkCheckBox();
			this.chkDrawingNotes = new System.Windows.Forms.ChkCheckBox();
			this.chkScaleFactor = new System.Windows.Forms.ChkCheckBox();
			this.chkDrawingType = new System.Windows.Forms.ChkCheckBox();
			this.chkSheetTotal = new System.Windows.Forms.ChkCheckBox();
			this.chkSheetNumber = new System.Windows.Forms.ChkCheckBox();
			this.chkTitle4 = new System.Windows.Forms.ChkCheckBox();
			this.chkTitle3 = new System.Windows.Forms.ChkCheckBox();
			this.chkTitle2 = new System.Windows.Forms.ChkCheckBox();
			this.chkTitle1 = new System.Windows.Forms.ChkCheckBox();
			this.chkDrawingAlternativeNumber = new System.Windows.Forms.ChkCheckBox();
			this.chkDrawingNumber = new System.Windows.Forms.ChkCheckBox();
			this.chkDrawingCategory = new System.Windows.Forms.ChkCheckBox();
			this.tabOperators = new System.Windows.Forms.TabPage();
			this.chkSelectAllOperators = new System.Windows.Forms.ChkCheckBox();
			this.chkAuthorisedSignature = new System.Windows.Forms.ChkCheckBox();
			this.chkAuthorisedCertification = new System.Windows.Forms.ChkCheckBox();
			this.chkAuthorisedDate = new System.Windows.Forms.ChkCheckBox();
			this.chkAuthorisedBy = new System.Windows.Forms.ChkCheckBox();
			this.lblAuthorisedBy = new System.Windows.Forms.LblHeadingSml();
			this.chkDirectedSignature = new System.Windows.Forms.ChkCheckBox();
			this.chkDirectedCertification = new System.Windows.Forms.ChkCheckBox();
			this.chkDirectedDate = new System.Windows.Forms.ChkCheckBox();
			this.chkDirectedBy = new System.Windows.Forms.ChkCheckBox();
			this.lblDirectedBy = new System.Windows.Forms.LblHeadingSml();
			this.chkVerifiedSignature = new System.Windows.Forms.ChkCheckBox();
			this.chkVerifiedCertification = new System.Windows.Forms.ChkCheckBox();
			this.chkVerifiedDate = new System.Windows.Forms.ChkCheckBox();
			this.chkVerifiedBy = new System.Windows.Forms.ChkCheckBox();
			this.lblVerifiedBy = new System.Windows.Forms.LblHeadingSml();
			this.chkDesignedSignature = new System.Windows.Forms.ChkCheckBox();
			this.chkDesignedCertification = new System.Windows.Forms.ChkCheckBox();
			this.chkDesignedDate = new System.Windows.Forms.ChkCheckBox();
			this.chkDesignedBy = new System.Windows.Forms.ChkCheckBox();
			this.lblDesignedBy = new System.Windows.Forms.LblHeadingSml();
			this.chkApprovedSignature = new System.Windows.Forms.ChkCheckBox();
			this.chkApprovedCertification = new System.Windows.Forms.ChkCheckBox();
			this.chkApprovedDate = new System.Windows.Forms.ChkCheckBox();
			this.chkApprovedBy = new System.Windows.Forms.ChkCheckBox();
			this.lblApprovedBy = new System.Windows.Forms.LblHeadingSml();
			this.chkCheckedSignature = new System.Windows.Forms.ChkCheckBox();
			this.chkCheckedCertification = new System.Windows.Forms.ChkCheckBox();
			this.chkCheckedDate = new System.Windows.Forms.ChkCheckBox();
			this.chkCheckedBy = new System.Windows.Forms.ChkCheckBox();
			this.lblCheckedBy = new System.Windows.Forms.LblHeadingSml();
			this.chkDrawnSignature = new System.Windows.Forms.ChkCheckBox();
			this.chkDrawnCertification = new System.Windows.Forms.ChkCheckBox();
			this.chkDrawnDate = new System.Windows.Forms.ChkCheckBox();
			this.chkDrawnBy = new System.Windows.Forms.ChkCheckBox();
			this.lblDrawnBy = new System.Windows.Forms.LblHeadingSml();
			this.tabCurrentRevision = new System.Windows.Forms.TabPage();
			this.chkSelectAllCurrentRevision = new System.Windows.Forms.ChkCheckBox();
			this.chkRevisionNotForConstruction = new System.Windows.Forms.ChkCheckBox();
			this.chkRevisionStatus = new System.Windows.Forms.ChkCheckBox();
			this.chkRevisionAlternativeCode = new System.Windows.Forms.ChkCheckBox();
			this.chkRevisionCode = new System.Windows.Forms.ChkCheckBox();
			this.tabCustomProperties = new System.Windows.Forms.TabPage();
			this.chkSelectAllCustomProperties = new System.Windows.Forms.ChkCheckBox();
			this.chkWorkflowStatus = new System.Windows.Forms.ChkCheckBox();
			this.chkSubject = new System.Windows.Forms.ChkCheckBox();
			this.chkRemark = new System.Windows.Forms.ChkCheckBox();
			this.chkMultilineText = new System.Windows.Forms.ChkCheckBox();
			this.chkLabel = new System.Windows.Forms.ChkCheckBox();
			this.chkIdentifier = new System.Windows.Forms.ChkCheckBox();
			this.chkDescription = new System.Windows.Forms.ChkCheckBox();
			this.chkComment = new System.Windows.Forms.ChkCheckBox();
			this.chkClient = new System.Windows.Forms.ChkCheckBox();
			this.chkClassification = new System.Windows.Forms.ChkCheckBox();
			this.tabIssueLines = new System.Windows.Forms.TabPage();
			this.chkSelectAllIssueLines = new System.Windows.Forms.ChkCheckBox();
			this.chkIssueLineNotes = new System.Windows.Forms.ChkCheckBox();
			this.chkIssueLineDate = new System.Windows.Forms.ChkCheckBox();
			this.chkIssueLineVerifiedBy = new System.Windows.Forms.ChkCheckBox();
			this.chkIssueLineApprovedBy = new System.Windows.Forms.ChkCheckBox();
			this.chkIssueLineCheckedBy = new System.Windows.Forms.ChkCheckBox();
			this.chkIssueLineDrawnBy = new System.Windows.Forms.ChkCheckBox();
			this.chkIssueLineDescription = new System.Windows.Forms.ChkCheckBox();
			this.chkIssueLineRevisionAlternativeCode = new System.Windows.Forms.ChkCheckBox();
			this.chkIssueLineRevisionCode = new System.Windows.Forms.ChkCheckBox();
			this.lblNumberOfIssueLines = new System.Windows.Forms.LblLabel();
			this.ctlNumberOfIssueLines = new System.Windows.Forms.CtlNumericUpDownDisplayValue();
			this.pnlMiddle = new System.Windows.Forms.Panel();
			this.pnlTabs = new System.Windows.Forms.Panel();
			this.lblLineLeft = new System.Windows.Forms.LblLine();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.tabControlPageSelector = new System.Windows.Forms.TabControlPageSelector();
			this.chkSelectAll = new System.Windows.Forms.ChkCheckBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblMessage = new System.Windows.Forms.LblLabel();
			this.lblInstruction = new System.Windows.Forms.LblHeadingMed();
			this.lblLineTop = new System.Windows.Forms.LblLine();
			this.lblLineBottom = new System.Windows.Forms.LblLine();
			this.pnlMain.SuspendLayout();
			this.pnlBottomBaseDialog.SuspendLayout();
			this.tabs.SuspendLayout();
			this.tabBorder.SuspendLayout();
			this.tabProject.SuspendLayout();
			this.tabJob.SuspendLayout();
			this.tabDrawing.SuspendLayout();
			this.tabOperators.SuspendLayout();
			this.tabCurrentRevision.SuspendLayout();
			this.tabCustomProperties.SuspendLayout();
			this.tabIssueLines.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctlNumberOfIssueLines)).BeginInit();
			this.pnlMiddle.SuspendLayout();
			this.pnlTabs.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlMiddle);
			this.pnlMain.Controls.Add(this.lblLineBottom);
			this.pnlMain.Controls.Add(this.lblLineTop);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.pnlMain.Size = new System.Drawing.Size(784, 526);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Controls.Add(this.chkSelectAll);
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
			this.pnlBottomBaseDialog.Controls.SetChildIndex(this.chkSelectAll, 0);
			// 
			// chkPaperSize
			// 
			this.chkPaperSize.AutoSize = true;
			this.chkPaperSize.Location = new System.Drawing.Point(6, 6);
			this.chkPaperSize.Name = "chkPaperSize";
			this.chkPaperSize.Size = new System.Drawing.Size(78, 19);
			this.chkPaperSize.TabIndex = 0;
			this.chkPaperSize.Text = "Paper size";
			this.chkPaperSize.UseVisualStyleBackColor = true;
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.tabBorder);
			this.tabs.Controls.Add(this.tabProject);
			this.tabs.Controls.Add(this.tabJob);
			this.tabs.Controls.Add(this.tabDrawing);
			this.tabs.Controls.Add(this.tabOperators);
			this.tabs.Controls.Add(this.tabCurrentRevision);
			this.tabs.Controls.Add(this.tabCustomProperties);
			this.tabs.Controls.Add(this.tabIssueLines);
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.Location = new System.Drawing.Point(6, 0);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(597, 443);
			this.tabs.TabIndex = 1;
			// 
			// tabBorder
			// 
			this.tabBorder.Controls.Add(this.chkPaperSize);
			this.tabBorder.Location = new System.Drawing.Point(4, 24);
			this.tabBorder.Name = "tabBorder";
			this.tabBorder.Size = new System.Drawing.Size(589, 415);
			this.tabBorder.TabIndex = 0;
			this.tabBorder.Text = "Border";
			// 
			// tabProject
			// 
			this.tabProject.Controls.Add(this.chkSelectAllProject);
			this.tabProject.Controls.Add(this.chkProjectNumber);
			this.tabProject.Controls.Add(this.chkProjectAlternativeNumber);
			this.tabProject.Controls.Add(this.chkProjectName);
			this.tabProject.Controls.Add(this.chkProjectInternalName);
			this.tabProject.Location = new System.Drawing.Point(4, 44);
			this.tabProject.Name = "tabProject";
			this.tabProject.Size = new System.Drawing.Size(423, 269);
			this.tabProject.TabIndex = 1;
			this.tabProject.Text = "Project";
			// 
			// chkSelectAllProject
			// 
			this.chkSelectAllProject.AutoSize = true;
			this.chkSelectAllProject.Location = new System.Drawing.Point(6, 6);
			this.chkSelectAllProject.Name = "chkSelectAllProject";
			this.chkSelectAllProject.Size = new System.Drawing.Size(180, 19);
			this.chkSelectAllProject.TabIndex = 0;
			this.chkSelectAllProject.Text = "Select all attributes in this tab";
			this.chkSelectAllProject.UseVisualStyleBackColor = true;
			this.chkSelectAllProject.CheckStateChanged += new System.EventHandler(this.OnSelectAllProjectCheckStateChanged);
			// 
			// chkProjectNumber
			// 
			this.chkProjectNumber.AutoSize = true;
			this.chkProjectNumber.Location = new System.Drawing.Point(6, 40);
			this.chkProjectNumber.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.chkProjectNumber.Name = "chkProjectNumber";
			this.chkProjectNumber.Size = new System.Drawing.Size(70, 19);
			this.chkProjectNumber.TabIndex = 1;
			this.chkProjectNumber.Text = "Number";
			this.chkProjectNumber.UseVisualStyleBackColor = true;
			// 
			// chkProjectAlternativeNumber
			// 
			this.chkProjectAlternativeNumber.AutoSize = true;
			this.chkProjectAlternativeNumber.Location = new System.Drawing.Point(6, 65);
			this.chkProjectAlternativeNumber.Name = "chkProjectAlternativeNumber";
			this.chkProjectAlternativeNumber.Size = new System.Drawing.Size(128, 19);
			this.chkProjectAlternativeNumber.TabIndex = 2;
			this.chkProjectAlternativeNumber.Text = "Alternative number";
			this.chkProjectAlternativeNumber.UseVisualStyleBackColor = true;
			// 
			// chkProjectName
			// 
			this.chkProjectName.AutoSize = true;
			this.chkProjectName.Location = new System.Drawing.Point(6, 90);
			this.chkProjectName.Name = "chkProjectName";
			this.chkProjectName.Size = new System.Drawing.Size(58, 19);
			this.chkProjectName.TabIndex = 3;
			this.chkProjectName.Text = "Name";
			this.chkProjectName.UseVisualStyleBackColor = true;
			// 
			// chkProjectInternalName
			// 
			this.chkProjectInternalName.AutoSize = true;
			this.chkProjectInternalName.Location = new System.Drawing.Point(6, 115);
			this.chkProjectInternalName.Name = "chkProjectInternalName";
			this.chkProjectInternalName.Size = new System.Drawing.Size(99, 19);
			this.chkProjectInternalName.TabIndex = 4;
			this.chkProjectInternalName.Text = "Internal name";
			this.chkProjectInternalName.UseVisualStyleBackColor = true;
			// 
			// tabJob
			// 
			this.tabJob.Controls.Add(this.chkSelectAllJob);
			this.tabJob.Controls.Add(this.chkJobNumberDashName);
			this.tabJob.Controls.Add(this.chkJobInternalName);
			this.tabJob.Controls.Add(this.chkJobNumber);
			this.tabJob.Controls.Add(this.chkJobName);
			this.tabJob.Controls.Add(this.chkJobAlternativeNumber);
			this.tabJob.Location = new System.Drawing.Point(4, 44);
			this.tabJob.Name = "tabJob";
			this.tabJob.Size = new System.Drawing.Size(423, 269);
			this.tabJob.TabIndex = 2;
			this.tabJob.Text = "Job";
			// 
			// chkSelectAllJob
			// 
			this.chkSelectAllJob.AutoSize = true;
			this.chkSelectAllJob.Location = new System.Drawing.Point(6, 6);
			this.chkSelectAllJob.Name = "chkSelectAllJob";
			this.chkSelectAllJob.Size = new System.Drawing.Size(180, 19);
			this.chkSelectAllJob.TabIndex = 0;
			this.chkSelectAllJob.Text = "Select all attributes in this tab";
			this.chkSelectAllJob.UseVisualStyleBackColor = true;
			this.chkSelectAllJob.CheckStateChanged += new System.EventHandler(this.OnSelectAllJobCheckStateChanged);
			// 
			// chkJobNumberDashName
			// 
			this.chkJobNumberDashName.AutoSize = true;
			this.chkJobNumberDashName.Location = new System.Drawing.Point(6, 140);
			this.chkJobNumberDashName.Name = "chkJobNumberDashName";
			this.chkJobNumberDashName.Size = new System.Drawing.Size(111, 19);
			this.chkJobNumberDashName.TabIndex = 5;
			this.chkJobNumberDashName.Text = "Number - name";
			this.chkJobNumberDashName.UseVisualStyleBackColor = true;
			// 
			// chkJobInternalName
			// 
			this.chkJobInternalName.AutoSize = true;
			this.chkJobInternalName.Location = new System.Drawing.Point(6, 115);
			this.chkJobInternalName.Name = "chkJobInternalName";
			this.chkJobInternalName.Size = new System.Drawing.Size(99, 19);
			this.chkJobInternalName.TabIndex = 4;
			this.chkJobInternalName.Text = "Internal name";
			this.chkJobInternalName.UseVisualStyleBackColor = true;
			// 
			// chkJobNumber
			// 
			this.chkJobNumber.AutoSize = true;
			this.chkJobNumber.Location = new System.Drawing.Point(6, 40);
			this.chkJobNumber.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.chkJobNumber.Name = "chkJobNumber";
			this.chkJobNumber.Size = new System.Drawing.Size(70, 19);
			this.chkJobNumber.TabIndex = 1;
			this.chkJobNumber.Text = "Number";
			this.chkJobNumber.UseVisualStyleBackColor = true;
			// 
			// chkJobName
			// 
			this.chkJobName.AutoSize = true;
			this.chkJobName.Location = new System.Drawing.Point(6, 90);
			this.chkJobName.Name = "chkJobName";
			this.chkJobName.Size = new System.Drawing.Size(58, 19);
			this.chkJobName.TabIndex = 3;
			this.chkJobName.Text = "Name";
			this.chkJobName.UseVisualStyleBackColor = true;
			// 
			// chkJobAlternativeNumber
			// 
			this.chkJobAlternativeNumber.AutoSize = true;
			this.chkJobAlternativeNumber.Location = new System.Drawing.Point(6, 65);
			this.chkJobAlternativeNumber.Name = "chkJobAlternativeNumber";
			this.chkJobAlternativeNumber.Size = new System.Drawing.Size(128, 19);
			this.chkJobAlternativeNumber.TabIndex = 2;
			this.chkJobAlternativeNumber.Text = "Alternative number";
			this.chkJobAlternativeNumber.UseVisualStyleBackColor = true;
			// 
			// tabDrawing
			// 
			this.tabDrawing.Controls.Add(this.chkSelectAllDrawing);
			this.tabDrawing.Controls.Add(this.chkSheetNSlashM);
			this.tabDrawing.Controls.Add(this.chkDrawingNotes);
			this.tabDrawing.Controls.Add(this.chkScaleFactor);
			this.tabDrawing.Controls.Add(this.chkDrawingType);
			this.tabDrawing.Controls.Add(this.chkSheetTotal);
			this.tabDrawing.Controls.Add(this.chkSheetNumber);
			this.tabDrawing.Controls.Add(this.chkTitle4);
			this.tabDrawing.Controls.Add(this.chkTitle3);
			this.tabDrawing.Controls.Add(this.chkTitle2);
			this.tabDrawing.Controls.Add(this.chkTitle1);
			this.tabDrawing.Controls.Add(this.chkDrawingAlternativeNumber);
			this.tabDrawing.Controls.Add(this.chkDrawingNumber);
			this.tabDrawing.Controls.Add(this.chkDrawingCategory);
			this.tabDrawing.Location = new System.Drawing.Point(4, 44);
			this.tabDrawing.Name = "tabDrawing";
			this.tabDrawing.Size = new System.Drawing.Size(423, 269);
			this.tabDrawing.TabIndex = 3;
			this.tabDrawing.Text = "Drawing";
			// 
			// chkSelectAllDrawing
			// 
			this.chkSelectAllDrawing.AutoSize = true;
			this.chkSelectAllDrawing.Location = new System.Drawing.Point(6, 6);
			this.chkSelectAllDrawing.Name = "chkSelectAllDrawing";
			this.chkSelectAllDrawing.Size = new System.Drawing.Size(180, 19);
			this.chkSelectAllDrawing.TabIndex = 0;
			this.chkSelectAllDrawing.Text = "Select all attributes in this tab";
			this.chkSelectAllDrawing.UseVisualStyleBackColor = true;
			this.chkSelectAllDrawing.CheckStateChanged += new System.EventHandler(this.OnSelectAllDrawingCheckStateChanged);
			// 
			// chkSheetNSlashM
			// 
			this.chkSheetNSlashM.AutoSize = true;
			this.chkSheetNSlashM.Location = new System.Drawing.Point(6, 265);
			this.chkSheetNSlashM.Name = "chkSheetNSlashM";
			this.chkSheetNSlashM.Size = new System.Drawing.Size(135, 19);
			this.chkSheetNSlashM.TabIndex = 10;
			this.chkSheetNSlashM.Text = "Sheet number / total";
			this.chkSheetNSlashM.UseVisualStyleBackColor = true;
			// 
			// chkDrawingNotes
			// 
			this.chkDrawingNotes.AutoSize = true;
			this.chkDrawingNotes.Location = new System.Drawing.Point(6, 340);
			this.chkDrawingNotes.Name = "chkDrawingNotes";
			this.chkDrawingNotes.Size = new System.Drawing.Size(57, 19);
			this.chkDrawingNotes.TabIndex = 13;
			this.chkDrawingNotes.Text = "Notes";
			this.chkDrawingNotes.UseVisualStyleBackColor = true;
			// 
			// chkScaleFactor
			// 
			this.chkScaleFactor.AutoSize = true;
			this.chkScaleFactor.Location = new System.Drawing.Point(6, 315);
			this.chkScaleFactor.Name = "chkScaleFactor";
			this.chkScaleFactor.Size = new System.Drawing.Size(87, 19);
			this.chkScaleFactor.TabIndex = 12;
			this.chkScaleFactor.Text = "Scale factor";
			this.chkScaleFactor.UseVisualStyleBackColor = true;
			// 
			// chkDrawingType
			// 
			this.chkDrawingType.AutoSize = true;
			this.chkDrawingType.Location = new System.Drawing.Point(6, 290);
			this.chkDrawingType.Name = "chkDrawingType";
			this.chkDrawingType.Size = new System.Drawing.Size(96, 19);
			this.chkDrawingType.TabIndex = 11;
			this.chkDrawingType.Text = "Drawing type";
			this.chkDrawingType.UseVisualStyleBackColor = true;
			// 
			// chkSheetTotal
			// 
			this.chkSheetTotal.AutoSize = true;
			this.chkSheetTotal.Location = new System.Drawing.Point(6, 240);
			this.chkSheetTotal.Name = "chkSheetTotal";
			this.chkSheetTotal.Size = new System.Drawing.Size(82, 19);
			this.chkSheetTotal.TabIndex = 9;
			this.chkSheetTotal.Text = "Sheet total";
			this.chkSheetTotal.UseVisualStyleBackColor = true;
			// 
			// chkSheetNumber
			// 
			this.chkSheetNumber.AutoSize = true;
			this.chkSheetNumber.Location = new System.Drawing.Point(6, 215);
			this.chkSheetNumber.Name = "chkSheetNumber";
			this.chkSheetNumber.Size = new System.Drawing.Size(100, 19);
			this.chkSheetNumber.TabIndex = 8;
			this.chkSheetNumber.Text = "Sheet number";
			this.chkSheetNumber.UseVisualStyleBackColor = true;
			// 
			// chkTitle4
			// 
			this.chkTitle4.AutoSize = true;
			this.chkTitle4.Location = new System.Drawing.Point(6, 190);
			this.chkTitle4.Name = "chkTitle4";
			this.chkTitle4.Size = new System.Drawing.Size(58, 19);
			this.chkTitle4.TabIndex = 7;
			this.chkTitle4.Text = "Title 4";
			this.chkTitle4.UseVisualStyleBackColor = true;
			// 
			// chkTitle3
			// 
			this.chkTitle3.AutoSize = true;
			this.chkTitle3.Location = new System.Drawing.Point(6, 165);
			this.chkTitle3.Name = "chkTitle3";
			this.chkTitle3.Size = new System.Drawing.Size(58, 19);
			this.chkTitle3.TabIndex = 6;
			this.chkTitle3.Text = "Title 3";
			this.chkTitle3.UseVisualStyleBackColor = true;
			// 
			// chkTitle2
			// 
			this.chkTitle2.AutoSize = true;
			this.chkTitle2.Location = new System.Drawing.Point(6, 140);
			this.chkTitle2.Name = "chkTitle2";
			this.chkTitle2.Size = new System.Drawing.Size(58, 19);
			this.chkTitle2.TabIndex = 5;
			this.chkTitle2.Text = "Title 2";
			this.chkTitle2.UseVisualStyleBackColor = true;
			// 
			// chkTitle1
			// 
			this.chkTitle1.AutoSize = true;
			this.chkTitle1.Location = new System.Drawing.Point(6, 115);
			this.chkTitle1.Name = "chkTitle1";
			this.chkTitle1.Size = new System.Drawing.Size(58, 19);
			this.chkTitle1.TabIndex = 4;
			this.chkTitle1.Text = "Title 1";
			this.chkTitle1.UseVisualStyleBackColor = true;
			// 
			// chkDrawingAlternativeNumber
			// 
			this.chkDrawingAlternativeNumber.AutoSize = true;
			this.chkDrawingAlternativeNumber.Location = new System.Drawing.Point(6, 90);
			this.chkDrawingAlternativeNumber.Name = "chkDrawingAlternativeNumber";
			this.chkDrawingAlternativeNumber.Size = new System.Drawing.Size(128, 19);
			this.chkDrawingAlternativeNumber.TabIndex = 3;
			this.chkDrawingAlternativeNumber.Text = "Alternative number";
			this.chkDrawingAlternativeNumber.UseVisualStyleBackColor = true;
			// 
			// chkDrawingNumber
			// 
			this.chkDrawingNumber.AutoSize = true;
			this.chkDrawingNumber.Location = new System.Drawing.Point(6, 65);
			this.chkDrawingNumber.Name = "chkDrawingNumber";
			this.chkDrawingNumber.Size = new System.Drawing.Size(70, 19);
			this.chkDrawingNumber.TabIndex = 2;
			this.chkDrawingNumber.Text = "Number";
			this.chkDrawingNumber.UseVisualStyleBackColor = true;
			// 
			// chkDrawingCategory
			// 
			this.chkDrawingCategory.AutoSize = true;
			this.chkDrawingCategory.Location = new System.Drawing.Point(6, 40);
			this.chkDrawingCategory.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.chkDrawingCategory.Name = "chkDrawingCategory";
			this.chkDrawingCategory.Size = new System.Drawing.Size(74, 19);
			this.chkDrawingCategory.TabIndex = 1;
			this.chkDrawingCategory.Text = "Category";
			this.chkDrawingCategory.UseVisualStyleBackColor = true;
			// 
			// tabOperators
			// 
			this.tabOperators.AutoScroll = true;
			this.tabOperators.Controls.Add(this.chkSelectAllOperators);
			this.tabOperators.Controls.Add(this.chkAuthorisedSignature);
			this.tabOperators.Controls.Add(this.chkAuthorisedCertification);
			this.tabOperators.Controls.Add(this.chkAuthorisedDate);
			this.tabOperators.Controls.Add(this.chkAuthorisedBy);
			this.tabOperators.Controls.Add(this.lblAuthorisedBy);
			this.tabOperators.Controls.Add(this.chkDirectedSignature);
			this.tabOperators.Controls.Add(this.chkDirectedCertification);
			this.tabOperators.Controls.Add(this.chkDirectedDate);
			this.tabOperators.Controls.Add(this.chkDirectedBy);
			this.tabOperators.Controls.Add(this.lblDirectedBy);
			this.tabOperators.Controls.Add(this.chkVerifiedSignature);
			this.tabOperators.Controls.Add(this.chkVerifiedCertification);
			this.tabOperators.Controls.Add(this.chkVerifiedDate);
			this.tabOperators.Controls.Add(this.chkVerifiedBy);
			this.tabOperators.Controls.Add(this.lblVerifiedBy);
			this.tabOperators.Controls.Add(this.chkDesignedSignature);
			this.tabOperators.Controls.Add(this.chkDesignedCertification);
			this.tabOperators.Controls.Add(this.chkDesignedDate);
			this.tabOperators.Controls.Add(this.chkDesignedBy);
			this.tabOperators.Controls.Add(this.lblDesignedBy);
			this.tabOperators.Controls.Add(this.chkApprovedSignature);
			this.tabOperators.Controls.Add(this.chkApprovedCertification);
			this.tabOperators.Controls.Add(this.chkApprovedDate);
			this.tabOperators.Controls.Add(this.chkApprovedBy);
			this.tabOperators.Controls.Add(this.lblApprovedBy);
			this.tabOperators.Controls.Add(this.chkCheckedSignature);
			this.tabOperators.Controls.Add(this.chkCheckedCertification);
			this.tabOperators.Controls.Add(this.chkCheckedDate);
			this.tabOperators.Controls.Add(this.chkCheckedBy);
			this.tabOperators.Controls.Add(this.lblCheckedBy);
			this.tabOperators.Controls.Add(this.chkDrawnSignature);
			this.tabOperators.Controls.Add(this.chkDrawnCertification);
			this.tabOperators.Controls.Add(this.chkDrawnDate);
			this.tabOperators.Controls.Add(this.chkDrawnBy);
			this.tabOperators.Controls.Add(this.lblDrawnBy);
			this.tabOperators.Location = new System.Drawing.Point(4, 44);
			this.tabOperators.Name = "tabOperators";
			this.tabOperators.Size = new System.Drawing.Size(423, 269);
			this.tabOperators.TabIndex = 4;
			this.tabOperators.Text = "Operators";
			// 
			// chkSelectAllOperators
			// 
			this.chkSelectAllOperators.AutoSize = true;
			this.chkSelectAllOperators.Location = new System.Drawing.Point(6, 6);
			this.chkSelectAllOperators.Name = "chkSelectAllOperators";
			this.chkSelectAllOperators.Size = new System.Drawing.Size(180, 19);
			this.chkSelectAllOperators.TabIndex = 0;
			this.chkSelectAllOperators.Text = "Select all attributes in this tab";
			this.chkSelectAllOperators.UseVisualStyleBackColor = true;
			this.chkSelectAllOperators.CheckStateChanged += new System.EventHandler(this.OnSelectAllOperatorsCheckStateChanged);
			// 
			// chkAuthorisedSignature
			// 
			this.chkAuthorisedSignature.AutoSize = true;
			this.chkAuthorisedSignature.Location = new System.Drawing.Point(6, 895);
			this.chkAuthorisedSignature.Name = "chkAuthorisedSignature";
			this.chkAuthorisedSignature.Size = new System.Drawing.Size(76, 19);
			this.chkAuthorisedSignature.TabIndex = 35;
			this.chkAuthorisedSignature.Text = "Signature";
			this.chkAuthorisedSignature.UseVisualStyleBackColor = true;
			// 
			// chkAuthorisedCertification
			// 
			this.chkAuthorisedCertification.AutoSize = true;
			this.chkAuthorisedCertification.Location = new System.Drawing.Point(6, 870);
			this.chkAuthorisedCertification.Name = "chkAuthorisedCertification";
			this.chkAuthorisedCertification.Size = new System.Drawing.Size(91, 19);
			this.chkAuthorisedCertification.TabIndex = 34;
			this.chkAuthorisedCertification.Text = "Certification";
			this.chkAuthorisedCertification.UseVisualStyleBackColor = true;
			// 
			// chkAuthorisedDate
			// 
			this.chkAuthorisedDate.AutoSize = true;
			this.chkAuthorisedDate.Location = new System.Drawing.Point(6, 845);
			this.chkAuthorisedDate.Name = "chkAuthorisedDate";
			this.chkAuthorisedDate.Size = new System.Drawing.Size(50, 19);
			this.chkAuthorisedDate.TabIndex = 33;
			this.chkAuthorisedDate.Text = "Date";
			this.chkAuthorisedDate.UseVisualStyleBackColor = true;
			// 
			// chkAuthorisedBy
			// 
			this.chkAuthorisedBy.AutoSize = true;
			this.chkAuthorisedBy.Location = new System.Drawing.Point(6, 820);
			this.chkAuthorisedBy.Name = "chkAuthorisedBy";
			this.chkAuthorisedBy.Size = new System.Drawing.Size(58, 19);
			this.chkAuthorisedBy.TabIndex = 32;
			this.chkAuthorisedBy.Text = "Name";
			this.chkAuthorisedBy.UseVisualStyleBackColor = true;
			// 
			// lblAuthorisedBy
			// 
			this.lblAuthorisedBy.AutoSize = true;
			this.lblAuthorisedBy.Location = new System.Drawing.Point(3, 802);
			this.lblAuthorisedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblAuthorisedBy.Name = "lblAuthorisedBy";
			this.lblAuthorisedBy.Size = new System.Drawing.Size(81, 15);
			this.lblAuthorisedBy.TabIndex = 31;
			this.lblAuthorisedBy.Text = "Authorised by";
			// 
			// chkDirectedSignature
			// 
			this.chkDirectedSignature.AutoSize = true;
			this.chkDirectedSignature.Location = new System.Drawing.Point(6, 768);
			this.chkDirectedSignature.Name = "chkDirectedSignature";
			this.chkDirectedSignature.Size = new System.Drawing.Size(76, 19);
			this.chkDirectedSignature.TabIndex = 30;
			this.chkDirectedSignature.Text = "Signature";
			this.chkDirectedSignature.UseVisualStyleBackColor = true;
			// 
			// chkDirectedCertification
			// 
			this.chkDirectedCertification.AutoSize = true;
			this.chkDirectedCertification.Location = new System.Drawing.Point(6, 743);
			this.chkDirectedCertification.Name = "chkDirectedCertification";
			this.chkDirectedCertification.Size = new System.Drawing.Size(91, 19);
			this.chkDirectedCertification.TabIndex = 29;
			this.chkDirectedCertification.Text = "Certification";
			this.chkDirectedCertification.UseVisualStyleBackColor = true;
			// 
			// chkDirectedDate
			// 
			this.chkDirectedDate.AutoSize = true;
			this.chkDirectedDate.Location = new System.Drawing.Point(6, 718);
			this.chkDirectedDate.Name = "chkDirectedDate";
			this.chkDirectedDate.Size = new System.Drawing.Size(50, 19);
			this.chkDirectedDate.TabIndex = 28;
			this.chkDirectedDate.Text = "Date";
			this.chkDirectedDate.UseVisualStyleBackColor = true;
			// 
			// chkDirectedBy
			// 
			this.chkDirectedBy.AutoSize = true;
			this.chkDirectedBy.Location = new System.Drawing.Point(6, 693);
			this.chkDirectedBy.Name = "chkDirectedBy";
			this.chkDirectedBy.Size = new System.Drawing.Size(58, 19);
			this.chkDirectedBy.TabIndex = 27;
			this.chkDirectedBy.Text = "Name";
			this.chkDirectedBy.UseVisualStyleBackColor = true;
			// 
			// lblDirectedBy
			// 
			this.lblDirectedBy.AutoSize = true;
			this.lblDirectedBy.Location = new System.Drawing.Point(3, 675);
			this.lblDirectedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblDirectedBy.Name = "lblDirectedBy";
			this.lblDirectedBy.Size = new System.Drawing.Size(67, 15);
			this.lblDirectedBy.TabIndex = 26;
			this.lblDirectedBy.Text = "Directed by";
			// 
			// chkVerifiedSignature
			// 
			this.chkVerifiedSignature.AutoSize = true;
			this.chkVerifiedSignature.Location = new System.Drawing.Point(6, 641);
			this.chkVerifiedSignature.Name = "chkVerifiedSignature";
			this.chkVerifiedSignature.Size = new System.Drawing.Size(76, 19);
			this.chkVerifiedSignature.TabIndex = 25;
			this.chkVerifiedSignature.Text = "Signature";
			this.chkVerifiedSignature.UseVisualStyleBackColor = true;
			// 
			// chkVerifiedCertification
			// 
			this.chkVerifiedCertification.AutoSize = true;
			this.chkVerifiedCertification.Location = new System.Drawing.Point(6, 616);
			this.chkVerifiedCertification.Name = "chkVerifiedCertification";
			this.chkVerifiedCertification.Size = new System.Drawing.Size(91, 19);
			this.chkVerifiedCertification.TabIndex = 24;
			this.chkVerifiedCertification.Text = "Certification";
			this.chkVerifiedCertification.UseVisualStyleBackColor = true;
			// 
			// chkVerifiedDate
			// 
			this.chkVerifiedDate.AutoSize = true;
			this.chkVerifiedDate.Location = new System.Drawing.Point(6, 591);
			this.chkVerifiedDate.Name = "chkVerifiedDate";
			this.chkVerifiedDate.Size = new System.Drawing.Size(50, 19);
			this.chkVerifiedDate.TabIndex = 23;
			this.chkVerifiedDate.Text = "Date";
			this.chkVerifiedDate.UseVisualStyleBackColor = true;
			// 
			// chkVerifiedBy
			// 
			this.chkVerifiedBy.AutoSize = true;
			this.chkVerifiedBy.Location = new System.Drawing.Point(6, 566);
			this.chkVerifiedBy.Name = "chkVerifiedBy";
			this.chkVerifiedBy.Size = new System.Drawing.Size(58, 19);
			this.chkVerifiedBy.TabIndex = 22;
			this.chkVerifiedBy.Text = "Name";
			this.chkVerifiedBy.UseVisualStyleBackColor = true;
			// 
			// lblVerifiedBy
			// 
			this.lblVerifiedBy.AutoSize = true;
			this.lblVerifiedBy.Location = new System.Drawing.Point(3, 548);
			this.lblVerifiedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblVerifiedBy.Name = "lblVerifiedBy";
			this.lblVerifiedBy.Size = new System.Drawing.Size(62, 15);
			this.lblVerifiedBy.TabIndex = 21;
			this.lblVerifiedBy.Text = "Verified by";
			// 
			// chkDesignedSignature
			// 
			this.chkDesignedSignature.AutoSize = true;
			this.chkDesignedSignature.Location = new System.Drawing.Point(6, 514);
			this.chkDesignedSignature.Name = "chkDesignedSignature";
			this.chkDesignedSignature.Size = new System.Drawing.Size(76, 19);
			this.chkDesignedSignature.TabIndex = 20;
			this.chkDesignedSignature.Text = "Signature";
			this.chkDesignedSignature.UseVisualStyleBackColor = true;
			// 
			// chkDesignedCertification
			// 
			this.chkDesignedCertification.AutoSize = true;
			this.chkDesignedCertification.Location = new System.Drawing.Point(6, 489);
			this.chkDesignedCertification.Name = "chkDesignedCertification";
			this.chkDesignedCertification.Size = new System.Drawing.Size(91, 19);
			this.chkDesignedCertification.TabIndex = 19;
			this.chkDesignedCertification.Text = "Certification";
			this.chkDesignedCertification.UseVisualStyleBackColor = true;
			// 
			// chkDesignedDate
			// 
			this.chkDesignedDate.AutoSize = true;
			this.chkDesignedDate.Location = new System.Drawing.Point(6, 464);
			this.chkDesignedDate.Name = "chkDesignedDate";
			this.chkDesignedDate.Size = new System.Drawing.Size(50, 19);
			this.chkDesignedDate.TabIndex = 18;
			this.chkDesignedDate.Text = "Date";
			this.chkDesignedDate.UseVisualStyleBackColor = true;
			// 
			// chkDesignedBy
			// 
			this.chkDesignedBy.AutoSize = true;
			this.chkDesignedBy.Location = new System.Drawing.Point(6, 439);
			this.chkDesignedBy.Name = "chkDesignedBy";
			this.chkDesignedBy.Size = new System.Drawing.Size(58, 19);
			this.chkDesignedBy.TabIndex = 17;
			this.chkDesignedBy.Text = "Name";
			this.chkDesignedBy.UseVisualStyleBackColor = true;
			// 
			// lblDesignedBy
			// 
			this.lblDesignedBy.AutoSize = true;
			this.lblDesignedBy.Location = new System.Drawing.Point(3, 421);
			this.lblDesignedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblDesignedBy.Name = "lblDesignedBy";
			this.lblDesignedBy.Size = new System.Drawing.Size(72, 15);
			this.lblDesignedBy.TabIndex = 16;
			this.lblDesignedBy.Text = "Designed by";
			// 
			// chkApprovedSignature
			// 
			this.chkApprovedSignature.AutoSize = true;
			this.chkApprovedSignature.Location = new System.Drawing.Point(6, 387);
			this.chkApprovedSignature.Name = "chkApprovedSignature";
			this.chkApprovedSignature.Size = new System.Drawing.Size(76, 19);
			this.chkApprovedSignature.TabIndex = 15;
			this.chkApprovedSignature.Text = "Signature";
			this.chkApprovedSignature.UseVisualStyleBackColor = true;
			// 
			// chkApprovedCertification
			// 
			this.chkApprovedCertification.AutoSize = true;
			this.chkApprovedCertification.Location = new System.Drawing.Point(6, 362);
			this.chkApprovedCertification.Name = "chkApprovedCertification";
			this.chkApprovedCertification.Size = new System.Drawing.Size(91, 19);
			this.chkApprovedCertification.TabIndex = 14;
			this.chkApprovedCertification.Text = "Certification";
			this.chkApprovedCertification.UseVisualStyleBackColor = true;
			// 
			// chkApprovedDate
			// 
			this.chkApprovedDate.AutoSize = true;
			this.chkApprovedDate.Location = new System.Drawing.Point(6, 337);
			this.chkApprovedDate.Name = "chkApprovedDate";
			this.chkApprovedDate.Size = new System.Drawing.Size(50, 19);
			this.chkApprovedDate.TabIndex = 13;
			this.chkApprovedDate.Text = "Date";
			this.chkApprovedDate.UseVisualStyleBackColor = true;
			// 
			// chkApprovedBy
			// 
			this.chkApprovedBy.AutoSize = true;
			this.chkApprovedBy.Location = new System.Drawing.Point(6, 312);
			this.chkApprovedBy.Name = "chkApprovedBy";
			this.chkApprovedBy.Size = new System.Drawing.Size(58, 19);
			this.chkApprovedBy.TabIndex = 12;
			this.chkApprovedBy.Text = "Name";
			this.chkApprovedBy.UseVisualStyleBackColor = true;
			// 
			// lblApprovedBy
			// 
			this.lblApprovedBy.AutoSize = true;
			this.lblApprovedBy.Location = new System.Drawing.Point(3, 294);
			this.lblApprovedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblApprovedBy.Name = "lblApprovedBy";
			this.lblApprovedBy.Size = new System.Drawing.Size(75, 15);
			this.lblApprovedBy.TabIndex = 11;
			this.lblApprovedBy.Text = "Approved by";
			// 
			// chkCheckedSignature
			// 
			this.chkCheckedSignature.AutoSize = true;
			this.chkCheckedSignature.Location = new System.Drawing.Point(6, 260);
			this.chkCheckedSignature.Name = "chkCheckedSignature";
			this.chkCheckedSignature.Size = new System.Drawing.Size(76, 19);
			this.chkCheckedSignature.TabIndex = 10;
			this.chkCheckedSignature.Text = "Signature";
			this.chkCheckedSignature.UseVisualStyleBackColor = true;
			// 
			// chkCheckedCertification
			// 
			this.chkCheckedCertification.AutoSize = true;
			this.chkCheckedCertification.Location = new System.Drawing.Point(6, 235);
			this.chkCheckedCertification.Name = "chkCheckedCertification";
			this.chkCheckedCertification.Size = new System.Drawing.Size(91, 19);
			this.chkCheckedCertification.TabIndex = 9;
			this.chkCheckedCertification.Text = "Certification";
			this.chkCheckedCertification.UseVisualStyleBackColor = true;
			// 
			// chkCheckedDate
			// 
			this.chkCheckedDate.AutoSize = true;
			this.chkCheckedDate.Location = new System.Drawing.Point(6, 210);
			this.chkCheckedDate.Name = "chkCheckedDate";
			this.chkCheckedDate.Size = new System.Drawing.Size(50, 19);
			this.chkCheckedDate.TabIndex = 8;
			this.chkCheckedDate.Text = "Date";
			this.chkCheckedDate.UseVisualStyleBackColor = true;
			// 
			// chkCheckedBy
			// 
			this.chkCheckedBy.AutoSize = true;
			this.chkCheckedBy.Location = new System.Drawing.Point(6, 185);
			this.chkCheckedBy.Name = "chkCheckedBy";
			this.chkCheckedBy.Size = new System.Drawing.Size(58, 19);
			this.chkCheckedBy.TabIndex = 7;
			this.chkCheckedBy.Text = "Name";
			this.chkCheckedBy.UseVisualStyleBackColor = true;
			// 
			// lblCheckedBy
			// 
			this.lblCheckedBy.AutoSize = true;
			this.lblCheckedBy.Location = new System.Drawing.Point(3, 167);
			this.lblCheckedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblCheckedBy.Name = "lblCheckedBy";
			this.lblCheckedBy.Size = new System.Drawing.Size(69, 15);
			this.lblCheckedBy.TabIndex = 6;
			this.lblCheckedBy.Text = "Checked by";
			// 
			// chkDrawnSignature
			// 
			this.chkDrawnSignature.AutoSize = true;
			this.chkDrawnSignature.Location = new System.Drawing.Point(6, 133);
			this.chkDrawnSignature.Name = "chkDrawnSignature";
			this.chkDrawnSignature.Size = new System.Drawing.Size(76, 19);
			this.chkDrawnSignature.TabIndex = 5;
			this.chkDrawnSignature.Text = "Signature";
			this.chkDrawnSignature.UseVisualStyleBackColor = true;
			// 
			// chkDrawnCertification
			// 
			this.chkDrawnCertification.AutoSize = true;
			this.chkDrawnCertification.Location = new System.Drawing.Point(6, 108);
			this.chkDrawnCertification.Name = "chkDrawnCertification";
			this.chkDrawnCertification.Size = new System.Drawing.Size(91, 19);
			this.chkDrawnCertification.TabIndex = 4;
			this.chkDrawnCertification.Text = "Certification";
			this.chkDrawnCertification.UseVisualStyleBackColor = true;
			// 
			// chkDrawnDate
			// 
			this.chkDrawnDate.AutoSize = true;
			this.chkDrawnDate.Location = new System.Drawing.Point(6, 83);
			this.chkDrawnDate.Name = "chkDrawnDate";
			this.chkDrawnDate.Size = new System.Drawing.Size(50, 19);
			this.chkDrawnDate.TabIndex = 3;
			this.chkDrawnDate.Text = "Date";
			this.chkDrawnDate.UseVisualStyleBackColor = true;
			// 
			// chkDrawnBy
			// 
			this.chkDrawnBy.AutoSize = true;
			this.chkDrawnBy.Location = new System.Drawing.Point(6, 58);
			this.chkDrawnBy.Name = "chkDrawnBy";
			this.chkDrawnBy.Size = new System.Drawing.Size(58, 19);
			this.chkDrawnBy.TabIndex = 2;
			this.chkDrawnBy.Text = "Name";
			this.chkDrawnBy.UseVisualStyleBackColor = true;
			// 
			// lblDrawnBy
			// 
			this.lblDrawnBy.AutoSize = true;
			this.lblDrawnBy.Location = new System.Drawing.Point(3, 40);
			this.lblDrawnBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblDrawnBy.Name = "lblDrawnBy";
			this.lblDrawnBy.Size = new System.Drawing.Size(57, 15);
			this.lblDrawnBy.TabIndex = 1;
			this.lblDrawnBy.Text = "Drawn by";
			// 
			// tabCurrentRevision
			// 
			this.tabCurrentRevision.Controls.Add(this.chkSelectAllCurrentRevision);
			this.tabCurrentRevision.Controls.Add(this.chkRevisionNotForConstruction);
			this.tabCurrentRevision.Controls.Add(this.chkRevisionStatus);
			this.tabCurrentRevision.Controls.Add(this.chkRevisionAlternativeCode);
			this.tabCurrentRevision.Controls.Add(this.chkRevisionCode);
			this.tabCurrentRevision.Location = new System.Drawing.Point(4, 44);
			this.tabCurrentRevision.Name = "tabCurrentRevision";
			this.tabCurrentRevision.Size = new System.Drawing.Size(423, 269);
			this.tabCurrentRevision.TabIndex = 5;
			this.tabCurrentRevision.Text = "Current revision";
			// 
			// chkSelectAllCurrentRevision
			// 
			this.chkSelectAllCurrentRevision.AutoSize = true;
			this.chkSelectAllCurrentRevision.Location = new System.Drawing.Point(6, 6);
			this.chkSelectAllCurrentRevision.Name = "chkSelectAllCurrentRevision";
			this.chkSelectAllCurrentRevision.Size = new System.Drawing.Size(180, 19);
			this.chkSelectAllCurrentRevision.TabIndex = 0;
			this.chkSelectAllCurrentRevision.Text = "Select all attributes in this tab";
			this.chkSelectAllCurrentRevision.UseVisualStyleBackColor = true;
			this.chkSelectAllCurrentRevision.CheckStateChanged += new System.EventHandler(this.OnSelectAllCurrentRevisionCheckStateChanged);
			// 
			// chkRevisionNotForConstruction
			// 
			this.chkRevisionNotForConstruction.AutoSize = true;
			this.chkRevisionNotForConstruction.Location = new System.Drawing.Point(6, 115);
			this.chkRevisionNotForConstruction.Name = "chkRevisionNotForConstruction";
			this.chkRevisionNotForConstruction.Size = new System.Drawing.Size(134, 19);
			this.chkRevisionNotForConstruction.TabIndex = 4;
			this.chkRevisionNotForConstruction.Text = "Not for construction";
			this.chkRevisionNotForConstruction.UseVisualStyleBackColor = true;
			// 
			// chkRevisionStatus
			// 
			this.chkRevisionStatus.AutoSize = true;
			this.chkRevisionStatus.Location = new System.Drawing.Point(6, 90);
			this.chkRevisionStatus.Name = "chkRevisionStatus";
			this.chkRevisionStatus.Size = new System.Drawing.Size(58, 19);
			this.chkRevisionStatus.TabIndex = 3;
			this.chkRevisionStatus.Text = "Status";
			this.chkRevisionStatus.UseVisualStyleBackColor = true;
			// 
			// chkRevisionAlternativeCode
			// 
			this.chkRevisionAlternativeCode.AutoSize = true;
			this.chkRevisionAlternativeCode.Location = new System.Drawing.Point(6, 65);
			this.chkRevisionAlternativeCode.Name = "chkRevisionAlternativeCode";
			this.chkRevisionAlternativeCode.Size = new System.Drawing.Size(112, 19);
			this.chkRevisionAlternativeCode.TabIndex = 2;
			this.chkRevisionAlternativeCode.Text = "Alternative code";
			this.chkRevisionAlternativeCode.UseVisualStyleBackColor = true;
			// 
			// chkRevisionCode
			// 
			this.chkRevisionCode.AutoSize = true;
			this.chkRevisionCode.Location = new System.Drawing.Point(6, 40);
			this.chkRevisionCode.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.chkRevisionCode.Name = "chkRevisionCode";
			this.chkRevisionCode.Size = new System.Drawing.Size(99, 19);
			this.chkRevisionCode.TabIndex = 1;
			this.chkRevisionCode.Text = "Revision code";
			this.chkRevisionCode.UseVisualStyleBackColor = true;
			// 
			// tabCustomProperties
			// 
			this.tabCustomProperties.Controls.Add(this.chkSelectAllCustomProperties);
			this.tabCustomProperties.Controls.Add(this.chkWorkflowStatus);
			this.tabCustomProperties.Controls.Add(this.chkSubject);
			this.tabCustomProperties.Controls.Add(this.chkRemark);
			this.tabCustomProperties.Controls.Add(this.chkMultilineText);
			this.tabCustomProperties.Controls.Add(this.chkLabel);
			this.tabCustomProperties.Controls.Add(this.chkIdentifier);
			this.tabCustomProperties.Controls.Add(this.chkDescription);
			this.tabCustomProperties.Controls.Add(this.chkComment);
			this.tabCustomProperties.Controls.Add(this.chkClient);
			this.tabCustomProperties.Controls.Add(this.chkClassification);
			this.tabCustomProperties.Location = new System.Drawing.Point(4, 44);
			this.tabCustomProperties.Name = "tabCustomProperties";
			this.tabCustomProperties.Size = new System.Drawing.Size(423, 269);
			this.tabCustomProperties.TabIndex = 7;
			this.tabCustomProperties.Text = "Custom properties";
			// 
			// chkSelectAllCustomProperties
			// 
			this.chkSelectAllCustomProperties.AutoSize = true;
			this.chkSelectAllCustomProperties.Location = new System.Drawing.Point(6, 6);
			this.chkSelectAllCustomProperties.Name = "chkSelectAllCustomProperties";
			this.chkSelectAllCustomProperties.Size = new System.Drawing.Size(180, 19);
			this.chkSelectAllCustomProperties.TabIndex = 0;
			this.chkSelectAllCustomProperties.Text = "Select all attributes in this tab";
			this.chkSelectAllCustomProperties.UseVisualStyleBackColor = true;
			this.chkSelectAllCustomProperties.CheckStateChanged += new System.EventHandler(this.OnSelectAllCustomPropertiesCheckStateChanged);
			// 
			// chkWorkflowStatus
			// 
			this.chkWorkflowStatus.AutoSize = true;
			this.chkWorkflowStatus.Location = new System.Drawing.Point(6, 265);
			this.chkWorkflowStatus.Name = "chkWorkflowStatus";
			this.chkWorkflowStatus.Size = new System.Drawing.Size(111, 19);
			this.chkWorkflowStatus.TabIndex = 10;
			this.chkWorkflowStatus.Text = "Workflow status";
			this.chkWorkflowStatus.UseVisualStyleBackColor = true;
			// 
			// chkSubject
			// 
			this.chkSubject.AutoSize = true;
			this.chkSubject.Location = new System.Drawing.Point(6, 240);
			this.chkSubject.Name = "chkSubject";
			this.chkSubject.Size = new System.Drawing.Size(65, 19);
			this.chkSubject.TabIndex = 9;
			this.chkSubject.Text = "Subject";
			this.chkSubject.UseVisualStyleBackColor = true;
			// 
			// chkRemark
			// 
			this.chkRemark.AutoSize = true;
			this.chkRemark.Location = new System.Drawing.Point(6, 215);
			this.chkRemark.Name = "chkRemark";
			this.chkRemark.Size = new System.Drawing.Size(66, 19);
			this.chkRemark.TabIndex = 8;
			this.chkRemark.Text = "Remark";
			this.chkRemark.UseVisualStyleBackColor = true;
			// 
			// chkMultilineText
			// 
			this.chkMultilineText.AutoSize = true;
			this.chkMultilineText.Location = new System.Drawing.Point(6, 190);
			this.chkMultilineText.Name = "chkMultilineText";
			this.chkMultilineText.Size = new System.Drawing.Size(100, 19);
			this.chkMultilineText.TabIndex = 7;
			this.chkMultilineText.Text = "Multi-line text";
			this.chkMultilineText.UseVisualStyleBackColor = true;
			// 
			// chkLabel
			// 
			this.chkLabel.AutoSize = true;
			this.chkLabel.Location = new System.Drawing.Point(6, 165);
			this.chkLabel.Name = "chkLabel";
			this.chkLabel.Size = new System.Drawing.Size(54, 19);
			this.chkLabel.TabIndex = 6;
			this.chkLabel.Text = "Label";
			this.chkLabel.UseVisualStyleBackColor = true;
			// 
			// chkIdentifier
			// 
			this.chkIdentifier.AutoSize = true;
			this.chkIdentifier.Location = new System.Drawing.Point(6, 140);
			this.chkIdentifier.Name = "chkIdentifier";
			this.chkIdentifier.Size = new System.Drawing.Size(73, 19);
			this.chkIdentifier.TabIndex = 5;
			this.chkIdentifier.Text = "Identifier";
			this.chkIdentifier.UseVisualStyleBackColor = true;
			// 
			// chkDescription
			// 
			this.chkDescription.AutoSize = true;
			this.chkDescription.Location = new System.Drawing.Point(6, 115);
			this.chkDescription.Name = "chkDescription";
			this.chkDescription.Size = new System.Drawing.Size(86, 19);
			this.chkDescription.TabIndex = 4;
			this.chkDescription.Text = "Description";
			this.chkDescription.UseVisualStyleBackColor = true;
			// 
			// chkComment
			// 
			this.chkComment.AutoSize = true;
			this.chkComment.Location = new System.Drawing.Point(6, 90);
			this.chkComment.Name = "chkComment";
			this.chkComment.Size = new System.Drawing.Size(80, 19);
			this.chkComment.TabIndex = 3;
			this.chkComment.Text = "Comment";
			this.chkComment.UseVisualStyleBackColor = true;
			// 
			// chkClient
			// 
			this.chkClient.AutoSize = true;
			this.chkClient.Location = new System.Drawing.Point(6, 65);
			this.chkClient.Name = "chkClient";
			this.chkClient.Size = new System.Drawing.Size(57, 19);
			this.chkClient.TabIndex = 2;
			this.chkClient.Text = "Client";
			this.chkClient.UseVisualStyleBackColor = true;
			// 
			// chkClassification
			// 
			this.chkClassification.AutoSize = true;
			this.chkClassification.Location = new System.Drawing.Point(6, 40);
			this.chkClassification.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.chkClassification.Name = "chkClassification";
			this.chkClassification.Size = new System.Drawing.Size(96, 19);
			this.chkClassification.TabIndex = 1;
			this.chkClassification.Text = "Classification";
			this.chkClassification.UseVisualStyleBackColor = true;
			// 
			// tabIssueLines
			// 
			this.tabIssueLines.Controls.Add(this.chkSelectAllIssueLines);
			this.tabIssueLines.Controls.Add(this.chkIssueLineNotes);
			this.tabIssueLines.Controls.Add(this.chkIssueLineDate);
			this.tabIssueLines.Controls.Add(this.chkIssueLineVerifiedBy);
			this.tabIssueLines.Controls.Add(this.chkIssueLineApprovedBy);
			this.tabIssueLines.Controls.Add(this.chkIssueLineCheckedBy);
			this.tabIssueLines.Controls.Add(this.chkIssueLineDrawnBy);
			this.tabIssueLines.Controls.Add(this.chkIssueLineDescription);
			this.tabIssueLines.Controls.Add(this.chkIssueLineRevisionAlternativeCode);
			this.tabIssueLines.Controls.Add(this.chkIssueLineRevisionCode);
			this.tabIssueLines.Controls.Add(this.lblNumberOfIssueLines);
			this.tabIssueLines.Controls.Add(this.ctlNumberOfIssueLines);
			this.tabIssueLines.Location = new System.Drawing.Point(4, 44);
			this.tabIssueLines.Name = "tabIssueLines";
			this.tabIssueLines.Size = new System.Drawing.Size(423, 269);
			this.tabIssueLines.TabIndex = 6;
			this.tabIssueLines.Text = "Issue lines";
			// 
			// chkSelectAllIssueLines
			// 
			this.chkSelectAllIssueLines.AutoSize = true;
			this.chkSelectAllIssueLines.Location = new System.Drawing.Point(6, 35);
			this.chkSelectAllIssueLines.Name = "chkSelectAllIssueLines";
			this.chkSelectAllIssueLines.Size = new System.Drawing.Size(180, 19);
			this.chkSelectAllIssueLines.TabIndex = 2;
			this.chkSelectAllIssueLines.Text = "Select all attributes in this tab";
			this.chkSelectAllIssueLines.UseVisualStyleBackColor = true;
			this.chkSelectAllIssueLines.CheckStateChanged += new System.EventHandler(this.OnSelectAllIssueLinesCheckStateChanged);
			// 
			// chkIssueLineNotes
			// 
			this.chkIssueLineNotes.AutoSize = true;
			this.chkIssueLineNotes.Location = new System.Drawing.Point(6, 269);
			this.chkIssueLineNotes.Name = "chkIssueLineNotes";
			this.chkIssueLineNotes.Size = new System.Drawing.Size(57, 19);
			this.chkIssueLineNotes.TabIndex = 11;
			this.chkIssueLineNotes.Text = "Notes";
			this.chkIssueLineNotes.UseVisualStyleBackColor = true;
			// 
			// chkIssueLineDate
			// 
			this.chkIssueLineDate.AutoSize = true;
			this.chkIssueLineDate.Location = new System.Drawing.Point(6, 244);
			this.chkIssueLineDate.Name = "chkIssueLineDate";
			this.chkIssueLineDate.Size = new System.Drawing.Size(50, 19);
			this.chkIssueLineDate.TabIndex = 10;
			this.chkIssueLineDate.Text = "Date";
			this.chkIssueLineDate.UseVisualStyleBackColor = true;
			// 
			// chkIssueLineVerifiedBy
			// 
			this.chkIssueLineVerifiedBy.AutoSize = true;
			this.chkIssueLineVerifiedBy.Location = new System.Drawing.Point(6, 219);
			this.chkIssueLineVerifiedBy.Name = "chkIssueLineVerifiedBy";
			this.chkIssueLineVerifiedBy.Size = new System.Drawing.Size(81, 19);
			this.chkIssueLineVerifiedBy.TabIndex = 9;
			this.chkIssueLineVerifiedBy.Text = "Verified by";
			this.chkIssueLineVerifiedBy.UseVisualStyleBackColor = true;
			// 
			// chkIssueLineApprovedBy
			// 
			this.chkIssueLineApprovedBy.AutoSize = true;
			this.chkIssueLineApprovedBy.Location = new System.Drawing.Point(6, 194);
			this.chkIssueLineApprovedBy.Name = "chkIssueLineApprovedBy";
			this.chkIssueLineApprovedBy.Size = new System.Drawing.Size(94, 19);
			this.chkIssueLineApprovedBy.TabIndex = 8;
			this.chkIssueLineApprovedBy.Text = "Approved by";
			this.chkIssueLineApprovedBy.UseVisualStyleBackColor = true;
			// 
			// chkIssueLineCheckedBy
			// 
			this.chkIssueLineCheckedBy.AutoSize = true;
			this.chkIssueLineCheckedBy.Location = new System.Drawing.Point(6, 169);
			this.chkIssueLineCheckedBy.Name = "chkIssueLineCheckedBy";
			this.chkIssueLineCheckedBy.Size = new System.Drawing.Size(88, 19);
			this.chkIssueLineCheckedBy.TabIndex = 7;
			this.chkIssueLineCheckedBy.Text = "Checked by";
			this.chkIssueLineCheckedBy.UseVisualStyleBackColor = true;
			// 
			// chkIssueLineDrawnBy
			// 
			this.chkIssueLineDrawnBy.AutoSize = true;
			this.chkIssueLineDrawnBy.Location = new System.Drawing.Point(6, 144);
			this.chkIssueLineDrawnBy.Name = "chkIssueLineDrawnBy";
			this.chkIssueLineDrawnBy.Size = new System.Drawing.Size(76, 19);
			this.chkIssueLineDrawnBy.TabIndex = 6;
			this.chkIssueLineDrawnBy.Text = "Drawn by";
			this.chkIssueLineDrawnBy.UseVisualStyleBackColor = true;
			// 
			// chkIssueLineDescription
			// 
			this.chkIssueLineDescription.AutoSize = true;
			this.chkIssueLineDescription.Location = new System.Drawing.Point(6, 119);
			this.chkIssueLineDescription.Name = "chkIssueLineDescription";
			this.chkIssueLineDescription.Size = new System.Drawing.Size(86, 19);
			this.chkIssueLineDescription.TabIndex = 5;
			this.chkIssueLineDescription.Text = "Description";
			this.chkIssueLineDescription.UseVisualStyleBackColor = true;
			// 
			// chkIssueLineRevisionAlternativeCode
			// 
			this.chkIssueLineRevisionAlternativeCode.AutoSize = true;
			this.chkIssueLineRevisionAlternativeCode.Location = new System.Drawing.Point(6, 94);
			this.chkIssueLineRevisionAlternativeCode.Name = "chkIssueLineRevisionAlternativeCode";
			this.chkIssueLineRevisionAlternativeCode.Size = new System.Drawing.Size(112, 19);
			this.chkIssueLineRevisionAlternativeCode.TabIndex = 4;
			this.chkIssueLineRevisionAlternativeCode.Text = "Alternative code";
			this.chkIssueLineRevisionAlternativeCode.UseVisualStyleBackColor = true;
			// 
			// chkIssueLineRevisionCode
			// 
			this.chkIssueLineRevisionCode.AutoSize = true;
			this.chkIssueLineRevisionCode.Location = new System.Drawing.Point(6, 69);
			this.chkIssueLineRevisionCode.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.chkIssueLineRevisionCode.Name = "chkIssueLineRevisionCode";
			this.chkIssueLineRevisionCode.Size = new System.Drawing.Size(99, 19);
			this.chkIssueLineRevisionCode.TabIndex = 3;
			this.chkIssueLineRevisionCode.Text = "Revision code";
			this.chkIssueLineRevisionCode.UseVisualStyleBackColor = true;
			// 
			// lblNumberOfIssueLines
			// 
			this.lblNumberOfIssueLines.AutoSize = true;
			this.lblNumberOfIssueLines.Location = new System.Drawing.Point(3, 8);
			this.lblNumberOfIssueLines.Name = "lblNumberOfIssueLines";
			this.lblNumberOfIssueLines.Size = new System.Drawing.Size(95, 15);
			this.lblNumberOfIssueLines.TabIndex = 0;
			this.lblNumberOfIssueLines.Text = "Number of lines:";
			// 
			// ctlNumberOfIssueLines
			// 
			this.ctlNumberOfIssueLines.Location = new System.Drawing.Point(177, 6);
			this.ctlNumberOfIssueLines.Name = "ctlNumberOfIssueLines";
			this.ctlNumberOfIssueLines.Size = new System.Drawing.Size(50, 23);
			this.ctlNumberOfIssueLines.TabIndex = 1;
			this.ctlNumberOfIssueLines.Value = new decimal(new int[] { 8, 0, 0, 0 });
			// 
			// pnlMiddle
			// 
			this.pnlMiddle.BackColor = System.Drawing.SystemColors.Control;
			this.pnlMiddle.Controls.Add(this.pnlTabs);
			this.pnlMiddle.Controls.Add(this.lblLineLeft);
			this.pnlMiddle.Controls.Add(this.pnlLeft);
			this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMiddle.Location = new System.Drawing.Point(0, 76);
			this.pnlMiddle.Name = "pnlMiddle";
			this.pnlMiddle.Size = new System.Drawing.Size(784, 443);
			this.pnlMiddle.TabIndex = 1;
			// 
			// pnlTabs
			// 
			this.pnlTabs.Controls.Add(this.tabs);
			this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTabs.Location = new System.Drawing.Point(181, 0);
			this.pnlTabs.Name = "pnlTabs";
			this.pnlTabs.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.pnlTabs.Size = new System.Drawing.Size(603, 443);
			this.pnlTabs.TabIndex = 2;
			// 
			// lblLineLeft
			// 
			this.lblLineLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblLineLeft.Location = new System.Drawing.Point(180, 0);
			this.lblLineLeft.Name = "lblLineLeft";
			this.lblLineLeft.Size = new System.Drawing.Size(1, 443);
			this.lblLineLeft.TabIndex = 1;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.tabControlPageSelector);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(180, 443);
			this.pnlLeft.TabIndex = 0;
			// 
			// tabControlPageSelector
			// 
			this.tabControlPageSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPageSelector.Location = new System.Drawing.Point(0, 0);
			this.tabControlPageSelector.Name = "tabControlPageSelector";
			this.tabControlPageSelector.RadioButtonPaddingLeft = 6;
			this.tabControlPageSelector.Size = new System.Drawing.Size(180, 443);
			this.tabControlPageSelector.TabControl = this.tabs;
			this.tabControlPageSelector.TabIndex = 2;
			this.tabControlPageSelector.Text = "tabControlPageSelector1";
			// 
			// chkSelectAll
			// 
			this.chkSelectAll.AutoSize = true;
			this.chkSelectAll.Location = new System.Drawing.Point(12, 3);
			this.chkSelectAll.Name = "chkSelectAll";
			this.chkSelectAll.Size = new System.Drawing.Size(189, 19);
			this.chkSelectAll.TabIndex = 101;
			this.chkSelectAll.Text = "Select all attributes in every tab";
			this.chkSelectAll.UseVisualStyleBackColor = true;
			this.chkSelectAll.CheckStateChanged += new System.EventHandler(this.OnSelectAllCheckStateChanged);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.lblMessage);
			this.pnlTop.Controls.Add(this.lblInstruction);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(784, 75);
			this.pnlTop.TabIndex = 0;
			// 
			// lblMessage
			// 
			this.lblMessage.AutoSize = true;
			this.lblMessage.Location = new System.Drawing.Point(9, 48);
			this.lblMessage.Margin = new System.Windows.Forms.Padding(3, 18, 3, 0);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(358, 15);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "Attributes will be created on the current layer, in a default location.";
			// 
			// lblInstruction
			// 
			this.lblInstruction.AutoSize = true;
			this.lblInstruction.Location = new System.Drawing.Point(8, 9);
			this.lblInstruction.Name = "lblInstruction";
			this.lblInstruction.Size = new System.Drawing.Size(211, 21);
			this.lblInstruction.TabIndex = 0;
			this.lblInstruction.Text = "Select the attributes to create";
			// 
			// lblLineTop
			// 
			this.lblLineTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblLineTop.Location = new System.Drawing.Point(0, 75);
			this.lblLineTop.Name = "lblLineTop";
			this.lblLineTop.Size = new System.Drawing.Size(784, 1);
			this.lblLineTop.TabIndex = 1;
			// 
			// lblLineBottom
			// 
			this.lblLineBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblLineBottom.Location = new System.Drawing.Point(0, 519);
			this.lblLineBottom.Name = "lblLineBottom";
			this.lblLineBottom.Size = new System.Drawing.Size(784, 1);
			this.lblLineBottom.TabIndex = 2;
			// 
			// FormBorderAttributesSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "FormBorderAttributesSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create Border Attributes";
			this.pnlMain.ResumeLayout(false);
			this.pnlBottomBaseDialog.ResumeLayout(false);
			this.pnlBottomBaseDialog.PerformLayout();
			this.tabs.ResumeLayout(false);
			this.tabBorder.ResumeLayout(false);
			this.tabBorder.PerformLayout();
			this.tabProject.ResumeLayout(false);
			this.tabProject.PerformLayout();
			this.tabJob.ResumeLayout(false);
			this.tabJob.PerformLayout();
			this.tabDrawing.ResumeLayout(false);
			this.tabDrawing.PerformLayout();
			this.tabOperators.ResumeLayout(false);
			this.tabOperators.PerformLayout();
			this.tabCurrentRevision.ResumeLayout(false);
			this.tabCurrentRevision.PerformLayout();
			this.tabCustomProperties.ResumeLayout(false);
			this.tabCustomProperties.PerformLayout();
			this.tabIssueLines.ResumeLayout(false);
			this.tabIssueLines.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctlNumberOfIssueLines)).EndInit();
			this.pnlMiddle.ResumeLayout(false);
			this.pnlTabs.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
