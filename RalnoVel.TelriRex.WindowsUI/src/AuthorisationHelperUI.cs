using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// The user side of the authorisations (roles that may view, create, edit or delete) of
	/// projects, document collections and email boxes: screens edit only what the operator may
	/// edit, and deleting or adding tells what the operator may not do.
	/// </summary>
	public static class AuthorisationHelperUI
	{
		/// <summary>
		/// The controls can be used only when the object may be edited (IAuthorisationCanEdit);
		/// an object without authorisations may always be edited.
		/// </summary>
		public static void ApplyCanEdit(object obj, params Control[] controls)
		{
			bool canEdit = !(obj is IAuthorisationCanEdit authorisation) || authorisation.CanEdit;
			foreach (var control in controls)
				if (control != null) control.Enabled = canEdit;
		}

		/// <summary>
		/// Tells that nothing may be added to the owner (a document collection or email box).
		/// </summary>
		public static void ShowNotAuthorisedToAddMessageBox(string instructionText, object owner)
		{
			FormMessage.ShowError(instructionText, StringsCtb.Authorisations, owner?.ToString());
		}

		/// <summary>
		/// Splits the selected rows of the grid into those the operator may delete and those not
		/// (IAuthorisationCanDelete; rows without authorisations may be deleted), and tells which
		/// may not. False when none may be deleted.
		/// </summary>
		public static bool ShowNotAuthorisedToDeleteMessageBox<T>(DataGridView grid, out T[] canDelete, out T[] cannotDelete)
		{
			T[] items = grid.GetSelectedDataBoundItems<T>();
			canDelete = items.Where(item => !(item is IAuthorisationCanDelete a) || a.CanDelete).ToArray();
			cannotDelete = items.Except(canDelete).ToArray();
			if (cannotDelete.Length > 0)
			{
				FormMessage.ShowError("You are not authorised to delete:", StringsCtb.Authorisations,
					string.Join(Environment.NewLine, cannotDelete.Select(item => item.ToString())));
			}
			return canDelete.Length > 0;
		}

		/// <summary>
		/// As ShowNotAuthorisedToDeleteMessageBox, then asks to confirm the deletion of the rows
		/// that may be deleted. False when nothing is to be deleted.
		/// </summary>
		public static bool ShowConfirmDeleteMessageBox<T>(DataGridView grid, out T[] canDelete, out T[] cannotDelete)
		{
			if (!ShowNotAuthorisedToDeleteMessageBox(grid, out canDelete, out cannotDelete)) return false;
			return UIHelper.ShowConfirmDeleteMessageBox<T>(canDelete);
		}
	}
}
