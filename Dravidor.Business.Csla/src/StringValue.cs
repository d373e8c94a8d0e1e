/*
 * Holds one required string as an editable object whose maximum trimmed length is set when the
 * object is created. NewStringValue passes the value and the limit through a private criteria
 * class to DataPortal_Create, which stores both fields and then checks rules. Callers can attach
 * extra rules with AddBusinessRule.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Rules;

namespace Dravidor.Business.Csla
{
  [Serializable]
  public class StringValue : CoreBusinessBase<StringValue>
  {
    /// <summary>
    /// The property uses this backing field, so the validation rule can read it directly.
    /// </summary>
    private string m_value = String.Empty;
    /// <summary>
    /// Replaced by the limit given to NewStringValue.
    /// </summary>
    private int m_maxLength = 50;

    #region Properties

    public static readonly PropertyInfo<string> ValueProperty = RP<string>(p => p.Value, StringsBiz.Value);
    [Required]
    public string Value
    {
      get { return GetProperty(ValueProperty, m_value); }
      set { SetProperty(ValueProperty, ref m_value, value); }
    }

    #endregion

    public StringValue()
    { }

    #region Validation Rules

    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
      BusinessRules.AddRule(new ValidateValueRule { PrimaryProperty = ValueProperty });
    }

    public void AddBusinessRule(IBusinessRule rule)
    {
      BusinessRules.AddRule(rule);
    }

    private class ValidateValueRule : BusinessRule
    {
      protected override void Execute(IRuleContext context)
      {
        StringValue sv = (StringValue)context.Target;

        // Whitespace at the ends does not count, so "  abc  " passes with a limit of 3.
        string v = sv.m_value.Trim();

        if (v.Length > sv.m_maxLength)
          context.AddErrorResult(String.Format(StringsVal.StringMaxLengthRule, ValueProperty.FriendlyName, sv.m_maxLength));
      }
    }
    #endregion

    #region Factory Methods

    public static StringValue NewStringValue(string value, int maxLength)
    {
      return DataPortal.Create<StringValue>(new Criteria(value, maxLength));
    }

    #endregion

    #region Data Access

    /// <summary>
    /// RunLocal keeps creation on the calling side instead of sending it to a server.
    /// </summary>
    [RunLocal]
    private void DataPortal_Create(Criteria criteria)
    {
      m_value = criteria.Value;
      m_maxLength = criteria.MaxLength;

      // The fields were written directly and not through the setter, so no rule has run yet and
      // the check must be started here.
      BusinessRules.CheckRules();
    }

    [Serializable()]
    private class Criteria : CriteriaBase<Criteria>
    {
      public string Value { get; private set; }
      public int MaxLength { get; private set; }

      public Criteria(string value, int maxLength)
      {
        this.Value = value;
        this.MaxLength = maxLength;
      }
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
