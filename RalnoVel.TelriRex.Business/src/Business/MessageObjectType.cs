/*
 * Message object kinds; None is zero, so it is the default value.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum MessageObjectType
    {
        None,
        Border,
        Drawing,
        Document,
        DocumentCollection,
        Email,
        EmailBox,
        Model
    }
}
