/*
 * Describes one allowed document file extension as a CSLA child object whose validation accepts
 * only non-empty letters and digits, with no whitespace or punctuation. The owning list creates
 * and loads it through the child data portal. Its Child_Insert, Child_Update and Child_DeleteSelf
 * handlers do no work.
 */
using System;
using Csla;
using RalnoVel.TelriRex.Business;
using System.ComponentModel.DataAnnotations;
using Csla.Rules;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// A valid file extension for documents.
    /// For example, DWG.
    /// </summary>
    [Serializable]
    public class DocumentFileFilter : CtBusinessBase<DocumentFileFilter>
    {
        /// <summary>
        /// Registers the FileExtension property with CSLA, using a localised friendly name for rule
        /// messages.
        /// </summary>
        public static readonly PropertyInfo<string> FileExtensionProperty = RP<string>(p => p.FileExtension, Dravidor.Business.StringsBiz.FileExtension);
        [Required, StringLength(20)]
        public string FileExtension
        {
            // Reads through the CSLA managed property so authorization and change tracking apply
            // to the m_fileExtension backing field.
            get { return GetProperty(FileExtensionProperty, m_fileExtension); }
            set { SetProperty(FileExtensionProperty, ref m_fileExtension, value); }
        }

        /// <summary>
        /// Starts as empty rather than null, so the validation rule and ToLower can run on a new
        /// item.
        /// </summary>
        private string m_fileExtension = string.Empty;

        /// <summary>
        /// Assigns through the FileExtension setter rather than the field, so CSLA reruns the rules
        /// and marks the item dirty after lowercasing, for example "DWG" becomes "dwg".
        /// </summary>
        internal void SetFileExtensionToLower()
        {
            FileExtension = m_fileExtension.ToLower();
        }

        /// <summary>
        /// Adds ValidateFileExtensionRule as a custom rule on FileExtension, then adds a
        /// UniqueValueRule for the same property.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            var valueRule = new UniqueValueRule<string>(FileExtensionProperty);
            BusinessRules.AddRule(new ValidateFileExtensionRule() { PrimaryProperty = FileExtensionProperty });
            BusinessRules.AddRule(valueRule);
        }

        /// <summary>
        /// Checks the extension one character at a time and reports at most one error, for the
        /// first offending character.
        /// </summary>
        class ValidateFileExtensionRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                DocumentFileFilter filter = (DocumentFileFilter)context.Target;
                // Reads the backing field directly, which holds the same value the property getter
                // returns.
                string value = filter.m_fileExtension;

                // An empty value raises no error from this rule.
                if (value == string.Empty)
                    return;

                // Examples: "d wg" stops at the space with the whitespace error, and ".dwg" stops
                // at the dot with the letters-or-digits error.
                foreach (char c in value)
                {
                    if (char.IsWhiteSpace(c))
                    {
                        context.AddErrorResultStringCannotContainWhiteSpace(DocumentFileFilter.FileExtensionProperty);
                        break;
                    }
                    else if (false == char.IsLetterOrDigit(c))
                    {
                        context.AddErrorResultStringCanOnlyBeLettersAndOrDigits(DocumentFileFilter.FileExtensionProperty);
                        break;
                    }
                }
            }
        }

        #region IDravidorBusiness


        protected override string FriendlyNameSingular
        {
            get
            {
                return StringsCtb.DocumentFileFilter;
            }
        }

        protected override string FriendlyNamePlural
        {
            get
            {
                return StringsCtb.DocumentFileFilters;
            }
        }

        #endregion

        #region Create and Load

        internal static DocumentFileFilter NewDocumentFileFilter()
        {
            return DataPortal.CreateChild<DocumentFileFilter>();
        }

        internal static DocumentFileFilter GetDocumentFileFilter(string fileExtension)
        {
            return DataPortal.FetchChild<DocumentFileFilter>(fileExtension);
        }

        /// <summary>
        /// Loads the backing field directly, so CSLA neither runs rules nor marks the new item
        /// dirty.
        /// </summary>
        private void Child_Fetch(string fileExtension)
        {
            m_fileExtension = fileExtension;
        }

        #endregion

        #region Save

        private void Child_Insert()
        {

        }

        private void Child_Update()
        {

        }

        private void Child_DeleteSelf()
        {

        }

        #endregion
    }
}
