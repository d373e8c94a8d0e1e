using Csla.Core;
using Csla.Rules;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A web site, when one is given, must be a valid address (see NetHelper.ValidateUrl).
    /// </summary>
    public class ValidateWebsiteRule : BusinessRule
    {
        public ValidateWebsiteRule(IPropertyInfo primaryProperty)
            : base(primaryProperty)
        {
            InputProperties.Add(primaryProperty);
        }

        protected override void Execute(IRuleContext context)
        {
            string value = context.GetInputValue<string>(PrimaryProperty);
            if (string.IsNullOrWhiteSpace(value)) return;
            if (!NetHelper.ValidateUrl(value))
                context.AddErrorResultIsInvalid(PrimaryProperty);
        }
    }
}
