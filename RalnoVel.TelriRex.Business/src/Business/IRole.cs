/*
 * A role that can be identified by id and has a name.
 */
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public interface IRole : IHasId
    {
        string Name { get; }
    }
}
