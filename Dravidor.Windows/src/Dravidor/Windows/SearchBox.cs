/*
 * Search field that filters an IFilterable source as the user types and keeps the bound grid's
 * current and selected rows where they were. Typing restarts a 475 ms timer, so the filter runs
 * once per pause. The filter is keyed by search options: display names tagged with property names,
 * added one at a time or taken from a grid's columns. The menu button edits a copy of those
 * options and hands it back through IHasCtlSelectableStrings, after which the options, cue text
 * and filter are refreshed. Filter must be set for typing to filter anything.
 */
using Dravidor.Business;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Dravidor.Windows
{
	public partial class SearchBox : Dravidor.Windows.Base.UserControlBase, ISearchBox, IHasCtlSelectableStrings
	{		
		//==========//
		// Filtered //
		//==========//
				
		IFilterable m_filtered;
		/// <summary>
		/// Search options: each value is a display name, and its Tag holds the property name passed
		/// to the filter.
		/// </summary>
		Dravidor.Business.SelectableStrings m_items = new Dravidor.Business.SelectableStrings();
		/// <summary>
		/// Grid whose binding source supplies the current and selected rows to restore after
		/// filtering; null skips that step.
		/// </summary>
		DataGridView m_gridToSearch = null;
		/// <summary>
		/// Text at the previous change, so an event with unchanged text does not restart the timer.
		/// </summary>
		string m_lastText = null;
		System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
		bool m_showPropertyNameInCueSearch = true;

		public SearchBox()
		{
			InitializeComponent();
			// Lets the menu button fetch the options from this control and report the edited set
			// back.
			btnMenu.SetIHasCtlSelectableStrings(this);

		
			EnabledChanged += OnEnabledChanged;
		}

		void OnEnabledChanged(object sender, EventArgs e)
		{
			// Enabled shows window colour on the inner panel and text box; disabled shows control
			// colour.
			if(Enabled == true)
			{				
				pnlInner.BackColor = SystemColors.Window;
				txtSearch.BackColor = SystemColors.Window;
			}
			else
			{
				pnlInner.BackColor = SystemColors.Control;
				txtSearch.BackColor = SystemColors.Control;
			}
		}

		//===============//
		// Border Colour //
		//===============//

		public void SetBorderColour(Color colour)
		{
			pnlBorder.BackColor = colour;
		}
		
		//================//
		// Border Padding //
		//================//
		
		public void SetBorderThickness(int left, int top, int right, int bottom)
		{
			Padding padding = new Padding(left, top, right, bottom);
			pnlBorder.Padding =  padding;
		}
		
		/// <summary>
		/// Each single-side setter keeps the other three sides of the current padding; e.g. padding
		/// 1,1,1,1 with SetBorderTop(3) gives 1,3,1,1.
		/// </summary>
		public void SetBorderTop(int thickness)
		{
			Padding padding = pnlBorder.Padding;
			SetBorderThickness(padding.Left, thickness, padding.Right, padding.Bottom);
		}

		public void SetBorderBottom(int thickness)
		{
			Padding padding = pnlBorder.Padding;
			SetBorderThickness(padding.Left, padding.Top, padding.Right, thickness);
		}

		public void SetBorderTopAndBottom(int thickness)
		{
			Padding padding = pnlBorder.Padding;
			SetBorderThickness(padding.Left, thickness, padding.Right, thickness);
		}

		public void SetBorderLeft(int thickness)
		{
			Padding padding = pnlBorder.Padding;
			SetBorderThickness(thickness, padding.Top, padding.Right, padding.Bottom);
		}

		public void SetBorderRight(int thickness)
		{
			Padding padding = pnlBorder.Padding;
			SetBorderThickness(padding.Left, padding.Top, thickness, padding.Bottom);
		}

		public void SetBorderLeftAndRight(int thickness)
		{
			Padding padding = pnlBorder.Padding;
			SetBorderThickness(thickness, padding.Top, thickness, padding.Bottom);
		}
		
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IFilterable Filter {get{return m_filtered;} set{m_filtered = value;}}
				
		//===========//
		// Databound //
		//===========//		
		
		object CurrentDataBoundItem
		{
			get
			{
				BindingSource bindingSource = GetBindingSource();
				// Null when no grid is set or when its DataSource is not a BindingSource.
				if(bindingSource == null) 
					return null;
				return bindingSource.Current;
			}
		}
		
		object[] SelectedDataBoundItems
		{
			get
			{
				if(m_gridToSearch == null)
					return null;
				// Any exception while reading the selection yields null, which the filter step
				// treats as nothing to reselect.
				try
				{
					DataGridViewSelectedRowCollection selectedRows = m_gridToSearch.SelectedRows;
					object[] result = new object[selectedRows.Count];
					for(int i = 0; i < selectedRows.Count; i++)
						result[i] = selectedRows[i].DataBoundItem;
					return result;
				}
				catch {}
				return null;
			}
		}
		
		BindingSource GetBindingSource()
		{
			if(m_gridToSearch == null)
				return null;
			return m_gridToSearch.DataSource as BindingSource;
		}
		
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Cue { get{return txtSearch.Cue;} private set{txtSearch.Cue = value; SetDisplayStyle();} }	
				
		/// <summary>
		/// Active means the box holds any text.
		/// </summary>
		bool SearchIsActive {get{return txtSearch.Text != string.Empty;}}
		
		/// <summary>
		/// Shows the clear button while searching and the search icon otherwise, never both.
		/// </summary>
		void SetDisplayStyle()
		{
			bool searchIsActive = SearchIsActive;			
			btnClear.Visible = searchIsActive;
			lblSearch.Visible = !searchIsActive;
		}
		
		//==============//
		// Text Changed //
		//==============//		
		
		public override string Text {get{return txtSearch.Text;} set{txtSearch.Text = value;}}
		
		void OnTextChanged(object sender, EventArgs e)
		{
			SetDisplayStyle();
			
			// Click is wired to this handler too, so this check keeps a click from restarting the
			// timer when the text is unchanged.
			if(m_lastText != Text)
			{
				if(m_filtered != null)
				{
				    m_timer.Stop();
				    // Removing the handler before adding it keeps exactly one Tick handler however
				    // often this runs. Stopping first makes each keystroke restart the full 475 ms
				    // wait.
				    m_timer.Tick -= OnDelayedTextChanged;
				    m_timer.Tick += OnDelayedTextChanged;
				    m_timer.Interval = 475;
				    m_timer.Start();
				}			
			}
			
			m_lastText = Text;
			// Raises TextChanged to outside subscribers on every call, whether or not the timer
			// was started.
			base.OnTextChanged(e);
		}

		void OnDelayedTextChanged(object sender, EventArgs e)
		{
			OnTextChanged();
		}
			
		void OnTextChanged()
		{    
			if(m_filtered == null)
				return;		    
			
		    // Stops the timer so a pending tick does not filter a second time. This also lets a
		    // direct call from ClearFilter or an option change cancel the delayed one.
		    m_timer.Stop();
		    	
			// Captured before filtering, because filtering changes the list and may drop these
			// rows.
			object currentDataBoundItem = CurrentDataBoundItem;
			object[] selectedDataBoundItems = SelectedDataBoundItems;
		
			string text = Text;
			// Empty text removes any filter instead of filtering on an empty string.
			if(text == string.Empty)
			{
				if(m_filtered.IsFiltered)
					m_filtered.RemoveFilter();
			}
			else			
				ApplyFilter();
			
			BindingSource bindingSource = GetBindingSource();
			bool found = false;
			// A non-null current item implies the binding source exists, since both come from
			// GetBindingSource.
			if(currentDataBoundItem != null)
			{
				if(bindingSource.SetPosition(currentDataBoundItem)) 
					found = true;
			}
			
			if(selectedDataBoundItems != null)
			{
				// When the previous current row was not restored, the position falls back to the
				// first selected item that SetPosition accepts.
				if(found == false && bindingSource != null)
				{
					foreach(object item in selectedDataBoundItems)
					{
						if(bindingSource.SetPosition(item))
						{
							found = true;
							break;
						}
					}	
				}
				
				if(m_gridToSearch.MultiSelect == true)
				{
					// A lone selected row that is the current row is left to the position set
					// above, without reselecting.
					if(selectedDataBoundItems.Length == 1 && selectedDataBoundItems[0] == currentDataBoundItem)
						return;
					m_gridToSearch.SetRowsSelected(selectedDataBoundItems, true);
				}
			}
		}
		
		public void ApplyFilter()
		{
			// Passes the option string with the whole text. After a menu change, that string is
			// one property name or several joined by '|'.
			m_filtered.ApplyFilter(SelectedSearchOption, Text);
		}
		
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public new event EventHandler TextChanged
		{
			// Forwards to the base event, so handlers added here are raised by base.OnTextChanged
			// in the text handler.
			add {base.TextChanged += value; }
			remove {base.TextChanged -= value; }
		}
		
		void OnTextPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			switch(e.KeyData)
			{
				// Marking Return and Escape as input keys lets the text box handle them itself;
				// Escape also clears the search.
				case Keys.Return:
					e.IsInputKey = true;
					break;
		
				case Keys.Escape:
					e.IsInputKey = true;
					ClearFilter();
					break;
			}
		}
		
		void Clear(object sender, EventArgs e)
		{
			ClearFilter();
		}
		
		public void ClearFilter()
		{
			// Nothing to clear when the box is already empty, so WasClearedRecently is not
			// refreshed in that case.
			if(SearchIsActive == false)
				return;
			txtSearch.Text = string.Empty;
			// Setting Text only starts the delayed filter; this call removes the filter at once
			// and stops that pending tick.
			OnTextChanged();
			txtSearch.Focus();
			m_clearedTicks = DateTime.Now.Ticks;
		}
		
		long m_clearedTicks;

		/// <summary>
		/// True within 500000 ticks, that is 50 ms, of the last ClearFilter.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public bool WasClearedRecently {get{return (((DateTime.Now.Ticks - m_clearedTicks) < 500000L) == true);}}

		//========================//
		// Selected Search Option //
		//========================//
		
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		string SelectedSearchOption
		{
			get { return m_selectedSearchOption;}		
			set
			{
				// Null or empty values are ignored, and a value matching no option's tag leaves
				// the selection unchanged. A match becomes the only selected option and puts its
				// display name in the cue.
				if(string.IsNullOrEmpty(value) == true)
					return;
				
				foreach(SelectableValue<string> item in m_items)
				{		
					if(item.Tag.Equals(value) == true)
					{
						m_items.SetAllSelected(false);
						item.Selected = true;
						m_selectedSearchOption = value;
						SetCueSearchPropertyName(item.Value);
						break;
					}
				}
			}
		}
		string m_selectedSearchOption;
		
		string SelectedSearchOptionDisplay
		{
			get
			{
				// Finds the display name for a single property name. A joined value matches no tag
				// and yields an empty string.
				if(string.IsNullOrEmpty(m_selectedSearchOption) == false)
				{
					foreach(SelectableValue<string> item in m_items)
					{			
						if(item.Tag.Equals(m_selectedSearchOption) == true)
							return item.Value;
					}
				}
				return string.Empty;			
			}		
		}
		
		void SetSelectedSearchOption()
		{
			// Joins the tags of the selected options with '|'; e.g. Name and City selected gives
			// "Name|City", and none selected gives an empty string. It then refilters at once.
			string option = string.Empty;
			foreach(SelectableValue<string> item in m_items)
			{
				if(item.Selected == false)
					continue;			
				if(option != string.Empty)
					option += "|";
				option += item.Tag.ToString();
			}
			m_selectedSearchOption = option;
			OnTextChanged();
		}
		
		//========//
		// Others //
		//========//
		
		public void ClearSearchOptions()
		{
			m_items.Clear();
		}
		
		public bool HasSearchOptions {get{return m_items.Count > 0;}}

		public void SelectAllSearchOptions()
		{
			m_items.SetAllSelected(true);
			SetSelectedSearchOption();
			// Recomputes the cue from the new selection count.
			SetCueSearchPropertyName();
		}
		
		public void AddSearchOption(string text, string propertyName, bool selected, DataGridView grid)
		{
			m_gridToSearch = grid;			
			// Stores the grid first, so filtering afterwards can restore its rows.
			SelectableValue<string> item = AddSearchOption(text, propertyName, selected);		
		}
		
		SelectableValue<string> AddSearchOption(string text, string propertyName, bool selected = true)
		{
			// An option with the same display name is reused, so adding it twice updates its
			// selection and property name instead of duplicating it.
			SelectableValue<string> item = m_items.GetSelectableValue(text);
			if(item == null)
				item = m_items.Add(text, null);
	
			item.Selected = selected;
			item.Tag = propertyName;
			// The first option becomes the active search property and is named in the cue.
			if(m_items.Count == 1)
			{
				m_selectedSearchOption = propertyName;
				SetCueSearchPropertyName(text);
			}
			
			// The menu shows only once there is a choice, from the second option on.
			btnMenu.Visible = (m_items.Count > 1);
			
			return item;
		}
		
		const string c_columnSelected = "Selected";
		
		public void AddSearchOptions(DataGridView grid)
		{
			m_gridToSearch = grid;			
			// Copy of the previous options, so their ticks can be restored onto the rebuilt list.
			SelectableStrings existingItems = m_items.Clone();
			ClearSearchOptions();
			foreach(DataGridViewColumn column in grid.Columns)
			{
				// Skips the column bound to "Selected"; columns with neither header nor tooltip
				// text get no option.
				if(column.DataPropertyName == c_columnSelected)
					continue;
				else if(column.HeaderText != string.Empty)					
					AddSearchOption(column.HeaderText, column.DataPropertyName);
				else if(column.ToolTipText != string.Empty)
					AddSearchOption(column.ToolTipText, column.DataPropertyName);
			}
			// Starts with every column selected. When earlier options existed, their selection is
			// then copied back and the option string and cue are rebuilt.
			SelectAllSearchOptions();
				
			if(existingItems.Count > 0)
			{
				m_items.SetSelectedFrom(existingItems);
				SetSelectedSearchOption();
				SetCueSearchPropertyName();
			}
		}
		
		void SetCueSearchPropertyName(string text)
		{
			// E.g. with the flag on and text "Name", the cue is the Search string, a space and
			// "Name"; with the flag off it is just the Search string.
			string cue = StringsBiz.Search;
				
			if(m_showPropertyNameInCueSearch == true)
			{
				if(string.IsNullOrEmpty(text) == true)
					text = StringsBiz.NoneBrackets;
					
				cue += " " + text;
			}
			Cue = cue;
		}
		
		void SetCueSearchPropertyName()
		{
			int selectedCount = m_items.SelectedCount;
			
			// Zero selected shows the none text, one shows its name, all show the All text, and
			// any other count shows Multiple; e.g. two of three gives Multiple.
			if(selectedCount == 0)
			{
				SetCueSearchPropertyName(StringsBiz.NoneBrackets);
			}
			else if(selectedCount == 1)
			{
				string text = SelectedSearchOptionDisplay;
				SetCueSearchPropertyName(text);
			}
			else if(selectedCount > 1)
			{
				if(selectedCount == m_items.Count)
					SetCueSearchPropertyName(StringsBiz.All);								
				else
					SetCueSearchPropertyName(StringsBiz.Multiple);
			}
		}
		
		[DefaultValue(true)]
		public bool ShowPropertyNameInCueSearch
		{
			get {return m_showPropertyNameInCueSearch;}
			set
			{
				// An unchanged value returns early, so the cue is rebuilt only on a real change.
				if(m_showPropertyNameInCueSearch == value)
					return;
				m_showPropertyNameInCueSearch = value;
				SetCueSearchPropertyName();
			}
		}
		
		public void HideSearchOptionsButton()
		{			
			btnMenu.Visible = false;			
		}
		
		public bool IsTextBoxFocused {get{return txtSearch.Focused;}}
		
		void IHasCtlSelectableStrings.OnSelectableStringsChanged(SelectableStrings selectableStrings)
		{
			// Copies the ticks from the edited copy. SetSelectedSearchOption already refilters,
			// and the final call refreshes the icons and raises TextChanged.
			m_items.SetSelectedFrom(selectableStrings);
			SetSelectedSearchOption();
			SetCueSearchPropertyName();
			OnTextChanged(null, EventArgs.Empty);
		}
		
		SelectableStrings IHasCtlSelectableStrings.GetSelectableStrings()
		{
			// Returns a copy, so the menu's edits reach m_items only through
			// OnSelectableStringsChanged on OK.
			return m_items.Clone();
		}		

		void OnSearchBoxEnter(object sender, EventArgs e)
		{
			// Entering and leaving refresh the clear and search icons.
			SetDisplayStyle();
		}
		
		void OnSearchBoxLeave(object sender, EventArgs e)
		{
			SetDisplayStyle();
		}
	}
}
