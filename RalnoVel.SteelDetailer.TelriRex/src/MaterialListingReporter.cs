/*
 * Builds an Excel material listing for a report template. A CSLA command reads the project,
 * drawings, schedules and items, in drawing, schedule and line order. The items are then linked to
 * their jobs, drawings and schedules. Shipping sections are filled while that fetch order still
 * holds. The items are then filtered for the listing type, sorted by job and by the listing's
 * grouping key, and passed to MaterialListingXlsxReporter. The IReporter members let the report
 * framework check whether a template type belongs here, build parameters from a context, and offer
 * project and job contexts.
 */
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using DalEf = RalnoVel.TelriRex.DalEf;

namespace RalnoVel.SteelDetailer.TelriRex
{
    /// <summary>
    /// Creates the four material listings from the material schedules of a project's drawings.
    /// Grouped by member lists the members and parts, the shipping summary the shipping items, the
    /// section summary the members by section and the component summary the parts chosen by the
    /// template by item tag; each job after the other.
    /// </summary>
    [Serializable]
    public class MaterialListingReporter : IReporter
    {
        public void CreateMaterialListingXlsx(CommonReportParams reportParams, string fileName, ReportTemplate reportTemplate, string area)
        {
            // The template's type key chooses the listing. It selects the source filter, the sort
            // key and whether sections are set.
            var key = (SteelDetailerReportTemplateTypeKey)reportTemplate.ReportTemplateType.Key;
            var data = CommandGetMaterialListingData.Execute(reportParams.ProjectId, reportParams.JobIds, reportParams.DrawingIds, key);

            // Lookups keyed by id are built from the fetched lists, so that each item can be
            // linked to its job, drawing and schedule.
            var jobs = new JobDataDictionary();
            jobs.AddRange(data.JobDatas);
            var drawings = new DrawingDataDictionary();
            drawings.AddRange(data.DrawingDatas);
            var schedules = new MaterialScheduleDataDictionary();
            schedules.AddRange(data.MaterialScheduleDatas);

            var items = data.MaterialScheduleItemDatas;
            // This call runs before the ordering below, which reads each item's JobData.
            items.SetJobDrawingAndMaterialScheduleData(jobs, drawings, schedules);
            // SetSections runs before filtering, because it needs the member rows that follow each
            // shipping row, and the shipping filter removes those rows.
            if (key == SteelDetailerReportTemplateTypeKey.MaterialListingShippingSummaryXlsx)
                SetSections(items);

            // Maps each job id to its position in JobDatas, which follows each job's first
            // drawing. For example, drawings in jobs B, A, B give B position 0 and A position 1.
            var jobOrder = data.JobDatas.Select((j, i) => new { j.Id, i }).ToDictionary(j => j.Id, j => j.i);
            // GetListedItems returns a deferred query that is evaluated by the AddRange calls
            // below.
            var listed = GetListedItems(key, GetSourceTypes(key, reportTemplate), items);
            // The listings break groups where neighbouring items differ, so items are ordered by
            // job and then by what the listing groups on; the fetch order (drawing, schedule line)
            // settles the rest.
            var ordered = new MaterialScheduleItemDatas();
            switch (key)
            {
                case SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx:
                    // The comparison ignores case in the current culture, so descriptions that
                    // differ only by case sort together.
                    ordered.AddRange(listed.OrderBy(d => jobOrder[d.JobData.Id]).ThenBy(d => d.Description, StringComparer.CurrentCultureIgnoreCase));
                    break;
                case SteelDetailerReportTemplateTypeKey.MaterialListingComponentSummaryXlsx:
                    ordered.AddRange(listed.OrderBy(d => jobOrder[d.JobData.Id]).ThenBy(d => d.ItemTag, StringComparer.CurrentCultureIgnoreCase));
                    break;
                default:
                    ordered.AddRange(listed.OrderBy(d => jobOrder[d.JobData.Id]));
                    break;
            }

            // The using block disposes the workbook reporter after Create, and also when Create
            // throws.
            using (var reporter = new MaterialListingXlsxReporter(fileName, reportTemplate, data.ProjectData, ordered, area))
            {
                reporter.Create();
            }
        }

