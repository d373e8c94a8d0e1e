using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;

namespace Dravidor.Cooperative.WindowsUI
{
	public static partial class CoUIHelper
	{
		/// <summary>
		/// Lets the user choose a generic class: among genericClassIds, or among all when null.
		/// With autoSelectSingle a single candidate is chosen without asking. Null when cancelled
		/// or there is none.
		/// </summary>
		public static GenericClassInfo SelectGenericClass(bool autoSelectSingle, IWin32Window owner, Guid[] genericClassIds, string caption)
		{
			GenericClassList list;
			try
			{
				list = GenericClassList.GetList();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				return null;
			}
			var candidates = list.Where(c => genericClassIds == null || genericClassIds.Contains(c.Id)).ToArray();
			if (candidates.Length == 0) return null;
			if (autoSelectSingle && candidates.Length == 1) return candidates[0];
			using (var form = new FormGenericClassSelect(candidates))
			{
				if (!string.IsNullOrEmpty(caption)) form.Text = caption;
				if (form.ShowDialog(owner) != DialogResult.OK) return null;
				return form.Selected;
			}
		}

		/// <summary>
		/// The choices of a combo box column that holds the id of an item: first an empty one (none
		/// chosen, Guid.Empty), then the items (shown as their ToString).
		/// </summary>
		internal static DisplayValueItems NewIdDisplayValueItems(IEnumerable<IHasId> items)
		{
			var list = new DisplayValueItems();
			list.Add(string.Empty, Guid.Empty);
			foreach (var item in items)
				list.Add(item.ToString(), item.Id);
			return list;
		}

		/// <summary>
		/// Lets the user choose any generic class and fetches it with its properties; null when
		/// cancelled or it cannot be fetched (the error is shown).
		/// </summary>
		public static GenericClass SelectAndTryLoadGenericClass(IWin32Window owner)
		{
			var info = SelectGenericClass(false, owner, null, null);
			if (info == null) return null;
			try
			{
				return GenericClass.GetGenericClass(info.Id);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				return null;
			}
		}
	}
}
