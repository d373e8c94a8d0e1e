namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// An owner of generic objects; Type is the GenericObject.Type of its objects.
    /// </summary>
    public interface IHasGenericObjects
    {
        int Type { get; }
    }
}
