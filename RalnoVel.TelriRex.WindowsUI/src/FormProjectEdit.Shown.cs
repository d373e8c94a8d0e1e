/*
 * When the form first appears at runtime, it starts the lookup-list loads, loads the project if
 * none was supplied, then binds the controls between the BeforeLoading and AfterLoading calls.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.Windows;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormProjectEdit : FormDockBaseEdit
	{
		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode)
			{
				return;
			}
			ThemeHelper.DarkenBackColor(pnlLeft, 3.0);
			BeforeLoading();
			// These three loads start without being awaited, so they run alongside the project
			// load below.
			Task lstTask = TryLoadCompanyListAsync();
			Task tagLstTask = ctlTagsNotesEdit.TryLoadTagsAsync(OwnerType.Project);
			Task oatTask = TryLoadOutIssueAdviceTemplateListAsync();
			if (Project == null)
			{
				await TryLoadProjectAsync();
			}
			await ctlDrawingTypesEdit.TryLoadAsync();
			BindUI();
			AfterLoading();
			// New projects get focus on the number field.
			if (Project.IsNew)
			{
				txtNumber.Focus();
			}
		}
	}
}
