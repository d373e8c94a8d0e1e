/*
 * Minimal transmittal data: its number as text and its date.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    public interface ITransmittalData
    {
        string Number { get; }
        DateTime Date { get; }
    }
}
