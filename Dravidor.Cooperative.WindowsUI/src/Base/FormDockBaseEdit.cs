using System.ComponentModel;
using WeifenLuo.WinFormsUI.Docking;

namespace Dravidor.Cooperative.WindowsUI.Base
{
	/// <summary>
	/// Dockable form that edits one business object: FormBaseEdit's editing (BusinessObject,
	/// OK, Cancel, Apply, Ctrl+S, RebindUIAsync, IHasId) in a window that docks in the main form's
	/// dock panel, where the main form finds an open editor by the object's id.
	/// </summary>
	public class FormDockBaseEdit : Dravidor.Windows.Csla.FormBaseEdit, IDockContent
	{
		public FormDockBaseEdit()
		{
			DockHandler = new DockContentHandler(this, GetPersistString);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DockContentHandler DockHandler { get; private set; }

		public override bool UseFormTextSuffix => false;

		public void Show(DockPanel dockPanel) => DockHandler.Show(dockPanel);
	}
}
