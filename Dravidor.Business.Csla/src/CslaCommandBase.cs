/*
 * Declares an empty abstract command base over the CSLA command base.
 */
namespace Dravidor.Business.Csla
{
    [System.Serializable]
    public abstract class CslaCommandBase<T> : global::Csla.CommandBase<T> where T : CslaCommandBase<T>
    {
    }
}
