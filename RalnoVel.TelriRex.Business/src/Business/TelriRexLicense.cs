/*
 * Extends CryptoLicense with this product's fixed settings and adds helpers for expiry, the time
 * bomb and license refresh. A static class holds constants and a registry copy step. The
 * constructor selects local-and-registry storage, then LoadValues fills the product name, URL,
 * service URL, validation key and time-bomb code. It also copies a stored license value from the
 * 64-bit to the 32-bit registry view when needed. CheckOrUpdateLicense asks the service for a
 * fresh license when Status is not Valid or seven or fewer days remain. CustomerData reads a
 * customer id from the user data and queries the license web service.
 */
using LogicNP.CryptoLicensing;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Linq;
using System.Security.AccessControl;
using RalnoVel.TelriRex.Business.net.cloudapp.telrirexlicense;
using System.ComponentModel;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Cryptographic License
    /// </summary>
    public class TelriRexLicense<T> : CryptoLicense, ITelriRexLicense, IDisposable
    {
        #region Properties
        public String ProductName
        {
            get;
            private set;
        }

        public String ProductURL
        {
            get;
            private set;
        }

        public String TimeBombCode
        {
            get;
            private set;
        }
#endregion


        /// <summary>
        /// Lets the Dispose(bool) override run its body only once.
        /// </summary>
        private Boolean m_isDisposed = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public TelriRexLicense() : base() 
        {
            StorageMode = LicenseStorageMode.LocalAndRegistry;

            LoadValues();
        }

  
        private void LoadValues()
        {
            ProductName = TelriRexLicense.CTS_PRODUCT_NAME;
            ProductURL = TelriRexLicense.CTS_PRODUCT_URL;
            // TELRIREX_LICENSE_SERVICE_URL, when set, names another licence server.
            LicenseServiceURL = Environment.GetEnvironmentVariable("TELRIREX_LICENSE_SERVICE_URL") ?? TelriRexLicense.CTS_SERVICE_URL;
            ValidationKey = TelriRexLicense.CTS_KEY;
            TimeBombCode= TelriRexLicense.CTS_CODE;

            // Make sure the customer license is backward compatible
            TelriRexLicense.UpgradeRegistryStoragePath(this);
        }
 

        /// <summary>
        /// The number of days remaining on a license before it expires or when the evaluation expires
        /// </summary>
        public int DaysRemaining
        {
            get
            {
                // An expiry date wins. E.g. DateExpires 10 days after today gives 10; otherwise
                // MaxUsageDays 30 with CurrentUsageDays 25 gives 5; with neither limit the result
                // is int.MaxValue. The result can be negative once expired.
                if (this.HasDateExpires)
                    return (this.DateExpires - DateTime.Today).Days;
                else if (this.HasMaxUsageDays)
                    return this.MaxUsageDays - this.CurrentUsageDays;

                else
                    return int.MaxValue;
            }
        }

        /// <summary>
        /// Check if the license will expire soon
        /// </summary>
        public Boolean WillLicenseExpireSoon
        {
            get
            {
                // True for seven or fewer days, including zero and negative values after expiry.
                return (this.DaysRemaining <= 7);
            }
        }

        /// <summary>
        /// Get when the license or evaluation expires
        /// </summary>
        public DateTime DateOrEvaluationExpires
        {
            get
            {
                // Without a fixed date, the date is derived from today plus the remaining usage
                // days.
                if (this.HasDateExpires)
                    return this.DateExpires;
                else
                    return DateTime.Today.AddDays(DaysRemaining);
            }
        }

        /// <summary>
        /// Setup the time bomb to cause the product to expire
        /// </summary>
        /// <returns></returns>
        public LicenseStatus SetUpTimeBomb()
        {
            // The time-bomb code is written and saved only when no stored license loads, so an
            // existing license is never replaced.
            if (!Load())
            {
                LicenseCode = TimeBombCode;
                Save();
            }

            return Status;
        }

        /// <summary>
        /// Check or update the license
        /// </summary>
        /// <returns></returns>
        public LicenseStatus CheckOrUpdateLicense()
        {
            LicenseStatus status = Status;

            // A license that is valid and more than seven days from expiry is returned without
            // contacting the service.
            if (status != LicenseStatus.Valid || WillLicenseExpireSoon)
                status = UpdateLicense();

            return status;
        }

        /// <summary>
        /// Update the license
        /// </summary>
        /// <returns></returns>
        public LicenseStatus UpdateLicense()
        {
            // Saves only when the base UpdateLicense call returns true; Status is returned either
            // way.
            if (UpdateLicense(this.UserData))
                this.Save();

            return Status;
        }

        CryptoLicense ITelriRexLicense.CryptoLicense
        {
            get { return this; }
        }

        /// <summary>
        /// Return the customer data
        /// </summary>
        public CustomerData CustomerData
        {
            get
            {
                // This is a process-wide setting, so every later HTTP request in the process skips
                // the 100-Continue handshake.
                global::System.Net.ServicePointManager.Expect100Continue = false;

                // Splits the license user data on "##" into key/value pairs; without a CustomerId
                // entry the property returns null.
                Hashtable userTable = ParseUserData(TelriRexLicense.SEPARATOR);

                if (userTable.ContainsKey(TelriRexLicense.CUSTOMER_ID))
                {
                    string customerId = userTable[TelriRexLicense.CUSTOMER_ID].ToString();

                    LicenseServiceClass l = new LicenseServiceClass();
                    l.Url = LicenseServiceURL;
                    // Makes a web service call on every read of the property.
                    return l.GetCustomerData(customerId);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Disposes any resources being used by the object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes any resources being used by the object
        /// </summary>
        /// <param name="isDisposing">true from Dispose(), false from destructor</param>
        protected override void Dispose(bool isDisposing)
        {
            if (m_isDisposed)
                return;

            // Mark the object as disposed
            m_isDisposed = true;

            // After the first call, later calls return at the guard above without reaching the
            // base class.
            base.Dispose();
        }
    }

    /// <summary>
    /// License constants and helpers
    /// </summary>
    public static class TelriRexLicense
    {
        public const string TELRIREX_KEY = "Software\\TeldaLin Software\\TelriRex";
        /// <summary>
        /// Separator CustomerData uses to split the user data.
        /// </summary>
        public const string SEPARATOR = "##";
        public const string CUSTOMER_ID = "CustomerId";
        public const string CTS_PRODUCT_NAME = "TelriRex";
        public const string CTS_PRODUCT_URL = "https://www.product-site.example";
        public const string CTS_SERVICE_URL = "http://license-service.example/Service.asmx";
        public const string CTS_KEY = "VALIDATION_KEY_PLACEHOLDER";
        public const string CTS_CODE = "TIME_BOMB_LICENSE_CODE_PLACEHOLDER";
        public const string IN_PROC_SERVER = "InProcServer32";

        /// <summary>
        /// Copies the license value from the 64-bit registry view to the 32-bit view, so a 32-bit process finds it
        /// </summary>
        public static void UpgradeRegistryStoragePath(CryptoLicense license)
        {
            // Drops everything up to the first backslash, e.g. "Root\A\B" becomes "A\B", which is
            // then opened under ClassesRoot; a path with no backslash is used whole.
            string storagePath = license.RegistryStoragePath;
            int start = storagePath.IndexOfAny(new char[] { '\\' }) + 1;
            string subKeyPath = storagePath.Substring(start);

            try
            {
                // Only a 32-bit process on 64-bit Windows sees separate registry views, so only
                // there is the value copied.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    RegistryKey root64 = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                    RegistryKey key64 = root64.OpenSubKey(subKeyPath);
                    if (key64 != null)
                    {
                        // Reads the key's default (unnamed) value; nothing is copied if it is
                        // absent.
                        object value = key64.GetValue(null);
                        if (value != null)
                        {
                            RegistryKey root32 = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                            // Opened writable; when the key is missing it is created with an
                            // access rule for the current user.
                            RegistryKey key32 = root32.OpenSubKey(subKeyPath, true);
                            if (key32 == null)
                            {
                                // Create the key with access for the current user
                                string userName = Environment.UserDomainName + "\\" + Environment.UserName;
                                RegistryAccessRule rule = new RegistryAccessRule(userName,
                                    RegistryRights.QueryValues | RegistryRights.SetValue | RegistryRights.CreateSubKey |
                                    RegistryRights.EnumerateSubKeys | RegistryRights.Notify | RegistryRights.Delete |
                                    RegistryRights.ReadPermissions,
                                    InheritanceFlags.None, PropagationFlags.None, AccessControlType.Allow);
                                RegistrySecurity security = new RegistrySecurity();
                                security.AddAccessRule(rule);
                                key32 = root32.CreateSubKey(subKeyPath, RegistryKeyPermissionCheck.Default, security);
                            }

                            if (key32 != null)
                            {
                                // Overwrites the 32-bit default value whenever the 64-bit one
                                // exists.
                                key32.SetValue(null, value);
                                key32.Close();
                            }
                        }

                        key64.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception is caught and passed to Dump and is not rethrown, so a registry
                // failure does not stop the license from being constructed.
                ex.Dump();
            }
        }
    }
}
