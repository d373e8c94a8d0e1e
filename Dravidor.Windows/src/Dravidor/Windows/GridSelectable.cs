/*
 * Adds a "show selected items only" toggle to a grid whose rows come from a filterable list, plus
 * an optional background colour for the disabled state. The F4 context-menu item's Checked state
 * drives the toggle: every change to it runs RefreshFilter, which applies or removes the filter on
 * Filter and copies the state to an optional linked check box, whose own changes flow back to the
 * menu. The count of selected items, found by walking Filter.SourceList, is added to the menu text
 * and to the check box's text or tooltip. The menu item exists only after SetDefaults has run, so
 * every member that uses it depends on that.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Business;


namespace Dravidor.Windows
{
	public interface IShowSelectedItemsOnly
	{
		ToolStripMenuItem MenuShowSelectedItemsOnly { get; }
	}

	[ToolboxBitmap(typeof(DataGridView))]
	public partial class GridSelectable : GridSelectableBase, IShowSelectedItemsOnly
	{
		#region ContextMenuStrip

		public ToolStripMenuItem MenuShowSelectedItemsOnly { get; private set; }
		public ToolStripItem Separator2 { get; private set; }

		#endregion

		#region Filter

		/// <summary>
		/// Hidden from designer serialization because it is set at run time, usually by
		/// CreateFilter. While it is null the toggle does nothing, the count is -1 and the menu
		/// item is hidden.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IFilterable Filter { set; get; }

		#endregion
		#region DisabledColor

		private Color m_disabledColor = Color.Empty;
		/// <summary>
		/// Holds the background saved while the disabled colour is shown; empty means nothing is
		/// saved.
		/// </summary>
		private Color m_enabledBackgroundColor = Color.Empty;

		/// <summary>
		/// The background the grid shows while it (or its parent) is disabled, e.g. the form's
		/// colour; empty keeps the normal background.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		public Color DisabledColor
		{
			get => m_disabledColor;
			set
			{
				m_disabledColor = value;
				SetBackgroundColorForEnabled();
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			SetBackgroundColorForEnabled();
		}

		/// <summary>
		/// Saves the background only once, so repeated calls while disabled never save the disabled
		/// colour. Example: White background, DisabledColor Control, disable: White is saved and
		/// Control is shown; set DisabledColor to Gray: Gray is shown and White stays saved;
		/// enable: White is restored and the saved value is cleared.
		/// </summary>
		private void SetBackgroundColorForEnabled()
		{
			bool useDisabledColor = !Enabled && !m_disabledColor.IsEmpty;
			if (useDisabledColor)
			{
				if (m_enabledBackgroundColor.IsEmpty) m_enabledBackgroundColor = BackgroundColor;
				BackgroundColor = m_disabledColor;
			}
			else if (!m_enabledBackgroundColor.IsEmpty)
			{
				BackgroundColor = m_enabledBackgroundColor;
				m_enabledBackgroundColor = Color.Empty;
			}
		}

		#endregion
		#region fields

		private CheckBox m_chkShowSelectedItemsOnly = null;
		private bool m_useShortShowSelectedItemsOnlyText = false;
		private ToolTip m_toolTip = null;
		/// <summary>
		/// Caches the menu's base text the first time it is needed so the count suffix is not
		/// appended again and again.
		/// </summary>
		private string m_showSelectedItemsOnlyText = null;

		#endregion
		#region constructor

		public GridSelectable()
		{
		}

		#endregion
		#region protected methods

		/// <summary>
		/// CheckStateChanged also fires for changes made in code, so every assignment to Checked in
		/// this class ends in RefreshFilter.
		/// </summary>
		protected override void SetDefaults()
		{
			base.SetDefaults();
			MenuShowSelectedItemsOnly = new ToolStripMenuItem(StringsWin.ShowSelectedItemsOnly);
			MenuShowSelectedItemsOnly.CheckOnClick = true;
			MenuShowSelectedItemsOnly.Name = "menuShowSelectedItemsOnly";
			MenuShowSelectedItemsOnly.ShortcutKeys = Keys.F4;
			MenuShowSelectedItemsOnly.CheckStateChanged += OnShowSelectedItemsOnlyChanged;
			Separator2 = menu.Items.Add("-");
			menu.Items.Add(MenuShowSelectedItemsOnly);
		}

		/// <summary>
		/// Filter is cleared before unchecking, so that change does not touch the old list. The
		/// previous state is then restored against the new list. The final call covers the
		/// unchecked case as well: it removes any filter and keeps the linked box in step.
		/// </summary>
		public FilterableBindingList<T> CreateFilter<T>(IList<T> list)
		{
			Filter = null;
			bool b = MenuShowSelectedItemsOnly.Checked;
			MenuShowSelectedItemsOnly.Checked = false;
			FilterableBindingList<T> filter = new FilterableBindingList<T>(list);
			filter.FilterMethod = SelectableFilter.FilterSelected;
			Filter = filter;
			if (b) MenuShowSelectedItemsOnly.Checked = true;
			OnShowSelectedItemsOnlyChanged();
			return filter;
		}

		protected override void OnSetAll(bool value)
		{
			base.OnSetAll(value);
			// Turning the toggle off removes the filter through the CheckStateChanged handler.
			if (!value) MenuShowSelectedItemsOnly.Checked = false;
		}

		#endregion
		#region methods

		/// <summary>
		/// The box must not be null. Removing the handler before adding it keeps one subscription
		/// when the same box is linked twice.
		/// </summary>
		public void SetChkShowSelectedItemsOnly(CheckBox chkShowCheckedItemsOnly, bool useShortText = false, ToolTip toolTip = null)
		{
			m_chkShowSelectedItemsOnly = chkShowCheckedItemsOnly;
			m_useShortShowSelectedItemsOnlyText = useShortText;
			m_toolTip = toolTip;
			m_chkShowSelectedItemsOnly.CheckedChanged -= OnChkShowSelectedItemsOnlyCheckedChanged;
			m_chkShowSelectedItemsOnly.CheckedChanged += OnChkShowSelectedItemsOnlyCheckedChanged;
			MenuShowSelectedItemsOnly.Checked = m_chkShowSelectedItemsOnly.Checked;
		}

		private void OnChkShowSelectedItemsOnlyCheckedChanged(object sender, EventArgs e)
		{
			// Stops the loop: RefreshFilter writes back to the box, which raises CheckedChanged
			// again with equal states.
			if (m_chkShowSelectedItemsOnly.Checked == MenuShowSelectedItemsOnly.Checked) return;
			MenuShowSelectedItemsOnly.Checked = m_chkShowSelectedItemsOnly.Checked;
		}

		public void UpdateShowSelectedItemsOnlyText()
		{
			SetShowSelectedItemsOnlyText();
		}

		public void ToggleShowSelectedItemsOnly()
		{
			MenuShowSelectedItemsOnly.Checked = !MenuShowSelectedItemsOnly.Checked;
		}

		#endregion
		#region event: OnShowSelectedItemsOnlyChanged

		void OnShowSelectedItemsOnlyChanged(object sender, EventArgs e)
		{
			OnShowSelectedItemsOnlyChanged();
		}

		void OnShowSelectedItemsOnlyChanged()
		{
			RefreshFilter();
		}

		public void RefreshFilter()
		{
			if (Filter == null) return;
			if (MenuShowSelectedItemsOnly.Checked) Filter.ApplyFilter(string.Empty, true);
			else Filter.RemoveFilter();
			// Keeps the box in step with changes from any source: menu click, F4,
			// ToggleShowSelectedItemsOnly or OnSetAll.
			if (m_chkShowSelectedItemsOnly != null) m_chkShowSelectedItemsOnly.Checked = MenuShowSelectedItemsOnly.Checked;
		}

		#endregion
		/// <summary>
		/// With base text T and 3 selected, the menu reads "T (3)". With a tooltip, the full menu
		/// text goes to the tooltip and the box's own text is left alone.
		/// </summary>
		private void SetShowSelectedItemsOnlyText()
		{
			if (m_showSelectedItemsOnlyText == null) m_showSelectedItemsOnlyText = MenuShowSelectedItemsOnly.Text;
			int i = SelectedItemsCount;
			if (i >= 0) MenuShowSelectedItemsOnly.Text = m_showSelectedItemsOnlyText + " (" + i.ToString() + ")";
			if (m_chkShowSelectedItemsOnly != null)
			{
				if (m_toolTip != null) m_toolTip.SetToolTip(m_chkShowSelectedItemsOnly, MenuShowSelectedItemsOnly.Text);
				else
				{
					if (m_useShortShowSelectedItemsOnlyText) m_chkShowSelectedItemsOnly.Text = i.ToString();
					else m_chkShowSelectedItemsOnly.Text = MenuShowSelectedItemsOnly.Text;
				}
			}
		}

		/// <summary>
		/// Counts over the whole SourceList, not only the rows shown, and skips items that are not
		/// ISelectable. It returns -1 when there is no filter.
		/// </summary>
		private int SelectedItemsCount
		{
			get
			{
				if (Filter == null) return -1;
				int i = 0;
				foreach (object o in Filter.SourceList)
				{
					ISelectable item = o as ISelectable;
					if (item != null)
					{
						if (item.Selected) ++i;
					}
				}
				return i;
			}
		}

		protected override void OnMenuOpening()
		{
			base.OnMenuOpening();
			// Without a filter the toggle has nothing to act on, so it and its separator are
			// hidden. Otherwise the count is refreshed before the menu shows.
			if (Filter == null)
			{
				Separator2.Visible = false;
				MenuShowSelectedItemsOnly.Visible = false;
			}
			else SetShowSelectedItemsOnlyText();
		}

		protected override void OnSelectableChanged()
		{
			// Reapplies the filter so the shown rows follow tick changes. Nothing is applied
			// while no filter has been created.
			if (MenuShowSelectedItemsOnly.Checked && Filter != null) Filter.ApplyFilter(string.Empty, true);
			// The text is refreshed on each tick only when a box is linked; otherwise the menu
			// text is refreshed when the menu opens.
			if (m_chkShowSelectedItemsOnly != null) SetShowSelectedItemsOnlyText();
			base.OnSelectableChanged();
		}
	}
}
