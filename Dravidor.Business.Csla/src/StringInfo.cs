/*
 * A read-only child that holds one string as a SortValueItem, loaded through the data portal by
 * Child_Fetch. The setter uses LoadProperty, so setting the value runs no rules and does not mark
 * the object changed.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;

namespace Dravidor.Business.Csla
{
  [Serializable]
  public class StringInfo : BusinessBaseMgd<StringInfo>
  {
    #region Properties

    public static readonly PropertyInfo<SortValueItem> ValueProperty = RegisterProperty<SortValueItem>(p => p.Value, StringsBiz.Value);
    public SortValueItem Value
    {
      // ReadProperty returns the value without authorization checks.
      get { return ReadProperty(ValueProperty); }
      private set { LoadProperty(ValueProperty, value); }
    }

    #endregion

    #region Constructors

    public StringInfo()
    { }

    #endregion

    #region Data Access

    private void Child_Fetch(string value)
    {
      // Relies on a conversion from string that SortValueItem defines.
      Value = (SortValueItem)value;
    }

    protected override string FriendlyNameSingular
    {
      get { return StringsBiz.Value; }
    }
    protected override string FriendlyNamePlural
    {
      get { return StringsBiz.Values; }
    }

    #endregion
  }
}
