using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dravidor.Business.Csla;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// What a report is on: the business object shown (a list, a project, ...), the items chosen
    /// in it, the project, and the report's options.
    /// </summary>
    public class ReportContext
    {
        private readonly object[] m_items;
        private readonly Guid m_projectId;

        public ReportContext(object businessObject)
            : this(businessObject, (IEnumerable)null)
        {
        }

        public ReportContext(object businessObject, IEnumerable items)
        {
            BusinessObject = businessObject;
            m_items = items == null ? new object[0] : items.Cast<object>().ToArray();
            Name = string.Empty;
        }

        /// <summary>
        /// A named part of a project whose items are chosen from selectableItems.
        /// </summary>
        public ReportContext(Guid projectId, string name, object businessObject, ISelectables selectableItems)
        {
            m_projectId = projectId;
            Name = name ?? string.Empty;
            BusinessObject = businessObject;
            SelectableItems = selectableItems;
        }

        public object BusinessObject { get; private set; }

        /// <summary>
        /// The items chosen: those given, else those selected in SelectableItems.
        /// </summary>
        public object[] Items
        {
            get
            {
                if (SelectableItems != null && m_items == null)
                    return SelectableItems.GetSelectedObjects();
                return m_items ?? new object[0];
            }
        }

        public ISelectables SelectableItems { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// The part of the project the report covers, for its title.
        /// </summary>
        public string Area
        {
            get { return Name; }
        }

        /// <summary>
        /// The options of the report (reporter specific).
        /// </summary>
        public object Option { get; set; }

        /// <summary>
        /// The project given, else that of the business object (IHasProjectId, IProjectInfo).
        /// </summary>
        public Guid ProjectId
        {
            get
            {
                if (m_projectId != Guid.Empty) return m_projectId;
                if (BusinessObject is IHasProjectId hasProjectId) return hasProjectId.ProjectId;
                if (BusinessObject is IProjectInfo projectInfo) return projectInfo.Id;
                return Guid.Empty;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class ReportContexts : List<ReportContext>
    {
    }
}
