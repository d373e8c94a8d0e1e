/*
 * Wraps one int as a CSLA child object so that a list of integers can be edited, bound and
 * validated, with a uniqueness rule on the value. The parent list creates and loads children
 * through the data portal, and the insert, update and delete handlers are empty, so no item stores
 * anything itself.
 */
using System;
using Csla;
using Csla.Rules;

namespace Dravidor.Business.Csla
{
  [Serializable]
  public class IntValueBiz : BusinessBaseMgd<IntValueBiz>
  {
    #region Parents

    /// <summary>
    /// Null when the item is not held by an IntValueBizs list.
    /// </summary>
    public IntValueBizs IntValueBizs
    {
      get { return Parent as IntValueBizs; }
    }
    #endregion

    #region Properties

    public static readonly PropertyInfo<int> ValueProperty = RegisterProperty<int>(p => p.Value, StringsBiz.Value);
    public int Value
    {
      get { return GetProperty<int>(ValueProperty); }
      set { SetProperty<int>(ValueProperty, value); }
    }

    public override string ToString()
    {
      return Value.ToString();
    }

    /// <summary>
    /// Sets the value through the property, so rules run and the item is marked changed.
    /// </summary>
    public void CopyFrom(IntValueBiz copyFrom)
    {
      this.Value = copyFrom.Value;
    }
    #endregion

    #region Constructors

    public IntValueBiz()
    { }

    #endregion

    #region Validation Rules

    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
      BusinessRules.AddRule(new UniqueValueRule<int>(ValueProperty));
    }
    #endregion

    #region Data Access

    internal static IntValueBiz NewIntValueBiz()
    {
      return DataPortal.CreateChild<IntValueBiz>();
    }

    internal static IntValueBiz GetIntValueBiz(int value)
    {
      return DataPortal.FetchChild<IntValueBiz>(value);
    }

    /// <summary>
    /// BypassPropertyChecks loads the value without running rules or authorization checks.
    /// </summary>
    private void Child_Fetch(int value)
    {
      using (BypassPropertyChecks)
      {
        Value = value;
      }
    }

    /// <summary>
    /// Empty so that the data portal has handlers to call when the parent saves, and nothing is
    /// persisted here.
    /// </summary>
    private void Child_Insert(object parent) { }
    private void Child_Insert() { }

    private void Child_Update(object parent) { }
    private void Child_Update() { }

    private void Child_DeleteSelf() { }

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
