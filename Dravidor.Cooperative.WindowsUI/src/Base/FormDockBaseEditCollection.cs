using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Dravidor.Cooperative.WindowsUI.Base
{
	/// <summary>
	/// Dockable form that edits a collection: FormBaseEditCollection's grid editing (New, Delete,
	/// sort order, OK, Cancel, Apply, RebindUIAsync) in a window that docks in the main form's
	/// dock panel.
	/// </summary>
	public class FormDockBaseEditCollection : Dravidor.Windows.Csla.FormBaseEditCollection, IDockContent
	{
		public FormDockBaseEditCollection()
		{
			DockHandler = new DockContentHandler(this, GetPersistString);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DockContentHandler DockHandler { get; private set; }

		/// <summary>
		/// Docked forms show no form text suffix.
		/// </summary>
		public override bool UseFormTextSuffix => false;

		public void Show(DockPanel dockPanel) => DockHandler.Show(dockPanel);
	}
}
