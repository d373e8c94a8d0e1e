/*
 * Models one folder name as a CSLA child object that holds a single string. The string must be
 * non-empty, at most 20 characters and free of the characters in ILLEGAL_CHAR, and it is also
 * checked by UniqueValueRule. Value changes go through SetProperty so the rules run again, while
 * the fetch path writes the field directly. Instances are created or loaded through the data
 * portal factories, which the FolderNames list calls.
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
    public class FolderName : CtBusinessBase<FolderName>
    {
        /// <summary>
        /// Both constants hold the same characters. The spaced form is the text passed with the
        /// rule's error, and the compact form is what the rule searches for.
        /// </summary>
        public const string ILLEGAL_CHAR_WITH_SPACES = ": * ? < > | \" \\ ,";
        public const string ILLEGAL_CHAR = ":*?<>|\"\\,";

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
            // Assigns through Value every time, so the setter runs even when the name is already
            // lowercase.
            Value = m_value.ToLower();
        }

        #endregion

        #region Property Definitions

        public static readonly PropertyInfo<string> ValueProperty = RP<string>(p => p.Value, StringsBiz.Folder);
        #endregion

        #region Business Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            BusinessRules.AddRule(new ValidateFolderNameRule { PrimaryProperty = ValueProperty });
            BusinessRules.AddRule(new UniqueValueRule<string>(ValueProperty));
        }

        private class ValidateFolderNameRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                var target = (FolderName)context.Target;
                var value = target.m_value;

                // An empty value gets no error from this rule, so the empty case is left to
                // Required.
                if (value == String.Empty)
                    return;

                // Any match adds one error, for example "a:b" or "x,y", while spaces and dots are
                // allowed. Because the comma is excluded, valid names cannot break the list's
                // comma-separated form.
                if (value.IndexOfAny(FolderName.ILLEGAL_CHAR.ToCharArray()) >= 0)
                {
                    context.AddErrorResultStringContainsInvalidChar(FolderName.ValueProperty, ILLEGAL_CHAR_WITH_SPACES);
                }
            }
        }

        #endregion

        #region Factory Methods

        internal static FolderName NewFolderName()
        {
            return DataPortal.CreateChild<FolderName>();
        }

        internal static FolderName GetFolderName(string value)
        {
            return DataPortal.FetchChild<FolderName>(value);
        }

        #endregion

        #region Data Access

        // called to load data into a child object
        private void Child_Fetch(string value)
        {
            // Sets the field directly, so loading does not pass through the setter.
            m_value = value;
        }

        // called to insert data into a child object
        private void Child_Insert()
        {
        }

        /// <summary>
        /// Insert, update and delete are empty, so no storage happens per item.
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
            get { return StringsBiz.Folder; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Folders; }
        }

        #endregion
    }
}
