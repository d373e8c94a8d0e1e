/*
 * Drop-down button that leaves both filling the selection form and handling its result to a
 * parent. It passes itself with each call, so one parent can serve several such buttons. The
 * parent must be set before the drop-down first opens.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Dravidor.Business;

namespace Dravidor.Windows
{
	public partial class CtlSelectableValues : Dravidor.Windows.Base.CtlDropDownBase
	{
		public CtlSelectableValues()
		{
			InitializeComponent();
		}
		
		IHasCtlSelectableValues m_parent;

		public void SetIHasCtlSelectableValues(IHasCtlSelectableValues parent)
		{
			m_parent = parent;
		}

		protected override Form NewForm()
		{
			FormSelectableValuesLightweight form = new FormSelectableValuesLightweight();
			
			m_parent.BindUI(this, form);
			return form;
		}
		
		protected override void OnFormOK(Form form)
		{				
			IEnumerable selectableValues = ((FormSelectableValuesLightweight)form).SelectableValues;
			m_parent.OnOK(this, selectableValues);
		}
	}
}