        /// <summary>
        /// Only the component summary chooses its sources, from the template's include options.
        /// </summary>
        private static MaterialSourceTypes GetSourceTypes(SteelDetailerReportTemplateTypeKey key, ReportTemplate reportTemplate)
        {
            // The other listings' filters never read the source types, so they get a fixed value.
            if (key != SteelDetailerReportTemplateTypeKey.MaterialListingComponentSummaryXlsx)
                return new MaterialSourceTypes(true);

            var options = reportTemplate.Options;
            return new MaterialSourceTypes
            {
                IncludeConnection = options.ToBoolValue((int)ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeConnections),
                IncludeFitting = options.ToBoolValue((int)ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeFittings),
                IncludeProprietaryItems = options.ToBoolValue((int)ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeProprietaryItems),
                IncludeStandardConnection = options.ToBoolValue((int)ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeStandardConnections),
            };
        }

        /// <summary>
        /// The shipping summary keeps only shipping rows and the section summary only member rows.
        /// The component summary keeps what IsIncluded accepts, and every other listing keeps all
        /// rows except shipping rows.
        /// </summary>
        private static IEnumerable<MaterialScheduleItemData> GetListedItems(SteelDetailerReportTemplateTypeKey key, MaterialSourceTypes sourceTypes, IEnumerable<MaterialScheduleItemData> items)
        {
            switch (key)
            {
                case SteelDetailerReportTemplateTypeKey.MaterialListingShippingSummaryXlsx:
                    return items.Where(d => d.SourceType == (int)MaterialScheduleItem.SourceType.Shipping);
                case SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx:
                    return items.Where(d => d.SourceType == (int)MaterialScheduleItem.SourceType.Member);
                case SteelDetailerReportTemplateTypeKey.MaterialListingComponentSummaryXlsx:
                    return items.Where(d => IsIncluded((MaterialScheduleItem.SourceType)d.SourceType, sourceTypes));
                default:
                    return items.Where(d => d.SourceType != (int)MaterialScheduleItem.SourceType.Shipping);
            }
        }

        private static bool IsIncluded(MaterialScheduleItem.SourceType sourceType, MaterialSourceTypes sourceTypes)
        {
            switch (sourceType)
            {
                case MaterialScheduleItem.SourceType.Connection:
                case MaterialScheduleItem.SourceType.Haunch:
                case MaterialScheduleItem.SourceType.MemberConnection:
                    return sourceTypes.IncludeConnection;
                case MaterialScheduleItem.SourceType.Fitting:
                    return sourceTypes.IncludeFitting;
                case MaterialScheduleItem.SourceType.Proprietary:
                    return sourceTypes.IncludeProprietaryItems;
                case MaterialScheduleItem.SourceType.StandardConnection:
                    return sourceTypes.IncludeStandardConnection;
            }

            // Every source type not listed above, including Member and Shipping, is left out of
            // the component summary.
            return false;
        }

        /// <summary>
        /// A shipping item's section is the description of its member with the most mass per
        /// metre; its members follow it in the schedule, up to the next shipping item.
        /// </summary>
        private static void SetSections(MaterialScheduleItemDatas items)
        {
            // Until the first shipping row, shipping is null, so members before it are ignored.
            // This is also why the starting value of 0.0 never matters.
            MaterialScheduleItemData shipping = null;
            var maxKilogramsPerMetre = 0.0;
            foreach (var item in items)
            {
                var sourceType = (MaterialScheduleItem.SourceType)item.SourceType;
                if (sourceType == MaterialScheduleItem.SourceType.Shipping)
                {
                    shipping = item;
                    // Resetting to -1 lets the first member set the section, even if its mass per
                    // metre is zero.
                    maxKilogramsPerMetre = -1;
                }
                else if (shipping != null && sourceType == MaterialScheduleItem.SourceType.Member && item.MaterialScheduleId == shipping.MaterialScheduleId)
                {
                    // Only members of the same schedule as the current shipping row count. A zero
                    // length gives 0; for example, a gross item mass of 50 and a length of 2000
                    // give 25.
                    var kilogramsPerMetre = item.Length > 0 ? item.GrossItemMass / item.Length * 1000 : 0;
                    if (kilogramsPerMetre > maxKilogramsPerMetre)
                    {
                        maxKilogramsPerMetre = kilogramsPerMetre;
                        // The test is strictly greater, so on a tie the earlier member's
                        // description stays. A shipping row with no members keeps whatever Section
                        // it already had.
                        shipping.Section = item.Description;
                    }
                }
            }
        }

