/*
 * Holds one folder path as an editable CSLA object. NewFolderEdit passes the string to the locally
 * run DataPortal_Create, which writes the backing field and then checks all rules, so the new
 * object shows whether it is valid straight away. No rules are added beyond the base class's own;
 * callers attach theirs through AddBusinessRule.
 */
using System;
using Csla;
using Csla.Core;
using System.ComponentModel.DataAnnotations;

namespace Dravidor.Business.Csla
{
    [Serializable]
    public class FolderEdit : CoreBusinessBase<FolderEdit>
    {

        #region FolderProperty

        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
        private string m_folder = string.Empty;
        [Required]
        public string Folder
        {
            get { return GetProperty(FolderProperty, m_folder); }
            set { SetProperty(FolderProperty, ref m_folder, value); }
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        public void AddBusinessRule(global::Csla.Rules.IBusinessRule rule)
        {
            BusinessRules.AddRule(rule);
        }
        #endregion

        #region Factory Methods

        public static FolderEdit NewFolderEdit(string folder)
        {
            return DataPortal.Create<FolderEdit>(folder);
        }

        public FolderEdit()
        {
        }

        #endregion

        #region Data Access Create

        [RunLocal]
        private void DataPortal_Create(string folder)
        {
            // Writing the field directly skips the rule runs that SetProperty would trigger, and
            // CheckRules makes up for that right after.
            m_folder = folder;
            BusinessRules.CheckRules();
        }

        #endregion

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Folder; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Folders; }
        }
    }
}
