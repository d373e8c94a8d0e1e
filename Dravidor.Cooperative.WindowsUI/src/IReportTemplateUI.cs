using System;
using Dravidor.Cooperative.Business;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Opens the report template editors where the program keeps its windows (the main form sets
	/// ReportTemplateUI.Instance to itself).
	/// </summary>
	public interface IReportTemplateUI
	{
		void NewReportTemplate(ReportTemplateType type);

		void EditReportTemplate(Guid id, int key);

		void EditReportTemplate(ReportTemplate instance);
	}

	/// <summary>
	/// The program's IReportTemplateUI.
	/// </summary>
	public static class ReportTemplateUI
	{
		public static IReportTemplateUI Instance { get; set; }
	}
}
