/*
 * A CSLA child editor for a border file name, built through the data portal as a new or fetched
 * child with a friendly name, a required flag, a folder type and, when fetched, a value. On top of
 * the base editor's rules it adds an asynchronous rule that pulls a border name out of the file
 * name. If no name comes out, the rule reports the value as invalid; otherwise it asks whether
 * that border exists. Its error results attach to the file name property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Csla;
using Csla.Rules;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// BorderFileName (editable property info).
    /// </summary>
    [Serializable]
    public class BorderFileNameEditor : FileNameEditor
    {
        #region Factory Methods

        /// <summary> Factory: new</summary>
        /// <param name="propertyFriendlyName">Property Friendly Name</param>
        /// <param name="isRequired">Is Required</param>
        /// <param name="folderType">Folder type used to create full name</param>
        /// <returns>Property Info</returns>
        public static BorderFileNameEditor NewBorderFileNameEditor(string propertyFriendlyName, bool isRequired, FolderTypeAPF folderType)
        {
            return DataPortal.CreateChild<BorderFileNameEditor>(propertyFriendlyName, isRequired, folderType);
        }

        /// <summary> Factory: fetch</summary>
        /// <param name="propertyFriendlyName">Property Friendly Name</param>
        /// <param name="isRequired">Is Required</param>
        /// <param name="folderType">Folder type used to create full name</param>
        /// <param name="value">Text</param>
        /// <returns>Property Info</returns>
        public static BorderFileNameEditor GetBorderFileNameEditor(string propertyFriendlyName, bool isRequired, FolderTypeAPF folderType, string value)
        {
            return DataPortal.FetchChild<BorderFileNameEditor>(propertyFriendlyName, isRequired, folderType, value);
        }

        #endregion

        #region Constructor

        public BorderFileNameEditor() { }

        #endregion

        #region Business Rules
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Registered after the base rules, so the file name is checked by both the base
            // editor's rules and this border check.
            BusinessRules.AddRule(new ValidateBorderNameRule(FileNameProperty, PropertyFriendlyNameProperty));
        }

        private class ValidateBorderNameRule : BusinessRule
        {
            public ValidateBorderNameRule(Csla.Core.IPropertyInfo primaryProperty, Csla.Core.IPropertyInfo propertyFriendlyName) : base(primaryProperty)
            {
                // Both properties must be input properties so that Execute can read them through
                // GetInputValue.
                InputProperties.Add(primaryProperty);
                InputProperties.Add(propertyFriendlyName);
                // Marks the rule as async, so CSLA treats it as running until context.Complete is
                // called.
                IsAsync = true;
            }

            protected override async void Execute(IRuleContext context)
            {
                try
                {
                    string fileName = context.GetInputValue<string>(FileNameProperty);
                    // Only an exact empty string skips validation; a null value still goes on to
                    // ExtractName.
                    if (fileName == string.Empty)
                    {
                        return;
                    }

                    string name = Border.ExtractName(fileName);
                    if (string.IsNullOrEmpty(name))
                    {
                        string friendlyName = context.GetInputValue<string>(PropertyFriendlyNameProperty);
                        context.AddErrorResult(string.Format(StringsVal.IsInvalid, friendlyName));
                        return;
                    }

                    // The finally block waits for this await, so Complete is signalled only after
                    // the existence check has added any error.
                    await ValidateBorderExistsAsync(context, name);
                }
                finally
                {
                    // Runs on every path, including the early returns, so the rule always signals
                    // completion.
                    context.Complete();
                }
            }

            private async Task ValidateBorderExistsAsync(IRuleContext context, string name)
            {
                try
                {
                    bool exists = await Border.ExistsAsync(name);
                    if(!exists)
                    context.AddErrorResult(StringsCtb.BorderHasNotBeenSetUp);
                }
                catch (Exception ex)
                {
                    // A failure in the lookup becomes an error result on the property instead of
                    // escaping the rule.
                    context.AddErrorResult(ex.Message);
                }
            }
        }
        #endregion
    }
}
