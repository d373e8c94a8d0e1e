/*
 * CSLA business rule that adds an invalid-value error to one string property when its trimmed text
 * is not a bare e-mail address with a dotted host.
 */
using System;
using System.Net.Mail;
using Csla.Core;
using Csla.Rules;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// The text must be a single e-mail address (name@domain). An empty value is left to the
    /// Required rule.
    /// </summary>
    public class ValidateEmailAddressRule : BusinessRule
    {
        public ValidateEmailAddressRule(IPropertyInfo primaryProperty)
            : base(primaryProperty)
        {
            // Listing the property as an input lets Execute read it through GetInputValue.
            InputProperties.Add(primaryProperty);
        }

        protected override void Execute(IRuleContext context)
        {
            string value = context.GetInputValue<string>(PrimaryProperty);
            if (string.IsNullOrWhiteSpace(value)) return;

            if (!IsEmailAddress(value.Trim()))
                context.AddErrorResultIsInvalid(PrimaryProperty);
        }

        private static bool IsEmailAddress(string value)
        {
            try
            {
                var address = new MailAddress(value);
                return address.Address == value && address.Host.Contains(".");
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
