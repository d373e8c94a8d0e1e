using Dravidor.Business;
using System;

namespace RalnoVel.SteelDetailer.TelriRex
{
    /// <summary>
    /// The drawing fields a material listing prints; JobId leads an item on to its job.
    /// </summary>
    [Serializable]
    public class DrawingData : IHasId
    {
        public DrawingData(Guid id, Guid jobId, string number, string currentRevisionCode)
        {
            Id = id;
            JobId = jobId;
            Number = number;
            CurrentRevisionCode = currentRevisionCode;
        }

        public Guid Id { get; private set; }

        public Guid JobId { get; private set; }

        public string Number { get; private set; }

        public string CurrentRevisionCode { get; private set; }
    }
}
