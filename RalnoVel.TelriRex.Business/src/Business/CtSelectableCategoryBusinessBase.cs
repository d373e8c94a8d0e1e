/*
 * Gives category business objects the same license gate: CheckOrUpdateLicense runs before the base
 * category SaveAsync whenever CheckLicenseOnSave is true. SaveAsyncWithoutLicenseCheck goes
 * straight to the base save and skips the check for that one call.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public abstract class CtSelectableCategoryBusinessBase<T> : SelectableCategoryBusinessBase<T> where T : CtSelectableCategoryBusinessBase<T>
    {
        protected override Task<T> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            if (CheckLicenseOnSave)
                CtBusinessBase.CheckOrUpdateLicense<T>();

            return base.SaveAsync(forceUpdate, userState, isSync);
        }

        protected Task<T> SaveAsyncWithoutLicenseCheck(bool forceUpdate, object userState, bool isSync)
        {
            return base.SaveAsync(forceUpdate, userState, isSync);
        }

        /// <summary>
        /// Defaults to true, and a subclass override returning false turns off the check on every
        /// save.
        /// </summary>
        protected virtual bool CheckLicenseOnSave { get { return true; } }
    }
}
