using Dravidor.Cooperative.Business;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// What a report menu item stands for (its Tag): the report template type to create a report
	/// of.
	/// </summary>
	public class ReportLink
	{
		public ReportLink(ReportTemplateType templateType)
		{
			TemplateType = templateType;
		}

		public ReportTemplateType TemplateType { get; private set; }

		public override string ToString()
		{
			return TemplateType == null ? string.Empty : TemplateType.NameAndExtension;
		}
	}
}
