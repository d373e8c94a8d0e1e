/*
 * Lists the two page orientations, portrait and landscape, as a plain enumeration.
 */
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Serialization;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    public enum PageOrientation
    {
        Portrait,
        Landscape
    }
}
