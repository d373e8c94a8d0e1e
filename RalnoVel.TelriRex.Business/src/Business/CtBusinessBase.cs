using System;
using System.Threading.Tasks;
using Csla;
using LogicNP.CryptoLicensing;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Business base class that checks the license on save.
    /// </summary>
    /// <typeparam name="T">Type of business entity used.</typeparam>
    [Serializable]
    public abstract class CtBusinessBase<T> : Dravidor.Business.Csla.CoreBusinessBase<T> where T : CtBusinessBase<T>
    {
        /// <summary>
        /// The licence is checked before the save is handed to CSLA. A LicenseException thrown here
        /// stops the save before any data portal call.
        /// </summary>
        protected override Task<T> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            if (CheckLicenseOnSave) CtBusinessBase.CheckOrUpdateLicense<T>();
            return base.SaveAsync(forceUpdate, userState, isSync);
        }

        /// <summary>
        /// Derived types use this to save without the licence check.
        /// </summary>
        protected Task<T> SaveAsyncWithoutLicenseCheck(bool forceUpdate, object userState, bool isSync)
        {
            return base.SaveAsync(forceUpdate, userState, isSync);
        }

        /// <summary>
        /// Override this with false to turn off the check in SaveAsync.
        /// </summary>
        protected virtual bool CheckLicenseOnSave => true;
    }

    /// <summary>
    /// Application wide object that configures if license check must be done.
    /// Call <see cref="InvalidateLicense"/> to force another check on the next <see cref="CtBusinessBase.CheckOrUpdateLicense"/>.
    /// </summary>
    /// <seealso cref="Date"/>
    public static class CtBusinessBase
    {
        /// <summary>
        /// Date when license was created. Must be renewed every day.
        /// </summary>
        public static DateTime? Date { get; set; }
        /// <summary>
        /// Object that keeps current license.
        /// </summary>
        public static ITelriRexLicense License { get; set; }

        /// <summary>
        /// Clears the license data.
        /// <para>Next attempt to use license will trigger license check.</para>
        /// </summary>
        /// <seealso cref="Date"/>
        /// <seealso cref="License"/>
        public static void InvalidateLicense()
        {
            // Date is cleared only together with License. A null License already makes the next
            // check load a new one.
            if (License != null)
            {
                License.Dispose();
                License = null;
                Date = null;
            }
        }

        /// <summary>
        /// Checks license if it exists or loads a new license if license not found.
        /// </summary>
        /// <typeparam name="T">Business entity.</typeparam>
        /// <exception cref="LicenseException">Thrown when status is not Valid.</exception>
        /// <returns>License status if correct.</returns>
        /// <seealso cref="Date"/>
        /// <seealso cref="License"/>
        public static LicenseStatus CheckOrUpdateLicense<T>()
        {
            // In a 32-bit process on a 64-bit OS, this returns Valid without loading a licence.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess) return LicenseStatus.Valid;

            // The licence is loaded at most once per calendar day. A Date from before today makes
            // it load again.
            if (Date != null && Date.Value < DateTime.Today) InvalidateLicense();

            if (License == null)
            {
                var license = new TelriRexLicense<T>();
                License = license;
                // If no licence is stored on this computer, the new licence's own check runs to
                // obtain one.
                if (!license.Load()) // check if license exists on computer
                    license.CheckOrUpdateLicense(); // fix to some license
                Date = DateTime.Today;
            }
            // This runs on every call, even when the licence was just loaded. Any status other
            // than Valid throws.
            var status = License.CheckOrUpdateLicense();

            if (status != LicenseStatus.Valid)
                throw new LicenseException(License, status);

            return status;
        }
    }
}
