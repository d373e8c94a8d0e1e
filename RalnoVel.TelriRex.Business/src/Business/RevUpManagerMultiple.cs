/*
 * Prepares a revision increase ("rev-up") for several drawings of one job at once. The object is
 * created through the CSLA data portal from a project, a job and a drawing list. The factory packs
 * these into a private Criteria. DataPortal_Create then keeps the job and the list, and wraps the
 * list in a sortable view and then a filterable view that uses a starts-with filter. When the
 * chosen revision type changes, the view is filtered to drawings that allow that check-print step,
 * and selections outside it are cleared. Warnings are gathered only from selected drawings.
 */
using System;
using Csla;
using RalnoVel.TelriRex.Business.Properties;
using Dravidor.Business;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class RevUpManagerMultiple : RevUpManagerBase<RevUpManagerMultiple>
    {
        /// <summary>
        /// NotUndoable keeps this reference out of CSLA's n-level undo snapshots, so cancelling
        /// edits never swaps the job.
        /// </summary>
        [NotUndoable]
        private Job m_job = null;
        public Job Job
        {
            get { return m_job; }
        }

        [NotUndoable]
        private DrawingList m_drawingList = null;
        public DrawingList DrawingList
        {
            get { return m_drawingList; }
        }

        /// <summary>
        /// A view over the same DrawingInfo objects as m_drawingList, so an item found by IndexOf
        /// here is the very item held in the full list.
        /// </summary>
        [NotUndoable]
        private FilterableBindingList<DrawingInfo> m_filteredDrawingList = null;
        public FilterableBindingList<DrawingInfo> FilteredDrawingList
        {
            get { return m_filteredDrawingList; }
        }

        protected override void OnNewRevisionTypeChanged()
        {
            base.OnNewRevisionTypeChanged();

            // The old filter is always removed first, so every change starts from the full list;
            // for types other than the two check-print types the view stays unfiltered.
            m_filteredDrawingList.RemoveFilter();

            switch (NewRevisionType)
            {
                case RevUpType.CheckPrint:
                    m_filteredDrawingList.ApplyFilter(Drawing.CanRevUpCheckPrintProperty.Name, true);
                    break;
                case RevUpType.CheckApproved:
                    m_filteredDrawingList.ApplyFilter(Drawing.CanRevUpCheckApprovedProperty.Name, true);
                    break;
                // Returning here skips the deselection loop, since with no filter every drawing is
                // still in view.
                default:
                    return;
            }

            // Selected drawings the new filter hides are deselected; e.g. a selected drawing whose
            // CanRevUpCheckApproved is false loses its selection when CheckApproved is chosen.
            foreach (DrawingInfo item in m_drawingList)
                if (item.Selected)
                    if (m_filteredDrawingList.IndexOf(item) == -1)
                        item.Selected = false;
        }

        public override bool IsValid
        {
            // The base checks alone are not enough; at least one drawing in the list must also be
            // selected.
            get { return base.IsValid && m_drawingList.IsAnySelected; }
        }

        /// <summary>
        /// Only ForConstruction and AsBuilt produce warnings; unselected drawings and empty or null
        /// warning text are skipped.
        /// </summary>
        public override RevUpTypeWarnings GetWarnings()
        {
           RevUpTypeWarnings warnings = new RevUpTypeWarnings();

            foreach (DrawingInfo item in m_drawingList)
            {
                if (!item.Selected) continue;

                string warning = null;

                switch (NewRevisionType)
                {
                    case RevUpType.ForConstruction:
                        warning = item.RevUpForConstructionWarning;
                        break;
                    case RevUpType.AsBuilt:
                        warning = item.RevUpAsBuiltWarning;
                        break;
                }

                if (string.IsNullOrEmpty(warning)) continue;

                warnings.Add(item.Number, warning);
            }

            // Callers get null rather than an empty list when nothing was found.
            if (warnings.Count == 0) return null;
            return warnings;
        }

        #region Factory Methods

        public static RevUpManagerMultiple NewRevUpManager(Project project, Job job, DrawingList drawingList)
        {
            Criteria criteria = new Criteria(project, job, drawingList);
            return DataPortal.Create<RevUpManagerMultiple>(criteria);
        }

        /// <summary>
        /// Called by the CSLA data portal with the criteria passed to DataPortal.Create; the base
        /// call sets up the project-level state first.
        /// </summary>
        private void DataPortal_Create(Criteria criteria)
        {
            base.DataPortal_Create(criteria.Project);

            m_job = criteria.Job;
            m_drawingList = criteria.DrawingList;

            SortableBindingList<DrawingInfo> sortedList = new SortableBindingList<DrawingInfo>(m_drawingList);
            m_filteredDrawingList = new FilterableBindingList<DrawingInfo>(sortedList);
            // StartsWithFilter.Filter decides how ApplyFilter matches a property value.
            m_filteredDrawingList.FilterMethod = StartsWithFilter.Filter;
        }

        #endregion

        /// <summary>
        /// Carries the three creation arguments through the data portal, so it must stay
        /// serializable.
        /// </summary>
        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public Project Project { get; private set; }
            public Job Job { get; private set; }
            public DrawingList DrawingList { get; private set; }

            public Criteria(Project project, Job job, DrawingList drawingList)
            {
                Project = project;
                Job = job;
                DrawingList = drawingList;
            }
        }
    }
}
