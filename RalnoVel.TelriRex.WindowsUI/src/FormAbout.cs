using System;
using System.Windows.Forms;
using System.Reflection;

using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormAbout : FormBase
	{
		public FormAbout()
		{
			InitializeComponent();
		}

		public override bool UseFormTextSuffix => false;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			TryLoad();
		}

		private void TryLoad()
		{
			try
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				string version = assembly.GetVersion().ToString();
				string bitInfo = AssemblyExtensions.Get32bitOr64bit();
				string copyright = assembly.GetCopyright();
				lblInfo.Text = string.Format(lblInfo.Text, version, bitInfo, copyright);
			}
			catch (Exception ex)
			{
				// On failure the dialog still opens, showing the unformatted text.
				ex.Dump();
			}
		}
	}
}
