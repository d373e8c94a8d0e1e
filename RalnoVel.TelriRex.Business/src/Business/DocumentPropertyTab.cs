/*
 * Property tabs; None is 0 and the rest count up from Document = 1.
 */
namespace RalnoVel.TelriRex.Business {
    public enum DocumentPropertyTab {
        None = 0,
        Document = 1,
        TagsAndNotes,
        Operator,
    }
}
