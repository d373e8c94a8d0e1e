/*
 * Makes a DataGridView read-only, borderless and unselectable-looking, with cells, headers and
 * selection all taking the parent's background colour. The constructor applies the look, and the
 * redeclared properties give the designer matching defaults. The colour styles are reapplied
 * whenever the control gets a parent or the parent's BackColor changes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace Dravidor.Windows
{
	/// <summary>
	/// Simple grid - a DataGridView modified to look as close as possible
	/// to a simple label.  Simply drop onto a Panel and remove border,
	/// and it becomes invisible except for the text set to into its cells.
	/// </summary>
	public class GridSimple : DataGridView
	{
		/// <summary>
		/// Each value set here has a matching DefaultValue on a redeclared property below, so the
		/// designer does not write these values out.
		/// </summary>
		public GridSimple() : base()
		{
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToOrderColumns = false;
			AllowUserToResizeColumns = false;
			AllowUserToResizeRows = false;
			BackgroundColor = SystemColors.Control;
			BorderStyle = BorderStyle.None;
			CellBorderStyle = DataGridViewCellBorderStyle.None;
			ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			EnableHeadersVisualStyles = false;
			MultiSelect = false;
			ReadOnly = true;
			RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			RowHeadersVisible = false;
			ScrollBars = ScrollBars.None;
		}

		#region Overrides
		protected override void OnHandleCreated(EventArgs e)
		{
			DataGridViewHeaderCell topLeftCell = TopLeftHeaderCell;
			base.OnHandleCreated (e);
		}

		/// <summary>
		/// Only a FixedSingle border is drawn, as a flat ControlDark rectangle over the base
		/// painting.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (BorderStyle == BorderStyle.FixedSingle)
				ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
					SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}

		/// <summary>
		/// Styles are applied only once a parent exists, because SetGridCellStyles reads
		/// Parent.BackColor.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged (e);
			if (Parent != null) {
				SetGridCellStyles();
			}
		}

		/// <summary>
		/// Keeps the grid matching its parent when the parent's colour changes later.
		/// </summary>
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged(e);
			SetGridCellStyles();
		}
		#endregion

		/// <summary>
		/// Alpha is forced to 255: a parent colour of alpha 128 with RGB (240, 240, 240) becomes
		/// the opaque (240, 240, 240). Selection colours equal the normal ones, so selecting a cell
		/// leaves it looking unchanged.
		/// </summary>
		private void SetGridCellStyles()
		{
			Color backColor = Parent.BackColor;
			if (backColor.A != 255)
				backColor = Color.FromArgb(backColor.R, backColor.G, backColor.B);
			BackgroundColor = backColor;

			DataGridViewCellStyle style = DefaultCellStyle;
			style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			style.BackColor = backColor;
			style.ForeColor = SystemColors.ControlText;
			style.SelectionBackColor = backColor;
			style.SelectionForeColor = SystemColors.ControlText;
			style.WrapMode = DataGridViewTriState.False;

			style = ColumnHeadersDefaultCellStyle;
			style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			style.BackColor = backColor;
			// Header text uses GrayText while cell text uses ControlText.
			style.ForeColor = SystemColors.GrayText;
			style.WrapMode = DataGridViewTriState.False;

			// Cleared so no row or alternating-row style overrides the DefaultCellStyle colours
			// set above.
			RowsDefaultCellStyle = null;
			AlternatingRowsDefaultCellStyle = null;
		}

		#region Properties
		/// <summary>
		/// Each redeclaration below only adds a DefaultValue matching the constructor; get and set
		/// pass straight to DataGridView.
		/// </summary>
		[DefaultValue(false)]
		public new bool AllowUserToAddRows
		{
			get { return base.AllowUserToAddRows; }
			set { base.AllowUserToAddRows = value; }
		}

		[DefaultValue(false)]
		public new bool AllowUserToDeleteRows
		{
			get { return base.AllowUserToDeleteRows; }
			set { base.AllowUserToDeleteRows = value; }
		}

		[DefaultValue(false)]
		public new bool AllowUserToOrderColumns
		{
			get { return base.AllowUserToOrderColumns; }
			set { base.AllowUserToOrderColumns = value; }
		}

		[DefaultValue(false)]
		public new bool AllowUserToResizeColumns
		{
			get { return base.AllowUserToResizeColumns; }
			set { base.AllowUserToResizeColumns = value; }
		}

		[DefaultValue(false)]
		public new bool AllowUserToResizeRows
		{
			get { return base.AllowUserToResizeRows; }
			set { base.AllowUserToResizeRows = value; }
		}

		[DefaultValue(typeof(Color), "Control")]
		public new Color BackgroundColor
		{
			get { return base.BackgroundColor; }
			set { base.BackgroundColor = value; }
		}

		/// <summary>
		/// The default None shows no border; only FixedSingle triggers the custom border in
		/// OnPaint.
		/// </summary>
		[DefaultValue(BorderStyle.None)]
		public new BorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}

		[DefaultValue(DataGridViewCellBorderStyle.None)]
		public new DataGridViewCellBorderStyle CellBorderStyle
		{
			get { return base.CellBorderStyle; }
			set { base.CellBorderStyle = value; }
		}

		[DefaultValue(DataGridViewHeaderBorderStyle.None)]
		public new DataGridViewHeaderBorderStyle ColumnHeadersBorderStyle
		{
			get { return base.ColumnHeadersBorderStyle; }
			set { base.ColumnHeadersBorderStyle = value; }
		}

		[DefaultValue(DataGridViewColumnHeadersHeightSizeMode.AutoSize)]
		public new DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode
		{
			get { return base.ColumnHeadersHeightSizeMode; }
			set { base.ColumnHeadersHeightSizeMode = value; }
		}

		[DefaultValue(false)]
		public new bool EnableHeadersVisualStyles
		{
			get { return base.EnableHeadersVisualStyles; }
			set { base.EnableHeadersVisualStyles = value; }
		}

		[DefaultValue(false)]
		public new bool MultiSelect
		{
			get { return base.MultiSelect; }
			set { base.MultiSelect = value; }
		}

		[DefaultValue(true)]
		public new bool ReadOnly
		{
			get { return base.ReadOnly; }
			set { base.ReadOnly = value; }
		}

		[DefaultValue(DataGridViewHeaderBorderStyle.None)]
		public new DataGridViewHeaderBorderStyle RowHeadersBorderStyle
		{
			get { return base.RowHeadersBorderStyle; }
			set { base.RowHeadersBorderStyle = value; }
		}

		[DefaultValue(false)]
		public new bool RowHeadersVisible
		{
			get { return base.RowHeadersVisible; }
			set { base.RowHeadersVisible = value; }
		}

		[DefaultValue(ScrollBars.None)]
		public new ScrollBars ScrollBars
		{
			get { return base.ScrollBars; }
			set { base.ScrollBars = value; }
		}
		#endregion
	}
}
