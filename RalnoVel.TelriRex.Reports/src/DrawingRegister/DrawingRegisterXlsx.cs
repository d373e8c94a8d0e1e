/*
 * Builds an Excel drawing register with EPPlus for a project, optionally limited to given jobs and
 * drawings. Drawings are fetched through a CSLA data portal command and sorted by number, or by
 * category first when the template places the category column before the number column. SaveAsXlsx
 * writes a header row, then one block of rows per drawing: AddDrawingData fills the drawing-level
 * cells, and the revision loop fills one row per selected revision. Each block is as tall as the
 * larger of its title rows and revision rows. Column visibility, positions, header text and
 * alignment all come from a DrawingReportOptions built from the template; RevisionItems and
 * RevisionItemDictionary group revisions per drawing and pick out public issues.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Linq;
using Csla;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports.DrawingRegister
{
	[Serializable]
	public partial class DrawingRegisterXlsxReporter : IReporter
	{
		/// <summary>
		/// The header row sits on Excel row 2 (EPPlus rows are 1-based). The same value marks the
		/// top of the table range and is passed to the autosize and printer-setting calls, so it
		/// must stay in step across all of them.
		/// </summary>
		private const int ROW_INDEX_HEADERS = 2;

		/// <summary>
		/// Resolves the project configuration from the parameters' ProjectId, then hands the
		/// parameters' job and drawing ids to the overload below.
		/// </summary>
		public void CreateDrawingRegisterXlsx(CommonReportParams reportParams, string fileName, ReportTemplate reportTemplate, string area)
		{
			var project = ProjectConfig.GetProjectConfig(reportParams.ProjectId);
			CreateDrawingRegisterXlsx(project, reportParams.JobIds, reportParams.DrawingIds, fileName, reportTemplate, area);
		}

		/// <summary>
		/// Fetches the drawings, reorders them in place and saves them. An empty or null id array
		/// is passed through unchanged to the data portal command.
		/// </summary>
		public void CreateDrawingRegisterXlsx(IProjectConfig project, Guid[] jobIds, Guid[] drawingIds, string fileName, ReportTemplate reportTemplate, string area)
		{
			var drawings = CommandGetDrawingItems.Execute(project, jobIds, drawingIds);

			// sortByCategory becomes true only when both template fields are visible and the
			// category field's SortOrder is lower than the number field's; in every other case
			// drawings are ordered by number alone.
			var categoryField = reportTemplate.Fields.GetField(15);
			var sortByCategory = false;
			if (categoryField != null && categoryField.IsVisible)
			{
				var numberField = reportTemplate.Fields.GetField(2);
				if (numberField.IsVisible)
					sortByCategory = categoryField.SortOrder < numberField.SortOrder;
			}
			// When sortByCategory is false, every category key is null, so OrderBy leaves all
			// drawings equal and ThenBy decides the order by Number. Example: drawings (B,1) and
			// (A,2) come out as A/2 then B/1 with category sorting, and as 1 then 2 without it.
			var orderedDrawings = drawings
				.OrderBy(d => sortByCategory ? d.Category : null)
				.ThenBy(d => d.Number)
				.ToArray();
			// ToArray above has already materialised the sorted copy, which is required because
			// the LINQ query reads drawings lazily; clearing first would leave nothing to sort.
			// Refilling the same DrawingItems instance passes SaveAsXlsx the original collection
			// type in sorted order.
			drawings.Clear();
			drawings.AddRange(orderedDrawings);
			SaveAsXlsx(project, drawings, fileName, reportTemplate, area);
		}

		public void SaveAsXlsx(IProjectConfig project, DrawingItems drawings, string fileName, ReportTemplate reportTemplate, string area)
		{
			// EPPlus can throw IOException if it can't write to the file (e.g. the file is open) so the caller should be
			// able to trap these.
			var options = new DrawingReportOptions(reportTemplate);
			// The package is tied to fileName here, but nothing reaches disk until
			// excelPackage.Save at the end, so any write failure surfaces there.
			var xlsFile = new FileInfo(fileName);
			var excelPackage = new ExcelPackage(xlsFile);
			// Project number and name joined by one space, e.g. "P100 Harbour Works", used as the
			// sheet title passed to SetTitles.
			var titleString = project.Number + " " + project.Name;
			var companyName = string.Empty;
			// The company name is looked up only for a non-empty CompanyId; otherwise an empty
			// string is passed to SetTitles.
			if (project.CompanyId.IsNotEmpty())
				companyName = Company.GetCompanyName(project.CompanyId);

			// Column positions are computed by the options from the template. The locals feed the
			// header and revision writes below, while AddDrawingData reads the same positions from
			// options directly, so one column can be filled by both paths.
			var columnIndexJobNumber = options.ColumnIndexJobNumber;
			var columnIndexJobName = options.ColumnIndexJobName;
			var columnIndexCategory = options.ColumnIndexCategory;
			var columnIndexNumber = options.ColumnIndexNumber;
			var columnIndexRevisionCode = options.ColumnIndexRevisionCode;
			var columnIndexAlternativeNumber = options.ColumnIndexAlternativeNumber;
			var columnIndexRevisionAlternativeCode = options.ColumnIndexRevisionAlternativeCode;
			var columnIndexTitles = options.ColumnIndexTitles;
			var columnIndexTitle1 = options.ColumnIndexTitle1;
			var columnIndexTitle2 = options.ColumnIndexTitle2;
			var columnIndexTitle3 = options.ColumnIndexTitle3;
			var columnIndexTitle4 = options.ColumnIndexTitle4;
			var columnIndexDrawnBy = options.ColumnIndexDrawnBy;
			var columnIndexCheckedBy = options.ColumnIndexCheckedBy;
			var columnIndexNotes = options.ColumnIndexNotes;
			var columnIndexRevisionDescription = options.ColumnIndexRevisionDescription;
			var columnIndexRevisionDate = options.ColumnIndexRevisionDate;
			var columnIndexRevisionStatus = options.ColumnIndexRevisionStatus;
			var columnIndexRevisionNotes = options.ColumnIndexRevisionNotes;
			var columnIndexTransmittals = options.ColumnIndexTransmittals;
			var columnIndexClassification = options.ColumnIndexClassification;
			var columnIndexClient = options.ColumnIndexClient;
			var columnIndexComment = options.ColumnIndexComment;
			var columnIndexDescription = options.ColumnIndexDescription;
			var columnIndexIdentifier = options.ColumnIndexIdentifier;
			var columnIndexLabel = options.ColumnIndexLabel;
			var columnIndexMultilineText = options.ColumnIndexMultilineText;
			var columnIndexRemark = options.ColumnIndexRemark;
			var columnIndexSubject = options.ColumnIndexSubject;
			var columnIndexWorkflowStatus = options.ColumnIndexWorkflowStatus;

			// Decides whether the single combined Titles column gets a header when titles are not
			// split into separate columns.
			var showAnyTitles = options.ShowAnyTitles;

			// The worksheet and, later, the table are both named StringsScb.Drawings.
			var xlsSheetDrawings = excelPackage.Workbook.Worksheets.Add(StringsScb.Drawings);
			var cells = xlsSheetDrawings.Cells;
			var properties = xlsSheetDrawings.Workbook.Properties;
			properties.Title = StringsScb.Drawings; // Used as the recommended name given to the file when saved.
			properties.Author = Company.MyCompany.Name;

			// Each visible column gets its header text and alignment in this row; hidden columns
			// get no header cell. Headers for revision columns are written here too, even though
			// their values come from the revision loop.
			var rowIndex = ROW_INDEX_HEADERS; // excel rows start count at 1;
			// add header row
			if (options.ShowJobNumber)
				cells.SetHeader(rowIndex, columnIndexJobNumber, options.HeaderJobNumber, options.AlignHorzJobNumber);

			if (options.ShowJobName)
				cells.SetHeader(rowIndex, columnIndexJobName, options.HeaderJobName, options.AlignHorzJobName);

			if (options.ShowCategory)
				cells.SetHeader(rowIndex, columnIndexCategory, options.HeaderCategory, options.AlignHorzCategory);

			if (options.ShowNumber)
				cells.SetHeader(rowIndex, columnIndexNumber, options.HeaderNumber, options.AlignHorzNumber);

			if (options.ShowRevisionCode)
				cells.SetHeader(rowIndex, columnIndexRevisionCode, options.HeaderRevisionCode, options.AlignHorzRevisionCode);

			if (options.ShowAlternativeNumber)
				cells.SetHeader(rowIndex, columnIndexAlternativeNumber, options.HeaderAlternativeNumber, options.AlignHorzAlternativeNumber);

			if (options.ShowRevisionAlternativeCode)
				cells.SetHeader(rowIndex, columnIndexRevisionAlternativeCode, options.HeaderRevisionAlternativeCode, options.AlignHorzRevisionAlternativeCode);

			// Under SeparateCellsInColumns every visible title has its own column and header; every other style
			// uses the one Titles column, which gets a header only if some title is shown.
			if (options.TitleDisplayStyle == XlsxTitleDisplayStyle.SeparateCellsInColumns)
			{
				if (options.ShowTitle1)
					cells.SetHeader(rowIndex, columnIndexTitle1, options.HeaderTitle1, options.AlignHorzTitle1);

				if (options.ShowTitle2)
					cells.SetHeader(rowIndex, columnIndexTitle2, options.HeaderTitle2, options.AlignHorzTitle2);

				if (options.ShowTitle3)
					cells.SetHeader(rowIndex, columnIndexTitle3, options.HeaderTitle3, options.AlignHorzTitle3);

				if (options.ShowTitle4)
					cells.SetHeader(rowIndex, columnIndexTitle4, options.HeaderTitle4, options.AlignHorzTitle4);
			}
			else if (showAnyTitles)
				cells.SetHeader(rowIndex, columnIndexTitles, options.HeaderTitles, options.AlignHorzTitles);

			// The drawn-by through workflow-status headers follow the same rule: each is written
			// only when its Show flag is set.
			if (options.ShowDrawnBy)
				cells.SetHeader(rowIndex, columnIndexDrawnBy, options.HeaderDrawnBy, options.AlignHorzDrawnBy);

			if (options.ShowCheckedBy)
				cells.SetHeader(rowIndex, columnIndexCheckedBy, options.HeaderCheckedBy, options.AlignHorzCheckedBy);

			if (options.ShowNotes)
				cells.SetHeader(rowIndex, columnIndexNotes, options.HeaderNotes, options.AlignHorzNotes);

			if (options.ShowRevisionDescription)
				cells.SetHeader(rowIndex, columnIndexRevisionDescription, options.HeaderRevisionDescription, options.AlignHorzRevisionDescription);

			if (options.ShowRevisionDate)
				cells.SetHeader(rowIndex, columnIndexRevisionDate, options.HeaderRevisionDate, options.AlignHorzRevisionDate);

			if (options.ShowRevisionStatus)
				cells.SetHeader(rowIndex, columnIndexRevisionStatus, options.HeaderRevisionStatus, options.AlignHorzRevisionStatus);

			if (options.ShowRevisionNotes)
				cells.SetHeader(rowIndex, columnIndexRevisionNotes, options.HeaderRevisionNotes, options.AlignHorzRevisionNotes);

			if (options.ShowTransmittals)
				cells.SetHeader(rowIndex, columnIndexTransmittals, options.HeaderTransmittals, options.AlignHorzTransmittals);

			if (options.ShowClassification)
				cells.SetHeader(rowIndex, columnIndexClassification, options.HeaderClassification, options.AlignHorzClassification);

			if (options.ShowClient)
				cells.SetHeader(rowIndex, columnIndexClient, options.HeaderClient, options.AlignHorzClient);

			if (options.ShowComment)
				cells.SetHeader(rowIndex, columnIndexComment, options.HeaderComment, options.AlignHorzComment);

			if (options.ShowDescription)
				cells.SetHeader(rowIndex, columnIndexDescription, options.HeaderDescription, options.AlignHorzDescription);

			if (options.ShowIdentifier)
				cells.SetHeader(rowIndex, columnIndexIdentifier, options.HeaderIdentifier, options.AlignHorzIdentifier);

			if (options.ShowLabel)
				cells.SetHeader(rowIndex, columnIndexLabel, options.HeaderLabel, options.AlignHorzLabel);

			if (options.ShowMultilineText)
				cells.SetHeader(rowIndex, columnIndexMultilineText, options.HeaderMultilineText, options.AlignHorzMultilineText);

			if (options.ShowRemark)
				cells.SetHeader(rowIndex, columnIndexRemark, options.HeaderRemark, options.AlignHorzRemark);

			if (options.ShowSubject)
				cells.SetHeader(rowIndex, columnIndexSubject, options.HeaderSubject, options.AlignHorzSubject);

			if (options.ShowWorkflowStatus)
				cells.SetHeader(rowIndex, columnIndexWorkflowStatus, options.HeaderWorkflowStatus, options.AlignHorzWorkflowStatus);

			// on to the drawing data
			rowIndex++;
			// rowIndex now points at the first data row (3) and always moves to the first free row
			// after each drawing's block.
			foreach (var drawing in drawings)
			{
				// The revisions chosen here both decide which revision rows appear and filter
				// drawings: a drawing with an empty list is left out of the register entirely.
				var revisions = new List<RevisionItem>();
				// There is no default branch, so a RevisionsToShow value not listed here leaves
				// the list empty and the drawing is skipped.
				switch (options.RevisionsToShow)
				{
					case DrawingRevisionsToShow.AllRevisions:
						revisions.AddRange(drawing.Revisions);
						break;

					case DrawingRevisionsToShow.AllPublicRevisions:
						revisions.AddRange(drawing.Revisions.GetPublicRevisions());
						break;

					case DrawingRevisionsToShow.CurrentRevisionOnly:
						// The current revision is added whatever its public-issue flag.
						revisions.Add(drawing.Revision);
						break;

					case DrawingRevisionsToShow.CurrentNonPublicRevisionOnly:
						// A drawing whose current revision is a public issue yields no revisions
						// here and is therefore skipped.
						var revision = drawing.Revision;
						if (!revision.IsPublicIssue)
							revisions.Add(revision);
						break;

					case DrawingRevisionsToShow.LatestPublicRevisionOnly:
						// A null result, meaning no public revision exists, leaves the list empty.
						var publicRevision = drawing.Revisions.GetLatestPublicRevision();
						if (publicRevision != null)
							revisions.Add(publicRevision);
						break;
				}
				// The skip happens even when ShowAnyRevisions is false, so the revision selection
				// still filters drawings when no revision columns are shown.
				if (revisions.Count == 0)
					continue; // technically we could skip sending the drawing since it has no revisions so do just that

				// The first call writes the drawing cells on the drawing's first row. It returns
				// how many rows below that the titles reach, which is only non-zero under
				// SeparateCellsInRows.
				var extraLinesUsed = 0;
				extraLinesUsed = AddDrawingData(project, options, cells, rowIndex, drawing, extraLinesUsed, false);
				if (options.ShowAnyRevisions)
				{
					for (var revIndex = 0; revIndex < revisions.Count; revIndex++)
					{
						// revIndex counts rows; under NewestToOldest it reads the list from the end,
						// so row 0 holds the last item. Example: with 3 revisions, rows 0, 1, 2
						// show items 2, 1, 0.
						var revision = GetRevision(revisions, revIndex, options.RevisionSortStyle);
						// Revision rows start on the drawing's own row. Example: rowIndex 3 with
						// three revisions uses rows 3, 4 and 5.
						var rowRevIndex = rowIndex + revIndex;
						// Row 0 is written as a normal row again; later rows are marked as
						// repeated, so drawing cells appear there, in gray, only under EveryRow.
						// The return value is ignored because the title offset was already
						// captured above.
						AddDrawingData(project, options, cells, rowRevIndex, drawing, extraLinesUsed, revIndex > 0);
						if (options.ShowRevisionCode)
						{
							var cell = cells[rowRevIndex, columnIndexRevisionCode];
							cell.Value = revision.Code;
							cell.Style.HorizontalAlignment = options.AlignHorzRevisionCode;
						}
						if (options.ShowRevisionAlternativeCode)
						{
							var cell = cells[rowRevIndex, columnIndexRevisionAlternativeCode];
							cell.Value = revision.AlternativeCode;
							cell.Style.HorizontalAlignment = options.AlignHorzRevisionAlternativeCode;
						}
						if (options.ShowRevisionDescription)
						{
							var cell = cells[rowRevIndex, columnIndexRevisionDescription];
							cell.Value = revision.Description;
							cell.Style.HorizontalAlignment = options.AlignHorzRevisionDescription;
						}
						if (options.ShowRevisionDate)
						{
							var cell = cells[rowRevIndex, columnIndexRevisionDate];
							cell.Value = revision.Date;
							cell.Style.HorizontalAlignment = options.AlignHorzRevisionDate;
							// Date holds local time (converted in RevisionItem) and is stored as a
							// date value shown as day/month/year.
							cell.Style.Numberformat.Format = "dd/MM/yyyy";
						}
						if (options.ShowRevisionStatus)
						{
							var cell = cells[rowRevIndex, columnIndexRevisionStatus];
							cell.Value = revision.Status;
							cell.Style.HorizontalAlignment = options.AlignHorzRevisionStatus;
						}
						if (options.ShowRevisionNotes)
						{
							var cell = cells[rowRevIndex, columnIndexRevisionNotes];
							cell.Value = revision.Notes;
							cell.Style.HorizontalAlignment = options.AlignHorzRevisionNotes;
						}
						if (options.ShowTransmittals)
						{
							// A revision's transmittals are flattened into one cell's text using
							// the chosen TransmittalDisplayStyle.
							var formattedString = revision.Transmittals.ToString(options.TransmittalDisplayStyle);
							var cell = cells[rowRevIndex, columnIndexTransmittals];
							cell.Value = formattedString;
							cell.Style.HorizontalAlignment = options.AlignHorzTransmittals;
						}
						// Keeps the larger of the title offset and the last revision row index, so
						// the block covers whichever is taller.
						if (revIndex > extraLinesUsed)
							extraLinesUsed = revIndex;
					}
				}
				// Moves past the block. Example: title offset 2 with five revisions gives
				// extraLinesUsed 4 and rowIndex advances by 5; a single revision with no title
				// offset advances it by 1.
				rowIndex += extraLinesUsed + 1;
			}

			// MaxColumnIndex from the options is the rightmost column of the table and of the
			// company header.
			var lastColumnIndex = options.MaxColumnIndex;
			// After the loop, rowIndex is the first unused row, so the table range ends with one
			// empty row. With no drawings at all, it spans the header on row 2 and an empty row 3.
			var cellsToSetHeaderData = xlsSheetDrawings.Cells[ROW_INDEX_HEADERS, 1, rowIndex, lastColumnIndex];
			// EPPlus treats the first row of the range as the table header, which is the header
			// row written above.
			var xlsTable = xlsSheetDrawings.Tables.Add(cellsToSetHeaderData, StringsScb.Drawings);
			xlsTable.TableStyle = TableStyles.Light1;
			// Top alignment over the whole table keeps single-line cells level with wrapped titles
			// and with blocks that span several rows.
			cellsToSetHeaderData.Style.VerticalAlignment = ExcelVerticalAlignment.Top;

			xlsSheetDrawings.AutoSizeColumns(ROW_INDEX_HEADERS, 1);

			xlsSheetDrawings.SetTitles(StringsScb.Drawings.ToUpper(), titleString, area, companyName);
			// The company header is given at least four columns. Example: a two-column register
			// still passes 4.
			xlsSheetDrawings.SetCompanyHeader(lastColumnIndex < 4 ? 4 : lastColumnIndex);
			xlsSheetDrawings.View.ShowGridLines = false;
			xlsSheetDrawings.SetPrinterSettings(reportTemplate.PaperSize, reportTemplate.PageOrientation, ROW_INDEX_HEADERS);
			// Writes the workbook to fileName; this is where the IOException noted above can
			// surface.
			excelPackage.Save();
		}

		/// <summary>
		/// index must be below revisions.Count. Any sort style other than NewestToOldest reads the
		/// list in its stored order.
		/// </summary>
		private RevisionItem GetRevision(List<RevisionItem> revisions, int index, RevisionSortStyle revisionSortStyle)
		{
			if (revisionSortStyle == RevisionSortStyle.NewestToOldest)
				return revisions[revisions.Count - 1 - index];
			return revisions[index];
		}

		/// <summary>
		/// Writes one row of drawing-level cells and returns the number of rows the titles use
		/// below rowIndex. The value passed in comes back unchanged except under
		/// SeparateCellsInRows on a first row with title 2, 3 or 4 shown.
		/// </summary>
		private int AddDrawingData(IProjectConfig project, DrawingReportOptions options, ExcelRange cells, int rowIndex, DrawingItem drawing, int extraLinesUsed, bool isRepeatedRow)
		{
			// After the first row, drawing columns are written again only under EveryRow;
			// otherwise the cells stay blank and the title offset passed in is returned as is.
			if (isRepeatedRow && options.DrawingDataDisplayStyle != DrawingDataDisplayStyle.EveryRow)
				return extraLinesUsed;
			// isRepeatedRow doubles as the gray-text flag, so drawing data repeated on revision
			// rows under EveryRow stands apart from each drawing's first row.
			SetValue(options.ShowJobNumber, cells, rowIndex, options.ColumnIndexJobNumber, isRepeatedRow, drawing.JobNumber, options.AlignHorzJobNumber);
			SetValue(options.ShowJobName, cells, rowIndex, options.ColumnIndexJobName, isRepeatedRow, drawing.JobName, options.AlignHorzJobName);
			SetValue(options.ShowCategory, cells, rowIndex, options.ColumnIndexCategory, isRepeatedRow, drawing.Category, options.AlignHorzCategory);
			SetValue(options.ShowNumber, cells, rowIndex, options.ColumnIndexNumber, isRepeatedRow, drawing.Number, options.AlignHorzNumber);
			SetValue(options.ShowAlternativeNumber, cells, rowIndex, options.ColumnIndexAlternativeNumber, isRepeatedRow, drawing.AlternativeNumber, options.AlignHorzAlternativeNumber);

			// The flag comes from the drawing's current revision, not from the revision row being
			// written. A redundant drawing shows the project's RedundantStatus in the first
			// visible TitleN column whatever the TitleDisplayStyle, and its other title cells stay
			// empty.
			if (drawing.Revision.IsRedundant)
			{
				if (options.ShowTitle1)
				{
					SetValue(true, cells, rowIndex, options.ColumnIndexTitle1, isRepeatedRow, project.RedundantStatus, options.AlignHorzTitle1);
				}
				else if (options.ShowTitle2)
				{
					SetValue(true, cells, rowIndex, options.ColumnIndexTitle2, isRepeatedRow, project.RedundantStatus, options.AlignHorzTitle2);
				}
				else if (options.ShowTitle3)
				{
					SetValue(true, cells, rowIndex, options.ColumnIndexTitle3, isRepeatedRow, project.RedundantStatus, options.AlignHorzTitle3);
				}
				else if (options.ShowTitle4)
				{
					SetValue(true, cells, rowIndex, options.ColumnIndexTitle4, isRepeatedRow, project.RedundantStatus, options.AlignHorzTitle4);
				}
			}
			else
			{
				// Titles are written in one of three ways: one column per title, one column with
				// titles on successive rows, or one combined cell in the Titles column.
				switch (options.TitleDisplayStyle)
				{
					case XlsxTitleDisplayStyle.SeparateCellsInColumns:
						SetValue(options.ShowTitle1, cells, rowIndex, options.ColumnIndexTitle1, isRepeatedRow, drawing.Title1, options.AlignHorzTitle1);
						SetValue(options.ShowTitle2, cells, rowIndex, options.ColumnIndexTitle2, isRepeatedRow, drawing.Title2, options.AlignHorzTitle2);
						SetValue(options.ShowTitle3, cells, rowIndex, options.ColumnIndexTitle3, isRepeatedRow, drawing.Title3, options.AlignHorzTitle3);
						SetValue(options.ShowTitle4, cells, rowIndex, options.ColumnIndexTitle4, isRepeatedRow, drawing.Title4, options.AlignHorzTitle4);
						break;
					case XlsxTitleDisplayStyle.SeparateCellsInRows:
						// Under SeparateCellsInRows, titles go out only once, already spread over rows by
						// their offsets, so revision rows below must not write them again.
						if (isRepeatedRow)
							break;
						// extraLinesUsed is overwritten, not maximised, so the result is the
						// offset of the last shown title among 2 to 4. Example: Title2 at offset 1
						// and Title3 at offset 2 returns 2.
						SetValue(options.ShowTitle1, cells, rowIndex, options.ColumnIndexTitle1, isRepeatedRow, drawing.Title1, options.AlignHorzTitle1);
						if (options.ShowTitle2)
						{
							extraLinesUsed = options.Title2RowOffset;
							SetValue(true, cells, rowIndex + extraLinesUsed, options.ColumnIndexTitle2, isRepeatedRow, drawing.Title2, options.AlignHorzTitle2);
						}
						if (options.ShowTitle3)
						{
							extraLinesUsed = options.Title3RowOffset;
							SetValue(true, cells, rowIndex + extraLinesUsed, options.ColumnIndexTitle3, isRepeatedRow, drawing.Title3, options.AlignHorzTitle3);
						}
						if (options.ShowTitle4)
						{
							extraLinesUsed = options.Title4RowOffset;
							SetValue(true, cells, rowIndex + extraLinesUsed, options.ColumnIndexTitle4, isRepeatedRow, drawing.Title4, options.AlignHorzTitle4);
						}
						break;
					case XlsxTitleDisplayStyle.OneCellWithMultipleLines:
					case XlsxTitleDisplayStyle.OneCellSeparatedByHyphens:
						if (options.ShowAnyTitles)
						{
							// The options combine the four titles into one string for the chosen
							// style; WrapText makes any line breaks in it show inside the cell.
							var formattedString = options.FormatTitles(drawing.Title1, drawing.Title2, drawing.Title3, drawing.Title4);
							SetValue(true, cells, rowIndex, options.ColumnIndexTitles, isRepeatedRow, formattedString, options.AlignHorzTitles);
							cells[rowIndex, options.ColumnIndexTitles].Style.WrapText = true;
						}
						break;
				}
			}

			// The remaining drawing columns each depend only on their own Show flag.
			SetValue(options.ShowDrawnBy, cells, rowIndex, options.ColumnIndexDrawnBy, isRepeatedRow, drawing.DrawnBy, options.AlignHorzDrawnBy);
			SetValue(options.ShowCheckedBy, cells, rowIndex, options.ColumnIndexCheckedBy, isRepeatedRow, drawing.CheckedBy, options.AlignHorzCheckedBy);
			SetValue(options.ShowNotes, cells, rowIndex, options.ColumnIndexNotes, isRepeatedRow, drawing.Notes, options.AlignHorzNotes);
			SetValue(options.ShowClassification, cells, rowIndex, options.ColumnIndexClassification, isRepeatedRow, drawing.Classification, options.AlignHorzClassification);
			SetValue(options.ShowClient, cells, rowIndex, options.ColumnIndexClient, isRepeatedRow, drawing.Client, options.AlignHorzClient);
			SetValue(options.ShowComment, cells, rowIndex, options.ColumnIndexComment, isRepeatedRow, drawing.Comment, options.AlignHorzComment);
			SetValue(options.ShowDescription, cells, rowIndex, options.ColumnIndexDescription, isRepeatedRow, drawing.Description, options.AlignHorzDescription);
			SetValue(options.ShowIdentifier, cells, rowIndex, options.ColumnIndexIdentifier, isRepeatedRow, drawing.Identifier, options.AlignHorzIdentifier);
			SetValue(options.ShowLabel, cells, rowIndex, options.ColumnIndexLabel, isRepeatedRow, drawing.Label, options.AlignHorzLabel);
			SetValue(options.ShowMultilineText, cells, rowIndex, options.ColumnIndexMultilineText, isRepeatedRow, drawing.MultilineText, options.AlignHorzMultilineText);
			SetValue(options.ShowRemark, cells, rowIndex, options.ColumnIndexRemark, isRepeatedRow, drawing.Remark, options.AlignHorzRemark);
			SetValue(options.ShowSubject, cells, rowIndex, options.ColumnIndexSubject, isRepeatedRow, drawing.Subject, options.AlignHorzSubject);
			SetValue(options.ShowWorkflowStatus, cells, rowIndex, options.ColumnIndexWorkflowStatus, isRepeatedRow, drawing.WorkflowStatus, options.AlignHorzWorkflowStatus);
			return extraLinesUsed;
		}

		/// <summary>
		/// Does nothing for a hidden column. Otherwise it writes the value as given, sets its
		/// alignment and, for repeated rows, grays the font.
		/// </summary>
		private static void SetValue(bool show, ExcelRange cells, int rowIndex, int colIndex, bool useGrayText, object value, ExcelHorizontalAlignment horizontalAlignment)
		{
			if (!show)
				return;
			var cell = cells[rowIndex, colIndex];
			cell.Value = value;
			cell.Style.HorizontalAlignment = horizontalAlignment;
			if (useGrayText)
				cell.Style.Font.Color.SetColor(Color.Gray);
		}

		/// <summary>
		/// Accepts only template type key 1. A null context or null business object means the
		/// caller has no selection, and the report is allowed; otherwise the business object must
		/// be one the common report parameters can be built from.
		/// </summary>
		bool IReporter.CanCreateReport(int reportTemplateTypeKey, ReportContext context)
		{
			if (reportTemplateTypeKey != 1)
				return false;

			// Support being called from main app screen (null) or the reports editor (not null).
			if (context == null)
				return true;

			var businessObject = context.BusinessObject;
			if (businessObject == null)
				return true;

			return CommonReportParamsHelper.IsCommonReportParamBusinessObject(businessObject);
		}

		/// <summary>
		/// Builds the common parameters from the context and passes the context's Area through to
		/// the sheet titles.
		/// </summary>
		void IReporter.CreateReport(ReportContext context, string fileName, ReportTemplate reportTemplate)
		{
			var reportParams = CommonReportParamsHelper.GetReportParams(context);
			CreateDrawingRegisterXlsx(reportParams, fileName, reportTemplate, context.Area);
		}

		/// <summary>
		/// The report is offered in two contexts: project and job.
		/// </summary>
		ReportContexts IReporter.GetReportContexts(IProjectInfo project)
		{
			var contexts = new ReportContexts();
			contexts.Add(ProjectBase.GetReportContext(project));
			contexts.Add(JobBase.GetReportContext(project));
			return contexts;
		}

		[Serializable]
		private partial class CommandGetDrawingItems : CslaCommandBase<CommandGetDrawingItems>
		{
			/// <summary>
			/// Gets the drawings on a project, optionally limited to the given jobs and drawings.
			/// </summary>
			public static DrawingItems Execute(IProjectConfig project, Guid[] jobIds, Guid[] drawingIds)
			{
				// DataPortal.Execute returns the command instance that ran, which can be a
				// different object from the one passed in. Result must therefore be read from the
				// returned instance, where it is filled during execution.
				var command = new CommandGetDrawingItems(project, jobIds, drawingIds);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public IProjectConfig Project { get; private set; }
			public Guid[] JobIds { get; private set; }
			public Guid[] DrawingIds { get; private set; }
			public DrawingItems Result { get; private set; }

			/// <summary>
			/// Only records the inputs; the drawings are loaded when the data portal runs the
			/// command.
			/// </summary>
			private void Create(IProjectConfig project, Guid[] jobIds, Guid[] drawingIds)
			{
				Project = project;
				JobIds = jobIds;
				DrawingIds = drawingIds;
			}

			#region ----------------------------------  Constructors

			private CommandGetDrawingItems(IProjectConfig project, Guid[] jobIds, Guid[] drawingIds)
			{
				Create(project, jobIds, drawingIds);
			}

			/// <summary>
			/// The parameterless constructor lets the data portal create the command when it
			/// rebuilds it; it leaves every property unset.
			/// </summary>
			public CommandGetDrawingItems()
			{
			}

			#endregion ------------------------
		}
	}

	/// <summary>
	/// One revision row, with Code and Status computed from the revision's component levels when it
	/// is constructed.
	/// </summary>
	[Serializable]
	public class RevisionItem
	{
		public Guid Id { get; private set; }
		public Guid DrawingId { get; private set; }

		public string Code { get; private set; }
		public string AlternativeCode { get; private set; }
		public bool IsPublicIssue { get; private set; }
		public bool IsRedundant { get; private set; }
		public string Description { get; private set; }
		public DateTime Date { get; private set; }
		public string Status { get; private set; }
		public string Notes { get; private set; }
		public TransmittalItems Transmittals { get; private set; }

		/// <summary>
		/// Looks up this revision's transmittals by its Id. If none are found, an empty collection
		/// is used, so Transmittals is never null after this call.
		/// </summary>
		internal void SetTransmittalItems(TransmittalItemDictionary dictionary)
		{
			TransmittalItems transmittals;
			if (!dictionary.TryGetValue(Id, out transmittals))
				transmittals = new TransmittalItems();
			Transmittals = transmittals;
		}

		public RevisionItem(Guid id, Guid drawingId, short construction, short tender, short approval, short preliminary, short workInProgress, CheckPrint checkPrint, bool asBuilt, bool isPublicIssue, bool isRedundant, string alternativeCode, string description, DateTime dateUtc, string notes, IProjectConfig project)
		{
			Id = id;
			DrawingId = drawingId;

			Code = DrawingRevision.FormatCode(project, construction, tender, approval, preliminary, workInProgress, checkPrint, asBuilt, isRedundant);
			AlternativeCode = alternativeCode;
			IsPublicIssue = isPublicIssue;
			IsRedundant = isRedundant;
			Description = description;
			// ToLocalTime treats a DateTime with Unspecified kind as UTC, so the stored Date is
			// always converted to local time.
			Date = dateUtc.ToLocalTime();
			Status = DrawingRevision.GetDefaultStatus(project, construction, tender, approval, preliminary, workInProgress, asBuilt, isRedundant, checkPrint);
			Notes = notes;
		}
	}

	[Serializable]
	public class RevisionItems : List<RevisionItem>
	{
		/// <summary>
		/// Retrieves the latest revision that is a public/construction issue. We say "latest public revision" as the
		/// so called "latest" revision may be of a lower code level that just hasn't been issued (yet) e.g. construction
		/// and tender may have the same code, whilst construction is a later milestone it may hold no data and hence so
		/// may not have a construction code - in which case the tender code holds, see below,
		/// in cases like this we often refer to the tender code as the latest code.
		/// e.g. xxxx0001.dwg Rev A
		///		 xxxx0001.dwg Rev B.0
		/// </summary>
		public RevisionItem GetLatestPublicRevision()
		{
			// Revisions part of the call request are already ordered by construction, tender, check print so we don't
			// need any extra ordering logic.
			for (var revIndex = Count - 1; revIndex >= 0; revIndex--)
			{
				// Scanning from the end returns the last public issue in list order. An empty
				// list, or one with no public issue, falls through to null.
				var revision = this[revIndex];
				if (revision.IsPublicIssue)
					return revision;
			}

			// Callers treat null as "no public revision"; under LatestPublicRevisionOnly that
			// drawing is skipped.
			return null;
		}

		/// <summary>
		/// Retrieves all revisions that are public/construction issues.
		/// </summary>
		public IEnumerable<RevisionItem> GetPublicRevisions()
		{
			// Revisions part of the call request are already ordered by construction, tender, check print so we don't
			// need any extra ordering logic.
			return this.Where(r => r.IsPublicIssue);
		}
	}

	[Serializable]
	public class RevisionItemDictionary : Dictionary<Guid, RevisionItems>
	{
		/// <summary>
		/// Groups revisions by DrawingId while they arrive, so each drawing's revisions must be
		/// contiguous. Example: ids A, A, B give {A: two items, B: one item}; ids A, B, A make
		/// Dictionary.Add throw ArgumentException for the repeated A.
		/// </summary>
		public RevisionItemDictionary(IEnumerable<RevisionItem> values)
		{
			var drawingId = Guid.Empty;
			RevisionItems revs = null;
			foreach (var rev in values)
			{
				// A new list starts each time the drawing id changes; revisions keep their input
				// order within each list.
				if (rev.DrawingId != drawingId)
				{
					drawingId = rev.DrawingId;
					revs = new RevisionItems();
					Add(drawingId, revs);
				}
				revs.Add(rev);
			}
		}
	}
}
