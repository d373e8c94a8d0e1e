using System;
using Dravidor.Cooperative.Business;
using System.Windows.Forms;
using Csla.Rules.CommonRules;
using Dravidor.Windows.Csla;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Summary description for FormConfigurationEdit.
	/// </summary>
	public partial class FormConfigurationEdit : FormDockBaseEdit
	{
		public enum ControlEnum
		{
			None,
			EmailBoxDefaultFolderName
		};

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            
            // We need this to form looks like more modern windows style.
            ThemeHelper.DarkenBackColor(pnlLeft, 3.0);

            BeforeLoading();
            // Awaiting here returns control to the message loop, so the form is already visible
            // and responsive before the settings arrive; binding must wait until loading
            // completes.
            await TryLoadAsync();
            BindUI();
            AfterLoading();

            // Focus comes last so the requested field, if not None, is focused only after binding.
            FocusControl(m_controlToFocus);
        }
	}
}
