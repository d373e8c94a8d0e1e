/*
 * Extension methods on IRuleContext that build localized validation messages and add them to a
 * rule result as errors or warnings. Most take a property's FriendlyName and pass it, with any
 * limit or offending text, as arguments to a format string from StringsVal; the required and
 * string-length messages come instead from the DataAnnotations attributes, so they read the same
 * as attribute-based validation. The class lives in the Csla.Rules namespace, so any file that
 * imports Csla.Rules sees these methods on a rule context.
 */
#region UsingDirectives

using Csla.Core;
using Csla.Rules;
using System.ComponentModel.DataAnnotations;

#endregion UsingDirectives

namespace Csla.Rules
{
    public static class RuleContextExtensions
    {
        #region AddErrorResultIsInvalid

        /// <summary>
        /// The format arguments are the property's friendly name only.
        /// </summary>
        public static void AddErrorResultIsInvalid(this IRuleContext context, IPropertyInfo propertyInfo)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.IsInvalid, propertyInfo.FriendlyName);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultIsInvalid

        #region AddErrorResultRequiredRule

        /// <summary>
        /// Uses the shared RequiredAttribute instance, whose FormatErrorMessage inserts the name
        /// into its standard required-field message.
        /// </summary>
        public static string FormatRequiredRule(string propertyFriendlyName)
        {
            return s_required.FormatErrorMessage(propertyFriendlyName);
        }

        /// <summary>
        /// A new attribute is built per call because the limits differ each time. The attribute
        /// picks its wording from MinimumLength: with minLength 0 it gives the same text as the
        /// max-only overload, while for example minLength 3 and maxLength 50 give the wording that
        /// names both limits.
        /// </summary>
        public static string FormatStringLengthRule(string propertyFriendlyName, int minLength, int maxLength)
        {
            StringLengthAttribute stringLength = new StringLengthAttribute(maxLength)
            {
                MinimumLength = minLength
            };

            return stringLength.FormatErrorMessage(propertyFriendlyName);
        }

        /// <summary>
        /// One instance serves every required message; it holds no per-call state here, since only
        /// FormatErrorMessage is used.
        /// </summary>
        private static RequiredAttribute s_required = new RequiredAttribute();

        /// <summary>
        /// Delegates to the string overload with the property's friendly name.
        /// </summary>
        public static void AddErrorResultRequiredRule(this IRuleContext context, IPropertyInfo propertyInfo)
        {
            AddErrorResultRequiredRule(context, propertyInfo.FriendlyName);
        }

        public static void AddErrorResultRequiredRule(this IRuleContext context, string propertyFriendlyName)
        {
            string errorMessage = FormatRequiredRule(propertyFriendlyName);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultRequiredRule

        #region AddErrorResultStringLengthRule

        /// <summary>
        /// Max-only message; MinimumLength stays 0 so the attribute's max-only wording is used.
        /// </summary>
        public static string FormatStringLengthRule(string propertyFriendlyName, int maxLength)
        {
            StringLengthAttribute stringLength = new StringLengthAttribute(maxLength);

            return stringLength.FormatErrorMessage(propertyFriendlyName);
        }

        #endregion AddErrorResultStringLengthRule

        #region AddErrorResultIsNotUnique

        /// <summary>
        /// Shared by the error and warning variants below so both show the same text.
        /// </summary>
        public static string FormatIsNotUniqueRule(IPropertyInfo propertyInfo)
        {
            return string.Format(Dravidor.Business.Csla.StringsVal.IsNotUnique, propertyInfo.FriendlyName);
        }

        public static void AddErrorResultIsNotUnique(this IRuleContext context, IPropertyInfo propertyInfo)
        {
            string errorMessage = FormatIsNotUniqueRule(propertyInfo);
            context.AddErrorResult(errorMessage);
        }

        /// <summary>
        /// Same message as AddErrorResultIsNotUnique, added as a warning rather than an error.
        /// </summary>
        public static void AddWarningResultIsNotUnique(this IRuleContext context, IPropertyInfo propertyInfo)
        {
            string errorMessage = FormatIsNotUniqueRule(propertyInfo);
            context.AddWarningResult(errorMessage);
        }

        #endregion AddErrorResultIsNotUnique

        #region AddErrorResultMaxValueRule

        /// <summary>
        /// maxValue is typed object, so any comparable limit such as an int or a DateTime can be
        /// passed and is formatted by string.Format.
        /// </summary>
        public static void AddErrorResultMaxValueRule(this IRuleContext context, IPropertyInfo propertyInfo, object maxValue)
        {
            AddErrorResultMaxValueRule(context, propertyInfo.FriendlyName, maxValue);
        }

        public static void AddErrorResultMaxValueRule(this IRuleContext context, string propertyFriendlyName, object maxValue)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.MaxValueRule, propertyFriendlyName, maxValue);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultMaxValueRule

