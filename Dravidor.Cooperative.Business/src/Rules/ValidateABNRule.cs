/*
 * Checks an ABN property as a CSLA rule: blank values pass, and otherwise the first failing check
 * (digits, then length, then checksum) adds a single error message.
 */
using Csla.Core;
using Csla.Rules;
using Dravidor.Business.Csla;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// An ABN, when one is given, must be 11 digits (spaces allowed) with a valid checksum.
    /// </summary>
    public class ValidateABNRule : BusinessRule
    {
        public ValidateABNRule(IPropertyInfo primaryProperty)
            : base(primaryProperty)
        {
            // Registering the property as input lets Execute read it through GetInputValue.
            InputProperties.Add(primaryProperty);
        }

        protected override void Execute(IRuleContext context)
        {
            string value = context.GetInputValue<string>(PrimaryProperty);
            if (string.IsNullOrWhiteSpace(value)) return;

            // The checks are chained, so "12 345" passes the digit check (spaces ignored) but
            // fails the length check with 5 digits, and the checksum is never reached.
            if (!ABNHelper.IsDigitsOnly(value))
                context.AddErrorResult(StringsVal.ABNDigitsOnlyRule);
            else if (ABNHelper.RemoveSpaces(value).Length != ABNHelper.LENGTH)
                context.AddErrorResult(StringsVal.ABNLengthRule);
            else if (!ABNHelper.IsValid(value))
                context.AddErrorResult(StringsVal.ABNIsInvalid);
        }
    }
}
