/*
 * Builds a bolt schedule workbook with EPPlus: a detail sheet listing every bolt row per job and
 * drawing, and a summary sheet totalling quantity and mass. A public CreateXlsx overload calls
 * FillDataSet, which fetches a Data object through the CSLA DataPortal and loads its project, job,
 * drawing and bolt lists into the typed DsData tables, optionally dropping unselected jobs. The
 * private CreateXlsx walks job, drawing and bolt rows to write the detail sheet.
 * AddSummaryWorksheet then groups the same bolt rows into bolt, washer and nut totals through
 * SetSummaryRowValues before the package is saved. Both sheets take their titles from project row
 * 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using RalnoVel.TelriRex.Business;
using Csla;
using Csla.Data;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Reports.BoltReports
{
    #region Data

    [Serializable]
    public partial class Data : ReadOnlyBase<Data>
    {
        #region Const

        /// <summary>
        /// Row of the detail sheet that carries the merged Washers and Nuts group labels; the
        /// column header row is the next row down, so bolt data starts two rows below it, at row 4.
        /// </summary>
        private const int ROW_INDEX_WASHERS_NUTS = 2;
        /// <summary>
        /// First detail column; every other detail column is numbered upward from it in CreateXlsx,
        /// so changing it shifts all of them.
        /// </summary>
        private const int COL_INDEX_JOB = 1;
        /// <summary>
        /// Header row of the summary sheet; the first grouped row lands two rows lower, at row 4,
        /// because each group advances the row by two before writing.
        /// </summary>
        private const int ROW_INDEX_SUMMARY_HEADERS = 2;
        /// <summary>
        /// Starting column for the summary layout; the diameter column takes this index and
        /// description comes one column to the right of it.
        /// </summary>
        private const int COL_INDEX_DESCRIPTION = 1;
        /// <summary>
        /// Written into the tension column of every washer and nut summary row, because those
        /// groups are not keyed by tension.
        /// </summary>
        private const string N_A = "N/A";

        #endregion

        #region Fetch

        /// <summary>
        /// Fetched lists that FillDataSet loads into the DsData tables through ObjectAdapter; the
        /// setters are private, so only this class fills them.
        /// </summary>
        internal ProjectData ProjectData { get; private set; }
        internal List<CompanyData> CompanyDataList { get; private set; } = new List<CompanyData>();
        internal List<JobData> JobDatas { get; private set; } = new List<JobData>();
        internal List<DrawingData> DrawingDatas { get; private set; } = new List<DrawingData>();
        internal List<BoltData> BoltDatas { get; private set; } = new List<BoltData>();

        /// <summary>
        /// Fetches report data for the criteria and loads it into ds, which must really be a DsData
        /// or the cast throws. A null jobList, or one with everything selected, keeps all jobs;
        /// otherwise each job row whose id is unknown to jobList or not marked selected is deleted.
        /// Drawing ids may be null, which Criteria turns into an empty array.
        /// </summary>
        private static void FillDataSet(DataSet ds, Project project, System.Guid? jobId, JobList jobList, System.Guid[] drawingIds)
        {
            DsData dataSet = (DsData)ds;

            // The DataPortal runs the fetch for this Criteria and returns a populated Data
            // instance whose lists feed the tables below.
            Data data = DataPortal.Fetch<Data>(new Criteria(project, jobId, drawingIds));

            ObjectAdapter oa = new ObjectAdapter();
            // Each fetched list is loaded into the DsData table whose name matches it.
            oa.Fill(ds, dataSet.Project.TableName, data.ProjectData);
            oa.Fill(ds, dataSet.Job.TableName, data.JobDatas);
            oa.Fill(ds, dataSet.Drawing.TableName, data.DrawingDatas);
            oa.Fill(ds, dataSet.Bolt.TableName, data.BoltDatas);

            if (jobList != null && !jobList.IsAllSelected)
            {
                DataRowCollection jobRows = dataSet.Job.Rows;
                // Walks backwards so that deleting a row cannot shift the index of rows not yet
                // visited.
                for (int i = jobRows.Count - 1; i >= 0; i--)
                {
                    DsData.JobRow jobRow = (DsData.JobRow)jobRows[i];
                    JobInfo jobInfo = jobList.GetJobInfo(jobRow.Id);
                    // A job that jobList does not know counts as unselected and is dropped as
                    // well.
                    if (jobInfo == null || !jobInfo.Selected)
                        jobRow.Delete();
                }
            }
        }

        /// <summary>
        /// Carries the fetch parameters to the DataPortal; it is Serializable because the portal
        /// can pass criteria across a process boundary.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public Project Project { get; private set; }
            public System.Guid? JobId { get; private set; }
            public System.Guid[] DrawingIds { get; private set; }

            public Criteria(Project project, System.Guid? jobId, System.Guid[] drawingIds)
            {
                Project = project;
                JobId = jobId;
                // A null drawing id list is replaced by an empty array, so DrawingIds is never
                // null for the fetch code.
                if (drawingIds == null)
                    drawingIds = new System.Guid[0];
                DrawingIds = drawingIds;
            }
        }

        #endregion

        #region Xlsx

        /// <summary>
        /// Writes the full workbook to the caller's file name, with no drawing filter and with jobs
        /// limited by jobList whenever it is not all selected.
        /// </summary>
        public static void CreateXlsx(Project project, JobList jobList, string fileName)
        {
            DsData dsData = new DsData();
            FillDataSet(dsData, project, null, jobList, null);
            CreateXlsx(dsData, fileName);
        }

        /// <summary>
        /// Writes a workbook for only the given drawings, with no job filtering, and returns the
        /// path it wrote to. The path is a new temp file name with its extension swapped to .xlsx,
        /// and the caller takes over that file.
        /// </summary>
        public static string CreateXlsx(Project project, System.Guid[] drawingIds)
        {
            string fileName = Path.GetTempFileName();
            fileName = Path.ChangeExtension(fileName, ".xlsx");

            DsData dsData = new DsData();
            FillDataSet(dsData, project, null, null, drawingIds);
            CreateXlsx(dsData, fileName);

            return fileName;
        }

        /// <summary>
        /// Lays out the detail sheet. Row indices come from a counter starting at
        /// ROW_INDEX_WASHERS_NUTS, so the group label row is 2 and the header row 3; column indices
        /// run from 1 for job through 16 for nyloc nuts. Inserting a column means adding one more
        /// c++ line in its place, and every later column moves right by one.
        /// </summary>
        private static void CreateXlsx(DsData dsData, string fileName)
        {
            int r = ROW_INDEX_WASHERS_NUTS;
            int rowIndexWashersNuts = r++;
            int rowIndexHeader = r++;

            int c = COL_INDEX_JOB;
            int colIndexJob = c++;
            int colIndexDrawing = c++;
            int colIndexMemberMark = c++;
            int colIndexLocation = c++;
            int colIndexGripPly = c++;
            int colIndexQuantity = c++;
            int colIndexDia = c++;
            int colIndexDescription = c++;
            int colIndexGrade = c++;
            int colIndexTension = c++;
            int colIndexTreatment = c++;
            int colIndexLoadWashers = c++;
            int colIndexExtraWashers = c++;
            int colIndexBevelWashers = c++;
            int colIndexLockNuts = c++;
            int colIndexNylocNuts = c++;
            // Notes takes c without an increment because it is the last column, 17; the table
            // range and company header both end here.
            int colIndexNotes = c;

            // create new spreadsheet
            FileInfo fi = new FileInfo(fileName);

            // The package is opened on the target file, and nothing is written until the Save at
            // the end, after both sheets are built.
            ExcelPackage package = new ExcelPackage(fi);
            ExcelWorksheet ws = package.Workbook.Worksheets.Add(RalnoVel.TelriRex.Business.StringsCtb.BoltListSchedule);
            ExcelRange cells = ws.Cells;

            ws.Workbook.Properties.Title = RalnoVel.TelriRex.Business.StringsCtb.Bolts;
            ws.Workbook.Properties.Author = RalnoVel.TelriRex.Business.Company.MyCompany.Name;

            // Needs at least one project row; an empty Project table makes this index throw.
            DsData.ProjectRow projectRow = dsData.Project[0];
            string projectTitle = projectRow.Number + " " + projectRow.Name;
            ws.SetTitles(RalnoVel.TelriRex.Business.StringsCtb.BoltListSchedule.ToUpper(), projectTitle, null, projectRow.ClientName);

            cells[rowIndexHeader, colIndexJob].Value = Dravidor.Cooperative.Business.StringsScb.Job;
            cells[rowIndexHeader, colIndexDrawing].Value = StringsScb.Drawing;
            cells[rowIndexHeader, colIndexMemberMark].Value = RalnoVel.TelriRex.Business.Bolt.MemberMarkProperty.FriendlyName;
            cells[rowIndexHeader, colIndexLocation].Value = RalnoVel.TelriRex.Business.Bolt.LocationProperty.FriendlyName;
            cells[rowIndexHeader, colIndexGripPly].Value = RalnoVel.TelriRex.Business.Bolt.GripPlyProperty.FriendlyName;
            cells[rowIndexHeader, colIndexQuantity].Value = Dravidor.Business.StringsBiz.Qty;
            cells[rowIndexHeader, colIndexDia].Value = RalnoVel.TelriRex.Business.StringsCtb.Dia;
            cells[rowIndexHeader, colIndexDescription].Value = StringsBiz.Description;
            cells[rowIndexHeader, colIndexGrade].Value = RalnoVel.TelriRex.Business.Bolt.GradeProperty.FriendlyName;
            cells[rowIndexHeader, colIndexTension].Value = RalnoVel.TelriRex.Business.Bolt.TensionProperty.FriendlyName;
            cells[rowIndexHeader, colIndexTreatment].Value = RalnoVel.TelriRex.Business.Bolt.TreatmentProperty.FriendlyName;
            cells[rowIndexHeader, colIndexNotes].Value = Dravidor.Business.StringsBiz.Notes;

            // The five washer and nut count columns get short labels here; the group word above
            // them is set on row 2 after autosizing.
            cells[rowIndexHeader, colIndexLoadWashers].Value = Dravidor.Business.StringsBiz.Load;
            cells[rowIndexHeader, colIndexExtraWashers].Value = RalnoVel.TelriRex.Business.StringsCtb.Extra;
            cells[rowIndexHeader, colIndexBevelWashers].Value = RalnoVel.TelriRex.Business.StringsCtb.Bevel;
            cells[rowIndexHeader, colIndexLockNuts].Value = RalnoVel.TelriRex.Business.StringsCtb.Lock;
            cells[rowIndexHeader, colIndexNylocNuts].Value = RalnoVel.TelriRex.Business.StringsCtb.Nyloc;

            // Notes can hold long free text, so the whole column wraps instead of widening.
            ws.Column(colIndexNotes).Style.WrapText = true;

            // Merges columns 12 to 14 on row 2 so that a single Washers label spans the load,
            // extra and bevel columns.
            using (var range = cells[rowIndexWashersNuts, colIndexLoadWashers, rowIndexWashersNuts, colIndexBevelWashers])
            {
                range.Merge = true;
                range.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            }

            // Merges columns 15 and 16 on row 2 so that a single Nuts label spans lock and nyloc
            // nuts.
            using (var range = cells[rowIndexWashersNuts, colIndexLockNuts, rowIndexWashersNuts, colIndexNylocNuts])
            {
                range.Merge = true;
                range.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            }

            // Next sheet row to write; bolt data starts on row 4, directly under the header.
            int rowIndexOfficeOpenXml = rowIndexHeader + 1;

            foreach (DsData.JobRow jobRow in dsData.Job)
            {
                DsData.DrawingRow[] drawingRows = jobRow.GetDrawingRows();
                // Jobs without drawings are skipped entirely, so they also get no blank separator
                // row.
                if (drawingRows.Length == 0)
                    continue;

                foreach (DsData.DrawingRow drawingRow in drawingRows)
                {
                    DsData.BoltRow[] boltRows = drawingRow.GetBoltRows();
                    // A drawing without bolts writes nothing, but its job still counts as having
                    // drawings and still gets its separator row.
                    if (boltRows.Length == 0)
                        continue;

                    foreach (DsData.BoltRow boltRow in boltRows)
                    {
                        // Job and drawing numbers are repeated on every bolt row rather than
                        // written once per group.
                        cells[rowIndexOfficeOpenXml, colIndexJob].Value = jobRow.Number;
                        cells[rowIndexOfficeOpenXml, colIndexDrawing].Value = drawingRow.Number;
                        cells[rowIndexOfficeOpenXml, colIndexMemberMark].Value = boltRow.MemberMark;
                        cells[rowIndexOfficeOpenXml, colIndexLocation].Value = boltRow.Location;
                        cells[rowIndexOfficeOpenXml, colIndexGripPly].Value = boltRow.GripPly;
                        cells[rowIndexOfficeOpenXml, colIndexQuantity].Value = boltRow.Quantity;
                        cells[rowIndexOfficeOpenXml, colIndexDia].Value = boltRow.MDiameter;
                        cells[rowIndexOfficeOpenXml, colIndexDescription].Value = boltRow.Description;
                        cells[rowIndexOfficeOpenXml, colIndexGrade].Value = boltRow.Grade;
                        cells[rowIndexOfficeOpenXml, colIndexTension].Value = boltRow.Tension;
                        cells[rowIndexOfficeOpenXml, colIndexTreatment].Value = boltRow.Treatment;
                        cells[rowIndexOfficeOpenXml, colIndexLoadWashers].Value = boltRow.LoadWashers.SuppressIfZero();
                        cells[rowIndexOfficeOpenXml, colIndexExtraWashers].Value = boltRow.ExtraWashers.SuppressIfZero();
                        cells[rowIndexOfficeOpenXml, colIndexBevelWashers].Value = boltRow.BevelWashers.SuppressIfZero();
                        cells[rowIndexOfficeOpenXml, colIndexLockNuts].Value = boltRow.LockNuts.SuppressIfZero();
                        cells[rowIndexOfficeOpenXml, colIndexNylocNuts].Value = boltRow.NylocNuts.SuppressIfZero();
                        cells[rowIndexOfficeOpenXml, colIndexNotes].Value = boltRow.Notes;

                        // Quantity, diameter, grade, tension and the five count columns are
                        // centred cell by cell on each written row; the text columns keep the
                        // default alignment.
                        cells[rowIndexOfficeOpenXml, colIndexQuantity].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        cells[rowIndexOfficeOpenXml, colIndexDia].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        cells[rowIndexOfficeOpenXml, colIndexGrade].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        cells[rowIndexOfficeOpenXml, colIndexTension].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        cells[rowIndexOfficeOpenXml, colIndexLoadWashers].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        cells[rowIndexOfficeOpenXml, colIndexExtraWashers].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        cells[rowIndexOfficeOpenXml, colIndexBevelWashers].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        cells[rowIndexOfficeOpenXml, colIndexLockNuts].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        cells[rowIndexOfficeOpenXml, colIndexNylocNuts].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                        rowIndexOfficeOpenXml++;
                    }
                }
                // Leaves one blank row after each job that had drawings, even when none of them
                // had bolts. Example: job A with 3 bolts fills rows 4 to 6, row 7 stays blank, and
                // job B starts on row 8.
                rowIndexOfficeOpenXml++;
            }

            // The counter sits one past the last blank separator, so rowLastUsed is that separator
            // row and the table includes it; if no job was written it equals the header row, 3.
            int rowLastUsed = rowIndexOfficeOpenXml - 1;

            // The table spans the header row through rowLastUsed across columns 1 to 17, with the
            // header row as its column names.
            var table = ws.Tables.Add(ws.Cells[rowIndexHeader, colIndexJob, rowLastUsed, colIndexNotes], null);
            table.TableStyle = OfficeOpenXml.Table.TableStyles.Light1;

            // Autosizing runs before the Washers and Nuts labels below are written, so those
            // labels over the merged cells are not yet present when it runs.
            ws.AutoSizeColumns(rowIndexWashersNuts, 1);

            cells[rowIndexWashersNuts, colIndexLoadWashers].Value = RalnoVel.TelriRex.Business.StringsCtb.Washers;
            cells[rowIndexWashersNuts, colIndexLockNuts].Value = RalnoVel.TelriRex.Business.StringsCtb.Nuts;

            ws.View.ShowGridLines = false;
            // The notes column is passed as the last column for the company header.
            ws.SetCompanyHeader(colIndexNotes);
            // portrait doesn't seem to fit onto a single page - have to 
            // use landscape always.
            ws.SetPrinterSettings(ePaperSize.A4, eOrientation.Landscape, rowIndexHeader);

            // Must run before Save so that the summary sheet is written into the same file as the
            // detail sheet.
            AddSummaryWorksheet(dsData, package);

            package.Save();
        }

        /// <summary>
        /// Adds a second sheet of totals. It first groups every bolt row by diameter, description,
        /// grade, tension and treatment, then makes five more passes for extra, load and bevel
        /// washers and for lock and nyloc nuts, each keyed only by diameter, grade and treatment
        /// and skipping rows with a zero count. All six sections share one row counter, so they
        /// follow each other down the sheet in that order, with a blank row between written rows.
        /// </summary>
        private static void AddSummaryWorksheet(DsData dsData, ExcelPackage excelPackage)
        {
            int rowIndexHeader = ROW_INDEX_SUMMARY_HEADERS;

            int colDummy = COL_INDEX_DESCRIPTION;
            // Columns are diameter 1, description 2, quantity 3, grade 4, tension 5 and treatment
            // 6; lastIndex, 7, holds the total mass.
            int colIndexDia = colDummy++;
            int colIndexDescription = colDummy++;
            int colIndexQty = colDummy++;
            int colIndexGrade = colDummy++;
            int colIndexTension = colDummy++;
            int colIndexTreatment = colDummy++;
            int lastIndex
                = colDummy;

            // create new spreadsheet
            ExcelWorksheet ws = excelPackage.Workbook.Worksheets.Add(RalnoVel.TelriRex.Business.StringsCtb.BoltSummary);
            ExcelRange cells = ws.Cells;

            DsData.ProjectRow projectRow = dsData.Project[0];
            string projectTitle = projectRow.Number + " " + projectRow.Name;
            ws.SetTitles(RalnoVel.TelriRex.Business.StringsCtb.BoltSummary.ToUpper(), projectTitle, null, projectRow.ClientName);

            cells[rowIndexHeader, colIndexDia].Value = RalnoVel.TelriRex.Business.StringsCtb.Dia;
            cells[rowIndexHeader, colIndexDescription].Value = StringsBiz.Description;
            cells[rowIndexHeader, colIndexQty].Value = StringsBiz.Qty;
            cells[rowIndexHeader, colIndexGrade].Value = RalnoVel.TelriRex.Business.Bolt.GradeProperty.FriendlyName;
            cells[rowIndexHeader, colIndexTension].Value = RalnoVel.TelriRex.Business.Bolt.TensionProperty.FriendlyName;
            cells[rowIndexHeader, colIndexTreatment].Value = RalnoVel.TelriRex.Business.Bolt.TreatmentProperty.FriendlyName;
            // The last column takes the total mass heading; SetSummaryRowValues receives this
            // index as colIndexTotalMass.
            cells[rowIndexHeader, lastIndex].Value = RalnoVel.TelriRex.Business.StringsCtb.TotalMass;

            SortedDictionary<string, List<DsData.BoltRow>> distinctBoltGroups
                = new SortedDictionary<string, List<DsData.BoltRow>>();
            // handle washers, nuts and washers locations/plys/etc
            // trim and upper if used for display - grade trimmed in database, but may be differences in case? and description 
            foreach (DsData.BoltRow boltReportRow in dsData.Bolt)
            {
                List<DsData.BoltRow> boltRows = null;
                // The key is upper-cased, so rows that differ only in letter case fall into one
                // group. Example: descriptions Hex Bolt and HEX BOLT with all other fields equal
                // give the same key and one summary row.
                string boltRowKey = (boltReportRow.MDiameter + "|" + boltReportRow.Description + "|"
                                     + boltReportRow.Grade + "|" + boltReportRow.Tension + "|" +
                                     boltReportRow.Treatment).ToUpper();

                // SortedDictionary keeps groups ordered by key string, so rows sort by diameter
                // text first, then by the remaining fields; diameters compare as text, so a key
                // starting M20 comes before one starting M8.
                if (!distinctBoltGroups.TryGetValue(boltRowKey, out boltRows))
                    distinctBoltGroups[boltRowKey] = boltRows = new List<DsData.BoltRow>();

                boltRows.Add(boltReportRow);
            }

            // Starts at the header row and each group adds two first, so groups land on rows 4, 6,
            // 8 and so on.
            int rowIndex = rowIndexHeader;
            foreach (List<DsData.BoltRow> groupedBoltRows in distinctBoltGroups.Values)
            {
                rowIndex += 2;
                // Display values come from the first row in the group, so its original casing is
                // shown even when later rows differed in case.
                DsData.BoltRow boltRow = groupedBoltRows[0];

                // Quantity and mass are summed over every row in the group; SetSummaryRowValues
                // rounds the mass.
                SetSummaryRowValues(
                    cells,
                    rowIndex,
                    colIndexDia,
                    colIndexDescription,
                    colIndexGrade,
                    colIndexTension,
                    colIndexTreatment,
                    colIndexQty,
                    lastIndex,
                    boltRow.MDiameter,
                    boltRow.Description,
                    boltRow.Grade,
                    boltRow.Tension,
                    boltRow.Treatment,
                    groupedBoltRows.Sum(b => b.Quantity),
                    groupedBoltRows.Sum(b => b.Mass));
            }

            #region Extra Washers

            SortedDictionary<string, List<DsData.BoltRow>> distinctExtraWashersGroups
                = new SortedDictionary<string, List<DsData.BoltRow>>();
            // handle washers, nuts and washers locations/plys/etc
            // trim and upper if used for display - grade trimmed in database, but may be differences in case? and description 
            foreach (DsData.BoltRow boltReportRow in dsData.Bolt)
            {
                // Rows with no extra washers add nothing to this section.
                if (boltReportRow.ExtraWashers == 0)
                    continue;

                List<DsData.BoltRow> boltRows = null;
                // Washer keys leave out description and tension, so bolts that differ only in
                // those fields share one washer total.
                string boltRowKey = (boltReportRow.MDiameter + "|" + boltReportRow.Grade
                                     + "|" + boltReportRow.Treatment).ToUpper();

                if (!distinctExtraWashersGroups.TryGetValue(boltRowKey, out boltRows))
                    distinctExtraWashersGroups[boltRowKey] = boltRows = new List<DsData.BoltRow>();

                boltRows.Add(boltReportRow);
            }

            // Continues the same row counter, so washer rows follow the last bolt group, still two
            // rows apart.
            foreach (List<DsData.BoltRow> groupedBoltRows in distinctExtraWashersGroups.Values)
            {
                rowIndex += 2;
                DsData.BoltRow boltRow = groupedBoltRows[0];

                // Description becomes the extra washers property label, tension is N_A, and the
                // totals use ExtraWashers and ExtraWashersMass in place of the bolt quantity and
                // mass.
                SetSummaryRowValues(
                    cells,
                    rowIndex,
                    colIndexDia,
                    colIndexDescription,
                    colIndexGrade,
                    colIndexTension,
                    colIndexTreatment,
                    colIndexQty,
                    lastIndex,
                    boltRow.MDiameter,
                    Bolt.ExtraWashersProperty.FriendlyName,
                    boltRow.Grade,
                    N_A,
                    boltRow.Treatment,
                    groupedBoltRows.Sum(b => b.ExtraWashers),
                    groupedBoltRows.Sum(b => b.ExtraWashersMass));
            }

            #endregion

            #region Load Washers

            SortedDictionary<string, List<DsData.BoltRow>> distinctLoadWashersGroups
                = new SortedDictionary<string, List<DsData.BoltRow>>();
            // handle washers, nuts and washers locations/plys/etc
            // trim and upper if used for display - grade trimmed in database, but may be differences in case? and description 
            foreach (DsData.BoltRow boltReportRow in dsData.Bolt)
            {
                // Same pattern as extra washers, using the load washer count and load washer mass.
                if (boltReportRow.LoadWashers == 0)
                    continue;

                List<DsData.BoltRow> boltRows = null;
                string boltRowKey = (boltReportRow.MDiameter + "|" + boltReportRow.Grade
                                     + "|" + boltReportRow.Treatment).ToUpper();

                if (!distinctLoadWashersGroups.TryGetValue(boltRowKey, out boltRows))
                    distinctLoadWashersGroups[boltRowKey] = boltRows = new List<DsData.BoltRow>();

                boltRows.Add(boltReportRow);
            }

            foreach (List<DsData.BoltRow> groupedBoltRows in distinctLoadWashersGroups.Values)
            {
                rowIndex += 2;
                DsData.BoltRow boltRow = groupedBoltRows[0];

                SetSummaryRowValues(
                    cells,
                    rowIndex,
                    colIndexDia,
                    colIndexDescription,
                    colIndexGrade,
                    colIndexTension,
                    colIndexTreatment,
                    colIndexQty,
                    lastIndex,
                    boltRow.MDiameter,
                    Bolt.LoadWashersProperty.FriendlyName,
                    boltRow.Grade,
                    N_A,
                    boltRow.Treatment,
                    groupedBoltRows.Sum(b => b.LoadWashers),
                    groupedBoltRows.Sum(b => b.LoadWashersMass));
            }

            #endregion

            #region Bevel Washers

            SortedDictionary<string, List<DsData.BoltRow>> distinctBevelWashersGroups
                = new SortedDictionary<string, List<DsData.BoltRow>>();
            // handle washers, nuts and washers locations/plys/etc
            // trim and upper if used for display - grade trimmed in database, but may be differences in case? and description 
            foreach (DsData.BoltRow boltReportRow in dsData.Bolt)
            {
                // Same pattern, for bevel washers and their mass.
                if (boltReportRow.BevelWashers == 0)
                    continue;

                List<DsData.BoltRow> boltRows = null;
                string boltRowKey = (boltReportRow.MDiameter + "|" + boltReportRow.Grade
                                     + "|" + boltReportRow.Treatment).ToUpper();

                if (!distinctBevelWashersGroups.TryGetValue(boltRowKey, out boltRows))
                    distinctBevelWashersGroups[boltRowKey] = boltRows = new List<DsData.BoltRow>();

                boltRows.Add(boltReportRow);
            }

            foreach (List<DsData.BoltRow> groupedBoltRows in distinctBevelWashersGroups.Values)
            {
                rowIndex += 2;
                DsData.BoltRow boltRow = groupedBoltRows[0];

                SetSummaryRowValues(
                    cells,
                    rowIndex,
                    colIndexDia,
                    colIndexDescription,
                    colIndexGrade,
                    colIndexTension,
                    colIndexTreatment,
                    colIndexQty,
                    lastIndex,
                    boltRow.MDiameter,
                    Bolt.BevelWashersProperty.FriendlyName,
                    boltRow.Grade,
                    N_A,
                    boltRow.Treatment,
                    groupedBoltRows.Sum(b => b.BevelWashers),
                    groupedBoltRows.Sum(b => b.BevelWashersMass));
            }

            #endregion

            #region Lock Nuts

            SortedDictionary<string, List<DsData.BoltRow>> distinctLockNutsGroups
                = new SortedDictionary<string, List<DsData.BoltRow>>();
            // handle washers, nuts and washers locations/plys/etc
            // trim and upper if used for display - grade trimmed in database, but may be differences in case? and description 
            foreach (DsData.BoltRow boltReportRow in dsData.Bolt)
            {
                // Same pattern, for lock nuts and their mass.
                if (boltReportRow.LockNuts == 0)
                    continue;

                List<DsData.BoltRow> boltRows = null;
                string boltRowKey = (boltReportRow.MDiameter + "|" + boltReportRow.Grade
                                     + "|" + boltReportRow.Treatment).ToUpper();

                if (!distinctLockNutsGroups.TryGetValue(boltRowKey, out boltRows))
                    distinctLockNutsGroups[boltRowKey] = boltRows = new List<DsData.BoltRow>();

                boltRows.Add(boltReportRow);
            }

            foreach (List<DsData.BoltRow> groupedBoltRows in distinctLockNutsGroups.Values)
            {
                rowIndex += 2;
                DsData.BoltRow boltRow = groupedBoltRows[0];

                SetSummaryRowValues(
                    cells,
                    rowIndex,
                    colIndexDia,
                    colIndexDescription,
                    colIndexGrade,
                    colIndexTension,
                    colIndexTreatment,
                    colIndexQty,
                    lastIndex,
                    boltRow.MDiameter,
                    Bolt.LockNutsProperty.FriendlyName,
                    boltRow.Grade,
                    N_A,
                    boltRow.Treatment,
                    groupedBoltRows.Sum(b => b.LockNuts),
                    groupedBoltRows.Sum(b => b.LockNutsMass));
            }

            #endregion

            #region Nyloc Nuts

            SortedDictionary<string, List<DsData.BoltRow>> distinctNylocNutsGroups
                = new SortedDictionary<string, List<DsData.BoltRow>>();
            // handle washers, nuts and washers locations/plys/etc
            // trim and upper if used for display - grade trimmed in database, but may be differences in case? and description 
            foreach (DsData.BoltRow boltReportRow in dsData.Bolt)
            {
                // Same pattern, for nyloc nuts and their mass.
                if (boltReportRow.NylocNuts == 0)
                    continue;

                List<DsData.BoltRow> boltRows = null;
                string boltRowKey = (boltReportRow.MDiameter + "|"
                                     + boltReportRow.Grade + "|" + boltReportRow.Treatment).ToUpper();

                if (!distinctNylocNutsGroups.TryGetValue(boltRowKey, out boltRows))
                    distinctNylocNutsGroups[boltRowKey] = boltRows = new List<DsData.BoltRow>();

                boltRows.Add(boltReportRow);
            }

            foreach (List<DsData.BoltRow> groupedBoltRows in distinctNylocNutsGroups.Values)
            {
                rowIndex += 2;
                DsData.BoltRow boltRow = groupedBoltRows[0];

                SetSummaryRowValues(
                    cells,
                    rowIndex,
                    colIndexDia,
                    colIndexDescription,
                    colIndexGrade,
                    colIndexTension,
                    colIndexTreatment,
                    colIndexQty,
                    lastIndex,
                    boltRow.MDiameter,
                    Bolt.NylocNutsProperty.FriendlyName,
                    boltRow.Grade,
                    N_A,
                    boltRow.Treatment,
                    groupedBoltRows.Sum(b => b.NylocNuts),
                    groupedBoltRows.Sum(b => b.NylocNutsMass));
            }

            #endregion

            // The table ends one row below the last written row, taking in its trailing blank row;
            // with no groups at all, rowIndex is still 2 and the table covers only rows 2 and 3.
            int rowLastUsed = rowIndex + 1;

            var table = ws.Tables.Add(ws.Cells[rowIndexHeader, colIndexDia, rowLastUsed, lastIndex], null);
            table.TableStyle = OfficeOpenXml.Table.TableStyles.Light1;

            // Unlike the detail sheet, autosizing here starts at the header row.
            ws.AutoSizeColumns(rowIndexHeader, 1);

            ws.View.ShowGridLines = false;
            // Prints in portrait, whereas the detail sheet prints in landscape.
            ws.SetPrinterSettings(ePaperSize.A4, eOrientation.Portrait, rowIndexHeader);
        }

        /// <summary>
        /// Writes one summary row and centres its diameter, grade, tension and quantity cells. Mass
        /// is rounded to three places: a group whose masses the caller summed to 1.23456 + 0.5 =
        /// 1.73456 shows 1.735.
        /// </summary>
        private static void SetSummaryRowValues(ExcelRange cells, int rowIndex, int colIndexDia, int colIndexDescription,
            int colIndexGrade, int colIndexTension, int colIndexTreatment, int colIndexQty,
            int colIndexTotalMass, string mDiameter, string description, string grade, string tension, string treatment,
            int quantity, double totalMass)
        {
            cells[rowIndex, colIndexDia].Value = mDiameter;
            cells[rowIndex, colIndexDescription].Value = description;
            cells[rowIndex, colIndexGrade].Value = grade;
            cells[rowIndex, colIndexTension].Value = tension;
            cells[rowIndex, colIndexTreatment].Value = treatment;
            cells[rowIndex, colIndexQty].Value = quantity;
            cells[rowIndex, colIndexTotalMass].Value = Math.Round(totalMass, 3);

            cells[rowIndex, colIndexDia].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            cells[rowIndex, colIndexGrade].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            cells[rowIndex, colIndexTension].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            cells[rowIndex, colIndexQty].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
        }

        #endregion
    }

    #endregion
}
