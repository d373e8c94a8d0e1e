/*
 * Wraps one double as a CSLA child object so that a list of numbers can be edited, bound and
 * validated, with a uniqueness rule registered on the value. The parent list makes and loads
 * children through the data portal, and the insert, update and delete handlers do nothing, so no
 * item stores anything itself.
 */
using System;
using Csla;
using Csla.Rules;

namespace Dravidor.Business.Csla
{
  [Serializable]
  public class DoubleValueBiz : BusinessBaseMgd<DoubleValueBiz>
  {
    #region Parents

    /// <summary>
    /// Null when the item is not inside a DoubleValueBizs list.
    /// </summary>
    public DoubleValueBizs DoubleValueBizs
    {
      get { return Parent as DoubleValueBizs; }
    }
    #endregion

    #region Properties

    public static readonly PropertyInfo<double> ValueProperty = RegisterProperty<double>(p => p.Value, StringsBiz.Value);
    public double Value
    {
      get { return GetProperty<double>(ValueProperty); }
      set { SetProperty<double>(ValueProperty, value); }
    }

    public override string ToString()
    {
      return Value.ToString();
    }

    /// <summary>
    /// Copies only the value and goes through the setter, so rules run and the item is marked
    /// changed.
    /// </summary>
    public void CopyFrom(DoubleValueBiz copyFrom)
    {
      this.Value = copyFrom.Value;
    }
    #endregion

    #region Constructors

    public DoubleValueBiz()
    { }

    #endregion

    #region Validation Rules

    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
      BusinessRules.AddRule(new UniqueValueRule<double>(ValueProperty, "0.0000"));
    }
    #endregion

    #region Data Access

    internal static DoubleValueBiz NewDoubleValueBiz()
    {
      return DataPortal.CreateChild<DoubleValueBiz>();
    }

    internal static DoubleValueBiz GetDoubleValueBiz(double value)
    {
      return DataPortal.FetchChild<DoubleValueBiz>(value);
    }

    /// <summary>
    /// BypassPropertyChecks loads the value without running rules or authorization checks.
    /// </summary>
    private void Child_Fetch(double value)
    {
      using (BypassPropertyChecks)
      {
        Value = value;
      }
    }

    /// <summary>
    /// These empty handlers give the data portal a method to call when the parent saves, and they
    /// persist nothing.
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
