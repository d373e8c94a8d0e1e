/*
 * Holds one editable drawing-name format string as a CSLA child object, starting at DEFAULT_VALUE.
 * ValidateValueRule, registered in AddBusinessRules against ValueProperty, rejects forbidden
 * characters outside the known placeholders. It also requires the "<RevCode>" placeholder exactly
 * once. Instances are created or fetched through the child data portal by the internal factories.
 * Fetching only copies the given string into the field, and the insert and update handlers write
 * nothing.
 */
using System;

using Csla;
using Csla.Core;
using Csla.Rules;

using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class DrawingNameFormat : CtBusinessBase<DrawingNameFormat>
	{
        #region Business Properties

        public readonly static PropertyInfo<string> ValueProperty = RP<string>(p => p.Value, StringsCtb.DrawingNameFormat);
        [System.ComponentModel.DataAnnotations.Required()]
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string Value
        {
            get { return GetProperty<string>(ValueProperty, m_value); }
            set { SetProperty<string>(ValueProperty, ref m_value, value); }
        }

        /// <summary>
        /// A new instance starts with this value, and it passes the rule: stripping both
        /// placeholders leaves an empty string, and "&lt;RevCode&gt;" appears once.
        /// </summary>
        public const string DEFAULT_VALUE = "<DrawingNo><RevCode>";

        private string m_value = DEFAULT_VALUE;

        #endregion Business Properties

        #region Business Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            BusinessRules.AddRule(new ValidateValueRule { PrimaryProperty = ValueProperty });
        }

		/// <summary>
		/// Spaced-out copy of ILLEGAL_CHAR, used only in the error message; the two must list the
		/// same characters.
		/// </summary>
		public const string ILLEGAL_CHAR_WITH_SPACES = "\\ / : ; , * = ? < > | \" ` [ ]";
		public const string ILLEGAL_CHAR = "\\/:;,*=?<>|\"`[]";

		private class ValidateValueRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                DrawingNameFormat target = (DrawingNameFormat)context.Target;
                string value = target.m_value;

                // An empty value gets no error from this rule; the Required attribute on Value is
                // what rejects it.
                if (value == string.Empty)
                    return;

				// Placeholders are removed first because their angle brackets are themselves
				// illegal. "<DrawingNo>-<RevCode>" strips to "-" and passes, while an unknown tag
				// such as "<Title1>" is not stripped and fails on '<'.
				string stripped = value.Replace("<RevCode>", string.Empty).Replace("<DrawingNo>", string.Empty).Replace("<ProjectNo>", string.Empty);
				if (stripped.IndexOfAny(ILLEGAL_CHAR.ToCharArray()) >= 0)
				{
					context.AddErrorResultStringContainsInvalidChar(ValueProperty, ILLEGAL_CHAR_WITH_SPACES);
				}
				else
				{
					const string keyword = "<RevCode>";
					// This check runs only when the characters pass, so the rule adds at most one
					// error. For "<RevCode>_<RevCode>", i = 0 and the rest "_<RevCode>" contains
					// the keyword again, giving the repeated error. For "<DrawingNo>" alone, i =
					// -1, giving the required error.
					int i = value.IndexOf(keyword);
					if (i < 0)
					{
						context.AddErrorResultKeywordRequired(ValueProperty, StringsCtb.RevisionCode);
						return;
					}
					if (value.Substring(i + keyword.Length).IndexOf(keyword) >= 0)
						context.AddErrorResultKeywordRepeated(ValueProperty, StringsCtb.RevisionCode);
				}
            }
        }

        #endregion Business Validation Rules

        #region Factory Methods

        internal static DrawingNameFormat NewDrawingNameFormat()
        {
            return DataPortal.CreateChild<DrawingNameFormat>();
        }

        internal static DrawingNameFormat GetDrawingNameFormat(string nameFormat)
        {
            return DataPortal.FetchChild<DrawingNameFormat>(nameFormat);
        }

        #endregion Factory Methods

        #region Class Methods

        private void Child_Fetch(string nameFormat)
        {
            // Assigns the field directly rather than through SetProperty.
            m_value = nameFormat;
        }

        private void Child_Insert()
        {
        }

        private void Child_Update()
        {
        }

        #endregion Class Methods

        #region Internationalised Verbiage

        protected override string FriendlyNameSingular => StringsCtb.DrawingNameFormat;
        protected override string FriendlyNamePlural => StringsCtb.DrawingNameFormats;

        #endregion Internationalised Verbiage
    }
}
