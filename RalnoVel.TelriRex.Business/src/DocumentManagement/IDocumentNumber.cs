/*
 * Declares an entity with an id whose document number can be both read and assigned.
 */
using System.Data.Linq;
using Csla;
using Csla.Data;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public interface IDocumentNumber : IHasId
    {
        string Number { get; set; }
    }
}
