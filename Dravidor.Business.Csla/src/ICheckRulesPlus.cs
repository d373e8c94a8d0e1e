/*
 * Extends ICheckRules with a suppression flag and rule checks that also raise property-changed.
 */
using Csla.Core;

namespace Dravidor.Business.Csla
{
  public interface ICheckRulesPlus : ICheckRules
  {
    bool IsSuppressRuleChecking { get; }
    void CheckRulesAndRaiseOnPropertyChanged(IPropertyInfo property);
    void CheckAllRulesAndRaiseOnPropertyChanged();
  }
}
