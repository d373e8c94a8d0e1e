/*
 * Holds a schedule's Id and the DrawingId used to look up its drawing.
 */
using Dravidor.Business;
using System;

namespace RalnoVel.SteelDetailer.TelriRex
{
    [Serializable]
    public class MaterialScheduleData : IHasId
    {
        public Guid Id { get; set; }

        public Guid DrawingId { get; set; }
    }
}
