/*
 * An immutable record of a job's id, number and name. Serializable lets it be serialised with the
 * data portal command that returns it.
 */
using Dravidor.Business;
using System;

namespace RalnoVel.SteelDetailer.TelriRex
{
    /// <summary>
    /// The job fields a material listing prints.
    /// </summary>
    [Serializable]
    public class JobData : IHasId
    {
        public JobData(Guid id, string number, string name)
        {
            Id = id;
            Number = number;
            Name = name;
        }

        public Guid Id { get; private set; }

        public string Number { get; private set; }

        public string Name { get; private set; }
    }
}
