namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A report plug-in exports one ([Export(typeof(IReporterProvider))]); Reporters.GetReporters
    /// composes them from the assemblies in the program's folder.
    /// </summary>
    public interface IReporterProvider
    {
        Reporters GetReporters();
    }
}
