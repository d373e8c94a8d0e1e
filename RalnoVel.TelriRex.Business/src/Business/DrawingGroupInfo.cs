/*
 * Holds a read-only summary of one drawing group for list views. Its sort items are chained:
 * JobNumber pairs the job number with Category, and Category pairs the category with Name. The
 * internal constructor fills a row from stored values. The public one makes a placeholder row for
 * an unsaved group, and OnObjectSaved refreshes it from the saved DrawingGroup.
 */
using System;

using Csla;
using Csla.Data.EF6;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;


namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Drawing group read-only info object.
    /// </summary>
    [Serializable]
    public class DrawingGroupInfo : SelectableReadOnlyBase<DrawingGroupInfo>, IHasProjectId, IHasJobId
    {
        #region Properties

            /// <summary>
            /// ProjectId and JobId are plain properties with no registered PropertyInfo. Only the
            /// internal constructor sets them.
            /// </summary>
            public System.Guid ProjectId { get; private set; }
            public System.Guid JobId { get; private set; }
            public static readonly PropertyInfo<MultiValueSortItem> JobNumberProperty = RP<MultiValueSortItem>(p => p.JobNumber, StringsScb.JobNumber);
            /// <summary>
            /// Holds a sort item whose second value is the Category item, which in turn holds Name.
            /// </summary>
            public MultiValueSortItem JobNumber { get; private set; }
            public static readonly PropertyInfo<MultiValueSortItem> CategoryProperty = RP<MultiValueSortItem>(p => p.Category, StringsBiz.Category);
            public MultiValueSortItem Category { get; private set; }
            public static readonly PropertyInfo<SortValueItem> NameProperty = RP<SortValueItem>(p => p.Name, StringsBiz.Name);
            public SortValueItem Name { get; private set; }
            public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
            public string Notes { get; private set; }

        #endregion

        #region ToString

            public override string ToString()
            {
                // Both constructors set Name, so it is never null here.
                return Name.ToString();
            }

        #endregion

        #region IsNew

            public bool IsNew { get; private set; }

            /// <summary>
            /// Marks the row as saved and rebuilds Name, the Category pair and Notes from the saved
            /// group. ProjectId, JobId and JobNumber are not touched, so a row made with the
            /// default constructor keeps a null JobNumber.
            /// </summary>
            public void OnObjectSaved(DrawingGroup drawingGroup)
            {
                IsNew = false;
                Name = new SortValueItem(drawingGroup.Name);
                var category = new SortValueItem(drawingGroup.Category);
                Category = new MultiValueSortItem(category, Name);
                Notes = drawingGroup.Notes;
            }

        #endregion

        #region Constructors

            /// <summary>
            /// Starts as new with the placeholder name. Category, JobNumber and Notes stay null
            /// until OnObjectSaved runs.
            /// </summary>
            public DrawingGroupInfo()
            {
                IsNew = true;
                Name = new SortValueItem(DrawingGroup.NewDrawingGroupName);
            }

            /// <summary>
            /// Builds the sort chain from the inside out: Name first, then Category on top of Name,
            /// then JobNumber on top of Category.
            /// </summary>
            internal DrawingGroupInfo(Guid id, System.Guid projectId, System.Guid jobId, string jobNumber, string category, string name,
                                      string notes)
            {
                Id = id;
                ProjectId = projectId;
                JobId = jobId;
                Name = new SortValueItem(name);
                var categorySortItem = new SortValueItem(category);
                Category = new MultiValueSortItem(categorySortItem, Name);
                var jobNumberSortItem = new SortValueItem(jobNumber);
                JobNumber = new MultiValueSortItem(jobNumberSortItem, Category);
                Notes = notes;
            }

        #endregion

        #region Overrides

            protected override string FriendlyNameSingular
            {
                get { return StringsCtb.DrawingGroup; }
            }

            protected override string FriendlyNamePlural
            {
                get { return StringsCtb.DrawingGroups; }
            }

        #endregion
    }
}
