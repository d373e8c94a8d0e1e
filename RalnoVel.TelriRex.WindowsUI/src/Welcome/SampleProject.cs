/*
 * Editable CSLA business object for an optional sample project, holding an enabled flag and a
 * target folder. Its rules make the folder required only while the project is enabled. A
 * dependency reruns the folder check whenever the flag changes. New instances are created through
 * the data portal.
 */
using System;
using RalnoVel.TelriRex.Business;
using Csla;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.WindowsUI.Welcome {
    [Serializable]
    public class SampleProject : CoreBusinessBase<SampleProject> {

        #region Properties

        public static readonly PropertyInfo<bool> IsEnabledProperty = RP<bool>(p => p.IsEnabled, StringsBiz.Enabled);
        /// <summary>
        /// The rule below reads this backing field directly rather than going through the property.
        /// </summary>
        private bool m_isEnabled = false;

        public bool IsEnabled
        {
            get { return GetProperty<bool>(IsEnabledProperty, m_isEnabled); }
            set
            {
                SetProperty(IsEnabledProperty, ref m_isEnabled, value);
            }
        }

        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
        private string m_folder = string.Empty;

        public string Folder
        {
            get { return GetProperty<string>(FolderProperty, m_folder); }
            set
            {
                SetProperty(FolderProperty, ref m_folder, value);
            }
        }

        #endregion Properties

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // A change to IsEnabled reruns Folder's rules. Turning the flag off clears a
            // required-folder error, and turning it on with an empty folder raises one.
            BusinessRules.AddRule(new Dependency(IsEnabledProperty, FolderProperty));

            BusinessRules.AddRule(new ValidateFolderRule() { PrimaryProperty = FolderProperty });
            
        }
        private class ValidateFolderRule : Csla.Rules.BusinessRule
        {
            protected override void Execute(Csla.Rules.IRuleContext context)
            {
                SampleProject target = (SampleProject)context.Target;
                // A disabled project needs no folder, so no result is added and Folder stays
                // valid.
                if (target.m_isEnabled == false) return;
                // Only null or empty counts as missing. For example, enabled with Folder "" gets
                // an error, while a folder of spaces passes.
                if (string.IsNullOrEmpty(target.m_folder)) context.AddErrorResultRequiredRule(FolderProperty);
            }
        }
        #endregion

        #region Factory Methods

        public static SampleProject NewSampleProject()
        {
            // Creation goes through DataPortal.Create rather than the constructor.
            return DataPortal.Create<SampleProject>();
        }

        #endregion Factory Methods

        /// <summary>
        /// These singular and plural display names, used by the base class, come from StringsCtw.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get
            {
                return StringsCtw.SampleProject;
            }
        }
        protected override string FriendlyNamePlural
        {
            get
            {
                return StringsCtw.SampleProjects;
            }
        }
    }
}
