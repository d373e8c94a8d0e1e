/*
 * Dictionary of ProjectNumberAndName entries keyed by project id. The protected constructor lets
 * serialization rebuild the entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// ProjectNumberAndNames dictionary.
    /// </summary>
    [Serializable]
    public class ProjectNumberAndNames : Dictionary<Guid, ProjectNumberAndName>
    {
        #region Methods

        /// <summary>
        /// Uses Add, so a duplicate id throws ArgumentException; items added before it stay in the
        /// dictionary.
        /// </summary>
        public void AddRange(IEnumerable<ProjectNumberAndName> items)
        {
            foreach (var item in items)
                Add(item.Id, item);
        }

        #endregion

        #region Constructors

        public ProjectNumberAndNames()
        {
        }

        protected ProjectNumberAndNames(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
