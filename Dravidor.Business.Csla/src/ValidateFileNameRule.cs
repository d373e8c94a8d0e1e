using System.Linq;
using Csla.Core;
using Csla.Rules;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// The text must be usable as a Windows file name: none of " &lt; &gt; | : * ? \ / nor control
    /// characters. An empty value is left to the Required rule.
    /// </summary>
    public class ValidateFileNameRule : BusinessRule
    {
        private const string INVALID_CHARS = "\"<>|:*?\\/";

        public ValidateFileNameRule(IPropertyInfo primaryProperty)
            : base(primaryProperty)
        {
            InputProperties.Add(primaryProperty);
        }

        protected override void Execute(IRuleContext context)
        {
            string value = context.GetInputValue<string>(PrimaryProperty);
            if (string.IsNullOrEmpty(value)) return;

            var invalid = value.Where(c => c < ' ' || INVALID_CHARS.IndexOf(c) >= 0).Distinct().ToArray();
            if (invalid.Length > 0)
                context.AddErrorResultStringContainsInvalidChar(PrimaryProperty, string.Join(" ", invalid));
        }
    }
}
