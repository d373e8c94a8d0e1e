/*
 * Holds a project's Id, number, name and client name, which only the public constructor sets.
 * NumberAndName is built there as number, a space, then name: "1042" and "Depot" give "1042
 * Depot". Null parts concatenate as empty, so a null number and a null name give " ".
 */
using Dravidor.Business;
using System;

namespace RalnoVel.SteelDetailer.TelriRex
{
    [Serializable]
    public class ProjectData : IHasId
    {
        public ProjectData(Guid id, string number, string name, string clientName)
        {
            Id = id;
            Number = number;
            Name = name;
            NumberAndName = Number + " " + Name;
            ClientName = clientName;
        }

        private ProjectData()
        {
        }

        public Guid Id { get; private set; }

        public string Number { get; private set; }

        public string Name { get; private set; }

        public string NumberAndName { get; private set; }

        public string ClientName { get; private set; }
    }
}
