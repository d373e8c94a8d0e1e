/*
 * Adds an "Add new tag:" check box and a tag text box to the rev-up dialog base, and exposes both
 * to subclasses. The text box is enabled only while the box is checked.
 */
using System;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormRevUpBaseNewTag : FormRevUpBase
	{
		protected FormRevUpBaseNewTag()
		{
			InitializeComponent();
		}

		protected override bool IsValid => base.IsValid;

		public bool AddNewTag => chkAddNewTag.Checked;

		public string NewTag => txtTag.Text;

		private void OnSaveNewTagCheckedChanged( object sender, EventArgs e )
		{
			txtTag.Enabled = chkAddNewTag.Checked;
		}
	}
}
