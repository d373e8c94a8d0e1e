/*
 * Adapts the shared docking edit-collection form for this application by adding a component
 * container that is created in the constructor and released when the form is disposed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Reports;

using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.WindowsUI.Base
{
	public class FormDockBaseEditCollection : Dravidor.Cooperative.WindowsUI.Base.FormDockBaseEditCollection
	{
		private IContainer components = null;

		public FormDockBaseEditCollection()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// The container is released only on an explicit dispose, not from a finalizer, before
			// the base form cleans up.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
			Text = nameof(FormDockBaseEditCollection);
		}
	}
}
