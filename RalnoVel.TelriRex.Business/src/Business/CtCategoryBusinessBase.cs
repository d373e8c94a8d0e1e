/*
 * Gates saving of category business objects on the license state shared through the static
 * CtBusinessBase class, just as CtBusinessBase<T> does for plain entities.
 */
using System;
using System.Threading.Tasks;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public abstract class CtCategoryBusinessBase<T> : CategoryBusinessBase<T> where T : CtCategoryBusinessBase<T>
    {
        protected override Task<T> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            if (CheckLicenseOnSave) CtBusinessBase.CheckOrUpdateLicense<T>();
            return base.SaveAsync(forceUpdate, userState, isSync);
        }

        /// <summary>
        /// Saves without the license check whatever CheckLicenseOnSave returns, because it calls
        /// the base save directly.
        /// </summary>
        protected Task<T> SaveAsyncWithoutLicenseCheck(bool forceUpdate, object userState, bool isSync)
        {
            return base.SaveAsync(forceUpdate, userState, isSync);
        }

        protected virtual bool CheckLicenseOnSave => true;
    }
}
