using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// Report writers; GetReporters gives those of every report plug-in (IReporterProvider) in the
    /// program's folder.
    /// </summary>
    public class Reporters : List<IReporter>
    {
        /// <summary>
        /// The reporters of all the IReporterProvider exports.
        /// </summary>
        public static Reporters GetReporters()
        {
            var reporters = new Reporters();
            foreach (var provider in new ReporterProviderConsumer().ReporterProviders)
                reporters.AddRange(provider.Value.GetReporters());
            return reporters;
        }

        /// <summary>
        /// The reporters that write reports of the template type for the context.
        /// </summary>
        public static Reporters GetReporters(int reportTemplateTypeKey, ReportContext context)
        {
            var reporters = new Reporters();
            reporters.AddRange(GetReporters().Where(r => r.CanCreateReport(reportTemplateTypeKey, context)));
            return reporters;
        }

        /// <summary>
        /// The first reporter that writes reports of the template type for the context; null if
        /// none does.
        /// </summary>
        public static IReporter GetReporter(int reportTemplateTypeKey, ReportContext context)
        {
            return GetReporters().FirstOrDefault(r => r.CanCreateReport(reportTemplateTypeKey, context));
        }

        /// <summary>
        /// What of the project the reporters of the template type can report on.
        /// </summary>
        public static ReportContexts GetReportContexts(int reportTemplateTypeKey, IProjectInfo project)
        {
            var contexts = new ReportContexts();
            foreach (var reporter in GetReporters())
            {
                if (!reporter.CanCreateReport(reportTemplateTypeKey, null)) continue;
                foreach (var context in reporter.GetReportContexts(project))
                {
                    if (reporter.CanCreateReport(reportTemplateTypeKey, context))
                        contexts.Add(context);
                }
            }
            return contexts;
        }

        private class ReporterProviderConsumer : ExtensionConsumer
        {
            [ImportMany]
            public IEnumerable<Lazy<IReporterProvider>> ReporterProviders { get; private set; }
        }
    }
}
