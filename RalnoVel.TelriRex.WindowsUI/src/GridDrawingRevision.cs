/*
 * Builds read-only DataGridView columns bound to DrawingRevision properties, with one public
 * helper per property. Each helper picks a property descriptor and passes it to one of two
 * builders. The text-box builder takes an optional header and tooltip. The check-box builder uses
 * a disabled check-box column with automatic sorting. Both builders add the column to the grid
 * straight away and return it, so the order in which callers invoke the helpers sets the
 * left-to-right column order.
 */
using System.Windows.Forms;
using Csla.Core;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI {

	public static class GridDrawingRevision {

		/// <summary>
		/// Uses the property's FriendlyName as the header and sets no tooltip.
		/// </summary>
		static DataGridViewTextBoxColumn AddTextBoxColumn(DataGridView grid,
		IPropertyInfo property) {
			return AddTextBoxColumn(grid, property, property.FriendlyName, null);
		}

		static DataGridViewTextBoxColumn AddTextBoxColumn(DataGridView grid,
		IPropertyInfo property, string toolTipText) {
			return AddTextBoxColumn(grid, property, property.FriendlyName,
				toolTipText);
		}

		/// <summary>
		/// Every text-box column is built here, so the sizing, binding and read-only settings stay
		/// the same across all of them.
		/// </summary>
		static DataGridViewTextBoxColumn AddTextBoxColumn(DataGridView grid,
		IPropertyInfo property, string headerText, string toolTipText) {
			var c = new DataGridViewTextBoxColumn();

			// AllCells sizes the column to fit its header and every cell value, not only the rows
			// that are visible.
			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			c.DataPropertyName = property.Name;
			c.HeaderText = headerText;
			// The name is "col" plus the property name, so a property named Notes gives
			// "colNotes". Code that looks columns up by name depends on this pattern.
			c.Name = "col" + property.Name;
			c.ReadOnly = true;
			c.ToolTipText = toolTipText;

			grid.Columns.Add(c);

			return c;
		}

		/// <summary>
		/// Unlike the text-box builder, this sets SortMode to Automatic so the user can sort by
		/// clicking the header. The header is always the FriendlyName, and no tooltip is set.
		/// </summary>
		public static DataGridViewCheckBoxDisabledColumn AddCheckBoxColumn(
		DataGridView grid, IPropertyInfo property) {
			var c = new DataGridViewCheckBoxDisabledColumn();

			c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			c.DataPropertyName = property.Name;
			c.HeaderText = property.FriendlyName;
			c.Name = "col" + property.Name;
			c.ReadOnly = true;
			c.SortMode = DataGridViewColumnSortMode.Automatic;

			grid.Columns.Add(c);

			return c;
		}

		/// <summary>
		/// Shows a short header and puts the full wording in the tooltip. The same header text is
		/// used for the revision column in GridDrawingRevisionRelatedFile.
		/// </summary>
		public static DataGridViewTextBoxColumn AddColCode(DataGridView grid) {
			return AddTextBoxColumn(grid, DrawingRevision.CodeProperty,
				StringsCtb.Rev, StringsCtb.RevisionCode);
		}

		/// <summary>
		/// Follows the same pattern as AddColCode: a short header, with the full wording as the
		/// tooltip.
		/// </summary>
		public static DataGridViewTextBoxColumn AddColAlternativeCode(
		DataGridView grid) {
			return AddTextBoxColumn(grid,
				DrawingRevision.AlternativeCodeProperty, StringsCtb.AltRev,
				StringsCtb.AlternativeRevisionCode);
		}

		public static DataGridViewCheckBoxDisabledColumn AddColAsBuilt(
		DataGridView grid) {
			return AddCheckBoxColumn(grid, DrawingRevision.AsBuiltProperty);
		}

		public static DataGridViewCheckBoxDisabledColumn AddColIsRedundant(
		DataGridView grid) {
			return AddCheckBoxColumn(grid, DrawingRevision.IsRedundantProperty);
		}

		public static DataGridViewCheckBoxDisabledColumn AddColIsSuppressed(
		DataGridView grid) {
			return AddCheckBoxColumn(grid, DrawingRevision.IsPublicIssueProperty);
		}

		public static DataGridViewTextBoxColumn AddColStatus(DataGridView grid) {
			return AddTextBoxColumn(grid, DrawingRevision.StatusProperty);
		}

		public static DataGridViewTextBoxColumn AddColDescription(
		DataGridView grid) {
			return AddTextBoxColumn(grid, DrawingRevision.DescriptionProperty);
		}

		public static DataGridViewTextBoxColumn AddColIssueDrawnBy(
		DataGridView grid) {
			return AddTextBoxColumn(grid, DrawingRevision.IssueDrawnByProperty);
		}

		public static DataGridViewTextBoxColumn AddColIssueCheckedBy(
		DataGridView grid) {
			return AddTextBoxColumn(grid, DrawingRevision.IssueCheckedByProperty);
		}

		public static DataGridViewTextBoxColumn AddColIssueApprovedBy(
		DataGridView grid) {
			return AddTextBoxColumn(grid, DrawingRevision.IssueApprovedByProperty);
		}

		public static DataGridViewTextBoxColumn AddColIssueVerifiedBy(
		DataGridView grid) {
			return AddTextBoxColumn(grid, DrawingRevision.IssueVerifiedByProperty);
		}

		public static DataGridViewTextBoxColumn AddColDate(DataGridView grid) {
			return AddTextBoxColumn(grid, DrawingRevision.DateProperty);
		}

		public static DataGridViewTextBoxColumn AddColTags(DataGridView grid) {
			return AddTextBoxColumn(grid, DrawingRevision.TagsProperty);
		}

		public static DataGridViewTextBoxColumn AddColNotes(DataGridView grid) {
			return AddTextBoxColumn(grid, DrawingRevision.NotesProperty);
		}

		/// <summary>
		/// The Id column is read-only and sized like the others, with its FriendlyName as the
		/// header.
		/// </summary>
		public static DataGridViewTextBoxColumn AddColId(DataGridView grid) {
			return AddTextBoxColumn(grid, DrawingRevision.IdProperty);
		}

	}
}
