/*
 * Holds an editable child list of pay sheet option items and builds it through the CSLA data
 * portal: empty, from an array of DTOs, or as a copy of another list. Rows from AddNewCore and
 * from copying are created as children, so they are saved with their parent. Both lookup methods
 * scan in list order and return the first match, or null when none matches.
 */
using System;
using System.Data.Common;
using Csla;
using Csla.Rules.CommonRules;
using Csla.Serialization;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Reports
{
  #region MaterialListPaySheetOptionItems

  [Serializable]
  public class MaterialListPaySheetOptionItems : CoreBusinessListBase<MaterialListPaySheetOptionItems, MaterialListPaySheetOptionItem>
  {
    protected override object AddNewCore()
    {
      var item = DataPortal.CreateChild<MaterialListPaySheetOptionItem>();
      Add(item);
      return item;
    }
    public void CopyFrom(MaterialListPaySheetOptionItems items)
    {
      // Existing rows are cleared first, so the list ends up holding only the copied items.
      Clear();
      foreach (var item in items)
      {
        // Each source item goes to the child create call instead of being added directly, so the
        // source list keeps its own objects.
        var clonedItem = DataPortal.CreateChild<MaterialListPaySheetOptionItem>(item);
        Add(clonedItem);
      }
    }
    public MaterialListPaySheetOptionItem GetKeywordAndKilogramsPerMetreMatch(string description, double? kilogramsPerMetre)
    {
      foreach (var item in this)
      {
        // If several items match, the earliest one in the list wins.
        if (item.IsKeywordAndKilogramsPerMetreMatch(description, kilogramsPerMetre)) return item;
      }
      return null;
    }
    public MaterialListPaySheetOptionItem GetNoKeywordAndKilogramsPerMetreMatch(double? kilogramsPerMetre)
    {
      foreach (var item in this)
      {
        if (item.IsNoKeywordAndKilogramsPerMetreMatch(kilogramsPerMetre)) return item;
      }
      return null;
    }

    #region Factory Methods

		#region data access
		internal static MaterialListPaySheetOptionItems NewMaterialListPaySheetOptionItems()
		{
      return DataPortal.CreateChild<MaterialListPaySheetOptionItems>();
    }
		internal static MaterialListPaySheetOptionItems GetMaterialListPaySheetOptionItems(MaterialListPaySheetOptionItemDto[] data)
    {
      return DataPortal.FetchChild<MaterialListPaySheetOptionItems>(data);
    }
		private void Child_Fetch(MaterialListPaySheetOptionItemDto[] data)
		{
      // A null array leaves the list empty instead of failing.
      if (data == null)
        return;
      // Change notifications are switched off while loading, so bound controls get no event for
      // each added row, and are switched back on after the loop.
      RaiseListChangedEvents = false;
      foreach (var item in data)
      {
        var materialListPaySheetOptionItem = DataPortal.FetchChild<MaterialListPaySheetOptionItem>(item);
        Add(materialListPaySheetOptionItem);
      }
      RaiseListChangedEvents = true;
    }
    #endregion

    #endregion
  }
  #endregion MaterialListPaySheetOptionItems
}
