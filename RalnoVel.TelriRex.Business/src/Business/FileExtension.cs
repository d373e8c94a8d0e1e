/*
 * Models one file extension as a CSLA child object that holds a single string. The string must be
 * non-empty, at most 20 characters and made only of letters or digits, and it is also checked by
 * UniqueValueRule. Changes go through SetProperty so the rules run again, while the fetch path
 * writes the backing field directly. Instances are created or loaded only through the data portal
 * factories, which the FileExtensions list calls.
 */
using Csla;
using Csla.Core;
using Csla.Rules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class FileExtension : CtBusinessBase<FileExtension>
    {
        #region Business Methods

        private string m_value = string.Empty;

        [Required]
        [StringLength(20)]
        public string Value
        {
            get { return GetProperty(ValueProperty, m_value); }
            set { SetProperty(ValueProperty, ref m_value, value); }
        }

        internal void SetValueToLower()
        {
            // The setter runs only when lowering changes something: "PDF" becomes "pdf", while a
            // stored "pdf" is left untouched.
            string newValue = m_value.ToLower();
            if (m_value != newValue)
                Value = newValue;
        }

        #endregion

        #region Property Definitions

        public static readonly PropertyInfo<string> ValueProperty = RP<string>(p => p.Value, StringsBiz.FileExtension);

        #endregion

        #region Business Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
          
            // PrimaryProperty ties the character check to Value, so it runs whenever Value is set
            // through SetProperty.
            BusinessRules.AddRule(new ValidateFileExtensionRule { PrimaryProperty = ValueProperty });
            BusinessRules.AddRule(new UniqueValueRule<string>(ValueProperty));
        }

        private class ValidateFileExtensionRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                var target = (FileExtension)context.Target;
                // Reads the backing field. An empty value returns early with no error from this
                // rule, so the empty case is left to the Required attribute.
                var value = target.m_value;

                if (value == String.Empty)
                    return;

                // Stops at the first offending character, so at most one error is added, and
                // whitespace is tested before letter-or-digit. "t x" gives the whitespace error,
                // "t.x" gives the letters-or-digits error and "mp4" passes. Char.IsLetterOrDigit
                // also accepts non-ASCII letters.
                foreach (var character in value)
                    if (Char.IsWhiteSpace(character))
                    {
                        context.AddErrorResultStringCannotContainWhiteSpace(FileExtension.ValueProperty);
                        break;
                    }
                    else if (!Char.IsLetterOrDigit(character))
                    {
                        context.AddErrorResultStringCanOnlyBeLettersAndOrDigits(FileExtension.ValueProperty);
                        break;
                    }
            }
        }

        #endregion

        #region Factory Methods

        internal static FileExtension NewFileExtension()
        {
            return DataPortal.CreateChild<FileExtension>();
        }

        internal static FileExtension GetFileExtension(string value)
        {
            return DataPortal.FetchChild<FileExtension>(value);
        }

        #endregion

        #region Data Access

        // called to load data into a child object
        private void Child_Fetch(string value)
        {
            // Writes the field directly rather than through Value, so loading a stored value does
            // not pass through the setter.
            m_value = value;
        }

        // called to insert data into a child object
        private void Child_Insert()
        {
        }

        /// <summary>
        /// Insert, update and delete do nothing, so the item does no storage work of its own.
        /// </summary>
        private void Child_Update()
        {
        }

        private void Child_DeleteSelf()
        {
        }

        #endregion

        #region Common

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.FileExtension; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.FileExtensions; }
        }

        #endregion
    }
}
