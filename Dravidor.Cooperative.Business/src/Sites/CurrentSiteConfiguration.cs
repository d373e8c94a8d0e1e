using System;
using System.IO;
using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The site this computer is at, kept in CurrentSiteConfiguration.txt in the program's
    /// application-data folder (company "Softbiz", product "Cooperative"); the Default site until
    /// one is chosen.
    /// </summary>
    public class CurrentSiteConfiguration
    {
        public const string CURRENT_SITE_CONFIGURATION_TXT = "CurrentSiteConfiguration.txt";

        private static CurrentSiteConfiguration s_instance;
        private static readonly object s_lock = new object();

        public static CurrentSiteConfiguration Instance
        {
            get
            {
                lock (s_lock)
                {
                    if (s_instance == null)
                        s_instance = new CurrentSiteConfiguration(ConnectionStringHelper.COMPANY_NAME, ConnectionStringHelper.PRODUCT_NAME);
                    return s_instance;
                }
            }
        }

        public static void InvalidateInstance()
        {
            lock (s_lock)
            {
                s_instance = null;
            }
        }

        public string FileName { get; private set; }

        public string Name { get; private set; }

        public CurrentSiteConfiguration(string companyName, string productName)
        {
            FileName = Path.Combine(AppDataHelper.ToAppDataFolder(companyName, productName), CURRENT_SITE_CONFIGURATION_TXT);
            Name = SiteConfigurationBase.NAME_DEFAULT;
            if (File.Exists(FileName))
            {
                string name = File.ReadAllText(FileName).Trim();
                if (name.Length != 0) Name = name;
            }
        }

        /// <summary>
        /// Makes the site the current one of this computer; the site folders are read again on
        /// next use.
        /// </summary>
        public void SaveCurrentSiteConfiguration(string name)
        {
            name = string.IsNullOrWhiteSpace(name) ? SiteConfigurationBase.NAME_DEFAULT : name.Trim();
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            File.WriteAllText(FileName, name);
            Name = name;
            SiteConfigurationFolderList.InvalidateInstance();
        }
    }
}
