namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A product or report plug-in exports one ([Export(typeof(IReportTemplateTypeProvider))]);
    /// ReportTemplateTypes.GetReportTemplateTypes composes them from the assemblies in the
    /// program's folder.
    /// </summary>
    public interface IReportTemplateTypeProvider
    {
        ReportTemplateTypes GetReportTemplateTypes();
    }
}
