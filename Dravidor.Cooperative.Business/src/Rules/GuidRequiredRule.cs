using System;
using Csla.Core;
using Csla.Rules;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A Guid property (usually the id of a chosen item) must not be Guid.Empty.
    /// </summary>
    public class GuidRequiredRule : BusinessRule
    {
        public GuidRequiredRule(IPropertyInfo primaryProperty)
            : base(primaryProperty)
        {
            InputProperties.Add(primaryProperty);
        }

        protected override void Execute(IRuleContext context)
        {
            Guid value = context.GetInputValue<Guid>(PrimaryProperty);
            if (value == Guid.Empty)
                context.AddErrorResultRequiredRule(PrimaryProperty);
        }
    }
}
