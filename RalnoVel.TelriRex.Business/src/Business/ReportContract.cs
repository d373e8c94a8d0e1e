/*
 * Pairs a report context, a reporter and a template into one pending report and writes it at most
 * once into a folder. The constructor fixes the display name from the project text, the template
 * name and, when exactly one item is selected, that item's text. CreateReport then builds a
 * time-stamped file name from that name and hands the context and template to the reporter.
 */
namespace RalnoVel.TelriRex.Business
{
    using Dravidor.Cooperative.Business;
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;

    [Serializable]
    public class ReportContract
    {
        public ReportContext Context { get; private set; }

        public IReporter Reporter { get; private set; }

        public ReportTemplate Template { get; private set; }

        public String Name { get; private set; }

        public Boolean IsReportCreated { get; private set; }

        public String TemplateTypeNameAndExtension
        {
            get { return Template.ReportTemplateType.NameAndExtension; }
        }

        /// <summary>
        /// Calls after a success return at once. The flag is set only after the reporter returns,
        /// so a run that throws can be retried. The folder, including any missing parent folders,
        /// is created first.
        /// </summary>
        public void CreateReport(String folder)
        {
            if (IsReportCreated)
            {
                return;
            }

            Directory.CreateDirectory(folder);

            var fileName = GetFileName(folder);

            Reporter.CreateReport(Context, fileName, Template);

            IsReportCreated = true;
        }

        public String GetFileName(String folder)
        {
            // Appends a local time stamp and the lower-cased type extension: Name "P - T" in
            // folder F gives F\P - T - <stamp>.xlsx for an XLSX template. The stamp uses dots
            // where times usually have colons, which Windows does not allow in file names. Calls
            // in different seconds give different names.
            var fileName = Path.Combine(folder, Name) + " - " + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss") + "." + Template.ReportTemplateType.Extension.ToLower();

            return fileName;
        }

        public ReportContract(IProjectConfig project, ReportContext context, IReporter reporter, ReportTemplate template)
        {
            Context = context;
            Reporter = reporter;
            Template = template;
            var items = context.Items;
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(project.ToString(false));
            stringBuilder.AppendSpaceDashSpaceIfStringBuilderIsNotEmptyAndValue(template.Name);

            if (items.Length == 1)
            {
                stringBuilder.AppendSpaceDashSpaceIfStringBuilderIsNotEmptyAndValue(items[0].ToString());
            }

            Name = stringBuilder.ToString();
        }
    }
}
