/*
 * File transfer modes; None is zero and the default.
 */
namespace RalnoVel.TelriRex.DocumentManagement
{
    public enum FileCopyMoveMode
    {
        None, Copy, Move
    }
}
