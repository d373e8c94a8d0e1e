/*
 * Shows three counts under a grid: a total set by the caller, the number of items in an attached
 * BindingSource, and the number of selected rows in an attached DataGridView. Setting Total, the
 * source's CurrentItemChanged event and the grid's SelectionChanged event all run SetLabelText,
 * which rewrites every label it can. The displayed and selected labels change only while their
 * source is attached; otherwise they keep their previous text. Three optional border lines can
 * also be shown or hidden.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
	public partial class GridFooter : UserControlBase
	{
		#region fields

		/// <summary>
		/// Nothing here computes the total; it changes only when a caller sets Total.
		/// </summary>
		private int m_total = 0;
		private BindingSource bindList = null;
		private DataGridView m_dataGridView = null;

		#endregion

		public GridFooter()
		{
			InitializeComponent();
		}

		#region properties

		[Browsable(false)]
		public int Total
		{
			// Refreshes all three labels, not just the total one.
			set
			{
				m_total = value;
				SetLabelText();
			}
			get { return m_total; }
		}

		[DefaultValue(null)]
		public BindingSource BindingSource
		{
			get { return bindList; }
			// Unhooks the previous source first so it stops updating this footer. Assigning does
			// not refresh the labels; that waits for the next event or Total change.
			set
			{
				if (bindList != null) bindList.CurrentItemChanged -= OnBindCurrentItemChanged;
				bindList = value;
				if (bindList != null) bindList.CurrentItemChanged += OnBindCurrentItemChanged;
			}
		}

		[DefaultValue(false)]
		public bool IsBorderLeftVisible
		{
			set { lblLineLeft.Visible = value; }
			get { return lblLineLeft.Visible; }
		}

		[DefaultValue(false)]
		public bool IsBorderRightVisible
		{
			set { lblLineRight.Visible = value; }
			get { return lblLineRight.Visible; }
		}

		[DefaultValue(false)]
		public bool IsBorderBottomVisible
		{
			set { lblLineBottom.Visible = value; }
			get { return lblLineBottom.Visible; }
		}

		[DefaultValue(3)]
		public int TotalPaddingLeft
		{
			set
			{
				// Negative values are ignored without error, and only the left padding changes:
				// with the default (3,4,0,0), setting 10 gives (10,4,0,0).
				if (value < 0) return;
				Padding p = lblTotal.Padding;
				lblTotal.Padding = new Padding(value, p.Top, p.Right, p.Bottom);
			}
			get { return lblTotal.Padding.Left; }
		}

		#endregion
		#region event: OnBindCurrentItemChanged

		void OnBindCurrentItemChanged(object sender, EventArgs e)
		{
			SetLabelText();
		}

		#endregion

		[DefaultValue(null)]
		public DataGridView DataGridView
		{
			get { return m_dataGridView; }
			set
			{
				if (m_dataGridView != null) m_dataGridView.SelectionChanged -= OnDataGridViewSelectionChanged;
				m_dataGridView = value;
				if (m_dataGridView != null) m_dataGridView.SelectionChanged += OnDataGridViewSelectionChanged;
			}
		}

		#region event: OnDataGridViewSelectionChanged

		void OnDataGridViewSelectionChanged(object sender, EventArgs e)
		{
			SetLabelText();
		}

		#endregion

		#region private methods

		/// <summary>
		/// Only exactly 1 takes the singular forms, so 0 and 5 both use the plural: a total of 0
		/// gives "0 " plus the lowercased plural word. SelectedRows counts whole selected rows
		/// only, not individually selected cells.
		/// </summary>
		private void SetLabelText()
		{
			if (m_total == 1) lblTotal.Text = "1 " + StringsBiz.Item.ToLower();
			else lblTotal.Text = m_total.ToString() + " " + StringsBiz.Items.ToLower();
			if (bindList != null)
			{
				string s = StringsWin.ItemDisplayed1;
				if (bindList.Count != 1) s = string.Format(StringsWin.ItemsDisplayedX, bindList.Count);
				lblDisplayed.Text = s;
			}
			if (m_dataGridView != null)
			{
				string s = StringsWin.ItemSelected1;
				int iCount = m_dataGridView.SelectedRows.Count;
				if (iCount != 1) s = string.Format(StringsWin.ItemsSelectedX, iCount);
				lblSelected.Text = s;
			}
		}

		#endregion
	}
}
