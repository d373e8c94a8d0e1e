namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// Writes the reports of one or more report template types.
    /// </summary>
    public interface IReporter
    {
        /// <summary>
        /// Whether the reporter writes reports of the template type for the context (a null
        /// context: from the program's report menu, with no selection).
        /// </summary>
        bool CanCreateReport(int reportTemplateTypeKey, ReportContext context);

        void CreateReport(ReportContext context, string fileName, ReportTemplate reportTemplate);

        /// <summary>
        /// What of a project the reporter can report on.
        /// </summary>
        ReportContexts GetReportContexts(IProjectInfo project);
    }
}
