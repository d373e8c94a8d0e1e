/*
 * Puts a license check in front of every save of an editable selectable business object: the check
 * runs before the base SaveAsync unless a subclass overrides CheckLicenseOnSave to return false.
 * SaveAsyncWithoutLicenseCheck calls the base save directly and skips the check.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public abstract class CtSelectableBusinessBase<T> : SelectableBusinessBase<T> where T : CtSelectableBusinessBase<T>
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
        /// Defaults to true, so every save is checked unless a subclass opts out.
        /// </summary>
        protected virtual bool CheckLicenseOnSave { get { return true; } }
    }
}
