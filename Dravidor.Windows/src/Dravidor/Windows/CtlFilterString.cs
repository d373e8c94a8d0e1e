/*
 * Drop-down filter button that narrows a list to the rows whose named string property matches
 * values the user ticks. BindUI wraps the caller's list in a filterable binding list. It must run
 * before the drop-down opens or ApplyFilter is called, because both read the list, property name
 * and filterable that BindUI stores. Each opening carries over the last confirmed ticks, and OK
 * keeps the new selection and filters.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Dravidor.Business;
using System;

namespace Dravidor.Windows
{
	public partial class CtlFilterString : Dravidor.Windows.Base.CtlDropDownBase
	{
		public CtlFilterString()
		{
			InitializeComponent();
		}
		

		IEnumerable m_enumerable = null;
		string m_propertyName = null;
		IFilterable m_filtered = null;

		/// <summary>
		/// Returns the wrapped list, which the caller binds in place of the original so the filter
		/// takes effect.
		/// </summary>
		public FilterableBindingList<T> BindUI<T>(IList<T> list, string propertyName, string propertyFriendlyName)
		{			
			m_enumerable = list;
			m_propertyName = propertyName;
			
            FilterableBindingList<T> result = new FilterableBindingList<T>(list);
            result.FilterMethod = Dravidor.Business.StringFilter.FilterString;         
            
            m_filtered = result;
            btnButton.Text = propertyFriendlyName;
            
            toolTip.SetToolTip(btnButton, StringsBiz.FilterBy + " " + propertyFriendlyName.ToLower());
            
            return result;
		}
		
		SelectableStrings m_selectableStrings = null;
		
		SelectableStrings GetSelectableStrings()
		{
			return SelectableStrings.NewSelectableStrings(m_enumerable, m_propertyName, null);
		}

		protected override Form NewForm()
		{
			// Built afresh on each opening, then given the ticks confirmed last time. A cancelled
			// drop-down leaves the stored selection untouched, since only OnFormOK assigns it.
			SelectableStrings selectableStrings = GetSelectableStrings();
			if(m_selectableStrings != null)
				selectableStrings.SetSelectedFrom(m_selectableStrings);
			
			FormSelectableValuesLightweight form = new FormSelectableValuesLightweight();
			form.BindUI(selectableStrings);
			return form;
		}
		
		protected override void OnFormOK(Form form)
		{				
			m_selectableStrings = (SelectableStrings)((FormSelectableValuesLightweight)form).SelectableValues;
			ApplyFilter();
		}
		
		public void ApplyFilter()
		{
			// Before any OK, the filter uses the selection of a freshly built set.
			if(m_selectableStrings == null)
				m_selectableStrings = GetSelectableStrings();
			
			string[] selectedValues = m_selectableStrings.GetSelectedValues();
			m_filtered.ApplyFilter(m_propertyName, selectedValues);
		}
	}
}
