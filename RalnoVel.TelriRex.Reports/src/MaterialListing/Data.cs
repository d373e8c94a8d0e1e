/*
 * Reads a project's material schedules through the CSLA data portal and turns them into three
 * outputs: KISS text files, a pay sheet workbook and a mark number tracking workbook. Each public
 * entry point calls GetDsData, which runs DataPortal.Fetch; that reaches DataPortal_Fetch, which
 * fills the internal lists with ReportDataQuery and Entity Framework reads. GetDsData then copies
 * the lists into a DsData DataSet. The outputs depend on the row order set during the fetch:
 * drawing, then schedule, then line. That order puts each shipping item ahead of the pieces that
 * follow it, and both the KISS writer and the tracking sheet rely on it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports.MaterialListing
{
    /// <summary>
    /// Read-only business object whose fetch reads the material schedules of the chosen drawings,
    /// which are then copied into a DsData DataSet for the KISS files, the pay sheet and the mark
    /// number tracking sheet.
    /// </summary>
    [Serializable]
    public class Data : ReadOnlyBase<Data>
    {
        /// <summary>
        /// Detail lists every schedule item; summary lists one row per shipping item.
        /// </summary>
        public enum ReportType
        {
            Detail,
            Summary,
        }

        /// <summary>
        /// Path.ChangeExtension swaps this in for the drawing file's extension, so each KISS file
        /// gets the drawing's folder and base name.
        /// </summary>
        private const string KISS_EXTENSION = ".kss";

        #region Fetch

        /// <summary>
        /// These lists are filled by DataPortal_Fetch and read once by GetDsData. The lists start
        /// empty; ProjectData has no value until the fetch runs.
        /// </summary>
        internal ProjectData ProjectData { get; private set; }
        internal List<JobData> JobDatas { get; private set; } = new List<JobData>();
        internal List<DrawingData> DrawingDatas { get; private set; } = new List<DrawingData>();
        internal List<MaterialScheduleData> MaterialScheduleDatas { get; private set; } = new List<MaterialScheduleData>();
        internal List<MaterialScheduleItemData> MaterialScheduleItemDatas { get; private set; } = new List<MaterialScheduleItemData>();

        /// <summary>
        /// Rows come in drawing order and, within a drawing, schedule by schedule in line order,
        /// so each shipping item is followed by its members and parts.
        /// </summary>
        private static DsData GetDsData(Project project, Guid? jobId, Guid[] drawingIds)
        {
            // The data portal creates the object and calls DataPortal_Fetch with this criteria.
            // Only after that are the lists below populated.
            var data = DataPortal.Fetch<Data>(new Criteria(project, jobId, drawingIds));

            var dsData = new DsData();
            var oa = new ObjectAdapter();
            // One table is filled from each list, and rows are added in list order. That is how
            // the fetch ordering reaches the DataSet tables.
            oa.Fill(dsData, dsData.Project.TableName, data.ProjectData);
            oa.Fill(dsData, dsData.Job.TableName, data.JobDatas);
            oa.Fill(dsData, dsData.Drawing.TableName, data.DrawingDatas);
            oa.Fill(dsData, dsData.MaterialSchedule.TableName, data.MaterialScheduleDatas);
            oa.Fill(dsData, dsData.MaterialScheduleItem.TableName, data.MaterialScheduleItemDatas);
            return dsData;
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            var project = criteria.Project;
            // The context lives only inside this block, so every query below ends in ToList and
            // runs before the manager is disposed.
            using (var manager = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var db = manager.DbContext;
                ProjectData = ReportDataQuery.GetProjectData(db, project);

                // No drawing ids means every drawing of the project, or of one job when JobId is
                // set. The result is sorted by job number and then drawing number.
                var drawings = ReportDataQuery.GetDrawings(db, project.Id, criteria.JobId, criteria.DrawingIds);
                JobDatas = ReportDataQuery.GetJobDatas(drawings, project.Id);
                DrawingDatas = ReportDataQuery.GetDrawingDatas(db, drawings, project);

                // Maps each drawing id to its position in that sorted list. For example, drawings
                // [A, B] give A=0 and B=1. Schedules read chunk by chunk can then be put back in
                // drawing order.
                var drawingOrder = drawings.Select((d, i) => new { d.Id, i }).ToDictionary(d => d.Id, d => d.i);
                var schedules = new List<DalEf.MaterialSchedule>();
                // The ids go to the database in the arrays returned by GetChunks, one query per
                // array, and the results are merged.
                foreach (var ids in ReportDataQuery.GetChunks(drawings.Select(d => d.Id).ToArray()))
                    schedules.AddRange(db.MaterialSchedules.Where(s => ids.Contains(s.DrawingId)).ToList());
                // Within a drawing, schedules are ordered by LayoutPath. The position of each
                // schedule in the result then sets the order of its items.
                schedules = schedules.OrderBy(s => drawingOrder[s.DrawingId]).ThenBy(s => s.LayoutPath).ToList();
                MaterialScheduleDatas = schedules.Select(s => new MaterialScheduleData { Id = s.Id, DrawingId = s.DrawingId }).ToList();

                // Gives each schedule id its position in the sorted schedule list, so items from
                // every chunk can be ordered schedule by schedule.
                var scheduleOrder = schedules.Select((s, i) => new { s.Id, i }).ToDictionary(s => s.Id, s => s.i);
                var items = new List<DalEf.MaterialScheduleItem>();
                foreach (var ids in ReportDataQuery.GetChunks(schedules.Select(s => s.Id).ToArray()))
                    items.AddRange(db.MaterialScheduleItems.Where(i => ids.Contains(i.MaterialScheduleId)).ToList());
                // Items are sorted by schedule position and then by Line. That keeps a shipping
                // item just before the members and parts listed after it. The stored Source value
                // is cast to SourceType, which later code checks for Shipping.
                MaterialScheduleItemDatas = items
                    .OrderBy(i => scheduleOrder[i.MaterialScheduleId])
                    .ThenBy(i => i.Line)
                    .Select(i => new MaterialScheduleItemData(i.MaterialScheduleId, i.Line, i.Quantity, i.MemberMark, i.ItemTag,
                        i.Description.ToStringEmpty(), i.Length, i.Grade, i.Treatment, i.MemberType, i.GrossItemMass, i.GrossMass,
                        i.ActualItemMass, i.ActualMass, i.GrossItemArea, i.GrossArea, i.ActualItemArea, i.ActualArea,
                        i.GrossItemFaceArea, i.GrossFaceArea, i.ActualItemFaceArea, i.ActualFaceArea, i.HoleDiameter,
                        i.DetailSheet, i.Remark.ToStringEmpty(), i.UserDefined1, i.UserDefined2, i.UserDefined3,
                        i.UserDefined4, i.TypeCode, i.NcFile, i.DxfFile, (MaterialScheduleItem.SourceType)i.Source))
                    .ToList();
            }
        }

        /// <summary>
        /// Marked Serializable because the data portal passes the criteria to DataPortal_Fetch.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public Project Project { get; private set; }
            public Guid? JobId { get; private set; }
            public Guid[] DrawingIds { get; private set; }

            public Criteria(Project project, Guid? jobId, Guid[] drawingIds)
            {
                Project = project;
                JobId = jobId;
                // A null DrawingIds becomes an empty array. GetDrawings treats empty the same as
                // null: every drawing of the project or job.
                DrawingIds = drawingIds ?? new Guid[0];
            }
        }

        #endregion

        #region KISS

        /// <summary>
        /// Writes one KISS bill of material file (.kss) beside the drawing file of each drawing
        /// that has scheduled material, and returns their paths.
        /// </summary>
        public static string[] CreateKissReport(Project project, DrawingInfo[] drawings)
        {
            // JobId is null here, so only the listed drawings are read.
            var dsData = GetDsData(project, null, drawings.Select(d => d.Id).ToArray());
            var projectRow = dsData.Project[0];
            // Maps id to DrawingInfo so each drawing row can find its drawing file name. Duplicate
            // ids make ToDictionary throw.
            var drawingInfos = drawings.ToDictionary(d => d.Id);

            var fileNames = new List<string>();
            foreach (var drawingRow in dsData.Drawing)
            {
                // Gathers the items of all of the drawing's schedules through the DataSet
                // relations, keeping table order.
                var itemRows = drawingRow.GetMaterialScheduleRows().SelectMany(s => s.GetMaterialScheduleItemRows()).ToArray();
                // A drawing with no schedule items gets no file, and its path is left out of the
                // returned array.
                if (itemRows.Length == 0)
                    continue;

                // For example, a drawing file D101.dwg gets D101.kss in the same folder.
                var fileName = Path.ChangeExtension(drawingInfos[drawingRow.Id].DwgFileName, KISS_EXTENSION);
                // The StreamWriter is opened with append set to false, so an existing file of that
                // name is overwritten.
                WriteKiss(fileName, projectRow, drawingRow, itemRows);
                fileNames.Add(fileName);
            }

            return fileNames.ToArray();
        }

        /// <summary>
        /// KISS 1.0 lines: the identification line, the header (job number, job name, customer,
        /// date, time), then a detail line per piece: drawing, revision, main mark, piece mark,
        /// quantity, shape, dimensions, grade, length (mm), finish and remarks. A shipping item
        /// is a main mark and writes no line of its own; the items after it are its pieces.
        /// </summary>
        private static void WriteKiss(string fileName, DsData.ProjectRow projectRow, DsData.DrawingRow drawingRow, DsData.MaterialScheduleItemRow[] itemRows)
        {
            // The time is read once so the header's date and time fields agree.
            var now = DateTime.Now;
            using (var writer = new StreamWriter(fileName, false))
            {
                writer.WriteLine("KISS,1.0,TelriRex");
                writer.WriteLine(string.Join(",", "H", ToKissField(projectRow.Number), ToKissField(projectRow.Name),
                    ToKissField(projectRow.ClientName), now.ToString("MM/dd/yy", CultureInfo.InvariantCulture),
                    now.ToString("HH:mm", CultureInfo.InvariantCulture), "M"));
                writer.WriteLine("*");

                // Stays null until the first shipping item. Pieces before any shipping item use
                // their own member mark as the main mark.
                string mainMark = null;
                foreach (var row in itemRows)
                {
                    // A shipping item only sets the main mark for the pieces after it; it writes
                    // no line itself.
                    if ((MaterialScheduleItem.SourceType)row.SourceType == MaterialScheduleItem.SourceType.Shipping)
                    {
                        mainMark = row.MemberMark;
                        continue;
                    }

                    // ItemTag is used when it is set; otherwise the member mark stands in as the
                    // piece mark.
                    var pieceMark = string.IsNullOrEmpty(row.ItemTag) ? row.MemberMark : row.ItemTag;
                    // Quantity and length are formatted with the invariant culture, so the decimal
                    // separator is always a dot and never adds a comma to the line.
                    writer.WriteLine(string.Join(",", "D", ToKissField(drawingRow.Number), ToKissField(drawingRow.CurrentRevisionCode),
                        ToKissField(mainMark ?? row.MemberMark), ToKissField(pieceMark),
                        row.Quantity.ToString(CultureInfo.InvariantCulture), ToKissField(row.TypeCode),
                        ToKissField(row.Description), ToKissField(row.Grade),
                        row.Length.ToString(CultureInfo.InvariantCulture), ToKissField(row.Treatment), ToKissField(row.Remark)));
                }
            }
        }

        /// <summary>
        /// KISS fields are comma separated and never quoted, so commas become spaces.
        /// </summary>
        private static string ToKissField(string value)
        {
            // For example, "PL 10, S355" becomes "PL 10  S355". Only leading and trailing spaces
            // are trimmed.
            return value.ToStringEmpty().Replace(',', ' ').Trim();
        }

        #endregion

        #region Pay sheet

        /// <summary>
        /// Writes the pay sheet of the drawings into a new temporary workbook and returns its path.
        /// </summary>
        public static string CreatePaySheetCsv(MaterialListPaySheetOption option, Project project, Guid[] drawingIds, ReportType reportType)
        {
            // The workbook path is a temporary file name with its extension changed to .xlsx.
            var fileName = Path.ChangeExtension(Path.GetTempFileName(), ".xlsx");
            var dsData = GetDsData(project, null, drawingIds);
            // The creator is disposed as soon as Create returns, before the path is handed back.
            using (var creator = new MaterialListPaySheetXlsxCreator(fileName, project.Id, option, dsData, reportType))
            {
                creator.Create();
            }

            return fileName;
        }

        #endregion

        #region Mark number tracking sheet

        /// <summary>
        /// Writes a row per shipping item (mark number) of the drawings into a new temporary
        /// workbook and returns its path.
        /// </summary>
        public static string CreateMarkNumberTrackingSheet(Project project, Guid? jobId = null, Guid[] drawingIds = null)
        {
            var fileName = Path.ChangeExtension(Path.GetTempFileName(), ".xlsx");
            var dsData = GetDsData(project, jobId, drawingIds);

            // Row 1 is reserved for the title block written by SetTitles, so headers and data
            // start below it.
            const int rowIndexHeader = 2;
            // Each c++ hands out the next column, giving Job=1 through Description=6. Mass takes 7
            // without an increment because it is the last column.
            var c = 1;
            var colIndexJob = c++;
            var colIndexDrawing = c++;
            var colIndexRevision = c++;
            var colIndexMarkNumber = c++;
            var colIndexQuantity = c++;
            var colIndexDescription = c++;
            var colIndexMass = c;

            // The package starts empty for a file that does not exist yet; package.Save writes the
            // workbook to the file.
            using (var package = new ExcelPackage(new FileInfo(fileName)))
            {
                var title = StringsCtr.MarkNumberTrackingSheet;
                var ws = package.Workbook.Worksheets.Add(title);
                var cells = ws.Cells;
                ws.Workbook.Properties.Title = title;
                ws.Workbook.Properties.Author = Company.MyCompany.Name;

                var projectRow = dsData.Project[0];
                // The area is null, so SetTitles leaves it out. Title, project line and client
                // name make three lines, so row 1 grows to 3 × 15 = 45 points.
                ws.SetTitles(title.ToUpper(), projectRow.Number + " " + projectRow.Name, null, projectRow.ClientName);

                cells.SetHeader(rowIndexHeader, colIndexJob, StringsScb.Job, ExcelHorizontalAlignment.Left);
                cells.SetHeader(rowIndexHeader, colIndexDrawing, StringsScb.Drawing, ExcelHorizontalAlignment.Left);
                cells.SetHeader(rowIndexHeader, colIndexRevision, StringsCtb.Rev, ExcelHorizontalAlignment.Center);
                cells.SetHeader(rowIndexHeader, colIndexMarkNumber, StringsCtb.MemberMark, ExcelHorizontalAlignment.Left);
                cells.SetHeader(rowIndexHeader, colIndexQuantity, StringsBiz.Qty, ExcelHorizontalAlignment.Center);
                cells.SetHeader(rowIndexHeader, colIndexDescription, StringsBiz.Description, ExcelHorizontalAlignment.Left);
                cells.SetHeader(rowIndexHeader, colIndexMass, StringsCtb.GrossMass, ExcelHorizontalAlignment.Right);

                var rowIndex = rowIndexHeader + 1;
                // Rows come in fetch order, so the marks are listed drawing by drawing. Every item
                // that is not a shipping item is skipped.
                foreach (var row in dsData.MaterialScheduleItem)
                {
                    if ((MaterialScheduleItem.SourceType)row.SourceType != MaterialScheduleItem.SourceType.Shipping)
                        continue;

                    // Walks the DataSet relations from item to schedule to drawing, and from the
                    // drawing to its job below.
                    var drawingRow = row.MaterialScheduleRow.DrawingRow;
                    cells[rowIndex, colIndexJob].Value = drawingRow.JobRow.Number;
                    cells[rowIndex, colIndexDrawing].Value = drawingRow.Number;
                    cells[rowIndex, colIndexRevision].Value = drawingRow.CurrentRevisionCode;
                    cells[rowIndex, colIndexMarkNumber].Value = row.MemberMark;
                    cells[rowIndex, colIndexQuantity].Value = row.Quantity;
                    cells[rowIndex, colIndexDescription].Value = row.Description;
                    cells[rowIndex, colIndexMass].Value = row.GrossMass;
                    // Data cells are aligned to match the centred Rev and Qty headers.
                    cells[rowIndex, colIndexRevision].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    cells[rowIndex, colIndexQuantity].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    rowIndex++;
                }

                // With no shipping items the table covers the header row and one empty row.
                var rowLastUsed = Math.Max(rowIndex - 1, rowIndexHeader + 1);
                // For example, three shipping items fill rows 3 to 5, leaving rowIndex at 6.
                // rowLastUsed is then 5, and the table spans A2:G5.
                var table = ws.Tables.Add(cells[rowIndexHeader, colIndexJob, rowLastUsed, colIndexMass], null);
                table.TableStyle = OfficeOpenXml.Table.TableStyles.Light1;

                // Fitting starts at the header row so the wrapped title in A1 does not widen
                // column A.
                ws.AutoSizeColumns(rowIndexHeader, 1);
                ws.View.ShowGridLines = false;
                ws.SetCompanyHeader(colIndexMass);
                // Prints on A4 portrait, scaled to one page wide, with header row 2 repeated on
                // every page.
                ws.SetPrinterSettings(ePaperSize.A4, eOrientation.Portrait, rowIndexHeader);
                package.Save();
            }

            return fileName;
        }

        #endregion
    }
}