        bool IReporter.CanCreateReport(int reportTemplateTypeKey, ReportContext context)
        {
            // Integer keys outside SteelDetailerReportTemplateTypeKey are not handled by this
            // reporter.
            if (!Enum.IsDefined(typeof(SteelDetailerReportTemplateTypeKey), reportTemplateTypeKey))
                return false;

            // Offered from the main screen (no context) and for anything that gives a project,
            // jobs or drawings.
            if (context == null || context.BusinessObject == null)
                return true;

            // When a business object is present, CommonReportParamsHelper decides whether it
            // supplies usable parameters.
            return CommonReportParamsHelper.IsCommonReportParamBusinessObject(context.BusinessObject);
        }

        void IReporter.CreateReport(ReportContext context, string fileName, ReportTemplate reportTemplate)
        {
            var reportParams = CommonReportParamsHelper.GetReportParams(context);
            CreateMaterialListingXlsx(reportParams, fileName, reportTemplate, context.Area);
        }

        ReportContexts IReporter.GetReportContexts(IProjectInfo project)
        {
            var contexts = new ReportContexts();
            // The listing is offered at project level and at job level.
            contexts.Add(ProjectBase.GetReportContext(project));
            contexts.Add(JobBase.GetReportContext(project));
            return contexts;
        }

        /// <summary>
        /// Reads the project header, the chosen drawings (all of the project's when none, limited
        /// to the jobs when any) with their jobs and current revision codes, their material
        /// schedules and the schedules' items in line order.
        /// </summary>
        [Serializable]
        private class CommandGetMaterialListingData : CslaCommandBase<CommandGetMaterialListingData>
        {
            public static CommandGetMaterialListingData Execute(Guid projectId, Guid[] jobIds, Guid[] drawingIds, SteelDetailerReportTemplateTypeKey key)
            {
                // Null id arrays become empty arrays, so DataPortal_Execute can test Length
                // without checking for null.
                var command = new CommandGetMaterialListingData { ProjectId = projectId, JobIds = jobIds ?? new Guid[0], DrawingIds = drawingIds ?? new Guid[0], Key = key };
                // DataPortal.Execute runs DataPortal_Execute and returns the command with its
                // result properties filled.
                return DataPortal.Execute(command);
            }

            public Guid ProjectId { get; private set; }
            public Guid[] JobIds { get; private set; }
            public Guid[] DrawingIds { get; private set; }
            public SteelDetailerReportTemplateTypeKey Key { get; private set; }

            /// <summary>
            /// These result properties are set only by DataPortal_Execute and are null before it
            /// runs.
            /// </summary>
            public ProjectData ProjectData { get; private set; }
            public List<JobData> JobDatas { get; private set; }
            public List<DrawingData> DrawingDatas { get; private set; }
            public List<MaterialScheduleData> MaterialScheduleDatas { get; private set; }
            public MaterialScheduleItemDatas MaterialScheduleItemDatas { get; private set; }

