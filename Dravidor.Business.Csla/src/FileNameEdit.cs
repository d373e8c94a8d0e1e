/*
 * Holds one file name as an editable CSLA object that is checked by a file-name rule and a length
 * limit. NewFileNameEdit passes the value and the maximum length through a private Criteria to the
 * locally run DataPortal_Create. That method sets the backing fields directly and then runs all
 * rules, so a new object reports broken rules at once. The maximum length is a plain field, not a
 * registered property, so only this create path sets it, and a plain construction keeps 255.
 * AddBusinessRule lets callers attach further rules.
 */
using System;
using Csla;
using Csla.Core;

using Csla.Rules;
using System.ComponentModel.DataAnnotations;

namespace Dravidor.Business.Csla
{
    [Serializable]
    public class FileNameEdit : CoreBusinessBase<FileNameEdit>
    {

        #region FolderProperty

        public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);
        private string m_fileName = string.Empty;
        [Required]
        public string FileName
        {
            get { return GetProperty(FileNameProperty, m_fileName); }
            set { SetProperty(FileNameProperty, ref m_fileName, value); }
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            BusinessRules.AddRule(new ValidateFileNameRule(FileNameProperty));
            BusinessRules.AddRule(new MaxLengthRule(FileNameProperty));
        }

        /// <summary>
        /// The file name must not be longer than the maximum length given to NewFileNameEdit.
        /// </summary>
        private class MaxLengthRule : BusinessRule
        {
            public MaxLengthRule(IPropertyInfo primaryProperty)
                : base(primaryProperty)
            {
            }

            protected override void Execute(IRuleContext context)
            {
                var target = (FileNameEdit)context.Target;
                // A null name skips the check. With the default limit of 255, a 256-character name
                // adds an error that carries 255 as the allowed length.
                if (target.m_fileName != null && target.m_fileName.Length > target.m_maxLength)
                    context.AddErrorResultStringLengthRule(PrimaryProperty, target.m_maxLength);
            }
        }

        public void AddBusinessRule(IBusinessRule rule)
        {
            BusinessRules.AddRule(rule);
        }
        #endregion

        #region Authorization Rules

        #endregion

        #region Factory Methods

        public static FileNameEdit NewFileNameEdit(string value, int maxLength = 255)
        {
            return DataPortal.Create<FileNameEdit>(new Criteria(value, maxLength));
        }
        /// <summary>
        /// MaxLengthRule is the only reader of this field. It is not a managed property, so
        /// changing it does not re-run any rule.
        /// </summary>
        private int m_maxLength = 255;

        public FileNameEdit()
        {
        }

        #endregion

        #region Data Access Create

        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            // The fields are written directly rather than through SetProperty, so no rule fires
            // for each assignment. CheckRules then runs every rule once against the filled values.
            m_fileName = criteria.Value;
            m_maxLength = criteria.MaxLength;
            BusinessRules.CheckRules();
        }

        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public string Value { get; private set; }
            public int MaxLength { get; private set; }
            public Criteria(string value, int maxLength)
            {
                Value = value;
                MaxLength = maxLength;
            }
        }
        #endregion

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.FileName; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.FileNames; }
        }
    }
}
