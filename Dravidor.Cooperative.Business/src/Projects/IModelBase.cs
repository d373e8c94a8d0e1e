using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A model of any product: its id and full file name.
    /// </summary>
    public interface IModelBase : IHasId
    {
        string FilePath { get; }
    }
}