        #region AddErrorResultMaxValueDoubleRule

        /// <summary>
        /// Double limit formatted with its own StringsVal entry.
        /// </summary>
        public static void AddErrorResultMaxValueDoubleRule(this IRuleContext context, IPropertyInfo propertyInfo, double maxValue)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.MaxValueDoubleRule, propertyInfo.FriendlyName, maxValue);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultMaxValueDoubleRule

        #region AddWarningResultMaxValueDouble

        /// <summary>
        /// Uses the warning format string and adds a warning rather than an error.
        /// </summary>
        public static void AddWarningResultMaxValueDouble(this IRuleContext context, IPropertyInfo propertyInfo, double maxValue)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.MaxValueDoubleWarning, propertyInfo.FriendlyName, maxValue);
            context.AddWarningResult(errorMessage);
        }

        #endregion AddWarningResultMaxValueDouble

        #region AddErrorResultMinValueRule

        /// <summary>
        /// Same shape as the max-value pair: the property overload forwards its friendly name to
        /// the string overload.
        /// </summary>
        public static void AddErrorResultMinValueRule(this IRuleContext context, IPropertyInfo propertyInfo, object minValue)
        {
            AddErrorResultMinValueRule(context, propertyInfo.FriendlyName, minValue);
        }

        public static void AddErrorResultMinValueRule(this IRuleContext context, string propertyFriendlyName, object minValue)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.MinValueRule, propertyFriendlyName, minValue);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultMinValueRule

        #region AddErrorResultMinValueDoubleRule

        public static void AddErrorResultMinValueDoubleRule(this IRuleContext context, IPropertyInfo propertyInfo, double minValue)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.MinValueDoubleRule, propertyInfo.FriendlyName, minValue);
            context.AddErrorResult(errorMessage);
        }

        /// <summary>
        /// Names two properties in the message, this property and the one it is compared with,
        /// followed by the limit.
        /// </summary>
        public static void AddErrorResultMinValueDoublePropertyRule(this IRuleContext context, IPropertyInfo thisPropertyInfo, IPropertyInfo otherPropertyInfo, double minValue)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.MinValueDoublePropertyRule, thisPropertyInfo.FriendlyName, otherPropertyInfo.FriendlyName, minValue);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultMinValueDoubleRule

        #region AddWarningResultMinValueDouble

        /// <summary>
        /// Formats with MinValueDoubleRule and adds the message as a warning rather than an error.
        /// </summary>
        public static void AddWarningResultMinValueDouble(this IRuleContext context, IPropertyInfo propertyInfo, double minValue)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.MinValueDoubleRule, propertyInfo.FriendlyName, minValue);
            context.AddWarningResult(errorMessage);
        }

        #endregion AddWarningResultMinValueDouble

        #region AddErrorResultStringLengthRule

        /// <summary>
        /// Four overloads cover every pairing of property or plain name with max-only or
        /// min-and-max limits, each delegating to the matching FormatStringLengthRule.
        /// </summary>
        public static void AddErrorResultStringLengthRule(this IRuleContext context, IPropertyInfo propertyInfo, int maxLength)
        {
            string errorMessage = FormatStringLengthRule(propertyInfo.FriendlyName, maxLength);
            context.AddErrorResult(errorMessage);
        }

        public static void AddErrorResultStringLengthRule(this IRuleContext context, string propertyFriendlyName, int maxLength)
        {
            string errorMessage = FormatStringLengthRule(propertyFriendlyName, maxLength);
            context.AddErrorResult(errorMessage);
        }

        public static void AddErrorResultStringLengthRule(this IRuleContext context, IPropertyInfo propertyInfo, int minLength, int maxLength)
        {
            string errorMessage = FormatStringLengthRule(propertyInfo.FriendlyName, minLength, maxLength);
            context.AddErrorResult(errorMessage);
        }

        public static void AddErrorResultStringLengthRule(this IRuleContext context, string propertyFriendlyName, int minLength, int maxLength)
        {
            string errorMessage = FormatStringLengthRule(propertyFriendlyName, minLength, maxLength);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultStringLengthRule

        #region AddErrorResultCharIsInvalid

        /// <summary>
        /// illegalCharactersWithSpaces is inserted into the message as given; the caller supplies
        /// its formatting.
        /// </summary>
        public static void AddErrorResultCharIsInvalid(this IRuleContext context, IPropertyInfo propertyInfo, string illegalCharactersWithSpaces)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.CharIsInvalid, propertyInfo.FriendlyName, illegalCharactersWithSpaces);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultCharIsInvalid

        #region AddErrorResultStringContainsInvalidChar

        public static void AddErrorResultStringContainsInvalidChar(this IRuleContext context, IPropertyInfo propertyInfo, string illegalCharactersWithSpaces)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.StringContainsInvalidChar, propertyInfo.FriendlyName, illegalCharactersWithSpaces);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultStringContainsInvalidChar

        #region AddErrorResultStringContainsInvalidWord

        /// <summary>
        /// The offending word is passed as the second format argument after the friendly name.
        /// </summary>
        public static void AddErrorResultStringContainsInvalidWord(this IRuleContext context, IPropertyInfo propertyInfo, string word)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.StringContainsInvalidWord, propertyInfo.FriendlyName, word);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultStringContainsInvalidWord

        #region AddErrorStringCanOnlyBeLettersAndOrDigits

        /// <summary>
        /// The format arguments are the property's friendly name only.
        /// </summary>
        public static void AddErrorResultStringCanOnlyBeLettersAndOrDigits(this IRuleContext context, IPropertyInfo propertyInfo)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.StringCanOnlyBeLettersAndOrDigits, propertyInfo.FriendlyName);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultStringCanOnlyBeLettersAndOrDigits

        #region AddErrorResultStringCannotContainWhiteSpace

        /// <summary>
        /// Formats with the StringCannotContainSpaces entry.
        /// </summary>
        public static void AddErrorResultStringCannotContainWhiteSpace(this IRuleContext context, IPropertyInfo propertyInfo)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.StringCannotContainSpaces, propertyInfo.FriendlyName);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultStringCannotContainWhiteSpace

        #region AddErrorResultKeywordRequired

        /// <summary>
        /// Takes the property and the missing keyword as format arguments.
        /// </summary>
        public static void AddErrorResultKeywordRequired(this IRuleContext context, IPropertyInfo propertyInfo, string keyword)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.KeywordRequired, propertyInfo.FriendlyName, keyword);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultKeywordRequired

        #region AddErrorResultKeywordRepeated

        /// <summary>
        /// Same arguments as the keyword-required message, for a keyword that appears more than
        /// once.
        /// </summary>
        public static void AddErrorResultKeywordRepeated(this IRuleContext context, IPropertyInfo propertyInfo, string keyword)
        {
            string errorMessage = string.Format(Dravidor.Business.Csla.StringsVal.KeywordRepeated, propertyInfo.FriendlyName, keyword);
            context.AddErrorResult(errorMessage);
        }

        #endregion AddErrorResultKeywordRepeated
    }
}
