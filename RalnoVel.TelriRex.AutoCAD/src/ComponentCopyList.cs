using System;
using System.Collections.Generic;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// The components copied in one pass of the event queue, each with the component it was copied
    /// from. Once every copy of the pass is made, ProcessRelationships points each copied site
    /// point whose site datum was copied in the same pass at that datum's copy, and has it
    /// redrawn.
    /// </summary>
    public class ComponentCopyList : Dictionary<Guid, KeyValuePair<IComponent, IComponent>>
    {
        private readonly ComponentDrawerList m_drawList;

        public ComponentCopyList(ComponentDrawerList drawList)
        {
            m_drawList = drawList;
        }

        /// <summary>
        /// Records the copy under the original's id; a later copy of the same original replaces
        /// the earlier one.
        /// </summary>
        public void AddData(IComponent clone, IComponent original)
        {
            this[original.Id] = new KeyValuePair<IComponent, IComponent>(clone, original);
        }

        public void ProcessRelationships()
        {
            foreach (KeyValuePair<IComponent, IComponent> copy in Values)
            {
                var sitePoint = copy.Key as SitePoint;
                if (sitePoint == null)
                    continue;
                KeyValuePair<IComponent, IComponent> datumCopy;
                if (!TryGetValue(sitePoint.SiteDatumId, out datumCopy) || !(datumCopy.Key is SiteDatum))
                    continue;
                sitePoint.SiteDatumId = datumCopy.Key.Id;
                m_drawList.AddDrawer(sitePoint);
            }
            Clear();
        }
    }
}
