using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// What every form of a project (the project itself, its info, summary and settings) tells.
    /// </summary>
    public interface IProjectInfo : IHasId
    {
        string Number { get; }
        string Name { get; }
        string InternalName { get; }
    }
}
