using Dravidor.Cooperative.Business;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// A list or form that reports can be created on: what is shown and selected in it now. The
	/// report button of a ReportHelper asks the control or form that holds it.
	/// </summary>
	public interface IHasReportContext
	{
		/// <summary>
		/// Null while there is nothing to report on.
		/// </summary>
		ReportContext ReportContext { get; }
	}
}
