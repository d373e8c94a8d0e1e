/*
 * Loads the block attributes of the current drawing file and gives every tag-picker control on the
 * border edit form its own clone of that list. It copies values from another saved border, but
 * only where the value names a tag in the loaded list. It also manages the issue-line grid through
 * bindIssueLines, shows sample dates for the two date-format boxes, and keeps one modeless
 * attribute-picker window. LoadAttributes has to run before CopyFromAnotherBorder or NewIssueLine,
 * because both read m_attributeList and call HasTag or AutoAssignAttributes on it. Loading
 * attributes and opening the picker both start with TrySwitchToFile, and neither goes further if
 * it returns false.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using Dravidor.AutoCAD;
using Dravidor.Cooperative.AutoCAD;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;

#nullable disable

namespace RalnoVel.TelriRex.AutoCAD
{
		public partial class FormBorderEdit
				: FormBaseEdit
		{
				#region Borders

				/// <summary>
				/// Returns false in two cases: TrySwitchToFile fails, or the manager throws while
				/// reading attributes. In either case no control is given a new list. Returns true
				/// only after every control has been assigned.
				/// </summary>
				private bool LoadAttributes()
				{
						// Nothing is read unless the switch to the drawing file succeeds; the
						// caller just gets false and no message is shown here.
						if (!TrySwitchToFile())
						{
								return false;
						}

						try
						{
								// If GetAttributes throws, this assignment never happens, so
								// m_attributeList keeps whatever value it had before this call.
								m_attributeList = Manager.GetAttributes();
						}
						catch (Exception ex)
						{
								// The exception is shown to the user and swallowed, so the caller
								// sees only the false result.
								FormMessage.ShowError(ex);
								return false;
						}
						// Each control gets the result of its own Clone call instead of the shared
						// m_attributeList instance, so no control is handed the list that HasTag
						// and AutoAssignAttributes read later.
						ctlPaperSize.AttributeList = m_attributeList.Clone();
						ctlProjectNumber.AttributeList = m_attributeList.Clone();
						ctlProjectAlternativeNumber.AttributeList = m_attributeList.Clone();
						ctlProjectName.AttributeList = m_attributeList.Clone();
						ctlProjectInternalName.AttributeList = m_attributeList.Clone();
						ctlJobNumber.AttributeList = m_attributeList.Clone();
						ctlJobAlternativeNumber.AttributeList = m_attributeList.Clone();
						ctlJobName.AttributeList = m_attributeList.Clone();
						ctlJobInternalName.AttributeList = m_attributeList.Clone();
						ctlJobNumberDashName.AttributeList = m_attributeList.Clone();
						ctlDrawingCategory.AttributeList = m_attributeList.Clone();
						ctlDrawingNumber.AttributeList = m_attributeList.Clone();
						ctlDrawingAlternativeNumber.AttributeList = m_attributeList.Clone();
						ctlTitle1.AttributeList = m_attributeList.Clone();
						ctlTitle2.AttributeList = m_attributeList.Clone();
						ctlTitle3.AttributeList = m_attributeList.Clone();
						ctlTitle4.AttributeList = m_attributeList.Clone();
						ctlSheetNumber.AttributeList = m_attributeList.Clone();
						ctlSheetTotal.AttributeList = m_attributeList.Clone();
						ctlSheetNSlashM.AttributeList = m_attributeList.Clone();
						ctlDrawingType.AttributeList = m_attributeList.Clone();
						ctlScaleFactor.AttributeList = m_attributeList.Clone();
						ctlDrawingNotes.AttributeList = m_attributeList.Clone();
						ctlDrawingFileNameOnly.AttributeList = m_attributeList.Clone();
						ctlDrawingFileRelativePath.AttributeList = m_attributeList.Clone();
						ctlDrawingFileFullPath.AttributeList = m_attributeList.Clone();
						ctlDrawnBy.AttributeList = m_attributeList.Clone();
						ctlDrawnDate.AttributeList = m_attributeList.Clone();
						ctlDrawnCertification.AttributeList = m_attributeList.Clone();
						ctlDrawnSignature.AttributeList = m_attributeList.Clone();
						ctlCheckedBy.AttributeList = m_attributeList.Clone();
						ctlCheckedDate.AttributeList = m_attributeList.Clone();
						ctlCheckedCertification.AttributeList = m_attributeList.Clone();
						ctlCheckedSignature.AttributeList = m_attributeList.Clone();
						ctlApprovedBy.AttributeList = m_attributeList.Clone();
						ctlApprovedDate.AttributeList = m_attributeList.Clone();
						ctlApprovedCertification.AttributeList = m_attributeList.Clone();
						ctlApprovedSignature.AttributeList = m_attributeList.Clone();
						ctlDesignedBy.AttributeList = m_attributeList.Clone();
						ctlDesignedDate.AttributeList = m_attributeList.Clone();
						ctlDesignedCertification.AttributeList = m_attributeList.Clone();
						ctlDesignedSignature.AttributeList = m_attributeList.Clone();
						ctlVerifiedBy.AttributeList = m_attributeList.Clone();
						ctlVerifiedDate.AttributeList = m_attributeList.Clone();
						ctlVerifiedCertification.AttributeList = m_attributeList.Clone();
						ctlVerifiedSignature.AttributeList = m_attributeList.Clone();
						ctlDirectedBy.AttributeList = m_attributeList.Clone();
						ctlDirectedDate.AttributeList = m_attributeList.Clone();
						ctlDirectedCertification.AttributeList = m_attributeList.Clone();
						ctlDirectedSignature.AttributeList = m_attributeList.Clone();
						ctlAuthorisedBy.AttributeList = m_attributeList.Clone();
						ctlAuthorisedDate.AttributeList = m_attributeList.Clone();
						ctlAuthorisedCertification.AttributeList = m_attributeList.Clone();
						ctlAuthorisedSignature.AttributeList = m_attributeList.Clone();
						ctlRevisionCode.AttributeList = m_attributeList.Clone();
						ctlRevisionAlternativeCode.AttributeList = m_attributeList.Clone();
						ctlRevisionStatus.AttributeList = m_attributeList.Clone();
						ctlRevisionNotForConstruction.AttributeList = m_attributeList.Clone();
						ctlClassification.AttributeList = m_attributeList.Clone();
						ctlClient.AttributeList = m_attributeList.Clone();
						ctlComment.AttributeList = m_attributeList.Clone();
						ctlDescription.AttributeList = m_attributeList.Clone();
						ctlIdentifier.AttributeList = m_attributeList.Clone();
						ctlLabel.AttributeList = m_attributeList.Clone();
						ctlMultilineText.AttributeList = m_attributeList.Clone();
						ctlRemark.AttributeList = m_attributeList.Clone();
						ctlSubject.AttributeList = m_attributeList.Clone();
						ctlWorkflowStatus.AttributeList = m_attributeList.Clone();
						ctlILRevisionCode.AttributeList = m_attributeList.Clone();
						ctlILRevisionAlternativeCode.AttributeList = m_attributeList.Clone();
						ctlILDescription.AttributeList = m_attributeList.Clone();
						ctlILDrawnBy.AttributeList = m_attributeList.Clone();
						ctlILCheckedBy.AttributeList = m_attributeList.Clone();
						ctlILApprovedBy.AttributeList = m_attributeList.Clone();
						ctlILVerifiedBy.AttributeList = m_attributeList.Clone();
						ctlILDate.AttributeList = m_attributeList.Clone();
						ctlILNotes.AttributeList = m_attributeList.Clone();
						return true;
				}

				/// <summary>
				/// Opens FormBorderSelect as a modal dialog. It copies from the chosen border only
				/// when the dialog returns OK and a border id was actually set.
				/// </summary>
				private void CopyFromAnotherBorder(object sender, LinkLabelLinkClickedEventArgs e)
				{

						FormBorderSelect f = new FormBorderSelect();
						if (f.ShowDialog() != DialogResult.OK)
						{
								return;
						}
						// An empty BorderId is handled like a cancel: no border is fetched and
						// m_border is left unchanged.
						if (f.BorderId.IsEmpty())
						{
								return;
						}

						// The source border is fetched again by id and passed to the overload that
						// does the field-by-field copy.
						CopyFromAnotherBorder(Border.GetBorder(f.BorderId));

				}

				/// <summary>
				/// Copies the paper size and both date formats as they are. Every other field is
				/// copied only when the source value is a tag in m_attributeList. For example, if
				/// the source ProjectName holds a tag that the current drawing does not have,
				/// m_border.ProjectName keeps its current value.
				/// </summary>
				private void CopyFromAnotherBorder(Border border)
				{
						// These three values are copied without checking the attribute list.
						m_border.BorderPaperSize = border.BorderPaperSize;
						m_border.DrawingDateFormat = border.DrawingDateFormat;
						m_border.RevisionDateFormat = border.RevisionDateFormat;

						// The field value is passed to HasTag, so these border fields hold tag
						// names rather than text to display.
						if (m_attributeList.HasTag(border.PaperSize))
						{
								m_border.PaperSize = border.PaperSize;
						}
						if (m_attributeList.HasTag(border.ProjectNumber))
						{
								m_border.ProjectNumber = border.ProjectNumber;
						}
						if (m_attributeList.HasTag(border.ProjectAlternativeNumber))
						{
								m_border.ProjectAlternativeNumber = border.ProjectAlternativeNumber;
						}
						if (m_attributeList.HasTag(border.ProjectName))
						{
								m_border.ProjectName = border.ProjectName;
						}
						if (m_attributeList.HasTag(border.ProjectInternalName))
						{
								m_border.ProjectInternalName = border.ProjectInternalName;
						}
						if (m_attributeList.HasTag(border.JobNumber))
						{
								m_border.JobNumber = border.JobNumber;
						}
						if (m_attributeList.HasTag(border.JobAlternativeNumber))
						{
								m_border.JobAlternativeNumber = border.JobAlternativeNumber;
						}
						if (m_attributeList.HasTag(border.JobName))
						{
								m_border.JobName = border.JobName;
						}
						if (m_attributeList.HasTag(border.JobInternalName))
						{
								m_border.JobInternalName = border.JobInternalName;
						}
						if (m_attributeList.HasTag(border.JobNumberDashName))
						{
								m_border.JobNumberDashName = border.JobNumberDashName;
						}
						if (m_attributeList.HasTag(border.DrawingCategory))
						{
								m_border.DrawingCategory = border.DrawingCategory;
						}
						if (m_attributeList.HasTag(border.DrawingNumber))
						{
								m_border.DrawingNumber = border.DrawingNumber;
						}
						if (m_attributeList.HasTag(border.DrawingAlternativeNumber))
						{
								m_border.DrawingAlternativeNumber = border.DrawingAlternativeNumber;
						}
						if (m_attributeList.HasTag(border.Title1))
						{
								m_border.Title1 = border.Title1;
						}
						if (m_attributeList.HasTag(border.Title2))
						{
								m_border.Title2 = border.Title2;
						}
						if (m_attributeList.HasTag(border.Title3))
						{
								m_border.Title3 = border.Title3;
						}
						if (m_attributeList.HasTag(border.Title4))
						{
								m_border.Title4 = border.Title4;
						}
						if (m_attributeList.HasTag(border.SheetNumber))
						{
								m_border.SheetNumber = border.SheetNumber;
						}
						if (m_attributeList.HasTag(border.SheetTotal))
						{
								m_border.SheetTotal = border.SheetTotal;
						}
						if (m_attributeList.HasTag(border.DrawingType))
						{
								m_border.DrawingType = border.DrawingType;
						}
						if (m_attributeList.HasTag(border.ScaleFactor))
						{
								m_border.ScaleFactor = border.ScaleFactor;
						}
						if (m_attributeList.HasTag(border.DrawingNotes))
						{
								m_border.DrawingNotes = border.DrawingNotes;
						}
						if (m_attributeList.HasTag(border.DrawingFileNameOnly))
						{
								m_border.DrawingFileNameOnly = border.DrawingFileNameOnly;
						}
						if (m_attributeList.HasTag(border.DrawingFileRelativePath))
						{
								m_border.DrawingFileRelativePath = border.DrawingFileRelativePath;
						}
						if (m_attributeList.HasTag(border.DrawingFileFullPath))
						{
								m_border.DrawingFileFullPath = border.DrawingFileFullPath;
						}
						if (m_attributeList.HasTag(border.DrawnBy))
						{
								m_border.DrawnBy = border.DrawnBy;
						}
						if (m_attributeList.HasTag(border.DrawnDate))
						{
								m_border.DrawnDate = border.DrawnDate;
						}
						if (m_attributeList.HasTag(border.DrawnCertification))
						{
								m_border.DrawnCertification = border.DrawnCertification;
						}
						if (m_attributeList.HasTag(border.DrawnSignature))
						{
								m_border.DrawnSignature = border.DrawnSignature;
						}
						if (m_attributeList.HasTag(border.CheckedBy))
						{
								m_border.CheckedBy = border.CheckedBy;
						}
						if (m_attributeList.HasTag(border.CheckedDate))
						{
								m_border.CheckedDate = border.CheckedDate;
						}
						if (m_attributeList.HasTag(border.CheckedCertification))
						{
								m_border.CheckedCertification = border.CheckedCertification;
						}
						if (m_attributeList.HasTag(border.CheckedSignature))
						{
								m_border.CheckedSignature = border.CheckedSignature;
						}
						if (m_attributeList.HasTag(border.ApprovedBy))
						{
								m_border.ApprovedBy = border.ApprovedBy;
						}
						if (m_attributeList.HasTag(border.ApprovedDate))
						{
								m_border.ApprovedDate = border.ApprovedDate;
						}
						if (m_attributeList.HasTag(border.ApprovedCertification))
						{
								m_border.ApprovedCertification = border.ApprovedCertification;
						}
						if (m_attributeList.HasTag(border.ApprovedSignature))
						{
								m_border.ApprovedSignature = border.ApprovedSignature;
						}
						if (m_attributeList.HasTag(border.DesignedBy))
						{
								m_border.DesignedBy = border.DesignedBy;
						}
						if (m_attributeList.HasTag(border.DesignedDate))
						{
								m_border.DesignedDate = border.DesignedDate;
						}
						if (m_attributeList.HasTag(border.DesignedCertification))
						{
								m_border.DesignedCertification = border.DesignedCertification;
						}
						if (m_attributeList.HasTag(border.DesignedSignature))
						{
								m_border.DesignedSignature = border.DesignedSignature;
						}
						if (m_attributeList.HasTag(border.VerifiedBy))
						{
								m_border.VerifiedBy = border.VerifiedBy;
						}
						if (m_attributeList.HasTag(border.VerifiedDate))
						{
								m_border.VerifiedDate = border.VerifiedDate;
						}
						if (m_attributeList.HasTag(border.VerifiedCertification))
						{
								m_border.VerifiedCertification = border.VerifiedCertification;
						}
						if (m_attributeList.HasTag(border.VerifiedSignature))
						{
								m_border.VerifiedSignature = border.VerifiedSignature;
						}
						if (m_attributeList.HasTag(border.DirectedBy))
						{
								m_border.DirectedBy = border.DirectedBy;
						}
						if (m_attributeList.HasTag(border.DirectedDate))
						{
								m_border.DirectedDate = border.DirectedDate;
						}
						if (m_attributeList.HasTag(border.DirectedCertification))
						{
								m_border.DirectedCertification = border.DirectedCertification;
						}
						if (m_attributeList.HasTag(border.DirectedSignature))
						{
								m_border.DirectedSignature = border.DirectedSignature;
						}
						if (m_attributeList.HasTag(border.AuthorisedBy))
						{
								m_border.AuthorisedBy = border.AuthorisedBy;
						}
						if (m_attributeList.HasTag(border.AuthorisedDate))
						{
								m_border.AuthorisedDate = border.AuthorisedDate;
						}
						if (m_attributeList.HasTag(border.AuthorisedCertification))
						{
								m_border.AuthorisedCertification = border.AuthorisedCertification;
						}
						if (m_attributeList.HasTag(border.AuthorisedSignature))
						{
								m_border.AuthorisedSignature = border.AuthorisedSignature;
						}
						if (m_attributeList.HasTag(border.RevisionCode))
						{
								m_border.RevisionCode = border.RevisionCode;
						}
						if (m_attributeList.HasTag(border.RevisionAlternativeCode))
						{
								m_border.RevisionAlternativeCode = border.RevisionAlternativeCode;
						}
						if (m_attributeList.HasTag(border.RevisionStatus))
						{
								m_border.RevisionStatus = border.RevisionStatus;
						}
						// The existing issue lines are cleared first, so the source lines replace
						// them instead of being added to them. A source with zero issue lines
						// leaves m_border with none.
						m_border.IssueLines.Clear();
						foreach (BorderIssueLine lineFrom in border.IssueLines)
						{
								// A target line is added for every source line, even if none of
								// its tags match. The line counts stay equal, and any unmatched
								// field keeps the value AddNew gave it.
								BorderIssueLine lineTo = m_border.IssueLines.AddNew();
								// Each issue-line field gets the same tag check as the border
								// fields, against the same m_attributeList.
								if (m_attributeList.HasTag(lineFrom.RevisionCode))
								{
										lineTo.RevisionCode = lineFrom.RevisionCode;
								}
								if (m_attributeList.HasTag(lineFrom.RevisionAlternativeCode))
								{
										lineTo.RevisionAlternativeCode = lineFrom.RevisionAlternativeCode;
								}
								if (m_attributeList.HasTag(lineFrom.Description))
								{
										lineTo.Description = lineFrom.Description;
								}
								if (m_attributeList.HasTag(lineFrom.DrawnBy))
								{
										lineTo.DrawnBy = lineFrom.DrawnBy;
								}
								if (m_attributeList.HasTag(lineFrom.CheckedBy))
								{
										lineTo.CheckedBy = lineFrom.CheckedBy;
								}
								if (m_attributeList.HasTag(lineFrom.ApprovedBy))
								{
										lineTo.ApprovedBy = lineFrom.ApprovedBy;
								}
								if (m_attributeList.HasTag(lineFrom.VerifiedBy))
								{
										lineTo.VerifiedBy = lineFrom.VerifiedBy;
								}
								if (m_attributeList.HasTag(lineFrom.Date))
								{
										lineTo.Date = lineFrom.Date;
								}
								if (m_attributeList.HasTag(lineFrom.Notes))
								{
										lineTo.Notes = lineFrom.Notes;
								}
						}
				}

				/// <summary>
				/// Adds the new line through bindIssueLines instead of m_border.IssueLines
				/// directly, so the grid bound to it shows the row. The row is then made current
				/// and the panel state is refreshed.
				/// </summary>
				private void NewIssueLine(object sender, EventArgs e)
				{
						BorderIssueLine newItem = (BorderIssueLine)bindIssueLines.AddNew();
						// Mono's AddNew leaves the current row where it was and raises no CurrentChanged
						// for a first row (Windows' does both), so both are done here.
						bindIssueLines.SetPosition(newItem);
						OnBindIssueLinesCurrentChanged(bindIssueLines, EventArgs.Empty);
						// Runs after the row has been selected and the panel enabled. It hands the
						// new line and the loaded attribute list to the issue-line collection, so
						// m_attributeList must already be set by LoadAttributes.
						m_border.IssueLines.AutoAssignAttributes(newItem, m_attributeList);
				}

				private void DeleteIssueLine(object sender, EventArgs e)
				{
						// Removes the rows selected in gridIssueLines from bindIssueLines. The
						// binding source, not the grid, owns the removal.
						bindIssueLines.RemoveSelectedRows(gridIssueLines, true);
				}

				/// <summary>
				/// Also called directly from NewIssueLine, which is why it ignores sender and e.
				/// </summary>
				private void OnBindIssueLinesCurrentChanged(object sender, EventArgs e)
				{
						// The bottom panel is enabled when there is at least one issue line. With
						// a Count of 0 it is disabled.
						pnlIssueLinesBottom.Enabled = bindIssueLines.Count > 0;
				}

				private void OnDrawingDateFormatTextChanged(object sender, EventArgs e)
				{
						// Both date-format boxes share GetSampleDate, so their previews follow the
						// same rules for empty and invalid text.
						lblDrawingDateExample.Text = GetSampleDate(cboDrawingDateFormat.Text);
				}

				private void OnRevisionDateFormatTextChanged(object sender, EventArgs e)
				{
						lblRevisionDateExample.Text = GetSampleDate(cboRevisionDateFormat.Text);
				}

				/// <summary>
				/// Formats a fixed date of 31 December 1999 with the typed pattern. Because day 31
				/// and month 12 cannot swap places, the preview shows which part is day and which
				/// is month. For example, "yyyy-MM-dd" gives "e.g. 1999-12-31".
				/// </summary>
				private string GetSampleDate(string format)
				{
						// Trimming first means text of spaces only counts as empty and shows
						// NoDate instead of a blank formatted date.
						format = format.Trim();
						if (format == string.Empty)
						{
								return StringsCtw.NoDate;
						}
						try
						{
								// ToString uses the current culture, so month names and date
								// separators in the preview follow the culture the form runs
								// under.
								return "e.g. " + new DateTime(1999, 12, 31).ToString(format);
						}
						catch
						{
								// Any exception from ToString ends up here. For example, a
								// single-letter pattern that is not a standard specifier, such as
								// "q", throws a FormatException and the label shows NoDate.
								return StringsCtw.NoDate;
						}
                }

                #region Private Attribute Member Methods

                /// <summary>
                /// Keeps at most one picker window in m_formPickMultipleBorderAttributes. The first
                /// click creates and shows it as a modeless window. Later clicks restore and focus
                /// the same instance instead of opening another.
                /// </summary>
                private void PickMultipleBorderAttributes(object sender, LinkLabelLinkClickedEventArgs e)
                {
                    // Uses the same file-switch gate as LoadAttributes, so the picker does not
                    // open unless the drawing file switch succeeds.
                    if (!TrySwitchToFile())
                    {
                        return;
                    }

                    if (this.m_formPickMultipleBorderAttributes == null)
                    {
                        this.m_formPickMultipleBorderAttributes = FormBorderAttributesSelect.NewAttributesPickerForm();
                        // The FormClosed handler is attached only when the window is created, so
                        // repeated clicks never add it a second time.
                        this.m_formPickMultipleBorderAttributes.FormClosed += new FormClosedEventHandler(this.OnPickMultipleBorderAttributesFormClosed);
                        // Show, not ShowDialog, leaves this edit form usable while the picker is
                        // open.
                        this.m_formPickMultipleBorderAttributes.Show();
                    }
                    else
                    {
                        // A minimized window is first returned to Normal and shown, because
                        // calling BringToFront on a minimized window would not make it visible.
                        if (this.m_formPickMultipleBorderAttributes.WindowState == FormWindowState.Minimized)
                        {
                            this.m_formPickMultipleBorderAttributes.WindowState = FormWindowState.Normal;
                            this.m_formPickMultipleBorderAttributes.Show();
                        }
                        // Runs whether or not the window was minimized, so a picker hidden behind
                        // other windows is also raised and given focus.
                        this.m_formPickMultipleBorderAttributes.BringToFront();
                        this.m_formPickMultipleBorderAttributes.Focus();
                    }
                }
				#endregion
    #endregion
		}
}
