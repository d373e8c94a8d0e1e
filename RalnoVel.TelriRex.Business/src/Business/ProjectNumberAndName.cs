/*
 * Immutable id, number and name of a project, set only by the constructor. ProjectNumberAndNames
 * stores these by Id.
 */
using System;
using Csla;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// ProjectNumberAndName object.
    /// </summary>
    [Serializable]
    public class ProjectNumberAndName
    {
        #region Properties

        public Guid Id { get; private set; }
        public string Number { get; private set; }
        public string Name { get; private set; }

        #endregion

        #region Factory Methods

        public ProjectNumberAndName(Guid id, string number, string name)
        {
            Id = id;
            Number = number;
            Name = name;
        }

        #endregion
    }
}
