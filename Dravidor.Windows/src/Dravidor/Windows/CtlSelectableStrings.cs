/*
 * Drop-down button that edits a set of strings owned by a parent. The parent supplies the set when
 * the drop-down opens and receives the edited set on OK. SetIHasCtlSelectableStrings must be
 * called before the drop-down opens, since NewForm asks the parent for the set.
 */
using System.Windows.Forms;
using Dravidor.Business;

namespace Dravidor.Windows
{
	public partial class CtlSelectableStrings : Dravidor.Windows.Base.CtlDropDownBase
	{
		public CtlSelectableStrings()
		{
			InitializeComponent();
		}
		
		IHasCtlSelectableStrings m_parent;

		public void SetIHasCtlSelectableStrings(IHasCtlSelectableStrings parent)
		{
			m_parent = parent;
		}

		protected override Form NewForm()
		{
			FormSelectableValuesLightweight form = new FormSelectableValuesLightweight();
			SelectableStrings selectableStrings = m_parent.GetSelectableStrings();
			
			form.BindUI(selectableStrings);
			return form;
		}
		
		protected override void OnFormOK(Form form)
		{				
			SelectableStrings selectableStrings = (SelectableStrings)((FormSelectableValuesLightweight)form).SelectableValues;
			
			if(m_parent != null)
				m_parent.OnSelectableStringsChanged(selectableStrings);			
		}
	}
}
