/*
 * Transmittal cell formats; TransmittalNumberDate is zero and the default.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum XlsxTransmittalDisplayStyle
    {
        TransmittalNumberDate,
        DateTransmittalNumber,
        TransmittalNumber,
        Date,
    }
}
