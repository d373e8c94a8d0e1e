/*
 * Exposes a model's id, name and file path through a common interface.
 */
using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    public interface IModelInfo : IHasId
    {
        string Name { get; }
        string FilePath { get; }
    }
}
