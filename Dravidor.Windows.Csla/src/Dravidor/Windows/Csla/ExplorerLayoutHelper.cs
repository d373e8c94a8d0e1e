/*
 * Switches an explorer-style form between a wide and a compact layout as it is resized. The
 * constructor records the original paddings, the button panel and search box heights, and the
 * minimum width that fits the buttons and search box side by side. On each Resize the form width
 * is compared with that minimum: a narrower form loses its paddings, hides the footer and stacks
 * the search box under the buttons, while a wider one gets the recorded values back.
 */
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public class ExplorerLayoutHelper
	{
		private Form form;
		private Panel pnlTop;
		private Panel pnlButtonsLeft;
		private Panel pnlButtonsRight;
		private Panel pnlGrid;
		private Panel pnlMain;
		private DataGridView grid;
		private SearchBox searchBox;
		private GridFooter gridFooter;

		private Padding m_formPadding;

		private Padding m_pnlTopPadding;
		private Padding m_pnlGridPadding;
		private Padding m_pnlMainPadding;

		private int m_pnlButtonsHeight;
		private int m_searchBoxHeight;

		private int m_minWidthForHorizontalLayout = -1;

		public ExplorerLayoutHelper(Form form, Panel pnlTop, Panel pnlButtonsLeft, Panel pnlGrid, DataGridView grid, SearchBox searchBox, Panel pnlButtonsRight = null, Panel pnlMain = null, GridFooter gridFooter = null)
		{
			this.form = form;
			this.pnlTop = pnlTop;
			this.pnlButtonsLeft = pnlButtonsLeft;
			this.pnlGrid = pnlGrid;
			this.grid = grid;
			this.searchBox = searchBox;
			this.pnlButtonsRight = pnlButtonsRight;
			this.pnlMain = pnlMain;
			this.gridFooter = gridFooter;

			m_formPadding = form.Padding;
			m_pnlTopPadding = pnlTop.Padding;
			m_pnlGridPadding = pnlGrid.Padding;
			if (pnlMain != null) m_pnlMainPadding = pnlMain.Padding;

			// Sum of the horizontal paddings plus the button and search box widths: form padding 8
			// per side, main 0, top 4, buttons 300 and search 200 give 524. Without pnlMain its
			// padding stays zero.
			m_minWidthForHorizontalLayout =
				m_formPadding.Left + m_pnlMainPadding.Left +
				m_pnlTopPadding.Left + pnlButtonsLeft.Width + searchBox.Width +
				m_pnlTopPadding.Right + m_pnlMainPadding.Right + m_formPadding.Right;

			m_pnlButtonsHeight = pnlButtonsLeft.Height;
			m_searchBoxHeight = searchBox.Height;

			form.Resize += OnFormResize;

			if (pnlButtonsRight != null) m_minWidthForHorizontalLayout += pnlButtonsRight.Width;
		}

		private void OnFormResize(object sender, System.EventArgs e)
		{
			if (m_minWidthForHorizontalLayout < 0) return;

			// The wide branch reapplies the recorded values, so both branches must set the same
			// properties or the layout will not return fully to its original state.
			if (form.Width < m_minWidthForHorizontalLayout)
			{
				form.Padding = new Padding();
				pnlGrid.Padding = new Padding();

				pnlTop.Padding = new Padding();
				pnlTop.Height = m_pnlButtonsHeight + m_searchBoxHeight;

				grid.BorderStyle = BorderStyle.None;
				searchBox.Dock = DockStyle.Bottom;
				if (pnlMain != null) pnlMain.Padding = new Padding();

				if (gridFooter != null) gridFooter.Visible = false;
				searchBox.SetBorderLeftAndRight(0);
			}
			else
			{
				form.Padding = m_formPadding;
				pnlGrid.Padding = m_pnlGridPadding;

				pnlTop.Padding = m_pnlTopPadding;
				pnlTop.Height = m_pnlTopPadding.Top + m_pnlButtonsHeight;

				grid.BorderStyle = BorderStyle.FixedSingle;
				searchBox.Dock = DockStyle.Right;
				if (pnlMain != null) pnlMain.Padding = m_pnlMainPadding;

				if (gridFooter != null) gridFooter.Visible = true;
				searchBox.SetBorderLeftAndRight(1);
			}
		}
	}
}
