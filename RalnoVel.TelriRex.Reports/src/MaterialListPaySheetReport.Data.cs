/*
 * Holds the identifier of a material schedule record and the identifier of the drawing it belongs
 * to.
 */
using System;
using RalnoVel.TelriRex.Reports.MaterialListing;

namespace RalnoVel.TelriRex.Reports
{
    internal class MaterialScheduleData
    {
        #region Properties

        public Guid Id { get; set; }

        public Guid DrawingId { get; set; }

        #endregion // Properties
    }
}
