// Stand-in for LogicNP.CryptoLicensing.CryptoLicense. It ALWAYS refuses: no licence code is ever
// verified (the stand-in holds no key to check a signature with), so Status is never Valid; an
// evaluation ("time bomb") code is refused the same way, and the licence service is never
// reached, so UpdateLicense never succeeds. Codes are stored and loaded like the real library's
// local storage, in a file per validation key under the user's local application data.
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LogicNP.CryptoLicensing
{
    public class CryptoLicense : IDisposable
    {
        private LicenseStatus? m_status;
        private Exception m_signatureException;

        public CryptoLicense() { }

        public LicenseStorageMode StorageMode { get; set; } = LicenseStorageMode.Local;
        public string LicenseServiceURL { get; set; }
        public string ValidationKey { get; set; }

        private string m_licenseCode;
        public string LicenseCode
        {
            get => m_licenseCode;
            set { m_licenseCode = value; ResetStatus(); }
        }

        /// <summary>
        /// Data the licence code carries; a code that cannot be verified carries none.
        /// </summary>
        public string UserData => Status == LicenseStatus.Valid ? m_userData : null;
        private string m_userData = null;

        public bool HasDateExpires => false;
        public DateTime DateExpires => DateTime.MaxValue;
        public bool HasMaxUsageDays => false;
        public int MaxUsageDays => 0;
        public int CurrentUsageDays => 0;

        /// <summary>
        /// Registry key (hive first) the licence is kept under in registry storage.
        /// </summary>
        public string RegistryStoragePath => @"HKEY_CURRENT_USER\Software\CryptoLicensing\" + StorageName;

        /// <summary>
        /// No code given: NotValidated. Any code: SignatureInvalid, as the stand-in verifies none.
        /// </summary>
        public LicenseStatus Status
        {
            get
            {
                if (m_status == null)
                {
                    m_signatureException = null;
                    if (string.IsNullOrEmpty(LicenseCode))
                        m_status = LicenseStatus.NotValidated;
                    else
                    {
                        m_signatureException = new InvalidOperationException("The licence code could not be verified.");
                        m_status = LicenseStatus.SignatureInvalid;
                    }
                }
                return m_status.Value;
            }
        }

        public void ResetStatus()
        {
            m_status = null;
        }

        public Exception GetStatusException(LicenseStatus status)
        {
            var _ = Status;
            return status == LicenseStatus.SignatureInvalid ? m_signatureException : null;
        }

        /// <summary>
        /// Loads the stored licence code; false when none is stored.
        /// </summary>
        public bool Load()
        {
            string path = StoragePath;
            if (StorageMode == LicenseStorageMode.None || !File.Exists(path)) return false;
            LicenseCode = File.ReadAllText(path, Encoding.UTF8);
            return !string.IsNullOrEmpty(LicenseCode);
        }

        public void Save()
        {
            if (StorageMode == LicenseStorageMode.None) return;
            string path = StoragePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, LicenseCode ?? string.Empty, Encoding.UTF8);
        }

        public void Remove()
        {
            string path = StoragePath;
            if (File.Exists(path)) File.Delete(path);
            LicenseCode = null;
        }

        /// <summary>
        /// Asks the licence service for a new code. The service cannot be reached from here, so
        /// no code is received and false is returned.
        /// </summary>
        public bool UpdateLicense(string userData)
        {
            return false;
        }

        /// <summary>
        /// The user data split into "key=value" pairs at the separator.
        /// </summary>
        public Hashtable ParseUserData(string separator)
        {
            var table = new Hashtable();
            string data = UserData;
            if (string.IsNullOrEmpty(data)) return table;
            foreach (string pair in data.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0) table[pair.Substring(0, equals)] = pair.Substring(equals + 1);
            }
            return table;
        }

        private string StorageName
        {
            get
            {
                using (var sha = SHA1.Create())
                {
                    byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(ValidationKey ?? string.Empty));
                    return BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty);
                }
            }
        }

        private string StoragePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CryptoLicensing", StorageName + ".lic");

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }
}
