using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Csla.Core;
using Csla.Rules;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// The value must differ from the same property of every other item in the object's parent
    /// list. Text is compared ignoring case; with a format, values are compared as formatted (for
    /// example "0.0000" compares doubles to four decimal places). An empty value is left to the
    /// Required rule, and an object outside a list always passes.
    /// </summary>
    public class UniqueValueRule<T> : BusinessRule
    {
        private readonly string m_format;

        public UniqueValueRule(IPropertyInfo primaryProperty)
            : this(primaryProperty, null)
        {
        }

        public UniqueValueRule(IPropertyInfo primaryProperty, string format)
            : base(primaryProperty)
        {
            m_format = format;
            InputProperties.Add(primaryProperty);
        }

        protected override void Execute(IRuleContext context)
        {
            string value = ToComparable(context.GetInputValue<T>(PrimaryProperty));
            if (string.IsNullOrEmpty(value)) return;

            var target = context.Target as IParent;
            var siblings = target?.Parent as IEnumerable;
            if (siblings == null) return;

            foreach (object sibling in siblings)
            {
                if (ReferenceEquals(sibling, target)) continue;
                var property = sibling.GetType().GetProperties().FirstOrDefault(p => p.Name == PrimaryProperty.Name);
                if (property == null) continue;
                string other = ToComparable(property.GetValue(sibling, null));
                if (string.Equals(value, other, StringComparison.OrdinalIgnoreCase))
                {
                    context.AddErrorResultIsNotUnique(PrimaryProperty);
                    return;
                }
            }
        }

        private string ToComparable(object value)
        {
            if (value == null) return null;
            if (m_format != null && value is IFormattable formattable)
                return formattable.ToString(m_format, CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
        }
    }
}