            protected override void DataPortal_Execute()
            {
                // The project configuration supplies the project header and is also passed to
                // FormatCode for every revision code.
                var project = ProjectConfig.GetProjectConfig(ProjectId);
                using (var manager = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    var db = manager.DbContext;
                    // The client name is empty when the project has no company. It is null when no
                    // company row matches the id.
                    var clientName = project.CompanyId.IsNotEmpty()
                        ? db.Companies.Where(c => c.Id == project.CompanyId).Select(c => c.Name).FirstOrDefault()
                        : string.Empty;
                    ProjectData = new ProjectData(project.Id, project.Number, project.Name, clientName);

                    var drawings = new List<ReportDataQuery.DrawingRow>();
                    // Without job ids, the loop makes a single GetDrawings call with a null job.
                    // With job ids, it makes one call per job and appends the results in job
                    // order.
                    foreach (var jobId in JobIds.Length > 0 ? JobIds.Cast<Guid?>() : new Guid?[] { null })
                        drawings.AddRange(ReportDataQuery.GetDrawings(db, ProjectId, jobId, DrawingIds));

                    // GroupBy keeps the order in which keys first appear, so jobs follow the
                    // drawing order. Each job's number and name come from its first drawing row.
                    JobDatas = drawings.GroupBy(d => d.JobId).Select(g => new JobData(g.Key, g.First().JobNumber, g.First().JobName)).ToList();

                    // All drawing ids are passed in one call. For each drawing, the last revision
                    // row returned is taken as current.
                    var currentRevisions = ReportDataQuery.GetRevisions(db, drawings.Select(d => d.Id).ToArray())
                        .GroupBy(r => r.DrawingId)
                        .ToDictionary(g => g.Key, g => g.Last());
                    DrawingDatas = drawings.Select(d =>
                    {
                        var r = currentRevisions[d.Id];
                        // A null IsRedundant counts as false when the code is formatted.
                        var code = RalnoVel.TelriRex.Business.DrawingRevision.FormatCode(project, r.Construction, r.Tender, r.Approval,
                            r.Preliminary, r.WorkInProgress, (CheckPrint)r.CheckPrint, r.AsBuilt, r.IsRedundant ?? false);
                        return new DrawingData(d.Id, d.JobId, d.Number, code);
                    }).ToList();

                    // Each drawing's position in the fetch order becomes the sort key for its
                    // schedules.
                    var drawingOrder = drawings.Select((d, i) => new { d.Id, i }).ToDictionary(d => d.Id, d => d.i);
                    var schedules = new List<DalEf.MaterialSchedule>();
                    // Schedules are fetched one chunk of drawing ids at a time. The combined rows
                    // are then re-sorted, so chunking does not affect the order.
                    foreach (var ids in ReportDataQuery.GetChunks(drawings.Select(d => d.Id).ToArray()))
                        schedules.AddRange(db.MaterialSchedules.Where(s => ids.Contains(s.DrawingId)).ToList());
                    // Schedules are ordered by their drawing's position, then by LayoutPath within
                    // a drawing.
                    schedules = schedules.OrderBy(s => drawingOrder[s.DrawingId]).ThenBy(s => s.LayoutPath).ToList();
                    MaterialScheduleDatas = schedules.Select(s => new MaterialScheduleData { Id = s.Id, DrawingId = s.DrawingId }).ToList();

                    var scheduleOrder = schedules.Select((s, i) => new { s.Id, i }).ToDictionary(s => s.Id, s => s.i);
                    var items = new List<DalEf.MaterialScheduleItem>();
                    // Items are also fetched by chunks of schedule ids, then sorted as a whole
                    // below.
                    foreach (var ids in ReportDataQuery.GetChunks(schedules.Select(s => s.Id).ToArray()))
                        items.AddRange(db.MaterialScheduleItems.Where(i => ids.Contains(i.MaterialScheduleId)).ToList());
                    MaterialScheduleItemDatas = new MaterialScheduleItemDatas();
                    // Schedule position and then Line give the order that SetSections relies on,
                    // with each shipping row followed by its members.
                    MaterialScheduleItemDatas.AddRange(items
                        .OrderBy(i => scheduleOrder[i.MaterialScheduleId])
                        .ThenBy(i => i.Line)
                        .Select(i => new MaterialScheduleItemData(Key, i.MaterialScheduleId, i.Line, i.Quantity, i.MemberMark, i.ItemTag,
                            i.Description.ToStringEmpty(), i.Length, i.Grade, i.Treatment, i.MemberType, i.GrossItemMass, i.GrossMass,
                            i.ActualItemMass, i.ActualMass, i.GrossItemArea, i.GrossArea, i.ActualItemArea, i.ActualArea,
                            i.GrossItemFaceArea, i.GrossFaceArea, i.ActualItemFaceArea, i.ActualFaceArea, i.HoleDiameter,
                            i.DetailSheet, i.Remark.ToStringEmpty(), i.UserDefined1, i.UserDefined2, i.UserDefined3,
                            i.UserDefined4, i.TypeCode, i.NcFile, i.DxfFile, (MaterialScheduleItem.SourceType)i.Source)));
                }
            }
        }
    }
}
