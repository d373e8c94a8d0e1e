/*
 * Builds the project, job and drawing ids for a report from a report context's main business
 * object and its items. GetReportParams takes the project id straight from the context and asks
 * GetJobIds and GetDrawingIds for the rest. Each of those first looks for a single non-empty id on
 * the main object and, if it finds one, returns just that id and ignores the items. The helper
 * keeps no state, and each call fills a new GuidCollector.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Dravidor.Cooperative.Business;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public static class CommonReportParamsHelper
    {
        /// <summary>
        /// Tells whether an object carries project, job or drawing ids usable for report
        /// parameters.
        /// </summary>
        public static bool IsCommonReportParamBusinessObject(object businessObject)
        {
            // Any single match returns true, so the order of these checks does not change the
            // result.
            if (businessObject is IProjectInfo)
                return true;
            else if (businessObject is JobList)
                return true;
            else if (businessObject is Job)
                return true;
            else if (businessObject is JobInfo)
                return true;
            else if (businessObject is DrawingList)
                return true;
            else if (businessObject is IEnumerable<DrawingInfo>)
                return true;
            else if (businessObject is Drawings)
                return true;
            else if (businessObject is IEnumerable<Drawing>)
                return true;
            else
                return false;
        }

        public static CommonReportParams GetReportParams(ReportContext context)
        {
            var businessObject = context.BusinessObject;
            var items = context.Items;

            // Job and drawing ids are resolved separately, so one main object with both a job id
            // and a drawing id yields one of each and no item ids at all.
            var jobIds = GetJobIds(businessObject, items);
            var drawingIds = GetDrawingIds(businessObject, items);

            return new CommonReportParams(
                projectId: context.ProjectId, 
                jobIds: jobIds, 
                drawingIds: drawingIds);
        }

        /// <summary>
        /// A job id on the main object wins; otherwise ids come from the items, and empty ids are
        /// skipped.
        /// </summary>
        public static Guid[] GetJobIds(object businessObject, object[] items)
        {
            var jobId = GetJobId(businessObject);
            if (jobId.IsNotEmpty())
                return new[] { jobId };

            var jobIds = new GuidCollector();
            // A null items array throws here rather than being treated as empty.
            foreach (var item in items)
            {
                var itemJobId = GetJobId(item);
                if (itemJobId.IsEmpty())
                    continue;

                jobIds.Add(itemJobId);
            }

            return jobIds.ToArray();
        }

        public static Guid GetJobId(object obj)
        {
            // Guid.Empty is the "no job" signal that GetJobIds relies on to skip an object.
            if (obj is IHasJobId hasJobId)
                return hasJobId.JobId;

            return Guid.Empty;
        }

        /// <summary>
        /// A drawing id on the main object wins, then the items; a drawing list is read only when
        /// there are no items.
        /// </summary>
        public static Guid[] GetDrawingIds(object businessObject, object[] items)
        {
            var drawingId = GetDrawingId(businessObject);
            if (drawingId.IsNotEmpty())
                return new[] { drawingId };

            GuidCollector coll;

            // When there are items, a DrawingList main object is never read. For example, three
            // items with no drawing ids give an empty array, even if the list holds ids.
            if (items.Length != 0)
            {
                coll = GetDrawingIds(items);
            }
            else
            {
                coll = new GuidCollector();

                if (businessObject is DrawingList drwList) coll.AddRange(drwList.GetIds());
            }

            return coll.ToArray();
        }

        private static GuidCollector GetDrawingIds(object[] items)
        {
            var coll = new GuidCollector();
            if (items.Length != 0)
            {
                foreach(var item in items)
                {
                    var drawingId = GetDrawingId(item);
                    if (drawingId.IsNotEmpty())
                        coll.Add(drawingId);
                }
            }
            return coll;
        }

        /// <summary>
        /// A bare Guid counts as a drawing id; other types give Guid.Empty.
        /// </summary>
        public static Guid GetDrawingId(object obj)
        {
            // The Guid check runs before IDrawing. A boxed Guid.Empty comes back unchanged, and
            // the callers then skip it as empty.
            if (obj is Guid)
                return (Guid)obj;
            else if (obj is IDrawing drw)
                return drw.Id;

            return Guid.Empty;
        }
    }
}
