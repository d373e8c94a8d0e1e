namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// An extension ([Export(typeof(ICanDelete))]) that may keep a business object from being
    /// deleted, giving the reason.
    /// </summary>
    public interface ICanDelete
    {
        bool CanDelete(object businessObject, out string reason);
    }
}
