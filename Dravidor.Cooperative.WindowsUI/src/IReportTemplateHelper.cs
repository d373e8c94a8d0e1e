namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// A product's additions to the report template editor (menu items of its own), registered
	/// with FormReportTemplateEdit.RegisterReportTemplateHelper.
	/// </summary>
	public interface IReportTemplateHelper
	{
		void SetUpFormReportTemplateEdit(FormReportTemplateEdit form);
	}
}
